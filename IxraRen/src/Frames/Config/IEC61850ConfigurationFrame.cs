/*
 * Edits the IEC 61850 network, time-sync and firmware-upload settings of a panel meter, and keeps
 * the text boxes in step with the shared FObjIEC61850Data object reached through the controller.
 * On load it builds the localized GUI, shows the info status message and then copies stored values
 * into the controls. Each address box is checked by the controller as it changes. The value is
 * written back only when the check returns 0, and the box will not give up focus while the check
 * fails. Asynchronous set and read operations finish in callbacks that marshal status updates onto
 * the UI thread and report them in a shared ConnectionStatusForm.
 */
#region Using

using System;
using System.Windows.Forms;
using ObteVan;
using ZalviLin;
using JalnoDor;
using Spark.Extensions;
using PririNo;
using VelriNex.CommonClass;
using System.Collections.Generic;
using System.Linq;
using WinSCP;
using VelriNex.ConfigurationData;
using EvreRia;
using Microsoft.Win32;
using System.Xml.Linq;
using BrightIdeasSoftware;
using ComboBox = System.Windows.Forms.ComboBox;

#endregion

namespace IxraRen.Frames.Config
{
    public partial class IEC61850ConfigurationFrame : BaseConfigFrame
    {

        #region Variable Declaration

        /// <summary>
        /// Meter whose controller holds the configuration data read and written by every handler;
        /// taken from the owning frame in the constructor.
        /// </summary>
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;

        /// <summary>
        /// Delegates whose asynchronous calls finish in SetConfigurationCallBack and
        /// ReadConfigurationCallBack; EndInvoke there must be called on the same delegate instance
        /// that started the call.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;

        /// <summary>
        /// Set to the success or failure handler once a callback knows the outcome, then run on the
        /// UI thread through Invoke with the operation type as its argument.
        /// </summary>
        private UpdateProgressForm UpdateProgressFormDelegate;


        /// <summary>
        /// Status dialog shared by the progress methods: SetUpProgress and CommsBusyState replace
        /// it with a new instance, while the success and failure methods only update whichever
        /// instance is current.
        /// </summary>
        private IxraRen.Forms.ConnectionStatusForm frmStatus;

        /// <summary>
        /// Status code of the last completed set or read, possibly remapped; SetFailureStatus turns
        /// it into the message text. It holds -1 until a callback first stores a code.
        /// </summary>
        private int FStatusCode = -1;

        private string[] sPackageFileLst = { "Packages", "Packages.stamps" };
        private const int FTPRetryCount = 3;

        private string strBrowseFilePath;


        private UploadeFileDelegate _UploadeFileDelegate;

        private XDocument xdoc;
        private List<IEDPropertyDisplayLst> lvIEDProperties;
        private NodeBase aSelDOINode = null;

