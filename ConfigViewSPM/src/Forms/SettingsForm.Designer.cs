using System.Windows.Forms;
namespace ConfigViewSPM.Forms
{
  partial class SettingsForm
  {
    private System.Windows.Forms.Button okBtn;
    private System.Windows.Forms.Button cancelBtn;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.NumericUpDown digitsUdn;
    private System.Windows.Forms.Label digitsLbl;
    private GroupBox unitsGbx;
    private TableLayoutPanel tableLayoutPanel1;
    private Label parameterTypeLbl;
    private Label energyLbl;
    private Label demandLbl;
    private Label voltageLbl;
    private Label currentLbl;
    private Label unitLbl;
    private ComboBox currentUnitCbo;
    private ComboBox voltageUnitCbo;
    private ComboBox demandUnitCbo;
    private ComboBox energyUnitcbo;

    #region Component Designer generated code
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

    /// <summary>
    /// Component Designer required method - do not modify.
    /// </summary>
    private void InitializeComponent()
    {
        okBtn = new System.Windows.Forms.Button();
        cancelBtn = new System.Windows.Forms.Button();
        groupBox1 = new System.Windows.Forms.GroupBox();
        unitsGbx = new System.Windows.Forms.GroupBox();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        currentUnitCbo = new System.Windows.Forms.ComboBox();
        voltageUnitCbo = new System.Windows.Forms.ComboBox();
        demandUnitCbo = new System.Windows.Forms.ComboBox();
        parameterTypeLbl = new System.Windows.Forms.Label();
        energyLbl = new System.Windows.Forms.Label();
        demandLbl = new System.Windows.Forms.Label();
        voltageLbl = new System.Windows.Forms.Label();
        currentLbl = new System.Windows.Forms.Label();
        unitLbl = new System.Windows.Forms.Label();
        energyUnitcbo = new System.Windows.Forms.ComboBox();
        digitsUdn = new System.Windows.Forms.NumericUpDown();
        digitsLbl = new System.Windows.Forms.Label();
        groupBox1.SuspendLayout();
        unitsGbx.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)digitsUdn).BeginInit();
        SuspendLayout();
        // 
        // okBtn
        // 
        okBtn.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
        okBtn.DialogResult = DialogResult.OK;
        okBtn.ImeMode = ImeMode.NoControl;
        okBtn.Location = new System.Drawing.Point(262, 247);
        okBtn.Name = "okBtn";
        okBtn.Size = new System.Drawing.Size(75, 23);
        okBtn.TabIndex = 4;
        okBtn.Text = "&OK";
        okBtn.UseVisualStyleBackColor = true;
        okBtn.Click += new System.EventHandler(okBtn_Click);
        // 
        // cancelBtn
        // 
        cancelBtn.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
        cancelBtn.DialogResult = DialogResult.Cancel;
        cancelBtn.ImeMode = ImeMode.NoControl;
        cancelBtn.Location = new System.Drawing.Point(343, 247);
        cancelBtn.Name = "cancelBtn";
        cancelBtn.Size = new System.Drawing.Size(75, 23);
        cancelBtn.TabIndex = 5;
        cancelBtn.Text = "&Cancel";
        cancelBtn.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        groupBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        groupBox1.Controls.Add(unitsGbx);
        groupBox1.Controls.Add(digitsUdn);
        groupBox1.Controls.Add(digitsLbl);
        groupBox1.Location = new System.Drawing.Point(12, 12);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(406, 227);
        groupBox1.TabIndex = 3;
        groupBox1.TabStop = false;
        groupBox1.Text = "Parameter format";
        // 
        // unitsGbx
        // 
        unitsGbx.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                    | AnchorStyles.Right)));
        unitsGbx.Controls.Add(tableLayoutPanel1);
        unitsGbx.Location = new System.Drawing.Point(9, 62);
        unitsGbx.Name = "unitsGbx";
        unitsGbx.Size = new System.Drawing.Size(391, 159);
        unitsGbx.TabIndex = 1;
        unitsGbx.TabStop = false;
        unitsGbx.Text = "Units";
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.OutsetDouble;
        tableLayoutPanel1.ColumnCount = 2;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanel1.Controls.Add(currentUnitCbo, 1, 4);
        tableLayoutPanel1.Controls.Add(voltageUnitCbo, 1, 3);
        tableLayoutPanel1.Controls.Add(demandUnitCbo, 1, 2);
        tableLayoutPanel1.Controls.Add(parameterTypeLbl, 0, 0);
        tableLayoutPanel1.Controls.Add(energyLbl, 0, 1);
        tableLayoutPanel1.Controls.Add(demandLbl, 0, 2);
        tableLayoutPanel1.Controls.Add(voltageLbl, 0, 3);
        tableLayoutPanel1.Controls.Add(currentLbl, 0, 4);
        tableLayoutPanel1.Controls.Add(unitLbl, 1, 0);
        tableLayoutPanel1.Controls.Add(energyUnitcbo, 1, 1);
        tableLayoutPanel1.Location = new System.Drawing.Point(9, 26);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 5;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.Size = new System.Drawing.Size(375, 127);
        tableLayoutPanel1.TabIndex = 1;
        // 
        // currentUnitCbo
        // 
        currentUnitCbo.Dock = DockStyle.Fill;
        currentUnitCbo.DropDownStyle = ComboBoxStyle.DropDownList;
        currentUnitCbo.FormattingEnabled = true;
        currentUnitCbo.Location = new System.Drawing.Point(189, 103);
        currentUnitCbo.Margin = new Padding(0);
        currentUnitCbo.Name = "currentUnitCbo";
        currentUnitCbo.Size = new System.Drawing.Size(183, 21);
        currentUnitCbo.TabIndex = 10;
        // 
        // voltageUnitCbo
        // 
        voltageUnitCbo.Dock = DockStyle.Fill;
        voltageUnitCbo.DropDownStyle = ComboBoxStyle.DropDownList;
        voltageUnitCbo.FormattingEnabled = true;
        voltageUnitCbo.Location = new System.Drawing.Point(189, 79);
        voltageUnitCbo.Margin = new Padding(0);
        voltageUnitCbo.Name = "voltageUnitCbo";
        voltageUnitCbo.Size = new System.Drawing.Size(183, 21);
        voltageUnitCbo.TabIndex = 9;
        // 
        // demandUnitCbo
        // 
        demandUnitCbo.Dock = DockStyle.Fill;
        demandUnitCbo.DropDownStyle = ComboBoxStyle.DropDownList;
        demandUnitCbo.FormattingEnabled = true;
        demandUnitCbo.Location = new System.Drawing.Point(189, 55);
        demandUnitCbo.Margin = new Padding(0);
        demandUnitCbo.Name = "demandUnitCbo";
        demandUnitCbo.Size = new System.Drawing.Size(183, 21);
        demandUnitCbo.TabIndex = 8;
        // 
        // parameterTypeLbl
        // 
        parameterTypeLbl.AutoSize = true;
        parameterTypeLbl.Dock = DockStyle.Fill;
        parameterTypeLbl.Location = new System.Drawing.Point(6, 3);
        parameterTypeLbl.Name = "parameterTypeLbl";
        parameterTypeLbl.Size = new System.Drawing.Size(177, 25);
        parameterTypeLbl.TabIndex = 1;
        parameterTypeLbl.Text = "Parameter Type";
        parameterTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // energyLbl
        // 
        energyLbl.AutoSize = true;
        energyLbl.BackColor = System.Drawing.Color.White;
        energyLbl.Dock = DockStyle.Fill;
        energyLbl.Location = new System.Drawing.Point(3, 31);
        energyLbl.Margin = new Padding(0);
        energyLbl.Name = "energyLbl";
        energyLbl.Size = new System.Drawing.Size(183, 21);
        energyLbl.TabIndex = 2;
        energyLbl.Text = "Energy";
        energyLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // demandLbl
        // 
        demandLbl.AutoSize = true;
        demandLbl.BackColor = System.Drawing.Color.White;
        demandLbl.Dock = DockStyle.Fill;
        demandLbl.Location = new System.Drawing.Point(3, 55);
        demandLbl.Margin = new Padding(0);
        demandLbl.Name = "demandLbl";
        demandLbl.Size = new System.Drawing.Size(183, 21);
        demandLbl.TabIndex = 3;
        demandLbl.Text = "Demand";
        demandLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // voltageLbl
        // 
        voltageLbl.AutoSize = true;
        voltageLbl.BackColor = System.Drawing.Color.White;
        voltageLbl.Dock = DockStyle.Fill;
        voltageLbl.Location = new System.Drawing.Point(3, 79);
        voltageLbl.Margin = new Padding(0);
        voltageLbl.Name = "voltageLbl";
        voltageLbl.Size = new System.Drawing.Size(183, 21);
        voltageLbl.TabIndex = 4;
        voltageLbl.Text = "Voltage";
        voltageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // currentLbl
        // 
        currentLbl.AutoSize = true;
        currentLbl.BackColor = System.Drawing.Color.White;
        currentLbl.Dock = DockStyle.Fill;
        currentLbl.Location = new System.Drawing.Point(3, 103);
        currentLbl.Margin = new Padding(0);
        currentLbl.Name = "currentLbl";
        currentLbl.Size = new System.Drawing.Size(183, 21);
        currentLbl.TabIndex = 5;
        currentLbl.Text = "Current";
        currentLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // unitLbl
        // 
        unitLbl.AutoSize = true;
        unitLbl.Dock = DockStyle.Fill;
        unitLbl.Location = new System.Drawing.Point(192, 3);
        unitLbl.Name = "unitLbl";
        unitLbl.Size = new System.Drawing.Size(177, 25);
        unitLbl.TabIndex = 6;
        unitLbl.Text = "Unit";
        unitLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // energyUnitcbo
        // 
        energyUnitcbo.Dock = DockStyle.Fill;
        energyUnitcbo.DropDownStyle = ComboBoxStyle.DropDownList;
        energyUnitcbo.FormattingEnabled = true;
        energyUnitcbo.Location = new System.Drawing.Point(189, 31);
        energyUnitcbo.Margin = new Padding(0);
        energyUnitcbo.Name = "energyUnitcbo";
        energyUnitcbo.Size = new System.Drawing.Size(183, 21);
        energyUnitcbo.TabIndex = 7;
        // 
        // digitsUdn
        // 
        digitsUdn.BackColor = System.Drawing.Color.White;
        digitsUdn.ForeColor = System.Drawing.SystemColors.WindowText;
        digitsUdn.Location = new System.Drawing.Point(160, 24);
        digitsUdn.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
        digitsUdn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        digitsUdn.Name = "digitsUdn";
        digitsUdn.ReadOnly = true;
        digitsUdn.Size = new System.Drawing.Size(50, 20);
        digitsUdn.TabIndex = 0;
        digitsUdn.Value = new decimal(new int[] { 4, 0, 0, 0 });
        // 
        // digitsLbl
        // 
        digitsLbl.AutoSize = true;
        digitsLbl.ImeMode = ImeMode.NoControl;
        digitsLbl.Location = new System.Drawing.Point(6, 26);
        digitsLbl.Name = "digitsLbl";
        digitsLbl.Size = new System.Drawing.Size(133, 13);
        digitsLbl.TabIndex = 0;
        digitsLbl.Text = "Shown digits after decimal:";
        // 
        // SettingsForm
        // 
        AcceptButton = okBtn;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelBtn;
        ClientSize = new System.Drawing.Size(430, 282);
        Controls.Add(okBtn);
        Controls.Add(cancelBtn);
        Controls.Add(groupBox1);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SettingsForm";
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Settings";
        FormClosing += new FormClosingEventHandler(SettingsForm_FormClosing);
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        unitsGbx.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)digitsUdn).EndInit();
        ResumeLayout(false);

    }
    #endregion
  }
}
