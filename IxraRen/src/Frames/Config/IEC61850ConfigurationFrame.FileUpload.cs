/*
 * Validates a file the user browsed to and sends it to an IED over FTP. The file is either a
 * password-protected ZIP firmware package, unpacked into a working folder, or a CID (SCL XML) file
 * checked for structure, name lengths and report settings. Each step returns an integer status
 * code instead of throwing: 0 is success, and the other codes are listed in
 * ValidateBeforeUploadingFile. An upload pings the host, probes the server with a file-size
 * request, sends each file with up to three tries and then deletes the local working folder; a
 * failed firmware upload also deletes from the server the files already sent. The list-view
 * handlers let the user edit rows whose text contains ".D" and write the new value into both the
 * node tree and the xdoc document that ValidateCIDFile loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Linq;
using System.IO;
using System.Threading;
using System.Security.Cryptography;
using System.Net;
using System.Net.NetworkInformation;
using BrightIdeasSoftware;
using ICSharpCode.SharpZipLib.Zip;
using JalnoDor;
using CyvoVex;
using SEMDLMSReading;
using ObteVan;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class IEC61850ConfigurationFrame : JalnoDor.BaseConfigFrame
    {
        private int ValidateBeforeUploadingFile()
        {
            // Stays 0 when the extension is neither .zip nor .cid, and for a ZIP whose package
            // files all exist after extraction.
            int retValue = 0;
            string aDefaultFilePath;

            try
            {
                aDefaultFilePath = string.Empty;

                retValue = 0;
                
                //0 : Input is good
                //51 : Browse cancelled
                //52 : Package validation failed
                //53 : Package uploading failed
                //54 : Empty file
                //55 : IP Adress is empty
                //56 : Connection established, sent file not found
                //57 : Not a valid cid- file
                // 58: Connection cannot be established
                //59: IED name size exceed error
                //60: Config revision length exceed error
                //61: Config revision character validation failed
                //62: Config revision number validation failed
                //63: Dataset Name Size exceed error
                //64: Dataset Name length exceed error
                //65: Report Id length exceed error
                //66: Intgrpd invalid error
                //67: Confrev Empty error 
                //68: LDinst exceed maximum length error 
                //69: LDDataset exceed maximum length error
                //70: IED name invalid error
                //71: user aborted the transfer
                //72: ping failed
                
                // Validate Input

                if (string.IsNullOrEmpty(txtBxIEDIPAddress.Text))
                {
                    // Checks run in order and the first failure decides the code, so an empty IP
                    // address gives 55 even when no file was browsed.
                    return 55;
                }
                if (string.IsNullOrEmpty(strBrowseFilePath))
                {
                    return 54;
                }
                // The extension is compared after ToUpper, so "pkg.Zip" and "pkg.ZIP" both take
                // the ZIP branch.
                string ext = System.IO.Path.GetExtension(strBrowseFilePath);
                if (ext.ToUpper().Equals(".ZIP"))
                {
                    // The working folder is wiped and recreated on each validation, so files left
                    // by an earlier package cannot satisfy the existence check below.
                    aDefaultFilePath = ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath;

                    if (Directory.Exists(aDefaultFilePath))
                    {
                        Directory.Delete(aDefaultFilePath, true);
                    }
                    Directory.CreateDirectory(aDefaultFilePath);

                    // A ZIP without password protection is rejected with 52 before anything is
                    // extracted.
                    if (IsPasswordProtectedZipFile(strBrowseFilePath) == false)
                    {
                        return 52;
                    }

                    Thread.Sleep(500);
                    // Extraction uses the fixed resource password; if extraction fails, the result
                    // is also 52.
                    if (UnZipFiles(strBrowseFilePath, aDefaultFilePath, ResourceFile.Rx_IEC61850.RS_DefaultZipPassword, false) == false)
                    {
                        return 52;
                    }

                    // Every name in sPackageFileLst must exist directly under the working folder.
                    // Trimming the trailing backslash and then adding one gives a single separator
                    // either way: "C:\W\" or "C:\W" plus "a.bin" both give "C:\W\a.bin".
                    for (int i = 0; i < sPackageFileLst.Length; i++)
                    {
                        if (File.Exists(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath.TrimEnd('\\') + "\\" + sPackageFileLst[i]) == false)
                        {
                            return 52;                        
                        }
                    }
                }
                else if (ext.ToUpper().Equals(".CID"))
                {
                    // The CID result is passed straight through: 0 or one of 57, 59, 60, 63 to 67.
                    return ValidateCIDFile(strBrowseFilePath);
                }
            }
            catch (Exception error)
            {
                // Any exception in the folder or ZIP steps, such as a folder that cannot be
                // deleted, is reported as 53 and logged under the "UploadFile" label.
                retValue = 53;
                Logger.Log("IEC61850ConfigurationFrame", "UploadFile :" + error.Message);
            }
            finally
            {
            }
            return retValue;
        }

        private string GetDefaultFilePath()
        {
            // On an exception the empty string is returned, and callers then work relative to the
            // current directory.
            string aDefaultFilePath = string.Empty;
            try
            {
                //Get Default Decrypt File Path
                if (JalnoDor.BaseListboxFrame.BaseProductCode != 12)
                {
                    aDefaultFilePath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "My Entity\\Config View\\IEC61850\\Firmware\\");
                }
                else
                {
                    aDefaultFilePath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\ConfigView\\IEC61850\\Firmware\\");
                }
            }
            catch (Exception error)
            {
                Logger.Log("IEC61850ConfigurationFrame", "GetDefaultFilePath :" + error.Message);
            }
            return aDefaultFilePath;
        }

        private int UploadFile()
        {
            // Extensions other than .zip and .cid upload nothing and return 0.
            int retValue = 0;
            try
            {
                string aDefaultFilePath = string.Empty;
                string ext = System.IO.Path.GetExtension(strBrowseFilePath);
                if (ext.ToUpper().Equals(".ZIP"))
                {
                    retValue = UploadFirmwareZipFiletoFTP();
                }
                else if (ext.ToUpper().Equals(".CID"))
                {
                    // The CID working folder comes from GetDefaultFilePath and is cleared first,
                    // so after the copy it holds exactly the one file that UploadSCLFiletoFTP
                    // sends.
                    aDefaultFilePath = GetDefaultFilePath();

                    if (Directory.Exists(aDefaultFilePath))
                    {
                        Directory.Delete(aDefaultFilePath, true);
                    }
                    //Create Default Decrypt File Directory
                    Directory.CreateDirectory(aDefaultFilePath);

                    FileInfo aTemp = new FileInfo(strBrowseFilePath);
                    // The browsed file is renamed to RS_NewSCLFileName plus its lower-cased
                    // extension, so "Station.CID" becomes "<folder><RS_NewSCLFileName>.cid".
                    aTemp.CopyTo(string.Format("{0}{1}{2}", aDefaultFilePath, ResourceFile.Rx_IEC61850.RS_NewSCLFileName, aTemp.Extension.ToLower()), true);
                    retValue = UploadSCLFiletoFTP();
                }
            }
            catch (Exception error)
            {
                // Exceptions from the folder work, the copy, or the upload helpers (for example a
                // non-numeric delay resource) become 53.
                retValue = 53;
                Logger.Log("IEC61850ConfigurationFrame", "UploadFile :" + error.Message);
            }
            finally
            {

            }
            return retValue;
        }

        private void UploadFiletoFTPCallback(IAsyncResult ar)
        {
            // EndInvoke returns the int status of the asynchronous upload. The callback runs off
            // the UI thread, so the status form is updated through Invoke. setDefaultTimeOut runs
            // after both success and failure.
            FStatusCode = _UploadeFileDelegate.EndInvoke(ar);
            if (FStatusCode == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatusWithModalPopup);
                Invoke(UpdateProgressFormDelegate, 50);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                Invoke(UpdateProgressFormDelegate, 50);
            }
            setDefaultTimeOut();
        }

        private int UploadSCLFiletoFTP()
        {
            int retvalue = -1;
            string stPassword = string.Empty;
            // The target address is read from the loaded configuration data, not from
            // txtBxIEDIPAddress.
            string stIEDIPAddress = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEDIPAddress;

            List<string> sFileLst = Directory.GetFiles(GetDefaultFilePath()).ToList();
            // An empty working folder yields 54 before any network access.
            if (sFileLst.Count <= 0)
            {
                return 54;
            }

            stPassword = ResourceFile.Rx_IEC61850.RS_FTPPassword;
            // For DLMSMeterType 4 the password comes from setTimeout_GetPassword, and a non-zero
            // code from it is returned unchanged; other meter types use the resource password.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                retvalue = setTimeout_GetPassword(ref stPassword);
                if (retvalue != 0) return retvalue;
            }

            //Check Connection
            retvalue = CheckFTPFileExistOrNot(
                    stIEDIPAddress,
                    ResourceFile.Rx_IEC61850.RS_FTPUserName,
                    stPassword,
                    ResourceFile.Rx_IEC61850.RS_FTPDirectory,
                    Path.GetFileName(sFileLst[0]));

            // CheckFTPFileExistOrNot returns 0 only when the server reports the first file as
            // unavailable. A file already on the server gives 56, and an unreachable host gives 58
            // or 72; any non-zero code stops the upload.
            if (retvalue != 0)
            {
                return retvalue;
            }

            bool ret = false;
            for (int i = 0; i < sFileLst.Count; i++)
            {
                // Each file gets up to three tries with a 5 s pause after every failed try,
                // including the third, so a file that never uploads costs about 15 s of sleeping.
                for (int j = 0; j < 3; j++)
                {
                    ret = UploadFTPFileUsingWebClient(
                        stIEDIPAddress,
                        ResourceFile.Rx_IEC61850.RS_FTPUserName,
                        stPassword,
                        ResourceFile.Rx_IEC61850.RS_FTPDirectory,
                        sFileLst[i],
                        true);
                    if (ret) break;
                    System.Threading.Thread.Sleep(5000);
                }
                // On a failed file the local folder is deleted and 58 is returned; files already
                // sent stay on the server.
                if (ret == false)
                {
                    if (Directory.Exists(GetDefaultFilePath()))
                    {
                        Directory.Delete(GetDefaultFilePath(), true);
                    }
                    return 58;
                }
            }

            if (ret)
            {
                if (Directory.Exists(GetDefaultFilePath()))
                {
                    Directory.Delete(GetDefaultFilePath(), true);
                }
                //Delay Operation for file transferring to device, Device not reset immediately after uploading scl file
                System.Threading.Thread.Sleep(Convert.ToInt32(ResourceFile.Rx_IEC61850.RS_SCLDelayTime));
            }

            // true maps to 0 and false to 1. Every failure returns earlier, so at this point the
            // result is 0.
            retvalue = Convert.ToInt32(!ret);
            return retvalue;
        }

        private int UploadFirmwareZipFiletoFTP()
        {
            int retvalue = -1;
            bool isLastFile = false;

            string stIEDIPAddress = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEDIPAddress;
            // The files come from the extraction folder that ValidateBeforeUploadingFile filled,
            // so validation has to run first or the folder may be missing or stale.
            List<string> sFileLst = Directory.GetFiles(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath).ToList();
            if (sFileLst.Count <= 0)
            {
                return 54;
            }

            //Arrange the Files
            for (int i = 0; i < sPackageFileLst.Length; i++)
            {
                // Removing and then re-appending the package files moves them to the end in
                // sPackageFileLst order. For example, {x, a, b} with package list [b, a] becomes
                // [x, b, a]. Remove on a path not in the list has no effect.
                sFileLst.Remove(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath.TrimEnd('\\') + "\\" + sPackageFileLst[i]);
            }

            for (int i = 0; i < sPackageFileLst.Length; i++)
            {
                sFileLst.Add(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath.TrimEnd('\\') + "\\" + sPackageFileLst[i]);
            }

            string stPassword = ResourceFile.Rx_IEC61850.RS_FTPPassword;
            // The password is chosen the same way as for the SCL upload.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                retvalue = setTimeout_GetPassword(ref stPassword);
                if (retvalue != 0) return retvalue;
            }

            //Check Connection
            retvalue = CheckFTPFileExistOrNot(
                    stIEDIPAddress,
                    ResourceFile.Rx_IEC61850.RS_FTPUserName,
                    stPassword,
                    ResourceFile.Rx_IEC61850.RS_FTPDirectory,
                    sPackageFileLst[1]);

            // The probe checks the second package name, so sPackageFileLst needs at least two
            // entries. Any non-zero result aborts before the first upload.
            if (retvalue != 0)
            {
                return retvalue;
            }


            bool ret = false;
            for (int i = 0; i < sFileLst.Count; i++)
            {
                isLastFile = i == sFileLst.Count - 1 ? true : false;
                // The retry pattern is the same as for the SCL upload: up to three tries with a 5
                // s pause after each failure.
                for (int j = 0; j < 3; j++)
                {
                    ret = UploadFTPFileUsingWebClient(
                                stIEDIPAddress,
                                ResourceFile.Rx_IEC61850.RS_FTPUserName,
                                stPassword,
                                ResourceFile.Rx_IEC61850.RS_FTPDirectory,
                                sFileLst[i],
                                isLastFile);
                    if (ret) break;
                    System.Threading.Thread.Sleep(5000);
                }
                if (ret == false)
                {
                    // Rollback deletes, by file name, only the files at indexes 0 to i-1 that were
                    // sent before the failing file i. Results of DeleteFTPFile are ignored.
                    for (int j = 0; j < i; j++)
                    {
                        DeleteFTPFile(
                          stIEDIPAddress,
                          ResourceFile.Rx_IEC61850.RS_FTPUserName,
                          stPassword,
                          ResourceFile.Rx_IEC61850.RS_FTPDirectory,
                          Path.GetFileName(sFileLst[j]));
                    }
                    if (Directory.Exists(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath))
                    {
                        Directory.Delete(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath, true);
                    }
                    return 58;
                }
            }

            if (ret)
            {
                // After all files are sent, the server root listing is read. The extraction folder
                // is then removed, and the call blocks for RS_FirmwareDelayTime milliseconds.
                List<string> sListFiles = ShowFTPFileList(
                   stIEDIPAddress,
                    ResourceFile.Rx_IEC61850.RS_FTPUserName,
                    stPassword,
                    ResourceFile.Rx_IEC61850.RS_FTPDirectory);

                if (Directory.Exists(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath))
                {
                    Directory.Delete(ResourceFile.Rx_IEC61850.RS_FirmwareFileDefaultPath, true);
                }

                //Delay Operation for file transferring to device, Device not reset immediately after uploading firmware files
                System.Threading.Thread.Sleep(Convert.ToInt32(ResourceFile.Rx_IEC61850.RS_FirmwareDelayTime));
            }

            // As in the SCL path, this is reached only with ret true, so the result is 0.
            retvalue = Convert.ToInt32(!ret);
            return retvalue;
        }

        private int ValidateCIDFile(string aFileName)
        {


            try
            {

                // The document is kept in the xdoc field, which the cell-edit handler later
                // changes, so a later validation replaces it.
                xdoc = XDocument.Load(aFileName);

                // Elements are matched by local name in any namespace, and exactly one SCL, one
                // IED and one LDevice must exist anywhere in the document; zero or several give
                // 57.
                IEnumerable<XElement> elements = xdoc.Descendants().Where(p => p.Name.LocalName == "SCL");
                if (elements == null || elements.Count() == 0 || elements.Count() > 1)
                {
                    return 57;
                }

                elements = xdoc.Descendants().Where(p => p.Name.LocalName == "IED");
                if (elements == null || elements.Count() == 0 || elements.Count() > 1)
                {
                    return 57;
                }

                elements = xdoc.Descendants().Where(p => p.Name.LocalName == "LDevice");
                if (elements == null || elements.Count() == 0 || elements.Count() > 1)
                {
                    return 57;
                }

                //Find the value of the configRev attribute
                IEnumerable<IEnumerable<XElement>> El1 =
                    xdoc.Descendants().Where(p => p.Name.LocalName == "DAI")
                    .Where(p => p.Attribute("name").Value.Equals("configRev"))
                    .Select(p => p.Elements());

                // configRev is checked only when exactly one DAI is named "configRev" and it has
                // exactly one child element. An empty value passes. A value longer than
                // RS_ConfigRevMaxLength, or one that is not alphanumeric, gives 60. A DAI without
                // a name attribute throws in the query and ends as 57.
                if (El1 != null)
                {
                    if (El1.Count() == 1)
                    {
                        if (El1.ElementAt(0) != null)
                        {
                            if (El1.ElementAt(0).Count() == 1)
                            {
                                if (El1.ElementAt(0).ElementAt(0) != null)
                                {
                                    string strConfigRevValue = El1.ElementAt(0).ElementAt(0).Value;
                                    if (!string.IsNullOrEmpty(strConfigRevValue))
                                    {
                                        if ((strConfigRevValue.Length > Convert.ToInt32(ResourceFile.Rx_IEC61850.RS_ConfigRevMaxLength))
                                               || (CommonLibrary.IsAlphaNumericValue(strConfigRevValue) == false))
                                        {
                                            return 60;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // This pass uses the root's namespace and only IED elements that are direct
                // children of the root.
                XNamespace ns = xdoc.Root.Name.Namespace;
                foreach (XElement ied in xdoc.Root.Elements(ns + "IED"))
                {
                    foreach (XElement ld in ied.Descendants(ns + "LDevice"))
                    {
                        // A missing inst attribute throws and is caught as 57; an empty or
                        // non-alphanumeric inst also gives 57.
                        string stLDValue = ld.Attribute("inst").Value;
                        if (string.IsNullOrEmpty(stLDValue) || !CommonLibrary.IsAlphaNumericValue(stLDValue))
                        {
                            return 57;
                        }

                        string stIEDValue = ied.Attribute("name").Value;
                        if (string.IsNullOrEmpty(stIEDValue))
                        {
                            return 59;
                        }

                        // The IED name and inst are measured together. For example, "IED1" (4)
                        // plus "LD0" (3) gives 7, which is compared with RS_IEDNameMaxLength. The
                        // IED checks repeat for each LDevice.
                        if ((stIEDValue.Length + stLDValue.Length) > Convert.ToInt32(ResourceFile.Rx_IEC61850.RS_IEDNameMaxLength))
                        {
                            return 59;
                        }
                        if (CommonLibrary.IsAlphaNumericValue(stIEDValue) == false)
                        {
                            return 59;
                        }

                        //Validation **
                        IEnumerable<XElement> LnNodeLst = ld.Elements().Where(el => el.Name.LocalName.StartsWith("LN")).ToList();
                        // The logical nodes are the direct LDevice children whose local name
                        // starts with "LN", which covers both LN0 and LN.
                        foreach (XElement ln in LnNodeLst)
                        {
                            //Validate <DataSet> tags
                            foreach (XElement dataset in ln.Elements(ns + "DataSet"))
                            {
                                // A DataSet without a name attribute throws and becomes 57. An
                                // empty, non-alphanumeric or too-long name gives 63.
                                string stValue = dataset.Attribute("name").Value;
                                if (string.IsNullOrEmpty(stValue) || !CommonLibrary.IsAlphaNumericValue(stValue) ||
                                   (stValue.Length > Convert.ToInt32(ResourceFile.Rx_IEC61850.RS_DataSetNameMaxLength)))
                                {
                                    return 63;
                                }
                            }

                            //Validate <ReportControl> tags
                            foreach (XElement reportcontrol in ln.Elements(ns + "ReportControl"))
                            {
                                XAttribute aTemp;
                                string stValue;
                                aTemp = reportcontrol.Attribute("name");
                                // A missing ReportControl name is treated as empty and so gives
                                // 64.
                                stValue = (aTemp != null ? aTemp.Value : "");
                                if (string.IsNullOrEmpty(stValue) || !CommonLibrary.IsAlphaNumericValue(stValue)
                                    || (stValue.Length > Convert.ToInt32(ResourceFile.Rx_IEC61850.RS_ReportNameMaxLength))
                                   )
                                {
                                    return 64;
                                }
                                aTemp = reportcontrol.Attribute("rptID");
                                stValue = (aTemp != null ? aTemp.Value : "");
                                // rptID is optional; it is checked for characters and length only
                                // when present.
                                if (!string.IsNullOrEmpty(stValue))
                                {
                                    if (!CommonLibrary.IsAlphaNumericValue(stValue)
                                    || stValue.Length > Convert.ToInt32(ResourceFile.Rx_IEC61850.RS_ReportIDMaxLength))
                                    {
                                        return 65;
                                    }
                                }
                                //added for 3.0.10.1 CMs Reporting,rptID not required.
                                aTemp = reportcontrol.Attribute("intgPd");
                                stValue = (aTemp != null ? aTemp.Value : "");
                                // intgPd is required and must lie in the unsigned 32-bit range 0
                                // to 4294967295, so "4294967296" gives 66. A value too large even
                                // for UInt64 throws in Convert and ends as 57.
                                if (string.IsNullOrEmpty(stValue) || !CommonLibrary.IsNumericValue(stValue) || (Convert.ToUInt64(stValue) < 0) || (Convert.ToUInt64(stValue) > 4294967295ul))
                                {
                                    return 66;
                                }
                                aTemp = reportcontrol.Attribute("confRev");
                                stValue = (aTemp != null ? aTemp.Value : "");
                                // confRev must be between 1 and 4294967295, so "0" or a missing
                                // attribute gives 67.
                                if (string.IsNullOrEmpty(stValue) || !CommonLibrary.IsNumericValue(stValue) || (Convert.ToUInt64(stValue) < 1) || (Convert.ToUInt64(stValue) > 4294967295ul))
                                {
                                    return 67;
                                }
                            }
                        }


                    }
                }
                // The edition is set only after every check passes. Both revision and version on
                // the root give 2, neither gives 1, and exactly one of them leaves 0.
                _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEC61850Edition = 0;
                if (xdoc.Root.Attribute("revision") != null && xdoc.Root.Attribute("version") != null)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEC61850Edition = 2;
                }
                else if (xdoc.Root.Attribute("revision") == null && xdoc.Root.Attribute("version") == null)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEC61850Edition = 1;
                }

            }
            catch (Exception)
            {
                return 57;
            }

            return 0;//Success
        }
        private bool UploadFTPFile(
         string ftpURL,
         string UserName,
         string Password,
         string ftpDirectory,
         string FileName,
         bool isLastRequest = false)
        {
            bool ret = true;
            FtpWebRequest FTP = null;
            try
            {
                string NewFileName = Path.GetFileName(FileName);
                // Only the file-name part of FileName is used, so the file lands at the server
                // root of ftpURL.
                FTP = WebRequest.Create(new Uri(string.Format("ftp://{0}/{1}", ftpURL, NewFileName))) as FtpWebRequest;
                FTP.Method = WebRequestMethods.Ftp.UploadFile;
                FTP.UseBinary = true;
                FTP.UsePassive = true;
                FTP.KeepAlive = true;
                FTP.Credentials = new NetworkCredential(UserName, Password);
                FTP.ConnectionGroupName = "group";

                using (FileStream fs = File.OpenRead(FileName))
                {

                    // The whole file is read into memory before the request stream is opened.
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();

                    Stream requestStream = FTP.GetRequestStream();
                    requestStream.Write(buffer, 0, buffer.Length);
                    requestStream.Flush();
                    requestStream.Close();
                    FtpWebResponse response = (FtpWebResponse)FTP.GetResponse();
                    // Success requires the server's final reply to be ClosingData (226); any other
                    // status returns false.
                    if (response.StatusCode != FtpStatusCode.ClosingData)
                    {
                        ret = false;
                    }
                    response.Close();
                }
            }
            catch (Exception error)
            {
                ret = false;
                Logger.Log("IEC61850ConfigurationFrame", "UploadFTPFile :" + error.Message);
            }
            finally
            {
                if (FTP != null)
                {
                    FTP = null;
                }
            }


            return ret;

        }
        private bool UploadFTPFileUsingWebClient(
         string ftpURL,
         string UserName,
         string Password,
         string ftpDirectory,
         string FileName,
         bool isLastRequest = false)
        {
            bool ret = false;

            try
            {
                byte[] response;

                using (WebClient client = new WebClient())
                {
                    client.Credentials = new NetworkCredential(UserName, Password);
                    string NewFileName = Path.GetFileName(FileName);
                    // The file name is taken from the local path, and the upload goes to the
                    // server root, as in UploadFTPFile.
                    response = client.UploadFile(new Uri(string.Format("ftp://{0}/{1}", ftpURL, NewFileName)), FileName);

                    // Only a non-null, empty response counts as success; exceptions are logged
                    // under the "UploadFTPFile" label and give false.
                    if (response != null && response.Length == 0)  // 0 indicates no exception
                    {
                        ret = true;
                    }
                }

            }
            catch (Exception error)
            {
                ret = false;
                Logger.Log("IEC61850ConfigurationFrame", "UploadFTPFile :" + error.Message);
            }
            return ret;

        }
        private bool DeleteFTPFile(
       string ftpURL,
       string UserName,
       string Password,
       string ftpDirectory,
       string FileName)
        {


            bool ret = true;
            FtpWebRequest FTP = null;
            try
            {
                FTP = WebRequest.Create(new Uri(string.Format("ftp://{0}/{1}", ftpURL, FileName))) as FtpWebRequest;
                FTP.Credentials = new NetworkCredential(UserName, Password);
                FTP.Method = WebRequestMethods.Ftp.DeleteFile;
                // A completed DELE request leaves the result true.
                FtpWebResponse response = (FtpWebResponse)FTP.GetResponse();
            }
            catch (WebException error)
            {
                // A 550 reply (file unavailable) returns false. Other WebException replies leave
                // the result true, and any non-web exception gives false.
                if (((FtpWebResponse)error.Response).StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            finally
            {
                if (FTP != null)
                {
                    FTP = null;
                }

            }
            return ret;
        }
        private int CheckFTPFileExistOrNot(
          string ftpURL,
         string UserName,
         string Password,
         string ftpDirectory,
        string FileName)
        {

            FtpWebRequest FTP = null;
            try
            {
                // The ping comes first, so a host that does not answer ping gives 72 even if its
                // FTP port is open.
                if (PingHost(ftpURL) == false)
                {
                    return 72;
                }
                FTP = WebRequest.Create(new Uri(string.Format("ftp://{0}/{1}", ftpURL, FileName))) as FtpWebRequest;
                FTP.Credentials = new NetworkCredential(UserName, Password);
                // SIZE is used as an existence probe: a successful reply means the file exists and
                // falls through to 56.
                FTP.Method = WebRequestMethods.Ftp.GetFileSize;
                FtpWebResponse response = (FtpWebResponse)FTP.GetResponse();

                response.Close();

            }

            catch (WebException error)
            {
                // A refused or failed connection gives 58. A 550 reply means the server is
                // reachable and the file is absent, which is the 0 the uploads need. Any other
                // server reply, such as a rejected login, ends at 56.
                if (error.Status == WebExceptionStatus.ConnectFailure)
                {
                    return 58;
                }

                if (((FtpWebResponse)error.Response).StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                // Non-web exceptions, including anything PingHost lets through, give 58.
                return 58;
            }
            finally
            {
                if (FTP != null)
                {
                    FTP = null;
                }
            }
            return 56;
        }
       
        private bool PingHost(string nameOrAddress)
        {
            bool pingable = false;
            Ping pinger = new Ping();
            try
            {
                // Only PingException is swallowed as false; other exceptions propagate to the
                // caller.
                PingReply reply = pinger.Send(nameOrAddress);
                pingable = reply.Status == IPStatus.Success;
            }
            catch (PingException)
            {
                // Discard PingExceptions and return false;
            }
            return pingable;
        }
        public List<string> ShowFTPFileList(string ftpURL, string UserName, string Password, string ftpDirectory)
        {
            FtpWebRequest request = null;
            List<string> rtData = new List<string>();
            try
            {
                // The listing is of the server root; ftpDirectory is not part of the URL.
                request = (WebRequest.Create(new Uri(string.Format("ftp://{0}", ftpURL))) as FtpWebRequest);
                request.Credentials = new NetworkCredential(UserName, Password);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                StreamReader streamReader = new StreamReader(response.GetResponseStream());

                // Each line of the NLST reply becomes one entry. A 550 reply returns the list
                // gathered so far, which is empty, and other exceptions are logged.
                while (!streamReader.EndOfStream)
                {
                    rtData.Add(streamReader.ReadLine());
                }
                streamReader.Close();
                response.Close();

            }
            catch (WebException error)
            {
                if (((FtpWebResponse)error.Response).StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                {
                    return rtData;
                }
            }
            catch (Exception error)
            {
                Logger.Log("IEC61850ConfigurationFrame", "ShowFTPFileList :" + error.Message);
            }
            finally
            {
                if (request != null)
                {
                    request = null;
                }

            }
            return rtData;
        }
     
        private void HighlightDTaginListView()
        {
            // Rows whose text ends in ".D" in any case are coloured. This runs on every CellOver
            // event, so the colouring is reapplied while the pointer moves, and nothing resets it.
            for (int i = 0; i < olvIEDDetailView.Items.Count; i++)
            {
                if (olvIEDDetailView.Items[i].Text.ToUpper().EndsWith(".D"))
                {
                    olvIEDDetailView.Items[i].BackColor = Color.FromArgb(255, 200, 100);
                }
            }
        }
        private void olvIEDDetailView_CellEditFinishing(object sender, BrightIdeasSoftware.CellEditEventArgs e)
        {
            try
            {
                string newtext = "";
                string[] adotSplit = null;
                // After ToUpper, text containing ".db" also contains ".D", so rows qualify by ".D"
                // in any case or by the exact text "db".
                if (e.ListViewItem.Text.ToUpper().Contains(".D") || e.ListViewItem.Text.Contains(".db") || e.ListViewItem.Text.ToLower().Equals("db"))
                {
                    // Text longer than 255 characters is refused with a message and the edit is
                    // cancelled; a null aSelDOINode ends the handler with the edit kept.
                    if (e.Control.Text != null && e.Control.Text.Length > 255)
                    {
                        MessageBox.Show(ResourceFile.Rx_IEC61850.RS_MSG_DFieldMaxLength);
                        e.Cancel = true;
                        return;
                    }
                    if (aSelDOINode == null)
                        return;
                    if (aSelDOINode.GetChildNodes().Length!=0)
                    {
                        // The node tree is updated first, matched on the full row text, and then
                        // the XML is updated.
                        UpdateDAIWithRecursiveDataObject(aSelDOINode, e.ListViewItem.Text, e.Control.Text);
                        XNamespace ns = xdoc.Root.Name.Namespace;
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && e.ListViewItem.Text.Contains("("))
                        {
                            string strtemp = e.ListViewItem.Text;
                            // For DLMSMeterType 4, a suffix from "(" onward is cut off. For
                            // example, "A/B.C (x)" becomes "A/B.C", which splits into ["B", "C"].
                            newtext = strtemp.Substring(0, strtemp.IndexOf('('));
                            newtext = newtext.TrimEnd();
                        }

                        if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4
                            && newtext != "")
                        {
                            adotSplit = newtext.Split('/')[1].Split('.');
                        }
                        else
                        {
                            // The text after the first '/' is split on '.' into path segments.
                            // Text without '/' throws IndexOutOfRangeException and is only logged.
                            adotSplit = e.ListViewItem.Text.Split('/')[1].Split('.');
                        }                
                        foreach (XElement ied in xdoc.Root.Elements(ns + "IED"))
                        {
                            foreach (XElement ld in ied.Descendants(ns + "LDevice"))
                            {
                                // LN elements are chosen when their lnType contains the TypeId of
                                // the selected DOI's parent. A child without lnType throws and
                                // stops the update, and this can happen after the node tree has
                                // already changed.
                                IEnumerable<XElement> LnNodeLst = ld.Elements().Where(el => el.Attribute("lnType").Value.Contains(aSelDOINode.Parent.TypeId)).ToList();
                                // The path walk starts at segment 0 against the DOI children of
                                // the chosen LNs.
                                UpdateDAIinXDOCRecursive(LnNodeLst.Elements<XElement>(ns + "DOI"), ns, adotSplit, 0, e.Control.Text);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                Logger.Log("IEC61850ConfigurationFrame", "olvIEDDetailView_CellEditFinishing - On Exe: " + error.Message);
            }
        }

        /// <summary>
        /// Walks one path segment per level, matching names case-insensitively. The first element
        /// matched on the last segment whose name contains "D" in any case, or is "db", gets its
        /// Val set, and that ends the walk at this level. An element without a name attribute
        /// stops the search at that level. A matched element without a Val child throws.
        /// </summary>
        private void UpdateDAIinXDOCRecursive(IEnumerable<XElement> elements, XNamespace ns, string[] adotSplit, int aIndex, string aNewValue)
        {
            foreach (XElement dai in elements)
            {
                XAttribute aname = (dai.Attribute("name"));
                if (aname == null)
                {
                    return;
                }
                if (aname.Value.ToUpper().Equals(adotSplit[aIndex].ToUpper()))
                {
                    if (aIndex == adotSplit.Length - 1 && (aname.Value.ToUpper().Contains("D") || aname.Value == "db"))
                    {
                        dai.Element(ns + "Val").SetValue(aNewValue);

                        break;
                    }
                    // aIndex is the loop's own variable, so after a match, later siblings at this
                    // level are compared with the next segment rather than the same one.
                    aIndex++;
                    UpdateDAIinXDOCRecursive(dai.Elements(ns + "SDI"), ns, adotSplit, aIndex, aNewValue);
                    UpdateDAIinXDOCRecursive(dai.Elements(ns + "DAI"), ns, adotSplit, aIndex, aNewValue);
                }
            }
        }
        private void UpdateDAIWithRecursiveDataObject(VelriNex.ConfigurationData.NodeBase n, string aSelectedText, string aNewValue)
        {
            // The tree is walked depth-first and only leaves are tested, so every leaf NodeData
            // whose IecAddress equals the text, ignoring case, is updated, not just the first.
            if (n.GetChildNodes().Length!=0)
            {
                foreach (VelriNex.ConfigurationData.NodeBase aNodeBase in n.GetChildNodes())
                {
                    UpdateDAIWithRecursiveDataObject(aNodeBase, aSelectedText, aNewValue);
                }
            }
            else
            {
                if (n is VelriNex.ConfigurationData.NodeData && !string.IsNullOrEmpty(n.IecAddress) && n.IecAddress.ToUpper().Equals(aSelectedText.ToUpper()))
                {
                    (n as VelriNex.ConfigurationData.NodeData).StringValue = aNewValue;
                    
                }
            }

        }

        private void olvIEDDetailView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ObjectListView lv = (ObjectListView)sender;
                if (lv == null)
                    return;
                if (lv.SelectedIndex == -1)
                {
                    return;
                }

                // Editing is turned off first, so rows that do not qualify cannot be edited.
                olvIEDDetailView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.None;
                // Only rows whose text contains ".D" in any case become editable by double-click,
                // and the selected row is highlighted.
                if (lv.Items[lv.SelectedIndex].Text.ToUpper().Contains(".D")
                    || lv.Items[lv.SelectedIndex].Text.Contains(".db"))
                {
                    olvIEDDetailView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
                    lv.Items[lv.SelectedIndex].BackColor = Color.FromArgb(255, 200, 100);
                }
            }
            catch (Exception error)
            {
                Logger.Log("IEC61850ConfigurationFrame", "olvIEDDetailView_SelectedIndexChanged - On Exe: " +
                   error.Message);
            }
        }

        private void olvIEDDetailView_CellOver(object sender, CellOverEventArgs e)
        {
            // Colouring is refreshed on every hover event.
            HighlightDTaginListView();
        }
        public static void ZipFile(string inputFolder, string outputPath, string password)
        {
            // The whole inputFolder is compressed into outputPath with the given password. The
            // method is static and touches no form state.
            SevenZip.SevenZipCompressor aSevenZip = new SevenZip.SevenZipCompressor();
            aSevenZip.CompressDirectory(inputFolder, outputPath, password);
        }
    }
}
