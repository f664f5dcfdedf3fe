/*
 * Lets the user pick a product's variable file, copies that file's limits and event masks into the
 * shared GlobalData object, and then builds either a new meter configuration or one loaded from an
 * XML tariff file. The constructors call InitialiseForm, which sets GlobalDataInfo.ProductInfoKey
 * and takes GlobalDataInfo.gGlobalData. Load binds the product lists and hides the tariff groups.
 * A variable file, chosen with the button or taken from the launch arguments, is handled in a
 * fixed order: FillVarFileGlobalData fills mVarFileParametersdic (and in load mode calls
 * LoadConfigurationfromXMLFile), FillVarFileGuiData sets the hardware type and combos, then the
 * layout handlers run. OK checks the currency and then calls FillBtnOkGlobalData, which registers
 * the result under ProductInfoKey. LoadGlobalData runs the same chain without a user.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.ConfigurationData;
using P2PSmartMetersMultiElement.Classes;
using VelriNex.GenricClass;
using ObteVan;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;
using NorriLia.Interpretation.ZSep;
using Spark.Extensions;

namespace P2PSmartMetersMultiElement.Forms
{
    public partial class AddMeterForm : Form
    {
        #region Members
        /// <summary>
        /// Stays true until FillVarFileGuiData finishes. While it is true, the charging-scheme
        /// handlers do not set UpdatedOnLoad, so filling the combos from a loaded configuration is
        /// not taken as a user edit.
        /// </summary>
        bool blnIsInitialLoad = true;
        /// <summary>
        /// mProductName is the product name given to the constructor and is matched
        /// case-insensitively against the product master list. varfile holds the last path passed
        /// to FillVarFileGlobalData, and every extraction call in that method reads from it.
        /// </summary>
        string mProductName, varfile;
        /// <summary>
        /// Created again in several methods before use, so no state on it is carried from one call
        /// to the next.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Set by FillVarFileGlobalData. It is PRECISION_TWO when the variable file has no
        /// CnVCcyExp value and PRECISION_THREE when it has one. It decides which currency codes the
        /// currency combo offers and which code the default-config checkbox selects.
        /// </summary>
        ConstantDeclaration.CurrencyExponents CurrencyExp;
        /// <summary>
        /// Product master data for CmbxProductList. InitializeControlValue and the file filter in
        /// btnSelectVarFile_Click both look up mProductName in it.
        /// </summary>
        List<ProductMst> mProductLst;
        List<ProductTypeMst> mProductTypeLst;
        /// <summary>
        /// Every version row for every product. The version and program-name combos are bound to
        /// filtered copies of it.
        /// </summary>
        List<ProductVersionMst> mProductVersionLst;
        /// <summary>
        /// Meter modes allowed by the variable file's CnVMtrMode mask. FillVarFileGuiData fills it.
        /// </summary>
        List<MeterModeMst> mmmstlist;
        /// <summary>
        /// Import charging schemes for the first element, taken from byte 3 of CnVChgType.
        /// csemstlist below uses byte 2 for export.
        /// </summary>
        List<ChargingSchemeMst> csimstlist;
        List<ChargingSchemeMst> csemstlist;
        /// <summary>
        /// Tariff types allowed by CnVTarType. The E2 and E3 lists use the CnVTarTypeE2 and
        /// CnVTarTypeE3 masks in the same way.
        /// </summary>
        List<TariffTypeMst> ttmstlist;
        List<TariffTypeMst> ttmstlistE2;
        List<TariffTypeMst> ttmstlistE3;
        /// <summary>
        /// Import charging schemes for the second and third elements, taken from byte 3 of
        /// CnVChgTypeE2 and CnVChgTypeE3.
        /// </summary>
        List<ChargingSchemeMst> csimstlistE2;
        List<ChargingSchemeMst> csimstlistE3;
        /// <summary>
        /// Names of the parameters the product and version require. Each one must have a non-empty
        /// value in the variable file, or FillVarFileGlobalData rejects the file.
        /// </summary>
        List<VarFileParameters> varfileparameterlist;
        /// <summary>
        /// The shared instance read from GlobalDataInfo.gGlobalData. All settings are written
        /// straight into it, so they reach the rest of the program even when the dialog is later
        /// cancelled, apart from the two operation flags that cancel clears.
        /// </summary>
        GlobalData mGlobalData;
        /// <summary>
        /// Launch arguments. When FISPATLaunchCorrectly is set, Load takes the product and variable
        /// file from here and disables the file button.
        /// </summary>
        LibraryCommandLineArguments SetArguments = Singleton<LibraryCommandLineArguments>.Instance;
        /// <summary>
        /// Currency of the loaded configuration, captured right after a variable file is accepted
        /// in load mode. btnOk_Click compares the combo's choice against it.
        /// </summary>
        ZbCurrencyCode LoadConfigCurrency;
        #endregion

        #region Constructor and Form Load
        /// <summary>
        /// Shared by both constructors. It builds the controls, stores the product name and sets
        /// the key to "name_version". For a version "Version 3" the key is "X_Version 3", and an
        /// empty version gives "X_". The load flag is checked first and the add flag second, so
        /// when both are set the title is "Add Meter". When neither is set, the designer's title
        /// stays.
        /// </summary>
        private void InitialiseForm(string productName, string productVersion)
        {
            InitializeComponent();
            mProductName = productName;
            GlobalDataInfo.ProductInfoKey = string.Format("{0}_{1}", productName, productVersion);
            mGlobalData = GlobalDataInfo.gGlobalData;
            if (mGlobalData.IsOperationTypeLoad)
                this.Text = "Load Configuration";
            if (mGlobalData.IsOperationTypeAdd)
                this.Text = "Add Meter";

        }

        /// <summary>
        /// Used when no tree node is available. The version part of ProductInfoKey is then empty
        /// until FillBtnOkGlobalData sets the full key.
        /// </summary>
        public AddMeterForm(string productName)
        {
            this.InitialiseForm(productName, string.Empty);
        }

        /// <summary>
        /// The node must belong to a TreeView, because the version is read from that tree's
        /// selected node while the product name comes from the node's own text.
        /// </summary>
        public AddMeterForm(TreeNode tn)
        {
            string productVersion = CommonLibrary.GetCurrentProductVersion(tn.TreeView.SelectedNode);
            this.InitialiseForm(tn.Text, productVersion);
        }

        /// <summary>
        /// Binds the product-type and product combos. DisplayMember and ValueMember are set before
        /// DataSource so the first selection already has the right value. Binding the product list
        /// raises its SelectedIndexChanged event, and that handler fills the version combo. The
        /// var-file group is shrunk to 50 pixels so the version and program rows stay hidden until
        /// FillVarFileGuiData sets it back to 120.
        /// </summary>
        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            mProductTypeLst = ObjDataFilter.GetGBSMProductTypeOptionsSuppported();
            mProductLst = ObjDataFilter.GetGBSMProductListSupported();
            mProductVersionLst = ObjDataFilter.GetGBSMProductVersionMasterData();

            this.CmbxMeterTypeList.DisplayMember = "PTypeDescription";
            this.CmbxMeterTypeList.ValueMember = "PTypeID";
            this.CmbxMeterTypeList.DataSource = mProductTypeLst;

            this.CmbxProductList.DisplayMember = "ProductName";
            this.CmbxProductList.ValueMember = "PId";
            this.CmbxProductList.DataSource = mProductLst;
            grpbxSelVarFile.Size = new Size(404, 50);
        }
        
        /// <summary>
        /// Selects the constructor's product and its type by matching names without regard to case.
        /// First throws InvalidOperationException when no product matches. Setting the product
        /// value raises CmbxProductList_SelectedIndexChanged again, which rebinds the versions for
        /// that product.
        /// </summary>
        private void InitializeControlValue()
        {
            this.CmbxProductList.SelectedValue = mProductLst.First(p => p.ProductName.ToUpper() == mProductName.ToUpper()).PId;
            this.CmbxMeterTypeList.SelectedValue = mProductLst.First(p => p.ProductName.ToUpper() == mProductName.ToUpper()).PTypeId;
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Checks the currency choice before committing. Each failed check shows a message and
        /// returns without setting DialogResult, so the dialog stays open. All other work is done
        /// by FillBtnOkGlobalData.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The compatibility check is skipped only when loading a configuration for the UK
                // variant with ZAR chosen. Otherwise, for Sprint215WithAux or the UK variant in
                // load mode, a loaded Euro or Pound configuration must keep Euro or Pound, and a
                // loaded AUD configuration must keep AUD. For example, a loaded Pound
                // configuration with AUD chosen is refused.
                if (!(mGlobalData.IsOperationTypeLoad && mGlobalData.isSprint211ForUK && (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem == ZbCurrencyCode.ZAR))
                {
                    if (mGlobalData.HardwareType == HardwareType.Sprint215WithAux || mGlobalData.isSprint211ForUK)
                    {
                        if (mGlobalData.IsOperationTypeLoad)
                        {
                            if (LoadConfigCurrency == ZbCurrencyCode.Euro || LoadConfigCurrency == ZbCurrencyCode.Pound)
                            {
                                if ((ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem != ZbCurrencyCode.Euro && (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem != ZbCurrencyCode.Pound)
                                {
                                    MessageBox.Show("Please Select the Compatible Currency [EURO / POUND]");
                                    return;
                                }
                            }
                            if (LoadConfigCurrency == ZbCurrencyCode.AUD)
                            {
                                if ((ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem != ZbCurrencyCode.AUD)
                                {
                                    MessageBox.Show("Please Select the Compatible Currency [AUD]");
                                    return;
                                }
                            }
                        }
                    }
                }
                // Applies in both add and load modes. It compares the selected index with the
                // position of AUD in the currency list.
                if (mGlobalData.HardwareType == HardwareType.Sprint215WithAux && this.cmbxcurrencycode.SelectedIndex == this.cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.AUD))
                {
                    MessageBox.Show("Currency AUD is not supported by this product", "Error",
                       MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // Uses the same "product_version" text that FillBtnOkGlobalData later uses as the
                // dictionary key, so a second meter with the same product and version is refused.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(CmbxProductList.Text + "_" + CmbxVersionInfo.Text))
                {
                    MessageBox.Show("Same Clem Variable file already added", "Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                FillBtnOkGlobalData();
            }
            catch (Exception ex)
            {
                // Any exception from validation or from FillBtnOkGlobalData, such as a missing
                // parameter key or a bad hex value, is shown with its stack trace as the text and
                // its message as the caption.
                MessageBox.Show(ex.StackTrace, ex.Message);
            }
        }

        /// <summary>
        /// Turns the form's choices and the parsed variable-file parameters into the GlobalData
        /// state and registers it under "product_version". It reads mVarFileParametersdic by fixed
        /// keys, so FillVarFileGlobalData and FillVarFileGuiData must have run first; a missing key
        /// throws KeyNotFoundException. Afterwards it either builds a new configuration or adjusts
        /// the one loaded from XML.
        /// </summary>
        private void FillBtnOkGlobalData()
        {
            ObjDataFilter = new DataFilter();
            int versionrefno = Convert.ToInt32(CmbxVersionInfo.SelectedValue);
            // Set before any parsing. When the form is shown modally, it closes with OK once the
            // click handler returns.
            this.DialogResult = DialogResult.OK;
            mGlobalData.IsMultiElement = this.chkbxismultielement.Checked;
            // Aux switch support is off only for Others and Premier211 hardware, and on for every
            // other HardwareType.
            if (mGlobalData.HardwareType == HardwareType.Others || mGlobalData.HardwareType == HardwareType.Premier211)
            { mGlobalData.IsAuxSwitchSupport = false; }
            else
            { mGlobalData.IsAuxSwitchSupport = true; }

            mGlobalData.selectedproducttype = Convert.ToInt32(CmbxMeterTypeList.SelectedValue);
            mGlobalData.selectedtarifftype = Convert.ToInt32(cmbxTariffType.SelectedValue);
            // An empty combo gives a null SelectedValue. Convert.ToInt32 also turns null into 0 on
            // the lines beside this one, so hidden or empty scheme combos are stored as 0.
            mGlobalData.selectedimpCScheme = cmbxChargingSchemeImport.SelectedValue == null ? 0 : Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue);
            mGlobalData.selectedexpCScheme = Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue);
            mGlobalData.selectedversionrefno = Convert.ToInt32(CmbxVersionInfo.SelectedValue);
            mGlobalData.selectedproductname = CmbxProductList.Text;
            mGlobalData.selectedproductversion = CmbxVersionInfo.Text;
            mGlobalData.selectedproductclem = txtbxClemName.Text;

            // Every limit is stored in the variable file as hex text. For example, "0C" parses to
            // 12 and "1F" to 31.
            System.Globalization.NumberStyles hexadecimal = System.Globalization.NumberStyles.HexNumber;
            //Assigning the Meter Operations Parameters from the parsed Parameters.
            mGlobalData.MaxTOU = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVCfgTierInTou"], hexadecimal);
            mGlobalData.MaxBlock = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVBlkInTier"], hexadecimal);
            mGlobalData.MaxTOU_Hybrid = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTierInHyb"], hexadecimal);
            // Reads the same CnVBlkInTier key as MaxBlock, so the two limits always have the same
            // value.
            mGlobalData.MaxBlock_Hybrid = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVBlkInTier"], hexadecimal);
            mGlobalData.MaxTOUSeason = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSeason"], hexadecimal);
            mGlobalData.MaxTOUDayProfile = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUDayTyp"], hexadecimal);
            mGlobalData.MaxTOUWeek = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUWeek"], hexadecimal);
            mGlobalData.MaxTOUSwPerDay = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSwtch"], hexadecimal);
            mGlobalData.MaxTotalTOUSw = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVMaxSwtchs"], hexadecimal);
            // A stored total of zero means the total is derived from the per-day limit. For
            // example, 8 switches per day times 4 day profiles gives 32.
            if (mGlobalData.MaxTotalTOUSw == 0)
            {
                mGlobalData.MaxTotalTOUSw = mGlobalData.MaxTOUSwPerDay * mGlobalData.MaxTOUDayProfile;
            }
            mGlobalData.MaxTOUSpDates = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTOUSpclDat"], hexadecimal);
            mGlobalData.MaxFCSeason = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCSeason"], hexadecimal);
            mGlobalData.MaxFCDayProfile = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCDayTyp"], hexadecimal);
            mGlobalData.MaxFCWeek = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCWeek"], hexadecimal);
            mGlobalData.MaxFCSwPerDay = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCSwtch"], hexadecimal);
            mGlobalData.MaxFCSpDates = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVFCSpclDat"], hexadecimal);
            mGlobalData.MaxDSTEntry = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVDSTEntry"], hexadecimal);
            mGlobalData.MaxLSParameters = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVlsParams"], hexadecimal);
            mGlobalData.MaxLSDiagnosticParameters = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVqpParams"], hexadecimal);
            mGlobalData.MaxNoofThreshold = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVMxThr"], hexadecimal);
            mGlobalData.MaxNoofPrices = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVTotPrc"], hexadecimal);
            mGlobalData.passwordLength = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVzPassWd"], hexadecimal);
            // To fill the Events Configuration
            string SupportedcnvmtrhanmskE2 = "";
            string SupportedcnvmtrwanmskE2 = "";
            string SupportedcnvmtrlogmskE2 = "";
            string SupportedcnvmtrswmskE2 = "";

            // Multi-element meters, other than MeterType 4, read the "E2"-suffixed Msk keys. All
            // other meters read the Mask keys without a suffix. In both cases 16 numbered values
            // per mask are joined, and the byte order of each value is reversed first, so bytes 01
            // 02 become 02 01.
            if (mGlobalData.IsMultiElement && mGlobalData.MeterType != 4)
            {
                for (int i = 0; i < 16; i++)
                {
                    SupportedcnvmtrhanmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgHANMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                    SupportedcnvmtrwanmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgWANMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                    SupportedcnvmtrlogmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgLogMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                    SupportedcnvmtrswmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgSwMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                }
            }
            else
            {
                for (int i = 0; i < 16; i++)
                {
                    SupportedcnvmtrhanmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgHANMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                    SupportedcnvmtrwanmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgWANMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                    SupportedcnvmtrlogmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgLogMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                    SupportedcnvmtrswmskE2 += mGlobalData.mVarFileParametersdic["CnVCfgSwMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                }
            }
            // Lays out the four joined masks as length-prefixed blocks in the order HAN, WAN, log
            // and switch, each a one-byte length followed by the bytes, because that is the buffer
            // EvtConfigurationMultiElement.Unpack reads from offset 0. The length is cast to byte,
            // so it wraps modulo 256.
            byte[] binData = new byte[512];
            Int32 bIndex2 = 0;
            binData.WriteUInt8(ref bIndex2, (byte)SupportedcnvmtrhanmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, SupportedcnvmtrhanmskE2.HexToByteArray());
            binData.WriteUInt8(ref bIndex2, (byte)SupportedcnvmtrwanmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, SupportedcnvmtrwanmskE2.HexToByteArray());
            binData.WriteUInt8(ref bIndex2, (byte)SupportedcnvmtrlogmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, SupportedcnvmtrlogmskE2.HexToByteArray());
            binData.WriteUInt8(ref bIndex2, (byte)SupportedcnvmtrswmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, SupportedcnvmtrswmskE2.HexToByteArray());
            mGlobalData.SupportedEventsConfig = new EvtConfigurationMultiElement();
            EvtConfigurationMultiElement nextSupported = null;
            // Unpack produces the object that is stored, so the instance created on the line
            // before is replaced.
            EvtConfigurationMultiElement.Unpack(binData, 0, out nextSupported);
            mGlobalData.SupportedEventsConfig = nextSupported;

            // To fill the Enabled Events Configuration
            string EnabledcnvmtrhanmskE2 = "";
            string EnabledcnvmtrwanmskE2 = "";
            string EnabledcnvmtrlogmskE2 = "";
            string EnabledcnvmtrswmskE2 = "";

            if (mGlobalData.IsMultiElement && mGlobalData.MeterType != 4)
            {
                for (int i = 0; i < 16; i++)
                {
                    EnabledcnvmtrhanmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbHANMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                    EnabledcnvmtrwanmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbWANMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                    EnabledcnvmtrlogmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbLogMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                    EnabledcnvmtrswmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbSwMsk" + i + "E2"].HexToByteArray().Reverse().ToArray().ToHex();
                }
            }
            else
            {
                for (int i = 0; i < 16; i++)
                {
                    EnabledcnvmtrhanmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbHANMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                    EnabledcnvmtrwanmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbWANMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                    EnabledcnvmtrlogmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbLogMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                    EnabledcnvmtrswmskE2 += mGlobalData.mVarFileParametersdic["CnVEnbSwMask" + i].HexToByteArray().Reverse().ToArray().ToHex();
                }
            }
            binData = new byte[512];
            bIndex2 = 0;
            binData.WriteUInt8(ref bIndex2, (byte)EnabledcnvmtrhanmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, EnabledcnvmtrhanmskE2.HexToByteArray());
            binData.WriteUInt8(ref bIndex2, (byte)EnabledcnvmtrwanmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, EnabledcnvmtrwanmskE2.HexToByteArray());
            binData.WriteUInt8(ref bIndex2, (byte)EnabledcnvmtrlogmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, EnabledcnvmtrlogmskE2.HexToByteArray());
            binData.WriteUInt8(ref bIndex2, (byte)EnabledcnvmtrswmskE2.HexToByteArray().Length); binData.WriteArray(ref bIndex2, EnabledcnvmtrswmskE2.HexToByteArray());
            mGlobalData.EnbaledEventsConfig = new EvtConfigurationMultiElement();
            EvtConfigurationMultiElement nextenabled = null;
            EvtConfigurationMultiElement.Unpack(binData, 0, out nextenabled);
            mGlobalData.EnbaledEventsConfig = nextenabled;

            // All four flags of these three events are cleared in both the supported and the
            // enabled sets, so later screens cannot offer them or turn them on.
            if (mGlobalData.HardwareType == HardwareType.Others) //For Non HAN products ; Events - 0xA2, 0xA3, 0xA4
            {
                mGlobalData.SupportedEventsConfig.Events[129].LogEvent = false;
                mGlobalData.SupportedEventsConfig.Events[129].NotifyHan = false;
                mGlobalData.SupportedEventsConfig.Events[129].NotifyWan = false;
                mGlobalData.SupportedEventsConfig.Events[129].DisconnectSupply = false;
                mGlobalData.SupportedEventsConfig.Events[130].LogEvent = false;
                mGlobalData.SupportedEventsConfig.Events[130].NotifyHan = false;
                mGlobalData.SupportedEventsConfig.Events[130].NotifyWan = false;
                mGlobalData.SupportedEventsConfig.Events[130].DisconnectSupply = false;
                mGlobalData.SupportedEventsConfig.Events[131].LogEvent = false;
                mGlobalData.SupportedEventsConfig.Events[131].NotifyHan = false;
                mGlobalData.SupportedEventsConfig.Events[131].NotifyWan = false;
                mGlobalData.SupportedEventsConfig.Events[131].DisconnectSupply = false;

                mGlobalData.EnbaledEventsConfig.Events[129].LogEvent = false;
                mGlobalData.EnbaledEventsConfig.Events[129].NotifyHan = false;
                mGlobalData.EnbaledEventsConfig.Events[129].NotifyWan = false;
                mGlobalData.EnbaledEventsConfig.Events[129].DisconnectSupply = false;
                mGlobalData.EnbaledEventsConfig.Events[130].LogEvent = false;
                mGlobalData.EnbaledEventsConfig.Events[130].NotifyHan = false;
                mGlobalData.EnbaledEventsConfig.Events[130].NotifyWan = false;
                mGlobalData.EnbaledEventsConfig.Events[130].DisconnectSupply = false;
                mGlobalData.EnbaledEventsConfig.Events[131].LogEvent = false;
                mGlobalData.EnbaledEventsConfig.Events[131].NotifyHan = false;
                mGlobalData.EnbaledEventsConfig.Events[131].NotifyWan = false;
                mGlobalData.EnbaledEventsConfig.Events[131].DisconnectSupply = false;

            }

            #region disable the events based on currency
            //disble 0xA6,0xA8,0xA7 events if currency is Rand
            if ((ZbCurrencyCode)cmbxcurrencycode.SelectedItem == ZbCurrencyCode.ZAR)
            {
                // Finds the matching events by EventCode in the enabled set and clears the same
                // index in the supported set as well. This relies on both sets being unpacked from
                // buffers of the same layout, so an event sits at the same index in both.
                for (int i = 0; i < mGlobalData.EnbaledEventsConfig.Events.Length; i++)
                {
                    if (mGlobalData.EnbaledEventsConfig.Events[i].EventCode == ZbEventCode.OverrideTariffScheduleCancelled ||
                        mGlobalData.EnbaledEventsConfig.Events[i].EventCode == ZbEventCode.OverrideTariffScheduleDeactivated ||
                        mGlobalData.EnbaledEventsConfig.Events[i].EventCode == ZbEventCode.OverrideTariffScheduleActivated)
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
            #endregion
            // Add mode builds a configuration from scratch. Load mode keeps the configuration read
            // from XML and rebuilds parts of it only when the currency or tariff choices changed.
            if (!mGlobalData.IsOperationTypeLoad)
            {
                #region Create new Configuration
                // Default values are prepared in both modes, and DefaultMeterConfig points at the
                // object they produce.
                SetDefaultConfigurationValues.MeterConfigDefaults();
                mGlobalData.DefaultMeterConfig = SetDefaultConfigurationValues.MtrConfig;

                // These starting values (AUD, 'c', exponent 2) are what remain when the
                // default-configuration box is ticked. Otherwise they are replaced below by values
                // for the chosen currency.
                mGlobalData.CurrConfig = new CurrencyConfiguration();
                mGlobalData.CurrConfig.CCode = ZbCurrencyCode.AUD;
                mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                mGlobalData.CurrConfig.lowsymbol = 'c';
                mGlobalData.CurrencyExponent = 2;
                // Product type 2 is the gas product, as the check in LoadConfigurationfromXMLFile
                // notes. Only gas products take the default gas meter section.
                if (mGlobalData.selectedproducttype == 2)
                {
                    mGlobalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
                }
                // A full configuration tree is built only when the user did not ask for the
                // default configuration.
                if (!GlobalDataInfo.blnSetDefaultConfig)
                {

                    mGlobalData.MeterConfig = new MeterConfiguration(0);
                    mGlobalData.MeterConfig.TariffSection = new TariffSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.TariffSection.TariffInfo = new TariffInformation();
                    
                    mGlobalData.MeterConfig.PriceSection = new PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.PriceSection.PriceInformation = new PriceInformation();
                    // The trailing digit and the currency code both come from the combo, so the
                    // price section always matches the selected currency.
                    mGlobalData.MeterConfig.PriceSection.PriceInformation.TrailingDigit = (byte)CurrencyCommonLibrary.GetTrailingDigit((ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem);
                    mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;

                    mGlobalData.CurrConfig = new CurrencyConfiguration();
                    mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;
                    // Currency mapping: ZAR gets high symbol 0x52, low symbol 'B' and exponent 3.
                    // Pound gets 0xFF, 'p' and 2. Every other code gets 0xFF, 'c' and 2.
                    if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.ZAR)
                    {
                        mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0x52);
                        mGlobalData.CurrencyExponent = 3;
                    }
                    else
                    {
                        mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                        mGlobalData.CurrencyExponent = 2;
                    }
                    if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                    {
                        mGlobalData.CurrConfig.lowsymbol = 'p';
                    }
                    else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.ZAR)
                    {
                        mGlobalData.CurrConfig.lowsymbol = 'B';
                    }
                    else
                    {
                        mGlobalData.CurrConfig.lowsymbol = 'c';
                    }

                    //Prepayment, Free Calendar and Free Day are only supported for Sprint 231 and ICredit
                    if (mGlobalData.HardwareType != HardwareType.Premier211)
                    {
                        // Premier211 gets no prepayment section, so code that reads
                        // PrepaymentSection must allow it to be null for that hardware.
                        mGlobalData.MeterConfig.PrepaymentSection = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
                        mGlobalData.MeterConfig.PrepaymentSection.FcCalendar = new Calendar();
                        mGlobalData.MeterConfig.PrepaymentSection.FcDays = new FcDaysInformation();
                    }

                    mGlobalData.MeterConfig.FcDaySection = new FCSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.FcDaySection.SpecialDays = new SpecialDaysInformation();

                    // The combo's value is narrowed to a byte before being cast to ZbTariffType.
                    mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType = (ZbTariffType)(byte)Convert.ToInt32(cmbxTariffType.SelectedValue);
                    ZbTariffType tt = mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                    TariffSection TouTariff = mGlobalData.MeterConfig.TariffSection;

                    mGlobalData.MeterConfig.BillingSection = new BillingSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    // Import and ImportExport get an import scheme. A scheme other than Block also
                    // needs a TOU calendar, TOU days and a TOU special-day section. When both
                    // import and export apply, the export block below creates these objects again,
                    // so the later instances are the ones kept.
                    if (tt == ZbTariffType.Import || tt == ZbTariffType.ImportExport)
                    {
                        TouTariff.ImportTariffScheme = new TariffScheme();
                        TouTariff.ImportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue);
                        if (TouTariff.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                        {
                            TouTariff.TouCalendar = new Calendar();
                            TouTariff.TouDays = new TouDaysInformation();

                            mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }
                    }
                    // Export and ImportExport get an export scheme, with the same TOU objects
                    // created when the scheme is not Block.
                    if (tt == ZbTariffType.Export || tt == ZbTariffType.ImportExport)
                    {
                        TouTariff.ExportTariffScheme = new TariffScheme();
                        TouTariff.ExportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue);
                        if (TouTariff.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                        {
                            TouTariff.TouCalendar = new Calendar();
                            TouTariff.TouDays = new TouDaysInformation();

                            mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }
                    }

                    // A second element adds its own import scheme from the E2 combo and the
                    // multi-element day table. This always creates a fresh calendar and
                    // special-day section, whatever scheme was chosen.
                    if (mGlobalData.IsMultiElement)
                    {
                        TouTariff.ImportTariffSchemeElement2 = new TariffScheme();
                        TouTariff.ImportTariffSchemeElement2.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImportE2.SelectedValue);
                        TouTariff.TouCalendar = new Calendar();
                        TouTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();

                        mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                    }

                    // MeterType 4 adds a third-element import scheme and keeps only the
                    // multi-element day table, so TouDays is set to null.
                    if (mGlobalData.MeterType == 4)
                    {
                        TouTariff.ImportTariffSchemeElement3 = new TariffScheme();
                        TouTariff.ImportTariffSchemeElement3.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImportE3.SelectedValue);
                        TouTariff.TouCalendar = new Calendar();
                        TouTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                        TouTariff.TouDays = null;

                        mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                    }

                    mGlobalData.DefaultConfig = new DefaultConfiguration();

                    // Only gas products get a gas meter section, while every product gets CO2 and
                    // general sections.
                    if (mGlobalData.selectedproducttype == 2)
                    {
                        mGlobalData.MeterConfig.GasMeterSection = new GasMeterSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    }
                    mGlobalData.MeterConfig.CO2Section = new CO2Section(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    mGlobalData.MeterConfig.GeneralSection = new GeneralSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);

                }
                // These configurations are created in add mode even when the default-configuration
                // box is ticked.
                mGlobalData.PPConfig = new PProfileConfiguration();
                mGlobalData.DSTConfig = new DstConfiguration();
                mGlobalData.TimeSyncConfig = new TimeSyncConfiguration();
                mGlobalData.TimeSyncLogThConfig = new TimeSyncLogThresholdConfiguration();
                mGlobalData.EventsConfig = new EvtConfigurationMultiElement();
                mGlobalData.DemandLimitConfig=new DemandLimitConfiguration();

                // Limits and power-time settings exist only for product type 1. In load mode they
                // come from LoadConfigurationfromXMLFile.
                if (mGlobalData.selectedproducttype == 1)
                {
                    mGlobalData.LimitsConfig = new LimitsConfiguration();
                    mGlobalData.PTimeConfig = new PTimeConfiguration();

                }
                //Set Default Value for Time Zone
                mGlobalData.TimeZoneConfig = new TimeZoneConfiguration();
                mGlobalData.BoostConfignSwitchStatusatPDD = new BoostConfigurationnSwitchStatusAtPDD();
                mGlobalData.MetroLEDConfig = new MetroLedConfiguration();
                mGlobalData.TimeCtrlParamconfig = new TimeControlParamConfiguration();
                mGlobalData.PasswordConfig = new SetPasswordConfiguration();
                mGlobalData.DispResConfig = new DisplayResolutionConfiguration();
                mGlobalData.ConfigDisplay = new ConfigDisplaySettings();
                #endregion
            }
            else
            {
                #region Load Configuration
                // Load mode starts from the currency of the loaded price section. The combo is
                // used only when the loaded configuration has no price section.
                SetDefaultConfigurationValues.MeterConfigDefaults();
                mGlobalData.DefaultMeterConfig = SetDefaultConfigurationValues.MtrConfig;
                //Set Default value for Currency
                mGlobalData.CurrConfig = new CurrencyConfiguration();
                if (mGlobalData.MeterConfig.PriceSection != null)
                {
                    mGlobalData.CurrConfig.CCode = mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode;
                }
                else
                {
                    mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;
                }
                mGlobalData.configCurrencyCode = mGlobalData.CurrConfig.CCode;
                // Same currency mapping as in add mode, applied here to the loaded currency.
                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.ZAR)
                {
                    mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0x52);
                    mGlobalData.CurrencyExponent = 3;
                }
                else
                {
                    mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                    mGlobalData.CurrencyExponent = 2;
                }

                if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    mGlobalData.CurrConfig.lowsymbol = 'p';
                }
                else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.ZAR)
                {
                    mGlobalData.CurrConfig.lowsymbol = 'B';
                }
                else
                {
                    mGlobalData.CurrConfig.lowsymbol = 'c';
                }

                if (mGlobalData.selectedproducttype == 2)
                {
                    mGlobalData.DefaultMeterConfig.GasMeterSection = SetDefaultConfigurationValues.MtrConfig.GasMeterSection;
                }
                if (!GlobalDataInfo.blnSetDefaultConfig)
                {
                    PriceMatrix tempImportR3 = null;
                    PriceMatrix tempExportR3 = null;
                    PriceMatrix tempImportR3Element2 = null;
                    TaxInformation tempTaxInfo = null;
                    // Runs when the user picked a currency other than the loaded one. This can
                    // happen only when a price section was loaded, because otherwise CCode was
                    // just copied from the combo and matches it. The price section is rebuilt with
                    // the import, export, second-element import prices and tax kept, but with new
                    // price information for the new currency.
                    if ((ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem != mGlobalData.CurrConfig.CCode)
                    {
                        tempImportR3 = mGlobalData.MeterConfig.PriceSection.ImportPrice;
                        tempExportR3 = mGlobalData.MeterConfig.PriceSection.ExportPrice;
                        tempImportR3Element2 = mGlobalData.MeterConfig.PriceSection.ImportPriceElement2;
                        tempTaxInfo = mGlobalData.MeterConfig.PriceSection.TaxInformation;
                        mGlobalData.configCurrencyCode = mGlobalData.CurrConfig.CCode;
                        mGlobalData.MeterConfig.PriceSection = new PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.PriceSection.ImportPrice = tempImportR3;
                        mGlobalData.MeterConfig.PriceSection.ExportPrice = tempExportR3;
                        mGlobalData.MeterConfig.PriceSection.ImportPriceElement2 = tempImportR3Element2;
                        mGlobalData.MeterConfig.PriceSection.TaxInformation = tempTaxInfo;
                        mGlobalData.MeterConfig.PriceSection.PriceInformation = new PriceInformation();
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.TrailingDigit = (byte)CurrencyCommonLibrary.GetTrailingDigit((ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem);
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;
                        mGlobalData.CurrConfig = new CurrencyConfiguration();
                        mGlobalData.CurrConfig.CCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;
                        if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.ZAR)
                        {
                            mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0x52);
                            mGlobalData.CurrencyExponent = 3;
                        }
                        else
                        {
                            mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
                            mGlobalData.CurrencyExponent = 2;
                        }

                        if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                        {
                            mGlobalData.CurrConfig.lowsymbol = 'p';
                        }
                        else if (mGlobalData.CurrConfig.CCode == ZbCurrencyCode.ZAR)
                        {
                            mGlobalData.CurrConfig.lowsymbol = 'B';
                        }
                        else
                        {
                            mGlobalData.CurrConfig.lowsymbol = 'c';
                        }
                        if (mGlobalData.HardwareType != HardwareType.Premier211)
                        {
                            // Assumes a loaded prepayment section for every hardware type except
                            // Premier211.
                            mGlobalData.MeterConfig.PrepaymentSection.PrepaymentConfiguration.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;
                        }
                    }
                    // UpdatedOnLoad is set by the tariff-type and charging-scheme handlers when
                    // the user changed the tariff layout. The loaded MeterConfig is then thrown
                    // away and rebuilt the same way as in add mode, which also replaces the price
                    // section rebuilt above. CurrConfig keeps the values set above.
                    if (GlobalDataInfo.UpdatedOnLoad)
                    {
                        mGlobalData.MeterConfig = new MeterConfiguration(0);
                        mGlobalData.MeterConfig.TariffSection = new TariffSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.TariffSection.TariffInfo = new TariffInformation();

                        mGlobalData.MeterConfig.PriceSection = new PriceSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.PriceSection.PriceInformation = new PriceInformation();
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.TrailingDigit = (byte)CurrencyCommonLibrary.GetTrailingDigit((ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem);
                        mGlobalData.MeterConfig.PriceSection.PriceInformation.CurrencyCode = (ZbCurrencyCode)this.cmbxcurrencycode.SelectedItem;

                        //Prepayment, Free Calendar and Free Day are only supported for Sprint 231 and ICredit
                        if (mGlobalData.HardwareType != HardwareType.Premier211)
                        {
                            mGlobalData.MeterConfig.PrepaymentSection = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig.PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
                            mGlobalData.MeterConfig.PrepaymentSection.FcCalendar = new Calendar();
                            mGlobalData.MeterConfig.PrepaymentSection.FcDays = new FcDaysInformation();
                        }

                        mGlobalData.MeterConfig.FcDaySection = new FCSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.FcDaySection.SpecialDays = new SpecialDaysInformation();

                        mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType = (ZbTariffType)(byte)Convert.ToInt32(cmbxTariffType.SelectedValue);
                        ZbTariffType tt = mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                        TariffSection TouTariff = mGlobalData.MeterConfig.TariffSection;

                        mGlobalData.MeterConfig.BillingSection = new BillingSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        if (tt == ZbTariffType.Import || tt == ZbTariffType.ImportExport)
                        {
                            TouTariff.ImportTariffScheme = new TariffScheme();
                            TouTariff.ImportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue);
                            if (TouTariff.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                            {
                                TouTariff.TouCalendar = new Calendar();
                                TouTariff.TouDays = new TouDaysInformation();

                                mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                            }
                        }
                        if (tt == ZbTariffType.Export || tt == ZbTariffType.ImportExport)
                        {
                            TouTariff.ExportTariffScheme = new TariffScheme();
                            TouTariff.ExportTariffScheme.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue);
                            if (TouTariff.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                            {
                                TouTariff.TouCalendar = new Calendar();
                                TouTariff.TouDays = new TouDaysInformation();

                                mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                            }
                        }

                        // Unlike the add-mode block, this one also clears TouDays, so a rebuilt
                        // multi-element configuration keeps only the multi-element day table.
                        if (mGlobalData.IsMultiElement)
                        {
                            TouTariff.ImportTariffSchemeElement2 = new TariffScheme();
                            TouTariff.ImportTariffSchemeElement2.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImportE2.SelectedValue);
                            TouTariff.TouCalendar = new Calendar();
                            TouTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                            TouTariff.TouDays = null;

                            mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }
                        if (mGlobalData.MeterType == 4)
                        {
                            TouTariff.ImportTariffSchemeElement3 = new TariffScheme();
                            TouTariff.ImportTariffSchemeElement3.ChargingSchemeType = (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImportE3.SelectedValue);
                            TouTariff.TouCalendar = new Calendar();
                            TouTariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
                            TouTariff.TouDays = null;

                            mGlobalData.MeterConfig.TouSpeicalDaySection = new TouSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                            mGlobalData.MeterConfig.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
                        }

                        if (mGlobalData.selectedproducttype == 2)
                        {
                            mGlobalData.MeterConfig.GasMeterSection = new GasMeterSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        }
                        mGlobalData.MeterConfig.CO2Section = new CO2Section(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                        mGlobalData.MeterConfig.GeneralSection = new GeneralSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                    }
                }
                #endregion
            }
            // Rebuilt from the names that were just chosen, so it matches the duplicate check in
            // btnOk_Click.
            GlobalDataInfo.ProductInfoKey = mGlobalData.selectedproductname + "_" + mGlobalData.selectedproductversion;
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears both operation flags and closes this dialog.
            mGlobalData.IsOperationTypeLoad = false;
            mGlobalData.IsOperationTypeAdd = false;
            this.Close();
        }

        /// <summary>
        /// Binds the lists, selects the constructor's product and collapses the form. With valid
        /// launch arguments the variable file loads at once, the layout handlers size the form, and
        /// the file button is disabled so the file cannot be changed.
        /// </summary>
        private void AddMeterForm_Load(object sender, EventArgs e)
        {
            PopulateControls();
            InitializeControlValue();
            SetControlValues();
            btnSelectVarFile.Enabled = true;
            // FISPAT Arguments 
            if (SetArguments.FISPATLaunchCorrectly)
            {
                // Looks the product up by the name given at launch, not by the combo, so the
                // launch product decides which parameters are required.
                int iPID = ObjDataFilter.GetProductId(SetArguments.FPATProductName);
                if (FillVarFileGlobalData(SetArguments.FPATClemFileName, iPID))
                {
                    FillVarFileGuiData(SetArguments.FPATClemFileName);
                    // The handlers are called directly in this order. The multi-element handler
                    // changes the height relative to its current value, and the tariff handler
                    // then sets an absolute size, so the tariff handler decides the final height.
                    chkbxismultielement_CheckedChanged(sender, e);
                    cmbxTariffType_SelectedIndexChanged(sender, e);
                }
                btnSelectVarFile.Enabled = false;
            }
            else
                SetControlValues();
        }

        /// <summary>
        /// Puts the form in its waiting state: the tariff and currency groups are hidden, the
        /// window is 404 by 225, and OK is disabled until a variable file is accepted. The
        /// default-configuration flag is also reset.
        /// </summary>
        public void SetControlValues()
        {
            grpbxTariffSelections.Visible = false;
            grpbxTariffSelectionsE2.Visible = false;
            grpbxCurrencyInfo.Visible = false;
            grpbxTariffSelectionsE3.Visible = false;
            this.Size = new Size(404, 225);
            btnOk.Enabled = false;
            GlobalDataInfo.blnSetDefaultConfig = false;
        }

        private void CmbxMeterTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Binds the versions of the selected product. Binding the data source raises
        /// CmbxVersionInfo_SelectedIndexChanged, which binds the program-name combo. The list is
        /// filtered a second time to read the first version number, so a product with no versions
        /// throws when date[0] is read.
        /// </summary>
        private void CmbxProductList_SelectedIndexChanged(object sender, EventArgs e)
        {

            this.CmbxVersionInfo.DisplayMember = "VersionNo";
            this.CmbxVersionInfo.ValueMember = "VersionRefNo";
            this.CmbxVersionInfo.DataSource = mProductVersionLst.Where(p => p.PId == (int)CmbxProductList.SelectedValue).ToList();
            List<string> date = mProductVersionLst.Where(p => p.PId == (int)CmbxProductList.SelectedValue).Select(p => p.VersionNo).ToList();
            this.CmbxVersionInfo.Text = date[0].ToString();
        }

        /// <summary>
        /// Shows the charging-scheme rows that the tariff type needs and resizes the window. Value
        /// 0 shows import only, value 1 shows export only with the export row moved up to the
        /// import row's place, and value 2 shows both. The heights are absolute: 475 or 500
        /// normally, plus room for the second element (570 or 595) or for MeterType 4 (680 or 720).
        /// </summary>
        private void cmbxTariffType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Variable files having Multiple Element Present are needed to show the Multi-Element checkbox visible
            chkbxismultielement.Visible = true;
            if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 0)
            {
                lblChargingSchexp.Visible = false;
                cmbxChargingSchemeExport.Visible = false;
                lblChargingSchimp.Visible = true;
                cmbxChargingSchemeImport.Visible = true;
                grpbxTariffSelections.Size = new Size(350, 129);
                this.Size = new Size(365, 475);
                //Changing size for adding Multi-Element checkbox
                chkbxismultielement.Location = new System.Drawing.Point(23, 95);
                // MeterType 4 is tested first, so its taller window applies whether or not the
                // multi-element box is checked.
                if (mGlobalData.MeterType == 4)
                {
                    this.Size = new Size(365, 680);
                }
                else if (chkbxismultielement.Checked)
                {
                    this.Size = new Size(365, 570);
                }
            }
            else if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 1)
            {
                lblChargingSchimp.Visible = false;
                cmbxChargingSchemeImport.Visible = false;
                lblChargingSchexp.Visible = true;
                cmbxChargingSchemeExport.Visible = true;
                lblChargingSchexp.Location = new System.Drawing.Point(20, 59);
                cmbxChargingSchemeExport.Location = new System.Drawing.Point(175, 56);
                grpbxTariffSelections.Size = new Size(350, 129);
                this.Size = new Size(365, 475);
                //Changing size for adding Multi-Element checkbox
                chkbxismultielement.Location = new System.Drawing.Point(23, 95);
                if (mGlobalData.MeterType == 4)
                {
                    this.Size = new Size(365, 680);
                }
                else if (chkbxismultielement.Checked)
                {
                    this.Size = new Size(365, 570);
                }
            }
            else if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 2)
            {
                lblChargingSchexp.Visible = true;
                cmbxChargingSchemeExport.Visible = true;
                lblChargingSchimp.Visible = true;
                cmbxChargingSchemeImport.Visible = true;
                grpbxTariffSelections.Size = new Size(350, 154);
                lblChargingSchexp.Location = new System.Drawing.Point(20, 95);
                cmbxChargingSchemeExport.Location = new System.Drawing.Point(175, 92);
                this.Size = new Size(365, 500);
                chkbxismultielement.Location = new System.Drawing.Point(23, 126);
                // For value 2 the height is first set for a checked multi-element box, then
                // replaced by the MeterType 4 height when that applies. For example, MeterType 4
                // ends at 720 even when the box is checked.
                if (chkbxismultielement.Checked)
                {
                    this.Size = new Size(365, 595);
                }
                if (mGlobalData.MeterType == 4)
                {
                    this.Size = new Size(365, 720);
                }
                else if (chkbxismultielement.Checked)
                {
                    this.Size = new Size(365, 595);
                }
            }
            // In load mode, any difference between the loaded tariff type and the combo sets
            // UpdatedOnLoad, and a match clears it. This is the only handler here that sets the
            // flag back to false, and it runs during the initial fill as well.
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.MeterConfig != null && ((int)mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType != (byte)(int)cmbxTariffType.SelectedValue))
                    GlobalDataInfo.UpdatedOnLoad = true;
                else
                    GlobalDataInfo.UpdatedOnLoad = false;
            }
        }

        private void cmbxMeterMode_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the XML tariff file named in LoadTariffFileName into the GlobalData sections.
        /// Constructing the reader is followed by checks of mGlobalData.Iscorrectxml and
        /// mGlobalData.mXmlFileDatadic. A wrong file closes the form and returns false. An
        /// exception is logged and returns false, which makes FillVarFileGlobalData reject the
        /// variable file.
        /// </summary>
        public bool LoadConfigurationfromXMLFile(string tariff_file)
        {
            try
            {
                ReadXmlConfigurationData objreadLegacyFile = new ReadXmlConfigurationData(tariff_file);
                if (!mGlobalData.Iscorrectxml)
                {
                    MessageBox.Show("Please Select relevent product XML File.", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.Close();
                    return false;
                }
                byte[] binData = null;
                Byte[] wordValue = new Byte[16];
                // Scalar limit and power-time values are gathered in these local objects and
                // assigned once at the end, based on the product type.
                LimitsConfiguration alarmsDefination = new LimitsConfiguration();
                PTimeConfiguration powerdata = new PTimeConfiguration();
                mGlobalData.BoostConfignSwitchStatusatPDD = new BoostConfigurationnSwitchStatusAtPDD();
                mGlobalData.RCRFileList = new List<string>();
                // Keys starting with the RCR prefix become "address hex" lines. The address is the
                // text after the first underscore, and a six-character address is zero-padded to
                // eight. For example, "CnVRCRBufAddr_123456" gives "00123456" followed by the
                // value's hex.
                foreach (KeyValuePair<string, byte[]> xmlpair in mGlobalData.mXmlFileDatadic)
                {
                    if (xmlpair.Key.Contains("CnVRCRBufAddr_"))
                    {
                        binData = xmlpair.Value;
                        string RCRLabel = xmlpair.Key;
                        int rcrindex = RCRLabel.IndexOf("_");
                        string rcraddress = RCRLabel.Substring(rcrindex + 1, RCRLabel.Length - (rcrindex + 1));
                        if (rcraddress.Length == 6)
                        {
                            rcraddress = rcraddress.PadLeft(8, '0').ToString();
                        }
                        mGlobalData.RCRFileList.Add(rcraddress + " " + binData.ToHex());
                    }
                    else
                        switch (xmlpair.Key)
                        {
                            // The main buffer replaces MeterConfig as a whole. The CnVPayGSec and
                            // CnVFCSpclDtSec cases write into MeterConfig, so it must already
                            // exist when those keys are reached.
                            case "CnVBufAddr":
                                binData = xmlpair.Value;
                                MeterConfiguration tempconfig = null;
                                MeterConfiguration.Unpack(binData, 0, out tempconfig);
                                mGlobalData.MeterConfig = tempconfig;
                                break;
                            case "CnVlsBuf":
                                binData = xmlpair.Value;
                                PProfileConfiguration newPPconfig = null;
                                PProfileConfiguration.Unpack(binData, 0, out newPPconfig);
                                // When a profile configuration already exists, only profile type 0
                                // is taken from the new buffer and the other profile types are
                                // kept.
                                if (mGlobalData.PPConfig != null)
                                {
                                    mGlobalData.PPConfig.ProfileTypes[0] = newPPconfig.ProfileTypes[0];
                                }
                                else
                                {
                                    mGlobalData.PPConfig = newPPconfig;
                                }
                                break;
                            case "CnVDSTBuf":
                                binData = xmlpair.Value;
                                DstConfiguration dstdata = null;
                                DstConfiguration.Unpack(binData, 0, out dstdata);
                                mGlobalData.DSTConfig = dstdata;
                                break;
                            case "CnVTimSynArr":
                                binData = xmlpair.Value;
                                TimeSyncConfiguration timSyncData = null;
                                TimeSyncConfiguration.Unpack(binData, 0, out timSyncData);
                                mGlobalData.TimeSyncConfig = timSyncData;
                                break;
                            case "CnVaTmSyncEvtThd":
                                binData = xmlpair.Value;
                                TimeSyncLogThresholdConfiguration timSyncLogdata = null;
                                TimeSyncLogThresholdConfiguration.Unpack(binData, 0, out timSyncLogdata);
                                mGlobalData.TimeSyncLogThConfig = timSyncLogdata;
                                break;
                            case "CnVTimeZone":
                                binData = xmlpair.Value;
                                TimeZoneConfiguration timeZone = null;
                                TimeZoneConfiguration.Unpack(binData, 0, out timeZone);
                                mGlobalData.TimeZoneConfig = timeZone;
                                break;
                            case "CnVaDmLmtCfg":
                                binData = xmlpair.Value;
                                DemandLimitConfiguration demandLimit = null;
                                DemandLimitConfiguration.Unpack(binData, 0, out demandLimit);
                                mGlobalData.DemandLimitConfig = demandLimit;
                                break;
                            case "CnVCcyChar":
                                binData = xmlpair.Value;
                                CurrencyConfiguration currConfig2 = null;
                                CurrencyConfiguration.Unpack(binData, 0, out currConfig2);
                                mGlobalData.CurrConfig = currConfig2;
                                break;
                            // The currency exponent is a single byte at offset 0, for example 3
                            // for the three-decimal currency.
                            case "CnVCcyExp":
                                wordValue = xmlpair.Value;
                                mGlobalData.CurrencyExponent = BufferUtils.ReadUInt8(wordValue, 0);
                                break;
                            case "CnVLogMask":
                                binData = xmlpair.Value;
                                EvtConfigurationMultiElement eventData = null;
                                EvtConfigurationMultiElement.Unpack(binData, 0, out eventData);
                                mGlobalData.EventsConfig = eventData;
                                break;
                            // The 16-bit limits are read little-endian from offset 0, so bytes 10
                            // 27 give 10000.
                            case "CnViHiVlLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.highvoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViHiVlLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.highvoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViLoVlLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViLoVlLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.lowvoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViNoVlLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.novoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViNoVlLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.novoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViCTRLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.currentrevoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViCTRLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.currentrevrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnVaSftyLmtThd1":
                                wordValue = xmlpair.Value;
                                alarmsDefination.reconnectloadlimit = BufferUtils.ReadUInt32(wordValue, 0);
                                break;

                            case "CnViHiVOcc":
                                wordValue = xmlpair.Value;
                                powerdata.highvoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViLoVOcc":
                                wordValue = xmlpair.Value;
                                powerdata.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSwlVOcc":
                                wordValue = xmlpair.Value;
                                powerdata.swelloccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSagVOcc":
                                wordValue = xmlpair.Value;
                                powerdata.sagoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViNrmlVOcc":
                                wordValue = xmlpair.Value;
                                powerdata.normalvoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViNoVOcc":
                                wordValue = xmlpair.Value;
                                powerdata.novoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViCTROcc":
                                wordValue = xmlpair.Value;
                                powerdata.currentrevoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViHiVRes":
                                wordValue = xmlpair.Value;
                                powerdata.highvoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViLoVRes":
                                wordValue = xmlpair.Value;
                                powerdata.lowvoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSwlVRes":
                                wordValue = xmlpair.Value;
                                powerdata.swellrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSagVRes":
                                wordValue = xmlpair.Value;
                                powerdata.sagrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViNoVRes":
                                wordValue = xmlpair.Value;
                                powerdata.novoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViNrmlVRes":
                                wordValue = xmlpair.Value;
                                powerdata.normalvoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViCTRRes":
                                wordValue = xmlpair.Value;
                                powerdata.currentrevrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnVaSftyLmtATm":
                                wordValue = xmlpair.Value;
                                powerdata.activetime = BufferUtils.ReadUInt32(wordValue, 0);
                                break;
                            case "CnVaSftyLmtPTm1":
                                wordValue = xmlpair.Value;
                                powerdata.persistencetime = BufferUtils.ReadUInt32(wordValue, 0);
                                break;
                            case "CnVPayGSec":
                                binData = xmlpair.Value;
                                // Both section payloads are unpacked from offset 1, so the first
                                // byte of each value is skipped.
                                Int32 bindex2 = 0x01;
                                PrepaymentSection prepaydata2 = new PrepaymentSection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                ((AConfigSection)prepaydata2).UnpackSection(binData, ref bindex2);
                                mGlobalData.MeterConfig.PrepaymentSection = prepaydata2;
                                break;
                            case "CnVFCSpclDtSec":
                                binData = xmlpair.Value;
                                Int32 bindex4 = 0x01;
                                FCSpecialDaySection fcspeciadaydata = new FCSpecialDaySection(mGlobalData.ActivationTime, mGlobalData.IssuerId);
                                ((AConfigSection)fcspeciadaydata).UnpackSection(binData, ref bindex4);
                                mGlobalData.MeterConfig.FcDaySection = fcspeciadaydata;
                                break;
                            case "CnViSagVLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.sagoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSagVLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.sagrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSwlVLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.swelloccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSwlVLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.swellrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViAvgHiVLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.avghighvoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViAvgHiVLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.avghighvoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViAvgLoVLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.avglowvoltoccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViAvgLoVLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.avglowvoltrestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViSw2BstCnt":
                                binData = xmlpair.Value;
                                uint tempboostcount = 0;
                                BoostConfigurationnSwitchStatusAtPDD.UnPack(binData, 0, out tempboostcount);
                                mGlobalData.BoostConfignSwitchStatusatPDD.boostcount = tempboostcount;
                                break;
                            case "CnViSw2BstDur":
                                binData = xmlpair.Value;
                                uint tempboostduration = 0;
                                BoostnDiversityConfiguration.UnPack(binData, 0, out tempboostduration);
                                mGlobalData.BoostConfignSwitchStatusatPDD.boostduration = tempboostduration;
                                break;
                            case "CnViSDVLmt":
                                binData = xmlpair.Value;
                                uint tempdiversityperiod = 0;
                                BoostnDiversityConfiguration.UnPack(binData, 0, out tempdiversityperiod);
                                mGlobalData.BoostConfignSwitchStatusatPDD.diversityperiod = tempdiversityperiod;
                                break;
                            // Only the feature bitmask is taken from the temporary object. Its
                            // other members are not copied into GlobalData.
                            case "CnVSoCfgBits":
                                binData = xmlpair.Value;
                                BoostConfigurationnSwitchStatusAtPDD tempfeaturecfgbitmask = new BoostConfigurationnSwitchStatusAtPDD();
                                tempfeaturecfgbitmask.featurecfgbitmask = new BoostConfigurationnSwitchStatusAtPDD.featureConfigBitmask();
                                mGlobalData.BoostConfignSwitchStatusatPDD.featurecfgbitmask = BoostConfigurationnSwitchStatusAtPDD.featureConfigBitmask.UnPack(binData, tempfeaturecfgbitmask.featurecfgbitmask);
                                break;
                            case "CnViOCurLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.ovrCurrOccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViOCurLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.ovrCurrRestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViOTempLim":
                                wordValue = xmlpair.Value;
                                alarmsDefination.ovrTempOccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViOTempLimR":
                                wordValue = xmlpair.Value;
                                alarmsDefination.ovrTempRestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViOCurOcc":
                                wordValue = xmlpair.Value;
                                powerdata.ovrCurrOccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViOCurRes":
                                wordValue = xmlpair.Value;
                                powerdata.ovrCurrRestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViOTempOcc":
                                wordValue = xmlpair.Value;
                                powerdata.ovrTempOccurrence = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnViOTempRes":
                                wordValue = xmlpair.Value;
                                powerdata.ovrTempRestoration = BufferUtils.ReadUInt16_LE(wordValue, 0);
                                break;
                            case "CnVaMetroLEDCfg":
                                binData = xmlpair.Value;
                                MetroLedConfiguration tempmetroled = null;
                                MetroLedConfiguration.Unpack(binData, 0, out tempmetroled);
                                mGlobalData.MetroLEDConfig = tempmetroled;
                                break;
                            case "CnVaMeterTime":
                                binData = xmlpair.Value;
                                TimeControlParamConfiguration tmctrlparamconfig = null;
                                TimeControlParamConfiguration.Unpack(binData, 0, out tmctrlparamconfig);
                                mGlobalData.TimeCtrlParamconfig = tmctrlparamconfig;
                                break;
                            case "CnVqpBuf":
                                binData = xmlpair.Value;
                                PProfileConfiguration PPconfig = null;
                                // The diagnostic buffer is combined with the current PPConfig, so
                                // the result depends on whether CnVlsBuf was handled earlier in
                                // the dictionary's enumeration.
                                PProfileConfiguration.UnpackDiagnostic(binData, 0, out PPconfig, mGlobalData.PPConfig);
                                mGlobalData.PPConfig = PPconfig;
                                break;
                            case "CnVaPassWd":
                                binData = xmlpair.Value;
                                SetPasswordConfiguration pswdConfig = null;
                                SetPasswordConfiguration.Unpack(binData, 0, out pswdConfig);
                                mGlobalData.PasswordConfig = pswdConfig;
                                break;
                            case "CnVadsDispRes":
                                binData = xmlpair.Value;
                                DisplayResolutionConfiguration dispresconfig = null;
                                DisplayResolutionConfiguration.Unpack(binData, 0, out dispresconfig);
                                mGlobalData.DispResConfig = dispresconfig;
                                break;
                            case "CnVDispList":
                                binData = xmlpair.Value;
                                ConfigDisplaySettings display = null;
                                ConfigDisplaySettings.DiplayCodeUnpack(binData, 0, out display);
                                mGlobalData.ConfigDisplay = display;
                                break;
                        }
                }
                // Gas products keep no limit or power-time settings. Product type 1 takes the
                // values gathered above, and any other product type leaves the existing values as
                // they were.
                if (mGlobalData.selectedproducttype == 2) //Gas
                {
                    alarmsDefination = null;
                    powerdata = null;
                    mGlobalData.LimitsConfig = alarmsDefination;
                    mGlobalData.PTimeConfig = powerdata;
                }
                if (mGlobalData.selectedproducttype == 1)
                {
                    mGlobalData.LimitsConfig = alarmsDefination;
                    mGlobalData.PTimeConfig = powerdata;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "LoadConfigurationfromXMLFile - On Exe: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Asks for a variable file of one of the current product's extensions, checks it against
        /// the loaded tariff file in load mode, and then runs the same fill chain as Load. The
        /// filter has one entry per comma-separated FileType value. For example, "43,3A" gives
        /// "Variable File (*.V43)|*.V43|Variable File (*.V3A)|*.V3A" once the trailing bar is
        /// removed.
        /// </summary>
        private void btnSelectVarFile_Click(object sender, EventArgs e)
        {
            ObjDataFilter = new DataFilter();
            List<ProductMst> ProdList = new List<ProductMst>(ObjDataFilter.GetGBSMProductListSupported());
            string filter = "";
            bool isincorrectProductVarFile = false;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "Select Clem Variable File";
            openFileDialog1.Multiselect = false;
            string ProductfileType = ProdList.First(p => p.ProductName.ToUpper() == mProductName.ToUpper()).FileType;
            for (int i = 0; i < ProductfileType.Split(',').Count(); i++)
            {
                filter = filter + "Variable File (*.V" + ProductfileType.Split(',')[i] + ")|*.V" + ProductfileType.Split(',')[i] + "|";
            }
            filter = filter.Substring(0, filter.Length - 1);
            openFileDialog1.Filter = filter;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                int iPID = (int)CmbxProductList.SelectedValue;
                
                 #region To check whether the Legacy File and variable Selected are correct
                 // Applies only to load mode on hardware other than Sprint215WithAux and the UK
                 // variant. It compares the text after the first dot of each file name and flags
                 // these pairs of variable-file and tariff-file extensions as belonging to
                 // different products.
                 if(mGlobalData.HardwareType != HardwareType.Sprint215WithAux && !mGlobalData.isSprint211ForUK && mGlobalData.IsOperationTypeLoad )
                     {
                 
                if ((openFileDialog1.FileName.Split('.')[1].ToUpper() == "V43" || openFileDialog1.FileName.Split('.')[1].ToUpper() == "V3A"))
                {
                    if (mGlobalData.LoadTariffFileName.Split('.')[1].ToUpper() == "J4B" || mGlobalData.LoadTariffFileName.Split('.')[1].ToUpper() == "J4C")
                    {
                        isincorrectProductVarFile = true;
                    }
                }
                else if ((openFileDialog1.FileName.Split('.')[1].ToUpper() == "V42" || openFileDialog1.FileName.Split('.')[1].ToUpper() == "V41"))
                {
                    if (mGlobalData.LoadTariffFileName.Split('.')[1].ToUpper() == "J4E" || mGlobalData.LoadTariffFileName.Split('.')[1].ToUpper() == "J4F")
                    {
                        isincorrectProductVarFile = true;
                    }
                }
                else if (openFileDialog1.FileName.Split('.')[1].ToUpper() == "V3B" && mGlobalData.LoadTariffFileName.Split('.')[1].ToUpper() == "J4D")
                {
                    isincorrectProductVarFile = true;
                }
                else if (openFileDialog1.FileName.Split('.')[1].ToUpper() == "V35" && mGlobalData.LoadTariffFileName.Split('.')[1].ToUpper() == "J55")
                {
                    isincorrectProductVarFile = true;
                }
                     }
                #endregion

                if (isincorrectProductVarFile)
                {
                    MessageBox.Show("Please Select relevent product XML File.", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // Uses the full path for extraction and only the file name for display. The
                // handlers run in the same order as in Load, so the tariff handler sets the final
                // height.
                if (FillVarFileGlobalData(openFileDialog1.FileName, iPID))
                {
                    FillVarFileGuiData(openFileDialog1.SafeFileName);
                    chkbxismultielement_CheckedChanged(sender, e);
                    cmbxTariffType_SelectedIndexChanged(sender, e);
                    if (mGlobalData.IsOperationTypeLoad)
                    {
                        // Saves the loaded currency for the checks in btnOk_Click. A non-AUD
                        // configuration on Others or Sprint211WithAux hardware, other than the UK
                        // variant, closes the form.
                        LoadConfigCurrency = mGlobalData.CurrConfig.CCode;
                        if (mGlobalData.CurrConfig.CCode != ZbCurrencyCode.AUD && !mGlobalData.isSprint211ForUK)
                        {
                            if (mGlobalData.HardwareType == HardwareType.Others || mGlobalData.HardwareType == HardwareType.Sprint211WithAux)
                            {
                                MessageBox.Show("Selected Configuration is For UK , but CLEM is not compatible\r\nSelect appropriate CLEM", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                this.Close();
                            }
                        }
                        // Selecting a ZAR configuration with a $ clem
                        if (mGlobalData.CurrencyExponent == 3 && !mGlobalData.mVarFileParametersdic.ContainsKey("CnVCcyExp"))
                        {
                            MessageBox.Show("Currency selected in the Configuration is not compatible with CLEM.\r\nSelect appropriate CLEM.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            this.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derives the hardware type from the characters after ".V" in the file name, for example
        /// "meter.V43" gives "43" and Sprint211WithAux. It then checks the version and binds every
        /// tariff, scheme and currency combo from mVarFileParametersdic. It finishes by showing the
        /// version rows and enabling OK.
        /// </summary>
        public void FillVarFileGuiData(string varFileName)
        {
            ckbxSetDefaultConfig.Visible = true; //Make set icon enable to access the default config
            txtbxSelectVarFile.Text = varFileName;
            string VarFilePath = txtbxSelectVarFile.Text.Trim();

            String strTariffFile = Path.GetExtension(VarFilePath).Substring(2);
            switch (strTariffFile)
            {
                case "3A":
                case "4C":
                    mGlobalData.HardwareType = HardwareType.Sprint211WithoutAux;
                    break;
                case "43":
                case "4B":
                    mGlobalData.HardwareType = HardwareType.Sprint211WithAux;
                    break;
                case "3B":
                case "4D":
                    mGlobalData.HardwareType = HardwareType.Sprint231;
                    break;
                case "42":
                case "4E":
                    mGlobalData.HardwareType = HardwareType.ICredit511WithRCR;
                    break;
                case "41":
                case "4F":
                    mGlobalData.HardwareType = HardwareType.ICredit511WithoutRCR;
                    break;
                case "35":
                case "55":
                    mGlobalData.HardwareType = HardwareType.Premier211;
                    break;
                case "45":
                    mGlobalData.HardwareType = HardwareType.Sprint215WithAux;
                    break;
                default:
                    mGlobalData.HardwareType = HardwareType.Others;
                    break;
            }
            if (VarFilePath == String.Empty)
            {
                MessageBox.Show("Please Select the Clem Variable File.", "Error",
            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            #region Check if the version is ok for process
            //Get Version, if Version of the software is not good say then don't proceed and ask software upgraded

            int ver = Convert.ToInt32(CmbxProductList.SelectedValue + mGlobalData.CnvClemVersion.ToString());
            if (((List<ProductVersionMst>)CmbxVersionInfo.DataSource).FirstOrDefault(x => x.VersionRefNo == ver) != null)
            {
                CmbxVersionInfo.SelectedValue = ver;
                CmbxClemName.SelectedValue = ver;
            }
            else
            {
                MessageBox.Show("The selected Clem Variable File is not supported in ConfigView; Please Select the correct Clem Variable File.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txtbxSelectVarFile.Text = string.Empty;
                return;
            }
            #endregion

            ObjDataFilter = new DataFilter();

            // MeterType decides whether the multi-element box is locked unchecked (1), locked
            // checked (2 and 4) or left to the user (3). Changing Checked raises the multi-element
            // handler, which changes the height by 95.
            mGlobalData.MeterType = Int32.Parse(mGlobalData.mVarFileParametersdic["CnVMtrTyp"], System.Globalization.NumberStyles.HexNumber);

            #region Single Element
            if (mGlobalData.MeterType == 1)
            {
                chkbxismultielement.Checked = false;
                chkbxismultielement.Enabled = false;
            }
            #endregion

            #region Multi-Element
            else if (mGlobalData.MeterType == 2)
            {
                chkbxismultielement.Checked = true;
                chkbxismultielement.Enabled = false;
            }
            #endregion

            #region Aggregated
            else if (mGlobalData.MeterType == 3)
            {
                chkbxismultielement.Checked = false;
                chkbxismultielement.Enabled = true;
            }
            #endregion

            #region Run Independent
            else if (mGlobalData.MeterType == 4)
            {
                chkbxismultielement.Checked = true;
                chkbxismultielement.Enabled = false;

                grpbxTariffSelectionsE3.Visible = true;
            }
            #endregion

            //Getting the combination supported for Tariff Type
            byte bTariffType = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVTarType"], System.Globalization.NumberStyles.HexNumber);
            ttmstlist = ObjDataFilter.GetGBSMTariffTypeSupported(bTariffType);
            this.cmbxTariffType.DisplayMember = "TTypeDescription";
            this.cmbxTariffType.ValueMember = "TTypeID";
            this.cmbxTariffType.DataSource = ttmstlist;
            // The Import lookup gives a list position, and that position is assigned as
            // SelectedValue.
            this.cmbxTariffType.SelectedValue = cmbxTariffType.FindStringExact("Import");

            //Getting the combination supported for Meter Mode
            byte bMeterMode = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVMtrMode"], System.Globalization.NumberStyles.HexNumber);
            mmmstlist = ObjDataFilter.GetGBSMMeterModeSupported(bMeterMode);

            #region To Fill cmbxcurrencycode box in Main Form for Collateral Credit

            // For two-decimal files, every code listed in CurrencyExp3 is removed by matching its
            // numeric value, so those currencies cannot be chosen. Three-decimal files offer the
            // whole enum.
            Array currencyvalues = Enum.GetValues(typeof(ZbCurrencyCode));
            if (CurrencyExp == ConstantDeclaration.CurrencyExponents.PRECISION_TWO)
            {
                foreach (ConstantDeclaration.CurrencyExp3 CEntity in Enum.GetValues(typeof(ConstantDeclaration.CurrencyExp3)))
                {
                    ZbCurrencyCode CodeToRemove = (ZbCurrencyCode)CEntity;
                    currencyvalues = currencyvalues.Cast<ZbCurrencyCode>()
                                  .Where(v => v != CodeToRemove)
                                  .ToArray();
                }
                cmbxcurrencycode.DataSource = currencyvalues;
            }
            else
                cmbxcurrencycode.DataSource = Enum.GetValues(typeof(ZbCurrencyCode));
            cmbxcurrencycode.SelectedIndex = 0;

            // The combo stays disabled (as the designer creates it) except for Sprint215WithAux,
            // which defaults to Pound, and the UK variant, which keeps the first code.
            if (mGlobalData.HardwareType == HardwareType.Sprint215WithAux)
            {

                cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.Pound);
                cmbxcurrencycode.Enabled = true;
            }
            else if (mGlobalData.isSprint211ForUK)
            {
                cmbxcurrencycode.SelectedIndex = 0;
                cmbxcurrencycode.Enabled = true;
            }

            #endregion

            #region Charging Scheme
            //Getting the combination supported for charging scheme
            byte[] chargingschemesData = mGlobalData.mVarFileParametersdic["CnVChgType"].HexToByteArray();
            bTariffType = chargingschemesData[3];
            csimstlist = ObjDataFilter.GetGBSMChargingSchSupported(bTariffType);
            this.cmbxChargingSchemeImport.DisplayMember = "CSDescription";
            this.cmbxChargingSchemeImport.ValueMember = "CSID";
            this.cmbxChargingSchemeImport.DataSource = csimstlist;

            bTariffType = chargingschemesData[2];
            csemstlist = ObjDataFilter.GetGBSMChargingSchSupported(bTariffType);
            this.cmbxChargingSchemeExport.DisplayMember = "CSDescription";
            this.cmbxChargingSchemeExport.ValueMember = "CSID";
            this.cmbxChargingSchemeExport.DataSource = csemstlist;

            #region Multi-Element
            //Getting the combination supported for second element Tariff Type
            byte bTariffTypeE2 = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVTarTypeE2"], System.Globalization.NumberStyles.HexNumber);
            ttmstlistE2 = ObjDataFilter.GetGBSMTariffTypeSupported(bTariffTypeE2);
            this.cmbxTariffTypeE2.DisplayMember = "TTypeDescription";
            this.cmbxTariffTypeE2.ValueMember = "TTypeID";
            this.cmbxTariffTypeE2.DataSource = ttmstlistE2;
            this.cmbxTariffTypeE2.SelectedValue = cmbxTariffType.FindStringExact("Import");

            //Getting the combination supported for Charging Scheme for second element
            byte[] chargingschemesDataE2 = mGlobalData.mVarFileParametersdic["CnVChgTypeE2"].HexToByteArray();
            bTariffTypeE2 = chargingschemesDataE2[3];
            csimstlistE2 = ObjDataFilter.GetGBSMChargingSchSupported(bTariffTypeE2);
            this.cmbxChargingSchemeImportE2.DisplayMember = "CSDescription";
            this.cmbxChargingSchemeImportE2.ValueMember = "CSID";
            this.cmbxChargingSchemeImportE2.DataSource = csimstlistE2;
            #endregion
            #region Run Independent
            // Only MeterType 4 reads the third-element keys and binds the E3 combos.
            if (mGlobalData.MeterType == 4)
            {
                //Getting the combination supported for third element Tariff Type
                byte bTariffTypeE3 = Byte.Parse(mGlobalData.mVarFileParametersdic["CnVTarTypeE3"], System.Globalization.NumberStyles.HexNumber);
                ttmstlistE3 = ObjDataFilter.GetGBSMTariffTypeSupported(bTariffTypeE3);
                this.cmbxTariffTypeE3.DisplayMember = "TTypeDescription";
                this.cmbxTariffTypeE3.ValueMember = "TTypeID";
                this.cmbxTariffTypeE3.DataSource = ttmstlistE3;
                this.cmbxTariffTypeE3.SelectedValue = cmbxTariffType.FindStringExact("Import");

                //Getting the combination supported for Charging Scheme for third element
                byte[] chargingschemesDataE3 = mGlobalData.mVarFileParametersdic["CnVChgTypeE3"].HexToByteArray();
                bTariffTypeE3 = chargingschemesDataE3[3];
                csimstlistE3 = ObjDataFilter.GetGBSMChargingSchSupported(bTariffTypeE3);
                this.cmbxChargingSchemeImportE3.DisplayMember = "CSDescription";
                this.cmbxChargingSchemeImportE3.ValueMember = "CSID";
                this.cmbxChargingSchemeImportE3.DataSource = csimstlistE3;
            }
            #endregion
            #endregion
            grpbxSelVarFile.Size = new Size(404, 120);
            LblVersionInfo.Visible = true;
            LblClemName.Visible = true;
            CmbxVersionInfo.Visible = true;
            txtbxClemName.Visible = true;

            // Load mode shows the loaded configuration's tariff type, currency and schemes in the
            // combos and locks the default-configuration box. Add mode enables the selection
            // groups.
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (GlobalDataInfo.blnSetDefaultConfig)
                {
                    ckbxSetDefaultConfig.Checked = true;
                }
                ckbxSetDefaultConfig.Enabled = false;
                cmbxTariffType.SelectedValue = (int)mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                cmbxcurrencycode.SelectedItem = mGlobalData.CurrConfig.CCode;
                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import ||
                   mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                {
                    cmbxChargingSchemeImport.SelectedValue = (int)mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType;
                }
                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export ||
                   mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                {
                    cmbxChargingSchemeExport.SelectedValue = (int)mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType;
                }
                // A loaded feature bitmask set to Element2 also checks the multi-element box,
                // which shows the E2 group.
                if (mGlobalData.BoostConfignSwitchStatusatPDD.featurecfgbitmask.element == BoostConfigurationnSwitchStatusAtPDD.NumberOfElement.Element2)
                {
                    chkbxismultielement.Checked = true;
                }
            }
            else
            {
                grpbxProductSelection.Enabled = true;
                grpbxTariffSelections.Enabled = true;
                grpbxCurrencyInfo.Enabled = true;
                this.ckbxSetDefaultConfig.Enabled = true;
            }

            grpbxTariffSelections.Visible = true;
            grpbxCurrencyInfo.Visible = true;

            // A provisional size set here is replaced by the tariff handler that callers run next.
            if (Convert.ToInt16(cmbxTariffType.SelectedValue) == 2)
            {
                this.Size = new Size(365, 500);
            }
            else
            {
                this.Size = new Size(365, 475);
            }

            // From this point the charging-scheme handlers treat changes as user edits when
            // deciding UpdatedOnLoad.
            btnOk.Enabled = true;
            blnIsInitialLoad = false;
        }

        /// <summary>
        /// FillVarFileGlobalData
        /// </summary>
        /// <param name="varFileName"></param>
        /// <param name="pID"></param>
        /// <returns>If returns false it means not all parameters were included to determine
        ///          whether the variable file was suitable or not.</returns>
        public bool FillVarFileGlobalData(string varFileName, int pID)
        {
            // Registers GlobalData under the current key, then replaces the parameter dictionary
            // with values taken from the file. It returns false without filling the dictionary
            // completely when the version is unknown, when a required parameter is empty, or when
            // the XML load fails.
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);

            varfile = varFileName;
            mGlobalData.clemvarfile = Path.GetFileNameWithoutExtension(varFileName);
            mGlobalData.clemvarfileextension = Path.GetExtension(varFileName);
            ObjDataFilter = new DataFilter();
            mGlobalData.HashInformation = CommonLibrary.ExtractVarHashinfoFromClemFile(varfile);
            mGlobalData.CnvClemVersion = CommonLibrary.ConvertHextoint(CommonLibrary.Extract8byteVarValueFromClemFile("CnVCLEMVer", varfile));

            // Hint: Clear partial set of values as new values are going to be retrieved from the database.
            mGlobalData.mVarFileParametersdic.Clear();

            // Required parameters are looked up by product id and "Version N", where N is the CLEM
            // version read from the file. A null list means the version is not supported.
            varfileparameterlist = ObjDataFilter.GetSuppVarFileParameters(pID, "Version " + mGlobalData.CnvClemVersion);

            if (varfileparameterlist == null)
            {
                MessageBox.Show("Selected clem is not compatible with the software version.");
                return false;
            }

            foreach (string item in varfileparameterlist.Select(p => p.ParameterName).ToList())
            {
                string parameterValue = CommonLibrary.Extract8byteVarValueFromClemFile(item, varfile);

                if (parameterValue == null || parameterValue == "")
                {
                    MessageBox.Show(string.Format("Parameter {0} not present in Clem Variable File, Please Select the correct Clem Variable File.", item), "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                // Add throws ArgumentException if the same name appears twice in the required
                // list.
                mGlobalData.mVarFileParametersdic.Add(item, parameterValue);
            }

            // CLEM0Lo and CLEM0Hi must be among the required parameters, because they are read by
            // key to build the program name.
            txtbxClemName.Text = CommonLibrary.GetProgramNameString(mGlobalData.mVarFileParametersdic["CLEM0Lo"].ToString(), mGlobalData.mVarFileParametersdic["CLEM0Hi"].ToString());
            mGlobalData.isSprint211ForUK = false;
            string internalCLEMVrntValue = CommonLibrary.Extract8byteVarValueFromClemFile("CnVCLEMVrnt", varfile);
            if (!string.IsNullOrEmpty(internalCLEMVrntValue))
            {
                // Only the lowest bit of CnVCLEMVrnt is tested. For example, 0x03 sets the UK
                // variant flag and 0x02 does not. A missing value leaves it false.
                mGlobalData.isSprint211ForUK = (CommonLibrary.ConvertHextoint(internalCLEMVrntValue) & 0x01) == 1;
            }

            // The presence of CnVCcyExp alone decides the currency precision. Its value is stored
            // under that key for the ZAR checks in btnSelectVarFile_Click.
            string CnVCcyExp = CommonLibrary.Extract8byteVarValueFromClemFile("CnVCcyExp", varfile);
            if (string.IsNullOrEmpty(CnVCcyExp))
            {
                CurrencyExp = ConstantDeclaration.CurrencyExponents.PRECISION_TWO;
            }
            else
            {
                CurrencyExp = ConstantDeclaration.CurrencyExponents.PRECISION_THREE;
                mGlobalData.mVarFileParametersdic.Add("CnVCcyExp", CnVCcyExp);
            }

            // In load mode the product details come from pID and not from the combos, and the XML
            // configuration is read before the GUI is filled, so FillVarFileGuiData can show the
            // loaded values.
            if (mGlobalData.IsOperationTypeLoad)
            {
                mGlobalData.selectedproducttype = ObjDataFilter.GetProductTypeId(ObjDataFilter.GetProductName(pID));
                mGlobalData.selectedproductname = ObjDataFilter.GetProductName(pID);
                mGlobalData.selectedproductversion = "Version " + mGlobalData.CnvClemVersion;
                mGlobalData.selectedproductclem = txtbxClemName.Text;
                if (!LoadConfigurationfromXMLFile(mGlobalData.LoadTariffFileName))
                    return false;

                //To check whether the selected configuration has enabled billing
                if (!GlobalDataInfo.blnSetDefaultConfig)
                {
                    // This sets isbillingEnb only to true, so once it is true it stays true for
                    // later loads.
                    if (!mGlobalData.MeterConfig.BillingSection.BillingPeriod.DisableBilling)
                    {
                        mGlobalData.isbillingEnb = true;
                        // True means Billing Enabled
                    }

                }
                mGlobalData.selectedtarifftype = (int)mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType;
                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import ||
                   mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                {
                    mGlobalData.selectedimpCScheme = (int)mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType;
                }
                if (mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export ||
                   mGlobalData.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport)
                {
                    mGlobalData.selectedexpCScheme = (int)mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType;
                }

                // Built the same way as in FillVarFileGuiData, product id followed by CLEM
                // version, for example 3 and 12 give 312.
                mGlobalData.selectedversionrefno = Convert.ToInt32(pID.ToString() + mGlobalData.CnvClemVersion.ToString());
            }

            return true;
        }

        /// <summary>
        /// Binds the program-name combo to the rows of the selected version reference number. These
        /// are the names shown for that version.
        /// </summary>
        private void CmbxVersionInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CmbxClemName.DisplayMember = "ClemName";
            this.CmbxClemName.ValueMember = "VersionRefNo";
            this.CmbxClemName.DataSource = mProductVersionLst.Where(p => p.VersionRefNo == Convert.ToInt32(CmbxVersionInfo.SelectedValue)).ToList();
        }

        private void CmbxClemName_SelectedValueChanged(object sender, EventArgs e)
        {
            // Setting DataSource raises this event again; the nested call is skipped, as the
            // framework's own DataSource setter does, so the rebinding does not recurse.
            if (blnInClemNameRebind)
                return;
            blnInClemNameRebind = true;
            this.CmbxClemName.DisplayMember = "ClemName";
            this.CmbxClemName.ValueMember = "VersionRefNo";
            this.CmbxClemName.DataSource = mProductVersionLst.Where(p => p.VersionRefNo == Convert.ToInt32(CmbxVersionInfo.SelectedValue)).ToList();
            blnInClemNameRebind = false;
        }
        /// <summary>
        /// Set only inside CmbxClemName_SelectedValueChanged and false at all other times.
        /// </summary>
        bool blnInClemNameRebind;

        /// <summary>
        /// Any close without OK clears both operation flags, so the caller sees no pending add or
        /// load. This covers Cancel, the window's close button and the Close calls in the
        /// validation code.
        /// </summary>
        private void AddMeterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                mGlobalData.IsOperationTypeLoad = false;
                mGlobalData.IsOperationTypeAdd = false;
            }
        }
        /// <summary>
        /// The combo is bound to ZbCurrencyCode values, so SelectedValue is the enum itself, and
        /// its name is stored, for example "Pound".
        /// </summary>
        private void cmbxcurrencycode_SelectedIndexChanged(object sender, EventArgs e)
        {
            mGlobalData.SelectedCurrency = ((ZbCurrencyCode)cmbxcurrencycode.SelectedValue).ToString();
        }

        /// <summary>
        /// In load mode, choosing an import scheme other than the loaded one marks the
        /// configuration for rebuilding, but only after the initial fill. This handler never clears
        /// the flag.
        /// </summary>
        private void cmbxChargingSchemeImport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.MeterConfig != null)
                {
                    if (mGlobalData.MeterConfig.TariffSection.ImportTariffScheme != null && ((int)mGlobalData.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != (byte)Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue)))
                        if (!blnIsInitialLoad)
                            GlobalDataInfo.UpdatedOnLoad = true;
                }
            }
        }

        /// <summary>
        /// The export counterpart of the import handler, with the same initial-fill guard. It also
        /// never clears the flag.
        /// </summary>
        private void cmbxChargingSchemeExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mGlobalData.IsOperationTypeLoad)
            {
                if (mGlobalData.MeterConfig != null)
                {
                    if (mGlobalData.MeterConfig.TariffSection.ExportTariffScheme != null && ((int)mGlobalData.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != (byte)Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue)))
                        if (!blnIsInitialLoad)
                            GlobalDataInfo.UpdatedOnLoad = true;
                }
            }
        }

        /// <summary>
        /// Runs the add or load chain without user input: bind the lists, select the product, read
        /// and show the variable file, then commit. It skips the currency and duplicate checks in
        /// btnOk_Click. Any exception is shown as a plain message.
        /// </summary>
        public void LoadGlobalData(string vfile, string productName)
        {
            try
            {
                ObjDataFilter = new DataFilter();
                PopulateControls();
                InitializeControlValue();
                int iPID = ObjDataFilter.GetProductId(productName);
                if (FillVarFileGlobalData(vfile, iPID))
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
        /// Ticking or unticking stores the flag, locks or unlocks the tariff type combos, and
        /// resets the tariff, scheme and currency combos to their defaults. The UK variant selects
        /// AUD for two-decimal files and ZAR for three-decimal files. IndexOf returns -1 for a
        /// missing code, which clears the selection.
        /// </summary>
        private void ckbxSetDefaultConfig_CheckedChanged(object sender, EventArgs e)
        {
            GlobalDataInfo.blnSetDefaultConfig = ckbxSetDefaultConfig.Checked;
            this.cmbxTariffType.Enabled = this.cmbxTariffTypeE2.Enabled = !ckbxSetDefaultConfig.Checked;
            this.cmbxTariffType.SelectedIndex = 0; //Import
            this.cmbxChargingSchemeImport.SelectedIndex = 0; //Basic
            this.cmbxcurrencycode.SelectedIndex = 0;
            if (mGlobalData.HardwareType == HardwareType.Sprint215WithAux)
            {
                cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.Pound);
            }
            if (mGlobalData.isSprint211ForUK)
            {
                switch (CurrencyExp)
                {
                    case ConstantDeclaration.CurrencyExponents.PRECISION_TWO:
                        {
                            cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.AUD);
                            break;
                        }
                    case ConstantDeclaration.CurrencyExponents.PRECISION_THREE:
                        {
                            cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.ZAR);
                            break;
                        }
                    default:
                        {
                            cmbxcurrencycode.SelectedIndex = cmbxcurrencycode.Items.IndexOf(ZbCurrencyCode.AUD);
                            break;
                        }
                }
            }
            this.cmbxTariffTypeE2.SelectedIndex = 0;
            this.cmbxChargingSchemeImportE2.SelectedIndex = 0;
            // The currency combo can be edited only on Sprint215WithAux or the UK variant, and
            // only while the default configuration is not chosen.
            if (mGlobalData.HardwareType == HardwareType.Sprint215WithAux || mGlobalData.isSprint211ForUK)
            {
                this.cmbxcurrencycode.Enabled = !ckbxSetDefaultConfig.Checked;
            }
            else
            {
                this.cmbxcurrencycode.Enabled = false;
            }
        }

        private void chkbxismultielement_CheckedChanged(object sender, EventArgs e)
        {
            // The height changes by 95 relative to its current value each time the event fires.
            // Callers therefore run the tariff handler afterwards, so the final height comes from
            // its absolute sizes.
            grpbxTariffSelectionsE2.Visible = chkbxismultielement.Checked;
            if (chkbxismultielement.Checked)
            {
                this.Height += 95;
            }
            else
            {
                this.Height -= 95;
            }
        }
        #endregion
    }
}
