/*
 * A fixed-size dialog shows a system icon for the picture kind beside a message area, with OK
 * and/or Cancel placed from the right edge. The public constructors fill that area with a docked
 * label, while the protected one lays out only the frame and leaves derived forms to add their own
 * content. Every constructor calls InitializeForm first, so the protected fields are set before
 * any derived constructor body runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValneVik.Forms
{
    /// <summary>
    /// A message to the user with a picture for its kind (error, information, warning) and the
    /// buttons asked for: OK returns DialogResult.OK, Cancel (or Escape) DialogResult.Cancel.
    /// Without a buttons argument both are shown.
    /// </summary>
    public class MessageForm : Form
    {
        /// <summary>
        /// These are open to derived forms, which fill messagePanel and may adjust the picture or
        /// the buttons after the base layout.
        /// </summary>
        protected PictureBox pictureBox;
        protected Panel messagePanel;
        protected Button okBtn;
        protected Button cancelBtn;
        private Label messageLbl;

        public MessageForm(string caption, string message, MessagePicture picture)
            : this(caption, message, picture, MessageFormButtons.Both)
        {
        }

        /// <summary>
        /// The label is added after InitializeForm, because messagePanel exists only from then on.
        /// Docked to Fill, it takes the panel's whole 352 by 90 area.
        /// </summary>
        public MessageForm(string caption, string message, MessagePicture picture, MessageFormButtons buttons)
        {
            InitializeForm(caption, picture, buttons);
            messageLbl = new Label();
            messageLbl.Dock = DockStyle.Fill;
            messageLbl.Text = message;
            messagePanel.Controls.Add(messageLbl);
        }

        /// <summary>
        /// Lays out the picture, the message area and the buttons; derived forms put their own
        /// message control into messagePanel.
        /// </summary>
        protected MessageForm(string caption, MessagePicture picture, MessageFormButtons buttons)
        {
            InitializeForm(caption, picture, buttons);
        }

        private void InitializeForm(string caption, MessagePicture picture, MessageFormButtons buttons)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);

            pictureBox = new PictureBox();
            pictureBox.Location = new Point(12, 12);
            pictureBox.Size = new Size(32, 32);
            // The icon is turned into a bitmap to fill the 32 by 32 picture box.
            pictureBox.Image = GetIcon(picture).ToBitmap();

            messagePanel = new Panel();
            messagePanel.Location = new Point(56, 12);
            messagePanel.Size = new Size(352, 90);
            // Anchoring on all sides lets the message area follow the form's size, while the
            // buttons keep to the bottom right.
            messagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            okBtn = new Button();
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Size = new Size(75, 25);
            okBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            cancelBtn = new Button();
            cancelBtn.Text = "Cancel";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Size = new Size(75, 25);
            cancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            okBtn.Visible = buttons == MessageFormButtons.Ok || buttons == MessageFormButtons.Both;
            cancelBtn.Visible = buttons == MessageFormButtons.Cancel || buttons == MessageFormButtons.Both;
            // The visible buttons sit at the bottom right, OK left of Cancel.
            int x = ClientSize.Width - 12;
            foreach (Button button in new Button[] { cancelBtn, okBtn })
            {
                if (button.Visible)
                {
                    // With both buttons visible, Cancel lands at x = 420 - 12 - 75 = 333, and the
                    // 6-pixel gap puts OK at 333 - 6 - 75 = 252. A single visible button takes 333
                    // on its own, and both sit at y = 150 - 37 = 113.
                    x -= button.Width;
                    button.Location = new Point(x, ClientSize.Height - 37);
                    x -= 6;
                }
            }

            Controls.AddRange(new Control[] { pictureBox, messagePanel, okBtn, cancelBtn });
            // When only one button is shown, it serves as both the accept and the cancel button.
            // For example, with Ok alone, Escape also returns DialogResult.OK.
            AcceptButton = okBtn.Visible ? okBtn : cancelBtn;
            CancelButton = cancelBtn.Visible ? cancelBtn : okBtn;
        }

        /// <summary>
        /// Error and Warning get their own system icons; every other value gets the information
        /// icon.
        /// </summary>
        private static Icon GetIcon(MessagePicture picture)
        {
            switch (picture)
            {
                case MessagePicture.Error:
                    return SystemIcons.Error;
                case MessagePicture.Warning:
                    return SystemIcons.Warning;
                default:
                    return SystemIcons.Information;
            }
        }
    }
}
