/*
 * Shows and edits the tariff information step of the meter configuration: description, label,
 * compatibility mode, auxiliary switching option and meter mode. Clear fills the three combo boxes
 * from DataFilter lists and empties the text boxes. LoadConfig copies a MeterConfiguration's
 * TariffInfo into the controls, and SaveConfig checks the input and writes it back. The frame
 * reads and writes the shared product GlobalData taken from GlobalDataInfo.GlobalDataDic under
 * ProductInfoKey, and the auxiliary option handler changes that data at once. An Export tariff
 * combined with Prepayment meter mode is rejected in three places: a warning on meter mode change,
 * a blocked Next and a false return from SaveConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Classes;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;

namespace NorriLiaMeters.Frames.Configuration
{
    /// <summary>
    /// Configuration frame for the tariff information.
    /// </summary>
    public partial class TariffInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_MeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;
        private DataFilter ObjDataFilter;
        private GlobalData mGlobalData;
        /// <summary>
        /// These lists are the combo boxes' DataSource objects and are rebuilt on every Clear, so
        /// each reset rebinds fresh lists.
        /// </summary>
        List<GBSMMasterData.AuxSwOption> auxswlist;
        List<GBSMMasterData.CompatibilityMode> cmpmodelist;
        List<GBSMMasterData.MeterModeMst> mmmstlist;
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public TariffInformationFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            InitializeComponent();
            // mGlobalData must be assigned and InitializeComponent must run before Clear, because
            // Clear reads the meter mode parameter from mGlobalData and binds the controls.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Clear();
        }

        #region "Methods"
        /// <summary>
        /// Clears all the control values and sets it to default value.
        /// </summary>
        public void Clear()
        {
            ObjDataFilter = new DataFilter();
            auxswlist = new List<GBSMMasterData.AuxSwOption>(ObjDataFilter.GetGBSMAuxSwOptionSupported());
            cmpmodelist = new List<GBSMMasterData.CompatibilityMode>(ObjDataFilter.GetGBSMCompatibilityModeSupported());
            Int32 selectindex ;
            // The parameter is parsed as a hexadecimal byte, so "0A" gives 10. A non-hex or
            // over-FF value throws, and nothing here catches it, including when the constructor
            // calls Clear.
            byte metermode = byte.Parse(mGlobalData.mVarFileParametersdic["CnVMtrMode"], System.Globalization.NumberStyles.HexNumber);
            // The parsed byte filters which meter modes the list offers.
            mmmstlist = new List<GBSMMasterData.MeterModeMst>(ObjDataFilter.GetGBSMMeterModeSupported(metermode));
            
            cmbxAuxSwOption.DisplayMember = "ASODescription";
            cmbxAuxSwOption.ValueMember = "ASOId";
            // This mapping assumes auxswlist lists None first and the TOU calendar option
            // second. cmbxAuxSwOption_SelectedIndexChanged relies on the same order.
            if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption == NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None)
            {
                selectindex = 0;
            }
            else
            {
                selectindex = 1; //ZbAuxSwitchingOption.TouCalendar
            }
            // Assigning DataSource selects the first item and raises SelectedIndexChanged. That
            // handler writes index 0 as None into the global tariff info. This is why
            // the stored option is read into selectindex above, before the binding can overwrite
            // it.
            cmbxAuxSwOption.DataSource = auxswlist;
            cmbxAuxSwOption.SelectedIndex = selectindex;
            cmbxCompatibilityMode.DisplayMember = "CModeDescription";
            cmbxCompatibilityMode.ValueMember = "CModeId";
            cmbxCompatibilityMode.DataSource = cmpmodelist;
            // Binding the meter mode list may run cmbxMeterMode_SelectedIndexChanged, so the
            // Export/Prepayment warning can appear during a reset.
            cmbxCompatibilityMode.SelectedIndex = 0;
            cmbxMeterMode.DisplayMember = "MModeDescription";
            cmbxMeterMode.ValueMember = "MModeID";
            cmbxMeterMode.DataSource = mmmstlist;
            cmbxMeterMode.SelectedIndex = 0;
            // Empty text boxes mean SaveConfig refuses to save until both fields are typed in.
            txtbxTariffDescription.Text = string.Empty;
            txtbxTariffLabel.Text = string.Empty;           
        }
               
        /// <summary>
        /// Load the meter configuration to the config fields.
        /// </summary>
        public void LoadConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config)
        {
            try
            {
                // A missing config or tariff section resets the controls to defaults instead of
                // throwing.
                if (config == null || config.TariffSection == null)
                {
                    Clear();
                    return;
                }
                NorriLia.Interpretation.ZSep.TariffInformation objtariffinfo = config.TariffSection.TariffInfo;
                // When UpdatedOnLoad is true, the given config is ignored and defaults are shown.
                // The following check is simply the other case of this flag.
                if (GlobalDataInfo.UpdatedOnLoad == true)
                {
                    Clear();
                    return;
                }
                if (GlobalDataInfo.UpdatedOnLoad == false)
                {
                    txtbxTariffDescription.Text = objtariffinfo.TariffDescription.ToString();
                    txtbxTariffLabel.Text = objtariffinfo.TariffLabel.ToString();
                    // The enums are cast to int so they can match the ValueMember ids of the bound
                    // items.
                    cmbxCompatibilityMode.SelectedValue = (int)objtariffinfo.CompatibilityMode;
                    // If this changes the selected index, cmbxAuxSwOption_SelectedIndexChanged
                    // also writes the option into the global tariff info.
                    cmbxAuxSwOption.SelectedValue = (int)objtariffinfo.AuxSwitchingOption;
                    cmbxMeterMode.SelectedValue = (int)objtariffinfo.MeterMode;
                   
                }

            }
            catch (Exception ex)
            {
                // Any error is shown with a prefix and then swallowed, so the controls may be left
                // partly filled.
                MessageBox.Show("TARIFF INFO : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Save the configuration changes fo the given config object.
        /// </summary>
        public bool SaveConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            // Unlike LoadConfig, config and its TariffSection are used without a null check.
            NorriLia.Interpretation.ZSep.TariffInformation objtariffinfo = config.TariffSection.TariffInfo;
            // The trimmed copies serve only the emptiness checks, so whitespace-only input is
            // rejected. The text boxes' own text is what gets stored below.
            string tariffdesc = txtbxTariffDescription.Text.Trim(), tarifflabel = txtbxTariffLabel.Text.Trim();
            if (tariffdesc == string.Empty)
            {
                MessageBox.Show("Please Enter Tariff Description.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (tarifflabel == string.Empty)
            {
                MessageBox.Show("Please Enter Tariff Label.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // This uses the tariff type of the config being saved, while nextBtn_Click checks the
            // global config. A null SelectedValue converts to 0.
            if (config.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export && (Convert.ToInt16(cmbxMeterMode.SelectedValue) == (Int16)NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment))
            {
                MessageBox.Show("Prepayment mode not supported with Export tariff.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                 
                // Values are written only after all three checks pass, so a false return leaves
                // objtariffinfo unchanged.
                objtariffinfo.TariffDescription = txtbxTariffDescription.Text;
                objtariffinfo.TariffLabel = txtbxTariffLabel.Text;
                // The selected int ids are cast back to their enums; an id with no matching enum
                // member is stored as it is.
                objtariffinfo.CompatibilityMode = (NorriLia.Interpretation.ZSep.ZbCompatibilityMode)Convert.ToInt32(cmbxCompatibilityMode.SelectedValue);
                objtariffinfo.AuxSwitchingOption = (NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption)Convert.ToInt32(cmbxAuxSwOption.SelectedValue);
                objtariffinfo.MeterMode = (NorriLia.Interpretation.ZSep.ZbMeterMode)Convert.ToInt32(cmbxMeterMode.SelectedValue);
                return true;
            }
        }        
        #endregion

        #region "Control Event"
        private void TariffInformationFrame_Load(object sender, EventArgs e)
        {
            GlobalData productData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The option stays disabled unless the import or export scheme exists and has a
            // charging scheme type other than None.
            if ((productData.MeterConfig.TariffSection.ImportTariffScheme != null && productData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != NorriLia.Interpretation.ZSep.ZbChargingSchemeType.None) || (productData.MeterConfig.TariffSection.ExportTariffScheme != null && productData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != NorriLia.Interpretation.ZSep.ZbChargingSchemeType.None))
            {
                // Only the first character of selectedversionrefno is used: "1.2" enables the
                // option and "2.0" disables it. A non-digit first character throws
                // FormatException, and an empty string fails in Substring.
                if (Convert.ToInt16(productData.selectedversionrefno.ToString().Substring(0, 1)) == 1)
                {
                    cmbxAuxSwOption.Enabled = true;
                }
                else
                {
                    cmbxAuxSwOption.Enabled = false;
                }
            }
            else
            {
                cmbxAuxSwOption.Enabled = false;
            }
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is delegated, with this frame's tree node identifying the current step.
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Next is refused for an Export tariff in Prepayment mode, so the user cannot leave
            // the step with that combination.
            if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export && (Convert.ToInt16(cmbxMeterMode.SelectedValue) == (Int16)NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment))
            {
                MessageBox.Show("Prepayment mode not supported with Export tariff.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
            }
        }
        private void cmbxMeterMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This only warns; the Prepayment selection stays in place until Next or SaveConfig
            // rejects it.
            if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export && (Convert.ToInt16(cmbxMeterMode.SelectedValue) == (Int16)NorriLia.Interpretation.ZSep.ZbMeterMode.Prepayment))
            {
				MessageBox.Show("Prepayment mode not supported with Export tariff.","Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbxAuxSwOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 maps to None and any other index maps to TouCalendar, matching
            // the order assumed in Clear. The choice is written straight into the global meter
            // configuration, not only when SaveConfig runs.
            if (cmbxAuxSwOption.SelectedIndex == 0)
            {
                mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption = NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.None;
            }
            else
            {
                mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption = NorriLia.Interpretation.ZSep.ZbAuxSwitchingOption.TouCalendar;
            }
        }

        private void cmbxCompatibilityMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        #endregion
    }
}
