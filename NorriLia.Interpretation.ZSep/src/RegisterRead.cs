/*
 * Decodes register-read responses, module diagnostics, override tariff schedules and parameter
 * profile configurations from byte buffers, encodes the last two back into buffers, and declares
 * the property classes these routines fill. Every routine walks the buffer with a running offset
 * that each read or write helper advances by reference, so fields are handled strictly in the
 * order they appear in the buffer. Unpack methods build a fresh result object, hand it back
 * through an out parameter and return how far the offset moved, except the register read, which
 * returns its final position. Each Pack method checks its input before writing anything, then
 * writes fields in the same order its matching Unpack reads them. Many of the remaining classes
 * are plain containers with no parsing code of their own.
 */
using Spark.Extensions;
using System;
using System.Collections.Generic;
namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Represents the behaviour for RegisterRead class.
    /// </summary>
    public static class RegisterRead
    {
        /// <summary>
        /// Method to Unpack the Response
        /// </summary>
        /// <param name="buffer">buffer</param>
        /// <param name="offset">offset</param>
        /// <param name="registerreadDetails">registerreadDetails</param>
        public static int UnpackResponse(byte[] buffer, int offset, out RegisterReadDetails registerreadDetails)
        {
            // The buffer must pass the shared validity check before anything is read; otherwise an
            // ArgumentException is thrown and nothing is parsed.
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
                throw new ArgumentException("Null or Invalid input Argument : " + "buffer");

            // curOffset stays zero, so the value returned at either exit is the absolute read
            // position in buffer; it equals the number of bytes consumed only when the caller
            // passes an offset of zero.
            int curOffset = 0;
            registerreadDetails = new RegisterReadDetails();
            // The status byte is cast straight to the enum without a range check, so an unknown
            // byte still yields a status value, which then simply differs from Success.
            registerreadDetails.Status = (ZbRegisterSnapshotStatus)buffer[offset++];

            // On any non-success status only the status byte is consumed: ResponseTime keeps its
            // default, the encoding type stays zero and every section property stays null.
            if (registerreadDetails.Status != ZbRegisterSnapshotStatus.Success)
                return offset - curOffset;

            // Response time and encoding type are present only after a successful status, in this
            // order, and each read advances offset past its field.
            registerreadDetails.ResponseTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            registerreadDetails.RegisterDataEncodingType = buffer[offset++];

            // Only the fixed-records encoding is accepted; any other byte aborts with an
            // InterpretationException whose message shows the byte as two hex digits, for example
            // 7 becomes 0x07.
            if (registerreadDetails.RegisterDataEncodingType != (byte)ZbZsepEncodingType.Fixedrecordsinterpretation)
                throw new InterpretationException(string.Format("Invalid EncodingType value: 0x{0:X2}", registerreadDetails.RegisterDataEncodingType));

            // This starting value is replaced by the byte read at the top of every loop pass
            // before it is used.
            ZbRegisterReadSectionType sectionType = ZbRegisterReadSectionType.CumulativeRegistersElectricityImport;

            // Everything from here to the end of buffer is treated as a run of sections, each a
            // type byte followed by that type's fixed fields, so any trailing bytes are also
            // parsed as sections.
            while (offset < buffer.Length)
            {
                sectionType = (ZbRegisterReadSectionType)buffer[offset++];

                // A type byte with no matching case leaves the switch with only that byte
                // consumed, and the next byte is then read as another section type. A repeated
                // single-object section replaces the earlier one, while CumulativeRegisters
                // sections accumulate.
                switch (sectionType)
                {
                    case ZbRegisterReadSectionType.CumulativeRegistersElectricityImport:
                        registerreadDetails.ImportElectricityCummulativeRegister = new ElectricityCummulativeRegister();
                        // Scaling factors are stored as signed bytes, so a raw 0xFD becomes -3;
                        // the four summations follow in the order midnight active, midnight
                        // reactive, current active, current reactive.
                        registerreadDetails.ImportElectricityCummulativeRegister.EnergyScalingFactor = (sbyte)buffer[offset++];
                        registerreadDetails.ImportElectricityCummulativeRegister.MidnightSummationDeliveredActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.ImportElectricityCummulativeRegister.MidnightSummationDeliveredReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.ImportElectricityCummulativeRegister.CurrentSummationDeliveredActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.ImportElectricityCummulativeRegister.CurrentSummationDeliveredReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        break;
                    case ZbRegisterReadSectionType.CumulativeRegistersElectricityExport:
                        registerreadDetails.ExportElectricityCummulativeRegister = new ElectricityCummulativeRegister();
                        // The export section uses the same field order as the import section but
                        // fills its own separate object.
                        registerreadDetails.ExportElectricityCummulativeRegister.EnergyScalingFactor = (sbyte)buffer[offset++];
                        registerreadDetails.ExportElectricityCummulativeRegister.MidnightSummationDeliveredActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.ExportElectricityCummulativeRegister.MidnightSummationDeliveredReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.ExportElectricityCummulativeRegister.CurrentSummationDeliveredActive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.ExportElectricityCummulativeRegister.CurrentSummationDeliveredReactive = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        break;
                    case ZbRegisterReadSectionType.CumulativeEnergyRegistersGas:
                        registerreadDetails.GasCummulativeEnergyRegisters = new GasCummulativeEnergyRegisters();
                        // Gas energy carries only a midnight and a current summation after its
                        // signed scaling byte.
                        registerreadDetails.GasCummulativeEnergyRegisters.EnergyScalingFactor = (sbyte)buffer[offset++];
                        registerreadDetails.GasCummulativeEnergyRegisters.MidnightSummationDeliveredEnergy = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.GasCummulativeEnergyRegisters.CurrentSummationDeliveredEnergy = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        break;
                    case ZbRegisterReadSectionType.CumulativeVolumeRegistersGas:
                        registerreadDetails.GasCummulativeVolumeRegisters = new GasCummulativeVolumeRegisters();
                        // The volume section has the same shape as the gas energy section, but its
                        // scaling byte goes into VolumeScalingFactor.
                        registerreadDetails.GasCummulativeVolumeRegisters.VolumeScalingFactor = (sbyte)buffer[offset++];
                        registerreadDetails.GasCummulativeVolumeRegisters.MidnightSummationDeliveredVolume = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.GasCummulativeVolumeRegisters.CurrentSummationDeliveredVolume = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        break;
                    case ZbRegisterReadSectionType.AccountRegisters:
                        registerreadDetails.AccountRegister = new AccountRegister();
                        // The account section has no scaling byte: a UInt16 currency code and one
                        // trailing-digit byte, then balances read as signed Int32 and debts as
                        // unsigned UInt32, midnight pair first, current pair second.
                        registerreadDetails.AccountRegister.CurrencyCode = BufferUtils.ReadUInt16(buffer, ref offset);
                        registerreadDetails.AccountRegister.AccountTrailingDigit = buffer[offset++];
                        registerreadDetails.AccountRegister.MidnightAccountBalance = BufferUtils.ReadInt32(buffer, ref offset);
                        registerreadDetails.AccountRegister.MidnightOutstandingDebt = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerreadDetails.AccountRegister.CurrentAccountBalance = BufferUtils.ReadInt32(buffer, ref offset);
                        registerreadDetails.AccountRegister.CurrentOutstandingDebt = BufferUtils.ReadUInt32(buffer, ref offset);
                        break;
                    case ZbRegisterReadSectionType.CumulativeRegistersElectricityActiveEnergy:
                        registerreadDetails.ElectricityActiveEnergyCumulativeRegisters = new ElectricityActiveEnergyCumulativeRegisters();
                        // This section holds current delivered and received summations only, with
                        // no midnight values.
                        registerreadDetails.ElectricityActiveEnergyCumulativeRegisters.EnergyScalingFactor = (sbyte)buffer[offset++];
                        registerreadDetails.ElectricityActiveEnergyCumulativeRegisters.CurrentSummationDelivered = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerreadDetails.ElectricityActiveEnergyCumulativeRegisters.CurrentSummationReceived = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        break;
                    case ZbRegisterReadSectionType.CumulativeRegisters:
                        // The list is created on the first CumulativeRegisters section, so it
                        // stays null rather than empty when no such section occurs.
                        if(registerreadDetails.CumulativeRegisters == null)
                            registerreadDetails.CumulativeRegisters = new List<CumulativeRegisters>();
                        // GetCummulativeRegisters advances offset by reference, so the next loop
                        // pass starts right after this entry.
                        registerreadDetails.CumulativeRegisters.Add(GetCummulativeRegisters(buffer, ref offset));
                        break;
                }
            }
            // The loop only exits once offset is no longer below buffer.Length, so a normal return
            // is at least buffer.Length, whatever offset the caller passed.
            return offset - curOffset;
        }

        /// <summary>
        /// Reads one entry of the repeatable cumulative section, which unlike the fixed sections
        /// names its own element and energy: two identifier bytes, a signed scaling byte, then the
        /// midnight and current values. The caller has already consumed the section type byte.
        /// </summary>
        private static CumulativeRegisters GetCummulativeRegisters(byte[] buffer, ref int offset)
        {
            CumulativeRegisters cumulativeRegister = new CumulativeRegisters();

            // Both identifier bytes are cast to their enums without validation.
            cumulativeRegister.ElementIdentifier = (ZbElementIdentifier)buffer[offset++];
            cumulativeRegister.EnergyIdentifier = (ZbEnergyIdentifier)buffer[offset++];
            cumulativeRegister.EnergyScalingFactor = (sbyte)buffer[offset++];
            cumulativeRegister.MidnightValue = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            cumulativeRegister.CurrentValue = BufferUtils.ReadUInt48_LE(buffer, ref offset);

            return cumulativeRegister;
        }
    }

    public class IntervalData
    {
        public DateTime Time { get; set; }
        public Boolean IsAvailable { get; set; }
        public int Value { get; set; }
    }

    public class ProfileData
    {
        public DateTime EndTime { get; set; }
        public ZbProfileStatus Status { get; set; }
        public ZbProfileIntervalPeriod IntervalPeriod { get; set; }
        public byte IntervalCount { get; set; }
        public IntervalData[] Data { get; set; }
    }

    public class ParameterProfileData
    {
        public ZbProfileStatus Status { get; set; }
        public ZbProfileType ProfileType { get; set; }
        public ZbParameterCode ParameterCode { get; set; }
        public DateTime EndTime { get; set; }
        public ZbProfileIntervalPeriod IntervalPeriod { get; set; }
        public sbyte Scaling { get; set; }
        public ZbIntegerDataType EncodingType { get; set; }
        public ushort IntervalCount { get; set; }
        public IntervalData[] Data { get; set; }
    }

    /// <summary>
    /// ParameterProfileConfiguration.Pack writes ParameterCount codes taken from the front of
    /// ParameterCodes, so the array needs at least that many entries; Unpack sizes ParameterCodes
    /// to exactly ParameterCount.
    /// </summary>
    public class ProfileTypeDefinition
    {
        public ZbProfileType ProfileType { get; set; }
        public ZbProfileIntervalPeriod IntervalPeriod { get; set; }
        public byte ParameterCount { get; set; }
        public ZbParameterCode[] ParameterCodes { get; set; }
    }

    public class RegisterSnapshotInfo
    {
        public ZbRegisterSnapshotType SnapshotType { get; set; }
        public byte SnapshotCount { get; set; }
        public uint[] SnapshotIds { get; set; }
    }

    public class ElectricalEnergyRegister
    {
        public sbyte ScalingFactor { get; set; }
        public ulong ActiveEnergy { get; set; }
        public ulong ReactiveEnergy { get; set; }
    }

    public class HeatGasEnergyRegister
    {
        public sbyte EnergyScalingFactor { get; set; }
        public ulong ActiveEnergy { get; set; }
        public sbyte VolumeScalingFactor { get; set; }
        public ulong Volume { get; set; }
    }

    public class RateRegister
    {
        public int RegisterCount { get; set; }
        public ulong[] Values { get; set; }
    }

    public class RateRegisterSnapshots
    {
        public ZbChargingSchemeType ChargingScheme { get; set; }
        public sbyte ScalingFactor { get; set; }
        public RateRegister[] Registers { get; set; }
    }

    public class MaximumDemand
    {
        public DateTime Time { get; set; }
        public sbyte ScalingFactor { get; set; }
        public uint Value { get; set; }
    }

    public class GasParameter
    {
        public byte CalorificValueTrailingDigit { get; set; }
        public uint CalorificValue { get; set; }
        public ZbCalorificValueUnit CalorificValueUnit { get; set; }
        public byte ConversionFactorTrailingDigit { get; set; }
        public uint ConversionFactor { get; set; }
    }

    public class PrepaymentInformation
    {
        public ZbCurrencyCode CurrencyCode { get; set; }
        public byte AccountTrailingDigit { get; set; }
        public int AccountBalance { get; set; }
        public ulong TotalVendAdded { get; set; }
        public uint CostOfConsumptionSinceLastBilling { get; set; }
        public uint StandingChargeSinceLastBilling { get; set; }
        public uint OutstandingDebt { get; set; }
    }

    public class DebtAccountInformation
    {
        public uint AccumulatedDebt { get; set; }
        public uint Debt1 { get; set; }
        public uint Debt2 { get; set; }
        public uint Debt3 { get; set; }
    }

    public class SnapshotTariffInformation
    {
        public ZbTariffType TariffType { get; set; }
        public uint TariffId { get; set; }
        public string TariffLabel { get; set; }
        public ZbMeterMode MeterMode { get; set; }
    }

    public class CumulativeEnergyRegisterInformation
    {
        public ZbElementIdentifier ElementIdentifier { get; set; }
        public ZbEnergyIdentifier EnergyIdentifier { get; set; }    
        public sbyte EnergyScalingFactor { get; set; }
        public ulong RegisterValue { get; set; }
    }

    public class RateRegisterSnapshotsInformation
    {
        public ZbChargingSchemeType ChargingScheme { get; set; }
        public ZbElementIdentifier ElementIdentifier { get; set; }
        public ZbEnergyIdentifier EnergyIdentifier { get; set; }    
        public sbyte ScalingFactor { get; set; }
        public RateRegister[] Registers { get; set; }
    }

    public class CumulativeActiveImportRegisterInfo
    {
        public sbyte EnergyScalingFactor { get; set; }
        public ulong SummationDeliveredEnergy { get; set; }
    }

    public class MeasurementUnitInfo
    {
        public ZbMeasurementUnitType MeasurementUnitType { get; set; }
        public sbyte EnergyScalingFactor { get; set; }
        public ulong RegisterValue { get; set; }
        public string MeasurementUnitSerialNo { get; set; }
    }

    public class ExportCreditInformation
    {
        public ulong TotalCreditAddedduetoExport { get; set; }
        public uint AmountCreditedduetoExport { get; set; }
    }
    
    /// <summary>
    /// The List properties let a snapshot hold several entries of those kinds, while every other
    /// register group is a single object.
    /// </summary>
    public class RegisterSnapshot
    {
        public ZbRegisterSnapshotStatus Status { get; set; }
        public uint SnapshotId { get; set; }
        public ZbRegisterSnapshotType SnapshotType { get; set; }
        public byte EncodingType { get; set; }
        public DateTime SnapshotTime { get; set; }
        public DateTime LastBillingTime { get; set; }
        public ZbRegisterSnapshotCause Cause { get; set; }
        public string SiteId { get; set; }
        public uint SupplierId { get; set; }
        public string MeterNo { get; set; }
        public string ProgramName { get; set; }
        public ZbCommodityType CommodityType { get; set; }
        public ZbMeterType MeterType { get; set; }
        public SnapshotTariffInformation CurrentTariffInfo { get; set; }
        public ElectricalEnergyRegister ImportRegisterElectricity { get; set; }
        public ElectricalEnergyRegister ExportRegisterElectricity { get; set; }
        public HeatGasEnergyRegister HeatGasRegister { get; set; }
        public RateRegisterSnapshots ImportRateRegisters { get; set; }
        public RateRegisterSnapshots ExportRateRegisters { get; set; }
        public MaximumDemand ImportMaximumDemand { get; set; }
        public MaximumDemand ExportMaximumDemand { get; set; }
        public GasParameter GasParameter { get; set; }
        public PrepaymentInformation PrepayInformation { get; set; }
        public RateRegisterSnapshots ImportAdvancedRateRegisters { get; set; }
        public RateRegisterSnapshots ExportAdvancedRateRegisters { get; set; }
        public SnapshotTariffInformation NewTariffInfo { get; set; }
        public DebtAccountInformation DebtAccount { get; set; }
        public List<CumulativeEnergyRegisterInformation> CumulativeEnergyRegister { get; set; }
        public List<RateRegisterSnapshotsInformation> RateRegistersTariff { get; set; }
        public List<RateRegisterSnapshotsInformation> RateRegisterAdvancesTariff { get; set; }
        public MeasurementUnitInfo MeasurementDevice { get; set; }
        public List<RateRegisterSnapshotsInformation> TierRegisters { get; set; }
        public List<RateRegisterSnapshotsInformation> TierRegisterAdvances { get; set; }
        public ExportCreditInformation ExportCredit { get; set; }
    }

    /// <summary>
    /// Filled from the import and export electricity sections of UnpackResponse, where one
    /// EnergyScalingFactor byte is read ahead of all four summations.
    /// </summary>
    public class ElectricityCummulativeRegister
    {
        public sbyte EnergyScalingFactor { get; set; }
        public ulong MidnightSummationDeliveredActive { get; set; }
        public ulong MidnightSummationDeliveredReactive { get; set; }
        public ulong CurrentSummationDeliveredActive { get; set; }
        public ulong CurrentSummationDeliveredReactive { get; set; }
    }

    public class GasCummulativeEnergyRegisters
    {
        public sbyte EnergyScalingFactor { get; set; }
        public ulong MidnightSummationDeliveredEnergy { get; set; }
        public ulong CurrentSummationDeliveredEnergy { get; set; }
    }

    public class GasCummulativeVolumeRegisters
    {
        public sbyte VolumeScalingFactor { get; set; }
        public ulong MidnightSummationDeliveredVolume { get; set; }
        public ulong CurrentSummationDeliveredVolume { get; set; }
    }

    /// <summary>
    /// Balances are signed and debts unsigned, matching the Int32 and UInt32 reads in
    /// UnpackResponse.
    /// </summary>
    public class AccountRegister
    {
        public ushort CurrencyCode { get; set; }
        public byte AccountTrailingDigit { get; set; }
        public int MidnightAccountBalance { get; set; }
        public uint MidnightOutstandingDebt { get; set; }
        public int CurrentAccountBalance { get; set; }
        public uint CurrentOutstandingDebt { get; set; }
    }

    public class ElectricityActiveEnergyCumulativeRegisters
    {
        public sbyte EnergyScalingFactor { get; set; }
        public ulong CurrentSummationDelivered { get; set; }
        public ulong CurrentSummationReceived { get; set; }
    }

    /// <summary>
    /// One entry of the repeatable cumulative section; UnpackResponse appends any number of these
    /// to RegisterReadDetails.CumulativeRegisters in buffer order.
    /// </summary>
    public class CumulativeRegisters
    {
        public ZbElementIdentifier ElementIdentifier { get; set; }
        public ZbEnergyIdentifier EnergyIdentifier { get; set; }
        public sbyte EnergyScalingFactor { get; set; }
        public ulong MidnightValue { get; set; }
        public ulong CurrentValue { get; set; }
    }

    /// <summary>
    /// Each section property stays null unless its section type appeared in the response, and all
    /// of them stay null when Status is not Success.
    /// </summary>
    public class RegisterReadDetails
    {
        public ZbRegisterSnapshotStatus Status { get; set; }
        public DateTime ResponseTime { get; set; }
        public byte RegisterDataEncodingType { get; set; }
        public ElectricityCummulativeRegister ImportElectricityCummulativeRegister { get; set; }
        public ElectricityCummulativeRegister ExportElectricityCummulativeRegister { get; set; }
        public GasCummulativeEnergyRegisters GasCummulativeEnergyRegisters { get; set; }
        public GasCummulativeVolumeRegisters GasCummulativeVolumeRegisters { get; set; }
        public AccountRegister AccountRegister { get; set; }
        public ElectricityActiveEnergyCumulativeRegisters ElectricityActiveEnergyCumulativeRegisters { get; set; }
        public List<CumulativeRegisters> CumulativeRegisters { get; set; }
    }

    public class ModuleDiagnosticData
    {
        public DateTime DeviceTime { get; set; }
        public string MacAddress { get; set; }
        public string FirmwareName { get; set; }
        public uint FirmwareVersion { get; set; }
        public ushort NodeId { get; set; }
        public ushort ParentNodeId { get; set; }
        public string ModuleSerialNo { get; set; }
        public uint TransmitCount { get; set; }
        public uint TransmitFailCount { get; set; }
        public DateTime NetworkJoinTimeStamp { get; set; }
        public sbyte RSSI { get; set; }
        public byte LQI { get; set; }

        /// <summary>
        /// Reads the diagnostic fields in one fixed order with no section tags or optional parts,
        /// so every field must be present in the buffer; returns the bytes consumed from offset.
        /// </summary>
        public static int Unpack(byte[] buffer, int offset, out ModuleDiagnosticData moduleData)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
                throw new ArgumentException("Null or Invalid input Argument : " + "buffer");

            int startOffset = offset;
            moduleData = new ModuleDiagnosticData();

            moduleData.DeviceTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            // Strings are read by ZsepUtils.ReadShortString, which advances offset past the whole
            // string, so the numeric fields that follow begin right after it.
            moduleData.MacAddress = ZsepUtils.ReadShortString(buffer, ref offset);
            moduleData.FirmwareName = ZsepUtils.ReadShortString(buffer, ref offset);
            moduleData.FirmwareVersion = BufferUtils.ReadUInt32(buffer, ref offset);
            moduleData.NodeId = BufferUtils.ReadUInt16(buffer, ref offset);
            moduleData.ParentNodeId = BufferUtils.ReadUInt16(buffer, ref offset);
            moduleData.ModuleSerialNo = ZsepUtils.ReadShortString(buffer, ref offset);
            moduleData.TransmitCount = BufferUtils.ReadUInt32(buffer, ref offset);
            moduleData.TransmitFailCount = BufferUtils.ReadUInt32(buffer, ref offset);
            moduleData.NetworkJoinTimeStamp = ZsepUtils.ReadUtcTime(buffer, ref offset);
            // RSSI is reinterpreted as signed, so a raw 0xC4 (196) becomes -60, while LQI stays an
            // unsigned byte.
            moduleData.RSSI = (sbyte)buffer[offset++];
            moduleData.LQI = buffer[offset++];

            // startOffset was captured before the first read, so this is the consumed byte count.
            return offset - startOffset;
        }
    }

    public class OverrideTariffSchedule
    {
        public DateTime ScheduleActivationStartTime { get; set; }
        public DateTime ScheduleActivationEndTime { get; set; }
        public ushort Duration { get; set; }
        public Boolean Switch1Selection { get; set; }
        public Boolean Switch2Selection { get; set; }
        public DayScheduleEntry[] DayScheduleEntries { get; set; }

        /// <summary>
        /// Writes start time, end time, a switch-selection byte, an entry-count byte, then for each
        /// entry a minute-of-day UInt16 and a packed tier byte; returns the bytes written.
        /// </summary>
        public static int Pack(byte[] buffer, int offset, OverrideTariffSchedule OverrideTariff)
        {
            int startOffset = offset;

            // All checks run before the first write, so a null schedule or a null or empty
            // DayScheduleEntries array throws and leaves buffer untouched.
            if (!ZsepUtils.IsValidArray(buffer, offset))
                throw new ArgumentException("Null or Invalid input Argument : " + "buffer");

            if (OverrideTariff == null)
                throw new ArgumentNullException("aInformation");

            if ((OverrideTariff == null) || (OverrideTariff.DayScheduleEntries == null) || (OverrideTariff.DayScheduleEntries.Length == 0))
                throw new ArgumentException("Invalid input Argument : " + "OverrideSheduleTariff");

            byte temp = 0;
            ZsepUtils.WriteUtcTime(buffer, ref offset, OverrideTariff.ScheduleActivationStartTime);
            ZsepUtils.WriteUtcTime(buffer, ref offset, OverrideTariff.ScheduleActivationEndTime); 
            // Bit 0 marks switch 1 as selected and bit 1 switch 2, so both selected gives 0x03.
            byte switchFlags = 0x00;
            if (OverrideTariff.Switch1Selection)
                switchFlags |= 0x01;
            if (OverrideTariff.Switch2Selection)
                switchFlags |= 0x02;            
            buffer[offset++] = switchFlags;

            // The entry count is cast to one byte, so it must be 255 or less to be read back
            // correctly; 256 entries would be written as 0.
            buffer[offset++] = (byte)OverrideTariff.DayScheduleEntries.Length;
            for (int i = 0; i < OverrideTariff.DayScheduleEntries.Length; ++i)
            {
                // Start time is encoded as minutes since midnight, for example 07:30 gives 7*60+30
                // = 450.
                var time = OverrideTariff.DayScheduleEntries[i].StartTime.Hour * 60 + OverrideTariff.DayScheduleEntries[i].StartTime.Minute;
                BufferUtils.WriteUInt16(buffer, ref offset, (ushort)time);
                temp = 0;

                // An entry's aux-switch bit is set only when that switch is also selected for the
                // whole schedule, so entry flags for an unselected switch are dropped.
                if (OverrideTariff.Switch2Selection  && OverrideTariff.DayScheduleEntries[i].EnableAuxSwitch2)
                    temp |= 0x02;
                if (OverrideTariff.Switch1Selection && OverrideTariff.DayScheduleEntries[i].EnableAuxSwitch1)
                    temp |= 0x01;

                // The two switch bits move to the top of the byte and the import tier fills the
                // low six bits: both switches and tier 5 give 0x03<<6 = 0xC0, then 0xC5. Tiers
                // must stay within 0 to 63, or they overlap the switch bits and Unpack reads them
                // back differently.
                temp <<= 6;
                temp |= OverrideTariff.DayScheduleEntries[i].ActiveTierImport;
                buffer[offset++] = temp;
            }
            return offset - startOffset;
        }

        /// <summary>
        /// Reads the layout Pack writes and returns the bytes consumed from offset.
        /// </summary>
        public static int Unpack(byte[] buffer, int offset, out OverrideTariffSchedule OverrideTariff)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
                throw new ArgumentException("Null or Invalid input Argument : " + "buffer");

            OverrideTariff = new OverrideTariffSchedule();
            int curOffset = offset;

            OverrideTariff.ScheduleActivationStartTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            OverrideTariff.ScheduleActivationEndTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            // The schedule-level switch byte is decoded first because the per-entry switch flags
            // below depend on it.
            byte temp = buffer[offset++];
            OverrideTariff.Switch1Selection = (temp & 0x01) == 0x01 ? true : false;
            OverrideTariff.Switch2Selection = (temp & 0x02) == 0x02 ? true : false;
            // A count of zero is accepted here and yields an empty entry array, even though Pack
            // rejects an empty schedule.
            byte dayCount = buffer[offset++];
            OverrideTariff.DayScheduleEntries = new DayScheduleEntry[dayCount];
            int hour = 0, minute = 0;
            byte entriesData;

            for (int i = 0; i < OverrideTariff.DayScheduleEntries.Length; ++i)
            {
                OverrideTariff.DayScheduleEntries[i] = new DayScheduleEntry();
                OverrideTariff.DayScheduleEntries[i].StartTime = new TimeInfo();

                ushort aux = BufferUtils.ReadUInt16(buffer, ref offset);
                // DivRem splits minutes since midnight back into hour and minute, for example 450
                // gives hour 7 and minute 30.
                hour = Math.DivRem(aux, 60, out minute);
                OverrideTariff.DayScheduleEntries[i].StartTime.Hour = (byte)hour;
                OverrideTariff.DayScheduleEntries[i].StartTime.Minute = (byte)minute;

                entriesData = buffer[offset++];
                // The low six bits are the import tier; after shifting right by six only the two
                // switch bits remain, so 0xC5 gives tier 5 and switch bits 0x03.
                OverrideTariff.DayScheduleEntries[i].ActiveTierImport = (byte)(entriesData & 0x3F);
                entriesData >>= 6;

                // As in Pack, an entry switch flag is set only when the matching schedule-level
                // selection is set; otherwise it keeps its default of false.
                if (OverrideTariff.Switch1Selection && (entriesData & 0x01) == 0x01)
                    OverrideTariff.DayScheduleEntries[i].EnableAuxSwitch1 = true;
                if (OverrideTariff.Switch2Selection && (entriesData & 0x02) == 0x02)
                    OverrideTariff.DayScheduleEntries[i].EnableAuxSwitch2 = true;
            }
            return offset - curOffset;
        }
    }

    public class ParameterProfileConfiguration
    {
        public ProfileTypeDefinition[] ProfileTypes { get; set; }

        /// <summary>
        /// Writes a profile-type count byte, then for each type its type, interval-period and
        /// parameter-count bytes followed by ParameterCount UInt16 parameter codes; returns the
        /// bytes written.
        /// </summary>
        public static int Pack(byte[] buffer, int offset, ParameterProfileConfiguration profileConfig)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
                throw new ArgumentException("Null or Invalid input Argument : " + "buffer");

            if (profileConfig == null)
                throw new ArgumentNullException("aInformation");

            if (profileConfig == null || profileConfig.ProfileTypes == null || profileConfig.ProfileTypes.Length == 0)
                throw new ArgumentException("Invalid input Argument : " + "profileConfig");

            // Null entries are rejected before anything is written, so a failure here leaves
            // buffer unchanged.
            for (int i = 0; i < profileConfig.ProfileTypes.Length; ++i)
            {
                if (profileConfig.ProfileTypes[i] == null)
                    throw new ArgumentException("Invalid input Argument : " + "profileConfig");
            }

            int startOffset = offset;
            // The count is a single byte, so more than 255 profile types cannot be read back
            // correctly.
            buffer[offset++] = (byte)profileConfig.ProfileTypes.Length;

            for (int i = 0; i < profileConfig.ProfileTypes.Length; ++i)
            {
                buffer[offset++] = (byte)profileConfig.ProfileTypes[i].ProfileType;
                buffer[offset++] = (byte)profileConfig.ProfileTypes[i].IntervalPeriod;
                // ParameterCount, not ParameterCodes.Length, supplies both the written count and
                // the loop bound, so ParameterCodes must hold at least that many codes.
                buffer[offset++] = (byte)profileConfig.ProfileTypes[i].ParameterCount;

                for (int j = 0; j < profileConfig.ProfileTypes[i].ParameterCount; ++j)
                {
                    BufferUtils.WriteUInt16(buffer, ref offset, (ushort)profileConfig.ProfileTypes[i].ParameterCodes[j]);
                }
            }
            return offset - startOffset;
        }

        /// <summary>
        /// Reads the layout Pack writes and returns the bytes consumed from offset.
        /// </summary>
        public static int Unpack(byte[] buffer, int offset, out ParameterProfileConfiguration profileConfig)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
                throw new ArgumentException("Null or Invalid input Argument : " + "buffer");

            int startOffset = offset;
            profileConfig = new ParameterProfileConfiguration();
            // The leading count byte sizes the array directly, so a zero count gives an empty
            // array with one byte consumed.
            profileConfig.ProfileTypes = new ProfileTypeDefinition[buffer[offset++]];

            for (int i = 0; i < profileConfig.ProfileTypes.Length; ++i)
            {
                var profileTypeDef = new ProfileTypeDefinition();
                profileTypeDef.ProfileType = (ZbProfileType)buffer[offset++];
                profileTypeDef.IntervalPeriod = (ZbProfileIntervalPeriod)buffer[offset++];
                profileTypeDef.ParameterCount = buffer[offset++];
                // The codes array is sized from the count byte just read, so after Unpack
                // ParameterCount and ParameterCodes.Length always agree.
                profileTypeDef.ParameterCodes = new ZbParameterCode[profileTypeDef.ParameterCount];

                for (int j = 0; j < profileTypeDef.ParameterCount; ++j)
                {
                    profileTypeDef.ParameterCodes[j] = (ZbParameterCode)BufferUtils.ReadUInt16(buffer, ref offset);
                }
                profileConfig.ProfileTypes[i] = profileTypeDef;
            }
            return offset - startOffset;
        }
    }
}
