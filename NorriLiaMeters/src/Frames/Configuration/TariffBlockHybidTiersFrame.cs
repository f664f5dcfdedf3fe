/*
 * Builds the tariff configuration frame. It shows the import and export tariff-scheme controls
 * and, when either side charges by TOU or Hybrid tiers, an editor for the TOU calendar: day
 * profiles, weeks, seasons and special days. LoadConfig passes the meter's tariff sections to the
 * two Tariffscheme controls and fills the calendar grids through LoadTOUCalenderConfig, and
 * SaveConfig runs the same path in reverse. Shared product state comes from
 * GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey]; its tariff type and charging
 * schemes decide which tabs, tier columns and tier combos are active. Each day profile exists
 * twice, as a "DayN" row in grdDayList and as a DayDefinition in mDayDefdic at the same index.
 * Calendar parts refer to each other by number, so weeks need days, seasons need weeks, and days
 * cannot be removed while weeks or special days exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Classes;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Frames;
using NorriLiaMeters.Frames.Configuration;

/// <summary>
/// This file contains code for TariffBlockHybidTiersFrame frame.
/// </summary>
namespace NorriLiaMeters.Frames.Configuration
{
    public partial class TariffBlockHybidTiersFrame : JalnoDor.BaseConfigFrame
                                            , IGbsmMeterConfigFrame
    {
        #region Private data members

        private PanelMeter _panelMeter;
        private Dictionary<string, HybridTierData> mHybriddic = new Dictionary<string, HybridTierData>();
        /// <summary>
        /// Saved day profiles, in the same order as the rows of grdDayList: entry i backs row i.
        /// Save Day and Remove Day give entry i the DayID i + 1, while entries loaded from the
        /// meter keep the meter's DayId. Any code that adds, removes or reorders day rows must
        /// change this list the same way, because CellClick, key navigation and
        /// SaveTOUCalenderConfig all index it by grid row.
        /// </summary>
        private List<DayDefinition> mDayDefdic = new List<DayDefinition>();
        private Config_MeterTariffFrame _metertariffframe;
        private MainFrame _mainFrame;
        /// <summary>
        /// Data filter object.
        /// </summary>
        private NorriLiaMeters.Common.DataOperation.DataFilter ObjDataFilter;

        /// <summary>
        /// Time reference list.
        /// </summary>
        private List<GBSMMasterData.TimeReferenceEnum> tmereflist;

        #endregion


        #region Public methods and operators

        /// <summary>
        /// The owning tariff frame supplies the meter panel. InitializeComponent must run before
        /// PopulalteControls, because PopulalteControls removes tabs and sets combos and grid
        /// columns that exist only after the designer code has created them.
        /// </summary>
        public TariffBlockHybidTiersFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            InitializeComponent();
            PopulalteControls();

        }

        /// <summary>
        /// Populates the Controls.
        /// </summary>
        private void PopulalteControls()
        {
            // Used in this method only to fetch the list of supported calendar time references.
            ObjDataFilter = new NorriLiaMeters.Common.DataOperation.DataFilter();

            // Every tariff decision below reads the product's shared meter configuration rather
            // than a passed-in config, so the layout reflects whatever GlobalData holds when the
            // frame is constructed.
            GlobalData globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            ZbTariffType _tarifftype = globaldata.MeterConfig.TariffSection.TariffInfo.TariffType;
            TariffScheme _importts = globaldata.MeterConfig.TariffSection.ImportTariffScheme;
            TariffScheme _exportts = globaldata.MeterConfig.TariffSection.ExportTariffScheme;
            // An import-only tariff removes the Export tab and an export-only tariff removes the
            // Import tab; ImportExport keeps both.
            if (_tarifftype == ZbTariffType.Import)
            {
                TabConImpExp.TabPages.Remove(tpExport);
            }
            if (_tarifftype == ZbTariffType.Export)
            {
                TabConImpExp.TabPages.Remove(tpImport);
            }

            // The calendar tab stays if either side has a non-Block scheme. For example, import
            // Block with export TOU keeps it, while both sides Block sends control to the else
            // branch, which removes it. A null scheme counts as not needing the calendar.
            if (((_importts != null && _importts.ChargingSchemeType != ZbChargingSchemeType.Block)
                || (_exportts != null && _exportts.ChargingSchemeType != ZbChargingSchemeType.Block)))
            {
                // The combo binds to a copy of the supported time references, shows their
                // TimeReference text and returns TimeRefId as SelectedValue. Setting SelectedValue
                // to 1 picks, as the default, the entry whose TimeRefId is 1.
                tmereflist = new List<GBSMMasterData.TimeReferenceEnum>(ObjDataFilter.GetGBSMTimeRefSupported());
                cmbxCalTimeRef.DataSource = tmereflist;
                cmbxCalTimeRef.DisplayMember = "TimeReference";
                cmbxCalTimeRef.ValueMember = "TimeRefId";
                cmbxCalTimeRef.SelectedValue = 1;
                // Start time defaults to 00:00, the first item of each combo. That is also the one
                // start time btnSaveDay_Click insists every day contains.
                cmbxStartTimeHH.SelectedIndex = 0;
                cmbxStartTimeMM.SelectedIndex = 0;
                // Adding switches and saving a day stay disabled until Add New Day, or a click on
                // an existing day, enables them.
                btnAddDD.Enabled = false;
                btnSaveDay.Enabled = false;
                // Remove Day starts disabled unless the operation is a load, in which case days
                // may already come from the meter. Saving a new day enables it again.
                if (globaldata.IsOperationTypeLoad != true)
                {
                    btnRemoveDay.Enabled = false;
                }
                // Sets the picker format from the checkbox state, the same rule
                // chkbxisreoccurring_CheckedChanged applies later: a recurring date is shown
                // without a year.
                if (chkbxisreoccurring.Checked == true)
                {
                    dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM";
                }
                else
                {
                    dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM-yyyy";
                }
            }
            else
            {
                TabConImpExp.TabPages.Remove(tpCalDefinitions);
            }
            if (_tarifftype == ZbTariffType.ImportExport || _tarifftype == ZbTariffType.Import)
            {
                // Panel visibility per scheme: block thresholds only for Block, block period for
                // Block or Hybrid, the hybrid panel only for Hybrid, and tier labels only for TOU.
                tariffschemeImport.pnlTariffBlockThBlock.Visible = (_importts.ChargingSchemeType ==
                                                                    ZbChargingSchemeType.Block);
                tariffschemeImport.pnlBlockPeriod.Visible =
                    (_importts.ChargingSchemeType == ZbChargingSchemeType.Block ||
                     _importts.ChargingSchemeType == ZbChargingSchemeType.Hybrid);
                tariffschemeImport.pnlHybrid.Visible = _importts.ChargingSchemeType == ZbChargingSchemeType.Hybrid;
                tariffschemeImport.pnlTierLabel.Visible = _importts.ChargingSchemeType == ZbChargingSchemeType.TOU;
                // A non-Block import scheme needs a tier for each switch, so the import tier
                // label, the import tier combo and the import tier grid column are shown.
                if (_importts.ChargingSchemeType != ZbChargingSchemeType.Block)
                {
                    lblImpTierDD.Visible = true;
                    cmbxImpTierDD.Visible = true;
                    grdDayDefinitionList.Columns["colImportTier"].Visible = true;
                    // On a load, the tier combo is filled from the meter's own labels, one per
                    // tier up to TierCount. Otherwise it stays empty until the Calendar
                    // Definitions tab is selected, when TabConImpExp_SelectedIndexChanged copies
                    // the labels from the Import control. LoadTOUCalenderConfig later maps stored
                    // tier indexes to these items.
                    if (globaldata.IsOperationTypeLoad == true)
                    {
                        for (int i = 0; i < globaldata.MeterConfig.TariffSection.ImportTariffScheme.TierCount; i++)
                        {
                            cmbxImpTierDD.Items.Add(globaldata.MeterConfig.TariffSection.ImportTierLabels.TierLabels[i]);
                        }
                        if (cmbxImpTierDD.Items != null && cmbxImpTierDD.Items.Count > 0)
                        {
                            cmbxImpTierDD.SelectedIndex = 0;
                        }
                    }
                }
            }
            // Same handling as the import block above, applied to the export side, its panels, its
            // grid column and its tier combo.
            if (_tarifftype == ZbTariffType.ImportExport || _tarifftype == ZbTariffType.Export)
            {
                tariffschemeExport.pnlTariffBlockThBlock.Visible = (_exportts.ChargingSchemeType ==
                                                                    ZbChargingSchemeType.Block);
                tariffschemeExport.pnlBlockPeriod.Visible =
                    (_exportts.ChargingSchemeType == ZbChargingSchemeType.Block ||
                     _exportts.ChargingSchemeType == ZbChargingSchemeType.Hybrid);
                tariffschemeExport.pnlHybrid.Visible = _exportts.ChargingSchemeType == ZbChargingSchemeType.Hybrid;
                tariffschemeExport.pnlTierLabel.Visible = _exportts.ChargingSchemeType == ZbChargingSchemeType.TOU;
                if (_exportts.ChargingSchemeType != ZbChargingSchemeType.Block)
                {
                    lblExpTierDD.Visible = true;
                    cmbxExpTierDD.Visible = true;
                    grdDayDefinitionList.Columns["colExportTier"].Visible = true;
                    if (globaldata.IsOperationTypeLoad == true)
                    {
                        for (int i = 0; i < globaldata.MeterConfig.TariffSection.ExportTariffScheme.TierCount; i++)
                        {
                            cmbxExpTierDD.Items.Add(globaldata.MeterConfig.TariffSection.ExportTierLabels.TierLabels[i]);
                        }
                        if (cmbxExpTierDD.Items != null && cmbxExpTierDD.Items.Count > 0)
                        {
                            cmbxExpTierDD.SelectedIndex = 0;
                        }
                    }
                }
            }
        }
        #region Other

        /// <summary>
        /// Clear old data.
        /// </summary>
        public void Clear()
        {
            // Only the calendar name is reset. The grids, the day list and mDayDefdic keep their
            // contents.
            txtbxCalName.Text = string.Empty;
        }

        /// <summary>
        /// Loads config data from meter
        /// </summary>
        /// <param name="config">instance of  MeterConfiguration</param>
        public void LoadConfig(MeterConfiguration config)
        {
            bool Success = true;
            bool bcontrolvisible = false;

            // If the config or its tariff section is missing, or if GlobalDataInfo.UpdatedOnLoad
            // is set, the method only clears the calendar name and loads nothing.
            if (config == null || config.TariffSection == null)
            {
                Clear();
                return;
            }
            if (GlobalDataInfo.UpdatedOnLoad)
            {
                Clear();
                return;
            }
            // The import side loads only when the tariff type includes import. The scheme type
            // picks which Tariffscheme load call is used and which threshold, period, label and
            // price sections it receives.
            if ((config.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport ||
                config.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
            {
                switch (config.TariffSection.ImportTariffScheme.ChargingSchemeType)
                {
                    // Block schemes have no tiers, so this case leaves the calendar flag false.
                    case ZbChargingSchemeType.Block:
                        Success &= tariffschemeImport.LoadBlockTariff(config.TariffSection.ImportBlockThresholdsBlockOnly,
                                                                      config.TariffSection.ImportBlockPeriod,
                                                                      config.TariffSection.ImportTariffScheme,
                                                                      config.PriceSection.ImportPrice);
                        break;
                    case ZbChargingSchemeType.Hybrid:
                        // Hybrid and TOU both switch between tiers, so either one marks the
                        // calendar for loading at the end of the method.
                        bcontrolvisible = true;
                        Success &= tariffschemeImport.LoadHybridTariff(config.TariffSection.ImportBlockThresholdsHybrid
                                                                       , config.TariffSection.ImportBlockPeriod,
                                                                       config.TariffSection.ImportTierLabels,
                                                                       config.TariffSection.ImportTariffScheme,
                                                                       config.PriceSection.ImportPrice);
                        break;
                    case ZbChargingSchemeType.TOU:
                        bcontrolvisible = true;
                        Success &= tariffschemeImport.LoadTierTariff(config.TariffSection.ImportTierLabels, config.TariffSection.ImportTariffScheme,
                                                                     config.PriceSection.ImportPrice);
                        break;
                }
            }
            // The export switch mirrors the import one, using the export sections and the export
            // control.
            if ((config.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport ||
                config.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
            {
                switch (config.TariffSection.ExportTariffScheme.ChargingSchemeType)
                {
                    case ZbChargingSchemeType.Block:
                        Success &= tariffschemeExport.LoadBlockTariff(config.TariffSection.ExportBlockThresholdsBlockOnly,
                                                                      config.TariffSection.ExportBlockPeriod,
                                                                      config.TariffSection.ExportTariffScheme, config.PriceSection.ExportPrice);
                        break;
                    case ZbChargingSchemeType.Hybrid:
                        bcontrolvisible = true;
                        Success &= tariffschemeExport.LoadHybridTariff(config.TariffSection.ExportBlockThresholdsHybrid
                                                                       , config.TariffSection.ExportBlockPeriod,
                                                                       config.TariffSection.ExportTierLabels,
                                                                       config.TariffSection.ExportTariffScheme, config.PriceSection.ExportPrice);
                        break;
                    case ZbChargingSchemeType.TOU:
                        bcontrolvisible = true;
                        Success &= tariffschemeExport.LoadTierTariff(config.TariffSection.ExportTierLabels, config.TariffSection.ExportTariffScheme, config.PriceSection.ExportPrice);
                        break;
                }
            }
            // The time-of-use calendar applies only when at least one side uses TOU or Hybrid.
            // Block-only tariffs do not load it.
            if (bcontrolvisible)
            {
                Success &= LoadTOUCalenderConfig(config);
            }
        }

        /// <summary>
        /// Saves config data on meter
        /// </summary>
        public bool SaveConfig(MeterConfiguration config,
                              DateTime activationTime, uint issuerId)
        {
            bool Success = true;
            bool bcontrolvisible = false;
            // Sections are written only for the sides the tariff type includes. A side outside the
            // type keeps whatever objects the config already holds.
            if (config.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport ||
               config.TariffSection.TariffInfo.TariffType == ZbTariffType.Import)
            {
                // The enum is compared as an int. A scheme value that matches none of the three
                // cases leaves that side's sections untouched and does not mark the calendar.
                switch ((int)config.TariffSection.ImportTariffScheme.ChargingSchemeType)
                {
                    case (int)ZbChargingSchemeType.Block:
                        // New objects replace the config's existing sections before the control
                        // fills them, so the saved sections hold only what the control writes. The
                        // last argument names the side.
                        config.TariffSection.ImportBlockThresholdsBlockOnly = new BlockOnlyBlockThresholds();
                        config.TariffSection.ImportBlockPeriod = new BlockPeriod();
                        config.PriceSection.ImportPrice = new PriceMatrix();
                        Success &= tariffschemeImport.SaveBlockTariff(config.TariffSection.ImportBlockThresholdsBlockOnly,
                                                                           config.TariffSection.ImportBlockPeriod,
                                                                           config.TariffSection.ImportTariffScheme,
                                                                           config.PriceSection.ImportPrice, "Import");
                        break;
                    case (int)ZbChargingSchemeType.Hybrid:
                        // Hybrid needs thresholds, block period, tier labels and prices, so all
                        // four are recreated before the control fills them.
                        config.TariffSection.ImportBlockThresholdsHybrid = new HybridBlockThresholds();
                        config.TariffSection.ImportBlockPeriod = new BlockPeriod();
                        config.TariffSection.ImportTierLabels = new TierLabelInformation();
                        config.PriceSection.ImportPrice = new PriceMatrix();
                        bcontrolvisible = true;
                        Success &= tariffschemeImport.SaveHybridTariff(config.TariffSection.ImportBlockThresholdsHybrid
                                                                       , config.TariffSection.ImportBlockPeriod,
                                                                       config.TariffSection.ImportTierLabels,
                                                                       config.TariffSection.ImportTariffScheme,
                                                                       config.PriceSection.ImportPrice, "Import");
                        break;
                    case (int)ZbChargingSchemeType.TOU:
                        // TOU has no blocks, so only tier labels and prices are recreated; the
                        // block sections are left as they were.
                        config.TariffSection.ImportTierLabels = new TierLabelInformation();
                        config.PriceSection.ImportPrice = new PriceMatrix();
                        bcontrolvisible = true;
                        Success &= tariffschemeImport.SaveTierTariff(config.TariffSection.ImportTierLabels, config.TariffSection.ImportTariffScheme,
                                                                     config.PriceSection.ImportPrice, "Import");
                        break;
                }
            }
            if (config.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport ||
                config.TariffSection.TariffInfo.TariffType == ZbTariffType.Export)
            {
                switch ((int)config.TariffSection.ExportTariffScheme.ChargingSchemeType)
                {
                    // The export cases repeat the import ones, using the export sections and the
                    // export control.
                    case (int)ZbChargingSchemeType.Block:
                        config.TariffSection.ExportBlockThresholdsBlockOnly = new BlockOnlyBlockThresholds();
                        config.TariffSection.ExportBlockPeriod = new BlockPeriod();
                        config.PriceSection.ExportPrice = new PriceMatrix();
                        Success &= tariffschemeExport.SaveBlockTariff(config.TariffSection.ExportBlockThresholdsBlockOnly,
                                                                           config.TariffSection.ExportBlockPeriod,
                                                                           config.TariffSection.ExportTariffScheme,
                                                                           config.PriceSection.ExportPrice, "Export");
                        break;
                    case (int)ZbChargingSchemeType.Hybrid:
                        config.TariffSection.ExportBlockThresholdsHybrid = new HybridBlockThresholds();
                        config.TariffSection.ExportBlockPeriod = new BlockPeriod();
                        config.TariffSection.ExportTierLabels = new TierLabelInformation();
                        config.PriceSection.ExportPrice = new PriceMatrix();
                        bcontrolvisible = true;
                        Success &= tariffschemeExport.SaveHybridTariff(config.TariffSection.ExportBlockThresholdsHybrid
                                                                       , config.TariffSection.ExportBlockPeriod,
                                                                       config.TariffSection.ExportTierLabels,
                                                                       config.TariffSection.ExportTariffScheme,
                                                                       config.PriceSection.ExportPrice, "Export");
                        break;
                    case (int)ZbChargingSchemeType.TOU:
                        config.TariffSection.ExportTierLabels = new TierLabelInformation();
                        config.PriceSection.ExportPrice = new PriceMatrix();
                        bcontrolvisible = true;
                        Success &= tariffschemeExport.SaveTierTariff(config.TariffSection.ExportTierLabels, config.TariffSection.ExportTariffScheme,
                                                                     config.PriceSection.ExportPrice, "Export");
                        break;
                }
            }
            // The calendar is saved only for TOU or Hybrid schemes, matching LoadConfig. It
            // reads activation time and issuer from global data, not from this method's
            // parameters.
            if (bcontrolvisible)
            {
                GlobalData globaldata;
                globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

                Success &= SaveTOUCalenderConfig(config, globaldata.ActivationTime, globaldata.IssuerId);
            }
            // Returns true only if every Save call that ran returned true, including the calendar
            // save when it ran; the &= keeps any earlier false.
            return Success;
        }


        /// <summary>
        /// Fills the calendar name, time reference, day list, weeks, seasons and special days from
        /// a meter configuration. Rows are appended to the grids and to mDayDefdic; nothing already
        /// there is replaced. When GlobalDataInfo.UpdatedOnLoad is set, the whole body is skipped
        /// and the method returns true.
        /// </summary>
        public bool LoadTOUCalenderConfig(MeterConfiguration config)
        {
            if (!GlobalDataInfo.UpdatedOnLoad)
            {
                Calendar Touclndr = config.TariffSection.TouCalendar;
                TouDaysInformation toudays = config.TariffSection.TouDays;
                string format2 = "dd-MMM";
                if (config == null || config.TariffSection == null)
                {
                    Clear();
                    return false;
                }
                txtbxCalName.Text = Touclndr.CalendarName.ToString();
                // The enum's numeric value is matched against the TimeRefId values bound to this
                // combo in PopulalteControls.
                cmbxCalTimeRef.SelectedValue = (int)Touclndr.TimeReference;

                if (config.TariffSection.TouDays != null)
                {
                    // Days are processed in DayId order, so grid row i and mDayDefdic entry i
                    // describe the same day. For meter ids 1, 2 and 3 the rows read Day1, Day2 and
                    // Day3.
                    foreach (NorriLia.Interpretation.ZSep.TouDay toud in config.TariffSection.TouDays.TouDays.OrderBy(f => f.DayId).ToArray())
                    {
                        var newdefstore = new DayDefinition();
                        List<DaySwitch> daydetails = new List<DaySwitch>();

                        var desc = (string)("Day" + toud.DayId);
                        var index = grdDayList.Rows.Add();
                        grdDayList[this.ColDayName.Index, index].Value = desc;

                        // DayID keeps the meter's id. Ids are renumbered only when
                        // btnRemoveDay_Click removes a day.
                        newdefstore.DayID = (int)toud.DayId;
                        GlobalData globaldata;
                        globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

                        // Each TOU switch becomes a DaySwitch holding its start time, its aux
                        // switch flag and, for non-Block sides, the tier index and label.
                        for (int j = 0; j < toud.TouSwitches.Count(); j++)
                        {
                            var daydetail = new DaySwitch();
                            daydetail.starttime = new TimeInfo();
                            daydetail.starttime = toud.TouSwitches[j].StartTime;
                            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
                            {
                                if (globaldata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                                {
                                    // Tier indexes are 1-based and the combo is 0-based. An
                                    // ImportTierIndex of 2 takes Items[1], the second label loaded
                                    // in PopulalteControls.
                                    daydetail.impTierLabel = cmbxImpTierDD.Items[toud.TouSwitches[j].ImportTierIndex - 1].ToString();
                                    daydetail.impTierIndex = toud.TouSwitches[j].ImportTierIndex;
                                }
                            }
                            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
                            {
                                if (globaldata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                                {
                                    // Same 1-based lookup, this time into the export tier combo.
                                    daydetail.expTierLabel = cmbxExpTierDD.Items[toud.TouSwitches[j].ExportTierIndex - 1].ToString();
                                    daydetail.expTierIndex = toud.TouSwitches[j].ExportTierIndex;
                                }
                            }
                            // The aux flag is copied for every switch, whatever the tariff type or
                            // scheme.
                            daydetail.auxSwitch1Config = toud.TouSwitches[j].EnableAuxSwitch1;
                            daydetails.Add(daydetail);
                        }
                        newdefstore.DayDetails = daydetails;
                        if (newdefstore != null)
                            mDayDefdic.Add(newdefstore);
                    }
                    grdDayList.ClearSelection();
                    // The last day is selected only when the meter holds at least one day.
                    if (grdDayList.Rows.Count != 0)
                        grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
                    // The day editor is emptied and its combos reset, so the last day is selected
                    // in the list but its switches are not shown until a day is clicked.
                    ClearDDGrid();
                }
                // Weeks are shown in WeekId order, each with the day id stored on the meter for
                // every weekday.
                if (config.TariffSection.TouCalendar.Weeks != null)
                {
                    foreach (NorriLia.Interpretation.ZSep.Week toud in config.TariffSection.TouCalendar.Weeks.OrderBy(f => f.WeekId).ToArray())
                    {
                        var index = grdWeekDefinitionList.Rows.Add();
                        grdWeekDefinitionList[this.ColWeekNo.Index, index].Value = toud.WeekId;
                        grdWeekDefinitionList[this.ColMonday.Index, index].Value = toud.MondayId;
                        grdWeekDefinitionList[this.ColTuesday.Index, index].Value = toud.TuesdayId;
                        grdWeekDefinitionList[this.ColWednesday.Index, index].Value = toud.WednesdayId;
                        grdWeekDefinitionList[this.ColThrusday.Index, index].Value = toud.ThursdayId;
                        grdWeekDefinitionList[this.ColFriday.Index, index].Value = toud.FridayId;
                        grdWeekDefinitionList[this.ColSaturday.Index, index].Value = toud.SaturdayId;
                        grdWeekDefinitionList[this.ColSunday.Index, index].Value = toud.SundayId;
                    }
                }
                if (config.TariffSection.TouCalendar.Seasons != null)
                {
                    // Seasons keep meter order. The Season No comes from the row position, not
                    // from the meter data.
                    foreach (NorriLia.Interpretation.ZSep.Season toud in config.TariffSection.TouCalendar.Seasons.ToArray())
                    {
                        var index = grdSeasonDefinitionList.Rows.Add();
                        grdSeasonDefinitionList[this.ColSeasonNo.Index, index].Value = index + 1;
                        grdSeasonDefinitionList[this.ColWeekID.Index, index].Value = toud.WeekId;
                        int yr;
                        // A year of 0x0000 or 0xFFFF means no year and is replaced by 2000.
                        // Because 2000 is a leap year, any stored day and month, 29 February
                        // included, still builds a valid DateTime.
                        if (toud.StartDate.Year == 0x0000 || toud.StartDate.Year == 0xFFFF)
                        {
                            yr = 2000;
                        }
                        else
                        {
                            yr = toud.StartDate.Year;
                        }
                        DateTime dt = new DateTime(yr, toud.StartDate.Month, toud.StartDate.Day);
                        grdSeasonDefinitionList[this.ColStartDate.Index, index].Value = dt.ToString(format2);
                        // The hidden sort column always uses year 2000, as btnAddSeason_Click
                        // does, so seasons compare by month and day only.
                        grdSeasonDefinitionList[this.StartDateValue.Index, index].Value = new DateTime(2000, dt.Month, dt.Day);
                    }
                }
                // Special days come from the meter's special-day section. Rows are numbered 1..N
                // in meter order and keep the DayId they refer to.
                if (config.TouSpeicalDaySection.SpecialDays.SpecialDays != null)
                {
                    foreach (NorriLia.Interpretation.ZSep.SpecialDay lspcldays in config.TouSpeicalDaySection.SpecialDays.SpecialDays.ToArray())
                    {
                        var index = grdSpecialDaysList.Rows.Add();
                        grdSpecialDaysList[this.ColSpDayNo.Index, index].Value = index + 1;
                        grdSpecialDaysList[this.ColSpDayID.Index, index].Value = lspcldays.DayId;
                        int yr;
                        if (lspcldays.Date.Year == 0x0000 || lspcldays.Date.Year == 0xffff)
                        {
                            yr = 2000;
                        }
                        else
                        {
                            yr = lspcldays.Date.Year;
                        }
                        DateTime dt = new DateTime(yr, lspcldays.Date.Month, lspcldays.Date.Day);
                        grdSpecialDaysList[this.ColSPdateValue.Index, index].Value = dt;
                        // The same year test marks a special day as recurring. With no year it
                        // shows as dd-MMM with the box ticked; otherwise it shows as dd-MMM-yyyy
                        // unticked. Example: day 25, month 12, year 0 gives 25-Dec, recurring;
                        // year 2030 gives 25-Dec-2030, not recurring.
                        if (lspcldays.Date.Year == 0x0000 || lspcldays.Date.Year == 0xFFFF)
                        {
                            grdSpecialDaysList[this.ColSpDayDate.Index, index].Value = dt.ToString("dd-MMM");
                            grdSpecialDaysList[this.ColIsReoccurring.Index, index].Value = true;
                        }
                        else
                        {
                            grdSpecialDaysList[this.ColSpDayDate.Index, index].Value = dt.ToString("dd-MMM-yyyy");
                            grdSpecialDaysList[this.ColIsReoccurring.Index, index].Value = false;
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Validates the calendar editor, then writes its contents into the config's calendar, TOU
        /// days and special-day sections. Each failed check shows an error and returns false before
        /// anything is written. Once all checks pass, the method returns true.
        /// </summary>
        public bool SaveTOUCalenderConfig(MeterConfiguration config,
                              DateTime activationTime, uint issuerId)
        {
            bool Success = true;
            Calendar Touclndr = config.TariffSection.TouCalendar;
            TouDaysInformation toudays = config.TariffSection.TouDays;
            SpecialDaysInformation lspcldays = config.TouSpeicalDaySection.SpecialDays;
            if (txtbxCalName.Text == "")
            {
                MessageBox.Show("TOU Calendar Name must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Save Day stays enabled after a switch is added or a day is clicked in the list.
            // Saving is refused until Save Day is used, or the button is disabled again by
            // removing the last day or by an over-limit Add New Day.
            if (btnSaveDay.Enabled)
            {
                MessageBox.Show("Please save TOU Day definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // At least one saved day profile is required.
            if (grdDayList.Rows.Count == 0)
            {
                MessageBox.Show("One TOU Day definition must be defined or Save day definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Weeks are required only when there is more than one day. One day with no weeks
            // passes; two days with no weeks fails.
            if (grdDayList.Rows.Count > 1)
            {
                if (grdWeekDefinitionList.Rows.Count == 0)
                {
                    MessageBox.Show("One Week definition must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // In the same way, seasons are required only when more than one week exists.
            if (grdWeekDefinitionList.Rows.Count > 1)
            {
                if (grdSeasonDefinitionList.Rows.Count == 0)
                {
                    MessageBox.Show("One Season definition must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            Touclndr.CalendarName = txtbxCalName.Text;
            // SelectedValue holds the TimeRefId bound in PopulalteControls and is cast straight to
            // ZbTimeReference.
            Touclndr.TimeReference = (ZbTimeReference)Convert.ToInt32(cmbxCalTimeRef.SelectedValue);

            // The days array is sized from the grid but filled from mDayDefdic at the same index,
            // so the list and the grid rows must match in count and order.
            toudays.TouDays = new TouDay[grdDayList.Rows.Count];
            for (int i = 0; i < grdDayList.Rows.Count; i++)
            {
                var touday = new TouDay();
                DayDefinition dd = mDayDefdic[i];
                touday.DayId = (byte)dd.DayID;
                touday.TouSwitches = new TouSwitch[dd.DayDetails.Count];
                // Switches are written in DayDetails order. That is the editor grid order when the
                // day was saved, sorted by start time.
                for (int j = 0; j < touday.TouSwitches.Length; j++)
                {
                    touday.TouSwitches[j] = new TouSwitch();
                    touday.TouSwitches[j].StartTime = new TimeInfo();
                    touday.TouSwitches[j].StartTime = dd.DayDetails[j].starttime;
                    touday.TouSwitches[j].ImportTierIndex = dd.DayDetails[j].impTierIndex;
                    touday.TouSwitches[j].ExportTierIndex = dd.DayDetails[j].expTierIndex;
                    touday.TouSwitches[j].EnableAuxSwitch1 = dd.DayDetails[j].auxSwitch1Config;
                }
                toudays.TouDays[i] = touday;
            }
            // Week rows are read back from grid cells. Each value, whether an int loaded from the
            // meter or combo text stored by btnAddWeek_Click, is converted to int and then
            // narrowed to a byte.
            Touclndr.Weeks = new Week[grdWeekDefinitionList.Rows.Count];
            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                var week = new Week();
                week.WeekId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColWeekNo.Index, i].Value);
                week.MondayId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColMonday.Index, i].Value);
                week.TuesdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColTuesday.Index, i].Value);
                week.WednesdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColWednesday.Index, i].Value);
                week.ThursdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColThrusday.Index, i].Value);
                week.FridayId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColFriday.Index, i].Value);
                week.SaturdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColSaturday.Index, i].Value);
                week.SundayId = (byte)Convert.ToInt32(grdWeekDefinitionList[this.ColSunday.Index, i].Value);
                Touclndr.Weeks[i] = week;
            }
            Touclndr.Seasons = new Season[grdSeasonDefinitionList.Rows.Count];
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                var season = new Season();
                season.StartDate = new DateInfo();
                // Only the day and month are taken from the visible dd-MMM text. The year is
                // written as 0x0000, which LoadTOUCalenderConfig reads back as no year.
                season.StartDate.Day = (byte)Convert.ToDateTime(grdSeasonDefinitionList[this.ColStartDate.Index, i].Value).Day;
                season.StartDate.Month = (byte)Convert.ToDateTime(grdSeasonDefinitionList[this.ColStartDate.Index, i].Value).Month;
                season.StartDate.Year = 0x0000;
                season.WeekId = (byte)Convert.ToInt32(grdSeasonDefinitionList[this.ColWeekID.Index, i].Value);
                Touclndr.Seasons[i] = season;
            }
            // Special days are written in grid order: the sorted order set by btnAddTOUSpDs_Click,
            // or meter order after a load.
            lspcldays.SpecialDays = new SpecialDay[grdSpecialDaysList.Rows.Count];
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                var sday = new SpecialDay();
                sday.Date = new DateInfo();
                sday.Date.Day = (byte)Convert.ToDateTime(grdSpecialDaysList[this.ColSpDayDate.Index, i].Value).Day;
                sday.Date.Month = (byte)Convert.ToDateTime(grdSpecialDaysList[this.ColSpDayDate.Index, i].Value).Month;
                // A ticked recurring box writes year 0x0000; otherwise the year parsed from the
                // dd-MMM-yyyy text is kept. Example: an unticked 25-Dec-2030 is written with year
                // 2030.
                if ((bool)grdSpecialDaysList[this.ColIsReoccurring.Index, i].Value == true)
                {
                    sday.Date.Year = 0x0000;
                }
                else
                {
                    sday.Date.Year = (ushort)Convert.ToDateTime(grdSpecialDaysList[this.ColSpDayDate.Index, i].Value).Year;
                }
                sday.DayId = (byte)(Convert.ToInt32(grdSpecialDaysList[this.ColSpDayID.Index, i].Value));
                lspcldays.SpecialDays[i] = sday;
            }

            return Success;
        }

        #region IGbsmMeterConfigFrame Implementation

        /// <summary>
        /// Call this method when previous button is clicked.
        /// </summary>
        /// <param name="sender">Previous Button object</param>
        /// <param name="e">Event aggument</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Moves to the previous frame in the navigation tree, relative to this frame's
            // treeNode.
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        /// <summary>
        /// Call this method when next button is clicked.
        /// </summary>
        /// <param name="sender">Next Button object</param>
        /// <param name="e">Event aggument</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Moves to the next frame in the navigation tree and passes this frame along with its
            // treeNode.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Each time the calendar sub-tab changes, the weekday, special-day and week id combos are
        /// rebuilt from the current row counts, so they offer only ids that exist. Example: three
        /// days and two weeks give day choices 1, 2, 3 and week choices 1, 2, each defaulting to
        /// its first item. With no days or no weeks, the matching combos stay empty.
        /// </summary>
        private void tabCntrlCalDefinitions_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbxmonday.Items.Clear();
            cmbxtuesday.Items.Clear();
            cmbxwednesday.Items.Clear();
            cmbxthrusday.Items.Clear();
            cmbxfriday.Items.Clear();
            cmbxsaturday.Items.Clear();
            cmbxsunday.Items.Clear();
            cmbxWeekID.Items.Clear();
            cmbxDayIDReference.Items.Clear();
            for (int i = 1; i <= grdDayList.Rows.Count; i++)
            {
                cmbxmonday.Items.Add(i);
                cmbxtuesday.Items.Add(i);
                cmbxwednesday.Items.Add(i);
                cmbxthrusday.Items.Add(i);
                cmbxfriday.Items.Add(i);
                cmbxsaturday.Items.Add(i);
                cmbxsunday.Items.Add(i);
                cmbxDayIDReference.Items.Add(i);
            }
            for (int i = 1; i <= grdWeekDefinitionList.Rows.Count; i++)
            {
                cmbxWeekID.Items.Add(i);
            }
            if (grdDayList.Rows.Count != 0)
            {
                cmbxmonday.SelectedIndex = 0;
                cmbxtuesday.SelectedIndex = 0;
                cmbxwednesday.SelectedIndex = 0;
                cmbxthrusday.SelectedIndex = 0;
                cmbxfriday.SelectedIndex = 0;
                cmbxsaturday.SelectedIndex = 0;
                cmbxsunday.SelectedIndex = 0;
                cmbxDayIDReference.SelectedIndex = 0;
            }
            if (grdWeekDefinitionList.Rows.Count != 0)
            {
                cmbxWeekID.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Adds one switch row to the day editor. Checks run in this order: the total switch limit
        /// across all days, the per-day limit, then a duplicate start time. The row is then added
        /// and sorted by start time, and Save Day is enabled.
        /// </summary>
        private void btnAddDD_Click(object sender, EventArgs e)
        {
            GlobalData globaldata;
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (IsMaxTOUSwitchDefined(globaldata.MaxTotalTOUSw))
            {
                MessageBox.Show(string.Format("Maximum {0} Entries are allowed including all days.",
                     globaldata.MaxTotalTOUSw), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }

            // Per-day limit: with MaxTOUSwPerDay at 8 and 8 rows already in the editor, a ninth
            // switch is refused.
            if (grdDayDefinitionList.Rows.Count >= globaldata.MaxTOUSwPerDay)
            {
                MessageBox.Show(string.Format("Maximum {0} Entries are allowed.",
                     globaldata.MaxTOUSwPerDay), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            for (int index = 0; index < grdDayDefinitionList.Rows.Count; index++)
            {
                // Start times are compared as HH:MM text. Both combos hold fixed, zero-padded
                // values, so 06:30 can only match another 06:30 row.
                if ((cmbxStartTimeHH.Text + ":" + cmbxStartTimeMM.Text) == grdDayDefinitionList[this.colStartTime.Index, index].Value.ToString())
                {
                    MessageBox.Show("Entry for selected Start Time already exists.", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }

            // Tier cells are filled for every side the tariff type includes. For a Block side the
            // hidden combo is empty, so SelectedIndex -1 plus 1 stores an index of 0.
            var indx = grdDayDefinitionList.Rows.Add();
            grdDayDefinitionList[this.colStartTime.Index, indx].Value = (cmbxStartTimeHH.Text + ":" + cmbxStartTimeMM.Text);
            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
            {
                grdDayDefinitionList[this.colImportTier.Index, indx].Value = cmbxImpTierDD.Text;
                // The stored tier index is 1-based: the third label in the combo gives 3. The
                // label text is kept for display in the grid.
                grdDayDefinitionList[this.ColImportIndex.Index, indx].Value = (cmbxImpTierDD.SelectedIndex) + 1;
            }
            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
            {
                grdDayDefinitionList[this.colExportTier.Index, indx].Value = cmbxExpTierDD.Text;
                grdDayDefinitionList[this.ColExportIndex.Index, indx].Value = (cmbxExpTierDD.SelectedIndex) + 1;
            }

            // Sorting the zero-padded HH:MM strings in ascending order gives chronological order,
            // for example 00:00, 06:30, 13:00.
            grdDayDefinitionList.Sort(this.colStartTime, System.ComponentModel.ListSortDirection.Ascending);
            btnSaveDay.Enabled = true;
        }

        /// <summary>
        /// Is the maximum TOU Switches defined.
        /// </summary>
        /// <param name="MaxTotalTOUSw">Maximum total TOU switches.</param>
        /// <returns>If true, then maximum is reached.</returns>
        public bool IsMaxTOUSwitchDefined(int MaxTotalTOUSw)
        {
            // Counts the switches in every saved day except the one selected in the day list,
            // because that day's switches are the rows now in the editor and are added once below.
            // Example: saved days with 10 and 20 switches, day 2 selected and 18 editor rows give
            // 18 + 10 = 28, below a limit of 48, so the result is false. With no selection, every
            // saved day counts.
            int toucnt = 0;
            for (int i = 0; i < mDayDefdic.Count; i++)
            {
                if (grdDayList.SelectedRows.Count > 0)
                {
                    if (grdDayList.SelectedRows[0].Index != i)
                    {
                        toucnt = toucnt + mDayDefdic[i].DayDetails.Count;
                    }
                }
                else
                {
                    toucnt = toucnt + mDayDefdic[i].DayDetails.Count;
                }
            }
            // Returns true once the total reaches the limit. With a limit of 48, an add is allowed
            // at 47 switches in use and refused at 48.
            if (grdDayDefinitionList.Rows.Count + toucnt >= MaxTotalTOUSw)
            {
                return true;
            }
            return false;
        }
        private void btnRemoveDD_Click(object sender, EventArgs e)
        {
            // Removes every selected switch row. The count is taken first and SelectedRows[0] is
            // removed on each pass, because the selection shrinks as rows go.
            if (grdDayDefinitionList.Rows.Count == 0 || grdDayDefinitionList.SelectedRows == null)
            {
                return;
            }
            int count = grdDayDefinitionList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                grdDayDefinitionList.Rows.Remove(grdDayDefinitionList.SelectedRows[0]);
            }
        }

        /// <summary>
        /// Prepares the editor for a new day. It clears the editor, checks the total switch and day
        /// profile limits, and requires tier labels for each non-Block side. It then clears the day
        /// list selection so that Save Day appends a new day instead of replacing one.
        /// </summary>
        private void btnAddNewDay_Click(object sender, EventArgs e)
        {
            // Clearing the editor first means its rows no longer count towards the total checked
            // below.
            ClearDDGrid();
            GlobalData globaldata;

            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            btnAddDD.Enabled = false;

            if (IsMaxTOUSwitchDefined(globaldata.MaxTotalTOUSw))
            {
                MessageBox.Show(string.Format("Maximum {0} Entries are allowed including all days.",
                     globaldata.MaxTotalTOUSw), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                btnSaveDay.Enabled = false;
                return;
            }
            // Day profile limit: with MaxTOUDayProfile at 4 and four saved days, a fifth is
            // refused.
            if (grdDayList.Rows.Count >= globaldata.MaxTOUDayProfile)
            {
                MessageBox.Show(string.Format("Maximum {0} TOU Day definitions are allowed.",
                     globaldata.MaxTOUDayProfile), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                btnSaveDay.Enabled = false;
                return;
            }


            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
            {
                // A non-Block side needs tier labels for its switches. An empty combo means labels
                // have not been loaded from the meter or copied in when the calendar tab was
                // opened. On this return Add New Day stays enabled and adding switches stays
                // disabled.
                if ((globaldata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block) && cmbxImpTierDD.Items.Count == 0)
                {
                    MessageBox.Show(string.Format("Please define Import Tier Label to configure Calendar Definitions"), "Error", MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
                    return;
                }
            }
            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
            {
                if ((globaldata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block) && cmbxExpTierDD.Items.Count == 0)
                {
                    MessageBox.Show(string.Format("Please define Export Tier Label to configure Calendar Definitions"), "Error", MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
                    return;
                }
            }

            // With no day selected, SaveDayDefinition gives the new day the next id and
            // btnSaveDay_Click takes the append path.
            grdDayList.ClearSelection();
            // Add New Day stays disabled until Save Day, Remove Day or a click on a listed day
            // enables it again.
            btnAddNewDay.Enabled = false;
            btnAddDD.Enabled = true;
        }

        /// <summary>
        /// Removes the selected day profile. Removal is refused while any week or special day
        /// exists, because those rows hold day numbers and the remaining days are renumbered
        /// afterwards.
        /// </summary>
        private void btnRemoveDay_Click(object sender, EventArgs e)
        {

            // Add New Day is re-enabled on every click, even when nothing ends up removed.
            btnAddNewDay.Enabled = true;
            if (grdDayList.Rows.Count == 0)
            {
                return;
            }
            if (grdDayList.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select Day definition to remove.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (grdWeekDefinitionList.Rows.Count != 0 || grdSpecialDaysList.Rows.Count != 0)
            {
                MessageBox.Show("Please remove Week definition and Special day definition to remove Day definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The list entry is removed before the grid row, while SelectedRows[0] still points at
            // the row being removed.
            mDayDefdic.RemoveAt(grdDayList.SelectedRows[0].Index);
            grdDayList.Rows.Remove(grdDayList.SelectedRows[0]);
            // The remaining days are renumbered to close the gap, in both the grid text and DayID.
            // Removing Day2 of three turns the old Day3 into Day2 with DayID 2.
            for (int i = 0; i < grdDayList.Rows.Count; i++)
            {
                grdDayList[ColDayName.Index, i].Value = "Day" + (i + 1).ToString();
                mDayDefdic[i].DayID = i + 1;
            }
            grdDayList.ClearSelection();
            if (grdDayList.Rows.Count != 0)
            {
                // The last day is selected and a cell click is simulated, so the editor shows that
                // day and its buttons are enabled.
                grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
                DataGridViewCellEventArgs e1 = new DataGridViewCellEventArgs(0, grdDayList.Rows.Count - 1);
                grdDayList_CellClick(sender, e1);
            }
            else
            {
                // With no days left, the editor is cleared and its buttons are disabled, as in
                // PopulalteControls.
                btnAddDD.Enabled = false;
                btnSaveDay.Enabled = false;
                ClearDDGrid();
                if (GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].IsOperationTypeLoad != true)
                {
                    btnRemoveDay.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Stores the editor rows as a day profile. If a day is selected in the list, its entry is
        /// replaced in place; with no selection, a new DayN row is appended to both the grid and
        /// mDayDefdic.
        /// </summary>
        private void btnSaveDay_Click(object sender, EventArgs e)
        {
            bool bisExists = false;
            for (int index = 0; index < grdDayDefinitionList.Rows.Count; index++)
            {
                // Every saved day must contain a switch starting at 00:00; without one, the day is
                // rejected before anything is stored.
                if ((grdDayDefinitionList[this.colStartTime.Index, index].Value.ToString()) == "00:00")
                {
                    bisExists = true;
                }
            }
            if (!bisExists)
            {
                MessageBox.Show("One Entry for Start Time 00:00 must be exists.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            // The new DayDefinition takes its DayID from the selection: the selected row index +
            // 1, or the row count + 1 for a new day.
            DayDefinition DD = SaveDayDefinition();
            if (DD == null)
            {
                return;
            }


            if (grdDayList.SelectedRows.Count != 0)
            {
                // Update path: the edited profile replaces the entry for the selected row, keeping
                // its position and id. Afterwards the last row is briefly selected, the editor is
                // cleared and the selection is removed again, leaving no day selected.
                mDayDefdic[grdDayList.SelectedRows[0].Index] = DD;
                grdDayList.ClearSelection();
                grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
                ClearDDGrid();

                MessageBox.Show(string.Format("TOU Day definition updated successfully."), "Information",
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Information);
                btnSaveDay.Enabled = false;
                btnAddDD.Enabled = false;
                grdDayList.ClearSelection();
                return;
            }
            GlobalData globalData;

            globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // The day limit is checked again here, because this path appends a new day.
            if (grdDayList.Rows.Count >= globalData.MaxTOUDayProfile)
            {
                MessageBox.Show(string.Format("Maximum {0} TOU Day definitions are allowed.",
                     globalData.MaxTOUDayProfile), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            // A new day takes the next sequential name: with two days listed, the new one is Day3,
            // matching the DayID SaveDayDefinition gave it.
            var desc = (string)("Day" + (grdDayList.Rows.Count + 1)) ?? "";
            grdDayList.Rows.Add(desc);
            // The grid row and the list entry are appended together, so index i of both refers to
            // the same day.
            mDayDefdic.Add(DD);
            grdDayList.ClearSelection();

            ClearDDGrid();
            // The editor returns to its idle state, with only Add New Day and Remove Day enabled.
            btnAddNewDay.Enabled = true;
            btnAddDD.Enabled = false;
            btnRemoveDay.Enabled = true;
            btnSaveDay.Enabled = false;
        }

        private DayDefinition SaveDayDefinition()
        {
            // Builds a DayDefinition from the editor grid without changing the grid, the day list
            // or mDayDefdic.
            DayDefinition newdefstore = new DayDefinition();
            var daydetails = new List<DaySwitch>();

            if (grdDayList.SelectedRows != null && grdDayList.SelectedRows.Count > 0)
            {
                newdefstore.DayID = grdDayList.SelectedRows[0].Index + 1;
            }
            else
            {
                newdefstore.DayID = grdDayList.Rows.Count + 1;
            }
            for (int index = 0; index < grdDayDefinitionList.Rows.Count; index++)
            {
                var daydetail = new DaySwitch();
                daydetail.starttime = new TimeInfo();
                // HH:MM is split into hour and minute: 06:30 gives Hour 6 and Minute 30.
                string[] result = grdDayDefinitionList[this.colStartTime.Index, index].Value.ToString().Split(':');

                daydetail.starttime.Hour = (byte)Convert.ToInt32(result[0]);
                daydetail.starttime.Minute = (byte)Convert.ToInt32(result[1]);

                GlobalData globaldata;
                globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
                {
                    // Tier data is read only for non-Block sides. For any other side the DaySwitch
                    // keeps index 0 and a null label.
                    if (globaldata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                    {
                        daydetail.impTierLabel = grdDayDefinitionList[this.colImportTier.Index, index].Value.ToString();
                        // Byte.Parse reads back the 1-based index that btnAddDD_Click or LoadData
                        // stored in the hidden column.
                        daydetail.impTierIndex = Byte.Parse(grdDayDefinitionList[this.ColImportIndex.Index, index].Value.ToString());
                    }
                }
                if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
                {
                    if (globaldata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                    {
                        daydetail.expTierLabel = grdDayDefinitionList[this.colExportTier.Index, index].Value.ToString();
                        daydetail.expTierIndex = Byte.Parse(grdDayDefinitionList[this.ColExportIndex.Index, index].Value.ToString());
                    }
                }
                // A checkbox cell that was never set holds null, which is saved as false.
                daydetail.auxSwitch1Config = false;
                if (grdDayDefinitionList[this.ColAuxSwitch1.Index, index].Value != null)
                {
                    daydetail.auxSwitch1Config = (bool)grdDayDefinitionList[this.ColAuxSwitch1.Index, index].Value;
                }
                daydetails.Add(daydetail);
            }
            newdefstore.DayDetails=daydetails;
            return newdefstore;
        }

        /// <summary>
        /// Shows a stored day in the editor. It clears the editor, then writes one row per switch:
        /// the start time as two-digit HH:MM, the aux flag, and the tier label and index for each
        /// non-Block side. Hour 6 and minute 0 show as 06:00, the same text the start time combos
        /// produce, so duplicate checks and Save Day parsing still work.
        /// </summary>
        public void LoadData(DayDefinition data)
        {

            ClearDDGrid();

            for (int i = 0; i < data.DayDetails.Count; i++)
            {
                var index = grdDayDefinitionList.Rows.Add();
                grdDayDefinitionList[this.colStartTime.Index, index].Value = data.DayDetails[i].starttime.Hour.ToString("D2") + ":" + data.DayDetails[i].starttime.Minute.ToString("D2");

                GlobalData globaldata;
                globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                // The aux flag is written on every row, so the checkbox shows the stored value
                // rather than null.
                grdDayDefinitionList[ColAuxSwitch1.Index, index].Value = data.DayDetails[i].auxSwitch1Config;
                if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
                {
                    if (globaldata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                    {
                        grdDayDefinitionList[this.colImportTier.Index, index].Value = data.DayDetails[i].impTierLabel;
                        grdDayDefinitionList[this.ColImportIndex.Index, index].Value = data.DayDetails[i].impTierIndex;
                    }
                }
                if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
                {
                    if (globaldata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                    {
                        grdDayDefinitionList[this.colExportTier.Index, index].Value = data.DayDetails[i].expTierLabel;
                        grdDayDefinitionList[this.ColExportIndex.Index, index].Value = data.DayDetails[i].expTierIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the editor: start time goes back to 00:00, each non-Block tier combo goes to its
        /// first label if it has any, and all switch rows are removed. The day list selection and
        /// mDayDefdic are left as they are.
        /// </summary>
        public void ClearDDGrid()
        {
            cmbxStartTimeHH.SelectedIndex = 0;
            cmbxStartTimeMM.SelectedIndex = 0;
            GlobalData globaldata;
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
            {
                if (globaldata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                {
                    if (cmbxImpTierDD.Items.Count != 0)
                    {
                        cmbxImpTierDD.SelectedIndex = 0;
                    }
                }
            }
            if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
            {

                if (globaldata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                {
                    if (cmbxExpTierDD.Items.Count != 0)
                    {
                        cmbxExpTierDD.SelectedIndex = 0;
                    }
                }
            }
            grdDayDefinitionList.Rows.Clear();
        }

        /// <summary>
        /// Clicking a day loads its profile from mDayDefdic into the editor and enables all day
        /// buttons; Save Day then replaces this day in place.
        /// </summary>
        private void grdDayList_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // A RowIndex below 0, such as from a header click, loads nothing.
            if (e.RowIndex < 0)
            {
                return;
            }
            DayDefinition data = mDayDefdic[e.RowIndex];
            LoadData(data);
            btnAddNewDay.Enabled = true;
            btnAddDD.Enabled = true;
            btnRemoveDay.Enabled = true;
            btnSaveDay.Enabled = true;
        }

        /// <summary>
        /// Enter, Tab, Page Down (Keys.Next) and Page Up (Keys.Prior) are swallowed, so the day
        /// list selection moves only by clicks or by the keys PreviewKeyDown handles.
        /// </summary>
        private void grdDayList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
            {
                e.SuppressKeyPress = true;
            }
        }


        /// <summary>
        /// Enter ends any edit and stops there. For key values 38 and 40, the code reads
        /// CurrentCell before the grid acts on the key and loads the neighbouring day into the
        /// editor.
        /// </summary>
        private void grdDayList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.grdDayList.EndEdit();
                return;
            }
            if ((e.KeyValue == 38) | (e.KeyValue == 40))
            {
                DayDefinition data = new DayDefinition();
                // Nothing is loaded when the grid has no current cell.
                if (grdDayList.CurrentCell == null || grdDayList.CurrentCell.RowIndex < 0)
                {
                    return;
                }
                // Key value 40 loads the next row, or stays on the last row at the end: with three
                // days and row 2 current, row 2 is loaded again.
                if (e.KeyValue == 40)
                {
                    if (grdDayList.CurrentCell.RowIndex < grdDayList.Rows.Count - 1)
                    {
                        data = mDayDefdic[grdDayList.CurrentCell.RowIndex + 1];
                    }
                    else
                    {
                        data = mDayDefdic[grdDayList.CurrentCell.RowIndex];
                    }
                }
                else if (e.KeyValue == 38)
                {
                    // Key value 38 loads the previous row, or stays on row 0 at the top.
                    if (grdDayList.CurrentCell.RowIndex > 0)
                    {
                        data = mDayDefdic[grdDayList.CurrentCell.RowIndex - 1];
                    }
                    else
                    {
                        data = mDayDefdic[grdDayList.CurrentCell.RowIndex];
                    }
                }
                else
                {
                    data = mDayDefdic[grdDayList.CurrentCell.RowIndex];
                }

                // The editor then shows that day with all buttons enabled, as after a cell click.
                LoadData(data);
                btnAddNewDay.Enabled = true;
                btnAddDD.Enabled = true;
                btnRemoveDay.Enabled = true;
                btnSaveDay.Enabled = true;
            }
        }

        /// <summary>
        /// Adds a week from the seven weekday combos, which hold day ids 1..N rebuilt on each
        /// sub-tab change. It is refused at the MaxTOUWeek limit or when no days exist.
        /// </summary>
        private void btnAddWeek_Click(object sender, EventArgs e)
        {
            GlobalData globaldata;
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (grdWeekDefinitionList.Rows.Count >= globaldata.MaxTOUWeek)
            {
                MessageBox.Show(string.Format("Maximum {0} Week definitions are allowed.",
                     globaldata.MaxTOUWeek), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            if (grdDayList.Rows.Count == 0)
            {
                MessageBox.Show(string.Format("Please define TOU Day definition for TOU Weeks."), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }

            var indx = grdWeekDefinitionList.Rows.Add();
            // The new row takes each combo's text, a day number string; SaveTOUCalenderConfig
            // reads it back with Convert.ToInt32.
            grdWeekDefinitionList[this.ColMonday.Index, indx].Value = cmbxmonday.Text;
            grdWeekDefinitionList[this.ColTuesday.Index, indx].Value = cmbxtuesday.Text;
            grdWeekDefinitionList[this.ColWednesday.Index, indx].Value = cmbxwednesday.Text;
            grdWeekDefinitionList[this.ColThrusday.Index, indx].Value = cmbxthrusday.Text;
            grdWeekDefinitionList[this.ColFriday.Index, indx].Value = cmbxfriday.Text;
            grdWeekDefinitionList[this.ColSaturday.Index, indx].Value = cmbxsaturday.Text;
            grdWeekDefinitionList[this.ColSunday.Index, indx].Value = cmbxsunday.Text;
            // Every row's Week No is rewritten as its position, so weeks are always numbered 1..N.
            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                grdWeekDefinitionList[this.ColWeekNo.Index, i].Value = i + 1;
            }

        }

        /// <summary>
        /// Removes the selected weeks. Removal is refused while any season exists, because season
        /// rows hold week ids. The remaining weeks are renumbered 1..N, so with three weeks,
        /// removing week 2 turns week 3 into week 2.
        /// </summary>
        private void btnRemoveWeek_Click(object sender, EventArgs e)
        {
            if (grdWeekDefinitionList.Rows.Count == 0 || grdWeekDefinitionList.SelectedRows == null)
            {
                return;
            }
            if (grdSeasonDefinitionList.Rows.Count != 0)
            {
                MessageBox.Show(string.Format("Please remove Season definition to remove Week definition."), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            int count = grdWeekDefinitionList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                grdWeekDefinitionList.Rows.Remove(grdWeekDefinitionList.SelectedRows[0]);
            }

            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                grdWeekDefinitionList[this.ColWeekNo.Index, i].Value = i + 1;
            }
        }

        /// <summary>
        /// Adds a season start date with a week id. Checks run in this order: the MaxTOUSeason
        /// limit, at least one week, no 29-Feb start, and no repeat of an existing start text.
        /// </summary>
        private void btnAddSeason_Click(object sender, EventArgs e)
        {
            GlobalData globaldata;
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (grdSeasonDefinitionList.Rows.Count >= globaldata.MaxTOUSeason)
            {
                MessageBox.Show(string.Format("Maximum {0} Season definitions are allowed.",
                     globaldata.MaxTOUSeason), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            if (grdWeekDefinitionList.Rows.Count == 0)
            {
                MessageBox.Show(string.Format("Please define TOU Week definition for TOU Seasons."), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            // The picker shows dd-MMM, so its text is compared directly and a 29 February date is
            // refused.
            if (dttmepckrSeasonStrtDte.Text == "29-Feb")
            {
                MessageBox.Show(string.Format("Cannot add 29-Feb as Season Start Date."), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }

            for (int index = 0; index < grdSeasonDefinitionList.Rows.Count; index++)
            {
                // Duplicates are found by display text: 01-Jun matches an existing 01-Jun whatever
                // year the picker holds.
                if ((dttmepckrSeasonStrtDte.Text) == grdSeasonDefinitionList[this.ColStartDate.Index, index].Value.ToString())
                {
                    MessageBox.Show("Entry for selected season start time already exists.", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }

            var indx = grdSeasonDefinitionList.Rows.Add();
            grdSeasonDefinitionList[this.ColStartDate.Index, indx].Value = dttmepckrSeasonStrtDte.Text;
            // The hidden sort value fixes the year at 2000, so sorting orders seasons by month and
            // day. Example: adding 01-Jun and then 01-Jan leaves 01-Jan as Season 1 after the sort
            // and renumbering.
            grdSeasonDefinitionList[this.StartDateValue.Index, indx].Value = new DateTime(2000,
                                                                                            dttmepckrSeasonStrtDte.
                                                                                                Value.Month,
                                                                                            dttmepckrSeasonStrtDte.
                                                                                                Value.Day);
            grdSeasonDefinitionList[this.ColWeekID.Index, indx].Value = cmbxWeekID.Text;
            grdSeasonDefinitionList.Sort(this.StartDateValue, System.ComponentModel.ListSortDirection.Ascending);
            // Season numbers follow the sorted order and are rewritten for every row.
            for (int row = 0; row < grdSeasonDefinitionList.Rows.Count; row++)
            {
                grdSeasonDefinitionList[this.ColSeasonNo.Index, row].Value = row + 1;
            }
        }

        private void btnRemoveSeason_Click(object sender, EventArgs e)
        {
            // Removes the selected seasons, taking SelectedRows[0] on each pass, then renumbers
            // the rest 1..N.
            if (grdSeasonDefinitionList.Rows.Count == 0 || grdSeasonDefinitionList.SelectedRows == null)
            {
                return;
            }
            int count = grdSeasonDefinitionList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                grdSeasonDefinitionList.Rows.Remove(grdSeasonDefinitionList.SelectedRows[0]);
            }
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                grdSeasonDefinitionList[this.ColSeasonNo.Index, i].Value = i + 1;
            }
        }

        /// <summary>
        /// Adds a special date linked to a day id. Checks: the MaxTOUSpDates limit, at least one
        /// day, no recurring 29 February, no equal date and no overlapping display text. The row is
        /// then added, sorted and renumbered.
        /// </summary>
        private void btnAddTOUSpDs_Click(object sender, EventArgs e)
        {

            GlobalData globaldata;
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (grdSpecialDaysList.Rows.Count >= globaldata.MaxTOUSpDates)
            {
                MessageBox.Show(string.Format("Maximum {0} Special Day definitions are allowed.",
                     globaldata.MaxTOUSpDates), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            if (grdDayList.Rows.Count == 0)
            {
                MessageBox.Show(string.Format("Please define TOU Day definition for TOU Special Dates."), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            // The text equals 29-Feb only in the recurring dd-MMM format. With the year shown it
            // reads like 29-Feb-2024, so a dated 29 February passes this check.
            if (dtTmePckrSpecialDayDate.Text == "29-Feb")
            {
                MessageBox.Show(string.Format("Cannot add 29-Feb as Recurring Special Date."), "Error", MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                return;
            }
            DateTime date = dtTmePckrSpecialDayDate.Value;
            // A recurring date is moved to year 2000, matching how recurring rows store their sort
            // value, so the equality check below compares like with like.
            if (chkbxisreoccurring.Checked == true)
            {
                date = new DateTime(2000, date.Month, date.Day);
            }
            for (int index = 0; index < grdSpecialDaysList.Rows.Count; index++)
            {
                DateTime rdate = (DateTime)grdSpecialDaysList[this.ColSPdateValue.Index, index].Value;
                if (date.Date == rdate.Date)
                {
                    MessageBox.Show("Entry for selected Special Day date already exists.", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }

            for (int index = 0; index < grdSpecialDaysList.Rows.Count; index++)
            {
                // Text containment in either direction also rejects a day and month already listed
                // with the other recurring setting. 05-Nov is contained in 05-Nov-2030, so neither
                // can be added while the other exists.
                if ((grdSpecialDaysList[this.ColSpDayDate.Index, index].Value.ToString().Contains(dtTmePckrSpecialDayDate.Text)) || (dtTmePckrSpecialDayDate.Text.Contains(grdSpecialDaysList[this.ColSpDayDate.Index, index].Value.ToString())))
                {
                    MessageBox.Show("Special Day List already contains date " + dtTmePckrSpecialDayDate.Text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            var indx = grdSpecialDaysList.Rows.Add();
            grdSpecialDaysList[this.ColIsReoccurring.Index, indx].Value = chkbxisreoccurring.Checked;
            grdSpecialDaysList[this.ColSpDayDate.Index, indx].Value = dtTmePckrSpecialDayDate.Text;
            // The hidden sort value uses year 2000 for recurring rows and the picked date
            // otherwise. The picker's earliest date is in 2012, so recurring rows sort ahead of
            // dated ones.
            if (chkbxisreoccurring.Checked == true)
            {
                grdSpecialDaysList[this.ColSPdateValue.Index, indx].Value =
                new DateTime(2000, dtTmePckrSpecialDayDate.Value.Month, dtTmePckrSpecialDayDate.Value.Day);
            }
            else
            {
                grdSpecialDaysList[this.ColSPdateValue.Index, indx].Value = dtTmePckrSpecialDayDate.Value;
            }
            grdSpecialDaysList[this.ColSpDayID.Index, indx].Value = cmbxDayIDReference.Text;
            // After sorting by the hidden value, every row's Day No. is rewritten so the numbers
            // follow date order.
            grdSpecialDaysList.Sort(this.ColSPdateValue, System.ComponentModel.ListSortDirection.Ascending);
            for (int j = 0; j < grdSpecialDaysList.Rows.Count; j++)
            {
                grdSpecialDaysList[this.ColSpDayNo.Index, j].Value = j + 1;
            }
        }

        private void btnRemoveTOUSpDs_Click(object sender, EventArgs e)
        {
            // Removes the selected special days, taking SelectedRows[0] on each pass, then
            // renumbers the rest 1..N.
            if (grdSpecialDaysList.Rows.Count == 0 || grdSpecialDaysList.SelectedRows == null)
            {
                return;
            }
            int count = grdSpecialDaysList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                grdSpecialDaysList.Rows.Remove(grdSpecialDaysList.SelectedRows[0]);
            }
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                grdSpecialDaysList[this.ColSpDayNo.Index, i].Value = i + 1;
            }
        }

        /// <summary>
        /// Opening the Calendar Definitions tab copies the tier labels from each non-Block scheme
        /// control into the matching tier combo, replacing earlier items and selecting the first.
        /// </summary>
        private void TabConImpExp_SelectedIndexChanged(object sender, EventArgs e)
        {
            GlobalData globaldata;
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (TabConImpExp.SelectedTab.Name == "tpCalDefinitions")
            {
                if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Import))
                {
                    if (globaldata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                    {
                        ZbChargingSchemeType CST = new ZbChargingSchemeType();
                        CST = (ZbChargingSchemeType)globaldata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType;
                        string[] Teariff = this.tariffschemeImport.GetTierLabel(CST);
                        // If a side returns no labels, an error is shown and the handler returns
                        // at once, so the export combo is not refreshed when import labels are
                        // missing.
                        if (Teariff.Length == 0)
                        {
                            MessageBox.Show(string.Format("Please define & Save Import Tier Label to configure Calendar Definitions"), "Error", MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
                            return;
                        }
                        cmbxImpTierDD.Items.Clear();

                        for (int i = 0; i < Teariff.Length; i++)
                        {
                            cmbxImpTierDD.Items.Add(Teariff[i]);
                        }
                        if (cmbxImpTierDD.Items.Count != 0)
                        {
                            cmbxImpTierDD.SelectedIndex = 0;
                        }
                    }
                }
                if ((globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.ImportExport) || (globaldata.MeterConfig.TariffSection.TariffInfo.TariffType == ZbTariffType.Export))
                {
                    if (globaldata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != ZbChargingSchemeType.Block)
                    {
                        ZbChargingSchemeType CST = new ZbChargingSchemeType();
                        CST = (ZbChargingSchemeType)globaldata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType;
                        string[] Teariff = this.tariffschemeExport.GetTierLabel(CST);
                        if (Teariff.Length == 0)
                        {
                            MessageBox.Show(string.Format("Please define & Save Export Tier Label to configure Calendar Definitions"), "Error", MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
                            return;
                        }
                        cmbxExpTierDD.Items.Clear();

                        for (int i = 0; i < Teariff.Length; i++)
                        {
                            cmbxExpTierDD.Items.Add(Teariff[i]);
                        }
                        if (cmbxExpTierDD.Items.Count != 0)
                        {
                            cmbxExpTierDD.SelectedIndex = 0;
                        }
                    }
                }
            }
            // Opening the Import or Export tab tells that scheme control whether at least one TOU
            // day profile is listed.
            if (TabConImpExp.SelectedTab.Name == "tpImport")
            {
                if (grdDayList.Rows.Count != 0)
                {
                    tariffschemeImport.isToudaydefined = true;
                }
                else
                {
                    tariffschemeImport.isToudaydefined = false;
                }
            }
            if (TabConImpExp.SelectedTab.Name == "tpExport")
            {
                if (grdDayList.Rows.Count != 0)
                {
                    tariffschemeExport.isToudaydefined = true;
                }
                else
                {
                    tariffschemeExport.isToudaydefined = false;
                }
            }
        }

        /// <summary>
        /// Toggling the recurring box changes the picker format, which also changes the text
        /// btnAddTOUSpDs_Click checks and stores: dd-MMM when recurring, dd-MMM-yyyy otherwise.
        /// </summary>
        private void chkbxisreoccurring_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxisreoccurring.Checked == true)
            {
                dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM";
            }
            else
            {
                dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM-yyyy";
            }
        }

        private void TariffBlockHybidTiersFrame_VisibleChanged(object sender, EventArgs e)
        {
            // On each visibility change, the aux switch column, named AuxSwitch1 in the grid, is
            // shown only when the meter's aux switching option is TouCalendar.
            grdDayDefinitionList.Columns["AuxSwitch1"].Visible = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].MeterConfig.TariffSection.TariffInfo.AuxSwitchingOption == ZbAuxSwitchingOption.TouCalendar;
        }

        private void tariffschemeImport_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// One day profile as kept in mDayDefdic: its id and its switches in start-time order.
        /// </summary>
        public class DayDefinition
        {
            public int DayID { get; set; }
            public List<DaySwitch> DayDetails { get; set; }
        }
        /// <summary>
        /// One switch within a day. Tier indexes are 1-based positions in the tier combos and stay
        /// 0, with a null label, for a side that is Block or outside the tariff type.
        /// SaveTOUCalenderConfig writes the start time, indexes and aux flag to the meter; the
        /// labels are used only for display.
        /// </summary>
        public class DaySwitch
        {
            public string impTierLabel { get; set; }
            public string expTierLabel { get; set; }
            public byte impTierIndex { get; set; }
            public byte expTierIndex { get; set; }
            public TimeInfo starttime { get; set; }
            public bool auxSwitch1Config { get; set; }
        }

    }
}
