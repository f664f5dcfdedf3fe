/*
 * Shows and edits the IEEE519 settings held in the panel meter controller's configuration data,
 * and reads them from or writes them to the meter. On Load, SetUpGUI fills the combo boxes and
 * SetUpValues copies the model into the controls. After that, each user edit writes straight back
 * into that same model object, and the two current boxes are first checked through the controller.
 * Read and Apply run the controller's configuration call for section 24 on a delegate's worker
 * thread while a shared modal status dialog is open. The completion callbacks marshal back to the
 * UI thread to fill that dialog and, after a successful read, reload the controls. The checkbox
 * works in reverse: checked means IEEE519 is disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using JalnoDor;
using Evnevio.Components.Common;
using IxraRen.Forms;
using IxraRen.Frames;
using CyvoVex;
using VelriNex;
using ZalviLin;
using Spark.Extensions;
using System.Globalization;
using System.Threading;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// The buttons, panels, NoConnectionPanelVisible, PlugInImage and the ...PlugIn status methods
    /// used here are not declared in this class, so they come from BaseConfigFrame.
    /// </summary>
    public class IEEE519ConfigFrame : BaseConfigFrame
    {
        #region Class Variable Declarations
        /// <summary>
        /// The meter whose controller owns the configuration data that every handler reads and
        /// writes.
        /// </summary>
        private PanelMeter _panelMeter = null;
        PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Used for the combo and status texts. InitializeComponent declares a local of the same
        /// name that hides this field, so the designer code never touches it.
        /// </summary>
        ResourceManager resources = null;

        /// <summary>
        /// Takes a section number and returns a status code, where 0 means success. It wraps the
        /// controller's Get/SetConfigurationData so they can run through BeginInvoke.
        /// </summary>
        delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// Kept in fields because each completion callback must call EndInvoke on the same delegate
        /// instance that started the call.
        /// </summary>
        ConfigurationDelegate _SetConfigurationDelegate;
        ConfigurationDelegate _GetConfigurationDelegate;
        /// <summary>
        /// Reassigned before each marshalled call to point at SetUpProgress, SetSuccessStatus or
        /// SetFailureStatus.
        /// </summary>
        UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// One dialog shared by all flows. SetUpProgress and CommsBusyState replace it with a new
        /// one, while SetSuccessStatus and SetFailureStatus fill whichever instance is current.
        /// </summary>
        IxraRen.Forms.ConnectionStatusForm frmStatus;
        /// <summary>
        /// Read by SetFailureStatus to choose its status text, so each path stores the code here
        /// before calling it.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Set only at the end of Load. Until then it is null, and parsing or formatting with a
        /// null provider falls back to the current thread culture.
        /// </summary>
        private CultureInfo en_Culture = null;
        #endregion

        #region Frame Constructor

        /// <summary>
        /// Dereferences panelMeterFrame at once, so it must not be null. The resource manager is
        /// created before InitializeComponent, although only the later GUI setup uses it.
        /// </summary>
        public IEEE519ConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            resources = new ResourceManager(this.GetType());
            InitializeComponent();
        }

        #endregion

        #region Frame Events
        /// <summary>
        /// Method to call SetUpGUI method first to format GUI controls, Data of GUI(_panelmeter) is Set up in to GUI control(specific) through SetUpValues method.    
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IEEE519ConfigFrame_Load(object sender, EventArgs e)
        {
            frmStatus = new Forms.ConnectionStatusForm();
            SetUpGUI();
            // The section is marked as visited before its values are loaded.
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjSectionInfo.FIsVisited = true;
            SetUpValues();
            en_Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
        }
        /// <summary>
        /// Method to read IEEE519 Configuration data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            // Each operation starts by passing -1 to the progress plug-in, and ends by passing the
            // real status.
            this.UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                // If the COM port check fails, a fresh dialog shows status message 17 modally and
                // no read is started. 71 is the code this read flow passes for its dialog texts.
                CommsBusyState(71);
                return;
            }
            _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
            // Runs GetConfigurationData(24) on a thread-pool thread. ReadConfigurationCallBack
            // runs on that thread when the call finishes.
            _GetConfigurationDelegate.BeginInvoke(24, ReadConfigurationCallBack, null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            // Invoke from the UI thread runs SetUpProgress directly, and its ShowDialog blocks
            // this handler until the dialog closes. While it is open, the dialog's message loop
            // processes the callback's Invoke calls.
            this.Invoke(UpdateProgressFormDelegate, new object[] { 71 });
        }

        /// <summary>
        /// Call back method for Set Configuration
        /// </summary>
        /// <param name="ar">IAsyncResult returned by Async operation</param>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // EndInvoke gives SetConfigurationData's return value. Storing it in FStatusCode
            // before choosing the handler lets SetFailureStatus pick the matching text.
            int iStatus = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = iStatus;
            if (iStatus == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            // Marshalled with Invoke because this runs on the worker thread that finished the
            // async call. 72 is the apply flow's operation code.
            this.Invoke(UpdateProgressFormDelegate, new object[] { 72 });
            this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            this.UpdateProgressStatusPlugIn(iStatus);
        }
        /// <summary>
        /// Call back method for Get Configuration
        /// </summary>
        /// <param name="ar"></param>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int iStatus = 0;
                // Gives GetConfigurationData's status. Any exception it rethrows, like any later
                // failure in this block, is only logged by the catch below.
                iStatus = _GetConfigurationDelegate.EndInvoke(ar);
                FStatusCode = iStatus;
                if (iStatus == 0)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { 71 });
                    // Controls are reloaded from the freshly read model only on success, so a
                    // failed read leaves the screen as it was.
                    this.Invoke(new UpdateHandler(SetUpValues));
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { 71 });
                }
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                this.UpdateProgressStatusPlugIn(iStatus);
            }
            catch (Exception Ex)
            {

                Logger.Log("IEEE519ConfigFrame", "ReadConfigurationCallBack() " + Ex.Message);
            }
        }
        /// <summary>
        /// Shows defined progress
        /// </summary>
        /// <param name="OpnCode">Opn Code helps in determining Operation</param>
        public void SetUpProgress(int OpnCode)
        {
            string sOperation = "";
            string sStatusMsg = "";
            string sResultMsg = "";
            // Each progress display builds a new dialog. The later success or failure call fills
            // this instance while it is shown.
            frmStatus = new Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref sOperation, ref sStatusMsg, ref sResultMsg);
            frmStatus.SetOperationMessage(sOperation);
            frmStatus.SetStatusMessage(sStatusMsg);
            frmStatus.SetResultMessage(sResultMsg);
            // Modal, so the caller waits here until a success result closes the dialog or the user
            // presses OK.
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Sets Success Status
        /// </summary>
        /// <param name="OpnCode">Opn Code helps in determining Operation</param>
        public void SetSuccessStatus(int OpnCode)
        {
            string sOperation = "";
            string sStatusMsg = "";
            string sResultMsg = "";
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref sOperation, ref sStatusMsg, ref sResultMsg);
            frmStatus.SetOperationMessage(sOperation);
            frmStatus.SetStatusMessage(sStatusMsg);
            frmStatus.SetResultMessage(sResultMsg);
            // Setting DialogResult on a form shown with ShowDialog closes it, so a successful
            // operation dismisses the progress dialog by itself.
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets Failure status
        /// </summary>
        /// <param name="Opncode">Opn Code helps in determining Operation</param>
        public void SetFailureStatus(int Opncode)
        {
            string sOperation = "";
            string sStatusMsg = "";
            string sResultMsg = "";
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref sOperation, ref sStatusMsg, ref sResultMsg);
            frmStatus.SetOperationMessage(sOperation);
            // Replaces the status text from SetUpFailure with the message for FStatusCode. Unlike
            // SetSuccessStatus, this leaves the dialog open for the user to close with OK.
            sStatusMsg = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(sStatusMsg);
            frmStatus.SetResultMessage(sResultMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Sets a new connection for Comms busy
        /// </summary>
        /// <param name="Opncode">Opn Code helps in determining Operation</param>
        public void CommsBusyState(int Opncode)
        {
            string sOperation = "";
            string sStatusMsg = "";
            string sResultMsg = "";
            frmStatus = new Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref sOperation, ref sStatusMsg, ref sResultMsg);
            frmStatus.SetOperationMessage(sOperation);
            // The busy case always shows status message 17, whatever FStatusCode holds.
            sStatusMsg = StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(sStatusMsg);
            frmStatus.SetResultMessage(sResultMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }
        /// <summary>
        /// Method to save all the Data of IEEE519 Configuration data in to Meter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState(72);
                return;
            }
            // Applying needs the configuration to be supported at access level 3. If it is not,
            // status 18 is shown in the current dialog and nothing is sent.
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(3, false))
            {
                FStatusCode = 18;
                SetFailureStatus(72);
                frmStatus.ShowDialog();
                return;
            }
            // The controller must approve section 24 before the write starts. If it refuses,
            // status 100 is shown and nothing is sent.
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar(24))
            {
                _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                _SetConfigurationDelegate.BeginInvoke(24, SetConfigurationCallBack, null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                this.Invoke(UpdateProgressFormDelegate, new object[] { 72 });
            }
            else
            {
                FStatusCode = 100;
                SetFailureStatus(72);
                frmStatus.ShowDialog();
                return;
            }
        }
        /// <summary>
        ///  Method to save all the data of _panelmeter  in Class object from GUI or Device(as per GUI), during section change. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IEEE519ConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // Sets the help topic that btnHelp_Click opens while this frame is showing.
                BaseListboxFrame.HelpContextID = 141.ToString();
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                // Copies the reversed checkbox state into the model each time the frame is shown.
                _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsIEEE519_Enable = !chkIEEE519.Checked;

            }
            // Runs on both show and hide. It replaces the thread culture with a new CultureInfo
            // built from the same name.
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(currentCulture.Name);
        }

        private void cmbWeekDay_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Method to Select new week day
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWeekDay_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only for user changes, so SetUpValues setting
            // SelectedIndex never reaches this model update. Changes are ignored while IEEE519 is
            // disabled.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsIEEE519_Enable == true)
            {
                // The combo items are the PQWeekDay objects that SetUpGUI added. Choosing the
                // placeholder gives code -1, and that entry also sits in the model list, so it is
                // marked while every other day is cleared.
                int iWeekDayCode = ((ConfigurationData.PQWeekDay)(cmbWeekDay.SelectedItem)).WeekDayCode;
                //Setting selected index to 1
                _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjPQWeekDay.Where(x => x.WeekDayCode == iWeekDayCode).FirstOrDefault().IsSelected = 1;
                // Setting all other properties to 0.
                _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjPQWeekDay.Where(x => x.WeekDayCode != iWeekDayCode).ToList<ConfigurationData.PQWeekDay>().ForEach(delegate(ConfigurationData.PQWeekDay a) { a.IsSelected = 0; });

            }
        }

        private void cmbILComputation_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbEnergyFlow_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Method to enable IEEE519 Configuration as per checkbox in GUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkbxPQevent_CheckedChanged(object sender, EventArgs e)
        {
            // Also fires when SetUpValues sets Checked, which keeps the group's enabled state and
            // the model flag in step with the loaded value.
            grpIEEE.Enabled = !chkIEEE519.Checked;
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsIEEE519_Enable = !chkIEEE519.Checked;
        }




        /// <summary>
        /// Method to Select new Flow direction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbEnergyFlow_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the list position as the enum value: position 0 is the import item and
            // position 1 is the export item added in SetUpGUI, so the enum values must match that
            // order.
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FEnergyFlow = (ConfigurationData.EnergyFlow_Direction)cmbEnergyFlow.SelectedIndex;

        }

        /// <summary>
        /// Method to Select new IL Computation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbILComputation_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same position-to-enum mapping as energy flow: 0 is the billing item and 1 is the
            // user item.
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIL_ComputationMethod = (ConfigurationData.IL_ComputationMethod)cmbILComputation.SelectedIndex;
        }

        /// <summary>
        /// Method to show helper button to open user manual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help for the context ID set in VisibleChanged.
            this.ShowHelpUsingContextIDPlugIn();
        }

        #endregion

        #region User Defined Method

        /// <summary>
        /// Method to Set up the GUI required for IEEE519 configuration according to load.
        /// </summary>
        private void SetUpGUI()
        {
            try
            {
                readBtn.Enabled = true;
                applyBtn.Enabled = true;
                // In offline mode both meter operations are turned off, while the fields stay
                // editable.
                if (_panelMeter.FObjController.IsOfflineMode == true)
                {
                    applyBtn.Enabled = false;
                    readBtn.Enabled = false;
                }
                // GUI binding for flow direction
                cmbEnergyFlow.Items.Clear();

                // Only the item's position reaches the model (see the commit handlers), so insert
                // order defines the mapping.
                cmbEnergyFlow.Items.Insert(0, (new ComboItem(resources.GetString("RS_Direction_Import"), 0)));
                cmbEnergyFlow.Items.Insert(1, (new ComboItem(resources.GetString("RS_Direction_Export"), 1)));

                // GUI Control for IL Computation
                cmbILComputation.Items.Clear();

                cmbILComputation.Items.Insert(0, (new ComboItem(resources.GetString("RS_IL_FromBilling"), 0)));
                cmbILComputation.Items.Insert(1, (new ComboItem(resources.GetString("RS_IL_User"), 1)));

                // GUI Control for Weekstart day
                ConfigurationData.PQWeekDay pqWeekDay = new ConfigurationData.PQWeekDay();
                pqWeekDay.sDayName = resources.GetString("RS_SelectDay");
                pqWeekDay.WeekDayCode = -1;

                List<ConfigurationData.PQWeekDay> pQList = new List<ConfigurationData.PQWeekDay>();
                cmbWeekDay.Items.Clear();
                // pQList now refers to the model's own list, not a copy, so the Insert below adds
                // the placeholder into the configuration data itself. Each call of SetUpGUI adds
                // another one.
                pQList = _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjPQWeekDay;

                pQList.Insert(0, pqWeekDay);
                // DisplayMember shows sDayName for the PQWeekDay objects added through Items.
                cmbWeekDay.DisplayMember = "sDayName";
                cmbWeekDay.ValueMember = "WeekDayCode";
                cmbWeekDay.Items.AddRange(pQList.ToArray());
                // Index 0 is the placeholder, so no day is shown as chosen until SetUpValues runs.
                cmbWeekDay.SelectedIndex = 0;
                cmbILComputation.SelectedIndex = cmbEnergyFlow.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logger.Log("IEEE519ConfigFrame", "SetUpGUI() " + ex.Message);

            }
        }

        /// <summary>
        /// Method to Set up the values data members of GUI according to Updated  IEEE519 configuration Data in Class meter data, get from Meter.
        /// </summary>
        private void SetUpValues()
        {
            try
            {
                // Resets the status label to green with the default text before the values are
                // loaded.
                SetStatusMessage(false);
                if (_panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsIEEE519_Enable == true)
                {
                    // A section that is enabled when loaded counts as configured.
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjSectionInfo.FIsConfigured = true;
                    chkIEEE519.Checked = false;

                    // If no day has IsSelected 1, this is null, IndexOf returns -1, and setting
                    // SelectedIndex to -1 clears the selection.
                    ConfigurationData.PQWeekDay pqWeekDay = _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FObjPQWeekDay
                        .Where(x => x.IsSelected == 1).FirstOrDefault();

                    cmbWeekDay.SelectedIndex = cmbWeekDay.Items.IndexOf(pqWeekDay);

                    // The text handlers are detached while the boxes are filled, so loading does
                    // not validate the values, write rounded values back to the model or change
                    // the status label.
                    txtIsc.TextChanged -= new EventHandler(txtIsc_TextChanged);
                    txtIL.TextChanged -= new EventHandler(txtIL_TextChanged);
                    // ToString here uses the thread culture and may produce a comma. The text
                    // handlers accept that because they turn commas into points before parsing.
                    txtIL.Text = _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIL.ToString();

                    txtIsc.Text = _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsc.ToString();
                    txtIsc.TextChanged += new EventHandler(txtIsc_TextChanged);
                    txtIL.TextChanged += new EventHandler(txtIL_TextChanged);

                    // The enum value is used directly as the combo index, the reverse of the
                    // commit handlers' mapping.
                    int i = (int)_panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FEnergyFlow;
                    cmbEnergyFlow.SelectedIndex = i;

                    int j = (int)_panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIL_ComputationMethod;
                    cmbILComputation.SelectedIndex = j;
                }
                else
                {

                    // This also raises CheckedChanged, which disables the group.
                    chkIEEE519.Checked = true;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("IEEE519ConfigFrame", "SetUpValues() " + Ex.Message);
            }
        }

        /// <summary>
        /// Validates incoming data
        /// </summary>
        /// <param name="ObjVSP">data for validation</param>
        /// <returns></returns>
        private int ValidateRecords(VelriNex.CommonClass.ValidateSingleParameter ObjVSP)
        {
            // 46 is passed to the controller's ValidateRecord along with the parameter. A return
            // of 0 means valid, and any other value is a result code.
            int iRetValue = _panelMeter.FObjController.ValidateRecord(ObjVSP, 46);
            try
            {
                if (iRetValue == 0)
                {
                    SetStatusMessage(false);
                }
                else
                {
                    // The error text must be set before SetStatusMessage(true), because the red
                    // branch changes only the colour.
                    FdgLblStatus.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(iRetValue);
                    SetStatusMessage(true);
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("IEEE519ConfigFrame", "ValidateRecords :" + Ex.Message);
            }

            return iRetValue;
        }

        /// <summary>
        /// Set Staus message
        /// </summary>
        /// <param name="Aflag"> if true , show error message in red or else show IEEE519 in green</param>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                // Fading is switched off so the message stays visible.
                FdgLblStatus.FadingEnabled = false;
                if (Aflag == true)
                {
                    FdgLblStatus.ForeColor = System.Drawing.Color.Red;

                }
                else
                {
                    FdgLblStatus.ForeColor = System.Drawing.Color.Green;
                    FdgLblStatus.Text = resources.GetString("RS_IEEE519");
                }

            }
            catch (Exception ex)
            {
                Logger.Log("IEEE519ConfigFrame", "SetStatusMessage :" + ex.Message);
            }
        }

        /// <summary>
        /// Method to Allow number and one decimal valure in textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIsc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // only allow one decimal point and number only
                int iKeyChar = e.KeyChar;
                // Only one point is allowed. With "12." already typed, another '.' is swallowed.
                // Digits and control keys such as Backspace pass, and every other key is rejected.
                // Pasted text skips this filter, and TextChanged still parses it.
                if (iKeyChar == '.')
                {
                    if ((sender as TextBox).Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (!(char.IsDigit(e.KeyChar)) && !(char.IsControl(e.KeyChar)) && e.KeyChar != '\t')
                {
                    e.Handled = true;
                }
                //donot allow first character to be decimal
                if ((sender as TextBox).Text == "" && e.KeyChar == '.')
                {
                    // Rejects a point typed into an empty box, so ".5" cannot be typed directly.
                    e.Handled = true;
                }

            }
            catch (Exception Ex)
            {
                Logger.Log("IEEE519ConfigFrame", "txtIsc_KeyPress :" + Ex.Message);
            }
        }

        /// <summary>
        /// Method to Allow number and one decimal valure in textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIL_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // only allow one decimal point and number only
                int iKeyChar = e.KeyChar;
                // Same key rules as the Isc box.
                if (iKeyChar == '.')
                {
                    if ((sender as TextBox).Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if (!(char.IsDigit(e.KeyChar)) && !(char.IsControl(e.KeyChar)) && e.KeyChar != '\t')
                {
                    e.Handled = true;
                }
                //donot allow first character to be decimal
                if ((sender as TextBox).Text == "" && e.KeyChar == '.')
                {
                    e.Handled = true;
                }

            }
            catch (Exception Ex)
            {
                Logger.Log("IEEE519ConfigFrame", "txtIL_KeyPress :" + Ex.Message);
            }
        }

        private void txtIsc_Leave(object sender, EventArgs e)
        {

        }

        private void txtIL_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Method  to Validate the data entered in Textbox 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIsc_TextChanged(object sender, EventArgs e)
        {
            VelriNex.CommonClass.ValidateSingleParameter objVal = new VelriNex.CommonClass.ValidateSingleParameter();
            // FOptionId and FParameterName tell ValidateRecord which parameter it is checking.
            objVal.FOptionId = 1; //For Isc
            objVal.FParameterName = "ISC";
            int iRetValue = -1;
            float data = 0f;
            // For an empty box or one that holds no number (such as a lone ".") iRetValue stays
            // -1, so the value is set to 0 and focus returns to the box.
            // Commas become points and the text is parsed as en-GB, so "12,5" and "12.5" both
            // give 12.5 whatever the thread culture is.
            if (txtIsc.Text != null && txtIsc.Text != "" && float.TryParse(txtIsc.Text.Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, en_Culture, out data))
            {
                objVal.FUpdateVal = data.ToString(en_Culture);
                // ValidateRecords also turns the status label red with the result-code text, or
                // back to green.
                iRetValue = ValidateRecords(objVal);
            }
            if (iRetValue != 0)
            {
                // A rejected value leaves 0 in the model, so an Apply at that point would send 0.
                _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsc = 0;
                txtIsc.Focus();
                return;
            }
            // The stored value is rounded to two places, to even on a tie: "3.456" gives 3.46, and
            // "7.125" gives 7.12.
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsc = Convert.ToSingle(Math.Round(data, 2), en_Culture);
        }

        /// <summary>
        /// Method  to Validate the data entered in Textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIL_TextChanged(object sender, EventArgs e)
        {
            VelriNex.CommonClass.ValidateSingleParameter objVal = new VelriNex.CommonClass.ValidateSingleParameter();
            objVal.FOptionId = 2; //For IL
            objVal.FParameterName = "IL";
            int iRetValue = -1;
            float data = 0f;
            // Commas are replaced before parsing, so the thousands flag never sees one: "1,234"
            // becomes "1.234" and parses as 1.234, not 1234.
            if (txtIL.Text != null && txtIL.Text != "" && float.TryParse(txtIL.Text.Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, en_Culture, out data))
            {
                objVal.FUpdateVal = data.ToString(en_Culture);
                iRetValue = ValidateRecords(objVal);
            }
            if (iRetValue != 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIL = 0;
                txtIL.Focus();
                return;
            }
            // Rounded to two places before storing, as for Isc.
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIL = Convert.ToSingle(Math.Round(data, 2), en_Culture);
        }


        /// <summary>
        /// Method  to Validate the data entered in Textbox 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIsc_Validating(object sender, CancelEventArgs e)
        {
            VelriNex.CommonClass.ValidateSingleParameter objVal = new VelriNex.CommonClass.ValidateSingleParameter();
            objVal.FOptionId = 1; //For Isc
            objVal.FParameterName = "ISC";
            int iRetValue = -1;
            float data = 0f;
            if (txtIsc.Text != null && txtIsc.Text != "" && float.TryParse(txtIsc.Text.Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, en_Culture, out data))
            {
                objVal.FUpdateVal = data.ToString(en_Culture);
                // Runs again on leaving the box, repeating the TextChanged check and store, so the
                // model holds the final text's value.
                iRetValue = ValidateRecords(objVal);
            }
            else
            {
                // Only an empty box or one that holds no number cancels validation, because
                // iRetValue is still -1 here. An invalid number does not cancel but stores 0 and
                // pulls focus back.
                e.Cancel = iRetValue != 0;
            }
            if (iRetValue != 0)
            {
                // An invalid number still stores 0 here even though leaving is not cancelled.
                _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsc = 0;
                txtIsc.Focus();
                return;
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIsc = Convert.ToSingle(Math.Round(data, 2), en_Culture);
        }

        /// <summary>
        /// Method  to Validate the data entered in Textbox 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIL_Validating(object sender, CancelEventArgs e)
        {
            VelriNex.CommonClass.ValidateSingleParameter objVal = new VelriNex.CommonClass.ValidateSingleParameter();
            objVal.FOptionId = 2; //For IL
            objVal.FParameterName = "IL";
            float data = 0f;
            int iRetValue = -1;
            if (txtIL.Text != null && txtIL.Text != "" && float.TryParse(txtIL.Text.Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, en_Culture, out data))
            {
                objVal.FUpdateVal = data.ToString(en_Culture);
                // Same validate-and-store path as for Isc, with option 2.
                iRetValue = ValidateRecords(objVal);
            }
            else
            {
                // An empty IL box, or one that holds no number, cancels leaving the control, the
                // same as for Isc.
                e.Cancel = iRetValue != 0;
            }
            if (iRetValue != 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIL = 0;
                txtIL.Focus();
                return;
            }
            _panelMeter.FObjController.FObjConfigurationData.FObjIEEE519Data.FIL = Convert.ToSingle(Math.Round(data, 2), en_Culture);
        }
        #endregion

        #region Delegate Implementation
        /// <summary>
        /// Delegate for Updation in Meter Status Details on Display Frame
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Delegate to show On-going progress
        /// </summary>
        /// <param name="OpnCode">Opn Code helps in determining the Operation</param>
        private delegate void UpdateProgressForm(int OpnCode);
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds the designer components, here the fading label and the tooltip, so that Dispose
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnl_Status;
        private System.Windows.Forms.Button btnHelp;
        private Evnevio.Components.Common.FadingLabel FdgLblStatus;
        private System.Windows.Forms.Panel pnlConfig;
        private System.Windows.Forms.GroupBox grpIEEE;
        private System.Windows.Forms.CheckBox chkIEEE519;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblIL;
        private System.Windows.Forms.Label lblIsc;
        private System.Windows.Forms.Label lblWeekStartDay;
        private System.Windows.Forms.Label lblILComputation;
        private System.Windows.Forms.Label lblEnergyFlow;
        private System.Windows.Forms.ComboBox cmbEnergyFlow;
        private System.Windows.Forms.Label lblILUnit;
        private System.Windows.Forms.ComboBox cmbILComputation;
        private System.Windows.Forms.TextBox txtIL;
        private System.Windows.Forms.Label lblIscUnit;
        private System.Windows.Forms.TextBox txtIsc;
        private System.Windows.Forms.ComboBox cmbWeekDay;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.GroupBox grpNotes;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.ToolTip toolTipIEEE519;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose. The base class handles
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies localised layout from the ComponentResourceManager and wires every event
        /// handler. The frame and the help button have CausesValidation false, so clicking help
        /// does not run the text boxes' Validating handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IEEE519ConfigFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnl_Status = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblStatus = new Evnevio.Components.Common.FadingLabel(this.components);
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.chkIEEE519 = new System.Windows.Forms.CheckBox();
            this.grpIEEE = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.cmbEnergyFlow = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblEnergyFlow = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblILUnit = new System.Windows.Forms.Label();
            this.cmbILComputation = new System.Windows.Forms.ComboBox();
            this.txtIL = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblILComputation = new System.Windows.Forms.Label();
            this.lblIL = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblIscUnit = new System.Windows.Forms.Label();
            this.txtIsc = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblIsc = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbWeekDay = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblWeekStartDay = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.grpNotes = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.toolTipIEEE519 = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnl_Status.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            this.panel10.SuspendLayout();
            this.grpIEEE.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.grpNotes.SuspendLayout();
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
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnl_Status, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlConfig, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel9, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnl_Status
            // 
            this.pnl_Status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_Status.Controls.Add(this.btnHelp);
            this.pnl_Status.Controls.Add(this.FdgLblStatus);
            resources.ApplyResources(this.pnl_Status, "pnl_Status");
            this.pnl_Status.Name = "pnl_Status";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipIEEE519.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblStatus
            // 
            resources.ApplyResources(this.FdgLblStatus, "FdgLblStatus");
            this.FdgLblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblStatus.ChangeRate = -5;
            this.FdgLblStatus.FadingEnabled = false;
            this.FdgLblStatus.HeightAutoResize = false;
            this.FdgLblStatus.Interval = 16;
            this.FdgLblStatus.Name = "FdgLblStatus";
            // 
            // pnlConfig
            // 
            this.pnlConfig.Controls.Add(this.panel10);
            resources.ApplyResources(this.pnlConfig, "pnlConfig");
            this.pnlConfig.Name = "pnlConfig";
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.chkIEEE519);
            this.panel10.Controls.Add(this.grpIEEE);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // chkIEEE519
            // 
            resources.ApplyResources(this.chkIEEE519, "chkIEEE519");
            this.chkIEEE519.Name = "chkIEEE519";
            this.chkIEEE519.UseVisualStyleBackColor = true;
            this.chkIEEE519.CheckedChanged += new System.EventHandler(this.chkbxPQevent_CheckedChanged);
            // 
            // grpIEEE
            // 
            this.grpIEEE.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpIEEE, "grpIEEE");
            this.grpIEEE.Name = "grpIEEE";
            this.grpIEEE.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel8, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.cmbEnergyFlow);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // cmbEnergyFlow
            // 
            this.cmbEnergyFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbEnergyFlow, "cmbEnergyFlow");
            this.cmbEnergyFlow.Name = "cmbEnergyFlow";
            this.cmbEnergyFlow.SelectedIndexChanged += new System.EventHandler(this.cmbEnergyFlow_SelectedIndexChanged);
            this.cmbEnergyFlow.SelectionChangeCommitted += new System.EventHandler(this.cmbEnergyFlow_SelectionChangeCommitted);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.lblEnergyFlow);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // lblEnergyFlow
            // 
            resources.ApplyResources(this.lblEnergyFlow, "lblEnergyFlow");
            this.lblEnergyFlow.Name = "lblEnergyFlow";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.lblILUnit);
            this.panel6.Controls.Add(this.cmbILComputation);
            this.panel6.Controls.Add(this.txtIL);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // lblILUnit
            // 
            resources.ApplyResources(this.lblILUnit, "lblILUnit");
            this.lblILUnit.Name = "lblILUnit";
            // 
            // cmbILComputation
            // 
            this.cmbILComputation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbILComputation, "cmbILComputation");
            this.cmbILComputation.Name = "cmbILComputation";
            this.cmbILComputation.SelectedIndexChanged += new System.EventHandler(this.cmbILComputation_SelectedIndexChanged);
            this.cmbILComputation.SelectionChangeCommitted += new System.EventHandler(this.cmbILComputation_SelectionChangeCommitted);
            // 
            // txtIL
            // 
            resources.ApplyResources(this.txtIL, "txtIL");
            this.txtIL.Name = "txtIL";
            this.txtIL.TextChanged += new System.EventHandler(this.txtIL_TextChanged);
            this.txtIL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIL_KeyPress);
            this.txtIL.Leave += new System.EventHandler(this.txtIL_Leave);
            this.txtIL.Validating += new System.ComponentModel.CancelEventHandler(this.txtIL_Validating);
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.lblILComputation);
            this.panel5.Controls.Add(this.lblIL);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // lblILComputation
            // 
            resources.ApplyResources(this.lblILComputation, "lblILComputation");
            this.lblILComputation.Name = "lblILComputation";
            // 
            // lblIL
            // 
            resources.ApplyResources(this.lblIL, "lblIL");
            this.lblIL.Name = "lblIL";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.lblIscUnit);
            this.panel4.Controls.Add(this.txtIsc);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // lblIscUnit
            // 
            resources.ApplyResources(this.lblIscUnit, "lblIscUnit");
            this.lblIscUnit.Name = "lblIscUnit";
            // 
            // txtIsc
            // 
            resources.ApplyResources(this.txtIsc, "txtIsc");
            this.txtIsc.Name = "txtIsc";
            this.txtIsc.TextChanged += new System.EventHandler(this.txtIsc_TextChanged);
            this.txtIsc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIsc_KeyPress);
            this.txtIsc.Leave += new System.EventHandler(this.txtIsc_Leave);
            this.txtIsc.Validating += new System.ComponentModel.CancelEventHandler(this.txtIsc_Validating);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblIsc);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblIsc
            // 
            resources.ApplyResources(this.lblIsc, "lblIsc");
            this.lblIsc.Name = "lblIsc";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.cmbWeekDay);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cmbWeekDay
            // 
            this.cmbWeekDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbWeekDay, "cmbWeekDay");
            this.cmbWeekDay.Name = "cmbWeekDay";
            this.cmbWeekDay.SelectedIndexChanged += new System.EventHandler(this.cmbWeekDay_SelectedIndexChanged);
            this.cmbWeekDay.SelectionChangeCommitted += new System.EventHandler(this.cmbWeekDay_SelectionChangeCommitted);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblWeekStartDay);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblWeekStartDay
            // 
            resources.ApplyResources(this.lblWeekStartDay, "lblWeekStartDay");
            this.lblWeekStartDay.Name = "lblWeekStartDay";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.grpNotes);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // grpNotes
            // 
            this.grpNotes.Controls.Add(this.lblNote);
            resources.ApplyResources(this.grpNotes, "grpNotes");
            this.grpNotes.Name = "grpNotes";
            this.grpNotes.TabStop = false;
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // toolTipIEEE519
            // 
            this.toolTipIEEE519.IsBalloon = true;
            // 
            // IEEE519ConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Name = "IEEE519ConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.IEEE519ConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.IEEE519ConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnl_Status.ResumeLayout(false);
            this.pnl_Status.PerformLayout();
            this.pnlConfig.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.grpIEEE.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.grpNotes.ResumeLayout(false);
            this.grpNotes.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
