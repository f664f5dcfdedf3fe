/*
 * Turns a DataLoggingParams value into the display label for that parameter. The static ToString
 * maps each logging parameter to its counterpart enum and looks the label up in the resource
 * utility. Energy quantities go to Energy through GetElementString. Voltage, current, power factor
 * and frequency go to InstantaneousParams through GetInstParamString. The two counters go to
 * NonElectricalParams through GetCounterParamString. The class also wraps one value, so an
 * instance can stand in for the parameter wherever text is needed, and its ToString override gives
 * that same label.
 */
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver;

namespace ConfigViewSPM.Frames.Reading
{
    /// <summary>
    /// Wraps a single logging parameter. LoggParam reads or changes the wrapped value, and the
    /// label always follows the current value.
    /// </summary>
    class LoggParamHelper
    {
        /// <summary>
        /// Changing LoggParam changes what ToString returns at once, since the label is looked up
        /// on each call rather than stored.
        /// </summary>
        internal MBS_o_GlobalDeclaration.DataLoggingParams LoggParam { get => _loggParam; set => _loggParam = value; }
        /// <summary>
        /// The class's single constructor always overwrites this initial value.
        /// </summary>
        private MBS_o_GlobalDeclaration.DataLoggingParams _loggParam = MBS_o_GlobalDeclaration.DataLoggingParams.ActiveExportFundamental;

        /// <summary>
        /// Stores the parameter to label without checking that ToString has a case for it. Unmapped
        /// values use the fallback text.
        /// </summary>
        public LoggParamHelper(MBS_o_GlobalDeclaration.DataLoggingParams loggParam)
        {
            _loggParam = loggParam;
        }

        /// <summary>
        /// Get the display string for the given logging parameter
        /// </summary>
        /// <param name="loggParam">Logging parameter</param>
        public static string ToString(MBS_o_GlobalDeclaration.DataLoggingParams loggParam)
        {
            // Each case maps a logging parameter to the enum member of the same name in the
            // resource library's definitions. The lookup method depends on which group that member
            // belongs to.
            switch (loggParam)
            {
                // Energy parameters use the element strings.
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActiveTotalImport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ActiveTotalImport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActiveTotalExport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ActiveTotalExport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActiveImportFundamental:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ActiveImportFundamental);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActiveExportFundamental:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ActiveExportFundamental);
                case MBS_o_GlobalDeclaration.DataLoggingParams.AbsoluteActiveEnergyTotal:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.AbsoluteActiveEnergyTotal);
                case MBS_o_GlobalDeclaration.DataLoggingParams.AbsoluteApparentEnergy:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.AbsoluteApparentEnergy);
                case MBS_o_GlobalDeclaration.DataLoggingParams.AbsoluteReactiveLaggingEnergy:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.AbsoluteReactiveLaggingEnergy);
                case MBS_o_GlobalDeclaration.DataLoggingParams.AbsoluteReactiveLeadingEnergy:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.AbsoluteReactiveLeadingEnergy);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactiveImportWhileActiveImport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ReactiveImportWhileActiveImport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactiveImportWhileActiveExport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ReactiveImportWhileActiveExport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactiveExportWhileActiveImport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ReactiveExportWhileActiveImport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactiveExportWhileActiveExport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ReactiveExportWhileActiveExport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactiveImport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ReactiveImport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactiveExport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ReactiveExport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ApparentImport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ApparentImport);
                case MBS_o_GlobalDeclaration.DataLoggingParams.ApparentExport:
                    return ELT_Cfg_EliteResourceUtility.GetElementString(ELT_CFG_o_GlobalDef.Energy.ApparentExport);
                // Voltage, current, power factor and frequency use the instantaneous parameter
                // strings.
                case MBS_o_GlobalDeclaration.DataLoggingParams.VoltageRPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.VoltageRPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.VoltageYPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.VoltageYPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.VoltageBPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.VoltageBPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.AverageVoltage:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.AverageVoltage);
                case MBS_o_GlobalDeclaration.DataLoggingParams.CurrentRPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.CurrentRPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.CurrentYPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.CurrentYPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.CurrentBPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.CurrentBPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.AverageCurrent:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.AverageCurrent);
                case MBS_o_GlobalDeclaration.DataLoggingParams.PowerFactorRPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.PowerFactorRPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.PowerFactorYPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.PowerFactorYPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.PowerFactorBPhase:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.PowerFactorBPhase);
                case MBS_o_GlobalDeclaration.DataLoggingParams.Frequency:
                    return ELT_Cfg_EliteResourceUtility.GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams.Frequency);
                // The counters map from the Couter1 and Couter2 members to Counter1 and Counter2
                // of NonElectricalParams.
                case MBS_o_GlobalDeclaration.DataLoggingParams.Couter1:
                    return ELT_Cfg_EliteResourceUtility.GetCounterParamString(ELT_CFG_o_GlobalDef.NonElectricalParams.Counter1);
                case MBS_o_GlobalDeclaration.DataLoggingParams.Couter2:
                    return ELT_Cfg_EliteResourceUtility.GetCounterParamString(ELT_CFG_o_GlobalDef.NonElectricalParams.Counter2);
                // Any value without a case, including numbers not defined in the enum, falls back
                // to the enum's own name text, or to its number when it has no name.
                default:
                    return loggParam.ToString();
            }

        }

        /// <summary>
        /// Overrides object.ToString, so turning an instance into text, as interpolation or
        /// concatenation does, yields the resource label of the wrapped parameter rather than the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return ToString(_loggParam);
        }

    }

}
