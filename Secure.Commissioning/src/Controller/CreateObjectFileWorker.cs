/*
 * Writes object files of address and data lines and computes checksums. CreateObjectFile appends
 * '#' lines from an optional second file plus one line per parameter; CreateFIleCrc rereads a
 * file, checksums its lines through GetByteCrc and rewrites it ending in a ';CRC=' marker.
 * GetCRCV41 and GetCRCV41ForData checksum ASCII text or hex-decoded bytes, and no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Secure.Commissioning.Model;
using System.IO;
using Spark.Security;
using Secure.Configuration.Commissioning;

namespace Secure.Commissioning.Controller
{
    class CreateObjectFileWorker
    {
        public resultCode CreateObjectFile(string aObjectFileName, string aClemObjfileName, List<Parameter> aList)
        {
            string lContent;
            string lLine;
            TextWriter tw = null;
            TextReader tr = null;
            try
            {

                if (aClemObjfileName != null)
                {
                    tr = new StreamReader(aClemObjfileName);
                }

                // Append mode: an existing file keeps its contents and the new lines follow them.
                tw = new StreamWriter(aObjectFileName, true);
                StringBuilder objsb = new StringBuilder();
                if (aClemObjfileName != null)
                {
                    while ((lLine = tr.ReadLine()) != null)
                    {
                        // Only lines beginning with '#' are copied from the second file, ahead of
                        // the parameter lines.
                        if (lLine.StartsWith("#"))
                        {
                            objsb.AppendLine(lLine);
                        }
                    }
                }

              
                for (int i = 0; i <= aList.Count - 1; i++)
                {
                    // Each parameter becomes one line, address and data separated by a space; for
                    // example Address "0010" with DataForMeter "FF" gives "0010 FF".
                    objsb.AppendLine(aList[i].Address + " " + aList[i].DataForMeter);
                }
                if (aClemObjfileName != null)
                {
                    objsb.AppendLine("005B 00");
                }

                lContent = objsb.ToString();
                tw.Write(lContent);
                tw.Close();
                return resultCode.RC_SUCCESS;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (tw != null)
                {
                    tw.Close();
                }
                if (tr != null)
                {
                    tr.Close();
                }
            }
        }

        public string AddCrc(string Input)
        {
            string Temp = Input;
            byte[] buffer = new System.Text.ASCIIEncoding().GetBytes(Temp);
            return V41Crc.Calculate(buffer, 0).ToString();
        }

        public int GetCRCV41(string S)
        {
            int i;


            int _crc = 0;
            byte j;

            byte[] buffer = new System.Text.ASCIIEncoding().GetBytes(S);

            for (i = 0; i <= buffer.Length - 1; i++)
            {
                // This is a CRC with polynomial 0x1021 and initial value 0, most significant bit
                // first, but _crc is an int that is never masked: the byte 0x01 yields 0x11021
                // here and 0x1021 in GetCRCV41ForData.
                _crc = _crc ^ buffer[i] << 8;
                for (j = 0; j <= 7; j++)
                {
                    if ((_crc & 0x8000) != 0)
                        _crc = (_crc << 1) ^ 0x1021;
                    else
                        _crc = _crc << 1;
                }


            }
            return _crc;
        }


        public ushort GetByteCrc(string S, ref ushort CRC)
        {
            int i;

            byte j, msb;
            ushort _crc = CRC;
            byte[] b = new System.Text.ASCIIEncoding().GetBytes(S);


            for (i = 0; i <= b.Length - 1; i++)
            {
                _crc = (ushort)(_crc ^ (b[i] << 8));
                for (j = 0; j <= 7; j++)
                {
                    // Each step takes the top bit, XORs 0x810 if it is set, shifts left and adds
                    // that bit back at the bottom; as 0x810 shifted is 0x1020, a set top bit gives
                    // the shifted value XOR 0x1021.
                    msb = Convert.ToByte((_crc >> 15));

                    if ((msb != 0))
                        _crc = (ushort)(_crc ^ 0x810);


                    _crc = (ushort)((_crc << 1) + msb);
                }
                // XORing 0x444B after every byte makes the result differ from GetCRCV41ForData on
                // the same bytes.
                _crc = (ushort)(_crc ^ 0x444B);
            }
            // Writing back through ref lets CreateFIleCrc feed text line by line and get the same
            // result as one call on the joined text.
            CRC = _crc;
            return _crc;

        }

        /// <summary>
        /// The CRC covers each line up to the first one starting with ";CRC=", with lines joined by
        /// Environment.NewLine, followed by a single "\r". The old marker line is replaced by the new
        /// one and left out of the CRC.
        /// </summary>
        public resultCode CreateFIleCrc(string aFileName)
        {
            string SeasrchStr = ";CRC=";
            string lLine = null;
            string lContent = null;
            resultCode returvalue = resultCode.RC_FAIL;
            bool First = true;

            StringBuilder objSb = new StringBuilder();
            ushort CRC = 0;
            try
            {

                // With no file, the loop is skipped, the CRC stays 0 and the file is created
                // holding only ";CRC=0".
                if (System.IO.File.Exists(aFileName))
                {
                    First = true;
                    TextReader tr = new StreamReader(aFileName);

                    while ((lLine = tr.ReadLine()) != null)
                    {
                        if (lLine.StartsWith(SeasrchStr))
                        {
                            // Lines after the marker are neither checksummed nor written back, so
                            // they are dropped from the file.
                            break;
                        }
                        objSb.AppendLine(lLine);
                        // Where Environment.NewLine is "\r\n", lines "A" and "B" are checksummed
                        // as "A\r\nB" plus the final "\r", which matches the rewritten file
                        // "A\r\nB\r\n;CRC=n" up to its last "\r".
                        if (First == false)
                            lLine = Environment.NewLine + lLine;
                        else
                            First = false;

                        GetByteCrc(lLine, ref CRC);
                    }

                    tr.Close();
                    lLine = "\r" ;
                    GetByteCrc(lLine, ref CRC);
                }
                lContent = objSb.ToString();
                // Only the first ";CRC=" left in the text is removed. The new
                // marker with the decimal CRC goes at the end, without a trailing newline.
                int i = lContent.IndexOf(SeasrchStr);
                if (i >= 0)
                {
                    lContent = lContent.Remove(i, SeasrchStr.Length);

                }

                lContent = lContent + SeasrchStr + CRC.ToString();
                TextWriter tw = new StreamWriter(aFileName);
                tw.Write(lContent);
                tw.Close();
                returvalue = resultCode.RC_SUCCESS;


                // Returns RC_SUCCESS after a successful write.
                return returvalue;
            }
            catch (Exception)
            {

                throw;
            }

        }

        public ushort GetCRCV41ForData(string S)
        {
            int i;
            ushort _crc = 0;
            byte j;

            // S is decoded from hex first, so the CRC covers byte values, not characters; the
            // ushort casts keep it to 16 bits.
            byte[] buffer = Conversion.HexStringToByteArray(S);

            for (i = 0; i <= buffer.Length - 1; i++)
            {
                _crc = (ushort)(_crc ^ (buffer[i] << 8));
                for (j = 0; j <= 7; j++)
                {
                    if ((_crc & 0x8000) != 0)
                        _crc = (ushort)((_crc << 1) ^ 0x1021);
                    else
                        _crc = (ushort)(_crc << 1);
                }


            }
            return _crc;
        }

    }
}
