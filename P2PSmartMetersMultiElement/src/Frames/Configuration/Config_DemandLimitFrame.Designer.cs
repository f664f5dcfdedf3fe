namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    partial class Config_DemandLimitFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_DemandLimitFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxDemandLimit = new System.Windows.Forms.GroupBox();
            this.lblDemandLimit = new System.Windows.Forms.Label();
            this.txtDemandLimit = new System.Windows.Forms.NumericUpDown();
            this.lblDemandIntegrationPeriod = new System.Windows.Forms.Label();
            this.txtDemandIntegrationPeriod = new System.Windows.Forms.NumericUpDown();
            this.lblLowPowerThreshold = new System.Windows.Forms.Label();
            this.txtLowPowerThreshold = new System.Windows.Forms.NumericUpDown();
            this.lblMediumPowerThreshold = new System.Windows.Forms.Label();
            this.txtMediumPowerThreshold = new System.Windows.Forms.NumericUpDown();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxDemandLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDemandLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDemandIntegrationPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowPowerThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMediumPowerThreshold)).BeginInit();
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
            this.contentPanel.Controls.Add(this.grpbxDemandLimit);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxDemandLimit
            // 
            this.grpbxDemandLimit.Controls.Add(this.lblDemandLimit);
            this.grpbxDemandLimit.Controls.Add(this.txtDemandLimit);
            this.grpbxDemandLimit.Controls.Add(this.lblDemandIntegrationPeriod);
            this.grpbxDemandLimit.Controls.Add(this.txtDemandIntegrationPeriod);
            this.grpbxDemandLimit.Controls.Add(this.lblLowPowerThreshold);
            this.grpbxDemandLimit.Controls.Add(this.txtLowPowerThreshold);
            this.grpbxDemandLimit.Controls.Add(this.lblMediumPowerThreshold);
            this.grpbxDemandLimit.Controls.Add(this.txtMediumPowerThreshold);
            this.grpbxDemandLimit.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxDemandLimit.Location = new System.Drawing.Point(0, 0);
            this.grpbxDemandLimit.Name = "grpbxDemandLimit";
            this.grpbxDemandLimit.Size = new System.Drawing.Size(576, 156);
            this.grpbxDemandLimit.TabIndex = 0;
            this.grpbxDemandLimit.TabStop = false;
            this.grpbxDemandLimit.Text = "Demand Limit Configuration";
            // 
            // lblDemandLimit
            // 
            this.lblDemandLimit.AutoSize = true;
            this.lblDemandLimit.Location = new System.Drawing.Point(20, 31);
            this.lblDemandLimit.Name = "lblDemandLimit";
            this.lblDemandLimit.Size = new System.Drawing.Size(102, 13);
            this.lblDemandLimit.TabIndex = 0;
            this.lblDemandLimit.Text = "Demand Limit (kW)";
            // 
            // txtDemandLimit
            // 
            this.txtDemandLimit.DecimalPlaces = 3;
            this.txtDemandLimit.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.txtDemandLimit.Maximum = new decimal(new int[] { 16777215, 0, 0, 196608 });
            this.txtDemandLimit.Location = new System.Drawing.Point(352, 28);
            this.txtDemandLimit.Name = "txtDemandLimit";
            this.txtDemandLimit.Size = new System.Drawing.Size(160, 20);
            this.txtDemandLimit.TabIndex = 1;
            // 
            // lblDemandIntegrationPeriod
            // 
            this.lblDemandIntegrationPeriod.AutoSize = true;
            this.lblDemandIntegrationPeriod.Location = new System.Drawing.Point(20, 61);
            this.lblDemandIntegrationPeriod.Name = "lblDemandIntegrationPeriod";
            this.lblDemandIntegrationPeriod.Size = new System.Drawing.Size(210, 13);
            this.lblDemandIntegrationPeriod.TabIndex = 2;
            this.lblDemandIntegrationPeriod.Text = "Demand Integration Period (Seconds)";
            // 
            // txtDemandIntegrationPeriod
            // 
            this.txtDemandIntegrationPeriod.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.txtDemandIntegrationPeriod.Location = new System.Drawing.Point(352, 58);
            this.txtDemandIntegrationPeriod.Name = "txtDemandIntegrationPeriod";
            this.txtDemandIntegrationPeriod.Size = new System.Drawing.Size(160, 20);
            this.txtDemandIntegrationPeriod.TabIndex = 3;
            // 
            // lblLowPowerThreshold
            // 
            this.lblLowPowerThreshold.AutoSize = true;
            this.lblLowPowerThreshold.Location = new System.Drawing.Point(20, 91);
            this.lblLowPowerThreshold.Name = "lblLowPowerThreshold";
            this.lblLowPowerThreshold.Size = new System.Drawing.Size(294, 13);
            this.lblLowPowerThreshold.TabIndex = 4;
            this.lblLowPowerThreshold.Text = "Low Power Threshold (kW) (Feature not applicable)";
            // 
            // txtLowPowerThreshold
            // 
            this.txtLowPowerThreshold.DecimalPlaces = 3;
            this.txtLowPowerThreshold.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.txtLowPowerThreshold.Maximum = new decimal(new int[] { 16777215, 0, 0, 196608 });
            this.txtLowPowerThreshold.Location = new System.Drawing.Point(352, 88);
            this.txtLowPowerThreshold.Name = "txtLowPowerThreshold";
            this.txtLowPowerThreshold.Size = new System.Drawing.Size(160, 20);
            this.txtLowPowerThreshold.TabIndex = 5;
            // 
            // lblMediumPowerThreshold
            // 
            this.lblMediumPowerThreshold.AutoSize = true;
            this.lblMediumPowerThreshold.Location = new System.Drawing.Point(20, 121);
            this.lblMediumPowerThreshold.Name = "lblMediumPowerThreshold";
            this.lblMediumPowerThreshold.Size = new System.Drawing.Size(312, 13);
            this.lblMediumPowerThreshold.TabIndex = 6;
            this.lblMediumPowerThreshold.Text = "Medium Power Threshold (kW) (Feature not applicable)";
            // 
            // txtMediumPowerThreshold
            // 
            this.txtMediumPowerThreshold.DecimalPlaces = 3;
            this.txtMediumPowerThreshold.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.txtMediumPowerThreshold.Maximum = new decimal(new int[] { 16777215, 0, 0, 196608 });
            this.txtMediumPowerThreshold.Location = new System.Drawing.Point(352, 118);
            this.txtMediumPowerThreshold.Name = "txtMediumPowerThreshold";
            this.txtMediumPowerThreshold.Size = new System.Drawing.Size(160, 20);
            this.txtMediumPowerThreshold.TabIndex = 7;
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
            // Config_DemandLimitFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Demand Limit";
            this.Name = "Config_DemandLimitFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxDemandLimit.ResumeLayout(false);
            this.grpbxDemandLimit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDemandLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDemandIntegrationPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLowPowerThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMediumPowerThreshold)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxDemandLimit;
        private System.Windows.Forms.Label lblDemandLimit;
        private System.Windows.Forms.NumericUpDown txtDemandLimit;
        private System.Windows.Forms.Label lblDemandIntegrationPeriod;
        private System.Windows.Forms.NumericUpDown txtDemandIntegrationPeriod;
        private System.Windows.Forms.Label lblLowPowerThreshold;
        private System.Windows.Forms.NumericUpDown txtLowPowerThreshold;
        private System.Windows.Forms.Label lblMediumPowerThreshold;
        private System.Windows.Forms.NumericUpDown txtMediumPowerThreshold;
    }
}
