/*
 * Packs and unpacks archives, tests host names and IPv4 strings, and rewrites pulse-weight text in
 * an I/O configuration. Compression and the first unpack path go through the SevenZip wrapper, and
 * extraction runs entry by entry by index. The UnZipFiles overloads stream entries through
 * SharpZipLib and write each one under the output folder, and IsInsideFolder decides which entries
 * are written. CalculatePulseWeightOptions reads the commissioning FAC and DI, finds the matching
 * pulse divisor row and computes a weight for each multiplier. It then puts that weight back into
 * the matching output and configurable sub-function names and into the multiplier itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

using System.Data;
using System.Linq;

using System.Net;

using SevenZip;
using ICSharpCode.SharpZipLib.Zip;

using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using Spark.Extensions;

namespace PririNo
{
    public static partial class ConfigurationUtility
    {
        public static string selLanguage = string.Empty;
        /// <summary>
        /// Compresses the whole inputFolder into outputPath with the password, using the
        /// compressor's default format and settings.
        /// </summary>
        public static void ZipFile(string inputFolder, string outputPath, string password)
        {
            SevenZipCompressor compressor = new SevenZipCompressor();
            compressor.CompressDirectory(inputFolder, outputPath, password);
        }

        /// <summary>
        /// This function unzips the specified file.
        /// </summary>
        /// <param name="zipFile">File file path.</param>
        /// <param name="outputFolder">Where to extract.</param>
        /// <param name="password">Password of the archive.</param>
        public static void UnZipFile(string zipFile, string outputFolder, string password)
        {
            try
            {
                // Each entry is extracted separately by its archive index into outputFolder. Any
                // failure, including a wrong password, is rethrown as a plain Exception that keeps
                // only the inner message.
                using (SevenZipExtractor extractor = new SevenZipExtractor(zipFile, password))
                {
                    for (int i = 0; i < extractor.ArchiveFileData.Count; i++)
                    {
                        extractor.ExtractFiles(outputFolder, extractor.ArchiveFileData[i].Index);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error downloading the file. May be not a valid file,Error = " + ex.Message);
            }
        }

        public static void UnZipFile(string zipFile, string outputFolder)
        {
            try
            {
                // In a 32-bit process (pointer size 4) the wrapper is pointed at the fixed 7z.dll
                // path before the extractor is built. A 64-bit process keeps the library's default
                // lookup.
                if (IntPtr.Size != 8)
                    SevenZipBase.SetLibraryPath(@"C:\Program Files (x86)\7-Zip\7z.dll");

                using (SevenZipExtractor extractor = new SevenZipExtractor(zipFile))
                {
                    for (int i = 0; i < extractor.ArchiveFileData.Count; i++)
                    {
                        extractor.ExtractFiles(outputFolder, extractor.ArchiveFileData[i].Index);
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception type and stack are lost, and only its message text is
                // carried in the new Exception.
                throw new Exception("Error downloading the file. May be not a valid file. Error = " + ex.Message);
            }
        }

        /// <summary>
        /// Extracts a zip sequentially, and any exception returns false rather than throwing. Files
        /// written before the failure stay on disk.
        /// </summary>
        public static bool UnZipFiles(string zipPathAndFile, string outputFolder, bool deleteZipFile)
        {
            bool ret = true;
            try
            {
                ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));
                ZipEntry theEntry;
                string tmpEntry = String.Empty;

                // GetNextEntry moves the stream to the next entry, so the Read calls below return
                // only that entry's bytes.
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = outputFolder;
                    // Directory entries have an empty file name and are skipped; their folders are
                    // made later from file paths.
                    string fileName = Path.GetFileName(theEntry.Name);
                    // create directory
                    if (directoryName != "")
                    {
                        // The output folder is created on every entry, and CreateDirectory does
                        // nothing if it already exists.
                        Directory.CreateDirectory(directoryName);
                    }

                    if (fileName != String.Empty)
                    {
                        // Any entry whose full name contains ".ini" anywhere, including in a
                        // folder part, is not written.
                        if (theEntry.Name.IndexOf(".ini") < 0)
                        {
                            string rootDir = directoryName + "\\" + theEntry.Name;
                            // A space right after a separator is dropped; for example, output
                            // "C:\out" plus entry " a.txt" gives "C:\out\a.txt".
                            rootDir = rootDir.Replace("\\ ", "\\");

                            // Entries whose resolved path leaves the output folder are skipped
                            // silently, and extraction carries on with the next entry.
                            if (!IsInsideFolder(directoryName, rootDir))
                            {
                                continue;
                            }

                            string newDirectory = Path.GetDirectoryName(rootDir);
                            if (!Directory.Exists(newDirectory))
                            {
                                Directory.CreateDirectory(newDirectory);
                            }

                            // File.Create overwrites an existing file of the same name.
                            FileStream streamWriter = File.Create(rootDir);
                            int size = 2048;
                            byte[] data = new byte[2048];
                            // Copies in 2048-byte chunks until Read returns 0, which marks the end
                            // of the current entry, not of the archive.
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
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
                // The stream is closed before the delete so the archive is no longer held open
                // when it is removed.
                s.Close();
                if (deleteZipFile)
                    File.Delete(zipPathAndFile);
            }
            catch (Exception)
            {
                // Every failure is reported the same way, whether it is a missing file, a bad
                // archive or an I/O error.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Same flow as the overload above, but it can also decrypt the entries.
        /// </summary>
        public static bool UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            bool ret = true;
            try
            {
                ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));

                // A null or empty password leaves the stream without one, so entries are read as
                // unencrypted.
                if (password != null && password != string.Empty)
                    s.Password = password;

                ZipEntry theEntry;

                string tmpEntry = String.Empty;

                while ((theEntry = s.GetNextEntry()) != null)
                {

                    string directoryName = outputFolder;
                    string fileName = Path.GetFileName(theEntry.Name);

                    // create directory
                    if (directoryName != "")
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    if (fileName != String.Empty)
                    {
                        if (theEntry.Name.IndexOf(".ini") < 0)
                        {
                            string rootDir = directoryName + "\\" + theEntry.Name;
                            rootDir = rootDir.Replace("\\ ", "\\");

                            if (!IsInsideFolder(directoryName, rootDir))
                            {
                                continue;
                            }

                            string newDirectory = Path.GetDirectoryName(rootDir);
                            if (!Directory.Exists(newDirectory))
                            {
                                Directory.CreateDirectory(newDirectory);
                            }

                            FileStream streamWriter = File.Create(rootDir);
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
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
                s.Close();
                if (deleteZipFile)
                    File.Delete(zipPathAndFile);
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns true only when path resolves to a location below folder, and the test ignores
        /// case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            // Adding the trailing separator stops a sibling such as "C:\output\x" from passing as
            // inside "C:\out".
            string baseFull = Path.GetFullPath(folder.TrimEnd('\\', '/') + "\\");
            string full = Path.GetFullPath(path);
            // Example: folder "C:\out" and path "C:\out\..\a.txt" resolve to "C:\out\" and
            // "C:\a.txt", so the result is false.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This function check the password protection status
        /// </summary>
        /// <param name="path">File file path.</param>
        public static bool IsPasswordProtectedZipFile(string path)
        {
            using (FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                using (ZipInputStream zipStream = new ZipInputStream(fs))
                {
                    // Only the first entry's encryption flag is read. An archive with no entries
                    // gives a null entry here, so the property access throws.
                    ZipEntry curEntry = zipStream.GetNextEntry();
                    return curEntry.IsCrypted;
                }
            }
        }

        /// <summary>
        /// This function checks whether the input string is localhost or not
        /// </summary>
        /// <param name="host">Input string which needs to be checked.</param>
        public static bool IsLocalIpAddress(string host)
        {
            try
            { // get host IP addresses
                // Resolves both the given host and this machine's own name to address lists.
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
                        // A host counts as local if any of its addresses is loopback or equals any
                        // local address. A failed lookup lands in the empty catch and returns
                        // false.
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Returns 0 when the address is accepted and 286 when it is rejected.
        /// </summary>
        public static int ValidateIPAddress(string IPAdd,bool isZeroIPAllowed=false)
        {
            int iRowCount = -1;

            iRowCount = 0;

            if (isZeroIPAllowed)
            {
                if (IPAdd.Contains("0.0.0.0"))
                {
                    return iRowCount;
                }
            }

            if (CheckValidIP(IPAdd) == false || IPAdd.Contains("255.255.255.255"))
            {
                iRowCount = 286;
            }
            return iRowCount;
        }

        public static uint ConvertStrIPToInt(string sIP)
        {
            uint Ret = 0;
            try
            {
                string[] ip = sIP.Split('.');
                Ret = Convert.ToUInt32(
                    Convert.ToInt32(ip[0]).ToString("X2") +
                    Convert.ToInt32(ip[1]).ToString("X2") +
                    Convert.ToInt32(ip[2]).ToString("X2") +
                    Convert.ToInt32(ip[3]).ToString("X2"),
                    16);
            }
            catch (Exception ex)
            {
                // Fewer than four parts or a non-numeric octet ends up here, and the method
                // returns 0.
                Logger.Log("DLMS_EthernetConfiguration", "ConvertStrIPToInt= " + ex.Message);
            }
            return Ret;
        }

        static public bool isDisableImportExportSign = true;


        /// <summary>
        /// Mutates AObjCFGData in place. A pulse divisor row whose FFACID equals FAC must exist, or
        /// the weight formula throws on the null row.
        /// </summary>
        public static void CalculatePulseWeightOptions(Cfg_ConfigurationData AObjCFGData)
        {
            //Calculate Pulse weight options
            string sEnergyType;
            string sEnergyTypeUnit;
            double dMultiplier;
            string PulseWeight;
            string PulseWeightOption = string.Empty;
            string strSubFunction;
            string[] strSubFunctionList;

            int iFAC = AObjCFGData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FAC;
            int iDi = AObjCFGData.FObjScalingInfo.FObjOptions.FCommissioningParameter.DI;

            ConfigurationData.IOPulseDivisorMaster IOPulseDivisorMasterObj =
                AObjCFGData.FObjIOTypeDefinition.FObjListPulseDivisor.Where(row => row.FFACID == iFAC).AsEnumerable()
                .FirstOrDefault();

            for (int j = 0; j < AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier.Count; j++)
            {
                //Calculate Multiplier
                if (AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FDefaultParameterName.Contains('/'))
                {
                    // A fractional name such as "1/2" gives 0.5. Parsing follows the current
                    // culture.
                    string[] strMultiplierSplit = AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FDefaultParameterName.Split('/');
                    dMultiplier = Convert.ToDouble(strMultiplierSplit[0]) / Convert.ToDouble(strMultiplierSplit[1]);
                }
                else
                {
					dMultiplier = Convert.ToDouble(AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FDefaultParameterName);
				}

                // Weight is 10^FAC / (DI * divisor) / multiplier; for example, FAC 3, DI 2,
                // divisor 5 and multiplier 0.5 give 1000 / 10 / 0.5 = 200.
                double dPulseWeight = (Math.Pow(10, iFAC) / (iDi * IOPulseDivisorMasterObj.FPulseDivisor) / dMultiplier);
                // The number is formatted with the current culture, and the divisor row's unit is
                // appended after a space.
                PulseWeight = dPulseWeight.ToString();
                PulseWeight += " " + IOPulseDivisorMasterObj.FPulseUnit;

                for (int i = 0; i < AObjCFGData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Count; i++)
                {
                    strSubFunction = AObjCFGData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName;
                    if (strSubFunction.ToUpper().Contains("PULSE WEIGHT"))
                    {
                        // The name is expected as "ENERGY TYPE : x, PULSE WEIGHT : y". Text
                        // without a comma makes index 1 throw.
                        strSubFunctionList = strSubFunction.Split(',');
                        sEnergyType = strSubFunctionList[0].Trim().Replace("ENERGY TYPE : ", "");
                        PulseWeightOption = strSubFunctionList[1].Trim().Replace("PULSE WEIGHT : ", "");
                        // Stripping "Wh", "VArh" and "VAh" leaves the bare option value, so
                        // "1/2Wh" compares as "1/2".
                        PulseWeightOption = PulseWeightOption.Replace("Wh", "").Replace("VArh", "").Replace("VAh", "");
                        // The comparison ignores case and checks against both the multiplier's
                        // current name and its default name.
                        if (AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FParameterName.ToUpper().Equals(PulseWeightOption.ToUpper())
                            || AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FDefaultParameterName.ToUpper().Equals(PulseWeightOption.ToUpper()))
                        {
                            // The energy unit comes from the first parameter whose name matches
                            // the energy type. If none matches it is null, and the concatenation
                            // then adds nothing after the weight.
                            sEnergyTypeUnit = AObjCFGData.FObjIOTypeDefinition.FObjListEnergyPulseParam.Where(row => row.FParameterName.ToUpper().Equals(sEnergyType.ToUpper())).Select(row => row.FParameterUnit).FirstOrDefault<string>();
                            AObjCFGData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName =
                                "ENERGY TYPE : " + sEnergyType + ", PULSE WEIGHT : " + PulseWeight + sEnergyTypeUnit;
                        }
                    }
                }

                // The configurable records are matched and rewritten by the same rules as the
                // output records above.
                for (int i = 0; i < AObjCFGData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord.Count; i++)
                {
                    strSubFunction = AObjCFGData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FSubFunctionName;
                    if (strSubFunction.ToUpper().Contains("PULSE WEIGHT"))
                    {
                        strSubFunctionList = strSubFunction.Split(',');
                        sEnergyType = strSubFunctionList[0].Trim().Replace("ENERGY TYPE : ", "");
                        PulseWeightOption = strSubFunctionList[1].Trim().Replace("PULSE WEIGHT : ", "");
                        PulseWeightOption = PulseWeightOption.Replace("Wh", "").Replace("VArh", "").Replace("VAh", "");
                        if (AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FParameterName.ToUpper().Equals(PulseWeightOption.ToUpper())
                            || AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FDefaultParameterName.ToUpper().Equals(PulseWeightOption.ToUpper()))
                        {
                            sEnergyTypeUnit = AObjCFGData.FObjIOTypeDefinition.FObjListEnergyPulseParam.Where(row => row.FParameterName.ToUpper().Equals(sEnergyType.ToUpper())).Select(row => row.FParameterUnit).FirstOrDefault<string>();
                            AObjCFGData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FSubFunctionName =
                                "ENERGY TYPE : " + sEnergyType + ", PULSE WEIGHT : " + PulseWeight + sEnergyTypeUnit;
                        }
                    }
                }

                // The multiplier's name is overwritten only after both record loops, so this pass
                // still matches on its old name. FDefaultParameterName stays unchanged and remains
                // a match key on later calls.
                AObjCFGData.FObjIOTypeDefinition.FObjListMultiplier[j].FParameterName = PulseWeight;
            }
        }
    }
}
