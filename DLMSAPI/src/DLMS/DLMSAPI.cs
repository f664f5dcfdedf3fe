/*
 * Provides connection settings and a static helper set for a DLMS/COSEM client. The helpers turn
 * unit bytes and OBIS codes into display names, convert OBIS codes between their six-field form
 * and dotted text, build the 12-byte COSEM date-time, reverse byte order for numeric decoding,
 * check floating values, turn hex text into characters, and append debug lines to a log file.
 * SupportedProperties only stores values and does no checks. Utility holds no state, so its
 * methods can be called in any order. ObisToString and ConvertStrToOBISCode use the same dotted
 * decimal form that GetOBISName matches against.
 */
using System;
using System.Text;
using DLMS.Interpretaion;
using System.IO.Ports;
using System.Diagnostics;


namespace DLMS
{
    /// <summary>
    /// Plain settings bag for a meter session. Setters store values as given, so any range check on
    /// timeout or retry count must happen in the code that reads them.
    /// </summary>
    public class SupportedProperties
    {
        #region Variables and constants
        private string _CommLogFileName;
        /// <summary>
        /// Starts as a serial connection. Timeout and retry count start from the shared defaults
        /// until overwritten.
        /// </summary>
        private ConnectionTypeDLMS _ConectionType = ConnectionTypeDLMS.SERIALCONNECTION;
        private int _TCPConnectionTimeOut = DLMSClassConstants.DEFAULT_CONNECTION_TIMEOUT;
        private int _MaxRetries = DLMSClassConstants.DEFAULT_RETRY_COUNT;
        private bool _IsLogData = false;
        private bool _IsReadSectionData = false;
        private bool _IsIEC1107Port = false;
        #endregion

        #region Properties
        public ConnectionTypeDLMS ConnectionType
        {
            get { return _ConectionType; }
            set { _ConectionType = value; }
        }

        public int TCPConnectionTimeOut
        {
            get { return _TCPConnectionTimeOut; }
            set
            {
                _TCPConnectionTimeOut = value;
            }
        }

        public bool IsReadSectionData
        {
            get { return _IsReadSectionData; }
            set { _IsReadSectionData = value; }
        }

        public int MaxRetries
        {
            get { return _MaxRetries; }
            set { _MaxRetries = value; }
        }

        public bool IsLogData
        {
            get { return _IsLogData; }
            set { _IsLogData = value; }
        }

        public string CommLogFileName
        {
            get { return _CommLogFileName; }
            set { _CommLogFileName = value; }
        }

        public bool IsIEC1107Port
        {
            get { return _IsIEC1107Port; }
            set { _IsIEC1107Port = value; }
        }
        #endregion
    }

    public static class Utility
    {
        #region Common function

        /// <summary>
        /// This function will return Unit name based on the index
        /// </summary>
        public static string GetUnit(byte unitIndex)
        {
            // Unit codes outside the listed cases fall to default and yield an empty string, so a
            // caller can show a bare value with no unit.
            string strUnit = "";
            switch (unitIndex)
            {
                case (byte)Enums_DLMS.UnitCode.Months:
                    strUnit = "Months";
                    break;
                case (byte)Enums_DLMS.UnitCode.Weeks:
                    strUnit = "Weeks";
                    break;
                case (byte)Enums_DLMS.UnitCode.Days:
                    strUnit = "Days";
                    break;
                case (byte)Enums_DLMS.UnitCode.Hours:
                    strUnit = "hour";
                    break;
                case (byte)Enums_DLMS.UnitCode.Minutes:
                    strUnit = "minute";
                    break;
                case (byte)Enums_DLMS.UnitCode.Seconds:
                    strUnit = "second";
                    break;
                case (byte)Enums_DLMS.UnitCode.DegreeC:
                    strUnit = "Degree C";
                    break;
                case (byte)Enums_DLMS.UnitCode.W:
                    strUnit = "W";
                    break;
                case (byte)Enums_DLMS.UnitCode.VA:
                    strUnit = "VA";
                    break;
                case (byte)Enums_DLMS.UnitCode.var:
                    strUnit = "var";
                    break;
                case (byte)Enums_DLMS.UnitCode.Wh:
                    strUnit = "Wh";
                    break;
                case (byte)Enums_DLMS.UnitCode.VArh:
                    strUnit = "VAh";
                    break;
                case (byte)Enums_DLMS.UnitCode.varh:
                    strUnit = "VArh";
                    break;
                case (byte)Enums_DLMS.UnitCode.A:
                    strUnit = "A";
                    break;
                case (byte)Enums_DLMS.UnitCode.C:
                    strUnit = "C";
                    break;
                case (byte)Enums_DLMS.UnitCode.V:
                    strUnit = "V";
                    break;
                case (byte)Enums_DLMS.UnitCode.Vm:
                    strUnit = "V/m";
                    break;
                case (byte)Enums_DLMS.UnitCode.F:
                    strUnit = "F";
                    break;
                case (byte)Enums_DLMS.UnitCode.OHM:
                    strUnit = "ohm";
                    break;
                case (byte)Enums_DLMS.UnitCode.OHM_M2_Per_M:
                    strUnit = "ohmm2/m";
                    break;
                case (byte)Enums_DLMS.UnitCode.H:
                    strUnit = "H";
                    break;
                case (byte)Enums_DLMS.UnitCode.Hz:
                    strUnit = "Hz";
                    break;
                default:
                    break;
            }
            return strUnit;
        }

