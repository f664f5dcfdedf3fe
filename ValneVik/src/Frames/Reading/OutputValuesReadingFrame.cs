/*
 * Shows live analogue and digital output readings of a connected transducer in two list views, and
 * can save them to an XML file or pass them to a printed report. While the frame is visible, a
 * one-second timer reads the output values and the internal hardware configuration. On success,
 * UpdateParameters fills the grids, using instant measurement values converted by TransformValues
 * for the two measured-value columns. UpdateGridLabels builds the row captions from the hardware
 * configuration and the configured quantity or function, and these captions are also the labels
 * used when values are saved. The file name and measuring method are captured each time the frame
 * becomes visible, before the first read on that showing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JalnoDor;
using System.Globalization;
using ValneVik.Components;
using ValneVik.Common;
using System.Text;
using Evnevio.Logging;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Configuration;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Readers;
using System.IO;
using System.Reflection;
using Microsoft.Reporting.WinForms;
using System.Diagnostics;

namespace ValneVik.Frames.Reading
{
    public partial class OutputValuesReadingFrame : BasePTReadingFrame, IPrinting
    {
        #region Fields

        /// <summary>
        /// Target file for snapshot and continuous saves. This default is replaced by a name built
        /// from the serial number whenever the frame becomes visible.
        /// </summary>
        private string _fileName = "OutputValues.xml";

        /// <summary>
        /// Latest analogue output signal values, one per output. UpdateParameters replaces the list
        /// with the reader's list on each update, and it is locked while being displayed or saved.
        /// </summary>
        private List<float> _analogueValues = new List<float>();
        /// <summary>
        /// Latest digital output values, one per output. They are replaced and locked in the same
        /// way as the analogue values.
        /// </summary>
        private List<ushort> _digitalValues = new List<ushort>();

        /// <summary>
        /// Decides which current ratios TransformValues uses. It is re-read from the input
        /// configuration each time the frame becomes visible, so a change takes effect only on the
        /// next showing.
        /// </summary>
        private MeasuringMethod _measuringMethod = MeasuringMethod.ThreeElementAsymetricalY; // Default

        /// <summary>
        /// Background for blank cells of outputs that have hardware but are inactive.
        /// _disabledColor marks cells of outputs with no hardware.
        /// </summary>
        private Color _enabledColor = SystemColors.Window;
        private Color _disabledColor = Color.LightGray;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the transducer. No reading happens until the frame becomes visible and
        /// VisibleChanged starts the timer.
        /// </summary>
        public OutputValuesReadingFrame(ProTransducer transducer)
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Output values reader frame.", new StackFrame(true)));
            InitializeComponent();

            _transducer = transducer;
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Output values reader frame.", new StackFrame(true)));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes each row's first-column caption as the Output resource word plus A1..An or
        /// D1..Dn, followed by the configured quantity or function, or the no-hardware text when
        /// the channel has none. The enum value is cast to int and used as an index into the
        /// matching string list, so the list entries must follow the enum order. Each list view
        /// must already hold a row for every output index.
        /// </summary>
        private void UpdateGridLabels()
        {
            for (int i = 0; i < AnalogueOutputConfig.NumberOfOutputs; i++)
            {
                AnalogueHardware hardware = _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[i];
                
                StringBuilder sb = new StringBuilder();
                sb.Append(Properties.Resources.Output);
                sb.Append(string.Format(" A{0}", (i + 1)));
                sb.Append(" - ");

                if (hardware.HardwareType != AnalogueHardwareType.NoHardware)
                {
                    // Example: a quantity whose enum value is 3 shows the fourth entry of
                    // measurandLabelSL.
                    sb.Append(measurandLabelSL.Items[(int)_transducer.AnalogueOutputConfig.AnalogueOutput[i].Quantity]);
                }
                else 
                {
                    sb.Append(Properties.Resources.NoHardware);
                }

                analogueOutputLvw.Items[i].SubItems[0].Text = sb.ToString();

            }

            for (int i = 0; i < DigitalOutputConfig.NumberOfOutputs; i++)
            {
                DigitalHardware hardware = _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[i];
                
                StringBuilder sb = new StringBuilder();
                sb.Append(Properties.Resources.Output);
                sb.Append(string.Format(" D{0}", (i + 1)));
                sb.Append(" - ");

                if (hardware.HardwareType != DigitalHardwareType.NoHardware)
                {
                    sb.Append(digitalFunctionLabelSL.Items[(int)_transducer.DigitalOutputConfig.DigitalOutput[i].Function]);
                }
                else
                {
                    sb.Append(Properties.Resources.NoHardware);
                }

                digitalOutputLvw.Items[i].SubItems[0].Text = sb.ToString();
            }

        }

        /// <summary>
        /// When shown, this rebuilds the file name, caches the measuring method, reads once and
        /// starts the timer. When hidden, it stops the timer so a hidden frame does not keep
        /// reading. Layout is suspended around the whole update.
        /// </summary>
        private void OutputValuesReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            SuspendLayout();
            if (this.Visible)
            {

                StringBuilder sb = new StringBuilder("OutputValues (");

                // A customer serial number is used only when it is non-empty and does not start
                // with a null character; otherwise the factory serial is used. Example: serial
                // ABC12 gives "OutputValues (ABC12).xml".
                if (_transducer.GeneralConfig.CustomerSerialNumber.Length > 0 && !_transducer.GeneralConfig.CustomerSerialNumber.StartsWith("\0"))
                {
                    sb.Append(_transducer.GeneralConfig.CustomerSerialNumber);
                }
                else
                {
                    sb.Append(_transducer.InternalsReader.GetFormattedSerialNumber());
                }

                sb.Append(").xml");

                _fileName = sb.ToString();



                _measuringMethod = _transducer.InputConfig.MeasuringMethod;

                // Calling the handler directly fills the grids at once instead of after the first
                // 1000 ms interval.
                upDatetimer_Tick(this, null);
                upDatetimer.Start();

                // Labels are rebuilt after the read so they reflect the hardware configuration
                // just read by the internals reader. If that read returned early, the previous
                // configuration is used.
                UpdateGridLabels();

                analogueOutputLvw.Refresh();
                digitalOutputLvw.Refresh();
            }
            else
            {
                upDatetimer.Stop();
            }
            ResumeLayout();
        }

        /// <summary>
        /// Each tick first checks the connection. In bootloader mode, or when disconnected, it
        /// shows the no-connection panel with the matching message and returns without reading.
        /// Otherwise it reads the output values and the internal configuration and combines both
        /// results into one. On success the grid panel is shown and the grids are updated. On a
        /// not-connected result the no-connection message is shown. Any other failure leaves the
        /// current display unchanged.
        /// </summary>
        private void upDatetimer_Tick(object sender, EventArgs e)
        {
            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                // In every branch of this handler, panel1 is set to the opposite of the
                // no-connection panel, so only one of them is visible.
                panel1.Visible = !NoConnectionPanelVisible;

                blackInfoLbl.Text = Properties.Resources.ConnectionMessage2;
                return;
            }
            else if (!_transducer.IsConnected)
            {
                NoConnectionPanelVisible = true;
                panel1.Visible = !NoConnectionPanelVisible;

                blackInfoLbl.Text = Properties.Resources.ConnectionMessage1;
                return;
            }

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Reading new values at " + DateTime.Now.ToString() + ".", new StackFrame(true)));

            TransmitResult result = ReadConfiguration(_transducer.OutputValuesReader);
            result.Add(ReadConfiguration(_transducer.InternalsReader));

            if (result.Success())
            {
                NoConnectionPanelVisible = false;
                panel1.Visible = !NoConnectionPanelVisible;

                UpdateParameters();
            }
            else if (result.Includes(TransmitResults.trNotConnected))
            {
                NoConnectionPanelVisible = true;
                panel1.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Properties.Resources.ConnectionMessage1;
            }

            // Called after every attempted read, whatever its result, but not after the early
            // returns above.
            CheckReadSuccess();

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished reading new values at " + DateTime.Now.ToString() + ".", new StackFrame(true)));
        }

        /// <summary>
        /// Maps an output quantity to its Modbus input register, and then to that register's
        /// position in the instant values list.
        /// </summary>
        private int GetIndexFromModBusInputRegister(AnalogueOutputQuantity register)
        {
            return _transducer.InstantValuesReader.GetIndexFromModBusInputRegister(AnalogueOutputQuantityMapper.GetModBusInputRegister(register));
        }

        /// <summary>
        /// Position of a register's value in the instant values list, as reported by the instant
        /// values reader.
        /// </summary>
        private int GetIndexFromModBusInputRegister(ModBusInputRegister register)
        {
            return _transducer.InstantValuesReader.GetIndexFromModBusInputRegister(register);
        }

        /// <summary>
        /// Converts instant values in place by multiplying them by reciprocals of the configured
        /// ratios: voltages by 1/VoltageRatio[0], currents by 1/CurrentRatio, and powers by the
        /// product of both. Only the voltage, current, signed current and power registers listed
        /// below change; all other entries, such as THD values, keep their read value. Example:
        /// with VoltageRatio[0] = 100 and CurrentRatio[0] = 50, a voltage of 11000 becomes 110, a
        /// current of 250 becomes 5, and a power of 2750000 becomes 550. A ratio of zero gives an
        /// infinite float rather than an exception.
        /// </summary>
        private void TransformValues(ref List<float> values)
        {
            float voltageRatio = 1.0f / _transducer.InputConfig.VoltageRatio[0];
            float currentRatio1 = 1.0f / _transducer.InputConfig.CurrentRatio[0];
            float currentRatio2 = 1.0f / _transducer.InputConfig.CurrentRatio[0];
            float currentRatio3 = 1.0f / _transducer.InputConfig.CurrentRatio[0];
            float currentRatio4 = 1.0f / _transducer.InputConfig.CurrentRatio[0];

            // Only the Independent method uses a separate ratio per phase current: L1 takes
            // CurrentRatio[0], L2 takes [1] and L3 takes [2]. Every other method uses
            // CurrentRatio[0] for all phases.
            if (_measuringMethod == MeasuringMethod.Independent)
            {
                currentRatio2 = 1.0f / _transducer.InputConfig.CurrentRatio[0];
                currentRatio3 = 1.0f / _transducer.InputConfig.CurrentRatio[1];
                currentRatio4 = 1.0f / _transducer.InputConfig.CurrentRatio[2];
            }

            // Power depends on both voltage and current, so it uses the product of the two
            // reciprocals. It always takes the first current ratio, Independent included.
            float voltageCurrentRatio = voltageRatio * currentRatio1;

            float value;

            // Primary
            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1N)];
            // Each entry is read and written back at the same index, so transforming the same list
            // twice would apply the ratio twice.
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1N)] = value * voltageRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2N)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2N)] = value * voltageRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3N)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3N)] = value * voltageRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1L2)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL1L2)] = value * voltageRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2L3)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL2L3)] = value * voltageRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3L1)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.VoltageL3L1)] = value * voltageRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.Voltage)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.Voltage)] = value * voltageRatio;

            // Secondary
            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL1)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL1)] = value * currentRatio2;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL2)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL2)] = value * currentRatio3;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL3)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentL3)] = value * currentRatio4;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.Current)];
            // The total current uses currentRatio2, which is CurrentRatio[0] under every measuring
            // method.
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.Current)] = value * currentRatio2;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL1)];
            // Signed currents always use CurrentRatio[0], even for Independent.
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL1)] = value * currentRatio1;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL2)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL2)] = value * currentRatio1;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL3)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSignL3)] = value * currentRatio1;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSign)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.CurrentSign)] = value * currentRatio1;

            // Power
            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL1)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL1)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL2)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL2)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL3)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePowerL3)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePower)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ActivePower)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL1)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL1)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL2)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL2)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL3)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePowerL3)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePower)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ReactivePower)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL1)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL1)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL2)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL2)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL3)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPowerL3)] = value * voltageCurrentRatio;

            value = values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPower)];
            values[GetIndexFromModBusInputRegister(ModBusInputRegister.ApparentPower)] = value * voltageCurrentRatio;
        }

        /// <summary>
        /// Fills both grids from the readers after a successful timer read. Analogue rows update
        /// only when the instant values read succeeds and the output reader returned exactly one
        /// value per analogue output. In those rows, column 1 shows the raw instant value of the
        /// configured quantity, column 2 its transformed value, and column 3 the output signal
        /// itself. Digital rows show each output's value when the count matches. With continuous
        /// saving on, values are appended to the file after each update.
        /// </summary>
        protected override void UpdateParameters()
        {

            lock (_analogueValues)
            {
                // Analogue values
                _analogueValues = _transducer.OutputValuesReader.AnalogueValues;

                // A failed instant values read skips both the analogue grid update and the
                // continuous analogue save, leaving the previous values on screen.
                if (_transducer.InstantValuesReader.Read().Success())
                {
                    List<float> instantValues = _transducer.InstantValuesReader.Values;
                    // A copy is transformed so that the untouched instantValues can still fill the
                    // raw column.
                    List<float> transformedValues = new List<float>();
                    transformedValues.AddRange(instantValues);

                    TransformValues(ref transformedValues);

                    if (_analogueValues.Count == AnalogueOutputConfig.NumberOfOutputs)
                    {
                        analogueOutputLvw.SuspendLayout();

                        for (int i = 0; i < AnalogueOutputConfig.NumberOfOutputs; i++)
                        {
                            AnalogueHardware hardware = _transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[i];

                            // Rows pass here when the quantity is Inactive or higher and hardware
                            // exists. Quantities below Inactive, or channels without hardware,
                            // fall through to the blanking branch.
                            if (_transducer.AnalogueOutputConfig.AnalogueOutput[i].Quantity >= AnalogueOutputQuantity.Inactive &&
                                hardware.HardwareType != AnalogueHardwareType.NoHardware)
                            {
                                // Inactive rows still show the output signal column but leave both
                                // measured columns blank.
                                if (_transducer.AnalogueOutputConfig.AnalogueOutput[i].Quantity > AnalogueOutputQuantity.Inactive)
                                {
                                    ModBusInputRegister register = AnalogueOutputQuantityMapper.GetModBusInputRegister(_transducer.AnalogueOutputConfig.AnalogueOutput[i].Quantity);
                                    float value = instantValues[GetIndexFromModBusInputRegister(register)];
                                    float valueTransformed = transformedValues[GetIndexFromModBusInputRegister(register)];

                                    // Example for the THD cases: a read value of 0.035 is shown as
                                    // 3.5.
                                    switch (register)
                                    {
                                        case ModBusInputRegister.THDVoltageL1N:
                                        case ModBusInputRegister.THDVoltageL2N:
                                        case ModBusInputRegister.THDVoltageL3N:
                                        case ModBusInputRegister.THDCurrentL1:
                                        case ModBusInputRegister.THDCurrentL2:
                                        case ModBusInputRegister.THDCurrentL3:
                                        case ModBusInputRegister.THDVoltageL1L2:
                                        case ModBusInputRegister.THDVoltageL2L3:
                                        case ModBusInputRegister.THDVoltageL3L1:
                                            // Hard work around to display these values as a percentage.
                                            value *= 100.0f;
                                            valueTransformed *= 100.0f;
                                            break;
                                        default:
                                            break;
                                    }

                                    analogueOutputLvw.Items[i].SubItems[1].Text = DisplayValueHelper.FormatDisplayValue((double)value, UnitHelper.GetUnit(register));
                                    analogueOutputLvw.Items[i].SubItems[2].Text = DisplayValueHelper.FormatDisplayValue((double)valueTransformed, UnitHelper.GetUnit(register));
                                }
                                else
                                {
                                    analogueOutputLvw.Items[i].SubItems[1].Text = string.Empty;
                                    analogueOutputLvw.Items[i].SubItems[2].Text = string.Empty;
                                }

                                // Ampere hardware is formatted with the two extra arguments -3 and
                                // 18. Other hardware uses the default formatting for its electric
                                // unit.
                                if (hardware.HardwareType == AnalogueHardwareType.Ampere)
                                {
                                    analogueOutputLvw.Items[i].SubItems[3].Text = DisplayValueHelper.FormatDisplayValue((double)_analogueValues[i], hardware.ElectricUnit, -3, 18);
                                }
                                else
                                {
                                    analogueOutputLvw.Items[i].SubItems[3].Text = DisplayValueHelper.FormatDisplayValue((double)_analogueValues[i], hardware.ElectricUnit);
                                }
                            }
                            else
                            {
                                analogueOutputLvw.Items[i].SubItems[1].Text = string.Empty;
                                // Cells of channels without hardware are greyed. Inactive channels
                                // that have hardware get the normal window colour.
                                analogueOutputLvw.Items[i].SubItems[1].BackColor = hardware.HardwareType == AnalogueHardwareType.NoHardware ?
                                    _disabledColor : _enabledColor;

                                analogueOutputLvw.Items[i].SubItems[2].Text = string.Empty;
                                analogueOutputLvw.Items[i].SubItems[2].BackColor = hardware.HardwareType == AnalogueHardwareType.NoHardware ?
                                    _disabledColor : _enabledColor;

                                analogueOutputLvw.Items[i].SubItems[3].Text = string.Empty;
                                analogueOutputLvw.Items[i].SubItems[3].BackColor = hardware.HardwareType == AnalogueHardwareType.NoHardware ?
                                    _disabledColor : _enabledColor;
                            }

                            analogueOutputLvw.UpdateItem(i);
                        }
                        analogueOutputLvw.ResumeLayout();
                    }

                    // Continuous saving uses the current first-column captions as labels, so there
                    // must be one row per output. The raw output signal values are saved, not the
                    // measured values.
                    if (saveContinuouslyCbx.Checked)
                    {
                        List<string> labels = new List<string>();

                        for (int i = 0; i < AnalogueOutputConfig.NumberOfOutputs; i++)
                        {
                            labels.Add(analogueOutputLvw.Items[i].SubItems[0].Text);
                        }

                        // Runs even when the value count did not match and the grid was not
                        // updated.
                        XmlFileHelper.SaveValues<float>(XmlFileHelper.SaveMode.Continuous, _analogueValues, _fileName, "AnalogeValues", labels, InputReadingFrame.Output);
                    }
                }
            }

            lock (_digitalValues)
            {
                // Digital values
                _digitalValues = _transducer.OutputValuesReader.DigitalValues;

                // Rows refresh only when exactly one value per digital output was returned;
                // otherwise the grid keeps its previous text.
                if (_digitalValues.Count == DigitalOutputConfig.NumberOfOutputs)
                {
                    digitalOutputLvw.SuspendLayout();

                    for (int i = 0; i < DigitalOutputConfig.NumberOfOutputs; i++)
                    {
                        DigitalHardware hardware = _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[i];

                        // A row shows its value only when its function is not Inactive and
                        // hardware exists.
                        if (_transducer.DigitalOutputConfig.DigitalOutput[i].Function != DigitalOutputType.Inactive &&
                                    hardware.HardwareType != DigitalHardwareType.NoHardware)
                        {
                            digitalOutputLvw.Items[i].SubItems[1].Text = _digitalValues[i].ToString();
                        }
                        else
                        {
                            digitalOutputLvw.Items[i].SubItems[1].Text = string.Empty;
                            digitalOutputLvw.Items[i].SubItems[1].BackColor = hardware.HardwareType == DigitalHardwareType.NoHardware ?
                                    _disabledColor : _enabledColor;
                        }

                        digitalOutputLvw.UpdateItem(i);

                    }
                    digitalOutputLvw.ResumeLayout();
                }

                // Unlike the analogue save, this runs whether or not the instant values read
                // succeeded.
                if (saveContinuouslyCbx.Checked)
                {
                    List<string> labels = new List<string>();

                    for (int i = 0; i < DigitalOutputConfig.NumberOfOutputs; i++)
                    {
                        labels.Add(digitalOutputLvw.Items[i].SubItems[0].Text);
                    }

                    XmlFileHelper.SaveValues<UInt16>(XmlFileHelper.SaveMode.Continuous, _digitalValues, _fileName, "DigitalValues", labels, InputReadingFrame.Output);
                }
            }
        }

        /// <summary>
        /// After the base class and ApplyCulture apply the new culture, the composed row captions
        /// are rebuilt so they use the new culture's resource strings.
        /// </summary>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);

            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;

            Helpers.ApplyCulture(this, cultureInfo);

            UpdateGridLabels();

            ResumeLayout();
        }

        #region IPrinting

        /// <summary>
        /// Passes the grid contents to a report as named parameters. These are a branding logo
        /// path, a caption with the serial number, and one array per column whose first element is
        /// the column header followed by one cell per row. Rows are indexed directly, four analogue
        /// and two digital, matching the rows loaded from resources, so the grids must hold at
        /// least that many. Values are taken exactly as displayed, so blank cells print blank.
        /// </summary>
        public void DoAddPrintParameters(LocalReport lp)
        {
            List<ReportParameter> parameters = new List<ReportParameter>();

            List<string> brandingvalues = new List<string>();
            string directory = Directory.GetCurrentDirectory();

			// The logo is looked up in a Branding folder next to the executing assembly, not in
			// the current directory.
			string file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Branding\\PlugInLogo.gif");

            brandingvalues.Add(file);
            parameters.Add(new ReportParameter("BrandingValues", brandingvalues.ToArray()));

            string serialNumber = _transducer.GeneralConfig.CustomerSerialNumber;

            // Here only a blank or whitespace-only customer serial falls back to the factory
            // serial; the file name check in VisibleChanged also rejects a leading null character.
            if (serialNumber.Trim().Length == 0)
            {
                serialNumber = _transducer.InternalsReader.GetFormattedSerialNumber();
            }

            parameters.Add(new ReportParameter("Caption", Caption + " - " + serialNumber));

            List<string> analogueOutputCaption = new List<string>();
            analogueOutputCaption.Add(analogueOutputLvw.Columns[0].Text);
            // An item's Text is its first subitem, so these are the row captions built by
            // UpdateGridLabels.
            analogueOutputCaption.Add(analogueOutputLvw.Items[0].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[1].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[2].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[3].Text);

            parameters.Add(new ReportParameter("AnalogueOutputCaption", analogueOutputCaption.ToArray()));

            analogueOutputCaption.Clear();
            analogueOutputCaption.Add(analogueOutputLvw.Columns[1].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[0].SubItems[1].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[1].SubItems[1].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[2].SubItems[1].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[3].SubItems[1].Text);

            parameters.Add(new ReportParameter("PrimaryInputValues", analogueOutputCaption.ToArray()));

            analogueOutputCaption.Clear();
            analogueOutputCaption.Add(analogueOutputLvw.Columns[2].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[0].SubItems[2].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[1].SubItems[2].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[2].SubItems[2].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[3].SubItems[2].Text);

            parameters.Add(new ReportParameter("SecondaryInputValues", analogueOutputCaption.ToArray()));

            analogueOutputCaption.Clear();
            analogueOutputCaption.Add(analogueOutputLvw.Columns[3].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[0].SubItems[3].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[1].SubItems[3].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[2].SubItems[3].Text);
            analogueOutputCaption.Add(analogueOutputLvw.Items[3].SubItems[3].Text);

            parameters.Add(new ReportParameter("AnalogueOutput", analogueOutputCaption.ToArray()));

            List<string> DigitalOutputCaption = new List<string>();
            DigitalOutputCaption.Add(digitalOutputLvw.Columns[0].Text);
            DigitalOutputCaption.Add(digitalOutputLvw.Items[0].Text);
            DigitalOutputCaption.Add(digitalOutputLvw.Items[1].Text);

            parameters.Add(new ReportParameter("DigitalOutputCaption", DigitalOutputCaption.ToArray()));

            DigitalOutputCaption.Clear();
            DigitalOutputCaption.Add(digitalOutputLvw.Columns[1].Text);
            DigitalOutputCaption.Add(digitalOutputLvw.Items[0].SubItems[1].Text);
            DigitalOutputCaption.Add(digitalOutputLvw.Items[1].SubItems[1].Text);

            parameters.Add(new ReportParameter("DigitalOutput", DigitalOutputCaption.ToArray()));

            DigitalOutputCaption.Clear();
            // The print time is passed as a one-element array in the current culture's default
            // format.
            DigitalOutputCaption.Add(DateTime.Now.ToString());

            parameters.Add(new ReportParameter("DateTime", DigitalOutputCaption.ToArray()));

            try
            {
                // Any exception from setting the parameters is shown in a message box instead of
                // propagating to the caller.
                lp.SetParameters(parameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Writes the last kept values once, in snapshot mode, to the same file used by continuous
        /// saving, with the row captions as labels. These are the values from the last
        /// UpdateParameters, which may be stale if later reads failed.
        /// </summary>
        private void saveSnapshotBtn_Click(object sender, EventArgs e)
        {

            lock (_analogueValues)
            {
                List<string> labels = new List<string>();

                for (int i = 0; i < AnalogueOutputConfig.NumberOfOutputs; i++)
                {
                    labels.Add(analogueOutputLvw.Items[i].SubItems[0].Text);
                }

                XmlFileHelper.SaveValues<float>(XmlFileHelper.SaveMode.SnapShot, _analogueValues, _fileName, "AnalogeValues", labels, InputReadingFrame.Output);
            }

            lock (_digitalValues)
            {
                List<string> labels = new List<string>();

                for (int i = 0; i < DigitalOutputConfig.NumberOfOutputs; i++)
                {
                    labels.Add(digitalOutputLvw.Items[i].SubItems[0].Text);
                }

                XmlFileHelper.SaveValues<UInt16>(XmlFileHelper.SaveMode.SnapShot, _digitalValues, _fileName, "DigitalValues", labels, InputReadingFrame.Output);
            }
        }

        private void saveContinuouslyCbx_CheckedChanged(object sender, EventArgs e)
        {
            // The snapshot button is disabled while continuous saving is on, so only one save mode
            // is usable at a time.
            saveSnapshotBtn.Enabled = !saveContinuouslyCbx.Checked;
        }

        /// <summary>
        /// Forces both grids to repaint when the plug-in is activated.
        /// </summary>
        public override void DoActivatePlugIn()
        {
            base.DoActivatePlugIn();
            analogueOutputLvw.Invalidate();
            digitalOutputLvw.Invalidate();
        }

        /// <summary>
        /// Wired to the grid's Resize and VisibleChanged events, so the grid repaints after a size
        /// or visibility change.
        /// </summary>
        private void analogueOutputLvw_Invalidate(object sender, EventArgs e)
        {
            this.analogueOutputLvw.Invalidate();
        }

        /// <summary>
        /// Same repaint handling as the analogue grid, for the digital grid.
        /// </summary>
        private void digitalOutputLvw_Invalidate(object sender, EventArgs e)
        {
            this.digitalOutputLvw.Invalidate();
        }
        #endregion

        /// <summary>
        /// Disposing the components container also disposes the timer, tooltip and string lists
        /// created with it, which stops the update timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
    }
}
