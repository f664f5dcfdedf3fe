/*
 * Energy configuration frame that holds the panel-meter frame it is given and then builds its
 * designer layout.
 */
using System.Windows.Forms;
using VelriNex;
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public partial class EnergyFrame : BaseConfigFrame
    {
        PanelMeterFrame _panelMeterFrame;

        public EnergyFrame(PanelMeterFrame panelMeterFrame)
        {
            redInfoLbl.Text = "";
            blackInfoLbl.Text = "";

            _panelMeterFrame = panelMeterFrame;
            // Designer setup runs last, so its empty label texts and hidden no-connection panel
            // are the settings that take effect.
            InitializeComponent();
        }
    }
}
