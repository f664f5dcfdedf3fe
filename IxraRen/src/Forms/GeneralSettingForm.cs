/*
 * Sets whether to connect to a meter or work offline, and which link, access level and meter
 * program to use. These choices are written into the header and com settings of ObjController. The
 * constructor runs the license check and builds the controls. Load then either fills a
 * display-only connection view or calls PopulateControls. OK validates, stores the link settings,
 * and either enters offline mode or starts GetConfigurationData through BeginInvoke; the callbacks
 * reach the controls through Invoke. FStatusCode, frmStatus, Collapse and tmpCommSetting are
 * shared by all these paths.
 */
using JalnoDor;
using ESL.Hawk;
using CyvoVex;
using VelriNex;
using ZalviLin;
using SEMDLMSReading;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static ZalviLin.ConstantDeclaration;
namespace IxraRen.Forms {
    public class GeneralSettingForm : Form {
        #region Constants
        private const string Cnst_RegExIPAddress = @"^(25[0-5]|2[0-4]\d|[0-1]?\d?\d)(\.(25[0-5]|2[0-4]\d|[0-1]?\d?\d)){3}$";
        /// <summary>
        /// One or more digits and nothing else, so an empty string, a sign, a space or a decimal
        /// point all fail.
        /// </summary>
        private const string Cnst_RegExPositiveInteger = @"^\d+$";
        #endregion
        #region Constructor

        /// <summary>
        /// Wraps GetConfigurationData(section) so it can run through BeginInvoke and EndInvoke.
        /// </summary>
        delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// ReadfromMeter and ReadMeterDetailsAtBackend assign this field before each BeginInvoke.
        /// Both callbacks call EndInvoke on the field, so it must still hold the delegate that
        /// began that read when the callback runs.
        /// </summary>
        ConfigurationDelegate _GetConfigurationDelegate;
        /// <summary>
        /// Reassigned between SetUpProgress, SetSuccessStatus and SetFailureStatus before each
        /// Invoke.
        /// </summary>
        UpdateProgressForm UpdateProgressFormDelegate;

        delegate int LoadConfigurationDelegate();
        /// <summary>
        /// Used to run SetProductSelection on the UI thread through Invoke from the read callbacks.
        /// </summary>
        delegate void UpdateHandler();
        /// <summary>
        /// Matches SetUpProgress, SetSuccessStatus and SetFailureStatus, which all take an
        /// operation code for OperationTypeDescription.
        /// </summary>
        delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// SetUpProgress and CommsBusyState replace this with a new instance. SetSuccessStatus and
        /// SetFailureStatus write into whichever instance is current, and the callbacks close it
        /// through its DialogResult.
        /// </summary>
        ConnectionStatusForm frmStatus;
        /// <summary>
        /// PopulateControls sets this to ConfigurationController.Instance. In display-only mode the
        /// caller assigns it instead. Most handlers dereference it without a check, and only
        /// setAccessLevelUse tests it for null.
        /// </summary>
        public ConfigurationController ObjController;
        /// <summary>
        /// A copy of the constructor's list. Only entry 0, the meter product name, is compared,
        /// always upper-cased.
        /// </summary>
        private List<string> _meterName = new List<string>();
        #region  Sub product type declare objects
        /// <summary>
        /// Holds the sub product keys bound to cmbxSubProductType. GetSubProductTypeByClemSelected
        /// rebuilds it on each call.
        /// </summary>
        List<string> keylist = null;
        #endregion
        #region Dropdown Preloader values
        /// <summary>
        /// The order of these entries matters: 0 is serial, 1 is TCP/IP and 2 is optical.
        /// SetUpConnectionTypeList drops the last entry for some meters, so optical must stay last.
        /// ValidateUserInputs also treats index 1 as TCP/IP.
        /// </summary>
        readonly string[] ArrConnectionType = { "Serial (RS232)", "TCP/IP", "Optical (1107 Sign On)" };
        /// <summary>
        /// SetUpBaudRateList selects this rate whenever the new list contains it.
        /// </summary>
        readonly String DefaultBaudRate = "9600";
        /// <summary>
        /// The serial list for PROMETER 100, APEX 200 and PROQ 100.
        /// </summary>
        readonly string[] ArrBaudRate = { "1200", "2400", "4800", "9600", "19200", "38400", "57600" };
        /// <summary>
        /// The optical link is fixed at 300 baud. SetConnectionArgumentProperties uses the same
        /// value to mark a COM argument as an IEC 1107 port.
        /// </summary>
        readonly string[] ArrBaudRate1107 = { "300" };
        /// <summary>
        /// The serial list for every other meter, which allows only 9600.
        /// </summary>
        readonly string[] ArrbaudRateOldApex100 = { "9600" };
        readonly string[] ArrTimeOut = { "2000", "3000", "4000" };
        #endregion
        #region Object Variables
        /// <summary>
        /// 0 means success. The code compares it with both 0 and E_ErrorCode.NoErrors, so NoErrors
        /// must stay 0.
        /// </summary>
        public int FStatusCode;
        /// <summary>
        /// True means the next ExpandCollapseProductDetails call hides the program group. The call
        /// then flips the flag.
        /// </summary>
        bool Collapse = false; // Show/Hide of Product Details;
        /// <summary>
        /// Holds the settings in use before OK was pressed, so a failed read can restore them.
        /// </summary>
        ConfigurationData.Cfg_ComSettings tmpCommSetting = null;
        /// <summary>
        /// Passed as the product name to the DesktopAgent that performs the license check.
        /// </summary>
        internal const string ProdName = "MCubed";
        readonly string defaultIPAddr = "127.0.0.1";
        readonly string defaultPortNo = "4059";
        /// <summary>
        /// Created with the field initialisers, so it exists before the constructor body sets its
        /// methods and calls Execute or ExecuteWithoutGUI.
        /// </summary>
        private DesktopAgent _desktopAgent = new DesktopAgent(2, ProdName, Modes.Network, "");
        /// <summary>
        /// PopulateControls reads CustomerId and two entries of Features from this.
        /// </summary>
        LicenseInfo _licenseInfo = null;
        /// <summary>
        /// Read in the constructor. When true, a loaded file keeps the program group enabled, and
        /// FillConfigurationSections writes the selected program into the header again after
        /// LoadSectionData.
        /// </summary>
        bool SaveAsOption = false;
        /// <summary>
        /// Must be set before the form loads. In that mode ObjController must already be assigned,
        /// because Load reads it without calling PopulateControls.
        /// </summary>
        public bool IsDisplayOnlyConnectionForm = false;
        #endregion
        #region Properties

        public string PanelMeterName { get; set; }
        public string VersionNo { get; set; }
        public string ClemName { get; set; }
        /// <summary>
        /// The caller sets this, or btnLoadConfiguration_Click sets it from the file dialog.
        /// LoadConfigurationData reads it.
        /// </summary>
        public string LoadTariffFileName { get; set; }
        /// <summary>
        /// The caller sets this to open in load mode. LoadConfigurationData sets it true and sets
        /// it back to false after a failed program match. FillConfigurationSections passes it on to
        /// the controller.
        /// </summary>
        public bool IsOperationTypeLoad { get; set; }
        /// <summary>
        /// Created in SetUpGUI as DataFilter(true) for product code 12, and otherwise in
        /// PopulateControls as DataFilter(false). PopulateControls hands it to ObjController.
        /// </summary>
        EvreRia.DataFilter ObjDataFilter;      
        #endregion

        #endregion


        /// <summary>
        /// Only meterName[0] is ever read, so the list must have at least one entry. The license
        /// check runs before InitializeComponent and is skipped for product code 12. In that case
        /// _licenseInfo stays null, and PopulateControls reads it only when the code is not 12.
        /// </summary>
        public GeneralSettingForm(List<string> meterName)
        {
            // License is made both the default method and the only available one before the agent
            // runs.
            _desktopAgent.DefaultMethod = Method.License;
            _desktopAgent.AvailableMethods = Method.License;
            if (BaseListboxFrame.BaseProductCode != 12)
            {
                // FreeLicenseProductKey decides whether ExecuteWithoutGUI or Execute is called.
                if (BaseListboxFrame.FreeLicenseProductKey)
                {
                    _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                }
                else
                {
                    _licenseInfo = _desktopAgent.Execute();
                }
            }
            // The controls must exist before SetUpGUI and the ToolTip below use them.
            InitializeComponent();
            // This must come before SetUpGUI, because SetUpControls and the handlers it fires read
            // _meterName[0].
            _meterName.AddRange(meterName);
            SetUpGUI();
            // This instance gives failure paths, such as a failed validation in BtnOK_Click, a
            // status form to fill before any read has replaced it.
            frmStatus = new ConnectionStatusForm();
            try
            {
                // Convert.ToBoolean returns false for a missing key and throws for text other than
                // true or false. That exception also falls back to false.
                SaveAsOption = Convert.ToBoolean(ConfigurationManager.AppSettings["SaveAsOption"]);
            }
            catch
            {
                SaveAsOption = false;
            }
            // This tooltip is separate from the designer's toolTip1 and serves only the variant
            // info icon.
            ToolTip objToolTip = new ToolTip();
            objToolTip.SetToolTip(this.picBoxVariantInfo, "Click to get variant info");

        }

        #region Functions
        #region SetUp Functions

        /// <summary>
        /// Exceptions are logged and swallowed, so a failure partway leaves the remaining controls
        /// as the designer set them.
        /// </summary>
        public void SetUpGUI()
        {
            try
            {
                // Product code 12 runs the standalone config view. FreeLicenseProductKey is forced
                // on here, which also decides the default of chkBxUseAccessLevel in
                // setAccessLevelUse.
                if (BaseListboxFrame.BaseProductCode == 12)
                {
                    // DataFilter(true) with StandaloneConfigview set marks the standalone view.
                    // PopulateControls does not replace it for code 12.
                    ObjDataFilter = new EvreRia.DataFilter(true);
                    ObjDataFilter.StandaloneConfigview = true;
                    BaseListboxFrame.FreeLicenseProductKey = true;
                }

                SetUpControls();
            }
            catch (Exception ex)
            {
                Logger.Log("GeneralSettingForm", "SetUpGUI :" + ex.Message);
            }
        }
        /// <summary>
        /// Fills the TCP/IP boxes with the loopback address and the default port. The boxes hold
        /// these values until the user or saved settings change them.
        /// </summary>
        private void SetDefaultTCPIPAddress()
        {
            txtPortNumber.Text = defaultPortNo;
            txtIpAddress.Text = defaultIPAddr;
        }

        private void SetUpControls()
        {
            #region Connection
            // Selecting the first entry also fills the baud-rate list through
            // cmbxConnectUsing_SelectedIndexChanged, which SetComPortSettings later parses.
            SetUpConnectionTypeList();
            SetUpComPortList();
            SetDefaultTCPIPAddress();
            #endregion

            #region Access Level
            // The level list must be bound before any OK click, because SetComPortSettings casts
            // the selected item to KeyValuePair<int, string>.
            FillPasswordLevelDetails();
            #endregion
            #region Product Selection
            GpBxProgramDetails.Enabled = true;
            btnProductDetails.Enabled = true;
            grpbxAccessLevel.Enabled = true;
            // Both access-level parts stay hidden until setAccessLevelUse and
            // SetPasswordlevelDetails show them, which needs ObjController.
            chkBxUseAccessLevel.Visible = false;
            grpbxAccessLevel.Visible = false;
            #endregion
            // For these meters, "connect" is preselected only when the base frame holds a
            // connection property. Every other meter always starts in connect mode.
            if (_meterName[0].ToString().ToUpper().Equals("APEX 100") ||
                _meterName[0].ToString().ToUpper().Equals("APEX 150") ||
                _meterName[0].ToString().ToUpper().Contains("SUMMATOR"))
            {
                if (BaseListboxFrame.BaseConnectionProperty == "")
                {
                    // chkBxYes starts unchecked from the designer, so this raises no
                    // CheckedChanged event. For these meters PopulateControls sets chkBxNo later.
                    chkBxYes.Checked = false;
                }
                else
                {
                    chkBxYes.Checked = true;
                }
            }
            else
            {
                // This changes the box from its designer default of unchecked, so
                // chkBxYes_CheckedChanged runs. That handler sets chkBxNo and the group states.
                chkBxYes.Checked = true;
            }
        }

        /// <summary>
        /// APEX 100, APEX 150 and SUMMATOR 100 get every entry except the last one, so they are
        /// never offered the optical link. All other names, listed or not, get all three.
        /// </summary>
        internal void SetUpConnectionTypeList()
        {
            int count = 0;
            // The switch compares the upper-cased product name. Only the count differs between
            // branches: 3 - 1 = 2 keeps serial and TCP/IP, and 3 keeps optical too.
            switch (_meterName[0].ToString().ToUpper())
            {
                case "APEX 100":
                    count = ArrConnectionType.Length - 1;
                    break;

                case "APEX 150":
                case "SUMMATOR 100":
                    count = ArrConnectionType.Length - 1;
                    break;

                case "PROQ 100":
                case "PROMETER 100":
                case "APEX 200":
                default:
                    count = ArrConnectionType.Length;
                    break;
            }
            // Clearing also removes the two designer entries, so the list holds only
            // ArrConnectionType strings, which the handlers compare by text.
            cmbxConnectUsing.Items.Clear();
            for (int i = 0; i < count; i++)
            {
                cmbxConnectUsing.Items.Add(ArrConnectionType[i]);
            }
            // Items were just cleared, so this index change always fires
            // cmbxConnectUsing_SelectedIndexChanged, which fills the baud-rate list. _meterName
            // must already be filled before this point.
            cmbxConnectUsing.SelectedIndex = 0;
        }
        private void SetUpComPortList()
        {
            try
            {
                CmbxComPort.Items.Clear();
                // GetPortNames has no fixed order, so the names are sorted as strings: "COM10"
                // sorts before "COM2". With no ports at all, setting SelectedIndex to 0 throws,
                // and the catch leaves the list empty.
                string[] Ports = SerialPort.GetPortNames();
                // For example, COM1, COM10 and COM3 stay in that order.
                Array.Sort(Ports);
                CmbxComPort.Items.AddRange(Ports);
                CmbxComPort.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logger.Log("GeneralSettingForm", "SetUpComPortList ex: " + ex.Message);
            }
        }
        private void SetUpBaudRateList(String[] aBaudRateList)
        {
            // With ArrBaudRate, "9600" sits at index 3, so index 3 is selected.
            CmbxBaudRate.Items.Clear();
            CmbxBaudRate.Items.AddRange(aBaudRateList);
            // The default rate is used when the list has it, otherwise the first entry. The
            // optical list {"300"} therefore selects "300".
            CmbxBaudRate.SelectedIndex = CmbxBaudRate.Items.Contains(DefaultBaudRate) ? CmbxBaudRate.Items.IndexOf(DefaultBaudRate) : 0;
        }

