/*
 * Converts prepayment tariff configuration between six in-memory token sets and a byte buffer.
 * Pack writes the six sets one after another. Each set is a 16-bit big-endian byte count followed
 * by entries of a type byte, a size byte and value bytes, and Pack returns one length figure per
 * set. Each UnpackSetN reads one such set into a 21-slot array indexed by token type and renders
 * every entry as uppercase hex for Lib150TokenDecodeController. Recognised tariff results go into
 * the DecodedTokenValues of the GlobalData stored under GlobalDataInfo.ProductInfoKey. Whether an
 * unpacker first strips a length header depends on that GlobalData's FPATSaveTariffFileName, which
 * is read on every call.
 */
using LibertyMeters.Common;
using RalleRex.Common.UTRN;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;


namespace LibertyMeters.ConfigurationData
{
    /// <summary>
    /// Holds six token sets as arrays of TokenType entries, where any slot may be null. After an
    /// UnpackSetN call the slot index equals the entry's token type. Pack only walks the slots in
    /// order and ignores their index, so it can pack any slot layout.
    /// </summary>
    public class PrepaymentInfo
    {

        /// <summary>
        /// Set 1 entries, packed first. UnpackSet1 allocates 21 slots, so only token types 0 to 20
        /// can be stored here. Pack needs the array itself to be non-null even when every slot is
        /// empty, because it reads its Length.
        /// </summary>
        public TokenType[] set1config { get; set; }
        /// <summary>
        /// Set 2 entries, filled by UnpackSet2 and packed right after set 1's last byte.
        /// </summary>
        public TokenType[] set2config { get; set; }
        /// <summary>
        /// Set 3 entries, filled by UnpackSet3 and packed third.
        /// </summary>
        public TokenType[] set3config { get; set; }
        /// <summary>
        /// Set 4 entries, filled by UnpackSet4 and packed fourth.
        /// </summary>
        public TokenType[] set4config { get; set; }
        /// <summary>
        /// Set 5 entries, filled by UnpackSet5 and packed fifth.
        /// </summary>
        public TokenType[] set5config { get; set; }
        /// <summary>
        /// Set 6 entries, filled by UnpackSet6 and packed last.
        /// </summary>
        public TokenType[] set6config { get; set; }

