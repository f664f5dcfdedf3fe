/*
 * Provides the shared frame for configuration screens: a bottom bar with apply and read buttons
 * and a red label for missing write access, laid out alongside the base frame's panels. The apply
 * button is enabled only when two flags are both true: the dirty flag, set through IsDirty or
 * SetDirty, and the visibility flag, updated on VisibleChanged. Derived frames override the empty
 * click handlers and hooks. SetLanguage reloads the two button captions for a new culture.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace JalnoDor
{
  /// <summary>
  /// Base for configuration screens: an apply and read button bar plus a red no-write-access label.
  /// </summary>
  public class BaseConfigFrame : BaseConnectionFrame
  {
    #region Constructor / Destructor

    public BaseConfigFrame()
    {
      InitializeComponent();
      this.ImageIndex = (int)ImageIndexes.ImageIndexConfigFrame;
      // Sized to 95% of the first screen's working area, e.g. 1040 high gives 988.
      this.Height = Screen.AllScreens[0].WorkingArea.Height * 95 / 100;
      this.Width = Screen.AllScreens[0].WorkingArea.Width * 95 / 100;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion  Constructor / Destructor

    #region Public Properties

    public bool IsPTConnected 
    { 
      get { return _isPTConnected; }
      set { _isPTConnected = value; }
    }

    /// <summary>
    /// Has the same effect as SetDirty, since both write the flag and recompute the button, so a
    /// change to one belongs in the other.
    /// </summary>
    public bool IsDirty
    {
      get { return _dirty; }

      set
      {
        _dirty = value;
        // Apply is enabled only when there are unsaved changes and the frame is visible.
        this.applyBtn.Enabled = _dirty && _allowApply;
      }
    }

    #endregion Public Properties

    #region Protected Methods

    protected void SetDirty(bool dirty)
    {
      _dirty = dirty;
      this.applyBtn.Enabled = _dirty && _allowApply;
    }

    protected bool GetDirty()
    {
      return _dirty;
    }

    /// <summary>
    /// Wired to the apply button's Click in InitializeComponent and empty here, so derived frames
    /// supply the action by overriding it.
    /// </summary>
    protected virtual void applyBtn_Click(object sender, EventArgs e)
    {
    }

    protected virtual void readBtn_Click(object sender, EventArgs e)
    {
    }

    protected virtual void CheckChanged(object sender, EventArgs e)
    {
    }

    protected virtual void UpdateParameters()
    {
    }

    #region Overrides

    public override void SetLanguage(CultureInfo cultureInfo)
    {
      // The base frame's captions are updated first, then this class's two buttons inside a
      // suspended layout.
      base.SetLanguage(cultureInfo);

      this.SuspendLayout();
      // Sets the thread's UI culture as a side effect, which persists after this call.
      Thread.CurrentThread.CurrentUICulture = cultureInfo;
      // Keyed on BaseConfigFrame, so these captions come from this class's resources even when
      // called on a derived frame.
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(BaseConfigFrame));
      string text;

      text = resources.GetString("applyBtn.Text", cultureInfo);
      // A missing resource returns null, so the existing button text is kept.
      if (text != null)
      {
        applyBtn.Text = text;
      }

      text = resources.GetString("readBtn.Text", cultureInfo);
      if (text != null)
      {
        readBtn.Text = text;
      }

      this.ResumeLayout();
    }
    private void BaseConfigFrame_VisibleChanged(object sender, EventArgs e)
    {
      // A hidden frame cannot apply; the button state is refreshed only on the next IsDirty or
      // SetDirty call.
      _allowApply = this.Visible;
    }

    #endregion  Overrides

    #endregion Protected Methods

    #region Public Methods

    public void ShowHideNoWriteAccessLabel(bool visible)
    {
      ShowHideNoWriteAccessLabel(visible, string.Empty);
    }

    public void ShowHideNoWriteAccessLabel(bool visible, string message)
    {
      // An empty message keeps the label's current text and only changes visibility; null throws
      // here.
      if (message.Length > 0)
      {
        this.NoWriteAccessLbl.Text = message;
      }
      this.NoWriteAccessLbl.Visible = visible;
    }

    #endregion Public Methods

    #region Private Members

    /// <summary>
    /// Starts true so apply can be enabled before the first VisibleChanged event arrives.
    /// </summary>
    private bool _allowApply = true;
    private bool _dirty = false;
    private bool _isPTConnected = true;

    #endregion Private Members

    #region Component Designer generated code

    private System.ComponentModel.IContainer components;
    private Label NoWriteAccessLbl;
    protected Button applyBtn;
    protected Panel bottomPanel;
    protected Button readBtn;

    /// <summary>
    /// Each SetChildIndex call to 0 pushes the previous control back, leaving bottomPanel first,
    /// then noConnectionPnl, then contentPanel in Controls.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(BaseConfigFrame));
      this.bottomPanel = new Panel();
      this.readBtn = new Button();
      this.NoWriteAccessLbl = new Label();
      this.applyBtn = new Button();
      this.noConnectionPnl.SuspendLayout();
      this.bottomPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // noConnectionPnl
      // 
      resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
      // 
      // contentPanel
      // 
      resources.ApplyResources(this.contentPanel, "contentPanel");
      // 
      // bottomPanel
      // 
      this.bottomPanel.BorderStyle = BorderStyle.FixedSingle;
      this.bottomPanel.Controls.Add(this.readBtn);
      this.bottomPanel.Controls.Add(this.NoWriteAccessLbl);
      this.bottomPanel.Controls.Add(this.applyBtn);
      resources.ApplyResources(this.bottomPanel, "bottomPanel");
      this.bottomPanel.MinimumSize = new Size(0, 41);
      this.bottomPanel.Name = "bottomPanel";
      // 
      // readBtn
      // 
      resources.ApplyResources(this.readBtn, "readBtn");
      this.readBtn.Name = "readBtn";
      this.readBtn.UseVisualStyleBackColor = true;
      this.readBtn.Click += new EventHandler(this.readBtn_Click);
      // 
      // NoWriteAccessLbl
      // 
      resources.ApplyResources(this.NoWriteAccessLbl, "NoWriteAccessLbl");
      this.NoWriteAccessLbl.ForeColor = Color.Red;
      this.NoWriteAccessLbl.Name = "NoWriteAccessLbl";
      // 
      // applyBtn
      // 
      resources.ApplyResources(this.applyBtn, "applyBtn");
      this.applyBtn.Name = "applyBtn";
      this.applyBtn.Click += new EventHandler(this.applyBtn_Click);
      // 
      // BaseConfigFrame
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.bottomPanel);
      this.Name = "BaseConfigFrame";
      this.PlugInImage = (Image)resources.GetObject("$this.PlugInImage");
      this.VisibleChanged += new EventHandler(this.BaseConfigFrame_VisibleChanged);
      this.Controls.SetChildIndex(this.contentPanel, 0);
      this.Controls.SetChildIndex(this.noConnectionPnl, 0);
      this.Controls.SetChildIndex(this.bottomPanel, 0);
      this.noConnectionPnl.ResumeLayout(false);
      this.noConnectionPnl.PerformLayout();
      this.bottomPanel.ResumeLayout(false);
      this.bottomPanel.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }

}
