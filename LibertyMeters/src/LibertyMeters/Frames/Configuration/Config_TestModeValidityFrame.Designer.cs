namespace LibertyMeters.Frames.Configuration
{
    partial class Config_TestModeValidityFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_TestModeValidityFrame));
            this.numUpDnValidity = new System.Windows.Forms.NumericUpDown();
            this.lblSupplyDisControl = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnValidity)).BeginInit();
            this.grpbxNote.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.grpbxNote);
            this.contentPanel.Controls.Add(this.grpbxSupplyDisControlInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // numUpDnValidity
            // 
            this.numUpDnValidity.Location = new System.Drawing.Point(191, 29);
            this.numUpDnValidity.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numUpDnValidity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDnValidity.Name = "numUpDnValidity";
            this.numUpDnValidity.Size = new System.Drawing.Size(167, 20);
            this.numUpDnValidity.TabIndex = 10;
            this.numUpDnValidity.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // lblSupplyDisControl
            // 
            this.lblSupplyDisControl.AutoSize = true;
            this.lblSupplyDisControl.Location = new System.Drawing.Point(6, 31);
            this.lblSupplyDisControl.Name = "lblSupplyDisControl";
            this.lblSupplyDisControl.Size = new System.Drawing.Size(127, 13);
            this.lblSupplyDisControl.TabIndex = 0;
            this.lblSupplyDisControl.Text = "Test Mode Validity (Days)";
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
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.label7);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpbxNote.Location = new System.Drawing.Point(0, 582);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(1297, 85);
            this.grpbxNote.TabIndex = 29;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(4, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(330, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Configuration of validity of test mode in days is required to perform metrology/" +
    "DLMS testing in KIOSK meter in field.";
            // 
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.numUpDnValidity);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.lblSupplyDisControl);
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(418, 76);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "Test Mode Validity Information";
            // 
            // Config_TestModeValidityFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Test Mode Validity";
            this.Name = "Config_TestModeValidityFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnValidity)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblSupplyDisControl;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.NumericUpDown numUpDnValidity;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;
    }
}
