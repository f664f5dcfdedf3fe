namespace iCredit450.Frames.Configuration
{
    partial class Config_TimeSyncronizationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_TimeSyncronizationFrame));
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.lblLimit = new System.Windows.Forms.Label();
            this.grpbxTimeSync = new System.Windows.Forms.GroupBox();
            this.lbltip1 = new System.Windows.Forms.Label();
            this.ntxtbxUpperLimit = new System.Windows.Forms.NumericUpDown();
            this.ntxtbxLimit = new System.Windows.Forms.NumericUpDown();
            this.lblUpperLimit = new System.Windows.Forms.Label();
            this.grpbxTimeZone = new System.Windows.Forms.GroupBox();
            this.cmbtimezone = new System.Windows.Forms.ComboBox();
            this.lblMM = new System.Windows.Forms.Label();
            this.lblHH = new System.Windows.Forms.Label();
            this.ntxtbxMM = new System.Windows.Forms.NumericUpDown();
            this.ntxtbxHH = new System.Windows.Forms.NumericUpDown();
            this.lbltimezone = new System.Windows.Forms.Label();
            this.grpbxTimeSyncLogTh = new System.Windows.Forms.GroupBox();
            this.lbltip2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.ntxtbxSyncLogThLimit = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxTimeSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxUpperLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxLimit)).BeginInit();
            this.grpbxTimeZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxMM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxHH)).BeginInit();
            this.grpbxTimeSyncLogTh.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxSyncLogThLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.applyBtn.Visible = false;
            this.readBtn.Visible = false;
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxTimeZone);
            this.contentPanel.Controls.Add(this.grpbxTimeSyncLogTh);
            this.contentPanel.Controls.Add(this.grpbxTimeSync);
            this.contentPanel.TabIndex = 0;
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 12;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 13;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // lblLimit
            // 
            this.lblLimit.AutoSize = true;
            this.lblLimit.Location = new System.Drawing.Point(6, 31);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(79, 13);
            this.lblLimit.TabIndex = 0;
            this.lblLimit.Text = "Limit (Seconds)";
            // 
            // grpbxTimeSync
            // 
            this.grpbxTimeSync.Controls.Add(this.lbltip1);
            this.grpbxTimeSync.Controls.Add(this.ntxtbxUpperLimit);
            this.grpbxTimeSync.Controls.Add(this.ntxtbxLimit);
            this.grpbxTimeSync.Controls.Add(this.lblUpperLimit);
            this.grpbxTimeSync.Controls.Add(this.lblLimit);
            this.grpbxTimeSync.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTimeSync.Location = new System.Drawing.Point(0, 0);
            this.grpbxTimeSync.Name = "grpbxTimeSync";
            this.grpbxTimeSync.Size = new System.Drawing.Size(576, 69);
            this.grpbxTimeSync.TabIndex = 0;
            this.grpbxTimeSync.TabStop = false;
            this.grpbxTimeSync.Text = "Time Synchronisation";
            // 
            // lbltip1
            // 
            this.lbltip1.AutoSize = true;
            this.lbltip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbltip1.ForeColor = System.Drawing.Color.Blue;
            this.lbltip1.Location = new System.Drawing.Point(295, 33);
            this.lbltip1.Name = "lbltip1";
            this.lbltip1.Size = new System.Drawing.Size(107, 13);
            this.lbltip1.TabIndex = 4;
            this.lbltip1.Text = "( Min : 3 , Max : 600 )";
            // 
            // ntxtbxUpperLimit
            // 
            this.ntxtbxUpperLimit.Location = new System.Drawing.Point(130, 74);
            this.ntxtbxUpperLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ntxtbxUpperLimit.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ntxtbxUpperLimit.Name = "ntxtbxUpperLimit";
            this.ntxtbxUpperLimit.Size = new System.Drawing.Size(120, 20);
            this.ntxtbxUpperLimit.TabIndex = 3;
            this.ntxtbxUpperLimit.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.ntxtbxUpperLimit.Visible = false;
            // 
            // ntxtbxLimit
            // 
            this.ntxtbxLimit.Location = new System.Drawing.Point(128, 29);
            this.ntxtbxLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ntxtbxLimit.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.ntxtbxLimit.Name = "ntxtbxLimit";
            this.ntxtbxLimit.Size = new System.Drawing.Size(165, 20);
            this.ntxtbxLimit.TabIndex = 1;
            this.ntxtbxLimit.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // lblUpperLimit
            // 
            this.lblUpperLimit.AutoSize = true;
            this.lblUpperLimit.Location = new System.Drawing.Point(6, 76);
            this.lblUpperLimit.Name = "lblUpperLimit";
            this.lblUpperLimit.Size = new System.Drawing.Size(60, 13);
            this.lblUpperLimit.TabIndex = 1;
            this.lblUpperLimit.Text = "Upper Limit";
            this.lblUpperLimit.Visible = false;
            // 
            // grpbxTimeZone
            // 
            this.grpbxTimeZone.Controls.Add(this.cmbtimezone);
            this.grpbxTimeZone.Controls.Add(this.lblMM);
            this.grpbxTimeZone.Controls.Add(this.lblHH);
            this.grpbxTimeZone.Controls.Add(this.ntxtbxMM);
            this.grpbxTimeZone.Controls.Add(this.ntxtbxHH);
            this.grpbxTimeZone.Controls.Add(this.lbltimezone);
            this.grpbxTimeZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTimeZone.Location = new System.Drawing.Point(0, 138);
            this.grpbxTimeZone.Name = "grpbxTimeZone";
            this.grpbxTimeZone.Size = new System.Drawing.Size(576, 78);
            this.grpbxTimeZone.TabIndex = 2;
            this.grpbxTimeZone.TabStop = false;
            this.grpbxTimeZone.Text = "Time Zone";
            // 
            // cmbtimezone
            // 
            this.cmbtimezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtimezone.FormattingEnabled = true;
            this.cmbtimezone.Location = new System.Drawing.Point(128, 30);
            this.cmbtimezone.Name = "cmbtimezone";
            this.cmbtimezone.Size = new System.Drawing.Size(165, 21);
            this.cmbtimezone.TabIndex = 1;
            // 
            // lblMM
            // 
            this.lblMM.AutoSize = true;
            this.lblMM.Location = new System.Drawing.Point(417, 34);
            this.lblMM.Name = "lblMM";
            this.lblMM.Size = new System.Drawing.Size(25, 13);
            this.lblMM.TabIndex = 5;
            this.lblMM.Text = "MM";
            this.lblMM.Visible = false;
            // 
            // lblHH
            // 
            this.lblHH.AutoSize = true;
            this.lblHH.Location = new System.Drawing.Point(328, 34);
            this.lblHH.Name = "lblHH";
            this.lblHH.Size = new System.Drawing.Size(23, 13);
            this.lblHH.TabIndex = 4;
            this.lblHH.Text = "HH";
            this.lblHH.Visible = false;
            // 
            // ntxtbxMM
            // 
            this.ntxtbxMM.Increment = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.ntxtbxMM.Location = new System.Drawing.Point(443, 31);
            this.ntxtbxMM.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.ntxtbxMM.Name = "ntxtbxMM";
            this.ntxtbxMM.Size = new System.Drawing.Size(51, 20);
            this.ntxtbxMM.TabIndex = 3;
            this.ntxtbxMM.Visible = false;
            // 
            // ntxtbxHH
            // 
            this.ntxtbxHH.Location = new System.Drawing.Point(354, 31);
            this.ntxtbxHH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.ntxtbxHH.Minimum = new decimal(new int[] {
            23,
            0,
            0,
            -2147483648});
            this.ntxtbxHH.Name = "ntxtbxHH";
            this.ntxtbxHH.Size = new System.Drawing.Size(51, 20);
            this.ntxtbxHH.TabIndex = 2;
            this.ntxtbxHH.Visible = false;
            // 
            // lbltimezone
            // 
            this.lbltimezone.AutoSize = true;
            this.lbltimezone.Location = new System.Drawing.Point(6, 33);
            this.lbltimezone.Name = "lbltimezone";
            this.lbltimezone.Size = new System.Drawing.Size(58, 13);
            this.lbltimezone.TabIndex = 0;
            this.lbltimezone.Text = "Time Zone";
            // 
            // grpbxTimeSyncLogTh
            // 
            this.grpbxTimeSyncLogTh.Controls.Add(this.lbltip2);
            this.grpbxTimeSyncLogTh.Controls.Add(this.numericUpDown1);
            this.grpbxTimeSyncLogTh.Controls.Add(this.ntxtbxSyncLogThLimit);
            this.grpbxTimeSyncLogTh.Controls.Add(this.label1);
            this.grpbxTimeSyncLogTh.Controls.Add(this.label2);
            this.grpbxTimeSyncLogTh.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTimeSyncLogTh.Location = new System.Drawing.Point(0, 69);
            this.grpbxTimeSyncLogTh.Name = "grpbxTimeSyncLogTh";
            this.grpbxTimeSyncLogTh.Size = new System.Drawing.Size(576, 69);
            this.grpbxTimeSyncLogTh.TabIndex = 1;
            this.grpbxTimeSyncLogTh.TabStop = false;
            this.grpbxTimeSyncLogTh.Text = "Time Synchronisation Event Log Threshold";
            // 
            // lbltip2
            // 
            this.lbltip2.AutoSize = true;
            this.lbltip2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbltip2.ForeColor = System.Drawing.Color.Blue;
            this.lbltip2.Location = new System.Drawing.Point(295, 33);
            this.lbltip2.Name = "lbltip2";
            this.lbltip2.Size = new System.Drawing.Size(107, 13);
            this.lbltip2.TabIndex = 5;
            this.lbltip2.Text = "( Min : 3 , Max : 600 )";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(130, 74);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown1.TabIndex = 3;
            this.numericUpDown1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown1.Visible = false;
            // 
            // ntxtbxSyncLogThLimit
            // 
            this.ntxtbxSyncLogThLimit.Location = new System.Drawing.Point(128, 29);
            this.ntxtbxSyncLogThLimit.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ntxtbxSyncLogThLimit.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.ntxtbxSyncLogThLimit.Name = "ntxtbxSyncLogThLimit";
            this.ntxtbxSyncLogThLimit.Size = new System.Drawing.Size(165, 20);
            this.ntxtbxSyncLogThLimit.TabIndex = 1;
            this.ntxtbxSyncLogThLimit.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Upper Limit";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Limit (Seconds)";
            // 
            // Config_TimeSyncronizationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Time Settings";
            this.Name = "Config_TimeSyncronizationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxTimeSync.ResumeLayout(false);
            this.grpbxTimeSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxUpperLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxLimit)).EndInit();
            this.grpbxTimeZone.ResumeLayout(false);
            this.grpbxTimeZone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxMM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxHH)).EndInit();
            this.grpbxTimeSyncLogTh.ResumeLayout(false);
            this.grpbxTimeSyncLogTh.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxSyncLogThLimit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox grpbxTimeSync;
        private System.Windows.Forms.NumericUpDown ntxtbxUpperLimit;
        private System.Windows.Forms.NumericUpDown ntxtbxLimit;
        private System.Windows.Forms.Label lblUpperLimit;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.GroupBox grpbxTimeZone;
        private System.Windows.Forms.Label lbltimezone;
        private System.Windows.Forms.Label lblMM;
        private System.Windows.Forms.Label lblHH;
        private System.Windows.Forms.NumericUpDown ntxtbxMM;
        private System.Windows.Forms.NumericUpDown ntxtbxHH;
        private System.Windows.Forms.ComboBox cmbtimezone;
        private System.Windows.Forms.GroupBox grpbxTimeSyncLogTh;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown ntxtbxSyncLogThLimit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbltip2;
        private System.Windows.Forms.Label lbltip1;
    }
}
