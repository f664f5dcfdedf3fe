namespace IxraRen.ResourceFile {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Rx_ConnectionStatusForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Rx_ConnectionStatusForm() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxraRen.ResourceFile.Rx_ConnectionStatusForm", typeof(Rx_ConnectionStatusForm).Assembly);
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
        
        internal static string RS_HELP_DESCRIPTION {
            get {
                return ResourceManager.GetString("RS_HELP_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string RS_LblOperationText {
            get {
                return ResourceManager.GetString("RS_LblOperationText", resourceCulture);
            }
        }
        
        internal static string RS_LblResultText {
            get {
                return ResourceManager.GetString("RS_LblResultText", resourceCulture);
            }
        }
        
        internal static string RS_LblStatusText {
            get {
                return ResourceManager.GetString("RS_LblStatusText", resourceCulture);
            }
        }
        
        internal static string RS_LEDOpnMessage_SETConfig {
            get {
                return ResourceManager.GetString("RS_LEDOpnMessage_SETConfig", resourceCulture);
            }
        }
        
        internal static string RS_LEDResultMessage_SET {
            get {
                return ResourceManager.GetString("RS_LEDResultMessage_SET", resourceCulture);
            }
        }
        
        internal static string RS_LEDStatusMessage_SET {
            get {
                return ResourceManager.GetString("RS_LEDStatusMessage_SET", resourceCulture);
            }
        }
        
        internal static string RS_MeterConnection {
            get {
                return ResourceManager.GetString("RS_MeterConnection", resourceCulture);
            }
        }
        
        internal static string RS_MetLEDDefaultOpnMsg {
            get {
                return ResourceManager.GetString("RS_MetLEDDefaultOpnMsg", resourceCulture);
            }
        }
        
        internal static string RS_MetLEDDefaultResultMsg {
            get {
                return ResourceManager.GetString("RS_MetLEDDefaultResultMsg", resourceCulture);
            }
        }
        
        internal static string RS_MetLEDDefaultStatusMsg {
            get {
                return ResourceManager.GetString("RS_MetLEDDefaultStatusMsg", resourceCulture);
            }
        }
        
        internal static string RS_MetLEDFailedResultMsg {
            get {
                return ResourceManager.GetString("RS_MetLEDFailedResultMsg", resourceCulture);
            }
        }
        
        internal static string RS_MetLEDFailedStatusMsg {
            get {
                return ResourceManager.GetString("RS_MetLEDFailedStatusMsg", resourceCulture);
            }
        }
        
        internal static string RS_MetLEDSuccResultMsg {
            get {
                return ResourceManager.GetString("RS_MetLEDSuccResultMsg", resourceCulture);
            }
        }
        
        internal static string RS_MetLEDSuccStatusMsg {
            get {
                return ResourceManager.GetString("RS_MetLEDSuccStatusMsg", resourceCulture);
            }
        }
        
        internal static string RS_MsgResultFailed {
            get {
                return ResourceManager.GetString("RS_MsgResultFailed", resourceCulture);
            }
        }
        
        internal static string RS_MsgResultInProcess {
            get {
                return ResourceManager.GetString("RS_MsgResultInProcess", resourceCulture);
            }
        }
        
        internal static string RS_MsgResultSuccess {
            get {
                return ResourceManager.GetString("RS_MsgResultSuccess", resourceCulture);
            }
        }
        
        internal static string RS_MsgStatusConnected {
            get {
                return ResourceManager.GetString("RS_MsgStatusConnected", resourceCulture);
            }
        }
        
        internal static string RS_MsgStatusConnecting {
            get {
                return ResourceManager.GetString("RS_MsgStatusConnecting", resourceCulture);
            }
        }
        
        internal static string RS_MsgStatusFailed {
            get {
                return ResourceManager.GetString("RS_MsgStatusFailed", resourceCulture);
            }
        }
    }
}
