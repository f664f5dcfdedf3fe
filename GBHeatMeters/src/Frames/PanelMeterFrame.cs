using System.Windows.Forms;
using JalnoDor;
using GBHeatMeters.Classes;
using GBHeatMeters.Frames.Configuration;

namespace GBHeatMeters.Frames
{
    /// <summary>
    /// The meter's node in the project tree (captioned with the product version): the meter tariff,
    /// heat parameter, diagnostic profile and events pages.
    /// </summary>
    public class PanelMeterFrame : BaseListboxFrame
    {
        private MainFrame _mainFrame;
        private ToolStripMenuItem _removeMeterContextTsmi;

        public Config_MeterTariffFrame _MeterTariffConfigFrame;
        public Config_HeatParamFrame _HeatParamConfigFrame;
        public Config_DiagParameterProfileFrame _DiagParameterProfileFrame;
        public Config_EventsFrame _EventsConfigFrame;

        /// <summary>
        /// Read by the pages in their constructors.
        /// </summary>
        internal PanelMeter PanelMeter { get; private set; } = new PanelMeter();

        public PanelMeterFrame(MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            this.Name = "PanelMeterFrame";
            this.PlugInImage = global::GBHeatMeters.Properties.Resources.configuration_settings;
            this.Caption = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].selectedproductversion;

            _removeMeterContextTsmi = new ToolStripMenuItem("Remove Meter..", null, _mainFrame.removeMeter_Click);
            // The shared handler finds the meter through the item's tag.
            _removeMeterContextTsmi.Tag = this;
            _removeMeterContextTsmi.Name = "Context";
            ContextMenuStripItem.Items.Add(_removeMeterContextTsmi);

            _MeterTariffConfigFrame = new Config_MeterTariffFrame(this, _mainFrame);
            this.AddChildPlugIn(_MeterTariffConfigFrame);
            _HeatParamConfigFrame = new Config_HeatParamFrame(this, _mainFrame);
            this.AddChildPlugIn(_HeatParamConfigFrame);
            _DiagParameterProfileFrame = new Config_DiagParameterProfileFrame(this, _mainFrame);
            this.AddChildPlugIn(_DiagParameterProfileFrame);
            _EventsConfigFrame = new Config_EventsFrame(this, _mainFrame);
            this.AddChildPlugIn(_EventsConfigFrame);
        }
    }
}
