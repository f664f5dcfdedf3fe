/*
 * Displays the harmonic spectrum, frequency and RMS value of one selected phase voltage or current
 * from a connected transducer. A one-second Windows Forms timer drives timerMeasure_Tick. Each
 * tick reads harmonics for the combo box selection, scales 30 bars against the fundamental and the
 * chosen percent range, reads the frequency register and instant values, then restarts the timer.
 * The timer starts when the frame loads or becomes visible while connected, and stops when the
 * frame is hidden. The combo box order set in the constructor must match the index mapping in
 * GetInputRegister and GetUnit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Evnevio.EvviFen.Communication;
using ModBusMasterDll;
using ValneVik;
using ValneVik.Common;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Readers;

namespace ValneVik.Frames.Reading
{
    public class HarmonicsReadingFrame : BasePTReadingFrame
    {
        #region property and field
        protected bool m_connected;
        /// <summary>
        /// Amplitude columns per signal: index 0 is the fundamental, and the tick draws indices 1
        /// to 30.
        /// </summary>
        protected const int MAX_HARMONICS = 31;
        protected bool _frameIsLoaded;
        #endregion

        #region Constructor
        /// <param name="transducer">Transducer</param>
        public HarmonicsReadingFrame(ProTransducer transducer)
        {
            this.InitializeComponent();
            _transducer = transducer;

            // Items are the TSignalIx values themselves. The tick casts the selection back to
            // TSignalIx and int, while the position in this list decides register and unit.
            cbSignal.Items.Add(TSignalIx.Uph1);
            cbSignal.Items.Add(TSignalIx.Uph2);
            cbSignal.Items.Add(TSignalIx.Uph3);
            cbSignal.Items.Add(TSignalIx.Iph1);
            cbSignal.Items.Add(TSignalIx.Iph2);
            cbSignal.Items.Add(TSignalIx.Iph3);
            // Selecting the first item makes SelectedItem non-null before any tick runs.
            cbSignal.SelectedIndex = 0;
            SetLanguage(Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// Full chart height as a fraction of the fundamental; 0.010 matches numMax's initial 1%.
        /// </summary>
        protected float m_maxShownError = 0.010f;
        #endregion


        #region public properties

        [Localizable(true)]
        public override string Caption
        {
            get
            {
                return base.Caption;
            }
            // Any assigned value is ignored; the caption is always set to "Harmonics".
            set
            {
                ResourceManager rm = new ResourceManager(this.GetType());
                base.Caption = "Harmonics";
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Starts polling on load only if already connected.
        /// </summary>
        private void HarmonicsReadingFrame_Load(object sender, EventArgs e)
        {
            this.Visible = true;
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
            SetLanguage(cultureInfo);
            if (_transducer.IsConnected == true)
            {
                timerMeasure.Start();
                UpdateLabels();
            }
        }

        private void timerMeasure_Tick(object sender, EventArgs e)
        {
            // Stopping first schedules the next tick one interval after this read finishes, not
            // after it started.
            timerMeasure.Stop();
            // The enum value serves as the row index into Amplitudes.
            int index = (int)cbSignal.SelectedItem;
            // Read harmonics.
            HarmonicsReader harmonicsReader = _transducer.HarmonicsReader;

            harmonicsReader.Read(null, (TSignalIx)cbSignal.SelectedItem);

            float fundamental = harmonicsReader.Amplitudes[index, 0];

            barChart1.Clear();

            // Pixels per amplitude unit. Example: chart height 200, fundamental 230, 1% full scale
            // gives 200/2.3, about 87 px per unit. A zero fundamental gives zero-height bars.
            float pointToHeigth = fundamental != 0 ? barChart1.GetChartHeight() / (fundamental * m_maxShownError) : 0f;
            for (int i = 1; i < MAX_HARMONICS; i++)
            {
                // A harmonic equal to m_maxShownError times the fundamental reaches full chart
                // height, and larger ones give taller bars. The int cast drops fractions.
                barChart1.AddBar((int)(harmonicsReader.Amplitudes[index, i] * pointToHeigth));
            }
            InstantValuesReader instantValuesReader = _transducer.InstantValuesReader;
            // Instant read frequency
            {
                ushort[] result = new ushort[2];
                // Frequency is read directly from its input register as two 16-bit words and
                // decoded by ToFloat.
                _transducer.ReadValues((ushort)ModBusInputRegister.Frequency, result, true);
                frequencyLbl.Text = ToFloat(result).ToString();
            }
            // Refreshes the instant values that the RMS label below is formatted from, using the
            // register for the selected signal.
            ReadConfiguration(_transducer.InstantValuesReader);
            rmsValueLbl.Text = DisplayValueHelper.FormatDisplayValue(_transducer.InstantValuesReader.Values, _transducer, this.GetInputRegister());
            this.unitLabel.Text = this.GetUnit().ToString();
            this.Refresh();
            // Restarted after every tick, so polling continues until VisibleChanged stops it.
            timerMeasure.Start();
        }

        /// <summary>
        /// Joins two registers into an IEEE single with the first word high. On a little-endian
        /// machine, {0x4248, 0x0000} becomes bytes 00 00 48 42, which is 0x42480000, or 50.0.
        /// </summary>
        private float ToFloat(ushort[] data)
        {
            byte[] bytes = new byte[4];
            BitConverter.GetBytes(data[0]).CopyTo(bytes, 2);
            BitConverter.GetBytes(data[1]).CopyTo(bytes, 0);
            return BitConverter.ToSingle(bytes, 0);
        }

        private void numMax_ValueChanged(object sender, EventArgs e)
        {
            // numMax holds a percentage with one decimal and a minimum of 0.1. For example, 2.5
            // gives 0.025, which rescales the bars from the next tick.
            m_maxShownError = (float)numMax.Value / 100;
            UpdateLabels();
            this.Refresh();
        }

        private void UpdateLabels()
        {
            barChart1.ClearLabels();
            // Three axis labels: the maximum at position 0, half of it at 0.5 and 0% at 1.0. For
            // example, 1.5 gives "1.5%", "0.75%" and "0%".
            barChart1.AddLabel(numMax.Value.ToString() + "%", 0);
            barChart1.AddLabel((numMax.Value / 2).ToString() + "%", 0.5f);
            barChart1.AddLabel("0%", 1.0f);
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {
            this.Refresh();
            barChart1.Refresh();
        }

        /// <summary>
        /// Gets the input register matching the signal combo box selection item.
        /// </summary>
        /// <returns>Input register.</returns>
        private ModBusInputRegister GetInputRegister()
        {
            // Indices follow the constructor's item order; any index not matched below, including
            // -1, falls through to current L3.
            if (cbSignal.SelectedIndex == 0)
            {
                return ModBusInputRegister.VoltageL1N;
            }
            if (cbSignal.SelectedIndex == 1)
            {
                return ModBusInputRegister.VoltageL2N;
            }
            if (cbSignal.SelectedIndex == 2)
            {
                return ModBusInputRegister.VoltageL3N;
            }
            if (cbSignal.SelectedIndex == 3)
            {
                return ModBusInputRegister.CurrentL1;
            }
            if (cbSignal.SelectedIndex == 4)
            {
                return ModBusInputRegister.CurrentL2;
            }
            return ModBusInputRegister.CurrentL3;
        }

        /// <summary>
        /// Get voltage or current unit depending on selected item in the signal combo box.
        /// </summary>
        /// <returns>Unit character.</returns>
        char GetUnit()
        {
            // Same index mapping as GetInputRegister: the first three items are phase voltages.
            if (cbSignal.SelectedIndex < 3)
                return 'V';
            return 'A';
        }
        #endregion

        private void HarmonicsReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this._frameIsLoaded = false;
            if (this.Visible == true)
            {
                if (this._transducer.IsConnected == true)
                {
                    // When connected, the content panel shows and one tick runs at once, so values
                    // appear without waiting a full interval; the timer then takes over.
                    NoConnectionPanelVisible = false;
                    panel1.Visible = true;
                    blackInfoLbl.Text = Properties.Resources.ConnectionMessage2;
                    timerMeasure_Tick(this, null);
                    timerMeasure.Start();
                    UpdateLabels();
                }
                else if (this._transducer.IsConnected == false)
                {
                    NoConnectionPanelVisible = true;
                    panel1.Visible = false;
                    blackInfoLbl.Text = Properties.Resources.ConnectionMessage1;
                }
            }
            else
            {
                // Hiding the frame stops polling the device.
                timerMeasure.Stop();
            }
            this.ResumeLayout();
        }


        /// <summary>
        /// Reads through the given reader, stores the result in the inherited _transmitResult
        /// field, and returns it.
        /// </summary>
        protected virtual Evnevio.EvviFen.Common.TransmitResult ReadConfiguration(BaseReader reader)
        {
            this._transmitResult = reader.Read();
            return this._transmitResult;
        }

        #region --[ International support methods ]---

        /// <summary>
        /// Delegates translation to the base class, then sets the wait cursor within a layout
        /// suspension.
        /// </summary>
        public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);
            this.SuspendLayout();

            Cursor.Current = Cursors.WaitCursor;

            ResourceManager rm = new ResourceManager(this.GetType());
            this.ResumeLayout();
        }

        #endregion

        #region --[ Dispose overload ]---
        /// <summary>
        /// Disposes the designer components, including the timer, when called with disposing true,
        /// then defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Designer generated

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HarmonicsReadingFrame));
            this.timerMeasure = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.harmonicsGB = new System.Windows.Forms.GroupBox();
            this.middlePanel = new System.Windows.Forms.Panel();
            this.barChart1 = new ValneVik.Components.BarChart();
            this.topPanel = new System.Windows.Forms.Panel();
            this.unitLabel = new System.Windows.Forms.Label();
            this.rmsValueLbl = new System.Windows.Forms.Label();
            this.rmslabel = new System.Windows.Forms.Label();
            this.frequencyLbl = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbSignal = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numMax = new System.Windows.Forms.NumericUpDown();
            this.panel3 = new System.Windows.Forms.Panel();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.harmonicsGB.SuspendLayout();
            this.middlePanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
            this.SuspendLayout();
            // 
            // blackInfoLbl
            // 
            resources.ApplyResources(this.blackInfoLbl, "blackInfoLbl");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // redInfoLbl
            // 
            resources.ApplyResources(this.redInfoLbl, "redInfoLbl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // timerMeasure
            // 
            this.timerMeasure.Interval = 1000;
            this.timerMeasure.Tick += new System.EventHandler(this.timerMeasure_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.harmonicsGB);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // harmonicsGB
            // 
            this.harmonicsGB.Controls.Add(this.middlePanel);
            this.harmonicsGB.Controls.Add(this.topPanel);
            this.harmonicsGB.Controls.Add(this.panel3);
            resources.ApplyResources(this.harmonicsGB, "harmonicsGB");
            this.harmonicsGB.Name = "harmonicsGB";
            this.harmonicsGB.TabStop = false;
            // 
            // middlePanel
            // 
            this.middlePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.middlePanel.Controls.Add(this.barChart1);
            resources.ApplyResources(this.middlePanel, "middlePanel");
            this.middlePanel.Name = "middlePanel";
            // 
            // barChart1
            // 
            resources.ApplyResources(this.barChart1, "barChart1");
            this.barChart1.Name = "barChart1";
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.unitLabel);
            this.topPanel.Controls.Add(this.rmsValueLbl);
            this.topPanel.Controls.Add(this.rmslabel);
            this.topPanel.Controls.Add(this.frequencyLbl);
            this.topPanel.Controls.Add(this.label3);
            this.topPanel.Controls.Add(this.label2);
            this.topPanel.Controls.Add(this.cbSignal);
            this.topPanel.Controls.Add(this.label1);
            this.topPanel.Controls.Add(this.numMax);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // unitLabel
            // 
            resources.ApplyResources(this.unitLabel, "unitLabel");
            this.unitLabel.Name = "unitLabel";
            // 
            // rmsValueLbl
            // 
            resources.ApplyResources(this.rmsValueLbl, "rmsValueLbl");
            this.rmsValueLbl.Name = "rmsValueLbl";
            // 
            // rmslabel
            // 
            resources.ApplyResources(this.rmslabel, "rmslabel");
            this.rmslabel.Name = "rmslabel";
            // 
            // frequencyLbl
            // 
            resources.ApplyResources(this.frequencyLbl, "frequencyLbl");
            this.frequencyLbl.Name = "frequencyLbl";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbSignal
            // 
            this.cbSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSignal.FormattingEnabled = true;
            resources.ApplyResources(this.cbSignal, "cbSignal");
            this.cbSignal.Name = "cbSignal";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numMax
            // 
            this.numMax.DecimalPlaces = 1;
            this.numMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numMax, "numMax");
            this.numMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numMax.Name = "numMax";
            this.numMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // HarmonicsReadingFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Name = "HarmonicsReadingFrame";
            this.Load += new System.EventHandler(this.HarmonicsReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.HarmonicsReadingFrame_VisibleChanged);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.harmonicsGB.ResumeLayout(false);
            this.harmonicsGB.PerformLayout();
            this.middlePanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
            this.ResumeLayout(false);

        }



        /// <summary>
        /// Holds TSignalIx values in the fixed order that the index mappings depend on.
        /// </summary>
        private System.Windows.Forms.ComboBox cbSignal;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Percent range of the chart's full height, feeding m_maxShownError and the axis labels.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numMax;
        /// <summary>
        /// Interval 1000 ms, set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer timerMeasure;
        private ValneVik.Components.BarChart barChart1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox harmonicsGB;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel middlePanel;
        private System.Windows.Forms.Label frequencyLbl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.Label rmsValueLbl;
        private System.Windows.Forms.Label rmslabel;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
