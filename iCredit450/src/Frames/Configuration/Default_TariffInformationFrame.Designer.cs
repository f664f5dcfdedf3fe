namespace iCredit450.Frames.Configuration
{
    partial class Default_TariffInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Default_TariffInformationFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxTariffInfo = new System.Windows.Forms.GroupBox();
            this.lblTariffDescription = new System.Windows.Forms.Label();
            this.txtbxTariffDescription = new System.Windows.Forms.TextBox();
            this.lblTariffLabel = new System.Windows.Forms.Label();
            this.txtbxTariffLabel = new System.Windows.Forms.TextBox();
            this.lblTariffType = new System.Windows.Forms.Label();
            this.txtbxTariffType = new System.Windows.Forms.TextBox();
            this.lblMeterMode = new System.Windows.Forms.Label();
            this.txtbxMeterMode = new System.Windows.Forms.TextBox();
            this.lblCompatibilityMode = new System.Windows.Forms.Label();
            this.txtbxCompatibilityMode = new System.Windows.Forms.TextBox();
            this.lblAuxSwOption = new System.Windows.Forms.Label();
            this.txtbxAuxSwOption = new System.Windows.Forms.TextBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxTariffInfo.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxTariffInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxTariffInfo
            // 
            this.grpbxTariffInfo.Controls.Add(this.lblTariffDescription);
            this.grpbxTariffInfo.Controls.Add(this.txtbxTariffDescription);
            this.grpbxTariffInfo.Controls.Add(this.lblTariffLabel);
            this.grpbxTariffInfo.Controls.Add(this.txtbxTariffLabel);
            this.grpbxTariffInfo.Controls.Add(this.lblTariffType);
            this.grpbxTariffInfo.Controls.Add(this.txtbxTariffType);
            this.grpbxTariffInfo.Controls.Add(this.lblMeterMode);
            this.grpbxTariffInfo.Controls.Add(this.txtbxMeterMode);
            this.grpbxTariffInfo.Controls.Add(this.lblCompatibilityMode);
            this.grpbxTariffInfo.Controls.Add(this.txtbxCompatibilityMode);
            this.grpbxTariffInfo.Controls.Add(this.lblAuxSwOption);
            this.grpbxTariffInfo.Controls.Add(this.txtbxAuxSwOption);
            this.grpbxTariffInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTariffInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxTariffInfo.Name = "grpbxTariffInfo";
            this.grpbxTariffInfo.Size = new System.Drawing.Size(576, 216);
            this.grpbxTariffInfo.TabIndex = 0;
            this.grpbxTariffInfo.TabStop = false;
            this.grpbxTariffInfo.Text = "Tariff Information";
            // 
            // lblTariffDescription
            // 
            this.lblTariffDescription.AutoSize = true;
            this.lblTariffDescription.Location = new System.Drawing.Point(20, 31);
            this.lblTariffDescription.Name = "lblTariffDescription";
            this.lblTariffDescription.Size = new System.Drawing.Size(108, 13);
            this.lblTariffDescription.TabIndex = 0;
            this.lblTariffDescription.Text = "Tariff Description";
            // 
            // txtbxTariffDescription
            // 
            this.txtbxTariffDescription.MaxLength = 32;
            this.txtbxTariffDescription.Location = new System.Drawing.Point(340, 28);
            this.txtbxTariffDescription.Name = "txtbxTariffDescription";
            this.txtbxTariffDescription.Size = new System.Drawing.Size(160, 20);
            this.txtbxTariffDescription.TabIndex = 1;
            // 
            // lblTariffLabel
            // 
            this.lblTariffLabel.AutoSize = true;
            this.lblTariffLabel.Location = new System.Drawing.Point(20, 61);
            this.lblTariffLabel.Name = "lblTariffLabel";
            this.lblTariffLabel.Size = new System.Drawing.Size(72, 13);
            this.lblTariffLabel.TabIndex = 2;
            this.lblTariffLabel.Text = "Tariff Label";
            // 
            // txtbxTariffLabel
            // 
            this.txtbxTariffLabel.MaxLength = 8;
            this.txtbxTariffLabel.Location = new System.Drawing.Point(340, 58);
            this.txtbxTariffLabel.Name = "txtbxTariffLabel";
            this.txtbxTariffLabel.Size = new System.Drawing.Size(160, 20);
            this.txtbxTariffLabel.TabIndex = 3;
            // 
            // lblTariffType
            // 
            this.lblTariffType.AutoSize = true;
            this.lblTariffType.Location = new System.Drawing.Point(20, 91);
            this.lblTariffType.Name = "lblTariffType";
            this.lblTariffType.Size = new System.Drawing.Size(66, 13);
            this.lblTariffType.TabIndex = 4;
            this.lblTariffType.Text = "Tariff Type";
            // 
            // txtbxTariffType
            // 
            this.txtbxTariffType.ReadOnly = true;
            this.txtbxTariffType.Location = new System.Drawing.Point(340, 88);
            this.txtbxTariffType.Name = "txtbxTariffType";
            this.txtbxTariffType.Size = new System.Drawing.Size(160, 20);
            this.txtbxTariffType.TabIndex = 5;
            // 
            // lblMeterMode
            // 
            this.lblMeterMode.AutoSize = true;
            this.lblMeterMode.Location = new System.Drawing.Point(20, 121);
            this.lblMeterMode.Name = "lblMeterMode";
            this.lblMeterMode.Size = new System.Drawing.Size(60, 13);
            this.lblMeterMode.TabIndex = 6;
            this.lblMeterMode.Text = "Meter Mode";
            // 
            // txtbxMeterMode
            // 
            this.txtbxMeterMode.ReadOnly = true;
            this.txtbxMeterMode.Location = new System.Drawing.Point(340, 118);
            this.txtbxMeterMode.Name = "txtbxMeterMode";
            this.txtbxMeterMode.Size = new System.Drawing.Size(160, 20);
            this.txtbxMeterMode.TabIndex = 7;
            // 
            // lblCompatibilityMode
            // 
            this.lblCompatibilityMode.AutoSize = true;
            this.lblCompatibilityMode.Location = new System.Drawing.Point(20, 151);
            this.lblCompatibilityMode.Name = "lblCompatibilityMode";
            this.lblCompatibilityMode.Size = new System.Drawing.Size(108, 13);
            this.lblCompatibilityMode.TabIndex = 8;
            this.lblCompatibilityMode.Text = "Compatibility Mode";
            // 
            // txtbxCompatibilityMode
            // 
            this.txtbxCompatibilityMode.ReadOnly = true;
            this.txtbxCompatibilityMode.Location = new System.Drawing.Point(340, 148);
            this.txtbxCompatibilityMode.Name = "txtbxCompatibilityMode";
            this.txtbxCompatibilityMode.Size = new System.Drawing.Size(160, 20);
            this.txtbxCompatibilityMode.TabIndex = 9;
            // 
            // lblAuxSwOption
            // 
            this.lblAuxSwOption.AutoSize = true;
            this.lblAuxSwOption.Location = new System.Drawing.Point(20, 181);
            this.lblAuxSwOption.Name = "lblAuxSwOption";
            this.lblAuxSwOption.Size = new System.Drawing.Size(156, 13);
            this.lblAuxSwOption.TabIndex = 10;
            this.lblAuxSwOption.Text = "Auxiliary Switching Option";
            // 
            // txtbxAuxSwOption
            // 
            this.txtbxAuxSwOption.ReadOnly = true;
            this.txtbxAuxSwOption.Location = new System.Drawing.Point(340, 178);
            this.txtbxAuxSwOption.Name = "txtbxAuxSwOption";
            this.txtbxAuxSwOption.Size = new System.Drawing.Size(160, 20);
            this.txtbxAuxSwOption.TabIndex = 11;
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
            // Default_TariffInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Tariff Information";
            this.Name = "Default_TariffInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.TariffInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxTariffInfo.ResumeLayout(false);
            this.grpbxTariffInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxTariffInfo;
        private System.Windows.Forms.Label lblTariffDescription;
        private System.Windows.Forms.TextBox txtbxTariffDescription;
        private System.Windows.Forms.Label lblTariffLabel;
        private System.Windows.Forms.TextBox txtbxTariffLabel;
        private System.Windows.Forms.Label lblTariffType;
        private System.Windows.Forms.TextBox txtbxTariffType;
        private System.Windows.Forms.Label lblMeterMode;
        private System.Windows.Forms.TextBox txtbxMeterMode;
        private System.Windows.Forms.Label lblCompatibilityMode;
        private System.Windows.Forms.TextBox txtbxCompatibilityMode;
        private System.Windows.Forms.Label lblAuxSwOption;
        private System.Windows.Forms.TextBox txtbxAuxSwOption;
    }
}
