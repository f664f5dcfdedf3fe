/*
 * Maintains a checksum line in a text file: AppendCRCToFile rewrites the file so it ends in ;CRC=
 * and a decimal value, and CheckCRC recomputes the value and compares it with that line. Both feed
 * GetByteCrc the same text in the same order: every non-marker line, with Environment.NewLine
 * before all but the first, then a lone \r. The running 16-bit value is carried through
 * GetByteCrc's ref argument, so changing either side stops the values from matching. NameValue is
 * a plain integer-and-name pair.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Cryptography;
using Spark.Extensions;

namespace MultiUtilityPipit.Common
{
    /// <summary>
    /// Class contains the methods to be used as a common library which can make use of in the MUT/Plugin.
    /// </summary>
    internal static class CommonLibrary
    {
        #region CRC HANDLING

        /// <summary>
        /// Append CRC to file.
        /// </summary>
        public static void AppendCRCToFile(String aFileName)
        {
            string csAP1ConfigCRCID = ";CRC=";
            string ls_line = null;
            Boolean first = true;
            StringBuilder builder = new StringBuilder();
            TextReader tr = null;
            TextWriter tw = null;

            // The sum starts at zero and stays zero when the file is missing, so a missing file is
            // created holding only ;CRC=0.
            ushort CRC = 0;
            try
            {
                if (File.Exists(aFileName))
                {
                    first = true;
                    //Read the file line by line and build new data with CRC append
                    tr = new StreamReader(aFileName);
                    while ((ls_line = tr.ReadLine()) != null)
                    {
                        if (ls_line.StartsWith(csAP1ConfigCRCID, StringComparison.Ordinal))
                            continue;
                        builder.AppendLine(ls_line);
                        // The newline goes only between lines, so lines A and B hash as A and then
                        // \r\nB on Windows, while AppendLine ends each stored line with a newline.
                        if (first == false)
                            ls_line = Environment.NewLine + ls_line;
                        else
                            first = false;
                        GetByteCrc(ls_line, ref CRC);
                    }
                    // A single \r is folded in after the last line, and CheckCRC adds the same
                    // character.
                    tr.Close();
                    tr.Dispose();
                    //CRC maintain for \r                
                    GetByteCrc("\r", ref CRC);
                }

                string existingDataWithOutCRC = builder.ToString();
                // Lines starting with ";CRC=" were already left out above, as in CheckCRC; here
                // only the first remaining ";CRC=" marker is removed.
                int existingCRCPosition = existingDataWithOutCRC.IndexOf(csAP1ConfigCRCID);
                if (existingCRCPosition >= 0)
                {
                    existingDataWithOutCRC = existingDataWithOutCRC.Remove(existingCRCPosition, csAP1ConfigCRCID.Length);
                }

                // The value goes last, in decimal with no line ending after it, and CheckCRC later
                // reads it back as the marker line.
                existingDataWithOutCRC = existingDataWithOutCRC + csAP1ConfigCRCID + CRC.ToString();

                //Write back to file
                tw = new StreamWriter(aFileName);
                tw.Write(existingDataWithOutCRC);
            }
            finally
            {
                if (tw != null)
                {
                    tw.Close();
                    tw.Dispose();
                }
            }
        }

        /// <summary>
        /// To Check CRC of file.
        /// </summary>
        public static bool CheckCRC(String aFileName)
        {
            string csAP1ConfigCRCID = ";CRC=";            
            string ls_line = null;
            Boolean first = true;
            bool isTrue = false;
            StringBuilder builder = new StringBuilder();
            TextReader tr = null;
            string checkStr;
            string CRCToBeCompared = "";
            ushort CRC = 0;

            if (File.Exists(aFileName))
            {
                first = true;
                //Read the file line by line and build new data with CRC append
                tr = new StreamReader(aFileName);

                while ((ls_line = tr.ReadLine()) != null)
                {                    
                    builder.AppendLine(ls_line);

                    checkStr = ls_line;                    
                    if (ls_line.Length >= 5)
                    {
                        checkStr = ls_line.Substring(0, 5);
                    }
                    if (checkStr != csAP1ConfigCRCID)
                    {
                        if (first == false)
                            ls_line = Environment.NewLine + ls_line;
                        else
                            first = false;
                        GetByteCrc(ls_line, ref CRC);
                    }
                    else
                    {
                        // The text after the marker is kept. When there are several marker lines
                        // the last one wins, and marker lines never enter the sum.
                        CRCToBeCompared = ls_line.Substring(5, ls_line.Length - 5);
                    }
                }
            }
            if (tr != null)
            {
                tr.Close();
                tr.Dispose();
            }
            //CRC maintain for \r                
            GetByteCrc("\r", ref CRC);

            // The comparison is an exact string match, so padding or spaces around the digits
            // fail. A file without a marker line compares an empty string and returns false.
            if (CRCToBeCompared == CRC.ToString())
            {
                isTrue = true;
            }
            else
            {
                isTrue = false;
            }
            return isTrue;
        }

        /// <summary>
        /// Returns the CRC.
        /// </summary>
        public static UInt16 GetByteCrc(string S, ref ushort CRC)
        {
            int i;
            byte j, c15;
            ushort tmpCRC;

            tmpCRC = CRC;

            // ASCIIEncoding turns characters outside ASCII into '?' before hashing, and an empty
            // string leaves CRC unchanged.
            byte[] bytes = new ASCIIEncoding().GetBytes(S);

            for (i = 0; i <= bytes.Length - 1; i++)
            {
                // Each byte is XORed into the high half, then each of eight rounds XORs in 0x810
                // when the top bit is set and rotates left by one. Starting from 0 with byte 0x41,
                // the value becomes 0x4100, then 0x8200 after round one, then 0x8A10 rotated to
                // 0x1421 after round two.
                tmpCRC = (ushort)(tmpCRC ^ (bytes[i] << 8));

                for (j = 0; j <= 7; j++)
                {
                    c15 = Convert.ToByte(tmpCRC >> 15);
                    if (c15 != 0) tmpCRC ^= 0x810;
                    tmpCRC = (ushort)((tmpCRC << 1) + c15);
                }
                tmpCRC ^= 0x444B;
            }
            // The result is stored back through CRC as well as returned, so successive calls
            // chain.
            CRC = tmpCRC;
            return tmpCRC;
        }
        #endregion
    }

    public class NameValue
    {
        public int Value { get; set; }
        public string Name { get; set; }
        public NameValue(int value, string name)
        {
            Value = value;
            Name = name;
        }
    }
}
