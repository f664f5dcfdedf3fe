/*
 * Stores one 16-bit upper limit as two little-endian bytes at the given offset and reads it back.
 * Both methods return 2, so this field occupies exactly two bytes of a packed buffer.
 */
using System;
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{
    public class TimeSyncLogThresholdConfiguration
    {
        public UInt16 uppperlimit { get; set; }


        public static int Pack(byte[] buff, int startindex, TimeSyncLogThresholdConfiguration config)
        {
            int index = startindex;

            BufferUtils.WriteUInt16_LE(buff, index, config.uppperlimit);
            index += 2;

            return index - startindex; //return the length
        }

        public static int Unpack(byte[] buff, int startindex, out TimeSyncLogThresholdConfiguration timesyncLlogThConfiguration)
        {
            int offset = startindex;

            timesyncLlogThConfiguration = new TimeSyncLogThresholdConfiguration();

            timesyncLlogThConfiguration.uppperlimit = BufferUtils.ReadUInt16_LE(buff, offset);
            offset += 2;

            // The result is always 2.
            return offset - startindex;
        }

    }
}
