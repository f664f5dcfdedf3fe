/*
 * Edits a friendly-credit calendar in four steps (day definitions, weeks, seasons and special
 * days) and moves it between the grids and a MeterConfiguration. LoadConfig fills the grids from
 * the meter's prepayment and special-day sections, and SaveConfig checks the grids and writes them
 * back. Each day's switch times live in the list mFCDayDefdic, whose entries match the rows of
 * grdDayList one for one and by index. The other grids hold their values as cell values. Weeks
 * refer to day numbers, seasons refer to week numbers, and special days refer to day numbers. For
 * that reason a referenced list cannot be removed while anything depends on it, and the combo
 * boxes that offer these numbers are rebuilt each time the tab changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NorriLiaMeters.Classes;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.DataOperation;
using NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Frames.Configuration
{
    public partial class FCCalenderDefinitionsFrame : JalnoDor.BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Meter panel taken from the prepayment frame passed to the constructor; kept for the
        /// frame's lifetime.
        /// </summary>
        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        /// <summary>
        /// Source of the supported time-reference list that binds cmbxCalTimeRef.
        /// </summary>
        private DataFilter ObjDataFilter;
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.TimeReferenceEnum> tmereflist = null;
        /// <summary>
        /// In-memory day definitions. Entry i belongs to row i of grdDayList, so every add, replace
        /// or remove must change both together, or a click on a row would load another day's
        /// switches.
        /// </summary>
        private List<FCDayDefinition> mFCDayDefdic = new List<FCDayDefinition>();

        #region GUI Event Handlers
        /// <summary>
        /// Stores the owning frames, then builds the controls. PopulateControls must run after
        /// InitializeComponent because it sets properties on the designer-created controls.
        /// </summary>
        public FCCalenderDefinitionsFrame(Config_PrepaymentFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            PopulateControls();
        }

        /// <summary>
        /// Sets the starting state of the editor. It binds the time-reference list, sets both
        /// start-time combos to "00", and disables Add and Save until a day is being edited. When
        /// the product is not in load mode, Remove Day also starts disabled.
        /// </summary>
        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            tmereflist = new List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.TimeReferenceEnum>(ObjDataFilter.GetGBSMTimeRefSupported());
            cmbxCalTimeRef.DataSource = tmereflist;
            cmbxCalTimeRef.DisplayMember = "TimeReference";
            cmbxCalTimeRef.ValueMember = "TimeRefId";
            // Selects the entry whose TimeRefId is 1. If no entry has that id, the selection does
            // not change.
            cmbxCalTimeRef.SelectedValue = 1;
            cmbxStartTimeHH.SelectedIndex = 0;
            cmbxStartTimeMM.SelectedIndex = 0;
            btnAddDD.Enabled = false;
            btnSaveDay.Enabled = false;
            if (!GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].IsOperationTypeLoad)
                btnRemoveDay.Enabled = false;
            // Matches the picker format to the recurring box's starting state. A recurring date
            // shows only day and month; a one-off date also shows the year.
            if (chkbxisreoccurring.Checked)
                dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM";
            else
                dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM-yyyy";
        }

        private void FCCalenderDefinitionsFrame_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every tab switch so the pickers show the current counts. The day combos get the
        /// numbers 1 to N, where N is the number of rows in grdDayList; cmbxWeekID gets 1 to M from
        /// the week grid. For example, 3 saved days and 2 weeks give day items 1, 2, 3 and week
        /// items 1, 2. Each combo is then reset to its first item.
        /// </summary>
        private void tabCntrlCalDefinitions_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            #region Load Combo Boxes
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
            for (int k = 1; k <= grdWeekDefinitionList.Rows.Count; k++)
            {
                cmbxWeekID.Items.Add(k);
            }
            // A combo with no items cannot take SelectedIndex 0, so the reset only happens when
            // days exist.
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
                cmbxWeekID.SelectedIndex = 0;
            #endregion 
        }

        #endregion

        #region Clear
        /// <summary>
        /// Resets only the calendar name and the time reference. The grids and mFCDayDefinitions
        /// are left as they are.
        /// </summary>
        public void Clear()
        {
            txtbxCalName.Text = string.Empty;
            cmbxCalTimeRef.SelectedIndex = 0;
        }
        #endregion

        #region Load Configuration
        /// <summary>
        /// Call to load configuration information from a meter.
        /// </summary>
        public void LoadConfig(MeterConfiguration config)
        {
            #region main
            // Any exception while reading the configuration is shown in a message box and not
            // thrown on. Rows added before the failure stay in the grids.
            try
            {
                string datedisplayformat = "dd-MMM";
                // With no configuration, or with the global UpdatedOnLoad flag set, the header
                // fields are cleared and no rows are loaded.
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
                Calendar cal = config.PrepaymentSection.FcCalendar;
                FcDaysInformation dayinformation = config.PrepaymentSection.FcDays;
                // The calendar name and time reference come from the prepayment section's
                // calendar. The cast to int matches the ValueMember TimeRefId used by the combo
                // box.
                txtbxCalName.Text = cal.CalendarName.ToString();
                cmbxCalTimeRef.SelectedValue = (int)cal.TimeReference;

                #region Populate FC Day Definition
                if (config.PrepaymentSection.FcDays != null)
                {
                    // Days are sorted by DayId, so the rows of grdDayList and the entries of
                    // mFCDayDefdic are built in the same order. Each row is named "Day" followed
                    // by its id, for example "Day2".
                    FcDay[] daysList = config.PrepaymentSection.FcDays.FcDays.OrderBy(f => f.DayId).ToArray();
                    foreach (FcDay day in daysList)
                    {
                        FCDayDefinition fcday = new FCDayDefinition();
                        List<FCDaySwitch> fcdaydetails = new List<FCDaySwitch>();
                        string itemname = "Day" + day.DayId;
                        int rownum = grdDayList.Rows.Add();
                        grdDayList[ColDayName.Index, rownum].Value = itemname;
                        fcday.DayID = day.DayId;
                        // Copies every switch, with its start time and friendly-credit flag, into
                        // the editable model. The TimeInfo object is shared with the configuration
                        // and not rebuilt.
                        for (int j = 0; j < day.FcSwitches.Count(); j++)
                        {
                            FCDaySwitch daydetails = new FCDaySwitch();
                            daydetails.Starttime = new TimeInfo();
                            daydetails.Starttime = day.FcSwitches[j].StartTime;
                            daydetails.EnableFC = day.FcSwitches[j].EnableFc;
                            fcdaydetails.Add(daydetails);
                        }
                        fcday.DayDetails = fcdaydetails;
                        if (fcday != null)
                        {
                            mFCDayDefdic.Add(fcday);
                        }
                    }
                    grdDayList.ClearSelection();
                    // The last day is selected only when the meter holds at least one day.
                    if (grdDayList.Rows.Count != 0)
                        grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;

                }
                #endregion

                #region Populate FC Week Definition
                if (cal.Weeks != null)
                {
                    // Weeks are shown sorted by WeekId. Each day column holds the stored day
                    // number for that weekday.
                    Week[] weeksList = cal.Weeks.OrderBy(f => f.WeekId).ToArray();
                    foreach (Week ws in weeksList)
                    {
                        int rownum = grdWeekDefinitionList.Rows.Add();
                        grdWeekDefinitionList[ColWeekNo.Index, rownum].Value = ws.WeekId;
                        grdWeekDefinitionList[ColMonday.Index, rownum].Value = ws.MondayId;
                        grdWeekDefinitionList[ColTuesday.Index, rownum].Value = ws.TuesdayId;
                        grdWeekDefinitionList[ColWednesday.Index, rownum].Value = ws.WednesdayId;
                        grdWeekDefinitionList[ColThrusday.Index, rownum].Value = ws.ThursdayId;
                        grdWeekDefinitionList[ColFriday.Index, rownum].Value = ws.FridayId;
                        grdWeekDefinitionList[ColSaturday.Index, rownum].Value = ws.SaturdayId;
                        grdWeekDefinitionList[ColSunday.Index, rownum].Value = ws.SundayId;
                    }
                }
                #endregion

                #region Populate Season Definition
                // Seasons are listed in stored order, and the season number is simply the row
                // position plus one.
                if (cal.Seasons != null)
                {
                    Season[] seasonList = cal.Seasons;
                    foreach (Season ss in seasonList)
                    {
                        int rownum = grdSeasonDefinitionList.Rows.Add();
                        grdSeasonDefinitionList[ColSeasonNo.Index, rownum].Value = rownum + 1;
                        grdSeasonDefinitionList[ColWeekID.Index, rownum].Value = ss.WeekId;
                        int year;
                        // A stored year of 0 or 65535 cannot form a DateTime, so 2000 is used in
                        // its place. 2000 is a leap year, so a stored 29 February still forms a
                        // valid date.
                        if (ss.StartDate.Year == 0 || ss.StartDate.Year == (ushort)65535)
                            year = 2000;
                        else
                            year = ss.StartDate.Year;
                        DateTime date = new DateTime(year, ss.StartDate.Month, ss.StartDate.Day);
                        grdSeasonDefinitionList[ColStartDate.Index, rownum].Value = date.ToString(datedisplayformat);
                        // The hidden column keeps the date in year 2000 so that sorting compares
                        // only month and day.
                        grdSeasonDefinitionList[StartDateValue.Index, rownum].Value = new DateTime(2000, date.Month, date.Day);
                    }
                }
                #endregion

                #region Populate Special Day Definition
                // Special days come from FcDaySection, not from the prepayment section.
                if (config.FcDaySection != null && config.FcDaySection.SpecialDays.SpecialDays != null)
                {
                    SpecialDay[] dateList = config.FcDaySection.SpecialDays.SpecialDays;
                    foreach (SpecialDay sd in dateList)
                    {
                        int rownum = grdSpecialDaysList.Rows.Add();
                        grdSpecialDaysList[ColSpDayNo.Index, rownum].Value = rownum + 1;
                        grdSpecialDaysList[ColSpDayID.Index, rownum].Value = sd.DayId;
                        int year;
                        if (sd.Date.Year == 0 || sd.Date.Year == (ushort)65535)
                            year = 2000;
                        else
                            year = sd.Date.Year;
                        DateTime date = new DateTime(year, sd.Date.Month, sd.Date.Day);
                        grdSpecialDaysList[ColSPdateValue.Index, rownum].Value = date;
                        // A year of 0 or 65535 loads as a recurring day, shown as "dd-MMM" with
                        // the box checked. Any other year loads as a one-off day shown with its
                        // year, for example "05-Mar-2021".
                        if (sd.Date.Year == 0 || sd.Date.Year == (ushort)65535)
                        {
                            grdSpecialDaysList[ColSpDayDate.Index, rownum].Value = date.ToString("dd-MMM");
                            grdSpecialDaysList[ColIsReoccurring.Index, rownum].Value = true;
                        }
                        else
                        {
                            grdSpecialDaysList[ColSpDayDate.Index, rownum].Value = date.ToString("dd-MMM-yyyy");
                            grdSpecialDaysList[ColIsReoccurring.Index, rownum].Value = false;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("FC CALENDAR : LOAD CONFIG : " + ex.Message.ToString());
            }
            #endregion
        }
        #endregion

        #region Save Configuration
        ///Call to save configuration information to a buffer.
        /// <summary>
        /// Saving Configuration Values To Buffer
        /// </summary>
        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            #region main
            // Creates any missing parent sections, so the writes below always have objects to
            // fill.
            if (config.PrepaymentSection == null)
            {
                config.PrepaymentSection = new PrepaymentSection(activationTime, issuerId);
            }
            if (config.PrepaymentSection.PrepaymentConfiguration == null)
            {
                config.PrepaymentSection.PrepaymentConfiguration = new PrepaymentConfiguration();
            }
            // When there is no special-day section, a new empty calendar, day list and special-day
            // section are created together. This replaces any calendar and day list already in the
            // prepayment section.
            if (config.FcDaySection == null)
            {
                config.PrepaymentSection.FcCalendar = new Calendar();
                config.PrepaymentSection.FcDays = new FcDaysInformation();
                config.FcDaySection = new FCSpecialDaySection(activationTime, issuerId);
                config.FcDaySection.SpecialDays = new SpecialDaysInformation();
            }

            Calendar cal = config.PrepaymentSection.FcCalendar;
            FcDaysInformation dayinformation = config.PrepaymentSection.FcDays;
            SpecialDaysInformation splDayInfo = config.FcDaySection.SpecialDays;
            // Checks run in this order, and the first failure shows its error and returns false
            // with the config only partly set up: a name is required; no day edit may be left
            // unsaved (a day is unsaved while btnSaveDay is enabled); at least one day is
            // required; weeks are required when there is more than one day; seasons are required
            // when there is more than one week.
            if (txtbxCalName.Text == "")
            {
                MessageBox.Show("Friendly Credit Calendar Name must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (btnSaveDay.Enabled)
            {
                MessageBox.Show("Please save FC Day definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (grdDayList.Rows.Count == 0)
            {
                MessageBox.Show("One FC Day definition must be defined or Save day definition.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (grdDayList.Rows.Count > 1 && grdWeekDefinitionList.Rows.Count == 0)
            {
                MessageBox.Show("One FC Week definition must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (grdWeekDefinitionList.Rows.Count > 1 && grdSeasonDefinitionList.Rows.Count == 0)
            {
                MessageBox.Show("One FC Season definition must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            cal.CalendarName = txtbxCalName.Text;
            // The stored TimeRefId is cast to the meter's time-reference enum.
            cal.TimeReference = (ZbTimeReference)Convert.ToInt32(cmbxCalTimeRef.SelectedValue);
            #region Save FC Day Definition
            //save day list
            dayinformation.FcDays = new FcDay[grdDayList.Rows.Count];
            // Day i is written from mFCDayDefdic[i]. This relies on the list and grdDayList having
            // the same length and order.
            for (int i = 0; i < grdDayList.Rows.Count; i++)
            {
                FcDay day = new FcDay();
                FCDayDefinition selectDayDefintion = mFCDayDefdic[i];
                // DayID is narrowed to a byte. The day count is capped by MaxFCDayProfile when
                // days are added.
                day.DayId = (byte)selectDayDefintion.DayID;
                day.FcSwitches = new FcSwitch[selectDayDefintion.DayDetails.Count];
                for (int j = 0; j < day.FcSwitches.Length; j++)
                {
                    day.FcSwitches[j] = new FcSwitch();
                    day.FcSwitches[j].StartTime = new TimeInfo();
                    day.FcSwitches[j].StartTime = selectDayDefintion.DayDetails[j].Starttime;
                    day.FcSwitches[j].EnableFc = selectDayDefintion.DayDetails[j].EnableFC;
                }
                dayinformation.FcDays[i] = day;
            }
            #endregion

            #region Save FC Week Definition
            // Each week row is written as its week number and seven day numbers. The cell values
            // may be strings taken from the combo text or numbers loaded from the meter, and
            // Convert.ToInt32 accepts both.
            cal.Weeks = new Week[grdWeekDefinitionList.Rows.Count];
            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                Week week = new Week();
                week.WeekId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColWeekNo.Index, i].Value);
                week.MondayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColMonday.Index, i].Value);
                week.TuesdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColTuesday.Index, i].Value);
                week.WednesdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColWednesday.Index, i].Value);
                week.ThursdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColThrusday.Index, i].Value);
                week.FridayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColFriday.Index, i].Value);
                week.SaturdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColSaturday.Index, i].Value);
                week.SundayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColSunday.Index, i].Value);
                cal.Weeks[i] = week;
            }
            #endregion


            #region Save Season Definition
            cal.Seasons = new Season[grdSeasonDefinitionList.Rows.Count];
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                Season season = new Season();
                season.StartDate = new DateInfo();
                // Convert.ToDateTime parses the "dd-MMM" text with the current culture. Only the
                // day and month are kept, and Year 0 is written for every season.
                season.StartDate.Day = (byte)Convert.ToDateTime(grdSeasonDefinitionList[ColStartDate.Index, i].Value).Day;
                season.StartDate.Month = (byte)Convert.ToDateTime(grdSeasonDefinitionList[ColStartDate.Index, i].Value).Month;
                season.StartDate.Year = (ushort)0;
                season.WeekId = (byte)Convert.ToInt32(grdSeasonDefinitionList[ColWeekID.Index, i].Value);
                cal.Seasons[i] = season;
            }
            #endregion 

            #region Save Special Day Definition
            splDayInfo.SpecialDays = new SpecialDay[grdSpecialDaysList.Rows.Count];
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                SpecialDay splDay = new SpecialDay();
                splDay.Date = new DateInfo();
                splDay.Date.Day = (byte)Convert.ToDateTime(grdSpecialDaysList[ColSpDayDate.Index, i].Value).Day;
                splDay.Date.Month = (byte)Convert.ToDateTime(grdSpecialDaysList[ColSpDayDate.Index, i].Value).Month;
                // A recurring special day is written with Year 0. A one-off day takes its year
                // from the displayed "dd-MMM-yyyy" text.
                if ((bool)grdSpecialDaysList[ColIsReoccurring.Index, i].Value)
                {
                    splDay.Date.Year = (ushort)0;
                }
                else
                    splDay.Date.Year = (ushort)Convert.ToDateTime(grdSpecialDaysList[ColSpDayDate.Index, i].Value).Year;
                splDay.DayId = (byte)Convert.ToInt32(grdSpecialDaysList[ColSpDayID.Index, i].Value);
                splDayInfo.SpecialDays[i] = splDay;
            }
            #endregion
            return true;
            #endregion
        }
        #endregion
        
        #region Navigation buttons
        /// <summary>
        /// Navigation is handed to the shared helper together with this frame's tree node. Next
        /// also passes the frame itself.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
        #endregion

        /// <summary>
        /// Adds one switch to the day being edited. It refuses when the grid already holds
        /// MaxFCSwPerDay rows or when the same "HH:MM" start time is already listed.
        /// </summary>
        private void btnAddDD_Click(object sender, EventArgs e)
        {
            GlobalData data = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (grdDayDefinitionList.Rows.Count == data.MaxFCSwPerDay)
            {
                MessageBox.Show(string.Format("Maximum {0} Entries are allowed.", data.MaxFCSwPerDay), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int i = 0; i < grdDayDefinitionList.Rows.Count; i++)
            {
                // The text is compared as zero-padded "HH:MM", the same form LoadData writes, so
                // "07:30" entered here matches "07:30" loaded from a day.
                if (cmbxStartTimeHH.Text + ":" + cmbxStartTimeMM.Text == grdDayDefinitionList[colStartTime.Index, i].Value.ToString())
                {
                    MessageBox.Show("Entry for selected Start Time already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            
            int rownum = grdDayDefinitionList.Rows.Add();
            grdDayDefinitionList[colStartTime.Index, rownum].Value = cmbxStartTimeHH.Text + ":" + cmbxStartTimeMM.Text;
            grdDayDefinitionList[ColFCEnable.Index, rownum].Value = chkbxFriendlyCredit.Checked;

            #region Sort By Time
            // Because every time is zero-padded, an ascending text sort is also a time sort:
            // "09:30" comes before "10:00".
            grdDayDefinitionList.Sort(colStartTime, ListSortDirection.Ascending);
            #endregion
            // An enabled Save Day button marks the day as unsaved, and SaveConfig refuses until
            // Save Day is pressed.
            btnSaveDay.Enabled = true; 
        }

        /// <summary>
        /// Removes every selected switch row. Index 0 of SelectedRows is taken each time because
        /// that collection shrinks after each removal.
        /// </summary>
        private void btnRemoveDD_Click(object sender, EventArgs e)
        {
            if (grdDayDefinitionList.Rows.Count == 0 || grdDayDefinitionList.SelectedRows == null)
                return;
            int count = grdDayDefinitionList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                grdDayDefinitionList.Rows.Remove(grdDayDefinitionList.SelectedRows[0]);
            }
        }

        /// <summary>
        /// Starts a new day. Clearing the editor and the day-list selection sends the next Save Day
        /// through the "append new day" path, since no row is selected. Add New Day stays disabled
        /// until the day is saved.
        /// </summary>
        private void btnAddNewDay_Click(object sender, EventArgs e)
        {
            btnAddDD.Enabled = false;
            GlobalData data = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // When the MaxFCDayProfile limit is reached, Add stays disabled and Save is turned
            // off.
            if (grdDayList.Rows.Count >= data.MaxFCDayProfile)
            {
                MessageBox.Show(string.Format("Maximum {0} FC Day definitions are allowed.", data.MaxFCDayProfile), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnSaveDay.Enabled= false;
                return;
            }
            
            ClearDDGrid();
            grdDayList.ClearSelection();
            btnAddNewDay.Enabled = false;
            btnAddDD.Enabled = true;

        }

        /// <summary>
        /// Removes the selected day and renumbers the others. Removal is refused while any week or
        /// special day exists, because those rows hold day numbers that the renumbering would
        /// shift.
        /// </summary>
        private void btnRemoveDay_Click(object sender, EventArgs e)
        {
            btnAddNewDay.Enabled= true;
            if (grdDayList.Rows.Count == 0)
                return;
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
            // The list entry is removed first, while SelectedRows[0].Index still gives the
            // position of the row being removed.
            mFCDayDefdic.RemoveAt(grdDayList.SelectedRows[0].Index);
            grdDayList.Rows.Remove(grdDayList.SelectedRows[0]);

            #region Renaming ItemNames
            // Renumbers the remaining days to 1..N in both the row names and the DayIDs. For
            // example, removing Day2 out of three leaves the former Day3 named "Day2" with DayID
            // 2.
            for (int idx = 0; idx < grdDayList.Rows.Count; idx++)
            {
                grdDayList[ColDayName.Index, idx].Value = "Day" + (idx + 1).ToString();
                mFCDayDefdic[idx].DayID = idx + 1;
            } 
            #endregion

            grdDayList.ClearSelection();
            if (grdDayList.Rows.Count != 0)
            {
                // Selects the new last row and calls the click handler directly, so that day's
                // switches load into the editor and its buttons are enabled.
                grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
                DataGridViewCellEventArgs dataGridView = new DataGridViewCellEventArgs(0,grdDayList.Rows.Count-1);
                grdDayList_CellClick(sender,dataGridView);
            }
            else
            {
                // With no days left, the editor buttons go back to their starting state.
                btnAddDD.Enabled = false;
                btnSaveDay.Enabled = false;
                if(!GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey].IsOperationTypeLoad)
                    btnRemoveDay.Enabled = false;
            }
        }

        /// <summary>
        /// Commits the switch grid as a day. Every day must contain a switch starting at "00:00".
        /// If a day row is selected, that day is replaced in place; otherwise a new day is
        /// appended.
        /// </summary>
        private void btnSaveDay_Click(object sender, EventArgs e)
        {
            bool containsZeroTimeEntry = false;
            for (int i = 0; i < grdDayDefinitionList.Rows.Count; i++)
            {
                if (grdDayDefinitionList[colStartTime.Index, i].Value.ToString() == "00:00")
                    containsZeroTimeEntry = true;
            }
            if (!containsZeroTimeEntry)
            {
                MessageBox.Show("One Entry for Start Time 00:00 must exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FCDayDefinition dayDefinition = SaveDayDefinition();
            if (dayDefinition == null)
                return;
          
            if (grdDayList.SelectedRows.Count != 0)
            {
                // Replaces the entry at the selected row's index. The row's name is not changed.
                mFCDayDefdic[grdDayList.SelectedRows[0].Index] = dayDefinition;
                grdDayList.ClearSelection();
                grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
                ClearDDGrid();
                MessageBox.Show("FC Day definition updated successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btnSaveDay.Enabled = false;
                btnAddDD.Enabled = false;
                return;
            }

            //Validate
            GlobalData data = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Appending is refused when the list is already at MaxFCDayProfile.
            if (grdDayList.Rows.Count == data.MaxFCDayProfile)
            {
                MessageBox.Show(string.Format("Maximum {0} FC Day definitions are allowed.", data.MaxFCDayProfile), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A new day is named after its position, so with three days it becomes "Day4". This
            // matches the DayID given by SaveDayDefinition when no row is selected.
            string dayName = "Day" + (grdDayList.Rows.Count + 1) + "";
            grdDayList.Rows.Add(new object[] { dayName });
            mFCDayDefdic.Add(dayDefinition);
            //FC day added
            
            grdDayList.ClearSelection();
            ClearDDGrid();
            btnAddNewDay.Enabled = true;
            btnAddDD.Enabled = false;
            btnRemoveDay.Enabled = true;
            btnSaveDay.Enabled = false;
        }

        /// <summary>
        /// Builds a day from the switch grid. DayID is the selected row's position plus one, or the
        /// row count plus one when nothing is selected. Each "HH:MM" cell is split at ':' into hour
        /// and minute bytes.
        /// </summary>
        private FCDayDefinition SaveDayDefinition()
        {
            FCDayDefinition data = new FCDayDefinition();
            List<FCDaySwitch> details = new List<FCDaySwitch>();
            if (grdDayList.SelectedRows != null && grdDayList.SelectedRows.Count > 0)
                data.DayID = grdDayList.SelectedRows[0].Index + 1;
            else
                data.DayID = grdDayList.Rows.Count + 1;

            for (int i = 0; i < grdDayDefinitionList.Rows.Count; i++)
            {
                FCDaySwitch daydetails = new FCDaySwitch();
                daydetails.Starttime = new TimeInfo();
                string[] strtime = grdDayDefinitionList[colStartTime.Index, i].Value.ToString().Split(':');
                daydetails.Starttime.Hour = (byte)Convert.ToInt32(strtime[0]);
                daydetails.Starttime.Minute = (byte)Convert.ToInt32(strtime[1]);
                daydetails.EnableFC = (bool)grdDayDefinitionList[ColFCEnable.Index, i].Value;
                details.Add(daydetails);
            }
            data.DayDetails = details;
            return data;
        }

        /// <summary>
        /// Shows a day's switches in the editor, replacing what was there. Times are written
        /// zero-padded to two digits, such as "07:05".
        /// </summary>
        public void LoadData(FCDayDefinition data)
        {
            try
            {
                ClearDDGrid();
                for (int i = 0; i <data.DayDetails.Count; i++)
                {
                    int rownum = grdDayDefinitionList.Rows.Add();
                    grdDayDefinitionList[colStartTime.Index, rownum].Value = data.DayDetails[i].Starttime.Hour.ToString("D2") + ":" + data.DayDetails[i].Starttime.Minute.ToString("D2");
                    grdDayDefinitionList[ColFCEnable.Index, rownum].Value = data.DayDetails[i].EnableFC;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("FC CALENDAR : LOAD DATA : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Resets the start-time pickers to "00":"00" and empties the switch grid. It does not
        /// touch mFCDayDefdic.
        /// </summary>
        public void ClearDDGrid()
        {
            cmbxStartTimeHH.SelectedIndex = 0;
            cmbxStartTimeMM.SelectedIndex = 0;
            grdDayDefinitionList.Rows.Clear();
        }

        /// <summary>
        /// Editable form of one day: its 1-based id and its list of switches.
        /// </summary>
        public class FCDayDefinition
        {
            public int DayID
            {
                get;
                set;
            }
            public List<FCDaySwitch> DayDetails
            {
                get;
                set;
            }
        }

        /// <summary>
        /// One switch in a day: the start time and whether friendly credit is on from that time.
        /// </summary>
        public class FCDaySwitch
        {
            public TimeInfo Starttime
            {
                get;
                set;
            }
            public bool EnableFC
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Loads the clicked day into the editor. Header clicks have RowIndex -1 and are ignored.
        /// Because Save Day becomes enabled, SaveConfig refuses until the day is saved again.
        /// </summary>
        private void grdDayList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            FCDayDefinition dayDef = mFCDayDefdic[e.RowIndex];
            LoadData(dayDef);
            btnAddNewDay.Enabled = true;
            btnAddDD.Enabled = true;
            btnRemoveDay.Enabled = true;
            btnSaveDay.Enabled = true;
        }

        /// <summary>
        /// Adds a week from the seven day combos. The cells hold the combo text, such as "2". It
        /// refuses when MaxFCWeek is reached or when no day exists.
        /// </summary>
        private void btnAddWeek_Click(object sender, EventArgs e)
        {
            GlobalData data = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (grdWeekDefinitionList.Rows.Count == data.MaxFCWeek)
            {
                MessageBox.Show(string.Format("Maximum {0} Week definitions are allowed.", data.MaxFCWeek), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (grdDayList.Rows.Count == 0)
            {
                MessageBox.Show(string.Format("Please define FC Day definition for FC Weeks."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int rownum = grdWeekDefinitionList.Rows.Add();
            grdWeekDefinitionList[ColMonday.Index, rownum].Value = cmbxmonday.Text;
            grdWeekDefinitionList[ColTuesday.Index, rownum].Value = cmbxtuesday.Text;
            grdWeekDefinitionList[ColWednesday.Index, rownum].Value = cmbxwednesday.Text;
            grdWeekDefinitionList[ColThrusday.Index, rownum].Value = cmbxthrusday.Text;
            grdWeekDefinitionList[ColFriday.Index, rownum].Value = cmbxfriday.Text;
            grdWeekDefinitionList[ColSaturday.Index, rownum].Value = cmbxsaturday.Text;
            grdWeekDefinitionList[ColSunday.Index, rownum].Value = cmbxsunday.Text;
            // Week numbers are reassigned 1..N after each add, so a week's number is always its
            // row position.
            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                grdWeekDefinitionList[ColWeekNo.Index, i].Value = i + 1;
            }
        }

        /// <summary>
        /// Removes the selected weeks and renumbers the rest. Removal is refused while any season
        /// exists, because seasons hold week numbers that the renumbering would shift.
        /// </summary>
        private void btnRemoveWeek_Click(object sender, EventArgs e)
        {
            if (grdWeekDefinitionList.Rows.Count == 0 || grdWeekDefinitionList.SelectedRows == null)
                return;
            if (grdSeasonDefinitionList.Rows.Count != 0)
            {
                MessageBox.Show(string.Format("Please remove Season definition to remove Week definition."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int count = grdWeekDefinitionList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                
                grdWeekDefinitionList.Rows.Remove(grdWeekDefinitionList.SelectedRows[0]);
            }
            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                grdWeekDefinitionList[ColWeekNo.Index, i].Value = i + 1;
            } 
        }

        /// <summary>
        /// Adds a season from the start-date picker and the chosen week. It refuses when
        /// MaxFCSeason is reached, when no week exists, for the text "29-Feb", or when the same
        /// "dd-MMM" text is already listed.
        /// </summary>
        private void btnAddSeason_Click(object sender, EventArgs e)
        {
            GlobalData data = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (grdSeasonDefinitionList.Rows.Count == data.MaxFCSeason)
            {
                MessageBox.Show(string.Format("Maximum {0} Season definitions are allowed.", data.MaxFCSeason), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (grdWeekDefinitionList.Rows.Count == 0)
            {
                MessageBox.Show(string.Format("Please define FC Week definition for FC Seasons."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dttmepckrSeasonStrtDte.Text == "29-Feb")
            {
                MessageBox.Show(string.Format("Cannot add 29-Feb as Season Start Date."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                if (dttmepckrSeasonStrtDte.Text == grdSeasonDefinitionList[ColStartDate.Index, i].Value.ToString())
                {
                    MessageBox.Show("Entry for selected season start date already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            int rownum = grdSeasonDefinitionList.Rows.Add();
            grdSeasonDefinitionList[ColStartDate.Index, rownum].Value = dttmepckrSeasonStrtDte.Text;
            // The hidden sort key uses year 2000 so that only month and day decide the order.
            grdSeasonDefinitionList[StartDateValue.Index, rownum].Value = new DateTime(2000, dttmepckrSeasonStrtDte.Value.Month, dttmepckrSeasonStrtDte.Value.Day);
            grdSeasonDefinitionList[ColWeekID.Index, rownum].Value = cmbxWeekID.Text;
            // After sorting, seasons are renumbered by position. For example, adding 01-Jan after
            // 15-Mar puts 01-Jan first as season 1.
            grdSeasonDefinitionList.Sort(StartDateValue, ListSortDirection.Ascending);
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                grdSeasonDefinitionList[ColSeasonNo.Index, i].Value = i + 1;
            }
        }

        private void btnRemoveSeason_Click(object sender, EventArgs e)
        {
            if (grdSeasonDefinitionList.Rows.Count == 0 || grdSeasonDefinitionList.SelectedRows == null)
                return;
            int count = grdSeasonDefinitionList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                grdSeasonDefinitionList.Rows.Remove(grdSeasonDefinitionList.SelectedRows[0]);
            }
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                grdSeasonDefinitionList[ColSeasonNo.Index, i].Value = i + 1;
            } 
        }

        /// <summary>
        /// Adds a special day. It checks the MaxFCSpDates limit, that at least one day exists, and
        /// then duplicates, before inserting the row sorted by date.
        /// </summary>
        private void btnAddTOUSpDs_Click(object sender, EventArgs e)
        {
            GlobalData data = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (grdSpecialDaysList.Rows.Count == data.MaxFCSpDates)
            {
                MessageBox.Show(string.Format("Maximum {0} Special Day definitions are allowed.", data.MaxFCSpDates), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (grdDayList.Rows.Count == 0)
            {
                MessageBox.Show(string.Format("Please define FC Day definition for FC Special Dates."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (dtTmePckrSpecialDayDate.Text == "29-Feb")
            {
                MessageBox.Show(string.Format("Cannot add 29-Feb as Recurring Special Date."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                // The displayed texts are compared both ways with Contains. A recurring "05-Mar"
                // and a one-off "05-Mar-2021" therefore count as the same date, and the second one
                // is rejected.
                if ((grdSpecialDaysList[ColSpDayDate.Index, i].Value.ToString().Contains(dtTmePckrSpecialDayDate.Text))
                    || (dtTmePckrSpecialDayDate.Text.Contains(grdSpecialDaysList[ColSpDayDate.Index, i].Value.ToString())))
                {
                    MessageBox.Show("Special Day List already contains date " + dtTmePckrSpecialDayDate.Text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // A recurring date is moved to year 2000, the same key used for recurring rows, before
            // it is compared with the hidden DateTime of each row.
            DateTime date = dtTmePckrSpecialDayDate.Value;
            if (chkbxisreoccurring.Checked)
                date = new DateTime(2000, date.Month, date.Day);
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                DateTime gridddate = (DateTime)(grdSpecialDaysList[ColSPdateValue.Index, i].Value);
                if (date.Date == gridddate.Date)
                {
                    MessageBox.Show("Entry for selected Special Day date already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            int rownum = grdSpecialDaysList.Rows.Add();
            grdSpecialDaysList[ColIsReoccurring.Index, rownum].Value = chkbxisreoccurring.Checked;
            grdSpecialDaysList[ColSpDayDate.Index, rownum].Value = dtTmePckrSpecialDayDate.Text;
            // The hidden value uses year 2000 for a recurring day and the full picked date for a
            // one-off day. The sort below orders by that value, so recurring days come before
            // one-off days from later years.
            if (chkbxisreoccurring.Checked)
                grdSpecialDaysList[ColSPdateValue.Index, rownum].Value = new DateTime(2000, dtTmePckrSpecialDayDate.Value.Month, dtTmePckrSpecialDayDate.Value.Day);
            else
                grdSpecialDaysList[ColSPdateValue.Index, rownum].Value = dtTmePckrSpecialDayDate.Value;
            grdSpecialDaysList[ColSpDayID.Index, rownum].Value = cmbxDayIDReference.Text;
            grdSpecialDaysList.Sort(ColSPdateValue, ListSortDirection.Ascending);
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                grdSpecialDaysList[ColSpDayNo.Index, i].Value = i + 1;
            }
        }

        private void btnRemoveTOUSpDs_Click(object sender, EventArgs e)
        {
            if (grdSpecialDaysList.Rows.Count == 0 || grdSpecialDaysList.SelectedRows == null)
                return;
            int count = grdSpecialDaysList.SelectedRows.Count;
            for (int i = 0; i < count; i++)
            {
                grdSpecialDaysList.Rows.Remove(grdSpecialDaysList.SelectedRows[0]);
            }
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                grdSpecialDaysList[ColSpDayNo.Index, i].Value = i + 1;
            }
        }

        /// <summary>
        /// Switches the picker between "dd-MMM" for recurring days and "dd-MMM-yyyy" for one-off
        /// days. The displayed text written by Add follows this format.
        /// </summary>
        private void chkbxisreoccurring_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxisreoccurring.Checked)
                dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM";
            else
                dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM-yyyy";
        }

        /// <summary>
        /// Keys 38 and 40 are the Keys.Up and Keys.Down values. This runs before the grid moves its
        /// current cell, so it loads the day the selection is about to reach. At the first or last
        /// row it reloads the current day.
        /// </summary>
        private void grdDayList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == 38 || e.KeyValue == 40)
            {
                FCDayDefinition dayDef = new FCDayDefinition();
                if (grdDayList.CurrentCell == null || grdDayList.CurrentCell.RowIndex < 0)
                    return;
                if (e.KeyValue == 40)
                {
                    if (grdDayList.CurrentCell.RowIndex < grdDayList.Rows.Count - 1)
                        dayDef = mFCDayDefdic[grdDayList.CurrentCell.RowIndex + 1];
                    else
                        dayDef = mFCDayDefdic[grdDayList.CurrentCell.RowIndex];
                }
                else if (e.KeyValue == 38)
                {
                    if (grdDayList.CurrentCell.RowIndex > 0)
                        dayDef = mFCDayDefdic[grdDayList.CurrentCell.RowIndex - 1];
                    else
                        dayDef = mFCDayDefdic[grdDayList.CurrentCell.RowIndex];
                }
                LoadData(dayDef);
                btnAddNewDay.Enabled = true;
                btnAddDD.Enabled = true;
                btnRemoveDay.Enabled = true;
                btnSaveDay.Enabled = true;
            }
        }

        /// <summary>
        /// Return, Tab, PageDown (Keys.Next) and PageUp (Keys.Prior) are suppressed, so the current
        /// row changes only by click or by the arrow keys, which reload the editor.
        /// </summary>
        private void grdDayList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
                e.SuppressKeyPress = true;
        }
    }
}
