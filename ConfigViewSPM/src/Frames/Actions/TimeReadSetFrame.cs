/*
 * Shows the PC clock next to a polled reading of a panel meter's clock, and lets the user adjust
 * or set the meter clock. Read Meter Time checks the connected variant and then enables a
 * one-second timer. Each tick refreshes the PC label and starts a background worker that stores
 * the meter time in the static _meterTime. The completion handler then shows that time or an
 * error, chosen by the Cancel flag. Both action buttons run setTimeBtn_Click, which repeats the
 * variant check, stops polling, builds the time and force flag from the radio buttons, calls
 * SetTime and reports on the fading label.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Evnevio.Components.Common;
using JalnoDor;

#endregion


namespace ConfigViewSPM.Frames.Actions
{
    /// <summary>
    /// noConnectionPnl and contentPanel are used here but not declared in this class, so they come
    /// from BaseReadingFrame. Both group boxes and the status label are placed inside contentPanel.
    /// </summary>
    public class TimeReadSetFrame : BaseReadingFrame
    {
        /// <summary>
        /// The interval is set to 1000 ms in InitializeComponent. The timer is enabled only by
        /// btnReadMeterTime_Click after a variant match, and it is stopped by the Stop button, by a
        /// time write and by hiding the frame.
        /// </summary>
        private System.Windows.Forms.Timer timeupdateTmr;
        /// <summary>
        /// The worker receives _panelMeter as its argument and hands its reading back through the
        /// static _meterTime, not through e.Result.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// A single status label carries errors in red and the set-time success message in green,
        /// so each message replaces the previous one.
        /// </summary>
        private FadingLabel readingErrorFLl;
        private System.Windows.Forms.GroupBox meterTimeGbx;
        private System.Windows.Forms.Button setTimeBtn;
        private System.Windows.Forms.DateTimePicker selectTimeDtp;
        private System.Windows.Forms.DateTimePicker selectDateDtp;
        private System.Windows.Forms.RadioButton systemTimeRbn;
        private System.Windows.Forms.RadioButton selectTimeRbn;
        private System.Windows.Forms.GroupBox presentTimeGbx;
        private System.Windows.Forms.Label pcTimeLbl;
        private System.Windows.Forms.Label pcTimeLabelLbl;
        private System.Windows.Forms.Label meterTimeLbl;
        private System.Windows.Forms.Label meterTimeLabelLbl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdBtnSetTime;
        private System.Windows.Forms.RadioButton rdBtnAdjustTime;
        private System.Windows.Forms.Button btnAdjustTime;
        private System.Windows.Forms.Button btnReadMeterTime;
        private System.Windows.Forms.Button btnStopTimeRead;
        /// <summary>
        /// The meter is assigned only in the constructor. It is used for the periodic read, for
        /// SetTime and for the ProductId that the variant check compares against.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// This is static, so it is shared by every instance of this frame. It holds the last value
        /// read by the worker. Until the first read succeeds, it holds the time the type was first
        /// used.
        /// </summary>
        static DateTime _meterTime = System.DateTime.Now;
        /// <summary>
        /// This field is shared by the two click handlers. Each handler overwrites it when its
        /// lookup returns, and each reads it for the variant check that follows.
        /// </summary>
        ESL.ModbusDriver.DO.MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// This form is created once per frame. It is used only for GetMeterGeneralInformation and
        /// its exceptionMsg field. A non-empty exceptionMsg is displayed, but it does not by itself
        /// stop the variant check that follows.
        /// </summary>
        MeterGeneralInformationForm meterGeneralInfoForm = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The form is created before InitializeComponent, and no reading starts here. Polling
        /// begins only when Read Meter Time succeeds.
        /// </summary>
        public TimeReadSetFrame(PanelMeter panelMeter)
        {
            _panelMeter = panelMeter;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        /// <summary>
        /// The PC label is updated on every tick, including ticks where the meter read is skipped
        /// because the worker is still busy.
        /// </summary>
        private void timeupdateTmr_Tick(object sender, EventArgs e)
        {
            pcTimeLbl.Text = DateTime.Now.ToString();
            if (!backgroundWorker.IsBusy)
            {
                // The worker reads the meter clock off the UI thread. A tick that arrives while a
                // read is still running is skipped rather than queued, so a slow meter lowers the
                // refresh rate instead of piling up reads.
                backgroundWorker.RunWorkerAsync(_panelMeter);
            }
        }

        /// <summary>
        /// This method runs off the UI thread, so the label changes in the catch block are
        /// marshalled with BeginInvoke. With a null argument the read is skipped without
        /// cancelling, so completion shows whatever _meterTime already held.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                PanelMeter lPanelMeter = (PanelMeter)e.Argument;
                if (lPanelMeter != null)
                {
                    _meterTime = lPanelMeter.GetMeterTime();
                }
            }
            catch (Exception exception)
            {
                // The message is copied into a local first, so the marshalled delegate captures
                // only the string and not the exception.
                string message = exception.Message;
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.readingErrorFLl.Text = message;
                    this.readingErrorFLl.Visible = true;
                });
                // Cancel is the flag RunWorkerCompleted checks to choose between showing the time
                // and showing the unable-to-read text. Without it, a failed read would redisplay
                // the previous _meterTime.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The worker is started from the timer tick on the UI thread, so this handler runs there
        /// and can touch the controls directly. On failure the meter label is disabled, which greys
        /// out the unable-to-read text.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                meterTimeLbl.Text = _meterTime.ToString();
                this.readingErrorFLl.Visible = false;
                meterTimeLbl.Enabled = true;
            }
            else
            {
                meterTimeLbl.Text = Properties.Resources.UnableToReadMeterTime;
                this.readingErrorFLl.Visible = true;
                this.readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                meterTimeLbl.Enabled = false;
            }
        }

        /// <summary>
        /// The same handler serves Adjust Time and Set Time. The behaviour is chosen by
        /// rdBtnSetTime.Checked, not by which button raised the click.
        /// </summary>
        private void setTimeBtn_Click(object sender, EventArgs e)
        {
            readingErrorFLl.Visible = false;
            // The PC time is taken before the meter lookup. Any time the lookup takes is added to
            // the gap between this value and the moment SetTime runs.
            DateTime time = DateTime.Now;
            bool force = false;
            try
            {
                try
                {
                    // When the lookup reports a problem only through exceptionMsg, the message is
                    // shown, and the check below still runs on whatever objMeterInformation now
                    // holds.
                    objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                    if (!String.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                    {
                        readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                        // The message is shown only if the frame is currently visible. A lookup
                        // that fails while the frame is hidden leaves the label hidden.
                        readingErrorFLl.Visible = this.Visible;
                        readingErrorFLl.ForeColor = System.Drawing.Color.Red;

                    }

                }
                catch (Exception ex)
                {
                    readingErrorFLl.Text = ex.Message;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                    // If the information lookup itself throws, no variant check or write is
                    // attempted.
                    return;
                }
                if (objMeterInformation != null)
                {
                    // The variant check takes the three characters after the first '-' in the
                    // product code and compares them with the panel's product ID. For example,
                    // "XY-A12-7" gives "A12". If there is no '-', IndexOf returns -1, so the three
                    // characters are read from the start. A code shorter than three characters
                    // throws, and the outer catch reports it.
                    if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                    {
                        // Reading stops before the write so that the periodic meter read does not
                        // run alongside SetTime. Afterwards the user must press Read Meter Time
                        // again to resume the display.
                        btnStopTimeRead_Click(sender, e);
                        // These two lines repeat the button states that btnStopTimeRead_Click has
                        // just set, leaving Read Meter Time as the only way to restart polling.
                        btnReadMeterTime.Enabled = true;
                        btnStopTimeRead.Enabled = false;
                        if (this.selectTimeRbn.Checked)
                        {
                            // The date comes from one picker and the time of day from the other.
                            // Seconds are kept and milliseconds are dropped. With systemTimeRbn
                            // checked, the PC time captured when the click began is used instead.
                            time = new DateTime(selectDateDtp.Value.Year, selectDateDtp.Value.Month, selectDateDtp.Value.Day, selectTimeDtp.Value.Hour,
                                                selectTimeDtp.Value.Minute, selectTimeDtp.Value.Second);
                        }
                        // Force is set only in Set Time mode. In Adjust mode the meter call is
                        // expected to reject any change beyond two minutes, and that rejection is
                        // shown by the non-forced failure text below.
                        if (rdBtnSetTime.Checked)
                            force = true;
                        // SetTime reports its outcome as a string, and success is recognised only
                        // when it equals the OperationSuccess resource text exactly. Any other
                        // string counts as a failure.
                        string result = _panelMeter.SetTime(time, force);
                        if (result == Properties.Resources.OperationSuccess)
                        {
                            readingErrorFLl.Text = Properties.Resources.TimeSetSuccess + " " + DateTime.Now.ToString();
                            readingErrorFLl.ForeColor = System.Drawing.Color.Green;
                            readingErrorFLl.Visible = true;
                        }
                        else
                        {
                            // force is true only in Set Time mode. In Adjust mode, any non-success
                            // result is reported with the two-minute-limit text, whatever its
                            // actual cause.
                            if (force)
                            {
                                readingErrorFLl.Text = Properties.Resources.TimeSetFail;
                            }
                            else
                            {
                                readingErrorFLl.Text = "Trying to perform time adjustment beyond limit of +/- 2 Minutes. Please try Time Set option to do this";
                            }

                            readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                            readingErrorFLl.Visible = true;
                        }
                    }
                    else
                    {
                        // The full product code is appended, so the user can see which variant was
                        // found when it differs from _panelMeter.ProductId.
                        readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
            catch (Exception exce)
            {
                readingErrorFLl.Text = exce.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = System.Drawing.Color.Red;
            } 
        }

        /// <summary>
        /// The frame resets its radio buttons each time it becomes visible. Reading does not
        /// restart on its own, so the user must press Read Meter Time again.
        /// </summary>
        private void TimeReadSetFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Each time the frame is shown, it returns to Adjust mode with PC time selected,
                // so a forced set is never the default.
                rdBtnAdjustTime.Checked = true;
                systemTimeRbn.Checked = true;
            }
            else
            {
                // Hiding the frame stops the polling, so the meter is not read while the frame is
                // out of view.
                timeupdateTmr.Stop();
                timeupdateTmr.Enabled = false;
                btnReadMeterTime.Enabled = true;
                btnStopTimeRead.Enabled = false;
            }
        }

        /// <summary>
        /// This handler is shared by both source radio buttons. The pickers are editable only when
        /// "Select Time" is chosen.
        /// </summary>
        private void systemTimeRbn_CheckedChanged(object sender, EventArgs e)
        {
            if (systemTimeRbn.Checked)
            {
                selectDateDtp.Enabled = false;
                selectTimeDtp.Enabled = false;
            }
            else
            {
                selectTimeDtp.Enabled = true;
                selectDateDtp.Enabled = true;
            }
        }

        /// <summary>
        /// Only rdBtnAdjustTime raises this handler, which is enough because the two radio buttons
        /// share a group and toggle together. Exactly one of the two action buttons is enabled at a
        /// time.
        /// </summary>
        private void rdBtnAdjustTime_CheckedChanged(object sender, EventArgs e)
        {
            if (rdBtnSetTime.Checked)
            {
                btnAdjustTime.Enabled = false;
                setTimeBtn.Enabled = true;
            }
            else
            {
                btnAdjustTime.Enabled = true;
                setTimeBtn.Enabled = false;
            }
        }

        /// <summary>
        /// The Read and Stop buttons swap state before the lookup. A lookup error or a variant
        /// mismatch therefore leaves the buttons in the reading state even though the timer was not
        /// enabled here.
        /// </summary>
        private void btnReadMeterTime_Click(object sender, EventArgs e)
        {
            btnStopTimeRead.Enabled = true;
            btnReadMeterTime.Enabled = false;
            rdBtnAdjustTime.Checked = true;
            readingErrorFLl.Visible = false;
            // The handler is called explicitly so the button states follow Adjust mode even when
            // the radio button was already checked and no CheckedChanged event fires.
            rdBtnAdjustTime_CheckedChanged(sender, e);
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!String.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorFLl.Visible = this.Visible;
                    readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = System.Drawing.Color.Red;
            }
            // Reading starts only when the connected variant matches. objMeterInformation keeps
            // its earlier value if this lookup threw.
            if (objMeterInformation != null)
            {
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    timeupdateTmr.Enabled = true;
                    // The tick handler is called directly so both clocks appear at once, without
                    // waiting for the one-second interval.
                    timeupdateTmr_Tick(sender, e);
                }

                else
                {
                    readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                }

            }
        }

        /// <summary>
        /// Stopping the timer prevents new reads, but a worker read already in flight still
        /// finishes and updates the meter label once more.
        /// </summary>
        private void btnStopTimeRead_Click(object sender, EventArgs e)
        {
            btnReadMeterTime.Enabled = true;
            btnStopTimeRead.Enabled = false;
            timeupdateTmr.Stop();
            timeupdateTmr.Enabled = false;
        }

        /// <summary>
        /// The components container owns the timer and the fading label, so disposing it stops the
        /// timer. The BackgroundWorker is not added to the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout docks presentTimeGbx and meterTimeGbx at the top under the status
        /// label, and it wires both action buttons to setTimeBtn_Click. The initial Checked values
        /// select Adjust Time and PC time, which is why setTimeBtn starts disabled and Stop Time
        /// Read starts disabled until reading begins.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timeupdateTmr = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.readingErrorFLl = new FadingLabel(this.components);
            this.meterTimeGbx = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAdjustTime = new System.Windows.Forms.Button();
            this.systemTimeRbn = new System.Windows.Forms.RadioButton();
            this.selectTimeRbn = new System.Windows.Forms.RadioButton();
            this.setTimeBtn = new System.Windows.Forms.Button();
            this.selectDateDtp = new System.Windows.Forms.DateTimePicker();
            this.selectTimeDtp = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdBtnSetTime = new System.Windows.Forms.RadioButton();
            this.rdBtnAdjustTime = new System.Windows.Forms.RadioButton();
            this.presentTimeGbx = new System.Windows.Forms.GroupBox();
            this.btnStopTimeRead = new System.Windows.Forms.Button();
            this.btnReadMeterTime = new System.Windows.Forms.Button();
            this.pcTimeLbl = new System.Windows.Forms.Label();
            this.pcTimeLabelLbl = new System.Windows.Forms.Label();
            this.meterTimeLbl = new System.Windows.Forms.Label();
            this.meterTimeLabelLbl = new System.Windows.Forms.Label();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.meterTimeGbx.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.presentTimeGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.meterTimeGbx);
            this.contentPanel.Controls.Add(this.presentTimeGbx);
            this.contentPanel.Controls.Add(this.readingErrorFLl);
            this.contentPanel.Size = new System.Drawing.Size(662, 434);
            // 
            // timeupdateTmr
            // 
            this.timeupdateTmr.Interval = 1000;
            this.timeupdateTmr.Tick += new System.EventHandler(this.timeupdateTmr_Tick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorFLl.ChangeRate = -2;
            this.readingErrorFLl.Cursor = System.Windows.Forms.Cursors.Default;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(145, 255, 0, 0);
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(662, 16);
            this.readingErrorFLl.TabIndex = 9;
            this.readingErrorFLl.Text = "Unable to Read Meter Time!";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // meterTimeGbx
            // 
            this.meterTimeGbx.Controls.Add(this.groupBox2);
            this.meterTimeGbx.Controls.Add(this.groupBox1);
            this.meterTimeGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.meterTimeGbx.Location = new System.Drawing.Point(0, 96);
            this.meterTimeGbx.Name = "meterTimeGbx";
            this.meterTimeGbx.Size = new System.Drawing.Size(662, 99);
            this.meterTimeGbx.TabIndex = 12;
            this.meterTimeGbx.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnAdjustTime);
            this.groupBox2.Controls.Add(this.systemTimeRbn);
            this.groupBox2.Controls.Add(this.selectTimeRbn);
            this.groupBox2.Controls.Add(this.setTimeBtn);
            this.groupBox2.Controls.Add(this.selectDateDtp);
            this.groupBox2.Controls.Add(this.selectTimeDtp);
            this.groupBox2.Location = new System.Drawing.Point(222, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(437, 80);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // btnAdjustTime
            // 
            this.btnAdjustTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdjustTime.Location = new System.Drawing.Point(353, 19);
            this.btnAdjustTime.Name = "btnAdjustTime";
            this.btnAdjustTime.Size = new System.Drawing.Size(75, 23);
            this.btnAdjustTime.TabIndex = 5;
            this.btnAdjustTime.Text = "&AdjustTime";
            this.btnAdjustTime.UseVisualStyleBackColor = true;
            this.btnAdjustTime.Click += new System.EventHandler(this.setTimeBtn_Click);
            // 
            // systemTimeRbn
            // 
            this.systemTimeRbn.AutoSize = true;
            this.systemTimeRbn.Checked = true;
            this.systemTimeRbn.Location = new System.Drawing.Point(6, 19);
            this.systemTimeRbn.Name = "systemTimeRbn";
            this.systemTimeRbn.Size = new System.Drawing.Size(205, 17);
            this.systemTimeRbn.TabIndex = 0;
            this.systemTimeRbn.TabStop = true;
            this.systemTimeRbn.Text = "Synchronize meter clock with PC time.";
            this.systemTimeRbn.UseVisualStyleBackColor = true;
            this.systemTimeRbn.CheckedChanged += new System.EventHandler(this.systemTimeRbn_CheckedChanged);
            // 
            // selectTimeRbn
            // 
            this.selectTimeRbn.AutoSize = true;
            this.selectTimeRbn.Location = new System.Drawing.Point(6, 52);
            this.selectTimeRbn.Name = "selectTimeRbn";
            this.selectTimeRbn.Size = new System.Drawing.Size(81, 17);
            this.selectTimeRbn.TabIndex = 1;
            this.selectTimeRbn.Text = "Select Time";
            this.selectTimeRbn.UseVisualStyleBackColor = true;
            this.selectTimeRbn.CheckedChanged += new System.EventHandler(this.systemTimeRbn_CheckedChanged);
            // 
            // setTimeBtn
            // 
            this.setTimeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setTimeBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.setTimeBtn.Enabled = false;
            this.setTimeBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.setTimeBtn.Location = new System.Drawing.Point(353, 47);
            this.setTimeBtn.Name = "setTimeBtn";
            this.setTimeBtn.Size = new System.Drawing.Size(75, 23);
            this.setTimeBtn.TabIndex = 4;
            this.setTimeBtn.Text = "&Set Time";
            this.setTimeBtn.Click += new System.EventHandler(this.setTimeBtn_Click);
            // 
            // selectDateDtp
            // 
            this.selectDateDtp.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.selectDateDtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.selectDateDtp.Location = new System.Drawing.Point(137, 50);
            this.selectDateDtp.Name = "selectDateDtp";
            this.selectDateDtp.Size = new System.Drawing.Size(97, 20);
            this.selectDateDtp.TabIndex = 2;
            // 
            // selectTimeDtp
            // 
            this.selectTimeDtp.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.selectTimeDtp.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.selectTimeDtp.Location = new System.Drawing.Point(240, 50);
            this.selectTimeDtp.Name = "selectTimeDtp";
            this.selectTimeDtp.ShowUpDown = true;
            this.selectTimeDtp.Size = new System.Drawing.Size(97, 20);
            this.selectTimeDtp.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdBtnSetTime);
            this.groupBox1.Controls.Add(this.rdBtnAdjustTime);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(3, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(213, 80);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time set type";
            // 
            // rdBtnSetTime
            // 
            this.rdBtnSetTime.AutoSize = true;
            this.rdBtnSetTime.Location = new System.Drawing.Point(12, 52);
            this.rdBtnSetTime.Name = "rdBtnSetTime";
            this.rdBtnSetTime.Size = new System.Drawing.Size(67, 17);
            this.rdBtnSetTime.TabIndex = 1;
            this.rdBtnSetTime.TabStop = true;
            this.rdBtnSetTime.Text = "Set Time";
            this.rdBtnSetTime.UseVisualStyleBackColor = true;
            // 
            // rdBtnAdjustTime
            // 
            this.rdBtnAdjustTime.AutoSize = true;
            this.rdBtnAdjustTime.Checked = true;
            this.rdBtnAdjustTime.Location = new System.Drawing.Point(12, 22);
            this.rdBtnAdjustTime.Name = "rdBtnAdjustTime";
            this.rdBtnAdjustTime.Size = new System.Drawing.Size(183, 17);
            this.rdBtnAdjustTime.TabIndex = 0;
            this.rdBtnAdjustTime.TabStop = true;
            this.rdBtnAdjustTime.Text = "Adjust Time (max + or - 2 minutes)";
            this.rdBtnAdjustTime.UseVisualStyleBackColor = true;
            this.rdBtnAdjustTime.CheckedChanged += new System.EventHandler(this.rdBtnAdjustTime_CheckedChanged);
            // 
            // presentTimeGbx
            // 
            this.presentTimeGbx.Controls.Add(this.btnStopTimeRead);
            this.presentTimeGbx.Controls.Add(this.btnReadMeterTime);
            this.presentTimeGbx.Controls.Add(this.pcTimeLbl);
            this.presentTimeGbx.Controls.Add(this.pcTimeLabelLbl);
            this.presentTimeGbx.Controls.Add(this.meterTimeLbl);
            this.presentTimeGbx.Controls.Add(this.meterTimeLabelLbl);
            this.presentTimeGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.presentTimeGbx.Location = new System.Drawing.Point(0, 16);
            this.presentTimeGbx.Name = "presentTimeGbx";
            this.presentTimeGbx.Size = new System.Drawing.Size(662, 80);
            this.presentTimeGbx.TabIndex = 11;
            this.presentTimeGbx.TabStop = false;
            this.presentTimeGbx.Text = "Present time";
            // 
            // btnStopTimeRead
            // 
            this.btnStopTimeRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStopTimeRead.Enabled = false;
            this.btnStopTimeRead.Location = new System.Drawing.Point(543, 46);
            this.btnStopTimeRead.Name = "btnStopTimeRead";
            this.btnStopTimeRead.Size = new System.Drawing.Size(107, 24);
            this.btnStopTimeRead.TabIndex = 5;
            this.btnStopTimeRead.Text = "Stop Time Read";
            this.btnStopTimeRead.UseVisualStyleBackColor = true;
            this.btnStopTimeRead.Click += new System.EventHandler(this.btnStopTimeRead_Click);
            // 
            // btnReadMeterTime
            // 
            this.btnReadMeterTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadMeterTime.Location = new System.Drawing.Point(543, 18);
            this.btnReadMeterTime.Name = "btnReadMeterTime";
            this.btnReadMeterTime.Size = new System.Drawing.Size(107, 22);
            this.btnReadMeterTime.TabIndex = 4;
            this.btnReadMeterTime.Text = "&Read Meter Time";
            this.btnReadMeterTime.UseVisualStyleBackColor = true;
            this.btnReadMeterTime.Click += new System.EventHandler(this.btnReadMeterTime_Click);
            // 
            // pcTimeLbl
            // 
            this.pcTimeLbl.AutoSize = true;
            this.pcTimeLbl.Location = new System.Drawing.Point(117, 45);
            this.pcTimeLbl.Name = "pcTimeLbl";
            this.pcTimeLbl.Size = new System.Drawing.Size(16, 13);
            this.pcTimeLbl.TabIndex = 3;
            this.pcTimeLbl.Text = "...";
            // 
            // pcTimeLabelLbl
            // 
            this.pcTimeLabelLbl.AutoSize = true;
            this.pcTimeLabelLbl.Location = new System.Drawing.Point(12, 45);
            this.pcTimeLabelLbl.Name = "pcTimeLabelLbl";
            this.pcTimeLabelLbl.Size = new System.Drawing.Size(24, 13);
            this.pcTimeLabelLbl.TabIndex = 2;
            this.pcTimeLabelLbl.Text = "PC:";
            // 
            // meterTimeLbl
            // 
            this.meterTimeLbl.AutoSize = true;
            this.meterTimeLbl.Location = new System.Drawing.Point(117, 23);
            this.meterTimeLbl.Name = "meterTimeLbl";
            this.meterTimeLbl.Size = new System.Drawing.Size(16, 13);
            this.meterTimeLbl.TabIndex = 1;
            this.meterTimeLbl.Text = "...";
            // 
            // meterTimeLabelLbl
            // 
            this.meterTimeLabelLbl.AutoSize = true;
            this.meterTimeLabelLbl.Location = new System.Drawing.Point(12, 23);
            this.meterTimeLabelLbl.Name = "meterTimeLabelLbl";
            this.meterTimeLabelLbl.Size = new System.Drawing.Size(37, 13);
            this.meterTimeLabelLbl.TabIndex = 0;
            this.meterTimeLabelLbl.Text = "Meter:";
            // 
            // TimeReadSetFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Caption = "Time Read and Set";
            this.MinimumSize = new System.Drawing.Size(350, 230);
            this.Name = "TimeReadSetFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = Properties.Resources.Actions_Child;
            this.Size = new System.Drawing.Size(662, 458);
            this.VisibleChanged += new System.EventHandler(this.TimeReadSetFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.meterTimeGbx.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.presentTimeGbx.ResumeLayout(false);
            this.presentTimeGbx.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
