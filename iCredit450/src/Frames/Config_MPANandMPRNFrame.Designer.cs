namespace iCredit450.Frames
{
    partial class Config_MPANandMPRNFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_MPANandMPRNFrame));
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.grpbxMPANMPRNcheck = new System.Windows.Forms.GroupBox();
            this.lblServicePointVal = new System.Windows.Forms.Label();
            this.cmbxValidityChk = new System.Windows.Forms.ComboBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxMPANMPRNcheck.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxMPANMPRNcheck);
            this.contentPanel.TabIndex = 0;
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
            this.nextBtn.Text = "&Save";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // grpbxMPANMPRNcheck
            // 
            this.grpbxMPANMPRNcheck.Controls.Add(this.lblServicePointVal);
            this.grpbxMPANMPRNcheck.Controls.Add(this.cmbxValidityChk);
            this.grpbxMPANMPRNcheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxMPANMPRNcheck.Location = new System.Drawing.Point(0, 0);
            this.grpbxMPANMPRNcheck.Name = "grpbxMPANMPRNcheck";
            this.grpbxMPANMPRNcheck.Size = new System.Drawing.Size(576, 72);
            this.grpbxMPANMPRNcheck.TabIndex = 1;
            this.grpbxMPANMPRNcheck.TabStop = false;
            this.grpbxMPANMPRNcheck.Text = "Service Point Validity Check";
            // 
            // lblServicePointVal
            // 
            this.lblServicePointVal.AutoSize = true;
            this.lblServicePointVal.Location = new System.Drawing.Point(24, 33);
            this.lblServicePointVal.Name = "lblServicePointVal";
            this.lblServicePointVal.Size = new System.Drawing.Size(140, 13);
            this.lblServicePointVal.TabIndex = 3;
            this.lblServicePointVal.Text = "Service Point Validity Check";
            // 
            // cmbxValidityChk
            // 
            this.cmbxValidityChk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxValidityChk.FormattingEnabled = true;
            this.cmbxValidityChk.Location = new System.Drawing.Point(184, 29);
            this.cmbxValidityChk.Name = "cmbxValidityChk";
            this.cmbxValidityChk.Size = new System.Drawing.Size(234, 21);
            this.cmbxValidityChk.TabIndex = 2;
            // 
            // Config_MPANandMPRNFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Service Point Validity Check";
            this.Name = "Config_MPANandMPRNFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxMPANMPRNcheck.ResumeLayout(false);
            this.grpbxMPANMPRNcheck.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxMPANMPRNcheck;
        private System.Windows.Forms.ComboBox cmbxValidityChk;
        private System.Windows.Forms.Label lblServicePointVal;
    }
}
