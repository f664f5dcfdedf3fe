namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    partial class BillingInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingInformationFrame));
            this.grpbxBillingInformation = new System.Windows.Forms.GroupBox();
            this.lbltip2 = new System.Windows.Forms.Label();
            this.txtbxBillingPeriodDuration = new System.Windows.Forms.NumericUpDown();
            this.dttmepikrBillingPeriodStartTime = new System.Windows.Forms.DateTimePicker();
            this.cmbxBillingDurationUnit = new System.Windows.Forms.ComboBox();
            this.lblBillingPeriodDuration = new System.Windows.Forms.Label();
            this.lblBillingDurationUnit = new System.Windows.Forms.Label();
            this.lblBillingPeriodStartTime = new System.Windows.Forms.Label();
            this.chkbxEnableDisableBilling = new System.Windows.Forms.CheckBox();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxBillingInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxBillingPeriodDuration)).BeginInit();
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
            this.contentPanel.Controls.Add(this.chkbxEnableDisableBilling);
            this.contentPanel.Controls.Add(this.grpbxBillingInformation);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxBillingInformation
            // 
            this.grpbxBillingInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpbxBillingInformation.Controls.Add(this.lbltip2);
            this.grpbxBillingInformation.Controls.Add(this.txtbxBillingPeriodDuration);
            this.grpbxBillingInformation.Controls.Add(this.dttmepikrBillingPeriodStartTime);
            this.grpbxBillingInformation.Controls.Add(this.cmbxBillingDurationUnit);
            this.grpbxBillingInformation.Controls.Add(this.lblBillingPeriodDuration);
            this.grpbxBillingInformation.Controls.Add(this.lblBillingDurationUnit);
            this.grpbxBillingInformation.Controls.Add(this.lblBillingPeriodStartTime);
            this.grpbxBillingInformation.Location = new System.Drawing.Point(3, 58);
            this.grpbxBillingInformation.Name = "grpbxBillingInformation";
            this.grpbxBillingInformation.Size = new System.Drawing.Size(1274, 162);
            this.grpbxBillingInformation.TabIndex = 1;
            this.grpbxBillingInformation.TabStop = false;
            this.grpbxBillingInformation.Text = "Billing Information";
            // 
            // lbltip2
            // 
            this.lbltip2.AutoSize = true;
            this.lbltip2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbltip2.ForeColor = System.Drawing.Color.Blue;
            this.lbltip2.Location = new System.Drawing.Point(356, 119);
            this.lbltip2.Name = "lbltip2";
            this.lbltip2.Size = new System.Drawing.Size(107, 13);
            this.lbltip2.TabIndex = 9;
            this.lbltip2.Text = "( Min : 1 , Max : 366 )";
            // 
            // txtbxBillingPeriodDuration
            // 
            this.txtbxBillingPeriodDuration.Location = new System.Drawing.Point(188, 116);
            this.txtbxBillingPeriodDuration.Maximum = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.txtbxBillingPeriodDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbxBillingPeriodDuration.Name = "txtbxBillingPeriodDuration";
            this.txtbxBillingPeriodDuration.Size = new System.Drawing.Size(165, 20);
            this.txtbxBillingPeriodDuration.TabIndex = 2;
            this.txtbxBillingPeriodDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // dttmepikrBillingPeriodStartTime
            // 
            this.dttmepikrBillingPeriodStartTime.CustomFormat = "dd-MMM-yyyy";
            this.dttmepikrBillingPeriodStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dttmepikrBillingPeriodStartTime.Location = new System.Drawing.Point(188, 34);
            this.dttmepikrBillingPeriodStartTime.MaxDate = new System.DateTime(2055, 12, 31, 0, 0, 0, 0);
            this.dttmepikrBillingPeriodStartTime.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.dttmepikrBillingPeriodStartTime.Name = "dttmepikrBillingPeriodStartTime";
            this.dttmepikrBillingPeriodStartTime.Size = new System.Drawing.Size(165, 20);
            this.dttmepikrBillingPeriodStartTime.TabIndex = 0;
            // 
            // cmbxBillingDurationUnit
            // 
            this.cmbxBillingDurationUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxBillingDurationUnit.FormattingEnabled = true;
            this.cmbxBillingDurationUnit.Location = new System.Drawing.Point(188, 77);
            this.cmbxBillingDurationUnit.Name = "cmbxBillingDurationUnit";
            this.cmbxBillingDurationUnit.Size = new System.Drawing.Size(165, 21);
            this.cmbxBillingDurationUnit.TabIndex = 1;
            this.cmbxBillingDurationUnit.SelectedIndexChanged += new System.EventHandler(this.cmbxBillingDurationUnit_SelectedIndexChanged);
            // 
            // lblBillingPeriodDuration
            // 
            this.lblBillingPeriodDuration.AutoSize = true;
            this.lblBillingPeriodDuration.Location = new System.Drawing.Point(24, 118);
            this.lblBillingPeriodDuration.Name = "lblBillingPeriodDuration";
            this.lblBillingPeriodDuration.Size = new System.Drawing.Size(110, 13);
            this.lblBillingPeriodDuration.TabIndex = 2;
            this.lblBillingPeriodDuration.Text = "Billing Period Duration";
            // 
            // lblBillingDurationUnit
            // 
            this.lblBillingDurationUnit.AutoSize = true;
            this.lblBillingDurationUnit.Location = new System.Drawing.Point(24, 80);
            this.lblBillingDurationUnit.Name = "lblBillingDurationUnit";
            this.lblBillingDurationUnit.Size = new System.Drawing.Size(99, 13);
            this.lblBillingDurationUnit.TabIndex = 1;
            this.lblBillingDurationUnit.Text = "Billing Duration Unit";
            // 
            // lblBillingPeriodStartTime
            // 
            this.lblBillingPeriodStartTime.AutoSize = true;
            this.lblBillingPeriodStartTime.Location = new System.Drawing.Point(24, 40);
            this.lblBillingPeriodStartTime.Name = "lblBillingPeriodStartTime";
            this.lblBillingPeriodStartTime.Size = new System.Drawing.Size(67, 13);
            this.lblBillingPeriodStartTime.TabIndex = 0;
            this.lblBillingPeriodStartTime.Text = "Billing Period";
            // 
            // chkbxEnableDisableBilling
            // 
            this.chkbxEnableDisableBilling.AutoSize = true;
            this.chkbxEnableDisableBilling.Location = new System.Drawing.Point(30, 22);
            this.chkbxEnableDisableBilling.Name = "chkbxEnableDisableBilling";
            this.chkbxEnableDisableBilling.Size = new System.Drawing.Size(137, 17);
            this.chkbxEnableDisableBilling.TabIndex = 0;
            this.chkbxEnableDisableBilling.Text = "Enable Schedule Billing";
            this.chkbxEnableDisableBilling.UseVisualStyleBackColor = true;
            this.chkbxEnableDisableBilling.CheckedChanged += new System.EventHandler(this.chkbxEnableDisableBilling_CheckedChanged);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 9;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 8;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // BillingInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Billing Information";
            this.Name = "BillingInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.BillingInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.grpbxBillingInformation.ResumeLayout(false);
            this.grpbxBillingInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxBillingPeriodDuration)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxBillingInformation;
        private System.Windows.Forms.ComboBox cmbxBillingDurationUnit;
        private System.Windows.Forms.Label lblBillingPeriodDuration;
        private System.Windows.Forms.Label lblBillingDurationUnit;
        private System.Windows.Forms.Label lblBillingPeriodStartTime;
        private System.Windows.Forms.DateTimePicker dttmepikrBillingPeriodStartTime;
        private System.Windows.Forms.CheckBox chkbxEnableDisableBilling;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.NumericUpDown txtbxBillingPeriodDuration;
        private System.Windows.Forms.Label lbltip2;
    }
}
