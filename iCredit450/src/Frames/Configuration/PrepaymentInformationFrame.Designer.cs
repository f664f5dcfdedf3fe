namespace iCredit450.Frames.Configuration
{
    partial class PrepaymentInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrepaymentInformationFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxPrepaymentInfo = new System.Windows.Forms.GroupBox();
            this.lblMaxCreditLimit = new System.Windows.Forms.Label();
            this.txtMaxCreditLimit = new System.Windows.Forms.NumericUpDown();
            this.lblMaxVendLimit = new System.Windows.Forms.Label();
            this.txtMaxVendLimit = new System.Windows.Forms.NumericUpDown();
            this.lblECLimit = new System.Windows.Forms.Label();
            this.txtECLimit = new System.Windows.Forms.NumericUpDown();
            this.lblLowCreditAlarm = new System.Windows.Forms.Label();
            this.txtLowCreditAlarm = new System.Windows.Forms.NumericUpDown();
            this.lblECThreshold = new System.Windows.Forms.Label();
            this.txtECThreshold = new System.Windows.Forms.NumericUpDown();
            this.lblLowECAlarm = new System.Windows.Forms.Label();
            this.txtLowECAlarm = new System.Windows.Forms.NumericUpDown();
            this.lblCutOffValue = new System.Windows.Forms.Label();
            this.txtCutOffValue = new System.Windows.Forms.NumericUpDown();
            this.lblCutOffGrace = new System.Windows.Forms.Label();
            this.txtCutOffGrace = new System.Windows.Forms.NumericUpDown();
            this.lblFCWarning = new System.Windows.Forms.Label();
            this.txtFCWarning = new System.Windows.Forms.NumericUpDown();
            this.lblFCEndGrace = new System.Windows.Forms.Label();
            this.txtFCEndGrace = new System.Windows.Forms.NumericUpDown();
            this.lblCreditAmount = new System.Windows.Forms.Label();
            this.txtCreditAmount = new System.Windows.Forms.NumericUpDown();
            this.lblLoadLimit = new System.Windows.Forms.Label();
            this.txtLoadLimit = new System.Windows.Forms.NumericUpDown();
            this.chkHaltSCNoCredit = new System.Windows.Forms.CheckBox();
            this.chkHaltSCInEC = new System.Windows.Forms.CheckBox();
            this.chkHaltDebtNoCredit = new System.Windows.Forms.CheckBox();
            this.chkHaltDebtInEC = new System.Windows.Forms.CheckBox();
            this.chkResetDebt = new System.Windows.Forms.CheckBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxPrepaymentInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCreditLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxVendLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtECLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowCreditAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtECThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowECAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCutOffValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCutOffGrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFCWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFCEndGrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoadLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Controls.Add(this.grpbxPrepaymentInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxPrepaymentInfo
            // 
            this.grpbxPrepaymentInfo.Controls.Add(this.lblMaxCreditLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtMaxCreditLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblMaxVendLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtMaxVendLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblECLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtECLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblLowCreditAlarm);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtLowCreditAlarm);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblECThreshold);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtECThreshold);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblLowECAlarm);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtLowECAlarm);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblCutOffValue);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtCutOffValue);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblCutOffGrace);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtCutOffGrace);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblFCWarning);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtFCWarning);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblFCEndGrace);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtFCEndGrace);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblCreditAmount);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtCreditAmount);
            this.grpbxPrepaymentInfo.Controls.Add(this.lblLoadLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.txtLoadLimit);
            this.grpbxPrepaymentInfo.Controls.Add(this.chkHaltSCNoCredit);
            this.grpbxPrepaymentInfo.Controls.Add(this.chkHaltSCInEC);
            this.grpbxPrepaymentInfo.Controls.Add(this.chkHaltDebtNoCredit);
            this.grpbxPrepaymentInfo.Controls.Add(this.chkHaltDebtInEC);
            this.grpbxPrepaymentInfo.Controls.Add(this.chkResetDebt);
            this.grpbxPrepaymentInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxPrepaymentInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxPrepaymentInfo.Name = "grpbxPrepaymentInfo";
            this.grpbxPrepaymentInfo.Size = new System.Drawing.Size(576, 546);
            this.grpbxPrepaymentInfo.TabIndex = 0;
            this.grpbxPrepaymentInfo.TabStop = false;
            this.grpbxPrepaymentInfo.Text = "Prepayment Information";
            // 
            // lblMaxCreditLimit
            // 
            this.lblMaxCreditLimit.AutoSize = true;
            this.lblMaxCreditLimit.Location = new System.Drawing.Point(20, 31);
            this.lblMaxCreditLimit.Name = "lblMaxCreditLimit";
            this.lblMaxCreditLimit.Size = new System.Drawing.Size(120, 13);
            this.lblMaxCreditLimit.TabIndex = 0;
            this.lblMaxCreditLimit.Text = "Maximum Credit Limit";
            // 
            // txtMaxCreditLimit
            // 
            this.txtMaxCreditLimit.DecimalPlaces = 2;
            this.txtMaxCreditLimit.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtMaxCreditLimit.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtMaxCreditLimit.Location = new System.Drawing.Point(340, 28);
            this.txtMaxCreditLimit.Name = "txtMaxCreditLimit";
            this.txtMaxCreditLimit.Size = new System.Drawing.Size(160, 20);
            this.txtMaxCreditLimit.TabIndex = 1;
            // 
            // lblMaxVendLimit
            // 
            this.lblMaxVendLimit.AutoSize = true;
            this.lblMaxVendLimit.Location = new System.Drawing.Point(20, 61);
            this.lblMaxVendLimit.Name = "lblMaxVendLimit";
            this.lblMaxVendLimit.Size = new System.Drawing.Size(150, 13);
            this.lblMaxVendLimit.TabIndex = 2;
            this.lblMaxVendLimit.Text = "Maximum Vend Amount Limit";
            // 
            // txtMaxVendLimit
            // 
            this.txtMaxVendLimit.DecimalPlaces = 2;
            this.txtMaxVendLimit.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtMaxVendLimit.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtMaxVendLimit.Location = new System.Drawing.Point(340, 58);
            this.txtMaxVendLimit.Name = "txtMaxVendLimit";
            this.txtMaxVendLimit.Size = new System.Drawing.Size(160, 20);
            this.txtMaxVendLimit.TabIndex = 3;
            // 
            // lblECLimit
            // 
            this.lblECLimit.AutoSize = true;
            this.lblECLimit.Location = new System.Drawing.Point(20, 91);
            this.lblECLimit.Name = "lblECLimit";
            this.lblECLimit.Size = new System.Drawing.Size(48, 13);
            this.lblECLimit.TabIndex = 4;
            this.lblECLimit.Text = "EC Limit";
            // 
            // txtECLimit
            // 
            this.txtECLimit.DecimalPlaces = 2;
            this.txtECLimit.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtECLimit.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtECLimit.Location = new System.Drawing.Point(340, 88);
            this.txtECLimit.Name = "txtECLimit";
            this.txtECLimit.Size = new System.Drawing.Size(160, 20);
            this.txtECLimit.TabIndex = 5;
            // 
            // lblLowCreditAlarm
            // 
            this.lblLowCreditAlarm.AutoSize = true;
            this.lblLowCreditAlarm.Location = new System.Drawing.Point(20, 121);
            this.lblLowCreditAlarm.Name = "lblLowCreditAlarm";
            this.lblLowCreditAlarm.Size = new System.Drawing.Size(156, 13);
            this.lblLowCreditAlarm.TabIndex = 6;
            this.lblLowCreditAlarm.Text = "Low Credit Alarm Threshold";
            // 
            // txtLowCreditAlarm
            // 
            this.txtLowCreditAlarm.DecimalPlaces = 2;
            this.txtLowCreditAlarm.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtLowCreditAlarm.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtLowCreditAlarm.Location = new System.Drawing.Point(340, 118);
            this.txtLowCreditAlarm.Name = "txtLowCreditAlarm";
            this.txtLowCreditAlarm.Size = new System.Drawing.Size(160, 20);
            this.txtLowCreditAlarm.TabIndex = 7;
            // 
            // lblECThreshold
            // 
            this.lblECThreshold.AutoSize = true;
            this.lblECThreshold.Location = new System.Drawing.Point(20, 151);
            this.lblECThreshold.Name = "lblECThreshold";
            this.lblECThreshold.Size = new System.Drawing.Size(72, 13);
            this.lblECThreshold.TabIndex = 8;
            this.lblECThreshold.Text = "EC Threshold";
            // 
            // txtECThreshold
            // 
            this.txtECThreshold.DecimalPlaces = 2;
            this.txtECThreshold.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtECThreshold.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtECThreshold.Minimum = new decimal(new int[] { 99999900, 0, 0, -2147352576 });
            this.txtECThreshold.Location = new System.Drawing.Point(340, 148);
            this.txtECThreshold.Name = "txtECThreshold";
            this.txtECThreshold.Size = new System.Drawing.Size(160, 20);
            this.txtECThreshold.TabIndex = 9;
            // 
            // lblLowECAlarm
            // 
            this.lblLowECAlarm.AutoSize = true;
            this.lblLowECAlarm.Location = new System.Drawing.Point(20, 181);
            this.lblLowECAlarm.Name = "lblLowECAlarm";
            this.lblLowECAlarm.Size = new System.Drawing.Size(132, 13);
            this.lblLowECAlarm.TabIndex = 10;
            this.lblLowECAlarm.Text = "Low EC Alarm Threshold";
            // 
            // txtLowECAlarm
            // 
            this.txtLowECAlarm.DecimalPlaces = 2;
            this.txtLowECAlarm.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtLowECAlarm.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtLowECAlarm.Location = new System.Drawing.Point(340, 178);
            this.txtLowECAlarm.Name = "txtLowECAlarm";
            this.txtLowECAlarm.Size = new System.Drawing.Size(160, 20);
            this.txtLowECAlarm.TabIndex = 11;
            // 
            // lblCutOffValue
            // 
            this.lblCutOffValue.AutoSize = true;
            this.lblCutOffValue.Location = new System.Drawing.Point(20, 211);
            this.lblCutOffValue.Name = "lblCutOffValue";
            this.lblCutOffValue.Size = new System.Drawing.Size(78, 13);
            this.lblCutOffValue.TabIndex = 12;
            this.lblCutOffValue.Text = "Cut Off Value";
            // 
            // txtCutOffValue
            // 
            this.txtCutOffValue.DecimalPlaces = 2;
            this.txtCutOffValue.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtCutOffValue.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtCutOffValue.Minimum = new decimal(new int[] { 99999900, 0, 0, -2147352576 });
            this.txtCutOffValue.Location = new System.Drawing.Point(340, 208);
            this.txtCutOffValue.Name = "txtCutOffValue";
            this.txtCutOffValue.Size = new System.Drawing.Size(160, 20);
            this.txtCutOffValue.TabIndex = 13;
            // 
            // lblCutOffGrace
            // 
            this.lblCutOffGrace.AutoSize = true;
            this.lblCutOffGrace.Location = new System.Drawing.Point(20, 241);
            this.lblCutOffGrace.Name = "lblCutOffGrace";
            this.lblCutOffGrace.Size = new System.Drawing.Size(162, 13);
            this.lblCutOffGrace.TabIndex = 14;
            this.lblCutOffGrace.Text = "Cut Off Grace Period (mins)";
            // 
            // txtCutOffGrace
            // 
            this.txtCutOffGrace.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.txtCutOffGrace.Location = new System.Drawing.Point(340, 238);
            this.txtCutOffGrace.Name = "txtCutOffGrace";
            this.txtCutOffGrace.Size = new System.Drawing.Size(160, 20);
            this.txtCutOffGrace.TabIndex = 15;
            // 
            // lblFCWarning
            // 
            this.lblFCWarning.AutoSize = true;
            this.lblFCWarning.Location = new System.Drawing.Point(20, 271);
            this.lblFCWarning.Name = "lblFCWarning";
            this.lblFCWarning.Size = new System.Drawing.Size(180, 13);
            this.lblFCWarning.TabIndex = 16;
            this.lblFCWarning.Text = "Friendly Credit Warning (mins)";
            // 
            // txtFCWarning
            // 
            this.txtFCWarning.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.txtFCWarning.Location = new System.Drawing.Point(340, 268);
            this.txtFCWarning.Name = "txtFCWarning";
            this.txtFCWarning.Size = new System.Drawing.Size(160, 20);
            this.txtFCWarning.TabIndex = 17;
            // 
            // lblFCEndGrace
            // 
            this.lblFCEndGrace.AutoSize = true;
            this.lblFCEndGrace.Location = new System.Drawing.Point(20, 301);
            this.lblFCEndGrace.Name = "lblFCEndGrace";
            this.lblFCEndGrace.Size = new System.Drawing.Size(156, 13);
            this.lblFCEndGrace.TabIndex = 18;
            this.lblFCEndGrace.Text = "FC End Grace Period (mins)";
            // 
            // txtFCEndGrace
            // 
            this.txtFCEndGrace.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.txtFCEndGrace.Location = new System.Drawing.Point(340, 298);
            this.txtFCEndGrace.Name = "txtFCEndGrace";
            this.txtFCEndGrace.Size = new System.Drawing.Size(160, 20);
            this.txtFCEndGrace.TabIndex = 19;
            // 
            // lblCreditAmount
            // 
            this.lblCreditAmount.AutoSize = true;
            this.lblCreditAmount.Location = new System.Drawing.Point(20, 331);
            this.lblCreditAmount.Name = "lblCreditAmount";
            this.lblCreditAmount.Size = new System.Drawing.Size(126, 13);
            this.lblCreditAmount.TabIndex = 20;
            this.lblCreditAmount.Text = "Initial Credit Amount";
            // 
            // txtCreditAmount
            // 
            this.txtCreditAmount.DecimalPlaces = 2;
            this.txtCreditAmount.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.txtCreditAmount.Maximum = new decimal(new int[] { 99999900, 0, 0, 131072 });
            this.txtCreditAmount.Location = new System.Drawing.Point(340, 328);
            this.txtCreditAmount.Name = "txtCreditAmount";
            this.txtCreditAmount.Size = new System.Drawing.Size(160, 20);
            this.txtCreditAmount.TabIndex = 21;
            // 
            // lblLoadLimit
            // 
            this.lblLoadLimit.AutoSize = true;
            this.lblLoadLimit.Location = new System.Drawing.Point(20, 361);
            this.lblLoadLimit.Name = "lblLoadLimit";
            this.lblLoadLimit.Size = new System.Drawing.Size(240, 13);
            this.lblLoadLimit.TabIndex = 22;
            this.lblLoadLimit.Text = "Load Limit in Emergency Credit Zone (kW)";
            // 
            // txtLoadLimit
            // 
            this.txtLoadLimit.DecimalPlaces = 3;
            this.txtLoadLimit.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.txtLoadLimit.Maximum = new decimal(new int[] { 65535, 0, 0, 196608 });
            this.txtLoadLimit.Location = new System.Drawing.Point(340, 358);
            this.txtLoadLimit.Name = "txtLoadLimit";
            this.txtLoadLimit.Size = new System.Drawing.Size(160, 20);
            this.txtLoadLimit.TabIndex = 23;
            // 
            // chkHaltSCNoCredit
            // 
            this.chkHaltSCNoCredit.AutoSize = true;
            this.chkHaltSCNoCredit.Text = "Halt standing charge when supply is self disconnected";
            this.chkHaltSCNoCredit.UseVisualStyleBackColor = true;
            this.chkHaltSCNoCredit.Location = new System.Drawing.Point(20, 388);
            this.chkHaltSCNoCredit.Name = "chkHaltSCNoCredit";
            this.chkHaltSCNoCredit.Size = new System.Drawing.Size(420, 17);
            this.chkHaltSCNoCredit.TabIndex = 25;
            // 
            // chkHaltSCInEC
            // 
            this.chkHaltSCInEC.AutoSize = true;
            this.chkHaltSCInEC.Text = "Halt standing charge in Emergency Credit Zone";
            this.chkHaltSCInEC.UseVisualStyleBackColor = true;
            this.chkHaltSCInEC.Location = new System.Drawing.Point(20, 418);
            this.chkHaltSCInEC.Name = "chkHaltSCInEC";
            this.chkHaltSCInEC.Size = new System.Drawing.Size(420, 17);
            this.chkHaltSCInEC.TabIndex = 27;
            // 
            // chkHaltDebtNoCredit
            // 
            this.chkHaltDebtNoCredit.AutoSize = true;
            this.chkHaltDebtNoCredit.Text = "Halt debt (Time-based) when supply is self disconnected";
            this.chkHaltDebtNoCredit.UseVisualStyleBackColor = true;
            this.chkHaltDebtNoCredit.Location = new System.Drawing.Point(20, 448);
            this.chkHaltDebtNoCredit.Name = "chkHaltDebtNoCredit";
            this.chkHaltDebtNoCredit.Size = new System.Drawing.Size(420, 17);
            this.chkHaltDebtNoCredit.TabIndex = 29;
            // 
            // chkHaltDebtInEC
            // 
            this.chkHaltDebtInEC.AutoSize = true;
            this.chkHaltDebtInEC.Text = "Halt debt (Time-based) in Emergency Credit Zone";
            this.chkHaltDebtInEC.UseVisualStyleBackColor = true;
            this.chkHaltDebtInEC.Location = new System.Drawing.Point(20, 478);
            this.chkHaltDebtInEC.Name = "chkHaltDebtInEC";
            this.chkHaltDebtInEC.Size = new System.Drawing.Size(420, 17);
            this.chkHaltDebtInEC.TabIndex = 31;
            // 
            // chkResetDebt
            // 
            this.chkResetDebt.AutoSize = true;
            this.chkResetDebt.Text = "Reset Debt Amount";
            this.chkResetDebt.UseVisualStyleBackColor = true;
            this.chkResetDebt.Location = new System.Drawing.Point(20, 508);
            this.chkResetDebt.Name = "chkResetDebt";
            this.chkResetDebt.Size = new System.Drawing.Size(420, 17);
            this.chkResetDebt.TabIndex = 33;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 14;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 15;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // PrepaymentInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Prepayment Information";
            this.Name = "PrepaymentInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxPrepaymentInfo.ResumeLayout(false);
            this.grpbxPrepaymentInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCreditLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxVendLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtECLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowCreditAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtECThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowECAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCutOffValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCutOffGrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFCWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFCEndGrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoadLimit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxPrepaymentInfo;
        private System.Windows.Forms.Label lblMaxCreditLimit;
        private System.Windows.Forms.NumericUpDown txtMaxCreditLimit;
        private System.Windows.Forms.Label lblMaxVendLimit;
        private System.Windows.Forms.NumericUpDown txtMaxVendLimit;
        private System.Windows.Forms.Label lblECLimit;
        private System.Windows.Forms.NumericUpDown txtECLimit;
        private System.Windows.Forms.Label lblLowCreditAlarm;
        private System.Windows.Forms.NumericUpDown txtLowCreditAlarm;
        private System.Windows.Forms.Label lblECThreshold;
        private System.Windows.Forms.NumericUpDown txtECThreshold;
        private System.Windows.Forms.Label lblLowECAlarm;
        private System.Windows.Forms.NumericUpDown txtLowECAlarm;
        private System.Windows.Forms.Label lblCutOffValue;
        private System.Windows.Forms.NumericUpDown txtCutOffValue;
        private System.Windows.Forms.Label lblCutOffGrace;
        private System.Windows.Forms.NumericUpDown txtCutOffGrace;
        private System.Windows.Forms.Label lblFCWarning;
        private System.Windows.Forms.NumericUpDown txtFCWarning;
        private System.Windows.Forms.Label lblFCEndGrace;
        private System.Windows.Forms.NumericUpDown txtFCEndGrace;
        private System.Windows.Forms.Label lblCreditAmount;
        private System.Windows.Forms.NumericUpDown txtCreditAmount;
        private System.Windows.Forms.Label lblLoadLimit;
        private System.Windows.Forms.NumericUpDown txtLoadLimit;
        private System.Windows.Forms.CheckBox chkHaltSCNoCredit;
        private System.Windows.Forms.CheckBox chkHaltSCInEC;
        private System.Windows.Forms.CheckBox chkHaltDebtNoCredit;
        private System.Windows.Forms.CheckBox chkHaltDebtInEC;
        private System.Windows.Forms.CheckBox chkResetDebt;
    }
}
