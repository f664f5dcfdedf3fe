namespace IxraRen.ResourceFile {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Rx_ProductSelection {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Rx_ProductSelection() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxraRen.ResourceFile.Rx_ProductSelection", typeof(Rx_ProductSelection).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BTN_CANCEL {
            get {
                return ResourceManager.GetString("BTN_CANCEL", resourceCulture);
            }
        }
        
        internal static string BTN_CONNECT {
            get {
                return ResourceManager.GetString("BTN_CONNECT", resourceCulture);
            }
        }
        
        internal static string BTN_LOADCONFIGURATION {
            get {
                return ResourceManager.GetString("BTN_LOADCONFIGURATION", resourceCulture);
            }
        }
        
        internal static string BTN_OK {
            get {
                return ResourceManager.GetString("BTN_OK", resourceCulture);
            }
        }
        
        internal static string FRM_COMMUNICATION_SETTINGS {
            get {
                return ResourceManager.GetString("FRM_COMMUNICATION_SETTINGS", resourceCulture);
            }
        }
        
        internal static string FRM_GENERAL_SETTINGS {
            get {
                return ResourceManager.GetString("FRM_GENERAL_SETTINGS", resourceCulture);
            }
        }
        
        internal static string FRM_METER {
            get {
                return ResourceManager.GetString("FRM_METER", resourceCulture);
            }
        }
        
        internal static string LBL_CLEMNAME {
            get {
                return ResourceManager.GetString("LBL_CLEMNAME", resourceCulture);
            }
        }
        
        internal static string LBL_METERCLASS {
            get {
                return ResourceManager.GetString("LBL_METERCLASS", resourceCulture);
            }
        }
        
        internal static string LBL_METERTYPE {
            get {
                return ResourceManager.GetString("LBL_METERTYPE", resourceCulture);
            }
        }
        
        internal static string LBL_PRODUCT {
            get {
                return ResourceManager.GetString("LBL_PRODUCT", resourceCulture);
            }
        }
        
        internal static string LBL_VERSIONINFO {
            get {
                return ResourceManager.GetString("LBL_VERSIONINFO", resourceCulture);
            }
        }
        
        internal static string RS_HELP_DESCRIPTION {
            get {
                return ResourceManager.GetString("RS_HELP_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string RS_Level0 {
            get {
                return ResourceManager.GetString("RS_Level0", resourceCulture);
            }
        }
        
        internal static string RS_Level1 {
            get {
                return ResourceManager.GetString("RS_Level1", resourceCulture);
            }
        }
        
        internal static string RS_Level2 {
            get {
                return ResourceManager.GetString("RS_Level2", resourceCulture);
            }
        }
        
        internal static string RS_Level3 {
            get {
                return ResourceManager.GetString("RS_Level3", resourceCulture);
            }
        }
        
        internal static string RS_Level4 {
            get {
                return ResourceManager.GetString("RS_Level4", resourceCulture);
            }
        }
        
        internal static string RS_Level5 {
            get {
                return ResourceManager.GetString("RS_Level5", resourceCulture);
            }
        }
        
        internal static string RS_LevelAuto {
            get {
                return ResourceManager.GetString("RS_LevelAuto", resourceCulture);
            }
        }
        
        internal static string RS_LevelNone {
            get {
                return ResourceManager.GetString("RS_LevelNone", resourceCulture);
            }
        }
    }
}
