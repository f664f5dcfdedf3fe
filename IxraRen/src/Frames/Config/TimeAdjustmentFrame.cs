/*
 * Shows and edits a meter's time adjustment section, which has an adjustment value chosen from a
 * numeric range and a two-item time-set option. On load it fills labels from resources, shows each
 * group box only when its option is supported, fills the value list and selects the stored values.
 * Read and Apply start the controller's get or set call on a pool thread through BeginInvoke, then
 * show a modal progress dialog. The completion callback stores the result in FStatusCode and
 * marshals a success or failure update onto that dialog with Invoke. The frmStatus field is
 * shared: SetUpProgress and CommsBusyState replace it, while the status methods update whichever
 * instance it holds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using JalnoDor;
using IxraRen.Forms;


namespace IxraRen.Frames.Config
{
    public class TimeAdjustmentFrame : BaseConfigFrame
    {
        #region private members

        /// <summary>
        /// Source of the controller and the configuration data that every handler reads and writes.
        /// </summary>
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// Kept in fields so each callback can call EndInvoke on the same delegate instance that
        /// began the call.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate = null;
        /// <summary>
        /// Replaced each time SetUpProgress or CommsBusyState runs; SetSuccessStatus and
        /// SetFailureStatus write into the current instance.
        /// </summary>
        private ConnectionStatusForm frmStatus;
        private HelpForm frmHelp = null;
        private ResourceManager resource = null;
        /// <summary>
        /// Last result or status code, and -1 until an operation sets it; SetFailureStatus turns it
        /// into the status text, so callers must set it first.
        /// </summary>
        private int FStatusCode = -1;

        #endregion

        #region constructor and dispose

        public TimeAdjustmentFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // Alpha 0 makes the button's flat border fully transparent.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ui events

        /// <summary>
        /// Clears the progress status, and shows the busy dialog when the port check fails;
        /// otherwise it starts the asynchronous read and blocks in the progress dialog.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);

            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState((int)ZalviLin.OperationType.ReadSingleSectionFlag);
                return;
            }

            _GetConfigurationDelegate = _panelMeter.FObjController.GetConfigurationData;
            // The read of the time adjustment section runs on a pool thread, so
            // ReadConfigurationCallBack runs off the UI thread when it finishes.
            _GetConfigurationDelegate.BeginInvoke((int)ZalviLin.FormSections.TimeAdjustmentSectionNo,
                new AsyncCallback(ReadConfigurationCallBack),
                null);

            this.UpdateProgressFormDelegate = SetUpProgress;
            // Called on the UI thread, Invoke runs SetUpProgress directly, and its ShowDialog
            // blocks here; the callback's own Invoke calls run inside that modal loop.
            this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ReadSingleSectionFlag);
        }

        /// <summary>
        /// The order matters: SetUpGUI creates the resource manager used by this handler, and
        /// EnableDisableControls sets the group-box visibility that SetUpData and SetUpValues test.
        /// </summary>
        private void TimeAdjustmentFrame_Load(object sender, EventArgs e)
        {
            SetUpGUI();
            EnableDisableControls();
            SetUpData();
            SetUpValues();
            _panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FObjSectionInfo.FIsVisited = true;

            // Replaces the info text that SetUpGUI set when the meter type is ProQReelect.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ZalviLin.MeterType.ProQReelect)
            {
                lblInfo.Text = resource.GetString("LBL_TIMESETINFO1");
            }
        }

        /// <summary>
        /// Adds each integer from FMin to FMax inclusive as a string. For example, -3 to 3 gives
        /// seven items, "-3" through "3", and the list stays empty if FMin exceeds FMax.
        /// </summary>
        private void SetUpData()
        {
            for (int i = _panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FTimeAdjustmentLimitRecord.FMin; i <= _panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FTimeAdjustmentLimitRecord.FMax; i++)
            {
                this.CmbxTimeAdjVal.Items.Add(i.ToString());
            }

            if (this.grpbxTimeSetAtLevel1.Visible)
            {
                // Sets a default selection; SetUpValues later replaces it with the stored value.
                this.cmbxTimeSetOptions.SelectedIndex = 0;
            }
        }

        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);

            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState((int) ZalviLin.OperationType.ApplySingleSectionConfigFlag);
                return;
            }

            // A refusal sets FStatusCode before SetFailureStatus, so the dialog shows the
            // access-level message in the frmStatus left by SetUpGUI or by the last operation.
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ZalviLin.AccessLevel.AmrPassWord,
                                                                                  false))
            {
                FStatusCode = (int)ZalviLin.StatusMessages.SectionNotSupportedForAccesslevel;
                SetFailureStatus((int)ZalviLin.OperationType.ApplySingleSectionConfigFlag);
                frmStatus.ShowDialog();
                return;
            }

            // When this check returns false, the set call is not started and the
            // sections-already-exist status is shown instead.
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)ZalviLin.FormSections.TimeAdjustmentSectionNo))
            {
                _SetConfigurationDelegate = _panelMeter.FObjController.SetConfigurationData;
                _SetConfigurationDelegate.BeginInvoke((int)ZalviLin.FormSections.TimeAdjustmentSectionNo, new AsyncCallback(SetConfigurationCallBack),
                                                      null);

                this.UpdateProgressFormDelegate = SetUpProgress;
                this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ApplySingleSectionConfigFlag);
            }
            else
            {
                FStatusCode = (int)ZalviLin.StatusMessages.SectionsAlreadyExist;
                SetFailureStatus((int)ZalviLin.OperationType.ApplySingleSectionConfigFlag);
                frmStatus.ShowDialog();

            }
        }

        #endregion

        #region private methods

        private void SetUpGUI()
        {
            // Looks up strings in the resources keyed by this frame's type; the Load handler
            // relies on this being set here.
            resource = new ResourceManager(GetType());

            frmStatus = new ConnectionStatusForm();
            this.lblTimeAdjustment.Text = resource.GetString("LBL_TIMEADJSUTEMNT");
            this.lblTimeAdjCaption.Text = resource.GetString("LBL_TIMEADJCAPTION");

            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ZalviLin.MeterType.ProQReelect)
            {
                this.lblNote.Text = resource.GetString("LBL_NOTEProQ");
            }
            else
            {
                this.lblNote.Text = resource.GetString("LBL_NOTE");
            }

            this.lblInfo.Text = resource.GetString("LBL_TIMESETINFO");

            this.lblTimeSetCaption.Text = resource.GetString("LBL_TIMSESETCAPTION");

            applyBtn.Enabled = true;
            readBtn.Enabled = true;

            // In offline mode both buttons stay disabled, so neither asynchronous path can start.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Each group box appears only when the configuration marks its option as supported.
        /// </summary>
        private void EnableDisableControls()
        {
            this.grpbxTimeAdjustment.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FObjOptions.FIsTimeAdjustmntOptionSupported;
            this.grpbxTimeSetAtLevel1.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FObjOptions.FIsTimeSetAtLevel1OptionSupported;
        }

        /// <summary>
        /// Runs on Load and again after a successful read, copying the stored configuration into
        /// the controls.
        /// </summary>
        private void SetUpValues()
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FObjSectionInfo.FIsConfigured = true;

            if (this.grpbxTimeAdjustment.Visible)
            {
                // The stored value is matched by its text. A value of 2 in the range -3..3 selects
                // index 5; a value outside the list gives IndexOf -1, which clears the selection.
                CmbxTimeAdjVal.SelectedIndex = CmbxTimeAdjVal.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FTimeAdjustmentValue.ToString());
            }

            if (this.grpbxTimeSetAtLevel1.Visible)
            {
                // The stored number is used directly as the index into the two option items.
                this.cmbxTimeSetOptions.SelectedIndex = _panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FTimeSetAtLevel1Value;
            }

        }

        /// <summary>
        /// Runs on the pool thread once the set call ends. The dialog update is marshalled to the
        /// UI thread, and the status-detail and progress plug-ins are updated afterwards with the
        /// same code.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int opncode = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = opncode;
            // Zero means success here; the read callback compares against
            // ZalviLin.ConstantDeclaration.SUCCESS instead.
            if (opncode == 0)
            {
                this.UpdateProgressFormDelegate = SetSuccessStatus;
            }
            else
            {
                this.UpdateProgressFormDelegate = SetFailureStatus;
            }
            this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ApplySingleSectionConfigFlag);
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(opncode);
        }

        /// <summary>
        /// Builds a fresh dialog for each operation from the three texts that the description
        /// helper fills for the operation code, then shows it modally.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string strOpn = "";
            string strStatus = "";
            string strResult = "";

            frmStatus = new ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref strOpn,
                                                                ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOpn);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Stops the progress image and enables OK. Setting DialogResult to OK closes the modal
        /// dialog and returns control to the click handler.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string strOpn = "";
            string strStatus = "";
            string strResult = "";

            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref strOpn,
                                                                ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOpn);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;


        }

        /// <summary>
        /// The status text from SetUpFailure is overwritten by the message for FStatusCode.
        /// DialogResult is not set, so the dialog stays open until the user presses OK.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string strOpn = "";
            string strStatus = "";
            string strResult = "";
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strOpn,
                                                                ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOpn);
            strStatus = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Shown when the port check fails; it uses the cancel-by-user status text whatever the
        /// current FStatusCode is.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string strOpn = "";
            string strStatus = "";
            string strResult = "";
            frmStatus = new ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strOpn,
                                                                ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOpn);
            strStatus = ZalviLin.StatusMessageDescription.GetStatusMessages((int)ZalviLin.StatusMessages.CancelRequestByUser);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// On success the status update is marshalled first, and then SetUpValues reloads the
        /// controls from the newly read data; a failure leaves the controls unchanged.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int opncode = 0;
            opncode = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = opncode;
            if (opncode == (int)ZalviLin.ConstantDeclaration.SUCCESS)
            {
                this.UpdateProgressFormDelegate = SetSuccessStatus;
                this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ReadSingleSectionFlag);
                // Uses this file's parameterless UpdateHandler, which matches SetUpValues.
                this.Invoke(new UpdateHandler(SetUpValues));
            }
            else
            {
                this.UpdateProgressFormDelegate = SetFailureStatus;
                this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ReadSingleSectionFlag);
            }
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(opncode);
        }

        #endregion

        /// <summary>
        /// Each time the frame is shown it sets the help context, clears the progress status and
        /// refreshes the meter status details.
        /// </summary>
        private void TimeAdjustmentFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                int szhelp = (int)ZalviLin.ConstantDeclaration.HelpContextID.Configuring_Clock_Adjustment_Limit;
                BaseListboxFrame.HelpContextID = szhelp.ToString();
               
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));

                int MeterType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                switch (MeterType)
                {
                    // Cases 1 to 3 fall through to case 4, so meter types 1 through 4 show the
                    // help button and every other type hides it.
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
            	
            // Runs on both show and hide, replacing the thread culture with a new CultureInfo
            // built from the current culture's name.
            System.Globalization.CultureInfo objCurrCult = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(objCurrCult.Name);
        }


        /// <summary>
        /// SelectionChangeCommitted fires only on a user choice, not on the SelectedIndex set in
        /// SetUpValues. It parses the item text back to an integer, so "-2" stores -2.
        /// </summary>
        private void CmbxTimeAdjVal_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this._panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FTimeAdjustmentValue = Convert.ToInt32(this.CmbxTimeAdjVal.SelectedItem.ToString());
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }

        private void cmbxTimeSetOptions_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The selected index, 0 or 1, is stored as the option value.
            this._panelMeter.FObjController.FObjConfigurationData.FObjTimeAdjustment.FTimeSetAtLevel1Value = this.cmbxTimeSetOptions.SelectedIndex;
        }

        #region Component Designer generated code

        /// <summary>
        /// Layout and texts come from the resource file; this also wires the Click,
        /// SelectionChangeCommitted, Load and VisibleChanged handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeAdjustmentFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTimeAdjOptions = new System.Windows.Forms.Panel();
            this.pnlNote = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.grpbxTimeSetAtLevel1 = new System.Windows.Forms.GroupBox();
            this.cmbxTimeSetOptions = new System.Windows.Forms.ComboBox();
            this.lblTimeSetCaption = new System.Windows.Forms.Label();
            this.grpbxTimeAdjustment = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.CmbxTimeAdjVal = new System.Windows.Forms.ComboBox();
            this.lblTimeAdjustment = new System.Windows.Forms.Label();
            this.pnltimeadjholder = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblTimeAdjCaption = new System.Windows.Forms.Label();
            this.toolTipTimeAdjustment = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlTimeAdjOptions.SuspendLayout();
            this.pnlNote.SuspendLayout();
            this.grpbxTimeSetAtLevel1.SuspendLayout();
            this.grpbxTimeAdjustment.SuspendLayout();
            this.pnltimeadjholder.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlTimeAdjOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnltimeadjholder, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlTimeAdjOptions
            // 
            this.pnlTimeAdjOptions.Controls.Add(this.pnlNote);
            this.pnlTimeAdjOptions.Controls.Add(this.grpbxTimeSetAtLevel1);
            this.pnlTimeAdjOptions.Controls.Add(this.grpbxTimeAdjustment);
            resources.ApplyResources(this.pnlTimeAdjOptions, "pnlTimeAdjOptions");
            this.pnlTimeAdjOptions.Name = "pnlTimeAdjOptions";
            // 
            // pnlNote
            // 
            this.pnlNote.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.pnlNote, "pnlNote");
            this.pnlNote.Name = "pnlNote";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblInfo.Name = "lblInfo";
            // 
            // grpbxTimeSetAtLevel1
            // 
            this.grpbxTimeSetAtLevel1.Controls.Add(this.cmbxTimeSetOptions);
            this.grpbxTimeSetAtLevel1.Controls.Add(this.lblTimeSetCaption);
            resources.ApplyResources(this.grpbxTimeSetAtLevel1, "grpbxTimeSetAtLevel1");
            this.grpbxTimeSetAtLevel1.Name = "grpbxTimeSetAtLevel1";
            this.grpbxTimeSetAtLevel1.TabStop = false;
            // 
            // cmbxTimeSetOptions
            // 
            this.cmbxTimeSetOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxTimeSetOptions.FormattingEnabled = true;
            this.cmbxTimeSetOptions.Items.AddRange(new object[] {
            resources.GetString("cmbxTimeSetOptions.Items"),
            resources.GetString("cmbxTimeSetOptions.Items1")});
            resources.ApplyResources(this.cmbxTimeSetOptions, "cmbxTimeSetOptions");
            this.cmbxTimeSetOptions.Name = "cmbxTimeSetOptions";
            this.cmbxTimeSetOptions.SelectionChangeCommitted += new System.EventHandler(this.cmbxTimeSetOptions_SelectionChangeCommitted);
            // 
            // lblTimeSetCaption
            // 
            this.lblTimeSetCaption.AutoEllipsis = true;
            resources.ApplyResources(this.lblTimeSetCaption, "lblTimeSetCaption");
            this.lblTimeSetCaption.Name = "lblTimeSetCaption";
            // 
            // grpbxTimeAdjustment
            // 
            this.grpbxTimeAdjustment.Controls.Add(this.lblNote);
            this.grpbxTimeAdjustment.Controls.Add(this.CmbxTimeAdjVal);
            this.grpbxTimeAdjustment.Controls.Add(this.lblTimeAdjustment);
            resources.ApplyResources(this.grpbxTimeAdjustment, "grpbxTimeAdjustment");
            this.grpbxTimeAdjustment.Name = "grpbxTimeAdjustment";
            this.grpbxTimeAdjustment.TabStop = false;
            // 
            // lblNote
            // 
            this.lblNote.AutoEllipsis = true;
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // CmbxTimeAdjVal
            // 
            this.CmbxTimeAdjVal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxTimeAdjVal.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxTimeAdjVal, "CmbxTimeAdjVal");
            this.CmbxTimeAdjVal.Name = "CmbxTimeAdjVal";
            this.CmbxTimeAdjVal.SelectionChangeCommitted += new System.EventHandler(this.CmbxTimeAdjVal_SelectionChangeCommitted);
            // 
            // lblTimeAdjustment
            // 
            this.lblTimeAdjustment.AutoEllipsis = true;
            resources.ApplyResources(this.lblTimeAdjustment, "lblTimeAdjustment");
            this.lblTimeAdjustment.Name = "lblTimeAdjustment";
            // 
            // pnltimeadjholder
            // 
            this.pnltimeadjholder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnltimeadjholder.Controls.Add(this.btnHelp);
            this.pnltimeadjholder.Controls.Add(this.lblTimeAdjCaption);
            resources.ApplyResources(this.pnltimeadjholder, "pnltimeadjholder");
            this.pnltimeadjholder.Name = "pnltimeadjholder";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipTimeAdjustment.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblTimeAdjCaption
            // 
            resources.ApplyResources(this.lblTimeAdjCaption, "lblTimeAdjCaption");
            this.lblTimeAdjCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTimeAdjCaption.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTimeAdjCaption.ForeColor = System.Drawing.Color.Green;
            this.lblTimeAdjCaption.Name = "lblTimeAdjCaption";
            // 
            // toolTipTimeAdjustment
            // 
            this.toolTipTimeAdjustment.IsBalloon = true;
            // 
            // TimeAdjustmentFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeAdjustmentFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.TimeAdjustmentFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.TimeAdjustmentFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlTimeAdjOptions.ResumeLayout(false);
            this.pnlNote.ResumeLayout(false);
            this.pnlNote.PerformLayout();
            this.grpbxTimeSetAtLevel1.ResumeLayout(false);
            this.grpbxTimeSetAtLevel1.PerformLayout();
            this.grpbxTimeAdjustment.ResumeLayout(false);
            this.grpbxTimeAdjustment.PerformLayout();
            this.pnltimeadjholder.ResumeLayout(false);
            this.pnltimeadjholder.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlTimeAdjOptions;
        private System.Windows.Forms.Panel pnltimeadjholder;
        private System.Windows.Forms.GroupBox grpbxTimeAdjustment;
        private System.Windows.Forms.Label lblTimeAdjustment;
        private System.Windows.Forms.Label lblTimeAdjCaption;
        private System.Windows.Forms.ComboBox CmbxTimeAdjVal;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.ToolTip toolTipTimeAdjustment;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel pnlNote;
        private System.Windows.Forms.GroupBox grpbxTimeSetAtLevel1;
        private System.Windows.Forms.ComboBox cmbxTimeSetOptions;
        private System.Windows.Forms.Label lblTimeSetCaption;

        #endregion

        /// <summary>
        /// Matches the controller's get and set calls, which take a section number and return the
        /// result code that the callbacks test.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// Takes no parameters here so that SetUpValues can be passed to Invoke.
        /// </summary>
        private delegate void UpdateHandler();
        private delegate void UpdateProgressForm(int OpnCode);
    }
}
