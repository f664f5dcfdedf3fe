/*
 * Decodes the electrical-data section for multi-element meters. A fixed header holds scaling
 * factors, whole-meter energy summations, frequency, average powers and power factor, and is
 * followed by a count byte and that many per-element records. Every read advances one offset, and
 * the method returns the bytes consumed, which MeterDiagnosticData.Unpack adds to its own index.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class ElectricalDataMultiElementSectionType
    {
        public sbyte EnergyScalingFactor { get; set; }
        public sbyte PowerScalingFactor { get; set; }
        public sbyte VolatageScalingFactor { get; set; }
        public sbyte CurrentScalingFactor { get; set; }
        public UInt64 CurrentsummationDeliveredActive { get; set; }
        public UInt64 CurrentsummationDeliveredReactive { get; set; }
        public UInt64 CurrentsummationReceivedActive { get; set; }
        public UInt64 CurrentsummationReceivedReactive { get; set; }
        public ushort SupplyFrequency { get; set; }
        public int AverageActivePower { get; set; }
        public int AverageReactivePower { get; set; }
        public short PowerFactorAvg { get; set; }

        public byte NumberOfElectricalParamSets { get; set; }

        public PhaseParametersMultiElmnt[] ElectricalPhaseParameterSet { get; set; }

        public static int UnpackElectricalData(byte[] buffer, int offset, out ElectricalDataMultiElementSectionType dataSet)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int originalOffset = offset;

            dataSet = new ElectricalDataMultiElementSectionType();

            // The four scaling factors are single bytes reinterpreted as signed, so 0xFD reads as
            // -3; they are stored raw and applied nowhere in this method.
            dataSet.EnergyScalingFactor = (sbyte)buffer[offset++];
            dataSet.PowerScalingFactor = (sbyte)buffer[offset++];
            dataSet.VolatageScalingFactor = (sbyte)buffer[offset++];
            dataSet.CurrentScalingFactor = (sbyte)buffer[offset++];
            // The order is delivered then received, active then reactive, the same order the
            // per-element records repeat below; the reads carry no tags, so swapping lines here
            // would silently swap values.
            dataSet.CurrentsummationDeliveredActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            dataSet.CurrentsummationDeliveredReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            dataSet.CurrentsummationReceivedActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            dataSet.CurrentsummationReceivedReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            dataSet.SupplyFrequency = BufferUtils.ReadUInt16(buffer, ref offset);
            dataSet.AverageActivePower = BufferUtils.ReadInt24(buffer, ref offset);
            dataSet.AverageReactivePower = BufferUtils.ReadInt24(buffer, ref offset);
            dataSet.PowerFactorAvg = BufferUtils.ReadInt16(buffer, ref offset);
            // The count byte sizes the array directly, so 0 gives an empty array and at most 255
            // records can follow.
            dataSet.NumberOfElectricalParamSets = buffer[offset++];

            dataSet.ElectricalPhaseParameterSet = new PhaseParametersMultiElmnt[dataSet.NumberOfElectricalParamSets];

            // Unlike ElectricalDataSectionType, each record here starts with four energy
            // summations before the voltage, current and power-factor fields, so the record is
            // longer and the two parsers are not interchangeable.
            for (int i = 0; i < dataSet.NumberOfElectricalParamSets; i++)
            {
                dataSet.ElectricalPhaseParameterSet[i] = new PhaseParametersMultiElmnt();
                dataSet.ElectricalPhaseParameterSet[i].CurrentsummationDeliveredActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                dataSet.ElectricalPhaseParameterSet[i].CurrentsummationDeliveredReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                dataSet.ElectricalPhaseParameterSet[i].CurrentsummationReceivedActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                dataSet.ElectricalPhaseParameterSet[i].CurrentsummationReceivedReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                dataSet.ElectricalPhaseParameterSet[i].Voltage = BufferUtils.ReadUInt16(buffer, ref offset);
                dataSet.ElectricalPhaseParameterSet[i].ActiveCurrent = BufferUtils.ReadInt24(buffer, ref offset);
                dataSet.ElectricalPhaseParameterSet[i].ReactiveCurrent = BufferUtils.ReadInt24(buffer, ref offset);
                dataSet.ElectricalPhaseParameterSet[i].PowerFactor = BufferUtils.ReadInt16(buffer, ref offset);
            }

            // The difference from the starting offset counts only the bytes of this section, not
            // the tag byte the caller read before calling.
            return offset - originalOffset;
        }
    }

    
}
