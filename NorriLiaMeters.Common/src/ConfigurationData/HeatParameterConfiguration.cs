using System;
using Spark.Extensions;
using NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Common.ConfigurationData
{
    /// <summary>
    /// Heat meter parameters, packed as four 32-bit little-endian fields (16 bytes) in declaration
    /// order.
    /// </summary>
    public class HeatParameterConfiguration
    {
        public int ReadInterval { get; set; }

        public uint FlowCapacity { get; set; }

        public int BoostEnable { get; set; }

        public int PulseWeightage { get; set; }

        /// <summary>
        /// Pack into byte buffer
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="config">process parameter configuration</param>
        /// <returns>packed bytes</returns>
        public static int Pack(byte[] buffer, int offset, HeatParameterConfiguration config)
        {
            // check for data validity of input params
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            // check for validity of input params
            if (config == null)
            {
                throw new ArgumentNullException("aInformation");
            }

            // The field order here must match Unpack exactly, since the layout carries no tags.
            int lstartIndex = offset;
            BufferUtils.WriteInt32_LE(buffer, ref offset, (int)config.ReadInterval);
            // The uint is written unsigned, so values above int.MaxValue survive the round trip.
            BufferUtils.WriteUInt32_LE(buffer, ref offset, (uint)config.FlowCapacity);
            BufferUtils.WriteInt32_LE(buffer, ref offset, (int)config.BoostEnable);
            BufferUtils.WriteInt32_LE(buffer, ref offset, (int)config.PulseWeightage);

            // Always 16.
            return (offset - lstartIndex);

        }

        /// <summary>
        /// UnPack from byte buffer
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="config">process parameter configuration</param>
        /// <returns>packed bytes</returns>
        public static int Unpack(byte[] buffer, int offset, out HeatParameterConfiguration config)
        {

            // check for data validity of input params
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int lstartIndex = offset;
            config = new HeatParameterConfiguration();
            config.ReadInterval = BufferUtils.ReadInt32_LE(buffer, ref offset);
            config.FlowCapacity = BufferUtils.ReadUInt32_LE(buffer, ref offset);
            config.BoostEnable = BufferUtils.ReadInt32_LE(buffer, ref offset);
            config.PulseWeightage = BufferUtils.ReadInt32_LE(buffer, ref offset);

            return (offset - lstartIndex);

        }

    }
}
