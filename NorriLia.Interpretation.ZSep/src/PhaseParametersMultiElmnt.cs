using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{

    /// <summary>
    /// PhaseParameters multielement type attribute, defined in ZCL Section 11.7.4.17.1 of document number 16/216CDr4.1
    /// </summary>
    public class PhaseParametersMultiElmnt
    {
        /// <summary>
        /// Currentsummation Delivered Active Attribute
        /// </summary>
        public ulong CurrentsummationDeliveredActive { get; set; }
        /// <summary>
        /// Currentsummation Delivered Reactive Attribute
        /// </summary>
        public ulong CurrentsummationDeliveredReactive { get; set; }
        /// <summary>
        /// Currentsummation Received Active Attribute
        /// </summary>
        public ulong CurrentsummationReceivedActive { get; set; }
        /// <summary>
        /// Currentsummation Received Reactive Attribute
        /// </summary>
        public ulong CurrentsummationReceivedReactive { get; set; }
        /// <summary>
        /// Voltage Attribute
        /// </summary>
        public ushort Voltage { get; set; }
        /// <summary>
        /// Active Current Attribute
        /// </summary>
        public int ActiveCurrent { get; set; }
        /// <summary>
        /// Reactive Current Attribute
        /// </summary>
        public int ReactiveCurrent { get; set; }
        /// <summary>
        /// Power factor Attribute
        /// </summary>
        public Int16 PowerFactor { get; set; }
    }

    /// <summary>
    /// CountersInfo type attribute, defined in ZCL Section 11.7.4.20.8 of document number 16/216CDr4.1
    /// </summary>
    public class CountersInfo
    {
        /// <summary>
        /// Counter type Attribute
        /// </summary>
        public ZbCounterType CounterType { get; set; }
        /// <summary>
        /// Counter value Attribute
        /// </summary>
        public UInt32 CounterValue { get; set; }
    }

    /// <summary>
    /// TariffInfoMultiElmnt type attribute, defined in ZCL Section 11.7.4.20.10 of document number 16/216CDr4.1
    /// </summary>
    public class TariffInfoMultiElmnt
    {
        /// <summary>
        /// Tariff type Attribute
        /// </summary>
        public ZbTariffType TariffType { get; set; }
        /// <summary>
        /// Charging scheme type Attribute
        /// </summary>
        public ZbChargingSchemeType ChargingSchemeType { get; set; }
    }

    /// <summary>
    /// Battery Status Section
    /// </summary>
    public class BatteryStatusSection
    {
        /// <summary>
        /// Battery Voltage Attribute
        /// </summary>
        public ushort BatteryVoltage { get; set; }
        /// <summary>
        /// High Current pulse battery voltage Attribute
        /// </summary>
        public ushort HlcVoltage { get; set; }
        /// <summary>
        /// Battery Remaining Life Attribute
        /// </summary>
        public ushort RemainingLife { get; set; }
    }

    /// <summary>
    /// Debt Account Section
    /// </summary>
    public class DebtAccountSection
    {
        /// <summary>
        /// Accumulated Debt Attribute
        /// </summary>
        public uint AccumulatedDebt { get; set; }
        /// <summary>
        /// Debt 1 Attribute
        /// </summary>
        public uint Debt1 { get; set; }
        /// <summary>
        /// Debt 2 Attribute
        /// </summary>
        public uint Debt2 { get; set; }
        /// <summary>
        /// Debt 3 Attribute
        /// </summary>
        public uint Debt3 { get; set; }
    }

    /// <summary>
    /// Heat Data Section
    /// </summary>
    public class HeatDataSectionType
    {
        /// <summary>
        /// Energy Scaling Factor attribute
        /// </summary>
        public sbyte EnergyScalingFactor { get; set; }
        /// <summary>
        /// Delivered Energy attribute
        /// </summary>
        public ulong CurrentSummationDeliveredEnergy { get; set; }

        /// <summary>
        /// Unpacks Heat data section type
        /// </summary>
        /// <param name="buffer">Input API frame</param>
        /// <param name="offset">Start index</param>
        /// <param name="dataset">Heat data section</param>
        /// <returns>Unpacked length</returns>
        public static int UnpackHeatDataSectionType(byte[] buffer, int offset, out HeatDataSectionType dataset)
        {
            // Rejects a null or out-of-range start before any read, so a bad call fails with
            // ArgumentException instead of an index error partway through decoding.
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }
            // The start is kept so the return value is the number of bytes consumed, which lets
            // the caller move to the next section.
            int startindex = offset;

            dataset = new HeatDataSectionType();
            dataset.EnergyScalingFactor = buffer.ReadInt8(ref offset);
            // The delivered energy is a 48-bit little-endian field, so this section takes 1 + 6 =
            // 7 bytes in all.
            dataset.CurrentSummationDeliveredEnergy = buffer.ReadUInt48_LE(ref offset);

            return offset - startindex;
        }
    }

    /// <summary>
    /// Measurement Unit Diagnostic Information Section Type
    /// </summary>
    public class MeasurementUnitDiagInfoSectionType
    {
        /// <summary>
        /// Last Contact Time Attribute
        /// </summary>
        public DateTime LastContactTime { get; set; }
        /// <summary>
        /// Measurement Unit Status Attribute
        /// </summary>
        public ZbMeasurementUnitStatus[] MeasurementUnitStatus { get; set; }
        /// <summary>
        /// Measurement Unit Type Attribute
        /// </summary>
        public ZbMeasurementUnitType MeasurementUnitType { get; set; }
        /// <summary>
        /// Pulse Weightage Attribute
        /// </summary>
        public uint PulseWeightage { get; set; }
        /// <summary>
        /// Pulse Width Attribute
        /// </summary>
        public ushort PulseWidth { get; set; }
        /// <summary>
        /// Manufacturer Identifier Attribute
        /// </summary>
        public ushort ManufacturerIdentifier { get; set; }
        /// <summary>
        /// Version Attribute
        /// </summary>
        public byte Version { get; set; }
        /// <summary>
        /// Measurement Unit Serial Number Attribute
        /// </summary>
        public string MeasurementUnitSerialNo { get; set; }
        /// <summary>
        /// Temperature Scaling Factor Attribute
        /// </summary>
        public sbyte TemperatureScalingFactor { get; set; }
        /// <summary>
        /// Inlet Temperature Attribute
        /// </summary>
        public Int32 InletTemperature { get; set; }
        /// <summary>
        /// Outlet Temperature Attribute
        /// </summary>
        public Int32 OutletTemperature { get; set; }
        /// <summary>
        /// Flow Scaling factor Attribute
        /// </summary>
        public sbyte FlowScalingfactor { get; set; }
        /// <summary>
        /// Flow Attribute
        /// </summary>
        public uint Flow { get; set; }
        /// <summary>
        /// Measurement Unit Error Code Attribute
        /// </summary>
        public ushort MeasurementUnitErrorCode { get; set; }

        /// <summary>
        /// Unpacks Measurement unit diagonstic information type
        /// </summary>
        /// <param name="buffer">Input API frame</param>
        /// <param name="offset">Start index</param>
        /// <param name="dataset">Measurement unit diagnostic information</param>
        /// <returns>Unpacked length</returns>
        public static int UnpackMeasurementUnitDiagInfoSection(byte[] buffer, int offset, out MeasurementUnitDiagInfoSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }
            int startindex = offset;

            dataset = new MeasurementUnitDiagInfoSectionType();

            // The last contact time comes first, and every later field is read at a fixed position
            // after it, so the read order must not change.
            dataset.LastContactTime = ZsepUtils.ReadUtcTime(buffer, ref offset);

            // Each set bit of the 32-bit status word becomes one status entry. For example, a word
            // of 0x00000005 gives the entries for bits 0 and 2. A zero word gives an empty array,
            // not null.
            var Mustatus = new System.Collections.Generic.List<ZbMeasurementUnitStatus>();
            uint measureStatus = buffer.ReadUInt32(ref offset);
            // All 32 bit positions are scanned, 0 to 31 inclusive, so the top bit is not skipped.
            for (int i = 0; i <= 31; i++)
            {
                if (((measureStatus >> i) & 0x01) == 0x01)
                {
                    // The status value is the bit index itself, not the mask. Bit 5 becomes status
                    // value 5, not 32.
                    Mustatus.Add((ZbMeasurementUnitStatus)(byte)i);
                }
            }
            dataset.MeasurementUnitStatus = Mustatus.ToArray();

            // The unit type byte decides which optional block follows, so it must be read before
            // either block.
            dataset.MeasurementUnitType = (ZbMeasurementUnitType)buffer[offset++];

            // A type value of zero carries the pulse weightage and pulse width block: 4 + 2 = 6
            // bytes. Other types leave these fields at zero.
            if ((byte)dataset.MeasurementUnitType == 0)
            {
                dataset.PulseWeightage = buffer.ReadUInt32(ref offset);
                dataset.PulseWidth = buffer.ReadUInt16_LE(ref offset);
            }

            // Only the wired M-Bus type carries the manufacturer, temperature, flow and error
            // block. For any other type the section ends after the type byte, or after the pulse
            // block.
            if (dataset.MeasurementUnitType == ZbMeasurementUnitType.WiredMBus)
            {
                dataset.ManufacturerIdentifier = buffer.ReadUInt16_LE(ref offset);
                dataset.Version = buffer[offset++];
                // The serial number is a length-prefixed string, so the fields after it have no
                // fixed offset. Offset must advance through this read before the temperature
                // fields are taken.
                dataset.MeasurementUnitSerialNo = ZsepUtils.ReadShortString(buffer, ref offset);
                dataset.TemperatureScalingFactor = (SByte)buffer[offset++];
                dataset.InletTemperature = buffer.ReadInt32_LE(ref offset);
                dataset.OutletTemperature = buffer.ReadInt32_LE(ref offset);
                dataset.FlowScalingfactor = (SByte)buffer[offset++];
                dataset.Flow = buffer.ReadUInt32(ref offset);
                dataset.MeasurementUnitErrorCode = buffer.ReadUInt16_LE(ref offset);
            }

            // The returned length varies with the unit type and the serial number length, so
            // callers must use it rather than assume a fixed size.
            return offset - startindex;
        }
    }
}
