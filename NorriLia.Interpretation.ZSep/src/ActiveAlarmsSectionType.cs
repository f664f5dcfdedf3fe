/*
 * Decodes the active-alarms section: a count byte followed by that many one-byte alarm codes, each
 * cast straight to ZbEventCode. It returns the bytes consumed so MeterDiagnosticData.Unpack can
 * move past the section.
 */
using System;

namespace NorriLia.Interpretation.ZSep
{
    public class ActiveAlarmsSectionType
    {
        public byte NumberOfAlarms { get; set; }

        public ZbEventCode[] AlarmCode { get; set; }

        public static int UnpackActiveAlarmInformation(byte[] buffer, int offset,
                                                       out ActiveAlarmsSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int originalOffset = offset;

            dataset = new ActiveAlarmsSectionType();
            dataset.NumberOfAlarms = buffer[offset++];

            // A count of zero gives an empty array; a count that runs past the buffer end throws
            // IndexOutOfRangeException.
            dataset.AlarmCode = new ZbEventCode[dataset.NumberOfAlarms];
            for(int i=0 ; i < dataset.NumberOfAlarms; i++ )
            {
                dataset.AlarmCode[i] = ZbEventCode.ClockInvalid;
                dataset.AlarmCode[i] = (ZbEventCode)buffer[offset++];
            }

            return offset - originalOffset;
        }
    }
}
