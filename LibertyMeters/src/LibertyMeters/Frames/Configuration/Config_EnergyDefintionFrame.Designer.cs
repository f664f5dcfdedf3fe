namespace LibertyMeters.Frames.Configuration
{
    partial class Config_EnergyDefintionFrame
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_EnergyDefintionFrame));
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.grpbxNote = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.grpxSuppAccEngy = new System.Windows.Forms.GroupBox();
            this.rdoAcc3 = new System.Windows.Forms.RadioButton();
            this.rdoAcc2 = new System.Windows.Forms.RadioButton();
            this.rdoAcc1 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbFirstAccAppEngy = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbSecAccActiveEngy = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFirstAccActiveEngy = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.grpbxVoltageRange = new System.Windows.Forms.GroupBox();
            this.rdo240 = new System.Windows.Forms.RadioButton();
            this.rdo230 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.grpbxDIP = new System.Windows.Forms.GroupBox();
            this.rdo60 = new System.Windows.Forms.RadioButton();
            this.rdo30 = new System.Windows.Forms.RadioButton();
            this.rdo15 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.grpBxEnergyChn = new System.Windows.Forms.GroupBox();
            this.dgEnergyChannels = new System.Windows.Forms.DataGridView();
            this.colStartTime = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColFCEnable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EngyCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Annun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClassType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblEngy1 = new System.Windows.Forms.Label();
            this.lblEngy2 = new System.Windows.Forms.Label();
            this.lblEngy3 = new System.Windows.Forms.Label();
            this.lblEngy5 = new System.Windows.Forms.Label();
            this.lblEngy4 = new System.Windows.Forms.Label();
            this.lblEngy6 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxNote.SuspendLayout();
            this.grpxSuppAccEngy.SuspendLayout();
            this.grpbxVoltageRange.SuspendLayout();
            this.grpbxDIP.SuspendLayout();
            this.grpBxEnergyChn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEnergyChannels)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Enabled = true;
            this.applyBtn.Location = new System.Drawing.Point(-14180, 6);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 503);
            this.bottomPanel.Size = new System.Drawing.Size(892, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(-14296, 6);
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.grpbxNote);
            this.contentPanel.Controls.Add(this.grpxSuppAccEngy);
            this.contentPanel.Controls.Add(this.grpbxVoltageRange);
            this.contentPanel.Controls.Add(this.grpbxDIP);
            this.contentPanel.Controls.Add(this.grpBxEnergyChn);
            this.contentPanel.Size = new System.Drawing.Size(892, 520);
            this.contentPanel.TabIndex = 0;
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
            // grpbxNote
            // 
            this.grpbxNote.Controls.Add(this.label11);
            this.grpbxNote.Controls.Add(this.label5);
            this.grpbxNote.Controls.Add(this.label8);
            this.grpbxNote.Controls.Add(this.label10);
            this.grpbxNote.Controls.Add(this.label7);
            this.grpbxNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpbxNote.ForeColor = System.Drawing.Color.Black;
            this.grpbxNote.Location = new System.Drawing.Point(0, 414);
            this.grpbxNote.Margin = new System.Windows.Forms.Padding(0);
            this.grpbxNote.Name = "grpbxNote";
            this.grpbxNote.Size = new System.Drawing.Size(875, 145);
            this.grpbxNote.TabIndex = 30;
            this.grpbxNote.TabStop = false;
            this.grpbxNote.Text = "NOTE";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(4, 51);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(461, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "3 .Active Energy 1 is Main Accounting Energy, Active Energy 2 is Secondary Accou" +
                "nting Energy";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(4, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(226, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "1. Mandatory Energies cannot be Unchecked.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(4, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(601, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "5. To Check Metro LED blinking on reactive energy,At least one reactive Energy  " +
                "should be selected in Main Energy Channels";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(4, 68);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(733, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "4. Configured Accounting Energy is the one on which all accounting calculation is" +
                " based and It will be governed by the Currently Active Tariff Set In Meter.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(4, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(595, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "2. Supported Accounting Energies  are those which are supported by meter to chang" +
                "e in accounting energy definition in field.";
            // 
            // grpxSuppAccEngy
            // 
            this.grpxSuppAccEngy.Controls.Add(this.rdoAcc3);
            this.grpxSuppAccEngy.Controls.Add(this.rdoAcc2);
            this.grpxSuppAccEngy.Controls.Add(this.rdoAcc1);
            this.grpxSuppAccEngy.Controls.Add(this.label9);
            this.grpxSuppAccEngy.Controls.Add(this.cmbFirstAccAppEngy);
            this.grpxSuppAccEngy.Controls.Add(this.label6);
            this.grpxSuppAccEngy.Controls.Add(this.cmbSecAccActiveEngy);
            this.grpxSuppAccEngy.Controls.Add(this.label2);
            this.grpxSuppAccEngy.Controls.Add(this.cmbFirstAccActiveEngy);
            this.grpxSuppAccEngy.Controls.Add(this.label4);
            this.grpxSuppAccEngy.Location = new System.Drawing.Point(315, 7);
            this.grpxSuppAccEngy.Name = "grpxSuppAccEngy";
            this.grpxSuppAccEngy.Size = new System.Drawing.Size(474, 157);
            this.grpxSuppAccEngy.TabIndex = 1;
            this.grpxSuppAccEngy.TabStop = false;
            this.grpxSuppAccEngy.Text = "Supported Accounting Energy";
            // 
            // rdoAcc3
            // 
            this.rdoAcc3.AutoSize = true;
            this.rdoAcc3.Enabled = false;
            this.rdoAcc3.Location = new System.Drawing.Point(392, 112);
            this.rdoAcc3.Name = "rdoAcc3";
            this.rdoAcc3.Size = new System.Drawing.Size(14, 13);
            this.rdoAcc3.TabIndex = 5;
            this.rdoAcc3.TabStop = true;
            this.rdoAcc3.UseVisualStyleBackColor = true;
            // 
            // rdoAcc2
            // 
            this.rdoAcc2.AutoSize = true;
            this.rdoAcc2.Enabled = false;
            this.rdoAcc2.Location = new System.Drawing.Point(392, 76);
            this.rdoAcc2.Name = "rdoAcc2";
            this.rdoAcc2.Size = new System.Drawing.Size(14, 13);
            this.rdoAcc2.TabIndex = 4;
            this.rdoAcc2.TabStop = true;
            this.rdoAcc2.UseVisualStyleBackColor = true;
            // 
            // rdoAcc1
            // 
            this.rdoAcc1.AutoSize = true;
            this.rdoAcc1.Enabled = false;
            this.rdoAcc1.Location = new System.Drawing.Point(392, 40);
            this.rdoAcc1.Name = "rdoAcc1";
            this.rdoAcc1.Size = new System.Drawing.Size(14, 13);
            this.rdoAcc1.TabIndex = 3;
            this.rdoAcc1.TabStop = true;
            this.rdoAcc1.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label9.Location = new System.Drawing.Point(340, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(127, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Is Configured Acc Energy";
            // 
            // cmbFirstAccAppEngy
            // 
            this.cmbFirstAccAppEngy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstAccAppEngy.FormattingEnabled = true;
            this.cmbFirstAccAppEngy.Location = new System.Drawing.Point(157, 110);
            this.cmbFirstAccAppEngy.Name = "cmbFirstAccAppEngy";
            this.cmbFirstAccAppEngy.Size = new System.Drawing.Size(190, 21);
            this.cmbFirstAccAppEngy.TabIndex = 2;
            this.cmbFirstAccAppEngy.Tag = "1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Apparent Energy";
            // 
            // cmbSecAccActiveEngy
            // 
            this.cmbSecAccActiveEngy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecAccActiveEngy.FormattingEnabled = true;
            this.cmbSecAccActiveEngy.Location = new System.Drawing.Point(157, 73);
            this.cmbSecAccActiveEngy.Name = "cmbSecAccActiveEngy";
            this.cmbSecAccActiveEngy.Size = new System.Drawing.Size(190, 21);
            this.cmbSecAccActiveEngy.TabIndex = 1;
            this.cmbSecAccActiveEngy.Tag = "1";
            this.cmbSecAccActiveEngy.SelectedIndexChanged += new System.EventHandler(this.cmbSecAccActiveEngy_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Active Energy 1";
            // 
            // cmbFirstAccActiveEngy
            // 
            this.cmbFirstAccActiveEngy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstAccActiveEngy.FormattingEnabled = true;
            this.cmbFirstAccActiveEngy.Location = new System.Drawing.Point(157, 37);
            this.cmbFirstAccActiveEngy.Name = "cmbFirstAccActiveEngy";
            this.cmbFirstAccActiveEngy.Size = new System.Drawing.Size(190, 21);
            this.cmbFirstAccActiveEngy.TabIndex = 0;
            this.cmbFirstAccActiveEngy.Tag = "1";
            this.cmbFirstAccActiveEngy.SelectedIndexChanged += new System.EventHandler(this.cmbFirstAccActiveEngy_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Active Energy 2";
            // 
            // grpbxVoltageRange
            // 
            this.grpbxVoltageRange.Controls.Add(this.rdo240);
            this.grpbxVoltageRange.Controls.Add(this.rdo230);
            this.grpbxVoltageRange.Controls.Add(this.label3);
            this.grpbxVoltageRange.Location = new System.Drawing.Point(315, 272);
            this.grpbxVoltageRange.Name = "grpbxVoltageRange";
            this.grpbxVoltageRange.Size = new System.Drawing.Size(474, 60);
            this.grpbxVoltageRange.TabIndex = 3;
            this.grpbxVoltageRange.TabStop = false;
            this.grpbxVoltageRange.Text = "Nominal Voltage";
            // 
            // rdo240
            // 
            this.rdo240.AutoSize = true;
            this.rdo240.Location = new System.Drawing.Point(239, 22);
            this.rdo240.Name = "rdo240";
            this.rdo240.Size = new System.Drawing.Size(64, 17);
            this.rdo240.TabIndex = 1;
            this.rdo240.TabStop = true;
            this.rdo240.Text = "240 Volt";
            this.rdo240.UseVisualStyleBackColor = true;
            // 
            // rdo230
            // 
            this.rdo230.AutoSize = true;
            this.rdo230.Location = new System.Drawing.Point(160, 20);
            this.rdo230.Name = "rdo230";
            this.rdo230.Size = new System.Drawing.Size(64, 17);
            this.rdo230.TabIndex = 0;
            this.rdo230.TabStop = true;
            this.rdo230.Text = "230 Volt";
            this.rdo230.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(6, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Voltage Value";
            // 
            // grpbxDIP
            // 
            this.grpbxDIP.Controls.Add(this.rdo60);
            this.grpbxDIP.Controls.Add(this.rdo30);
            this.grpbxDIP.Controls.Add(this.rdo15);
            this.grpbxDIP.Controls.Add(this.label1);
            this.grpbxDIP.Location = new System.Drawing.Point(315, 189);
            this.grpbxDIP.Name = "grpbxDIP";
            this.grpbxDIP.Size = new System.Drawing.Size(474, 58);
            this.grpbxDIP.TabIndex = 2;
            this.grpbxDIP.TabStop = false;
            this.grpbxDIP.Text = "DIP";
            // 
            // rdo60
            // 
            this.rdo60.AutoSize = true;
            this.rdo60.Location = new System.Drawing.Point(318, 22);
            this.rdo60.Name = "rdo60";
            this.rdo60.Size = new System.Drawing.Size(57, 17);
            this.rdo60.TabIndex = 2;
            this.rdo60.TabStop = true;
            this.rdo60.Text = "60 Min";
            this.rdo60.UseVisualStyleBackColor = true;
            // 
            // rdo30
            // 
            this.rdo30.AutoSize = true;
            this.rdo30.Location = new System.Drawing.Point(239, 22);
            this.rdo30.Name = "rdo30";
            this.rdo30.Size = new System.Drawing.Size(57, 17);
            this.rdo30.TabIndex = 1;
            this.rdo30.TabStop = true;
            this.rdo30.Text = "30 Min";
            this.rdo30.UseVisualStyleBackColor = true;
            // 
            // rdo15
            // 
            this.rdo15.AutoSize = true;
            this.rdo15.Location = new System.Drawing.Point(160, 22);
            this.rdo15.Name = "rdo15";
            this.rdo15.Size = new System.Drawing.Size(57, 17);
            this.rdo15.TabIndex = 0;
            this.rdo15.TabStop = true;
            this.rdo15.Text = "15 Min";
            this.rdo15.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "DIP Value";
            // 
            // grpBxEnergyChn
            // 
            this.grpBxEnergyChn.Controls.Add(this.dgEnergyChannels);
            this.grpBxEnergyChn.Location = new System.Drawing.Point(4, 6);
            this.grpBxEnergyChn.Name = "grpBxEnergyChn";
            this.grpBxEnergyChn.Padding = new System.Windows.Forms.Padding(12);
            this.grpBxEnergyChn.Size = new System.Drawing.Size(305, 326);
            this.grpBxEnergyChn.TabIndex = 0;
            this.grpBxEnergyChn.TabStop = false;
            this.grpBxEnergyChn.Text = "Main Energy Channels";
            // 
            // dgEnergyChannels
            // 
            this.dgEnergyChannels.AllowUserToAddRows = false;
            this.dgEnergyChannels.AllowUserToDeleteRows = false;
            this.dgEnergyChannels.AllowUserToResizeColumns = false;
            this.dgEnergyChannels.AllowUserToResizeRows = false;
            this.dgEnergyChannels.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgEnergyChannels.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgEnergyChannels.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgEnergyChannels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgEnergyChannels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStartTime,
            this.ColFCEnable,
            this.EngyCode,
            this.Annun,
            this.ClassType});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgEnergyChannels.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgEnergyChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgEnergyChannels.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgEnergyChannels.Location = new System.Drawing.Point(12, 25);
            this.dgEnergyChannels.MultiSelect = false;
            this.dgEnergyChannels.Name = "dgEnergyChannels";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgEnergyChannels.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgEnergyChannels.RowHeadersVisible = false;
            this.dgEnergyChannels.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgEnergyChannels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgEnergyChannels.Size = new System.Drawing.Size(281, 289);
            this.dgEnergyChannels.TabIndex = 0;
            this.dgEnergyChannels.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgEnergyChannels_CellContentClick);
            this.dgEnergyChannels.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgEnergyChannels_CellEnter);
            // 
            // colStartTime
            // 
            this.colStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStartTime.HeaderText = "Selected";
            this.colStartTime.MinimumWidth = 15;
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colStartTime.Width = 60;
            // 
            // ColFCEnable
            // 
            this.ColFCEnable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColFCEnable.HeaderText = "Main Energy Channel";
            this.ColFCEnable.Name = "ColFCEnable";
            this.ColFCEnable.ReadOnly = true;
            this.ColFCEnable.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColFCEnable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EngyCode
            // 
            this.EngyCode.HeaderText = "Energy Code";
            this.EngyCode.Name = "EngyCode";
            this.EngyCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.EngyCode.Visible = false;
            // 
            // Annun
            // 
            this.Annun.HeaderText = "Annunciator";
            this.Annun.Name = "Annun";
            this.Annun.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Annun.Visible = false;
            // 
            // ClassType
            // 
            this.ClassType.HeaderText = "ClassType";
            this.ClassType.Name = "ClassType";
            this.ClassType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ClassType.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblEngy6);
            this.groupBox1.Controls.Add(this.lblEngy4);
            this.groupBox1.Controls.Add(this.lblEngy5);
            this.groupBox1.Controls.Add(this.lblEngy3);
            this.groupBox1.Controls.Add(this.lblEngy2);
            this.groupBox1.Controls.Add(this.lblEngy1);
            this.groupBox1.Location = new System.Drawing.Point(4, 338);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(785, 76);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Energies Configured In Prepayment Section";
            // 
            // lblEngy1
            // 
            this.lblEngy1.AutoSize = true;
            this.lblEngy1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblEngy1.Location = new System.Drawing.Point(9, 25);
            this.lblEngy1.Name = "lblEngy1";
            this.lblEngy1.Size = new System.Drawing.Size(0, 13);
            this.lblEngy1.TabIndex = 1;
            // 
            // lblEngy2
            // 
            this.lblEngy2.AutoSize = true;
            this.lblEngy2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblEngy2.Location = new System.Drawing.Point(9, 51);
            this.lblEngy2.Name = "lblEngy2";
            this.lblEngy2.Size = new System.Drawing.Size(0, 13);
            this.lblEngy2.TabIndex = 2;
            // 
            // lblEngy3
            // 
            this.lblEngy3.AutoSize = true;
            this.lblEngy3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblEngy3.Location = new System.Drawing.Point(272, 25);
            this.lblEngy3.Name = "lblEngy3";
            this.lblEngy3.Size = new System.Drawing.Size(0, 13);
            this.lblEngy3.TabIndex = 3;
            // 
            // lblEngy5
            // 
            this.lblEngy5.AutoSize = true;
            this.lblEngy5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblEngy5.Location = new System.Drawing.Point(535, 25);
            this.lblEngy5.Name = "lblEngy5";
            this.lblEngy5.Size = new System.Drawing.Size(0, 13);
            this.lblEngy5.TabIndex = 4;
            // 
            // lblEngy4
            // 
            this.lblEngy4.AutoSize = true;
            this.lblEngy4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblEngy4.Location = new System.Drawing.Point(272, 51);
            this.lblEngy4.Name = "lblEngy4";
            this.lblEngy4.Size = new System.Drawing.Size(0, 13);
            this.lblEngy4.TabIndex = 5;
            // 
            // lblEngy6
            // 
            this.lblEngy6.AutoSize = true;
            this.lblEngy6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblEngy6.Location = new System.Drawing.Point(535, 51);
            this.lblEngy6.Name = "lblEngy6";
            this.lblEngy6.Size = new System.Drawing.Size(0, 13);
            this.lblEngy6.TabIndex = 6;
            // 
            // Config_EnergyDefintionFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Energy Definition";
            this.Name = "Config_EnergyDefintionFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new System.Drawing.Size(892, 544);
            this.Load += new System.EventHandler(this.GeneralSupplyDisConInformationFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.Config_EnergyDefintionFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxNote.ResumeLayout(false);
            this.grpbxNote.PerformLayout();
            this.grpxSuppAccEngy.ResumeLayout(false);
            this.grpxSuppAccEngy.PerformLayout();
            this.grpbxVoltageRange.ResumeLayout(false);
            this.grpbxVoltageRange.PerformLayout();
            this.grpbxDIP.ResumeLayout(false);
            this.grpbxDIP.PerformLayout();
            this.grpBxEnergyChn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgEnergyChannels)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.GroupBox grpbxNote;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grpxSuppAccEngy;
        private System.Windows.Forms.RadioButton rdoAcc3;
        private System.Windows.Forms.RadioButton rdoAcc2;
        private System.Windows.Forms.RadioButton rdoAcc1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbFirstAccAppEngy;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbSecAccActiveEngy;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFirstAccActiveEngy;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox grpbxVoltageRange;
        private System.Windows.Forms.RadioButton rdo240;
        private System.Windows.Forms.RadioButton rdo230;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox grpbxDIP;
        private System.Windows.Forms.RadioButton rdo60;
        private System.Windows.Forms.RadioButton rdo30;
        private System.Windows.Forms.RadioButton rdo15;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpBxEnergyChn;
        private System.Windows.Forms.DataGridView dgEnergyChannels;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFCEnable;
        private System.Windows.Forms.DataGridViewTextBoxColumn EngyCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Annun;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClassType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblEngy6;
        private System.Windows.Forms.Label lblEngy4;
        private System.Windows.Forms.Label lblEngy5;
        private System.Windows.Forms.Label lblEngy3;
        private System.Windows.Forms.Label lblEngy2;
        private System.Windows.Forms.Label lblEngy1;
    }
}
