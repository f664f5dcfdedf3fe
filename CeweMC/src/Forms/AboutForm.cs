using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CeweMC.Forms
{
    /// <summary>
    /// Help > About: the program's name and version, with the copyright of the licensed brand.
    /// </summary>
    public class AboutForm : Form
    {
        /// <summary>
        /// baseForm is used only for its LicenseInfo; the product name comes from the static
        /// BaseForm.ProductName.
        /// </summary>
        public AboutForm(BaseForm baseForm)
        {
            Text = "About " + BaseForm.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 130);

            Label nameLbl = new Label();
            nameLbl.Location = new Point(12, 12);
            nameLbl.Size = new Size(296, 24);
            // The bold 12-point font reuses the form's own font family, so the name follows the
            // default UI font.
            nameLbl.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            nameLbl.Text = BaseForm.ProductName;

            Label versionLbl = new Label();
            versionLbl.Name = "versionLbl";
            versionLbl.Location = new Point(12, 40);
            versionLbl.Size = new Size(296, 20);
            versionLbl.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            Label copyrightLbl = new Label();
            copyrightLbl.Location = new Point(12, 62);
            copyrightLbl.Size = new Size(296, 20);
            // LicenseInfo is checked for null first, so a missing license never reaches the brand
            // test. With no license, or another brand, the label is still added but stays empty.
            if (baseForm.LicenseInfo != null && baseForm.LicenseInfo.Brand == ESL.Hawk.Brand.Cewe)
            {
                copyrightLbl.Text = "© Example Meters 2009-2019";
            }

            Button okBtn = new Button();
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(233, 95);
            okBtn.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { nameLbl, versionLbl, copyrightLbl, okBtn });
            AcceptButton = okBtn;
            // OK serves as both the accept and the cancel button, so Enter and Escape both close
            // the box with DialogResult.OK.
            CancelButton = okBtn;
        }
    }
}
