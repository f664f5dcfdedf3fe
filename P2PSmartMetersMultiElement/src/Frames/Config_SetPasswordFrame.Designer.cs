namespace P2PSmartMetersMultiElement.Frames
{
    partial class Config_SetPasswordFrame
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_SetPasswordFrame));
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.grpbxSetPassword = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblMeterPassword = new System.Windows.Forms.Label();
            this.grpbxDispRes = new System.Windows.Forms.GroupBox();
            this.cmbxDispRes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSetPassword.SuspendLayout();
            this.grpbxDispRes.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxDispRes);
            this.contentPanel.Controls.Add(this.grpbxSetPassword);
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
            // grpbxSetPassword
            // 
            this.grpbxSetPassword.Controls.Add(this.label6);
            this.grpbxSetPassword.Controls.Add(this.txtPassword);
            this.grpbxSetPassword.Controls.Add(this.lblMeterPassword);
            this.grpbxSetPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSetPassword.Location = new System.Drawing.Point(0, 0);
            this.grpbxSetPassword.Name = "grpbxSetPassword";
            this.grpbxSetPassword.Size = new System.Drawing.Size(1216, 72);
            this.grpbxSetPassword.TabIndex = 1;
            this.grpbxSetPassword.TabStop = false;
            this.grpbxSetPassword.Text = "Set Meter Password";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label6.ForeColor = System.Drawing.Color.Blue;
            this.label6.Location = new System.Drawing.Point(283, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(191, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "( Min : 8 , Max : 16 alphanumeric chars)";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(113, 29);
            this.txtPassword.MaxLength = 16;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(164, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.Text = "ABCD0001";
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // lblMeterPassword
            // 
            this.lblMeterPassword.AutoSize = true;
            this.lblMeterPassword.Location = new System.Drawing.Point(24, 33);
            this.lblMeterPassword.Name = "lblMeterPassword";
            this.lblMeterPassword.Size = new System.Drawing.Size(83, 13);
            this.lblMeterPassword.TabIndex = 3;
            this.lblMeterPassword.Text = "Meter Password";
            // 
            // grpbxDispRes
            // 
            this.grpbxDispRes.Controls.Add(this.cmbxDispRes);
            this.grpbxDispRes.Controls.Add(this.label2);
            this.grpbxDispRes.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxDispRes.Location = new System.Drawing.Point(0, 72);
            this.grpbxDispRes.Name = "grpbxDispRes";
            this.grpbxDispRes.Size = new System.Drawing.Size(1216, 72);
            this.grpbxDispRes.TabIndex = 3;
            this.grpbxDispRes.TabStop = false;
            this.grpbxDispRes.Text = "Display Resolution";
            // 
            // cmbxDispRes
            // 
            this.cmbxDispRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDispRes.FormattingEnabled = true;
            this.cmbxDispRes.Location = new System.Drawing.Point(119, 30);
            this.cmbxDispRes.Name = "cmbxDispRes";
            this.cmbxDispRes.Size = new System.Drawing.Size(165, 21);
            this.cmbxDispRes.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Display resolution";
            // 
            // Config_SetPasswordFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Password and Display Resolution Configuration";
            this.Name = "Config_SetPasswordFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSetPassword.ResumeLayout(false);
            this.grpbxSetPassword.PerformLayout();
            this.grpbxDispRes.ResumeLayout(false);
            this.grpbxDispRes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxSetPassword;
        private System.Windows.Forms.Label lblMeterPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox grpbxDispRes;
        private System.Windows.Forms.ComboBox cmbxDispRes;
        private System.Windows.Forms.Label label2;
    }
}
