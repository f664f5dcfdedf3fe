namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    partial class Config_DSTFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_DSTFrame));
            this.grpbxDSTinfo = new System.Windows.Forms.GroupBox();
            this.grpbxDSTAutoFill = new System.Windows.Forms.GroupBox();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.cmbxTimeZone = new System.Windows.Forms.ComboBox();
            this.btnAutoFillDst = new System.Windows.Forms.Button();
            this.cmbxEndTime = new System.Windows.Forms.ComboBox();
            this.cmbxStartTime = new System.Windows.Forms.ComboBox();
            this.btnAddDst = new System.Windows.Forms.Button();
            this.cmbxDSTShift = new System.Windows.Forms.ComboBox();
            this.dttmepikrDSTEndTime = new System.Windows.Forms.DateTimePicker();
            this.dttmepikrDSTStartTime = new System.Windows.Forms.DateTimePicker();
            this.lblDSTShift = new System.Windows.Forms.Label();
            this.lblDSTEndDate = new System.Windows.Forms.Label();
            this.lblDSTStartDate = new System.Windows.Forms.Label();
            this.grpbxDSTinfoList = new System.Windows.Forms.GroupBox();
            this.btnRemoveDst = new System.Windows.Forms.Button();
            this.grdvwDSTinfoList = new System.Windows.Forms.DataGridView();
            this.colNumberofset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDSTStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDSTEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDSTShift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDstShiftValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxDSTinfo.SuspendLayout();
            this.grpbxDSTAutoFill.SuspendLayout();
            this.grpbxDSTinfoList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwDSTinfoList)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(1033, 6);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 726);
            this.bottomPanel.Size = new System.Drawing.Size(1179, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(917, 6);
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxDSTinfoList);
            this.contentPanel.Controls.Add(this.grpbxDSTinfo);
            this.contentPanel.Size = new System.Drawing.Size(1179, 743);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxDSTinfo
            // 
            this.grpbxDSTinfo.Controls.Add(this.grpbxDSTAutoFill);
            this.grpbxDSTinfo.Controls.Add(this.cmbxEndTime);
            this.grpbxDSTinfo.Controls.Add(this.cmbxStartTime);
            this.grpbxDSTinfo.Controls.Add(this.btnAddDst);
            this.grpbxDSTinfo.Controls.Add(this.cmbxDSTShift);
            this.grpbxDSTinfo.Controls.Add(this.dttmepikrDSTEndTime);
            this.grpbxDSTinfo.Controls.Add(this.dttmepikrDSTStartTime);
            this.grpbxDSTinfo.Controls.Add(this.lblDSTShift);
            this.grpbxDSTinfo.Controls.Add(this.lblDSTEndDate);
            this.grpbxDSTinfo.Controls.Add(this.lblDSTStartDate);
            this.grpbxDSTinfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxDSTinfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxDSTinfo.Name = "grpbxDSTinfo";
            this.grpbxDSTinfo.Size = new System.Drawing.Size(1179, 152);
            this.grpbxDSTinfo.TabIndex = 0;
            this.grpbxDSTinfo.TabStop = false;
            this.grpbxDSTinfo.Text = "DST Information";
            // 
            // grpbxDSTAutoFill
            // 
            this.grpbxDSTAutoFill.Controls.Add(this.lblTimeZone);
            this.grpbxDSTAutoFill.Controls.Add(this.cmbxTimeZone);
            this.grpbxDSTAutoFill.Controls.Add(this.btnAutoFillDst);
            this.grpbxDSTAutoFill.Dock = System.Windows.Forms.DockStyle.Right;
            this.grpbxDSTAutoFill.Location = new System.Drawing.Point(962, 16);
            this.grpbxDSTAutoFill.Name = "grpbxDSTAutoFill";
            this.grpbxDSTAutoFill.Size = new System.Drawing.Size(214, 133);
            this.grpbxDSTAutoFill.TabIndex = 7;
            this.grpbxDSTAutoFill.TabStop = false;
            this.grpbxDSTAutoFill.Text = "TimeZone for autofill";
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.AutoSize = true;
            this.lblTimeZone.Location = new System.Drawing.Point(6, 21);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(91, 13);
            this.lblTimeZone.TabIndex = 9;
            this.lblTimeZone.Text = "Select Time Zone";
            // 
            // cmbxTimeZone
            // 
            this.cmbxTimeZone.DropDownHeight = 100;
            this.cmbxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxTimeZone.FormattingEnabled = true;
            this.cmbxTimeZone.IntegralHeight = false;
            this.cmbxTimeZone.Location = new System.Drawing.Point(103, 18);
            this.cmbxTimeZone.Name = "cmbxTimeZone";
            this.cmbxTimeZone.Size = new System.Drawing.Size(98, 21);
            this.cmbxTimeZone.TabIndex = 8;
            // 
            // btnAutoFillDst
            // 
            this.btnAutoFillDst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoFillDst.Location = new System.Drawing.Point(59, 45);
            this.btnAutoFillDst.Name = "btnAutoFillDst";
            this.btnAutoFillDst.Size = new System.Drawing.Size(142, 23);
            this.btnAutoFillDst.TabIndex = 6;
            this.btnAutoFillDst.Text = "Auto Fill 40 Years DST";
            this.btnAutoFillDst.UseVisualStyleBackColor = true;
            this.btnAutoFillDst.Click += new System.EventHandler(this.btnAutoFillDst_Click);
            // 
            // cmbxEndTime
            // 
            this.cmbxEndTime.DropDownHeight = 100;
            this.cmbxEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxEndTime.FormattingEnabled = true;
            this.cmbxEndTime.IntegralHeight = false;
            this.cmbxEndTime.Location = new System.Drawing.Point(494, 24);
            this.cmbxEndTime.Name = "cmbxEndTime";
            this.cmbxEndTime.Size = new System.Drawing.Size(77, 21);
            this.cmbxEndTime.TabIndex = 3;
            // 
            // cmbxStartTime
            // 
            this.cmbxStartTime.DropDownHeight = 100;
            this.cmbxStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxStartTime.FormattingEnabled = true;
            this.cmbxStartTime.IntegralHeight = false;
            this.cmbxStartTime.Location = new System.Drawing.Point(209, 24);
            this.cmbxStartTime.Name = "cmbxStartTime";
            this.cmbxStartTime.Size = new System.Drawing.Size(77, 21);
            this.cmbxStartTime.TabIndex = 1;
            // 
            // btnAddDst
            // 
            this.btnAddDst.Location = new System.Drawing.Point(14, 112);
            this.btnAddDst.Name = "btnAddDst";
            this.btnAddDst.Size = new System.Drawing.Size(75, 23);
            this.btnAddDst.TabIndex = 5;
            this.btnAddDst.Text = "ADD";
            this.btnAddDst.UseVisualStyleBackColor = true;
            this.btnAddDst.Click += new System.EventHandler(this.btnAddDst_Click);
            // 
            // cmbxDSTShift
            // 
            this.cmbxDSTShift.DropDownHeight = 100;
            this.cmbxDSTShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDSTShift.FormattingEnabled = true;
            this.cmbxDSTShift.IntegralHeight = false;
            this.cmbxDSTShift.Location = new System.Drawing.Point(116, 71);
            this.cmbxDSTShift.Name = "cmbxDSTShift";
            this.cmbxDSTShift.Size = new System.Drawing.Size(165, 21);
            this.cmbxDSTShift.TabIndex = 4;
            // 
            // dttmepikrDSTEndTime
            // 
            this.dttmepikrDSTEndTime.CustomFormat = "dd-MMM-yyyy";
            this.dttmepikrDSTEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dttmepikrDSTEndTime.Location = new System.Drawing.Point(385, 25);
            this.dttmepikrDSTEndTime.MaxDate = new System.DateTime(2055, 12, 31, 0, 0, 0, 0);
            this.dttmepikrDSTEndTime.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.dttmepikrDSTEndTime.Name = "dttmepikrDSTEndTime";
            this.dttmepikrDSTEndTime.Size = new System.Drawing.Size(104, 20);
            this.dttmepikrDSTEndTime.TabIndex = 2;
            // 
            // dttmepikrDSTStartTime
            // 
            this.dttmepikrDSTStartTime.CustomFormat = "dd-MMM-yyyy";
            this.dttmepikrDSTStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dttmepikrDSTStartTime.Location = new System.Drawing.Point(101, 25);
            this.dttmepikrDSTStartTime.MaxDate = new System.DateTime(2055, 12, 31, 0, 0, 0, 0);
            this.dttmepikrDSTStartTime.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.dttmepikrDSTStartTime.Name = "dttmepikrDSTStartTime";
            this.dttmepikrDSTStartTime.Size = new System.Drawing.Size(104, 20);
            this.dttmepikrDSTStartTime.TabIndex = 0;
            // 
            // lblDSTShift
            // 
            this.lblDSTShift.AutoSize = true;
            this.lblDSTShift.Location = new System.Drawing.Point(11, 74);
            this.lblDSTShift.Name = "lblDSTShift";
            this.lblDSTShift.Size = new System.Drawing.Size(99, 13);
            this.lblDSTShift.TabIndex = 2;
            this.lblDSTShift.Text = "DST Shift (HH:MM)";
            // 
            // lblDSTEndDate
            // 
            this.lblDSTEndDate.AutoSize = true;
            this.lblDSTEndDate.Location = new System.Drawing.Point(303, 29);
            this.lblDSTEndDate.Name = "lblDSTEndDate";
            this.lblDSTEndDate.Size = new System.Drawing.Size(83, 13);
            this.lblDSTEndDate.TabIndex = 1;
            this.lblDSTEndDate.Text = "End Time (UTC)";
            // 
            // lblDSTStartDate
            // 
            this.lblDSTStartDate.AutoSize = true;
            this.lblDSTStartDate.Location = new System.Drawing.Point(11, 29);
            this.lblDSTStartDate.Name = "lblDSTStartDate";
            this.lblDSTStartDate.Size = new System.Drawing.Size(86, 13);
            this.lblDSTStartDate.TabIndex = 0;
            this.lblDSTStartDate.Text = "Start Time (UTC)";
            // 
            // grpbxDSTinfoList
            // 
            this.grpbxDSTinfoList.Controls.Add(this.btnRemoveDst);
            this.grpbxDSTinfoList.Controls.Add(this.grdvwDSTinfoList);
            this.grpbxDSTinfoList.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxDSTinfoList.Location = new System.Drawing.Point(0, 152);
            this.grpbxDSTinfoList.Name = "grpbxDSTinfoList";
            this.grpbxDSTinfoList.Size = new System.Drawing.Size(1179, 358);
            this.grpbxDSTinfoList.TabIndex = 1;
            this.grpbxDSTinfoList.TabStop = false;
            this.grpbxDSTinfoList.Text = "DST Information List";
            // 
            // btnRemoveDst
            // 
            this.btnRemoveDst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveDst.Location = new System.Drawing.Point(1088, 328);
            this.btnRemoveDst.Name = "btnRemoveDst";
            this.btnRemoveDst.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveDst.TabIndex = 1;
            this.btnRemoveDst.Text = "Remove";
            this.btnRemoveDst.UseVisualStyleBackColor = true;
            this.btnRemoveDst.Click += new System.EventHandler(this.btnRemoveDst_Click);
            // 
            // grdvwDSTinfoList
            // 
            this.grdvwDSTinfoList.AllowUserToAddRows = false;
            this.grdvwDSTinfoList.AllowUserToDeleteRows = false;
            this.grdvwDSTinfoList.AllowUserToResizeRows = false;
            this.grdvwDSTinfoList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwDSTinfoList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdvwDSTinfoList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwDSTinfoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumberofset,
            this.colDSTStartTime,
            this.colDSTEndTime,
            this.colDSTShift,
            this.colDstShiftValue});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdvwDSTinfoList.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdvwDSTinfoList.Location = new System.Drawing.Point(14, 19);
            this.grdvwDSTinfoList.Name = "grdvwDSTinfoList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwDSTinfoList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdvwDSTinfoList.RowHeadersVisible = false;
            this.grdvwDSTinfoList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdvwDSTinfoList.Size = new System.Drawing.Size(1149, 304);
            this.grdvwDSTinfoList.TabIndex = 0;
            this.grdvwDSTinfoList.TabStop = false;
            // 
            // colNumberofset
            // 
            this.colNumberofset.HeaderText = "S No.";
            this.colNumberofset.MinimumWidth = 60;
            this.colNumberofset.Name = "colNumberofset";
            this.colNumberofset.ReadOnly = true;
            this.colNumberofset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colNumberofset.Width = 60;
            // 
            // colDSTStartTime
            // 
            this.colDSTStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Format = "dd-MMM-yyyy HH:mm";
            this.colDSTStartTime.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDSTStartTime.HeaderText = "Start Time";
            this.colDSTStartTime.MinimumWidth = 130;
            this.colDSTStartTime.Name = "colDSTStartTime";
            this.colDSTStartTime.ReadOnly = true;
            this.colDSTStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colDSTEndTime
            // 
            this.colDSTEndTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Format = "dd-MMM-yyyy HH:mm";
            this.colDSTEndTime.DefaultCellStyle = dataGridViewCellStyle5;
            this.colDSTEndTime.HeaderText = "End Time";
            this.colDSTEndTime.MinimumWidth = 130;
            this.colDSTEndTime.Name = "colDSTEndTime";
            this.colDSTEndTime.ReadOnly = true;
            this.colDSTEndTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colDSTShift
            // 
            this.colDSTShift.HeaderText = "DST Shift";
            this.colDSTShift.MinimumWidth = 80;
            this.colDSTShift.Name = "colDSTShift";
            this.colDSTShift.ReadOnly = true;
            this.colDSTShift.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colDSTShift.Width = 80;
            // 
            // colDstShiftValue
            // 
            this.colDstShiftValue.HeaderText = "DST Shift Value";
            this.colDstShiftValue.Name = "colDstShiftValue";
            this.colDstShiftValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colDstShiftValue.Visible = false;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 11;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 10;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // Config_DSTFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "DST Configuration";
            this.Name = "Config_DSTFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new System.Drawing.Size(1179, 767);
            this.Load += new System.EventHandler(this.Config_DSTFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxDSTinfo.ResumeLayout(false);
            this.grpbxDSTinfo.PerformLayout();
            this.grpbxDSTAutoFill.ResumeLayout(false);
            this.grpbxDSTAutoFill.PerformLayout();
            this.grpbxDSTinfoList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdvwDSTinfoList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxDSTinfoList;
        private System.Windows.Forms.DataGridView grdvwDSTinfoList;
        private System.Windows.Forms.GroupBox grpbxDSTinfo;
        private System.Windows.Forms.ComboBox cmbxDSTShift;
        private System.Windows.Forms.DateTimePicker dttmepikrDSTEndTime;
        private System.Windows.Forms.DateTimePicker dttmepikrDSTStartTime;
        private System.Windows.Forms.Label lblDSTShift;
        private System.Windows.Forms.Label lblDSTEndDate;
        private System.Windows.Forms.Label lblDSTStartDate;
        private System.Windows.Forms.Button btnRemoveDst;
        private System.Windows.Forms.Button btnAddDst;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.ComboBox cmbxEndTime;
        private System.Windows.Forms.ComboBox cmbxStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumberofset;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDSTStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDSTEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDSTShift;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDstShiftValue;
        private System.Windows.Forms.Button btnAutoFillDst;
        private System.Windows.Forms.GroupBox grpbxDSTAutoFill;
        private System.Windows.Forms.Label lblTimeZone;
        private System.Windows.Forms.ComboBox cmbxTimeZone;
    }
}