        /// <summary>
        /// This function will return OBIS Name based on the OBIS code
        /// </summary>
        public static string GetOBISName(string OBIS)
        {
            // Keys are dotted decimal strings as produced by ObisToString. For example, an
            // ObisCode with fields 1,0,14,7,0,255 gives "1.0.14.7.0.255", which maps to
            // "Frequency". The match is exact, so extra spaces or leading zeros find nothing and
            // return an empty string.
            string OBISName = "";
            switch (OBIS)
            {
                case "0.0.1.0.0.255":
                    OBISName="Date & Time";
                    break;
                case "1.0.31.7.0.255":
                    OBISName = "Current IR";
                    break;
                case "1.0.51.7.0.255":
                    OBISName = "Current IY";
                    break;
                case "1.0.71.7.0.255":
                    OBISName = "Current IB";
                    break;
                case "1.0.32.7.0.255":
                    OBISName = "Voltage VRN";
                    break;
                case "1.0.52.7.0.255":
                    OBISName = "Voltage VYN";
                    break;
                case "1.0.72.7.0.255":
                    OBISName = "Voltage VBN";
                    break;
                case "1.0.33.7.0.255":
                    OBISName = "Signed Power Factor - R Phase";
                    break;
                case "1.0.53.7.0.255":
                    OBISName = "Signed Power Factor - Y Phase";
                    break;
                case "1.0.73.7.0.255":
                    OBISName = "Signed Power Factor - B Phase";
                    break;
                case "1.0.13.7.0.255":
                    OBISName = "3 Phase Power Factor";
                    break;
                case "1.0.14.7.0.255":
                    OBISName = "Frequency";
                    break;
                case "1.0.9.7.0.255":
                    OBISName = "Apparent Power";
                    break;
                case "1.0.1.7.0.255":
                    OBISName = "Active Power";
                    break;
                case "1.0.3.7.0.255":
                    OBISName = "Reactive Power";
                    break;
                case "1.0.1.8.0.255":
                    OBISName = "Cumulative Energy – kWh(Import)";
                    break;
                case "1.0.2.8.0.255":
                    OBISName = "Cumulative Energy – kWh(Export)";
                    break;
                case "1.0.5.8.0.255":
                    OBISName = "Cumulative Energy – kVArh – Lag";
                    break;
                case "1.0.8.8.0.255":
                    OBISName = "Cumulative Energy – kVArh – Lead";
                    break;
                case "1.0.9.8.0.255":
                    OBISName = "Cumulative Energy – kVAh (Import)";
                    break;
                case "1.0.10.8.0.255":
                    OBISName = "Cumulative Energy – kVAh (Export)";
                    break;
                case "1.0.1.6.0.255":
                    OBISName = "Maximum Demand – kW";
                    break;
                case "1.0.9.6.0.255":
                    OBISName = "Maximum Demand – kVA";
                    break;
                case "0.0.94.91.8.255":
                    OBISName = "Cumulative Power Off Duration(Hrs.)";
                    break;
                case "0.0.94.91.0.255":
                    OBISName = "Cumulative Tamper Count";
                    break;
                case "0.0.0.1.0.255":
                    OBISName = "Cumulative Billing Count";
                    break;
                case "0.0.96.2.0.255":
                    OBISName = "Cumulative Programming Count";
                    break;
                case "0.0.0.1.2.255":
                    OBISName = "Billing Date";
                    break;
                case "0.0.96.7.0.255":
                    OBISName = "No. of Power Failures";
                    break;
                default:
                    break;
            }
            
            return OBISName;
        }

