/*
 * Compares two zipped configuration files by the bytes of the tar archive each contains, and reads
 * raw tariff dumps. CompareTariffFiles unpacks both files through LoadTarFile into Input and
 * Output folders under a TarFiles folder beside the second file. It returns true only when the two
 * byte lists have equal length and content. LoadTarFile throws on a checksum mismatch or when no
 * tar is found, and CompareTariffFiles turns that into false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;
using ESL.EliteConfigLibrary;

namespace ConfigAutoUnitTest.AppLib
{
    public static class LibUTT
    {
        public static bool CompareTariffFiles(string aFile1, string aFile2)
        {
            bool lResult = true;
            try
            {
                string lDirectoryPath = System.IO.Path.GetDirectoryName(aFile2);

                string lTarFilePath;
                lTarFilePath = System.IO.Path.Combine(lDirectoryPath, "TarFiles");

                if (!System.IO.Directory.Exists(lTarFilePath))
                {
                    System.IO.Directory.CreateDirectory(lTarFilePath);
                }


                List<Byte> lFStdTar, lFTestTar;
                // A throw from either load is caught below, logged, and makes the result false.
                lFStdTar = LoadTarFile(aFile1, lTarFilePath + "\\Input");
                lFTestTar = LoadTarFile(aFile2, lTarFilePath + "\\Output");

                // Lists of different lengths return false at once, without any byte comparison.
                if (lFStdTar.Count != lFTestTar.Count)
                {
                    lResult = false; ;
                    return lResult;
                }

                for (int i = 0; i < lFStdTar.Count; i++)
                {
                    if (lFStdTar[i] != lFTestTar[i])
                    {

                        lResult = false;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log("LibUTT", "CompareTariffFiles" + ex.Message);
                lResult = false;
            }
            return lResult;
        }
        /// <summary>
        /// Unpacks the archive into the temp folder under the file's base name, so Meter.cfg goes
        /// to &lt;temp&gt;\Meter. The first top-level .TAR file found there is renamed Meter.tar
        /// and copied to tarFilePath\Meter.tar, replacing any earlier copy.
        /// </summary>
        public static List<byte> LoadTarFile(string filePath, string tarFilePath)
        {
            List<byte> FData = new List<byte>();

            string lFileName, lUnZippedPath, lTarPath;
            string FDataCrc = "";
            string lDataPath, lCrc;
            //check the Directory
            if (!System.IO.Directory.Exists(tarFilePath))
            {
                System.IO.Directory.CreateDirectory(tarFilePath);
            }
            //Get the .cfg filename
            lFileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            //get the temp directory
            lUnZippedPath = System.IO.Path.GetTempPath();
            // Path.GetTempPath ends with a separator, so the file name is appended directly.
            lUnZippedPath += lFileName;
            //UnzipFile
            ELT_Cfg_e_Utility.UnZipFile(filePath, lUnZippedPath, "ZIP_HASHING_KEY_PLACEHOLDER");

            //create tar filepath
            lTarPath = lUnZippedPath + @"\" + lFileName + ".tar";
            tarFilePath = tarFilePath + @"\" + lFileName + ".tar";
            string[] lFiles = new string[0];

            //rename the .tar file
            lFiles = System.IO.Directory.GetFiles(lUnZippedPath, "*.TAR", System.IO.SearchOption.TopDirectoryOnly);

            // When several .TAR files exist, only the first match is used. With none, the
            // existence check below fails and the method throws.
            if (lFiles.Length > 0)
            {
                System.IO.File.Move(lFiles[0], lTarPath);
            }

            //Get the CRC value
            lDataPath = lUnZippedPath + @"\Data.txt";

            // Data.txt holds the expected checksum as text, which is compared with the string form
            // of GetCRCV41 over the tar bytes.
            if (System.IO.File.Exists(lDataPath))
            {
                FDataCrc = ELT_Cfg_e_Utility.ReadFileText(lDataPath);
            }

            //Copy tar file and delete the temp directory
            if (System.IO.File.Exists(lTarPath))
            {
                FData = ELT_Cfg_e_Utility.GetListFromByteFile(lTarPath);
                //Compare the crc
                lCrc = ELT_Cfg_e_Utility.GetCRCV41(FData.ToArray()).ToString();

                if (System.IO.File.Exists(tarFilePath))
                {
                    System.IO.File.Delete(tarFilePath);
                }
                // The copy and the removal of the temp folder happen before the checksum test, so
                // a mismatching archive still leaves its tar copy in tarFilePath.
                System.IO.File.Copy(lTarPath, tarFilePath);

                if (System.IO.Directory.Exists(lUnZippedPath))
                {
                    System.IO.Directory.Delete(lUnZippedPath, true);
                }
                if (FDataCrc != lCrc)
                {
                    throw new Exception("Cannot load file.");
                }
            }
            else
            {
                System.IO.Directory.Delete(lUnZippedPath, true);
                throw new Exception("Not a valid file to load");
            }


            return FData;
        }
     
        /// <summary>
        /// Reads the file byte by byte and keeps eight of every ten, dropping positions whose index
        /// modulo 10 is 8 or 9. A 25-byte file keeps indices 0-7, 10-17 and 20-24, giving 21 bytes.
        /// </summary>
        public static List<Byte> LoadTariffFromFile(string AFileName)
        {
            List<Byte> FTariff = new List<byte>();
            System.IO.FileStream fs = new System.IO.FileStream(AFileName, System.IO.FileMode.Open,
                System.IO.FileAccess.Read);
            try
            {
                int SrcByte = 0;
                int i = 0; string lByte;
                // Read through the file
                while ((SrcByte = fs.ReadByte()) != -1)
                {

                    if (i % 10 != 8 & i % 10 != 9)
                    {
                        // Formatting as two hex digits and parsing back gives the same value as
                        // the byte read.
                        lByte = string.Format("{0:X2}", SrcByte);
                        FTariff.Add((byte)Int32.Parse(lByte, System.Globalization.NumberStyles.HexNumber));
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                // On a read error, the bytes gathered so far are returned, and the finally block
                // closes the stream in every case.
                Logger.Log("LibUTT", "LoadTariffFromFile " + ex.Message);
            }
            finally
            {
                fs.Close();
            }
            return FTariff;
        }

    }
}
