/*
 * Carries one instantaneous reading as plain settable properties filled by InterpretInstantaneous.
 * That method matches each register's OBIS code to one property, then sets CTRatio, VTRatio,
 * MeterType and MeterWireTypeDescription after all registers are read. Nothing here checks or
 * converts values, so whatever the reader assigns is kept unchanged.
 */
using System;

namespace SEMDLMSReading
{
    /// <summary>
    /// One instantaneous reading: meter identity, energies (double, in Wh/varh/VAh as read) and
    /// the measured values (float, scaled to their units). Values the meter did not send stay 0
    /// and texts stay empty.
    /// </summary>
    public class OnlineInstData
    {
        /// <summary>
        /// Left at DateTime.MinValue when the clock register carried no date time value, since the
        /// reader assigns it only when one is present.
        /// </summary>
        public DateTime MeterDateTime { get; set; }

        /// <summary>
        /// The meter type code the caller passes (0 is three-phase three-wire).
        /// </summary>
        public uint MeterType { get; set; }
        /// <summary>
        /// These texts come from GetTextValue in the reader. The logical device name also decides
        /// the wiring prefix through its characters at indexes 3 to 5.
        /// </summary>
        public string MeterSerialNumber { get; set; }
        public string LogicalDeviceName { get; set; }
        public string ManufactureName { get; set; }
        public string ManufactureYear { get; set; }
        public string FirmwareName { get; set; }
        public string FirmwarVersion { get; set; }
        /// <summary>
        /// Built by GetMeterWireTypeString from MeterType, PrimaryVoltage and LogicalDeviceName,
        /// for example "LT(3p4W)". It is a stored copy and is not recomputed if those properties
        /// change later.
        /// </summary>
        public string MeterWireTypeDescription { get; set; }

        /// <summary>
        /// Double keeps accumulated counts that would lose digits in a float's roughly seven
        /// significant digits.
        /// </summary>
        public double ActiveImportTotalEnergy { get; set; }
        public double ActiveExportTotalEnergy { get; set; }
        public double ActiveImportFundaEnergy { get; set; }
        public double ActiveExportFundaEnergy { get; set; }
        public double ReactiveImportEnergy { get; set; }
        public double ReactiveExportEnergy { get; set; }
        public double ReactiveInductiveEnergy { get; set; }
        public double ReactiveCapactiveEnergy { get; set; }
        public double ApparentActiveImport { get; set; }
        public double ApparentActiveExport { get; set; }

        /// <summary>
        /// Every measured value is a float cast of the scaled double. It stays 0 both when the
        /// meter omitted it and when the meter truly read 0, and the two cases cannot be told apart
        /// here.
        /// </summary>
        public float SystemActivePowerTotal { get; set; }
        public float SystemReactivePower { get; set; }
        public float SystemApparentPower { get; set; }
        public float SystemPowerFactor { get; set; }
        public float ActivePowerTotalL1 { get; set; }
        public float ActivePowerTotalL2 { get; set; }
        public float ActivePowerTotalL3 { get; set; }
        public float ReactivePowerL1 { get; set; }
        public float ReactivePowerL2 { get; set; }
        public float ReactivePowerL3 { get; set; }
        public float ApparentPowerL1 { get; set; }
        public float ApparentPowerL2 { get; set; }
        public float ApparentPowerL3 { get; set; }
        public float PF1 { get; set; }
        public float PF2 { get; set; }
        public float PF3 { get; set; }
        public float Frequency { get; set; }
        public float L1 { get; set; }
        public float L2 { get; set; }
        public float L3 { get; set; }
        public float V1 { get; set; }
        public float V2 { get; set; }
        public float V3 { get; set; }
        public float V12 { get; set; }
        public float V23 { get; set; }
        public float V31 { get; set; }
        public float L1RMS { get; set; }
        public float L2RMS { get; set; }
        public float L3RMS { get; set; }
        public float L4RMS { get; set; }
        public float V1RMS { get; set; }
        public float V2RMS { get; set; }
        public float V3RMS { get; set; }
        public float V4RMS { get; set; }
        public float V12RMS { get; set; }
        public float V23RMS { get; set; }
        public float V31RMS { get; set; }
        public float PhaseAngleV12 { get; set; }
        public float PhaseAngleV31 { get; set; }
        public float CurrentPhaseAngleL1 { get; set; }
        public float CurrentPhaseAngleL2 { get; set; }
        public float CurrentPhaseAngleL3 { get; set; }
        public float ThdL1 { get; set; }
        public float ThdL2 { get; set; }
        public float ThdL3 { get; set; }
        public float ThdV1 { get; set; }
        public float ThdV2 { get; set; }
        public float ThdV3 { get; set; }
        public float FlickerPstV1 { get; set; }
        public float FlickerPstV2 { get; set; }
        public float FlickerPstV3 { get; set; }
        public float FlickerPltV1 { get; set; }
        public float FlickerPltV2 { get; set; }
        public float FlickerPltV3 { get; set; }
        public float UnderdeviationV1 { get; set; }
        public float UnderdeviationV2 { get; set; }
        public float UnderdeviationV3 { get; set; }
        public float OverdeviationV1 { get; set; }
        public float OverdeviationV2 { get; set; }
        public float OverdeviationV3 { get; set; }
        public float MainSignallingVoltageV1 { get; set; }
        public float MainSignallingVoltageV2 { get; set; }
        public float MainSignallingVoltageV3 { get; set; }
        public float PQVoltageUnbalance { get; set; }
        /// <summary>
        /// The reader divides primary by secondary to get the ratios; with a secondary of 0 the
        /// ratios below are not set.
        /// </summary>
        public float PrimaryCurrent { get; set; }
        public float SecondaryCurrent { get; set; }
        public float PrimaryVoltage { get; set; }
        public float SecondaryVoltage { get; set; }
        /// <summary>
        /// 0 means no ratio was derived because no non-zero secondary was read; for example, 100
        /// over 5 gives a CTRatio of 20.
        /// </summary>
        public float CTRatio { get; set; }
        public float VTRatio { get; set; }

        /// <summary>
        /// Strings start empty rather than null, so code that reads LogicalDeviceName or the other
        /// texts before a register sets them gets a length of 0.
        /// </summary>
        public OnlineInstData()
        {
            MeterSerialNumber = string.Empty;
            LogicalDeviceName = string.Empty;
            ManufactureName = string.Empty;
            ManufactureYear = string.Empty;
            FirmwareName = string.Empty;
            FirmwarVersion = string.Empty;
            MeterWireTypeDescription = string.Empty;
        }
    }
}
