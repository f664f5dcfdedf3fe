namespace ConfigViewSPM.Properties {
    
    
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
        /// Digits shown after the decimal point.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public decimal DisplayDigits {
            get {
                return ((decimal)(this["DisplayDigits"]));
            }
            set {
                this["DisplayDigits"] = value;
            }
        }
        
        /// <summary>
        /// Largest number of digits after the decimal point the settings dialog offers.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
        public decimal DisplayDigitsMaximum {
            get {
                return ((decimal)(this["DisplayDigitsMaximum"]));
            }
        }
        
        /// <summary>
        /// Unit prefix chosen for energy values; empty: the meter's own unit.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreferredEnergyUnit {
            get {
                return ((string)(this["PreferredEnergyUnit"]));
            }
            set {
                this["PreferredEnergyUnit"] = value;
            }
        }
        
        /// <summary>
        /// Unit prefix chosen for demand values; empty: the meter's own unit.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreferredDemandUnit {
            get {
                return ((string)(this["PreferredDemandUnit"]));
            }
            set {
                this["PreferredDemandUnit"] = value;
            }
        }
        
        /// <summary>
        /// Unit prefix chosen for voltages; empty: the meter's own unit.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreferredVoltageUnit {
            get {
                return ((string)(this["PreferredVoltageUnit"]));
            }
            set {
                this["PreferredVoltageUnit"] = value;
            }
        }
        
        /// <summary>
        /// Unit prefix chosen for currents; empty: the meter's own unit.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreferredCurrentUnit {
            get {
                return ((string)(this["PreferredCurrentUnit"]));
            }
            set {
                this["PreferredCurrentUnit"] = value;
            }
        }
        
        /// <summary>
        /// Highest reference power in W that commissioning accepts (the top of the scaling table).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("14400000000")]
        public double MaxRefPower {
            get {
                return ((double)(this["MaxRefPower"]));
            }
        }
        
        /// <summary>
        /// Scaling table (FAC and DI per reference power), beside the plug-in's assembly.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Common\\ScalingDetails.xml")]
        public string ScalingParameter_File {
            get {
                return ((string)(this["ScalingParameter_File"]));
            }
        }
    }
}
