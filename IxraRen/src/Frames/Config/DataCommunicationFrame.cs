/*
 * Binds the data communication section of the configuration model to a checkbox list of flags and
 * a lockout-time combo box, and writes that section to the meter or reads it back. On Load the
 * frame shows only the groups the section's options support, fills rows and items in the order of
 * the section's lists, then copies the stored selections in; user edits after that go straight
 * back into the same model objects. Apply and Read first check the port, then start the
 * controller's set or get call through BeginInvoke and open a modal progress dialog. The callback
 * runs on a worker thread and uses Invoke to switch that dialog to success or failure and, after a
 * good read, to reload the controls. FStatusCode carries the result or precheck code into
 * SetFailureStatus, and frmStatus is the one dialog these steps share.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using IxraRen.Forms;
using IxraRen.ResourceFile;
using VelriNex;
using ZalviLin;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Data communication section: the flags the meter reports over data communication and the
    /// lockout period after billing during which data communication is blocked.
    /// </summary>
    public partial class DataCommunicationFrame : BaseConfigFrame
    {
        /// <summary>
        /// Matches the controller's SetConfigurationData and GetConfigurationData: they take a
        /// section number and return a status code, so either can be started with BeginInvoke and
        /// finished with EndInvoke.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateHandler();
        private delegate void UpdateProgressForm(int OpnCode);

        /// <summary>
        /// Kept in fields because each callback must call EndInvoke on the same delegate instance
        /// that began the call.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate, _GetConfigurationDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Shared dialog: SetUpProgress and CommsBusyState replace it with a new instance, while
        /// SetSuccessStatus and SetFailureStatus write to whichever instance is current.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// -1 until the first operation; set from a callback result or a precheck failure and read
        /// by SetFailureStatus to choose the status text.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// False while SetUpValues sets the checkboxes, so lvFlags_ItemCheck ignores those changes;
        /// true afterwards so user clicks are stored.
        /// </summary>
        private bool ListViewItemCheck = false;

        public DataCommunicationFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // Alpha 0 makes the flat button's border fully transparent.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        private void DataCommunicationFrame_Load(object sender, EventArgs e)
        {
            // The order matters: SetUpGUI creates frmStatus, EnableDisableControls decides which
            // groups are visible, SetUpControls fills only the visible groups, and SetUpValues
            // indexes into what SetUpControls filled.
            SetUpGUI();
            EnableDisableControls();
            SetUpControls();
            SetUpValues();
            // VisibleChanged reloads the values only for a section marked as visited here.
            _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjSectionInfo.FIsVisited = true;
        }

        private void SetUpGUI()
        {
            // Creating the dialog here lets the access-denied and precheck branches of
            // applyBtn_Click_1 call SetFailureStatus and ShowDialog even though no operation has
            // run yet.
            frmStatus = new ConnectionStatusForm();
            grpBxFlags.Text = Rx_DataCommunication.LBL_DATACOMMTEXT;
            colFlag.Text = Rx_DataCommunication.LBL_FLAG;
            grpBxLockout.Text = Rx_DataCommunication.RS_BILLINGLOCKOUTPERIOD;
            lblLockoutTime.Text = Rx_DataCommunication.RS_LOCKOUTTIME;
            lblNote.Text = Rx_DataCommunication.RS_INFO1 + Environment.NewLine + Rx_DataCommunication.RS_INFO2 + Environment.NewLine + Rx_DataCommunication.RS_LOCKOUTPERIODNOTE;
            applyBtn.Enabled = true;
            readBtn.Enabled = true;
            // Offline there is no meter to read from or write to.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        private void EnableDisableControls()
        {
            SetStatusMessage(false);
            // Hidden groups are skipped by SetUpControls and SetUpValues, so their lists are
            // neither filled nor loaded.
            grpBxFlags.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjOptions.FIsFlagsSupported;
            grpBxLockout.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjOptions.FIsLockoutPeriodSupp;
        }

        private void SetUpControls()
        {
            if (grpBxFlags.Visible)
            {
                lvFlags.Items.Clear();
                foreach (ConfigurationData.Cfg_Parameters lParameter in _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjListParameters)
                {
                    // The first column holds only the checkbox and the name goes in the second
                    // column; row i stands for FObjListParameters[i], which SetUpValues and
                    // lvFlags_ItemCheck rely on.
                    lvFlags.Items.Add("").SubItems.Add(lParameter.FParameterName);
                }
            }
            if (grpBxLockout.Visible)
            {
                cmbxLockoutTime.Items.Clear();
                foreach (ConfigurationData.LockoutPeriod lPeriod in _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjListLockoutPeriod)
                {
                    // Items keep the list's order, so combo index i is FObjListLockoutPeriod[i];
                    // FLockoutTime is only the display text, while FTimeinMinutes is the value
                    // that gets stored.
                    cmbxLockoutTime.Items.Add(lPeriod.FLockoutTime);
                }
            }
        }

        /// <summary>
        /// Loads the section into the controls; the flag rows follow FObjListParameters by index.
        /// </summary>
        private void SetUpValues()
        {
            ListViewItemCheck = false;
            _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjSectionInfo.FIsConfigured = true;
            if (grpBxFlags.Visible)
            {
                // FObjListParameters must still have at least as many entries as the rows
                // SetUpControls created.
                for (int i = 0; i < lvFlags.Items.Count; i++)
                {
                    ConfigurationData.Cfg_Parameters lParameter = _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjListParameters[i];
                    // Setting Checked raises ItemCheck, which returns early because
                    // ListViewItemCheck is false at this point.
                    lvFlags.Items[i].Checked = lParameter.FIsSelected;
                    if (!lParameter.FIsEnabled)
                    {
                        lvFlags.Items[i].ForeColor = Color.Gray;
                        lvFlags.Items[i].BackColor = Color.LightGray;
                    }
                }
            }
            if (grpBxLockout.Visible)
            {
                // The stored lockout is in minutes; a value no entry has leaves no selection.
                cmbxLockoutTime.SelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjListLockoutPeriod.FindIndex(row => row.FTimeinMinutes == _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FSelLockoutTime);
            }
            ListViewItemCheck = true;
        }

        /// <summary>
        /// True only turns the label red and keeps its text; false shows the green info text.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            FdgLblErrorMsg.FadingEnabled = false;
            if (Aflag)
            {
                FdgLblErrorMsg.ForeColor = Color.Red;
            }
            else
            {
                FdgLblErrorMsg.ForeColor = Color.Green;
                FdgLblErrorMsg.Text = Rx_DataCommunication.RS_DATACOMMSINFO;
            }
        }

        private void lvFlags_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Programmatic checks while loading are not stored again.
            if (!ListViewItemCheck)
            {
                return;
            }
            // e.Index is the row index, which maps to the parameter with the same index.
            ConfigurationData.Cfg_Parameters lParameter = _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjListParameters[e.Index];
            // A disabled flag keeps its state: the checkbox is read-only.
            if (!lParameter.FIsEnabled)
            {
                // Putting CurrentValue back into NewValue cancels the toggle before the list
                // applies it.
                e.NewValue = e.CurrentValue;
                return;
            }
            // For example, checking row 1 stores FIsSelected = true on FObjListParameters[1].
            lParameter.FIsSelected = e.NewValue == CheckState.Checked;
        }

        private void cmbxLockoutTime_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This event fires on a user choice, so SelectedIndex points into the list. Picking
            // index 2 stores FObjListLockoutPeriod[2].FTimeinMinutes in FSelLockoutTime.
            _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FSelLockoutTime = _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjListLockoutPeriod[cmbxLockoutTime.SelectedIndex].FTimeinMinutes;
        }

        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            // When the port check fails, the busy dialog is shown and nothing is sent.
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION);
                return;
            }
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.AccessLevels.Write, false))
            {
                // SetFailureStatus reads this code to show the access-denied text.
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS;
                SetFailureStatus(OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION);
                frmStatus.ShowDialog();
                return;
            }
            // The write starts only when this section precheck passes; otherwise the
            // validation-failure code is shown.
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)ConstantDeclaration.LogicalSectionOrder.DATACOMMUNICATION))
            {
                _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                // The write runs away from the UI thread, and SetConfigurationCallBack is called
                // when it ends.
                _SetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.LogicalSectionOrder.DATACOMMUNICATION, new AsyncCallback(SetConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                // SetUpProgress runs here and blocks in ShowDialog until the callback sets
                // DialogResult on success or the user closes the dialog.
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION });
            }
            else
            {
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION;
                SetFailureStatus(OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION);
                frmStatus.ShowDialog();
            }
        }

        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_GET_DATACOMMUNICATION_CONFIGURATION);
                return;
            }
            _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
            // Same pattern as apply, but with no access or section precheck before the read.
            _GetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.LogicalSectionOrder.DATACOMMUNICATION, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_DATACOMMUNICATION_CONFIGURATION });
        }

        /// <summary>
        /// Runs on a worker thread; the dialog is updated through Invoke.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int lResult = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = lResult;
            if (lResult == ConstantDeclaration.SUCCESS)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            // Invoke is needed because this callback runs on a worker thread and the dialog
            // belongs to the UI thread.
            Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_DATACOMMUNICATION_CONFIGURATION });
            // The meter status details and progress status are refreshed on every result, success
            // or failure.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(lResult);
        }

        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int lResult = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = lResult;
            if (lResult == ConstantDeclaration.SUCCESS)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_DATACOMMUNICATION_CONFIGURATION });
                // Only a successful read reloads the controls.
                Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_DATACOMMUNICATION_CONFIGURATION });
            }
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(lResult);
        }

        public void SetUpProgress(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            // A fresh dialog each time, so the callback updates the instance that is actually
            // being shown.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref AOperation, ref AStatus, ref AResult);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.ShowDialog();
        }

        public void SetSuccessStatus(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref AOperation, ref AStatus, ref AResult);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            // Stops FPict and enables OK so the user can close a dialog that ends on this step.
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Closes the modal dialog SetUpProgress opened.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Unlike SetSuccessStatus, this does not set DialogResult, so the dialog stays open until
        /// the user closes it.
        /// </summary>
        public void SetFailureStatus(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            OperationTypeDescription.SetUpFailure(OpnCode, ref AOperation, ref AStatus, ref AResult);
            // Replaces the status text from SetUpFailure with the message for FStatusCode.
            AStatus = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        public void CommsBusyState(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(OpnCode, ref AOperation, ref AStatus, ref AResult);
            // The status always reads port-in-use, whatever the operation was.
            AStatus = StatusMessageDescription.GetStatusMessages(StatusMessageDescription.COMM_PORT_INUSE);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        private void DataCommunicationFrame_VisibleChanged(object sender, EventArgs e)
        {
            // After a read of all sections the controls are loaded again once.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjSectionInfo.FIsVisited
                && _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjSectionInfo.FIsLogicalGetFlag)
            {
                // Clearing the flag first makes the reload happen once per read rather than on
                // every visibility change.
                _panelMeter.FObjController.FObjConfigurationData.FObjDataCOmmunication.FObjSectionInfo.FIsLogicalGetFlag = false;
                SetUpValues();
            }
            // Each time the frame is shown, the help context, progress status and meter status
            // details are refreshed.
            if (Visible)
            {
                BaseListboxFrame.HelpContextID = ((int)ConstantDeclaration.HelpContextID.Configuring_Billing_Registers_and_Control).ToString();
                UpdateProgressStatusPlugIn(-1);
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Shows help for the context ID that VisibleChanged set when the frame was last shown.
            ShowHelpUsingContextIDPlugIn();
        }
    }
}
