/*
 * Holds the per-product configuration state that the meter configuration frames edit, plus the
 * helpers that move between those frames. GlobalData carries one product's selections, limits and
 * configuration sections. GlobalDataInfo keeps these in a static dictionary keyed by product. Each
 * NavigationOfFrames overload finds the entry for the tree's selected node, asks the current frame
 * to save into the matching section, and clicks the next node's plug-in only when the save
 * succeeds. ReadXmlConfigurationData loads an XML file into the entry under
 * GlobalDataInfo.ProductInfoKey, and SetDefaultConfigurationValues fills one shared static meter
 * configuration with fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using NorriLia.Interpretation;
using NorriLiaMeters.Common.ConfigurationData;
using System.Windows.Forms;
using NorriLiaMeters.Common.SharedFunctions;
using JalnoDor;
using Spark.Extensions;
using NorriLia.Interpretation.ZSep;
using ZSep = NorriLia.Interpretation.ZSep;


namespace GBLiberty112.Classes
{
    /// <summary>
    /// State for one product, stored in GlobalDataInfo.GlobalDataDic and shared by reference. A
    /// frame's SaveConfig writes into the section objects held here, so every later reader of the
    /// same entry sees those edits.
    /// </summary>
    class GlobalData
    {
        public string HashInformation
        {
            get;
            set;
        }

    public int selectedproducttype = 0;
        public string selectedproductname;
        public string selectedproductversion;
        public string selectedproductclem;
        public int[] selectedtarifftype;
        public int[] selectedimpCScheme;
        public int[] selectedexpCScheme;
        public int selectedversionrefno;

        public Int32 MaxTotalTOUSw;
        public Int32 MaxTOU;
        public Int32 MaxBlock;
        public Int32 MaxTOU_Hybrid;
        public Int32 MaxBlock_Hybrid;
        public Int32 MaxTOUSeason;
        public Int32 MaxTOUDayProfile;
        public Int32 MaxTOUWeek;
        public Int32 MaxTOUSwPerDay;
        public Int32 MaxTOUSpDates;
        public Int32 MaxFCSeason;
        public Int32 MaxFCDayProfile;
        public Int32 MaxFCWeek;
        public Int32 MaxFCSwPerDay;
        public Int32 MaxFCSpDates;
        public Int32 MaxDSTEntry;
        public Int32 MaxLSParameters;
        public Int32 MaxNoofThreshold;
        public Int32 MaxNoofPrices;
        public string SelectedCurrency = null;


        /// <summary>
        /// When this is null, the section-saving NextBtn_Click overloads save into
        /// DefaultMeterConfig instead. Otherwise they index it with the tariff index, which
        /// defaults to 0.
        /// </summary>
        public ZSep.MeterConfiguration[] MeterConfig { get; set; }
        public ZSep.MeterConfiguration DefaultMeterConfig { get; set; }
        public ZSep.CO2Section DefCO2Config { get; set; }
        public PProfileConfiguration PPConfig { get; set; }
        public ZSep.DstConfiguration DSTConfig { get; set; }
        public TimeSyncConfiguration TimeSyncConfig { get; set; }
        public EvtConfigurationMultiElement EventsConfig { get; set; }
        public ZSep.DemandLimitConfiguration DemandLimitConfig { get; set; }
        public LimitsConfiguration LimitsConfig { get; set; }
        public PTimeConfiguration PTimeConfig { get; set; }
        public ZSep.BomdConfiguration BomdConfig { get; set; }
        public MpanAndMpranConfiguration MpanMprnConfig { get; set; }
        public DefaultConfiguration DefaultConfig { get; set; }
        public TimeZoneConfiguration TimeZoneConfig { get; set; }
        public CurrencyConfiguration CurrConfig { get; set; }
        public TimeSyncLogThresholdConfiguration TimeSyncLogThConfig { get; set; }
        public BoostnDiversityConfiguration BoostnDiversityConfig { get; set; }
        public bool[] isbillingEnb;
        public string LoadTariffFileName { get; set; }

        public string clemvarfile { get; set; }
        public string clemvarfileextension { get; set; }
        public int CnvClemVersion { get; set; }

        public bool IsOperationTypeLoad { get; set; }
        public bool IsOperationTypeAdd { get; set; }
        /// <summary>
        /// NoOfTariff, DefaultTariff and the ActivationTime and IssuerId below start at these
        /// values until code assigns them. ReadXmlConfigurationData overwrites DefaultTariff from a
        /// DefaultConfigNum node.
        /// </summary>
        public int NoOfTariff = 0;
        public int DefaultTariff = 0;
        /// <summary>
        /// Every NextBtn_Click overload passes this, together with IssuerId, to the frame's
        /// SaveConfig. It starts at the same fixed UTC instant that the default sections in
        /// SetDefaultConfigurationValues use.
        /// </summary>
        public DateTime ActivationTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public UInt32 IssuerId = 1;

        public short[] StoredTariffID;
        public bool[] IsMultiElement { get; set; }
        /// <summary>
        /// Set to false at the start of each ReadXmlConfigurationData run. It becomes true only
        /// when the file's product name equals selectedproductname.
        /// </summary>
        public bool Iscorrectxml { get; set; }
        public bool[] IsAuxSwitchSupport { get; set; }

        public Dictionary<string, string> mVarFileParametersdic = new Dictionary<string, string>();  //Dictionary to store the mVarFile parameters if exist
        public Dictionary<string, byte[]> mXmlFileDatadic = new Dictionary<string, byte[]>();  //Dictionary to store the xml file parameters if exist
        public int NoofTariffOnLoad = 0;
        public EvtConfigurationMultiElement SupportedEventsConfig { get; set; }
        public EvtConfigurationMultiElement EnbaledEventsConfig { get; set; }
    }

    /// <summary>
    /// Process-wide registry of GlobalData entries. Because every member is static, all frames and
    /// readers share one set of state.
    /// </summary>
    static class GlobalDataInfo
    {
        /// <summary>
        /// Key that ReadXmlConfigurationData uses to look up the GlobalData it fills.
        /// </summary>
        public static string ProductInfoKey = null;

        public static GlobalData gGlobalData = null;

        public static bool[] UpdatedOnLoad = null;

        /// <summary>
        /// One entry per product key. The NextBtn_Click overloads read it with the indexer, which
        /// throws KeyNotFoundException when no entry exists for the key, so the entry has to be
        /// added before those handlers run.
        /// </summary>
        public static Dictionary<string, GlobalData> GlobalDataDic = new Dictionary<string, GlobalData>();

        /// <summary>
        /// Set from the last IsDefaultConfig node whose attribute can be read. Because it is
        /// static, its value carries over into later files that have no such node.
        /// </summary>
        public static bool blnSetDefaultConfig = false;

        /// <summary>
        /// Adds gd under key, or replaces the entry already there. Removing the key first avoids
        /// the ArgumentException that Dictionary.Add throws for a duplicate key.
        /// </summary>
        public static void FillNewMeterInfo(string key, GlobalData gd)
        {
            if (GlobalDataDic.ContainsKey(key))
            {
                GlobalDataDic.Remove(key);
            }
            GlobalDataDic.Add(key, gd);
        }
    }

    static class SetDefaultConfigurationValues
    {
        /// <summary>
        /// Created once and then mutated in place by MeterConfigDefaults. Anyone holding a
        /// reference to it sees every reset.
        /// </summary>
        public static ZSep.MeterConfiguration MtrConfig = new ZSep.MeterConfiguration(0);

        /// <summary>
        /// Each call assigns a fresh section object to each of the five sections it sets up.
        /// Earlier sections on MtrConfig are replaced, not merged.
        /// </summary>
        public static void MeterConfigDefaults()
        {

            MtrConfig.SupplierId = 000;
            // The section constructors take a timestamp and a number. Every default section here
            // gets the same fixed UTC instant and zero.
            ZSep.SupplierSection SupplierSection = new ZSep.SupplierSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 000);

            //
            // SupplierInformation
            //
            SupplierSection.SupplierInformation = new ZSep.SupplierInformation();
            SupplierSection.SupplierInformation.SupplierId = 0;
            SupplierSection.SupplierInformation.SupplierName = "DEFAULT";

            MtrConfig.SupplierSection = SupplierSection;

            //
            // TariffSection
            //
            ZSep.TariffSection TariffSection = new ZSep.TariffSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 000);

            //
            // TariffInformation
            //
            TariffSection.TariffInfo = new ZSep.TariffInformation();
            TariffSection.TariffInfo.AuxSwitchingOption = ZSep.ZbAuxSwitchingOption.None;
            TariffSection.TariffInfo.CompatibilityMode = ZSep.ZbCompatibilityMode.None;

            TariffSection.TariffInfo.MeterMode = ZSep.ZbMeterMode.None;
            TariffSection.TariffInfo.TariffDescription = "DEFAULT_PLAN";
            TariffSection.TariffInfo.TariffLabel = "DEFAULT_TAR";
            TariffSection.TariffInfo.TariffType = ZSep.ZbTariffType.None;

            //
            // ImportTariffScheme
            //
            TariffSection.ImportTariffScheme = new ZSep.TariffScheme();
            TariffSection.ImportTariffScheme.ChargingSchemeType = ZSep.ZbChargingSchemeType.None;

            // The threshold-count array gets one zero element, and TierCount below is set to zero.
            TariffSection.ImportTariffScheme.BlockThresholdCountForTiers = new byte[1];
            TariffSection.ImportTariffScheme.BlockThresholdCountForTiers[0] = 0;

            TariffSection.ImportTariffScheme.TierCount = 0x00;

            MtrConfig.TariffSection = TariffSection;

            //////////GeneralSection///////////

            ZSep.GeneralSection GeneralSection = new ZSep.GeneralSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0x00000000);

            //
            // SupplyControlInformation
            //
            GeneralSection.SupplyControlInfo = new ZSep.SupplyControlInformation();
            GeneralSection.SupplyControlInfo.SupplyControl = ZSep.ZbSupplyDisconnectionControl.None;

            MtrConfig.GeneralSection = GeneralSection;

            /////////CO2Section//////////////
            ZSep.CO2Section CO2Section = new ZSep.CO2Section(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0x00000000);

            //
            // ImportCO2Information
            //
            CO2Section.ImportCO2Info = new ZSep.CO2Information();
            // Decimal defaults are stored as unsigned integers scaled by 10 to the power of
            // TrailingDigit. Here the power is 4 and TrailingDigit is 4. The cast to UInt32
            // truncates any fraction left by the double multiplication.
            CO2Section.ImportCO2Info.CO2Value = (UInt32)(Convert.ToDouble("0.5246") * Math.Pow(10, 4));
            CO2Section.ImportCO2Info.Unit = ZSep.ZbCO2Unit.KGperkWh;
            CO2Section.ImportCO2Info.TrailingDigit = 0x04;

            MtrConfig.CO2Section = CO2Section;

            //
            // GasMeterSection
            //
            ZSep.GasMeterSection GasMeterSection = new ZSep.GasMeterSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0x00000000);

            //
            // CalorificValueConfiguration
            //
            GasMeterSection.CalorificValueConfig = new ZSep.CvConfiguration();
            // Same scaling with three places: 39.600 × 10^3 gives 39600, stored with TrailingDigit
            // 3.
            GasMeterSection.CalorificValueConfig.CalorificValue = (UInt32)(Convert.ToDouble("39.600") * Math.Pow(10, 3));
            GasMeterSection.CalorificValueConfig.CalorificValueUnit = ZSep.ZbCalorificValueUnit.MJPerM3;
            GasMeterSection.CalorificValueConfig.TrailingDigit = (byte)3;

            //
            // ConversionFactorConfiguration
            //
            GasMeterSection.ConversionFactorConfig = new ZSep.CfConfiguration();
            // Six implied decimal places, matching TrailingDigit 6 on the next line.
            GasMeterSection.ConversionFactorConfig.ConversionFactor = (UInt32)(Convert.ToDouble("1.022640") * Math.Pow(10, 6));
            GasMeterSection.ConversionFactorConfig.TrailingDigit = (byte)6;

            MtrConfig.GasMeterSection = GasMeterSection;         

        }       
    }


    /// <summary>
    /// Moves between configuration frames represented as TreeView nodes. Each node's Tag holds a
    /// CeweMCPlugIn, and calling DoClick on it switches the frame. The overloads that take a frame
    /// interface save that frame's data before they move.
    /// </summary>
    static class NavigationOfFrames
    {
        /// <summary>
        /// Picks the frame before the current one in a depth-first walk of the tree.
        /// </summary>
        public static void PreviousBtn_Click(object sender, System.EventArgs e, TreeNode treeNode)
        {
            // If the previous sibling has children, it goes to that sibling's last child. With no
            // previous sibling it goes to the parent. Otherwise it goes to the previous sibling
            // itself.
            if (treeNode.PrevNode != null && treeNode.PrevNode.LastNode != null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.PrevNode.LastNode.Tag)).DoClick(e);
            }
            else if (treeNode.PrevNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.PrevNode.Tag)).DoClick(e);
            }

        }

        /// <summary>
        /// Plain forward move with no save, and the only overload that steps down into child nodes.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode)
        {
            // If the node has both a next sibling and children, it goes to its first child. With
            // no next sibling it goes to the parent's next sibling, even if the node has children.
            // Otherwise it goes to the next sibling.
            if (treeNode.NextNode != null && treeNode.FirstNode != null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.FirstNode.Tag)).DoClick(e);
            }
            else if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }

        }

        /// <summary>
        /// Saves the current meter-configuration frame and then moves forward. Unlike the plain
        /// overload, it never steps into children: it goes to the next sibling, or to the parent's
        /// next sibling when there is none.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmMeterConfigFrame section, int? TariffIndex = 0)
        {
            // The product key comes from the tree's currently selected node, not from treeNode, so
            // the data edited belongs to whatever product the selection sits under.
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            // A product without per-tariff configurations saves into its single default
            // configuration instead.
            if (gd.MeterConfig == null)
            {
                // When SaveConfig returns false, the method returns before navigating, so the user
                // stays on the current frame.
                if (!(section.SaveConfig(gd.DefaultMeterConfig, gd.ActivationTime, gd.IssuerId)))
                {
                    return;
                }
            }
            else
            {
                // TariffIndex picks which tariff's configuration the frame writes into. Leaving it
                // out gives 0, the first element.
                if (!(section.SaveConfig(gd.MeterConfig[TariffIndex.Value], gd.ActivationTime, gd.IssuerId)))
                {
                    return;
                }
            }
            // The move forward happens only after a successful save, because every failed save has
            // already returned above.
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        /// <summary>
        /// Same flow as the meter-configuration overload, but the frame also receives the product's
        /// currency configuration to save into.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmCurrencyConfigFrame section, int? TariffIndex = 0)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (gd.MeterConfig == null)
            {
                if (!(section.SaveConfig(gd.DefaultMeterConfig, gd.CurrConfig, gd.ActivationTime, gd.IssuerId)))
                {
                    return;
                }
            }
            else
            {
                if (!(section.SaveConfig(gd.MeterConfig[TariffIndex.Value], gd.CurrConfig, gd.ActivationTime, gd.IssuerId)))
                {
                    return;
                }
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }
        /// <summary>
        /// Saves into the product's PPConfig as it stands. No null check is made here, so whether a
        /// null section is accepted depends on the frame's SaveConfig.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmParameterConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (!(section.SaveConfig(gd.PPConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmDSTConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (!(section.SaveConfig(gd.DSTConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmMultiElementEventsConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (!(section.SaveConfig(gd.EventsConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        /// <summary>
        /// Creates the demand-limit section on first use, so the frame always gets an object to
        /// write into. The new object is kept on the GlobalData, so later frames see the same
        /// instance.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmDemandLimitConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (gd.DemandLimitConfig == null)
                gd.DemandLimitConfig = new ZSep.DemandLimitConfiguration();
            if (!(section.SaveConfig(gd.DemandLimitConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        /// <summary>
        /// Same lazy creation as the demand-limit overload, here for the boost and diversity
        /// section.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmBoostnDiversityConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (gd.BoostnDiversityConfig == null)
                gd.BoostnDiversityConfig = new BoostnDiversityConfiguration();
            if (!(section.SaveConfig(gd.BoostnDiversityConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        /// <summary>
        /// A single frame saves three sections at once: time sync, time zone and the time-sync log
        /// threshold.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmTimeSyncConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (!(section.SaveConfig(gd.TimeSyncConfig, gd.TimeZoneConfig, gd.TimeSyncLogThConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }

            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        /// <summary>
        /// One frame saves both the limits section and the PTime section.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmPTimeandLimitsConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (!(section.SaveConfig(gd.LimitsConfig, gd.PTimeConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }



        /// <summary>
        /// Saves the BOMD section, then moves forward as the other overloads do.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmBOMDConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            if (!(section.SaveConfig(gd.BomdConfig, gd.ActivationTime, gd.IssuerId)))
            {
                return;
            }
            if (treeNode.NextNode == null)
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.Parent.NextNode.Tag)).DoClick(e);
            }
            else
            {
                ((JalnoDor.CeweMCPlugIn)(treeNode.NextNode.Tag)).DoClick(e);
            }
        }

        /// <summary>
        /// Unlike the other overloads, this one neither checks SaveConfig's result nor navigates
        /// afterwards, so the user stays on this frame whether or not the save succeeds.
        /// </summary>
        public static void NextBtn_Click(object sender, System.EventArgs e, TreeNode treeNode, IGbsmMPANandMPRNConfigFrame section)
        {
            string strprodkey = CommonLibrary.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);
            GlobalData gd = GlobalDataInfo.GlobalDataDic[strprodkey];
            section.SaveConfig(gd.MpanMprnConfig, gd.ActivationTime, gd.IssuerId);
        }

        /// <summary>
        /// KeyPress filter that lets only digits and a few editing keys into a text box. Setting
        /// Handled to true keeps the character out of the box.
        /// </summary>
        public static void TextBox_Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace and space are let through without further checks.
            if (e.KeyChar == (int)Keys.Control || e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Space)
            {
                return;
            }

            // Keys.D0 and Keys.D9 have the character codes of '0' and '9', so any character
            // outside that range is blocked.
            if (e.KeyChar < (char)Keys.D0 || e.KeyChar > (char)Keys.D9)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Cuts the control's value down to its DecimalPlaces, with no rounding. For example, with
        /// two places, 1.239 × 100 = 123.9, which truncates to 123 and gives 1.23. When this runs
        /// from ValueChanged, assigning Value again can raise the event a second time, but that
        /// pass finds nothing left to cut.
        /// </summary>
        public static void NumericUpDownValueChangeHandler(NumericUpDown sender)
        {
            decimal scale = (System.Convert.ToDecimal(Math.Pow(10, sender.DecimalPlaces)));
            sender.Value = Math.Truncate(sender.Value * scale) / scale;
        }

    }



    /// <summary>
    /// Reads one configuration XML file into the GlobalData registered under
    /// GlobalDataInfo.ProductInfoKey. All work happens in the constructor. PName, TagName and Data
    /// expose the last values read.
    /// </summary>
    internal class ReadXmlConfigurationData
    {
        string _PName = String.Empty;
        string _TagName = String.Empty;
        string _Data = String.Empty;

        /// <summary>
        /// Either the shared registered entry, so reads become visible to the rest of the program,
        /// or a new GlobalData that is not added to the dictionary.
        /// </summary>
        GlobalData mGlobalData;

        public string PName { get { return _PName; } }
        public string TagName { get { return _TagName; } }
        public string Data { get { return _Data; } }

        /// <summary>
        /// Nearly all errors are swallowed inside the try below. Callers learn whether the file was
        /// accepted only through Iscorrectxml on the registered entry.
        /// </summary>
        public ReadXmlConfigurationData(string filePath)
        {

            // ProductInfoKey is read before the try block, so an exception from this lookup
            // propagates to the caller instead of being swallowed.
            if ((GlobalDataInfo.GlobalDataDic).ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
                mGlobalData = new GlobalData();

            // Cleared and reset before anything is read, so a file that is missing, malformed or
            // for another product leaves no stale records from an earlier load.
            mGlobalData.mXmlFileDatadic.Clear();
            mGlobalData.Iscorrectxml = false;
            try
            {
                string xmlFileName = filePath;
                // An empty or all-space path skips loading and leaves Iscorrectxml false. A null
                // path throws on Trim, and the outer catch swallows that exception.
                if (filePath.Trim().Length > 0)
                {

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, the document's external references, such as DTDs or
                    // external entities, are not fetched while it loads.
                    xmlDoc.XmlResolver = null;
                    try
                    {
                        xmlDoc.Load(xmlFileName);
                    }
                    catch (XmlException execptionObj)
                    {
                        // Any load failure ends up in the outer catch, so the constructor returns
                        // without an error and Iscorrectxml stays false.
                        throw (execptionObj);
                    }

                    // When several Productinformation nodes exist, the last one whose attribute
                    // can be read sets PName. A node without the attribute throws a
                    // NullReferenceException on InnerText, which is caught, so that node is
                    // skipped.
                    foreach (XmlNode Item in xmlDoc.SelectNodes("//Productinformation"))
                    {
                        try
                        {
                            XmlAttributeCollection innerNodes1 = Item.Attributes;
                            if (innerNodes1 != null)
                            {
                                _PName = innerNodes1["productinfo"].InnerText;
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        catch
                        {
                            //ignore                            
                        }
                    }
                    foreach (XmlNode Item in xmlDoc.SelectNodes("//DefaultConfigNum"))
                    {
                        try
                        {
                            XmlAttributeCollection innerNodes1 = Item.Attributes;
                            if (innerNodes1 != null)
                            {
                                // Convert.ToInt32 throws on text that is not an integer. The catch
                                // skips that node and keeps DefaultTariff's earlier value.
                                mGlobalData.DefaultTariff = Convert.ToInt32(innerNodes1["defaultconfignum"].InnerText);
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        catch
                        {
                            //ignore                            
                        }
                    }


                    foreach (XmlNode Item in xmlDoc.SelectNodes("//IsDefaultConfig"))
                    {
                        try
                        {
                            XmlAttributeCollection innerNodes1 = Item.Attributes;
                            if (innerNodes1 != null)
                            {
                                // The comparison ignores case, so "true" and "True" also set the
                                // flag. Any other readable value clears it.
                                if (innerNodes1["defaultconfig"].InnerText.ToUpper() == "TRUE")
                                {
                                    GlobalDataInfo.blnSetDefaultConfig = true;
                                }
                                else
                                {
                                    GlobalDataInfo.blnSetDefaultConfig = false;
                                }

                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        catch
                        {
                            //ignore                            
                        }
                    }


                    // A fresh GlobalData has no selectedproductname, and PName starts as an empty
                    // string, so a product that is not registered never matches. Its Config
                    // records are then ignored.
                    if (PName == mGlobalData.selectedproductname)
                    {
                        mGlobalData.Iscorrectxml = true;
                        // Each Config node adds one record: its hex Data string converted to
                        // bytes, stored under its TagName.
                        foreach (XmlNode Item in xmlDoc.SelectNodes("//Config"))
                        {
                            try
                            {
                                XmlAttributeCollection innerNodes1 = Item.Attributes;
                                if (innerNodes1 != null)
                                {
                                    _TagName = innerNodes1["TagName"].InnerText;
                                    _Data = innerNodes1["Data"].InnerText;
                                    // A repeated TagName makes Add throw an ArgumentException,
                                    // which is caught, so the first occurrence is kept. A record
                                    // whose conversion throws is also dropped, while the records
                                    // before and after it are still read.
                                    mGlobalData.mXmlFileDatadic.Add(_TagName, BufferUtils.HexToByteArray(_Data));
                                }
                                else
                                {
                                    throw new Exception();
                                }
                            }
                            catch
                            {
                                //ignore                            
                            }
                        }
                    }
                    else
                        mGlobalData.Iscorrectxml = false;
                }
            }
            catch
            {
                //ignore                            
            }
        }
    }
}
