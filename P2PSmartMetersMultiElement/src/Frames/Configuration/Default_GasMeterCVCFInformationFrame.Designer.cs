namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    partial class Default_GasMeterCVCFInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Default_GasMeterCVCFInformationFrame));
            this.grpbxCalorificValueInfo = new System.Windows.Forms.GroupBox();
            this.lbltip2 = new System.Windows.Forms.Label();
            this.txtbxCalorificValue = new System.Windows.Forms.NumericUpDown();
            this.cmbxCalorificUnit = new System.Windows.Forms.ComboBox();
            this.lblCalorificUnit = new System.Windows.Forms.Label();
            this.lblCalorificValue = new System.Windows.Forms.Label();
            this.grpbxConversionFactorInfo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtbxConversionFactor = new System.Windows.Forms.NumericUpDown();
            this.lblConversionFactor = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxCalorificValueInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxCalorificValue)).BeginInit();
            this.grpbxConversionFactorInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxConversionFactor)).BeginInit();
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
            this.contentPanel.Controls.Add(this.grpbxConversionFactorInfo);
            this.contentPanel.Controls.Add(this.grpbxCalorificValueInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxCalorificValueInfo
            // 
            this.grpbxCalorificValueInfo.Controls.Add(this.lbltip2);
            this.grpbxCalorificValueInfo.Controls.Add(this.txtbxCalorificValue);
            this.grpbxCalorificValueInfo.Controls.Add(this.cmbxCalorificUnit);
            this.grpbxCalorificValueInfo.Controls.Add(this.lblCalorificUnit);
            this.grpbxCalorificValueInfo.Controls.Add(this.lblCalorificValue);
            this.grpbxCalorificValueInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxCalorificValueInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxCalorificValueInfo.Name = "grpbxCalorificValueInfo";
            this.grpbxCalorificValueInfo.Size = new System.Drawing.Size(576, 100);
            this.grpbxCalorificValueInfo.TabIndex = 0;
            this.grpbxCalorificValueInfo.TabStop = false;
            this.grpbxCalorificValueInfo.Text = "Calorific Value Information";
            // 
            // lbltip2
            // 
            this.lbltip2.AutoSize = true;
            this.lbltip2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbltip2.ForeColor = System.Drawing.Color.Blue;
            this.lbltip2.Location = new System.Drawing.Point(298, 33);
            this.lbltip2.Name = "lbltip2";
            this.lbltip2.Size = new System.Drawing.Size(125, 13);
            this.lbltip2.TabIndex = 11;
            this.lbltip2.Text = "( Min : 20.0 , Max : 80.0 )";
            // 
            // txtbxCalorificValue
            // 
            this.txtbxCalorificValue.DecimalPlaces = 1;
            this.txtbxCalorificValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtbxCalorificValue.Location = new System.Drawing.Point(130, 29);
            this.txtbxCalorificValue.Maximum = new decimal(new int[] {
            800,
            0,
            0,
            65536});
            this.txtbxCalorificValue.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            65536});
            this.txtbxCalorificValue.Name = "txtbxCalorificValue";
            this.txtbxCalorificValue.Size = new System.Drawing.Size(165, 20);
            this.txtbxCalorificValue.TabIndex = 1;
            this.txtbxCalorificValue.Value = new decimal(new int[] {
            393,
            0,
            0,
            65536});
            this.txtbxCalorificValue.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // cmbxCalorificUnit
            // 
            this.cmbxCalorificUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCalorificUnit.FormattingEnabled = true;
            this.cmbxCalorificUnit.Location = new System.Drawing.Point(129, 63);
            this.cmbxCalorificUnit.Name = "cmbxCalorificUnit";
            this.cmbxCalorificUnit.Size = new System.Drawing.Size(165, 21);
            this.cmbxCalorificUnit.TabIndex = 3;
            // 
            // lblCalorificUnit
            // 
            this.lblCalorificUnit.AutoSize = true;
            this.lblCalorificUnit.Location = new System.Drawing.Point(6, 66);
            this.lblCalorificUnit.Name = "lblCalorificUnit";
            this.lblCalorificUnit.Size = new System.Drawing.Size(66, 13);
            this.lblCalorificUnit.TabIndex = 2;
            this.lblCalorificUnit.Text = "Calorific Unit";
            // 
            // lblCalorificValue
            // 
            this.lblCalorificValue.AutoSize = true;
            this.lblCalorificValue.Location = new System.Drawing.Point(6, 31);
            this.lblCalorificValue.Name = "lblCalorificValue";
            this.lblCalorificValue.Size = new System.Drawing.Size(74, 13);
            this.lblCalorificValue.TabIndex = 0;
            this.lblCalorificValue.Text = "Calorific Value";
            // 
            // grpbxConversionFactorInfo
            // 
            this.grpbxConversionFactorInfo.Controls.Add(this.label1);
            this.grpbxConversionFactorInfo.Controls.Add(this.txtbxConversionFactor);
            this.grpbxConversionFactorInfo.Controls.Add(this.lblConversionFactor);
            this.grpbxConversionFactorInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxConversionFactorInfo.Location = new System.Drawing.Point(0, 100);
            this.grpbxConversionFactorInfo.Name = "grpbxConversionFactorInfo";
            this.grpbxConversionFactorInfo.Size = new System.Drawing.Size(576, 77);
            this.grpbxConversionFactorInfo.TabIndex = 1;
            this.grpbxConversionFactorInfo.TabStop = false;
            this.grpbxConversionFactorInfo.Text = "Conversion Factor Information";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(298, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "( Min : 0.5 , Max : 1.500 )";
            // 
            // txtbxConversionFactor
            // 
            this.txtbxConversionFactor.DecimalPlaces = 6;
            this.txtbxConversionFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.txtbxConversionFactor.Location = new System.Drawing.Point(130, 32);
            this.txtbxConversionFactor.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            196608});
            this.txtbxConversionFactor.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.txtbxConversionFactor.Name = "txtbxConversionFactor";
            this.txtbxConversionFactor.Size = new System.Drawing.Size(165, 20);
            this.txtbxConversionFactor.TabIndex = 1;
            this.txtbxConversionFactor.Value = new decimal(new int[] {
            1022640,
            0,
            0,
            393216});
            this.txtbxConversionFactor.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // lblConversionFactor
            // 
            this.lblConversionFactor.AutoSize = true;
            this.lblConversionFactor.Location = new System.Drawing.Point(6, 34);
            this.lblConversionFactor.Name = "lblConversionFactor";
            this.lblConversionFactor.Size = new System.Drawing.Size(93, 13);
            this.lblConversionFactor.TabIndex = 0;
            this.lblConversionFactor.Text = "Conversion Factor";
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
            // GasMeterCVCFInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Gas Meter CV/CF Information";
            this.Name = "Default_GasMeterCVCFInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.GasMeterCVCFInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxCalorificValueInfo.ResumeLayout(false);
            this.grpbxCalorificValueInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxCalorificValue)).EndInit();
            this.grpbxConversionFactorInfo.ResumeLayout(false);
            this.grpbxConversionFactorInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbxConversionFactor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxCalorificValueInfo;
        private System.Windows.Forms.GroupBox grpbxConversionFactorInfo;
        private System.Windows.Forms.Label lblConversionFactor;
        private System.Windows.Forms.ComboBox cmbxCalorificUnit;
        private System.Windows.Forms.Label lblCalorificUnit;
        private System.Windows.Forms.Label lblCalorificValue;
        private System.Windows.Forms.NumericUpDown txtbxConversionFactor;
        private System.Windows.Forms.NumericUpDown txtbxCalorificValue;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbltip2;
    }
}
