/*
 * Holds the communication settings as plain state: the values chosen for channels A, B, C and TCP,
 * five contact email and phone slots, hardware security and time sync settings, and the lists and
 * limits those choices are picked from. Cfg_GCommsData carries the chosen values and the choice
 * lists. GCommsOptions carries flags saying which settings are supported. TCPProtocolMappingMaster
 * pairs a protocol name with a TCP mapping code. No member runs any logic: every getter returns
 * its stored value and every setter stores what it is given, so checking a value against its list,
 * limit or flag is up to the code that fills these objects.
 */
using System.Collections.Generic;
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// The constructor is empty, so a new object starts with every list and object reference null,
    /// every string null, every int 0 and every bool false until a caller assigns it. Code that
    /// reads a fresh object has to allow for those nulls.
    /// </summary>
    public class Cfg_GCommsData
    {

        #region "Variables"

        /// <summary>
        /// Backing stores for FObjListBaudRate and FObjListProtocol. Each property hands out the
        /// same list instance it holds, so adding to or removing from the returned list changes the
        /// data kept here.
        /// </summary>
        private List<Cfg_Parameters> ObjListBaudRate;
        private List<Cfg_Parameters> ObjListProtocol;
        /// <summary>
        /// Null until assigned, so reading a flag such as FObjOptions.FBaudRateChnASup on a fresh
        /// object throws NullReferenceException.
        /// </summary>
        private GCommsOptions ObjOptions;
        private StructSectionMaster ObjSectionInfo;
        private bool SectionConfigured;

        /// <summary>
        /// The five per-channel protocol lists, numbered 0 to 4, are public fields rather than
        /// properties, and nothing creates them. Each stays null until a caller assigns it, and
        /// nothing here links an index to the lettered channel values below.
        /// </summary>
        public List<Cfg_Parameters> FObjListProtocolChan0;
        public List<Cfg_Parameters> FObjListProtocolChan1;
        public List<Cfg_Parameters> FObjListProtocolChan2;
        public List<Cfg_Parameters> FObjListProtocolChan3;
        public List<Cfg_Parameters> FObjListProtocolChan4;

        #endregion

        #region ConfiguredData

        /// <summary>
        /// Chosen values are kept as the raw strings the caller supplies, with no parsing or range
        /// check. A baud rate such as "9600" is therefore stored as text, and an empty or malformed
        /// string is stored just the same.
        /// </summary>
        private string BaudRateChnA;
        private string BaudRateChnB;
        private string BaudRateChnC;
        private string ProtocolChnA;
        private string ProtocolChnB;
        private string ProtocolChnC;
        /// <summary>
        /// Three TCP protocol strings exist side by side (TCP1, TCP2 and TCP). Each has its own
        /// property, and none is derived from another.
        /// </summary>
        private string ProtocolChnTCP1;
        private string ProtocolChnTCP2;
        private string ProtocolChnTCP;
        /// <summary>
        /// The five email and five phone slots are separate fields rather than a list, so a sixth
        /// entry would need another field and property pair. Unused slots stay null.
        /// </summary>
        private string Email1;
        private string Email2;
        private string Email3;
        private string Email4;
        private string Email5;
        private string Phoneno1;
        private string Phoneno2;
        private string Phoneno3;
        private string Phoneno4;
        private string Phoneno5;
        /// <summary>
        /// Stored as an int, not a bool, so any integer value passes through unchanged; it starts
        /// at 0.
        /// </summary>
        private int MeterRdngOnBattery;
        private string BusAddressChnB;
        private string BusAddressChnC;
        /// <summary>
        /// Communication module choices are ints for channel B, channel C and the TCP channel. Each
        /// starts at 0, since no constructor assigns them.
        /// </summary>
        private int CommModuleChnB;
        private int CommModuleChnC;
        private int CommModuleTCPChn;
        private bool IsReadConfiguration;
        #endregion

        public bool FSectionConfigured
        {
            get { return SectionConfigured; }
            set
            { SectionConfigured = value; }
        }
        public StructSectionMaster FObjSectionInfo
        {
            get { return ObjSectionInfo; }
            set { ObjSectionInfo = value; }
        }
        public GCommsOptions FObjOptions
        {
            get { return ObjOptions; }
            set { ObjOptions = value; }
        }
        public Cfg_GCommsData()
        {
        }

        #region "Configured data"

        public string FBaudRateChnA
        {
            get { return BaudRateChnA; }
            set { BaudRateChnA = value; }
        }
        public string FBaudRateChnB
        {
            get { return BaudRateChnB; }
            set { BaudRateChnB = value; }
        }
        public string FBaudRateChnC
        {
            get { return BaudRateChnC; }
            set { BaudRateChnC = value; }
        }
        public string FProtocolChnA
        {
            get { return ProtocolChnA; }
            set { ProtocolChnA = value; }
        }
        public string FProtocolChnB
        {
            get { return ProtocolChnB; }
            set { ProtocolChnB = value; }
        }
        public string FProtocolChnC
        {
            get { return ProtocolChnC; }
            set { ProtocolChnC = value; }
        }
        public string FProtocolChnTCP1
        {
            get { return ProtocolChnTCP1; }
            set { ProtocolChnTCP1 = value; }
        }
        public string FProtocolChnTCP2
        {
            get { return ProtocolChnTCP2; }
            set { ProtocolChnTCP2 = value; }
        }

        public string FEmail1
        {
            get { return Email1; }
            set { Email1 = value; }
        }
        public string FEmail2
        {
            get { return Email2; }
            set { Email2 = value; }
        }
        public string FEmail3
        {
            get { return Email3; }
            set { Email3 = value; }
        }
        public string FEmail4
        {
            get { return Email4; }
            set { Email4 = value; }
        }
        public string FEmail5
        {
            get { return Email5; }
            set { Email5 = value; }
        }
        public string FPhoneno1
        {
            get { return Phoneno1; }
            set { Phoneno1 = value; }
        }
        public string FPhoneno2
        {
            get { return Phoneno2; }
            set { Phoneno2 = value; }
        }
        public string FPhoneno3
        {
            get { return Phoneno3; }
            set { Phoneno3 = value; }
        }
        public string FPhoneno4
        {
            get { return Phoneno4; }
            set { Phoneno4 = value; }
        }
        public string FPhoneno5
        {
            get { return Phoneno5; }
            set { Phoneno5 = value; }
        }
        public string FProtocolChnTCP
        {
            get { return ProtocolChnTCP; }
            set { ProtocolChnTCP = value; }
        }
        public int FMeterRdngOnBattery
        {
            get { return MeterRdngOnBattery; }
            set { MeterRdngOnBattery = value; }
        }
        public string FBusAddressChnB
        {
            get { return BusAddressChnB; }
            set
            { BusAddressChnB = value; }
        }
        public string FBusAddressChnC
        {
            get { return BusAddressChnC; }
            set
            { BusAddressChnC = value; }
        }
        public int FCommModuleChnB
        {
            get { return CommModuleChnB; }
            set
            {
                CommModuleChnB = value;
            }
        }
        public int FCommModuleChnC
        {
            get { return CommModuleChnC; }
            set { CommModuleChnC = value; }
        }
        public int FCommModuleTCPChn
        {
            get { return CommModuleTCPChn; }
            set { CommModuleTCPChn = value; }
        }
        public bool FIsReadConfiguration
        {
            get { return IsReadConfiguration; }
            set
            { IsReadConfiguration = value; }
        }

        /// <summary>
        /// Hardware security settings are two permission flags, a selected level held as an int and
        /// an unlocked flag, starting false, 0 and false. The selected level is not checked against
        /// FObjHWSecuritylevelsList here.
        /// </summary>
        private bool HWPermitMeasuringConfg;
        public bool FHWPermitMeasuringConfg { get { return HWPermitMeasuringConfg; } set { HWPermitMeasuringConfg = value; } }

        private int HWSecurityLevelSelected;
        public int FHWSecurityLevelSelected { get { return HWSecurityLevelSelected; } set { HWSecurityLevelSelected = value; } }

        private bool HWSecurityUnlocked;
        public bool FHWSecurityUnlocked { get { return HWSecurityUnlocked; } set { HWSecurityUnlocked = value; } }

        private bool HWPermitMeasuringCallibLEDConfig;
        public bool FHWPermitMeasuringCallibLEDConfig { get { return HWPermitMeasuringCallibLEDConfig; } set { HWPermitMeasuringCallibLEDConfig = value; } }

        #endregion

        #region Limits

        /// <summary>
        /// Master protocol list, held apart from ObjListProtocol and the per-channel lists. This
        /// class does not derive or filter any one of these lists from another.
        /// </summary>
        private List<Cfg_Parameters> ObjProtocolMasterList;

        public List<Cfg_Parameters> FObjProtocolMasterList
        {
            get { return ObjProtocolMasterList; }
            set
            {
                ObjProtocolMasterList = value;
            }
        }
        public List<Cfg_Parameters> FObjListBaudRate
        {
            get { return ObjListBaudRate; }
            set
            {
                ObjListBaudRate = value;
            }
        }
        public List<Cfg_Parameters> FObjListProtocol
        {
            get { return ObjListProtocol; }
            set
            {
                ObjListProtocol = value;
            }
        }

        /// <summary>
        /// Auto-properties with no initializer, so all three limits are null until assigned. No
        /// setter above checks a value against them.
        /// </summary>
        public LimitRecord FModbusIDLimit { get; set; }

        public LimitRecord FPhysicalIDLimit { get; set; }

        public LimitRecord FBatteryModeLimit { get; set; }

        /// <summary>
        /// Each entry maps one protocol name to a TCP mapping code. Searching by name, and handling
        /// two entries with the same name, is left to the code that reads the list.
        /// </summary>
        private List<TCPProtocolMappingMaster> ObjListTCPProtocolMapping;

        public List<TCPProtocolMappingMaster> FObjListTCPProtocolMapping
        {
            get { return ObjListTCPProtocolMapping; }
            set
            {
                ObjListTCPProtocolMapping = value;
            }
        }


        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<Cfg_Parameters> FObjHWSecuritylevelsList { get; set; }

        #endregion


        //Time Sync

        public List<UTCTimeZones> FObjUTCTimeZoneList { get; set; }

        /// <summary>
        /// Both time sync limits are null until assigned, like the other limits.
        /// </summary>
        public LimitRecord FTimeSynLimit { get; set; }

        public LimitRecord FUTCOffsetLimit { get; set; }

        public bool FIsTimeSyncConfigured { get; set; }

        /// <summary>
        /// The primary and backup SNTP addresses are plain strings with no format check.
        /// </summary>
        public string FSNTPIPAddressPrimary { get; set; }

        /// <summary>
        /// Nullable, so an interval that was never set (null) can be told apart from an explicit 0.
        /// Reading .Value while it is null throws InvalidOperationException, so callers check
        /// HasValue first.
        /// </summary>
        public int? FSyncInterval { get; set; }

        /// <summary>
        /// Nullable for the same reason as FSyncInterval.
        /// </summary>
        public int? FUTCTimeOffset { get; set; }
        public string FSNTPIPAddressBackup { get; set; }
    }

    /// <summary>
    /// Every flag starts false and the sub-section list starts null, so an options object that was
    /// never filled reports nothing as supported.
    /// </summary>
    public class GCommsOptions
    {
        #region Variables
        private bool BaudRateChnASup;
        private bool BaudRateChnBSup;
        private bool BaudRateChnCSup;
        private bool NPBaudRateChnASup;
        private bool NPBaudRateChnBSup;
        private bool PortSwicthStateSup;
        private bool ModBudIDSup;
        private bool ProtModeChnASup;
        private bool ProtModeChnBSup;
        private bool ProtModeChnCSup;
        private bool ProtModeChnTCP1Sup;
        private bool ProtModeChnTCP2Sup;
        private bool MeterRdngOnBatteryChnASup;
        private bool HWSecuritySupport;
        private bool HWSecuritySaveTariffAllowed;
        private bool Sms;
        private bool Email;
        /// <summary>
        /// The property returns and stores this list reference itself, not a copy.
        /// </summary>
        private List<int> listSubSecSupp;
        private bool HWSecurityForCallibLED;

        /// <summary>
        /// Single SNTP support and dual SNTP support are independent flags; setting the dual flag
        /// does not set the single one.
        /// </summary>
        private bool SNTPConfigurationSupport;

        private bool DualSNTPConfigurationSupport;
        #endregion

        #region Properties

        public List<int> FlistSubSecSupp
        {
            get
            {
                return listSubSecSupp;
            }
            set
            {
                listSubSecSupp = value;
            }
        }

        public bool FBaudRateChnASup
        {
            get
            {
                return BaudRateChnASup;
            }
            set
            {
                BaudRateChnASup = value;
            }
        }
        public bool FBaudRateChnBSup
        {
            get
            {
                return BaudRateChnBSup;
            }
            set
            {
                BaudRateChnBSup = value;
            }
        }
        public bool FBaudRateChnCSup
        {
            get
            {
                return BaudRateChnCSup;
            }
            set
            {
                BaudRateChnCSup = value;
            }
        }


        public bool FProtModeChnASup
        {
            get
            {
                return ProtModeChnASup;
            }
            set
            {
                ProtModeChnASup = value;
            }
        }
        public bool FProtModeChnBSup
        {
            get
            {
                return ProtModeChnBSup;
            }
            set
            {
                ProtModeChnBSup = value;
            }
        }
        public bool FProtModeChnCSup
        {
            get
            {
                return ProtModeChnCSup;
            }
            set
            {
                ProtModeChnCSup = value;
            }
        }
        public bool FProtModeChnTCP1Sup
        {
            get
            {
                return ProtModeChnTCP1Sup;
            }
            set
            {
                ProtModeChnTCP1Sup = value;
            }
        }
        public bool FProtModeChnTCP2Sup
        {
            get
            {
                return ProtModeChnTCP2Sup;
            }
            set
            {
                ProtModeChnTCP2Sup = value;
            }
        }
        public bool FMeterRdngOnBatteryChnASup
        {
            get
            {
                return MeterRdngOnBatteryChnASup;
            }
            set
            {
                MeterRdngOnBatteryChnASup = value;
            }
        }
        public bool FHWSecuritySupport
        {
            get { return HWSecuritySupport; }
            set
            {
                HWSecuritySupport = value;
            }
        }

        public bool FHWSecuritySaveTariffAllowed
        {
            get { return HWSecuritySaveTariffAllowed; }
            set
            {
                HWSecuritySaveTariffAllowed = value;
            }
        }
        public bool FSms
        {
            get { return Sms; }
            set
            {
                Sms = value;
            }
        }
        public bool FEmail
        {
            get { return Email; }
            set
            {
                Email = value;
            }
        }
        public bool FHWSecurityForCallibLED
        {
            get { return HWSecurityForCallibLED; }
            set
            {
                HWSecurityForCallibLED = value;
            }
        }

        public bool FSNTPConfigurationSupport
        {
            get { return SNTPConfigurationSupport; }
            set
            {
                SNTPConfigurationSupport = value;
            }
        }

        public bool FDualSNTPConfigurationSupport
        {
            get { return DualSNTPConfigurationSupport; }
            set
            {
                DualSNTPConfigurationSupport = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Both strings start null and neither is validated, so an entry may hold a name with no code
    /// or a code with no name.
    /// </summary>
    public class TCPProtocolMappingMaster
    {
        private string ProtocolName;
        private string TCPMappingCode;
        

        public string FProtocolName
        {
            get { return ProtocolName; }
            set { ProtocolName = value; }
        }
        public string FTCPMappingCode
        {
            get { return TCPMappingCode; }
            set { TCPMappingCode = value; }
        }
       
    }
}
