/*
 * Builds a fixed-size dialog with three caption labels, three message labels, a marquee progress
 * bar and an OK button, then fills the captions and window title from resource strings. Callers
 * change only the message labels through the three setters and reach the button and progress bar
 * through the properties. OK starts disabled, is the form's AcceptButton, and closes the dialog
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxraRen.ResourceFile;

namespace IxraRen.Forms
{
    /// <summary>
    /// The progress and result dialog of an operation with the meter: the frames set the operation, status and
    /// result texts, show it modally while the operation runs in the background, then stop the progress picture
    /// and enable OK (or close it through DialogResult).
    /// </summary>
    public class ConnectionStatusForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Operations of the season and tariff definition; the frames pass them as int.
        /// </summary>
        public enum Operation
        {
            /// <summary>
            /// Members take the default values 0 to 3 in declaration order, so reordering them
            /// changes the ints the frames pass.
            /// </summary>
            OPN_GetSeasonDefinition,
            OPN_SetSeasonDefinition,
            OPN_GetTariffWithDateTime,
            OPN_SetTariffWithDateTime
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblOperation;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Label lblOperationMessage;
        private System.Windows.Forms.Label lblStatusMessage;
        private System.Windows.Forms.Label lblResultMessage;
        /// <summary>
        /// Marquee style keeps the bar animating without Value updates, so only Enabled or Style
        /// changes affect it.
        /// </summary>
        private System.Windows.Forms.ProgressBar pictProgress;
        private System.Windows.Forms.Button btnOK;

        #region Properties
        /// <summary>
        /// The OK button; disabled while the operation runs.
        /// </summary>
        public Button FButtonOK
        {
            get { return btnOK; }
            set { btnOK = value; }
        }

        /// <summary>
        /// The moving progress picture; the frames disable it when the operation ends.
        /// </summary>
        public ProgressBar FPict
        {
            get { return pictProgress; }
            set { pictProgress = value; }
        }
        #endregion

        public ConnectionStatusForm()
        {
            // Must run first: the labels are null until InitializeComponent creates them.
            InitializeComponent();
            this.Text = Rx_ConnectionStatusForm.RS_MeterConnection;
            lblOperation.Text = Rx_ConnectionStatusForm.RS_LblOperationText;
            lblStatus.Text = Rx_ConnectionStatusForm.RS_LblStatusText;
            lblResult.Text = Rx_ConnectionStatusForm.RS_LblResultText;
        }

        /// <summary>
        /// Sets Label.Text directly, so WinForms requires the call to come from the UI thread, not
        /// the background operation.
        /// </summary>
        public void SetOperationMessage(string AMessage)
        {
            lblOperationMessage.Text = AMessage;
        }

        public void SetStatusMessage(string AMessage)
        {
            lblStatusMessage.Text = AMessage;
        }

        public void SetResultMessage(string AMessage)
        {
            lblResultMessage.Text = AMessage;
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
            this.lblOperation = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.lblOperationMessage = new System.Windows.Forms.Label();
            this.lblStatusMessage = new System.Windows.Forms.Label();
            this.lblResultMessage = new System.Windows.Forms.Label();
            this.pictProgress = new System.Windows.Forms.ProgressBar();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOperation
            // 
            this.lblOperation.Location = new System.Drawing.Point(12, 15);
            this.lblOperation.Name = "lblOperation";
            this.lblOperation.Size = new System.Drawing.Size(75, 17);
            this.lblOperation.TabIndex = 0;
            // 
            // lblOperationMessage
            // 
            this.lblOperationMessage.Location = new System.Drawing.Point(93, 15);
            this.lblOperationMessage.Name = "lblOperationMessage";
            this.lblOperationMessage.Size = new System.Drawing.Size(300, 30);
            this.lblOperationMessage.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 50);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(75, 17);
            this.lblStatus.TabIndex = 2;
            // 
            // lblStatusMessage
            // 
            this.lblStatusMessage.Location = new System.Drawing.Point(93, 50);
            this.lblStatusMessage.Name = "lblStatusMessage";
            this.lblStatusMessage.Size = new System.Drawing.Size(300, 30);
            this.lblStatusMessage.TabIndex = 3;
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(12, 85);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(75, 17);
            this.lblResult.TabIndex = 4;
            // 
            // lblResultMessage
            // 
            this.lblResultMessage.Location = new System.Drawing.Point(93, 85);
            this.lblResultMessage.Name = "lblResultMessage";
            this.lblResultMessage.Size = new System.Drawing.Size(300, 45);
            this.lblResultMessage.TabIndex = 5;
            // 
            // pictProgress
            // 
            this.pictProgress.Location = new System.Drawing.Point(15, 138);
            this.pictProgress.Name = "pictProgress";
            this.pictProgress.Size = new System.Drawing.Size(290, 20);
            this.pictProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pictProgress.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(318, 135);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ConnectionStatusForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 172);
            this.Controls.Add(this.lblOperation);
            this.Controls.Add(this.lblOperationMessage);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblStatusMessage);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.lblResultMessage);
            this.Controls.Add(this.pictProgress);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionStatusForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
