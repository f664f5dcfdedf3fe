/*
 * Keeps a list of holiday records in the configuration data held by the panel meter's controller,
 * and reads or writes that section to the meter. Load prepares the buttons, combo boxes and
 * counters. Add builds a record from the picker and combo boxes, has the controller validate and
 * store it, and then rebuilds the list view from the controller's list. Because the list is
 * rebuilt from scratch each time, list rows match record indices, and Delete relies on that. Read
 * and Apply run the controller's get or set for section 6 through an asynchronous delegate while a
 * modal status dialog is shown; the callback updates that dialog and the frame through Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using JalnoDor;
using Evnevio.Components.Common;
using ESL;
using VelriNex;
using PririNo;
using ZalviLin;
using IxraRen.Forms;
using Spark.Extensions;
using System.Globalization;
using SEMDLMSReading.Obis;

namespace IxraRen.Frames.Config
{
    public partial class HolidayDatesFrame : BaseConfigFrame
    {
        #region Form Variables
        /// <summary>
        /// Every handler reaches the shared holiday data and the meter controller through this
        /// object, taken from the frame passed to the constructor.
        /// </summary>
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame; 
        /// <summary>
        /// Holds the last read or apply result, or a code set directly (18, 21) before a failure
        /// dialog; SetFailureStatus turns it into the dialog's status text.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Each delegate is kept in a field so its callback can call EndInvoke on the same instance
        /// that started the call.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Shared by SetUpProgress, which creates and shows it, and by the success and failure
        /// methods, which update whatever instance is current; SetUpGUI creates one so the early
        /// failure paths in Apply have a form to show.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        /// <summary>
        /// Created in SetUpGUI; SetStatusMessage and the date validation read strings from it, so
        /// both depend on Load having run.
        /// </summary>
        private ResourceManager resource;
        #endregion

        #region Constructor
        /// <summary>
        /// The frame's PanelMeter supplies the controller used by every method here.
        /// </summary>
        public HolidayDatesFrame(PanelMeterFrame panelMeterFrame)
        {
             _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();

            //Removed the focus Border set by windows os.
            //This must be set after initializecomponent only then it will work.
            this.btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
           
        }
        #endregion
  
        #region Form Events
        /// <summary>
        /// SetUpGUI must run first because it creates the resource manager that
        /// EnableDisableControls needs through SetStatusMessage; the section is then marked as
        /// visited.
        /// </summary>
        private void HolidayDatesFrame_Load(object sender, System.EventArgs e)
        {

            SetUpGUI();
            EnableDisableControls();
            SetUpControls();
            SetUpValues();
            _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjSectionInfo.FIsVisited = true;

        }

        private void SetUpControls()
        {
            try
            {
                // When an option flag is off, the matching combo box gets no data source, and
                // CreateRecord then takes whatever text that box shows.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjOptions.FApplyOption == true)
                {
                    CmbxApplyto.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListApplyType);
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjOptions.FDOWOptionsSup == true)
                {
                    CmbxHoliStart.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListDOWType);
                }
                // The start combo box is disabled whether or not it was filled, so the value
                // stored in each record is the one it currently shows.
                CmbxHoliStart.Enabled = false;
            }
            catch (Exception ex)
            {
                // The failure is only logged; the frame keeps working with whatever combo boxes
                // were filled before the exception.
                Logger.Log("HolidayDatesFrame", "SetUpControls" + ex);
            }
        }

        /// <summary>
        /// Called on every visibility change, so the day-type list is rebuilt and reset to its
        /// first entry each time; for example, a maximum of 3 gives the items 1, 2 and 3 with 1
        /// selected.
        /// </summary>
        public void ShowDayType()
        {
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjOptions.FDayTypeOption == true)
            {
                int MaxDayType = _panelMeter.FObjController.GetMaxDayType(_panelMeter.FObjController.FObjConfigurationData);
                CmbHoliDayType.Items.Clear();
                for (int index = 1; index <= MaxDayType; index++)
                {
                    // Items are stored as ints, and CreateRecord parses SelectedItem.ToString()
                    // back into the record's day type.
                    CmbHoliDayType.Items.Add(index );
                }
                CmbHoliDayType.SelectedIndex = 0;

            }
            
        }


        /// <summary>
        /// Runs on Load and again after a successful read, through Invoke from the callback, so the
        /// list and counters show the controller's current records.
        /// </summary>
        private void SetUpValues()
        {
           
                _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjSectionInfo.FIsConfigured = true;

            RefreshHolidayDateList();
            ShowMaximumNoAndNoOfSelectedDate();
 

        }

        /// <summary>
        /// The only work done here is resetting the status label to its green information text.
        /// </summary>
        private void EnableDisableControls()
        {
             SetStatusMessage(false);
        }

        private void SetUpGUI()
        {
            resource = new ResourceManager(this.GetType());
            frmStatus = new ConnectionStatusForm();
            // Read and Apply are enabled by default and turned off only when the controller is in
            // offline mode.
            applyBtn.Enabled = true; readBtn.Enabled = true;

            if (_panelMeter.FObjController.IsOfflineMode == true)
            {
                applyBtn.Enabled = false; readBtn.Enabled = false;                
            }  
        }

        /// <summary>
        /// If no day type is selected, SelectedItem is null and this throws; btnAdd_Click catches
        /// the exception and only logs it.
        /// </summary>
        internal ConfigurationData.HolidayRecord CreateRecord()
        {
            ConfigurationData.HolidayRecord HolidayRecord = new ConfigurationData.HolidayRecord();
            HolidayRecord.FDayType = int.Parse(CmbHoliDayType.SelectedItem.ToString());
            HolidayRecord.FDOW = CmbxHoliStart.Text;
            // Only the date part is kept, so the time of day the picker holds is zeroed.
            HolidayRecord.Fdtholiday = DTPHoliDate.Value.Date ;
            HolidayRecord.FApplyYr = CmbxApplyto.Text;
            return HolidayRecord;
        }


        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigurationData.HolidayRecord hoRecord = this.CreateRecord();
                // The validation type is set before the controller validates the record against
                // this section's structure number; a result of 0 means the record is accepted.
                hoRecord.FValidationType = "Single";
                int resultCode = _panelMeter.FObjController.ValidateRecord<ConfigurationData.HolidayRecord>(hoRecord, _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjSectionInfo.FStructSectionNumber);
              
                if (resultCode == 0)
                {
                    SetStatusMessage(false);
                    _panelMeter.FObjController.AddUpdateHolidayRecord(hoRecord);

                    RefreshHolidayDateList(); 
                }
                else
                {
                    // A non-zero code is turned into its message and shown in red; the counters
                    // below are refreshed whether or not the record was added.
                    FdglblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(resultCode);
                    SetStatusMessage(true);
                }


                ShowMaximumNoAndNoOfSelectedDate();
            }
            catch (Exception ex)
            {
                Logger.Log("HolidayDatesFrame", "btnAdd_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Each row shows the index plus one, the day with the month name, the day type, the
        /// apply-to text and the start text. The month name comes from a new DateTimeFormatInfo,
        /// which is culture-independent, so a record on day 5 of month 3 shows "5-March" whatever
        /// the user's culture.
        /// </summary>
        private void RefreshHolidayDateList()
        {
            lvSelDates.Items.Clear();
            int Day, Month, Year;
            DateTimeFormatInfo dfi = new DateTimeFormatInfo();
            ListViewItem item;
            for (int index = 0; index < _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord.Count; index++)
            {
                Day = _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].Fdtholiday.Day;
                Month = _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].Fdtholiday.Month;
                Year = _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].Fdtholiday.Year;
                // Looks up the code for the record's apply-to text. With code 1 the text is shown
                // alone; with any other code the year is appended, so text "X" with year 2030
                // shows "X-2030".
                int ApplyType = ConfigurationUtility.GetParameterCodeByDescription(_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListApplyType, _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].FApplyYr);
                item = lvSelDates.Items.Add((index + 1).ToString());
                item.SubItems.Add(Day.ToString() + "-" + dfi.GetMonthName(Month));
                item.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].FDayType.ToString());
                if (ApplyType == 1)
                {
                    item.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].FApplyYr);
                }
                else
                {
                    item.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].FApplyYr + "-" + Year.ToString());
                }
                item.SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord[index].FDOW);

            }

        }

        /// <summary>
        /// Rows are walked from last to first so that RemoveAt(i) never shifts a record still to be
        /// checked. With rows 1 and 3 selected, removing 3 first leaves 1 at its index. This relies
        /// on list rows and record indices matching.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            for (int i = lvSelDates.Items.Count - 1; i >= 0; i--)
            {
                if (lvSelDates.Items[i].Selected)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord.RemoveAt(i);
                }
            }
            RefreshHolidayDateList();
            ShowMaximumNoAndNoOfSelectedDate();
        }


        #region Connection progress form implementation
        /// <summary>
        /// Creates a new status form, fills it from the operation code and shows it modally,
        /// blocking until it closes; the callback updates this same instance while it is open.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string strOperationMessage = "", StrStatusMessage = "", StrResultMessage = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref strOperationMessage, ref StrStatusMessage, ref StrResultMessage);
            frmStatus.SetOperationMessage(strOperationMessage);
            frmStatus.SetStatusMessage(StrStatusMessage);
            frmStatus.SetResultMessage(StrResultMessage);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it, so a successful
        /// operation dismisses the dialog without the user pressing OK.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string strOperationMessage = "", StrStatusMessage = "", StrResultMessage = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref strOperationMessage, ref StrStatusMessage, ref StrResultMessage);
            frmStatus.SetOperationMessage(strOperationMessage);
            frmStatus.SetStatusMessage(StrStatusMessage);
            frmStatus.SetResultMessage(StrResultMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Unlike the success path, the status text comes from FStatusCode rather than from the
        /// operation code; the dialog stays open until the user presses OK.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string strOperationMessage = "", StrStatusMessage = "", StrResultMessage = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref strOperationMessage, ref StrStatusMessage, ref StrResultMessage);
            frmStatus.SetOperationMessage(strOperationMessage);

            StrStatusMessage = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(StrStatusMessage);

            frmStatus.SetResultMessage(StrResultMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Shows its own modal dialog with status message 17 when the controller's port check
        /// fails.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string strOperationMessage = "", StrStatusMessage = "", StrResultMessage = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref strOperationMessage, ref StrStatusMessage, ref StrResultMessage);
            frmStatus.SetOperationMessage(strOperationMessage);
            StrStatusMessage = StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(StrStatusMessage);
            frmStatus.SetResultMessage(StrResultMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        #endregion

        /// <summary>
        /// The background read of section 6 is started before the progress dialog is shown, because
        /// the dialog blocks this handler until it closes. The operation code for read is 26.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(26);
                return;
            }
            _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
            _GetConfigurationDelegate.BeginInvoke(6, new AsyncCallback(ReadConfigurationCallBack), null);

            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            this.Invoke(UpdateProgressFormDelegate, new object[] { 26 });
        }
        /// <summary>
        /// Runs on a worker thread, so all UI updates go through Invoke; on success the list is
        /// reloaded from the configuration data, and the plug-in status is then updated with the
        /// result either way.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int Result = 0;
            Result = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = Result;
            if (Result == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { 26 });
                this.Invoke(new UpdateHandler(SetUpValues));

            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { 26 });
            }
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(Result);

        }

        /// <summary>
        /// Uses the same pattern as the read callback with apply's operation code 25; the list is
        /// not refreshed because the local records were the data sent.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int result = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = result;
            if (result == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            this.Invoke(UpdateProgressFormDelegate, new object[] { 25 });
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(result);
        }

        /// <summary>
        /// Three checks run in order before writing: the port check, configuration support at
        /// access level 3, and the section status check for section 6. The last two failures set
        /// FStatusCode themselves and then show the form SetFailureStatus has just filled.
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            
            UpdateProgressStatusPlugIn(-1);
          
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(25);
                return;
            }
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(3, false))
            {

                FStatusCode = 18;//Invalid Access Level messag
                SetFailureStatus(25);
                frmStatus.ShowDialog();
                return;

            }
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar(6) == true)
            {
                _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                _SetConfigurationDelegate.BeginInvoke(6, new AsyncCallback(SetConfigurationCallBack), null);

                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                this.Invoke(UpdateProgressFormDelegate, new object[] { 25 });
            }
            else
            {
                FStatusCode = 21; //One more OBIS code needs to be read.
                SetFailureStatus(25);
                frmStatus.ShowDialog();
            }
        }

        /// <summary>
        /// True only turns the text red and keeps whatever text the caller set, while false turns
        /// it green and replaces the text with the information string, overwriting any text set
        /// just before the call.
        /// </summary>
        internal void SetStatusMessage(bool Aflag)
        {
            FdglblErrorMsg.FadingEnabled = false;
            if (Aflag == true)
            {
                FdglblErrorMsg.ForeColor = Color.Red;
            }
            else
            {
                
                FdglblErrorMsg.ForeColor = Color.Green;
                FdglblErrorMsg.Text = resource.GetString("RS_HolidayInfo");
                
            }
        }
        #endregion

        /// <summary>
        /// These match the controller's get and set calls, which take a section number and return a
        /// result code that the callbacks treat as success when it is 0.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateHandler();
        private delegate void UpdateProgressForm(int OpnCode);

        /// <summary>
        /// When the frame becomes visible it sets help context 113, resets both status displays and
        /// shows help only for meter types 1 to 4. The day-type refresh and the culture reset run
        /// on hiding as well as on showing.
        /// </summary>
        private void HolidayDatesFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {                
                // handling context sensitive help
                int i = 113;
                BaseListboxFrame.HelpContextID = i.ToString();

                UpdateProgressStatusPlugIn(-1);
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));

                // enables or disables the help button depending on the meter type
                i = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                switch (i)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }
            }
          
            ShowDayType();

            //Set back to original culture
            CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Replaces the thread's culture with a new instance built from its name alone, which
            // drops any format changes made to the current culture object.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(ci.Name);


        }

        private void HolidayDatesFrame_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the section's FMax limit beside the current number of records; the counts only
        /// report these values and do not themselves block adding.
        /// </summary>
        private void ShowMaximumNoAndNoOfSelectedDate()
        {
            lblMaxNoOfDate.Visible = true; lblSelectedNoOfDate.Visible = true;
            int Max = _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.ObjHolidayDatesNoofDatesLimit.FMax;
            int Selected = _panelMeter.FObjController.FObjConfigurationData.FObjHolidayDates.FObjListHolidayRecord.Count;
            LblCountOfSelectedDate.Text = Selected.ToString();
            lblMaximumCount.Text = Max.ToString();
            LblCountOfSelectedDate.Visible = true;
            lblMaximumCount.Visible = true;

        }


        /// <summary>
        ///  this event handles the Help button functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelpUsingContextIDPlugIn();
        }

        private void DTPHoliDate_Validating(object sender, CancelEventArgs e)
        {
            // Only meter type 4 gets this check; other meter types rely on the picker's own
            // minimum and maximum dates.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {


                // The limit string is parsed with the invariant culture, so the result does not
                // depend on the user's regional settings.
                DateTime MaxDateTime = Convert.ToDateTime("2055-12-31 23:59:59", CultureInfo.InvariantCulture);

                DateTimePicker Adtp = (DateTimePicker)sender;
                // Compare returns a positive number only when the limit is later than the picked
                // value, so a value equal to or after the limit falls through to the cancel below.
                if (DateTime.Compare(MaxDateTime, Adtp.Value) > 0)
                {
                    e.Cancel = false;
                    FdglblErrorMsg.Text = resource.GetString("RS_DSTDateInfo");
                    SetStatusMessage(false);
                    return;
                }

                // Cancelling Validating keeps focus in the picker until an earlier date is chosen,
                // and the message is shown in red.
                e.Cancel = true;
                FdglblErrorMsg.Text = resource.GetString("MaxDateValidationMessage");
                SetStatusMessage(true);
            }
        }

    }
}
