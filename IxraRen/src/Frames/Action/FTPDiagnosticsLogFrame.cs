/*
 * Lets the user pull a diagnostics log from the meter over FTP and read back an SSH password. Each
 * click handler first checks the access level and whether the port is free, then runs the device
 * work on a background delegate while a modal ConnectionStatusForm shows progress. For the log,
 * DownloadDiagnosticsFile raises the device FTP timeout, fetches the FTP password, lists the
 * server with GetFileList and saves the first entry through Download; its callback then sets the
 * timeout back. The SSH path sets a user-given timeout and reads the password into sshPassword.
 * Results return through the shared FStatusCode field and the frmStatus dialog, which the
 * callbacks update on the UI thread through Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using JalnoDor;
using ZalviLin;
using System.Net;
using System.IO;
using Evnevio.Components.Common;
using Spark.Extensions;
using IxraRen.Forms;
using System.Threading;
using PririNo;
using System.Globalization;


namespace IxraRen.Frames.Action
{
    public partial class FTPDiagnosticsLogFrame : BaseReadingFrame
    {
        #region Private Declaration

        /// <summary>
        /// Source of the controller used for every device call and of the configured IP address.
        /// </summary>
        PanelMeter _panelMeter;
        /// <summary>
        /// Last operation result. The callbacks and the access checks set it, and SetFailureStatus
        /// reads it to choose its status text, so it must be assigned before that method runs. It
        /// holds -1 until the first operation.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Status dialog shared by all the helpers. SetUpProgress and CommsBusyState replace it
        /// with a fresh form, and the callbacks update whichever instance the field holds at that
        /// moment.
        /// </summary>
        ConnectionStatusForm frmStatus;
        /// <summary>
        /// Written by GetFTPSSHPassword on the worker thread and copied into txtSSHPassword by its
        /// callback on the UI thread.
        /// </summary>
        String sshPassword = string.Empty;
        ResourceManager resources;
        /// <summary>
        /// Operation code handed to SetFailureStatus when the access level check fails.
        /// </summary>
        private const int AccessFailureOperation = 68;

        #endregion

        #region Delegate Declration
        /// <summary>
        /// Signature shared by SetUpProgress, SetSuccessStatusWithModalPopup and SetFailureStatus,
        /// so any of them can be marshalled with Invoke.
        /// </summary>
        private delegate void UpdateProgressForm(int OpnCode);

        /// <summary>
        /// The stored worker instance is needed again in the callback to call EndInvoke and collect
        /// the result code.
        /// </summary>
        private delegate int DownloadDiagnosticsLogs();
        private DownloadDiagnosticsLogs _DownloadDiagnosticsLogDelgate;

        private delegate int GetSSHPassword();
        private GetSSHPassword _GetSSHPasswordDelegate;

        private UpdateProgressForm UpdateProgressFormDelegate;

        #endregion

        /// <summary>
        /// Initilaise class for FTP Log download feature
        /// </summary>
        /// <param name="panelMeterFrame">parent panelMeterFrame</param>
        public FTPDiagnosticsLogFrame(PanelMeterFrame panelMeterFrame)
        {
            InitializeComponent();
            _panelMeter = panelMeterFrame.PanelMeter;
            frmStatus = new ConnectionStatusForm();
            // Replaces the thread culture with a new CultureInfo built from the same name before
            // the ResourceManager is created for this frame's resources.
            CultureInfo Culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(Culture.Name);
            resources = new ResourceManager(this.GetType());
            // The user does not type the address. Load and VisibleChanged fill it from the
            // controller's communication settings.
            txtIPAddress.Enabled = false;
            SetStatusMessage(false);
        }

        /// <summary>
        /// Set the message in status bar
        /// </summary>
        /// <param name="Aflag">isError</param>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                FdgLblStatus.FadingEnabled = false;
                // Only the success case sets text. On error the caller supplies FdgLblStatus.Text,
                // either before or after this call, and this method only turns it red.
                if (Aflag)
                {
                    FdgLblStatus.ForeColor = Color.Red;
                }
                else
                {
                    FdgLblStatus.ForeColor = Color.Green;
                    FdgLblStatus.Text = resources.GetString("RS_Diagnostics_Information");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "SetStatusMessage :-" + ex.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Both the access level and the free port are checked before any worker starts. A
                // failed check shows a dialog and ends the handler.
                if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.MeterAccessLevel.LEVEL_1_GEN_CONFIG, false))
                {
                    // FStatusCode must be set first because SetFailureStatus reads it to pick the
                    // status text. The dialog is then shown modally here.
                    FStatusCode = EntityErrorStatusDesc.ACCESS_LEVEL_FAILURE;
                    SetFailureStatus(AccessFailureOperation);
                    frmStatus.ShowDialog();
                }
                else
                {
                    if (string.IsNullOrEmpty(txtIPAddress.Text))
                    {
                        FdgLblStatus.Text = resources.GetString("RS_IPAddress");
                        SetStatusMessage(true);
                        return;
                    }
                    // When CheckComport returns false the port is taken as busy, so a busy dialog
                    // is shown instead of starting the download.
                    if (!_panelMeter.FObjController.CheckComport())
                    {
                        CommsBusyState((int)ConstantDeclaration.MeterOperationType.ETFTPLogFile);
                    }
                    else
                    {
                        // The worker starts on a thread pool thread before the progress dialog
                        // opens. SetUpProgress then holds this handler in ShowDialog until the
                        // user closes it, and the callback writes the outcome onto that form
                        // through frmStatus.
                        _DownloadDiagnosticsLogDelgate = DownloadDiagnosticsFile;
                        _DownloadDiagnosticsLogDelgate.BeginInvoke(DownloadDiagnosticsFileFromFTPCallback, null);
                        UpdateProgressFormDelegate = SetUpProgress;
                        this.Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.MeterOperationType.ETFTPLogFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "SetStatusMessage :-" + ex.Message);
            }
        }

        /// <summary>
        /// Download of Diagnostics file from dcu
        /// </summary>
        /// <returns></returns>
        private int DownloadDiagnosticsFile()
        {
            int nRetCode = 0;
            string Fpassword = string.Empty;
            try
            {
                // Raises the device FTP timeout for the ET user to 60 before connecting; the
                // callback sets it back to 1 whatever the outcome. Any code other than GOOD_READ
                // is returned unchanged for the status dialog.
                nRetCode = _panelMeter.FObjController.SetFTPTimeOut
                       (ConstantDeclaration.FTPUser.FTP_USER_ET, Convert.ToInt16(60));
                if (nRetCode != EntityResultCode.GOOD_READ)
                {
                    return nRetCode;
                }

                nRetCode = _panelMeter.FObjController.GetFTP_Password
                      (ConstantDeclaration.FTPUser.FTP_USER_ET, ref Fpassword);

                if (nRetCode != (int)ConstantDeclaration.ResultCode.GOOD_READ)
                {
                    return nRetCode;
                }
                // Only the first name in the listing is downloaded. A null or empty name becomes
                // COMMS_FAILURE; GetFileList returns null for an empty listing and for any error.
                string FilePath = GetFileList(txtIPAddress.Text, resources.GetString("RS_FTPUserName"), Fpassword);
                if (FilePath != null && FilePath != string.Empty)
                {

                    nRetCode = Download(FilePath, txtIPAddress.Text, resources.GetString("RS_FTPUserName"), Fpassword);
                }
                else
                { return (int)ConstantDeclaration.ResultCode.COMMS_FAILURE; }
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "DownloadDiagnosticsFile :-" + ex.Message);
                // Any exception, including one from a device call, is reported as COMMS_FAILURE.
                return EntityResultCode.COMMS_FAILURE;
            }

            return nRetCode;
        }

        /// <summary>
        /// getFile list from ftp
        /// </summary>
        /// <param name="ftpServerIP">Ip Address</param>
        /// <param name="ftpUserID">Login Name</param>
        /// <param name="ftpPassword">Password</param>
        /// <returns></returns>
        public string GetFileList(string ftpServerIP, string ftpUserID, string ftpPassword)
        {
            WebResponse response = null;
            StreamReader reader = null;
            FtpWebRequest reqFTP = null;

            try
            {
                // Sends NLST on the server root in active mode (UsePassive false), with no proxy
                // and no kept-alive connection.
                reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + ftpServerIP + "/"));
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                reqFTP.Method = "NLST";
                reqFTP.Proxy = null;
                reqFTP.KeepAlive = false;
                reqFTP.UsePassive = false;
                response = reqFTP.GetResponse();
                reader = new StreamReader(response.GetResponseStream());
                // ReadLine returns null when the listing has no lines, so the caller gets null for
                // both an empty directory and a failure.
                string line = reader.ReadLine();
                response.Close();
                return line;

            }
            catch (Exception)
            {
                // Every exception is swallowed and turned into a null return, so the cause is not
                // logged here.
                reqFTP = null;
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
                return null;
            }
            finally
            {
                if (reqFTP != null)
                {
                    reqFTP = null;
                }
            }

        }

        /// <summary>
        /// Download the file
        /// </summary>
        /// <param name="file">file name</param>
        /// <param name="ftpServerIP">Ip Address</param>
        /// <param name="ftpUserID">Login Name</param>
        /// <param name="ftpPassword">Password</param>
        /// <returns></returns>
        private int Download(string file, string ftpServerIP, string ftpUserID, string ftpPassword)
        {
            FtpWebRequest reqFTP = null;
           String path = "";
            try
            {

                // The local folder depends on the product: other products use the folder under My
                // Entity, and ALPHA_PLUS uses ConfigView. Both strings end in a separator, so
                // GetDirectoryName yields the folder itself and the file name can be appended
                // directly.
                if (BaseListboxFrame.BaseProductCode != EntityProductTypeId.ALPHA_PLUS)
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"My Entity\Config View\Diagnostics\");
                }
                else
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ConfigView\Diagnostics\");
                }

                string directoryPath = Path.GetDirectoryName(path);
                if (directoryPath.Length > 0 && !Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                string basePath = Path.GetFullPath(path);
                // Colons are removed from the remote name before the path is resolved. For
                // example, "diag:01.log" becomes "<base>diag01.log". A name such as "../x.log"
                // would resolve above the diagnostics folder, fails the prefix check and is
                // refused.
                path = Path.GetFullPath(basePath + file.Replace(@":", ""));
                if (!path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    Logger.Log("Local file path is outside the diagnostics folder", "Download Error");
                    return EntityResultCode.COMMS_NOT_ESTABLISHED;
                }
                reqFTP = WebRequest.Create(new Uri(String.Format("ftp://{0}/{1}", ftpServerIP, "/home/" + ftpUserID + "/" + file)))
                             as FtpWebRequest;
                reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                reqFTP.Method = "RETR";

                // The body is copied in 2048-byte chunks until Read returns 0. FileMode.Create
                // overwrites an earlier file of the same name.
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                Stream ftpStream = response.GetResponseStream();
                FileStream fileStream = new FileStream(path, FileMode.Create);
                int bufferSize = 2048;
                byte[] buffer = new byte[bufferSize];
                int bytesRead = ftpStream.Read(buffer, 0, bufferSize);
                while (bytesRead > 0)
                {
                    fileStream.Write(buffer, 0, bytesRead);
                    bytesRead = ftpStream.Read(buffer, 0, bufferSize);
                }
                fileStream.Close();
                response.Close();
            }
            catch (WebException exc)
            {
                Logger.Log(exc.Message, "Download Error");
                // A connect failure maps to COMMS_FAILURE. Other web errors, and every other
                // exception, map to COMMS_NOT_ESTABLISHED.
                if (exc.Status == WebExceptionStatus.ConnectFailure)
                {
                    return EntityResultCode.COMMS_FAILURE;
                }
                return EntityResultCode.COMMS_NOT_ESTABLISHED;
            }
            catch (Exception exc)
            {
                Logger.Log(exc.Message, "Download Error");
                return EntityResultCode.COMMS_NOT_ESTABLISHED;
            }
            finally
            {
                if (reqFTP != null)
                {
                    reqFTP = null;
                }
            }
            return EntityResultCode.GOOD_READ;
        }

        /// <summary>
        /// Callback once the operation is done
        /// </summary>
        /// <param name="res">returned value from the thread </param>
        private void DownloadDiagnosticsFileFromFTPCallback(IAsyncResult res)
        {
            try
            {
                // Runs on the worker's thread. EndInvoke returns the code produced by
                // DownloadDiagnosticsFile.
                FStatusCode = _DownloadDiagnosticsLogDelgate.EndInvoke(res);

                if (FStatusCode == (int)ResultCode.GOOD_READ)
                {
                    // On success the dialog stays open with OK enabled; on failure it shows the
                    // text for FStatusCode. Either update is marshalled to the UI thread.
                    UpdateProgressFormDelegate = SetSuccessStatusWithModalPopup;

                    this.Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.MeterOperationType.ETFTPLogFile);
                }
                else
                {
                    UpdateProgressFormDelegate = SetFailureStatus;
                    this.Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.MeterOperationType.ETFTPLogFile);
                }
                this.UpdateProgressStatusPlugIn(FStatusCode);
                // Sets the device FTP timeout back to 1 after both success and failure, and its
                // own result is not checked.
                setDefaultTimeOut(ConstantDeclaration.FTPUser.FTP_USER_ET);
                btnDownloadLogs.Enabled = true;
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "DownloadDiagnosticsFileFromFTPCallback :-" + ex.Message);
            }

        }

        /// <summary>
        /// To set back time out to the device
        /// </summary>
        /// <param name="ftpUser">Login User Name</param>
        /// <returns></returns>
        private int setDefaultTimeOut(ConstantDeclaration.FTPUser ftpUser)
        {
            // Returns the controller's code, or GOOD_READ if the call threw, since the exception
            // is only logged.
            int nRetCode = EntityResultCode.GOOD_READ;
            try
            {
                nRetCode = _panelMeter.FObjController.SetFTPTimeOut
                        (ftpUser, Convert.ToInt16(1));
                if (nRetCode != EntityResultCode.GOOD_READ)
                {
                    return nRetCode;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "setDefaultTimeOut :" + ex.Message);
            }
            return nRetCode;
        }

        /// <summary>
        /// Fills the open dialog with the success text, stops its progress picture and enables OK,
        /// so the user closes the dialog.
        /// </summary>
        public void SetSuccessStatusWithModalPopup(int OpnCode)
        {
            String sOpn = "";
            String sStatus = "";
            String sResult = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref sOpn, ref sStatus, ref sResult);
            frmStatus.SetOperationMessage(sOpn);
            frmStatus.SetStatusMessage(sStatus);
            frmStatus.SetResultMessage(sResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Creates and shows its own dialog with the port-in-use message instead of text derived
        /// from FStatusCode.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {

            String sOpn = "";
            String sStatus = "";
            String sResult = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref sOpn, ref sStatus, ref sResult);
            frmStatus.SetOperationMessage(sOpn);
            sStatus = StatusMessageDescription.GetStatusMessages(StatusMessageDescription.COMM_PORT_INUSE);
            frmStatus.SetStatusMessage(sStatus);
            frmStatus.SetResultMessage(sResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// The status text comes from the FStatusCode field, not from the argument. The argument
        /// only selects the operation and result text.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {

            String sOpn = "";
            String sStatus = "";
            String sResult = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref sOpn, ref sStatus, ref sResult);
            frmStatus.SetOperationMessage(sOpn);
            sStatus = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(sStatus);
            frmStatus.SetResultMessage(sResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Replaces frmStatus before showing it modally, so later updates from a callback target
        /// this new form.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            String sOpn = "";
            String sStatus = "";
            String sResult = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref sOpn, ref sStatus, ref sResult);
            frmStatus.SetOperationMessage(sOpn);
            frmStatus.SetStatusMessage(sStatus);
            frmStatus.SetResultMessage(sResult);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Unlike SetSuccessStatusWithModalPopup, it sets DialogResult, which closes a modally
        /// shown form without any action from the user.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {

            String sOpn = "";
            String sStatus = "";
            String sResult = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref sOpn, ref sStatus, ref sResult);
            frmStatus.SetOperationMessage(sOpn);
            frmStatus.SetStatusMessage(sStatus);
            frmStatus.SetResultMessage(sResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Event to handle the SSHGetPassoword button
        /// To write and read SSh password from the device
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arfuments</param>
        private void btnSSH_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier password and error before validating. An empty or blank
                // timeout stops here with a red message.
                SetStatusMessage(false);
                txtSSHPassword.Text = "";
                if (string.IsNullOrEmpty(txtSSHTimeout.Text.Trim()) == true)
                {
                    FdgLblStatus.Text = resources.GetString("RS_TimeOut");
                    SetStatusMessage(true);
                    return;
                }

                if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.MeterAccessLevel.LEVEL_1_GEN_CONFIG, false))
                {
                    FStatusCode = EntityErrorStatusDesc.ACCESS_LEVEL_FAILURE;
                    SetFailureStatus(AccessFailureOperation);
                    frmStatus.ShowDialog();
                }
                else
                {
                    if (!_panelMeter.FObjController.CheckComport())
                    {
                        CommsBusyState((int)ConstantDeclaration.MeterOperationType.SSHPASSWORD);
                    }
                    else
                    {
                        // Follows the same start-then-block order as the download: the worker runs
                        // on a pool thread while SetUpProgress holds this handler in ShowDialog.
                        _GetSSHPasswordDelegate = GetFTPSSHPassword;
                        _GetSSHPasswordDelegate.BeginInvoke(GetSSHPasswordFromFTPCallback, null);
                        UpdateProgressFormDelegate = SetUpProgress;
                        this.Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.MeterOperationType.ETFTPLogFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "SetStatusMessage :-" + ex.Message);
            }
        }

        /// <summary>
        /// get thr ssh password from the dcu
        /// </summary>
        /// <returns>Status of the operation</returns>
        private int GetFTPSSHPassword()
        {
            int nRetCode = 0;
            sshPassword = string.Empty;
            int timeout = 0;
            try
            {

                // The timeout text must parse as a 16-bit integer; text such as "abc" or "40000"
                // throws and is reported as COMMS_FAILURE. The value goes to the FA user, not the
                // ET user used for the log download.
                timeout = Convert.ToInt16(txtSSHTimeout.Text.Trim());
                nRetCode = _panelMeter.FObjController.SetFTPTimeOut
                       (ConstantDeclaration.FTPUser.FTP_USER_FA, Convert.ToInt16(timeout));
                if (nRetCode != EntityResultCode.GOOD_READ)
                {
                    return nRetCode;
                }
                // The password is written straight into the shared sshPassword field. The callback
                // only shows it when the code is GOOD_READ.
                nRetCode = _panelMeter.FObjController.GetFTP_Password
                      (ConstantDeclaration.FTPUser.FTP_USER_FA, ref sshPassword);

                if (nRetCode != EntityResultCode.GOOD_READ)
                {
                    return nRetCode;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "GetSSHPassword :-" + ex.Message);
                return EntityResultCode.COMMS_FAILURE;
            }

            return nRetCode;
        }

        /// <summary>
        /// SshPassword Get return callback
        /// </summary>
        /// <param name="res">status code</param>
        private void GetSSHPasswordFromFTPCallback(IAsyncResult res)
        {
            try
            {
                FStatusCode = _GetSSHPasswordDelegate.EndInvoke(res);

                if (FStatusCode == (int)ResultCode.GOOD_READ)
                {
                    // The text box update is marshalled to the UI thread on its own, before the
                    // dialog is switched to success.
                    this.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                    {
                        txtSSHPassword.Text = sshPassword;
                    }));

                    UpdateProgressFormDelegate = SetSuccessStatusWithModalPopup;

                    this.Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.MeterOperationType.SSHPASSWORD);
                }
                else
                {
                    UpdateProgressFormDelegate = SetFailureStatus;
                    this.Invoke(UpdateProgressFormDelegate, (int)ConstantDeclaration.MeterOperationType.SSHPASSWORD);
                }
                this.UpdateProgressStatusPlugIn(FStatusCode);
                btnGetSSH.Enabled = true;
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "GetSSHPasswordFromFTPCallback :-" + ex.Message);
            }

        }

        private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps only digits, control keys such as Backspace, and '.'. Any other key, for
            // example 'a' or ':', is marked handled and never reaches the box.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '\t')
            {
                if (!e.KeyChar.ToString().Equals("."))
                {
                    e.Handled = true;
                }
            }
        }

        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A result of 0 restores the green default text. Any other code is shown in red
                // with its result-code message, set after SetStatusMessage because on error that
                // call only changes the colour.
                int result = ConfigurationUtility.ValidateIPAddress(txtIPAddress.Text, false);
                 if (result == 0)
                {
                    SetStatusMessage(false);
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblStatus.Text = ResultCodeDesc.GetResultCodeMessage(result);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "txtIPAddress_TextChanged :" + ex.Message);
            }
           
        }

        private void txtIPAddress_Validating(object sender, CancelEventArgs e)
        {

            try
            {
                int result = ConfigurationUtility.ValidateIPAddress(txtIPAddress.Text, false);
                // Any result other than GOOD_READ cancels validation, which keeps focus in the box
                // until the address is valid.
                e.Cancel = result != EntityResultCode.GOOD_READ;

            }
            catch (Exception ex)
            {
                Logger.Log("FTPDiagnosticsFrame",
                            "txtIPAddress_TextChanged :" + ex.Message);
            }
        }

        private void FTPDiagnosticsLogFrame_Load(object sender, EventArgs e)
        {
            // Fills the address from the controller's configuration, since the box itself is
            // disabled.
            txtIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
            SetStatusMessage(false);
        }

        private void FTPDiagnosticsLogFrame_VisibleChanged_1(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // On each show, resets the progress status to -1, refreshes the meter status
                // detail and reloads the address from the configuration.
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, "FTP Diagnostics"));
                txtIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
            }
        }

        
    }
}