        /// <summary>
        /// Writes all six sets into buff from startindex, back to back in order 1 to 6, and returns
        /// six ints. The write cursor runs on across sets, but the running total restarts at
        /// startindex for each set. So setlength[k] is startindex plus 2 plus the bytes of set k+1
        /// alone, and only setlength[0] is also an end offset. config and all six arrays must be
        /// non-null. buff must be large enough, or the indexed writes throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static int[] Pack(byte[] buff, int startindex, PrepaymentInfo config)
        {
            // One figure per set: index 0 holds set 1 and index 5 holds set 6.
            int[] setlength = new int[6];
            // The shared write cursor is never reset, so each set's header starts exactly where
            // the previous set's last value byte ended.
            int curindex = startindex;
            // Per-set running total. It starts from startindex, so every returned figure includes
            // the start offset.
            int totallength = startindex;

            int spacelength = 0;
            // The first pass sums set 1's body size so the header can be written before the
            // entries. Each non-null entry counts its value length plus 2 for the type and size
            // bytes, and null slots add nothing. Example: entries with 3-byte and 1-byte values
            // give (3+2)+(1+2) = 8.
            for (int i = 0; i < config.set1config.Length; i++)
            {
                if (config.set1config[i] != null)
                {
                    spacelength += config.set1config[i].tokenvalue.Length;
                    spacelength += 2;
                }
            }

            // Header: the body size as 16 bits, high byte first. In the default unchecked context
            // the cast keeps only the low 16 bits, so a body over 65535 bytes cannot be
            // represented. With no non-null entries the header is 0 and no body follows.
            BufferUtils.WriteUInt16_BE(buff, ref curindex, (ushort)spacelength);
            // Counts the two header bytes in this set's figure.
            totallength += 2;

            // The second pass writes each non-null entry in slot order as type byte, size byte,
            // then value bytes.
            for (int j = 0; j < config.set1config.Length; j++)
            {
                if (config.set1config[j] != null)
                {
                    buff[curindex++] = config.set1config[j].tokentype;
                    totallength++;
                    buff[curindex++] = config.set1config[j].tokensize;
                    totallength++;
                    // WriteArray receives the index by value, so curindex is moved on by hand two
                    // lines later. The cursor advances by tokensize, while the header counted
                    // tokenvalue.Length. Header and body therefore agree only when each entry's
                    // size equals its value length.
                    BufferUtils.WriteArray(buff, curindex, config.set1config[j].tokenvalue);
                    totallength += config.set1config[j].tokensize;
                    curindex += config.set1config[j].tokensize;
                }
            }
            // Example: startindex 10 with one set-1 entry holding a 3-byte value gives 10 + 2 + 2
            // + 3 = 17. That is also where curindex now stands.
            setlength[0] = totallength;


            // Restarting at startindex means set 2's figure leaves out set 1's bytes. Continuing
            // the example, an empty set 2 gives setlength[1] = 12 while curindex moves on to 19.
            totallength = startindex;
            spacelength = 0;
            // Same sizing pass for set 2: value length plus 2 per non-null entry.
            for (int i = 0; i < config.set2config.Length; i++)
            {
                if (config.set2config[i] != null)
                {
                    spacelength += config.set2config[i].tokenvalue.Length;
                    spacelength += 2;
                }
            }

            // Set 2's header lands directly after set 1's body, because curindex carried over from
            // the set 1 loop.
            BufferUtils.WriteUInt16_BE(buff, ref curindex, (ushort)spacelength);
            totallength += 2;

            // Writes set 2's entries in slot order, skipping null slots.
            for (int j = 0; j < config.set2config.Length; j++)
            {
                if (config.set2config[j] != null)
                {
                    buff[curindex++] = config.set2config[j].tokentype;
                    totallength++;
                    buff[curindex++] = config.set2config[j].tokensize;
                    totallength++;
                    BufferUtils.WriteArray(buff, curindex, config.set2config[j].tokenvalue);
                    totallength += config.set2config[j].tokensize;
                    curindex += config.set2config[j].tokensize;
                }
            }
            // Holds startindex plus set 2's header and body only.
            setlength[1] = totallength;

            // Set 3 repeats the same two-pass layout. Only the source array and the result slot
            // change.
            totallength = startindex;
            spacelength = 0;
            for (int i = 0; i < config.set3config.Length; i++)
            {
                if (config.set3config[i] != null)
                {
                    spacelength += config.set3config[i].tokenvalue.Length;
                    spacelength += 2;
                }
            }

            // Set 3's header follows set 2's body with no gap or separator.
            BufferUtils.WriteUInt16_BE(buff, ref curindex, (ushort)spacelength);
            totallength += 2;

            // Entries of set 3, each as type, size and value.
            for (int j = 0; j < config.set3config.Length; j++)
            {
                if (config.set3config[j] != null)
                {
                    buff[curindex++] = config.set3config[j].tokentype;
                    totallength++;
                    buff[curindex++] = config.set3config[j].tokensize;
                    totallength++;
                    BufferUtils.WriteArray(buff, curindex, config.set3config[j].tokenvalue);
                    totallength += config.set3config[j].tokensize;
                    curindex += config.set3config[j].tokensize;
                }
            }
            // startindex plus set 3's own header and body size.
            setlength[2] = totallength;

            // The figure for set 4 again starts from startindex rather than from the current
            // cursor.
            totallength = startindex;
            spacelength = 0;
            // Sizing pass for set 4: a null array here throws on Length, but null slots are simply
            // skipped.
            for (int i = 0; i < config.set4config.Length; i++)
            {
                if (config.set4config[i] != null)
                {
                    spacelength += config.set4config[i].tokenvalue.Length;
                    spacelength += 2;
                }
            }

            // Set 4 header, 16-bit big-endian body size, written at the running cursor.
            BufferUtils.WriteUInt16_BE(buff, ref curindex, (ushort)spacelength);
            totallength += 2;

            // Writes set 4's entries right after its header.
            for (int j = 0; j < config.set4config.Length; j++)
            {
                if (config.set4config[j] != null)
                {
                    buff[curindex++] = config.set4config[j].tokentype;
                    totallength++;
                    buff[curindex++] = config.set4config[j].tokensize;
                    totallength++;
                    BufferUtils.WriteArray(buff, curindex, config.set4config[j].tokenvalue);
                    totallength += config.set4config[j].tokensize;
                    curindex += config.set4config[j].tokensize;
                }
            }
            // startindex plus set 4's header and body size.
            setlength[3] = totallength;

            // Set 5 uses the same per-set restart of the figure.
            totallength = startindex;
            spacelength = 0;
            // Sizing pass for set 5, counting 2 extra bytes per non-null entry for type and size.
            for (int i = 0; i < config.set5config.Length; i++)
            {
                if (config.set5config[i] != null)
                {
                    spacelength += config.set5config[i].tokenvalue.Length;
                    spacelength += 2;
                }
            }

            // Set 5 header at the running cursor.
            BufferUtils.WriteUInt16_BE(buff, ref curindex, (ushort)spacelength);
            totallength += 2;

            // Writes set 5's entries in slot order.
            for (int j = 0; j < config.set5config.Length; j++)
            {
                if (config.set5config[j] != null)
                {
                    buff[curindex++] = config.set5config[j].tokentype;
                    totallength++;
                    buff[curindex++] = config.set5config[j].tokensize;
                    totallength++;
                    BufferUtils.WriteArray(buff, curindex, config.set5config[j].tokenvalue);
                    totallength += config.set5config[j].tokensize;
                    curindex += config.set5config[j].tokensize;
                }
            }
            // startindex plus set 5's header and body size.
            setlength[4] = totallength;

            // Set 6, the last set, uses the same restart.
            totallength = startindex;
            spacelength = 0;
            // Sizing pass for set 6.
            for (int i = 0; i < config.set6config.Length; i++)
            {
                if (config.set6config[i] != null)
                {
                    spacelength += config.set6config[i].tokenvalue.Length;
                    spacelength += 2;
                }
            }

            // Set 6 header. After set 6's body, curindex marks the end of everything written.
            BufferUtils.WriteUInt16_BE(buff, ref curindex, (ushort)spacelength);
            totallength += 2;

            // Writes set 6's entries, completing the buffer.
            for (int j = 0; j < config.set6config.Length; j++)
            {
                if (config.set6config[j] != null)
                {
                    buff[curindex++] = config.set6config[j].tokentype;
                    totallength++;
                    buff[curindex++] = config.set6config[j].tokensize;
                    totallength++;
                    BufferUtils.WriteArray(buff, curindex, config.set6config[j].tokenvalue);
                    totallength += config.set6config[j].tokensize;
                    curindex += config.set6config[j].tokensize;
                }
            }
            // startindex plus set 6's header and body size.
            setlength[5] = totallength;
            // The final cursor is not returned. The end of all six sets is startindex plus the sum
            // of (setlength[k] - startindex) over k: with startindex 10 and per-set sizes 7, 2, 2,
            // 2, 2, 2, it is 10 + 17 = 27.
            return setlength;
        }

