/*
 * Validates and collects the non-linear load point correction tables of the scaling frame, and
 * handles the text boxes for primary voltage, primary current and secondary current.
 * SetNonLinearLimits checks one grid cell at a time and picks a range check by column, grid name
 * and meter type. FillLoadPoints turns the dgvNewNonLinear rows into sorted load point lists and a
 * seven-column array, converting load points from percent of FIBasicAmp to amperes.
 * FillConfiguredLoadPoints goes the other way and shows the device's per-phase ratio and phase
 * values in dgvPresentNonLinear. Much of the code reads or writes the configuration object reached
 * through _panelMeter.FObjController.FObjConfigurationData. The validating handlers store a value
 * there only when ValidateRecords returns 0, and their KeyUp partners rerun them on every key
 * release.
 */
using System;
using System.Data;
using System.Windows.Forms;
using JalnoDor;
using VelriNex;
using EvreRia;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Globalization;
using VelriNex.CommonClass;
using Spark.Extensions;
using System.Resources;
using ZalviLin;




namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : JalnoDor.BaseConfigFrame
    {
        #region Non Linear Methods

        /// <summary>
        /// Assigns Values to the Gridview and adds constraints
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="RowIndex"></param>
        /// <param name="ColIndex"></param>
        /// <returns></returns>
        private bool SetNonLinearLimits(DataGridView dgv, int RowIndex, int ColIndex)
        {
            // ret starts false and only one of the Check methods sets it true, so empty text,
            // partial entries, unchecked columns and any exception all give false.
            bool ret = false;
            try
            {                
                // EditedFormattedValue is the text as currently typed in the cell, including an
                // edit not yet committed, so the check sees what the user is typing now.
                if (!string.IsNullOrEmpty(Convert.ToString(dgv.Rows[RowIndex].Cells[ColIndex].EditedFormattedValue)))
                {
                    // Commas become points so that text typed with a comma decimal separator
                    // parses with the invariant culture below; "1,5" becomes "1.5".
                    string strCellValue = Convert.ToString(dgv.Rows[RowIndex].Cells[ColIndex].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);

                    // For meter type 4 a bare "100" is rewritten to "100.00", so the literal text
                    // comparison for the VT first load point below accepts it. For other meter
                    // types only the exact text "100.00" passes that comparison.
                    if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && strCellValue == "100")
                    {
                        strCellValue = "100.00";
                    }

                    // The first load point for VT harmonics must be 100
                    if (dgv.Name == "datagridVTHarmonicsProQEditable" && strCellValue != "100.00" && RowIndex == 0 && ColIndex == 0)
                    {
                        // The rule applies to row 0, column 0 of the grid named
                        // datagridVTHarmonicsProQEditable on any meter type. The message is shown
                        // and false is returned before any range check runs.
                        MessageBox.Show(resources.GetString("FirstLoadPoint100"));
                        return ret = false;
                    }

                    // Set 0 for Ratio and Phase Correction of first point for VT harmonics
                    if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && dgv.Name == "datagridVTHarmonicsProQEditable")
                    {
                        // On the first row of the meter type 4 VT grid, columns 1 to 3 may only
                        // hold zero. Any other whole number shows a message and restores the row
                        // to 100, 0, 0, 0.
                        if (RowIndex == 0)
                        {
                            if (ColIndex == 1 || ColIndex == 2 || ColIndex == 3)
                            {
                                // Convert.ToInt32 of the text accepts only whole numbers. Text
                                // such as "0.5" throws, is logged by the catch and also gives
                                // false, without the row being reset.
                                if (Convert.ToInt32(strCellValue) != 0)
                                { 
                                  MessageBox.Show(resources.GetString("ValidationMessageForFirstFrequencyCorrection"));
                                  dgv.Rows[0].Cells[0].Value = 100.00;
                                  dgv.Rows[0].Cells[1].Value = 0;
                                  dgv.Rows[0].Cells[2].Value = 0;
                                  dgv.Rows[0].Cells[3].Value = 0;
                                }
                                // These three cells return false whether or not the value was
                                // zero, so they never reach the range checks in the switch below.
                                return ret = false;
                            }
                        }
                    }

                    // Validate Cell value if it is not empty
                    switch (strCellValue)
                    {
                        // A lone "." or "-" is what the user has typed so far of a number. It is
                        // left as false, with no range check and no message.
                        case ".":
                            break;
                        case "-":
                            break;
                        case "":
                            break;
                        default:
                            // The column index picks the check. Column 0 is the load point and
                            // column 1 is checked only on the meter type 4 VT grid. Columns 2, 4
                            // and 6 are ratios, and columns 3, 5 and 7 are phases. Higher columns
                            // stay false.
                            switch (ColIndex)
                            {
                                case 0:
                                    // Meter type 4 checks load points against voltage limits on
                                    // the VT grid and against the max current combo box on other
                                    // grids. All other meter types use the fixed range of 1 to
                                    // MAXNonLinLoadPoint.
                                    if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                                    {
                                        if (dgv.Name == "datagridVTHarmonicsProQEditable")
                                            ret = CheckNonLinearVTLoadPointProQ(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                        else
                                            ret = CheckNonLinearLoadPointProQ(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                    }
                                    else
                                        ret = CheckNonLinearLoadPoint(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                    break;
                                // Outside the meter type 4 VT grid, column 1 is never checked, so
                                // its result stays false.
                                case 1:
                                    if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                                    {
                                        if (dgv.Name == "datagridVTHarmonicsProQEditable")
                                            ret = CheckNonLinearRatioProQ(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                    }
                                    break;
                                case 2:
                                case 4:
                                case 6:
                                    // On the meter type 4 VT grid, both these ratio columns and
                                    // the phase columns below use the ProQ ratio limits. Elsewhere
                                    // ratios must lie within -3 to 3 and phases within -180 to
                                    // 180.
                                    if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && (dgv.Name == "datagridVTHarmonicsProQEditable"))
                                    {
                                        ret = CheckNonLinearRatioProQ(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                    }
                                    else
                                    {
                                        ret = CheckNonLinearRatio(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                    }
                                    break;

                                case 3:
                                case 5:
                                case 7:
                                    if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4 && (dgv.Name == "datagridVTHarmonicsProQEditable"))
                                    {                                        
                                        ret = CheckNonLinearRatioProQ(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                    }
                                    else
                                    {
                                        ret = CheckNonLinearPhase(Convert.ToDouble(strCellValue, CultureInfo.InvariantCulture));
                                    }
                                    break;
                                
                            }
                            break;
                    }
                }
                else
                    ret = false;
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "SetNonLinearLimits :" + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Converts the Ibasic percentage value to absolute A value
        /// </summary>
        /// <param name="LoadPointValue"></param>
        /// <returns></returns>
        private string ConvertIBasicBaseValue(double LoadPointValue)
        {
            // The load point is a percentage of FIBasicAmp: 200 with FIBasicAmp 5 gives 10. The
            // result is formatted with the current culture.
            return (((this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp) * LoadPointValue) / 100).ToString();
        }

        /// <summary>
        /// Retrieve dgvNewNonLinear data into List<NonLinearLoadPoints>
        /// </summary>
        /// <returns></returns>
        private double[,] FillLoadPoints()
        {
            // Two lists of separate objects are built from the same cells. FNonLinearLoadPoints
            // and FUInputNonLinearLoadPoints therefore hold equal values but share no instances.
            List<VelriNex.ConfigurationData.NonLinearLoadPoints> lstnonLinear = new List<ConfigurationData.NonLinearLoadPoints>();
            List<VelriNex.ConfigurationData.NonLinearLoadPoints> lstnonLinearUploaded = new List<ConfigurationData.NonLinearLoadPoints>();
            VelriNex.ConfigurationData.NonLinearLoadPoints nonLinear;
            VelriNex.ConfigurationData.NonLinearLoadPoints nonLinearUploaded;
            // The last grid row is left out of both the array and the loop. With no rows at all
            // the size is -1, and the array creation throws before the try block, so nothing is
            // logged.
            Double[,] dLoadPoints = new Double[(dgvNewNonLinear.Rows.Count - 1), 7];
            try
            {
                string strLoadPoint, strPhasePhase1, strRatioPhase2, strPhasePhase2, strRatioPhase3, strPhasePhase3, strRatioPhase1;
                int i = 0;
                
                // Column 1 is not read. The amperes for each row are derived again from the
                // percent in column 0.
                for (int k = 0; k < (dgvNewNonLinear.Rows.Count - 1); k++)
                {
                    nonLinear = new VelriNex.ConfigurationData.NonLinearLoadPoints();
                    nonLinearUploaded = new ConfigurationData.NonLinearLoadPoints();

                    strLoadPoint = Convert.ToString(dgvNewNonLinear[0, k].EditedFormattedValue).Replace(",", ".");
                    // Load points are stored in amperes, not percent. For example, 50 with
                    // FIBasicAmp 5 gives 2.5. Commas become points and the texts are parsed with
                    // the invariant culture, as SetNonLinearLimits checked them.
                    strLoadPoint = string.IsNullOrEmpty(strLoadPoint) ? strLoadPoint : ((Convert.ToDouble(strLoadPoint, CultureInfo.InvariantCulture) * this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp) / 100).ToString(CultureInfo.InvariantCulture);
                    // Columns 2 to 7 alternate ratio and phase for phases 1, 2 and 3. The array
                    // below keeps the same order after the load point.
                    strRatioPhase1 = Convert.ToString(dgvNewNonLinear[2, k].EditedFormattedValue).Replace(",", ".");
                    strPhasePhase1 = Convert.ToString(dgvNewNonLinear[3, k].EditedFormattedValue).Replace(",", ".");
                    strRatioPhase2 = Convert.ToString(dgvNewNonLinear[4, k].EditedFormattedValue).Replace(",", ".");
                    strPhasePhase2 = Convert.ToString(dgvNewNonLinear[5, k].EditedFormattedValue).Replace(",", ".");
                    strRatioPhase3 = Convert.ToString(dgvNewNonLinear[6, k].EditedFormattedValue).Replace(",", ".");
                    strPhasePhase3 = Convert.ToString(dgvNewNonLinear[7, k].EditedFormattedValue).Replace(",", ".");
                    
                    // Any empty cell becomes 0, so a row with blank correction cells still gives a
                    // load point with zero ratio and phase. Text that does not parse throws into
                    // the catch.
                    nonLinear.FLoadPoint = Convert.ToDouble(string.IsNullOrEmpty(strLoadPoint) ? "0" : strLoadPoint, CultureInfo.InvariantCulture);
                    nonLinear.FRatioPhase1 = Convert.ToDouble(string.IsNullOrEmpty(strRatioPhase1) ? "0" : strRatioPhase1, CultureInfo.InvariantCulture);
                    nonLinear.FPhasePhase1 = Convert.ToDouble(string.IsNullOrEmpty(strPhasePhase1) ? "0" : strPhasePhase1, CultureInfo.InvariantCulture);
                    nonLinear.FRatioPhase2 = Convert.ToDouble(string.IsNullOrEmpty(strRatioPhase2) ? "0" : strRatioPhase2, CultureInfo.InvariantCulture);
                    nonLinear.FPhasePhase2 = Convert.ToDouble(string.IsNullOrEmpty(strPhasePhase2) ? "0" : strPhasePhase2, CultureInfo.InvariantCulture);
                    nonLinear.FRatioPhase3 = Convert.ToDouble(string.IsNullOrEmpty(strRatioPhase3) ? "0" : strRatioPhase3, CultureInfo.InvariantCulture);
                    nonLinear.FPhasePhase3 = Convert.ToDouble(string.IsNullOrEmpty(strPhasePhase3) ? "0" : strPhasePhase3, CultureInfo.InvariantCulture);

                    nonLinearUploaded.FLoadPoint = Convert.ToDouble(string.IsNullOrEmpty(strLoadPoint) ? "0" : strLoadPoint, CultureInfo.InvariantCulture);
                    nonLinearUploaded.FRatioPhase1 = Convert.ToDouble(string.IsNullOrEmpty(strRatioPhase1) ? "0" : strRatioPhase1, CultureInfo.InvariantCulture);
                    nonLinearUploaded.FPhasePhase1 = Convert.ToDouble(string.IsNullOrEmpty(strPhasePhase1) ? "0" : strPhasePhase1, CultureInfo.InvariantCulture);
                    nonLinearUploaded.FRatioPhase2 = Convert.ToDouble(string.IsNullOrEmpty(strRatioPhase2) ? "0" : strRatioPhase2, CultureInfo.InvariantCulture);
                    nonLinearUploaded.FPhasePhase2 = Convert.ToDouble(string.IsNullOrEmpty(strPhasePhase2) ? "0" : strPhasePhase2, CultureInfo.InvariantCulture);
                    nonLinearUploaded.FRatioPhase3 = Convert.ToDouble(string.IsNullOrEmpty(strRatioPhase3) ? "0" : strRatioPhase3, CultureInfo.InvariantCulture);
                    nonLinearUploaded.FPhasePhase3 = Convert.ToDouble(string.IsNullOrEmpty(strPhasePhase3) ? "0" : strPhasePhase3, CultureInfo.InvariantCulture);

                    
                    lstnonLinear.Add(nonLinear);
                    lstnonLinearUploaded.Add(nonLinearUploaded);
                }

                // Both lists are sorted by load point in ascending order. OrderBy is stable, so
                // equal load points keep their grid order. Grid rows of 100 and 10 percent are
                // stored with 10 first.
                this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FNonLinearLoadPoints = lstnonLinear.OrderBy(X => X.FLoadPoint).ToList();
                this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FUInputNonLinearLoadPoints = lstnonLinearUploaded.OrderBy(X => X.FLoadPoint).ToList();
                
                // The array is filled from the sorted list, not from the grid, so row i holds the
                // i-th smallest load point. Index 0 holds amperes, 1 and 2 hold ratio and phase of
                // phase 1, 3 and 4 those of phase 2, and 5 and 6 those of phase 3.
                foreach (VelriNex.ConfigurationData.NonLinearLoadPoints loadpoint in this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FNonLinearLoadPoints)
                {
                    dLoadPoints[i, 0] = loadpoint.FLoadPoint;
                    dLoadPoints[i, 1] = loadpoint.FRatioPhase1;
                    dLoadPoints[i, 2] = loadpoint.FPhasePhase1;
                    dLoadPoints[i, 3] = loadpoint.FRatioPhase2;
                    dLoadPoints[i, 4] = loadpoint.FPhasePhase2;
                    dLoadPoints[i, 5] = loadpoint.FRatioPhase3;
                    dLoadPoints[i, 6] = loadpoint.FPhasePhase3;
                    i++;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "SetNonLinearLimits :" + ex.Message);
                // A grid that cannot be read gives no table: the caller stops before the fit.
                throw;
            }
            return dLoadPoints;
        }

        /// <summary>
        /// Sets IBasic value to the gridview row
        /// </summary>
        /// <param name="Loadpoint"></param>
        /// <param name="count"></param>
        private void FillIbasic(double Loadpoint, int count)
        {
            // Column 1 shows the load point in amperes: 120 with FIBasicAmp 5 gives 6. The row
            // index count must exist in dgvNewNonLinear, or the indexer throws.
            dgvNewNonLinear[1, count].Value = Convert.ToDouble(Loadpoint) * this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp / 100;
        }

        /// <summary>
        /// Sets IBasic value to the gridview row for CT harmonics ProQ
        /// </summary>
        /// <param name="Loadpoint"></param>
        /// <param name="count"></param>
        private void FillIbasicCTProQ(double Loadpoint, int count)
        {
            // Same conversion as FillIbasic, but against CurrentPrimaryProq and written into
            // datagridCTProQEditable: 50 with CurrentPrimaryProq 200 gives 100.
            datagridCTProQEditable[1, count].Value = Convert.ToDouble(Loadpoint) * this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq / 100;
        }

        private void FillIbasicVTharmonicProQ(double Loadpoint, int count)
        {
        }


        /// <summary>
        /// checks the Nonlinear Ratio value entered in the grid
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool CheckNonLinearRatio(double Value)
        {
            bool ret = false;
            try
            {
                // Both ends are inclusive. 3 and -3 pass, while 3.01 shows the warning with the
                // range and returns false.
                if (Value > 3 || Value < -3)
                {
                    MessageBox.Show(resources.GetString("LBL_VALIDVALUES") + (-3d).ToString() + " to " + 3d.ToString(), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckNonLinearRatio :" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// checks the Nonlinear Ratio value entered in the grid for CT harmonics ProQ
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool CheckNonLinearRatioProQ(double Value)
        {
            bool ret = false;
            try
            {
                // Limits come from MINNonLinRatioProQ and MAXNonLinRatioProQ, both inclusive, and
                // the warning shows both values. SetNonLinearLimits uses this check for every
                // column from 1 to 7 of the meter type 4 VT grid, phases included.
                if (Value > MAXNonLinRatioProQ || Value < MINNonLinRatioProQ)
                {
                    MessageBox.Show(resources.GetString("LBL_VALIDVALUES") + MINNonLinRatioProQ.ToString() + " to " + MAXNonLinRatioProQ.ToString(), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckNonLinearRatioProQ :" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Checks the phase value entered in the grid
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool CheckNonLinearPhase(double Value)
        {
            bool ret = false;
            try
            {
                // The range of -180 to 180 is inclusive: 180 passes, and -180.5 is rejected with a
                // warning.
                if (Value > 180 || Value < -180)
                {
                    MessageBox.Show(resources.GetString("LBL_VALIDVALUES") + (-180d).ToString() + " to " + 180d.ToString(), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckNonLinearPhase :" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Checks the Loadpoint value entered in the grid 
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool CheckNonLinearLoadPoint(double Value)
        {
            bool ret = false;
            try
            {
                // The lower bound is 1, so 0 and negative load points are rejected. The upper
                // bound MAXNonLinLoadPoint is inclusive.
                if (Value > MAXNonLinLoadPoint || Value < 1)
                {
                    MessageBox.Show(resources.GetString("LBL_VALIDVALUES") + " " + 1d.ToString() + " to " + MAXNonLinLoadPoint.ToString(), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckNonLinearLoadPoint :" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Checks the Loadpoint value entered in the grid for CT harmonics ProQ
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool CheckNonLinearLoadPointProQ(double Value)
        {
            bool ret = false;
            try
            {
                // The upper bound is read from the cmbxMaxCurrentProq text with the current
                // culture on each call. Text that does not parse throws, is logged and gives false
                // without a warning.
                float maxCurrent = Convert.ToSingle(cmbxMaxCurrentProq.Text);
                if (Value > maxCurrent || Value < 1)
                {
                    MessageBox.Show(resources.GetString("LBL_VALIDVALUES") + " " + 1d.ToString() + " to " + maxCurrent.ToString(), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckNonLinearLoadPointProQ :" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Checks the Loadpoint value entered in the grid for VT harmonics ProQ
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool CheckNonLinearVTLoadPointProQ(double Value)
        {
            bool ret = false;
            try
            {
                float freq = this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency;
                float maxVoltage = 0;
                float minVoltage = 100;
                // The limits depend on the nominal frequency. Exactly 50 gives 100 to 2500, and
                // any other value, such as 60, gives 100 to 3000. Both ends are inclusive.
                if(freq == 50)
                {
                    maxVoltage = (float)250 * 10;
                }
                else
                {
                    maxVoltage = (float)300 * 10;
                }

                if (Value > maxVoltage || Value < minVoltage)
                {
                    MessageBox.Show(resources.GetString("LBL_VALIDVALUES") + " " + minVoltage.ToString() + " to " + maxVoltage.ToString(), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK);
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CheckNonLinearLoadPointProQ :" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Confirms deletion of selected loadpoint
        /// </summary>
        /// <returns></returns>
        private bool ConfirmDelete()
        {
            bool ret = false;
            try
            {
                // Yes gives false and No gives true, so a true result means the user declined the
                // deletion. An exception also leaves false.
                if (MessageBox.Show(resources.GetString("LBL_CONFIRMDELETE"), resources.GetString("LBL_CONFIRM"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "ConfirmDelete :" + ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Retreives Loadpoint Values from device into grid
        /// </summary>
        private void FillConfiguredLoadPoints()
        {
            try
            {
                // Nothing is filled when FLoadpointRatioCT1 is null, and the grid keeps what it
                // showed before.
                if (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT1 != null)
                {
                    // maxloadpoint is the top load point in amperes, MAXNonLinLoadPoint percent of
                    // FIBasicAmp. It decides which rows show device values.
                    double maxloadpoint = (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp * MAXNonLinLoadPoint) / 100;

                    bool Setloadpoints = false;
                    List<VelriNex.ConfigurationData.NonLinearConfiguredLoadPoints> lstNonLinearLoadPoints = new List<ConfigurationData.NonLinearConfiguredLoadPoints>();
                    VelriNex.ConfigurationData.NonLinearConfiguredLoadPoints nonLinear;
                    // loadpoints is halved before each use, so row 0 compares 4.165 (8.33 / 2)
                    // with maxloadpoint and row 1 compares 2.0825. With maxloadpoint 1, rows 0 to
                    // 2 fail and show 0. From row 3, where 0.520625 is below 1, the device values
                    // are shown.
                    double loadpoints = 16.66;
                    // Twelve rows are built, so FixedNonLinearValues and each of the six device
                    // arrays need at least twelve entries. A shorter one throws into the catch,
                    // and the grid is not replaced.
                    for (int i = 0; i < 12; i++)
                    {
                        nonLinear = new ConfigurationData.NonLinearConfiguredLoadPoints();
                        loadpoints = loadpoints / 2;

                        nonLinear.LoadPoint = FixedNonLinearValues[i].ToString();
                        // Setloadpoints latches: once true, it stays true for every later row.
                        if ((loadpoints / 2) < maxloadpoint && !Setloadpoints)
                            Setloadpoints = true;

                        // Device values are multiplied by RatioAdjustment or PhaseAdjustment and
                        // shown with up to four decimals in the current culture. Rows before the
                        // latch show 0 in all six columns.
                        nonLinear.RatioPhase1 = (!Setloadpoints) ? Convert.ToString(0) : (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT1[i] * RatioAdjustment).ToString("0.####");
                        nonLinear.RatioPhase2 = (!Setloadpoints) ? Convert.ToString(0) : (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT2[i] * RatioAdjustment).ToString("0.####");
                        nonLinear.RatioPhase3 = (!Setloadpoints) ? Convert.ToString(0) : (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT3[i] * RatioAdjustment).ToString("0.####");
                        nonLinear.PhasePhase1 = (!Setloadpoints) ? Convert.ToString(0) : (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1[i] * PhaseAdjustment).ToString("0.####");
                        nonLinear.PhasePhase2 = (!Setloadpoints) ? Convert.ToString(0) : (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2[i] * PhaseAdjustment).ToString("0.####");
                        nonLinear.PhasePhase3 = (!Setloadpoints) ? Convert.ToString(0) : (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3[i] * PhaseAdjustment).ToString("0.####");
                        lstNonLinearLoadPoints.Add(nonLinear);
                    }
                    // Assigning the list as DataSource replaces the rows of dgvPresentNonLinear in
                    // one step, and only after all twelve rows were built.
                    dgvPresentNonLinear.DataSource = lstNonLinearLoadPoints;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "FillConfiguredLoadPoints :" + ex.Message);
            }
        }

        #endregion NonLinear


        #region Events


        /// <summary>
        /// Stores the currently selected secondary voltage text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbSecondaryVoltage_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps in cmbSecondaryText the text that CmbSecondaryVoltage shows at the moment
                // it is clicked.
                cmbSecondaryText = CmbSecondaryVoltage.Text;
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CmbSecondaryVoltage_Click :" + ex.Message);
            }

        }

        
        /// <summary>
        /// Validates the entry in primary Voltage and on enter sets the values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_PV_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // ValidateRecords gets the option id, the parameter name and the raw text. A
                // result of 0 means valid, and any other value cancels the event, which in Windows
                // Forms keeps focus in the text box.
                VelriNex.CommonClass.ValidateScalingParameter objScalingParameter = new VelriNex.CommonClass.ValidateScalingParameter();
                objScalingParameter.FOptionId = (int)ValidateScalingInformation.ValidatePrimaryVoltage;
                objScalingParameter.FParameterName = "Scaling";
                objScalingParameter.FUpdateVal = this.txtValbCS_PV.Text;
                int result = ValidateRecords(objScalingParameter);

                if (result != 0)
                    e.Cancel = true;
                else
                    e.Cancel = false;

                if (result == 0)
                {
                    // Only a valid value is stored, parsed with the invariant culture and rounded
                    // to two decimals, so "230.456" becomes 230.46. The roll over display is
                    // refreshed after the store so that it uses the new value.
                    this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = Math.Round(Convert.ToDouble(this.txtValbCS_PV.Text, CultureInfo.InvariantCulture), 2);
                    ShowEnergyRegisterRollOverValue();
                }


            }
            catch (Exception ex)
            {
                // A parse failure after a passing validation ends here, and e.Cancel keeps the
                // value already assigned to it.
                Logger.Log("ScalingInformationFrame", "txtValbCS_PV_Validating :" + ex.Message);
            }


        }
        /// <summary>
        /// To Allow Only Integers on KeyPress Event on Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_PV_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Setting Handled to true discards the typed character, so keys for which
                // AllowIntegers returns true never reach the text box.
                e.Handled = this.AllowIntegers(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PV_KeyPress_1 :" + ex.Message);
            }
        }

        /// <summary>
        /// Event handler for Validation of Primary Voltage on KeyUp Event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_PV_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // A fresh CancelEventArgs is passed and its Cancel is ignored. Each key release
                // therefore validates and stores the value without holding focus.
                txtValbCS_PV_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PV_KeyUp :" + ex.Message);
            }

        }

        /// <summary>
        /// To Allow Only Integers on KeyPress Event on Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbIMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same keystroke filter as the primary voltage box, applied to the maximum current
                // text box.
                e.Handled = this.AllowIntegers(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbIMax_KeyPress :" + ex.Message);
            }

        }

        /// <summary>
        /// On selection of Meter wire type, it sets the value in the central repository.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbMeterWireType_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Stores the selected item's text without validation and never cancels. With no
                // selection SelectedItem is null, so the call throws and is logged, and
                // MeterWireType keeps its old value.
                this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = cmbMeterWireType.SelectedItem.ToString();
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "cmbMeterWireType_Validating :" + ex.Message);
            }

        }

        /// <summary>
        /// Event handler to set the value of Max Current Primary value to the DLMS Meter.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_PI_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Same flow as the primary voltage handler, but with ValidatePrimaryCurrent, and
                // the result goes to CurrentPrimary.
                VelriNex.CommonClass.ValidateScalingParameter objScalingParameter = new VelriNex.CommonClass.ValidateScalingParameter();
                objScalingParameter.FOptionId = (int)ValidateScalingInformation.ValidatePrimaryCurrent;
                objScalingParameter.FParameterName = "Scaling";
                objScalingParameter.FUpdateVal = this.txtValbCS_PI.Text;
                int result = ValidateRecords(objScalingParameter);

                if (result != 0)
                    e.Cancel = true;
                else
                    e.Cancel = false;

                if (result == 0)
                {
                    this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary = Math.Round(Convert.ToDouble(this.txtValbCS_PI.Text, CultureInfo.InvariantCulture), 2);
                    ShowEnergyRegisterRollOverValue();
                }


            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PI_Validating :" + ex.Message);
            }

        }

        /// <summary>
        /// To Allow Only Integers on KeyPress Event on Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_PI_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                e.Handled = this.AllowIntegers(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PI_KeyPress_1 :" + ex.Message);
            }

        }

        /// <summary>
        /// Revalidates and stores the primary current on every key release. The Cancel result of
        /// the fresh arguments is ignored, so focus is never held.
        /// </summary>
        private void txtValbCS_PI_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                txtValbCS_PI_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PI_KeyUp :" + ex.Message);
            }

        }

        /// <summary>
        /// Validate Scaling Parameter Imax and EKZ Base Current Or EKZ Base Current Connected In Series.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_SI_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                VelriNex.CommonClass.ValidateScalingParameter objScalingParameter = new VelriNex.CommonClass.ValidateScalingParameter();
                objScalingParameter.FOptionId = (int)ValidateScalingInformation.ValidateSecondaryCurrent;
                objScalingParameter.FParameterName = "Scaling";
                objScalingParameter.FUpdateVal = this.txtValbCS_SI.Text;

                // imax and currentsecondary use TryParse with the current culture, so text that
                // does not parse gives 0 instead of an exception. The stored values below are
                // parsed with the invariant culture.
                Double imax = 0;
                Double.TryParse(this.cmbxMaxCurrent.Text, out imax);

                Double currentsecondary = 0;
                Double.TryParse(this.txtValbCS_SI.Text, out currentsecondary);

                // ValidateRecords also gets a maximum of imax times the secondary current over
                // 100, rounded to one decimal: 200 and 5.678 give 11.4.
                objScalingParameter.MaxValue = Math.Round((imax * currentsecondary) / 100, 1);

                int result = ValidateRecords(objScalingParameter);

                if (result != 0)
                    e.Cancel = true;
                else
                    e.Cancel = false;

                if (result == 0)
                {
                    // A valid secondary current is stored, rounded to two decimals, in both
                    // Currentbasic and CurrentSecondary, so after this step both hold the same
                    // value.
                    this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic =
                        (float)Math.Round(Convert.ToSingle(this.txtValbCS_SI.Text, CultureInfo.InvariantCulture), 2);

                    this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary =
                        (float)Math.Round(Convert.ToSingle(this.txtValbCS_SI.Text, CultureInfo.InvariantCulture), 2);

                    // currentsecondary is reloaded from the stored, rounded value, so CurrentMax
                    // and the label use 5.68 rather than the typed 5.678.
                    currentsecondary = this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary;
                    this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax = (float)Math.Round((imax * this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary) / 100, 1);

                    // The roll over display is refreshed only after CurrentSecondary and
                    // CurrentMax are both stored.
                    ShowEnergyRegisterRollOverValue();
                }

                // The label is updated whether or not validation passed. On failure it uses the
                // unrounded TryParse value, and text that does not parse shows 0 A.
                lblMaxCurrent.Text = (Math.Round((imax * currentsecondary) / 100, 1)).ToString() + " A";
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_SI_Validating :" + ex.Message);
            }

        }

        /// <summary>
        /// To Allow Only Integers on KeyPress Event on Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_SI_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                e.Handled = this.AllowIntegers(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_SI_KeyPress_1 :" + ex.Message);
            }
        }

        /// <summary>
        /// Revalidates on each key release, as the other KeyUp handlers do, so CurrentMax and the
        /// label follow the text as it is typed.
        /// </summary>
        private void txtValbCS_SI_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                txtValbCS_SI_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_SI_KeyUp :" + ex.Message);
            }
        }

        #endregion Events
    }
}