        /// <summary>
        /// This function will convert OBIS code to string
        /// </summary>
        public static string ObisToString(DataStructure.ObisCode ob)
        {
            // Each of the six fields is written in decimal with no padding and joined by dots, so
            // 255 stays "255" and 0 stays "0".
            return ob.a.ToString() + "." + ob.b.ToString() + "." + ob.c.ToString() + "." + ob.d.ToString() + "." + ob.e.ToString() + "." + ob.f.ToString();
        }

        /// <summary>
        /// This function will compare two OBIS codes
        /// </summary>
        public static bool compareObis(DataStructure.ObisCode OB1, DataStructure.ObisCode OB2)
        {
            // Equal only when all six fields match, with no wildcard handling, so 255 in one code
            // matches only 255 in the other.
            if (OB1.a == OB2.a && OB1.b == OB2.b && OB1.c == OB2.c && OB1.d == OB2.d && OB1.e == OB2.e && OB1.f == OB2.f) return true;
            else return false;
        }

        /// <summary>
        /// This function will prefix zero on date time format
        /// </summary>
        public static string PreFixZero(int i)
        {
            // Pads single-digit values to two characters for date and time text: 7 gives "07" and
            // 12 gives "12".
            if (i < 10) return ("0" + i);
            else return i.ToString();
        }

        /// <summary>
        /// This function will convert string to byte array (utf-8)
        /// </summary>
        public static byte[] GetBytes(string text)
        {
            // Uses UTF-8, so each non-ASCII character takes more than one byte.
            return UTF8Encoding.UTF8.GetBytes(text);
        }
        #endregion

        #region Get DLMS COSEM Date
        /// <summary>
        /// This function will return the DLMS COSEM Date of specific date time
        /// </summary>
        public static byte[] GetDateBytes(DateTime dt)
        {
            // Builds the COSEM date-time layout: two year bytes with the high byte first, then
            // month, day, day of week, hour, minute, second, hundredths, a two-byte deviation and
            // a status byte. Day of week and every byte after minute are left at zero.
            byte[] rec_data = new byte[12];
            // BitConverter uses host byte order, so on a little-endian host index 1 is the high
            // byte. A year of 0x07D0 gives 0x07 and then 0xD0.
            rec_data[0] = BitConverter.GetBytes(dt.Year)[1];
            rec_data[1] = BitConverter.GetBytes(dt.Year)[0];
            rec_data[2] = (byte)dt.Month;
            rec_data[3] = (byte)dt.Day;
            rec_data[4] = 0;
            rec_data[5] = (byte)dt.Hour;
            rec_data[6] = (byte)dt.Minute;
            rec_data[7] = 0;
            rec_data[8] = 0;
            rec_data[9] = 0;
            rec_data[10] = 0;
            rec_data[11] = 0;
            return rec_data;
        }
        #endregion

        public static DataStructure.ObisCode ConvertStrToOBISCode(string aOBISStr)
        {
            DataStructure.ObisCode _OBISCode = new DataStructure.ObisCode();
            // Null or empty input returns a new ObisCode with no fields set rather than throwing.
            if (String.IsNullOrEmpty(aOBISStr)) return _OBISCode;
            else
            {
                // Expects at least six dot-separated decimal parts, each from 0 to 255. Fewer
                // parts throw IndexOutOfRangeException, and a part that is out of byte range or
                // not a number makes Convert.ToByte throw. Parts after the sixth are ignored.
                string[] strArr = aOBISStr.Split('.');
                _OBISCode.a = Convert.ToByte(strArr[0]);
                _OBISCode.b = Convert.ToByte(strArr[1]);
                _OBISCode.c = Convert.ToByte(strArr[2]);
                _OBISCode.d = Convert.ToByte(strArr[3]);
                _OBISCode.e = Convert.ToByte(strArr[4]);
                _OBISCode.f = Convert.ToByte(strArr[5]);
                return _OBISCode;
            }
        }


