namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    partial class Config_BoostnDiversityFrame 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_BoostnDiversityFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.lblBoostCount = new System.Windows.Forms.Label();
            this.lblBoostdur = new System.Windows.Forms.Label();
            this.lblDeversityPeriod = new System.Windows.Forms.Label();
            this.grpbxBoostDivensityConfig = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ntxtbxDeversityPeriod = new System.Windows.Forms.NumericUpDown();
            this.ntxtxbxBoostdur = new System.Windows.Forms.NumericUpDown();
            this.ntxtbxBoostCount = new System.Windows.Forms.NumericUpDown();
            this.grpbxFeatureConfig = new System.Windows.Forms.GroupBox();
            this.pnlDiversity = new System.Windows.Forms.Panel();
            this.lblDiversity = new System.Windows.Forms.Label();
            this.rdbtnYes = new System.Windows.Forms.RadioButton();
            this.rdbtnNo = new System.Windows.Forms.RadioButton();
            this.pnlDiversityType = new System.Windows.Forms.Panel();
            this.lblDiversityType = new System.Windows.Forms.Label();
            this.rdbtnFixed = new System.Windows.Forms.RadioButton();
            this.rdbtnRandom = new System.Windows.Forms.RadioButton();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxBoostDivensityConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxDeversityPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtxbxBoostdur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxBoostCount)).BeginInit();
            this.grpbxFeatureConfig.SuspendLayout();
            this.pnlDiversity.SuspendLayout();
            this.pnlDiversityType.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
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
            this.contentPanel.Controls.Add(this.grpbxFeatureConfig);
            this.contentPanel.Controls.Add(this.grpbxBoostDivensityConfig);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 16;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 15;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // lblBoostCount
            // 
            this.lblBoostCount.AutoSize = true;
            this.lblBoostCount.Location = new System.Drawing.Point(32, 30);
            this.lblBoostCount.Name = "lblBoostCount";
            this.lblBoostCount.Size = new System.Drawing.Size(107, 13);
            this.lblBoostCount.TabIndex = 0;
            this.lblBoostCount.Text = "Boost counts per day";
            // 
            // lblBoostdur
            // 
            this.lblBoostdur.AutoSize = true;
            this.lblBoostdur.Location = new System.Drawing.Point(32, 64);
            this.lblBoostdur.Name = "lblBoostdur";
            this.lblBoostdur.Size = new System.Drawing.Size(122, 13);
            this.lblBoostdur.TabIndex = 2;
            this.lblBoostdur.Text = "Boost Duration (minutes)";
            // 
            // lblDeversityPeriod
            // 
            this.lblDeversityPeriod.AutoSize = true;
            this.lblDeversityPeriod.Location = new System.Drawing.Point(32, 97);
            this.lblDeversityPeriod.Name = "lblDeversityPeriod";
            this.lblDeversityPeriod.Size = new System.Drawing.Size(129, 13);
            this.lblDeversityPeriod.TabIndex = 4;
            this.lblDeversityPeriod.Text = "Diversity Period (seconds)";

            // 
            // grpbxBoostDivensityConfig
            // 
            this.grpbxBoostDivensityConfig.Controls.Add(this.label2);
            this.grpbxBoostDivensityConfig.Controls.Add(this.label1);
            this.grpbxBoostDivensityConfig.Controls.Add(this.label6);
            this.grpbxBoostDivensityConfig.Controls.Add(this.ntxtbxDeversityPeriod);
            this.grpbxBoostDivensityConfig.Controls.Add(this.ntxtxbxBoostdur);
            this.grpbxBoostDivensityConfig.Controls.Add(this.ntxtbxBoostCount);
            this.grpbxBoostDivensityConfig.Controls.Add(this.lblBoostCount);
            this.grpbxBoostDivensityConfig.Controls.Add(this.lblBoostdur);
            this.grpbxBoostDivensityConfig.Controls.Add(this.lblDeversityPeriod);
            this.grpbxBoostDivensityConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxBoostDivensityConfig.Location = new System.Drawing.Point(0, 0);
            this.grpbxBoostDivensityConfig.Name = "grpbxBoostDivensityConfig";
            this.grpbxBoostDivensityConfig.Size = new System.Drawing.Size(1216, 144);
            this.grpbxBoostDivensityConfig.TabIndex = 0;
            this.grpbxBoostDivensityConfig.TabStop = false;
            this.grpbxBoostDivensityConfig.Text = "Boost and Diversity Configuration";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(318, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "( Min : 0 , Max : 1800 )";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(318, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "( Min : 0 , Max : 120 )";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label6.ForeColor = System.Drawing.Color.Blue;
            this.label6.Location = new System.Drawing.Point(318, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(101, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "( Min : 0 , Max : 10 )";
            // 
            // ntxtbxDeversityPeriod
            // 
            this.ntxtbxDeversityPeriod.Location = new System.Drawing.Point(183, 95);
            this.ntxtbxDeversityPeriod.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.ntxtbxDeversityPeriod.Name = "ntxtbxDeversityPeriod";
            this.ntxtbxDeversityPeriod.Size = new System.Drawing.Size(120, 20);
            this.ntxtbxDeversityPeriod.TabIndex = 5;
            this.ntxtbxDeversityPeriod.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // ntxtxbxBoostdur
            // 
            this.ntxtxbxBoostdur.Location = new System.Drawing.Point(183, 62);
            this.ntxtxbxBoostdur.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.ntxtxbxBoostdur.Name = "ntxtxbxBoostdur";
            this.ntxtxbxBoostdur.Size = new System.Drawing.Size(120, 20);
            this.ntxtxbxBoostdur.TabIndex = 3;
            this.ntxtxbxBoostdur.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // ntxtbxBoostCount
            // 
            this.ntxtbxBoostCount.Location = new System.Drawing.Point(183, 28);
            this.ntxtbxBoostCount.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ntxtbxBoostCount.Name = "ntxtbxBoostCount";
            this.ntxtbxBoostCount.Size = new System.Drawing.Size(120, 20);
            this.ntxtbxBoostCount.TabIndex = 1;
            this.ntxtbxBoostCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // grpbxFeatureConfig
            // 
            this.grpbxFeatureConfig.Controls.Add(this.pnlDiversity);
            this.grpbxFeatureConfig.Controls.Add(this.pnlDiversityType);
            this.grpbxFeatureConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxFeatureConfig.Location = new System.Drawing.Point(0, 144);
            this.grpbxFeatureConfig.Name = "grpbxFeatureConfig";
            this.grpbxFeatureConfig.Size = new System.Drawing.Size(1216, 138);
            this.grpbxFeatureConfig.TabIndex = 1;
            this.grpbxFeatureConfig.TabStop = false;
            this.grpbxFeatureConfig.Text = "Feature Configuration";
            // 
            // pnlDiversity
            // 
            this.pnlDiversity.Controls.Add(this.lblDiversity);
            this.pnlDiversity.Controls.Add(this.rdbtnYes);
            this.pnlDiversity.Controls.Add(this.rdbtnNo);
            this.pnlDiversity.Enabled = false;
            this.pnlDiversity.Location = new System.Drawing.Point(11, 74);
            this.pnlDiversity.Name = "pnlDiversity";
            this.pnlDiversity.Size = new System.Drawing.Size(429, 46);
            this.pnlDiversity.TabIndex = 3;
            // 
            // lblDiversity
            // 
            this.lblDiversity.AutoSize = true;
            this.lblDiversity.Location = new System.Drawing.Point(8, 15);
            this.lblDiversity.Name = "lblDiversity";
            this.lblDiversity.Size = new System.Drawing.Size(165, 13);
            this.lblDiversity.TabIndex = 0;
            this.lblDiversity.Text = "Diversity on Main Element Tariff : ";
            // 
            // rdbtnYes
            // 
            this.rdbtnYes.AutoSize = true;
            this.rdbtnYes.Checked = true;
            this.rdbtnYes.Location = new System.Drawing.Point(179, 13);
            this.rdbtnYes.Name = "rdbtnYes";
            this.rdbtnYes.Size = new System.Drawing.Size(43, 17);
            this.rdbtnYes.TabIndex = 1;
            this.rdbtnYes.TabStop = true;
            this.rdbtnYes.Text = "Yes";
            this.rdbtnYes.UseVisualStyleBackColor = true;
            // 
            // rdbtnNo
            // 
            this.rdbtnNo.AutoSize = true;
            this.rdbtnNo.Location = new System.Drawing.Point(261, 13);
            this.rdbtnNo.Name = "rdbtnNo";
            this.rdbtnNo.Size = new System.Drawing.Size(39, 17);
            this.rdbtnNo.TabIndex = 2;
            this.rdbtnNo.TabStop = true;
            this.rdbtnNo.Text = "No";
            this.rdbtnNo.UseVisualStyleBackColor = true;
            // 
            // pnlDiversityType
            // 
            this.pnlDiversityType.Controls.Add(this.lblDiversityType);
            this.pnlDiversityType.Controls.Add(this.rdbtnFixed);
            this.pnlDiversityType.Controls.Add(this.rdbtnRandom);
            this.pnlDiversityType.Enabled = false;
            this.pnlDiversityType.Location = new System.Drawing.Point(11, 22);
            this.pnlDiversityType.Name = "pnlDiversityType";
            this.pnlDiversityType.Size = new System.Drawing.Size(429, 46);
            this.pnlDiversityType.TabIndex = 0;
            // 
            // lblDiversityType
            // 
            this.lblDiversityType.AutoSize = true;
            this.lblDiversityType.Location = new System.Drawing.Point(8, 15);
            this.lblDiversityType.Name = "lblDiversityType";
            this.lblDiversityType.Size = new System.Drawing.Size(80, 13);
            this.lblDiversityType.TabIndex = 0;
            this.lblDiversityType.Text = "Diversity Type :";
            // 
            // rdbtnFixed
            // 
            this.rdbtnFixed.AutoSize = true;
            this.rdbtnFixed.Checked = true;
            this.rdbtnFixed.Location = new System.Drawing.Point(179, 13);
            this.rdbtnFixed.Name = "rdbtnFixed";
            this.rdbtnFixed.Size = new System.Drawing.Size(50, 17);
            this.rdbtnFixed.TabIndex = 1;
            this.rdbtnFixed.TabStop = true;
            this.rdbtnFixed.Text = "Fixed";
            this.rdbtnFixed.UseVisualStyleBackColor = true;
            // 
            // rdbtnRandom
            // 
            this.rdbtnRandom.AutoSize = true;
            this.rdbtnRandom.Location = new System.Drawing.Point(261, 13);
            this.rdbtnRandom.Name = "rdbtnRandom";
            this.rdbtnRandom.Size = new System.Drawing.Size(65, 17);
            this.rdbtnRandom.TabIndex = 2;
            this.rdbtnRandom.TabStop = true;
            this.rdbtnRandom.Text = "Random";
            this.rdbtnRandom.UseVisualStyleBackColor = true;
            // 
            // Config_BoostnDiversityFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Boost and Diversity Configuration";
            this.Name = "Config_BoostnDiversityFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxBoostDivensityConfig.ResumeLayout(false);
            this.grpbxBoostDivensityConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxDeversityPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtxbxBoostdur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ntxtbxBoostCount)).EndInit();
            this.grpbxFeatureConfig.ResumeLayout(false);
            this.pnlDiversity.ResumeLayout(false);
            this.pnlDiversity.PerformLayout();
            this.pnlDiversityType.ResumeLayout(false);
            this.pnlDiversityType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxFeatureConfig;
        private System.Windows.Forms.GroupBox grpbxBoostDivensityConfig;
        private System.Windows.Forms.Label lblBoostCount;
        private System.Windows.Forms.Label lblBoostdur;
        private System.Windows.Forms.Label lblDeversityPeriod;
        private System.Windows.Forms.RadioButton rdbtnRandom;
        private System.Windows.Forms.RadioButton rdbtnFixed;
        private System.Windows.Forms.NumericUpDown ntxtbxDeversityPeriod;
        private System.Windows.Forms.NumericUpDown ntxtxbxBoostdur;
        private System.Windows.Forms.NumericUpDown ntxtbxBoostCount;
        private System.Windows.Forms.Panel pnlDiversityType;
        private System.Windows.Forms.Label lblDiversityType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlDiversity;
        private System.Windows.Forms.Label lblDiversity;
        private System.Windows.Forms.RadioButton rdbtnYes;
        private System.Windows.Forms.RadioButton rdbtnNo;
    }
}
