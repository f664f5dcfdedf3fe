namespace ESL.EliteConfigLibrary
{
    /// <summary>
    /// The configuration library's enumerations. Energy values are the library's own numbering
    /// (a guess); the display texts come from ELT_Cfg_EliteResourceUtility.
    /// </summary>
    public class ELT_CFG_o_GlobalDef
    {
        /// <summary>
        /// Energy register quantities: the configurable channels first (in the order of
        /// MBS_o_GlobalDeclaration.DataLoggingParams), then the energy/demand kinds the reading
        /// frame shows (in the order of MBS_o_GlobalDeclaration.EnergyType).
        /// </summary>
        public enum Energy
        {
            None = -1,
            ActiveTotalImport = 0,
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
            ApparentPositiveDemand
        }

        public enum InstantaneousParams
        {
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
            Frequency
        }

        public enum NonElectricalParams
        {
            Counter1,
            Counter2
        }
    }
}
