/*
 * Builds the linear and non-linear scaling adjustments of a meter's configuration from the
 * controls of this frame. The linear side keeps VT and CT ratio and phase spinners for phases 1 to
 * 3 in range, can copy one phase's value to the others, shows each net phase adjustment as CT
 * minus VT, and writes everything into the shared `_panelMeter` configuration tree. The non-linear
 * side validates a grid of load points, then sends them through Excel to fit logarithmic
 * trendlines that feed a graph dialog. `NonLinearData` and `UCultureInfo` are fields filled by one
 * step and read by the next. Each method logs failures through `Logger.Log`; only
 * `GetTrendLineEquationValues` rethrows.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Spark.Extensions;
using ZalviLin;
using JalnoDor;
using VelriNex;
using ObteVan;
using Excel = Microsoft.Office.Interop.Excel; 

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame: BaseConfigFrame
    {
        #region METHODS

        #region LINEAR ADJUSTMENT OPTIONS METHODS
        //linear adjustment options
        /// <summary>
        /// Set Linear Values
        /// </summary> 
        private void SetLinearValues()
        {
            // Copies the nine linear adjustment controls into the linear options object: three VT
            // ratios, three CT ratios and three net phase adjustments. If a conversion throws, the
            // fields already assigned keep their new values, the rest keep their old ones, and the
            // error is only logged.
            try
            {
                // The spinners hold decimals, and the options store doubles, so each ratio is
                // converted on the way in.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust = Convert.ToDouble(numupdownVTRatio1.Value);
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust = Convert.ToDouble(numupdownVTRatio2.Value);
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust = Convert.ToDouble(numupdownVTRatio3.Value);
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT1LinearRatioAdjust = Convert.ToDouble(numupdownCTRatio1.Value);
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT2LinearRatioAdjust = Convert.ToDouble(numupdownCTRatio2.Value);
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT3LinearRatioAdjust = Convert.ToDouble(numupdownCTRatio3.Value);
                // The net adjustment text is parsed with the current culture. That is the same
                // culture `CalNewNetAdjustment` uses to format it, so a value such as "1,75" under
                // a comma-decimal culture reads back as 1.75.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT1LinearPhaseAdjust = Convert.ToDouble(txtNewNetAdjus1.Text);
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT2LinearPhaseAdjust = Convert.ToDouble(txtNewNetAdjus2.Text);
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT3LinearPhaseAdjust = Convert.ToDouble(txtNewNetAdjus3.Text);
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "SetLinearValues :" + ex.Message);
            }
        }

        /// <summary>
        /// Set Linear Limits
        /// </summary>
        private void SetLinearLimits()
        {
            // Sets range and step for the twelve spinners: phases are held to -180..180, and
            // ratios to `MinMinRatio`..`MaxMinRatio`. A NumericUpDown clamps its current Value
            // when a new Maximum or Minimum excludes it, so calling this can change values already
            // shown.
            try
            {
                #region PHASE LIMITS
                //180 - (-180)
                numupdownVTPhase1.Maximum = Convert.ToDecimal((180));
                numupdownVTPhase1.Minimum = Convert.ToDecimal((-180));
                numupdownVTPhase2.Maximum = Convert.ToDecimal((180));
                numupdownVTPhase2.Minimum = Convert.ToDecimal((-180));
                numupdownVTPhase3.Maximum = Convert.ToDecimal((180));
                numupdownVTPhase3.Minimum = Convert.ToDecimal((-180));

                numupdownCTPhase1.Maximum = Convert.ToDecimal((180));
                numupdownCTPhase1.Minimum = Convert.ToDecimal((-180));
                numupdownCTPhase2.Maximum = Convert.ToDecimal((180));
                numupdownCTPhase2.Minimum = Convert.ToDecimal((-180));
                numupdownCTPhase3.Maximum = Convert.ToDecimal((180));
                numupdownCTPhase3.Minimum = Convert.ToDecimal((-180));
                #endregion

                #region RATIO LIMITS

                // Maximum is set before Minimum on each spinner, as in the phase block, so both
                // bounds come from the same two ratio constants.
                numupdownVTRatio1.Maximum = Convert.ToDecimal((MaxMinRatio));
                numupdownVTRatio1.Minimum = Convert.ToDecimal((MinMinRatio));
                numupdownVTRatio2.Maximum = Convert.ToDecimal((MaxMinRatio));
                numupdownVTRatio2.Minimum = Convert.ToDecimal((MinMinRatio));
                numupdownVTRatio3.Maximum = Convert.ToDecimal((MaxMinRatio));
                numupdownVTRatio3.Minimum = Convert.ToDecimal((MinMinRatio));

                numupdownCTRatio1.Maximum = Convert.ToDecimal((MaxMinRatio));
                numupdownCTRatio1.Minimum = Convert.ToDecimal((MinMinRatio));
                numupdownCTRatio2.Maximum = Convert.ToDecimal((MaxMinRatio));
                numupdownCTRatio2.Minimum = Convert.ToDecimal((MinMinRatio));
                numupdownCTRatio3.Maximum = Convert.ToDecimal((MaxMinRatio));
                numupdownCTRatio3.Minimum = Convert.ToDecimal((MinMinRatio));

                #endregion
                #region PHASE INCREMENT 

                // Each arrow click moves a phase spinner by a quarter unit, e.g. 10.00 becomes
                // 10.25 on one click up.
                numupdownVTPhase1.Increment = Convert.ToDecimal(0.25);
                numupdownVTPhase2.Increment = Convert.ToDecimal(0.25);
                numupdownVTPhase3.Increment = Convert.ToDecimal(0.25);
                numupdownCTPhase1.Increment = Convert.ToDecimal(0.25);
                numupdownCTPhase2.Increment = Convert.ToDecimal(0.25);
                numupdownCTPhase3.Increment = Convert.ToDecimal(0.25);
                #endregion
                #region RATIO INCREMENT

                numupdownVTRatio1.Increment = Convert.ToDecimal(0.25);
                numupdownVTRatio2.Increment = Convert.ToDecimal(0.25);
                numupdownVTRatio3.Increment = Convert.ToDecimal(0.25);
                numupdownCTRatio1.Increment = Convert.ToDecimal(0.25);
                numupdownCTRatio2.Increment = Convert.ToDecimal(0.25);
                numupdownCTRatio3.Increment = Convert.ToDecimal(0.25);
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "SetLinearLimits :" + ex.Message);
            }
        }

        /// <summary>
        /// Check all VT Correction To All Ratio
        /// </summary>
        /// <param name="CaseID"></param>
        private void CheckAllVTCorrectionToAllRatio(int CaseID)
        {
            try
            {
                // One checkbox governs both VT ratio and VT phase mirroring;
                // `CheckAllVTCorrectionToAllPhase` tests the same `chkbxApplyVTCorrToAll`.
                if (chkbxApplyVTCorrToAll.Checked)
                {

                    // `CaseID` names the phase that was edited, and its value is copied to the
                    // other two. For example, `CaseID` 2 with VT ratio 2 at 1.50 sets ratios 1 and
                    // 3 to 1.50. Any value other than 1, 2 or 3 changes nothing.
                    switch (CaseID)
                    {
                        case 1:
                            {
                                numupdownVTRatio2.Value = numupdownVTRatio1.Value;
                                numupdownVTRatio3.Value = numupdownVTRatio1.Value;
                                break;
                            }
                        case 2:
                            {
                                numupdownVTRatio1.Value = numupdownVTRatio2.Value;
                                numupdownVTRatio3.Value = numupdownVTRatio2.Value;
                                break;
                            }
                        case 3:
                            {
                                numupdownVTRatio1.Value = numupdownVTRatio3.Value;
                                numupdownVTRatio2.Value = numupdownVTRatio3.Value;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckAllVTCorrectionToAllRatio :" + ex.Message);
            }
        }

        /// <summary>
        /// Check All CT Correction To All Ratio
        /// </summary>
        /// <param name="CaseID"></param>
        private void CheckAllCTCorrectionToAllRatio(int CaseID)
        {
            try
            {
                // CT ratio mirroring follows the same rule as the VT version, gated by
                // `chkbxApplyCTCorrToAll`, which also gates CT phase mirroring.
                if (chkbxApplyCTCorrToAll.Checked)
                {

                    switch (CaseID)
                    {
                        case 1:
                            {
                                numupdownCTRatio2.Value = numupdownCTRatio1.Value;
                                numupdownCTRatio3.Value = numupdownCTRatio1.Value;
                                break;
                            }
                        case 2:
                            {
                                numupdownCTRatio1.Value = numupdownCTRatio2.Value;
                                numupdownCTRatio3.Value = numupdownCTRatio2.Value;
                                break;
                            }
                        case 3:
                            {
                                numupdownCTRatio1.Value = numupdownCTRatio3.Value;
                                numupdownCTRatio2.Value = numupdownCTRatio3.Value;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckAllCTCorrectionToAllRatio :" + ex.Message);
            }
        }

        /// <summary>
        /// Check All VT Correction To All Phase
        /// </summary>
        /// <param name="CaseID"></param>
        private void CheckAllVTCorrectionToAllPhase(int CaseID)
        {
            try
            {
                // Shares the VT checkbox with ratio mirroring, so ticking it mirrors both the
                // ratio and the phase of whichever VT phase is passed in.
                if (chkbxApplyVTCorrToAll.Checked)
                {
                    switch (CaseID)
                    {
                        case 1:
                            {
                                numupdownVTPhase2.Value = numupdownVTPhase1.Value;
                                numupdownVTPhase3.Value = numupdownVTPhase1.Value;
                                break;
                            }
                        case 2:
                            {
                                numupdownVTPhase1.Value = numupdownVTPhase2.Value;
                                numupdownVTPhase3.Value = numupdownVTPhase2.Value;
                                break;
                            }
                        case 3:
                            {
                                numupdownVTPhase1.Value = numupdownVTPhase3.Value;
                                numupdownVTPhase2.Value = numupdownVTPhase3.Value;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckAllVTCorrectionToAllPhase :" + ex.Message);
            }
        }

        /// <summary>
        /// Check All CT Correction To All Phase
        /// </summary>
        /// <param name="CaseID"></param>
        private void CheckAllCTCorrectionToAllPhase(int CaseID)
        {
            try
            {
                // Same copy rule as the VT phase version, driven by the CT checkbox and the three
                // CT phase spinners.
                if (chkbxApplyCTCorrToAll.Checked)
                {
                    switch (CaseID)
                    {
                        case 1:
                            {
                                numupdownCTPhase2.Value = numupdownCTPhase1.Value;
                                numupdownCTPhase3.Value = numupdownCTPhase1.Value;
                                break;
                            }
                        case 2:
                            {
                                numupdownCTPhase1.Value = numupdownCTPhase2.Value;
                                numupdownCTPhase3.Value = numupdownCTPhase2.Value;
                                break;
                            }
                        case 3:
                            {
                                numupdownCTPhase1.Value = numupdownCTPhase3.Value;
                                numupdownCTPhase2.Value = numupdownCTPhase3.Value;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckAllCTCorrectionToAllPhase :" + ex.Message);
            }
        }

        /// <summary>
        /// Cal New Net Adjustment
        /// </summary>
        private void CalNewNetAdjustment(int CaseID)
        {
            try
            {
                // Recomputes only the net adjustment of the phase given by `CaseID`. The other two
                // text boxes are left as they were, and IDs outside 1..3 do nothing.
                switch (CaseID)
                {
                    case 1:
                        {
                            // Net phase adjustment is CT phase minus VT phase. For example, CT
                            // 1.25 and VT -0.50 give 1.75, shown as "1.75", while 2.00 is shown as
                            // "2" because "0.##" drops trailing zeros.
                            txtNewNetAdjus1.Text = (numupdownCTPhase1.Value - numupdownVTPhase1.Value).ToString("0.##");
                            break;
                        }
                    case 2:
                        {
                            txtNewNetAdjus2.Text = (numupdownCTPhase2.Value - numupdownVTPhase2.Value).ToString("0.##");
                            break;
                        }
                    case 3:
                        {
                            txtNewNetAdjus3.Text = (numupdownCTPhase3.Value - numupdownVTPhase3.Value).ToString("0.##");
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CalNewNetAdjustment :" + ex.Message);
            }
        }
        #endregion LINEAR ADJUSTMENT OPTIONS METHODS
        #region NON-LINEAR ADJUSTMENT OPTIONS METHODS
        private void dgvNewNonLinear_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            Boolean toDelete;
            try
            {
                // `e.Cancel` takes the confirmation result directly, so a true return from
                // `ConfirmDelete` cancels the row deletion and false lets it go ahead.
                toDelete = ConfirmDelete();  // delete control
                e.Cancel = toDelete; // delete control
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "dgvNewNonLinear_UserDeletingRow :" + ex.Message);
            }
        }

        /// <summary>
        /// Replace a comma typed by the user with a decimal point
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turning a typed comma into a point keeps grid entries in the form that
                // `tb_Keyup` parses with the invariant culture.
                if (e.KeyChar == ',')
                {
                   e.KeyChar = '.';
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtBxReactIronLossConstC_KeyPress :" + ex.Message);
            }
        }
        /// <summary>
        /// Trap invalid input
        /// </summary>
        private void tb_Keyup(object sender, KeyEventArgs e)
        {
            try
            {
                try
                {
                    // The parse result is discarded; only whether it throws matters.
                    Convert.ToDouble(((TextBox)sender).Text, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    // Handles text that fails to parse. An empty box becomes "0". A lone "." or
                    // "-" is left alone, since it can start a valid number the user is still
                    // typing. Anything else shows a warning and resets the box to "0".
                    switch (((TextBox)sender).Text)
                    {
                        case "":
                            ((TextBox)sender).Text = "0";
                            break;

                        case ".":
                            break;

                        case "-":
                            break;

                        default:
                            ///* Shows the Message if an invalid value is entered by the user
                            MessageBox.Show(resources.GetString("LBL_INVALIDVALUE"),
                                            resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                            ///* Shows 0 for the Invalid Value Entered by the user*/
                            ((TextBox)sender).Text = "0";

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "tb_Keyup :" + ex.Message);
            }
        }

        private void dgvNewNonLinear_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Grid cells are edited through a hosted TextBox, so the comma-replacing and
                // validating key handlers are attached to it each time editing starts.
                if (e.Control is TextBox)
                {
                    TextBox tb = e.Control as TextBox;
                    tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                    tb.KeyUp += new KeyEventHandler(tb_Keyup);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "dgvNewNonLinear_EditingControlShowing :" + ex.Message);
            }
        }

        private void dgvNewNonLinear_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // `RefreshEdit` puts the committed cell value back into the editor. A cell that
                // `SetNonLinearLimits` rejects, or a row whose load point in column 0 is blank, is
                // therefore reverted instead of kept.
                if (!SetNonLinearLimits(dgvNewNonLinear, e.RowIndex, e.ColumnIndex) || string.IsNullOrEmpty(Convert.ToString(dgvNewNonLinear.Rows[e.RowIndex].Cells[0].EditedFormattedValue)))
                {
                    dgvNewNonLinear.RefreshEdit();
                }
                else
                {
                    if (e.ColumnIndex == 0)
                    {
                        int count = 0;
                        // Duplicates are only searched among rows above the edited one. For
                        // example, with rows 0..2 holding 10, 50 and 100, typing 50 into row 3
                        // finds one match, shows the duplicate message and reverts the edit.
                        for (int i = 0; i < e.RowIndex; i++)
                        {
                            if (Convert.ToDouble(dgvNewNonLinear.Rows[i].Cells[0].Value) == Convert.ToDouble(dgvNewNonLinear.Rows[e.RowIndex].Cells[0].EditedFormattedValue))
                            {
                                count++;
                            }
                        }
                        if (count == 0)
                        {
                            // For a unique load point, `FillIbasic` gets the new value and row. If
                            // the point differs from the committed one, every column from index 2
                            // onward is reset to "0"; column 1 is not touched here.
                            FillIbasic(Convert.ToDouble(dgvNewNonLinear.Rows[e.RowIndex].Cells[0].EditedFormattedValue), e.RowIndex);
                            if (Convert.ToDouble(dgvNewNonLinear.Rows[e.RowIndex].Cells[0].Value) != Convert.ToDouble(dgvNewNonLinear.Rows[e.RowIndex].Cells[0].EditedFormattedValue))
                            {
                                for (int i = 2; i < dgvNewNonLinear.ColumnCount; i++)
                                {
                                    dgvNewNonLinear.Rows[e.RowIndex].Cells[i].Value = "0";
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("Duplicate_Load_Point"));
                            dgvNewNonLinear.RefreshEdit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "dgvNewNonLinear_CellLeave :" + ex.Message);
            }
        }

        private void gtnDrawNLinNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Null load point rows are removed before counting, so blank rows cannot satisfy
                // the minimum below.
                RemoveNullRows();
                // Fewer than five rows stops the fit. When the scaling page is not supported, the
                // section is also marked unconfigured before returning.
                if (dgvNewNonLinear.Rows.Count < 5)
                {
                    MessageBox.Show(resources.GetString("LBL_SELECTPOINTS"), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                    if (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = false;
                    }
                    return;
                }
                // `NonLinearData` must be filled here first, because `GetTrendLineEquationValues`
                // reads it to size and fill the Excel range.
                NonLinearData = FillLoadPoints();
                double[] TrendlineValues = new double[12];

                // First get the trendline values 
                TrendlineValues = GetTrendLineEquationValues();
                // The graph dialog gets the configured load points, the non-linear options, the
                // twelve trendline coefficients and the basic current, and blocks until closed.
                frmScalingInfoGraphDraw GraphDraw = new frmScalingInfoGraphDraw(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FNonLinearLoadPoints, _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions, TrendlineValues, _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp);
                GraphDraw.ShowDialog();
                // These updates run only after the dialog closes. If the trendline step throws,
                // the catch below logs it and neither configured flag is set to true.
                FillConfiguredLoadPoints();
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = true;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                grpbxPresentNonLinear.Text = resources.GetString("LBL_CALNLIENADJUST");
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "gtnDrawNLinNew_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Remove Null Rows
        /// </summary>
        private void RemoveNullRows()
        {
            try
            {
                // The loop stops one short of `Rows.Count`, so the last row is never checked or
                // removed.
                for (int i = 0; i < dgvNewNonLinear.Rows.Count - 1; i++)
                {
                    if (dgvNewNonLinear.Rows[i].Cells[0].Value == null)
                    {
                        dgvNewNonLinear.Rows.Remove(dgvNewNonLinear.Rows[i]);
                        // After a removal the next row shifts into index `i`, so `i` is stepped
                        // back to test that row rather than skip it.
                        i--;
                    }
                }
            }
            catch (Exception)
            {
                Logger.Log("ScalingInformationFrame-RemoveNullRows()", "Can not remove null rows");
            }
        }

        /// <summary>
        /// Get TrendLine Equation Values
        /// </summary>
        private double[] GetTrendLineEquationValues()
        {
            // The result holds two coefficients (log factor and constant) for each of columns B to
            // G, in pairs: [0,1] for B, [2,3] for C, and so on up to [10,11] for G. If Excel fails,
            // the exception is logged and passed on to the caller.
            double[] TrendEquVals = new double[12];

            try
            {
                // The user's default locale is stored in `UCultureInfo` so that
                // `GetTrendLineValue` can parse the equation text Excel writes in that locale.
                Int32 lcid = GetUserDefaultLCID();
                UCultureInfo = new CultureInfo(lcid);

                Microsoft.Office.Interop.Excel.Application oXL;

                Microsoft.Office.Interop.Excel._Workbook oWB;

                Microsoft.Office.Interop.Excel._Worksheet oSheet;

                Microsoft.Office.Interop.Excel._Chart oChart;

                double[] TrendLineValue = new double[2];
                // Start Excel and get Application object.
                oXL = new Microsoft.Office.Interop.Excel.Application();

                // Add a new workbook.
                oWB = (Microsoft.Office.Interop.Excel._Workbook)(oXL.Workbooks.Add(Type.Missing));

                oSheet = oWB.ActiveSheet;

                // The whole load point table goes into columns A to G in one assignment, one sheet
                // row per array row. For example, 5 rows fill A1:G5.
                oSheet.get_Range("A1", "G" + NonLinearData.GetLength(0).ToString()).Value2 = NonLinearData;
                
                oWB = oSheet.Parent;

                oChart = (Microsoft.Office.Interop.Excel._Chart)oWB.Charts.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // A smooth XY scatter chart is used so that column A acts as real X values for the
                // logarithmic fit.
                oChart.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlXYScatterSmooth;

                Microsoft.Office.Interop.Excel.Series oSeries = oChart.SeriesCollection(1);

                // The chart's single series is pointed at a new Y column each time, while X stays
                // column A. Each `GetTrendLineValue` call then fits that column alone.
                oSeries.XValues = oSheet.get_Range("A1", "A" + NonLinearData.GetLength(0).ToString());
                oSeries.Values = oSheet.get_Range("B1", "B" + NonLinearData.GetLength(0).ToString());

                // Each call adds another trendline to series 1 and reads the label of the one just
                // added.
                TrendLineValue = GetTrendLineValue(oChart);
                TrendEquVals[0] = TrendLineValue[0];
                TrendEquVals[1] = TrendLineValue[1];

                oSeries.XValues = oSheet.get_Range("A1", "A" + NonLinearData.GetLength(0).ToString());
                oSeries.Values = oSheet.get_Range("C1", "C" + NonLinearData.GetLength(0).ToString());

                TrendLineValue = GetTrendLineValue(oChart);
                TrendEquVals[2] = TrendLineValue[0];
                TrendEquVals[3] = TrendLineValue[1];

                oSeries.XValues = oSheet.get_Range("A1", "A" + NonLinearData.GetLength(0).ToString());
                oSeries.Values = oSheet.get_Range("D1", "D" + NonLinearData.GetLength(0).ToString());

                TrendLineValue = GetTrendLineValue(oChart);
                TrendEquVals[4] = TrendLineValue[0];
                TrendEquVals[5] = TrendLineValue[1];

                oSeries.XValues = oSheet.get_Range("A1", "A" + NonLinearData.GetLength(0).ToString());
                oSeries.Values = oSheet.get_Range("E1", "E" + NonLinearData.GetLength(0).ToString());

                TrendLineValue = GetTrendLineValue(oChart);
                TrendEquVals[6] = TrendLineValue[0];
                TrendEquVals[7] = TrendLineValue[1];

                oSeries.XValues = oSheet.get_Range("A1", "A" + NonLinearData.GetLength(0).ToString());
                oSeries.Values = oSheet.get_Range("F1", "F" + NonLinearData.GetLength(0).ToString());

                TrendLineValue = GetTrendLineValue(oChart);
                TrendEquVals[8] = TrendLineValue[0];
                TrendEquVals[9] = TrendLineValue[1];

                oSeries.XValues = oSheet.get_Range("A1", "A" + NonLinearData.GetLength(0).ToString());
                oSeries.Values = oSheet.get_Range("G1", "G" + NonLinearData.GetLength(0).ToString());

                TrendLineValue = GetTrendLineValue(oChart);
                TrendEquVals[10] = TrendLineValue[0];
                TrendEquVals[11] = TrendLineValue[1];
            
                if (oChart != null) { oChart = null; }
                if (oSheet != null) { oSheet = null; }
                // The workbook is closed with `SaveChanges` false, so the temporary sheet is
                // discarded before Excel is quit.
                if (oWB != null)
                {
                    oWB.Close(false, Type.Missing, Type.Missing);
                    oWB = null;
                }
                if (oXL != null)
                {
                    oXL.Application.Quit();
                    oXL = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "GetTrendLineEquationValues :" + ex.Message);
                throw;
            }
            finally
            {
                // Forces a collection after every run, on success or failure, so the Excel COM
                // references set to null above can be released.
                GC.Collect();
            }
            return TrendEquVals;
        }

        /// <summary>
        /// Get the coefficients of a logarithmic trendline added to the chart's first series
        /// </summary>
        /// <param name="oChart"></param>
        /// <returns></returns>
        private double[] GetTrendLineValue(Microsoft.Office.Interop.Excel._Chart oChart)
        {
            double[] TrendEquVals = new double[2];
            try
            {
                Microsoft.Office.Interop.Excel.Series oSeries = oChart.SeriesCollection(1);
                //Add Trendline
                String equation = oSeries.Trendlines().Add(Microsoft.Office.Interop.Excel.XlTrendlineType.xlLogarithmic, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, true, true, Type.Missing).DataLabel.Text;
                // An empty label, or one containing "#N/A" (Excel could not fit the data), yields
                // two zero coefficients instead of a parse attempt.
                if (!string.IsNullOrEmpty(equation) && !equation.Contains("#N/A"))
                {
                    // With equation and R² both displayed, the label holds two lines. Only the
                    // first is kept, and its first two characters are dropped. For example, "y =
                    // 1.234ln(x) + 0.567" followed by a line break and R² becomes "= 1.234ln(x) +
                    // 0.567".
                    if (equation.IndexOf((char)10) >= 0)
                        equation = equation.Substring(2, (equation.IndexOf((char)10)) - 2);
                    else if (equation.IndexOf((char)11) >= 0)
                        equation = equation.Substring(2, (equation.IndexOf((char)11)) - 2);
                    else
                        throw new Exception("Line break character not found in Excel FullEquation");

                    // If the user's decimal separator is not ".", the numbers are parsed with
                    // `UCultureInfo` (e.g. "1,234"); otherwise the current thread culture is used.
                    if (UCultureInfo != null && !UCultureInfo.NumberFormat.NumberDecimalSeparator.Equals("."))
                    {

                        // The factor is the text between the leading "=" and "ln". In the example,
                        // Substring(1, 6) gives " 1.234", which parses to 1.234.
                        TrendEquVals[0] = Convert.ToDouble(equation.Substring(1, (equation.ToUpper().IndexOf("L") - 1)).Trim().Replace(" ", ""), UCultureInfo);
                        // The constant is everything after "x)". In the example, " + 0.567" with
                        // its spaces removed is "+0.567", giving 0.567, and "- 0.567" likewise
                        // gives -0.567.
                        TrendEquVals[1] = Convert.ToDouble(equation.Substring(equation.ToUpper().IndexOf("X)") + 2, (equation.Length) - (equation.ToUpper().IndexOf("X)") + 2)).Trim().Replace(" ", ""), UCultureInfo);
                    }
                    else
                    {
                        TrendEquVals[0] = Convert.ToDouble(equation.Substring(1, (equation.ToUpper().IndexOf("L") - 1)).Trim().Replace(" ", ""));
                        TrendEquVals[1] = Convert.ToDouble(equation.Substring(equation.ToUpper().IndexOf("X)") + 2, (equation.Length) - (equation.ToUpper().IndexOf("X)") + 2)).Trim().Replace(" ", ""));
                    }
                }
                else
                {
                    // Both coefficients are zero here, so the caller's slots for this column hold
                    // zeros.
                    TrendEquVals[0] = 0;
                    TrendEquVals[1] = 0;
                }
            }
            catch (Exception ex)
            {
                // A label without a line break, or text that fails to parse, is only logged. The
                // array is still returned, with zeros in any slot not yet assigned; a parse
                // failure on the constant leaves the factor already set.
                Logger.Log("ScalingInformationFrame", "GetTrendLineValue :" + ex.Message);
            }
            return TrendEquVals;
        }

        /// <summary>
        /// Set NonLinear Default Val
        /// </summary>
        private void SetNonLinearDefault()
        {
            try
            {
                // A stored basic current of 0 means none was set. The first combo entry is then
                // used and its text parsed with the invariant culture into the options.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp == 0)
                {
                    cmbIbasic.SelectedIndex = 0;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp = Convert.ToDouble(cmbIbasic.Text, CultureInfo.InvariantCulture);
                }
                else
                {
                    // Otherwise the stored value is shown in the combo box through `ToString()`,
                    // which uses the current culture.
                    cmbIbasic.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "SetNonLinearDefault :" + ex.Message);
            }
        }
        #endregion NON-LINEAR ADJUSTMENT OPTIONS METHODS
        
        #endregion METHODS
    }
}
