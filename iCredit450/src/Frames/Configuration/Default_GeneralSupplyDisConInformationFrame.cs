/*
 * Shows the supply disconnection control setting of a default meter configuration in a read-only
 * combo box and writes it into a passed configuration. The constructor binds the supported options
 * through Clear, and the Load handler selects the value from
 * SetDefaultConfigurationValues.MtrConfig. SaveConfig reloads from that same config before copying
 * the selection into config.GeneralSection. Previous and Next go through NavigationOfFrames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLia.Interpretation.ZSep;
using ObteVan;
using iCredit450.Classes;


namespace iCredit450.Frames.Configuration
{
    public partial class Default_GeneralSupplyDisConInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        Config_SetDefaultMeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;

        private DataFilter ObjDataFilter;
        List<SupplyDisconnectionControl> sdclist;

        public Default_GeneralSupplyDisConInformationFrame(Config_SetDefaultMeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            InitializeComponent();
            // Clear binds the designer-created combo box, so it has to follow InitializeComponent.
            Clear();
        }

        #region Publicfunction

        //To Clear Form
        public void Clear()
        {
            //Bind Supply Disconnection Control
            ObjDataFilter = new DataFilter();
            sdclist = new List<SupplyDisconnectionControl>(ObjDataFilter.GetGBSMSupplyDisControlSupported());
            cmbxSupplyDisControl.DisplayMember = "SDCDescription";
            cmbxSupplyDisControl.ValueMember = "SDCId";
            cmbxSupplyDisControl.DataSource = sdclist;
            // SDCId 0 is the initial selection.
            cmbxSupplyDisControl.SelectedValue = 0;
        }

        //To Load Config Data
        public void LoadConfig(MeterConfiguration config)
        {
            try
            {               
                // A null config or GeneralSection rebinds the list instead of selecting a stored
                // value.
                if (config == null || config.GeneralSection == null)
                {
                    Clear();
                    return;
                }
                // The enum is cast to Int32 so it can match the Int32 SDCId values. A null
                // SupplyControlInfo throws here and ends in the message box below.
                cmbxSupplyDisControl.SelectedValue = (Int32)(config.GeneralSection.SupplyControlInfo.SupplyControl);
               
            }
            catch (Exception ex)
            {
                MessageBox.Show("DEFAULT GENERAL SUPPLY : " + ex.Message.ToString());
            }
        }
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, UInt32 issuerId)
        {
            // The combo box is first reset from the default MtrConfig, so the value saved is that
            // config's setting.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);

            // config and config.GeneralSection must not be null here, because no check or catch
            // covers them in this method.
            config.GeneralSection.SupplyControlInfo = new SupplyControlInformation();
            // Convert.ToInt32 unboxes the selected SDCId, which is then narrowed to a byte and
            // cast to the enum.
            config.GeneralSection.SupplyControlInfo.SupplyControl = (ZbSupplyDisconnectionControl)(Byte)(Convert.ToInt32(cmbxSupplyDisControl.SelectedValue));
            return true;
        }

        #endregion
        private void GeneralSupplyDisConInformationFrame_Load(object sender, EventArgs e)
        {

            // The group is disabled, so the setting is shown but cannot be changed.
            grpbxSupplyDisControlInfo.Enabled = false;

            // This runs on Load, after the constructor's Clear, so the default config's value
            // replaces the initial SDCId 0 selection.
            cmbxSupplyDisControl.SelectedValue = (int)SetDefaultConfigurationValues.MtrConfig.GeneralSection.SupplyControlInfo.SupplyControl;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