        /// <summary>
        /// Both panels are disabled first and then only the one for the chosen link is enabled.
        /// Optical reuses the serial panel but locks the baud rate.
        /// </summary>
        private void cmbxConnectUsing_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resetting both panels and re-enabling the baud list first means that leaving optical
            // unlocks the baud box again.
            pnlserial.Enabled = false;
            pnlTCPIP.Enabled = false;
            CmbxBaudRate.Enabled = true;
            // Entries are matched by text, not by index, because the list may hold only two of the
            // three entries.
            if (cmbxConnectUsing.SelectedItem.ToString().ToUpper().Equals(ArrConnectionType[0].ToUpper()))
            {
                pnlserial.Enabled = true;
                // Only PROMETER 100, APEX 200 and PROQ 100 get the full rate list. Every other
                // meter is held to 9600.
                if (_meterName[0].ToString().ToUpper().Equals("PROMETER 100") ||
                    _meterName[0].ToString().ToUpper().Equals("APEX 200") ||
                    _meterName[0].ToString().ToUpper().Equals("PROQ 100"))
                {
                    SetUpBaudRateList(ArrBaudRate);
                }
                else
                {
                    SetUpBaudRateList(ArrbaudRateOldApex100);
                }
            }
            else if (cmbxConnectUsing.SelectedItem.ToString().ToUpper().Equals(ArrConnectionType[1].ToUpper()))
            {
                // TCP/IP leaves the baud list from the last serial or optical choice, so
                // CmbxBaudRate.Text still holds a number for SetComPortSettings.
                pnlTCPIP.Enabled = true;
            }
            else if (cmbxConnectUsing.SelectedItem.ToString().ToUpper().Equals(ArrConnectionType[2].ToUpper()))
            {
                pnlserial.Enabled = true;
                CmbxBaudRate.Enabled = false;
                // The list is refilled after the box is disabled, so "300" is selected and cannot
                // be changed.
                SetUpBaudRateList(ArrBaudRate1107);
            }
        }

        /// <summary>
        /// chkBxYes and chkBxNo mirror each other. Setting chkBxNo here fires its handler, which
        /// writes the value chkBxYes already has. No further event is raised, so the bounce stops
        /// after one step.
        /// </summary>
        private void chkBxYes_CheckedChanged(object sender, EventArgs e)
        {
            chkBxNo.Checked = !chkBxYes.Checked;
            // While offline, the connection and access-level controls are disabled but keep their
            // values.
            GpbxConnectionDetails.Enabled = chkBxYes.Checked;
            grpbxAccessLevel.Enabled = chkBxYes.Checked;
            chkBxUseAccessLevel.Enabled = chkBxYes.Checked;
            // Only the switch to connect calls this. It resets chkBxUseAccessLevel to the
            // FreeLicenseProductKey default when the license shows the level on this GUI.
            setAccessLevelUse();
            EnableDisableProgramName();
            // Loading a tariff file is offered only when not connecting to a meter.
            btnLoadConfiguration.Visible = !chkBxYes.Checked;
        }

        private void chkBxNo_CheckedChanged(object sender, EventArgs e)
        {
            // The same mirror as in chkBxYes_CheckedChanged, seen from the other box.
            chkBxYes.Checked = !chkBxNo.Checked;
            GpbxConnectionDetails.Enabled = chkBxYes.Checked;
            grpbxAccessLevel.Enabled = chkBxYes.Checked;
            chkBxUseAccessLevel.Enabled = chkBxYes.Checked;
            // Offline work never uses an access level, so the option is cleared when switching to
            // offline.
            chkBxUseAccessLevel.Checked = false;
            EnableDisableProgramName();
            btnLoadConfiguration.Visible = !chkBxYes.Checked;
            // Only the switch to offline refreshes the sub product options. The APEX 100 list
            // appears only then.
            FillSubProductTypeOption();
        }

        private void EnableDisableProgramName()
        {
            // Summation and sub product controls are hidden first. The branches below then turn on
            // only what the product and mode need.
            lblSummationType.Visible = false;
            CmbxSummationType.Visible = false;
            ShowHideSubProductType(false);

            if (_meterName[0].ToString().ToUpper().Equals("PROMETER 100") || _meterName[0].ToString().ToUpper().Equals("PROQ 100") || _meterName[0].ToString().ToUpper().Equals("APEX 200"))
            {
                CmbxClemName.Enabled = true;
                // ExpandCollapseProductDetails hides the program group when Collapse is true and
                // then flips the flag. So "connect" starts with the details collapsed and offline
                // starts with them expanded.
                Collapse = !chkBxNo.Checked;
                ExpandCollapseProductDetails();
                // The variant choice appears for PROMETER 100 program names containing M6X8, and
                // for APEX 200 names not containing M6X8-VER000. ExpandCollapseProductDetails and
                // CmbxClemName_SelectedIndexChanged repeat the same test.
                if ((_meterName[0].ToString().ToUpper().Equals("PROMETER 100") && CmbxClemName.Text.ToUpper().Contains("M6X8")) ||
                   (_meterName[0].ToString().ToUpper().Equals("APEX 200") && !(CmbxClemName.Text.ToUpper().Contains("M6X8-VER000"))))
                {
                    CmbxVariant.Visible = true;
                    // If the index changes, CmbxVariant_SelectedIndexChanged runs and writes the
                    // Normal variant code for index 0.
                    CmbxVariant.SelectedIndex = 0;
                    lblSummationType.Visible = true;
                    lblSummationType.Text = "Variant";
                    picBoxVariantInfo.Visible = true;
                }
                else
                {
                    CmbxVariant.Visible = false;
                    lblSummationType.Visible = false;
                    picBoxVariantInfo.Visible = false;
                }
            }
            else if (_meterName[0].ToString().ToUpper().Equals("APEX 100") || 
                _meterName[0].ToString().ToUpper().Equals("APEX 150") || 
                _meterName[0].ToString().ToUpper().Contains("SUMMATOR"))
            {
                // The summation choice is shown only for SUMMATOR names while offline.
                if (chkBxNo.Checked && _meterName[0].ToString().ToUpper().Contains("SUMMATOR"))
                {
                    lblSummationType.Visible = true;
                    CmbxSummationType.Visible = true;
                    lblSummationType.Text = "Summation Type";
                }
                Collapse = !chkBxNo.Checked;
                CmbxClemName.Enabled = true;
                ExpandCollapseProductDetails();
                // These meters never use an access level, whatever the connect choice.
                chkBxUseAccessLevel.Enabled = false;
                chkBxUseAccessLevel.Checked = false;
            }
            else
            {
                CmbxClemName.Enabled = true;
                // Here this equals !chkBxNo.Checked, because each check handler syncs the other
                // box before calling this method.
                Collapse = chkBxYes.Checked;
                ExpandCollapseProductDetails();
            }
        }

        #endregion


        #region Load and SelectedIndexent Events
        #region Winform Events

        private void GeneralSettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The status is reset each time the form loads, so an earlier dialog's code does
                // not carry over.
                FStatusCode = 0;
                if (IsDisplayOnlyConnectionForm)
                {
                    this.pnlIsConnect.Visible = false;
                    this.btnProductDetails.Visible = false;
                    this.GpBxProgramDetails.Visible = false;
                    // The display-only view always connects, so the access-level controls are
                    // enabled, chkBxYes is set and the level default is applied directly.
                    chkBxUseAccessLevel.Enabled = true;
                    grpbxAccessLevel.Enabled = true;
                    chkBxYes.Checked = true;
                    setAccessLevelUse();
                    if (ObjController.IsPasswordLevelOnConnectionGUI)
                    {
                        SetPasswordlevelDetails();
                    }

                    // The OK button reads as a connect action in this mode.
                    BtnOK.Text = ResourceFile.Rx_ProductSelection.BTN_CONNECT;
                    // The height depends on what is visible in the access-level area. With the
                    // group and the checkbox both shown it is 326 + 22 + 44 = 392. With both
                    // hidden it is 326 + 22 - 22 - 18 = 308.
                    int _radioButtonHeight = grpbxAccessLevel.Visible ? 44 : -22;
                    _radioButtonHeight = !chkBxUseAccessLevel.Visible ? _radioButtonHeight - 18 : _radioButtonHeight;
                    this.Width = 395;
                    this.Height = 326 + 22 + _radioButtonHeight;
                    // The button is widened by 20 pixels to fit the connect text.
                    BtnOK.Width = BtnOK.Width + 20;
                    this.Text = ResourceFile.Rx_ProductSelection.FRM_COMMUNICATION_SETTINGS;
                    // The controls are filled from the settings ObjController already holds,
                    // rather than from defaults.
                    txtIpAddress.Text = ObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
                    txtPortNumber.Text = ObjController.FObjConfigurationData.FObjComSettings.FPort.ToString();
                    // IndexOf returns -1 when the saved port is no longer present, which leaves no
                    // port selected.
                    CmbxComPort.SelectedIndex = CmbxComPort.Items.IndexOf(ObjController.FObjConfigurationData.FObjComSettings.FComPort);
                    // A saved rate missing from the current list leaves the list's default in
                    // place.
                    if (CmbxBaudRate.Items.Contains(ObjController.FObjConfigurationData.FObjComSettings.FBaudRate.ToString()))
                    {
                        CmbxBaudRate.SelectedIndex = CmbxBaudRate.Items.IndexOf(ObjController.FObjConfigurationData.FObjComSettings.FBaudRate.ToString());
                    }
                    // If this changes the selected connection type, its SelectedIndexChanged
                    // handler rebuilds the baud-rate list and picks that list's default.
                    SetConnectUsingOptionValue();
                    // The handler fired here skips the header update in display-only mode, so the
                    // meter's header stays intact for SetProductSelection.
                    FillCLEMDetails();
                    // This selects the program that matches the meter's header. In display-only
                    // mode it does not fill sections.
                    SetProductSelection();

                    int dlmsMeterType = ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                    if (dlmsMeterType == (int)E_MeterInformation.Summator100)
                    {
                        FillSummationTypeDetails();
                        // Summation meters always use class type 1, as LoadConfigurationData does
                        // for files.
                        ObjController.FObjConfigurationData.FObjHeaderData.FClassTypeID = 1;
                        // This finds the summation row with both the header's type ID and switch
                        // type. With no match, FillSummationTypeDetails leaves index 0 selected.
                        ConfigurationData.SummationTypemaster objSummationTypemaster = ObjController.FObjConfigurationData.FObjMasterConfig.FListSummationType
                                                                                        .Where(row => row.SummationTypeID == ObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID &&
                                                                                         row.SwitchSummationType == ObjController.FObjConfigurationData.FObjHeaderData.FSwitchSummationType).AsEnumerable().FirstOrDefault();
                        if (objSummationTypemaster != null)
                        {
                            CmbxSummationType.SelectedIndex = CmbxSummationType.Items.IndexOf(objSummationTypemaster);
                        }

                    }
                    else if (ObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported)
                    {
                        GetSubProductTypeByClemSelected();
                        // This is a reverse lookup: it takes the first dictionary key whose value
                        // equals the header's sub product ID.
                        string key = ObjController.FObjConfigurationData.FObjMasterConfig.FdicSubProductTypeOption.Where(row => row.Value == ObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID)
                                                                                            .Select(row => row.Key).FirstOrDefault();
                        if (key != "")
                        {
                            cmbxSubProductType.SelectedItem = key;
                        }
                    }
                }
                else
                {
                    this.Text = ResourceFile.Rx_ProductSelection.FRM_GENERAL_SETTINGS;                  
                    PopulateControls();
                    // A file is loaded at start-up only when the caller set the load operation and
                    // gave a file name.
                    if (IsOperationTypeLoad && !string.IsNullOrEmpty(LoadTariffFileName))
                    {
                        // This loads the file the caller named, with the controls already filled
                        // by PopulateControls.
                        LoadConfigurationData();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the load early but still leaves the form open, with whatever
                // was set up before it.
                Logger.Log("GeneralSettingForm", "GeneralSettingForm_Load " + ex.Message);
            }
        }

        public void PopulateControls()
        {
            if (BaseListboxFrame.BaseProductCode != 12)
            {
                // The standalone view keeps the filter made in SetUpGUI. Every other product gets
                // a non-standalone filter here.
                ObjDataFilter = new EvreRia.DataFilter(false);
                ObjDataFilter.StandaloneConfigview = false;
            }
            // The value from ClearInstance is overwritten on the next line, so that getter is read
            // only for its effect.
            ObjController = ConfigurationController.ClearInstance;
            // From this point ObjController is set, so setAccessLevelUse, which did nothing during
            // construction, now takes effect.
            ObjController = ConfigurationController.Instance;
            ObjController.ObjDataFilter = ObjDataFilter;
            // The controller's product name is compared upper-cased throughout the rest of this
            // method.
            ObjController.MeterProductName = _meterName[0].ToString();
            if (BaseListboxFrame.BaseProductCode != 12)
            {
                // _licenseInfo is read here only for product codes other than 12, which matches
                // the constructor's license check.
                ObjController.FCustomerCode = _licenseInfo.CustomerId;
                #region License Properties Capture
                // The two license feature entries are copied into the controller. Index 11 decides
                // whether the access level appears on this form.
                ObjController.FIsFreeLicense = _licenseInfo.Features[84];
                ObjController.IsPasswordLevelOnConnectionGUI = _licenseInfo.Features[11];
                setAccessLevelUse();
                if (ObjController.IsPasswordLevelOnConnectionGUI)
                {
                    SetPasswordlevelDetails();
                }
                #endregion
            }
            else
            {
                #region Standalone
                // The standalone view always counts as a free license and always shows the access
                // level.
                ObjController.FIsFreeLicense = true;
                ObjController.IsPasswordLevelOnConnectionGUI = true;
                setAccessLevelUse();
                #endregion
            }

            if (ObjController.MeterProductName.ToUpper().Equals("PROQ 100"))
            {
                // PROQ 100 gets family type 2 before the supported options are initialised.
                ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeID = 2;
            }
            // The family ID must be set before this call, because it is forced to 2 for PROQ 100
            // just above.
            ObjController.InitializeOptionsSupported(true);
            #region CmbxClemBox

            // The variant list is read from the database before the combo box is bound.
            // FillVariantDetails selects index 0, which writes the Normal variant code.
            ObjController.GetVariantListFromDB();
            FillVariantDetails();

            if (ObjController.MeterProductName.ToUpper().Equals("PROMETER 100") || ObjController.MeterProductName.ToUpper().Equals("APEX 200"))
            {
                // PROMETER 100 and APEX 200 start in connect mode, with the program details
                // collapsed.
                chkBxYes.Checked = true;
                Collapse = true;
            } 
            else if (ObjController.MeterProductName.ToUpper().Equals("APEX 100") || ObjController.MeterProductName.ToUpper().Equals("APEX 150") || ObjController.MeterProductName.ToUpper().Contains("SUMMATOR"))
            {
                lblSummationType.Visible = false;
                CmbxSummationType.Visible = false;
                ShowHideSubProductType(false);
                // Load mode forces offline for these meters, because a tariff file is loaded only
                // while offline.
                if (IsOperationTypeLoad)
                {
                    chkBxNo.Checked = true;
                }
                else
                {
                    // With no connection property from the base frame, these meters start offline.
                    // Opening for a load always starts offline.
                    chkBxNo.Checked = (BaseListboxFrame.BaseConnectionProperty == "") ? true : false;
                }
                // ExpandCollapseProductDetails then collapses the details when connecting and
                // expands them when offline.
                Collapse = !chkBxNo.Checked;
            }
            else
            {
                // Every other product, including PROQ 100, starts in connect mode with the details
                // collapsed.
                chkBxYes.Checked = true;
                Collapse = true;
            }
            ExpandCollapseProductDetails();
            #endregion
            // Filling the program list fires CmbxClemName_SelectedIndexChanged, which writes the
            // header from the first program. The connect or offline state set above decides what
            // that handler shows.
            FillCLEMDetails();
            if (ObjController.MeterProductName.ToUpper().Contains("SUMMATOR"))
            {
                FillSummationTypeDetails();
            }
            // The product code is set after FillCLEMDetails has written the header. Other products
            // keep whatever FProductCode the header already holds.
            if (ObjController.MeterProductName.ToUpper().Equals("PROMETER 100"))
            {
                ObjController.FObjConfigurationData.FObjHeaderData.FProductCode = ConfigurationData.ProductCode.PROMETER_100;
            }
            else if (ObjController.MeterProductName.ToUpper().Equals("APEX 200"))
            {
                ObjController.FObjConfigurationData.FObjHeaderData.FProductCode = ConfigurationData.ProductCode.APEX_200;
            }
        }

