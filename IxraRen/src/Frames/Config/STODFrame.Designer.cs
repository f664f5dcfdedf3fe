namespace IxraRen.Frames.Config
{
    partial class STODFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STODFrame));
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.tbStod = new System.Windows.Forms.TabControl();
            this.tbPgGeneral = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.GrpBxStodChannels = new System.Windows.Forms.GroupBox();
            this.tbCtrlChannelStod = new System.Windows.Forms.TabControl();
            this.tbPgPrimaryChannel = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvPrimaryChnRate = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.GrpBxPrimaryRateChannelMD = new System.Windows.Forms.GroupBox();
            this.lvPrimaryChnMD = new System.Windows.Forms.ListView();
            this.colSelect = new System.Windows.Forms.ColumnHeader();
            this.colEnergyName = new System.Windows.Forms.ColumnHeader();
            this.tbPgSecChannel = new System.Windows.Forms.TabPage();
            this.GrpBxSTODOffset = new System.Windows.Forms.GroupBox();
            this.CmbxStodTime = new System.Windows.Forms.ComboBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.CmbxStodOffset = new System.Windows.Forms.ComboBox();
            this.lblStodOffset = new System.Windows.Forms.Label();
            this.GrpBxDSP = new System.Windows.Forms.GroupBox();
            this.grpBxDIP = new System.Windows.Forms.GroupBox();
            this.cmbBxDemandType = new System.Windows.Forms.ComboBox();
            this.lblDemaandType = new System.Windows.Forms.Label();
            this.pnlDSP = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.CmbxDSPPrd = new System.Windows.Forms.ComboBox();
            this.lblDSP = new System.Windows.Forms.Label();
            this.CmbxDIPPeriod = new System.Windows.Forms.ComboBox();
            this.lblDIPperiod = new System.Windows.Forms.Label();
            this.tbPgDayTypes = new System.Windows.Forms.TabPage();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblDayTypes = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.grpbxMDRegister = new System.Windows.Forms.GroupBox();
            this.ChklbMDRegister = new System.Windows.Forms.CheckedListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblEndTimeColon = new System.Windows.Forms.Label();
            this.lblStartTimeColon = new System.Windows.Forms.Label();
            this.CmbxEndTimeMins = new System.Windows.Forms.ComboBox();
            this.CmbxStartTimeMins = new System.Windows.Forms.ComboBox();
            this.lblRateReg = new System.Windows.Forms.Label();
            this.CmbxRateReg = new System.Windows.Forms.ComboBox();
            this.cmbxDaytype = new System.Windows.Forms.ComboBox();
            this.lblDayType = new System.Windows.Forms.Label();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.CmbxEndTimeHour = new System.Windows.Forms.ComboBox();
            this.CmbxStartTimeHour = new System.Windows.Forms.ComboBox();
            this.lblStartdaytype = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnDayTypeDelete = new System.Windows.Forms.Button();
            this.btnDayTypeUpdate = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lvSelDayTypes = new System.Windows.Forms.ListView();
            this.colSno = new System.Windows.Forms.ColumnHeader();
            this.colDaytype = new System.Windows.Forms.ColumnHeader();
            this.colStartTime = new System.Windows.Forms.ColumnHeader();
            this.colEndtime = new System.Windows.Forms.ColumnHeader();
            this.colRateReg = new System.Windows.Forms.ColumnHeader();
            this.colMDReg = new System.Windows.Forms.ColumnHeader();
            this.tbPgSeasonDefinition = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblSeasonDefinition = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grpbxSelSeasonList = new System.Windows.Forms.GroupBox();
            this.lvSelSeasonlist = new System.Windows.Forms.ListView();
            this.SsnColSno = new System.Windows.Forms.ColumnHeader();
            this.SsnColDate = new System.Windows.Forms.ColumnHeader();
            this.SsnColDOW = new System.Windows.Forms.ColumnHeader();
            this.SsnColMon = new System.Windows.Forms.ColumnHeader();
            this.SsnColTue = new System.Windows.Forms.ColumnHeader();
            this.SsnColWed = new System.Windows.Forms.ColumnHeader();
            this.SsnColThu = new System.Windows.Forms.ColumnHeader();
            this.SsnColFri = new System.Windows.Forms.ColumnHeader();
            this.SsnColSat = new System.Windows.Forms.ColumnHeader();
            this.SsnColSun = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.GrpBxDayTypeSel = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbSun = new System.Windows.Forms.CheckBox();
            this.cbSat = new System.Windows.Forms.CheckBox();
            this.cbFri = new System.Windows.Forms.CheckBox();
            this.cbThu = new System.Windows.Forms.CheckBox();
            this.cbWed = new System.Windows.Forms.CheckBox();
            this.cbTue = new System.Windows.Forms.CheckBox();
            this.cbMon = new System.Windows.Forms.CheckBox();
            this.lblSelDays = new System.Windows.Forms.Label();
            this.CmbxSeasonDayType = new System.Windows.Forms.ComboBox();
            this.lblDayTypeSelection = new System.Windows.Forms.Label();
            this.GrpBxSeasondef = new System.Windows.Forms.GroupBox();
            this.dtpSeasondate = new System.Windows.Forms.DateTimePicker();
            this.cmbxSeasonStart = new System.Windows.Forms.ComboBox();
            this.lblSeasonStart = new System.Windows.Forms.Label();
            this.lblSeasonDate = new System.Windows.Forms.Label();
            this.tbMDTrigger = new System.Windows.Forms.TabPage();
            this.panel11 = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.lvSelMDTrigParam = new System.Windows.Forms.ListView();
            this.ColHdrMDTrigger = new System.Windows.Forms.ColumnHeader();
            this.ColParameter = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel10 = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnUpdtTrigger = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.GrpBxMDTrigger = new System.Windows.Forms.GroupBox();
            this.CmbxTriggerParameters = new System.Windows.Forms.ComboBox();
            this.CmbxMDTriggerReg = new System.Windows.Forms.ComboBox();
            this.lblEnergyParameters = new System.Windows.Forms.Label();
            this.lblMDRegTrig = new System.Windows.Forms.Label();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTipSTOD = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tbStod.SuspendLayout();
            this.tbPgGeneral.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.GrpBxStodChannels.SuspendLayout();
            this.tbCtrlChannelStod.SuspendLayout();
            this.tbPgPrimaryChannel.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.GrpBxPrimaryRateChannelMD.SuspendLayout();
            this.GrpBxSTODOffset.SuspendLayout();
            this.grpBxDIP.SuspendLayout();
            this.pnlDSP.SuspendLayout();
            this.tbPgDayTypes.SuspendLayout();
            this.grpbxNote.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.grpbxMDRegister.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tbPgSeasonDefinition.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grpbxSelSeasonList.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.GrpBxDayTypeSel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.GrpBxSeasondef.SuspendLayout();
            this.tbMDTrigger.SuspendLayout();
            this.panel11.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.panel10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.panel9.SuspendLayout();
            this.GrpBxMDTrigger.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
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
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.panel8, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.tbStod);
            this.panel8.Controls.Add(this.pnlStatusMsg);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // tbStod
            // 
            this.tbStod.Controls.Add(this.tbPgGeneral);
            this.tbStod.Controls.Add(this.tbPgDayTypes);
            this.tbStod.Controls.Add(this.tbPgSeasonDefinition);
            this.tbStod.Controls.Add(this.tbMDTrigger);
            resources.ApplyResources(this.tbStod, "tbStod");
            this.tbStod.Name = "tbStod";
            this.tbStod.SelectedIndex = 0;
            // 
            // tbPgGeneral
            // 
            this.tbPgGeneral.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tbPgGeneral, "tbPgGeneral");
            this.tbPgGeneral.Name = "tbPgGeneral";
            this.tbPgGeneral.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.GrpBxStodChannels);
            this.panel1.Controls.Add(this.GrpBxSTODOffset);
            this.panel1.Controls.Add(this.GrpBxDSP);
            this.panel1.Controls.Add(this.grpBxDIP);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // GrpBxStodChannels
            // 
            this.GrpBxStodChannels.Controls.Add(this.tbCtrlChannelStod);
            resources.ApplyResources(this.GrpBxStodChannels, "GrpBxStodChannels");
            this.GrpBxStodChannels.Name = "GrpBxStodChannels";
            this.GrpBxStodChannels.TabStop = false;
            // 
            // tbCtrlChannelStod
            // 
            this.tbCtrlChannelStod.Controls.Add(this.tbPgPrimaryChannel);
            this.tbCtrlChannelStod.Controls.Add(this.tbPgSecChannel);
            resources.ApplyResources(this.tbCtrlChannelStod, "tbCtrlChannelStod");
            this.tbCtrlChannelStod.Name = "tbCtrlChannelStod";
            this.tbCtrlChannelStod.SelectedIndex = 0;
            // 
            // tbPgPrimaryChannel
            // 
            this.tbPgPrimaryChannel.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.tbPgPrimaryChannel, "tbPgPrimaryChannel");
            this.tbPgPrimaryChannel.Name = "tbPgPrimaryChannel";
            this.tbPgPrimaryChannel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.groupBox1, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.GrpBxPrimaryRateChannelMD, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvPrimaryChnRate);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lvPrimaryChnRate
            // 
            this.lvPrimaryChnRate.CheckBoxes = true;
            this.lvPrimaryChnRate.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.lvPrimaryChnRate, "lvPrimaryChnRate");
            this.lvPrimaryChnRate.FullRowSelect = true;
            this.lvPrimaryChnRate.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvPrimaryChnRate.Name = "lvPrimaryChnRate";
            this.lvPrimaryChnRate.UseCompatibleStateImageBehavior = false;
            this.lvPrimaryChnRate.View = System.Windows.Forms.View.Details;
            this.lvPrimaryChnRate.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvPrimaryChnRate_ItemCheck);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // GrpBxPrimaryRateChannelMD
            // 
            this.GrpBxPrimaryRateChannelMD.Controls.Add(this.lvPrimaryChnMD);
            resources.ApplyResources(this.GrpBxPrimaryRateChannelMD, "GrpBxPrimaryRateChannelMD");
            this.GrpBxPrimaryRateChannelMD.Name = "GrpBxPrimaryRateChannelMD";
            this.GrpBxPrimaryRateChannelMD.TabStop = false;
            // 
            // lvPrimaryChnMD
            // 
            this.lvPrimaryChnMD.CheckBoxes = true;
            this.lvPrimaryChnMD.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSelect,
            this.colEnergyName});
            resources.ApplyResources(this.lvPrimaryChnMD, "lvPrimaryChnMD");
            this.lvPrimaryChnMD.FullRowSelect = true;
            this.lvPrimaryChnMD.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvPrimaryChnMD.Name = "lvPrimaryChnMD";
            this.lvPrimaryChnMD.UseCompatibleStateImageBehavior = false;
            this.lvPrimaryChnMD.View = System.Windows.Forms.View.Details;
            this.lvPrimaryChnMD.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvPrimaryChnMD_ItemCheck);
            // 
            // colSelect
            // 
            resources.ApplyResources(this.colSelect, "colSelect");
            // 
            // colEnergyName
            // 
            resources.ApplyResources(this.colEnergyName, "colEnergyName");
            // 
            // tbPgSecChannel
            // 
            resources.ApplyResources(this.tbPgSecChannel, "tbPgSecChannel");
            this.tbPgSecChannel.Name = "tbPgSecChannel";
            this.tbPgSecChannel.UseVisualStyleBackColor = true;
            // 
            // GrpBxSTODOffset
            // 
            this.GrpBxSTODOffset.Controls.Add(this.CmbxStodTime);
            this.GrpBxSTODOffset.Controls.Add(this.lblTime);
            this.GrpBxSTODOffset.Controls.Add(this.CmbxStodOffset);
            this.GrpBxSTODOffset.Controls.Add(this.lblStodOffset);
            resources.ApplyResources(this.GrpBxSTODOffset, "GrpBxSTODOffset");
            this.GrpBxSTODOffset.Name = "GrpBxSTODOffset";
            this.GrpBxSTODOffset.TabStop = false;
            // 
            // CmbxStodTime
            // 
            this.CmbxStodTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxStodTime, "CmbxStodTime");
            this.CmbxStodTime.FormattingEnabled = true;
            this.CmbxStodTime.Name = "CmbxStodTime";
            this.CmbxStodTime.SelectionChangeCommitted += new System.EventHandler(this.CmbxStodTime_SelectionChangeCommitted);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // CmbxStodOffset
            // 
            this.CmbxStodOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.CmbxStodOffset, "CmbxStodOffset");
            this.CmbxStodOffset.FormattingEnabled = true;
            this.CmbxStodOffset.Name = "CmbxStodOffset";
            this.CmbxStodOffset.SelectionChangeCommitted += new System.EventHandler(this.CmbxStodOffset_SelectionChangeCommitted);
            // 
            // lblStodOffset
            // 
            resources.ApplyResources(this.lblStodOffset, "lblStodOffset");
            this.lblStodOffset.Name = "lblStodOffset";
            // 
            // GrpBxDSP
            // 
            resources.ApplyResources(this.GrpBxDSP, "GrpBxDSP");
            this.GrpBxDSP.Name = "GrpBxDSP";
            this.GrpBxDSP.TabStop = false;
            // 
            // grpBxDIP
            // 
            this.grpBxDIP.Controls.Add(this.cmbBxDemandType);
            this.grpBxDIP.Controls.Add(this.lblDemaandType);
            this.grpBxDIP.Controls.Add(this.pnlDSP);
            this.grpBxDIP.Controls.Add(this.CmbxDIPPeriod);
            this.grpBxDIP.Controls.Add(this.lblDIPperiod);
            resources.ApplyResources(this.grpBxDIP, "grpBxDIP");
            this.grpBxDIP.Name = "grpBxDIP";
            this.grpBxDIP.TabStop = false;
            // 
            // cmbBxDemandType
            // 
            resources.ApplyResources(this.cmbBxDemandType, "cmbBxDemandType");
            this.cmbBxDemandType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDemandType.FormattingEnabled = true;
            this.cmbBxDemandType.Name = "cmbBxDemandType";
            this.cmbBxDemandType.SelectedIndexChanged += new System.EventHandler(this.cmbBxDemandType_SelectedIndexChanged);
            this.cmbBxDemandType.SelectionChangeCommitted += new System.EventHandler(this.cmbBxDemandType_SelectionChangeCommitted);
            // 
            // lblDemaandType
            // 
            resources.ApplyResources(this.lblDemaandType, "lblDemaandType");
            this.lblDemaandType.Name = "lblDemaandType";
            // 
            // pnlDSP
            // 
            this.pnlDSP.Controls.Add(this.label1);
            this.pnlDSP.Controls.Add(this.CmbxDSPPrd);
            this.pnlDSP.Controls.Add(this.lblDSP);
            resources.ApplyResources(this.pnlDSP, "pnlDSP");
            this.pnlDSP.Name = "pnlDSP";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // CmbxDSPPrd
            // 
            this.CmbxDSPPrd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxDSPPrd.DropDownWidth = 58;
            this.CmbxDSPPrd.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxDSPPrd, "CmbxDSPPrd");
            this.CmbxDSPPrd.Name = "CmbxDSPPrd";
            this.CmbxDSPPrd.SelectionChangeCommitted += new System.EventHandler(this.CmbxDSPPrd_SelectionChangeCommitted);
            // 
            // lblDSP
            // 
            resources.ApplyResources(this.lblDSP, "lblDSP");
            this.lblDSP.Name = "lblDSP";
            // 
            // CmbxDIPPeriod
            // 
            resources.ApplyResources(this.CmbxDIPPeriod, "CmbxDIPPeriod");
            this.CmbxDIPPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxDIPPeriod.FormattingEnabled = true;
            this.CmbxDIPPeriod.Name = "CmbxDIPPeriod";
            this.CmbxDIPPeriod.SelectedIndexChanged += new System.EventHandler(this.CmbxDIPPeriod_SelectedIndexChanged);
            this.CmbxDIPPeriod.SelectionChangeCommitted += new System.EventHandler(this.CmbxDIPPeriod_SelectionChangeCommitted);
            // 
            // lblDIPperiod
            // 
            resources.ApplyResources(this.lblDIPperiod, "lblDIPperiod");
            this.lblDIPperiod.Name = "lblDIPperiod";
            // 
            // tbPgDayTypes
            // 
            this.tbPgDayTypes.Controls.Add(this.grpbxNote);
            this.tbPgDayTypes.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tbPgDayTypes, "tbPgDayTypes");
            this.tbPgDayTypes.Name = "tbPgDayTypes";
            this.tbPgDayTypes.UseVisualStyleBackColor = true;
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.lblNote);
            resources.ApplyResources(this.grpbxNote, "grpbxNote");
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.TabStop = false;
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel5, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel6, 0, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblDayTypes);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // lblDayTypes
            // 
            resources.ApplyResources(this.lblDayTypes, "lblDayTypes");
            this.lblDayTypes.ForeColor = System.Drawing.Color.Blue;
            this.lblDayTypes.Name = "lblDayTypes";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.grpbxMDRegister);
            this.panel7.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // grpbxMDRegister
            // 
            this.grpbxMDRegister.Controls.Add(this.ChklbMDRegister);
            resources.ApplyResources(this.grpbxMDRegister, "grpbxMDRegister");
            this.grpbxMDRegister.Name = "grpbxMDRegister";
            this.grpbxMDRegister.TabStop = false;
            // 
            // ChklbMDRegister
            // 
            resources.ApplyResources(this.ChklbMDRegister, "ChklbMDRegister");
            this.ChklbMDRegister.FormattingEnabled = true;
            this.ChklbMDRegister.Items.AddRange(new object[] {
            resources.GetString("ChklbMDRegister.Items"),
            resources.GetString("ChklbMDRegister.Items1"),
            resources.GetString("ChklbMDRegister.Items2"),
            resources.GetString("ChklbMDRegister.Items3")});
            this.ChklbMDRegister.Name = "ChklbMDRegister";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblEndTimeColon);
            this.groupBox4.Controls.Add(this.lblStartTimeColon);
            this.groupBox4.Controls.Add(this.CmbxEndTimeMins);
            this.groupBox4.Controls.Add(this.CmbxStartTimeMins);
            this.groupBox4.Controls.Add(this.lblRateReg);
            this.groupBox4.Controls.Add(this.CmbxRateReg);
            this.groupBox4.Controls.Add(this.cmbxDaytype);
            this.groupBox4.Controls.Add(this.lblDayType);
            this.groupBox4.Controls.Add(this.lblEndTime);
            this.groupBox4.Controls.Add(this.CmbxEndTimeHour);
            this.groupBox4.Controls.Add(this.CmbxStartTimeHour);
            this.groupBox4.Controls.Add(this.lblStartdaytype);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // lblEndTimeColon
            // 
            resources.ApplyResources(this.lblEndTimeColon, "lblEndTimeColon");
            this.lblEndTimeColon.Name = "lblEndTimeColon";
            // 
            // lblStartTimeColon
            // 
            resources.ApplyResources(this.lblStartTimeColon, "lblStartTimeColon");
            this.lblStartTimeColon.Name = "lblStartTimeColon";
            // 
            // CmbxEndTimeMins
            // 
            this.CmbxEndTimeMins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxEndTimeMins.FormattingEnabled = true;
            this.CmbxEndTimeMins.Items.AddRange(new object[] {
            resources.GetString("CmbxEndTimeMins.Items"),
            resources.GetString("CmbxEndTimeMins.Items1"),
            resources.GetString("CmbxEndTimeMins.Items2"),
            resources.GetString("CmbxEndTimeMins.Items3"),
            resources.GetString("CmbxEndTimeMins.Items4"),
            resources.GetString("CmbxEndTimeMins.Items5"),
            resources.GetString("CmbxEndTimeMins.Items6"),
            resources.GetString("CmbxEndTimeMins.Items7"),
            resources.GetString("CmbxEndTimeMins.Items8"),
            resources.GetString("CmbxEndTimeMins.Items9"),
            resources.GetString("CmbxEndTimeMins.Items10"),
            resources.GetString("CmbxEndTimeMins.Items11")});
            resources.ApplyResources(this.CmbxEndTimeMins, "CmbxEndTimeMins");
            this.CmbxEndTimeMins.Name = "CmbxEndTimeMins";
            // 
            // CmbxStartTimeMins
            // 
            this.CmbxStartTimeMins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxStartTimeMins.FormattingEnabled = true;
            this.CmbxStartTimeMins.Items.AddRange(new object[] {
            resources.GetString("CmbxStartTimeMins.Items"),
            resources.GetString("CmbxStartTimeMins.Items1"),
            resources.GetString("CmbxStartTimeMins.Items2"),
            resources.GetString("CmbxStartTimeMins.Items3"),
            resources.GetString("CmbxStartTimeMins.Items4"),
            resources.GetString("CmbxStartTimeMins.Items5"),
            resources.GetString("CmbxStartTimeMins.Items6"),
            resources.GetString("CmbxStartTimeMins.Items7"),
            resources.GetString("CmbxStartTimeMins.Items8"),
            resources.GetString("CmbxStartTimeMins.Items9"),
            resources.GetString("CmbxStartTimeMins.Items10"),
            resources.GetString("CmbxStartTimeMins.Items11")});
            resources.ApplyResources(this.CmbxStartTimeMins, "CmbxStartTimeMins");
            this.CmbxStartTimeMins.Name = "CmbxStartTimeMins";
            // 
            // lblRateReg
            // 
            resources.ApplyResources(this.lblRateReg, "lblRateReg");
            this.lblRateReg.Name = "lblRateReg";
            // 
            // CmbxRateReg
            // 
            this.CmbxRateReg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxRateReg.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxRateReg, "CmbxRateReg");
            this.CmbxRateReg.Name = "CmbxRateReg";
            // 
            // cmbxDaytype
            // 
            this.cmbxDaytype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDaytype.FormattingEnabled = true;
            this.cmbxDaytype.Items.AddRange(new object[] {
            resources.GetString("cmbxDaytype.Items"),
            resources.GetString("cmbxDaytype.Items1")});
            resources.ApplyResources(this.cmbxDaytype, "cmbxDaytype");
            this.cmbxDaytype.Name = "cmbxDaytype";
            // 
            // lblDayType
            // 
            resources.ApplyResources(this.lblDayType, "lblDayType");
            this.lblDayType.Name = "lblDayType";
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // CmbxEndTimeHour
            // 
            this.CmbxEndTimeHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxEndTimeHour.FormattingEnabled = true;
            this.CmbxEndTimeHour.Items.AddRange(new object[] {
            resources.GetString("CmbxEndTimeHour.Items"),
            resources.GetString("CmbxEndTimeHour.Items1"),
            resources.GetString("CmbxEndTimeHour.Items2"),
            resources.GetString("CmbxEndTimeHour.Items3"),
            resources.GetString("CmbxEndTimeHour.Items4"),
            resources.GetString("CmbxEndTimeHour.Items5"),
            resources.GetString("CmbxEndTimeHour.Items6"),
            resources.GetString("CmbxEndTimeHour.Items7"),
            resources.GetString("CmbxEndTimeHour.Items8"),
            resources.GetString("CmbxEndTimeHour.Items9"),
            resources.GetString("CmbxEndTimeHour.Items10"),
            resources.GetString("CmbxEndTimeHour.Items11"),
            resources.GetString("CmbxEndTimeHour.Items12"),
            resources.GetString("CmbxEndTimeHour.Items13"),
            resources.GetString("CmbxEndTimeHour.Items14"),
            resources.GetString("CmbxEndTimeHour.Items15"),
            resources.GetString("CmbxEndTimeHour.Items16"),
            resources.GetString("CmbxEndTimeHour.Items17"),
            resources.GetString("CmbxEndTimeHour.Items18"),
            resources.GetString("CmbxEndTimeHour.Items19"),
            resources.GetString("CmbxEndTimeHour.Items20"),
            resources.GetString("CmbxEndTimeHour.Items21"),
            resources.GetString("CmbxEndTimeHour.Items22"),
            resources.GetString("CmbxEndTimeHour.Items23"),
            resources.GetString("CmbxEndTimeHour.Items24")});
            resources.ApplyResources(this.CmbxEndTimeHour, "CmbxEndTimeHour");
            this.CmbxEndTimeHour.Name = "CmbxEndTimeHour";
            this.CmbxEndTimeHour.SelectedIndexChanged += new System.EventHandler(this.CmbxEndTimeHour_SelectedIndexChanged);
            // 
            // CmbxStartTimeHour
            // 
            this.CmbxStartTimeHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxStartTimeHour.FormattingEnabled = true;
            this.CmbxStartTimeHour.Items.AddRange(new object[] {
            resources.GetString("CmbxStartTimeHour.Items"),
            resources.GetString("CmbxStartTimeHour.Items1"),
            resources.GetString("CmbxStartTimeHour.Items2"),
            resources.GetString("CmbxStartTimeHour.Items3"),
            resources.GetString("CmbxStartTimeHour.Items4"),
            resources.GetString("CmbxStartTimeHour.Items5"),
            resources.GetString("CmbxStartTimeHour.Items6"),
            resources.GetString("CmbxStartTimeHour.Items7"),
            resources.GetString("CmbxStartTimeHour.Items8"),
            resources.GetString("CmbxStartTimeHour.Items9"),
            resources.GetString("CmbxStartTimeHour.Items10"),
            resources.GetString("CmbxStartTimeHour.Items11"),
            resources.GetString("CmbxStartTimeHour.Items12"),
            resources.GetString("CmbxStartTimeHour.Items13"),
            resources.GetString("CmbxStartTimeHour.Items14"),
            resources.GetString("CmbxStartTimeHour.Items15"),
            resources.GetString("CmbxStartTimeHour.Items16"),
            resources.GetString("CmbxStartTimeHour.Items17"),
            resources.GetString("CmbxStartTimeHour.Items18"),
            resources.GetString("CmbxStartTimeHour.Items19"),
            resources.GetString("CmbxStartTimeHour.Items20"),
            resources.GetString("CmbxStartTimeHour.Items21"),
            resources.GetString("CmbxStartTimeHour.Items22"),
            resources.GetString("CmbxStartTimeHour.Items23")});
            resources.ApplyResources(this.CmbxStartTimeHour, "CmbxStartTimeHour");
            this.CmbxStartTimeHour.Name = "CmbxStartTimeHour";
            // 
            // lblStartdaytype
            // 
            resources.ApplyResources(this.lblStartdaytype, "lblStartdaytype");
            this.lblStartdaytype.Name = "lblStartdaytype";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnDayTypeDelete);
            this.groupBox5.Controls.Add(this.btnDayTypeUpdate);
            this.groupBox5.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // btnDayTypeDelete
            // 
            resources.ApplyResources(this.btnDayTypeDelete, "btnDayTypeDelete");
            this.btnDayTypeDelete.Name = "btnDayTypeDelete";
            this.btnDayTypeDelete.UseVisualStyleBackColor = true;
            this.btnDayTypeDelete.Click += new System.EventHandler(this.btnDayTypeDelete_Click);
            // 
            // btnDayTypeUpdate
            // 
            resources.ApplyResources(this.btnDayTypeUpdate, "btnDayTypeUpdate");
            this.btnDayTypeUpdate.Name = "btnDayTypeUpdate";
            this.btnDayTypeUpdate.UseVisualStyleBackColor = true;
            this.btnDayTypeUpdate.Click += new System.EventHandler(this.btnDayTypeUpdate_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.lvSelDayTypes);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // lvSelDayTypes
            // 
            this.lvSelDayTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSno,
            this.colDaytype,
            this.colStartTime,
            this.colEndtime,
            this.colRateReg,
            this.colMDReg});
            resources.ApplyResources(this.lvSelDayTypes, "lvSelDayTypes");
            this.lvSelDayTypes.FullRowSelect = true;
            this.lvSelDayTypes.GridLines = true;
            this.lvSelDayTypes.MultiSelect = false;
            this.lvSelDayTypes.Name = "lvSelDayTypes";
            this.lvSelDayTypes.UseCompatibleStateImageBehavior = false;
            this.lvSelDayTypes.View = System.Windows.Forms.View.Details;
            this.lvSelDayTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSelDayTypes_ItemCheck);
            this.lvSelDayTypes.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSelDayTypes_ItemSelectionChanged_1);
            // 
            // colSno
            // 
            resources.ApplyResources(this.colSno, "colSno");
            // 
            // colDaytype
            // 
            resources.ApplyResources(this.colDaytype, "colDaytype");
            // 
            // colStartTime
            // 
            resources.ApplyResources(this.colStartTime, "colStartTime");
            // 
            // colEndtime
            // 
            resources.ApplyResources(this.colEndtime, "colEndtime");
            // 
            // colRateReg
            // 
            resources.ApplyResources(this.colRateReg, "colRateReg");
            // 
            // colMDReg
            // 
            resources.ApplyResources(this.colMDReg, "colMDReg");
            // 
            // tbPgSeasonDefinition
            // 
            this.tbPgSeasonDefinition.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tbPgSeasonDefinition, "tbPgSeasonDefinition");
            this.tbPgSeasonDefinition.Name = "tbPgSeasonDefinition";
            this.tbPgSeasonDefinition.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblSeasonDefinition);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblSeasonDefinition
            // 
            resources.ApplyResources(this.lblSeasonDefinition, "lblSeasonDefinition");
            this.lblSeasonDefinition.ForeColor = System.Drawing.Color.Blue;
            this.lblSeasonDefinition.Name = "lblSeasonDefinition";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.grpbxSelSeasonList);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.GrpBxDayTypeSel);
            this.panel3.Controls.Add(this.GrpBxSeasondef);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // grpbxSelSeasonList
            // 
            this.grpbxSelSeasonList.Controls.Add(this.lvSelSeasonlist);
            resources.ApplyResources(this.grpbxSelSeasonList, "grpbxSelSeasonList");
            this.grpbxSelSeasonList.Name = "grpbxSelSeasonList";
            this.grpbxSelSeasonList.TabStop = false;
            // 
            // lvSelSeasonlist
            // 
            this.lvSelSeasonlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SsnColSno,
            this.SsnColDate,
            this.SsnColDOW,
            this.SsnColMon,
            this.SsnColTue,
            this.SsnColWed,
            this.SsnColThu,
            this.SsnColFri,
            this.SsnColSat,
            this.SsnColSun});
            resources.ApplyResources(this.lvSelSeasonlist, "lvSelSeasonlist");
            this.lvSelSeasonlist.FullRowSelect = true;
            this.lvSelSeasonlist.GridLines = true;
            this.lvSelSeasonlist.Name = "lvSelSeasonlist";
            this.lvSelSeasonlist.UseCompatibleStateImageBehavior = false;
            this.lvSelSeasonlist.View = System.Windows.Forms.View.Details;
            this.lvSelSeasonlist.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSelSeasonlist_ItemSelectionChanged);
            // 
            // SsnColSno
            // 
            resources.ApplyResources(this.SsnColSno, "SsnColSno");
            // 
            // SsnColDate
            // 
            resources.ApplyResources(this.SsnColDate, "SsnColDate");
            // 
            // SsnColDOW
            // 
            resources.ApplyResources(this.SsnColDOW, "SsnColDOW");
            // 
            // SsnColMon
            // 
            resources.ApplyResources(this.SsnColMon, "SsnColMon");
            // 
            // SsnColTue
            // 
            resources.ApplyResources(this.SsnColTue, "SsnColTue");
            // 
            // SsnColWed
            // 
            resources.ApplyResources(this.SsnColWed, "SsnColWed");
            // 
            // SsnColThu
            // 
            resources.ApplyResources(this.SsnColThu, "SsnColThu");
            // 
            // SsnColFri
            // 
            resources.ApplyResources(this.SsnColFri, "SsnColFri");
            // 
            // SsnColSat
            // 
            resources.ApplyResources(this.SsnColSat, "SsnColSat");
            // 
            // SsnColSun
            // 
            resources.ApplyResources(this.SsnColSun, "SsnColSun");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDelete);
            this.groupBox3.Controls.Add(this.btnUpdate);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // GrpBxDayTypeSel
            // 
            this.GrpBxDayTypeSel.Controls.Add(this.groupBox2);
            this.GrpBxDayTypeSel.Controls.Add(this.lblSelDays);
            this.GrpBxDayTypeSel.Controls.Add(this.CmbxSeasonDayType);
            this.GrpBxDayTypeSel.Controls.Add(this.lblDayTypeSelection);
            resources.ApplyResources(this.GrpBxDayTypeSel, "GrpBxDayTypeSel");
            this.GrpBxDayTypeSel.Name = "GrpBxDayTypeSel";
            this.GrpBxDayTypeSel.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbSun);
            this.groupBox2.Controls.Add(this.cbSat);
            this.groupBox2.Controls.Add(this.cbFri);
            this.groupBox2.Controls.Add(this.cbThu);
            this.groupBox2.Controls.Add(this.cbWed);
            this.groupBox2.Controls.Add(this.cbTue);
            this.groupBox2.Controls.Add(this.cbMon);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cbSun
            // 
            resources.ApplyResources(this.cbSun, "cbSun");
            this.cbSun.Name = "cbSun";
            this.cbSun.UseVisualStyleBackColor = true;
            // 
            // cbSat
            // 
            resources.ApplyResources(this.cbSat, "cbSat");
            this.cbSat.Name = "cbSat";
            this.cbSat.UseVisualStyleBackColor = true;
            // 
            // cbFri
            // 
            resources.ApplyResources(this.cbFri, "cbFri");
            this.cbFri.Name = "cbFri";
            this.cbFri.UseVisualStyleBackColor = true;
            // 
            // cbThu
            // 
            resources.ApplyResources(this.cbThu, "cbThu");
            this.cbThu.Name = "cbThu";
            this.cbThu.Tag = "`";
            this.cbThu.UseVisualStyleBackColor = true;
            // 
            // cbWed
            // 
            resources.ApplyResources(this.cbWed, "cbWed");
            this.cbWed.Name = "cbWed";
            this.cbWed.UseVisualStyleBackColor = true;
            // 
            // cbTue
            // 
            resources.ApplyResources(this.cbTue, "cbTue");
            this.cbTue.Name = "cbTue";
            this.cbTue.UseVisualStyleBackColor = true;
            // 
            // cbMon
            // 
            resources.ApplyResources(this.cbMon, "cbMon");
            this.cbMon.Name = "cbMon";
            this.cbMon.UseVisualStyleBackColor = true;
            // 
            // lblSelDays
            // 
            resources.ApplyResources(this.lblSelDays, "lblSelDays");
            this.lblSelDays.Name = "lblSelDays";
            // 
            // CmbxSeasonDayType
            // 
            this.CmbxSeasonDayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxSeasonDayType.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxSeasonDayType, "CmbxSeasonDayType");
            this.CmbxSeasonDayType.Name = "CmbxSeasonDayType";
            // 
            // lblDayTypeSelection
            // 
            resources.ApplyResources(this.lblDayTypeSelection, "lblDayTypeSelection");
            this.lblDayTypeSelection.Name = "lblDayTypeSelection";
            // 
            // GrpBxSeasondef
            // 
            this.GrpBxSeasondef.Controls.Add(this.dtpSeasondate);
            this.GrpBxSeasondef.Controls.Add(this.cmbxSeasonStart);
            this.GrpBxSeasondef.Controls.Add(this.lblSeasonStart);
            this.GrpBxSeasondef.Controls.Add(this.lblSeasonDate);
            resources.ApplyResources(this.GrpBxSeasondef, "GrpBxSeasondef");
            this.GrpBxSeasondef.Name = "GrpBxSeasondef";
            this.GrpBxSeasondef.TabStop = false;
            // 
            // dtpSeasondate
            // 
            this.dtpSeasondate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpSeasondate, "dtpSeasondate");
            this.dtpSeasondate.MaxDate = new System.DateTime(2115, 12, 31, 0, 0, 0, 0);
            this.dtpSeasondate.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.dtpSeasondate.Name = "dtpSeasondate";
            // 
            // cmbxSeasonStart
            // 
            this.cmbxSeasonStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxSeasonStart.FormattingEnabled = true;
            resources.ApplyResources(this.cmbxSeasonStart, "cmbxSeasonStart");
            this.cmbxSeasonStart.Name = "cmbxSeasonStart";
            // 
            // lblSeasonStart
            // 
            resources.ApplyResources(this.lblSeasonStart, "lblSeasonStart");
            this.lblSeasonStart.Name = "lblSeasonStart";
            // 
            // lblSeasonDate
            // 
            resources.ApplyResources(this.lblSeasonDate, "lblSeasonDate");
            this.lblSeasonDate.Name = "lblSeasonDate";
            // 
            // tbMDTrigger
            // 
            this.tbMDTrigger.Controls.Add(this.panel11);
            this.tbMDTrigger.Controls.Add(this.panel10);
            this.tbMDTrigger.Controls.Add(this.panel9);
            resources.ApplyResources(this.tbMDTrigger, "tbMDTrigger");
            this.tbMDTrigger.Name = "tbMDTrigger";
            this.tbMDTrigger.UseVisualStyleBackColor = true;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.groupBox8);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.lvSelMDTrigParam);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // lvSelMDTrigParam
            // 
            this.lvSelMDTrigParam.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColHdrMDTrigger,
            this.ColParameter});
            resources.ApplyResources(this.lvSelMDTrigParam, "lvSelMDTrigParam");
            this.lvSelMDTrigParam.FullRowSelect = true;
            this.lvSelMDTrigParam.GridLines = true;
            this.lvSelMDTrigParam.LargeImageList = this.imageList1;
            this.lvSelMDTrigParam.MultiSelect = false;
            this.lvSelMDTrigParam.Name = "lvSelMDTrigParam";
            this.lvSelMDTrigParam.StateImageList = this.imageList1;
            this.lvSelMDTrigParam.UseCompatibleStateImageBehavior = false;
            this.lvSelMDTrigParam.View = System.Windows.Forms.View.Details;
            this.lvSelMDTrigParam.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSelMDTrigParam_ItemSelectionChanged);
            // 
            // ColHdrMDTrigger
            // 
            resources.ApplyResources(this.ColHdrMDTrigger, "ColHdrMDTrigger");
            // 
            // ColParameter
            // 
            resources.ApplyResources(this.ColParameter, "ColParameter");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.groupBox7);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnUpdtTrigger);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // btnUpdtTrigger
            // 
            resources.ApplyResources(this.btnUpdtTrigger, "btnUpdtTrigger");
            this.btnUpdtTrigger.Name = "btnUpdtTrigger";
            this.btnUpdtTrigger.UseVisualStyleBackColor = true;
            this.btnUpdtTrigger.Click += new System.EventHandler(this.btnUpdtTrigger_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.GrpBxMDTrigger);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // GrpBxMDTrigger
            // 
            this.GrpBxMDTrigger.Controls.Add(this.CmbxTriggerParameters);
            this.GrpBxMDTrigger.Controls.Add(this.CmbxMDTriggerReg);
            this.GrpBxMDTrigger.Controls.Add(this.lblEnergyParameters);
            this.GrpBxMDTrigger.Controls.Add(this.lblMDRegTrig);
            resources.ApplyResources(this.GrpBxMDTrigger, "GrpBxMDTrigger");
            this.GrpBxMDTrigger.Name = "GrpBxMDTrigger";
            this.GrpBxMDTrigger.TabStop = false;
            // 
            // CmbxTriggerParameters
            // 
            this.CmbxTriggerParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxTriggerParameters.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxTriggerParameters, "CmbxTriggerParameters");
            this.CmbxTriggerParameters.Name = "CmbxTriggerParameters";
            // 
            // CmbxMDTriggerReg
            // 
            this.CmbxMDTriggerReg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxMDTriggerReg.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxMDTriggerReg, "CmbxMDTriggerReg");
            this.CmbxMDTriggerReg.Name = "CmbxMDTriggerReg";
            // 
            // lblEnergyParameters
            // 
            resources.ApplyResources(this.lblEnergyParameters, "lblEnergyParameters");
            this.lblEnergyParameters.Name = "lblEnergyParameters";
            // 
            // lblMDRegTrig
            // 
            resources.ApplyResources(this.lblMDRegTrig, "lblMDRegTrig");
            this.lblMDRegTrig.Name = "lblMDRegTrig";
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            this.pnlStatusMsg.MouseHover += new System.EventHandler(this.pnlStatusMsg_MouseHover);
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
            this.toolTipSTOD.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = 5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            this.FdgLblErrorMsg.MouseHover += new System.EventHandler(this.pnlStatusMsg_MouseHover);
            // 
            // toolTipSTOD
            // 
            this.toolTipSTOD.IsBalloon = true;
            // 
            // STODFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "STODFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.STODFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.STODFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.tbStod.ResumeLayout(false);
            this.tbPgGeneral.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.GrpBxStodChannels.ResumeLayout(false);
            this.tbCtrlChannelStod.ResumeLayout(false);
            this.tbPgPrimaryChannel.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.GrpBxPrimaryRateChannelMD.ResumeLayout(false);
            this.GrpBxSTODOffset.ResumeLayout(false);
            this.GrpBxSTODOffset.PerformLayout();
            this.grpBxDIP.ResumeLayout(false);
            this.grpBxDIP.PerformLayout();
            this.pnlDSP.ResumeLayout(false);
            this.pnlDSP.PerformLayout();
            this.tbPgDayTypes.ResumeLayout(false);
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.grpbxMDRegister.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.tbPgSeasonDefinition.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.grpbxSelSeasonList.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.GrpBxDayTypeSel.ResumeLayout(false);
            this.GrpBxDayTypeSel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.GrpBxSeasondef.ResumeLayout(false);
            this.GrpBxSeasondef.PerformLayout();
            this.tbMDTrigger.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.GrpBxMDTrigger.ResumeLayout(false);
            this.GrpBxMDTrigger.PerformLayout();
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TabControl tbStod;
        private System.Windows.Forms.TabPage tbPgGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox GrpBxStodChannels;
        private System.Windows.Forms.TabControl tbCtrlChannelStod;
        private System.Windows.Forms.TabPage tbPgPrimaryChannel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvPrimaryChnRate;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox GrpBxPrimaryRateChannelMD;
        private System.Windows.Forms.ListView lvPrimaryChnMD;
        private System.Windows.Forms.ColumnHeader colSelect;
        private System.Windows.Forms.ColumnHeader colEnergyName;
        private System.Windows.Forms.TabPage tbPgSecChannel;
        private System.Windows.Forms.GroupBox GrpBxSTODOffset;
        private System.Windows.Forms.ComboBox CmbxStodTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ComboBox CmbxStodOffset;
        private System.Windows.Forms.Label lblStodOffset;
        private System.Windows.Forms.GroupBox grpBxDIP;
        private System.Windows.Forms.ComboBox CmbxDIPPeriod;
        private System.Windows.Forms.Label lblDIPperiod;
        private System.Windows.Forms.TabPage tbPgSeasonDefinition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblSeasonDefinition;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox grpbxSelSeasonList;
        private System.Windows.Forms.ListView lvSelSeasonlist;
        private System.Windows.Forms.ColumnHeader SsnColDate;
        private System.Windows.Forms.ColumnHeader SsnColDOW;
        private System.Windows.Forms.ColumnHeader SsnColMon;
        private System.Windows.Forms.ColumnHeader SsnColTue;
        private System.Windows.Forms.ColumnHeader SsnColWed;
        private System.Windows.Forms.ColumnHeader SsnColThu;
        private System.Windows.Forms.ColumnHeader SsnColFri;
        private System.Windows.Forms.ColumnHeader SsnColSat;
        private System.Windows.Forms.ColumnHeader SsnColSun;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.GroupBox GrpBxDayTypeSel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbSun;
        private System.Windows.Forms.CheckBox cbSat;
        private System.Windows.Forms.CheckBox cbFri;
        private System.Windows.Forms.CheckBox cbThu;
        private System.Windows.Forms.CheckBox cbWed;
        private System.Windows.Forms.CheckBox cbTue;
        private System.Windows.Forms.CheckBox cbMon;
        private System.Windows.Forms.Label lblSelDays;
        private System.Windows.Forms.ComboBox CmbxSeasonDayType;
        private System.Windows.Forms.Label lblDayTypeSelection;
        private System.Windows.Forms.GroupBox GrpBxSeasondef;
        private System.Windows.Forms.DateTimePicker dtpSeasondate;
        private System.Windows.Forms.ComboBox cmbxSeasonStart;
        private System.Windows.Forms.Label lblSeasonStart;
        private System.Windows.Forms.Label lblSeasonDate;
        private System.Windows.Forms.TabPage tbPgDayTypes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblDayTypes;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox grpbxMDRegister;
        private System.Windows.Forms.CheckedListBox ChklbMDRegister;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblRateReg;
        private System.Windows.Forms.ComboBox CmbxRateReg;
        private System.Windows.Forms.ComboBox cmbxDaytype;
        private System.Windows.Forms.Label lblDayType;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.ComboBox CmbxEndTimeHour;
        private System.Windows.Forms.ComboBox CmbxStartTimeHour;
        private System.Windows.Forms.Label lblStartdaytype;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnDayTypeDelete;
        private System.Windows.Forms.Button btnDayTypeUpdate;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ListView lvSelDayTypes;
        private System.Windows.Forms.ColumnHeader colSno;
        private System.Windows.Forms.ColumnHeader colDaytype;
        private System.Windows.Forms.ColumnHeader colStartTime;
        private System.Windows.Forms.ColumnHeader colEndtime;
        private System.Windows.Forms.ColumnHeader colRateReg;
        private System.Windows.Forms.ColumnHeader colMDReg;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.TabPage tbMDTrigger;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.GroupBox GrpBxMDTrigger;
        private System.Windows.Forms.ComboBox CmbxTriggerParameters;
        private System.Windows.Forms.ComboBox CmbxMDTriggerReg;
        private System.Windows.Forms.Label lblEnergyParameters;
        private System.Windows.Forms.Label lblMDRegTrig;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnUpdtTrigger;
        private System.Windows.Forms.ListView lvSelMDTrigParam;
        private System.Windows.Forms.ColumnHeader ColHdrMDTrigger;
        private System.Windows.Forms.ColumnHeader ColParameter;
        private System.Windows.Forms.GroupBox GrpBxDSP;
        private System.Windows.Forms.ComboBox CmbxDSPPrd;
        private System.Windows.Forms.Label lblDSP;
        private System.Windows.Forms.ColumnHeader SsnColSno;
        private System.Windows.Forms.ComboBox CmbxEndTimeMins;
        private System.Windows.Forms.ComboBox CmbxStartTimeMins;
        private System.Windows.Forms.Label lblEndTimeColon;
        private System.Windows.Forms.Label lblStartTimeColon;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Panel pnlDSP;
        private System.Windows.Forms.ComboBox cmbBxDemandType;
        private System.Windows.Forms.Label lblDemaandType;
        private System.Windows.Forms.ToolTip toolTipSTOD;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label label1;
    }
}
