/*
 * Builds its tabs at construction from the tariff already stored in the global data for this
 * index, so the set of scheme pages and the visible tier columns stay fixed for the frame's life.
 * LoadConfig fills each SchemePage from the tariff and price sections and, when the calendar tab
 * is present, fills the TOU calendar. SaveConfig reads each page back through SaveScheme, checks
 * the total price count, and then saves the calendar. Decimal entries become thousandths through
 * ReadThousandths and are shown again through Thousandths. Every save check reports through Fail,
 * which names the configuration counted from 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Charging scheme of one stored tariff, chosen by the zero-based index given to the
    /// constructor: one tab per scheme the tariff has (import and export of element 1, import of
    /// element 2), each holding the blocks (Block), the tiers (TOU) or the tiers with their blocks
    /// (Hybrid) with their prices, plus the block period for Block and Hybrid; and, when any scheme
    /// uses tiers, a TOU calendar tab (day switches with the tier of each element, weeks, seasons,
    /// special days). Prices are entered in pence (cent), thresholds in kWh; both are stored in
    /// thousandths.
    /// </summary>
    public class TariffBlockHybidTiersFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// The controls and the save/load rules of one charging scheme.
        /// </summary>
        private class SchemePage
        {
            /// <summary>
            /// Shown in the tab text and in every error message about this scheme.
            /// </summary>
            public string Name;
            /// <summary>
            /// Decides the grid columns, whether a block period exists and how SaveScheme and
            /// ShowScheme read and fill rows.
            /// </summary>
            public ZbChargingSchemeType SchemeType;
            public TabPage Page;
            public DataGridView Grid;
            /// <summary>
            /// BlockStart, BlockUnit, BlockDuration and Resolution are created only when
            /// HasBlockPeriod is true; for TOU they stay null.
            /// </summary>
            public DateTimePicker BlockStart;
            public ComboBox BlockUnit;
            public NumericUpDown BlockDuration;
            public ComboBox Resolution;

            /// <summary>
            /// True for every scheme type but Block.
            /// </summary>
            public bool UsesTiers
            {
                get { return SchemeType != ZbChargingSchemeType.Block; }
            }

            /// <summary>
            /// True for every scheme type but TOU, so Block and Hybrid get the block-period group.
            /// </summary>
            public bool HasBlockPeriod
            {
                get { return SchemeType != ZbChargingSchemeType.TOU; }
            }

            /// <summary>
            /// Tier labels of the scheme as entered, in order (Hybrid: one per run of rows with the
            /// same label).
            /// </summary>
            public List<string> TierLabels()
            {
                // TOU keeps every row's label, repeats included. Hybrid adds a label only when it
                // differs from the previous row's label, so A, A, B, A gives A, B, A. Block
                // returns an empty list.
                List<string> labels = new List<string>();
                foreach (DataGridViewRow row in Grid.Rows)
                {
                    if (row.IsNewRow || SchemeType == ZbChargingSchemeType.Block)
                    {
                        continue;
                    }
                    string label = Convert.ToString(row.Cells["colTierLabel"].Value);
                    if (SchemeType == ZbChargingSchemeType.TOU || labels.Count == 0 || labels[labels.Count - 1] != label)
                    {
                        labels.Add(label);
                    }
                }
                return labels;
            }
        }

        /// <summary>
        /// Product entry from the shared global data: it supplies the stored tariffs, the currency,
        /// the billing flags and every limit checked on save.
        /// </summary>
        private GlobalData mGlobalData;
        private int _mTariffIndex = 0;
        /// <summary>
        /// Supplies the lists bound to the time-reference, duration-unit and resolution combos; it
        /// must exist before AddScheme runs in the constructor.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Every scheme page in the order its tab was added; Clear walks this list.
        /// </summary>
        private List<SchemePage> mSchemes = new List<SchemePage>();
        /// <summary>
        /// Page of each scheme, or null when the stored tariff has no such scheme; load, save and
        /// TierCount skip null pages.
        /// </summary>
        private SchemePage mImport;
        private SchemePage mExport;
        private SchemePage mImportElement2;

        public TariffBlockHybidTiersFrame(int TariffIndex)
        {
            _mTariffIndex = TariffIndex;
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            ObjDataFilter = new DataFilter();
            // The stored tariff decides which pages exist, so it must be present for this index
            // before the frame is built.
            TariffSection tariff = mGlobalData.MeterConfig[TariffIndex].TariffSection;
            InitializeComponent();
            ZbTariffType tariffType = tariff.TariffInfo.TariffType;
            // An import-only or export-only tariff gets one element-1 page, and an import-export
            // tariff gets both.
            if (tariffType == ZbTariffType.Import || tariffType == ZbTariffType.ImportExport)
            {
                mImport = AddScheme("Import - Element 1", tariff.ImportTariffScheme.ChargingSchemeType);
            }
            if (tariffType == ZbTariffType.Export || tariffType == ZbTariffType.ImportExport)
            {
                mExport = AddScheme("Export - Element 1", tariff.ExportTariffScheme.ChargingSchemeType);
            }
            // Element 2 gets a page whenever the stored tariff has an element-2 scheme, whatever
            // its tariff type.
            if (tariff.ImportTariffSchemeElement2 != null)
            {
                mImportElement2 = AddScheme("Import - Element 2", tariff.ImportTariffSchemeElement2.ChargingSchemeType);
            }
            // When every scheme is Block, no tier numbers can be used, so the calendar tab is
            // dropped.
            if (!mSchemes.Any(s => s.UsesTiers))
            {
                tabCntrlScheme.TabPages.Remove(tpCalDefinitions);
            }
            else
            {
                // The TOU calendar tab stays last.
                tabCntrlScheme.TabPages.Remove(tpCalDefinitions);
                tabCntrlScheme.TabPages.Add(tpCalDefinitions);
                cmbxCalTimeRef.DisplayMember = "TimeReference";
                cmbxCalTimeRef.ValueMember = "TimeRefId";
                cmbxCalTimeRef.DataSource = new List<TimeReferenceEnum>(ObjDataFilter.GetGBSMTimeRefSupported());
                // A tier column shows only for an element-1 scheme that uses tiers; the element-2
                // column shows whenever element 2 has a page.
                colImportTierE1.Visible = mImport != null && mImport.UsesTiers;
                colExportTierE1.Visible = mExport != null && mExport.UsesTiers;
                colImportTierE2.Visible = mImportElement2 != null;
            }
            // Clear runs after all pages exist, so each block period gets its defaults.
            Clear();
        }

        private string PriceUnit
        {
            // Only the price column header text changes with the currency.
            get { return (mGlobalData.CurrConfig != null && mGlobalData.CurrConfig.CCode == ZbCurrencyCode.Euro) ? "cent" : "pence"; }
        }

        /// <summary>
        /// Adds the tab of one scheme: its grid and, for Block and Hybrid, the block period.
        /// </summary>
        private SchemePage AddScheme(string name, ZbChargingSchemeType schemeType)
        {
            SchemePage scheme = new SchemePage { Name = name, SchemeType = schemeType };
            // Example: "Import - Element 1" with TOU gives the tab text "Import - Element 1 (TOU)"
            // and the name "tpImportElement1", and its grid is named "grdtpImportElement1".
            scheme.Page = new TabPage(name + " (" + schemeType + ")");
            scheme.Page.Name = "tp" + name.Replace(" ", string.Empty).Replace("-", string.Empty);
            scheme.Page.AutoScroll = true;
            // Added first, so its combos bind as soon as they get their lists.
            tabCntrlScheme.TabPages.Add(scheme.Page);
            string price = "Price (" + PriceUnit + "/kWh)";
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            // Column order fixes the cell order that ShowScheme passes to Rows.Add: Block has
            // threshold then price, TOU has label then price, and Hybrid has label, summation,
            // threshold and price.
            if (schemeType != ZbChargingSchemeType.Block)
            {
                columns.Add(FrameLayout.TextColumn("colTierLabel", "Tier Label"));
            }
            if (schemeType == ZbChargingSchemeType.Hybrid)
            {
                columns.Add(FrameLayout.CheckColumn("colSummation", "Summation Tier"));
            }
            if (schemeType != ZbChargingSchemeType.TOU)
            {
                columns.Add(FrameLayout.TextColumn("colThreshold", "Threshold (kWh), empty = last block"));
            }
            columns.Add(FrameLayout.TextColumn("colPrice", price));
            string hint = schemeType == ZbChargingSchemeType.Block ? "Blocks: one row per block, the last block without threshold."
                : schemeType == ZbChargingSchemeType.TOU ? "Tiers: one row per tier."
                : "Tiers and blocks: one row per block; rows with the same tier label form a tier, its last block without threshold.";
            FrameLayout.AddLabel(scheme.Page, hint, 6, 4);
            scheme.Grid = FrameLayout.AddGrid(scheme.Page, "grd" + scheme.Page.Name, 6, 26, 550, 230, columns.ToArray());
            if (scheme.HasBlockPeriod)
            {
                GroupBox group = FrameLayout.AddGroup(scheme.Page, "grpbxBlockPeriod", "Block Period", 262, 110);
                FrameLayout.AddLabel(group, "Start Time", 6, 20);
                scheme.BlockStart = new DateTimePicker();
                scheme.BlockStart.Format = DateTimePickerFormat.Custom;
                scheme.BlockStart.CustomFormat = "dd-MMM-yyyy HH:mm";
                scheme.BlockStart.Location = new System.Drawing.Point(150, 20);
                scheme.BlockStart.Name = "dttmepikrStartTime";
                scheme.BlockStart.Size = new System.Drawing.Size(150, 20);
                group.Controls.Add(scheme.BlockStart);
                FrameLayout.AddLabel(group, "Duration", 6, 48);
                // The duration is a whole number from 1 to 366.
                scheme.BlockDuration = FrameLayout.AddNumeric(group, "txtbxBDurP", 150, 48, 0, 1, 366, null);
                scheme.BlockUnit = FrameLayout.AddCombo(group, "cmbxBDPUnit", 310, 48, 100);
                scheme.BlockUnit.DisplayMember = "PeriodDurDescription";
                scheme.BlockUnit.ValueMember = "PeriodDurId";
                // The duration-mode entry with ID 0 is left out of the unit list.
                scheme.BlockUnit.DataSource = ObjDataFilter.GetGBSMPeriodDurationSupported().Where(p => p.PeriodDurId != 0).ToList();
                FrameLayout.AddLabel(group, "Tariff Resolution Period", 6, 76);
                scheme.Resolution = FrameLayout.AddCombo(group, "cmbxTariffResPeriod", 150, 76, 200);
                scheme.Resolution.DisplayMember = "TariffResDescription";
                scheme.Resolution.ValueMember = "TariffResId";
                scheme.Resolution.DataSource = new List<TariffResolutionPeriod>(ObjDataFilter.GetGBSMTariffResPeriodSupported());
            }
            mSchemes.Add(scheme);
            return scheme;
        }

        public void Clear()
        {
            foreach (SchemePage scheme in mSchemes)
            {
                scheme.Grid.Rows.Clear();
                if (scheme.HasBlockPeriod)
                {
                    // Default block period: today at midnight, a duration of 1, and the unit and
                    // resolution entries with the IDs given here.
                    scheme.BlockStart.Value = DateTime.Now.Date;
                    scheme.BlockUnit.SelectedValue = 3;
                    scheme.BlockDuration.Value = 1;
                    scheme.Resolution.SelectedValue = 0;
                }
            }
            txtbxCalName.Text = string.Empty;
            // The time-reference combo is bound only when the calendar tab is kept, so selecting a
            // value is skipped on an unbound combo.
            if (cmbxCalTimeRef.DataSource != null)
            {
                cmbxCalTimeRef.SelectedValue = (int)ZbTimeReference.LocalTime;
            }
            grdDayDefinitionList.Rows.Clear();
            grdWeekDefinitionList.Rows.Clear();
            grdSeasonDefinitionList.Rows.Clear();
            grdSpecialDaysList.Rows.Clear();
        }

        #region Loading

        /// <summary>
        /// Turns a stored thousandths value into decimal text: 12345 gives "12.345".
        /// </summary>
        private static string Thousandths(uint value)
        {
            return ((decimal)value / 1000).ToString();
        }

        private static void ShowBlockPeriod(SchemePage scheme, BlockPeriod period)
        {
            // A missing period leaves the picker and combos at their Clear defaults.
            if (period == null || period.Duration == null)
            {
                return;
            }
            // The stored start time is UTC; the picker shows local time.
            scheme.BlockStart.Value = DateTime.SpecifyKind(period.Duration.StartTime, DateTimeKind.Utc).ToLocalTime();
            scheme.BlockUnit.SelectedValue = (int)period.Duration.Mode;
            scheme.BlockDuration.Value = period.Duration.Duration;
            scheme.Resolution.SelectedValue = (int)period.TariffResolutionPeriod;
        }

        private static void ShowScheme(SchemePage scheme, TariffScheme tariffScheme, BlockOnlyBlockThresholds blockOnly, HybridBlockThresholds hybrid,
                                       TierLabelInformation tiers, BlockPeriod period, PriceMatrix prices)
        {
            scheme.Grid.Rows.Clear();
            // Missing prices give no rows for Block, and empty price cells for TOU and Hybrid.
            uint[] price = (prices != null && prices.Prices != null) ? prices.Prices : new uint[0];
            switch (scheme.SchemeType)
            {
                case ZbChargingSchemeType.Block:
                    uint[] thresholds = (blockOnly != null && blockOnly.BlockThresholds != null) ? blockOnly.BlockThresholds : new uint[0];
                    // One row per price; the threshold cell stays empty once the thresholds run
                    // out, which marks the last block. Stored prices 10000, 12000, 15000 with
                    // thresholds 100000, 200000 give rows 100/10, 200/12 and empty/15.
                    for (int i = 0; i < price.Length; i++)
                    {
                        scheme.Grid.Rows.Add(i < thresholds.Length ? Thousandths(thresholds[i]) : string.Empty, Thousandths(price[i]));
                    }
                    break;
                case ZbChargingSchemeType.TOU:
                    // Rows follow the tier labels; a tier with no stored price gets an empty price
                    // cell.
                    for (int i = 0; tiers != null && tiers.TierLabels != null && i < tiers.TierLabels.Length; i++)
                    {
                        scheme.Grid.Rows.Add(tiers.TierLabels[i], i < price.Length ? Thousandths(price[i]) : string.Empty);
                    }
                    break;
                case ZbChargingSchemeType.Hybrid:
                    // Thresholds and prices are consumed in order across tiers. Example: counts
                    // {1, 0}, thresholds {5000} and three prices give tier 1 a row with threshold
                    // 5 and a row without one, then tier 2 one row without one, each row taking
                    // the next price.
                    int thresholdIndex = 0;
                    int priceIndex = 0;
                    for (int tier = 0; tiers != null && tiers.TierLabels != null && tier < tiers.TierLabels.Length; tier++)
                    {
                        // Bit n of the mask is the summation flag of tier index n, and every block
                        // row of that tier shows the same tick.
                        bool summation = ((hybrid.BlockThresholdMask >> tier) & 1) == 1;
                        // A tier with k thresholds has k + 1 blocks.
                        for (int block = 0; block <= tariffScheme.BlockThresholdCountForTiers[tier]; block++)
                        {
                            string threshold = block < tariffScheme.BlockThresholdCountForTiers[tier] ? Thousandths(hybrid.BlockThresholds[thresholdIndex++]) : string.Empty;
                            scheme.Grid.Rows.Add(tiers.TierLabels[tier], summation, threshold, priceIndex < price.Length ? Thousandths(price[priceIndex]) : string.Empty);
                            priceIndex++;
                        }
                    }
                    break;
            }
            if (scheme.HasBlockPeriod)
            {
                ShowBlockPeriod(scheme, period);
            }
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                if (config == null || config.TariffSection == null || config.PriceSection == null)
                {
                    Clear();
                    return;
                }
                // When this tariff's flag is set, the defaults are shown instead of the loaded
                // values.
                if (GlobalDataInfo.UpdatedOnLoad[_mTariffIndex])
                {
                    Clear();
                    return;
                }
                TariffSection tariff = config.TariffSection;
                if (mImport != null)
                {
                    ShowScheme(mImport, tariff.ImportTariffScheme, tariff.ImportBlockThresholdsBlockOnly, tariff.ImportBlockThresholdsHybrid, tariff.ImportTierLabels, tariff.ImportBlockPeriod, config.PriceSection.ImportPrice);
                }
                if (mExport != null)
                {
                    ShowScheme(mExport, tariff.ExportTariffScheme, tariff.ExportBlockThresholdsBlockOnly, tariff.ExportBlockThresholdsHybrid, tariff.ExportTierLabels, tariff.ExportBlockPeriod, config.PriceSection.ExportPrice);
                }
                if (mImportElement2 != null)
                {
                    // Element 2 is shown with null thresholds and a null block period, so only its
                    // tier labels and prices reach the grid.
                    ShowScheme(mImportElement2, tariff.ImportTariffSchemeElement2, null, null, tariff.ImportTierLabelsElement2, null, config.PriceSection.ImportPriceElement2);
                }
                // Calendar loading needs both the calendar tab and a stored TOU calendar.
                if (tabCntrlScheme.TabPages.Contains(tpCalDefinitions) && tariff.TouCalendar != null)
                {
                    LoadTOUCalenderConfig(config);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("TARIFF SCHEME : " + ex.Message.ToString());
            }
        }

        private void LoadTOUCalenderConfig(MeterConfiguration config)
        {
            TariffSection tariff = config.TariffSection;
            txtbxCalName.Text = tariff.TouCalendar.CalendarName;
            cmbxCalTimeRef.SelectedValue = (int)tariff.TouCalendar.TimeReference;
            grdDayDefinitionList.Rows.Clear();
            // The multi-element day table is used when present; otherwise the single-element table
            // fills the rows with 0 as the element-2 tier.
            if (tariff.TouDaysMultipleElements != null && tariff.TouDaysMultipleElements.TouDays != null)
            {
                foreach (TouDayMultiElement day in tariff.TouDaysMultipleElements.TouDays.OrderBy(d => d.DayId))
                {
                    foreach (TouSwitchMultiElement touSwitch in day.TouSwitchesMultiElement)
                    {
                        // Cell order matches the grid columns: day ID, start time, the three tier
                        // numbers, then the two aux switches.
                        grdDayDefinitionList.Rows.Add(day.DayId, CalendarGrids.ShowTime(touSwitch.StartTime), touSwitch.ImportTierIndexElement1,
                            touSwitch.ExportTierIndexElement1, touSwitch.ImportTierIndexElement2, touSwitch.EnableAuxSwitch1, touSwitch.EnableAuxSwitch2);
                    }
                }
            }
            else if (tariff.TouDays != null && tariff.TouDays.TouDays != null)
            {
                foreach (TouDay day in tariff.TouDays.TouDays.OrderBy(d => d.DayId))
                {
                    foreach (TouSwitch touSwitch in day.TouSwitches)
                    {
                        grdDayDefinitionList.Rows.Add(day.DayId, CalendarGrids.ShowTime(touSwitch.StartTime), touSwitch.ImportTierIndex,
                            touSwitch.ExportTierIndex, 0, touSwitch.EnableAuxSwitch1, touSwitch.EnableAuxSwitch2);
                    }
                }
            }
            CalendarGrids.ShowWeeks(grdWeekDefinitionList, tariff.TouCalendar.Weeks);
            CalendarGrids.ShowSeasons(grdSeasonDefinitionList, tariff.TouCalendar.Seasons);
            if (config.TouSpeicalDaySection != null && config.TouSpeicalDaySection.SpecialDays != null)
            {
                CalendarGrids.ShowSpecialDays(grdSpecialDaysList, config.TouSpeicalDaySection.SpecialDays.SpecialDays);
            }
        }

        #endregion

        #region Saving

        private bool Fail(string message)
        {
            // Every save failure comes through here: it shows the message with the configuration
            // number counted from 1 and returns false for the caller to pass on.
            MessageBox.Show(message + " (Configuration " + (_mTariffIndex + 1).ToString() + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private static bool ReadThousandths(object value, out uint result)
        {
            decimal number;
            result = 0;
            // Rejects null, non-numbers, negatives and values whose thousandths exceed
            // uint.MaxValue; decimal.TryParse uses the current culture.
            if (value == null || !decimal.TryParse(value.ToString().Trim(), out number) || number < 0 || number * 1000 > uint.MaxValue)
            {
                return false;
            }
            // The cast drops any digit past the third decimal: 1.2345 gives 1234.
            result = (uint)(number * 1000);
            return true;
        }

        private static bool IsEmpty(object value)
        {
            // Null, empty or whitespace-only cells count as empty.
            return value == null || value.ToString().Trim() == string.Empty;
        }

        /// <summary>
        /// Adds the thresholds of a run of blocks to thresholds: every block but the last needs
        /// one, the last none; false at the first block that breaks this.
        /// </summary>
        private static bool ReadBlockThresholds(List<DataGridViewRow> blockRows, List<uint> thresholds)
        {
            for (int i = 0; i < blockRows.Count; i++)
            {
                object cell = blockRows[i].Cells["colThreshold"].Value;
                bool last = i == blockRows.Count - 1;
                uint threshold;
                // A row breaks the rule when "is last" and "threshold is empty" disagree: the last
                // row must be empty and every other row filled. Rows 100, 250, empty add 100000
                // and 250000; rows 100, empty, empty fail at the second row.
                if (last != IsEmpty(cell))
                {
                    return false;
                }
                if (last)
                {
                    continue;
                }
                if (!ReadThousandths(cell, out threshold))
                {
                    return false;
                }
                thresholds.Add(threshold);
            }
            return true;
        }

        private bool SaveBlockPeriod(SchemePage scheme, BlockPeriod period)
        {
            // A billing-period resolution needs billing enabled for this tariff index in the
            // global data.
            if (Convert.ToInt32(scheme.Resolution.SelectedValue) == (int)ZbTariffResolutionPeriod.BillingPeriod && !mGlobalData.isbillingEnb[_mTariffIndex])
            {
                return Fail("Please enable billing to select 'Billing Period' as Tariff Resolution Period for " + scheme.Name + ".");
            }
            // The comparison uses local time, which is what the picker shows.
            if (scheme.BlockStart.Value > DateTime.Now)
            {
                return Fail("Future date & time is not allowed for Block period start time of " + scheme.Name + ".");
            }
            period.Duration = new DurationInfo();
            // Stored to the minute, in UTC.
            period.Duration.StartTime = scheme.BlockStart.Value.AddSeconds(-scheme.BlockStart.Value.Second).ToUniversalTime();
            period.Duration.Duration = (ushort)scheme.BlockDuration.Value;
            period.Duration.Mode = (ZbDurationMode)(byte)Convert.ToInt32(scheme.BlockUnit.SelectedValue);
            period.TariffResolutionPeriod = (ZbTariffResolutionPeriod)(byte)Convert.ToInt32(scheme.Resolution.SelectedValue);
            return true;
        }

        /// <summary>
        /// Reads one scheme's grid into the scheme, its thresholds, tier labels, block period and
        /// prices; the subsections another scheme type would use are left null.
        /// </summary>
        private bool SaveScheme(SchemePage scheme, TariffScheme tariffScheme, out BlockOnlyBlockThresholds blockOnly, out HybridBlockThresholds hybrid,
                                out TierLabelInformation tiers, out BlockPeriod period, out PriceMatrix prices)
        {
            blockOnly = null;
            hybrid = null;
            tiers = null;
            period = null;
            prices = new PriceMatrix();
            // The blank entry row is left out before any count or check.
            List<DataGridViewRow> rows = scheme.Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
            List<uint> priceList = new List<uint>();
            List<uint> thresholdList = new List<uint>();
            if (rows.Count == 0)
            {
                return Fail("At least 1 " + (scheme.SchemeType == ZbChargingSchemeType.Block ? "block" : "tier") + " must be defined for " + scheme.Name + ".");
            }
            // Every row's price is checked, then its tier label for tier schemes; the first bad
            // row stops the save.
            foreach (DataGridViewRow row in rows)
            {
                uint price;
                if (!ReadThousandths(row.Cells["colPrice"].Value, out price))
                {
                    return Fail("Enter a price in row " + (row.Index + 1) + " of " + scheme.Name + ".");
                }
                priceList.Add(price);
                if (scheme.UsesTiers && IsEmpty(row.Cells["colTierLabel"].Value))
                {
                    return Fail("Enter a tier label in row " + (row.Index + 1) + " of " + scheme.Name + ".");
                }
            }
            switch (scheme.SchemeType)
            {
                case ZbChargingSchemeType.Block:
                    if (!ReadBlockThresholds(rows, thresholdList))
                    {
                        return Fail("Every block but the last needs a threshold, the last block none, in " + scheme.Name + ".");
                    }
                    // The block count is checked only after the thresholds are valid.
                    if (rows.Count > mGlobalData.MaxBlock)
                    {
                        return Fail(string.Format("Maximum {0} Block definitions are allowed for {1}.", mGlobalData.MaxBlock, scheme.Name));
                    }
                    blockOnly = new BlockOnlyBlockThresholds();
                    // A scaling factor of -3 matches the thousandths that ReadThousandths
                    // produces.
                    blockOnly.ThresholdScalingFactor = -3;
                    blockOnly.BlockThresholds = thresholdList.ToArray();
                    // A Block scheme has no tiers and a single entry holding its threshold count,
                    // so three blocks store 2.
                    tariffScheme.TierCount = 0;
                    tariffScheme.BlockThresholdCountForTiers = new byte[] { (byte)thresholdList.Count };
                    break;
                case ZbChargingSchemeType.TOU:
                    if (rows.Count > mGlobalData.MaxTOU)
                    {
                        return Fail(string.Format("Maximum {0} Tier definitions are allowed for {1}.", mGlobalData.MaxTOU, scheme.Name));
                    }
                    tiers = new TierLabelInformation();
                    tiers.TierLabels = scheme.TierLabels().ToArray();
                    tariffScheme.TierCount = (byte)tiers.TierLabels.Length;
                    // TOU has no per-tier block counts.
                    tariffScheme.BlockThresholdCountForTiers = null;
                    break;
                case ZbChargingSchemeType.Hybrid:
                    List<string> labels = scheme.TierLabels();
                    List<byte> counts = new List<byte>();
                    ushort mask = 0;
                    int rowIndex = 0;
                    for (int tier = 0; tier < labels.Count; tier++)
                    {
                        List<DataGridViewRow> tierRows = new List<DataGridViewRow>();
                        // A tier takes rows while the label matches and the last row taken still
                        // has a threshold, so it stops after its first row with an empty
                        // threshold. Two adjacent tiers with the same label form one label run, so
                        // the second tier's rows are left over and fail the rowIndex check below.
                        while (rowIndex < rows.Count && Convert.ToString(rows[rowIndex].Cells["colTierLabel"].Value) == labels[tier] && (tierRows.Count == 0 || !IsEmpty(tierRows[tierRows.Count - 1].Cells["colThreshold"].Value)))
                        {
                            tierRows.Add(rows[rowIndex++]);
                        }
                        if (tierRows.Count > mGlobalData.MaxBlock_Hybrid)
                        {
                            return Fail(string.Format("Maximum {0} blocks per tier are allowed for {1}.", mGlobalData.MaxBlock_Hybrid, scheme.Name));
                        }
                        if (!ReadBlockThresholds(tierRows, thresholdList))
                        {
                            return Fail("Every block of tier " + labels[tier] + " but its last needs a threshold, the last block none, in " + scheme.Name + ".");
                        }
                        // Bit n of the mask marks tier n + 1 as a summation tier.
                        if (Convert.ToBoolean(tierRows[0].Cells["colSummation"].Value))
                        {
                            // The summation flag is read from the tier's first row only.
                            mask |= (ushort)(1 << tier);
                        }
                        // A tier's stored count is its number of thresholds, one less than its
                        // number of blocks.
                        counts.Add((byte)(tierRows.Count - 1));
                    }
                    if (rowIndex != rows.Count)
                    {
                        return Fail("Adjacent tiers need different tier labels in " + scheme.Name + ".");
                    }
                    if (labels.Count > mGlobalData.MaxTOU_Hybrid)
                    {
                        return Fail(string.Format("Maximum {0} Hybrid tiers are allowed for {1}.", mGlobalData.MaxTOU_Hybrid, scheme.Name));
                    }
                    // Hybrid needs at least one threshold across all tiers, so a scheme made only
                    // of single-block tiers fails.
                    if (thresholdList.Count == 0)
                    {
                        return Fail("At least 1 Block Threshold must be defined for any one of the tiers of " + scheme.Name + ".");
                    }
                    hybrid = new HybridBlockThresholds();
                    hybrid.ThresholdScalingFactor = -3;
                    hybrid.BlockThresholdMask = mask;
                    hybrid.BlockThresholds = thresholdList.ToArray();
                    tiers = new TierLabelInformation();
                    tiers.TierLabels = labels.ToArray();
                    tariffScheme.TierCount = (byte)labels.Count;
                    tariffScheme.BlockThresholdCountForTiers = counts.ToArray();
                    break;
            }
            // Only Block and Hybrid build a block period; for TOU, period stays null.
            if (scheme.HasBlockPeriod)
            {
                period = new BlockPeriod();
                if (!SaveBlockPeriod(scheme, period))
                {
                    return false;
                }
            }
            // Prices are kept in grid order, one per row, which is the order in which ShowScheme
            // consumes them.
            prices.Prices = priceList.ToArray();
            return true;
        }

        private int TierCount(SchemePage scheme)
        {
            // Tier numbers for an element may go up to this count, so a missing or Block scheme
            // allows only 0 or an empty cell.
            return (scheme != null && scheme.UsesTiers) ? scheme.TierLabels().Count : 0;
        }

        /// <summary>
        /// Reads the TOU calendar tab. Tier cells hold the tier number of each element (0 = none),
        /// which must exist in that element's scheme.
        /// </summary>
        private bool SaveTOUCalenderConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            Week[] weeks;
            Season[] seasons;
            SpecialDay[] specialDays;
            string error;
            if (txtbxCalName.Text.Trim() == string.Empty)
            {
                return Fail("TOU Calendar Name must be defined.");
            }
            SortedDictionary<byte, List<TouSwitchMultiElement>> days = new SortedDictionary<byte, List<TouSwitchMultiElement>>();
            // Index i of tierCounts matches tierColumns[i] below: import element 1, export element
            // 1, import element 2.
            int[] tierCounts = { TierCount(mImport), TierCount(mExport), TierCount(mImportElement2) };
            foreach (DataGridViewRow row in grdDayDefinitionList.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                byte dayId;
                TimeInfo start = null;
                // Empty tier cells stay 0, meaning no tier. Example: an import scheme with three
                // tiers accepts 0 to 3 in its column and rejects 4.
                byte[] tiers = new byte[3];
                // A day ID and a start time are required. Switches are grouped by day ID in a
                // sorted dictionary, so days come out in ascending ID order with switches in grid
                // order within each day.
                bool valid = CalendarGrids.ReadByte(row.Cells[colTouDayId.Index].Value, out dayId) && CalendarGrids.ReadTime(row.Cells[colTouStartTime.Index].Value, out start);
                DataGridViewColumn[] tierColumns = { colImportTierE1, colExportTierE1, colImportTierE2 };
                for (int i = 0; i < 3 && valid; i++)
                {
                    object cell = row.Cells[tierColumns[i].Index].Value;
                    valid = IsEmpty(cell) || (CalendarGrids.ReadByte(cell, out tiers[i]) && tiers[i] <= tierCounts[i]);
                }
                if (!valid)
                {
                    return Fail(string.Format("Enter a day ID, a start time (HH:mm) and existing tier numbers in TOU day row {0}.", row.Index + 1));
                }
                if (!days.ContainsKey(dayId))
                {
                    days.Add(dayId, new List<TouSwitchMultiElement>());
                }
                days[dayId].Add(new TouSwitchMultiElement
                {
                    StartTime = start,
                    ImportTierIndexElement1 = tiers[0],
                    ExportTierIndexElement1 = tiers[1],
                    ImportTierIndexElement2 = tiers[2],
                    EnableAuxSwitch1 = Convert.ToBoolean(row.Cells[colAuxSwitch1.Index].Value),
                    EnableAuxSwitch2 = Convert.ToBoolean(row.Cells[colAuxSwitch2.Index].Value),
                });
            }
            if (!CalendarGrids.ReadWeeks(grdWeekDefinitionList, "TOU", out weeks, out error) ||
                !CalendarGrids.ReadSeasons(grdSeasonDefinitionList, "TOU", out seasons, out error) ||
                !CalendarGrids.ReadSpecialDays(grdSpecialDaysList, "TOU", out specialDays, out error))
            {
                return Fail(error);
            }
            // The day checks run after weeks, seasons and special days are read, so a table error
            // is reported before a missing day.
            if (days.Count == 0)
            {
                return Fail("One TOU Day definition must be defined.");
            }
            if (days.Count > 1 && weeks.Length == 0)
            {
                return Fail("One Week definition must be defined.");
            }
            if (weeks.Length > 1 && seasons.Length == 0)
            {
                return Fail("One Season definition must be defined.");
            }
            // The CLEM variable file gives the meter's limits for each table.
            if (days.Count > mGlobalData.MaxTOUDayProfile || days.Values.Any(d => d.Count > mGlobalData.MaxTOUSwPerDay) || days.Values.Sum(d => d.Count) > mGlobalData.MaxTotalTOUSw ||
                weeks.Length > mGlobalData.MaxTOUWeek || seasons.Length > mGlobalData.MaxTOUSeason || specialDays.Length > mGlobalData.MaxTOUSpDates)
            {
                return Fail(string.Format("TOU calendar allows at most {0} days of {1} switches ({2} in total), {3} weeks, {4} seasons and {5} special days.",
                    mGlobalData.MaxTOUDayProfile, mGlobalData.MaxTOUSwPerDay, mGlobalData.MaxTotalTOUSw, mGlobalData.MaxTOUWeek, mGlobalData.MaxTOUSeason, mGlobalData.MaxTOUSpDates));
            }

            // Nothing reaches the configuration until every check above has passed.
            TariffSection tariff = config.TariffSection;
            tariff.TouCalendar = new Calendar();
            tariff.TouCalendar.CalendarName = txtbxCalName.Text;
            tariff.TouCalendar.TimeReference = (ZbTimeReference)(byte)Convert.ToInt32(cmbxCalTimeRef.SelectedValue);
            tariff.TouCalendar.Weeks = weeks;
            tariff.TouCalendar.Seasons = seasons;
            // The multi-element day table serves every tariff; a single-element tariff also keeps
            // its element-1 day table.
            tariff.TouDaysMultipleElements = new TouDaysInformationMultiElement();
            tariff.TouDaysMultipleElements.TouDays = days.Select(d => new TouDayMultiElement { DayId = d.Key, TouSwitchesMultiElement = d.Value.ToArray() }).ToArray();
            if (tariff.TouDays != null)
            {
                tariff.TouDays.TouDays = days.Select(d => new TouDay
                {
                    DayId = d.Key,
                    TouSwitches = d.Value.Select(s => new TouSwitch { StartTime = s.StartTime, ImportTierIndex = s.ImportTierIndexElement1, ExportTierIndex = s.ExportTierIndexElement1, EnableAuxSwitch1 = s.EnableAuxSwitch1, EnableAuxSwitch2 = s.EnableAuxSwitch2 }).ToArray()
                }).ToArray();
            }
            // The special-day section is created only when missing; its list is replaced on each
            // save.
            if (config.TouSpeicalDaySection == null)
            {
                config.TouSpeicalDaySection = new TouSpecialDaySection(activationTime, issuerId);
            }
            config.TouSpeicalDaySection.SpecialDays = new SpecialDaysInformation();
            config.TouSpeicalDaySection.SpecialDays.SpecialDays = specialDays;
            return true;
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            TariffSection tariff = config.TariffSection;
            BlockOnlyBlockThresholds blockOnly;
            HybridBlockThresholds hybrid;
            TierLabelInformation tiers;
            BlockPeriod period;
            PriceMatrix prices;
            // A scheme that fails returns at once, and sections already written for earlier
            // schemes stay in config.
            if (mImport != null)
            {
                if (!SaveScheme(mImport, tariff.ImportTariffScheme, out blockOnly, out hybrid, out tiers, out period, out prices))
                {
                    return false;
                }
                tariff.ImportBlockThresholdsBlockOnly = blockOnly;
                tariff.ImportBlockThresholdsHybrid = hybrid;
                tariff.ImportTierLabels = tiers;
                tariff.ImportBlockPeriod = period;
                config.PriceSection.ImportPrice = prices;
            }
            if (mExport != null)
            {
                if (!SaveScheme(mExport, tariff.ExportTariffScheme, out blockOnly, out hybrid, out tiers, out period, out prices))
                {
                    return false;
                }
                tariff.ExportBlockThresholdsBlockOnly = blockOnly;
                tariff.ExportBlockThresholdsHybrid = hybrid;
                tariff.ExportTierLabels = tiers;
                tariff.ExportBlockPeriod = period;
                config.PriceSection.ExportPrice = prices;
            }
            if (mImportElement2 != null)
            {
                if (!SaveScheme(mImportElement2, tariff.ImportTariffSchemeElement2, out blockOnly, out hybrid, out tiers, out period, out prices))
                {
                    return false;
                }
                // Only the tier labels and prices are stored for element 2; its other outputs are
                // not kept.
                tariff.ImportTierLabelsElement2 = tiers;
                config.PriceSection.ImportPriceElement2 = prices;
            }
            // Counted after all schemes are saved, over every price matrix present: 4 import and 4
            // export prices count as 8.
            int priceCount = new[] { config.PriceSection.ImportPrice, config.PriceSection.ExportPrice, config.PriceSection.ImportPriceElement2 }
                .Where(p => p != null && p.Prices != null).Sum(p => p.Prices.Length);
            if (priceCount > mGlobalData.MaxNoofPrices)
            {
                return Fail(string.Format("Maximum {0} prices are allowed.", mGlobalData.MaxNoofPrices));
            }
            if (tabCntrlScheme.TabPages.Contains(tpCalDefinitions))
            {
                // The calendar is saved last, and its result becomes the result of the whole save.
                return SaveTOUCalenderConfig(config, activationTime, issuerId);
            }
            return true;
        }

        #endregion

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this, _mTariffIndex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tab control holding only the calendar tab; the constructor then adds the
        /// scheme tabs and either moves the calendar tab to the end or removes it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TariffBlockHybidTiersFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.tabCntrlScheme = new TabControl();
            this.tpCalDefinitions = new TabPage();
            this.colTouDayId = FrameLayout.TextColumn("colTouDayId", "Day ID");
            this.colTouStartTime = FrameLayout.TextColumn("colTouStartTime", "Start Time (HH:mm)");
            this.colImportTierE1 = FrameLayout.TextColumn("colImportTierE1", "Import Tier E1 (no.)");
            this.colExportTierE1 = FrameLayout.TextColumn("colExportTierE1", "Export Tier E1 (no.)");
            this.colImportTierE2 = FrameLayout.TextColumn("colImportTierE2", "Import Tier E2 (no.)");
            this.colAuxSwitch1 = FrameLayout.CheckColumn("colAuxSwitch1", "Aux Switch 1");
            this.colAuxSwitch2 = FrameLayout.CheckColumn("colAuxSwitch2", "Aux Switch 2");
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tabCntrlScheme.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // tabCntrlScheme
            // 
            this.tabCntrlScheme.Dock = DockStyle.Fill;
            this.tabCntrlScheme.Name = "tabCntrlScheme";
            this.tabCntrlScheme.Controls.Add(this.tpCalDefinitions);
            this.contentPanel.Controls.Add(this.tabCntrlScheme);
            // 
            // tpCalDefinitions
            // 
            this.tpCalDefinitions.AutoScroll = true;
            this.tpCalDefinitions.Name = "tpCalDefinitions";
            this.tpCalDefinitions.Text = "TOU Calendar";
            FrameLayout.AddLabel(this.tpCalDefinitions, "Calendar Name", 6, 6);
            this.txtbxCalName = FrameLayout.AddText(this.tpCalDefinitions, "txtbxCalName", 110, 6, 150, 16);
            FrameLayout.AddLabel(this.tpCalDefinitions, "Time Reference", 280, 6);
            this.cmbxCalTimeRef = FrameLayout.AddCombo(this.tpCalDefinitions, "cmbxCalTimeRef", 380, 6, 150);
            FrameLayout.AddLabel(this.tpCalDefinitions, "Day Definitions (one row per switch; tier numbers count from 1, 0 = none)", 6, 34);
            this.grdDayDefinitionList = FrameLayout.AddGrid(this.tpCalDefinitions, "grdDayDefinitionList", 6, 54, 550, 140, this.colTouDayId, this.colTouStartTime, this.colImportTierE1, this.colExportTierE1, this.colImportTierE2, this.colAuxSwitch1, this.colAuxSwitch2);
            FrameLayout.AddLabel(this.tpCalDefinitions, "Week Definitions (day IDs)", 6, 198);
            this.grdWeekDefinitionList = FrameLayout.AddGrid(this.tpCalDefinitions, "grdWeekDefinitionList", 6, 218, 550, 100, CalendarGrids.WeekColumns());
            FrameLayout.AddLabel(this.tpCalDefinitions, "Season Definitions", 6, 322);
            this.grdSeasonDefinitionList = FrameLayout.AddGrid(this.tpCalDefinitions, "grdSeasonDefinitionList", 6, 342, 550, 100, CalendarGrids.SeasonColumns());
            FrameLayout.AddLabel(this.tpCalDefinitions, "Special Days", 6, 446);
            this.grdSpecialDaysList = FrameLayout.AddGrid(this.tpCalDefinitions, "grdSpecialDaysList", 6, 466, 550, 100, CalendarGrids.SpecialDayColumns());
            // 
            // TariffBlockHybidTiersFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Tariff Scheme and TOU Calendar";
            this.Name = "TariffBlockHybidTiersFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.tabCntrlScheme.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private TabControl tabCntrlScheme;
        private TabPage tpCalDefinitions;
        private TextBox txtbxCalName;
        private ComboBox cmbxCalTimeRef;
        private DataGridView grdDayDefinitionList;
        private DataGridView grdWeekDefinitionList;
        private DataGridView grdSeasonDefinitionList;
        private DataGridView grdSpecialDaysList;
        private DataGridViewTextBoxColumn colTouDayId;
        private DataGridViewTextBoxColumn colTouStartTime;
        private DataGridViewTextBoxColumn colImportTierE1;
        private DataGridViewTextBoxColumn colExportTierE1;
        private DataGridViewTextBoxColumn colImportTierE2;
        private DataGridViewCheckBoxColumn colAuxSwitch1;
        private DataGridViewCheckBoxColumn colAuxSwitch2;
        private Button nextBtn;
        private Button previousBtn;
    }
}
