using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ValneVik.Forms
{
    /// <summary>
    /// Product name, version, program version (licence) and company of the plug-in.
    /// </summary>
    public class AboutBoxForm : Form
    {
        public AboutBoxForm()
        {
            Assembly assembly = typeof(AboutBoxForm).Assembly;
            Text = string.Format("About {0}", MainFrame.ProductName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 170);

            // The program version is added only when it is not CustomerVersion. Otherwise the
            // empty string leaves "Version v " with a trailing space, which Trim then removes.
            string programVersion = MainFrame.ProgramVersion == ProgramVersions.CustomerVersion ? string.Empty : MainFrame.ProgramVersion.ToString();
            string[] lines = new string[]
            {
                MainFrame.ProductName,
                string.Format("Version {0} {1}", MainFrame.GetProductVersion(3), programVersion).Trim(),
                Properties.Settings.Default.CompanyName,
                GetCopyright(assembly)
            };
            // Each label is 20 pixels high and the next starts 26 lower, so the four lines sit at
            // y = 12, 38, 64 and 90. They stay above the OK button at 170 - 37 = 133.
            int y = 12;
            foreach (string line in lines)
            {
                Label label = new Label();
                label.AutoSize = false;
                label.Location = new Point(12, y);
                label.Size = new Size(336, 20);
                label.Text = line;
                Controls.Add(label);
                y += 26;
            }

            Button okBtn = new Button();
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Size = new Size(75, 25);
            okBtn.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 37);
            Controls.Add(okBtn);
            AcceptButton = okBtn;
            // OK is both the accept and the cancel button, so Enter and Escape both close the
            // dialog with DialogResult.OK.
            CancelButton = okBtn;
        }

        private static string GetCopyright(Assembly assembly)
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            return attributes.Length > 0 ? ((AssemblyCopyrightAttribute)attributes[0]).Copyright : string.Empty;
        }
    }
}
