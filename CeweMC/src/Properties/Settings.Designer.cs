namespace CeweMC.Properties {
    
    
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
        /// Writes the program's own debug log Internal(ConfigViewMC).log in the working folder.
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
        /// Appends to that log instead of starting it anew.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool InternalDebugLoggingAppend {
            get {
                return ((bool)(this["InternalDebugLoggingAppend"]));
            }
        }
        
        /// <summary>
        /// Program that opens the web page in its own window.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xdg-open")]
        public string Browser {
            get {
                return ((string)(this["Browser"]));
            }
        }
        
        /// <summary>
        /// Web page chosen by the user; empty takes DefaultBrowserUrl.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BrowserUrl {
            get {
                return ((string)(this["BrowserUrl"]));
            }
            set {
                this["BrowserUrl"] = value;
            }
        }
        
        /// <summary>
        /// Caption of the user's web page; empty takes DefaultBrowserCaption.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BrowserCaption {
            get {
                return ((string)(this["BrowserCaption"]));
            }
            set {
                this["BrowserCaption"] = value;
            }
        }
        
        /// <summary>
        /// The maker's web page (placeholder address).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.example.com/")]
        public string DefaultBrowserUrl {
            get {
                return ((string)(this["DefaultBrowserUrl"]));
            }
        }
        
        /// <summary>
        /// Caption of the maker's web page.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("On the web")]
        public string DefaultBrowserCaption {
            get {
                return ((string)(this["DefaultBrowserCaption"]));
            }
        }
    }
}
