/*
 * Reads and writes a meter's Ethernet settings (IP address, subnet mask, gateway) for one or two
 * ports through the panel meter's controller. Read runs synchronously on the UI thread: it fills
 * the text boxes from the controller's shared FObjDLMSEthernetConfig object once
 * GetEthernetDetails returns 0. Set copies the text boxes into that same object and starts
 * PerformEthernetConfiguration on a thread-pool thread. While that runs, a modal progress dialog
 * is open; the completion callback marshals the result back through Invoke and writes the outcome
 * into the same dialog. The frmStatus field and FStatusCode are shared by all of these steps, so
 * FStatusCode must be set before SetFailureStatus reads it. Every keystroke, text change and focus
 * change in the six address boxes goes through ConfigurationUtility.ValidateIPAddress, which
 * decides the status label's colour and text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JalnoDor;
using Spark.Extensions;
using ESL.Hawk;
using System.Globalization;

using ZalviLin;
using PririNo;

namespace IxraRen.Frames.Action
{
    /// <summary>
    /// Hosted by a PanelMeterFrame, whose PanelMeter supplies the controller used for all meter I/O
    /// and meter-type checks.
    /// </summary>
    public class EthernetConfigurationFrame : BaseReadingFrame
    {
        /// <summary>
        /// Kept as a field so the callback can call EndInvoke on the same delegate instance that
        /// BeginInvoke was called on.
        /// </summary>
        private EthernetConfigurationDelegate _EthernetConfigurationDelegate = null;
        private PanelMeter _panelMeter;
        private ResourceManager resources = null;
        /// <summary>
        /// Holds the last status code, from validation, the access check or the meter write.
        /// SetFailureStatus and the status plug-in read it.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Lets the status-dialog methods, which all take an operation code, be run on the UI
        /// thread through Control.Invoke.
        /// </summary>
        private delegate void UpdateProgressForm(int OpnCode);
        private UpdateProgressForm UpdateProgressFormDelegate = null;

        /// <summary>
        /// The shared status dialog. CommsBusyState and SetUpProgress replace it with a new
        /// instance; the other status methods only write into whichever instance is current.
        /// </summary>
        IxraRen.Forms.ConnectionStatusForm frmStatus = null;

        public EthernetConfigurationFrame(PanelMeterFrame panelMeterFrame)
            : base()
        {
            InitializeComponent();

            // Only the PanelMeter is kept; the frame itself is not stored.
            _panelMeter = panelMeterFrame.PanelMeter;

            // Supplies the RS_EthernetConfiguration_Information text used by the status label and
            // the meter-status plug-in.
            resources = new ResourceManager(this.GetType());
            // The thread culture is replaced by a new CultureInfo built from the current culture's
            // name.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(culture.Name);

            // Created here so the access-level and validation failure paths in btnSet_Click have a
            // dialog to fill and show, even if no busy or progress dialog has been created yet.
            frmStatus = new Forms.ConnectionStatusForm();

            // SM100_S3_1P has a single port, so the second-port group is disabled and cannot be
            // edited.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.SM100_S3_1P)
            {
                this.grpEth1.Enabled = false;
            }
        }

        /// <summary>
        /// Matches PerformEthernetConfiguration, which takes no arguments and returns an int status
        /// where 0 means success.
        /// </summary>
        private delegate int EthernetConfigurationDelegate();

        /// <summary>
        /// Runs on both show and hide; only the show branch does any work.
        /// </summary>
        private void EthernetConfiguration_VisibleChanged(object sender, EventArgs e)
        {
            // The layout suspend is paired with the resume at the end, and the resume runs whether
            // or not the frame became visible.
            this.SuspendLayout();
            if (this.Visible)
            {
                // HelpContextID is static on BaseListboxFrame, so this value is shared with other
                // frames and is set again each time this frame is shown.
                BaseListboxFrame.HelpContextID = "138";
                // Processes pending window messages before the synchronous meter read below ties
                // up the UI thread.
                System.Windows.Forms.Application.DoEvents();
                this.UpdateProgressStatusPlugIn(-1);
                // Passes the information string so the status detail plug-in shows it together
                // with the meter's status details.
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController .FObjConfigurationData, false, true, resources.GetString("RS_EthernetConfiguration_Information")));

                // Every time the frame becomes visible the meter is read again, so the fields show
                // what the meter holds rather than earlier edits.
                btnRead_Click(sender, e);
            }
            this.ResumeLayout();
        }
        
        /// <summary>
        /// Also called directly from the VisibleChanged handler, so any change made here affects
        /// both the button and every time the frame is shown.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            int PacketStatus = 0;
            try
            {
                this.UpdateProgressStatusPlugIn(-1);
                // The check runs before the wait cursor is set, so returning here leaves the
                // cursor unchanged.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    CommsBusyState((int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                    return;
                }
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // This call is blocking on the UI thread. On success it fills
                // FObjDLMSEthernetConfig, which the lines below read.
                PacketStatus = _panelMeter.FObjController.GetEthernetDetails();
                // The fields are filled only when GetEthernetDetails returns 0; any other code
                // leaves the previous text and shows the comms-busy dialog.
                if (PacketStatus == 0)
                {
                    // Assigning Text raises TextChanged, so every value read from the meter is
                    // validated at once and the status label updates to match.
                    txtIPAddress1.Text = _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth0.IPAddress.ToString();
                    txtSubnetmask1.Text = _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth0.Subnetmask.ToString();
                    txtGateway1.Text = _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth0.Gateway.ToString();

                    // Port 2 is read only for SM110_D3_3P; for other meter types its text boxes
                    // keep whatever they held before.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.SM110_D3_3P)
                    {
                        txtIPAddress2.Text = _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth1.IPAddress.ToString();
                        txtSubnetmask2.Text = _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth1.Subnetmask.ToString();
                        txtGateway2.Text = _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth1.Gateway.ToString();
                    }
                }
                else
                {
                    CommsBusyState((int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                }
                // The cursor is not reset if an exception is thrown above; the catch only logs it.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
               Logger.Log("EthernetConfiguration", "btnRead_Click =" + ex.Message);
            }
        }

        /// <summary>
        /// The order of checks is comport, then access level, then (for SM110_D3_3P only) subnet
        /// validation. Only then is anything written to the shared config and sent to the meter.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            int RetResult = 0;
            try
            {
                if (!_panelMeter.FObjController.CheckComport())
                {
                    CommsBusyState((int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                    return;
                }
                // When access is refused, the meter is not contacted and the text boxes are not
                // copied into the config object.
                if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)Constants.OperationType.Configure_Ethernet, false))
                {
                    // Status code 18 is reported when the current access level does not allow
                    // Ethernet configuration; SetFailureStatus turns FStatusCode into the message
                    // shown.
                    FStatusCode = 18;
                    SetFailureStatus((int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                    // frmStatus is reused here without being recreated, unlike in CommsBusyState
                    // and SetUpProgress, so it must already hold a usable dialog.
                    frmStatus.ShowDialog();
                    return;
                }
                //validate ip
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.SM110_D3_3P)
                {
                    // Other meter types skip validation, so RetResult stays 0 and the write goes
                    // ahead.
                    RetResult = ValidateIP();
                }
                if (RetResult == 0)
                {
                    //set Ethernet config in meter                    
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // The text box values are copied into the shared config object before the
                    // write starts, so PerformEthernetConfiguration reads exactly what was on
                    // screen at the time of the click.
                    _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth0.IPAddress = txtIPAddress1.Text;
                    _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth0.Subnetmask = txtSubnetmask1.Text;
                    _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth0.Gateway = txtGateway1.Text;

                    // For other meter types, dlmsEth1 keeps whatever it held before, such as the
                    // values from the last read.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.SM110_D3_3P)
                    {
                        _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth1.IPAddress = txtIPAddress2.Text;
                        _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth1.Subnetmask = txtSubnetmask2.Text;
                        _panelMeter.FObjController.FObjDLMSEthernetConfig.dlmsEth1.Gateway = txtGateway2.Text;
                    }                    

                    // The controller method is bound here so the callback below can collect its
                    // return value with EndInvoke.
                    _EthernetConfigurationDelegate = _panelMeter.FObjController.PerformEthernetConfiguration;
                    // PerformEthernetConfiguration runs on a thread-pool thread;
                    // ethernetConfigCallback runs there too when it ends, so every UI change from
                    // the callback goes through Invoke.
                    _EthernetConfigurationDelegate.BeginInvoke(new AsyncCallback(ethernetConfigCallback), null);

                    //progress form
                    UpdateProgressFormDelegate = SetUpProgress;
                    // SetUpProgress creates a fresh frmStatus and shows it modally, so this call
                    // blocks until that dialog closes. The callback fills the same frmStatus field
                    // with the success or failure text while it is open.
                    this.Invoke(UpdateProgressFormDelegate, (int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                }
                else
                {
                    FStatusCode = RetResult;
                    SetFailureStatus((int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                    // This shows whichever frmStatus is current: the constructor's instance or the
                    // last one created by CommsBusyState or SetUpProgress.
                    frmStatus.ShowDialog();
                    return;                    
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EthernetConfiguration", "btnSet_Click =" + ex.Message);
            }

        }

        private int ValidateIP()
        {
            int result = 0;
            try
            {
                if (!isValid_DHCPIP(txtIPAddress1.Text.Trim(), txtIPAddress2.Text.Trim()))
                {
                    result = isValid_IP_Subnetmask();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EthernetConfiguration", "ValidateIP =" + ex.Message);
            }

            return result;
        }

        private bool isValid_DHCPIP(string IP1, string IP2)
        {
            bool flag = false;
            try
            {
                if (IP1.Equals("0.0.0.0") || IP2.Equals("0.0.0.0"))
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EthernetConfiguration", "IsValid_DHCPIP =" + ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Returns 89 when both IPs share a network under the numerically smaller of the two masks,
        /// and 0 otherwise. For example, mask values 0xFFFFFF00 and 0xFFFF0000 give a mask of
        /// 0xFFFF0000. IP values 0xC0A80105 and 0xC0A80207 then both reduce to 0xC0A80000, which
        /// gives 89.
        /// </summary>
        private int isValid_IP_Subnetmask()
        {
            int result = 0;
            string MSKAND1 = null, MSKAND2 = null;
            try
            {
                UInt32 uintMSK1 = ConfigurationUtility.ConvertStrIPToInt(txtSubnetmask1.Text);
                UInt32 uintMSK2 = ConfigurationUtility.ConvertStrIPToInt(txtSubnetmask2.Text);

                UInt32 uintIP1 = ConfigurationUtility.ConvertStrIPToInt(txtIPAddress1.Text);
                UInt32 uintIP2 = ConfigurationUtility.ConvertStrIPToInt(txtIPAddress2.Text);

                // When the two masks are equal, this is just the shared mask.
                UInt32 mask = (uintMSK1 <= uintMSK2) ? uintMSK1 : uintMSK2;
                
                // Hex text is a one-to-one form of the masked value, so comparing the two strings
                // gives the same result as comparing the two numbers.
                MSKAND1 = (mask & uintIP1).ToString("X"); //converting to hexadecimal value;
                MSKAND2 = (mask & uintIP2).ToString("X");

                // Equal network parts mean both ports sit on one subnet; code 89 is returned and
                // Set stops before anything is written to the meter.
                if (MSKAND1 == MSKAND2)
                {
                    result = 89;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // An exception here leaves the result at 0, so the caller treats the input as
                // passing.
                Logger.Log("EthernetConfiguration", "isValid_IP_Subnetmask =" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Runs on the thread-pool thread when PerformEthernetConfiguration finishes, while the UI
        /// thread is still inside SetUpProgress's ShowDialog. The dialog's message loop is what
        /// processes the Invoke calls below.
        /// </summary>
        private void ethernetConfigCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke returns the meter's status code; FStatusCode keeps it so that
                // SetFailureStatus can look up the matching message.
                FStatusCode = _EthernetConfigurationDelegate.EndInvoke(ar);

                // The status code chooses the message: 0 writes the success text, and any other
                // code writes the failure text for that code into the open progress dialog.
                if(FStatusCode == 0)                //Success
                {
                    // This variant does not set DialogResult, so the progress dialog stays open
                    // with the success text until the user closes it. Only then does btnSet_Click
                    // return.
                    UpdateProgressFormDelegate = SetSuccessStatusWithModalPopup;
                    this.Invoke(UpdateProgressFormDelegate, (int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                }
                else                                                    //Failure
                {
                    UpdateProgressFormDelegate = SetFailureStatus;
                    // SetFailureStatus reads FStatusCode, which was set by EndInvoke above.
                    this.Invoke(UpdateProgressFormDelegate, (int)ZalviLin.Constants.OperationType.Configure_Ethernet);
                }
                // These two lines run on the UI thread through Invoke.
                this.Invoke(new MethodInvoker(delegate
                {
                    // The cursor was set to wait in btnSet_Click and is restored only here, after
                    // the meter write has finished.
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.UpdateProgressStatusPlugIn(FStatusCode);
                }));
            }
            catch (Exception ex)
            {
                Logger.Log("EthernetConfiguration", "ethernetConfigCallback :" + ex.Message);
            }
        }
        
        /// <summary>
        /// Always builds a new dialog and shows it modally, using status message 17 whatever the
        /// operation's own failure status is.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string OperationMessage = "", StatusMessage = "", ResultMessage = "";
            // Replacing the shared field means later status writes go to this new dialog.
            frmStatus = new Forms.ConnectionStatusForm();
            //operation info
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref OperationMessage, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMessage);

            StatusMessage = StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);

            //Picture
            frmStatus.FPict.Enabled = false;
            // Enabling OK lets the user close the dialog, which ends the blocking ShowDialog
            // below.
            frmStatus.FButtonOK.Enabled = true;

            frmStatus.ShowDialog();
        }
        
        /// <summary>
        /// Fills in the existing frmStatus but does not show it; the caller shows it, or an already
        /// open progress dialog picks up the new text.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            //configuration failed
            string OperationMessage = "", StatusMessage = "", ResultMessage = "";
            // Fills the operation and result text for the given operation, while the status text
            // comes from FStatusCode. Callers must therefore set FStatusCode first.
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref OperationMessage, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMessage);

            StatusMessage = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);

            //Picture
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        public void SetUpProgress(int OpnCode)
        {
            string OperationMessage = "", StatusMessage = "", ResultMessage = "";
            // A new dialog is created for every write, so text from an earlier run cannot carry
            // over.
            frmStatus = new Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref OperationMessage, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMessage);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);

            // Blocks until the dialog closes. The callback fills this same instance with the
            // result while it is open.
            frmStatus.ShowDialog();
        }

        public void SetSuccessStatus(int OpnCode)
        {
            //configuration Success
            string OperationMessage = "", StatusMessage = "", ResultMessage = "";
            // Fills the same three texts as SetSuccessStatusWithModalPopup; the difference is the
            // DialogResult line below.
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref OperationMessage, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMessage);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);
            

            //Picture
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a modal form closes it.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Like SetSuccessStatus but leaves DialogResult alone, so an open progress dialog stays up
        /// until the user presses OK.
        /// </summary>
        public void SetSuccessStatusWithModalPopup(int OpnCode)
        {
            //configuration Success
            string OperationMessage = "", StatusMessage = "", ResultMessage = "";
            // Writes into the currently open progress dialog from the UI thread, through the
            // callback's Invoke.
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref OperationMessage, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMessage);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);


            //Picture
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Aflag true means an error: the label turns red and the caller sets the text. False
        /// restores the green information text.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                // Fading is turned off so the coloured status text stays visible instead of fading
                // out.
                FdgLblStatus.FadingEnabled = false;
                if (Aflag)
                {
                    // Only the colour changes here; txtIPAddress_TextChanged sets the error text
                    // right after this call.
                    FdgLblStatus.ForeColor = Color.Red;                    
                }
                else
                {
                    FdgLblStatus.ForeColor = Color.Green;
                    FdgLblStatus.Text = resources.GetString("RS_EthernetConfiguration_Information");                    
                }
            }
            catch (Exception ex)
            {
                Logger.Log("EthernetConfiguration", "SetStatusMessage =" + ex.Message);
            }
        }

        /// <summary>
        /// Shared by all six address and mask boxes.
        /// </summary>
        private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, control keys such as Backspace, and '.' are accepted; everything else
            // is swallowed. Pasted text is not filtered here and relies on the TextChanged and
            // Validating checks.
            if (!(Char.IsDigit(e.KeyChar)) && !(Char.IsControl(e.KeyChar)) && e.KeyChar != '\t')
            {
                // A '.' is accepted at any position and any number of times; the address format is
                // checked later by ValidateIPAddress.
                if (!(e.KeyChar.ToString().Equals(".")))
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by all six boxes, including masks and gateways. Only the sender's text is
        /// validated, so the label shows the state of the box edited last.
        /// </summary>
        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            int Aflag = 0;
            try
            {
                TextBox tbox= (TextBox)sender;

                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.SM110_D3_3P)
                {
                    // For SM110_D3_3P, the second argument is true when either IP box reads
                    // exactly 0.0.0.0. Every other case passes false.
                    if (isValid_DHCPIP(txtIPAddress1.Text.Trim(), txtIPAddress2.Text.Trim()))
                    {
                        Aflag = ConfigurationUtility.ValidateIPAddress(tbox.Text, true);
                    }
                    else
                    {
                        Aflag = ConfigurationUtility.ValidateIPAddress(tbox.Text, false);
                    }
                }
                else
                {
                    Aflag = ConfigurationUtility.ValidateIPAddress(tbox.Text, false);
                }

                #region
                // Success restores the green information text. Any other code turns the label red
                // and shows the message for that code.
                if (Aflag == (int)Constants.SEM_Status_Code.SEM_Success)
                {
                    SetStatusMessage(false);
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblStatus.Text = ResultCodeDesc.GetResultCodeMessage(Aflag);
                }
                #endregion
            }
            catch(Exception ex)
            {
                Logger.Log("EthernetConfiguration", "txtIPAddress_TextChanged =" + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same rule as txtIPAddress_TextChanged to pick the second argument. Both
        /// handlers must be changed together or they will disagree.
        /// </summary>
        private void txtIPAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int Aflag = 0;
            try
            {
                TextBox tbox = (TextBox)sender;

                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterTypes.SM110_D3_3P)
                {
                    if (isValid_DHCPIP(txtIPAddress1.Text.Trim(), txtIPAddress2.Text.Trim()))
                    {
                        Aflag = ConfigurationUtility.ValidateIPAddress(tbox.Text, true); 
                    }
                    else
                    {
                        Aflag = ConfigurationUtility.ValidateIPAddress(tbox.Text, false);
                    }
                }
                else
                {
                    Aflag = ConfigurationUtility.ValidateIPAddress(tbox.Text, false);
                }

                #region
                // Cancelling keeps focus in the text box until its value is valid. btnHelp has
                // CausesValidation off, so help still opens while a field is invalid.
                e.Cancel = (Aflag != (int)Constants.SEM_Status_Code.SEM_Success);
                #endregion
            }
            catch(Exception ex)
            {
                // An exception leaves Cancel unchanged, so focus is allowed to move on.
                Logger.Log("EthernetConfiguration", "txtIPAddress_Validating =" + ex.Message);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Uses the HelpContextID set when the frame became visible.
            this.ShowHelpUsingContextIDPlugIn();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds the status label and the tooltip created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout in four table rows: status and help at the top, port one, port two,
        /// and the Read and Set buttons. All six text boxes share one KeyPress, one TextChanged and
        /// one Validating handler. noConnectionPnl and contentPanel come from the base frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(EthernetConfigurationFrame));
            this.pnlEth1 = new System.Windows.Forms.Panel();
            this.grpEth1 = new System.Windows.Forms.GroupBox();
            this.txtGateway2 = new System.Windows.Forms.TextBox();
            this.txtSubnetmask2 = new System.Windows.Forms.TextBox();
            this.txtIPAddress2 = new System.Windows.Forms.TextBox();
            this.lblGateway2 = new System.Windows.Forms.Label();
            this.lblSubnetMask2 = new System.Windows.Forms.Label();
            this.lblIPAddress2 = new System.Windows.Forms.Label();
            this.pnlEth0 = new System.Windows.Forms.Panel();
            this.grpEth0 = new System.Windows.Forms.GroupBox();
            this.txtGateway1 = new System.Windows.Forms.TextBox();
            this.txtSubnetmask1 = new System.Windows.Forms.TextBox();
            this.txtIPAddress1 = new System.Windows.Forms.TextBox();
            this.lblGateway1 = new System.Windows.Forms.Label();
            this.lblSubnetMask1 = new System.Windows.Forms.Label();
            this.lblIPAddress1 = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblStatus = new Evnevio.Components.Common.FadingLabel(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.toolTipEthernetAction = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.pnlEth1.SuspendLayout();
            this.grpEth1.SuspendLayout();
            this.pnlEth0.SuspendLayout();
            this.grpEth0.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            resourceManager.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resourceManager.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // pnlEth1
            // 
            this.pnlEth1.Controls.Add(this.grpEth1);
            resourceManager.ApplyResources(this.pnlEth1, "pnlEth1");
            this.pnlEth1.Name = "pnlEth1";
            // 
            // grpEth1
            // 
            this.grpEth1.Controls.Add(this.txtGateway2);
            this.grpEth1.Controls.Add(this.txtSubnetmask2);
            this.grpEth1.Controls.Add(this.txtIPAddress2);
            this.grpEth1.Controls.Add(this.lblGateway2);
            this.grpEth1.Controls.Add(this.lblSubnetMask2);
            this.grpEth1.Controls.Add(this.lblIPAddress2);
            resourceManager.ApplyResources(this.grpEth1, "grpEth1");
            this.grpEth1.Name = "grpEth1";
            this.grpEth1.TabStop = false;
            // 
            // txtGateway2
            // 
            resourceManager.ApplyResources(this.txtGateway2, "txtGateway2");
            this.txtGateway2.Name = "txtGateway2";
            this.txtGateway2.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtGateway2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtGateway2.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // txtSubnetmask2
            // 
            resourceManager.ApplyResources(this.txtSubnetmask2, "txtSubnetmask2");
            this.txtSubnetmask2.Name = "txtSubnetmask2";
            this.txtSubnetmask2.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtSubnetmask2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtSubnetmask2.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // txtIPAddress2
            // 
            resourceManager.ApplyResources(this.txtIPAddress2, "txtIPAddress2");
            this.txtIPAddress2.Name = "txtIPAddress2";
            this.txtIPAddress2.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPAddress2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtIPAddress2.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // lblGateway2
            // 
            resourceManager.ApplyResources(this.lblGateway2, "lblGateway2");
            this.lblGateway2.Name = "lblGateway2";
            // 
            // lblSubnetMask2
            // 
            resourceManager.ApplyResources(this.lblSubnetMask2, "lblSubnetMask2");
            this.lblSubnetMask2.Name = "lblSubnetMask2";
            // 
            // lblIPAddress2
            // 
            resourceManager.ApplyResources(this.lblIPAddress2, "lblIPAddress2");
            this.lblIPAddress2.Name = "lblIPAddress2";
            // 
            // pnlEth0
            // 
            this.pnlEth0.Controls.Add(this.grpEth0);
            resourceManager.ApplyResources(this.pnlEth0, "pnlEth0");
            this.pnlEth0.Name = "pnlEth0";
            // 
            // grpEth0
            // 
            this.grpEth0.Controls.Add(this.txtGateway1);
            this.grpEth0.Controls.Add(this.txtSubnetmask1);
            this.grpEth0.Controls.Add(this.txtIPAddress1);
            this.grpEth0.Controls.Add(this.lblGateway1);
            this.grpEth0.Controls.Add(this.lblSubnetMask1);
            this.grpEth0.Controls.Add(this.lblIPAddress1);
            resourceManager.ApplyResources(this.grpEth0, "grpEth0");
            this.grpEth0.Name = "grpEth0";
            this.grpEth0.TabStop = false;
            // 
            // txtGateway1
            // 
            resourceManager.ApplyResources(this.txtGateway1, "txtGateway1");
            this.txtGateway1.Name = "txtGateway1";
            this.txtGateway1.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtGateway1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtGateway1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // txtSubnetmask1
            // 
            resourceManager.ApplyResources(this.txtSubnetmask1, "txtSubnetmask1");
            this.txtSubnetmask1.Name = "txtSubnetmask1";
            this.txtSubnetmask1.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtSubnetmask1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtSubnetmask1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // txtIPAddress1
            // 
            resourceManager.ApplyResources(this.txtIPAddress1, "txtIPAddress1");
            this.txtIPAddress1.Name = "txtIPAddress1";
            this.txtIPAddress1.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPAddress1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtIPAddress1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIPAddress_Validating);
            // 
            // lblGateway1
            // 
            resourceManager.ApplyResources(this.lblGateway1, "lblGateway1");
            this.lblGateway1.Name = "lblGateway1";
            // 
            // lblSubnetMask1
            // 
            resourceManager.ApplyResources(this.lblSubnetMask1, "lblSubnetMask1");
            this.lblSubnetMask1.Name = "lblSubnetMask1";
            // 
            // lblIPAddress1
            // 
            resourceManager.ApplyResources(this.lblIPAddress1, "lblIPAddress1");
            this.lblIPAddress1.Name = "lblIPAddress1";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnHelp);
            this.pnlTop.Controls.Add(this.FdgLblStatus);
            resourceManager.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            resourceManager.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipEthernetAction.SetToolTip(this.btnHelp, resourceManager.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblStatus
            // 
            resourceManager.ApplyResources(this.FdgLblStatus, "FdgLblStatus");
            this.FdgLblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblStatus.ChangeRate = -5;
            this.FdgLblStatus.FadingEnabled = false;
            this.FdgLblStatus.HeightAutoResize = false;
            this.FdgLblStatus.Interval = 16;
            this.FdgLblStatus.Name = "FdgLblStatus";
            // 
            // tableLayoutPanel1
            // 
            resourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlEth0, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlEth1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlBottom.Controls.Add(this.btnSet);
            this.pnlBottom.Controls.Add(this.btnRead);
            resourceManager.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnSet
            // 
            resourceManager.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnRead
            // 
            resourceManager.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // toolTipEthernetAction
            // 
            this.toolTipEthernetAction.IsBalloon = true;
            // 
            // EthernetConfigurationFrame
            // 
            resourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EthernetConfigurationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = IxraRen.Properties.Resources.Actions_Child;
            this.VisibleChanged += new System.EventHandler(this.EthernetConfiguration_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.pnlEth1.ResumeLayout(false);
            this.grpEth1.ResumeLayout(false);
            this.grpEth1.PerformLayout();
            this.pnlEth0.ResumeLayout(false);
            this.grpEth0.ResumeLayout(false);
            this.grpEth0.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Passed to FdgLblStatus and the tooltip so they are disposed with the frame.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnHelp;
        private Evnevio.Components.Common.FadingLabel FdgLblStatus;
        private System.Windows.Forms.Panel pnlEth0;
        private System.Windows.Forms.GroupBox grpEth0;
        private System.Windows.Forms.Label lblGateway1;
        private System.Windows.Forms.Label lblSubnetMask1;
        private System.Windows.Forms.Label lblIPAddress1;
        private System.Windows.Forms.Panel pnlEth1;
        private System.Windows.Forms.GroupBox grpEth1;
        private System.Windows.Forms.Label lblGateway2;
        private System.Windows.Forms.Label lblSubnetMask2;
        private System.Windows.Forms.Label lblIPAddress2;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnRead;
        /// <summary>
        /// The boxes ending in 1 belong to grpEth0 and map to dlmsEth0; those ending in 2 belong to
        /// grpEth1 and map to dlmsEth1.
        /// </summary>
        private System.Windows.Forms.TextBox txtIPAddress1;
        private System.Windows.Forms.TextBox txtGateway1;
        private System.Windows.Forms.TextBox txtSubnetmask1;
        private System.Windows.Forms.TextBox txtGateway2;
        private System.Windows.Forms.TextBox txtSubnetmask2;
        private System.Windows.Forms.TextBox txtIPAddress2;
        private System.Windows.Forms.ToolTip toolTipEthernetAction;
    }
}
