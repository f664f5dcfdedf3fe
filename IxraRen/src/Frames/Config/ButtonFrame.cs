/*
 * Lets the user choose which action the meter's push-button event performs, and reads or writes
 * the button section of the meter. On load it fills the combo box from the action list of the
 * push-button event and selects the stored index. Each committed selection writes that index
 * straight back into the shared configuration data. Apply and Read run the controller's set or get
 * on a worker thread through a delegate's BeginInvoke while a modal status dialog is shown. The
 * callbacks marshal back through Invoke to report the result, and a successful read reloads the
 * selection. The frmStatus and FStatusCode fields are shared by the click handlers, the callbacks
 * and the status methods.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using IxraRen.Forms;
using VelriNex;
using ZalviLin;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Button section: the action the MD button performs when it is pushed (one of the actions of
    /// the push-button event, stored as Fbutton0PushIndex).
    /// </summary>
    public partial class ButtonFrame : BaseConfigFrame
    {
        /// <summary>
        /// Event code of the push button in the button event list.
        /// </summary>
        private const int PushButtonEventCode = 0x01;

        /// <summary>
        /// Matches the controller's SetConfigurationData and GetConfigurationData: a section number
        /// goes in and a status code comes out, so either call can run asynchronously through
        /// BeginInvoke.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateHandler();
        private delegate void UpdateProgressForm(int OpnCode);

        /// <summary>
        /// These are held in fields because each callback must call EndInvoke on the same delegate
        /// instance that started the call to collect its result.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate, _GetConfigurationDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Replaced by every progress or comms-busy dialog that is opened. SetSuccessStatus and
        /// SetFailureStatus update whichever instance is current.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// SetFailureStatus turns this value into the status text, so it must be set before that
        /// call. It starts at -1 and is overwritten by each precheck failure and each operation
        /// result.
        /// </summary>
        private int FStatusCode = -1;

        public ButtonFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // An alpha of 0 makes the flat border fully transparent, so only the help icon is
            // visible.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        private void ButtonFrame_Load(object sender, EventArgs e)
        {
            // The order matters. SetUpGUI creates the resource manager that SetStatusMessage
            // needs, and SetUpControls must fill the items before SetUpValues checks the stored
            // index against Items.Count.
            SetUpGUI();
            SetUpControls();
            SetUpValues();
            // FIsVisited is checked in VisibleChanged, so reloads on visibility change happen only
            // once the controls have been built here.
            _panelMeter.FObjController.FObjConfigurationData.FObjButton.FObjSectionInfo.FIsVisited = true;
        }

        private void SetUpGUI()
        {
            // Must exist before SetStatusMessage reads RS_ButtonInfo from it.
            resources = new System.Resources.ResourceManager(this.GetType());
            frmStatus = new ConnectionStatusForm();
            SetStatusMessage();
            applyBtn.Enabled = true;
            readBtn.Enabled = true;
            // Offline there is no meter to read from or write to.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        /// <summary>
        /// The push-button event of the section's event list, or null when the meter has none.
        /// </summary>
        private ConfigurationData.ButtonEventRecord GetPushButtonEvent()
        {
            // Takes the first event with code 0x01. FirstOrDefault gives null when no event has
            // that code, including for an empty list.
            return _panelMeter.FObjController.FObjConfigurationData.FObjButton.FListButtonEventRecord.Where(row => row.FBtnEvtCode == PushButtonEventCode).FirstOrDefault();
        }

        private void SetUpControls()
        {
            cmbxButtonAction.Items.Clear();
            ConfigurationData.ButtonEventRecord lPushButton = GetPushButtonEvent();
            // The group is hidden when there is no push-button event or that event has no action
            // list; SetUpValues then skips the selection.
            grpBxButton.Visible = lPushButton != null && lPushButton.FListButtonActionRecord != null;
            if (grpBxButton.Visible)
            {
                lblButtonEvent.Text = lPushButton.FBtnEvtName;
                // Items are added in list order, so a combo index equals the action's position in
                // the list, which is the value kept in Fbutton0PushIndex.
                foreach (ConfigurationData.ButtonActionRecord lAction in lPushButton.FListButtonActionRecord)
                {
                    cmbxButtonAction.Items.Add(lAction.FBtnActionName);
                }
            }
        }

        /// <summary>
        /// The push index is the position of the selected action in the push button's action list;
        /// an index outside the list leaves no selection.
        /// </summary>
        private void SetUpValues()
        {
            // The section is marked configured even when the group is hidden.
            _panelMeter.FObjController.FObjConfigurationData.FObjButton.FObjSectionInfo.FIsConfigured = true;
            if (grpBxButton.Visible)
            {
                int lIndex = _panelMeter.FObjController.FObjConfigurationData.FObjButton.Fbutton0PushIndex;
                // With 4 actions, a stored index of 2 selects the third action, while 4 or -1
                // gives -1 (no selection).
                cmbxButtonAction.SelectedIndex = lIndex >= 0 && lIndex < cmbxButtonAction.Items.Count ? lIndex : -1;
            }
        }

        private void SetStatusMessage()
        {
            FdgLblErrorMsg.FadingEnabled = false;
            FdgLblErrorMsg.ForeColor = Color.Green;
            FdgLblErrorMsg.Text = resources.GetString("RS_ButtonInfo");
        }

        private void cmbxButtonAction_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on user changes, not on the SelectedIndex
            // assignment in SetUpValues, so loading never writes the index back.
            _panelMeter.FObjController.FObjConfigurationData.FObjButton.Fbutton0PushIndex = cmbxButtonAction.SelectedIndex;
        }

        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // -1 is passed before any result exists; the callback later passes the real status
            // code.
            UpdateProgressStatusPlugIn(-1);
            // If the port check fails, only the comms-busy dialog is shown and nothing is sent to
            // the meter.
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION);
                return;
            }
            // The write-access check comes before any transfer. On failure FStatusCode is set
            // first, so SetFailureStatus shows the access-denied text.
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.AccessLevels.Write, false))
            {
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS;
                SetFailureStatus(OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION);
                frmStatus.ShowDialog();
                return;
            }
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)ConstantDeclaration.LogicalSectionOrder.BUTTON))
            {
                _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                // The set runs on a worker thread, and SetConfigurationCallBack runs there too
                // once it finishes.
                _SetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.LogicalSectionOrder.BUTTON, new AsyncCallback(SetConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                // Called from the UI thread, Invoke runs SetUpProgress at once. Its ShowDialog
                // blocks here until the callback closes the dialog or the user presses OK.
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION });
            }
            else
            {
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION;
                SetFailureStatus(OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION);
                frmStatus.ShowDialog();
            }
        }

        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_GET_BUTTON_CONFIGURATION);
                return;
            }
            _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
            _GetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.LogicalSectionOrder.BUTTON, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_BUTTON_CONFIGURATION });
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
            // The dialog belongs to the UI thread, hence Invoke. After a failure the dialog stays
            // open until the user presses OK, because only SetSuccessStatus sets DialogResult.
            Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_BUTTON_CONFIGURATION });
            // Runs on the worker thread after the dialog has been updated, refreshing the meter
            // status and then the progress status with the final code.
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
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_BUTTON_CONFIGURATION });
                // Only a successful read reloads the controls.
                Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_BUTTON_CONFIGURATION });
            }
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(lResult);
        }

        public void SetUpProgress(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            // A new dialog is made for every operation; the callbacks reach it only through the
            // frmStatus field.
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
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Closes the modal dialog SetUpProgress opened.
            frmStatus.DialogResult = DialogResult.OK;
        }

        public void SetFailureStatus(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            OperationTypeDescription.SetUpFailure(OpnCode, ref AOperation, ref AStatus, ref AResult);
            // The status line from SetUpFailure is replaced with the text for FStatusCode, so the
            // actual failure reason is shown.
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
            // A new dialog is made and shown here because no progress dialog is open when the port
            // check fails.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(OpnCode, ref AOperation, ref AStatus, ref AResult);
            // The status here is always the port-in-use message, whatever FStatusCode holds.
            AStatus = StatusMessageDescription.GetStatusMessages(StatusMessageDescription.COMM_PORT_INUSE);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        private void ButtonFrame_VisibleChanged(object sender, EventArgs e)
        {
            // After a read of all sections the controls are loaded again once.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjButton.FObjSectionInfo.FIsVisited
                && _panelMeter.FObjController.FObjConfigurationData.FObjButton.FObjSectionInfo.FIsLogicalGetFlag)
            {
                // The flag is cleared before reloading, so later visibility changes do not reload
                // again until it is set once more.
                _panelMeter.FObjController.FObjConfigurationData.FObjButton.FObjSectionInfo.FIsLogicalGetFlag = false;
                SetUpValues();
            }
            if (Visible)
            {
                // Each time this section becomes visible, the shared help context points to the MD
                // button topic and both status plug-ins are refreshed for it.
                BaseListboxFrame.HelpContextID = ((int)ConstantDeclaration.HelpContextID.Configuring_MD_Button_Control).ToString();
                UpdateProgressStatusPlugIn(-1);
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }
    }
}