        /// <summary>
        /// Rebuilds set 1 from buff and decodes each entry as it is read. Entries are read up to
        /// the end of buff, or of the extracted block in "PP" mode. Outside that mode, the bytes
        /// from startindex onward must hold set 1 only, with no length header in front. Decoded
        /// results are not returned; they are added to the shared DecodedTokenValues under fixed
        /// "SET1_" keys, so a second call repeats those same keys in that collection.
        /// </summary>
        public static TokenType[] UnpackSet1(byte[] buff, int startindex, out PrepaymentInfo config)
        {

            // Shared application state: it supplies the "PP" setting checked below and receives
            // every decoded result.
            GlobalData gDataSet = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // A new decoder per call. Its Decoder method takes the hex text built below and
            // returns an object whose runtime type depends on the token.
            Lib150TokenDecodeController decodercontroller150 = new Lib150TokenDecodeController();
            // Separate cursor for reading the header, so startindex changes only through the reset
            // inside the block.
            int curindex = startindex;
            // When the save file name is "PP", buff is replaced by a new array holding length
            // bytes. The length comes from the 16-bit big-endian header at startindex, and the
            // copy takes the bytes that follow the header. startindex is reset to 0, so the loop
            // below starts reading the new array at its first byte.
            if (gDataSet.gSetArguments.FPATSaveTariffFileName == "PP")
            {
                // The caller's array is never changed here. Reassigning buff only swaps this
                // method's local reference, and the header and block are read from the copy in
                // buffnew.
                byte[] buffnew;
                buffnew = new byte[buff.Length];
                Buffer.BlockCopy(buff, 0, buffnew, 0, buff.Length);
                int length = BufferUtils.ReadInt16_BE(buffnew, ref curindex);
                buff = new byte[length];
                Buffer.BlockCopy(buffnew, curindex, buff, 0, length);
                startindex = 0;
            }

            // Outside "PP" mode nothing is skipped, so the byte at startindex must already be the
            // first entry's type byte.
            config = new PrepaymentInfo();
            // 21 slots: the token type byte also serves as the slot index. A type of 21 or more
            // throws IndexOutOfRangeException on assignment, and a repeated type replaces the
            // earlier entry in its slot.
            config.set1config = new TokenType[21];

            // The loop only checks that one byte remains, so an entry cut off after its type byte
            // throws IndexOutOfRangeException when the size byte is read.
            while (startindex < buff.Length)
            {
                int i;
                // Reads the type byte without advancing, to choose the slot. The next lines read
                // the same byte again and then advance.
                i = buff[startindex];
                config.set1config[i] = new TokenType();
                config.set1config[i].tokentype = buff[startindex++];
                config.set1config[i].tokensize = buff[startindex++];
                // ReadArray gets startindex by value, so the cursor stays on the first value byte
                // until the end of the loop body adds tokensize.
                config.set1config[i].tokenvalue = BufferUtils.ReadArray(buff, startindex, config.set1config[i].tokensize);


                string specificvalue = "";
                string value1 = "";
                string value2 = "";

                // These two blocks turn the type and size bytes into exactly two uppercase hex
                // digits each, with value3 as the decimal text. Types 0 to 9 and 10 to 15 both get
                // a leading zero; the second branch does it by concatenating int 0 with a string,
                // so 12 gives "0C". Values 16 to 255 already give two digits, so 200 gives "C8".
                string value3 = Convert.ToString(config.set1config[i].tokentype);

                if (value3.Length == 1)
                {
                    value1 = "0" + config.set1config[i].tokentype.ToString("X");
                }
                else if (value3 == "10" || value3 == "11" || value3 == "12" || value3 == "13" || value3 == "14" || value3 == "15")
                {
                    value1 = 0 + config.set1config[i].tokentype.ToString("X");
                }
                else
                {
                    value1 = config.set1config[i].tokentype.ToString("X");
                }

                // Same padding for the size byte: 5 gives "05", 11 gives "0B" and 32 gives "20".
                string value4 = Convert.ToString(config.set1config[i].tokensize);

                if (value4.Length == 1)
                {
                    value2 = "0" + config.set1config[i].tokensize.ToString("X");
                }
                else if (value4 == "10" || value4 == "11" || value4 == "12" || value4 == "13" || value4 == "14" || value4 == "15")
                {
                    value2 = 0 + config.set1config[i].tokensize.ToString("X");
                }
                else
                {
                    value2 = config.set1config[i].tokensize.ToString("X");
                }

                // specificvalue becomes the whole entry as hex, two digits per byte. Type 3, size
                // 2 and value {0x0A, 0xFF} give "0302" + "0A" + "FF" = "03020AFF".
                specificvalue = value1 + value2;
                for (int j = 0; j < config.set1config[i].tokenvalue.Length; j++)
                {
                    // Byte values below 16 print as one hex digit and get a zero in front, so
                    // every byte keeps a two-character width.
                    if ((config.set1config[i].tokenvalue[j]).ToString("X").Length == 1)
                    {
                        specificvalue = specificvalue + "0" + (config.set1config[i].tokenvalue[j]).ToString("X");
                    }
                    else
                    {
                        specificvalue += (config.set1config[i].tokenvalue[j]).ToString("X");
                    }
                }

                // Every entry is decoded, including types the switch below ignores. Those entries
                // stay in the returned array but add nothing to DecodedTokenValues.
                object decodevalue = decodercontroller150.Decoder(specificvalue);
                // Each case casts the decoder's object to the request type for its token code. The
                // cast holds only when the decoder returns that type for that code.
                switch (config.set1config[i].tokentype)
                {
                    case (byte)Lib150TokenIdentification.TariffCCode:
                        Lib150TariffCCodeRequest TariffFHWInfo = (Lib150TariffCCodeRequest)decodevalue;
                        // Stored before the consumer-category check, so "SET1_TariffC" is present
                        // whether or not the GENERAL entry follows.
                        gDataSet.DecodedTokenValues.Add("SET1_TariffC", TariffFHWInfo);
                        if (Convert.ToBoolean(TariffFHWInfo.HasConsumerCategory))
                        {
                            // Collects three consumer-category fields in a string-keyed dictionary
                            // stored as "SET1_GENERAL". SlabResetPeriod is kept under the name
                            // "BillingPeriod".
                            Dictionary<string, object> professionalTariff = new Dictionary<string, object>();
                            professionalTariff.Add("AccountingEnergy", TariffFHWInfo.mConsumerCategory.AccountingEnergy);
                            professionalTariff.Add("MeterRent", TariffFHWInfo.mConsumerCategory.MeterRent);
                            professionalTariff.Add("BillingPeriod", TariffFHWInfo.mConsumerCategory.SlabResetPeriod);
                            gDataSet.DecodedTokenValues.Add("SET1_GENERAL", professionalTariff);
                        }
                        break;
                    case (byte)Lib150TokenIdentification.TariffD1Code:
                        Lib150TariffD1CodeRequest TariffCWaterPreInfo = (Lib150TariffD1CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET1_TariffD1", TariffCWaterPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffD2Code:
                        Lib150TariffD2CodeRequest TariffCPostpaidDualInfo = (Lib150TariffD2CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET1_TariffD2", TariffCPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffGCode:
                        Lib150TariffGCodeRequest TariffPostpaidDualInfo = (Lib150TariffGCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET1_TariffG", TariffPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffFCode:
                        Lib150TariffFCodeRequest TariffFHWPreInfo = (Lib150TariffFCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET1_TariffF", TariffFHWPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffECode:
                        Lib150TariffECodeRequest TariffPostpaidInfo = (Lib150TariffECodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET1_TariffE", TariffPostpaidInfo);
                        break;
                    case (byte)Lib150TokenIdentification.RehitEnabler:
                        Lib150TariffRCodeRequest TariffRehitEnabler = (Lib150TariffRCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET1_TariffR", TariffRehitEnabler);
                        break;
                }
                // Skips the value bytes ReadArray copied, so the next pass starts on the next
                // entry's type byte.
                startindex += config.set1config[i].tokensize;
            }
            // Returns the same array that config.set1config holds. config's other five arrays stay
            // null, so Pack would throw on this config as it stands.
            return config.set1config;
        }
        /// <summary>
        /// Set 2 version of UnpackSet1: it fills set2config and stores results under "SET2_" keys.
        /// It builds its own PrepaymentInfo, so set 1 data from an earlier UnpackSet1 call is not
        /// in the config it returns.
        /// </summary>
        public static TokenType[] UnpackSet2(byte[] buff, int startindex, out PrepaymentInfo config)
        {
            // Same shared GlobalData as the other unpackers. Set 2 results sit beside the "SET1_"
            // entries under different keys.
            GlobalData gDataSet = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Lib150TokenDecodeController decodercontroller150 = new Lib150TokenDecodeController();
            int curindex = startindex;
            // In "PP" mode the 16-bit header at startindex gives the size of the new buffer, and
            // the copy starts right after that header, as in UnpackSet1.
            if (gDataSet.gSetArguments.FPATSaveTariffFileName == "PP")
            {
                // Copying into buffnew first leaves the caller's array untouched while buff is
                // pointed at the smaller block.
                byte[] buffnew;
                buffnew = new byte[buff.Length];
                Buffer.BlockCopy(buff, 0, buffnew, 0, buff.Length);
                int length = BufferUtils.ReadInt16_BE(buffnew, ref curindex);
                buff = new byte[length];
                Buffer.BlockCopy(buffnew, curindex, buff, 0, length);
                startindex = 0;
            }

            config = new PrepaymentInfo();
            // Same 21-slot layout indexed by token type. Slots for types that never appear stay
            // null, and Pack later skips them.
            config.set2config = new TokenType[21];

            // Outside "PP" mode the loop runs to the end of the whole buffer, so any bytes after
            // set 2 are read as further set 2 entries.
            while (startindex < buff.Length)
            {

                int i;
                // The type byte chooses the slot. Reading it without ++ means the next line still
                // sees it.
                i = buff[startindex];
                config.set2config[i] = new TokenType();
                config.set2config[i].tokentype = buff[startindex++];
                config.set2config[i].tokensize = buff[startindex++];
                // Value bytes are taken at startindex, which moves past them only after decoding.
                config.set2config[i].tokenvalue = BufferUtils.ReadArray(buff, startindex, config.set2config[i].tokensize);

                string specificvalue = "";
                string value1 = "";
                string value2 = "";

                // Two-digit hex for the type: 7 gives "07", 14 gives "0E" and 171 gives "AB".
                string value3 = Convert.ToString(config.set2config[i].tokentype);

                if (value3.Length == 1)
                {
                    value1 = "0" + config.set2config[i].tokentype.ToString("X");
                }
                else if (value3 == "10" || value3 == "11" || value3 == "12" || value3 == "13" || value3 == "14" || value3 == "15")
                {
                    value1 = 0 + config.set2config[i].tokentype.ToString("X");
                }
                else
                {
                    value1 = config.set2config[i].tokentype.ToString("X");
                }

                // The same two-digit padding applies to the size byte.
                string value4 = Convert.ToString(config.set2config[i].tokensize);

                if (value4.Length == 1)
                {
                    value2 = "0" + config.set2config[i].tokensize.ToString("X");
                }
                else if (value4 == "10" || value4 == "11" || value4 == "12" || value4 == "13" || value4 == "14" || value4 == "15")
                {
                    value2 = 0 + config.set2config[i].tokensize.ToString("X");
                }
                else
                {
                    value2 = config.set2config[i].tokensize.ToString("X");
                }

                specificvalue = value1 + value2;
                // Appends every value byte as two hex digits. When tokenvalue is empty, the text
                // is just the four type and size digits.
                for (int j = 0; j < config.set2config[i].tokenvalue.Length; j++)
                {
                    if ((config.set2config[i].tokenvalue[j]).ToString("X").Length == 1)
                    {
                        specificvalue = specificvalue + "0" + (config.set2config[i].tokenvalue[j]).ToString("X");
                    }
                    else
                    {
                        specificvalue += (config.set2config[i].tokenvalue[j]).ToString("X");
                    }
                }
                // The decoder receives type, size and value together as one hex string per entry.
                object decodevalue = decodercontroller150.Decoder(specificvalue);
                switch (config.set2config[i].tokentype)
                {
                    case (byte)Lib150TokenIdentification.TariffCCode:
                        Lib150TariffCCodeRequest TariffFHWInfo = (Lib150TariffCCodeRequest)decodevalue;
                        // Key is fixed per set and type, so a second TariffC entry in set 2 uses
                        // the same "SET2_TariffC" key.
                        gDataSet.DecodedTokenValues.Add("SET2_TariffC", TariffFHWInfo);
                        if (Convert.ToBoolean(TariffFHWInfo.HasConsumerCategory))
                        {
                            Dictionary<string, object> professionalTariff = new Dictionary<string, object>();
                            professionalTariff.Add("AccountingEnergy", TariffFHWInfo.mConsumerCategory.AccountingEnergy);
                            professionalTariff.Add("MeterRent", TariffFHWInfo.mConsumerCategory.MeterRent);
                            professionalTariff.Add("BillingPeriod", TariffFHWInfo.mConsumerCategory.SlabResetPeriod);
                            // Added only when the consumer-category flag converts to true;
                            // otherwise "SET2_GENERAL" is absent.
                            gDataSet.DecodedTokenValues.Add("SET2_GENERAL", professionalTariff);
                        }
                        break;
                    case (byte)Lib150TokenIdentification.TariffD1Code:
                        Lib150TariffD1CodeRequest TariffCWaterPreInfo = (Lib150TariffD1CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET2_TariffD1", TariffCWaterPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffD2Code:
                        Lib150TariffD2CodeRequest TariffCPostpaidDualInfo = (Lib150TariffD2CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET2_TariffD2", TariffCPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffGCode:
                        Lib150TariffGCodeRequest TariffPostpaidDualInfo = (Lib150TariffGCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET2_TariffG", TariffPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffFCode:
                        Lib150TariffFCodeRequest TariffFHWPreInfo = (Lib150TariffFCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET2_TariffF", TariffFHWPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffECode:
                        Lib150TariffECodeRequest TariffPostpaidInfo = (Lib150TariffECodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET2_TariffE", TariffPostpaidInfo);
                        break;
                    case (byte)Lib150TokenIdentification.RehitEnabler:
                        Lib150TariffRCodeRequest TariffRehitEnabler = (Lib150TariffRCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET2_TariffR", TariffRehitEnabler);
                        break;
                }
                // Moves past the value so the next pass starts at the next entry's type byte.
                startindex += config.set2config[i].tokensize;
            }
            // Only set2config is filled in the returned config. Pack needs all six arrays, so set
            // 2 must be combined with the other sets first.
            return config.set2config;
        }
        /// <summary>
        /// Set 3 version of the same reader: entries fill set3config and decoded results go under
        /// "SET3_" keys.
        /// </summary>
        public static TokenType[] UnpackSet3(byte[] buff, int startindex, out PrepaymentInfo config)
        {
            // Shared state: supplies the "PP" setting and receives the decoded set 3 values.
            GlobalData gDataSet = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Lib150TokenDecodeController decodercontroller150 = new Lib150TokenDecodeController();
            int curindex = startindex;
            // In "PP" mode the two bytes at startindex are read as a big-endian length, and only
            // that many following bytes are kept. This matches one set as Pack writes it: a header
            // of 0x00 0x05 keeps the next 5 bytes and drops everything after them.
            if (gDataSet.gSetArguments.FPATSaveTariffFileName == "PP")
            {
                byte[] buffnew;
                buffnew = new byte[buff.Length];
                Buffer.BlockCopy(buff, 0, buffnew, 0, buff.Length);
                int length = BufferUtils.ReadInt16_BE(buffnew, ref curindex);
                buff = new byte[length];
                // If fewer than length bytes follow the header, Buffer.BlockCopy throws
                // ArgumentException.
                Buffer.BlockCopy(buffnew, curindex, buff, 0, length);
                startindex = 0;
            }
            config = new PrepaymentInfo();
            // Fresh array per call, so nothing from an earlier set 3 unpack carries into the
            // returned config.
            config.set3config = new TokenType[21];


            // Each pass consumes 2 + tokensize bytes. With startindex 0 and value sizes 3 and 1,
            // the passes start at 0 and 5, and the loop ends at 8.
            while (startindex < buff.Length)
            {

                int i;
                // Token type used as slot index; it must be below 21.
                i = buff[startindex];
                config.set3config[i] = new TokenType();
                config.set3config[i].tokentype = buff[startindex++];
                config.set3config[i].tokensize = buff[startindex++];
                // The value read does not move startindex; that happens at the bottom of the loop.
                config.set3config[i].tokenvalue = BufferUtils.ReadArray(buff, startindex, config.set3config[i].tokensize);

                string specificvalue = "";
                string value1 = "";
                string value2 = "";

                string value3 = Convert.ToString(config.set3config[i].tokentype);

                // Hex padding as in UnpackSet1: types 0 to 15 gain a leading zero, larger types
                // already print two digits.
                if (value3.Length == 1)
                {
                    value1 = "0" + config.set3config[i].tokentype.ToString("X");
                }
                else if (value3 == "10" || value3 == "11" || value3 == "12" || value3 == "13" || value3 == "14" || value3 == "15")
                {
                    value1 = 0 + config.set3config[i].tokentype.ToString("X");
                }
                else
                {
                    value1 = config.set3config[i].tokentype.ToString("X");
                }

                string value4 = Convert.ToString(config.set3config[i].tokensize);

                // Size byte padded the same way to two hex digits.
                if (value4.Length == 1)
                {
                    value2 = "0" + config.set3config[i].tokensize.ToString("X");
                }
                else if (value4 == "10" || value4 == "11" || value4 == "12" || value4 == "13" || value4 == "14" || value4 == "15")
                {
                    value2 = 0 + config.set3config[i].tokensize.ToString("X");
                }
                else
                {
                    value2 = config.set3config[i].tokensize.ToString("X");
                }

                specificvalue = value1 + value2;
                // One two-digit hex pair per value byte, in buffer order.
                for (int j = 0; j < config.set3config[i].tokenvalue.Length; j++)
                {
                    if ((config.set3config[i].tokenvalue[j]).ToString("X").Length == 1)
                    {
                        specificvalue = specificvalue + "0" + (config.set3config[i].tokenvalue[j]).ToString("X");
                    }
                    else
                    {
                        specificvalue += (config.set3config[i].tokenvalue[j]).ToString("X");
                    }
                }
                // Decoding runs before the switch for every entry, so the decoder also handles
                // types the switch ignores.
                object decodevalue = decodercontroller150.Decoder(specificvalue);
                switch (config.set3config[i].tokentype)
                {
                    case (byte)Lib150TokenIdentification.TariffCCode:
                        Lib150TariffCCodeRequest TariffFHWInfo = (Lib150TariffCCodeRequest)decodevalue;
                        // Stored under "SET3_TariffC" before the optional GENERAL entry is built.
                        gDataSet.DecodedTokenValues.Add("SET3_TariffC", TariffFHWInfo);
                        if (Convert.ToBoolean(TariffFHWInfo.HasConsumerCategory))
                        {
                            Dictionary<string, object> professionalTariff = new Dictionary<string, object>();
                            professionalTariff.Add("AccountingEnergy", TariffFHWInfo.mConsumerCategory.AccountingEnergy);
                            professionalTariff.Add("MeterRent", TariffFHWInfo.mConsumerCategory.MeterRent);
                            professionalTariff.Add("BillingPeriod", TariffFHWInfo.mConsumerCategory.SlabResetPeriod);
                            // The three consumer-category values for set 3, with SlabResetPeriod
                            // named "BillingPeriod".
                            gDataSet.DecodedTokenValues.Add("SET3_GENERAL", professionalTariff);
                        }
                        break;
                    case (byte)Lib150TokenIdentification.TariffD1Code:
                        Lib150TariffD1CodeRequest TariffCWaterPreInfo = (Lib150TariffD1CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET3_TariffD1", TariffCWaterPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffD2Code:
                        Lib150TariffD2CodeRequest TariffCPostpaidDualInfo = (Lib150TariffD2CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET3_TariffD2", TariffCPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffGCode:
                        Lib150TariffGCodeRequest TariffPostpaidDualInfo = (Lib150TariffGCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET3_TariffG", TariffPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffFCode:
                        Lib150TariffFCodeRequest TariffFHWPreInfo = (Lib150TariffFCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET3_TariffF", TariffFHWPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffECode:
                        Lib150TariffECodeRequest TariffPostpaidInfo = (Lib150TariffECodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET3_TariffE", TariffPostpaidInfo);
                        break;
                    case (byte)Lib150TokenIdentification.RehitEnabler:
                        Lib150TariffRCodeRequest TariffRehitEnabler = (Lib150TariffRCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET3_TariffR", TariffRehitEnabler);
                        break;
                }
                // Advances past the value bytes to the next type byte.
                startindex += config.set3config[i].tokensize;
            }
            // Returns set3config; the config's other arrays are null.
            return config.set3config;
        }
        /// <summary>
        /// Set 4 version of the reader: it fills set4config and stores results under "SET4_" keys.
        /// </summary>
        public static TokenType[] UnpackSet4(byte[] buff, int startindex, out PrepaymentInfo config)
        {
            GlobalData gDataSet = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Lib150TokenDecodeController decodercontroller150 = new Lib150TokenDecodeController();
            int curindex = startindex;
            // Same "PP" extraction as UnpackSet1: only the header-counted bytes after startindex
            // are parsed, and parsing restarts at index 0 of that copy.
            if (gDataSet.gSetArguments.FPATSaveTariffFileName == "PP")
            {
                byte[] buffnew;
                buffnew = new byte[buff.Length];
                Buffer.BlockCopy(buff, 0, buffnew, 0, buff.Length);
                int length = BufferUtils.ReadInt16_BE(buffnew, ref curindex);
                buff = new byte[length];
                Buffer.BlockCopy(buffnew, curindex, buff, 0, length);
                // From here on, startindex indexes the extracted block, not the caller's buffer.
                startindex = 0;
            }
            config = new PrepaymentInfo();
            // 21 slots indexed by token type, as in the other unpackers.
            config.set4config = new TokenType[21];


            // Without "PP", every byte from startindex to the end of buff is treated as set 4
            // entries.
            while (startindex < buff.Length)
            {

                int i;
                // The type byte is both the slot index and the first byte of the entry.
                i = buff[startindex];
                config.set4config[i] = new TokenType();
                config.set4config[i].tokentype = buff[startindex++];
                config.set4config[i].tokensize = buff[startindex++];
                // Copies tokensize bytes starting at the first value byte.
                config.set4config[i].tokenvalue = BufferUtils.ReadArray(buff, startindex, config.set4config[i].tokensize);

                string specificvalue = "";
                string value1 = "";
                string value2 = "";

                string value3 = Convert.ToString(config.set4config[i].tokentype);

                // Two-digit hex for the type byte: 9 gives "09", 15 gives "0F".
                if (value3.Length == 1)
                {
                    value1 = "0" + config.set4config[i].tokentype.ToString("X");
                }
                else if (value3 == "10" || value3 == "11" || value3 == "12" || value3 == "13" || value3 == "14" || value3 == "15")
                {
                    value1 = 0 + config.set4config[i].tokentype.ToString("X");
                }
                else
                {
                    value1 = config.set4config[i].tokentype.ToString("X");
                }

                string value4 = Convert.ToString(config.set4config[i].tokensize);

                // Two-digit hex for the size byte.
                if (value4.Length == 1)
                {
                    value2 = "0" + config.set4config[i].tokensize.ToString("X");
                }
                else if (value4 == "10" || value4 == "11" || value4 == "12" || value4 == "13" || value4 == "14" || value4 == "15")
                {
                    value2 = 0 + config.set4config[i].tokensize.ToString("X");
                }
                else
                {
                    value2 = config.set4config[i].tokensize.ToString("X");
                }

                specificvalue = value1 + value2;
                // Appends value bytes as hex, zero-padding those below 16.
                for (int j = 0; j < config.set4config[i].tokenvalue.Length; j++)
                {
                    if ((config.set4config[i].tokenvalue[j]).ToString("X").Length == 1)
                    {
                        specificvalue = specificvalue + "0" + (config.set4config[i].tokenvalue[j]).ToString("X");
                    }
                    else
                    {
                        specificvalue += (config.set4config[i].tokenvalue[j]).ToString("X");
                    }
                }
                // Decodes the full hex entry, whatever its type.
                object decodevalue = decodercontroller150.Decoder(specificvalue);
                // Types without a case here are kept in set4config but store nothing in
                // DecodedTokenValues.
                switch (config.set4config[i].tokentype)
                {
                    case (byte)Lib150TokenIdentification.TariffCCode:
                        Lib150TariffCCodeRequest TariffFHWInfo = (Lib150TariffCCodeRequest)decodevalue;
                        // Stored under "SET4_TariffC"; the GENERAL entry below depends on the
                        // consumer-category flag.
                        gDataSet.DecodedTokenValues.Add("SET4_TariffC", TariffFHWInfo);
                        if (Convert.ToBoolean(TariffFHWInfo.HasConsumerCategory))
                        {
                            Dictionary<string, object> professionalTariff = new Dictionary<string, object>();
                            professionalTariff.Add("AccountingEnergy", TariffFHWInfo.mConsumerCategory.AccountingEnergy);
                            professionalTariff.Add("MeterRent", TariffFHWInfo.mConsumerCategory.MeterRent);
                            professionalTariff.Add("BillingPeriod", TariffFHWInfo.mConsumerCategory.SlabResetPeriod);
                            // Three consumer-category fields stored together as "SET4_GENERAL".
                            gDataSet.DecodedTokenValues.Add("SET4_GENERAL", professionalTariff);
                        }
                        break;
                    case (byte)Lib150TokenIdentification.TariffD1Code:
                        Lib150TariffD1CodeRequest TariffCWaterPreInfo = (Lib150TariffD1CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET4_TariffD1", TariffCWaterPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffD2Code:
                        Lib150TariffD2CodeRequest TariffCPostpaidDualInfo = (Lib150TariffD2CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET4_TariffD2", TariffCPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffGCode:
                        Lib150TariffGCodeRequest TariffPostpaidDualInfo = (Lib150TariffGCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET4_TariffG", TariffPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffFCode:
                        Lib150TariffFCodeRequest TariffFHWPreInfo = (Lib150TariffFCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET4_TariffF", TariffFHWPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffECode:
                        Lib150TariffECodeRequest TariffPostpaidInfo = (Lib150TariffECodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET4_TariffE", TariffPostpaidInfo);
                        break;
                    case (byte)Lib150TokenIdentification.RehitEnabler:
                        Lib150TariffRCodeRequest TariffRehitEnabler = (Lib150TariffRCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET4_TariffR", TariffRehitEnabler);
                        break;
                }
                // Moves the cursor to the next entry.
                startindex += config.set4config[i].tokensize;
            }
            // Returns set4config; only this array is set in the returned config.
            return config.set4config;
        }
        /// <summary>
        /// Set 5 version of the reader: it fills set5config and stores results under "SET5_" keys.
        /// </summary>
        public static TokenType[] UnpackSet5(byte[] buff, int startindex, out PrepaymentInfo config)
        {
            GlobalData gDataSet = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Lib150TokenDecodeController decodercontroller150 = new Lib150TokenDecodeController();
            int curindex = startindex;
            // "PP" mode strips the 16-bit big-endian header at startindex and keeps only the bytes
            // it counts.
            if (gDataSet.gSetArguments.FPATSaveTariffFileName == "PP")
            {
                byte[] buffnew;
                buffnew = new byte[buff.Length];
                Buffer.BlockCopy(buff, 0, buffnew, 0, buff.Length);
                int length = BufferUtils.ReadInt16_BE(buffnew, ref curindex);
                buff = new byte[length];
                Buffer.BlockCopy(buffnew, curindex, buff, 0, length);
                // Parsing now starts at the first byte of the extracted block.
                startindex = 0;
            }
            config = new PrepaymentInfo();
            // Slots are indexed by token type, so the array order follows type values, not the
            // order in the buffer.
            config.set5config = new TokenType[21];


            // Stops at the end of buff, so the block or buffer must end on an entry boundary.
            while (startindex < buff.Length)
            {

                int i;
                // Type byte picks the slot; a value of 21 or above throws.
                i = buff[startindex];
                config.set5config[i] = new TokenType();
                config.set5config[i].tokentype = buff[startindex++];
                config.set5config[i].tokensize = buff[startindex++];
                // Reads tokensize value bytes at the current position.
                config.set5config[i].tokenvalue = BufferUtils.ReadArray(buff, startindex, config.set5config[i].tokensize);

                string specificvalue = "";
                string value1 = "";
                string value2 = "";

                string value3 = Convert.ToString(config.set5config[i].tokentype);

                // The type byte becomes two uppercase hex digits.
                if (value3.Length == 1)
                {
                    value1 = "0" + config.set5config[i].tokentype.ToString("X");
                }
                else if (value3 == "10" || value3 == "11" || value3 == "12" || value3 == "13" || value3 == "14" || value3 == "15")
                {
                    value1 = 0 + config.set5config[i].tokentype.ToString("X");
                }
                else
                {
                    value1 = config.set5config[i].tokentype.ToString("X");
                }

                string value4 = Convert.ToString(config.set5config[i].tokensize);

                // The size byte becomes two uppercase hex digits.
                if (value4.Length == 1)
                {
                    value2 = "0" + config.set5config[i].tokensize.ToString("X");
                }
                else if (value4 == "10" || value4 == "11" || value4 == "12" || value4 == "13" || value4 == "14" || value4 == "15")
                {
                    value2 = 0 + config.set5config[i].tokensize.ToString("X");
                }
                else
                {
                    value2 = config.set5config[i].tokensize.ToString("X");
                }

                specificvalue = value1 + value2;
                // Adds the value bytes as zero-padded hex pairs.
                for (int j = 0; j < config.set5config[i].tokenvalue.Length; j++)
                {
                    if ((config.set5config[i].tokenvalue[j]).ToString("X").Length == 1)
                    {
                        specificvalue = specificvalue + "0" + (config.set5config[i].tokenvalue[j]).ToString("X");
                    }
                    else
                    {
                        specificvalue += (config.set5config[i].tokenvalue[j]).ToString("X");
                    }
                }
                // Same decoder call as the other sets, one string per entry.
                object decodevalue = decodercontroller150.Decoder(specificvalue);
                // Each case casts the decoded object to the request type for that token code.
                switch (config.set5config[i].tokentype)
                {
                    case (byte)Lib150TokenIdentification.TariffCCode:
                        Lib150TariffCCodeRequest TariffFHWInfo = (Lib150TariffCCodeRequest)decodevalue;
                        // Stored under "SET5_TariffC".
                        gDataSet.DecodedTokenValues.Add("SET5_TariffC", TariffFHWInfo);
                        if (Convert.ToBoolean(TariffFHWInfo.HasConsumerCategory))
                        {
                            Dictionary<string, object> professionalTariff = new Dictionary<string, object>();
                            professionalTariff.Add("AccountingEnergy", TariffFHWInfo.mConsumerCategory.AccountingEnergy);
                            professionalTariff.Add("MeterRent", TariffFHWInfo.mConsumerCategory.MeterRent);
                            professionalTariff.Add("BillingPeriod", TariffFHWInfo.mConsumerCategory.SlabResetPeriod);
                            // The consumer-category summary for set 5, stored as "SET5_GENERAL".
                            gDataSet.DecodedTokenValues.Add("SET5_GENERAL", professionalTariff);
                        }
                        break;
                    case (byte)Lib150TokenIdentification.TariffD1Code:
                        Lib150TariffD1CodeRequest TariffCWaterPreInfo = (Lib150TariffD1CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET5_TariffD1", TariffCWaterPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffD2Code:
                        Lib150TariffD2CodeRequest TariffCPostpaidDualInfo = (Lib150TariffD2CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET5_TariffD2", TariffCPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffGCode:
                        Lib150TariffGCodeRequest TariffPostpaidDualInfo = (Lib150TariffGCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET5_TariffG", TariffPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffFCode:
                        Lib150TariffFCodeRequest TariffFHWPreInfo = (Lib150TariffFCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET5_TariffF", TariffFHWPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffECode:
                        Lib150TariffECodeRequest TariffPostpaidInfo = (Lib150TariffECodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET5_TariffE", TariffPostpaidInfo);
                        break;
                    case (byte)Lib150TokenIdentification.RehitEnabler:
                        Lib150TariffRCodeRequest TariffRehitEnabler = (Lib150TariffRCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET5_TariffR", TariffRehitEnabler);
                        break;
                }
                // Skips the value bytes to reach the next type byte.
                startindex += config.set5config[i].tokensize;
            }
            // Returns set5config; the other five arrays of config are null.
            return config.set5config;
        }


        /// <summary>
        /// Set 6 version of the reader, the last of the six: it fills set6config and stores results
        /// under "SET6_" keys.
        /// </summary>
        public static TokenType[] UnpackSet6(byte[] buff, int startindex, out PrepaymentInfo config)
        {
            GlobalData gDataSet = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Lib150TokenDecodeController decodercontroller150 = new Lib150TokenDecodeController();
            int curindex = startindex;
            // Same "PP" header handling as the other unpackers: the 16-bit big-endian count at
            // startindex limits parsing to set 6's own bytes.
            if (gDataSet.gSetArguments.FPATSaveTariffFileName == "PP")
            {
                byte[] buffnew;
                buffnew = new byte[buff.Length];
                Buffer.BlockCopy(buff, 0, buffnew, 0, buff.Length);
                int length = BufferUtils.ReadInt16_BE(buffnew, ref curindex);
                buff = new byte[length];
                Buffer.BlockCopy(buffnew, curindex, buff, 0, length);
                // Restarts the read position at the start of the extracted copy.
                startindex = 0;
            }
            config = new PrepaymentInfo();
            // 21 slots keyed by token type.
            config.set6config = new TokenType[21];


            // Each pass consumes the type byte, the size byte and tokensize value bytes.
            while (startindex < buff.Length)
            {

                int i;
                // The slot comes from the type byte, read before the cursor moves.
                i = buff[startindex];
                config.set6config[i] = new TokenType();
                config.set6config[i].tokentype = buff[startindex++];
                config.set6config[i].tokensize = buff[startindex++];
                // Value bytes follow the size byte directly.
                config.set6config[i].tokenvalue = BufferUtils.ReadArray(buff, startindex, config.set6config[i].tokensize);

                string specificvalue = "";
                string value1 = "";
                string value2 = "";

                string value3 = Convert.ToString(config.set6config[i].tokentype);

                // Type byte rendered as two hex digits.
                if (value3.Length == 1)
                {
                    value1 = "0" + config.set6config[i].tokentype.ToString("X");
                }
                else if (value3 == "10" || value3 == "11" || value3 == "12" || value3 == "13" || value3 == "14" || value3 == "15")
                {
                    value1 = 0 + config.set6config[i].tokentype.ToString("X");
                }
                else
                {
                    value1 = config.set6config[i].tokentype.ToString("X");
                }

                string value4 = Convert.ToString(config.set6config[i].tokensize);

                // Size byte rendered as two hex digits.
                if (value4.Length == 1)
                {
                    value2 = "0" + config.set6config[i].tokensize.ToString("X");
                }
                else if (value4 == "10" || value4 == "11" || value4 == "12" || value4 == "13" || value4 == "14" || value4 == "15")
                {
                    value2 = 0 + config.set6config[i].tokensize.ToString("X");
                }
                else
                {
                    value2 = config.set6config[i].tokensize.ToString("X");
                }

                specificvalue = value1 + value2;
                // Value bytes appended as two hex digits each.
                for (int j = 0; j < config.set6config[i].tokenvalue.Length; j++)
                {
                    if ((config.set6config[i].tokenvalue[j]).ToString("X").Length == 1)
                    {
                        specificvalue = specificvalue + "0" + (config.set6config[i].tokenvalue[j]).ToString("X");
                    }
                    else
                    {
                        specificvalue += (config.set6config[i].tokenvalue[j]).ToString("X");
                    }
                }
                // Every set 6 entry is decoded, even if no case below matches its type.
                object decodevalue = decodercontroller150.Decoder(specificvalue);
                switch (config.set6config[i].tokentype)
                {
                    // Only these seven token codes store results; all others are decoded and then
                    // dropped from DecodedTokenValues.
                    case (byte)Lib150TokenIdentification.TariffCCode:
                        Lib150TariffCCodeRequest TariffFHWInfo = (Lib150TariffCCodeRequest)decodevalue;
                        // Stored under "SET6_TariffC" before the consumer-category check.
                        gDataSet.DecodedTokenValues.Add("SET6_TariffC", TariffFHWInfo);
                        if (Convert.ToBoolean(TariffFHWInfo.HasConsumerCategory))
                        {
                            Dictionary<string, object> professionalTariff = new Dictionary<string, object>();
                            professionalTariff.Add("AccountingEnergy", TariffFHWInfo.mConsumerCategory.AccountingEnergy);
                            professionalTariff.Add("MeterRent", TariffFHWInfo.mConsumerCategory.MeterRent);
                            professionalTariff.Add("BillingPeriod", TariffFHWInfo.mConsumerCategory.SlabResetPeriod);
                            // Consumer-category summary for set 6 with the same three names as the
                            // other sets.
                            gDataSet.DecodedTokenValues.Add("SET6_GENERAL", professionalTariff);
                        }
                        break;
                    case (byte)Lib150TokenIdentification.TariffD1Code:
                        Lib150TariffD1CodeRequest TariffCWaterPreInfo = (Lib150TariffD1CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET6_TariffD1", TariffCWaterPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffD2Code:
                        Lib150TariffD2CodeRequest TariffCPostpaidDualInfo = (Lib150TariffD2CodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET6_TariffD2", TariffCPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffGCode:
                        Lib150TariffGCodeRequest TariffPostpaidDualInfo = (Lib150TariffGCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET6_TariffG", TariffPostpaidDualInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffFCode:
                        Lib150TariffFCodeRequest TariffFHWPreInfo = (Lib150TariffFCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET6_TariffF", TariffFHWPreInfo);
                        break;
                    case (byte)Lib150TokenIdentification.TariffECode:
                        Lib150TariffECodeRequest TariffPostpaidInfo = (Lib150TariffECodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET6_TariffE", TariffPostpaidInfo);
                        break;
                    case (byte)Lib150TokenIdentification.RehitEnabler:
                        Lib150TariffRCodeRequest TariffRehitEnabler = (Lib150TariffRCodeRequest)decodevalue;
                        gDataSet.DecodedTokenValues.Add("SET6_TariffR", TariffRehitEnabler);
                        break;
                }
                // Advances past the value bytes so the loop condition sees the next entry.
                startindex += config.set6config[i].tokensize;
            }
            // Set 6 result. As with the other unpackers, each call returns a separate
            // PrepaymentInfo holding only this set.
            return config.set6config;
        }
    }
}
