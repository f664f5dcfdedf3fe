namespace ValneVik.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValneVik.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to An analogue output that is in use cannot be set to no hardware. Set the output quantity to inactive first..
        /// </summary>
        internal static string AnalogueOutputActiveError {
            get {
                return ResourceManager.GetString("AnalogueOutputActiveError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The changes could not be written to the transducer..
        /// </summary>
        internal static string ApplyError {
            get {
                return ResourceManager.GetString("ApplyError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Apply changes.
        /// </summary>
        internal static string ApplyErrorCaption {
            get {
                return ResourceManager.GetString("ApplyErrorCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer is in boot loader mode. Upload a firmware to leave it..
        /// </summary>
        internal static string BootloaderMode {
            get {
                return ResourceManager.GetString("BootloaderMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot loader mode.
        /// </summary>
        internal static string BootloaderModeCaption {
            get {
                return ResourceManager.GetString("BootloaderModeCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibration failure.
        /// </summary>
        internal static string CalibrationFailureCaption {
            get {
                return ResourceManager.GetString("CalibrationFailureCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer is not calibrated. Its measured values and outputs are not reliable..
        /// </summary>
        internal static string CalibrationFailureMessage {
            get {
                return ResourceManager.GetString("CalibrationFailureMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ethernet.
        /// </summary>
        internal static string CommETHERNET {
            get {
                return ResourceManager.GetString("CommETHERNET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to RS485.
        /// </summary>
        internal static string CommRS485 {
            get {
                return ResourceManager.GetString("CommRS485", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to USB.
        /// </summary>
        internal static string CommUSB {
            get {
                return ResourceManager.GetString("CommUSB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The configuration file was made with another version of the application or for another firmware version..
        /// </summary>
        internal static string ConfAppOrFWConflictMessage {
            get {
                return ResourceManager.GetString("ConfAppOrFWConflictMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file was saved with application version {0}, which is newer than this application ({1})..
        /// </summary>
        internal static string ConfFileAppVersionGreaterThanAppVersion {
            get {
                return ResourceManager.GetString("ConfFileAppVersionGreaterThanAppVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file was saved with application version {0}, which is older than this application ({1})..
        /// </summary>
        internal static string ConfFileAppVersionLessThanAppVersion {
            get {
                return ResourceManager.GetString("ConfFileAppVersionLessThanAppVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file was made for firmware version {0}, which is newer than the transducer's firmware ({1}). Some settings may not be applied..
        /// </summary>
        internal static string ConfFileFWVersionGreaterThanMeterFWVersion {
            get {
                return ResourceManager.GetString("ConfFileFWVersionGreaterThanMeterFWVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file was made for firmware version {0}, which is older than the transducer's firmware ({1})..
        /// </summary>
        internal static string ConfFileFWVersionLessThanMeterFWVersion {
            get {
                return ResourceManager.GetString("ConfFileFWVersionLessThanMeterFWVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration error.
        /// </summary>
        internal static string ConfigurationErrorCaption {
            get {
                return ResourceManager.GetString("ConfigurationErrorCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The configuration does not match the hardware of the connected transducer..
        /// </summary>
        internal static string ConfigurationErrorMessage1 {
            get {
                return ResourceManager.GetString("ConfigurationErrorMessage1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The analogue output ranges differ:.
        /// </summary>
        internal static string ConfigurationErrorMessage2 {
            get {
                return ResourceManager.GetString("ConfigurationErrorMessage2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transducer.
        /// </summary>
        internal static string ConfigurationMessage1 {
            get {
                return ResourceManager.GetString("ConfigurationMessage1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        internal static string ConfigurationMessage2 {
            get {
                return ResourceManager.GetString("ConfigurationMessage2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not connect to a transducer on {0}..
        /// </summary>
        internal static string ConnectError {
            get {
                return ResourceManager.GetString("ConnectError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect.
        /// </summary>
        internal static string ConnectErrorCaption {
            get {
                return ResourceManager.GetString("ConnectErrorCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ConnectedLED {
            get {
                object obj = ResourceManager.GetObject("ConnectedLED", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect to a transducer to read values..
        /// </summary>
        internal static string ConnectionMessage1 {
            get {
                return ResourceManager.GetString("ConnectionMessage1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer is in boot loader mode. Upload a firmware to read or change its values..
        /// </summary>
        internal static string ConnectionMessage2 {
            get {
                return ResourceManager.GetString("ConnectionMessage2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Check the cable, the port, the Modbus address and the communication settings..
        /// </summary>
        internal static string ConnectionVerificationMessage {
            get {
                return ResourceManager.GetString("ConnectionVerificationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please contact your supplier..
        /// </summary>
        internal static string ContactSupportMessage {
            get {
                return ResourceManager.GetString("ContactSupportMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Demo version.
        /// </summary>
        internal static string DemoVersion {
            get {
                return ResourceManager.GetString("DemoVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DisconnectedLED {
            get {
                object obj = ResourceManager.GetObject("DisconnectedLED", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file is in use by another program..
        /// </summary>
        internal static string FileInUseErrorMessage {
            get {
                return ResourceManager.GetString("FileInUseErrorMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hardware configuration failure.
        /// </summary>
        internal static string HardwareFailureCaption {
            get {
                return ResourceManager.GetString("HardwareFailureCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer has no hardware configuration..
        /// </summary>
        internal static string HardwareFailureMessage {
            get {
                return ResourceManager.GetString("HardwareFailureMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Initialization failure.
        /// </summary>
        internal static string InitializationFailureCaption {
            get {
                return ResourceManager.GetString("InitializationFailureCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internal version.
        /// </summary>
        internal static string InternalVersion {
            get {
                return ResourceManager.GetString("InternalVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid licence.
        /// </summary>
        internal static string InvalidLicense {
            get {
                return ResourceManager.GetString("InvalidLicense", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Line-to-line voltage.
        /// </summary>
        internal static string LineToLineVoltage {
            get {
                return ResourceManager.GetString("LineToLineVoltage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Line-to-line voltage.
        /// </summary>
        internal static string LineToLineVoltageCaption {
            get {
                return ResourceManager.GetString("LineToLineVoltageCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Line-to-neutral voltage.
        /// </summary>
        internal static string LineToNeutralVoltage {
            get {
                return ResourceManager.GetString("LineToNeutralVoltage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Line-to-neutral voltage.
        /// </summary>
        internal static string LineToNeutralVoltageCaption {
            get {
                return ResourceManager.GetString("LineToNeutralVoltageCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading the firmware file....
        /// </summary>
        internal static string LoadingApplication {
            get {
                return ResourceManager.GetString("LoadingApplication", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading the configuration....
        /// </summary>
        internal static string LoadingConfiguration {
            get {
                return ResourceManager.GetString("LoadingConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection lost.
        /// </summary>
        internal static string LostConnectionCaption {
            get {
                return ResourceManager.GetString("LostConnectionCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The connection to the transducer was lost..
        /// </summary>
        internal static string LostConnectionMessage {
            get {
                return ResourceManager.GetString("LostConnectionMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The measuring method {0} is not supported by firmware version {1}. The configuration was not loaded..
        /// </summary>
        internal static string MeasuringMethodNotSupported {
            get {
                return ResourceManager.GetString("MeasuringMethodNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No hardware.
        /// </summary>
        internal static string NoHardware {
            get {
                return ResourceManager.GetString("NoHardware", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        internal static string Output {
            get {
                return ResourceManager.GetString("Output", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Output {0} ({1}).
        /// </summary>
        internal static string OutputLabelTemplate {
            get {
                return ResourceManager.GetString("OutputLabelTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open configuration.
        /// </summary>
        internal static string OverwriteConfigurationCaption {
            get {
                return ResourceManager.GetString("OverwriteConfigurationCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The configuration of the connected transducer will be overwritten. Continue?.
        /// </summary>
        internal static string OverwriteConfigurationMessage {
            get {
                return ResourceManager.GetString("OverwriteConfigurationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        internal static string PasswordErrorCaption {
            get {
                return ResourceManager.GetString("PasswordErrorCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The password was not accepted. The transducer is opened read-only..
        /// </summary>
        internal static string PasswordErrorMessage {
            get {
                return ResourceManager.GetString("PasswordErrorMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pending changes.
        /// </summary>
        internal static string PendingChangesCaption {
            get {
                return ResourceManager.GetString("PendingChangesCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There are changes that have not been applied. Discard them?.
        /// </summary>
        internal static string PendingChangesMessage {
            get {
                return ResourceManager.GetString("PendingChangesMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Port {0} ({1}).
        /// </summary>
        internal static string PortLabelTemplate {
            get {
                return ResourceManager.GetString("PortLabelTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_1_fas_B1008_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_1_fas_B1008_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_1_fas_B1009_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_1_fas_B1009_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_1_fas_B1010_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_1_fas_B1010_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_B0992_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_B0992_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_B0993_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_B0993_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_B0994_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_B0994_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_B0996_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_B0996_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_B0997_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_B0997_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_B0998_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_B0998_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L1L2_B0999_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L1L2_B0999_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L1L2_B1000_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L1L2_B1000_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L1L2_B1001_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L1L2_B1001_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L2L3_B1002_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L2L3_B1002_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L2L3_B1003_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L2L3_B1003_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L2L3_B1004_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L2L3_B1004_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L3L1_B1005_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L3L1_B1005_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L3L1_B1006_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L3L1_B1006_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_3w_L3L1_B1007_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_3w_L3L1_B1007_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_4w_B0986_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_4w_B0986_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_4w_B0987_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_4w_B0987_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_4w_B0988_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_4w_B0988_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_4w_B0989_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_4w_B0989_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_4w_B0990_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_4w_B0990_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_4w_B0991_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_4w_B0991_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Programm_3_element_isolated_current_B1039_Model__2_ {
            get {
                object obj = ResourceManager.GetObject("Programm_3_element_isolated_current_B1039_Model__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The pulse constant is out of range..
        /// </summary>
        internal static string PulseConstantMessage {
            get {
                return ResourceManager.GetString("PulseConstantMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The pulse length is out of range..
        /// </summary>
        internal static string PulseLengthMessage {
            get {
                return ResourceManager.GetString("PulseLengthMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Read-only: changes cannot be written..
        /// </summary>
        internal static string ReadOnlyMessage {
            get {
                return ResourceManager.GetString("ReadOnlyMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Read timeout.
        /// </summary>
        internal static string ReadTimeoutCaption {
            get {
                return ResourceManager.GetString("ReadTimeoutCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer did not answer in time..
        /// </summary>
        internal static string ReadTimeoutMessage {
            get {
                return ResourceManager.GetString("ReadTimeoutMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to % of nominal current.
        /// </summary>
        internal static string ReadingsNominalCurrentLbl {
            get {
                return ResourceManager.GetString("ReadingsNominalCurrentLbl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to relay.
        /// </summary>
        internal static string Relay {
            get {
                return ResourceManager.GetString("Relay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 110V relay.
        /// </summary>
        internal static string Relay110V {
            get {
                return ResourceManager.GetString("Relay110V", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 230V relay.
        /// </summary>
        internal static string Relay230V {
            get {
                return ResourceManager.GetString("Relay230V", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect to a transducer and open the report again to reload it..
        /// </summary>
        internal static string ReloadReportMessage {
            get {
                return ResourceManager.GetString("ReloadReportMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove transducer.
        /// </summary>
        internal static string RemoveTransducer {
            get {
                return ResourceManager.GetString("RemoveTransducer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset transducer.
        /// </summary>
        internal static string ResetTransducer {
            get {
                return ResourceManager.GetString("ResetTransducer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset transducer.
        /// </summary>
        internal static string ResetTransducerCaption {
            get {
                return ResourceManager.GetString("ResetTransducerCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset transducer configuration.
        /// </summary>
        internal static string ResetTransducerConfiguration {
            get {
                return ResourceManager.GetString("ResetTransducerConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer could not be reset..
        /// </summary>
        internal static string ResetTransducerFailure {
            get {
                return ResourceManager.GetString("ResetTransducerFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer has been reset..
        /// </summary>
        internal static string ResetTransducerSuccess {
            get {
                return ResourceManager.GetString("ResetTransducerSuccess", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security ({0}).
        /// </summary>
        internal static string SecurityLabelTemplate {
            get {
                return ResourceManager.GetString("SecurityLabelTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to System configuration.
        /// </summary>
        internal static string SystemConfigurationChangeCaption {
            get {
                return ResourceManager.GetString("SystemConfigurationChangeCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Changing the measuring method resets the analogue and digital outputs that use quantities it does not measure..
        /// </summary>
        internal static string SystemConfigurationChangeMessage {
            get {
                return ResourceManager.GetString("SystemConfigurationChangeMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap UnreliableDataLED {
            get {
                object obj = ResourceManager.GetObject("UnreliableDataLED", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware upload.
        /// </summary>
        internal static string UploadFailureCaption {
            get {
                return ResourceManager.GetString("UploadFailureCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The firmware file has version {0}; the transducer has version {1}..
        /// </summary>
        internal static string UploadFailureMessage {
            get {
                return ResourceManager.GetString("UploadFailureMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version conflict.
        /// </summary>
        internal static string VersionConflictCaption {
            get {
                return ResourceManager.GetString("VersionConflictCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The transducer firmware version {0} is newer than this application ({1}). Please update the application..
        /// </summary>
        internal static string VersionConflictMessage {
            get {
                return ResourceManager.GetString("VersionConflictMessage", resourceCulture);
            }
        }
    }
}
