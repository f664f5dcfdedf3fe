/*
 * A dialog that edits the communication settings of the transducer held by a TransducerFrame and
 * then tries to connect with them. The constructor copies the stored settings into the controls.
 * Checking the USB or serial radio button runs OnDeviceTypeChange and SetConnectionType, which
 * refill the port list and load the values kept for that link type. Combo and check box changes
 * update the summary labels on the general tab. On connect, SaveSettings writes the controls back
 * to the transducer before Connect is called, and the dialog result reports success, bootloader
 * mode or failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evnevio.EvviFen;
using Evnevio.Communication.Connections;
using Evnevio.Communication.Common;
using Evnevio.EvviFen.Communication;
using ValneVik.Frames;
using System.Management;
using System.IO.Ports;

namespace ValneVik.Forms
{
    public class ConnectForm : Form
    {
        #region Fields

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage generalTP;
        private System.Windows.Forms.TabPage settingsTP;
        private System.Windows.Forms.Label passwordLbl;
        private System.Windows.Forms.TextBox passwordEdt;
        private System.Windows.Forms.CheckBox modbusChk;
        private System.Windows.Forms.TextBox modbusEdt;
        private System.Windows.Forms.GroupBox settingsGB;
        private System.Windows.Forms.Label connectThroug1Lbl;
        private System.Windows.Forms.Label connectThroug2Lbl;
        private System.Windows.Forms.Label port2Lbl;
        private System.Windows.Forms.Label port1Lbl;
        private System.Windows.Forms.Label trace2Lbl;
        private System.Windows.Forms.Label trace1Lbl;
        private System.Windows.Forms.Label baudRate2Lbl;
        private System.Windows.Forms.Label baudRate1Lbl;
        private System.Windows.Forms.Button exitBtn;
        private System.Windows.Forms.Button connectBtn;
        private System.Windows.Forms.GroupBox connectionGB;
        private System.Windows.Forms.GroupBox traceGB;
        private System.Windows.Forms.RadioButton usbRbn;
        private System.Windows.Forms.RadioButton serialRbn;
        private System.Windows.Forms.Label portLbl;
        private System.Windows.Forms.ComboBox portCbo;
        private System.Windows.Forms.CheckBox traceActiveChk;
        private System.Windows.Forms.Button traceZeroBtn;
        private System.Windows.Forms.Label baudRateLbl;
        private System.Windows.Forms.ComboBox baudRateCbo;
        /// <summary>
        /// Source and destination of every setting shown here: the form reads the transducer's
        /// values in the constructor and SetConnectionType, and writes them back in SaveSettings.
        /// </summary>
        private TransducerFrame _transducerFrame;
        private System.Windows.Forms.ComboBox parityCbo;
        private System.Windows.Forms.Label parityLbl;
        private System.Windows.Forms.Label responseDelayLbl;
        private Evnevio.Components.Common.UIntTextBox responseDelayEdt;
        private System.Windows.Forms.Label responseDelayUnitLbl;
        private System.Windows.Forms.Label rtsOffDelayLbl;
        private System.Windows.Forms.Label rtsOffDelayUnitLbl;
        private Evnevio.Components.Common.UIntTextBox rtsOffDelayEdt;
        private System.Windows.Forms.ComboBox stopBitsCbo;
        private System.Windows.Forms.Label stopBitsLbl;
        /// <summary>
        /// Owns the two UIntTextBox controls created with it in InitializeComponent and is disposed
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Construtor

        /// <summary>
        /// Baud rates offered in baudRateCbo; they are added as strings, so selections must use the
        /// same text, for example 9600 as "9600".
        /// </summary>
        private List<int> _baudRate = new List<int>();

        public ConnectForm(TransducerFrame transducerFrame)
        {
            _transducerFrame = transducerFrame;
            // The controls must exist before any value is set, and setting them below raises their
            // change handlers, which already update the summary labels.
            InitializeComponent();

            _baudRate.Add(1200);
            _baudRate.Add(2400);
            _baudRate.Add(4800);
            _baudRate.Add(9600);
            _baudRate.Add(19200);
            _baudRate.Add(38400);

            this.PopulateListCombo<int>(baudRateCbo, _baudRate);
            // Selecting by string works because the combo holds the ToString text of each rate; a
            // stored rate outside the list leaves nothing selected.
            baudRateCbo.SelectedItem = _transducerFrame.Transducer.BaudRate.ToString();

            this.PopulateEnumCombo(parityCbo, typeof(Parity));
            parityCbo.SelectedItem = _transducerFrame.Transducer.Parity;
            stopBitsCbo.SelectedItem = _transducerFrame.Transducer.StopBits;

            // Checking a radio button raises CheckedChanged only when its state changes, and that
            // handler is what fills the port combo and loads the per-type settings; any value
            // other than SERIAL is shown as USB.
            switch (_transducerFrame.Transducer.PortType)
            {
                case ConnectionType.SERIAL:
                    serialRbn.Checked = true;
                    break;

                case ConnectionType.USB:
                default:
                    usbRbn.Checked = true;
                    break;
            }

            // The delay boxes take the stored text as is; the trace box is ticked only when the
            // stored value equals "True" exactly.
            rtsOffDelayEdt.Text = _transducerFrame.Transducer.GetValue(TransducerValue.RTSOffDelay);
            responseDelayEdt.Text = _transducerFrame.Transducer.GetValue(TransducerValue.ExtraTimeout);
            traceActiveChk.Checked = _transducerFrame.Transducer.GetValue(TransducerValue.Trace).Equals(bool.TrueString);
        }

        /// <summary>
        /// Fills the combo with None, Odd and Even as boxed Parity values, which lets SelectedItem
        /// match a Parity directly and lets SaveSettings cast the selection back.
        /// </summary>
        private void PopulateEnumCombo(ComboBox combo, Type type)
        {
            combo.Items.Add(Parity.None);
            combo.Items.Add(Parity.Odd);
            combo.Items.Add(Parity.Even);
        }

        private void PopulateEnumCombo<T>(ComboBox combo, Type type)
        {
            foreach (var item in Enum.GetValues(type))
            {
                combo.Items.Add((T)item);
            }
        }

        /// <summary>
        /// Adds each item's ToString text, so the combo holds strings rather than the original
        /// values.
        /// </summary>
        private void PopulateListCombo<T>(ComboBox combo, List<T> list)
        {
            foreach (var item in list)
            {
                combo.Items.Add(item.ToString());
            }
        }

        /// <summary>
        /// Retorna todas as porta USB que o driver seja CP210
        /// </summary>
        /// <returns>lista de porta USB dos drivers CP210</returns>
        private List<string> GetCP210USBPorts()
        {
            List<string> comList = new List<string>();

            // Asks WMI for serial ports whose PNP device ID contains USB and whose name contains
            // CP210, and collects their DeviceID values; any failure is swallowed, so the caller
            // may get an empty or partial list.
            try
            {
                string ns = "root\\CIMV2"; // default namespace    
                string wql = "SELECT * FROM Win32_SerialPort WHERE PNPDeviceID LIKE '%USB%' AND Name LIKE '%CP210%'";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(ns, wql);

                foreach (ManagementObject mgmt in searcher.Get())
                {
                   comList.Add(mgmt["DeviceID"].ToString());
                }
            }
            catch
            {
            }

            return comList;
        }

        /// <summary>
        /// Popula o combo com as portas USB com drivers instalados, caso contão popula com as portas seriais do computador
        /// </summary>
        private void PopulatePortCombo()
        {
            List<string> usbPorts = new List<string>();
            portCbo.Items.Clear();

            // Primeiro opção é buscar as porta USB
            if (usbRbn.Checked)
            {
                usbPorts = GetCP210USBPorts();
            }

            // Caso não seja encontrado as porta USB, popula com uma porta COM do computador
            if(usbPorts.Count == 0)
            {
                usbPorts.AddRange(SerialPortHelper.GetUniquePortNames());
            }

            portCbo.Items.AddRange(usbPorts.ToArray());
            // The stored port is upper-cased before matching, so "com3" selects "COM3"; when it is
            // not listed the first port is chosen, and an empty list leaves nothing selected.
            portCbo.SelectedItem = _transducerFrame.Transducer.Port.ToUpper();
            if (portCbo.SelectedIndex < 0 && portCbo.Items.Count > 0)
                portCbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectForm));
            this.exitBtn = new System.Windows.Forms.Button();
            this.connectBtn = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.generalTP = new System.Windows.Forms.TabPage();
            this.settingsGB = new System.Windows.Forms.GroupBox();
            this.trace2Lbl = new System.Windows.Forms.Label();
            this.trace1Lbl = new System.Windows.Forms.Label();
            this.baudRate2Lbl = new System.Windows.Forms.Label();
            this.baudRate1Lbl = new System.Windows.Forms.Label();
            this.port2Lbl = new System.Windows.Forms.Label();
            this.port1Lbl = new System.Windows.Forms.Label();
            this.connectThroug2Lbl = new System.Windows.Forms.Label();
            this.connectThroug1Lbl = new System.Windows.Forms.Label();
            this.modbusEdt = new System.Windows.Forms.TextBox();
            this.modbusChk = new System.Windows.Forms.CheckBox();
            this.passwordEdt = new System.Windows.Forms.TextBox();
            this.passwordLbl = new System.Windows.Forms.Label();
            this.settingsTP = new System.Windows.Forms.TabPage();
            this.traceGB = new System.Windows.Forms.GroupBox();
            this.traceZeroBtn = new System.Windows.Forms.Button();
            this.traceActiveChk = new System.Windows.Forms.CheckBox();
            this.connectionGB = new System.Windows.Forms.GroupBox();
            this.stopBitsCbo = new System.Windows.Forms.ComboBox();
            this.stopBitsLbl = new System.Windows.Forms.Label();
            this.rtsOffDelayUnitLbl = new System.Windows.Forms.Label();
            this.rtsOffDelayEdt = new Evnevio.Components.Common.UIntTextBox(this.components);
            this.rtsOffDelayLbl = new System.Windows.Forms.Label();
            this.responseDelayUnitLbl = new System.Windows.Forms.Label();
            this.responseDelayLbl = new System.Windows.Forms.Label();
            this.responseDelayEdt = new Evnevio.Components.Common.UIntTextBox(this.components);
            this.parityCbo = new System.Windows.Forms.ComboBox();
            this.parityLbl = new System.Windows.Forms.Label();
            this.baudRateCbo = new System.Windows.Forms.ComboBox();
            this.portCbo = new System.Windows.Forms.ComboBox();
            this.baudRateLbl = new System.Windows.Forms.Label();
            this.portLbl = new System.Windows.Forms.Label();
            this.serialRbn = new System.Windows.Forms.RadioButton();
            this.usbRbn = new System.Windows.Forms.RadioButton();
            this.tabControl1.SuspendLayout();
            this.generalTP.SuspendLayout();
            this.settingsGB.SuspendLayout();
            this.settingsTP.SuspendLayout();
            this.traceGB.SuspendLayout();
            this.connectionGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // exitBtn
            // 
            resources.ApplyResources(this.exitBtn, "exitBtn");
            this.exitBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.Click += new System.EventHandler(this.exitBtn_Click);
            // 
            // connectBtn
            // 
            resources.ApplyResources(this.connectBtn, "connectBtn");
            this.connectBtn.Name = "connectBtn";
            this.connectBtn.Click += new System.EventHandler(this.connectBtn_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.generalTP);
            this.tabControl1.Controls.Add(this.settingsTP);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // generalTP
            // 
            this.generalTP.Controls.Add(this.settingsGB);
            this.generalTP.Controls.Add(this.modbusEdt);
            this.generalTP.Controls.Add(this.modbusChk);
            this.generalTP.Controls.Add(this.passwordEdt);
            this.generalTP.Controls.Add(this.passwordLbl);
            resources.ApplyResources(this.generalTP, "generalTP");
            this.generalTP.Name = "generalTP";
            this.generalTP.UseVisualStyleBackColor = true;
            // 
            // settingsGB
            // 
            this.settingsGB.Controls.Add(this.trace2Lbl);
            this.settingsGB.Controls.Add(this.trace1Lbl);
            this.settingsGB.Controls.Add(this.baudRate2Lbl);
            this.settingsGB.Controls.Add(this.baudRate1Lbl);
            this.settingsGB.Controls.Add(this.port2Lbl);
            this.settingsGB.Controls.Add(this.port1Lbl);
            this.settingsGB.Controls.Add(this.connectThroug2Lbl);
            this.settingsGB.Controls.Add(this.connectThroug1Lbl);
            resources.ApplyResources(this.settingsGB, "settingsGB");
            this.settingsGB.Name = "settingsGB";
            this.settingsGB.TabStop = false;
            // 
            // trace2Lbl
            // 
            resources.ApplyResources(this.trace2Lbl, "trace2Lbl");
            this.trace2Lbl.Name = "trace2Lbl";
            // 
            // trace1Lbl
            // 
            resources.ApplyResources(this.trace1Lbl, "trace1Lbl");
            this.trace1Lbl.Name = "trace1Lbl";
            // 
            // baudRate2Lbl
            // 
            resources.ApplyResources(this.baudRate2Lbl, "baudRate2Lbl");
            this.baudRate2Lbl.Name = "baudRate2Lbl";
            // 
            // baudRate1Lbl
            // 
            resources.ApplyResources(this.baudRate1Lbl, "baudRate1Lbl");
            this.baudRate1Lbl.Name = "baudRate1Lbl";
            // 
            // port2Lbl
            // 
            resources.ApplyResources(this.port2Lbl, "port2Lbl");
            this.port2Lbl.Name = "port2Lbl";
            // 
            // port1Lbl
            // 
            resources.ApplyResources(this.port1Lbl, "port1Lbl");
            this.port1Lbl.Name = "port1Lbl";
            // 
            // connectThroug2Lbl
            // 
            resources.ApplyResources(this.connectThroug2Lbl, "connectThroug2Lbl");
            this.connectThroug2Lbl.Name = "connectThroug2Lbl";
            // 
            // connectThroug1Lbl
            // 
            resources.ApplyResources(this.connectThroug1Lbl, "connectThroug1Lbl");
            this.connectThroug1Lbl.Name = "connectThroug1Lbl";
            // 
            // modbusEdt
            // 
            resources.ApplyResources(this.modbusEdt, "modbusEdt");
            this.modbusEdt.Name = "modbusEdt";
            // 
            // modbusChk
            // 
            resources.ApplyResources(this.modbusChk, "modbusChk");
            this.modbusChk.Name = "modbusChk";
            this.modbusChk.CheckedChanged += new System.EventHandler(this.modbusChk_CheckedChanged);
            // 
            // passwordEdt
            // 
            resources.ApplyResources(this.passwordEdt, "passwordEdt");
            this.passwordEdt.Name = "passwordEdt";
            // 
            // passwordLbl
            // 
            resources.ApplyResources(this.passwordLbl, "passwordLbl");
            this.passwordLbl.Name = "passwordLbl";
            // 
            // settingsTP
            // 
            this.settingsTP.Controls.Add(this.traceGB);
            this.settingsTP.Controls.Add(this.connectionGB);
            resources.ApplyResources(this.settingsTP, "settingsTP");
            this.settingsTP.Name = "settingsTP";
            this.settingsTP.UseVisualStyleBackColor = true;
            // 
            // traceGB
            // 
            this.traceGB.Controls.Add(this.traceZeroBtn);
            this.traceGB.Controls.Add(this.traceActiveChk);
            resources.ApplyResources(this.traceGB, "traceGB");
            this.traceGB.Name = "traceGB";
            this.traceGB.TabStop = false;
            // 
            // traceZeroBtn
            // 
            resources.ApplyResources(this.traceZeroBtn, "traceZeroBtn");
            this.traceZeroBtn.Name = "traceZeroBtn";
            // 
            // traceActiveChk
            // 
            resources.ApplyResources(this.traceActiveChk, "traceActiveChk");
            this.traceActiveChk.Name = "traceActiveChk";
            this.traceActiveChk.CheckedChanged += new System.EventHandler(this.OnParameterChanged);
            // 
            // connectionGB
            // 
            this.connectionGB.Controls.Add(this.stopBitsCbo);
            this.connectionGB.Controls.Add(this.stopBitsLbl);
            this.connectionGB.Controls.Add(this.rtsOffDelayUnitLbl);
            this.connectionGB.Controls.Add(this.rtsOffDelayEdt);
            this.connectionGB.Controls.Add(this.rtsOffDelayLbl);
            this.connectionGB.Controls.Add(this.responseDelayUnitLbl);
            this.connectionGB.Controls.Add(this.responseDelayLbl);
            this.connectionGB.Controls.Add(this.responseDelayEdt);
            this.connectionGB.Controls.Add(this.parityCbo);
            this.connectionGB.Controls.Add(this.parityLbl);
            this.connectionGB.Controls.Add(this.baudRateCbo);
            this.connectionGB.Controls.Add(this.portCbo);
            this.connectionGB.Controls.Add(this.baudRateLbl);
            this.connectionGB.Controls.Add(this.portLbl);
            this.connectionGB.Controls.Add(this.serialRbn);
            this.connectionGB.Controls.Add(this.usbRbn);
            resources.ApplyResources(this.connectionGB, "connectionGB");
            this.connectionGB.Name = "connectionGB";
            this.connectionGB.TabStop = false;
            // 
            // stopBitsCbo
            // 
            this.stopBitsCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopBitsCbo.FormattingEnabled = true;
            this.stopBitsCbo.Items.AddRange(new object[] {
            resources.GetString("stopBitsCbo.Items"),
            resources.GetString("stopBitsCbo.Items1")});
            resources.ApplyResources(this.stopBitsCbo, "stopBitsCbo");
            this.stopBitsCbo.Name = "stopBitsCbo";
            // 
            // stopBitsLbl
            // 
            resources.ApplyResources(this.stopBitsLbl, "stopBitsLbl");
            this.stopBitsLbl.Name = "stopBitsLbl";
            // 
            // rtsOffDelayUnitLbl
            // 
            resources.ApplyResources(this.rtsOffDelayUnitLbl, "rtsOffDelayUnitLbl");
            this.rtsOffDelayUnitLbl.Name = "rtsOffDelayUnitLbl";
            // 
            // rtsOffDelayEdt
            // 
            this.rtsOffDelayEdt.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.rtsOffDelayEdt, "rtsOffDelayEdt");
            this.rtsOffDelayEdt.MaxValue = ((uint)(500u));
            this.rtsOffDelayEdt.MinValue = ((uint)(0u));
            this.rtsOffDelayEdt.Name = "rtsOffDelayEdt";
            this.rtsOffDelayEdt.Value = ((uint)(20u));
            // 
            // rtsOffDelayLbl
            // 
            resources.ApplyResources(this.rtsOffDelayLbl, "rtsOffDelayLbl");
            this.rtsOffDelayLbl.Name = "rtsOffDelayLbl";
            // 
            // responseDelayUnitLbl
            // 
            resources.ApplyResources(this.responseDelayUnitLbl, "responseDelayUnitLbl");
            this.responseDelayUnitLbl.Name = "responseDelayUnitLbl";
            // 
            // responseDelayLbl
            // 
            resources.ApplyResources(this.responseDelayLbl, "responseDelayLbl");
            this.responseDelayLbl.Name = "responseDelayLbl";
            // 
            // responseDelayEdt
            // 
            this.responseDelayEdt.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.responseDelayEdt, "responseDelayEdt");
            this.responseDelayEdt.MaxValue = ((uint)(500u));
            this.responseDelayEdt.MinValue = ((uint)(0u));
            this.responseDelayEdt.Name = "responseDelayEdt";
            this.responseDelayEdt.Value = ((uint)(20u));
            // 
            // parityCbo
            // 
            this.parityCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.parityCbo, "parityCbo");
            this.parityCbo.Name = "parityCbo";
            this.parityCbo.SelectedIndexChanged += new System.EventHandler(this.OnParameterChanged);
            // 
            // parityLbl
            // 
            resources.ApplyResources(this.parityLbl, "parityLbl");
            this.parityLbl.Name = "parityLbl";
            // 
            // baudRateCbo
            // 
            this.baudRateCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.baudRateCbo, "baudRateCbo");
            this.baudRateCbo.Name = "baudRateCbo";
            this.baudRateCbo.SelectedIndexChanged += new System.EventHandler(this.OnParameterChanged);
            // 
            // portCbo
            // 
            this.portCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.portCbo, "portCbo");
            this.portCbo.Name = "portCbo";
            this.portCbo.SelectedIndexChanged += new System.EventHandler(this.OnParameterChanged);
            // 
            // baudRateLbl
            // 
            resources.ApplyResources(this.baudRateLbl, "baudRateLbl");
            this.baudRateLbl.Name = "baudRateLbl";
            // 
            // portLbl
            // 
            resources.ApplyResources(this.portLbl, "portLbl");
            this.portLbl.Name = "portLbl";
            // 
            // serialRbn
            // 
            resources.ApplyResources(this.serialRbn, "serialRbn");
            this.serialRbn.Name = "serialRbn";
            this.serialRbn.CheckedChanged += new System.EventHandler(this.OnDeviceTypeChange);
            // 
            // usbRbn
            // 
            resources.ApplyResources(this.usbRbn, "usbRbn");
            this.usbRbn.Name = "usbRbn";
            this.usbRbn.CheckedChanged += new System.EventHandler(this.OnDeviceTypeChange);
            // 
            // ConnectForm
            // 
            this.AcceptButton = this.connectBtn;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.exitBtn;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.connectBtn);
            this.Controls.Add(this.exitBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectForm";
            this.ShowInTaskbar = false;
            this.tabControl1.ResumeLayout(false);
            this.generalTP.ResumeLayout(false);
            this.generalTP.PerformLayout();
            this.settingsGB.ResumeLayout(false);
            this.settingsGB.PerformLayout();
            this.settingsTP.ResumeLayout(false);
            this.traceGB.ResumeLayout(false);
            this.traceGB.PerformLayout();
            this.connectionGB.ResumeLayout(false);
            this.connectionGB.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region Evento dos controles

        /// <summary>
        /// Also runs when SetConnectionType sets modbusChk, so switching to USB clears the check
        /// and disables the address box.
        /// </summary>
        private void modbusChk_CheckedChanged(object sender, EventArgs e)
        {
            modbusEdt.Enabled = modbusChk.Checked;
        }

        /// <summary>
        /// Atualiza o resumo das configurações quando um parâmetro é alterado
        /// </summary>
        private void OnParameterChanged(object sender, EventArgs e)
        {

            // Only portCbo and baudRateCbo update a label; parityCbo also lands here but matches
            // no case. A check box shows the transducer's trace file name when ticked and "..."
            // otherwise.
            if (sender is ComboBox)
            {
                switch ((sender as ComboBox).Name)
                {
                    case "portCbo":
                        port2Lbl.Text = portCbo.SelectedItem.ToString();
                        break;
                    case "baudRateCbo":
                        baudRate2Lbl.Text = baudRateCbo.SelectedItem.ToString();
                        break;
                }
            }
            else if (sender is CheckBox)
            {
                CheckBox cb = sender as CheckBox;
                trace2Lbl.Text = cb.Checked ? _transducerFrame.Transducer.GetValue(TransducerValue.Tracefile) : "...";
            }
        }

        /// <summary>
        /// Caso ocorra a mudança de USB para Serial ou vice-verso
        /// </summary>
        private void OnDeviceTypeChange(object sender, EventArgs e)
        {
            // Both radio buttons are wired here, so one switch can raise this for each of them; it
            // acts on whichever button is checked, not on the sender.
            if (usbRbn.Checked)
            {
                SetConnectionType(ConnectionType.USB);
            }
            else if (serialRbn.Checked)
            {
                SetConnectionType(ConnectionType.SERIAL);
            }
        }

        private void SetConnectionType(ConnectionType connectionType)
        {
            // The port list is rebuilt first because SetPort below can select only a name already
            // in it.
            this.PopulatePortCombo();

            bool isSerial = connectionType == ConnectionType.SERIAL;

            // Unchecking modbusChk for USB also disables modbusEdt through its CheckedChanged
            // handler; the serial-only fields are disabled but are still filled below and still
            // saved.
            modbusChk.Enabled = isSerial;
            modbusChk.Checked = isSerial;
            baudRateCbo.Enabled = isSerial;
            parityCbo.Enabled = isSerial;
            stopBitsCbo.Enabled = isSerial;
            rtsOffDelayEdt.Enabled = isSerial;
            rtsOffDelayLbl.Enabled = isSerial;
            rtsOffDelayUnitLbl.Enabled = isSerial;
            responseDelayEdt.Enabled = isSerial;
            responseDelayLbl.Enabled = isSerial;
            responseDelayUnitLbl.Enabled = isSerial;

            // Unlike PopulatePortCombo, this match is exact, so a stored port that differs in case
            // keeps the selection made there.
            SetPort(_transducerFrame.Transducer.Port);

            switch (connectionType)
            {
                case ConnectionType.SERIAL:
                    modbusEdt.Text = _transducerFrame.Transducer.ModBusAddress.ToString();
                    connectThroug2Lbl.Text = this.serialRbn.Text;
                    SetBaudRate(_transducerFrame.Transducer.BaudRate.ToString());
                    parityCbo.SelectedItem = _transducerFrame.Transducer.Parity;
                    stopBitsCbo.SelectedItem = _transducerFrame.Transducer.StopBits;
                    break;

                case ConnectionType.USB:
                default:
                    // The USB branch reads the separate USB values from CommunicationConfig; stop
                    // bits are turned into numeric text, for example 1 becomes "1", so they can be
                    // compared with the string items of stopBitsCbo.
                    modbusEdt.Text = _transducerFrame.Transducer.CommunicationConfig.ModBusAddressUSB.ToString();
                    connectThroug2Lbl.Text = this.usbRbn.Text;
                    SetBaudRate(_transducerFrame.Transducer.CommunicationConfig.BaudRateUSB);
                    parityCbo.SelectedItem = _transducerFrame.Transducer.CommunicationConfig.ParityUSB;
                    int stopBits = (int)_transducerFrame.Transducer.CommunicationConfig.StopBitsUSB;
                    stopBitsCbo.SelectedItem = stopBits.ToString();
                    break;
            }
        }

        private void SetPort(string portName)
        {
            // Leaves the current selection unchanged when the name is not listed.
            if (portCbo.Items.Contains(portName))
                portCbo.SelectedItem = portName;
        }

        private void SetBaudRate(string baudRate)
        {
            baudRateCbo.SelectedItem = baudRate;
        }

        private void exitBtn_Click(object sender, EventArgs e)
        {
            // exitBtn also carries DialogResult.Cancel, so the caller sees Cancel.
            Close();
        }

        private void connectBtn_Click(object sender, EventArgs e)
        {
            // Salvar os parametros atuais
            SaveSettings();

            // Settings are saved before the try, so Connect uses the edited values, and an
            // exception from SaveSettings, such as an empty baud rate, leaves this handler without
            // setting a result.
            try
            {
                // OK needs both a successful connect and application mode; bootloader mode is also
                // accepted as OK after a notice, whatever Connect returned; every other outcome is
                // Abort, with the selected port in the error text.
                if (_transducerFrame.Transducer.Connect(true, Properties.Settings.Default.AcceptErrorsOnRead)
                    && _transducerFrame.Transducer.ConnectionMode == ConnectionMode.ApplicationMode)
                {
                    DialogResult = DialogResult.OK;
                }
                else if (_transducerFrame.Transducer.ConnectionMode == ConnectionMode.BootloaderMode)
                {
                    MessageBox.Show(Properties.Resources.BootloaderMode, Properties.Resources.BootloaderModeCaption, MessageBoxButtons.OK);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.Abort;
                    MessageBox.Show(string.Format(Properties.Resources.ConnectError, portCbo.SelectedItem) + "\n\n" + Properties.Resources.ConnectionVerificationMessage
                        , Properties.Resources.ConnectErrorCaption, MessageBoxButtons.OK);
                }

                Close();

            }
            catch
            {
                // Setting DialogResult on a modally shown form closes it, so an exception during
                // the connect still ends the dialog with Abort.
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Salva as configurações da comunicação ao controles da tela
        /// </summary>
        private void SaveSettings()
        {
            // Writes every control back to the transducer, including fields disabled in USB mode;
            // the port and stop bits take the combo text, and the delays and ModBus address are
            // stored as the box text.
            _transducerFrame.Transducer.Port = portCbo.Text;

            if (usbRbn.Checked)
                _transducerFrame.Transducer.PortType = ConnectionType.USB;
            else
                _transducerFrame.Transducer.PortType = ConnectionType.SERIAL;

            _transducerFrame.Transducer.StopBits = stopBitsCbo.Text;
            // An empty selection makes uint.Parse throw; "19200" becomes 19200.
            _transducerFrame.Transducer.BaudRate = uint.Parse( baudRateCbo.Text);
            // Unboxing a null selection throws, so a parity must be selected.
            _transducerFrame.Transducer.Parity = ((Parity)parityCbo.SelectedItem);
            _transducerFrame.Transducer.Password = passwordEdt.Text;
            _transducerFrame.Transducer.SetValue(TransducerValue.Trace, traceActiveChk.Checked.ToString());
            _transducerFrame.Transducer.SetValue(TransducerValue.RTSOffDelay, rtsOffDelayEdt.Text);
            _transducerFrame.Transducer.SetValue(TransducerValue.ExtraTimeout, responseDelayEdt.Text);
            _transducerFrame.Transducer.SetValue(TransducerValue.ModBusAddress, modbusEdt.Text);
        }

        #endregion

    }
}
