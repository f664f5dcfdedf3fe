namespace MultiUtilityPipit.Forms
{
    partial class AddIHDForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpbxProductSelection;
        private System.Windows.Forms.ComboBox CmbxMeterTypeList;
        private System.Windows.Forms.Label LblProductType;
        private System.Windows.Forms.ComboBox CmbxProductList;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.ComboBox CmbxVersionInfo;
        private System.Windows.Forms.Label LblVersionInfo;
        private System.Windows.Forms.ComboBox CmbxClemName;
        private System.Windows.Forms.Label LblClemName;
        private System.Windows.Forms.GroupBox grpbxbtncontrols;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpbxProductSelection = new System.Windows.Forms.GroupBox();
            this.CmbxProductList = new System.Windows.Forms.ComboBox();
            this.CmbxVersionInfo = new System.Windows.Forms.ComboBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.CmbxClemName = new System.Windows.Forms.ComboBox();
            this.LblVersionInfo = new System.Windows.Forms.Label();
            this.CmbxMeterTypeList = new System.Windows.Forms.ComboBox();
            this.LblClemName = new System.Windows.Forms.Label();
            this.LblProductType = new System.Windows.Forms.Label();
            this.grpbxbtncontrols = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpbxProductSelection.SuspendLayout();
            this.grpbxbtncontrols.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpbxProductSelection
            // 
            this.grpbxProductSelection.Controls.Add(this.CmbxProductList);
            this.grpbxProductSelection.Controls.Add(this.CmbxVersionInfo);
            this.grpbxProductSelection.Controls.Add(this.lblProductName);
            this.grpbxProductSelection.Controls.Add(this.CmbxClemName);
            this.grpbxProductSelection.Controls.Add(this.LblVersionInfo);
            this.grpbxProductSelection.Controls.Add(this.CmbxMeterTypeList);
            this.grpbxProductSelection.Controls.Add(this.LblClemName);
            this.grpbxProductSelection.Controls.Add(this.LblProductType);
            this.grpbxProductSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxProductSelection.Location = new System.Drawing.Point(0, 0);
            this.grpbxProductSelection.Name = "grpbxProductSelection";
            this.grpbxProductSelection.Size = new System.Drawing.Size(404, 123);
            this.grpbxProductSelection.TabIndex = 0;
            this.grpbxProductSelection.TabStop = false;
            this.grpbxProductSelection.Text = "Product Selection";
            // 
            // CmbxProductList
            // 
            this.CmbxProductList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxProductList.Enabled = false;
            this.CmbxProductList.FormattingEnabled = true;
            this.CmbxProductList.Location = new System.Drawing.Point(184, 55);
            this.CmbxProductList.Name = "CmbxProductList";
            this.CmbxProductList.Size = new System.Drawing.Size(164, 21);
            this.CmbxProductList.TabIndex = 1;
            this.CmbxProductList.SelectedIndexChanged += new System.EventHandler(this.CmbxProductList_SelectedIndexChanged);
            // 
            // CmbxVersionInfo
            // 
            this.CmbxVersionInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxVersionInfo.FormattingEnabled = true;
            this.CmbxVersionInfo.Location = new System.Drawing.Point(184, 90);
            this.CmbxVersionInfo.Name = "CmbxVersionInfo";
            this.CmbxVersionInfo.Size = new System.Drawing.Size(164, 21);
            this.CmbxVersionInfo.TabIndex = 2;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(30, 58);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(75, 13);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "Product Name";
            // 
            // CmbxClemName
            // 
            this.CmbxClemName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxClemName.FormattingEnabled = true;
            this.CmbxClemName.Location = new System.Drawing.Point(184, 125);
            this.CmbxClemName.Name = "CmbxClemName";
            this.CmbxClemName.Size = new System.Drawing.Size(164, 21);
            this.CmbxClemName.TabIndex = 1;
            this.CmbxClemName.Visible = false;
            // 
            // LblVersionInfo
            // 
            this.LblVersionInfo.AutoSize = true;
            this.LblVersionInfo.Location = new System.Drawing.Point(30, 93);
            this.LblVersionInfo.Name = "LblVersionInfo";
            this.LblVersionInfo.Size = new System.Drawing.Size(59, 13);
            this.LblVersionInfo.TabIndex = 0;
            this.LblVersionInfo.Text = "Version No";
            // 
            // CmbxMeterTypeList
            // 
            this.CmbxMeterTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxMeterTypeList.Enabled = false;
            this.CmbxMeterTypeList.FormattingEnabled = true;
            this.CmbxMeterTypeList.Location = new System.Drawing.Point(184, 20);
            this.CmbxMeterTypeList.Name = "CmbxMeterTypeList";
            this.CmbxMeterTypeList.Size = new System.Drawing.Size(164, 21);
            this.CmbxMeterTypeList.TabIndex = 0;
            this.CmbxMeterTypeList.SelectedIndexChanged += new System.EventHandler(this.CmbxMeterTypeList_SelectedIndexChanged);
            // 
            // LblClemName
            // 
            this.LblClemName.AutoSize = true;
            this.LblClemName.Location = new System.Drawing.Point(30, 128);
            this.LblClemName.Name = "LblClemName";
            this.LblClemName.Size = new System.Drawing.Size(61, 13);
            this.LblClemName.TabIndex = 0;
            this.LblClemName.Text = "Clem Name";
            this.LblClemName.Visible = false;
            // 
            // LblProductType
            // 
            this.LblProductType.AutoSize = true;
            this.LblProductType.Location = new System.Drawing.Point(30, 23);
            this.LblProductType.Name = "LblProductType";
            this.LblProductType.Size = new System.Drawing.Size(71, 13);
            this.LblProductType.TabIndex = 0;
            this.LblProductType.Text = "Product Type";
            // 
            // grpbxbtncontrols
            // 
            this.grpbxbtncontrols.Controls.Add(this.btnCancel);
            this.grpbxbtncontrols.Controls.Add(this.btnOk);
            this.grpbxbtncontrols.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxbtncontrols.Location = new System.Drawing.Point(0, 123);
            this.grpbxbtncontrols.Name = "grpbxbtncontrols";
            this.grpbxbtncontrols.Size = new System.Drawing.Size(404, 50);
            this.grpbxbtncontrols.TabIndex = 3;
            this.grpbxbtncontrols.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(199, 19);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(118, 19);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // AddIHDForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 179);
            this.Controls.Add(this.grpbxbtncontrols);
            this.Controls.Add(this.grpbxProductSelection);
            this.Name = "AddIHDForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add IHD";
            this.Load += new System.EventHandler(this.AddMeterForm_Load);
            this.grpbxProductSelection.ResumeLayout(false);
            this.grpbxProductSelection.PerformLayout();
            this.grpbxbtncontrols.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        
    }
}
