/*
 * Shows the supplier ID and name taken from the shared default meter configuration, inside a
 * disabled group box, and writes them into a MeterConfiguration when saving. Both Load and
 * SaveConfig read from SetDefaultConfigurationValues.MtrConfig, so the text boxes always mirror
 * that shared default rather than anything typed. The Previous and Next buttons pass navigation to
 * NavigationOfFrames along with this frame's tree node.
 */
using System;
using System.Windows.Forms;
using JalnoDor;

using NorriLia.Interpretation.ZSep;
using P2PSmartMetersMultiElement.Classes;
using NorriLiaMeters.Common.DataOperation;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    public partial class Default_SupplierInformationFrame : BaseConfigFrame, NorriLiaMeters.Common.SharedFunctions.IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_SetDefaultMeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;

        public Default_SupplierInformationFrame(Config_SetDefaultMeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            // InitializeComponent has to run before Clear, because the text boxes are created
            // there and would still be null otherwise.
            InitializeComponent();
            Clear();
        }

        //Navigating to previous tree nodes
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        //Navigating to next tree nodes
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
        /// <summary>
        /// Supplier is defined as UInt32 in ZbProtocol Library.
        /// </summary>
        public uint SupplierId
        {
            get
            {
                // Blank or whitespace-only text gives 0. Otherwise the trimmed text is parsed, so
                // "00042" gives 42, while non-digits or anything above 4294967295 make uint.Parse
                // throw.
                if (txtSupplierID.Text.Trim() != string.Empty)
                {
                    return uint.Parse(txtSupplierID.Text.Trim());
                }
                else
                {
                    return 0;
                }
            }
        }
        #region IGbsmMeterConfigFrame Members

        public void Clear()
        {
            txtSupplierID.Text = string.Empty;
            txtSupplierName.Text = string.Empty;
        }

        public void LoadConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config)
        {
            try
            {
                // A missing config or supplier section empties both boxes, so values from an
                // earlier config are not left showing.
                if (config == null || config.SupplierSection == null)
                {
                    Clear();
                    return;
                }

                txtSupplierID.Text = config.SupplierSection.SupplierInformation.SupplierId.ToString();
                txtSupplierName.Text = config.SupplierSection.SupplierInformation.SupplierName.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("DEFAULT SUPPLIER : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config, DateTime activationTime, uint issuerId)
        {

            // Reloading from the shared default first means the saved ID and name are the
            // default's values, replacing whatever the boxes held.
            LoadConfig(SetDefaultConfigurationValues.MtrConfig);

            // The caller's issuerId is replaced with 0 before the section is built, so it never
            // reaches the config.
            issuerId = 0;
            config.SupplierSection = new SupplierSection(activationTime, issuerId);
            config.SupplierSection.SupplierInformation = new SupplierInformation();
            // uint.Parse throws on empty text, which is what the boxes hold if the LoadConfig call
            // above cleared them.
            config.SupplierSection.SupplierInformation.SupplierId = uint.Parse(txtSupplierID.Text);
            config.SupplierSection.SupplierInformation.SupplierName = txtSupplierName.Text;
            // The top-level SupplierId is copied from the section so both places carry the same
            // value.
            config.SupplierId = config.SupplierSection.SupplierInformation.SupplierId;

            return true;

        }

        #endregion

        private void txtSupplierID_KeyPress(object sender, KeyPressEventArgs e)
        {
            NavigationOfFrames.TextBox_Integer_KeyPress(sender, e);
        }

        //Object initializing, UI disabling
        private void SupplierInformationFrame_Load(object sender, EventArgs e)
        {
            //Disabling the UI.
            grpbxSupplierInfo.Enabled = false; 

            txtSupplierID.Text = SetDefaultConfigurationValues.MtrConfig.SupplierSection.SupplierInformation.SupplierId.ToString();
            txtSupplierName.Text = SetDefaultConfigurationValues.MtrConfig.SupplierSection.SupplierInformation.SupplierName;
            
        }

    }
}
