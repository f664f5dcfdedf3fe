namespace IxraRen.Frames.Config {
    partial class GeneralCommsFrame {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralCommsFrame));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.pnlGCommsErrorMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.grpBxGeneralComms = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlTCPPort2 = new System.Windows.Forms.Panel();
            this.CmbxProtChnTCP2 = new System.Windows.Forms.ComboBox();
            this.lblTCP2 = new System.Windows.Forms.Label();
            this.lblTCP2Protocol = new System.Windows.Forms.Label();
            this.lblTCP2Line = new System.Windows.Forms.Label();
            this.pnlTCPPort1 = new System.Windows.Forms.Panel();
            this.lblTCP1 = new System.Windows.Forms.Label();
            this.CmbxProtChnTCP1 = new System.Windows.Forms.ComboBox();
            this.lblTCP1Protocol = new System.Windows.Forms.Label();
            this.lblTCP1Line = new System.Windows.Forms.Label();
            this.pnlEthernetPort = new System.Windows.Forms.Panel();
            this.grpbxUTCProQ = new System.Windows.Forms.GroupBox();
            this.cmbUTCOffsetProQ = new System.Windows.Forms.ComboBox();
            this.grpbxSNTPConfiguration = new System.Windows.Forms.GroupBox();
            this.txtBxSNTPAddressBackup = new System.Windows.Forms.TextBox();
            this.lblSNTPAddressBackup = new System.Windows.Forms.Label();
            this.txtTimSyncMinutesProQ = new System.Windows.Forms.TextBox();
            this.cmbUTCOffset = new System.Windows.Forms.ComboBox();
            this.lblUTCOffset = new System.Windows.Forms.Label();
            this.CmbxTimeSyncHour = new System.Windows.Forms.ComboBox();
            this.lblSyncInterval = new System.Windows.Forms.Label();
            this.txtSNTPAddress = new System.Windows.Forms.TextBox();
            this.lblSNTPIPAddress = new System.Windows.Forms.Label();
            this.rdbTimeSyncNo = new System.Windows.Forms.RadioButton();
            this.rdbTimeSynYes = new System.Windows.Forms.RadioButton();
            this.lblTCPChnModule = new System.Windows.Forms.Label();
            this.cmbxTCPChannel = new System.Windows.Forms.ComboBox();
            this.lblTCPChannel = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.lblEthernetProtocol = new System.Windows.Forms.Label();
            this.lblEthernetLine = new System.Windows.Forms.Label();
            this.pnlChannelB = new System.Windows.Forms.Panel();
            this.CmbxProtChnB = new System.Windows.Forms.ComboBox();
            this.CmbxBdRtChnB = new System.Windows.Forms.ComboBox();
            this.lblChnBBdRate = new System.Windows.Forms.Label();
            this.nmUpDwnChnBBusAddr = new System.Windows.Forms.NumericUpDown();
            this.lblChnBBusAddr = new System.Windows.Forms.Label();
            this.lblChnBProtocol = new System.Windows.Forms.Label();
            this.lblChnBBaudRate = new System.Windows.Forms.Label();
            this.lblChnBLine = new System.Windows.Forms.Label();
            this.lblChnBModule = new System.Windows.Forms.Label();
            this.pnlChannelC = new System.Windows.Forms.Panel();
            this.CmbxProtChnC = new System.Windows.Forms.ComboBox();
            this.CmbxBdRtChnC = new System.Windows.Forms.ComboBox();
            this.lblChnCBdRate = new System.Windows.Forms.Label();
            this.nmUpDwnChnCBusAddr = new System.Windows.Forms.NumericUpDown();
            this.lblChnCBusAddr = new System.Windows.Forms.Label();
            this.lblChnCProtocol = new System.Windows.Forms.Label();
            this.lblChnCBaudRate = new System.Windows.Forms.Label();
            this.lblChnCLine = new System.Windows.Forms.Label();
            this.lblChnCModule = new System.Windows.Forms.Label();
            this.pnlChannelA = new System.Windows.Forms.Panel();
            this.CmbxProtChnA = new System.Windows.Forms.ComboBox();
            this.lblChnAProtocol = new System.Windows.Forms.Label();
            this.CmbxBdRtChnA = new System.Windows.Forms.ComboBox();
            this.lblChnABaudRate = new System.Windows.Forms.Label();
            this.lblChnALine = new System.Windows.Forms.Label();
            this.lblChnABdRate = new System.Windows.Forms.Label();
            this.grpBxNotes = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.toolTipGeneralComms = new System.Windows.Forms.ToolTip(this.components);
            this.pnlGenComms = new System.Windows.Forms.Panel();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.pnlHardwareSecurity = new System.Windows.Forms.Panel();
            this.grpBxHardwareSecurity = new System.Windows.Forms.GroupBox();
            this.pnlPermitCallibLEDOpt = new System.Windows.Forms.Panel();
            this.chkBxPermitCallibLEDOpt = new System.Windows.Forms.CheckBox();
            this.lblHWNoteDetail = new System.Windows.Forms.Label();
            this.lblHWNoteCaption = new System.Windows.Forms.Label();
            this.lblHWSecurityCaption1 = new System.Windows.Forms.Label();
            this.cmbxHWSecurityLevels = new System.Windows.Forms.ComboBox();
            this.lblHWAccessLvl = new System.Windows.Forms.Label();
            this.chkBxHWPermitMeasuringOpt = new System.Windows.Forms.CheckBox();
            this.chkbxConfigureUTCProQ = new System.Windows.Forms.CheckBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.pnlGCommsErrorMsg.SuspendLayout();
            this.grpBxGeneralComms.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlTCPPort2.SuspendLayout();
            this.pnlTCPPort1.SuspendLayout();
            this.pnlEthernetPort.SuspendLayout();
            this.grpbxUTCProQ.SuspendLayout();
            this.grpbxSNTPConfiguration.SuspendLayout();
            this.pnlChannelB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnChnBBusAddr)).BeginInit();
            this.pnlChannelC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnChnCBusAddr)).BeginInit();
            this.pnlChannelA.SuspendLayout();
            this.grpBxNotes.SuspendLayout();
            this.pnlGenComms.SuspendLayout();
            this.pnlNotes.SuspendLayout();
            this.pnlHardwareSecurity.SuspendLayout();
            this.grpBxHardwareSecurity.SuspendLayout();
            this.pnlPermitCallibLEDOpt.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.pnlHardwareSecurity);
            this.contentPanel.Controls.Add(this.pnlNotes);
            this.contentPanel.Controls.Add(this.pnlGenComms);
            this.contentPanel.Controls.Add(this.pnlGCommsErrorMsg);
            this.contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.contentPanel_Paint);
            // 
            // pnlGCommsErrorMsg
            // 
            this.pnlGCommsErrorMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGCommsErrorMsg.Controls.Add(this.btnHelp);
            this.pnlGCommsErrorMsg.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlGCommsErrorMsg, "pnlGCommsErrorMsg");
            this.pnlGCommsErrorMsg.Name = "pnlGCommsErrorMsg";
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
            this.toolTipGeneralComms.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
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
            // grpBxGeneralComms
            // 
            this.grpBxGeneralComms.Controls.Add(this.panel1);
            this.grpBxGeneralComms.Controls.Add(this.pnlTCPPort2);
            this.grpBxGeneralComms.Controls.Add(this.pnlTCPPort1);
            this.grpBxGeneralComms.Controls.Add(this.pnlEthernetPort);
            this.grpBxGeneralComms.Controls.Add(this.pnlChannelB);
            this.grpBxGeneralComms.Controls.Add(this.pnlChannelC);
            this.grpBxGeneralComms.Controls.Add(this.pnlChannelA);
            resources.ApplyResources(this.grpBxGeneralComms, "grpBxGeneralComms");
            this.grpBxGeneralComms.Name = "grpBxGeneralComms";
            this.grpBxGeneralComms.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblInfo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblInfo.Name = "lblInfo";
            // 
            // pnlTCPPort2
            // 
            this.pnlTCPPort2.Controls.Add(this.CmbxProtChnTCP2);
            this.pnlTCPPort2.Controls.Add(this.lblTCP2);
            this.pnlTCPPort2.Controls.Add(this.lblTCP2Protocol);
            this.pnlTCPPort2.Controls.Add(this.lblTCP2Line);
            resources.ApplyResources(this.pnlTCPPort2, "pnlTCPPort2");
            this.pnlTCPPort2.Name = "pnlTCPPort2";
            // 
            // CmbxProtChnTCP2
            // 
            this.CmbxProtChnTCP2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxProtChnTCP2, "CmbxProtChnTCP2");
            this.CmbxProtChnTCP2.FormattingEnabled = true;
            this.CmbxProtChnTCP2.Name = "CmbxProtChnTCP2";
            this.CmbxProtChnTCP2.Tag = "8";
            this.CmbxProtChnTCP2.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // lblTCP2
            // 
            resources.ApplyResources(this.lblTCP2, "lblTCP2");
            this.lblTCP2.Name = "lblTCP2";
            // 
            // lblTCP2Protocol
            // 
            resources.ApplyResources(this.lblTCP2Protocol, "lblTCP2Protocol");
            this.lblTCP2Protocol.Name = "lblTCP2Protocol";
            // 
            // lblTCP2Line
            // 
            this.lblTCP2Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTCP2Line, "lblTCP2Line");
            this.lblTCP2Line.Name = "lblTCP2Line";
            // 
            // pnlTCPPort1
            // 
            this.pnlTCPPort1.Controls.Add(this.lblTCP1);
            this.pnlTCPPort1.Controls.Add(this.CmbxProtChnTCP1);
            this.pnlTCPPort1.Controls.Add(this.lblTCP1Protocol);
            this.pnlTCPPort1.Controls.Add(this.lblTCP1Line);
            resources.ApplyResources(this.pnlTCPPort1, "pnlTCPPort1");
            this.pnlTCPPort1.Name = "pnlTCPPort1";
            // 
            // lblTCP1
            // 
            resources.ApplyResources(this.lblTCP1, "lblTCP1");
            this.lblTCP1.Name = "lblTCP1";
            // 
            // CmbxProtChnTCP1
            // 
            this.CmbxProtChnTCP1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxProtChnTCP1, "CmbxProtChnTCP1");
            this.CmbxProtChnTCP1.FormattingEnabled = true;
            this.CmbxProtChnTCP1.Name = "CmbxProtChnTCP1";
            this.CmbxProtChnTCP1.Tag = "7";
            this.CmbxProtChnTCP1.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // lblTCP1Protocol
            // 
            resources.ApplyResources(this.lblTCP1Protocol, "lblTCP1Protocol");
            this.lblTCP1Protocol.Name = "lblTCP1Protocol";
            // 
            // lblTCP1Line
            // 
            this.lblTCP1Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblTCP1Line, "lblTCP1Line");
            this.lblTCP1Line.Name = "lblTCP1Line";
            // 
            // pnlEthernetPort
            // 
            this.pnlEthernetPort.Controls.Add(this.grpbxUTCProQ);
            this.pnlEthernetPort.Controls.Add(this.grpbxSNTPConfiguration);
            this.pnlEthernetPort.Controls.Add(this.lblTCPChnModule);
            this.pnlEthernetPort.Controls.Add(this.cmbxTCPChannel);
            this.pnlEthernetPort.Controls.Add(this.lblTCPChannel);
            this.pnlEthernetPort.Controls.Add(this.comboBox1);
            this.pnlEthernetPort.Controls.Add(this.lblEthernetProtocol);
            this.pnlEthernetPort.Controls.Add(this.lblEthernetLine);
            resources.ApplyResources(this.pnlEthernetPort, "pnlEthernetPort");
            this.pnlEthernetPort.Name = "pnlEthernetPort";
            // 
            // grpbxUTCProQ
            // 
            this.grpbxUTCProQ.Controls.Add(this.chkbxConfigureUTCProQ);
            this.grpbxUTCProQ.Controls.Add(this.cmbUTCOffsetProQ);
            resources.ApplyResources(this.grpbxUTCProQ, "grpbxUTCProQ");
            this.grpbxUTCProQ.Name = "grpbxUTCProQ";
            this.grpbxUTCProQ.TabStop = false;
            // 
            // cmbUTCOffsetProQ
            // 
            resources.ApplyResources(this.cmbUTCOffsetProQ, "cmbUTCOffsetProQ");
            this.cmbUTCOffsetProQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUTCOffsetProQ.FormattingEnabled = true;
            this.cmbUTCOffsetProQ.Name = "cmbUTCOffsetProQ";
            this.cmbUTCOffsetProQ.SelectionChangeCommitted += new System.EventHandler(this.cmbUTCOffsetProQ_SelectionChangeCommitted);
            // 
            // grpbxSNTPConfiguration
            // 
            this.grpbxSNTPConfiguration.Controls.Add(this.txtBxSNTPAddressBackup);
            this.grpbxSNTPConfiguration.Controls.Add(this.lblSNTPAddressBackup);
            this.grpbxSNTPConfiguration.Controls.Add(this.txtTimSyncMinutesProQ);
            this.grpbxSNTPConfiguration.Controls.Add(this.cmbUTCOffset);
            this.grpbxSNTPConfiguration.Controls.Add(this.lblUTCOffset);
            this.grpbxSNTPConfiguration.Controls.Add(this.CmbxTimeSyncHour);
            this.grpbxSNTPConfiguration.Controls.Add(this.lblSyncInterval);
            this.grpbxSNTPConfiguration.Controls.Add(this.txtSNTPAddress);
            this.grpbxSNTPConfiguration.Controls.Add(this.lblSNTPIPAddress);
            this.grpbxSNTPConfiguration.Controls.Add(this.rdbTimeSyncNo);
            this.grpbxSNTPConfiguration.Controls.Add(this.rdbTimeSynYes);
            resources.ApplyResources(this.grpbxSNTPConfiguration, "grpbxSNTPConfiguration");
            this.grpbxSNTPConfiguration.Name = "grpbxSNTPConfiguration";
            this.grpbxSNTPConfiguration.TabStop = false;
            // 
            // txtBxSNTPAddressBackup
            // 
            resources.ApplyResources(this.txtBxSNTPAddressBackup, "txtBxSNTPAddressBackup");
            this.txtBxSNTPAddressBackup.Name = "txtBxSNTPAddressBackup";
            this.txtBxSNTPAddressBackup.TextChanged += new System.EventHandler(this.txtBxSNTPAddressBackup_TextChanged);
            this.txtBxSNTPAddressBackup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPValidate_KeyPress);
            this.txtBxSNTPAddressBackup.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxSNTPAddressBackup_Validating);
            // 
            // lblSNTPAddressBackup
            // 
            resources.ApplyResources(this.lblSNTPAddressBackup, "lblSNTPAddressBackup");
            this.lblSNTPAddressBackup.Name = "lblSNTPAddressBackup";
            // 
            // txtTimSyncMinutesProQ
            // 
            resources.ApplyResources(this.txtTimSyncMinutesProQ, "txtTimSyncMinutesProQ");
            this.txtTimSyncMinutesProQ.Name = "txtTimSyncMinutesProQ";
            this.txtTimSyncMinutesProQ.TextChanged += new System.EventHandler(this.txtTimSyncMinutesProQ_TextChanged);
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
            resources.GetString("CmbxTimeSyncHour.Items23"),
            resources.GetString("CmbxTimeSyncHour.Items24"),
            resources.GetString("CmbxTimeSyncHour.Items25"),
            resources.GetString("CmbxTimeSyncHour.Items26"),
            resources.GetString("CmbxTimeSyncHour.Items27"),
            resources.GetString("CmbxTimeSyncHour.Items28"),
            resources.GetString("CmbxTimeSyncHour.Items29"),
            resources.GetString("CmbxTimeSyncHour.Items30"),
            resources.GetString("CmbxTimeSyncHour.Items31"),
            resources.GetString("CmbxTimeSyncHour.Items32"),
            resources.GetString("CmbxTimeSyncHour.Items33"),
            resources.GetString("CmbxTimeSyncHour.Items34"),
            resources.GetString("CmbxTimeSyncHour.Items35"),
            resources.GetString("CmbxTimeSyncHour.Items36"),
            resources.GetString("CmbxTimeSyncHour.Items37"),
            resources.GetString("CmbxTimeSyncHour.Items38"),
            resources.GetString("CmbxTimeSyncHour.Items39"),
            resources.GetString("CmbxTimeSyncHour.Items40"),
            resources.GetString("CmbxTimeSyncHour.Items41"),
            resources.GetString("CmbxTimeSyncHour.Items42"),
            resources.GetString("CmbxTimeSyncHour.Items43"),
            resources.GetString("CmbxTimeSyncHour.Items44"),
            resources.GetString("CmbxTimeSyncHour.Items45"),
            resources.GetString("CmbxTimeSyncHour.Items46"),
            resources.GetString("CmbxTimeSyncHour.Items47")});
            resources.ApplyResources(this.CmbxTimeSyncHour, "CmbxTimeSyncHour");
            this.CmbxTimeSyncHour.Name = "CmbxTimeSyncHour";
            this.CmbxTimeSyncHour.SelectedIndexChanged += new System.EventHandler(this.CmbxTimeSyncHour_SelectedIndexChanged);
            this.CmbxTimeSyncHour.SelectionChangeCommitted += new System.EventHandler(this.CmbxTimeSyncHour_SelectionChangeCommitted);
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
            // lblTCPChnModule
            // 
            resources.ApplyResources(this.lblTCPChnModule, "lblTCPChnModule");
            this.lblTCPChnModule.Name = "lblTCPChnModule";
            // 
            // cmbxTCPChannel
            // 
            this.cmbxTCPChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbxTCPChannel, "cmbxTCPChannel");
            this.cmbxTCPChannel.FormattingEnabled = true;
            this.cmbxTCPChannel.Name = "cmbxTCPChannel";
            this.cmbxTCPChannel.Tag = "9";
            this.cmbxTCPChannel.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // lblTCPChannel
            // 
            resources.ApplyResources(this.lblTCPChannel, "lblTCPChannel");
            this.lblTCPChannel.Name = "lblTCPChannel";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Tag = "8";
            // 
            // lblEthernetProtocol
            // 
            resources.ApplyResources(this.lblEthernetProtocol, "lblEthernetProtocol");
            this.lblEthernetProtocol.Name = "lblEthernetProtocol";
            // 
            // lblEthernetLine
            // 
            this.lblEthernetLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblEthernetLine, "lblEthernetLine");
            this.lblEthernetLine.Name = "lblEthernetLine";
            // 
            // pnlChannelB
            // 
            this.pnlChannelB.Controls.Add(this.CmbxProtChnB);
            this.pnlChannelB.Controls.Add(this.CmbxBdRtChnB);
            this.pnlChannelB.Controls.Add(this.lblChnBBdRate);
            this.pnlChannelB.Controls.Add(this.nmUpDwnChnBBusAddr);
            this.pnlChannelB.Controls.Add(this.lblChnBBusAddr);
            this.pnlChannelB.Controls.Add(this.lblChnBProtocol);
            this.pnlChannelB.Controls.Add(this.lblChnBBaudRate);
            this.pnlChannelB.Controls.Add(this.lblChnBLine);
            this.pnlChannelB.Controls.Add(this.lblChnBModule);
            resources.ApplyResources(this.pnlChannelB, "pnlChannelB");
            this.pnlChannelB.Name = "pnlChannelB";
            // 
            // CmbxProtChnB
            // 
            this.CmbxProtChnB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxProtChnB, "CmbxProtChnB");
            this.CmbxProtChnB.FormattingEnabled = true;
            this.CmbxProtChnB.Name = "CmbxProtChnB";
            this.CmbxProtChnB.Tag = "5";
            this.CmbxProtChnB.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // CmbxBdRtChnB
            // 
            this.CmbxBdRtChnB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxBdRtChnB.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxBdRtChnB, "CmbxBdRtChnB");
            this.CmbxBdRtChnB.Name = "CmbxBdRtChnB";
            this.CmbxBdRtChnB.Tag = "2";
            this.CmbxBdRtChnB.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // lblChnBBdRate
            // 
            resources.ApplyResources(this.lblChnBBdRate, "lblChnBBdRate");
            this.lblChnBBdRate.Name = "lblChnBBdRate";
            // 
            // nmUpDwnChnBBusAddr
            // 
            resources.ApplyResources(this.nmUpDwnChnBBusAddr, "nmUpDwnChnBBusAddr");
            this.nmUpDwnChnBBusAddr.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.nmUpDwnChnBBusAddr.Name = "nmUpDwnChnBBusAddr";
            this.nmUpDwnChnBBusAddr.ValueChanged += new System.EventHandler(this.nmUpDwnChnBBusAddr_ValueChanged);
            this.nmUpDwnChnBBusAddr.Enter += new System.EventHandler(this.nmUpDwnChnBBusAddr_Leave);
            this.nmUpDwnChnBBusAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nmUpDwnChnBBusAddr_KeyPress);
            this.nmUpDwnChnBBusAddr.Leave += new System.EventHandler(this.nmUpDwnChnBBusAddr_Leave);
            this.nmUpDwnChnBBusAddr.Validating += new System.ComponentModel.CancelEventHandler(this.nmUpDwnChnBBusAddr_Validating);
            // 
            // lblChnBBusAddr
            // 
            resources.ApplyResources(this.lblChnBBusAddr, "lblChnBBusAddr");
            this.lblChnBBusAddr.Name = "lblChnBBusAddr";
            // 
            // lblChnBProtocol
            // 
            resources.ApplyResources(this.lblChnBProtocol, "lblChnBProtocol");
            this.lblChnBProtocol.Name = "lblChnBProtocol";
            // 
            // lblChnBBaudRate
            // 
            resources.ApplyResources(this.lblChnBBaudRate, "lblChnBBaudRate");
            this.lblChnBBaudRate.Name = "lblChnBBaudRate";
            // 
            // lblChnBLine
            // 
            this.lblChnBLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblChnBLine, "lblChnBLine");
            this.lblChnBLine.Name = "lblChnBLine";
            // 
            // lblChnBModule
            // 
            resources.ApplyResources(this.lblChnBModule, "lblChnBModule");
            this.lblChnBModule.Name = "lblChnBModule";
            // 
            // pnlChannelC
            // 
            this.pnlChannelC.Controls.Add(this.CmbxProtChnC);
            this.pnlChannelC.Controls.Add(this.CmbxBdRtChnC);
            this.pnlChannelC.Controls.Add(this.lblChnCBdRate);
            this.pnlChannelC.Controls.Add(this.nmUpDwnChnCBusAddr);
            this.pnlChannelC.Controls.Add(this.lblChnCBusAddr);
            this.pnlChannelC.Controls.Add(this.lblChnCProtocol);
            this.pnlChannelC.Controls.Add(this.lblChnCBaudRate);
            this.pnlChannelC.Controls.Add(this.lblChnCLine);
            this.pnlChannelC.Controls.Add(this.lblChnCModule);
            resources.ApplyResources(this.pnlChannelC, "pnlChannelC");
            this.pnlChannelC.Name = "pnlChannelC";
            // 
            // CmbxProtChnC
            // 
            this.CmbxProtChnC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxProtChnC, "CmbxProtChnC");
            this.CmbxProtChnC.FormattingEnabled = true;
            this.CmbxProtChnC.Name = "CmbxProtChnC";
            this.CmbxProtChnC.Tag = "6";
            this.CmbxProtChnC.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // CmbxBdRtChnC
            // 
            this.CmbxBdRtChnC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxBdRtChnC, "CmbxBdRtChnC");
            this.CmbxBdRtChnC.FormattingEnabled = true;
            this.CmbxBdRtChnC.Name = "CmbxBdRtChnC";
            this.CmbxBdRtChnC.Tag = "3";
            this.CmbxBdRtChnC.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // lblChnCBdRate
            // 
            resources.ApplyResources(this.lblChnCBdRate, "lblChnCBdRate");
            this.lblChnCBdRate.Name = "lblChnCBdRate";
            // 
            // nmUpDwnChnCBusAddr
            // 
            resources.ApplyResources(this.nmUpDwnChnCBusAddr, "nmUpDwnChnCBusAddr");
            this.nmUpDwnChnCBusAddr.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.nmUpDwnChnCBusAddr.Name = "nmUpDwnChnCBusAddr";
            this.nmUpDwnChnCBusAddr.ValueChanged += new System.EventHandler(this.nmUpDwnChnCBusAddr_ValueChanged);
            this.nmUpDwnChnCBusAddr.Enter += new System.EventHandler(this.nmUpDwnChnCBusAddr_Leave);
            this.nmUpDwnChnCBusAddr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nmUpDwnChnCBusAddr_KeyPress);
            this.nmUpDwnChnCBusAddr.Leave += new System.EventHandler(this.nmUpDwnChnCBusAddr_Leave);
            this.nmUpDwnChnCBusAddr.Validating += new System.ComponentModel.CancelEventHandler(this.nmUpDwnChnCBusAddr_Validating);
            // 
            // lblChnCBusAddr
            // 
            resources.ApplyResources(this.lblChnCBusAddr, "lblChnCBusAddr");
            this.lblChnCBusAddr.Name = "lblChnCBusAddr";
            // 
            // lblChnCProtocol
            // 
            resources.ApplyResources(this.lblChnCProtocol, "lblChnCProtocol");
            this.lblChnCProtocol.Name = "lblChnCProtocol";
            // 
            // lblChnCBaudRate
            // 
            resources.ApplyResources(this.lblChnCBaudRate, "lblChnCBaudRate");
            this.lblChnCBaudRate.Name = "lblChnCBaudRate";
            // 
            // lblChnCLine
            // 
            this.lblChnCLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblChnCLine, "lblChnCLine");
            this.lblChnCLine.Name = "lblChnCLine";
            // 
            // lblChnCModule
            // 
            resources.ApplyResources(this.lblChnCModule, "lblChnCModule");
            this.lblChnCModule.Name = "lblChnCModule";
            // 
            // pnlChannelA
            // 
            this.pnlChannelA.Controls.Add(this.CmbxProtChnA);
            this.pnlChannelA.Controls.Add(this.lblChnAProtocol);
            this.pnlChannelA.Controls.Add(this.CmbxBdRtChnA);
            this.pnlChannelA.Controls.Add(this.lblChnABaudRate);
            this.pnlChannelA.Controls.Add(this.lblChnALine);
            this.pnlChannelA.Controls.Add(this.lblChnABdRate);
            resources.ApplyResources(this.pnlChannelA, "pnlChannelA");
            this.pnlChannelA.Name = "pnlChannelA";
            // 
            // CmbxProtChnA
            // 
            this.CmbxProtChnA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxProtChnA.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxProtChnA, "CmbxProtChnA");
            this.CmbxProtChnA.Name = "CmbxProtChnA";
            this.CmbxProtChnA.Tag = "4";
            this.CmbxProtChnA.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // lblChnAProtocol
            // 
            resources.ApplyResources(this.lblChnAProtocol, "lblChnAProtocol");
            this.lblChnAProtocol.Name = "lblChnAProtocol";
            // 
            // CmbxBdRtChnA
            // 
            this.CmbxBdRtChnA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxBdRtChnA, "CmbxBdRtChnA");
            this.CmbxBdRtChnA.FormattingEnabled = true;
            this.CmbxBdRtChnA.Name = "CmbxBdRtChnA";
            this.CmbxBdRtChnA.Tag = "1";
            this.CmbxBdRtChnA.SelectionChangeCommitted += new System.EventHandler(this.CmbxBdRtChnA_SelectionChangeCommitted);
            // 
            // lblChnABaudRate
            // 
            resources.ApplyResources(this.lblChnABaudRate, "lblChnABaudRate");
            this.lblChnABaudRate.Name = "lblChnABaudRate";
            // 
            // lblChnALine
            // 
            this.lblChnALine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblChnALine, "lblChnALine");
            this.lblChnALine.Name = "lblChnALine";
            // 
            // lblChnABdRate
            // 
            resources.ApplyResources(this.lblChnABdRate, "lblChnABdRate");
            this.lblChnABdRate.Name = "lblChnABdRate";
            // 
            // grpBxNotes
            // 
            this.grpBxNotes.Controls.Add(this.lblNote);
            resources.ApplyResources(this.grpBxNotes, "grpBxNotes");
            this.grpBxNotes.Name = "grpBxNotes";
            this.grpBxNotes.TabStop = false;
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.ForeColor = System.Drawing.Color.Black;
            this.lblNote.Name = "lblNote";
            // 
            // toolTipGeneralComms
            // 
            this.toolTipGeneralComms.IsBalloon = true;
            // 
            // pnlGenComms
            // 
            this.pnlGenComms.Controls.Add(this.grpBxGeneralComms);
            resources.ApplyResources(this.pnlGenComms, "pnlGenComms");
            this.pnlGenComms.Name = "pnlGenComms";
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.grpBxNotes);
            resources.ApplyResources(this.pnlNotes, "pnlNotes");
            this.pnlNotes.Name = "pnlNotes";
            // 
            // pnlHardwareSecurity
            // 
            this.pnlHardwareSecurity.Controls.Add(this.grpBxHardwareSecurity);
            resources.ApplyResources(this.pnlHardwareSecurity, "pnlHardwareSecurity");
            this.pnlHardwareSecurity.Name = "pnlHardwareSecurity";
            // 
            // grpBxHardwareSecurity
            // 
            this.grpBxHardwareSecurity.Controls.Add(this.pnlPermitCallibLEDOpt);
            this.grpBxHardwareSecurity.Controls.Add(this.lblHWNoteDetail);
            this.grpBxHardwareSecurity.Controls.Add(this.lblHWNoteCaption);
            this.grpBxHardwareSecurity.Controls.Add(this.lblHWSecurityCaption1);
            this.grpBxHardwareSecurity.Controls.Add(this.cmbxHWSecurityLevels);
            this.grpBxHardwareSecurity.Controls.Add(this.lblHWAccessLvl);
            this.grpBxHardwareSecurity.Controls.Add(this.chkBxHWPermitMeasuringOpt);
            resources.ApplyResources(this.grpBxHardwareSecurity, "grpBxHardwareSecurity");
            this.grpBxHardwareSecurity.Name = "grpBxHardwareSecurity";
            this.grpBxHardwareSecurity.TabStop = false;
            // 
            // pnlPermitCallibLEDOpt
            // 
            this.pnlPermitCallibLEDOpt.Controls.Add(this.chkBxPermitCallibLEDOpt);
            resources.ApplyResources(this.pnlPermitCallibLEDOpt, "pnlPermitCallibLEDOpt");
            this.pnlPermitCallibLEDOpt.Name = "pnlPermitCallibLEDOpt";
            // 
            // chkBxPermitCallibLEDOpt
            // 
            resources.ApplyResources(this.chkBxPermitCallibLEDOpt, "chkBxPermitCallibLEDOpt");
            this.chkBxPermitCallibLEDOpt.Name = "chkBxPermitCallibLEDOpt";
            this.chkBxPermitCallibLEDOpt.UseVisualStyleBackColor = true;
            this.chkBxPermitCallibLEDOpt.CheckedChanged += new System.EventHandler(this.chkBxPermitCallibLEDOpt_CheckedChanged);
            // 
            // lblHWNoteDetail
            // 
            resources.ApplyResources(this.lblHWNoteDetail, "lblHWNoteDetail");
            this.lblHWNoteDetail.Name = "lblHWNoteDetail";
            // 
            // lblHWNoteCaption
            // 
            resources.ApplyResources(this.lblHWNoteCaption, "lblHWNoteCaption");
            this.lblHWNoteCaption.Name = "lblHWNoteCaption";
            // 
            // lblHWSecurityCaption1
            // 
            resources.ApplyResources(this.lblHWSecurityCaption1, "lblHWSecurityCaption1");
            this.lblHWSecurityCaption1.Name = "lblHWSecurityCaption1";
            // 
            // cmbxHWSecurityLevels
            // 
            this.cmbxHWSecurityLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbxHWSecurityLevels, "cmbxHWSecurityLevels");
            this.cmbxHWSecurityLevels.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbxHWSecurityLevels.FormattingEnabled = true;
            this.cmbxHWSecurityLevels.Name = "cmbxHWSecurityLevels";
            this.cmbxHWSecurityLevels.SelectionChangeCommitted += new System.EventHandler(this.cmbxHWSecurityLevels_SelectionChangeCommitted);
            // 
            // lblHWAccessLvl
            // 
            resources.ApplyResources(this.lblHWAccessLvl, "lblHWAccessLvl");
            this.lblHWAccessLvl.Name = "lblHWAccessLvl";
            // 
            // chkBxHWPermitMeasuringOpt
            // 
            resources.ApplyResources(this.chkBxHWPermitMeasuringOpt, "chkBxHWPermitMeasuringOpt");
            this.chkBxHWPermitMeasuringOpt.Name = "chkBxHWPermitMeasuringOpt";
            this.chkBxHWPermitMeasuringOpt.UseVisualStyleBackColor = true;
            this.chkBxHWPermitMeasuringOpt.CheckedChanged += new System.EventHandler(this.chkBxHWPermitMeasuringOpt_CheckedChanged);
            // 
            // chkbxConfigureUTCProQ
            // 
            resources.ApplyResources(this.chkbxConfigureUTCProQ, "chkbxConfigureUTCProQ");
            this.chkbxConfigureUTCProQ.Name = "chkbxConfigureUTCProQ";
            this.chkbxConfigureUTCProQ.UseVisualStyleBackColor = true;
            this.chkbxConfigureUTCProQ.CheckedChanged += new System.EventHandler(this.chkbxConfigureUTCProQ_CheckedChanged);
            // 
            // GeneralCommsFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GeneralCommsFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.GeneralCommsFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.GeneralCommsFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.pnlGCommsErrorMsg.ResumeLayout(false);
            this.pnlGCommsErrorMsg.PerformLayout();
            this.grpBxGeneralComms.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlTCPPort2.ResumeLayout(false);
            this.pnlTCPPort2.PerformLayout();
            this.pnlTCPPort1.ResumeLayout(false);
            this.pnlTCPPort1.PerformLayout();
            this.pnlEthernetPort.ResumeLayout(false);
            this.pnlEthernetPort.PerformLayout();
            this.grpbxUTCProQ.ResumeLayout(false);
            this.grpbxUTCProQ.PerformLayout();
            this.grpbxSNTPConfiguration.ResumeLayout(false);
            this.grpbxSNTPConfiguration.PerformLayout();
            this.pnlChannelB.ResumeLayout(false);
            this.pnlChannelB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnChnBBusAddr)).EndInit();
            this.pnlChannelC.ResumeLayout(false);
            this.pnlChannelC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmUpDwnChnCBusAddr)).EndInit();
            this.pnlChannelA.ResumeLayout(false);
            this.pnlChannelA.PerformLayout();
            this.grpBxNotes.ResumeLayout(false);
            this.grpBxNotes.PerformLayout();
            this.pnlGenComms.ResumeLayout(false);
            this.pnlNotes.ResumeLayout(false);
            this.pnlHardwareSecurity.ResumeLayout(false);
            this.grpBxHardwareSecurity.ResumeLayout(false);
            this.grpBxHardwareSecurity.PerformLayout();
            this.pnlPermitCallibLEDOpt.ResumeLayout(false);
            this.pnlPermitCallibLEDOpt.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Panel pnlGCommsErrorMsg;
        private System.Windows.Forms.GroupBox grpBxGeneralComms;
        private System.Windows.Forms.Panel pnlChannelA;
        private System.Windows.Forms.Label lblChnABdRate;
        private System.Windows.Forms.Label lblChnALine;
        private System.Windows.Forms.Label lblChnABaudRate;
        private System.Windows.Forms.ComboBox CmbxBdRtChnA;
        private System.Windows.Forms.Label lblChnAProtocol;
        private System.Windows.Forms.ComboBox CmbxProtChnA;
        private System.Windows.Forms.Panel pnlChannelB;
        private System.Windows.Forms.NumericUpDown nmUpDwnChnBBusAddr;
        private System.Windows.Forms.Label lblChnBBusAddr;
        private System.Windows.Forms.Label lblChnBProtocol;
        private System.Windows.Forms.Label lblChnBBaudRate;
        private System.Windows.Forms.Label lblChnBLine;
        private System.Windows.Forms.Label lblChnBModule;
        private System.Windows.Forms.Label lblChnBBdRate;
        private System.Windows.Forms.ComboBox CmbxBdRtChnB;
        private System.Windows.Forms.ComboBox CmbxProtChnB;
        private System.Windows.Forms.Panel pnlChannelC;
        private System.Windows.Forms.Label lblChnCBdRate;
        private System.Windows.Forms.NumericUpDown nmUpDwnChnCBusAddr;
        private System.Windows.Forms.Label lblChnCBusAddr;
        private System.Windows.Forms.Label lblChnCProtocol;
        private System.Windows.Forms.Label lblChnCBaudRate;
        private System.Windows.Forms.Label lblChnCLine;
        private System.Windows.Forms.Label lblChnCModule;
        private System.Windows.Forms.ComboBox CmbxProtChnC;
        private System.Windows.Forms.ComboBox CmbxBdRtChnC;
        private System.Windows.Forms.Panel pnlTCPPort1;
        private System.Windows.Forms.Label lblTCP1Protocol;
        private System.Windows.Forms.Label lblTCP1Line;
        private System.Windows.Forms.Label lblTCP1;
        private System.Windows.Forms.ComboBox CmbxProtChnTCP1;
        private System.Windows.Forms.Panel pnlTCPPort2;
        private System.Windows.Forms.ComboBox CmbxProtChnTCP2;
        private System.Windows.Forms.Label lblTCP2;
        private System.Windows.Forms.Label lblTCP2Protocol;
        private System.Windows.Forms.Label lblTCP2Line;
        private System.Windows.Forms.Panel pnlEthernetPort;
        private System.Windows.Forms.ComboBox cmbxTCPChannel;
        private System.Windows.Forms.Label lblTCPChannel;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label lblEthernetProtocol;
        private System.Windows.Forms.Label lblEthernetLine;
        private System.Windows.Forms.GroupBox grpBxNotes;
        private System.Windows.Forms.Label lblNote;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Label lblTCPChnModule;
        private System.Windows.Forms.ToolTip toolTipGeneralComms;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlNotes;
        private System.Windows.Forms.Panel pnlGenComms;
        private System.Windows.Forms.Panel pnlHardwareSecurity;
        private System.Windows.Forms.GroupBox grpBxHardwareSecurity;
        private System.Windows.Forms.CheckBox chkBxHWPermitMeasuringOpt;
        private System.Windows.Forms.Label lblHWAccessLvl;
        private System.Windows.Forms.ComboBox cmbxHWSecurityLevels;
        private System.Windows.Forms.Label lblHWSecurityCaption1;
        private System.Windows.Forms.Label lblHWNoteCaption;
        private System.Windows.Forms.Label lblHWNoteDetail;
        private System.Windows.Forms.Panel pnlPermitCallibLEDOpt;
        private System.Windows.Forms.CheckBox chkBxPermitCallibLEDOpt;
        private System.Windows.Forms.RadioButton rdbTimeSyncNo;
        private System.Windows.Forms.RadioButton rdbTimeSynYes;
        private System.Windows.Forms.TextBox txtSNTPAddress;
        private System.Windows.Forms.Label lblSNTPIPAddress;
        private System.Windows.Forms.ComboBox CmbxTimeSyncHour;
        private System.Windows.Forms.Label lblSyncInterval;
        private System.Windows.Forms.GroupBox grpbxSNTPConfiguration;
        private System.Windows.Forms.ComboBox cmbUTCOffset;
        private System.Windows.Forms.Label lblUTCOffset;
        private System.Windows.Forms.TextBox txtBxSNTPAddressBackup;
        private System.Windows.Forms.Label lblSNTPAddressBackup;
        private System.Windows.Forms.TextBox txtTimSyncMinutesProQ;
        private System.Windows.Forms.GroupBox grpbxUTCProQ;
        private System.Windows.Forms.ComboBox cmbUTCOffsetProQ;
        private System.Windows.Forms.CheckBox chkbxConfigureUTCProQ;
    }
}
