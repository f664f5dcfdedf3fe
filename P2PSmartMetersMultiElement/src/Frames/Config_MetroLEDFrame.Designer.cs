namespace P2PSmartMetersMultiElement.Frames
{
    partial class Config_MetroLEDFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_MetroLEDFrame));
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.grpbxMetroLED = new System.Windows.Forms.GroupBox();
            this.lblEnergyType = new System.Windows.Forms.Label();
            this.cmbxEnergyType = new System.Windows.Forms.ComboBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxMetroLED.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxMetroLED);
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
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // grpbxMetroLED
            // 
            this.grpbxMetroLED.Controls.Add(this.lblEnergyType);
            this.grpbxMetroLED.Controls.Add(this.cmbxEnergyType);
            this.grpbxMetroLED.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxMetroLED.Location = new System.Drawing.Point(0, 0);
            this.grpbxMetroLED.Name = "grpbxMetroLED";
            this.grpbxMetroLED.Size = new System.Drawing.Size(1216, 72);
            this.grpbxMetroLED.TabIndex = 1;
            this.grpbxMetroLED.TabStop = false;
            this.grpbxMetroLED.Text = "Energy Configuration for Metro LED";
            // 
            // lblEnergyType
            // 
            this.lblEnergyType.AutoSize = true;
            this.lblEnergyType.Location = new System.Drawing.Point(13, 37);
            this.lblEnergyType.Name = "lblEnergyType";
            this.lblEnergyType.Size = new System.Drawing.Size(67, 13);
            this.lblEnergyType.TabIndex = 3;
            this.lblEnergyType.Text = "Energy Type";
            // 
            // cmbxEnergyType
            // 
            this.cmbxEnergyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxEnergyType.FormattingEnabled = true;
            this.cmbxEnergyType.Location = new System.Drawing.Point(111, 29);
            this.cmbxEnergyType.Name = "cmbxEnergyType";
            this.cmbxEnergyType.Size = new System.Drawing.Size(234, 21);
            this.cmbxEnergyType.TabIndex = 2;
            // 
            // Config_MetroLEDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Metro LED Configuration";
            this.Name = "Config_MetroLEDFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxMetroLED.ResumeLayout(false);
            this.grpbxMetroLED.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxMetroLED;
        private System.Windows.Forms.ComboBox cmbxEnergyType;
        private System.Windows.Forms.Label lblEnergyType;
    }
}
