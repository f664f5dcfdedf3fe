/*
 * Configures one analogue output of a transducer: the page loads the shared output configuration
 * and shows this output's quantity, phase, breakpoint table and response time. It also tracks
 * unsaved edits and writes them back. ReadConfiguration fetches the settings, and UpdateParameters
 * fills the controls with _updating set so their change events stay silent. CheckChanged compares
 * the controls with OutputConfig after each edit, and applyBtn_Click copies the controls into
 * OutputConfig and writes the whole configuration. GetBreakPoints turns the table into a sorted
 * list, used alike by the dirty check, the graph and the apply step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;

using ValneVik.Common;
using ValneVik.Components;
using ValneVik.Properties;

namespace ValneVik.Frames.Config
{
    /// <summary>
    /// Configuration page of one analogue output: the measured quantity and its phase, the
    /// breakpoints that map the measured value (In) to the output value (Out), and the response
    /// time. The four pages share the transducer's AnalogueOutputConfig and each edits the entry of
    /// its own output number.
    /// </summary>
    public class AnalogueOutputConfigFrame : BasePTConfigFrame
    {
        #region Fields

        /// <summary>
        /// 1-based number of the output this page edits.
        /// </summary>
        private int _outputNumber;

        /// <summary>
        /// Set while the controls are filled from the configuration, so their change events do not
        /// mark the page dirty or rebuild the lists.
        /// </summary>
        private bool _updating = false;

        /// <summary>
        /// Holds every editing control; in boot loader mode it is hidden and the no-connection
        /// panel shows instead.
        /// </summary>
        private Panel outputPnl;
        private Label quantityLbl;
        private ComboBox quantityCbo;
        private Label phaseLbl;
        private ComboBox phaseCbo;
        private Label responseTimeLbl;
        private NumericUpDown responseTimeNud;
        /// <summary>
        /// The In/Out table; cells hold text in the current culture, and while AllowUserToAddRows
        /// is true the last row is the empty new row.
        /// </summary>
        private DataGridView breakPointsDgv;
        private Button defaultBtn;
        private BreakPointGraph breakPointGraph;
        /// <summary>
        /// Display texts of the quantities, by the fixed slots AnalogueOutputQuantityHelper uses.
        /// </summary>
        private stringList quantitySL;

        #endregion Fields

        #region Properties

        internal AnalogueOutputConfig Config
        {
            // The cast relies on BaseObject having been set from _transducer.AnalogueOutputConfig
            // in the constructor.
            get { return (AnalogueOutputConfig)BaseObject; }
            set { BaseObject = value; }
        }

        /// <summary>
        /// The settings of this page's output.
        /// </summary>
        private AnalogueOutputControlConfig OutputConfig
        {
            // _outputNumber is 1-based, so output 1 reads index 0 of the shared list.
            get { return Config.AnalogueOutput[_outputNumber - 1]; }
        }

        #endregion Properties

        #region Constructor

        public AnalogueOutputConfigFrame(ProTransducer transducer, int outputNumber)
            : base()
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Analogue output config frame " + outputNumber + ".", new StackFrame(true)));

            _transducer = transducer;
            // _outputNumber has to be set before InitializeComponent, because the caption built
            // there includes it.
            _outputNumber = outputNumber;
            Config = _transducer.AnalogueOutputConfig;

            InitializeComponent();

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Analogue output config frame " + outputNumber + ".", new StackFrame(true)));
        }

        #endregion Constructor

        #region BasePTConfigFrame overrides

        /// <summary>
        /// Writes the page into this output's settings and sends all outputs; on failure while
        /// connected the previous settings are restored and the page stays dirty.
        /// </summary>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // Backs up this output's settings before GetParameters overwrites them. The
            // breakpoints are put into a new list, so the backup keeps them while GetParameters
            // assigns a list of its own.
            AnalogueOutputControlConfig original = new AnalogueOutputControlConfig(OutputConfig, _outputNumber);
            original.BreakPointList = new List<BreakPoint>(OutputConfig.BreakPointList);

            // The controls are written straight into the live entry, so Config.Write sends this
            // output's new values along with the other outputs.
            GetParameters(OutputConfig);

            // A failed write while disconnected counts as a change held in memory and clears
            // IsDirty. Only a failure while connected restores the backup and returns first.
            if (!Config.Write().Success() && _transducer.IsConnected)
            {
                MessageBox.Show(Resources.ApplyError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                // The backup replaces the list entry; the controls still show the rejected values.
                Config.AnalogueOutput[_outputNumber - 1] = original;
                return;
            }

            IsDirty = false;
        }

        protected override void CheckChanged(object sender, EventArgs e)
        {
            // Skipped while _updating, because UpdateParameters sets the controls one at a time
            // and a half-filled page would compare as changed.
            if (_updating)
            {
                return;
            }
            IsDirty = HasChanges(OutputConfig);
            UpdateGraph();
        }

        protected override void UpdateParameters()
        {
            // Set first, because filling the combo boxes, the table and the numeric box raises
            // their change events.
            _updating = true;
            SuspendLayout();

            // The quantity list is rebuilt on every fill, since CreateStructure builds it from
            // OutputConfig.
            FillQuantities();
            SelectQuantity(OutputConfig.Quantity);

            breakPointsDgv.Rows.Clear();
            foreach (BreakPoint breakPoint in OutputConfig.BreakPointList)
            {
                breakPointsDgv.Rows.Add(breakPoint.X.ToString(CultureInfo.CurrentCulture), breakPoint.Y.ToString(CultureInfo.CurrentCulture));
            }

            // Keeps the stored response time inside the box's range, since NumericUpDown.Value
            // rejects values outside Minimum to Maximum. A stored value above the upper limit
            // shows as that limit.
            responseTimeNud.Value = Math.Max(responseTimeNud.Minimum, Math.Min(responseTimeNud.Maximum, OutputConfig.ResponseTime));

            ResumeLayout();
            _updating = false;

            // Graph and dirty flag are handled once, for the finished page, after _updating is
            // cleared.
            UpdateGraph();
            IsDirty = false;
        }

        protected override bool ReadConfiguration()
        {
            // The result is kept in _transmitResult so the base frame can report it.
            _transmitResult = Config.Read();

            // Not connected: the page works on the settings held in memory.
            if (!_transducer.IsConnected && _transmitResult.Includes(TransmitResults.trNotConnected))
            {
                return true;
            }
            return _transmitResult.Success();
        }

        #endregion BasePTConfigFrame overrides

        #region Private methods

        /// <summary>
        /// The quantities offered for the current measuring method.
        /// </summary>
        private void FillQuantities()
        {
            quantityCbo.Items.Clear();
            // CreateStructure takes this output's settings and the display texts from quantitySL;
            // each entry it returns groups the phases of one quantity.
            foreach (AnalogueOutputQuantityHelper helper in AnalogueOutputQuantityHelper.CreateStructure(OutputConfig, quantitySL.Items))
            {
                quantityCbo.Items.Add(helper);
            }
        }

        /// <summary>
        /// Selects the quantity entry and phase that hold the given quantity; a quantity the list
        /// does not offer selects the first entry.
        /// </summary>
        private void SelectQuantity(AnalogueOutputQuantity quantity)
        {
            // Searches the phase list of every quantity entry. If the quantity is phase 2 of entry
            // 3, then entry 3 is selected, its phases filled and phase index 2 selected.
            // FillPhases is called directly, because quantityCbo_SelectedIndexChanged does nothing
            // while _updating.
            for (int i = 0; i < quantityCbo.Items.Count; i++)
            {
                AnalogueOutputQuantityHelper helper = (AnalogueOutputQuantityHelper)quantityCbo.Items[i];
                for (int j = 0; j < helper.MeasureType.Count; j++)
                {
                    if (helper.MeasureType[j].Quantity == quantity)
                    {
                        quantityCbo.SelectedIndex = i;
                        FillPhases();
                        phaseCbo.SelectedIndex = j;
                        return;
                    }
                }
            }
            if (quantityCbo.Items.Count > 0)
            {
                quantityCbo.SelectedIndex = 0;
                FillPhases();
            }
        }

        private void FillPhases()
        {
            phaseCbo.Items.Clear();
            // SelectedItem is null when nothing is selected, and the phase list then stays empty.
            AnalogueOutputQuantityHelper helper = quantityCbo.SelectedItem as AnalogueOutputQuantityHelper;
            if (helper != null)
            {
                foreach (MeasureTypeHelper measureType in helper.MeasureType)
                {
                    phaseCbo.Items.Add(measureType);
                }
                if (phaseCbo.Items.Count > 0)
                {
                    // Preselects the first phase; SelectQuantity overrides this when it knows the
                    // phase.
                    phaseCbo.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The quantity the quantity and phase selection stand for.
        /// </summary>
        private AnalogueOutputQuantity SelectedQuantity
        {
            get
            {
                MeasureTypeHelper measureType = phaseCbo.SelectedItem as MeasureTypeHelper;
                // No selected phase reads as Inactive, which GetParameters stores with an empty
                // breakpoint list.
                return measureType != null ? measureType.Quantity : AnalogueOutputQuantity.Inactive;
            }
        }

        /// <summary>
        /// The breakpoints of the table, sorted by In; rows that are empty or not numbers are
        /// left out.
        /// </summary>
        private List<BreakPoint> GetBreakPoints()
        {
            List<BreakPoint> list = new List<BreakPoint>();
            foreach (DataGridViewRow row in breakPointsDgv.Rows)
            {
                float x, y;
                // The new row is skipped, and both cells must parse in the current culture; for
                // example, "1,5" parses as 1.5 only where the comma is the decimal separator.
                if (!row.IsNewRow &&
                    float.TryParse(Convert.ToString(row.Cells[0].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out x) &&
                    float.TryParse(Convert.ToString(row.Cells[1].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out y))
                {
                    list.Add(new BreakPoint(x, y));
                }
            }
            // After sorting, the first and last entries are the end points GetParameters takes,
            // and rows typed in any order compare in a fixed order in HasChanges.
            list.Sort(BreakPoint.Sorter);
            return list;
        }

        private void GetParameters(AnalogueOutputControlConfig config)
        {
            config.Quantity = SelectedQuantity;
            // Only quantities greater than RemoteControl in enum order keep breakpoints; the
            // others store an empty list.
            config.BreakPointList = config.Quantity > AnalogueOutputQuantity.RemoteControl ? GetBreakPoints() : new List<BreakPoint>();
            // With no breakpoints, the virtual breakpoints keep their earlier values.
            if (config.BreakPointList.Count > 0)
            {
                // The first and last breakpoints are the output's end points (the virtual breakpoints).
                config.VirtualBreakpointMin = new BreakPoint(config.BreakPointList[0].X, config.BreakPointList[0].Y);
                config.VirtualBreakpointMax = new BreakPoint(config.BreakPointList[config.BreakPointList.Count - 1].X, config.BreakPointList[config.BreakPointList.Count - 1].Y);
            }
            // The cast to uint drops any fraction of the box's decimal value.
            config.ResponseTime = (uint)responseTimeNud.Value;
        }

        private bool HasChanges(AnalogueOutputControlConfig config)
        {
            if (config.Quantity != SelectedQuantity || config.ResponseTime != (uint)responseTimeNud.Value)
            {
                return true;
            }
            List<BreakPoint> breakPoints = GetBreakPoints();
            // Breakpoints count only for quantities greater than RemoteControl, matching
            // GetParameters, and the lists are compared position by position.
            if (config.Quantity > AnalogueOutputQuantity.RemoteControl)
            {
                if (breakPoints.Count != config.BreakPointList.Count)
                {
                    return true;
                }
                for (int i = 0; i < breakPoints.Count; i++)
                {
                    if (breakPoints[i].X != config.BreakPointList[i].X || breakPoints[i].Y != config.BreakPointList[i].Y)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Draws the breakpoints against the input range of the quantity (GetLimits) and the
        /// nominal output of the hardware.
        /// </summary>
        private void UpdateGraph()
        {
            // The x range covers the quantity's limits widened to include every breakpoint. For
            // example, limits 0 to 5 with breakpoints at -1 and 4 give -1 to 5.
            List<BreakPoint> breakPoints = GetBreakPoints();
            float[] limits = GetLimits();
            float nominal = (float)OutputConfig.NominalValue;
            float minX = limits[0], maxX = limits[1];
            foreach (BreakPoint breakPoint in breakPoints)
            {
                minX = Math.Min(minX, breakPoint.X);
                maxX = Math.Max(maxX, breakPoint.X);
            }
            // When the range is empty, as with zero limits and no breakpoints, it becomes minX to
            // minX + 1 so the graph has a width.
            if (maxX <= minX)
            {
                maxX = minX + 1;
            }
            // A negative x shows all four quadrants with y from minus nominal; otherwise only the
            // first quadrant shows, with y from 0 to nominal.
            breakPointGraph.GraphQuadrant = minX < 0 ? GraphQudrantsToDisplay.all : GraphQudrantsToDisplay.first;
            breakPointGraph.MinLimit = new PointF(minX, minX < 0 ? -nominal : 0);
            breakPointGraph.MaxLimit = new PointF(maxX, nominal);
            breakPointGraph.MinNominalLimit = breakPointGraph.MinLimit;
            breakPointGraph.MaxNominalLimit = breakPointGraph.MaxLimit;
            breakPointGraph.Points = BreakPoint.ToPointFList(breakPoints);
            breakPointGraph.ReDraw();
        }

        /// <summary>
        /// Lower and upper input limits of the selected quantity; four zeros when the quantity has
        /// none (the transducer library lists the measured quantities only).
        /// </summary>
        private float[] GetLimits()
        {
            int phase = 0;
            MeasureTypeHelper measureType = phaseCbo.SelectedItem as MeasureTypeHelper;
            // Only L1 to L3 give a phase index, counted from L1 so that L1 gives 0; any other
            // phase, or none selected, uses 0.
            if (measureType != null && measureType.MeasurementPhase >= MeasurementPhase.L1 && measureType.MeasurementPhase <= MeasurementPhase.L3)
            {
                phase = (int)measureType.MeasurementPhase - (int)MeasurementPhase.L1;
            }
            try
            {
                float[] limits = OutputConfig.GetLimits(SelectedQuantity, phase);
                // A result with fewer than two entries is treated like no limits, and an exception
                // is only logged.
                if (limits.Length >= 2)
                {
                    return limits;
                }
            }
            catch (Exception exception)
            {
                MainFrame.LogDebugString(MainFrame.FormatLogMessage("No limits for " + SelectedQuantity + ": " + exception.Message, new StackFrame(true)));
            }
            // Four zeros make limits[1] > limits[0] false, so defaultBtn_Click adds no rows, and
            // UpdateGraph starts its range at 0.
            return new float[] { 0, 0, 0, 0 };
        }

        #endregion Private methods

        #region Event handlers

        private void quantityCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During UpdateParameters, SelectQuantity fills the phases itself, so this reacts only
            // to the user's choice. CheckChanged is attached to the same event after this handler
            // and runs after it.
            if (!_updating)
            {
                FillPhases();
            }
        }

        /// <summary>
        /// Two breakpoints from the input range of the quantity to the nominal output: from the
        /// lower limit (zero or minus nominal output) to the upper limit (nominal output).
        /// </summary>
        private void defaultBtn_Click(object sender, EventArgs e)
        {
            float[] limits = GetLimits();
            float nominal = (float)OutputConfig.NominalValue;
            breakPointsDgv.Rows.Clear();
            // For example, limits -10 to 10 with nominal 20 give rows (-10, -20) and (10, 20),
            // while limits 0 to 5 give (0, 0) and (5, 20).
            if (limits[1] > limits[0])
            {
                breakPointsDgv.Rows.Add(limits[0].ToString(CultureInfo.CurrentCulture), (limits[0] < 0 ? -nominal : 0).ToString(CultureInfo.CurrentCulture));
                breakPointsDgv.Rows.Add(limits[1].ToString(CultureInfo.CurrentCulture), nominal.ToString(CultureInfo.CurrentCulture));
            }
            // Run once more after all rows are in, so the dirty flag and the graph reflect the
            // finished table.
            CheckChanged(sender, e);
        }

        private void AnalogueOutputConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The page is disabled when the transducer cannot take changes; the no-write-access
            // label shows only when it is also connected.
            Enabled = _transducer.CanCommitChanges;
            ShowHideNoWriteAccessLabel(_transducer.IsConnected && !_transducer.CanCommitChanges);

            // In boot loader mode the configuration cannot be read.
            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                outputPnl.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage2;
            }
            else
            {
                outputPnl.Visible = true;
                noConnectionPnl.Visible = !outputPnl.Visible;

                // The read starts only when the page becomes visible and no read is already
                // running; Application.UseWaitCursor applies to all open forms.
                if (Visible && !backgroundWorker.IsBusy)
                {
                    Application.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                    backgroundWorker.RunWorkerAsync();
                }
            }
        }

        #endregion Event handlers

        #region IPrinting members

        /// <summary>
        /// Adds "AnalogueOutputN" (caption, quantity, phase, response time) and
        /// "AnalogueOutputNBreakPoints" (In/Out pairs) for this output.
        /// </summary>
        public void DoAddPrintParameters(LocalReport lp)
        {
            // A ReadTimeStamp of DateTime.MinValue means the settings were never read. They are
            // read and the controls filled first, because the printed quantity and phase texts
            // come from the combo boxes.
            if (Config.ReadTimeStamp == DateTime.MinValue && DoReadConfigurationParameters())
            {
                UpdateParameters();
            }

            List<string> values = new List<string>();
            values.Add(Caption);
            values.Add(quantityCbo.SelectedItem != null ? quantityCbo.SelectedItem.ToString() : string.Empty);
            values.Add(phaseCbo.SelectedItem != null ? phaseCbo.SelectedItem.ToString() : string.Empty);
            // Response time and breakpoints are printed from the stored settings, not from the
            // controls.
            values.Add(OutputConfig.ResponseTime.ToString());

            List<string> breakPoints = new List<string>();
            // Breakpoints go out as one flat list, In then Out for each point, so two points give
            // four strings.
            foreach (BreakPoint breakPoint in OutputConfig.BreakPointList)
            {
                breakPoints.Add(MainFrame.GetDisplayFormat(breakPoint.X));
                breakPoints.Add(MainFrame.GetDisplayFormat(breakPoint.Y));
            }
            // An empty list is sent as one empty string, so the parameter always carries a value.
            if (breakPoints.Count == 0)
            {
                breakPoints.Add(string.Empty);
            }

            List<ReportParameter> parameters = new List<ReportParameter>();
            // Parameter names carry the output number; output 2 gives "AnalogueOutput2" and
            // "AnalogueOutput2BreakPoints". Any error from SetParameters is shown in a message
            // box.
            parameters.Add(new ReportParameter("AnalogueOutput" + _outputNumber, values.ToArray()));
            parameters.Add(new ReportParameter("AnalogueOutput" + _outputNumber + "BreakPoints", breakPoints.ToArray()));
            try
            {
                lp.SetParameters(parameters);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion IPrinting members

        /// <summary>
        /// Builds the page's controls in code (this page has no designer resources of its own).
        /// </summary>
        private void InitializeComponent()
        {
            this.outputPnl = new Panel();
            this.quantityLbl = new Label();
            this.quantityCbo = new ComboBox();
            this.phaseLbl = new Label();
            this.phaseCbo = new ComboBox();
            this.responseTimeLbl = new Label();
            this.responseTimeNud = new NumericUpDown();
            this.breakPointsDgv = new DataGridView();
            this.defaultBtn = new Button();
            this.breakPointGraph = new BreakPointGraph();
            this.quantitySL = new stringList();
            ((System.ComponentModel.ISupportInitialize)(this.responseTimeNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakPointsDgv)).BeginInit();
            this.outputPnl.SuspendLayout();
            this.SuspendLayout();

            this.quantitySL.Items = new string[]
            {
                "Inactive", "Remote control", "Active power", "Reactive power", "Apparent power",
                "Active power factor", "Frequency", "Current", "Voltage", "Current with sign",
                "Phase angle voltage-current", "Phase angle current", "Phase angle voltage",
                "THD current", "THD voltage", "Demand current", "Maximum demand current",
                "Demand active power", "Maximum demand active power import", "Demand reactive power",
                "Maximum demand reactive power import", "Demand apparent power",
                "Maximum demand apparent power", "Maximum demand active power export",
                "Maximum demand reactive power export", "Reactive power factor", "LF factor"
            };

            this.quantityLbl.Text = "Quantity:";
            this.quantityLbl.Location = new Point(12, 15);
            this.quantityLbl.Size = new Size(100, 20);
            this.quantityCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.quantityCbo.Location = new Point(120, 12);
            this.quantityCbo.Size = new Size(260, 21);
            this.quantityCbo.Name = "quantityCbo";
            this.quantityCbo.SelectedIndexChanged += new EventHandler(this.quantityCbo_SelectedIndexChanged);
            this.quantityCbo.SelectedIndexChanged += new EventHandler(this.CheckChanged);

            this.phaseLbl.Text = "Phase:";
            this.phaseLbl.Location = new Point(12, 42);
            this.phaseLbl.Size = new Size(100, 20);
            this.phaseCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.phaseCbo.Location = new Point(120, 39);
            this.phaseCbo.Size = new Size(120, 21);
            this.phaseCbo.Name = "phaseCbo";
            this.phaseCbo.SelectedIndexChanged += new EventHandler(this.CheckChanged);

            this.responseTimeLbl.Text = "Response time (ms):";
            this.responseTimeLbl.Location = new Point(12, 69);
            this.responseTimeLbl.Size = new Size(108, 20);
            this.responseTimeNud.Location = new Point(120, 66);
            this.responseTimeNud.Size = new Size(80, 20);
            this.responseTimeNud.Minimum = AnalogueOutputControlConfig.ResponseTimeLowerLimit;
            this.responseTimeNud.Maximum = AnalogueOutputControlConfig.ResponseTimeUpperLimit;
            this.responseTimeNud.Value = AnalogueOutputControlConfig.DefaultResponseTime;
            this.responseTimeNud.Name = "responseTimeNud";
            this.responseTimeNud.ValueChanged += new EventHandler(this.CheckChanged);

            this.breakPointsDgv.Location = new Point(12, 96);
            this.breakPointsDgv.Size = new Size(228, 230);
            this.breakPointsDgv.Name = "breakPointsDgv";
            this.breakPointsDgv.ColumnCount = 2;
            this.breakPointsDgv.Columns[0].HeaderText = "In";
            this.breakPointsDgv.Columns[1].HeaderText = "Out";
            this.breakPointsDgv.RowHeadersVisible = false;
            this.breakPointsDgv.AllowUserToAddRows = true;
            this.breakPointsDgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.breakPointsDgv.CellValueChanged += new DataGridViewCellEventHandler(this.CheckChanged);
            this.breakPointsDgv.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.CheckChanged);
            this.breakPointsDgv.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.breakPointsDgv_RowsChanged);
            this.breakPointsDgv.UserAddedRow += new DataGridViewRowEventHandler(this.breakPointsDgv_RowsChanged);

            this.defaultBtn.Text = "Default";
            this.defaultBtn.Location = new Point(12, 332);
            this.defaultBtn.Size = new Size(75, 25);
            this.defaultBtn.Name = "defaultBtn";
            this.defaultBtn.Click += new EventHandler(this.defaultBtn_Click);

            this.breakPointGraph.Location = new Point(250, 96);
            this.breakPointGraph.Size = new Size(360, 260);
            this.breakPointGraph.Name = "breakPointGraph";
            this.breakPointGraph.XLabel = "In";
            this.breakPointGraph.YLabel = "Out";
            this.breakPointGraph.PointCount = AnalogueOutputControlConfig.BreakPointCount;

            this.outputPnl.Dock = DockStyle.Fill;
            this.outputPnl.AutoScroll = true;
            this.outputPnl.Name = "outputPnl";
            this.outputPnl.Controls.AddRange(new Control[] { quantityLbl, quantityCbo, phaseLbl, phaseCbo, responseTimeLbl, responseTimeNud, breakPointsDgv, defaultBtn, breakPointGraph });

            this.Controls.Add(this.outputPnl);
            this.Controls.SetChildIndex(this.outputPnl, 0);
            this.Name = "AnalogueOutputConfigFrame";
            this.Caption = string.Format("{0} A{1}", Resources.Output, _outputNumber);
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new EventHandler(this.AnalogueOutputConfigFrame_VisibleChanged);

            ((System.ComponentModel.ISupportInitialize)(this.responseTimeNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.breakPointsDgv)).EndInit();
            this.outputPnl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The device holds at most BreakPointCount breakpoints.
        /// </summary>
        private void breakPointsDgv_RowsChanged(object sender, EventArgs e)
        {
            // Rows.Count includes the empty new row while adding is allowed, so that row is taken
            // off.
            int count = breakPointsDgv.Rows.Count - (breakPointsDgv.AllowUserToAddRows ? 1 : 0);
            // Once the filled rows reach BreakPointCount, adding is switched off and the new row
            // disappears; removing a row switches it back on.
            breakPointsDgv.AllowUserToAddRows = count < AnalogueOutputControlConfig.BreakPointCount;
        }
    }
}
