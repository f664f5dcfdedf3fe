/*
 * Edits the billing-date section of the meter configuration held in
 * _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates, and writes it to or reads it
 * from the meter. Load builds the GUI, fills the combo boxes from parameter lists and calls
 * SetUpValues, which redraws the list view and counters from FObjListBillingrecord. The add,
 * every-month, delete and disable controls change that shared list directly, then call
 * RefreshBillingDateList and ShowMaximumNoAndNoOfSelectedDate so the view follows the data. Apply
 * and Read start SetConfigurationData or GetConfigurationData on a worker through BeginInvoke and
 * show a modal progress dialog. The callbacks then marshal back with Invoke to set success or
 * failure text, and a successful read also reloads the view.
 */
using System;
using System.Windows.Forms;
using VelriNex;
using PririNo;
using System.Globalization;
using JalnoDor;
using IxraRen.Forms;
using ZalviLin;

namespace IxraRen.Frames.Config
{
    public partial class BillingDatesFrame : JalnoDor.BaseConfigFrame
    {
        /// <summary>
        /// Signature shared by the controller's SetConfigurationData and GetConfigurationData: a
        /// section number goes in and a result code comes out, which is compared with
        /// ResultCode.Success.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// Kept in fields so each callback can call EndInvoke on the same delegate instance that
        /// BeginInvoke was called on.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate, _GetConfigurationDelegate;
        private PanelMeter _panelMeter;
        private delegate void UpdateHandler();
        private delegate void UpdateProgressForm(int OpnCode);
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// The status dialog. SetUpProgress and CommsBusyState replace it with a new form, while
        /// SetSuccessStatus and SetFailureStatus only update whichever instance is current.
        /// </summary>
        private ConnectionStatusForm frmStatus = null;
        private PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// Created in SetUpGUI during Load. SetStatusMessage(false) and dtpBillDate_Validating read
        /// it, so they depend on Load having run first.
        /// </summary>
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// Last status code. SetFailureStatus turns it into the dialog's status text, so every
        /// failure path stores its code here before calling SetFailureStatus.
        /// </summary>
        private int FStatusCode = -1;
        #region Constructor

        public BillingDatesFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            // Starts the picker on the first day of the current month, whatever day it is now.
            this.dtpBillDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        }
        #endregion
        #region Event Handlers

        private void BillingDatesFrame_Load(object sender, EventArgs e)
        {
            // SetUpGUI must come first because it creates resources, which SetStatusMessage in
            // EnableDisableControls reads. SetUpControls must precede SetUpValues because it sets
            // GrpBxBillingTime.Visible, which SetUpValues tests.
            SetUpGUI();
            EnableDisableControls();
            SetUpControls();
            SetUpValues();
            // BillingDatesFrame_VisibleChanged reloads values only after this flag is set, so a
            // logical get that happens before the first load does not redraw an unbuilt frame.
            _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FIsVisited = true;
        }
        internal void EnableDisableControls()
        {
            // Resets the status label to the green informational text.
            SetStatusMessage(false);
        }

