/*
 * Shows and edits a transducer's communication settings. For port 1 these are baud rate, parity,
 * stop bits, Modbus slave id, response delay and a configuration permission flag; for port 2 they
 * are baud rate and slave id. The frame keeps the transducer's CommunicationConfig as its base
 * object. UpdateParameters copies that object into the controls, CheckChanged compares the
 * controls against it to set IsDirty, and the apply handler copies the controls back, writes them,
 * and then either restores the old values or reconnects the transducer. ReadConfiguration fetches
 * values from the device, and DoAddPrintParameters turns the current captions and values into
 * report parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using ValneVik.Properties;
using JalnoDor;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Configuration;
using Evnevio.Components.Common;
using Microsoft.Reporting.WinForms;

namespace ValneVik.Frames.Config
{
    #region Class Usage Summary
    /// <summary>
    /// A comunication config frame can be used to display and to change a transducer's communication configuration parameters.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    #endregion
    public class CommunicationConfigFrame : BasePTConfigFrame
    {
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private Components.stringList paritySL;
        /// <summary>
        /// Item 0 is printed for a checked permission box and item 1 for an unchecked one.
        /// </summary>
        private Components.stringList yesNoSL;
        private ToolTip communicationFrameTtp;
        /// <summary>
        /// Item 0 formats the slave id tooltips and item 1 the response delay tooltip; each takes a
        /// minimum and a maximum.
        /// </summary>
        private Components.stringList toolTipSL;
        private Panel panel1;
        private GroupBox securityGB;
        private CheckBox allowRs422ConfigurationChk;
        private GroupBox port1GB;
        private ComboBox stopBitsPort1Cbo;
        /// <summary>
        /// The text of this label and of the other port 1 labels, cut at the last colon, becomes a
        /// printed caption.
        /// </summary>
        private Label stopBitsPort1Lbl;
        private ComboBox parityPort1Cbo;
        private Label parityPort1Lbl;
        private GroupBox modbusPort1GB;
        private Label responseDelayUnitLbl;
        /// <summary>
        /// Its MinValue, MaxValue and IsValid drive the range check in CheckChanged as well as its
        /// tooltip.
        /// </summary>
        private UIntTextBox responseDelayEdt;
        private Label responseDelayLbl;
        private NumericUpDown modbusSlaveIdPort1Num;
        private Label modbusSlaveIdPort1Lbl;
        private ComboBox baudRatePort1Cbo;
        private Label baudRatePort1Lbl;
        private GroupBox port2GB;
        private GroupBox modbusPort2GB;
        private NumericUpDown modbusSlaveIdPort2Num;
        private Label modbusSlaveIdPort2Lbl;
        private ComboBox baudRatePort2Cbo;
        private Label baudRatePort2Lbl;
        /// <summary>
        /// Shows the response delay range error next to the delay box, and clears it when the
        /// message is empty.
        /// </summary>
        private ErrorProvider communicationFrameEpr;
        /// <summary>
        /// Item 0 is the out-of-range message for the response delay, formatted with its minimum
        /// and maximum.
        /// </summary>
        private Components.stringList errorProviderSL;

        /// <summary>
        /// Typed view of the base object. Every read, write and dirty comparison in this frame goes
        /// through it, so it must be set before any of them run.
        /// </summary>
        internal CommunicationConfig Config
        {
            get { return (CommunicationConfig) BaseObject; }
            set { BaseObject = value; }
        }

        #endregion

        #region Construction and setup

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationConfigFrame"/> class.
        /// </summary>
        /// <param name="transducer">The transducer.</param>
        public CommunicationConfigFrame(ProTransducer transducer)
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Communication config frame.", new StackFrame(true)));
            _transducer = transducer;
            // Config is assigned before DoUpdateFrame runs below, because UpdateParameters reads
            // every value from it.
            Config = _transducer.CommunicationConfig;
            InitializeComponent();
            // These ranges are set after InitializeComponent so they replace the designer's values
            // (slave id up to 255, delay up to the uint maximum); the slave ids become 1 to 247
            // and the delay 0 to 500.
            modbusSlaveIdPort1Num.Minimum = 1;
            modbusSlaveIdPort1Num.Maximum = 247;

            modbusSlaveIdPort2Num.Minimum = 1;
            modbusSlaveIdPort2Num.Maximum = 247;

            responseDelayEdt.MinValue = 0;
            responseDelayEdt.MaxValue = 500;

            // Fills the controls and builds the tooltips from the ranges just set, so this call
            // must come after them.
            DoUpdateFrame();
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Communication config frame.", new StackFrame(true)));
        }
        #endregion Construction and setup

        /// <summary>
        /// Overrides the apply button click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // Each setting is saved before it is overwritten, so that a failed write can restore
            // the object exactly. Port 2 only carries baud rate and slave id.
            string oldBaudRateRS422 = Config.BaudRateRS422;
            Config.BaudRateRS422 = baudRatePort1Cbo.Text;
            Parity oldParityRS422 = Config.ParityRS422;
            Config.ParityRS422 = GetParityFromCombo();
            StopBits oldStopBitsRS422 = Config.StopBitsRS422;
            Config.StopBitsRS422 = GetStopBitsFromCombo();
            ushort oldModBusAddressRS422 = Config.ModBusAddressRS422;
            Config.ModBusAddressRS422 = Decimal.ToUInt16(modbusSlaveIdPort1Num.Value);
            ushort oldResponseDelayRS422 = Config.ResponseDelayRS422;
            // Parses the delay text directly. CheckChanged keeps IsDirty false while this text is
            // outside 0 to 500, and that range fits in a ushort.
            Config.ResponseDelayRS422 = UInt16.Parse(responseDelayEdt.Text);
            bool oldAllowConfigurationOnRS422 = Config.AllowConfigurationOnRS422;
            Config.AllowConfigurationOnRS422 = allowRs422ConfigurationChk.Checked;

            string oldBaudRateUSB = Config.BaudRateUSB;
            Config.BaudRateUSB = baudRatePort2Cbo.Text;
            ushort oldModBusAddressUSB = Config.ModBusAddressUSB;
            Config.ModBusAddressUSB = Decimal.ToUInt16(modbusSlaveIdPort2Num.Value);

            // Sends the whole config to the device in one write. Its result decides between
            // rolling back and accepting the new values.
            TransmitResult result = Config.Write();
            // The rollback happens only while the transducer is connected. A failed write while
            // disconnected falls into the else branch, which keeps the new values and clears
            // IsDirty.
            if (!result.Success() && _transducer.IsConnected)
            {
                MessageBox.Show(Resources.ApplyError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                // Revert to the values that were in the config object prior to the "write".
                Config.BaudRateRS422 = oldBaudRateRS422;
                Config.ParityRS422 = oldParityRS422;
                Config.StopBitsRS422 = oldStopBitsRS422;
                Config.ModBusAddressRS422 = oldModBusAddressRS422;
                Config.ResponseDelayRS422 = oldResponseDelayRS422;
                Config.AllowConfigurationOnRS422 = oldAllowConfigurationOnRS422;
                Config.BaudRateUSB = oldBaudRateUSB;
                Config.ModBusAddressUSB = oldModBusAddressUSB;
            }
            else
            {
                IsDirty = false; // move here so frame will process controls changed while in write.
                // It is it important to update the transducer internal comm parameters.
                if (_transducer.IsConnected && _transducer.IsRS485Connection)
                {
                    // The link is dropped before the transducer's own port settings change, then
                    // reopened with the new ones. The device answers on the RS422 settings that
                    // were just written, so the old link settings would no longer match.
                    _transducer.DisConnect();
                    _transducer.SetValue(TransducerValue.BaudRate, Config.BaudRateRS422);
                    // Parity is sent as its enum name, for example "Even". The ":d" format sends
                    // stop bits as their number, so StopBits.Two becomes "2".
                    _transducer.SetValue(TransducerValue.Parity, $@"{Config.ParityRS422}");
                    _transducer.SetValue(TransducerValue.StopBits, $@"{Config.StopBitsRS422:d}");
                    _transducer.SetValue(TransducerValue.ModBusAddress, Config.ModBusAddressRS422.ToString());
                    _transducer.Connect(true, Settings.Default.AcceptErrorsOnRead);
                }
            }
        }

        #region Check data methods

        /// <summary>
        /// Checks changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        protected override void CheckChanged(object sender, EventArgs e)
        {
            //assume all items are valid
            IsDirty = true;

            // An empty message clears any earlier error on the delay box.
            string errorMessage = string.Empty;
            if (!responseDelayEdt.IsValid)
            {
                // For example, text "600" fails the 0 to 500 range and gives the message formatted
                // with 0 and 500. IsDirty then stays false, so the comparison below is never run
                // on text that cannot be parsed.
                errorMessage = string.Format(errorProviderSL.Items[0], responseDelayEdt.MinValue, responseDelayEdt.MaxValue);
                IsDirty = false;
            }
            communicationFrameEpr.SetError(responseDelayEdt, errorMessage);
            // Once the input is valid, the frame is dirty only if some control differs from
            // Config. Changing a value and then changing it back clears IsDirty again.
            if (IsDirty)
            {
                // The port 1, security and USB fields are compared here.
                IsDirty = !(Config.BaudRateRS422.Equals(baudRatePort1Cbo.Text) &&
                            Config.ParityRS422 == GetParityFromCombo() &&
                            Config.StopBitsRS422 == GetStopBitsFromCombo() &&
                            Config.ModBusAddressRS422.Equals(Decimal.ToUInt16(modbusSlaveIdPort1Num.Value)) &&
                            Config.AllowConfigurationOnRS422.Equals(allowRs422ConfigurationChk.Checked) &&
                            Config.ResponseDelayRS422.Equals(UInt16.Parse(responseDelayEdt.Text)) &&
                            Config.BaudRateUSB.Equals(baudRatePort2Cbo.Text) &&
                            Config.ModBusAddressUSB.Equals(Decimal.ToUInt16(modbusSlaveIdPort2Num.Value)));
            }
        }

        /// <summary>
        /// Sets the parity combo.
        /// </summary>
        /// <param name="parity">The parity.</param>
        private void SetParityCombo(Parity parity)
        {
            // Combo indexes are None = 0, Odd = 1, Even = 2 and must match the order of the
            // designer items. Any other parity, such as Mark or Space, leaves the selection
            // unchanged.
            switch (parity)
            {
                case Parity.Even:
                    parityPort1Cbo.SelectedIndex = 2;
                    break;
                case Parity.None:
                    parityPort1Cbo.SelectedIndex = 0;
                    break;
                case Parity.Odd:
                    parityPort1Cbo.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Gets the parity from combo.
        /// </summary>
        /// <returns>The parity.</returns>
        private Parity GetParityFromCombo()
        {
            // Even is the fallback when there is no selection (index -1), so a blank combo reads
            // as Even parity.
            Parity localParity = Parity.Even;
            switch (parityPort1Cbo.SelectedIndex)
            {
                case 2:
                    localParity = Parity.Even;
                    break;
                case 0:
                    localParity = Parity.None;
                    break;
                case 1:
                    localParity = Parity.Odd;
                    break;
            }
            return localParity;
        }

        /// <summary>
        /// Sets the stop bits combo.
        /// </summary>
        /// <param name="stopBits">The stop bits.</param>
        private void SetStopBitsCombo(StopBits stopBits)
        {
            // Only One and Two have entries; any other stop bits value leaves the combo's
            // selection as it was.
            switch (stopBits)
            {
                case StopBits.One:
                    stopBitsPort1Cbo.SelectedIndex = 0;
                    break;
                case StopBits.Two:
                    stopBitsPort1Cbo.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Gets the stop bits from combo.
        /// </summary>
        /// <returns>The stop bits.</returns>
        private StopBits GetStopBitsFromCombo()
        {
            // With no selection (index -1) the result is One.
            StopBits localStopBits = StopBits.One;
            switch (stopBitsPort1Cbo.SelectedIndex)
            {
                case 0:
                    localStopBits = StopBits.One;
                    break;
                case 1:
                    localStopBits = StopBits.Two;
                    break;
            }
            return localStopBits;
        }
        #endregion
        #region CommonFrameMethods

        /// <summary>
        /// Updates the parameters.
        /// </summary>
        protected override void UpdateParameters()
        {
            // Layout is suspended while all controls are filled at once.
            SuspendLayout();

            // The baud rate is selected by matching the stored text against the combo items. A
            // value not in the list leaves the selection unchanged.
            baudRatePort1Cbo.SelectedItem = Config.BaudRateRS422;
            SetParityCombo(Config.ParityRS422);
            SetStopBitsCombo(Config.StopBitsRS422);
            modbusSlaveIdPort1Num.Value = Config.ModBusAddressRS422;
            responseDelayEdt.Text = Config.ResponseDelayRS422.ToString();
            allowRs422ConfigurationChk.Checked = Config.AllowConfigurationOnRS422;

            baudRatePort2Cbo.SelectedItem = Config.BaudRateUSB;
            modbusSlaveIdPort2Num.Value = Config.ModBusAddressUSB;

            // Filling the controls fires CheckChanged through their change events. Resetting
            // IsDirty last means freshly loaded values never count as user edits.
            IsDirty = false;

            ResumeLayout();
        }

        /// <summary>
        /// Set the language.
        /// </summary>
        /// <param name="cultureInfo">The culture info to use</param>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);

            SuspendLayout();
            // The wait cursor is shown while culture resources are applied to all controls.
            Cursor.Current = Cursors.WaitCursor;

            Helpers.ApplyCulture(this, cultureInfo);
            // Reloads values from Config and rebuilds the tooltips from the string lists, so the
            // formatted texts use the newly applied culture.
            DoUpdateFrame();

            ResumeLayout();
        }

        /// <summary>
        /// Does the update frame.
        /// </summary>
        private void DoUpdateFrame()
        {
            UpdateParameters();

            // The tooltips show the live control ranges, for example 1 and 247 for both slave ids.
            communicationFrameTtp.SetToolTip(modbusSlaveIdPort1Num, string.Format(toolTipSL.Items[0], modbusSlaveIdPort1Num.Minimum, modbusSlaveIdPort1Num.Maximum));
            communicationFrameTtp.SetToolTip(modbusSlaveIdPort2Num, string.Format(toolTipSL.Items[0], modbusSlaveIdPort2Num.Minimum, modbusSlaveIdPort2Num.Maximum));
            communicationFrameTtp.SetToolTip(responseDelayEdt, string.Format(toolTipSL.Items[1], MainFrame.GetDisplayFormat(responseDelayEdt.MinValue), MainFrame.GetDisplayFormat(responseDelayEdt.MaxValue)));
        }

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <returns>True if the configuration was read, false otherwise.</returns>
        protected override bool ReadConfiguration()
        {
            // Read configuration.
            _transmitResult = Config.Read();

            // Ignore RS485 failures if the Main port is disconnected.  The PluginManager
            // will not close the config window because it defaults to the USB port
            // on a Disconnect.
            if (!_transducer.IsConnected && _transmitResult.Includes(TransmitResults.trNotConnected))
            {
                // A not-connected failure is treated as success when the transducer is
                // disconnected, so the frame stays usable. Any other failure still returns false.
                return true;
            }
            return _transmitResult.Success();
        }

        /// <summary>
        /// Enables the disable component.
        /// </summary>
        private void EnableDisableComponent()
        {
            // Only communication channel 0 is checked. When it has no hardware, the port 1 and
            // security groups are disabled while port 2 stays usable.
            CommChannelType port = _transducer.InternalsReader.CommChannelConfiguration.CommChannels[0].ChannelType;
           
            port1GB.Enabled = port != CommChannelType.NoHardware;
            securityGB.Enabled = port != CommChannelType.NoHardware;
        }

        /// <summary>
        /// Sets the component names.
        /// </summary>
        private void SetComponentNames()
        {
            string commChText = _transducer.InternalsReader.CommChannelConfiguration.CommChannels[0].Description;
            // The group titles take the channel 0 description, with "1" as the port number.
            port1GB.Text = string.Format(Resources.PortLabelTemplate, "1", commChText);

            securityGB.Text = string.Format(Resources.SecurityLabelTemplate, commChText);
        }

        /// <summary>
        /// Communications the config frame_ visible changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CommunicationConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The whole frame is disabled when changes cannot be committed. The no-write-access
            // label appears only when that happens while connected.
            Enabled = _transducer.CanCommitChanges;
            ShowHideNoWriteAccessLabel(_transducer.IsConnected && !_transducer.CanCommitChanges);


            // In bootloader mode the settings panel is replaced by the no-connection panel and a
            // message.
            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                panel1.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage2;
            }
            else
            {
                panel1.Visible = true;
                noConnectionPnl.Visible = !panel1.Visible;
                // A background read starts only when the frame becomes visible and no read is
                // already running, so repeated visibility changes don't start overlapping reads.
                if (Visible && !backgroundWorker.IsBusy)
                {
                    // Set the cursor on the main frame, otherwise this form will have it's own cursor which might conflict with the main app cursor.
                    Application.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                    backgroundWorker.RunWorkerAsync();
                    EnableDisableComponent();
                    SetComponentNames();
                }
            }

        }

        #region Print

        /// <summary>
        /// Does the add print parameters.
        /// </summary>
        /// <param name="lp">The local report pages.</param>
        public void DoAddPrintParameters(LocalReport lp)
        {
            // The "No hardware" text is looked up in this frame's resources for the current thread
            // culture.
            string currentNoHardware = new ResourceManager(GetType()).GetObject("NoHardware", System.Threading.Thread.CurrentThread.CurrentCulture).ToString();
            
            // A minimum timestamp means the config has not been read yet. It is read once and, if
            // that succeeds, loaded into the controls before printing.
            if (Config.ReadTimeStamp == DateTime.MinValue)
                if (DoReadConfigurationParameters())
                    UpdateParameters();

            List<ReportParameter> reportParameters = new List<ReportParameter>();
            List<string> commInfoList = new List<string>();
            // Adds one "True" or "False" for each of channels 0 and 1, depending on whether the
            // channel has hardware.
            for (int channel = 0; channel < 2; channel++)
            {
                if (_transducer.InternalsReader.CommChannelConfiguration.CommChannels[channel].ChannelType != CommChannelType.NoHardware)
                {
                    commInfoList.Add(@"True");
                }
                else
                {
                    commInfoList.Add(@"False");
                }
            }

            reportParameters.Add(new ReportParameter("CommunicationConfig", commInfoList.ToArray()));
            List<string> commGroupInfoList = new List<string>();
            // Captions go in a fixed order that the values list below mirrors: frame caption, port
            // 1 title, five field labels, security title and permission text.
            commGroupInfoList.Add(Caption);
            if (_transducer.InternalsReader.CommChannelConfiguration.CommChannels[0].ChannelType != CommChannelType.NoHardware)
            {
                commGroupInfoList.Add(port1GB.Text);
            }
            else
            {
                commGroupInfoList.Add($@"Port 1 - {currentNoHardware}");
            }
            // Each label is expected to contain a colon. For example, "Baud rate:" is printed as
            // "Baud rate".
            commGroupInfoList.Add(baudRatePort1Lbl.Text.Substring(0, baudRatePort1Lbl.Text.LastIndexOf(@":")));
            commGroupInfoList.Add(parityPort1Lbl.Text.Substring(0, parityPort1Lbl.Text.LastIndexOf(@":")));
            commGroupInfoList.Add(stopBitsPort1Lbl.Text.Substring(0, stopBitsPort1Lbl.Text.LastIndexOf(@":")));
            commGroupInfoList.Add(modbusSlaveIdPort1Lbl.Text.Substring(0, modbusSlaveIdPort1Lbl.Text.LastIndexOf(@":")));
            commGroupInfoList.Add(responseDelayLbl.Text.Substring(0, responseDelayLbl.Text.LastIndexOf(@":")));
            commGroupInfoList.Add(securityGB.Text);
            // The permission text is cut at its last period instead of a colon.
            commGroupInfoList.Add(allowRs422ConfigurationChk.Text.Substring(0, allowRs422ConfigurationChk.Text.LastIndexOf(@".")));

            reportParameters.Add(new ReportParameter("CommunicationGroupCaptions", commGroupInfoList.ToArray()));

            List<string> commGroupValuesList = new List<string>();
            // Each SelectedItem is assumed set; the combos print their displayed text, not enum
            // names.
            commGroupValuesList.Add(baudRatePort1Cbo.SelectedItem.ToString());
            commGroupValuesList.Add(parityPort1Cbo.SelectedItem.ToString());
            commGroupValuesList.Add(stopBitsPort1Cbo.SelectedItem.ToString());
            commGroupValuesList.Add(modbusSlaveIdPort1Num.Value.ToString());
            // The delay is printed with its unit, for example "20 ms" if the unit label reads
            // "ms".
            commGroupValuesList.Add(responseDelayEdt.Text + @" " + responseDelayUnitLbl.Text);
            commGroupValuesList.Add(allowRs422ConfigurationChk.Checked ? yesNoSL.Items[0] : yesNoSL.Items[1]);

            // The final value repeats the channel 0 hardware flag after the six field values.
            commGroupValuesList.Add(_transducer.InternalsReader.CommChannelConfiguration.CommChannels[0].ChannelType != CommChannelType.NoHardware ? @"True" : @"False");

            reportParameters.Add(new ReportParameter("CommunicationGroupValues", commGroupValuesList.ToArray()));

            try
            {
                // Any error from the report is shown to the user instead of being raised.
                lp.SetParameters(reportParameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion Print


        #endregion

        #region Dispose
        /// <summary>
        /// Releases the resources used by this <see cref="CommunicationConfigFrame"/> class.
        /// </summary>
        /// <param name="disposing">Determines whether the managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container owns the tooltip, error provider, string lists and delay box,
            // so disposing it releases all of them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommunicationConfigFrame));
            this.communicationFrameTtp = new System.Windows.Forms.ToolTip(this.components);
            this.modbusSlaveIdPort1Num = new System.Windows.Forms.NumericUpDown();
            this.modbusSlaveIdPort2Num = new System.Windows.Forms.NumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.securityGB = new System.Windows.Forms.GroupBox();
            this.allowRs422ConfigurationChk = new System.Windows.Forms.CheckBox();
            this.port1GB = new System.Windows.Forms.GroupBox();
            this.stopBitsPort1Cbo = new System.Windows.Forms.ComboBox();
            this.stopBitsPort1Lbl = new System.Windows.Forms.Label();
            this.parityPort1Cbo = new System.Windows.Forms.ComboBox();
            this.parityPort1Lbl = new System.Windows.Forms.Label();
            this.modbusPort1GB = new System.Windows.Forms.GroupBox();
            this.responseDelayUnitLbl = new System.Windows.Forms.Label();
            this.responseDelayEdt = new Evnevio.Components.Common.UIntTextBox(this.components);
            this.responseDelayLbl = new System.Windows.Forms.Label();
            this.modbusSlaveIdPort1Lbl = new System.Windows.Forms.Label();
            this.baudRatePort1Cbo = new System.Windows.Forms.ComboBox();
            this.baudRatePort1Lbl = new System.Windows.Forms.Label();
            this.port2GB = new System.Windows.Forms.GroupBox();
            this.modbusPort2GB = new System.Windows.Forms.GroupBox();
            this.modbusSlaveIdPort2Lbl = new System.Windows.Forms.Label();
            this.baudRatePort2Cbo = new System.Windows.Forms.ComboBox();
            this.baudRatePort2Lbl = new System.Windows.Forms.Label();
            this.communicationFrameEpr = new System.Windows.Forms.ErrorProvider(this.components);
            this.paritySL = new ValneVik.Components.stringList(this.components);
            this.yesNoSL = new ValneVik.Components.stringList(this.components);
            this.toolTipSL = new ValneVik.Components.stringList(this.components);
            this.errorProviderSL = new ValneVik.Components.stringList(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modbusSlaveIdPort1Num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modbusSlaveIdPort2Num)).BeginInit();
            this.panel1.SuspendLayout();
            this.securityGB.SuspendLayout();
            this.port1GB.SuspendLayout();
            this.modbusPort1GB.SuspendLayout();
            this.port2GB.SuspendLayout();
            this.modbusPort2GB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.communicationFrameEpr)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // modbusSlaveIdPort1Num
            // 
            resources.ApplyResources(this.modbusSlaveIdPort1Num, "modbusSlaveIdPort1Num");
            this.modbusSlaveIdPort1Num.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.modbusSlaveIdPort1Num.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.modbusSlaveIdPort1Num.Name = "modbusSlaveIdPort1Num";
            this.communicationFrameTtp.SetToolTip(this.modbusSlaveIdPort1Num, resources.GetString("modbusSlaveIdPort1Num.ToolTip"));
            this.modbusSlaveIdPort1Num.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.modbusSlaveIdPort1Num.ValueChanged += new System.EventHandler(this.CheckChanged);
            // 
            // modbusSlaveIdPort2Num
            // 
            resources.ApplyResources(this.modbusSlaveIdPort2Num, "modbusSlaveIdPort2Num");
            this.modbusSlaveIdPort2Num.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.modbusSlaveIdPort2Num.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.modbusSlaveIdPort2Num.Name = "modbusSlaveIdPort2Num";
            this.communicationFrameTtp.SetToolTip(this.modbusSlaveIdPort2Num, resources.GetString("modbusSlaveIdPort2Num.ToolTip"));
            this.modbusSlaveIdPort2Num.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.modbusSlaveIdPort2Num.ValueChanged += new System.EventHandler(this.CheckChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.securityGB);
            this.panel1.Controls.Add(this.port1GB);
            this.panel1.Controls.Add(this.port2GB);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // securityGB
            // 
            resources.ApplyResources(this.securityGB, "securityGB");
            this.securityGB.Controls.Add(this.allowRs422ConfigurationChk);
            this.securityGB.MinimumSize = new System.Drawing.Size(432, 60);
            this.securityGB.Name = "securityGB";
            this.securityGB.TabStop = false;
            // 
            // allowRs422ConfigurationChk
            // 
            resources.ApplyResources(this.allowRs422ConfigurationChk, "allowRs422ConfigurationChk");
            this.allowRs422ConfigurationChk.Name = "allowRs422ConfigurationChk";
            this.allowRs422ConfigurationChk.UseVisualStyleBackColor = true;
            this.allowRs422ConfigurationChk.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // port1GB
            // 
            resources.ApplyResources(this.port1GB, "port1GB");
            this.port1GB.Controls.Add(this.stopBitsPort1Cbo);
            this.port1GB.Controls.Add(this.stopBitsPort1Lbl);
            this.port1GB.Controls.Add(this.parityPort1Cbo);
            this.port1GB.Controls.Add(this.parityPort1Lbl);
            this.port1GB.Controls.Add(this.modbusPort1GB);
            this.port1GB.Controls.Add(this.baudRatePort1Cbo);
            this.port1GB.Controls.Add(this.baudRatePort1Lbl);
            this.port1GB.MinimumSize = new System.Drawing.Size(432, 100);
            this.port1GB.Name = "port1GB";
            this.port1GB.TabStop = false;
            // 
            // stopBitsPort1Cbo
            // 
            this.stopBitsPort1Cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopBitsPort1Cbo.FormattingEnabled = true;
            this.stopBitsPort1Cbo.Items.AddRange(new object[] {
            resources.GetString("stopBitsPort1Cbo.Items"),
            resources.GetString("stopBitsPort1Cbo.Items1")});
            resources.ApplyResources(this.stopBitsPort1Cbo, "stopBitsPort1Cbo");
            this.stopBitsPort1Cbo.Name = "stopBitsPort1Cbo";
            this.stopBitsPort1Cbo.SelectedIndexChanged += new System.EventHandler(this.CheckChanged);
            // 
            // stopBitsPort1Lbl
            // 
            resources.ApplyResources(this.stopBitsPort1Lbl, "stopBitsPort1Lbl");
            this.stopBitsPort1Lbl.Name = "stopBitsPort1Lbl";
            // 
            // parityPort1Cbo
            // 
            this.parityPort1Cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parityPort1Cbo.FormattingEnabled = true;
            this.parityPort1Cbo.Items.AddRange(new object[] {
            resources.GetString("parityPort1Cbo.Items"),
            resources.GetString("parityPort1Cbo.Items1"),
            resources.GetString("parityPort1Cbo.Items2")});
            resources.ApplyResources(this.parityPort1Cbo, "parityPort1Cbo");
            this.parityPort1Cbo.Name = "parityPort1Cbo";
            this.parityPort1Cbo.SelectedIndexChanged += new System.EventHandler(this.CheckChanged);
            // 
            // parityPort1Lbl
            // 
            resources.ApplyResources(this.parityPort1Lbl, "parityPort1Lbl");
            this.parityPort1Lbl.Name = "parityPort1Lbl";
            // 
            // modbusPort1GB
            // 
            this.modbusPort1GB.Controls.Add(this.responseDelayUnitLbl);
            this.modbusPort1GB.Controls.Add(this.responseDelayEdt);
            this.modbusPort1GB.Controls.Add(this.responseDelayLbl);
            this.modbusPort1GB.Controls.Add(this.modbusSlaveIdPort1Num);
            this.modbusPort1GB.Controls.Add(this.modbusSlaveIdPort1Lbl);
            resources.ApplyResources(this.modbusPort1GB, "modbusPort1GB");
            this.modbusPort1GB.Name = "modbusPort1GB";
            this.modbusPort1GB.TabStop = false;
            // 
            // responseDelayUnitLbl
            // 
            resources.ApplyResources(this.responseDelayUnitLbl, "responseDelayUnitLbl");
            this.responseDelayUnitLbl.Name = "responseDelayUnitLbl";
            // 
            // responseDelayEdt
            // 
            this.responseDelayEdt.BackColor = System.Drawing.SystemColors.Window;
            this.responseDelayEdt.IsRequired = true;
            resources.ApplyResources(this.responseDelayEdt, "responseDelayEdt");
            this.responseDelayEdt.MaxValue = 4294967295U;
            this.responseDelayEdt.MinValue = ((uint)(0u));
            this.responseDelayEdt.Name = "responseDelayEdt";
            this.responseDelayEdt.Value = ((uint)(20u));
            this.responseDelayEdt.TextChanged += new System.EventHandler(this.CheckChanged);
            // 
            // responseDelayLbl
            // 
            resources.ApplyResources(this.responseDelayLbl, "responseDelayLbl");
            this.responseDelayLbl.Name = "responseDelayLbl";
            // 
            // modbusSlaveIdPort1Lbl
            // 
            resources.ApplyResources(this.modbusSlaveIdPort1Lbl, "modbusSlaveIdPort1Lbl");
            this.modbusSlaveIdPort1Lbl.Name = "modbusSlaveIdPort1Lbl";
            // 
            // baudRatePort1Cbo
            // 
            this.baudRatePort1Cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRatePort1Cbo.FormattingEnabled = true;
            this.baudRatePort1Cbo.Items.AddRange(new object[] {
            resources.GetString("baudRatePort1Cbo.Items"),
            resources.GetString("baudRatePort1Cbo.Items1"),
            resources.GetString("baudRatePort1Cbo.Items2"),
            resources.GetString("baudRatePort1Cbo.Items3"),
            resources.GetString("baudRatePort1Cbo.Items4"),
            resources.GetString("baudRatePort1Cbo.Items5")});
            resources.ApplyResources(this.baudRatePort1Cbo, "baudRatePort1Cbo");
            this.baudRatePort1Cbo.Name = "baudRatePort1Cbo";
            this.baudRatePort1Cbo.SelectedIndexChanged += new System.EventHandler(this.CheckChanged);
            // 
            // baudRatePort1Lbl
            // 
            resources.ApplyResources(this.baudRatePort1Lbl, "baudRatePort1Lbl");
            this.baudRatePort1Lbl.Name = "baudRatePort1Lbl";
            // 
            // port2GB
            // 
            resources.ApplyResources(this.port2GB, "port2GB");
            this.port2GB.Controls.Add(this.modbusPort2GB);
            this.port2GB.Controls.Add(this.baudRatePort2Cbo);
            this.port2GB.Controls.Add(this.baudRatePort2Lbl);
            this.port2GB.MinimumSize = new System.Drawing.Size(432, 100);
            this.port2GB.Name = "port2GB";
            this.port2GB.TabStop = false;
            // 
            // modbusPort2GB
            // 
            this.modbusPort2GB.Controls.Add(this.modbusSlaveIdPort2Num);
            this.modbusPort2GB.Controls.Add(this.modbusSlaveIdPort2Lbl);
            resources.ApplyResources(this.modbusPort2GB, "modbusPort2GB");
            this.modbusPort2GB.Name = "modbusPort2GB";
            this.modbusPort2GB.TabStop = false;
            // 
            // modbusSlaveIdPort2Lbl
            // 
            resources.ApplyResources(this.modbusSlaveIdPort2Lbl, "modbusSlaveIdPort2Lbl");
            this.modbusSlaveIdPort2Lbl.Name = "modbusSlaveIdPort2Lbl";
            // 
            // baudRatePort2Cbo
            // 
            this.baudRatePort2Cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRatePort2Cbo.FormattingEnabled = true;
            resources.ApplyResources(this.baudRatePort2Cbo, "baudRatePort2Cbo");
            this.baudRatePort2Cbo.Items.AddRange(new object[] {
            resources.GetString("baudRatePort2Cbo.Items"),
            resources.GetString("baudRatePort2Cbo.Items1"),
            resources.GetString("baudRatePort2Cbo.Items2"),
            resources.GetString("baudRatePort2Cbo.Items3"),
            resources.GetString("baudRatePort2Cbo.Items4"),
            resources.GetString("baudRatePort2Cbo.Items5")});
            this.baudRatePort2Cbo.Name = "baudRatePort2Cbo";
            this.baudRatePort2Cbo.SelectedIndexChanged += new System.EventHandler(this.CheckChanged);
            // 
            // baudRatePort2Lbl
            // 
            resources.ApplyResources(this.baudRatePort2Lbl, "baudRatePort2Lbl");
            this.baudRatePort2Lbl.Name = "baudRatePort2Lbl";
            // 
            // communicationFrameEpr
            // 
            this.communicationFrameEpr.ContainerControl = this;
            // 
            // paritySL
            // 
            resources.ApplyResources(this.paritySL, "paritySL");
            // 
            // yesNoSL
            // 
            resources.ApplyResources(this.yesNoSL, "yesNoSL");
            // 
            // toolTipSL
            // 
            resources.ApplyResources(this.toolTipSL, "toolTipSL");
            // 
            // errorProviderSL
            // 
            resources.ApplyResources(this.errorProviderSL, "errorProviderSL");
            // 
            // CommunicationConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Name = "CommunicationConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.CommunicationConfigFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modbusSlaveIdPort1Num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modbusSlaveIdPort2Num)).EndInit();
            this.panel1.ResumeLayout(false);
            this.securityGB.ResumeLayout(false);
            this.securityGB.PerformLayout();
            this.port1GB.ResumeLayout(false);
            this.port1GB.PerformLayout();
            this.modbusPort1GB.ResumeLayout(false);
            this.modbusPort1GB.PerformLayout();
            this.port2GB.ResumeLayout(false);
            this.port2GB.PerformLayout();
            this.modbusPort2GB.ResumeLayout(false);
            this.modbusPort2GB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.communicationFrameEpr)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
