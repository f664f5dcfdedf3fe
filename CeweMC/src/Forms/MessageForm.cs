/*
 * Shows a modal OK/Cancel prompt with a system icon chosen by kind and the message text beside it,
 * all at fixed pixel positions. The constructor gets the icon through GetIcon and turns it into a
 * bitmap for the picture box. OK and Cancel are set as the accept and cancel buttons, so Enter and
 * Escape choose them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CeweMC.Forms
{
    /// <summary>
    /// A question to the user with a picture for its kind. OK returns DialogResult.OK, Cancel or Escape
    /// DialogResult.Cancel.
    /// </summary>
    public class MessageForm : Form
    {
        public MessageForm(string caption, string message, MessagePicture picture)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 130);

            PictureBox pictureBox = new PictureBox();
            pictureBox.Location = new Point(12, 12);
            pictureBox.Size = new Size(32, 32);
            // ToBitmap turns the Icon into an Image, which is the type the PictureBox.Image
            // property takes.
            pictureBox.Image = GetIcon(picture).ToBitmap();

            Label messageLbl = new Label();
            messageLbl.Location = new Point(56, 12);
            // The label neither auto-sizes nor scrolls, so text beyond 332 by 70 pixels is cut
            // off.
            messageLbl.Size = new Size(332, 70);
            messageLbl.Text = message;

            Button okBtn = new Button();
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(232, 92);
            okBtn.Size = new Size(75, 25);

            Button cancelBtn = new Button();
            cancelBtn.Text = "Cancel";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(313, 92);
            cancelBtn.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { pictureBox, messageLbl, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        /// <summary>
        /// Error and Warning map to their own system icons; any other value of MessagePicture gets
        /// the Information icon.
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
