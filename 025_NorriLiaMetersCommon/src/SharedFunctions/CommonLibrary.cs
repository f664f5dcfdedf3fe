using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Windows.Forms;
using System.Data;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Spark.Extensions;
using NorriLia.Interpretation;
using NorriLia.Interpretation.Zmbus;
using NorriLia.Interpretation.Display;
using NorriLia.Interpretation.Zmbus.Extension;
using NorriLia.Interpretation.ZSep;
using NorriLia.Interpretation.ZSep.Extension;

namespace NorriLiaMeters.Common.SharedFunctions
{
    /// <summary>
    /// Static helpers for .clem configuration files, the file CRC and display text for
    /// interpretation enums. The file readers log failures or return empty results instead of
    /// throwing, apart from AppendCRCToFile.
    /// </summary>
    public static class CommonLibrary
    {
        /// <summary>
        /// Extracts the variable value from clem file.
        /// </summary>
        /// <param name="VarName">Name of the variable to find.</param>
        /// <param name="Filename">Path of the .clem file.</param>
        /// <returns>Hex value of the variable.</returns>
        public static string ExtractVarValueFromClemFile(string VarName, string Filename)
        {
            string sLine;
            string VarValue = "";
            // The trailing space makes the name match as a whole word followed by a separator, so
            // a name that is a prefix of a longer one does not match.
            VarName = VarName + " ";

            try
            {
                if (File.Exists(Filename))
                {
                    StreamReader clemFile = new StreamReader(Filename);
                    while ((sLine = clemFile.ReadLine()) != null)
                    {
                        sLine = sLine.Trim();
                        // The test is "> 0", not ">= 0", so a line that begins with the name is
                        // skipped. A match has to come after the hex value in the first column.
                        if (sLine.IndexOf(VarName) > 0)
                        {
                            // The first space-delimited token is taken as hex and read as a
                            // big-endian 32-bit value. A token shorter than 4 bytes or not valid
                            // hex throws, and the catch below turns that into a log entry and an
                            // empty result.
                            int value = BufferUtils.ReadInt32_BE(BufferUtils.HexToByteArray(sLine.Substring(0, sLine.IndexOf(' ')).Trim()), 0);
                            // Writing the int back into a fresh 4-byte buffer makes the result
                            // exactly 8 hex digits and drops any bytes of the token past the first
                            // four.
                            byte[] newbyte = new byte[4];
                            BufferUtils.WriteInt32_BE(newbyte, 0, value);
                            VarValue = BufferUtils.ToHex(newbyte, 0, 4);
                            // Only the first matching line is used, so later duplicates of the
                            // same variable are ignored.
                            break;
                        }
                    }
                    // The reader is closed only on the normal path. If the parse above throws, it
                    // stays open until collected.
                    clemFile.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("CommonLibrary", "ExtractVarValueFromClemFile :" + ex.Message);
            }
            // Callers get an empty string both when the file or variable is missing and when
            // parsing failed.
            return VarValue;
        }

        /// <summary>
        /// Extracts the hash information lines (starting with %) from clem file.
        /// </summary>
        /// <param name="Filename">Path of the .clem file.</param>
        /// <returns>Hash information lines separated by new lines.</returns>
        public static string ExtractVarHashinfoFromClemFile(string Filename)
        {
            // Every line that starts with "%" after trimming is collected in file order, each
            // ending with a newline. A file with none gives an empty string.
            string sLine; string VarValue = "";
            try
            {
                if (File.Exists(Filename))
                {
                    StreamReader clemFile = new StreamReader(Filename);
                    while ((sLine = clemFile.ReadLine()) != null)
                    {
                        sLine = sLine.Trim();
                        if (sLine.StartsWith("%"))
                        {
                            // The exact text "%CLEMTYPE: CUSTOMER" is rewritten to the DEFAULT
                            // type before it is returned. Any other spacing or case passes through
                            // unchanged.
                            if(sLine=="%CLEMTYPE: CUSTOMER")
                            {
                               //mbus back compatibility bug fix for it
                                // customer attribute type:smart, if it is not availabble default it to 0
                                sLine = "%CLEMTYPE: DEFAULT";
                            }
                            VarValue = VarValue + sLine + System.Environment.NewLine;
                        }
                    }
                    clemFile.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("CommonLibrary", "ExtractVarHashinfoFromClemFile :" + ex.Message);
            }
            return VarValue;
        }

        /// <summary>
        /// this method convert the hex no as string and returns int value
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static int ConvertHextoint(string Value)
        {
           // The input is hex digits without a "0x" prefix. Invalid text throws FormatException,
           // and values above 7FFFFFFF throw OverflowException. Example: "1A" gives 26.
           return int.Parse(Value, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// this method opens the clem file , calculates the CRC and append it at the end .
        /// </summary>
        /// <param name="aFileName"></param>
        public static void AppendCRCToFile(string aFileName)
        {
            // Marker of the CRC line. The CRC is written after it in decimal, with no line break
            // after the number.
            string strCRC = ";CRC=";
            string strRead = null;
            string strReplace = null;
            bool isCaluculateCRC = true;
            StringBuilder strbHolder = new StringBuilder();
            TextReader reader = null;
            TextWriter writer = null;
            //Calculated CRC will stored in wCRC
            ushort wCRC = 0;

            // There is no catch here, so read and write errors reach the caller. The finally block
            // only closes the writer.
            try
            {
                //inorder to calculate CRC file must be existing
                if (File.Exists(aFileName))
                {
                    isCaluculateCRC = true;
                    reader = new StreamReader(aFileName);
                    while ((strRead = reader.ReadLine()) != null)
                    {
                        // Each line is stored with the platform newline, which normalises the line
                        // endings of the rewritten file.
                        strbHolder.AppendLine(strRead);
                        //To calulate CRC,concatenate the \n from second line 
                        if (!isCaluculateCRC)
                        {
                            // The CRC covers the lines joined by CRLF and then a final "\r".
                            // Example: lines "A" and "B" feed "A", "\r\nB", then "\r". CheckCRC
                            // has to feed exactly the same bytes.
                            strRead = Environment.NewLine + strRead;
                        }
                        else
                        {
                            //Do not concatenate \n in first line
                            isCaluculateCRC = false;
                        }
                        //\r will be appened as after \n there will be empty line
                        GetByteCrc(strRead, ref wCRC);
                    }
                    reader.Close();
                    reader.Dispose();
                    //Append \r
                    GetByteCrc("\r", ref wCRC);
                }

                //using stringbuilder to avoid large memory allocation during nested
                //string concatenation operation instead of using string
                strReplace = strbHolder.ToString();
                //replace the existing CRC with new CRC value
                int loc = strReplace.IndexOf(strCRC);
                // Only the first ";CRC=" marker is removed, and the old digits after it stay in
                // the text. An old line ";CRC=1234" therefore becomes "1234" followed by a
                // newline.
                if (loc >= 0)
                {
                    strReplace = strReplace.Remove(loc, strCRC.Length);
                }
                //append \r for CRC code line
                strReplace = strReplace + strCRC + wCRC.ToString();
                writer = new StreamWriter(aFileName);
                writer.Write(strReplace);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Verify CRC match with .CLEM file operations
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        public static bool CheckCRC(string aFileName)
        {
            // A line counts as the CRC line only when its first five characters are ";CRC=". That
            // line is left out of the CRC and its remainder is kept as the expected value.
            string strCRC = ";CRC=";
            string strRead = null;
            bool isCaluculateCRC = true;
            bool result = false; 
            StringBuilder strbHolder = new StringBuilder();
            TextReader reader = null;
            //wLineCRC stores the CRC value
            string wLineCRC = string.Empty;
            string strChk = string.Empty;
            ushort wCRC = 0;
            // A missing file leaves wLineCRC empty. An empty string never equals a number's
            // ToString, so the result is false.
            if (File.Exists(aFileName))
            {
                isCaluculateCRC = true;
                reader = new StreamReader(aFileName);
                while ((strRead = reader.ReadLine()) != null)
                {
                    
                    //using stringbuilder to avoid large memory allocation during nested
                    //string concatenation operation instead of using string
                    strbHolder.AppendLine(strRead);

                    strChk = strRead;
                    // Lines shorter than five characters are compared whole, so they cannot match
                    // the marker and always go into the CRC.
                    if (strRead.Length >= 5)
                    {
                        strChk = strRead.Substring(0, 5);
                    }
                    //starting index :5 =CRC= length; 
                    if (strChk != strCRC)
                    {
                        //To calulate CRC,concatenate the \n from second line 
                        if (!isCaluculateCRC)
                        {
                            strRead = Environment.NewLine + strRead;
                        }
                        else
                        {
                            //Do not concatenate \n in first line
                            isCaluculateCRC = false;
                        }
                        //\r will be appened as after \n there will be empty line
                        GetByteCrc(strRead, ref wCRC);
                    }
                    else
                    {
                        //wLineCRC stores the existing CRC
                        wLineCRC = strRead.Substring(5, strRead.Length - 5);
                    }
                }
            }
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
                
            //Before CRC calucaltion -1 was subtracted ,hence \r have to be appened manually
            GetByteCrc("\r", ref wCRC);
            // This is an exact text comparison. Leading zeros or trailing spaces after the number
            // cause a mismatch.
            if (wLineCRC == wCRC.ToString())
            {
                //CRC matches
                result = true;
            }
            else
            {
                //CRC mismatch
                result = false;
            }
            return result;
        }

        /// <summary>
        /// CRC calculation
        /// </summary>
        /// <param name="S"></param>
        /// <param name="CRC"></param>
        /// <returns></returns>
        public static ushort GetByteCrc(string S, ref ushort CRC)
        {
            int j;
            byte k;
            byte l;

            ushort wCRC = CRC;
            //converts the string into bytearray
            byte[] b = new ASCIIEncoding().GetBytes(S);

            for (j = 0; j <= b.Length - 1; j++)
            {
                //XOR b shiftleft by 8th bit
                wCRC = (ushort)(wCRC ^ (b[j] << 8));

                for (k = 0; k <= 7; k++)
                {
                    //convert CRC to byte format and stores to l 
                    l = Convert.ToByte(wCRC >> 15);
                    //if l=1
                    if (l != 0)
                    {
                        //toggle the 5th and 12th bit
                        //using binary conversion 2064=0000 1000 0001 0000
                        wCRC = (ushort)(wCRC ^ 2064);
                    }
                    //roate the byte by one ,here l has binary bit 1
                    wCRC = (ushort)((wCRC << 1) + l);
                }
                //Again roatate using some polynomial(17483=100 0100 0100 1011)
                wCRC ^= 17483;
            }
            // The ref parameter is updated so the caller can chain several calls over one running
            // CRC.
            CRC = wCRC;

            return wCRC;
        }

        /// <summary>
        /// Pairs a numeric value with a display name
        /// </summary>
        public class NameValue
        {
            public NameValue(int value, string name)
            {
                Value = value;
                Name = name;
            }
            public int Value { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Converts Tariff Type Enum into String
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string  GetTariffTypeString(ZbTariffType result)
        {

            switch (result)
            {
                case ZbTariffType.Export: return "Export";
                case ZbTariffType.Import: return "Import";
                case ZbTariffType.ImportExport: return "Import Export";
                default: return "";
            }
        }

        /// <summary>
        /// converts Tariff resolution enum into string
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GetTariffResolutionString(ZbTariffResolutionPeriod result)
        {
            switch (result)
            {
                case ZbTariffResolutionPeriod.BillingPeriod: return "Billing Period";
                case ZbTariffResolutionPeriod.SlabPeriod: return "Resolve Using Slab Period";
                case ZbTariffResolutionPeriod.OneDay: return "One Day";
                default: return "";
            }
        }

        /// <summary>
        /// converts TimeReference enum into string
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GetTimeReferenceString(ZbTimeReference result)
        {
            switch (result)
            {
                case ZbTimeReference.StandardTime: return "Standard Time";
                case ZbTimeReference.LocalTime: return "Local Time";
                default: return "";
            }
        }

        /// <summary>
        /// converts CO2 unit enum into string
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GetCO2UnitString(ZbCO2Unit result)
        {
            switch (result)
            {
                case ZbCO2Unit.Gallons_of_Gasoline: return "Gallons of Gasoline";
                // The member name says mg but the text says Kg. The text is left as it stands.
                case ZbCO2Unit.mg_kWh: return "Kg/kWh";
                case ZbCO2Unit.Therms_of_Natural_Gas: return "Therms of Natural Gas";
                default: return "";
            }
        }

        /// <summary>
        /// converts DisconnectionController enum into string
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GetSupplyConnControlString(ZbSupplyDisconnectionControl result)
        {
            switch (result)
            {
                case ZbSupplyDisconnectionControl.DisconnectionAllowed: return "Disconnection Allowed";
                case ZbSupplyDisconnectionControl.DisconnectionNotAllowed: return "Disconnection Not Allowed";
                default: return "";
            }
        }

        /// <summary>
        /// converts Calorific Value Unit enum into string
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GetCalorificValueUnitString(ZbCalorificValueUnit result)
        {
            switch (result)
            {
                case ZbCalorificValueUnit.Mj_ft3: return "MJ/ft³";
                case ZbCalorificValueUnit.Mj_kg: return "MJ/Kg";
                case ZbCalorificValueUnit.Mj_m3: return "MJ/m³";
                default: return "";
            }
        }

        /// <summary>
        /// Converts parameter code code into string
        /// </summary>
        /// <param name="result">parameter code code</param>
        /// <returns>param code in string</returns>
        public static string GetParameterCodeString(ZbParameterCode result)
        {
            // Values that are not listed give "Unknown". The dash characters differ between
            // entries, so any matching on these strings has to use them exactly.
            switch (result)
            {
                case ZbParameterCode.ACTIVE_CURRENT_PHASE_1:
                    return "Active Current – Phase 1 / Element 1";
                case ZbParameterCode.ACTIVE_CURRENT_PHASE_2:
                    return "Active Current – Phase 2 / Element 2";
                case ZbParameterCode.ACTIVE_CURRENT_PHASE_3:
                    return "Active Current – Phase 3 / Element 3";
                case ZbParameterCode.ACTIVE_ENERGY_EXPORT:
                    return "Active Energy Export";
                case ZbParameterCode.ACTIVE_ENERGY_EXPORT_PHASE_1:
                    return "Active Energy Export – Phase 1 / Element 1";
                case ZbParameterCode.ACTIVE_ENERGY_EXPORT_PHASE_2:
                    return "Active Energy Export – Phase 2 / Element 2";
                case ZbParameterCode.ACTIVE_ENERGY_EXPORT_PHASE_3:
                    return "Active Energy Export – Phase 3 / Element 3";
                case ZbParameterCode.ACTIVE_ENERGY_IMPORT:
                     return "Active Energy Import";
                case ZbParameterCode.ACTIVE_ENERGY_IMPORT_PHASE_1:
                    return "Active Energy Import – Phase 1 / Element 1";
                case ZbParameterCode.ACTIVE_ENERGY_IMPORT_PHASE_2:
                    return "Active Energy Import – Phase 2 / Element 2";
                case ZbParameterCode.ACTIVE_ENERGY_IMPORT_PHASE_3:
                    return "Active Energy Import – Phase 3 / Element 3";
                case ZbParameterCode.ACTIVE_POWER:
                    return "Active Power";
                case ZbParameterCode.ACTIVE_POWER_PHASE_1:
                    return "Active Power – Phase 1 / Element 1";
                case ZbParameterCode.ACTIVE_POWER_PHASE_2:
                    return "Active Power - Phase 2 / Element 2";
                case ZbParameterCode.ACTIVE_POWER_PHASE_3:
                    return "Active Power - Phase 3 / Element 3";
                case ZbParameterCode.ANGLE_BETWEEN_VOLTAGE_TO_LINE_CURRENT_PHASE_1:
                    return "Angle between Voltage to Line Current Phase 1";
                case ZbParameterCode.ANGLE_BETWEEN_VOLTAGE_TO_LINE_CURRENT_PHASE_2:
                    return "Angle between Voltage to Line Current Phase 2";
                case ZbParameterCode.ANGLE_BETWEEN_VOLTAGE_TO_LINE_CURRENT_PHASE_3:
                            return "Angle between Voltage to Line Current Phase 3";
                case ZbParameterCode.FLOW_METER_CUBED_PER_HOUR:
                                return "Flow Meter Cubed Per Hour";
                case ZbParameterCode.INLET_TEMPERATURE_DEGREE_CELSIUS:
                                    return "Inlet Temperature Degree Celsius";
                case ZbParameterCode.LINE_CURRENT_PHASE_1:
                                        return "Line Current – Phase 1 / Element 1";
                case ZbParameterCode.LINE_CURRENT_PHASE_2:
                                            return "Line Current – Phase 2 / Element 2";
                case ZbParameterCode.LINE_CURRENT_PHASE_3:
                                                return "Line Current – Phase 3 / Element 3";
                case ZbParameterCode.MAX_CURRENT_1:
                                                    return "Maximum Current – Phase 1 / Element 1";
                case ZbParameterCode.MAX_CURRENT_2:
                                                        return "Maximum Current – Phase 2 / Element 2";
                case ZbParameterCode.MAX_CURRENT_3:
                                                            return "Maximum Current – Phase 3 / Element 3";
                case ZbParameterCode.MAX_VOLTAGE_1:
                                                                return "Maximum Voltage – Phase 1 / Element 1";
                case ZbParameterCode.MAX_VOLTAGE_2:
                                                                    return "Maximum Voltage – Phase 2 / Element 2";
                case ZbParameterCode.MAX_VOLTAGE_3:
                                                                        return "Maximum Voltage – Phase 3 / Element 3";
                case ZbParameterCode.MIN_CURRENT_1:
                                                                            return "Minimum Current – Phase 1 / Element 1";
                case ZbParameterCode.MIN_CURRENT_2:
                                                                                return "Minimum Current – Phase 2 / Element 2";
                case ZbParameterCode.MIN_CURRENT_3:
                                                                                    return "Minimum Current – Phase 3 / Element 3";
                case ZbParameterCode.MIN_VOLTAGE_1:
                                                                                        return "Minimum Voltage – Phase 1 / Element 1";
                case ZbParameterCode.MIN_VOLTAGE_2:
                                                                                            return "Minimum Voltage – Phase 2 / Element 2";
                case ZbParameterCode.MIN_VOLTAGE_3:
                                                                                                return "Minimum Voltage – Phase 3 / Element 3";
                case ZbParameterCode.OUTLET_TEMPERATURE_DEGREE_CELSIUS:
                                                                                                    return "Outlet Temperature Degree Celsius";
                case ZbParameterCode.POWER_FACTOR:
                                                                                                        return "Power Factor";
                case ZbParameterCode.POWER_FACTOR_1:
                                                                                                            return "Power Factor - Phase1";
                case ZbParameterCode.POWER_FACTOR_2:
                                                                                                                return "Power Factor - Phase2/Element2";
                case ZbParameterCode.POWER_FACTOR_3:
                                                                                                                    return "Power Factor - Phase3/Element3";
                case ZbParameterCode.PROCESSOR_TEMPERATURE_DEGREE_CELSIUS:
                                                                                                                        return "Processor Temperature Degree Celsius";
                case ZbParameterCode.REACTIVE_ENERGY_EXPORT:
                                                                                                                            return "Reactive Energy Export";
                case ZbParameterCode.REACTIVE_ENERGY_EXPORT_PHASE_1:
                                                                                                                                return "Reactive Energy Export – Phase 1 / Element 1";
                case ZbParameterCode.REACTIVE_ENERGY_EXPORT_PHASE_2:
                                                                                                                                    return "Reactive Energy Export – Phase 2 / Element 2";
                case ZbParameterCode.REACTIVE_ENERGY_EXPORT_PHASE_3:
                                                                                                                                        return "Reactive Energy Export – Phase 3 / Element 3";
                case ZbParameterCode.REACTIVE_ENERGY_IMPORT:
                                                                                                                                            return "Reactive Energy Import";
                case ZbParameterCode.REACTIVE_ENERGY_IMPORT_PHASE_1:
                                                                                                                                                return "Reactive Energy Import – Phase 1 / Element 1";
                case ZbParameterCode.REACTIVE_ENERGY_IMPORT_PHASE_2:
                                                                                                                                                    return "Reactive Energy Import – Phase 2 / Element 2";
                case ZbParameterCode.REACTIVE_ENERGY_IMPORT_PHASE_3:
                                                                                                                                                        return "Reactive Energy Import – Phase 3 / Element 3";
                case ZbParameterCode.REACTIVE_POWER:
                                                                                                                                                            return "Reactive Power";
                case ZbParameterCode.REACTIVE_POWER_PHASE_1:
                                                                                                                                                                return "Reactive Power – Phase 1 / Element 1";
                case ZbParameterCode.REACTIVE_POWER_PHASE_2:
                                                                                                                                                                    return "Reactive Power - Phase 2 / Element 2";
                case ZbParameterCode.REACTIVE_POWER_PHASE_3:
                                                                                                                                                                        return "Reactive Power - Phase 3 / Element 3";
                case ZbParameterCode.SUPPLY_FREQUENCY:
                                                                                                                                                                            return "Supply Frequency";
                case ZbParameterCode.VOLTAGE_PHASE_1:
                                                                                                                                                                                return "Voltage - Phase1";
                case ZbParameterCode.VOLTAGE_PHASE_2:
                                                                                                                                                                                    return "Voltage - Phase2";
                case ZbParameterCode.VOLTAGE_PHASE_3:
                                                                                                                                                                                        return "Voltage - Phase3";
                case ZbParameterCode.VOLUME_METER_CUBED:
                                                                                                                                                                                            return "Volume Meter Cubed";
                case ZbParameterCode.STATUS_FLAGS:
                                                                                                                                                                                                return "Status Flags";
                case ZbParameterCode.NETACTIVEENERGYIMPORTGRID_ELE_1:
                                                                                                                                                                                                    return "Net Active Energy Import from grid Element1";           
                case ZbParameterCode.NETACTIVEENERGYIMPORTGRID_ELE_2:
                                                                                                                                                                                                        return "Net Active Energy Import from grid Element2";
                case ZbParameterCode.NETACTIVEENERGYIMPORTGRID_ELE_3:
                                                                                                                                                                                                            return "Net Active Energy Import from grid Element3";
                case ZbParameterCode.NETACTIVEENERGYIMPORT:
                                                                                                                                                                                                                return "Net Active Energy Import";
                case ZbParameterCode.NETACTIVEENERGYEXPORT:
                                                                                                                                                                                                                    return "Net Active Energy Export";
                case ZbParameterCode.NETREACTIVEENERGYIMPORT:
                                                                                                                                                                                                                        return "Net ReActive Energy Import";
                case ZbParameterCode.NETREACTIVEENERGYEXPORT:
                                                                                                                                                                                                                            return "Net ReActive Energy Export";
                default:
                                                                                                                                                                                                                                return "Unknown";
            }
        }

        /// <summary>
        /// gets the current product name from the tree node path
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        public static string GetCurrentProductName(TreeNode treeNode)
        {
            string ProductName = string.Empty;
            // The node path is split on backslash, which assumes the tree's PathSeparator is "\".
            // The product name is the first segment, or the whole path when there is none.
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                ProductName = treeNode.FullPath.Split('\\')[0];
            }
            else
            {
                ProductName = treeNode.FullPath;
            }
            return ProductName;
        }

        /// <summary>
        /// convert current product version to string
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        public static string GetCurrentProductVersion(TreeNode treeNode)
        {
            string Version = string.Empty;
            // The version is the second path segment. For a root node it is empty, which gives a
            // key such as "Name_".
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                Version = treeNode.FullPath.Split('\\')[1];
            }
            else
            {
                Version = "";
            }

            return Version;

        }

        /// <summary>
        /// convert product dictionary key as string
        /// </summary>
        /// <param name="treeNode"></param>
        /// <returns></returns>
        public static string GetProductDictationaryKey(TreeNode treeNode)
        {
            // The key is product name, then "_", then version. Names containing "_" can make two
            // products share a key.
            return string.Format("{0}_{1}", GetCurrentProductName(treeNode), GetCurrentProductVersion(treeNode));
        }

        //Service Point Type for UK sets service point type code to 0,Irish 1, Australian 2
        /// <summary>
        /// converts service point type code into string
        /// </summary>
        /// <param name="valChk"></param>
        /// <returns></returns>
        public static string GetServicePointValidationString( byte valChk)
        {
            switch (valChk)
            {
                case 0:
                    return "Check validity for UK Service Point";
                case 1:
                    return "Check validity for IRISH Service Point";
                case 2:
                    return "Check validity for AUS Service Point";
                case 255:
                    return "Ignore validity of Service Point";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// converts parameter profile Interval period code to time in minutes
        /// </summary>
        /// <param name="intervalPeriod"></param>
        /// <returns></returns>
        public static string GetProfileIntervalPeriodValues(ZbProfileIntervalPeriod intervalPeriod)
        {
            string sIntervalPeriod = "";
            switch (intervalPeriod)
            {
                case ZbProfileIntervalPeriod.DailyLoadProfile:
                    sIntervalPeriod = "Daily";
                    break;
                case ZbProfileIntervalPeriod._60Mins:
                    sIntervalPeriod = "60 Minutes";
                    break;
                case ZbProfileIntervalPeriod._30Mins:
                    sIntervalPeriod = "30 Minutes";
                    break;
                case ZbProfileIntervalPeriod._20Mins:
                    sIntervalPeriod = "20 Minutes";
                    break;
                case ZbProfileIntervalPeriod._15Mins:
                    sIntervalPeriod = "15 Minutes";
                    break;
                case ZbProfileIntervalPeriod._12Mins:
                    sIntervalPeriod = "12 Minutes";
                    break;
                case ZbProfileIntervalPeriod._10Mins:
                    sIntervalPeriod = "10 Minutes";
                    break;
                case ZbProfileIntervalPeriod._7Mins30Secs:
                    sIntervalPeriod = "7 Minutes 30 Seconds";
                    break;
                case ZbProfileIntervalPeriod._6Mins:
                    sIntervalPeriod = "6 Minutes";
                    break;
                case ZbProfileIntervalPeriod._5Mins:
                    sIntervalPeriod = "5 Minutes";
                    break;
                case ZbProfileIntervalPeriod._4Mins:
                    sIntervalPeriod = "4 Minutes";
                    break;
                case ZbProfileIntervalPeriod._3Mins:
                    sIntervalPeriod = "3 Minutes";
                    break;
                case ZbProfileIntervalPeriod._2Mins30Secs:
                    sIntervalPeriod = "2 Minutes 30 Seconds";
                    break;
                case ZbProfileIntervalPeriod._2Mins:
                    sIntervalPeriod = "2 Minutes";
                    break;
                case ZbProfileIntervalPeriod._1Mins:
                    sIntervalPeriod = "1 Minute";
                    break;
                default:
                    // Unlisted codes give "UNKNOWN" in upper case, unlike the "Unknown" returned
                    // for parameter codes.
                    sIntervalPeriod = "UNKNOWN";
                    break;
            }
            return sIntervalPeriod;
        }

        /// <summary>
        /// Convert hex data to string.This method is used only by 3.17 meter.
        /// </summary>
        /// <param name="clemlo"></param>
        /// <param name="clemhi"></param>
        /// <returns></returns>
        public static string GetProgramNameString(string clemlo, string clemhi)
        {
            // The lo hex text is concatenated before hi, and the whole byte array is then
            // reversed, so the text comes out in reverse byte order. NUL padding bytes are removed
            // from the result.
            byte[] byarray = BufferUtils.HexToByteArray(clemlo + clemhi);
            Array.Reverse(byarray);
            return System.Text.Encoding.ASCII.GetString(byarray).Replace("\0", string.Empty);
        }


        /// <summary>
        /// this method opens the clem file , read the Product information string and return it.
        /// </summary>
        /// <param name="aFileName"></param>
        public static string Get8BytesProductInfoFromFile(string aFileName)
        {
            string strRead = null; string strTextFound = string.Empty;
            TextReader reader = null;
            string[] stdelemnt; 
            // Unlike the other readers there is no catch here, so I/O errors reach the caller.
            if (File.Exists(aFileName))
            {
                reader = new StreamReader(aFileName);
                while ((strRead = reader.ReadLine()) != null)
                {
                    if (strRead.Length > "ProductInfo8Byte".Length)
                    {
                        // The name is matched from index 1, so the line's first character, such as
                        // a comment marker, is skipped.
                        if (strRead.Substring(1, "ProductInfo8Byte".Length) == "ProductInfo8Byte")
                        {
                            stdelemnt = strRead.Split(' ');
                            // Words 3 and 4 of the space-split line are returned joined by a
                            // space. A line with fewer than five words throws
                            // IndexOutOfRangeException, and the reader is then left open.
                            strTextFound = stdelemnt[3] + " " + stdelemnt[4];
                            break;
                        }
                    }
                }
            }
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
                       
            return strTextFound;
        }


        //Used by 3.17 meter,here productName is 8 Bytes
        /// <summary>
        /// Extracts the lower 4 bytes of an 8 byte variable value from clem file.
        /// </summary>
        /// <param name="VarName">Name of the variable to find.</param>
        /// <param name="Filename">Path of the .clem file.</param>
        public static string Extract8byteVarValueFromClemFile(string VarName, string Filename)
        {
            string sLine;
            string VarValue = "";
            VarName = VarName + " ";

            try
            {
                if (File.Exists(Filename))
                {
                    StreamReader clemFile = new StreamReader(Filename);
                    while ((sLine = clemFile.ReadLine()) != null)
                    {
                        sLine = sLine.Trim();
                        // As in the 4-byte reader, the name has to come after the leading hex
                        // token.
                        if (sLine.IndexOf(VarName) > 0)
                        {
                            // The token has to hold at least 8 bytes of hex or the read throws.
                            long value = BufferUtils.ReadInt64_BE(BufferUtils.HexToByteArray(sLine.Substring(0, sLine.IndexOf(' ')).Trim()), 0);
                            byte[] newbyte = new byte[8];
                            BufferUtils.WriteInt64_BE(newbyte, 0, value);
                            // Only bytes 4 to 7 of the big-endian value are kept, which is the low
                            // 32 bits as 8 hex digits.
                            VarValue = BufferUtils.ToHex(newbyte, 4, 4);
                            break;
                        }
                    }
                    clemFile.Close();
                }
            }
            catch (Exception ex)
            {
                // The log text carries the 4-byte method's name, so failures from both readers
                // look the same in the log.
                Logger.Log("CommonLibrary", "ExtractVarValueFromClemFile :" + ex.Message);
            }
            return VarValue;
        }
    }
}
