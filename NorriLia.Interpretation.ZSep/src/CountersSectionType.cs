/*
 * Decodes a counters section from a byte buffer, starting at the given offset: one count byte,
 * then that many type and value records. The decoded section comes back through the out parameter.
 * The return value is the number of bytes consumed, so the caller can move past this section.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class CountersSectionType
    {
        public byte NumberOfCounters { get; set; }

        public CountersInfo[] CounterInformation { get; set; }

        /// <summary>
        /// Returns 1 plus 5 bytes per counter. Each counter is a type byte followed by a 32-bit
        /// value.
        /// </summary>
        public static int UnpackCountersInformation(byte[] buffer, int offset, 
                                                    out CountersSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            // Kept so the byte count can be worked out after every read has advanced offset.
            int originalOffset = offset;

            dataset = new CountersSectionType();
            dataset.NumberOfCounters = buffer[offset++];
            
            // A count of zero gives an empty array, and the method returns 1.
            dataset.CounterInformation = new CountersInfo[dataset.NumberOfCounters];
            // A read failure is passed on to the caller.
            try
            {
                for (int i = 0; i < dataset.NumberOfCounters; i++)
                {
                    dataset.CounterInformation[i] = new CountersInfo();
                    dataset.CounterInformation[i].CounterType = (ZbCounterType)buffer[offset++];
                    // ReadUInt32 advances offset by ref; for example, 2 counters starting at
                    // offset 10 leave offset at 21, so the method returns 11.
                    dataset.CounterInformation[i].CounterValue = BufferUtils.ReadUInt32(buffer, ref offset);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return offset - originalOffset;
        }
    }
}
