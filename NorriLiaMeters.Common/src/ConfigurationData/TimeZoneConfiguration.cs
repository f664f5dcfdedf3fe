/*
 * Packs a 32-bit signed time shift as four little-endian bytes and unpacks it from the same
 * position. Both methods return 4, the number of bytes used.
 */
using System;
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{
    public class TimeZoneConfiguration
    {
        public Int32 TimeShift { get; set; }


        public static int Pack(byte[] buff, int startindex, TimeZoneConfiguration config)
        {
            int index = startindex;

            BufferUtils.WriteInt32_LE(buff, index, config.TimeShift);
            index += 4;

            return index - startindex; //return the length
        }

        public static int Unpack(byte[] buff, int startindex, out TimeZoneConfiguration timezoneConfiguration)
        {
            int offset = startindex;

            timezoneConfiguration = new TimeZoneConfiguration();

            // TimeShift is signed, so the Int32 reader is used and negative shifts are kept.
            timezoneConfiguration.TimeShift = BufferUtils.ReadInt32_LE(buff, offset);
            offset += 4;

            return offset - startindex;
        }

    }
}
