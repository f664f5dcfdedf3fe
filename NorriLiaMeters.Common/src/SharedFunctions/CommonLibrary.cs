/*
 * Reads values, header lines and product information out of line-based text files, writes and
 * verifies a 16-bit checksum line at their end, and turns interpretation-library enum values, byte
 * codes and tree node paths into display text. AppendCRCToFile and CheckCRC both feed lines
 * through GetByteCrc the same way: every line except one starting with ";CRC=" is hashed, lines
 * are joined by "\r\n", and one final "\r" is hashed last. A file written by one therefore checks
 * out with the other only while those rules stay the same in both. The class holds no fields, and
 * each file method opens, reads and closes its own reader. The two variable extractors log
 * exceptions and return an empty string, while the checksum and product-information methods let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Windows.Forms;
using System.Data;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;
using NorriLia.Interpretation;
using NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Common.SharedFunctions
{
    /// <summary>
    /// The class has to stay static, non-generic and top-level, because the enum-to-text methods
    /// below are declared as extension methods and C# allows those only in such a class.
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
            // The trailing space makes the name match only as a whole token followed by a space,
            // so asking for "ABC" does not match a line containing "ABCD ".
            VarName = VarName + " ";

            try
            {
                // A missing file is not an error here; the method simply returns the empty string.
                if (File.Exists(Filename))
                {
                    StreamReader clemFile = new StreamReader(Filename);
                    while ((sLine = clemFile.ReadLine()) != null)
                    {
                        sLine = sLine.Trim();
                        // The test is greater than zero, not greater than or equal, so the name
                        // must appear after the start of the trimmed line, behind the value token.
                        // A line whose text begins with the name is skipped.
                        if (sLine.IndexOf(VarName) > 0)
                        {
                            // The value is the text before the first space. For a line "0000001A
                            // ABC" the token "0000001A" becomes bytes 00 00 00 1A and then the
                            // integer 26.
                            int value = BufferUtils.ReadInt32_BE(BufferUtils.HexToByteArray(sLine.Substring(0, sLine.IndexOf(' ')).Trim()), 0);
                            byte[] newbyte = new byte[4];
                            BufferUtils.WriteInt32_BE(newbyte, 0, value);
                            // Writing the integer back into a fresh four-byte buffer makes the
                            // result the hex text of exactly four big-endian bytes, whatever the
                            // token looked like. For the value 26 that is the bytes 00 00 00 1A.
                            VarValue = BufferUtils.ToHex(newbyte, 0, 4);
                            // Only the first matching line counts; later lines with the same name
                            // are never read.
                            break;
                        }
                    }
                    clemFile.Close();
                }
            }
            catch (Exception ex)
            {
                // VarValue is set only after the parse succeeds, so a bad token or a read error
                // ends with the empty string being returned.
                Logger.Log("CommonLibrary", "ExtractVarValueFromClemFile :" + ex.Message);
            }
            return VarValue;
        }

        /// <summary>
        /// Extracts the hash information lines (starting with %) from clem file.
        /// </summary>
        /// <param name="Filename">Path of the .clem file.</param>
        /// <returns>Hash information lines separated by new lines.</returns>
        public static string ExtractVarHashinfoFromClemFile(string Filename)
        {
            // VarValue collects every matching line, each followed by Environment.NewLine, so the
            // result ends with a newline whenever any line was found and is empty when none was.
            string sLine; string VarValue = "";
            try
            {
                if (File.Exists(Filename))
                {
                    StreamReader clemFile = new StreamReader(Filename);
                    while ((sLine = clemFile.ReadLine()) != null)
                    {
                        sLine = sLine.Trim();
                        // Lines are trimmed first, so a "%" line that starts with spaces is still
                        // collected, and it is stored without those spaces.
                        if (sLine.StartsWith("%"))
                        {
                            // The comparison is exact and case-sensitive, so only this one
                            // spelling and spacing is rewritten to "%CLEMTYPE: DEFAULT". Any other
                            // %CLEMTYPE line passes through unchanged.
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
           // The text must be bare hex digits with no "0x" prefix, and at most eight of them. For
           // example, "1A" gives 26 and "FFFFFFFF" gives -1. Nine or more digits throw
           // OverflowException, other characters throw FormatException, and null throws
           // ArgumentNullException.
           return int.Parse(Value, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// this method opens the clem file , calculates the CRC and append it at the end .
        /// </summary>
        /// <param name="aFileName"></param>
        public static void AppendCRCToFile(string aFileName)
        {
            // The same marker text is used by CheckCRC to recognise the checksum line, so the two
            // must stay identical.
            string strCRC = ";CRC=";
            string strRead = null;
            string strReplace = null;
            // True until the first hashed line is seen; it decides whether "\r\n" is put in front
            // of a line before it is hashed.
            bool isCaluculateCRC = true;
            StringBuilder strbHolder = new StringBuilder();
            TextReader reader = null;
            TextWriter writer = null;
            //Calculated CRC will stored in wCRC
            ushort wCRC = 0;

            // There is no catch block, so read and write exceptions reach the caller. The finally
            // block only makes sure the writer is closed.
            try
            {
                //inorder to calculate CRC file must be existing
                if (File.Exists(aFileName))
                {
                    isCaluculateCRC = true;
                    // Each line goes two ways: it is appended to strbHolder for rewriting, and it
                    // is hashed with the "\r\n" separator rules.
                    reader = new StreamReader(aFileName);
                    while ((strRead = reader.ReadLine()) != null)
                    {
                        // An existing CRC line is left out of both the hash and the rewritten text,
                        // matching the way CheckCRC recognises it.
                        if (strRead.StartsWith(strCRC, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        // AppendLine uses Environment.NewLine, while the hash always uses "\r\n".
                        // The rewritten text and the hashed text therefore match only where the
                        // platform newline is "\r\n".
                        strbHolder.AppendLine(strRead);
                        //To calulate CRC,concatenate the \n from second line 
                        if (!isCaluculateCRC)
                        {
                            // For lines "A" and "B", the hashed sequence is "A", then "\r\nB",
                            // then the final "\r", which amounts to hashing "A\r\nB\r".
                            strRead = "\r\n" + strRead;
                        }
                        else
                        {
                            //Do not concatenate \n in first line
                            isCaluculateCRC = false;
                        }
                        //\r will be appened as after \n there will be empty line
                        GetByteCrc(strRead, ref wCRC);
                    }
                    // The reader must be closed before the StreamWriter below opens the same path,
                    // or the open fails because the file is still in use.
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
                // the text. Lines starting with the marker were already skipped while reading.
                if (loc >= 0)
                {
                    // The marker is removed only when it appears inside a line other than at its
                    // start. Such a line was hashed with the marker still in it, so its rewritten
                    // text no longer matches what was hashed.
                    strReplace = strReplace.Remove(loc, strCRC.Length);
                }
                //append \r for CRC code line
                strReplace = strReplace + strCRC + wCRC.ToString();
                // The writer replaces the whole file. The checksum goes in decimal as the last
                // line, with no newline after it, for example "A\r\nB\r\n;CRC=12345". If the file
                // did not exist, nothing was hashed, not even the "\r", so a new file containing
                // ";CRC=0" is created.
                writer = new StreamWriter(aFileName);
                writer.Write(strReplace);
            }
            finally
            {
                // Close followed by Dispose flushes the buffered text to disk; without it the
                // rewritten file could stay empty or cut short.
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
            string strCRC = ";CRC=";
            string strRead = null;
            bool isCaluculateCRC = true;
            // Stays false unless the stored and computed checksums match as text.
            bool result = false; 
            StringBuilder strbHolder = new StringBuilder();
            TextReader reader = null;
            //wLineCRC stores the CRC value
            string wLineCRC = string.Empty;
            string strChk = string.Empty;
            ushort wCRC = 0;
            // For a missing file no line is hashed and wLineCRC stays empty. Empty text never
            // equals a number's decimal form, so the method returns false.
            if (File.Exists(aFileName))
            {
                isCaluculateCRC = true;
                reader = new StreamReader(aFileName);
                while ((strRead = reader.ReadLine()) != null)
                {
                    
                    //using stringbuilder to avoid large memory allocation during nested
                    //string concatenation operation instead of using string
                    strbHolder.AppendLine(strRead);

                    // Lines shorter than five characters are compared whole, which cannot equal
                    // the five-character marker, so they are always hashed.
                    strChk = strRead;
                    if (strRead.Length >= 5)
                    {
                        // Comparing the first five characters with the marker has the same effect
                        // as the ordinal StartsWith test in AppendCRCToFile. Every marker line is
                        // left out of the hash, and if there are several, the last one's text is
                        // taken as the stored checksum.
                        strChk = strRead.Substring(0, 5);
                    }
                    //starting index :5 =CRC= length; 
                    if (strChk != strCRC)
                    {
                        //To calulate CRC,concatenate the \n from second line 
                        if (!isCaluculateCRC)
                        {
                            // The first line that is not a marker line gets no separator, even
                            // when a marker line comes before it. This is the same rule
                            // AppendCRCToFile uses, so both compute the same value.
                            strRead = "\r\n" + strRead;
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
            // The reader is closed here rather than in a finally block, so an exception while
            // reading leaves it to the garbage collector.
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
                
            //Before CRC calucaltion -1 was subtracted ,hence \r have to be appened manually
            GetByteCrc("\r", ref wCRC);
            // The stored text after ";CRC=" is compared as a string with the ushort's decimal
            // form. Leading zeros, spaces or a trailing character make it a mismatch even when the
            // number is equal: for example, " 123" or "0123" does not equal "123".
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

            // The working copy is written back through the ref parameter only at the end, so
            // callers can chain calls over many strings with one running value.
            ushort wCRC = CRC;
            //converts the string into bytearray
            byte[] b = new ASCIIEncoding().GetBytes(S);

            // Each byte is first XORed into the high eight bits of the running value, then shifted
            // out bit by bit in the inner loop.
            for (j = 0; j <= b.Length - 1; j++)
            {
                //XOR b shiftleft by 8th bit
                wCRC = (ushort)(wCRC ^ (b[j] << 8));

                // Each of the eight steps takes the top bit l (0 or 1). When l is 1, it XORs 2064
                // and then rotates left, with l fed back into bit 0. Trace from 0x8000: l is 1,
                // the XOR gives 0x8810, shifting left and truncating to 16 bits gives 0x1020, and
                // adding l gives 0x1021. When l is 0, it is a plain left shift.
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
            // The result is both stored in the caller's variable and returned, so either can be
            // used.
            CRC = wCRC;

            return wCRC;
        }

        /// <summary>
        /// Pairs a numeric value with a display name
        /// </summary>
        public class NameValue
        {
            /// <summary>
            /// Plain value holder; nothing checks the name for null or the value for range.
            /// </summary>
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
        public static string  GetTariffTypeString(this ZbTariffType result)
        {

            // Used as an extension method on the enum. Any value not listed, including values
            // added to the enum later, gives an empty string rather than an exception.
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
        public static string GetTariffResolutionString(this ZbTariffResolutionPeriod result)
        {
            // NotDefined is shown as "Resolve Using Slab Period" rather than as an empty or "Not
            // Defined" label, so the display text differs from the member name.
            switch (result)
            {
                case ZbTariffResolutionPeriod.BillingPeriod: return "Billing Period";
                case ZbTariffResolutionPeriod.NotDefined: return "Resolve Using Slab Period";
                case ZbTariffResolutionPeriod.OneDay: return "One Day";
                default: return "";
            }
        }

        /// <summary>
        /// converts TimeReference enum into string
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GetTimeReferenceString(this ZbTimeReference result)
        {
            // Returns an empty string for any value other than the two listed.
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
        public static string GetCO2UnitString(this ZbCO2Unit result)
        {
            // The returned labels are display text, and values outside the three listed give an
            // empty string.
            switch (result)
            {
                case ZbCO2Unit.GallonsofGasoline: return "Gallons of Gasoline";
                case ZbCO2Unit.KGperkWh: return "Kg/kWh";
                case ZbCO2Unit.ThermsofNaturalGas: return "Therms of Natural Gas";
                default: return "";
            }
        }

        /// <summary>
        /// converts DisconnectionController enum into string
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string GetSupplyConnControlString(this ZbSupplyDisconnectionControl result)
        {
            // Returns an empty string for any value other than the two listed.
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
        public static string GetCalorificValueUnitString(this ZbCalorificValueUnit result)
        {
            // The labels contain the superscript characters ² and ³, so any consumer must handle
            // non-ASCII text; the checksum code above, for instance, would hash them as '?'.
            switch (result)
            {
                case ZbCalorificValueUnit.MJPerFt3: return "MJ/ft³";
                case ZbCalorificValueUnit.MJPerKG: return "MJ/Kg";
                case ZbCalorificValueUnit.MJPerM3: return "MJ/m³";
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
            // Unlike the enum helpers above, this is not an extension method, and an unlisted code
            // gives "Unknown" instead of an empty string. The label text is matched exactly by
            // nothing here, but changing it changes what users see.
            switch (result)
            {
                case ZbParameterCode.ActiveCurrentPhase1Element1:
                    return "Active Current – Phase 1 / Element 1";
                case ZbParameterCode.ActiveCurrentPhase2Element2:
                    return "Active Current – Phase 2 / Element 2";
                case ZbParameterCode.ActiveCurrentPhase3Element3:
                    return "Active Current – Phase 3 / Element 3";
                case ZbParameterCode.ActiveEnergyExport:
                    return "Active Energy Export";
                case ZbParameterCode.ActiveEnergyExportElement1:
                    return "Active Energy Export – Phase 1 / Element 1";
                case ZbParameterCode.ActiveEnergyExportElement2:
                    return "Active Energy Export – Phase 2 / Element 2";
                case ZbParameterCode.ActiveEnergyExportElement3:
                    return "Active Energy Export – Phase 3 / Element 3";
                case ZbParameterCode.ActiveEnergyImport:
                     return "Active Energy Import";
                case ZbParameterCode.ActiveEnergyImportElement1:
                    return "Active Energy Import – Phase 1 / Element 1";
                case ZbParameterCode.ActiveEnergyImportElement2:
                    return "Active Energy Import – Phase 2 / Element 2";
                case ZbParameterCode.ActiveEnergyImportElement3:
                    return "Active Energy Import – Phase 3 / Element 3";
                case ZbParameterCode.ActivePower:
                    return "Active Power";
                case ZbParameterCode.ActivePowerPhase1:
                    return "Active Power – Phase 1 / Element 1";
                case ZbParameterCode.ActivePowerPhase2Element2:
                    return "Active Power - Phase 2 / Element 2";
                case ZbParameterCode.ActivePowerPhase3Element3:
                    return "Active Power - Phase 3 / Element 3";
                case ZbParameterCode.AnglebetweenVoltagetoLineCurrentPhase1:
                    return "Angle between Voltage to Line Current Phase 1";
                case ZbParameterCode.AnglebetweenVoltagetoLineCurrentPhase2:
                    return "Angle between Voltage to Line Current Phase 2";
                case ZbParameterCode.AnglebetweenVoltagetoLineCurrentPhase3:
                            return "Angle between Voltage to Line Current Phase 3";
                case ZbParameterCode.FlowMeterCubedPerHour:
                                return "Flow Meter Cubed Per Hour";
                case ZbParameterCode.InletTemperatureDegreeCelsius:
                                    return "Inlet Temperature Degree Celsius";
                case ZbParameterCode.LineCurrentPhase1Element1:
                                        return "Line Current – Phase 1 / Element 1";
                case ZbParameterCode.LineCurrentPhase2Element2:
                                            return "Line Current – Phase 2 / Element 2";
                case ZbParameterCode.LineCurrentPhase3Element3:
                                                return "Line Current – Phase 3 / Element 3";
                case ZbParameterCode.MaximumCurrentPhase1Element1:
                                                    return "Maximum Current – Phase 1 / Element 1";
                case ZbParameterCode.MaximumCurrentPhase2Element2:
                                                        return "Maximum Current – Phase 2 / Element 2";
                case ZbParameterCode.MaximumCurrentPhase3Element3:
                                                            return "Maximum Current – Phase 3 / Element 3";
                case ZbParameterCode.MaximumVoltagePhase1Element1:
                                                                return "Maximum Voltage – Phase 1 / Element 1";
                case ZbParameterCode.MaximumVoltagePhase2Element2:
                                                                    return "Maximum Voltage – Phase 2 / Element 2";
                case ZbParameterCode.MaximumVoltagePhase3Element3:
                                                                        return "Maximum Voltage – Phase 3 / Element 3";
                case ZbParameterCode.MinimumCurrentPhase1Element1:
                                                                            return "Minimum Current – Phase 1 / Element 1";
                case ZbParameterCode.MinimumCurrentPhase2Element2:
                                                                                return "Minimum Current – Phase 2 / Element 2";
                case ZbParameterCode.MinimumCurrentPhase3Element3:
                                                                                    return "Minimum Current – Phase 3 / Element 3";
                case ZbParameterCode.MinimumVoltagePhase1Element1:
                                                                                        return "Minimum Voltage – Phase 1 / Element 1";
                case ZbParameterCode.MinimumVoltagePhase2Element2:
                                                                                            return "Minimum Voltage – Phase 2 / Element 2";
                case ZbParameterCode.MinimumVoltagePhase3Element3:
                                                                                                return "Minimum Voltage – Phase 3 / Element 3";
                case ZbParameterCode.OutletTemperatureDegreeCelsius:
                                                                                                    return "Outlet Temperature Degree Celsius";
                case ZbParameterCode.PowerFactor:
                                                                                                        return "Power Factor";
                case ZbParameterCode.PowerFactorPhase1:
                                                                                                            return "Power Factor - Phase1";
                case ZbParameterCode.PowerFactorPhase2Element2:
                                                                                                                return "Power Factor - Phase2/Element2";
                case ZbParameterCode.PowerFactorPhase3Element3:
                                                                                                                    return "Power Factor - Phase3/Element3";
                case ZbParameterCode.ProcessorTemperatureDegreeCelsius:
                                                                                                                        return "Processor Temperature Degree Celsius";
                case ZbParameterCode.ReactiveEnergyExport:
                                                                                                                            return "Reactive Energy Export";
                case ZbParameterCode.ReactiveEnergyExportElement1:
                                                                                                                                return "Reactive Energy Export – Phase 1 / Element 1";
                case ZbParameterCode.ReactiveEnergyExportElement2:
                                                                                                                                    return "Reactive Energy Export – Phase 2 / Element 2";
                case ZbParameterCode.ReactiveEnergyExportElement3:
                                                                                                                                        return "Reactive Energy Export – Phase 3 / Element 3";
                case ZbParameterCode.ReactiveEnergyImport:
                                                                                                                                            return "Reactive Energy Import";
                case ZbParameterCode.ReactiveEnergyImportElement1:
                                                                                                                                                return "Reactive Energy Import – Phase 1 / Element 1";
                case ZbParameterCode.ReactiveEnergyImportElement2:
                                                                                                                                                    return "Reactive Energy Import – Phase 2 / Element 2";
                case ZbParameterCode.ReactiveEnergyImportElement3:
                                                                                                                                                        return "Reactive Energy Import – Phase 3 / Element 3";
                case ZbParameterCode.ReactivePower:
                                                                                                                                                            return "Reactive Power";
                case ZbParameterCode.ReactivePowerPhase1:
                                                                                                                                                                return "Reactive Power – Phase 1 / Element 1";
                case ZbParameterCode.ReactivePowerPhase2Element2:
                                                                                                                                                                    return "Reactive Power - Phase 2 / Element 2";
                case ZbParameterCode.ReactivePowerPhase3Element3:
                                                                                                                                                                        return "Reactive Power - Phase 3 / Element 3";
                case ZbParameterCode.SupplyFrequency:
                                                                                                                                                                            return "Supply Frequency";
                case ZbParameterCode.VoltagePhase1:
                                                                                                                                                                                return "Voltage - Phase1";
                case ZbParameterCode.VoltagePhase2:
                                                                                                                                                                                    return "Voltage - Phase2";
                case ZbParameterCode.VoltagePhase3:
                                                                                                                                                                                        return "Voltage - Phase3";
                case ZbParameterCode.VolumeMeterCubed:
                                                                                                                                                                                            return "Volume Meter Cubed";
                case ZbParameterCode.StatusFlags:
                                                                                                                                                                                                return "Status Flags";
                case ZbParameterCode.NetActiveEnergyImportfromgridElement1:
                                                                                                                                                                                                    return "Net Active Energy Import from grid Element1";           
                case ZbParameterCode.NetActiveEnergyImportfromgridElement2:
                                                                                                                                                                                                        return "Net Active Energy Import from grid Element2";
                case ZbParameterCode.NetActiveEnergyImportfromgridElement3:
                                                                                                                                                                                                            return "Net Active Energy Import from grid Element3";
                case ZbParameterCode.NetActiveEnergyImport:
                                                                                                                                                                                                                return "Net Active Energy Import";
                case ZbParameterCode.NetActiveEnergyExport:
                                                                                                                                                                                                                    return "Net Active Energy Export";
                case ZbParameterCode.NetReActiveEnergyImport:
                                                                                                                                                                                                                        return "Net ReActive Energy Import";
                case ZbParameterCode.NetReActiveEnergyExport:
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
            // FullPath joins node texts with the TreeView's PathSeparator, which by default is a
            // backslash. The test is greater than zero, so a path that starts with a backslash is
            // returned whole.
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                // For the path "Meter\\1.0\\Config", the first segment "Meter" is the product
                // name.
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
            // The same test as in GetCurrentProductName, so the name and version always agree on
            // whether the path has segments.
            if (treeNode.FullPath.IndexOf("\\") > 0)
            {
                // The second segment is the version: "1.0" for "Meter\\1.0\\Config". A top-level
                // node yields an empty version.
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
            // For the path "Meter\\1.0\\Config" the key is "Meter_1.0", and for a top-level node
            // "Meter" it is "Meter_", with nothing after the underscore.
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
            // Only 0, 1, 2 and 255 have labels; every other byte gives an empty string.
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
            // The two half-minute periods are spelled out as minutes plus seconds, and anything
            // unlisted gives the upper-case "UNKNOWN".
            switch (intervalPeriod)
            {
                case ZbProfileIntervalPeriod.Daily:
                    sIntervalPeriod = "Daily";
                    break;
                case ZbProfileIntervalPeriod.Minutes_60:
                    sIntervalPeriod = "60 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_30:
                    sIntervalPeriod = "30 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_20:
                    sIntervalPeriod = "20 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_15:
                    sIntervalPeriod = "15 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_12:
                    sIntervalPeriod = "12 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_10:
                    sIntervalPeriod = "10 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_7_Second_30:
                    sIntervalPeriod = "7 Minutes 30 Seconds";
                    break;
                case ZbProfileIntervalPeriod.Minutes_6:
                    sIntervalPeriod = "6 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_5:
                    sIntervalPeriod = "5 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_4:
                    sIntervalPeriod = "4 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_3:
                    sIntervalPeriod = "3 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_2_Second_30:
                    sIntervalPeriod = "2 Minutes 30 Seconds";
                    break;
                case ZbProfileIntervalPeriod.Minutes_2:
                    sIntervalPeriod = "2 Minutes";
                    break;
                case ZbProfileIntervalPeriod.Minutes_1:
                    sIntervalPeriod = "1 Minute";
                    break;
                default:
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
            // The low part comes first, so after the reverse below, the last byte of clemhi
            // becomes the first character.
            byte[] byarray = BufferUtils.HexToByteArray(clemlo + clemhi);
            // With clemlo "4342" and clemhi "0041", the bytes 43 42 00 41 reverse to 41 00 42 43.
            // Decoding gives "A\0BC", and removing the NUL gives "ABC".
            Array.Reverse(byarray);
            // Every NUL is removed, not only trailing ones, so NUL bytes in the middle also drop
            // out and the characters around them close up.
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
            // When the file is missing or no line matches, the empty string is returned.
            if (File.Exists(aFileName))
            {
                reader = new StreamReader(aFileName);
                while ((strRead = reader.ReadLine()) != null)
                {
                    // The line must be longer than the 16-character marker so that the Substring
                    // starting at index 1 below cannot run past its end.
                    if (strRead.Length > "ProductInfo8Byte".Length)
                    {
                        // The marker must start at index 1, right after exactly one leading
                        // character. Lines are not trimmed, so leading spaces or a different
                        // lead-in make the line not match.
                        if (strRead.Substring(1, "ProductInfo8Byte".Length) == "ProductInfo8Byte")
                        {
                            stdelemnt = strRead.Split(' ');
                            // The line is split on single spaces, and the fourth and fifth tokens
                            // are joined. For "#ProductInfo8Byte a b c d" the result is "c d".
                            // Double spaces create empty tokens that count, and fewer than five
                            // tokens throws IndexOutOfRangeException to the caller, since there is
                            // no catch.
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
                // The name and line matching below follow ExtractVarValueFromClemFile exactly,
                // including the greater-than-zero position test; only the width of the value
                // differs.
                if (File.Exists(Filename))
                {
                    StreamReader clemFile = new StreamReader(Filename);
                    while ((sLine = clemFile.ReadLine()) != null)
                    {
                        sLine = sLine.Trim();
                        if (sLine.IndexOf(VarName) > 0)
                        {
                            // The token before the first space is read as a 64-bit big-endian
                            // integer and then written back into an eight-byte buffer.
                            long value = BufferUtils.ReadInt64_BE(BufferUtils.HexToByteArray(sLine.Substring(0, sLine.IndexOf(' ')).Trim()), 0);
                            byte[] newbyte = new byte[8];
                            BufferUtils.WriteInt64_BE(newbyte, 0, value);
                            // Only bytes 4 to 7 are turned into hex. For the token
                            // "1122334455667788" the result is the hex of 55 66 77 88, and the
                            // high half 11 22 33 44 is dropped.
                            VarValue = BufferUtils.ToHex(newbyte, 4, 4);
                            break;
                        }
                    }
                    clemFile.Close();
                }
            }
            catch (Exception ex)
            {
                // As in the four-byte version, an exception before the assignment leaves VarValue
                // empty, and the logged text names ExtractVarValueFromClemFile.
                Logger.Log("CommonLibrary", "ExtractVarValueFromClemFile :" + ex.Message);
            }
            return VarValue;
        }
    }
}
