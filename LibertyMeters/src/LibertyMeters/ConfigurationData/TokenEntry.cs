/*
 * Serialises the single UInt16 keypad time-out as two bytes. A byte-order flag of 0 selects the
 * _BE helpers and any other value the _LE helpers, and Pack and Unpack both return the bytes
 * covered.
 */
using System;
using LibertyMeters.Common;
using Spark.Extensions;
namespace LibertyMeters.ConfigurationData
{
    public class TokenEntry
    {
        public UInt16 KeyPadTimeOut { get; set; }

        /// <summary>
        /// Writes KeyPadTimeOut at startindex and returns how far the write advanced startindex1.
        /// The order flag follows the same 0-versus-other rule as Unpack.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, TokenEntry config, int IsLittleEndean)
        {
            int startindex1 = startindex;
            switch (IsLittleEndean)
            {
                case 0:
                    BufferUtils.WriteUInt16_BE(buff, ref startindex1, config.KeyPadTimeOut);
                    break;
                default:
                    BufferUtils.WriteUInt16_LE(buff, ref startindex1, config.KeyPadTimeOut);
                    break;
            }
            return startindex1 - startindex;
        }

        /// <summary>
        /// Reads the 2 bytes at startindex using the same order rule as Pack, and returns the 2
        /// bytes consumed, as Pack does.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, int IsLittleEndean, out TokenEntry config)
        {
            int startindex1 = startindex;
            config = new TokenEntry();
            switch (IsLittleEndean)
            {
                case 0:
                    config.KeyPadTimeOut = BufferUtils.ReadUInt16_BE(buff, startindex1);
                    break;
                default:
                    config.KeyPadTimeOut = BufferUtils.ReadUInt16_LE(buff, startindex1);
                    break;
            }
            startindex1 += 2;
            return startindex1 - startindex;
        }
    }
}
