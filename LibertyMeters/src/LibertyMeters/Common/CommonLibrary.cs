/*
 * Reads CLEM variable text files and their J2D companion files to pull out single values and the
 * lines used for hashing, and computes a 16-bit checksum over text files, which it appends as a
 * ";CRC=" line or a "<CRC>" element and later checks. GetByteCrc is the shared step.
 * AppendCRCToFile, AppendCRCToXMLFile and CheckCRC all feed it the file's lines in order, with a
 * line break before every line after the first, then a final "\r". Because all three do this the
 * same way, a file written by AppendCRCToFile gives the same sum in CheckCRC.
 * ExtractVarHashinfoFromClemFile collects the "%" lines and then calls
 * ExtractVarHashinfoFromJ2DFile, which rewrites two hex digits of one record according to
 * bln560HashInfo. The extract methods log read failures and return whatever text they had built so
 * far.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Drawing.Printing;
using System.Security.Cryptography;
using Spark.Extensions;

namespace LibertyMeters.Common
{
    static class CommonLibrary
    {

        /// <summary>
        /// Returns the value of the first line where VarName followed by a space appears after
        /// position 0. The value is the text before the line's first space, read as hex into a
        /// big-endian 32-bit integer and written back from four bytes as hex. The result is "" when
        /// the file is missing, no line matches, or reading fails before a match.
        /// </summary>
        public static string ExtractVarValueFromClemFile(string VarName, string Filename)
        {
            string line;
            string Param = "";
            // The trailing space stops a name from matching a longer name that starts with it,
            // e.g. "ABC " does not occur in "ABCD".
            VarName = VarName + " ";
            try
            {
                if (File.Exists(Filename))
                {
                    StreamReader reader = new StreamReader(Filename);

                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                        // The test is > 0 rather than >= 0, so a line that begins with the name is
                        // not taken and the name must follow the value field.
                        if (line.IndexOf(VarName) > 0)
                        {
                            int incValue = BufferUtils.ReadInt32_BE(BufferUtils.HexToByteArray(line.Substring(0, line.IndexOf(' ')).Trim()), 0);

                            byte[] ValueBytes = new byte[4];
                            BufferUtils.WriteInt32_BE(ValueBytes, 0, incValue);
                            Param = BufferUtils.ToHex(ValueBytes, 0, 4);
                            break;
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception ex )
            {
                Spark.Extensions.Logger.Log("CommonLibrary", "ExtractVarValueFromClemFile :" + ex.Message);                
            }
            return Param;
        }

        /// <summary>
        /// Builds the hash text from every trimmed line starting with "%" in the CLEM file, then a
        /// blank line, then the adjusted "#" lines of the matching J2D file.
        /// </summary>
        public static string ExtractVarHashinfoFromClemFile(string Filename,bool bln560HashInfo)
        {
            string line;
            string HashinfoStr = "";
            try
            {
                if (File.Exists(Filename))
                {
                    StreamReader reader = new StreamReader(Filename);
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.StartsWith("%"))
                        {
                            // Only this exact trimmed line is replaced; any other %CLEMTYPE value
                            // passes through unchanged.
                            if (line == "%CLEMTYPE: CUSTOMER")
                            {
                                line = "%CLEMTYPE: DEFAULT";
                            }

                            HashinfoStr = HashinfoStr + line + Environment.NewLine;
                        }

                    }
                    reader.Close();
                    // The J2D part is added only when the CLEM file exists. The same name is
                    // passed on, and the J2D method swaps the extension itself.
                    HashinfoStr = HashinfoStr + Environment.NewLine + ExtractVarHashinfoFromJ2DFile(Filename,bln560HashInfo);
                }
                
            }
            catch (Exception ex )
            {
                Spark.Extensions.Logger.Log("CommonLibrary", "ExtractVarHashinfoFromClemFile :" + ex.Message);
            }
            return HashinfoStr;
        }

        /// <summary>
        /// Returns every trimmed "#" line of the J2D file, each followed by a line break. For the
        /// line whose second field is "010044", two digits of the third field change. At index 38,
        /// the bit worth 4 becomes 1 when bln560HashInfo is false and 0 when it is true. At index
        /// 43, the bit worth 2 becomes 1 when it is true and 0 when it is false. The two bits
        /// therefore always hold opposite values.
        /// </summary>
        public static string ExtractVarHashinfoFromJ2DFile(string Filename,bool bln560HashInfo)
        {
            string line,BinaryValue,varvalue;
            string HashinfoStr = "";
            string[] variblename = new string[3];
            string Str1,FinalValue;
            string Str2,FinalValue1;
            string FinalValue2 ="";
          


            try
            {
                // The extension is swapped in any case, so the lookup also works for a
                // lower-case ".v2d".
                Filename = System.Text.RegularExpressions.Regex.Replace(Filename, @"\.V2D", ".J2D", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (File.Exists(Filename))
                    {
                        StreamReader reader = new StreamReader(Filename);
                        
                        while ((line = reader.ReadLine()) != null)
                        {
                            line = line.Trim();
                            
                            BinaryValue = "";
                            if (line.StartsWith("#"))
                            {
                                // Fields are split on single spaces. A "#" line with fewer than
                                // two fields throws, and the outer catch ends the read, leaving
                                // the text collected so far.
                                variblename = line.Split(' ');
                                if (variblename[1] == "010044")
                                {
                                    varvalue = variblename[2];
                                   // The digit at index 38 is parsed as hex. With the
                                   // 4-bit padding below, "5" becomes "0101".
                                   Str1 = Convert.ToString(Convert.ToInt32(varvalue.Substring(38, 1), 16), 2);
                                    while (Str1.Length < 4)
                                        Str1 = "0" + Str1;

                                    // Trace: digit "5" is "0101"; with bln560HashInfo false,
                                    // position 1 becomes '1' and the result "0101" stays 5; with
                                    // true it becomes "0001", i.e. 1.
                                    for (int i=0;i<4;i++)
                                    {
                                        if(i==1)
                                        {
                                              if(bln560HashInfo==false)
                                              {
                                              BinaryValue =BinaryValue + '1';
                                              }
                                              else
                                              {
                                                  BinaryValue =BinaryValue + '0';
                                              }
                                        }
                                        else
                                        {
                                            BinaryValue =BinaryValue + Str1.Substring(i, 1);
                                        }
                                    }
                                 

                                   // ToString("X") of a value from 0 to 15 is a single upper-case
                                   // digit, so the string keeps its length and index 43 in the
                                   // next step still points at the same character.
                                   Str1 = Convert.ToInt32(BinaryValue, 2).ToString("X");
                                    FinalValue = varvalue.Substring(0, 38) + Str1 + varvalue.Substring(39, varvalue.Length - 39);
                            

                                   
                                   
                                    varvalue = FinalValue;
                                    Str2 = Convert.ToString(Convert.ToInt32(varvalue.Substring(43, 1), 16), 2);
                                    while (Str2.Length < 4)
                                        Str2 = "0" + Str2;

                                    // Trace: digit "C" is "1100"; with bln560HashInfo true,
                                    // position 2 becomes '1', giving "1110", i.e. E; with false it
                                    // stays "1100", i.e. C.
                                    for (int i=0;i<4;i++)
                                    {
                                        if(i==2)
                                        {
                                              if(bln560HashInfo==true)
                                              {
                                              FinalValue2 =FinalValue2 + '1';
                                              }
                                              else
                                              {
                                                  FinalValue2 =FinalValue2 + '0';
                                              }
                                        }
                                        else
                                        {
                                            FinalValue2 =FinalValue2 + Str2.Substring(i, 1);
                                        }
                                    }


                                  
                                    Str2 = Convert.ToInt32(FinalValue2, 2).ToString("X");
                                    FinalValue1 = varvalue.Substring(0, 43) + Str2 + varvalue.Substring(44, varvalue.Length - 44);

                                   
                                    
                                    // Only the first three fields are joined back, so any further
                                    // fields of this line are left out of the hash text.
                                    line = variblename[0] + " " + variblename[1] + " " + FinalValue1;
                                }
                                HashinfoStr = HashinfoStr + line + Environment.NewLine;
                            }
                       
                        }
                        reader.Close();
                    }
                
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("CommonLibrary", "ExtractVarHashinfoFromJ2DFile :" + ex.Message);
            }
            return HashinfoStr;
        }

        /// <summary>
        /// Parses hex digits without a "0x" prefix, e.g. "1F" gives 31. "FFFFFFFF" gives -1 because
        /// the bits are taken as a signed 32-bit value.
        /// </summary>
        public static int ConvertHextoint(string Value)
        {         
            return int.Parse(Value, System.Globalization.NumberStyles.HexNumber);           
        }

        /// <summary>
        /// Rewrites the file as its lines minus any starting with ";CRC=", each ending in
        /// Environment.NewLine, followed by ";CRC=" and the decimal sum with no line break after
        /// it.
        /// </summary>
        public static void AppendCRCToFile(string aFileName)
        {

            string CRCString = ";CRC=";
            string S;
            string Str = null;
            bool LineBreak;
            StringBuilder SB = new StringBuilder();
            TextReader TR = null;
            TextWriter TW = null;
            UInt16 CRC = 0;

            try
            {
                if (File.Exists(aFileName))
                {
                    LineBreak = true;
                    TR = new StreamReader(aFileName);
                    while ((S = TR.ReadLine()) != null)
                    {
                        if (S.StartsWith(CRCString, StringComparison.Ordinal))
                            continue;
                        SB.AppendLine(S);
                        // The first line is hashed as it is and each later line with a line break
                        // in front. The sum therefore covers the breaks between lines but not one
                        // after the last line; CheckCRC hashes lines the same way.
                        if (LineBreak == false)
                            S = Environment.NewLine + S;
                        else
                            LineBreak = false;

                        CommonLibrary.GetByteCrc(S, ref CRC);
                    }
                    TR.Close();
                    TR.Dispose();

                    // CheckCRC also hashes this trailing "\r", so both sums agree for unchanged
                    // content.
                    CommonLibrary.GetByteCrc("\r", ref CRC);
                }

                Str = SB.ToString();
                // An existing ";CRC=" line is skipped while reading, so it is left out of the CRC
                // and replaced by the new CRC line.
                int Ind = Str.IndexOf(CRCString);
                if (Ind >= 0)
                    Str = Str.Remove(Ind, CRCString.Length);

                // The sum is written in decimal, e.g. 4660 gives ";CRC=4660", not its hex form.
                Str = Str + CRCString + CRC.ToString();

                TW = new StreamWriter(aFileName);
                TW.Write(Str);
            }
            finally
            {
                TW.Close();
                TW.Dispose();
            }
        }

        /// <summary>
        /// Same procedure as AppendCRCToFile, but it skips lines starting with "&lt;CRC&gt;" and
        /// ends the file with "&lt;CRC&gt;n&lt;/CRC&gt;". CheckCRC only recognises ";CRC=" lines.
        /// </summary>
        public static void AppendCRCToXMLFile(string aFileName)
        {

            string CRCString = "<CRC>";
            string S;
            string Str = null;
            bool LineBreak;
            StringBuilder SB = new StringBuilder();
            TextReader TR = null;         
            TextWriter TW = null;
            UInt16 CRC = 0;

            try
            {
                if (File.Exists(aFileName))
                {
                    LineBreak = true;
                    TR = new StreamReader(aFileName);
                    while ((S = TR.ReadLine()) != null)
                    {
                        // Ordinal StartsWith on the untrimmed line, so an indented "<CRC>" line is
                        // kept and hashed like any other line.
                        if (S.StartsWith(CRCString, StringComparison.Ordinal))
                            continue;
                        SB.AppendLine(S);
                        if (LineBreak == false)
                            S = Environment.NewLine + S;
                        else
                            LineBreak = false;

                        CommonLibrary.GetByteCrc(S, ref CRC);
                    }
                    TR.Close();
                    TR.Dispose();

                    CommonLibrary.GetByteCrc("\r", ref CRC);
                }

                Str = SB.ToString();
                int Ind = Str.IndexOf(CRCString);
                if (Ind >= 0)
                    Str = Str.Remove(Ind, CRCString.Length);

                Str = Str + CRCString + CRC.ToString() + "</CRC>";

                TW = new StreamWriter(aFileName);
                TW.Write(Str);
            }
            finally
            {
                TW.Close();
                TW.Dispose();
            }
        }

        /// <summary>
        /// Recomputes the sum over every line not starting with ";CRC=" and compares it as text
        /// with what follows the prefix. If there are several such lines, the last one wins. A
        /// missing file or a missing CRC line leaves the stored value as "", which never equals a
        /// number, so the result is false; "04660" also fails against 4660.
        /// </summary>
        public static bool CheckCRC(string aFileName)
        {          
            string CRCString = ";CRC=";
            string S;
            bool LineBreak;
            StringBuilder SB = new StringBuilder();
            TextReader TR = null;
            bool Status = false;
            string CrcStartString;
            string DevCRC = "";
            UInt16 CRC = 0;

            if (File.Exists(aFileName))
            {
                LineBreak = true;
                TR = new StreamReader(aFileName);

                while ((S = TR.ReadLine()) != null)
                {
                    SB.AppendLine(S);

                    CrcStartString = S;
                    // A line shorter than five characters is compared whole, so it can never equal
                    // ";CRC=" and is always hashed.
                    if (S.Length >= 5)
                        CrcStartString = S.Substring(0, 5);
                    if (CrcStartString != CRCString)
                    {
                        if (LineBreak == false)
                            S = Environment.NewLine + S;
                        else
                            LineBreak = false;

                        CommonLibrary.GetByteCrc(S, ref CRC);
                    }
                    else
                    {
                        DevCRC = S.Substring(5, S.Length - 5);
                    }
                }

                TR.Close();
                TR.Dispose();
            }

            CommonLibrary.GetByteCrc("\r", ref CRC);


            if (DevCRC == CRC.ToString())
                Status = true;
            else
                Status = false;


            return Status;
        }


        /// <summary>
        /// Encodes S as ASCII, so characters above 127 become '?'. For each byte: XOR it into the
        /// high byte, run eight steps of an optional XOR with 0x810 followed by a 16-bit left
        /// rotate, then XOR with 0x444B. The result is stored back in CRC and returned, so calls
        /// can be chained over many strings.
        /// </summary>
        public static UInt16 GetByteCrc(string S, ref UInt16 CRC)
        {

            int I;
            byte J;
            byte ExtraBit;

            UInt16 UpdCRC = CRC;

            byte[] ByteArray = (new System.Text.ASCIIEncoding()).GetBytes(S);

            for (I = 0; I <= ByteArray.Length - 1; I++)
            {
                UpdCRC = (UInt16)(UpdCRC ^ (ByteArray[I] << 8));

                for (J = 0; J <= 7; J++)
                {
                    // UpdCRC has 16 bits, so the shift leaves only the top bit, 0 or 1.
                    ExtraBit = Convert.ToByte(UpdCRC >> 15);
                    if (ExtraBit != 0)
                        UpdCRC = (UInt16)(UpdCRC ^ 0x810);
                    // The UInt16 cast drops the bit shifted out and ExtraBit puts it back at bit
                    // 0. Trace: 0x8000 becomes 0x8810 after the XOR, then 0x1020 after the shift,
                    // then 0x1021.
                    UpdCRC = (UInt16)((UpdCRC << 1) + ExtraBit);

                }
                UpdCRC = (UInt16)(UpdCRC ^ 0x444B);

            }

            CRC = UpdCRC;
            return UpdCRC;

        }



    }
}
