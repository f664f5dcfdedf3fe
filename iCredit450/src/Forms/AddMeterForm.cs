/*
 * Lets the user pick a product, a clem variable file, and tariff, charging-scheme and currency
 * choices, then fills the shared GlobalData object with limits read from that file and with a new
 * or loaded meter configuration. Add and load modes share the same path: add mode builds a new
 * configuration skeleton, while load mode first unpacks a saved XML configuration and then keeps
 * it, adjusts it for a changed currency, or rebuilds it when the user changed the tariff or a
 * charging scheme. The usual order is form load (fill the combos, select the product), then
 * var-file selection (FillVarFileGlobalData, then FillVarFileGuiData), then OK
 * (FillBtnOkGlobalData); LoadGlobalData runs the same chain without user input. State shared
 * across these steps lives in mGlobalData and in GlobalDataInfo statics such as
 * blnSetDefaultConfig, UpdatedOnLoad and ProductInfoKey.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;
using NorriLiaMeters.Common;

using NorriLia.Interpretation.ZSep;
using VelriNex.GenricClass;
using ObteVan;
using NorriLia.Interpretation;
using Spark.Extensions;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;

using Calendar = NorriLia.Interpretation.ZSep.Calendar;
using CurrencyExponents = NorriLiaMeters.Common.SharedFunctions.ConstantDeclaration.CurrencyExponents;
using CurrencyExp3 = NorriLiaMeters.Common.SharedFunctions.ConstantDeclaration.CurrencyExp3;

namespace iCredit450.Forms
{
    public partial class AddMeterForm : Form
    {
        /// <summary>
        /// These are the only event codes this form treats specially.
        /// </summary>
        private const ZbEventCode EventCodeMeterFraud = (ZbEventCode)34;
        /// <summary>
        /// Only the numeric codes matter: when OMR is the chosen currency, FillBtnOkGlobalData
        /// compares each enabled event's EventCode with these three values and clears every flag on
        /// the matches.
        /// </summary>
        private const ZbEventCode EventCodeSfk = (ZbEventCode)43;
        private const ZbEventCode EventCodeMfk = (ZbEventCode)42;

        /// <summary>
        /// Stays true until FillVarFileGuiData finishes. While it is true, the charging-scheme
        /// change handlers do not mark a loaded configuration as changed, so selections the code
        /// makes while filling the combos are not taken as user edits. Nothing sets it back to
        /// true.
        /// </summary>
        bool blnIsInitialLoad = true;

        #region "Initialization of Form"
        /// <summary>
        /// Both constructors use this method. ProductInfoKey is the name and version joined by an
        /// underscore, so the product-name constructor, which passes an empty version, gives a key
        /// such as "Name_". The key is assigned before gGlobalData is read. When both operation
        /// flags are set, the Add title wins because it is assigned last.
        /// </summary>
        private void InitialiseForm(string productName, string productVersion)
        {
            InitializeComponent();
            mProductName = productName;
            GlobalDataInfo.ProductInfoKey = string.Format("{0}_{1}", productName, productVersion);
            mGlobalData = GlobalDataInfo.gGlobalData;
            if (mGlobalData.IsOperationTypeLoad)
            {
                this.Text = "Load Configuration";
            }
            if (mGlobalData.IsOperationTypeAdd)
            {
                this.Text = "Add Meter";
            }
        }
        #endregion

        #region "Constructor Details of Add Meter" 

        /// <summary>
        /// Singleton holding the launch arguments; AddMeterForm_Load reads it to decide whether the
        /// var file comes from the command line instead of the file dialog.
        /// </summary>
        LibraryCommandLineArguments SetArguments = Singleton<LibraryCommandLineArguments>.Instance;
        /// <summary>
        /// Initializes a new instance of the <see cref="AddMeterForm"/> class.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        public AddMeterForm(string productName)
        {
            // An empty version makes ProductInfoKey end in an underscore until FillBtnOkGlobalData
            // rebuilds the key from the selected product and version.
            InitialiseForm(productName, string.Empty);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddMeterForm"/> class.
        /// </summary>
        /// <param name="tn">The tn.</param>
        public AddMeterForm(TreeNode tn)
        {
            // The version comes from the tree view's selected node, which need not be tn itself;
            // tn supplies only the product name, through its text.
            string curVersion = CommonLibrary.GetCurrentProductVersion(tn.TreeView.SelectedNode);
            InitialiseForm(tn.Text, curVersion);
        }

        #endregion
    
        /// <summary>
        /// This copies each known buffer from the saved XML into mGlobalData. It returns false when
        /// the file is not for this product or cannot be read.
        /// </summary>
        public bool LoadConfigurationfromXMLFile(string tariff_file)
        {
            // Any exception while unpacking is logged and reported as false with no message box;
            // only the wrong-product case shows an error to the user.
            try
            {
                // The reader object is not used again; the method continues from
                // mGlobalData.Iscorrectxml and mGlobalData.mXmlFileDatadic.
                ReadXmlConfigurationData ReadConfigXML = new ReadXmlConfigurationData(tariff_file);
                if (!mGlobalData.Iscorrectxml)
                {
                    MessageBox.Show("Please Select relevent product XML File.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    // tagblockbuf holds whole structured buffers that are unpacked from offset 0,
                    // and tagtou holds the small scalar buffers. Each case reassigns them, so no
                    // value carries over from one key to the next.
                    byte[] tagblockbuf = null;
                    byte[] tagtou = new byte[16];
                    // The voltage-limit and power-time values arrive as separate keys. They are
                    // gathered into these two local objects across the whole loop and stored in
                    // mGlobalData only after it, depending on product type.
                    LimitsConfiguration limitConfig = new LimitsConfiguration();
                    PTimeConfiguration ptConfig = new PTimeConfiguration();

                    foreach (KeyValuePair<string, byte[]> kvp in mGlobalData.mXmlFileDatadic)
                    {
                        string key = kvp.Key.ToString();
                        // Keys with no case here are skipped silently. Each structured case
                        // replaces the matching mGlobalData member outright, so a key missing from
                        // the XML leaves that member with whatever it held before.
                        switch (key)
                        {
                            case "CnVBufAddr":
                                tagblockbuf = kvp.Value;
                                MeterConfiguration meterconfig = null;
                                // The main meter configuration replaces mGlobalData.MeterConfig
                                // entirely, including any prepayment or FC special-day section
                                // attached to the previous object earlier in the loop.
                                MeterConfiguration.Unpack(tagblockbuf, 0, out meterconfig);
                                mGlobalData.MeterConfig = meterconfig;
                                break;
                            case "CnVlsBuf":
                                tagblockbuf = kvp.Value;
                                PProfileConfiguration pprofileconfig = null;
                                PProfileConfiguration.Unpack(tagblockbuf, 0, out pprofileconfig);
                                mGlobalData.PPConfig = pprofileconfig;
                                break;
                            case "CnVDSTBuf":
                                tagblockbuf = kvp.Value;
                                DstConfiguration dstconfig = null;
                                DstConfiguration.Unpack(tagblockbuf, 0, out dstconfig);
                                mGlobalData.DSTConfig = dstconfig;
                                break;
                            case "CnVTimSynArr":
                                tagblockbuf = kvp.Value;
                                TimeSyncConfiguration timesyncconfig = null;
                                TimeSyncConfiguration.Unpack(tagblockbuf, 0, out timesyncconfig);
                                mGlobalData.TimeSyncConfig = timesyncconfig;
                                break;
                            case "CnVaTmSyncEvtThd":
                                tagblockbuf = kvp.Value;
                                TimeSyncLogThresholdConfiguration timesynlogconfg = null;
                                TimeSyncLogThresholdConfiguration.Unpack(tagblockbuf, 0, out timesynlogconfg);
                                mGlobalData.TimeSyncLogThConfig = timesynlogconfg;
                                break;
                            case "CnVTimeZone":
                                tagblockbuf = kvp.Value;
                                TimeZoneConfiguration timezoneconfig = null;
                                TimeZoneConfiguration.Unpack(tagblockbuf, 0, out timezoneconfig);
                                mGlobalData.TimeZoneConfig = timezoneconfig;
                                break;
                            case "CnVaDmLmtCfg":
                                tagblockbuf = kvp.Value;
                                DemandLimitConfiguration demandlimitconfig = null;
                                DemandLimitConfiguration.Unpack(tagblockbuf, 0, out demandlimitconfig);
                                mGlobalData.DemandLimitConfig = demandlimitconfig;
                                break;
                            case "CnVCcyChar":
                                tagblockbuf = kvp.Value;
                                CurrencyConfiguration currencyConfig = null;
                                CurrencyConfiguration.Unpack(tagblockbuf, 0, out currencyConfig);
                                mGlobalData.CurrConfig = currencyConfig;
                                break;
                            case "CnVCcyExp":
                                tagtou = kvp.Value;
                                // One unsigned byte at offset 0 becomes the currency exponent. It
                                // overrides the value that FillVarFileGlobalData derived from the
                                // clem file just before calling this method.
                                mGlobalData.CurrencyExponent = BufferUtils.ReadUInt8(tagtou,0);
                                break;
                            case "CnVLogMask":
                                tagblockbuf = kvp.Value;
                                EventConfiguration eventConfig = null;
                                EventConfiguration.Unpack(tagblockbuf, 0, out eventConfig);
                                mGlobalData.EventsConfig = eventConfig;
                                break;
                            case "CnViHiVlLim":
                                tagtou = kvp.Value;
                                // Each limit key holds one 16-bit value, read from offset 0 with
                                // ReadUInt16_LE and written into the local limitConfig.
                                limitConfig.highvoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViHiVlLimR":
                                tagtou = kvp.Value;
                                limitConfig.highvoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViLoVlLim":
                                tagtou = kvp.Value;
                                limitConfig.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViLoVlLimR":
                                tagtou = kvp.Value;
                                limitConfig.lowvoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViNoVlLim":
                                tagtou = kvp.Value;
                                limitConfig.novoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViNoVlLimR":
                                tagtou = kvp.Value;
                                limitConfig.novoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViCTRLim":
                                tagtou = kvp.Value;
                                limitConfig.currentrevoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViCTRLimR":
                                tagtou = kvp.Value;
                                limitConfig.currentrevrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;                            
                            case "CnViHiVOcc":
                                tagtou = kvp.Value;
                                // The power-time keys follow the same pattern as the limit keys
                                // but fill ptConfig; the two sets differ in their key suffixes,
                                // Occ/Res here and Lim/LimR there.
                                ptConfig.highvoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViLoVOcc":
                                tagtou = kvp.Value;
                                ptConfig.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViSwlVOcc":
                                tagtou = kvp.Value;
                                ptConfig.swelloccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViSagVOcc":
                                tagtou = kvp.Value;
                                ptConfig.sagoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViNrmlVOcc":
                                tagtou = kvp.Value;
                                ptConfig.normalvoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViNoVOcc":
                                tagtou = kvp.Value;
                                ptConfig.novoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViCTROcc":
                                tagtou = kvp.Value;
                                ptConfig.currentrevoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViHiVRes":
                                tagtou = kvp.Value;
                                ptConfig.highvoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViLoVRes":
                                tagtou = kvp.Value;
                                ptConfig.lowvoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViSwlVRes":
                                tagtou = kvp.Value;
                                ptConfig.swellrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViSagVRes":
                                tagtou = kvp.Value;
                                ptConfig.sagrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViNoVRes":
                                tagtou = kvp.Value;
                                ptConfig.novoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViNrmlVRes":
                                tagtou = kvp.Value;
                                ptConfig.normalvoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViCTRRes":
                                tagtou = kvp.Value;
                                ptConfig.currentrevrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnVVldtChk":
                                tagblockbuf = kvp.Value;
                                MpanAndMpranConfiguration mpanmpranconfig = null;
                                MpanAndMpranConfiguration.Unpack(tagblockbuf, 0, out mpanmpranconfig);
                                mGlobalData.MpanMprnConfig = mpanmpranconfig;
                                break;
                            case "CnVPayGSec":
                                tagblockbuf = kvp.Value;
                                // UnpackSection is called through the AConfigSection base and
                                // starts at offset 1, so the buffer's first byte is not part of
                                // the section data. The section is attached to
                                // mGlobalData.MeterConfig, which must already exist, either from a
                                // CnVBufAddr entry reached earlier in this loop or from before the
                                // call; otherwise the assignment throws and the load returns
                                // false.
                                int intprepayGindex = 1;
                                PrepaymentSection prepayGconfig = new PrepaymentSection(mGlobalData.ActivationTime,mGlobalData.IssuerId);
                                ((AConfigSection)prepayGconfig).UnpackSection(tagblockbuf, ref intprepayGindex);
                                mGlobalData.MeterConfig.PrepaymentSection = prepayGconfig;
                                break;   
                            case "CnVFCSpclDtSec":
                                tagblockbuf = kvp.Value;
                                // Uses the same offset-1 unpacking as the prepayment section and
                                // has the same need for MeterConfig to exist already; the section
                                // is built with the current ActivationTime and IssuerId.
                                int intfcindex = 1;
                                FCSpecialDaySection fcspecialcdayconfig = new FCSpecialDaySection(mGlobalData.ActivationTime,mGlobalData.IssuerId);
                                ((AConfigSection)fcspecialcdayconfig).UnpackSection(tagblockbuf, ref intfcindex);
                                mGlobalData.MeterConfig.FcDaySection = fcspecialcdayconfig;
                                break;
                            // The sag, swell and averaged-voltage limit keys also go into the
                            // local limitConfig, in whatever order they appear in the dictionary.
                            case "CnViSagVLim":
                                tagtou = kvp.Value;
                                limitConfig.sagoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViSagVLimR":
                                tagtou = kvp.Value;
                                limitConfig.sagrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViSwlVLim":
                                tagtou = kvp.Value;
                                limitConfig.swelloccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                            case "CnViSwlVLimR":
                                tagtou = kvp.Value;
                                limitConfig.swellrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;


                            case "CnViAvgHiVLim":
                                tagtou = kvp.Value;
                                limitConfig.avghighvoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;

                            case "CnViAvgHiVLimR":
                                tagtou = kvp.Value;
                                limitConfig.avghighvoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;

                            case "CnViAvgLoVLim":
                                tagtou = kvp.Value;
                                limitConfig.avglowvoltoccurrence = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;

                            case "CnViAvgLoVLimR":
                                tagtou = kvp.Value;
                                limitConfig.avglowvoltrestoration = BufferUtils.ReadUInt16_LE(tagtou, 0);
                                break;
                        }
                    }
                    // Product type 2 stores null for both objects and discards anything gathered
                    // above; type 1 stores the gathered objects; any other type leaves the
                    // previous mGlobalData values untouched.
                    if (mGlobalData.selectedproducttype == 2)
                    {
                        limitConfig = null;
                        ptConfig = null;
                        mGlobalData.LimitsConfig = limitConfig;
                        mGlobalData.PTimeConfig = ptConfig;
                    }
                    if (mGlobalData.selectedproducttype == 1)
                    {
                        mGlobalData.LimitsConfig = limitConfig;
                        mGlobalData.PTimeConfig = ptConfig;
                    }
                    // True means the loop finished without an exception, not that every expected
                    // key was present.
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "LoadConfigurationfromXMLFile - On Exe: " + ex.Message);
                return false;
            }
            
        }
        #region "Database Functions"
        /// <summary>
        /// Product name passed to the constructor. InitializeControlValue and the file dialog look
        /// it up with First, which throws when the name is not in the product list.
        /// </summary>
        private string mProductName;
        /// <summary>
        /// Full path of the current clem variable file, set by FillVarFileGlobalData and used for
        /// every parameter extraction that follows.
        /// </summary>
        private string varfile;
        /// <summary>
        /// Data-access helper. Most methods replace it with a new instance before use, so no state
        /// carries over in it between calls.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Currency precision of the loaded clem file: two when the file has no CnVCcyExp value,
        /// three otherwise. FillVarFileGuiData and the default-config checkbox read it, so it is
        /// meaningful only after FillVarFileGlobalData has run.
        /// </summary>
        CurrencyExponents CurrencyExp;
        /// <summary>
        /// Master lists loaded by PopulateControls. mProductVersionLst backs the version and
        /// clem-name combos and the version check in FillVarFileGuiData.
        /// </summary>
        private List<ProductMst> mProductLst;
        private List<ProductTypeMst> mProductTypeLst;
        private List<ProductVersionMst> mProductVersionLst;
        private List<MeterModeMst> mmmstlist;
        /// <summary>
        /// Charging schemes the clem file supports for import and for export, each taken from a
        /// different byte of CnVChgType.
        /// </summary>
        private List<ChargingSchemeMst> csimstlist;
        private List<ChargingSchemeMst> csemstlist;
        private List<TariffTypeMst> ttmstlist;
        /// <summary>
        /// Parameter definitions supported for the selected product and clem version; their names
        /// decide which values FillVarFileGlobalData pulls from the file.
        /// </summary>
        private List<VarFileParameters> varfileparameterlist;
        #endregion

        /// <summary>
        /// The GlobalData instance taken from GlobalDataInfo.gGlobalData at construction; each step
        /// of this form writes into this object, not into a copy.
        /// </summary>
        private GlobalData mGlobalData;
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The key has the same product_version format that FillBtnOkGlobalData later
                // stores under, so a second add for the same product and version stops here before
                // anything in mGlobalData changes.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(CmbxProductList.Text + "_" + CmbxVersionInfo.Text))
                {
                    MessageBox.Show("Same Clem Variable file already added", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                FillBtnOkGlobalData();
            }
            catch (Exception ex)
            {
                // Any failure during the fill, such as a missing var-file parameter key or a bad
                // hex value, ends up here; the stack trace is shown as the message body and the
                // exception text as the caption.
                MessageBox.Show(ex.StackTrace, ex.Message);
            }
        }

        private void FillBtnOkGlobalData()
        {
            ObjDataFilter = new DataFilter();
            int productVersionID = Convert.ToInt32(CmbxVersionInfo.SelectedValue);

            // Setting DialogResult on a modally shown form closes it once this click handler
            // returns, and FormClosing then sees OK and keeps the operation flags.
            this.DialogResult = DialogResult.OK;

            // The combo SelectedValues are stored as plain ints in the selected* fields, which the
            // rest of the program reads.
            mGlobalData.selectedproducttype = Convert.ToInt32(CmbxMeterTypeList.SelectedValue);
            mGlobalData.selectedtarifftype = Convert.ToInt32(cmbxTariffType.SelectedValue);
            mGlobalData.selectedimpCScheme = Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue);
            mGlobalData.selectedexpCScheme = Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue);
            mGlobalData.selectedversionrefno = Convert.ToInt32(CmbxVersionInfo.SelectedValue);
            mGlobalData.selectedproductname = CmbxProductList.Text;
            mGlobalData.selectedproductversion = CmbxVersionInfo.Text;
            mGlobalData.selectedproductclem = txtbxClemName.Text;


            NumberStyles hexa = System.Globalization.NumberStyles.HexNumber;
            // Each limit is a var-file parameter parsed as hexadecimal, so a stored "1A" becomes
            // 26. A key missing from mVarFileParametersdic throws KeyNotFoundException, which
            // btnOk_Click reports.
            mGlobalData.MaxTOU = int.Parse(mGlobalData.mVarFileParametersdic["CnVCfgTierInTou"], NumberStyles.HexNumber);
            mGlobalData.MaxBlock = int.Parse(mGlobalData.mVarFileParametersdic["CnVBlkInTier"], NumberStyles.HexNumber);

            mGlobalData.MaxTOU_Hybrid = int.Parse(mGlobalData.mVarFileParametersdic["CnVTierInHyb"], NumberStyles.HexNumber);
            // The hybrid block count reads CnVBlkInTier, the same parameter as MaxBlock.
            mGlobalData.MaxBlock_Hybrid = int.Parse(mGlobalData.mVarFileParametersdic["CnVBlkInTier"], NumberStyles.HexNumber);

            mGlobalData.MaxTOUSeason = int.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSeason"], NumberStyles.HexNumber);
            mGlobalData.MaxTOUDayProfile = int.Parse(mGlobalData.mVarFileParametersdic["CnVTOUDayTyp"], NumberStyles.HexNumber);
            mGlobalData.MaxTOUWeek = int.Parse(mGlobalData.mVarFileParametersdic["CnVTOUWeek"], NumberStyles.HexNumber);
            mGlobalData.MaxTOUSwPerDay = int.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSwtch"], NumberStyles.HexNumber);
            // Only one named product, or another named product at version reference 13 or 14,
            // reads an explicit total-switch limit; every other product starts from 0 and takes
            // the derived value below.
            if (mGlobalData.selectedproductname == "Liberty 140"
                ||(mGlobalData.selectedproductname == "Liberty 100"&& (mGlobalData.selectedversionrefno == 13 || mGlobalData.selectedversionrefno == 14)))
                
            {
                mGlobalData.MaxTotalTOUSw = int.Parse(mGlobalData.mVarFileParametersdic["CnVMaxSwtchs"], NumberStyles.HexNumber);

            }
            else
                 mGlobalData.MaxTotalTOUSw = 0;

            // A zero total, whether read or defaulted, is replaced by switches per day times day
            // profiles: 8 switches and 4 day profiles give 32.
            if (mGlobalData.MaxTotalTOUSw == 0)
                mGlobalData.MaxTotalTOUSw = mGlobalData.MaxTOUSwPerDay * mGlobalData.MaxTOUDayProfile;

            mGlobalData.MaxTOUSpDates = int.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSpclDat"], NumberStyles.HexNumber);

            mGlobalData.MaxFCSeason = int.Parse(mGlobalData.mVarFileParametersdic["CnVFCSeason"], NumberStyles.HexNumber);
            mGlobalData.MaxFCDayProfile = int.Parse(mGlobalData.mVarFileParametersdic["CnVFCDayTyp"], NumberStyles.HexNumber);
            mGlobalData.MaxFCWeek = int.Parse(mGlobalData.mVarFileParametersdic["CnVFCWeek"], NumberStyles.HexNumber);
            mGlobalData.MaxFCSwPerDay = int.Parse(mGlobalData.mVarFileParametersdic["CnVFCSwtch"], NumberStyles.HexNumber);
            mGlobalData.MaxFCSpDates = int.Parse(mGlobalData.mVarFileParametersdic["CnVFCSpclDat"], NumberStyles.HexNumber);

            mGlobalData.MaxDSTEntry = int.Parse(mGlobalData.mVarFileParametersdic["CnVDSTEntry"], NumberStyles.HexNumber);
            mGlobalData.MaxLSParameters = int.Parse(mGlobalData.mVarFileParametersdic["CnVlsParams"], NumberStyles.HexNumber);

            mGlobalData.MaxNoofThreshold = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxThr"], NumberStyles.HexNumber);
            mGlobalData.MaxNoofPrices = int.Parse(mGlobalData.mVarFileParametersdic["CnVTotPrc"], NumberStyles.HexNumber);

            // Each mask is assembled from eight parts, Mask0 to Mask7. The bytes of each part are
            // reversed before being appended as hex, so a part "0102" contributes bytes 02 01,
            // while the parts themselves stay in 0-to-7 order.
            string strHANrevstEventSuppMask = "";
            string strWANrevstEventSuppMask = "";
            string strLoggerrevstEventSuppMask = "";
            string strSwitchrevstEventSuppMask = "";
            for (int i = 0; i < 8; i++)
            {
                strHANrevstEventSuppMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVCfgHANMask" + i].HexToByteArray().Reverse().ToArray());
                strWANrevstEventSuppMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVCfgWANMask" + i].HexToByteArray().Reverse().ToArray());
                strLoggerrevstEventSuppMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVCfgLogMask" + i].HexToByteArray().Reverse().ToArray());
                strSwitchrevstEventSuppMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVCfgSwMask" + i].HexToByteArray().Reverse().ToArray());
            }

            
            
            // The four masks are laid out as a length byte followed by the mask bytes, in the
            // order HAN, WAN, logger, switch, and this buffer is what Unpack receives. Each length
            // is cast to a byte, so a mask must stay below 256 bytes; eight 4-byte parts give 32
            // bytes per mask, and 4 × 33 = 132 of the 512 bytes are used.
            byte[] tempEnbBuf = new byte[512];
            int Eindex = 0;

            BufferUtils.WriteUInt8(tempEnbBuf, ref Eindex, (byte)strHANrevstEventSuppMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempEnbBuf, ref Eindex, strHANrevstEventSuppMask.HexToByteArray());
            BufferUtils.WriteUInt8(tempEnbBuf, ref Eindex, (byte)strWANrevstEventSuppMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempEnbBuf, ref Eindex, strWANrevstEventSuppMask.HexToByteArray());
            BufferUtils.WriteUInt8(tempEnbBuf, ref Eindex, (byte)strLoggerrevstEventSuppMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempEnbBuf, ref Eindex, strLoggerrevstEventSuppMask.HexToByteArray());
            BufferUtils.WriteUInt8(tempEnbBuf, ref Eindex, (byte)strSwitchrevstEventSuppMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempEnbBuf, ref Eindex, strSwitchrevstEventSuppMask.HexToByteArray());
            

            mGlobalData.SupportedEventsConfig = new EventConfiguration();
            EventConfiguration supportedevents = null;
            // Unpack receives the whole 512-byte buffer; bytes past the four masks stay zero.
            EventConfiguration.Unpack(tempEnbBuf, 0, out supportedevents);

            mGlobalData.SupportedEventsConfig = supportedevents;

            // The enabled-event masks are built the same way as the supported ones, but from the
            // CnVEnb...Mask parameters and into a separate buffer.
            string strHANEnbEventEnabMask = "";
            string strWANEnbEventEnabMask = "";
            string strLoggerEnbEventEnabMask = "";
            string strSwitchEnbEventEnabMask = "";


            for (int i = 0; i < 8; i++)
            {
                strHANEnbEventEnabMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVEnbHANMask" + i].HexToByteArray().Reverse().ToArray());
                strWANEnbEventEnabMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVEnbWANMask" + i].HexToByteArray().Reverse().ToArray());
                strLoggerEnbEventEnabMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVEnbLogMask" + i].HexToByteArray().Reverse().ToArray());
                strSwitchEnbEventEnabMask += BufferUtils.ToHex(mGlobalData.mVarFileParametersdic["CnVEnbSwMask" + i].HexToByteArray().Reverse().ToArray());
            }

            byte[] tempbuf = new byte[512];
            int index = 0;

            BufferUtils.WriteUInt8(tempbuf, ref index, (byte)strHANEnbEventEnabMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempbuf, ref index, strHANEnbEventEnabMask.HexToByteArray());
            BufferUtils.WriteUInt8(tempbuf, ref index, (byte)strWANEnbEventEnabMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempbuf, ref index, strWANEnbEventEnabMask.HexToByteArray());
            BufferUtils.WriteUInt8(tempbuf, ref index, (byte)strLoggerEnbEventEnabMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempbuf, ref index, strLoggerEnbEventEnabMask.HexToByteArray());
            BufferUtils.WriteUInt8(tempbuf, ref index, (byte)strSwitchEnbEventEnabMask.HexToByteArray().Length);
            BufferUtils.WriteArray(tempbuf, ref index, strSwitchEnbEventEnabMask.HexToByteArray());


            mGlobalData.EnbaledEventsConfig = new EventConfiguration();
            EventConfiguration events = null;
            EventConfiguration.Unpack(tempbuf, 0, out events);

            mGlobalData.EnbaledEventsConfig = events;

            // With OMR selected, the three events named by the constants above are fully disabled
            // in both configurations. The loop walks the enabled list and uses the same index i in
            // the supported list, so both unpacked lists are taken to hold the same events in the
            // same order.
            if ((ZbCurrencyCode)cmbxcurrencycode.SelectedItem == ZbCurrencyCode.OMR)
            {
                for (int i = 0; i < mGlobalData.EnbaledEventsConfig.Events.Length; i++)
                {
                    if (mGlobalData.EnbaledEventsConfig.Events[i].EventCode == EventCodeMeterFraud ||
                        mGlobalData.EnbaledEventsConfig.Events[i].EventCode == EventCodeSfk ||
                        mGlobalData.EnbaledEventsConfig.Events[i].EventCode == EventCodeMfk
                        )
                    {
                        mGlobalData.SupportedEventsConfig.Events[i].LogEvent = false;
                        mGlobalData.SupportedEventsConfig.Events[i].NotifyHan = false;
                        mGlobalData.SupportedEventsConfig.Events[i].NotifyWan = false;
                        mGlobalData.SupportedEventsConfig.Events[i].DisconnectSupply = false;
                        mGlobalData.EnbaledEventsConfig.Events[i].NotifyWan = false;
                        mGlobalData.EnbaledEventsConfig.Events[i].NotifyHan = false;
                        mGlobalData.EnbaledEventsConfig.Events[i].LogEvent = false;
                        mGlobalData.EnbaledEventsConfig.Events[i].DisconnectSupply = false;
                    }
                }
            }

            // Add mode builds everything new; load mode keeps the configuration that
            // LoadConfigurationfromXMLFile already unpacked and adjusts it.
            if (!mGlobalData.IsOperationTypeLoad)
            {
                // MeterConfigDefaults is called before SetDefaultConfigurationValues.MtrConfig is
                // read as the default meter configuration; for product type 2, GasMeterSection is
                // then assigned again from the same MtrConfig.
                SetDefaultConfigurationValues.MeterConfigDefaults();
                mGlobalData.DefaultMeterConfig = SetDefaultConfigurationValues.MtrConfig;

                // These pound values cover the set-default case; when blnSetDefaultConfig is
                // false, they are overwritten below from the selected currency.
                mGlobalData.CurrConfig = new CurrencyConfiguration();
                mGlobalData.CurrConfig.CCode = ZbCurrencyCode.Pound;
                mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
                mGlobalData.CurrencyExponent = 2;
                if(mGlobalData.selectedproducttype ==2)
                   mGlobalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;

                // Without the default-config checkbox, a skeleton MeterConfiguration is built from
                // the tariff, scheme and currency combos. With it checked, MeterConfig is left as
                // it was and only DefaultMeterConfig carries values.
                if (!GlobalDataInfo.blnSetDefaultConfig)
                {
                    mGlobalData.MeterConfig = new MeterConfiguration(0);

                    mGlobalData.MeterConfig.TariffSection = new TariffSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.TariffSection.TariffInfo = new TariffInformation();

                    mGlobalData.MeterConfig.PriceSection = new PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.PriceSection.PriceInformation = new PriceInformation();
                    // The trailing digit and the currency code both come from the same currency
                    // combo, so price data follows the user's choice.
                    mGlobalData.MeterConfig.PriceSection.PriceInformation.TrailingDigit = (byte)CurrencyCommonLibrary.GetTrailingDigit((ZbCurrencyCode)cmbxcurrencycode.SelectedItem);
                    mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;

                    mGlobalData.CurrConfig = new CurrencyConfiguration();
                    mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                    // Currency mapping: OMR uses high symbol 'R', low symbol 'B' and exponent 3;
                    // Pound uses 0xFF and 'p' with exponent 2; any other code uses 0xFF and 'c'
                    // with exponent 2. The same mapping appears again in the load branch and in
                    // the currency-switch branch, so a change here needs matching edits there.
                    if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                    {
                        mGlobalData.CurrConfig.highsymbol = Convert.ToChar('R');
                        mGlobalData.CurrencyExponent = 3;
                    }
                    else
                    {
                        mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                        mGlobalData.CurrencyExponent = 2;
                    }

                    if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                    {
                        mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
                    }
                    else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                    {
                        mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('B');
                    }
                    else
                    {
                        mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
                    }

                    mGlobalData.MeterConfig.PrepaymentSection = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
                    mGlobalData.MeterConfig.PrepaymentSection.FcCalendar = new Calendar();
                    mGlobalData.MeterConfig.PrepaymentSection.FcDays = new FcDaysInformation();

                    mGlobalData.MeterConfig.FcDaySection = new FCSpecialDaySection(mGlobalData.ActivationTime,mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.FcDaySection.SpecialDays = new SpecialDaysInformation();
                    // The tariff type's SelectedValue is narrowed to a byte before the enum cast,
                    // so ids must fit in 0 to 255.
                    mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType = (ZbTariffType)(byte)Convert.ToInt32(cmbxTariffType.SelectedValue);

                    ZbTariffType TariffType = mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                    TariffSection TariffSection = mGlobalData.MeterConfig.TariffSection;

                    mGlobalData.MeterConfig.BillingSection = new BillingSection(mGlobalData.ActivationTime,mGlobalData.IssuerId);
                    // Import and ImportExport get an import scheme; only a non-Block scheme also
                    // needs the TOU calendar, the TOU day information and the TOU special-day
                    // section.
                    if ((TariffType == ZbTariffType.Import) || (TariffType == ZbTariffType.ImportExport))
                    {
                        TariffSection.ImportTariffScheme = new TariffScheme();
                        TariffSection.ImportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue);
                        if (TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                        {
                            TariffSection.TouCalendar = new Calendar();
                            TariffSection.TouDays = new TouDaysInformation();
                            mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }
                    }

                    // For ImportExport both blocks run, so when both schemes are non-Block the TOU
                    // objects are created twice, empty each time.
                    if ((TariffType == ZbTariffType.Export) || (TariffType == ZbTariffType.ImportExport))
                    {
                        TariffSection.ExportTariffScheme = new TariffScheme();
                        TariffSection.ExportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue);
                        if (TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                        {
                            TariffSection.TouCalendar = new Calendar();
                            TariffSection.TouDays = new TouDaysInformation();
                            mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }
                    }
                    mGlobalData.DefaultConfig = new NorriLiaMeters.Common.ConfigurationData.DefaultConfiguration();
                    // Only product type 2 gets a GasMeterSection; the CO2 and general sections are
                    // created for every product.
                    if (mGlobalData.selectedproducttype == 2)
                    {
                        mGlobalData.MeterConfig.GasMeterSection = new GasMeterSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    }

                    mGlobalData.MeterConfig.CO2Section = new CO2Section(mGlobalData.ActivationTime, mGlobalData.IssuerId);

                    mGlobalData.MeterConfig.GeneralSection = new GeneralSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                }

                // Both add paths reset the remaining sub-configurations to new empty objects,
                // whether or not defaults were chosen. Limit and power-time objects are created
                // only for product type 1; other types keep what they had.
                mGlobalData.PPConfig = new PProfileConfiguration();
                mGlobalData.DSTConfig = new DstConfiguration();
                mGlobalData.TimeSyncConfig = new TimeSyncConfiguration();
                mGlobalData.TimeSyncLogThConfig = new TimeSyncLogThresholdConfiguration();
                mGlobalData.EventsConfig = new EventConfiguration();
                mGlobalData.DemandLimitConfig = new DemandLimitConfiguration();
                if (mGlobalData.selectedproducttype == 1)
                {
                    mGlobalData.LimitsConfig = new LimitsConfiguration();
                    mGlobalData.PTimeConfig = new PTimeConfiguration();
                }
                mGlobalData.MpanMprnConfig = new MpanAndMpranConfiguration();
                mGlobalData.TimeZoneConfig = new TimeZoneConfiguration();
            }
            else
            {
                // In load mode the currency follows the loaded price section when there is one,
                // and the combo otherwise; configCurrencyCode keeps that loaded value.
                SetDefaultConfigurationValues.MeterConfigDefaults();
                mGlobalData.DefaultMeterConfig = SetDefaultConfigurationValues.MtrConfig;

                mGlobalData.CurrConfig = new CurrencyConfiguration();
                if (mGlobalData.MeterConfig.PriceSection != null)
                {
                    mGlobalData.CurrConfig.CCode = mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode;
                }
                else
                {
                    mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                }
                mGlobalData.configCurrencyCode = mGlobalData.CurrConfig.CCode; 
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    mGlobalData.CurrConfig.highsymbol = Convert.ToChar('R');
                    mGlobalData.CurrencyExponent = 3;
                }
                else
                {
                    mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                    mGlobalData.CurrencyExponent = 2;
                }

                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
                }
                else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('B');
                }
                else
                {
                    mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
                }
                if (mGlobalData.selectedproducttype == 2)
                    mGlobalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;

                // Without set-default, two separate adjustments may apply: a currency switch
                // rewrites only the price and currency data, and a changed tariff or charging
                // scheme rebuilds the whole skeleton.
                if (!GlobalDataInfo.blnSetDefaultConfig)
                {
                    // This branch is reached only with a non-null PriceSection: without one, CCode
                    // was just taken from the combo and cannot differ from it. PrepaymentSection
                    // must also exist, since its currency code is updated at the end of the
                    // branch.
                    if ((ZbCurrencyCode)cmbxcurrencycode.SelectedItem != mGlobalData.CurrConfig.CCode)
                    {
                        // The price matrices, tax information and standing charge survive the
                        // switch; only the currency code and trailing digit change, through a new
                        // PriceSection and a new PriceInformation.
                        PriceMatrix ImportPrice = mGlobalData.MeterConfig.PriceSection.ImportPrice;
                        PriceMatrix ExportPrice = mGlobalData.MeterConfig.PriceSection.ExportPrice;
                        TaxInformation Taxinfo = mGlobalData.MeterConfig.PriceSection.TaxInformation;
                        PriceInformation priceinf = mGlobalData.MeterConfig.PriceSection.PriceInformation;

                        // CurrConfig still holds the loaded currency at this point, so
                        // configCurrencyCode keeps the original code after the switch.
                        mGlobalData.configCurrencyCode = mGlobalData.CurrConfig.CCode; 
                        mGlobalData.MeterConfig.PriceSection = new PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.PriceSection.ImportPrice = ImportPrice;
                        mGlobalData.MeterConfig.PriceSection.ExportPrice = ExportPrice;
                        mGlobalData.MeterConfig.PriceSection.TaxInformation = Taxinfo;
                        mGlobalData.MeterConfig.PriceSection.PriceInformation = new PriceInformation();
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.TrailingDigit = (byte)CurrencyCommonLibrary.GetTrailingDigit((ZbCurrencyCode)cmbxcurrencycode.SelectedItem);
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.StandingCharge = priceinf.StandingCharge;

                        mGlobalData.CurrConfig = new CurrencyConfiguration();
                        mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                        if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                        {
                            mGlobalData.CurrConfig.highsymbol = Convert.ToChar('R');
                            mGlobalData.CurrencyExponent = 3;
                        }
                        else
                        {
                            mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                            mGlobalData.CurrencyExponent = 2;
                        }

                        if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                        {
                            mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('p');
                        }
                        else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                        {
                            mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('B');
                        }
                        else
                        {
                            mGlobalData.CurrConfig.lowsymbol = Convert.ToChar('c');
                        }

                        mGlobalData.MeterConfig.PrepaymentSection.PrepaymentConfiguration.CurrencyCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;
                    }
                    // The tariff-type and charging-scheme handlers set UpdatedOnLoad when the
                    // user's choice differs from the loaded file. The loaded MeterConfig is then
                    // discarded and rebuilt as in add mode, using the currency now chosen in the
                    // combo.
                    if (GlobalDataInfo.UpdatedOnLoad)
                    {

                        mGlobalData.MeterConfig = new MeterConfiguration(0);

                        mGlobalData.MeterConfig.TariffSection = new TariffSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.TariffSection.TariffInfo = new TariffInformation();

                        mGlobalData.MeterConfig.PriceSection = new PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.PriceSection.PriceInformation = new PriceInformation();
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.TrailingDigit = (byte)CurrencyCommonLibrary.GetTrailingDigit((ZbCurrencyCode)cmbxcurrencycode.SelectedItem);
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)cmbxcurrencycode.SelectedItem;

                        mGlobalData.MeterConfig.PrepaymentSection = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
                        mGlobalData.MeterConfig.PrepaymentSection.FcCalendar = new Calendar();
                        mGlobalData.MeterConfig.PrepaymentSection.FcDays = new FcDaysInformation();

                        mGlobalData.MeterConfig.FcDaySection = new FCSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.FcDaySection.SpecialDays = new SpecialDaysInformation();
                        mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType = (ZbTariffType)(byte)Convert.ToInt32(cmbxTariffType.SelectedValue);
                        ZbTariffType TariffType = mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                        TariffSection TariffSection = mGlobalData.MeterConfig.TariffSection;

                        mGlobalData.MeterConfig.BillingSection = new BillingSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        if ((TariffType == ZbTariffType.Import) || (TariffType == ZbTariffType.ImportExport))
                        {
                            TariffSection.ImportTariffScheme = new TariffScheme();
                            TariffSection.ImportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue);
                            if (TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                            {
                                TariffSection.TouCalendar = new Calendar();
                                TariffSection.TouDays = new TouDaysInformation();
                                mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                            }
                        }

                        if ((TariffType == ZbTariffType.Export) || (TariffType == ZbTariffType.ImportExport))
                        {
                            TariffSection.ExportTariffScheme = new TariffScheme();
                            TariffSection.ExportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue);
                            if (TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                            {
                                TariffSection.TouCalendar = new Calendar();
                                TariffSection.TouDays = new TouDaysInformation();
                                mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                            }
                        }

                        if (mGlobalData.selectedproducttype == 2)
                        {
                            mGlobalData.MeterConfig.GasMeterSection = new GasMeterSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        }

                        mGlobalData.MeterConfig.CO2Section = new CO2Section(mGlobalData.ActivationTime, mGlobalData.IssuerId);

                        mGlobalData.MeterConfig.GeneralSection = new GeneralSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    }
                }
            }

            // The key is rebuilt from the final selections, replacing the constructor's value, and
            // the filled mGlobalData is registered under it; btnOk_Click checks this same key for
            // duplicates.
            GlobalDataInfo.ProductInfoKey = mGlobalData.selectedproductname + "_" + mGlobalData.selectedproductversion;
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing both flags records that no add or load took place; FormClosing does the
            // same for any close other than OK.
            mGlobalData.IsOperationTypeLoad = false;
            mGlobalData.IsOperationTypeAdd = false;
            this.Close();
        }

        private void AddMeterForm_Load(object sender, EventArgs e)
        {
            // PopulateControls must run before InitializeControlValue, which searches mProductLst.
            PopulateControls();
            InitializeControlValue();
            btnSelectVarFile.Enabled = true;
            // With valid launch arguments, the var file and product come from the arguments, and
            // the file button is disabled so that choice cannot change; the GUI fill runs only if
            // the global fill succeeded. Otherwise the form shrinks and waits for a file.
            if (SetArguments.FISPATLaunchCorrectly)
            {
                int productId = ObjDataFilter.GetProductId(SetArguments.FPATProductName);

                if (FillVarFileGlobalData(SetArguments.FPATClemFileName,productId))                
                    FillVarFileGuiData(SetArguments.FPATClemFileName);

                
                btnSelectVarFile.Enabled = false;
            }
            else
                SetControlValues();
        }

        #region "DatabaseOperation"
        /// <summary>
        /// Each ComboBox gets DisplayMember and ValueMember before DataSource. mProductVersionLst
        /// is loaded before the product combo is bound, because binding can raise
        /// CmbxProductList_SelectedIndexChanged, which filters that list.
        /// </summary>
        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            mProductTypeLst = ObjDataFilter.GetGBSMProductTypeOptionsSuppported();
            mProductLst = ObjDataFilter.GetGBSMProductListSupported();
            mProductVersionLst = ObjDataFilter.GetGBSMProductVersionMasterData();

            CmbxMeterTypeList.DisplayMember = "PTypeDescription";
            CmbxMeterTypeList.ValueMember = "PTypeID";
            CmbxMeterTypeList.DataSource = mProductTypeLst;

            CmbxProductList.DisplayMember = "ProductName";
            CmbxProductList.ValueMember = "PId";

            CmbxProductList.DataSource = mProductLst;
            grpbxSelVarFile.Size = new Size(404, 50);
        }
        #endregion

        private void InitializeControlValue()
        {
            // Both selections come from the same product entry: its PId picks the product and its
            // PTypeId the meter type. First throws InvalidOperationException when mProductName is
            // not in the list.
            CmbxProductList.SelectedValue = mProductLst.First(p => p.ProductName == mProductName).PId;
            CmbxMeterTypeList.SelectedValue = mProductLst.First(p => p.ProductName == mProductName).PTypeId;
        }
               
        /// <summary>
        /// The starting state before a var file is chosen: tariff and currency groups hidden, OK
        /// disabled, and the default-config flag cleared.
        /// </summary>
        public void SetControlValues()
        {
            grpbxTariffSelections.Visible = false;
            grpbxCurrencyInfo.Visible = false;
            this.Size = new Size(404, 225);
            btnOk.Enabled = false;
            GlobalDataInfo.blnSetDefaultConfig = false;
        }

        private void CmbxMeterTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Meter types 3 and 4 hide the tariff and currency groups and disable OK; every other
            // type shows them and enables OK.
            if ((Convert.ToInt32(CmbxMeterTypeList.SelectedValue) == 3) || (Convert.ToInt32(CmbxMeterTypeList.SelectedValue) == 4))
            {
                grpbxTariffSelections.Visible = false;
                grpbxCurrencyInfo.Visible = false;
                this.Size = new Size(404, 295);
                btnOk.Enabled = false;
            }
            else
            {
                grpbxTariffSelections.Visible = true;
                grpbxCurrencyInfo.Visible = true;
                this.Size = new Size(404, 460);
                btnOk.Enabled = true;
            }

        }


        private void CmbxProductList_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbxVersionInfo.DisplayMember = "VersionNo";
            CmbxVersionInfo.ValueMember = "VersionRefNo";
            // Selecting a product lists only that product's versions; SelectedValue is cast
            // directly to int, so PId values must be ints.
            CmbxVersionInfo.DataSource = mProductVersionLst.Where(p => p.PId == (int)CmbxProductList.SelectedValue).ToList();
        }

        private void cmbxTariffType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tariff type ids 0, 1 and 2 show the import scheme only, the export scheme only, or
            // both; other ids leave the layout unchanged. For 1 the export controls move up into
            // the import row, and for 2 they move back below it.
            if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 0)
            {
                lblChargingSchexp.Visible = false;
                cmbxChargingSchemeExport.Visible = false;
                lblChargingSchimp.Visible = true;
                cmbxChargingSchemeImport.Visible = true;
                grpbxTariffSelections.Size = new Size(404, 100);
                this.Size = new Size(410, 450);
            }
            else if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 1)
            {


                lblChargingSchimp.Visible = false;
                cmbxChargingSchemeImport.Visible = false;
                lblChargingSchexp.Visible = true;
                cmbxChargingSchemeExport.Visible = true;
                grpbxTariffSelections.Size = new Size(404, 100);
                lblChargingSchexp.Location = new System.Drawing.Point(21, 59);
                cmbxChargingSchemeExport.Location = new System.Drawing.Point(175, 56);
                this.Size = new Size(410, 450);
            }
            else if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 2)
            {
                lblChargingSchexp.Visible = true;
                cmbxChargingSchemeExport.Visible = true;
                lblChargingSchimp.Visible = true;
                cmbxChargingSchemeImport.Visible = true;
                grpbxTariffSelections.Size = new Size(404, 125);
                lblChargingSchexp.Location = new System.Drawing.Point(21, 95);
                cmbxChargingSchemeExport.Location = new System.Drawing.Point(175,92);
                this.Size = new Size(410, 475);
            }
            // In load mode this handler both sets and clears UpdatedOnLoad, unlike the scheme
            // handlers, which only set it; it does not consult blnIsInitialLoad. A null
            // MeterConfig clears the flag.
            if (mGlobalData.IsOperationTypeLoad)
            {
                // The loaded tariff type's numeric value is compared with the combo's
                // SelectedValue, the tariff type id of the selected entry.
                if (mGlobalData.MeterConfig != null && (int)mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType != Convert.ToInt32(cmbxTariffType.SelectedValue))
                    GlobalDataInfo.UpdatedOnLoad = true;
                else
                    GlobalDataInfo.UpdatedOnLoad = false;
            }
            
        }

        private void cmbxMeterMode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A new DataFilter reloads the product list, so the file extensions come from the current
        /// master data.
        /// </summary>
        private void btnSelectVarFile_Click(object sender, EventArgs e)
        {
            ObjDataFilter = new DataFilter();
            List<ProductMst> productList = new List<ProductMst>(ObjDataFilter.GetGBSMProductListSupported());
            string filter = "";
           

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select Clem Variable File";
            dlg.Multiselect = false;
            string strfileExt = productList.First(p => p.ProductName == mProductName).FileType;
            // The filter comes from the product's FileType list: "1,2" builds "Variable File
            // (*.V1)|*.V1|Variable File (*.V2)|*.V2|", and the Substring below trims the trailing
            // pipe.
            for (int i = 0; i < strfileExt.Split(',').Count(); i++)
            {
                filter = filter+"Variable File (*.V" + strfileExt.Split(',')[i] + ")|*.V" + strfileExt.Split(',')[i] + "|";
            }
           
            filter = filter.Substring(0, filter.Length - 1);
            dlg.Filter = filter;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The product id is read with a direct cast, so the combo's value must be a boxed
                // Int32.
                var intproduct = (Int32)CmbxProductList.SelectedValue;

              
                // The global fill uses the full path, while the text box shows only the file name.
                if (FillVarFileGlobalData(dlg.FileName, intproduct))
                     FillVarFileGuiData(dlg.SafeFileName);

                // In load mode, a configuration whose currency exponent is 3 needs a clem whose
                // supported parameters include CnVCcyExp; otherwise an error is shown and the form
                // closes. This check runs even when the fill above returned false.
                if (mGlobalData.IsOperationTypeLoad)
                {
                    if (mGlobalData.CurrencyExponent == 3 && !mGlobalData.mVarFileParametersdic.ContainsKey("CnVCcyExp"))
                    {
                        System.Windows.Forms.MessageBox.Show("Currency selected in the Configuration is not compatible with CLEM.\r\nSelect appropriate CLEM.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        Close();
                    }
                }
            }
         }

         /// <summary>
         /// Fills the combos and layout from the var-file values already in mGlobalData, so
         /// FillVarFileGlobalData must have succeeded first. An empty file name or an unsupported
         /// version shows an error and returns before any combo changes.
         /// </summary>
         public void FillVarFileGuiData(string varFileName)
        {
            ckbxSetDefaultConfig.Visible = true;
            txtbxSelectVarFile.Text = varFileName;
            if (txtbxSelectVarFile.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please Select the Clem Variable File.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The version reference is the product id and the clem version joined as text, not
            // added: product 3 with version 12 gives "312", that is 312.
            int ver = Convert.ToInt32(string.Concat(CmbxProductList.SelectedValue, mGlobalData.CnvClemVersion));
            if (mProductVersionLst.FirstOrDefault(x => x.VersionRefNo == ver) != null)
            {
                CmbxVersionInfo.SelectedValue = ver;
                CmbxClemName.SelectedValue = ver;
            }
            else
            {
                MessageBox.Show("The selected Clem Variable File is not supported in ConfigView; Please Select the correct Clem Variable File.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxSelectVarFile.Text = String.Empty;
                return;
            }

            ObjDataFilter = new DataFilter();
            // CnVTarType is parsed as one hex byte and passed to the data filter to get the tariff
            // types this clem supports.
            byte tarifftype = byte.Parse(mGlobalData.mVarFileParametersdic["CnVTarType"], NumberStyles.HexNumber);
            ttmstlist = ObjDataFilter.GetGBSMTariffTypeSupported(tarifftype);
            cmbxTariffType.DisplayMember = "TTypeDescription";
            cmbxTariffType.ValueMember = "TTypeID";
            cmbxTariffType.DataSource = ttmstlist;
            cmbxTariffType.SelectedValue = cmbxTariffType.FindStringExact("Import");

            byte metermode = byte.Parse(mGlobalData.mVarFileParametersdic["CnVMtrMode"], NumberStyles.HexNumber);
            mmmstlist = ObjDataFilter.GetGBSMMeterModeSupported(metermode);

            Array ZbCurrencyCodeEnum = Enum.GetValues(typeof(ZbCurrencyCode));

            // For two-digit precision, every CurrencyExp3 member is removed from the list, matched
            // to ZbCurrencyCode by numeric value, so three-digit currencies are not offered. For
            // three-digit precision the full enum is listed.
            if (CurrencyExp == CurrencyExponents.PRECISION_TWO)
            {
                foreach (CurrencyExp3 codeToRemove in Enum.GetValues(typeof(CurrencyExp3)))
                {
                    var code = (ZbCurrencyCode)codeToRemove;
                    ZbCurrencyCodeEnum = ZbCurrencyCodeEnum.Cast<ZbCurrencyCode>().Where(v => v != code).ToArray();
                }
                cmbxcurrencycode.DataSource = ZbCurrencyCodeEnum;
            }
            else
            {
                cmbxcurrencycode.DataSource = Enum.GetValues(typeof(ZbCurrencyCode));
            }
            // Pound is the starting choice; IndexOf returns -1 when Pound is not in the list,
            // which leaves no selection.
            cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.Pound);
            // Indexing needs CnVChgType to decode to at least four bytes: the fourth byte selects
            // the supported import schemes and the third byte the export schemes.
            byte[] dd = mGlobalData.mVarFileParametersdic["CnVChgType"].HexToByteArray();
            byte cschargingtype = dd[3];
            csimstlist = ObjDataFilter.GetGBSMChargingSchSupported(cschargingtype);
            cmbxChargingSchemeImport.DisplayMember = "CSDescription";
            cmbxChargingSchemeImport.ValueMember = "CSID";
            cmbxChargingSchemeImport.DataSource = csimstlist;

            cschargingtype = dd[2];
            csemstlist = ObjDataFilter.GetGBSMChargingSchSupported(cschargingtype);
            cmbxChargingSchemeExport.DisplayMember = "CSDescription";
            cmbxChargingSchemeExport.ValueMember = "CSID";
            cmbxChargingSchemeExport.DataSource = csemstlist;

            grpbxSelVarFile.Size = new System.Drawing.Size(404, 120);
            LblVersionInfo.Visible = true;
            LblClemName.Visible = true;
            CmbxVersionInfo.Visible = true;
            txtbxClemName.Visible = true;

            // In load mode the combos are set to the loaded tariff type, currency and schemes
            // while blnIsInitialLoad is still true, so the scheme handlers do not mark the
            // configuration as changed. The checkbox is locked to the loaded default-config state.
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (GlobalDataInfo.blnSetDefaultConfig)
                {
                    ckbxSetDefaultConfig.Checked = true;
                }
                ckbxSetDefaultConfig.Enabled = false;
                cmbxTariffType.SelectedValue = (int)mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                cmbxcurrencycode.SelectedItem = mGlobalData.CurrConfig.CCode;
                if ((mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import) || (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport))
                {
                    cmbxChargingSchemeImport.SelectedValue = (int)mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType;
                }

                if ((mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export) || (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport))
                {
                    cmbxChargingSchemeExport.SelectedValue = (int)mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType;
                }
            }
            else
            {
                grpbxProductSelection.Enabled = true;
                grpbxTariffSelections.Enabled = true;
                grpbxCurrencyInfo.Enabled = true;
                ckbxSetDefaultConfig.Enabled = true;
            }
            grpbxTariffSelections.Visible = true;
            grpbxCurrencyInfo.Visible = true;
            // Tariff type 2 shows both scheme rows, so the form is taller.
            if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 2)
            {
                this.Size = new Size(404, 475);
            }
            else
            {
                this.Size = new Size(404, 450);
            }
            btnOk.Enabled = true;
            // From here on, scheme changes in load mode count as user edits.
            blnIsInitialLoad = false;
        }

        /// <summary>
         /// Fills the var file global data.
         /// </summary>
         /// <param name="varFileName">Name of the var file.</param>
         /// <returns>Returns Boolean value</returns>
         public bool FillVarFileGlobalData(string varFileName, int pID)
        {
            // The current mGlobalData is registered under the existing ProductInfoKey before any
            // of it changes.
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);
            varfile = varFileName;

            mGlobalData.clemvarfile =   Path.GetFileNameWithoutExtension(varFileName);
            mGlobalData.clemvarfileextension = Path.GetExtension(varFileName);

            ObjDataFilter = new DataFilter();
            // Hash information and the clem version are read before the parameter list, because
            // the version selects which parameters are supported.
            mGlobalData.HashInformation = CommonLibrary.ExtractVarHashinfoFromClemFile(varfile);
            mGlobalData.CnvClemVersion = CommonLibrary.ConvertHextoint(CommonLibrary.ExtractVarValueFromClemFile("CnVCLEMVer",varfile));
            // The dictionary is cleared before filling; a missing parameter below returns false
            // and leaves it holding only the values read so far.
            mGlobalData.mVarFileParametersdic.Clear();
            // The version is passed as "Version " plus the number, the same format stored in
            // selectedproductversion.
            varfileparameterlist = ObjDataFilter.GetSuppVarFileParameters(pID, "Version "+mGlobalData.CnvClemVersion);
            if (varfileparameterlist == null)
            {
                MessageBox.Show("Selected clem is not compatible with the software version.");
                return false;
            }

            List<string> parameternames = new List<string>(varfileparameterlist.Select(p => p.ParameterName));
            foreach (string s in parameternames)
            {
                string ParameterValue = CommonLibrary.ExtractVarValueFromClemFile(s, varfile);
                // A null or empty value for any supported parameter rejects the whole file.
                if ((ParameterValue == null)||(ParameterValue == ""))
                {
                    MessageBox.Show(string.Format("Parameter {0} not present in Clem Variable File, Please Select the correct Clem Variable File.", s), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add(s, ParameterValue);
            }
            // The clem name shown to the user is built from CLEM0Lo and CLEM0Hi, so both must be
            // among the supported parameters.
            txtbxClemName.Text = CommonLibrary.GetProgramNameString(
                mGlobalData.mVarFileParametersdic["CLEM0Lo"].ToString(), mGlobalData.mVarFileParametersdic["CLEM0Hi"].ToString());
            // Only whether CnVCcyExp has a value decides the precision, not what that value is.
            if (string.IsNullOrEmpty(CommonLibrary.ExtractVarValueFromClemFile("CnVCcyExp", varfile)))
            CurrencyExp = CurrencyExponents.PRECISION_TWO;
            else
                CurrencyExp = CurrencyExponents.PRECISION_THREE;
            mGlobalData.CurrencyExponent = (byte)CurrencyExp;
             // In load mode, product details come from the database by id and then the saved XML
             // is unpacked; a failed unpack aborts the whole var-file fill.
             if (mGlobalData.IsOperationTypeLoad)
             {
             // selectedproducttype is resolved through the product name before the XML is read,
             // because LoadConfigurationfromXMLFile uses it to decide what to store for the limit
             // objects.
             mGlobalData.selectedproducttype = ObjDataFilter.GetProductTypeId(ObjDataFilter.GetProductName(pID));
             mGlobalData.selectedproductname = ObjDataFilter.GetProductName(pID);
             mGlobalData.selectedproductversion = "Version " + mGlobalData.CnvClemVersion;
             mGlobalData.selectedproductclem = txtbxClemName.Text;
                if(! LoadConfigurationfromXMLFile(mGlobalData.LoadTariffFileName))
                    return false;



                // isbillingEnb is only ever set true here, and the check reads
                // MeterConfig.BillingSection.BillingPeriod from the loaded XML.
                if (!GlobalDataInfo.blnSetDefaultConfig)
                {
                    if (mGlobalData.MeterConfig.BillingSection.BillingPeriod.DisableBilling != true)
                    {
                        mGlobalData.isbillingEnb = true;
                        
                    }  
                    
                }
                    

                
               // The tariff type and schemes stored in the selected* fields come from the loaded
               // XML, not from the combos.
               mGlobalData.selectedtarifftype = (int)mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
               if ((mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import) || (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport))
               {
                   mGlobalData.selectedimpCScheme = (int)mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType;
               }

               if ((mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export) || (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport))
               {
                   mGlobalData.selectedexpCScheme = (int)mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType;
               }

               // Joined the same way as in FillVarFileGuiData: id 3 and version 12 give 312.
               mGlobalData.selectedversionrefno = Convert.ToInt32(pID.ToString()+ mGlobalData.CnvClemVersion.ToString());
             }

             return true;
        }

        /// <summary>
        /// The clem-name combo lists the version entries whose VersionRefNo equals the chosen
        /// version.
        /// </summary>
        private void CmbxVersionInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbxClemName.DisplayMember = "ClemName";
            CmbxClemName.ValueMember = "VersionRefNo";
            CmbxClemName.DataSource = mProductVersionLst.Where(p => p.VersionRefNo == Convert.ToInt32(CmbxVersionInfo.SelectedValue)).ToList();
        }

        private void CmbxClemName_SelectedValueChanged(object sender, EventArgs e)
        {
            // Setting DataSource raises this event again; the nested call is skipped, as the
            // framework's own DataSource setter does, so the rebinding does not recurse.
            if (blnInClemNameRebind)
                return;
            blnInClemNameRebind = true;
            CmbxClemName.DisplayMember = "ClemName";
            CmbxClemName.ValueMember = "VersionRefNo";
            CmbxClemName.DataSource = mProductVersionLst.Where(p => p.VersionRefNo == Convert.ToInt32(CmbxVersionInfo.SelectedValue)).ToList();
            blnInClemNameRebind = false;
        }
        /// <summary>
        /// True only while CmbxClemName_SelectedValueChanged is rebinding the combo.
        /// </summary>
        bool blnInClemNameRebind;

        /// <summary>
        /// Any close other than through OK, including the title-bar button, clears both operation
        /// flags, as btnCancel_Click does.
        /// </summary>
        private void AddMeterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                mGlobalData.IsOperationTypeLoad = false;
                mGlobalData.IsOperationTypeAdd = false;
            }
        }

        private void cmbxcurrencycode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's DataSource is an array of ZbCurrencyCode values with no ValueMember, so
            // SelectedValue is the enum value itself; its name is stored as a string.
            mGlobalData.SelectedCurrency = ((ZbCurrencyCode)cmbxcurrencycode.SelectedValue).ToString();
        }

        private void cmbxChargingSchemeImport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only load mode with a loaded import scheme is checked. The flag is set here and
            // never cleared, so choosing the original scheme again does not undo it.
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.MeterConfig != null)
                {
                    if (mGlobalData.MeterConfig.TariffSection.ImportTariffScheme != null)
                    {
                        // SelectedValue, the scheme id of the selected entry, is compared with the
                        // loaded scheme's numeric value. blnIsInitialLoad keeps the
                        // automatic selections made while FillVarFileGuiData fills the combos from
                        // counting as user edits.
                        if ((int)mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue) && !blnIsInitialLoad)
                            GlobalDataInfo.UpdatedOnLoad = true;
                    }
                }
            }
        }

        /// <summary>
        /// The export counterpart of the import handler, with the same blnIsInitialLoad guard and
        /// the same set-only behaviour.
        /// </summary>
        private void cmbxChargingSchemeExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.MeterConfig != null)
                {
                    if (mGlobalData.MeterConfig.TariffSection.ExportTariffScheme != null)
                    {
                        if ((int)mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue) && !blnIsInitialLoad)
                            GlobalDataInfo.UpdatedOnLoad = true;
                    }
                }
            }
        }
        /// <summary>
        /// Runs the whole chain without user clicks: fill the combos, select the product, read the
        /// var file, fill the GUI and commit through FillBtnOkGlobalData. It skips btnOk_Click's
        /// duplicate check, and the text box shows the full path vfile. Any exception is reported
        /// with its message only.
        /// </summary>
        public void LoadGlobalData(string vfile,string productName)
        {
            try
            {
                ObjDataFilter = new DataFilter();
                PopulateControls();
                InitializeControlValue();
                int productid = ObjDataFilter.GetProductId(productName);
                if (FillVarFileGlobalData(vfile, productid))
                {
                    FillVarFileGuiData(vfile);
                    FillBtnOkGlobalData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Checking the box locks the currency, tariff-type and import-scheme combos and resets
        /// them to the first tariff type, the first import scheme, and Pound or OMR according to
        /// the clem's precision. Unchecking unlocks them but applies the same resets. The export
        /// scheme combo is neither locked nor reset.
        /// </summary>
        private void ckbxSetDefaultConfig_CheckedChanged(object sender, EventArgs e)
        {
            GlobalDataInfo.blnSetDefaultConfig = ckbxSetDefaultConfig.Checked;
            cmbxcurrencycode.Enabled = cmbxTariffType.Enabled = cmbxChargingSchemeImport.Enabled = !ckbxSetDefaultConfig.Checked;
            cmbxTariffType.SelectedIndex = 0;
            cmbxChargingSchemeImport.SelectedIndex = 0;
            switch(CurrencyExp)
            {
                case CurrencyExponents.PRECISION_TWO:
                    cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.Pound);
                    break;
                case CurrencyExponents.PRECISION_THREE:
                    cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.OMR);
                    break;
                default:
                    cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.Pound);
                    break;
            }
        }
    }
}
