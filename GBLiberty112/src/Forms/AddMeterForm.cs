using NorriLia.Interpretation.ZSep;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using ObteVan;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;
using Spark.Extensions;
using System.Xml.Serialization;
using VelriNex.GenricClass;
using NorriLiaMeters.Common;
using GBLiberty112.Classes;
using System.IO;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;
using JalnoDor;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLia.Interpretation;
using System.Collections.Generic;

namespace GBLiberty112.Forms
{
    public partial class AddMeterForm : Form
    {
        /// <summary>
        /// Shared by both constructors. It builds the controls, stores the product name, sets the
        /// static ProductInfoKey to "name_version" and takes gGlobalData. The key is set before
        /// gGlobalData is read. With the string-only constructor the version is empty, so the key
        /// ends in "_".
        /// </summary>
        private void InitialiseForm(String productName,String productVersion)
        {
            this.InitializeComponent();
            this.mProductName = productName;
            GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey = string.Format("{0}_{1}", productName, productVersion);
            this.mGlobalData = GBLiberty112.Classes.GlobalDataInfo.gGlobalData;
            // The title follows the operation flags of the shared data. Add is checked second, so
            // if both flags are set the title reads "Add Meter".
            if (this.mGlobalData.IsOperationTypeLoad)
            {
                this.Text = "Load Configuration";
            }

            if (this.mGlobalData.IsOperationTypeAdd)
            {
                this.Text = "Add Meter";
            }
        }

        /// <summary>
        /// Gives all master data used here: product, type and version lists, product ids and names,
        /// supported tariff types, meter modes, charging schemes and the parameter names expected
        /// in a var file.
        /// </summary>
        NorriLiaMeters.Common.DataOperation.DataFilter ObjDataFilter = new NorriLiaMeters.Common.DataOperation.DataFilter();

        /// <summary>
        /// Every tariff marked multi-element gets this scheme for its element-2 import scheme in
        /// OnAddMode and OnEditMode. The grid offers no choice for it, which matches the second
        /// note label.
        /// </summary>
        ZbChargingSchemeType MultiElementChargingShmType = ZbChargingSchemeType.TOU;
        private string mProductName;
        /// <summary>
        /// Path of the var file last passed to FillVarFileGlobalData. Later extractions of single
        /// values (CnVCLEMVer, CnVCcyExp and every supported parameter) read from it.
        /// </summary>
        private string varfile;
        /// <summary>
        /// Set by FillVarFileGlobalData from whether the var file has a CnVCcyExp value.
        /// FillVarFileGuiData reads it to decide which currency codes the currency combo offers.
        /// </summary>
        private NorriLiaMeters.Common.SharedFunctions.ConstantDeclaration.CurrencyExponents CurrencyExp;
        /// <summary>
        /// True until FillVarFileGuiData has filled the grid. While it is true, the import-scheme,
        /// export-scheme and multi-element handlers do not flag a loaded tariff as updated, so
        /// values the load puts into the grid are not taken as user edits. The tariff-type handler
        /// does not check it.
        /// </summary>
        private bool blnIsInitialLoad = true;
        /// <summary>
        /// Supported products. Bound to CmbxProductList and searched by name in
        /// InitializeControlValue.
        /// </summary>
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductMst> mProductLst;
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductTypeMst> mProductTypeLst;
        /// <summary>
        /// Every product version. CmbxVersionInfo and CmbxClemName show filtered copies, and
        /// FillVarFileGuiData checks a computed version reference number against it.
        /// </summary>
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductVersionMst> mProductVersionLst;
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.MeterModeMst> mmmstlist;
        /// <summary>
        /// Import charging schemes allowed by the var file, bound to the import column of the grid.
        /// </summary>
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ChargingSchemeMst> csimstlist;
        /// <summary>
        /// Export charging schemes allowed by the var file, bound to the export column of the grid.
        /// </summary>
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ChargingSchemeMst> csemstlist;
        /// <summary>
        /// Tariff types allowed by the var file's CnVTarType value. Bound to the tariff-type
        /// column.
        /// </summary>
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.TariffTypeMst> ttmstlist;
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.TariffTypeMst> ttmstlistE2;
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ChargingSchemeMst> csimstlistE2;
        /// <summary>
        /// Names of the parameters FillVarFileGlobalData must find in the var file for the chosen
        /// product and Clem version.
        /// </summary>
        private  List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.VarFileParameters> varfileparameterlist;
        /// <summary>
        /// The shared configuration this form fills. It is taken from GlobalDataInfo.gGlobalData
        /// when the form is built and handed to GlobalDataInfo.FillNewMeterInfo when OK finishes.
        /// </summary>
        private GBLiberty112.Classes.GlobalData mGlobalData;

        /// <summary>
        /// Launch arguments: the product name, the Clem file name and the flag that makes
        /// AddMeterForm_Load read the file without asking.
        /// </summary>
        ObteVan.LibraryCommandLineArguments SetArguments = Singleton<ObteVan.LibraryCommandLineArguments>.Instance;

        /// <summary>
        /// Used when only the product name is known; the version part of the key stays empty.
        /// </summary>
        public AddMeterForm(String productName)
        {
            this.InitialiseForm(productName, string.Empty);

        }

        /// <summary>
        /// Takes the product name from the node's text. The version comes from the tree's currently
        /// selected node, not from the node passed in.
        /// </summary>
        public AddMeterForm(TreeNode tn)
        {
            string ver = CommonLibrary.GetCurrentProductVersion(tn.TreeView.SelectedNode);
            this.InitialiseForm(tn.Text, ver);
        }


        /// <summary>
        /// Loads the three master-data lists and binds the type and product combos. DisplayMember
        /// and ValueMember are set before DataSource so that SelectedValue yields the id and not
        /// the item. mProductVersionLst is loaded before the product combo is bound because
        /// CmbxProductList_SelectedIndexChanged filters it as soon as the product combo has a
        /// selection.
        /// </summary>
        private void PopulateControls()
        {
            mProductTypeLst = ObjDataFilter.GetGBSMProductTypeOptionsSuppported();
            mProductLst = ObjDataFilter.GetGBSMProductListSupported();
            mProductVersionLst = ObjDataFilter.GetGBSMProductVersionMasterData();

            this.CmbxMeterTypeList.DisplayMember = "PTypeDescription";
            this.CmbxMeterTypeList.ValueMember = "PTypeID";
            this.CmbxMeterTypeList.DataSource = mProductTypeLst;

            this.CmbxProductList.DisplayMember = "ProductName";
            this.CmbxProductList.ValueMember = "PId";
            this.CmbxProductList.DataSource = mProductLst;
            // Shrinks the var-file group to its first row until a file is read; FillVarFileGuiData
            // restores the full height and shows the version and program-name rows.
            this.grpbxSelVarFile.Size = new System.Drawing.Size(528, 50);

        }
        /// <summary>
        /// Selects the product named at construction and its product type. First throws
        /// InvalidOperationException when no supported product has that name, and AddMeterForm_Load
        /// does not catch it.
        /// </summary>
        private void InitializeControlValue()
        {
            this.CmbxProductList.SelectedValue = mProductLst.First(p => p.ProductName == this.mProductName).PId;
            this.CmbxMeterTypeList.SelectedValue = mProductLst.First(p => p.ProductName == this.mProductName).PTypeId;
        }

