/*
 * Shows the settings of a transducer's two digital outputs in two child controls and writes them
 * back to the device. BaseObject holds the transducer's DigitalOutputConfig. UpdateParameters
 * copies outputs 0 and 1 into controls 1 and 2, and each control's change event runs CheckChanged
 * to keep IsDirty current. The apply handler copies the control values into the config and writes
 * it, putting snapshots back if a write fails while connected. When the frame becomes visible it
 * starts the inherited background worker and enables and labels each control from the hardware
 * type of the matching digital channel; DoAddPrintParameters fills three report parameters from
 * the config, the channels and the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

using Evnevio.MeasuringEquipment;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Configuration;
using Evnevio.EvviFen.Communication;



using ValneVik.Properties;
using JalnoDor;
using Evnevio.Logging;
using System.Diagnostics;

namespace ValneVik.Frames.Config
{
    /// <summary>
    /// Represents the Digital Output Configuration Page.
    /// </summary>
    public partial class DigitalOutputConfigFrame : BasePTConfigFrame
    {
        #region Properties

        /// <summary>
        /// Config.
        /// </summary>
        internal DigitalOutputConfig Config
        {
            // Typed view of BaseObject; the cast throws InvalidCastException if BaseObject holds a
            // non-null object of another type.
            get { return (DigitalOutputConfig)BaseObject; }
            set { BaseObject = value; }
        }

        #endregion Properties

        #region Constructor(s) & Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="transducer">Transducer.</param>
        public DigitalOutputConfigFrame(ProTransducer transducer)
            : base()
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage(@"Creating Digital output config frame.",
                                               new StackFrame(true)));

            // The transducer and its output config are set before InitializeComponent, so they are
            // in place before the designer creates the controls and wires their handlers.
            _transducer = transducer;
            Config = _transducer.DigitalOutputConfig;

            InitializeComponent();

            MainFrame.LogDebugString(MainFrame.FormatLogMessage(@"Finished creating Digital output config frame.",
                                               new StackFrame(true)));
        }

        #endregion Constructor(s) & Destructor

        #region BasePTConfigFrame Event Handlers

        /// <summary>
        /// Save button click event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // Builds one DigitalOutputControlConfig per output from its current state before the
            // controls overwrite Config, so a failed write has something to put back.
            List<DigitalOutputControlConfig> original = new List<DigitalOutputControlConfig>();

            for (int i = 0; i < DigitalOutputConfig.NumberOfOutputs; i++)
            {
                original.Add(new DigitalOutputControlConfig(Config.DigitalOutput[i]));
            }
            
            // GetParameters fills the passed output object from the control, so control 1 maps to
            // output 0 and control 2 to output 1; this fixed pairing matches the two controls
            // built in the designer.
            digitalOutputConfigControl1.GetParameters(Config.DigitalOutput[0]);
            digitalOutputConfigControl2.GetParameters(Config.DigitalOutput[1]);

            // A failed write counts as an error only while connected; when disconnected the edited
            // values stay in Config and IsDirty is cleared as if the save succeeded.
            if (!Config.Write().Success() && _transducer.IsConnected)
            {
                MessageBox.Show(Resources.ApplyError,
                    Resources.ApplyErrorCaption, MessageBoxButtons.OK);

                for (int i = 0; i < DigitalOutputConfig.NumberOfOutputs; i++)
                {
                    // Puts the snapshot objects themselves into the output slots; the early return
                    // leaves IsDirty set and the controls still showing the edited values.
                    Config.DigitalOutput[i] = original[i];
                }

                return;
            }

            IsDirty = false;
        }

        #endregion BasePTConfigFrame Event Handlers

        #region Private Methods

        /// <summary>
        /// Extracts the control from the configuration frame.
        /// </summary>
        /// <param name="controlName">Name of the desired control.</param>
        private DigitalOutputConfigControl GetControl(string controlName)
        {
            // Matches on the Name given in the designer; an unknown name returns null, which
            // CheckChanged skips.
            if (digitalOutputConfigControl1.Name.Equals(controlName))
                return digitalOutputConfigControl1;

            if (digitalOutputConfigControl2.Name.Equals(controlName))
                return digitalOutputConfigControl2;

            return null;
        }

        /// <summary>
        /// Checks for changes in config frame parameters.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        protected override void CheckChanged(object sender, EventArgs e)
        {
            bool isChanged = false;

            for (int i = 0; i < DigitalOutputConfig.NumberOfOutputs; i++)
            {
                // Builds the name from a 1-based index: i = 0 looks up
                // "digitalOutputConfigControl1" and i = 1 looks up "digitalOutputConfigControl2".
                // Any output beyond the second finds no control and is skipped instead of failing.
                DigitalOutputConfigControl control = GetControl(string.Format(@"digitalOutputConfigControl{0}", i + 1));
                if (control != null)
                {
                    // OR-accumulation, so one differing control is enough: control 1 unchanged and
                    // control 2 changed gives false | true = true.
                    isChanged |= control.HasChanges(Config.DigitalOutput[i]);
                }                
            }

            IsDirty = isChanged;
        }

        /// <summary>
        /// Updates the frame parameters.
        /// </summary>
        protected override void UpdateParameters()
        {
            // Layout is suspended while both controls are refilled, and IsDirty is cleared because
            // the controls now match Config.
            this.SuspendLayout();
            digitalOutputConfigControl1.UpdateParameters(Config.DigitalOutput[0]);
            digitalOutputConfigControl2.UpdateParameters(Config.DigitalOutput[1]);
            IsDirty = false;
            this.ResumeLayout();
        }

        /// <summary>
        /// Sets the language for the current frame and all subcontrols.
        /// </summary>
        /// <param name="cultureInfo">Culture info that we are changing to.</param>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            // The base runs first; then each control's ComponentName is reloaded for the new
            // culture from the resources named after this frame's type.
            base.SetLanguage(cultureInfo);
            this.SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;

            ResourceManager res = new ResourceManager(this.GetType());

            Helpers.SetProperty(digitalOutputConfigControl1, "ComponentName", res, cultureInfo);
            Helpers.SetProperty(digitalOutputConfigControl2, "ComponentName", res, cultureInfo);

            this.ResumeLayout();
        }

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <returns>True, if success.</returns>
        protected override bool ReadConfiguration()
        {
            // The result is kept in the inherited _transmitResult. When disconnected, a read
            // reporting trNotConnected still returns true, so the frame opens with the values
            // Config already holds; any other failure returns false.
            _transmitResult = Config.Read();

            if (!_transducer.IsConnected &&
                 _transmitResult.Includes(TransmitResults.trNotConnected))
            {
                return true;
            }

            return _transmitResult.Success();
        }

        /// <summary>
        /// Based on how you scale the channels, enable/disable the components.
        /// </summary>
        private void EnableDisableComponent()
        {
            // Only channels 0 and 1 are checked, one for each control. A NoHardware channel
            // disables its control, and any other type enables it.
            Evnevio.EvviFen.DigitalHardware hardware = _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0];
            digitalOutputConfigControl1.Enabled = !hardware.HardwareType.Equals(DigitalHardwareType.NoHardware);

            hardware = _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1];
            digitalOutputConfigControl2.Enabled = !hardware.HardwareType.Equals(DigitalHardwareType.NoHardware);
        }

        /// <summary>
        /// Sets the names of the DigitalOutputControlConfig components based on the hardware type.
        /// </summary>
        private void SetComponentNames()
        {
            DigitalHardware hardware = _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0];

            // A channel with hardware is labelled "D1" plus its relay type; a type that is neither
            // NoHardware nor one of the two relay types leaves ComponentName unchanged.
            if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0].HardwareType != DigitalHardwareType.NoHardware)
            {
                if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0].HardwareType == DigitalHardwareType.Relay110V)
                {
                    digitalOutputConfigControl1.ComponentName = String.Format(Resources.OutputLabelTemplate, "D1", Resources.Relay110V);
                }
                else if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0].HardwareType == DigitalHardwareType.Relay230V)
                {
                    digitalOutputConfigControl1.ComponentName = String.Format(Resources.OutputLabelTemplate, "D1", Resources.Relay230V);
                }
            }
            else
            {
                // A missing channel still gets a label, built with the NoHardware text.
                digitalOutputConfigControl1.ComponentName = String.Format(Resources.OutputLabelTemplate, "D1", Resources.NoHardware);
            }

            hardware = _transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1];

            // Same rules for channel 1, labelled "D2" on the second control.
            if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1].HardwareType != DigitalHardwareType.NoHardware)
            {
                if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1].HardwareType == DigitalHardwareType.Relay110V)
                {
                    digitalOutputConfigControl2.ComponentName = String.Format(Resources.OutputLabelTemplate, "D2", Resources.Relay110V);
                }
                else if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1].HardwareType == DigitalHardwareType.Relay230V)
                {
                    digitalOutputConfigControl2.ComponentName = String.Format(Resources.OutputLabelTemplate, "D2", Resources.Relay230V);
                }
            }
            else
            {
                digitalOutputConfigControl2.ComponentName = String.Format(Resources.OutputLabelTemplate, "D2", Resources.NoHardware);
            }
        }

        #endregion  Private Methods

        #region Event handlers

        private void DigitalOutputConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The frame is enabled only when the transducer can commit changes. The
            // no-write-access label shows only when the transducer is connected but cannot commit.
            Enabled = _transducer.CanCommitChanges;

            ShowHideNoWriteAccessLabel(_transducer.IsConnected && !_transducer.CanCommitChanges);
            
            // In bootloader mode the outputs panel is hidden, the no-connection panel shows the
            // connection message, and no read is started.
            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                outputsPnl.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage2;
            }
            else
            {
                outputsPnl.Visible = true;
                noConnectionPnl.Visible = !outputsPnl.Visible;

                // VisibleChanged also fires on hide, so the read starts only when the frame is
                // shown. It is skipped while a read is running, because RunWorkerAsync throws
                // InvalidOperationException when the worker is busy.
                if (Visible && !backgroundWorker.IsBusy)
                {
                    Application.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;

                    // RunWorkerAsync returns at once, so the controls are enabled and named on the
                    // UI thread without waiting for the worker to finish.
                    backgroundWorker.RunWorkerAsync();
                    //after cursor is changed we have to disable the component
                    EnableDisableComponent();


                    SetComponentNames();
                }
            }
        }

        #endregion Event handlers

        #region IPrinter members

        public void DoAddPrintParameters(Microsoft.Reporting.WinForms.LocalReport lp)
        {
            // Read all parameters from flash memory if not read.
            if (Config.ReadTimeStamp == DateTime.MinValue)
            {
                // Config has never been read while ReadTimeStamp is DateTime.MinValue, so it is
                // read synchronously and the controls refreshed first; otherwise the report would
                // use the current control values.
                if (DoReadConfigurationParameters())
                {
                    UpdateParameters();
                }
            }

            List<Microsoft.Reporting.WinForms.ReportParameter> reportParameters = new List<Microsoft.Reporting.WinForms.ReportParameter>();
            List<String> reportDigitalOutputConfig = new List<string>();

            //Get the type for every abstract relay.
            for (int i = 0; i < Evnevio.EvviFen.Configuration.DigitalOutputConfig.NumberOfOutputs; i++)
            {
                // The report array is flat. The first NumberOfOutputs entries flag hardware per
                // channel and the next ones flag an EnergyPulse function: channel 0 relay, channel
                // 1 none, output 0 EnergyPulse and output 1 other give True, False, True, False.
                if (_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[i].HardwareType != DigitalHardwareType.NoHardware)
                    reportDigitalOutputConfig.Add("True");
                else
                    reportDigitalOutputConfig.Add("False");
            }
            //Get the function for every digital output.
            for (int i = 0; i < Evnevio.EvviFen.Configuration.DigitalOutputConfig.NumberOfOutputs; i++)
            {
                // Uses Config, not the controls, so unapplied edits do not affect these flags.
                if (Config.DigitalOutput[i].Function == DigitalOutputType.EnergyPulse)
                    reportDigitalOutputConfig.Add("True");
                else
                    reportDigitalOutputConfig.Add("False");
            }
            //Take the collected data and add it into the parameters of the report.
            reportParameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DigitalOutputConfig", reportDigitalOutputConfig.ToArray()));

            // Setting Up the Output controls
            SetComponentNames();

            //Get the captions definition from the control component and from another frame parameters and add it into parameters of the report.
            List<string> digitalOutputCaptions = new List<string>();
            // The captions list starts with the frame caption, then each control appends its own
            // in control order; the report reads them by position.
            digitalOutputCaptions.Add(Caption);
            digitalOutputConfigControl1.DoAddPrintParametersCaptions(digitalOutputCaptions);
            digitalOutputConfigControl2.DoAddPrintParametersCaptions(digitalOutputCaptions);

            reportParameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DigitalOutputCaptions", digitalOutputCaptions.ToArray()));

            //Get the group box values from the control component and add it into the parameters of the report.
            List<string> digitalOutputValues = new List<string>();
            // Values are appended in the same control order as the captions, so the two lists line
            // up.
            digitalOutputConfigControl1.DoAddPrintParametersValues(digitalOutputValues);
            digitalOutputConfigControl2.DoAddPrintParametersValues(digitalOutputValues);

            reportParameters.Add(new Microsoft.Reporting.WinForms.ReportParameter("DigitalOutputValues", digitalOutputValues.ToArray()));                 
                                       
            //Set up the parameters.
            try
            {
                // A failure while setting the parameters only shows the exception message, and the
                // method returns normally.
                lp.SetParameters(reportParameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        #endregion IPrinter members
    }
}
