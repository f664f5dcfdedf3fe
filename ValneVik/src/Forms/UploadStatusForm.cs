using System.Drawing;
using System.Windows.Forms;

namespace ValneVik.Forms
{
    /// <summary>
    /// Shows the progress of a firmware upload: a progress bar advanced by the sent characters,
    /// the last status message, and a Close button that is enabled once the upload has finished or
    /// failed.
    /// </summary>
    public class UploadStatusForm : Form
    {
        private ProgressBar uploadProgressBar;
        private Label statusLbl;
        private Button closeBtn;
        private UpLoadStatus _status = UpLoadStatus.NotStarted;

        public UploadStatusForm()
        {
            Text = "Firmware upload";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 130);

            uploadProgressBar = new ProgressBar();
            uploadProgressBar.Location = new Point(12, 12);
            uploadProgressBar.Size = new Size(396, 23);

            statusLbl = new Label();
            statusLbl.Location = new Point(12, 45);
            statusLbl.Size = new Size(396, 40);

            closeBtn = new Button();
            closeBtn.Text = "Close";
            closeBtn.DialogResult = DialogResult.OK;
            closeBtn.Size = new Size(75, 25);
            closeBtn.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 37);
            closeBtn.Enabled = false;

            Controls.AddRange(new Control[] { uploadProgressBar, statusLbl, closeBtn });
        }

        /// <summary>
        /// The total the progress bar counts up to (the characters of all records to send).
        /// </summary>
        public int ProgressBarMaximum
        {
            get { return uploadProgressBar.Maximum; }
            set { uploadProgressBar.Maximum = value; }
        }

        public UpLoadStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Sets the message and the state; NotStarted also resets the bar.
        /// </summary>
        public void ReportProgress(string message, UpLoadStatus status)
        {
            _status = status;
            if (status == UpLoadStatus.NotStarted)
            {
                uploadProgressBar.Value = 0;
            }
            closeBtn.Enabled = status == UpLoadStatus.Finished || status == UpLoadStatus.Failed || status == UpLoadStatus.Stopped;
            ReportProgress(message);
        }

        public void ReportProgress(string message)
        {
            statusLbl.Text = message;
        }

        /// <summary>
        /// Advances the bar by the given amount, at most to its maximum.
        /// </summary>
        public void ReportProgress(int step)
        {
            uploadProgressBar.Value = System.Math.Min(uploadProgressBar.Maximum, uploadProgressBar.Value + step);
        }
    }
}
