namespace LibertyMeters.Frames.Configuration
{
    partial class Config_LoadSurveyFrame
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_LoadSurveyFrame));
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgInstantaneousPmt = new System.Windows.Forms.DataGridView();
            this.colStartTime = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColFCEnable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSurveyChannels = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EngyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblLoadSurveyDays = new System.Windows.Forms.Label();
            this.NUpDLoadSurveyDays = new System.Windows.Forms.NumericUpDown();
            this.rdo60 = new System.Windows.Forms.RadioButton();
            this.lblSIP = new System.Windows.Forms.Label();
            this.rdo30 = new System.Windows.Forms.RadioButton();
            this.rdo15 = new System.Windows.Forms.RadioButton();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstantaneousPmt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSurveyChannels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDLoadSurveyDays)).BeginInit();
            this.grpbxNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Location = new System.Drawing.Point(-21134, 6);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 513);
            this.bottomPanel.Size = new System.Drawing.Size(821, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(-21250, 6);
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.Size = new System.Drawing.Size(821, 530);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.groupBox1);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.grpbxNote);
            this.grpbxSupplyDisControlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(821, 530);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "Load Survey Information";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgInstantaneousPmt);
            this.groupBox1.Controls.Add(this.dgSurveyChannels);
            this.groupBox1.Controls.Add(this.lblLoadSurveyDays);
            this.groupBox1.Controls.Add(this.NUpDLoadSurveyDays);
            this.groupBox1.Controls.Add(this.rdo60);
            this.groupBox1.Controls.Add(this.lblSIP);
            this.groupBox1.Controls.Add(this.rdo30);
            this.groupBox1.Controls.Add(this.rdo15);
            this.groupBox1.Location = new System.Drawing.Point(4, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 383);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // dgInstantaneousPmt
            // 
            this.dgInstantaneousPmt.AllowUserToAddRows = false;
            this.dgInstantaneousPmt.AllowUserToDeleteRows = false;
            this.dgInstantaneousPmt.AllowUserToResizeColumns = false;
            this.dgInstantaneousPmt.AllowUserToResizeRows = false;
            this.dgInstantaneousPmt.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgInstantaneousPmt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgInstantaneousPmt.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgInstantaneousPmt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgInstantaneousPmt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStartTime,
            this.ColFCEnable,
            this.IPCode});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgInstantaneousPmt.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgInstantaneousPmt.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgInstantaneousPmt.Location = new System.Drawing.Point(9, 104);
            this.dgInstantaneousPmt.MultiSelect = false;
            this.dgInstantaneousPmt.Name = "dgInstantaneousPmt";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgInstantaneousPmt.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgInstantaneousPmt.RowHeadersVisible = false;
            this.dgInstantaneousPmt.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgInstantaneousPmt.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgInstantaneousPmt.Size = new System.Drawing.Size(307, 69);
            this.dgInstantaneousPmt.TabIndex = 5;
            this.dgInstantaneousPmt.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInstantaneousPmt_CellContentClick);
            this.dgInstantaneousPmt.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInstantaneousPmt_CellEnter);
            this.dgInstantaneousPmt.Enter += new System.EventHandler(this.dgInstantaneousPmt_Enter);
            // 
            // colStartTime
            // 
            this.colStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStartTime.HeaderText = "Selected";
            this.colStartTime.MinimumWidth = 15;
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colStartTime.Width = 60;
            // 
            // ColFCEnable
            // 
            this.ColFCEnable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFCEnable.HeaderText = "Instantaneous Parameter";
            this.ColFCEnable.Name = "ColFCEnable";
            this.ColFCEnable.ReadOnly = true;
            this.ColFCEnable.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFCEnable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IPCode
            // 
            this.IPCode.HeaderText = "IPCode";
            this.IPCode.Name = "IPCode";
            this.IPCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.IPCode.Visible = false;
            // 
            // dgSurveyChannels
            // 
            this.dgSurveyChannels.AllowUserToAddRows = false;
            this.dgSurveyChannels.AllowUserToDeleteRows = false;
            this.dgSurveyChannels.AllowUserToResizeColumns = false;
            this.dgSurveyChannels.AllowUserToResizeRows = false;
            this.dgSurveyChannels.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgSurveyChannels.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSurveyChannels.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgSurveyChannels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSurveyChannels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.EngyCode});
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSurveyChannels.DefaultCellStyle = dataGridViewCellStyle11;
            this.dgSurveyChannels.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgSurveyChannels.Location = new System.Drawing.Point(9, 191);
            this.dgSurveyChannels.MultiSelect = false;
            this.dgSurveyChannels.Name = "dgSurveyChannels";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSurveyChannels.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dgSurveyChannels.RowHeadersVisible = false;
            this.dgSurveyChannels.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgSurveyChannels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgSurveyChannels.Size = new System.Drawing.Size(307, 180);
            this.dgSurveyChannels.TabIndex = 6;
            this.dgSurveyChannels.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSurveyChannels_CellContentClick);
            this.dgSurveyChannels.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSurveyChannels_CellEnter);
            this.dgSurveyChannels.Enter += new System.EventHandler(this.dgSurveyChannels_Enter);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn1.HeaderText = "Selected";
            this.dataGridViewCheckBoxColumn1.MinimumWidth = 15;
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewCheckBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Energy Parameters";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EngyCode
            // 
            this.EngyCode.HeaderText = "EngyCode";
            this.EngyCode.Name = "EngyCode";
            this.EngyCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EngyCode.Visible = false;
            // 
            // lblLoadSurveyDays
            // 
            this.lblLoadSurveyDays.AutoSize = true;
            this.lblLoadSurveyDays.Location = new System.Drawing.Point(11, 62);
            this.lblLoadSurveyDays.Name = "lblLoadSurveyDays";
            this.lblLoadSurveyDays.Size = new System.Drawing.Size(126, 13);
            this.lblLoadSurveyDays.TabIndex = 8;
            this.lblLoadSurveyDays.Text = "No. of Load Survey Days";
            // 
            // NUpDLoadSurveyDays
            // 
            this.NUpDLoadSurveyDays.Location = new System.Drawing.Point(144, 59);
            this.NUpDLoadSurveyDays.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.NUpDLoadSurveyDays.Name = "NUpDLoadSurveyDays";
            this.NUpDLoadSurveyDays.Size = new System.Drawing.Size(172, 20);
            this.NUpDLoadSurveyDays.TabIndex = 4;
            this.NUpDLoadSurveyDays.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.NUpDLoadSurveyDays.Leave += new System.EventHandler(this.NUpDLoadSurveyDays_Leave);
            // 
            // rdo60
            // 
            this.rdo60.AutoSize = true;
            this.rdo60.Location = new System.Drawing.Point(268, 21);
            this.rdo60.Name = "rdo60";
            this.rdo60.Size = new System.Drawing.Size(57, 17);
            this.rdo60.TabIndex = 3;
            this.rdo60.TabStop = true;
            this.rdo60.Text = "60 Min";
            this.rdo60.UseVisualStyleBackColor = true;
            this.rdo60.CheckedChanged += new System.EventHandler(this.rdo60_CheckedChanged);
            // 
            // lblSIP
            // 
            this.lblSIP.AutoSize = true;
            this.lblSIP.Location = new System.Drawing.Point(11, 23);
            this.lblSIP.Name = "lblSIP";
            this.lblSIP.Size = new System.Drawing.Size(126, 13);
            this.lblSIP.TabIndex = 0;
            this.lblSIP.Text = "Survey Integration Period";
            // 
            // rdo30
            // 
            this.rdo30.AutoSize = true;
            this.rdo30.Location = new System.Drawing.Point(206, 21);
            this.rdo30.Name = "rdo30";
            this.rdo30.Size = new System.Drawing.Size(57, 17);
            this.rdo30.TabIndex = 2;
            this.rdo30.TabStop = true;
            this.rdo30.Text = "30 Min";
            this.rdo30.UseVisualStyleBackColor = true;
            this.rdo30.CheckedChanged += new System.EventHandler(this.rdo30_CheckedChanged);
            // 
            // rdo15
            // 
            this.rdo15.AutoSize = true;
            this.rdo15.Location = new System.Drawing.Point(144, 21);
            this.rdo15.Name = "rdo15";
            this.rdo15.Size = new System.Drawing.Size(57, 17);
            this.rdo15.TabIndex = 1;
            this.rdo15.TabStop = true;
            this.rdo15.Text = "15 Min";
            this.rdo15.UseVisualStyleBackColor = true;
            this.rdo15.CheckedChanged += new System.EventHandler(this.rdo15_CheckedChanged);
            // 
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.label1);
            this.grpbxNote.Controls.Add(this.label7);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.Color.Black;
            this.grpbxNote.Location = new System.Drawing.Point(3, 433);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(815, 94);
            this.grpbxNote.TabIndex = 27;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(506, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Defrauded Energy (even if selected in Main Energy Configuration), will not be con" +
    "figurable in Load Survey.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(7, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(172, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "360 Parameter Days @30 Min SIP.";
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
            // Config_LoadSurveyFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Load Survey";
            this.Name = "Config_LoadSurveyFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new System.Drawing.Size(821, 554);
            this.Load += new System.EventHandler(this.GeneralSupplyDisConInformationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.Config_LoadSurveyFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstantaneousPmt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSurveyChannels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUpDLoadSurveyDays)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblSIP;
        private System.Windows.Forms.NumericUpDown NUpDLoadSurveyDays;
        private System.Windows.Forms.Label lblLoadSurveyDays;
        private System.Windows.Forms.DataGridView dgInstantaneousPmt;
        private System.Windows.Forms.RadioButton rdo60;
        private System.Windows.Forms.RadioButton rdo30;
        private System.Windows.Forms.RadioButton rdo15;
        private System.Windows.Forms.DataGridView dgSurveyChannels;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFCEnable;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPCode;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn EngyCode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
    }
}
