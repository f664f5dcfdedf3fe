namespace PririNo {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Rx_ConfigurationUtility {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Rx_ConfigurationUtility() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PririNo.Rx_ConfigurationUtility", typeof(Rx_ConfigurationUtility).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parameters.xml.
        /// </summary>
        internal static string ParameterXMLFileName {
            get {
                return ResourceManager.GetString("ParameterXMLFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ScalingDetails_HighRes.xml.
        /// </summary>
        internal static string ScalingDetailsXMLFile_HighRes {
            get {
                return ResourceManager.GetString("ScalingDetailsXMLFile_HighRes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ScalingDetails.xml.
        /// </summary>
        internal static string ScalingDetailsXMLFileName {
            get {
                return ResourceManager.GetString("ScalingDetailsXMLFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Common.
        /// </summary>
        internal static string XMLRelativePath {
            get {
                return ResourceManager.GetString("XMLRelativePath", resourceCulture);
            }
        }
    }
}
