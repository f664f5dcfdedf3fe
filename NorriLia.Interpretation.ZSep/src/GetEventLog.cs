/*
 * Builds requests for, and parses responses to, three event-log queries: meter log by time range,
 * meter log by counter, and module log by time range. Each request packer writes the log id and
 * its range into the caller's buffer. Each response unpacker reads a fixed header, a 16-bit record
 * count, then that many variable-length records. Each record's Unpack returns its own length so
 * the next record starts in the right place, and every method returns the bytes written or
 * consumed.
 */
using System;
using Spark.Extensions;


namespace NorriLia.Interpretation.ZSep
{
    public static class GetEventLogByTime
    {
        /// <summary>
        /// Layout is one log-id byte, then the start and end times as written by
        /// ZsepUtils.WriteUtcTime. Both times are checked before any byte is written, so a rejected
        /// time leaves the buffer untouched.
        /// </summary>
        public static int PackRequest(byte[] buffer, int offset, ZbEventLogId eventLogId, DateTime startTime, DateTime endTime)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "aBuffer")); }
            if (!ZsepUtils.IsValidUtcTime(startTime)) { throw new ArgumentOutOfRangeException("aStartTime", "Invalid UTC Time"); }
            if (!ZsepUtils.IsValidUtcTime(endTime)) { throw new ArgumentOutOfRangeException("aEndTime", "Invalid UTC Time"); }

            int oldOffset = offset;
            buffer[offset++] = (byte)eventLogId;
            ZsepUtils.WriteUtcTime(buffer, ref offset, startTime);
            ZsepUtils.WriteUtcTime(buffer, ref offset, endTime);

            return offset - oldOffset;
        }


        /// <summary>
        /// Header is a status byte, a log-id byte, a 32-bit reference counter, the start time and
        /// the end time, followed by a 16-bit record count.
        /// </summary>
        public static int UnpackResponse(byte[] buffer, int offset, 
                                        out ZbEventLogStatus status, out ZbEventLogId eventLogId, out uint ReferenceCounter,
                                        out DateTime startTime, out DateTime endTime, out MeterEventData[] eventInfo)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer")); }
            int oldOffset = offset;
            status = (ZbEventLogStatus)buffer[offset++];
            eventLogId = (ZbEventLogId)buffer[offset++];
            ReferenceCounter = buffer.ReadUInt32(ref offset);
            startTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            endTime = ZsepUtils.ReadUtcTime(buffer, ref offset);


            int NoOfEvents = buffer.ReadUInt16(ref offset);
            // A count of zero yields an empty array, not null, so callers can iterate without a
            // null check.
            eventInfo = new MeterEventData[NoOfEvents];

            if (eventInfo.Length > 0)
            {
                for (int i = 0; i < NoOfEvents; i++)
                {
                    eventInfo[i] = new MeterEventData();
                    // Records differ in length with their event data type, so each record's parsed
                    // length, not a fixed size, advances the offset to the next one.
                    offset += eventInfo[i].Unpack(buffer, offset);
                }
            }
            return offset - oldOffset;
        }

    }



    public static class GetEventLogByCounter
    {
        /// <summary>
        /// Writes 1 + 4 + 2 = 7 bytes: the log id, the 32-bit reference counter and the 16-bit
        /// number of events asked for.
        /// </summary>
        public static int PackRequest(byte[] buffer, int offset, ZbEventLogId eventLogId, uint ReferenceCounter, ushort NoOfEvents)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "aBuffer")); }
            int oldOffset = offset;
            buffer[offset++] = (byte)eventLogId;
            buffer.WriteUInt32(ref offset, ReferenceCounter);
            buffer.WriteUInt16(ref offset, NoOfEvents);

            return offset - oldOffset;
        }

        /// <summary>
        /// Same record parsing as the time-based response, but the header carries no start or end
        /// time.
        /// </summary>
        public static int UnpackResponse(byte[] buffer, int offset, 
                                        out ZbEventLogStatus status, out ZbEventLogId eventLogId, out uint ReferenceCounter, out MeterEventData[] eventInfo)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer")); }
            int oldOffset = offset;
            status = (ZbEventLogStatus)buffer[offset++];
            eventLogId = (ZbEventLogId)buffer[offset++];
            ReferenceCounter = buffer.ReadUInt32(ref offset);
            
            int NoOfEvents = buffer.ReadUInt16(ref offset);
            eventInfo = new MeterEventData[NoOfEvents];

            if (eventInfo.Length > 0)
            {
                for (int i = 0; i < NoOfEvents; i++)
                {
                    eventInfo[i] = new MeterEventData();
                    offset += eventInfo[i].Unpack(buffer, offset);
                }
            }

            return offset - oldOffset;
        }
    }

    public static class GetModuleEventLog
    {
        public static int PackRequest(byte[] buffer, int offset, ZbModuleEventLogId moduleEventLogId, DateTime startTime, DateTime endTime)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "aBuffer")); }
            if (!ZsepUtils.IsValidUtcTime(startTime)) { throw new ArgumentOutOfRangeException("aStartTime", "Invalid UTC Time"); }
            if (!ZsepUtils.IsValidUtcTime(endTime)) { throw new ArgumentOutOfRangeException("aEndTime", "Invalid UTC Time"); }

            int oldOffset = offset;
            buffer[offset++] = (byte)moduleEventLogId;
            ZsepUtils.WriteUtcTime(buffer, ref offset, startTime);
            ZsepUtils.WriteUtcTime(buffer, ref offset, endTime);

            return offset - oldOffset;
        }


        /// <summary>
        /// The module-log header has only the log-id byte and the two times, with no status byte or
        /// reference counter, before the 16-bit record count.
        /// </summary>
        public static int UnpackResponse(byte[] buffer, int offset,
                                        out ZbModuleEventLogId moduleEventLogId, out DateTime startTime, out DateTime endTime,
                                        out ModuleEventData[] moduleEventInfo)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer")); }
            int oldOffset = offset;

            moduleEventLogId = (ZbModuleEventLogId)buffer[offset++];
            startTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            endTime = ZsepUtils.ReadUtcTime(buffer, ref offset);


            int NoOfEvents = buffer.ReadUInt16(ref offset);
            moduleEventInfo = new ModuleEventData[NoOfEvents];

            if (moduleEventInfo.Length > 0)
            {
                for (int i = 0; i < NoOfEvents; i++)
                {
                    moduleEventInfo[i] = new ModuleEventData();
                    offset += moduleEventInfo[i].Unpack(buffer, offset);
                }
            }
            return offset - oldOffset;
        }

    }

}
