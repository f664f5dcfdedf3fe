/*
 * Shows the power quality event section held by the panel meter's controller, lets the user edit
 * it, and reads it from or writes it to the meter. SetUpValues fills the grid with one row per
 * event and tags each row with its event object. Limit decides which limit cells a row may edit,
 * and LimitText formats each shown value and also writes missing limits from their defaults into
 * the model. Grid and check box handlers write straight into the section object, guarded by
 * _isLoading. Apply and read run the controller call on a worker thread through BeginInvoke and
 * show a modal status dialog, which the callbacks update through Invoke. FStatusCode carries the
 * result code into SetFailureStatus, so it must be set before that method runs.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using VelriNex.CommonClass;
using VelriNex.ConfigurationData;
using ZalviLin;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Page of the power quality event section (FObjPowerQualityEvent), in the way of the sibling pages: the
    /// events the meter logs, each with its occurrence, lower occurrence and restoration limits, the sliding
    /// reference, the waveform and RMS loggers, and the switch that disables the whole section. A limit is
    /// editable where the event has a limit detail of that type and must lie in the detail's range. Read and
    /// apply go through the controller like the other pages; the section check asks for at least one event while
    /// the section is enabled.
    /// </summary>
    public partial class PQEventFrame : BaseConfigFrame
    {
        #region Variable Declaration

        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;

        /// <summary>
        /// Shape shared by the controller's SetConfigurationData and GetConfigurationData, so
        /// either can be started with BeginInvoke and finished with EndInvoke in its callback.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateProgressForm(int OpnCode);
        private delegate void UpdateHandler();

        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate;
        private IxraRen.Forms.ConnectionStatusForm frmStatus;
        /// <summary>
        /// Result code read by SetFailureStatus. Every failure path assigns it before calling that
        /// method; -1 is only the starting value.
        /// </summary>
        private int FStatusCode = -1;

        /// <summary>Set while SetUpValues fills the controls, so their change handlers write nothing back.</summary>
        private bool _isLoading;

        /// <summary>Limit types of the event limit details, compared trimmed and upper-cased.</summary>
        private const string OccurrenceLimitType = "OCCURRENCE";
        private const string RestorationLimitType = "RESTORATION";
        /// <summary>Guess: no data names the type of the lower occurrence limit; the name the column's value implies.</summary>
        private const string LowerOccurrenceLimitType = "LOWEROCCURRENCE";

        /// <summary>
        /// Section number passed to the controller for both the read and the write, and to the
        /// pre-apply section check.
        /// </summary>
        private const int PowerQualityEventSection = (int)ConstantDeclaration.LogicalSectionOrder.PowerQualityEvent;

        #endregion

        public PQEventFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // Alpha 0 makes the flat help button's border fully transparent.
            this.btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        private Cfg_PowerQualityEvent Section
        {
            // Read through the controller on every use rather than cached, so after a read the
            // handlers see whatever object the controller now holds.
            get { return _panelMeter.FObjController.FObjConfigurationData.FObjPowerQualityEvent; }
        }

        #region Methods

        private void PQEventFrame_Load(object sender, EventArgs e)
        {
            try
            {
                frmStatus = new IxraRen.Forms.ConnectionStatusForm();
                // In offline mode there is no meter to talk to, so both meter buttons stay
                // disabled and only the local section can be edited.
                applyBtn.Enabled = !_panelMeter.FObjController.IsOfflineMode;
                readBtn.Enabled = !_panelMeter.FObjController.IsOfflineMode;
                Section.FObjSectionInfo.FIsVisited = true;
                SetUpValues();
            }
            catch (Exception ex)
            {
                Logger.Log("PQEventFrame", "PQEventFrame_Load :" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the controls from the section. The section counts as configured once its values are shown.
        /// </summary>
        private void SetUpValues()
        {
            _isLoading = true;
            try
            {
                // Set before any control is filled, so the section is marked configured even if
                // filling fails partway.
                Section.FObjSectionInfo.FIsConfigured = true;
                chkDisablePQEvents.Checked = Section.FDisablePQSection;
                // The meter keeps a single sliding reference flag on the first event; with an
                // empty event list the box is simply unchecked.
                chkSlidingReference.Checked = Section.ObjListPowerQualityEvent.Count > 0 && Section.ObjListPowerQualityEvent[0].IsSlidingRefConfigured;
                chkWaveformLogger.Checked = Section.Waveformlogger;
                chkRMSLogger.Checked = Section.RMSlogger;

                dgvPQEvents.Rows.Clear();
                foreach (Cfg_PowerQualityEventAlarms_Parameters pqEvent in Section.ObjListPowerQualityEvent)
                {
                    // Values follow the grid's column order: select, name, the three limits, then
                    // the unit. LimitText may write a default into the event while it builds its
                    // row.
                    int row = dgvPQEvents.Rows.Add(pqEvent.FIsSelected, pqEvent.EventName,
                        LimitText(pqEvent, OccurrenceLimitType, pqEvent.FOccurrenceLimit),
                        LimitText(pqEvent, LowerOccurrenceLimitType, pqEvent.FLowerOccurrenceLimit),
                        LimitText(pqEvent, RestorationLimitType, pqEvent.FRestorationLimit),
                        Unit(pqEvent));
                    // Every later handler gets the event object back from the row tag, so edits go
                    // straight to the model without any lookup by name.
                    dgvPQEvents.Rows[row].Tag = pqEvent;
                    // A limit cell is editable only when the event has a limit detail of that
                    // type. CellValidating relies on this and dereferences the detail without a
                    // null check.
                    dgvPQEvents.Rows[row].Cells[colOccurrenceLimit.Index].ReadOnly = Limit(pqEvent, OccurrenceLimitType) == null;
                    dgvPQEvents.Rows[row].Cells[colLowerOccurrenceLimit.Index].ReadOnly = Limit(pqEvent, LowerOccurrenceLimitType) == null;
                    dgvPQEvents.Rows[row].Cells[colRestorationLimit.Index].ReadOnly = Limit(pqEvent, RestorationLimitType) == null;
                }
                // Set here as well as in the check box handler, because CheckedChanged does not
                // fire when the loaded value equals the box's current state.
                grpBxPQEvents.Enabled = grpBxLoggers.Enabled = !chkDisablePQEvents.Checked;
                SetStatusMessage(false);
            }
            catch (Exception ex)
            {
                Logger.Log("PQEventFrame", "SetUpValues :" + ex.Message);
            }
            finally
            {
                // Cleared in finally, so a failed fill does not leave every handler ignoring user
                // edits.
                _isLoading = false;
            }
        }

        private static PowerQualityEventAlarmLimitDetail Limit(Cfg_PowerQualityEventAlarms_Parameters aEvent, string aLimitType)
        {
            if (aEvent.FPowerQualityEventAlarmLimitDetails == null)
            {
                return null;
            }
            // Spaces are removed and the text upper-cased before comparing, so a detail typed
            // "Lower Occurrence" matches LOWEROCCURRENCE. With duplicate types, the first match
            // wins.
            return aEvent.FPowerQualityEventAlarmLimitDetails.FirstOrDefault(row => row.FLimitType != null && row.FLimitType.Replace(" ", "").ToUpper().Trim() == aLimitType);
        }

        /// <summary>
        /// The value shown for a limit: the stored one, else the detail's default, and "--" for a limit the event
        /// does not have.
        /// </summary>
        private static string LimitText(Cfg_PowerQualityEventAlarms_Parameters aEvent, string aLimitType, double? aValue)
        {
            PowerQualityEventAlarmLimitDetail detail = Limit(aEvent, aLimitType);
            if (detail == null)
            {
                // With no detail, the cell is read-only. A stored value is still shown; otherwise
                // "--" marks the limit as not applicable.
                return aValue.HasValue ? aValue.Value.ToString(CultureInfo.CurrentCulture) : "--";
            }
            // Loading fills a missing limit from the detail's default and stores it in the event.
            // For example, with FOccurrenceLimit null and a default of 90, the cell shows "90" and
            // the event now holds 90. Just opening the page can therefore change the
            // configuration.
            if (!aValue.HasValue && detail.FDefaultValue.HasValue)
            {
                aValue = detail.FDefaultValue.Value;
                SetLimit(aEvent, aLimitType, aValue.Value);
            }
            // An applicable limit with neither a stored value nor a default shows an empty,
            // editable cell.
            return aValue.HasValue ? aValue.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
        }

        private static string Unit(Cfg_PowerQualityEventAlarms_Parameters aEvent)
        {
            // The unit comes from the occurrence detail, falling back to the restoration detail.
            // It is empty when the event has neither.
            PowerQualityEventAlarmLimitDetail detail = Limit(aEvent, OccurrenceLimitType) ?? Limit(aEvent, RestorationLimitType);
            return detail == null ? string.Empty : detail.FUnitValue;
        }

        private static void SetLimit(Cfg_PowerQualityEventAlarms_Parameters aEvent, string aLimitType, double aValue)
        {
            // Matching is on the normalised type constants, so any other string leaves the event
            // unchanged.
            switch (aLimitType)
            {
                case OccurrenceLimitType:
                    aEvent.FOccurrenceLimit = aValue;
                    break;
                case LowerOccurrenceLimitType:
                    aEvent.FLowerOccurrenceLimit = aValue;
                    break;
                case RestorationLimitType:
                    aEvent.FRestorationLimit = aValue;
                    break;
            }
        }

        /// <summary>
        /// Returns null for the select, name and unit columns, which both grid handlers use to skip
        /// non-limit cells.
        /// </summary>
        private string LimitTypeOfColumn(int aColumnIndex)
        {
            if (aColumnIndex == colOccurrenceLimit.Index)
            {
                return OccurrenceLimitType;
            }
            if (aColumnIndex == colLowerOccurrenceLimit.Index)
            {
                return LowerOccurrenceLimitType;
            }
            if (aColumnIndex == colRestorationLimit.Index)
            {
                return RestorationLimitType;
            }
            return null;
        }

        /// <summary>
        /// true shows the current text in red; false shows the green info text.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            // Fading is switched off so the message stays visible until the next status change.
            FdgLblErrorMsg.FadingEnabled = false;
            if (Aflag)
            {
                FdgLblErrorMsg.ForeColor = Color.Red;
            }
            else
            {
                FdgLblErrorMsg.ForeColor = Color.Green;
                FdgLblErrorMsg.Text = "Select the power quality events the meter logs and set their limits.";
            }
        }

        /// <summary>
        /// The section check of the controller: nonzero (with its message shown) when no event is selected while
        /// the section is enabled.
        /// </summary>
        private int ValidateSelection()
        {
            // The controller's rule for the section is used rather than one in this page. Zero
            // means valid, and any other code is turned into the message shown in red.
            int resultCode = _panelMeter.FObjController.ValidateRecord(Section, Section.FObjSectionInfo.FStructSectionNumber);
            if (resultCode == 0)
            {
                SetStatusMessage(false);
            }
            else
            {
                FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(resultCode);
                SetStatusMessage(true);
            }
            return resultCode;
        }

        #endregion

        #region Event Handlers

        private void chkDisablePQEvents_CheckedChanged(object sender, EventArgs e)
        {
            // Runs before the _isLoading check, so the group boxes follow the box during loading
            // too; only the write to the model and the check are skipped then.
            grpBxPQEvents.Enabled = grpBxLoggers.Enabled = !chkDisablePQEvents.Checked;
            if (_isLoading)
            {
                return;
            }
            Section.FDisablePQSection = chkDisablePQEvents.Checked;
            // Re-checked at once, since enabling the section may make an empty selection invalid,
            // and disabling it clears that error.
            ValidateSelection();
        }

        private void chkSlidingReference_CheckedChanged(object sender, EventArgs e)
        {
            // The meter keeps one sliding reference flag, stored on the first event.
            if (!_isLoading && Section.ObjListPowerQualityEvent.Count > 0)
            {
                Section.ObjListPowerQualityEvent[0].IsSlidingRefConfigured = chkSlidingReference.Checked;
            }
        }

        private void chkWaveformLogger_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                Section.Waveformlogger = chkWaveformLogger.Checked;
            }
        }

        private void chkRMSLogger_CheckedChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
            {
                Section.RMSlogger = chkRMSLogger.Checked;
            }
        }

        private void dgvPQEvents_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box at once, so its change is seen without leaving the cell.
            if (dgvPQEvents.IsCurrentCellDirty && dgvPQEvents.CurrentCell is DataGridViewCheckBoxCell)
            {
                dgvPQEvents.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvPQEvents_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string limitType = LimitTypeOfColumn(e.ColumnIndex);
            // Only editable limit cells are checked. The ReadOnly test also guarantees the detail
            // below is non-null.
            if (_isLoading || limitType == null || dgvPQEvents.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                return;
            }
            PowerQualityEventAlarmLimitDetail detail = Limit((Cfg_PowerQualityEventAlarms_Parameters)dgvPQEvents.Rows[e.RowIndex].Tag, limitType);
            double value;
            // The text is parsed with the current culture, the same way CellValueChanged later
            // parses it. Empty or non-numeric text fails like an out-of-range value. A missing
            // bound is not checked and prints as empty in the message; with min 0, max 100 and
            // unit "%", the message reads "Enter a value from 0 to 100 %.".
            if (!double.TryParse(Convert.ToString(e.FormattedValue), NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                || (detail.FMinValue.HasValue && value < detail.FMinValue.Value)
                || (detail.FMaxValue.HasValue && value > detail.FMaxValue.Value))
            {
                FdgLblErrorMsg.Text = "Enter a value from " + detail.FMinValue + " to " + detail.FMaxValue + " " + detail.FUnitValue + ".";
                SetStatusMessage(true);
                // Cancelling keeps the user in the cell, so no invalid value reaches
                // CellValueChanged.
                e.Cancel = true;
            }
        }

        private void dgvPQEvents_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row, which has no event in its tag.
            if (_isLoading || e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = dgvPQEvents.Rows[e.RowIndex];
            Cfg_PowerQualityEventAlarms_Parameters pqEvent = (Cfg_PowerQualityEventAlarms_Parameters)row.Tag;
            if (e.ColumnIndex == colSelect.Index)
            {
                // A null cell value converts to false, so an untouched box counts as unselected.
                pqEvent.FIsSelected = Convert.ToBoolean(row.Cells[e.ColumnIndex].Value);
                ValidateSelection();
                return;
            }
            string limitType = LimitTypeOfColumn(e.ColumnIndex);
            if (limitType != null)
            {
                // Parse cannot fail here, because CellValidating already accepted this text under
                // the same number style and culture.
                SetLimit(pqEvent, limitType, double.Parse(Convert.ToString(row.Cells[e.ColumnIndex].Value), NumberStyles.Float, CultureInfo.CurrentCulture));
                SetStatusMessage(false);
            }
        }

        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // -1 clears the progress status before a new operation begins.
            UpdateProgressStatusPlugIn(-1);
            // If the port is taken, a busy-port dialog is shown and nothing is sent.
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION);
                return;
            }
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.AccessLevels.Write, false))
            {
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS;
                SetFailureStatus(OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION);
                // Reuses the dialog created on load or by the last operation. SetFailureStatus has
                // just filled in its texts.
                frmStatus.ShowDialog();
                return;
            }
            // Both the page's own selection rule and the controller's pre-apply section check must
            // pass before anything is written.
            if (ValidateSelection() != 0 || !_panelMeter.FObjController.SectionStatusBeforeApplyingTar(PowerQualityEventSection))
            {
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_POWERQUALITYEVENT_SETCONFIGURATION;
                SetFailureStatus(OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION);
                frmStatus.ShowDialog();
                return;
            }
            _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
            // The write runs on a worker thread, and SetConfigurationCallBack runs there when it
            // completes.
            _SetConfigurationDelegate.BeginInvoke(PowerQualityEventSection, new AsyncCallback(SetConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            // Called on the UI thread, so SetUpProgress runs directly. Its ShowDialog blocks here,
            // but its message loop still handles the callback's Invoke calls that update and close
            // the dialog.
            this.Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION });
        }

        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_GET_PowerQualityEvent_CONFIGURATION);
                return;
            }
            _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
            // Same pattern as apply. No access or selection checks are made before a read.
            _GetConfigurationDelegate.BeginInvoke(PowerQualityEventSection, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            this.Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_PowerQualityEvent_CONFIGURATION });
        }

        /// <summary>
        /// Runs on the thread that finished the write; the dialog is updated through Invoke.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // EndInvoke returns the status code from SetConfigurationData, where zero means
            // success.
            int statusCode = _SetConfigurationDelegate.EndInvoke(ar);
            // Stored before the failure delegate runs, because SetFailureStatus reads the code
            // from this field.
            FStatusCode = statusCode;
            UpdateProgressFormDelegate = statusCode == 0 ? new UpdateProgressForm(SetSuccessStatus) : new UpdateProgressForm(SetFailureStatus);
            this.Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_PowerQualityEvent_CONFIGURATION });
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
            this.UpdateProgressStatusPlugIn(statusCode);
        }

        /// <summary>
        /// Runs on the thread that finished the read; on success the controls are filled again from the read data.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int statusCode = _GetConfigurationDelegate.EndInvoke(ar);
                FStatusCode = statusCode;
                if (statusCode == 0)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_PowerQualityEvent_CONFIGURATION });
                    // Refills every control from the configuration just read. This runs on the UI
                    // thread through Invoke.
                    this.Invoke(new UpdateHandler(SetUpValues));
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_PowerQualityEvent_CONFIGURATION });
                }
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                this.UpdateProgressStatusPlugIn(statusCode);
            }
            catch (Exception ex)
            {
                Logger.Log("PQEventFrame", "ReadConfigurationCallBack :" + ex.Message);
            }
        }

        public void SetUpProgress(int OpnCode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";
            // A new dialog for each operation, which the success and failure methods later fill
            // through the frmStatus field.
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            frmStatus.SetStatusMessage(InitalMessage);
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.ShowDialog();
        }

        public void SetSuccessStatus(int OpnCode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            frmStatus.SetStatusMessage(InitalMessage);
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a dialog shown modally closes it, so a success dismisses the
            // dialog on its own.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Unlike success, this leaves DialogResult unset, so the dialog stays open with its OK
        /// button until the user closes it.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            // The status line comes from FStatusCode, so the caller must set that field first.
            frmStatus.SetStatusMessage(StatusMessageDescription.GetStatusMessages(FStatusCode));
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Shows a separate dialog with a fixed port-access failure status, used whenever the
        /// communication port is not available.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            frmStatus.SetStatusMessage(StatusMessageDescription.GetStatusMessages((int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED));
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        private void PQEventFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Each time the page becomes visible, it sets the help topic, clears the progress
                // status and refreshes the meter status details.
                BaseListboxFrame.HelpContextID = ((int)ConstantDeclaration.HelpContextID.Configuring_power_quality_events).ToString();
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelpUsingContextIDPlugIn();
        }

        #endregion
    }
}
