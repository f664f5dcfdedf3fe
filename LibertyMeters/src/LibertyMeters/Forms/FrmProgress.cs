using System.Drawing;
using System.Windows.Forms;

namespace LibertyMeters.Forms
{
    /// <summary>
    /// Small "please wait" window the main frame shows while it saves, loads or prints a
    /// configuration, and closes when the work is done.
    /// </summary>
    public class FrmProgress : Form
    {
        private Label lblMessage;
        private ProgressBar progressBar;

        /// <summary>
        /// The save or load form of the window.
        /// </summary>
        public FrmProgress(bool isSave)
        {
            InitializeComponent(isSave ? "Saving configuration, please wait..." : "Loading configuration, please wait...");
        }

        /// <summary>
        /// The print form of the window (the number only selects this form).
        /// </summary>
        public FrmProgress(int printing)
        {
            InitializeComponent("Generating PDF report, please wait...");
        }

        private void InitializeComponent(string message)
        {
            this.lblMessage = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = message;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 40);
            this.progressBar.MarqueeAnimationSpeed = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(290, 18);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            // 
            // FrmProgress
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(314, 72);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Please wait";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
