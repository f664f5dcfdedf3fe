/*
 * Plots CT ratio or phase adjustment against load for three phases on a logarithmic chart. The
 * constructor stores the caller's load points, adjustment options and twelve trend coefficients,
 * and the Load handler then builds the three series and fills the combo box. FillLogDetails
 * evaluates a natural-log trend at twelve fixed loads and at each user load point, writing results
 * back into the caller's objects, and AddSeriesPoints merges both sets into the chart. The combo
 * box, the three series check boxes and the coordinate check box each redraw through
 * AddSeriesPoints and DisplayPoints. Mouse movement and tooltips report the load and adjustment
 * under the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using VelriNex.ConfigurationData;

namespace IxraRen.Frames.Config
{
    public partial class frmScalingInfoGraphDraw : Form
    {
        /// <summary>
        /// The caller's own list. FillLogDetails overwrites the six ratio/phase properties of each
        /// object in place, so the caller sees the computed values.
        /// </summary>
        List<NonLinearLoadPoints> NonLinearLoadPoints;
        /// <summary>
        /// The caller's options object. FillLogDetails fills its six per-CT arrays at indexes 0–11,
        /// so each array must hold at least 12 entries.
        /// </summary>
        private NonLinearAdjustmentOptions NonLinearAdjustmentOptions;
        /// <summary>
        /// Step size for ratio values. A ratio of 0.01 is stored in the options as 0.01 / 0.0005 =
        /// 20.
        /// </summary>
        private const double RatioAdjustment = 0.0005;
        /// <summary>
        /// Step size for phase values. A phase of 0.1 is stored in the options as 0.1 / 0.05 = 2.
        /// </summary>
        private const double PhaseAdjustment = 0.05;
        private double IBasic;

        //Current Load of input values 
        double[,] FinalNonLinearValues =    { { 8.33, 0, 0, 0, 0, 0, 0 }, 
                                              { 4.165, 0, 0, 0, 0, 0, 0  }, 
                                              { 2.0825, 0, 0, 0, 0, 0, 0 }, 
                                              { 1.0412, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.5206, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.2603, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.1301, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.065, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.0325, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.0163, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.0081, 0, 0, 0, 0, 0, 0 }, 
                                              { 0.0041, 0, 0, 0, 0, 0, 0 } 
                                            };
        /// <summary>
        /// Number of points per series that DisplayPoints labels. AddSeriesPoints resets it to the
        /// number of points actually added: user points plus 12.
        /// </summary>
        int TotalPoints = 8;

        /// <summary>
        /// Six (slope, intercept) pairs in this order: ratio CT1, phase CT1, ratio CT2, phase CT2,
        /// ratio CT3, phase CT3. The constructor replaces this array with the caller's, which needs
        /// at least 12 entries.
        /// </summary>
        double[] TrendValues = new double[12];
               
        /// <summary>
        /// One chart X value (load) with its three ratio and three phase Y values. This lets user
        /// points and fixed points be merged and sorted together.
        /// </summary>
        private class GraphPoints
        {
            public double XValue { get; set; }
            public double Ratio1 { get; set; }
            public double Ratio2 { get; set; }
            public double Ratio3 { get; set; }
            public double Phase1 { get; set; }
            public double Phase2 { get; set; }
            public double Phase3 { get; set; }
        }

        /// <summary>
        /// Only stores references here. No computation runs until the Load event.
        /// </summary>
        public frmScalingInfoGraphDraw(List<NonLinearLoadPoints> NonLinearLoadPoints, 
                                                NonLinearAdjustmentOptions NonLAdjstOpt, 
                                                     double[] TrendValues,double IBasic)
        {
            // A failure is only logged, so the form can still be created and shown with missing
            // data.
            try
            {
                this.NonLinearLoadPoints = NonLinearLoadPoints;
                this.NonLinearAdjustmentOptions = NonLAdjstOpt;
                this.TrendValues = TrendValues;
                this.IBasic = IBasic;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "frmScalingInfoGraphDraw :" + ex.Message);
            }
        }

        /// <summary>
        /// Order matters here. The series must exist before anything looks them up by name. The
        /// trend values must be computed before SelectedIndex is set, because that setter raises
        /// SelectedIndexChanged, which already draws the series.
        /// </summary>
        private void frmScalingInfoGraphDraw_Load(object sender, EventArgs e)
        {
            try
            {
                //Adding Chart Series
                AddChartSeries();

                // To define Phase Name.
                ChkSeries1.Text = ResourceFile.Rx_ScallingInformation.LBL_PHASE1;
                // Sets only the check box captions, which does not raise CheckedChanged.
                chkSeries2.Text = ResourceFile.Rx_ScallingInformation.LBL_PHASE2;
                chkSeries3.Text = ResourceFile.Rx_ScallingInformation.LBL_PHASE3;

                // To fill the combo box values.
                cmbxNLinPresent.Items.Add(ResourceFile.Rx_ScallingInformation.LBL_RATIO);
                // Item order fixes the meaning of SelectedIndex used throughout: 0 is ratio and 1
                // is phase.
                cmbxNLinPresent.Items.Add(ResourceFile.Rx_ScallingInformation.LBL_PHASEMIN);

                // To fill the log details.
                FillLogDetails();

      
                // Raises SelectedIndexChanged, which plots and labels the points. The
                // AddSeriesPoints call after it then redraws the same ratio data.
                cmbxNLinPresent.SelectedIndex = 0;
                //Function to Add the point to the series
                AddSeriesPoints();
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "frmScalingInfoGraphDraw_Load :" + ex.Message);
            }
        }

        /// <summary>
        /// Redraws the series for the chosen quantity and updates the hover label and Y axis title
        /// to match. Index 0 means ratio in percent; any other index means phase in minutes.
        /// </summary>
        private void cmbxNLinPresent_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddSeriesPoints();
            DisplayPoints();
            if (cmbxNLinPresent.SelectedIndex == 0)
            {
                lblAdjustment.Text = "Adjustment (%)    =";
                chrtNonLinear.ChartAreas[0].AxisY.Title = "\nRatio Adjustment {%}";
            }
            else
            {
                lblAdjustment.Text = "Adjustment (min) =";
                chrtNonLinear.ChartAreas[0].AxisY.Title = "\nPhase Adjustment {min}";
            }                 
        }

        /// <summary>
        /// Evaluates y = a·ln(x) + b for each CT's ratio and phase. Math.Log is the natural log, so
        /// at a load of 1.0 the result is just the intercept b. Example: with slope 0.002 and
        /// intercept 0.01 at 8.33 A, ln 8.33 ≈ 2.12, giving about 0.01424.
        /// </summary>
        private void FillLogDetails()
        {
            try
            {              
                // Walks all 12 fixed loads. Column 0 holds the load; columns 1–6 receive
                // ratio/phase for CT1, CT2 and CT3 in turn.
                for (int iCount = 0; iCount < FinalNonLinearValues.GetLength(0); iCount++)
                {                    
                    //Log equation for Ratio and Phase for CT1
                    FinalNonLinearValues[iCount, 1] = (TrendValues[0] * Math.Log(FinalNonLinearValues[iCount, 0]) + TrendValues[1]);
                    FinalNonLinearValues[iCount, 2] = (TrendValues[2] * Math.Log(FinalNonLinearValues[iCount, 0]) + TrendValues[3]);
                    FinalNonLinearValues[iCount, 3] = (TrendValues[4] * Math.Log(FinalNonLinearValues[iCount, 0]) + TrendValues[5]);
                    FinalNonLinearValues[iCount, 4] = (TrendValues[6] * Math.Log(FinalNonLinearValues[iCount, 0]) + TrendValues[7]);
                    FinalNonLinearValues[iCount, 5] = (TrendValues[8] * Math.Log(FinalNonLinearValues[iCount, 0]) + TrendValues[9]);
                    FinalNonLinearValues[iCount, 6] = (TrendValues[10] * Math.Log(FinalNonLinearValues[iCount, 0]) + TrendValues[11]);

                    // Odd columns are ratio and even columns are phase. Each is divided by its
                    // step constant before being stored in the options.
                    NonLinearAdjustmentOptions.FLoadpointPhaseCT1[iCount] = FinalNonLinearValues[iCount, 2] / PhaseAdjustment;
                    NonLinearAdjustmentOptions.FLoadpointRatioCT1[iCount] = FinalNonLinearValues[iCount, 1] / RatioAdjustment;
                    NonLinearAdjustmentOptions.FLoadpointPhaseCT2[iCount] = FinalNonLinearValues[iCount, 4] / PhaseAdjustment;
                    NonLinearAdjustmentOptions.FLoadpointRatioCT2[iCount] = FinalNonLinearValues[iCount, 3] / RatioAdjustment;
                    NonLinearAdjustmentOptions.FLoadpointPhaseCT3[iCount] = FinalNonLinearValues[iCount, 6] / PhaseAdjustment;
                    NonLinearAdjustmentOptions.FLoadpointRatioCT3[iCount] = FinalNonLinearValues[iCount, 5] / RatioAdjustment;

                }
                // Applies the same six equations to each user load point, truncated toward zero at
                // four decimals. For example, 0.123456 → 1234.56 → 1234 → 0.1234, and −0.123456 →
                // −0.1234. A load of zero makes Math.Log return negative infinity.
                foreach (NonLinearLoadPoints npoints in NonLinearLoadPoints)
                {
                    npoints.FRatioPhase1 = (Math.Truncate((TrendValues[0] * Math.Log(npoints.FLoadPoint) + TrendValues[1]) * 10000.0) / 10000.0);
                    npoints.FPhasePhase1 = (Math.Truncate((TrendValues[2] * Math.Log(npoints.FLoadPoint) + TrendValues[3]) * 10000.0) / 10000.0);
                    npoints.FRatioPhase2 = (Math.Truncate((TrendValues[4] * Math.Log(npoints.FLoadPoint) + TrendValues[5]) * 10000.0) / 10000.0);
                    npoints.FPhasePhase2 = (Math.Truncate((TrendValues[6] * Math.Log(npoints.FLoadPoint) + TrendValues[7]) * 10000.0) / 10000.0);
                    npoints.FRatioPhase3 = (Math.Truncate((TrendValues[8] * Math.Log(npoints.FLoadPoint) + TrendValues[9]) * 10000.0) / 10000.0);
                    npoints.FPhasePhase3 = (Math.Truncate((TrendValues[10] * Math.Log(npoints.FLoadPoint) + TrendValues[11]) * 10000.0) / 10000.0);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "FillLogDetails :" + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds all three series from scratch. It combines the user points with the 12 fixed
        /// points, sorts them by load, and plots either the ratio or the phase values depending on
        /// the combo selection.
        /// </summary>
        private void AddSeriesPoints()
        {
            try
            {
                //Clear the existing Chart points
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].Points.Clear();
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].Points.Clear();
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].Points.Clear();

                // Collects both sources in one list so the lines join points in load order, not
                // source order.
                List<GraphPoints> ListGraphPoints = new List<GraphPoints>();
                int Totcount = 0;
                foreach (NonLinearLoadPoints npoints in NonLinearLoadPoints)
                {
                    GraphPoints objGrapnh_points = new GraphPoints();
                    objGrapnh_points.XValue = npoints.FLoadPoint;
                    objGrapnh_points.Ratio1 = npoints.FRatioPhase1;
                    objGrapnh_points.Ratio2 = npoints.FRatioPhase2;
                    objGrapnh_points.Ratio3 = npoints.FRatioPhase3;
                    objGrapnh_points.Phase1 = npoints.FPhasePhase1;
                    objGrapnh_points.Phase2 = npoints.FPhasePhase2;
                    objGrapnh_points.Phase3 = npoints.FPhasePhase3;
                    ListGraphPoints.Add(objGrapnh_points);
                    Totcount++;
                }

                // The bound 12 matches the row count of FinalNonLinearValues. The column mapping
                // must match the order FillLogDetails uses: 1/3/5 are ratios and 2/4/6 are phases.
                for (int count = 0; count < 12; count++)
                {
                    GraphPoints objGraph_Assignvalue = new GraphPoints();                   
                    objGraph_Assignvalue.XValue = FinalNonLinearValues[count, 0];
                    objGraph_Assignvalue.Ratio1 = FinalNonLinearValues[count, 1];
                    objGraph_Assignvalue.Ratio2 = FinalNonLinearValues[count, 3];
                    objGraph_Assignvalue.Ratio3 = FinalNonLinearValues[count, 5];
                    objGraph_Assignvalue.Phase1 = FinalNonLinearValues[count, 2];
                    objGraph_Assignvalue.Phase2 = FinalNonLinearValues[count, 4];
                    objGraph_Assignvalue.Phase3 = FinalNonLinearValues[count, 6];
                    ListGraphPoints.Add(objGraph_Assignvalue);
                }

                //To Sort the List in Ascending Order,Since trend equation applied.
                ListGraphPoints = ListGraphPoints.OrderBy(X => X.XValue).ToList();

                // Counts the points added to each series, since all three always receive the same
                // number.
                int Count = 0;
                foreach (GraphPoints gpoints in ListGraphPoints)
                {
                    // The same sorted X values go to each series. Only the Y property chosen
                    // changes with the selection.
                    if (cmbxNLinPresent.SelectedIndex == 0)
                    {
                        // The "0.####" format rounds to at most four decimals before converting
                        // back. For example, 0.123456 becomes 0.1235; this differs from the
                        // truncation in FillLogDetails.
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].Points.AddXY(gpoints.XValue, (Convert.ToDouble((gpoints.Ratio1).ToString("0.####"))));
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].Points.AddXY(gpoints.XValue, (Convert.ToDouble((gpoints.Ratio2).ToString("0.####"))));
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].Points.AddXY(gpoints.XValue, (Convert.ToDouble((gpoints.Ratio3).ToString("0.####"))));
                    }
                    else
                    {
                        
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].Points.AddXY(gpoints.XValue, (Convert.ToDouble((gpoints.Phase1).ToString("0.####"))));
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].Points.AddXY(gpoints.XValue, (Convert.ToDouble((gpoints.Phase2).ToString("0.####"))));
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].Points.AddXY(gpoints.XValue, (Convert.ToDouble((gpoints.Phase3).ToString("0.####"))));
                    }
                      Count++;
                }
                // Lets DisplayPoints visit exactly the points that now exist in each series.
                TotalPoints = Count;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "AddSeriesPoints :" + ex.Message);
            }
        }

        /// <summary>
        /// Series are added in the order PHASE1, PHASE2, PHASE3. This makes indexes 0, 1 and 2 line
        /// up with the check box handlers, which enable series by index.
        /// </summary>
        private void AddChartSeries()
        {
            try
            {
                chrtNonLinear.Series.Add(ResourceFile.Rx_ScallingInformation.LBL_PHASE1);
                chrtNonLinear.Series.Add(ResourceFile.Rx_ScallingInformation.LBL_PHASE2);
                chrtNonLinear.Series.Add(ResourceFile.Rx_ScallingInformation.LBL_PHASE3);

                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].ChartType = SeriesChartType.Line;
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].MarkerStyle = MarkerStyle.Circle;

                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].ChartType = SeriesChartType.Line;
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].MarkerStyle = MarkerStyle.Circle;

                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].ChartType = SeriesChartType.Line;
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].MarkerStyle = MarkerStyle.Circle;

                // Fixed colours tell the three phases apart on the chart and in the legend.
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].Color = System.Drawing.Color.Red;
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].Color = System.Drawing.Color.Yellow;
                chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].Color = System.Drawing.Color.Blue;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "AddChartSeries :" + ex.Message);
            }
        }

        /// <summary>
        /// To make atleast one check box compulsary.
        /// </summary>
        private void MakeOneCheckCompulsary(int CheckOptions)
        {
            // Each case re-checks the box just cleared if the other two are already clear. Setting
            // Checked raises that box's CheckedChanged handler again, which re-enables its series.
            try
            {         
                switch (CheckOptions)
                {
                    case 1:
                        if (!chkSeries2.Checked && !chkSeries3.Checked)
                        {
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
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "MakeOneCheckCompulsary :" + ex.Message);
            }
        }

        /// <summary>
        /// Redraws and relabels first, then prevents all three boxes from being cleared, then shows
        /// or hides series 0 to match the box. If the box was forced back on, the final state shows
        /// the series.
        /// </summary>
        private void ChkSeries1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddSeriesPoints();
                DisplayPoints();
                MakeOneCheckCompulsary(1);
                if (ChkSeries1.Checked)
                {
                    chrtNonLinear.Series[0].Enabled = true;
                }
                else 
                {
                    chrtNonLinear.Series[0].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "ChkSeries1_CheckedChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Same sequence as the first box, applied to series index 1.
        /// </summary>
        private void chkSeries2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddSeriesPoints();
                DisplayPoints();
                MakeOneCheckCompulsary(2);
                if (chkSeries2.Checked)
                {
                    chrtNonLinear.Series[1].Enabled = true;
                }
                else
                {
                    chrtNonLinear.Series[1].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "chkSeries2_CheckedChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Same sequence as the first box, applied to series index 2.
        /// </summary>
        private void chkSeries3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AddSeriesPoints();
                DisplayPoints();
                MakeOneCheckCompulsary(3);
                if (chkSeries3.Checked)
                {
                    chrtNonLinear.Series[2].Enabled = true;
                }
                else
                {
                    chrtNonLinear.Series[2].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "chkSeries3_CheckedChanged :" + ex.Message);
            }
        }

        // To display the Cursor points
        private void chrtNonLinear_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            try
            {
                // Only data points get a tooltip; other chart elements leave the text unchanged.
                if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
                {
                    int i = e.HitTestResult.PointIndex;
                    DataPoint dp = e.HitTestResult.Series.Points[i];
                    // The Y label follows the combo selection, matching the axis title set in the
                    // selection handler.
                    if (cmbxNLinPresent.SelectedIndex == 0){
                        e.Text = string.Format("Load (Amp) = {0:F4} \nAdjustment (%) = {1:F4}", dp.XValue, dp.YValues[0]);
                    }
                    else{
                        e.Text = string.Format("Load (Amp) = {0:F4} \nAdjustment (min) = {1:F4}", dp.XValue, dp.YValues[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "chrtNonLinear_GetToolTipText :" + ex.Message);
            }
        }

        /// <summary>
        /// Converts the cursor's pixel position to chart values and shows the readout group only
        /// while the cursor is inside the plot area.
        /// </summary>
        private void chrtNonLinear_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ChartArea area = chrtNonLinear.ChartAreas[0];
                double Load = 0.0;
                double percentAdjustment = 0.0;

                // The X axis is logarithmic (set in the designer). The pixel value is treated as a
                // base-10 exponent, so 0.5 becomes about 3.1623, then truncated to four decimals.
                Load = Math.Truncate(Math.Pow(10, area.AxisX.PixelPositionToValue(e.X)) * 10000.0) / 10000.0;
                percentAdjustment = Math.Truncate(area.AxisY.PixelPositionToValue(e.Y) * 10000.0) / 10000.0;

                lblLoadpoint.Text = Load.ToString();
                lblAdjustmentPoint.Text = percentAdjustment.ToString();

                // ChartArea.Position is given in percent of the chart size. The mouse pixels are
                // converted to percent to compare with it; for example, x = 362 on a 725-pixel
                // chart is about 49.93%.
                double relativeX =     (double)e.X / chrtNonLinear.Width * 100;
                double relativeY =     (double)e.Y / chrtNonLinear.Height * 100;

                if (relativeX < area.Position.X || relativeX > area.Position.Right ||
                    relativeY < area.Position.Y || relativeY > area.Position.Bottom)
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
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "chrtNonLinear_MouseMove :" + ex.Message);
            }
        }

        /// <summary>
        /// To Save the Graph.
        /// </summary>
        private void SaveGraph_Click(object sender, EventArgs e)
        {
            // Writes the chart image in the format matching the filter the user picked.
            try
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "JPEG(*.JPG; *.JPEG; *.JPE; *.JFIF)|*.jpg|BITMAP(*.bmp; *.dib)|*.bmp|GIF(*.GIF)|*.GIF";
                save.Title = "Save an Image File";
                save.ShowDialog();
                // A cancelled dialog leaves FileName empty, so nothing is written.
                if (save.FileName != "")
                {
                    System.IO.FileStream fs =
                            (System.IO.FileStream)save.OpenFile();

                    // FilterIndex is 1-based: 1 is JPEG, 2 is BMP and 3 is GIF, in the order of
                    // the Filter string.
                    switch (save.FilterIndex)
                    {
                        case 1:
                            chrtNonLinear.SaveImage(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;

                        case 2:
                            chrtNonLinear.SaveImage(fs, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;

                        case 3:
                            chrtNonLinear.SaveImage(fs, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                    }

                    // Closes the stream so the image is flushed to the file.
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "SaveGraph_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Only relabels the current points; the data is not rebuilt.
        /// </summary>
        private void chckbxDisplayCoordinates_CheckedChanged(object sender, EventArgs e)
        {
            DisplayPoints();
        }

        /// <summary>
        /// To Display or Hide Chart points
        /// </summary>
        private void DisplayPoints()
        {
            // Sets or clears the label of every point. The chart replaces #VALX and #VALY with
            // each point's X and Y values when drawing.
            try
            {
                if (chckbxDisplayCoordinates.Checked == true)
                {
                    // Relies on TotalPoints matching the point count of each series, as last set
                    // by AddSeriesPoints.
                    for (int iCount = 0; iCount < TotalPoints; iCount++)
                    {
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].Points[iCount].Label = "(#VALX , #VALY)";
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].Points[iCount].Label = "(#VALX , #VALY)";
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].Points[iCount].Label = "(#VALX , #VALY)";
                    }
                }
                else
                {
                    for (int iCount = 0; iCount < TotalPoints; iCount++)
                    {
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE1].Points[iCount].Label = "";
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE2].Points[iCount].Label = "";
                        chrtNonLinear.Series[ResourceFile.Rx_ScallingInformation.LBL_PHASE3].Points[iCount].Label = "";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from this method are logged under the label "SaveGraph_Click".
                Spark.Extensions.Logger.Log("frmScalingInfoGraphDraw", "SaveGraph_Click :" + ex.Message);
            }
        }
    }

}
