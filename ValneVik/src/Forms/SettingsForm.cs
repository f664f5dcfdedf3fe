/*
 * Builds a fixed dialog that loads three user settings into controls and writes them back only
 * when OK is clicked. The constructor reads Settings.Default once to fill the controls, and
 * okBtn_Click copies the control values back and saves them. Cancel, Escape or closing the window
 * leaves the stored settings unchanged, since nothing else writes them.
 */
using System.Drawing;
using System.Windows.Forms;
using ValneVik.Properties;

namespace ValneVik.Forms
{
    /// <summary>
    /// The user's display and connection settings of the plug-in: shown digits, primary or
    /// secondary values, and whether a connect goes on when some values cannot be read. OK saves
    /// them.
    /// </summary>
    public class SettingsForm : Form
    {
        private NumericUpDown displayDigitsNud;
        private CheckBox secondaryChk;
        private CheckBox acceptErrorsChk;

        public SettingsForm()
        {
            Text = string.Format("Settings in {0}", MainFrame.ProductName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 150);

            Label digitsLbl = new Label();
            digitsLbl.Text = "Displayed digits:";
            digitsLbl.Location = new Point(12, 15);
            digitsLbl.Size = new Size(150, 20);

            displayDigitsNud = new NumericUpDown();
            displayDigitsNud.Location = new Point(170, 12);
            displayDigitsNud.Size = new Size(60, 20);
            displayDigitsNud.Minimum = 3;
            displayDigitsNud.Maximum = 9;
            // A stored digit count outside 3 to 9 is clamped before assignment, so setting Value
            // does not throw; for example a stored 12 shows as 9 and a stored 1 shows as 3.
            displayDigitsNud.Value = System.Math.Max(displayDigitsNud.Minimum, System.Math.Min(displayDigitsNud.Maximum, Settings.Default.DisplayDigits));

            secondaryChk = new CheckBox();
            secondaryChk.Text = "Show values on the secondary side";
            secondaryChk.Location = new Point(12, 45);
            secondaryChk.Size = new Size(316, 20);
            secondaryChk.Checked = Settings.Default.ParameterDisplayAsSecondary;

            acceptErrorsChk = new CheckBox();
            acceptErrorsChk.Text = "Connect even when some values cannot be read";
            acceptErrorsChk.Location = new Point(12, 72);
            acceptErrorsChk.Size = new Size(316, 20);
            acceptErrorsChk.Checked = Settings.Default.AcceptErrorsOnRead;

            Button okBtn = new Button();
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Size = new Size(75, 25);
            // Button positions come from the client size: OK at x 340 - 168 = 172 and Cancel at
            // 340 - 87 = 253, both at y 150 - 37 = 113, so ClientSize must be set before these
            // lines.
            okBtn.Location = new Point(ClientSize.Width - 168, ClientSize.Height - 37);
            okBtn.Click += new System.EventHandler(okBtn_Click);

            Button cancelBtn = new Button();
            cancelBtn.Text = "Cancel";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Size = new Size(75, 25);
            cancelBtn.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 37);

            Controls.AddRange(new Control[] { digitsLbl, displayDigitsNud, secondaryChk, acceptErrorsChk, okBtn, cancelBtn });
            // Enter clicks OK and so runs the saving handler; Escape closes with Cancel without
            // saving.
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        private void okBtn_Click(object sender, System.EventArgs e)
        {
            // Stores the control's clamped value, so an out-of-range stored count is replaced on
            // the first OK.
            Settings.Default.DisplayDigits = displayDigitsNud.Value;
            Settings.Default.ParameterDisplayAsSecondary = secondaryChk.Checked;
            Settings.Default.AcceptErrorsOnRead = acceptErrorsChk.Checked;
            Settings.Default.Save();
        }
    }
}
