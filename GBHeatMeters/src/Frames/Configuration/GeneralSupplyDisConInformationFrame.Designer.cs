namespace GBHeatMeters.Frames.Configuration
{
    partial class GeneralSupplyDisConInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSupplyDisConInformationFrame));
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.cmbxSupplyDisControl = new System.Windows.Forms.ComboBox();
            this.lblSupplyDisControl = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.cmbxSupplyDisControl);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.lblSupplyDisControl);
            this.grpbxSupplyDisControlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(576, 87);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "Supply Disconnection Control Information";
            // 
            // cmbxSupplyDisControl
            // 
            this.cmbxSupplyDisControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxSupplyDisControl.FormattingEnabled = true;
            this.cmbxSupplyDisControl.Location = new System.Drawing.Point(191, 37);
            this.cmbxSupplyDisControl.Name = "cmbxSupplyDisControl";
            this.cmbxSupplyDisControl.Size = new System.Drawing.Size(327, 21);
            this.cmbxSupplyDisControl.TabIndex = 1;
            // 
            // lblSupplyDisControl
            // 
            this.lblSupplyDisControl.AutoSize = true;
            this.lblSupplyDisControl.Location = new System.Drawing.Point(24, 40);
            this.lblSupplyDisControl.Name = "lblSupplyDisControl";
            this.lblSupplyDisControl.Size = new System.Drawing.Size(146, 13);
            this.lblSupplyDisControl.TabIndex = 0;
            this.lblSupplyDisControl.Text = "Supply Disconnection Control";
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
            // GeneralSupplyDisConInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Supply Disconnection Control Information";
            this.Name = "GeneralSupplyDisConInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.GeneralSupplyDisConInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;
        private System.Windows.Forms.ComboBox cmbxSupplyDisControl;
        private System.Windows.Forms.Label lblSupplyDisControl;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
    }
}
