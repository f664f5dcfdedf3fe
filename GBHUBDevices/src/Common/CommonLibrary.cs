/*
 * Keeps a 16-bit checksum in a text file, stored as a trailing line that starts with ";CRC=".
 * AppendCRCToFile reads the file, skips old checksum lines, hashes the rest with GetByteCrc and
 * rewrites the file with the new decimal value at the end. CheckCRC repeats the same hash and
 * compares it with the stored value. Both feed the hash in the same order: the first line bare,
 * each later line prefixed by Environment.NewLine, then one "\r". Any change to one method must
 * therefore be made to the other. The file also gets product name and version from
 * TreeNode.FullPath.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace GBHUBDevices.Common
{
    internal static class CommonLibrary
    {

        /// <summary>
        /// Marker for the checksum line. AppendCRCToFile matches it at the start of a line, and
        /// CheckCRC compares the first 5 characters, which is this marker's length.
        /// </summary>
        static string CRC_STRING = ";CRC=";

        //Recalculate the CRC and store the crc at the end of the file
        public static void AppendCRCToFile(string aFileName)
        {
            //Variable Declaration
            string str = null;
            string FullText = null;
            bool First = true;
            StringBuilder strbFileData = new StringBuilder();
            TextReader tr = null;
            TextWriter tw = null;
            UInt16 CRC = 0;

            try
            {

                //Recalculate CRC on the existing file
                if (File.Exists(aFileName))
                {
                    First = true;
                    tr = new StreamReader(aFileName);
                    while ((str = tr.ReadLine()) != null)
                    {
                        // Old checksum lines are left out of both the hash and the rewritten text,
                        // so repeated calls never stack CRC lines.
                        if (str.StartsWith(CRC_STRING, StringComparison.Ordinal))
                            continue;
                        strbFileData.AppendLine(str);
                        // Hashing a separator before every line but the first covers the lines as
                        // joined text, without a leading newline.
                        if (!First)
                            str = (Environment.NewLine) + str;
                        else //the first line of the file shouldnt contain the caridge
                            First = false;
                        GetByteCrc(str, ref CRC);
                    }
                    tr.Close();
                    tr.Dispose();
                    // A final "\r" is hashed after the last line; CheckCRC does the same, so both
                    // totals match.
                    GetByteCrc("\r", ref CRC);
                }

                FullText = strbFileData.ToString();

                int index = FullText.IndexOf(CRC_STRING);
                if (index >= 0) FullText = FullText.Remove(index, CRC_STRING.Length);

                // AppendLine ends every kept line with a newline, so the marker starts a line of
                // its own with no newline after it. For example: "a\r\nb\r\n;CRC=4660".
                FullText = FullText + CRC_STRING +
                           CRC.ToString();

                // StreamWriter overwrites the file. If the file did not exist, CRC stays 0 and the
                // new file holds only ";CRC=0".
                tw = new StreamWriter(aFileName);

                tw.Write(FullText);
            }
            finally
            {
                tw.Close();
                tw.Dispose();
            }
        }

        //Check the CRC value in the given file
        public static bool CheckCRC(string aFileName)
        {
            //Variable Declaration
            string str = null;
            bool First = true;
            bool SimResult = false;
            StringBuilder strbFileData = new StringBuilder();
            TextReader tr = null;
            string FullText = null;
            string strCRC = "";
            UInt16 CRC = 0;


            //Recalculate CRC on the existing file
            if (File.Exists(aFileName))
            {
                First = true;
                tr = new StreamReader(aFileName);
                while ((str = tr.ReadLine()) != null)
                {
                    strbFileData.AppendLine(str);
                    string strCheckForCRC = str;

                    // Lines shorter than 5 characters are compared whole, so they can never equal
                    // the marker and are always hashed.
                    if (str.Length >= 5)
                    {
                        strCheckForCRC = str.Substring(0, 5);
                    }

                    if (strCheckForCRC != CRC_STRING)
                    {
                        if (!First)
                            str = (Environment.NewLine) + str;
                        else //the first line of the file shouldnt contain the caridge
                            First = false;
                        GetByteCrc(str, ref CRC);
                    }
                    else
                    {
                        // Keeps the text after the marker; if there are several checksum lines,
                        // the last one read wins.
                        strCRC = str.Substring(5, str.Length - 5);
                    }
                }
            }
            if (tr != null)
            {
                tr.Close();
                tr.Dispose();
            }
            GetByteCrc("\r", ref CRC);

            // Compares as decimal text. A missing file or a file without a marker leaves strCRC
            // empty, so the result is false.
            if (strCRC == CRC.ToString())
            {
                SimResult = true;
            }
            else
            {
                SimResult = false;
            }
            return SimResult;
        }

        /// <summary>
        /// Each ASCII byte (non-ASCII characters encode as '?') is XORed into the high byte. Then,
        /// eight times, the top bit is taken as z, 0x810 is XORed in when z is 1, and the value
        /// shifts left with z fed back in as bit 0. After each byte, 0x444B is XORed in. The
        /// running value starts from CRC and is written back to it, so calls can be chained line by
        /// line.
        /// </summary>
        public static UInt16 GetByteCrc(string S, ref UInt16 CRC)
        {
            int i;
            byte ii, z;


            UInt16 SB = CRC;
            byte[] ByteArray = new ASCIIEncoding().GetBytes(S);
            for (i = 0; i <= ByteArray.Length - 1; i++)
            {
                SB = (UInt16)(SB ^ (ByteArray[i] << 8));
                for (ii = 0; ii <= 7; ii++)
                {
                    z = Convert.ToByte(SB >> 15);
                    if (z != 0) SB = (UInt16)(SB ^ 0x810);
                    SB = (UInt16)((SB << 1) + z);
                }
                SB = (UInt16)(SB ^ 0x444B);
            }

            CRC = SB;
            return SB;
        }

        /// <summary>
        /// Retrieve the product selected by the user
        /// </summary>
        public static string GetCurrentProductName(TreeNode treeNode)
        {
            string strProduct = string.Empty;

            // The TreeView path uses '\' between levels; for example "Prod\V1\Page" gives "Prod",
            // and a top-level node gives its whole path.
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                strProduct = treeNode.FullPath.Split('\\')[0].ToString();

            }
            else
            {
                strProduct = treeNode.FullPath;
            }
            return strProduct;
        }

        public static string GetCurrentProductVersion(TreeNode treeNode)
        {
            string strProduct = string.Empty;

            // Takes the second level, for example "V1" from "Prod\V1\Page"; a top-level node gives
            // an empty string.
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                strProduct = treeNode.FullPath.Split('\\')[1].ToString();

            }
            else
            {
                strProduct = "";
            }
            return strProduct;
        }

    }
}
