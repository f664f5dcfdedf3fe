/*
 * Writes and reads a single time-control byte at the given offset. Pack and Unpack both return 1,
 * so callers step to the next field.
 */
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{
    public class TimeControlParamConfiguration
    {
        public byte TimeControlParameter { get; set; }


        public static int Pack(byte[] buff, int startindex, TimeControlParamConfiguration TCParam)
        {
            int index = startindex;

            BufferUtils.WriteUInt8(buff, index, TCParam.TimeControlParameter);
            ++index;

            return index - startindex; //return the length
        }

        public static int Unpack(byte[] buff, int startindex, out TimeControlParamConfiguration TCParam)
        {
            int index = startindex;
            TCParam = new TimeControlParamConfiguration();
            TCParam.TimeControlParameter = buff[index];
            // index is never advanced here, so the +1 accounts for the byte just read.
            return index + 1 - startindex;
        }

    }
}
