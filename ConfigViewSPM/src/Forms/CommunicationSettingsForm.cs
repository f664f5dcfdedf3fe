/*
 * Edits the serial or TCP/IP connection settings of a PanelMeter in a modal dialog. The
 * constructor copies the meter's values into the controls and selects the radio button for the
 * current mode. mode_CheckedChanged then enables only the group box of the chosen mode.
 * okBtn_Click checks just that mode's fields and writes them to the meter only when they pass, so
 * Cancel leaves the meter unchanged.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Spark.Connections;

namespace ConfigViewSPM.Forms
{
    /// <summary>
    /// The connection settings of one panel meter: serial (port, baud rate, Modbus id, time-out)
    /// or TCP/IP (IP address, TCP port, Modbus id). OK writes them into the meter's application
    /// controller; communicationMode then holds the chosen mode, else the meter's current one.
    /// </summary>
    public class CommunicationSettingsForm : Form
    {
        /// <summary>"Serial" or "TCP/IP".</summary>
        public string communicationMode;

        /// <summary>
        /// The meter being edited; it is written only in okBtn_Click, after validation.
        /// </summary>
        private readonly PanelMeter _panelMeter;

        private RadioButton serialRbn;
        private RadioButton tcpIpRbn;
        private GroupBox serialGbx;
        private Label portLbl;
        private ComboBox portCbo;
        private Label baudRateLbl;
        private ComboBox baudRateCbo;
        private Label timeOutLbl;
        private NumericUpDown timeOutUdn;
        private GroupBox tcpIpGbx;
        private Label ipAddressLbl;
        private TextBox ipAddressTbx;
        private Label tcpPortLbl;
        private NumericUpDown tcpPortUdn;
        private Label modbusIdLbl;
        private NumericUpDown modbusIdUdn;
        private Button okBtn;
        private Button cancelBtn;
        private System.ComponentModel.IContainer components = null;

        public CommunicationSettingsForm(PanelMeter panelMeter)
        {
            InitializeComponent();
            _panelMeter = panelMeter;
            communicationMode = panelMeter.CommunicationMode;

            portCbo.Items.AddRange(SerialConnection.GetPortNames());
            portCbo.Text = panelMeter.PortName;
            baudRateCbo.Text = panelMeter.BaudRate.ToString();
            // NumericUpDown throws when Value lies outside Minimum..Maximum, so the stored value
            // is clamped first: a time-out of 50 becomes 100, and one of 70000 becomes 60000.
            timeOutUdn.Value = Math.Max(timeOutUdn.Minimum, Math.Min(timeOutUdn.Maximum, panelMeter.TimeOut));
            modbusIdUdn.Value = Math.Max(modbusIdUdn.Minimum, Math.Min(modbusIdUdn.Maximum, panelMeter.ModbusID));
            // Without a stored endpoint the IP box stays empty and the TCP port keeps its default
            // of 502.
            if (panelMeter.iPEnd != null)
            {
                ipAddressTbx.Text = panelMeter.iPEnd.Address.ToString();
                tcpPortUdn.Value = panelMeter.iPEnd.Port;
            }
            // Any mode other than exactly "TCP/IP", null included, selects serial.
            serialRbn.Checked = !string.Equals(communicationMode, "TCP/IP");
            tcpIpRbn.Checked = !serialRbn.Checked;
            // Called explicitly so the group boxes match the radio buttons whether or not the
            // assignments above raised CheckedChanged.
            mode_CheckedChanged(this, EventArgs.Empty);
        }

        private void mode_CheckedChanged(object sender, EventArgs e)
        {
            serialGbx.Enabled = serialRbn.Checked;
            tcpIpGbx.Enabled = tcpIpRbn.Checked;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            int baudRate;
            IPAddress address = null;
            // A blank port, or a baud-rate box with no selected value, keeps the dialog open; the
            // parsed rate is discarded and parsed again below.
            if (serialRbn.Checked && (portCbo.Text.Trim().Length == 0 || !int.TryParse(baudRateCbo.Text, out baudRate)))
            {
                MessageBox.Show("Enter the serial port and the baud rate.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only checked in TCP/IP mode; in serial mode address stays null and is never used.
            if (tcpIpRbn.Checked && !IPAddress.TryParse(ipAddressTbx.Text.Trim(), out address))
            {
                MessageBox.Show("Enter a valid IP address.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The Modbus id applies to both modes, so it is written before the branch.
            _panelMeter.ModbusID = (int)modbusIdUdn.Value;
            if (serialRbn.Checked)
            {
                // The TCP/IP endpoint is left as it was; likewise the TCP/IP branch leaves the
                // serial fields untouched.
                _panelMeter.CommunicationMode = "Serial";
                _panelMeter.PortName = portCbo.Text.Trim();
                _panelMeter.BaudRate = int.Parse(baudRateCbo.Text);
                _panelMeter.TimeOut = (int)timeOutUdn.Value;
            }
            else
            {
                _panelMeter.CommunicationMode = "TCP/IP";
                _panelMeter.iPEnd = new IPEndPoint(address, (int)tcpPortUdn.Value);
            }
            // Copied back so the caller can read the mode that was just saved.
            communicationMode = _panelMeter.CommunicationMode;
            // Makes ShowDialog return OK; Cancel gets its result from cancelBtn.DialogResult
            // instead.
            DialogResult = DialogResult.OK;
            Close();
        }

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
            this.serialRbn = new System.Windows.Forms.RadioButton();
            this.tcpIpRbn = new System.Windows.Forms.RadioButton();
            this.serialGbx = new System.Windows.Forms.GroupBox();
            this.portLbl = new System.Windows.Forms.Label();
            this.portCbo = new System.Windows.Forms.ComboBox();
            this.baudRateLbl = new System.Windows.Forms.Label();
            this.baudRateCbo = new System.Windows.Forms.ComboBox();
            this.timeOutLbl = new System.Windows.Forms.Label();
            this.timeOutUdn = new System.Windows.Forms.NumericUpDown();
            this.tcpIpGbx = new System.Windows.Forms.GroupBox();
            this.ipAddressLbl = new System.Windows.Forms.Label();
            this.ipAddressTbx = new System.Windows.Forms.TextBox();
            this.tcpPortLbl = new System.Windows.Forms.Label();
            this.tcpPortUdn = new System.Windows.Forms.NumericUpDown();
            this.modbusIdLbl = new System.Windows.Forms.Label();
            this.modbusIdUdn = new System.Windows.Forms.NumericUpDown();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.timeOutUdn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortUdn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modbusIdUdn)).BeginInit();
            this.serialGbx.SuspendLayout();
            this.tcpIpGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialRbn
            // 
            this.serialRbn.AutoSize = true;
            this.serialRbn.Location = new System.Drawing.Point(12, 12);
            this.serialRbn.Name = "serialRbn";
            this.serialRbn.Size = new System.Drawing.Size(51, 17);
            this.serialRbn.TabIndex = 0;
            this.serialRbn.Text = "&Serial";
            this.serialRbn.CheckedChanged += new System.EventHandler(this.mode_CheckedChanged);
            // 
            // tcpIpRbn
            // 
            this.tcpIpRbn.AutoSize = true;
            this.tcpIpRbn.Location = new System.Drawing.Point(120, 12);
            this.tcpIpRbn.Name = "tcpIpRbn";
            this.tcpIpRbn.Size = new System.Drawing.Size(61, 17);
            this.tcpIpRbn.TabIndex = 1;
            this.tcpIpRbn.Text = "&TCP/IP";
            this.tcpIpRbn.CheckedChanged += new System.EventHandler(this.mode_CheckedChanged);
            // 
            // serialGbx
            // 
            this.serialGbx.Controls.Add(this.portLbl);
            this.serialGbx.Controls.Add(this.portCbo);
            this.serialGbx.Controls.Add(this.baudRateLbl);
            this.serialGbx.Controls.Add(this.baudRateCbo);
            this.serialGbx.Controls.Add(this.timeOutLbl);
            this.serialGbx.Controls.Add(this.timeOutUdn);
            this.serialGbx.Location = new System.Drawing.Point(12, 36);
            this.serialGbx.Name = "serialGbx";
            this.serialGbx.Size = new System.Drawing.Size(290, 102);
            this.serialGbx.TabIndex = 2;
            this.serialGbx.TabStop = false;
            this.serialGbx.Text = "Serial";
            // 
            // portLbl
            // 
            this.portLbl.AutoSize = true;
            this.portLbl.Location = new System.Drawing.Point(8, 20);
            this.portLbl.Name = "portLbl";
            this.portLbl.Text = "Port:";
            // 
            // portCbo
            // 
            this.portCbo.Location = new System.Drawing.Point(120, 17);
            this.portCbo.Name = "portCbo";
            this.portCbo.Size = new System.Drawing.Size(160, 21);
            this.portCbo.TabIndex = 1;
            // 
            // baudRateLbl
            // 
            this.baudRateLbl.AutoSize = true;
            this.baudRateLbl.Location = new System.Drawing.Point(8, 47);
            this.baudRateLbl.Name = "baudRateLbl";
            this.baudRateLbl.Text = "Baud rate:";
            // 
            // baudRateCbo
            // 
            this.baudRateCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateCbo.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400" });
            this.baudRateCbo.Location = new System.Drawing.Point(120, 44);
            this.baudRateCbo.Name = "baudRateCbo";
            this.baudRateCbo.Size = new System.Drawing.Size(160, 21);
            this.baudRateCbo.TabIndex = 3;
            // 
            // timeOutLbl
            // 
            this.timeOutLbl.AutoSize = true;
            this.timeOutLbl.Location = new System.Drawing.Point(8, 74);
            this.timeOutLbl.Name = "timeOutLbl";
            this.timeOutLbl.Text = "Time-out (ms):";
            // 
            // timeOutUdn
            // 
            this.timeOutUdn.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.timeOutUdn.Location = new System.Drawing.Point(120, 72);
            this.timeOutUdn.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.timeOutUdn.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.timeOutUdn.Name = "timeOutUdn";
            this.timeOutUdn.Size = new System.Drawing.Size(160, 20);
            this.timeOutUdn.TabIndex = 5;
            this.timeOutUdn.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            // 
            // tcpIpGbx
            // 
            this.tcpIpGbx.Controls.Add(this.ipAddressLbl);
            this.tcpIpGbx.Controls.Add(this.ipAddressTbx);
            this.tcpIpGbx.Controls.Add(this.tcpPortLbl);
            this.tcpIpGbx.Controls.Add(this.tcpPortUdn);
            this.tcpIpGbx.Location = new System.Drawing.Point(12, 144);
            this.tcpIpGbx.Name = "tcpIpGbx";
            this.tcpIpGbx.Size = new System.Drawing.Size(290, 76);
            this.tcpIpGbx.TabIndex = 3;
            this.tcpIpGbx.TabStop = false;
            this.tcpIpGbx.Text = "TCP/IP";
            // 
            // ipAddressLbl
            // 
            this.ipAddressLbl.AutoSize = true;
            this.ipAddressLbl.Location = new System.Drawing.Point(8, 22);
            this.ipAddressLbl.Name = "ipAddressLbl";
            this.ipAddressLbl.Text = "IP address:";
            // 
            // ipAddressTbx
            // 
            this.ipAddressTbx.Location = new System.Drawing.Point(120, 19);
            this.ipAddressTbx.Name = "ipAddressTbx";
            this.ipAddressTbx.Size = new System.Drawing.Size(160, 20);
            this.ipAddressTbx.TabIndex = 1;
            // 
            // tcpPortLbl
            // 
            this.tcpPortLbl.AutoSize = true;
            this.tcpPortLbl.Location = new System.Drawing.Point(8, 49);
            this.tcpPortLbl.Name = "tcpPortLbl";
            this.tcpPortLbl.Text = "TCP port:";
            // 
            // tcpPortUdn
            // 
            this.tcpPortUdn.Location = new System.Drawing.Point(120, 47);
            this.tcpPortUdn.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.tcpPortUdn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.tcpPortUdn.Name = "tcpPortUdn";
            this.tcpPortUdn.Size = new System.Drawing.Size(160, 20);
            this.tcpPortUdn.TabIndex = 3;
            this.tcpPortUdn.Value = new decimal(new int[] { 502, 0, 0, 0 });
            // 
            // modbusIdLbl
            // 
            this.modbusIdLbl.AutoSize = true;
            this.modbusIdLbl.Location = new System.Drawing.Point(20, 231);
            this.modbusIdLbl.Name = "modbusIdLbl";
            this.modbusIdLbl.Text = "Modbus ID:";
            // 
            // modbusIdUdn
            // 
            this.modbusIdUdn.Location = new System.Drawing.Point(132, 229);
            this.modbusIdUdn.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.modbusIdUdn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.modbusIdUdn.Name = "modbusIdUdn";
            this.modbusIdUdn.Size = new System.Drawing.Size(160, 20);
            this.modbusIdUdn.TabIndex = 4;
            this.modbusIdUdn.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(146, 262);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 5;
            this.okBtn.Text = "&OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(227, 262);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 6;
            this.cancelBtn.Text = "&Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // CommunicationSettingsForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(314, 297);
            this.Controls.Add(this.serialRbn);
            this.Controls.Add(this.tcpIpRbn);
            this.Controls.Add(this.serialGbx);
            this.Controls.Add(this.tcpIpGbx);
            this.Controls.Add(this.modbusIdLbl);
            this.Controls.Add(this.modbusIdUdn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunicationSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Settings";
            ((System.ComponentModel.ISupportInitialize)(this.timeOutUdn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcpPortUdn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modbusIdUdn)).EndInit();
            this.serialGbx.ResumeLayout(false);
            this.serialGbx.PerformLayout();
            this.tcpIpGbx.ResumeLayout(false);
            this.tcpIpGbx.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
