/*
 * Serialises a switch count and switch state as two consecutive UInt16 values, four bytes in all.
 * Pack and Unpack share the same byte-order rule: an order flag of 0 uses the _BE helpers and any
 * other value the _LE helpers. Both return the number of bytes they cover, so callers can advance
 * through a larger buffer.
 */
using System;
using LibertyMeters.Common;
using Spark.Extensions;

namespace LibertyMeters.ConfigurationData
{
    public class SwitchControl
    {
        public UInt16 SwitchCount { get; set; }
        public UInt16 SwitchState { get; set; }
        /// <summary>
        /// Writes SwitchCount then SwitchState at startindex and returns how far the writes moved
        /// startindex1. Example: count 2, state 1 with flag 0 gives 00 02 00 01, while flag 1 gives
        /// 02 00 01 00.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, SwitchControl config, int IsLittleEndean)
        {
            int startindex1 = startindex;
            switch (IsLittleEndean)
            {
                case 0:
                    BufferUtils.WriteUInt16_BE(buff, ref startindex1, config.SwitchCount);
                    BufferUtils.WriteUInt16_BE(buff, ref startindex1, config.SwitchState);
                    break;
                default:
                    BufferUtils.WriteUInt16_LE(buff, ref startindex1, config.SwitchCount);
                    BufferUtils.WriteUInt16_LE(buff, ref startindex1, config.SwitchState);
                    break;
            }
            return startindex1 - startindex;
        }

        /// <summary>
        /// Reads the same 4-byte layout Pack writes, with the same rule for the order flag, and
        /// returns the 4 bytes consumed, as Pack does.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, int IsLittleEndean, out SwitchControl config)
        {
            int startindex1 = startindex;
            config = new SwitchControl();
            switch (IsLittleEndean)
            {
                case 0:
                    config.SwitchCount = BufferUtils.ReadUInt16_BE(buff, startindex1);
                    config.SwitchState = BufferUtils.ReadUInt16_BE(buff, startindex1 + 2);
                    break;
                default:
                    config.SwitchCount = BufferUtils.ReadUInt16_LE(buff, startindex1);
                    config.SwitchState = BufferUtils.ReadUInt16_LE(buff, startindex1 + 2);
                    break;
            }
            // The reads above use fixed offsets and do not advance startindex1, so the four bytes
            // are added here.
            startindex1 += 4;
            return startindex1 - startindex;
        }
    }
}
