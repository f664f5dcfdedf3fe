/*
 * A small dialog offers every LoggingLevels value in a drop-down, preselected with
 * MainFrame.LoggingLevel. OK or Enter applies the chosen level before the dialog closes, and
 * Cancel or Escape leaves the level unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evnevio.Logging;

namespace ValneVik.Forms
{
    /// <summary>
    /// Chooses the level of the internal log file; OK hands it to MainFrame.SetLoggingLevel.
    /// </summary>
    public class LoggingLevelForm : Form
    {
        private ComboBox levelCbo;

        public LoggingLevelForm()
        {
            Text = "Logging level";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 90);

            Label levelLbl = new Label();
            levelLbl.Text = "Level:";
            levelLbl.Location = new Point(12, 15);
            levelLbl.Size = new Size(60, 20);

            levelCbo = new ComboBox();
            levelCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            levelCbo.Location = new Point(80, 12);
            levelCbo.Size = new Size(208, 21);
            // The items are the enum values themselves, in the order Enum.GetValues gives them, so
            // SelectedItem casts straight back to LoggingLevels.
            foreach (LoggingLevels level in Enum.GetValues(typeof(LoggingLevels)))
            {
                levelCbo.Items.Add(level);
            }
            // Selection works by value, so the current level's boxed enum matches its entry in the
            // list.
            levelCbo.SelectedItem = MainFrame.LoggingLevel;

            Button okBtn = new Button();
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Size = new Size(75, 25);
            okBtn.Location = new Point(ClientSize.Width - 168, ClientSize.Height - 37);
            // The button has both a DialogResult and a Click handler; the handler still runs
            // before the modal dialog returns OK.
            okBtn.Click += new EventHandler(okBtn_Click);

            Button cancelBtn = new Button();
            cancelBtn.Text = "Cancel";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Size = new Size(75, 25);
            cancelBtn.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 37);

            Controls.AddRange(new Control[] { levelLbl, levelCbo, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // The dialog keeps no state of its own; the level lives only in MainFrame.
            MainFrame.SetLoggingLevel((LoggingLevels)levelCbo.SelectedItem);
        }
    }
}
