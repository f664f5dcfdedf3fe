namespace ValneVik.Properties {


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Connect even when some configuration values cannot be read.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AcceptErrorsOnRead {
            get {
                return ((bool)(this["AcceptErrorsOnRead"]));
            }
            set {
                this["AcceptErrorsOnRead"] = value;
            }
        }

        /// <summary>
        /// Company shown in the About box (the branding file overrides it).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CompanyName {
            get {
                return ((string)(this["CompanyName"]));
            }
            set {
                this["CompanyName"] = value;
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
        /// Number of significant digits shown for measured values.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal DisplayDigits {
            get {
                return ((decimal)(this["DisplayDigits"]));
            }
            set {
                this["DisplayDigits"] = value;
            }
        }

        /// <summary>
        /// Application loader for the newer boot loader, relative to the plug-in folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\\Firmware\\ApplicationLoader2808.s19")]
        public string FirmwareUploaderApplication2808Path {
            get {
                return ((string)(this["FirmwareUploaderApplication2808Path"]));
            }
        }

        /// <summary>
        /// Application loader for the older boot loader, relative to the plug-in folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\\Firmware\\ApplicationLoader2809.s19")]
        public string FirmwareUploaderApplication2809Path {
            get {
                return ((string)(this["FirmwareUploaderApplication2809Path"]));
            }
        }

        /// <summary>
        /// Writes the internal debug log file.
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
        /// The firmware file uploaded last.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUploadedFirmware {
            get {
                return ((string)(this["LastUploadedFirmware"]));
            }
            set {
                this["LastUploadedFirmware"] = value;
            }
        }

        /// <summary>
        /// Show values on the secondary side of the transformers (false: primary side).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ParameterDisplayAsSecondary {
            get {
                return ((bool)(this["ParameterDisplayAsSecondary"]));
            }
            set {
                this["ParameterDisplayAsSecondary"] = value;
            }
        }

        /// <summary>
        /// The Swedish culture, whose reading texts differ.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sv-SE")]
        public global::System.Globalization.CultureInfo SELanguage {
            get {
                return ((global::System.Globalization.CultureInfo)(this["SELanguage"]));
            }
        }
    }
}
