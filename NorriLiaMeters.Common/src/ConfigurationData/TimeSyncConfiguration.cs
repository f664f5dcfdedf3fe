/*
 * Packs two 16-bit limits, lower first and upper second, as little-endian values into 4
 * consecutive bytes. Unpack reads them in the same order, and both methods return 4.
 */
using System;
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{
    public class TimeSyncConfiguration
    {
        public UInt16 lowerlimit { get; set; }
        public UInt16 uppperlimit { get; set; }



        public static int Pack(byte[] buff, int startindex, TimeSyncConfiguration config)
        {
            int index = startindex;

            // Little-endian order puts the low byte first: a lower limit of 300 (0x012C) is
            // written as 0x2C, 0x01.
            BufferUtils.WriteUInt16_LE(buff, index, config.lowerlimit);
            index += 2;

            BufferUtils.WriteUInt16_LE(buff, index, config.uppperlimit);
            index += 2;

            return index - startindex; //return the length
        }

        public static int Unpack(byte[] buff, int startindex, out TimeSyncConfiguration timesyncConfiguration)
        {
            int offset = startindex;

            timesyncConfiguration = new TimeSyncConfiguration();

            timesyncConfiguration.lowerlimit = BufferUtils.ReadUInt16_LE(buff, offset);
            offset += 2;

            // Reads from offset+2, matching the position Pack used for the upper limit.
            timesyncConfiguration.uppperlimit = BufferUtils.ReadUInt16_LE(buff, offset);
            offset += 2;


            return offset - startindex;
        }

    }
}
