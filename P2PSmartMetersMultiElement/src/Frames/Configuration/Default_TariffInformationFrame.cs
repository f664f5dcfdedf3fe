/*
 * Shows the default meter configuration's tariff information in read-only text boxes and writes
 * that information into a configuration when saved. The constructor blanks the six boxes, and the
 * Load handler disables the group and fills the boxes from
 * SetDefaultConfigurationValues.MtrConfig. SaveConfig fills them again from the same defaults,
 * then builds a new TariffInformation. Description and label come from the boxes, while type,
 * meter mode, compatibility mode and aux switching option come straight from the defaults.
 * Previous and Next hand navigation to NavigationOfFrames along with treeNode.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// Tariff information of the default tariff, as Default_SupplierInformationFrame is for its
    /// supplier: the page shows the default values read-only and saves them.
    /// </summary>
    public partial class Default_TariffInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_SetDefaultMeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;

        public Default_TariffInformationFrame(Config_SetDefaultMeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            // InitializeComponent must run first because Clear writes to the text boxes it
            // creates.
            InitializeComponent();
            Clear();
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // The Next handler passes this frame as well, which the Previous handler does not.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        #region IGbsmMeterConfigFrame Members
        public void Clear()
        {
            txtbxTariffDescription.Text = string.Empty;
            txtbxTariffLabel.Text = string.Empty;
            txtbxTariffType.Text = string.Empty;
            txtbxMeterMode.Text = string.Empty;
            txtbxCompatibilityMode.Text = string.Empty;
            txtbxAuxSwOption.Text = string.Empty;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // If the config, its tariff section or its TariffInfo is null, all six boxes are
                // left empty and nothing throws.
                if (config == null || config.TariffSection == null || config.TariffSection.TariffInfo == null)
                {
                    Clear();
                    return;
                }
                TariffInformation info = config.TariffSection.TariffInfo;
                txtbxTariffDescription.Text = info.TariffDescription;
                txtbxTariffLabel.Text = info.TariffLabel;
                // Tariff type is shown through CommonLibrary's string mapping, while the other
                // three fields use plain ToString.
                txtbxTariffType.Text = CommonLibrary.GetTariffTypeString(info.TariffType);
                txtbxMeterMode.Text = info.MeterMode.ToString();
                txtbxCompatibilityMode.Text = info.CompatibilityMode.ToString();
                txtbxAuxSwOption.Text = info.AuxSwitchingOption.ToString();
            }
            catch (Exception ex)
            {
                // Errors are only shown; SaveConfig continues with the text boxes as they were.
                MessageBox.Show("DEFAULT TARIFF : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the defaults, so the saved tariff information is the default one, and writes
        /// it into the configuration's tariff section (created with issuer 0 when missing).
        /// </summary>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // The boxes are reloaded from the defaults before the save, so any text they held is
            // replaced by the default description and label.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
            TariffInformation defaults = SetDefaultConfigurationValues.MtrConfig.TariffSection.TariffInfo;
            // A config with no tariff section gets a new one with activationTime and 0, and the
            // import tariff scheme is copied from the defaults. An existing section keeps its
            // scheme and only its TariffInfo is replaced.
            if (config.TariffSection == null)
            {
                config.TariffSection = new TariffSection(activationTime, 0);
                config.TariffSection.ImportTariffScheme = SetDefaultConfigurationValues.MtrConfig.TariffSection.ImportTariffScheme;
            }
            // A fresh TariffInformation is built, so config and the defaults never hold the same
            // TariffInformation instance.
            TariffInformation info = new TariffInformation();
            info.TariffDescription = txtbxTariffDescription.Text;
            info.TariffLabel = txtbxTariffLabel.Text;
            // These values are taken from the defaults rather than parsed back from the display
            // strings in the boxes.
            info.TariffType = defaults.TariffType;
            info.MeterMode = defaults.MeterMode;
            info.CompatibilityMode = defaults.CompatibilityMode;
            info.AuxSwitchingOption = defaults.AuxSwitchingOption;
            config.TariffSection.TariffInfo = info;
            // Every path that finishes returns true.
            return true;
        }
        #endregion

        //Object initializing, UI disabling
        private void TariffInformationFrame_Load(object sender, EventArgs e)
        {
            //Disabling the UI.
            grpbxTariffInfo.Enabled = false;
            // The group is disabled before the fill, so the user never edits these values.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);
        }
    }
}
