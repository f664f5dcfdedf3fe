namespace ConfigViewPT.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ConfigViewPT.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to About {0}....
        /// </summary>
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add transducer.
        /// </summary>
        internal static string AddTransducer {
            get {
                return ResourceManager.GetString("AddTransducer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The break point lies outside the recommended range (20 % to 80 % of the range). Keep this value?.
        /// </summary>
        internal static string BreakPointWarningMsg {
            get {
                return ResourceManager.GetString("BreakPointWarningMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect transducer....
        /// </summary>
        internal static string ConnectTransducer {
            get {
                return ResourceManager.GetString("ConnectTransducer", resourceCulture);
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
        ///   Looks up a localized string similar to Disconnect transducer.
        /// </summary>
        internal static string DisconnectTransducer {
            get {
                return ResourceManager.GetString("DisconnectTransducer", resourceCulture);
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
        ///   Looks up a localized string similar to Label.
        /// </summary>
        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Label.
        /// </summary>
        internal static string LabelSummary {
            get {
                return ResourceManager.GetString("LabelSummary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading configuration....
        /// </summary>
        internal static string LoadingConfiguration {
            get {
                return ResourceManager.GetString("LoadingConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Switch the transducer off and on again for the new configuration to take effect..
        /// </summary>
        internal static string Message_RequirePowerCycle {
            get {
                return ResourceManager.GetString("Message_RequirePowerCycle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modbus settings in {0}....
        /// </summary>
        internal static string ModbusSettings {
            get {
                return ResourceManager.GetString("ModbusSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open configuration....
        /// </summary>
        internal static string OpenConfiguration {
            get {
                return ResourceManager.GetString("OpenConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overwrite configuration.
        /// </summary>
        internal static string OverwriteConfigurationCaption {
            get {
                return ResourceManager.GetString("OverwriteConfigurationCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The configuration shown will be replaced by the configuration in the file. Continue?.
        /// </summary>
        internal static string OverwriteConfigurationMessage {
            get {
                return ResourceManager.GetString("OverwriteConfigurationMessage", resourceCulture);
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
        ///   Looks up a localized string similar to There are changes that have not been applied. Reading the configuration discards them. Continue?.
        /// </summary>
        internal static string PendingChangesMessage {
            get {
                return ResourceManager.GetString("PendingChangesMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The report is reloaded..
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
        ///   Looks up a localized string similar to Save configuration....
        /// </summary>
        internal static string SaveConfiguration {
            get {
                return ResourceManager.GetString("SaveConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings in {0}....
        /// </summary>
        internal static string SettingsIn {
            get {
                return ResourceManager.GetString("SettingsIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to transducer.
        /// </summary>
        internal static string Transducer {
            get {
                return ResourceManager.GetString("Transducer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string WarningMsg {
            get {
                return ResourceManager.GetString("WarningMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect transducer.
        /// </summary>
        internal static string ConnectCaption {
            get {
                return ResourceManager.GetString("ConnectCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Serial port:.
        /// </summary>
        internal static string ConnectPort {
            get {
                return ResourceManager.GetString("ConnectPort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect.
        /// </summary>
        internal static string ConnectButton {
            get {
                return ResourceManager.GetString("ConnectButton", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting to the transducer on {0}....
        /// </summary>
        internal static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No serial port was found on this computer..
        /// </summary>
        internal static string NoSerialPort {
            get {
                return ResourceManager.GetString("NoSerialPort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnect transducer.
        /// </summary>
        internal static string DisconnectCaption {
            get {
                return ResourceManager.GetString("DisconnectCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnect the transducer?.
        /// </summary>
        internal static string DisconnectMessage {
            get {
                return ResourceManager.GetString("DisconnectMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Customer serial number.
        /// </summary>
        internal static string ChangeCSNCaption {
            get {
                return ResourceManager.GetString("ChangeCSNCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Customer serial number (max. 8 characters):.
        /// </summary>
        internal static string ChangeCSNLabel {
            get {
                return ResourceManager.GetString("ChangeCSNLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The customer serial number could not be written to the transducer..
        /// </summary>
        internal static string ChangeCSNWriteFailed {
            get {
                return ResourceManager.GetString("ChangeCSNWriteFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modbus settings.
        /// </summary>
        internal static string ModbusCaption {
            get {
                return ResourceManager.GetString("ModbusCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modbus ID (1-247):.
        /// </summary>
        internal static string ModbusIdLabel {
            get {
                return ResourceManager.GetString("ModbusIdLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Baud rate:.
        /// </summary>
        internal static string ModbusBaudRateLabel {
            get {
                return ResourceManager.GetString("ModbusBaudRateLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Modbus settings could not be written to the transducer..
        /// </summary>
        internal static string ModbusWriteFailed {
            get {
                return ResourceManager.GetString("ModbusWriteFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Modbus settings could not be read from the transducer..
        /// </summary>
        internal static string ModbusReadFailed {
            get {
                return ResourceManager.GetString("ModbusReadFailed", resourceCulture);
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DisconnectedLED {
            get {
                object obj = ResourceManager.GetObject("DisconnectedLED", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DPTx00 {
            get {
                object obj = ResourceManager.GetObject("DPTx00", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PTx {
            get {
                object obj = ResourceManager.GetObject("PTx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Info {
            get {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT1_2_3_wire_resistance {
            get {
                object obj = ResourceManager.GetObject("PT1_2_3_wire_resistance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT1_4_wire_resistance {
            get {
                object obj = ResourceManager.GetObject("PT1_4_wire_resistance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT1_B1008Model {
            get {
                object obj = ResourceManager.GetObject("PT1_B1008Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT1_B1009Model {
            get {
                object obj = ResourceManager.GetObject("PT1_B1009Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT1_B1010Model {
            get {
                object obj = ResourceManager.GetObject("PT1_B1010Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_B0992Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_B0992Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_B0993Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_B0993Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_B0994Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_B0994Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_B0996Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_B0996Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_B0997Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_B0997Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_B0998Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_B0998Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L1L2_B0999Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L1L2_B0999Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L1L2_B1000Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L1L2_B1000Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L1L2_B1001Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L1L2_B1001Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L2L3_B1002Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L2L3_B1002Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L2L3_B1003Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L2L3_B1003Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L2L3_B1004Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L2L3_B1004Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L3L1_B1005Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L3L1_B1005Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L3L1_B1006Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L3L1_B1006Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_3w_L3L1_B1007Model {
            get {
                object obj = ResourceManager.GetObject("PT3_3w_L3L1_B1007Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_4w_B0986Model {
            get {
                object obj = ResourceManager.GetObject("PT3_4w_B0986Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_4w_B0987Model {
            get {
                object obj = ResourceManager.GetObject("PT3_4w_B0987Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_4w_B0988Model {
            get {
                object obj = ResourceManager.GetObject("PT3_4w_B0988Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_4w_B0989Model {
            get {
                object obj = ResourceManager.GetObject("PT3_4w_B0989Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_4w_B0990Model {
            get {
                object obj = ResourceManager.GetObject("PT3_4w_B0990Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PT3_4w_B0991Model {
            get {
                object obj = ResourceManager.GetObject("PT3_4w_B0991Model", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
