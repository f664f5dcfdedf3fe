/*
 * Creates a borderless 300 by 100 window, centred on the screen and kept off the taskbar. Its only
 * content is the product name in bold 16-point type.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CeweMC.Forms
{
    /// <summary>
    /// A plain start-up window naming the program (shown without a picture).
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 100);

            Label nameLbl = new Label();
            // Fill docking together with MiddleCenter alignment keeps the name centred at any form
            // size.
            nameLbl.Dock = DockStyle.Fill;
            nameLbl.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            nameLbl.Text = BaseForm.ProductName;
            nameLbl.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(nameLbl);
        }
    }
}
