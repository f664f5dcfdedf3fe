using System.ComponentModel;
using System.Windows.Forms;
using System;
using Evnevio.Components.Common;

using BrightIdeasSoftware;

using IxraRen.Frames.Config;
using System.Drawing;

namespace IxraRen.Frames.Config
{
    public partial class IEC61850ConfigurationFrame
    {

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IEC61850ConfigurationFrame));
            this.grpBxNetworkConfiguration = new System.Windows.Forms.GroupBox();
            this.tblPnlModuleCnfg = new System.Windows.Forms.TableLayoutPanel();
            this.cmbUTCOffset = new System.Windows.Forms.ComboBox();
            this.lblUTCOffset = new System.Windows.Forms.Label();
            this.lblEthGateway = new System.Windows.Forms.Label();
            this.txtEthGateway = new System.Windows.Forms.TextBox();
            this.txtEthSubnetMask = new System.Windows.Forms.TextBox();
            this.lblSubnetMask = new System.Windows.Forms.Label();
            this.txtEthIPAddress = new System.Windows.Forms.TextBox();
            this.lblEthIPAddress = new System.Windows.Forms.Label();
            this.grpBxFirmwareChange = new System.Windows.Forms.GroupBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.pnlFirmwareAction = new System.Windows.Forms.Panel();
            this.rdbFirmwareFile = new System.Windows.Forms.RadioButton();
            this.rdbSCLFile = new System.Windows.Forms.RadioButton();
            this.btnRepository = new System.Windows.Forms.Button();
            this.lblRepositoryPath = new System.Windows.Forms.Label();
            this.txtPackageName = new System.Windows.Forms.TextBox();
            this.btnUploadFirmwareFile = new System.Windows.Forms.Button();
            this.toolTipConfigName = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.grpBxOptions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.rdbGenerateCIDFile = new System.Windows.Forms.RadioButton();
            this.rdbUploadFirmware = new System.Windows.Forms.RadioButton();
            this.rdbNetworkConfiguration = new System.Windows.Forms.RadioButton();
            this.grpBxOptionDetail = new System.Windows.Forms.GroupBox();
            this.tbc61850Configuration = new System.Windows.Forms.TabControl();
            this.tcNetworkConfiguration = new System.Windows.Forms.TabPage();
            this.lblNote1 = new System.Windows.Forms.Label();
            this.grpBxTimeSync = new System.Windows.Forms.GroupBox();
            this.CmbxTimeSyncHour = new System.Windows.Forms.ComboBox();
            this.rdbTimeSyncNo = new System.Windows.Forms.RadioButton();
            this.rdbTimeSynYes = new System.Windows.Forms.RadioButton();
            this.lblTimeSynRequired = new System.Windows.Forms.Label();
            this.lblSyncInterval = new System.Windows.Forms.Label();
            this.txtSNTPAddress = new System.Windows.Forms.TextBox();
            this.lblSNTPIPAddress = new System.Windows.Forms.Label();
            this.tcFirmwareUpdate = new System.Windows.Forms.TabPage();
            this.grpBxUploadFirmware = new System.Windows.Forms.GroupBox();
            this.btnReadProQfile = new System.Windows.Forms.Button();
            this.grpBxIEDPAddress = new System.Windows.Forms.GroupBox();
            this.lblEnterIpAddress = new System.Windows.Forms.Label();
            this.txtBxIEDIPAddress = new System.Windows.Forms.TextBox();
            this.tcUpdateCIDFile = new System.Windows.Forms.TabPage();
            this.grpBxSaveFile = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblEditionName = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnExportCIDFile = new System.Windows.Forms.Button();
            this.btnSaveCIDFile = new System.Windows.Forms.Button();
            this.btnOpenCIDFile = new System.Windows.Forms.Button();
            this.lblCIDFileName = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grpBxIEDTreeView = new System.Windows.Forms.GroupBox();
            this.tvIEDView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.grpBxIEDDetailView = new System.Windows.Forms.GroupBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.btnDeleteUReport = new System.Windows.Forms.Button();
            this.btnEditUReport = new System.Windows.Forms.Button();
            this.btnAddUReport = new System.Windows.Forms.Button();
            this.btnDeleteDataSet = new System.Windows.Forms.Button();
            this.btnEditDataSet = new System.Windows.Forms.Button();
            this.btnAddDataSet = new System.Windows.Forms.Button();
            this.btnEditIEDDetail = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.olvIEDDetailView = new BrightIdeasSoftware.ObjectListView();
            this.olvPropertyName = new BrightIdeasSoftware.OLVColumn();
            this.olvValue = new BrightIdeasSoftware.OLVColumn();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMainIEC61850Configuration = new System.Windows.Forms.Panel();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpBxNetworkConfiguration.SuspendLayout();
            this.tblPnlModuleCnfg.SuspendLayout();
            this.grpBxFirmwareChange.SuspendLayout();
            this.pnlFirmwareAction.SuspendLayout();
            this.grpBxOptions.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpBxOptionDetail.SuspendLayout();
            this.tbc61850Configuration.SuspendLayout();
            this.tcNetworkConfiguration.SuspendLayout();
            this.grpBxTimeSync.SuspendLayout();
            this.tcFirmwareUpdate.SuspendLayout();
            this.grpBxUploadFirmware.SuspendLayout();
            this.grpBxIEDPAddress.SuspendLayout();
            this.tcUpdateCIDFile.SuspendLayout();
            this.grpBxSaveFile.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.grpBxIEDTreeView.SuspendLayout();
            this.grpBxIEDDetailView.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvIEDDetailView)).BeginInit();
            this.pnlStatusMsg.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlMainIEC61850Configuration.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            // 
            // grpBxNetworkConfiguration
            // 
            this.grpBxNetworkConfiguration.Controls.Add(this.tblPnlModuleCnfg);
            resources.ApplyResources(this.grpBxNetworkConfiguration, "grpBxNetworkConfiguration");
            this.grpBxNetworkConfiguration.Name = "grpBxNetworkConfiguration";
            this.grpBxNetworkConfiguration.TabStop = false;
            // 
            // tblPnlModuleCnfg
            // 
            resources.ApplyResources(this.tblPnlModuleCnfg, "tblPnlModuleCnfg");
            this.tblPnlModuleCnfg.Controls.Add(this.cmbUTCOffset, 2, 6);
            this.tblPnlModuleCnfg.Controls.Add(this.lblUTCOffset, 0, 6);
            this.tblPnlModuleCnfg.Controls.Add(this.lblEthGateway, 0, 4);
            this.tblPnlModuleCnfg.Controls.Add(this.txtEthGateway, 2, 4);
            this.tblPnlModuleCnfg.Controls.Add(this.txtEthSubnetMask, 2, 2);
            this.tblPnlModuleCnfg.Controls.Add(this.lblSubnetMask, 0, 2);
            this.tblPnlModuleCnfg.Controls.Add(this.txtEthIPAddress, 2, 0);
            this.tblPnlModuleCnfg.Controls.Add(this.lblEthIPAddress, 0, 0);
            this.tblPnlModuleCnfg.Name = "tblPnlModuleCnfg";
            // 
            // cmbUTCOffset
            // 
            resources.ApplyResources(this.cmbUTCOffset, "cmbUTCOffset");
            this.cmbUTCOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUTCOffset.FormattingEnabled = true;
            this.cmbUTCOffset.Name = "cmbUTCOffset";
            this.cmbUTCOffset.SelectionChangeCommitted += new System.EventHandler(this.cmbUTCOffset_SelectionChangeCommitted);
            // 
            // lblUTCOffset
            // 
            resources.ApplyResources(this.lblUTCOffset, "lblUTCOffset");
            this.lblUTCOffset.Name = "lblUTCOffset";
            // 
            // lblEthGateway
            // 
            resources.ApplyResources(this.lblEthGateway, "lblEthGateway");
            this.lblEthGateway.Name = "lblEthGateway";
            // 
            // txtEthGateway
            // 
            resources.ApplyResources(this.txtEthGateway, "txtEthGateway");
            this.txtEthGateway.Name = "txtEthGateway";
            this.txtEthGateway.TextChanged += new System.EventHandler(this.txtEthGateway_TextChanged);
            this.txtEthGateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPValidate_KeyPress);
            this.txtEthGateway.Validating += new System.ComponentModel.CancelEventHandler(this.txtEthGateway_Validating);
            // 
            // txtEthSubnetMask
            // 
            resources.ApplyResources(this.txtEthSubnetMask, "txtEthSubnetMask");
            this.txtEthSubnetMask.Name = "txtEthSubnetMask";
            this.txtEthSubnetMask.TextChanged += new System.EventHandler(this.txtEthSubnetMask_TextChanged);
            this.txtEthSubnetMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPValidate_KeyPress);
            this.txtEthSubnetMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtEthSubnetMask_Validating);
            // 
            // lblSubnetMask
            // 
            resources.ApplyResources(this.lblSubnetMask, "lblSubnetMask");
            this.lblSubnetMask.Name = "lblSubnetMask";
            // 
            // txtEthIPAddress
            // 
            resources.ApplyResources(this.txtEthIPAddress, "txtEthIPAddress");
            this.txtEthIPAddress.Name = "txtEthIPAddress";
            this.txtEthIPAddress.TextChanged += new System.EventHandler(this.txtEthIPAddress_TextChanged);
            this.txtEthIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPValidate_KeyPress);
            this.txtEthIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtEthIPAddress_Validating);
            // 
            // lblEthIPAddress
            // 
            resources.ApplyResources(this.lblEthIPAddress, "lblEthIPAddress");
            this.lblEthIPAddress.Name = "lblEthIPAddress";
            // 
            // grpBxFirmwareChange
            // 
            this.grpBxFirmwareChange.Controls.Add(this.lblFileType);
            this.grpBxFirmwareChange.Controls.Add(this.pnlFirmwareAction);
            this.grpBxFirmwareChange.Controls.Add(this.btnRepository);
            this.grpBxFirmwareChange.Controls.Add(this.lblRepositoryPath);
            this.grpBxFirmwareChange.Controls.Add(this.txtPackageName);
            resources.ApplyResources(this.grpBxFirmwareChange, "grpBxFirmwareChange");
            this.grpBxFirmwareChange.Name = "grpBxFirmwareChange";
            this.grpBxFirmwareChange.TabStop = false;
            // 
            // lblFileType
            // 
            resources.ApplyResources(this.lblFileType, "lblFileType");
            this.lblFileType.Name = "lblFileType";
            // 
            // pnlFirmwareAction
            // 
            this.pnlFirmwareAction.Controls.Add(this.rdbFirmwareFile);
            this.pnlFirmwareAction.Controls.Add(this.rdbSCLFile);
            resources.ApplyResources(this.pnlFirmwareAction, "pnlFirmwareAction");
            this.pnlFirmwareAction.Name = "pnlFirmwareAction";
            // 
            // rdbFirmwareFile
            // 
            resources.ApplyResources(this.rdbFirmwareFile, "rdbFirmwareFile");
            this.rdbFirmwareFile.Name = "rdbFirmwareFile";
            this.rdbFirmwareFile.UseVisualStyleBackColor = true;
            this.rdbFirmwareFile.CheckedChanged += new System.EventHandler(this.rdbSCLFile_CheckedChanged);
            // 
            // rdbSCLFile
            // 
            resources.ApplyResources(this.rdbSCLFile, "rdbSCLFile");
            this.rdbSCLFile.Checked = true;
            this.rdbSCLFile.Name = "rdbSCLFile";
            this.rdbSCLFile.TabStop = true;
            this.rdbSCLFile.UseVisualStyleBackColor = true;
            this.rdbSCLFile.CheckedChanged += new System.EventHandler(this.rdbSCLFile_CheckedChanged);
            // 
            // btnRepository
            // 
            resources.ApplyResources(this.btnRepository, "btnRepository");
            this.btnRepository.Name = "btnRepository";
            this.btnRepository.UseVisualStyleBackColor = true;
            this.btnRepository.Click += new System.EventHandler(this.btnRepository_Click);
            // 
            // lblRepositoryPath
            // 
            resources.ApplyResources(this.lblRepositoryPath, "lblRepositoryPath");
            this.lblRepositoryPath.Name = "lblRepositoryPath";
            // 
            // txtPackageName
            // 
            resources.ApplyResources(this.txtPackageName, "txtPackageName");
            this.txtPackageName.Name = "txtPackageName";
            // 
            // btnUploadFirmwareFile
            // 
            resources.ApplyResources(this.btnUploadFirmwareFile, "btnUploadFirmwareFile");
            this.btnUploadFirmwareFile.Name = "btnUploadFirmwareFile";
            this.btnUploadFirmwareFile.UseVisualStyleBackColor = true;
            this.btnUploadFirmwareFile.Click += new System.EventHandler(this.btnUploadFirmwareFile_Click);
            // 
            // toolTipConfigName
            // 
            this.toolTipConfigName.IsBalloon = true;
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipConfigName.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // grpBxOptions
            // 
            this.grpBxOptions.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.grpBxOptions, "grpBxOptions");
            this.grpBxOptions.Name = "grpBxOptions";
            this.grpBxOptions.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.rdbGenerateCIDFile, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.rdbUploadFirmware, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.rdbNetworkConfiguration, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // rdbGenerateCIDFile
            // 
            resources.ApplyResources(this.rdbGenerateCIDFile, "rdbGenerateCIDFile");
            this.rdbGenerateCIDFile.Name = "rdbGenerateCIDFile";
            this.rdbGenerateCIDFile.UseVisualStyleBackColor = true;
            this.rdbGenerateCIDFile.CheckedChanged += new System.EventHandler(this.rdbGenerateCIDFile_CheckedChanged);
            // 
            // rdbUploadFirmware
            // 
            resources.ApplyResources(this.rdbUploadFirmware, "rdbUploadFirmware");
            this.rdbUploadFirmware.Name = "rdbUploadFirmware";
            this.rdbUploadFirmware.UseVisualStyleBackColor = true;
            this.rdbUploadFirmware.CheckedChanged += new System.EventHandler(this.rdbUploadFirmware_CheckedChanged);
            // 
            // rdbNetworkConfiguration
            // 
            resources.ApplyResources(this.rdbNetworkConfiguration, "rdbNetworkConfiguration");
            this.rdbNetworkConfiguration.Name = "rdbNetworkConfiguration";
            this.rdbNetworkConfiguration.UseVisualStyleBackColor = true;
            this.rdbNetworkConfiguration.CheckedChanged += new System.EventHandler(this.rdbNetworkConfiguration_CheckedChanged);
            // 
            // grpBxOptionDetail
            // 
            this.grpBxOptionDetail.Controls.Add(this.tbc61850Configuration);
            resources.ApplyResources(this.grpBxOptionDetail, "grpBxOptionDetail");
            this.grpBxOptionDetail.Name = "grpBxOptionDetail";
            this.grpBxOptionDetail.TabStop = false;
            // 
            // tbc61850Configuration
            // 
            this.tbc61850Configuration.Controls.Add(this.tcNetworkConfiguration);
            this.tbc61850Configuration.Controls.Add(this.tcFirmwareUpdate);
            this.tbc61850Configuration.Controls.Add(this.tcUpdateCIDFile);
            resources.ApplyResources(this.tbc61850Configuration, "tbc61850Configuration");
            this.tbc61850Configuration.Name = "tbc61850Configuration";
            this.tbc61850Configuration.SelectedIndex = 0;
            // 
            // tcNetworkConfiguration
            // 
            this.tcNetworkConfiguration.Controls.Add(this.lblNote1);
            this.tcNetworkConfiguration.Controls.Add(this.grpBxTimeSync);
            this.tcNetworkConfiguration.Controls.Add(this.grpBxNetworkConfiguration);
            resources.ApplyResources(this.tcNetworkConfiguration, "tcNetworkConfiguration");
            this.tcNetworkConfiguration.Name = "tcNetworkConfiguration";
            this.tcNetworkConfiguration.UseVisualStyleBackColor = true;
            // 
            // lblNote1
            // 
            resources.ApplyResources(this.lblNote1, "lblNote1");
            this.lblNote1.Name = "lblNote1";
            // 
            // grpBxTimeSync
            // 
            this.grpBxTimeSync.Controls.Add(this.CmbxTimeSyncHour);
            this.grpBxTimeSync.Controls.Add(this.rdbTimeSyncNo);
            this.grpBxTimeSync.Controls.Add(this.rdbTimeSynYes);
            this.grpBxTimeSync.Controls.Add(this.lblTimeSynRequired);
            this.grpBxTimeSync.Controls.Add(this.lblSyncInterval);
            this.grpBxTimeSync.Controls.Add(this.txtSNTPAddress);
            this.grpBxTimeSync.Controls.Add(this.lblSNTPIPAddress);
            resources.ApplyResources(this.grpBxTimeSync, "grpBxTimeSync");
            this.grpBxTimeSync.Name = "grpBxTimeSync";
            this.grpBxTimeSync.TabStop = false;
            // 
            // CmbxTimeSyncHour
            // 
            this.CmbxTimeSyncHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxTimeSyncHour.FormattingEnabled = true;
            this.CmbxTimeSyncHour.Items.AddRange(new object[] {
            resources.GetString("CmbxTimeSyncHour.Items"),
            resources.GetString("CmbxTimeSyncHour.Items1"),
            resources.GetString("CmbxTimeSyncHour.Items2"),
            resources.GetString("CmbxTimeSyncHour.Items3"),
            resources.GetString("CmbxTimeSyncHour.Items4"),
            resources.GetString("CmbxTimeSyncHour.Items5"),
            resources.GetString("CmbxTimeSyncHour.Items6"),
            resources.GetString("CmbxTimeSyncHour.Items7"),
            resources.GetString("CmbxTimeSyncHour.Items8"),
            resources.GetString("CmbxTimeSyncHour.Items9"),
            resources.GetString("CmbxTimeSyncHour.Items10"),
            resources.GetString("CmbxTimeSyncHour.Items11"),
            resources.GetString("CmbxTimeSyncHour.Items12"),
            resources.GetString("CmbxTimeSyncHour.Items13"),
            resources.GetString("CmbxTimeSyncHour.Items14"),
            resources.GetString("CmbxTimeSyncHour.Items15"),
            resources.GetString("CmbxTimeSyncHour.Items16"),
            resources.GetString("CmbxTimeSyncHour.Items17"),
            resources.GetString("CmbxTimeSyncHour.Items18"),
            resources.GetString("CmbxTimeSyncHour.Items19"),
            resources.GetString("CmbxTimeSyncHour.Items20"),
            resources.GetString("CmbxTimeSyncHour.Items21"),
            resources.GetString("CmbxTimeSyncHour.Items22"),
            resources.GetString("CmbxTimeSyncHour.Items23")});
            resources.ApplyResources(this.CmbxTimeSyncHour, "CmbxTimeSyncHour");
            this.CmbxTimeSyncHour.Name = "CmbxTimeSyncHour";
            this.CmbxTimeSyncHour.SelectedIndexChanged += new System.EventHandler(this.CmbxTimeSyncHour_SelectedIndexChanged);
            this.CmbxTimeSyncHour.SelectionChangeCommitted += new System.EventHandler(this.CmbxTimeSyncHour_SelectionChangeCommitted);
            // 
            // rdbTimeSyncNo
            // 
            resources.ApplyResources(this.rdbTimeSyncNo, "rdbTimeSyncNo");
            this.rdbTimeSyncNo.Name = "rdbTimeSyncNo";
            this.rdbTimeSyncNo.UseVisualStyleBackColor = true;
            this.rdbTimeSyncNo.CheckedChanged += new System.EventHandler(this.rdbTimeSynYes_CheckedChanged);
            // 
            // rdbTimeSynYes
            // 
            resources.ApplyResources(this.rdbTimeSynYes, "rdbTimeSynYes");
            this.rdbTimeSynYes.Name = "rdbTimeSynYes";
            this.rdbTimeSynYes.UseVisualStyleBackColor = true;
            this.rdbTimeSynYes.CheckedChanged += new System.EventHandler(this.rdbTimeSynYes_CheckedChanged);
            // 
            // lblTimeSynRequired
            // 
            resources.ApplyResources(this.lblTimeSynRequired, "lblTimeSynRequired");
            this.lblTimeSynRequired.Name = "lblTimeSynRequired";
            // 
            // lblSyncInterval
            // 
            resources.ApplyResources(this.lblSyncInterval, "lblSyncInterval");
            this.lblSyncInterval.Name = "lblSyncInterval";
            // 
            // txtSNTPAddress
            // 
            resources.ApplyResources(this.txtSNTPAddress, "txtSNTPAddress");
            this.txtSNTPAddress.Name = "txtSNTPAddress";
            this.txtSNTPAddress.TextChanged += new System.EventHandler(this.txtSNTPAddress_TextChanged);
            this.txtSNTPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPValidate_KeyPress);
            this.txtSNTPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtSNTPAddress_Validating);
            // 
            // lblSNTPIPAddress
            // 
            resources.ApplyResources(this.lblSNTPIPAddress, "lblSNTPIPAddress");
            this.lblSNTPIPAddress.Name = "lblSNTPIPAddress";
            // 
            // tcFirmwareUpdate
            // 
            this.tcFirmwareUpdate.Controls.Add(this.grpBxUploadFirmware);
            this.tcFirmwareUpdate.Controls.Add(this.grpBxIEDPAddress);
            this.tcFirmwareUpdate.Controls.Add(this.grpBxFirmwareChange);
            resources.ApplyResources(this.tcFirmwareUpdate, "tcFirmwareUpdate");
            this.tcFirmwareUpdate.Name = "tcFirmwareUpdate";
            this.tcFirmwareUpdate.UseVisualStyleBackColor = true;
            // 
            // grpBxUploadFirmware
            // 
            this.grpBxUploadFirmware.Controls.Add(this.btnReadProQfile);
            this.grpBxUploadFirmware.Controls.Add(this.btnUploadFirmwareFile);
            resources.ApplyResources(this.grpBxUploadFirmware, "grpBxUploadFirmware");
            this.grpBxUploadFirmware.Name = "grpBxUploadFirmware";
            this.grpBxUploadFirmware.TabStop = false;
            // 
            // btnReadProQfile
            // 
            resources.ApplyResources(this.btnReadProQfile, "btnReadProQfile");
            this.btnReadProQfile.Name = "btnReadProQfile";
            this.btnReadProQfile.UseVisualStyleBackColor = true;
            this.btnReadProQfile.Click += new System.EventHandler(this.btnReadProQfile_Click);
            // 
            // grpBxIEDPAddress
            // 
            this.grpBxIEDPAddress.Controls.Add(this.lblEnterIpAddress);
            this.grpBxIEDPAddress.Controls.Add(this.txtBxIEDIPAddress);
            resources.ApplyResources(this.grpBxIEDPAddress, "grpBxIEDPAddress");
            this.grpBxIEDPAddress.Name = "grpBxIEDPAddress";
            this.grpBxIEDPAddress.TabStop = false;
            // 
            // lblEnterIpAddress
            // 
            resources.ApplyResources(this.lblEnterIpAddress, "lblEnterIpAddress");
            this.lblEnterIpAddress.Name = "lblEnterIpAddress";
            // 
            // txtBxIEDIPAddress
            // 
            resources.ApplyResources(this.txtBxIEDIPAddress, "txtBxIEDIPAddress");
            this.txtBxIEDIPAddress.Name = "txtBxIEDIPAddress";
            this.txtBxIEDIPAddress.TextChanged += new System.EventHandler(this.txtBxIEDIPAddress_TextChanged);
            this.txtBxIEDIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPValidate_KeyPress);
            this.txtBxIEDIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxIEDIPAddress_Validating);
            // 
            // tcUpdateCIDFile
            // 
            this.tcUpdateCIDFile.Controls.Add(this.grpBxSaveFile);
            this.tcUpdateCIDFile.Controls.Add(this.panel2);
            resources.ApplyResources(this.tcUpdateCIDFile, "tcUpdateCIDFile");
            this.tcUpdateCIDFile.Name = "tcUpdateCIDFile";
            this.tcUpdateCIDFile.UseVisualStyleBackColor = true;
            // 
            // grpBxSaveFile
            // 
            this.grpBxSaveFile.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.grpBxSaveFile, "grpBxSaveFile");
            this.grpBxSaveFile.Name = "grpBxSaveFile";
            this.grpBxSaveFile.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.lblEditionName, 7, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnExit, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnExportCIDFile, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnSaveCIDFile, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnOpenCIDFile, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblCIDFileName, 4, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblEditionName
            // 
            resources.ApplyResources(this.lblEditionName, "lblEditionName");
            this.lblEditionName.Name = "lblEditionName";
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnExportCIDFile
            // 
            resources.ApplyResources(this.btnExportCIDFile, "btnExportCIDFile");
            this.btnExportCIDFile.Name = "btnExportCIDFile";
            this.btnExportCIDFile.Tag = "1";
            this.btnExportCIDFile.UseVisualStyleBackColor = true;
            this.btnExportCIDFile.Click += new System.EventHandler(this.btnSaveCIDFile_Click);
            // 
            // btnSaveCIDFile
            // 
            resources.ApplyResources(this.btnSaveCIDFile, "btnSaveCIDFile");
            this.btnSaveCIDFile.Name = "btnSaveCIDFile";
            this.btnSaveCIDFile.Tag = "0";
            this.btnSaveCIDFile.UseVisualStyleBackColor = true;
            this.btnSaveCIDFile.Click += new System.EventHandler(this.btnSaveCIDFile_Click);
            // 
            // btnOpenCIDFile
            // 
            resources.ApplyResources(this.btnOpenCIDFile, "btnOpenCIDFile");
            this.btnOpenCIDFile.Name = "btnOpenCIDFile";
            this.btnOpenCIDFile.UseVisualStyleBackColor = true;
            this.btnOpenCIDFile.Click += new System.EventHandler(this.btnOpenCIDFile_Click);
            // 
            // lblCIDFileName
            // 
            resources.ApplyResources(this.lblCIDFileName, "lblCIDFileName");
            this.lblCIDFileName.Name = "lblCIDFileName";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.grpBxIEDTreeView, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grpBxIEDDetailView, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // grpBxIEDTreeView
            // 
            this.grpBxIEDTreeView.Controls.Add(this.tvIEDView);
            resources.ApplyResources(this.grpBxIEDTreeView, "grpBxIEDTreeView");
            this.grpBxIEDTreeView.Name = "grpBxIEDTreeView";
            this.grpBxIEDTreeView.TabStop = false;
            // 
            // tvIEDView
            // 
            resources.ApplyResources(this.tvIEDView, "tvIEDView");
            this.tvIEDView.ImageList = this.imageList1;
            this.tvIEDView.Name = "tvIEDView";
            this.tvIEDView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvIEDView_AfterSelect);
            this.tvIEDView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvIEDView_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "computer.png");
            this.imageList1.Images.SetKeyName(1, "LD.png");
            this.imageList1.Images.SetKeyName(2, "LN.ico");
            this.imageList1.Images.SetKeyName(3, "DS.ico");
            this.imageList1.Images.SetKeyName(4, "FCDA.ico");
            this.imageList1.Images.SetKeyName(5, "RP.ico");
            this.imageList1.Images.SetKeyName(6, "DO.ico");
            this.imageList1.Images.SetKeyName(7, "DA.ico");
            // 
            // grpBxIEDDetailView
            // 
            this.grpBxIEDDetailView.Controls.Add(this.panel10);
            this.grpBxIEDDetailView.Controls.Add(this.panel1);
            resources.ApplyResources(this.grpBxIEDDetailView, "grpBxIEDDetailView");
            this.grpBxIEDDetailView.Name = "grpBxIEDDetailView";
            this.grpBxIEDDetailView.TabStop = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.btnDeleteUReport);
            this.panel10.Controls.Add(this.btnEditUReport);
            this.panel10.Controls.Add(this.btnAddUReport);
            this.panel10.Controls.Add(this.btnDeleteDataSet);
            this.panel10.Controls.Add(this.btnEditDataSet);
            this.panel10.Controls.Add(this.btnAddDataSet);
            this.panel10.Controls.Add(this.btnEditIEDDetail);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panel10.Name = "panel10";
            // 
            // btnDeleteUReport
            // 
            resources.ApplyResources(this.btnDeleteUReport, "btnDeleteUReport");
            this.btnDeleteUReport.Name = "btnDeleteUReport";
            this.btnDeleteUReport.UseVisualStyleBackColor = true;
            this.btnDeleteUReport.Click += new System.EventHandler(this.OnDeleteUReport);
            // 
            // btnEditUReport
            // 
            resources.ApplyResources(this.btnEditUReport, "btnEditUReport");
            this.btnEditUReport.Name = "btnEditUReport";
            this.btnEditUReport.UseVisualStyleBackColor = true;
            this.btnEditUReport.Click += new System.EventHandler(this.OnEditUReport);
            // 
            // btnAddUReport
            // 
            resources.ApplyResources(this.btnAddUReport, "btnAddUReport");
            this.btnAddUReport.Name = "btnAddUReport";
            this.btnAddUReport.UseVisualStyleBackColor = true;
            this.btnAddUReport.Click += new System.EventHandler(this.OnAddUReport);
            // 
            // btnDeleteDataSet
            // 
            resources.ApplyResources(this.btnDeleteDataSet, "btnDeleteDataSet");
            this.btnDeleteDataSet.Name = "btnDeleteDataSet";
            this.btnDeleteDataSet.UseVisualStyleBackColor = true;
            this.btnDeleteDataSet.Click += new System.EventHandler(this.OnDeleteDataSet);
            // 
            // btnEditDataSet
            // 
            resources.ApplyResources(this.btnEditDataSet, "btnEditDataSet");
            this.btnEditDataSet.Name = "btnEditDataSet";
            this.btnEditDataSet.UseVisualStyleBackColor = true;
            this.btnEditDataSet.Click += new System.EventHandler(this.OnEditDataSet);
            // 
            // btnAddDataSet
            // 
            resources.ApplyResources(this.btnAddDataSet, "btnAddDataSet");
            this.btnAddDataSet.Name = "btnAddDataSet";
            this.btnAddDataSet.UseVisualStyleBackColor = true;
            this.btnAddDataSet.Click += new System.EventHandler(this.OnAddDataSet);
            // 
            // btnEditIEDDetail
            // 
            resources.ApplyResources(this.btnEditIEDDetail, "btnEditIEDDetail");
            this.btnEditIEDDetail.Name = "btnEditIEDDetail";
            this.btnEditIEDDetail.UseVisualStyleBackColor = true;
            this.btnEditIEDDetail.Click += new System.EventHandler(this.OnEditIEDDetails);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.olvIEDDetailView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // olvIEDDetailView
            // 
            this.olvIEDDetailView.AllColumns.Add(this.olvPropertyName);
            this.olvIEDDetailView.AllColumns.Add(this.olvValue);
            this.olvIEDDetailView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvPropertyName,
            this.olvValue});
            resources.ApplyResources(this.olvIEDDetailView, "olvIEDDetailView");
            this.olvIEDDetailView.FullRowSelect = true;
            this.olvIEDDetailView.GridLines = true;
            this.olvIEDDetailView.MultiSelect = false;
            this.olvIEDDetailView.Name = "olvIEDDetailView";
            this.olvIEDDetailView.ShowGroups = false;
            this.olvIEDDetailView.UseCompatibleStateImageBehavior = false;
            this.olvIEDDetailView.View = System.Windows.Forms.View.Details;
            this.olvIEDDetailView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.olvIEDDetailView_CellEditFinishing);
            this.olvIEDDetailView.CellOver += new System.EventHandler<BrightIdeasSoftware.CellOverEventArgs>(this.olvIEDDetailView_CellOver);
            this.olvIEDDetailView.SelectedIndexChanged += new System.EventHandler(this.olvIEDDetailView_SelectedIndexChanged);
            // 
            // olvPropertyName
            // 
            this.olvPropertyName.AspectName = "PropertyName";
            this.olvPropertyName.IsEditable = false;
            resources.ApplyResources(this.olvPropertyName, "olvPropertyName");
            // 
            // olvValue
            // 
            this.olvValue.AspectName = "Value";
            resources.ApplyResources(this.olvValue, "olvValue");
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.Transparent;
            this.FdgLblErrorMsg.ChangeRate = -5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.Green;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlMainIEC61850Configuration, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlMainIEC61850Configuration
            // 
            this.pnlMainIEC61850Configuration.Controls.Add(this.grpBxOptionDetail);
            this.pnlMainIEC61850Configuration.Controls.Add(this.grpBxOptions);
            this.pnlMainIEC61850Configuration.Controls.Add(this.pnlStatusMsg);
            resources.ApplyResources(this.pnlMainIEC61850Configuration, "pnlMainIEC61850Configuration");
            this.pnlMainIEC61850Configuration.Name = "pnlMainIEC61850Configuration";
            // 
            // IEC61850ConfigurationFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Name = "IEC61850ConfigurationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.IEC61850ConfigurationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.IEC61850ConfigurationFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpBxNetworkConfiguration.ResumeLayout(false);
            this.tblPnlModuleCnfg.ResumeLayout(false);
            this.tblPnlModuleCnfg.PerformLayout();
            this.grpBxFirmwareChange.ResumeLayout(false);
            this.grpBxFirmwareChange.PerformLayout();
            this.pnlFirmwareAction.ResumeLayout(false);
            this.pnlFirmwareAction.PerformLayout();
            this.grpBxOptions.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.grpBxOptionDetail.ResumeLayout(false);
            this.tbc61850Configuration.ResumeLayout(false);
            this.tcNetworkConfiguration.ResumeLayout(false);
            this.tcNetworkConfiguration.PerformLayout();
            this.grpBxTimeSync.ResumeLayout(false);
            this.grpBxTimeSync.PerformLayout();
            this.tcFirmwareUpdate.ResumeLayout(false);
            this.grpBxUploadFirmware.ResumeLayout(false);
            this.grpBxIEDPAddress.ResumeLayout(false);
            this.grpBxIEDPAddress.PerformLayout();
            this.tcUpdateCIDFile.ResumeLayout(false);
            this.grpBxSaveFile.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.grpBxIEDTreeView.ResumeLayout(false);
            this.grpBxIEDDetailView.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.olvIEDDetailView)).EndInit();
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlMainIEC61850Configuration.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
