using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Spark.Security;

namespace ESL.EliteConfigLibrary
{
    /// <summary>File helpers of the configuration files: password zip, CRC V.41, Clem variable files.</summary>
    public static class ELT_Cfg_e_Utility
    {
        /// <summary>Zips the files of directoryPath (not its subfolders) into zipFileName, encrypted with password.</summary>
        public static void ZipFile(string directoryPath, string zipFileName, string password)
        {
            FastZip zip = new FastZip();
            zip.Password = password;
            zip.CreateZip(zipFileName, directoryPath, false, null);
        }

        /// <summary>Extracts every file of the zip into directory, which is created when missing.</summary>
        public static void UnZipFile(string filePath, string directory, string password)
        {
            Directory.CreateDirectory(directory);
            FastZip zip = new FastZip();
            zip.Password = password;
            zip.ExtractZip(filePath, directory, null);
        }

        /// <summary>CRC-16 of ITU-T V.41 (polynomial 0x1021, initial value 0) over all the bytes.</summary>
        public static ushort GetCRCV41(byte[] data)
        {
            return V41Crc.Calculate(data, 0, data.Length);
        }

        public static List<byte> GetListFromByteFile(string filePath)
        {
            return new List<byte>(File.ReadAllBytes(filePath));
        }

        public static string ReadFileText(string filePath)
        {
            return File.ReadAllText(filePath).Trim();
        }

        /// <summary>
        /// The address of a variable in a Clem variable file (.VDE). GUESS (the file format is not in
        /// the repository): one variable a line, its name, then '=', ';', ',' or a tab, then its
        /// address in hex (an optional 0x in front). Lines starting with '#' are comments.
        /// </summary>
        public static long GetFileVariable(string variableFile, string variableName)
        {
            foreach (string line in File.ReadAllLines(variableFile))
            {
                if (line.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                int separator = line.IndexOfAny(new char[] { '=', ';', ',', '\t' });
                if (separator > 0 && string.Equals(line.Substring(0, separator).Trim(), variableName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    string address = line.Substring(separator + 1).Trim();
                    if (address.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                    {
                        address = address.Substring(2);
                    }
                    return long.Parse(address, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }
            }
            throw new KeyNotFoundException("The variable file " + Path.GetFileName(variableFile) + " has no variable '" + variableName + "'.");
        }
    }
}
