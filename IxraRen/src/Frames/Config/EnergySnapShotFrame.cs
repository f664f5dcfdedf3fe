 /*
  * Edits the energy snapshot settings of the meter's configuration model: a checkbox list of
  * snapshot parameters and a snapshot time chosen from a combo box. On Load, SetUpGUI,
  * EnableDisableControls, SetUpData and SetUpValues run in that order, because each step depends
  * on the control visibility or list rows set by the one before it. The Apply and Read buttons
  * call the controller's SetConfigurationData and GetConfigurationData asynchronously for section
  * EnergySnapSectionNo. While they run, a modal ConnectionStatusForm is shown. The callbacks
  * marshal back to the UI thread with Invoke to fill that form with the result. The
  * ListViewItemCheck and IsHeaderCheckBoxClicked flags decide when the check-event handlers act on
  * the model.
  */
 using System;
using System.Globalization;
using System.Windows.Forms;

using VelriNex;
using ZalviLin;
using IxraRen.Forms;

namespace IxraRen.Frames.Config
{
    public partial class EnergySnapShotFrame : JalnoDor.BaseConfigFrame
    {
        #region Private Fields
        /// <summary>
        /// Holds the controller and configuration model used by every method. Only the frame-taking
        /// constructor sets it.
        /// </summary>
        PanelMeter _panelMeter;
        PanelMeterFrame _panelMeterFrame;

        /// <summary>
        /// Kept in fields so each async callback can call EndInvoke on the same delegate instance
        /// that started the call.
        /// </summary>
        ConfigurationDelegate _SetConfigurationDelegate;
        ConfigurationDelegate _GetConfigurationDelegate;

        /// <summary>
        /// Section number passed to the controller for every read, write and tariff-status check
        /// made here.
        /// </summary>
        private const Int32 EnergySnapSectionNo = 2;

        /// <summary>
        /// Signature shared by the controller's Get and SetConfigurationData: a section number in,
        /// a result code out, where 0 means success.
        /// </summary>
        private delegate int ConfigurationDelegate(Int32 ASectionNo);
        UpdateProgressForm UpdateProgressFormDelegate;
        private delegate void UpdateProgressForm(Int32 OpnCode);
        /// <summary>
        /// Parameterless delegate used to Invoke SetUpValues on the UI thread after a successful
        /// read.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Status dialog shared by SetUpProgress, SetSuccessStatus and SetFailureStatus;
        /// SetUpProgress and CommsBusyState replace it with a new instance.
        /// </summary>
        IxraRen.Forms.ConnectionStatusForm frmStatus;
        /// <summary>
        /// Last result or status code; SetFailureStatus turns it into the text it shows, so it must
        /// be set before that call.
        /// </summary>
        private Int32 FStatusCode = -1;
        /// <summary>
        /// When false, the ItemCheck and ItemChecked handlers do nothing; SetUpValues clears it
        /// while it sets check states from the model.
        /// </summary>
        private Boolean ListViewItemCheck;
        private Boolean IsAllItemChecked;
        /// <summary>
        /// True only while a header click is checking or unchecking all rows, so CheckListView does
        /// not recompute the header image for each row.
        /// </summary>
        private Boolean IsHeaderCheckBoxClicked;
        #endregion

