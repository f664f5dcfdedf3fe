/*
 * Defines a fixed-size dialog, centred on its parent and kept off the taskbar, with a message
 * label, a marquee progress bar that animates without a known amount of work, and an Abort button
 * that is also the CancelButton, so Escape or Abort closes it with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

namespace ConfigViewSPM.Forms
{
    /// <summary>
    /// A progress dialog shown modal while the meter is read or written. The caller sets the
    /// caption and the message in TextLbl and closes the dialog when the work is done; Abort closes
    /// it at once.
    /// </summary>
    public class ReadingMeterForm : Form
    {
        /// <summary>
        /// Public so the caller can replace the default "Reading meter" message.
        /// </summary>
        public Label TextLbl;
        public Button btnAbort;
        private ProgressBar progressBar;
        private System.ComponentModel.IContainer components = null;

        public ReadingMeterForm()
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
            this.TextLbl = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TextLbl
            // 
            this.TextLbl.Location = new System.Drawing.Point(12, 12);
            this.TextLbl.Name = "TextLbl";
            this.TextLbl.Size = new System.Drawing.Size(296, 20);
            this.TextLbl.TabIndex = 0;
            this.TextLbl.Text = "Reading meter";
            this.TextLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 38);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(296, 18);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // btnAbort
            // 
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.Location = new System.Drawing.Point(233, 64);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 2;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            // 
            // ReadingMeterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAbort;
            this.ClientSize = new System.Drawing.Size(320, 96);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.TextLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReadingMeterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reading Meter";
            this.ResumeLayout(false);
        }
    }
}
