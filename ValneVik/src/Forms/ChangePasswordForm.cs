/*
 * A modal dialog built in code asks for the current password and for the new one twice. It checks
 * the two new entries against each other and then asks the transducer of the given frame to make
 * the change. Only a successful change closes the dialog with OK. A mismatch or a failed change
 * keeps it open with a red message, while Cancel or Escape closes it with DialogResult.Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using ValneVik.Frames;

namespace ValneVik.Forms
{
    /// <summary>
    /// Changes the password of the connected transducer: the current password, the new one and
    /// its repetition. The transducer keeps its password when the current one is wrong.
    /// </summary>
    public class ChangePasswordForm : Form
    {
        /// <summary>
        /// The transducer stores up to 20 characters.
        /// </summary>
        private const int MaxPasswordLength = 20;

        /// <summary>
        /// The frame whose Transducer receives the change request; it is kept from the constructor
        /// for okBtn_Click.
        /// </summary>
        private TransducerFrame _transducerFrame;
        private TextBox currentEdt;
        private TextBox newEdt;
        private TextBox confirmEdt;
        private Label messageLbl;

        public ChangePasswordForm(TransducerFrame transducerFrame)
        {
            _transducerFrame = transducerFrame;

            Text = "Change password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 170);

            currentEdt = AddPasswordField("Current password:", 12);
            newEdt = AddPasswordField("New password:", 42);
            confirmEdt = AddPasswordField("Repeat new password:", 72);

            messageLbl = new Label();
            messageLbl.Location = new Point(12, 100);
            messageLbl.Size = new Size(316, 20);
            messageLbl.ForeColor = Color.Red;

            // OK gets no DialogResult of its own, so a click or Enter only runs okBtn_Click, and
            // the dialog stays open until that handler sets DialogResult.OK.
            Button okBtn = new Button();
            okBtn.Text = "OK";
            okBtn.Size = new Size(75, 25);
            okBtn.Location = new Point(ClientSize.Width - 168, ClientSize.Height - 37);
            okBtn.Click += new System.EventHandler(okBtn_Click);

            Button cancelBtn = new Button();
            cancelBtn.Text = "Cancel";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Size = new Size(75, 25);
            cancelBtn.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 37);

            Controls.AddRange(new Control[] { messageLbl, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        /// <summary>
        /// Adds a caption label and a masked text box at the given y, with the label 3 pixels lower
        /// so its text lines up with the box. Input is capped at MaxPasswordLength characters.
        /// </summary>
        private TextBox AddPasswordField(string caption, int y)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, y + 3);
            label.Size = new Size(140, 20);

            TextBox textBox = new TextBox();
            textBox.UseSystemPasswordChar = true;
            textBox.MaxLength = MaxPasswordLength;
            textBox.Location = new Point(160, y);
            textBox.Size = new Size(168, 20);

            Controls.Add(label);
            Controls.Add(textBox);
            return textBox;
        }

        private void okBtn_Click(object sender, System.EventArgs e)
        {
            // The repetition is checked first, so the transducer is contacted only when both new
            // entries are equal. The comparison is exact and case-sensitive, and two empty entries
            // pass it.
            if (newEdt.Text != confirmEdt.Text)
            {
                messageLbl.Text = "The new passwords do not match.";
                return;
            }
            // Any result other than success keeps the dialog open, and the typed texts stay so the
            // user can correct them.
            if (!_transducerFrame.Transducer.ChangePassword(currentEdt.Text, newEdt.Text).Success())
            {
                messageLbl.Text = "The password could not be changed.";
                return;
            }
            // Setting DialogResult ends the modal dialog and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
