/*
 * Shows a fixed, screen-centred dialog with a label and a marquee progress bar, which animates on
 * its own and needs no progress updates. It has no code of its own beyond construction and
 * disposal, so whoever shows it must close it from code.
 */
using System;
using System.Windows.Forms;

namespace ConfigViewSPM.Forms
{
    /// <summary>
    /// A wait dialog shown modal while the meter's general information is read; the reader closes
    /// it when the read has finished. It has no control box, so the user cannot close it.
    /// </summary>
    public class ConnectionWaitingForm : Form
    {
        private Label waitLbl;
        private ProgressBar progressBar;
        private System.ComponentModel.IContainer components = null;

        public ConnectionWaitingForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.waitLbl = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // waitLbl
            // 
            this.waitLbl.Location = new System.Drawing.Point(12, 12);
            this.waitLbl.Name = "waitLbl";
            this.waitLbl.Size = new System.Drawing.Size(276, 20);
            this.waitLbl.TabIndex = 0;
            this.waitLbl.Text = "Connecting to the meter, please wait...";
            this.waitLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 38);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(276, 18);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // ConnectionWaitingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 68);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.waitLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ConnectionWaitingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please wait";
            this.ResumeLayout(false);
        }
    }
}
