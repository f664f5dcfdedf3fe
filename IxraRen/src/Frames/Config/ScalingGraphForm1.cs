/*
 * Plots twelve configured load points as three coloured line series, one per phase, against a
 * logarithmic load axis, showing either ratio or phase adjustment as chosen in a drop-down. The
 * constructor stores the point list, builds the controls, creates the named series and then fills
 * the drop-down; selecting its first item raises the selection handler, which fills the series and
 * sets the axis titles. Each fill sorts the points by load, and later handlers look series up by
 * name or by position, so the add order of the series matters. Check boxes show or hide series and
 * keep at least one visible. Mouse tracking shows cursor coordinates, and the chart can be saved
 * as an image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Spark.Extensions;
using VelriNex;
using IxraRen.ResourceFile;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// This is the function to initialize the GraphForm1 class.
    /// </summary>
    public class ScalingGraphForm1 : Form
    {
        /// <summary>
        /// Initializes the form with the non linear load points and draws the graph.
        /// </summary>
        public ScalingGraphForm1(List<ConfigurationData.NonLinearConfiguredLoadPoints> NonLinearFixedPoints)
        {
            // Stored before the drop-down selection below, because the selection handler reads
            // this list as soon as the index is set.
            this.NonLinearFixedPoints = NonLinearFixedPoints;
            InitializeComponent();
            // The series must exist before SelectedIndex is set, since the handler raised by that
            // assignment looks them up by these names.
            AddChartSeries();
            ChkSeries1.Text = Rx_ScallingInformation.LBL_PHASE1;    // phase demarcation color is Red for phase - R
            chkSeries2.Text = Rx_ScallingInformation.LBL_PHASE2;    // phase demarcation color is Yellow for phase - Y
            chkSeries3.Text = Rx_ScallingInformation.LBL_PHASE3;    // phase demarcation color is Blue for phase - B
            // Item order matters: index 0 means ratio and index 1 means phase, and the plotting,
            // tooltip and label code branch on index 0.
            cmbxNLinPresent.Items.Add(Rx_ScallingInformation.LBL_RATIO);
            cmbxNLinPresent.Items.Add(Rx_ScallingInformation.LBL_PHASEMIN);    
            // Changing the index from none to 0 raises SelectedIndexChanged, so the points are
            // plotted and the axis titles set here.
            cmbxNLinPresent.SelectedIndex = 0;
            // Plots again. Points are cleared first, so this call replaces the series contents and
            // does not double them.
            AddSeriesPoints();
        }

        /// <summary>
        /// Declares the class GraphPoints to store the XValues and Yvalues of the chart.
        /// </summary>
        private class GraphPoints
        {
            /// <summary>
            /// Load value for the X axis. One record holds all six values for a load, so sorting by
            /// load keeps the values aligned with it.
            /// </summary>
            public double XValue { get; set; }
            public double Ratio1 { get; set; }
            public double Ratio2 { get; set; }
            public double Ratio3 { get; set; }
            public double Phase1 { get; set; }
            public double Phase2 { get; set; }
            public double Phase3 { get; set; }
        }

        /// <summary>
        /// Declares the function AddChartSeries to create a Chart and define functionalities associated with it.
        /// </summary>
        private void AddChartSeries()
        {
            // The series names are the phase labels used as keys in every later lookup, and the
            // check handlers use positions 0 to 2, which follow this add order. An exception is
            // only logged, so later lookups can fail and be logged as well.
            try
            {
                // add all series
                chart1.Series.Add(Rx_ScallingInformation.LBL_PHASE1);
                chart1.Series.Add(Rx_ScallingInformation.LBL_PHASE2);
                chart1.Series.Add(Rx_ScallingInformation.LBL_PHASE3);

                // setup (for all) marker, and chart type
                chart1.Series[Rx_ScallingInformation.LBL_PHASE1].ChartType = SeriesChartType.Line;
                chart1.Series[Rx_ScallingInformation.LBL_PHASE1].MarkerStyle = MarkerStyle.Circle;

                chart1.Series[Rx_ScallingInformation.LBL_PHASE2].ChartType = SeriesChartType.Line;
                chart1.Series[Rx_ScallingInformation.LBL_PHASE2].MarkerStyle = MarkerStyle.Circle;

                chart1.Series[Rx_ScallingInformation.LBL_PHASE3].ChartType = SeriesChartType.Line;
                chart1.Series[Rx_ScallingInformation.LBL_PHASE3].MarkerStyle = MarkerStyle.Circle;

                // define unique color for different series (optional - if you do not assign series color, mschart control will give the series a random color.)
                chart1.Series[Rx_ScallingInformation.LBL_PHASE1].Color = Color.Red;
                chart1.Series[Rx_ScallingInformation.LBL_PHASE2].Color = Color.Yellow;
                chart1.Series[Rx_ScallingInformation.LBL_PHASE3].Color = Color.Blue;
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "AddChartSeries :" + ex.Message);
            }
        }

        /// <summary>
        /// Declares the function AddSeriesPoints to set the chart point values. 12 chart points are set and initialized with 
        /// the 3 values: ratios and phase corrections for 12 Load points.
        /// </summary>
        private void AddSeriesPoints()
        {
            try
            {
                // Clearing first makes each call replace the plotted values, so switching between
                // ratio and phase leaves one set of points per series.
                chart1.Series[Rx_ScallingInformation.LBL_PHASE1].Points.Clear();
                chart1.Series[Rx_ScallingInformation.LBL_PHASE2].Points.Clear();
                chart1.Series[Rx_ScallingInformation.LBL_PHASE3].Points.Clear();
                List<GraphPoints> points = new List<GraphPoints>();

                // Reads exactly the first twelve entries; any beyond twelve are ignored. A shorter
                // list throws inside the loop, which is logged, and the series stay empty after
                // the clear above.
                for (int index = 0; index < 12; index++)
                {
                    GraphPoints tempPoints = new GraphPoints();
                    tempPoints.XValue = Convert.ToDouble(NonLinearFixedPoints[index].LoadPoint);
                    tempPoints.Ratio1 = Convert.ToDouble(NonLinearFixedPoints[index].RatioPhase1);
                    tempPoints.Ratio2 = Convert.ToDouble(NonLinearFixedPoints[index].RatioPhase2);
                    tempPoints.Ratio3 = Convert.ToDouble(NonLinearFixedPoints[index].RatioPhase3);
                    tempPoints.Phase1 = Convert.ToDouble(NonLinearFixedPoints[index].PhasePhase1);
                    tempPoints.Phase2 = Convert.ToDouble(NonLinearFixedPoints[index].PhasePhase2);
                    tempPoints.Phase3 = Convert.ToDouble(NonLinearFixedPoints[index].PhasePhase3);
                    points.Add(tempPoints);
                }

                // Sorted by load ascending so each line joins its points from left to right;
                // OrderBy is stable, so equal loads keep their list order.
                points = points.OrderBy(X => X.XValue).ToList();
                int i = 0;
                foreach (GraphPoints point in points)                
                {
                    // Index 0 plots the three ratio values; any other index plots the three phase
                    // values.
                    if (cmbxNLinPresent.SelectedIndex == 0)
                    {
                        // Formatting with "0.####" and parsing back rounds to at most four
                        // decimals, e.g. 1.234567 becomes "1.2346" and then 1.2346; both steps use
                        // the current culture.
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE1].Points.AddXY(point.XValue, Convert.ToDouble(point.Ratio1.ToString("0.####")));
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE2].Points.AddXY(point.XValue, Convert.ToDouble(point.Ratio2.ToString("0.####")));
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE3].Points.AddXY(point.XValue, Convert.ToDouble(point.Ratio3.ToString("0.####")));
                    }
                    else
                    {
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE1].Points.AddXY(point.XValue, Convert.ToDouble (point.Phase1.ToString("0.####")));
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE2].Points.AddXY(point.XValue, Convert.ToDouble (point.Phase2.ToString("0.####")));
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE3].Points.AddXY(point.XValue, Convert.ToDouble (point.Phase3.ToString("0.####")));
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "AddSeriesPoints :" + ex.Message);
            }
        }

        /// <summary>
        /// Declares the function MakeOneCheckCompulsary to make sure atleast one checkbox is ticked.
        /// </summary>
        private void MakeOneCheckCompulsary(int CheckOptions)
        {
            try
            {
                // The argument names the box that just changed. If the other two are unchecked,
                // that box is checked again, so all three can never be off at once.
                switch (CheckOptions)
                {
                    case 1:
                        if (!chkSeries2.Checked && !chkSeries3.Checked)
                        {
                            // Setting Checked raises CheckedChanged again. Example: boxes 2 and 3
                            // are off and the user unchecks 1; this line rechecks it, the nested
                            // handler enables series 0, and the outer handler then also sees it
                            // checked and enables it.
                            ChkSeries1.Checked = true;
                        }
                        break;
                    case 2:
                        if (!ChkSeries1.Checked && !chkSeries3.Checked)
                        {
                            chkSeries2.Checked = true;
                        }
                        break;
                    case 3:
                        if (!ChkSeries1.Checked && !chkSeries2.Checked)
                        {
                            chkSeries3.Checked = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "MakeOneCheckCompulsary :" + ex.Message);
            }
        }

        /// <summary>
        /// Declares the function ChkSeries1_CheckedChanged to make the corresponding Series1 chart visible
        /// when the check box is ticked and to make it invisible when it is unticked.
        /// </summary>
        private void ChkSeries1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                MakeOneCheckCompulsary(1);
                if (ChkSeries1.Checked)
                {
                    // Position 0 is the first series added in AddChartSeries, the phase 1 series.
                    chart1.Series[0].Enabled = true;
                }
                else
                {
                    chart1.Series[0].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "ChkSeries1_CheckedChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Declares the function chkSeries2_CheckedChanged to make the corresponding Series2 chart visible
        /// when the check box is ticked and to make it invisible when it is unticked.
        /// </summary>
        private void chkSeries2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as for the first box, for the series at position 1.
                MakeOneCheckCompulsary(2);
                if (chkSeries2.Checked)
                {
                    chart1.Series[1].Enabled = true;
                }
                else
                {
                    chart1.Series[1].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "chkSeries2_CheckedChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Declares the function chkSeries3_CheckedChanged to make the corresponding Series3 chart visible
        /// when the check box is ticked and to make it invisible when it is unticked.
        /// </summary>
        private void chkSeries3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as for the first box, for the series at position 2.
                MakeOneCheckCompulsary(3);
                if (chkSeries3.Checked)
                {
                    chart1.Series[2].Enabled = true;
                }
                else
                {
                    chart1.Series[2].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "chkSeries3_CheckedChanged :" + ex.Message);
            }
        }

        private void cmbxNLinPresent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replot first, then reapply labels, because clearing the points drops any labels they
            // carried.
            AddSeriesPoints();
            DisplayPoints();
            if (cmbxNLinPresent.SelectedIndex == 0)
            {
                // Labels in the hover box and the Y axis title follow the chosen mode, percent for
                // ratio and minutes for phase.
                lblAdjustment.Text = "Adjustment (%)     =";
                chart1.ChartAreas[0].AxisY.Title = "\nRatio Adjustment {%}";
            }
            else
            {
                lblAdjustment.Text = "Adjustment (min) =";
                chart1.ChartAreas[0].AxisY.Title = "\nPhase Adjustment {min}";
            }
        }

        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            try
            {
                // Only data points get tooltip text; other chart elements keep the default.
                if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
                {
                    // PointIndex indexes the hovered series, so the text shows that point's own
                    // load and value with four fixed decimals.
                    int i = e.HitTestResult.PointIndex;
                    DataPoint dp = e.HitTestResult.Series.Points[i];
                    if (cmbxNLinPresent.SelectedIndex == 0)
                    {
                        e.Text = string.Format("Load (Amp) = {0:F4} \nAdjustment (%) = {1:F4}", dp.XValue, dp.YValues[0]);
                    }
                    else
                    {
                        e.Text = string.Format("Load (Amp) = {0:F4} \nAdjustment (min) = {1:F4}", dp.XValue, dp.YValues[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "chkSeries3_CheckedChanged :" + ex.Message);
            }

        }

        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ChartArea CA = chart1.ChartAreas[0]; // quick reference
                double MouseX;
                double MouseY;
                // Cursor position as a percentage of the chart size, to compare with
                // ChartArea.Position, which is expressed in percent of the chart.
                double mousePercentageX = (double)e.X / chart1.Width * 100;
                double mousePercentageY = (double)e.Y / chart1.Height * 100;

                // The X axis is logarithmic, and the code treats the returned value as a base-10
                // exponent, raising 10 to it to get amps.
                double x = CA.AxisX.PixelPositionToValue(e.X);
                // Truncates to four decimals rather than rounding, e.g. an exponent of 1.5 gives
                // 31.6227766 and shows as 31.6227.
                MouseX = Math.Truncate((Math.Pow(10, x)) * 10000) / 10000;
                double y = CA.AxisY.PixelPositionToValue(e.Y);
                // Math.Truncate cuts toward zero, so -0.12345 shows as -0.1234.
                MouseY = Math.Truncate(y * 10000) / 10000;

                lblLoadpoint.Text = MouseX.ToString();
                lblAdjustmentPoint.Text = MouseY.ToString();

                // The labels are always updated, but the readout box is shown only while the
                // cursor is inside the plot area's bounds.
                if (mousePercentageX < CA.Position.X || mousePercentageX > CA.Position.Right || mousePercentageY < CA.Position.Y || mousePercentageY > CA.Position.Bottom)
                {
                    GrpbxShowpoints.Visible = false;
                }
                else
                {
                    GrpbxShowpoints.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "chart1_MouseMove :" + ex.Message);
            }
        }

        private void chckbxDisplayCoordinates_CheckedChanged(object sender, EventArgs e)
        {
            // Reapplies or removes point labels to match the box's new state.
            DisplayPoints();
        }

        private void DisplayPoints()
        {
            try
            {
                // Assumes twelve points in each series; if plotting left fewer, the indexer throws
                // and the error is logged.
                if (chckbxDisplayCoordinates.Checked)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        // "#VALX" and "#VALY" are chart keywords that the chart replaces with each
                        // point's own X and Y values.
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE1].Points[i].Label = "(#VALX , #VALY)";
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE2].Points[i].Label = "(#VALX , #VALY)";
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE3].Points[i].Label = "(#VALX , #VALY)";
                    }
                }
                else
                {
                    for (int i = 0; i < 12; i++)
                    {
                        // An empty label removes the coordinate text from the point.
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE1].Points[i].Label = "";
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE2].Points[i].Label = "";
                        chart1.Series[Rx_ScallingInformation.LBL_PHASE3].Points[i].Label = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "DisplayPoints:" + ex.Message);
            }
        }

        private void SaveGraph_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                // FilterIndex is 1-based and follows this filter order: 1 JPEG, 2 BMP, 3 GIF,
                // matching the switch below.
                fileDialog.Filter = "JPEG(*.JPG; *.JPEG; *.JPE; *.JFIF)|*.jpg|BITMAP(*.bmp; *.dib)|*.bmp|GIF(*.GIF)|*.GIF";
                fileDialog.Title = "Save an Image File";
                fileDialog.ShowDialog();
                // The dialog result is not checked; an empty FileName is what skips writing when
                // no file was chosen.
                if (fileDialog.FileName != "")
                {
                    System.IO.FileStream fs = (System.IO.FileStream)fileDialog.OpenFile(); // OpenFile creates and opens a file
                    switch (fileDialog.FilterIndex)
                    {
                        case 1:
                            chart1.SaveImage(fs, ImageFormat.Jpeg);
                            break;
                        case 2:
                            chart1.SaveImage(fs, ImageFormat.Bmp);
                            break;
                        case 3:
                            chart1.SaveImage(fs, ImageFormat.Gif);
                            break;
                    }
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this.GetType().Name, "SaveGraph_Click :" + ex.Message);
            }
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SaveGraph = new System.Windows.Forms.Button();
            this.chckbxDisplayCoordinates = new System.Windows.Forms.CheckBox();
            this.ChkSeries1 = new System.Windows.Forms.CheckBox();
            this.chkSeries2 = new System.Windows.Forms.CheckBox();
            this.cmbxNLinPresent = new System.Windows.Forms.ComboBox();
            this.chkSeries3 = new System.Windows.Forms.CheckBox();
            this.GrpbxShowpoints = new System.Windows.Forms.GroupBox();
            this.lblLoad = new System.Windows.Forms.Label();
            this.lblAdjustmentPoint = new System.Windows.Forms.Label();
            this.lblAdjustment = new System.Windows.Forms.Label();
            this.lblLoadpoint = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.GrpbxShowpoints.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chart1.BackColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.IsLogarithmic = true;
            chartArea1.AxisX.Title = "Load { Amp }";
            chartArea1.AxisY.Title = "Ratio Adjustment (%)";
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.DataSource = this.chart1.Images;
            this.chart1.IsSoftShadows = false;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Margin = new System.Windows.Forms.Padding(4);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(808, 414);
            this.chart1.SuppressExceptions = true;
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chart1_GetToolTipText);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBox1.Controls.Add(this.SaveGraph);
            this.groupBox1.Controls.Add(this.chckbxDisplayCoordinates);
            this.groupBox1.Controls.Add(this.ChkSeries1);
            this.groupBox1.Controls.Add(this.chkSeries2);
            this.groupBox1.Controls.Add(this.cmbxNLinPresent);
            this.groupBox1.Controls.Add(this.chkSeries3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 408);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(808, 45);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            // 
            // SaveGraph
            // 
            this.SaveGraph.Location = new System.Drawing.Point(721, 10);
            this.SaveGraph.Name = "SaveGraph";
            this.SaveGraph.Size = new System.Drawing.Size(75, 23);
            this.SaveGraph.TabIndex = 22;
            this.SaveGraph.Text = "Save Graph";
            this.SaveGraph.UseVisualStyleBackColor = true;
            this.SaveGraph.Click += new System.EventHandler(this.SaveGraph_Click);
            // 
            // chckbxDisplayCoordinates
            // 
            this.chckbxDisplayCoordinates.AutoSize = true;
            this.chckbxDisplayCoordinates.Location = new System.Drawing.Point(375, 14);
            this.chckbxDisplayCoordinates.Name = "chckbxDisplayCoordinates";
            this.chckbxDisplayCoordinates.Size = new System.Drawing.Size(119, 17);
            this.chckbxDisplayCoordinates.TabIndex = 21;
            this.chckbxDisplayCoordinates.Text = "Display Coordinates";
            this.chckbxDisplayCoordinates.UseVisualStyleBackColor = true;
            this.chckbxDisplayCoordinates.CheckedChanged += new System.EventHandler(this.chckbxDisplayCoordinates_CheckedChanged);
            // 
            // ChkSeries1
            // 
            this.ChkSeries1.AutoSize = true;
            this.ChkSeries1.Checked = true;
            this.ChkSeries1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkSeries1.Location = new System.Drawing.Point(20, 16);
            this.ChkSeries1.Name = "ChkSeries1";
            this.ChkSeries1.Size = new System.Drawing.Size(61, 17);
            this.ChkSeries1.TabIndex = 17;
            this.ChkSeries1.Text = "Series1";
            this.ChkSeries1.UseVisualStyleBackColor = true;
            this.ChkSeries1.CheckedChanged += new System.EventHandler(this.ChkSeries1_CheckedChanged);
            // 
            // chkSeries2
            // 
            this.chkSeries2.AutoSize = true;
            this.chkSeries2.Checked = true;
            this.chkSeries2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeries2.Location = new System.Drawing.Point(87, 16);
            this.chkSeries2.Name = "chkSeries2";
            this.chkSeries2.Size = new System.Drawing.Size(61, 17);
            this.chkSeries2.TabIndex = 18;
            this.chkSeries2.Text = "Series2";
            this.chkSeries2.UseVisualStyleBackColor = true;
            this.chkSeries2.CheckedChanged += new System.EventHandler(this.chkSeries2_CheckedChanged);
            // 
            // cmbxNLinPresent
            // 
            this.cmbxNLinPresent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxNLinPresent.Location = new System.Drawing.Point(244, 12);
            this.cmbxNLinPresent.Name = "cmbxNLinPresent";
            this.cmbxNLinPresent.Size = new System.Drawing.Size(81, 21);
            this.cmbxNLinPresent.TabIndex = 14;
            this.cmbxNLinPresent.SelectedIndexChanged += new System.EventHandler(this.cmbxNLinPresent_SelectedIndexChanged);
            // 
            // chkSeries3
            // 
            this.chkSeries3.AutoSize = true;
            this.chkSeries3.Checked = true;
            this.chkSeries3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeries3.Location = new System.Drawing.Point(154, 16);
            this.chkSeries3.Name = "chkSeries3";
            this.chkSeries3.Size = new System.Drawing.Size(61, 17);
            this.chkSeries3.TabIndex = 19;
            this.chkSeries3.Text = "Series3";
            this.chkSeries3.UseVisualStyleBackColor = true;
            this.chkSeries3.CheckedChanged += new System.EventHandler(this.chkSeries3_CheckedChanged);
            // 
            // GrpbxShowpoints
            // 
            this.GrpbxShowpoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.GrpbxShowpoints.Controls.Add(this.lblLoad);
            this.GrpbxShowpoints.Controls.Add(this.lblAdjustmentPoint);
            this.GrpbxShowpoints.Controls.Add(this.lblAdjustment);
            this.GrpbxShowpoints.Controls.Add(this.lblLoadpoint);
            this.GrpbxShowpoints.Location = new System.Drawing.Point(447, 0);
            this.GrpbxShowpoints.Name = "GrpbxShowpoints";
            this.GrpbxShowpoints.Size = new System.Drawing.Size(163, 58);
            this.GrpbxShowpoints.TabIndex = 26;
            this.GrpbxShowpoints.TabStop = false;
            this.GrpbxShowpoints.Visible = false;
            // 
            // lblLoad
            // 
            this.lblLoad.AutoSize = true;
            this.lblLoad.Location = new System.Drawing.Point(6, 16);
            this.lblLoad.Name = "lblLoad";
            this.lblLoad.Size = new System.Drawing.Size(94, 13);
            this.lblLoad.TabIndex = 20;
            this.lblLoad.Text = "Load (Amp)         =";
            // 
            // lblAdjustmentPoint
            // 
            this.lblAdjustmentPoint.AutoSize = true;
            this.lblAdjustmentPoint.Location = new System.Drawing.Point(103, 33);
            this.lblAdjustmentPoint.Name = "lblAdjustmentPoint";
            this.lblAdjustmentPoint.Size = new System.Drawing.Size(0, 13);
            this.lblAdjustmentPoint.TabIndex = 23;
            // 
            // lblAdjustment
            // 
            this.lblAdjustment.AutoSize = true;
            this.lblAdjustment.Location = new System.Drawing.Point(7, 33);
            this.lblAdjustment.Name = "lblAdjustment";
            this.lblAdjustment.Size = new System.Drawing.Size(96, 13);
            this.lblAdjustment.TabIndex = 21;
            this.lblAdjustment.Text = "Adjustment (min)  =";
            // 
            // lblLoadpoint
            // 
            this.lblLoadpoint.AutoSize = true;
            this.lblLoadpoint.Location = new System.Drawing.Point(103, 16);
            this.lblLoadpoint.Name = "lblLoadpoint";
            this.lblLoadpoint.Size = new System.Drawing.Size(0, 13);
            this.lblLoadpoint.TabIndex = 22;
            // 
            // ScalingGraphForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(808, 453);
            this.Controls.Add(this.GrpbxShowpoints);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chart1);
            this.Name = "ScalingGraphForm1";
            this.Text = "Non Linear CT Adjustment Graph";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.GrpbxShowpoints.ResumeLayout(false);
            this.GrpbxShowpoints.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
 
        #region Claass Variables

            /// <summary>
            /// Holds the three phase series, found by their phase label names or by positions 0 to
            /// 2.
            /// </summary>
            private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
            private System.Windows.Forms.GroupBox groupBox1;
            private System.Windows.Forms.CheckBox chckbxDisplayCoordinates;
            private System.Windows.Forms.CheckBox ChkSeries1;
            private System.Windows.Forms.CheckBox chkSeries2;
            /// <summary>
            /// Chooses ratio or phase mode; its index drives plotting, axis titles, tooltip text
            /// and hover labels.
            /// </summary>
            private System.Windows.Forms.ComboBox cmbxNLinPresent;
            private System.Windows.Forms.CheckBox chkSeries3;
            /// <summary>
            /// Cursor readout box, hidden at start and shown by the mouse handler only over the
            /// plot area.
            /// </summary>
            private System.Windows.Forms.GroupBox GrpbxShowpoints;
            private System.Windows.Forms.Label lblLoad;
            private System.Windows.Forms.Label lblAdjustmentPoint;
            private System.Windows.Forms.Label lblAdjustment;
            private System.Windows.Forms.Label lblLoadpoint;
            private System.Windows.Forms.Button SaveGraph;
            /// <summary>
            /// Load point list given to the constructor; every replot reads its first twelve
            /// entries again.
            /// </summary>
            private List<ConfigurationData.NonLinearConfiguredLoadPoints> NonLinearFixedPoints;
        #endregion

        #endregion
    }
}
