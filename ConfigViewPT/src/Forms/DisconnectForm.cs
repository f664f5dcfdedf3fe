using System.Drawing;
using System.Windows.Forms;

namespace ConfigViewPT.Forms
{
    /// <summary>
    /// Asks before the transducer is disconnected: OK returns DialogResult.OK, Cancel
    /// DialogResult.Cancel. The caller disconnects.
    /// </summary>
    public class DisconnectForm : MessageForm
    {
        public DisconnectForm()
            : base(Properties.Resources.DisconnectCaption, Properties.Resources.DisconnectMessage, MessagePicture.Info)
        {
        }
    }
}
