namespace LibertyMeters.Forms
{
    partial class AddMeterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSelectVarFile = new System.Windows.Forms.Button();
            this.lblSelectVarFile = new System.Windows.Forms.Label();
            this.grpbxSelVarFile = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOptional = new System.Windows.Forms.Label();
            this.txtUpdatePrepay = new System.Windows.Forms.TextBox();
            this.btnUpdatePrepay = new System.Windows.Forms.Button();
            this.lblPrepayUpdate = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.rdoNonDLMS = new System.Windows.Forms.RadioButton();
            this.rdoDLMS = new System.Windows.Forms.RadioButton();
            this.txtProductList = new System.Windows.Forms.TextBox();
            this.txtLoadFileName = new System.Windows.Forms.TextBox();
            this.lblload = new System.Windows.Forms.Label();
            this.btnSelectPrepayFile = new System.Windows.Forms.Button();
            this.lblprepay = new System.Windows.Forms.Label();
            this.txtbxSelectPrepayFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtbxSelectVarFile = new System.Windows.Forms.TextBox();
            this.grpbxSelVarFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(322, 177);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(240, 177);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSelectVarFile
            // 
            this.btnSelectVarFile.Location = new System.Drawing.Point(361, 52);
            this.btnSelectVarFile.Name = "btnSelectVarFile";
            this.btnSelectVarFile.Size = new System.Drawing.Size(51, 21);
            this.btnSelectVarFile.TabIndex = 0;
            this.btnSelectVarFile.Text = "Browse";
            this.btnSelectVarFile.UseVisualStyleBackColor = true;
            this.btnSelectVarFile.Click += new System.EventHandler(this.btnSelectVarFile_Click);
            // 
            // lblSelectVarFile
            // 
            this.lblSelectVarFile.AutoSize = true;
            this.lblSelectVarFile.Location = new System.Drawing.Point(31, 56);
            this.lblSelectVarFile.Name = "lblSelectVarFile";
            this.lblSelectVarFile.Size = new System.Drawing.Size(123, 13);
            this.lblSelectVarFile.TabIndex = 2;
            this.lblSelectVarFile.Text = "Select Clem Variable File";
            // 
            // grpbxSelVarFile
            // 
            this.grpbxSelVarFile.Controls.Add(this.label2);
            this.grpbxSelVarFile.Controls.Add(this.lblOptional);
            this.grpbxSelVarFile.Controls.Add(this.txtUpdatePrepay);
            this.grpbxSelVarFile.Controls.Add(this.btnUpdatePrepay);
            this.grpbxSelVarFile.Controls.Add(this.lblPrepayUpdate);
            this.grpbxSelVarFile.Controls.Add(this.lblMode);
            this.grpbxSelVarFile.Controls.Add(this.rdoNonDLMS);
            this.grpbxSelVarFile.Controls.Add(this.rdoDLMS);
            this.grpbxSelVarFile.Controls.Add(this.txtProductList);
            this.grpbxSelVarFile.Controls.Add(this.btnCancel);
            this.grpbxSelVarFile.Controls.Add(this.btnOk);
            this.grpbxSelVarFile.Controls.Add(this.txtLoadFileName);
            this.grpbxSelVarFile.Controls.Add(this.lblload);
            this.grpbxSelVarFile.Controls.Add(this.btnSelectPrepayFile);
            this.grpbxSelVarFile.Controls.Add(this.lblprepay);
            this.grpbxSelVarFile.Controls.Add(this.txtbxSelectPrepayFile);
            this.grpbxSelVarFile.Controls.Add(this.label1);
            this.grpbxSelVarFile.Controls.Add(this.btnSelectVarFile);
            this.grpbxSelVarFile.Controls.Add(this.lblSelectVarFile);
            this.grpbxSelVarFile.Controls.Add(this.txtbxSelectVarFile);
            this.grpbxSelVarFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSelVarFile.Location = new System.Drawing.Point(0, 0);
            this.grpbxSelVarFile.Name = "grpbxSelVarFile";
            this.grpbxSelVarFile.Size = new System.Drawing.Size(429, 207);
            this.grpbxSelVarFile.TabIndex = 6;
            this.grpbxSelVarFile.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "(Optional)";
            // 
            // lblOptional
            // 
            this.lblOptional.AutoSize = true;
            this.lblOptional.Location = new System.Drawing.Point(31, 165);
            this.lblOptional.Name = "lblOptional";
            this.lblOptional.Size = new System.Drawing.Size(52, 13);
            this.lblOptional.TabIndex = 20;
            this.lblOptional.Text = "(Optional)";
            // 
            // txtUpdatePrepay
            // 
            this.txtUpdatePrepay.Enabled = false;
            this.txtUpdatePrepay.Location = new System.Drawing.Point(203, 145);
            this.txtUpdatePrepay.Name = "txtUpdatePrepay";
            this.txtUpdatePrepay.Size = new System.Drawing.Size(152, 20);
            this.txtUpdatePrepay.TabIndex = 19;
            this.txtUpdatePrepay.TabStop = false;
            // 
            // btnUpdatePrepay
            // 
            this.btnUpdatePrepay.Enabled = false;
            this.btnUpdatePrepay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnUpdatePrepay.Location = new System.Drawing.Point(361, 144);
            this.btnUpdatePrepay.Name = "btnUpdatePrepay";
            this.btnUpdatePrepay.Size = new System.Drawing.Size(51, 21);
            this.btnUpdatePrepay.TabIndex = 18;
            this.btnUpdatePrepay.Text = "Browse";
            this.btnUpdatePrepay.UseVisualStyleBackColor = true;
            this.btnUpdatePrepay.Click += new System.EventHandler(this.btnUpdatePrepay_Click);
            // 
            // lblPrepayUpdate
            // 
            this.lblPrepayUpdate.AutoSize = true;
            this.lblPrepayUpdate.Location = new System.Drawing.Point(31, 151);
            this.lblPrepayUpdate.Name = "lblPrepayUpdate";
            this.lblPrepayUpdate.Size = new System.Drawing.Size(166, 13);
            this.lblPrepayUpdate.TabIndex = 17;
            this.lblPrepayUpdate.Text = "Update Prepayment Configuration";
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(31, 122);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(99, 13);
            this.lblMode.TabIndex = 16;
            this.lblMode.Text = "Configuration Mode";
            // 
            // rdoNonDLMS
            // 
            this.rdoNonDLMS.AutoSize = true;
            this.rdoNonDLMS.Location = new System.Drawing.Point(271, 118);
            this.rdoNonDLMS.Name = "rdoNonDLMS";
            this.rdoNonDLMS.Size = new System.Drawing.Size(65, 17);
            this.rdoNonDLMS.TabIndex = 15;
            this.rdoNonDLMS.Text = "Non BIS";
            this.rdoNonDLMS.UseVisualStyleBackColor = true;
            // 
            // rdoDLMS
            // 
            this.rdoDLMS.AutoSize = true;
            this.rdoDLMS.Checked = true;
            this.rdoDLMS.Location = new System.Drawing.Point(200, 118);
            this.rdoDLMS.Name = "rdoDLMS";
            this.rdoDLMS.Size = new System.Drawing.Size(42, 17);
            this.rdoDLMS.TabIndex = 14;
            this.rdoDLMS.TabStop = true;
            this.rdoDLMS.Text = "BIS";
            this.rdoDLMS.UseVisualStyleBackColor = true;
            this.rdoDLMS.CheckedChanged += new System.EventHandler(this.rdoDLMS_CheckedChanged);
            // 
            // txtProductList
            // 
            this.txtProductList.Enabled = false;
            this.txtProductList.Location = new System.Drawing.Point(203, 19);
            this.txtProductList.Name = "txtProductList";
            this.txtProductList.Size = new System.Drawing.Size(152, 20);
            this.txtProductList.TabIndex = 13;
            this.txtProductList.TabStop = false;
            // 
            // txtLoadFileName
            // 
            this.txtLoadFileName.Enabled = false;
            this.txtLoadFileName.Location = new System.Drawing.Point(203, 84);
            this.txtLoadFileName.Name = "txtLoadFileName";
            this.txtLoadFileName.Size = new System.Drawing.Size(152, 20);
            this.txtLoadFileName.TabIndex = 12;
            this.txtLoadFileName.TabStop = false;
            // 
            // lblload
            // 
            this.lblload.AutoSize = true;
            this.lblload.Location = new System.Drawing.Point(31, 90);
            this.lblload.Name = "lblload";
            this.lblload.Size = new System.Drawing.Size(115, 13);
            this.lblload.TabIndex = 11;
            this.lblload.Text = "Load Configuration File";
            // 
            // btnSelectPrepayFile
            // 
            this.btnSelectPrepayFile.Enabled = false;
            this.btnSelectPrepayFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSelectPrepayFile.Location = new System.Drawing.Point(361, 83);
            this.btnSelectPrepayFile.Name = "btnSelectPrepayFile";
            this.btnSelectPrepayFile.Size = new System.Drawing.Size(51, 21);
            this.btnSelectPrepayFile.TabIndex = 8;
            this.btnSelectPrepayFile.Text = "Browse";
            this.btnSelectPrepayFile.UseVisualStyleBackColor = true;
            this.btnSelectPrepayFile.Click += new System.EventHandler(this.btnSelectPrepayFile_Click);
            // 
            // lblprepay
            // 
            this.lblprepay.AutoSize = true;
            this.lblprepay.Location = new System.Drawing.Point(31, 90);
            this.lblprepay.Name = "lblprepay";
            this.lblprepay.Size = new System.Drawing.Size(113, 13);
            this.lblprepay.TabIndex = 9;
            this.lblprepay.Text = "Select Prepay Info File";
            // 
            // txtbxSelectPrepayFile
            // 
            this.txtbxSelectPrepayFile.Enabled = false;
            this.txtbxSelectPrepayFile.Location = new System.Drawing.Point(202, 84);
            this.txtbxSelectPrepayFile.Name = "txtbxSelectPrepayFile";
            this.txtbxSelectPrepayFile.Size = new System.Drawing.Size(153, 20);
            this.txtbxSelectPrepayFile.TabIndex = 10;
            this.txtbxSelectPrepayFile.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Product Family Name";
            // 
            // txtbxSelectVarFile
            // 
            this.txtbxSelectVarFile.Enabled = false;
            this.txtbxSelectVarFile.Location = new System.Drawing.Point(203, 52);
            this.txtbxSelectVarFile.Name = "txtbxSelectVarFile";
            this.txtbxSelectVarFile.Size = new System.Drawing.Size(152, 20);
            this.txtbxSelectVarFile.TabIndex = 3;
            this.txtbxSelectVarFile.TabStop = false;
            // 
            // AddMeterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 211);
            this.Controls.Add(this.grpbxSelVarFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMeterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Meter Form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddMeterForm_FormClosing);
            this.Load += new System.EventHandler(this.AddMeterForm_Load);
            this.grpbxSelVarFile.ResumeLayout(false);
            this.grpbxSelVarFile.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnSelectVarFile;
        private System.Windows.Forms.Label lblSelectVarFile;
        private System.Windows.Forms.GroupBox grpbxSelVarFile;
        private System.Windows.Forms.TextBox txtbxSelectVarFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectPrepayFile;
        private System.Windows.Forms.Label lblprepay;
        private System.Windows.Forms.TextBox txtbxSelectPrepayFile;
        private System.Windows.Forms.TextBox txtLoadFileName;
        private System.Windows.Forms.Label lblload;
        private System.Windows.Forms.TextBox txtProductList;
        private System.Windows.Forms.RadioButton rdoNonDLMS;
        private System.Windows.Forms.RadioButton rdoDLMS;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.TextBox txtUpdatePrepay;
        private System.Windows.Forms.Button btnUpdatePrepay;
        private System.Windows.Forms.Label lblPrepayUpdate;
        private System.Windows.Forms.Label lblOptional;
        private System.Windows.Forms.Label label2;
    }
}
