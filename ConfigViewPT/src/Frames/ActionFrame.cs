/*
 * Runs the zero-adjustment (offset calibration) of a transducer's analogue outputs. A two-box item
 * code is split into fields that decide which output channels exist, and each channel gets a combo
 * box of target values. When the frame becomes visible it reads the device, shows or hides the
 * channel 3–4 panel, and enables only the outputs configured for a 4 to 20 range. Apply checks the
 * selections and asks for confirmation, then switches the device into calibration mode. For each
 * ticked channel it reads the old constant, has the transducer compute a new one, writes it back
 * if valid, and logs the transaction.
 */
namespace ConfigViewPT.Frames
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Globalization;
    using System.Resources;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using JalnoDor;
    using ConfigViewPT.Components;
    using ConfigViewPT.Properties;
    using Microsoft.Reporting.WinForms;
    using PTransducer;
    using PTransducer.Common;

    /// <summary>
    /// Frame to adjust the zero point of the analogue outputs.
    /// </summary>
    public partial class ActionFrame : BasePTConfigFrame
    {
        /// <summary>
        /// Fields filled by GetGeneralInfo from the typed item code. txtItemCode_TextChanged reads
        /// them to update the UI and the detail label. They keep their earlier values for any case
        /// GetGeneralInfo leaves unassigned.
        /// </summary>
        private Enum_MeasurementType _meastype;
        private Enum_NoOfOutput _noOfOP;
        private Enum_OutputType _opType;
        private Enum_MeasurementAccuracy _accClass;
        private Enum_FunctionType _function;
        private Enum_AuxPowerSupply _auxSupply;

        #region Fields

        /// <summary>
        /// Contains reference on each resource by it's name.
        /// </summary>
        private static ResourceManager resources = null;

        /// <summary>
        /// Contains current culture info.
        /// </summary>
        private CultureInfo _cultureInfo;

        /// <summary>
        /// Tool tip object.
        /// </summary>
        public static ToolTip ttp = null;

        /// <summary>
        /// Prod ver
        /// </summary>
        public static int productVersion;

        /// <summary>
        /// Min output
        /// </summary>
        private readonly decimal decMinOutputValue;

        /// <summary>
        /// Max output
        /// </summary>
        private readonly decimal decMaxOutputValue;

        #endregion

        #region  Transducer

        /// <summary>
        /// Gets or sets the Transducer
        /// </summary>
        public Transducer TransducerObj
        {
            // Casts the base frame's shared BaseObject. Every device call in this frame goes
            // through this property, not through the Transducer property.
            get { return (Transducer)this.BaseObject; }
            set { this.BaseObject = value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets the Transducer
        /// </summary>
        public Transducer Transducer
        {
            // Backed by _transducer, a separate instance from TransducerObj. Setting one does not
            // change the other.
            get { return this._transducer; }
            set { this._transducer = value; }
        }

        /// <summary>
        /// Occurs when the connection to the transducer is lost.
        /// </summary>
        public event DisconnectHandler onDisconnect;

        /// <summary>
        /// Starting with an empty delegate means raising the event never meets a null invocation
        /// list, even with no subscribers.
        /// </summary>
        public static event EventHandler SaveTransducerConfig = delegate { };

        /// <summary>
        /// Static, so every instance shares it. ActionFrame_VisibleChanged sets it to true just
        /// before calling Read.
        /// </summary>
        public static bool IsBackGroundWorkerStarts = false;

        /// <summary>
        /// IsViaConfigMaster
        /// </summary>
        public static bool IsConfigMasterCall = false;

        /// <summary>
        /// Constructer of the class.
        /// </summary>
        public ActionFrame(Transducer transducer)
        {
            // InitializeComponent must run before anything below, because the later steps touch
            // the controls it creates.
            this._transducer = new Transducer();
            this.InitializeComponent();
            // Goes to BaseObject and so replaces what the base frame works on. The _transducer
            // instance created above is not involved.
            this.TransducerObj = transducer;
            // The static resources field is shared by all instances. It is assigned again in
            // SetLanguage, so the most recently built frame decides which manager is in use.
            resources = new ResourceManager(this.GetType());
            ttp = new ToolTip();
            // Hooks this frame's apply handler to MainFrame's static ApplyConfiguration event. An
            // apply started from the main frame therefore runs the same zero-adjustment logic as
            // the Apply button.
            ConfigViewPT.MainFrame.ApplyConfiguration += this.applyBtn_Click;
            this.noConnectionPnl.Visible = false;
            MainFrame.LogDebugString(
                MainFrame.FormatLogMessage(
                    "Finished creating config frame.", new System.Diagnostics.StackFrame(true)));
            // The min and max must be set before SetLanguage below, which reaches FillOuputRange
            // through UpdateParameters. A missing setting gives a null string, which
            // Convert.ToDecimal turns into 0.
            this.decMinOutputValue = Convert.ToDecimal(ConfigurationManager.AppSettings["MIN_OUTPUT_VALUE"], CultureInfo.InvariantCulture);
            this.decMaxOutputValue = Convert.ToDecimal(ConfigurationManager.AppSettings["MAX_OUTPUT_VALUE"], CultureInfo.InvariantCulture);
            // Runs last so labels, the item code and the output lists are built with everything
            // above already in place.
            this.SetLanguage(Thread.CurrentThread.CurrentCulture);
        }

        private Transducer _transducer = new Transducer();

        /// <summary>
        /// Fills the output combo boxes with the selectable output values.
        /// </summary>
        private void FillOuputRange()
        {
            // Builds the list of selectable target values once and binds it to all four combo
            // boxes. Any exception is only logged.
            try
            {
                // A DataSource that is not null means the lists are already bound, so repeated
                // UpdateParameters calls skip the rebuild. SetLanguage clears DataSource to force
                // a rebuild.
                if (cmbOutput1.DataSource == null)
                {
                    decimal totalOutputValue = this.decMaxOutputValue - this.decMinOutputValue;
                    // Steps from the minimum in increments of 0.001 up to and including the
                    // maximum. For example, min 3.9 and max 4.1 give 201 entries. Using decimal
                    // keeps each step exact, so the maximum itself is reached and included.
                    decimal lastIndex = this.decMinOutputValue;
                    IList<string> outputValues = new List<string>();
                    do
                    {
                        // The value is formatted with the current culture. Apply later prints the
                        // selected string straight into the confirmation message and the log.
                        outputValues.Add(lastIndex.ToString());
                        lastIndex += 0.001m;
                    }
                    while (lastIndex <= this.decMaxOutputValue);

                    // Each combo box gets its own BindingSource over the same list. Each then has
                    // its own currency position, so choosing a value in one box does not move the
                    // others.
                    cmbOutput1.DataSource = new BindingSource(outputValues, null);
                    cmbOutput2.DataSource = new BindingSource(outputValues, null);
                    cmbOutput3.DataSource = new BindingSource(outputValues, null);
                    cmbOutput4.DataSource = new BindingSource(outputValues, null);
                }
            }
            catch (Exception ex)
            {
                FileLogger.WriteLog("ActionFrame_FillOuputRange :" + ex.Message);
            }
        }

        /// <summary>
        /// Implementation of custominsing mechanism.
        /// </summary>
        /// <param name="cultureInfo">Language for config frame.</param>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            // Unbinding all four boxes makes the next FillOuputRange call rebuild the value
            // strings under the new culture.
            cmbOutput1.DataSource = null;
            cmbOutput2.DataSource = null;
            cmbOutput3.DataSource = null;
            cmbOutput4.DataSource = null;

            // A culture the frame does not support falls back to the application's default
            // language setting. _cultureInfo records the one actually used.
            if (this.SupportsLanguage(cultureInfo))
            {
                base.SetLanguage(cultureInfo);
                this._cultureInfo = cultureInfo;
            }
            else
            {
                base.SetLanguage(Settings.Default.DefaultLanguage);
                this._cultureInfo = Settings.Default.DefaultLanguage;
            }

            resources = new ResourceManager(this.GetType());

            Helpers.ApplyCulture(this, cultureInfo);

            // Layout is suspended while label texts and visibility change, then resumed at the
            // end.
            this.SuspendLayout();
            this.grpBoxZeroAdjustment.Text = resources.GetString("ZeroAdjustment");
            this.lblPresentOutput1.Text = resources.GetString("PresentOutput1");
            this.lblPresentOutput2.Text = resources.GetString("PresentOutput2");
            this.lblPresentOutput3.Text = resources.GetString("PresentOutput3");
            this.lblPresentOutput4.Text = resources.GetString("PresentOutput4");
            this.lblPresentOutputRequired.Text = resources.GetString("PresentOutputRequired");
            this.lblNote.Text = resources.GetString("Note");

            // Shows a wait cursor and hides the content and button panels while UpdateParameters
            // reloads values, so the user does not see a half-updated frame.
            Application.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            this.bottomPanel.Visible = false;
            this.panel1.Visible = false;

            // UpdateParameters reads the item code and configuration from TransducerObj, refills
            // the output lists and sets control states.
            this.UpdateParameters();
            this.panel1.Visible = true;
            this.bottomPanel.Visible = true;

            Application.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
            this.ResumeLayout();
        }

        /// <summary>
        /// Event handler for the ActionFrame_VisibleChanged event
        /// </summary>
        private void ActionFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Runs each time the frame's visibility changes but does real work only when the frame
            // becomes visible. Exceptions are logged.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Syncs the base frame's connection flag with the device before the branches below
            // test it.
            base.IsPTConnected = this.TransducerObj.IsConnected;

            try
            {
                if (this.Visible)
                {
                    // MainFrame.IsXmlRead takes a separate path: the configuration is only shown
                    // from memory and no device read is done.
                    if (!MainFrame.IsXmlRead)
                    {
                        // The device read is skipped while the background worker is busy.
                        if (!this.backgroundWorker.IsBusy)
                        {
                            if (this.TransducerObj.IsConnected)
                            {
                                Application.UseWaitCursor = true;
                                Cursor.Current = Cursors.WaitCursor;
                                IsBackGroundWorkerStarts = true;
                                // Read comes from the base frame. It runs before the measurement
                                // type is checked, so the checks below use freshly read
                                // GeneralConfig values.
                                this.Read();
                                // Single-phase hides the channel 3–4 panel. Three-phase shows it.
                                // Any other type hides it and uses the DC help topic. Each branch
                                // also sets which help context the main window uses.
                                if (this.TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.SinglePhase)
                                {
                                    this.pnl3PhaseCtrl.Visible = false;
                                   BaseListboxFrame.HelpContextID = ((int)FrameType.ActionFrame).ToString();
                                }
                                else if (this.TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                                {
                                    this.pnl3PhaseCtrl.Visible = true;
                                   BaseListboxFrame.HelpContextID = ((int)FrameType.ActionMultipleFrame).ToString();
                                }
                                else
                                {
                                    this.pnl3PhaseCtrl.Visible = false;
                                   BaseListboxFrame.HelpContextID = ((int)FrameType.ActionDCFrame).ToString();
                                }
                                // Enables or disables each output's checkbox and combo box from
                                // the output ranges just read.
                                this.SetOutputMinMaxValue();

                            }
                            else
                            {
                                // With no device the frame only reflects the stored configuration,
                                // and the help context points to the system configuration topic.
                                this.UpdateParameters();
                                BaseListboxFrame.HelpContextID = ((int)FrameType.SystemConfigFrame).ToString();
                            }
                        }
                    }
                    else
                    {
                        // After an XML load the frame is refreshed. If a device is connected, the
                        // flag is cleared and the frame is marked dirty, so the loaded settings
                        // count as unsaved changes against the device.
                        this.UpdateParameters();
                        if (this.TransducerObj.IsConnected)
                        {
                            MainFrame.IsXmlRead = false;
                            this.IsDirty = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileLogger.WriteLog("ActionFrame_VisibleChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Applys the configuration.
        /// </summary>
        /// <param name="sender"> The sender</param>
        /// <param name="e">Event argument</param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // The concatenated item code is stored before any validation, so it is kept even when
            // the user cancels or a check fails below.
            this.TransducerObj.ItemCode = (this.txtItemCode1.Text +
                                              this.txtItemCode2.Text);
            StringBuilder successMessage = new StringBuilder();
            StringBuilder failedMessage = new StringBuilder();
            try
            {
                // At least one channel must be ticked. Each ticked channel then needs a selected
                // value, checked in order 1 to 4, and the first failure shows its message and
                // returns.
                if (!(this.chkChannel1.Checked || this.chkChannel2.Checked || this.chkChannel3.Checked || this.chkChannel4.Checked))
                {
                    MessageBox.Show(resources.GetString("SelectOutputError"), resources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (this.chkChannel1.Checked && this.cmbOutput1.SelectedItem == null)
                {
                    MessageBox.Show(resources.GetString("SelectOutput1Error"), resources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (this.chkChannel2.Checked && this.cmbOutput2.SelectedItem == null)
                {
                    MessageBox.Show(resources.GetString("SelectOutput2Error"), resources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (this.chkChannel3.Checked && this.cmbOutput3.SelectedItem == null)
                {
                    MessageBox.Show(resources.GetString("SelectOutput3Error"), resources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (this.chkChannel4.Checked && this.cmbOutput4.SelectedItem == null)
                {
                    MessageBox.Show(resources.GetString("SelectOutput4Error"), resources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The confirmation lists one line per ticked channel, with its selected value and
                // " mA". Nothing is written unless the user answers Yes. SelectedItem is safe to
                // use here because the checks above ensured it is not null for every ticked
                // channel.
                if (MessageBox.Show(resources.GetString("OutputSelect") + Environment.NewLine +
                                   (chkChannel1.Checked ?
                                   "\t " + resources.GetString("Output1") + this.cmbOutput1.SelectedItem.ToString() + " mA"
                                   + Environment.NewLine : "") +
                                   (chkChannel2.Checked ?
                                   "\t " + resources.GetString("Output2") + this.cmbOutput2.SelectedItem.ToString() + " mA"
                                   + Environment.NewLine : "") +
                                   (chkChannel3.Checked ?
                                   "\t " + resources.GetString("Output3") + this.cmbOutput3.SelectedItem.ToString() + " mA"
                                   + Environment.NewLine : "") +
                                   (chkChannel4.Checked ?
                                   "\t " + resources.GetString("Output4") + this.cmbOutput4.SelectedItem.ToString() + " mA"
                                   + Environment.NewLine : "") +
                                   Environment.NewLine +
                                   resources.GetString("SureToConfigureOutput"), resources.GetString("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (this.TransducerObj.IsConnected)
                    {

                        // The device must accept calibration mode before any constant is read or
                        // written. If it refuses, only the TransactionFailed message is shown.
                        if (this.TransducerObj.SetCalibrationMode())
                        {
                            // Three-phase devices process up to four channels. All other types
                            // process only channels 1 and 2, and ticks on channels 3 and 4 are
                            // ignored.
                            if (this.TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
                            {
                                if (this.chkChannel1.Checked)
                                {
                                    // Each channel uses its own fixed read string and its own
                                    // fixed write string. The value returned here is kept as the
                                    // old constant for the log.
                                    string oldCalibConstHexValue = this.TransducerObj.ReadWriteCalibConstant("08040104");
                                    TransZeroAdjustmentDTO transactionLog = new TransZeroAdjustmentDTO();
                                    transactionLog.ModifiedDate = System.DateTime.Now.ToString();
                                    transactionLog.SerialNumber = this.TransducerObj.GeneralConfig.SerialNo;
                                    transactionLog.PresentOutput = this.cmbOutput1.SelectedItem.ToString();
                                    transactionLog.OldCalibConstHex = oldCalibConstHexValue;
                                    transactionLog.ChannelType = "Channel1: DAC1";

                                    // The transducer computes the new constant from the old one
                                    // and the selected present output. IsValid on the returned
                                    // object decides whether anything is written.
                                    transactionLog = this.TransducerObj.CalculateNewCalibConstantValue(transactionLog);

                                    if (transactionLog.IsValid)
                                    {
                                        // The write string is the channel's write prefix followed
                                        // directly by the new constant in hex.
                                        this.TransducerObj.ReadWriteCalibConstant("08040204" + transactionLog.NewCalibConstHex);
                                        transactionLog.TransactionMessage = "Output 1 configured Successfully";
                                        successMessage.Append(resources.GetString("Output") + " 1");
                                    }
                                    else
                                    {
                                        transactionLog.TransactionMessage = "Output 1 configured failed";
                                        failedMessage.Append(resources.GetString("Output") + " 1");
                                    }

                                    // Every processed channel is logged, whether it succeeded or
                                    // failed, with its old constant, the selected output and the
                                    // outcome.
                                    FileLogger.WriteLogForRTUOffset(transactionLog);
                                }

                                if (this.chkChannel2.Checked)
                                {
                                    string oldCalibConstHexValue = this.TransducerObj.ReadWriteCalibConstant("080C0104");
                                    TransZeroAdjustmentDTO transactionLog = new TransZeroAdjustmentDTO();
                                    transactionLog.ModifiedDate = System.DateTime.Now.ToString();
                                    transactionLog.SerialNumber = this.TransducerObj.GeneralConfig.SerialNo;
                                    transactionLog.PresentOutput = this.cmbOutput2.SelectedItem.ToString();
                                    transactionLog.OldCalibConstHex = oldCalibConstHexValue;
                                    transactionLog.ChannelType = "Channel1: DAC2";

                                    transactionLog = this.TransducerObj.CalculateNewCalibConstantValue(transactionLog);

                                    if (transactionLog.IsValid)
                                    {
                                        this.TransducerObj.ReadWriteCalibConstant("080C0204" + transactionLog.NewCalibConstHex);
                                        transactionLog.TransactionMessage = "Output 2 configured Successfully";
                                        // Channels 2 to 4 prefix their name with ", ", so the
                                        // success and failure lists read as comma-separated
                                        // outputs.
                                        successMessage.Append(", " + resources.GetString("Output") + " 2");
                                    }
                                    else
                                    {
                                        transactionLog.TransactionMessage = "Output 2 configured failed";
                                        failedMessage.Append(", " + resources.GetString("Output") + " 2");
                                    }

                                    FileLogger.WriteLogForRTUOffset(transactionLog);
                                }

                                if (this.chkChannel3.Checked)
                                {
                                    string oldCalibConstHexValue = this.TransducerObj.ReadWriteCalibConstant("08140104");
                                    TransZeroAdjustmentDTO transactionLog = new TransZeroAdjustmentDTO();
                                    transactionLog.ModifiedDate = System.DateTime.Now.ToString();
                                    transactionLog.SerialNumber = this.TransducerObj.GeneralConfig.SerialNo;
                                    transactionLog.PresentOutput = this.cmbOutput3.SelectedItem.ToString();
                                    transactionLog.OldCalibConstHex = oldCalibConstHexValue;
                                    transactionLog.ChannelType = "Channel1: DAC3";

                                    transactionLog = this.TransducerObj.CalculateNewCalibConstantValue(transactionLog);

                                    if (transactionLog.IsValid)
                                    {
                                        this.TransducerObj.ReadWriteCalibConstant("08140204" + transactionLog.NewCalibConstHex);
                                        transactionLog.TransactionMessage = "Output 3 configured Successfully";
                                        successMessage.Append(", " + resources.GetString("Output") + " 3");
                                    }
                                    else
                                    {
                                        transactionLog.TransactionMessage = "Output 3 configured failed";
                                        failedMessage.Append(", " + resources.GetString("Output") + " 3");
                                    }

                                    FileLogger.WriteLogForRTUOffset(transactionLog);
                                }

                                if (this.chkChannel4.Checked)
                                {
                                    string oldCalibConstHexValue = this.TransducerObj.ReadWriteCalibConstant("081C0104");
                                    TransZeroAdjustmentDTO transactionLog = new TransZeroAdjustmentDTO();
                                    transactionLog.ModifiedDate = System.DateTime.Now.ToString();
                                    transactionLog.SerialNumber = this.TransducerObj.GeneralConfig.SerialNo;
                                    transactionLog.PresentOutput = this.cmbOutput4.SelectedItem.ToString();
                                    transactionLog.OldCalibConstHex = oldCalibConstHexValue;
                                    transactionLog.ChannelType = "Channel1: DAC4";

                                    transactionLog = this.TransducerObj.CalculateNewCalibConstantValue(transactionLog);

                                    if (transactionLog.IsValid)
                                    {
                                        this.TransducerObj.ReadWriteCalibConstant("081C0204" + transactionLog.NewCalibConstHex);
                                        transactionLog.TransactionMessage = "Output 4 configured Successfully";
                                        successMessage.Append(", " + resources.GetString("Output") + " 4");
                                    }
                                    else
                                    {
                                        transactionLog.TransactionMessage = "Output 4 configured failed";
                                        failedMessage.Append(", " + resources.GetString("Output") + " 4");
                                    }

                                    FileLogger.WriteLogForRTUOffset(transactionLog);
                                }
                            }
                            else
                            {
                                if (this.chkChannel1.Checked)
                                {
                                    // In the non-three-phase branch the read and write strings
                                    // come from int literals turned into strings with ToString.
                                    // The rest of each channel's steps match the three-phase
                                    // branch.
                                    int Value = 17080104;
                                    string oldCalibConstHexValue = this.TransducerObj.ReadWriteCalibConstant(Value.ToString());
                                    TransZeroAdjustmentDTO transactionLog = new TransZeroAdjustmentDTO();
                                    transactionLog.ModifiedDate = System.DateTime.Now.ToString();
                                    transactionLog.SerialNumber = this.TransducerObj.GeneralConfig.SerialNo;
                                    transactionLog.PresentOutput = this.cmbOutput1.SelectedItem.ToString();
                                    transactionLog.OldCalibConstHex = oldCalibConstHexValue;
                                    transactionLog.ChannelType = "Channel1: DAC1";

                                    transactionLog = this.TransducerObj.CalculateNewCalibConstantValue(transactionLog);

                                    if (transactionLog.IsValid)
                                    {
                                        int Value1 = 17080204;
                                        this.TransducerObj.ReadWriteCalibConstant(Value1.ToString() + transactionLog.NewCalibConstHex);
                                        transactionLog.TransactionMessage = "Output 1 configured Successfully";
                                        successMessage.Append(resources.GetString("Output") + " 1");
                                    }
                                    else
                                    {
                                        transactionLog.TransactionMessage = "Output 1 configured failed";
                                        failedMessage.Append(resources.GetString("Output") + " 1");
                                    }

                                    FileLogger.WriteLogForRTUOffset(transactionLog);
                                }

                                if (this.chkChannel2.Checked)
                                {
                                    int Value = 17140104;
                                    string oldCalibConstHexValue = this.TransducerObj.ReadWriteCalibConstant(Value.ToString());
                                    TransZeroAdjustmentDTO transactionLog = new TransZeroAdjustmentDTO();
                                    transactionLog.ModifiedDate = System.DateTime.Now.ToString();
                                    transactionLog.SerialNumber = this.TransducerObj.GeneralConfig.SerialNo;
                                    transactionLog.PresentOutput = this.cmbOutput2.SelectedItem.ToString();
                                    transactionLog.OldCalibConstHex = oldCalibConstHexValue;
                                    transactionLog.ChannelType = "Channel2: DAC2";

                                    transactionLog = this.TransducerObj.CalculateNewCalibConstantValue(transactionLog);

                                    if (transactionLog.IsValid)
                                    {
                                        int Value1 = 17140204;
                                        this.TransducerObj.ReadWriteCalibConstant(Value1.ToString() + transactionLog.NewCalibConstHex);
                                        transactionLog.TransactionMessage = "Output 2 configured Successfully";
                                        successMessage.Append(", " + resources.GetString("Output") + " 2");
                                    }
                                    else
                                    {
                                        transactionLog.TransactionMessage = "Output 2 configured failed";
                                        failedMessage.Append(", " + resources.GetString("Output") + " 2");
                                    }

                                    FileLogger.WriteLogForRTUOffset(transactionLog);
                                }
                            }

                            // Leaves calibration mode once all ticked channels are processed,
                            // before results are shown. If an exception occurs, the catch block
                            // below leaves the mode instead.
                            this.ExitTransactionMode();

                            // Successes and failures are reported in separate message boxes. A
                            // mixed run shows both, success first.
                            if (!string.IsNullOrEmpty(successMessage.ToString()))
                            {
                                MessageBox.Show(resources.GetString("ZeroAdjustmentSuccess") + "\n " + successMessage.ToString(), resources.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            if (!string.IsNullOrEmpty(failedMessage.ToString()))
                            {
                                MessageBox.Show(resources.GetString("ZeroAdjustmentFailed") + "\n " + failedMessage.ToString(), resources.GetString("Failed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("TransactionFailed"), resources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(resources.GetString("ConnectionFailed"), resources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception during apply, a connected device is taken out of calibration
                // mode and subscribers are told through onDisconnect. The exception is then
                // logged.
                if (this.TransducerObj.IsConnected)
                {
                    this.TransducerObj.ExitCalibrationMode();
                    if (this.onDisconnect != null)
                    {
                        this.onDisconnect.Invoke();
                    }
                }

                FileLogger.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Leaves calibration mode only when the device is still connected.
        /// </summary>
        private void ExitTransactionMode()
        {
            if (this.TransducerObj.IsConnected)
            {
                this.TransducerObj.ExitCalibrationMode();
            }
        }

        /// <summary>
        /// Updates all ui component.
        /// </summary>
        protected override void UpdateParameters()
        {
            // Refreshes the frame from TransducerObj's stored configuration, whether or not a
            // device is connected.
            try
            {
                // An item code that fails validation shows InvalidProductCode and changes nothing
                // else.
                if (ItemCodeHandler.ValidateItemCode_New(this.TransducerObj.ItemCode))
                {
                    // Connected devices take the product version from the firmware configuration
                    // version and enable Apply. Offline, the software configuration version is
                    // used and Apply is disabled.
                    if (this.TransducerObj.IsConnected)
                    {
                        productVersion = Convert.ToInt32(this.TransducerObj.GeneralConfig.FwConfigurationVersion);
                        this.applyBtn.Enabled = true;
                    }
                    else
                    {
                        productVersion = Convert.ToInt32(this.TransducerObj.GeneralConfig.SwConfigurationVersion);
                        this.applyBtn.Enabled = false;
                    }

                    // The stored code is split as 6 + 3 characters, the same lengths
                    // txtItemCode_TextChanged requires. Setting each Text raises that handler,
                    // which re-derives the item code fields.
                    this.txtItemCode1.Text = this.TransducerObj.ItemCode.Substring(0, 6);
                    this.txtItemCode2.Text = this.TransducerObj.ItemCode.Substring(6, 3);

                    // Builds the detail line from the configured measurement type, auxiliary
                    // supply, number of outputs, output type, accuracy and function. The output
                    // type is in parentheses and is described without the resource manager.
                    this.lblTransducerDetail.Text = EnumCommonFunctions.GetEnumDescription(
    this.TransducerObj.GeneralConfig.MeasurmentType, resources)
                                    + " ,  " + EnumCommonFunctions.GetEnumDescription(this.TransducerObj.GeneralConfig.AuxType, resources) + " ,  "
                                    + EnumCommonFunctions.GetEnumDescription(this.TransducerObj.GeneralConfig.NrOfOutput, resources)
                                    + " (" + EnumCommonFunctions.GetEnumDescription(this.TransducerObj.GeneralConfig.OutputType)
                                    + "),  " + EnumCommonFunctions.GetEnumDescription(this.TransducerObj.GeneralConfig.MeasurementAccuracy, resources)
                                    + " ,  " + EnumCommonFunctions.GetEnumDescription(this.TransducerObj.GeneralConfig.FunctionType, resources)
                                    + " " + Resources.Transducer;

                    // Fills the target value lists once, after the code is known to be valid.
                    // Later calls do nothing until SetLanguage clears the data sources.
                    this.FillOuputRange();

                    this.UpdateUI(this.TransducerObj.GeneralConfig.MeasurmentType,
                                     this.TransducerObj.GeneralConfig.AuxType,
                                     this.TransducerObj.GeneralConfig.NrOfOutput,
                                     this.TransducerObj.GeneralConfig.FunctionType,
                                     this.TransducerObj.InputOutputConfig.MeasuringMethod,
                                     Enum_Measurand.None);

                    this.UpdateToolTip();
                }
                else
                {
                    MessageBox.Show(resources.GetString("InvalidProductCode"));
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Updates the UI
        /// </summary>
        /// <param name="measType">Measurement type</param>
        /// <param name="auxSupply">Aux supply</param>
        /// <param name="no_of_OP">No of output</param>
        /// <param name="function">Function type</param>
        /// <param name="measuringMethod">Measuring method</param>
        /// <param name="measurand">Measurand</param>
        private void UpdateUI(Enum_MeasurementType measType, Enum_AuxPowerSupply auxSupply, Enum_NoOfOutput no_of_OP, Enum_FunctionType function,
           Enum_MeasuringMethod measuringMethod, Enum_Measurand measurand = Enum_Measurand.None)
        {
            // This local manager shadows the static field and is built for ConfigFrame, so the
            // Apply button text comes from ConfigFrame's resources.
            ResourceManager resources = new ResourceManager(typeof(ConfigFrame));

            this.pnlOutput.Enabled = true;
            this.lblInvalidItemcode.Visible = false;

            // When called through the config master, both item code boxes are locked. Otherwise
            // they can be edited only while no device is connected.
            if (IsConfigMasterCall)
            {
                this.txtItemCode1.Enabled = false;
                this.txtItemCode2.Enabled = false;
            }
            else
            {
                this.txtItemCode1.Enabled = this.TransducerObj.IsConnected ? false : true;
                this.txtItemCode2.Enabled = this.TransducerObj.IsConnected ? false : true;
            }

            // Single-phase and ResistanceT hide the channel 3–4 panel and three-phase shows it.
            // Any other type leaves the panel's visibility as it was.
            if (measType == Enum_MeasurementType.SinglePhase || measType == Enum_MeasurementType.ResistanceT)
            {
                this.pnl3PhaseCtrl.Visible = false;
            }
            else if (measType == Enum_MeasurementType.ThreePhase)
            {
                this.pnl3PhaseCtrl.Visible = true;
            }

            // This frame has no separate read action, so the Read button stays hidden. Apply is
            // enabled only with a live connection.
            this.readBtn.Visible = false;
            this.applyBtn.Text = resources.GetString("Apply");
            this.applyBtn.Enabled = this.TransducerObj.IsConnected ? true : false;
        }

        private void UpdateToolTip()
        {
            ResourceManager resources = new ResourceManager(this.GetType());
        }

        /// <summary>
        /// Checks if there are changes in comm properties.
        /// </summary>
        /// <returns>True if changes are made otherwise returns False.</returns>
        internal bool HasChanges(InputOutputConfig ioConfig)
        {
            return false;
        }

        /// <summary>
        /// Gets the Communication Config.
        /// </summary>
        protected void GetParameters(ref InputOutputConfig ioConfig)
        {
        }

        #region Event Handlers

        /// <summary>
        /// Event handler for the txtItemCode_TextChanged event
        /// </summary>
        private void txtItemCode_TextChanged(object sender, EventArgs e)
        {
            // Both boxes must be full before validating: 6 characters in the first and 3 in the
            // second. Until then the outputs and Apply are disabled and the invalid-code label is
            // shown.
            if (this.txtItemCode1.TextLength < 6 || this.txtItemCode2.TextLength < 3)
            {
                this.pnlOutput.Enabled = false;
                this.lblInvalidItemcode.Visible = true;
                this.applyBtn.Enabled = false;
                return;
            }

            // A valid full code is decoded by GetGeneralInfo into the _meastype and related
            // fields, which then drive UpdateUI and the detail label.
            if (ItemCodeHandler.ValidateItemCode_New(this.txtItemCode1.Text + this.txtItemCode2.Text))
            {
                this.pnlOutput.Enabled = true;
                this.lblInvalidItemcode.Visible = false;
                this.GetGeneralInfo();
                this.UpdateUI(this._meastype,
                                  this._auxSupply,
                                  this._noOfOP,
                                  this._function,
                                  Enum_MeasuringMethod.ThreeElement);

                // Chooses the measuring method and wiring that match the decoded measurement type:
                // single-phase, three-phase, or the resistance default for all other types.
                if (_meastype == Enum_MeasurementType.SinglePhase)
                {
                    Transducer.GetMeasuringMethodWithWiring(Enum_MeasuringMethod.SinglePhase, Enum_Wiring.L1);
                }
                else if (_meastype == Enum_MeasurementType.ThreePhase)
                {
                    Transducer.GetMeasuringMethodWithWiring(Enum_MeasuringMethod.ThreeElement, Enum_Wiring.AsymmetricY);
                }
                else
                {
                    Transducer.GetMeasuringMethodWithWiring(Enum_MeasuringMethod.TwoThreeWire, Enum_Wiring.PT100);
                }

                // Unlike UpdateParameters, this label is built from the fields decoded from the
                // typed code, not from the device configuration.
                this.lblTransducerDetail.Text = EnumCommonFunctions.GetEnumDescription(this._meastype, resources) + " ,  " + EnumCommonFunctions.GetEnumDescription(this._auxSupply, resources) + " ,  "
                                  + EnumCommonFunctions.GetEnumDescription(this._noOfOP, resources)
                                  + " (" + EnumCommonFunctions.GetEnumDescription(this._opType)
                                  + "),  " + EnumCommonFunctions.GetEnumDescription(this._accClass, resources) + " ,  "
                                  + EnumCommonFunctions.GetEnumDescription(this._function, resources) + " " + Properties.Resources.Transducer;
            }
            else
            {
                this.pnlOutput.Enabled = false;
                this.lblInvalidItemcode.Visible = true;
                this.applyBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Event handler for the txtItemCode_KeyPress event
        /// </summary>
        private void txtItemCode1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only characters in this list and Backspace are accepted. Upper-casing first means a
            // lower-case letter is accepted when its upper-case form is in the list. Setting
            // Handled drops the keystroke.
            string itemCode = "1234678DCWPTR";

            if (!itemCode.Contains(e.KeyChar.ToString().ToUpper()))
            {
                if ((int)e.KeyChar != (int)Keys.Back)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Event handler for the txtItemCode_KeyPress event
        /// </summary>
        private void txtItemCode2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same filtering as the first box, but with the second box's own character list.
            string itemCode = "123567890F";
            if (!itemCode.Contains(e.KeyChar.ToString().ToUpper()))
            {
                if ((int)e.KeyChar != (int)Keys.Back)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Reads the transducer configuration
        /// </summary>
        /// <returns>Retuen true if no exception</returns>
        protected override bool ReadConfiguration()
        {
            // Returns true only after a successful device read, or when no device is connected and
            // there is nothing to read.
            bool returnValue = false;

            try
            {
                if (this.TransducerObj.IsConnected)
                {
                    returnValue = this.TransducerObj.ReadConfiguration();

                    if (!returnValue)
                    {
                        return false;
                    }
                }
                else
                {
                    returnValue = true;
                }
            }
            catch (Exception er)
            {
                // A failed read with a live connection is treated as a lost connection and
                // reported through onDisconnect. The method logs the error and returns false.
                if (this.TransducerObj.IsConnected && this.onDisconnect != null)
                {
                    this.onDisconnect.Invoke();
                }

                FileLogger.WriteLog(er.ToString());
                return false;
            }

            return returnValue;
        }
        #endregion

        /// <summary>
        /// Gt the range of the output
        /// </summary>
        private void SetOutputMinMaxValue()
        {
            // An output is enabled only when its configured minimum prints as exactly "4" and its
            // maximum as exactly "20". For example, a range of 4 to 20 enables the output and 0 to
            // 20 disables it. Three-phase devices check four outputs and also require the Current
            // output type. Other devices check outputs 1 and 2 only.
            if (this.TransducerObj.GeneralConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
            {
                // The comparison is on string forms, so a value has to format exactly as "4" or
                // "20" to match.
                if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[0].OutputMinValue.ToString(), "4"))
                {
                    if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[0].OutputMaxValue.ToString(), "20") &&
                         this.TransducerObj.GeneralConfig.OutputType == Enum_OutputType.Current)
                    {
                        this.EnabledDisabledControl(true, 1);
                    }
                    else
                    {
                        this.EnabledDisabledControl(false, 1);
                    }
                }
                else
                {
                    this.EnabledDisabledControl(false, 1);
                }

                if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[1].OutputMinValue.ToString(), "4"))
                {
                    if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[1].OutputMaxValue.ToString(), "20") &&
                        this.TransducerObj.GeneralConfig.OutputType == Enum_OutputType.Current)
                    {
                        this.EnabledDisabledControl(true, 2);
                    }
                    else
                    {
                        this.EnabledDisabledControl(false, 2);
                    }
                }
                else
                {
                    this.EnabledDisabledControl(false, 2);
                }

                if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[2].OutputMinValue.ToString(), "4"))
                {
                    if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[2].OutputMaxValue.ToString(), "20") &&
                        this.TransducerObj.GeneralConfig.OutputType == Enum_OutputType.Current)
                    {
                        this.EnabledDisabledControl(true, 3);
                    }
                    else
                    {
                        this.EnabledDisabledControl(false, 3);
                    }
                }
                else
                {
                    this.EnabledDisabledControl(false, 3);
                }

                if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[3].OutputMinValue.ToString(), "4"))
                {
                    if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[3].OutputMaxValue.ToString(), "20") &&
                        this.TransducerObj.GeneralConfig.OutputType == Enum_OutputType.Current)
                    {
                        this.EnabledDisabledControl(true, 4);
                    }
                    else
                    {
                        this.EnabledDisabledControl(false, 4);
                    }
                }
                else
                {
                    this.EnabledDisabledControl(false, 4);
                }
            }
            else
            {
                if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[0].OutputMinValue.ToString(), "4"))
                {
                    if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[0].OutputMaxValue.ToString(), "20"))
                    {
                        this.EnabledDisabledControl(true, 1);
                    }
                    else
                    {
                        this.EnabledDisabledControl(false, 1);
                    }
                }
                else
                {
                    this.EnabledDisabledControl(false, 1);
                }
                if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[1].OutputMinValue.ToString(), "4"))
                {
                    if (string.Equals(this.TransducerObj.InputOutputConfig.AnalogueOutput[1].OutputMaxValue.ToString(), "20"))
                    {
                        this.EnabledDisabledControl(true, 2);
                    }
                    else
                    {
                        this.EnabledDisabledControl(false, 2);
                    }
                }
                else
                {
                    this.EnabledDisabledControl(false, 2);
                }
            }
        }

        /// <summary>
        /// Gets the measurement type,output type from the item code
        /// </summary>
        public void GetGeneralInfo()
        {
            // Reads fixed positions of the first box: indexes 0–2 give the prefix, 3 the auxiliary
            // supply, 4 the output code and 5 the hardware configuration. The caller has already
            // checked that the text is 6 characters long.
            string item = this.txtItemCode1.Text.Substring(0, 3);
            // Convert.ToInt32 on a one-character string expects a digit. Any other character
            // throws FormatException.
            Enum_HWConfiguration hwconfig = (Enum_HWConfiguration)Convert.ToInt32(this.txtItemCode1.Text.Substring(5, 1));

            // "PT3" always means three-phase, while "DPT" means three-phase only with the _3P
            // hardware configuration. "PT1" or "DPT" with the Resistance configuration gives
            // ResistanceT, and anything else is single-phase.
            if (item == "PT3" || (item == "DPT" && hwconfig == Enum_HWConfiguration._3P))
            {
                _meastype = Enum_MeasurementType.ThreePhase;
            }
            else if ((item == "PT1" || item == "DPT") && hwconfig == Enum_HWConfiguration.Resistance)
            {
                _meastype = Enum_MeasurementType.ResistanceT;
            }
            else
            {
                _meastype = Enum_MeasurementType.SinglePhase;
            }

            int output = Convert.ToInt32(txtItemCode1.Text.Substring(4, 1));
            switch (output)
            {
                // Output code 1 sets current with two outputs only for single-phase or resistance
                // devices. For three-phase, _opType and _noOfOP keep their previous values.
                case 1:
                    if (_meastype == Enum_MeasurementType.SinglePhase || _meastype == Enum_MeasurementType.ResistanceT)
                    {
                        _opType = Enum_OutputType.Current;
                        _noOfOP = Enum_NoOfOutput.Two;
                    }
                    break;
                case 2:
                    if (_meastype == Enum_MeasurementType.SinglePhase || _meastype == Enum_MeasurementType.ResistanceT)
                    {
                        _opType = Enum_OutputType.Voltage;
                        _noOfOP = Enum_NoOfOutput.Two;
                    }
                    else
                    {
                        _noOfOP = Enum_NoOfOutput.Two;
                        _opType = Enum_OutputType.Current;
                    }
                    break;
                case 3:
                    _opType = Enum_OutputType.Both;
                    _noOfOP = Enum_NoOfOutput.Two;
                    break;
                // Output code 4 applies only to three-phase, giving four current outputs. For
                // other types the earlier values stay.
                case 4:
                    if (_meastype == Enum_MeasurementType.ThreePhase)
                    {
                        _noOfOP = Enum_NoOfOutput.Four;
                        _opType = Enum_OutputType.Current;
                    }
                    break;
                // Any other output code falls back to two current outputs.
                default:
                    _noOfOP = Enum_NoOfOutput.Two;
                    _opType = Enum_OutputType.Current;
                    break;
            }

            this._auxSupply = (Enum_AuxPowerSupply)Convert.ToInt32(txtItemCode1.Text.Substring(3, 1));
            // The second box gives the accuracy class from index 1 and the function from index 2.
            this._accClass = (Enum_MeasurementAccuracy)Convert.ToInt32(txtItemCode2.Text.Substring(1, 1));
            // The function digit is parsed as hexadecimal, so "F" becomes 15 and "9" becomes 9.
            this._function = (Enum_FunctionType)Int32.Parse(txtItemCode2.Text.Substring(2, 1), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Enabledisable the Output Modules
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="output"></param>
        private void EnabledDisabledControl(bool isEnabled, int output)
        {
            // Output numbers 1 to 4 toggle that channel's combo box and checkbox together. Any
            // other number changes nothing.
            switch (output)
            {
                case 1:
                    this.cmbOutput1.Enabled = isEnabled;
                    this.chkChannel1.Enabled = isEnabled;
                    break;
                case 2:
                    this.cmbOutput2.Enabled = isEnabled;
                    this.chkChannel2.Enabled = isEnabled;
                    break;
                case 3:
                    this.cmbOutput3.Enabled = isEnabled;
                    this.chkChannel3.Enabled = isEnabled;
                    break;
                case 4:
                    this.cmbOutput4.Enabled = isEnabled;
                    this.chkChannel4.Enabled = isEnabled;
                    break;
            }
        }

        public bool DoAddPrintParameters(LocalReport lp)
        {
            return false;
        }
    }
}