        #region Constructors
        public EnergySnapShotFrame()
        {
            InitializeComponent();
            // Alpha 0 makes the help button's flat border fully transparent.
            btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(255)), ((byte)(255)), ((byte)(255)));
        }

        public EnergySnapShotFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(255)), ((byte)(255)), ((byte)(255)));
        }
        #endregion

        #region Frame Events
        private void contentPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void EnergySnapShotFrame_Load(object sender, System.EventArgs e)
        {
            // SetUpData reads the group boxes' Visible flags set by EnableDisableControls, and
            // SetUpValues indexes rows that SetUpData adds.
            SetUpGUI();
            EnableDisableControls();
            SetUpData();
            SetUpValues();
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjSectionInfo.FIsVisited = true;
        }

        /// <summary>
        /// Attaches the header images and applies offline mode and per-meter-type layout.
        /// </summary>
        private void SetUpGUI()
        {
            lvEnergySnap.SmallImageList = imgList;
            // Image 0 is the unchecked header image, image 1 the checked one, matching the key
            // names set in the designer.
            lvEnergySnap.Columns[0].ImageIndex = 0;
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            redInfoLbl.Text = "";
            blackInfoLbl.Text = "";

            CmbxSnapShotTime.Enabled = true;
            applyBtn.Enabled = true;
            readBtn.Enabled = true;
            // Offline, nothing can be sent to or read from the meter, so both buttons are
            // disabled.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
            // Net and Net2 both disable the combo here, but the check below enables it again for
            // Net2, so only Net ends up with it disabled; Sec and Apex get the taller 560 list.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (Int32)ZalviLin.DLMSMeterType.Net:
                case (Int32)ZalviLin.DLMSMeterType.Net2:
                    GrpBxMdNgtSnp.Height = 470;
                    CmbxSnapShotTime.Enabled = false;
                    break;
                case (Int32)ZalviLin.DLMSMeterType.Sec:
                case (Int32)ZalviLin.DLMSMeterType.Apex:
                    GrpBxMdNgtSnp.Height = 560;
                    break;
                default:
                    GrpBxMdNgtSnp.Height = 470;
                    break;
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (Int32)ZalviLin.DLMSMeterType.Net2)
            {
                CmbxSnapShotTime.Enabled = true;
            }
        }

        /// <summary>
        /// true shows FdglblErrorMsg in red as an error, false in green; the text itself is set by
        /// the caller.
        /// </summary>
        internal void SetStatusMessage(Boolean Aflag)
        {
            FdglblErrorMsg.FadingEnabled = false;
            if (Aflag == true)
            {
                FdglblErrorMsg.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                FdglblErrorMsg.ForeColor = System.Drawing.Color.Green;
            }
        }

        /// <summary>
        /// Shows the parameter list and the snapshot-time group only if the model's options say the
        /// meter supports them.
        /// </summary>
        private void EnableDisableControls()
        {
            SetStatusMessage(false);
            GrpBxMdNgtSnp.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjOptions.FIsHeaderSupported;
            GrpBxSnapTime.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjOptions.FIsSnapTimeSupported;

            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (Int32)ZalviLin.DLMSMeterType.Net:
                case (Int32)ZalviLin.DLMSMeterType.Net2:
                case (Int32)ZalviLin.DLMSMeterType.Apex:
                case (Int32)ZalviLin.DLMSMeterType.Sec:
                    // lblInfo stays as the designer set it for any other meter type.
                    lblInfo.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Adds one row per model parameter in model order, with an empty first column for the
        /// checkbox and the parameter name as a subitem; SetUpValues and ItemCheck rely on row i
        /// matching FObjListParameters[i].
        /// </summary>
        private void SetUpData()
        {
            if (GrpBxMdNgtSnp.Visible)
            {
                for (Int32 i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters.Count; i++)
                {
                    lvEnergySnap.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[i].FParameterName);
                }
                Int32 DLMS = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                if (DLMS == (Int32)ZalviLin.DLMSMeterType.Net || DLMS == (Int32)ZalviLin.DLMSMeterType.Net2)
                {
                    // When offline with a Net or Net2 meter, the first parameter is always marked
                    // selected in the model before SetUpValues copies the selections to the
                    // checkboxes.
                    if (_panelMeter.FObjController.IsOfflineMode)
                        _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[0].FIsSelected = true;
                }
            }
            if (GrpBxSnapTime.Visible)
            {
                // The snapshot limit's FMin and FMax are minute offsets, and the interval limit's
                // FMax is the step between entries.
                FillCombo(CmbxSnapShotTime,
                          _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FMidnightSnapshotLimit.FMin,
                          _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FMidnightSnapshotLimit.FMax,
                          _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FMidnightSnapshotIntervalLimit.FMax);
            }
        }

        /// <summary>
        /// Copies the model into the controls; it runs at load and again after every successful
        /// read, and it only updates existing rows.
        /// </summary>
        private void SetUpValues()
        {
            // Setting Checked below raises ItemCheck; with this flag false the handler does not
            // validate or rewrite the model while its own values are loaded.
            ListViewItemCheck = false;
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjSectionInfo.FIsConfigured = true;
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjSectionInfo.FIsVisited = true;
            if (GrpBxMdNgtSnp.Visible)
            {
                for (Int32 i = 0; i < lvEnergySnap.Items.Count; i++)
                {
                    lvEnergySnap.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[i].FIsSelected;
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (Int32)ZalviLin.DLMSMeterType.Standard:
                        case (Int32)ZalviLin.DLMSMeterType.Apex:
                        case (Int32)ZalviLin.DLMSMeterType.Sec:
                            // A disabled parameter is greyed; a highlighted one is then drawn blue
                            // on SeaShell, which overrides the grey if both flags hold.
                            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[i].FIsEnabled)
                            {
                                lvEnergySnap.Items[i].ForeColor = System.Drawing.Color.Gray;
                                lvEnergySnap.Items[i].BackColor = System.Drawing.Color.LightGray;
                            }
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[i].FIsHighLighted)
                            {
                                lvEnergySnap.Items[i].ForeColor = System.Drawing.Color.Blue;
                                lvEnergySnap.Items[i].BackColor = System.Drawing.Color.SeaShell;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            if (GrpBxSnapTime.Visible)
            {
                // FSnapTime counts intervals, so this value is in minutes. For example, FSnapTime
                // 4 with an interval of 30 gives 120 minutes, shown as "02:00".
                Int32 lTimeinHrs = _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FSnapTime * _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FMidnightSnapshotIntervalLimit.FMax;
                DateTime dt = DateTime.Today + TimeSpan.FromMinutes(lTimeinHrs);
                String date22 = dt.ToString("HH:mm");
                // If the formatted time is not among the combo items, IndexOf returns -1 and the
                // combo is left with no selection.
                CmbxSnapShotTime.SelectedIndex = CmbxSnapShotTime.Items.IndexOf(date22);
            }
            ListViewItemCheck = true;
            // Sets the header image to match the check states just loaded.
            CheckListView();
        }

        private void ChlbSnapParameters_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Fills aCmbx with "HH:mm" labels for each minute offset from AStartVal to AEndVal,
        /// stepping by AInterval; for example, 0 to 1410 in steps of 30 gives "00:00" through
        /// "23:30". AInterval must be positive for the loop to finish, and offsets of 1440 or more
        /// wrap past midnight and repeat earlier labels.
        /// </summary>
        private void FillCombo(System.Windows.Forms.ComboBox aCmbx, Int32 AStartVal, Int32 AEndVal, Int32 AInterval)
        {
            aCmbx.Items.Clear();
            for (Int32 dummy_Var = AStartVal; dummy_Var <= AEndVal; dummy_Var += AInterval)
            {
                DateTime dt = DateTime.Today + TimeSpan.FromMinutes(dummy_Var);
                String date22 = dt.ToString("HH:mm");
                aCmbx.Items.Add(date22);
            }
        }
        #endregion

        #region COntrol Events

        private void applyBtn_Click_1(System.Object sender, System.EventArgs e)
        {
            // -1 resets the progress status shown by the host before a new operation starts.
            UpdateProgressStatusPlugIn(-1);
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState((Int32)OperationType.WriteEnergySnapshot);
                return;
            }
            // If the user's access level is not allowed to write this section, a read-only status
            // is shown and nothing is sent.
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((Int32)OperationType.WriteEnergySnapshot, false))
            {
                FStatusCode = (Int32)StatusCodes.SecurityReadOnlyMode;
                SetFailureStatus((Int32)OperationType.WriteEnergySnapshot);
                frmStatus.ShowDialog();
                return;
            }
            // When this returns true, the write goes ahead only after the user confirms the reset;
            // No is the default button.
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar(EnergySnapSectionNo))
            {
                if (MessageBox.Show("Daily Energy Snap will be reset!" + Environment.NewLine + "Do you want to continue?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                    // Runs the write on a thread-pool thread. The Invoke below then shows the
                    // modal progress dialog on the UI thread, and the callback later updates or
                    // closes that dialog.
                    _SetConfigurationDelegate.BeginInvoke(EnergySnapSectionNo, new AsyncCallback(SetConfigurationCallBack), null);
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { (Int32)OperationType.WriteEnergySnapshot });
                }
            }
            else
            {
                FStatusCode = (Int32)StatusCodes.ConfigurationDisplayOnlyMode;
                SetFailureStatus((Int32)OperationType.WriteEnergySnapshot);
                frmStatus.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on the worker thread when the write ends; its status updates are marshalled to the
        /// UI thread with Invoke.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // The result code comes back through EndInvoke on the same delegate instance that
            // started the call; 0 selects the success path.
            Int32 lResult = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = lResult;
            if (lResult == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            this.Invoke(UpdateProgressFormDelegate, new object[] { (Int32)OperationType.WriteEnergySnapshot });
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData,false,false, ""));
            UpdateProgressStatusPlugIn(lResult);
        }

        /// <summary>
        /// Creates a fresh status dialog for the operation and shows it modally. The dialog stays
        /// open until SetSuccessStatus sets its DialogResult or the user closes it with OK after
        /// SetFailureStatus.
        /// </summary>
        public void SetUpProgress(Int32 OpnCode)
        {
            String lOperation = "";
            String lStatusMessage = "";
            String lResults = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref lOperation, ref lStatusMessage, ref lResults);
            frmStatus.SetOperationMessage(lOperation);
            frmStatus.SetStatusMessage(lStatusMessage);
            frmStatus.SetResultMessage(lResults);
            frmStatus.ShowDialog();
        }

        public void SetSuccessStatus(Int32 OpnCode)
        {
            String lOperation = "";
            String lStatusMessage = "";
            String lResults = "";
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref lOperation, ref lStatusMessage, ref lResults);
            frmStatus.SetOperationMessage(lOperation);
            frmStatus.SetStatusMessage(lStatusMessage);
            frmStatus.SetResultMessage(lResults);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult closes the modal dialog opened by SetUpProgress without the
            // user pressing OK.
            frmStatus.DialogResult = DialogResult.OK;
        }

        public void SetFailureStatus(Int32 Opncode)
        {
            String lOperation = "";
            String lStatusMessage = "";
            String lResults = "";
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref lOperation, ref lStatusMessage, ref lResults);
            frmStatus.SetOperationMessage(lOperation);
            // Replaces the status text from SetUpFailure with the message for FStatusCode.
            lStatusMessage = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(lStatusMessage);
            frmStatus.SetResultMessage(lResults);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Reports that the port is already busy, using a fixed status code rather than
        /// FStatusCode, and shows its own dialog because no progress dialog is open.
        /// </summary>
        public void CommsBusyState(Int32 Opncode)
        {
            String lOperation = "";
            String lStatusMessage = "";
            String lResults = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref lOperation, ref lStatusMessage, ref lResults);
            frmStatus.SetOperationMessage(lOperation);
            lStatusMessage = ZalviLin.StatusMessageDescription.GetStatusMessages((Int32)StatusCodes.ComPortCurrentlyCommunicating);
            frmStatus.SetStatusMessage(lStatusMessage);
            frmStatus.SetResultMessage(lResults);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        private void readBtn_Click_1(Object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState((Int32)OperationType.ReadEnergySnapshot);
                return;
            }
            // Follows the same pattern as Apply, but without the access or tariff checks and
            // without confirmation.
            _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
            _GetConfigurationDelegate.BeginInvoke(EnergySnapSectionNo, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            this.Invoke(UpdateProgressFormDelegate, new object[] { (Int32)OperationType.ReadEnergySnapshot });
        }

        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            Int32 lResult = 0;
            lResult = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = lResult;
            if (lResult == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (Int32)OperationType.ReadEnergySnapshot });
                // After a successful read the model holds the meter's values, so SetUpValues is
                // run on the UI thread to refresh the checkboxes and combo.
                this.Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (Int32)OperationType.ReadEnergySnapshot });
            }
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData,false,false, ""));
            UpdateProgressStatusPlugIn(lResult);
        }

        
        /// <summary>
        /// Raised before a check state changes, so setting e.NewValue decides the final state.
        /// Disabled parameters keep their current state. Otherwise the new selection is written to
        /// the model and validated by the controller. On any non-zero result an error message is
        /// shown and the row is forced unchecked. For example, checking an enabled row that fails
        /// validation leaves it unchecked with FIsSelected false.
        /// </summary>
        private void lvEnergySnap_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[e.Index].FIsEnabled == false)
                {
                    e.NewValue = e.CurrentValue;
                }
                ConfigurationData.Cfg_Parameters lCfgParameter = new ConfigurationData.Cfg_Parameters();
                lCfgParameter.FIsSelected = (e.NewValue == CheckState.Checked);
                lCfgParameter.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[e.Index].FParameterName;
                lCfgParameter.FSubSectionNo = 1;
                // The model is updated before ValidateRecord is called, so validation sees the
                // proposed selection.
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[e.Index].FIsSelected = (e.NewValue == CheckState.Checked);
                Int32 lResult = _panelMeter.FObjController.ValidateRecord(lCfgParameter, _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjSectionInfo.FStructSectionNumber);
                if (lResult == 0)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[e.Index].FIsEnabled)
                    {
                        SetStatusMessage(false);
                        _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[e.Index].FIsSelected = (e.NewValue == CheckState.Checked);
                        return;
                    }
                    else
                    {
                        // For a disabled row NewValue was reset to CurrentValue above, so this
                        // re-applies that same state from the model.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[e.Index].FIsSelected)
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        else
                        {
                            e.NewValue = CheckState.Unchecked;
                        }
                        return;
                    }
                }
                else
                {
                    SetStatusMessage(true);
                    FdglblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(lResult);
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[e.Index].FIsSelected = false;
                }
            }
        }

        /// <summary>
        /// Converts the chosen "HH:mm" label back to an interval count using integer division,
        /// which is the inverse of SetUpValues; for example, "02:00" with an interval of 30 gives
        /// 120 / 30 = 4.
        /// </summary>
        private void CmbxSnapShotTime_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            DateTime lTime = DateTime.Parse(CmbxSnapShotTime.Text, CultureInfo.InvariantCulture);
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FSnapTime = (lTime.Hour * 60 + lTime.Minute) / _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FMidnightSnapshotIntervalLimit.FMax;
        }

        private void btnHelp_Click(Object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }

        private void EnergySnapShotFrame_VisibleChanged(System.Object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                // Sets the help context ID that the help button uses for this frame each time the
                // frame is shown.
                Int32 ContextID = 116;
                HelpContextID = ContextID.ToString();
                UpdateProgressStatusPlugIn(-1);
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData,false,false, ""));
                Int32 lDlmsMeterType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                switch (lDlmsMeterType)
                {
                    case (Int32)ZalviLin.DLMSMeterType.Net:
                    case (Int32)ZalviLin.DLMSMeterType.Net2:
                    case (Int32)ZalviLin.DLMSMeterType.Sec:
                    case (Int32)ZalviLin.DLMSMeterType.Apex:
                        // The help button is visible only for these four meter types.
                        btnHelp.Visible = true;
                        break;

                    default:
                        btnHelp.Visible = false;
                        break;
                }
            }
            // Runs on every visibility change, whether the frame is shown or hidden, and replaces
            // the thread's culture with a new CultureInfo built from the same name.
            CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(oldCI.Name);
        }

        
        /// <summary>
        /// Raised after a check state has changed, so the header image is recomputed from the final
        /// states.
        /// </summary>
        private void lvEnergySnap_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (ListViewItemCheck)
            {
                CheckListView();
            }
        }

        /// <summary>
        /// Sets the header to the checked image only when every row is checked (an empty list
        /// counts as all checked) and to the unchecked image otherwise. It does nothing while a
        /// header click is in progress.
        /// </summary>
        private void CheckListView()
        {
            IsAllItemChecked = true;
            if (!(IsHeaderCheckBoxClicked))
            {
                for (Int32 i = 0; i < lvEnergySnap.Items.Count; i++)
                {
                    if (!(lvEnergySnap.Items[i].Checked))
                    {
                        IsAllItemChecked = false;
                        break;
                    }
                }
                if (IsAllItemChecked)
                {
                    lvEnergySnap.Columns[0].ImageIndex = 1;
                }
                else
                {
                    lvEnergySnap.Columns[0].ImageIndex = 0;
                }
            }
        }

        /// <summary>
        /// Keeps the checkbox column at a fixed width by cancelling any resize of column 0.
        /// </summary>
        private void lvEnergySnap_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
                e.NewWidth = lvEnergySnap.Columns[e.ColumnIndex].Width;
            }
        }

        /// <summary>
        /// Treats clicking the first column header as select-all or clear-all, toggled by the
        /// current header image; Sec meters ignore the click.
        /// </summary>
        private void lvEnergySnap_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (Int32)ZalviLin.DLMSMeterType.Sec)
                {
                    return;
                }
                IsHeaderCheckBoxClicked = true;
                if (lvEnergySnap.Columns[0].ImageIndex == 0)
                {
                    lvEnergySnap.Columns[0].ImageIndex = 1;
                    foreach (ListViewItem itm in lvEnergySnap.Items)
                    {
                        if (!(itm.Checked))
                        {
                            // Each change raises ItemCheck, so disabled or invalid rows can still
                            // refuse the change; CheckListView is not rerun afterwards, so the
                            // header keeps the image set here.
                            itm.Checked = true;
                        }
                    }
                }
                else
                {
                    lvEnergySnap.Columns[0].ImageIndex = 0;
                    foreach (ListViewItem itm in lvEnergySnap.Items)
                    {
                        if (itm.Checked)
                        {
                            itm.Checked = false;
                        }
                    }
                }
                IsHeaderCheckBoxClicked = false;
            }
        }

        #endregion
    }
}
