/*
 * Edits the friendly-credit calendar held in a meter configuration. LoadConfig copies the calendar
 * name, time reference, day switches, weeks, seasons and special days into a text box, a combo box
 * and four grids. SaveConfig reads them back, checks them and writes new objects into the
 * configuration. The combo's list is bound once in the constructor before Clear runs, so Clear can
 * select local time by value. Week, season and special-day grids are shown and read through
 * CalendarGrids, while the day grid is handled here with one row per switch. Save writes nothing
 * to the configuration until every check has passed.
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
    /// Friendly-credit calendar of the prepayment section: calendar name and time reference, the
    /// day definitions (switch times that turn friendly credit on or off), weeks, seasons and the
    /// friendly-credit special days. One page serves every stored tariff.
    /// </summary>
    public class FCCalenderDefinitionsFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Gives the supported time-reference list and stays set after PopulateControls runs.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Bound as the combo's data source: each item shows TimeReference and gives TimeRefId as
        /// the selected value.
        /// </summary>
        private List<TimeReferenceEnum> tmereflist;

        public FCCalenderDefinitionsFrame()
        {
            InitializeComponent();
            // PopulateControls must follow InitializeComponent, because it binds the combo created
            // there, and it ends by calling Clear.
            PopulateControls();
        }

        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            tmereflist = new List<TimeReferenceEnum>(ObjDataFilter.GetGBSMTimeRefSupported());
            cmbxCalTimeRef.DisplayMember = "TimeReference";
            cmbxCalTimeRef.ValueMember = "TimeRefId";
            // DisplayMember and ValueMember are set before DataSource, so the binding already uses
            // them when the list is attached.
            cmbxCalTimeRef.DataSource = tmereflist;
            Clear();
        }

        public void Clear()
        {
            txtbxCalName.Text = string.Empty;
            // Local time is the default reference; its enum value as an integer is matched against
            // TimeRefId.
            cmbxCalTimeRef.SelectedValue = (int)ZbTimeReference.LocalTime;
            grdDayDefinitionList.Rows.Clear();
            grdWeekDefinitionList.Rows.Clear();
            grdSeasonDefinitionList.Rows.Clear();
            grdSpecialDaysList.Rows.Clear();
        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // A configuration with no friendly-credit calendar shows an empty page instead of
                // failing.
                if (config == null || config.PrepaymentSection == null || config.PrepaymentSection.FcCalendar == null)
                {
                    Clear();
                    return;
                }
                // Clearing first stops rows from an earlier load from staying in the grids.
                Clear();
                Calendar cal = config.PrepaymentSection.FcCalendar;
                txtbxCalName.Text = cal.CalendarName;
                cmbxCalTimeRef.SelectedValue = (int)cal.TimeReference;
                if (config.PrepaymentSection.FcDays != null && config.PrepaymentSection.FcDays.FcDays != null)
                {
                    // Days are listed by ascending ID and each switch becomes its own row, so a
                    // day with three switches fills three rows that share its ID; ReadDays groups
                    // them back the same way.
                    foreach (FcDay day in config.PrepaymentSection.FcDays.FcDays.OrderBy(f => f.DayId))
                    {
                        foreach (FcSwitch fcSwitch in day.FcSwitches)
                        {
                            grdDayDefinitionList.Rows.Add(day.DayId, CalendarGrids.ShowTime(fcSwitch.StartTime), fcSwitch.EnableFc);
                        }
                    }
                }
                CalendarGrids.ShowWeeks(grdWeekDefinitionList, cal.Weeks);
                CalendarGrids.ShowSeasons(grdSeasonDefinitionList, cal.Seasons);
                // Special days come from the separate friendly-credit special-day section, not
                // from the prepayment section, and are shown only when that section and its list
                // exist.
                if (config.FcDaySection != null && config.FcDaySection.SpecialDays != null)
                {
                    CalendarGrids.ShowSpecialDays(grdSpecialDaysList, config.FcDaySection.SpecialDays.SpecialDays);
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported in a message box; rows already added before it stay in
                // the grids.
                MessageBox.Show("FRIENDLY CREDIT CALENDAR : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the day table: one row per switch, rows of the same day ID form one day, days in
        /// ascending ID order.
        /// </summary>
        private bool ReadDays(out FcDay[] days, out string error)
        {
            // Switches are keyed by day ID in a SortedDictionary, so days come out in ascending ID
            // order whatever the row order, and switches keep grid order within a day. Example:
            // rows (2, 08:00), (1, 06:00), (2, 20:00) give day 1 with 06:00 and day 2 with 08:00
            // then 20:00.
            SortedDictionary<byte, List<FcSwitch>> switches = new SortedDictionary<byte, List<FcSwitch>>();
            days = null;
            error = null;
            foreach (DataGridViewRow row in grdDayDefinitionList.Rows)
            {
                // The grid's blank entry row is skipped so it never counts as a switch.
                if (row.IsNewRow)
                {
                    continue;
                }
                byte dayId;
                TimeInfo start;
                // The first bad row stops the read: days stays null and the message gives the row
                // number counted from 1.
                if (!CalendarGrids.ReadByte(row.Cells[colDayId.Index].Value, out dayId) || !CalendarGrids.ReadTime(row.Cells[colStartTime.Index].Value, out start))
                {
                    error = string.Format("Enter a day ID and a start time (HH:mm) in Friendly Credit day row {0}.", row.Index + 1);
                    return false;
                }
                if (!switches.ContainsKey(dayId))
                {
                    switches.Add(dayId, new List<FcSwitch>());
                }
                // An empty (null) check cell converts to false, so the switch then turns friendly
                // credit off.
                switches[dayId].Add(new FcSwitch { StartTime = start, EnableFc = Convert.ToBoolean(row.Cells[colEnableFC.Index].Value) });
            }
            days = switches.Select(d => new FcDay { DayId = d.Key, FcSwitches = d.Value.ToArray() }).ToArray();
            return true;
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            FcDay[] days;
            Week[] weeks;
            Season[] seasons;
            SpecialDay[] specialDays;
            string error;

            // The name is checked before any grid is read, so a blank name is reported first.
            if (txtbxCalName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Friendly Credit Calendar Name must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The || chain stops at the first table that fails, so error holds that table's
            // message.
            if (!ReadDays(out days, out error) ||
                !CalendarGrids.ReadWeeks(grdWeekDefinitionList, "Friendly Credit", out weeks, out error) ||
                !CalendarGrids.ReadSeasons(grdSeasonDefinitionList, "Friendly Credit", out seasons, out error) ||
                !CalendarGrids.ReadSpecialDays(grdSpecialDaysList, "Friendly Credit", out specialDays, out error))
            {
                MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // One day needs no week and one week needs no season; more than one needs the next
            // level to say when each applies.
            if (days.Length == 0)
            {
                MessageBox.Show("One FC Day definition must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The limits come from the product entry of the shared global data dictionary.
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The CLEM variable file gives the meter's limits for each table.
            if (days.Length > globalData.MaxFCDayProfile || days.Any(d => d.FcSwitches.Length > globalData.MaxFCSwPerDay) ||
                weeks.Length > globalData.MaxFCWeek || seasons.Length > globalData.MaxFCSeason || specialDays.Length > globalData.MaxFCSpDates)
            {
                MessageBox.Show(string.Format("Friendly Credit calendar allows at most {0} days of {1} switches, {2} weeks, {3} seasons and {4} special days.",
                    globalData.MaxFCDayProfile, globalData.MaxFCSwPerDay, globalData.MaxFCWeek, globalData.MaxFCSeason, globalData.MaxFCSpDates), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Example: two day IDs with no week rows fail here, while one day ID with no weeks
            // passes.
            if (days.Length > 1 && weeks.Length == 0)
            {
                MessageBox.Show("One FC Week definition must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (weeks.Length > 1 && seasons.Length == 0)
            {
                MessageBox.Show("One FC Season definition must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The default configuration has no prepayment or special-day section of its own until
            // this page writes one.
            if (config.PrepaymentSection == null)
            {
                config.PrepaymentSection = new PrepaymentSection(activationTime, issuerId);
            }
            if (config.FcDaySection == null)
            {
                config.FcDaySection = new FCSpecialDaySection(activationTime, issuerId);
            }
            // The calendar, the day table and the special-day list are replaced as a whole on each
            // save; sections are created only when missing, so other content of an existing
            // section stays.
            config.PrepaymentSection.FcCalendar = new Calendar();
            config.PrepaymentSection.FcCalendar.CalendarName = txtbxCalName.Text;
            // The selected value is converted to int, then to byte, then to the time-reference
            // enum.
            config.PrepaymentSection.FcCalendar.TimeReference = (ZbTimeReference)(byte)Convert.ToInt32(cmbxCalTimeRef.SelectedValue);
            config.PrepaymentSection.FcCalendar.Weeks = weeks;
            config.PrepaymentSection.FcCalendar.Seasons = seasons;
            config.PrepaymentSection.FcDays = new FcDaysInformation();
            config.PrepaymentSection.FcDays.FcDays = days;
            config.FcDaySection.SpecialDays = new SpecialDaysInformation();
            config.FcDaySection.SpecialDays.SpecialDays = specialDays;
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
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
        /// Builds the page through FrameLayout helpers: the navigation buttons, then five groups
        /// stacked down the scrolling content panel. The day grid takes the three columns created
        /// at the top; the other grids take the column sets from CalendarGrids.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FCCalenderDefinitionsFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.colDayId = FrameLayout.TextColumn("colDayId", "Day ID");
            this.colStartTime = FrameLayout.TextColumn("colStartTime", "Start Time (HH:mm)");
            this.colEnableFC = FrameLayout.CheckColumn("colEnableFC", "Enable FC");
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            this.contentPanel.AutoScroll = true;
            // 
            // grpbxCalendar
            // 
            this.grpbxCalendar = FrameLayout.AddGroup(this.contentPanel, "grpbxCalendar", "Friendly Credit Calendar", 0, 80);
            FrameLayout.AddLabel(this.grpbxCalendar, "Calendar Name", 6, 22);
            this.txtbxCalName = FrameLayout.AddText(this.grpbxCalendar, "txtbxCalName", 150, 22, 165, 16);
            FrameLayout.AddLabel(this.grpbxCalendar, "Time Reference", 6, 50);
            this.cmbxCalTimeRef = FrameLayout.AddCombo(this.grpbxCalendar, "cmbxCalTimeRef", 150, 50, 165);
            // 
            // grpbxDays
            // 
            this.grpbxDays = FrameLayout.AddGroup(this.contentPanel, "grpbxDays", "Day Definitions (one row per switch)", 86, 150);
            this.grdDayDefinitionList = FrameLayout.AddGrid(this.grpbxDays, "grdDayDefinitionList", 6, 19, 558, 125, this.colDayId, this.colStartTime, this.colEnableFC);
            // 
            // grpbxWeeks
            // 
            this.grpbxWeeks = FrameLayout.AddGroup(this.contentPanel, "grpbxWeeks", "Week Definitions (day IDs)", 242, 120);
            this.grdWeekDefinitionList = FrameLayout.AddGrid(this.grpbxWeeks, "grdWeekDefinitionList", 6, 19, 558, 95, CalendarGrids.WeekColumns());
            // 
            // grpbxSeasons
            // 
            this.grpbxSeasons = FrameLayout.AddGroup(this.contentPanel, "grpbxSeasons", "Season Definitions", 368, 110);
            this.grdSeasonDefinitionList = FrameLayout.AddGrid(this.grpbxSeasons, "grdSeasonDefinitionList", 6, 19, 558, 85, CalendarGrids.SeasonColumns());
            // 
            // grpbxSpecialDays
            // 
            this.grpbxSpecialDays = FrameLayout.AddGroup(this.contentPanel, "grpbxSpecialDays", "Special Days", 484, 120);
            this.grdSpecialDaysList = FrameLayout.AddGrid(this.grpbxSpecialDays, "grdSpecialDaysList", 6, 19, 558, 95, CalendarGrids.SpecialDayColumns());
            // 
            // FCCalenderDefinitionsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Friendly Credit Calendar";
            this.Name = "FCCalenderDefinitionsFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxCalendar;
        private GroupBox grpbxDays;
        private GroupBox grpbxWeeks;
        private GroupBox grpbxSeasons;
        private GroupBox grpbxSpecialDays;
        private TextBox txtbxCalName;
        private ComboBox cmbxCalTimeRef;
        private DataGridView grdDayDefinitionList;
        private DataGridView grdWeekDefinitionList;
        private DataGridView grdSeasonDefinitionList;
        private DataGridView grdSpecialDaysList;
        private DataGridViewTextBoxColumn colDayId;
        private DataGridViewTextBoxColumn colStartTime;
        private DataGridViewCheckBoxColumn colEnableFC;
        private Button nextBtn;
        private Button previousBtn;
    }
}
