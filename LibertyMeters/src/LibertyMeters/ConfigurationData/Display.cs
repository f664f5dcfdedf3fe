/*
 * Converts a display configuration between object form and a flat buffer of 16-bit values, in
 * either byte order. Pack writes, in order, the five timeouts from DisplayTimeOuts, the four
 * display and tamper settings, and then eleven counted lists of display codes from
 * DisplayOnEachKey. Unpack reads the same sequence back into newly created objects. Both methods
 * move a running index through the buffer by passing it by ref to the BufferUtils helpers, and
 * return how far it moved. A caller can add that length to startindex to reach the byte after this
 * record. Display codes are held as hex strings in the object and as their numeric value in the
 * buffer.
 */
namespace LibertyMeters.ConfigurationData
{
    using Spark.Extensions;

    /// <summary>
    /// Class to pack and Unpack Display records.
    /// </summary>
    public class Display
    {
        /// <summary>
        /// Gets or sets display format.
        /// </summary>
        public ushort DisplayFormat { get; set; }

        /// <summary>
        /// Gets or sets freedom display.
        /// </summary>
        public ushort FreedomDisplay { get; set; }

        /// <summary>
        /// Gets or sets tampet detect display.
        /// </summary>
        public ushort Tamper { get; set; }

        /// <summary>
        /// Gets or sets tampet detect sticky.
        /// </summary>
        public ushort TamperSticky { get; set; }

        /// <summary>
        /// Gets or sets display Timeouts.
        /// </summary>
        public DisplayTimeOuts displaytimeouts { get; set; }

        /// <summary>
        /// Gets or sets DisplayOnEachKey
        /// </summary>
        public DisplayOnEachKey displayOneachKey { get; set; }

