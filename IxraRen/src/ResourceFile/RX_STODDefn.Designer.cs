namespace IxraRen.ResourceFile {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Rx_STODDefn {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Rx_STODDefn() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxraRen.ResourceFile.Rx_STODDefn", typeof(Rx_STODDefn).Assembly);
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
        
        internal static string NoteCaption {
            get {
                return ResourceManager.GetString("NoteCaption", resourceCulture);
            }
        }
        
        internal static string RS_DayTypes {
            get {
                return ResourceManager.GetString("RS_DayTypes", resourceCulture);
            }
        }
        
        internal static string RS_Daytypeselection {
            get {
                return ResourceManager.GetString("RS_Daytypeselection", resourceCulture);
            }
        }
        
        internal static string RS_Delete {
            get {
                return ResourceManager.GetString("RS_Delete", resourceCulture);
            }
        }
        
        internal static string RS_DEMANDTYPE {
            get {
                return ResourceManager.GetString("RS_DEMANDTYPE", resourceCulture);
            }
        }
        
        internal static string RS_DIPInterval {
            get {
                return ResourceManager.GetString("RS_DIPInterval", resourceCulture);
            }
        }
        
        internal static string RS_DIPPeriod {
            get {
                return ResourceManager.GetString("RS_DIPPeriod", resourceCulture);
            }
        }
        
        internal static string RS_Endtime {
            get {
                return ResourceManager.GetString("RS_Endtime", resourceCulture);
            }
        }
        
        internal static string RS_FIXEDDIP {
            get {
                return ResourceManager.GetString("RS_FIXEDDIP", resourceCulture);
            }
        }
        
        internal static string RS_Fri {
            get {
                return ResourceManager.GetString("RS_Fri", resourceCulture);
            }
        }
        
        internal static string RS_GeneralInfo {
            get {
                return ResourceManager.GetString("RS_GeneralInfo", resourceCulture);
            }
        }
        
        internal static string RS_HELP_DESCRIPTION {
            get {
                return ResourceManager.GetString("RS_HELP_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string RS_MDRegs {
            get {
                return ResourceManager.GetString("RS_MDRegs", resourceCulture);
            }
        }
        
        internal static string RS_MON {
            get {
                return ResourceManager.GetString("RS_MON", resourceCulture);
            }
        }
        
        internal static string RS_PrimaryChannel {
            get {
                return ResourceManager.GetString("RS_PrimaryChannel", resourceCulture);
            }
        }
        
        internal static string RS_PrimaryTable {
            get {
                return ResourceManager.GetString("RS_PrimaryTable", resourceCulture);
            }
        }
        
        internal static string RS_RateRegs {
            get {
                return ResourceManager.GetString("RS_RateRegs", resourceCulture);
            }
        }
        
        internal static string RS_Register {
            get {
                return ResourceManager.GetString("RS_Register", resourceCulture);
            }
        }
        
        internal static string RS_Sat {
            get {
                return ResourceManager.GetString("RS_Sat", resourceCulture);
            }
        }
        
        internal static string RS_SeasonDates {
            get {
                return ResourceManager.GetString("RS_SeasonDates", resourceCulture);
            }
        }
        
        internal static string RS_SeasonDayType {
            get {
                return ResourceManager.GetString("RS_SeasonDayType", resourceCulture);
            }
        }
        
        internal static string RS_Seasondefinition {
            get {
                return ResourceManager.GetString("RS_Seasondefinition", resourceCulture);
            }
        }
        
        internal static string RS_SeasonSelDays {
            get {
                return ResourceManager.GetString("RS_SeasonSelDays", resourceCulture);
            }
        }
        
        internal static string RS_SeasonStart {
            get {
                return ResourceManager.GetString("RS_SeasonStart", resourceCulture);
            }
        }
        
        internal static string RS_SecondaryChannel {
            get {
                return ResourceManager.GetString("RS_SecondaryChannel", resourceCulture);
            }
        }
        
        internal static string RS_SecondaryTable {
            get {
                return ResourceManager.GetString("RS_SecondaryTable", resourceCulture);
            }
        }
        
        internal static string RS_SelSeasonDate {
            get {
                return ResourceManager.GetString("RS_SelSeasonDate", resourceCulture);
            }
        }
        
        internal static string RS_SLIDINGDIP {
            get {
                return ResourceManager.GetString("RS_SLIDINGDIP", resourceCulture);
            }
        }
        
        internal static string RS_SLIDINGINTERVAL {
            get {
                return ResourceManager.GetString("RS_SLIDINGINTERVAL", resourceCulture);
            }
        }
        
        internal static string RS_Starttime {
            get {
                return ResourceManager.GetString("RS_Starttime", resourceCulture);
            }
        }
        
        internal static string RS_STODInfo {
            get {
                return ResourceManager.GetString("RS_STODInfo", resourceCulture);
            }
        }

        internal static string RS_StodOffset {
            get {
                return ResourceManager.GetString("RS_StodOffset", resourceCulture);
            }
        }
        
        internal static string RS_Sun {
            get {
                return ResourceManager.GetString("RS_Sun", resourceCulture);
            }
        }
        
        internal static string RS_Tariff_Structure {
            get {
                return ResourceManager.GetString("RS_Tariff_Structure", resourceCulture);
            }
        }
        
        internal static string RS_Thu {
            get {
                return ResourceManager.GetString("RS_Thu", resourceCulture);
            }
        }
        
        internal static string RS_Time {
            get {
                return ResourceManager.GetString("RS_Time", resourceCulture);
            }
        }
        
        internal static string RS_Tue {
            get {
                return ResourceManager.GetString("RS_Tue", resourceCulture);
            }
        }
        
        internal static string RS_Update {
            get {
                return ResourceManager.GetString("RS_Update", resourceCulture);
            }
        }
        
        internal static string RS_Wed {
            get {
                return ResourceManager.GetString("RS_Wed", resourceCulture);
            }
        }
    }
}