        /// <summary>
        /// Validates the grid and then lets FillBtnOkGlobalData build the configuration. Each
        /// failed check shows a message and returns with the form still open. Exceptions from
        /// either step are caught here.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The key has the same "product_version" form that FillBtnOkGlobalData later
                // stores under. For example, product text "P" and version text "Version 5" give
                // "P_Version 5"; if that key is already in GlobalDataDic, the same Clem variable
                // file is refused a second time.
                if (GBLiberty112.Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(this.CmbxProductList.Text + "_" + this.CmbxVersionInfo.Text))
                {
                    MessageBox.Show("Same Clem Variable file already added", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // In default-configuration mode the grid has been cleared and is disabled, so its
                // checks are skipped.
                if (!GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
                {
                    // Checks rows in order and reports only the first missing value, naming the
                    // tariff by its one-based row number. For example, an empty tariff ID in the
                    // third row gives "Stored Tariff 3".
                    for (int i = 0; i < this.dgTariff.Rows.Count; ++i)
                    {
                        if (this.dgTariff.Rows[i].Cells["colTariffCode"].Value == null)
                        {
                            MessageBox.Show("Enter Tariff Code for Stored Tariff " + (i + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (this.dgTariff.Rows[i].Cells["colTariffType"].Value == null)
                        {
                            MessageBox.Show("Enter Tariff Type details for Stored Tariff " + (i + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // CellId turns the type cell into its ValueMember id. Ids 0, 1 and 2
                        // require the import scheme, the export scheme, and both, in that order;
                        // any other id passes with no scheme check.
                        int ttype = CellId("colTariffType", i);

                        switch (ttype)
                        {
                            case 0:
                                if (this.dgTariff.Rows[i].Cells["colChargingSchemeImp"].Value == null)
                                {
                                    MessageBox.Show("Enter Import Charging scheme details for Stored Tariff " + (i + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                break;
                            case 1:
                                if (this.dgTariff.Rows[i].Cells["colChargingSchemeExp"].Value == null)
                                {
                                    MessageBox.Show("Enter Export Charging scheme details for Stored Tariff " + (i + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                break;
                            case 2:
                                if (this.dgTariff.Rows[i].Cells["colChargingSchemeImp"].Value == null)
                                {
                                    MessageBox.Show("Enter Import Charging scheme details for Stored Tariff " + (i + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                if (this.dgTariff.Rows[i].Cells["colChargingSchemeExp"].Value == null)
                                {
                                    MessageBox.Show("Enter Export Charging scheme details for Stored Tariff " + (i + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                break;

                        }

                    }
                    // Compares every pair of rows once (j starts after i), so four rows take six
                    // comparisons. Codes are compared as integers, so "007" and "7" count as the
                    // same code; rows 1 and 3 both holding 12 stop with "Configuration 1 and
                    // Configuration 3".
                    for (int i = 0; i < this.dgTariff.Rows.Count; ++i)
                    {


                        for (int j = i + 1; j < this.dgTariff.Rows.Count; ++j)
                        {

                            if (Convert.ToInt32(this.dgTariff.Rows[i].Cells["colTariffCode"].Value) == Convert.ToInt32(this.dgTariff.Rows[j].Cells["colTariffCode"].Value))
                            {

                                MessageBox.Show("Tariff code should be different in Configuration " + (i + 1).ToString() + " and Configuration " + (j + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                }

                // Reached only when every check passed, or when default-configuration mode skipped
                // them all.
                FillBtnOkGlobalData();


            }

            catch (Exception ex)
            {

                // DialogResult is set to OK only at the end of FillBtnOkGlobalData, so a failure
                // part way through leaves the form open and not accepted. If it is then closed,
                // AddMeterForm_FormClosing clears the operation flags.
                DialogResult = DialogResult.None;
                MessageBox.Show(ex.StackTrace, ex.Message);
            }


        }
        /// <summary>
        /// Builds the supported and enabled event masks from the var file parameters. Each uses 16
        /// entries for each of four families (HAN, WAN, Log, Sw). Key names join a prefix, the
        /// index and "E2", so index 3 of the supported HAN family reads "CnVCfgHANMsk3E2". Each hex
        /// value has its byte order reversed before being appended; for example "0A0B" becomes
        /// "0B0A". The FillBtnOkGlobalData step calls this after the limits are read.
        /// </summary>
        private void EventsConfigurationandEnabling()
        {
            string hanmask = "";
            string wanmask = "";
            string logmask = "";
            string swmask = "";
            for (int evcfg = 0; evcfg <= 15; ++evcfg)
            {
                hanmask += (mGlobalData.mVarFileParametersdic["CnVCfgHANMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
                wanmask += (mGlobalData.mVarFileParametersdic["CnVCfgWANMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
                logmask += (mGlobalData.mVarFileParametersdic["CnVCfgLogMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
                swmask += (mGlobalData.mVarFileParametersdic["CnVCfgSwMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
            }
            // The byte layout handed to EvtConfigurationMultiElement.Unpack is, for each family in
            // the order HAN, WAN, Log, Sw, a one-byte length and then the mask bytes. The length
            // is cast to byte, and four families of at most 127 bytes each fill the 512-byte
            // buffer exactly.
            byte[] bufferdetails = new byte[512];
            int evntcnfmask = 0;
            bufferdetails.WriteUInt8(ref evntcnfmask, (byte)(hanmask.HexToByteArray()).Length);
            bufferdetails.WriteArray(ref evntcnfmask, hanmask.HexToByteArray());
            bufferdetails.WriteUInt8(ref evntcnfmask, (byte)(wanmask.HexToByteArray()).Length);
            bufferdetails.WriteArray(ref evntcnfmask, wanmask.HexToByteArray());
            bufferdetails.WriteUInt8(ref evntcnfmask, (byte)(logmask.HexToByteArray()).Length);
            bufferdetails.WriteArray(ref evntcnfmask, logmask.HexToByteArray());
            bufferdetails.WriteUInt8(ref evntcnfmask, (byte)(swmask.HexToByteArray()).Length);
            bufferdetails.WriteArray(ref evntcnfmask, swmask.HexToByteArray());
            mGlobalData.SupportedEventsConfig = new EvtConfigurationMultiElement();
            EvtConfigurationMultiElement EvtCnfmask = null;
            // Unpack reads from offset 0 of the assembled buffer, and its result replaces the
            // object created just before.
            EvtConfigurationMultiElement.Unpack(bufferdetails, 0, out  EvtCnfmask);
            mGlobalData.SupportedEventsConfig = EvtCnfmask;

            // Same assembly as above for the enabled masks (CnVEnb… keys), stored in
            // EnbaledEventsConfig.
            string hanmaske = "";
            string wanmaske = "";
            string logmaske = "";
            string swmaske = "";
            for (int evcfg = 0; evcfg <= 15; ++evcfg)
            {
                hanmaske += (mGlobalData.mVarFileParametersdic["CnVEnbHANMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
                wanmaske += (mGlobalData.mVarFileParametersdic["CnVEnbWANMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
                logmaske += (mGlobalData.mVarFileParametersdic["CnVEnbLogMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
                swmaske += (mGlobalData.mVarFileParametersdic["CnVEnbSwMsk" + evcfg + "E2"]).HexToByteArray().Reverse().ToArray().ToHex();
            }
            byte[] bufferdetails1 = new byte[512];
            int evntcnfmask1 = 0;
            bufferdetails1.WriteUInt8(ref evntcnfmask1, (byte)(hanmaske.HexToByteArray()).Length);
            bufferdetails1.WriteArray(ref evntcnfmask1, hanmaske.HexToByteArray());
            bufferdetails1.WriteUInt8(ref evntcnfmask1, (byte)(wanmaske.HexToByteArray()).Length);
            bufferdetails1.WriteArray(ref evntcnfmask1, wanmaske.HexToByteArray());
            bufferdetails1.WriteUInt8(ref evntcnfmask1, (byte)(logmaske.HexToByteArray()).Length);
            bufferdetails1.WriteArray(ref evntcnfmask1, logmaske.HexToByteArray());
            bufferdetails1.WriteUInt8(ref evntcnfmask1, (byte)(swmaske.HexToByteArray()).Length);
            bufferdetails1.WriteArray(ref evntcnfmask1, swmaske.HexToByteArray());
            mGlobalData.EnbaledEventsConfig = new EvtConfigurationMultiElement();
            EvtConfigurationMultiElement EvtCnfmask1 = null;
            EvtConfigurationMultiElement.Unpack(bufferdetails1, 0, out  EvtCnfmask1);
            mGlobalData.EnbaledEventsConfig = EvtCnfmask1;
        }

        /// <summary>
        /// The ValueMember id of a combo cell of the grid. Under Mono the cell holds the text it
        /// shows, so that text is looked up in the column's DataSource; an empty cell gives 0.
        /// </summary>
        private int CellId(string column, int row)
        {
            var col = (DataGridViewComboBoxColumn)this.dgTariff.Columns[column];
            object value = this.dgTariff[column, row].Value;
            // Finds the DataSource item whose DisplayMember equals the cell value. For example, a
            // cell holding the picked name "Import" resolves to that item's ValueMember id. A cell
            // filled with an id by the load matches no display name, so the next line converts the
            // id itself.
            object item = ((System.Collections.IList)col.DataSource).Cast<object>().FirstOrDefault(o => Equals(TypeDescriptor.GetProperties(o).Find(col.DisplayMember, true).GetValue(o), value));
            // Convert.ToInt32(null) gives 0, so an empty cell reads as id 0, the same id as the
            // first tariff type in the checks of btnOk_Click.
            return Convert.ToInt32(item == null ? value : TypeDescriptor.GetProperties(item).Find(col.ValueMember, true).GetValue(item));
        }

        /// <summary>
        /// A combo cell of the grid holding a ValueMember id (the load puts ids in) shows its
        /// DisplayMember name: Mono's combo cell shows the value it holds. A name (Windows maps the
        /// id to it, Mono keeps the one picked) is shown as it is.
        /// </summary>
        private void dgTariff_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have a negative column index, and non-combo columns give null, so both
            // skip the lookup. The handler is attached in FillVarFileGuiData, after the combo
            // columns get their DataSource.
            var col = e.ColumnIndex < 0 ? null : this.dgTariff.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
            // Matches the cell value against each item's ValueMember. For example, a cell holding
            // the int id 2 finds the item whose id is 2 and displays that item's DisplayMember
            // text.
            object item = col?.DataSource == null ? null : ((System.Collections.IList)col.DataSource).Cast<object>().FirstOrDefault(o => Equals(TypeDescriptor.GetProperties(o).Find(col.ValueMember, true).GetValue(o), e.Value));
            if (item != null)
            {
                e.Value = TypeDescriptor.GetProperties(item).Find(col.DisplayMember, true).GetValue(item);
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Turns the form's selections into the shared configuration. It reads the product, version
        /// and tariff rows into the selected arrays, parses limit values from the var file
        /// parameters, builds the event masks, then either creates every tariff (add mode) or
        /// resizes and edits the loaded tariffs (load mode). Finally it stores the result under the
        /// product-version key. It is called from btnOk_Click after validation and from
        /// LoadGlobalData with no validation.
        /// </summary>
        private void FillBtnOkGlobalData()
        {

            int versionRefNo = Convert.ToInt32(this.CmbxVersionInfo.SelectedValue);


            // The product type id from the type combo. Type 1 decides whether limits and PTime
            // configurations are created in OnAddInitialise; type 2 decides whether gas meter
            // sections are added.
            mGlobalData.selectedproducttype = Convert.ToInt32(this.CmbxMeterTypeList.SelectedValue);
            // The combo index is zero-based, so index 2 means 3 tariffs. Default configuration
            // gives 0 tariffs and empty per-tariff arrays (under Mono the combo cleared by
            // ckbxSetDefaultConfig_CheckedChanged can fall back to its first entry).
            mGlobalData.NoOfTariff = GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig ? 0 : Convert.ToInt32(this.cmbxNoOfTariff.SelectedIndex + 1);
            // A cleared default combo has index -1, which gives DefaultTariff 0. Index 1 gives 2.
            mGlobalData.DefaultTariff = Convert.ToInt32(this.cmbxDefaultConf.SelectedIndex + 1);
            // All per-tariff arrays are sized to NoOfTariff, so they are empty in
            // default-configuration mode. isbillingEnb is recreated here with every entry false.
            mGlobalData.selectedtarifftype = new int[mGlobalData.NoOfTariff];
            mGlobalData.selectedimpCScheme = new int[mGlobalData.NoOfTariff];
            mGlobalData.selectedexpCScheme = new int[mGlobalData.NoOfTariff];
            mGlobalData.IsAuxSwitchSupport = new bool[mGlobalData.NoOfTariff];
            mGlobalData.isbillingEnb = new bool[mGlobalData.NoOfTariff];
            mGlobalData.IsMultiElement = new bool[mGlobalData.NoOfTariff];
            // Reads grid rows 0 to NoOfTariff-1. cmbxNoOfTariff_SelectedIndexChanged keeps the
            // grid at exactly SelectedIndex + 1 rows, so every index read here has a row.
            for (int cnt = 0; cnt < mGlobalData.NoOfTariff; ++cnt)
            {
                // Every tariff built here is marked as supporting the auxiliary switch; no control
                // on the form changes this.
                mGlobalData.IsAuxSwitchSupport[cnt] = true;
                mGlobalData.selectedtarifftype[cnt] = CellId("colTariffType", cnt);
                mGlobalData.selectedimpCScheme[cnt] = CellId("colChargingSchemeImp", cnt);
                mGlobalData.selectedexpCScheme[cnt] = CellId("colChargingSchemeExp", cnt);
                // An unticked check cell can hold null, and Convert.ToBoolean(null) gives false.
                mGlobalData.IsMultiElement[cnt] = Convert.ToBoolean(this.dgTariff["colismultielement", cnt].Value);

            }
            // The reference number of the chosen version, later used with the product and version
            // texts to identify this configuration.
            mGlobalData.selectedversionrefno = Convert.ToInt32(this.CmbxVersionInfo.SelectedValue);
            mGlobalData.selectedproductname = this.CmbxProductList.Text;
            mGlobalData.selectedproductversion = this.CmbxVersionInfo.Text;
            mGlobalData.selectedproductclem = this.txtbxClemName.Text;

            // Var file parameter values are hex text, so "1A" parses to 26. A key missing from the
            // dictionary makes the read fail, and btnOk_Click catches it.
            System.Globalization.NumberStyles hexFormat = System.Globalization.NumberStyles.HexNumber;
            mGlobalData.MaxTOU = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVCfgTierInTou"], hexFormat);
            mGlobalData.MaxBlock = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVBlkInTier"], hexFormat);
            mGlobalData.MaxTOU_Hybrid = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTierInHyb"], hexFormat);
            mGlobalData.MaxBlock_Hybrid = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVBlkInTier"], hexFormat);
            mGlobalData.MaxTOUSeason = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSeason"], hexFormat);
            mGlobalData.MaxTOUDayProfile = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUDayTyp"], hexFormat);
            mGlobalData.MaxTOUWeek = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUWeek"], hexFormat);
            mGlobalData.MaxTOUSwPerDay = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSwtch"], hexFormat);
            mGlobalData.MaxTotalTOUSw = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVMaxSwtchs"], hexFormat);
            // A total of zero means "derive it": switches per day times day profiles. For example,
            // "8" switches per day and "A" (10) day profiles give 80.
            if (mGlobalData.MaxTotalTOUSw == 0)
            {
                mGlobalData.MaxTotalTOUSw = mGlobalData.MaxTOUSwPerDay * mGlobalData.MaxTOUDayProfile;
            }
            mGlobalData.MaxTOUSpDates = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSpclDat"], hexFormat);
            mGlobalData.MaxFCSeason = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCSeason"], hexFormat);
            mGlobalData.MaxFCDayProfile = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCDayTyp"], hexFormat);
            mGlobalData.MaxFCWeek = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCWeek"], hexFormat);
            mGlobalData.MaxFCSwPerDay = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCSwtch"], hexFormat);
            mGlobalData.MaxFCSpDates = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCSpclDat"], hexFormat);
            mGlobalData.MaxDSTEntry = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVDSTEntry"], hexFormat);
            mGlobalData.MaxLSParameters = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVlsParams"], hexFormat);
            mGlobalData.MaxNoofThreshold = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVMxThr"], hexFormat);
            mGlobalData.MaxNoofPrices = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTotPrc"], hexFormat);

            // Runs after the limits so both read the same parameter dictionary. It replaces
            // SupportedEventsConfig and EnbaledEventsConfig each time OK is pressed.
            this.EventsConfigurationandEnabling();
            // Add mode builds everything fresh; load mode keeps the unpacked tariffs and edits
            // them.
            if (!mGlobalData.IsOperationTypeLoad)
            {
                // MeterConfigDefaults fills the static MtrConfig, which becomes the default meter
                // configuration for this meter.
                GBLiberty112.Classes.SetDefaultConfigurationValues.MeterConfigDefaults();

                mGlobalData.DefaultMeterConfig = GBLiberty112.Classes.SetDefaultConfigurationValues.MtrConfig;

                mGlobalData.CurrConfig = new NorriLiaMeters.Common.ConfigurationData.CurrencyConfiguration();
                // The currency combo is bound to ZbCurrencyCode values, so SelectedItem casts
                // straight to the enum. The low symbol is 'p' for Pound and 'c' for every other
                // code; the high symbol is char 255 in both cases.
                mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                mGlobalData.CurrConfig.highsymbol = Convert.ToChar(255);
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
                }
                else
                {
                    mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
                }
                if (mGlobalData.selectedproducttype == 2)
                {
                    mGlobalData.DefaultMeterConfig.GasMeterSection = GBLiberty112.Classes.SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
                }


                // In default-configuration mode NoOfTariff is 0 and no tariff arrays are built.
                // Otherwise each row becomes a new MeterConfiguration in OnAddMode, which also
                // stores the row's tariff ID.
                if (!GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
                {
                    mGlobalData.MeterConfig = new NorriLia.Interpretation.ZSep.MeterConfiguration[mGlobalData.NoOfTariff];
                    mGlobalData.StoredTariffID = new short[mGlobalData.NoOfTariff];
                    for (int i = 0; i < mGlobalData.NoOfTariff; ++i)
                    {
                        this.OnAddMode(i);
                    }
                }
                // Creates fresh meter-wide configurations once, after the tariffs, because only
                // add mode has no loaded values for them.
                this.OnAddInitialise();
                


            }
            else
            {

                // Load mode also refreshes the default meter configuration and the currency, so
                // that OnEditMode has a CurrConfig to compare against.
                GBLiberty112.Classes.SetDefaultConfigurationValues.MeterConfigDefaults();

                mGlobalData.DefaultMeterConfig = GBLiberty112.Classes.SetDefaultConfigurationValues.MtrConfig;

                mGlobalData.CurrConfig = new NorriLiaMeters.Common.ConfigurationData.CurrencyConfiguration();
                mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                mGlobalData.CurrConfig.highsymbol = Convert.ToChar(255);
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
                }
                else
                {
                    mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
                }
                // Resizes when the tariff count changed, or when the stored-ID array no longer
                // matches the loaded count. Example: four tariffs loaded and the user picks two.
                // The count handler lowers NoofTariffOnLoad to 2, so NoOfTariff equals it, but
                // StoredTariffID still has 4 entries; the second test catches this and only the
                // first two entries are kept.
                if (mGlobalData.NoOfTariff != mGlobalData.NoofTariffOnLoad || mGlobalData.NoofTariffOnLoad != mGlobalData.StoredTariffID.Length)
                {
                    MeterConfiguration[] tempMeterConfig = new MeterConfiguration[mGlobalData.MeterConfig.Length];
                    Array.Copy(mGlobalData.MeterConfig, tempMeterConfig, mGlobalData.MeterConfig.Length);
                    mGlobalData.MeterConfig = new NorriLia.Interpretation.ZSep.MeterConfiguration[mGlobalData.NoOfTariff];
                    short[] stArray = new short[mGlobalData.StoredTariffID.Length];
                    Array.Copy(mGlobalData.StoredTariffID, stArray, mGlobalData.StoredTariffID.Length);
                    mGlobalData.StoredTariffID = new short[mGlobalData.NoOfTariff];
                    // Copies the first min(new count, loaded count) entries. Going from 3 to 5
                    // copies 3 and leaves slots 3 and 4 null for OnAddMode; going from 3 to 2
                    // copies 2.
                    if (mGlobalData.NoOfTariff > mGlobalData.NoofTariffOnLoad)
                    {
                        Array.Copy(tempMeterConfig, mGlobalData.MeterConfig, mGlobalData.NoofTariffOnLoad);
                        Array.Copy(stArray, mGlobalData.StoredTariffID, mGlobalData.NoofTariffOnLoad);
                    }
                    else
                    {
                        Array.Copy(tempMeterConfig, mGlobalData.MeterConfig, mGlobalData.NoOfTariff);
                        Array.Copy(stArray, mGlobalData.StoredTariffID, mGlobalData.NoOfTariff);
                    }
                }
                // Rows that existed in the loaded file are edited in place; rows beyond the loaded
                // count are built new.
                for (int i = 0; i < mGlobalData.NoOfTariff; ++i)
                {
                    if (i < mGlobalData.NoofTariffOnLoad)
                    {
                        this.OnEditMode(i);
                    }
                    else
                    {
                        this.OnAddMode(i);
                    }
                }

            }
            // The key is rebuilt from the current selections, so it can differ from the one set in
            // InitialiseForm. FillNewMeterInfo receives mGlobalData under it.
            GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey = mGlobalData.selectedproductname + "_" + mGlobalData.selectedproductversion;
            GBLiberty112.Classes.GlobalDataInfo.FillNewMeterInfo(GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey, mGlobalData);
            // DialogResult is set to OK once the work is done, so that AddMeterForm_FormClosing
            // leaves IsOperationTypeLoad and IsOperationTypeAdd as they are.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Updates loaded tariff i. It first sets CurrConfig from the tariff's own price section,
        /// falling back to the combo when there is none. It then stores the grid's tariff ID,
        /// rebuilds the price section when the combo's currency differs, and rebuilds the whole
        /// tariff when UpdatedOnLoad marks it as changed. In default-configuration mode only the
        /// currency and gas steps run.
        /// </summary>
        private void OnEditMode(int i)
        {
            if (mGlobalData.MeterConfig[i].PriceSection != null)
            {
                mGlobalData.CurrConfig.CCode = mGlobalData.MeterConfig[i].PriceSection.PriceInformation.CurrencyCode;
            }
            else
            {
                mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;
            }
            mGlobalData.CurrConfig.highsymbol = Convert.ToChar(255);
            if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
            {
                mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
            }
            else
            {
                mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
            }
            if (mGlobalData.selectedproducttype == 2)
            {
                mGlobalData.DefaultMeterConfig.GasMeterSection = GBLiberty112.Classes.SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
            }


            if (!GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
            {
                mGlobalData.StoredTariffID[i] = Convert.ToInt16(this.dgTariff["colTariffCode", i].Value);
                // CurrConfig.CCode was just taken from this tariff, so this is true only when the
                // user picked a currency other than the one loaded for the tariff.
                if ((ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem != mGlobalData.CurrConfig.CCode)
                {
                    // Everything worth keeping from the old price section is saved first: import,
                    // export and element-2 import matrices, tax information and the standing
                    // charge. A new section with the current activation time and issuer id then
                    // replaces it.
                    PriceMatrix ImportPricematrix = mGlobalData.MeterConfig[i].PriceSection.ImportPrice;
                    PriceMatrix ExportPriceMatrix = mGlobalData.MeterConfig[i].PriceSection.ExportPrice;
                    PriceMatrix ImportPriceMatrix1 = mGlobalData.MeterConfig[i].PriceSection.ImportPriceElement2;
                    NorriLia.Interpretation.ZSep.TaxInformation TaxInfo = mGlobalData.MeterConfig[i].PriceSection.TaxInformation;
                    PriceInformation priceinfo = mGlobalData.MeterConfig[i].PriceSection.PriceInformation;
                    mGlobalData.MeterConfig[i].PriceSection = new NorriLia.Interpretation.ZSep.PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].PriceSection.ImportPrice = ImportPricematrix;
                    mGlobalData.MeterConfig[i].PriceSection.ExportPrice = ExportPriceMatrix;
                    mGlobalData.MeterConfig[i].PriceSection.ImportPriceElement2 = ImportPriceMatrix1;
                    mGlobalData.MeterConfig[i].PriceSection.TaxInformation = TaxInfo;
                    mGlobalData.MeterConfig[i].PriceSection.PriceInformation = new NorriLia.Interpretation.ZSep.PriceInformation();
                    // TrailingDigit 5 is the same value OnAddMode gives new price sections.
                    mGlobalData.MeterConfig[i].PriceSection.PriceInformation.TrailingDigit = 5;
                    mGlobalData.MeterConfig[i].PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;

                    mGlobalData.MeterConfig[i].PriceSection.PriceInformation.StandingCharge = priceinfo.StandingCharge;

                    mGlobalData.CurrConfig = new CurrencyConfiguration();
                    mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                    mGlobalData.CurrConfig.highsymbol = Convert.ToChar(255);
                    if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                    {
                        mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
                    }
                    else
                    {
                        mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
                    }
                    // The prepayment configuration carries the currency too, so it is changed
                    // together with the price section.
                    mGlobalData.MeterConfig[i].PrepaymentSection.PrepaymentConfiguration.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;

                }

                // UpdatedOnLoad has one entry per loaded tariff (sized in FillVarFileGlobalData),
                // and i stays below NoofTariffOnLoad here. Grid handlers set the flag when a
                // loaded tariff's type, scheme or multi-element flag changes.
                if (GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad[i])
                {
                    // The rebuild mirrors OnAddMode but takes the type and schemes from the
                    // selected arrays filled by FillBtnOkGlobalData. It keeps the stored tariff ID
                    // already set above and leaves CurrConfig and DefaultConfig as they are.
                    mGlobalData.MeterConfig[i] = new MeterConfiguration(0u);
                    mGlobalData.MeterConfig[i].TariffSection = new TariffSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].TariffSection.TariffInfo = new TariffInformation();
                    mGlobalData.MeterConfig[i].PriceSection = new NorriLia.Interpretation.ZSep.PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].PriceSection.PriceInformation = new PriceInformation();
                    mGlobalData.MeterConfig[i].PriceSection.PriceInformation.TrailingDigit = 5;
                    mGlobalData.MeterConfig[i].PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;
                    mGlobalData.MeterConfig[i].PrepaymentSection = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
                    mGlobalData.MeterConfig[i].PrepaymentSection.FcCalendar = new Calendar();
                    mGlobalData.MeterConfig[i].PrepaymentSection.FcDays = new FcDaysInformation();
                    mGlobalData.MeterConfig[i].FcDaySection = new FCSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].FcDaySection.SpecialDays = new SpecialDaysInformation();


                    // The selected id is narrowed to byte and taken as the tariff type enum, so id
                    // 2 becomes the enum member with value 2.
                    mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType = (ZbTariffType)(byte)mGlobalData.selectedtarifftype[i];
                    ZbTariffType TType = mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType;
                    TariffSection TxnTariff = mGlobalData.MeterConfig[i].TariffSection;

                    mGlobalData.MeterConfig[i].BillingSection = new BillingSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);                    //Add import scheme info

                    if (TType == ZbTariffType.Import || TType == ZbTariffType.ImportExport)
                    {
                        TxnTariff.ImportTariffScheme = new TariffScheme();
                        TxnTariff.ImportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)mGlobalData.selectedimpCScheme[i];
                        // A scheme other than Block (flat) needs TOU calendar, day and special-day structures.
                        // When both directions are not Block, the export branch recreates the same
                        // empty objects, and the last one created stays.
                        if (TxnTariff.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                        {
                            TxnTariff.TouCalendar = new Calendar();
                            TxnTariff.TouDays = new TouDaysInformation();
                            TxnTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                            mGlobalData.MeterConfig[i].TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig[i].TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }
                    }
                    //Add export scheme info
                    if (TType == ZbTariffType.Export || TType == ZbTariffType.ImportExport)
                    {
                        TxnTariff.ExportTariffScheme = new TariffScheme();
                        TxnTariff.ExportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)mGlobalData.selectedexpCScheme[i];
                        if (TxnTariff.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                        {
                            TxnTariff.TouCalendar = new Calendar();
                            TxnTariff.TouDays = new TouDaysInformation();
                            TxnTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                            mGlobalData.MeterConfig[i].TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig[i].TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }
                    }
                    // For a multi-element tariff, TouDays is set to null after any TOU structures
                    // were created above, leaving only the multi-element day data. OnAddMode does
                    // not null it.
                    if (mGlobalData.IsMultiElement[i])
                    {
                        TxnTariff.ImportTariffSchemeElement2 = new TariffScheme();
                        TxnTariff.ImportTariffSchemeElement2.ChargingSchemeType = MultiElementChargingShmType;
                        TxnTariff.TouCalendar = new Calendar();
                        TxnTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                        TxnTariff.TouDays = null;
                        mGlobalData.MeterConfig[i].TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig[i].TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                    }


                    // Only product type 2 gets a gas meter section; CO2 and general sections are
                    // created for every type.
                    if (mGlobalData.selectedproducttype == 2)
                    {
                        mGlobalData.MeterConfig[i].GasMeterSection = new NorriLia.Interpretation.ZSep.GasMeterSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    }
                    mGlobalData.MeterConfig[i].CO2Section = new NorriLia.Interpretation.ZSep.CO2Section(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].GeneralSection = new NorriLia.Interpretation.ZSep.GeneralSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);

                }
            }

        }

        /// <summary>
        /// Replaces every meter-wide configuration with a new empty object. Limits and PTime are
        /// created only for product type 1; for other types they keep what they held before.
        /// </summary>
        private void OnAddInitialise()
        {
            mGlobalData.PPConfig = new PProfileConfiguration();
            mGlobalData.DSTConfig = new DstConfiguration();
            mGlobalData.TimeSyncConfig = new NorriLiaMeters.Common.ConfigurationData.TimeSyncConfiguration();
            mGlobalData.TimeSyncLogThConfig = new NorriLiaMeters.Common.ConfigurationData.TimeSyncLogThresholdConfiguration();
            mGlobalData.EventsConfig = new NorriLiaMeters.Common.ConfigurationData.EvtConfigurationMultiElement();
            mGlobalData.DemandLimitConfig = new DemandLimitConfiguration();
            if (mGlobalData.selectedproducttype == 1)
            {
                mGlobalData.LimitsConfig = new NorriLiaMeters.Common.ConfigurationData.LimitsConfiguration();
                mGlobalData.PTimeConfig = new NorriLiaMeters.Common.ConfigurationData.PTimeConfiguration();
            }
            mGlobalData.MpanMprnConfig = new NorriLiaMeters.Common.ConfigurationData.MpanAndMpranConfiguration();
            mGlobalData.TimeZoneConfig = new TimeZoneConfiguration();
            mGlobalData.BoostnDiversityConfig = new NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration();

        }

        /// <summary>
        /// Builds tariff i from scratch. It reads the tariff ID from the grid cell and the type and
        /// schemes from the selected arrays. It creates price (currency from the combo, trailing
        /// digit 5), prepayment, friendly-credit, billing, CO2 and general sections, and TOU
        /// structures whenever a scheme is not Block or the tariff is multi-element. MeterConfig
        /// and StoredTariffID must already have a slot at i.
        /// </summary>
        private void OnAddMode(int i)
        {

            // The grid allows at most three digits, so IDs run from 0 to 999 and always fit a
            // short; "42" becomes 42.
            mGlobalData.StoredTariffID[i] = Convert.ToInt16(this.dgTariff["colTariffCode", i].Value);
            mGlobalData.MeterConfig[i] = new MeterConfiguration(0u);
            mGlobalData.MeterConfig[i].TariffSection = new TariffSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
            mGlobalData.MeterConfig[i].TariffSection.TariffInfo = new TariffInformation();
            mGlobalData.MeterConfig[i].PriceSection = new NorriLia.Interpretation.ZSep.PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
            mGlobalData.MeterConfig[i].PriceSection.PriceInformation = new PriceInformation();
            mGlobalData.MeterConfig[i].PriceSection.PriceInformation.TrailingDigit = 5;
            mGlobalData.MeterConfig[i].PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;


            // CurrConfig is replaced on every call. All calls read the same combo, so the result
            // is the same whichever tariff runs last.
            mGlobalData.CurrConfig = new CurrencyConfiguration();
            mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
            mGlobalData.CurrConfig.highsymbol = Convert.ToChar(255);
            if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
            {
                mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
            }
            else
            {
                mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
            }

            mGlobalData.MeterConfig[i].PrepaymentSection = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
            mGlobalData.MeterConfig[i].PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
            mGlobalData.MeterConfig[i].PrepaymentSection.FcCalendar = new Calendar();
            mGlobalData.MeterConfig[i].PrepaymentSection.FcDays = new FcDaysInformation();
            mGlobalData.MeterConfig[i].FcDaySection = new FCSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
            mGlobalData.MeterConfig[i].FcDaySection.SpecialDays = new SpecialDaysInformation();



            mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType = (ZbTariffType)(byte)mGlobalData.selectedtarifftype[i];
            ZbTariffType TType = mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType;
            TariffSection TxnTariff = mGlobalData.MeterConfig[i].TariffSection;

            // The billing section is always new here, so a tariff built in add mode starts from
            // the BillingSection defaults.
            mGlobalData.MeterConfig[i].BillingSection = new BillingSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);            //Add import scheme info
            if (TType == ZbTariffType.Import || TType == ZbTariffType.ImportExport)
            {
                TxnTariff.ImportTariffScheme = new TariffScheme();
                TxnTariff.ImportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)mGlobalData.selectedimpCScheme[i];
                if (TxnTariff.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                {
                    TxnTariff.TouCalendar = new Calendar();
                    TxnTariff.TouDays = new TouDaysInformation();
                    TxnTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                    mGlobalData.MeterConfig[i].TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                }
            }
            //Add export scheme info
            if (TType == ZbTariffType.Export || TType == ZbTariffType.ImportExport)
            {
                TxnTariff.ExportTariffScheme = new TariffScheme();
                TxnTariff.ExportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)mGlobalData.selectedexpCScheme[i];
                if (TxnTariff.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                {
                    TxnTariff.TouCalendar = new Calendar();
                    TxnTariff.TouDays = new TouDaysInformation();
                    TxnTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                    mGlobalData.MeterConfig[i].TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig[i].TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                }
            }
            // Multi-element adds an element-2 import scheme with the fixed scheme and a fresh
            // calendar and multi-element TOU days. Any TouDays created by the import or export
            // branch stay in place.
            if (mGlobalData.IsMultiElement[i])
            {
                TxnTariff.ImportTariffSchemeElement2 = new TariffScheme();
                TxnTariff.ImportTariffSchemeElement2.ChargingSchemeType = MultiElementChargingShmType;
                TxnTariff.TouCalendar = new Calendar();
                TxnTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                mGlobalData.MeterConfig[i].TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                mGlobalData.MeterConfig[i].TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();

            }
            // Replaced once per tariff, so only the last call's object remains.
            mGlobalData.DefaultConfig = new DefaultConfiguration();

            if (mGlobalData.selectedproducttype == 2)
            {
                mGlobalData.MeterConfig[i].GasMeterSection = new NorriLia.Interpretation.ZSep.GasMeterSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
            }
            mGlobalData.MeterConfig[i].CO2Section = new NorriLia.Interpretation.ZSep.CO2Section(mGlobalData.ActivationTime, mGlobalData.IssuerId);
            mGlobalData.MeterConfig[i].GeneralSection = new NorriLia.Interpretation.ZSep.GeneralSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);

        }
        /// <summary>
        /// Clears both operation flags before closing, so the caller sees neither an add nor a load
        /// in progress. AddMeterForm_FormClosing clears them again, since the result is not OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            mGlobalData.IsOperationTypeLoad = false;
            mGlobalData.IsOperationTypeAdd = false;
            this.Close();

        }

        /// <summary>
        /// Fills and selects the product combos first, because both paths below read the selected
        /// product.
        /// </summary>
        private void AddMeterForm_Load(object sender, EventArgs e)
        {
            this.PopulateControls();
            this.InitializeControlValue();

            btnSelectVarFile.Enabled = true;
            int source;
            // The launch path takes the product id from the launch product name, not from the
            // combo.
            source = ObjDataFilter.GetProductId(SetArguments.FPATProductName);
            if (SetArguments.FISPATLaunchCorrectly)
            {
                // The GUI is filled only when every parameter was read. The file button is
                // disabled after a launch-argument read even if reading failed.
                if (FillVarFileGlobalData(SetArguments.FPATClemFileName, source))
                {
                    FillVarFileGuiData(SetArguments.FPATClemFileName, source);
                }
                btnSelectVarFile.Enabled = false;
            }
            else
            {
                // Without launch arguments the form starts compact, waiting for
                // btnSelectVarFile_Click.
                this.SetControlValues();
            }
        }

        /// <summary>
        /// The compact start state: tariff and currency groups hidden, OK disabled, and the static
        /// default-configuration flag reset so a previous form's choice does not carry over.
        /// </summary>
        public void SetControlValues()
        {
            this.grpbxTariffSelectionsMulti.Visible = false;
            this.grpbxCurrencyInfo.Visible = false;
            this.Size = new System.Drawing.Size(528, 225);
            this.btnOk.Enabled = false;
            GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig = false;
        }

        private void CmbxMeterTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows only versions of the selected product. The cast needs SelectedValue to be the int
        /// PId, which holds because PopulateControls sets ValueMember before DataSource.
        /// </summary>
        private void CmbxProductList_SelectedIndexChanged(object sender, EventArgs e)
        {

            this.CmbxVersionInfo.DisplayMember = "VersionNo";
            this.CmbxVersionInfo.ValueMember = "VersionRefNo";
            this.CmbxVersionInfo.DataSource = mProductVersionLst.Where(p => p.PId == (int)this.CmbxProductList.SelectedValue).ToList();

        }

        /// <summary>
        /// Returns a copy one element longer, with the new last slot null.
        /// LoadConfigurationfromXMLFile grows MeterConfig this way for each stored tariff it meets,
        /// so length 2 becomes 3 and the new entry goes to index 2.
        /// </summary>
        private T[] AddObjectArray<T>(T[] Arraydata) where T : class
        {
            T[] TempArray = new T[Arraydata.Length + 1];
            Array.ConstrainedCopy(Arraydata, 0, TempArray, 0, Arraydata.Length);
            Arraydata = null;
            return TempArray;

        }

        /// <summary>
        /// Same growth for the stored-ID array; the new last slot is 0 until the caller writes it.
        /// </summary>
        private short[] AddArray(short[] Arraydata)
        {
            short[] TempArray = new short[Arraydata.Length + 1];
            Array.ConstrainedCopy(Arraydata, 0, TempArray, 0, Arraydata.Length);
            Arraydata = null;
            return TempArray;

        }
        /// <summary>
        /// Reads a saved tariff XML file into the shared data in load mode. After the reader is
        /// built, it checks Iscorrectxml and walks mXmlFileDatadic, sending each key to the
        /// configuration it fills. It returns false on a wrong product file or on any exception,
        /// and FillVarFileGlobalData then stops.
        /// </summary>
        public bool LoadConfigurationfromXMLFile(string tariff_file)
        {
            try
            {

                ReadXmlConfigurationData ReadXMLFile = new ReadXmlConfigurationData(tariff_file);
                if (!mGlobalData.Iscorrectxml)
                {
                    // A file for another product closes the whole form as well as returning false.
                    MessageBox.Show("Please Select relevent product XML File.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return false;
                }
                byte[] Buffer = null;
                byte[] Buffertmp = new byte[16];
                int meterconfigindex = 0;

                NorriLiaMeters.Common.ConfigurationData.LimitsConfiguration LimitsConfig = new NorriLiaMeters.Common.ConfigurationData.LimitsConfiguration();
                NorriLiaMeters.Common.ConfigurationData.PTimeConfiguration PTimeConfig = new NorriLiaMeters.Common.ConfigurationData.PTimeConfiguration();
                mGlobalData.BoostnDiversityConfig = new NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration();

                // Both arrays start empty and grow by one per matching key, so MeterConfig[k] and
                // StoredTariffID[k] pair up by the order in which the dictionary yields the
                // CnVStoredTarN and CnVStoredTarNID keys.
                mGlobalData.MeterConfig = new MeterConfiguration[0];
                mGlobalData.StoredTariffID = new Int16[0];
                MeterConfiguration MeterConfig = null;
                foreach (KeyValuePair<string, byte[]> DataDetails in mGlobalData.mXmlFileDatadic)
                {
                    string DataPath = DataDetails.Key;
                    switch (DataPath)
                    {
                        // In default-configuration mode this key contributes a single
                        // configuration at the next index; in other modes it is ignored.
                        case "CnVBufAddr":
                            {
                                if (GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
                                {
                                    mGlobalData.MeterConfig = this.AddObjectArray<MeterConfiguration>(mGlobalData.MeterConfig);
                                    meterconfigindex = mGlobalData.MeterConfig.Length - 1;
                                    Buffer = DataDetails.Value;
                                    MeterConfig = null;
                                    MeterConfiguration.Unpack(Buffer, 0, out MeterConfig);
                                    mGlobalData.MeterConfig[meterconfigindex] = MeterConfig;
                                }
                            }
                            break;
                        // The 99 numbered keys, CnVStoredTar1 to CnVStoredTar99, each append one
                        // unpacked MeterConfiguration, whatever the mode.
                        case "CnVStoredTar1":
                        case "CnVStoredTar2":
                        case "CnVStoredTar3":
                        case "CnVStoredTar4":
                        case "CnVStoredTar5":
                        case "CnVStoredTar6":
                        case "CnVStoredTar7":
                        case "CnVStoredTar8":
                        case "CnVStoredTar9":
                        case "CnVStoredTar10":
                        case "CnVStoredTar11":
                        case "CnVStoredTar12":
                        case "CnVStoredTar13":
                        case "CnVStoredTar14":
                        case "CnVStoredTar15":
                        case "CnVStoredTar16":
                        case "CnVStoredTar17":
                        case "CnVStoredTar18":
                        case "CnVStoredTar19":
                        case "CnVStoredTar20":
                        case "CnVStoredTar21":
                        case "CnVStoredTar22":
                        case "CnVStoredTar23":
                        case "CnVStoredTar24":
                        case "CnVStoredTar25":
                        case "CnVStoredTar26":
                        case "CnVStoredTar27":
                        case "CnVStoredTar28":
                        case "CnVStoredTar29":
                        case "CnVStoredTar30":
                        case "CnVStoredTar31":
                        case "CnVStoredTar32":
                        case "CnVStoredTar33":
                        case "CnVStoredTar34":
                        case "CnVStoredTar35":
                        case "CnVStoredTar36":
                        case "CnVStoredTar37":
                        case "CnVStoredTar38":
                        case "CnVStoredTar39":
                        case "CnVStoredTar40":
                        case "CnVStoredTar41":
                        case "CnVStoredTar42":
                        case "CnVStoredTar43":
                        case "CnVStoredTar44":
                        case "CnVStoredTar45":
                        case "CnVStoredTar46":
                        case "CnVStoredTar47":
                        case "CnVStoredTar48":
                        case "CnVStoredTar49":
                        case "CnVStoredTar50":
                        case "CnVStoredTar51":
                        case "CnVStoredTar52":
                        case "CnVStoredTar53":
                        case "CnVStoredTar54":
                        case "CnVStoredTar55":
                        case "CnVStoredTar56":
                        case "CnVStoredTar57":
                        case "CnVStoredTar58":
                        case "CnVStoredTar59":
                        case "CnVStoredTar60":
                        case "CnVStoredTar61":
                        case "CnVStoredTar62":
                        case "CnVStoredTar63":
                        case "CnVStoredTar64":
                        case "CnVStoredTar65":
                        case "CnVStoredTar66":
                        case "CnVStoredTar67":
                        case "CnVStoredTar68":
                        case "CnVStoredTar69":
                        case "CnVStoredTar70":
                        case "CnVStoredTar71":
                        case "CnVStoredTar72":
                        case "CnVStoredTar73":
                        case "CnVStoredTar74":
                        case "CnVStoredTar75":
                        case "CnVStoredTar76":
                        case "CnVStoredTar77":
                        case "CnVStoredTar78":
                        case "CnVStoredTar79":
                        case "CnVStoredTar80":
                        case "CnVStoredTar81":
                        case "CnVStoredTar82":
                        case "CnVStoredTar83":
                        case "CnVStoredTar84":
                        case "CnVStoredTar85":
                        case "CnVStoredTar86":
                        case "CnVStoredTar87":
                        case "CnVStoredTar88":
                        case "CnVStoredTar89":
                        case "CnVStoredTar90":
                        case "CnVStoredTar91":
                        case "CnVStoredTar92":
                        case "CnVStoredTar93":
                        case "CnVStoredTar94":
                        case "CnVStoredTar95":
                        case "CnVStoredTar96":
                        case "CnVStoredTar97":
                        case "CnVStoredTar98":
                        case "CnVStoredTar99":
                            {
                                mGlobalData.MeterConfig = this.AddObjectArray<MeterConfiguration>(mGlobalData.MeterConfig);
                                meterconfigindex = mGlobalData.MeterConfig.Length - 1;
                                Buffer = DataDetails.Value;
                                MeterConfig = null;
                                MeterConfiguration.Unpack(Buffer, 0, out MeterConfig);
                                mGlobalData.MeterConfig[meterconfigindex] = MeterConfig;

                                break;
                            }

                        // Each ID key appends one tariff ID read as a little-endian 16-bit value
                        // from the start of its bytes, so bytes 0C 00 give 12.
                        case "CnVStoredTar1ID":
                        case "CnVStoredTar2ID":
                        case "CnVStoredTar3ID":
                        case "CnVStoredTar4ID":
                        case "CnVStoredTar5ID":
                        case "CnVStoredTar6ID":
                        case "CnVStoredTar7ID":
                        case "CnVStoredTar8ID":
                        case "CnVStoredTar9ID":
                        case "CnVStoredTar10ID":
                        case "CnVStoredTar11ID":
                        case "CnVStoredTar12ID":
                        case "CnVStoredTar13ID":
                        case "CnVStoredTar14ID":
                        case "CnVStoredTar15ID":
                        case "CnVStoredTar16ID":
                        case "CnVStoredTar17ID":
                        case "CnVStoredTar18ID":
                        case "CnVStoredTar19ID":
                        case "CnVStoredTar20ID":
                        case "CnVStoredTar21ID":
                        case "CnVStoredTar22ID":
                        case "CnVStoredTar23ID":
                        case "CnVStoredTar24ID":
                        case "CnVStoredTar25ID":
                        case "CnVStoredTar26ID":
                        case "CnVStoredTar27ID":
                        case "CnVStoredTar28ID":
                        case "CnVStoredTar29ID":
                        case "CnVStoredTar30ID":
                        case "CnVStoredTar31ID":
                        case "CnVStoredTar32ID":
                        case "CnVStoredTar33ID":
                        case "CnVStoredTar34ID":
                        case "CnVStoredTar35ID":
                        case "CnVStoredTar36ID":
                        case "CnVStoredTar37ID":
                        case "CnVStoredTar38ID":
                        case "CnVStoredTar39ID":
                        case "CnVStoredTar40ID":
                        case "CnVStoredTar41ID":
                        case "CnVStoredTar42ID":
                        case "CnVStoredTar43ID":
                        case "CnVStoredTar44ID":
                        case "CnVStoredTar45ID":
                        case "CnVStoredTar46ID":
                        case "CnVStoredTar47ID":
                        case "CnVStoredTar48ID":
                        case "CnVStoredTar49ID":
                        case "CnVStoredTar50ID":
                        case "CnVStoredTar51ID":
                        case "CnVStoredTar52ID":
                        case "CnVStoredTar53ID":
                        case "CnVStoredTar54ID":
                        case "CnVStoredTar55ID":
                        case "CnVStoredTar56ID":
                        case "CnVStoredTar57ID":
                        case "CnVStoredTar58ID":
                        case "CnVStoredTar59ID":
                        case "CnVStoredTar60ID":
                        case "CnVStoredTar61ID":
                        case "CnVStoredTar62ID":
                        case "CnVStoredTar63ID":
                        case "CnVStoredTar64ID":
                        case "CnVStoredTar65ID":
                        case "CnVStoredTar66ID":
                        case "CnVStoredTar67ID":
                        case "CnVStoredTar68ID":
                        case "CnVStoredTar69ID":
                        case "CnVStoredTar70ID":
                        case "CnVStoredTar71ID":
                        case "CnVStoredTar72ID":
                        case "CnVStoredTar73ID":
                        case "CnVStoredTar74ID":
                        case "CnVStoredTar75ID":
                        case "CnVStoredTar76ID":
                        case "CnVStoredTar77ID":
                        case "CnVStoredTar78ID":
                        case "CnVStoredTar79ID":
                        case "CnVStoredTar80ID":
                        case "CnVStoredTar81ID":
                        case "CnVStoredTar82ID":
                        case "CnVStoredTar83ID":
                        case "CnVStoredTar84ID":
                        case "CnVStoredTar85ID":
                        case "CnVStoredTar86ID":
                        case "CnVStoredTar87ID":
                        case "CnVStoredTar88ID":
                        case "CnVStoredTar89ID":
                        case "CnVStoredTar90ID":
                        case "CnVStoredTar91ID":
                        case "CnVStoredTar92ID":
                        case "CnVStoredTar93ID":
                        case "CnVStoredTar94ID":
                        case "CnVStoredTar95ID":
                        case "CnVStoredTar96ID":
                        case "CnVStoredTar97ID":
                        case "CnVStoredTar98ID":
                        case "CnVStoredTar99ID":
                            {
                                mGlobalData.StoredTariffID = AddArray(mGlobalData.StoredTariffID);
                                meterconfigindex = mGlobalData.StoredTariffID.Length - 1;
                                Buffer = DataDetails.Value;
                                mGlobalData.StoredTariffID[meterconfigindex] = BufferUtils.ReadInt16_LE(Buffer, 0);

                                break;
                            }
                        // The meter-wide buffers that follow are each unpacked from offset 0 and
                        // replace the matching configuration in the shared data.
                        case "CnVlsBuf":
                            {
                                Buffer = DataDetails.Value;
                                PProfileConfiguration PPConfig = null;
                                PProfileConfiguration.Unpack(Buffer, 0, out PPConfig);
                                mGlobalData.PPConfig = PPConfig;
                            }
                            break;
                        case "CnVDSTBuf":
                            {
                                Buffer = DataDetails.Value;
                                DstConfiguration DSTConfig = null;
                                DstConfiguration.Unpack(Buffer, 0, out DSTConfig);
                                mGlobalData.DSTConfig = DSTConfig;
                            }
                            break;
                        case "CnVTimSynArr":
                            {
                                Buffer = DataDetails.Value;
                                NorriLiaMeters.Common.ConfigurationData.TimeSyncConfiguration timesyncconfig = null;
                                NorriLiaMeters.Common.ConfigurationData.TimeSyncConfiguration.Unpack(Buffer, 0, out timesyncconfig);
                                mGlobalData.TimeSyncConfig = timesyncconfig;
                            }
                            break;
                        case "CnVaTmSyncEvtThd":
                            {
                                Buffer = DataDetails.Value;
                                NorriLiaMeters.Common.ConfigurationData.TimeSyncLogThresholdConfiguration timesyncthconfig = null;
                                NorriLiaMeters.Common.ConfigurationData.TimeSyncLogThresholdConfiguration.Unpack(Buffer, 0, out timesyncthconfig);
                                mGlobalData.TimeSyncLogThConfig = timesyncthconfig;
                            }
                            break;
                        case "CnVTimeZone":
                            {
                                Buffer = DataDetails.Value;
                                TimeZoneConfiguration timezonecfg = null;
                                TimeZoneConfiguration.Unpack(Buffer, 0, out timezonecfg);
                                mGlobalData.TimeZoneConfig = timezonecfg;
                            }
                            break;

                        case "CnVaDmLmtCfg":
                            {
                                Buffer = DataDetails.Value;
                                DemandLimitConfiguration dmdlmtcfg = null;
                                DemandLimitConfiguration.Unpack(Buffer, 0, out dmdlmtcfg);
                                mGlobalData.DemandLimitConfig = dmdlmtcfg;
                            }
                            break;

                        // The saved currency replaces CurrConfig; FillVarFileGuiData later selects
                        // its code in the currency combo.
                        case "CnVCcyChar":
                            {
                                Buffer = DataDetails.Value;
                                CurrencyConfiguration currcfg = null;
                                CurrencyConfiguration.Unpack(Buffer, 0, out currcfg);
                                mGlobalData.CurrConfig = currcfg;
                            }
                            break;
                        case "CnVLogMask":
                            {
                                Buffer = DataDetails.Value;
                                NorriLiaMeters.Common.ConfigurationData.EvtConfigurationMultiElement EvtCnfmask = null;
                                NorriLiaMeters.Common.ConfigurationData.EvtConfigurationMultiElement.Unpack(Buffer, 0, out  EvtCnfmask);
                                mGlobalData.EventsConfig = EvtCnfmask;
                            }
                            break;
                          // Limit Config
                        case "CnViHiVlLim":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.highvoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViHiVlLimR":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.highvoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViLoVlLim":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViLoVlLimR":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.lowvoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViNoVlLim":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.novoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViNoVlLimR":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.novoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViCTRLim":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.currentrevoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViCTRLimR":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.currentrevrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;

                        //PTime
                        case "CnViHiVOcc":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.highvoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;

                        case "CnViLoVOcc":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViSwlVOcc":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.swelloccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);
                            }
                            break;
                        case "CnViSagVOcc":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.sagoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViNrmlVOcc":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.normalvoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViNoVOcc":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.novoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;

                        case "CnViCTROcc":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.currentrevoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViHiVRes":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.highvoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);


                            }
                            break;
                        case "CnViLoVRes":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.lowvoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);


                            }
                            break;
                        case "CnViSwlVRes":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.swellrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);


                            }
                            break;
                        case "CnViSagVRes":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.sagrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);
                            }
                            break;
                        case "CnViNoVRes":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.novoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViNrmlVRes":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.normalvoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViCTRRes":
                            {
                                Buffertmp = DataDetails.Value;
                                PTimeConfig.currentrevrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnVVldtChk":
                            {
                                Buffer = DataDetails.Value;
                                NorriLiaMeters.Common.ConfigurationData.MpanAndMpranConfiguration mpanmprnconfg = null;
                                NorriLiaMeters.Common.ConfigurationData.MpanAndMpranConfiguration.Unpack(Buffer, 0, out  mpanmprnconfg);
                                mGlobalData.MpanMprnConfig = mpanmprnconfg;

                            }
                            break;
                        // The section is unpacked from index 1, skipping the first byte of the
                        // stored buffer. One object is shared by every tariff, so a change through
                        // one tariff's PrepaymentSection shows in all of them.
                        case "CnVPayGSec":
                            {
                                Buffer = DataDetails.Value;

                                int index = 1;
                                PrepaymentSection PrepaySec = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                PrepaySec.UnpackSection(Buffer, ref index);

                                if (GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
                                {
                                    mGlobalData.MeterConfig[0].PrepaymentSection = PrepaySec;
                                }
                                else
                                {
                                    // The loop needs NoOfTariff already set and that many
                                    // MeterConfig entries present. The dictionary must therefore
                                    // yield CnVStoredTar and the stored tariffs before this key.
                                    for (int meterconfig = 0; meterconfig < mGlobalData.NoOfTariff; meterconfig++)
                                    {
                                        mGlobalData.MeterConfig[meterconfig].PrepaymentSection = PrepaySec;
                                    }
                                }
                            }
                            break;
                        // Same handling as the prepayment section: unpacked from index 1 and
                        // shared by every tariff, with the same order requirement.
                        case "CnVFCSpclDtSec":
                            {
                                Buffer = DataDetails.Value;
                                int index = 1;
                                FCSpecialDaySection FCSpclDaySec = new FCSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                FCSpclDaySec.UnpackSection(Buffer, ref index);

                                if (GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
                                {
                                    mGlobalData.MeterConfig[0].FcDaySection = FCSpclDaySec;
                                }
                                else
                                {
                                    for (int meterconfig = 0; meterconfig < mGlobalData.NoOfTariff; meterconfig++)
                                    {
                                        mGlobalData.MeterConfig[meterconfig].FcDaySection = FCSpclDaySec;
                                    }
                                }
                            }
                            break;
                        case "CnViSagVLim":
                            {//Sag Limit
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.sagoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViSagVLimR":
                            {//Sag Limit Restoration
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.sagrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViSwlVLim":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.swelloccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViSwlVLimR":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.swellrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViAvgHiVLim":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.avghighvoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViAvgHiVLimR":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.avghighvoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViAvgLoVLim":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.avglowvoltoccurrence = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        case "CnViAvgLoVLimR":
                            {
                                Buffertmp = DataDetails.Value;
                                LimitsConfig.avglowvoltrestoration = BufferUtils.ReadUInt16_LE(Buffertmp, 0);

                            }
                            break;
                        // Boost count, boost duration and diversity period are each unpacked as a
                        // 32-bit value into the BoostnDiversityConfig created at the start of the
                        // method.
                        case "CnViSw2BstCnt":
                            {
                                Buffertmp = DataDetails.Value;
                                UInt32 Boostcount = 0;
                                NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration.UnPack(Buffertmp, 0, out Boostcount);
                                mGlobalData.BoostnDiversityConfig.boostcount = Boostcount;
                            }
                            break;
                        case "CnViSw2BstDur":
                            {
                                Buffertmp = DataDetails.Value;
                                UInt32 Boostduration = 0;
                                NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration.UnPack(Buffertmp, 0, out Boostduration);
                                mGlobalData.BoostnDiversityConfig.boostduration = Boostduration;
                            }
                            break;
                        case "CnViSDVLmt":
                            {
                                Buffertmp = DataDetails.Value;
                                UInt32 DiversityPeriod = 0;
                                NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration.UnPack(Buffertmp, 0, out DiversityPeriod);
                                mGlobalData.BoostnDiversityConfig.diversityperiod = DiversityPeriod;
                            }
                            break;
                        // The feature bitmask is unpacked into a new bitmask object and replaces
                        // the one in BoostnDiversityConfig; the other boost fields are kept.
                        case "CnVSoCfgBits":
                            {
                                Buffertmp = DataDetails.Value;
                                NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration featurebitmask = new NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration();
                                featurebitmask.featurecfgbitmask = new NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration.featureConfigBitmask();
                                mGlobalData.BoostnDiversityConfig.featurecfgbitmask = NorriLiaMeters.Common.ConfigurationData.BoostnDiversityConfiguration.featureConfigBitmask.UnPack(Buffertmp, featurebitmask.featurecfgbitmask);
                            }
                            break;
                        case "CnVStoredTar":
                            {
                                Buffertmp = DataDetails.Value;
                                // The tariff count is the single byte the save writes under
                                // CnVStoredTar. Later loops use this count as the upper bound over
                                // MeterConfig, so it must not exceed the number of stored-tariff
                                // entries.
                                mGlobalData.NoOfTariff = Buffertmp[0];

                            }
                            break;

                    }
                }
                // Product type 2 stores no limits or PTime configuration; type 1 stores the ones
                // just read; other types leave both unchanged.
                if (mGlobalData.selectedproducttype == 2)
                {
                    LimitsConfig = null;
                    PTimeConfig = null;
                    mGlobalData.LimitsConfig = LimitsConfig;
                    mGlobalData.PTimeConfig = PTimeConfig;
                }
                if (mGlobalData.selectedproducttype == 1)
                {
                    mGlobalData.LimitsConfig = LimitsConfig;
                    mGlobalData.PTimeConfig = PTimeConfig;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Logged and turned into false, so the caller shows nothing further for the file.
                Spark.Extensions.Logger.Log("MainFrame", "LoadConfigurationfromXMLFile - On Exe: " + ex.Message);
                return false;
            }


        }
        /// <summary>
        /// Lets the user choose a var file whose extension matches the product's FileType; for
        /// example, FileType "1" gives the pattern *.v1. The product id for reading comes from the
        /// product combo.
        /// </summary>
        private void btnSelectVarFile_Click(object sender, EventArgs e)
        {
            List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductMst> suppProductList = new List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.ProductMst>(ObjDataFilter.GetGBSMProductListSupported());

            OpenFileDialog Opendlg = new OpenFileDialog();
            Opendlg.Title = "Select Clem Variable File";
            Opendlg.Multiselect = false;
            string strVarFileType = suppProductList.First(p => p.ProductName == mProductName).FileType;
            Opendlg.Filter = "Variable files (*.V" + suppProductList.First(p => p.ProductName == mProductName).FileType + ")|*.v" + suppProductList.First(p => p.ProductName == mProductName).FileType  ?? "" + "";
            
            if (Opendlg.ShowDialog() == DialogResult.OK)
            {
                int source = (int)CmbxProductList.SelectedValue;
                // The full path is used for reading, but only SafeFileName (the name without
                // folders) is shown in the text box.
                if (FillVarFileGlobalData(Opendlg.FileName, source))
                {
                    FillVarFileGuiData(Opendlg.SafeFileName, source);
                }
                // The tariff group is visible only after FillVarFileGuiData succeeds, so a failed
                // read leaves the form compact.
                if (grpbxTariffSelectionsMulti.Visible)
                {
                    this.Size = new System.Drawing.Size(528, 630);
                }
            }
        }

        #region "FillVarFileGuiData"
        /// <summary>
        /// Fills the GUI after FillVarFileGlobalData has loaded the parameters. It shows the file
        /// name, checks that the Clem version is known, binds the grid columns and the currency and
        /// count combos from the parameters, and in load mode copies the loaded tariffs into the
        /// grid. It ends by showing the tariff and currency groups and enabling OK.
        /// </summary>
        public void FillVarFileGuiData(string varFileName, int pID)
        {
            this.ckbxSetDefaultConfig.Visible = true;
            txtbxSelectVarFile.Text = varFileName;
            if (txtbxSelectVarFile.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please Select the Clem Variable File.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The version reference number joins the product id and the Clem version as text.
            // Product 3 with version 12 gives "312", which becomes 312. FillVarFileGlobalData
            // builds the same number in load mode.
            int ver = Convert.ToInt32(string.Concat(this.CmbxProductList.SelectedValue, mGlobalData.CnvClemVersion));
            if (mProductVersionLst.FirstOrDefault(x => x.VersionRefNo == ver) == null)
            {
                MessageBox.Show("The selected Clem Variable File is not supported in ConfigView; Please Select the correct Clem Variable File.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxSelectVarFile.Text = string.Empty;
                return;
            }
            else
            {
                // Selecting by reference number moves the version combo, whose handler rebinds the
                // program-name combo to that single version.
                this.CmbxVersionInfo.SelectedValue = ver;
                this.CmbxClemName.SelectedValue = ver;
            }
            // Each of CnVTarType, CnVMtrMode and CnVMaxStoredTar is a one-byte hex value; "0A"
            // gives 10.
            byte TariffCount = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVTarType"], System.Globalization.NumberStyles.HexNumber);
            ttmstlist = ObjDataFilter.GetGBSMTariffTypeSupported(TariffCount);

            this.colTariffType.DisplayMember = "TTypeDescription";
            this.colTariffType.ValueMember = "TTypeID";
            this.colTariffType.DataSource = ttmstlist;

            byte Meterdef = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVMtrMode"], System.Globalization.NumberStyles.HexNumber);
            mmmstlist = ObjDataFilter.GetGBSMMeterModeSupported(Meterdef);

            Array currencyType = Enum.GetValues(typeof(ZbCurrencyCode));
            // With two-digit precision, every code listed in CurrencyExp3 is removed, matched by
            // underlying value. With three-digit precision all codes stay.
            if (CurrencyExp == NorriLiaMeters.Common.SharedFunctions.ConstantDeclaration.CurrencyExponents.PRECISION_TWO)
            {
                foreach (ZbCurrencyCode CodeToRemove in Enum.GetValues(typeof(NorriLiaMeters.Common.SharedFunctions.ConstantDeclaration.CurrencyExp3)))
                {
                    currencyType = currencyType.Cast<ZbCurrencyCode>().Where(v => v != CodeToRemove).ToArray();
                }
                this.cmbxcurrencycode.DataSource = currencyType;
            }
            else
            {
                this.cmbxcurrencycode.DataSource = Enum.GetValues(typeof(ZbCurrencyCode));
            }

            // Pound is preselected. IndexOf gives -1 if it was filtered out, and the combo is then
            // left with no selection.
            this.cmbxcurrencycode.SelectedIndex = this.cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.Pound);

            // Byte 3 of CnVChgType limits the import schemes and byte 2 the export schemes, so the
            // value needs at least four bytes.
            byte[] CnVChgType = (mGlobalData.mVarFileParametersdic["CnVChgType"]).HexToByteArray();

            byte impct = CnVChgType[3];//Import allowed ChargingScheme type
            csimstlist = ObjDataFilter.GetGBSMChargingSchSupported(impct);
            this.colChargingSchemeImp.DisplayMember = "CSDescription";
            this.colChargingSchemeImp.ValueMember = "CSID";
            this.colChargingSchemeImp.DataSource = csimstlist;


            byte expct = CnVChgType[2];//Export allowed ChargingScheme type
            csemstlist = ObjDataFilter.GetGBSMChargingSchSupported(expct);
            this.colChargingSchemeExp.DisplayMember = "CSDescription";
            this.colChargingSchemeExp.ValueMember = "CSID";
            this.colChargingSchemeExp.DataSource = csemstlist;

            // The editing, click and formatting handlers are attached here, after the combo
            // columns have data sources to look up.
            dgTariff.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgTariff_EditingControlShowing);
            dgTariff.CellContentClick += new DataGridViewCellEventHandler(dgTariff_CellContentClick);
            dgTariff.CellFormatting += new DataGridViewCellFormattingEventHandler(dgTariff_CellFormatting);

            List<int> tariffcount = new List<int>();
            // The count combo lists 1 to the maximum number of stored tariffs; "0A" gives 1 to 10.
            // cmbxNoOfTariff_SelectedIndexChanged then sizes the grid.
            byte maxtariff = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVMaxStoredTar"], System.Globalization.NumberStyles.HexNumber);
            for (int i = 1; i <= maxtariff; ++i)
            {
                tariffcount.Add(i);
            }
            this.cmbxNoOfTariff.DataSource = tariffcount;

            this.grpbxSelVarFile.Size = new System.Drawing.Size(481, 120);
            this.LblVersionInfo.Visible = true;
            this.LblClemName.Visible = true;
            this.CmbxVersionInfo.Visible = true;
            this.txtbxClemName.Visible = true;
            if (mGlobalData.IsOperationTypeLoad)
            {
                // Ticking the box runs ckbxSetDefaultConfig_CheckedChanged, which sets the static
                // flag, disables the grid and clears its rows.
                if (GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
                {
                    this.ckbxSetDefaultConfig.Checked = true;
                    this.cmbxNoOfTariff.SelectedIndex = -1;
                    this.cmbxDefaultConf.SelectedIndex = -1;
                }
                else
                {
                    // Setting the count first runs the count handler, which creates the rows and
                    // the list of the default combo, so the default index set next has items.
                    // Three loaded tariffs give index 2 and three rows.
                    this.cmbxNoOfTariff.SelectedIndex = mGlobalData.NoOfTariff - 1;
                    this.cmbxDefaultConf.SelectedIndex = mGlobalData.DefaultTariff - 1;
                }
                // In load mode the default-configuration choice is fixed by the file and cannot be
                // changed.
                this.ckbxSetDefaultConfig.Enabled = false;
                // The loaded count is recorded only now. Later count changes can only lower it,
                // and rows below it are edited rather than rebuilt.
                mGlobalData.NoofTariffOnLoad = mGlobalData.NoOfTariff;
                this.cmbxcurrencycode.SelectedItem = mGlobalData.CurrConfig.CCode;
                // Cells get ids (ints and shorts), not names; dgTariff_CellFormatting shows the
                // names and CellId reads the ids back.
                for (int i = 0; i < mGlobalData.NoOfTariff; ++i)
                {
                    this.dgTariff["colTariffCode", i].Value = mGlobalData.StoredTariffID[i];
                    this.dgTariff["colTariffType", i].Value = (int)mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType;
                    if (mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.Import || mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                    {
                        this.dgTariff["colChargingSchemeImp", i].Value = (int)mGlobalData.MeterConfig[i].TariffSection.ImportTariffScheme.ChargingSchemeType;
                        // The count handler made the scheme cells read-only, so the loaded
                        // directions are opened again for editing.
                        this.dgTariff["colChargingSchemeImp", i].ReadOnly = false;
                    }
                    if (mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.Export || mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                    {
                        this.dgTariff["colChargingSchemeExp", i].Value = (int)mGlobalData.MeterConfig[i].TariffSection.ExportTariffScheme.ChargingSchemeType;
                        this.dgTariff["colChargingSchemeExp", i].ReadOnly = false;
                    }
                    // A loaded tariff counts as multi-element when it has an element-2 import
                    // scheme.
                    if ((mGlobalData.MeterConfig[i].TariffSection.ImportTariffSchemeElement2 != null))
                    {
                        this.dgTariff["colismultielement", i].Value = true;
                    }

                }
            }
            else
            {
                // Add mode enables the groups and lets the user choose default configuration.
                this.grpbxProductSelection.Enabled = true;
                this.grpbxTariffSelectionsMulti.Enabled = true;
                grpbxCurrencyInfo.Enabled = true;
                ckbxSetDefaultConfig.Enabled = true;
            }

            this.grpbxTariffSelectionsMulti.Visible = true;
            this.grpbxCurrencyInfo.Visible = true;
            btnOk.Enabled = true;
            // From here on, grid changes to loaded rows count as user edits.
            this.blnIsInitialLoad = false;
        }
        #endregion
        /// <summary>
        /// Reacts only to the multi-element check column. EditedFormattedValue gives the state the
        /// click produces before it is committed to the cell.
        /// </summary>
        private void dgTariff_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string SelectedColumn = dgTariff.CurrentCell.OwningColumn.Name;
            if (SelectedColumn == "colismultielement")
            {
                bool Ischecked = Convert.ToBoolean(dgTariff.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue);
                colismultielement_CheckedChanged(Ischecked);

            }
        }

        /// <summary>
        /// The grid reuses one editing combo for all combo columns, so each handler is removed
        /// before the one for the current column is added. This keeps exactly one
        /// SelectionChangeCommitted handler attached.
        /// </summary>
        private void dgTariff_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            string SelectedColumn = dgTariff.CurrentCell.OwningColumn.Name;

            switch (SelectedColumn)
            {
                case "colTariffType":
                    ComboBox Typecb = e.Control as ComboBox;
                    if (Typecb != null)
                    {
                        Typecb.SelectionChangeCommitted -= new EventHandler(colTariffTypeCB_SelectedIndexChanged);
                        Typecb.SelectionChangeCommitted -= new EventHandler(colChargingSchemeImpCB_SelectedIndexChanged);
                        Typecb.SelectionChangeCommitted -= new EventHandler(colChargingSchemeExpCB_SelectedIndexChanged);
                        Typecb.Enter -= new EventHandler(colTariffTypeCB_Enter);
                        Typecb.SelectionChangeCommitted += new EventHandler(colTariffTypeCB_SelectedIndexChanged);
                        // Entering any combo cell opens its drop-down at once.
                        Typecb.Enter += new EventHandler(colTariffTypeCB_Enter);
                    }
                    break;
                case "colChargingSchemeImp":
                    ComboBox Impcb = e.Control as ComboBox;
                    if (Impcb != null)
                    {
                        Impcb.SelectionChangeCommitted -= new EventHandler(colTariffTypeCB_SelectedIndexChanged);
                        Impcb.SelectionChangeCommitted -= new EventHandler(colChargingSchemeImpCB_SelectedIndexChanged);
                        Impcb.SelectionChangeCommitted -= new EventHandler(colChargingSchemeExpCB_SelectedIndexChanged);
                        Impcb.Enter -= new EventHandler(colTariffTypeCB_Enter);
                        Impcb.SelectionChangeCommitted += new EventHandler(colChargingSchemeImpCB_SelectedIndexChanged);
                        Impcb.Enter += new EventHandler(colTariffTypeCB_Enter);
                    }
                    break;
                case "colChargingSchemeExp":
                    ComboBox Expcb = e.Control as ComboBox;
                    if (Expcb != null)
                    {
                        Expcb.SelectionChangeCommitted -= new EventHandler(colTariffTypeCB_SelectedIndexChanged);
                        Expcb.SelectionChangeCommitted -= new EventHandler(colChargingSchemeImpCB_SelectedIndexChanged);
                        Expcb.SelectionChangeCommitted -= new EventHandler(colChargingSchemeExpCB_SelectedIndexChanged);
                        Expcb.Enter -= new EventHandler(colTariffTypeCB_Enter);
                        Expcb.SelectionChangeCommitted += new EventHandler(colChargingSchemeExpCB_SelectedIndexChanged);
                        Expcb.Enter += new EventHandler(colTariffTypeCB_Enter);
                    }
                    break;
                // Tariff ID cells accept only digits and control keys.
                case "colTariffCode":
                    TextBox Tariffcodetb = e.Control as TextBox;
                    if (Tariffcodetb != null)
                    {
                        Tariffcodetb.KeyPress += new KeyPressEventHandler(colTariffCodeTB_KeyPress);
                    }
                    break;
            }
        }
        /// <summary>
        /// Marks a loaded tariff for rebuild when its multi-element flag is clicked in load mode.
        /// Rows beyond the loaded count are built new anyway. Before FillBtnOkGlobalData has run,
        /// IsMultiElement is null and any click marks the row; after that, only a real change
        /// outside the initial load does.
        /// </summary>
        private void colismultielement_CheckedChanged(bool IsChecked)
        {
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.NoofTariffOnLoad > dgTariff.CurrentCell.RowIndex)
                {
                    if (mGlobalData.IsMultiElement == null)
                    {
                        GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad[dgTariff.CurrentCell.RowIndex] = true;
                    }
                    else if (mGlobalData.IsMultiElement[dgTariff.CurrentCell.RowIndex] != IsChecked && !blnIsInitialLoad)
                    {
                        GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad[dgTariff.CurrentCell.RowIndex] = true;
                    }

                }
            }
        }
        private void colTariffTypeCB_Enter(object sender, EventArgs e)
        {
            (sender as ComboBox).DroppedDown = true;
        }

        /// <summary>
        /// Backspace and other control keys pass, and the column's three-character limit keeps
        /// codes between 0 and 999.
        /// </summary>
        private void colTariffCodeTB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The combo's SelectedIndex is compared as a ZbChargingSchemeType, so this holds only
        /// while a scheme's position in csemstlist equals its enum value. Only loaded rows with an
        /// export scheme can be marked.
        /// </summary>
        private void colChargingSchemeExpCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedValue = ((ComboBox)sender).SelectedIndex;
            if (this.mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.NoofTariffOnLoad > dgTariff.CurrentCell.RowIndex)
                {
                    if ((mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex] != null))
                    {
                        if ((mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex].TariffSection.ExportTariffScheme != null))
                        {
                            if (mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex].TariffSection.ExportTariffScheme.ChargingSchemeType != (ZbChargingSchemeType)selectedValue && !blnIsInitialLoad)
                            {
                                GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad[dgTariff.CurrentCell.RowIndex] = true;
                            }
                        }
                    }
                }
            }

        }



        /// <summary>
        /// Same as the export handler, for the import scheme and csimstlist.
        /// </summary>
        private void colChargingSchemeImpCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedValue = ((ComboBox)sender).SelectedIndex;
            if (this.mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.NoofTariffOnLoad > dgTariff.CurrentCell.RowIndex)
                {
                    if ((mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex] != null))
                    {
                        if ((mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex].TariffSection.ImportTariffScheme != null))
                        {
                            if (mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex].TariffSection.ImportTariffScheme.ChargingSchemeType != (ZbChargingSchemeType)selectedValue && !blnIsInitialLoad)
                            {
                                GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad[dgTariff.CurrentCell.RowIndex] = true;
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Handles a committed tariff-type change. In load mode it marks a loaded row whose type
        /// differs; this check does not consult blnIsInitialLoad. It then opens the scheme cells
        /// the type needs: index 0 import only (export cleared), 1 export only (import cleared), 2
        /// both.
        /// </summary>
        private void colTariffTypeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            var senderCB = (ComboBox)sender;
            string SelectedColumn = dgTariff.CurrentCell.OwningColumn.Name;
            if (SelectedColumn == "colTariffType")
            {
                if (this.mGlobalData.IsOperationTypeLoad)
                {
                    if (mGlobalData.NoofTariffOnLoad > dgTariff.CurrentCell.RowIndex)
                    {
                        if ((mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex] != null))
                        {
                            if ((int)mGlobalData.MeterConfig[dgTariff.CurrentCell.RowIndex].TariffSection.TariffInfo.TariffType != senderCB.SelectedIndex)
                            {
                                GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad[dgTariff.CurrentCell.RowIndex] = true;
                            }
                        }
                    }
                }
                switch (senderCB.SelectedIndex)
                {
                    case 0:
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeExp"].Value = null;
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeImp"].ReadOnly = false;
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeExp"].ReadOnly = true;
                        break;
                    case 1:
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeImp"].Value = null;
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeImp"].ReadOnly = true;
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeExp"].ReadOnly = false;
                        break;
                    case 2:
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeImp"].ReadOnly = false;
                        dgTariff.Rows[dgTariff.CurrentCell.RowIndex].Cells["colChargingSchemeExp"].ReadOnly = false;
                        break;
                }


            }
        }
        /// <summary>
        /// Reads a var file into the shared data. It takes the file name, extension, hash
        /// information and Clem version, then fills mVarFileParametersdic with every supported
        /// parameter. In load mode it also reads the saved XML and derives the per-tariff arrays.
        /// It returns false at the first missing parameter or on a failed XML read.
        /// </summary>
        public bool FillVarFileGlobalData(string varFileName, int pID)
        {
            GBLiberty112.Classes.GlobalDataInfo.FillNewMeterInfo(GBLiberty112.Classes.GlobalDataInfo.ProductInfoKey, mGlobalData);
            varfile = varFileName;
            mGlobalData.clemvarfile = Path.GetFileNameWithoutExtension(varFileName);
            mGlobalData.clemvarfileextension = Path.GetExtension(varFileName);
            mGlobalData.HashInformation = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.ExtractVarHashinfoFromClemFile(varfile);
            // CnVCLEMVer is read as hex, and the integer decides which parameter list applies
            // ("Version " plus the number) and the version reference number.
            mGlobalData.CnvClemVersion = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.ConvertHextoint(NorriLiaMeters.Common.SharedFunctions.CommonLibrary.ExtractVarValueFromClemFile("CnVCLEMVer", varfile));

            
            // The dictionary is cleared before filling, so a failed read leaves it holding only
            // the parameters read before the missing one.
            mGlobalData.mVarFileParametersdic.Clear();
            varfileparameterlist = ObjDataFilter.GetSuppVarFileParameters(pID, "Version " + mGlobalData.CnvClemVersion);
            foreach (string varfileparameter in varfileparameterlist.Select(p => p.ParameterName).ToList())
            {
                string varfileparametervalue = NorriLiaMeters.Common.SharedFunctions.CommonLibrary.ExtractVarValueFromClemFile(varfileparameter, varfile);
                if ((varfileparametervalue == null) || (varfileparametervalue == ""))
                {
                    MessageBox.Show(string.Format("Parameter {0} not present in Clem Variable File, Please Select the correct Clem Variable File.", varfileparameter), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    mGlobalData.mVarFileParametersdic.Add(varfileparameter, varfileparametervalue);
                }
            }
            
            // The program name shown on the form is built from the CLEM0Lo and CLEM0Hi parameters.
            this.txtbxClemName.Text = CommonLibrary.GetProgramNameString(mGlobalData.mVarFileParametersdic["CLEM0Lo"].ToString(), mGlobalData.mVarFileParametersdic["CLEM0Hi"].ToString());
            // The mere presence of CnVCcyExp selects three-digit precision; an absent or empty
            // value means two.
            if (string.IsNullOrEmpty(NorriLiaMeters.Common.SharedFunctions.CommonLibrary.ExtractVarValueFromClemFile("CnVCcyExp", varfile)))
            {
                CurrencyExp = NorriLiaMeters.Common.SharedFunctions.ConstantDeclaration.CurrencyExponents.PRECISION_TWO;
            }
            else
            {
                CurrencyExp = NorriLiaMeters.Common.SharedFunctions.ConstantDeclaration.CurrencyExponents.PRECISION_THREE;
            }
            // Load mode takes the product type, name and version from the product id and var file,
            // since the combos do not yet reflect the loaded file. It then reads the saved
            // configuration.
            if (mGlobalData.IsOperationTypeLoad)
            {
                mGlobalData.selectedproducttype = ObjDataFilter.GetProductTypeId(ObjDataFilter.GetProductName(pID));
                mGlobalData.selectedproductname = ObjDataFilter.GetProductName(pID);
                mGlobalData.selectedproductversion = "Version " + mGlobalData.CnvClemVersion;
                mGlobalData.selectedproductclem = txtbxClemName.Text;
                if (!LoadConfigurationfromXMLFile(mGlobalData.LoadTariffFileName))
                {
                    return false;
                }
                // These arrays are sized after the XML read because NoOfTariff comes from its
                // CnVStoredTar entry; UpdatedOnLoad starts with every entry false.
                mGlobalData.isbillingEnb = new bool[mGlobalData.NoOfTariff];
                GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad = new bool[mGlobalData.NoOfTariff];
                mGlobalData.selectedtarifftype = new int[mGlobalData.NoOfTariff];
                mGlobalData.selectedimpCScheme = new int[mGlobalData.NoOfTariff];
                mGlobalData.selectedexpCScheme = new int[mGlobalData.NoOfTariff];
                if (!GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig)
                {
                    for (int meterconfig = 0; meterconfig < mGlobalData.NoOfTariff; meterconfig++)
                    {
                        // Billing counts as enabled when the loaded billing period does not
                        // disable it; default-configuration mode leaves every entry false.
                        if (!mGlobalData.MeterConfig[meterconfig].BillingSection.BillingPeriod.DisableBilling)
                        {
                            mGlobalData.isbillingEnb[meterconfig] = true;
                        }

                    }
                }
                for (int i = 0; i < mGlobalData.NoOfTariff; ++i)
                {
                    // The scheme arrays are filled only for the directions the tariff type uses;
                    // others stay 0.
                    mGlobalData.selectedtarifftype[i] = (int)mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType;
                    if (mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.Import || mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                    {

                        mGlobalData.selectedimpCScheme[i] = (int)mGlobalData.MeterConfig[i].TariffSection.ImportTariffScheme.ChargingSchemeType;
                    }
                    if (mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.Export || mGlobalData.MeterConfig[i].TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                    {

                        mGlobalData.selectedexpCScheme[i] = (int)mGlobalData.MeterConfig[i].TariffSection.ExportTariffScheme.ChargingSchemeType;
                    }
                }

                mGlobalData.selectedversionrefno = Convert.ToInt32(pID.ToString() + (mGlobalData.CnvClemVersion).ToString());

            }
            return true;
        }

        /// <summary>
        /// Narrows the program-name combo to the one entry of the selected version.
        /// </summary>
        private void CmbxVersionInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CmbxClemName.DisplayMember = "ClemName";
            this.CmbxClemName.ValueMember = "VersionRefNo";
            this.CmbxClemName.DataSource = mProductVersionLst.Where(p => p.VersionRefNo == Convert.ToInt32(this.CmbxVersionInfo.SelectedValue)).ToList();
        }

        private void CmbxClemName_SelectedValueChanged(object sender, EventArgs e)
        {
            // Rebinding raises SelectedValueChanged again under Mono, so the handler is detached
            // while it rebinds.
            this.CmbxClemName.SelectedValueChanged -= this.CmbxClemName_SelectedValueChanged;
            this.CmbxClemName.DisplayMember = "ClemName";
            this.CmbxClemName.ValueMember = "VersionRefNo";
            this.CmbxClemName.DataSource = mProductVersionLst.Where(p => p.VersionRefNo == Convert.ToInt32(this.CmbxVersionInfo.SelectedValue)).ToList();
            this.CmbxClemName.SelectedValueChanged += this.CmbxClemName_SelectedValueChanged;
        }

        /// <summary>
        /// Any close other than a finished OK (cancel, the window's close box, or a failed OK)
        /// clears both operation flags.
        /// </summary>
        private void AddMeterForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (DialogResult != DialogResult.OK)
            {
                mGlobalData.IsOperationTypeLoad = false;
                mGlobalData.IsOperationTypeAdd = false;
            }


        }

        private void cmbxcurrencycode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo holds ZbCurrencyCode values with no ValueMember, so SelectedValue is the
            // enum itself; its name, for example "Pound", is stored.
            this.mGlobalData.SelectedCurrency = ((ZbCurrencyCode)cmbxcurrencycode.SelectedValue).ToString();
        }
        /// <summary>
        /// Runs the whole add or load sequence with no user input: fill and select the combos, read
        /// the file, fill the GUI, then build the configuration. The grid checks of btnOk_Click are
        /// skipped. The same string serves as the path to read and as the name shown. Errors are
        /// shown as a message.
        /// </summary>
        public void LoadGlobalData(string vfile, string productName)
        {
            try
            {
                this.PopulateControls();
                this.InitializeControlValue();

                int source;
                source = ObjDataFilter.GetProductId(productName);
                if (FillVarFileGlobalData(vfile, source))
                {
                    FillVarFileGuiData(vfile, source);
                    FillBtnOkGlobalData();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the check state to the static flag that FillBtnOkGlobalData, OnEditMode and
        /// LoadConfigurationfromXMLFile read. Ticking clears both combos and every grid row;
        /// unticking selects one tariff, so the count handler builds one row again.
        /// </summary>
        private void ckbxSetDefaultConfig_CheckedChanged(object sender, EventArgs e)
        {
            GBLiberty112.Classes.GlobalDataInfo.blnSetDefaultConfig = ckbxSetDefaultConfig.Checked;

            cmbxNoOfTariff.Enabled = cmbxDefaultConf.Enabled = dgTariff.Enabled = !ckbxSetDefaultConfig.Checked;
            if (ckbxSetDefaultConfig.Checked)
            {
                this.cmbxNoOfTariff.SelectedIndex = -1;
                this.cmbxDefaultConf.SelectedIndex = -1;
                
                dgTariff.Rows.Clear();
               
            }
            else
            {
                this.cmbxNoOfTariff.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Sizes the grid to SelectedIndex + 1 rows, adding or removing from the end. Index 4 gives
        /// 5 rows; going from 7 rows to index 4 removes the last two. Index -1 (cleared) gives no
        /// rows and an empty default list. Every remaining row gets its label and read-only scheme
        /// cells again, so a new type choice is needed to reopen them.
        /// </summary>
        private void cmbxNoOfTariff_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ValidateUSERProcessHandleQuota(cmbxNoOfTariff.SelectedIndex))
            {
                int TariffNos = cmbxNoOfTariff.SelectedIndex;
                int rowscount = dgTariff.Rows.Count;
                if (TariffNos + 1 > dgTariff.Rows.Count)
                {
                    dgTariff.Rows.Add((TariffNos + 1 - dgTariff.Rows.Count));
                }
                else if (TariffNos + 1 < dgTariff.Rows.Count)
                {
                    while (TariffNos + 1 < dgTariff.Rows.Count)
                    {
                        dgTariff.Rows.RemoveAt(dgTariff.Rows.Count - 1);
                    }
                }
                this.dgTariff.Refresh();
                for (int i = 0; i <= TariffNos; ++i)
                {
                    this.dgTariff["colTariffNo", i].Value = "Tariff " + (i + 1).ToString();
                    this.dgTariff["colChargingSchemeImp", i].ReadOnly = true;
                    this.dgTariff["colChargingSchemeExp", i].ReadOnly = true;
                }
                List<int> tariffnos = new List<int>();
                for (int i = 1; i <= TariffNos + 1; ++i)
                {
                    tariffnos.Add(i);
                }
                // The default configuration can be any tariff from 1 to the count; rebinding
                // resets its selection.
                this.cmbxDefaultConf.DataSource = tariffnos;
                if (mGlobalData.IsOperationTypeLoad)
                {
                    // Shrinking below the loaded count lowers it, so FillBtnOkGlobalData treats
                    // only the remaining rows as loaded.
                    if (mGlobalData.NoofTariffOnLoad > TariffNos + 1)
                    {
                        mGlobalData.NoofTariffOnLoad = TariffNos + 1;
                    }
                }

            }
            else
            {
                // A refused count falls back to the first entry, which runs this handler again for
                // one tariff.
                this.cmbxNoOfTariff.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// Counts up to index 31 (32 tariffs) always pass. Above that, the 64-bit view of the
        /// Windows key is opened for writing and its USERProcessHandleQuota value read. Below
        /// 30000, the user is asked; Yes writes 30000 as a DWORD and asks for a restart, No
        /// refuses. Any exception, such as missing rights or a missing value, shows a warning and
        /// refuses.
        /// </summary>
        public bool ValidateUSERProcessHandleQuota(int NoOfTariff)
        {
            if (NoOfTariff > 31)
            {
                try
                {
                    string varsubKey = @"Software\Microsoft\Windows NT\CurrentVersion\Windows";
                    Microsoft.Win32.RegistryKey hk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
                    Microsoft.Win32.RegistryKey hksub = hk.OpenSubKey(varsubKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.FullControl);

                    if (Convert.ToInt32(hksub.GetValue("USERProcessHandleQuota").ToString()) < 30000)
                    {

                        if (MessageBox.Show("You need Administrator rights for creating more then " + 32.ToString() + " tariff" + ", Do you want to continue.", "Message Box", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            hksub.SetValue("USERProcessHandleQuota", 30000, Microsoft.Win32.RegistryValueKind.DWord);
                            hksub.Close();
                            MessageBox.Show("Your system settings are updated, please restart your machine.", "Message Box", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    hk.Close();

                }
                catch (Exception )
                {
                    MessageBox.Show("You need Administrator rights for creating more then " + 32.ToString() + " tariff" + ".Please contact to IT department.", "Message Box", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;

                }
            }
            return true;
        }
    }
}
