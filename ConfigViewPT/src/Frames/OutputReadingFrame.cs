/*
 * Shows live readings for the transducer's analogue outputs in a Windows Forms frame. Showing the
 * frame checks the connection and reads the configuration, prepares a graph for each output in use
 * and starts a polling timer; hiding it aborts communication and stops the timer. Each tick checks
 * the link, reads continuous data and passes every used output's input and output values to its
 * reading control. A failed read, a timeout or an exception stops polling and shows the
 * no-connection panel, and most of these paths also raise onDisconnect. The device object, the
 * timer and the two panels are shared state that the visibility handler and the tick handler both
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using PTransducer;
using JalnoDor;
using VelriNex;

using System.Threading;
using ObteVan;
using System.Globalization;

namespace ConfigViewPT.Frames
{
    /// <summary>
    /// Live readings screen for the transducer's analogue outputs. Outputs 1 and 2 are always
    /// drawn. Outputs 3 and 4 are drawn only when the device is configured for four outputs.
    /// </summary>
    public class OutputReadingFrame : BasePTReadingFrame
    {
        /// <summary>
        /// The constructor replaces this instance with the caller's transducer, so polling works on
        /// the caller's device. The null checks below only matter if null was passed in.
        /// </summary>
        private Transducer TransducerObj = new Transducer();
        private CultureInfo _cultureInfo;
        private System.ComponentModel.IContainer components;
        private GroupBox gpOutputReading;
        private Panel pnl_4OP;
        /// <summary>
        /// readingControl1 through readingControl4 show AnalogueOutput[0] through [3] in that
        /// order. Controls 3 and 4 live inside pnl_4OP, so hiding that panel hides both.
        /// </summary>
        private ReadingControl readingControl4;
        private ReadingControl readingControl3;
        private ReadingControl readingControl2;
        private ReadingControl readingControl1;
        /// <summary>
        /// Drives the polling with a 1500 ms interval. The tick handler stops it before device I/O
        /// and restarts it only when polling should go on.
        /// </summary>
        private System.Windows.Forms.Timer upDatetimer;
        private Label lblAuxMsg;
        protected BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer upDatetimer1;
        /// <summary>
        /// Raised when a continuous read fails, when the connection check times out or when a poll
        /// throws. The timeout path raises it without checking IsConnected, unlike the other paths.
        /// </summary>
        public event DisconnectHandler onDisconnect;

        //Constructor
        public OutputReadingFrame(Transducer _transducer)
        {
            // Must run first, because SetLanguage and the handlers write to the controls created
            // here.
            this.InitializeComponent();
            this.TransducerObj = _transducer;
            // The first language comes from the culture of the thread that builds the frame.
            this.SetLanguage(Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Stores the culture and reloads the localised names of all four reading controls and the
        /// labels from this frame's resources, including the two controls that may be hidden.
        /// </summary>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            _cultureInfo = cultureInfo;
            // The base class is localised first, then this frame's own controls.
            base.SetLanguage(cultureInfo);
            // Layout is suspended so the six property changes cause one layout pass instead of one
            // per control.
            this.SuspendLayout();

            Cursor.Current = Cursors.WaitCursor;

            // The manager is keyed on the runtime type, so it reads the resources of the concrete
            // frame class.
            ResourceManager LocRes = new ResourceManager(this.GetType());

            Helpers.SetProperty(this.readingControl1, "ComponentName", LocRes, cultureInfo);
            Helpers.SetProperty(this.readingControl2, "ComponentName", LocRes, cultureInfo);
            Helpers.SetProperty(this.readingControl3, "ComponentName", LocRes, cultureInfo);
            Helpers.SetProperty(this.readingControl4, "ComponentName", LocRes, cultureInfo);
            Helpers.SetProperty(this.gpOutputReading, "Text", LocRes, cultureInfo);
            Helpers.SetProperty(this.lblAuxMsg, "Text", LocRes, cultureInfo);
            this.ResumeLayout();

        }

        private void OutputReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            ResourceManager LocRes = new ResourceManager(typeof(ConfigFrame));
            Control.CheckForIllegalCrossThreadCalls = false; 
            try
            {
                if (this.Visible == true)
                {
                    // Sets a shared static help context while this page is the visible one.
                    BaseListboxFrame.HelpContextID = 47.ToString();
                    // The readings are shown only when the device is connected and the
                    // configuration background worker is not running. Otherwise the no-connection
                    // panel is shown.
                    if ((TransducerObj != null) && (TransducerObj.IsConnected == true) && (ConfigFrame.IsBackGroundWorkerStarts == false))
                    {
                        // Output reading screen.
                        noConnectionPnl.Visible = false;
                        contentPanel.Visible = true;
                        // If the configuration cannot be read, the page falls back to the
                        // no-connection panel. Disconnect is raised only while the transducer
                        // still reports a connection.
                        if (ReadConfiguration(TransducerObj) == false)
                        {
                            noConnectionPnl.Visible = true;
                            contentPanel.Visible = false;
                            if ((TransducerObj.IsConnected == true) && (this.onDisconnect != null))
                            {
                                this.onDisconnect();
                            }
                            return;
                        }

                        // The panel for outputs 3 and 4 starts hidden, so a two-output device
                        // never shows them or reads indices 2 and 3.
                        pnl_4OP.Visible = false;
                        // Graphs are set up before the timer starts, so the first tick only has to
                        // push values. A two-output device calls ShowGraph twice, with indices 0
                        // and 1.
                        readingControl1.ShowGraph(TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[0]);
                        readingControl2.ShowGraph(TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[1]);

                        // Only the Four setting adds outputs 3 and 4. Any other value keeps the
                        // panel hidden.
                        if (TransducerObj.GeneralConfig.NrOfOutput == Enum_NoOfOutput.Four)
                        {
                            pnl_4OP.Visible = true;
                            readingControl3.ShowGraph(TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[2]);
                            readingControl4.ShowGraph(TransducerObj, TransducerObj.InputOutputConfig.AnalogueOutput[3]);
                        }

                        Application.UseWaitCursor = true;
                        Cursor.Current = Cursors.WaitCursor;
                       
                        // The interval is 1500 ms, so the first values appear about 1.5 s after
                        // the page is shown.
                        upDatetimer.Start();

                        Cursor.Current = Cursors.Default;
                        Application.UseWaitCursor = false;
                    }
                    else
                    {
                        noConnectionPnl.Visible = true;
                        contentPanel.Visible = false;
                    }
                }
                else
                {
                    // Hiding the page aborts any device exchange and stops polling, so nothing is
                    // read while another screen is active.
                    if (TransducerObj != null)
                    {
                        TransducerObj.AbortCommunication();
                    }
                    upDatetimer.Stop();
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged, so the panels keep whatever visibility was set before
                // the failure.
                FileLogger.WriteLog("OutputReadingFrame_VisibleChanged :" + ex.Message);
            }

        }

        /// <summary>
        /// Polls the device once per tick and updates every visible output with its input and
        /// output value.
        /// </summary>
        private void upDatetimer_Tick(object sender, EventArgs e)
        {
            try
            {
            // DoEvents handles pending UI messages before the read. This can run other handlers,
            // such as VisibleChanged, so Visible may change during a tick.
            System.Windows.Forms.Application.DoEvents();
            if (TransducerObj != null)
            {
                // The timer is stopped during device I/O so that DoEvents or a slow read cannot
                // start an overlapping poll.
                upDatetimer.Stop();
                // A null result sends control to the error-code branch below. A non-null result
                // moves on to the data read.
                if (this.TransducerObj.ConnectionCheckWithMSP(TransducerObj) != null)
                {
                    
                    if (TransducerObj.ReadContinuousData(TransducerObj) == true)
                    {
                        // Output1_IN/OUT through Output4_IN/OUT pair with AnalogueOutput[0]
                        // through [3].
                        readingControl1.ShowOutputValues(
                                TransducerObj.InputOutputConfig.AnalogueOutput[0],
                                TransducerObj.OutputValReader.Output1_IN,
                                TransducerObj.OutputValReader.Output1_OUT);
                        readingControl2.ShowOutputValues(
                                TransducerObj.InputOutputConfig.AnalogueOutput[1],
                                TransducerObj.OutputValReader.Output2_IN,
                                 TransducerObj.OutputValReader.Output2_OUT);
                        // This matches the check in the visibility handler, so a two-output device
                        // never reads Output3 or Output4 values.
                        if (TransducerObj.GeneralConfig.NrOfOutput == Enum_NoOfOutput.Four)
                        {
                            readingControl3.ShowOutputValues(
                                    TransducerObj.InputOutputConfig.AnalogueOutput[2],
                                    TransducerObj.OutputValReader.Output3_IN,
                                    TransducerObj.OutputValReader.Output3_OUT);
                            readingControl4.ShowOutputValues(
                                    TransducerObj.InputOutputConfig.AnalogueOutput[3],
                                    TransducerObj.OutputValReader.Output4_IN,
                                    TransducerObj.OutputValReader.Output4_OUT);
                        }
                    }
                    else
                    {
                        upDatetimer.Stop();
                        if ((TransducerObj.IsConnected == true) && (this.onDisconnect != null))
                        {
                            this.onDisconnect();
                        }
                        // The panels are swapped so the user sees the no-connection message. The
                        // return skips the restart, so polling stays off until the page is shown
                        // again.
                        noConnectionPnl.Visible = true;
                        contentPanel.Visible = false;
                        return;
                    }


                    // Polling resumes only if the page is still visible, because hiding it during
                    // a read must leave the timer stopped.
                    if (this.Visible == true)
                    {
                        upDatetimer.Start();
                    }
                }
                else
                {
                    // A communication timeout is treated as a lost connection. Other failures of
                    // the connection check keep polling while the device reports a connection.
                    if(Transducer.Error == Enum_ErrorCode.EmptyField)
                    {
                        upDatetimer.Stop();
                        if (this.onDisconnect != null)
                        {
                            // This fires even if the transducer no longer reports a connection.
                            this.onDisconnect();
                        }
                    }
                    else
                    {
                        // If the page is hidden or the device reports no connection, the timer
                        // stays stopped. Polling then resumes only when the page becomes visible
                        // again and passes its checks.
                        if (this.Visible == true && TransducerObj.IsConnected)
                        {
                            upDatetimer.Start();
                        }
                    }
                }

            }
            
            }
            catch (Exception)
            {
                // Any exception during a poll ends polling and is handled like a disconnect.
                upDatetimer.Stop();
                // TransducerObj is checked again here because the exception may come from any
                // step, including ones before the null check.
                if ((TransducerObj != null) && (TransducerObj.IsConnected == true) &&(this.onDisconnect != null))
                {
                    this.onDisconnect();
                }
                // Like a failed read, this leaves polling stopped until the next time the page is
                // shown.
                noConnectionPnl.Visible = true;
                contentPanel.Visible = false;
            }
 
            
        }

        private void upDatetimer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timers were created with this container, so disposing it also disposes them,
            // which stops polling.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The no-connection panel, content panel and info labels come from the
        /// base frame and are only resized and relabelled here. Outputs 1 and 2 sit directly in the
        /// group box. Outputs 3 and 4 sit in pnl_4OP below them, so the four-output setting can be
        /// switched with one panel. The timer interval and the VisibleChanged handler are wired
        /// here, so the constructor has to call this method before the frame is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputReadingFrame));
            this.gpOutputReading = new System.Windows.Forms.GroupBox();
            this.lblAuxMsg = new System.Windows.Forms.Label();
            this.pnl_4OP = new System.Windows.Forms.Panel();
            this.readingControl4 = new ConfigViewPT.Frames.ReadingControl();
            this.readingControl3 = new ConfigViewPT.Frames.ReadingControl();
            this.readingControl2 = new ConfigViewPT.Frames.ReadingControl();
            this.readingControl1 = new ConfigViewPT.Frames.ReadingControl();
            this.upDatetimer = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.upDatetimer1 = new System.Windows.Forms.Timer(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.gpOutputReading.SuspendLayout();
            this.pnl_4OP.SuspendLayout();
            this.SuspendLayout();
            // 
            // blackInfoLbl
            // 
            this.blackInfoLbl.Size = new System.Drawing.Size(282, 13);
            this.blackInfoLbl.Text = "The device must be connected in order to show this page.";
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(910, 86);
            // 
            // redInfoLbl
            // 
            this.redInfoLbl.Size = new System.Drawing.Size(214, 20);
            this.redInfoLbl.Text = "Unable to show the page.";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.gpOutputReading);
            this.contentPanel.Size = new System.Drawing.Size(910, 966);
            // 
            // gpOutputReading
            // 
            resources.ApplyResources(this.gpOutputReading, "gpOutputReading");
            this.gpOutputReading.Controls.Add(this.lblAuxMsg);
            this.gpOutputReading.Controls.Add(this.pnl_4OP);
            this.gpOutputReading.Controls.Add(this.readingControl2);
            this.gpOutputReading.Controls.Add(this.readingControl1);
            this.gpOutputReading.Location = new System.Drawing.Point(9, 3);
            this.gpOutputReading.Name = "gpOutputReading";
            this.gpOutputReading.Size = new System.Drawing.Size(889, 950);
            this.gpOutputReading.TabIndex = 0;
            this.gpOutputReading.TabStop = false;
            // 
            // lblAuxMsg
            // 
            resources.ApplyResources(this.lblAuxMsg, "lblAuxMsg");
            this.lblAuxMsg.AutoSize = true;
            this.lblAuxMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuxMsg.ForeColor = System.Drawing.Color.Red;
            this.lblAuxMsg.Location = new System.Drawing.Point(523, 17);
            this.lblAuxMsg.Name = "lblAuxMsg";
            this.lblAuxMsg.Size = new System.Drawing.Size(182, 16);
            this.lblAuxMsg.TabIndex = 7;
            // 
            // pnl_4OP
            // 
            this.pnl_4OP.Controls.Add(this.readingControl4);
            this.pnl_4OP.Controls.Add(this.readingControl3);
            this.pnl_4OP.Location = new System.Drawing.Point(6, 345);
            this.pnl_4OP.Name = "pnl_4OP";
            this.pnl_4OP.Size = new System.Drawing.Size(727, 336);
            this.pnl_4OP.TabIndex = 6;
            // 
            // readingControl4
            // 
            this.readingControl4.AdjustedOverRangeMax = ((uint)(0u));
            this.readingControl4.AdjustedUnderRangeMax = ((uint)(0u));
            this.readingControl4.ComponentName = "Output4";
            this.readingControl4.Location = new System.Drawing.Point(370, 3);
            this.readingControl4.Name = "readingControl4";
            this.readingControl4.Size = new System.Drawing.Size(342, 306);
            this.readingControl4.TabIndex = 9;
            // 
            // readingControl3
            // 
            this.readingControl3.AdjustedOverRangeMax = ((uint)(0u));
            this.readingControl3.AdjustedUnderRangeMax = ((uint)(0u));
            this.readingControl3.ComponentName = "Output3";
            this.readingControl3.Location = new System.Drawing.Point(15, 3);
            this.readingControl3.Name = "readingControl3";
            this.readingControl3.Size = new System.Drawing.Size(342, 306);
            this.readingControl3.TabIndex = 8;
            // 
            // readingControl2
            // 
            this.readingControl2.AdjustedOverRangeMax = ((uint)(0u));
            this.readingControl2.AdjustedUnderRangeMax = ((uint)(0u));
            this.readingControl2.ComponentName = "Output2";
            this.readingControl2.Location = new System.Drawing.Point(376, 39);
            this.readingControl2.Name = "readingControl2";
            this.readingControl2.Size = new System.Drawing.Size(342, 306);
            this.readingControl2.TabIndex = 5;
            // 
            // readingControl1
            // 
            this.readingControl1.AdjustedOverRangeMax = ((uint)(0u));
            this.readingControl1.AdjustedUnderRangeMax = ((uint)(0u));
            this.readingControl1.ComponentName = "Output1";
            this.readingControl1.Location = new System.Drawing.Point(21, 39);
            this.readingControl1.Name = "readingControl1";
            this.readingControl1.Size = new System.Drawing.Size(342, 306);
            this.readingControl1.TabIndex = 4;
            // 
            // upDatetimer
            // 
            this.upDatetimer.Interval = 1500;
            this.upDatetimer.Tick += new System.EventHandler(this.upDatetimer_Tick);
            // 
            // OutputReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OutputReadingFrame";
            this.Size = new System.Drawing.Size(910, 990);
            this.VisibleChanged += new System.EventHandler(this.OutputReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.gpOutputReading.ResumeLayout(false);
            this.gpOutputReading.PerformLayout();
            this.pnl_4OP.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
