/*
 * Runs a meter session over DLMS on top of the base connection controller: it opens the physical
 * link, builds a SecureDLMSClient on that link, authenticates, and then issues reads, writes and
 * profile reads. The object addresses for those calls come from the OBIS lookup tables in the
 * master configuration. Most commands follow one path: look up a class ID, OBIS code string and
 * attribute by data ID or section, pack them into a DLMSRequiredInput with no selector, call the
 * client, and turn its DLMS error code into a ReadWriteError value. The shared client field is
 * created by the open methods, so SetDLMSKey, SetPassword and every command need one of those to
 * have run first. The key, password and level are stored here and applied to the client only when
 * PerformDLMSHandShaking runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using VelriNex.ConfigurationData;
using DLMS;
using static DLMS.DataStructure;
using DLMS.Interpretaion;
using Spark.Communication;
using ObteVan;
using Spark.Extensions;
using SEMDLMSReading;
using static ZalviLin.ConstantDeclaration;

namespace TorreRo
{
    /// <summary>
    /// Overrides GetMeterSerialNumber, DownloadConfigurationToMeter and ReadConfigurationFromMeter
    /// with DLMS versions that take their object addresses from the OBIS lookup tables.
    /// </summary>
    public class DLMSConnectionController : AConnectionController
    {

        /// <summary>
        /// The one client every command talks through. It is null until OpenDLMSConnection or
        /// OpenDLMSConnectionIEC1107 runs, and it is rebuilt on each open.
        /// GetDLMSTariffDataWithHeader sets it back to null, so a command issued after that method
        /// needs a fresh open.
        /// </summary>
        private SecureDLMSClient objDLMSClientController;
        /// <summary>
        /// The key and password last given by the caller. They are kept so
        /// AssignDLMSAuthenticationParameters can tell whether to fall back to a level's default,
        /// which it does only when the stored value is null or empty.
        /// </summary>
        private string DLMSKey = string.Empty;
        private string DLMSPassword = string.Empty;

        /// <summary>
        /// Holds the OBISCodeMaster and OBISCodeReading tables that give each command its class ID,
        /// OBIS code string and attribute.
        /// </summary>
        private Cfg_MasterData objMasterConfig;
        /// <summary>
        /// Index stored by SetPasswordLevel and turned into a CoP5 level during handshaking; set it
        /// before calling PerformDLMSHandShaking.
        /// </summary>
        private int PasswordLevel;
        #region Constructor
        /// <summary>
        /// Only keeps the master configuration; no client exists until an open method runs.
        /// </summary>
        public DLMSConnectionController(Cfg_MasterData AMasterConfig)
        {
            objMasterConfig = AMasterConfig;
        }

        #region Private Methods
        /// <summary>
        /// Finds the single OBISCodeMaster row that matches data ID, section ID and operation mode,
        /// and returns it through the ref argument. SingleOrDefault throws
        /// InvalidOperationException when more than one row matches, so the table must hold at most
        /// one row per combination. That exception escapes callers that have no try block, such as
        /// OpenDLMSConnection and GetMeterSerialNumber. Lookups by data ID pass section 0, while
        /// configuration lookups pass data ID 0 with a section number.
        /// </summary>
        private bool GetOBISCodeDetails(ref OBISCodeMaster aOBISCodeDetail, int aOpeartionType, int aDataID = 0, int aSectionID = 0)
        {
            aOBISCodeDetail = objMasterConfig.FListOBISCodeMaster.Where(row => row.DataID == aDataID
                            && row.SectionID == aSectionID && row.OperationMode == aOpeartionType
                            ).AsEnumerable().SingleOrDefault();
            // A miss leaves aOBISCodeDetail null, replacing whatever object the caller passed in.
            if (aOBISCodeDetail == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects every reading row for a session. When OBISCodeID is nonzero the rows are
        /// narrowed to that one ID; 0 means the whole session.
        /// </summary>
        private bool GetOBISCodeReadingDetails(ref List<OBISCodeReading> aOBISCodeReadingDetail, int aSessionID, int aDLMSVersion, int OBISCodeID = 0)
        {
            if (OBISCodeID != 0)
            {
                aOBISCodeReadingDetail = objMasterConfig.FListObisCodeReading.Where(
                                        row => row.SessionID == aSessionID && row.OBISCodeID == OBISCodeID).AsEnumerable().ToList();
            }
            else
            {
                aOBISCodeReadingDetail = objMasterConfig.FListObisCodeReading.Where(
                                        row => row.SessionID == aSessionID).AsEnumerable().ToList();
            }
            // ToList returns an empty list rather than null when nothing matches, so an empty
            // session still reaches the caller as true with zero rows.
            if (aOBISCodeReadingDetail == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the configured link type onto the client's connection type. Link types other than
        /// OPTICAL and TCPIP fall through to the eTCP default.
        /// </summary>
        private ConnectionTypeDLMS GetDLMSConnectionType()
        {
            ConnectionTypeDLMS ConnectionType = ConnectionTypeDLMS.eTCP;
            switch (CommSettings.FConnectionType)
            {
                case eConnectionType.OPTICAL:
                    ConnectionType = ConnectionTypeDLMS.eOPTICAL;
                    break;
                case eConnectionType.TCPIP:
                    // On TCPIP the port alone decides gateway mode: port 11111 gives
                    // eTCPIP_GATEWAY and any other port gives eTCPIP.
                    if (CommSettings.FPort == 11111)
                    {
                        ConnectionType = ConnectionTypeDLMS.eTCPIP_GATEWAY;
                    }
                    else
                    {
                        ConnectionType = ConnectionTypeDLMS.eTCPIP;
                    }
                    break;

            }
            return ConnectionType;
        }

        /// <summary>
        /// Builds a new SecureDLMSClient on objIConnection, replacing any earlier client. Logging,
        /// timeout and retry settings come from LibraryIniProperties, and the link type and IEC
        /// 1107 flag come from CommSettings. Both open methods call it only after
        /// SetConnectionProviderBehaviour and a successful OpenConnection, so the client is built
        /// for the settings just applied.
        /// </summary>
        private void InitializeDLMSClientController()
        {
            SupportedProperties DLMSProperty = new SupportedProperties();
            DLMSProperty.CommLogFileName = LibraryIniProperties.CommLogFileName;
            DLMSProperty.IsLogData = LibraryIniProperties.IsLogData;
            DLMSProperty.TCPConnectionTimeOut = LibraryIniProperties.TCPIPConnectionTimeout;
            DLMSProperty.MaxRetries = LibraryIniProperties.MaxRetries;
            DLMSProperty.IsIEC1107Port = CommSettings.FIsIEC1107Port;

            DLMSProperty.ConnectionType = GetDLMSConnectionType();
            objDLMSClientController = new SecureDLMSClient(objIConnection, DLMSProperty);
        }
        #endregion

        /// <summary>
        /// Opens the link, builds the client, then handshakes at the lowest level with client ID 16
        /// and password level 0. Any stored key, password or level is ignored here. Returns false
        /// if the link fails to open, if the configuration has no DLMS_HandShake read row, or if
        /// DoHandShaking returns anything other than NoError.
        /// </summary>
        public bool OpenDLMSConnection(Cfg_ComSettings ACommSettings)
        {
            bool IsOpenSuccessful = false;
            OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
            SetConnectionProviderBehaviour(ACommSettings);
            if (OpenConnection(false) == false)
            {
                return false;
            }

            InitializeDLMSClientController();
            if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_HandShake) == false)
            {
                return false;
            }
            DLMSRequiredInput aDlmsReqParams = new DLMSRequiredInput();
            aDlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
            aDlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
            aDlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
            aDlmsReqParams.IsScaler = false;
            aDlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;

            // These are the same values the LEVEL_NO_SECURITY branch of
            // AssignDLMSAuthenticationParameters assigns.
            objDLMSClientController.clientID = 16;
            objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel0;
            if (objDLMSClientController.DoHandShaking() == (int)DlmsErrorCode.NoError)
            {
                IsOpenSuccessful = true;
            }

            return IsOpenSuccessful;

        }
        #region Lower Level IEC1107 handshake

        /// <summary>
        /// IEC 1107 variant. It pauses, opens the link, builds the client and checks that a
        /// DLMS_HandShake row exists, but it sends no DLMS handshake itself. It returns true once
        /// those steps pass.
        /// </summary>
        public bool OpenDLMSConnectionIEC1107(Cfg_ComSettings ACommSettings)
        {
            // Add a delay of 200ms to ensure that Meter is ready for frameNo 1
            Thread.Sleep(200);
            OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
            SetConnectionProviderBehaviour(ACommSettings);
            if (OpenConnection(false) == false)
            {
                return false;
            }
            InitializeDLMSClientController();
            if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_HandShake) == false)
            {
                return false;
            }
            DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
            dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
            dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
            dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
            dlmsReqParams.IsScaler = false;
            dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;

            return true;
        }
        #endregion
        /// <summary>
        /// Stores the key and pushes it into the current client straight away. The client must
        /// already exist, so call this after an open method. A nonempty key stored here stops
        /// AssignDLMSAuthenticationParameters from loading a level's default key.
        /// </summary>
        public void SetDLMSKey(string aDLMSKey)
        {
            DLMSKey = aDLMSKey;
            objDLMSClientController.SetDLMSKey(DLMSKey);
        }
        /// <summary>
        /// The password is stored untrimmed, but the client receives it with trailing spaces
        /// removed; for example "abcd  " is sent as "abcd". An all-space password counts as
        /// nonempty for the level 1 default check, yet reaches the client as an empty string. Like
        /// SetDLMSKey, this needs an existing client.
        /// </summary>
        public void SetPassword(string aPassword)
        {
            DLMSPassword = aPassword;
            objDLMSClientController.SetPassword(DLMSPassword.TrimEnd(' '));
        }
        public void SetPasswordLevel(int aPasswordLevel)
        {
            PasswordLevel = aPasswordLevel;
        }
        /// <summary>
        /// Ends the session: optical links get sendDISC and every other link type gets sendRLRQ. It
        /// does nothing when no client exists. Any exception is logged rather than rethrown, so a
        /// failure here does not reach the caller.
        /// </summary>
        public void SendDisconnect()
        {
            try
            {
                if (objDLMSClientController != null)
                {
                    if (GetDLMSConnectionType() != ConnectionTypeDLMS.eOPTICAL)
                    {
                        objDLMSClientController.sendRLRQ();
                    }
                    else
                    {
                        objDLMSClientController.sendDISC();
                    }
                    // On an IEC 1107 port a 200 ms pause follows, the same length as the pause at
                    // the start of OpenDLMSConnectionIEC1107.
                    if (CommSettings.FIsIEC1107Port == true)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
            catch (Exception aException)
            {
                Logger.Log("SendDisconnect, DLMSConnectionController = ", aException.Message);
            }
        }

        /// <summary>
        /// Asks a fresh SecureDLMSClient, built without a connection or properties, to pack the
        /// configuration bytes with the header described by the
        /// DLMS_CONFIGURATION_PACKING_WITH_HEADER row. The packed bytes come back through
        /// aTatiffwithHeader, which stays null on an early exit, and the client's status code is
        /// returned unchanged. A missing row returns DLMSReadWriteStatus.OBIS_NOT_FOUND_FAIL, which
        /// belongs to a different enum from the ReadWriteError codes most methods here return.
        /// </summary>
        public int GetDLMSTariffDataWithHeader(Collection<List<byte>> AColConfigTariff, out byte[] aTatiffwithHeader)
        {
            aTatiffwithHeader = null;
            try
            {
                string strConfigData = string.Empty;
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                // This overwrites the session client held in the field, and the finally block
                // below sets the field to null. Any open session's client is therefore gone after
                // this call.
                objDLMSClientController = new SecureDLMSClient();
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_CONFIGURATION_PACKING_WITH_HEADER) == false)
                {
                    return (int)DLMSReadWriteStatus.OBIS_NOT_FOUND_FAIL;
                }
                // The byte lists are flattened into one hex string before packing;
                // DownloadConfigurationToMeter uses the same conversion.
                strConfigData = CommonLibrary.ConvertListToHexString(AColConfigTariff);
                List<DLMSRequiredInput> alstDlmsReqParams = null;
                alstDlmsReqParams = new List<DLMSRequiredInput>();
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                DataSelectivity selectivity = new DataSelectivity();
                selectivity.selector = SELECTOR_ENUM.NO_SELECTOR;
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                alstDlmsReqParams.Add(dlmsReqParams);
                objDLMSClientController.SetDLMSRequiredInputProperties(alstDlmsReqParams, selectivity);
                return objDLMSClientController.GetDLMSTariffDataWithHeader(dlmsReqParams, strConfigData, ref aTatiffwithHeader);
            }
            finally
            {
                // Runs on every exit. No catch exists in this method, so an exception still
                // reaches the caller after the field is cleared.
                if (objDLMSClientController != null)
                {
                    objDLMSClientController = null;
                }
            }
        }

        #region DLMS commands

        /// <summary>
        /// Authenticates the opened session at the level chosen by SetPasswordLevel, using the
        /// stored credentials or the level's defaults. It needs a client from an open method. If
        /// the configuration has no DLMS_HandShake read row it returns OBIS_NOT_FOUND_FAIL.
        /// </summary>
        public int PerformDLMSHandShaking()
        {
            int iResult = (int)ReadWriteError.Success;
            OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
            if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_HandShake) == false)
            {
                return (int)ReadWriteError.OBIS_NOT_FOUND_FAIL;
            }

            DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
            dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
            dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
            dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
            // Must run before DoHandShaking, because it sets the client ID, the mechanism and any
            // default key or password on the client.
            AssignDLMSAuthenticationParameters();
            iResult = objDLMSClientController.DoHandShaking();

            // Success is returned as the raw NoError code. A decryption error from the module or a
            // challenge mismatch becomes DLMS_AUTHENTICATION_FAIL, and every other code becomes
            // DLMS_HANDSHAKING_FAIL.
            switch (iResult)
            {
                case (int)DlmsErrorCode.NoError:
                    return iResult;
                case (int)DlmsErrorCode.FatalDlmsDycryptionErrorFromModule:
                case (int)DlmsErrorCode.ClientAndServerChallengeMismatch:
                    return (int)ReadWriteError.DLMS_AUTHENTICATION_FAIL;
                default:
                    return (int)ReadWriteError.DLMS_HANDSHAKING_FAIL;
            }
        }

        /// <summary>
        /// Translates PasswordLevel into a client ID and an authentication mechanism. No security
        /// uses client 16 with mechanism level 0; level 1 uses 24 and level 2 uses 32, both with
        /// mechanism level 1. Levels 3 to 6 use 48, 64, 80 and 96 with mechanism level 2. A level
        /// that matches no case changes nothing on the client.
        /// </summary>
        private void AssignDLMSAuthenticationParameters()
        {
            DLMSClassConstants.CoP5PasswordLevel aCoP5LevelType = DLMSClassConstants.EnumIndexToCoP5Level(PasswordLevel);
            switch (aCoP5LevelType)
            {
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_NO_SECURITY:
                    objDLMSClientController.clientID = 16;
                    objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel0;
                    break;
                // LEVEL_0 has no body, so clientID and auth_mech keep whatever the client already
                // holds, such as the 16 and level 0 set by OpenDLMSConnection.
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_0:
                    break;
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_1:
                    objDLMSClientController.clientID = 24;
                    objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel1;
                    // The default password is loaded only when none was stored; a stored password
                    // was already sent to the client by SetPassword.
                    if (string.IsNullOrEmpty(DLMSPassword))
                    {
                        objDLMSClientController.SetPassword(DLMSClassConstants.LEVEL_0_COP5_DEFAULT_PASSWORD);
                    }
                    break;
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_2:
                    // Unlike level 1, this level loads no default password, so it uses whatever
                    // SetPassword supplied.
                    objDLMSClientController.clientID = 32;
                    objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel1;
                    break;
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_3:
                    objDLMSClientController.clientID = 48;
                    objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel2;
                    // Each of levels 3 to 6 loads its own default key when DLMSKey is null or
                    // empty. Otherwise the key already pushed by SetDLMSKey stays in use.
                    if (string.IsNullOrEmpty(DLMSKey))
                    {
                        objDLMSClientController.SetDLMSKey(DLMSClassConstants.LEVEL_3_AES_KEY);
                    }
                    break;
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_4:
                    objDLMSClientController.clientID = 64;
                    objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel2;
                    if (string.IsNullOrEmpty(DLMSKey))
                    {
                        objDLMSClientController.SetDLMSKey(DLMSClassConstants.LEVEL_4_AES_KEY);
                    }
                    break;
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_5:
                    objDLMSClientController.clientID = 80;
                    objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel2;
                    if (string.IsNullOrEmpty(DLMSKey))
                    {
                        objDLMSClientController.SetDLMSKey(DLMSClassConstants.LEVEL_5_AES_KEY);
                    }
                    break;
                case DLMSClassConstants.CoP5PasswordLevel.LEVEL_6:
                    objDLMSClientController.clientID = 96;
                    objDLMSClientController.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel2;
                    if (string.IsNullOrEmpty(DLMSKey))
                    {
                        objDLMSClientController.SetDLMSKey(DLMSClassConstants.LEVEL_6_AES_KEY);
                    }
                    break;
            }
        }


        /// <summary>
        /// Reads the object named by the DLMS_DEVICE_MANUFACTURER row and returns the client's text
        /// for it. A missing row or any exception gives an empty string, and the exception is
        /// logged.
        /// </summary>
        public string GetLogicalDeviceName()
        {
            string LogicalDeviceName = string.Empty;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_DEVICE_MANUFACTURER) == true)
                {
                    DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                    dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                    dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                    dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                    dlmsReqParams.IsScaler = false;

                    dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                    LogicalDeviceName = objDLMSClientController.GetLogicalDeviceName(dlmsReqParams);
                }
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetLogicalDeviceName - On Exe: " + aException.Message);
            }
            return LogicalDeviceName;
        }

        /// <summary>
        /// Reads profile data for a session into a new ProfileMeterData, which replaces the
        /// caller's object. The session's reading rows become request entries, a selector is chosen
        /// from the session and range arguments, and the client's result is mapped. NoError stays
        /// as it is, ReadWriteDenied becomes READWRITE_DENIED, and anything else becomes
        /// CORRUPTED_BILLING_DATA.
        /// </summary>
        public int ReadProfileData(int aSessionID, int dLMSVersion, ref ProfileMeterData objProfileMeterData, int fromEntry = 0, int toEntry = 0, DateTime fromDate = new DateTime(), DateTime ToDate = new DateTime(), int OBISCodeID = 0)
        {
            List<OBISCodeReading> alstOBISCodeReadingDetail = new List<OBISCodeReading>();
            List<DLMSRequiredInput> alstDlmsReqParams = null;
            byte Result = (int)ReadWriteError.Success;
            try
            {
                DLMSRequiredInput dlmsReqParams;
                // Reached only when the lookup returns false; an empty session passes this check
                // with zero entries.
                if (GetOBISCodeReadingDetails(ref alstOBISCodeReadingDetail, aSessionID, dLMSVersion, OBISCodeID) == false)
                {
                    return (int)ReadWriteError.READING_REQUIREMENT_EMPTY;
                }
                alstDlmsReqParams = new List<DLMSRequiredInput>();
                // Each row is added twice. First IsScaler is set to false with the row's OBIS
                // code; then IsScaler is switched to true and the code to ScalarOBISCode before
                // the second add. So n rows give 2n list entries.
                for (int ListIndex = 0; ListIndex < alstOBISCodeReadingDetail.Count; ListIndex++)
                {
                    dlmsReqParams = new DLMSRequiredInput();
                    dlmsReqParams.ClassId = (byte)alstOBISCodeReadingDetail[ListIndex].ClassID;
                    dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(alstOBISCodeReadingDetail[ListIndex].OBISCode);
                    dlmsReqParams.AttributeId = (byte)alstOBISCodeReadingDetail[ListIndex].AttributeID;

                    dlmsReqParams.IsScaler = false;
                    alstDlmsReqParams.Add(dlmsReqParams);

                    dlmsReqParams.IsScaler = true;
                    dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(alstOBISCodeReadingDetail[ListIndex].ScalarOBISCode);
                    alstDlmsReqParams.Add(dlmsReqParams);
                }
                DataSelectivity selectivity = new DataSelectivity();
                // Billing and load survey sessions use entry-range selection only when fromEntry
                // and toEntry are both positive. For example, fromEntry 3 and toEntry 10 give
                // SELECTOR_2 with offset 3 and count 10, while leaving either at 0 reads with no
                // selector.
                if (aSessionID == (int)Session.BILLING || aSessionID == (int)Session.LOAD_SURVEY)
                {
                    if (fromEntry > 0 && toEntry > 0)
                    {
                        selectivity.selector = SELECTOR_ENUM.SELECTOR_2;
                        selectivity.offset = (uint)fromEntry;
                        selectivity.count = (uint)toEntry;
                    }
                    else
                    {
                        selectivity.selector = SELECTOR_ENUM.NO_SELECTOR;
                    }
                }
                else if (aSessionID == (int)Session.ALL_MD_TS_DATA_SWITCH_BILLING_SCALER)
                {
                    // This session selects by date range. If the caller gives no dates, both
                    // bounds are DateTime.MinValue, the value that new DateTime() produces.
                    selectivity.selector = SELECTOR_ENUM.SELECTOR_1;
                    selectivity.startDate = fromDate;
                    selectivity.endDate = ToDate;
                }
                else
                {
                    selectivity.selector = SELECTOR_ENUM.NO_SELECTOR;
                }
                List<DLMSRequiredInput> list = new List<DLMSRequiredInput>();
                // The list returned here, not alstDlmsReqParams, is what ReadProfileData receives.
                list = objDLMSClientController.SetDLMSRequiredInputProperties(alstDlmsReqParams, selectivity);
                objProfileMeterData = new ProfileMeterData();
                Result = objDLMSClientController.ReadProfileData(list, objProfileMeterData, (Session)aSessionID);
                if (Result != (int)DlmsErrorCode.NoError)
                {
                    if (Result == (int)DlmsErrorCode.ReadWriteDenied)
                    {
                        Result = (int)ReadWriteError.READWRITE_DENIED;
                    }
                    else
                    {
                        Result = (int)ReadWriteError.CORRUPTED_BILLING_DATA;
                    }
                }
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "ReadProfileData - On Exe: " + aException.Message);
                // An exception keeps any error already mapped. Only a Result still equal to
                // NoError is replaced with READING_REQUIREMENT_EMPTY.
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    Result = (int)ReadWriteError.READING_REQUIREMENT_EMPTY;
                }

            }
            return Result;
        }

        #region Ethernet specific DLMS command methods


        // To Get IPV4 for Specific Ethernet Port
        public int GetIPV4SetupDetialsForEthernetPort(EthernetPortID EthNo, DLMS_EthernetConfiguration aDlmsEthernetrConfig)
        {
            // Reads the IP address, subnet mask and gateway for one port, in that order, into the
            // matching dlmsEth0 or dlmsEth1 block. Each integer is turned into dotted text by
            // ConvertIntToIPStr. Eth0 and Eth1 differ only in the logical name, 0.0.25.1.0.255
            // versus 0.1.25.1.0.255. The first failing read returns GET_OBIS_FAIL with the earlier
            // fields already filled, and a port other than Eth0 or Eth1 reads nothing and returns
            // Success.
            byte Result = (int)ReadWriteError.Success;
            try
            {
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                DLMS_UNION aGetData = new DLMS_UNION();
                dlmsReqParams.ClassId = (byte)C_CLASS_ID.IPv4Setup;

                if (EthNo == EthernetPortID.Eth0)
                {
                    dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode("0.0.25.1.0.255");
                    dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                    // Get IPV4 of Ethernet Port0
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_IPAddress;
                    // One request object and one union are reused for all three reads; only
                    // AttributeId changes between them.
                    Result = objDLMSClientController.GetData(dlmsReqParams, ref aGetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.GET_OBIS_FAIL;
                    }
                    aDlmsEthernetrConfig.dlmsEth0.IPAddress = aDlmsEthernetrConfig.ConvertIntToIPStr(aGetData.ipV4.IPAddress);
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_SubnetMask;
                    Result = objDLMSClientController.GetData(dlmsReqParams, ref aGetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.GET_OBIS_FAIL;
                    }
                    aDlmsEthernetrConfig.dlmsEth0.Subnetmask = aDlmsEthernetrConfig.ConvertIntToIPStr(aGetData.ipV4.SubnetMask);
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_GatewayIPAddress;
                    Result = objDLMSClientController.GetData(dlmsReqParams, ref aGetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.GET_OBIS_FAIL;
                    }
                    aDlmsEthernetrConfig.dlmsEth0.Gateway = aDlmsEthernetrConfig.ConvertIntToIPStr(aGetData.ipV4.Gateway_IP_addr);
                }
                else if (EthNo == EthernetPortID.Eth1)
                {
                    dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode("0.1.25.1.0.255");
                    dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                    // Get IPV4 of Ethernet Port1
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_IPAddress;
                    Result = objDLMSClientController.GetData(dlmsReqParams, ref aGetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.GET_OBIS_FAIL;
                    }
                    aDlmsEthernetrConfig.dlmsEth1.IPAddress = aDlmsEthernetrConfig.ConvertIntToIPStr(aGetData.ipV4.IPAddress);
                    // Get Subnetmask of Ethernet Port1
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_SubnetMask;
                    Result = objDLMSClientController.GetData(dlmsReqParams, ref aGetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.GET_OBIS_FAIL;
                    }
                    aDlmsEthernetrConfig.dlmsEth1.Subnetmask = aDlmsEthernetrConfig.ConvertIntToIPStr(aGetData.ipV4.SubnetMask);
                    // Get Gateway of Ethernet Port1
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_GatewayIPAddress;
                    Result = objDLMSClientController.GetData(dlmsReqParams, ref aGetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.GET_OBIS_FAIL;
                    }
                    aDlmsEthernetrConfig.dlmsEth1.Gateway = aDlmsEthernetrConfig.ConvertIntToIPStr(aGetData.ipV4.Gateway_IP_addr);
                }
            }
            catch (Exception aException)
            {
                // Exceptions follow the same rule as in ReadProfileData: a result still equal to
                // NoError becomes READING_REQUIREMENT_EMPTY.
                Logger.Log("DLMSConnectionController", "GetIPV4SetupDetialsForEthernetPort - On Exe: " + aException.Message);
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    Result = (int)ReadWriteError.READING_REQUIREMENT_EMPTY;
                }

            }
            return Result;
        }

        // To Set IPV4 for Specific Ethernet Port
        public int PerformEthernetConfiguration(EthernetPortID EthNo, DLMS_EthernetConfiguration aDlmsEthernetConfig)
        {
            // Writes the IP address, subnet mask and gateway for one port, in that order, after
            // converting the dotted text with ConvertStrIPToInt. Each setData call reaches the
            // meter before the next one starts. A failure on the mask or the gateway therefore
            // returns SET_OBIS_FAIL after the earlier attributes were already written. Ports other
            // than Eth0 and Eth1 write nothing and return Success.
            byte Result = (int)ReadWriteError.Success;
            try
            {

                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                DLMS_UNION aSetData = new DLMS_UNION();
                dlmsReqParams.ClassId = (byte)C_CLASS_ID.IPv4Setup;
                if (EthNo == EthernetPortID.Eth0)
                {
                    dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode("0.0.25.1.0.255");
                    dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                    // Set IPV4 of Ethernet Port0
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_IPAddress;
                    // One union carries all three fields, and each step fills one more field
                    // before its setData call.
                    aSetData.ipV4.IPAddress = aDlmsEthernetConfig.ConvertStrIPToInt(aDlmsEthernetConfig.dlmsEth0.IPAddress);
                    Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.SET_OBIS_FAIL;
                    }
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_SubnetMask;
                    aSetData.ipV4.SubnetMask = aDlmsEthernetConfig.ConvertStrIPToInt(aDlmsEthernetConfig.dlmsEth0.Subnetmask);
                    Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.SET_OBIS_FAIL;
                    }
                    // Set Gateway of Ethernet Port0
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_GatewayIPAddress;
                    aSetData.ipV4.Gateway_IP_addr = aDlmsEthernetConfig.ConvertStrIPToInt(aDlmsEthernetConfig.dlmsEth0.Gateway);
                    Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.SET_OBIS_FAIL;
                    }
                }
                else if (EthNo == EthernetPortID.Eth1)
                {
                    dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode("0.1.25.1.0.255");
                    dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                    // Set IPV4 to Ethernet Port1
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_IPAddress;
                    aSetData.ipV4.IPAddress = aDlmsEthernetConfig.ConvertStrIPToInt(aDlmsEthernetConfig.dlmsEth1.IPAddress);
                    Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.SET_OBIS_FAIL;
                    }
                    // Set Subnetmask to ethernet Port1
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_SubnetMask;
                    aSetData.ipV4.SubnetMask = aDlmsEthernetConfig.ConvertStrIPToInt(aDlmsEthernetConfig.dlmsEth1.Subnetmask);
                    Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.SET_OBIS_FAIL;
                    }
                    // Set Gateway to Ethernet Port1
                    dlmsReqParams.AttributeId = (byte)IPv4Setup_Attributes.IPV4SETUP_GatewayIPAddress;
                    aSetData.ipV4.Gateway_IP_addr = aDlmsEthernetConfig.ConvertStrIPToInt(aDlmsEthernetConfig.dlmsEth1.Gateway);
                    Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
                    if (Result != (int)DlmsErrorCode.NoError)
                    {
                        return (int)ReadWriteError.SET_OBIS_FAIL;
                    }
                }
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "PerformEthernetConfiguration - On Exe: " + aException.Message);
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    Result = (int)ReadWriteError.READING_REQUIREMENT_EMPTY;
                }

            }
            return Result;
        }
        #endregion

        // To set meter time
        public int PerformDLMS_TimeSet(DLMS_UNION aSetData)
        {
            // Writes the time the caller placed in aSetData to the clock object's time attribute
            // at 0.0.1.0.0.255. The client's code is returned unmapped, so callers compare it with
            // DlmsErrorCode values.
            byte Result = (int)ReadWriteError.Success;
            try
            {
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)C_CLASS_ID.DlmsClockId;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode("0.0.1.0.0.255");
                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                dlmsReqParams.AttributeId = (byte)Clock_Attributes.CLOCK_TIME;
                Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "PerformDLMS_TimeSet - On Exe: " + aException.Message);
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    Result = (int)ReadWriteError.READING_REQUIREMENT_EMPTY;
                }

            }
            return Result;
        }


        /// <summary>
        /// Returns the license type as an integer. It returns -1 when the row is missing, the reply
        /// is empty, the meter reports DataUnavailable or any other error code comes back. It
        /// returns -99 when an exception is thrown, including a reply that Convert.ToInt32 cannot
        /// parse; for example a reply of "2" returns 2 and "x" returns -99.
        /// </summary>
        public int GetLicenseTypeValue()
        {
            int LicenseType = -1;
            byte Result = (int)ReadWriteError.Success;
            string strLicenseValue = string.Empty;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_LICENSE_TYPE) == false)
                {
                    return LicenseType;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                Result = objDLMSClientController.GetLicenseType(dlmsReqParams, ref strLicenseValue);
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    if (string.IsNullOrEmpty(strLicenseValue))
                    {
                        LicenseType = -1;
                    }
                    else
                    {
                        LicenseType = Convert.ToInt32(strLicenseValue);
                    }
                }
                else if (Result == (int)DlmsErrorCode.DataUnavailable)
                {
                    LicenseType = -1;
                }
            }
            catch (Exception aException)
            {
                LicenseType = -99;
                Logger.Log("DLMSConnectionController", "GetLicenseTypeValue - On Exe: " + aException.Message);
            }
            return LicenseType;
        }

        /// <summary>
        /// Reads the object named by the DLMS_DATE_OF_MANUFACTURE row as text and, on NoError,
        /// stores it as an integer in BillingCount. A missing row returns Success with BillingCount
        /// untouched. A non-numeric reply throws inside Convert.ToInt32 and is logged, and the
        /// client's NoError code is still returned.
        /// </summary>
        public int GetAvailableBillingHistoryCount(ref int BillingCount)
        {
            string BillingHistoryCount = string.Empty;
            int Result = (int)ReadWriteError.Success;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_DATE_OF_MANUFACTURE) == false)
                {
                    return Result;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                dlmsReqParams.IsScaler = false;

                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                Result = objDLMSClientController.ReadDataClass(dlmsReqParams, ref BillingHistoryCount);
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    BillingCount = Convert.ToInt32(BillingHistoryCount);
                }
            }

            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetAvailableBillingHistoryCount - On Exe: " + aException.Message);

            }
            return Result;
        }

        /// <summary>
        /// Chooses the sort-method row by protocol version: Cop_1_v0 uses DLMS_BILLING_ORDER and
        /// Cop_1_v2 uses DLMS_BILLING_ORDER_HEX. Any other version skips the lookup and returns
        /// GET_OBIS_FAIL, as does a missing row or an exception. Otherwise the client's code is
        /// returned and sortMethod receives its text.
        /// </summary>
        public int GetOrderOfBillingHistory(DLMSProtocolVersion dlmsType, ref string sortMethod)
        {
            int Result = (int)ReadWriteError.GET_OBIS_FAIL;
            bool status = false;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                if (dlmsType == DLMSProtocolVersion.Cop_1_v0)
                {
                    status = GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_BILLING_ORDER);
                }
                else if (dlmsType == DLMSProtocolVersion.Cop_1_v2)
                {
                    status = GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_BILLING_ORDER_HEX);
                }
                if (status == false)
                {
                    return Result;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                dlmsReqParams.IsScaler = false;

                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                Result = objDLMSClientController.GetProfileSortMethod(dlmsReqParams, ref sortMethod);
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetOrderOfBillingHistory - On Exe: " + aException.Message);
            }
            return Result;
        }

        /// <summary>
        /// Reads the sort method of the profile that loggerID names within the OBJECT_INFO_READING
        /// session, using the first matching reading row. A loggerID of 0 takes the first row of
        /// the whole session. If no row matches, indexing [0] throws, and the exception is logged
        /// before GET_OBIS_FAIL is returned.
        /// </summary>
        public int GetLoadSurveySortOrder(DLMSProtocolVersion dlmsType, int loggerID, ref string sortMethod)
        {
            int Result = (int)ReadWriteError.GET_OBIS_FAIL;
            try
            {
                List<OBISCodeReading> alstOBISCodeReadingDetail = new List<OBISCodeReading>();
                if (GetOBISCodeReadingDetails(ref alstOBISCodeReadingDetail, (int)Session.OBJECT_INFO_READING, (int)dlmsType, loggerID) == false)
                {
                    return (int)ReadWriteError.READING_REQUIREMENT_EMPTY;
                }
                DLMSRequiredInput oDlmsReqParams = new DLMSRequiredInput();
                oDlmsReqParams.ClassId = (byte)alstOBISCodeReadingDetail[0].ClassID;
                oDlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(alstOBISCodeReadingDetail[0].OBISCode);
                // The attribute is fixed to PROFILE_SORT_METHOD rather than taken from the row, so
                // only the row's class and object address are used.
                oDlmsReqParams.AttributeId = (byte)C_Profile_Attributes.PROFILE_SORT_METHOD;
                oDlmsReqParams.IsScaler = false;
                oDlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;

                Result = objDLMSClientController.GetProfileSortMethod(oDlmsReqParams, ref sortMethod);
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetOrderOfBillingHistory - On Exe: " + aException.Message);
            }
            return Result;
        }

        /// <summary>
        /// Reads the DLMS_DEVICE_TYPE row and returns the client's protocol version text. A missing
        /// row or an exception gives an empty string.
        /// </summary>
        public string GetDLMSProtocolVersion()
        {
            string ProtocolVersion = string.Empty;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_DEVICE_TYPE) == false)
                {
                    return ProtocolVersion;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                dlmsReqParams.IsScaler = false;

                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                ProtocolVersion = objDLMSClientController.GetDLMSProtcolVersion(dlmsReqParams);
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetDLMSProtocolVersion - On Exe: " + aException.Message);
            }
            return ProtocolVersion;
        }

        /// <summary>
        /// Reads the interval of the profile the caller's data ID names into SIPInterval and
        /// returns the client's code. A missing row returns GET_OBIS_FAIL with SIPInterval
        /// unchanged, and an exception also returns GET_OBIS_FAIL.
        /// </summary>
        public int GetLoggerProfile_SIPInterval(OBISCodeDataID SIPIntervalofProfile, ref int SIPInterval)
        {
            int Result = (int)ReadWriteError.GET_OBIS_FAIL;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)SIPIntervalofProfile) == false)
                {
                    return Result;
                }
                string strInterVal = string.Empty;
               
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                dlmsReqParams.IsScaler = false;

                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                Result = objDLMSClientController.GetLoggerProfile_SIPInterval(dlmsReqParams, ref SIPInterval);
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetLoggerProfile_SIPInterval - On Exe: " + aException.Message);
            }
            return Result;
        }

        /// <summary>
        /// Same pattern for the meter type: the caller names the data ID, and the client fills
        /// iMeterType.
        /// </summary>
        public int GetMeterType(OBISCodeDataID aMeterType_DataID, ref uint iMeterType)
        {
            int Result = (int)ReadWriteError.GET_OBIS_FAIL;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)aMeterType_DataID) == false)
                {
                    return Result;
                }
                string strInterVal = string.Empty;

                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                dlmsReqParams.IsScaler = false;

                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                Result = objDLMSClientController.GetMeterType(dlmsReqParams, ref iMeterType);                
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetLoggerProfile_SIPInterval - On Exe: " + aException.Message);
            }
            return Result;
        }


        /// <summary>
        /// Writes an FTP user's timeout as a two-byte unsigned value to the object in that user's
        /// write row. Users outside the four known ones map to data ID 0 for the lookup.
        /// </summary>
        public int SetFTPTimeout(FTPUser _ftpUser, short timeout)
        {
            int Result = (int)ReadWriteError.GET_OBIS_FAIL;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                DLMS_UNION aSetData = new DLMS_UNION();
                int dataid = GetFTPUser_Timeout_DATAID(_ftpUser);
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_WRITE_COMMAND, dataid) == false)
                {
                    return Result;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                aSetData.Data.value.valType = (byte)DataType.dtUnsignedLngShrt;
                // BitConverter returns bytes in the machine's order, low byte first on
                // little-endian hardware, and the two bytes are swapped into high-byte-first
                // order. Timeout 300 (0x012C) comes back from GetBytes as 2C 01 and is sent as 01
                // 2C. A negative short keeps its bit pattern, so -1 is sent as FF FF.
                byte[] timeroutInByte = BitConverter.GetBytes(timeout);
                VARVALUE temp = new VARVALUE();
                temp.valType = (byte)DataType.dtUnsignedLngShrt;
                temp.value = new byte[2];
                temp.value[0] = timeroutInByte[1];
                temp.value[1] = timeroutInByte[0];

                // This replaces the value assigned a few lines above, so only temp reaches
                // setData.
                aSetData.Data.value = temp;

                Result = objDLMSClientController.setData(dlmsReqParams, ref aSetData);
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "SetFTPTimeout - On Exe: " + aException.Message);
            }
            return Result;
        }

        /// <summary>
        /// Reads an FTP user's password object, which the client returns as a hex string, and
        /// converts it into ASCII text in _password. The conversion runs whatever result code came
        /// back. A missing row or an exception returns GET_OBIS_FAIL.
        /// </summary>
        public int GetFTP_Password(FTPUser _ftpUser, ref string _password)
        {
            int Result = (int)ReadWriteError.GET_OBIS_FAIL;
            try
            {
                OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
                int dataid = GetFTPUser_Password_DATAID(_ftpUser);
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, dataid) == false)
                {
                    return Result;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;


                string strValue = string.Empty;
                Result = objDLMSClientController.ReadDataClass(dlmsReqParams, ref strValue);
                _password = Utility.ConvertHexStringToAscii(strValue);

            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetFTP_Password - On Exe: " + aException.Message);
            }
            return Result;
        }

        /// <summary>
        /// Maps each of the four known FTP users to its timeout data ID; any other value yields 0.
        /// </summary>
        private int GetFTPUser_Timeout_DATAID(FTPUser _ftpUser)
        {
            try
            {
                switch (_ftpUser)
                {
                    case FTPUser.Cello:
                        return (int)OBISCodeDataID.CELLO_TIMEOUT;
                    case FTPUser.Data_Flasher:
                        return (int)OBISCodeDataID.DATA_FLASHER_TIMEOUT;
                    case FTPUser.Vision:
                        return (int)OBISCodeDataID.VISION_TIMEOUT;
                    case FTPUser.Go2SEE:
                        return (int)OBISCodeDataID.GO2SEE_TIMEOUT;
                    default:
                        return 0;
                }
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetFTPUser_Timeout - On Exe: " + aException.Message);
            }
            return 0;

        }
        /// <summary>
        /// Password counterpart of GetFTPUser_Timeout_DATAID, with the same four users and 0 for
        /// any other value.
        /// </summary>
        private int GetFTPUser_Password_DATAID(FTPUser _ftpUser)
        {
            try
            {
                switch (_ftpUser)
                {
                    case FTPUser.Cello:
                        return (int)OBISCodeDataID.CELLO_PASSWORD;
                    case FTPUser.Data_Flasher:
                        return (int)OBISCodeDataID.DATA_FLASHER_PASSWORD;
                    case FTPUser.Vision:
                        return (int)OBISCodeDataID.VISION_PASSWORD;
                    case FTPUser.Go2SEE:
                        return (int)OBISCodeDataID.GO2SEE_PASSWORD;
                    default:
                        return 0;
                }
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "GetFTPUser_Timeout - On Exe: " + aException.Message);
            }
            return 0;

        }

        /// <summary>
        /// Reads the DLMS_DEVICEID row and returns the client's serial number text, or an empty
        /// string when the row is missing. Nothing is caught here, so lookup or client exceptions
        /// reach the caller.
        /// </summary>
        public override string GetMeterSerialNumber()
        {
            string strMeterSerialNo = string.Empty;
            OBISCodeMaster oBISCodeDetail = new OBISCodeMaster();
            if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, (int)OBISCodeDataID.DLMS_DEVICEID) == false)
            {
                return strMeterSerialNo;
            }
            DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
            dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
            dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
            dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
            dlmsReqParams.IsScaler = false;
            dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
            strMeterSerialNo = objDLMSClientController.GetMeterSerialNo(dlmsReqParams);
            return strMeterSerialNo;
        }
        #endregion  //DLMS commands

        #region Configuration commands

        #region "DLMS Specific COnfiguration Commands "

        /// <summary>
        /// Writes one configuration section to the meter. The section number selects the write row,
        /// with data ID 0, and the byte lists are flattened into a hex string. The client's result
        /// is mapped: NoError stays, ReadWriteDenied becomes READWRITE_DENIED, AccessMode becomes
        /// ACCESS_MODE and anything else becomes DOWNLOAD_CONFIGURATION_FAIL. A missing row returns
        /// DLMSReadWriteStatus.OBIS_NOT_FOUND_FAIL from a different enum.
        /// </summary>
        public override int DownloadConfigurationToMeter(int ASectionNumber, Collection<List<byte>> AColConfigTariff)
        {
            int Result = (int)ReadWriteError.Success;
            // Starts as null rather than a new object; the lookup assigns it whether or not a row
            // matches.
            OBISCodeMaster oBISCodeDetail = null;
            string strConfigData = string.Empty;
            try
            {
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_WRITE_COMMAND, 0, ASectionNumber) == false)
                {
                    return (int)DLMSReadWriteStatus.OBIS_NOT_FOUND_FAIL;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                strConfigData = CommonLibrary.ConvertListToHexString(AColConfigTariff);
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                dlmsReqParams.IsScaler = false;
                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;

                Result = objDLMSClientController.DownloadConfigurationDataIntoMeter(dlmsReqParams, strConfigData);
                // NoError needs no mapping, so the raw code is returned as the result.
                if (Result == (int)DlmsErrorCode.NoError)
                {
                }
                else if (Result == (int)DlmsErrorCode.ReadWriteDenied)
                {
                    Result = (int)ReadWriteError.READWRITE_DENIED;
                }
                else if (Result == (int)DlmsErrorCode.AccessMode)
                {
                    Result = (int)ReadWriteError.ACCESS_MODE;
                }
                else
                {
                    Result = (int)ReadWriteError.DOWNLOAD_CONFIGURATION_FAIL;
                }
            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "DownloadConfigurationToMeter - On Exe: " + aException.Message);
                // An exception, such as one from more than one matching section row, becomes
                // DOWNLOAD_CONFIGURATION_FAIL only while Result still equals NoError. Otherwise
                // the code already held is kept.
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    Result = (int)ReadWriteError.DOWNLOAD_CONFIGURATION_FAIL;
                }

            }
            return Result;
        }

        /// <summary>
        /// Reads one configuration section and appends its bytes to ColListData as a new list. The
        /// raw reply is reshaped by class: DATA replies are padded by ExtractDataFromDataClassType,
        /// and SCRIPT replies are cut by ExtractScriptDataOnly. Other classes add nothing, although
        /// NoError is still returned. AccessMode maps to ACCESS_MODE and any other error to
        /// READ_CONFIGURATION_FAIL.
        /// </summary>
        public override int ReadConfigurationFromMeter(int ASectionNumber, Collection<List<byte>> ColListData)
        {
            int Result = (int)ReadWriteError.Success;
            try
            {

                OBISCodeMaster oBISCodeDetail = null;
                if (GetOBISCodeDetails(ref oBISCodeDetail, (int)OBISCode_CommunicationType.DLMS_READ_COMMAND, 0, ASectionNumber) == false)
                {
                    return (int)ReadWriteError.OBIS_NOT_FOUND_FAIL;
                }
                DLMSRequiredInput dlmsReqParams = new DLMSRequiredInput();
                dlmsReqParams.ClassId = (byte)oBISCodeDetail.ClassID;
                dlmsReqParams.OBIS_CODE = Utility.ConvertStrToOBISCode(oBISCodeDetail.OBISCode);
                dlmsReqParams.AttributeId = (byte)oBISCodeDetail.AttributeID;
                dlmsReqParams.IsScaler = false;
                dlmsReqParams.SelParams.selector = (byte)SELECTOR_ENUM.NO_SELECTOR;
                ProcessData aProcessData = new ProcessData();
                Result = objDLMSClientController.ReadDataClass(dlmsReqParams, ref aProcessData);
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    switch (oBISCodeDetail.ClassID)
                    {
                        case (int)ClassIDs.DATA:
                            ColListData.Add((ExtractDataFromDataClassType(aProcessData.DataValue)).ToList());
                            break;
                        case (int)ClassIDs.SCRIPT:
                            ColListData.Add((ExtractScriptDataOnly(aProcessData.DataValue)).ToList());
                            break;
                        default:
                            break;
                    }
                }
                else if (Result == (int)DlmsErrorCode.AccessMode)
                {
                    Result = (int)ReadWriteError.ACCESS_MODE;
                }
                else
                {
                    Result = (int)ReadWriteError.READ_CONFIGURATION_FAIL;
                }

            }
            catch (Exception aException)
            {
                Logger.Log("DLMSConnectionController", "ReadConfigurationUsingDLMSClient - On Exe: " + aException.Message);
                // Exceptions from the extract helpers, such as a script reply shorter than 27
                // bytes, arrive here with Result at NoError and so become READ_CONFIGURATION_FAIL.
                if (Result == (int)DlmsErrorCode.NoError)
                {
                    Result = (int)ReadWriteError.READ_CONFIGURATION_FAIL;
                }


            }
            return Result;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Drops the leading bytes of a script reply and returns the rest plus one trailing zero
        /// byte. Scanning starts at 27 when byte 26 equals 9, otherwise at 0. The byte found there
        /// sets where the data begins: 0x81 to 0x84 put it 1 to 4 bytes further on, and any other
        /// value puts it 1 further. Example: a 40-byte reply with 9 at 26 and 0x82 at 27 starts at
        /// 29, copies 11 bytes and returns 12.
        /// </summary>
        private byte[] ExtractScriptDataOnly(byte[] aFullTariffData)
        {
            byte[] ScriptData = null;
            int Index = 0;
            int ScriptDataStartIndex = 0;

            // A reply shorter than 27 bytes throws IndexOutOfRangeException here.
            if (aFullTariffData[26] == 9)
            {
                Index = 27; // from this index the configuration data is extracted
            }

            switch (aFullTariffData[Index])
            {
                case 0x81:
                    ScriptDataStartIndex = Index + 1;
                    break;

                case 0x82:
                    ScriptDataStartIndex = Index + 2;
                    break;

                case 0x83:
                    ScriptDataStartIndex = Index + 3;
                    break;

                case 0x84:
                    ScriptDataStartIndex = Index + 4;
                    break;

                default:
                    ScriptDataStartIndex = Index + 1;
                    break;
            }
            // The buffer is one byte longer than the span copied into it, so its last byte stays
            // zero.
            ScriptData = Enumerable.Repeat((byte)0, aFullTariffData.Length - ScriptDataStartIndex + 1).ToArray();
            Array.Copy(aFullTariffData, ScriptDataStartIndex, ScriptData, 0, aFullTariffData.Length - ScriptDataStartIndex);
            return ScriptData;
        }

        /// <summary>
        /// Returns the reply shifted one place right inside a buffer two bytes longer, so it gains
        /// a zero byte at each end: A B C becomes 0 A B C 0.
        /// </summary>
        private byte[] ExtractDataFromDataClassType(byte[] aFullTariffData)
        {
            byte[] BufferData = null;
            BufferData = Enumerable.Repeat((byte)0, aFullTariffData.Length + 2).ToArray();
            Array.Copy(aFullTariffData, 0, BufferData, 1, aFullTariffData.Length);
            return BufferData;
        }
        #endregion
        #endregion  //Configuration commands
    }
        #endregion
}