        private System.Resources.ResourceManager resources;
        private System.ComponentModel.IContainer components;
        private ToolTip toolTipConfigName;
        private TextBox txtEthSubnetMask;
        private Label lblSubnetMask;
        private TextBox txtEthIPAddress;
        private Label lblEthIPAddress;
        private Label lblUTCOffset;
        private TextBox txtPackageName;
        private Label lblRepositoryPath;
        private TextBox txtEthGateway;
        private Label lblEthGateway;
        private RadioButton rdbFirmwareFile;
        private RadioButton rdbSCLFile;
        private Panel pnlFirmwareAction;
        private OpenFileDialog openFileDialog1;
        private Button btnRepository;
        private GroupBox grpBxFirmwareChange;
        private GroupBox grpBxNetworkConfiguration;
        private Label lblFileType;
        private GroupBox grpBxOptions;
        private GroupBox grpBxOptionDetail;
        private TableLayoutPanel tableLayoutPanel3;
        private RadioButton rdbNetworkConfiguration;
        private RadioButton rdbUploadFirmware;
        private TabControl tbc61850Configuration;
        private TabPage tcNetworkConfiguration;
        private TabPage tcFirmwareUpdate;
        private TableLayoutPanel tblPnlModuleCnfg;
        private ComboBox cmbUTCOffset;
        private GroupBox grpBxTimeSync;
        private Label lblSyncInterval;
        private TextBox txtSNTPAddress;
        private Label lblSNTPIPAddress;
        private Panel pnlStatusMsg;
        private Button btnHelp;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private Label lblTimeSynRequired;
        private RadioButton rdbTimeSyncNo;
        private RadioButton rdbTimeSynYes;
        private ComboBox CmbxTimeSyncHour;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlMainIEC61850Configuration;
        private Button btnUploadFirmwareFile;
        private GroupBox grpBxIEDPAddress;
        private Label lblEnterIpAddress;
        private TextBox txtBxIEDIPAddress;
        private GroupBox grpBxUploadFirmware;
        private Label lblNote1;
        private RadioButton rdbGenerateCIDFile;
        private TabPage tcUpdateCIDFile;
        private GroupBox grpBxSaveFile;
        private Button btnSaveCIDFile;
        private GroupBox grpBxIEDDetailView;
        private GroupBox grpBxIEDTreeView;
        private Button btnOpenCIDFile;
        private Button btnExportCIDFile;
        private TableLayoutPanel tableLayoutPanel2;
        private TreeView tvIEDView;
        private TableLayoutPanel tableLayoutPanel4;
        private Label lblCIDFileName;
        private ImageList imageList1;
        private Panel panel10;
        private Button btnEditIEDDetail;
        private Panel panel1;
        private Button btnEditDataSet;
        private Button btnAddDataSet;
        private Button btnExit;
        private Panel panel2;
        private Button btnDeleteUReport;
        private Button btnEditUReport;
        private Button btnAddUReport;
        private Button btnDeleteDataSet;
        private Label lblEditionName;
        private ObjectListView olvIEDDetailView;
        private OLVColumn olvPropertyName;
        private OLVColumn olvValue;
        private Button btnReadProQfile;

        #endregion

        #region Constructor

        public IEC61850ConfigurationFrame(PanelMeterFrame panelMeterFrame)
        {
            // The meter is captured before InitializeComponent, so it is already set if
            // designer-wired handlers fire during control creation.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;

            InitializeComponent();
            // Alpha 0 makes the flat border colour fully transparent, so the help button shows no
            // border.
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);

