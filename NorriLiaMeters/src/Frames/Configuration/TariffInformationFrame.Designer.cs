namespace NorriLiaMeters.Frames.Configuration
{
    partial class TariffInformationFrame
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
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxTariffInfo = new System.Windows.Forms.GroupBox();
            this.cmbxMeterMode = new System.Windows.Forms.ComboBox();
            this.lblMeterMode = new System.Windows.Forms.Label();
            this.txtbxTariffLabel = new System.Windows.Forms.TextBox();
            this.txtbxTariffDescription = new System.Windows.Forms.TextBox();
            this.cmbxAuxSwOption = new System.Windows.Forms.ComboBox();
            this.cmbxCompatibilityMode = new System.Windows.Forms.ComboBox();
            this.lblAuxSwOption = new System.Windows.Forms.Label();
            this.lblCompatibilityMode = new System.Windows.Forms.Label();
            this.lblTariffLabel = new System.Windows.Forms.Label();
            this.lblTariffDescription = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxTariffInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxTariffInfo);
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
            // grpbxTariffInfo
            // 
            this.grpbxTariffInfo.Controls.Add(this.cmbxMeterMode);
            this.grpbxTariffInfo.Controls.Add(this.lblMeterMode);
            this.grpbxTariffInfo.Controls.Add(this.txtbxTariffLabel);
            this.grpbxTariffInfo.Controls.Add(this.txtbxTariffDescription);
            this.grpbxTariffInfo.Controls.Add(this.cmbxAuxSwOption);
            this.grpbxTariffInfo.Controls.Add(this.cmbxCompatibilityMode);
            this.grpbxTariffInfo.Controls.Add(this.lblAuxSwOption);
            this.grpbxTariffInfo.Controls.Add(this.lblCompatibilityMode);
            this.grpbxTariffInfo.Controls.Add(this.lblTariffLabel);
            this.grpbxTariffInfo.Controls.Add(this.lblTariffDescription);
            this.grpbxTariffInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTariffInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxTariffInfo.Name = "grpbxTariffInfo";
            this.grpbxTariffInfo.Size = new System.Drawing.Size(576, 197);
            this.grpbxTariffInfo.TabIndex = 0;
            this.grpbxTariffInfo.TabStop = false;
            this.grpbxTariffInfo.Text = "Tariff Information";
            // 
            // cmbxMeterMode
            // 
            this.cmbxMeterMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxMeterMode.FormattingEnabled = true;
            this.cmbxMeterMode.Location = new System.Drawing.Point(209, 156);
            this.cmbxMeterMode.Name = "cmbxMeterMode";
            this.cmbxMeterMode.Size = new System.Drawing.Size(292, 21);
            this.cmbxMeterMode.TabIndex = 9;
            this.cmbxMeterMode.SelectedIndexChanged += new System.EventHandler(this.cmbxMeterMode_SelectedIndexChanged);
            // 
            // lblMeterMode
            // 
            this.lblMeterMode.AutoSize = true;
            this.lblMeterMode.Location = new System.Drawing.Point(24, 159);
            this.lblMeterMode.Name = "lblMeterMode";
            this.lblMeterMode.Size = new System.Drawing.Size(64, 13);
            this.lblMeterMode.TabIndex = 8;
            this.lblMeterMode.Text = "Meter Mode";
            // 
            // txtbxTariffLabel
            // 
            this.txtbxTariffLabel.Location = new System.Drawing.Point(209, 58);
            this.txtbxTariffLabel.MaxLength = 12;
            this.txtbxTariffLabel.Name = "txtbxTariffLabel";
            this.txtbxTariffLabel.Size = new System.Drawing.Size(293, 20);
            this.txtbxTariffLabel.TabIndex = 3;
            // 
            // txtbxTariffDescription
            // 
            this.txtbxTariffDescription.Location = new System.Drawing.Point(209, 26);
            this.txtbxTariffDescription.MaxLength = 32;
            this.txtbxTariffDescription.Name = "txtbxTariffDescription";
            this.txtbxTariffDescription.Size = new System.Drawing.Size(293, 20);
            this.txtbxTariffDescription.TabIndex = 1;
            // 
            // cmbxAuxSwOption
            // 
            this.cmbxAuxSwOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxAuxSwOption.Enabled = false;
            this.cmbxAuxSwOption.FormattingEnabled = true;
            this.cmbxAuxSwOption.Location = new System.Drawing.Point(209, 124);
            this.cmbxAuxSwOption.Name = "cmbxAuxSwOption";
            this.cmbxAuxSwOption.Size = new System.Drawing.Size(293, 21);
            this.cmbxAuxSwOption.TabIndex = 7;
            this.cmbxAuxSwOption.SelectedIndexChanged += new System.EventHandler(this.cmbxAuxSwOption_SelectedIndexChanged);
            // 
            // cmbxCompatibilityMode
            // 
            this.cmbxCompatibilityMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCompatibilityMode.Enabled = false;
            this.cmbxCompatibilityMode.FormattingEnabled = true;
            this.cmbxCompatibilityMode.Location = new System.Drawing.Point(209, 92);
            this.cmbxCompatibilityMode.Name = "cmbxCompatibilityMode";
            this.cmbxCompatibilityMode.Size = new System.Drawing.Size(293, 21);
            this.cmbxCompatibilityMode.TabIndex = 5;
            this.cmbxCompatibilityMode.SelectedIndexChanged += new System.EventHandler(this.cmbxCompatibilityMode_SelectedIndexChanged);
            // 
            // lblAuxSwOption
            // 
            this.lblAuxSwOption.AutoSize = true;
            this.lblAuxSwOption.Location = new System.Drawing.Point(24, 127);
            this.lblAuxSwOption.Name = "lblAuxSwOption";
            this.lblAuxSwOption.Size = new System.Drawing.Size(128, 13);
            this.lblAuxSwOption.TabIndex = 6;
            this.lblAuxSwOption.Text = "Auxiliary Switching Option";
            // 
            // lblCompatibilityMode
            // 
            this.lblCompatibilityMode.AutoSize = true;
            this.lblCompatibilityMode.Location = new System.Drawing.Point(24, 95);
            this.lblCompatibilityMode.Name = "lblCompatibilityMode";
            this.lblCompatibilityMode.Size = new System.Drawing.Size(95, 13);
            this.lblCompatibilityMode.TabIndex = 4;
            this.lblCompatibilityMode.Text = "Compatibility Mode";
            // 
            // lblTariffLabel
            // 
            this.lblTariffLabel.AutoSize = true;
            this.lblTariffLabel.Location = new System.Drawing.Point(24, 61);
            this.lblTariffLabel.Name = "lblTariffLabel";
            this.lblTariffLabel.Size = new System.Drawing.Size(63, 13);
            this.lblTariffLabel.TabIndex = 2;
            this.lblTariffLabel.Text = "Tariff Label ";
            // 
            // lblTariffDescription
            // 
            this.lblTariffDescription.AutoSize = true;
            this.lblTariffDescription.Location = new System.Drawing.Point(24, 33);
            this.lblTariffDescription.Name = "lblTariffDescription";
            this.lblTariffDescription.Size = new System.Drawing.Size(87, 13);
            this.lblTariffDescription.TabIndex = 0;
            this.lblTariffDescription.Text = "Tariff Description";
            // 
            // TariffInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Tariff Information";
            this.Name = "TariffInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::NorriLiaMeters.Properties.Resources.Configuration_Child;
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

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxTariffInfo;
        private System.Windows.Forms.TextBox txtbxTariffLabel;
        private System.Windows.Forms.TextBox txtbxTariffDescription;
        private System.Windows.Forms.ComboBox cmbxAuxSwOption;
        private System.Windows.Forms.ComboBox cmbxCompatibilityMode;
        private System.Windows.Forms.Label lblAuxSwOption;
        private System.Windows.Forms.Label lblCompatibilityMode;
        private System.Windows.Forms.Label lblTariffLabel;
        private System.Windows.Forms.Label lblTariffDescription;
        private System.Windows.Forms.ComboBox cmbxMeterMode;
        private System.Windows.Forms.Label lblMeterMode;
    }
}
