/*
 * Drives firmware recustomization of a meter from a WinForms frame. The user supplies the meter's
 * IP address, a firmware zip and a tariff folder. A click on btnRecust checks the fields, then
 * runs validateBeforeCustomize on a background delegate while a modal progress dialog is shown.
 * That step extracts the image, checks hardware compatibility over TCP port 33333 and reads the
 * image version. Its callback asks for confirmation and starts FWRecustomizationProcess on a
 * second delegate, which runs FWRecustomize.bat through cmd.exe to unlock, customize, reboot and
 * lock the meter, sets the meter clock and compares firmware versions. Every step returns an
 * integer status code that the callbacks turn into text in the shared frmStatus dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

namespace IxraRen.Frames.Action
{
    /// <summary>
    /// This frame will be used for Firmware recustomization activity.
    /// </summary>
    public partial class MeterRecustomizationFrame : JalnoDor.BaseReadingFrame
    {

        #region Properties

        /// <summary>
        /// Meter whose controller supplies the offline flag, COM port check, FTP/SSH calls and
        /// communication settings used throughout the frame.
        /// </summary>
        private PanelMeter _panelMeter;
        /// <summary>
        /// Shared progress dialog. SetUpProgress and CommsBusyState replace it with a new instance,
        /// so the callbacks always update the newest one.
        /// </summary>
        private IxraRen.Forms.ConnectionStatusForm frmStatus;

        /// <summary>
        /// Last failing status code. SetFailureStatus reads it to choose its description, so it
        /// must be set before that method is invoked.
        /// </summary>
        private int FStatusCode = -1;
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// Root folder the zip is extracted into. It is deleted and recreated on each extraction
        /// and deleted again after the confirmation step.
        /// </summary>
        private string firmwareImageDefaultPath = String.Empty;
        /// <summary>
        /// Full path of the chosen zip. txtFwImage shows only the file name, so extraction reads
        /// this field, not the text box.
        /// </summary>
        string strFWImageFilePath = String.Empty;
        /// <summary>
        /// Directory, not file, of the chosen tariff file. copyTariffFiles copies every file in it.
        /// </summary>
        string strTariffilePath = string.Empty;

        /// <summary>
        /// Version built from the image's ProgramInformation.xml as Major.Minor.Revision(BuildNo).
        /// validateFWVersion compares it with MeterFWVersion.
        /// </summary>
        string ImageFWVersion = string.Empty;
        /// <summary>
        /// Version reported by the meter after recustomization. It is also appended to the success
        /// result text when not empty.
        /// </summary>
        string MeterFWVersion = string.Empty;
        /// <summary>
        /// Confirmation text built on the UI thread in the click handler and shown later from the
        /// validation callback.
        /// </summary>
        string sPromptmsg = string.Empty;

        /// <summary>
        /// Kept in fields so each callback can call EndInvoke on the same delegate instance that
        /// started the work.
        /// </summary>
        private FWRecustomizationDelegate _FWRecustomizationDelegate;
        private ValidateFWReCustomizationDelegate _ValidateFWRecustomizationDelegate;
        private UpdateProgressForm UpdateProgressFormDelegate;

        private delegate void UpdateProgressForm(int OpnCode);

        #endregion Properties

        #region Constructor

        public MeterRecustomizationFrame(PanelMeterFrame panelMeterFrame)
        {
            // Must run first, since SetStatusMessage below writes to FdgLblErrorMsg, which
            // InitializeComponent creates.
            InitializeComponent();

            _panelMeter = panelMeterFrame.PanelMeter;

            frmStatus = new IxraRen.Forms.ConnectionStatusForm();

            System.Globalization.CultureInfo customCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(customCulture.Name);
            // Assigned before GetFirmwareImageDefaultPath and SetStatusMessage, because both read
            // resource strings through this field.
            resources = new System.Resources.ResourceManager(this.GetType());

            GetFirmwareImageDefaultPath();
            SetStatusMessage(false);
        }

        #endregion Constructor

        #region Validation

        /// <summary>
        /// Checks the three inputs in a fixed order and returns the code of the first empty one: IP
        /// address 101, firmware image 102, tariff 103. Whitespace-only text counts as empty.
        /// </summary>
        private int ValidateGUI()
        {
            if (string.IsNullOrEmpty(txtIPAddress.Text.Trim()))
            {
                return 101;
            }
            if (string.IsNullOrEmpty(txtFwImage.Text.Trim()))
            {
                return 102;
            }
            if (string.IsNullOrEmpty(txtTariff.Text.Trim()))
            {
                return 103;
            }
            
            return ZalviLin.ConstantDeclaration.SUCCESS;
        }

        #endregion Validation

        #region Events

        private void btnRecust_Click(object sender, EventArgs e)
        {
            
            int iRetVal = ValidateGUI();
            if (iRetVal == ZalviLin.ConstantDeclaration.SUCCESS)
            {
                // The COM port is checked only when not offline. A failed check shows the modal
                // busy dialog and stops before any background work starts.
                if (( false == _panelMeter.FObjController.IsOfflineMode) && ( false == _panelMeter.FObjController.CheckComport()) )
                {
                    CommsBusyState(73);
                    return ;
                }
                    sPromptmsg = resources.GetString("RS_MsgRecustomize") + " " + txtIPAddress.Text + " , " + System.Environment.NewLine + resources.GetString("RS_MsgContinue");


                // The background validation is started before the progress dialog, because
                // SetUpProgress calls ShowDialog and blocks this handler until the validation
                // callback closes that dialog.
                _ValidateFWRecustomizationDelegate = new ValidateFWReCustomizationDelegate(validateBeforeCustomize);
                _ValidateFWRecustomizationDelegate.BeginInvoke(new AsyncCallback(validateBeforeCustomizationCallback), null);

                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                // Called on the UI thread, so Invoke runs SetUpProgress directly, and it returns
                // only after the modal dialog closes.
                this.Invoke(UpdateProgressFormDelegate, new object[] { 75 });
                
                return;
            }
            // Field errors are shown in the red label instead of a dialog. Code 101 (empty IP)
            // moves focus nowhere, while 102 and 103 focus their text box.
            FStatusCode = iRetVal;
            SetStatusMessage(true);
            FdgLblErrorMsg.Text = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);

            if (FStatusCode == 102)
            {
                txtFwImage.Focus();
            }
            if (FStatusCode == 103)
            {
                txtTariff.Focus();
            }
        }

        #endregion Events

        #region Call Back

        private delegate int ValidateFWReCustomizationDelegate();
        /// <summary>
        /// Runs on a thread-pool thread when validateBeforeCustomize finishes, so every UI access
        /// is marshalled with Invoke. A result of 0 leads to confirmation and the real process. Any
        /// other code is written into the open progress dialog as a failure.
        /// </summary>
        private void validateBeforeCustomizationCallback(IAsyncResult res)
        {
            int iRetVal = -1;
            try
            {
                iRetVal = _ValidateFWRecustomizationDelegate.EndInvoke(res);

                resources = new System.Resources.ResourceManager(this.GetType());

                if (iRetVal == 0)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // Closes the dialog opened by SetUpProgress(75), which lets the click
                        // handler's Invoke return.
                        frmStatus.Close();
                    }));

                    // Writes success text into frmStatus, the form closed just above. No new
                    // dialog is shown by this call.
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatusWithModalPopup);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { 73 });

                   // No is the default button. Choosing No skips the process and goes straight to
                   // deleting the extracted image.
                   if( System.Windows.Forms.MessageBox.Show(sPromptmsg , "Information",MessageBoxButtons.YesNo,MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        _FWRecustomizationDelegate = new FWRecustomizationDelegate(FWRecustomizationProcess);
                        _FWRecustomizationDelegate.BeginInvoke(new AsyncCallback(FWRecustomizationCallback), null);

                        UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                        // Invoke blocks this worker thread while the new progress dialog is open,
                        // so the folder deletion below waits until that dialog is closed.
                        this.Invoke(UpdateProgressFormDelegate, new object[] { 73 });
                    }
                }
                else
                {
                    FStatusCode = iRetVal;
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    // The progress dialog from the click handler is still open here. This fills it
                    // with the failure text and enables its OK button.
                    this.Invoke(UpdateProgressFormDelegate, new object[] { 75 });

                    this.Invoke(new MethodInvoker(delegate
                    {
                        if (FStatusCode == 102)
                        {
                            txtFwImage.Focus();
                        }
                        if (FStatusCode == 103)
                        {
                            txtTariff.Focus();
                        }
                    }));
                    return;
                }
                // Removes the extracted scripts and image. On failure this is skipped because of
                // the return above, and the folder stays until the next extraction deletes it.
                if (Directory.Exists(firmwareImageDefaultPath))
                { 
                    Directory.Delete(firmwareImageDefaultPath, true); 
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FWRecustomization", "validateBeforeCustomizationCallback :-" + ex.Message);
            }
        }

        private delegate int FWRecustomizationDelegate();
        /// <summary>
        /// Runs on a thread-pool thread when FWRecustomizationProcess ends. It reports 0 as
        /// success, including the meter version, and any other code as failure through FStatusCode.
        /// </summary>
        private void FWRecustomizationCallback(IAsyncResult ar)
        {
            int iRetVal = -1;
            try
            {
                iRetVal = _FWRecustomizationDelegate.EndInvoke(ar);

                if (iRetVal == 0)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatusWithModalPopup);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { 73 });
                }
                else
                {
                    FStatusCode = iRetVal;
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { 73 });
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FWRecustomization", "FWRecustomizationCallback :-" + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a background thread and performs the steps in order, returning the first
        /// failure's code. Unsafe path or IP gives 119. Password failure gives 105 and unlock 106,
        /// both only when online. The cust step returns the script's own code. Reboot gives 119,
        /// clock set 108, lock 109 and version read 113. A version mismatch gives 116 and an
        /// exception 101. Fixed sleeps between steps give the meter time to act, about four minutes
        /// plus retries in total.
        /// </summary>
        private int FWRecustomizationProcess()
        {
            int iRetVal = 0;
            string strSSHPassword = string.Empty;
            string cmdString = string.Empty;
            string ipAddress = string.Empty;
            string ExtractImgFldDrive = string.Empty;
            int att = 3;

            try
            {
                // For a default path of D:\Data\FW and an image named Img.zip this gives
                // D:\Data\FW\Img. Its first two characters, D:, are used below to switch drive,
                // because cmd's plain cd does not change the current drive.
                ExtractImgFldDrive = System.IO.Path.Combine(firmwareImageDefaultPath, Path.GetFileNameWithoutExtension(txtFwImage.Text));

                // The path may contain spaces but the IP may not. Both are placed unquoted in a
                // cmd command line.
                if (!IsSafeCommandValue(ExtractImgFldDrive, true) || !IsSafeCommandValue(txtIPAddress.Text, false))
                {
                    return 119;
                }

                if( false == _panelMeter.FObjController.IsOfflineMode)
                { 
                    // The string "1000" becomes the SSH timeout set on the controller before the
                    // password is read. An empty password or one containing command metacharacters
                    // counts as failure 105.
                    iRetVal = GetFTPSSHPassword( ref strSSHPassword, "1000");
                    if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS || strSSHPassword.Equals(string.Empty) || !IsSafeCommandValue(strSSHPassword, false))
                    {
                        return 105;
                    }
                    else 
                    {

                        // Runs FWRecustomize.bat from the image's Scripts folder with the IP
                        // address, the SSH password and "unlock" as arguments.
                        cmdString = "/C cd " + ExtractImgFldDrive + "\\Scripts\\ && " + ExtractImgFldDrive.Substring(0, 2) + " && FWRecustomize.bat " + txtIPAddress.Text + " " + strSSHPassword + " unlock";

                        iRetVal = RunComandPrompt(cmdString);

                        if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                        {
                            return 106;
                        }
                        System.Threading.Thread.Sleep(40000);
                    }
                
                }

                cmdString = "/C cd " + ExtractImgFldDrive + "\\Scripts\\ && " + ExtractImgFldDrive.Substring(0, 2) + " && FWRecustomize.bat " + txtIPAddress.Text + " linux cust";
                iRetVal = RunComandPrompt(cmdString);

                // Unlike the other steps, a failed cust step passes through the script's own code,
                // such as 117, 107 or -1 from RunComandPrompt.
                if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    return iRetVal ;
                }

                System.Threading.Thread.Sleep(40000);
                
                cmdString = "/C cd " + ExtractImgFldDrive + "\\Scripts\\ && " + ExtractImgFldDrive.Substring(0, 2) + " && FWRecustomize.bat " + txtIPAddress.Text + " linux reboot";
                iRetVal = RunComandPrompt(cmdString);
                if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    return 119;
                }
                // Waits two minutes after the reboot command before trying to reach the meter on
                // TCP.
                System.Threading.Thread.Sleep(120000);

                
                // Up to three clock-set attempts. The 30 second sleep follows every attempt,
                // including a successful one.
                for (int i = 1; i <= att; i++)
                {
                    iRetVal = PerformPactTimeSet();
                    System.Threading.Thread.Sleep(30000);
                    if (iRetVal == ZalviLin.ConstantDeclaration.SUCCESS || i > att)
                    {
                        break;
                    }
                 }
                if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    return 108;
                }
                // Same script call with "lock". Here the drive switch comes before cd, which gives
                // the same working directory as the other commands.
                cmdString = "/C " + ExtractImgFldDrive.Substring(0, 2) + " && cd " + ExtractImgFldDrive + "\\Scripts\\ && FWRecustomize.bat " + txtIPAddress.Text + " linux lock";
                
                iRetVal = RunComandPrompt(cmdString);
                // The 40 second wait happens before the result is checked, so a failed lock still
                // costs the full delay.
                System.Threading.Thread.Sleep(40000);

                if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    return 109;
                }
                // Up to three version reads, with 20 seconds between failed attempts. On success
                // MeterFWVersion holds the meter's reported version.
                for (int i = 1; i <= att; i++) {

                    iRetVal = ReadFirmwareVersionAfterRecust();
                    if (iRetVal == ZalviLin.ConstantDeclaration.SUCCESS || i > att)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(20000);
                }
                if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    return 113;
                }
                // The final result is the version comparison: 0 on a match, 116 otherwise.
                iRetVal = validateFWVersion();

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FWRecustomization", "FWRecustomizationProcess :-" + ex.Message);
                iRetVal = 101;
            }
            return iRetVal;

        }

        /// <summary>
        /// Returns false if the value contains any cmd metacharacter, quote, percent sign or line
        /// break, or, when allowSpaces is false, any space or tab. For example, "a&amp;b" is
        /// rejected in both modes, and "C:\My Img" passes only with allowSpaces. A null value
        /// returns true.
        /// </summary>
        private static bool IsSafeCommandValue(string value, bool allowSpaces)
        {
            if (value == null)
            {
                return true;
            }
            char[] unsafeChars = allowSpaces
                ? new char[] { '&', '|', '<', '>', '^', '"', '%', '\r', '\n' }
                : new char[] { '&', '|', '<', '>', '^', '"', '%', '\r', '\n', ' ', '\t' };
            return value.IndexOfAny(unsafeChars) < 0;
        }

        /// <summary>
        /// Sends the ASCII text FVER to port 33333 and reads one reply of up to 256 bytes. Trailing
        /// CR, NUL and space characters are trimmed, and the part after the first '=' is kept, so
        /// "key=value" gives "value". A reply without '=' throws on arrSettings[1] and returns 113,
        /// as do a connection failure and the 3 second receive timeout.
        /// </summary>
        private int ReadFirmwareVersionAfterRecust() 
        {
            int iRetVal = 0;
            try
            {
                TcpClient client = new TcpClient();
                client.ReceiveTimeout = 3000;
                client.Connect(txtIPAddress.Text, 33333);
                Byte[] data = new Byte[100];
                Byte[] buffer = new Byte[100];
                NetworkStream stream = client.GetStream();
                String responseData = String.Empty;

                Byte[] request = System.Text.Encoding.ASCII.GetBytes("FVER");
                // Send the message to the connected TcpServer. 
                stream.Write(request, 0, request.Length);
                request = new Byte[256];

                stream.Read(request, 0, request.Length);

                string respose = System.Text.Encoding.ASCII.GetString( request);
                stream.Close();

                string[] arrSettings = respose.TrimEnd('\r', '\0', ' ').Split('=');

                MeterFWVersion = arrSettings[1];
            }
            catch (Exception ex)
            {
                iRetVal = 113;
                Spark.Extensions.Logger.Log("FWRecustomization", "readFirmwareVersion :-" + ex.Message);
            }
            return iRetVal;
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the image version from the XML with the version read
        /// from the meter. For Major 2, Minor 5, Revision 1 and BuildNo 40, the meter must report
        /// exactly 2.5.1(40).
        /// </summary>
        private int validateFWVersion()
        {
            int iRetVal = 0;

            try
            {
                if (!ImageFWVersion.Equals(MeterFWVersion))
                {
                    iRetVal = 116;
                }
            }
            catch (Exception ex)
            {
                iRetVal = 116;
                Spark.Extensions.Logger.Log("FWRecustomization", "validateFWVersion :-" + ex.Message);
            }
            return iRetVal;
        }

        /// <summary>
        /// Runs cmd.exe with the given arguments, up to three times. Standard output is read to the
        /// end before waiting for exit. The output is checked in this order: "Failure2" gives 117,
        /// "Failure3" gives 107 and any other "Failure" gives -1. Because "Failure" is contained in
        /// the first two, the order matters. Output without "Failure" returns the process exit code
        /// at once. After three failing runs, the last run's code is returned. A start error
        /// returns 90.
        /// </summary>
        private int RunComandPrompt(String command)
        {
            int iRetVal = -1;

            int _cnt = 3;
            try
            {

                string output = String.Empty;
                string err = string.Empty;

                ProcessStartInfo startInfo = new ProcessStartInfo();
                // Override shell executable name to cmd.exe.
                
                startInfo.FileName = "cmd.exe";

                startInfo.WindowStyle = ProcessWindowStyle.Normal;

                startInfo.UseShellExecute = false;

                startInfo.RedirectStandardInput = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                startInfo.CreateNoWindow = true;
                startInfo.Arguments = command;
                Process proc = new Process();

                for (int i = 0; i < _cnt; i++)
                {
                    proc.StartInfo = startInfo;
                    proc.OutputDataReceived += new DataReceivedEventHandler(cmd_DataReceived);
                    proc.ErrorDataReceived += new DataReceivedEventHandler(cmd_ErrorReceived);
                    proc.EnableRaisingEvents = true;

                    proc.Start();

                    output = proc.StandardOutput.ReadToEnd();
                    if (output.Contains("Failure2"))
                    {
                        iRetVal = 117;
                    }
                    else if (output.Contains("Failure3"))
                    {
                        iRetVal = 107;
                    }
                    else if (output.Contains("Failure"))
                    {
                        iRetVal = -1;
                    }
                    else
                    {
                        proc.WaitForExit();
                        iRetVal = proc.ExitCode;
                        break;
        
                    }
                    proc.WaitForExit();
                    // Waits 20 seconds before retrying after a run whose output reported a
                    // failure.
                    Thread.Sleep(20000);

                }


            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FWRecustomization", "FWRecustomizationProcess :-" + ex.Message);
                iRetVal = 90;
            }
            return iRetVal;
        }

        static void cmd_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                String rt = e.Data.ToString();
            }
        }

        static void cmd_ErrorReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                String rt = e.Data.ToString();
            }
        }

        /// <summary>
        /// Sets the SSH user's FTP timeout and then reads its password through the controller.
        /// Either call's failure code is returned unchanged. An exception, such as a timeout string
        /// that does not fit in Int16 (above 32767), returns 90.
        /// </summary>
        private int GetFTPSSHPassword(ref string sshPasswd, string strTimeOut)
        {
            int iRetVal = 0;
            int sshTimeOut = 0;


            try
            {

                sshTimeOut = Convert.ToInt16(strTimeOut.Trim());

                #region Set SSH Timeout

                iRetVal = _panelMeter.FObjController.SetFTPTimeOut(ZalviLin.ConstantDeclaration.FTPUser.SSHUser, (short)sshTimeOut);

                if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    return iRetVal;
                }
                #endregion Set SSH Timeout

                #region Get SSH Password

                iRetVal = _panelMeter.FObjController.GetFTP_Password(ZalviLin.ConstantDeclaration.FTPUser.SSHUser, ref sshPasswd);

                if (iRetVal != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    return iRetVal;
                }

                #endregion Get SSH Password
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FWRecustomization", "GetSSHPassword :-" + ex.Message);
                return 90;
            }
            return iRetVal;

        }

        /// <summary>
        /// Extraction failure gives 104. When online, the hardware compatibility check over TCP
        /// follows. Offline mode skips it and goes straight to reading the image version, which
        /// also fills ImageFWVersion for the later comparison.
        /// </summary>
        int validateBeforeCustomize()
        {
            int iRetVal = ZalviLin.ConstantDeclaration.SUCCESS;

            try
            {
                /* Extract Firmware image to program data directory */
                if (ExtractFWImageToProgramDir() != ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    iRetVal = 104;
                }
                else
                {

                    /* Check HW compatability with Image */
                    if (_panelMeter.FObjController.IsOfflineMode == false)
                    { 
                        iRetVal = CheckLinux_HW_Compatability();
                    }

                    if (iRetVal == ZalviLin.ConstantDeclaration.SUCCESS)
                    {
                        iRetVal = ReadFWVersionOfLocalImage();
                    }
                }
            }
            catch (Exception ex)
            {
                iRetVal = 101;
                Spark.Extensions.Logger.Log("FWRecustomization", "validateBeforeCustomize :" + ex.Message);
            }
            return iRetVal;
        }

        private void btnBrowseFwImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so cancelling the dialog leaves no path even though txtFwImage
                // keeps its previous text. ExtractFWImageToProgramDir then does nothing for an
                // empty path.
                strFWImageFilePath = "";
                OpenFileDialog FWImagereadFileDialog = new OpenFileDialog();

                FWImagereadFileDialog.Filter = "Zip |*.zip*";
                FWImagereadFileDialog.Title = resources.GetString("RS_FWImageFileSelection");
                FWImagereadFileDialog.FilterIndex = 1;
                FWImagereadFileDialog.RestoreDirectory = true;

                if (FWImagereadFileDialog.ShowDialog() == DialogResult.OK)
                {
                   
                    txtFwImage.Text = Path.GetFileName(FWImagereadFileDialog.SafeFileName);
                    strFWImageFilePath = FWImagereadFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareRecustomizationFrame", "btnBrowseFwImage_Click :" + ex.Message);
            }

           
        }

        private void btnBrowseTariff_Click(object sender, EventArgs e)
        {
            try
            {
                strTariffilePath = "";
                OpenFileDialog readFileDialog = new OpenFileDialog();

                readFileDialog.Filter = "Tariff files (*.TAR, *.XML,*.PDF)|*.TAR;*.XML;*.PDF";
                readFileDialog.Title = resources.GetString("RS_TariffFileSelection");
                readFileDialog.FilterIndex = 1;
                readFileDialog.RestoreDirectory = true;

                if (readFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtTariff.Text = Path.GetFileName(readFileDialog.SafeFileName);
                    // Only the folder is kept, so choosing one file selects every file in that
                    // folder for copying into the image's config folder.
                    strTariffilePath = Path.GetDirectoryName(readFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareRecustomizationFrame", "btnBrowseTariff_Click :" + ex.Message);
            }
        }


        /// <summary>
        /// Extracts the firmware image to program data directory.
        /// </summary>
        /// <returns>Error code. 0 when success</returns>
        private int ExtractFWImageToProgramDir()
        {
            int iRetVal = 0;
            try
            {
                // A path without a .zip extension, including an empty one, skips extraction and
                // still returns 0. The later XML loads then fail with 104.
                if (Path.GetExtension(strFWImageFilePath).ToUpper().Equals(".ZIP"))
                {
                    // validate the firmware zip image file

                    if (Directory.Exists(firmwareImageDefaultPath))
                    {
                        Directory.Delete(firmwareImageDefaultPath, true);
                    }

                    Directory.CreateDirectory(firmwareImageDefaultPath);


                    #region Unzip image file to program data directory

                    // The later steps expect the zip to hold a top-level folder named like the zip
                    // file without its extension, because every path below is built as the default
                    // path, then that name, then the subfolder.
                    PririNo.ConfigurationUtility.UnZipFiles(strFWImageFilePath, firmwareImageDefaultPath, false);


                    #endregion Unzip FW image file

                    // copy the tariff files to FW image directory

                    string FWNameWithoutExtn = Path.GetFileNameWithoutExtension(txtFwImage.Text);
                    // Tariff files go into the image's config folder. copyTariffFiles deletes that
                    // folder first, so config files shipped in the zip are replaced.
                    if (copyTariffFiles(strTariffilePath, System.IO.Path.Combine(System.IO.Path.Combine(firmwareImageDefaultPath, FWNameWithoutExtn), "config")) != ZalviLin.ConstantDeclaration.SUCCESS)
                    {
                        iRetVal = 104;
                    }
                }
            }
            catch (Exception ex)
            {
                iRetVal = 104;
                Spark.Extensions.Logger.Log("FWRecustomization", "validateBeforeCustomize :" + ex.Message);
            }
            return iRetVal;
        }

        /// <summary>
        /// Reds Firmware version of local image.
        /// </summary>
        /// <returns>Error code 0 when success</returns>
        private int ReadFWVersionOfLocalImage()
        {
            int iRetVal = 0;
            try
            {
                string FWNameWithoutExtn = Path.GetFileNameWithoutExtension(txtFwImage.Text);
                string SourcePath = System.IO.Path.Combine(System.IO.Path.Combine(firmwareImageDefaultPath, FWNameWithoutExtn), "ApplicationNode-ApplicationNode");

                XmlDocument prgdetails = new XmlDocument();
                // With no resolver set, the XML load does not fetch external entities or DTDs.
                prgdetails.XmlResolver = null;
                prgdetails.Load(System.IO.Path.Combine(SourcePath, "ProgramInformation.xml"));

                XmlNode filesNode = prgdetails.SelectSingleNode("//ProgramInformation ");

                ImageFWVersion = prgdetails.SelectSingleNode("//Major").InnerText + "." +
                                    prgdetails.SelectSingleNode("//Minor").InnerText + "." +
                                    prgdetails.SelectSingleNode("//Revision").InnerText + "(" +
                                    prgdetails.SelectSingleNode("//BuildNo").InnerText + ")";
            }
            catch (Exception ex)
            {
                iRetVal = 104;
                Spark.Extensions.Logger.Log("FWRecustomization", "ReadFWVersionOfLocalImage :" + ex.Message);
            }
            return iRetVal;
        }
        /// <summary>
        /// Builds a map from compatibility.xml: each command element's request attribute is the
        /// key, and its child nodes' texts are the accepted replies. The supportedCommands count
        /// and each command's count are used only as initial capacities. A duplicate request makes
        /// Dictionary.Add throw, and a missing attribute causes a null access. Both return 104.
        /// </summary>
        private int CheckLinux_HW_Compatability()
        {
            int iRetVal = 0;
            string FWNameWithoutExtn = String.Empty;
            string compatabilityfilepath = String.Empty;

            try
            {
                System.Xml.XmlDocument compatabilityXMLData = new System.Xml.XmlDocument();
                compatabilityXMLData.XmlResolver = null;
                Dictionary<String, List<String>> dicCompatabiltyMatrix = new Dictionary<String, List<String>>();

                FWNameWithoutExtn = Path.GetFileNameWithoutExtension(txtFwImage.Text);
                compatabilityfilepath = System.IO.Path.Combine(System.IO.Path.Combine(firmwareImageDefaultPath, FWNameWithoutExtn), "compatibility.xml");

                compatabilityXMLData.Load(compatabilityfilepath);

                dicCompatabiltyMatrix = new Dictionary<string, List<string>>(Convert.ToInt32(compatabilityXMLData.SelectSingleNode("//supportedCommands").Attributes["count"].InnerText));
                

                XmlNodeList  xNodeCommands = compatabilityXMLData.SelectNodes("//command");
                string strmsg = string.Empty;

                foreach (XmlNode xCommand in xNodeCommands)
                {

                    List<string> listCommValues;
                    String staticCommand = xCommand.Attributes["request"].InnerText;
                    listCommValues = new List<string>(Convert.ToInt32(xCommand.Attributes["count"].InnerText));
                   
                    foreach (XmlNode xCommandChild in xCommand.ChildNodes)
                    {
                        listCommValues.Add(xCommandChild.InnerText);
                    }
                    
                    dicCompatabiltyMatrix.Add(staticCommand, listCommValues);
                }

                iRetVal = ValidateHWLinuxResposne(dicCompatabiltyMatrix);

            }
            catch (Exception ex)
            {
                iRetVal = 104;
                Spark.Extensions.Logger.Log("FWRecustomization", "CheckLinux_HW_Compatability :" + ex.Message);
            }
            return iRetVal;

        }

        /// <summary>
        /// Sends each request over one connection to port 33333 in the dictionary's enumeration
        /// order. Each reply, with trailing CR and NUL trimmed, must exactly equal one accepted
        /// value. The first mismatch stops the loop with 111 if the request contains "IOT", 112 if
        /// it contains "OSVer", and 113 otherwise. A connection failure also returns 113. An empty
        /// map returns 0.
        /// </summary>
        private int ValidateHWLinuxResposne(Dictionary<string, List<string>> dicCompatabiltyMatrix)
        {
            int iRetVal = 0;
            try
            {
                TcpClient client = new TcpClient(txtIPAddress.Text, 33333);
                Byte[] data = new Byte[100];
                Byte[] buffer = new Byte[100];
                NetworkStream stream = client.GetStream();

                string strrec = string.Empty ;

                foreach(KeyValuePair<string,List<string>> entry in dicCompatabiltyMatrix)
                {
                    Byte[] request = System.Text.Encoding.ASCII.GetBytes(entry.Key);
                    // Send the message to the connected TcpServer. 
                    stream.Write(request, 0, request.Length);

                    request = new Byte[256];

                    stream.Read(request, 0, request.Length);

                    strrec = System.Text.Encoding.ASCII.GetString(request);

                    if (entry.Value.IndexOf(strrec.TrimEnd('\r', '\0')) != -1)
                    {
                        iRetVal = 0;
                    }
                    else
                    {
                        if (entry.Key.ToString().Contains("IOT"))
                        {
                            iRetVal = 111;
                        }
                        else if (entry.Key.ToString().Contains("OSVer"))
                        {
                            iRetVal = 112;
                        }
                        else
                        {
                            iRetVal = 113;
                        }
                        break;
                    }
                }
                stream.Close();
            }
            catch (Exception ex)
            {
                iRetVal = 113;
                Spark.Extensions.Logger.Log("FWRecustomization", "ValidateHWLinuxResposne :" + ex.Message);
            }
            return iRetVal;
        }

        /// <summary>
        /// The target is deleted and recreated, so the target folder holds only the copied files. A
        /// missing source directory returns 101, and the caller then fails the extraction.
        /// </summary>
        private int copyTariffFiles(string sourceDir, string targetDir) 
        {
            int iRetVal = 0;
            try
            {

                if (System.IO.Directory.Exists(targetDir))
                {
                    Directory.Delete(targetDir, true);
                }

                Directory.CreateDirectory(targetDir);

                foreach (string s in Directory.GetFiles(sourceDir))
                {
                    // Only top-level files are copied. Subfolders of the tariff directory are not.
                    // Name clashes cannot occur because the target was just recreated.
                    File.Copy(s, Path.Combine(targetDir, Path.GetFileName(s)));
                }

            }
            catch (Exception ex)
            {
                iRetVal = 101;
                Spark.Extensions.Logger.Log("FWRecustomization", "validateBeforeCustomize :" + ex.Message);
            }
            return iRetVal;
        }
        /// <summary>
        /// Gets the firmware image default path.
        /// </summary>
        private void GetFirmwareImageDefaultPath()
        {
            try
            {
                // Product code 12 prefixes the resource suffix with the common application data
                // folder using plain concatenation. That suffix must therefore start with a path
                // separator. Other products use the resource path as it stands. An exception is
                // logged and leaves the path empty.
                if (BaseProductCode != 12)
                {
                    firmwareImageDefaultPath = resources.GetString("RS_FirmwareImageDefaultPath");
                }
                else
                {
                    firmwareImageDefaultPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + resources.GetString("RS_FirmwareImageDefaultPath_StandaloneConfig");
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareUpgrdeFrame", "GetFirmwareFileDefaultPath :" + ex.Message);
            }
        }

        /// <summary>
        /// Update success button set into progress form.
        /// </summary>
        public void SetSuccessStatusWithModalPopup(int OpnCode)
        {
            string strMessage = "";
            string strDescription = "";
            string strResult = "";

            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref strMessage, ref strDescription, ref strResult);
            frmStatus.SetOperationMessage(strMessage);
            frmStatus.SetStatusMessage(strDescription);

            // MeterFWVersion is filled by ReadFirmwareVersionAfterRecust. When it is non-empty,
            // the version is appended to the result text.
            if (!string.IsNullOrEmpty(MeterFWVersion))
            {
                frmStatus.SetResultMessage(strResult + MeterFWVersion);
            }
            else
            {
                frmStatus.SetResultMessage(strResult);
            }
            
            
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;

        }

        /// <summary>
        /// Creates and shows its own modal dialog. The failure text comes from the opcode, but the
        /// description is always status message 17.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string strMessage = "";
            string strDescription = "";
            string strResult = "";

            frmStatus = new IxraRen.Forms.ConnectionStatusForm();

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strMessage, ref strDescription, ref strResult);
            frmStatus.SetOperationMessage(strMessage);
            strDescription = ZalviLin.StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(strDescription);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();

        }

        /// <summary>
        /// Set failuse button set into progress form.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string strMessage = "";
            string strDescription = "";
            string strResult = "";

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref strMessage, ref strDescription, ref strResult);
            frmStatus.SetOperationMessage(strMessage);
            // For 116 the image version is put in front of the message. For 105 the message stands
            // alone. Any other code, such as 109, gets status message 118 appended.
            strDescription = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            if (FStatusCode == 116)
            {
                strDescription = ImageFWVersion + " " + strDescription;
            }
            else if (FStatusCode != 105)
            {
               strDescription = strDescription + ZalviLin.StatusMessageDescription.GetStatusMessages(118); 
            }
            
            frmStatus.SetStatusMessage(strDescription);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Creates a new frmStatus and shows it modally, so the caller blocks until it is closed.
        /// The callbacks update this instance.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string strMessage = "";
            string strDescription = "";
            string strResult = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();

            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref strMessage, ref strDescription, ref strResult);
            frmStatus.SetOperationMessage(strMessage);
            frmStatus.SetStatusMessage(strDescription);
            frmStatus.SetResultMessage(strResult);
            frmStatus.ShowDialog();
        }

        public void UpdateProgress(int OpnCode)
        {
            string strMessage = "";
            string strDescription = "";
            string strResult = "";
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref strMessage, ref strDescription, ref strResult);
            frmStatus.SetOperationMessage(strMessage);
            frmStatus.SetStatusMessage(strDescription);
            frmStatus.SetResultMessage(strResult);
        }
        /// <summary>
        /// Set success button into progress form.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string strMessage = "";
            string strDescription = "";
            string strResult = "";
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref strMessage, ref strDescription, ref strResult);
            frmStatus.SetOperationMessage(strMessage);
            frmStatus.SetStatusMessage(strDescription);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a form shown with ShowDialog closes it.
            frmStatus.DialogResult = DialogResult.OK;
        }


        #region Validation Events

        private void txtIPAddress_Validating(object sender, CancelEventArgs e)
        {
            try
            {

                int iRecCode = PririNo.ConfigurationUtility.ValidateIPAddress(txtIPAddress.Text, false);
                // Cancelling keeps focus in the IP box while the address is invalid. btnHelp has
                // CausesValidation false, so help stays usable.
                e.Cancel = (iRecCode != ZalviLin.ConstantDeclaration.SUCCESS) ? true : false;

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareRecustomizationFrame", "txtIPAddress_TextChanged :" + ex.Message);
            }

        }

        private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, control keys and '.' reach the box. Every other key is marked handled
            // and dropped.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && (e.KeyChar != '\t'))
            {
                if (e.KeyChar.ToString().Equals("."))
                {
                    // do nothing
                }
                else 
                {
                    e.Handled = true;
                }
            }
        }

        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Validates on every keystroke. An invalid address turns the label red with the
                // result code's message, and a valid one restores the default green text.
                int iRetVal = PririNo.ConfigurationUtility.ValidateIPAddress(txtIPAddress.Text, false);
                if (iRetVal == ZalviLin.ConstantDeclaration.SUCCESS)
                {
                    SetStatusMessage(false);

                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(iRetVal);
                }

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareRecustomizationFrame", "txtIPAddress_TextChanged :" + ex.Message);
            }


        }

        /// <summary>
        /// With true, only the colour changes to red, and callers set the text themselves. With
        /// false, the label shows the default green prompt.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                FdgLblErrorMsg.FadingEnabled = false;
                if (Aflag)
                {
                    FdgLblErrorMsg.ForeColor = Color.Red;
                }
                else
                {
                    FdgLblErrorMsg.ForeColor = Color.Green;
                    FdgLblErrorMsg.Text = resources.GetString("RS_FWRecustomize");
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareRecustomizationFrame", "SetStatusMessage :-" + ex.Message);
            }
        }
        #endregion Validation Events

        private void FirmwareRecustomizationFrame_Load(object sender, EventArgs e)
        {
            try
            {
                // The IP box is editable only in offline mode. Otherwise the address from the
                // communication settings is used as is.
                txtIPAddress.Enabled = _panelMeter.FObjController.IsOfflineMode;
                txtIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
                SetStatusMessage(false);

              
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareRecustomizationFrame", "FirmwareRecustomizationFrame_Load - On Exe: " + ex.Message);
            }
        }

        private void FirmwareRecustomizationFrame_VisibleChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            System.Globalization.CultureInfo customCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(customCulture.Name);

            if (this.Visible)
            {
                // Each time the frame is shown, help context 142 is set and the IP box is refilled
                // from the communication settings, which replaces any edit.
                JalnoDor.BaseListboxFrame.HelpContextID = 142.ToString();
                UpdateProgressStatusPlugIn(-1);
                txtIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails
                    (
                        _panelMeter.FObjController.FObjConfigurationData,
                        false, 
                        true, 
                        resources.GetString("RS_FWRecustomize")
                    ));
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Returns 1 when any handshake reply is wrong, 101 on an exception such as the 3 second
        /// receive timeout, and success after the meter acknowledges the new offset. Each reply
        /// must arrive in a single read of the expected length.
        /// </summary>
        private int PerformPactTimeSet()
        {
            int iRetVal = -1;

            try
            {
                ulong rawMeterTimeDate;
                byte[] data = new Byte[100];
                byte[] buffer = new Byte[100];

                string ipAddress = txtIPAddress.Text.Trim();


                TcpClient client = new TcpClient();
                client.ReceiveTimeout = 3000;

                client.Connect(ipAddress, 33333);
                
                // Handshake with the meter on TCP port 33333: two 0xFF bytes, "S\r", 0xC1, then
                // 0xFD to read the clock, and finally 0xF9 to write an offset. Each step fails
                // with 1 when the reply length or echo byte does not match. A step fails when
                // either the length or the first byte differs.
                data[0] = (byte)'\xFF';
                NetworkStream stream = client.GetStream();
                stream.Write(data, 0, 1);
                if ((stream.Read(buffer, 0, 100) != 1) || (buffer[0] != '\xFF'))
                    return 1;

                data[0] = (byte)'\xFF';
                stream.Write(data, 0, 1);
                if ((stream.Read(buffer, 0, 100) != 1) || (buffer[0] != '\xFF'))
                    return 1;

                data[0] = (byte)'S';
                data[1] = (byte)'\r';
                stream.Write(data, 0, 2);
                // Only the reply length, 11 bytes, is checked here, not its content.
                if (stream.Read(buffer, 0, 100) != 11)
                    return 1;

                data[0] = (byte)'\xC1';
                stream.Write(data, 0, 1);
                if ((stream.Read(buffer, 0, 100) != 1) || (buffer[0] != '\xC1'))
                    return 1;

                data[0] = (byte)'\xFD';
                stream.Write(data, 0, 1);
                if ((stream.Read(buffer, 0, 100) != 8) || (buffer[0] != '\x88'))
                    return 1;

                // The checksum starts from the reply's first byte 0x88 and XORs bytes 1 to 6. For
                // example, if bytes 1 to 6 are all zero, byte 7 must equal 0x88.
                byte checksum = 0x88;
                for (int i = 1; i < 7; i++)
                    checksum ^= buffer[i];
                if (checksum != buffer[7])
                    return 1;

                // The clock value is built little-endian from bytes 1 to 6. Bytes 5 and 6 lie above
                // the 32 bits of the offset sent back, so they do not change it.
                rawMeterTimeDate = 0;
                rawMeterTimeDate |= buffer[1];
                rawMeterTimeDate |= (uint)(buffer[2] << 8);
                rawMeterTimeDate |= (uint)(buffer[3] << 16);
                rawMeterTimeDate |= (uint)(buffer[4] << 24);
                rawMeterTimeDate |= (ulong)buffer[5] << 32;
                rawMeterTimeDate |= (ulong)buffer[6] << 40;

                // Host time is counted in whole seconds since the epoch given in the code and
                // truncated to 32 bits.
                uint newRawMeterTimeDate = (uint)(DateTime.UtcNow - new DateTime(1988, 01, 01)).TotalSeconds;
                // The meter is sent the difference between the two clocks, not an absolute time. A
                // positive offset means the meter is behind. Casting to int keeps the sign even
                // though both operands are unsigned.
                int offset = (int)(newRawMeterTimeDate - rawMeterTimeDate);

                // The 9-byte write is the opcode 0xF9, then the offset least significant byte
                // first in bytes 1 to 4, then four zero bytes. An offset of -10 is sent as F6 FF
                // FF FF.
                data[0] = (byte)'\xF9';
                data[4] = (byte)(offset >> 24);
                data[3] = (byte)(offset >> 16);
                data[2] = (byte)(offset >> 8);
                data[1] = (byte)(offset);
                data[5] = 0;
                data[6] = 0;
                data[7] = 0;
                data[8] = 0;
                stream.Write(data, 0, 9);
                // The meter must answer with the single byte 0xFC for the clock set to count as
                // done.
                if ((stream.Read(buffer, 0, 100) != 1) || (buffer[0] != '\xFC'))
                {
                    return 1;
                }
                client.Close();

                iRetVal = ZalviLin.ConstantDeclaration.SUCCESS;

            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("FirmwareRecustomizationFrame", "PactTimeSet - On Exe: " + ex.Message);
                iRetVal = 101;
            }

            return iRetVal;

        }

        private void txtFwImage_TextChanged(object sender, EventArgs e)
        {

        }

        private void lblFwImage_Click(object sender, EventArgs e)
        {

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help for the context ID set when the frame became visible.
            ShowHelpUsingContextIDPlugIn();
        }

        #endregion Methods
    }
}
