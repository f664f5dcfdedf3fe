/*
 * Edits and validates one tariff scheme in four panels: block thresholds, time-of-use tiers,
 * hybrid tiers with a HybridTier editor, and the block period. The Load methods turn the meter's
 * integers into decimals in the grids, and the Save methods check the grids and write values back
 * times 1000, so 12.5 kWh is stored as 12500. Hybrid tier data lives in mHybriddic, keyed by the
 * label shown in grdTierLabelHB, so the two must change together. The limits, the billing flag and
 * the currency come from the shared mGlobalData. A change of duration unit rebinds the resolution
 * list and its maximum, so the loads set the unit first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLia.Interpretation;
using ZSep = NorriLia.Interpretation.ZSep;
using PriceMatrix = NorriLia.Interpretation.ZSep.PriceMatrix;
using NorriLiaMeters.Common.DataOperation;
using System.Configuration;
using GBHeatMeters.Classes;

namespace GBHeatMeters.Frames.Configuration
{
    /// <summary>
    /// Edits block thresholds, time-of-use tiers, hybrid tiers and the block period. The Load
    /// methods fill the grids from meter structures, and the Save methods write them back or show
    /// an error and return false.
    /// </summary>
    public class Tariffscheme : UserControl
    {
        /// <summary>
        /// Shared product data that supplies MaxBlock, MaxTOU, MaxTOU_Hybrid, isbillingEnb,
        /// CurrConfig and the day definitions. If ProductInfoKey is set but is not a key in
        /// GlobalDataDic, this stays null.
        /// </summary>
        GlobalData mGlobalData;
        /// <summary>
        /// Source of the supported period lists. It is created in PopulateControls.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// The full resolution period list. cmbxBDPUnit_SelectedIndexChanged binds it, or binds a
        /// filtered copy of it for unit 3.
        /// </summary>
        private List<TariffResolutionPeriod> treslist;
        /// <summary>
        /// The full duration unit list. Only entries with a non-zero id are bound to cmbxBDPUnit.
        /// </summary>
        private List<PeriodDuration> tresunitlist;
        /// <summary>
        /// Holds the hybrid tiers keyed by label. Every row in grdTierLabelHB must have its label
        /// as a key here, because clicks and removal look tiers up by the grid text.
        /// SaveHybridTariff takes tier order from the grid rows.
        /// </summary>
        private Dictionary<string, HybridTierData> mHybriddic = new Dictionary<string, HybridTierData>();
        /// <summary>
        /// Set by the Load methods when day definitions exist. Read by the tier removal handlers.
        /// </summary>
        public bool isToudaydefined = false;

        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Public, like the other three panels, so code outside this class can reach them.
        /// </summary>
        public Panel pnlTariffBlockThBlock;
        private GroupBox grpbxBlockThImpExpList;
        private Button btnRemoveBlock;
        /// <summary>
        /// Its columns are number, hidden numeric threshold, shown threshold text, price, and a
        /// hidden last-block flag. Only the code sorts it, and it sorts on the hidden numeric
        /// column.
        /// </summary>
        private DataGridView grdBlock;
        private GroupBox grpbxBlockThImpExp;
        /// <summary>
        /// Accepts one decimal place from 1 to 9999.9. Whole tenths times 1000 give an exact uint
        /// on save.
        /// </summary>
        private NumericUpDown txtbxThreshold;
        /// <summary>
        /// Accepts three decimal places from 0 to 999.000.
        /// </summary>
        private NumericUpDown txtbxPriceBlock;
        /// <summary>
        /// When checked, the next Add creates the open-ended Last Block instead of a threshold row.
        /// </summary>
        private CheckBox chkLastBlock;
        private Button btnAddBlock;
        private Label lblPriceBlock;
        private Label lblThreshold;
        public Panel pnlTierLabel;
        private GroupBox grpbxTierLabelsList;
        private Button btnRemoveTier;
        private DataGridView grdTierLabelList;
        private GroupBox grpbxTierLabels;
        private TextBox txtbxTierLabel;
        private NumericUpDown txtbxPriceTier;
        private Button btnAddTier;
        private Label lblPriceTier;
        private Label lblTierLabel;
        public Panel pnlHybrid;
        private GroupBox grpbxHybrid;
        private Button btnSaveTierHB;
        private Button btnRemoveTierHB;
        private Button btnAddNewTierHB;
        /// <summary>
        /// Allows a single selection. The text of each row is the key of its tier in mHybriddic.
        /// </summary>
        private DataGridView grdTierLabelHB;
        private DataGridViewTextBoxColumn ColHBTierLabel;
        /// <summary>
        /// Editor for one hybrid tier. LoadData fills it, and its SaveConfig returns the edited
        /// tier, or null when the input is rejected.
        /// </summary>
        private HybridTier hybridTier1;
        public Panel pnlBlockPeriod;
        private GroupBox grpbxBlokPeriod;
        /// <summary>
        /// The minimum is 1. The maximum follows the selected duration unit.
        /// </summary>
        private NumericUpDown txtbxBDurP;
        /// <summary>
        /// The value is stored as picked. SaveBlockTariff only strips the seconds.
        /// </summary>
        private DateTimePicker dttmepikrStartTime;
        /// <summary>
        /// Gets its data source only in cmbxBDPUnit_SelectedIndexChanged.
        /// </summary>
        private ComboBox cmbxTariffResPeriod;
        private Label lblTariffResPeriod;
        /// <summary>
        /// The selected unit sets the duration maximum and the resolution choices.
        /// </summary>
        private ComboBox cmbxBDPUnit;
        private Label lblBlockDurPeriod;
        private Label lblStartTime;
        private DataGridViewTextBoxColumn ColBlockNo;
        /// <summary>
        /// A hidden decimal copy of the threshold, used as the sort key and as the value saved.
        /// </summary>
        private DataGridViewTextBoxColumn colThresholdValue;
        private DataGridViewTextBoxColumn colThreshold;
        private DataGridViewTextBoxColumn colBlockPrice;
        /// <summary>
        /// A hidden flag read by the save and add checks, where the shown text alone would be
        /// ambiguous.
        /// </summary>
        private DataGridViewCheckBoxColumn colIsLastBlock;
        private DataGridViewTextBoxColumn colTierNo;
        private DataGridViewTextBoxColumn colTierLabel;
        private DataGridViewTextBoxColumn ColTierPrice;
        private Label lbltip1;
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Stays hidden unless AddElement3tier shows it.
        /// </summary>
        private Label lblNote;

        /// <summary>
        /// Builds the controls, picks the shared product data, then fills the combo boxes and sets
        /// the currency labels.
        /// </summary>
        public Tariffscheme()
        {
            // Runs first because PopulateControls writes to labels, columns and combo boxes
            // created here.
            InitializeComponent();
            // With no product key, an empty GlobalData is used, so limits and flags take that
            // object's defaults.
            if (GlobalDataInfo.ProductInfoKey != null)
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
            }
            else
            {
                mGlobalData = new GlobalData();
            }
            // PopulateControls reads the product dictionary again, so mGlobalData ends up the same
            // either way.
            PopulateControls();
        }

        /// <summary>
        /// Sets the price captions for the currency, binds the unit list, and leaves the hybrid
        /// buttons disabled until a tier is chosen.
        /// </summary>
        private void PopulateControls()
        {
            if (GlobalDataInfo.ProductInfoKey != null)
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    // Assigned again here so this method also works when called after the
                    // constructor.
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                    // Only the unit shown in labels and headers changes. Stored prices are
                    // unaffected.
                    if (mGlobalData.CurrConfig.CCode == ZSep.ZbCurrencyCode.Pound)
                    {
                        lblPriceBlock.Text = "Price(p)";
                        lblPriceTier.Text = "Price(p)";
                        colBlockPrice.HeaderText = "Price(p)";
                        ColTierPrice.HeaderText = "Price(p)";
                    }
                    else if (mGlobalData.CurrConfig.CCode == ZSep.ZbCurrencyCode.OMR)
                    {
                        lblPriceBlock.Text = "Price(B)";
                        lblPriceTier.Text = "Price(B)";
                        colBlockPrice.HeaderText = "Price(B)";
                        ColTierPrice.HeaderText = "Price(B)";
                    }
                    else
                    {
                        lblPriceBlock.Text = "Price(c)";
                        lblPriceTier.Text = "Price(c)";
                        colBlockPrice.HeaderText = "Price(c)";
                        ColTierPrice.HeaderText = "Price(c)";
                    }
                }
            }
            // The lists are copied so that later filtering never alters what DataFilter returned.
            ObjDataFilter = new DataFilter();
            treslist = new List<TariffResolutionPeriod>(ObjDataFilter.GetGBSMTariffResPeriodSupported());
            tresunitlist = new List<PeriodDuration>(ObjDataFilter.GetGBSMPeriodDurationSupported());
            // DisplayMember and ValueMember are set before DataSource so the first binding already
            // uses them.
            cmbxBDPUnit.DisplayMember = "PeriodDurDescription";
            cmbxBDPUnit.ValueMember = "PeriodDurId";
            // Units with id 0 are never offered.
            cmbxBDPUnit.DataSource = tresunitlist.Where(p => p.PeriodDurId != 0).ToList();
            // Binding DataSource and setting this value raise SelectedIndexChanged. That handler
            // is the only place cmbxTariffResPeriod gets its data source and the duration maximum
            // is set.
            cmbxBDPUnit.SelectedValue = 3;
            // Remove and Save Tier wait for a tier to be selected, loaded or started with Add New
            // Tier.
            btnRemoveTierHB.Enabled = false;
            btnSaveTierHB.Enabled = false;
        }

        /// <summary>
        /// Does nothing when GlobalDataInfo.UpdatedOnLoad is set, and always returns true.
        /// </summary>
        public bool LoadBlockTariff(NorriLia.Interpretation.ZSep.BlockOnlyBlockThresholds blockThresholds, ZSep.BlockPeriod blockPeriod, ZSep.TariffScheme scheme, NorriLia.Interpretation.ZSep.PriceMatrix prices)
        {
            // When UpdatedOnLoad is set, the grids stay empty and the defaults from
            // PopulateControls remain.
            if (!GlobalDataInfo.UpdatedOnLoad)
            {
                if (blockThresholds != null)
                {
                    // Thresholds are in thousandths. A stored 12500 shows as 12.5 below.
                    uint[] thresholds = blockThresholds.BlockThresholds.ToArray();
                    // Prices line up with the rows before sorting, one per threshold and one for
                    // the Last Block.
                    uint[] threshprices = prices.Prices.ToArray();
                    // Runs Length+1 times: one row per threshold and a final Last Block row.
                    // prices.Prices must therefore hold Length+1 entries.
                    for (int i = 0; i <= Convert.ToInt32(thresholds.Length); i++)
                    {
                        // The row is added first, and its cells are filled by index.
                        int rowIndex = grdBlock.Rows.Add();
                        // Every pass except the last fills a threshold row.
                        if (i != Convert.ToInt32(thresholds.Length))
                        {
                            // Stored thousandths become kWh for display, for example 12500 gives
                            // "12.5". The hidden column keeps the decimal value for sorting and
                            // saving.
                            grdBlock[colThreshold.Index, rowIndex].Value = ((decimal)thresholds[i] / 1000M).ToString("F1");
                            grdBlock[colThresholdValue.Index, rowIndex].Value = (decimal)thresholds[i] / 1000M;
                            // The flag is read later by SaveBlockTariff and btnAddBlock_Click.
                            grdBlock[colIsLastBlock.Index, rowIndex].Value = false;
                        }
                        else
                        {
                            // The last pass holds the open-ended block, which has no threshold.
                            grdBlock[colThreshold.Index, rowIndex].Value = "Last Block";
                            // 99999 is above the largest threshold the input allows (9999.9), so
                            // the sort puts this row last.
                            grdBlock[colThresholdValue.Index, rowIndex].Value = 99999M;
                            // Marks the row that SaveBlockTariff requires at the bottom.
                            grdBlock[colIsLastBlock.Index, rowIndex].Value = true;
                        }
                        // Set Price
                        grdBlock[colBlockPrice.Index, rowIndex].Value = (decimal)threshprices[i] / 1000M;
                    }

                    // Sorts on the hidden numeric column so the order is numeric, not text.
                    grdBlock.Sort(colThresholdValue, ListSortDirection.Ascending);

                    // Row numbers are reassigned after the sort because the sort moves rows.
                    for (int i = 0; i < grdBlock.Rows.Count; i++)
                    {
                        grdBlock[ColBlockNo.Index, i].Value = i + 1;
                    }

                    // The unit is set before duration and resolution. Changing the unit rebinds
                    // the resolution list and lowers the duration maximum; NumericUpDown clamps
                    // Value to the new Maximum.
                    cmbxBDPUnit.SelectedValue = (int)blockPeriod.Duration.Mode;
                    // Setting a value outside Minimum to Maximum throws
                    // ArgumentOutOfRangeException, so a stored duration of 0 or above the unit's
                    // limit fails here.
                    txtbxBDurP.Value = (int)blockPeriod.Duration.Duration;
                    // A start time outside the picker's MinDate to MaxDate range throws in the
                    // same way.
                    dttmepikrStartTime.Value = blockPeriod.Duration.StartTime;
                    // This raises cmbxTariffResPeriod_SelectedIndexChanged. Id 1 without billing
                    // is reset to 0 there, with a message.
                    cmbxTariffResPeriod.SelectedValue = (int)blockPeriod.TariffResolutionPeriod;
                }
                else
                {
                    // Without thresholds the tariff has a single price. It appears as a lone Last
                    // Block row, and the block period is hidden.
                    uint[] threshprices = prices.Prices.ToArray();
                    // Only the first price is used in this branch.
                    int rowIndex = grdBlock.Rows.Add();
                    grdBlock[colThreshold.Index, rowIndex].Value = "Last Block"; ;
                    grdBlock[colThresholdValue.Index, rowIndex].Value = 99999M;
                    grdBlock[colIsLastBlock.Index, rowIndex].Value = true;
                    grdBlock[colBlockPrice.Index, rowIndex].Value = (decimal)threshprices[0] / 1000M;
                    // Hidden and disabled, so no period fields are offered for a single price.
                    grpbxBlokPeriod.Enabled = false;
                    grpbxBlokPeriod.Visible = false;
                }
            }
            // The caller cannot tell a skipped load from a filled one by this result.
            return true;
        }

        /// <summary>
        /// The row count comes from scheme.TierCount, so labels and prices must have at least that
        /// many entries. A price of 15250 loads as 15.25.
        /// </summary>
        public bool LoadTierTariff(ZSep.TierLabelInformation tiers, ZSep.TariffScheme scheme, NorriLia.Interpretation.ZSep.PriceMatrix prices)
        {
            // When UpdatedOnLoad is set, the tier grid stays empty.
            if (!GlobalDataInfo.UpdatedOnLoad)
            {
                // The arrays are indexed in step with each other, so label i is paired with price
                // i.
                string[] labels = tiers.TierLabels.ToArray();
                uint[] tierPrices = prices.Prices.ToArray();
                for (int i = 0; i < Convert.ToInt32(scheme.TierCount); i++)
                {
                    int rowIndex = grdTierLabelList.Rows.Add();
                    grdTierLabelList[colTierLabel.Index, rowIndex].Value = labels[i];
                    // The division is in double before the cast to decimal, so 15250 becomes
                    // 15.25.
                    grdTierLabelList[ColTierPrice.Index, rowIndex].Value = (decimal)(tierPrices[i] / 1000d);
                }

                for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
                {
                    // Numbers start at 1 and follow the load order.
                    grdTierLabelList[colTierNo.Index, i].Value = i + 1;
                }
                // isToudaydefined is only set to true in this class, never cleared. While it is
                // true, tier removal is refused.
                if (mGlobalData.MeterConfig.TariffSection.TouDays != null && mGlobalData.MeterConfig.TariffSection.TouDays.TouDays.Count() > 0)
                {
                    // Set only while loading. Tier removal checks this flag.
                    isToudaydefined = true;
                }
            }
            // Always true, whether or not rows were added.
            return true;
        }

        /// <summary>
        /// Thresholds and prices arrive flattened in tier order. Tier i takes
        /// BlockThresholdCountForTiers[i] thresholds and one more price than that. With counts {2,
        /// 0}, tier 0 gets thresholds t0, t1 and prices p0, p1, p2, and tier 1 gets only price p3.
        /// </summary>
        public bool LoadHybridTariff(ZSep.HybridBlockThresholds blockThresholds, ZSep.BlockPeriod blockPeriod, ZSep.TierLabelInformation tiers, ZSep.TariffScheme scheme, NorriLia.Interpretation.ZSep.PriceMatrix prices)
        {
            // While UpdatedOnLoad is set, the hybrid grid and mHybriddic stay empty.
            if (!GlobalDataInfo.UpdatedOnLoad)
            {
                // Running positions in the flattened threshold and price arrays. They move on
                // across tiers and are never reset per tier.
                int thcount = 0;
                int pricecount = 0;
                // The loop runs over the label count, not over scheme.TierCount.
                for (int i = 0; i < tiers.TierLabels.Length; i++)
                {
                    HybridTierData hdata = new HybridTierData();

                    string tierlabel = tiers.TierLabels[i];
                    // The grid row and the dictionary entry share the label, which is how the
                    // click and removal handlers find the tier.
                    int rowIndex = grdTierLabelHB.Rows.Add();
                    grdTierLabelHB[ColHBTierLabel.Index, rowIndex].Value = tierlabel;
                    hdata.TierLabel = tierlabel;
                    // Bit i of BlockThresholdMask is the summation flag of tier i.
                    // SaveHybridTariff rebuilds it from the grid's row order.
                    hdata.IsSummation = (((blockThresholds.BlockThresholdMask >> i) & 1) == 1 ? true : false);
                    // Each tier gets its own arrays, sized from the count for that tier.
                    hdata.Thresholds = new double[scheme.BlockThresholdCountForTiers[i]];
                    hdata.Prices = new double[scheme.BlockThresholdCountForTiers[i] + 1];
                    // Goes one past the threshold count, so the last pass reads only the extra
                    // price.
                    for (int j = 0; j <= scheme.BlockThresholdCountForTiers[i]; j++)
                    {
                        if (j < scheme.BlockThresholdCountForTiers[i])
                        {
                            // Scales by 10^ThresholdScalingFactor, so 12500 with factor -3 gives
                            // 12.5. The save methods always write -3.
                            hdata.Thresholds[j] = blockThresholds.BlockThresholds[thcount] * (Math.Pow(10, (double)blockThresholds.ThresholdScalingFactor));
                            // Advances only on threshold passes, so the extra price does not
                            // consume a threshold.
                            thcount++;
                        }
                        // Prices use a fixed divisor of 1000, with no scaling factor: 15250 gives
                        // 15.25.
                        hdata.Prices[j] = prices.Prices[pricecount] / 1000d;
                        // Advances on every pass, so tier i uses count+1 prices.
                        pricecount++;
                    }

                    if (hdata != null)
                    {
                        // Labels are the dictionary keys, so a repeated tier label throws
                        // ArgumentException here.
                        mHybriddic.Add(tierlabel, hdata);
                    }

                }
                // Only the last row stays selected, matching the row added last.
                grdTierLabelHB.ClearSelection();
                grdTierLabelHB.Rows[grdTierLabelHB.Rows.Count - 1].Selected = true;
                if (grdTierLabelHB.Rows.Count != 0)
                {
                    // Removal is possible once tiers exist. Save Tier stays disabled until a tier
                    // is opened.
                    btnRemoveTierHB.Enabled = true;
                }

                // The unit is set first, as in LoadBlockTariff, so the duration maximum is correct
                // before the duration is assigned.
                cmbxBDPUnit.SelectedValue = (int)blockPeriod.Duration.Mode;
                txtbxBDurP.Value = (int)blockPeriod.Duration.Duration;
                dttmepikrStartTime.Value = blockPeriod.Duration.StartTime;
                cmbxTariffResPeriod.SelectedValue = (int)blockPeriod.TariffResolutionPeriod;
            }
            // Unlike LoadTierTariff, these checks run even when UpdatedOnLoad is set.
            if (mGlobalData.MeterConfig.TariffSection.TouDays != null && mGlobalData.MeterConfig.TariffSection.TouDays.TouDays.Count() > 0)
            {
                // This can set the flag even when the grid was left empty because UpdatedOnLoad
                // was set.
                isToudaydefined = true;
            }
            // Always true.
            return true;
        }

        /// <summary>
        /// Every check runs before any field is written, so a false return leaves the passed
        /// objects unchanged.
        /// </summary>
        public bool SaveBlockTariff(ZSep.BlockOnlyBlockThresholds blockThresholds, ZSep.BlockPeriod blockPeriod, ZSep.TariffScheme scheme, PriceMatrix prices, string tarifftype)
        {
            // An empty grid fails before any other check.
            if (grdBlock.Rows.Count == 0)
            {
                MessageBox.Show("Atleast 1 block must be defined for " + tarifftype + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Relies on the ascending sort keeping the Last Block row, with its large sentinel
            // value, at the bottom.
            if (!(bool)grdBlock[colIsLastBlock.Index, grdBlock.Rows.Count - 1].Value)
            {
                // The passed objects are untouched on this and every other early return.
                MessageBox.Show("Last Block must be defined in block thresholds for " + tarifftype + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Id 1 is the resolution that needs billing, the same rule the resolution combo
            // handler applies.
            if (Convert.ToInt32(cmbxTariffResPeriod.SelectedValue) == 1 && !mGlobalData.isbillingEnb)
            {
                MessageBox.Show("Please enable billing to select 'Billing Period' as Tariff Resolution Period.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Remove seconds
            int tsecond = dttmepikrStartTime.Value.Second;
            // Seconds are stripped from the stored value only. The future-time check below still
            // uses the unstripped picker value.
            DateTime blockstarttime = dttmepikrStartTime.Value.AddSeconds(-tsecond);

            // Start times are not allowed to lie after DateTime.Now.
            if (dttmepikrStartTime.Value > DateTime.Now)
            {
                MessageBox.Show("Future date & time is not allowed for Block period start time.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Block thresolds
            if (string.IsNullOrEmpty(txtbxBDurP.Text))
            {
                // The up-down text can be cleared by the user even though Value still holds a
                // number, so the text is checked.
                MessageBox.Show("Please enter Block Period Duration.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxBDurP.Focus();
                return false;
            }
            // Thresholds are stored in thousandths of a kWh, so 12.5 in the grid becomes 12500.
            blockThresholds.ThresholdScalingFactor = -3;
            // The last row is the Last Block, which has no threshold. N rows give N-1 thresholds
            // and N prices.
            blockThresholds.BlockThresholds = new uint[grdBlock.Rows.Count - 1];
            // The bound excludes the bottom row, which is the Last Block.
            for (int i = 0; i < grdBlock.Rows.Count - 1; i++)
            {
                // The hidden decimal is used rather than the shown text. Since the input has one
                // decimal place, times 1000 is exact: 9999.9 becomes 9999900.
                blockThresholds.BlockThresholds[i] = (uint)((decimal)grdBlock[colThresholdValue.Index, i].Value * 1000);
            }
            // Set Scheme
            scheme.TierCount = 0;
            // A block-only scheme reports zero tiers and one threshold count. The byte cast is
            // kept in range by MaxBlock.
            scheme.BlockThresholdCountForTiers = new byte[1];
            // With 4 rows this stores 3.
            scheme.BlockThresholdCountForTiers[0] = (byte)blockThresholds.BlockThresholds.Length;
            // One price per row, Last Block included, in sorted order.
            prices.Prices = new uint[grdBlock.Rows.Count];
            for (int i = 0; i < grdBlock.Rows.Count; i++)
            {
                // Prices are scaled by 1000, so 15.250 becomes 15250. The add handlers round to 3
                // decimals first, so nothing is lost.
                prices.Prices[i] = (uint)((decimal)grdBlock[colBlockPrice.Index, i].Value * 1000);
            }
            // Block Period
            blockPeriod.TariffResolutionPeriod = (ZSep.ZbTariffResolutionPeriod)(byte)Convert.ToInt32(cmbxTariffResPeriod.SelectedValue);
            // A new DurationInfo replaces any earlier one rather than updating it.
            blockPeriod.Duration = new ZSep.DurationInfo();
            // The maximum of 366 fits in a ushort.
            blockPeriod.Duration.Duration = (ushort)Convert.ToUInt32(txtbxBDurP.Value);
            // The combo ids are cast straight to the duration mode enum, so the list ids must
            // match its values.
            blockPeriod.Duration.Mode = (ZSep.ZbDurationMode)(byte)Convert.ToInt32(cmbxBDPUnit.SelectedValue);
            blockPeriod.Duration.StartTime = blockstarttime;
            // True only after every field has been written.
            return true;
        }

        public bool SaveTierTariff(ZSep.TierLabelInformation tiers, ZSep.TariffScheme scheme, PriceMatrix prices, string tarifftype)
        {
            // Unlike the hybrid save, this is the only check here. Duplicates are already
            // prevented by btnAddTier_Click.
            if (grdTierLabelList.Rows.Count == 0)
            {
                MessageBox.Show("Atleast 1 Tier must be defined for " + tarifftype + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The labels array is replaced, in grid order, so index i matches price i below.
            tiers.TierLabels = new string[grdTierLabelList.Rows.Count];
            for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
            {
                // Stored as shown, after the trim in btnAddTier_Click.
                tiers.TierLabels[i] = grdTierLabelList[colTierLabel.Index, i].Value.ToString();
            }
            // MaxTOU bounds the row count, which keeps the byte cast in range.
            scheme.TierCount = (byte)grdTierLabelList.Rows.Count;
            // A tier-only scheme has no threshold counts, so the array is set to null rather than
            // left empty.
            scheme.BlockThresholdCountForTiers = null;
            prices.Prices = new uint[grdTierLabelList.Rows.Count];
            for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
            {
                // Prices were rounded to three decimals when added, so 15.250 becomes exactly
                // 15250.
                prices.Prices[i] = (uint)((decimal)grdTierLabelList[ColTierPrice.Index, i].Value * 1000);
            }
            // Block period fields are not touched for a tier scheme.
            return true;
        }

        /// <summary>
        /// A tier still open in the editor (Save Tier enabled) blocks the save. At least one tier
        /// must carry a threshold.
        /// </summary>
        public bool SaveHybridTariff(ZSep.HybridBlockThresholds blockThresholds, ZSep.BlockPeriod blockPeriod, ZSep.TierLabelInformation tiers, ZSep.TariffScheme scheme, NorriLia.Interpretation.ZSep.PriceMatrix prices, string tarifftype)
        {
            // Counts dictionary entries, which match the grid rows.
            if (mHybriddic.Count == 0)
            {
                MessageBox.Show("At least 1 Hybrid tier must be defined for " + tarifftype + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Save Tier is enabled whenever the editor holds a tier not yet saved.
            if (btnSaveTierHB.Enabled)
            {
                MessageBox.Show("Please save " + tarifftype + " Hybrid Tier Definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // This pass only counts thresholds, so dictionary order does not matter here.
            HybridTierData[] thadata = mHybriddic.Values.ToArray<HybridTierData>();
            int blockcount = 0;
            for (int i = 0; i < thadata.Length; i++)
            {
                HybridTierData htier = thadata[i];
                // A tier with no thresholds has just one price.
                blockcount += htier.Thresholds.Length;
            }
            // With counts {0, 0} the save is refused. With {0, 2} it continues.
            if (blockcount == 0)
            {
                MessageBox.Show("At least 1 Block Threshold must be defined for any one of the tier.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The billing rule is the same as in SaveBlockTariff.
            if (Convert.ToInt32(cmbxTariffResPeriod.SelectedValue) == 1 && !mGlobalData.isbillingEnb)
            {
                MessageBox.Show("Please enable billing to select 'Billing Period' as Tariff Resolution Period.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Block thresolds
            blockThresholds.ThresholdScalingFactor = -3;
            // Flattened in grid row order, the layout LoadHybridTariff reads back.
            List<uint> blockthresholdvalue = new List<uint>();
            List<uint> priceval = new List<uint>();
            // Set Scheme
            tiers.TierLabels = new string[mHybriddic.Count];
            // Tier order follows the grid rows, not the dictionary. A row whose label is not a key
            // throws KeyNotFoundException.
            HybridTierData[] tiersdata = grdTierLabelHB.Rows.Cast<DataGridViewRow>().Select(r => mHybriddic[r.Cells[ColHBTierLabel.Index].Value.ToString()]).ToArray();
            // The row count is bounded by MaxTOU_Hybrid, which keeps the byte cast in range.
            scheme.TierCount = (byte)tiersdata.Length;
            // One count per tier, in the same order as the labels.
            scheme.BlockThresholdCountForTiers = new byte[scheme.TierCount];
            // Labels, threshold counts and mask bits share index i, so they must come from the
            // same tiersdata order.
            for (int i = 0; i < tiersdata.Length; i++)
            {
                HybridTierData tier = tiersdata[i];
                // The label order here must match the mask bit order and the threshold counts.
                tiers.TierLabels[i] = tier.TierLabel;
                if (tier.IsSummation)
                {
                    // Bits are only ever OR'd in and the mask is not cleared first, so a bit
                    // already set in the passed object stays set.
                    blockThresholds.BlockThresholdMask |= (ushort)(1 << i);
                }

                // Each tier has one more price than thresholds. The last price belongs to the
                // open-ended block and has no threshold.
                for (int j = 0; j < tier.Prices.Length; j++)
                {
                    // The last index is skipped because that price has no threshold.
                    if (j != tier.Prices.Length - 1)
                    {
                        // Math.Round turns a double such as 12.4999999 into 12500 instead of
                        // truncating it to 12499.
                        blockthresholdvalue.Add((uint)Math.Round(tier.Thresholds[j] * 1000.0));
                    }
                    // Every price is stored, so a tier with 2 thresholds adds 3 prices.
                    priceval.Add((uint)Math.Round(tier.Prices[j] * 1000.0));
                }
                // LoadHybridTariff uses this count to split the flattened arrays again.
                scheme.BlockThresholdCountForTiers[i] = (byte)tier.Thresholds.Length;
            }
            // Written only after every tier has been flattened, so the arrays match the counts.
            blockThresholds.BlockThresholds = blockthresholdvalue.ToArray();
            prices.Prices = priceval.ToArray();
            // Block Period
            blockPeriod.TariffResolutionPeriod = (ZSep.ZbTariffResolutionPeriod)(byte)Convert.ToInt32(cmbxTariffResPeriod.SelectedValue);
            // A new DurationInfo replaces any earlier one.
            blockPeriod.Duration = new ZSep.DurationInfo();
            blockPeriod.Duration.Duration = (ushort)Convert.ToUInt32(txtbxBDurP.Value);
            // The unit id maps directly to the duration mode, as in SaveBlockTariff.
            blockPeriod.Duration.Mode = (ZSep.ZbDurationMode)(byte)Convert.ToInt32(cmbxBDPUnit.SelectedValue);
            // This start time keeps its seconds and is not checked against the current time,
            // unlike SaveBlockTariff.
            blockPeriod.Duration.StartTime = dttmepikrStartTime.Value;

            // Returns true once every field has been written.
            return true;
        }

        /// <summary>
        /// The header row (index -1) is ignored. Loading a tier enables Save Tier, which blocks
        /// SaveHybridTariff until the tier is saved.
        /// </summary>
        private void grdTierLabelHB_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives a row index of -1, which has no tier.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The label text is the dictionary key.
            string currentTier = grdTierLabelHB[ColHBTierLabel.Index, e.RowIndex].Value.ToString();
            // Requires the grid and mHybriddic to agree. A row without a key throws
            // KeyNotFoundException.
            HybridTierData hybriddata = mHybriddic[currentTier];
            // The editor shows the tier's data, and btnSaveTierHB_Click later reads the edits back
            // through SaveConfig.
            hybridTier1.LoadData(hybriddata);
            hybridTier1.Enabled = true;
            hybridTier1.SetAddEnabled();
            hybridTier1.Focus();
            hybridTier1.SetAddEnabled();
            btnRemoveTierHB.Enabled = true;
            // With this enabled, SaveHybridTariff refuses to run until Save Tier is pressed.
            btnSaveTierHB.Enabled = true;
        }

        private void btnAddBlock_Click(object sender, EventArgs e)
        {
            // MaxBlock counts the Last Block row as well.
            if (grdBlock.Rows.Count >= mGlobalData.MaxBlock)
            {
                MessageBox.Show(string.Format("Maximum {0} Block definitions are allowed.", mGlobalData.MaxBlock), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The text is checked because it can be cleared while Value still holds a number.
            if (txtbxThreshold.Text == string.Empty)
            {
                MessageBox.Show("Please enter Block Threshold.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxThreshold.Focus();
                return;
            }
            if (txtbxPriceBlock.Text == string.Empty)
            {
                MessageBox.Show("Please enter Block Price.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxPriceBlock.Focus();
                return;
            }
            // When one slot is left and no Last Block exists yet, the new entry is forced to be
            // the Last Block.
            if (grdBlock.Rows.Count == mGlobalData.MaxBlock - 1)
            {
                // Looks for an existing Last Block before forcing one.
                bool islast = false;
                for (int i = 0; i < grdBlock.Rows.Count; i++)
                {
                    if ((bool)grdBlock[colIsLastBlock.Index, i].Value == true)
                    {
                        islast = true;
                    }
                }
                if (!islast)
                {
                    // Checking the box also runs chkLastBlock_CheckedChanged, which locks the
                    // threshold input.
                    chkLastBlock.Checked = true;
                }
            }

            // A Last Block entry uses threshold 0 only for the duplicate test below. The Last
            // Block row is excluded from that comparison.
            decimal blockth = chkLastBlock.Checked ? 0 : txtbxThreshold.Value;

            // Checks every row for a second Last Block or an equal threshold.
            for (int i = 0; i < grdBlock.Rows.Count; i++)
            {

                if ((bool)grdBlock[colIsLastBlock.Index, i].Value == true && chkLastBlock.Checked)
                {
                    MessageBox.Show("Entry for Last Block already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Unchecking unlocks the threshold input again through the CheckedChanged
                    // handler.
                    chkLastBlock.Checked = false;
                    return;
                }
                // With threshold 12.5 already present, adding 12.5 again is refused. The Last
                // Block row is skipped because its flag is true.
                if ((bool)grdBlock[colIsLastBlock.Index, i].Value == false && blockth == Convert.ToDecimal(grdBlock[colThresholdValue.Index, i].Value.ToString()))
                {
                    MessageBox.Show("Entry for selected Threshold already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // The row is added only after all checks pass.
            int addrIndex = grdBlock.Rows.Add();

            if (!chkLastBlock.Checked)
            {
                // Shown with one decimal, for example 12.5.
                grdBlock[colThreshold.Index, addrIndex].Value = blockth.ToString("F1");
                grdBlock[colThresholdValue.Index, addrIndex].Value = blockth;
            }
            else
            {
                grdBlock[colThreshold.Index, addrIndex].Value = "Last Block";
                // Also above the 9999.9 input maximum, so it sorts last like the 99999 used on
                // load.
                grdBlock[colThresholdValue.Index, addrIndex].Value = 100000M;
            }
            // The F3 round-trip rounds the price to three decimals before it is stored.
            string price = txtbxPriceBlock.Value.ToString("F3");
            // The rounded price is what SaveBlockTariff multiplies by 1000.
            grdBlock[colBlockPrice.Index, addrIndex].Value = Convert.ToDecimal(price);
            // The flag records whether this row is the Last Block.
            grdBlock[colIsLastBlock.Index, addrIndex].Value = chkLastBlock.Checked;
            // Sorts on the hidden value, so 100.0 comes after 9.5, which a text sort would not do.
            grdBlock.Sort(colThresholdValue, ListSortDirection.Ascending);
            for (int i = 0; i < grdBlock.Rows.Count; i++)
            {
                // Renumbers every row after the sort, and clears the selection so only the new row
                // ends up selected.
                grdBlock[ColBlockNo.Index, i].Value = i + 1;
                grdBlock.Rows[i].Selected = false;
            }

            // A lone Last Block is a single-rate tariff, so the block period is hidden.
            if (grdBlock.Rows.Count == 1 && chkLastBlock.Checked)
            {
                // The box is still checked here, because it is cleared only further down.
                grpbxBlokPeriod.Enabled = false;
                grpbxBlokPeriod.Visible = false;
            }
            else
            {
                grpbxBlokPeriod.Enabled = true;
                grpbxBlokPeriod.Visible = true;
            }

            //Clear
            chkLastBlock.Checked = false;
            // Select Last added block
            grdBlock.Rows[addrIndex].Selected = true;
            // Scrolls to the new row, using the index Rows.Add returned.
            grdBlock.FirstDisplayedScrollingRowIndex = addrIndex;
            // Repaints the grid at once.
            grdBlock.Update();
        }

        private void btnRemoveBlock_Click(object sender, EventArgs e)
        {
            // Nothing to remove from an empty grid.
            if (grdBlock.Rows.Count == 0)
                return;
            if (grdBlock.SelectedRows == null)
                return;
            // With FullRowSelect, the selected rows are whole rows.
            int cnt = grdBlock.SelectedRows.Count;
            // Count is taken first, and index 0 is removed each time because SelectedRows shrinks
            // with every removal.
            for (int j = 0; j < cnt; j++)
            {
                // After each removal the remaining selection moves up, so index 0 is always the
                // next row to remove.
                grdBlock.Rows.Remove(grdBlock.SelectedRows[0]);
            }

            // Numbers are reassigned so they stay 1..N after gaps.
            for (int i = 0; i < grdBlock.Rows.Count; i++)
            {
                grdBlock[ColBlockNo.Index, i].Value = i + 1;
            }
            // Same rule as in btnAddBlock_Click: the period group is hidden only for a lone Last
            // Block.
            if (grdBlock.Rows.Count == 1 && grdBlock[colThreshold.Index, 0].Value.ToString() == "Last Block")
            {
                // Hidden and disabled, as after the same case in btnAddBlock_Click.
                grpbxBlokPeriod.Enabled = false;
                grpbxBlokPeriod.Visible = false;
            }
            else
            {
                // Shown again once a threshold row exists.
                grpbxBlokPeriod.Enabled = true;
                grpbxBlokPeriod.Visible = true;
            }
        }

        /// <summary>
        /// Adds a tier, or changes the price of a tier whose label already exists. Labels are
        /// trimmed before comparison.
        /// </summary>
        private void btnAddTier_Click(object sender, EventArgs e)
        {

            // At the limit, an existing label may still have its price changed. Only new labels
            // are refused.
            if (grdTierLabelList.Rows.Count >= mGlobalData.MaxTOU)
            {
                // Compares the trimmed input with each label, case-sensitively.
                for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
                {
                    if (txtbxTierLabel.Text.Trim() == grdTierLabelList[colTierLabel.Index, i].Value.ToString())
                    {
                        // The price is rounded to three decimals, as for new tiers.
                        grdTierLabelList[ColTierPrice.Index, i].Value = Convert.ToDecimal(txtbxPriceTier.Value.ToString("F3"));
                        return;
                    }
                }
                // Reached only for a label that is not in the grid.
                MessageBox.Show(string.Format("Maximum {0} Tier definitions are allowed.", mGlobalData.MaxTOU), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The trimmed label is what is stored and compared.
            string taierlabel = txtbxTierLabel.Text.Trim();
            if (taierlabel == string.Empty)
            {
                MessageBox.Show("Please Enter Tier Label.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The price text is checked for the same reason as the block price.
            if (txtbxPriceTier.Text == string.Empty)
            {
                MessageBox.Show("Please enter Tier Price.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxPriceTier.Focus();
                return;
            }

            // Labels are unique. Re-adding a label updates its price instead of adding a row.
            for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
            {
                // An exact match only. "Peak" and "peak" are different tiers.
                if (taierlabel == grdTierLabelList[colTierLabel.Index, i].Value.ToString())
                {
                    grdTierLabelList[ColTierPrice.Index, i].Value = Convert.ToDecimal(txtbxPriceTier.Value.ToString("F3"));
                    return;
                }
            }

            // New tiers go at the bottom, and their row number is their position in the save.
            int rowIndex = grdTierLabelList.Rows.Add();
            grdTierLabelList[colTierLabel.Index, rowIndex].Value = taierlabel;
            string price = txtbxPriceTier.Value.ToString("F3");
            grdTierLabelList[ColTierPrice.Index, rowIndex].Value = Convert.ToDecimal(price);

            for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
            {
                // Renumbers the rows and clears the selection so only the new row ends up
                // selected.
                grdTierLabelList[colTierNo.Index, i].Value = i + 1;
                grdTierLabelList.Rows[i].Selected = false;
            }

            // Select Last added Tier
            grdTierLabelList.Rows[rowIndex].Selected = true;
            // Scrolls to the new tier.
            grdTierLabelList.FirstDisplayedScrollingRowIndex = rowIndex;
            grdTierLabelList.Update();
        }

        private void btnRemoveTier_Click(object sender, EventArgs e)
        {
            // Nothing to remove from an empty grid.
            if (grdTierLabelList.Rows.Count == 0)
                return;
            if (grdTierLabelList.SelectedRows == null)
                return;

            // Removal is refused while any day definition exists.
            if (isToudaydefined)
            {
                MessageBox.Show("Please remove Day definition to remove Tiers.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Removed one at a time from index 0, as in btnRemoveBlock_Click.
            int cnt = grdTierLabelList.SelectedRows.Count;
            for (int j = 0; j < cnt; j++)
            {
                grdTierLabelList.Rows.Remove(grdTierLabelList.SelectedRows[0]);
            }

            // Renumbers so the tier numbers stay 1..N.
            for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
            {
                grdTierLabelList[colTierNo.Index, i].Value = i + 1;
            }
        }

        /// <summary>
        /// Add stays disabled and Save enabled until the tier is saved.
        /// </summary>
        private void btnAddNewTierHB_Click(object sender, EventArgs e)
        {
            // Opens an empty editor for a new tier.
            hybridTier1.Enabled = true;
            hybridTier1.Clear();
            hybridTier1.SetAddEnabled();
            hybridTier1.SetFocus();
            // No grid row is selected while a new tier is being entered.
            grdTierLabelHB.ClearSelection();
            btnAddNewTierHB.Enabled = false;
            // An open editor blocks SaveHybridTariff until Save Tier is pressed.
            btnSaveTierHB.Enabled = true;
        }

        private void btnRemoveTierHB_Click(object sender, EventArgs e)
        {
            // Add New Tier is enabled again even when the removal below is refused.
            btnAddNewTierHB.Enabled = true;
            if (grdTierLabelHB.Rows.Count == 0)
            {
                // With no rows, Remove is disabled again.
                MessageBox.Show("There is no tier available for removal.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnRemoveTierHB.Enabled = false;
                return;
            }
            // Removal acts on the current row, not on the selected rows.
            if (grdTierLabelHB.CurrentRow == null)
            {
                MessageBox.Show("Please select tier for removal.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Refused while day definitions exist, as in btnRemoveTier_Click.
            if (isToudaydefined)
            {
                MessageBox.Show("Please remove Day definition to remove Tiers.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The editor is emptied before its tier is deleted.
            hybridTier1.Clear();

            int index = grdTierLabelHB.CurrentRow.Index;
            // The key is read before the row is removed, so the entry and the row are dropped
            // together.
            string key = grdTierLabelHB[ColHBTierLabel.Index, index].Value.ToString();
            mHybriddic.Remove(key);
            // Removing the row changes which row the grid makes current.
            grdTierLabelHB.Rows.Remove(grdTierLabelHB.CurrentRow);
            if (grdTierLabelHB.Rows.Count != 0)
            {
                // Selects the last remaining row.
                grdTierLabelHB.Rows[grdTierLabelHB.Rows.Count - 1].Selected = true;
                // The editor is filled from the tier of the row that is now current.
                HybridTierData hybriddata = mHybriddic[grdTierLabelHB[ColHBTierLabel.Index, grdTierLabelHB.CurrentRow.Index].Value.ToString()];
                hybridTier1.LoadData(hybriddata);
            }
        }

        /// <summary>
        /// A null result means the editor rejected the input. An existing label is replaced in
        /// place without a limit check. Only new labels count toward MaxTOU_Hybrid.
        /// </summary>
        private void btnSaveTierHB_Click(object sender, EventArgs e)
        {
            // Validation happens inside the editor. A null result leaves the grid, the dictionary
            // and the buttons unchanged.
            HybridTierData hybridTierData = hybridTier1.SaveConfig();
            if (hybridTierData == null)
            {
                return;
            }
            // No row stays selected after the save.
            grdTierLabelHB.ClearSelection();
            // The label is the key, so an edit that keeps the label overwrites that tier. Its grid
            // row and position stay as they were.
            if (mHybriddic.ContainsKey(hybridTierData.TierLabel))
            {
                mHybriddic[hybridTierData.TierLabel] = hybridTierData;
                MessageBox.Show("Tier information updated successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                hybridTier1.Clear();
                // This path does not touch Add New Tier or Remove.
                btnSaveTierHB.Enabled = false;
                return;
            }
            // The hybrid limit is separate from MaxTOU.
            int maxHybridTiers = mGlobalData.MaxTOU_Hybrid;
            if (grdTierLabelHB.Rows.Count >= maxHybridTiers)
            {
                MessageBox.Show(string.Format("Maximum {0} Tier definitions are allowed.", maxHybridTiers), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // New tiers go at the bottom, and the bottom is where SaveHybridTariff puts them in
            // the saved order.
            grdTierLabelHB.Rows.Add(new object[] { hybridTierData.TierLabel });
            // The dictionary entry is added together with the row, keeping both in step.
            mHybriddic.Add(hybridTierData.TierLabel, hybridTierData);
            btnAddNewTierHB.Enabled = true;
            // With Save Tier disabled, SaveHybridTariff may proceed.
            btnSaveTierHB.Enabled = false;
            btnRemoveTierHB.Enabled = true;
            hybridTier1.Clear();
            // The editor is left cleared with its add state disabled until the next tier is
            // opened.
            hybridTier1.SetAddDisabled();
        }

        /// <summary>
        /// The Last Block has no threshold, so the input is locked while the box is checked.
        /// </summary>
        private void chkLastBlock_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches put "0" in the box. btnAddBlock_Click ignores the box while this is
            // checked.
            if (chkLastBlock.Checked)
            {
                txtbxThreshold.Text = "0";
                txtbxThreshold.Enabled = false;
            }
            else
            {
                txtbxThreshold.Text = "0";
                txtbxThreshold.Enabled = true;
            }
        }

        private void Tariffscheme_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns null for any scheme type other than TimeOfUse and Hybrid.
        /// </summary>
        public string[] GetTierLabel(ZSep.ZbChargingSchemeType cst)
        {
            // Stays null for any other scheme type.
            string[] taierlabels = null;
            if (cst == ZSep.ZbChargingSchemeType.TOU)
            {
                // Labels come in grid order, the same order SaveTierTariff writes.
                taierlabels = new string[grdTierLabelList.Rows.Count];
                for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
                {
                    taierlabels[i] = grdTierLabelList[colTierLabel.Index, i].Value.ToString();
                }
            }
            if (cst == ZSep.ZbChargingSchemeType.Hybrid)
            {
                // Labels come in grid row order, the same order SaveHybridTariff writes.
                taierlabels = new string[grdTierLabelHB.Rows.Count];
                for (int i = 0; i < grdTierLabelHB.Rows.Count; i++)
                {
                    taierlabels[i] = grdTierLabelHB[ColHBTierLabel.Index, i].Value.ToString();
                }
            }
            return taierlabels;
        }

        /// <summary>
        /// Resolution id 1 needs billing enabled. Resetting to 0 re-enters this handler, and id 0
        /// passes.
        /// </summary>
        private void cmbxTariffResPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, including those caused by loads and by rebinding.
            if (Convert.ToInt32(cmbxTariffResPeriod.SelectedValue) == 1 && !mGlobalData.isbillingEnb)
            {
                // Switches back to id 0 before the message is shown.
                cmbxTariffResPeriod.SelectedValue = 0;
                MessageBox.Show("Please enable billing to select 'Billing Period' as Tariff Resolution Period.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Rebinding the list resets its selection on every unit change. Unit 1 allows up to 366,
        /// unit 2 up to 52, and unit 3 up to 12 with resolution id 2 removed.
        /// </summary>
        private void cmbxBDPUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The member names are set before DataSource so the binding uses them.
            cmbxTariffResPeriod.DisplayMember = "TariffResDescription";
            cmbxTariffResPeriod.ValueMember = "TariffResId";
            // Rebinding picks the first item and raises this combo's own handler.
            cmbxTariffResPeriod.DataSource = treslist;
            // Other unit ids keep the previous Maximum and hint.
            if (Convert.ToInt16(cmbxBDPUnit.SelectedValue) == 1)
            {
                // Lowering Maximum below the current Value clamps the Value, so 200 becomes 52
                // after a switch to unit 2.
                txtbxBDurP.Maximum = 366;
                label3.Text = "( Min : 1 , Max : 366 )";
            }
            if (Convert.ToInt16(cmbxBDPUnit.SelectedValue) == 2)
            {
                txtbxBDurP.Maximum = 52;
                label3.Text = "( Min : 1 , Max : 52 )";
            }
            if (Convert.ToInt16(cmbxBDPUnit.SelectedValue) == 3)
            {
                txtbxBDurP.Maximum = 12;
                label3.Text = "( Min : 1 , Max : 12 )";
                // Rebound to a filtered copy, so id 2 cannot be chosen with unit 3.
                cmbxTariffResPeriod.DataSource = treslist.Where(p => p.TariffResId != 2).ToList();
            }
        }

        /// <summary>
        /// Cells 1 and 2 are the label and price by column order. Copying them into the inputs lets
        /// Add update this tier's price.
        /// </summary>
        private void grdTierLabelList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing to copy when no row is current.
            if (grdTierLabelList.CurrentRow == null)
            {
                return;
            }
            // Cell 1 is the label, so a click followed by Add updates this tier.
            txtbxTierLabel.Text = grdTierLabelList.CurrentRow.Cells[1].Value.ToString();
            // A price above the box's Maximum of 999 makes this assignment throw
            // ArgumentOutOfRangeException.
            txtbxPriceTier.Value = Convert.ToDecimal(grdTierLabelList.CurrentRow.Cells[2].Value.ToString());
        }

        /// <summary>
        /// PreviewKeyDown runs before the key moves the selection, so the tier loaded is the one
        /// that was current when the key was pressed.
        /// </summary>
        private void grdTierLabelHB_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ignores keys when no cell is current or the header is current.
            if (grdTierLabelHB.CurrentCell == null || grdTierLabelHB.CurrentCell.RowIndex < 0)
            {
                return;
            }
            // The label of the current row is the key of its tier.
            string currentTier = grdTierLabelHB[ColHBTierLabel.Index, grdTierLabelHB.CurrentCell.RowIndex].Value.ToString();
            // A label missing from mHybriddic throws KeyNotFoundException.
            HybridTierData hybriddata = mHybriddic[currentTier];
            hybridTier1.LoadData(hybriddata);
            hybridTier1.Enabled = true;
            hybridTier1.SetAddEnabled();
            hybridTier1.Focus();
            hybridTier1.SetAddEnabled();
            btnRemoveTierHB.Enabled = true;
            // As in the cell click handler, an open tier blocks SaveHybridTariff until it is
            // saved.
            btnSaveTierHB.Enabled = true;
        }

        /// <summary>
        /// Used by the threshold and price boxes only. txtbxBDurP has no ValueChanged handler.
        /// </summary>
        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            NavigationOfFrames.NumericUpDownValueChangeHandler((NumericUpDown)sender);
        }

        /// <summary>
        /// Replaces the tier list with one read-only tier priced 0 and hides editing. With an empty
        /// label, a blank row is still added.
        /// </summary>
        public void AddElement3tier(string aTierLable1)
        {
            // Hides the input group and Remove, so the fixed tier cannot be edited.
            grpbxTierLabels.Visible = false;
            btnRemoveTier.Visible = false;
            grdTierLabelList.Enabled = false;
            lblNote.Visible = true;
            // Moves the list group up into the space of the hidden input group.
            grpbxTierLabelsList.Location = new Point(15, 6);
            string taierlabel = aTierLable1;

            // Earlier rows are dropped, so only one tier remains.
            grdTierLabelList.Rows.Clear();
            // The row is added before the label check, which is why an empty label leaves a blank
            // row.
            int rowIndex = grdTierLabelList.Rows.Add();
            if (!string.IsNullOrEmpty(aTierLable1))
            {
                grdTierLabelList[colTierLabel.Index, rowIndex].Value = taierlabel;
                string price = 0m.ToString("F3");
                // The price is zero, so SaveTierTariff stores 0 for this tier.
                grdTierLabelList[ColTierPrice.Index, rowIndex].Value = Convert.ToDecimal(price);

                // With one row this numbers it 1 and clears its selection.
                for (int i = 0; i < grdTierLabelList.Rows.Count; i++)
                {
                    grdTierLabelList[colTierNo.Index, i].Value = i + 1;
                    grdTierLabelList.Rows[i].Selected = false;
                }

                // Select Last added Tier
                grdTierLabelList.Rows[rowIndex].Selected = true;
                // Scrolls to the single tier.
                grdTierLabelList.FirstDisplayedScrollingRowIndex = rowIndex;
                grdTierLabelList.Update();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes components only when it is not null. Child controls go through the base
            // call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, lays them out and wires the handlers. SuspendLayout and BeginInit
        /// stop layout and validation until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            pnlTariffBlockThBlock = new Panel();
            grpbxBlockThImpExpList = new GroupBox();
            btnRemoveBlock = new Button();
            grdBlock = new DataGridView();
            ColBlockNo = new DataGridViewTextBoxColumn();
            colThresholdValue = new DataGridViewTextBoxColumn();
            colThreshold = new DataGridViewTextBoxColumn();
            colBlockPrice = new DataGridViewTextBoxColumn();
            colIsLastBlock = new DataGridViewCheckBoxColumn();
            grpbxBlockThImpExp = new GroupBox();
            label1 = new Label();
            lbltip1 = new Label();
            txtbxThreshold = new NumericUpDown();
            txtbxPriceBlock = new NumericUpDown();
            chkLastBlock = new CheckBox();
            btnAddBlock = new Button();
            lblPriceBlock = new Label();
            lblThreshold = new Label();
            pnlTierLabel = new Panel();
            grpbxTierLabelsList = new GroupBox();
            lblNote = new Label();
            btnRemoveTier = new Button();
            grdTierLabelList = new DataGridView();
            colTierNo = new DataGridViewTextBoxColumn();
            colTierLabel = new DataGridViewTextBoxColumn();
            ColTierPrice = new DataGridViewTextBoxColumn();
            grpbxTierLabels = new GroupBox();
            label2 = new Label();
            txtbxTierLabel = new TextBox();
            txtbxPriceTier = new NumericUpDown();
            btnAddTier = new Button();
            lblPriceTier = new Label();
            lblTierLabel = new Label();
            pnlHybrid = new Panel();
            grpbxHybrid = new GroupBox();
            btnSaveTierHB = new Button();
            btnRemoveTierHB = new Button();
            btnAddNewTierHB = new Button();
            grdTierLabelHB = new DataGridView();
            ColHBTierLabel = new DataGridViewTextBoxColumn();
            pnlBlockPeriod = new Panel();
            grpbxBlokPeriod = new GroupBox();
            label3 = new Label();
            txtbxBDurP = new NumericUpDown();
            dttmepikrStartTime = new DateTimePicker();
            cmbxTariffResPeriod = new ComboBox();
            lblTariffResPeriod = new Label();
            cmbxBDPUnit = new ComboBox();
            lblBlockDurPeriod = new Label();
            lblStartTime = new Label();
            hybridTier1 = new HybridTier();
            pnlTariffBlockThBlock.SuspendLayout();
            grpbxBlockThImpExpList.SuspendLayout();
            ((ISupportInitialize)grdBlock).BeginInit();
            grpbxBlockThImpExp.SuspendLayout();
            ((ISupportInitialize)txtbxThreshold).BeginInit();
            ((ISupportInitialize)txtbxPriceBlock).BeginInit();
            pnlTierLabel.SuspendLayout();
            grpbxTierLabelsList.SuspendLayout();
            ((ISupportInitialize)grdTierLabelList).BeginInit();
            grpbxTierLabels.SuspendLayout();
            ((ISupportInitialize)txtbxPriceTier).BeginInit();
            grpbxHybrid.SuspendLayout();
            ((ISupportInitialize)grdTierLabelHB).BeginInit();
            pnlBlockPeriod.SuspendLayout();
            grpbxBlokPeriod.SuspendLayout();
            ((ISupportInitialize)txtbxBDurP).BeginInit();
            SuspendLayout();
            // 
            // pnlTariffBlockThBlock
            // 
            pnlTariffBlockThBlock.Controls.Add(grpbxBlockThImpExpList);
            pnlTariffBlockThBlock.Controls.Add(grpbxBlockThImpExp);
            pnlTariffBlockThBlock.Dock = DockStyle.Top;
            pnlTariffBlockThBlock.Location = new Point(0, 0);
            pnlTariffBlockThBlock.Name = "pnlTariffBlockThBlock";
            pnlTariffBlockThBlock.Padding = new Padding(6);
            pnlTariffBlockThBlock.Size = new Size(660, 369);
            pnlTariffBlockThBlock.TabIndex = 0;
            // 
            // grpbxBlockThImpExpList
            // 
            grpbxBlockThImpExpList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpbxBlockThImpExpList.Controls.Add(btnRemoveBlock);
            grpbxBlockThImpExpList.Controls.Add(grdBlock);
            grpbxBlockThImpExpList.Location = new Point(15, 95);
            grpbxBlockThImpExpList.Name = "grpbxBlockThImpExpList";
            grpbxBlockThImpExpList.Padding = new Padding(6);
            grpbxBlockThImpExpList.Size = new Size(625, 265);
            grpbxBlockThImpExpList.TabIndex = 1;
            grpbxBlockThImpExpList.TabStop = false;
            grpbxBlockThImpExpList.Text = "Tariff Block Threshold  List";
            // 
            // btnRemoveBlock
            // 
            btnRemoveBlock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemoveBlock.Location = new Point(544, 234);
            btnRemoveBlock.Name = "btnRemoveBlock";
            btnRemoveBlock.Size = new Size(75, 23);
            btnRemoveBlock.TabIndex = 1;
            btnRemoveBlock.Text = "Remove";
            btnRemoveBlock.UseVisualStyleBackColor = true;
            btnRemoveBlock.Click += new EventHandler(btnRemoveBlock_Click);
            // 
            // grdBlock
            // 
            grdBlock.AllowUserToAddRows = false;
            grdBlock.AllowUserToDeleteRows = false;
            grdBlock.AllowUserToResizeRows = false;
            grdBlock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            grdBlock.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grdBlock.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdBlock.Columns.AddRange(new DataGridViewColumn[] { ColBlockNo, colThresholdValue, colThreshold, colBlockPrice, colIsLastBlock });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new Padding(0, 0, 4, 0);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            grdBlock.DefaultCellStyle = dataGridViewCellStyle2;
            grdBlock.Location = new Point(10, 22);
            grdBlock.Name = "grdBlock";
            grdBlock.RowHeadersVisible = false;
            grdBlock.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdBlock.Size = new Size(610, 206);
            grdBlock.TabIndex = 0;
            grdBlock.TabStop = false;
            // 
            // ColBlockNo
            // 
            ColBlockNo.HeaderText = "Block No.";
            ColBlockNo.MinimumWidth = 100;
            ColBlockNo.Name = "ColBlockNo";
            ColBlockNo.ReadOnly = true;
            ColBlockNo.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colThresholdValue
            // 
            colThresholdValue.HeaderText = "Threshold Value";
            colThresholdValue.Name = "colThresholdValue";
            colThresholdValue.ReadOnly = true;
            colThresholdValue.SortMode = DataGridViewColumnSortMode.Programmatic;
            colThresholdValue.Visible = false;
            // 
            // colThreshold
            // 
            colThreshold.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colThreshold.HeaderText = "Threshold (kWh)";
            colThreshold.MinimumWidth = 100;
            colThreshold.Name = "colThreshold";
            colThreshold.ReadOnly = true;
            colThreshold.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colBlockPrice
            // 
            colBlockPrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colBlockPrice.HeaderText = "Price (p)";
            colBlockPrice.MinimumWidth = 100;
            colBlockPrice.Name = "colBlockPrice";
            colBlockPrice.ReadOnly = true;
            colBlockPrice.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colIsLastBlock
            // 
            colIsLastBlock.HeaderText = "Is Last Block";
            colIsLastBlock.Name = "colIsLastBlock";
            colIsLastBlock.ReadOnly = true;
            colIsLastBlock.SortMode = DataGridViewColumnSortMode.Programmatic;
            colIsLastBlock.Visible = false;
            // 
            // grpbxBlockThImpExp
            // 
            grpbxBlockThImpExp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpbxBlockThImpExp.Controls.Add(label1);
            grpbxBlockThImpExp.Controls.Add(lbltip1);
            grpbxBlockThImpExp.Controls.Add(txtbxThreshold);
            grpbxBlockThImpExp.Controls.Add(txtbxPriceBlock);
            grpbxBlockThImpExp.Controls.Add(chkLastBlock);
            grpbxBlockThImpExp.Controls.Add(btnAddBlock);
            grpbxBlockThImpExp.Controls.Add(lblPriceBlock);
            grpbxBlockThImpExp.Controls.Add(lblThreshold);
            grpbxBlockThImpExp.Location = new Point(15, 6);
            grpbxBlockThImpExp.Name = "grpbxBlockThImpExp";
            grpbxBlockThImpExp.Size = new Size(624, 89);
            grpbxBlockThImpExp.TabIndex = 0;
            grpbxBlockThImpExp.TabStop = false;
            grpbxBlockThImpExp.Text = "Tariff Block Threshold";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 7F);
            label1.ForeColor = Color.Blue;
            label1.Location = new Point(428, 47);
            label1.Name = "label1";
            label1.Size = new Size(128, 13);
            label1.TabIndex = 7;
            label1.Text = "( Min : 0 , Max : 999.000 )";
            // 
            // lbltip1
            // 
            lbltip1.AutoSize = true;
            lbltip1.Font = new Font("Microsoft Sans Serif", 7F);
            lbltip1.ForeColor = Color.Blue;
            lbltip1.Location = new Point(175, 47);
            lbltip1.Name = "lbltip1";
            lbltip1.Size = new Size(122, 13);
            lbltip1.TabIndex = 6;
            lbltip1.Text = "( Min : 1 , Max : 9999.9 )";
            // 
            // txtbxThreshold
            // 
            txtbxThreshold.DecimalPlaces = 1;
            txtbxThreshold.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            txtbxThreshold.Location = new Point(180, 24);
            txtbxThreshold.Maximum = new decimal(new int[] { 99999, 0, 0, 65536 });
            txtbxThreshold.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            txtbxThreshold.Name = "txtbxThreshold";
            txtbxThreshold.Size = new Size(87, 20);
            txtbxThreshold.TabIndex = 2;
            txtbxThreshold.Value = new decimal(new int[] { 1, 0, 0, 0 });
            txtbxThreshold.ValueChanged += new EventHandler(NumericUpDownValue_ValueChanged);
            // 
            // txtbxPriceBlock
            // 
            txtbxPriceBlock.BackColor = Color.White;
            txtbxPriceBlock.DecimalPlaces = 3;
            txtbxPriceBlock.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            txtbxPriceBlock.Location = new Point(431, 24);
            txtbxPriceBlock.Maximum = new decimal(new int[] { 999000, 0, 0, 196608 });
            txtbxPriceBlock.Name = "txtbxPriceBlock";
            txtbxPriceBlock.Size = new Size(81, 20);
            txtbxPriceBlock.TabIndex = 4;
            txtbxPriceBlock.ValueChanged += new EventHandler(NumericUpDownValue_ValueChanged);
            // 
            // chkLastBlock
            // 
            chkLastBlock.AutoSize = true;
            chkLastBlock.Location = new Point(6, 25);
            chkLastBlock.Name = "chkLastBlock";
            chkLastBlock.Size = new Size(76, 17);
            chkLastBlock.TabIndex = 0;
            chkLastBlock.Text = "Last Block";
            chkLastBlock.UseVisualStyleBackColor = true;
            chkLastBlock.CheckedChanged += new EventHandler(chkLastBlock_CheckedChanged);
            // 
            // btnAddBlock
            // 
            btnAddBlock.Location = new Point(6, 50);
            btnAddBlock.Name = "btnAddBlock";
            btnAddBlock.Size = new Size(75, 23);
            btnAddBlock.TabIndex = 5;
            btnAddBlock.Text = "Add";
            btnAddBlock.UseVisualStyleBackColor = true;
            btnAddBlock.Click += new EventHandler(btnAddBlock_Click);
            // 
            // lblPriceBlock
            // 
            lblPriceBlock.AutoSize = true;
            lblPriceBlock.Location = new Point(379, 26);
            lblPriceBlock.Name = "lblPriceBlock";
            lblPriceBlock.Size = new Size(46, 13);
            lblPriceBlock.TabIndex = 3;
            lblPriceBlock.Text = "Price (p)";
            // 
            // lblThreshold
            // 
            lblThreshold.AutoSize = true;
            lblThreshold.Location = new Point(88, 26);
            lblThreshold.Name = "lblThreshold";
            lblThreshold.Size = new Size(86, 13);
            lblThreshold.TabIndex = 1;
            lblThreshold.Text = "Threshold (kWh)";
            // 
            // pnlTierLabel
            // 
            pnlTierLabel.Controls.Add(grpbxTierLabelsList);
            pnlTierLabel.Controls.Add(grpbxTierLabels);
            pnlTierLabel.Dock = DockStyle.Top;
            pnlTierLabel.Location = new Point(0, 369);
            pnlTierLabel.Name = "pnlTierLabel";
            pnlTierLabel.Size = new Size(660, 377);
            pnlTierLabel.TabIndex = 1;
            // 
            // grpbxTierLabelsList
            // 
            grpbxTierLabelsList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpbxTierLabelsList.Controls.Add(lblNote);
            grpbxTierLabelsList.Controls.Add(btnRemoveTier);
            grpbxTierLabelsList.Controls.Add(grdTierLabelList);
            grpbxTierLabelsList.Location = new Point(13, 89);
            grpbxTierLabelsList.Name = "grpbxTierLabelsList";
            grpbxTierLabelsList.Size = new Size(629, 271);
            grpbxTierLabelsList.TabIndex = 1;
            grpbxTierLabelsList.TabStop = false;
            grpbxTierLabelsList.Text = "Tier Labels List";
            // 
            // lblNote
            // 
            lblNote.AutoSize = true;
            lblNote.Location = new Point(25, 248);
            lblNote.Name = "lblNote";
            lblNote.Size = new Size(347, 13);
            lblNote.TabIndex = 2;
            lblNote.Text = "Intended use of element 3 is for solar application which is in export mode";
            lblNote.Visible = false;
            // 
            // btnRemoveTier
            // 
            btnRemoveTier.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemoveTier.Location = new Point(542, 239);
            btnRemoveTier.Name = "btnRemoveTier";
            btnRemoveTier.Size = new Size(75, 23);
            btnRemoveTier.TabIndex = 1;
            btnRemoveTier.Text = "Remove";
            btnRemoveTier.UseVisualStyleBackColor = true;
            btnRemoveTier.Click += new EventHandler(btnRemoveTier_Click);
            // 
            // grdTierLabelList
            // 
            grdTierLabelList.AllowUserToAddRows = false;
            grdTierLabelList.AllowUserToDeleteRows = false;
            grdTierLabelList.AllowUserToResizeRows = false;
            grdTierLabelList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            grdTierLabelList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            grdTierLabelList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdTierLabelList.Columns.AddRange(new DataGridViewColumn[] { colTierNo, colTierLabel, ColTierPrice });
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.Padding = new Padding(0, 0, 4, 0);
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            grdTierLabelList.DefaultCellStyle = dataGridViewCellStyle4;
            grdTierLabelList.Location = new Point(12, 19);
            grdTierLabelList.Name = "grdTierLabelList";
            grdTierLabelList.RowHeadersVisible = false;
            grdTierLabelList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdTierLabelList.Size = new Size(610, 206);
            grdTierLabelList.TabIndex = 0;
            grdTierLabelList.TabStop = false;
            grdTierLabelList.CellClick += new DataGridViewCellEventHandler(grdTierLabelList_CellClick);
            // 
            // colTierNo
            // 
            colTierNo.HeaderText = "Tier No.";
            colTierNo.MaxInputLength = 2;
            colTierNo.MinimumWidth = 100;
            colTierNo.Name = "colTierNo";
            colTierNo.ReadOnly = true;
            colTierNo.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colTierLabel
            // 
            colTierLabel.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colTierLabel.DefaultCellStyle = dataGridViewCellStyle5;
            colTierLabel.HeaderText = "Tier Label";
            colTierLabel.MaxInputLength = 12;
            colTierLabel.MinimumWidth = 100;
            colTierLabel.Name = "colTierLabel";
            colTierLabel.ReadOnly = true;
            colTierLabel.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColTierPrice
            // 
            ColTierPrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColTierPrice.HeaderText = "Price (p)";
            ColTierPrice.MaxInputLength = 8;
            ColTierPrice.MinimumWidth = 100;
            ColTierPrice.Name = "ColTierPrice";
            ColTierPrice.ReadOnly = true;
            ColTierPrice.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // grpbxTierLabels
            // 
            grpbxTierLabels.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpbxTierLabels.Controls.Add(label2);
            grpbxTierLabels.Controls.Add(txtbxTierLabel);
            grpbxTierLabels.Controls.Add(txtbxPriceTier);
            grpbxTierLabels.Controls.Add(btnAddTier);
            grpbxTierLabels.Controls.Add(lblPriceTier);
            grpbxTierLabels.Controls.Add(lblTierLabel);
            grpbxTierLabels.Location = new Point(14, 0);
            grpbxTierLabels.Name = "grpbxTierLabels";
            grpbxTierLabels.Size = new Size(627, 89);
            grpbxTierLabels.TabIndex = 0;
            grpbxTierLabels.TabStop = false;
            grpbxTierLabels.Text = "Tier Labels";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 7F);
            label2.ForeColor = Color.Blue;
            label2.Location = new Point(430, 29);
            label2.Name = "label2";
            label2.Size = new Size(128, 13);
            label2.TabIndex = 8;
            label2.Text = "( Min : 0 , Max : 999.000 )";
            // 
            // txtbxTierLabel
            // 
            txtbxTierLabel.Location = new Point(66, 25);
            txtbxTierLabel.MaxLength = 12;
            txtbxTierLabel.Name = "txtbxTierLabel";
            txtbxTierLabel.Size = new Size(165, 20);
            txtbxTierLabel.TabIndex = 1;
            // 
            // txtbxPriceTier
            // 
            txtbxPriceTier.DecimalPlaces = 3;
            txtbxPriceTier.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            txtbxPriceTier.Location = new Point(333, 25);
            txtbxPriceTier.Maximum = new decimal(new int[] { 999000, 0, 0, 196608 });
            txtbxPriceTier.Name = "txtbxPriceTier";
            txtbxPriceTier.Size = new Size(93, 20);
            txtbxPriceTier.TabIndex = 3;
            txtbxPriceTier.ValueChanged += new EventHandler(NumericUpDownValue_ValueChanged);
            // 
            // btnAddTier
            // 
            btnAddTier.Location = new Point(12, 51);
            btnAddTier.Name = "btnAddTier";
            btnAddTier.Size = new Size(75, 23);
            btnAddTier.TabIndex = 4;
            btnAddTier.Text = "Add";
            btnAddTier.UseVisualStyleBackColor = true;
            btnAddTier.Click += new EventHandler(btnAddTier_Click);
            // 
            // lblPriceTier
            // 
            lblPriceTier.AutoSize = true;
            lblPriceTier.Location = new Point(281, 28);
            lblPriceTier.Name = "lblPriceTier";
            lblPriceTier.Size = new Size(46, 13);
            lblPriceTier.TabIndex = 2;
            lblPriceTier.Text = "Price (p)";
            // 
            // lblTierLabel
            // 
            lblTierLabel.AutoSize = true;
            lblTierLabel.Location = new Point(6, 28);
            lblTierLabel.Name = "lblTierLabel";
            lblTierLabel.Size = new Size(54, 13);
            lblTierLabel.TabIndex = 0;
            lblTierLabel.Text = "Tier Label";
            // 
            // pnlHybrid
            // 
            pnlHybrid.Controls.Add(grpbxHybrid);
            pnlHybrid.Controls.Add(hybridTier1);
            pnlHybrid.Dock = DockStyle.Top;
            pnlHybrid.Location = new Point(0, 0);
            pnlHybrid.Name = "pnlHybrid";
            pnlHybrid.Size = new Size(660, 425);
            pnlHybrid.TabIndex = 4;
            // 
            // grpbxHybrid
            // 
            grpbxHybrid.Controls.Add(btnSaveTierHB);
            grpbxHybrid.Controls.Add(btnRemoveTierHB);
            grpbxHybrid.Controls.Add(btnAddNewTierHB);
            grpbxHybrid.Controls.Add(grdTierLabelHB);
            grpbxHybrid.Location = new Point(12, 8);
            grpbxHybrid.Name = "grpbxHybrid";
            grpbxHybrid.Size = new Size(144, 413);
            grpbxHybrid.TabIndex = 0;
            grpbxHybrid.TabStop = false;
            grpbxHybrid.Text = "Hybrid";
            // 
            // btnSaveTierHB
            // 
            btnSaveTierHB.Location = new Point(8, 47);
            btnSaveTierHB.Name = "btnSaveTierHB";
            btnSaveTierHB.Size = new Size(126, 23);
            btnSaveTierHB.TabIndex = 1;
            btnSaveTierHB.Text = "Save Tier";
            btnSaveTierHB.UseVisualStyleBackColor = true;
            btnSaveTierHB.Click += new EventHandler(btnSaveTierHB_Click);
            // 
            // btnRemoveTierHB
            // 
            btnRemoveTierHB.Location = new Point(8, 386);
            btnRemoveTierHB.Name = "btnRemoveTierHB";
            btnRemoveTierHB.Size = new Size(126, 23);
            btnRemoveTierHB.TabIndex = 3;
            btnRemoveTierHB.Text = "Remove Tier";
            btnRemoveTierHB.UseVisualStyleBackColor = true;
            btnRemoveTierHB.Click += new EventHandler(btnRemoveTierHB_Click);
            // 
            // btnAddNewTierHB
            // 
            btnAddNewTierHB.Location = new Point(8, 18);
            btnAddNewTierHB.Name = "btnAddNewTierHB";
            btnAddNewTierHB.Size = new Size(126, 23);
            btnAddNewTierHB.TabIndex = 0;
            btnAddNewTierHB.Text = "Add New Tier";
            btnAddNewTierHB.UseVisualStyleBackColor = true;
            btnAddNewTierHB.Click += new EventHandler(btnAddNewTierHB_Click);
            // 
            // grdTierLabelHB
            // 
            grdTierLabelHB.AllowUserToAddRows = false;
            grdTierLabelHB.AllowUserToDeleteRows = false;
            grdTierLabelHB.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            grdTierLabelHB.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            grdTierLabelHB.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdTierLabelHB.Columns.AddRange(new DataGridViewColumn[] { ColHBTierLabel });
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Window;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            grdTierLabelHB.DefaultCellStyle = dataGridViewCellStyle7;
            grdTierLabelHB.Location = new Point(8, 86);
            grdTierLabelHB.MultiSelect = false;
            grdTierLabelHB.Name = "grdTierLabelHB";
            grdTierLabelHB.RowHeadersVisible = false;
            grdTierLabelHB.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdTierLabelHB.Size = new Size(126, 294);
            grdTierLabelHB.TabIndex = 2;
            grdTierLabelHB.CellClick += new DataGridViewCellEventHandler(grdTierLabelHB_CellClick);
            grdTierLabelHB.PreviewKeyDown += new PreviewKeyDownEventHandler(grdTierLabelHB_PreviewKeyDown);
            // 
            // ColHBTierLabel
            // 
            ColHBTierLabel.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColHBTierLabel.HeaderText = "Tier Label";
            ColHBTierLabel.MaxInputLength = 12;
            ColHBTierLabel.Name = "ColHBTierLabel";
            ColHBTierLabel.ReadOnly = true;
            ColHBTierLabel.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // pnlBlockPeriod
            // 
            pnlBlockPeriod.Controls.Add(grpbxBlokPeriod);
            pnlBlockPeriod.Dock = DockStyle.Top;
            pnlBlockPeriod.Location = new Point(0, 746);
            pnlBlockPeriod.Name = "pnlBlockPeriod";
            pnlBlockPeriod.Size = new Size(660, 126);
            pnlBlockPeriod.TabIndex = 3;
            // 
            // grpbxBlokPeriod
            // 
            grpbxBlokPeriod.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpbxBlokPeriod.Controls.Add(label3);
            grpbxBlokPeriod.Controls.Add(txtbxBDurP);
            grpbxBlokPeriod.Controls.Add(dttmepikrStartTime);
            grpbxBlokPeriod.Controls.Add(cmbxTariffResPeriod);
            grpbxBlokPeriod.Controls.Add(lblTariffResPeriod);
            grpbxBlokPeriod.Controls.Add(cmbxBDPUnit);
            grpbxBlokPeriod.Controls.Add(lblBlockDurPeriod);
            grpbxBlokPeriod.Controls.Add(lblStartTime);
            grpbxBlokPeriod.Location = new Point(13, 0);
            grpbxBlokPeriod.Name = "grpbxBlokPeriod";
            grpbxBlokPeriod.Size = new Size(627, 120);
            grpbxBlokPeriod.TabIndex = 0;
            grpbxBlokPeriod.TabStop = false;
            grpbxBlokPeriod.Text = "Block Period";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 7F);
            label3.ForeColor = Color.Blue;
            label3.Location = new Point(307, 57);
            label3.Name = "label3";
            label3.Size = new Size(107, 13);
            label3.TabIndex = 8;
            label3.Text = "( Min : 1 , Max : 366 )";
            // 
            // txtbxBDurP
            // 
            txtbxBDurP.Location = new Point(97, 53);
            txtbxBDurP.Maximum = new decimal(new int[] { 366, 0, 0, 0 });
            txtbxBDurP.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            txtbxBDurP.Name = "txtbxBDurP";
            txtbxBDurP.Size = new Size(98, 20);
            txtbxBDurP.TabIndex = 3;
            txtbxBDurP.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // dttmepikrStartTime
            // 
            dttmepikrStartTime.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            dttmepikrStartTime.Format = DateTimePickerFormat.Custom;
            dttmepikrStartTime.Location = new Point(97, 21);
            dttmepikrStartTime.MaxDate = new DateTime(2055, 12, 31, 0, 0, 0, 0);
            dttmepikrStartTime.MinDate = new DateTime(2012, 1, 1, 0, 0, 0, 0);
            dttmepikrStartTime.Name = "dttmepikrStartTime";
            dttmepikrStartTime.Size = new Size(204, 20);
            dttmepikrStartTime.TabIndex = 1;
            // 
            // cmbxTariffResPeriod
            // 
            cmbxTariffResPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxTariffResPeriod.FormattingEnabled = true;
            cmbxTariffResPeriod.Location = new Point(97, 86);
            cmbxTariffResPeriod.Name = "cmbxTariffResPeriod";
            cmbxTariffResPeriod.Size = new Size(204, 21);
            cmbxTariffResPeriod.TabIndex = 6;
            cmbxTariffResPeriod.SelectedIndexChanged += new EventHandler(cmbxTariffResPeriod_SelectedIndexChanged);
            // 
            // lblTariffResPeriod
            // 
            lblTariffResPeriod.AutoSize = true;
            lblTariffResPeriod.Location = new Point(6, 89);
            lblTariffResPeriod.Name = "lblTariffResPeriod";
            lblTariffResPeriod.Size = new Size(84, 13);
            lblTariffResPeriod.TabIndex = 5;
            lblTariffResPeriod.Text = "Tariff Resolution";
            // 
            // cmbxBDPUnit
            // 
            cmbxBDPUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxBDPUnit.FormattingEnabled = true;
            cmbxBDPUnit.Location = new Point(201, 52);
            cmbxBDPUnit.Name = "cmbxBDPUnit";
            cmbxBDPUnit.Size = new Size(100, 21);
            cmbxBDPUnit.TabIndex = 4;
            cmbxBDPUnit.SelectedIndexChanged += new EventHandler(cmbxBDPUnit_SelectedIndexChanged);
            // 
            // lblBlockDurPeriod
            // 
            lblBlockDurPeriod.AutoSize = true;
            lblBlockDurPeriod.Location = new Point(6, 57);
            lblBlockDurPeriod.Name = "lblBlockDurPeriod";
            lblBlockDurPeriod.Size = new Size(47, 13);
            lblBlockDurPeriod.TabIndex = 2;
            lblBlockDurPeriod.Text = "Duration";
            // 
            // lblStartTime
            // 
            lblStartTime.AutoSize = true;
            lblStartTime.Location = new Point(6, 25);
            lblStartTime.Name = "lblStartTime";
            lblStartTime.Size = new Size(86, 13);
            lblStartTime.TabIndex = 0;
            lblStartTime.Text = "Start Time (UTC)";
            // 
            // hybridTier1
            // 
            hybridTier1.Location = new Point(155, 4);
            hybridTier1.Name = "hybridTier1";
            hybridTier1.Size = new Size(497, 417);
            hybridTier1.TabIndex = 1;
            // 
            // Tariffscheme
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlBlockPeriod);
            Controls.Add(pnlTierLabel);
            Controls.Add(pnlTariffBlockThBlock);
            Controls.Add(pnlHybrid);
            Name = "Tariffscheme";
            Size = new Size(660, 1326);
            Load += new EventHandler(Tariffscheme_Load);
            pnlTariffBlockThBlock.ResumeLayout(false);
            grpbxBlockThImpExpList.ResumeLayout(false);
            ((ISupportInitialize)grdBlock).EndInit();
            grpbxBlockThImpExp.ResumeLayout(false);
            grpbxBlockThImpExp.PerformLayout();
            ((ISupportInitialize)txtbxThreshold).EndInit();
            ((ISupportInitialize)txtbxPriceBlock).EndInit();
            pnlTierLabel.ResumeLayout(false);
            grpbxTierLabelsList.ResumeLayout(false);
            grpbxTierLabelsList.PerformLayout();
            ((ISupportInitialize)grdTierLabelList).EndInit();
            grpbxTierLabels.ResumeLayout(false);
            grpbxTierLabels.PerformLayout();
            ((ISupportInitialize)txtbxPriceTier).EndInit();
            grpbxHybrid.ResumeLayout(false);
            ((ISupportInitialize)grdTierLabelHB).EndInit();
            pnlBlockPeriod.ResumeLayout(false);
            grpbxBlokPeriod.ResumeLayout(false);
            grpbxBlokPeriod.PerformLayout();
            ((ISupportInitialize)txtbxBDurP).EndInit();
            ResumeLayout(false);
        }
    }
}
