namespace LibertyMeters.Frames.Configuration
{
    partial class FieldConfig_DipSip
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldConfig_DipSip));
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.chkSaveBillDate = new System.Windows.Forms.CheckBox();
            this.previousBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSIPMin = new System.Windows.Forms.Label();
            this.cmbxSIP = new System.Windows.Forms.ComboBox();
            this.lblSIP = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblDIPMin = new System.Windows.Forms.Label();
            this.cmbxDIP = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.groupBox2);
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.chkSaveBillDate);
            this.grpbxSupplyDisControlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(1297, 43);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            // 
            // chkSaveBillDate
            // 
            this.chkSaveBillDate.AutoSize = true;
            this.chkSaveBillDate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSaveBillDate.Location = new System.Drawing.Point(7, 17);
            this.chkSaveBillDate.Name = "chkSaveBillDate";
            this.chkSaveBillDate.Size = new System.Drawing.Size(178, 17);
            this.chkSaveBillDate.TabIndex = 12;
            this.chkSaveBillDate.Text = "Save SIP and DIP Configuration";
            this.chkSaveBillDate.UseVisualStyleBackColor = true;
            this.chkSaveBillDate.CheckedChanged += new System.EventHandler(this.chkSaveBillDate_CheckedChanged);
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSIPMin);
            this.groupBox1.Controls.Add(this.cmbxSIP);
            this.groupBox1.Controls.Add(this.lblSIP);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1297, 58);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            // 
            // lblSIPMin
            // 
            this.lblSIPMin.AutoSize = true;
            this.lblSIPMin.Location = new System.Drawing.Point(270, 23);
            this.lblSIPMin.Name = "lblSIPMin";
            this.lblSIPMin.Size = new System.Drawing.Size(0, 13);
            this.lblSIPMin.TabIndex = 9;
            // 
            // cmbxSIP
            // 
            this.cmbxSIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxSIP.FormattingEnabled = true;
            this.cmbxSIP.Location = new System.Drawing.Point(168, 19);
            this.cmbxSIP.Name = "cmbxSIP";
            this.cmbxSIP.Size = new System.Drawing.Size(92, 21);
            this.cmbxSIP.TabIndex = 8;
            this.cmbxSIP.SelectedIndexChanged += new System.EventHandler(this.cmbxSIP_SelectedIndexChanged);
            // 
            // lblSIP
            // 
            this.lblSIP.AutoSize = true;
            this.lblSIP.Location = new System.Drawing.Point(6, 24);
            this.lblSIP.Name = "lblSIP";
            this.lblSIP.Size = new System.Drawing.Size(154, 13);
            this.lblSIP.TabIndex = 7;
            this.lblSIP.Text = "Survey Integration Period (Sec)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblDIPMin);
            this.groupBox2.Controls.Add(this.cmbxDIP);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 101);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1297, 58);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            // 
            // lblDIPMin
            // 
            this.lblDIPMin.AutoSize = true;
            this.lblDIPMin.Location = new System.Drawing.Point(272, 23);
            this.lblDIPMin.Name = "lblDIPMin";
            this.lblDIPMin.Size = new System.Drawing.Size(0, 13);
            this.lblDIPMin.TabIndex = 10;
            // 
            // cmbxDIP
            // 
            this.cmbxDIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDIP.FormattingEnabled = true;
            this.cmbxDIP.Location = new System.Drawing.Point(168, 19);
            this.cmbxDIP.Name = "cmbxDIP";
            this.cmbxDIP.Size = new System.Drawing.Size(92, 21);
            this.cmbxDIP.TabIndex = 9;
            this.cmbxDIP.SelectedIndexChanged += new System.EventHandler(this.cmbxDIP_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(6, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Demand Integration Period (Sec)";
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 10;
            this.nextBtn.Text = "&Save";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // FieldConfig_DipSip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "SIP and DIP Configuration";
            this.Name = "FieldConfig_DipSip";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;               
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSIP;
        private System.Windows.Forms.CheckBox chkSaveBillDate;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.ComboBox cmbxDIP;
        private System.Windows.Forms.ComboBox cmbxSIP;
        private System.Windows.Forms.Label lblDIPMin;
        private System.Windows.Forms.Label lblSIPMin;
    }
}
