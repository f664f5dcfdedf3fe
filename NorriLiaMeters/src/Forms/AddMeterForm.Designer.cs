using System.Drawing;
using System.Windows.Forms;

namespace NorriLiaMeters.Forms
{
    partial class AddMeterForm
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
            this.grpbxProductSelection = new System.Windows.Forms.GroupBox();
            this.CmbxProductList = new System.Windows.Forms.ComboBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.CmbxMeterTypeList = new System.Windows.Forms.ComboBox();
            this.LblProductType = new System.Windows.Forms.Label();
            this.CmbxVersionInfo = new System.Windows.Forms.ComboBox();
            this.CmbxClemName = new System.Windows.Forms.ComboBox();
            this.LblVersionInfo = new System.Windows.Forms.Label();
            this.LblClemName = new System.Windows.Forms.Label();
            this.grpbxSelVarFile = new System.Windows.Forms.GroupBox();
            this.txtbxClemName = new System.Windows.Forms.TextBox();
            this.btnSelectVarFile = new System.Windows.Forms.Button();
            this.lblSelectVarFile = new System.Windows.Forms.Label();
            this.txtbxSelectVarFile = new System.Windows.Forms.TextBox();
            this.grpbxTariffSelections = new System.Windows.Forms.GroupBox();
            this.cmbxChargingSchemeExport = new System.Windows.Forms.ComboBox();
            this.cmbxChargingSchemeImport = new System.Windows.Forms.ComboBox();
            this.lblChargingSchexp = new System.Windows.Forms.Label();
            this.cmbxTariffType = new System.Windows.Forms.ComboBox();
            this.lblChargingSchimp = new System.Windows.Forms.Label();
            this.lblTariffType = new System.Windows.Forms.Label();
            this.grpbxbtncontrols = new System.Windows.Forms.GroupBox();
            this.ckbxSetDefaultConfig = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpbxCurrencyInfo = new System.Windows.Forms.GroupBox();
            this.cmbxcurrencycode = new System.Windows.Forms.ComboBox();
            this.lblCurrencyCode = new System.Windows.Forms.Label();
            this.grpbxProductSelection.SuspendLayout();
            this.grpbxSelVarFile.SuspendLayout();
            this.grpbxTariffSelections.SuspendLayout();
            this.grpbxbtncontrols.SuspendLayout();
            this.grpbxCurrencyInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpbxProductSelection
            // 
            this.grpbxProductSelection.Controls.Add(this.CmbxProductList);
            this.grpbxProductSelection.Controls.Add(this.lblProductName);
            this.grpbxProductSelection.Controls.Add(this.CmbxMeterTypeList);
            this.grpbxProductSelection.Controls.Add(this.LblProductType);
            this.grpbxProductSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxProductSelection.Location = new System.Drawing.Point(0, 0);
            this.grpbxProductSelection.Name = "grpbxProductSelection";
            this.grpbxProductSelection.Size = new System.Drawing.Size(350, 92);
            this.grpbxProductSelection.TabIndex = 0;
            this.grpbxProductSelection.TabStop = false;
            this.grpbxProductSelection.Text = "Product Selection";
            // 
            // CmbxProductList
            // 
            this.CmbxProductList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxProductList.Enabled = false;
            this.CmbxProductList.FormattingEnabled = true;
            this.CmbxProductList.Location = new System.Drawing.Point(175, 55);
            this.CmbxProductList.Name = "CmbxProductList";
            this.CmbxProductList.Size = new System.Drawing.Size(164, 21);
            this.CmbxProductList.TabIndex = 1;
            this.CmbxProductList.SelectedIndexChanged += new System.EventHandler(this.CmbxProductList_SelectedIndexChanged);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(20, 58);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(75, 13);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = "Product Name";
            // 
            // CmbxMeterTypeList
            // 
            this.CmbxMeterTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxMeterTypeList.Enabled = false;
            this.CmbxMeterTypeList.FormattingEnabled = true;
            this.CmbxMeterTypeList.Location = new System.Drawing.Point(175, 20);
            this.CmbxMeterTypeList.Name = "CmbxMeterTypeList";
            this.CmbxMeterTypeList.Size = new System.Drawing.Size(164, 21);
            this.CmbxMeterTypeList.TabIndex = 0;
            this.CmbxMeterTypeList.SelectedIndexChanged += new System.EventHandler(this.CmbxMeterTypeList_SelectedIndexChanged);
            // 
            // LblProductType
            // 
            this.LblProductType.AutoSize = true;
            this.LblProductType.Location = new System.Drawing.Point(20, 23);
            this.LblProductType.Name = "LblProductType";
            this.LblProductType.Size = new System.Drawing.Size(71, 13);
            this.LblProductType.TabIndex = 0;
            this.LblProductType.Text = "Product Type";
            // 
            // CmbxVersionInfo
            // 
            this.CmbxVersionInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxVersionInfo.Enabled = false;
            this.CmbxVersionInfo.FormattingEnabled = true;
            this.CmbxVersionInfo.Location = new System.Drawing.Point(175, 53);
            this.CmbxVersionInfo.Name = "CmbxVersionInfo";
            this.CmbxVersionInfo.Size = new System.Drawing.Size(164, 21);
            this.CmbxVersionInfo.TabIndex = 1;
            this.CmbxVersionInfo.Visible = false;
            this.CmbxVersionInfo.SelectedIndexChanged += new System.EventHandler(this.CmbxVersionInfo_SelectedIndexChanged);
            // 
            // CmbxClemName
            // 
            this.CmbxClemName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxClemName.Enabled = false;
            this.CmbxClemName.FormattingEnabled = true;
            this.CmbxClemName.Location = new System.Drawing.Point(102, 13);
            this.CmbxClemName.Name = "CmbxClemName";
            this.CmbxClemName.Size = new System.Drawing.Size(164, 21);
            this.CmbxClemName.TabIndex = 2;
            this.CmbxClemName.Visible = false;
            this.CmbxClemName.SelectedValueChanged += new System.EventHandler(this.CmbxClemName_SelectedValueChanged);
            // 
            // LblVersionInfo
            // 
            this.LblVersionInfo.AutoSize = true;
            this.LblVersionInfo.Location = new System.Drawing.Point(20, 56);
            this.LblVersionInfo.Name = "LblVersionInfo";
            this.LblVersionInfo.Size = new System.Drawing.Size(62, 13);
            this.LblVersionInfo.TabIndex = 0;
            this.LblVersionInfo.Text = "Version No.";
            this.LblVersionInfo.Visible = false;
            // 
            // LblClemName
            // 
            this.LblClemName.AutoSize = true;
            this.LblClemName.Location = new System.Drawing.Point(20, 91);
            this.LblClemName.Name = "LblClemName";
            this.LblClemName.Size = new System.Drawing.Size(77, 13);
            this.LblClemName.TabIndex = 0;
            this.LblClemName.Text = "Program Name";
            this.LblClemName.Visible = false;
            // 
            // grpbxSelVarFile
            // 
            this.grpbxSelVarFile.Controls.Add(this.txtbxClemName);
            this.grpbxSelVarFile.Controls.Add(this.btnSelectVarFile);
            this.grpbxSelVarFile.Controls.Add(this.CmbxVersionInfo);
            this.grpbxSelVarFile.Controls.Add(this.CmbxClemName);
            this.grpbxSelVarFile.Controls.Add(this.lblSelectVarFile);
            this.grpbxSelVarFile.Controls.Add(this.txtbxSelectVarFile);
            this.grpbxSelVarFile.Controls.Add(this.LblClemName);
            this.grpbxSelVarFile.Controls.Add(this.LblVersionInfo);
            this.grpbxSelVarFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSelVarFile.Location = new System.Drawing.Point(0, 92);
            this.grpbxSelVarFile.Name = "grpbxSelVarFile";
            this.grpbxSelVarFile.Size = new System.Drawing.Size(350, 120);
            this.grpbxSelVarFile.TabIndex = 1;
            this.grpbxSelVarFile.TabStop = false;
            // 
            // txtbxClemName
            // 
            this.txtbxClemName.Location = new System.Drawing.Point(175, 88);
            this.txtbxClemName.Name = "txtbxClemName";
            this.txtbxClemName.ReadOnly = true;
            this.txtbxClemName.Size = new System.Drawing.Size(164, 20);
            this.txtbxClemName.TabIndex = 4;
            this.txtbxClemName.Visible = false;
            // 
            // btnSelectVarFile
            // 
            this.btnSelectVarFile.Location = new System.Drawing.Point(312, 17);
            this.btnSelectVarFile.Name = "btnSelectVarFile";
            this.btnSelectVarFile.Size = new System.Drawing.Size(27, 23);
            this.btnSelectVarFile.TabIndex = 0;
            this.btnSelectVarFile.Text = "...";
            this.btnSelectVarFile.UseVisualStyleBackColor = true;
            this.btnSelectVarFile.Click += new System.EventHandler(this.btnSelectVarFile_Click);
            // 
            // lblSelectVarFile
            // 
            this.lblSelectVarFile.AutoSize = true;
            this.lblSelectVarFile.Location = new System.Drawing.Point(20, 21);
            this.lblSelectVarFile.Name = "lblSelectVarFile";
            this.lblSelectVarFile.Size = new System.Drawing.Size(75, 13);
            this.lblSelectVarFile.TabIndex = 2;
            this.lblSelectVarFile.Text = "Select Var File";
            // 
            // txtbxSelectVarFile
            // 
            this.txtbxSelectVarFile.Enabled = false;
            this.txtbxSelectVarFile.Location = new System.Drawing.Point(175, 18);
            this.txtbxSelectVarFile.Name = "txtbxSelectVarFile";
            this.txtbxSelectVarFile.Size = new System.Drawing.Size(137, 20);
            this.txtbxSelectVarFile.TabIndex = 3;
            this.txtbxSelectVarFile.TabStop = false;
            // 
            // grpbxTariffSelections
            // 
            this.grpbxTariffSelections.Controls.Add(this.cmbxChargingSchemeExport);
            this.grpbxTariffSelections.Controls.Add(this.cmbxChargingSchemeImport);
            this.grpbxTariffSelections.Controls.Add(this.lblChargingSchexp);
            this.grpbxTariffSelections.Controls.Add(this.cmbxTariffType);
            this.grpbxTariffSelections.Controls.Add(this.lblChargingSchimp);
            this.grpbxTariffSelections.Controls.Add(this.lblTariffType);
            this.grpbxTariffSelections.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxTariffSelections.Location = new System.Drawing.Point(0, 212);
            this.grpbxTariffSelections.Name = "grpbxTariffSelections";
            this.grpbxTariffSelections.Size = new System.Drawing.Size(350, 125);
            this.grpbxTariffSelections.TabIndex = 2;
            this.grpbxTariffSelections.TabStop = false;
            this.grpbxTariffSelections.Text = "Tariff Options";
            // 
            // cmbxChargingSchemeExport
            // 
            this.cmbxChargingSchemeExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxChargingSchemeExport.FormattingEnabled = true;
            this.cmbxChargingSchemeExport.Location = new System.Drawing.Point(175, 92);
            this.cmbxChargingSchemeExport.Name = "cmbxChargingSchemeExport";
            this.cmbxChargingSchemeExport.Size = new System.Drawing.Size(164, 21);
            this.cmbxChargingSchemeExport.TabIndex = 2;
            this.cmbxChargingSchemeExport.SelectedIndexChanged += new System.EventHandler(this.cmbxChargingSchemeExport_SelectedIndexChanged);
            // 
            // cmbxChargingSchemeImport
            // 
            this.cmbxChargingSchemeImport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxChargingSchemeImport.FormattingEnabled = true;
            this.cmbxChargingSchemeImport.Location = new System.Drawing.Point(175, 56);
            this.cmbxChargingSchemeImport.Name = "cmbxChargingSchemeImport";
            this.cmbxChargingSchemeImport.Size = new System.Drawing.Size(164, 21);
            this.cmbxChargingSchemeImport.TabIndex = 1;
            this.cmbxChargingSchemeImport.SelectedIndexChanged += new System.EventHandler(this.cmbxChargingSchemeImport_SelectedIndexChanged);
            // 
            // lblChargingSchexp
            // 
            this.lblChargingSchexp.AutoSize = true;
            this.lblChargingSchexp.Location = new System.Drawing.Point(20, 95);
            this.lblChargingSchexp.Name = "lblChargingSchexp";
            this.lblChargingSchexp.Size = new System.Drawing.Size(130, 13);
            this.lblChargingSchexp.TabIndex = 0;
            this.lblChargingSchexp.Text = "Charging Scheme (Export)";
            // 
            // cmbxTariffType
            // 
            this.cmbxTariffType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxTariffType.FormattingEnabled = true;
            this.cmbxTariffType.Location = new System.Drawing.Point(175, 20);
            this.cmbxTariffType.Name = "cmbxTariffType";
            this.cmbxTariffType.Size = new System.Drawing.Size(164, 21);
            this.cmbxTariffType.TabIndex = 0;
            this.cmbxTariffType.SelectedIndexChanged += new System.EventHandler(this.cmbxTariffType_SelectedIndexChanged);
            // 
            // lblChargingSchimp
            // 
            this.lblChargingSchimp.AutoSize = true;
            this.lblChargingSchimp.Location = new System.Drawing.Point(20, 59);
            this.lblChargingSchimp.Name = "lblChargingSchimp";
            this.lblChargingSchimp.Size = new System.Drawing.Size(129, 13);
            this.lblChargingSchimp.TabIndex = 0;
            this.lblChargingSchimp.Text = "Charging Scheme (Import)";
            // 
            // lblTariffType
            // 
            this.lblTariffType.AutoSize = true;
            this.lblTariffType.Location = new System.Drawing.Point(20, 23);
            this.lblTariffType.Name = "lblTariffType";
            this.lblTariffType.Size = new System.Drawing.Size(58, 13);
            this.lblTariffType.TabIndex = 0;
            this.lblTariffType.Text = "Tariff Type";
            // 
            // grpbxbtncontrols
            // 
            this.grpbxbtncontrols.Controls.Add(this.ckbxSetDefaultConfig);
            this.grpbxbtncontrols.Controls.Add(this.btnCancel);
            this.grpbxbtncontrols.Controls.Add(this.btnOk);
            this.grpbxbtncontrols.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxbtncontrols.Location = new System.Drawing.Point(0, 389);
            this.grpbxbtncontrols.Name = "grpbxbtncontrols";
            this.grpbxbtncontrols.Size = new System.Drawing.Size(350, 50);
            this.grpbxbtncontrols.TabIndex = 4;
            this.grpbxbtncontrols.TabStop = false;
            // 
            // ckbxSetDefaultConfig
            // 
            this.ckbxSetDefaultConfig.AutoSize = true;
            this.ckbxSetDefaultConfig.Location = new System.Drawing.Point(11, 19);
            this.ckbxSetDefaultConfig.Name = "ckbxSetDefaultConfig";
            this.ckbxSetDefaultConfig.Size = new System.Drawing.Size(144, 17);
            this.ckbxSetDefaultConfig.TabIndex = 0;
            this.ckbxSetDefaultConfig.Text = "Set Default Configuration";
            this.ckbxSetDefaultConfig.UseVisualStyleBackColor = true;
            this.ckbxSetDefaultConfig.Visible = false;
            this.ckbxSetDefaultConfig.CheckedChanged += new System.EventHandler(this.ckbxSetDefaultConfig_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(260, 19);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(179, 19);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpbxCurrencyInfo
            // 
            this.grpbxCurrencyInfo.Controls.Add(this.cmbxcurrencycode);
            this.grpbxCurrencyInfo.Controls.Add(this.lblCurrencyCode);
            this.grpbxCurrencyInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxCurrencyInfo.Location = new System.Drawing.Point(0, 337);
            this.grpbxCurrencyInfo.Name = "grpbxCurrencyInfo";
            this.grpbxCurrencyInfo.Size = new System.Drawing.Size(350, 49);
            this.grpbxCurrencyInfo.TabIndex = 3;
            this.grpbxCurrencyInfo.TabStop = false;
            this.grpbxCurrencyInfo.Text = "Currency Information";
            // 
            // cmbxcurrencycode
            // 
            this.cmbxcurrencycode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxcurrencycode.FormattingEnabled = true;
            this.cmbxcurrencycode.Location = new System.Drawing.Point(175, 19);
            this.cmbxcurrencycode.Name = "cmbxcurrencycode";
            this.cmbxcurrencycode.Size = new System.Drawing.Size(164, 21);
            this.cmbxcurrencycode.TabIndex = 0;
            this.cmbxcurrencycode.SelectedIndexChanged += new System.EventHandler(this.cmbxcurrencycode_SelectedIndexChanged);
            // 
            // lblCurrencyCode
            // 
            this.lblCurrencyCode.AutoSize = true;
            this.lblCurrencyCode.Location = new System.Drawing.Point(20, 22);
            this.lblCurrencyCode.Name = "lblCurrencyCode";
            this.lblCurrencyCode.Size = new System.Drawing.Size(77, 13);
            this.lblCurrencyCode.TabIndex = 0;
            this.lblCurrencyCode.Text = "Currency Code";
            // 
            // AddMeterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 439);
            this.Controls.Add(this.grpbxCurrencyInfo);
            this.Controls.Add(this.grpbxbtncontrols);
            this.Controls.Add(this.grpbxTariffSelections);
            this.Controls.Add(this.grpbxSelVarFile);
            this.Controls.Add(this.grpbxProductSelection);
            this.Name = "AddMeterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Meter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddMeterForm_FormClosing);
            this.Load += new System.EventHandler(this.AddMeterForm_Load);
            this.grpbxProductSelection.ResumeLayout(false);
            this.grpbxProductSelection.PerformLayout();
            this.grpbxSelVarFile.ResumeLayout(false);
            this.grpbxSelVarFile.PerformLayout();
            this.grpbxTariffSelections.ResumeLayout(false);
            this.grpbxTariffSelections.PerformLayout();
            this.grpbxbtncontrols.ResumeLayout(false);
            this.grpbxbtncontrols.PerformLayout();
            this.grpbxCurrencyInfo.ResumeLayout(false);
            this.grpbxCurrencyInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox grpbxProductSelection;
        private ComboBox CmbxMeterTypeList;
        private Label LblProductType;
        private ComboBox CmbxProductList;
        private Label lblProductName;
        private ComboBox CmbxVersionInfo;
        private Label LblVersionInfo;
        private ComboBox CmbxClemName;
        private Label LblClemName;
        private GroupBox grpbxSelVarFile;
        private Button btnSelectVarFile;
        private TextBox txtbxSelectVarFile;
        private Label lblSelectVarFile;
        private GroupBox grpbxTariffSelections;
        private ComboBox cmbxTariffType;
        private Label lblTariffType;
        private ComboBox cmbxChargingSchemeImport;
        private Label lblChargingSchimp;
        private ComboBox cmbxChargingSchemeExport;
        private Label lblChargingSchexp;
        
        private GroupBox grpbxbtncontrols;
        private Button btnCancel;
        private Button btnOk;

        private GroupBox grpbxCurrencyInfo;
        private ComboBox cmbxcurrencycode;
        private Label lblCurrencyCode;
        private CheckBox ckbxSetDefaultConfig;
        private TextBox txtbxClemName;
        
    }
}
