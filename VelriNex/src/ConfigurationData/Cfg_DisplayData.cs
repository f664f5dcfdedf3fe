using System.Collections.Generic;
using System.Data;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Display section: the pages of displays keyed by page separator number, the display groups
    /// read from the database, the time-outs and the display features.
    /// </summary>
    public class Cfg_DisplayData
    {
        public StructSectionMaster FObjSectionInfo { get; set; }

        public DisplayOptions FObjOptions { get; set; }

        /// <summary>
        /// Displays of each page, keyed by page separator number (0 up to FNoOfDisplayPageSep).
        /// </summary>
        public Dictionary<int, List<Display>> FDicOfDisplayList { get; set; }

        public Dictionary<int, string> FdicPageSeparatorNoAndName { get; set; }

        public Dictionary<int, bool> FDicConfig { get; set; }

        public int FNoOfDisplayPageSep { get; set; }

        public List<GroupDisplay> FListGroupMaster { get; set; }

        /// <summary>
        /// The display definitions as read from the database.
        /// </summary>
        public DataSet FdsMaster { get; set; }

        public List<Cfg_Parameters> FObjLanguageList { get; set; }

        public List<Cfg_Parameters> FObjListEnergyRecord { get; set; }

        public LimitRecord FDisplayLimit { get; set; }
        public LimitRecord FNormalTimeOutLimit { get; set; }
        public LimitRecord FNormalTimeOutIntervalLimit { get; set; }
        public LimitRecord FAutoScrollingTimeOutLimit { get; set; }
        public LimitRecord FAutoScrollingTimeOutIntervalLimit { get; set; }
        public LimitRecord FDisplayOffTimeOutLimit { get; set; }
        public LimitRecord FDisplayOffTimeOutIntervalLimit { get; set; }
        public LimitRecord FDisplayPageSeparatorNameLenLimit { get; set; }

        public int FSelNormalTimeOut { get; set; }
        public int FSelAutoScrollTimeOut { get; set; }
        public int FSelDisplayOffTimeOut { get; set; }
        public int FSelStartAutoScrollingIndex { get; set; }
        public string FSelDisplayConfigPagePassword { get; set; }
        public string FSelDisplayLanguage { get; set; }

        /// <summary>
        /// Feature bits of the first sub section (OBIS code, import/export sign, rising demand
        /// time, date format and the like).
        /// </summary>
        public int FDisplayFeaturesSS1 { get; set; }

        public int FVectorViewProQ { get; set; }

        /// <summary>
        /// Lowest page the blank page separator check goes down to.
        /// </summary>
        public enum DisplayPageMinNo
        {
            Second = 1
        }
    }

    public class DisplayOptions
    {
        public List<int> FlistSubSecSupp { get; set; }

        public bool FNormalTmOtOptnSup { get; set; }
        public bool FAutoScrlTmOtOptnSup { get; set; }
        public bool FDisplayOffTmOtOptnSup { get; set; }
        public bool FStartAutoScrollOptnSup { get; set; }
        public bool FIndexFirstParamOptnSup { get; set; }
        public bool FDisplayOBISCodeOptnSup { get; set; }
        public bool FDisplayImportExportSignOptnSup { get; set; }
        public bool FDisplayRisingDemandTimeOptnSup { get; set; }
        public bool FDisplayDateFormatOptnSup { get; set; }
        public bool FDisplayConfigPagePasswordOptnSup { get; set; }
        public bool FDisplayLanguageOptnSup { get; set; }
    }

    /// <summary>
    /// One display: the group it comes from, its item code and the three type codes that pick
    /// the history, channel and further detail.
    /// </summary>
    public class Display
    {
        public Display()
        {
        }

        public Display(int AGroupNo, int AItemCode, int AType1Code, int AType2Code, int AType3Code)
        {
            FGroupNo = AGroupNo;
            FItemCode = AItemCode;
            FType1Code = AType1Code;
            FType2Code = AType2Code;
            FType3Code = AType3Code;
        }

        public int FGroupNo { get; set; }

        public int FItemCode { get; set; }

        public int FType1Code { get; set; }

        public int FType2Code { get; set; }

        public int FType3Code { get; set; }

        public int FHistoryTypeCode { get; set; }

        public string FExcludeChnlCode { get; set; }

        public string FDisplayName { get; set; }

        /// <summary>
        /// A new display with the same values, so the copy can be configured apart from the
        /// display it was taken from.
        /// </summary>
        public static Display Copy(Display ASource)
        {
            return (Display)ASource.MemberwiseClone();
        }
    }

    /// <summary>
    /// One display group with its displays.
    /// </summary>
    public class GroupDisplay
    {
        public int FGroupNo { get; set; }

        public string FGroupName { get; set; }

        public string FFramingDescription { get; set; }

        public string FFramingOrder { get; set; }

        public List<Display> FListDisplay { get; set; }
    }
}