        #region Debug functions
        /// <summary>
        /// This function will log debug data in the file
        /// </summary>
        public static void WriteonFile(String FileName, String data, bool Flag)
        {
            // Logging is off unless Flag is true, so a caller can pass its log setting straight
            // through.
            if (Flag == false) return;

            // ".txt" is always appended, so a FileName of "comm" writes to comm.txt.
            System.IO.FileInfo File = new System.IO.FileInfo(FileName + ".txt");

            // Existing files are appended to and missing ones are created, one line per call. Any
            // IO failure is swallowed by the empty catch, so logging never interrupts the caller
            // and nothing reports the failure.
            try
            {

                if (File.Exists)
                {
                    using (System.IO.StreamWriter sw = File.AppendText())
                    {
                        sw.WriteLine(data);
                        sw.Close();
                    }

                }
                else
                {
                    using (System.IO.StreamWriter sw = File.CreateText())
                    {
                        sw.WriteLine(data);
                        sw.Close();
                    }
                }
            }
            catch { }
            finally
            {
                File = null;
            }
        }
        #endregion
        
        #region Data format conversion functions

        /// <summary>
        /// This function will convert byte to little endian and swap
        /// </summary>
        public static void cosem_MemCopy(byte[] src, ref byte[] dest, int startIndex, int len)
        {
            // Copies len bytes starting at src[startIndex] into dest in reverse order, so a
            // big-endian value from the meter can be read by BitConverter on a little-endian host.
            int si = 0;
            int j = startIndex;
            if (BitConverter.IsLittleEndian)
            {
                // On a little-endian host, dest is replaced with a new array of len bytes, so the
                // array passed in is not written to. For example, bytes 0x12, 0x34 at startIndex
                // give dest {0x34, 0x12}.
                dest = new byte[len];
                for (si = len - 1; si >= 0; si--)
                {
                    dest[si] = src[j];
                    j++;
                }
            }
            else
            {
                for (si = 0; si <= len - 1; si++)
                {
                    dest[j] = src[si];
                    j++;
                }
            }
        }
        /// <summary>
        /// This function will check double value is valid
        /// </summary>
        public static bool IsNan_Double(double aValue)
        {
            bool isNaN = false;

            // True for NaN and for positive or negative infinity; IsInfinity alone already covers
            // both signs.
            if (double.IsNaN(aValue) || double.IsInfinity(aValue) || double.IsNegativeInfinity(aValue) || double.IsPositiveInfinity(aValue))
            {
                isNaN = true;
            }
            return isNaN;
        }
        /// <summary>
        /// This function will check float value is valid
        /// </summary>

        public static bool IsNan_float(float aValue)
        {
            bool isNaN = false;

            // Same rule as IsNan_Double, applied to single-precision values.
            if (float.IsNaN(aValue) || float.IsInfinity(aValue) || float.IsNegativeInfinity(aValue) || float.IsPositiveInfinity(aValue))
            {
                isNaN = true;
            }
            return isNaN;
        }

        /// <summary>
        /// Reads the input two hex digits at a time and turns each pair into one character, so
        /// "4142" gives "AB".
        /// </summary>
        public static string ConvertHexStringToAscii(string ADataInHexStr)
        {

            string data = string.Empty;
            try
            {
                // A null input throws here, and an empty one returns an empty string.
                if (ADataInHexStr.Length == 0) return data;  
                // The loop stops before a lone final digit, so an odd-length input drops its last
                // digit.
                for (int sln = 0; sln < ADataInHexStr.Length - 1; sln += 2)
                {
                    // A non-hex pair makes Convert.ToInt16 throw FormatException, which the catch
                    // rethrows unchanged.
                    Int16 tempCar = Convert.ToInt16(ADataInHexStr.Substring(sln, 2), 16);
                    data += ((char)tempCar).ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }

            return data;
        }
        #endregion
    }

}
