/*
 * Provides archive extraction and FTP download helpers for the IEC 61850 configuration frame. The
 * two UnZipFile overloads extract every entry with SevenZip and turn any failure into one generic
 * exception. UnZipFiles streams a zip with SharpZipLib, skips some entries, and reports failure by
 * returning false instead of throwing. The read-button handler first raises the meter's FTP
 * timeout and fetches the FTP password through the meter controller. It then downloads a fixed
 * remote .cid path to a file the user picks, and afterwards lowers the timeout again; errors along
 * the FTP path are logged, not thrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ZalviLin;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using JalnoDor;
using CyvoVex;
using ESL.Hawk;
using Spark.Extensions;
using System.Net;
using SevenZip;

namespace IxraRen.Frames.Config
{
    public partial class IEC61850ConfigurationFrame : BaseConfigFrame
    {
        /// <summary>
        /// Extracts the entries one index at a time into outputFolder, opening the archive with the
        /// given password. Any failure, such as a wrong password or an unreadable archive, is
        /// replaced by a generic Exception, so callers cannot see the original cause.
        /// </summary>
        public static void UnZipFile(string zipFile, string outputFolder, string password)
        {
            try
            {
                using (var extractor = new SevenZipExtractor(zipFile, password))
                {
                    for (int i = 0; i < extractor.ArchiveFileData.Count; i++)
                        extractor.ExtractFiles(outputFolder, extractor.ArchiveFileData[i].Index);
                }
            }
            catch (Exception)
            {
                throw new Exception("Error downloading the file. May be not a valid file");
            }
        }
        public static void UnZipFile(string zipFile, string outputFolder)
        {
            try
            {
                // IntPtr.Size is 4 in a 32-bit process, and only then is the 7z library path set
                // to the x86 install location before the extractor is built. A 64-bit process sets
                // no path here.
                if (IntPtr.Size != 8)
                {
                    SevenZipCompressor.SetLibraryPath(@"C:\Program Files (x86)\7-Zip\7z.dll");
                }

                using (var extractor = new SevenZipExtractor(zipFile))
                {
                    for (int i = 0; i < extractor.ArchiveFileData.Count; i++)
                        extractor.ExtractFiles(outputFolder,extractor.ArchiveFileData[i].Index);
                }
            }
            catch (Exception)
            {
                throw new Exception("Error downloading the file. May be not a valid file");
            }
        }
        /// <summary>
        /// Returns true when every entry was handled and false on any exception, such as a missing
        /// file, a bad password or an unwritable target. Files already written before the exception
        /// are left in place.
        /// </summary>
        public static bool UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            bool result=true;
            ZipInputStream zipInputStream = null;
            try
            {
                zipInputStream = new ZipInputStream(File.OpenRead(zipPathAndFile));
                // A null or empty password leaves the stream's password unset.
                if (!string.IsNullOrEmpty(password))
                {
                    zipInputStream.Password = password;
                }

                ZipEntry entry;
                while ((entry = zipInputStream.GetNextEntry()) != null)
                {
                    string folder = outputFolder;
                    // Path.GetFileName returns empty for directory entries like "sub/", so these
                    // entries produce no file. Their folders are created later, on demand, from
                    // each file path's directory.
                    string file = Path.GetFileName(entry.Name);
                    if (folder != "")
                        Directory.CreateDirectory(folder);

                    if (file != string.Empty)
                    {
                        // This is a case-sensitive substring test anywhere in the name. Both
                        // "a.ini.bak" and "x.initial" are skipped, but "A.INI" is extracted.
                        if (entry.Name.IndexOf(".ini") < 0)
                        {
                            string path = folder + "\\" + entry.Name;
                            // Removes a space that directly follows a backslash, turning "out\
                            // data.cid" into "out\data.cid". The same replacement is applied to
                            // basePath so the two compare consistently.
                            path = path.Replace("\\ ", "\\");

                            string basePath = Path.GetFullPath((folder + "\\").Replace("\\ ", "\\"));
                            path = Path.GetFullPath(path);
                            // Compares full paths, so an entry such as "..\x.dll" that resolves
                            // outside the output folder is skipped silently. basePath keeps its
                            // trailing separator, so a sibling folder like "outX" does not pass as
                            // inside "out".
                            if (!path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }

                            string folderName = Path.GetDirectoryName(path);
                            if (!Directory.Exists(folderName))
                            {
                                Directory.CreateDirectory(folderName);
                            }

                            // File.Create overwrites any existing file. The loop copies 2048-byte
                            // chunks until Read returns 0, which marks the end of the current
                            // entry.
                            FileStream streamWriter = File.Create(path);
                            int size = 2048;
                            byte[] data = new byte[2048];

                            while (true)
                            {
                                size = zipInputStream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            streamWriter.Close();
                        }
                    }
                }
                // The source zip is deleted only after all entries were processed without an
                // exception; on failure it remains.
                zipInputStream.Close();
                if (deleteZipFile)
                {
                    File.Delete(zipPathAndFile);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Checks only the first entry's encryption flag. For an archive with no entries
        /// GetNextEntry returns null, so the property access throws; open errors also propagate to
        /// the caller.
        /// </summary>
        public static bool IsPasswordProtectedZipFile(string path)
        {
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (var zip = new ZipInputStream(fs))
            {
                return zip.GetNextEntry().IsCrypted;
            }
        }
        /// <summary>
        /// Returns true if any address resolved for host is a loopback address or equals one of
        /// this machine's own resolved addresses. Any resolution failure lands in the empty catch
        /// and yields false.
        /// </summary>
        public static bool IsLocalIpAddress(string host)
        {
            try
            { // get host IP addresses
                IPAddress[] hostIPs = Dns.GetHostAddresses(host);
                // get local IP addresses
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // test if any host IP equals to any local IP or to localhost
                foreach (IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (IPAddress.IsLoopback(hostIP)) return true;
                    // is local address
                    foreach (IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch { }
            return false;
        }
        private void btnReadProQfile_Click(object sender, EventArgs e)
        {
            string ftpPassword = string.Empty;
            try
            {
                // A nonzero controller code means failure, so the method returns without
                // downloading and without restoring the default timeout.
                if (this.setTimeout_GetPassword(ref ftpPassword) != 0)
                {
                    return;
                }
                // The meter's configured IP address becomes the FTP host, and the user name is
                // fixed.
                this.ReadFileFromMeterUsingFTP(this._panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress.ToString(), "ftp61850", ftpPassword);
                // The download catches its own exceptions, so this reset normally runs even when
                // the download failed or the dialog was cancelled.
                this.setDefaultTimeOut();
            }
            catch (Exception exception)
            {
                Logger.Log("IEC61850ConfigurationFrame",
                    "btnReadProQfile_Click - On Exe: " + exception.Message);
            }
        }
        private void ReadFileFromMeterUsingFTP(string ftpURL, string UserName, string Password)
        {
            FtpWebRequest ftpRequest = null;
            FtpWebResponse ftpResponse = null;
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = "cid";
                dlg.Filter = "All files (*.*)|*.*";
                dlg.FileName = "configscl";
                string fileFullName = "";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    fileFullName = dlg.FileName;
                }
                else
                {
                    return;
                }

                ftpRequest = WebRequest.Create(new Uri(string.Format(@"ftp://{0}/{1}", ftpURL, "/home/ftp61850/configscl.cid"))) as FtpWebRequest;
                ftpRequest.Credentials = new NetworkCredential(UserName, Password);
                ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;

                ftpResponse = ftpRequest.GetResponse() as FtpWebResponse;
                Stream ftpStream = ftpResponse.GetResponseStream();
                // FileMode.Create truncates or overwrites the chosen file.
                FileStream localFileStream = new FileStream(fileFullName, FileMode.Create);
                int bufferSize = 2 * 1024;
                byte[] byteBuffer = new byte[bufferSize];

                int bytesRead = ftpStream.Read(byteBuffer, 0, bufferSize);
                while (bytesRead > 0)
                {
                    localFileStream.Write(byteBuffer, 0, bytesRead);
                    bytesRead = ftpStream.Read(byteBuffer, 0, bufferSize);
                }

                localFileStream.Close();
                ftpStream.Close();
                ftpResponse.Close();
                MessageBox.Show("File Save successfully");
            }
            catch (WebException webEx)
            {
                Logger.Log("IEC61850ConfigurationFrame",
                   "ReadFileFromMeterUsingFTP - On Exe: " + webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame",
                "ReadFileFromMeterUsingFTP - On Exe: " + ex.Message);
            }
            finally
            {
                if (ftpRequest != null)
                    ftpRequest = null;
            }
        }
        /// <summary>
        /// Sets the FTP2 user's timeout to 60, then reads its password into ftpPassword and returns
        /// the first nonzero code. If either call throws, the exception is logged and the code from
        /// before the throw is returned. That code is 0 in both cases, so the caller goes on to
        /// download.
        /// </summary>
        private int setTimeout_GetPassword(ref string ftpPassword)
        {
            int nReturn = 0;

            try
            {
                nReturn = _panelMeter.FObjController.SetFTPTimeOut(ConstantDeclaration.FTPUser.FTP2, 60);
                if (nReturn != 0)
                    return nReturn;

                nReturn = _panelMeter.FObjController.GetFTP_Password(ConstantDeclaration.FTPUser.FTP2, ref ftpPassword);
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "setTimeout_GetPassword :" + ex.Message);
            }
            return nReturn;
        }
        /// <summary>
        /// Sets the FTP2 timeout back to 1 and returns the controller's code; exceptions are logged
        /// and 0 is returned. The click handler ignores this result.
        /// </summary>
        private int setDefaultTimeOut()
        {
            int nReturn=0;
            try
            {
                nReturn = _panelMeter.FObjController.SetFTPTimeOut(ConstantDeclaration.FTPUser.FTP2, 1);
                if (nReturn != 0)
                    return nReturn;
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "setDefaultTimeOut :" + ex.Message);
            }
            return nReturn;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
