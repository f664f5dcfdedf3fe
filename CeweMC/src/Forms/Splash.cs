using System.Drawing;
using System.Windows.Forms;

namespace CeweMC.Forms
{
    /// <summary>
    /// The start-up picture: the host sets the brand's picture as background and closes it after a few seconds.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(500, 300);

            Label lblProductCopyright = new Label();
            lblProductCopyright.Name = "lblProductCopyright";
            lblProductCopyright.BackColor = Color.Transparent;
            lblProductCopyright.Dock = DockStyle.Bottom;
            lblProductCopyright.Size = new Size(500, 20);
            lblProductCopyright.TextAlign = ContentAlignment.MiddleRight;
            Controls.Add(lblProductCopyright);
        }
    }
}
