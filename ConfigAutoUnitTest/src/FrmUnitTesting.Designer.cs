namespace ConfigAutoUnitTest
{
    partial class FrmUnitTesting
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblDataBankPath = new System.Windows.Forms.Label();
            this.TxtDataBankPath = new System.Windows.Forms.TextBox();
            this.BtnBrowseDataBank = new System.Windows.Forms.Button();
            this.LblOutputPath = new System.Windows.Forms.Label();
            this.TxtOutputPath = new System.Windows.Forms.TextBox();
            this.BtnBrowseOutput = new System.Windows.Forms.Button();
            this.LvTariffs = new System.Windows.Forms.ListView();
            this.ColTariff = new System.Windows.Forms.ColumnHeader();
            this.ColResult = new System.Windows.Forms.ColumnHeader();
            this.BtnLoadDataBank = new System.Windows.Forms.Button();
            this.BtnExecute = new System.Windows.Forms.Button();
            this.BtnReport = new System.Windows.Forms.Button();
            this.BtnViewTariff = new System.Windows.Forms.Button();
            this.BtnClose = new System.Windows.Forms.Button();
            this.LblStatus = new System.Windows.Forms.Label();
            this.FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.SaveReport = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // LblDataBankPath
            // 
            this.LblDataBankPath.AutoSize = true;
            this.LblDataBankPath.Location = new System.Drawing.Point(12, 15);
            this.LblDataBankPath.Name = "LblDataBankPath";
            this.LblDataBankPath.Size = new System.Drawing.Size(62, 13);
            this.LblDataBankPath.TabIndex = 0;
            this.LblDataBankPath.Text = "Data bank:";
            // 
            // TxtDataBankPath
            // 
            this.TxtDataBankPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtDataBankPath.Location = new System.Drawing.Point(90, 12);
            this.TxtDataBankPath.Name = "TxtDataBankPath";
            this.TxtDataBankPath.Size = new System.Drawing.Size(500, 20);
            this.TxtDataBankPath.TabIndex = 1;
            // 
            // BtnBrowseDataBank
            // 
            this.BtnBrowseDataBank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBrowseDataBank.Location = new System.Drawing.Point(596, 10);
            this.BtnBrowseDataBank.Name = "BtnBrowseDataBank";
            this.BtnBrowseDataBank.Size = new System.Drawing.Size(75, 23);
            this.BtnBrowseDataBank.TabIndex = 2;
            this.BtnBrowseDataBank.Text = "Browse...";
            this.BtnBrowseDataBank.UseVisualStyleBackColor = true;
            this.BtnBrowseDataBank.Click += new System.EventHandler(this.BtnBrowseDataBank_Click);
            // 
            // LblOutputPath
            // 
            this.LblOutputPath.AutoSize = true;
            this.LblOutputPath.Location = new System.Drawing.Point(12, 44);
            this.LblOutputPath.Name = "LblOutputPath";
            this.LblOutputPath.Size = new System.Drawing.Size(42, 13);
            this.LblOutputPath.TabIndex = 3;
            this.LblOutputPath.Text = "Output:";
            // 
            // TxtOutputPath
            // 
            this.TxtOutputPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtOutputPath.Location = new System.Drawing.Point(90, 41);
            this.TxtOutputPath.Name = "TxtOutputPath";
            this.TxtOutputPath.Size = new System.Drawing.Size(500, 20);
            this.TxtOutputPath.TabIndex = 4;
            // 
            // BtnBrowseOutput
            // 
            this.BtnBrowseOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBrowseOutput.Location = new System.Drawing.Point(596, 39);
            this.BtnBrowseOutput.Name = "BtnBrowseOutput";
            this.BtnBrowseOutput.Size = new System.Drawing.Size(75, 23);
            this.BtnBrowseOutput.TabIndex = 5;
            this.BtnBrowseOutput.Text = "Browse...";
            this.BtnBrowseOutput.UseVisualStyleBackColor = true;
            this.BtnBrowseOutput.Click += new System.EventHandler(this.BtnBrowseOutput_Click);
            // 
            // LvTariffs
            // 
            this.LvTariffs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LvTariffs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColTariff,
            this.ColResult});
            this.LvTariffs.FullRowSelect = true;
            this.LvTariffs.GridLines = true;
            this.LvTariffs.HideSelection = false;
            this.LvTariffs.Location = new System.Drawing.Point(12, 72);
            this.LvTariffs.MultiSelect = false;
            this.LvTariffs.Name = "LvTariffs";
            this.LvTariffs.Size = new System.Drawing.Size(659, 300);
            this.LvTariffs.TabIndex = 6;
            this.LvTariffs.UseCompatibleStateImageBehavior = false;
            this.LvTariffs.View = System.Windows.Forms.View.Details;
            // 
            // ColTariff
            // 
            this.ColTariff.Text = "Configuration";
            this.ColTariff.Width = 540;
            // 
            // ColResult
            // 
            this.ColResult.Text = "Result";
            this.ColResult.Width = 90;
            // 
            // BtnLoadDataBank
            // 
            this.BtnLoadDataBank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnLoadDataBank.Location = new System.Drawing.Point(12, 401);
            this.BtnLoadDataBank.Name = "BtnLoadDataBank";
            this.BtnLoadDataBank.Size = new System.Drawing.Size(100, 23);
            this.BtnLoadDataBank.TabIndex = 7;
            this.BtnLoadDataBank.Text = "&Load Data Bank";
            this.BtnLoadDataBank.UseVisualStyleBackColor = true;
            this.BtnLoadDataBank.Click += new System.EventHandler(this.BtnLoadDataBank_Click);
            // 
            // BtnExecute
            // 
            this.BtnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnExecute.Location = new System.Drawing.Point(118, 401);
            this.BtnExecute.Name = "BtnExecute";
            this.BtnExecute.Size = new System.Drawing.Size(100, 23);
            this.BtnExecute.TabIndex = 8;
            this.BtnExecute.Text = "&Execute";
            this.BtnExecute.UseVisualStyleBackColor = true;
            this.BtnExecute.Click += new System.EventHandler(this.BtnExecute_Click);
            // 
            // BtnReport
            // 
            this.BtnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnReport.Location = new System.Drawing.Point(224, 401);
            this.BtnReport.Name = "BtnReport";
            this.BtnReport.Size = new System.Drawing.Size(100, 23);
            this.BtnReport.TabIndex = 9;
            this.BtnReport.Text = "&Report...";
            this.BtnReport.UseVisualStyleBackColor = true;
            this.BtnReport.Click += new System.EventHandler(this.BtnReport_Click);
            // 
            // BtnViewTariff
            // 
            this.BtnViewTariff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnViewTariff.Location = new System.Drawing.Point(330, 401);
            this.BtnViewTariff.Name = "BtnViewTariff";
            this.BtnViewTariff.Size = new System.Drawing.Size(100, 23);
            this.BtnViewTariff.TabIndex = 10;
            this.BtnViewTariff.Text = "&View Tariff";
            this.BtnViewTariff.UseVisualStyleBackColor = true;
            this.BtnViewTariff.Click += new System.EventHandler(this.BtnViewTariff_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.Location = new System.Drawing.Point(596, 401);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 23);
            this.BtnClose.TabIndex = 11;
            this.BtnClose.Text = "&Close";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // LblStatus
            // 
            this.LblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LblStatus.Location = new System.Drawing.Point(12, 378);
            this.LblStatus.Name = "LblStatus";
            this.LblStatus.Size = new System.Drawing.Size(659, 18);
            this.LblStatus.TabIndex = 12;
            // 
            // FrmUnitTesting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnClose;
            this.ClientSize = new System.Drawing.Size(683, 436);
            this.Controls.Add(this.LblStatus);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnViewTariff);
            this.Controls.Add(this.BtnReport);
            this.Controls.Add(this.BtnExecute);
            this.Controls.Add(this.BtnLoadDataBank);
            this.Controls.Add(this.LvTariffs);
            this.Controls.Add(this.BtnBrowseOutput);
            this.Controls.Add(this.TxtOutputPath);
            this.Controls.Add(this.LblOutputPath);
            this.Controls.Add(this.BtnBrowseDataBank);
            this.Controls.Add(this.TxtDataBankPath);
            this.Controls.Add(this.LblDataBankPath);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "FrmUnitTesting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch Execution";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblDataBankPath;
        private System.Windows.Forms.TextBox TxtDataBankPath;
        private System.Windows.Forms.Button BtnBrowseDataBank;
        private System.Windows.Forms.Label LblOutputPath;
        private System.Windows.Forms.TextBox TxtOutputPath;
        private System.Windows.Forms.Button BtnBrowseOutput;
        private System.Windows.Forms.ListView LvTariffs;
        private System.Windows.Forms.ColumnHeader ColTariff;
        private System.Windows.Forms.ColumnHeader ColResult;
        private System.Windows.Forms.Button BtnLoadDataBank;
        private System.Windows.Forms.Button BtnExecute;
        private System.Windows.Forms.Button BtnReport;
        private System.Windows.Forms.Button BtnViewTariff;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Label LblStatus;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowser;
        private System.Windows.Forms.SaveFileDialog SaveReport;
    }
}
