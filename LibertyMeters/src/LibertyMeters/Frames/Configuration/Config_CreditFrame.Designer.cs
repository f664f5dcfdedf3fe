namespace LibertyMeters.Frames.Configuration
{
    partial class Config_CreditFrame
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_CreditFrame));
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.cmbxABCCodeGenerationPeriod = new System.Windows.Forms.ComboBox();
            this.lblSupplyDisControl = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.cmbxABCCodeGenerationPeriod);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.lblSupplyDisControl);
            this.grpbxSupplyDisControlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(592, 87);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "ABC Code Generation Information";
            // 
            // cmbxABCCodeGenerationPeriod
            // 
            this.cmbxABCCodeGenerationPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxABCCodeGenerationPeriod.FormattingEnabled = true;
            this.cmbxABCCodeGenerationPeriod.Items.AddRange(new object[] {
            "Daily",
            "Monthly"});
            this.cmbxABCCodeGenerationPeriod.Location = new System.Drawing.Point(191, 37);
            this.cmbxABCCodeGenerationPeriod.Name = "cmbxABCCodeGenerationPeriod";
            this.cmbxABCCodeGenerationPeriod.Size = new System.Drawing.Size(327, 21);
            this.cmbxABCCodeGenerationPeriod.TabIndex = 1;
            // 
            // lblSupplyDisControl
            // 
            this.lblSupplyDisControl.AutoSize = true;
            this.lblSupplyDisControl.Location = new System.Drawing.Point(24, 40);
            this.lblSupplyDisControl.Name = "lblSupplyDisControl";
            this.lblSupplyDisControl.Size = new System.Drawing.Size(144, 13);
            this.lblSupplyDisControl.TabIndex = 0;
            this.lblSupplyDisControl.Text = "ABC Code Generation Period";
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 8;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 7;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            // 
            // Config_CreditFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "General Parameters";
            this.Name = "Config_CreditFrame";
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;
        private System.Windows.Forms.ComboBox cmbxABCCodeGenerationPeriod;
        private System.Windows.Forms.Label lblSupplyDisControl;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
    }
}
