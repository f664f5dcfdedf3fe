using System.Drawing;
using System.Windows.Forms;

namespace JalnoDor
{
  /// <summary>
  /// Base for frames that talk to a connected device: a panel below the caption tells the user there is no
  /// connection (black text) and why or what to do (red text).
  /// </summary>
  public class BaseConnectionFrame : CeweMCPlugIn
  {
    public BaseConnectionFrame()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Shows or hides the no-connection panel.
    /// </summary>
    public bool NoConnectionPanelVisible
    {
      get { return _noConnectionPanelVisible; }
      set
      {
        _noConnectionPanelVisible = value;
        this.noConnectionPnl.Visible = value;
      }
    }

    private bool _noConnectionPanelVisible = true;

    protected Panel noConnectionPnl;
    protected Label blackInfoLbl;
    protected Label redInfoLbl;

    private void InitializeComponent()
    {
      this.noConnectionPnl = new Panel();
      this.blackInfoLbl = new Label();
      this.redInfoLbl = new Label();
      this.noConnectionPnl.SuspendLayout();
      this.SuspendLayout();
      // 
      // noConnectionPnl
      // 
      this.noConnectionPnl.Controls.Add(this.redInfoLbl);
      this.noConnectionPnl.Controls.Add(this.blackInfoLbl);
      this.noConnectionPnl.Dock = DockStyle.Top;
      this.noConnectionPnl.Location = new Point(0, 24);
      this.noConnectionPnl.Name = "noConnectionPnl";
      this.noConnectionPnl.Size = new Size(592, 86);
      this.noConnectionPnl.TabIndex = 3;
      // 
      // blackInfoLbl
      // 
      this.blackInfoLbl.Dock = DockStyle.Top;
      this.blackInfoLbl.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.blackInfoLbl.Location = new Point(0, 0);
      this.blackInfoLbl.Name = "blackInfoLbl";
      this.blackInfoLbl.Padding = new Padding(8, 8, 8, 0);
      this.blackInfoLbl.Size = new Size(592, 36);
      this.blackInfoLbl.TabIndex = 0;
      this.blackInfoLbl.Text = "There is no connection to the device.";
      // 
      // redInfoLbl
      // 
      this.redInfoLbl.Dock = DockStyle.Fill;
      this.redInfoLbl.ForeColor = Color.Red;
      this.redInfoLbl.Location = new Point(0, 36);
      this.redInfoLbl.Name = "redInfoLbl";
      this.redInfoLbl.Padding = new Padding(8, 4, 8, 0);
      this.redInfoLbl.Size = new Size(592, 50);
      this.redInfoLbl.TabIndex = 1;
      this.redInfoLbl.Text = "Connect to the device to read or change these values.";
      // 
      // BaseConnectionFrame
      // 
      this.Controls.Add(this.noConnectionPnl);
      // Docked below the caption panel and above the content panel.
      this.Controls.SetChildIndex(this.noConnectionPnl, 1);
      this.Name = "BaseConnectionFrame";
      this.noConnectionPnl.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
