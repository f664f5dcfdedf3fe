namespace MultiUtilityPipit.Frames.Configuration
{
    partial class IHDInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IHDInformationFrame));
            this.grpbxIHDInfo = new System.Windows.Forms.GroupBox();
            this.lblConfigurationID = new System.Windows.Forms.Label();
            this.txtConfigurationID = new System.Windows.Forms.TextBox();
            this.lblSupplierName = new System.Windows.Forms.Label();
            this.cmbxSupplierName = new System.Windows.Forms.ComboBox();
            this.lblSupplierPhoneNo = new System.Windows.Forms.Label();
            this.txtSupplierPhoneNo = new System.Windows.Forms.TextBox();
            this.chkCurrency = new System.Windows.Forms.CheckBox();
            this.cmbxCurrency = new System.Windows.Forms.ComboBox();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxIHDInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxIHDInfo);
            // 
            // grpbxIHDInfo
            // 
            this.grpbxIHDInfo.Controls.Add(this.lblConfigurationID);
            this.grpbxIHDInfo.Controls.Add(this.txtConfigurationID);
            this.grpbxIHDInfo.Controls.Add(this.lblSupplierName);
            this.grpbxIHDInfo.Controls.Add(this.cmbxSupplierName);
            this.grpbxIHDInfo.Controls.Add(this.lblSupplierPhoneNo);
            this.grpbxIHDInfo.Controls.Add(this.txtSupplierPhoneNo);
            this.grpbxIHDInfo.Controls.Add(this.chkCurrency);
            this.grpbxIHDInfo.Controls.Add(this.cmbxCurrency);
            this.grpbxIHDInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxIHDInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxIHDInfo.Name = "grpbxIHDInfo";
            this.grpbxIHDInfo.Size = new System.Drawing.Size(592, 150);
            this.grpbxIHDInfo.TabIndex = 0;
            this.grpbxIHDInfo.TabStop = false;
            this.grpbxIHDInfo.Text = "IHD Information";
            // 
            // lblConfigurationID
            // 
            this.lblConfigurationID.AutoSize = true;
            this.lblConfigurationID.Location = new System.Drawing.Point(13, 28);
            this.lblConfigurationID.Name = "lblConfigurationID";
            this.lblConfigurationID.Size = new System.Drawing.Size(86, 13);
            this.lblConfigurationID.TabIndex = 0;
            this.lblConfigurationID.Text = "Configuration ID";
            // 
            // txtConfigurationID
            // 
            this.txtConfigurationID.Location = new System.Drawing.Point(220, 25);
            this.txtConfigurationID.Name = "txtConfigurationID";
            this.txtConfigurationID.Size = new System.Drawing.Size(200, 20);
            this.txtConfigurationID.TabIndex = 1;
            // 
            // lblSupplierName
            // 
            this.lblSupplierName.AutoSize = true;
            this.lblSupplierName.Location = new System.Drawing.Point(13, 58);
            this.lblSupplierName.Name = "lblSupplierName";
            this.lblSupplierName.Size = new System.Drawing.Size(76, 13);
            this.lblSupplierName.TabIndex = 2;
            this.lblSupplierName.Text = "Supplier Name";
            // 
            // cmbxSupplierName
            // 
            this.cmbxSupplierName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxSupplierName.FormattingEnabled = true;
            this.cmbxSupplierName.Location = new System.Drawing.Point(220, 55);
            this.cmbxSupplierName.Name = "cmbxSupplierName";
            this.cmbxSupplierName.Size = new System.Drawing.Size(200, 21);
            this.cmbxSupplierName.TabIndex = 3;
            // 
            // lblSupplierPhoneNo
            // 
            this.lblSupplierPhoneNo.AutoSize = true;
            this.lblSupplierPhoneNo.Location = new System.Drawing.Point(13, 88);
            this.lblSupplierPhoneNo.Name = "lblSupplierPhoneNo";
            this.lblSupplierPhoneNo.Size = new System.Drawing.Size(184, 13);
            this.lblSupplierPhoneNo.TabIndex = 4;
            this.lblSupplierPhoneNo.Text = "Supplier Phone Number/Text Message";
            // 
            // txtSupplierPhoneNo
            // 
            this.txtSupplierPhoneNo.Location = new System.Drawing.Point(220, 85);
            this.txtSupplierPhoneNo.Name = "txtSupplierPhoneNo";
            this.txtSupplierPhoneNo.Size = new System.Drawing.Size(200, 20);
            this.txtSupplierPhoneNo.TabIndex = 5;
            this.txtSupplierPhoneNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSupplierPhoneNo_KeyPress);
            // 
            // chkCurrency
            // 
            this.chkCurrency.AutoSize = true;
            this.chkCurrency.Location = new System.Drawing.Point(16, 117);
            this.chkCurrency.Name = "chkCurrency";
            this.chkCurrency.Size = new System.Drawing.Size(68, 17);
            this.chkCurrency.TabIndex = 6;
            this.chkCurrency.Text = "Currency";
            this.chkCurrency.UseVisualStyleBackColor = true;
            this.chkCurrency.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
            // 
            // cmbxCurrency
            // 
            this.cmbxCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCurrency.FormattingEnabled = true;
            this.cmbxCurrency.Location = new System.Drawing.Point(220, 115);
            this.cmbxCurrency.Name = "cmbxCurrency";
            this.cmbxCurrency.Size = new System.Drawing.Size(200, 21);
            this.cmbxCurrency.TabIndex = 7;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 5;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // IHDInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "IHD Information";
            this.Name = "IHDInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxIHDInfo.ResumeLayout(false);
            this.grpbxIHDInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxIHDInfo;
        private System.Windows.Forms.Label lblConfigurationID;
        private System.Windows.Forms.TextBox txtConfigurationID;
        private System.Windows.Forms.Label lblSupplierName;
        private System.Windows.Forms.ComboBox cmbxSupplierName;
        private System.Windows.Forms.Label lblSupplierPhoneNo;
        private System.Windows.Forms.TextBox txtSupplierPhoneNo;
        private System.Windows.Forms.CheckBox chkCurrency;
        private System.Windows.Forms.ComboBox cmbxCurrency;
        private System.Windows.Forms.Button previousBtn;
    }
}