        /// <summary>
        /// The entries are found by text rather than by a fixed index, because the list can be
        /// shorter than ArrConnectionType. Other connection types leave the selection unchanged.
        /// </summary>
        private void SetConnectUsingOptionValue()
        {
            // CT_Serial splits on FIsIEC1107Port, because optical is stored as serial with that
            // flag set.
            switch (ObjController.FObjConfigurationData.FObjComSettings.FConnectionType)
            {
                case ConfigurationData.eConnectionType.CT_Serial:
                    if (ObjController.FObjConfigurationData.FObjComSettings.FIsIEC1107Port)
                    {
                        cmbxConnectUsing.SelectedIndex = cmbxConnectUsing.Items.IndexOf(ArrConnectionType[2]);
                    }
                    else
                    {
                        // Index 0 is always the serial entry, whichever list is in use.
                        cmbxConnectUsing.SelectedIndex = 0;
                    }
                    break;

                case ConfigurationData.eConnectionType.CT_Network:
                    cmbxConnectUsing.SelectedIndex = cmbxConnectUsing.Items.IndexOf(ArrConnectionType[1]);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// A new settings object replaces the old one, so the instance kept in tmpCommSetting is
        /// left untouched for RestoreCommSettings. Optical is stored as CT_Serial with
        /// FIsIEC1107Port set, which mirrors SetConnectUsingOptionValue.
        /// </summary>
        private void SetComPortSettings()
        {
            ObjController.FObjConfigurationData.FObjComSettings = new ConfigurationData.Cfg_ComSettings();
            // The baud and COM values are stored even for TCP/IP, from whatever the serial
            // controls show.
            ObjController.FObjConfigurationData.FObjComSettings.FBaudRate = Convert.ToInt32(CmbxBaudRate.Text);
            // With no ports on the machine, this stores an empty port name.
            ObjController.FObjConfigurationData.FObjComSettings.FComPort = CmbxComPort.Text;
            ObjController.FObjConfigurationData.FObjComSettings.FIPAddress = txtIpAddress.Text;
            // ToUInt16 accepts only 0 to 65535. ValidateTCPIPAddress checks that range for TCP/IP,
            // and the box otherwise holds its default port.
            ObjController.FObjConfigurationData.FObjComSettings.FPort = Convert.ToUInt16(txtPortNumber.Text);

            // Anything other than the TCP/IP entry is stored as serial, including optical.
            ObjController.FObjConfigurationData.FObjComSettings.FConnectionType = cmbxConnectUsing.SelectedItem.ToString().ToUpper().Equals(ArrConnectionType[1].ToUpper()) ? ConfigurationData.eConnectionType.CT_Network : ConfigurationData.eConnectionType.CT_Serial;
            ObjController.FObjConfigurationData.FObjComSettings.FIsIEC1107Port = cmbxConnectUsing.SelectedItem.ToString().ToUpper().Equals(ArrConnectionType[2].ToUpper()) ? true : false;
            // The timeout is fixed at 2000, the first ArrTimeOut value, whatever is chosen
            // elsewhere.
            ObjController.FObjConfigurationData.FObjComSettings.FTimeOut = 2000;
            // The level key comes from FillPasswordLevelDetails: -1 is Auto and 1 to 4 are the
            // levels.
            ObjController.FObjConfigurationData.FObjComSettings.FPasswordLevel = ((KeyValuePair<int, string>)CmbxPasswordLevel.SelectedItem).Key;
            // getCustomPassword returns an empty string when the box holds the placeholder.
            ObjController.FObjConfigurationData.FObjComSettings.FCustomDLMSPassword = getCustomPassword();
        }

        /// <summary>
        /// The controls are updated from FObjComSettings after a connection argument has been
        /// applied.
        /// </summary>
        private void UpdateConnectionForm()
        {
            string baudRate = ObjController.FObjConfigurationData.FObjComSettings.FBaudRate.ToString();
            // The baud rate is set before the connection type. If SetConnectUsingOptionValue then
            // changes the type, its handler rebuilds the baud list and replaces this choice.
            CmbxBaudRate.SelectedIndex = (CmbxBaudRate.Items.Contains(baudRate)) ? CmbxBaudRate.Items.IndexOf(baudRate) : 0;
            // IndexOf gives -1 when the port named by the argument is not present, which leaves no
            // port selected.
            CmbxComPort.SelectedIndex = CmbxComPort.Items.IndexOf(ObjController.FObjConfigurationData.FObjComSettings.FComPort);
            txtIpAddress.Text = ObjController.FObjConfigurationData.FObjComSettings.FIPAddress;
            txtPortNumber.Text = ObjController.FObjConfigurationData.FObjComSettings.FPort.ToString();

            SetConnectUsingOptionValue();
        }

        private bool SetConnectionArgumentProperties()
        {
            bool status = false;
            string ConnString = ObteVan.CommonLibrary.CLConnectionArgument.Trim('\'');
            string[] valuearray = ConnString.Split(':');

            if (valuearray.Length >= 2)
            {                
                // Settings are created only when none exist. Fields the argument does not set keep
                // their earlier values.
                if (ObjController.FObjConfigurationData.FObjComSettings == null)
                {
                    ObjController.FObjConfigurationData.FObjComSettings = new ConfigurationData.Cfg_ComSettings();
                }
                // The test is upper-cased and finds "COM" anywhere in the first part, so "com4"
                // also counts as serial.
                if (valuearray[0].ToUpper().Contains("COM"))
                {
                    // A baud text that is not a number throws here, and ReadMeterDetailsAtBackend
                    // catches that and sets UnknownError.
                    ObjController.FObjConfigurationData.FObjComSettings.FBaudRate = Convert.ToInt32(valuearray[1]);
                    ObjController.FObjConfigurationData.FObjComSettings.FComPort = valuearray[0];
                    ObjController.FObjConfigurationData.FObjComSettings.FConnectionType = ConfigurationData.eConnectionType.CT_Serial;
                    // A 300 baud argument is marked as optical. For example, "COM4:300" gives a
                    // serial link with FIsIEC1107Port set.
                    ObjController.FObjConfigurationData.FObjComSettings.FIsIEC1107Port = ObjController.FObjConfigurationData.FObjComSettings.FBaudRate == 300;
                }
                else if (Regex.IsMatch(valuearray[0], Cnst_RegExIPAddress))
                {
                    ObjController.FObjConfigurationData.FObjComSettings.FIPAddress = valuearray[0];
                    // ToUInt16 throws for ports above 65535. That exception is caught in
                    // ReadMeterDetailsAtBackend.
                    ObjController.FObjConfigurationData.FObjComSettings.FPort = Convert.ToUInt16(valuearray[1]);
                    ObjController.FObjConfigurationData.FObjComSettings.FConnectionType = ConfigurationData.eConnectionType.CT_Network;
                }else
                {
                    status = false;
                }
                status = true;
            }
            if (status)
            {
                // The access-level argument has the form 'level:password', so "'3:abc123'" gives
                // level 3 and password abc123. Split(':') keeps only the text up to the next colon
                // as the password.
                ConnString = ObteVan.CommonLibrary.CLAccessLevelDetail.Trim('\'');
                valuearray = ConnString.Split(':');
                // With fewer than two parts, the level and password already in FObjComSettings are
                // kept.
                if (valuearray.Length >= 2)
                {
                    // The level number goes straight into FPasswordLevel, with the same keys that
                    // FillPasswordLevelDetails uses.
                    ObjController.FObjConfigurationData.FObjComSettings.FPasswordLevel = Convert.ToInt32(valuearray[0]);
                    ObjController.FObjConfigurationData.FObjComSettings.FCustomDLMSPassword = valuearray[1];
                }

                UpdateConnectionForm();
            }
            return status;
        }

        /// <summary>
        /// FStatusCode starts at 8 here. It keeps that value when there is no connection argument,
        /// the argument is rejected or CheckComport fails.
        /// </summary>
        public void ReadMeterDetailsAtBackend()
        {
            try
            {
                FStatusCode = 8;
                // With no argument, FStatusCode stays 8 and nothing is read.
                if (string.IsNullOrEmpty(ObteVan.CommonLibrary.CLConnectionArgument))
                {
                    return;
                }
                // Reading Handle forces the window handle to be created. Invoke below throws if
                // the form has no handle, and this method can run on a form that has never been
                // shown.
                IntPtr la = this.Handle;

                // The controls and ObjController are filled here directly, because this path can
                // run without the form's Load event.
                PopulateControls();
                bool isConnectionArgumentSet = SetConnectionArgumentProperties();
                if (isConnectionArgumentSet && ObjController.CheckComport())
                {
                    // The DLMS type must be set before the read, because the switch below and the
                    // callback both test it.
                    SetDLMSMeterTypeFromProductName();
                    // Like ReadfromMeter, this reads section 34 first. The callback may then read
                    // all configuration.
                    _GetConfigurationDelegate = new ConfigurationDelegate(ObjController.GetConfigurationData);
                    // BeginInvoke runs GetConfigurationData on a thread-pool thread, and the
                    // callback runs on that same thread. The Invoke below then shows the modal
                    // status dialog on this thread, and that dialog blocks until the callback sets
                    // its DialogResult.
                    _GetConfigurationDelegate.BeginInvoke(34, new AsyncCallback(ReadConfigurationAtBackendCallBack), null);
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    // The four DLMS meter types show the program progress text, and all others
                    // show the read text. The same split recurs in every status call in this
                    // class.
                    switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_MeterInformation.ProMeter100:
                        case (int)E_MeterInformation.ProQ100:
                        case (int)E_MeterInformation.Summator100:
                        case (int)E_MeterInformation.Apex200:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationProgram);
                            break;
                        default:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception before or during the start of the read reports UnknownError.
                FStatusCode = (int)E_ErrorCode.UnknownError;
                Logger.Log("GeneralSettingForm", "ReadMeterDetailsAtBackend() " + ex.Message);
            }
        }

        /// <summary>
        /// This runs on the thread-pool thread that did the read. A successful first read of these
        /// meter types is followed by a full read, with IsReadAllConfiguration set only around that
        /// call.
        /// </summary>
        public void ReadConfigurationAtBackendCallBack(IAsyncResult ar)
        {
            try
            {
                int status = 0;
                // EndInvoke returns GetConfigurationData's status and rethrows any exception it
                // raised. That exception lands in the catch below.
                status = _GetConfigurationDelegate.EndInvoke(ar);
                FStatusCode = status;
                if (status == (int)E_ErrorCode.NoErrors)
                {
                    ObjController.IsOfflineMode = false;
                    // SetProductSelection must run on the UI thread because it changes
                    // CmbxClemName. When the program is not recognised, it sets FStatusCode, which
                    // the next test checks.
                    this.Invoke(new UpdateHandler(SetProductSelection));
                    if (FStatusCode == 0)
                    {
                        switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                        {
                            case (int)E_MeterInformation.ProMeter100:
                            case (int)E_MeterInformation.ProQ100:
                            case (int)E_MeterInformation.Summator100:
                            case (int)E_MeterInformation.Apex200:
                                ObjController.IsReadAllConfiguration = true;
                                // The full read's status replaces FStatusCode, so a failure here
                                // is what the caller sees.
                                FStatusCode = ObjController.GetConfigurationData((int)E_ConfigurationSection.ReadAllConfiguration);
                                if (FStatusCode == 0)
                                {
                                    ObjController.IsFirstTimeConnected = false;
                                }
                                ObjController.IsReadAllConfiguration = false;
                                break;
                        }

                    }
                }
                // Setting DialogResult closes the modal status dialog that was opened through
                // SetUpProgress.
                frmStatus.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The status dialog is closed on failure too, so the UI thread that is waiting in
                // SetUpProgress can continue.
                FStatusCode = (int)E_ErrorCode.UnknownError;
                frmStatus.DialogResult = DialogResult.OK;
                Logger.Log("GeneralSettingForm", "ReadMeterDetailsAtBackend() " + ex.Message);
            }
        }

        /// <summary>
        /// The designer gives BtnOK a DialogResult of Cancel, and WinForms copies that onto the
        /// form before this handler runs. Every path here must set DialogResult itself, or the
        /// dialog closes as cancelled. Failure paths leave it at None through SetFailureStatus or
        /// ReadfromMeter. The offline path sets OK. The meter-read path gets OK or None later from
        /// the read callback.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // The validation result goes straight into FStatusCode, which SetFailureStatus turns
            // into status text.
            FStatusCode = ValidateUserInputs();
            // The standalone flags are copied into the controller and configuration data whether
            // or not validation passed.
            if (BaseListboxFrame.BaseProductCode == 12)
            {
                ObjController.IsStandaloneConfigview = true;
                ObjController.FObjConfigurationData.FIsStandaloneConfigView = ObjController.IsStandaloneConfigview;
            }

            if (FStatusCode != 0)
            {
                switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)E_MeterInformation.ProMeter100:
                    case (int)E_MeterInformation.ProQ100:
                    case (int)E_MeterInformation.Summator100:
                    case (int)E_MeterInformation.Apex200:
                        SetFailureStatus((int)E_OperationResultStatus.rsConfigurationProgram);
                        break;
                    default:
                        SetFailureStatus((int)E_OperationResultStatus.rsConfigurationRead);
                        break;
                }
                // The form shown is whichever ConnectionStatusForm is current, with the failure
                // text just written into it.
                frmStatus.ShowDialog();
            }
            else
            {
                // The current settings are kept before SetComPortSettings replaces them, so a
                // failed read can put them back.
                tmpCommSetting = ObjController.FObjConfigurationData.FObjComSettings;
                SetComPortSettings();
                if (chkBxYes.Checked)
                {
                    // ReadfromMeter shows the status dialog, and its callback decides whether the
                    // form closes.
                    ReadfromMeter();
                }
                else
                {
                    // Offline mode fills the configuration sections from the chosen program at
                    // once, and the form closes with OK.
                    ObjController.IsOfflineMode = true;
                    FillConfigurationSections();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Inputs are checked only when connecting. A failed address or port check returns at once.
        /// When the custom-password check runs, its result is returned without any later checks.
        /// </summary>
        private int ValidateUserInputs()
        {
            int status = (int)E_ErrorCode.NoErrors;

            if (chkBxYes.Checked)
            {
                // Index 1 is TCP/IP in every version of the list, because only the last entry is
                // ever dropped.
                if (cmbxConnectUsing.SelectedIndex == 1)
                {
                    status = ValidateTCPIPAddress();
                    if (status != (int)E_ErrorCode.NoErrors)
                        return status;
                }
                // The custom password is checked only when the license shows the access level on
                // this form and the custom-password box is ticked.
                if (ObjController.IsPasswordLevelOnConnectionGUI && chkBxIsCustomPassword.Checked)
                { 
                    status = ValidateCustomPassword();
                    return status;
                }
            }
            return status;
        }

        /// <summary>
        /// Every empty, malformed or out-of-range address or port is reported with the
        /// InvalidBaudRateInput code.
        /// </summary>
        private int ValidateTCPIPAddress()
        {
            int status = (int)E_ErrorCode.NoErrors;
            int portNumber = 0;
            // An empty address or an empty port fails first.
            if (String.IsNullOrEmpty(txtIpAddress.Text) || String.IsNullOrEmpty(txtPortNumber.Text))
            {
                return (int)E_ErrorCode.InvalidBaudRateInput;
            }
            if ((!String.IsNullOrEmpty(txtIpAddress.Text)) && (!Regex.IsMatch(txtIpAddress.Text, Cnst_RegExIPAddress)))
            {
                return (int)E_ErrorCode.InvalidBaudRateInput;
            }
            if (!String.IsNullOrEmpty(txtPortNumber.Text))
            {
                // The pattern allows digits only, with no sign, so the number can never be
                // negative. Port 0 is accepted, and "70000" is rejected by the range check.
                if (!Regex.IsMatch(txtPortNumber.Text, Cnst_RegExPositiveInteger))
                {
                    return (int)E_ErrorCode.InvalidBaudRateInput;
                }
                // The digits-only pattern has already passed, so the value is a non-negative
                // number. For example, "8080" is accepted.
                portNumber = Convert.ToInt32(txtPortNumber.Text);
                if (portNumber < 0 || portNumber > 65535)
                {
                    return (int)E_ErrorCode.InvalidBaudRateInput;
                }
            }
            return status;
        }

        /// <summary>
        /// Only programs of the current meter product are listed, compared without regard to case.
        /// SelectedIndex 0 requires at least one match.
        /// </summary>
        private void FillCLEMDetails()
        {
            // The list holds the master row objects themselves, so SetProductSelection can find a
            // row in Items by reference.
            CmbxClemName.DataSource = (from row in ObjController.FObjConfigurationData.FObjMasterConfig.FListClemDetailMaster
                                       where row.ProductName.ToUpper().Equals(ObjController.MeterProductName.ToUpper())
                                       select row).AsEnumerable().ToList();
            CmbxClemName.DisplayMember = "ClemName";
            CmbxClemName.ValueMember = "ClemMstRefNo";
            // Binding the list and selecting index 0 fires CmbxClemName_SelectedIndexChanged,
            // which writes the first program into the header unless the form is display-only.
            CmbxClemName.SelectedIndex = 0;
        }

        private void FillVariantDetails()
        {
            // All variant rows are listed, with no filter by product.
            CmbxVariant.DataSource = (from row in ObjController.FObjConfigurationData.FObjMasterConfig.FListVariantMaster
                                       select row).AsEnumerable().ToList();
            CmbxVariant.DisplayMember = "VariantDesc";
            CmbxVariant.ValueMember = "VariantMstRefNo";
            // This fires CmbxVariant_SelectedIndexChanged when the index changes, which writes the
            // Normal code.
            CmbxVariant.SelectedIndex = 0;
        }

        private void FillConfigurationSections()
        {
            // The product name is reset from _meterName before the header and sections are built,
            // in case the controller's name was changed elsewhere.
            ObjController.MeterProductName = _meterName[0].ToString();            
            // The header takes the program shown in CmbxClemName before SetMeterInformation and
            // GetSupportedSectionDetails use it.
            UpdateHeaderInfoforSelectedCLEMName();
            ObjController.SetMeterInformation();
            ObjController.IsOperationTypeLoad = IsOperationTypeLoad;
            ObjController.GetSupportedSectionDetails();
            if (IsOperationTypeLoad)
            {
                // After the file's section data is loaded, offline mode is switched off.
                ObjController.LoadSectionData();
                ObjController.IsOfflineMode = false;
                if (SaveAsOption)
                {
                    // With SaveAsOption, the program chosen in the combo box is written into the
                    // header again after the file's data.
                    UpdateHeaderInfoforSelectedCLEMName();
                }
            }
        }

        /// <summary>
        /// Copies the selected program's identifiers into the header. The family identifier is the
        /// key at position FamilyID - 1, so family IDs start at 1: FamilyID 2 takes the second key
        /// of FdicFamilyIdentifierOption. The processor identifier is then looked up under that
        /// key.
        /// </summary>
        private void UpdateHeaderInfoforSelectedCLEMName()
        {
            // Both the program name and the product must match, compared without regard to case.
            ConfigurationData.ClemListSupported SelectedClemDetails = (from row in ObjController.FObjConfigurationData.FObjMasterConfig.FListClemDetailMaster 
                                                                       where row.ClemName.ToUpper().Equals(((ConfigurationData.ClemListSupported)CmbxClemName.SelectedItem).ClemName.ToUpper()) 
                                                                       && row.ProductName.ToUpper().Equals(ObjController.MeterProductName.ToUpper())
                                                                       select row).AsEnumerable().FirstOrDefault();

            ObjController.FObjConfigurationData.FObjHeaderData.FClemTypeID = SelectedClemDetails.ClemID;
            ObjController.FObjConfigurationData.FObjHeaderData.FClemMstRefNo = SelectedClemDetails.ClemMstRefNo;
            ObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID = SelectedClemDetails.VersionMstRefNo;
            ObjController.FObjConfigurationData.FObjHeaderData.FCLEMVariantNo = SelectedClemDetails.CLEMVariantNo;
            ObjController.FObjConfigurationData.FObjHeaderData.FMeterVersionId = SelectedClemDetails.VersionTypeID;
            ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeID = SelectedClemDetails.FamilyID;
            ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier = ObjController.FObjConfigurationData.FObjMasterConfig.FdicFamilyIdentifierOption.Keys.ElementAt(ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeID - 1);
            // The processor identifier is stored as text in the dictionary and converted to int
            // here.
            ObjController.FObjConfigurationData.FObjHeaderData.FProcessorTypeIdentifier = Convert.ToInt32(ObjController.FObjConfigurationData.FObjMasterConfig.FdicProcessorIdentifierOption[ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier]);
            // The struct identifier is always the config header value, whatever the program.
            ObjController.FObjConfigurationData.FObjHeaderData.FStructTypeIdentifier = (int)ConfigurationData.ConfigDataIdentifier.ConfigHeader;
            // A nonzero SubProductSupported becomes true. SetProductSelection turns it back into 0
            // or 1, so only master rows holding 0 or 1 can match there.
            ObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported = Convert.ToBoolean(SelectedClemDetails.SubProductSupported);
           
        }

        private void CmbxClemName_SelectedIndexChanged(object sender, EventArgs e)
        {            
            try
            {
                // In display-only mode the header comes from the meter and is not overwritten from
                // the combo box.
                if (!IsDisplayOnlyConnectionForm)
                {
                    UpdateHeaderInfoforSelectedCLEMName();
                    // The variant test here is the same one EnableDisableProgramName uses.
                    if ((_meterName[0].ToString().ToUpper().Equals("PROMETER 100") && CmbxClemName.Text.ToUpper().Contains("M6X8")) ||
                        (_meterName[0].ToString().ToUpper().Equals("APEX 200") && !(CmbxClemName.Text.ToUpper().Contains("M6X8-VER000"))))
                    {
                        CmbxVariant.Visible = true;
                        lblSummationType.Visible = true;
                        lblSummationType.Text = "Variant";
                        picBoxVariantInfo.Visible = true;
                    }
                    else
                    {
                        CmbxVariant.Visible = false;
                        // Hiding the variant choice also resets it to Normal through
                        // CmbxVariant_SelectedIndexChanged.
                        CmbxVariant.SelectedIndex = 0; 
                        lblSummationType.Visible = false;
                        picBoxVariantInfo.Visible = false;
                        if (_meterName[0].ToString().ToUpper().Contains("SUMMATOR"))
                        {
                            CmbxSummationType.Visible = true;
                            lblSummationType.Visible = true;
                            lblSummationType.Text = "Summation Type";
                        }
                    }
                    // The sub product options follow the newly selected program. They appear only
                    // for APEX 100 when offline.
                    FillSubProductTypeOption();                   
                }
            }
            catch (Exception ex)
            {
                Logger.Log("GeneralSettingForm", "CmbxClemName_SelectedIndexChanged " + ex.Message);
            }
            
        }

        /// <summary>
        /// Sub product types are shown only for APEX 100 when working offline.
        /// </summary>
        private void FillSubProductTypeOption()
        {
            if (chkBxNo.Checked)
            {                
                if (_meterName[0].ToString().ToUpper().Equals("APEX 100"))
                {
                    // Both the label and the combo box follow the header's sub product flag, which
                    // UpdateHeaderInfoforSelectedCLEMName has just set.
                    lblSubProductTyoe.Visible = ObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported;
                    cmbxSubProductType.Visible = ObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported;
                    if (ObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported)
                    {
                        GetSubProductTypeByClemSelected();
                    }                   
                }             
            }
        }

        /// <summary>
        /// Finds the master row that matches the header's variant number, version, family, sub
        /// product flag and meter variant code. No match, or a row whose product name disagrees
        /// with FProductCode, sets UnknownFamilyTypeError and shows the failure text.
        /// </summary>
        internal void SetProductSelection()
        {
            // The status is reset, so afterwards FStatusCode reflects only this check or an
            // earlier code a caller sets again.
            FStatusCode = 0;
            try
            {
                ConfigurationData.ClemListSupported SelectedClem=null;
                // The meter's variant code is turned into its integer text and must appear in the
                // row's MeterVariantSupported text. The header's sub product flag becomes 0 or 1
                // for the comparison.
                SelectedClem = ObjController.FObjConfigurationData.FObjMasterConfig.FListClemDetailMaster.Where(row => row.CLEMVariantNo ==
                                                ObjController.FObjConfigurationData.FObjHeaderData.FCLEMVariantNo
                                                && row.VersionMstRefNo == ObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID
                                                && row.FamilyID == ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeID
                                                && row.SubProductSupported == Convert.ToInt32(ObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported)
                                                && row.MeterVariantSupported.Contains(Convert.ToString((int)ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode))).AsEnumerable().FirstOrDefault();
                // This flag is true when the found row belongs to the other product.
                bool proudctCheck = false;
                if (SelectedClem != null)
                {
                    if (SelectedClem.ProductName.ToUpper().Equals("PROMETER 100") && ObjController.FObjConfigurationData.FObjHeaderData.FProductCode == ConfigurationData.ProductCode.APEX_200)
                    {
                        proudctCheck = true;
                    }
                    else if (SelectedClem.ProductName.ToUpper().Equals("APEX 200") && ObjController.FObjConfigurationData.FObjHeaderData.FProductCode == ConfigurationData.ProductCode.PROMETER_100)
                    {
                        proudctCheck = true;
                    }
                    // A header with version 0 and an unknown processor family is not treated as a
                    // product mismatch, and its product code is forced to APEX_200.
                    if(ObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID == 0 && ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier == (int)ConfigurationData.E_ProcessorType.UnknownType)
                    {
                        proudctCheck = false;
                        ObjController.FObjConfigurationData.FObjHeaderData.FProductCode = ConfigurationData.ProductCode.APEX_200;
                    }

                }
                // A missing row and a product mismatch are reported the same way, with
                // UnknownFamilyTypeError.
                if (SelectedClem == null || proudctCheck)
                {
                    FStatusCode = (int)E_ErrorCode.UnknownFamilyTypeError;
                    switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_MeterInformation.ProMeter100:
                        case (int)E_MeterInformation.ProQ100:
                        case (int)E_MeterInformation.Summator100:
                        case (int)E_MeterInformation.Apex200:
                            SetFailureStatus((int)E_OperationResultStatus.rsConfigurationProgram);
                            break;
                        default:
                            SetFailureStatus((int)E_OperationResultStatus.rsConfigurationRead);
                            break;
                    }

                }
                else
                {
                    // The combo's items are built from the same FListClemDetailMaster rows, so the
                    // found row is looked up among them directly.
                    CmbxClemName.SelectedIndex = CmbxClemName.Items.IndexOf(SelectedClem);
                    // Sections are filled here only for a plain meter read. Loads fill them later
                    // through the offline path of BtnOK_Click.
                    if (!IsDisplayOnlyConnectionForm && !IsOperationTypeLoad)
                    {
                        // FillConfigurationSections reads CmbxClemName, so the selection must be
                        // made first.
                        FillConfigurationSections();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null header or master list, is reported as an unknown
                // family type.
                FStatusCode = (int)E_ErrorCode.UnknownFamilyTypeError;
                Logger.Log("GeneralSettingForm", "SetProductSelection " + ex.Message);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // This matches the designer's DialogResult for BtnCancel, so the form closes as
            // cancelled.
            DialogResult = DialogResult.Cancel;
        }


        #endregion

        #region Normal Mode Supported 
        /// <summary>
        /// When CheckComport fails, the busy message is shown, the form stays open and the earlier
        /// settings are put back.
        /// </summary>
        private void ReadfromMeter()
        {
            try
            {
                // The link is checked before anything is read, so a busy port never starts a
                // background read.
                if (!ObjController.CheckComport())
                {
                    CommsBusyState((int)E_OperationResultStatus.rsConfigurationRead);
                    // None keeps this form open over the Cancel result that BtnOK's designer
                    // setting copied onto it.
                    DialogResult = DialogResult.None;
                    RestoreCommSettings();
                }
                else
                {
                    SetDLMSMeterTypeFromProductName();
                    // Section 34 is read first, on a pool thread. ReadConfigurationCallBack
                    // handles the result.
                    _GetConfigurationDelegate = new ConfigurationDelegate(ObjController.GetConfigurationData);
                    _GetConfigurationDelegate.BeginInvoke(34, new AsyncCallback(ReadConfigurationCallBack), null);
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    // Display-only mode always reports a read, whatever the meter type.
                    if (IsDisplayOnlyConnectionForm)
                    {
                        // The progress dialog opens modally here and returns when a callback
                        // closes it.
                        Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                    }
                    else
                    {
                        switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                        {
                            case (int)E_MeterInformation.ProMeter100:
                            case (int)E_MeterInformation.ProQ100:
                            case (int)E_MeterInformation.Summator100:
                            case (int)E_MeterInformation.Apex200:
                                Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationProgram);
                                break;
                            default:
                                Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception before the read starts also puts the earlier settings back.
                RestoreCommSettings();
                Logger.Log("GeneralSettingForm", "ReadFromMeter :" + ex.Message);
            }
        }

        /// <summary>
        /// PROQ 100 takes the DLMS type of its first master row. Other products match on product
        /// and on a program name containing the selected one. With no match, the type's default
        /// value is stored.
        /// </summary>
        private void SetDLMSMeterTypeFromProductName()
        {
            if (ObjController.MeterProductName.ToUpper().Contains("PROQ 100"))
            {
                var sClemDetails = (from row in ObjController.FObjConfigurationData.FObjMasterConfig.FListClemDetailMaster
                                    where row.ProductName.ToUpper().Equals(ObjController.MeterProductName.ToUpper())
                                    select row).AsEnumerable().Select(row => row.DLMSType).FirstOrDefault();
                ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType = sClemDetails;
            }
            else
            {
                // The cast needs a selected program row, which FillCLEMDetails provides.
                string sCLEMName = ((ConfigurationData.ClemListSupported)CmbxClemName.SelectedItem).ClemName;
                var sClemDetails = (from row in ObjController.FObjConfigurationData.FObjMasterConfig.FListClemDetailMaster
                                    where row.ProductName.ToUpper().Equals(ObjController.MeterProductName.ToUpper()) 
                                    && row.ClemName.ToUpper().Contains(sCLEMName.ToUpper())
                                    select row).AsEnumerable().Select(row => row.DLMSType).FirstOrDefault();
                ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType = sClemDetails;
            }
        }

        /// <summary>
        /// This runs on the thread-pool thread. Control updates go through Invoke, while the
        /// follow-up full read runs directly on this thread.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int status = 0;
            try
            {
                // A thrown exception becomes UnknownError, so the failure branch below still runs
                // and closes the dialog.
                status = _GetConfigurationDelegate.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                status = (int)E_ErrorCode.UnknownError;
                Logger.Log("GeneralSettingForm", "ReadConfigurationCallBack " + ex.Message);
            }
            FStatusCode = status;
            if (status == (int)E_ErrorCode.NoErrors)
            {
                ObjController.IsOfflineMode = false;
                // Display-only mode stops after the first read and product check and never reads
                // all configuration.
                if (IsDisplayOnlyConnectionForm)
                {
                    // Display-only mode shows success before the product check. If
                    // SetProductSelection then fails, its SetFailureStatus call overwrites that
                    // text and sets DialogResult to None.
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                    this.Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                    this.Invoke(new UpdateHandler(SetProductSelection));
                    return;
                }
                // In normal mode this also fills the configuration sections when the program is
                // found.
                this.Invoke(new UpdateHandler(SetProductSelection));
                // A nonzero code here comes from SetProductSelection, meaning the meter's program
                // was not recognised.
                if (FStatusCode == 0)
                {
                    switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_MeterInformation.ProMeter100:
                        case (int)E_MeterInformation.ProQ100:
                        case (int)E_MeterInformation.Summator100:
                        case (int)E_MeterInformation.Apex200:
                            // The flag is set only for the length of the full read and is cleared
                            // even when the read throws.
                            ObjController.IsReadAllConfiguration = true;
                            try
                            {
                                FStatusCode = ObjController.GetConfigurationData((int)E_ConfigurationSection.ReadAllConfiguration);
                            }
                            catch (Exception ex)
                            {
                                FStatusCode = (int)E_ErrorCode.UnknownError;
                                Logger.Log("GeneralSettingForm", "ReadConfigurationCallBack " + ex.Message);
                            }
                            ObjController.IsReadAllConfiguration = false;
                            break;
                    }
                }

                // Success means both the program check and any full read returned 0.
                if (FStatusCode == 0)
                {
                    ObjController.IsFirstTimeConnected = false;
                    // SetSuccessStatus sets this form's DialogResult to OK, so the form closes
                    // after the status dialog.
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                    switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_MeterInformation.ProMeter100:
                        case (int)E_MeterInformation.ProQ100:
                        case (int)E_MeterInformation.Summator100:
                        case (int)E_MeterInformation.Apex200:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationProgram);
                            break;
                        default:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                            break;
                    }
                }
                else
                {
                    // When the program check or the full read fails, the new link settings are
                    // kept. Only a failed first read restores them.
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_MeterInformation.ProMeter100:
                        case (int)E_MeterInformation.ProQ100:
                        case (int)E_MeterInformation.Summator100:
                        case (int)E_MeterInformation.Apex200:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationProgram);
                            break;
                        default:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                            break;
                    }
                }
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                if (IsDisplayOnlyConnectionForm)
                {
                    Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                }
                else
                {
                    switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)E_MeterInformation.ProMeter100:
                        case (int)E_MeterInformation.ProQ100:
                        case (int)E_MeterInformation.Summator100:
                        case (int)E_MeterInformation.Apex200:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationProgram);
                            break;
                        default:
                            Invoke(UpdateProgressFormDelegate, (int)E_OperationResultStatus.rsConfigurationRead);
                            break;
                    }
                }

                // The earlier link settings are put back after a failed first read, so the
                // controller holds what it had before OK.
                RestoreCommSettings();
            }
        }

        /// <summary>
        /// Clears the backup as well, so each backup is restored at most once.
        /// </summary>
        private void RestoreCommSettings()
        {
            // When no backup was taken, this writes null into FObjComSettings.
            ObjController.FObjConfigurationData.FObjComSettings = tmpCommSetting;
            tmpCommSetting = null;
        }

        private void BackUpCommSettings()
        {
            // Only the reference is kept. This serves as a backup because SetComPortSettings
            // replaces the settings object rather than editing it.
            tmpCommSetting = ObjController.FObjConfigurationData.FObjComSettings;
        }

        #endregion
        #endregion

        #region Expand/Collapse
        /// <summary>
        /// The height also depends on the access-level area. With both parts shown, collapsing
        /// gives 438 + 44 = 482 and expanding gives 480 + 44 = 524. With both hidden it is 398 or
        /// 440.
        /// </summary>
        private void ExpandCollapseProductDetails()
        {
            int _radioButtonHeight = grpbxAccessLevel.Visible ? 44 : -22;
            _radioButtonHeight = !chkBxUseAccessLevel.Visible ? _radioButtonHeight - 18 : _radioButtonHeight;
            // The flag records the next action, not the current state: each call does the opposite
            // of the previous one.
            if (Collapse)
            {                
                GpBxProgramDetails.Visible = false;
                Collapse = false;
                // The arrow image shows the collapsed state and is swapped when the details
                // expand.
                btnProductDetails.Image = global::IxraRen.Properties.Resources.arrow_205_16;
                this.Width = 395;
                this.Height = 426;
                this.Height = 438 + _radioButtonHeight;
            }
            else
            {                
                GpBxProgramDetails.Visible = true;
                Collapse = true;
                btnProductDetails.Image = global::IxraRen.Properties.Resources.arrow_143_16;
                this.Width = 395;
                // The expanded height adds 42 to the collapsed base of 438 for the program group.
                this.Height = 480 + _radioButtonHeight;
                if ((_meterName[0].ToString().ToUpper().Equals("PROMETER 100") && CmbxClemName.Text.ToUpper().Contains("M6X8")) ||
                   (_meterName[0].ToString().ToUpper().Equals("APEX 200") && !(CmbxClemName.Text.ToUpper().Contains("M6X8-VER000"))))
                 {                  
                    CmbxVariant.Visible = true;
                    // Showing the variant choice also resets it to index 0, which is Normal,
                    // through its handler.
                    CmbxVariant.SelectedIndex = 0;
                    lblSummationType.Visible = true;
                    lblSummationType.Text = "Variant";
                    picBoxVariantInfo.Visible = true;
                }
                else
                {
                    CmbxVariant.Visible = false;
                    lblSummationType.Visible = false;
                    picBoxVariantInfo.Visible = false;
                    // SUMMATOR names show the summation choice whenever the details are expanded,
                    // whether connected or offline.
                    if (_meterName[0].ToString().ToUpper().Contains("SUMMATOR"))
                    {
                        CmbxSummationType.Visible = true;
                        lblSummationType.Visible = true;
                        lblSummationType.Text = "Summation Type";
                    }
                }                
            }
            
        }
        private void btnProductDetails_Click(object sender, EventArgs e)
        {
            // Each click toggles the program group through the Collapse flag.
            ExpandCollapseProductDetails();
        }

        #endregion

        #region access level       
        /// <summary>
        /// Does nothing until ObjController exists, so the calls made during construction change
        /// nothing. Setting Checked fires chkBxUseAccessLevel_CheckedChanged, which resizes the
        /// form.
        /// </summary>
        private void setAccessLevelUse()
        {
            if (ObjController != null)
            {
                // When the license does not show the access level, the checkbox keeps the hidden
                // state SetUpControls gave it.
                if (ObjController.IsPasswordLevelOnConnectionGUI)
                {
                    // The default ticks the access-level box only when FreeLicenseProductKey is
                    // set, which is always the case for product code 12.
                    chkBxUseAccessLevel.Checked = BaseListboxFrame.FreeLicenseProductKey;
                    chkBxUseAccessLevel.Visible = true;
                }
            }
        }
        private void SetPasswordlevelDetails()
        {
            // The level group shows only when the access-level box is ticked.
            if (chkBxUseAccessLevel.Checked)
            {
                grpbxAccessLevel.Visible = true;
                // Each time the group is shown, the level resets to Auto.
                CmbxPasswordLevel.SelectedItem = CmbxPasswordLevel.Items.OfType<KeyValuePair<int, string>>().ToList().FirstOrDefault(i => i.Value == ResourceFile.Rx_ProductSelection.RS_LevelAuto);               
            }
            else
            {
                grpbxAccessLevel.Visible = false;
            }
        }
        /// <summary>
        /// The keys are the level values written to FPasswordLevel: -1 is Auto and 1 to 4 are the
        /// levels. Auto is found by its display text.
        /// </summary>
        private void FillPasswordLevelDetails()
        {
            // The keys are the values stored as FPasswordLevel. The display texts come from the
            // resource file.
            List<KeyValuePair<int, string>> PasswordLevelList = new List<KeyValuePair<int, string>>();
            PasswordLevelList.Add(new KeyValuePair<int, string>(-1, ResourceFile.Rx_ProductSelection.RS_LevelAuto));
            PasswordLevelList.Add(new KeyValuePair<int, string>(1, ResourceFile.Rx_ProductSelection.RS_Level1));
            PasswordLevelList.Add(new KeyValuePair<int, string>(2, ResourceFile.Rx_ProductSelection.RS_Level2));
            PasswordLevelList.Add(new KeyValuePair<int, string>(3, ResourceFile.Rx_ProductSelection.RS_Level3));
            PasswordLevelList.Add(new KeyValuePair<int, string>(4, ResourceFile.Rx_ProductSelection.RS_Level4));
            // The list is bound through a BindingSource, so Items holds KeyValuePair<int, string>
            // entries, which the level casts rely on.
            CmbxPasswordLevel.DataSource = new BindingSource(PasswordLevelList, null);
            CmbxPasswordLevel.DisplayMember = "Value";
            CmbxPasswordLevel.ValueMember = "Key";
            
            // Auto is selected by display text. It is also the first entry.
            CmbxPasswordLevel.SelectedItem = CmbxPasswordLevel.Items.OfType<KeyValuePair<int, string>>().ToList().FirstOrDefault(i => i.Value == ResourceFile.Rx_ProductSelection.RS_LevelAuto);
            
        }

        /// <summary>
        /// Auto, None and Customer levels cannot take a custom password, so the box is cleared and
        /// disabled for them.
        /// </summary>
        private void CmbxPasswordLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int PasswardKeyID = ((KeyValuePair<int, string>)CmbxPasswordLevel.SelectedItem).Key;
            // The list key is mapped to a CoP5 level so the custom password can be allowed or
            // blocked by level.
            ConstantDeclaration.CoP5PasswordLevel ObjPassWordLevel = ConstantDeclaration.EnumIndexToCoP5Level(PasswardKeyID);
            if (ObjPassWordLevel == ConstantDeclaration.CoP5PasswordLevel.COP5_LevelSelectAutomatic
                || ObjPassWordLevel == ConstantDeclaration.CoP5PasswordLevel.COP5_LevelSelectNone
                || ObjPassWordLevel == ConstantDeclaration.CoP5PasswordLevel.COP5_Consumer)
            {
                // Unticking the box fires chkBxIsCustomPassword_CheckedChanged, which writes the
                // placeholder and disables the text box.
                chkBxIsCustomPassword.Checked = false;
                chkBxIsCustomPassword.Enabled = false;
            }
            else
            {
                chkBxIsCustomPassword.Enabled = true;
            }
            // Keys of 2 or more allow 16 characters, and Auto (-1) and level 1 allow 15. MaxLength
            // only limits typing and does not trim text set in code, which is why
            // ValidateCustomPassword checks the length again.
            txtBxCustomPassword.MaxLength = (PasswardKeyID >= 2) ? 16 : 15;
            if (chkBxIsCustomPassword.Checked)
            {
                // When the box stays ticked, the text is cleared so a password typed for another
                // level is not carried over.
                txtBxCustomPassword.Text = string.Empty;
            }
        }

        private void chkBxIsCustomPassword_CheckedChanged(object sender, EventArgs e)
        {
            // The designer ticks this box before its handler is attached, so it starts ticked with
            // the text box enabled and no placeholder.
            if (chkBxIsCustomPassword.Checked)
            {
                txtBxCustomPassword.Text = string.Empty;
                txtBxCustomPassword.Enabled = true;
            }
            else
            {
                // This placeholder tells getCustomPassword that no custom password was given.
                txtBxCustomPassword.Text = "DEFAULT PASSWORD";
                txtBxCustomPassword.Enabled = false;
            }

        }

        private string getCustomPassword()
        {
            string cPassWord = string.Empty;
            // Any text containing the placeholder set by chkBxIsCustomPassword_CheckedChanged
            // counts as no custom password, and an empty string is sent.
            if (!txtBxCustomPassword.Text.Contains("DEFAULT PASSWORD"))
            {
                cPassWord = txtBxCustomPassword.Text;
                // Keys 1 and -1 are not padded. For example, with level 1, "abc123" stays
                // "abc123".
                if (((KeyValuePair<int, string>)CmbxPasswordLevel.SelectedItem).Key >= 2)
                {
                    // Passwords for keys of 2 or more are left-padded to 16 with '0'. For example,
                    // "abc123" becomes "0000000000abc123".
                    cPassWord = cPassWord.PadLeft(16, '0');
                }
            }

            return cPassWord;
        }

        private int ValidateCustomPassword()
        {
            int Status = (int)E_ErrorCode.NoErrors;
            // An empty box fails, and so does any text shorter than 6 characters.
            if (string.IsNullOrEmpty(txtBxCustomPassword.Text))
            {
                Status = (int)E_ErrorCode.InvalidCustomPasswordText;
            }
            else
            {
                // A valid custom password is 6 to MaxLength characters of letters, digits or
                // underscore. With key 2 that means 6 to 16 characters.
                if (txtBxCustomPassword.TextLength < 6 || txtBxCustomPassword.TextLength > txtBxCustomPassword.MaxLength)
                {
                    Status = (int)E_ErrorCode.InvalidCustomPasswordText;
                }
                else if (!Regex.IsMatch(txtBxCustomPassword.Text, "^[a-zA-Z0-9_]+$"))
                {
                    Status = (int)E_ErrorCode.InvalidCustomPasswordText;
                }
            }
            return Status;
        }

        private void txtBxCustomPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key, so any character the library rejects never
            // reaches the box.
            e.Handled = ObteVan.CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }


        #endregion

        #region Progress dialog
        /// <summary>
        /// A new status form is made on each call and shown modally. The call returns only after
        /// that form is closed.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string OprnMsg = "";
            string StatMsg = "";
            string RsltMsg = "";
            // A new form is made for each progress phase. The callbacks close whichever one is
            // current.
            frmStatus = new ConnectionStatusForm();
            // OperationTypeDescription fills the operation, status and result texts through ref
            // parameters from the operation code.
            OperationTypeDescription.SetUpProgress(OpnCode, ref OprnMsg, ref StatMsg, ref RsltMsg);
            frmStatus.SetOperationMessage(OprnMsg);
            frmStatus.SetStatusMessage(StatMsg);
            frmStatus.SetResultMessage(RsltMsg);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Setting this form's DialogResult to OK closes it once the status dialog and the click
        /// handler have returned.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string OprnMsg = "";
            string StatMsg = "";
            string RsltMsg = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref OprnMsg, ref StatMsg, ref RsltMsg);
            frmStatus.SetOperationMessage(OprnMsg);
            frmStatus.SetStatusMessage(StatMsg);
            frmStatus.SetResultMessage(RsltMsg);
            // The animation is stopped and the OK button is enabled, so the user can close the
            // status dialog.
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.FButtonOK.Focus();
            // This runs on the UI thread through Invoke while the status dialog is still modal.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// The status text comes from FStatusCode, not from SetUpFailure. DialogResult None keeps
        /// this form open.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string OprnMsg = "";
            string StatMsg = "";
            string RsltMsg = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref OprnMsg, ref StatMsg, ref RsltMsg);
            frmStatus.SetOperationMessage(OprnMsg);
            // The status text is built from FStatusCode, so callers must set FStatusCode before
            // calling.
            StatMsg = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(StatMsg);
            frmStatus.SetResultMessage(RsltMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.FButtonOK.Focus();
            // None keeps this form open so the user can change the settings and try again.
            DialogResult = DialogResult.None;
        }

        private void CommsBusyState(int Opncode)
        {
            string OprnMsg = "";
            string StatMsg = "";
            string RsltMsg = "";
            // A fresh status form reports the busy state. It is not linked to any read in
            // progress.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref OprnMsg, ref StatMsg, ref RsltMsg);
            frmStatus.SetOperationMessage(OprnMsg);
            // The status always uses the CommsBusyState code, not FStatusCode.
            StatMsg = StatusMessageDescription.GetStatusMessages((int)E_ErrorCode.CommsBusyState);
            frmStatus.SetStatusMessage(StatMsg);
            frmStatus.SetResultMessage(RsltMsg);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.FButtonOK.Focus();
            // This blocks until the user closes the busy message.
            frmStatus.ShowDialog();
        }
        #endregion

        /// <summary>
        /// The display-only height is 400 with an access level and 348 without. Otherwise each part
        /// adds 44 when shown or -22 when hidden: both shown gives 526, neither gives 394.
        /// </summary>
        private void chkBxUseAccessLevel_CheckedChanged(object sender, EventArgs e)
        {
            // The level group is shown or hidden first, so the height below sees its new
            // visibility.
            SetPasswordlevelDetails();
            int _radioButtonHeight = grpbxAccessLevel.Visible ? 44 : -22;
            int _productDetailsHeight = GpBxProgramDetails.Visible ? 44 : -22;
            this.Width = 395;
            if (IsDisplayOnlyConnectionForm)
            {
                if (chkBxUseAccessLevel.Checked)
                {
                    // With the access level, 378 + 22 gives 400. Without it, 326 + 22 gives 348.
                    this.Height = 378 + 22;
                }
                else
                {
                    this.Height = 326 + 22;
                }
            }
            else
            {
                // For example, with the group hidden and the program details shown: 438 - 22 + 44
                // = 460.
                this.Height = 438 + _radioButtonHeight + _productDetailsHeight;
            }
        }

        /// <summary>
        /// btnLoadConfiguration carries no DialogResult: every path leaves the form open, with
        /// DialogResult None. (Mono closes a modal form once a button gives it a DialogResult,
        /// even when the Click handler sets None again.)
        /// </summary>
        private void btnLoadConfiguration_Click(object sender, EventArgs e)
        {
            OpenFileDialog LoadTariffFileDialog = new OpenFileDialog();
            // Only .TAR and .XML files are offered.
            LoadTariffFileDialog.Filter = "Tariff files (*.TAR, *.XML)|*.TAR;*.XML";
            if (LoadTariffFileDialog.ShowDialog() == DialogResult.OK)
            {
                // This is an exact, case-sensitive match on the product name.
                if (ObjController.MeterProductName == "Apex 150")
                {
                    ObjController.FObjConfigurationData.FisLV4ForApex150DefaultValue = true;
                }
                else
                {
                    ObjController.FObjConfigurationData.FisLV4ForApex150DefaultValue = false;
                }
                // The chosen path is stored before the load, so LoadConfigurationData and any
                // later reload read the same file.
                LoadTariffFileName = LoadTariffFileDialog.FileName;
                LoadConfigurationData();
            }
            else
            {
                // A cancelled file dialog keeps this form open.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Header bytes used from the file: 0 is the struct type, 1 the processor, 2 the family
        /// identifier, 3 the version and 5 the class, summation or sub product flags. The file must
        /// give at least 6 bytes.
        /// </summary>
        private void LoadConfigurationData()
        {

            // A file that fails the library check is rejected before any header is changed, using
            // the load-failure text.
            if (!ObteVan.CommonLibrary.ValidateConfigurationFile(LoadTariffFileName))
            {
                FStatusCode = (int)E_ErrorCode.ConfigureFileFormatError;
                SetFailureStatus((int)E_OperationResultStatus.rsConfigurationLoad);
                frmStatus.ShowDialog();
                return;
            }
            // Load mode is set before the header is decoded, so SetProductSelection below does not
            // fill sections.
            IsOperationTypeLoad = true;
            byte[] HeaderDetails;
            byte[] SummationTypeDetails;
            HeaderDetails = ObjController.LoadConfigurationFile(LoadTariffFileName);
            // A fresh header object replaces the old one, so no field from an earlier program or
            // meter read carries over.
            ObjController.FObjConfigurationData.FObjHeaderData = new ConfigurationData.Cfg_HeaderData();
            ObjController.FObjConfigurationData.FObjHeaderData.FStructTypeIdentifier = HeaderDetails[0];
            ObjController.FObjConfigurationData.FObjHeaderData.FProcessorTypeIdentifier = HeaderDetails[1];
            ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier = HeaderDetails[2];
            ObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID = HeaderDetails[3];
            

            // Summation meters decode byte 5 into a summation type and a switch type and always
            // use class 1.
            if (ObjController.MeterProductName.ToUpper().Contains("SUMMATOR"))
            {
                ObjController.FObjConfigurationData.FObjHeaderData.FClassTypeID = 1;
                int SummationTypeID = 0;
                int SwitchSummationtype = 0;
                // The library splits byte 5 into a summation type ID and a switch type through ref
                // parameters.
                ObteVan.CommonLibrary.GetSummationTypeValue(HeaderDetails[5], ref SummationTypeID, ref SwitchSummationtype);                                 
                ObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID = SummationTypeID;
                ObjController.FObjConfigurationData.FObjHeaderData.FSwitchSummationType = SwitchSummationtype;
                
                ConfigurationData.SummationTypemaster objSummationTypemaster = ObjController.FObjConfigurationData.FObjMasterConfig.FListSummationType
                                                                                        .Where(row => row.SummationTypeID == ObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID  &&
                                                                                         row.SwitchSummationType == ObjController.FObjConfigurationData.FObjHeaderData.FSwitchSummationType).AsEnumerable().FirstOrDefault();
                if (objSummationTypemaster != null)
                {
                    // A matching row is selected in the combo box, which fires its handler and
                    // writes the same IDs again.
                    CmbxSummationType.SelectedIndex = CmbxSummationType.Items.IndexOf(objSummationTypemaster);
                }
            }
            else if (ObjController.MeterProductName.ToUpper().Contains("PROQ 100"))
            {
                // For PROQ 100, the whole of byte 5 gives the class through GetCategoryTypeId.
                ObjController.FObjConfigurationData.FObjHeaderData.FClassTypeID = ObteVan.CommonLibrary.GetCategoryTypeId((int)HeaderDetails[5]);
            }
            else
            {
                // Bit 1 means sub product type 1 and bit 3 means type 2, with bit 1 taking
                // priority. The bit found is cleared before GetCategoryTypeId reads the byte.
                if (ObteVan.LibraryListOperations.GetBit(HeaderDetails[5], 1))
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID = 1;
                    ObteVan.LibraryListOperations.SetBit(ref HeaderDetails[5], 1, false);
                }
                else if (ObteVan.LibraryListOperations.GetBit(HeaderDetails[5], 3))
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID = 2;
                    ObteVan.LibraryListOperations.SetBit(ref HeaderDetails[5], 3, false);
                }
                if (ObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID != 0)
                {
                    // A sub product bit in byte 5 marks the header as supporting sub products and
                    // selects the matching option key when one exists.
                    ObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported = true;
                    if (ObjController.FObjConfigurationData.FObjMasterConfig.FdicSubProductTypeOption != null)
                    {
                        string key = ObjController.FObjConfigurationData.FObjMasterConfig.FdicSubProductTypeOption.Where(row => row.Value == ObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID).Select(row => row.Key).FirstOrDefault();
                        if (!string.IsNullOrEmpty(key) && key != "")
                        {
                            cmbxSubProductType.SelectedItem = key;
                        }
                    }
                }
                // The class comes from byte 5 after any sub product bit has been cleared.
                ObjController.FObjConfigurationData.FObjHeaderData.FClassTypeID = ObteVan.CommonLibrary.GetCategoryTypeId((int)HeaderDetails[5]);
            }
            // Every loaded file gets meter type 1.
            ObjController.FObjConfigurationData.FObjHeaderData.FMeterTypeID = 1;
           
            
            try
            {
                // The family identifier maps to a value in FdicFamilyIdentifierOption. That value
                // is a key in FdicFamilyTypeOption, whose value is the family ID. With no match
                // the ID is the default value, and it becomes 1 only if the query throws.
                ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeID = ObjController.FObjConfigurationData.FObjMasterConfig.FdicFamilyIdentifierOption.Where(row => row.Key ==
                                    ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeIdentifier)
                                    .SelectMany(p => ObjController.FObjConfigurationData.FObjMasterConfig.FdicFamilyTypeOption, (p, child) => new { p, child })
                                    .Where(a => a.child.Key == a.p.Value)
                                    .Select(a => a.child.Value)
                                    .FirstOrDefault();

            }
            catch
            { 
                ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeID = 1;
            }
            // This ClemTypeID is a default. It is replaced below when the section holds at least 6
            // bytes.
            ObjController.FObjConfigurationData.FObjHeaderData.FClemTypeID = 1;
            ObjController.IsFirstTimeConnected = false;
            int ID = 34;
            // Section 34 is read from the loaded tariff data. It is the same section number passed
            // to GetConfigurationData when reading from a meter.
            SummationTypeDetails = ObjController.TariffDataList.ToArray();
            // The section bytes are taken from the tariff data that LoadConfigurationFile left in
            // the controller.
            byte[] temp = ObjController.GetSectionData(SummationTypeDetails, ID);
            // With a section shorter than 6 bytes, the variant, product code and program match are
            // skipped, and FStatusCode keeps its earlier value.
            if (temp.Length >= 6)
            {
                // Loaded files always use program variant 0. The ClemID comes from the first
                // master row with that variant, or the default when there is none.
                ObjController.FObjConfigurationData.FObjHeaderData.FCLEMVariantNo = 0;
                ObjController.FObjConfigurationData.FObjHeaderData.FClemTypeID = ObjController.FObjConfigurationData.FObjMasterConfig.FListClemDetailMaster.Where(row => row.CLEMVariantNo == ObjController.FObjConfigurationData.FObjHeaderData.FCLEMVariantNo).Select(row => row.ClemID).FirstOrDefault();
                // The variant index chosen here must agree with CmbxVariant_SelectedIndexChanged:
                // 0 is Normal, 1 is IO and 2 is NSE. That means FListVariantMaster must list its
                // rows in that order. Setting SelectedIndex fires that handler, which writes the
                // same code again.
                if (ObteVan.LibraryListOperations.GetBit(temp[4], 0))
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode = ConfigurationData.MeterVariantCode.IO;
                    this.CmbxVariant.SelectedIndex = 1;
                }
                else if (ObteVan.LibraryListOperations.GetBit(temp[4], 1))
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode = ConfigurationData.MeterVariantCode.NSE;
                    this.CmbxVariant.SelectedIndex = 2;
                }
                else
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode = ConfigurationData.MeterVariantCode.Normal;
                    this.CmbxVariant.SelectedIndex = 0;
                }
                // Bit 5 of byte 4 picks APEX_200, otherwise PROMETER_100. SetProductSelection then
                // rejects a program row whose product name is the other one.
                if (ObteVan.LibraryListOperations.GetBit(temp[4], 5))
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FProductCode = ConfigurationData.ProductCode.APEX_200;
                }
                else
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FProductCode = ConfigurationData.ProductCode.PROMETER_100;
                }
                // IsOperationTypeLoad is already true, so SetProductSelection does not fill
                // sections here. A failure clears the loaded data and leaves load mode.
                SetProductSelection();
                if (FStatusCode != 0)
                {
                    SetFailureStatus((int)E_OperationResultStatus.rsConfigurationLoad);
                    frmStatus.ShowDialog();
                    ObjController.TariffDataList.Clear();
                    IsOperationTypeLoad = false;
                }
            }
            // The meter version ID comes from the first master row with the header's version and
            // family. It is the default when no row matches.
            ObjController.FObjConfigurationData.FObjHeaderData.FMeterVersionId = ObjController.FObjConfigurationData.FObjMasterConfig.FListClemDetailMaster.Where(row => row.VersionMstRefNo == ObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID && 
                                                   row.FamilyID == ObjController.FObjConfigurationData.FObjHeaderData.FFamilyTypeID).Select(row => row.VersionTypeID).FirstOrDefault();

            if (FStatusCode == 0)
            {
                // The IO variant code is set only when the header has a nonzero version or meter
                // version ID.
                if (ObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID != 0 || ObjController.FObjConfigurationData.FObjHeaderData.FMeterVersionId != 0)
                {                    
                    // Byte 6, when present, holds the IO variant code. Otherwise a default is
                    // chosen from the DLMS meter type.
                    if (temp.Length > 6)
                        ObjController.FObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter = (int)temp[6];
                    else
                    {
                        switch (ObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                        {
                            case (int)E_MeterInformation.ProMeter100:
                            case (int)E_MeterInformation.ProQ100:
                            case (int)E_MeterInformation.Summator100:
                            case (int)E_MeterInformation.Apex200:
                                ObjController.FObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter = (int)IOMeterType.IO100A;
                                break;
                            default:
                                ObjController.FObjConfigurationData.FObjHeaderData.FIOVariantCodeInMeter = (int)IOMeterType.WithIO;
                                break;
                        }
                    }
                }
                // After a load, the connection choice and access level are locked. Unchecking
                // chkBxYes fires its handler, which shows the load button, and the next lines then
                // disable it.
                pnlIsConnect.Enabled = false;
                // pnlIsConnect is disabled first, so the connect choice cannot be changed back
                // after this.
                chkBxYes.Checked = false;
                btnProductDetails.Enabled = false;
                GpBxProgramDetails.Enabled = false;
                if (SaveAsOption)
                {
                    // With SaveAsOption, the program group stays enabled, so the loaded data can
                    // be saved under another program.
                    GpBxProgramDetails.Enabled = true;
                }                
                chkBxUseAccessLevel.Enabled = false;
                grpbxAccessLevel.Enabled = false;
                // This fires chkBxUseAccessLevel_CheckedChanged, which hides the level group and
                // resizes the form.
                chkBxUseAccessLevel.Checked = false;
                btnLoadConfiguration.Enabled = false;
                // The form stays open after a good load. OK then takes the offline path and fills
                // the sections from the file.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// The index-to-code mapping is the same one LoadConfigurationData relies on: 0 is Normal,
        /// 1 is IO and 2 is NSE.
        /// </summary>
        private void CmbxVariant_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any other index, including -1 when nothing is selected, gives Normal.
            if (CmbxVariant.SelectedIndex == 2)
            {
                ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode = ConfigurationData.MeterVariantCode.NSE;
            }
            else if (CmbxVariant.SelectedIndex == 1)
            {
                ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode = ConfigurationData.MeterVariantCode.IO;
            }
            else
            {
                ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode = ConfigurationData.MeterVariantCode.Normal;
            }
        }

        private void FillSummationTypeDetails()
        {
            // All summation rows are listed. Selecting index 0 fires the handler, which writes the
            // first row's IDs unless the form is display-only.
            CmbxSummationType.DataSource = (from row in ObjController.FObjConfigurationData.FObjMasterConfig.FListSummationType
                                            select row).AsEnumerable().ToList();
            CmbxSummationType.DisplayMember = "SummationTypeName";
            CmbxSummationType.ValueMember = "SummationTypeID";
            CmbxSummationType.SelectedIndex = 0;
        }

        /// <summary>
        /// The summation master row is found by name without regard to case, and its IDs go into
        /// the header.
        /// </summary>
        private void CmbxSummationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsDisplayOnlyConnectionForm)
            {
                // With two rows of the same name, the first one in master order is used.
                ConfigurationData.SummationTypemaster objSummationTypemaster = ObjController.FObjConfigurationData.FObjMasterConfig.FListSummationType
                                                                                        .Where(row => row.SummationTypeName.ToUpper().Equals(((ConfigurationData.SummationTypemaster)CmbxSummationType.SelectedItem).SummationTypeName.ToUpper()))
                                                                                        .AsEnumerable().FirstOrDefault();

                if (objSummationTypemaster != null)
                {
                    ObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID = objSummationTypemaster.SummationTypeID;
                    ObjController.FObjConfigurationData.FObjHeaderData.FSwitchSummationType = objSummationTypemaster.SwitchSummationType;
                }
            }
        }

        /// <summary>
        ///  Fills Sub Product type details based on selected clem
        /// </summary>
        private void GetSubProductTypeByClemSelected()
        {
            // The options come from the controller after GetSubProductTypeByClemRefNo. The first
            // option is forced only when there is more than one, and with a single option the
            // binding's own selection is kept.
            ConfigurationData.ClemListSupported ObjectClemListSupported = (ConfigurationData.ClemListSupported)CmbxClemName.SelectedItem;
            // With no program selected, the sub product list keeps its previous contents.
            if (ObjectClemListSupported != null)
            {
                // The controller refills FdicSubProductTypeOption for this program before its keys
                // are read.
                ObjController.GetSubProductTypeByClemRefNo(ObjectClemListSupported.ClemMstRefNo);
                keylist = new List<string>(ObjController.FObjConfigurationData.FObjMasterConfig.FdicSubProductTypeOption.Keys);               
                // Binding a new list replaces the old options. The SelectedIndexChanged this fires
                // writes the first key's ID into the header.
                cmbxSubProductType.DataSource = keylist;
                if (cmbxSubProductType.Items.Count > 1)
                {
                    cmbxSubProductType.SelectedIndex = 0;
                }
            }


        }

        /// <summary>
        /// To Hide or Show Sub Product type options based on selected clem 
        /// </summary>
        private void ShowHideSubProductType(bool aFlag)
        {
            // The label and the combo box always show or hide together.
            lblSubProductTyoe.Visible = aFlag;
            cmbxSubProductType.Visible = aFlag;
          
        }

        private void cmbxSubProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text is empty while nothing is selected. Any other text is one of the dictionary's
            // own keys, because the list was built from them.
            if (!IsDisplayOnlyConnectionForm && cmbxSubProductType.Text != "")
            {
                // The dictionary indexer throws for a missing key, but the text always comes from
                // the dictionary's own keys.
                ObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID = ObjController.FObjConfigurationData.FObjMasterConfig.FdicSubProductTypeOption[cmbxSubProductType.Text];
            }
        }

        private void picBoxVariantInfo_Click(object sender, EventArgs e)
        {
            // The info dialog shows whatever variant and product the header holds at the moment of
            // the click.
            ConfigurationData.MeterVariantCode meterVariant = ObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode;
            ConfigurationData.ProductCode productIdentifier= ObjController.FObjConfigurationData.FObjHeaderData.FProductCode;
            frmVariantInfo varInfo = new frmVariantInfo(meterVariant, productIdentifier);
            varInfo.ShowDialog();
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // components holds toolTip1, so releasing it here also releases that tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class then releases the controls and the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer item lists of CmbxClemName, cmbxConnectUsing, CmbxComPort and
        /// CmbxPasswordLevel are replaced at run time by SetUpControls, PopulateControls or
        /// display-only Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.GpBxProgramDetails = new System.Windows.Forms.GroupBox();
            this.picBoxVariantInfo = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSubProductTyoe = new System.Windows.Forms.Label();
            this.cmbxSubProductType = new System.Windows.Forms.ComboBox();
            this.CmbxClemName = new System.Windows.Forms.ComboBox();
            this.CmbxSummationType = new System.Windows.Forms.ComboBox();
            this.lblProgramName = new System.Windows.Forms.Label();
            this.lblSummationType = new System.Windows.Forms.Label();
            this.CmbxVariant = new System.Windows.Forms.ComboBox();
            this.pnlIsConnect = new System.Windows.Forms.Panel();
            this.chkBxNo = new System.Windows.Forms.CheckBox();
            this.chkBxYes = new System.Windows.Forms.CheckBox();
            this.btnProductDetails = new System.Windows.Forms.Button();
            this.GpbxConnectionDetails = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbxConnectUsing = new System.Windows.Forms.ComboBox();
            this.lblConnectUsingCaption = new System.Windows.Forms.Label();
            this.lblPhyAddressCaption = new System.Windows.Forms.Label();
            this.txtPhysicalAddress = new System.Windows.Forms.TextBox();
            this.pnlTCPIP = new System.Windows.Forms.TableLayoutPanel();
            this.txtPortNumber = new System.Windows.Forms.TextBox();
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddressCaption = new System.Windows.Forms.Label();
            this.lblPortCaption = new System.Windows.Forms.Label();
            this.lblTCPIPUnderline = new System.Windows.Forms.Label();
            this.lblTCPIPCaption = new System.Windows.Forms.Label();
            this.lblSerialUnderline = new System.Windows.Forms.Label();
            this.pnlserial = new System.Windows.Forms.TableLayoutPanel();
            this.CmbxComPort = new System.Windows.Forms.ComboBox();
            this.CmbxBaudRate = new System.Windows.Forms.ComboBox();
            this.lblComportCaption = new System.Windows.Forms.Label();
            this.lblBaudRateCaption = new System.Windows.Forms.Label();
            this.lblSerialCaption = new System.Windows.Forms.Label();
            this.grpbxAccessLevel = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.CmbxPasswordLevel = new System.Windows.Forms.ComboBox();
            this.lblPasswordLevel = new System.Windows.Forms.Label();
            this.txtBxCustomPassword = new System.Windows.Forms.TextBox();
            this.chkBxIsCustomPassword = new System.Windows.Forms.CheckBox();
            this.GpBxOKCancel = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnLoadConfiguration = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnOK = new System.Windows.Forms.Button();
            this.chkBxUseAccessLevel = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.GpBxProgramDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxVariantInfo)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.pnlIsConnect.SuspendLayout();
            this.GpbxConnectionDetails.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.pnlTCPIP.SuspendLayout();
            this.pnlserial.SuspendLayout();
            this.grpbxAccessLevel.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.GpBxOKCancel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.GpBxProgramDetails, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.pnlIsConnect, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnProductDetails, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.GpbxConnectionDetails, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpbxAccessLevel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.GpBxOKCancel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkBxUseAccessLevel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // GpBxProgramDetails
            // 
            resources.ApplyResources(this.GpBxProgramDetails, "GpBxProgramDetails");
            this.GpBxProgramDetails.Controls.Add(this.picBoxVariantInfo);
            this.GpBxProgramDetails.Controls.Add(this.tableLayoutPanel3);
            this.GpBxProgramDetails.Name = "GpBxProgramDetails";
            this.GpBxProgramDetails.TabStop = false;
            // 
            // picBoxVariantInfo
            // 
            this.picBoxVariantInfo.Image = global::IxraRen.Properties.Resources.info32px;
            resources.ApplyResources(this.picBoxVariantInfo, "picBoxVariantInfo");
            this.picBoxVariantInfo.Name = "picBoxVariantInfo";
            this.picBoxVariantInfo.TabStop = false;
            this.picBoxVariantInfo.Click += new System.EventHandler(this.picBoxVariantInfo_Click);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.lblSubProductTyoe, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.cmbxSubProductType, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.CmbxClemName, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.CmbxSummationType, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblProgramName, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblSummationType, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.CmbxVariant, 2, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblSubProductTyoe
            // 
            resources.ApplyResources(this.lblSubProductTyoe, "lblSubProductTyoe");
            this.lblSubProductTyoe.Name = "lblSubProductTyoe";
            // 
            // cmbxSubProductType
            // 
            this.cmbxSubProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxSubProductType.DropDownWidth = 142;
            resources.ApplyResources(this.cmbxSubProductType, "cmbxSubProductType");
            this.cmbxSubProductType.FormattingEnabled = true;
            this.cmbxSubProductType.Name = "cmbxSubProductType";
            this.cmbxSubProductType.SelectedIndexChanged += new System.EventHandler(this.cmbxSubProductType_SelectedIndexChanged);
            // 
            // CmbxClemName
            // 
            this.CmbxClemName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxClemName.DropDownWidth = 170;
            resources.ApplyResources(this.CmbxClemName, "CmbxClemName");
            this.CmbxClemName.FormattingEnabled = true;
            this.CmbxClemName.Items.AddRange(new object[] {
            resources.GetString("CmbxClemName.Items"),
            resources.GetString("CmbxClemName.Items1"),
            resources.GetString("CmbxClemName.Items2")});
            this.CmbxClemName.Name = "CmbxClemName";
            this.CmbxClemName.SelectedIndexChanged += new System.EventHandler(this.CmbxClemName_SelectedIndexChanged);
            // 
            // CmbxSummationType
            // 
            this.CmbxSummationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxSummationType.DropDownWidth = 142;
            resources.ApplyResources(this.CmbxSummationType, "CmbxSummationType");
            this.CmbxSummationType.FormattingEnabled = true;
            this.CmbxSummationType.Name = "CmbxSummationType";
            this.CmbxSummationType.SelectedIndexChanged += new System.EventHandler(this.CmbxSummationType_SelectedIndexChanged);
            // 
            // lblProgramName
            // 
            resources.ApplyResources(this.lblProgramName, "lblProgramName");
            this.lblProgramName.Name = "lblProgramName";
            // 
            // lblSummationType
            // 
            resources.ApplyResources(this.lblSummationType, "lblSummationType");
            this.lblSummationType.Name = "lblSummationType";
            // 
            // CmbxVariant
            // 
            this.CmbxVariant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxVariant.DropDownWidth = 142;
            resources.ApplyResources(this.CmbxVariant, "CmbxVariant");
            this.CmbxVariant.FormattingEnabled = true;
            this.CmbxVariant.Name = "CmbxVariant";
            this.CmbxVariant.SelectedIndexChanged += new System.EventHandler(this.CmbxVariant_SelectedIndexChanged);
            // 
            // pnlIsConnect
            // 
            this.pnlIsConnect.Controls.Add(this.chkBxNo);
            this.pnlIsConnect.Controls.Add(this.chkBxYes);
            resources.ApplyResources(this.pnlIsConnect, "pnlIsConnect");
            this.pnlIsConnect.Name = "pnlIsConnect";
            // 
            // chkBxNo
            // 
            resources.ApplyResources(this.chkBxNo, "chkBxNo");
            this.chkBxNo.Name = "chkBxNo";
            this.toolTip1.SetToolTip(this.chkBxNo, resources.GetString("chkBxNo.ToolTip"));
            this.chkBxNo.UseVisualStyleBackColor = true;
            this.chkBxNo.CheckedChanged += new System.EventHandler(this.chkBxNo_CheckedChanged);
            // 
            // chkBxYes
            // 
            resources.ApplyResources(this.chkBxYes, "chkBxYes");
            this.chkBxYes.Name = "chkBxYes";
            this.toolTip1.SetToolTip(this.chkBxYes, resources.GetString("chkBxYes.ToolTip"));
            this.chkBxYes.UseVisualStyleBackColor = true;
            this.chkBxYes.CheckedChanged += new System.EventHandler(this.chkBxYes_CheckedChanged);
            // 
            // btnProductDetails
            // 
            this.btnProductDetails.BackColor = System.Drawing.SystemColors.Control;
            this.btnProductDetails.FlatAppearance.BorderSize = 0;
            this.btnProductDetails.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnProductDetails.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnProductDetails, "btnProductDetails");
            this.btnProductDetails.Image = global::IxraRen.Properties.Resources.arrow_205_16;
            this.btnProductDetails.Name = "btnProductDetails";
            this.btnProductDetails.UseVisualStyleBackColor = true;
            this.btnProductDetails.Click += new System.EventHandler(this.btnProductDetails_Click);
            // 
            // GpbxConnectionDetails
            // 
            this.GpbxConnectionDetails.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.GpbxConnectionDetails, "GpbxConnectionDetails");
            this.GpbxConnectionDetails.Name = "GpbxConnectionDetails";
            this.GpbxConnectionDetails.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.pnlTCPIP, 0, 8);
            this.tableLayoutPanel4.Controls.Add(this.lblTCPIPUnderline, 0, 7);
            this.tableLayoutPanel4.Controls.Add(this.lblTCPIPCaption, 0, 6);
            this.tableLayoutPanel4.Controls.Add(this.lblSerialUnderline, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.pnlserial, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblSerialCaption, 0, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel4.SetColumnSpan(this.tableLayoutPanel5, 3);
            this.tableLayoutPanel5.Controls.Add(this.cmbxConnectUsing, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblConnectUsingCaption, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblPhyAddressCaption, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.txtPhysicalAddress, 2, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cmbxConnectUsing
            // 
            this.cmbxConnectUsing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxConnectUsing.DropDownWidth = 173;
            resources.ApplyResources(this.cmbxConnectUsing, "cmbxConnectUsing");
            this.cmbxConnectUsing.FormattingEnabled = true;
            this.cmbxConnectUsing.Items.AddRange(new object[] {
            resources.GetString("cmbxConnectUsing.Items"),
            resources.GetString("cmbxConnectUsing.Items1")});
            this.cmbxConnectUsing.Name = "cmbxConnectUsing";
            this.cmbxConnectUsing.SelectedIndexChanged += new System.EventHandler(this.cmbxConnectUsing_SelectedIndexChanged);
            // 
            // lblConnectUsingCaption
            // 
            resources.ApplyResources(this.lblConnectUsingCaption, "lblConnectUsingCaption");
            this.lblConnectUsingCaption.Name = "lblConnectUsingCaption";
            // 
            // lblPhyAddressCaption
            // 
            resources.ApplyResources(this.lblPhyAddressCaption, "lblPhyAddressCaption");
            this.lblPhyAddressCaption.Name = "lblPhyAddressCaption";
            // 
            // txtPhysicalAddress
            // 
            resources.ApplyResources(this.txtPhysicalAddress, "txtPhysicalAddress");
            this.txtPhysicalAddress.Name = "txtPhysicalAddress";
            // 
            // pnlTCPIP
            // 
            resources.ApplyResources(this.pnlTCPIP, "pnlTCPIP");
            this.tableLayoutPanel4.SetColumnSpan(this.pnlTCPIP, 3);
            this.pnlTCPIP.Controls.Add(this.txtPortNumber, 2, 1);
            this.pnlTCPIP.Controls.Add(this.txtIpAddress, 0, 1);
            this.pnlTCPIP.Controls.Add(this.lblIPAddressCaption, 0, 0);
            this.pnlTCPIP.Controls.Add(this.lblPortCaption, 2, 0);
            this.pnlTCPIP.Name = "pnlTCPIP";
            // 
            // txtPortNumber
            // 
            resources.ApplyResources(this.txtPortNumber, "txtPortNumber");
            this.txtPortNumber.Name = "txtPortNumber";
            // 
            // txtIpAddress
            // 
            resources.ApplyResources(this.txtIpAddress, "txtIpAddress");
            this.txtIpAddress.Name = "txtIpAddress";
            // 
            // lblIPAddressCaption
            // 
            resources.ApplyResources(this.lblIPAddressCaption, "lblIPAddressCaption");
            this.lblIPAddressCaption.Name = "lblIPAddressCaption";
            // 
            // lblPortCaption
            // 
            resources.ApplyResources(this.lblPortCaption, "lblPortCaption");
            this.lblPortCaption.Name = "lblPortCaption";
            // 
            // lblTCPIPUnderline
            // 
            this.lblTCPIPUnderline.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel4.SetColumnSpan(this.lblTCPIPUnderline, 3);
            resources.ApplyResources(this.lblTCPIPUnderline, "lblTCPIPUnderline");
            this.lblTCPIPUnderline.Name = "lblTCPIPUnderline";
            // 
            // lblTCPIPCaption
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.lblTCPIPCaption, 3);
            resources.ApplyResources(this.lblTCPIPCaption, "lblTCPIPCaption");
            this.lblTCPIPCaption.Name = "lblTCPIPCaption";
            // 
            // lblSerialUnderline
            // 
            this.lblSerialUnderline.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel4.SetColumnSpan(this.lblSerialUnderline, 3);
            resources.ApplyResources(this.lblSerialUnderline, "lblSerialUnderline");
            this.lblSerialUnderline.Name = "lblSerialUnderline";
            // 
            // pnlserial
            // 
            resources.ApplyResources(this.pnlserial, "pnlserial");
            this.tableLayoutPanel4.SetColumnSpan(this.pnlserial, 3);
            this.pnlserial.Controls.Add(this.CmbxComPort, 0, 1);
            this.pnlserial.Controls.Add(this.CmbxBaudRate, 2, 1);
            this.pnlserial.Controls.Add(this.lblComportCaption, 0, 0);
            this.pnlserial.Controls.Add(this.lblBaudRateCaption, 2, 0);
            this.pnlserial.Name = "pnlserial";
            // 
            // CmbxComPort
            // 
            this.CmbxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxComPort.DropDownWidth = 173;
            resources.ApplyResources(this.CmbxComPort, "CmbxComPort");
            this.CmbxComPort.FormattingEnabled = true;
            this.CmbxComPort.Items.AddRange(new object[] {
            resources.GetString("CmbxComPort.Items"),
            resources.GetString("CmbxComPort.Items1"),
            resources.GetString("CmbxComPort.Items2")});
            this.CmbxComPort.Name = "CmbxComPort";
            // 
            // CmbxBaudRate
            // 
            this.CmbxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxBaudRate.DropDownWidth = 142;
            resources.ApplyResources(this.CmbxBaudRate, "CmbxBaudRate");
            this.CmbxBaudRate.FormattingEnabled = true;
            this.CmbxBaudRate.Name = "CmbxBaudRate";
            // 
            // lblComportCaption
            // 
            resources.ApplyResources(this.lblComportCaption, "lblComportCaption");
            this.lblComportCaption.Name = "lblComportCaption";
            // 
            // lblBaudRateCaption
            // 
            resources.ApplyResources(this.lblBaudRateCaption, "lblBaudRateCaption");
            this.lblBaudRateCaption.Name = "lblBaudRateCaption";
            // 
            // lblSerialCaption
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.lblSerialCaption, 3);
            resources.ApplyResources(this.lblSerialCaption, "lblSerialCaption");
            this.lblSerialCaption.Name = "lblSerialCaption";
            // 
            // grpbxAccessLevel
            // 
            resources.ApplyResources(this.grpbxAccessLevel, "grpbxAccessLevel");
            this.grpbxAccessLevel.Controls.Add(this.tableLayoutPanel6);
            this.grpbxAccessLevel.Name = "grpbxAccessLevel";
            this.grpbxAccessLevel.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.CmbxPasswordLevel, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.lblPasswordLevel, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtBxCustomPassword, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.chkBxIsCustomPassword, 2, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // CmbxPasswordLevel
            // 
            this.CmbxPasswordLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxPasswordLevel.DropDownWidth = 173;
            resources.ApplyResources(this.CmbxPasswordLevel, "CmbxPasswordLevel");
            this.CmbxPasswordLevel.FormattingEnabled = true;
            this.CmbxPasswordLevel.Items.AddRange(new object[] {
            resources.GetString("CmbxPasswordLevel.Items"),
            resources.GetString("CmbxPasswordLevel.Items1")});
            this.CmbxPasswordLevel.Name = "CmbxPasswordLevel";
            this.CmbxPasswordLevel.SelectedIndexChanged += new System.EventHandler(this.CmbxPasswordLevel_SelectedIndexChanged);
            // 
            // lblPasswordLevel
            // 
            resources.ApplyResources(this.lblPasswordLevel, "lblPasswordLevel");
            this.lblPasswordLevel.Name = "lblPasswordLevel";
            // 
            // txtBxCustomPassword
            // 
            resources.ApplyResources(this.txtBxCustomPassword, "txtBxCustomPassword");
            this.txtBxCustomPassword.Name = "txtBxCustomPassword";
            this.txtBxCustomPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBxCustomPassword_KeyPress);
            // 
            // chkBxIsCustomPassword
            // 
            this.chkBxIsCustomPassword.Checked = true;
            this.chkBxIsCustomPassword.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBxIsCustomPassword, "chkBxIsCustomPassword");
            this.chkBxIsCustomPassword.Name = "chkBxIsCustomPassword";
            this.chkBxIsCustomPassword.UseVisualStyleBackColor = true;
            this.chkBxIsCustomPassword.CheckedChanged += new System.EventHandler(this.chkBxIsCustomPassword_CheckedChanged);
            // 
            // GpBxOKCancel
            // 
            this.GpBxOKCancel.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.GpBxOKCancel, "GpBxOKCancel");
            this.GpBxOKCancel.Name = "GpBxOKCancel";
            this.GpBxOKCancel.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnLoadConfiguration, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.BtnCancel, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.BtnOK, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnLoadConfiguration
            // 
            resources.ApplyResources(this.btnLoadConfiguration, "btnLoadConfiguration");
            this.btnLoadConfiguration.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLoadConfiguration.Name = "btnLoadConfiguration";
            this.btnLoadConfiguration.UseVisualStyleBackColor = true;
            this.btnLoadConfiguration.Click += new System.EventHandler(this.btnLoadConfiguration_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // chkBxUseAccessLevel
            // 
            resources.ApplyResources(this.chkBxUseAccessLevel, "chkBxUseAccessLevel");
            this.chkBxUseAccessLevel.Checked = true;
            this.chkBxUseAccessLevel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBxUseAccessLevel.Name = "chkBxUseAccessLevel";
            this.chkBxUseAccessLevel.UseVisualStyleBackColor = true;
            this.chkBxUseAccessLevel.CheckedChanged += new System.EventHandler(this.chkBxUseAccessLevel_CheckedChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // GeneralSettingForm
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.GeneralSettingForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.GpBxProgramDetails.ResumeLayout(false);
            this.GpBxProgramDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxVariantInfo)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.pnlIsConnect.ResumeLayout(false);
            this.pnlIsConnect.PerformLayout();
            this.GpbxConnectionDetails.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.pnlTCPIP.ResumeLayout(false);
            this.pnlTCPIP.PerformLayout();
            this.pnlserial.ResumeLayout(false);
            this.grpbxAccessLevel.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.GpBxOKCancel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created in InitializeComponent as the container for toolTip1.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox GpBxProgramDetails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lblProgramName;
        private System.Windows.Forms.GroupBox GpBxOKCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.ComboBox CmbxClemName;
        private System.Windows.Forms.Button btnProductDetails;
        private System.Windows.Forms.GroupBox GpbxConnectionDetails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label lblSerialCaption;
        private System.Windows.Forms.TableLayoutPanel pnlserial;
        private System.Windows.Forms.ComboBox CmbxComPort;
        private System.Windows.Forms.ComboBox CmbxBaudRate;
        private System.Windows.Forms.Label lblComportCaption;
        private System.Windows.Forms.Label lblBaudRateCaption;
        private System.Windows.Forms.Label lblSerialUnderline;
        private System.Windows.Forms.Label lblTCPIPCaption;
        private System.Windows.Forms.Label lblTCPIPUnderline;
        private System.Windows.Forms.TableLayoutPanel pnlTCPIP;
        private System.Windows.Forms.Label lblIPAddressCaption;
        private System.Windows.Forms.Label lblPortCaption;
        private System.Windows.Forms.TextBox txtIpAddress;
        private System.Windows.Forms.TextBox txtPortNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.ComboBox cmbxConnectUsing;
        private System.Windows.Forms.Label lblConnectUsingCaption;
        private System.Windows.Forms.Label lblPhyAddressCaption;
        private System.Windows.Forms.TextBox txtPhysicalAddress;
        /// <summary>
        /// LoadConfigurationData disables this panel, and display-only Load hides it.
        /// </summary>
        private System.Windows.Forms.Panel pnlIsConnect;
        private System.Windows.Forms.CheckBox chkBxNo;
        private System.Windows.Forms.CheckBox chkBxYes;
        /// <summary>
        /// A balloon tooltip that shows the resource texts for chkBxYes and chkBxNo.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox grpbxAccessLevel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        /// <summary>
        /// Bound at run time to KeyValuePair&lt;int, string&gt; entries in place of the designer
        /// strings.
        /// </summary>
        private System.Windows.Forms.ComboBox CmbxPasswordLevel;
        private System.Windows.Forms.Label lblPasswordLevel;
        /// <summary>
        /// MaxLength changes with the level, and KeyPress filters what can be typed.
        /// </summary>
        private System.Windows.Forms.TextBox txtBxCustomPassword;
        private System.Windows.Forms.CheckBox chkBxIsCustomPassword;
        /// <summary>
        /// The designer leaves this ticked. setAccessLevelUse sets it to the license default.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBxUseAccessLevel;
        /// <summary>
        /// Shown only while offline, and disabled after a successful load.
        /// </summary>
        private System.Windows.Forms.Button btnLoadConfiguration;
        private System.Windows.Forms.ComboBox CmbxSummationType;
        private System.Windows.Forms.Label lblSummationType;
        private System.Windows.Forms.Label lblSubProductTyoe;
        private System.Windows.Forms.ComboBox cmbxSubProductType;
        /// <summary>
        /// The index maps to the variant code: 0 is Normal, 1 is IO and 2 is NSE.
        /// </summary>
        private System.Windows.Forms.ComboBox CmbxVariant;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Shown together with CmbxVariant. Clicking it opens the variant info dialog.
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxVariantInfo;

        #endregion
    }       
}
