/*
 * Turns a binary block of device event logs into readable text lines. MaskEventInfo reads a log
 * count and passes each log section to MaskEventLog. MaskEventLog reads the log ID, event count
 * and event size, creates one snapshot subclass per event based on the log ID, and hands each
 * snapshot its own fixed-size slice. Each snapshot's Unpack calls UnpackBase to read the shared
 * 8-byte header, then adds label-and-value strings to EventDetails from the payload. HardwareType
 * and MaskName must be set before Unpack, because the Log1 decoder reads both while it decodes.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Base type for one fixed-size log entry. Subclasses call UnpackBase first, then decode the
    /// payload that follows the 8-byte header.
    /// </summary>
    public abstract class MaskEventSnapshot
    {
        /// <summary>
        /// Each implementation shown calls UnpackBase first and then replaces EventDetails.
        /// MaskEventLog calls this once per event, passing a slice whose length is the log's event
        /// size.
        /// </summary>
        public abstract void Unpack(byte[] buffer);

        /// <summary>
        /// MaskEventLog copies this from its caller before Unpack runs. Among the decoders here,
        /// only Log1MaskEventSnapshot reads it, to choose field widths.
        /// </summary>
        public ushort HardwareType { get; set; }
        /// <summary>
        /// Also set before Unpack. Log1MaskEventSnapshot parses its first two characters as a hex
        /// byte.
        /// </summary>
        public string MaskName { get; set; }

        public ushort LogSequenceNo { get; set; }
        /// <summary>
        /// The meaning depends on the log: a paired event type in Log0, a CRC area ID in Log2, a
        /// sensor state in Log3 and an operation code in Log5.
        /// </summary>
        public byte EventTypeCode { get; set; }
        public byte TimePrescaler { get; set; }
        /// <summary>
        /// The value is built as UTC from the 1988 epoch, and TimeStampString formats it as is, so
        /// the displayed time is UTC with no local conversion.
        /// </summary>
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// Holds the array passed to UnpackBase. For events read through MaskEventLog, that is the
        /// event's own slice, header included.
        /// </summary>
        public byte[] RawData { get; set; }

        /// <summary>
        /// The month abbreviation from MMM follows the current culture, so the text can differ
        /// between machines.
        /// </summary>
        public string TimeStampString { get { return TimeStamp.ToString("dd-MMM-yyyy HH:mm:ss"); } }

        /// <summary>
        /// Null until a decoder's Unpack creates a fresh list. EventDescription treats null the
        /// same as empty.
        /// </summary>
        public List<string> EventDetails { get; set; }

        /// <summary>
        /// The header is an LE sequence number (2 bytes), a type code (1 byte), a prescaler (1
        /// byte) and LE seconds since 1988-01-01 UTC (4 bytes). It returns 8, the payload start.
        /// For example, a seconds value of 86400 gives 02-Jan-1988.
        /// </summary>
        protected int UnpackBase(byte[] buffer)
        {
            RawData = buffer;
            int iOffset = 0;
            int iIndex = 0;

            LogSequenceNo = BufferUtils.ReadUInt16_LE(buffer, ref iOffset);
            EventTypeCode = (byte)buffer[iOffset++];
            TimePrescaler = (byte)buffer[iOffset++];
            // The unsigned 32-bit count converts to double for AddSeconds, so all values up to
            // about 136 years after 1988 are accepted. For example, 3600 gives 01-Jan-1988
            // 01:00:00.
            TimeStamp = ((new DateTime(1988, 01, 01, 0, 0, 0, DateTimeKind.Utc)).AddSeconds(BufferUtils.ReadUInt32_LE(buffer, ref iOffset)));

            // Reads start at 0, so the difference equals the end offset. Decoders use it directly
            // as the payload start.
            return iOffset - iIndex;
        }

        public string EventDescription
        {
            get
            {
                // An empty string is returned for both null and empty details. Otherwise each line
                // ends with a newline, including the last one.
                if ((EventDetails == null) || (EventDetails.Count == 0))
                    return string.Empty;

                string desc = "";
                foreach (var sub in EventDetails)
                {
                    desc += sub + Environment.NewLine;
                }

                return desc;
            }
        }
    }

    public class Log0MaskEventSnapshot : MaskEventSnapshot
    {
        /// <summary>
        /// Paired type codes such as 0x00/0x01 decode the same way, so the low bit does not change
        /// the meaning here. Payload fields are shown as hex and are not converted.
        /// </summary>
        public override void Unpack(byte[] buffer)
        {
            int iOffset = 0;

            // iOffset now points just past the header, so every case below reads its payload from
            // slice offset 8.
            iOffset = base.UnpackBase(buffer);

            EventDetails = new List<string>();

            // No case reads more than 4 payload bytes. The register fault reads 2+2, the CLEM
            // cases 1+1+2 and the battery case 2+2. An event size of 12 therefore covers every
            // case.
            switch (this.EventTypeCode)
            {
                case 0x00:
                case 0x01:
                    EventDetails.Add(string.Format("Event Type : {0}", "Processor reset"));
                    EventDetails.Add(string.Format("{0} : {1}", "The interrupt vector SYSRSTIV", BufferUtils.ToHex(buffer, iOffset, 2)));
                    break;
                case 0x02:
                case 0x03:
                    EventDetails.Add(string.Format("Event Type : {0}", "System non-maskable interrupt"));
                    EventDetails.Add(string.Format("{0} : {1}", "The interrupt vector SYSSNIV", BufferUtils.ToHex(buffer, iOffset, 2)));
                    break;
                case 0x04:
                case 0x05:
                    EventDetails.Add(string.Format("Event Type : {0}", "User non-maskable interrupts"));
                    EventDetails.Add(string.Format("{0} : {1}", "The interrupt vector SYSUNIV", BufferUtils.ToHex(buffer, iOffset, 2)));
                    break;
                case 0x06:
                case 0x07:
                    EventDetails.Add(string.Format("Event Type : {0}", "Register (SFR) fault"));
                    EventDetails.Add(string.Format("{0} : {1}", "Register Address", BufferUtils.ToHex(buffer, iOffset, 2)));
                    // Advance past the 2-byte address so the value is read from the next 2 bytes.
                    iOffset += 2;
                    EventDetails.Add(string.Format("{0} : {1}", "Register Value", BufferUtils.ToHex(buffer, iOffset, 2)));
                    break;
                case 0x08:
                case 0x09:
                    // This event carries no payload fields, so only the type line is added.
                    EventDetails.Add(string.Format("Event Type : {0}", "Oscillator startup failure"));
                    break;
                case 0x14:
                case 0x15:
                    EventDetails.Add(string.Format("Event Type : {0}", "The CLEM bank selection vectors in XSM were incorrect"));
                    EventDetails.Add(string.Format("{0} : {1}", "Decoded value of the vectors in XSM before correction", BufferUtils.ToHex(buffer, iOffset, 1)));
                    // Each step moves past the field just shown. The last field is 2 bytes at
                    // payload offset 2.
                    iOffset += 1;
                    EventDetails.Add(string.Format("{0} : {1}", "Distance from the closest vector before correction", BufferUtils.ToHex(buffer, iOffset, 1)));
                    iOffset += 1;
                    EventDetails.Add(string.Format("{0} : {1}", "Vectors in XSM after correction", BufferUtils.ToHex(buffer, iOffset, 2)));
                    break;
                case 0x18:
                case 0x19:
                    EventDetails.Add(string.Format("Event Type : {0}", "The CLEM run control vectors in XSM were incorrect"));
                    EventDetails.Add(string.Format("{0} : {1}", "Decoded value of the vectors in XSM before correction", BufferUtils.ToHex(buffer, iOffset, 1)));
                    iOffset += 1;
                    EventDetails.Add(string.Format("{0} : {1}", "Distance from the closest vector before correction", BufferUtils.ToHex(buffer, iOffset, 1)));
                    iOffset += 1;
                    EventDetails.Add(string.Format("{0} : {1}", "Vectors in XSM after correction", BufferUtils.ToHex(buffer, iOffset, 2)));
                    break;
                case 0x1A:
                case 0x1B:
                    // Voltage sits at payload offset 0 and temperature at payload offset 2, both
                    // shown as raw hex.
                    EventDetails.Add(string.Format("Event Type : {0}", "The battery voltage has fallen below fail limit"));
                    EventDetails.Add(string.Format("{0} : {1}", "Battery Voltage", BufferUtils.ToHex(buffer, iOffset, 2)));
                    iOffset += 2;
                    EventDetails.Add(string.Format("{0} : {1}", "Temperature", BufferUtils.ToHex(buffer, iOffset, 2)));
                    break; ;
                // Codes with no case, such as 0x0A to 0x13, 0x16, 0x17 and anything above 0x1B,
                // produce only this line and read no payload.
                default:
                    EventDetails.Add(string.Format("Event Type : {0}", "Not used - Not Supported"));
                    break;
            }
        }
    }

    /// <summary>
    /// Decodes a crash record. The mask name's first byte chooses the layout first, and the
    /// hardware type then sets the field widths.
    /// </summary>
    public class Log1MaskEventSnapshot : MaskEventSnapshot
    {
        public override void Unpack(byte[] buffer)
        {
            int iOffset = 0;

            iOffset = base.UnpackBase(buffer);

            EventDetails = new List<string>();
            // MaskName must have at least two hex characters, or Parse and Substring throw. Its
            // first byte selects the fixed crash layout below.
            int msb = Int32.Parse(MaskName.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            // Either of these two values selects the fixed layout and returns early, so
            // HardwareType plays no part for them.
            if (msb == 0x42 || msb == 0x51)
            {
                // This layout is 52 bytes of payload: 1+1+4+4+4+12+16+8+2.
                EventDetails.Add(string.Format("{0} : {1}", "Size", BufferUtils.ToHex(buffer, iOffset, 1))); iOffset += 1;
                EventDetails.Add(string.Format("{0} : {1}", "Opcode index", BufferUtils.ToHex(buffer, iOffset, 1))); iOffset += 1;
                EventDetails.Add(string.Format("{0} : {1}", "Is result in destination", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
                EventDetails.Add(string.Format("{0} : {1}", "Is in Clem Instrucion", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
                EventDetails.Add(string.Format("{0} : {1}", "Clem start program counter", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
                EventDetails.Add(string.Format("{0} : {1}", "6 words of opcodes", BufferUtils.ToHex(buffer, iOffset, 12))); iOffset += 12;
                EventDetails.Add(string.Format("{0} : {1}", "4 4-byte operands", BufferUtils.ToHex(buffer, iOffset, 16))); iOffset += 16;
                EventDetails.Add(string.Format("{0} : {1}", "2 4-byte destinations", BufferUtils.ToHex(buffer, iOffset, 8))); iOffset += 8;
                // The fault code sits at payload offsets 50 and 51. With the 8-byte header, the
                // record ends at slice offset 60.
                EventDetails.Add(string.Format("{0} : {1}", "Fault Code", BufferUtils.ToHex(buffer, iOffset, 2))); iOffset += 2;
                return;
            }

            // In the other layout, field widths depend on the hardware type. 282 and 287 use
            // narrower PC and W0 fields, and 306 uses wider step, row and instruction fields plus
            // an extra X2 register. The fields are read in sequence, so a wrong width shifts every
            // field after it.
            if (HardwareType == 282 || HardwareType == 287)
            {
                // Payload totals for this layout: 282 and 287 use 20 bytes (2+1+1+4+4+2+1+4+1),
                // 306 uses 34 bytes (4+2+2+4+4+4+4+1+8+1), and every other type uses 24 bytes.
                EventDetails.Add(string.Format("{0} : {1}", "CLEM PC at the start of the instruction", BufferUtils.ToHex(buffer, iOffset, 2))); iOffset += 2;
            }
            else
            {
                EventDetails.Add(string.Format("{0} : {1}", "CLEM PC at the start of the instruction", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
            }

            if (HardwareType == 306)
            {
                EventDetails.Add(string.Format("{0} : {1}", "The micro-code step being executed", BufferUtils.ToHex(buffer, iOffset, 2))); iOffset += 2;
            }
            else
            {
                EventDetails.Add(string.Format("{0} : {1}", "The micro-code step being executed", BufferUtils.ToHex(buffer, iOffset, 1))); iOffset += 1;
            }

            if (HardwareType == 306)
            {
                EventDetails.Add(string.Format("{0} : {1}", "The selected row of the Instruction Processing Table", BufferUtils.ToHex(buffer, iOffset, 2))); iOffset += 2;
            }
            else
            {
                EventDetails.Add(string.Format("{0} : {1}", "The selected row of the Instruction Processing Table", BufferUtils.ToHex(buffer, iOffset, 1))); iOffset += 1;
            }

            // X0 starts at payload offset 4 for 282 and 287 (PC 2, step 1, row 1), at 8 for 306
            // (4+2+2), and at 6 for other types (4+1+1).
            EventDetails.Add(string.Format("{0} : {1}", "X0 – 4 byte scratch register used in instruction processing", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
            EventDetails.Add(string.Format("{0} : {1}", "X1 – 4 byte scratch register used in instruction processing", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;

            if (HardwareType == 306)
            {
                // Only 306 has this register, so for 306 every field after it moves 4 bytes
                // further into the payload.
                EventDetails.Add(string.Format("{0} : {1}", "X2 – 4 byte scratch register used in instruction processing", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
            }

            if (HardwareType == 282 || HardwareType == 287)
            {
                EventDetails.Add(string.Format("{0} : {1}", "W0 – byte scratch registers used in instruction processing", BufferUtils.ToHex(buffer, iOffset, 2))); iOffset += 2;
            }
            else
            {
                EventDetails.Add(string.Format("{0} : {1}", "W0 – byte scratch registers used in instruction processing", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
            }

            // For 282 and 287 the op-code is at payload offset 14 (4+4+4+2). For 306 it is at 24
            // (8+4+4+4+4). For other types it is at 18.
            EventDetails.Add(string.Format("{0} : {1}", "Op-code for the current instruction", BufferUtils.ToHex(buffer, iOffset, 1))); iOffset += 1;

            if (HardwareType == 306)
            {
                EventDetails.Add(string.Format("{0} : {1}", "Bytes of the instruction after the opcode", BufferUtils.ToHex(buffer, iOffset, 8))); iOffset += 8;
            }
            else
            {
                EventDetails.Add(string.Format("{0} : {1}", "Bytes of the instruction after the opcode", BufferUtils.ToHex(buffer, iOffset, 4))); iOffset += 4;
            }

            // The fault code is always the last field, at payload offset 19, 33 or 23 for the
            // three width groups.
            EventDetails.Add(string.Format("{0} : {1}", "Fault code for the fault that caused the crash", BufferUtils.ToHex(buffer, iOffset, 1))); iOffset += 1;

        }
    }

    public class Log2MaskEventSnapshot : MaskEventSnapshot
    {
        public override void Unpack(byte[] buffer)
        {
            int iOffset = 0;

            iOffset = base.UnpackBase(buffer);

            EventDetails = new List<string>();

            // Three address bytes are followed by one value byte.
            EventDetails.Add(string.Format("Address at or near which the error was detected : {0}", BufferUtils.ToHex(BufferUtils.ReadArray(buffer, iOffset, 3)))); iOffset += 3;
            // The value is the byte at payload offset 3, just after the address. iOffset is not
            // advanced again, because nothing further is read from the payload.
            EventDetails.Add(string.Format("{0} : {1}", "Value", BufferUtils.ToHex(buffer, iOffset, 1)));
            // Here the type code itself is the CRC area ID, and 255 marks any other error.
            if (this.EventTypeCode != 255)
                EventDetails.Add(string.Format("{0} : {1}", "CRC Area ID", this.EventTypeCode));
            else
                EventDetails.Add(string.Format("Error Type : {0}", "Some other Error")); ;
        }
    }

    public class Log3MaskEventSnapshot : MaskEventSnapshot
    {
        public override void Unpack(byte[] buffer)
        {
            int iOffset = 0;

            iOffset = base.UnpackBase(buffer);
            EventDetails = new List<string>();

            // Nothing is read from the payload. The state comes entirely from the header's type
            // code, shown in hex and then decoded. For example, 0xC4 shows "C4" and decodes
            // through 0x44 to "Restoration of Magnetic sensor 1, positive direction".
            EventDetails.Add(string.Format("Temper Sensor State: {0}, {1}", this.EventTypeCode.ToString("X2"), GetTemperSensorState(this.EventTypeCode)));
        }

        /// <summary>
        /// The low bits pick the cover, sensor or condition, from 0x00 to 0x0B. Code 0x09 has no
        /// paired 0x49 case, so 0x49 and 0xC9 fall through to the default text.
        /// </summary>
        private string GetTemperSensorState(byte stateValue)
        {
            // Bit 7 is cleared before matching, so 0x80 and 0x00 both give "Cover 1 Open". Bit 6
            // then separates open or occurrence (clear) from close or restoration (set).
            stateValue = (Byte)(stateValue & (~(Byte)0x80));

            string strEventDescription = string.Empty;
            switch (stateValue)
            {
                case 0x00:
                    strEventDescription = "Cover 1 Open";
                    break;
                case 0x40:
                    strEventDescription = "Cover 1 Close";
                    break;
                case 0x01:
                    strEventDescription = "Cover 2 open";
                    break;
                case 0X41:
                    strEventDescription = "Cover 2 Close";
                    break;
                case 0X02:
                    strEventDescription = "Cover 3 Open";
                    break;
                case 0X42:
                    strEventDescription = "Cover 3 Close";
                    break;
                case 0X03:
                    strEventDescription = "Cover 4 Open";
                    break;
                case 0X43:
                    strEventDescription = "Cover 4 Close";
                    break;
                case 0X04:
                    strEventDescription = "Occurrence of Magnetic sensor 1, positive direction";
                    break;
                case 0X44:
                    strEventDescription = "Restoration of Magnetic sensor 1, positive direction";
                    break;
                case 0X05:
                    strEventDescription = "Occurrence of Magnetic sensor 1, negative direction";
                    break;
                case 0X45:
                    strEventDescription = "Restoration of Magnetic sensor 1, negative direction";
                    break;
                case 0X06:
                    strEventDescription = "Occurrence of Magnetic sensor 2, positive direction";
                    break;
                case 0X46:
                    strEventDescription = "Restoration of Magnetic sensor 2, positive direction";
                    break;
                case 0X07:
                    strEventDescription = "Occurrence of Magnetic sensor 2, negative direction";
                    break;
                case 0X47:
                    strEventDescription = "Restoration of Magnetic sensor 2, negative direction";
                    break;
                case 0X08:
                    strEventDescription = "Occurrence of Tilt";
                    break;
                case 0X48:
                    strEventDescription = "Restoration of Tilt";
                    break;
                case 0X09:
                    strEventDescription = "Battery voltage changed from low battery to healthy";
                    break;
                case 0X0A:
                    strEventDescription = "Occurrence of Magnetic sensor 3, positive direction";
                    break;
                case 0X4A:
                    strEventDescription = "Restoration of Magnetic sensor 3, positive direction";
                    break;
                case 0X0B:
                    strEventDescription = "Occurrence of Magnetic sensor 3, negative direction";
                    break;
                case 0X4B:
                    strEventDescription = "Restoration of Magnetic sensor 3, negative direction";
                    break;
                default:
                    // Returns straight away, so strEventDescription stays empty on this path and
                    // is never returned.
                    return "Not defined - Unknown sensor state";
            }
            return strEventDescription;
        }
    }

    public class Log4MaskEventSnapshot : MaskEventSnapshot
    {
        public override void Unpack(byte[] buffer)
        {
            int iOffset = 0;

            // Only the first 4 payload bytes are used. Any further bytes in the slice are ignored.
            iOffset = base.UnpackBase(buffer);

            EventDetails = new List<string>();

            // The top bit is masked off before display. For example, 0x80001234 is shown as the
            // address 0x00001234, written back little-endian.
            var ulVal = BufferUtils.ReadUInt32_LE(buffer, ref iOffset) & ~0x80000000;
            byte[] newBuffer = new byte[4];
            // Writing into a fresh 4-byte array lets ToHex show the masked value in the same byte
            // order as the source. For example, source bytes 34 12 00 80 read as 0x80001234, mask
            // to 0x00001234 and are written back as 34 12 00 00.
            BufferUtils.WriteUInt32_LE(newBuffer, 0, ulVal);


            EventDetails.Add(string.Format("Address of the CRC that was incorrect : {0}", BufferUtils.ToHex(newBuffer)));

        }
    }

    public class Log5MaskEventSnapshot : MaskEventSnapshot
    {
        public override void Unpack(byte[] buffer)
        {
            int iOffset = 0;

            iOffset = base.UnpackBase(buffer);

            EventDetails = new List<string>();

            // The key index is the first payload byte.
            EventDetails.Add(string.Format("Key Index : {0}", buffer[iOffset++].ToString("X2")));
            string strEventType = string.Empty;
            // Bit 7 of the type code is ignored, so 0x00 and 0x80 name the same operation.
            if (this.EventTypeCode == 0x00 || this.EventTypeCode == 0x80)
            {
                strEventType = "Unlock";
            }
            else if (this.EventTypeCode == 0x01 || this.EventTypeCode == 0x81)
            {
                strEventType = "Authenticated Lock";
            }
            else if (this.EventTypeCode == 0x02 || this.EventTypeCode == 0x82)
            {
                strEventType = "Load MFW or Clem public key";
            }
            else if (this.EventTypeCode == 0x03 || this.EventTypeCode == 0x83)
            {
                strEventType = "Generate new shared keys";
            }
            else if (this.EventTypeCode == 0x04 || this.EventTypeCode == 0x84)
            {
                strEventType = "Set external public key";
            }
            else
            {
                strEventType = "Not Defined - Unknown operation type";
            }

            // The operation line always follows the key index line, so every Log5 event has
            // exactly two detail lines.
            EventDetails.Add(string.Format("Operation Type : {0}", strEventType));
        }
    }

    /// <summary>
    /// Reads one log section and holds one snapshot per event, in the order they appear in the
    /// buffer.
    /// </summary>
    public class MaskEventLog
    {

        /// <summary>
        /// Cast directly from one byte, so any value from 0 to 255 can be stored, including values
        /// with no enum member.
        /// </summary>
        public MaskEventLogType LogId { get; set; }

        /// <summary>
        /// A display label only. Decoding is chosen by the switch in Unpack, not by this text.
        /// </summary>
        public string LogDescription
        {
            get
            {
                switch (this.LogId)
                {
                    case MaskEventLogType.Log0:
                        return "System events";
                    case MaskEventLogType.Log1:
                        return "Clem restarts";
                    case MaskEventLogType.Log2:
                        return "External memory failure";
                    case MaskEventLogType.Log3:
                        return "Tamper sensor log";
                    case MaskEventLogType.Log4:
                        return "Firmware CRC log";
                    case MaskEventLogType.Log5:
                        return "Security log";
                    default:
                        return "Unknown Log Type - Not supported";

                }
            }
        }
        public int EventCount { get; set; }

        public List<MaskEventSnapshot> Events { get; set; }

        /// <summary>
        /// Layout is log ID, event count and per-event byte size, one byte each, followed by count
        /// × size bytes of events. Every event in a log is sliced to the same size.
        /// </summary>
        public int Unpack(byte[] buffer, int offset, ushort hardwareType, string maskName)
        {
            // Remembers the start so the return value is the number of bytes consumed, not an
            // absolute offset. For example, 3 events of 12 bytes consume 3 + 36 = 39.
            int iOffset = offset;

            // offset is the parameter and is advanced in place. The caller's variable does not
            // change, which is why the consumed length is returned.
            LogId = (MaskEventLogType)buffer[offset++];
            EventCount = buffer[offset++];
            // Creates a list of EventCount null slots, filled by index below. An unlisted log ID
            // leaves its slot null.
            Events = new MaskEventSnapshot[EventCount].ToList();

            // All three header bytes are read before the first event slice, so events start at the
            // section's fourth byte.
            var eventSize = buffer[offset++];

            for (int iEvent = 0; iEvent < EventCount; iEvent++)
            {
                switch (this.LogId)
                {
                    case MaskEventLogType.Log0:
                        Events[iEvent] = new Log0MaskEventSnapshot(); break;
                    case MaskEventLogType.Log1:
                        Events[iEvent] = new Log1MaskEventSnapshot(); break;
                    case MaskEventLogType.Log2:
                        Events[iEvent] = new Log2MaskEventSnapshot(); break;
                    case MaskEventLogType.Log3:
                        Events[iEvent] = new Log3MaskEventSnapshot(); break;
                    case MaskEventLogType.Log4:
                        Events[iEvent] = new Log4MaskEventSnapshot(); break;
                    case MaskEventLogType.Log5:
                        Events[iEvent] = new Log5MaskEventSnapshot(); break;
                    default:
                        // Unknown log IDs still skip eventSize bytes per event. This keeps the
                        // consumed length correct, so the next log in MaskEventInfo starts in the
                        // right place.
                        offset += eventSize; continue;
                }

                // These must be set before Unpack, because Log1MaskEventSnapshot reads both during
                // decoding.
                Events[iEvent].HardwareType = hardwareType;
                Events[iEvent].MaskName = maskName;

                // Each event gets its own slice, so its offsets start at 0 regardless of where it
                // sits in the outer buffer.
                Events[iEvent].Unpack(BufferUtils.ReadArray(buffer, ref offset, eventSize));
            }

            return offset - iOffset;

        }
    }

    /// <summary>
    /// Top-level entry point: one count byte followed by that many log sections laid out back to
    /// back.
    /// </summary>
    public class MaskEventInfo
    {
        public int LogCount { get; set; }

        public List<MaskEventLog> Logs { get; set; }

        /// <summary>
        /// Returns the bytes consumed from offset. For example, one log with 2 events of 12 bytes
        /// gives 1 + 3 + 24 = 28.
        /// </summary>
        public int Unpack(byte[] buffer, int offset, ushort hardwareType, string maskName)
        {
            int iOffset = offset;

            // One count byte caps the log count at 255, and each log advances the offset by its
            // own consumed length.
            LogCount = buffer[offset++];
            Logs = new List<MaskEventLog>();

            // A count of 0 leaves Logs empty and returns 1 for the count byte alone.
            for (int iLog = 0; iLog < LogCount; iLog++)
            {
                MaskEventLog log = new MaskEventLog();
                // Each log starts where the previous one ended, so a wrong event size in one log
                // shifts every later log.
                offset += log.Unpack(buffer, offset, hardwareType, maskName);
                Logs.Add(log);
            }
            return offset - iOffset;

        }
    }
}
