using NorriLiaMeters.Frames;

namespace NorriLiaMeters.Frames.Configuration
{
    partial class TariffBlockHybidTiersFrame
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TariffBlockHybidTiersFrame));
            this.TabConImpExp = new System.Windows.Forms.TabControl();
            this.tpImport = new System.Windows.Forms.TabPage();
            this.tpExport = new System.Windows.Forms.TabPage();
            this.tpCalDefinitions = new System.Windows.Forms.TabPage();
            this.tabCntrlCalDefinitions = new System.Windows.Forms.TabControl();
            this.tabPageDaydefinition = new System.Windows.Forms.TabPage();
            this.grpbxDayList = new System.Windows.Forms.GroupBox();
            this.btnSaveDay = new System.Windows.Forms.Button();
            this.btnRemoveDay = new System.Windows.Forms.Button();
            this.btnAddNewDay = new System.Windows.Forms.Button();
            this.grdDayList = new System.Windows.Forms.DataGridView();
            this.ColDayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpbxDayDefinitionList = new System.Windows.Forms.GroupBox();
            this.grdDayDefinitionList = new System.Windows.Forms.DataGridView();
            this.ColDayID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImportTier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExportTier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColImportIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExportIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAuxSwitch1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnRemoveDD = new System.Windows.Forms.Button();
            this.grpbxDayDefinition = new System.Windows.Forms.GroupBox();
            this.cmbxStartTimeMM = new System.Windows.Forms.ComboBox();
            this.cmbxStartTimeHH = new System.Windows.Forms.ComboBox();
            this.btnAddDD = new System.Windows.Forms.Button();
            this.cmbxExpTierDD = new System.Windows.Forms.ComboBox();
            this.lblExpTierDD = new System.Windows.Forms.Label();
            this.cmbxImpTierDD = new System.Windows.Forms.ComboBox();
            this.lblImpTierDD = new System.Windows.Forms.Label();
            this.lblStartTimeDD = new System.Windows.Forms.Label();
            this.tabPageWeekDefinition = new System.Windows.Forms.TabPage();
            this.btnAddWeek = new System.Windows.Forms.Button();
            this.grpbxWeekDefinitionList = new System.Windows.Forms.GroupBox();
            this.btnRemoveWeek = new System.Windows.Forms.Button();
            this.grdWeekDefinitionList = new System.Windows.Forms.DataGridView();
            this.ColWeekNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMonday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTuesday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWednesday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColThrusday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFriday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSaturday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSunday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmbxsunday = new System.Windows.Forms.ComboBox();
            this.cmbxsaturday = new System.Windows.Forms.ComboBox();
            this.lblSunday = new System.Windows.Forms.Label();
            this.cmbxfriday = new System.Windows.Forms.ComboBox();
            this.cmbxthrusday = new System.Windows.Forms.ComboBox();
            this.cmbxwednesday = new System.Windows.Forms.ComboBox();
            this.lblMonday = new System.Windows.Forms.Label();
            this.cmbxtuesday = new System.Windows.Forms.ComboBox();
            this.lblTuesday = new System.Windows.Forms.Label();
            this.cmbxmonday = new System.Windows.Forms.ComboBox();
            this.lblWednesday = new System.Windows.Forms.Label();
            this.lblThrusday = new System.Windows.Forms.Label();
            this.lblFriday = new System.Windows.Forms.Label();
            this.lblSaturday = new System.Windows.Forms.Label();
            this.tabPageSeasonDefinition = new System.Windows.Forms.TabPage();
            this.btnAddSeason = new System.Windows.Forms.Button();
            this.grpbxSeasonDefinitionList = new System.Windows.Forms.GroupBox();
            this.btnRemoveSeason = new System.Windows.Forms.Button();
            this.grdSeasonDefinitionList = new System.Windows.Forms.DataGridView();
            this.ColSeasonNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartDateValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColWeekID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dttmepckrSeasonStrtDte = new System.Windows.Forms.DateTimePicker();
            this.cmbxWeekID = new System.Windows.Forms.ComboBox();
            this.lblWeekID = new System.Windows.Forms.Label();
            this.lblSeasonStartDate = new System.Windows.Forms.Label();
            this.tabPageSpDaysDefinition = new System.Windows.Forms.TabPage();
            this.chkbxisreoccurring = new System.Windows.Forms.CheckBox();
            this.cmbxDayIDReference = new System.Windows.Forms.ComboBox();
            this.dtTmePckrSpecialDayDate = new System.Windows.Forms.DateTimePicker();
            this.btnAddTOUSpDs = new System.Windows.Forms.Button();
            this.lblDayIDReference = new System.Windows.Forms.Label();
            this.lblSpecialDayDate = new System.Windows.Forms.Label();
            this.grpbxTOUSpacialDaysList = new System.Windows.Forms.GroupBox();
            this.grdSpecialDaysList = new System.Windows.Forms.DataGridView();
            this.ColSpDayNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIsReoccurring = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSpDayDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSPdateValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSpDayID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRemoveTOUSpDs = new System.Windows.Forms.Button();
            this.grpbxTOUCalender = new System.Windows.Forms.GroupBox();
            this.lblCalTmeRefMsg = new System.Windows.Forms.Label();
            this.txtbxCalName = new System.Windows.Forms.TextBox();
            this.cmbxCalTimeRef = new System.Windows.Forms.ComboBox();
            this.lblCalName = new System.Windows.Forms.Label();
            this.lblCalTimeRef = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.tariffschemeImport = new Tariffscheme();
            this.tariffschemeExport = new Tariffscheme();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.TabConImpExp.SuspendLayout();
            this.tpImport.SuspendLayout();
            this.tpExport.SuspendLayout();
            this.tpCalDefinitions.SuspendLayout();
            this.tabCntrlCalDefinitions.SuspendLayout();
            this.tabPageDaydefinition.SuspendLayout();
            this.grpbxDayList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDayList)).BeginInit();
            this.grpbxDayDefinitionList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDayDefinitionList)).BeginInit();
            this.grpbxDayDefinition.SuspendLayout();
            this.tabPageWeekDefinition.SuspendLayout();
            this.grpbxWeekDefinitionList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWeekDefinitionList)).BeginInit();
            this.tabPageSeasonDefinition.SuspendLayout();
            this.grpbxSeasonDefinitionList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSeasonDefinitionList)).BeginInit();
            this.tabPageSpDaysDefinition.SuspendLayout();
            this.grpbxTOUSpacialDaysList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSpecialDaysList)).BeginInit();
            this.grpbxTOUCalender.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Location = new System.Drawing.Point(2165, 6);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 1425);
            this.bottomPanel.Size = new System.Drawing.Size(672, 41);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(1933, 6);
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Controls.Add(this.TabConImpExp);
            this.contentPanel.Size = new System.Drawing.Size(672, 1442);
            // 
            // TabConImpExp
            // 
            this.TabConImpExp.Controls.Add(this.tpImport);
            this.TabConImpExp.Controls.Add(this.tpExport);
            this.TabConImpExp.Controls.Add(this.tpCalDefinitions);
            this.TabConImpExp.Location = new System.Drawing.Point(3, 6);
            this.TabConImpExp.Name = "TabConImpExp";
            this.TabConImpExp.SelectedIndex = 0;
            this.TabConImpExp.Size = new System.Drawing.Size(662, 1380);
            this.TabConImpExp.TabIndex = 5;
            this.TabConImpExp.SelectedIndexChanged += new System.EventHandler(this.TabConImpExp_SelectedIndexChanged);
            // 
            // tpImport
            // 
            this.tpImport.Controls.Add(this.tariffschemeImport);
            this.tpImport.Location = new System.Drawing.Point(4, 22);
            this.tpImport.Name = "tpImport";
            this.tpImport.Size = new System.Drawing.Size(654, 1354);
            this.tpImport.TabIndex = 3;
            this.tpImport.Text = "Import";
            this.tpImport.UseVisualStyleBackColor = true;
            // 
            // tpExport
            // 
            this.tpExport.Controls.Add(this.tariffschemeExport);
            this.tpExport.Location = new System.Drawing.Point(4, 22);
            this.tpExport.Name = "tpExport";
            this.tpExport.Padding = new System.Windows.Forms.Padding(3);
            this.tpExport.Size = new System.Drawing.Size(654, 1354);
            this.tpExport.TabIndex = 2;
            this.tpExport.Text = "Export";
            this.tpExport.UseVisualStyleBackColor = true;
            // 
            // tpCalDefinitions
            // 
            this.tpCalDefinitions.Controls.Add(this.tabCntrlCalDefinitions);
            this.tpCalDefinitions.Controls.Add(this.grpbxTOUCalender);
            this.tpCalDefinitions.Location = new System.Drawing.Point(4, 22);
            this.tpCalDefinitions.Name = "tpCalDefinitions";
            this.tpCalDefinitions.Size = new System.Drawing.Size(654, 1354);
            this.tpCalDefinitions.TabIndex = 4;
            this.tpCalDefinitions.Text = "Calendar Definitions";
            this.tpCalDefinitions.UseVisualStyleBackColor = true;
            // 
            // tabCntrlCalDefinitions
            // 
            this.tabCntrlCalDefinitions.Controls.Add(this.tabPageDaydefinition);
            this.tabCntrlCalDefinitions.Controls.Add(this.tabPageWeekDefinition);
            this.tabCntrlCalDefinitions.Controls.Add(this.tabPageSeasonDefinition);
            this.tabCntrlCalDefinitions.Controls.Add(this.tabPageSpDaysDefinition);
            this.tabCntrlCalDefinitions.Location = new System.Drawing.Point(8, 100);
            this.tabCntrlCalDefinitions.Name = "tabCntrlCalDefinitions";
            this.tabCntrlCalDefinitions.SelectedIndex = 0;
            this.tabCntrlCalDefinitions.Size = new System.Drawing.Size(647, 480);
            this.tabCntrlCalDefinitions.TabIndex = 3;
            this.tabCntrlCalDefinitions.SelectedIndexChanged += new System.EventHandler(this.tabCntrlCalDefinitions_SelectedIndexChanged);
            // 
            // tabPageDaydefinition
            // 
            this.tabPageDaydefinition.Controls.Add(this.grpbxDayList);
            this.tabPageDaydefinition.Controls.Add(this.grpbxDayDefinitionList);
            this.tabPageDaydefinition.Controls.Add(this.grpbxDayDefinition);
            this.tabPageDaydefinition.Location = new System.Drawing.Point(4, 22);
            this.tabPageDaydefinition.Name = "tabPageDaydefinition";
            this.tabPageDaydefinition.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDaydefinition.Size = new System.Drawing.Size(639, 454);
            this.tabPageDaydefinition.TabIndex = 0;
            this.tabPageDaydefinition.Text = "Day Definition";
            this.tabPageDaydefinition.UseVisualStyleBackColor = true;
            // 
            // grpbxDayList
            // 
            this.grpbxDayList.Controls.Add(this.btnSaveDay);
            this.grpbxDayList.Controls.Add(this.btnRemoveDay);
            this.grpbxDayList.Controls.Add(this.btnAddNewDay);
            this.grpbxDayList.Controls.Add(this.grdDayList);
            this.grpbxDayList.Location = new System.Drawing.Point(4, 5);
            this.grpbxDayList.Name = "grpbxDayList";
            this.grpbxDayList.Size = new System.Drawing.Size(161, 442);
            this.grpbxDayList.TabIndex = 2;
            this.grpbxDayList.TabStop = false;
            this.grpbxDayList.Text = "Day List";
            // 
            // btnSaveDay
            // 
            this.btnSaveDay.Location = new System.Drawing.Point(9, 61);
            this.btnSaveDay.Name = "btnSaveDay";
            this.btnSaveDay.Size = new System.Drawing.Size(143, 23);
            this.btnSaveDay.TabIndex = 3;
            this.btnSaveDay.Text = "Save ";
            this.btnSaveDay.UseVisualStyleBackColor = true;
            this.btnSaveDay.Click += new System.EventHandler(this.btnSaveDay_Click);
            // 
            // btnRemoveDay
            // 
            this.btnRemoveDay.Location = new System.Drawing.Point(7, 409);
            this.btnRemoveDay.Name = "btnRemoveDay";
            this.btnRemoveDay.Size = new System.Drawing.Size(143, 23);
            this.btnRemoveDay.TabIndex = 2;
            this.btnRemoveDay.Text = "Remove Day";
            this.btnRemoveDay.UseVisualStyleBackColor = true;
            this.btnRemoveDay.Click += new System.EventHandler(this.btnRemoveDay_Click);
            // 
            // btnAddNewDay
            // 
            this.btnAddNewDay.Location = new System.Drawing.Point(9, 28);
            this.btnAddNewDay.Name = "btnAddNewDay";
            this.btnAddNewDay.Size = new System.Drawing.Size(143, 23);
            this.btnAddNewDay.TabIndex = 1;
            this.btnAddNewDay.Text = "Add New Day";
            this.btnAddNewDay.UseVisualStyleBackColor = true;
            this.btnAddNewDay.Click += new System.EventHandler(this.btnAddNewDay_Click);
            // 
            // grdDayList
            // 
            this.grdDayList.AllowUserToAddRows = false;
            this.grdDayList.AllowUserToDeleteRows = false;
            this.grdDayList.AllowUserToOrderColumns = true;
            this.grdDayList.AllowUserToResizeRows = false;
            this.grdDayList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdDayList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDayList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDayName});
            this.grdDayList.Location = new System.Drawing.Point(10, 98);
            this.grdDayList.Name = "grdDayList";
            this.grdDayList.RowHeadersVisible = false;
            this.grdDayList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDayList.Size = new System.Drawing.Size(140, 307);
            this.grdDayList.TabIndex = 0;
            this.grdDayList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdDayList_CellClick);
            this.grdDayList.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.grdDayList_PreviewKeyDown);
            this.grdDayList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDayList_KeyDown);
            // 
            // ColDayName
            // 
            this.ColDayName.HeaderText = "Day";
            this.ColDayName.Name = "ColDayName";
            this.ColDayName.ReadOnly = true;
            this.ColDayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // grpbxDayDefinitionList
            // 
            this.grpbxDayDefinitionList.Controls.Add(this.grdDayDefinitionList);
            this.grpbxDayDefinitionList.Controls.Add(this.btnRemoveDD);
            this.grpbxDayDefinitionList.Location = new System.Drawing.Point(171, 134);
            this.grpbxDayDefinitionList.Name = "grpbxDayDefinitionList";
            this.grpbxDayDefinitionList.Size = new System.Drawing.Size(461, 313);
            this.grpbxDayDefinitionList.TabIndex = 1;
            this.grpbxDayDefinitionList.TabStop = false;
            this.grpbxDayDefinitionList.Text = "Day Definition List";
            // 
            // grdDayDefinitionList
            // 
            this.grdDayDefinitionList.AllowUserToAddRows = false;
            this.grdDayDefinitionList.AllowUserToDeleteRows = false;
            this.grdDayDefinitionList.AllowUserToResizeRows = false;
            this.grdDayDefinitionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdDayDefinitionList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdDayDefinitionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDayDefinitionList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDayID,
            this.colStartTime,
            this.colImportTier,
            this.colExportTier,
            this.ColImportIndex,
            this.ColExportIndex,
            this.ColAuxSwitch1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdDayDefinitionList.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdDayDefinitionList.Location = new System.Drawing.Point(9, 19);
            this.grdDayDefinitionList.Name = "grdDayDefinitionList";
            this.grdDayDefinitionList.RowHeadersVisible = false;
            this.grdDayDefinitionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDayDefinitionList.Size = new System.Drawing.Size(443, 259);
            this.grdDayDefinitionList.TabIndex = 1;
            // 
            // ColDayID
            // 
            this.ColDayID.HeaderText = "Day ID";
            this.ColDayID.MinimumWidth = 100;
            this.ColDayID.Name = "ColDayID";
            this.ColDayID.ReadOnly = true;
            this.ColDayID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColDayID.Visible = false;
            // 
            // colStartTime
            // 
            this.colStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colStartTime.HeaderText = "Start Time";
            this.colStartTime.MinimumWidth = 100;
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            this.colStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colImportTier
            // 
            this.colImportTier.HeaderText = "Import Tier";
            this.colImportTier.Name = "colImportTier";
            this.colImportTier.ReadOnly = true;
            this.colImportTier.Visible = false;
            // 
            // colExportTier
            // 
            this.colExportTier.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colExportTier.HeaderText = "Export Tier";
            this.colExportTier.MinimumWidth = 100;
            this.colExportTier.Name = "colExportTier";
            this.colExportTier.ReadOnly = true;
            this.colExportTier.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colExportTier.Visible = false;
            // 
            // ColImportIndex
            // 
            this.ColImportIndex.HeaderText = "Import Index";
            this.ColImportIndex.Name = "ColImportIndex";
            this.ColImportIndex.ReadOnly = true;
            this.ColImportIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColImportIndex.Visible = false;
            // 
            // ColExportIndex
            // 
            this.ColExportIndex.HeaderText = "Export Index";
            this.ColExportIndex.Name = "ColExportIndex";
            this.ColExportIndex.ReadOnly = true;
            this.ColExportIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColExportIndex.Visible = false;
            // 
            // ColAuxSwitch1
            // 
            this.ColAuxSwitch1.HeaderText = "Aux Switch1";
            this.ColAuxSwitch1.Name = "AuxSwitch1";
            // 
            // btnRemoveDD
            // 
            this.btnRemoveDD.Location = new System.Drawing.Point(310, 281);
            this.btnRemoveDD.Name = "btnRemoveDD";
            this.btnRemoveDD.Size = new System.Drawing.Size(143, 23);
            this.btnRemoveDD.TabIndex = 12;
            this.btnRemoveDD.Text = "Remove";
            this.btnRemoveDD.UseVisualStyleBackColor = true;
            this.btnRemoveDD.Click += new System.EventHandler(this.btnRemoveDD_Click);
            // 
            // grpbxDayDefinition
            // 
            this.grpbxDayDefinition.Controls.Add(this.cmbxStartTimeMM);
            this.grpbxDayDefinition.Controls.Add(this.cmbxStartTimeHH);
            this.grpbxDayDefinition.Controls.Add(this.btnAddDD);
            this.grpbxDayDefinition.Controls.Add(this.cmbxExpTierDD);
            this.grpbxDayDefinition.Controls.Add(this.lblExpTierDD);
            this.grpbxDayDefinition.Controls.Add(this.cmbxImpTierDD);
            this.grpbxDayDefinition.Controls.Add(this.lblImpTierDD);
            this.grpbxDayDefinition.Controls.Add(this.lblStartTimeDD);
            this.grpbxDayDefinition.Location = new System.Drawing.Point(171, 5);
            this.grpbxDayDefinition.Name = "grpbxDayDefinition";
            this.grpbxDayDefinition.Size = new System.Drawing.Size(461, 128);
            this.grpbxDayDefinition.TabIndex = 0;
            this.grpbxDayDefinition.TabStop = false;
            this.grpbxDayDefinition.Text = "Day Definition";
            // 
            // cmbxStartTimeMM
            // 
            this.cmbxStartTimeMM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxStartTimeMM.FormattingEnabled = true;
            this.cmbxStartTimeMM.Items.AddRange(new object[] {
            "00",
            "30"});
            this.cmbxStartTimeMM.Location = new System.Drawing.Point(145, 31);
            this.cmbxStartTimeMM.Name = "cmbxStartTimeMM";
            this.cmbxStartTimeMM.Size = new System.Drawing.Size(58, 21);
            this.cmbxStartTimeMM.TabIndex = 13;
            // 
            // cmbxStartTimeHH
            // 
            this.cmbxStartTimeHH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxStartTimeHH.FormattingEnabled = true;
            this.cmbxStartTimeHH.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.cmbxStartTimeHH.Location = new System.Drawing.Point(83, 31);
            this.cmbxStartTimeHH.Name = "cmbxStartTimeHH";
            this.cmbxStartTimeHH.Size = new System.Drawing.Size(58, 21);
            this.cmbxStartTimeHH.TabIndex = 12;
            // 
            // btnAddDD
            // 
            this.btnAddDD.Location = new System.Drawing.Point(9, 98);
            this.btnAddDD.Name = "btnAddDD";
            this.btnAddDD.Size = new System.Drawing.Size(88, 23);
            this.btnAddDD.TabIndex = 11;
            this.btnAddDD.Text = "Add";
            this.btnAddDD.UseVisualStyleBackColor = true;
            this.btnAddDD.Click += new System.EventHandler(this.btnAddDD_Click);
            // 
            // cmbxExpTierDD
            // 
            this.cmbxExpTierDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxExpTierDD.FormattingEnabled = true;
            this.cmbxExpTierDD.Location = new System.Drawing.Point(311, 63);
            this.cmbxExpTierDD.Name = "cmbxExpTierDD";
            this.cmbxExpTierDD.Size = new System.Drawing.Size(121, 21);
            this.cmbxExpTierDD.TabIndex = 9;
            this.cmbxExpTierDD.Visible = false;
            // 
            // lblExpTierDD
            // 
            this.lblExpTierDD.AutoSize = true;
            this.lblExpTierDD.Location = new System.Drawing.Point(222, 66);
            this.lblExpTierDD.Name = "lblExpTierDD";
            this.lblExpTierDD.Size = new System.Drawing.Size(58, 13);
            this.lblExpTierDD.TabIndex = 8;
            this.lblExpTierDD.Text = "Export Tier";
            this.lblExpTierDD.Visible = false;
            // 
            // cmbxImpTierDD
            // 
            this.cmbxImpTierDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxImpTierDD.FormattingEnabled = true;
            this.cmbxImpTierDD.Location = new System.Drawing.Point(83, 63);
            this.cmbxImpTierDD.Name = "cmbxImpTierDD";
            this.cmbxImpTierDD.Size = new System.Drawing.Size(121, 21);
            this.cmbxImpTierDD.TabIndex = 10;
            this.cmbxImpTierDD.Visible = false;
            // 
            // lblImpTierDD
            // 
            this.lblImpTierDD.AutoSize = true;
            this.lblImpTierDD.Location = new System.Drawing.Point(9, 66);
            this.lblImpTierDD.Name = "lblImpTierDD";
            this.lblImpTierDD.Size = new System.Drawing.Size(57, 13);
            this.lblImpTierDD.TabIndex = 7;
            this.lblImpTierDD.Text = "Import Tier";
            this.lblImpTierDD.Visible = false;
            // 
            // lblStartTimeDD
            // 
            this.lblStartTimeDD.AutoSize = true;
            this.lblStartTimeDD.Location = new System.Drawing.Point(9, 31);
            this.lblStartTimeDD.Name = "lblStartTimeDD";
            this.lblStartTimeDD.Size = new System.Drawing.Size(55, 13);
            this.lblStartTimeDD.TabIndex = 6;
            this.lblStartTimeDD.Text = "Start Time";
            // 
            // tabPageWeekDefinition
            // 
            this.tabPageWeekDefinition.Controls.Add(this.btnAddWeek);
            this.tabPageWeekDefinition.Controls.Add(this.grpbxWeekDefinitionList);
            this.tabPageWeekDefinition.Controls.Add(this.cmbxsunday);
            this.tabPageWeekDefinition.Controls.Add(this.cmbxsaturday);
            this.tabPageWeekDefinition.Controls.Add(this.lblSunday);
            this.tabPageWeekDefinition.Controls.Add(this.cmbxfriday);
            this.tabPageWeekDefinition.Controls.Add(this.cmbxthrusday);
            this.tabPageWeekDefinition.Controls.Add(this.cmbxwednesday);
            this.tabPageWeekDefinition.Controls.Add(this.lblMonday);
            this.tabPageWeekDefinition.Controls.Add(this.cmbxtuesday);
            this.tabPageWeekDefinition.Controls.Add(this.lblTuesday);
            this.tabPageWeekDefinition.Controls.Add(this.cmbxmonday);
            this.tabPageWeekDefinition.Controls.Add(this.lblWednesday);
            this.tabPageWeekDefinition.Controls.Add(this.lblThrusday);
            this.tabPageWeekDefinition.Controls.Add(this.lblFriday);
            this.tabPageWeekDefinition.Controls.Add(this.lblSaturday);
            this.tabPageWeekDefinition.Location = new System.Drawing.Point(4, 22);
            this.tabPageWeekDefinition.Name = "tabPageWeekDefinition";
            this.tabPageWeekDefinition.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWeekDefinition.Size = new System.Drawing.Size(639, 454);
            this.tabPageWeekDefinition.TabIndex = 1;
            this.tabPageWeekDefinition.Text = "Week Definition";
            this.tabPageWeekDefinition.UseVisualStyleBackColor = true;
            // 
            // btnAddWeek
            // 
            this.btnAddWeek.Location = new System.Drawing.Point(6, 66);
            this.btnAddWeek.Name = "btnAddWeek";
            this.btnAddWeek.Size = new System.Drawing.Size(70, 23);
            this.btnAddWeek.TabIndex = 7;
            this.btnAddWeek.Text = "Add";
            this.btnAddWeek.UseVisualStyleBackColor = true;
            this.btnAddWeek.Click += new System.EventHandler(this.btnAddWeek_Click);
            // 
            // grpbxWeekDefinitionList
            // 
            this.grpbxWeekDefinitionList.Controls.Add(this.btnRemoveWeek);
            this.grpbxWeekDefinitionList.Controls.Add(this.grdWeekDefinitionList);
            this.grpbxWeekDefinitionList.Location = new System.Drawing.Point(9, 96);
            this.grpbxWeekDefinitionList.Name = "grpbxWeekDefinitionList";
            this.grpbxWeekDefinitionList.Size = new System.Drawing.Size(624, 342);
            this.grpbxWeekDefinitionList.TabIndex = 6;
            this.grpbxWeekDefinitionList.TabStop = false;
            this.grpbxWeekDefinitionList.Text = "Week Definition List";
            // 
            // btnRemoveWeek
            // 
            this.btnRemoveWeek.Location = new System.Drawing.Point(530, 314);
            this.btnRemoveWeek.Name = "btnRemoveWeek";
            this.btnRemoveWeek.Size = new System.Drawing.Size(88, 23);
            this.btnRemoveWeek.TabIndex = 1;
            this.btnRemoveWeek.Text = "Remove";
            this.btnRemoveWeek.UseVisualStyleBackColor = true;
            this.btnRemoveWeek.Click += new System.EventHandler(this.btnRemoveWeek_Click);
            // 
            // grdWeekDefinitionList
            // 
            this.grdWeekDefinitionList.AllowUserToAddRows = false;
            this.grdWeekDefinitionList.AllowUserToDeleteRows = false;
            this.grdWeekDefinitionList.AllowUserToResizeRows = false;
            this.grdWeekDefinitionList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdWeekDefinitionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdWeekDefinitionList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColWeekNo,
            this.ColMonday,
            this.ColTuesday,
            this.ColWednesday,
            this.ColThrusday,
            this.ColFriday,
            this.ColSaturday,
            this.ColSunday});
            this.grdWeekDefinitionList.Location = new System.Drawing.Point(7, 20);
            this.grdWeekDefinitionList.Name = "grdWeekDefinitionList";
            this.grdWeekDefinitionList.RowHeadersVisible = false;
            this.grdWeekDefinitionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdWeekDefinitionList.Size = new System.Drawing.Size(611, 290);
            this.grdWeekDefinitionList.TabIndex = 0;
            // 
            // ColWeekNo
            // 
            this.ColWeekNo.HeaderText = "Week No";
            this.ColWeekNo.Name = "ColWeekNo";
            this.ColWeekNo.ReadOnly = true;
            this.ColWeekNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColMonday
            // 
            this.ColMonday.HeaderText = "Monday";
            this.ColMonday.Name = "ColMonday";
            this.ColMonday.ReadOnly = true;
            this.ColMonday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColTuesday
            // 
            this.ColTuesday.HeaderText = "Tuesday";
            this.ColTuesday.Name = "ColTuesday";
            this.ColTuesday.ReadOnly = true;
            this.ColTuesday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColWednesday
            // 
            this.ColWednesday.HeaderText = "Wednesday";
            this.ColWednesday.Name = "ColWednesday";
            this.ColWednesday.ReadOnly = true;
            this.ColWednesday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColThrusday
            // 
            this.ColThrusday.HeaderText = "Thrusday";
            this.ColThrusday.Name = "ColThrusday";
            this.ColThrusday.ReadOnly = true;
            this.ColThrusday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColFriday
            // 
            this.ColFriday.HeaderText = "Friday";
            this.ColFriday.Name = "ColFriday";
            this.ColFriday.ReadOnly = true;
            this.ColFriday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSaturday
            // 
            this.ColSaturday.HeaderText = "Saturday";
            this.ColSaturday.Name = "ColSaturday";
            this.ColSaturday.ReadOnly = true;
            this.ColSaturday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSunday
            // 
            this.ColSunday.HeaderText = "Sunday";
            this.ColSunday.Name = "ColSunday";
            this.ColSunday.ReadOnly = true;
            this.ColSunday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // cmbxsunday
            // 
            this.cmbxsunday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxsunday.FormattingEnabled = true;
            this.cmbxsunday.Location = new System.Drawing.Point(546, 30);
            this.cmbxsunday.Name = "cmbxsunday";
            this.cmbxsunday.Size = new System.Drawing.Size(70, 21);
            this.cmbxsunday.TabIndex = 4;
            // 
            // cmbxsaturday
            // 
            this.cmbxsaturday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxsaturday.FormattingEnabled = true;
            this.cmbxsaturday.Location = new System.Drawing.Point(456, 30);
            this.cmbxsaturday.Name = "cmbxsaturday";
            this.cmbxsaturday.Size = new System.Drawing.Size(70, 21);
            this.cmbxsaturday.TabIndex = 2;
            // 
            // lblSunday
            // 
            this.lblSunday.AutoSize = true;
            this.lblSunday.Location = new System.Drawing.Point(546, 13);
            this.lblSunday.Name = "lblSunday";
            this.lblSunday.Size = new System.Drawing.Size(43, 13);
            this.lblSunday.TabIndex = 3;
            this.lblSunday.Text = "Sunday";
            // 
            // cmbxfriday
            // 
            this.cmbxfriday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxfriday.FormattingEnabled = true;
            this.cmbxfriday.Location = new System.Drawing.Point(366, 30);
            this.cmbxfriday.Name = "cmbxfriday";
            this.cmbxfriday.Size = new System.Drawing.Size(70, 21);
            this.cmbxfriday.TabIndex = 2;
            // 
            // cmbxthrusday
            // 
            this.cmbxthrusday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxthrusday.FormattingEnabled = true;
            this.cmbxthrusday.Location = new System.Drawing.Point(276, 30);
            this.cmbxthrusday.Name = "cmbxthrusday";
            this.cmbxthrusday.Size = new System.Drawing.Size(70, 21);
            this.cmbxthrusday.TabIndex = 2;
            // 
            // cmbxwednesday
            // 
            this.cmbxwednesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxwednesday.FormattingEnabled = true;
            this.cmbxwednesday.Location = new System.Drawing.Point(186, 30);
            this.cmbxwednesday.Name = "cmbxwednesday";
            this.cmbxwednesday.Size = new System.Drawing.Size(70, 21);
            this.cmbxwednesday.TabIndex = 2;
            // 
            // lblMonday
            // 
            this.lblMonday.AutoSize = true;
            this.lblMonday.Location = new System.Drawing.Point(6, 13);
            this.lblMonday.Name = "lblMonday";
            this.lblMonday.Size = new System.Drawing.Size(45, 13);
            this.lblMonday.TabIndex = 0;
            this.lblMonday.Text = "Monday";
            // 
            // cmbxtuesday
            // 
            this.cmbxtuesday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxtuesday.FormattingEnabled = true;
            this.cmbxtuesday.Location = new System.Drawing.Point(96, 30);
            this.cmbxtuesday.Name = "cmbxtuesday";
            this.cmbxtuesday.Size = new System.Drawing.Size(70, 21);
            this.cmbxtuesday.TabIndex = 2;
            // 
            // lblTuesday
            // 
            this.lblTuesday.AutoSize = true;
            this.lblTuesday.Location = new System.Drawing.Point(96, 13);
            this.lblTuesday.Name = "lblTuesday";
            this.lblTuesday.Size = new System.Drawing.Size(48, 13);
            this.lblTuesday.TabIndex = 0;
            this.lblTuesday.Text = "Tuesday";
            // 
            // cmbxmonday
            // 
            this.cmbxmonday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxmonday.FormattingEnabled = true;
            this.cmbxmonday.Location = new System.Drawing.Point(6, 30);
            this.cmbxmonday.Name = "cmbxmonday";
            this.cmbxmonday.Size = new System.Drawing.Size(70, 21);
            this.cmbxmonday.TabIndex = 2;
            // 
            // lblWednesday
            // 
            this.lblWednesday.AutoSize = true;
            this.lblWednesday.Location = new System.Drawing.Point(186, 13);
            this.lblWednesday.Name = "lblWednesday";
            this.lblWednesday.Size = new System.Drawing.Size(64, 13);
            this.lblWednesday.TabIndex = 0;
            this.lblWednesday.Text = "Wednesday";
            // 
            // lblThrusday
            // 
            this.lblThrusday.AutoSize = true;
            this.lblThrusday.Location = new System.Drawing.Point(276, 13);
            this.lblThrusday.Name = "lblThrusday";
            this.lblThrusday.Size = new System.Drawing.Size(51, 13);
            this.lblThrusday.TabIndex = 0;
            this.lblThrusday.Text = "Thrusday";
            // 
            // lblFriday
            // 
            this.lblFriday.AutoSize = true;
            this.lblFriday.Location = new System.Drawing.Point(366, 13);
            this.lblFriday.Name = "lblFriday";
            this.lblFriday.Size = new System.Drawing.Size(35, 13);
            this.lblFriday.TabIndex = 0;
            this.lblFriday.Text = "Friday";
            // 
            // lblSaturday
            // 
            this.lblSaturday.AutoSize = true;
            this.lblSaturday.Location = new System.Drawing.Point(456, 13);
            this.lblSaturday.Name = "lblSaturday";
            this.lblSaturday.Size = new System.Drawing.Size(49, 13);
            this.lblSaturday.TabIndex = 0;
            this.lblSaturday.Text = "Saturday";
            // 
            // tabPageSeasonDefinition
            // 
            this.tabPageSeasonDefinition.Controls.Add(this.btnAddSeason);
            this.tabPageSeasonDefinition.Controls.Add(this.grpbxSeasonDefinitionList);
            this.tabPageSeasonDefinition.Controls.Add(this.dttmepckrSeasonStrtDte);
            this.tabPageSeasonDefinition.Controls.Add(this.cmbxWeekID);
            this.tabPageSeasonDefinition.Controls.Add(this.lblWeekID);
            this.tabPageSeasonDefinition.Controls.Add(this.lblSeasonStartDate);
            this.tabPageSeasonDefinition.Location = new System.Drawing.Point(4, 22);
            this.tabPageSeasonDefinition.Name = "tabPageSeasonDefinition";
            this.tabPageSeasonDefinition.Size = new System.Drawing.Size(639, 454);
            this.tabPageSeasonDefinition.TabIndex = 2;
            this.tabPageSeasonDefinition.Text = "Season Definition";
            this.tabPageSeasonDefinition.UseVisualStyleBackColor = true;
            // 
            // btnAddSeason
            // 
            this.btnAddSeason.Location = new System.Drawing.Point(6, 66);
            this.btnAddSeason.Name = "btnAddSeason";
            this.btnAddSeason.Size = new System.Drawing.Size(88, 23);
            this.btnAddSeason.TabIndex = 9;
            this.btnAddSeason.Text = "Add";
            this.btnAddSeason.UseVisualStyleBackColor = true;
            this.btnAddSeason.Click += new System.EventHandler(this.btnAddSeason_Click);
            // 
            // grpbxSeasonDefinitionList
            // 
            this.grpbxSeasonDefinitionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpbxSeasonDefinitionList.Controls.Add(this.btnRemoveSeason);
            this.grpbxSeasonDefinitionList.Controls.Add(this.grdSeasonDefinitionList);
            this.grpbxSeasonDefinitionList.Location = new System.Drawing.Point(9, 96);
            this.grpbxSeasonDefinitionList.Name = "grpbxSeasonDefinitionList";
            this.grpbxSeasonDefinitionList.Size = new System.Drawing.Size(624, 341);
            this.grpbxSeasonDefinitionList.TabIndex = 8;
            this.grpbxSeasonDefinitionList.TabStop = false;
            this.grpbxSeasonDefinitionList.Text = "Season Definition List";
            // 
            // btnRemoveSeason
            // 
            this.btnRemoveSeason.Location = new System.Drawing.Point(530, 314);
            this.btnRemoveSeason.Name = "btnRemoveSeason";
            this.btnRemoveSeason.Size = new System.Drawing.Size(88, 23);
            this.btnRemoveSeason.TabIndex = 1;
            this.btnRemoveSeason.Text = "Remove";
            this.btnRemoveSeason.UseVisualStyleBackColor = true;
            this.btnRemoveSeason.Click += new System.EventHandler(this.btnRemoveSeason_Click);
            // 
            // grdSeasonDefinitionList
            // 
            this.grdSeasonDefinitionList.AllowUserToAddRows = false;
            this.grdSeasonDefinitionList.AllowUserToDeleteRows = false;
            this.grdSeasonDefinitionList.AllowUserToOrderColumns = true;
            this.grdSeasonDefinitionList.AllowUserToResizeRows = false;
            this.grdSeasonDefinitionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSeasonDefinitionList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdSeasonDefinitionList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSeasonDefinitionList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeasonNo,
            this.ColStartDate,
            this.StartDateValue,
            this.ColWeekID});
            this.grdSeasonDefinitionList.Location = new System.Drawing.Point(7, 20);
            this.grdSeasonDefinitionList.Name = "grdSeasonDefinitionList";
            this.grdSeasonDefinitionList.RowHeadersVisible = false;
            this.grdSeasonDefinitionList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdSeasonDefinitionList.Size = new System.Drawing.Size(611, 290);
            this.grdSeasonDefinitionList.TabIndex = 0;
            // 
            // ColSeasonNo
            // 
            this.ColSeasonNo.HeaderText = "Season No";
            this.ColSeasonNo.Name = "ColSeasonNo";
            this.ColSeasonNo.ReadOnly = true;
            this.ColSeasonNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColStartDate
            // 
            this.ColStartDate.HeaderText = "Start Date";
            this.ColStartDate.Name = "ColStartDate";
            this.ColStartDate.ReadOnly = true;
            this.ColStartDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // StartDateValue
            // 
            this.StartDateValue.HeaderText = "StartDateValue";
            this.StartDateValue.Name = "StartDateValue";
            this.StartDateValue.ReadOnly = true;
            this.StartDateValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.StartDateValue.Visible = false;
            // 
            // ColWeekID
            // 
            this.ColWeekID.HeaderText = "WeekID";
            this.ColWeekID.Name = "ColWeekID";
            this.ColWeekID.ReadOnly = true;
            this.ColWeekID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // dttmepckrSeasonStrtDte
            // 
            this.dttmepckrSeasonStrtDte.CustomFormat = "dd-MMM";
            this.dttmepckrSeasonStrtDte.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dttmepckrSeasonStrtDte.Location = new System.Drawing.Point(116, 25);
            this.dttmepckrSeasonStrtDte.MaxDate = new System.DateTime(2055, 12, 31, 0, 0, 0, 0);
            this.dttmepckrSeasonStrtDte.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.dttmepckrSeasonStrtDte.Name = "dttmepckrSeasonStrtDte";
            this.dttmepckrSeasonStrtDte.Size = new System.Drawing.Size(200, 20);
            this.dttmepckrSeasonStrtDte.TabIndex = 4;
            // 
            // cmbxWeekID
            // 
            this.cmbxWeekID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxWeekID.FormattingEnabled = true;
            this.cmbxWeekID.Location = new System.Drawing.Point(397, 25);
            this.cmbxWeekID.Name = "cmbxWeekID";
            this.cmbxWeekID.Size = new System.Drawing.Size(129, 21);
            this.cmbxWeekID.TabIndex = 2;
            // 
            // lblWeekID
            // 
            this.lblWeekID.AutoSize = true;
            this.lblWeekID.Location = new System.Drawing.Point(332, 29);
            this.lblWeekID.Name = "lblWeekID";
            this.lblWeekID.Size = new System.Drawing.Size(50, 13);
            this.lblWeekID.TabIndex = 1;
            this.lblWeekID.Text = "Week ID";
            // 
            // lblSeasonStartDate
            // 
            this.lblSeasonStartDate.AutoSize = true;
            this.lblSeasonStartDate.Location = new System.Drawing.Point(6, 29);
            this.lblSeasonStartDate.Name = "lblSeasonStartDate";
            this.lblSeasonStartDate.Size = new System.Drawing.Size(94, 13);
            this.lblSeasonStartDate.TabIndex = 0;
            this.lblSeasonStartDate.Text = "Season Start Date";
            // 
            // tabPageSpDaysDefinition
            // 
            this.tabPageSpDaysDefinition.Controls.Add(this.chkbxisreoccurring);
            this.tabPageSpDaysDefinition.Controls.Add(this.cmbxDayIDReference);
            this.tabPageSpDaysDefinition.Controls.Add(this.dtTmePckrSpecialDayDate);
            this.tabPageSpDaysDefinition.Controls.Add(this.btnAddTOUSpDs);
            this.tabPageSpDaysDefinition.Controls.Add(this.lblDayIDReference);
            this.tabPageSpDaysDefinition.Controls.Add(this.lblSpecialDayDate);
            this.tabPageSpDaysDefinition.Controls.Add(this.grpbxTOUSpacialDaysList);
            this.tabPageSpDaysDefinition.Location = new System.Drawing.Point(4, 22);
            this.tabPageSpDaysDefinition.Name = "tabPageSpDaysDefinition";
            this.tabPageSpDaysDefinition.Size = new System.Drawing.Size(639, 454);
            this.tabPageSpDaysDefinition.TabIndex = 3;
            this.tabPageSpDaysDefinition.Text = "Special Days";
            this.tabPageSpDaysDefinition.UseVisualStyleBackColor = true;
            // 
            // chkbxisreoccurring
            // 
            this.chkbxisreoccurring.AutoSize = true;
            this.chkbxisreoccurring.Checked = true;
            this.chkbxisreoccurring.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxisreoccurring.Location = new System.Drawing.Point(6, 27);
            this.chkbxisreoccurring.Name = "chkbxisreoccurring";
            this.chkbxisreoccurring.Size = new System.Drawing.Size(95, 17);
            this.chkbxisreoccurring.TabIndex = 13;
            this.chkbxisreoccurring.Text = "Is Recurring";
            this.chkbxisreoccurring.UseVisualStyleBackColor = true;
            this.chkbxisreoccurring.CheckedChanged += new System.EventHandler(this.chkbxisreoccurring_CheckedChanged);
            // 
            // cmbxDayIDReference
            // 
            this.cmbxDayIDReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDayIDReference.FormattingEnabled = true;
            this.cmbxDayIDReference.Location = new System.Drawing.Point(537, 25);
            this.cmbxDayIDReference.Name = "cmbxDayIDReference";
            this.cmbxDayIDReference.Size = new System.Drawing.Size(88, 21);
            this.cmbxDayIDReference.TabIndex = 11;
            // 
            // dtTmePckrSpecialDayDate
            // 
            this.dtTmePckrSpecialDayDate.CustomFormat = "dd-MMM-yyyy";
            this.dtTmePckrSpecialDayDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtTmePckrSpecialDayDate.Location = new System.Drawing.Point(229, 25);
            this.dtTmePckrSpecialDayDate.MaxDate = new System.DateTime(2055, 12, 31, 0, 0, 0, 0);
            this.dtTmePckrSpecialDayDate.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.dtTmePckrSpecialDayDate.Name = "dtTmePckrSpecialDayDate";
            this.dtTmePckrSpecialDayDate.Size = new System.Drawing.Size(175, 20);
            this.dtTmePckrSpecialDayDate.TabIndex = 10;
            // 
            // btnAddTOUSpDs
            // 
            this.btnAddTOUSpDs.Location = new System.Drawing.Point(6, 66);
            this.btnAddTOUSpDs.Name = "btnAddTOUSpDs";
            this.btnAddTOUSpDs.Size = new System.Drawing.Size(88, 23);
            this.btnAddTOUSpDs.TabIndex = 9;
            this.btnAddTOUSpDs.Text = "Add";
            this.btnAddTOUSpDs.UseVisualStyleBackColor = true;
            this.btnAddTOUSpDs.Click += new System.EventHandler(this.btnAddTOUSpDs_Click);
            // 
            // lblDayIDReference
            // 
            this.lblDayIDReference.AutoSize = true;
            this.lblDayIDReference.Location = new System.Drawing.Point(428, 29);
            this.lblDayIDReference.Name = "lblDayIDReference";
            this.lblDayIDReference.Size = new System.Drawing.Size(93, 13);
            this.lblDayIDReference.TabIndex = 7;
            this.lblDayIDReference.Text = "Day ID Reference";
            // 
            // lblSpecialDayDate
            // 
            this.lblSpecialDayDate.AutoSize = true;
            this.lblSpecialDayDate.Location = new System.Drawing.Point(119, 29);
            this.lblSpecialDayDate.Name = "lblSpecialDayDate";
            this.lblSpecialDayDate.Size = new System.Drawing.Size(90, 13);
            this.lblSpecialDayDate.TabIndex = 6;
            this.lblSpecialDayDate.Text = "Special Day Date";
            // 
            // grpbxTOUSpacialDaysList
            // 
            this.grpbxTOUSpacialDaysList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpbxTOUSpacialDaysList.Controls.Add(this.grdSpecialDaysList);
            this.grpbxTOUSpacialDaysList.Controls.Add(this.btnRemoveTOUSpDs);
            this.grpbxTOUSpacialDaysList.Location = new System.Drawing.Point(9, 96);
            this.grpbxTOUSpacialDaysList.Name = "grpbxTOUSpacialDaysList";
            this.grpbxTOUSpacialDaysList.Size = new System.Drawing.Size(624, 341);
            this.grpbxTOUSpacialDaysList.TabIndex = 2;
            this.grpbxTOUSpacialDaysList.TabStop = false;
            this.grpbxTOUSpacialDaysList.Text = "TOU Special Days List";
            // 
            // grdSpecialDaysList
            // 
            this.grdSpecialDaysList.AllowUserToAddRows = false;
            this.grdSpecialDaysList.AllowUserToDeleteRows = false;
            this.grdSpecialDaysList.AllowUserToOrderColumns = true;
            this.grdSpecialDaysList.AllowUserToResizeRows = false;
            this.grdSpecialDaysList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSpecialDaysList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdSpecialDaysList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdSpecialDaysList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSpDayNo,
            this.ColIsReoccurring,
            this.ColSpDayDate,
            this.ColSPdateValue,
            this.ColSpDayID});
            this.grdSpecialDaysList.Location = new System.Drawing.Point(7, 20);
            this.grdSpecialDaysList.Name = "grdSpecialDaysList";
            this.grdSpecialDaysList.RowHeadersVisible = false;
            this.grdSpecialDaysList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdSpecialDaysList.Size = new System.Drawing.Size(611, 290);
            this.grdSpecialDaysList.TabIndex = 8;
            // 
            // ColSpDayNo
            // 
            this.ColSpDayNo.FillWeight = 152.2843F;
            this.ColSpDayNo.HeaderText = "Day No.";
            this.ColSpDayNo.Name = "ColSpDayNo";
            this.ColSpDayNo.ReadOnly = true;
            this.ColSpDayNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColIsReoccurring
            // 
            this.ColIsReoccurring.HeaderText = "Is Recurring";
            this.ColIsReoccurring.Name = "ColIsReoccurring";
            this.ColIsReoccurring.ReadOnly = true;
            // 
            // ColSpDayDate
            // 
            this.ColSpDayDate.DataPropertyName = "(none)";
            this.ColSpDayDate.FillWeight = 73.85786F;
            this.ColSpDayDate.HeaderText = "Special Day Date";
            this.ColSpDayDate.Name = "ColSpDayDate";
            this.ColSpDayDate.ReadOnly = true;
            this.ColSpDayDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // ColSPdateValue
            // 
            this.ColSPdateValue.HeaderText = "SPdateValue";
            this.ColSPdateValue.Name = "ColSPdateValue";
            this.ColSPdateValue.ReadOnly = true;
            this.ColSPdateValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColSPdateValue.Visible = false;
            // 
            // ColSpDayID
            // 
            this.ColSpDayID.FillWeight = 73.85786F;
            this.ColSpDayID.HeaderText = "Day ID Reference";
            this.ColSpDayID.Name = "ColSpDayID";
            this.ColSpDayID.ReadOnly = true;
            this.ColSpDayID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // btnRemoveTOUSpDs
            // 
            this.btnRemoveTOUSpDs.Location = new System.Drawing.Point(530, 314);
            this.btnRemoveTOUSpDs.Name = "btnRemoveTOUSpDs";
            this.btnRemoveTOUSpDs.Size = new System.Drawing.Size(88, 23);
            this.btnRemoveTOUSpDs.TabIndex = 6;
            this.btnRemoveTOUSpDs.Text = "Remove";
            this.btnRemoveTOUSpDs.UseVisualStyleBackColor = true;
            this.btnRemoveTOUSpDs.Click += new System.EventHandler(this.btnRemoveTOUSpDs_Click);
            // 
            // grpbxTOUCalender
            // 
            this.grpbxTOUCalender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpbxTOUCalender.Controls.Add(this.lblCalTmeRefMsg);
            this.grpbxTOUCalender.Controls.Add(this.txtbxCalName);
            this.grpbxTOUCalender.Controls.Add(this.cmbxCalTimeRef);
            this.grpbxTOUCalender.Controls.Add(this.lblCalName);
            this.grpbxTOUCalender.Controls.Add(this.lblCalTimeRef);
            this.grpbxTOUCalender.Location = new System.Drawing.Point(8, 3);
            this.grpbxTOUCalender.Name = "grpbxTOUCalender";
            this.grpbxTOUCalender.Size = new System.Drawing.Size(636, 93);
            this.grpbxTOUCalender.TabIndex = 2;
            this.grpbxTOUCalender.TabStop = false;
            this.grpbxTOUCalender.Text = "TOU Calendar";
            // 
            // lblCalTmeRefMsg
            // 
            this.lblCalTmeRefMsg.AutoSize = true;
            this.lblCalTmeRefMsg.Location = new System.Drawing.Point(323, 28);
            this.lblCalTmeRefMsg.Name = "lblCalTmeRefMsg";
            this.lblCalTmeRefMsg.Size = new System.Drawing.Size(0, 13);
            this.lblCalTmeRefMsg.TabIndex = 4;
            // 
            // txtbxCalName
            // 
            this.txtbxCalName.Location = new System.Drawing.Point(184, 57);
            this.txtbxCalName.MaxLength = 11;
            this.txtbxCalName.Name = "txtbxCalName";
            this.txtbxCalName.Size = new System.Drawing.Size(121, 20);
            this.txtbxCalName.TabIndex = 3;
            // 
            // cmbxCalTimeRef
            // 
            this.cmbxCalTimeRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCalTimeRef.FormattingEnabled = true;
            this.cmbxCalTimeRef.Location = new System.Drawing.Point(184, 25);
            this.cmbxCalTimeRef.Name = "cmbxCalTimeRef";
            this.cmbxCalTimeRef.Size = new System.Drawing.Size(121, 21);
            this.cmbxCalTimeRef.TabIndex = 2;
            // 
            // lblCalName
            // 
            this.lblCalName.AutoSize = true;
            this.lblCalName.Location = new System.Drawing.Point(38, 60);
            this.lblCalName.Name = "lblCalName";
            this.lblCalName.Size = new System.Drawing.Size(80, 13);
            this.lblCalName.TabIndex = 1;
            this.lblCalName.Text = "Calendar Name";
            // 
            // lblCalTimeRef
            // 
            this.lblCalTimeRef.AutoSize = true;
            this.lblCalTimeRef.Location = new System.Drawing.Point(38, 28);
            this.lblCalTimeRef.Name = "lblCalTimeRef";
            this.lblCalTimeRef.Size = new System.Drawing.Size(128, 13);
            this.lblCalTimeRef.TabIndex = 0;
            this.lblCalTimeRef.Text = "Calendar Time Reference";
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(97, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 12;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(16, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 11;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // tariffschemeImport
            // 
            this.tariffschemeImport.Location = new System.Drawing.Point(2, 4);
            this.tariffschemeImport.Name = "tariffschemeImport";
            this.tariffschemeImport.Size = new System.Drawing.Size(660, 1355);
            this.tariffschemeImport.TabIndex = 0;
            this.tariffschemeImport.Load += new System.EventHandler(this.tariffschemeImport_Load);
            // 
            // tariffschemeExport
            // 
            this.tariffschemeExport.Location = new System.Drawing.Point(2, 4);
            this.tariffschemeExport.Name = "tariffschemeExport";
            this.tariffschemeExport.Size = new System.Drawing.Size(660, 1355);
            this.tariffschemeExport.TabIndex = 0;
            // 
            // TariffBlockHybidTiersFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Tariff Scheme";
            this.Name = "TariffBlockHybidTiersFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::NorriLiaMeters.Properties.Resources.Configuration_Child;
            this.Size = new System.Drawing.Size(672, 1466);
            this.VisibleChanged += new System.EventHandler(this.TariffBlockHybidTiersFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.TabConImpExp.ResumeLayout(false);
            this.tpImport.ResumeLayout(false);
            this.tpExport.ResumeLayout(false);
            this.tpCalDefinitions.ResumeLayout(false);
            this.tabCntrlCalDefinitions.ResumeLayout(false);
            this.tabPageDaydefinition.ResumeLayout(false);
            this.grpbxDayList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDayList)).EndInit();
            this.grpbxDayDefinitionList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDayDefinitionList)).EndInit();
            this.grpbxDayDefinition.ResumeLayout(false);
            this.grpbxDayDefinition.PerformLayout();
            this.tabPageWeekDefinition.ResumeLayout(false);
            this.tabPageWeekDefinition.PerformLayout();
            this.grpbxWeekDefinitionList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWeekDefinitionList)).EndInit();
            this.tabPageSeasonDefinition.ResumeLayout(false);
            this.tabPageSeasonDefinition.PerformLayout();
            this.grpbxSeasonDefinitionList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSeasonDefinitionList)).EndInit();
            this.tabPageSpDaysDefinition.ResumeLayout(false);
            this.tabPageSpDaysDefinition.PerformLayout();
            this.grpbxTOUSpacialDaysList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSpecialDaysList)).EndInit();
            this.grpbxTOUCalender.ResumeLayout(false);
            this.grpbxTOUCalender.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl TabConImpExp;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.TabPage tpExport;
        private Tariffscheme tariffschemeExport;
        private System.Windows.Forms.TabPage tpImport;
        private Tariffscheme tariffschemeImport;
        private System.Windows.Forms.TabPage tpCalDefinitions;
        private System.Windows.Forms.GroupBox grpbxTOUCalender;
        private System.Windows.Forms.Label lblCalTmeRefMsg;
        private System.Windows.Forms.TextBox txtbxCalName;
        private System.Windows.Forms.ComboBox cmbxCalTimeRef;
        private System.Windows.Forms.Label lblCalName;
        private System.Windows.Forms.Label lblCalTimeRef;
        private System.Windows.Forms.TabControl tabCntrlCalDefinitions;
        private System.Windows.Forms.TabPage tabPageDaydefinition;
        private System.Windows.Forms.GroupBox grpbxDayList;
        private System.Windows.Forms.Button btnSaveDay;
        private System.Windows.Forms.Button btnRemoveDay;
        private System.Windows.Forms.Button btnAddNewDay;
        private System.Windows.Forms.DataGridView grdDayList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDayName;
        private System.Windows.Forms.GroupBox grpbxDayDefinitionList;
        private System.Windows.Forms.DataGridView grdDayDefinitionList;
        private System.Windows.Forms.Button btnRemoveDD;
        private System.Windows.Forms.GroupBox grpbxDayDefinition;
        private System.Windows.Forms.ComboBox cmbxStartTimeMM;
        private System.Windows.Forms.ComboBox cmbxStartTimeHH;
        private System.Windows.Forms.Button btnAddDD;
        private System.Windows.Forms.ComboBox cmbxExpTierDD;
        private System.Windows.Forms.Label lblExpTierDD;
        private System.Windows.Forms.ComboBox cmbxImpTierDD;
        private System.Windows.Forms.Label lblImpTierDD;
        private System.Windows.Forms.Label lblStartTimeDD;
        private System.Windows.Forms.TabPage tabPageWeekDefinition;
        private System.Windows.Forms.Button btnAddWeek;
        private System.Windows.Forms.GroupBox grpbxWeekDefinitionList;
        private System.Windows.Forms.Button btnRemoveWeek;
        private System.Windows.Forms.DataGridView grdWeekDefinitionList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWeekNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMonday;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTuesday;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWednesday;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColThrusday;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFriday;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSaturday;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSunday;
        private System.Windows.Forms.ComboBox cmbxsunday;
        private System.Windows.Forms.ComboBox cmbxsaturday;
        private System.Windows.Forms.Label lblSunday;
        private System.Windows.Forms.ComboBox cmbxfriday;
        private System.Windows.Forms.ComboBox cmbxthrusday;
        private System.Windows.Forms.ComboBox cmbxwednesday;
        private System.Windows.Forms.Label lblMonday;
        private System.Windows.Forms.ComboBox cmbxtuesday;
        private System.Windows.Forms.Label lblTuesday;
        private System.Windows.Forms.ComboBox cmbxmonday;
        private System.Windows.Forms.Label lblWednesday;
        private System.Windows.Forms.Label lblThrusday;
        private System.Windows.Forms.Label lblFriday;
        private System.Windows.Forms.Label lblSaturday;
        private System.Windows.Forms.TabPage tabPageSeasonDefinition;
        private System.Windows.Forms.Button btnAddSeason;
        private System.Windows.Forms.GroupBox grpbxSeasonDefinitionList;
        private System.Windows.Forms.Button btnRemoveSeason;
        private System.Windows.Forms.DataGridView grdSeasonDefinitionList;
        private System.Windows.Forms.DateTimePicker dttmepckrSeasonStrtDte;
        private System.Windows.Forms.ComboBox cmbxWeekID;
        private System.Windows.Forms.Label lblWeekID;
        private System.Windows.Forms.Label lblSeasonStartDate;
        private System.Windows.Forms.TabPage tabPageSpDaysDefinition;
        private System.Windows.Forms.ComboBox cmbxDayIDReference;
        private System.Windows.Forms.DateTimePicker dtTmePckrSpecialDayDate;
        private System.Windows.Forms.Button btnAddTOUSpDs;
        private System.Windows.Forms.Label lblDayIDReference;
        private System.Windows.Forms.Label lblSpecialDayDate;
        private System.Windows.Forms.GroupBox grpbxTOUSpacialDaysList;
        private System.Windows.Forms.DataGridView grdSpecialDaysList;
        private System.Windows.Forms.Button btnRemoveTOUSpDs;
        private System.Windows.Forms.CheckBox chkbxisreoccurring;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSpDayNo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColIsReoccurring;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSpDayDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSPdateValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSpDayID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSeasonNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartDateValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColWeekID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDayID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colImportTier;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExportTier;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColImportIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColExportIndex;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColAuxSwitch1;
    }
}
