namespace GBLiberty112.Forms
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpbxProductSelection = new System.Windows.Forms.GroupBox();
            this.CmbxProductList = new System.Windows.Forms.ComboBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.CmbxMeterTypeList = new System.Windows.Forms.ComboBox();
            this.CmbxClemName = new System.Windows.Forms.ComboBox();
            this.LblProductType = new System.Windows.Forms.Label();
            this.CmbxVersionInfo = new System.Windows.Forms.ComboBox();
            this.LblVersionInfo = new System.Windows.Forms.Label();
            this.LblClemName = new System.Windows.Forms.Label();
            this.grpbxSelVarFile = new System.Windows.Forms.GroupBox();
            this.txtbxClemName = new System.Windows.Forms.TextBox();
            this.btnSelectVarFile = new System.Windows.Forms.Button();
            this.lblSelectVarFile = new System.Windows.Forms.Label();
            this.txtbxSelectVarFile = new System.Windows.Forms.TextBox();
            this.grpbxbtncontrols = new System.Windows.Forms.GroupBox();
            this.ckbxSetDefaultConfig = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.cmbxcurrencycode = new System.Windows.Forms.ComboBox();
            this.lblCurrencyCode = new System.Windows.Forms.Label();
            this.grpbxCurrencyInfo = new System.Windows.Forms.GroupBox();
            this.grpbxTariffSelectionsMulti = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgTariff = new System.Windows.Forms.DataGridView();
            this.colTariffNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTariffCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTariffType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colChargingSchemeImp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colChargingSchemeExp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colismultielement = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblNote2 = new System.Windows.Forms.Label();
            this.lbl_Note = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbxDefaultConf = new System.Windows.Forms.ComboBox();
            this.lblNoOfTariff = new System.Windows.Forms.Label();
            this.cmbxNoOfTariff = new System.Windows.Forms.ComboBox();
            this.grpbxProductSelection.SuspendLayout();
            this.grpbxSelVarFile.SuspendLayout();
            this.grpbxbtncontrols.SuspendLayout();
            this.grpbxCurrencyInfo.SuspendLayout();
            this.grpbxTariffSelectionsMulti.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTariff)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpbxProductSelection
            // 
            this.grpbxProductSelection.Controls.Add(this.CmbxProductList);
            this.grpbxProductSelection.Controls.Add(this.lblProductName);
            this.grpbxProductSelection.Controls.Add(this.CmbxMeterTypeList);
            this.grpbxProductSelection.Controls.Add(this.CmbxClemName);
            this.grpbxProductSelection.Controls.Add(this.LblProductType);
            this.grpbxProductSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxProductSelection.Location = new System.Drawing.Point(0, 0);
            this.grpbxProductSelection.Name = "grpbxProductSelection";
            this.grpbxProductSelection.Size = new System.Drawing.Size(613, 92);
            this.grpbxProductSelection.TabIndex = 0;
            this.grpbxProductSelection.TabStop = false;
            this.grpbxProductSelection.Text = "Product Selection";
            // 
            // CmbxProductList
            // 
            this.CmbxProductList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxProductList.Enabled = false;
            this.CmbxProductList.FormattingEnabled = true;
            this.CmbxProductList.Location = new System.Drawing.Point(258, 55);
            this.CmbxProductList.Name = "CmbxProductList";
            this.CmbxProductList.Size = new System.Drawing.Size(164, 21);
            this.CmbxProductList.TabIndex = 1;
            this.CmbxProductList.SelectedIndexChanged += new System.EventHandler(this.CmbxProductList_SelectedIndexChanged);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(35, 58);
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
            this.CmbxMeterTypeList.Location = new System.Drawing.Point(258, 20);
            this.CmbxMeterTypeList.Name = "CmbxMeterTypeList";
            this.CmbxMeterTypeList.Size = new System.Drawing.Size(164, 21);
            this.CmbxMeterTypeList.TabIndex = 0;
            this.CmbxMeterTypeList.SelectedIndexChanged += new System.EventHandler(this.CmbxMeterTypeList_SelectedIndexChanged);
            // 
            // CmbxClemName
            // 
            this.CmbxClemName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxClemName.Enabled = false;
            this.CmbxClemName.FormattingEnabled = true;
            this.CmbxClemName.Location = new System.Drawing.Point(6, 37);
            this.CmbxClemName.Name = "CmbxClemName";
            this.CmbxClemName.Size = new System.Drawing.Size(164, 21);
            this.CmbxClemName.TabIndex = 2;
            this.CmbxClemName.Visible = false;
            this.CmbxClemName.SelectedValueChanged += new System.EventHandler(this.CmbxClemName_SelectedValueChanged);
            // 
            // LblProductType
            // 
            this.LblProductType.AutoSize = true;
            this.LblProductType.Location = new System.Drawing.Point(35, 23);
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
            this.CmbxVersionInfo.Location = new System.Drawing.Point(258, 53);
            this.CmbxVersionInfo.Name = "CmbxVersionInfo";
            this.CmbxVersionInfo.Size = new System.Drawing.Size(164, 21);
            this.CmbxVersionInfo.TabIndex = 1;
            this.CmbxVersionInfo.Visible = false;
            this.CmbxVersionInfo.SelectedIndexChanged += new System.EventHandler(this.CmbxVersionInfo_SelectedIndexChanged);
            // 
            // LblVersionInfo
            // 
            this.LblVersionInfo.AutoSize = true;
            this.LblVersionInfo.Location = new System.Drawing.Point(35, 56);
            this.LblVersionInfo.Name = "LblVersionInfo";
            this.LblVersionInfo.Size = new System.Drawing.Size(62, 13);
            this.LblVersionInfo.TabIndex = 0;
            this.LblVersionInfo.Text = "Version No.";
            this.LblVersionInfo.Visible = false;
            // 
            // LblClemName
            // 
            this.LblClemName.AutoSize = true;
            this.LblClemName.Location = new System.Drawing.Point(35, 91);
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
            this.grpbxSelVarFile.Controls.Add(this.lblSelectVarFile);
            this.grpbxSelVarFile.Controls.Add(this.txtbxSelectVarFile);
            this.grpbxSelVarFile.Controls.Add(this.LblClemName);
            this.grpbxSelVarFile.Controls.Add(this.LblVersionInfo);
            this.grpbxSelVarFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxSelVarFile.Location = new System.Drawing.Point(0, 92);
            this.grpbxSelVarFile.Name = "grpbxSelVarFile";
            this.grpbxSelVarFile.Size = new System.Drawing.Size(613, 120);
            this.grpbxSelVarFile.TabIndex = 1;
            this.grpbxSelVarFile.TabStop = false;
            // 
            // txtbxClemName
            // 
            this.txtbxClemName.Location = new System.Drawing.Point(258, 88);
            this.txtbxClemName.Name = "txtbxClemName";
            this.txtbxClemName.ReadOnly = true;
            this.txtbxClemName.Size = new System.Drawing.Size(164, 20);
            this.txtbxClemName.TabIndex = 4;
            this.txtbxClemName.Visible = false;
            // 
            // btnSelectVarFile
            // 
            this.btnSelectVarFile.Location = new System.Drawing.Point(395, 17);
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
            this.lblSelectVarFile.Location = new System.Drawing.Point(35, 21);
            this.lblSelectVarFile.Name = "lblSelectVarFile";
            this.lblSelectVarFile.Size = new System.Drawing.Size(75, 13);
            this.lblSelectVarFile.TabIndex = 2;
            this.lblSelectVarFile.Text = "Select Var File";
            // 
            // txtbxSelectVarFile
            // 
            this.txtbxSelectVarFile.Enabled = false;
            this.txtbxSelectVarFile.Location = new System.Drawing.Point(258, 18);
            this.txtbxSelectVarFile.Name = "txtbxSelectVarFile";
            this.txtbxSelectVarFile.Size = new System.Drawing.Size(137, 20);
            this.txtbxSelectVarFile.TabIndex = 3;
            this.txtbxSelectVarFile.TabStop = false;
            // 
            // grpbxbtncontrols
            // 
            this.grpbxbtncontrols.Controls.Add(this.ckbxSetDefaultConfig);
            this.grpbxbtncontrols.Controls.Add(this.btnCancel);
            this.grpbxbtncontrols.Controls.Add(this.btnOk);
            this.grpbxbtncontrols.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxbtncontrols.Location = new System.Drawing.Point(0, 559);
            this.grpbxbtncontrols.Name = "grpbxbtncontrols";
            this.grpbxbtncontrols.Size = new System.Drawing.Size(613, 50);
            this.grpbxbtncontrols.TabIndex = 5;
            this.grpbxbtncontrols.TabStop = false;
            // 
            // ckbxSetDefaultConfig
            // 
            this.ckbxSetDefaultConfig.AutoSize = true;
            this.ckbxSetDefaultConfig.Location = new System.Drawing.Point(26, 15);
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
            this.btnCancel.Location = new System.Drawing.Point(343, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(257, 15);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cmbxcurrencycode
            // 
            this.cmbxcurrencycode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxcurrencycode.FormattingEnabled = true;
            this.cmbxcurrencycode.Location = new System.Drawing.Point(258, 20);
            this.cmbxcurrencycode.Name = "cmbxcurrencycode";
            this.cmbxcurrencycode.Size = new System.Drawing.Size(164, 21);
            this.cmbxcurrencycode.TabIndex = 0;
            this.cmbxcurrencycode.SelectedIndexChanged += new System.EventHandler(this.cmbxcurrencycode_SelectedIndexChanged);
            // 
            // lblCurrencyCode
            // 
            this.lblCurrencyCode.AutoSize = true;
            this.lblCurrencyCode.Location = new System.Drawing.Point(35, 23);
            this.lblCurrencyCode.Name = "lblCurrencyCode";
            this.lblCurrencyCode.Size = new System.Drawing.Size(77, 13);
            this.lblCurrencyCode.TabIndex = 0;
            this.lblCurrencyCode.Text = "Currency Code";
            // 
            // grpbxCurrencyInfo
            // 
            this.grpbxCurrencyInfo.Controls.Add(this.cmbxcurrencycode);
            this.grpbxCurrencyInfo.Controls.Add(this.lblCurrencyCode);
            this.grpbxCurrencyInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxCurrencyInfo.Location = new System.Drawing.Point(0, 499);
            this.grpbxCurrencyInfo.Name = "grpbxCurrencyInfo";
            this.grpbxCurrencyInfo.Size = new System.Drawing.Size(613, 60);
            this.grpbxCurrencyInfo.TabIndex = 6;
            this.grpbxCurrencyInfo.TabStop = false;
            this.grpbxCurrencyInfo.Text = "Currency Information";
            // 
            // grpbxTariffSelectionsMulti
            // 
            this.grpbxTariffSelectionsMulti.Controls.Add(this.panel2);
            this.grpbxTariffSelectionsMulti.Controls.Add(this.panel3);
            this.grpbxTariffSelectionsMulti.Controls.Add(this.panel1);
            this.grpbxTariffSelectionsMulti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpbxTariffSelectionsMulti.Location = new System.Drawing.Point(0, 212);
            this.grpbxTariffSelectionsMulti.Name = "grpbxTariffSelectionsMulti";
            this.grpbxTariffSelectionsMulti.Size = new System.Drawing.Size(613, 287);
            this.grpbxTariffSelectionsMulti.TabIndex = 7;
            this.grpbxTariffSelectionsMulti.TabStop = false;
            this.grpbxTariffSelectionsMulti.Text = "Tariff Options";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgTariff);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 92);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(607, 154);
            this.panel2.TabIndex = 13;
            // 
            // dgTariff
            // 
            this.dgTariff.AllowUserToAddRows = false;
            this.dgTariff.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgTariff.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgTariff.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgTariff.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgTariff.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTariff.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTariffNo,
            this.colTariffCode,
            this.colTariffType,
            this.colChargingSchemeImp,
            this.colChargingSchemeExp,
            this.colismultielement});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgTariff.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgTariff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgTariff.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgTariff.Location = new System.Drawing.Point(0, 0);
            this.dgTariff.Name = "dgTariff";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgTariff.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgTariff.Size = new System.Drawing.Size(607, 154);
            this.dgTariff.TabIndex = 8;
            // 
            // colTariffNo
            // 
            this.colTariffNo.HeaderText = "Tariff No";
            this.colTariffNo.Name = "colTariffNo";
            this.colTariffNo.ReadOnly = true;
            // 
            // colTariffCode
            // 
            this.colTariffCode.HeaderText = "Tariff ID";
            this.colTariffCode.MaxInputLength = 3;
            this.colTariffCode.Name = "colTariffCode";
            // 
            // colTariffType
            // 
            this.colTariffType.HeaderText = "Tariff Type";
            this.colTariffType.Name = "colTariffType";
            // 
            // colChargingSchemeImp
            // 
            this.colChargingSchemeImp.HeaderText = "Charging Scheme (Import)";
            this.colChargingSchemeImp.Name = "colChargingSchemeImp";
            // 
            // colChargingSchemeExp
            // 
            this.colChargingSchemeExp.HeaderText = "Charging Scheme E1 (Export)";
            this.colChargingSchemeExp.Name = "colChargingSchemeExp";
            // 
            // colismultielement
            // 
            this.colismultielement.HeaderText = "Multi-Element";
            this.colismultielement.Name = "colismultielement";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblNote2);
            this.panel3.Controls.Add(this.lbl_Note);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 246);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(607, 38);
            this.panel3.TabIndex = 12;
            // 
            // lblNote2
            // 
            this.lblNote2.AutoSize = true;
            this.lblNote2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblNote2.ForeColor = System.Drawing.Color.Blue;
            this.lblNote2.Location = new System.Drawing.Point(3, 19);
            this.lblNote2.Name = "lblNote2";
            this.lblNote2.Size = new System.Drawing.Size(236, 13);
            this.lblNote2.TabIndex = 1;
            this.lblNote2.Text = "            2- Charging Scheme for Eelment2 is TOU.";
            // 
            // lbl_Note
            // 
            this.lbl_Note.AutoSize = true;
            this.lbl_Note.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lbl_Note.ForeColor = System.Drawing.Color.Blue;
            this.lbl_Note.Location = new System.Drawing.Point(3, 3);
            this.lbl_Note.Name = "lbl_Note";
            this.lbl_Note.Size = new System.Drawing.Size(435, 13);
            this.lbl_Note.TabIndex = 0;
            this.lbl_Note.Text = "*Note : 1- Tariff ID will be used as input for tariff selection during installation at NO WAN site. ";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbxDefaultConf);
            this.panel1.Controls.Add(this.lblNoOfTariff);
            this.panel1.Controls.Add(this.cmbxNoOfTariff);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(607, 76);
            this.panel1.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Factory Active Configuration No";
            // 
            // cmbxDefaultConf
            // 
            this.cmbxDefaultConf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxDefaultConf.FormattingEnabled = true;
            this.cmbxDefaultConf.Location = new System.Drawing.Point(255, 44);
            this.cmbxDefaultConf.Name = "cmbxDefaultConf";
            this.cmbxDefaultConf.Size = new System.Drawing.Size(164, 21);
            this.cmbxDefaultConf.TabIndex = 12;
            // 
            // lblNoOfTariff
            // 
            this.lblNoOfTariff.AutoSize = true;
            this.lblNoOfTariff.Location = new System.Drawing.Point(32, 15);
            this.lblNoOfTariff.Name = "lblNoOfTariff";
            this.lblNoOfTariff.Size = new System.Drawing.Size(148, 13);
            this.lblNoOfTariff.TabIndex = 11;
            this.lblNoOfTariff.Text = "Number of Tariff Configuration";
            // 
            // cmbxNoOfTariff
            // 
            this.cmbxNoOfTariff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxNoOfTariff.FormattingEnabled = true;
            this.cmbxNoOfTariff.Location = new System.Drawing.Point(255, 12);
            this.cmbxNoOfTariff.Name = "cmbxNoOfTariff";
            this.cmbxNoOfTariff.Size = new System.Drawing.Size(164, 21);
            this.cmbxNoOfTariff.TabIndex = 10;
            this.cmbxNoOfTariff.SelectedIndexChanged += new System.EventHandler(this.cmbxNoOfTariff_SelectedIndexChanged);
            // 
            // AddMeterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(613, 609);
            this.Controls.Add(this.grpbxTariffSelectionsMulti);
            this.Controls.Add(this.grpbxCurrencyInfo);
            this.Controls.Add(this.grpbxbtncontrols);
            this.Controls.Add(this.grpbxSelVarFile);
            this.Controls.Add(this.grpbxProductSelection);
            this.MinimumSize = new System.Drawing.Size(482, 50);
            this.Name = "AddMeterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Meter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddMeterForm_FormClosing);
            this.Load += new System.EventHandler(this.AddMeterForm_Load);
            this.grpbxProductSelection.ResumeLayout(false);
            this.grpbxProductSelection.PerformLayout();
            this.grpbxSelVarFile.ResumeLayout(false);
            this.grpbxSelVarFile.PerformLayout();
            this.grpbxbtncontrols.ResumeLayout(false);
            this.grpbxbtncontrols.PerformLayout();
            this.grpbxCurrencyInfo.ResumeLayout(false);
            this.grpbxCurrencyInfo.PerformLayout();
            this.grpbxTariffSelectionsMulti.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgTariff)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpbxProductSelection;
        private System.Windows.Forms.ComboBox CmbxMeterTypeList;
        private System.Windows.Forms.Label LblProductType;
        private System.Windows.Forms.ComboBox CmbxProductList;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.ComboBox CmbxVersionInfo;
        private System.Windows.Forms.Label LblVersionInfo;
        private System.Windows.Forms.ComboBox CmbxClemName;
        private System.Windows.Forms.Label LblClemName;
        private System.Windows.Forms.GroupBox grpbxSelVarFile;
        private System.Windows.Forms.Button btnSelectVarFile;
        private System.Windows.Forms.TextBox txtbxSelectVarFile;
        private System.Windows.Forms.Label lblSelectVarFile;
        private System.Windows.Forms.GroupBox grpbxbtncontrols;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cmbxcurrencycode;
        private System.Windows.Forms.Label lblCurrencyCode;
        private System.Windows.Forms.CheckBox ckbxSetDefaultConfig;
        private System.Windows.Forms.TextBox txtbxClemName;
        private System.Windows.Forms.GroupBox grpbxCurrencyInfo;
        private System.Windows.Forms.GroupBox grpbxTariffSelectionsMulti;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbxDefaultConf;
        private System.Windows.Forms.Label lblNoOfTariff;
        private System.Windows.Forms.ComboBox cmbxNoOfTariff;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgTariff;
        private System.Windows.Forms.Label lbl_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTariffNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTariffCode;
        private System.Windows.Forms.DataGridViewComboBoxColumn colTariffType;
        private System.Windows.Forms.DataGridViewComboBoxColumn colChargingSchemeImp;
        private System.Windows.Forms.DataGridViewComboBoxColumn colChargingSchemeExp;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colismultielement;
        private System.Windows.Forms.Label lblNote2;
    }
}