        /// <summary>
        /// Method to Pack the Display Configuration object
        /// </summary>
        /// <param name="buff">Buffer in which the values will be packed.</param>
        /// <param name="startindex">start index of the buffer where packing should start.</param>
        /// <param name="config">Display object to be packed.</param>
        /// <param name="IsLittleEndean">parameter to check byteorder</param>
        /// <returns>Integer representing Length of buffer occupied.</returns>
        public static int Pack(
            byte[] buff,
            int startindex,
            Display config,
            int IsLittleEndean)
        {
            // Running write position. It is a copy so that startindex stays at the start, and the
            // length written can be worked out from the two at the end.
            int tmpStartIdx = startindex;
            // Each key's list goes out as its count, then each display code (four hex digits) as a
            // 16-bit value, auto list first and key 9 last, as Unpack reads them.
            DisplayOnEachKey keys = config.displayOneachKey;
            // Counts and arrays are gathered in matching order so one loop can handle all eleven
            // lists. Index 0 is the auto list and index k+1 is key k. Each count must not exceed
            // the length of its array, or the inner loop indexes past its end. A list whose count
            // is 0 is skipped entirely, so its array may be null.
            ushort[] counts = { keys.AutokeyDispCount, keys.K0DispCount, keys.K1DispCount, keys.K2DispCount, keys.K3DispCount,
                keys.K4DispCount, keys.K5DispCount, keys.K6DispCount, keys.K7DispCount, keys.K8DispCount, keys.K9DispCount };
            // Holds references to the object's own arrays, so the lists are read in place. Only
            // the first count entries of each array are ever read, and any extra entries are
            // ignored.
            string[][] displays = { keys.AutoKeyDisplays, keys.K0Displays, keys.K1Displays, keys.K2Displays, keys.K3Displays,
                keys.K4Displays, keys.K5Displays, keys.K6Displays, keys.K7Displays, keys.K8Displays, keys.K9Displays };
            // A value of zero selects big-endian, and any other value, not only 1, selects
            // little-endian. The two branches write the same fields in the same order and differ
            // only in byte order. A change to one must therefore be repeated in the other and in
            // both branches of Unpack.
            if (IsLittleEndean == 0)
            {
                // Needs config.displaytimeouts to be set, or this line throws
                // NullReferenceException. The five timeouts come first, and Unpack relies on this
                // exact order because nothing in the buffer labels a field.
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.displaytimeouts.AutoTimeOut);
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.displaytimeouts.ManualTimeOut);
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.displaytimeouts.HeaderTimeOut);
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.displaytimeouts.OffTimeOut);
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.displaytimeouts.FreedomOffTimeOut);
                // The four settings follow directly after the timeouts. This places DisplayFormat
                // at the sixth 16-bit slot of the record.
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.DisplayFormat);
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.FreedomDisplay);
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.Tamper);
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.TamperSticky);
                // Lists go out in array order: the auto list first, then K0 through K9, matching
                // the order in which Unpack reads them.
                for (int list = 0; list < counts.Length; list++)
                {
                    // The count is written even when it is 0, so an empty list still takes one
                    // 16-bit slot. With all eleven lists empty, the record is twenty values, or 40
                    // bytes.
                    BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, counts[list]);
                    // Loops count times against the array gathered for the same list. Changing a
                    // count without resizing its array breaks this loop.
                    for (int i = 0; i < counts[list]; i++)
                    {
                        // Convert.ToUInt16 with base 16 parses the code as hexadecimal in either
                        // case, so "00a3" and "A3" both give 0x00A3. Text that is not hex throws
                        // FormatException, and a value above FFFF throws OverflowException. Either
                        // exception leaves the buffer partly written up to that entry.
                        BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, System.Convert.ToUInt16(displays[list][i], 16));
                    }
                }
            }
            else
            {
                // Little-endian counterpart of the block above, with the same fields in the same
                // order. Only the byte order within each value differs.
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.displaytimeouts.AutoTimeOut);
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.displaytimeouts.ManualTimeOut);
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.displaytimeouts.HeaderTimeOut);
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.displaytimeouts.OffTimeOut);
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.displaytimeouts.FreedomOffTimeOut);
                // The same four settings follow the timeouts in this branch as well, keeping the
                // two layouts identical apart from byte order.
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.DisplayFormat);
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.FreedomDisplay);
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.Tamper);
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.TamperSticky);
                // Walks the same eleven lists in the same order as the big-endian loop.
                for (int list = 0; list < counts.Length; list++)
                {
                    // Count first, then its codes, exactly as in the big-endian branch.
                    BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, counts[list]);
                    for (int i = 0; i < counts[list]; i++)
                    {
                        // Same hexadecimal parse and the same exceptions as the big-endian branch.
                        BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, System.Convert.ToUInt16(displays[list][i], 16));
                    }
                }
            }
            // Returns the length written, not the end position. For example, starting at 10 with
            // an auto list of two codes and every other list empty gives twenty-two values. The
            // index then ends at 54, and 44 is returned.
            return tmpStartIdx - startindex;
        }

        /// <summary>
        /// Method to Unpack the Display Configuration object
        /// </summary>
        /// <param name="buff">Buffer from which the values will be unpacked.</param>
        /// <param name="startindex">start index of the buffer where unpacking should start.</param>
        /// <param name="config">Display object to be unpacked.</param>
        /// <param name="IsLittleEndean">parameter to check byteorder</param>
        /// <returns>Integer representing Length of buffer read.</returns>
        public static int Unpack(
            byte[] buff,
            int startindex,
            out Display config,
            int IsLittleEndean)
        {
            // Saves the start so the length read can be returned. Here startindex itself is the
            // one that advances, the reverse of Pack, which advances its copy.
            int tmpStartIdx = startindex;
            // A new object and new nested objects are created every call. The result therefore
            // shares nothing with any earlier Display, and displaytimeouts and displayOneachKey
            // are never null on return.
            config = new Display();
            config.displaytimeouts = new DisplayTimeOuts();
            config.displayOneachKey = new DisplayOnEachKey();
            // Same rule as Pack: 0 means big-endian and anything else means little-endian. Unpack
            // must be given the same value that Pack used. Otherwise each value comes back with
            // its two bytes swapped, for example 0x0102 read as 0x0201.
            if (IsLittleEndean == 0)
            {
                // Fields are read strictly by position, in Pack's write order: five timeouts, then
                // the four settings.
                config.displaytimeouts.AutoTimeOut = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displaytimeouts.ManualTimeOut = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displaytimeouts.HeaderTimeOut = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displaytimeouts.OffTimeOut = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displaytimeouts.FreedomOffTimeOut = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                // DisplayFormat is the sixth value read, immediately after the fifth timeout.
                config.DisplayFormat = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.FreedomDisplay = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.Tamper = BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.TamperSticky = BufferUtils.ReadUInt16_BE(buff, ref startindex);

                // The 16-bit count is cast to byte before it is stored, so only its low 8 bits are
                // kept. A value of 3 stays 3, but 0x0103 (259) also becomes 3.
                config.displayOneachKey.AutokeyDispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                // The array is sized from the stored count. After Unpack, each list's array length
                // therefore always equals its count.
                config.displayOneachKey.AutoKeyDisplays = new string[config.displayOneachKey.AutokeyDispCount];
                // Reads exactly count codes. When the count is 0, the array is empty and the next
                // read is the following list's count.
                for (int i = 0; i < config.displayOneachKey.AutokeyDispCount; i++)
                {
                    // Each code becomes four uppercase hex digits with leading zeros; for example,
                    // 10 becomes "000A". Pack's base-16 parse turns that string back into the same
                    // number.
                    config.displayOneachKey.AutoKeyDisplays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                // The key lists K0 to K9 follow in order. Each one is handled exactly like the
                // auto list: a truncated count, an array of that size, then its codes.
                config.displayOneachKey.K0DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K0Displays = new string[config.displayOneachKey.K0DispCount];
                for (int i = 0; i < config.displayOneachKey.K0DispCount; i++)
                {
                    config.displayOneachKey.K0Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                // K1 starts right after K0's last code. Its position therefore depends on every
                // earlier count.
                config.displayOneachKey.K1DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K1Displays = new string[config.displayOneachKey.K1DispCount];
                for (int i = 0; i < config.displayOneachKey.K1DispCount; i++)
                {
                    config.displayOneachKey.K1Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K2DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K2Displays = new string[config.displayOneachKey.K2DispCount];
                for (int i = 0; i < config.displayOneachKey.K2DispCount; i++)
                {
                    config.displayOneachKey.K2Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                // K3 follows the same count-then-codes pattern, using the same low-byte cast.
                config.displayOneachKey.K3DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K3Displays = new string[config.displayOneachKey.K3DispCount];
                for (int i = 0; i < config.displayOneachKey.K3DispCount; i++)
                {
                    config.displayOneachKey.K3Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K4DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K4Displays = new string[config.displayOneachKey.K4DispCount];
                for (int i = 0; i < config.displayOneachKey.K4DispCount; i++)
                {
                    config.displayOneachKey.K4Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                // K5 begins here. Nothing marks the list boundary, so one misread count shifts
                // every later list.
                config.displayOneachKey.K5DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K5Displays = new string[config.displayOneachKey.K5DispCount];
                for (int i = 0; i < config.displayOneachKey.K5DispCount; i++)
                {
                    config.displayOneachKey.K5Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K6DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K6Displays = new string[config.displayOneachKey.K6DispCount];
                for (int i = 0; i < config.displayOneachKey.K6DispCount; i++)
                {
                    config.displayOneachKey.K6Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                // K7 follows, again read as a count and then that many four-digit codes.
                config.displayOneachKey.K7DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K7Displays = new string[config.displayOneachKey.K7DispCount];
                for (int i = 0; i < config.displayOneachKey.K7DispCount; i++)
                {
                    config.displayOneachKey.K7Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K8DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K8Displays = new string[config.displayOneachKey.K8DispCount];
                for (int i = 0; i < config.displayOneachKey.K8DispCount; i++)
                {
                    config.displayOneachKey.K8Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }

                // K9 is the last list. After its loop, startindex sits on the first byte past this
                // record.
                config.displayOneachKey.K9DispCount = (byte)BufferUtils.ReadUInt16_BE(buff, ref startindex);
                config.displayOneachKey.K9Displays = new string[config.displayOneachKey.K9DispCount];
                for (int i = 0; i < config.displayOneachKey.K9DispCount; i++)
                {
                    config.displayOneachKey.K9Displays[i] = BufferUtils.ReadUInt16_BE(buff, ref startindex).ToString("X4");
                }
            }
            else
            {
                // Little-endian reading of the same layout as the branch above. It uses the same
                // field order and the same list order.
                config.displaytimeouts.AutoTimeOut = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displaytimeouts.ManualTimeOut = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displaytimeouts.HeaderTimeOut = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displaytimeouts.OffTimeOut = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displaytimeouts.FreedomOffTimeOut = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                // The four settings follow the timeouts here as well.
                config.DisplayFormat = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.FreedomDisplay = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.Tamper = BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.TamperSticky = BufferUtils.ReadUInt16_LE(buff, ref startindex);

                // Same low-byte cast of the count as in the big-endian branch, so a stored count
                // never exceeds 255.
                config.displayOneachKey.AutokeyDispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.AutoKeyDisplays = new string[config.displayOneachKey.AutokeyDispCount];
                for (int i = 0; i < config.displayOneachKey.AutokeyDispCount; i++)
                {
                    // Same X4 formatting. Byte order affects only how the number is read, not how
                    // it is shown.
                    config.displayOneachKey.AutoKeyDisplays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                // K0 list, read just after the last auto-list code.
                config.displayOneachKey.K0DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K0Displays = new string[config.displayOneachKey.K0DispCount];
                for (int i = 0; i < config.displayOneachKey.K0DispCount; i++)
                {
                    config.displayOneachKey.K0Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K1DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K1Displays = new string[config.displayOneachKey.K1DispCount];
                for (int i = 0; i < config.displayOneachKey.K1DispCount; i++)
                {
                    config.displayOneachKey.K1Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                // K2 list, in the same count-then-codes form.
                config.displayOneachKey.K2DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K2Displays = new string[config.displayOneachKey.K2DispCount];
                for (int i = 0; i < config.displayOneachKey.K2DispCount; i++)
                {
                    config.displayOneachKey.K2Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K3DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K3Displays = new string[config.displayOneachKey.K3DispCount];
                for (int i = 0; i < config.displayOneachKey.K3DispCount; i++)
                {
                    config.displayOneachKey.K3Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                // K4 list. Array length again matches the truncated count.
                config.displayOneachKey.K4DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K4Displays = new string[config.displayOneachKey.K4DispCount];
                for (int i = 0; i < config.displayOneachKey.K4DispCount; i++)
                {
                    config.displayOneachKey.K4Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K5DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K5Displays = new string[config.displayOneachKey.K5DispCount];
                for (int i = 0; i < config.displayOneachKey.K5DispCount; i++)
                {
                    config.displayOneachKey.K5Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                // K6 list follows K5's last code.
                config.displayOneachKey.K6DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K6Displays = new string[config.displayOneachKey.K6DispCount];
                for (int i = 0; i < config.displayOneachKey.K6DispCount; i++)
                {
                    config.displayOneachKey.K6Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                config.displayOneachKey.K7DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K7Displays = new string[config.displayOneachKey.K7DispCount];
                for (int i = 0; i < config.displayOneachKey.K7DispCount; i++)
                {
                    config.displayOneachKey.K7Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                // K8 list, the second-to-last.
                config.displayOneachKey.K8DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K8Displays = new string[config.displayOneachKey.K8DispCount];
                for (int i = 0; i < config.displayOneachKey.K8DispCount; i++)
                {
                    config.displayOneachKey.K8Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }

                // Last list of the little-endian branch. The two branches must stay in step with
                // each other and with Pack's loop order.
                config.displayOneachKey.K9DispCount = (byte)BufferUtils.ReadUInt16_LE(buff, ref startindex);
                config.displayOneachKey.K9Displays = new string[config.displayOneachKey.K9DispCount];
                for (int i = 0; i < config.displayOneachKey.K9DispCount; i++)
                {
                    config.displayOneachKey.K9Displays[i] = BufferUtils.ReadUInt16_LE(buff, ref startindex).ToString("X4");
                }
            }
            // Returns the bytes consumed, measured from the saved start. For a record with all
            // eleven lists empty, this is 40, the same value Pack returns for that record.
            return startindex - tmpStartIdx;
        }
    }

    /// <summary>
    /// Class represents the various DisplayTimeOuts.
    /// </summary>
    public class DisplayTimeOuts
    {
        /// <summary>
        /// Gets or sets AutoTimeOut.
        /// </summary>
        public ushort AutoTimeOut { get; set; }

        /// <summary>
        /// Gets or sets ManualTimeOut.
        /// </summary>
        public ushort ManualTimeOut { get; set; }

        /// <summary>
        /// Gets or sets HeaderTimeOut
        /// </summary>
        public ushort HeaderTimeOut { get; set; }

        /// <summary>
        /// Gets or sets OffTimeOut.
        /// </summary>
        public ushort OffTimeOut { get; set; }

        /// <summary>
        /// Gets or sets FreedomOffTimeOut.
        /// </summary>
        public ushort FreedomOffTimeOut { get; set; }
    }

    /// <summary>
    /// Class represents the various DisplayOnEachKey.
    /// </summary>
    public class DisplayOnEachKey
    {
        /// <summary>
        /// Gets or sets AutokeyDispCount.
        /// </summary>
        public ushort AutokeyDispCount { get; set; }

        /// <summary>
        /// Gets or sets AutoKeyDisplays.
        /// </summary>
        public string[] AutoKeyDisplays { get; set; }

        /// <summary>
        /// Gets or sets K0DispCount.
        /// </summary>
        public ushort K0DispCount { get; set; }

        /// <summary>
        /// Gets or sets K0Displays.
        /// </summary>
        public string[] K0Displays { get; set; }

        /// <summary>
        /// Gets or sets K1DispCount.
        /// </summary>
        public ushort K1DispCount { get; set; }

        /// <summary>
        /// Gets or sets K1Displays.
        /// </summary>
        public string[] K1Displays { get; set; }

        /// <summary>
        /// Gets or sets K2DispCount.
        /// </summary>
        public ushort K2DispCount { get; set; }

        /// <summary>
        /// Gets or sets K2Displays.
        /// </summary>
        public string[] K2Displays { get; set; }

        /// <summary>
        /// Gets or sets K3DispCount.
        /// </summary>
        public ushort K3DispCount { get; set; }

        /// <summary>
        /// Gets or sets K3Displays.
        /// </summary>
        public string[] K3Displays { get; set; }

        /// <summary>
        /// Gets or sets K4DispCount.
        /// </summary>
        public ushort K4DispCount { get; set; }

        /// <summary>
        /// Gets or sets K4Displays.
        /// </summary>
        public string[] K4Displays { get; set; }

        /// <summary>
        /// Gets or sets K5DispCount.
        /// </summary>
        public ushort K5DispCount { get; set; }

        /// <summary>
        /// Gets or sets K5Displays.
        /// </summary>
        public string[] K5Displays { get; set; }

        /// <summary>
        /// Gets or sets K6DispCount.
        /// </summary>
        public ushort K6DispCount { get; set; }

        /// <summary>
        /// Gets or sets K6Displays.
        /// </summary>
        public string[] K6Displays { get; set; }

        /// <summary>
        /// Gets or sets K7DispCount.
        /// </summary>
        public ushort K7DispCount { get; set; }

        /// <summary>
        /// Gets or sets K7Displays.
        /// </summary>
        public string[] K7Displays { get; set; }

        /// <summary>
        /// Gets or sets K8DispCount.
        /// </summary>
        public ushort K8DispCount { get; set; }

        /// <summary>
        /// Gets or sets K8Displays.
        /// </summary>
        public string[] K8Displays { get; set; }

        /// <summary>
        /// Gets or sets K9DispCount.
        /// </summary>
        public ushort K9DispCount { get; set; }

        /// <summary>
        /// Gets or sets K9Displays.
        /// </summary>
        public string[] K9Displays { get; set; }
    }
}
