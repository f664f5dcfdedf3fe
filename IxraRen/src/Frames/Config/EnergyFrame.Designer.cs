namespace IxraRen.Frames.Config
{
    partial class EnergyFrame
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.toolTipEnergy = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.applyBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.applyBtn.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.applyBtn.Location = new System.Drawing.Point(1130, 0);
            this.applyBtn.Size = new System.Drawing.Size(84, 39);
            // 
            // readBtn
            // 
            this.readBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.readBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.readBtn.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.readBtn.Location = new System.Drawing.Point(1006, 0);
            this.readBtn.Size = new System.Drawing.Size(124, 39);
            // 
            // blackInfoLbl
            // 
            this.blackInfoLbl.Size = new System.Drawing.Size(0, 13);
            this.blackInfoLbl.Text = "";
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 84);
            this.noConnectionPnl.TabStop = true;
            // 
            // redInfoLbl
            // 
            this.redInfoLbl.Size = new System.Drawing.Size(0, 20);
            this.redInfoLbl.Text = "";
            // 
            // toolTipEnergy
            // 
            this.toolTipEnergy.IsBalloon = true;
            // 
            // EnergyFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Energy Configuration";
            this.Name = "EnergyFrame";
            this.NoConnectionPanelVisible = false;
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip toolTipEnergy;
    }
}
