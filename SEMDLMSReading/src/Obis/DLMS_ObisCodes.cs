namespace SEMDLMSReading.Obis
{
    /// <summary>
    /// OBIS codes (A.B.C.D.E.F, the text form of DLMS.Utility.ObisToString) the interpretation
    /// recognises. Codes follow IEC 62056-61 and the Indian companion standard the client's OBIS
    /// names use: C is the quantity (1/2 active import/export, 3/4 reactive, 5 and 8 the lagging
    /// and leading quadrants, 9/10 apparent, 13 power factor, 14 frequency, 21/41/61 active power
    /// L1-L3, 23/43/63 reactive, 29/49/69 apparent, 31/51/71 current, 32/52/72 voltage, 33/53/73
    /// power factor, 81 angles, 91/92 neutral current/voltage), D the kind (7 instantaneous, 8
    /// energy, 6 maximum demand, 24 aggregated), E the tariff or the harmonic order (124 THD).
    /// The quantities the standard names no code for use the manufacturer-specific range
    /// (D or E from 128); those codes are guesses, marked "guess" below.
    /// </summary>
    public static class DLMS_ObisCodes
    {
        public const string Clock = "0.0.1.0.0.255";
        public const string BillingDate = "0.0.0.1.2.255";
        public const string BillingDateUnixTime = "0.0.1.2.0.255";
        /// <summary>
        /// Billing cause code, looked up in the master data's billing causes (guess).
        /// </summary>
        public const string BillingCause = "0.0.0.1.128.255";

        // Meter identity
        public const string MeterSerialNumber = "0.0.96.1.0.255";
        public const string ManufactureName = "0.0.96.1.1.255";
        public const string FirmwareName = "0.0.96.1.2.255"; // guess
        public const string ManufactureYear = "0.0.96.1.4.255";
        public const string FirmwarVersion = "1.0.0.2.0.255";
        public const string LogicalDeviceName = "0.0.42.0.0.255";

        // Transformer ratio numerators (primary) and denominators (secondary)
        public const string PrimaryCurrent = "1.0.0.4.2.255";
        public const string PrimaryVoltage = "1.0.0.4.3.255";
        public const string SecondaryCurrent = "1.0.0.4.5.255";
        public const string SecondaryVoltage = "1.0.0.4.6.255";

        // Energies
        public const string ActiveImportTotalEnergy = "1.0.1.8.0.255";
        public const string ActiveExportTotalEnergy = "1.0.2.8.0.255";
        public const string ActiveImportFundaEnergy = "1.0.1.8.128.255"; // guess
        public const string ActiveExportFundaEnergy = "1.0.2.8.128.255"; // guess
        public const string ReactiveImportEnergy = "1.0.3.8.0.255";
        public const string ReactiveExportEnergy = "1.0.4.8.0.255";
        public const string ReactiveInductiveEnergy = "1.0.5.8.0.255";
        public const string ReactiveCapactiveEnergy = "1.0.8.8.0.255";
        public const string ApparentActiveImport = "1.0.9.8.0.255";
        public const string ApparentActiveExport = "1.0.10.8.0.255";

        // Powers and power factors
        public const string SystemActivePowerTotal = "1.0.1.7.0.255";
        public const string SystemReactivePower = "1.0.3.7.0.255";
        public const string SystemApparentPower = "1.0.9.7.0.255";
        public const string SystemPowerFactor = "1.0.13.7.0.255";
        public const string Frequency = "1.0.14.7.0.255";
        public const string ActivePowerTotalL1 = "1.0.21.7.0.255";
        public const string ActivePowerTotalL2 = "1.0.41.7.0.255";
        public const string ActivePowerTotalL3 = "1.0.61.7.0.255";
        public const string ReactivePowerL1 = "1.0.23.7.0.255";
        public const string ReactivePowerL2 = "1.0.43.7.0.255";
        public const string ReactivePowerL3 = "1.0.63.7.0.255";
        public const string ApparentPowerL1 = "1.0.29.7.0.255";
        public const string ApparentPowerL2 = "1.0.49.7.0.255";
        public const string ApparentPowerL3 = "1.0.69.7.0.255";
        public const string PF1 = "1.0.33.7.0.255";
        public const string PF2 = "1.0.53.7.0.255";
        public const string PF3 = "1.0.73.7.0.255";

        // Currents and voltages
        public const string L1 = "1.0.31.7.0.255";
        public const string L2 = "1.0.51.7.0.255";
        public const string L3 = "1.0.71.7.0.255";
        public const string V1 = "1.0.32.7.0.255";
        public const string V2 = "1.0.52.7.0.255";
        public const string V3 = "1.0.72.7.0.255";
        public const string V12 = "1.0.32.7.128.255"; // guess
        public const string V23 = "1.0.52.7.128.255"; // guess
        public const string V31 = "1.0.72.7.128.255"; // guess
        public const string L1RMS = "1.0.31.24.0.255";
        public const string L2RMS = "1.0.51.24.0.255";
        public const string L3RMS = "1.0.71.24.0.255";
        public const string L4RMS = "1.0.91.24.0.255";
        public const string V1RMS = "1.0.32.24.0.255";
        public const string V2RMS = "1.0.52.24.0.255";
        public const string V3RMS = "1.0.72.24.0.255";
        public const string V4RMS = "1.0.92.24.0.255";
        public const string V12RMS = "1.0.32.24.128.255"; // guess
        public const string V23RMS = "1.0.52.24.128.255"; // guess
        public const string V31RMS = "1.0.72.24.128.255"; // guess

        // Angles: 81.7.10 is U(L2) to U(L1), 81.7.20 U(L3) to U(L1), 81.7.40/51/62 I(Ln) to U(Ln)
        public const string PhaseAngleV12 = "1.0.81.7.10.255";
        public const string PhaseAngleV31 = "1.0.81.7.20.255";
        public const string CurrentPhaseAngleL1 = "1.0.81.7.40.255";
        public const string CurrentPhaseAngleL2 = "1.0.81.7.51.255";
        public const string CurrentPhaseAngleL3 = "1.0.81.7.62.255";

        // Power quality
        public const string ThdL1 = "1.0.31.7.124.255";
        public const string ThdL2 = "1.0.51.7.124.255";
        public const string ThdL3 = "1.0.71.7.124.255";
        public const string ThdV1 = "1.0.32.7.124.255";
        public const string ThdV2 = "1.0.52.7.124.255";
        public const string ThdV3 = "1.0.72.7.124.255";
        public const string FlickerPstV1 = "1.0.32.128.0.255"; // guess
        public const string FlickerPstV2 = "1.0.52.128.0.255"; // guess
        public const string FlickerPstV3 = "1.0.72.128.0.255"; // guess
        public const string FlickerPltV1 = "1.0.32.129.0.255"; // guess
        public const string FlickerPltV2 = "1.0.52.129.0.255"; // guess
        public const string FlickerPltV3 = "1.0.72.129.0.255"; // guess
        public const string UnderdeviationV1 = "1.0.32.130.0.255"; // guess
        public const string UnderdeviationV2 = "1.0.52.130.0.255"; // guess
        public const string UnderdeviationV3 = "1.0.72.130.0.255"; // guess
        public const string OverdeviationV1 = "1.0.32.131.0.255"; // guess
        public const string OverdeviationV2 = "1.0.52.131.0.255"; // guess
        public const string OverdeviationV3 = "1.0.72.131.0.255"; // guess
        public const string MainSignallingVoltageV1 = "1.0.32.132.0.255"; // guess
        public const string MainSignallingVoltageV2 = "1.0.52.132.0.255"; // guess
        public const string MainSignallingVoltageV3 = "1.0.72.132.0.255"; // guess
        public const string PQVoltageUnbalance = "1.0.12.133.0.255"; // guess

        /// <summary>
        /// Value group C of the phase quantities of harmonics registers (1.0.C.D.order.255),
        /// the keys of the master data's phase descriptions.
        /// </summary>
        public const byte CurrentL1 = 31, CurrentL2 = 51, CurrentL3 = 71;
        public const byte VoltageL1 = 32, VoltageL2 = 52, VoltageL3 = 72;

        /// <summary>
        /// Value group D of energy and maximum demand registers.
        /// </summary>
        public const byte EnergyIntegral = 8, MaximumDemand = 6;

        /// <summary>
        /// 0.0.96.10.x.255: load profile status registers; 0.0.96.11.x.255: event codes.
        /// </summary>
        public const byte ServiceEntries = 96, ProfileStatus = 10, EventCode = 11;

        /// <summary>
        /// Highest value group E that is a harmonic order (IEC 62056-61: 1 to 120).
        /// </summary>
        public const byte HighestHarmonicOrder = 120;
    }
}
