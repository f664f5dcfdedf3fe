/*
 * Turns load survey data read from the meter into display strings, grouped by date and then by
 * logged interval. LoadSurvey makes one LoadSurveyDate per MBS_o_DataLoggingCompleteInfo. Each
 * LoadSurveyDate makes one LoadSurveyRecord per sample index of its first parameter, and each
 * record walks every logged parameter at that index. For each parameter the record rescales the
 * unit text of energy quantities to the configured reading level, wraps the value in a
 * DisplayValue, applies the user's preferred prefix for energy, voltage or current, and stores the
 * formatted text in the matching property. All parameters of a date must hold samples at the same
 * indexes, because the record time and the record count come from the first parameter only.
 */
using System;
using System.Collections.Generic;
using ESL.ModbusDriver.DO;
using ESL.ModbusDriver;
using ConfigViewSPM.Common;
using DataLoggingParams = ESL.ModbusDriver.MBS_o_GlobalDeclaration.DataLoggingParams;

namespace ConfigViewSPM.Frames.Reading
{
    /// <summary>
    /// Holds one row of load survey text per parameter, with the same parameter set as
    /// LoadSurveyRecord, plus a numeric Value.
    /// </summary>
    class LoadSurveyEntry
    { 
        public float Value{get;set;}
        public string ActiveTotalImport{get;set;}
        public string ActiveTotalExport{get;set;}
        public string ActiveImportFundamental{get;set;}
        public string ActiveExportFundamental{get;set;}
        public string AbsoluteActiveEnergyTotal { get; set; }
        public string AbsoluteApparentEnergy{get;set;}
        public string AbsoluteReactiveLaggingEnergy{get;set;}
        public string AbsoluteReactiveLeadingEnergy { get; set; }
        public string ReactiveImportWhileActiveImport { get; set; }        
        public string ReactiveImportWhileActiveExport { get; set; }        
        public string ReactiveExportWhileActiveImport { get; set; }        
        public string ReactiveExportWhileActiveExport { get; set; }        
        public string ReactiveImport { get; set; }        
        public string ReactiveExport { get; set; }        
        public string ApparentImport { get; set; }
        public string ApparentExport { get; set; }
        public string RPhaseVoltage{get;set;}
        public string YPhaseVoltage{get;set;}
        public string BPhaseVoltage{get;set;}
        public string AverageVoltage{get;set;}
        public string RPhaseLineCurrent{get;set;}
        public string YPhaseLineCurrent{get;set;}
        public string BPhaseLineCurrent{get;set;}
        public string AverageCurrent{get;set;}
        public string RPhasePF{get;set;}
        public string YPhasePF{get;set;}
        public string BPhasePF{get;set;}
        public string Frequency{get;set;}
        public string Counter1{get;set;}
        public string Counter2{get;set;}
    }

