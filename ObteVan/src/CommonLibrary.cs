/*
 * Static helpers for a meter configuration tool: hex and ASCII byte conversions, tariff byte
 * streams, date codes counted from 1 January 1988, two CRC routines, a comms log, and key-press
 * and text validation. The tariff helpers come in matching pairs. WriteTariffToFile inserts CR LF
 * after every eighth byte and LoadTariffFromFile drops those positions again. WriteTariffToXMLFile
 * saves and signs a hex string that LoadTariffFromXMLFile and ValidateTariffXMLFile read back and
 * check. AppendCRCToFile and CheckCRC chain GetByteCrc over lines in the same order,
 * GetPactDateFormat and GetPactFormatDate are inverse encodings of a year offset and a 366-day
 * index, and several methods log exceptions through Logger and return what they have while the
 * XML, CRC and factory file methods let exceptions reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;
using XMLDSIGNLibrary;
using Spark.Extensions;
namespace ObteVan
{
    public static class CommonLibrary
    {
        public static string CLConnectionArgument;
        public static string CLAccessLevelDetail;

        #region Create comms log
        /// <summary>
        /// To create a communication log text file
        /// </summary>
        /// <param name="ALogText"></param>
        public static void CreateCommsLog(string ALogText)
        {
            // w stays null until a writer is opened, so the finally block closes only a writer
            // that actually exists.
            StreamWriter w = null;
            try
            {
                string ALogFileName = "ConfigViewCommsLog.txt";
                string ARegisteryKey = "05-CommLogFolder";
                // LibraryRegistery.GetDatabasePath turns the fixed log file name and the key into
                // the path that is opened below.
                string AFilePath = LibraryRegistery.GetDatabasePath(ALogFileName, ARegisteryKey);

                // A new file is created when none exists; otherwise AppendText writes at the end,
                // so earlier entries are kept.
                if (!File.Exists(AFilePath))
                {
                   w = new StreamWriter(AFilePath);
                }
                else
                {
                    w = File.AppendText(AFilePath);
                }

                // Each entry is a blank line followed by the text and DateTime.Now in brackets,
                // formatted by the current culture.
                w.WriteLine();
                w.WriteLine(ALogText + "( " + DateTime.Now.ToString() + " )");
            }
            catch (System.Exception er)
            {
                // Any exception while resolving the path or writing is logged and swallowed, so
                // the caller gets no signal that the entry was lost.
                Logger.Log("CommonLibrary", "CreateCommsLog :" + er.Message);
                //Exit In Silence
            }
            finally
            {
                if (w != null)
                    w.Close();
            }            
            
        }
        #endregion 
        #region String to Byte Array
        /// <summary>
        /// To convert passing Hex string to byte array
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] StringToByteArray(String hex)
        {
            // Null or empty input returns null, not an empty array.
            byte[] arr = null;
            if (!string.IsNullOrEmpty(hex))
            {
                hex = hex.Replace(" ", "");
                // An odd digit count gets a leading zero, so "ABC" becomes "0ABC" and yields
                // {0x0A, 0xBC}.
                if (hex.Length % 2 != 0)
                    hex = "0" + hex;
                arr = new byte[hex.Length / 2];
                for (int i = 0; i < hex.Length; i += 2)
                {
                    // Each pair of characters is parsed base 16; a non-hex character makes
                    // Convert.ToByte throw FormatException, which is not caught here.
                    arr[i / 2] = Convert.ToByte((Convert.ToString(hex[i]) + Convert.ToString(hex[(i + 1)])), 16);
                }
            }
            return arr;
        }
        #endregion
        #region To write tariff to a file
        /// <summary>
        /// To write tariff to a file
        /// </summary>
        /// <param name="AFileName"></param>
        /// <param name="ATariffList"></param>
        public static void WriteTariffToFile(string AFileName, Collection<List<byte>> ATariffList)
        {
            // Widthcount runs across all the lists, not per list, so the line break falls after
            // every eighth byte of the whole tariff.
            int Widthcount = 0;
            string AStr;
            // FileMode.Create replaces any existing file of that name.
            using (BinaryWriter writer = new BinaryWriter(File.Open(AFileName, FileMode.Create)))
            {
                for (int i = 0; i < ATariffList.Count; i++)
                {
                    for (int j = 0; j < ATariffList[i].Count; j++)
                    {
                        // Formatting the byte as hex and parsing it back writes the same byte
                        // value.
                        AStr = ATariffList[i][j].ToString("X");
                        writer.Write(Convert.ToByte(AStr, 16));
                        Widthcount++;
                        // After every eighth byte a CR (0x0D) and LF (0x0A) are written, giving
                        // ten-byte rows; 16 tariff bytes produce a 20-byte file.
                        // LoadTariffFromFile relies on this layout.
                        if ((Widthcount) % 8 == 0)
                        {
                           
                            AStr = "0d";
                            writer.Write(Convert.ToByte(AStr, 16));
                            AStr = "0a";
                            writer.Write(Convert.ToByte(AStr, 16));
                        }
                    }
                }
            }
        }
        #endregion
        #region Load Txaiff from file
        /// <summary>
        /// To load tariff from file
        /// </summary>
        /// <param name="AFileName"></param>
        /// <returns></returns>
        public static List<byte> LoadTariffFromFile(string AFileName)
        {
            List<byte> TariffList = new List<byte>();
            // The stream is opened outside the try, so a missing or unreadable file throws to the
            // caller instead of being logged.
            FileStream fs = new FileStream(AFileName, FileMode.Open, FileAccess.Read);
            try
            {
                int tariff;
                int loopCounter = 0;
                string AStr;
                // ReadByte returns -1 at end of stream and 0 to 255 otherwise.
                while ((tariff = fs.ReadByte()) != -1)
                {                                        
                    // Positions 8 and 9 of every ten-byte row are the CR LF pair written by
                    // WriteTariffToFile and are skipped; a 20-byte file yields the bytes at
                    // positions 0-7 and 10-17, 16 in all. Any other file is stripped by the same
                    // position rule whatever it holds.
                    if (loopCounter%10 != 8 && loopCounter%10 != 9)// To remove line feed at the end
                    {
                        // The hex format and parse round trip gives back the same value the cast
                        // alone would.
                        AStr = String.Format("{0:X2}", tariff);
                        TariffList.Add((byte)(int.Parse(AStr, NumberStyles.HexNumber)));
                    }
                    loopCounter++;
                }                
                
            }
            catch (System.Exception er)
            {
                // A read error is logged and the bytes gathered so far are returned.
                Logger.Log("CommonLibrary", "LoadTariffFromFile " + er.Message);
            }
            finally
            {
                fs.Close();
            }
            return TariffList;
        }
        #endregion
        #region To convert and get byte array from string
        /// <summary>
        /// To get byte array.
        /// </summary>
        /// <param name="AStr"></param>
        /// <returns></returns>
        public static byte[] getAsciiByteArrayFromString(string AStr)
        {
            // ASCIIEncoding turns characters outside ASCII into '?' (0x3F); a null string throws
            // ArgumentNullException.
            return new ASCIIEncoding().GetBytes(AStr);
        }
        #endregion

        #region Convert a Hex String to Byte Array
        /// <summary>
        /// To convert hex string to byte array.
        /// </summary>
        /// <param name="AStr"></param>
        /// <returns></returns>
        public static byte[] HexStringToByteArray(string AStr)
        {
            // Unlike StringToByteArray, no leading zero is added and null is not checked, so the
            // input must hold an even count of hex digits once spaces are removed.
            AStr = AStr.Replace(" ", "");
            byte[] bytes = new byte[AStr.Length / 2];
            for (int i = 0; i < AStr.Length; i += 2)
            {
                // Example: "0A FF" becomes "0AFF", read as the pairs "0A" and "FF", giving {0x0A,
                // 0xFF}.
                bytes[i / 2] = System.Convert.ToByte(AStr.Substring(i, 2), 16);
            }
            return bytes;
        }
        #endregion

        #region Convert a Byte Array to Hex String
        /// <summary>
        /// To convert byte array to a hex string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ByteArrayToHexString(byte[] data)
        {
            //String Format "X2" has limitation as it cannt be used to format negative whole numbers that are interpreted as unsigned values
            if (data == null)
                return "";
            // Each byte takes three characters: two hex digits plus a separating space.
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            // Convert.ToString(b, 16) gives lowercase digits, so the text is uppercased and the
            // final space trimmed: {0x0A, 0xFF} gives "0A FF". CheckReply compares replies in
            // exactly this shape.
            return sb.ToString().ToUpper().Trim();
        }
        #endregion

        /// <summary>
        /// Same text as ByteArrayToHexString, including "" for null.
        /// </summary>
        public static String GetHexDataBytes(byte[] Databuffer)
        {
            return ByteArrayToHexString(Databuffer);
        }

        #region Convert Ascii String to Byte Array
        /// <summary>
        /// To convert Ascii string to byte array
        /// </summary>
        /// <param name="AStr"></param>
        /// <returns></returns>
        public static byte[] ConvertStringToByteArray(string AStr)
        {
            // Each char is cast straight to byte, so only its low eight bits survive: 'é' (U+00E9)
            // becomes 0xE9, where getAsciiByteArrayFromString would give 0x3F.
            byte[] bytes = new byte[AStr.Length];
            for (int i = 0; i < AStr.Length; i++)
            {
                bytes[i] = (byte)Convert.ToChar(AStr[i]);
            }
            return bytes;
        }
        #endregion
        #region Get String From Byte Array
        /// <summary>
        /// To Get String From Byte Array
        /// </summary>
        /// <param name="AStr"></param>
        /// <returns></returns>
        public static string GetStringFromByteArray(byte[] Abytearray)
        {
            // ASCII decoding turns any byte above 0x7F into '?'.
            return (System.Text.Encoding.ASCII.GetString(Abytearray));
        }
        #endregion

        #region Get a List of bytes from a Hex String
        /// <summary>
        /// To get a list of bytes from a hex string
        /// </summary>
        /// <param name="AHexStr"></param>
        /// <returns></returns>
        public static List<byte> GetListOfBytesOfHexString(String AHexStr)
        {
            List<byte> List = new List<byte>();
            byte Data;
            // Reads exactly eight bytes from character offsets 0, 3, 6 and so on up to 21. The
            // input must therefore be at least 23 characters of two-digit hex values separated by
            // one character, as ByteArrayToHexString produces for eight bytes; a shorter string
            // throws from Substring.
            for (int i = 0; i < 24; i += 3)
            {
                Data = byte.Parse(AHexStr.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                List.Add(Data);
            }
            return List;
        }
        #endregion
        #region To get checksum of a block
        /// <summary>
        /// To get checksum of a block
        /// </summary>
        /// <param name="ABlocks"></param>
        /// <returns></returns>
        public static byte GetCheckSumOfBlock(byte[] ABlocks)
        {
            // Starting from zero and XOR-ing every byte means an empty block gives 0, and {0x01,
            // 0x02, 0x03} also gives 0, since 1 ^ 2 = 3 and 3 ^ 3 = 0.
            byte ABlockCheckSum = 0;
            for (int cnt = 0; cnt < ABlocks.Length; cnt++)
            {
                ABlockCheckSum = (byte)(ABlockCheckSum ^ ABlocks[cnt]);
            }
            return ABlockCheckSum;
        }
        #endregion
        #region To convert list to 8 byte Block
        /// <summary>
        /// Splits the byte list into blocks of 8 bytes; bytes left over after the last full block are not added
        /// </summary>
        /// <param name="AList"></param>
        /// <param name="AColOfEightByteBlock"></param>
        public static void ConvertListToEightByteBlocks(List<byte> AList, ref Collection<List<byte>> AColOfEightByteBlock)
        {
            // The ref argument is replaced by a fresh collection, so anything it held before is
            // dropped.
            AColOfEightByteBlock = new Collection<List<byte>>();
            List<byte> Temp = new List<byte>();
            for (int k = 0; k < AList.Count; k++)
            {
                Temp.Add(AList[k]);
                // Each full block is added and a new list started, so no two blocks share a list
                // instance. Calling PadBytesToMakeEightBytePacket first makes every byte land in a
                // block; 20 unpadded bytes give two blocks.
                if (Temp.Count == 8)
                {
                    AColOfEightByteBlock.Add(Temp);
                    Temp = new List<byte>();
                }
            }
        }
        #endregion
        #region Pad bytes to make 8 byte packet
        /// <summary>
        /// To pad bytes to make the key block into 8 bytes
        /// </summary>
        /// <param name="AList"></param>
        public static void PadBytesToMakeEightBytePacket(List<byte> AList)
        {
            // The list is changed in place.
            int i = AList.Count;
            if (i % 8 == 0)
                return;
            else
            {
                // Zeros are added up to the next multiple of eight: 13 bytes gets 8 - 5 = 3 zeros,
                // reaching 16, and an empty list is left empty.
                int AQuo = (8 - (i % 8));
                for (int t = 1; t <= AQuo ; t++)
                    AList.Add(0);
            }
        }
        #endregion
        #region to check response of a command
        /// <summary>
        /// This is to check whether the response is matching with the expected response
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="AExpectedReply"></param>
        /// <returns></returns>
        public static bool CheckReply(byte[] temp, String AExpectedReply)
        {
            // The reply is rendered as uppercase spaced hex and must match AExpectedReply exactly,
            // so the expected text must use the same "06 15" spacing and case.
            if (String.Compare(CommonLibrary.GetHexDataBytes(temp).Trim(), AExpectedReply) == 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Overload method to check the response of a command.
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="ACount"></param>
        /// <returns></returns>
        public static bool CheckReplyBytesCount(byte[] temp, int ACount)
        {
            // Only the length is checked, not the content.
            if (temp.Length == ACount)
                return true;
            else
                return false;
        }
        #endregion
        #region To get string format of minutes
        /// <summary>
        /// To get string format of minutes
        /// </summary>
        /// <param name="Minutes"></param>
        /// <returns></returns>
       public static string GetStringFormatOfMinutes(int Minutes)
       {
           // Hours are not wrapped at 24: 605 minutes gives "10:05" and 1500 gives "25:00".
           int aHour = Minutes / 60;
           int Minute = Minutes % 60;
           string ST_Hour = (aHour.ToString().PadLeft(2, '0'));
           string ST_Minute = (Minute.ToString().PadLeft(2, '0'));
           return (ST_Hour + ":" + ST_Minute);
      }
       #endregion
     
        #region Merge two lists        
        /// <summary>
        /// To merge two lists
        /// Just straight forward to merge the two list N Time. so result will be sequential
        /// </summary>
        /// <param name="FirstList"></param>
        /// <param name="SecondList"></param>
        /// <param name="MergedList"></param>
        public static void MergeTwoList(List<byte> FirstList, List<byte> SecondList, ref List<byte> MergedList)
        {
            // Both inputs are copied into one array, first list then second, and MergedList is
            // replaced by a new list over that array; the inputs are not changed.
            byte[] arr = new byte[FirstList.Count + SecondList.Count];
            Buffer.BlockCopy(FirstList.ToArray(), 0, arr, 0, FirstList.Count);
            Buffer.BlockCopy(SecondList.ToArray(), 0, arr, FirstList.Count, SecondList.Count);
            MergedList = new List<byte>(arr);
            
        }
        #endregion
        #region Pad Bytes
        /// <summary>
        /// Pad bytes to tariff format in tariff encoder
        /// </summary>
        /// <param name="tempCol"></param>
        public static void PadBytestoCollection(Collection<List<byte>> tempCol)
        {
            int x;
            int HeaderVal;
            int total = 0;
            // The byte count is summed over every list in the collection.
            for (int i = 0; i < tempCol.Count; i++)
            {
                total += tempCol[i].Count;
            }
            if ((total % 8) != 0)
            {
                // The shortfall to the next multiple of eight is appended as zeros to the last
                // list, so 21 bytes gets 3 zeros to reach 24.
                int Quotient = 8 - (total % 8);
                for (int j = 0; j < Quotient; j++)
                {
                    tempCol[tempCol.Count - 1].Add((byte)(0));
                }
                // x is the number of eight-byte blocks after padding and HeaderVal is one less: 24
                // bytes gives x = 3 and HeaderVal = 2.
                x = ((total + Quotient) / 8);
                HeaderVal = x - 1;
            }
            else
            {
                x = (total / 8);
                HeaderVal = x - 1;
            }
            // The block count minus one goes into byte 4 of the first list, so the collection must
            // not be empty and its first list must hold at least five bytes.
            tempCol[0][4] = ((byte)HeaderVal);
        }
        #endregion
        #region Set Behaviour Bits
        /// <summary>
        /// Set behaviour bits based on the class_id
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="AClassId"></param>
        public static void SetDefaultBehaviourBits(ref int x, ref int y, int AClassId)
        {
            // Class id 1 sets x = 0 and y = 2, id 2 sets x = 0 and y = 1, and id 3 sets x = 0 and
            // y = 3. Any other id leaves x and y as the caller passed them.
            switch (AClassId)
            {
                case (int)ClassIdTypes.Extended_Register:// Extended Register
                    x = 0;
                    y = 2;
                    break;
                case (int)ClassIdTypes.Demand_Register:// Demand Register
                    x = 0;
                    y = 1;
                    break;
                case (int)ClassIdTypes.Profile_Generic:// Profile Generic
                    x = 0;
                    y = 3;
                    break;
            }
        }
        #endregion
        #region Get Pact Date Format
        /// <summary>
        /// To get pact date format of the passing date
        /// </summary>
        /// <param name="dateTimeValue"></param>
        /// <returns></returns>
        public static ushort GetPactDateFormat(DateTime dateTimeValue)
        {
            // Day numbers are laid out as if every year had 366 days. In a non-leap year every day
            // from March on is shifted up by one, so 1 March always has index 60.
            int offsetByOneForNonLeapYear = 0;
            if ((DateTime.IsLeapYear(dateTimeValue.Year) == false) && (dateTimeValue.Month > 2))
            {
                offsetByOneForNonLeapYear = 1;
            }

            int noOfDays = 0;
            noOfDays = ((dateTimeValue.DayOfYear - 1) + offsetByOneForNonLeapYear);

            // The year offset from 1988 goes in bits 9 and up and the day index in the low nine
            // bits. Example: 1 March 2023 has DayOfYear 60, giving index 59 + 1 = 60, and (2023 -
            // 1988) << 9 = 17920, so the result is 17920 | 60 = 17980. Only years 1988 to 2115 fit
            // in the ushort.
            return (ushort)(((dateTimeValue.Year-1988) << 9) | noOfDays);
        }
        #endregion
        #region Get Pact Date Format
        /// <summary>
        /// Get pact date format
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static DateTime GetPactFormatDate(int Value)
        {
            int Year = 0;
            // The low nine bits hold the zero-based day index, so one is added to get a day number
            // from 1 to 512.
            int DayofYear = ((Value & (511)) + 1);
            int RhsOrignalDOY = DayofYear;
            // The bits above bit 8 are the year offset from 1988; both branches below give 1988
            // plus that offset.
            int TempYear = (Value >> 9);

            if (TempYear == 0)
            {
                Year = 1988;
            }
            else
            {
                Year = 1988 + TempYear;
            }
            DateTime date = new DateTime(Year, 1, 1);
            // Day 366 does not exist in a non-leap year, so it is first pulled back to 365 for the
            // search below.
            if (DayofYear == 366)
            {
                if (DateTime.IsLeapYear(date.Year) == false)
                {
                    DayofYear = (DayofYear - 1);
                }
            }
            // Steps forward one day at a time from 1 January until the day of year matches; a
            // number the year never reaches leaves the date 366 days past 1 January.
            for (int i = 1; i <= 366; i++)
            {
                if (date.DayOfYear == DayofYear)
                {
                    break;
                }
                date = date.AddDays(1);
            }
            //FixUp to handle invalid date format in non leap years.
            if (DateTime.IsLeapYear(date.Year) == false)
            {
                // Undoes the encoder's shift: in a non-leap year an index from March on was raised
                // by one, so the date found is moved back a day. Example: 17980 gives day 61 of
                // 2023, which is 2 March, moved back to 1 March.
                if (date.Month > 2)
                {
                    date = date.AddDays(-1);
                }
            }
            //Fix upto handle the received day of 31th, when user onputs 12-31-9999 as START_DATE in Pact Format.
            if ((RhsOrignalDOY == 366) && (DateTime.IsLeapYear(date.Year) == false))
            {
                date = date.AddDays(1);
            }

            return date;
        }
        #endregion
        #region Get No of days in PactFormat
        /// <summary>
        /// Get number of days in pact format
        /// </summary>
        /// <param name="ACurrentDate"></param>
        /// <returns></returns>
        public static uint GetNoOfDaysInPactFormat(DateTime ACurrentDate)
        {
            // Whole days since 1 January 1988; TimeSpan.Days drops any time of day.
            DateTime ALatestDate = new DateTime(1988, 1, 1);
            return (uint)(ACurrentDate.Subtract(ALatestDate)).Days;
        }
        #endregion
        #region Get Pact Date By No of Days
        /// <summary>
        /// Get pact date by number of days.
        /// </summary>
        /// <param name="NoOfDays"></param>
        /// <returns></returns>
        public static DateTime GetPactDateByNoOfDays(int NoOfDays)
        {
            // Inverse of GetNoOfDaysInPactFormat for dates at midnight: 0 gives 1 January 1988.
            DateTime ReferenceDate = new DateTime(1988, 1, 1);
            return ReferenceDate.AddDays(NoOfDays);
        }
        #endregion
        #region Method to get subsection data
        /// <summary>
        /// Method to get subsection data
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="APOS"></param>
        /// <param name="dicSecAndSubSec"></param>
        /// <returns>The entries of each subsection, as hex strings, keyed by subsection number.</returns>
        public static Dictionary<int, Collection<string>> GetSubsectionDataWithSize(byte[] temp, int APOS, Dictionary<int, Dictionary<int, int>> dicSecAndSubSec)
        {
            // Whatever has been decoded is returned, even when decoding stops on an exception.
            Dictionary<int, Collection<string>> ASubSectionColObj = new Dictionary<int, Collection<string>>();
            try
            {           
                int TotalBytesToDecode, m_SectionId, SubSectionCount, NoOfElements, SubSectionByteSize;
                int StartingByte = APOS;
                Collection<string> ARowColObj = new Collection<string>();
                string ALineStr = "";
                // TotalBytesToDecode is measured from the starting position and covers the size
                // word itself plus the bytes it counts; the byte order of the word is whatever
                // LibraryListOperations.ReadWordDataType reads.
                TotalBytesToDecode = LibraryListOperations.ReadWordDataType(temp, APOS) + 2; // The size word does not count its own two bytes.
                APOS += 2;      // Increment the progress Indicator by 2.
                m_SectionId = temp[APOS];
                APOS++;     // Increment the progress Indicator by 1.
                // dicSecAndSubSec maps a section id to the element byte size of each subsection,
                // keyed by subsection number from 1. An unknown section id throws
                // KeyNotFoundException, which is logged below and yields an empty result.
                SubSectionCount = dicSecAndSubSec[m_SectionId].Count + 4; // Last 4 are empty in the definition. So adding 4.
                // Exit the loop when it reached execeeds  
                for (int i = 1; i <= SubSectionCount; i++)
                {
                    // Decoding ends once the bytes consumed since the start reach the declared
                    // total, even if fewer subsections were read than the loop allows.
                    if ((APOS - StartingByte) >= TotalBytesToDecode) break;     // Because Some subsections are not used fully.

                    // Each subsection starts with a count byte, and APOS points at it here.
                    NoOfElements = temp[APOS];
                    // A subsection number missing from the section's inner dictionary throws
                    // KeyNotFoundException, caught below, so every number reached before the size
                    // stops the loop needs an entry.
                    SubSectionByteSize = dicSecAndSubSec[m_SectionId][i];                    
                    for (int j = 1; j <= NoOfElements; j++)
                    {
                        // APOS is advanced before each read, so after the inner loops it points at
                        // the last byte of the subsection.
                        for (int k = 1; k <= SubSectionByteSize; k++)
                        {
                            APOS++;
                            ALineStr += temp[APOS].ToString("X2");
                        }
                        // Each element becomes one uppercase hex string of SubSectionByteSize * 2
                        // characters.
                        ARowColObj.Add(ALineStr);
                        ALineStr = "";
                    }
                    ALineStr = "";
                    ASubSectionColObj.Add(i, ARowColObj);
                    ARowColObj = new Collection<string>();
                    // Moves past the last element byte to the next count byte. Example: starting
                    // at 0 with a size word of 6 (total 8), the section id at 2 and a count of 2
                    // at 3 with two-byte elements, bytes 4 to 7 give two strings; APOS becomes 8,
                    // and 8 - 0 >= 8 ends the loop.
                    APOS++;
                }                 
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "GetSubsectionDataWithSize :" + er.Message);
            }

            return ASubSectionColObj;
        }
        #endregion
        #region String array to string
        public static string StringArrayToString(string[] stringarray)
        {
            string tempString="";
            try
            {
                // Elements are concatenated with no separator; a null element adds nothing, and a
                // null array is logged and gives an empty string.
                for (int i = 0; i < stringarray.Length; i++)
                    tempString += stringarray[i];
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "StringArrayToString :" + er.Message);
            }

            return tempString;
        }
        #endregion
        #region ExtractVarValueFromClemFile
        public static UInt64 ExtractVarValueFromClemFile(string VarName, string Filename)
        {
            string AStr;
            UInt64 AVarValue = 0;
            try
            {
                // A missing file, a name never found and a failed parse all give 0; read and parse
                // errors are logged.
                if (File.Exists(Filename))
                {
                    StreamReader ClemFile = new StreamReader(Filename);
                    while ((AStr = ClemFile.ReadLine()) != null)
                    {
                        AStr = AStr.Trim();
                        // The name has to appear after the first character of the trimmed line,
                        // since a match at index 0 is skipped.
                        if (AStr.IndexOf(VarName) > 0)
                        {
                            // The value is the text before the first space, read as hex: a line
                            // "1F00 Name" gives 0x1F00 = 7936. Only the first matching line is
                            // used.
                            AVarValue = UInt64.Parse(AStr.Substring(0, AStr.IndexOf(' ')).Trim(), System.Globalization.NumberStyles.AllowHexSpecifier);
                            break;
                        }
                    }
                    ClemFile.Close();
                }
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "ExtractVarValueFromClemFile :" + er.Message);
            }
            return AVarValue;
        }
        #endregion
        #region GetHashInfo
        public static List<string> GetHashInfo(string Filename)
        {
            List<string> AHashInfo = new List<string>();
            try
            {
                bool BlockStarted = false;
                // Returns an empty list when the file does not exist.
                if (File.Exists(Filename))
                {
                    string AStr;
                    StreamReader HashReader = new StreamReader(Filename);
                    while ((AStr = HashReader.ReadLine()) != null)
                    {
                        AStr = AStr.Trim();
                        // Collects the first run of consecutive trimmed lines that start with '#'.
                        // Lines before the run are ignored, and the first non-'#' line after it
                        // ends the read.
                        if (AStr[0] == '#')
                        {
                            AHashInfo.Add(AStr);
                            BlockStarted = true;
                        }
                        else if (BlockStarted)
                        {
                            break;
                        }
                    }
                    HashReader.Close();
                }
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "GetHashInfo " + er.Message);
            }
            return AHashInfo;
        }


        
        public static string GetHashStringWithBitEnabled(string AHashString, string AHashSearchCode, bool AIsCreateNewString, int ABitPosition)
        {
            StringBuilder AHashValue = new StringBuilder(String.Empty);
            string ALFSRData = String.Empty;
            // A new hash starts from the fixed literal rather than from the text in AHashString.
            if (AIsCreateNewString)
                ALFSRData = "0000000000000000000000000000000000000000000000000000000000000000";
            else
            {
                // Otherwise the hex value is what remains of AHashString once the search code is
                // removed and the text trimmed.
                ALFSRData = AHashString.Replace(AHashSearchCode, "").Trim();

            }
            AHashValue = ConvertHextoBinaryString(ALFSRData);
            // Index 0 is the leftmost bit of the first hex digit. Example: a remaining value "00"
            // expands to "00000000", and setting position 0 gives "10000000", which converts back
            // to "80". A position beyond the bit string throws ArgumentOutOfRangeException.
            AHashValue[ABitPosition] = '1';

            // The result is the trimmed search code, one space and the new hex value. The value
            // keeps the input's digit count, since four bits come back from each hex digit.
            return AHashSearchCode.Trim() + " " + ConvertBinarytoHexString(AHashValue.ToString());
        }

        public static void GenerateFactoryModeFile(List<string> Alist, string FileName)
        {
            StreamWriter sw = null;
            try
            {
               // CreateText creates the file or overwrites an existing one, and each entry is
               // written on its own line.
               FileInfo info = new FileInfo(FileName);
               sw = info.CreateText();
               for (int i = 0; i < Alist.Count; i++)
               {
                   sw.WriteLine(Alist[i]);
               }
            }
            finally
            {
                sw.Close();
            }
        }

        public static void AppendCRCToFile(String aFileName)
        {
            String CrcString = ";CRC=";
            String aTempStr = null;
            String newClemFile = null;
            bool firstFlag = true;
            StringBuilder aFileString = new StringBuilder();
            TextReader reader = null;
            TextWriter writer = null;
            // crc starts at zero and is carried through every GetByteCrc call by ref, so the
            // checksum covers the whole file in order.
            ushort crc = 0;
            try
            {
                if (System.IO.File.Exists(aFileName))
                {
                    firstFlag = true;
                    reader = new StreamReader(aFileName);
                    while ((aTempStr = reader.ReadLine()) != null)
                    {
                        // Existing ";CRC=" lines are left out of both the new text and the
                        // checksum, so running this again replaces the old value rather than
                        // adding a second one.
                        if (aTempStr.StartsWith(CrcString, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        // AppendLine stores each line with Environment.NewLine, so the rewritten
                        // file keeps one line per source line.
                        aFileString.AppendLine(aTempStr);
                        // The checksum sees the lines joined by Environment.NewLine: the first
                        // line as is, and each later one with the newline before it. CheckCRC uses
                        // the same joining, and both finish with a single "\r".
                        if (!firstFlag)
                        {
                            aTempStr = Environment.NewLine + aTempStr;
                        }
                        else
                        {
                            firstFlag = false;
                        }
                        GetByteCrc(aTempStr, ref crc);
                    }
                    reader.Close();
                    reader.Dispose();
                    GetByteCrc("\r", ref crc);
                }

                newClemFile = aFileString.ToString();
                int i = newClemFile.IndexOf(CrcString);
                if (i >= 0)
                {
                    newClemFile = newClemFile.Remove(i, CrcString.Length);
                }
                // The checksum is written as a decimal number right after the text, with no
                // newline after it, for example ";CRC=1234".
                newClemFile = newClemFile + CrcString + Convert.ToString(crc);
                // A StreamWriter over the same path replaces the file's contents.
                writer = new StreamWriter(aFileName);
                writer.Write(newClemFile);
            }
            finally
            {
                writer.Close();
                writer.Dispose();
            }
        }

        public static bool CheckCRC(String aFileName)
        {
            String CrcString = ";CRC=";
            String aTempStr = null;
            bool firstFlag = true;
            bool fileStatus = false;
            StringBuilder aFileString = new StringBuilder();
            TextReader reader = null;
            String CRC = "";
            ushort crc = 0;
            // If the file is missing, no stored value is found, so the empty CRC text never equals
            // the computed decimal and the result is false.
            if (System.IO.File.Exists(aFileName))
            {
                firstFlag = true;
                reader = new StreamReader(aFileName);
                while ((aTempStr = reader.ReadLine()) != null)
                {
                    aFileString.AppendLine(aTempStr);

                    string CrcPartialString = aTempStr;
                    // Lines shorter than five characters are compared whole and so can never match
                    // the marker.
                    if (aTempStr.Length >= 5)
                        CrcPartialString = aTempStr.Substring(0, 5);

                    if (CrcPartialString == CrcString)
                    {
                        // The text after the marker is kept as the stored checksum; if several
                        // marker lines exist, the last one wins.
                        CRC = aTempStr.Substring(5,(aTempStr.Length-5));
                    }
                    else
                    {
                        // Every other line is chained into the checksum in the same order and with
                        // the same newline joining as in AppendCRCToFile.
                        if (!firstFlag)
                        {
                            aTempStr = Environment.NewLine + aTempStr;
                        }
                        else
                        {
                            firstFlag = false;
                        }
                        GetByteCrc(aTempStr, ref crc);
                    }
                }
            }
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
            GetByteCrc("\r", ref crc);
            // The comparison is on decimal text, so the stored value must be written exactly as
            // Convert.ToString produces it, with no spaces or leading zeros.
            if (CRC == Convert.ToString(crc))
            {
                fileStatus = true;
            }
            else
            {
                fileStatus = false;
            }
            return fileStatus;
        }

        /// <summary>
        /// Show the CRC for a string
        /// </summary>
        /// <param name="S"></param>
        public static ushort GetByteCrc(string S, ref ushort CRC)
        {
            int I;
            byte J;
            byte Carry;
            ushort aCRC = CRC;

            // Characters outside ASCII become '?' before hashing.
            byte[] charArray = new System.Text.ASCIIEncoding().GetBytes(S);
            for (I = 0; I <= charArray.Length - 1; I++)
            {
                // Each byte is XOR-ed into the high byte of the running value.
                aCRC = (ushort)(aCRC ^ (charArray[I] << 8));

                for (J = 0; J <= 7; J++)
                {
                    // The top bit is taken before the shift. When it is set, the value is XOR-ed
                    // with 0x810, then shifted left with that bit rotated back into bit 0.
                    Carry = Convert.ToByte((aCRC >> 15));
                    if (Carry != 0)
                    {
                        aCRC = (ushort)(aCRC ^ (0x810));
                    }
                    aCRC = (ushort)((aCRC << 1) + Carry);//If Carry was 1, then the last bit becomes 1 because of this statement
                }
                // After the eight steps for each byte, the value is also XOR-ed with 0x444b.
                aCRC ^= 0x444b;
            }
            // The result is both written back through CRC and returned, so successive calls over
            // consecutive pieces of text chain into one checksum.
            CRC = aCRC;
            return aCRC;
        }

       
        #endregion
        #region  Manage two complement requirement.
       public static int ManageTwoComplement(double AValue)
       {
           // Works on the magnitude of the value truncated to int, so -5.7 becomes 5.
           string BinaryRepresentation = Convert.ToString(AValue < 0 ? (int)AValue * (-1) : (int)AValue, 2);
           BitArray invertedBits = new BitArray(BinaryRepresentation.Length);
           // Each binary digit is inverted, with j counting from the least significant bit, so the
           // BitArray has exactly as many bits as the magnitude has digits.
           for (int i = BinaryRepresentation.Length - 1, j = 0; i > -1; i--, j++)
           {
               invertedBits[j] = (Convert.ToBoolean(Convert.ToInt32(BinaryRepresentation[i].ToString())) == true) ? false : true;
           }
           int[] ABinaryCode = new int[1];
           invertedBits.CopyTo(ABinaryCode, 0);
           // Adding one to the inverted bits gives the two's complement within that bit width.
           // Example: 5 is "101", inverted "010" = 2, plus one gives 3, which is 8 - 5. The sign
           // of AValue does not change the result.
           return (ABinaryCode[0] + 1);
       }
        #endregion

       #region ExtractNibbles
       public static byte extractNibbles(byte byteValue, bool isLowNibble)
       {
           byte returnValue;
           if (isLowNibble)//ls nibble
           {
               // Example: 0xA7 gives 0x07 for the low nibble and 0x0A for the high one, the
               // division by 16 moving the top four bits down.
               returnValue = Convert.ToByte(0x0F & byteValue);
           }
           else//ms nibble
           {
               returnValue = Convert.ToByte((0xF0 & byteValue) / 16);
           }

           return returnValue;
       }
       #endregion

        #region CRC calculation

        /// <summary>
        /// Logic to calculate CRC16-CCIT
        /// </summary>
        /// <param name="ByteData"></param>
        /// <returns></returns>
       public static ushort GetCRC(byte[] ByteData, int len)
        {
            // Starts from 0 and processes bytes most significant bit first with polynomial 0x1021
            // and no final XOR.
            int aCRC = 0;
            try
            {
                // Only the first len bytes are used. A len larger than the array makes the index
                // throw, which is logged, and the value reached so far is returned.
                for (int i = 0; i < len; i++)//For 1->size Do
                {
                    aCRC = aCRC ^ (ByteData[i] << 8);
                    for (int j = 0; j < 8; j++)//For 1->8 Do
                    {
                        if ((aCRC & 0x8000) != 0)
                        {
                            aCRC = (aCRC << 1) ^ 0x1021;//bitvalue
                        }
                        else
                        {
                            aCRC = aCRC << 1;
                        }
                        // Masking keeps the running value within 16 bits after each shift, since
                        // the int would otherwise keep growing.
                        aCRC = (aCRC & 0xFFFF);
                    }
                }
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "GetCRC :-" + er.Message);
            }
            return (ushort)aCRC;
        }
        #endregion

        #region Format Tariff Data For Factory Configuration Block
       public static List<string> AppendTariffDataForFactoryConfiguration(Collection<List<byte>> ACollection, UInt64 BaseAddress)
       {
           List<string> ADataList = new List<string>();
           try
           {
               // WidthCount and HexStr run across list boundaries, so each output line holds eight
               // consecutive bytes of the whole collection; bytes left after the last full group
               // of eight are not written.
               int WidthCount = 0;
               string HexStr = "";
               for (int i = 0; i < ACollection.Count; i++)
               {
                   for (int j = 0; j < ACollection[i].Count; j++)
                   {
                       WidthCount++;
                       HexStr += ACollection[i][j].ToString("X2");
                       if (WidthCount == 8)
                       {
                           // Each line is the address in at least four uppercase hex digits, a
                           // space and 16 hex digits, and the address then grows by 8. Example:
                           // base 0x100 gives lines starting "0100 " and "0108 ".
                           ADataList.Add(BaseAddress.ToString("X4") + " " + HexStr);
                           BaseAddress += 8;
                           WidthCount = 0;
                           HexStr = "";
                       }
                   }
               }
           }
           catch (System.Exception er)
           {
               Logger.Log("CommonLibrary", "AppendTariffDataForFactoryConfiguration :-" + er.Message);
           }
           return ADataList;
       }

        #endregion

        #region ByteArray to Hex String
       /// <summary>
       /// To convert byte array to a hex string
       /// </summary>
       /// <param name="data"></param>
       /// <returns></returns>
       public static string ByteArrayToHexString(byte[] data, int Length)
       {
           //String Format "X2" has limitation as it cannt be used to format negative whole numbers that are interpreted as unsigned values
           StringBuilder sb = new StringBuilder(Length * 3);
           // Unlike the one-argument overload, the trailing space is kept and null is not
           // accepted: {0x0A, 0xFF} with Length 2 gives "0A FF ".
           for (int i = 0; i < Length; i++)
           {
               sb.Append(Convert.ToString(data[i], 16).PadLeft(2, '0').PadRight(3, ' '));
           }
           return sb.ToString().ToUpper();
       }
       #endregion

       #region ByteArray to String
        public static string ByteArrayToString(byte[] data, int Length)
       {
          string value="(";
           for (int i = 0; i < Length; i++)
           {
               // Values are written in decimal, each followed by ", ", so {1, 2} gives "(1, 2, )".
               value=value+data[i]+", ";
           }

           value = value + ")";

          return value;
       }
        #endregion
        #region ordinal text
       public static String GetOrdinalValue(this int number)
       {
           var mod = number % 10;
           // isTeen checks whether the tens digit is 1, so 11, 12 and 13, and also 111 or 212, get
           // "th".
           var isTeen = Math.Floor((double)(number / 10f)) % 10 == 1;

           if (isTeen == true)
           {
               return number.ToString() + "th";
           }

           // Otherwise the last digit picks the suffix: 21 gives "21st", 22 gives "22nd" and 103
           // gives "103rd".
           switch (mod)
           {
               case 1:
                   return number.ToString() + "st";

               case 2:
                   return number.ToString() + "nd";

               case 3:
                   return number.ToString() + "rd";

               default:
                   return number.ToString() + "th";
           }
       }
       #endregion
       #region Method to convert hex to binary string
        public static StringBuilder ConvertHextoBinaryString(string AHexValue)
       {
           StringBuilder BinaryStr = new StringBuilder(String.Empty);
           String CombinedStr = AHexValue;
           // This will give binary value
           for (int i = 0; i < CombinedStr.Length; i++)
           {
               char ch = CombinedStr[i];
               // Each hex digit becomes exactly four binary digits, so "A3" gives "10100011". A
               // non-hex character makes Convert.ToInt32 throw.
               BinaryStr.Append(Convert.ToString(Convert.ToInt32(ch.ToString(), 16), 2).PadLeft(4, '0'));
           }
           return BinaryStr;
       }
        /// <summary>
        /// To convert Combined string to a Hex keyblock
        /// </summary>
        /// <param name="ABinaryStr"></param>
        /// <returns></returns>
       public static string ConvertBinarytoHexString(String ABinaryValue)
       {
           string netBinaryString = String.Empty;
           // The binary text is left-padded with zeros to a multiple of four so each group maps to
           // one hex digit: "101" becomes "0101" and then "5".
           int strRemainder = (ABinaryValue.Length) % 4;
           if (strRemainder != 0)
           {
               ABinaryValue = new string('0',(4-strRemainder))+ABinaryValue;
           }

           for (int i = 0; i <= (ABinaryValue.Length - 4); i += 4)
           {
               // {0:X} writes uppercase digits, one per four-bit group.
               netBinaryString = netBinaryString + String.Format("{0:X}", Convert.ToByte(ABinaryValue.Substring(i, 4), 2));
           }
          
           return netBinaryString.ToString();
       }
        #endregion       

       #region IEC1107 Baudrate code to Baudrate convertions
       public static int getIEC1107BaudrateCodeToBaudrate(int aBaudCode)
       {
           switch (aBaudCode)
           {
               case (int)Baudrate.BaudRate300:
                   return 300;
               case (int)Baudrate.BaudRate600:
                   return 600;
               case (int)Baudrate.BaudRate1200:
                   return 1200;
               case (int)Baudrate.BaudRate2400:
                   return 2400;
               case (int)Baudrate.BaudRate4800:
                   return 4800;
               case (int)Baudrate.BaudRate9600:
                   return 9600;
               case (int)Baudrate.BaudRate19200:
                   return 19200;
               // Any code outside 0 to 6 falls back to 1200 baud.
               default:
                   return 1200;
           }
       }
       #endregion

        #region To Write the full tariff data to a an xml file
        /// <summary>
        /// To write a tariff to a xml file
        /// </summary>
        /// <param name="AFileName"></param>
        /// <param name="AFullTariff"></param>
        /// <param name="AObisCode"></param>
        /// <param name="AclassID"></param>
        /// <param name="AattributeID"></param>
        public static void WriteTariffToXMLFile(string AFileName, String AFullTariff, String AObisCode, string AclassID, string AattributeID)
        {
            XmlDocument xmldoc = null;
            try
            {
                //To write document.
                xmldoc = new XmlDocument();

                // The document is written into memory first, then loaded into an XmlDocument,
                // which is saved to the file.
                using (MemoryStream ms = new MemoryStream())   // MemoryStream to which the XML data is written
                using (XmlTextWriter writer = new XmlTextWriter(ms, Encoding.UTF8))   // a text-based writer with formatting control and whitespace management
                {
                    //Start the Xml with Encoding standard as UTF-8
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();

                    //Writing First tag.
                    writer.WriteStartElement("DeviceScript");
                    writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteAttributeString("xmlns", "xs", null, "http://www.w3.org/2001/XMLSchema");
                    writer.WriteAttributeString("xmlns", "urn:com:ssn:pc:program:schema:v2.0:SSN_COSEM_Program.xsd");
                    writer.WriteAttributeString("ScriptFormat", "SSNCosemProgramScript");
                    writer.WriteAttributeString("Version", "2.0");
                    writer.WriteAttributeString("ProgramType", "Full");
                    // DateCreated uses the local time at which the file is written.
                    writer.WriteAttributeString("DateCreated", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        
                        //Start - Writing File Info Container tag
                        writer.WriteStartElement("FileInfo");

                        writer.WriteElementString("Vendor", "Example Vendor Ltd.");

                        writer.WriteElementString("Model", "");

                        //Writing the version of the entry application as the source file.
                        writer.WriteElementString("SourceFile", "ConfigViewMC " + Assembly.GetEntryAssembly().GetName().Version.ToString());

                        writer.WriteElementString("Description", "Immediate Tariff");

                        writer.WriteElementString("Id", "");
                        writer.WriteEndElement(); // Stop writing FileInfo
                        //End - Writing Fileinfo Container tag

                        //Start - Writing ProgramScript container tag
                        writer.WriteStartElement("ProgramScript");

                            //Start - Writing DLMSCOSEM container
                            writer.WriteStartElement("DLMSCOSEM");

                                //Start - Writing DlmsDeviceOperations container
                                writer.WriteStartElement("DlmsDeviceOperations");
                                writer.WriteAttributeString("Length", "4");

                                //Start - Writing COSEMPDU Content Tag
                                writer.WriteStartElement("COSEMPDU");
                                    
                                    //Start - Writing Set-Request-Normal Containeer tag.
                                    writer.WriteStartElement("Set-Request-Normal");
                                    writer.WriteAttributeString("ClassId", AclassID);
                                    writer.WriteAttributeString("LogicalName", AObisCode);
                                    writer.WriteAttributeString("Attribute", AattributeID);
                                        writer.WriteStartElement("Value");
                                        writer.WriteAttributeString("format", "raw");
                                        // The tariff text becomes the element's text, so
                                        // LoadTariffFromXMLFile can read it back as the InnerText
                                        // of Set-Request-Normal.
                                        writer.WriteString(AFullTariff);
                                        writer.WriteEndElement();
                                    writer.WriteEndElement(); // Stop writing Set-Request-Normal
                                    // End - Writing Set-Request-Normal Containeer tag.
                                writer.WriteEndElement(); // Stop writing COSEMpdu
                                //End - Writing COSEMPDU Content Tag

                                //Start - Writing Delay Container Tag
                                //After the Set-Request Command, we have to wait 2 seconds and then go for LogOff
                                writer.WriteStartElement("Delay");
                                writer.WriteAttributeString("Seconds", "2");
                                writer.WriteAttributeString("LogOff", "false");
                                writer.WriteEndElement();
                                //End - Writing Delay Container Tag

                                writer.WriteEndElement(); // Stop writing Dlmsdeviceoperations
                                //End - Writing DlmsDeviceOperations container

                            writer.WriteEndElement();
                            //End - Writing DLMSCOSEM container
                        writer.WriteEndElement();
                        //End - Writing ProgramScript container tag

                    writer.WriteEndDocument();
                    writer.Flush();

                    // Move viewing position to the begining of Memory Stream
                    ms.Position = 0;
                    // Position is reset so Load reads the XML from its first byte.
                    xmldoc.Load(ms);

                }
               
                // The file is saved before signing because XMLDSIGN.WriteDigitalSignature is given
                // the file name; ValidateTariffXMLFile later checks that signature.
                xmldoc.Save(AFileName);
                XMLDSIGN.WriteDigitalSignature(AFileName);

            }
            finally
            {
                if (xmldoc != null)
                    xmldoc = null;
            }
        }

        
        #endregion

       #region Final Conversation of the list into Hex String
        /// <summary>
        /// To conver the tariff list to a hex string
        /// </summary>
        /// <param name="ATariffList"></param>
        /// <returns></returns>
       public static string ConvertListToHexString(Collection<List<byte>> ATariffList)
       {
           string AStr = string.Empty;
           for (int i = 0; i < ATariffList.Count; i++)
           {
               // Each list is rendered as spaced hex, and all spaces are removed at the end. This
               // gives one continuous uppercase string: lists {0x0A} and {0xFF, 0x01} give
               // "0AFF01".
               AStr += ByteArrayToHexString(ATariffList[i].ToArray());
           }
           return AStr.Replace(" ", "");
       }
        #endregion
       #region Methods to Read the full tariff data from the xml file
        /// <summary>
        /// To read the full tariff data from the xml file
        /// </summary>
        /// <param name="AFileName"></param>
        /// <returns></returns>
       public static List<byte> LoadTariffFromXMLFile(string AFileName)
       {
           List<byte> TariffList = new List<byte>();
           XmlDocument xmldoc = null;
           string ABigStr = null;
           XmlNode xn = null;
           try
           {
              
               xmldoc = new XmlDocument();
               // With XmlResolver set to null, no external DTDs or entities are fetched while
               // loading.
               xmldoc.XmlResolver = null;
               // After loading, the default namespace declaration is cut out of the text and the
               // document reparsed, so the unprefixed XPath below can match element names.
               xmldoc.Load(AFileName);
               //Start Patchup To Handle Xml file Without Full Qualified Name Spaces
               xmldoc.InnerXml = xmldoc.InnerXml.Replace("xmlns=\"urn:com:ssn:pc:program:schema:v2.0:SSN_COSEM_Program.xsd\"", "");
               xn = xmldoc.SelectSingleNode("/DeviceScript/ProgramScript/DLMSCOSEM/DlmsDeviceOperations/COSEMPDU/Set-Request-Normal");
               if (xn != null)
               {
                   // The InnerText of Set-Request-Normal is the text of its Value child.
                   ABigStr = xn.InnerText;
                   // The list stays empty when the node is missing or the text fails
                   // ParseFlextendData.
                   if (ParseFlextendData(ref ABigStr)== true)
                   {
                       TariffList = HexStringToByteArray(ABigStr).ToList();
                   }
               }
           }
           finally
           {
               if (xmldoc != null)
                   xmldoc = null;
           }
           return TariffList;
       }

       #region Xml tariff file integrity check
       /// <summary>
       /// To verify loaded xml tariff file is original
       /// </summary>
       /// <param name="AFileName"></param>
       /// <returns></returns>
       public static bool ValidateTariffXMLFile(string AFileName)
       {
           bool IsOriginalFile = false;
           XmlDocument xmldoc = null;
           try
           {
               //Load the file
               xmldoc = new XmlDocument();
               xmldoc.XmlResolver = null;
               // Exceptions from loading are not caught and reach the caller.
               xmldoc.Load(AFileName);
               // A file with no Signature element is reported as not valid without calling the
               // verifier.
               XmlNodeList aNodesCol = xmldoc.GetElementsByTagName("Signature");
              

               if (aNodesCol != null && aNodesCol.Count>0)
               {
                   IsOriginalFile = XMLDSIGN.VerifyDigitalSignature(AFileName);
               }
           }
           finally
           {
               if (xmldoc != null)
                   xmldoc = null;
           }
           return IsOriginalFile;
       }
       #endregion


       #region Validate File Common Utility
        public static bool ValidateConfigurationFile(string AFileName)
        {
            bool Status = false;
            // The extension is uppercased before the comparison, so ".xml" and ".XML" both take
            // the signature path. Any other file counts as valid when LoadTariffFromFile returns
            // at least one byte.
            if( System.IO.Path.GetExtension(AFileName).ToUpper().Equals(".XML"))
            {
                Status = ValidateTariffXMLFile(AFileName);
            }
            else
            {
                Status = (CommonLibrary.LoadTariffFromFile(AFileName).Count > 0);
            }
            return Status;

        }
        #endregion

        #endregion


        private static bool ParseFlextendData(ref string ABigStringTransactionStr)
        {
            bool bStatus = true;

            try
            {
                // The first 54 characters of the text are skipped. The next two are read with
                // Convert.ToInt32 to select how the payload length is given.
                string TruncatedBigStr = ABigStringTransactionStr.Substring(54, ABigStringTransactionStr.Length - 54);
                int FlexBytes = Convert.ToInt32(TruncatedBigStr.Substring(0, 2));
                //Now we should check whether it is a Flex Extended PDU or not.
                int ByteCountInString;
                switch (FlexBytes)
                {
                    //OneByte Code is used
                    case 0x51:
                        // A one-byte length in two hex digits follows, and the rest must be
                        // exactly twice that many characters; "0A" needs 20 hex digits. Only then
                        // is the string replaced by those digits.
                        int NumBytes = int.Parse(TruncatedBigStr.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                        ByteCountInString = TruncatedBigStr.Substring(4, TruncatedBigStr.Length - 4).Length;
                        if ((NumBytes * 2) == ByteCountInString)
                            ABigStringTransactionStr = TruncatedBigStr.Substring(4, TruncatedBigStr.Length - 4);
                        else
                            bStatus = false;
                        break;
                    //Two Byte code is used
                    case 0x52:
                        // A two-byte length in four hex digits follows, checked the same way
                        // before the string is replaced.
                        NumBytes = int.Parse(TruncatedBigStr.Substring(2,4), System.Globalization.NumberStyles.AllowHexSpecifier);
                        ByteCountInString = TruncatedBigStr.Substring(6, TruncatedBigStr.Length - 6).Length;
                        if ((NumBytes * 2) == ByteCountInString)
                            ABigStringTransactionStr = TruncatedBigStr.Substring(6, TruncatedBigStr.Length - 6);
                        else
                            bStatus = false;
                        break;
                    // Otherwise only the two selector characters are dropped, and no length is
                    // checked.
                    default:
                        //Normal Byte Sequence
                        //Replies only contain up-to 127 bytes of data        
                        ABigStringTransactionStr = TruncatedBigStr.Substring(2, TruncatedBigStr.Length - 2);
                        break;
                }

            }
            catch
            {
                // Any exception, such as text shorter than 56 characters, gives false. The string
                // is left as it was, since it is assigned only after the Substring calls succeed.
                bStatus = false;
            }
            return bStatus;
        }

      

        #region Validation Common Methods

        #region Allow AlphaNumeric
        /// <summary>
        /// To allow only alphanumeric text string, underscore and back space key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool AllowAlphaNumericOnly(object sender, KeyPressEventArgs e)
        {
            bool AIsInValidKeyPressed = false;
            try
            {
                // Returns true when the key is not allowed. Digits, ASCII letters, backspace (0x8)
                // and underscore (0x5f) give false, and anything else gives true.
                if (((e.KeyChar >= '0' && e.KeyChar <= '9')
                    || (e.KeyChar >= 'A' && e.KeyChar <= 'Z')
                    || (e.KeyChar >= 'a' && e.KeyChar <= 'z')
                    || (e.KeyChar == 0x8)
                    || (e.KeyChar == 0x5f)) == false)
                {
                    AIsInValidKeyPressed = true;
                }
                else
                {
                    AIsInValidKeyPressed = false;
                }
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "AllowAlphaNumericOnly :" + er.Message);
                //Exit In Silence
            }
            return AIsInValidKeyPressed;
        }
        #endregion

       #region Check COSEM Data Type in a string
        /// <summary>
        /// This function will check the string of characters only 'A' to 'Z','a' to 'z','1' to '9' and '_'
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
          public static bool IsAlphaNumericValue(string aValue)
        {
            // The pattern needs at least one character, so an empty string gives false; digits 0
            // to 9, ASCII letters and underscore are accepted. A null argument makes Regex.IsMatch
            // throw ArgumentNullException.
            if (System.Text.RegularExpressions.Regex.IsMatch(aValue, @"^[a-zA-Z0-9_]+$")==false)
                return false;
            return true;
        }
        #endregion

       #region Numeric Values Only
          public static bool IsNumericValue(string aValue)
          {
              // Only ASCII digits match and at least one is required, so "", "-1" and "1.5" all
              // give false.
              if (System.Text.RegularExpressions.Regex.IsMatch(aValue, @"^[0-9]+$") == false)
                  return false;
              return true;
          }
        #endregion

          #region Method to Allow only integers other than DLMS format data
          /// <summary>
        /// To allow only integers and backspace key
          /// </summary>
          /// <param name="sender"></param>
          /// <param name="e"></param>
          /// <returns></returns>
        public static bool AllowIntegers(object sender, KeyPressEventArgs e)
        {
            bool AIsInValidKeyPressed = false;
            try
            {
                // As with AllowAlphaNumericOnly, true means the key is rejected; only digits and
                // backspace give false.
                if (((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 0x8)) == false)
                {
                    AIsInValidKeyPressed = true;
                }
                else
                {
                    AIsInValidKeyPressed = false;
                }
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "AllowIntegers :" + er.Message);
                //Exit In Silence
            }
            return AIsInValidKeyPressed;
        }
        #endregion
        #endregion

        #region MapCategoryBytesToCategoryID
        /// <summary>
        /// to map as per latest SPN documents
        /// </summary>
        /// <param name="GeneralHeaderByteValue"></param>
        /// <returns></returns>
        public static int GetCategoryTypeId(int GeneralHeaderByteValue)
        {
            int CategoryTypeId = 0;
            // The category is the value shifted right by four, which for a byte is its high
            // nibble, so 0x25 gives 2. Values 1 to 3 are returned as they are, and anything else
            // gives 0.
            switch ((GeneralHeaderByteValue >> 4))            
            {
                case (int)CategoryTypes.PowerIP:
                    CategoryTypeId = (int)CategoryTypes.PowerIP;
                    break;
                case (int)CategoryTypes.Power:
                    CategoryTypeId = (int)CategoryTypes.Power;                
                    break;
                case (int)CategoryTypes.Energy:
                    CategoryTypeId = (int)CategoryTypes.Energy;
                    break;
            }
            return CategoryTypeId;
        }
        #endregion

        #region Compare Two Files
        /// <summary>
        /// To compare the two files
        /// </summary>
        /// <param name="aFile1"></param>
        /// <param name="aFile2"></param>
        /// <returns></returns>
        public static bool CompareTariffFiles(string aFile1, string aFile2)
        {
            try
            {
                // Both files are read with the CR LF positions dropped, then compared by count and
                // byte by byte. A file that cannot be opened throws out of LoadTariffFromFile and
                // is logged here as a mismatch.
                List<byte> aFileList1 = LoadTariffFromFile(aFile1);
                List<byte> aFileList2 = LoadTariffFromFile(aFile2);

                if (aFileList1.Count != aFileList2.Count)
                {
                    return false;
                }

                for (int i = 0; i < aFileList1.Count; i++)
                {
                    if (aFileList1[i] != aFileList2[i])
                    {
                        return false;
                    }
                }
            }
            catch (System.Exception er)
            {
                Logger.Log("CommonLibrary", "CompareTariffFiles :" + er.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region GetSummationTypeValue
        /// <summary>
        /// To get summation type value from OiPW bit
        /// </summary>
        /// <param name="aReadByte"></param>
        /// <param name="aSummationType"></param>
        /// <param name="aSwitchType"></param>
        public static void GetSummationTypeValue(byte aReadByte, ref int aSummationType, ref int aSwitchType)
        {
            byte ABufResult = aReadByte;
            // Bit 6, as read by LibraryListOperations.GetBit, becomes the switch type.
            aSwitchType = Convert.ToInt32(LibraryListOperations.GetBit(ABufResult, 6));
            LibraryListOperations.SetBit(ref ABufResult, 6, false);
            // The copy with that bit cleared is shifted right by four, so the summation type comes
            // from the upper four bits without bit 6; aReadByte itself is not changed.
            aSummationType = ABufResult >> 4;//shifted for to be displayed in result
        }
        #endregion
    }
}