            lvIEDProperties = new List<IEDPropertyDisplayLst>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Set controls initial value from localized file
        /// </summary>
        private void SetUpGUI()
        {
            // Every later resources.GetString call in this frame, including SetStatusMessage,
            // depends on this manager, so SetUpGUI has to run first.
            resources = new System.Resources.ResourceManager(GetType());

            frmStatus = new IxraRen.Forms.ConnectionStatusForm();

            //For setting the controls text from localized string
            lblSyncInterval.Text = resources.GetString("lblSyncInterval.Text");
            // Each label takes its text from a resource key made of the control name plus ".Text";
            // a missing key gives null and leaves the control blank.
            lblUTCOffset.Text = resources.GetString("lblUTCOffset.Text");
            lblEthIPAddress.Text = resources.GetString("lblEthIPAddress.Text");
            lblSubnetMask.Text = resources.GetString("lblSubnetMask.Text");
            lblEthGateway.Text = resources.GetString("lblEthGateway.Text");
            lblSNTPIPAddress.Text = resources.GetString("lblSNTPIPAddress.Text");
            lblRepositoryPath.Text = resources.GetString("lblRepositoryPath.Text");
            lblFileType.Text = resources.GetString("lblFileType.Text");

            // The note shown when the frame is disabled in VisibleChanged uses a key that is not
            // named after its control.
            lblNote1.Text = resources.GetString("RS_DisableSectionNote");

            lblTimeSynRequired.Text = resources.GetString("lblTimeSynRequired.Text");


            tcNetworkConfiguration.Text = resources.GetString("tcNetworkConfiguration.Text");
            tcFirmwareUpdate.Text = resources.GetString("tcFirmwareUpdate.Text");
            rdbNetworkConfiguration.Text = resources.GetString("rdbNetworkConfiguration.Text");
            rdbUploadFirmware.Text = resources.GetString("rdbUploadFirmware.Text");
            lblTimeSynRequired.Text = resources.GetString("lblTimeSynRequired.Text");
            rdbTimeSynYes.Text = resources.GetString("rdbTimeSynYes.Text");
            rdbTimeSyncNo.Text = resources.GetString("rdbTimeSyncNo.Text");
            rdbSCLFile.Text = resources.GetString("rdbSCLFile.Text");
            rdbFirmwareFile.Text = resources.GetString("rdbFirmwareFile.Text");
            lblEnterIpAddress.Text = resources.GetString("lblEnterIpAddress.Text");
            btnUploadFirmwareFile.Text = resources.GetString("btnUploadFirmwareFile.Text");

            rdbGenerateCIDFile.Text = resources.GetString("rdbGenerateCIDFile.Text");
            tcUpdateCIDFile.Text = resources.GetString("tcUpdateCIDFile.Text");
            btnSaveCIDFile.Text = resources.GetString("btnSaveCIDFile.Text");


            // The IED view group boxes and editing buttons use RS_ keys rather than keys named
            // after their controls.
            grpBxIEDTreeView.Text = resources.GetString("RS_IEDView");
            grpBxIEDDetailView.Text = resources.GetString("RS_IEDListView");
            btnEditIEDDetail.Text = resources.GetString("RS_EditIEDDetails");
            btnAddDataSet.Text = resources.GetString("RS_AddDataSet");
            btnEditDataSet.Text = resources.GetString("RS_EditDataSet");
            btnDeleteDataSet.Text = resources.GetString("RS_DeleteDataSet");
            btnAddUReport.Text = resources.GetString("RS_AddUReport");
            btnEditUReport.Text = resources.GetString("RS_EditUReport");
            btnDeleteUReport.Text = resources.GetString("RS_DeleteUReport");

            // Binds the time-zone list before SetUpValues tries to select the stored offset in it.
            FillUTCOffset();

            // The firmware-upload and CID options appear only when the meter's options flags say
            // they are supported.
            rdbUploadFirmware.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjOptions.FIsFirmwareUpdateSupported;
            rdbGenerateCIDFile.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjOptions.FIsUpdateCIDFileSupported;
            // When CID editing is supported, the view starts empty: tree cleared, file and edition
            // labels blanked, save, export and exit disabled, and the editing buttons hidden.
            if (rdbGenerateCIDFile.Visible)
            {
                tvIEDView.Nodes.Clear();
                lblCIDFileName.Text = lblEditionName.Text = string.Empty;
                btnSaveCIDFile.Enabled = false;
                btnExportCIDFile.Enabled = false;
                btnExit.Enabled = false;

                HideAllEditingControls();
            }

            // Starting state of the sections: server IP and firmware change enabled, time sync
            // disabled.
            EnableDisableServerIPConfiguration(true);
            EnableDisableTimeSyncConfiguration(false);
            EnableDisableFirmwareChangeConfiguration(true);

            //removing tab controls
            tbc61850Configuration.TabPages.Remove(tcNetworkConfiguration);
            tbc61850Configuration.TabPages.Remove(tcFirmwareUpdate);
            tbc61850Configuration.TabPages.Remove(tcUpdateCIDFile);

            // The network configuration option is checked by default; Load replaces this with
            // firmware upload for meter type 4.
            rdbNetworkConfiguration.Checked = true;
            applyBtn.Enabled = true;
            readBtn.Enabled = true;

            // In offline mode there is no connection to read from or apply to, so both buttons are
            // disabled after being enabled just above.
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        private void FillUTCOffset()
        {
            // DisplayName is the text shown in the list and BaseUtcOffset is the value;
            // SetUpValues matches the stored offset against BaseUtcOffset.
            cmbUTCOffset.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjUTCTimeZoneList;
            cmbUTCOffset.DisplayMember = "DisplayName";
            cmbUTCOffset.ValueMember = "BaseUtcOffset";
            // Selecting index 0 needs a non-empty list; with an empty list the setter throws, and
            // Load's handler logs the error.
            cmbUTCOffset.SelectedIndex = 0;
        }

        private void HideAllEditingControls()
        {
            // Hides every IED, data set and report editing button.
            btnEditIEDDetail.Visible = false;
            btnAddDataSet.Visible = false;
            btnEditDataSet.Visible = false;
            btnDeleteDataSet.Visible = false;
            btnAddUReport.Visible = false;
            btnEditUReport.Visible = false;
            btnDeleteUReport.Visible = false;
        }

        /// <summary>
        /// Copies stored IEC 61850 values into the controls and marks the section as configured and
        /// visited. It runs on load and again, through Invoke, after a successful read, so the
        /// controls show the values just read from the meter.
        /// </summary>
        private void SetUpValues()
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjSectionInfo.FIsConfigured = true;
            _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjSectionInfo.FIsVisited = true;

            txtEthIPAddress.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FEthernetIPAddress);
            txtEthSubnetMask.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FEthernetSubnetMask);
            txtEthGateway.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FEthernetGateway);
            if (rdbUploadFirmware.Visible)
            {
                // The IED address used for firmware upload starts as the Ethernet IP address, but
                // only when the upload option is visible.
                txtBxIEDIPAddress.Text = string.IsNullOrEmpty(txtEthIPAddress.Text) ? "" : txtEthIPAddress.Text;
            }
            txtSNTPAddress.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FSNTPIPAddress);

            // When time sync is configured, the stored interval is converted back into the hour
            // selection after the Yes option is checked.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIsTimeSyncConfigured)
            {
                rdbTimeSynYes.Checked = true;
                ConvertTimeSyncSecondstoObject();
            }
            else
            {
                rdbTimeSyncNo.Checked = true;
            }

            // The stored offset is matched against the list by BaseUtcOffset and the first match
            // is selected. If the offset is null, the combo box keeps the index 0 set by
            // FillUTCOffset.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FUTCTimeOffset.HasValue)
            {
                UTCTimeZones selectedUTCTimeZone =
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjUTCTimeZoneList
                    .Where(row => row.BaseUtcOffset == _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FUTCTimeOffset.Value)
                    .AsEnumerable().FirstOrDefault();

                cmbUTCOffset.SelectedIndex = cmbUTCOffset.Items.IndexOf(selectedUTCTimeZone);
            }

            // For meter type 4 the network page is removed, the IED address comes from the
            // communication settings instead of the Ethernet address, and read and apply are
            // hidden.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                tbc61850Configuration.TabPages.Remove(tcNetworkConfiguration);
                txtBxIEDIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress.ToString();
                readBtn.Visible = false;
                applyBtn.Visible = false;
            }

        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Load Event Handler.
        /// For filling UTC Offset.
        /// </summary>
        private void IEC61850ConfigurationFrame_Load(object sender, EventArgs e)
        {
            // The order matters: SetUpGUI creates the resource manager that
            // SetStatusMessage(false) needs for its text, and SetUpValues needs the time-zone list
            // bound by SetUpGUI.
            try
            {
                SetUpGUI();
                SetStatusMessage(false);
                SetUpValues();

                // Meter type 4 gets a firmware-upload-only layout: the network option is hidden,
                // firmware upload is checked, the extra read button is shown and the firmware-file
                // option is hidden.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    rdbNetworkConfiguration.Visible = false;
                    tbc61850Configuration.TabPages.Remove(tcNetworkConfiguration);
                    rdbUploadFirmware.Checked = true;
                    btnReadProQfile.Visible = true;
                    rdbFirmwareFile.Visible = false;

                    // Offline, every action button is disabled. Online, read and apply are hidden,
                    // leaving only the two firmware buttons active.
                    if (_panelMeter.FObjController.IsOfflineMode)
                    {
                        applyBtn.Enabled = false;
                        readBtn.Enabled = false;
                        this.btnReadProQfile.Enabled = false;
                        this.btnUploadFirmwareFile.Enabled = false;
                    }
                    else
                    {
                        applyBtn.Visible = false;
                        readBtn.Visible = false;
                        this.btnReadProQfile.Enabled = true;
                        this.btnUploadFirmwareFile.Enabled = true;
                    }
                    // For this meter type the IED address box cannot be edited; it always holds
                    // the address from the communication settings.
                    txtBxIEDIPAddress.Enabled=false;
                }
                else
                {
                    btnReadProQfile.Visible = false;
                }


            }
            catch (Exception ex)
            {
                // Any failure during load is only logged, so the frame still opens with whatever
                // was set up before the exception.
                Logger.Log("IEC61850ConfigurationFrame", "ConfigurationNameFrame_Load - On Exe: " + ex.Message);
            }

        }

        /// <summary>
        /// Completes the asynchronous set operation; it runs on the thread that finished the call,
        /// not on the UI thread.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int StatusCode = 0;
                StatusCode = _SetConfigurationDelegate.EndInvoke(ar);
                // The code is stored in the field before Invoke so that SetFailureStatus can read
                // it when it builds its message.
                FStatusCode = StatusCode;

                if (StatusCode == 0)
                {
                    // On success the callback waits 10 seconds before it reports success; this
                    // blocks the callback thread, not the UI thread.
                    System.Threading.Thread.Sleep(10000);
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                }
                else
                {
                    // Codes 3 and 4 are reported with the message for 51. For example, a raw code
                    // of 3 shows the message for 51, while UpdateProgressStatusPlugIn still
                    // receives 3.
                    if (StatusCode == 3 || StatusCode == 4)
                    {
                        FStatusCode = 51;
                    }
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                }
                // Invoke runs the chosen handler on the UI thread and waits for it, because the
                // status form belongs to the UI thread.
                Invoke((Delegate)UpdateProgressFormDelegate, new object[] { ZalviLin.OperationType.SetConfigurationData });
                
                // The meter status and progress plug-ins are refreshed after both success and
                // failure.
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));

                this.UpdateProgressStatusPlugIn(StatusCode);
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "SetConfigurationCallBack() " + ex.Message);
            }
        }

        /// <summary>
        /// Creates a fresh status dialog, fills it with the starting texts for the operation and
        /// shows it modally. ShowDialog blocks until the dialog closes, so progress must later come
        /// from another thread through Invoke.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            frmStatus.SetStatusMessage(InitalMessage);
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Fills the current dialog with the success texts, stops the progress picture and enables
        /// OK. Setting DialogResult on a dialog shown with ShowDialog closes it automatically.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";
            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            frmStatus.SetStatusMessage(InitalMessage);
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Same texts as SetSuccessStatus, but DialogResult is not set, so the dialog stays open
        /// until the user presses OK.
        /// </summary>
        public void SetSuccessStatusWithModalPopup(int OpnCode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";

            ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            frmStatus.SetStatusMessage(InitalMessage);
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// The operation text comes from the failure description, but the status line is rebuilt
        /// from FStatusCode, so the callback must store the code before this runs.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);
            frmStatus.SetOperationMessage(OptionMessage);
            InitalMessage = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(InitalMessage);
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Shows a new modal failure dialog whose status line is the message for code 17, without
        /// waiting for any asynchronous result.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string OptionMessage = "";
            string InitalMessage = "";
            string SuccessMessage = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref OptionMessage, ref InitalMessage, ref SuccessMessage);

            frmStatus.SetOperationMessage(OptionMessage);
            InitalMessage = ZalviLin.StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(InitalMessage);
            frmStatus.SetResultMessage(SuccessMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Completes the asynchronous read. On success it refreshes the controls from the data just
        /// read, and the marshalling works the same way as in SetConfigurationCallBack.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int StatusCode = 0;
                StatusCode = _GetConfigurationDelegate.EndInvoke(ar);
                FStatusCode = StatusCode;

                if (StatusCode == 0)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);

                    this.Invoke(UpdateProgressFormDelegate, new object[] { ZalviLin.OperationType.GetConfigurationData });

                    // SetUpValues touches controls, so it has to go through Invoke from this
                    // callback thread; it runs after the success dialog has been updated.
                    this.Invoke(new UpdateHandler(SetUpValues));
                }
                else
                {
                    // On failure the controls are not refreshed and keep the values they had
                    // before the read.
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                    this.Invoke(UpdateProgressFormDelegate, new object[] { ZalviLin.OperationType.GetConfigurationData });
                }

                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));

                this.UpdateProgressStatusPlugIn(StatusCode);
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "ReadConfigurationCallBack() " + ex.Message);
            }
        }

        /// <summary>
        /// True shows the label in red for an error, and the caller supplies the text. False shows
        /// it in green with the localized info text. Fading is always turned off so the message
        /// stays visible.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                FdgLblErrorMsg.FadingEnabled = false;
                if (Aflag == true)
                {
                    FdgLblErrorMsg.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    FdgLblErrorMsg.ForeColor = System.Drawing.Color.Green;
                    FdgLblErrorMsg.Text = resources.GetString("FdgLblErrorMsg_Info");
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "SetStatusMessage :-" + ex.Message);
            }
        }

        /// <summary>
        /// The controller validates the value under the IEC 61850 rules and returns 0 when it is
        /// valid. The label is then updated to match: green info for 0, or red with the result-code
        /// text otherwise. The code is returned even if the label update throws, because only that
        /// part is inside the try block.
        /// </summary>
        private int ValidateRecords(ValidateSingleParameter ObjVSP)
        {
            int validationCode = _panelMeter.FObjController.ValidateRecord(ObjVSP, (int)ValidationType.IEC61850Configuration);

            try
            {
                if (validationCode == 0)
                {
                    SetStatusMessage(false);
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(validationCode);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "ValidateRecords :" + ex.Message);
            }
            return validationCode;
        }


        /// <summary>
        /// Each Validate method packs an option ID, a parameter name and the trimmed text of its
        /// box into a ValidateSingleParameter, then passes it to ValidateRecords.
        /// </summary>
        private int ValidateEthernetIPAddress()
        {
            ValidateSingleParameter ObjValSingle = new ValidateSingleParameter();
            ObjValSingle.FOptionId = (int)IEC61850ConfigurationOptions.EthernetIPAddress;
            ObjValSingle.FParameterName = "EthernetIPAddress";
            ObjValSingle.FUpdateVal = txtEthIPAddress.Text.Trim();
            return ValidateRecords(ObjValSingle);
        }

        private int ValidateEthernetSubnetMask()
        {
            ValidateSingleParameter ObjValSingle = new ValidateSingleParameter();
            ObjValSingle.FOptionId = (int)IEC61850ConfigurationOptions.EthernetSubnetMask;
            ObjValSingle.FParameterName = "EthernetSubnetMask";
            ObjValSingle.FUpdateVal = txtEthSubnetMask.Text.Trim();
            return ValidateRecords(ObjValSingle);
        }

        private int ValidateEthernetGateway()
        {
            ValidateSingleParameter ObjValSingle = new ValidateSingleParameter();
            ObjValSingle.FOptionId = (int)IEC61850ConfigurationOptions.EthernetGateway;
            ObjValSingle.FParameterName = "EthernetGateway";
            ObjValSingle.FUpdateVal = txtEthGateway.Text.Trim();
            return ValidateRecords(ObjValSingle);
        }

        private int ValidateSNTPAddress()
        {
            ValidateSingleParameter ObjValSingle = new ValidateSingleParameter();
            ObjValSingle.FOptionId = (int)IEC61850ConfigurationOptions.SNTPAddress;
            ObjValSingle.FParameterName = "SNTPAddress";
            ObjValSingle.FUpdateVal = txtSNTPAddress.Text.Trim();
            return ValidateRecords(ObjValSingle);
        }

        private int ValidatePackageName()
        {
            ValidateSingleParameter ObjValSingle = new ValidateSingleParameter();
            ObjValSingle.FOptionId = (int)IEC61850ConfigurationOptions.PackageName;
            ObjValSingle.FParameterName = "PackageName";
            ObjValSingle.FUpdateVal = txtPackageName.Text.Trim();
            return ValidateRecords(ObjValSingle);
        }

        private int ValidateIEDIPAddress()
        {
            ValidateSingleParameter ObjValSingle = new ValidateSingleParameter();
            // The IED address is validated with the Ethernet IP address option ID, so it follows
            // the same rule, but under its own parameter name.
            ObjValSingle.FOptionId = (int)IEC61850ConfigurationOptions.EthernetIPAddress; ;
            ObjValSingle.FParameterName = "IEDIPAddress";
            ObjValSingle.FUpdateVal = txtBxIEDIPAddress.Text.Trim();
            return ValidateRecords(ObjValSingle);
        }

        /// <summary>
        /// Writes the trimmed address into the configuration only when it is valid, so an entry
        /// that fails validation leaves the last valid value stored.
        /// </summary>
        private void txtEthIPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValidateEthernetIPAddress() == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FEthernetIPAddress = txtEthIPAddress.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtEthIPAddress_TextChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Cancelling keeps focus in the box until its text passes validation; the same pattern is
        /// repeated for each address box below.
        /// </summary>
        private void txtEthIPAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (ValidateEthernetIPAddress() != 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtEthIPAddress_Validating :" + ex.Message);
            }
        }

        /// <summary>
        /// The IED address is stored in FIEDIPAddress, which is separate from the Ethernet address
        /// even when both start with the same text.
        /// </summary>
        private void txtBxIEDIPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValidateIEDIPAddress() == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FIEDIPAddress = txtBxIEDIPAddress.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtBxIEDIPAddress_TextChanged :" + ex.Message);
            }
        }

        private void txtBxIEDIPAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (ValidateIEDIPAddress() != 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtBxIEDIPAddress_Validating :" + ex.Message);
            }
        }

        /// <summary>
        /// Subnet mask follows the same pattern: it is stored only when valid.
        /// </summary>
        private void txtEthSubnetMask_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValidateEthernetSubnetMask() == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FEthernetSubnetMask = txtEthSubnetMask.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtEthSubnetMask_TextChanged :" + ex.Message);
            }
        }

        private void txtEthSubnetMask_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (ValidateEthernetSubnetMask() != 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtEthSubnetMask_Validating :" + ex.Message);
            }
        }

        /// <summary>
        /// Gateway follows the same pattern: it is stored only when valid.
        /// </summary>
        private void txtEthGateway_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValidateEthernetGateway() == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FEthernetGateway = txtEthGateway.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtEthGateway_TextChanged :" + ex.Message);
            }
        }

        private void txtEthGateway_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (ValidateEthernetGateway() != 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtEthGateway_Validating :" + ex.Message);
            }
        }

        /// <summary>
        /// The SNTP server address follows the same pattern: it is stored only when valid.
        /// </summary>
        private void txtSNTPAddress_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValidateSNTPAddress() == 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FSNTPIPAddress = txtSNTPAddress.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtSNTPAddress_TextChanged :" + ex.Message);
            }
        }

        private void txtSNTPAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (ValidateSNTPAddress() != 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "txtSNTPAddress_Validating :" + ex.Message);
            }
        }

        /// <summary>
        /// Method to Update Meter Status Detail, Progress Information and Context Help
        /// </summary>
        private void IEC61850ConfigurationFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Work is done only when the frame becomes visible; hiding it changes nothing.
            if (this.Visible == true)
            {
                BaseListboxFrame.HelpContextID = ((int)ContextHelpID.IEC61850_Configuration).ToString();
                // Passing -1 resets the progress plug-in whenever the frame is shown again.
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != 4)
                {
                    // For meter types other than 4, the whole frame is disabled and the note is
                    // shown when the read-configuration flag is set and FCommModuleChnC is not 3;
                    // otherwise the frame is enabled and the note is hidden.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FIsReadConfiguration && _panelMeter.FObjController.FObjConfigurationData.FObjGCommsData.FCommModuleChnC != 3)
                    {
                        this.Enabled = false;
                        lblNote1.Visible = true;
                    }
                    else
                    {
                        this.Enabled = true;
                        lblNote1.Visible = false;
                    }
                }
                // Each time the frame is shown, the IED address box is overwritten with the
                // communication-settings IP, replacing whatever SetUpValues put there.
                txtBxIEDIPAddress.Text = _panelMeter.FObjController.FObjConfigurationData.FObjComSettings.FIPAddress.ToString();

            }
        }

        #region [PlugIn Functions]
        /// <summary>
        /// HelpIconClickPlugIn event
        /// When this event is raised, Help file specified for this context page will be opened.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help for the context ID that VisibleChanged set when the frame was shown.
            this.ShowHelpUsingContextIDPlugIn();
        }
        #endregion [PlugIn Functions]
        #endregion
    }
}
