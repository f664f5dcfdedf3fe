/*
 * Shows and edits the tariff description, label, compatibility mode, auxiliary switching option
 * and meter mode of a meter configuration held in shared global data. Clear fills the three combo
 * boxes from DataFilter lists and empties the text boxes; LoadConfig copies a configuration's
 * tariff information into the controls; SaveConfig validates the inputs and writes them back. The
 * Load handler decides whether the auxiliary option may be edited, and changing that option writes
 * straight into the shared configuration. The Export-with-Prepayment check appears in SaveConfig,
 * the Next handler and the meter-mode handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;
using System.Globalization;
using iCredit450.Properties;

namespace iCredit450.Frames.Configuration
{
    public partial class TariffInformationFrame : JalnoDor.BaseConfigFrame, IGbsmMeterConfigFrame
    {
        private PanelMeter _panelMeter;
        private Config_MeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;
        DataFilter ObjDataFilter;
        /// <summary>
        /// Product entry of GlobalDataInfo.GlobalDataDic; its MeterConfig is what the validations
        /// read and the auxiliary option handler writes.
        /// </summary>
        GlobalData mGlobalData;
        /// <summary>
        /// These three lists are rebuilt on every Clear and serve as the combo box data sources.
        /// </summary>
        List<AuxSwOption> auxswlist;
        List<CompatibilityMode> cmpmodelist;
        List<MeterModeMst> mmmstlist;

        #region Constructor
        public TariffInformationFrame
        (
            Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame
        )
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;

            // Must run before Clear, which sets properties on the designer-created controls.
            InitializeComponent();

            // Set before Clear because Clear reads CnVMtrMode from it.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Clear();
        }
        #endregion

        #region Public Functions
        public void Clear()
        {
            ObjDataFilter = new DataFilter();
            auxswlist = new List<AuxSwOption>(ObjDataFilter.GetGBSMAuxSwOptionSupported());
            cmpmodelist = new List<CompatibilityMode>(ObjDataFilter.GetGBSMCompatibilityModeSupported());
            int setindex;
            // The parameter is read as a hexadecimal byte, so "0A" gives 10 and "FF" gives 255; a
            // missing key, non-hex text or a value above FF throws here.
            byte metermode = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVMtrMode"],
              NumberStyles.HexNumber);
            // The meter modes offered depend on that parsed byte.
            mmmstlist = new List<MeterModeMst>(ObjDataFilter.GetGBSMMeterModeSupported(metermode));


            cmbxAuxSwOption.DisplayMember = "ASODescription";
            cmbxAuxSwOption.ValueMember = "ASOId";
            // The selected index is picked from the config currently held, so the list order must
            // match: index 0 is None (ASOId 0) and index 1 TouCalendar (ASOId 1).
            if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey]
                .MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption ==
                ZbAuxSwitchingOption.None)
            {
                setindex = 0;//ASOId=0
            }
            else
            {
                setindex = 1;//ASOId=1
            }
            // DataSource is bound after DisplayMember and ValueMember, and the index is set only
            // after binding because the combo has no items before then. An auxiliary list with
            // fewer than two items makes index 1 throw ArgumentOutOfRangeException.
            cmbxAuxSwOption.DataSource = auxswlist;
            // Changing to index 1 raises cmbxAuxSwOption_SelectedIndexChanged, which writes
            // TouCalendar into the shared configuration.
            cmbxAuxSwOption.SelectedIndex = setindex;

            cmbxCompatibilityMode.DisplayMember = "CModeDescription";
            cmbxCompatibilityMode.ValueMember = "CModeId";
            cmbxCompatibilityMode.DataSource = cmpmodelist;
            cmbxCompatibilityMode.SelectedIndex = 0;//CModeId=0
            cmbxMeterMode.DisplayMember = "MModeDescription";
            cmbxMeterMode.ValueMember = "MModeID";
            cmbxMeterMode.DataSource = mmmstlist;
            cmbxMeterMode.SelectedIndex = 0;             //MModeID=0
            // Both combos start locked; the Load handler may re-enable the auxiliary option.
            cmbxMeterMode.Enabled = false;
            cmbxAuxSwOption.Enabled = false;
            txtbxTariffDescription.Text = string.Empty;
            txtbxTariffLabel.Text = string.Empty;
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // A missing configuration or tariff section resets the controls instead of
                // failing.
                if (config == null || config.TariffSection == null)
                {
                    Clear();
                    return;
                }
                TariffInformation tariffInfo = config.TariffSection.TariffInfo;
                // When UpdatedOnLoad is set the defaults from Clear are shown instead of the
                // configuration's values.
                if (GlobalDataInfo.UpdatedOnLoad)
                {
                    Clear();
                    return;
                }

                {
                    if (!GlobalDataInfo.UpdatedOnLoad)
                    {
                        txtbxTariffDescription.Text = tariffInfo.TariffDescription.ToString();
                        txtbxTariffLabel.Text = tariffInfo.TariffLabel.ToString();
                        // Enum values are cast to int so they compare against the int ids named by
                        // ValueMember.
                        cmbxCompatibilityMode.SelectedValue = (int)tariffInfo.CompatibilityMode;
                        // Selecting a different auxiliary option here also runs its handler, which
                        // writes into the shared configuration.
                        cmbxAuxSwOption.SelectedValue = (int)tariffInfo.AuxSwitchingOption;
                        cmbxMeterMode.SelectedValue = (int)tariffInfo.MeterMode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null description, is only reported; controls filled
                // before the failure keep their new values.
                MessageBox.Show("TARIFF INFO : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns false and leaves config unchanged when a check fails; all five fields are
        /// written only after every check passes.
        /// </summary>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            TariffInformation tariffInfo = config.TariffSection.TariffInfo;

            // Trimming only decides emptiness: "  Std " passes, and the untrimmed text is what
            // gets stored.
            string strdesc = txtbxTariffDescription.Text.Trim();
            string strlabel = txtbxTariffLabel.Text.Trim();
            if (strdesc == string.Empty)
            {
                MessageBox.Show("Please Enter Tariff Description.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (strlabel == string.Empty)
            {
                MessageBox.Show("Please Enter Tariff Label.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // This check reads the passed config, while the Next handler reads the shared
            // configuration.
            if (config.TariffSection.TariffInfo.TariffType == ZbTariffType.Export &&
                Convert.ToInt16(cmbxMeterMode.SelectedValue) == 1) //Prepayment
            {
                MessageBox.Show("Prepayment mode not supported with Export tariff.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            tariffInfo.TariffDescription = txtbxTariffDescription.Text;
            tariffInfo.TariffLabel = txtbxTariffLabel.Text;
            // Convert.ToInt32 of a null SelectedValue gives 0, so no selection stores enum value
            // 0; the byte cast keeps only the low eight bits.
            tariffInfo.CompatibilityMode = (ZbCompatibilityMode)(byte)Convert.ToInt32(cmbxCompatibilityMode.SelectedValue);
            tariffInfo.AuxSwitchingOption = (ZbAuxSwitchingOption)(byte)Convert.ToInt32(cmbxAuxSwOption.SelectedValue);
            tariffInfo.MeterMode = (ZbMeterMode)(byte)Convert.ToInt32(cmbxMeterMode.SelectedValue);
            return true;
        }

        #endregion

        #region Events
        private void TariffInformationFrame_Load(object sender, EventArgs e)
        {
            // Editable only when the import or export scheme exists with a charging type other
            // than None, and the first character of selectedversionrefno parses to 1, e.g. "1.2"
            // enables it and "2.0" does not; a non-digit first character throws FormatException.
            cmbxAuxSwOption.Enabled = ((GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.ImportTariffScheme != null &&
                GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType
                    != ZbChargingSchemeType.None) ||
                (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.ExportTariffScheme != null &&
                GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType
                    != ZbChargingSchemeType.None)) &&
                Convert.ToInt16(GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].selectedversionrefno.ToString().Substring(0, 1)) == 1;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is driven by this frame's tree node.
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            #region for Validations
            // Blocks moving on while the shared tariff is Export and meter mode value 1 is
            // selected.
            if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export &&
            Convert.ToInt16(cmbxMeterMode.SelectedValue) == 1) //Prepayment
            {
                MessageBox.Show("Prepayment mode not supported with Export tariff.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion
            // Passes this frame along with its tree node to the shared navigation.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
        }

        private void cmbxMeterMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only warns; the selection stays. The combo is disabled, so this usually fires from
            // Clear or LoadConfig setting it.
            if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export &&
                 Convert.ToInt16(cmbxMeterMode.SelectedValue) == 1) //Prepayment
            {
                MessageBox.Show("Prepayment mode not supported with Export tariff.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void cmbxAuxSwOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 maps to None and index 1 to TouCalendar, matching the index chosen in Clear. The
            // change goes straight into the shared config without waiting for SaveConfig.
            if (cmbxAuxSwOption.SelectedIndex == 0)
            {
                mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption = ZbAuxSwitchingOption.None;
            }
            else
            {
                mGlobalData.MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption = ZbAuxSwitchingOption.TouCalendar;
            }
        }

        /// <summary>
        /// Compatibility mode is only read in SaveConfig, so a change needs no handling here.
        /// </summary>
        private void cmbxCompatibilityMode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

    }
}
