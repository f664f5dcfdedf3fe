/*
 * Builds the load survey configuration page for one panel meter by turning the meter's load survey
 * configuration data into groups, lists and combo boxes for logger 1, for logger 2 on some meter
 * variants, and for a data compression tab. The constructor obtains license information before the
 * controls exist. The Load handler then runs SetUpGUI, which picks texts, images and the remaining
 * tabs by DLMS meter type. Next comes EnableDisableControls, which shows or hides groups from the
 * load survey option flags, and last SetUpControls, which fills the groups left visible. The steps
 * share _panelMeter, resource and _licenseInfo, so the order matters: resource must exist before
 * visibility is set, and visibility must be settled before controls are filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using JalnoDor;
using IxraRen.Forms;
using ObteVan;
using Spark.Extensions;
using ESL.Hawk;
using VelriNex;
using ZalviLin;
using Evnevio.Components.Common;

namespace IxraRen.Frames.Config
{
    public partial class LoadSurveyFrame : BaseConfigFrame
    {
        #region Private Variables

        /// <summary>
        /// Meter whose controller holds the configuration data that every setup step reads; taken
        /// from the frame passed to the constructor.
        /// </summary>
        private PanelMeter _panelMeter;
        private bool FlagValue;
        private PanelMeterFrame _panelMeterFrame;
        private int FStatusCode = -1;

        /// <summary>
        /// multicast method which invokes when SetConfiguration method is called
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;

        /// <summary>
        /// mulicast method which invokes when GetConfigurationDelegate method is called
        /// </summary>
        private ConfigurationDelegate _GetConfigurationDelegate;

        private UpdateProgressForm UpdateProgressFormDelegate;

        /// <summary>
        /// ConnectionStatusForm Control
        /// </summary>
        private ConnectionStatusForm frmStatus;

        private bool ListViewItemCheck;
        /// <summary>
        /// Product name handed to the DesktopAgent below; being const, it can be used inside a
        /// field initializer.
        /// </summary>
        internal const string ProdName = "MCubed";        
        /// <summary>
        /// Created by a field initializer, so it already exists when the constructor body sets its
        /// methods to Local and asks it for license information.
        /// </summary>
        private DesktopAgent _desktopAgent = new DesktopAgent(2, ProdName, Modes.Normal, "");
        /// <summary>
        /// Assigned only when BaseProductCode is not 12, and EnableDisableControls reads its
        /// Features under that same condition, so the shown code does not read it while unset.
        /// </summary>
        private LicenseInfo _licenseInfo;

        private bool IsAllItemChecked = false;
        private bool IsHeaderCheckBoxClicked = false;
        
        /// <summary>
        /// Resource lookup for this type's own strings such as RS_SIPRelatedNote and
        /// RS_CumulativeLogNote; null until SetUpGUI creates it, so every GetString call must come
        /// after SetUpGUI.
        /// </summary>
        private System.Resources.ResourceManager resource;

        /// <summary>
        /// Position in logger 1's energy parameter list of the status flag channel, which
        /// SetUpControls keeps out of the survey channel list; stays -1 when there is none, and
        /// when several parameters match, the last one wins.
        /// </summary>
        private int StatusFlagIndex = -1;
        #endregion Private Variables

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tbLayoutpnlLogger;
        private System.Windows.Forms.Panel pnltbLogger;
        private System.Windows.Forms.Panel pnlStatusMsg;
        /// <summary>
        /// Status line written by SetStatusMessage: green for guidance text, red when flagged as an
        /// error.
        /// </summary>
        private Evnevio.Components.Common.FadingLabel FdLblErrorMsg;
        private System.Windows.Forms.TabControl tbLogger;
        private System.Windows.Forms.TabPage tbPgLogger;
        private System.Windows.Forms.TableLayoutPanel tblLayoutLogger;
        private System.Windows.Forms.Panel pnlLogger;
        private System.Windows.Forms.GroupBox grpbxNoselParameters;
        private System.Windows.Forms.Label lblNoSelParameters;
        private System.Windows.Forms.Label lblNoSelectedParameters;
        private System.Windows.Forms.GroupBox GrpBxInstParam;
        private System.Windows.Forms.ListView lvInstParamName;
        private System.Windows.Forms.ColumnHeader colSelect;
        private System.Windows.Forms.ColumnHeader colParamName;
        private System.Windows.Forms.GroupBox GrpBxInsParamGlobalLogger1;
        private System.Windows.Forms.TableLayoutPanel tblLayoutInstParamLogger1;
        private System.Windows.Forms.ListView lvInstParamGlobalLogger1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label lblParameterNameLogger1;
        private System.Windows.Forms.Label lblPhaseTypeLogger1;
        private System.Windows.Forms.Label lblInstantTypeLogger1;
        private System.Windows.Forms.ComboBox CmbxInstParameterLogger1;
        private System.Windows.Forms.ComboBox CmbxPhaseLogger1;
        private System.Windows.Forms.ComboBox CmbxInstantTypeLogger1;
        private System.Windows.Forms.Button btnAddLogger1;
        private System.Windows.Forms.Button btnDeleteLogger1;
        private System.Windows.Forms.Button btnUpdateLogger1;
        private System.Windows.Forms.GroupBox GrpBxSSP;
        private System.Windows.Forms.Label lblSSPInfo;
        private System.Windows.Forms.ComboBox CmbxSSP;
        private System.Windows.Forms.Label lblSSP;
        private System.Windows.Forms.GroupBox grpBxSIP;
        private System.Windows.Forms.GroupBox GrpbxLSDays;
        private System.Windows.Forms.Label LbLSDays;
        private System.Windows.Forms.Label lblLSDays;
        private System.Windows.Forms.ComboBox cmbSIPSupported;
        private System.Windows.Forms.Label lblSIP;
        /// <summary>
        /// Logger 2 page; SetUpGUI removes it from tbLogger for every meter type except APEX151 and
        /// APEX153 meters that are neither ESeries nor ASeries variants.
        /// </summary>
        private System.Windows.Forms.TabPage tbPgLogger2;
        private System.Windows.Forms.TableLayoutPanel tblLayoutLogger2;
        private System.Windows.Forms.Panel pnlLogger2;
        private System.Windows.Forms.GroupBox grpbxNoselParametersLogger2;
        private System.Windows.Forms.Label lblNoSelParametersLogger2;
        private System.Windows.Forms.Label lblNoSelectedParametersLogger2;
        private System.Windows.Forms.GroupBox GrpBxInsParamGlobalLogger2;
        private System.Windows.Forms.TableLayoutPanel tblLayoutInstParamLogger2;
        private System.Windows.Forms.ListView lvInstParamGlobalLogger2;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label lblParameterNameLogger2;
        private System.Windows.Forms.Label lblPhaseTypeLogger2;
        private System.Windows.Forms.Label lblInstantTypeLogger2;
        private System.Windows.Forms.ComboBox CmbxInstParameterLogger2;
        private System.Windows.Forms.ComboBox CmbxPhaseLogger2;
        private System.Windows.Forms.ComboBox CmbxInstantTypeLogger2;
        private System.Windows.Forms.Button btnAddLogger2;
        private System.Windows.Forms.Button btnDeleteLogger2;
        private System.Windows.Forms.Button btnUpdateLogger2;
        private System.Windows.Forms.GroupBox grpBxSSPLogger2;
        private System.Windows.Forms.Label lblSSPInfoLogger2;
        private System.Windows.Forms.ComboBox CmbxSSPLogger2;
        private System.Windows.Forms.Label lblSSPLogger2;
        private System.Windows.Forms.GroupBox grpBxSIPLogger2;
        private System.Windows.Forms.GroupBox GrpbxLSDaysLogger2;
        private System.Windows.Forms.Label LbLSDaysLogger2;
        private System.Windows.Forms.Label lblLSDaysLogger2;
        private System.Windows.Forms.Label lblSIPLogger2;
        private System.Windows.Forms.ComboBox cmbSIPSupportedLogger2;
        private System.Windows.Forms.Panel pnlSurveyExtender;
        private System.Windows.Forms.GroupBox grpBxSurveyChnls;
        private System.Windows.Forms.ListView lvSurveyChn;
        private System.Windows.Forms.ColumnHeader ColSno;
        private System.Windows.Forms.ColumnHeader ColSurveyName;
        private System.Windows.Forms.GroupBox grpBxExternalRegister;
        private System.Windows.Forms.ListView lvExternalRegister;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.GroupBox GrpBxIndvHarmonicLogger1;
        private System.Windows.Forms.TableLayoutPanel tblLayoutIndvHarmonicsLogger1;
        private System.Windows.Forms.ListView lvIndvHarmonicLogger1;
        private System.Windows.Forms.ColumnHeader clmHdrParamName;
        private System.Windows.Forms.ColumnHeader clmHdrPhaseType;
        private System.Windows.Forms.ColumnHeader clmHdrInstantType;
        private System.Windows.Forms.Label lblParamNameIndvHarmncLogger1;
        private System.Windows.Forms.Label lblPhTypeIndvHarmncLogger1;
        private System.Windows.Forms.Label lblInstTypeIndvHarmncLogger1;
        private System.Windows.Forms.ComboBox CmbxParmNameIndvHarmncLogger1;
        private System.Windows.Forms.ComboBox CmbxPhTypeIndvHarmncLogger1;
        private System.Windows.Forms.ComboBox CmbxInsTypeIndvHarmncLogger1;
        private System.Windows.Forms.Button btnAddIndvHarmncLogger1;
        private System.Windows.Forms.Button btnDeleteIndvHarmncLogger1;
        private System.Windows.Forms.Button btnUpdateIndvHarmncLogger1;
        private System.Windows.Forms.TableLayoutPanel tblLayoutSurveyExtender;
        private System.Windows.Forms.Panel pnlSurveyExtenderLogger2;
        private System.Windows.Forms.TableLayoutPanel tblLayoutSurveyExtenderLogger2;
        private System.Windows.Forms.GroupBox grpBxSurveyChnlsLogger2;
        private System.Windows.Forms.ListView lvSurveyChnLogger2;
        private System.Windows.Forms.ColumnHeader ColSnoLogger2;
        private System.Windows.Forms.ColumnHeader ColSurveyNameLogger2;
        private System.Windows.Forms.GroupBox grpBxExternalRegisterLogger2;
        private System.Windows.Forms.ListView lvExternalRegisterLogger2;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.GroupBox GrpBxIndvHarmonicLogger2;
        private System.Windows.Forms.TableLayoutPanel tblLayoutIndvHarmncLogger2;
        private System.Windows.Forms.ListView lvIndvHarmonicLogger2;
        private System.Windows.Forms.ColumnHeader clmHdrParamNameLogger2;
        private System.Windows.Forms.ColumnHeader clmHdrPhaseLogger2;
        private System.Windows.Forms.ColumnHeader clmHdrInstantTypeLogger2;
        private System.Windows.Forms.Label lblParamNameIndvHarmncLogger2;
        private System.Windows.Forms.Label lblPhTypeIndvHarmncLogger2;
        private System.Windows.Forms.Label lblInstTypeIndvHarmncLogger2;
        private System.Windows.Forms.ComboBox CmbxInstParamIndvHarmncLogger2;
        private System.Windows.Forms.ComboBox CmbxPhTypIndvHarmncLogger2;
        private System.Windows.Forms.ComboBox CmbxInsTypeIndvHarmncLogger2;
        private System.Windows.Forms.Button btnAddIndvHarmncLogger2;
        private System.Windows.Forms.Button btnDeleteIndvHarmncLogger2;
        private System.Windows.Forms.Button btnUpdateIndvHarmncLogger2;
        private System.Windows.Forms.ComboBox CmbxHrmcNoIndvHarmncLogger1;
        private System.Windows.Forms.Label lblHrmcNoIndvHarmncLogger1;
        private System.Windows.Forms.ColumnHeader clmHdrHarmonicNo;
        private System.Windows.Forms.ComboBox CmbxHrmcNoIndvHarmncLogger2;
        private System.Windows.Forms.Label lblHarmnNoIndvHarmncLogger2;
        private System.Windows.Forms.ColumnHeader clmHdrHarmonicLogger2;
        private System.Windows.Forms.CheckBox chkBxDisableLogger2;
        private System.Windows.Forms.CheckBox chkBxDisableLogger1;
        private System.Windows.Forms.GroupBox grpBxNoteLogger1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.GroupBox grpBxNoteLogger2;
        private System.Windows.Forms.Label lblInfoLogger2;
        private System.Windows.Forms.Panel pnlSIP;
        private System.Windows.Forms.Panel pnlSIPLogger2;
        private System.Windows.Forms.ToolTip toolTipLoadSurvey;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Hidden by EnableDisableControls and shown again by SetUpControls only when a status flag
        /// channel is found among logger 1's energy parameters.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBxSelectStatusFlag;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkBxSelectStatusFlagLgr2;
        private System.Windows.Forms.Panel pnlStatusFlag;
        private System.Windows.Forms.Panel pnlStatusFlagLgr2;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.CheckBox chkbxCumltvEnergyLogger2;
        private System.Windows.Forms.CheckBox chkbxCumltvEnergyLogger1;
        /// <summary>
        /// Removed from tbLogger by EnableDisableControls when the meter's options do not support
        /// data compression.
        /// </summary>
        private System.Windows.Forms.TabPage tbPgDataCompression;
        private System.Windows.Forms.GroupBox grpBxCmprsnMethod;
        private System.Windows.Forms.ComboBox cmbxCmprsnMethod;
        private System.Windows.Forms.Label lblCmprsnMethod;
        private System.Windows.Forms.GroupBox grpBxCmprsnNote;
        private System.Windows.Forms.Label lblCmprsnNote;
        private System.Windows.Forms.Label lblCmprsnNote1;

        #endregion Controls

        #region Constructor

        /// <summary>
        /// Builds the frame for one meter: license information first, then the controls through
        /// InitializeComponent; no control may be touched before that call, because the control
        /// fields are still null until it runs.
        /// </summary>
        public LoadSurveyFrame(PanelMeterFrame panelMeterFrame)
            : base()
        {
            // Limits the agent to local mode, as both its default and its only available method,
            // before any Execute call.
            _desktopAgent.DefaultMethod = Method.Local;
            _desktopAgent.AvailableMethods = Method.Local;

            // License information is fetched only for product codes other than 12; for code 12,
            // _licenseInfo stays null.
            if (BaseProductCode != 12) //ProductQ
            {
                // With a free license key the agent runs through ExecuteWithoutGUI and the
                // result's Success is forced to true; otherwise Execute is called instead.
                if (FreeLicenseProductKey)
                {
                    _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                    _licenseInfo.Success = true;
                }
                else
                    _licenseInfo = _desktopAgent.Execute();
            }
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            // An alpha of 0 makes the help button's flat border fully transparent, whatever the
            // RGB values.
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// This method called when Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadSurveyFrame_Load(object sender, EventArgs e)
        {
            // SetUpGUI must run first, because it creates resource and removes the tab pages that
            // the later steps select or fill.
            SetUpGUI();

            {
                // Logger 2 is set up only for APEX151 and APEX153 meters of the Solo variant, and
                // dicLoggerData[2] is read only on this path.
                int meterType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                if (meterType == DLMSMeterType.METERTYPEAPEX151 || meterType == DLMSMeterType.METERTYPEAPEX153)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.Solo)
                    {
                        // The logger 2 page is made current while SetupControlLogger2 runs and its
                        // flags are applied; logger 1's page is selected again below.
                        tbLogger.SelectedTab = tbPgLogger2;
                        SetupControlLogger2();

                        chkBxDisableLogger2.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger;
                        // Calling the CheckedChanged handler directly with null arguments applies
                        // the disable state to the controls even when setting Checked left the
                        // value unchanged and so raised no event.
                        chkBxDisableLogger2_CheckedChanged(null, null);
                        chkbxCumltvEnergyLogger2.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsLogCumulativeEnergy;
                    }
                }
            }
            // Logger 1's page is selected before its groups' visibility is set and read, since
            // WinForms reports Visible as false for controls on a tab page that is not shown.
            tbLogger.SelectedTab = tbPgLogger;
            // EnableDisableControls must come before SetUpControls, which checks the visibility
            // the former sets to decide which groups to fill.
            EnableDisableControls();
            SetUpControls();
            chkBxDisableLogger1.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger;
            // Same direct handler call as for logger 2, so logger 1's controls follow the stored
            // disable flag.
            chkBxDisableLogger1_CheckedChanged(null, null);

            // This visibility was set from FIsCumulativeEnergySupportedLogger1 in
            // EnableDisableControls; when the box is hidden, the stored cumulative energy flag is
            // not loaded into it.
            if (chkbxCumltvEnergyLogger1.Visible)
            {
                chkbxCumltvEnergyLogger1.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsLogCumulativeEnergy;
            }
            // Records in the shared configuration data that this section has been opened.
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FIsVisited = true;

        }

        /// <summary>
        /// To SetUp GUI
        /// </summary>
        private void SetUpGUI()
        {
            //Create ConnectionStatusForm Instance
           frmStatus = new ConnectionStatusForm();
           // Built from this type, so GetString looks up strings in the resources that belong to
           // LoadSurveyFrame.
           resource = new System.Resources.ResourceManager(GetType());

            // Compression texts are set for every meter type; the cases below may still override
            // lblCmprsnNote and hide lblCmprsnNote1.
            lblCmprsnMethod.Text = ResourceFile.Rx_LoadSurvey.RS_CompressionLabel;
            lblCmprsnNote.Text = ResourceFile.Rx_LoadSurvey.RS_CompressionNote;
            lblCmprsnNote1.Text = ResourceFile.Rx_LoadSurvey.RS_CompressionNote1;
            tbPgDataCompression.Text = ResourceFile.Rx_LoadSurvey.RS_CompressionTab;

            // Each meter type decides which disable checkboxes, notes and logger tabs remain;
            // every branch gives the survey channel and external register lists the image list,
            // with image 0 on their first column header.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case DLMSMeterType.METERTYPEAPEX151:
                case DLMSMeterType.METERTYPEAPEX153:

                    // Only APEX151 and APEX153 show the per-logger disable checkboxes.
                    chkBxDisableLogger1.Visible = true;
                    chkBxDisableLogger2.Visible = true;

                    lblInfo.Text = resource.GetString("RS_SIPRelatedNote");
                    lvSurveyChn.SmallImageList = imgList;
                    lvSurveyChn.Columns[0].ImageIndex = 0;
                    lvExternalRegister.SmallImageList = imgList;
                    lvExternalRegister.Columns[0].ImageIndex = 0;

                    lvSurveyChnLogger2.SmallImageList = imgList;
                    lvSurveyChnLogger2.Columns[0].ImageIndex = 0;
                    lvExternalRegisterLogger2.SmallImageList = imgList;
                    lvExternalRegisterLogger2.Columns[0].ImageIndex = 0;

                    chkbxCumltvEnergyLogger2.Text = ResourceFile.Rx_LoadSurvey.RS_CumulativeEnergyLogging;
                    chkbxCumltvEnergyLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_CumulativeEnergyLogging;
                    
                    lblCmprsnNote1.Visible = true;                    
                    // ESeries and ASeries variants of these meters lose the logger 2 page and the
                    // second compression note; other variants keep both.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.ESeries
                        || _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.ASeries)
                    {
                        tbLogger.TabPages.Remove(tbPgLogger2);
                        lblCmprsnNote1.Visible = false;
                    }                    
                    break;
                // APEX150 keeps a single logger, labels its page and harmonics group from resource
                // texts, and uses its own compression note.
                case DLMSMeterType.METERTYPEAPEX150:
                    chkBxDisableLogger1.Visible = false;
                    chkBxDisableLogger2.Visible = false;

                    lblInfo.Text = ResourceFile.Rx_LoadSurvey.RS_LoggerNote;
                    tbPgLogger.Text = ResourceFile.Rx_LoadSurvey.RS_logger;
                    GrpBxIndvHarmonicLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_IndvHarmonics;
                    lblParamNameIndvHarmncLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_ParameterToLog;
                    lblPhTypeIndvHarmncLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_PhaseType;
                    lblInstTypeIndvHarmncLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_InstantValueType;
                    btnAddIndvHarmncLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_Add;
                    btnDeleteIndvHarmncLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_Delete;
                    btnUpdateIndvHarmncLogger1.Text = ResourceFile.Rx_LoadSurvey.RS_Update;

                    lvSurveyChn.SmallImageList = imgList;
                    lvSurveyChn.Columns[0].ImageIndex = 0;
                    lvExternalRegister.SmallImageList = imgList;
                    lvExternalRegister.Columns[0].ImageIndex = 0;

                    tbLogger.TabPages.Remove(tbPgLogger2);

                    lblCmprsnNote1.Visible = false;

                    lblCmprsnNote.Text = ResourceFile.Rx_LoadSurvey.RS_CompressionNote_Apex150;
                    break;

                // AICE also hides the logger 1 note group, in addition to removing logger 2.
                case DLMSMeterType.METERTYPEAICE:
                    chkBxDisableLogger1.Visible = false;
                    chkBxDisableLogger2.Visible = false;
                    grpBxNoteLogger1.Visible = false;

                    lvSurveyChn.SmallImageList = imgList;
                    lvSurveyChn.Columns[0].ImageIndex = 0;
                    lvExternalRegister.SmallImageList = imgList;
                    lvExternalRegister.Columns[0].ImageIndex = 0;

                    tbLogger.TabPages.Remove(tbPgLogger2);

                    lblCmprsnNote1.Visible = false;
                    lblCmprsnNote.Text = ResourceFile.Rx_LoadSurvey.RS_CompressionNote_Apex150;
                    break;

                // Other meter types also decorate the instantaneous parameter list and keep only
                // logger 1.
                default:
                    lvSurveyChn.SmallImageList = imgList;
                    lvSurveyChn.Columns[0].ImageIndex = 0;
                    lvExternalRegister.SmallImageList = imgList;
                    lvExternalRegister.Columns[0].ImageIndex = 0;
                    lvInstParamName.SmallImageList = imgList;
                    lvInstParamName.Columns[0].ImageIndex = 0;

                    tbLogger.TabPages.Remove(tbPgLogger2);

                    lblCmprsnNote1.Visible = false;
                    break;
            }

            // Apply and Read are enabled here for every meter type and disabled again below in
            // offline mode, so offline mode takes precedence.
            applyBtn.Enabled = true;
            readBtn.Enabled = true;

            // For product code 12 on APEX153, this replaces the SIP note chosen in the switch
            // above.
            if (BaseProductCode == 12)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMSMeterType.METERTYPEAPEX153)
                {
                    lblInfo.Text = resource.GetString("RS_SIPRelatedNoteProQ");
                }
            }

            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        /// <summary>
        /// To Enable Or Disable Controls
        /// </summary>
        private void EnableDisableControls()
        {
            // Any exception is logged and swallowed, so the frame still loads, but the steps after
            // the failing line are skipped and their controls keep their earlier state.
            try
            {
                // Resets the status line to the green guidance text before visibility is decided.
                SetStatusMessage(false);
                // Each group's visibility mirrors one flag in the load survey options, and
                // SetUpControls later fills a group only if it is shown here.
                grpBxSIP.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHeaderSIPSupported;
                grpBxSurveyChnls.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsSurveyChannelSupported;
                GrpBxSSP.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported;
                GrpBxInstParam.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupported;

                GrpBxInsParamGlobalLogger1.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger1;
                GrpBxIndvHarmonicLogger1.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger1;

                grpBxExternalRegister.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupported;
                // Starts hidden; SetUpControls shows it if logger 1 has a status flag channel.
                chkBxSelectStatusFlag.Visible = false;
                chkbxCumltvEnergyLogger1.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger1;

                // Appended rather than assigned, so the cumulative note follows whatever lblInfo
                // text SetUpGUI chose; this step also needs resource, which SetUpGUI creates.
                if (chkbxCumltvEnergyLogger1.Visible)
                {
                    lblInfo.Text += resource.GetString("RS_CumulativeLogNote");
                }

                //Max LS Days
                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsShowMaxLSDaysSupported)
                {

                    // When the option is on, product code 12 always shows the group, while other
                    // products show it only when license feature 60 is set or the meter is APEX151
                    // or APEX153; otherwise its visibility is left unchanged here.
                    if (BaseProductCode != 12) //ProductQ
                    {
                        if (_licenseInfo.Features[60]
                        || _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMSMeterType.METERTYPEAPEX151
                        || _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMSMeterType.METERTYPEAPEX153)
                        {
                            GrpbxLSDays.Visible = true;
                        }
                    }
                    else
                    {
                        GrpbxLSDays.Visible = true;
                    }
                }

                // Without compression support the whole compression tab is removed, and
                // SetUpControls then skips binding its combo box.
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported)
                {
                    tbLogger.TabPages.Remove(tbPgDataCompression);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "EnableDisableControls : " + ex.Message);
            }
        }

        /// <summary>
        /// To Display Error Message as per different Scenarios
        /// </summary>
        internal void SetStatusMessage(bool Aflag)
        {
            // Fading is turned off so the message stays on screen.
            FdLblErrorMsg.FadingEnabled = false;

            // With Aflag true only the colour turns red, and the current text is kept.
            if (Aflag)
            {
                FdLblErrorMsg.ForeColor = Color.Red;
                return;
            }
           
            string MessageVar = "";
            FdLblErrorMsg.ForeColor = Color.Green;            

            // FMax of 1 or 4 becomes the word inserted into the generic survey message; for
            // example, FMax 4 gives RS_SurveyInfoPart1 + "four" + RS_SurveyInfoPart2, while any
            // other value inserts no word.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjMinLSParameter.FMax == 1)
            {
                MessageVar = "one";
            }
            else if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjMinLSParameter.FMax == 4)
            {
                MessageVar = "four";
            }

            // The APEX150, APEX151, APEX153 and AICE meter types show a fixed logger message and
            // ignore the count word.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {

                case DLMSMeterType.METERTYPEAPEX151:
                case DLMSMeterType.METERTYPEAPEX150:
                case DLMSMeterType.METERTYPEAICE:
                case DLMSMeterType.METERTYPEAPEX153:
                    FdLblErrorMsg.Text = ResourceFile.Rx_LoadSurvey.RS_LoggerInfo;
                    break;
                default:
                    FdLblErrorMsg.Text = ResourceFile.Rx_LoadSurvey.RS_SurveyInfoPart1 + MessageVar + ResourceFile.Rx_LoadSurvey.RS_SurveyInfoPart2;
                    break;
            }

        }

        /// <summary>
        /// To SetUp controls
        /// </summary>
        private void SetUpControls()
        {
            // Each list is cleared before it is filled, so running this again does not duplicate
            // rows.
            if (grpBxSIP.Visible)
            {
                cmbSIPSupported.Items.Clear();

                // The SIP choices come from logger 1's supported values.
                foreach (int itx in _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FListSIPValues)
                {
                    cmbSIPSupported.Items.Add(itx);
                }

                //Via Optic
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductSupported && _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSubProductTypeID == 2)
                {
                    // Remove matches by value, so each of 1 to 4 is dropped only if it is present,
                    // and absent values are ignored.
                    cmbSIPSupported.Items.Remove(1);
                    cmbSIPSupported.Items.Remove(2);
                    cmbSIPSupported.Items.Remove(3);
                    cmbSIPSupported.Items.Remove(4);

                    // If the stored selection was removed, IndexOf returns -1 and 15 is chosen
                    // instead; for example, values 1, 5 and 15 with a stored 1 leave 5 and 15 and
                    // select 15 at index 1. If 15 is also absent, no item is selected.
                    cmbSIPSupported.SelectedIndex = cmbSIPSupported.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue);

                    if (cmbSIPSupported.SelectedIndex == -1)
                        cmbSIPSupported.SelectedIndex = cmbSIPSupported.Items.IndexOf(15);
                }
                else
                {
                    // A stored value that is not in the list gives -1, which leaves the combo with
                    // no selection.
                    cmbSIPSupported.SelectedIndex = cmbSIPSupported.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue);
                }
            }
            if (GrpBxSSP.Visible)
            {
                // The shared helper fills the sampling period choices for logger 1.
                PopulateSurveySamplingControl(CmbxSSP, 1);
            }
            if (grpBxSurveyChnls.Visible)
            {
                lvSurveyChn.Items.Clear();
                // Rows follow the energy parameter order, but the status flag channel is skipped,
                // so each later row's index is one less than its parameter index; for example,
                // kWh, Status Flag and kVAh give the rows kWh and kVAh with StatusFlagIndex 1, and
                // row 1 maps to parameter 2.
                int EnergyCount = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam.Count;
                for (int i = 0; i < EnergyCount; i++)
                {
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case DLMSMeterType.METERTYPEAPEX151:
                        case DLMSMeterType.METERTYPEAPEX150:
                        case DLMSMeterType.METERTYPEAICE:
                        case DLMSMeterType.METERTYPEAPEX153:
                            // The match is by name and ignores case through ToUpper; continue
                            // moves on to the next parameter of the for loop, not just out of the
                            // switch.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FParameterName.ToUpper().Contains("STATUS FLAG"))
                            {
                                chkBxSelectStatusFlag.Visible = true;
                                StatusFlagIndex = i;
                                continue;
                            }
                            else if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == DLMSMeterType.METERTYPEAPEX153)
                            {
                                // APEX153 also treats parameter code 0x1D as the status flag
                                // channel, whatever its name.
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FParameterCode == 0x1D)
                                {
                                    chkBxSelectStatusFlag.Visible = true;
                                    StatusFlagIndex = i;
                                    continue;
                                }
                            }

                            // Each row gets an empty first column and the parameter name in its
                            // second column.
                            lvSurveyChn.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FParameterName);
                            break;
                        default:
                            lvSurveyChn.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[i].FParameterName);
                            break;
                    }

                }
            }
            if (GrpBxInstParam.Visible)
            {
                lvInstParamName.Items.Clear();

                int InstCount = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam.Count;
                // Instantaneous parameters are listed in order, with no entries skipped.
                for (int i = 0; i < InstCount; i++)
                {
                    lvInstParamName.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[i].FParameterName);
                }
            }
            if (GrpBxInsParamGlobalLogger1.Visible)
            {
                // The combo is bound to the list built from logger 1's instantaneous parameters
                // and starts at its first entry.
                CmbxInstParameterLogger1.DataSource = GetInstantaneousParametersList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger);
                CmbxInstParameterLogger1.SelectedIndex = 0;
            }
            if (grpBxExternalRegister.Visible)
            {
                lvExternalRegister.Items.Clear();

                {
                    // One external register row is added for each entry of logger 1's
                    // non-electrical parameter list, in order.
                    int INExtRegisterCount = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger.Count;
                    for (int i = 0; i < INExtRegisterCount; i++)
                    {
                        lvExternalRegister.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[i].FParameterName);
                    }
                }
            }
            if (GrpBxIndvHarmonicLogger1.Visible)
            {
                // Bound like the instantaneous parameter combo, and likewise starts at its first
                // entry.
                CmbxParmNameIndvHarmncLogger1.DataSource = GetInstantaneousParametersList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger);
                CmbxParmNameIndvHarmncLogger1.SelectedIndex = 0;

            }
            // Called for logger 1 whether or not GrpbxLSDays was made visible.
            ShowMaxLSDays(GrpbxLSDays, lblLSDays, 1);

            // Checks the same option flag that decided whether the compression tab was removed.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported)
            {
                // The combo shows each method's FCompressionMethod, while SelectedValue yields its
                // FCompressionIndex.
                cmbxCmprsnMethod.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FListDataCompressionMethods;
                cmbxCmprsnMethod.DisplayMember = "FCompressionMethod";
                cmbxCmprsnMethod.ValueMember = "FCompressionIndex";
            }
        }

        #endregion Private Methods  
    }
}
