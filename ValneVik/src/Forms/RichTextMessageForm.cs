using System.Windows.Forms;

namespace ValneVik.Forms
{
    /// <summary>
    /// A MessageForm whose message is a read-only rich text box, so longer texts (and tab-aligned
    /// tables) can be added piece by piece and scrolled.
    /// </summary>
    public class RichTextMessageForm : MessageForm
    {
        private RichTextBox messageRtb;

        public RichTextMessageForm(string caption, string message, MessagePicture picture, MessageFormButtons buttons)
            : base(caption, picture, buttons)
        {
            FormBorderStyle = FormBorderStyle.Sizable;
            ClientSize = new System.Drawing.Size(480, 260);
            messageRtb = new RichTextBox();
            messageRtb.Dock = DockStyle.Fill;
            messageRtb.ReadOnly = true;
            messageRtb.BorderStyle = BorderStyle.None;
            messageRtb.BackColor = BackColor;
            messageRtb.Text = message;
            messagePanel.Controls.Add(messageRtb);
        }

        /// <summary>
        /// Appends text to the message.
        /// </summary>
        public void AddText(string text)
        {
            messageRtb.AppendText(text);
        }
    }
}
