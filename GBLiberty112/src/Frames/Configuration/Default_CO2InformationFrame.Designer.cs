namespace GBLiberty112.Frames.Configuration
{
    partial class Default_CO2InformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Default_CO2InformationFrame));
            this.grpbxCO2ImpInfo = new System.Windows.Forms.GroupBox();
            this.lbltip2 = new System.Windows.Forms.Label();
            this.txtCO2Valueimp = new System.Windows.Forms.NumericUpDown();
            this.cmbxCO2Unitimp = new System.Windows.Forms.ComboBox();
            this.lblCO2Unitimp = new System.Windows.Forms.Label();
            this.lblCO2Valueimp = new System.Windows.Forms.Label();
            this.pnlCO2ImpInfo = new System.Windows.Forms.Panel();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxCO2ImpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCO2Valueimp)).BeginInit();
            this.pnlCO2ImpInfo.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.pnlCO2ImpInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxCO2ImpInfo
            // 
            this.grpbxCO2ImpInfo.Controls.Add(this.lbltip2);
            this.grpbxCO2ImpInfo.Controls.Add(this.txtCO2Valueimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.cmbxCO2Unitimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.lblCO2Unitimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.lblCO2Valueimp);
            this.grpbxCO2ImpInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxCO2ImpInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxCO2ImpInfo.Name = "grpbxCO2ImpInfo";
            this.grpbxCO2ImpInfo.Size = new System.Drawing.Size(576, 125);
            this.grpbxCO2ImpInfo.TabIndex = 0;
            this.grpbxCO2ImpInfo.TabStop = false;
            this.grpbxCO2ImpInfo.Text = "CO2 Import Information";
            // 
            // lbltip2
            // 
            this.lbltip2.AutoSize = true;
            this.lbltip2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbltip2.ForeColor = System.Drawing.Color.Blue;
            this.lbltip2.Location = new System.Drawing.Point(254, 37);
            this.lbltip2.Name = "lbltip2";
            this.lbltip2.Size = new System.Drawing.Size(122, 13);
            this.lbltip2.TabIndex = 11;
            this.lbltip2.Text = "( Min : 0 , Max : 9.9999 )";
            // 
            // txtCO2Valueimp
            // 
            this.txtCO2Valueimp.DecimalPlaces = 4;
            this.txtCO2Valueimp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.txtCO2Valueimp.Location = new System.Drawing.Point(86, 33);
            this.txtCO2Valueimp.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            262144});
            this.txtCO2Valueimp.Name = "txtCO2Valueimp";
            this.txtCO2Valueimp.Size = new System.Drawing.Size(165, 20);
            this.txtCO2Valueimp.TabIndex = 1;
            this.txtCO2Valueimp.Value = new decimal(new int[] {
            5246,
            0,
            0,
            262144});
            this.txtCO2Valueimp.ValueChanged += new System.EventHandler(this.NumericUpDownValue_ValueChanged);
            // 
            // cmbxCO2Unitimp
            // 
            this.cmbxCO2Unitimp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCO2Unitimp.Enabled = false;
            this.cmbxCO2Unitimp.FormattingEnabled = true;
            this.cmbxCO2Unitimp.Location = new System.Drawing.Point(85, 76);
            this.cmbxCO2Unitimp.Name = "cmbxCO2Unitimp";
            this.cmbxCO2Unitimp.Size = new System.Drawing.Size(165, 21);
            this.cmbxCO2Unitimp.TabIndex = 3;
            // 
            // lblCO2Unitimp
            // 
            this.lblCO2Unitimp.AutoSize = true;
            this.lblCO2Unitimp.Location = new System.Drawing.Point(6, 79);
            this.lblCO2Unitimp.Name = "lblCO2Unitimp";
            this.lblCO2Unitimp.Size = new System.Drawing.Size(50, 13);
            this.lblCO2Unitimp.TabIndex = 2;
            this.lblCO2Unitimp.Text = "CO2 Unit";
            // 
            // lblCO2Valueimp
            // 
            this.lblCO2Valueimp.AutoSize = true;
            this.lblCO2Valueimp.Location = new System.Drawing.Point(6, 35);
            this.lblCO2Valueimp.Name = "lblCO2Valueimp";
            this.lblCO2Valueimp.Size = new System.Drawing.Size(58, 13);
            this.lblCO2Valueimp.TabIndex = 0;
            this.lblCO2Valueimp.Text = "CO2 Value";
            // 
            // pnlCO2ImpInfo
            // 
            this.pnlCO2ImpInfo.Controls.Add(this.grpbxCO2ImpInfo);
            this.pnlCO2ImpInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCO2ImpInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlCO2ImpInfo.Name = "pnlCO2ImpInfo";
            this.pnlCO2ImpInfo.Size = new System.Drawing.Size(576, 138);
            this.pnlCO2ImpInfo.TabIndex = 1;
            this.pnlCO2ImpInfo.Visible = false;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 11;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 10;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // Default_CO2InformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "CO2 Information";
            this.Name = "Default_CO2InformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.CO2ImportInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxCO2ImpInfo.ResumeLayout(false);
            this.grpbxCO2ImpInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCO2Valueimp)).EndInit();
            this.pnlCO2ImpInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxCO2ImpInfo;
        private System.Windows.Forms.ComboBox cmbxCO2Unitimp;
        private System.Windows.Forms.Label lblCO2Unitimp;
        private System.Windows.Forms.Label lblCO2Valueimp;
        private System.Windows.Forms.Panel pnlCO2ImpInfo;
        private System.Windows.Forms.NumericUpDown txtCO2Valueimp;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Label lbltip2;

    }
}
