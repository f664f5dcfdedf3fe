namespace LibertyMeters.Frames.Configuration
{
    partial class Config_TokenEntryFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_TokenEntryFrame));
            this.grpbxSupplyDisControlInfo = new System.Windows.Forms.GroupBox();
            this.numUpDnIncorrectToken = new System.Windows.Forms.NumericUpDown();
            this.numUpDnTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblWrngToken = new System.Windows.Forms.Label();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplyDisControlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnIncorrectToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTimeout)).BeginInit();
            this.grpbxNote.SuspendLayout();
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
            // grpbxSupplyDisControlInfo
            // 
            this.grpbxSupplyDisControlInfo.Controls.Add(this.numUpDnIncorrectToken);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.numUpDnTimeout);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.lblWrngToken);
            this.grpbxSupplyDisControlInfo.Controls.Add(this.lblTimeOut);
            this.grpbxSupplyDisControlInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplyDisControlInfo.Name = "grpbxSupplyDisControlInfo";
            this.grpbxSupplyDisControlInfo.Size = new System.Drawing.Size(418, 93);
            this.grpbxSupplyDisControlInfo.TabIndex = 0;
            this.grpbxSupplyDisControlInfo.TabStop = false;
            this.grpbxSupplyDisControlInfo.Text = "Token Entry Information";
            // 
            // numUpDnIncorrectToken
            // 
            this.numUpDnIncorrectToken.Location = new System.Drawing.Point(238, 59);
            this.numUpDnIncorrectToken.Name = "numUpDnIncorrectToken";
            this.numUpDnIncorrectToken.Size = new System.Drawing.Size(167, 20);
            this.numUpDnIncorrectToken.TabIndex = 1;
            this.numUpDnIncorrectToken.Value = new decimal(new int[] {5, 0, 0, 0});
            this.numUpDnIncorrectToken.Visible = false;
            // 
            // numUpDnTimeout
            // 
            this.numUpDnTimeout.Increment = new decimal(new int[] {5, 0, 0, 0});
            this.numUpDnTimeout.Location = new System.Drawing.Point(238, 31);
            this.numUpDnTimeout.Maximum = new decimal(new int[] {360, 0, 0, 0});
            this.numUpDnTimeout.Name = "numUpDnTimeout";
            this.numUpDnTimeout.Size = new System.Drawing.Size(167, 20);
            this.numUpDnTimeout.TabIndex = 0;
            this.numUpDnTimeout.Value = new decimal(new int[] {45, 0, 0, 0});
            // 
            // lblWrngToken
            // 
            this.lblWrngToken.AutoSize = true;
            this.lblWrngToken.Location = new System.Drawing.Point(15, 61);
            this.lblWrngToken.Name = "lblWrngToken";
            this.lblWrngToken.Size = new System.Drawing.Size(203, 13);
            this.lblWrngToken.TabIndex = 18;
            this.lblWrngToken.Text = "No. Of Allowed Incorrect Tokens Per Day";
            this.lblWrngToken.Visible = false;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.AutoSize = true;
            this.lblTimeOut.Location = new System.Drawing.Point(13, 33);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(209, 13);
            this.lblTimeOut.TabIndex = 14;
            this.lblTimeOut.Text = "Time Out Of Token Entry On Keypad (Sec)";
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
            this.grpbxNote.Location = new System.Drawing.Point(0, 584);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(1297, 83);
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
            this.label7.Size = new System.Drawing.Size(414, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Time out period is for token entry on Key-pad. This time out period is inter-digi" +
                "t time out.";
            // 
            // Config_TokenEntryFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Token Entry";
            this.Name = "Config_TokenEntryFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.Config_TokenEntryFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.ResumeLayout(false);
            this.grpbxSupplyDisControlInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnIncorrectToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTimeout)).EndInit();
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxSupplyDisControlInfo;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Label lblWrngToken;
        private System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.NumericUpDown numUpDnIncorrectToken;
        private System.Windows.Forms.NumericUpDown numUpDnTimeout;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label label7;
    }
}
