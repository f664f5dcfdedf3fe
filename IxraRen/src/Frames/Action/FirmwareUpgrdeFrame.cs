/*
 * Lets the user pick a password-protected zip firmware package, extract it to a working folder and
 * upload every extracted file to the meter's FTP server, addressed by the IP in the text box. On
 * the UI thread, a click on upload validates the input, which wipes and refills the working folder
 * and reads the package's version into localFWVersion. It then starts UploadFile on a worker
 * through a delegate and opens a modal progress dialog. The worker reads the meter's version into
 * meterFWVersion, compares the two, uploads the files with retries, waits, and reads the version
 * back. UploadFiletoFTPCallback then fills the shared status dialog frmStatus through Invoke,
 * using FStatusCode as the result.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using Spark.Extensions;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using IxraRen.Properties;
using ZalviLin;
using SEMDLMSReading;
using PririNo;
using VelriNex;

namespace IxraRen.Frames.Action
{
    public partial class FirmwareUpgrdeFrame : BaseReadingFrame
    {
        #region Public Common Variables
        enum versionScheme
        {
            Major,
            Minor,
            Revision,
            Build
        }

        /// <summary>
        /// Kept in a field so that UploadFiletoFTPCallback can call EndInvoke on the same delegate
        /// instance that BeginInvoke was called on.
        /// </summary>
        private UploadeFileDelegate _UploadeFileDelegate;
        /// <summary>
        /// Reassigned before each Invoke to point at SetUpProgress, SetSuccessStatusWithModalPopup
        /// or SetFailureStatus.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;
        private PanelMeter _panelMeter;
        /// <summary>
        /// Full path of the chosen package, set only by btnBrowse_Click. While it is empty,
        /// ValidateBeforeUploadingFile returns FWFileNotSelected.
        /// </summary>
        string strBrowseFilePath = string.Empty;
        /// <summary>
        /// The status dialog shared by the display methods. SetUpProgress and CommsBusyState
        /// replace it with a new instance, while SetFailureStatus and the success methods fill in
        /// whichever instance is current.
        /// </summary>
        Forms.ConnectionStatusForm frmStatus;
        /// <summary>
        /// Attempts per file in UploadFirmwareZipFiletoFTP. Every failed attempt is followed by a 5
        /// s sleep, so a file that fails all three attempts costs at least 15 s of waiting.
        /// </summary>
        private const int FTPRetryCount = 3;
        /// <summary>
        /// Last result code. SetFailureStatus reads it to choose the status text, so every path
        /// sets it before calling that method.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Folder the package is extracted into. It is deleted and recreated on each validation,
        /// and deleted again after an upload, whether the upload fails or ends through the offline
        /// or fall-through path.
        /// </summary>
        private string firmwareDefaultPath = string.Empty;
        /// <summary>
        /// Index 0 is parsed for the local version. Index 1 is probed on the server before the
        /// upload. Both must exist after extraction, and both are uploaded after all other files,
        /// in this order.
        /// </summary>
        private string[] sPackageFileLst = new string[] { "Packages", "Packages.stamps" };
        /// <summary>
        /// Filled by ReadFirmwareVersionFromLocalZipFile and cleared at the start of each upload
        /// click.
        /// </summary>
        private string localFWVersion = "";
        /// <summary>
        /// Filled by ReadFirmwareVersionFromFTP, once before the upload and again after it. It is
        /// cleared at the start of each upload click and shown in the success message when online.
        /// </summary>
        private string meterFWVersion = "";
        /// <summary>
        /// Supplies the working-folder path, FTP user name, offline password, version-file name,
        /// delay and message texts used throughout.
        /// </summary>
        System.Resources.ResourceManager resources = null;
        #endregion

        #region Constructor
        public FirmwareUpgrdeFrame(PanelMeterFrame panelMeterFrame)
        {
            // Runs first so the designer controls exist before SetStatusMessage writes to the
            // label.
            this.InitializeComponent();

            // Store variables into pluggable frame.
            this._panelMeter = panelMeterFrame.PanelMeter;


            // Gives SetFailureStatus a dialog to fill on the insufficient-rights path, which shows
            // frmStatus without creating a new one.
            frmStatus = new Forms.ConnectionStatusForm();
            CultureInfo Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Culture.Name);
            // Must be created before GetFirmwareFileDefaultPath, which reads from it. Without it,
            // that call would throw, log the error, and leave the working path empty.
            resources = new ResourceManager(GetType());

            GetFirmwareFileDefaultPath();
            // Shows the green information text in the message label.
            this.SetStatusMessage(false);

        }

        #endregion

        #region Events

        /// <summary>
        /// To browse File from Local System
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // A fresh dialog replaces the designer's instance on every click, so filter and
                // title are set again each time.
                fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Zip |*.zip*";
                fileDialog.Title = "Firmware Upgrdae File Selection";
                fileDialog.FilterIndex = 1;
                // Makes the dialog restore the process's current directory when it closes, so
                // browsing does not change relative paths elsewhere.
                fileDialog.RestoreDirectory = true;

                // Cancelling leaves both the text box and strBrowseFilePath at their previous
                // values.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The text box shows only the file name; the full path used for extraction is
                    // kept in strBrowseFilePath.
                    txtPackageName.Text = Path.GetFileName(fileDialog.SafeFileName);
                    strBrowseFilePath = fileDialog.FileName;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("FirmwareUpgrdeFrame", "btnBrowse_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Get Firmware file default path
        /// </summary>
        private void GetFirmwareFileDefaultPath()
        {
            try
            {
                // Product code 12 builds the path under the common application data folder from a
                // relative resource string; every other product takes the resource string as the
                // whole path. On an exception, the path stays empty and the error is logged.
                if (BaseListboxFrame.BaseProductCode != 12)
                {
                    firmwareDefaultPath = resources.GetString("RS_FirmwareFileDefaultPath");
                }
                else
                {
                    firmwareDefaultPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + resources.GetString("RS_FirmwareFileDefaultPath_StandaloneConfigView");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FirmwareUpgrdeFrame", "GetFirmwareFileDefaultPath :" + ex.Message);
            }
        }

        /// <summary>
        /// Validate Before uploading file
        /// </summary>
        /// <returns></returns>
        private int ValidateBeforeUploadingFile()
        {
            // Checks run in order: empty IP, then no file selected, then the zip processing, and
            // the first failure is returned. A path whose extension is not .zip skips all package
            // checks and returns Success.
            int FResult = (int)Enumeration.Success;
            try
            {
                if (string.IsNullOrEmpty(txtIPAddress.Text))
                {
                    return (int)Enumeration.FWEmptyIPAddress;

                }                
                else if (string.IsNullOrEmpty(strBrowseFilePath))
                {
                    return (int)Enumeration.FWFileNotSelected;

                }
                else if (Path.GetExtension(strBrowseFilePath).ToUpper().Equals(".ZIP"))
                {
                    // Clears the folder first because UploadFirmwareZipFiletoFTP uploads every
                    // file it finds there; leftovers from an earlier package would otherwise be
                    // sent along with this one.
                    if (Directory.Exists(firmwareDefaultPath))
                    {
                        Directory.Delete(firmwareDefaultPath, true);
                    }
                    Directory.CreateDirectory(firmwareDefaultPath);
                    // A zip without password protection is rejected with the same code as a
                    // corrupt or incomplete package.
                    if (!ConfigurationUtility.IsPasswordProtectedZipFile(strBrowseFilePath))
                    {
                        return (int)Enumeration.FWFileNotZipFormat;
                    }
                    Thread.Sleep(500);

                    // Extraction failure also maps to FWFileNotZipFormat.
                    if (!ConfigurationUtility.UnZipFiles(strBrowseFilePath, firmwareDefaultPath, "<zip-password>", false))
                    {
                        return (int)Enumeration.FWFileNotZipFormat;
                    }

                    // Both index files must sit at the top of the extracted folder. The path trims
                    // one or more trailing backslashes before joining, so "C:\fw\" and "C:\fw"
                    // both give "C:\fw\Packages".
                    for (int index = 0; index < sPackageFileLst.Length; index++)
                    {
                        if (!File.Exists(firmwareDefaultPath.TrimEnd(new char[] { '\\' }) + "\\" + sPackageFileLst[index]))
                        {
                            return (int)Enumeration.FWFileNotZipFormat;
                        }
                    }
                    // Its return code is not checked. If no version line is found, localFWVersion
                    // stays empty, and ValidateFWVersion_BeforeUpgrade later fails to convert it
                    // and returns Failure.
                    ReadFirmwareVersionFromLocalZipFile(firmwareDefaultPath);
                }

            }
            catch (Exception ex)
            {
                // Any exception, such as the folder delete failing because a file is in use,
                // becomes FWUploadException.
                FResult = (int)Enumeration.FWUploadException;
                Logger.Log("FirmwareUpgrdeFrame", "ValidateBeforeUploadingFile :" + ex.Message);
            }
            return FResult;

        }

        /// <summary>
        /// set time out and Get Password
        /// </summary>
        /// <param name="ftpPassword"></param>
        /// <returns></returns>
        private int setTimeout_GetPassword(ref string ftpPassword, int timeout = 0)
        {
            // Sets the meter's FTP timeout for the ProMControl user and, only if that succeeds,
            // reads that user's FTP password into ftpPassword. A timeout of 0 means 100. The
            // upload uses the default; the read-back after the upgrade passes 30.
            int Result = (int)Enumeration.Success;

            try
            {
                if (timeout == 0)
                {
                    Result = _panelMeter.FObjController.SetFTPTimeOut(ZalviLin.ConstantDeclaration.FTPUser.ProMControl, 100);
                }
                else
                {
                    // Convert.ToInt16 throws OverflowException for values above 32767, and that
                    // exception is caught below.
                    Result = _panelMeter.FObjController.SetFTPTimeOut(ZalviLin.ConstantDeclaration.FTPUser.ProMControl, Convert.ToInt16(timeout));
                }


                if (Result != (int)Enumeration.Success)
                {
                    return Result;
                }
                Result = _panelMeter.FObjController.GetFTP_Password(ZalviLin.ConstantDeclaration.FTPUser.ProMControl, ref ftpPassword);
            }
            catch (Exception ex)
            {

                Logger.Log("FirmwareUpgrdeFrame", "ValidateBeforeUploadingFile :" + ex.Message);

            }

            return Result;
        }

        /// <summary>
        /// Set default time out
        /// </summary>
        /// <returns></returns>
        private int setDefaultTimeOut()
        {
            int Result = (int)Enumeration.Success;
            try
            {

                // Sets the FTP timeout to 1. UploadFiletoFTPCallback calls this after every
                // upload, whether it succeeded or failed.
                Result = _panelMeter.FObjController.SetFTPTimeOut(ZalviLin.ConstantDeclaration.FTPUser.ProMControl, 1);


                if (Result != (int)Enumeration.Success)
                {
                    return Result;

                }
            }
            catch (Exception ex)
            {

                Logger.Log("FirmwareUpgrdeFrame", "setDefaultTimeOut :" + ex.Message);

            }

            return Result;
        }

        /// <summary>
        /// Upload Firmware file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUploadFirmwareFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears both versions so that a failed run cannot show values left over from an
                // earlier one.
                localFWVersion = "";
                meterFWVersion = "";
                // A busy or unavailable port shows the busy dialog from a new frmStatus and stops
                // here.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    CommsBusyState((int)Enumeration.OperationOtherFirmwareUpgrade);
                    return;
                }
                else if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(4, false))
                {
                    // FStatusCode is set before SetFailureStatus because that method reads it. The
                    // existing frmStatus instance is then shown modally.
                    FStatusCode = (int)(Enumeration.InsufficientUserRights);
                    SetFailureStatus(68);
                    frmStatus.ShowDialog();
                    return;
                }
                // Validation also extracts the package and reads localFWVersion, so it must run
                // before UploadFile, which depends on both.
                int validateResult = ValidateBeforeUploadingFile();
                if (validateResult == (int)Enumeration.Success)
                {
                    // Button2, "No", is the default button, so pressing Enter cancels the upload.
                    DialogResult dialogResult = MessageBox.Show(resources.GetString("MsgUploadFile") + " " + txtIPAddress.Text + " " + resources.GetString("lblIPAddress.Text") + Environment.NewLine + resources.GetString("MsgContinue"), "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    if (dialogResult == DialogResult.Yes)
                    {

                        _UploadeFileDelegate = new UploadeFileDelegate(this.UploadFile);
                        // Runs UploadFile on a thread-pool thread. UploadFiletoFTPCallback runs on
                        // that worker when the upload ends.
                        _UploadeFileDelegate.BeginInvoke(new AsyncCallback(this.UploadFiletoFTPCallback), null);
                        UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                        // Starts after the worker because this call does not return until the user
                        // closes the modal progress dialog. The callback's own Invoke runs on the
                        // UI thread while that dialog's message loop is pumping.
                        this.Invoke(UpdateProgressFormDelegate, new object[] { (int)(Enumeration.OperationOtherFirmwareUpgrade) });
                    }

                }
                else
                {
                    // The validation code is kept for SetFailureStatus, which turns it into the
                    // status text shown in the dialog.
                    FStatusCode = validateResult;
                    SetFailureStatus((int)(Enumeration.OperationOtherFirmwareUpgrade));
                    frmStatus.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FirmwareUpgrdeFrame", "btnUploadFirmwareFile_Click :" + ex.Message);

            }
        }


        /// <summary>
        /// This function performs task of uloading file
        /// </summary>
        /// <returns></returns>
        private int UploadFile()
        {
            int FResult = (int)Enumeration.Success;
            try
            {
                // Only .zip paths are uploaded; any other extension returns Success without
                // contacting the server.
                if (Path.GetExtension(strBrowseFilePath).ToUpper().Equals(".ZIP"))
                {
                    FResult = UploadFirmwareZipFiletoFTP();
                }

            }
            catch (Exception ex)
            {
                FResult = (int)Enumeration.FWUploadException;
                Logger.Log("FirmwareUpgrdeFrame", "UploadFile :" + ex.Message);

            }
            return FResult;
        }

        /// <summary>
        /// Uload firmware ZIP file
        /// </summary>
        /// <returns></returns>
        private int UploadFirmwareZipFiletoFTP()
        {
            // Runs on the worker thread. It returns a result code and stops at the first failing
            // step, so later steps never run after an error.
            int FResult = -1;
            string ftpPassword = string.Empty;
            bool isLastRequest = false;
            string ftpURL = txtIPAddress.Text.Trim();

            try
            {
                // Only files at the top level of the working folder are listed; subfolders are not
                // included.
                List<string> lstArrayFiles = System.IO.Directory.GetFiles(firmwareDefaultPath).ToList();
                if (lstArrayFiles.Count <= 0)
                {
                    // An empty working folder is reported with the same code as having no file
                    // selected.
                    return (int)Enumeration.FWFileNotSelected;
                }
                else
                {
                    for (int index = 0; index < sPackageFileLst.Length; index++)
                    {
                        // Removes the index files from wherever they fall in the directory
                        // listing (by name: Mono lists them as <folder>\/<name>), so that the
                        // next loop can add them back at the end.
                        lstArrayFiles.RemoveAll(file => Path.GetFileName(file) == sPackageFileLst[index]);
                    }

                    // Package index files are moved to the end so that they are uploaded last.
                    for (int index = 0; index < sPackageFileLst.Length; index++)
                    {
                        // After the previous loop, the order is: all other files, then "Packages",
                        // then "Packages.stamps". The stamps file is therefore the last request.
                        lstArrayFiles.Add(firmwareDefaultPath.TrimEnd(new char[] { '\\' }) + "\\" + sPackageFileLst[index]);
                    }
                }
                // Online, the password comes from the meter after setting the timeout. Offline, it
                // comes from the resources.
                if (!_panelMeter.FObjController.IsOfflineMode)
                {
                    FResult = setTimeout_GetPassword(ref ftpPassword);
                    if (FResult != (int)Enumeration.Success)
                    {
                        return FResult;
                    }

                }
                else if (_panelMeter.FObjController.IsOfflineMode)
                {
                    ftpPassword = resources.GetString("RS_FTPPassword");
                }
                // Success here means the server reports the stamps file as unavailable. If the
                // file is already present, or the server cannot be reached, the upload stops
                // before anything is sent.
                int iCount = CheckFTPFileExistOrNot(ftpURL, resources.GetString("RS_FTPUserName"), ftpPassword, resources.GetString("RS_FTPDirectory"), sPackageFileLst[1]);
                if (iCount != (int)Enumeration.Success)
                {
                    return iCount;
                }

                // Fills meterFWVersion. A read that succeeds but finds no matching line leaves it
                // empty, which is also treated as failure.
                FResult = ReadFirmwareVersionFromFTP(ftpURL, resources.GetString("RS_FTPUserName"), ftpPassword, resources.GetString("RS_FTP_VERSIONFILE"));
                if (meterFWVersion.Equals(string.Empty) || meterFWVersion == "" || FResult != (int)Enumeration.Success)
                {
                    return (int)Enumeration.FWUploadFailure;
                }

                //Checking local FW and meter FW version , both are same or not
                FResult = ValidateFWVersion_BeforeUpgrade();
                if (FResult != (int)Enumeration.Success)
                {
                    return FResult;
                }
                // Holds the result for the latest file. Any file that fails every attempt returns
                // from inside the loop, so true after the loop means every file was uploaded.
                bool IsUploaded = false;
                for (int fileIndex = 0; fileIndex < lstArrayFiles.Count; fileIndex++)
                {
                    isLastRequest = (fileIndex == (lstArrayFiles.Count - 1)) ? true : false;
                    {
                        for (int upLoadRetryCount = 0; upLoadRetryCount < FTPRetryCount; upLoadRetryCount++)
                        {
                            // Each file is uploaded to the server root under its own name. A file
                            // that fails all three attempts sleeps 5 s after each one, including
                            // the last.
                            IsUploaded = UploadFTPFileUsingWebClient(ftpURL, resources.GetString("RS_FTPUserName"), ftpPassword, resources.GetString("RS_FTPDirectory"), lstArrayFiles[fileIndex], isLastRequest);
                            if (IsUploaded) break;
                            Thread.Sleep(5000);
                        }

                        if (!IsUploaded)
                        {
                            // Rolls back by deleting, by name, the files uploaded before the
                            // failing one, ignoring each delete's result. It then removes the
                            // working folder and reports FTPTimeOut whatever the cause was.
                            for (int index = 0; index < fileIndex; index++)
                            {
                                DeleteFTPFile(ftpURL, resources.GetString("RS_FTPUserName"), ftpPassword, resources.GetString("RS_FTPDirectory"), Path.GetFileName(lstArrayFiles[index]));
                            }
                            if (Directory.Exists(firmwareDefaultPath))
                            {
                                Directory.Delete(firmwareDefaultPath, true);
                            }
                            return (int)(Enumeration.FTPTimeOut);
                        }
                    }
                }
                int RetryCount = 3;
                int iRetry = 0;


                if (IsUploaded)
                {
                    // Waits 130 s after the last file before checking the meter again.
                    Thread.Sleep(Convert.ToInt32(130000));

                    if (!_panelMeter.FObjController.IsOfflineMode)
                    {
                        
                        // Up to three attempts, each fetching the password with a 30 s timeout. An
                        // attempt whose password fetch fails moves on to the next one. The first
                        // attempt whose fetch succeeds returns at once with the read or compare
                        // result, skipping the folder delete and the resource delay below.
                        while (iRetry < RetryCount)
                        {
                            iRetry++;
                            // Read the FW Version again after fw upgrade
                            FResult = setTimeout_GetPassword(ref ftpPassword, 30);
                            if (FResult == (int)Enumeration.Success)
                            {
                                FResult = ReadFirmwareVersionFromFTP(ftpURL, resources.GetString("RS_FTPUserName"), ftpPassword, resources.GetString("RS_FTP_VERSIONFILE"));
                                Logger.Log("FirmwareUpgrdeFrame", "Get Password to read fimrware version after fw upgrade has been done, Retry=:" + iRetry.ToString());
                            }
                            else
                            {
                                Logger.Log("FirmwareUpgrdeFrame", "Get Password to read fimrware version after fw upgrade is not done successfullt, Retry:= " + iRetry.ToString());
                                continue;
                            }
                            if (FResult == (int)Enumeration.Success)
                            {
                                FResult = ValidateFWVersion_AfterUpgrade();
                            }
                            return FResult;
                        }
                    }
                    else
                    {
                        // Offline there is no read-back, so a complete upload counts as Success.
                        FResult = (IsUploaded == true) ? (int)Enumeration.Success : (int)Enumeration.Failure;
                    }

                    if (Directory.Exists(firmwareDefaultPath))
                    {
                        Directory.Delete(firmwareDefaultPath, true);
                    }
                    // The delay is read from the resources in milliseconds; a value that is not a
                    // number throws and becomes FWUploadException.
                    System.Threading.Thread.Sleep(Convert.ToInt32(resources.GetString("RS_FirmwareDelayTime")));

                }

            }
            catch (Exception ex)
            {
                // Any unexpected exception, including one thrown from the rollback or the folder
                // delete, ends as FWUploadException.
                FResult = (int)(Enumeration.FWUploadException);
                Logger.Log("FirmwareUpgrdeFrame", "UploadFirmwareZipFiletoFTP :" + ex.Message);

            }
            return FResult;
        }

        /// <summary>
        /// Compares the local firmware version with the meter firmware version before upgrade
        /// </summary>
        /// <returns></returns>
        private int ValidateFWVersion_BeforeUpgrade()
        {
            int FResult = (int)Enumeration.Failure;
            try
            {
                string[] localVersion = localFWVersion.Split('.');
                string[] meterVersion = meterFWVersion.Split('.');

                if (Convert.ToInt32(localVersion[(int)versionScheme.Major]) > Convert.ToInt32(meterVersion[(int)versionScheme.Major]))
                {
                    return (int)(Enumeration.FWCompatibleFailed);
                }
                else if (Convert.ToInt32(localVersion[(int)versionScheme.Minor]) > Convert.ToInt32(meterVersion[(int)versionScheme.Minor]))
                {
                    return (int)(Enumeration.FWMinorReleaseFailed);
                }

                else if (Convert.ToInt32(localVersion[(int)(versionScheme.Revision)]) < Convert.ToInt32(meterVersion[(int)(versionScheme.Revision)]))
                {
                    return (int)(Enumeration.FWRevenueLowerFailed);
                }
                else if (Convert.ToInt32(localVersion[(int)(versionScheme.Revision)]) > Convert.ToInt32(meterVersion[(int)(versionScheme.Revision)]))
                {
                    return (int)Enumeration.Success;
                }
                else if (Convert.ToInt32(localVersion[(int)(versionScheme.Revision)]) == Convert.ToInt32(meterVersion[(int)(versionScheme.Revision)]))
                {
                    if (Convert.ToInt32(localVersion[(int)(versionScheme.Build)]) < Convert.ToInt32(meterVersion[(int)(versionScheme.Build)]))
                    {
                        return (int)Enumeration.FWBuildLowerFailed; ;//release older than meter eeprom
                    }
                    else if (Convert.ToInt32(localVersion[(int)(versionScheme.Build)]) == Convert.ToInt32(meterVersion[(int)(versionScheme.Build)]))
                    {
                        return (int)Enumeration.FWFileSameVersion;
                    }
                }
                return (int)Enumeration.Success;
            }
            catch (Exception ex)
            {
                Logger.Log("FirmwareUpgrdeFrame", "validateFWVersion :" + ex.Message);
            }
            // Reached only when a version has fewer than four parts or a part is not a number; the
            // conversion throws and Failure is returned.
            return FResult;
        }

        /// <summary>
        /// Checks that the meter reports the uploaded firmware version after upgrade
        /// </summary>
        /// <returns></returns>
        private int ValidateFWVersion_AfterUpgrade()
        {
            int FResult = (int)Enumeration.Failure;
            try
            {
                int localFWVersionCompo = Convert.ToInt32(localFWVersion.Replace(".", ""));
                int meterFWVersionCompo = Convert.ToInt32(meterFWVersion.Replace(".", ""));

                Logger.Log("FirmwareUpgrdeFrame", "ValidateFWVersion_AfterUpgrade, New FWVersion= " + localFWVersion + ",Meter FW version=" + meterFWVersion);
                if (localFWVersionCompo == meterFWVersionCompo)
                {
                    FResult = (int)Enumeration.Success;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("FirmwareUpgrdeFrame", "ValidateFWVersion_AfterUpgrade :" + ex.Message);
            }
            return FResult;
        }

        private bool DeleteFTPFile(string ftpURL, string UserName, string Password, string ftpDirectory, string FileName)
        {
            bool DeleteFile = true;
            FtpWebRequest ftpReq = null;
            try
            {
                ftpReq = WebRequest.Create(new Uri(String.Format("ftp://{0}/{1}", ftpURL, FileName))) as FtpWebRequest;
                ftpReq.Credentials = new NetworkCredential(UserName, Password);
                ftpReq.Method = WebRequestMethods.Ftp.DeleteFile;
                FtpWebResponse ftpRsp = (FtpWebResponse)ftpReq.GetResponse();
            }
            catch (WebException webEx)
            {
                FtpWebResponse response = (FtpWebResponse)webEx.Response;
                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return false;
                }
            }
            catch (Exception)
            {

                DeleteFile = false;
            }
            finally
            {
                if (ftpReq != null)
                {
                    ftpReq = null;
                }
            }
            return DeleteFile;
        }

        /// <summary>
        /// Lists the server root one name per line, as ListDirectory returns it. An "unavailable"
        /// response gives an empty list, and other errors return whatever was collected before
        /// them.
        /// </summary>
        public List<string> ShowFTPFileList(string ftpURL, string UserName, string Password, string ftpDirectory)
        {
            FtpWebRequest ftpReq = null;
            List<string> lstFTPFiles = new List<string>();
            try
            {
                ftpReq = WebRequest.Create(new Uri(String.Format("ftp://{0}", ftpURL))) as FtpWebRequest;
                ftpReq.Credentials = new NetworkCredential(UserName, Password);
                ftpReq.Method = WebRequestMethods.Ftp.ListDirectory;
                FtpWebResponse response = (FtpWebResponse)ftpReq.GetResponse();
                StreamReader streamReader = new StreamReader(response.GetResponseStream());

                while (!streamReader.EndOfStream)
                {
                    lstFTPFiles.Add(streamReader.ReadLine());
                }

                streamReader.Close();
                response.Close();
            }
            catch (WebException webEx)
            {
                FtpWebResponse response = (FtpWebResponse)webEx.Response;
                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return lstFTPFiles;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FirmwareUpgrdeFrame", "ShowFTPFileList :" + ex.Message);

            }
            finally
            {
                if (ftpReq != null)
                {
                    ftpReq = null;
                }

            }
            return lstFTPFiles;
        }

        private int ReadFirmwareVersionFromFTP(string ftpURL, string UserName, string Password, string FileName)
        {
            FtpWebRequest ftpReq = null;
            try
            {
                ftpReq = WebRequest.Create(new Uri(String.Format("ftp://{0}/{1}", ftpURL, FileName))) as FtpWebRequest;
                ftpReq.Credentials = new NetworkCredential(UserName, Password);
                ftpReq.Method = WebRequestMethods.Ftp.DownloadFile;
                FtpWebResponse response = (FtpWebResponse)ftpReq.GetResponse();
                String responseInfoString = "";
                int versionIndex = 0;
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    while (!streamReader.EndOfStream)
                    {
                        responseInfoString = streamReader.ReadLine();
                        if (responseInfoString.Contains("proqsystemdependency"))
                        {
                            versionIndex = responseInfoString.IndexOf("-", 0);
                            meterFWVersion = responseInfoString.Substring(versionIndex + 1).Trim();
                            break;
                        }
                    }
                }                
                // If no line matched, meterFWVersion keeps its previous value and Success is still
                // returned; callers treat an empty version as failure.
                response.Close();
            }

            catch (WebException webEx)
            {
                // A connection failure and any non-web exception both map to FTPTimeOut; a missing
                // file maps to FWVersionFileNotPresentFailure.
                if (webEx.Status == WebExceptionStatus.ConnectFailure)
                {
                    return (int)(Enumeration.FTPTimeOut);
                }
                FtpWebResponse response = (FtpWebResponse)webEx.Response;
                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return (int)(Enumeration.FWVersionFileNotPresentFailure);
                }
            }
            catch (Exception)
            {
                return (int)(Enumeration.FTPTimeOut);
            }
            finally
            {
                if (ftpReq != null)
                {
                    ftpReq = null;
                }
            }
            return (int)Enumeration.Success;
        }


        /// <summary>
        /// Uploads the local file to the server root under its own name. An FTP upload through
        /// WebClient returns the response body, which is empty for FTP. So only a non-null,
        /// zero-length result counts as success, and any exception gives false.
        /// </summary>
        private bool UploadFTPFileUsingWebClient(string ftpURL, string UserName, string Password, string ftpDirectory, string FileName, bool isLastRequest = false)
        {
            bool Result = false;
            try
            {
                byte[] bytes;
                using (var client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(UserName, Password);
                    String fileName = Path.GetFileName(FileName);
                    bytes = client.UploadFile(new Uri(String.Format("ftp://{0}/{1}", ftpURL, fileName)), FileName);
                    if (bytes != null && bytes.Length == 0)
                    {
                        Result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Result = false;
                Logger.Log("FirmwareUpgrdeFrame", "UploadFTPFile :" + ex.Message);

            }
            return Result;

        }

        /// <summary>
        /// Completes the asynchronous upload and displays its result
        /// </summary>
        /// <param name="ar"></param>
        private void UploadFiletoFTPCallback(IAsyncResult ar)
        {
            // Runs on the worker thread. EndInvoke returns UploadFile's code. Every dialog update
            // is marshalled to the UI thread through Invoke, which blocks until the update has
            // run.
            FStatusCode = _UploadeFileDelegate.EndInvoke(ar);
            if (FStatusCode == (int)Enumeration.Success)
            {
                // Online success reports the upgrade operation. Offline success reports the
                // download operation, because the meter was not asked to confirm the version.
                if (!_panelMeter.FObjController.IsOfflineMode)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatusWithModalPopup);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { (int)(Enumeration.OperationOtherFirmwareUpgrade) });
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatusWithModalPopup);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { (int)(Enumeration.OperationOtherFirmwareDownload) });
                }
            }
            else
            {
                if (FStatusCode == (int)Enumeration.NotSupportedUserRights)
                {
                    // Mapped before SetFailureStatus runs because that method builds its status
                    // text from FStatusCode.
                    FStatusCode = (int)Enumeration.InsufficientUserRights;
                }

                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)(Enumeration.OperationOtherFirmwareUpgrade) });
            }
            // Resets the FTP timeout and reports the final code to the plug-in status on every
            // outcome, after the dialog has been updated.
            setDefaultTimeOut();
            UpdateProgressStatusPlugIn(FStatusCode);
        }


        /// <summary>
        /// Uses a size request to test whether the file exists. Success means the server said the
        /// file is unavailable. A returned size, or any WebException with another status code,
        /// gives FWFileToUploadExistsFailure. A connection failure or a non-web exception gives
        /// FTPTimeOut.
        /// </summary>
        private int CheckFTPFileExistOrNot(string ftpURL, string UserName, string Password, string ftpDirectory, string FileName)
        {
            FtpWebRequest ftpReq = null;
            try
            {
                ftpReq = WebRequest.Create(new Uri(String.Format("ftp://{0}/{1}", ftpURL, FileName))) as FtpWebRequest;
                ftpReq.Credentials = new NetworkCredential(UserName, Password);
                ftpReq.Method = WebRequestMethods.Ftp.GetFileSize;
                FtpWebResponse ftpRsp = (FtpWebResponse)ftpReq.GetResponse();
                ftpRsp.Close();
            }
            catch (WebException webEx)
            {
                if (webEx.Status == WebExceptionStatus.ConnectFailure)
                {
                    return (int)(Enumeration.FTPTimeOut);
                }
                FtpWebResponse response = (FtpWebResponse)webEx.Response;
                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return (int)(Enumeration.Success);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("CheckFTPFileExistOrNot Error = ", ex.Message);
                return (int)(Enumeration.FTPTimeOut);
            }
            finally
            {
                if (ftpReq != null)
                {
                    ftpReq = null;
                }
            }
            return (int)(Enumeration.FWFileToUploadExistsFailure);
        }

        private int ReadFirmwareVersionFromLocalZipFile(string filePath)
        {
            int FResult = (int)Enumeration.Success;
            string fileName = string.Empty;
            try
            {
                fileName = filePath.TrimEnd(new char[] { '\\' }) + "\\" + sPackageFileLst[0];
                if (!File.Exists(fileName))
                {
                    return (int)(Enumeration.FWFileNotZipFormat);
                }
                String responseInfoString = "";
                int versionIndex = 0;
                using (StreamReader streamReader = new StreamReader(fileName))
                {
                    while (!streamReader.EndOfStream)
                    {
                        responseInfoString = streamReader.ReadLine();
                        if (responseInfoString.Contains("Package: proqsystemdependency"))
                        {
                            // If the marker is the last line, this returns null, and the Contains
                            // call below throws and becomes FWUploadException.
                            responseInfoString = streamReader.ReadLine();
                            if (responseInfoString.Contains("Version"))
                            {
                                versionIndex = responseInfoString.IndexOf(":", 0);
                            }
                            // When the line has no "Version", versionIndex stays 0 and everything
                            // after that line's first character is taken. If the marker is never
                            // found, localFWVersion is left unchanged.
                            localFWVersion = responseInfoString.Substring(versionIndex + 1).Trim();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FResult = (int)(Enumeration.FWUploadException);
                Logger.Log("FirmwareUpgrdeFrame", "ReadFirmwareVersionFromLocalZipFile :" + ex.Message);
            }
            return FResult;
        }

        /// <summary>
        /// Display Failure Status
        /// </summary>
        /// <param name="Opncode"></param>
        public void SetFailureStatus(int Opncode)
        {
            string operationLabel = "";
            string statusLabel = "";
            string resultLabel = "";
            // The operation and result texts come from the operation code, while the status text
            // below is replaced with the one for FStatusCode. The method does not show the dialog:
            // callers either show frmStatus themselves or fill the progress dialog already open.
            OperationTypeDescription.SetUpFailure(Opncode, ref operationLabel, ref statusLabel, ref resultLabel);
            //Set Operation message
            frmStatus.SetOperationMessage(operationLabel);
            //Set Status Message
            statusLabel = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(statusLabel);
            //Set Result Message
            frmStatus.SetResultMessage(resultLabel);
            // Disables the busy picture and enables OK, so the user can close the dialog.
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Delegate methods to Display Execution Status
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetUpProgress(int OpnCode)
        {
            string operationLabel = "";
            string statusLabel = "";
            string resultLabel = "";
            // A new dialog is created for each upload. This is the instance the callback later
            // fills, and ShowDialog blocks the caller until the user closes it.
            frmStatus = new Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref operationLabel, ref statusLabel, ref resultLabel);
            //Set Operation message
            frmStatus.SetOperationMessage(operationLabel);
            //Set Status Message
            frmStatus.SetStatusMessage(statusLabel);
            //Set Result Message
            frmStatus.SetResultMessage(resultLabel);

            frmStatus.ShowDialog();

        }

        /// <summary>
        ///  Dislay Success Status
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetSuccessStatus(int OpnCode)
        {
            string operationLabel = "";
            string statusLabel = "";
            string resultLabel = "";
            // Differs from SetSuccessStatusWithModalPopup by setting DialogResult to OK, which
            // closes a modal dialog, and by never adding the meter version.
            OperationTypeDescription.SetUpSuccess(OpnCode, ref operationLabel, ref statusLabel, ref resultLabel);
            //Set Operation message
            frmStatus.SetOperationMessage(operationLabel);
            //Set Status Message
            frmStatus.SetStatusMessage(statusLabel);
            //Set Result Message
            frmStatus.SetResultMessage(resultLabel);

            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Delegate methods to Display Execution Status
        /// </summary>
        /// <param name="OpnCode"></param>
        public void SetSuccessStatusWithModalPopup(int OpnCode)
        {
            string operationLabel = "";
            string statusLabel = "";
            string resultLabel = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref operationLabel, ref statusLabel, ref resultLabel);
            //Set Operation message
            frmStatus.SetOperationMessage(operationLabel);
            //Set Status Message
            frmStatus.SetStatusMessage(statusLabel);
            //Set Result Message
            if (!_panelMeter.FObjController.IsOfflineMode)
            {
                // Online, meterFWVersion holds the version read back after the upgrade, so it
                // prefixes the result text. The dialog stays open until the user presses OK.
                frmStatus.SetResultMessage((meterFWVersion + " " + resultLabel));

            }
            else
            {
                frmStatus.SetResultMessage((resultLabel));

            }
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }
        /// <summary>
        /// Comms Busy State
        /// </summary>
        /// <param name="Opncode"></param>
        public void CommsBusyState(int Opncode)
        {
            string operationLabel = "";
            string statusLabel = "";
            string resultLabel = "";
            // Uses a new dialog whose status text always comes from CommsBusyState, whatever
            // FStatusCode holds, and shows it modally.
            frmStatus = new Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref operationLabel, ref statusLabel, ref resultLabel);
            //Set Operation message
            frmStatus.SetOperationMessage(operationLabel);
            //Set Status Message
            statusLabel = StatusMessageDescription.GetStatusMessages((int)Enumeration.CommsBusyState);
            frmStatus.SetStatusMessage(statusLabel);
            //Set Result Message
            frmStatus.SetResultMessage(resultLabel);

            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Set FW Upgrade Message 
        /// </summary>
        /// <param name="Aflag"></param>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                // Fading is turned off so the message stays visible. The true branch only sets
                // red, and the caller writes the error text afterwards.
                this.FdgLblErrorMsg.FadingEnabled = false;
                if (Aflag)
                {
                    this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.Green;
                    this.FdgLblErrorMsg.Text = resources.GetString("RS_FWUpgrade_Information");
                }

            }
            catch (Exception ex)
            {

                Logger.Log("FirmwareUpgrdeFrame", "SetStatusMessage :-" + ex.Message);

            }
        }
        private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, control keys such as Backspace, Tab and '.'; every other key is
            // marked handled and never reaches the text box.
            if ((!Char.IsDigit(e.KeyChar)) && (!Char.IsControl(e.KeyChar)))
            {
                if (e.KeyChar != '\t')
                {
                    if (!e.KeyChar.ToString().Equals("."))
                        e.Handled = true;

                }

            }
        }

        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-validates on every edit, showing the information text while the address is
                // valid and the message for the result code while it is not.
                int Result = ConfigurationUtility.ValidateIPAddress(txtIPAddress.Text, false);
                if (Result == (int)Enumeration.Success)
                {
                    this.SetStatusMessage(false);
                }
                else
                {
                    this.SetStatusMessage(true);
                    this.FdgLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(Result);
                }

            }
            catch (Exception ex)
            {

                Logger.Log("FirmwareUpgrdeFrame", "txtIPAddress_TextChanged :" + ex.Message);
            }


        }

        private void txtIPAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int Result = ConfigurationUtility.ValidateIPAddress(txtIPAddress.Text, false);
                if (Result != (int)Enumeration.Success)
                {
                    // Cancelling keeps focus in the text box until the address is valid. btnHelp
                    // has CausesValidation off, so help still works in that state.
                    e.Cancel = true;

                }

            }
            catch (Exception ex)
            {

                Logger.Log("FirmwareUpgrdeFrame", "txtIPAddress_TextChanged :" + ex.Message);
            }
        }
        #endregion

        ///<summary>
        /// Initialises the IP address field and the status message when the frame is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareUpgrdeFrame_Load(object sender, EventArgs e)
        {
            try
            {                
                    // The address can be edited only offline; online it is always taken from the
                    // meter's communication settings.
                    txtIPAddress.Enabled = _panelMeter.FObjController.IsOfflineMode ? true : false;
                    txtIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
                    this.SetStatusMessage(false);
            }
            catch (Exception ex)
            {
                Logger.Log("FirmwareUpgrdeFrame", "ConfigurationNameFrame_Load - On Exe: " + ex.Message);

            }
        }

        /// <summary>
        /// Displays Meter Status and Operation Status
        /// when the Firmware Upgrade Frame is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareUpgrdeFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                BaseListboxFrame.HelpContextID = 139.ToString();
                // Clear the Meter Status cell in the Meter Operation Grid on the main form.
                this.UpdateProgressStatusPlugIn(-1);
                // Reloads the address each time the frame is shown, replacing any text typed
                // earlier.
                txtIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
                // Updates the meter status detail pane from the current configuration data,
                // passing the firmware-upgrade information text.
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("RS_FWUpgrade_Information")));
            }
          

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }

        #region"Delegates"
        /// <summary>
        /// Matches UploadFile's signature so it can run through BeginInvoke and EndInvoke.
        /// </summary>
        delegate int UploadeFileDelegate();

        // Delegate method to display the progress to user
        private delegate void UpdateProgressForm(int OpnCode);
        #endregion
    }
}
