/*
 * Edits the summation meter's list of input feeder meters, which lives in the controller's
 * summator data, and reads or writes that section to the meter. On load the feeder ID choices and
 * the list view are filled. Add, Update and Delete build a record from the inputs, check it,
 * change the shared FListFeederMeterDetail directly and redraw the view, whose row indexes match
 * the list's. Apply and Read run the controller's set or get call on a worker thread, show a modal
 * ConnectionStatusForm, and let the callback put the result into that form through Invoke.
 * FStatusCode passes the last result code to SetFailureStatus, so it must be set before that call.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using IxraRen.Forms;
using IxraRen.ResourceFile;
using VelriNex;
using ZalviLin;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Summator section: the input feeder meters whose energies the summation meter adds, each
    /// with its serial number, feeder (Modbus) ID and transformer ratings.
    /// </summary>
    public partial class SummatorConfigFrame : BaseConfigFrame
    {
        /// <summary>
        /// Both the set and get calls take the logical section number and return a result code,
        /// where ConstantDeclaration.SUCCESS means success.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateHandler();
        private delegate void UpdateProgressForm(int OpnCode);

        /// <summary>
        /// These fields are kept so that each callback can call EndInvoke on the same delegate
        /// instance that started the asynchronous call.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate, _GetConfigurationDelegate;
        /// <summary>
        /// This field is overwritten from the worker thread in the callbacks before every Invoke,
        /// so it only names the step that is about to run.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// The status dialog is shared by all the helpers below. SetUpProgress and CommsBusyState
        /// replace it, while SetSuccessStatus and SetFailureStatus change whichever instance is
        /// current.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// This is the result code that SetFailureStatus turns into its status text. The value -1
        /// means no operation has run yet.
        /// </summary>
        private int FStatusCode = -1;

        public SummatorConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            // The meter is read from the parent frame before InitializeComponent, so it is already
            // set when the Load and VisibleChanged handlers use it.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // An alpha of 0 makes the flat border of the help button invisible.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// The order matters: the captions and the starting dialog come first, then the ID choices,
        /// then the list. FIsVisited is set last so that VisibleChanged can reload the frame after
        /// a later read of all sections.
        /// </summary>
        private void SummatorConfigFrame_Load(object sender, EventArgs e)
        {
            SetUpGUI();
            SetUpControls();
            SetUpValues();
            _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FObjSectionInfo.FIsVisited = true;
        }

        private void SetUpGUI()
        {
            frmStatus = new ConnectionStatusForm();
            grpBxInputFeeder.Text = Rx_SummatorConfig.RS_InputFeeder;
            grpBxFeederDetails.Text = Rx_SummatorConfig.RS_FeederDetails;
            lblFeederSerialNo.Text = Rx_SummatorConfig.RS_FeederSerialNo;
            lblFeederID.Text = Rx_SummatorConfig.RS_FeederID;
            lblPrimaryVoltage.Text = Rx_SummatorConfig.RS_PrimaryVoltage;
            lblSecondaryVoltage.Text = Rx_SummatorConfig.RS_SecondaryVoltage;
            lblPrimaryCurrent.Text = Rx_SummatorConfig.RS_PrimaryCurrent;
            lblSecondaryCurrent.Text = Rx_SummatorConfig.RS_SecondaryCurrent;
            lblMaxCurrent.Text = Rx_SummatorConfig.RS_MaxCurrent;
            // Formatting with an empty argument fills any {0} placeholder in the resource text
            // with nothing, and Trim removes the leftover spacing.
            btnAdd.Text = string.Format(Rx_SummatorConfig.RS_ADD, string.Empty).Trim();
            btnUpdate.Text = string.Format(Rx_SummatorConfig.RS_UPDATE, string.Empty).Trim();
            btnDelete.Text = string.Format(Rx_SummatorConfig.RS_Delete, string.Empty).Trim();
            grpBxNote.Text = Rx_SummatorConfig.RS_NoteCaption;
            lblNote.Text = Rx_SummatorConfig.RS_Note_Field;
            // The status line starts as the green information text.
            SetStatusMessage(false);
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
        /// Feeder IDs are the Modbus IDs the summator polls, within the meter's Modbus ID limit.
        /// </summary>
        private void SetUpControls()
        {
            cmbxFeederID.Items.Clear();
            // Both limits are inclusive. For example, FMin 1 and FMax 3 give the items "1", "2"
            // and "3". If FMin is greater than FMax, the combo stays empty.
            for (int i = _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FModbusIDLimit.FMin; i <= _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FModbusIDLimit.FMax; i++)
            {
                cmbxFeederID.Items.Add(i.ToString());
            }
            if (cmbxFeederID.Items.Count > 0)
            {
                // The first ID is preselected so that CreateRecord normally finds a selected item.
                cmbxFeederID.SelectedIndex = 0;
            }
        }

        private void SetUpValues()
        {
            // This is set on every call, including the reloads after a read and from
            // VisibleChanged.
            _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FObjSectionInfo.FIsConfigured = true;
            RefreshFeederList();
        }

        /// <summary>
        /// Rows are added in list order, so row i always shows FListFeederMeterDetail[i]. Update,
        /// Delete and the selection handler depend on this.
        /// </summary>
        private void RefreshFeederList()
        {
            lvFeeders.Items.Clear();
            foreach (ConfigurationData.FeederMeterDetail lFeeder in _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail)
            {
                ListViewItem lItem = lvFeeders.Items.Add(lFeeder.FFeederID.ToString());
                lItem.SubItems.Add(lFeeder.FFeederSerialNo);
                // "0.##" keeps at most two decimals and no trailing zeros. For example, 11000
                // shows as "11000", 110.456 as "110.46" and 0.5 as "0.5".
                lItem.SubItems.Add(lFeeder.FPrimaryVoltage.ToString("0.##"));
                lItem.SubItems.Add(lFeeder.FSecondaryVoltage.ToString("0.##"));
                lItem.SubItems.Add(lFeeder.FPrimaryCurrent.ToString("0.##"));
                lItem.SubItems.Add(lFeeder.FSecondaryCurrent.ToString("0.##"));
                lItem.SubItems.Add(lFeeder.FMaxCurrent.ToString("0.##"));
            }
        }

        /// <summary>
        /// With true, only the colour changes to red, so the caller must set the text first, as
        /// ShowError does. With false, the green information text replaces any earlier error.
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
                FdgLblErrorMsg.Text = Rx_SummatorConfig.RS_SummatorInfo;
            }
        }

        private void ShowError(string AMessage)
        {
            FdgLblErrorMsg.Text = AMessage;
            SetStatusMessage(true);
        }

        /// <summary>
        /// Builds a feeder record from the inputs; a rating that is not a number is taken as 0,
        /// which the validation rejects.
        /// </summary>
        internal ConfigurationData.FeederMeterDetail CreateRecord()
        {
            ConfigurationData.FeederMeterDetail lFeeder = new ConfigurationData.FeederMeterDetail();
            lFeeder.FFeederSerialNo = txtFeederSerialNo.Text.Trim();
            // The items are the strings from SetUpControls, so they convert back to the same
            // number. With no selection the ID becomes 0.
            lFeeder.FFeederID = cmbxFeederID.SelectedItem == null ? 0 : Convert.ToInt32(cmbxFeederID.SelectedItem);
            lFeeder.FPrimaryVoltage = ParseValue(txtPrimaryVoltage.Text);
            lFeeder.FSecondaryVoltage = ParseValue(txtSecondaryVoltage.Text);
            lFeeder.FPrimaryCurrent = ParseValue(txtPrimaryCurrent.Text);
            // Only the secondary and maximum currents are narrowed to float here.
            lFeeder.FSecondaryCurrent = (float)ParseValue(txtSecondaryCurrent.Text);
            lFeeder.FMaxCurrent = (float)ParseValue(txtMaxCurrent.Text);
            return lFeeder;
        }

        private static double ParseValue(string AText)
        {
            double lValue;
            // Parsing follows the current culture and NumberStyles.Float, so "1e3" gives 1000,
            // while text with thousands separators or no digits gives 0.
            return double.TryParse(AText, NumberStyles.Float, CultureInfo.CurrentCulture, out lValue) ? lValue : 0;
        }

        /// <summary>
        /// Validates a feeder record as the summator section's ADD check; 0 is success.
        /// </summary>
        private int ValidateFeeder(ConfigurationData.FeederMeterDetail AFeeder)
        {
            VelriNex.CommonClass.ValidateFeederParameter lParameter = new VelriNex.CommonClass.ValidateFeederParameter();
            // The ADD option is passed for both Add and Update.
            lParameter.FOptionId = (int)SummatorOptions.ADD;
            lParameter.FUpdateRecord = AFeeder;
            return _panelMeter.FObjController.ValidateRecord(lParameter, _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FObjSectionInfo.FStructSectionNumber);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ConfigurationData.FeederMeterDetail lFeeder = CreateRecord();
            // Only serial numbers are compared here, as exact strings after the trim in
            // CreateRecord. The feeder ID is not checked in this method.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail.Any(row => row.FFeederSerialNo == lFeeder.FFeederSerialNo))
            {
                ShowError(string.Format(Rx_SummatorConfig.RS_MeterIsAlreadyAddedErrorMSG, lFeeder.FFeederSerialNo));
                return;
            }
            // The duplicate check runs first, so a repeated serial number gets its own message and
            // never reaches the controller.
            int lResult = ValidateFeeder(lFeeder);
            if (lResult == ResultCode.Success)
            {
                SetStatusMessage(false);
                _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail.Add(lFeeder);
                // The view is rebuilt from the list instead of adding one row, which keeps the row
                // indexes in step with the list.
                RefreshFeederList();
            }
            else
            {
                ShowError(ResultCodeDesc.GetResultCodeMessage(lResult));
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Update needs exactly one selected row. No selection and a multiple selection both
            // give the same error.
            if (lvFeeders.SelectedItems.Count != 1)
            {
                ShowError(Rx_SummatorConfig.RS_NoMeterToUpdateErrorMSG);
                return;
            }
            int lIndex = lvFeeders.SelectedItems[0].Index;
            ConfigurationData.FeederMeterDetail lFeeder = CreateRecord();
            // The serial number of another feeder may not be taken over.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail.Where((row, i) => i != lIndex && row.FFeederSerialNo == lFeeder.FFeederSerialNo).Any())
            {
                ShowError(Rx_SummatorConfig.RS_MeterSerialCannotBeDuplicateErrorMSG);
                return;
            }
            int lResult = ValidateFeeder(lFeeder);
            if (lResult == ResultCode.Success)
            {
                SetStatusMessage(false);
                // The old record is replaced in place, so its position and row index stay the
                // same.
                _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail[lIndex] = lFeeder;
                RefreshFeederList();
            }
            else
            {
                ShowError(ResultCodeDesc.GetResultCodeMessage(lResult));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvFeeders.SelectedItems.Count == 0)
            {
                // The message is filled with whatever serial number is in the text box, not with
                // the selected row.
                ShowError(string.Format(Rx_SummatorConfig.RS_NoMeterToDeleteErrorMSG, txtFeederSerialNo.Text));
                return;
            }
            // From the last row down, so the lower indexes stay valid; rows follow the list by index.
            for (int i = lvFeeders.Items.Count - 1; i >= 0; i--)
            {
                if (lvFeeders.Items[i].Selected)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail.RemoveAt(i);
                }
            }
            SetStatusMessage(false);
            RefreshFeederList();
        }

        private void lvFeeders_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Selections that are not a single row leave the inputs unchanged. This includes the
            // deselect event raised when the selection moves.
            if (lvFeeders.SelectedItems.Count != 1)
            {
                return;
            }
            ConfigurationData.FeederMeterDetail lFeeder = _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail[lvFeeders.SelectedItems[0].Index];
            txtFeederSerialNo.Text = lFeeder.FFeederSerialNo;
            // If the stored ID is not among the current choices, IndexOf gives -1, which clears
            // the combo selection. CreateRecord would then read the ID as 0.
            cmbxFeederID.SelectedIndex = cmbxFeederID.Items.IndexOf(lFeeder.FFeederID.ToString());
            // Unlike the list view, these values are written without a format string, so they keep
            // their full precision in the current culture.
            txtPrimaryVoltage.Text = lFeeder.FPrimaryVoltage.ToString();
            txtSecondaryVoltage.Text = lFeeder.FSecondaryVoltage.ToString();
            txtPrimaryCurrent.Text = lFeeder.FPrimaryCurrent.ToString();
            txtSecondaryCurrent.Text = lFeeder.FSecondaryCurrent.ToString();
            txtMaxCurrent.Text = lFeeder.FMaxCurrent.ToString();
        }

        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // This is called with -1 before any check, and later with the real result code from
            // the callback.
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_SET_Summator_CONFIGURATION);
                return;
            }
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.AccessLevels.Write, false))
            {
                // FStatusCode is set before SetFailureStatus because that method reads it for the
                // status text. The message goes into the frmStatus instance already held, not a
                // new one.
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS;
                SetFailureStatus(OperationTypeConstants.RC_SET_Summator_CONFIGURATION);
                frmStatus.ShowDialog();
                return;
            }
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)ConstantDeclaration.LogicalSectionOrder.SUMMATOR))
            {
                // Without a reference power register no hourly profile is made on the feeders.
                if (MessageBox.Show(Rx_SummatorConfig.RS_REFPOWERWARNINGMSG, Rx_SummatorConfig.RS_SummatorInfo, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }
                _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                // The set call runs on a thread-pool thread. The callback's Invoke cannot run
                // until the UI thread pumps messages, which it does inside ShowDialog in
                // SetUpProgress. So the success or failure update reaches the form that
                // SetUpProgress creates.
                _SetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.LogicalSectionOrder.SUMMATOR, new AsyncCallback(SetConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_Summator_CONFIGURATION });
            }
            else
            {
                FStatusCode = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION;
                SetFailureStatus(OperationTypeConstants.RC_SET_Summator_CONFIGURATION);
                frmStatus.ShowDialog();
            }
        }

        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(OperationTypeConstants.RC_GET_Summator_CONFIGURATION);
                return;
            }
            // Read checks only the port. The access and precheck steps that Apply performs are not
            // done here.
            _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
            _GetConfigurationDelegate.BeginInvoke((int)ConstantDeclaration.LogicalSectionOrder.SUMMATOR, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_Summator_CONFIGURATION });
        }

        /// <summary>
        /// Runs on a worker thread; the dialog is updated through Invoke.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // EndInvoke returns the controller's result code.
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
            Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_SET_Summator_CONFIGURATION });
            // The meter status and the progress plug-ins are updated from this worker thread,
            // after the dialog update has been marshalled.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(lResult);
        }

        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            // This works the same as SetConfigurationCallBack, but a successful read also
            // refreshes the controls from the data just read.
            int lResult = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = lResult;
            if (lResult == ConstantDeclaration.SUCCESS)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_Summator_CONFIGURATION });
                // Only a successful read reloads the controls.
                Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                Invoke(UpdateProgressFormDelegate, new object[] { OperationTypeConstants.RC_GET_Summator_CONFIGURATION });
            }
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(lResult);
        }

        /// <summary>
        /// A new dialog is created for each operation. ShowDialog blocks until the callback sets
        /// DialogResult or the user closes the dialog.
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

        public void SetSuccessStatus(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref AOperation, ref AStatus, ref AResult);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.FPict.Enabled = false;
            // Only this success path sets DialogResult. SetFailureStatus leaves the dialog open
            // with OK enabled.
            frmStatus.FButtonOK.Enabled = true;
            // Closes the modal dialog SetUpProgress opened.
            frmStatus.DialogResult = DialogResult.OK;
        }

        public void SetFailureStatus(int OpnCode)
        {
            string AOperation = "", AStatus = "", AResult = "";
            OperationTypeDescription.SetUpFailure(OpnCode, ref AOperation, ref AStatus, ref AResult);
            // The status text from SetUpFailure is replaced by the message for FStatusCode. The
            // operation and result texts are kept.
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
            // No operation has started here, so a new dialog is built and shown directly. The
            // port-in-use message takes the place of the generic failure status.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(OpnCode, ref AOperation, ref AStatus, ref AResult);
            AStatus = StatusMessageDescription.GetStatusMessages(StatusMessageDescription.COMM_PORT_INUSE);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(AResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        private void SummatorConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // After a read of all sections the controls are loaded again once.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FObjSectionInfo.FIsVisited
                && _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FObjSectionInfo.FIsLogicalGetFlag)
            {
                // The flag is cleared before SetUpValues so that later visibility changes do not
                // reload again until another read sets the flag.
                _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FObjSectionInfo.FIsLogicalGetFlag = false;
                SetUpValues();
            }
            if (Visible)
            {
                // This is assigned every time the frame becomes visible, so btnHelp_Click asks for
                // this section's help context.
                BaseListboxFrame.HelpContextID = ((int)ConstantDeclaration.HelpContextID.Configuring_Summator_Section).ToString();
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
