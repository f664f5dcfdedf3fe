/*
 * Serialises the single UInt16 time-adjustment value as two bytes. A byte-order flag of 0 selects
 * the _BE helpers and any other value the _LE helpers, and Pack and Unpack both return the bytes
 * covered.
 */
using System;
using LibertyMeters.Common;
using Spark.Extensions;
namespace LibertyMeters.ConfigurationData
{
    public class TimeAdjustment
    {
        public UInt16 TimeAdjValue { get; set; }

        /// <summary>
        /// Writes TimeAdjValue at startindex and returns how far the write advanced startindex1.
        /// For example, 300 with flag 0 gives 01 2C and with flag 1 gives 2C 01.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, TimeAdjustment config, int IsLittleEndean)
        {
            int startindex1 = startindex;
            switch (IsLittleEndean)
            {
                case 0:
                    BufferUtils.WriteUInt16_BE(buff, ref startindex1, config.TimeAdjValue);
                    break;
                default:
                    BufferUtils.WriteUInt16_LE(buff, ref startindex1, config.TimeAdjValue);
                    break;
            }
            return startindex1 - startindex;
        }

        /// <summary>
        /// Reads the 2 bytes at startindex using the same order rule as Pack, and returns the 2
        /// bytes consumed, as Pack does.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, int IsLittleEndean, out TimeAdjustment config)
        {
            int startindex1 = startindex;
            config = new TimeAdjustment();
            switch (IsLittleEndean)
            {
                case 0:
                    config.TimeAdjValue = BufferUtils.ReadUInt16_BE(buff, startindex1);
                    break;
                default:
                    config.TimeAdjValue = BufferUtils.ReadUInt16_LE(buff, startindex1);
                    break;
            }
            startindex1 += 2;
            return startindex1 - startindex;
        }
    }
}
