/*
 * Decodes the gas-data section: an energy scaling factor and energy summation, then a volume
 * scaling factor and volume summation, each factor directly before its summation. The method
 * returns the bytes consumed.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class GasDataSectionType
    {
        public SByte EnergyScalingFactor { get; set; }
        public UInt64 CurrentSummationDeliveredEnergy { get; set; }
        public SByte VolumeScalingFactor { get; set; }
        public UInt64 CurrentSummationDeliveredVolume { get; set; }

        public static int UnpackGasData(byte[] buffer, int offset, out GasDataSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int originalOffset = offset;
            dataset = new GasDataSectionType();

            // Scaling factors are single bytes reinterpreted as signed, so 0xFF becomes -1; they
            // are stored unapplied.
            dataset.EnergyScalingFactor = (sbyte)buffer[offset++];
            dataset.CurrentSummationDeliveredEnergy = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            dataset.VolumeScalingFactor = (sbyte)buffer[offset++];
            dataset.CurrentSummationDeliveredVolume =  BufferUtils.ReadUInt48_LE(buffer, ref offset);

            return offset - originalOffset;
        }
    }
}
