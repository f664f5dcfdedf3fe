namespace ESL.ModbusDriver
{
    /// <summary>
    /// The driver's enumerations. Where a value reaches the meter it is the index the register map
    /// (MBS_c_RegisterMap) gives it; the order is the driver's own choice (a guess: the meter's real
    /// numbering is not in the repository).
    /// </summary>
    public class MBS_o_GlobalDeclaration
    {
        /// <summary>What GetInstantaneousParameterInfo and GetMaximaMinimaParameterInfo read.</summary>
        public enum InstParamType
        {
            InstParams,
            VoltageInst,
            CurrentInst,
            PhaseAngleInst,
            PowerFacterInst,
            THDInst,
            Temperature,
            MeterRealTime,
            PowerState,
            PhaseLibratyInst
        }

        /// <summary>Instantaneous voltages: line to line (LLL_n) and line to neutral (L_n, L_3 the mean).</summary>
        public enum Voltage
        {
            LLL_0, LLL_1, LLL_2,
            L_0, L_1, L_2, L_3
        }

        /// <summary>Phase currents (A1..A3), their angles (IA0..IA2), the neutral current (IAn), and the voltage angles (V1..V3).</summary>
        public enum Current
        {
            A1, A2, A3,
            IA0, IA1, IA2, IAn,
            V1, V2, V3
        }

        /// <summary>Angles between the line-to-line voltages.</summary>
        public enum PhaseAngle
        {
            LL_0, LL_1, LL_2
        }

        /// <summary>Power factors (PF_n, PFt total), active (P_n), reactive (Q_n) and apparent (AP_n) powers; index 3 is the total.</summary>
        public enum PowerFactor
        {
            PF_0, PF_1, PF_2, PFt,
            P_0, P_1, P_2, P_3,
            Q_0, Q_1, Q_2, Q_3,
            AP_0, AP_1, AP_2, AP_3
        }

        /// <summary>Total harmonic distortion of voltage, current and power per phase.</summary>
        public enum THD
        {
            VTHD_0, VTHD_1, VTHD_2,
            ITHD_0, ITHD_1, ITHD_2,
            PTHD_0, PTHD_1, PTHD_2
        }

        public enum MaxMinVolt
        {
            MBS_Max_VoltageAtL1, MBS_Max_VoltageAtL2, MBS_Max_VoltageAtL3,
            MBS_Min_VoltageAtL1, MBS_Min_VoltageAtL2, MBS_Min_VoltageAtL3
        }

        public enum MaxMinCur
        {
            MBS_Max_CurrentAtL1, MBS_Max_CurrentAtL2, MBS_Max_CurrentAtL3,
            MBS_Min_CurrentAtL1, MBS_Min_CurrentAtL2, MBS_Min_CurrentAtL3
        }

        public enum MaxMinPowerParameters
        {
            MBS_Max_ActivePowerOfL1, MBS_Max_ActivePowerOfL2, MBS_Max_ActivePowerOfL3,
            MBS_Min_ActivePowerOfL1, MBS_Min_ActivePowerOfL2, MBS_Min_ActivePowerOfL3,
            MBS_Max_ReactivePowerOfL1L2, MBS_Max_ReactivePowerOfL2L3, MBS_Max_ReactivePowerOfL3L1,
            MBS_Min_ReactivePowerOfL1L2, MBS_Min_ReactivePowerOfL2L3, MBS_Min_ReactivePowerOfL3L1,
            MBS_Max_ApparentPowerOfL1, MBS_Max_ApparentPowerOfL2, MBS_Max_ApparentPowerOfL3,
            MBS_Min_ApparentPowerOfL1, MBS_Min_ApparentPowerOfL2, MBS_Min_ApparentPowerOfL3
        }

        public enum MaxMinPowFactor
        {
            MBS_Min_LagPowerFactorAtL1, MBS_Min_LagPowerFactorAtL2, MBS_Min_LagPowerFactorAtL3,
            MBS_Min_LeadPowerFactorAtL1, MBS_Min_LeadPowerFactorAtL2, MBS_Min_LeadPowerFactorAtL3
        }

        public enum MaxMinFrequency
        {
            MBS_Max_Freqency, MBS_Min_Freqency
        }

        /// <summary>
        /// Which energy registers GetEnergyInfo reads. The first seven are the modes the reading
        /// frame offers; the rest name the register groups inside them.
        /// </summary>
        public enum EnergyMode
        {
            Main,
            MaximumDemand,
            CMD,
            EnergyHistories,
            MDHistories,
            CMDHistories,
            MidNightSnapshot,
            Cumulative,
            History1,
            History1_cpq1,
            History1_cpq2,
            HistoryMonthly,
            HistoryCumulativeDemand,
            HistoryUniversalDemand,
            InstantaneousEnergy,
            InstantaneousCumulativeDemand,
            InstantaneousUniversalDemand,
            MDI_sub_interval,
            SnapShot_Multiple,
            eActiveImportEnergy,
            eActiveExportEnergy,
            eReactiveEnergy,
            eActiveImportDemand,
            eActiveExportDemand,
            eReactiveImportDemand,
            eReactiveExportDemand
        }

        /// <summary>Energy and demand kinds of an energy register; RecordingPeriod asks for every kind of the period.</summary>
        public enum EnergyType
        {
            ActiveAbsoluteEnergy,
            ActivePositiveEnergy,
            ActiveNegativeEnergy,
            ReactiveAbsoluteEnergy,
            ReactivePositiveEnergy,
            ReactiveNegativeEnergy,
            ApparentAbsoluteEnergy,
            ApparentPositiveEnergy,
            ActiveAbsoluteDemand,
            ActivePositiveDemand,
            ActiveNegativeDemand,
            ReactiveAbsoluteDemand,
            ReactivePositiveDemand,
            ReactiveNegativeDemand,
            ApparentAbsoluteDemand,
            ApparentPositiveDemand,
            RecordingPeriod
        }

        /// <summary>
        /// Load survey (data logging) channels. The first 32 are the channels the meter logs, in
        /// the bit order of the load survey parameter bitmask (ELT_Cfg_o_LoadSurvey.LSEnergyBitMask);
        /// the rest are the names of logged quantities the driver reports.
        /// </summary>
        public enum DataLoggingParams
        {
            ActiveTotalImport,
            ActiveTotalExport,
            ActiveImportFundamental,
            ActiveExportFundamental,
            AbsoluteActiveEnergyTotal,
            AbsoluteApparentEnergy,
            AbsoluteReactiveLaggingEnergy,
            AbsoluteReactiveLeadingEnergy,
            ReactiveImportWhileActiveImport,
            ReactiveImportWhileActiveExport,
            ReactiveExportWhileActiveImport,
            ReactiveExportWhileActiveExport,
            ReactiveImport,
            ReactiveExport,
            ApparentImport,
            ApparentExport,
            VoltageRPhase,
            VoltageYPhase,
            VoltageBPhase,
            AverageVoltage,
            CurrentRPhase,
            CurrentYPhase,
            CurrentBPhase,
            AverageCurrent,
            PowerFactorRPhase,
            PowerFactorYPhase,
            PowerFactorBPhase,
            Frequency,
            Couter1,
            Couter2,
            ActImports,
            ActExports,
            ActNets,
            ActTotals,
            ActTotalNets,
            ReactImports,
            ReactExports,
            ReactNets,
            ReactTotals,
            ReactTotal2s,
            ReactTotal3s,
            ReactTotal4s,
            ApparentImports,
            ApparentExports,
            ApparentNets,
            ApparentTotals,
            Volts,
            MeanVolts,
            Voltage_CT_s,
            MinVoltages,
            Amps,
            MeanAmps,
            Current_CT_s,
            MaxCurrents,
            PfMeanTotal_s,
            FundamentalFreqs,
            VoltageTHD__s,
            CurrentTHD__s
        }

        /// <summary>Recent on/off counts, or one of the stored histories.</summary>
        public enum OnOffMode
        {
            Recent,
            History
        }

        /// <summary>
        /// Meter conditions: bit n of the event status registers is event n (a guess; the meter's
        /// real event list is not in the repository).
        /// </summary>
        public enum Events
        {
            VoltageMissingL1,
            VoltageMissingL2,
            VoltageMissingL3,
            CurrentReversedL1,
            CurrentReversedL2,
            CurrentReversedL3,
            PhaseSequenceReversed,
            VoltageUnbalance,
            CurrentUnbalance,
            OverVoltage,
            OverCurrent,
            MagneticTamper,
            CoverOpen
        }

        public enum OnOffParams
        {
            PowerOn,
            PowerOff,
            LoadOn,
            LoadOff
        }
    }

    /// <summary>
    /// Operating mode of the maximum demand controller module (MBS_o_Config_Modules.MDC_Configs.MDCMode).
    /// Values are a guess.
    /// </summary>
    public enum MDCOperationMode
    {
        MDC = 1,
        NMD_MDC = 2
    }
}
