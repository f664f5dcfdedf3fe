using System.Windows.Forms;
using ConfigViewSPM.Properties;

namespace ConfigViewSPM.Forms
{
    /// <summary>
    /// A wait dialog shown while the TCP/IP configuration is in progress.
    /// </summary>
    public partial class TCPIPSettingForm : Form
    {
        /// <summary>
        /// With ControlBox off, the user cannot close this form, so the caller must close it.
        /// TextLbl is public so callers can change the message.
        /// </summary>
        public TCPIPSettingForm()
        {
            InitializeComponent();
        }
    }
}
