/*
 * Packs and unpacks meter event settings in byte buffers. Pack writes nine one-byte event log
 * counts and has no byte order choice. PackEventsBitMask turns the EventDefinition list into seven
 * 32-bit masks (enable, display, fraud, deficiency, LED, alarm and switch) by mapping eleven event
 * codes to fixed bit positions, then writes them as 28 bytes whose byte order follows
 * IsLittleEndean. UnpackEventsBitMask reads the same 28 bytes, applies the inverse mapping and
 * rebuilds one EventDefinition per bit position; EventDefinition is the only property it fills.
 */
namespace LibertyMeters.ConfigurationData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Spark.Extensions;

    /// <summary>
    /// Class to pack and Unpack Events records.
    /// </summary>
    public class Events
    {
        /// <summary>
        /// Gets or sets ConfiguredEvent
        /// </summary>
        public ConfiguredEvent ConfiguredEvent { get; set; }

        /// <summary>
        /// Gets or sets EventDefinition.
        /// </summary>
        public EventDefinition[] EventDefinition { get; set; }

        /// <summary>
        /// Gets or sets ConfiguredSnapshots.
        /// </summary>
        public ConfiguredSnapshots ConfiguredSnapshots { get; set; }

        /// <summary>
        /// Gets or sets CurretRelatedEventLogCount.
        /// </summary>
        public byte CurretRelatedEventLogCount { get; set; }

        /// <summary>
        /// Gets or sets PowerRelatedEventLogCount.
        /// </summary>
        public byte PowerRelatedEventLogCount { get; set; }

        /// <summary>
        /// Gets or sets TransactionRelatedEventLogCount.
        /// </summary>
        public byte TransactionRelatedEventLogCount { get; set; }

        /// <summary>
        /// Gets or sets OtherEventLogCount.
        /// </summary>
        public byte OthersEventLogCount { get; set; }

        /// <summary>
        /// Gets or sets  NonRollOverEventLogCount.
        /// </summary>
        public byte NonRollOverEventLogCount { get; set; }

        /// <summary>
        /// Gets or sets ControlEventforConnDisConnCount.
        /// </summary>
        public byte ControlEventforConnDisConnCount { get; set; }

        /// <summary>
        /// Gets or sets ManuSpSnapsotEventLogCount.
        /// </summary>
        public byte ManuSpSnapsotEventLogCount { get; set; }

        /// <summary>
        /// Gets or sets ManuSpDiagnosticEventLogCount.
        /// </summary>
        public byte ManuSpDiagnosticEventLogCount { get; set; }

        /// <summary>
        /// Gets or sets ManuSpTokenEventLogCount.
        /// </summary>
        public byte ManuSpTokenEventLogCount { get; set; }

        /// <summary>
        /// Method to Pack the eventLogCount Configuration object
        /// </summary>
        /// <param name="buff">Buffer in which the values will be packed.</param>
        /// <param name="startindex">start index of the buffer where packing should start.</param>
        /// <param name="config">Event object to be packed.</param>
        /// <returns>Integer representing Length of buffer occupied.</returns>
         public static int Pack(
            byte[] buff,
            int startindex,
            Events config)
        {
            // The layout is one byte per count in this order, nine bytes in total, so the method
            // returns 9 whenever no write throws. A null config throws NullReferenceException, and
            // a buffer shorter than startindex + 9 throws IndexOutOfRangeException.
            int tmpStartIdx = startindex;
            // Packing EventLogCount
            buff[tmpStartIdx++] = config.CurretRelatedEventLogCount;
            buff[tmpStartIdx++] = config.PowerRelatedEventLogCount;
            buff[tmpStartIdx++] = config.TransactionRelatedEventLogCount;
            buff[tmpStartIdx++] = config.OthersEventLogCount;
            buff[tmpStartIdx++] = config.NonRollOverEventLogCount;
            buff[tmpStartIdx++] = config.ControlEventforConnDisConnCount;
            buff[tmpStartIdx++] = config.ManuSpSnapsotEventLogCount;
            buff[tmpStartIdx++] = config.ManuSpDiagnosticEventLogCount;
            buff[tmpStartIdx++] = config.ManuSpTokenEventLogCount;
            return tmpStartIdx - startindex;
        }

        /// <summary>
        /// Method to Pack the Event Configuration object bitmask.
        /// </summary>
        /// <param name="buffer">Buffer in which the values will be packed.</param>
        /// <param name="startindex">start index of the buffer where packing should start.</param>
        /// <param name="eventConfig">Event object to be packed.</param>
        /// <param name="IsLittleEndean">parameter to check byteorder</param>
        /// <returns>Integer representing Length of buffer occupied.</returns>
        public static int PackEventsBitMask(
            byte[] buffer,
            int startindex,
            Events eventConfig,
            int IsLittleEndean)
        {
            int tmpStartIdx = startindex;
            // Events are ordered by their code cast to byte. A null EventDefinition array makes
            // OrderBy throw ArgumentNullException.
            EventDefinition[] events = eventConfig.EventDefinition.OrderBy(o => (byte)o.EventCode).ToArray();
            // Each mask is four bytes with one bit per position from 0 to 31: index 0 holds bits
            // 0-7 and index 3 holds bits 24-31.
            const int BitMaskLength = 4;
            byte[] Enable = new byte[BitMaskLength];
            byte[] Display = new byte[BitMaskLength];
            byte[] Fraud = new byte[BitMaskLength];
            byte[] Deficiency = new byte[BitMaskLength];
            byte[] LED = new byte[BitMaskLength];
            byte[] Alarm = new byte[BitMaskLength];
            byte[] Switch = new byte[BitMaskLength];
            // The Reverse arrays will hold the same masks with byte 3 first, for the big-endian
            // layout.
            byte[] enableReverse = new byte[BitMaskLength];
            byte[] displayReverse = new byte[BitMaskLength];
            byte[] fraudReverse = new byte[BitMaskLength];
            byte[] deficiencyReverse = new byte[BitMaskLength];
            byte[] ledReverse = new byte[BitMaskLength];
            byte[] alarmReverse = new byte[BitMaskLength];
            byte[] switchReverse = new byte[BitMaskLength];
            ushort eventCode = 0;
            ushort bitNumber = 0;
            int remainder = 0, division = 0;
            for (int counter = 0; counter < events.Length; counter++)
            {
                // A fixed table maps event codes to bit positions: 1 to 5, 2 to 7, 3 to 24, 4 to
                // 6, 5 to 31, 12 to 16, 13 to 19, 14 to 15, 17 to 30, 18 to 29 and 19 to 13.
                // UnpackEventsBitMask applies the inverse table, so both tables must change
                // together.
                eventCode = (ushort)events[counter].EventCode;
                if (eventCode == 1)
                {
                    bitNumber = 5;
                }
                else if (eventCode == 2)
                {
                    bitNumber = 7;
                }
                else if (eventCode == 3)
                {
                    bitNumber = 24;
                }
                else if (eventCode == 4)
                {
                    bitNumber = 6;
                }
                else if (eventCode == 5)
                {
                    bitNumber = 31;
                }
                else if (eventCode == 12)
                {
                    bitNumber = 16;
                }
                else if (eventCode == 13)
                {
                    bitNumber = 19;
                }
                else if (eventCode == 14)
                {
                    bitNumber = 15;
                }
                else if (eventCode == 17)
                {
                    bitNumber = 30;
                }
                else if (eventCode == 18)
                {
                    bitNumber = 29;
                }
                else if (eventCode == 19)
                {
                    bitNumber = 13;
                }

                // Splits the bit position into a byte index and a bit within that byte. Position
                // 24 gives byte 3, bit 0 (mask 0x01); position 13 gives byte 1, bit 5 (mask 0x20).
                // Every listed position is below 32, so the byte index stays within the four-byte
                // arrays.
                division = Math.DivRem(bitNumber, 8, out remainder);
                if (events[counter].EnDisEvent == true)
                {
                    // Bits are ORed in, so flags from several events build up in the same byte.
                    // Each of the seven flag arrays is set independently of the others.
                    Enable[division] |= (byte)(1 << remainder);
                }

                if (events[counter].displayEvent == true)
                {
                    Display[division] |= (byte)(1 << remainder);
                }

                if (events[counter].fraudEvent == true)
                {
                    Fraud[division] |= (byte)(1 << remainder);
                }

                if (events[counter].deficiencyEvent == true)
                {
                    Deficiency[division] |= (byte)(1 << remainder);
                }

                if (events[counter].ledEvent == true)
                {
                    LED[division] |= (byte)(1 << remainder);
                }

                if (events[counter].alarmEvent == true)
                {
                    Alarm[division] |= (byte)(1 << remainder);
                }

                if (events[counter].switchEvent == true)
                {
                    Switch[division] |= (byte)(1 << remainder);
                }
            }

            // Copies each mask with its byte order reversed: if Enable is 01 00 00 80,
            // enableReverse becomes 80 00 00 01.
            for (int counter = 0; counter < 4; counter++)
            {
                enableReverse[counter] = Enable[3 - counter];
                displayReverse[counter] = Display[3 - counter];
                fraudReverse[counter] = Fraud[3 - counter];
                deficiencyReverse[counter] = Deficiency[3 - counter];
                ledReverse[counter] = LED[3 - counter];
                alarmReverse[counter] = Alarm[3 - counter];
                switchReverse[counter] = Switch[3 - counter];
            }

            // Big-endian output writes the reversed arrays, so the most significant byte (bits
            // 24-31) comes first; little-endian output writes the arrays as built, with bits 0-7
            // first. In both cases the seven masks keep the same order: enable, display, fraud,
            // deficiency, LED, alarm, switch.
            if (IsLittleEndean == 0)
            {
                ////last 28 bytes enable and disable Display bitmask.
                BufferUtils.WriteArray(buffer, ref startindex, enableReverse);
                BufferUtils.WriteArray(buffer, ref startindex, displayReverse);
                BufferUtils.WriteArray(buffer, ref startindex, fraudReverse);
                BufferUtils.WriteArray(buffer, ref startindex, deficiencyReverse);
                BufferUtils.WriteArray(buffer, ref startindex, ledReverse);
                BufferUtils.WriteArray(buffer, ref startindex, alarmReverse);
                BufferUtils.WriteArray(buffer, ref startindex, switchReverse);
            }
            else
            {
                ////last 28 bytes enable and disable Display bitmask.
                BufferUtils.WriteArray(buffer, ref startindex, Enable);
                BufferUtils.WriteArray(buffer, ref startindex, Display);
                BufferUtils.WriteArray(buffer, ref startindex, Fraud);
                BufferUtils.WriteArray(buffer, ref startindex, Deficiency);
                BufferUtils.WriteArray(buffer, ref startindex, LED);
                BufferUtils.WriteArray(buffer, ref startindex, Alarm);
                BufferUtils.WriteArray(buffer, ref startindex, Switch);
            }

            // The WriteArray calls have advanced startindex while tmpStartIdx kept the start, so
            // this returns the bytes written for the seven four-byte masks.
            return startindex - tmpStartIdx;
        }

        /// <summary>
        /// Method to Unpack the Event Configuration object bitmask.
        /// </summary>
        /// <param name="buffer">Buffer from which the values will be Unpacked.</param>
        /// <param name="offset">start index of the buffer where unpacking should start.</param>
        /// <param name="IsLittleEndean">parameter to check byteorder</param>
        /// <param name="eventConfig">Event object to be unpacked.</param>
        /// <returns>Integer representing Length of buffer read.</returns>
        public static int UnpackEventsBitMask(
            byte[] buffer,
            int offset,
            int IsLittleEndean,
            out Events eventConfig)
        {
            // offset is the read cursor, and tmpStartIdx holds the start for computing the length
            // read. eventConfig is replaced by a real object only after every mask has been
            // decoded.
            int tmpStartIdx = offset;
            eventConfig = null;
            int remainder = 0, division = 0;

            // divided by 8 to get value for each byte
            byte[] enableEventsBitMask = new byte[4];
            byte[] displayEventsBitMask = new byte[4];
            byte[] fraudEventsBitMask = new byte[4];
            byte[] deficiencyEventsBitMask = new byte[4];
            byte[] ledEventsBitMask = new byte[4];
            byte[] alarmEventsBitMask = new byte[4];
            byte[] switchEventsBitMask = new byte[4];
            byte[] enableReverse = new byte[4];
            byte[] displayReverse = new byte[4];
            byte[] fraudReverse = new byte[4];
            byte[] deficiencyReverse = new byte[4];
            byte[] ledReverse = new byte[4];
            byte[] alarmReverse = new byte[4];
            byte[] switchReverse = new byte[4];
            // The flag must match the one given to PackEventsBitMask. In big-endian mode the
            // arrays arrive most significant byte first, and they are reversed back so that index
            // 0 again holds bits 0-7.
            if (IsLittleEndean == 0)
            {
                enableReverse = BufferUtils.ReadArray(buffer, ref offset, 4);
                displayReverse = BufferUtils.ReadArray(buffer, ref offset, 4);
                fraudReverse = BufferUtils.ReadArray(buffer, ref offset, 4);
                deficiencyReverse = BufferUtils.ReadArray(buffer, ref offset, 4);
                ledReverse = BufferUtils.ReadArray(buffer, ref offset, 4);
                alarmReverse = BufferUtils.ReadArray(buffer, ref offset, 4);
                switchReverse = BufferUtils.ReadArray(buffer, ref offset, 4);

                for (int counter = 0; counter < 4; counter++)
                {
                    // For example, bytes 80 00 00 01 read into enableReverse become an
                    // enableEventsBitMask of 01 00 00 80, which sets positions 0 and 31.
                    enableEventsBitMask[counter] = enableReverse[3 - counter];
                    displayEventsBitMask[counter] = displayReverse[3 - counter];
                    fraudEventsBitMask[counter] = fraudReverse[3 - counter];
                    deficiencyEventsBitMask[counter] = deficiencyReverse[3 - counter];
                    ledEventsBitMask[counter] = ledReverse[3 - counter];
                    alarmEventsBitMask[counter] = alarmReverse[3 - counter];
                    switchEventsBitMask[counter] = switchReverse[3 - counter];
                }
            }
            else
            {
                // Little-endian data is already in index order, so the arrays from ReadArray are
                // used as read and replace the preallocated ones.
                enableEventsBitMask = BufferUtils.ReadArray(buffer, ref offset, 4);
                displayEventsBitMask = BufferUtils.ReadArray(buffer, ref offset, 4);
                fraudEventsBitMask = BufferUtils.ReadArray(buffer, ref offset, 4);
                deficiencyEventsBitMask = BufferUtils.ReadArray(buffer, ref offset, 4);
                ledEventsBitMask = BufferUtils.ReadArray(buffer, ref offset, 4);
                alarmEventsBitMask = BufferUtils.ReadArray(buffer, ref offset, 4);
                switchEventsBitMask = BufferUtils.ReadArray(buffer, ref offset, 4);
            }

            // Each of the 32 positions yields an EventDefinition, whether or not it maps to a code
            // and whether or not any flag is set, so the result always holds 32 entries.
            int endofEvents = 32;
            ushort eventCode = 0;
            List<EventDefinition> eventDefinition = new List<EventDefinition>();
            for (int counter = 0; counter < endofEvents; counter++)
            {
                EventDefinition obj = new EventDefinition();
                division = 0;
                remainder = 0;
                division = Math.DivRem(counter, 8, out remainder);
                // division * 8 + remainder rebuilds counter itself, so eventCode here holds the
                // bit position, not an event code.
                eventCode = (ushort)((division * 8) + remainder);
                // This is the inverse of the table in PackEventsBitMask: position 5 is code 1, 7
                // is code 2, 24 is code 3, and so on. The 21 positions that are not listed keep
                // the EventCode that a new EventDefinition starts with.
                if (eventCode == 5)
                {
                    obj.EventCode = 1;
                }
                else if (eventCode == 7)
                {
                    obj.EventCode = 2;
                }
                else if (eventCode == 24)
                {
                    obj.EventCode = 3;
                }
                else if (eventCode == 6)
                {
                    obj.EventCode = 4;
                }
                else if (eventCode == 31)
                {
                    obj.EventCode = 5;
                }
                else if (eventCode == 16)
                {
                    obj.EventCode = 12;
                }
                else if (eventCode == 19)
                {
                    obj.EventCode = 13;
                }
                else if (eventCode == 15)
                {
                    obj.EventCode = 14;
                }
                else if (eventCode == 30)
                {
                    obj.EventCode = 17;
                }
                else if (eventCode == 29)
                {
                    obj.EventCode = 18;
                }
                else if (eventCode == 13)
                {
                    obj.EventCode = 19;
                }

                // division is at most 3 while counter is below 32. These length checks leave a
                // flag unset rather than index past a mask array shorter than four bytes.
                if (division < enableEventsBitMask.Length)
                {
                    // Tests a single bit. For position 31, division is 3 and remainder is 7, so a
                    // byte value of 0x80 shifted right by 7 gives 1 and EnDisEvent is true.
                    obj.EnDisEvent = ((enableEventsBitMask[division] >> remainder) & 0x1) == 1 ? true : false;
                }

                if (division < displayEventsBitMask.Length)
                {
                    obj.displayEvent = ((displayEventsBitMask[division] >> remainder) & 0x1) == 1 ? true : false;
                }

                if (division < fraudEventsBitMask.Length)
                {
                    obj.fraudEvent = ((fraudEventsBitMask[division] >> remainder) & 0x1) == 1 ? true : false;
                }

                if (division < deficiencyEventsBitMask.Length)
                {
                    obj.deficiencyEvent = ((deficiencyEventsBitMask[division] >> remainder) & 0x1) == 1 ? true : false;
                }

                if (division < ledEventsBitMask.Length)
                {
                    obj.ledEvent = ((ledEventsBitMask[division] >> remainder) & 0x1) == 1 ? true : false;
                }

                if (division < alarmEventsBitMask.Length)
                {
                    obj.alarmEvent = ((alarmEventsBitMask[division] >> remainder) & 0x1) == 1 ? true : false;
                }

                if (division < switchEventsBitMask.Length)
                {
                    obj.switchEvent = ((switchEventsBitMask[division] >> remainder) & 0x1) == 1 ? true : false;
                }

                eventDefinition.Add(obj);
            }

            // Only EventDefinition is filled; ConfiguredEvent, ConfiguredSnapshots and the nine
            // log counts keep their default values.
            eventConfig = new Events();
            eventConfig.EventDefinition = eventDefinition.ToArray();
            // The bytes consumed equal how far the seven ReadArray calls moved offset from its
            // starting value.
            return offset - tmpStartIdx;
        }
    }
}
