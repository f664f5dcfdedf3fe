namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    partial class CO2InformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CO2InformationFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxCO2ImpInfo = new System.Windows.Forms.GroupBox();
            this.lblCO2Valueimp = new System.Windows.Forms.Label();
            this.txtCO2Valueimp = new System.Windows.Forms.NumericUpDown();
            this.lblCO2Unitimp = new System.Windows.Forms.Label();
            this.cmbxCO2Unitimp = new System.Windows.Forms.ComboBox();
            this.grpbxCO2ExpInfo = new System.Windows.Forms.GroupBox();
            this.lblCO2Valueexp = new System.Windows.Forms.Label();
            this.txtCO2Valueexp = new System.Windows.Forms.NumericUpDown();
            this.lblCO2Unitexp = new System.Windows.Forms.Label();
            this.cmbxCO2Unitexp = new System.Windows.Forms.ComboBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxCO2ImpInfo.SuspendLayout();
            this.grpbxCO2ExpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCO2Valueimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCO2Valueexp)).BeginInit();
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
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Controls.Add(this.grpbxCO2ExpInfo);
            this.contentPanel.Controls.Add(this.grpbxCO2ImpInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxCO2ExpInfo
            // 
            this.grpbxCO2ExpInfo.Controls.Add(this.lblCO2Valueexp);
            this.grpbxCO2ExpInfo.Controls.Add(this.txtCO2Valueexp);
            this.grpbxCO2ExpInfo.Controls.Add(this.lblCO2Unitexp);
            this.grpbxCO2ExpInfo.Controls.Add(this.cmbxCO2Unitexp);
            this.grpbxCO2ExpInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxCO2ExpInfo.Location = new System.Drawing.Point(0, 96);
            this.grpbxCO2ExpInfo.Name = "grpbxCO2ExpInfo";
            this.grpbxCO2ExpInfo.Size = new System.Drawing.Size(576, 96);
            this.grpbxCO2ExpInfo.TabIndex = 1;
            this.grpbxCO2ExpInfo.TabStop = false;
            this.grpbxCO2ExpInfo.Text = "CO2 Export Information";
            // 
            // grpbxCO2ImpInfo
            // 
            this.grpbxCO2ImpInfo.Controls.Add(this.lblCO2Valueimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.txtCO2Valueimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.lblCO2Unitimp);
            this.grpbxCO2ImpInfo.Controls.Add(this.cmbxCO2Unitimp);
            this.grpbxCO2ImpInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxCO2ImpInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxCO2ImpInfo.Name = "grpbxCO2ImpInfo";
            this.grpbxCO2ImpInfo.Size = new System.Drawing.Size(576, 96);
            this.grpbxCO2ImpInfo.TabIndex = 0;
            this.grpbxCO2ImpInfo.TabStop = false;
            this.grpbxCO2ImpInfo.Text = "CO2 Import Information";
            // 
            // lblCO2Valueimp
            // 
            this.lblCO2Valueimp.AutoSize = true;
            this.lblCO2Valueimp.Location = new System.Drawing.Point(20, 31);
            this.lblCO2Valueimp.Name = "lblCO2Valueimp";
            this.lblCO2Valueimp.Size = new System.Drawing.Size(216, 13);
            this.lblCO2Valueimp.TabIndex = 0;
            this.lblCO2Valueimp.Text = "CO2 Value ( Min : 0 , Max : 9.9999 )";
            // 
            // txtCO2Valueimp
            // 
            this.txtCO2Valueimp.DecimalPlaces = 4;
            this.txtCO2Valueimp.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.txtCO2Valueimp.Maximum = new decimal(new int[] { 99999, 0, 0, 262144 });
            this.txtCO2Valueimp.Location = new System.Drawing.Point(340, 28);
            this.txtCO2Valueimp.Name = "txtCO2Valueimp";
            this.txtCO2Valueimp.Size = new System.Drawing.Size(160, 20);
            this.txtCO2Valueimp.TabIndex = 1;
            // 
            // lblCO2Unitimp
            // 
            this.lblCO2Unitimp.AutoSize = true;
            this.lblCO2Unitimp.Location = new System.Drawing.Point(20, 61);
            this.lblCO2Unitimp.Name = "lblCO2Unitimp";
            this.lblCO2Unitimp.Size = new System.Drawing.Size(48, 13);
            this.lblCO2Unitimp.TabIndex = 2;
            this.lblCO2Unitimp.Text = "CO2 Unit";
            // 
            // cmbxCO2Unitimp
            // 
            this.cmbxCO2Unitimp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCO2Unitimp.FormattingEnabled = true;
            this.cmbxCO2Unitimp.Location = new System.Drawing.Point(340, 58);
            this.cmbxCO2Unitimp.Name = "cmbxCO2Unitimp";
            this.cmbxCO2Unitimp.Size = new System.Drawing.Size(160, 20);
            this.cmbxCO2Unitimp.TabIndex = 3;
            // 
            // lblCO2Valueexp
            // 
            this.lblCO2Valueexp.AutoSize = true;
            this.lblCO2Valueexp.Location = new System.Drawing.Point(20, 31);
            this.lblCO2Valueexp.Name = "lblCO2Valueexp";
            this.lblCO2Valueexp.Size = new System.Drawing.Size(216, 13);
            this.lblCO2Valueexp.TabIndex = 0;
            this.lblCO2Valueexp.Text = "CO2 Value ( Min : 0 , Max : 9.9999 )";
            // 
            // txtCO2Valueexp
            // 
            this.txtCO2Valueexp.DecimalPlaces = 4;
            this.txtCO2Valueexp.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            this.txtCO2Valueexp.Maximum = new decimal(new int[] { 99999, 0, 0, 262144 });
            this.txtCO2Valueexp.Location = new System.Drawing.Point(340, 28);
            this.txtCO2Valueexp.Name = "txtCO2Valueexp";
            this.txtCO2Valueexp.Size = new System.Drawing.Size(160, 20);
            this.txtCO2Valueexp.TabIndex = 1;
            // 
            // lblCO2Unitexp
            // 
            this.lblCO2Unitexp.AutoSize = true;
            this.lblCO2Unitexp.Location = new System.Drawing.Point(20, 61);
            this.lblCO2Unitexp.Name = "lblCO2Unitexp";
            this.lblCO2Unitexp.Size = new System.Drawing.Size(48, 13);
            this.lblCO2Unitexp.TabIndex = 2;
            this.lblCO2Unitexp.Text = "CO2 Unit";
            // 
            // cmbxCO2Unitexp
            // 
            this.cmbxCO2Unitexp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxCO2Unitexp.FormattingEnabled = true;
            this.cmbxCO2Unitexp.Location = new System.Drawing.Point(340, 58);
            this.cmbxCO2Unitexp.Name = "cmbxCO2Unitexp";
            this.cmbxCO2Unitexp.Size = new System.Drawing.Size(160, 20);
            this.cmbxCO2Unitexp.TabIndex = 3;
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
            // CO2InformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "CO2 Information";
            this.Name = "CO2InformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxCO2ImpInfo.ResumeLayout(false);
            this.grpbxCO2ImpInfo.PerformLayout();
            this.grpbxCO2ExpInfo.ResumeLayout(false);
            this.grpbxCO2ExpInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCO2Valueimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCO2Valueexp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxCO2ImpInfo;
        private System.Windows.Forms.Label lblCO2Valueimp;
        private System.Windows.Forms.NumericUpDown txtCO2Valueimp;
        private System.Windows.Forms.Label lblCO2Unitimp;
        private System.Windows.Forms.ComboBox cmbxCO2Unitimp;
        private System.Windows.Forms.GroupBox grpbxCO2ExpInfo;
        private System.Windows.Forms.Label lblCO2Valueexp;
        private System.Windows.Forms.NumericUpDown txtCO2Valueexp;
        private System.Windows.Forms.Label lblCO2Unitexp;
        private System.Windows.Forms.ComboBox cmbxCO2Unitexp;
    }
}
