namespace LibertyMeters.Frames.Configuration
{
    partial class Config_EventsFrame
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_EventsFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxDeficiencyMetering = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbxPF = new System.Windows.Forms.ComboBox();
            this.GrpbxFraudMetering = new System.Windows.Forms.GroupBox();
            this.NumUDMeterRating = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.grdvwEventsConfiguration = new System.Windows.Forms.DataGridView();
            this.colComprtId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEvtCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEvents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnDisEvent = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDisplay = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colFraud = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDeficiencyRecording = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLEDIndication = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colAlarm = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSwitchOperation = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.grpbxEventsConfiguration = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvCompartment = new System.Windows.Forms.DataGridView();
            this.colCId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.coltip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsCEvent = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLogCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSS = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxDeficiencyMetering.SuspendLayout();
            this.GrpbxFraudMetering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumUDMeterRating)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwEventsConfiguration)).BeginInit();
            this.grpbxEventsConfiguration.SuspendLayout();
            this.grpbxNote.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompartment)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Location = new System.Drawing.Point(5109, 6);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 706);
            this.bottomPanel.Size = new System.Drawing.Size(1113, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(4993, 6);
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.grpbxNote);
            this.contentPanel.Controls.Add(this.grpbxDeficiencyMetering);
            this.contentPanel.Controls.Add(this.GrpbxFraudMetering);
            this.contentPanel.Controls.Add(this.grpbxEventsConfiguration);
            this.contentPanel.Size = new System.Drawing.Size(1113, 723);
            this.contentPanel.TabIndex = 0;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 8;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 7;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // grpbxDeficiencyMetering
            // 
            this.grpbxDeficiencyMetering.Controls.Add(this.label10);
            this.grpbxDeficiencyMetering.Controls.Add(this.cmbxPF);
            this.grpbxDeficiencyMetering.Enabled = false;
            this.grpbxDeficiencyMetering.Location = new System.Drawing.Point(556, 98);
            this.grpbxDeficiencyMetering.Name = "grpbxDeficiencyMetering";
            this.grpbxDeficiencyMetering.Size = new System.Drawing.Size(199, 50);
            this.grpbxDeficiencyMetering.TabIndex = 3;
            this.grpbxDeficiencyMetering.TabStop = false;
            this.grpbxDeficiencyMetering.Text = "Deficiency Metering";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.Location = new System.Drawing.Point(7, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Power Factor";
            // 
            // cmbxPF
            // 
            this.cmbxPF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxPF.FormattingEnabled = true;
            this.cmbxPF.Location = new System.Drawing.Point(80, 19);
            this.cmbxPF.Name = "cmbxPF";
            this.cmbxPF.Size = new System.Drawing.Size(109, 21);
            this.cmbxPF.TabIndex = 0;
            this.cmbxPF.Tag = "1";
            // 
            // GrpbxFraudMetering
            // 
            this.GrpbxFraudMetering.Controls.Add(this.NumUDMeterRating);
            this.GrpbxFraudMetering.Controls.Add(this.label7);
            this.GrpbxFraudMetering.Enabled = false;
            this.GrpbxFraudMetering.Location = new System.Drawing.Point(556, 17);
            this.GrpbxFraudMetering.Name = "GrpbxFraudMetering";
            this.GrpbxFraudMetering.Size = new System.Drawing.Size(199, 50);
            this.GrpbxFraudMetering.TabIndex = 2;
            this.GrpbxFraudMetering.TabStop = false;
            this.GrpbxFraudMetering.Text = "Fraud Mode";
            // 
            // NumUDMeterRating
            // 
            this.NumUDMeterRating.Location = new System.Drawing.Point(138, 19);
            this.NumUDMeterRating.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.NumUDMeterRating.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.NumUDMeterRating.Name = "NumUDMeterRating";
            this.NumUDMeterRating.Size = new System.Drawing.Size(54, 20);
            this.NumUDMeterRating.TabIndex = 0;
            this.NumUDMeterRating.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(119, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Current Limit (% of Imax)";
            // 
            // grdvwEventsConfiguration
            // 
            this.grdvwEventsConfiguration.AllowUserToAddRows = false;
            this.grdvwEventsConfiguration.AllowUserToDeleteRows = false;
            this.grdvwEventsConfiguration.AllowUserToResizeColumns = false;
            this.grdvwEventsConfiguration.AllowUserToResizeRows = false;
            this.grdvwEventsConfiguration.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdvwEventsConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdvwEventsConfiguration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwEventsConfiguration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colComprtId,
            this.ColEvtCode,
            this.colEvents,
            this.colEnDisEvent,
            this.colDisplay,
            this.colFraud,
            this.colDeficiencyRecording,
            this.colLEDIndication,
            this.colAlarm,
            this.colSwitchOperation});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdvwEventsConfiguration.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdvwEventsConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvwEventsConfiguration.Location = new System.Drawing.Point(3, 16);
            this.grdvwEventsConfiguration.MultiSelect = false;
            this.grdvwEventsConfiguration.Name = "grdvwEventsConfiguration";
            this.grdvwEventsConfiguration.RowHeadersVisible = false;
            this.grdvwEventsConfiguration.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdvwEventsConfiguration.Size = new System.Drawing.Size(794, 302);
            this.grdvwEventsConfiguration.TabIndex = 1;
            this.grdvwEventsConfiguration.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdvwEventsConfiguration_CellContentClick);
            this.grdvwEventsConfiguration.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdvwEventsConfiguration_CellEnter);
            this.grdvwEventsConfiguration.Enter += new System.EventHandler(this.grdvwEventsConfiguration_Enter);
            // 
            // colComprtId
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colComprtId.DefaultCellStyle = dataGridViewCellStyle2;
            this.colComprtId.HeaderText = "Log Id";
            this.colComprtId.Name = "colComprtId";
            this.colComprtId.ReadOnly = true;
            this.colComprtId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colComprtId.Width = 50;
            // 
            // ColEvtCode
            // 
            this.ColEvtCode.HeaderText = "Id";
            this.ColEvtCode.Name = "ColEvtCode";
            this.ColEvtCode.ReadOnly = true;
            this.ColEvtCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColEvtCode.Visible = false;
            this.ColEvtCode.Width = 50;
            // 
            // colEvents
            // 
            this.colEvents.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colEvents.HeaderText = "Events";
            this.colEvents.Name = "colEvents";
            this.colEvents.ReadOnly = true;
            this.colEvents.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colEnDisEvent
            // 
            this.colEnDisEvent.HeaderText = "Enable / Disable";
            this.colEnDisEvent.Name = "colEnDisEvent";
            this.colEnDisEvent.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colEnDisEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colEnDisEvent.Width = 90;
            // 
            // colDisplay
            // 
            this.colDisplay.HeaderText = "Meter Display Notification";
            this.colDisplay.Name = "colDisplay";
            this.colDisplay.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDisplay.Width = 90;
            // 
            // colFraud
            // 
            this.colFraud.HeaderText = "Fraud Recording";
            this.colFraud.Name = "colFraud";
            this.colFraud.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFraud.Width = 90;
            // 
            // colDeficiencyRecording
            // 
            this.colDeficiencyRecording.HeaderText = "Deficiency Recording";
            this.colDeficiencyRecording.Name = "colDeficiencyRecording";
            this.colDeficiencyRecording.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDeficiencyRecording.Width = 90;
            // 
            // colLEDIndication
            // 
            this.colLEDIndication.HeaderText = "Secondary LED Notification";
            this.colLEDIndication.Name = "colLEDIndication";
            this.colLEDIndication.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLEDIndication.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colLEDIndication.Width = 90;
            // 
            // colAlarm
            // 
            this.colAlarm.HeaderText = "IHD Display & Alarm Notification";
            this.colAlarm.Name = "colAlarm";
            this.colAlarm.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colAlarm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colAlarm.Width = 90;
            // 
            // colSwitchOperation
            // 
            this.colSwitchOperation.HeaderText = "Load Switch Disconnection";
            this.colSwitchOperation.Name = "colSwitchOperation";
            this.colSwitchOperation.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSwitchOperation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colSwitchOperation.Width = 90;
            // 
            // grpbxEventsConfiguration
            // 
            this.grpbxEventsConfiguration.Controls.Add(this.grdvwEventsConfiguration);
            this.grpbxEventsConfiguration.Location = new System.Drawing.Point(1, 255);
            this.grpbxEventsConfiguration.Name = "grpbxEventsConfiguration";
            this.grpbxEventsConfiguration.Size = new System.Drawing.Size(800, 321);
            this.grpbxEventsConfiguration.TabIndex = 1;
            this.grpbxEventsConfiguration.TabStop = false;
            this.grpbxEventsConfiguration.Text = "Detailed Events Configuration";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(633, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Fraud Mode and Deficiency Metering will be Enabled only if  an Event is Configured for 'Fraud Recording' and 'Deficiency Recording'.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(13, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(474, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Neutral Disturbance event can either be configured for 'Fraud Recording' or 'Deficiency Recording'.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(13, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(469, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "'Secondary LED Notification' will be Enabled only if Secondary Metro LED is configured 'as Event'.";
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.label5);
            this.grpbxNote.Controls.Add(this.label4);
            this.grpbxNote.Controls.Add(this.label1);
            this.grpbxNote.Controls.Add(this.label3);
            this.grpbxNote.Controls.Add(this.label2);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.Color.Black;
            this.grpbxNote.Location = new System.Drawing.Point(0, 577);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(1113, 146);
            this.grpbxNote.TabIndex = 42;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(25, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(628, 13);
            this.label5.TabIndex = 43;
            this.label5.Text = "and event abbreviation will be display in 'Present and Cumulative tamper Status display' parameter i.e 'Earth Load = E' will be display.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(14, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(834, 13);
            this.label4.TabIndex = 42;
            this.label4.Text = "If Meter Display Notification is enable,then Configured event notification showns in Auto display after event persist (i.e for Earth Load = Earth Load will be display in Auto cycle) , ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvCompartment);
            this.groupBox1.Location = new System.Drawing.Point(9, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(541, 242);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Event Count and Snapshots Configuration";
            // 
            // dgvCompartment
            // 
            this.dgvCompartment.AllowUserToAddRows = false;
            this.dgvCompartment.AllowUserToDeleteRows = false;
            this.dgvCompartment.AllowUserToResizeColumns = false;
            this.dgvCompartment.AllowUserToResizeRows = false;
            this.dgvCompartment.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCompartment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCompartment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCompartment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCId,
            this.colCName,
            this.coltip,
            this.colIsCEvent,
            this.colLogCount,
            this.colSS});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompartment.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCompartment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCompartment.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCompartment.Location = new System.Drawing.Point(3, 16);
            this.dgvCompartment.MultiSelect = false;
            this.dgvCompartment.Name = "dgvCompartment";
            this.dgvCompartment.RowHeadersVisible = false;
            this.dgvCompartment.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvCompartment.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCompartment.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCompartment.Size = new System.Drawing.Size(535, 223);
            this.dgvCompartment.TabIndex = 1;
            this.dgvCompartment.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCompartment_CellContentClick);
            this.dgvCompartment.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCompartment_CellEnter);
            this.dgvCompartment.Enter += new System.EventHandler(this.dgvCompartment_Enter);
            // 
            // colCId
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCId.DefaultCellStyle = dataGridViewCellStyle4;
            this.colCId.HeaderText = "Log Id";
            this.colCId.Name = "colCId";
            this.colCId.ReadOnly = true;
            this.colCId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colCId.Width = 50;
            // 
            // colCName
            // 
            this.colCName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colCName.DataPropertyName = "Name";
            this.colCName.HeaderText = "Compartment Name";
            this.colCName.Name = "colCName";
            this.colCName.ReadOnly = true;
            this.colCName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // coltip
            // 
            this.coltip.HeaderText = "Has Events Configurable";
            this.coltip.Name = "coltip";
            this.coltip.ReadOnly = true;
            this.coltip.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.coltip.Visible = false;
            this.coltip.Width = 10;
            // 
            // colIsCEvent
            // 
            this.colIsCEvent.DataPropertyName = "IsSelected";
            this.colIsCEvent.HeaderText = "Configure Event";
            this.colIsCEvent.Name = "colIsCEvent";
            this.colIsCEvent.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colIsCEvent.Visible = false;
            this.colIsCEvent.Width = 5;
            // 
            // colLogCount
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLogCount.DefaultCellStyle = dataGridViewCellStyle5;
            this.colLogCount.HeaderText = "Configure Events Count";
            this.colLogCount.MaxInputLength = 3;
            this.colLogCount.Name = "colLogCount";
            this.colLogCount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLogCount.Width = 150;
            // 
            // colSS
            // 
            this.colSS.DataPropertyName = "(none)";
            this.colSS.HeaderText = "Snapshots";
            this.colSS.Name = "colSS";
            this.colSS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSS.Width = 80;
            // 
            // Config_EventsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Events";
            this.Name = "Config_EventsFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new System.Drawing.Size(1113, 747);
            this.Load += new System.EventHandler(this.Config_EventsFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.Config_EventsFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxDeficiencyMetering.ResumeLayout(false);
            this.grpbxDeficiencyMetering.PerformLayout();
            this.GrpbxFraudMetering.ResumeLayout(false);
            this.GrpbxFraudMetering.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumUDMeterRating)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwEventsConfiguration)).EndInit();
            this.grpbxEventsConfiguration.ResumeLayout(false);
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCompartment)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxDeficiencyMetering;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbxPF;
        private System.Windows.Forms.GroupBox GrpbxFraudMetering;
        private System.Windows.Forms.NumericUpDown NumUDMeterRating;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grpbxEventsConfiguration;
        private System.Windows.Forms.DataGridView grdvwEventsConfiguration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgvCompartment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCName;
        private System.Windows.Forms.DataGridViewTextBoxColumn coltip;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsCEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLogCount;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSS;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComprtId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEvtCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEvents;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnDisEvent;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colDisplay;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colFraud;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colDeficiencyRecording;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colLEDIndication;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colAlarm;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSwitchOperation;
        private System.Windows.Forms.Label label5;
    }
}
