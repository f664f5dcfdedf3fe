/*
 * Edits the TOU calendar of a meter configuration through four tabs: day profiles made of switch
 * times and tier indices, weeks that map each weekday to a day id, seasons that pick a week from a
 * start date, and special dates that pick a day id. LoadConfig fills the grids from a
 * MeterConfiguration, the button handlers edit them, and SaveConfig writes the day list, week,
 * season and special-day grids back into the configuration. Saved day profiles live in mDayDefdic
 * under the name shown in grdDayList, so that grid and the dictionary change together. Tariff
 * type, tier labels and list limits come from the shared GlobalData entry under
 * GlobalDataInfo.ProductInfoKey, and LoadConfig and the editor index into tier pickers that the
 * Load handler fills.
 */
using System;
using System.Collections.Generic;
using NorriLiaMeters.Classes;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;

namespace NorriLiaMeters.Frames.Configuration
{
    /// <summary>
    /// Takes part in configuration navigation through IGbsmMeterConfigFrame; nextBtn_Click passes
    /// this frame to NavigationOfFrames as that interface.
    /// </summary>
    public class CalenderDefinitionsFrame : JalnoDor.BaseConfigFrame, IGbsmMeterConfigFrame
    {
        /// <summary>
        /// Read from MeterTariffframe.PanelMeter in the constructor.
        /// </summary>
        private PanelMeter _panelMeter;
        private Config_MeterTariffFrame _metertariffframe;       
        private MainFrame _mainFrame;
        /// <summary>
        /// Created in PopulalteControls, where it supplies the list of supported time references.
        /// </summary>
        NorriLiaMeters.Common.DataOperation.DataFilter ObjDataFilter;
        /// <summary>
        /// Holds the supported time references that cmbxCalTimeRef is bound to; the list order is
        /// the picker order, and Clear selects item 0 of it.
        /// </summary>
        private List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.TimeReferenceEnum> tmereflist;
        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private TabControl tabCntrlCalDefinitions;
        private TabPage tabPageDaydefinition;
        private TabPage tabPageWeekDefinition;
        private ComboBox cmbxsunday;
        private Label lblSunday;
        private ComboBox cmbxsaturday;
        private ComboBox cmbxfriday;
        private ComboBox cmbxthrusday;
        private ComboBox cmbxwednesday;
        private ComboBox cmbxtuesday;
        private ComboBox cmbxmonday;
        private Label lblSaturday;
        private Label lblFriday;
        private Label lblThrusday;
        private Label lblWednesday;
        private Label lblTuesday;
        private Label lblMonday;
        private TabPage tabPageSeasonDefinition;
        private ComboBox cmbxWeekID;
        private Label lblWeekID;
        private Label lblSeasonStartDate;
        private GroupBox grpbxDayDefinitionList;
        private GroupBox grpbxDayDefinition;
        private Button btnRemoveDD;
        private Button btnAddDD;
        private ComboBox cmbxExpTierDD;
        private Label lblExpTierDD;
        private ComboBox cmbxImpTierDD;
        private Label lblImpTierDD;
        private Label lblStartTimeDD;
        private GroupBox grpbxTOUCalender;
        private Label lblCalTmeRefMsg;
        private TextBox txtbxCalName;
        private ComboBox cmbxCalTimeRef;
        private Label lblCalName;
        private Label lblCalTimeRef;
        private DateTimePicker dttmepckrSeasonStrtDte;
        /// <summary>
        /// Editor grid for the day being built: one row per switch with "HH:MM" text, tier labels
        /// and hidden tier positions, kept sorted by start time.
        /// </summary>
        private DataGridView grdDayDefinitionList;
        private Button nextBtn;
        private Button previousBtn;
        private GroupBox grpbxWeekDefinitionList;
        /// <summary>
        /// One row per week: Week No followed by the seven day ids, Monday first.
        /// </summary>
        private DataGridView grdWeekDefinitionList;
        private Button btnAddWeek;
        private Button btnRemoveWeek;
        private GroupBox grpbxDayList;
        private Button btnSaveDay;
        private Button btnRemoveDay;
        private Button btnAddNewDay;
        /// <summary>
        /// One row per saved day; its single visible cell holds the mDayDefdic key, such as "Day3".
        /// </summary>
        private DataGridView grdDayList;
        private Button btnAddSeason;
        private GroupBox grpbxSeasonDefinitionList;
        private Button btnRemoveSeason;
        /// <summary>
        /// One row per season: Season No, "dd-MMM" start text and the Week ID it uses.
        /// </summary>
        private DataGridView grdSeasonDefinitionList;
        private DataGridViewTextBoxColumn ColDayName;
        private DataGridViewTextBoxColumn ColWeekNo;
        private DataGridViewTextBoxColumn ColMonday;
        private DataGridViewTextBoxColumn ColTuesday;
        private DataGridViewTextBoxColumn ColWednesday;
        private DataGridViewTextBoxColumn ColThrusday;
        private DataGridViewTextBoxColumn ColFriday;
        private DataGridViewTextBoxColumn ColSaturday;
        private DataGridViewTextBoxColumn ColSunday;
        private DataGridViewTextBoxColumn ColSeasonNo;
        private DataGridViewTextBoxColumn ColStartDate;
        private DataGridViewTextBoxColumn ColWeekID;
        /// <summary>
        /// Minute picker with only "00" and "30", so every switch added in the editor starts on a
        /// half hour.
        /// </summary>
        private ComboBox cmbxStartTimeMM;
        /// <summary>
        /// Hour picker with "00" to "23"; its text is joined with the minute text as "HH:MM".
        /// </summary>
        private ComboBox cmbxStartTimeHH;
        private TabPage tabPageSpDaysDefinition;
        private Button btnRemoveTOUSpDs;
        private DateTimePicker dtTmePckrSpecialDayDate;
        private Button btnAddTOUSpDs;
        private Label lblDayIDReference;
        private Label lblSpecialDayDate;
        private GroupBox grpbxTOUSpacialDaysList;
        private ComboBox cmbxDayIDReference;
        private DataGridViewTextBoxColumn ColDayID;
        private DataGridViewTextBoxColumn colStartTime;
        private DataGridViewTextBoxColumn colImportTier;
        private DataGridViewTextBoxColumn colExportTier;
        /// <summary>
        /// Hidden column holding the import tier's position in cmbxImpTierDD; SaveDayDefinition
        /// reads it back as the tier index.
        /// </summary>
        private DataGridViewTextBoxColumn ColImportIndex;
        /// <summary>
        /// Hidden column holding the export tier's position in cmbxExpTierDD, read back the same
        /// way as the import index.
        /// </summary>
        private DataGridViewTextBoxColumn ColExportIndex;
        /// <summary>
        /// One row per special day: Day No, "dd-MMM" date text and the day id it uses.
        /// </summary>
        private DataGridView grdSpecialDaysList;
        private DataGridViewTextBoxColumn ColSpDayNo;
        private DataGridViewTextBoxColumn ColSpDayDate;
        private DataGridViewTextBoxColumn ColSpDayID;
        /// <summary>
        /// Holds each saved day profile, keyed by its Day List name ("Day1", "Day2", …). SaveConfig
        /// and the row-click handlers look up profiles through the name shown in grdDayList, so the
        /// name format must stay the same wherever it is built.
        /// </summary>
        private Dictionary<string, DayDefinition> mDayDefdic = new Dictionary<string, DayDefinition>();

        /// <summary>
        /// Grids start empty; rows come from LoadConfig or from the Add and Save buttons.
        /// </summary>
        public CalenderDefinitionsFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;           
            // Must come before PopulalteControls, which sets DataSource and selections on combo
            // boxes created here.
            InitializeComponent();

            PopulalteControls();
        }

       
        /// <summary>
        /// Populates the controls.
        /// </summary>
        private void PopulalteControls()
        {
            
            // A new DataFilter provides the supported time references, which are placed in a new
            // list held by tmereflist.
            ObjDataFilter = new NorriLiaMeters.Common.DataOperation.DataFilter();
            //Populate Time Reference List
            tmereflist = new List<NorriLiaMeters.Common.DataOperation.GBSMMasterData.TimeReferenceEnum>(ObjDataFilter.GetGBSMTimeRefSupported());
            
            // Because ValueMember is "TimeRefId", SelectedValue reads and writes the numeric id.
            // LoadConfig and SaveConfig convert between that id and ZbTimeReference through int.
            cmbxCalTimeRef.DataSource = tmereflist;
            // DisplayMember sets the text shown for each time reference item.
            cmbxCalTimeRef.DisplayMember = "TimeReference";
            cmbxCalTimeRef.ValueMember = "TimeRefId";
            
            cmbxStartTimeHH.SelectedIndex = 0;
            
            // Index 0 gives "00" hours and index 1 gives "30" minutes, so a new switch defaults to
            // 00:30. ClearDDGrid applies the same defaults.
            cmbxStartTimeMM.SelectedIndex = 1;
           
        }    
    
