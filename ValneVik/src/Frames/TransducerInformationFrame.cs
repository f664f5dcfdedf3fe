/*
 * Shows a transducer's internal data (serial number, firmware, and the hardware fitted on its
 * analogue, digital and communication channels) in a list view with fixed rows, and passes the
 * same rows to a report for printing. When the frame loads or becomes visible,
 * UpdateTransducerInfo reads the internals of the transducer behind the main frame's selected tree
 * node. On success, UpdateParameters writes each value into a set row using a running index.
 * DoAddPrintParameters reads again, then copies captions and values back out in the same row
 * order, so both indexers and the designer's row list must agree on that order. DCAux is set
 * during the update and read later when printing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using JalnoDor;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Configuration;

namespace ValneVik.Frames
{
    public partial class TransducerInformationFrame : BaseReadingFrame
    {
        /// <summary>
        /// Set by the owner through MainFrameHolder. The read, print and lock methods all reach the
        /// selected tree node through it, so it must be assigned before the frame loads or is
        /// shown.
        /// </summary>
        private MainFrame _mainFrame;
        /// <summary>
        /// Holds whether the last completed UpdateParameters found the _24_48 aux configuration
        /// type; printing turns it into "DCAux" or "ACAux".
        /// </summary>
        private Boolean _dCAux;

        public MainFrame MainFrameHolder
        {
            get { return _mainFrame; }

            internal set { _mainFrame = value; }
        }

        public Boolean DCAux
        {
            get { return _dCAux; }
            set { _dCAux = value; }
        }

        /// <summary>
        /// InitializeComponent creates the list rows from resources and hooks the Load and
        /// VisibleChanged handlers that drive the reads.
        /// </summary>
        public TransducerInformationFrame()
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Transducer information frame.", new StackFrame(true)));
            InitializeComponent();
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Transducer information frame.", new StackFrame(true)));
        }

        /// <summary>
        /// Reads the internals again from the selected node's transducer. On success it hides the
        /// no-connection panel and fills the rows. A not-connected result shows the panel and hides
        /// the group box. Any other failure changes neither the visibility nor the rows, so the
        /// previous text stays on screen.
        /// </summary>
        private void UpdateTransducerInfo()
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Updating Transducer information frame.", new StackFrame(true)));
            TransducerFrame tFrame = MainFrame.GetTransducerFrame(_mainFrame.treeNode.TreeView.SelectedNode);
            TransmitResult tR = tFrame.Transducer.InternalsReader.Read();
            if (tR.Success())
            {
                NoConnectionPanelVisible = false;
                generalGpb.Visible = !this.NoConnectionPanelVisible;

                this.UpdateParameters(tFrame.Transducer);
            }
            else if (tR.Includes(TransmitResults.trNotConnected))
            {
                NoConnectionPanelVisible = true;
                generalGpb.Visible = !NoConnectionPanelVisible;
            }
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished updating Transducer information frame.", new StackFrame(true)));
        }

        /// <summary>
        /// Walks the rows top to bottom with one counter i and writes column 1 only; rows that are
        /// skipped keep their text from the designer resources. Row map: 0 serial, 1 class, 2
        /// firmware, 3 branch, 4 OTP, 5 skipped, 6 port, 7 Modbus, 8 skipped, 9 PT code, then the
        /// analogue block, one skipped row, the digital block, one skipped row and two comm rows.
        /// </summary>
        private void UpdateParameters(ProTransducer transducer)
        {
            Int32 i = 0;  // Used as a screen position item tracker

            // Layout is suspended so the many text writes lead to a single relayout at the
            // ResumeLayout call at the end.
            this.transducerInfoLvw.SuspendLayout();
            Evnevio.EvviFen.Readers.InternalsReader internalsReader = transducer.InternalsReader;
            this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.GetFormattedSerialNumber();
            this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.ClassNumber.ClassNumberString;
            this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.FirmwareVersion.ToString();
            this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.FirmwareBranch.ToString();
            // An OTPVersion of exactly 65535 is shown as a dash rather than as a number.
            if (internalsReader.OTPVersion != 65535)
            {
                this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.OTPVersion.ToString();
            }
            else
            {
                this.transducerInfoLvw.Items[i++].SubItems[1].Text = "-";
            }
            i++;  // Skip Dual Firmware

            // PortIndex 1 shows "USB"; any other value, including 0, shows "RS485".
            this.transducerInfoLvw.Items[i++].SubItems[1].Text = (internalsReader.PortIndex == 1) ? "USB" : "RS485";
            this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.ModBusVersion.ToString();
            // Row 8 is passed over unchanged, so the PT code lands on row 9.
            i++;


            AnalogueHardwareConfiguration analogueHardwareConfiguration = internalsReader.AnalogueHardwareConfiguration;

            // PT code suffix rules. Independent measuring with the _24_48 aux type checks the
            // Quantity of analogue channels 0 to 2: all 20 appends -1121, all 5 appends -1122, and
            // any mix (for example 20, 20, 5) leaves the bare code. Independent measuring with
            // another aux type appends -1120. Any other measuring method shows the bare code. In
            // both branches, DCAux follows the aux type.
            if (transducer.InputConfig.MeasuringMethod.Equals(Evnevio.EvviFen.Communication.MeasuringMethod.Independent))
            {
                if (transducer.InternalsReader.AuxConfiguration.AuxConfigurationType.Equals(AuxConfigurationType._24_48))
                {
                    this.DCAux = true;

                    if ((analogueHardwareConfiguration.AnalogueChannels[0].Quantity == 20) && (analogueHardwareConfiguration.AnalogueChannels[1].Quantity == 20) && (analogueHardwareConfiguration.AnalogueChannels[2].Quantity == 20))
                    {
                        this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.PTCode + "-1121";
                    }
                    else
                        if ((analogueHardwareConfiguration.AnalogueChannels[0].Quantity == 5) && (analogueHardwareConfiguration.AnalogueChannels[1].Quantity == 5) && (analogueHardwareConfiguration.AnalogueChannels[2].Quantity == 5))
                        {
                            this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.PTCode + "-1122";
                        }
                        else
                        {
                            this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.PTCode;
                        }
                }
                else
                {
                    this.DCAux = false;
                    this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.PTCode + "-1120";
                }
            }
            else
            {
                this.transducerInfoLvw.Items[i++].SubItems[1].Text = internalsReader.PTCode;

                if (transducer.InternalsReader.AuxConfiguration.AuxConfigurationType.Equals(AuxConfigurationType._24_48))
                {
                    this.DCAux = true;
                }
                else
                {
                    this.DCAux = false;
                }
            }

            // Writes one row per analogue output, showing the range label and load resistance
            // joined by a space, or the NoHardware text. The indexing is fixed, so the channel
            // array needs at least NumberOfOutputs entries and the list view needs enough rows.
            for (Int32 channel = 0; channel < AnalogueOutputConfig.NumberOfOutputs; channel++)
            {
                if (analogueHardwareConfiguration.AnalogueChannels[channel].HardwareType != AnalogueHardwareType.NoHardware)
                {
                    this.transducerInfoLvw.Items[i++].SubItems[1].Text = analogueHardwareConfiguration.AnalogueChannels[channel].RangeLabel + " " + analogueHardwareConfiguration.AnalogueChannels[channel].LoadResistance;
                }
                else
                {
                    this.transducerInfoLvw.Items[i++].SubItems[1].Text = Properties.Resources.NoHardware;
                }
            }
            // The single row after the analogue block is left untouched.
            i++;

            DigitalHardwareConfiguration digitalHardwareConfiguration = internalsReader.DigitalHardwareConfiguration;
            // Only the two relay types get their own text; every other hardware type, not just
            // NoHardware, is shown as NoHardware.
            for (Int32 channel = 0; channel < DigitalOutputConfig.NumberOfOutputs; channel++)
            {
                if (digitalHardwareConfiguration.DigitalChannels[channel].HardwareType == DigitalHardwareType.Relay110V)
                {
                    this.transducerInfoLvw.Items[i++].SubItems[1].Text = Properties.Resources.Relay110V;
                }
                else
                    if (digitalHardwareConfiguration.DigitalChannels[channel].HardwareType == DigitalHardwareType.Relay230V)
                    {
                        this.transducerInfoLvw.Items[i++].SubItems[1].Text = Properties.Resources.Relay230V;
                    }
                    else
                    {
                        this.transducerInfoLvw.Items[i++].SubItems[1].Text = Properties.Resources.NoHardware;
                    }
            }
            i++;

            CommChannelConfiguration commChannelConfiguration = internalsReader.CommChannelConfiguration;
            // Exactly two comm rows are filled; the description is shown for any channel type
            // other than NoHardware.
            for (Int32 channel = 0; channel < 2; channel++)
            {
                if (commChannelConfiguration.CommChannels[channel].ChannelType != CommChannelType.NoHardware)
                {
                    this.transducerInfoLvw.Items[i++].SubItems[1].Text = commChannelConfiguration.CommChannels[channel].Description;
                }
                else
                {
                    this.transducerInfoLvw.Items[i++].SubItems[1].Text = Properties.Resources.NoHardware;
                }
            }

            this.transducerInfoLvw.ResumeLayout();
        }

        private void TransducerInformationFrame_Load(object sender, EventArgs e)
        {
            this.UpdateTransducerInfo();
        }

        /// <summary>
        /// Refreshes each time the frame becomes visible; becoming hidden triggers no read.
        /// </summary>
        private void TransducerInformationFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.UpdateTransducerInfo();
            }
        }

        /// <summary>
        /// Does nothing unless the selected transducer is connected. For product types other than
        /// DPT and STK, it writes one value at address 745 and then disconnects, so the transducer
        /// is left disconnected afterwards.
        /// </summary>
        public void Lock_DiscreteTransducer()
        {
            TransducerFrame tFrame = MainFrame.GetTransducerFrame(_mainFrame.treeNode.TreeView.SelectedNode);
            if (tFrame.Transducer.IsConnected)
            {
                Evnevio.EvviFen.Readers.InternalsReader internalsReader = tFrame.Transducer.InternalsReader;

                if ((internalsReader.ProductType.ProductType != "DPT") &&
                    (internalsReader.ProductType.ProductType != "STK"))
                {

                    TransmitResult writeResult = new TransmitResult();

                    // "Unlock" the internal transducer by setting the UU string.
                    writeResult.Add(tFrame.Transducer.WriteValues(745,
                        new UInt16[] { 0xAAAA }));

                    // End the connection
                    tFrame.Transducer.DisConnect();
                    writeResult.Success();
                }
            }
        }

        #region Printing Methods

        /// <summary>
        /// Fills the report's InformationGroupCaptions and InformationGroupValues array parameters
        /// from the list view, so it must read rows by the same index map as UpdateParameters. It
        /// reads four analogue rows and two output rows, so its positions match only while the
        /// configured output counts fill those same rows.
        /// </summary>
        public void DoAddPrintParameters(LocalReport lp)
        {
            // This makes sure we are using the latest values
            UpdateTransducerInfo();

            Int32 i = 0;  // Used as a screen position item tracker

            // If the refresh above fails, the rows keep their last text and printing goes ahead
            // with those values.
            List<ReportParameter> reportParameters = new List<ReportParameter>();

            List<string> infoGroupCaptions = new List<string>();

            TransducerFrame transducerFrame = MainFrame.GetTransducerFrame(_mainFrame.treeNode.TreeView.SelectedNode);

            // PT Name
            Int32 lastBreak = transducerFrame.Caption.LastIndexOf(" ");
            // Drops the last space-separated word of the frame caption. For example, "ABC 123"
            // gives index 3 and prints "ABC". With no space the index is -1, and with a leading
            // space only it is 0; in both cases it falls back to the full length, so the whole
            // caption is kept.
            lastBreak = lastBreak > 0 ? lastBreak : transducerFrame.Caption.Length;
            infoGroupCaptions.Add(transducerFrame.Caption.Substring(0, lastBreak));

            // SN
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Class
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // SW
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Branch
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // OTP
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Skips row 5 and the port row 6, so the port type is not printed.
            i += 2;

            // ModbusVer
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Skips row 8, the same row UpdateParameters leaves alone.
            i++;

            // PT code
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Analog0
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Analog1
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Analog2
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Analog Aux
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Skip column name
            i++;

            // Output 0
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Output 1
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Skip column name
            i++;

            // Serial Port 0
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // Serial Port 1
            infoGroupCaptions.Add(this.transducerInfoLvw.Items[i++].SubItems[0].Text);

            // The captions begin with the trimmed frame name, so the row captions sit one position
            // later than the matching row values.
            reportParameters.Add(new ReportParameter("InformationGroupCaptions", infoGroupCaptions.ToArray()));

            // Build a list of values
            i = 0;
            // The values restart at row 0 and have no entry for the frame name.
            List<string> infoGroupValues = new List<string>();

            // SN
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Class
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // SW
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Branch
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // OTP
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            i += 2;

            // ModbusVer
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            i++;

            // PT code
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Analog0
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Analog1
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Analog2
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Analog Aux
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Skip column name
            i++;

            // Output 0
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Output 1
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Skip column name
            i++;

            // Serial Port 0
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // Serial Port 1
            infoGroupValues.Add(this.transducerInfoLvw.Items[i++].SubItems[1].Text);

            // After the row values come the bare PT code, without the suffix added on screen, and
            // an aux tag taken from DCAux as set by the refresh above.
            infoGroupValues.Add(transducerFrame.Transducer.InternalsReader.PTCode);

            if (this.DCAux)
            {
                infoGroupValues.Add("DCAux");
            }
            else
            {
                infoGroupValues.Add("ACAux");
            }

            reportParameters.Add(new ReportParameter("InformationGroupValues", infoGroupValues.ToArray()));

            try
            {
                // A parameter error is shown in a message box and not rethrown, so the caller
                // carries on with the report.
                lp.SetParameters(reportParameters);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        #endregion //Printing Methods
    }
}
