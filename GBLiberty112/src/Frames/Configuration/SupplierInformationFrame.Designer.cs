namespace GBLiberty112.Frames.Configuration
{
    partial class SupplierInformationFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplierInformationFrame));
            this.grpbxSupplierInfo = new System.Windows.Forms.GroupBox();
            this.cmbxSupplierName = new System.Windows.Forms.ComboBox();
            this.txtSupplierName = new System.Windows.Forms.TextBox();
            this.txtSupplierID = new System.Windows.Forms.TextBox();
            this.lblSupplierName = new System.Windows.Forms.Label();
            this.lblSupplierID = new System.Windows.Forms.Label();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxSupplierInfo.SuspendLayout();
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
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxSupplierInfo);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxSupplierInfo
            // 
            this.grpbxSupplierInfo.Controls.Add(this.cmbxSupplierName);
            this.grpbxSupplierInfo.Controls.Add(this.txtSupplierName);
            this.grpbxSupplierInfo.Controls.Add(this.txtSupplierID);
            this.grpbxSupplierInfo.Controls.Add(this.lblSupplierName);
            this.grpbxSupplierInfo.Controls.Add(this.lblSupplierID);
            this.grpbxSupplierInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSupplierInfo.Location = new System.Drawing.Point(0, 0);
            this.grpbxSupplierInfo.Name = "grpbxSupplierInfo";
            this.grpbxSupplierInfo.Size = new System.Drawing.Size(576, 105);
            this.grpbxSupplierInfo.TabIndex = 0;
            this.grpbxSupplierInfo.TabStop = false;
            this.grpbxSupplierInfo.Text = "Supplier Information";
            // 
            // cmbxSupplierName
            // 
            this.cmbxSupplierName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxSupplierName.FormattingEnabled = true;
            this.cmbxSupplierName.Location = new System.Drawing.Point(95, 25);
            this.cmbxSupplierName.Name = "cmbxSupplierName";
            this.cmbxSupplierName.Size = new System.Drawing.Size(367, 21);
            this.cmbxSupplierName.TabIndex = 3;
            this.cmbxSupplierName.Visible = false;
            this.cmbxSupplierName.SelectedIndexChanged += new System.EventHandler(this.cmbxSupplierName_SelectedIndexChanged);
            // 
            // txtSupplierName
            // 
            this.txtSupplierName.Location = new System.Drawing.Point(95, 61);
            this.txtSupplierName.MaxLength = 32;
            this.txtSupplierName.Name = "txtSupplierName";
            this.txtSupplierName.Size = new System.Drawing.Size(367, 20);
            this.txtSupplierName.TabIndex = 4;
            // 
            // txtSupplierID
            // 
            this.txtSupplierID.Enabled = false;
            this.txtSupplierID.Location = new System.Drawing.Point(422, 87);
            this.txtSupplierID.MaxLength = 10;
            this.txtSupplierID.Name = "txtSupplierID";
            this.txtSupplierID.Size = new System.Drawing.Size(148, 20);
            this.txtSupplierID.TabIndex = 1;
            this.txtSupplierID.Visible = false;
            this.txtSupplierID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSupplierID_KeyPress);
            // 
            // lblSupplierName
            // 
            this.lblSupplierName.AutoSize = true;
            this.lblSupplierName.Location = new System.Drawing.Point(13, 64);
            this.lblSupplierName.Name = "lblSupplierName";
            this.lblSupplierName.Size = new System.Drawing.Size(76, 13);
            this.lblSupplierName.TabIndex = 2;
            this.lblSupplierName.Text = "Supplier Name";
            // 
            // lblSupplierID
            // 
            this.lblSupplierID.AutoSize = true;
            this.lblSupplierID.Location = new System.Drawing.Point(13, 28);
            this.lblSupplierID.Name = "lblSupplierID";
            this.lblSupplierID.Size = new System.Drawing.Size(59, 13);
            this.lblSupplierID.TabIndex = 0;
            this.lblSupplierID.Text = "Supplier ID";
            this.lblSupplierID.Visible = false;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 6;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 5;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // SupplierInformationFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Supplier Information";
            this.Name = "SupplierInformationFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.SupplierInformationFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxSupplierInfo.ResumeLayout(false);
            this.grpbxSupplierInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpbxSupplierInfo;
        private System.Windows.Forms.TextBox txtSupplierName;
        private System.Windows.Forms.TextBox txtSupplierID;
        private System.Windows.Forms.Label lblSupplierName;
        private System.Windows.Forms.Label lblSupplierID;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.ComboBox cmbxSupplierName;
    }
}
