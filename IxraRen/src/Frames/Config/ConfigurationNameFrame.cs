/*
 * A WinForms configuration frame lets the user edit a meter's configuration name and, for some
 * meter types, choose whether the name takes effect immediately or on a picked date. Edits flow
 * straight into the shared configuration model held by the panel meter's controller, and the Read
 * and Apply buttons hand that model to the controller on a thread-pool delegate. The UI thread
 * then shows a modal ConnectionStatusForm, and the worker callback marshals success or failure
 * updates back into that same form through Invoke. On Load, the order SetUpGUI, status message,
 * combo binding, then SetUpValues matters because each step relies on state set by the one before.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JalnoDor;
using ObteVan;
using Spark.Extensions;
using System.Resources;
using System.Globalization;
using System.Threading;
using ZalviLin;
using IxraRen.Frames;
using System.Xml.Serialization;

using VelriNex;

namespace IxraRen.Frames.Config
{
    public partial class ConfigurationNameFrame : BaseConfigFrame
    {
        #region **********  METHOD  **********
        public ConfigurationNameFrame(PanelMeterFrame panelMeterFrame)
        {
            // The panel meter is stored before InitializeComponent because the designer code
            // attaches handlers that read _panelMeter through the controller chain.
            this._panelMeter = panelMeterFrame.PanelMeter;
            this._panelMeterFrame = panelMeterFrame;
            InitializeComponent();

            // An alpha of 0 makes the flat border fully transparent, so the help button shows only
            // its icon.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // Defaults the picker to the first day of the current month at midnight; for example,
            // the 17th of any month yields the 1st of that month.
            InvokeDatePick.Value =new DateTime(DateTime.Now.Year,DateTime.Now.Month,1) ;
        }
     
        /// <summary>
        /// Methode Name        : SetStatusMessage
        /// CreatedDate         : 11-06-2016
        /// Description         : To set the sstatus message
        /// </summary>
        /// <param name="code"></param>
        private void SetStatusMessage(int Code)
        {
            try
            {
                // Only codes 0 and 1 are handled, and any other value leaves the label unchanged.
                // Code 1 only turns the colour red and keeps whatever text is already shown.
                switch (Code)
                {
                    case 0:
                        this.FdgLblStatus.Text = ResourceFile.Rx_ConfigurationName.RS_Info;
                        this.FdgLblStatus.ForeColor = Color.Green;
                        break;
                        
                    case 1:
                        this.FdgLblStatus.ForeColor = Color.Red;
                        break;
                    
                }                
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "SetStatusMessage - On Exe: " + ex.Message);
            
 
            }
        }

        /// <summary>
        /// Method Name         : SetUpGUI.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to setup the controls in frames
        /// </summary>
        private void SetUpGUI()
        {
            // This resource manager must exist before BindInvokeDateFormat and ValidateRecords
            // run, since both read strings from it; Load calls SetUpGUI first for that reason.
            resources = new System.Resources.ResourceManager(this.GetType());
            // Creating a dialog here gives applyBtn's early failure paths a form to show before
            // any SetUpProgress call has replaced it.
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
         

            this.applyBtn.Enabled = true;
            this.readBtn.Enabled = true;


            // Only meter type 4 shows the invoke-date controls. Within it, the date label and
            // picker stay visible only when the model's FInvokeId is not 0, that is, when a
            // specific date is chosen.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                this.lblInvokedate.Visible = true;
                this.cmbInvokDateFormat.Visible = true;               
                lblSelectDate.Visible = true;
                InvokeDatePick.Visible = true;

                if (_panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FInvokeId == 0)
                {
                    lblSelectDate.Visible = false;
                    InvokeDatePick.Visible = false;
                    lblInvokedate.Visible = true;
                    cmbInvokDateFormat.Visible = true;
                }
                else
                {
                    lblSelectDate.Visible = true;
                    InvokeDatePick.Visible = true;
                }
            }
            else
            {
                this.lblInvokedate.Visible = false;
                this.cmbInvokDateFormat.Visible = false;             
                lblSelectDate.Visible = false;
                InvokeDatePick.Visible = false;
            }

            
            // Offline mode runs last, so it overrides the enabling done above and leaves both
            // meter buttons disabled.
            if (this._panelMeter.FObjController.IsOfflineMode)///added for Offline mode
            {
                this.applyBtn.Enabled = false;
                this.readBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Method Name         : SetUpValues.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to setup the value in frames
        /// </summary>
        private void SetUpValues()
        {
            try
            {
                // Opening the frame marks the configuration-name section as configured and visited
                // in the shared model, whatever the user goes on to change.
                _panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FObjSectionInfo.FIsConfigured = true;
                _panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FObjSectionInfo.FIsVisited = true;


                // Assigning the text raises tbConfigName_TextChanged, so the loaded name is
                // validated at once and the status label shows the result.
                tbConfigName.Text = _panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FConfigName;
                // Selecting index 1 raises cmbInvokDateFormat_SelectedIndexChanged, which sets
                // FInvokeId to 1 and copies the picker's current date through CreateDate. The next
                // two lines then replace the picker value and the model date with the date read
                // from the meter, so the read value wins.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FInvokeId == 1)
                {
                    cmbInvokDateFormat.SelectedIndex = 1; 
                    InvokeDatePick.Value = _panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.BillingDateInvokeRead;
                    _panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FBillingDateInvoke = _panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.BillingDateInvokeRead;
                }
                else
                {
                    // After Load, index 0 is already selected, so this raises no event. After a
                    // read that follows a date selection, it changes the index from 1 and the
                    // handler resets FInvokeId to 0 and hides the picker.
                    cmbInvokDateFormat.SelectedIndex = 0;
                }
            }

            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "SetUpValues - On Exe: " + ex.Message);
		
            }
        }

        /// <summary>
        /// Method Name         : ConfigurationNameFrame_Load
        /// CreatedDate         : 02/06/2016
        /// Description         : To call while the form is loading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigurationNameFrame_Load(object sender, EventArgs e)
        {
            try
            {
                // Each later step depends on this one: SetUpGUI creates the resource manager used
                // by BindInvokeDateFormat, and the combo items must exist before SetUpValues
                // selects an index.
                SetUpGUI();
                SetStatusMessage(0);

                BindInvokeDateFormat();

                SetUpValues();
                // For meter type 4 with a non-empty IP address, an online session that is not a
                // load operation hides every invoke-date control. Otherwise the label and combo
                // are shown, and the picker keeps the visibility SetUpGUI gave it.
                if ((_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4) && (_panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress!= ""))
                {
                    if ((!_panelMeter.FObjController.IsOfflineMode) && (!_panelMeter.FObjController.IsOperationTypeLoad))
                    {
                        this.lblInvokedate.Visible = false;
                        this.cmbInvokDateFormat.Visible = false;
                        this.lblSelectDate.Visible = false;
                        InvokeDatePick.Visible = false;
                    }
                    else
                    {
                        this.lblInvokedate.Visible = true;
                        this.cmbInvokDateFormat.Visible = true;
                    }                
                }
            }
            catch (Exception ex)
            {
                
                Logger.Log(this.GetType().Name, "ConfigurationNameFrame_Load - On Exe: " + ex.Message);
            }
        }

        public void BindInvokeDateFormat()
        {

            // Item positions matter: index 0 ("InvokeImmediately") and index 1
            // ("InvokeOnSpecificDate") match the FInvokeId values 0 and 1 that the selection
            // handler writes to the model.
            cmbInvokDateFormat.Items.Clear();
            cmbInvokDateFormat.Items.Insert(0, new ComboItem(resources.GetString("InvokeImmediately"), 0));
            cmbInvokDateFormat.Items.Insert(1, new ComboItem(resources.GetString("InvokeOnSpecificDate"), 1));

            // The handler is detached around the reset to index 0, so rebuilding the list neither
            // writes FInvokeId = 0 into the model nor hides the picker. It is attached again so
            // that later user changes reach the model.
            cmbInvokDateFormat.SelectedIndexChanged -= (new System.EventHandler(this.cmbInvokDateFormat_SelectedIndexChanged));
            cmbInvokDateFormat.SelectedIndex = 0;
            cmbInvokDateFormat.SelectedIndexChanged += (new System.EventHandler(this.cmbInvokDateFormat_SelectedIndexChanged));
        }

        /// <summary>
        /// Method Name         : CmbInvokeDateFormat_SelectedIndexChanged
        /// Description         : To call when combobox selected index change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbInvokDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 1, including -1 when nothing is selected, is treated as
            // "immediately" and stores FInvokeId 0.
            if (cmbInvokDateFormat.SelectedIndex == 1)
            {
                this._panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FInvokeId = 1;

                CreateDate();
            }
            else
            {
                this.lblSelectDate.Visible = false;
                this.InvokeDatePick.Visible = false;
                this._panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FInvokeId = 0;
            }
        }

        /// <summary>
        /// Method Name         : CreateDate
        /// Description         : To show the date picker.
        /// </summary>
        public void CreateDate()
        {        
            this.lblSelectDate.Visible = true;
            this.InvokeDatePick.Visible = true;

            // Taking .Date drops the time of day, so the model holds midnight of the chosen day.
            this._panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FBillingDateInvoke = InvokeDatePick.Value.Date;
        }

        /// <summary>
        /// Method Name         : InvokeDatePick_ValueChanged
        /// Description         : To call when date picker value changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvokeDatePick_ValueChanged(object sender, EventArgs e)
        {
            // The model date is updated only while FBillingDateInvoke differs from
            // FBillingDateInvokeRead. Once they are equal, changes to the picker are not copied
            // here.
            if (this._panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FBillingDateInvoke != this._panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FBillingDateInvokeRead)
            {
                this._panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FBillingDateInvoke = InvokeDatePick.Value.Date;
            }
        }
        private void tbConfigName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                VelriNex.CommonClass.ValidateSingleParameter ObjVSP = new VelriNex.CommonClass.ValidateSingleParameter();
                ObjVSP.FOptionId = 1;
                ObjVSP.FParameterName = "Config id"; //- Parameter Description.
                ObjVSP.FUpdateVal = this.tbConfigName.Text;
                // The model receives the new name before validation, so it holds the typed text
                // whether or not the check below accepts it.
                this._panelMeter.FObjController.FObjConfigurationData.FObjConfigurationName.FConfigName = this.tbConfigName.Text;
                // A non-zero result from the controller's check keeps focus in the name box. The
                // status label text and colour are set inside ValidateRecords.
                int ReturnValue = this.ValidateRecords(ObjVSP);
                if (ReturnValue != 0)
                {
                    this.tbConfigName.Focus();
                }
            }
            catch (Exception Ex)
            {
                Logger.Log(this.GetType().Name, "tbConfigName_TextChanged - On Exe: " + Ex.Message);
	
            }
        }

        /// <summary>
        /// Method Name         : ValidateRecords.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to validate the data
        /// </summary>
        /// <returns></returns>
        private int ValidateRecords(VelriNex.CommonClass.ValidateSingleParameter ObjVSP)
        {
            // This call sits outside the try, so an exception from the controller's ValidateRecord
            // reaches the caller, tbConfigName_TextChanged, which logs it.
            int Result = this._panelMeter.FObjController.ValidateRecord(ObjVSP, VelriNex.CommonClass.ValidateOption.OnlyOne);
            try
            {
                // A result of 0 shows the "CorrectName" resource in green. Any other code is shown
                // in red as the text ResultCodeDesc gives for that code.
                if (Result == 0)
                {
                    this.SetStatusMessage(false);
                    this.FdgLblStatus.Text = resources.GetString("CorrectName"); 
                }
                else
                {
                    this.SetStatusMessage(true);
                    this.FdgLblStatus.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(Result);
                }

            }
            catch (Exception Ex)
            {
                Logger.Log(this.GetType().Name, "ValidateRecords :" + Ex.Message);
            }

            return Result;
        }

        /// <summary>
        /// Method Name         : SetStatusMessage.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to set the status message.
        /// </summary>
        /// <param name="AFlag"></param>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                // Turning fading off keeps validation messages on screen. This overload sets only
                // the colour, and callers set the text themselves.
                this.FdgLblStatus.FadingEnabled = false;
                if (Aflag)
                {
                    this.FdgLblStatus.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.FdgLblStatus.ForeColor = System.Drawing.Color.Green;
                }
               

            }
            catch (Exception Ex)
            {
                Logger.Log(this.GetType().Name, "SetStatusMessage :" + Ex.Message);		
            }
        }

        /// <summary>
        /// Method Name         : readBtn_Click_1.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to read the values from meter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            // Passing -1 resets the plug-in's progress status before a new operation starts.
            this.UpdateProgressStatusPlugIn(-1);
            // When CheckComport returns false, a busy dialog is shown and no read is started.
            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState((int)OperationType.ReadConfigurationName);                
                return;
            }
            _GetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.GetConfigurationData);
            // BeginInvoke runs GetConfigurationData on a thread-pool thread and calls
            // ReadConfigurationCallBack there when it finishes. The button handler does not wait
            // for it.
            _GetConfigurationDelegate.BeginInvoke((int)ConfigSectionNo.RightsConfigurationCtrl, new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            // Called on the UI thread, Invoke runs SetUpProgress directly. Its ShowDialog pumps
            // messages, so the callback's later Invoke calls run inside this modal loop and update
            // the dialog it created.
            Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.ReadConfigurationName });
            
        }

        /// <summary>
        /// Method Name         : applyBtn_Click_1.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to write the values to meter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            this.UpdateProgressStatusPlugIn(-1);

            if (!_panelMeter.FObjController.CheckComport())
            {
                CommsBusyState((int)OperationType.ConfigurationName);
                return;
            }
            // If the current access level is not supported for configuration, FStatusCode is set
            // first, because SetFailureStatus reads it to choose the message. The existing
            // frmStatus is then shown modally.
            if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)DLMSEncryptionMethods.High_GMac, false))
            {
                this.FStatusCode = (int)ResultCodes.AccessLevelNotAvailableMessage;
                SetFailureStatus((int)OperationType.ConfigurationName);
                frmStatus.ShowDialog();
                return;
            }

            // The write starts only when SectionStatusBeforeApplyingTar accepts the section.
            // Otherwise the user is told that at least one value must be configured.
            if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)eConfigSection.ConfigurationName))
            {

                this._SetConfigurationDelegate = new ConfigurationDelegate(this._panelMeter.FObjController.SetConfigurationData);
                this._SetConfigurationDelegate.BeginInvoke((int)ConfigSectionNo.RightsConfigurationCtrl, new AsyncCallback(SetConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.ConfigurationName });
            }
            else
            {
                this.FStatusCode = (int)ResultCodes.AtleastConfigureOneValue;
                SetFailureStatus((int)OperationType.ConfigurationName);
                frmStatus.ShowDialog();

            }
        }

        /// <summary>
        /// Method Name         : SetConfigurationCallBack.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to write the data in meter.
        /// </summary>
        /// <param name="ar"></param>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // This runs on the worker thread. EndInvoke returns SetConfigurationData's result and
            // rethrows any exception it raised.
            int nRet = this._SetConfigurationDelegate.EndInvoke(ar);
            // The result is kept in FStatusCode so that SetFailureStatus can turn it into a status
            // message.
            this.FStatusCode = nRet;
            if (nRet == (int)ClientFunctionResult.GXDLMS_OK)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {

                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            // Invoke marshals the dialog update to the UI thread and waits for it. This line
            // blocks until the update has run inside the modal loop opened by SetUpProgress.
            this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.ConfigurationName });
            this.UpdateMeterStatusDetailPlugIn(this._panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData, false, false, ""));

            this.UpdateProgressStatusPlugIn(nRet);

        }

        /// <summary>
        /// Method Name         : SetUpProgress.
        /// Created Date        : 11-06-2016
        /// Description         : To set the progress of the operation.
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetUpProgress(int OpnCode)
        {
            string AOperation = "";
            string AStatus = "";
            string ResultStatus = "";
            // A fresh dialog is created for each operation. SetSuccessStatus and SetFailureStatus
            // then fill in this instance while it is shown.
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref AOperation, ref AStatus, ref ResultStatus);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(ResultStatus);
            // ShowDialog blocks the UI thread until the dialog closes, either on success through
            // DialogResult or when the user presses OK.
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Method Name         : SetSuccessStatus.
        /// Created Date        : 11-06-2016
        /// Description         : To show the success status of the operation.
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetSuccessStatus(int OpnCode)
        {
            string AOperation = "";
            string AStatus = "";
            string ResultStatus = "";

            OperationTypeDescription.SetUpSuccess(OpnCode, ref AOperation, ref AStatus, ref ResultStatus);
            frmStatus.SetOperationMessage(AOperation);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(ResultStatus);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a modal form closes it, so a successful operation dismisses
            // the progress dialog without any user action.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Method Name         : SetFailureStatus.
        /// Created Date        : 11-06-2016
        /// Description         : To show the failure status of the operation.
        /// </summary>
        /// <param name="Opncode"></param>
        public void SetFailureStatus(int Opncode)
        {
            string AOperation = "";
            string AStatus = "";
            string ResultStatus = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref AOperation, ref AStatus, ref ResultStatus);
            frmStatus.SetOperationMessage(AOperation);
            // The status text from SetUpFailure is replaced by the message for FStatusCode, so
            // FStatusCode must be set before this runs. DialogResult is not set, which leaves the
            // dialog open until the user presses OK.
            AStatus = ZalviLin.StatusMessageDescription.GetStatusMessages(this.FStatusCode);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(ResultStatus);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;

        }

        /// <summary>
        /// Method Name         : CommsBusyState.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to change status of the operation.
        /// </summary>
        /// <param name="Opncode"></param>
        public void CommsBusyState(int Opncode)
        {
            string AOperation = "";
            string AStatus = "";
            string ResultStatus = "";
            // Unlike SetFailureStatus, this creates and shows its own dialog, because no operation
            // has started when the port check fails.
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref AOperation, ref AStatus, ref ResultStatus);
            frmStatus.SetOperationMessage(AOperation);
            // The status line is always the COM-port-busy message, whatever operation code is
            // passed.
            AStatus = ZalviLin.StatusMessageDescription.GetStatusMessages((int)ResultCodes.COMPortBusyState);
            frmStatus.SetStatusMessage(AStatus);
            frmStatus.SetResultMessage(ResultStatus);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Method Name         : ReadConfigurationCallBack.
        /// Created Date        : 11-06-2016
        /// Description         : This method used to read the data .
        /// </summary>
        /// <param name="ar"></param>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int result = 0;
                result = _GetConfigurationDelegate.EndInvoke(ar);
                this.FStatusCode = result;
                // Only a result of 0 counts as success. Only then is SetUpValues invoked on the UI
                // thread to refresh the controls from the model the read has just filled.
                if (result == 0)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.ReadConfigurationName });
                    this.Invoke(new UpdateHandler(SetUpValues));
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationType.ReadConfigurationName });
                }
                this.UpdateMeterStatusDetailPlugIn(this._panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                // Exceptions from EndInvoke or from the dialog updates are caught and logged here,
                // on the worker thread.
                this.UpdateProgressStatusPlugIn(result);
            }
            catch (Exception Ex)
            {
                Logger.Log(this.GetType().Name, "ReadConfigurationCallBack() " + Ex.Message);
            }
        }

        /// <summary>
        /// Method Name         : tbConfigName_KeyPress
        /// CreatedDate         : 26/08/2016
        /// Description         : prevent space and special characters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbConfigName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true stops the character from reaching the text box, so only
            // characters that AllowAlphaNumericOnly accepts are typed.
            e.Handled = CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }

        /// <summary>
        /// Method Name         : btnHelp_Click
        /// CreatedDate         : 14/09/2016
        /// Description         : To show help of selected section.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }


        /// <summary>
        /// Method Name         : ConfigurationNameFrame_VisibleChanged
        /// CreatedDate         : 14/09/2016
        /// Description         : To set ID of selected section.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigurationNameFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // The help context id is the numeric value of ConfigurationNameCtrl, cast to byte
                // and written as decimal text.
                string HelpContextID = ((byte)(ConfigSectionNo.ConfigurationNameCtrl)).ToString();
                // HelpContextID is set through the BaseListboxFrame type, so it is shared state:
                // whichever frame became visible last decides the id.
                BaseListboxFrame.HelpContextID = HelpContextID;
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(this._panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                int DLMSMeterType = this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                // The help button is shown only for the four GBL and MIU DLMS meter types listed,
                // and is hidden for every other type.
                switch (DLMSMeterType)
                {
                    case (int)MeterTypes.DLMSSECUREGBL:
                    case (int)MeterTypes.DLMSNORMALGBL:
                    case (int)MeterTypes.DLMSNORMALMIU:
                    case (int)MeterTypes.DLMSSECUREMIU:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }
            }
           // This runs on every visibility change, shown or hidden. It rebuilds the thread's
           // culture from its own name, so formats changed on the previous culture object are
           // replaced by those the name produces.
           CultureInfo prevCul = Thread.CurrentThread.CurrentCulture;
           Thread.CurrentThread.CurrentCulture = new CultureInfo(prevCul.Name);   
        }

        /// <summary>
        /// Method Name         : InvokeDatePick_Validating
        /// CreatedDate         : 15/09/2016
        /// Description         : To validate date picker.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvokeDatePick_Validating(object sender, CancelEventArgs e)
        {
            // Only DLMSNORMALMIU meters limit the picked date. For other meter types, validation
            // always succeeds.
            if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ZalviLin.MeterTypes.DLMSNORMALMIU)
            {
                DateTime maxDate = Convert.ToDateTime("2055-12-31 23:59:59", CultureInfo.InvariantCulture);
                DateTimePicker datePicker = (DateTimePicker)sender;
                // The date is accepted only when it is strictly earlier than the limit. For
                // example, 2055-12-31 00:00 passes, while 2055-12-31 23:59:59 and any later value
                // set Cancel, which keeps focus in the picker.
                if (DateTime.Compare(maxDate, datePicker.Value) > 0)
                {
                    e.Cancel = false;
                   FdgLblStatus.Text = resources.GetString("RS_DSTDateInfo");
                   SetStatusMessage(false);
                }
                else
                {
                    e.Cancel = true;
                    FdgLblStatus.Text = resources.GetString("MaxDateValidationMessage");
                    SetStatusMessage(true);
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the tooltip and the fading label created by the
            // designer. Disposing it releases them before the base frame cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }       
    }
}
