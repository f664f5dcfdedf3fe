namespace LibertyMeters.Frames.Configuration
{
    partial class FieldConfig_BillingDates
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldConfig_BillingDates));
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.btnDelDate = new System.Windows.Forms.Button();
            this.chkSaveBillDate = new System.Windows.Forms.CheckBox();
            this.btnStaticDate = new System.Windows.Forms.Button();
            this.btnAddDate = new System.Windows.Forms.Button();
            this.dtpBillingDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dgBilling = new System.Windows.Forms.DataGridView();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.lblMaxdate = new System.Windows.Forms.Label();
            this.BillDateNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBillDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBilling)).BeginInit();
            this.grpbxNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxNote);
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.btnDelDate);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.chkSaveBillDate);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.btnStaticDate);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.btnAddDate);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.dtpBillingDate);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.label1);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.dgBilling);
            this.grpbxSupplyDisControlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(1297, 667);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "Billing Dates Configuration";
            // 
            // btnDelDate
            // 
            this.btnDelDate.Location = new System.Drawing.Point(451, 54);
            this.btnDelDate.Name = "btnDelDate";
            this.btnDelDate.Size = new System.Drawing.Size(75, 23);
            this.btnDelDate.TabIndex = 12;
            this.btnDelDate.Text = "Delete Date";
            this.btnDelDate.UseVisualStyleBackColor = true;
            this.btnDelDate.Click += new System.EventHandler(this.btnDelDate_Click);
            // 
            // chkSaveBillDate
            // 
            this.chkSaveBillDate.AutoSize = true;
            this.chkSaveBillDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSaveBillDate.Location = new System.Drawing.Point(12, 22);
            this.chkSaveBillDate.Name = "chkSaveBillDate";
            this.chkSaveBillDate.Size = new System.Drawing.Size(112, 17);
            this.chkSaveBillDate.TabIndex = 11;
            this.chkSaveBillDate.Text = "Save Billing Dates";
            this.chkSaveBillDate.UseVisualStyleBackColor = true;
            this.chkSaveBillDate.CheckedChanged += new System.EventHandler(this.chkSaveBillDate_CheckedChanged);
            // 
            // btnStaticDate
            // 
            this.btnStaticDate.Location = new System.Drawing.Point(313, 107);
            this.btnStaticDate.Name = "btnStaticDate";
            this.btnStaticDate.Size = new System.Drawing.Size(213, 23);
            this.btnStaticDate.TabIndex = 10;
            this.btnStaticDate.Text = "Set 1st of Every Month As Billing Date";
            this.btnStaticDate.UseVisualStyleBackColor = true;
            this.btnStaticDate.Click += new System.EventHandler(this.btnStaticDate_Click);
            // 
            // btnAddDate
            // 
            this.btnAddDate.Location = new System.Drawing.Point(362, 53);
            this.btnAddDate.Name = "btnAddDate";
            this.btnAddDate.Size = new System.Drawing.Size(75, 23);
            this.btnAddDate.TabIndex = 9;
            this.btnAddDate.Text = "Add Date";
            this.btnAddDate.UseVisualStyleBackColor = true;
            this.btnAddDate.Click += new System.EventHandler(this.btnAddDate_Click);
            // 
            // dtpBillingDate
            // 
            this.dtpBillingDate.CustomFormat = "dd/MM/yy";
            this.dtpBillingDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpBillingDate.Location = new System.Drawing.Point(90, 53);
            this.dtpBillingDate.Name = "dtpBillingDate";
            this.dtpBillingDate.Size = new System.Drawing.Size(85, 20);
            this.dtpBillingDate.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Billing Date ";
            // 
            // dgBilling
            // 
            this.dgBilling.AllowUserToAddRows = false;
            this.dgBilling.AllowUserToDeleteRows = false;
            this.dgBilling.AllowUserToResizeColumns = false;
            this.dgBilling.AllowUserToResizeRows = false;
            this.dgBilling.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgBilling.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBilling.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgBilling.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgBilling.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BillDateNo,
            this.colBillDate});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgBilling.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgBilling.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgBilling.Location = new System.Drawing.Point(16, 107);
            this.dgBilling.MultiSelect = false;
            this.dgBilling.Name = "dgBilling";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBilling.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgBilling.RowHeadersVisible = false;
            this.dgBilling.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgBilling.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgBilling.Size = new System.Drawing.Size(281, 310);
            this.dgBilling.TabIndex = 6;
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
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.lblMaxdate);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbxNote.Location = new System.Drawing.Point(0, 556);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(1297, 111);
            this.grpbxNote.TabIndex = 30;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // lblMaxdate
            // 
            this.lblMaxdate.AutoSize = true;
            this.lblMaxdate.Location = new System.Drawing.Point(4, 19);
            this.lblMaxdate.Name = "lblMaxdate";
            this.lblMaxdate.Size = new System.Drawing.Size(0, 13);
            this.lblMaxdate.TabIndex = 18;
            // 
            // BillDateNo
            // 
            this.BillDateNo.HeaderText = "Billing Date No.";
            this.BillDateNo.Name = "BillDateNo";
            this.BillDateNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colBillDate
            // 
            this.colBillDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colBillDate.HeaderText = "Billing Date";
            this.colBillDate.Name = "colBillDate";
            this.colBillDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colBillDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FieldConfig_BillingDates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Billing Dates";
            this.Name = "FieldConfig_BillingDates";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBilling)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Data Members

        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.DataGridView dgBilling;
        private System.Windows.Forms.Button btnAddDate;
        private System.Windows.Forms.DateTimePicker dtpBillingDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnStaticDate;
        private System.Windows.Forms.CheckBox chkSaveBillDate;
        private System.Windows.Forms.Button btnDelDate;
        private System.Windows.Forms.Label lblMaxdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillDateNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBillDate;
        #endregion

    }
}