    /// <summary>
    /// One logged interval of a date: its time stamp and the formatted value of each parameter
    /// logged at that interval. Properties for parameters that were not logged stay null.
    /// </summary>
    class LoadSurveyRecord
    {
        /// <summary>
        /// Preferred display prefixes, read from PrefixHelper in each constructor call, so a record
        /// reflects the preferences in force when it was built. NotSet is only the value they hold
        /// before that.
        /// </summary>
        Prefix _preferredCurrentPrefix = Prefix.NotSet;
        Prefix _preferredVoltagePrefix = Prefix.NotSet;
        Prefix _preferredDemandPrefix = Prefix.NotSet;
        Prefix _preferredEnergyPrefix = Prefix.NotSet;
        string _loadSurveyRecordTime = string.Empty;
        /// <summary>
        /// index selects one sample position across all parameters of the date. It must be a valid
        /// index into every parameter's SipValues list, and ParamValues must hold at least one
        /// parameter.
        /// </summary>
        public LoadSurveyRecord(MBS_o_DataLoggingCompleteInfo loadSurveyDate, int index, int configuredReadingEnergyUnit, bool isReadingUnitSupported)
        {
            _preferredCurrentPrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfCurrent);
            _preferredVoltagePrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfVoltage);
            _preferredDemandPrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand);
            _preferredEnergyPrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfEnergy);
            
            // The time comes from the first parameter only, on the rule that all parameters of a
            // date are sampled at the same moments.
            _loadSurveyRecordTime = loadSurveyDate.ParamValues[0].SipValues[index].SipTime;
            DisplayValue displayValue = null;
            // Every parameter of the date is read at the same index, so the record holds one value
            // per logged parameter.
            foreach (MBS_o_DataLoggingParamInfo loadSurveyParamInfo in loadSurveyDate.ParamValues)
            {
                // The converted unit is kept in a local, not written back into the shared
                // MBS_o_DataLoggingParamInfo. The same object is reused for every index of the
                // date, so each record starts from the unit as logged.
                string unit = GetConfiguredReadingUnit(loadSurveyParamInfo.Unit, loadSurveyParamInfo.ParamType,
                    configuredReadingEnergyUnit,isReadingUnitSupported);
                // DisplayValue gets the raw sample and the possibly rescaled unit. Its prefix may
                // be overridden below before it is formatted.
                displayValue = new DisplayValue(loadSurveyParamInfo.SipValues[index].ParamValue, unit);
                // Parameters are grouped by which preferred prefix applies. A parameter type not
                // listed here builds a DisplayValue that is dropped, and no property changes.
                switch (loadSurveyParamInfo.ParamType)
                {
                    // These sixteen energy types are the same set that GetConfiguredReadingUnit
                    // rescales, so the rescaled unit and the energy prefix apply to exactly the
                    // same parameters.
                    case DataLoggingParams.ActiveTotalImport:
                    case DataLoggingParams.ActiveTotalExport:
                    case DataLoggingParams.ActiveImportFundamental:
                    case DataLoggingParams.ActiveExportFundamental:
                    case DataLoggingParams.AbsoluteActiveEnergyTotal:
                    case DataLoggingParams.AbsoluteApparentEnergy:
                    case DataLoggingParams.AbsoluteReactiveLaggingEnergy:
                    case DataLoggingParams.AbsoluteReactiveLeadingEnergy:
                    case DataLoggingParams.ReactiveImport:
                    case DataLoggingParams.ReactiveExport:
                    case DataLoggingParams.ApparentImport:
                    case DataLoggingParams.ApparentExport:
                    case DataLoggingParams.ReactiveImportWhileActiveImport:
                    case DataLoggingParams.ReactiveImportWhileActiveExport:
                    case DataLoggingParams.ReactiveExportWhileActiveImport:
                    case DataLoggingParams.ReactiveExportWhileActiveExport:
                        // MeterDefault means keep the prefix DisplayValue was built with. Any
                        // other preference, NotSet included, replaces it before formatting.
                        if (_preferredEnergyPrefix != Prefix.MeterDefault)
                        {
                            displayValue.Prefix = _preferredEnergyPrefix;
                        }
                        // Once the group's prefix rule has been applied, the inner switch picks
                        // the property that receives the text.
                        switch (loadSurveyParamInfo.ParamType)
                        {
                            case DataLoggingParams.ActiveTotalImport:
                                ActiveTotalImport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ActiveTotalExport:
                                ActiveTotalExport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ActiveImportFundamental:
                                ActiveImportFundamental = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ActiveExportFundamental:
                                ActiveExportFundamental = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.AbsoluteActiveEnergyTotal:
                                AbsoluteActiveEnergyTotal = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.AbsoluteApparentEnergy:
                                AbsoluteApparentEnergy = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.AbsoluteReactiveLaggingEnergy:
                                AbsoluteReactiveLaggingEnergy = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.AbsoluteReactiveLeadingEnergy:
                                AbsoluteReactiveLeadingEnergy = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ReactiveImportWhileActiveImport:
                                ReactiveImportWhileActiveImport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ReactiveImportWhileActiveExport:
                                ReactiveImportWhileActiveExport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ReactiveExportWhileActiveImport:
                                ReactiveExportWhileActiveImport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ReactiveExportWhileActiveExport:
                                ReactiveExportWhileActiveExport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ReactiveImport:
                                ReactiveImport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ReactiveExport:
                                ReactiveExport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ApparentImport:
                                ApparentImport = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.ApparentExport:
                                ApparentExport = displayValue.GetDisplayValue();
                                break;
                        }
                        break;
                    case DataLoggingParams.VoltageRPhase:
                    case DataLoggingParams.VoltageYPhase:
                    case DataLoggingParams.VoltageBPhase:
                    case DataLoggingParams.AverageVoltage:
                        // Voltages follow the same rule, using the voltage preference.
                        if (_preferredVoltagePrefix != Prefix.MeterDefault)
                        {
                            displayValue.Prefix = _preferredVoltagePrefix;
                        }
                        switch (loadSurveyParamInfo.ParamType)
                        {
                            case DataLoggingParams.VoltageRPhase:
                                RPhaseVoltage = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.VoltageYPhase:
                                YPhaseVoltage = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.VoltageBPhase:
                                BPhaseVoltage = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.AverageVoltage:
                                AverageVoltage = displayValue.GetDisplayValue();
                                break;
                        }
                        break;
                    case DataLoggingParams.CurrentRPhase:
                    case DataLoggingParams.CurrentYPhase:
                    case DataLoggingParams.CurrentBPhase:
                    case DataLoggingParams.AverageCurrent:
                        // Currents use the current preference in the same way.
                        if (_preferredCurrentPrefix != Prefix.MeterDefault)
                        {
                            displayValue.Prefix = _preferredCurrentPrefix;
                        }
                        switch (loadSurveyParamInfo.ParamType)
                        {
                            case DataLoggingParams.CurrentRPhase:
                                RPhaseLineCurrent = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.CurrentYPhase:
                                YPhaseLineCurrent = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.CurrentBPhase:
                                BPhaseLineCurrent = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.AverageCurrent:
                                AverageCurrent = displayValue.GetDisplayValue();
                                break;
                        }
                        break;
                    // Power factor, frequency and the two counters get no prefix override, so
                    // their text is formatted exactly as DisplayValue was constructed.
                    case DataLoggingParams.PowerFactorRPhase:
                    case DataLoggingParams.PowerFactorYPhase:
                    case DataLoggingParams.PowerFactorBPhase:
                    case DataLoggingParams.Frequency:
                    case DataLoggingParams.Couter1:
                    case DataLoggingParams.Couter2:
                        switch (loadSurveyParamInfo.ParamType)
                        {
                            case DataLoggingParams.PowerFactorRPhase:
                                RPhasePF = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.PowerFactorYPhase:
                                YPhasePF = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.PowerFactorBPhase:
                                BPhasePF = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.Frequency:
                                Frequency = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.Couter1:
                                Counter1 = displayValue.GetDisplayValue();
                                break;
                            case DataLoggingParams.Couter2:
                                Counter2 = displayValue.GetDisplayValue();
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Raw time text of the interval as read from the logger. The setter stores any string
        /// without parsing it.
        /// </summary>
        public string Date
        {
            get { return _loadSurveyRecordTime; }
            set { _loadSurveyRecordTime = value; }
        }

        public string ActiveTotalImport { get; set; }
        public string ActiveTotalExport { get; set; }
        public string ActiveImportFundamental { get; set; }
        public string ActiveExportFundamental { get; set; }
        public string AbsoluteActiveEnergyTotal { get; set; }
        public string AbsoluteApparentEnergy { get; set; }
        public string AbsoluteReactiveLaggingEnergy { get; set; }
        public string AbsoluteReactiveLeadingEnergy { get; set; }
        public string ReactiveImportWhileActiveImport { get; set; }
        public string ReactiveImportWhileActiveExport { get; set; }
        public string ReactiveExportWhileActiveImport { get; set; }
        public string ReactiveExportWhileActiveExport { get; set; }
        public string ReactiveImport { get; set; }
        public string ReactiveExport { get; set; }
        public string ApparentImport { get; set; }
        public string ApparentExport { get; set; }
        public string RPhaseVoltage { get; set; }
        public string YPhaseVoltage { get; set; }
        public string BPhaseVoltage { get; set; }
        public string AverageVoltage { get; set; }
        public string RPhaseLineCurrent { get; set; }
        public string YPhaseLineCurrent { get; set; }
        public string BPhaseLineCurrent { get; set; }
        public string AverageCurrent { get; set; }
        public string RPhasePF { get; set; }
        public string YPhasePF { get; set; }
        public string BPhasePF { get; set; }
        public string Frequency { get; set; }
        public string Counter1 { get; set; }
        public string Counter2 { get; set; }

        /// <summary>
        /// Returns the unit text to show for a parameter. Only energy types are changed; all others
        /// return energyUnit as given. The level starts at 1 and takes configuredReadingEnergyUnit
        /// only when the meter supports reading units, so on unsupported meters energy units always
        /// stay as logged.
        /// </summary>
        string GetConfiguredReadingUnit(string energyUnit, DataLoggingParams paramType,int configuredReadingEnergyUnit, bool isReadingUnitSupported)
        {
            string convertedEnergyUnit = energyUnit;
            int readingUnit = 1;
            switch (paramType)
            {
                case DataLoggingParams.ActiveTotalImport:
                case DataLoggingParams.ActiveTotalExport:
                case DataLoggingParams.ActiveImportFundamental:
                case DataLoggingParams.ActiveExportFundamental:
                case DataLoggingParams.AbsoluteActiveEnergyTotal:
                case DataLoggingParams.AbsoluteApparentEnergy:
                case DataLoggingParams.AbsoluteReactiveLaggingEnergy:
                case DataLoggingParams.AbsoluteReactiveLeadingEnergy:
                case DataLoggingParams.ReactiveImport:
                case DataLoggingParams.ReactiveExport:
                case DataLoggingParams.ApparentImport:
                case DataLoggingParams.ApparentExport:
                case DataLoggingParams.ReactiveImportWhileActiveImport:
                case DataLoggingParams.ReactiveImportWhileActiveExport:
                case DataLoggingParams.ReactiveExportWhileActiveImport:
                case DataLoggingParams.ReactiveExportWhileActiveExport:
                    if (isReadingUnitSupported)
                        readingUnit = configuredReadingEnergyUnit;
                    // The first character of the logged unit is dropped and, for levels 2 and 3,
                    // replaced. With "kWh", level 0 gives "Wh", 1 keeps "kWh", 2 gives "MWh" and 3
                    // gives "GWh". Any other level returns the unit unchanged. Levels 0, 2 and 3
                    // need a unit of at least one character, or Substring throws.
                    switch (readingUnit)
                    {
                        case 0:
                            convertedEnergyUnit = energyUnit.Substring(1);
                            break;
                        case 1:
                            break;
                        case 2:
                            convertedEnergyUnit = energyUnit.Substring(1);
                            convertedEnergyUnit = "M" + convertedEnergyUnit;
                            break;
                        case 3:
                            convertedEnergyUnit = energyUnit.Substring(1);
                            convertedEnergyUnit = "G" + convertedEnergyUnit;
                            break;
                    }
                    break;
            }
            return convertedEnergyUnit;
        }
    }

    /// <summary>
    /// All load survey records of one logged day, built in sample order from a single
    /// MBS_o_DataLoggingCompleteInfo.
    /// </summary>
    class LoadSurveyDate
    {
        /// <summary>
        /// Set from the input in the constructor; DateTime.Now is only the value it holds before
        /// that.
        /// </summary>
        DateTime _surveyDate = DateTime.Now;
        List<LoadSurveyRecord> _loadSurveyRecords = new List<LoadSurveyRecord>();
        public LoadSurveyDate(MBS_o_DataLoggingCompleteInfo loadSurveyDate, int configuredReadingEnergyUnit,bool isReadingUnitSupported)
        {
            _surveyDate = loadSurveyDate.Date;
            // The record count is the sample count of the first parameter. An empty ParamValues
            // makes this line throw, and any other parameter with fewer samples makes the record
            // constructor throw.
            int count = loadSurveyDate.ParamValues[0].SipValues.Count;
            for (int i = 0; i < count; i++)
            {
                // Each record reads its own index from every parameter, so record i holds sample i
                // of all parameters.
                _loadSurveyRecords.Add(new LoadSurveyRecord(loadSurveyDate, i, configuredReadingEnergyUnit, isReadingUnitSupported));
            }
        }

        /// <summary>
        /// Shown as a short date in the current culture. The setter parses with DateTime.Parse,
        /// which also uses the current culture, so a value read here parses back to the same day at
        /// midnight. Text that does not parse throws FormatException.
        /// </summary>
        public string Date
        {
            get { return _surveyDate.ToShortDateString(); }
            set { _surveyDate = DateTime.Parse(value); }
        }

        /// <summary>
        /// The getter hands out the live list, so changes made through it change this date. The
        /// setter replaces the whole list.
        /// </summary>
        internal List<LoadSurveyRecord> LoadSurveyRecords
        {
            get { return _loadSurveyRecords; }
            set { _loadSurveyRecords = value; }
        }

        /// <summary>
        /// The constructor does not assign these per-parameter properties; they stay null unless
        /// set from outside.
        /// </summary>
        public string ActiveTotalImport { get; set; }
        public string ActiveTotalExport { get; set; }
        public string ActiveImportFundamental { get; set; }
        public string ActiveExportFundamental { get; set; }
        public string AbsoluteActiveEnergyTotal { get; set; }
        public string AbsoluteApparentEnergy { get; set; }
        public string AbsoluteReactiveLaggingEnergy { get; set; }
        public string AbsoluteReactiveLeadingEnergy { get; set; }
        public string ReactiveImportWhileActiveImport { get; set; }
        public string ReactiveImportWhileActiveExport { get; set; }
        public string ReactiveExportWhileActiveImport { get; set; }
        public string ReactiveExportWhileActiveExport { get; set; }
        public string ReactiveImport { get; set; }
        public string ReactiveExport { get; set; }
        public string ApparentImport { get; set; }
        public string ApparentExport { get; set; }
        public string RPhaseVoltage { get; set; }
        public string YPhaseVoltage { get; set; }
        public string BPhaseVoltage { get; set; }
        public string AverageVoltage { get; set; }
        public string RPhaseLineCurrent { get; set; }
        public string YPhaseLineCurrent { get; set; }
        public string BPhaseLineCurrent { get; set; }
        public string AverageCurrent { get; set; }
        public string RPhasePF { get; set; }
        public string YPhasePF { get; set; }
        public string BPhasePF { get; set; }
        public string Frequency { get; set; }
        public string Counter1 { get; set; }
        public string Counter2 { get; set; }
    }

    /// <summary>
    /// Top of the tree: one LoadSurveyDate per entry of the list read from the meter, kept in list
    /// order.
    /// </summary>
    class LoadSurvey
    {
        List<LoadSurveyDate> _loadSurveyDates = new List<LoadSurveyDate>();
        /// <summary>
        /// configuredReadingEnergyUnit and isReadingUnitSupported pass unchanged down to every
        /// record, so all dates share one unit level. An empty list gives an empty survey.
        /// </summary>
        public LoadSurvey(List<MBS_o_DataLoggingCompleteInfo> loadSurvey, int configuredReadingEnergyUnit, bool isReadingUnitSupported)
        {
            foreach (var loadSurveyDate in loadSurvey)
            {
                // Each date is built here at once, so all formatting and unit rescaling happens in
                // this constructor, not when the values are displayed.
                _loadSurveyDates.Add(new LoadSurveyDate(loadSurveyDate, configuredReadingEnergyUnit, isReadingUnitSupported));
            }
        }

        /// <summary>
        /// Live list; replacing it through the setter discards the dates built by the constructor.
        /// </summary>
        internal List<LoadSurveyDate> LoadSurveyDates
        {
            get { return _loadSurveyDates; }
            set { _loadSurveyDates = value; }
        }
    }
}
