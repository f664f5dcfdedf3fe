/*
 * Parses a meter diagnostics payload made of tagged sections laid end to end. Unpack reads a
 * one-byte tag and hands the buffer and the index just past the tag to the matching section
 * parser, then adds the bytes that parser reports. A few short sections are instead decoded
 * inline, with readers that advance the index by reference. Each decoded section is stored in its
 * own property, so sections absent from the buffer stay null, and parsing continues until the
 * index reaches the buffer end.
 */
using System;
using System.Collections.Generic;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{

    /// <summary>
    /// Implements the diagnostics parameters defined in ZigBee specification as of document
    /// 03-503642-36 (ZSE 2.0)
    /// </summary>
    public class MeterDiagnosticData
    {
        /// <summary>
        /// Each property below is null until its tag is seen; if a tag appears twice, the later
        /// section replaces the earlier one.
        /// </summary>
        public DeviceInforamtionSectionType DeviceInformation { get; set; }

        public SupplierTariffInformationSectionType SupplierTariffInformation { get; set; }

        public ElectricalDataSectionType ElectricalData { get; set; }

        public GasDataSectionType GasData { get; set; }

        public PrepaymentInformationSectiontype PrepaymentInformation { get; set; }

        public SupplyStateInformationSectionType SupplyStateInformation { get; set; }

        public ActiveAlarmsSectionType ActivaAlarms { get; set; }

        public CountersSectionType Counters { get; set; }

        public BatteryStatusSection BatteryStatus { get; set; }

        public DebtAccountSection DebtAccount { get; set; }

        public DataDisclosureInfo DataDisclosure { get; set; }

        public TariffInfoMultiElementSectionType TariffInformationME { get; set; }

        public ElectricalDataMultiElementSectionType ElectricalDataME { get; set; }

        public AuxilarySupplyStateSection AuxilarySupplyState { get; set; }

        public HeatDataSectionType HeatData { get; set; }

        public MeasurementUnitDiagInfoSectionType MeasurementUnitDiagInfo { get; set; }
        
        /// <summary>
        /// Only buffer and offset are checked here; each section parser applies its own
        /// ZsepUtils.IsValidArray check to the index it is given.
        /// </summary>
        public static int Unpack(byte[] buffer, int offset, out MeterDiagnosticData meterDiagnosticData)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset");
            }

            // index is a cursor through the buffer: section parsers return a length that is added
            // to it, while inline sections pass it by reference. Both styles must leave it on the
            // next tag byte.
            int index = offset;
            meterDiagnosticData = new MeterDiagnosticData();
            // There is no overall length or section count, so the buffer end is the only stop; an
            // offset at or past the end returns 0 with every section null.
            while (index < buffer.Length)
            {
                // The tag is a raw byte cast to the enum, so a tag value the enum does not define
                // still reaches the switch and falls to default.
                ZbMeteringModuleDiagnosticSectionType sectionTag = (ZbMeteringModuleDiagnosticSectionType)buffer[index++];
                switch (sectionTag)
                {
                    // Example: a tag byte at index 10 moves index to 11; if
                    // UnpackDeviceInformation reports 40 bytes, the next tag is read at 51.
                    case ZbMeteringModuleDiagnosticSectionType.DeviceInformation:
                        var deviceInformationSection = new DeviceInforamtionSectionType();
                        // Parsers that take the index by value return a length; without this
                        // addition index would stay on the section's first byte.
                        index += DeviceInforamtionSectionType.UnpackDeviceInformation(buffer, index, out deviceInformationSection);
                        meterDiagnosticData.DeviceInformation = deviceInformationSection;
                        break;
                    case ZbMeteringModuleDiagnosticSectionType.SupplierTariffInformation:
                        SupplierTariffInformationSectionType supplierTarriffInformationSection = new SupplierTariffInformationSectionType();
                        index += SupplierTariffInformationSectionType.UnpackSupplierTariffInforamtion(buffer, index, out supplierTarriffInformationSection);
                        meterDiagnosticData.SupplierTariffInformation = supplierTarriffInformationSection;
                        break;
                    case ZbMeteringModuleDiagnosticSectionType.ElectricalData:
                        ElectricalDataSectionType electricalDataSection = new ElectricalDataSectionType();
                        index += ElectricalDataSectionType.UnpackElectricalData(buffer, index, out electricalDataSection);
                        meterDiagnosticData.ElectricalData = electricalDataSection;
                        break;
                    case ZbMeteringModuleDiagnosticSectionType.GasData:
                        GasDataSectionType gasDataSection = new GasDataSectionType();
                        index += GasDataSectionType.UnpackGasData(buffer, index, out gasDataSection);
                        meterDiagnosticData.GasData = gasDataSection;
                        break;
                    
                    case ZbMeteringModuleDiagnosticSectionType.PrepaymentInformation:
                        PrepaymentInformationSectiontype prepaymentInformationSection = new PrepaymentInformationSectiontype();
                        index += PrepaymentInformationSectiontype.UnpackPrepaymentInformationData(buffer, index, out prepaymentInformationSection);
                        meterDiagnosticData.PrepaymentInformation = prepaymentInformationSection;
                        break;
                    
                    case ZbMeteringModuleDiagnosticSectionType.SupplyStateInformation:
                        SupplyStateInformationSectionType supplyStateInformationSection = new SupplyStateInformationSectionType();
                        index += SupplyStateInformationSectionType.UnpackSupplyStateInformation(buffer, index, out supplyStateInformationSection);
                        meterDiagnosticData.SupplyStateInformation = supplyStateInformationSection;
                        break;
                    
                    case ZbMeteringModuleDiagnosticSectionType.ActiveAlarms:
                        ActiveAlarmsSectionType activeAlarmsSection = new ActiveAlarmsSectionType();
                        index += ActiveAlarmsSectionType.UnpackActiveAlarmInformation(buffer, index, out activeAlarmsSection);
                        meterDiagnosticData.ActivaAlarms = activeAlarmsSection;
                        break;
                    
                    case ZbMeteringModuleDiagnosticSectionType.Counters:
                        CountersSectionType countersSection = new CountersSectionType();
                        index += CountersSectionType.UnpackCountersInformation(buffer, index, out countersSection);
                        meterDiagnosticData.Counters = countersSection;
                        break;

                    // Battery status is read inline as three 16-bit values in the order
                    // BatteryVoltage, HlcVoltage, RemainingLife; no length is returned, and the
                    // ref index tracks progress.
                    case ZbMeteringModuleDiagnosticSectionType.BatteryStatus:
                        meterDiagnosticData.BatteryStatus = new BatteryStatusSection();
                        meterDiagnosticData.BatteryStatus.BatteryVoltage = BufferUtils.ReadUInt16(buffer, ref index);
                        meterDiagnosticData.BatteryStatus.HlcVoltage = BufferUtils.ReadUInt16(buffer, ref index);
                        meterDiagnosticData.BatteryStatus.RemainingLife = BufferUtils.ReadUInt16(buffer, ref index);
                        break;

                    // Four 32-bit values in a fixed order: accumulated debt, then debts 1 to 3.
                    case ZbMeteringModuleDiagnosticSectionType.DebtAccountInformation:
                        meterDiagnosticData.DebtAccount = new DebtAccountSection();
                        meterDiagnosticData.DebtAccount.AccumulatedDebt = BufferUtils.ReadUInt32(buffer, ref index);
                        meterDiagnosticData.DebtAccount.Debt1 = BufferUtils.ReadUInt32(buffer, ref index);
                        meterDiagnosticData.DebtAccount.Debt2 = BufferUtils.ReadUInt32(buffer, ref index);
                        meterDiagnosticData.DebtAccount.Debt3 = BufferUtils.ReadUInt32(buffer, ref index);
                        break;

                    case ZbMeteringModuleDiagnosticSectionType.DataDisclosureSettings:
                        meterDiagnosticData.DataDisclosure = new DataDisclosureInfo();
                        // One flag byte: bit 0 sets RestrictMeterDisplay and bit 1 sets
                        // RestrictHanInterface, and other bits are ignored, so 0x03 sets both and
                        // 0x02 sets only RestrictHanInterface.
                        byte flags = BufferUtils.ReadUInt8(buffer, ref index);
                        meterDiagnosticData.DataDisclosure.RestrictMeterDisplay = (flags & 0x01) == 0x01;
                        meterDiagnosticData.DataDisclosure.RestrictHanInterface = (flags & 0x02) == 0x02;
                        break;

                    // Multiple-element meters have their own tariff and electrical sections, kept
                    // in TariffInformationME and ElectricalDataME apart from the single-element
                    // properties, so one buffer may fill both.
                    case ZbMeteringModuleDiagnosticSectionType.TariffInformationMultipleElementMeters:
                        TariffInfoMultiElementSectionType tariffInfoMETypeElementSection = new TariffInfoMultiElementSectionType();
                        index += TariffInfoMultiElementSectionType.UnpackTariffInfoMultiElement(buffer, index, out tariffInfoMETypeElementSection);
                        meterDiagnosticData.TariffInformationME = tariffInfoMETypeElementSection;
                        break;

                    case ZbMeteringModuleDiagnosticSectionType.ElectricalDataMultipleElementMeters:
                        ElectricalDataMultiElementSectionType electricalDataMetypeElmnentSection = new ElectricalDataMultiElementSectionType();
                        index += ElectricalDataMultiElementSectionType.UnpackElectricalData(buffer, index, out electricalDataMetypeElmnentSection);
                        meterDiagnosticData.ElectricalDataME = electricalDataMetypeElmnentSection;
                        break;

                    case ZbMeteringModuleDiagnosticSectionType.AuxiliarySupplyStateInformation:
                        meterDiagnosticData.AuxilarySupplyState = new AuxilarySupplyStateSection();
                        // The switch count is a byte, so at most 255 frames follow; zero leaves an
                        // empty list.
                        byte NoOfAuxSupplySwitch = BufferUtils.ReadUInt8(buffer, ref index);
                        meterDiagnosticData.AuxilarySupplyState.NoOfAuxSupplySwitch = NoOfAuxSupplySwitch;
                        meterDiagnosticData.AuxilarySupplyState.lstAuxFrame = new List<AuxilarySupplyStateSection.AuxFrame>();
                        // The loop runs from 1 to the count inclusive, so it reads exactly
                        // NoOfAuxSupplySwitch frames, each as state byte, UTC time, reason byte,
                        // remaining boost duration and boost-count byte.
                        for (int i = 1; i <= meterDiagnosticData.AuxilarySupplyState.NoOfAuxSupplySwitch; i++)
                        {
                            AuxilarySupplyStateSection.AuxFrame objAuxFrame = new AuxilarySupplyStateSection.AuxFrame();
                            objAuxFrame.SupplyState = BufferUtils.ReadUInt8(buffer, ref index);
                            objAuxFrame.UTCtime = ZsepUtils.ReadUtcTime(buffer, ref index);
                            objAuxFrame.SupplyStateChangeReasonCode = BufferUtils.ReadUInt8(buffer, ref index);
                            objAuxFrame.RemainingBoostDuration = BufferUtils.ReadUInt24(buffer, ref index);
                            objAuxFrame.RemainingBoostCount = BufferUtils.ReadUInt8(buffer, ref index);

                            meterDiagnosticData.AuxilarySupplyState.lstAuxFrame.Add(objAuxFrame);
                        }

                        break;

                    case ZbMeteringModuleDiagnosticSectionType.HeatData:
                        HeatDataSectionType heatDataSection = new HeatDataSectionType();
                        index += HeatDataSectionType.UnpackHeatDataSectionType(buffer, index, out heatDataSection);
                        meterDiagnosticData.HeatData = heatDataSection;
                        break;

                    case ZbMeteringModuleDiagnosticSectionType.MeasurementUnitDiagnosticInformation:
                        MeasurementUnitDiagInfoSectionType measurementDiagInfoSection = new MeasurementUnitDiagInfoSectionType();
                        index += MeasurementUnitDiagInfoSectionType.UnpackMeasurementUnitDiagInfoSection(buffer, index, out measurementDiagInfoSection);
                        meterDiagnosticData.MeasurementUnitDiagInfo = measurementDiagInfoSection;
                        break;
                    // An unrecognised tag advances the index by its tag byte alone, and the
                    // following byte is read as the next tag.
                    default:
                        break;
                }

            }

            // The count starts from the original offset, so it includes every tag byte as well as
            // each section body.
            return index - offset;
        }
    }

    /// <summary>
    /// Holds the auxiliary supply-state section: NoOfAuxSupplySwitch is the count byte and
    /// lstAuxFrame holds the frames in the order read; Unpack does not set Frame.
    /// </summary>
    public class AuxilarySupplyStateSection
    {
        public int NoOfAuxSupplySwitch { get; set; }
        public List<AuxFrame> lstAuxFrame { get; set; }
        public AuxFrame Frame { get; set; }

        /// <summary>
        /// One frame per auxiliary switch, filled by Unpack in wire order.
        /// </summary>
        public class AuxFrame
        {
            public int SupplyState { get; set; }

            public DateTime UTCtime { get; set; }

            public byte SupplyStateChangeReasonCode { get; set; }

            public uint RemainingBoostDuration { get; set; }

            public int RemainingBoostCount { get; set; }
        }
    }

}
