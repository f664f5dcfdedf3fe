/*
 * Lets the user pick a day on a month calendar and either the live clock time or a custom time,
 * then has the panel meter's controller set the meter clock, showing progress and outcome in a
 * modal status dialog. A background thread started on Load loops without end, marshalling onto the
 * UI thread to refresh the time labels and recompute _dateTimeToSet. The Set Time button checks
 * the port and the access level, starts PerformTimeSet asynchronously through a delegate, and
 * opens the progress dialog. The completion callback then rewrites the frmStatus instance that
 * SetUpProgress last created, so the two share that field.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using System.Threading;
using System.Resources;
using System.Reflection;
using ZalviLin;
using Spark.Extensions;


namespace IxraRen.Frames.Action
{
    public partial class TimeSetFrame : BaseReadingFrame
    {
        #region Members
        /// <summary>
        /// Holds the delegate bound to the controller's PerformTimeSet, so that timeSetCallback can
        /// call EndInvoke on the same instance that began the call.
        /// </summary>
        private TimeSetDelegate _TimeSetDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Status dialog shared by every status method; SetUpProgress and CommsBusyState replace it
        /// with a new instance, while SetFailureStatus and the success methods only update
        /// whichever instance is current.
        /// </summary>
        private IxraRen.Forms.ConnectionStatusForm frmStatus;
        private Thread timeSyncThread;
        PanelMeter _panelMeter;
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// Culture captured at construction; setupGUI reads its name to choose the time picker
        /// format.
        /// </summary>
        System.Globalization.CultureInfo ci;
        #endregion

        #region Constructor
        public TimeSetFrame(PanelMeterFrame panelMeterFrame)
        {
            InitializeComponent();
            resources = new ResourceManager(GetType());

            _panelMeter = panelMeterFrame.PanelMeter;
          
            #region New format - Russia time
            // Must run before setupGUI, which dereferences ci.
            ci = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(ci.Name);
            #endregion
            setupGUI();
            //lang change - for buttons of progressform            
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
        }
        #endregion
        #region Methods
        private void setupGUI()
        {
            // Time format follows the culture: en-GB gets a 12-hour clock with an AM/PM
            // designator, so 14:05:09 shows as 02:05:09.PM, and every other culture shows
            // 14:05:09.
            timePicker.Format = DateTimePickerFormat.Custom;
            if (ci.Name.Equals("en-GB"))
            {
                this.timePicker.CustomFormat = "hh:mm:ss.tt";
            }
            else
            {
                this.timePicker.CustomFormat = "HH:mm:ss";
            }
            // Spin buttons replace the drop-down calendar, since the picker edits only the time
            // part.
            this.timePicker.ShowUpDown = true;
            chkDST.Checked = chkCustomTime.Checked = false;
            // The picker starts at midnight today and stays disabled until the custom-time box is
            // checked.
            this.timePicker.Enabled = false;
            DateTime dt = DateTime.Now;
            DateTime dt1 = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
            this.timePicker.Value = dt1;
            Font MyFont = new System.Drawing.Font(this.Font, FontStyle.Bold);
            this.lblMeterDateTime.Font = MyFont;
            // Limiting the selection to one day makes SelectionRange.Start the single chosen date
            // that every date calculation below reads.
            monthCalendar.MaxSelectionCount = 1;
        }
        
        private void TimeSetFrame_Load(object sender, EventArgs e)
        {            
            this.SuspendLayout();
            // A background thread does not keep the process alive, so the endless loop in
            // setSystemTime cannot block application exit.
            timeSyncThread = new Thread(new ThreadStart(setSystemTime));           
            timeSyncThread.IsBackground = true;
            timeSyncThread.Start();           
            this.ResumeLayout();
        }
        /// <summary>
        /// Runs on the worker thread and loops until an exception escapes, for example when Invoke
        /// is called after the frame is gone; the exception is only logged.
        /// </summary>
        private void setSystemTime()
        {
            string currentSysTime = string.Empty;
            string dateTime_meter = string.Empty;
            try
            {
                while (true)
                {
                    // Uses the 12-hour "hh" pattern with the invariant culture, so 15:04:05
                    // displays as 03:04:05 with no AM/PM marker.
                    currentSysTime = DateTime.Now.ToString("hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    dateTime_meter = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss",System.Globalization.CultureInfo.InvariantCulture);                    
                    // Control reads and writes must happen on the UI thread, so the target time is
                    // computed inside Invoke, which blocks this thread until the delegate has run.
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        lblSystemTimeValue.Text = currentSysTime;
                        lblMeterDateTime.Text = dateTime_meter;
                        if (chkCustomTime.Checked)
                        {
                            // Custom time: date from the calendar and time from the picker, so a
                            // picker value of 14:30:00 gives the chosen day at 14:30:00.
                            _dateTimeToSet = new DateTime(monthCalendar.SelectionRange.Start.Year, monthCalendar.SelectionRange.Start.Month, monthCalendar.SelectionRange.Start.Day,
                                timePicker.Value.Hour,timePicker.Value.Minute,timePicker.Value.Second);
                        }
                        else
                        {
                        // Otherwise the chosen day is combined with the current clock time,
                        // keeping the target moving with the system clock.
                        _dateTimeToSet = new DateTime(monthCalendar.SelectionRange.Start.Year, monthCalendar.SelectionRange.Start.Month, monthCalendar.SelectionRange.Start.Day,
                            DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                        }
                        // Shows the computed target in the UI thread's current-culture default
                        // format.
                        lblMeterDateTime.Text = _dateTimeToSet.ToString();
                    }));
                    Application.DoEvents();
                }//End of While
            }
            catch (Exception ex)
            {
                Logger.Log("TimeSetFrame", "setSystemTime :" + ex.Message);
            }
        }

        private void chkCustomTime_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box passes false, which disables the system-time caption and value and
            // enables the picker; unchecking reverses this.
            setCustomTimeUI(!chkCustomTime.Checked);
        }

        private void setCustomTimeUI(bool aValue)
        {
            lblSysTimeCaption.Enabled = aValue;
            lblSystemTimeValue.Enabled = aValue;
            this.timePicker.Enabled = !aValue;
        }

        private void monthCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Stores the chosen day as a short date string in the current culture.
            selectedDate = monthCalendar.SelectionRange.Start.ToShortDateString();
        }
        /// <summary>
        /// Builds the target on demand with the same rule the worker loop uses, but at the moment
        /// of the call rather than from the last loop pass.
        /// </summary>
        public DateTime GetCalenderDateTime()
        {
            if (chkCustomTime.Checked)
            {
                return new DateTime(monthCalendar.SelectionRange.Start.Year, monthCalendar.SelectionRange.Start.Month, monthCalendar.SelectionRange.Start.Day,
                    timePicker.Value.Hour, timePicker.Value.Minute, timePicker.Value.Second);
            }
            return new DateTime(monthCalendar.SelectionRange.Start.Year, monthCalendar.SelectionRange.Start.Month, monthCalendar.SelectionRange.Start.Day,
                DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        }
        #endregion
        #region Events
        private void btnSetTime_Click(object sender, EventArgs e)
        {
            try
            {
                // Defaults to the value last computed by the worker loop.
                DateTime selectedDateTimeToSet = _dateTimeToSet;
                // The port check comes first; when it fails, the busy dialog is shown and nothing
                // is sent to the meter.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    CommsBusyState(Convert.ToInt32(ConstantDeclaration.OperationType.RC_ACTION_TIMESET));
                }
                else if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(1, false))
                {
                    // SetFailureStatus takes its status text from FStatusCode, so the code is set
                    // before the call; the dialog shown is whatever frmStatus instance is current.
                    FStatusCode = 18;
                    SetFailureStatus(68);
                    frmStatus.ShowDialog();
                }
                else
                {
                    // Only for this protocol version with DST checked is the target recomputed at
                    // click time instead of taken from the loop's cached value.
                    if (_panelMeter.FObjController.FDLMS_Version == ConstantDeclaration.DLMSProtocolVersion.DLMS_V3_1_2014 && chkDST.Checked)
                    {
                        selectedDateTimeToSet = GetCalenderDateTime();
                    }
                    _TimeSetDelegate = new TimeSetDelegate(_panelMeter.FObjController.PerformTimeSet);
                    // PerformTimeSet runs on a thread-pool thread; timeSetCallback receives its
                    // result when it finishes.
                    _TimeSetDelegate.BeginInvoke(selectedDateTimeToSet, chkDST.Checked, new AsyncCallback(timeSetCallback), null);

                    UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    // Invoke from the UI thread runs SetUpProgress directly, and its ShowDialog
                    // blocks here; the callback's Invoke calls are handled by that dialog's
                    // message loop while it is open.
                    this.Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.TIMESET));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("TimeSetFrame", "btnSetTime_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Builds a fresh status dialog with the operation and result texts for the given code and
        /// a communication-busy status, then shows it modally with the OK button enabled.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string operation = "";
            string state = "";
            string result = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref operation, ref state, ref result);
            frmStatus.SetOperationMessage(operation);
            state = ZalviLin.StatusMessageDescription.GetStatusMessages((int)StatusMessageDescription.LeafAccessStatusCode.COMMUNICATION_BUSY);
            frmStatus.SetStatusMessage(state);
            frmStatus.SetResultMessage(result);            
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Runs on the thread that finished PerformTimeSet, so every dialog update is marshalled
        /// with Invoke.
        /// </summary>
        private void timeSetCallback(IAsyncResult ar)
        {
            try
            {
                FStatusCode = _TimeSetDelegate.EndInvoke(ar);
                if (FStatusCode == ConstantDeclaration.onSuccess)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatusWithModalPopup);
                    this.Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.TIMESET));
                }
                else
                {
                    // These three failure codes are all reported to the user as the meter time
                    // being unreachable; any other code is shown as returned.
                    if (FStatusCode == (Int32)StatusMessageDescription.NetworkConnectionStatusCode.RETRY_EXCEEDED
                        || FStatusCode == (Int32)StatusMessageDescription.GeneralConfigureCode.DLMS_CONFIGURE_FAILED
                        || FStatusCode == (Int32)StatusMessageDescription.GeneralConfigureCode.DISCONNECTION_ERROR)
                    {
                        FStatusCode = Convert.ToInt32(StatusMessageDescription.LeafAccessStatusCode.METER_TIME_NOT_REACHABLE);
                    }
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    this.Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.TIMESET));
                }
                // Passes the final code, after any remapping, to the plug-in status area.
                this.UpdateProgressStatusPlugIn(FStatusCode);
            }
            catch (Exception ex)
            {
                Logger.Log("TimeSetFrame", "timeSetCallback :" + ex.Message);
                // Failure reporting is wrapped again so that an exception from Invoke is logged
                // rather than escaping the callback thread.
                try
                {
                    FStatusCode = Convert.ToInt32(StatusMessageDescription.LeafAccessStatusCode.METER_TIME_NOT_REACHABLE);
                    this.Invoke(new UpdateProgressForm(SetFailureStatus), Convert.ToInt32(OperationType.TIMESET));
                }
                catch (Exception exInner)
                {
                    Logger.Log("TimeSetFrame", "timeSetCallback :" + exInner.Message);
                }
            }
        }

        /// <summary>
        /// Fills the current dialog with failure texts: operation and result come from the
        /// operation code, and status comes from FStatusCode rather than the argument.
        /// </summary>
        public void SetFailureStatus(Int32 Opncode)
        {
            string operation = "";
            string state = "";
            string result = "";

            OperationTypeDescription.SetUpFailure(Opncode, ref operation, ref state, ref result);
            frmStatus.SetOperationMessage(operation);
            state = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(state);
            frmStatus.SetResultMessage(result);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        public void SetUpProgress(Int32 OpnCode)
        {
            string Operation = "";
            string State = "";
            string Result = "";
            // Creates a new dialog, so later status updates go to this instance, and shows it
            // modally, leaving it open for the callback to update.
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref Operation, ref State, ref Result);
            frmStatus.SetOperationMessage(Operation);
            frmStatus.SetStatusMessage(State);
            frmStatus.SetResultMessage(Result);
            frmStatus.ShowDialog();
        }

        public void SetSuccessStatus(Int32 OpnCode)
        {
            string Operation = "";
            string State = "";
            string Result = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref Operation, ref State, ref Result);
            frmStatus.SetOperationMessage(Operation);
            frmStatus.SetStatusMessage(State);
            frmStatus.SetResultMessage(Result);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a modal form closes it, so this variant dismisses the
            // dialog.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Same texts as SetSuccessStatus, but DialogResult is left unset, so the dialog stays open
        /// until the user presses OK.
        /// </summary>
        public void SetSuccessStatusWithModalPopup(Int32 OpnCode)
        {
            string Operation = "";
            string State = "";
            string Result = "";

            OperationTypeDescription.SetUpSuccess(OpnCode, ref Operation, ref State, ref Result);
            frmStatus.SetOperationMessage(Operation);
            frmStatus.SetStatusMessage(State);
            frmStatus.SetResultMessage(Result);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;

        }
        private void TimeSetFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Refreshes the meter status detail with the localized time-set caption.
            UpdateProgressStatusPlugIn(-1); // remove status code when navigating between frames.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("TimeSetStatus")));//lang change
        }

        private void TimeSetFrame_VisibleChanged_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1); // remove status code when navigating between frames. 
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("TimeSetStatus")));//lang change
        }

        private void TimeSetFrame_VisibleChanged_2(object sender, EventArgs e)
        {
            try
            {
                this.SuspendLayout();
                // The help context is set on every visibility change, before the visibility test,
                // so the help button opens the time-set topic.
                BaseReadingFrame.HelpContextID = ((int)CMVConstant.FrameIDList.TimeSetFrame).ToString();
                if (this.Visible)
                {
                    UpdateProgressStatusPlugIn(-1); // remove status code when navigating between frames. 
                    UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("TimeSetStatus")));//lang change
                }
            }
            catch (Exception exp)
            {
                Logger.Log("TimeSetFrame: TimeSetFrame_VisibleChanged_2", exp.Message);
            }
            // Resumed outside the try block so layout is restored even when the refresh throws.
            this.ResumeLayout();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelpUsingContextIDPlugIn();
        }
        #endregion
        #region members
        /// <summary>
        /// Written by the worker loop on the UI thread and read by the Set Time click handler.
        /// </summary>
        public DateTime _dateTimeToSet{get;set;}
        private int FStatusCode = -1;
        private string selectedDate = string.Empty;
        private string selectedTime = string.Empty;
        /// <summary>
        /// Returns the integer status code that timeSetCallback compares against onSuccess.
        /// </summary>
        private delegate int TimeSetDelegate(DateTime aNewDateTime, bool aIsDSTApplied);
        private delegate void UpdateProgressForm(Int32 OpnCode);
        #endregion

    }
}
