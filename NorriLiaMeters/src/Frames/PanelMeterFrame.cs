using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Classes;
using NorriLiaMeters.Frames.Configuration;

namespace NorriLiaMeters.Frames
{
    /// <summary>
    /// The meter's node in the project tree (captioned with the product version): it holds the
    /// meter tariff and prepayment page groups.
    /// </summary>
    public class PanelMeterFrame : BaseListboxFrame
    {
        private MainFrame _mainFrame;
        private ToolStripMenuItem _removeMeterContextTsmi;

        /// <summary>
        /// Null when the meter has no tariff configuration (added with the default configuration).
        /// </summary>
        public Config_MeterTariffFrame _MeterTariffConfigFrame;
        public Config_PrepaymentFrame _PrepaymentFrame;

        /// <summary>
        /// Read by the pages in their constructors.
        /// </summary>
        internal PanelMeter PanelMeter { get; private set; } = new PanelMeter();

        public PanelMeterFrame(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            this.Name = "PanelMeterFrame";
            this.PlugInImage = global::NorriLiaMeters.Properties.Resources.Configuration_Child;

            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            this.Caption = globalData.selectedproductversion;

            _removeMeterContextTsmi = new ToolStripMenuItem("Remove Meter..", null, _mainFrame.removeMeter_Click);
            // The shared handler finds the meter through the item's tag.
            _removeMeterContextTsmi.Tag = this;
            _removeMeterContextTsmi.Name = "Context";
            ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);

            if (globalData.MeterConfig != null && !GlobalDataInfo.blnSetDefaultConfig)
            {
                _MeterTariffConfigFrame = new Config_MeterTariffFrame(this, _mainFrame);
                this.AddChildPlugIn(_MeterTariffConfigFrame);
            }
            _PrepaymentFrame = new Config_PrepaymentFrame(this, _mainFrame);
            this.AddChildPlugIn(_PrepaymentFrame);
        }
    }
}
