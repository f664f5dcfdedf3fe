namespace ConfigViewPT.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Share of a value by which a break point must stay inside the range ends (0.01 = 1 %).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.01")]
        public float BreakPointValidationFactor {
            get {
                return ((float)(this["BreakPointValidationFactor"]));
            }
        }
        
        /// <summary>
        /// Language used when the host asks for one the plug-in does not support.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-GB")]
        public global::System.Globalization.CultureInfo DefaultLanguage {
            get {
                return ((global::System.Globalization.CultureInfo)(this["DefaultLanguage"]));
            }
        }
        
        /// <summary>
        /// Significant digits shown for values and limits.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int DisplayDigits {
            get {
                return ((int)(this["DisplayDigits"]));
            }
        }
        
        /// <summary>
        /// Writes the plug-in debug log M.log when true.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InternalDebugLogging {
            get {
                return ((bool)(this["InternalDebugLogging"]));
            }
        }
        
        /// <summary>
        /// Default primary voltage (kV) of a single-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.23")]
        public float DefaultPrimaryVoltage_1P {
            get {
                return ((float)(this["DefaultPrimaryVoltage_1P"]));
            }
        }
        
        /// <summary>
        /// Default primary voltage (kV) of a self-powered single-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.23")]
        public float DefaultPrimaryVoltage_1P_SelfPowered {
            get {
                return ((float)(this["DefaultPrimaryVoltage_1P_SelfPowered"]));
            }
        }
        
        /// <summary>
        /// Default primary voltage (kV) of a three-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11")]
        public float DefaultPrimaryVoltage_3P {
            get {
                return ((float)(this["DefaultPrimaryVoltage_3P"]));
            }
        }
        
        /// <summary>
        /// Default primary voltage (kV) of a three-phase transducer wired single phase.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.23")]
        public float DefaultPrimaryVoltage_3P_SinglePhase {
            get {
                return ((float)(this["DefaultPrimaryVoltage_3P_SinglePhase"]));
            }
        }
        
        /// <summary>
        /// Default secondary voltage (V) of a single-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230")]
        public float DefaultSecondaryVoltage_1P {
            get {
                return ((float)(this["DefaultSecondaryVoltage_1P"]));
            }
        }
        
        /// <summary>
        /// Default secondary voltage (V) of a self-powered single-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230")]
        public float DefaultSecondaryVoltage_1P_SelfPowered {
            get {
                return ((float)(this["DefaultSecondaryVoltage_1P_SelfPowered"]));
            }
        }
        
        /// <summary>
        /// Default secondary voltage (V) of a three-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("110")]
        public float DefaultSecondaryVoltage_3P {
            get {
                return ((float)(this["DefaultSecondaryVoltage_3P"]));
            }
        }
        
        /// <summary>
        /// Default secondary voltage (V) of a three-phase transducer wired single phase.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230")]
        public float DefaultSecondaryVoltage_3P_SinglePhase {
            get {
                return ((float)(this["DefaultSecondaryVoltage_3P_SinglePhase"]));
            }
        }
        
        /// <summary>
        /// Highest primary current (A).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50000")]
        public float PrimaryNominalCurrentUpperLimit {
            get {
                return ((float)(this["PrimaryNominalCurrentUpperLimit"]));
            }
        }
        
        /// <summary>
        /// Highest primary voltage (kV).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public float PrimaryNominalVoltageUpperLimit {
            get {
                return ((float)(this["PrimaryNominalVoltageUpperLimit"]));
            }
        }
        
        /// <summary>
        /// Lowest secondary (and primary) current (A).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.2")]
        public float SecondaryNominalCurrentLowerLimit {
            get {
                return ((float)(this["SecondaryNominalCurrentLowerLimit"]));
            }
        }
        
        /// <summary>
        /// Highest secondary current (A).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7.5")]
        public float SecondaryNominalCurrentUpperLimit {
            get {
                return ((float)(this["SecondaryNominalCurrentUpperLimit"]));
            }
        }
        
        /// <summary>
        /// Lowest secondary voltage (V) of a three-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("57")]
        public float SecondaryNominalVoltageLowerLimit {
            get {
                return ((float)(this["SecondaryNominalVoltageLowerLimit"]));
            }
        }
        
        /// <summary>
        /// Highest secondary voltage (V) of a three-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public float SecondaryNominalVoltageUpperLimit {
            get {
                return ((float)(this["SecondaryNominalVoltageUpperLimit"]));
            }
        }
        
        /// <summary>
        /// Lowest secondary voltage (V) of a single-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public float SecondaryNominalVoltageLowerLimit_1P {
            get {
                return ((float)(this["SecondaryNominalVoltageLowerLimit_1P"]));
            }
        }
        
        /// <summary>
        /// Highest secondary voltage (V) of a single-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public float SecondaryNominalVoltageUpperLimit_1P {
            get {
                return ((float)(this["SecondaryNominalVoltageUpperLimit_1P"]));
            }
        }
        
        /// <summary>
        /// Lowest secondary voltage (V) of a three-phase transducer wired single phase.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("33")]
        public float SecondaryNominalVoltageLowerLimit_3P_SinglePhase {
            get {
                return ((float)(this["SecondaryNominalVoltageLowerLimit_3P_SinglePhase"]));
            }
        }
        
        /// <summary>
        /// Highest secondary voltage (V) of a three-phase transducer wired single phase.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("290")]
        public float SecondaryNominalVoltageUpperLimit_3P_SinglePhase {
            get {
                return ((float)(this["SecondaryNominalVoltageUpperLimit_3P_SinglePhase"]));
            }
        }
        
        /// <summary>
        /// Lowest secondary voltage (V) of a self-powered transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("57")]
        public float SecondaryNominalVoltageSelfPoweredLowerLimit {
            get {
                return ((float)(this["SecondaryNominalVoltageSelfPoweredLowerLimit"]));
            }
        }
        
        /// <summary>
        /// Highest secondary voltage (V) of a self-powered single-phase transducer.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public float SecondaryNominalVoltageSelfPoweredUpperLimit {
            get {
                return ((float)(this["SecondaryNominalVoltageSelfPoweredUpperLimit"]));
            }
        }
        
        /// <summary>
        /// Highest secondary voltage (V) a measuring range may reach.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600")]
        public float SecondaryVoltageMaxLimit {
            get {
                return ((float)(this["SecondaryVoltageMaxLimit"]));
            }
        }
        
        /// <summary>
        /// Highest secondary voltage (V) a measuring range may reach, three-phase transducer wired single phase.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("350")]
        public float SecondaryVoltageMaxLimit_3P_SinglePhase {
            get {
                return ((float)(this["SecondaryVoltageMaxLimit_3P_SinglePhase"]));
            }
        }
    }
}