        private void SetUpControls()
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FIsConfigured = true;
            // Both combo boxes are bound to description lists. CreateRecord and the add handlers
            // read their Text, and RefreshBillingDateList maps the stored description back to a
            // code.
            CmbxApplyType.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingApply);
            CmbxBillingStart.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingStart);
            // Stays disabled until EnableOrDisableControls(true) runs from the disable check box
            // handler.
            CmbxBillingStart.Enabled = false;
            // The billing-time group shows only when the options report bill time as supported.
            // Its visibility then gates every call to SetBillingTimeValue.
            GrpBxBillingTime.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjOptions.FIsBillTimeSupported;
            // Gives both time combos a selection, so cmBxBillingHours_SelectionChangeCommitted
            // always has numeric text to convert.
            cmBxBillingHours.SelectedIndex = 0;
            cmBxBillingMins.SelectedIndex = 0;
        }

        private void SetUpGUI()
        {
            resources = new System.Resources.ResourceManager(this.GetType());
            frmStatus = new ConnectionStatusForm();
            lblBillingTime.Text = resources.GetString("RS_BillingTime");
            GrpBxBillingTime.Text = resources.GetString("RS_BillingTimeCaption");
            applyBtn.Enabled = true;
            readBtn.Enabled = true;
            // In offline mode neither button can start meter communication.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Snapshots the definition controls into a new record. The date is cut to its Date part,
        /// so any time of day in the picker is dropped.
        /// </summary>
        internal ConfigurationData.BillingRecord CreateRecord()
        {
            ConfigurationData.BillingRecord ALocalBillingRecord = new ConfigurationData.BillingRecord();
            ALocalBillingRecord.FApplyType = this.CmbxApplyType.Text;
            ALocalBillingRecord.FDOWType = this.CmbxBillingStart.Text;
            ALocalBillingRecord.FBillDate = this.dtpBillDate.Value.Date;
            return ALocalBillingRecord;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            
            ConfigurationData.BillingRecord ALocalBillingRecord = this.CreateRecord();
            // The validation type string tells the controller this is a single date rather than a
            // monthly one. It is also passed on to UpdateBillingRecord.
            ALocalBillingRecord.FValidationType = "Single";
            // The controller checks the record against the section's rules, identified by the
            // section number, before anything in the list changes.
            int AResultCode = this._panelMeter.FObjController.ValidateRecord<ConfigurationData.BillingRecord>(ALocalBillingRecord, this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FStructSectionNumber);
            if (AResultCode == (int)ResultCode.Success)
            {
                this.SetStatusMessage(false);
                // On success the controller stores the record in FObjListBillingrecord, and the
                // list view is rebuilt from that list rather than edited in place.
                this._panelMeter.FObjController.UpdateBillingRecord(ALocalBillingRecord.FBillDate, this.CmbxApplyType.Text, this.CmbxBillingStart.Text, ALocalBillingRecord.FValidationType);
                this.RefreshBillingDateList();
            }
            else
            {
                // On failure, the message for the result code is written first, because
                // SetStatusMessage(true) only recolours the text.
                this.FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(AResultCode);
                this.SetStatusMessage(true);
            }
            // The counters are refreshed on both paths.
            ShowMaximumNoAndNoOfSelectedDate();
        }

        /// <summary>
        /// When the flag is true, the caller's text is kept and shown in red. When it is false, the
        /// text is replaced with the info string in green, so any text set just before is
        /// overwritten.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            FdgLblErrorMsg.FadingEnabled = false;
            if (Aflag)
            {
                FdgLblErrorMsg.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                FdgLblErrorMsg.ForeColor = System.Drawing.Color.Green;
                FdgLblErrorMsg.Text = resources.GetString("RS_BillingDateInfo");
            }
        }

        /// <summary>
        /// Rebuilds every row from FObjListBillingrecord, so row k of the list view always matches
        /// record k. btnDelete_Click depends on this match.
        /// </summary>
        private void RefreshBillingDateList()
        {
            int i = 0;
            int ADayOfMonth = i, AMonthOfYear = i, AYear = i;
            lvSelBillDates.Items.Clear();
            System.Windows.Forms.ListViewItem AListViewItem;
            // A DateTimeFormatInfo built with new is culture-independent, so month names do not
            // follow the user's culture; day 5 of the third month shows as "05-March".
            DateTimeFormatInfo ADateTimeFormatInfo = new DateTimeFormatInfo();
            for (int k = 0; k < this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord.Count; k++)
            {
                AListViewItem = lvSelBillDates.Items.Add((k + 1).ToString());
                // Turns the stored apply-type description back into its code, which decides
                // whether the year is shown.
                int AApplyTypeDesc = ConfigurationUtility.GetParameterCodeByDescription(this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingApply, this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord[k].FApplyType);
                ADayOfMonth = this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord[k].FBillDate.Day;
                AMonthOfYear = this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord[k].FBillDate.Month;
                AYear = this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord[k].FBillDate.Year;
                // Monthly records show only the apply type. Every other apply type adds a hyphen
                // and the four-digit year, since its date belongs to one year.
                if (AApplyTypeDesc == (int)ConfigurationData.ApplyType.ApplyEveryMonth)
                {
                    AListViewItem.SubItems.Add(ADayOfMonth.ToString().PadLeft(2, '0') + "-" + ADateTimeFormatInfo.GetMonthName(AMonthOfYear).ToString());
                    AListViewItem.SubItems.Add(this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord[k].FApplyType);
                }
                else
                {
                    AListViewItem.SubItems.Add(ADayOfMonth.ToString().PadLeft(2, '0') + "-" + ADateTimeFormatInfo.GetMonthName(AMonthOfYear).ToString());
                    AListViewItem.SubItems.Add(this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord[k].FApplyType + "-" + AYear.ToString());
                }
                // The last column shows the billing-start text saved on the record.
                AListViewItem.SubItems.Add(this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord[k].FDOWType);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Walks backwards so that RemoveAt does not shift records still to be checked. For
            // example, with rows 1 and 3 of 0..3 selected, removing 3 first leaves index 1 still
            // pointing at the right record.
            for (int k = lvSelBillDates.Items.Count - 1; k >= 0; k--)
            {
                if (lvSelBillDates.Items[k].Selected)
                {
                    this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord.RemoveAt(k);
                }
            }
            // The list is redrawn after all removals, and the counters then show the new count.
            this.SetStatusMessage(false);
            this.RefreshBillingDateList();
            ShowMaximumNoAndNoOfSelectedDate();
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void pnlBillDate_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void GrpBxBillDateDefinition_Enter(object sender, EventArgs e)
        {

        }

        private void BillingDatesFrame_VisibleChanged(object sender, EventArgs e)
        {

            // Another frame may have set FIsLogicalGetFlag after a read. The flag is cleared
            // before SetUpValues, so the reload happens once per read, and only after this frame
            // has been loaded.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FIsVisited == true &&
                _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FIsLogicalGetFlag == true)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FIsLogicalGetFlag = false;
                SetUpValues();
            }
            if (Visible)
            {
                // Registers the billing-dates help context, so help shown from this frame opens
                // the matching topic.
                int AContextID = (int)HelpContext.BillingDates;
                BaseListboxFrame.HelpContextID = AContextID.ToString();
                UpdateProgressStatusPlugIn(-1);
                // Refreshes the host's meter status display each time the frame becomes visible.
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));

                // The help button is shown only for the four meter types listed, the same set that
                // can disable billing in SetUpValues.
                int ADlmsMeterType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                switch (ADlmsMeterType)
                {
                    case (int)MeterTypes.ACE4000EM_S2_PLC:
                    case (int)MeterTypes.ACE5000EM_S5_PLC:
                    case (int)MeterTypes.ACE6000EM_S5_PLC:
                    case (int)MeterTypes.ACE4000EMH_PLC:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }
            }

            System.Globalization.CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(currentCulture.Name);
        }

        /// <summary>
        /// The checks run in a fixed order: a busy port shows the comms-busy dialog, then the
        /// access level is checked, then the tariff section must be ready. Only when all pass does
        /// the write start.
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState((int)OperationType.SET_BILLINGDATES);
            }
            else if (_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)SetTOUValues.TOULevel, false) == false)
            {
                // The code is stored before SetFailureStatus, which reads FStatusCode for its
                // status text.
                FStatusCode = (int)StatusMessage.ApplyFailedForAccessLevel;
                SetFailureStatus((int)OperationType.SET_BILLINGDATES);
                // Shows the current frmStatus instance, which SetFailureStatus has just filled in.
                frmStatus.ShowDialog();
            }
            else if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)Section.BillingTariff) == true)
            {
                _SetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.SetConfigurationData);
                // BeginInvoke runs SetConfigurationData on a thread-pool thread, and
                // SetConfigurationCallBack runs on that worker thread when it ends.
                _SetConfigurationDelegate.BeginInvoke((int)Section.BillingTariff, new AsyncCallback(this.SetConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                // SetUpProgress opens the dialog modally on the UI thread and blocks here. Because
                // ShowDialog pumps messages, the callback's Invoke can still update and close the
                // dialog.
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.SET_BILLINGDATES });
                // Runs only after the progress dialog has closed.
                this.UpdateProgressStatusPlugIn(-1);
            }
            else
            {
                FStatusCode = (int)StatusMessage.TariffNotConfigured;
                SetFailureStatus((int)OperationType.SET_BILLINGDATES);
                frmStatus.ShowDialog();
            }
        }

        private void readBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                // No read starts while the port is busy.
                CommsBusyState((int)OperationType.GET_BILLINGDATES);
            }
            else
            {
                _GetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.GetConfigurationData);
                // Reads the whole billing-tariff section on a worker thread.
                // ReadConfigurationCallBack handles the result.
                _GetConfigurationDelegate.BeginInvoke((int)Section.BillingTariff, new AsyncCallback(this.ReadConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.GET_BILLINGDATES });
            }
        }

        /// <summary>
        /// Runs on the worker thread. EndInvoke yields the controller's result code, which is
        /// stored for SetFailureStatus and then passed to the host's progress status.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int ARetVal = this._SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = ARetVal;
            if (ARetVal == (int)ResultCode.Success)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
            }
            // Invoke runs the status update on the UI thread, where the dialog lives.
            this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.SET_BILLINGDATES });
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(ARetVal);
        }

        /// <summary>
        /// Like SetConfigurationCallBack, but a successful read also redraws the frame from the
        /// newly loaded data through SetUpValues on the UI thread.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int ARetVal = 0;
            ARetVal = this._GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = ARetVal;
            if (ARetVal == (int)ResultCode.Success)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.GET_BILLINGDATES });
                this.Invoke(new UpdateHandler(this.SetUpValues));
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.GET_BILLINGDATES });
            }
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(ARetVal);
        }

        /// <summary>
        /// Creates a fresh dialog for each operation and fills its three texts from the operation
        /// code. It then shows the dialog modally, so the caller blocks until the dialog closes.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref AOperation, ref AStatus, ref AResult);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it, so a success closes the
        /// progress dialog on its own.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref AOperation, ref AStatus, ref AResult);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            // Disables the busy picture and enables the OK button.
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Leaves the dialog open with OK enabled. The status text from SetUpFailure is replaced by
        /// the message for FStatusCode, so callers must set that field first.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref AOperation, ref AStatus, ref AResult);
            AStatus = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Builds a new dialog reporting that communications are busy for the given operation and
        /// shows it modally. The caller waits until the user closes it.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref AOperation, ref AStatus, ref AResult);
            frmStatus.SetOperationMessage(AOperation);
            AStatus = StatusMessageDescription.GetStatusMessages((int)ResultCode.CommunicationsBusy);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Redraws the list and counters, then sets up the disable check box for the meter type.
        /// For the four listed types the box is checked exactly when no records exist, which can
        /// raise chkDisableBilling_CheckedChanged.
        /// </summary>
        private void SetUpValues()
        {
            RefreshBillingDateList();
            ShowMaximumNoAndNoOfSelectedDate();
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)MeterTypes.ACE4000EM_S2_PLC:
                case (int)MeterTypes.ACE5000EM_S5_PLC:
                case (int)MeterTypes.ACE6000EM_S5_PLC:
                case (int)MeterTypes.ACE4000EMH_PLC:
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord.Count == 0)
                    {
                        chkDisableBilling.Checked = true;
                    }
                    else
                    {
                        chkDisableBilling.Checked = false;
                    }
                    break;
                // Other meter types cannot disable billing, so the box is hidden and the model
                // flag is forced to false.
                default:
                    chkDisableBilling.Checked = false;
                    chkDisableBilling.Visible = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FBillingDisabled = false;
                    break;
            }
            // The billing-time combos are synced only when the group is shown.
            if (GrpBxBillingTime.Visible)
            {
                SetBillingTimeValue();
            }
        }
        #endregion
        #region UI Controller Control Event Handlers
        private void pnlStatusMsg_MouseHover(object sender, System.EventArgs e)
        {

        }
        #endregion
        private void btnEveryMonth_Click(object sender, EventArgs e)
        {
            ConfigurationData.BillingRecord ALocalBillingRecord = this.CreateRecord();
            // Same flow as btnAdd_Click, but the record is validated and stored as a monthly date.
            ALocalBillingRecord.FValidationType = "ForEveryMonth";
            int AResultCode = this._panelMeter.FObjController.ValidateRecord<ConfigurationData.BillingRecord>(ALocalBillingRecord, this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjSectionInfo.FStructSectionNumber);
            if (AResultCode == (int)ResultCode.Success)
            {
                this.SetStatusMessage(false);
                this._panelMeter.FObjController.UpdateBillingRecord(ALocalBillingRecord.FBillDate, this.CmbxApplyType.Text, this.CmbxBillingStart.Text, ALocalBillingRecord.FValidationType);
                this.RefreshBillingDateList();
            }
            else
            {
                this.FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(AResultCode);
                this.SetStatusMessage(true);
            }
            ShowMaximumNoAndNoOfSelectedDate();
        }

        /// <summary>
        /// Shows the section's date limit (FMax) next to the number of records now held, such as 3
        /// of 12.
        /// </summary>
        private void ShowMaximumNoAndNoOfSelectedDate()
        {
            lblMaxNoOfDate.Visible = true;
            lblSelectedNoOfDate.Visible = true;
            int AMaxDate = this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjBillingNoofDatesLimit.FMax;
            int ASelectedMax = this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord.Count;
            LblCountOfSelectedDate.Text = ASelectedMax.ToString();
            LblCountOfMaximumDate.Text = AMaxDate.ToString();
            LblCountOfSelectedDate.Visible = true;
            LblCountOfMaximumDate.Visible = true;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelpUsingContextIDPlugIn();
        }

        private void chkDisableBilling_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box disables every editing control, and unchecking re-enables them. The
            // model flag follows the box.
            this.EnableOrDisableControls(!chkDisableBilling.Checked);
            this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FBillingDisabled = chkDisableBilling.Checked;
            if (chkDisableBilling.Checked)
            {
                // Disabling billing removes all stored records, and unchecking the box later does
                // not bring them back.
                this._panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FObjListBillingrecord.Clear();
                if (GrpBxBillingTime.Visible)
                {
                    // The billing time is reset to 0 minutes, which SetBillingTimeValue shows as
                    // hour "00" and minute "00".
                    _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FBillingTime = 0;
                    SetBillingTimeValue();
                }
            }
            this.RefreshBillingDateList();
            ShowMaximumNoAndNoOfSelectedDate();
        }

        /// <summary>
        /// Turns the editing controls on or off together. The date picker and the disable box
        /// itself are left as they are.
        /// </summary>
        private void EnableOrDisableControls(bool boolStatus)
        {
            this.btnAdd.Enabled = boolStatus;
            this.btnDelete.Enabled = boolStatus;
            this.btnEveryMonth.Enabled = boolStatus;
            this.btnAdd.Enabled = boolStatus;
            this.CmbxApplyType.Enabled = boolStatus;
            this.CmbxBillingStart.Enabled = boolStatus;
            this.lvSelBillDates.Enabled = boolStatus;
            this.GrpBxBillingTime.Enabled = boolStatus;
        }

        private void SetBillingTimeValue()
        {
            // FBillingTime holds minutes since midnight.
            int ATotalMinuteValue = _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FBillingTime;
            // Adding the minutes to today gives a time of day. For example, 570 becomes hour "09"
            // and minute "30", and 1500 wraps past midnight to "01" and "00".
            DateTime ADateTimeValue = DateTime.Today + new TimeSpan(0, ATotalMinuteValue, 0);
            // IndexOf looks for the exact text. If no item matches, SelectedIndex becomes -1 and
            // the combo shows no selection.
            cmBxBillingHours.SelectedIndex = cmBxBillingHours.Items.IndexOf(ADateTimeValue.ToString("HH"));
            cmBxBillingMins.SelectedIndex = cmBxBillingMins.Items.IndexOf(ADateTimeValue.ToString("mm"));
        }

        /// <summary>
        /// Both time combos use this handler. The total is hours × 60 + minutes, so "09" and "30"
        /// store 570. It relies on both combos holding numeric text, which SetUpControls ensures by
        /// selecting the first items.
        /// </summary>
        private void cmBxBillingHours_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjBillingDates.FBillingTime = (Convert.ToInt32(cmBxBillingHours.Text) * 60) + Convert.ToInt32(cmBxBillingMins.Text);
        }

        private void dtpBillDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // The upper date check applies only to this meter type. Other types accept any date
            // the picker allows.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.ACE4000EMH_PLC)
            {
                DateTime maxDateInMeter = Convert.ToDateTime("2055-12-31 23:59:59", CultureInfo.InvariantCulture);
                DateTimePicker dateTimePicker = (DateTimePicker)sender;
                // The value is accepted only when it is strictly earlier than the fixed maximum. A
                // value at or after that moment falls to the else branch.
                if (DateTime.Compare(maxDateInMeter, dateTimePicker.Value) > 0)
                {
                    e.Cancel = false;
                    FdgLblErrorMsg.Text = resources.GetString("RS_DSTDateInfo");
                    SetStatusMessage(false);
                }
                else
                {
                    // Setting Cancel keeps focus in the picker until the date is changed to one
                    // the check accepts.
                    e.Cancel = true;
                    FdgLblErrorMsg.Text = resources.GetString("MaxDateValidationMessage");
                    SetStatusMessage(true);
                }
            }
        }
    }
}
