/*
 * Drives adding a heat meter, or loading a saved configuration, into the shared GlobalData taken
 * from GlobalDataInfo.gGlobalData. The user picks a CLEM variable file; FillVarFileGlobalData
 * checks it against the DataFilter master data, stores its variables in mVarFileParametersdic, and
 * fills the tariff and charging-scheme combos. In load mode it also reads the saved XML through
 * ReadXmlConfigurationData and locks the combos. OK becomes available only after a file passes
 * these checks. The OK handler rejects an already registered product_version key, derives limits
 * and event masks from the stored variables, builds or keeps the configurations, and registers the
 * meter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GBHeatMeters.Classes;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using Spark.Extensions;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using Calendar = NorriLia.Interpretation.ZSep.Calendar;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;

namespace GBHeatMeters.Forms
{
    /// <summary>
    /// Add meter (or load configuration) of a heat meter: the CLEM variable file gives the version
    /// and the variables the master data lists for it; the tariff type and charging schemes are
    /// chosen among those the file allows. OK fills the meter's GlobalData (on load, from the saved
    /// file) and registers it under "product_version".
    /// </summary>
    public partial class AddMeterForm : Form
    {
        /// <summary>
        /// Picks the supported-products row for the file filter, the product id and the product
        /// type. It is also copied to selectedproductname, which the XML loader compares against
        /// the file's product name.
        /// </summary>
        private string mProductName;
        /// <summary>
        /// Taken from GlobalDataInfo.gGlobalData when the form is built; every later step writes
        /// into this same object.
        /// </summary>
        private GlobalData mGlobalData;
        private DataFilter ObjDataFilter = new DataFilter();

        /// <summary>
        /// The node's text is used as the product name.
        /// </summary>
        public AddMeterForm(TreeNode tn)
            : this(tn.Text)
        {
        }

        public AddMeterForm(string productName)
        {
            InitializeComponent();
            mProductName = productName;
            txtbxProduct.Text = productName;
            mGlobalData = GlobalDataInfo.gGlobalData;
            // IsOperationTypeLoad is read only here and in the later steps, so it must be set
            // before the form is created.
            this.Text = mGlobalData.IsOperationTypeLoad ? "Load Configuration" : "Add Meter";
        }

        private void btnSelectVarFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select Clem Variable File";
            // First throws if the product name is not in the supported list. A FileType of "X"
            // gives the filter "*.VX".
            string fileType = ObjDataFilter.GetGBSMProductListSupported().First(p => p.ProductName == mProductName).FileType;
            dlg.Filter = "Variable File (*.V" + fileType + ")|*.V" + fileType;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                FillVarFileGlobalData(dlg.FileName);
            }
        }

        /// <summary>
        /// Reads the variable file: its CLEM version must be one the master data lists for the
        /// product, and it must hold every variable listed for that version. Then offers the tariff
        /// types and charging schemes it allows (on load: those of the saved file). Returns false,
        /// after a message, when the file does not fit.
        /// </summary>
        public bool FillVarFileGlobalData(string varFileName)
        {
            // Disabled first so that every early return below leaves OK unavailable until a file
            // passes all checks.
            btnOk.Enabled = false;
            int pId = ObjDataFilter.GetProductId(mProductName);
            string clemVersion = CommonLibrary.ExtractVarValueFromClemFile("CnVCLEMVer", varFileName);
            // An empty CnVCLEMVer yields null parameters, which gives the same incompatibility
            // message as a version the master data does not list.
            List<VarFileParameters> parameters = string.IsNullOrEmpty(clemVersion) ? null
                : ObjDataFilter.GetSuppVarFileParameters(pId, "Version " + CommonLibrary.ConvertHextoint(clemVersion));
            if (parameters == null)
            {
                MessageBox.Show("Selected clem is not compatible with the software version.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Cleared before filling; after a rejected file it keeps the parameters read so far,
            // but OK stays disabled.
            mGlobalData.mVarFileParametersdic.Clear();
            foreach (VarFileParameters parameter in parameters)
            {
                string value = CommonLibrary.ExtractVarValueFromClemFile(parameter.ParameterName, varFileName);
                if (string.IsNullOrEmpty(value))
                {
                    MessageBox.Show(string.Format("Parameter {0} not present in Clem Variable File, Please Select the correct Clem Variable File.", parameter.ParameterName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Add throws if the master data lists the same parameter name twice.
                mGlobalData.mVarFileParametersdic.Add(parameter.ParameterName, value);
            }

            mGlobalData.CnvClemVersion = CommonLibrary.ConvertHextoint(clemVersion);
            mGlobalData.HashInformation = CommonLibrary.ExtractVarHashinfoFromClemFile(varFileName);
            mGlobalData.clemvarfileextension = Path.GetExtension(varFileName);
            mGlobalData.selectedproductname = mProductName;
            mGlobalData.selectedproducttype = ObjDataFilter.GetProductTypeId(mProductName);
            mGlobalData.selectedproductversion = "Version " + mGlobalData.CnvClemVersion;
            // The version reference is the product id's digits followed by the version's.
            mGlobalData.selectedversionrefno = Convert.ToInt32(pId.ToString() + mGlobalData.CnvClemVersion);
            // Both CLEM0Lo and CLEM0Hi must be among the listed parameters, or the indexer throws.
            mGlobalData.selectedproductclem = CommonLibrary.GetProgramNameString(mGlobalData.mVarFileParametersdic["CLEM0Lo"], mGlobalData.mVarFileParametersdic["CLEM0Hi"]);
            txtbxSelectVarFile.Text = Path.GetFileName(varFileName);
            txtbxVersion.Text = mGlobalData.selectedproductversion + " (" + mGlobalData.selectedproductclem + ")";

            cmbxTariffType.DisplayMember = "TTypeDescription";
            cmbxTariffType.ValueMember = "TTypeId";
            // The tariff-type variable is parsed as one hex byte, so "03" gives 3 and a value
            // above FF throws. Assigning DataSource selects an item, which runs
            // cmbxTariffType_SelectedIndexChanged to set scheme visibility.
            cmbxTariffType.DataSource = ObjDataFilter.GetGBSMTariffTypeSupported(byte.Parse(mGlobalData.mVarFileParametersdic["CnVTarType"], NumberStyles.HexNumber));
            // CnVChgType byte 3 gives the import charging schemes, byte 2 the export ones.
            byte[] chargingTypes = mGlobalData.mVarFileParametersdic["CnVChgType"].HexToByteArray();
            cmbxChargingSchemeImport.DisplayMember = cmbxChargingSchemeExport.DisplayMember = "CSDescription";
            cmbxChargingSchemeImport.ValueMember = cmbxChargingSchemeExport.ValueMember = "CSId";
            // Indexing byte 3 needs CnVChgType to decode to at least four bytes.
            cmbxChargingSchemeImport.DataSource = ObjDataFilter.GetGBSMChargingSchSupported(chargingTypes[3]);
            cmbxChargingSchemeExport.DataSource = ObjDataFilter.GetGBSMChargingSchSupported(chargingTypes[2]);

            if (mGlobalData.IsOperationTypeLoad)
            {
                // The saved file's name comes from LoadTariffFileName; a file of another product
                // returns false with OK still disabled.
                if (!LoadConfigurationfromXMLFile(mGlobalData.LoadTariffFileName))
                {
                    return false;
                }
                // A loaded tariff keeps its type and schemes.
                TariffSection tariff = mGlobalData.MeterConfig.TariffSection;
                // Cast to int so the value matches the TTypeId value member.
                cmbxTariffType.SelectedValue = (int)tariff.TariffInfo.TariffType;
                if (tariff.ImportTariffScheme != null)
                {
                    cmbxChargingSchemeImport.SelectedValue = (int)tariff.ImportTariffScheme.ChargingSchemeType;
                }
                if (tariff.ExportTariffScheme != null)
                {
                    cmbxChargingSchemeExport.SelectedValue = (int)tariff.ExportTariffScheme.ChargingSchemeType;
                }
                // Locked so the loaded tariff cannot be saved under a different type or scheme.
                cmbxTariffType.Enabled = cmbxChargingSchemeImport.Enabled = cmbxChargingSchemeExport.Enabled = false;
            }
            btnOk.Enabled = true;
            return true;
        }

        /// <summary>
        /// The sections of a saved file (its XML copy) into the GlobalData; false, after a message,
        /// when the file is not this product's.
        /// </summary>
        private bool LoadConfigurationfromXMLFile(string tariffFile)
        {
            // Used only for its side effects: it clears and refills mXmlFileDatadic and sets
            // Iscorrectxml.
            new ReadXmlConfigurationData(tariffFile, mGlobalData);
            if (!mGlobalData.Iscorrectxml)
            {
                MessageBox.Show("Please Select relevent product XML File.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            foreach (KeyValuePair<string, byte[]> kvp in mGlobalData.mXmlFileDatadic)
            {
                // Other tags are ignored. A tag absent from the file leaves that GlobalData
                // property unchanged.
                switch (kvp.Key)
                {
                    case "CnVBufAddr":
                        MeterConfiguration meterConfig;
                        // Each blob is unpacked from offset 0, so every tag holds exactly one
                        // packed structure.
                        MeterConfiguration.Unpack(kvp.Value, 0, out meterConfig);
                        mGlobalData.MeterConfig = meterConfig;
                        break;
                    case "CnVHeatParam":
                        HeatParameterConfiguration heatParamConfig;
                        HeatParameterConfiguration.Unpack(kvp.Value, 0, out heatParamConfig);
                        mGlobalData.HeatParamConfig = heatParamConfig;
                        break;
                    case "CnVqpBuf":
                        PProfileConfiguration dpConfig;
                        PProfileConfiguration.Unpack(kvp.Value, 0, out dpConfig);
                        mGlobalData.DPConfig = dpConfig;
                        break;
                    case "CnVLogMask":
                        EvtConfiguration eventsConfig;
                        EvtConfiguration.Unpack(kvp.Value, 0, out eventsConfig);
                        mGlobalData.EventsConfig = eventsConfig;
                        break;
                }
            }
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Key example: product "HM" at "Version 3" gives "HM_Version 3". The check runs before
            // anything is written, so a duplicate changes nothing.
            if (GlobalDataInfo.GlobalDataDic.ContainsKey(mGlobalData.selectedproductname + "_" + mGlobalData.selectedproductversion))
            {
                MessageBox.Show("Same Clem Variable file already added", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // If this throws, for example on a missing or non-hex variable, the stack trace is
                // shown and the form stays open. Fields assigned before the failure keep their new
                // values.
                FillBtnOkGlobalData();
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, ex.Message);
            }
        }

        /// <summary>
        /// The tariff limits and the event masks of the variable file, the currency, and the
        /// configurations the pages edit: new ones when adding, those of the file when loading.
        /// </summary>
        private void FillBtnOkGlobalData()
        {
            Dictionary<string, string> var = mGlobalData.mVarFileParametersdic;
            // Each limit is a hex string, so "0C" gives 12; a missing variable throws
            // KeyNotFoundException.
            mGlobalData.MaxTOU = int.Parse(var["CnVCfgTierInTou"], NumberStyles.HexNumber);
            mGlobalData.MaxBlock = int.Parse(var["CnVBlkInTier"], NumberStyles.HexNumber);
            mGlobalData.MaxTOU_Hybrid = int.Parse(var["CnVTierInHyb"], NumberStyles.HexNumber);
            mGlobalData.MaxBlock_Hybrid = mGlobalData.MaxBlock;
            mGlobalData.MaxTOUSeason = int.Parse(var["CnVTOUSeason"], NumberStyles.HexNumber);
            mGlobalData.MaxTOUDayProfile = int.Parse(var["CnVTOUDayTyp"], NumberStyles.HexNumber);
            mGlobalData.MaxTOUWeek = int.Parse(var["CnVTOUWeek"], NumberStyles.HexNumber);
            mGlobalData.MaxTOUSwPerDay = int.Parse(var["CnVTOUSwtch"], NumberStyles.HexNumber);
            mGlobalData.MaxTOUSpDates = int.Parse(var["CnVTOUSpclDat"], NumberStyles.HexNumber);
            // For example, 8 switches per day and 4 day profiles allow 32 switches in total.
            mGlobalData.MaxTotalTOUSw = mGlobalData.MaxTOUSwPerDay * mGlobalData.MaxTOUDayProfile;

            // Supported and enabled events: per option an eight-word mask (each word's bytes
            // reversed), bit n for event code n. No CLEM variable gives warnings: none is offered.
            mGlobalData.SupportedEventsConfig = EventMasks(var, "CnVCfg");
            mGlobalData.EnbaledEventsConfig = EventMasks(var, "CnVEnb");

            // Set before NewMeterConfig, which reads CCode for the price section's currency and
            // trailing digit.
            mGlobalData.CurrConfig = new CurrencyConfiguration();
            mGlobalData.CurrConfig.CCode = ZbCurrencyCode.Pound;
            mGlobalData.CurrConfig.highsymbol = Convert.ToChar(0xFF);
            mGlobalData.CurrConfig.lowsymbol = 'p';
            mGlobalData.CurrencyExponent = 2;

            if (mGlobalData.IsOperationTypeLoad)
            {
                // A missing billing section or billing period counts as billing disabled.
                BillingPeriod billing = mGlobalData.MeterConfig.BillingSection?.BillingPeriod;
                mGlobalData.isbillingEnb = billing != null && !billing.DisableBilling;
            }
            else
            {
                // SelectedValue is narrowed to a byte before the enum cast. Both schemes are read
                // even when one combo is hidden; NewMeterConfig uses only those its tariff type
                // needs.
                mGlobalData.MeterConfig = NewMeterConfig((ZbTariffType)(byte)Convert.ToInt32(cmbxTariffType.SelectedValue),
                    (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeImport.SelectedValue),
                    (ZbChargingSchemeType)(byte)Convert.ToInt32(cmbxChargingSchemeExport.SelectedValue));
                // Adding starts from empty heat-parameter, profile and event configurations;
                // loading keeps those unpacked from the file.
                mGlobalData.HeatParamConfig = new HeatParameterConfiguration();
                mGlobalData.DPConfig = new PProfileConfiguration();
                mGlobalData.EventsConfig = new EvtConfiguration();
            }

            // Set before registration; other frames index GlobalDataDic with ProductInfoKey.
            GlobalDataInfo.ProductInfoKey = mGlobalData.selectedproductname + "_" + mGlobalData.selectedproductversion;
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);
        }

        /// <summary>
        /// Writes a packed buffer of four length-prefixed masks (HAN, WAN, Log, Sw) plus an empty
        /// warning mask, then unpacks it. Each word's bytes are reversed, so "12345678" becomes 78
        /// 56 34 12.
        /// </summary>
        private static EvtConfiguration EventMasks(Dictionary<string, string> var, string prefix)
        {
            byte[] buffer = new byte[512];
            int index = 0;
            foreach (string option in new[] { "HAN", "WAN", "Log", "Sw" })
            {
                // Needs eight variables per option, such as prefix+"HANMask0" to
                // prefix+"HANMask7"; a missing one throws.
                byte[] mask = Enumerable.Range(0, 8).SelectMany(i => var[prefix + option + "Mask" + i].HexToByteArray().Reverse()).ToArray();
                // The byte count of the mask is written before its bytes.
                BufferUtils.WriteUInt8(buffer, ref index, (byte)mask.Length);
                BufferUtils.WriteArray(buffer, ref index, mask);
            }
            // The warning mask: none.
            BufferUtils.WriteUInt8(buffer, ref index, 0);
            EvtConfiguration events;
            // Unpacking from offset 0 reads the layout written above.
            EvtConfiguration.Unpack(buffer, 0, out events);
            return events;
        }

        /// <summary>
        /// An empty tariff of the chosen type and schemes; a scheme other than Block needs the TOU
        /// calendar, days and special days.
        /// </summary>
        private MeterConfiguration NewMeterConfig(ZbTariffType tariffType, ZbChargingSchemeType importScheme, ZbChargingSchemeType exportScheme)
        {
            // Every section below gets the same activation time and issuer id.
            DateTime activationTime = mGlobalData.ActivationTime;
            uint issuerId = mGlobalData.IssuerId;
            MeterConfiguration config = new MeterConfiguration(0);
            TariffSection tariff = new TariffSection(activationTime, issuerId);
            tariff.TariffInfo = new TariffInformation();
            tariff.TariffInfo.TariffType = tariffType;
            config.TariffSection = tariff;
            config.PriceSection = new PriceSection(activationTime, issuerId);
            config.PriceSection.PriceInformation = new PriceInformation();
            config.PriceSection.PriceInformation.CurrencyCode = mGlobalData.CurrConfig.CCode;
            config.PriceSection.PriceInformation.TrailingDigit = (byte)CurrencyCommonLibrary.GetTrailingDigit(mGlobalData.CurrConfig.CCode);
            config.BillingSection = new BillingSection(activationTime, issuerId);
            config.CO2Section = new CO2Section(activationTime, issuerId);
            config.GeneralSection = new GeneralSection(activationTime, issuerId);
            // Import creates only the import scheme, Export only the export scheme, and
            // ImportExport both.
            if (tariffType == ZbTariffType.Import || tariffType == ZbTariffType.ImportExport)
            {
                tariff.ImportTariffScheme = new TariffScheme();
                tariff.ImportTariffScheme.ChargingSchemeType = importScheme;
            }
            if (tariffType == ZbTariffType.Export || tariffType == ZbTariffType.ImportExport)
            {
                tariff.ExportTariffScheme = new TariffScheme();
                tariff.ExportTariffScheme.ChargingSchemeType = exportScheme;
            }
            // Only schemes that exist count. Import Block with export hidden adds no calendar,
            // while ImportExport with Block import and any other export scheme adds it.
            if ((tariff.ImportTariffScheme != null && importScheme != ZbChargingSchemeType.Block)
                || (tariff.ExportTariffScheme != null && exportScheme != ZbChargingSchemeType.Block))
            {
                tariff.TouCalendar = new Calendar();
                tariff.TouDays = new TouDaysInformation();
                config.TouSpeicalDaySection = new TouSpecialDaySection(activationTime, issuerId);
                config.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
            }
            return config;
        }

        private void cmbxTariffType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 0 import, 1 export, 2 both.
            int tariffType = Convert.ToInt32(cmbxTariffType.SelectedValue);
            // Type 0 hides the export scheme, 1 hides the import scheme, and 2 shows both.
            lblChargingSchimp.Visible = cmbxChargingSchemeImport.Visible = tariffType != 1;
            lblChargingSchexp.Visible = cmbxChargingSchemeExport.Visible = tariffType != 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult to OK, so the caller does not see a successful
            // add.
            Close();
        }
    }
}