        /// <summary>
        /// Shows the import and/or export tier pickers only for the sides the tariff type charges
        /// on. Import is used by generator and consumer tariffs, export by producer and consumer
        /// tariffs. Tier labels are added in index order, so item i is the label for tier index i.
        /// LoadConfig and SaveDayDefinition depend on that order.
        /// </summary>
        private void CalenderDefinitionsFrame_Load(object sender, EventArgs e)
        {
            // The shared product entry supplies the tariff type, the import and export charging
            // schemes, tier counts and tier labels read below.
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
            {
                // A charging scheme of None leaves the import label, picker and grid column
                // hidden.
                if (objdata.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType != NorriLia.Interpretation.ZSep.ZbChargingSchemeType.None)
                {
                    // A charged side with no tier labels stops setup here. If import stops, the
                    // export pickers are never filled either.
                    if (objdata.MeterConfig.TariffSection.ImportTariffScheme.TierCount == 0)
                    {
                        MessageBox.Show(@String.Format("Please define Import Tier Label to configure Calendar Definitions"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        lblImpTierDD.Visible = true;
                        cmbxImpTierDD.Visible = true;
                        // The tier columns are hidden by the designer and shown here by column
                        // name only for the sides in use.
                        grdDayDefinitionList.Columns["colImportTier"].Visible = true;
                        for (int i = 0; i < objdata.MeterConfig.TariffSection.ImportTariffScheme.TierCount; i++)
                        {
                            // Reads labels 0 to TierCount - 1, so ImportTierLabels.TierLabels must
                            // hold at least TierCount entries.
                            cmbxImpTierDD.Items.Add(objdata.MeterConfig.TariffSection.ImportTierLabels.TierLabels[i]);
                        }
                        if (cmbxImpTierDD.Items != null)
                        {
                            // Selecting the first tier means an Add without touching the picker
                            // stores tier position 0.
                            cmbxImpTierDD.SelectedIndex = 0;
                        }
                    }
                }
            }
            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
            {
                // Export setup mirrors import: None keeps the export label, picker and grid column
                // hidden.
                if (objdata.MeterConfig.TariffSection.ExportTariffScheme.ChargingSchemeType != NorriLia.Interpretation.ZSep.ZbChargingSchemeType.None)
                {
                    if (objdata.MeterConfig.TariffSection.ExportTariffScheme.TierCount == 0)
                    {
                        MessageBox.Show(@String.Format("Please define Export Tier Label to configure Calendar Definitions"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        lblExpTierDD.Visible = true;
                        cmbxExpTierDD.Visible = true;
                        grdDayDefinitionList.Columns["colExportTier"].Visible = true;
                        for (int i = 0; i < objdata.MeterConfig.TariffSection.ExportTariffScheme.TierCount; i++)
                        {
                            // Export labels are added in index order too, so picker item i is
                            // export tier i.
                            cmbxExpTierDD.Items.Add(objdata.MeterConfig.TariffSection.ExportTierLabels.TierLabels[i]);
                        }
                        if (cmbxExpTierDD.Items != null)
                        {
                            // Picks the first export tier as the default for new switches.
                            cmbxExpTierDD.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The weekday pickers and the special-day picker offer day ids 1..N, one per Day List row.
        /// The Week ID picker offers 1..M, one per week row. They are rebuilt on every tab switch
        /// so days or weeks added since the last switch appear.
        /// </summary>
        private void tabCntrlCalDefinitions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items leaves each picker with no selection, so earlier choices are
            // dropped on every tab switch.
            cmbxmonday.Items.Clear();
            cmbxtuesday.Items.Clear();
            cmbxwednesday.Items.Clear();
            cmbxthrusday.Items.Clear();
            cmbxfriday.Items.Clear();
            cmbxsaturday.Items.Clear();
            cmbxsunday.Items.Clear();
            cmbxWeekID.Items.Clear();
            
            cmbxDayIDReference.Items.Clear();
            // Driven by grdDayList's row count: with three saved days, every weekday picker and
            // the special-day picker offer 1, 2 and 3.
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
            // Driven by the week grid's row count, which equals the highest Week No because weeks
            // are renumbered from 1 after each change.
            for (int i = 1; i <= grdWeekDefinitionList.Rows.Count; i++)
            {
                cmbxWeekID.Items.Add(i);
            }
           
        }

        /// <summary>
        /// Resets only the calendar name and the first time reference; grid rows and mDayDefdic
        /// keep their contents.
        /// </summary>
        public void Clear()
        {
            txtbxCalName.Text = String.Empty;
            cmbxCalTimeRef.SelectedIndex = 0;        
        }

       
       /// <summary>
        /// Method to Load Calendar Information from Config Object.
       /// </summary>
       /// <param name="config">Meter Configuration from .gbsm59 file</param>
        public void LoadConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config)
        {
            // An exception anywhere below is caught at the end and shown in a message box; rows
            // added before it stay in the grids.
            try
            {
                // With no configuration or no tariff section, the header fields are reset and no
                // grid is filled.
                if ((config == null) || (config.TariffSection == null))
                {
                    Clear();
                    return;
                }

                 NorriLia.Interpretation.ZSep.Calendar tempcalInfo = config.TariffSection.TouCalendar;
                NorriLia.Interpretation.ZSep.TouDaysInformation tempDayinfo = config.TariffSection.TouDays;
                //String representation of date
                String dateformatstring = "dd-MMM";

                // The name goes into a text box limited to 11 characters by the designer.
                txtbxCalName.Text = tempcalInfo.CalendarName.ToString();
                // Cast to int so it matches the TimeRefId values bound as ValueMember.
                cmbxCalTimeRef.SelectedValue = (int)tempcalInfo.TimeReference;
               
                #region Tou Day Definition

                //-------------Day Definition-------------

                if (config.TariffSection.TouDays != null)
                {
                    // Days are sorted by id and named "Day" + id, so the dictionary key matches
                    // the one btnSaveDay_Click would give the same row. For example, ids 1,2,3
                    // give rows "Day1","Day2","Day3".
                    foreach (var d in config.TariffSection.TouDays.TouDays.OrderBy(f => f.DayId).ToArray())
                    {
                         // Each configuration day becomes both a DayDefinition in mDayDefdic and a
                         // row in grdDayList.
                         DayDefinition day = new DayDefinition();
                        List<DaySwitch> dayswitchlist = new List<DaySwitch>();
                        String dayName = "Day" + d.DayId;

                        // Add row to Day list.
                        int newindex = grdDayList.Rows.Add();
                        // The name goes into the one visible column; SaveConfig and the click
                        // handlers use it as the dictionary key.
                        grdDayList[ColDayName.Index, newindex].Value = dayName;
                        // The configuration's id is kept as DayID and is what SaveConfig writes
                        // back for this day.
                        day.DayID = d.DayId;
                        //Add entries to day defn grid
                        GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                        // Switches are taken in configuration order, not sorted; LoadData later
                        // shows them in this order.
                        for (int i = 0; i < d.TouSwitches.Count(); i++)
                        {
                           DaySwitch time = new DaySwitch();
                            time.starttime = new NorriLia.Interpretation.ZSep.TimeInfo();
                            // The start time is taken from the configuration switch, replacing the
                            // TimeInfo created on the line above.
                            time.starttime = d.TouSwitches[i].StartTime;

                            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                            {
                                // The stored tier index is used as a position in the tier picker.
                                // This relies on the Load handler having filled the picker in
                                // label order, and on the index being below the tier count.
                                time.impTierLabel = cmbxImpTierDD.Items[d.TouSwitches[i].ImportTierIndex].ToString();
                                // The index is kept next to its label so SaveConfig writes the
                                // same number back without looking the label up.
                                time.impTierIndex = d.TouSwitches[i].ImportTierIndex;
                            }
                            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                            {
                                // Export tiers are looked up the same way, as positions in
                                // cmbxExpTierDD.
                                time.expTierLabel = cmbxExpTierDD.Items[d.TouSwitches[i].ExportTierIndex].ToString();
                                time.expTierIndex = d.TouSwitches[i].ExportTierIndex;
                            }
                            dayswitchlist.Add(time);

                        }
                        // The collected switches become the day's details in configuration order.
                        day.DayDetails = dayswitchlist;
                        // day was created just above, so this check always passes. A duplicate day
                        // id would give a duplicate key and throw.
                        if (day != null)
                            mDayDefdic.Add(dayName, day);
                    }

                    // Selects the last day and empties the editor, matching the state after saving
                    // a new day.
                    grdDayList.ClearSelection();
                    // Rows.Count - 1 relies on the configuration holding at least one day.
                    grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
                    ClearDDGrid();

                    
                }
                #endregion Tou Day Definition

                #region Tou Week Definition

                 //-----------Week definition-------------------
                if (config.TariffSection.TouCalendar.Weeks != null)
                {
                    // Weeks are sorted by WeekId; Week No shows the stored id until the next week
                    // add or remove renumbers the rows from 1.
                    foreach (var w in config.TariffSection.TouCalendar.Weeks.OrderBy(f => f.WeekId).ToArray())
                    {
                        int rowIndex = grdWeekDefinitionList.Rows.Add();
                        // Cells receive numbers here, while btnAddWeek stores picker text;
                        // SaveConfig's Convert.ToInt32 accepts both, for example 3 or "3".
                        grdWeekDefinitionList[ColWeekNo.Index, rowIndex].Value = w.WeekId;
                        grdWeekDefinitionList[ColMonday.Index, rowIndex].Value = w.MondayId;
                        grdWeekDefinitionList[ColTuesday.Index, rowIndex].Value = w.TuesdayId;
                        grdWeekDefinitionList[ColWednesday.Index, rowIndex].Value = w.WednesdayId;
                        grdWeekDefinitionList[ColThrusday.Index, rowIndex].Value = w.ThursdayId;
                        grdWeekDefinitionList[ColFriday.Index, rowIndex].Value = w.FridayId;
                        grdWeekDefinitionList[ColSaturday.Index, rowIndex].Value = w.SaturdayId;
                        grdWeekDefinitionList[ColSunday.Index, rowIndex].Value = w.SundayId;
                    }
                }
                #endregion Tou Week Definition

                #region Tou Season Definition

                //------- SeasonDefinition---------
                if (config.TariffSection.TouCalendar.Seasons != null)
                {
                    // Seasons keep their configuration order and are not sorted by date.
                    foreach (var s in config.TariffSection.TouCalendar.Seasons.ToArray())
                    {
                        int rowIndex = grdSeasonDefinitionList.Rows.Add();
                        // Season No is the row position, not a value read from the configuration.
                        grdSeasonDefinitionList[ColSeasonNo.Index, rowIndex].Value = rowIndex + 1; 
                        // The week id is stored as a number; seasons added in the UI store the
                        // picker text instead.
                        grdSeasonDefinitionList[ColWeekID.Index, rowIndex].Value = s.WeekId;
                        // Only year, month and day are used, to build a DateTime that can be
                        // formatted.
                        DateTime dt = new DateTime(s.StartDate.Year, s.StartDate.Month, s.StartDate.Day);
                        // Shown as "dd-MMM", for example 5 March becomes "05-Mar". SaveConfig
                        // parses this text back, and that text carries no year.
                        grdSeasonDefinitionList[ColStartDate.Index, rowIndex].Value = dt.ToString(dateformatstring);
                       }
                }
                #endregion Tou Season Definition

                #region Tou Special Days

               // //-----------Special Day Definition-------------------

                if (config.TouSpeicalDaySection.SpecialDays.SpecialDays != null)
                {
                    // Special days are listed in date order on load. Rows added later in the UI
                    // are appended without sorting.
                    foreach (var sp in config.TouSpeicalDaySection.SpecialDays.SpecialDays.OrderBy(f => f.Date.Year).ThenBy(f => f.Date.Month).ThenBy(f => f.Date.Day).ToArray())
                    {
                        int rowIndex = grdSpecialDaysList.Rows.Add();
                        // Day No is the row position, the same numbering the add and remove
                        // handlers apply.
                        grdSpecialDaysList[ColSpDayNo.Index, rowIndex].Value = rowIndex+1;
                        // The day id is shown as stored, not checked against the Day List.
                        grdSpecialDaysList[ColSpDayID.Index, rowIndex].Value = sp.DayId;
                        DateTime dt = new DateTime(sp.Date.Year, sp.Date.Month, sp.Date.Day);
                        // Uses the same "dd-MMM" text as the special-day picker, so the duplicate
                        // check in btnAddTOUSpDs_Click compares like with like.
                        grdSpecialDaysList[ColSpDayDate.Index, rowIndex].Value = dt.ToString(dateformatstring);
                    }
                }
                #endregion Tou Special Days

            }
            catch (Exception e)
            {
                // Only the exception message is shown; the caller gets no sign that loading
                // stopped.
                MessageBox.Show("CALENDAR DEFINITION : LOAD CONFIG : " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Overwrites the calendar name, time reference, day, week, season and special-day arrays
        /// of config from the grids. It returns false only when the calendar name is empty. In that
        /// case nothing has been written yet.
        /// </summary>
        public bool SaveConfig(NorriLia.Interpretation.ZSep.MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            NorriLia.Interpretation.ZSep.Calendar calendarinfo = config.TariffSection.TouCalendar;
            NorriLia.Interpretation.ZSep.TouDaysInformation daydefinitions = config.TariffSection.TouDays;
            NorriLia.Interpretation.ZSep.SpecialDaysInformation splldaydefinitions = config.TouSpeicalDaySection.SpecialDays;

            #region Calendar Information
            // The text box limits the name to 11 characters, so only emptiness is checked here.
            if (txtbxCalName.Text == "")
            {
                MessageBox.Show("Calendar Name must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

             calendarinfo.CalendarName = txtbxCalName.Text;
            // Convert.ToInt32 turns the bound TimeRefId back into a number before the enum cast,
            // so the enum gets the same numeric value as the selected item's id.
            calendarinfo.TimeReference = (NorriLia.Interpretation.ZSep.ZbTimeReference)Convert.ToInt32(cmbxCalTimeRef.SelectedValue);
            #endregion Calendar Information

            #region Day Definition

            // Create an array of TOU Days.
            daydefinitions.TouDays = new NorriLia.Interpretation.ZSep.TouDay[grdDayList.Rows.Count];
            // Add switches
            for (int i = 0; i < grdDayList.Rows.Count; i++)
            {

                NorriLia.Interpretation.ZSep.TouDay touday = new NorriLia.Interpretation.ZSep.TouDay();

                // Get Daydefinition from grdDayList using dictionary.
                DayDefinition day = mDayDefdic[grdDayList[ColDayName.Index, i].Value.ToString()];

                // Day ids are cast to byte. They come from row counts capped by MaxTOUDayProfile.
                touday.DayId = (byte)day.DayID;
                // One TouSwitch per stored switch in stored order; for a day saved from the editor
                // this is ascending start time, since the editor grid is sorted on every add.
                touday.TouSwitches = new NorriLia.Interpretation.ZSep.TouSwitch[day.DayDetails.Count];
                for (int j = 0; j < touday.TouSwitches.Length; j++)
                {
                    touday.TouSwitches[j] = new NorriLia.Interpretation.ZSep.TouSwitch();
                    touday.TouSwitches[j].StartTime = new NorriLia.Interpretation.ZSep.TimeInfo();
                    touday.TouSwitches[j].StartTime = day.DayDetails[j].starttime;
                    // For a side the tariff type does not charge, the DaySwitch index was never
                    // set and stays at byte's default, 0.
                    touday.TouSwitches[j].ImportTierIndex=day.DayDetails[j].impTierIndex;
                    touday.TouSwitches[j].ExportTierIndex=day.DayDetails[j].expTierIndex;
                    
                }
                // The day lands at the same position as its Day List row.
                daydefinitions.TouDays[i] = touday;
            }
            #endregion Day Definition

            #region Week Definition


            // Week rows are written in grid order, using the renumbered Week No as WeekId.
            calendarinfo.Weeks=new NorriLia.Interpretation.ZSep.Week[grdWeekDefinitionList.Rows.Count];
            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                NorriLia.Interpretation.ZSep.Week temp = new NorriLia.Interpretation.ZSep.Week();
                // Week No is written as WeekId; a cell holding an int from LoadConfig or text from
                // the UI both convert, for example 2 or "2".
                temp.WeekId  = (byte)Convert.ToInt32(grdWeekDefinitionList[ColWeekNo.Index, i].Value);
                // Day id cells are converted the same way; picker text such as "4" becomes 4.
                temp.MondayId  = (byte)Convert.ToInt32(grdWeekDefinitionList[ColMonday.Index, i].Value);
                temp.TuesdayId  = (byte)Convert.ToInt32(grdWeekDefinitionList[ColTuesday.Index, i].Value);
                temp.WednesdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColWednesday.Index, i].Value);
                temp.ThursdayId = (byte)Convert.ToInt32(grdWeekDefinitionList[ColThrusday.Index, i].Value);
                temp.FridayId  = (byte)Convert.ToInt32(grdWeekDefinitionList[ColFriday.Index, i].Value);
                temp.SaturdayId  = (byte)Convert.ToInt32(grdWeekDefinitionList[ColSaturday.Index, i].Value);
                temp.SundayId  = (byte)Convert.ToInt32(grdWeekDefinitionList[ColSunday.Index, i].Value);
                calendarinfo.Weeks[i] = temp;


            }
            #endregion Week Definition

            #region Season Definition

            // One season per grid row, written in grid order.
            calendarinfo.Seasons = new NorriLia.Interpretation.ZSep.Season[grdSeasonDefinitionList.Rows.Count];
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                NorriLia.Interpretation.ZSep.Season temp = new NorriLia.Interpretation.ZSep.Season();
                temp.StartDate = new NorriLia.Interpretation.ZSep.DateInfo();
                // Only day and month are taken from the "dd-MMM" text. Convert.ToDateTime fills in
                // a year, but it is ignored and the year written is always 255.
                temp.StartDate.Day  = (byte)Convert.ToDateTime(grdSeasonDefinitionList[ColStartDate.Index, i].Value).Day;
                temp.StartDate.Month = (byte)Convert.ToDateTime(grdSeasonDefinitionList[ColStartDate.Index, i].Value).Month;
                temp.StartDate.Year = (ushort)255;
                // Week ID cells hold cmbxWeekID text from the UI or a number from LoadConfig.
                temp.WeekId = (byte)Convert.ToInt32(grdSeasonDefinitionList[ColWeekID.Index, i].Value);
                calendarinfo.Seasons[i] = temp;


            }
           #endregion Season Definition 

            #region Special Day Definition

            // Special days are written in grid order: date order for loaded rows, followed by rows
            // added in the UI in the order they were added.
            splldaydefinitions.SpecialDays = new NorriLia.Interpretation.ZSep.SpecialDay[grdSpecialDaysList.Rows.Count];
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                NorriLia.Interpretation.ZSep.SpecialDay temp = new NorriLia.Interpretation.ZSep.SpecialDay();
                temp.Date = new NorriLia.Interpretation.ZSep.DateInfo();
                // Same handling as seasons: day and month come from the displayed text, and the
                // year is always written as 255.
                temp.Date.Day = (byte)Convert.ToDateTime(grdSpecialDaysList[ColSpDayDate.Index, i].Value).Day;
                temp.Date.Month = (byte)Convert.ToDateTime(grdSpecialDaysList[ColSpDayDate.Index, i].Value).Month;
                temp.Date.Year = (ushort)255;
                // The day id is taken from the cell as picker text or a loaded number.
                temp.DayId = (byte)Convert.ToInt32(grdSpecialDaysList[ColSpDayID.Index, i].Value);
                splldaydefinitions.SpecialDays[i] = temp;
            }
            #endregion Special Day Definition

            // Reaching here means every section has been rewritten; conversion exceptions above
            // are not caught in this method.
            return true;
        
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Moves back through NavigationOfFrames using this frame's treeNode.
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Moving forward also hands NavigationOfFrames this frame as IGbsmMeterConfigFrame.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, (IGbsmMeterConfigFrame)this);
        }

        #region Tou Day Definition
        /// <summary>
        /// Adds one switch time to the day being edited, capped at 16 entries per day. Start times
        /// must be unique within the day.
        /// </summary>
        private void btnAddDD_Click(object sender, EventArgs e)
        {
            // Check maximum rows allowed
            if (grdDayDefinitionList.Rows.Count == 16)
            {
                // The 16-switch limit is fixed here, unlike the day, week, season and special-day
                // limits read from GlobalData.
                MessageBox.Show(@String.Format("Maximum {0} Entries are allowed.", 16), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Check for Existing Entries
            for (int i = 0; i < grdDayDefinitionList.Rows.Count; i++)
            {
                // Compares the "HH:MM" text, for example "07:30", against existing rows. Two
                // switches with the same time are rejected whatever their tiers.
                if (cmbxStartTimeHH.Text + ":" + cmbxStartTimeMM.Text == grdDayDefinitionList[colStartTime.Index, i].Value.ToString())
                {
                    MessageBox.Show("Entry for selected Start Time already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Add row to grid view
            int index = grdDayDefinitionList.Rows.Add();
            // Stored as text, for example "07" and "30" give "07:30"; SaveDayDefinition splits it
            // back into hour and minute.
            grdDayDefinitionList[colStartTime.Index, index].Value = cmbxStartTimeHH.Text + ":" + cmbxStartTimeMM.Text;
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
            {
                // The label is what the editor shows and what DaySwitch.impTierLabel keeps.
                grdDayDefinitionList[colImportTier.Index, index].Value = cmbxImpTierDD.Text;
                // The tier's position in the picker is stored next to its label. SaveDayDefinition
                // reads the position back as the tier index.
                grdDayDefinitionList[ColImportIndex.Index, index].Value = cmbxImpTierDD.SelectedIndex;
            }
            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
            {
                // Export label and position are stored the same way as import.
                grdDayDefinitionList[colExportTier.Index, index].Value = cmbxExpTierDD.Text;
                grdDayDefinitionList[ColExportIndex.Index, index].Value = cmbxExpTierDD.SelectedIndex;
            }
            
            // Sorting by text gives time order only because both parts are two-digit, zero-padded
            // values: "07:30" sorts before "13:00".
            grdDayDefinitionList.Sort(this.colStartTime, ListSortDirection.Ascending);
            // Adding any switch enables Save; btnRemoveDD_Click disables it again once the editor
            // is empty.
            btnSaveDay.Enabled = true;
        }

        /// <summary>
        /// Removes the selected switch. Once the editor is empty, saving is disabled until a switch
        /// is added again.
        /// </summary>
        private void btnRemoveDD_Click(object sender, EventArgs e)
        {
            if (grdDayDefinitionList.Rows.Count == 0 || grdDayDefinitionList.SelectedRows == null)
                return;

            // MultiSelect is off in the designer, so the first selected row is the one the user
            // picked.
            grdDayDefinitionList.Rows.Remove(grdDayDefinitionList.SelectedRows[0]);
            if (grdDayDefinitionList.Rows.Count == 0)
            {
                btnSaveDay.Enabled = false;
            }
        }
        #endregion Tou Day Definition

        #region Day Definition List
        /// <summary>
        /// Starts a new day by emptying the editor. The new day is only created when Save is
        /// pressed.
        /// </summary>
        private void btnAddNewDay_Click(object sender, EventArgs e)
        {
                // The Day List selection is left as it is; only the editor and its pickers are
                // reset.
                ClearDDGrid();
        }

        private void btnRemoveDay_Click(object sender, EventArgs e)
        {
            if (grdDayList.Rows.Count == 0 || grdDayList.SelectedRows == null)
                return;

            // The name is read before the row is removed because it is the dictionary key.
            mDayDefdic.Remove(grdDayList.SelectedRows[0].Cells[ColDayName.Index].Value.ToString());
            grdDayList.Rows.Remove(grdDayList.SelectedRows[0]);
            grdDayList.ClearSelection();
            // The last remaining day is selected but not shown in the editor, and the other day
            // names keep their numbers.
            if (grdDayList.Rows.Count > 0)
                grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
        }

        /// <summary>
        /// Always appends the edited switches as a new day and never updates the selected one. A
        /// day must include a 00:00 switch so that every time of day is covered, and the day count
        /// is capped at MaxTOUDayProfile.
        /// </summary>
        private void btnSaveDay_Click(object sender, EventArgs e)
        {

            // Check for 00:00 start time
            bool valid = false;
            // Scans every switch; one "00:00" row is enough to pass.
            for (int j = 0; j < grdDayDefinitionList.Rows.Count; j++)
            {
                if (grdDayDefinitionList[colStartTime.Index, j].Value.ToString() == "00:00")
                {
                    valid = true;
                }
            }
            if (!valid)
            {
                MessageBox.Show("One Entry for Start Time 00:00 must exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Check maximum rows allowed
            if (grdDayList.Rows.Count == objdata.MaxTOUDayProfile)
            {
                MessageBox.Show(@String.Format("Maximum {0} Day definitions are allowed.", objdata.MaxTOUDayProfile), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
             // SaveDayDefinition builds new objects from the grid text, so clearing or editing the
             // grid afterwards leaves the saved day unchanged.
             DayDefinition day = SaveDayDefinition();
            if (day == null)
                return;  
            // Add row to Day list.
            int dayNo = grdDayList.Rows.Count + 1;
            // Starts at row count + 1 and skips names in use. With Day1, Day2, Day3 and Day2
            // removed, the count is 2 and Day3 is taken, so the new day becomes Day4.
            while (mDayDefdic.ContainsKey("Day" + dayNo))
                dayNo++;
            // Replaces the DayID that SaveDayDefinition set from the row count, so the id matches
            // the number in the name.
            day.DayID = dayNo;
            String dayName = "Day"+ dayNo + "" ;
            
            // Rows.Add with one value fills the single Day column.
            grdDayList.Rows.Add(dayName);   

            // Add to dictionary
            mDayDefdic.Add(dayName, day);

            grdDayList.ClearSelection();
            grdDayList.Rows[grdDayList.Rows.Count - 1].Selected = true;
            // Emptying the editor means the next switches start a new day.
            ClearDDGrid();

        }

        /// <summary>
        /// Builds a DayDefinition from the editor grid, with DayID set to the next row number.
        /// Start times are split from the "HH:MM" text, for example "13:30" becomes Hour 13 and
        /// Minute 30.
        /// </summary>
        private DayDefinition SaveDayDefinition()
        {
            DayDefinition day = new DayDefinition();
            List<DaySwitch> dayswitchlist = new List<DaySwitch>();
            day.DayID = grdDayList.Rows.Count + 1;
            // Add entries to day defn
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            for (int i = 0; i < grdDayDefinitionList.Rows.Count; i++)
            {
                DaySwitch time = new DaySwitch();
                time.starttime = new NorriLia.Interpretation.ZSep.TimeInfo();
                // Split(':') on the "HH:MM" text built by btnAddDD_Click or LoadData gives the
                // hour and the minute.
                string[] temp = grdDayDefinitionList[colStartTime.Index, i].Value.ToString().Split(':');
                time.starttime.Hour = (byte)Convert.ToInt32(temp[0]);
                time.starttime.Minute = (byte)Convert.ToInt32(temp[1]);
                if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                {
                    time.impTierLabel = grdDayDefinitionList[colImportTier.Index, i].Value.ToString();
                    // The cell holds an int from btnAddDD_Click or a byte from LoadData;
                    // Convert.ToByte takes either.
                    time.impTierIndex = Convert.ToByte(grdDayDefinitionList[ColImportIndex.Index, i].Value);
                }
                if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                {
                    time.expTierLabel = grdDayDefinitionList[colExportTier.Index, i].Value.ToString();
                    time.expTierIndex = Convert.ToByte(grdDayDefinitionList[ColExportIndex.Index, i].Value);
                }
                dayswitchlist.Add(time);
               
            }
            // Switches keep the editor grid's row order.
            day.DayDetails = dayswitchlist;

            return day;
        }

        /// <summary>
        /// A day profile kept in mDayDefdic: its id and its switches in stored order.
        /// </summary>
        public class DayDefinition
        {
            public int DayID { get; set; }
            public List<DaySwitch> DayDetails { get; set; }

        }

        /// <summary>
        /// One switch: a start time and, for each side the tariff type uses, the tier label shown
        /// in the editor and the index written to the configuration.
        /// </summary>
        public class DaySwitch
        {
            public string impTierLabel { get; set; }
            public string expTierLabel { get; set; }

            public byte impTierIndex { get; set; }
            public byte expTierIndex { get; set; }
            public NorriLia.Interpretation.ZSep.TimeInfo starttime { get; set; }

        }


        /// <summary>
        /// Shows a saved day in the editor, replacing what was there. Times are zero-padded to the
        /// same "HH:MM" text used by the duplicate check and the sort.
        /// </summary>
        public void LoadData(DayDefinition data)
        {
            try
            {
                // Clearing first also resets the time and tier pickers to their defaults.
                ClearDDGrid();
                for (int i = 0; i < data.DayDetails.Count; i++)
                {
                    int index = grdDayDefinitionList.Rows.Add();
                    GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                    // For example Hour 7 and Minute 0 give "07:00", the same text btnAddDD_Click
                    // builds and compares.
                    grdDayDefinitionList[colStartTime.Index, index].Value = data.DayDetails[i].starttime.Hour.ToString("00") + ":" + data.DayDetails[i].starttime.Minute.ToString("00");
                    if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                    {
                        grdDayDefinitionList[colImportTier.Index, index].Value = data.DayDetails[i].impTierLabel;
                        // The stored index is put back in the hidden column so a later Save writes
                        // the same tier index.
                        grdDayDefinitionList[ColImportIndex.Index, index].Value = data.DayDetails[i].impTierIndex;
                    }
                    if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
                    {
                        grdDayDefinitionList[colExportTier.Index, index].Value = data.DayDetails[i].expTierLabel;
                        grdDayDefinitionList[ColExportIndex.Index, index].Value = data.DayDetails[i].expTierIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is shown; rows added before the exception stay in the editor.
                MessageBox.Show("CALENDAR DEFINITION : LOAD DATA : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Method to Clear Day Definition List to its default Values.
        /// </summary>
        public void ClearDDGrid()
        {
            cmbxStartTimeHH.SelectedIndex = 0;
            cmbxStartTimeMM.SelectedIndex = 1;
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Import || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
            {
                if (cmbxImpTierDD.Items != null)
                {
                    // Index 0 needs at least one import tier label in the picker, which the Load
                    // handler adds.
                    cmbxImpTierDD.SelectedIndex = 0;
                }
            }
            if (objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.Export || objdata.MeterConfig.TariffSection.TariffInfo.TariffType == NorriLia.Interpretation.ZSep.ZbTariffType.ImportExport)
            {
                if(cmbxExpTierDD.Items != null)
                {
                    // Same default for the export picker, which needs at least one export tier
                    // label.
                    cmbxExpTierDD.SelectedIndex = 0;
                }
            }
            
            // mDayDefdic and grdDayList are not touched, so saved days are unaffected.
            grdDayDefinitionList.Rows.Clear();
        }
        #endregion Day Definition List

        /// <summary>
        /// Clicking a header row gives RowIndex -1, so that click is ignored.
        /// </summary>
        private void grdDayList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Shows the clicked day in the editor; changes there affect nothing until Save, which
            // adds them as another day.
            DayDefinition day = mDayDefdic[grdDayList[ColDayName.Index, e.RowIndex].Value.ToString()];
            LoadData(day);
        }
        
        #region Tou Week Definition
        /// <summary>
        /// Adds a week from the seven day pickers, capped at MaxTOUWeek. All rows are then
        /// renumbered from 1, so Week No always equals row position + 1. SaveConfig writes that
        /// number as WeekId.
        /// </summary>
        private void btnAddWeek_Click(object sender, EventArgs e)
        {
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Check maximum rows allowed
            if (grdWeekDefinitionList.Rows.Count == objdata.MaxTOUWeek)
            {
                MessageBox.Show(@String.Format("Maximum {0} Week definitions are allowed.", objdata.MaxTOUWeek), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Add row to grid view
            int index = grdWeekDefinitionList.Rows.Add();
            // Stores each weekday picker's text, such as "2", as that weekday's day id.
            grdWeekDefinitionList[ColMonday.Index, index].Value = cmbxmonday.Text; ;
            grdWeekDefinitionList[ColTuesday.Index, index].Value = cmbxtuesday.Text; ;
            grdWeekDefinitionList[ColWednesday.Index, index].Value = cmbxwednesday.Text; ;
            grdWeekDefinitionList[ColThrusday.Index, index].Value = cmbxthrusday.Text; ;
            grdWeekDefinitionList[ColFriday.Index, index].Value = cmbxfriday.Text; ;
            grdWeekDefinitionList[ColSaturday.Index, index].Value = cmbxsaturday.Text; ;
            grdWeekDefinitionList[ColSunday.Index, index].Value = cmbxsunday.Text; ;
            
          // Renumbering every row also fills the new row's Week No, which is blank until here.
          for(int i=0;i<grdWeekDefinitionList.Rows.Count;i++)
			{
				grdWeekDefinitionList[ColWeekNo.Index, i].Value = i + 1;
			}
        }

        /// <summary>
        /// Renumbering after a removal keeps Week No contiguous. Weeks after the removed one move
        /// down by one number.
        /// </summary>
        private void btnRemoveWeek_Click(object sender, EventArgs e)
        {
            if (grdWeekDefinitionList.Rows.Count == 0 || grdWeekDefinitionList.SelectedRows == null)
                return;

            // Season rows keep the Week ID values they stored; they are not changed when later
            // weeks move down.
            grdWeekDefinitionList.Rows.Remove(grdWeekDefinitionList.SelectedRows[0]);

            for (int i = 0; i < grdWeekDefinitionList.Rows.Count; i++)
            {
                grdWeekDefinitionList[ColWeekNo.Index, i].Value = i + 1;
            }
        }
        #endregion Tou Week Definition

        #region Tou Season Definition

        /// <summary>
        /// Adds a season, capped at MaxTOUSeason, then renumbers Season No as row position + 1.
        /// </summary>
        private void btnAddSeason_Click(object sender, EventArgs e)
        {
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Check maximum rows allowed
            if (grdSeasonDefinitionList.Rows.Count == objdata.MaxTOUSeason)
            {
                MessageBox.Show(@String.Format("Maximum {0} Season definitions are allowed.", objdata.MaxTOUSeason), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Add row to grid view
            int index = grdSeasonDefinitionList.Rows.Add();
            // colStartTime's index is 1, which in this grid is the Start Date column, so the
            // picker's "dd-MMM" text lands there.
            grdSeasonDefinitionList[colStartTime.Index, index].Value = dttmepckrSeasonStrtDte.Text;
            // The week picker's text, such as "1", is stored as the season's Week ID.
            grdSeasonDefinitionList[ColWeekID.Index, index].Value = cmbxWeekID.Text;
             for(int i=0;i<grdSeasonDefinitionList.Rows.Count;i++)
			{
				// Season No is renumbered from 1 so it matches row position + 1.
				grdSeasonDefinitionList[ColSeasonNo.Index, i].Value = i + 1;
			}
        }

        private void btnRemoveSeason_Click(object sender, EventArgs e)
        {
            if (grdSeasonDefinitionList.Rows.Count == 0 || grdSeasonDefinitionList.SelectedRows == null)
                return;

            // Renumbering follows so the remaining seasons stay numbered from 1.
            grdSeasonDefinitionList.Rows.Remove(grdSeasonDefinitionList.SelectedRows[0]);
            for (int i = 0; i < grdSeasonDefinitionList.Rows.Count; i++)
            {
                grdSeasonDefinitionList[ColSeasonNo.Index, i].Value = i + 1;
            }
        }

        #endregion Tou Season Definition

        #region Tou Special Days
        /// <summary>
        /// Adds a special day, capped at MaxTOUSpDates. Dates are compared as "dd-MMM" display text
        /// in both directions, so the same day and month cannot be added twice.
        /// </summary>
        private void btnAddTOUSpDs_Click(object sender, EventArgs e)
        {
            GlobalData objdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Check maximum rows allowed
            if (grdSpecialDaysList.Rows.Count == objdata.MaxTOUSpDates)
            {
                MessageBox.Show(@String.Format("Maximum {0} Special Day definitions are allowed.", objdata.MaxTOUSpDates), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                if (grdSpecialDaysList[ColSpDayDate.Index, i].Value.ToString().Contains(dtTmePckrSpecialDayDate.Text)
                   || dtTmePckrSpecialDayDate.Text.Contains(grdSpecialDaysList[ColSpDayDate.Index, i].Value.ToString()))
                {
                    MessageBox.Show("Special Day List already contains date " + dtTmePckrSpecialDayDate.Text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Add row to grid view
            int index = grdSpecialDaysList.Rows.Add();
            // Stored as the picker's "dd-MMM" text, the form LoadConfig writes and SaveConfig
            // parses.
            grdSpecialDaysList[ColSpDayDate.Index, index].Value = dtTmePckrSpecialDayDate.Text;
            // The day id is the picker text, chosen from 1 to the Day List row count.
            grdSpecialDaysList[ColSpDayID.Index, index].Value = cmbxDayIDReference.Text;
            // Day No is renumbered as row position + 1 after every add and remove.
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                grdSpecialDaysList[ColSpDayNo.Index, i].Value = i + 1;
            }
        }

        private void btnRemoveTOUSpDs_Click(object sender, EventArgs e)
        {
            if (grdSpecialDaysList.Rows.Count == 0 || grdSpecialDaysList.SelectedRows == null)
                return;

            // Removing renumbers Day No; the day ids in the remaining rows stay as they were.
            grdSpecialDaysList.Rows.Remove(grdSpecialDaysList.SelectedRows[0]);
            for (int i = 0; i < grdSpecialDaysList.Rows.Count; i++)
            {
                grdSpecialDaysList[ColSpDayNo.Index, i].Value = i + 1;
            }
        }
        #endregion Tou Special Days

        /// <summary>
         /// Method to Load a Day Definition on Key Down event on Day List
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
        private void grdDayList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // With no current cell, or a header position, there is no day to show.
            if (grdDayList.CurrentCell == null || grdDayList.CurrentCell.RowIndex < 0)
                return;

            // Loads the day under the current cell when a key is pressed, through the same
            // LoadData path as a click.
            DayDefinition day = mDayDefdic[grdDayList[ColDayName.Index, grdDayList.CurrentCell.RowIndex].Value.ToString()];
            LoadData(day);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, before the base
            // frame disposes.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the tabs, grids and pickers, hides the tier columns and tier
        /// pickers, sets both date pickers to "dd-MMM", limits the calendar name to 11 characters,
        /// and wires the click, tab-change, cell-click, key and Load handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CalenderDefinitionsFrame));
            tabCntrlCalDefinitions = new TabControl();
            tabPageDaydefinition = new TabPage();
            grpbxDayList = new GroupBox();
            btnSaveDay = new Button();
            btnRemoveDay = new Button();
            btnAddNewDay = new Button();
            grdDayList = new DataGridView();
            ColDayName = new DataGridViewTextBoxColumn();
            grpbxDayDefinitionList = new GroupBox();
            grdDayDefinitionList = new DataGridView();
            ColDayID = new DataGridViewTextBoxColumn();
            colStartTime = new DataGridViewTextBoxColumn();
            colImportTier = new DataGridViewTextBoxColumn();
            colExportTier = new DataGridViewTextBoxColumn();
            ColImportIndex = new DataGridViewTextBoxColumn();
            ColExportIndex = new DataGridViewTextBoxColumn();
            btnRemoveDD = new Button();
            grpbxDayDefinition = new GroupBox();
            cmbxStartTimeMM = new ComboBox();
            cmbxStartTimeHH = new ComboBox();
            btnAddDD = new Button();
            cmbxExpTierDD = new ComboBox();
            lblExpTierDD = new Label();
            cmbxImpTierDD = new ComboBox();
            lblImpTierDD = new Label();
            lblStartTimeDD = new Label();
            tabPageWeekDefinition = new TabPage();
            btnAddWeek = new Button();
            grpbxWeekDefinitionList = new GroupBox();
            btnRemoveWeek = new Button();
            grdWeekDefinitionList = new DataGridView();
            ColWeekNo = new DataGridViewTextBoxColumn();
            ColMonday = new DataGridViewTextBoxColumn();
            ColTuesday = new DataGridViewTextBoxColumn();
            ColWednesday = new DataGridViewTextBoxColumn();
            ColThrusday = new DataGridViewTextBoxColumn();
            ColFriday = new DataGridViewTextBoxColumn();
            ColSaturday = new DataGridViewTextBoxColumn();
            ColSunday = new DataGridViewTextBoxColumn();
            cmbxsunday = new ComboBox();
            cmbxsaturday = new ComboBox();
            lblSunday = new Label();
            cmbxfriday = new ComboBox();
            cmbxthrusday = new ComboBox();
            cmbxwednesday = new ComboBox();
            lblMonday = new Label();
            cmbxtuesday = new ComboBox();
            lblTuesday = new Label();
            cmbxmonday = new ComboBox();
            lblWednesday = new Label();
            lblThrusday = new Label();
            lblFriday = new Label();
            lblSaturday = new Label();
            tabPageSeasonDefinition = new TabPage();
            btnAddSeason = new Button();
            grpbxSeasonDefinitionList = new GroupBox();
            btnRemoveSeason = new Button();
            grdSeasonDefinitionList = new DataGridView();
            ColSeasonNo = new DataGridViewTextBoxColumn();
            ColStartDate = new DataGridViewTextBoxColumn();
            ColWeekID = new DataGridViewTextBoxColumn();
            dttmepckrSeasonStrtDte = new DateTimePicker();
            cmbxWeekID = new ComboBox();
            lblWeekID = new Label();
            lblSeasonStartDate = new Label();
            tabPageSpDaysDefinition = new TabPage();
            cmbxDayIDReference = new ComboBox();
            dtTmePckrSpecialDayDate = new DateTimePicker();
            btnAddTOUSpDs = new Button();
            lblDayIDReference = new Label();
            lblSpecialDayDate = new Label();
            grpbxTOUSpacialDaysList = new GroupBox();
            grdSpecialDaysList = new DataGridView();
            ColSpDayNo = new DataGridViewTextBoxColumn();
            ColSpDayDate = new DataGridViewTextBoxColumn();
            ColSpDayID = new DataGridViewTextBoxColumn();
            btnRemoveTOUSpDs = new Button();
            grpbxTOUCalender = new GroupBox();
            lblCalTmeRefMsg = new Label();
            txtbxCalName = new TextBox();
            cmbxCalTimeRef = new ComboBox();
            lblCalName = new Label();
            lblCalTimeRef = new Label();
            nextBtn = new Button();
            previousBtn = new Button();
            bottomPanel.SuspendLayout();
            noConnectionPnl.SuspendLayout();
            contentPanel.SuspendLayout();
            tabCntrlCalDefinitions.SuspendLayout();
            tabPageDaydefinition.SuspendLayout();
            grpbxDayList.SuspendLayout();
            ((ISupportInitialize)grdDayList).BeginInit();
            grpbxDayDefinitionList.SuspendLayout();
            ((ISupportInitialize)grdDayDefinitionList).BeginInit();
            grpbxDayDefinition.SuspendLayout();
            tabPageWeekDefinition.SuspendLayout();
            grpbxWeekDefinitionList.SuspendLayout();
            ((ISupportInitialize)grdWeekDefinitionList).BeginInit();
            tabPageSeasonDefinition.SuspendLayout();
            grpbxSeasonDefinitionList.SuspendLayout();
            ((ISupportInitialize)grdSeasonDefinitionList).BeginInit();
            tabPageSpDaysDefinition.SuspendLayout();
            grpbxTOUSpacialDaysList.SuspendLayout();
            ((ISupportInitialize)grdSpecialDaysList).BeginInit();
            grpbxTOUCalender.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            applyBtn.Enabled = true;
            applyBtn.Location = new Point(2883, 6);
            applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(nextBtn);
            bottomPanel.Controls.Add(previousBtn);
            bottomPanel.Size = new Size(727, 41);
            bottomPanel.TabIndex = 1;
            bottomPanel.Controls.SetChildIndex(applyBtn, 0);
            bottomPanel.Controls.SetChildIndex(readBtn, 0);
            bottomPanel.Controls.SetChildIndex(previousBtn, 0);
            bottomPanel.Controls.SetChildIndex(nextBtn, 0);
            // 
            // readBtn
            // 
            readBtn.Location = new Point(2767, 6);
            readBtn.Visible = false;
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(grpbxTOUCalender);
            contentPanel.Controls.Add(tabCntrlCalDefinitions);
            contentPanel.Size = new Size(727, 647);
            contentPanel.TabIndex = 0;
            // 
            // tabCntrlCalDefinitions
            // 
            tabCntrlCalDefinitions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tabCntrlCalDefinitions.Controls.Add(tabPageDaydefinition);
            tabCntrlCalDefinitions.Controls.Add(tabPageWeekDefinition);
            tabCntrlCalDefinitions.Controls.Add(tabPageSeasonDefinition);
            tabCntrlCalDefinitions.Controls.Add(tabPageSpDaysDefinition);
            tabCntrlCalDefinitions.Location = new Point(3, 109);
            tabCntrlCalDefinitions.Name = "tabCntrlCalDefinitions";
            tabCntrlCalDefinitions.SelectedIndex = 0;
            tabCntrlCalDefinitions.Size = new Size(721, 491);
            tabCntrlCalDefinitions.TabIndex = 1;
            tabCntrlCalDefinitions.SelectedIndexChanged += new EventHandler(tabCntrlCalDefinitions_SelectedIndexChanged);
            // 
            // tabPageDaydefinition
            // 
            tabPageDaydefinition.Controls.Add(grpbxDayList);
            tabPageDaydefinition.Controls.Add(grpbxDayDefinitionList);
            tabPageDaydefinition.Controls.Add(grpbxDayDefinition);
            tabPageDaydefinition.Location = new Point(4, 22);
            tabPageDaydefinition.Name = "tabPageDaydefinition";
            tabPageDaydefinition.Padding = new Padding(3);
            tabPageDaydefinition.Size = new Size(713, 465);
            tabPageDaydefinition.TabIndex = 0;
            tabPageDaydefinition.Text = "Day Definition";
            tabPageDaydefinition.UseVisualStyleBackColor = true;
            // 
            // grpbxDayList
            // 
            grpbxDayList.Controls.Add(btnSaveDay);
            grpbxDayList.Controls.Add(btnRemoveDay);
            grpbxDayList.Controls.Add(btnAddNewDay);
            grpbxDayList.Controls.Add(grdDayList);
            grpbxDayList.Location = new Point(4, 5);
            grpbxDayList.Name = "grpbxDayList";
            grpbxDayList.Size = new Size(161, 442);
            grpbxDayList.TabIndex = 0;
            grpbxDayList.TabStop = false;
            grpbxDayList.Text = "Day List";
            // 
            // btnSaveDay
            // 
            btnSaveDay.Location = new Point(7, 385);
            btnSaveDay.Name = "btnSaveDay";
            btnSaveDay.Size = new Size(143, 23);
            btnSaveDay.TabIndex = 11;
            btnSaveDay.Text = "Save ";
            btnSaveDay.UseVisualStyleBackColor = true;
            btnSaveDay.Click += new EventHandler(btnSaveDay_Click);
            // 
            // btnRemoveDay
            // 
            btnRemoveDay.Location = new Point(7, 351);
            btnRemoveDay.Name = "btnRemoveDay";
            btnRemoveDay.Size = new Size(143, 23);
            btnRemoveDay.TabIndex = 13;
            btnRemoveDay.Text = "Remove Day";
            btnRemoveDay.UseVisualStyleBackColor = true;
            btnRemoveDay.Click += new EventHandler(btnRemoveDay_Click);
            // 
            // btnAddNewDay
            // 
            btnAddNewDay.Location = new Point(7, 318);
            btnAddNewDay.Name = "btnAddNewDay";
            btnAddNewDay.Size = new Size(143, 23);
            btnAddNewDay.TabIndex = 0;
            btnAddNewDay.Text = "Add New Day";
            btnAddNewDay.UseVisualStyleBackColor = true;
            btnAddNewDay.Click += new EventHandler(btnAddNewDay_Click);
            // 
            // grdDayList
            // 
            grdDayList.AllowUserToAddRows = false;
            grdDayList.AllowUserToDeleteRows = false;
            grdDayList.AllowUserToOrderColumns = true;
            grdDayList.AllowUserToResizeRows = false;
            grdDayList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdDayList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdDayList.Columns.AddRange(new DataGridViewColumn[] { ColDayName });
            grdDayList.Location = new Point(10, 19);
            grdDayList.Name = "grdDayList";
            grdDayList.RowHeadersVisible = false;
            grdDayList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdDayList.Size = new Size(140, 288);
            grdDayList.TabIndex = 12;
            grdDayList.CellClick += new DataGridViewCellEventHandler(grdDayList_CellClick);
            grdDayList.PreviewKeyDown += new PreviewKeyDownEventHandler(grdDayList_PreviewKeyDown);
            // 
            // ColDayName
            // 
            ColDayName.HeaderText = "Day";
            ColDayName.Name = "ColDayName";
            ColDayName.ReadOnly = true;
            ColDayName.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // grpbxDayDefinitionList
            // 
            grpbxDayDefinitionList.Controls.Add(grdDayDefinitionList);
            grpbxDayDefinitionList.Controls.Add(btnRemoveDD);
            grpbxDayDefinitionList.Location = new Point(171, 134);
            grpbxDayDefinitionList.Name = "grpbxDayDefinitionList";
            grpbxDayDefinitionList.Size = new Size(536, 313);
            grpbxDayDefinitionList.TabIndex = 0;
            grpbxDayDefinitionList.TabStop = false;
            grpbxDayDefinitionList.Text = "Day Definition List";
            // 
            // grdDayDefinitionList
            // 
            grdDayDefinitionList.AllowUserToAddRows = false;
            grdDayDefinitionList.AllowUserToDeleteRows = false;
            grdDayDefinitionList.AllowUserToResizeRows = false;
            grdDayDefinitionList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grdDayDefinitionList.BackgroundColor = SystemColors.ActiveCaption;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            grdDayDefinitionList.ColumnHeadersDefaultCellStyle = headerCellStyle;
            grdDayDefinitionList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdDayDefinitionList.Columns.AddRange(new DataGridViewColumn[] { ColDayID, colStartTime, colImportTier, colExportTier, ColImportIndex, ColExportIndex });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.Padding = new Padding(0, 0, 4, 0);
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            grdDayDefinitionList.DefaultCellStyle = defaultCellStyle;
            grdDayDefinitionList.Location = new Point(9, 19);
            grdDayDefinitionList.MultiSelect = false;
            grdDayDefinitionList.Name = "grdDayDefinitionList";
            grdDayDefinitionList.RowHeadersVisible = false;
            grdDayDefinitionList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdDayDefinitionList.Size = new Size(521, 262);
            grdDayDefinitionList.TabIndex = 9;
            // 
            // ColDayID
            // 
            ColDayID.HeaderText = "Day ID";
            ColDayID.MinimumWidth = 100;
            ColDayID.Name = "ColDayID";
            ColDayID.ReadOnly = true;
            ColDayID.SortMode = DataGridViewColumnSortMode.Programmatic;
            ColDayID.Visible = false;
            // 
            // colStartTime
            // 
            colStartTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colStartTime.HeaderText = "Start Time";
            colStartTime.MinimumWidth = 100;
            colStartTime.Name = "colStartTime";
            colStartTime.ReadOnly = true;
            colStartTime.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colImportTier
            // 
            colImportTier.HeaderText = "Import Tier";
            colImportTier.Name = "colImportTier";
            colImportTier.ReadOnly = true;
            colImportTier.Visible = false;
            // 
            // colExportTier
            // 
            colExportTier.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colExportTier.HeaderText = "Export Tier";
            colExportTier.MinimumWidth = 100;
            colExportTier.Name = "colExportTier";
            colExportTier.ReadOnly = true;
            colExportTier.SortMode = DataGridViewColumnSortMode.Programmatic;
            colExportTier.Visible = false;
            // 
            // ColImportIndex
            // 
            ColImportIndex.HeaderText = "Import Index";
            ColImportIndex.Name = "ColImportIndex";
            ColImportIndex.ReadOnly = true;
            ColImportIndex.SortMode = DataGridViewColumnSortMode.Programmatic;
            ColImportIndex.Visible = false;
            // 
            // ColExportIndex
            // 
            ColExportIndex.HeaderText = "Export Index";
            ColExportIndex.Name = "ColExportIndex";
            ColExportIndex.ReadOnly = true;
            ColExportIndex.SortMode = DataGridViewColumnSortMode.Programmatic;
            ColExportIndex.Visible = false;
            // 
            // btnRemoveDD
            // 
            btnRemoveDD.Location = new Point(443, 285);
            btnRemoveDD.Name = "btnRemoveDD";
            btnRemoveDD.Size = new Size(88, 23);
            btnRemoveDD.TabIndex = 10;
            btnRemoveDD.Text = "Remove";
            btnRemoveDD.UseVisualStyleBackColor = true;
            btnRemoveDD.Click += new EventHandler(btnRemoveDD_Click);
            // 
            // grpbxDayDefinition
            // 
            grpbxDayDefinition.Controls.Add(cmbxStartTimeMM);
            grpbxDayDefinition.Controls.Add(cmbxStartTimeHH);
            grpbxDayDefinition.Controls.Add(btnAddDD);
            grpbxDayDefinition.Controls.Add(cmbxExpTierDD);
            grpbxDayDefinition.Controls.Add(lblExpTierDD);
            grpbxDayDefinition.Controls.Add(cmbxImpTierDD);
            grpbxDayDefinition.Controls.Add(lblImpTierDD);
            grpbxDayDefinition.Controls.Add(lblStartTimeDD);
            grpbxDayDefinition.Location = new Point(171, 5);
            grpbxDayDefinition.Name = "grpbxDayDefinition";
            grpbxDayDefinition.Size = new Size(536, 128);
            grpbxDayDefinition.TabIndex = 0;
            grpbxDayDefinition.TabStop = false;
            grpbxDayDefinition.Text = "Day Definition";
            // 
            // cmbxStartTimeMM
            // 
            cmbxStartTimeMM.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxStartTimeMM.FormattingEnabled = true;
            cmbxStartTimeMM.Items.AddRange(new object[] { "00", "30" });
            cmbxStartTimeMM.Location = new Point(145, 31);
            cmbxStartTimeMM.Name = "cmbxStartTimeMM";
            cmbxStartTimeMM.Size = new Size(58, 21);
            cmbxStartTimeMM.TabIndex = 3;
            // 
            // cmbxStartTimeHH
            // 
            cmbxStartTimeHH.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxStartTimeHH.FormattingEnabled = true;
            cmbxStartTimeHH.Items.AddRange(new object[] { "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23" });
            cmbxStartTimeHH.Location = new Point(83, 31);
            cmbxStartTimeHH.Name = "cmbxStartTimeHH";
            cmbxStartTimeHH.Size = new Size(58, 21);
            cmbxStartTimeHH.TabIndex = 2;
            // 
            // btnAddDD
            // 
            btnAddDD.Location = new Point(9, 98);
            btnAddDD.Name = "btnAddDD";
            btnAddDD.Size = new Size(88, 23);
            btnAddDD.TabIndex = 8;
            btnAddDD.Text = "Add";
            btnAddDD.UseVisualStyleBackColor = true;
            btnAddDD.Click += new EventHandler(btnAddDD_Click);
            // 
            // cmbxExpTierDD
            // 
            cmbxExpTierDD.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxExpTierDD.FormattingEnabled = true;
            cmbxExpTierDD.Location = new Point(328, 63);
            cmbxExpTierDD.Name = "cmbxExpTierDD";
            cmbxExpTierDD.Size = new Size(121, 21);
            cmbxExpTierDD.TabIndex = 7;
            cmbxExpTierDD.Visible = false;
            // 
            // lblExpTierDD
            // 
            lblExpTierDD.AutoSize = true;
            lblExpTierDD.Location = new Point(239, 66);
            lblExpTierDD.Name = "lblExpTierDD";
            lblExpTierDD.Size = new Size(58, 13);
            lblExpTierDD.TabIndex = 6;
            lblExpTierDD.Text = "Export Tier";
            lblExpTierDD.Visible = false;
            // 
            // cmbxImpTierDD
            // 
            cmbxImpTierDD.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxImpTierDD.FormattingEnabled = true;
            cmbxImpTierDD.Location = new Point(83, 63);
            cmbxImpTierDD.Name = "cmbxImpTierDD";
            cmbxImpTierDD.Size = new Size(121, 21);
            cmbxImpTierDD.TabIndex = 5;
            cmbxImpTierDD.Visible = false;
            // 
            // lblImpTierDD
            // 
            lblImpTierDD.AutoSize = true;
            lblImpTierDD.Location = new Point(9, 66);
            lblImpTierDD.Name = "lblImpTierDD";
            lblImpTierDD.Size = new Size(57, 13);
            lblImpTierDD.TabIndex = 4;
            lblImpTierDD.Text = "Import Tier";
            lblImpTierDD.Visible = false;
            // 
            // lblStartTimeDD
            // 
            lblStartTimeDD.AutoSize = true;
            lblStartTimeDD.Location = new Point(9, 31);
            lblStartTimeDD.Name = "lblStartTimeDD";
            lblStartTimeDD.Size = new Size(55, 13);
            lblStartTimeDD.TabIndex = 1;
            lblStartTimeDD.Text = "Start Time";
            // 
            // tabPageWeekDefinition
            // 
            tabPageWeekDefinition.Controls.Add(btnAddWeek);
            tabPageWeekDefinition.Controls.Add(grpbxWeekDefinitionList);
            tabPageWeekDefinition.Controls.Add(cmbxsunday);
            tabPageWeekDefinition.Controls.Add(cmbxsaturday);
            tabPageWeekDefinition.Controls.Add(lblSunday);
            tabPageWeekDefinition.Controls.Add(cmbxfriday);
            tabPageWeekDefinition.Controls.Add(cmbxthrusday);
            tabPageWeekDefinition.Controls.Add(cmbxwednesday);
            tabPageWeekDefinition.Controls.Add(lblMonday);
            tabPageWeekDefinition.Controls.Add(cmbxtuesday);
            tabPageWeekDefinition.Controls.Add(lblTuesday);
            tabPageWeekDefinition.Controls.Add(cmbxmonday);
            tabPageWeekDefinition.Controls.Add(lblWednesday);
            tabPageWeekDefinition.Controls.Add(lblThrusday);
            tabPageWeekDefinition.Controls.Add(lblFriday);
            tabPageWeekDefinition.Controls.Add(lblSaturday);
            tabPageWeekDefinition.Location = new Point(4, 22);
            tabPageWeekDefinition.Name = "tabPageWeekDefinition";
            tabPageWeekDefinition.Padding = new Padding(3);
            tabPageWeekDefinition.Size = new Size(713, 465);
            tabPageWeekDefinition.TabIndex = 1;
            tabPageWeekDefinition.Text = "Week Definition";
            tabPageWeekDefinition.UseVisualStyleBackColor = true;
            // 
            // btnAddWeek
            // 
            btnAddWeek.Location = new Point(6, 70);
            btnAddWeek.Name = "btnAddWeek";
            btnAddWeek.Size = new Size(88, 23);
            btnAddWeek.TabIndex = 7;
            btnAddWeek.Text = "Add";
            btnAddWeek.UseVisualStyleBackColor = true;
            btnAddWeek.Click += new EventHandler(btnAddWeek_Click);
            // 
            // grpbxWeekDefinitionList
            // 
            grpbxWeekDefinitionList.Controls.Add(btnRemoveWeek);
            grpbxWeekDefinitionList.Controls.Add(grdWeekDefinitionList);
            grpbxWeekDefinitionList.Location = new Point(9, 103);
            grpbxWeekDefinitionList.Name = "grpbxWeekDefinitionList";
            grpbxWeekDefinitionList.Size = new Size(698, 356);
            grpbxWeekDefinitionList.TabIndex = 8;
            grpbxWeekDefinitionList.TabStop = false;
            grpbxWeekDefinitionList.Text = "Week Definition List";
            // 
            // btnRemoveWeek
            // 
            btnRemoveWeek.Location = new Point(604, 327);
            btnRemoveWeek.Name = "btnRemoveWeek";
            btnRemoveWeek.Size = new Size(88, 23);
            btnRemoveWeek.TabIndex = 1;
            btnRemoveWeek.Text = "Remove";
            btnRemoveWeek.UseVisualStyleBackColor = true;
            btnRemoveWeek.Click += new EventHandler(btnRemoveWeek_Click);
            // 
            // grdWeekDefinitionList
            // 
            grdWeekDefinitionList.AllowUserToAddRows = false;
            grdWeekDefinitionList.AllowUserToDeleteRows = false;
            grdWeekDefinitionList.AllowUserToResizeRows = false;
            grdWeekDefinitionList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdWeekDefinitionList.BackgroundColor = SystemColors.ActiveCaption;
            grdWeekDefinitionList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdWeekDefinitionList.Columns.AddRange(new DataGridViewColumn[] { ColWeekNo, ColMonday, ColTuesday, ColWednesday, ColThrusday, ColFriday, ColSaturday, ColSunday });
            grdWeekDefinitionList.Location = new Point(7, 20);
            grdWeekDefinitionList.Name = "grdWeekDefinitionList";
            grdWeekDefinitionList.RowHeadersVisible = false;
            grdWeekDefinitionList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdWeekDefinitionList.Size = new Size(685, 300);
            grdWeekDefinitionList.TabIndex = 0;
            // 
            // ColWeekNo
            // 
            ColWeekNo.HeaderText = "Week No";
            ColWeekNo.Name = "ColWeekNo";
            ColWeekNo.ReadOnly = true;
            ColWeekNo.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColMonday
            // 
            ColMonday.HeaderText = "Monday";
            ColMonday.Name = "ColMonday";
            ColMonday.ReadOnly = true;
            ColMonday.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColTuesday
            // 
            ColTuesday.HeaderText = "Tuesday";
            ColTuesday.Name = "ColTuesday";
            ColTuesday.ReadOnly = true;
            ColTuesday.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColWednesday
            // 
            ColWednesday.HeaderText = "Wednesday";
            ColWednesday.Name = "ColWednesday";
            ColWednesday.ReadOnly = true;
            ColWednesday.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColThrusday
            // 
            ColThrusday.HeaderText = "Thrusday";
            ColThrusday.Name = "ColThrusday";
            ColThrusday.ReadOnly = true;
            ColThrusday.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColFriday
            // 
            ColFriday.HeaderText = "Friday";
            ColFriday.Name = "ColFriday";
            ColFriday.ReadOnly = true;
            ColFriday.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSaturday
            // 
            ColSaturday.HeaderText = "Saturday";
            ColSaturday.Name = "ColSaturday";
            ColSaturday.ReadOnly = true;
            ColSaturday.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSunday
            // 
            ColSunday.HeaderText = "Sunday";
            ColSunday.Name = "ColSunday";
            ColSunday.ReadOnly = true;
            ColSunday.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // cmbxsunday
            // 
            cmbxsunday.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxsunday.FormattingEnabled = true;
            cmbxsunday.Location = new Point(600, 38);
            cmbxsunday.Name = "cmbxsunday";
            cmbxsunday.Size = new Size(88, 21);
            cmbxsunday.TabIndex = 6;
            // 
            // cmbxsaturday
            // 
            cmbxsaturday.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxsaturday.FormattingEnabled = true;
            cmbxsaturday.Location = new Point(500, 38);
            cmbxsaturday.Name = "cmbxsaturday";
            cmbxsaturday.Size = new Size(88, 21);
            cmbxsaturday.TabIndex = 5;
            // 
            // lblSunday
            // 
            lblSunday.AutoSize = true;
            lblSunday.Location = new Point(600, 21);
            lblSunday.Name = "lblSunday";
            lblSunday.Size = new Size(43, 13);
            lblSunday.TabIndex = 3;
            lblSunday.Text = "Sunday";
            // 
            // cmbxfriday
            // 
            cmbxfriday.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxfriday.FormattingEnabled = true;
            cmbxfriday.Location = new Point(400, 38);
            cmbxfriday.Name = "cmbxfriday";
            cmbxfriday.Size = new Size(88, 21);
            cmbxfriday.TabIndex = 4;
            // 
            // cmbxthrusday
            // 
            cmbxthrusday.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxthrusday.FormattingEnabled = true;
            cmbxthrusday.Location = new Point(300, 38);
            cmbxthrusday.Name = "cmbxthrusday";
            cmbxthrusday.Size = new Size(88, 21);
            cmbxthrusday.TabIndex = 3;
            // 
            // cmbxwednesday
            // 
            cmbxwednesday.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxwednesday.FormattingEnabled = true;
            cmbxwednesday.Location = new Point(200, 38);
            cmbxwednesday.Name = "cmbxwednesday";
            cmbxwednesday.Size = new Size(88, 21);
            cmbxwednesday.TabIndex = 2;
            // 
            // lblMonday
            // 
            lblMonday.AutoSize = true;
            lblMonday.Location = new Point(6, 21);
            lblMonday.Name = "lblMonday";
            lblMonday.Size = new Size(45, 13);
            lblMonday.TabIndex = 0;
            lblMonday.Text = "Monday";
            // 
            // cmbxtuesday
            // 
            cmbxtuesday.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxtuesday.FormattingEnabled = true;
            cmbxtuesday.Location = new Point(100, 38);
            cmbxtuesday.Name = "cmbxtuesday";
            cmbxtuesday.Size = new Size(88, 21);
            cmbxtuesday.TabIndex = 1;
            // 
            // lblTuesday
            // 
            lblTuesday.AutoSize = true;
            lblTuesday.Location = new Point(100, 21);
            lblTuesday.Name = "lblTuesday";
            lblTuesday.Size = new Size(48, 13);
            lblTuesday.TabIndex = 0;
            lblTuesday.Text = "Tuesday";
            // 
            // cmbxmonday
            // 
            cmbxmonday.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxmonday.FormattingEnabled = true;
            cmbxmonday.Location = new Point(6, 38);
            cmbxmonday.Name = "cmbxmonday";
            cmbxmonday.Size = new Size(88, 21);
            cmbxmonday.TabIndex = 0;
            // 
            // lblWednesday
            // 
            lblWednesday.AutoSize = true;
            lblWednesday.Location = new Point(200, 21);
            lblWednesday.Name = "lblWednesday";
            lblWednesday.Size = new Size(64, 13);
            lblWednesday.TabIndex = 0;
            lblWednesday.Text = "Wednesday";
            // 
            // lblThrusday
            // 
            lblThrusday.AutoSize = true;
            lblThrusday.Location = new Point(300, 21);
            lblThrusday.Name = "lblThrusday";
            lblThrusday.Size = new Size(51, 13);
            lblThrusday.TabIndex = 0;
            lblThrusday.Text = "Thrusday";
            // 
            // lblFriday
            // 
            lblFriday.AutoSize = true;
            lblFriday.Location = new Point(400, 21);
            lblFriday.Name = "lblFriday";
            lblFriday.Size = new Size(35, 13);
            lblFriday.TabIndex = 0;
            lblFriday.Text = "Friday";
            // 
            // lblSaturday
            // 
            lblSaturday.AutoSize = true;
            lblSaturday.Location = new Point(500, 21);
            lblSaturday.Name = "lblSaturday";
            lblSaturday.Size = new Size(49, 13);
            lblSaturday.TabIndex = 0;
            lblSaturday.Text = "Saturday";
            // 
            // tabPageSeasonDefinition
            // 
            tabPageSeasonDefinition.Controls.Add(btnAddSeason);
            tabPageSeasonDefinition.Controls.Add(grpbxSeasonDefinitionList);
            tabPageSeasonDefinition.Controls.Add(dttmepckrSeasonStrtDte);
            tabPageSeasonDefinition.Controls.Add(cmbxWeekID);
            tabPageSeasonDefinition.Controls.Add(lblWeekID);
            tabPageSeasonDefinition.Controls.Add(lblSeasonStartDate);
            tabPageSeasonDefinition.Location = new Point(4, 22);
            tabPageSeasonDefinition.Name = "tabPageSeasonDefinition";
            tabPageSeasonDefinition.Size = new Size(713, 465);
            tabPageSeasonDefinition.TabIndex = 2;
            tabPageSeasonDefinition.Text = "Season Definition";
            tabPageSeasonDefinition.UseVisualStyleBackColor = true;
            // 
            // btnAddSeason
            // 
            btnAddSeason.Location = new Point(6, 70);
            btnAddSeason.Name = "btnAddSeason";
            btnAddSeason.Size = new Size(88, 23);
            btnAddSeason.TabIndex = 4;
            btnAddSeason.Text = "Add";
            btnAddSeason.UseVisualStyleBackColor = true;
            btnAddSeason.Click += new EventHandler(btnAddSeason_Click);
            // 
            // grpbxSeasonDefinitionList
            // 
            grpbxSeasonDefinitionList.Controls.Add(btnRemoveSeason);
            grpbxSeasonDefinitionList.Controls.Add(grdSeasonDefinitionList);
            grpbxSeasonDefinitionList.Location = new Point(9, 103);
            grpbxSeasonDefinitionList.Name = "grpbxSeasonDefinitionList";
            grpbxSeasonDefinitionList.Size = new Size(698, 356);
            grpbxSeasonDefinitionList.TabIndex = 5;
            grpbxSeasonDefinitionList.TabStop = false;
            grpbxSeasonDefinitionList.Text = "Season Definition List";
            // 
            // btnRemoveSeason
            // 
            btnRemoveSeason.Location = new Point(604, 327);
            btnRemoveSeason.Name = "btnRemoveSeason";
            btnRemoveSeason.Size = new Size(88, 23);
            btnRemoveSeason.TabIndex = 1;
            btnRemoveSeason.Text = "Remove";
            btnRemoveSeason.UseVisualStyleBackColor = true;
            btnRemoveSeason.Click += new EventHandler(btnRemoveSeason_Click);
            // 
            // grdSeasonDefinitionList
            // 
            grdSeasonDefinitionList.AllowUserToAddRows = false;
            grdSeasonDefinitionList.AllowUserToDeleteRows = false;
            grdSeasonDefinitionList.AllowUserToOrderColumns = true;
            grdSeasonDefinitionList.AllowUserToResizeRows = false;
            grdSeasonDefinitionList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grdSeasonDefinitionList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdSeasonDefinitionList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdSeasonDefinitionList.Columns.AddRange(new DataGridViewColumn[] { ColSeasonNo, ColStartDate, ColWeekID });
            grdSeasonDefinitionList.Location = new Point(7, 20);
            grdSeasonDefinitionList.MultiSelect = false;
            grdSeasonDefinitionList.Name = "grdSeasonDefinitionList";
            grdSeasonDefinitionList.RowHeadersVisible = false;
            grdSeasonDefinitionList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdSeasonDefinitionList.Size = new Size(685, 300);
            grdSeasonDefinitionList.TabIndex = 0;
            // 
            // ColSeasonNo
            // 
            ColSeasonNo.HeaderText = "Season No";
            ColSeasonNo.Name = "ColSeasonNo";
            ColSeasonNo.ReadOnly = true;
            ColSeasonNo.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColStartDate
            // 
            ColStartDate.HeaderText = "Start Date";
            ColStartDate.Name = "ColStartDate";
            ColStartDate.ReadOnly = true;
            ColStartDate.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColWeekID
            // 
            ColWeekID.HeaderText = "WeekID";
            ColWeekID.Name = "ColWeekID";
            ColWeekID.ReadOnly = true;
            ColWeekID.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // dttmepckrSeasonStrtDte
            // 
            dttmepckrSeasonStrtDte.CustomFormat = "dd-MMM";
            dttmepckrSeasonStrtDte.Format = DateTimePickerFormat.Custom;
            dttmepckrSeasonStrtDte.Location = new Point(116, 25);
            dttmepckrSeasonStrtDte.Name = "dttmepckrSeasonStrtDte";
            dttmepckrSeasonStrtDte.Size = new Size(200, 20);
            dttmepckrSeasonStrtDte.TabIndex = 1;
            // 
            // cmbxWeekID
            // 
            cmbxWeekID.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxWeekID.FormattingEnabled = true;
            cmbxWeekID.Location = new Point(397, 25);
            cmbxWeekID.Name = "cmbxWeekID";
            cmbxWeekID.Size = new Size(129, 21);
            cmbxWeekID.TabIndex = 3;
            // 
            // lblWeekID
            // 
            lblWeekID.AutoSize = true;
            lblWeekID.Location = new Point(332, 29);
            lblWeekID.Name = "lblWeekID";
            lblWeekID.Size = new Size(50, 13);
            lblWeekID.TabIndex = 2;
            lblWeekID.Text = "Week ID";
            // 
            // lblSeasonStartDate
            // 
            lblSeasonStartDate.AutoSize = true;
            lblSeasonStartDate.Location = new Point(6, 29);
            lblSeasonStartDate.Name = "lblSeasonStartDate";
            lblSeasonStartDate.Size = new Size(94, 13);
            lblSeasonStartDate.TabIndex = 0;
            lblSeasonStartDate.Text = "Season Start Date";
            // 
            // tabPageSpDaysDefinition
            // 
            tabPageSpDaysDefinition.Controls.Add(cmbxDayIDReference);
            tabPageSpDaysDefinition.Controls.Add(dtTmePckrSpecialDayDate);
            tabPageSpDaysDefinition.Controls.Add(btnAddTOUSpDs);
            tabPageSpDaysDefinition.Controls.Add(lblDayIDReference);
            tabPageSpDaysDefinition.Controls.Add(lblSpecialDayDate);
            tabPageSpDaysDefinition.Controls.Add(grpbxTOUSpacialDaysList);
            tabPageSpDaysDefinition.Location = new Point(4, 22);
            tabPageSpDaysDefinition.Name = "tabPageSpDaysDefinition";
            tabPageSpDaysDefinition.Size = new Size(713, 465);
            tabPageSpDaysDefinition.TabIndex = 3;
            tabPageSpDaysDefinition.Text = "Special Days";
            tabPageSpDaysDefinition.UseVisualStyleBackColor = true;
            // 
            // cmbxDayIDReference
            // 
            cmbxDayIDReference.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxDayIDReference.FormattingEnabled = true;
            cmbxDayIDReference.Location = new Point(441, 25);
            cmbxDayIDReference.Name = "cmbxDayIDReference";
            cmbxDayIDReference.Size = new Size(88, 21);
            cmbxDayIDReference.TabIndex = 3;
            // 
            // dtTmePckrSpecialDayDate
            // 
            dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM";
            dtTmePckrSpecialDayDate.Format = DateTimePickerFormat.Custom;
            dtTmePckrSpecialDayDate.Location = new Point(116, 25);
            dtTmePckrSpecialDayDate.Name = "dtTmePckrSpecialDayDate";
            dtTmePckrSpecialDayDate.Size = new Size(200, 20);
            dtTmePckrSpecialDayDate.TabIndex = 1;
            // 
            // btnAddTOUSpDs
            // 
            btnAddTOUSpDs.Location = new Point(6, 70);
            btnAddTOUSpDs.Name = "btnAddTOUSpDs";
            btnAddTOUSpDs.Size = new Size(88, 23);
            btnAddTOUSpDs.TabIndex = 4;
            btnAddTOUSpDs.Text = "Add";
            btnAddTOUSpDs.UseVisualStyleBackColor = true;
            btnAddTOUSpDs.Click += new EventHandler(btnAddTOUSpDs_Click);
            // 
            // lblDayIDReference
            // 
            lblDayIDReference.AutoSize = true;
            lblDayIDReference.Location = new Point(332, 29);
            lblDayIDReference.Name = "lblDayIDReference";
            lblDayIDReference.Size = new Size(93, 13);
            lblDayIDReference.TabIndex = 2;
            lblDayIDReference.Text = "Day ID Reference";
            // 
            // lblSpecialDayDate
            // 
            lblSpecialDayDate.AutoSize = true;
            lblSpecialDayDate.Location = new Point(6, 29);
            lblSpecialDayDate.Name = "lblSpecialDayDate";
            lblSpecialDayDate.Size = new Size(90, 13);
            lblSpecialDayDate.TabIndex = 0;
            lblSpecialDayDate.Text = "Special Day Date";
            // 
            // grpbxTOUSpacialDaysList
            // 
            grpbxTOUSpacialDaysList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpbxTOUSpacialDaysList.Controls.Add(grdSpecialDaysList);
            grpbxTOUSpacialDaysList.Controls.Add(btnRemoveTOUSpDs);
            grpbxTOUSpacialDaysList.Location = new Point(9, 103);
            grpbxTOUSpacialDaysList.Name = "grpbxTOUSpacialDaysList";
            grpbxTOUSpacialDaysList.Size = new Size(1604, 356);
            grpbxTOUSpacialDaysList.TabIndex = 5;
            grpbxTOUSpacialDaysList.TabStop = false;
            grpbxTOUSpacialDaysList.Text = "TOU Special Days List";
            // 
            // grdSpecialDaysList
            // 
            grdSpecialDaysList.AllowUserToAddRows = false;
            grdSpecialDaysList.AllowUserToDeleteRows = false;
            grdSpecialDaysList.AllowUserToOrderColumns = true;
            grdSpecialDaysList.AllowUserToResizeRows = false;
            grdSpecialDaysList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grdSpecialDaysList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdSpecialDaysList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdSpecialDaysList.Columns.AddRange(new DataGridViewColumn[] { ColSpDayNo, ColSpDayDate, ColSpDayID });
            grdSpecialDaysList.Location = new Point(7, 19);
            grdSpecialDaysList.MultiSelect = false;
            grdSpecialDaysList.Name = "grdSpecialDaysList";
            grdSpecialDaysList.RowHeadersVisible = false;
            grdSpecialDaysList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdSpecialDaysList.Size = new Size(1446, 300);
            grdSpecialDaysList.TabIndex = 0;
            // 
            // ColSpDayNo
            // 
            ColSpDayNo.FillWeight = 152.2843F;
            ColSpDayNo.HeaderText = "Day No.";
            ColSpDayNo.Name = "ColSpDayNo";
            ColSpDayNo.ReadOnly = true;
            ColSpDayNo.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSpDayDate
            // 
            ColSpDayDate.DataPropertyName = "(none)";
            ColSpDayDate.FillWeight = 73.85786F;
            ColSpDayDate.HeaderText = "Special Day Date";
            ColSpDayDate.Name = "ColSpDayDate";
            ColSpDayDate.ReadOnly = true;
            ColSpDayDate.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSpDayID
            // 
            ColSpDayID.FillWeight = 73.85786F;
            ColSpDayID.HeaderText = "Day ID Reference";
            ColSpDayID.Name = "ColSpDayID";
            ColSpDayID.ReadOnly = true;
            ColSpDayID.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // btnRemoveTOUSpDs
            // 
            btnRemoveTOUSpDs.Location = new Point(604, 327);
            btnRemoveTOUSpDs.Name = "btnRemoveTOUSpDs";
            btnRemoveTOUSpDs.Size = new Size(88, 23);
            btnRemoveTOUSpDs.TabIndex = 1;
            btnRemoveTOUSpDs.Text = "Remove";
            btnRemoveTOUSpDs.UseVisualStyleBackColor = true;
            btnRemoveTOUSpDs.Click += new EventHandler(btnRemoveTOUSpDs_Click);
            // 
            // grpbxTOUCalender
            // 
            grpbxTOUCalender.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grpbxTOUCalender.Controls.Add(lblCalTmeRefMsg);
            grpbxTOUCalender.Controls.Add(txtbxCalName);
            grpbxTOUCalender.Controls.Add(cmbxCalTimeRef);
            grpbxTOUCalender.Controls.Add(lblCalName);
            grpbxTOUCalender.Controls.Add(lblCalTimeRef);
            grpbxTOUCalender.Location = new Point(16, 6);
            grpbxTOUCalender.Name = "grpbxTOUCalender";
            grpbxTOUCalender.Size = new Size(698, 100);
            grpbxTOUCalender.TabIndex = 0;
            grpbxTOUCalender.TabStop = false;
            grpbxTOUCalender.Text = "TOU Calendar";
            // 
            // lblCalTmeRefMsg
            // 
            lblCalTmeRefMsg.AutoSize = true;
            lblCalTmeRefMsg.Location = new Point(323, 28);
            lblCalTmeRefMsg.Name = "lblCalTmeRefMsg";
            lblCalTmeRefMsg.Size = new Size(0, 13);
            lblCalTmeRefMsg.TabIndex = 4;
            // 
            // txtbxCalName
            // 
            txtbxCalName.Location = new Point(184, 57);
            txtbxCalName.MaxLength = 11;
            txtbxCalName.Name = "txtbxCalName";
            txtbxCalName.Size = new Size(165, 20);
            txtbxCalName.TabIndex = 3;
            // 
            // cmbxCalTimeRef
            // 
            cmbxCalTimeRef.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxCalTimeRef.FormattingEnabled = true;
            cmbxCalTimeRef.Location = new Point(184, 25);
            cmbxCalTimeRef.Name = "cmbxCalTimeRef";
            cmbxCalTimeRef.Size = new Size(165, 21);
            cmbxCalTimeRef.TabIndex = 1;
            // 
            // lblCalName
            // 
            lblCalName.AutoSize = true;
            lblCalName.Location = new Point(38, 60);
            lblCalName.Name = "lblCalName";
            lblCalName.Size = new Size(80, 13);
            lblCalName.TabIndex = 2;
            lblCalName.Text = "Calendar Name";
            // 
            // lblCalTimeRef
            // 
            lblCalTimeRef.AutoSize = true;
            lblCalTimeRef.Location = new Point(38, 28);
            lblCalTimeRef.Name = "lblCalTimeRef";
            lblCalTimeRef.Size = new Size(128, 13);
            lblCalTimeRef.TabIndex = 0;
            lblCalTimeRef.Text = "Calendar Time Reference";
            // 
            // nextBtn
            // 
            nextBtn.Location = new Point(96, 6);
            nextBtn.Name = "nextBtn";
            nextBtn.Size = new Size(75, 23);
            nextBtn.TabIndex = 14;
            nextBtn.Text = "&Next";
            nextBtn.UseVisualStyleBackColor = true;
            nextBtn.Click += new EventHandler(nextBtn_Click);
            // 
            // previousBtn
            // 
            previousBtn.Location = new Point(15, 6);
            previousBtn.Name = "previousBtn";
            previousBtn.Size = new Size(75, 23);
            previousBtn.TabIndex = 13;
            previousBtn.Text = "&Previous";
            previousBtn.UseVisualStyleBackColor = true;
            previousBtn.Click += new EventHandler(previousBtn_Click);
            // 
            // CalenderDefinitionsFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Calendar Definitions";
            this.Name = "CalenderDefinitionsFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new Size(727, 671);
            this.Load += new EventHandler(CalenderDefinitionsFrame_Load);
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            noConnectionPnl.ResumeLayout(false);
            noConnectionPnl.PerformLayout();
            contentPanel.ResumeLayout(false);
            tabCntrlCalDefinitions.ResumeLayout(false);
            tabPageDaydefinition.ResumeLayout(false);
            grpbxDayList.ResumeLayout(false);
            ((ISupportInitialize)grdDayList).EndInit();
            grpbxDayDefinitionList.ResumeLayout(false);
            ((ISupportInitialize)grdDayDefinitionList).EndInit();
            grpbxDayDefinition.ResumeLayout(false);
            grpbxDayDefinition.PerformLayout();
            tabPageWeekDefinition.ResumeLayout(false);
            tabPageWeekDefinition.PerformLayout();
            grpbxWeekDefinitionList.ResumeLayout(false);
            ((ISupportInitialize)grdWeekDefinitionList).EndInit();
            tabPageSeasonDefinition.ResumeLayout(false);
            tabPageSeasonDefinition.PerformLayout();
            grpbxSeasonDefinitionList.ResumeLayout(false);
            ((ISupportInitialize)grdSeasonDefinitionList).EndInit();
            tabPageSpDaysDefinition.ResumeLayout(false);
            tabPageSpDaysDefinition.PerformLayout();
            grpbxTOUSpacialDaysList.ResumeLayout(false);
            ((ISupportInitialize)grdSpecialDaysList).EndInit();
            grpbxTOUCalender.ResumeLayout(false);
            grpbxTOUCalender.PerformLayout();
            this.ResumeLayout(false);
        }
      }
}
