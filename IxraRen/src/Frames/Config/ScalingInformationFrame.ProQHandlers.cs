/*
 * Event handlers and helpers for the ProQ part of the scaling configuration screen. They keep the
 * on-screen grids, check boxes and tab pages in step with the scaling options object reached
 * through _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo. Grid validation, row
 * deletion and the disable check boxes all write the shared FIsCTVTProQDataSelected flag, with 0
 * on passing paths and 1 on failing ones. The last handler to run decides its value. Click
 * handlers store the field's current number in the shared OldValue before editing, so the Leave
 * handler of the secondary voltage combo can restore it. Separate helpers recompute the energy
 * register roll-over note, apply EGate labels and keep the primary scaling boxes in step with the
 * secondary ones.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Evnevio.Components.Common;
using JalnoDor;
using ZalviLin;
using PririNo;
using VelriNex.CommonClass;
using System.Configuration;

using System.Globalization;
using Spark.Extensions;

using VelriNex.ConfigurationData;
using System.Linq;
using VelriNex;
#endregion
namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        #region datagridCTProQEditable_Validating

        /// <summary>
        /// Runs when the CT adjustment grid loses focus and sets FIsCTVTProQDataSelected from the
        /// grid contents. The first block may set the flag from ValidateRecords, but the first-cell
        /// check below overwrites it on every path that reaches it. So the final value depends on
        /// the first cell: "0", "" or null gives 1, and any other text gives 0.
        /// </summary>
        private void datagridCTProQEditable_Validating(object sender, CancelEventArgs e)
        {
            // Rows.Count includes the blank new-row placeholder while AllowUserToAddRows is true,
            // so a count below 2 means at most one row, possibly only the placeholder.
            if (datagridCTProQEditable.Rows.Count < 2)
            {
                ValidateScalingParameter validScalingPara = new ValidateScalingParameter();
                validScalingPara.FOptionId = (int)Options.Scaling;
                validScalingPara.FParameterName = "Scaling";
                // The row count, not a cell value, is what gets passed to ValidateRecords as the
                // parameter's update value.
                validScalingPara.FUpdateVal = datagridCTProQEditable.Rows.Count.ToString();
                if (ValidateRecords(validScalingPara) == (int)GenericResultCodes.Success)
                {
                    // If validated records are success
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                }
                else
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                }
            }

            // A first cell never filled in holds null, which counts as no CT data.
            if (datagridCTProQEditable.Rows[0].Cells[0].Value != null)
            {
                // A value of "0" is treated the same as empty. For example, a first cell of "1.5"
                // with Rows.Count 3 sets the flag to 0 and clears the status message, while "0"
                // sets the flag to 1 and returns.
                if (datagridCTProQEditable.Rows[0].Cells[0].Value.ToString() != "0" && datagridCTProQEditable.Rows[0].Cells[0].Value.ToString() != "") //ProQ change since by default there is no "0" value assigned.
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;

                    // Two rows, which may be one entered row plus the placeholder, count as
                    // enough, so the error state is cleared. Fewer rows leave the status in error
                    // even though the flag is 0.
                    if (datagridCTProQEditable.Rows.Count >= 2)
                    {
                        SetStatusMessage(false);
                    }
                    else
                    {
                        SetStatusMessage(true);
                    }
                }
                else
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                    return;
                }
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                return;
            }
        }
        #endregion

        #region datagridVTHarmonicsProQEditable_Validating

        /// <summary>
        /// Same logic as the CT grid handler, for the VT harmonics grid, with a minimum of 3 rows
        /// instead of 2. The first-cell check again decides the final flag value.
        /// </summary>
        private void datagridVTHarmonicsProQEditable_Validating(object sender, CancelEventArgs e)
        {
            // With the new-row placeholder counted, fewer than 3 rows means at most two, possibly
            // only the placeholder.
            if (datagridVTHarmonicsProQEditable.Rows.Count < 3)
            {
                ValidateScalingParameter validScalingPara = new ValidateScalingParameter();
                validScalingPara.FOptionId = (int)Options.Scaling;
                validScalingPara.FParameterName = "Scaling";
                validScalingPara.FUpdateVal = datagridVTHarmonicsProQEditable.Rows.Count.ToString();
                if (ValidateRecords(validScalingPara) == (int)GenericResultCodes.Success)
                {
                    // If validated records are success
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                }
                else
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                }
            }

            // A null or "0" first cell marks the VT harmonics data as not given and exits early,
            // leaving the status message untouched.
            if (datagridVTHarmonicsProQEditable.Rows[0].Cells[0].Value != null)
            {
                if (datagridVTHarmonicsProQEditable.Rows[0].Cells[0].Value.ToString() != "0" && datagridVTHarmonicsProQEditable.Rows[0].Cells[0].Value.ToString() != "")  //ProQ change since by default there is no "0" value assigned.
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                    // For example, a first cell of "2" with 3 rows clears the error display; with
                    // 2 rows it stays in error while the flag is still 0.
                    if (datagridVTHarmonicsProQEditable.Rows.Count >= 3)
                    {
                        SetStatusMessage(false);
                    }
                    else
                    {
                        SetStatusMessage(true);
                    }
                }
                else
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                    return;
                }
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                return;
            }
        }
        #endregion

        #region chkbxDisableVTAdjustment_CheckedChanged

        /// <summary>
        /// Toggles VT linear adjustment. Checking it records the option and hides the linear tab.
        /// Unchecking it restores the tab and zeroes the three VT ratio and three VT phase inputs,
        /// so stale corrections are not kept. The last two blocks then show or hide the whole CT/VT
        /// correction page.
        /// </summary>
        private void chkbxDisableVTAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxDisableVTAdjustment.Checked)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = true;
                tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = false;
                tbcCTVTAdjustment.TabPages.Add(tbPageLinear);
                // The new linear adjustment option is cleared together with the numeric values, so
                // the restored tab starts from a neutral state.
                chkNewLinearAdjustment.Checked = false; //PR 454146
                numupdownVTRatio1.Value = 0;
                numupdownVTRatio2.Value = 0;
                numupdownVTRatio3.Value = 0;
                numupdownVTPhase1.Value = 0;
                numupdownVTPhase2.Value = 0;
                numupdownVTPhase3.Value = 0;
            }
            //If both settings were disabled then CT/PT correction should be removed
            if (chkbxDisableVTAdjustment.Checked && chkCTPTCorrection.Checked && chkbxDisbaleCTNonlinear.Checked)
            {
                // With VT adjustment disabled, CT non-linear disabled and chkCTPTCorrection
                // checked, the correction page has nothing left to show, so it is removed and the
                // flag is forced to 0.
                tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                // The handler is detached while Checked is changed so chkCTPT_CheckedChanged does
                // not run for this programmatic change; it is attached again right after.
                chkCTPT.CheckedChanged -= chkCTPT_CheckedChanged;
                chkCTPT.Checked = false;
                chkCTPT.CheckedChanged += chkCTPT_CheckedChanged;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
            }
            // If any one of the above three cases is falied map it back
            if (!chkbxDisableVTAdjustment.Checked || !chkCTPTCorrection.Checked || !chkbxDisbaleCTNonlinear.Checked)
            {
                // Removing before adding keeps a single copy of the page and places it at the end
                // of the tab order. The non-linear tab is taken out here as well.
                tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                tbcScalingInformation.TabPages.Add(tcPageCTVTCorrection);
                tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);
                chkCTPT.CheckedChanged -= chkCTPT_CheckedChanged;
                chkCTPT.Checked = true;
                chkCTPT.CheckedChanged += chkCTPT_CheckedChanged;
            }
        }
        #endregion

        #region chkbxDisbaleCTNonlinear_CheckedChanged

        /// <summary>
        /// Toggles CT non-linear adjustment. Checking it drops the saved CT list, unbinds the grid
        /// and hides its tab. Unchecking it empties the grid for fresh entry and shows the tab
        /// again. Any exception is logged, not rethrown, so a failing tab or grid call leaves the
        /// UI partly updated.
        /// </summary>
        private void chkbxDisbaleCTNonlinear_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkbxDisbaleCTNonlinear.Checked)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = true;

                    //remove the saved data
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;

                    //Clear the GRID
                    datagridCTProQEditable.DataSource = null;

                    // When correction is checked the flag is cleared to 0. Otherwise, since the
                    // list was set to null two statements above, the null test holds and the flag
                    // becomes 1.
                    tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                    if (chkCTPTCorrection.Checked)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                    }
                    else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ == null || _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ.Count < 1)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                    }
                }
                else
                {
                    // Rows are cleared and user row entry re-enabled so the user can type new CT
                    // points. The saved list is reset to null to match the empty grid.
                    datagridCTProQEditable.Rows.Clear();
                    datagridCTProQEditable.Refresh();
                    datagridCTProQEditable.AllowUserToAddRows = true;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = false;
                    tbcCTVTAdjustment.TabPages.Add(tbPageCTAdjusmentProQ);

                    // The list was nulled just above, so this test fails and the flag is set to 1
                    // until data is entered and validated again.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ != null && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ.Count >= 1)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                    }
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                    }
                }

                //If both settings were disabled then CT/PT correction should be removed
                if (chkbxDisableVTAdjustment.Checked && chkCTPTCorrection.Checked && chkbxDisbaleCTNonlinear.Checked)
                {
                    tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                    chkCTPT.CheckedChanged -= chkCTPT_CheckedChanged;
                    chkCTPT.Checked = false;
                    chkCTPT.CheckedChanged += chkCTPT_CheckedChanged;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                }
                // If any one of the above three cases is falied map it back
                if (!chkbxDisableVTAdjustment.Checked || !chkCTPTCorrection.Checked || !chkbxDisbaleCTNonlinear.Checked)
                {
                    // Unlike the VT handler, this path does not remove the non-linear tab. It only
                    // puts the correction page back and re-checks chkCTPT without raising its
                    // handler.
                    tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                    tbcScalingInformation.TabPages.Add(tcPageCTVTCorrection);
                    chkCTPT.CheckedChanged -= chkCTPT_CheckedChanged;
                    chkCTPT.Checked = true;
                    chkCTPT.CheckedChanged += chkCTPT_CheckedChanged;
                }
            }
            catch (Exception a)
            {
                Logger.Log("ScalingInformationFrame", "chkbxDisbaleCTNonlinear_CheckedChanged :" + a.Message);
            }
        }
        #endregion

        #region datagridVTHarmonicsProQEditable_UserDeletedRow

        /// <summary>
        /// After a row is deleted from the VT harmonics grid, sets the flag to 1 when this grid has
        /// fewer than 3 rows. It also does so when CT non-linear adjustment is enabled and the CT
        /// grid has fewer than 2 rows. For example, 4 VT rows, CT not disabled and 1 CT row gives
        /// 1, while 4 VT rows with CT disabled gives 0.
        /// </summary>
        private void datagridVTHarmonicsProQEditable_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (datagridVTHarmonicsProQEditable.Rows.Count < 3 ||
                (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ && datagridCTProQEditable.Rows.Count < 2))
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
            }
        }
        #endregion

        #region datagridCTProQEditable_UserDeletedRow

        /// <summary>
        /// Mirror of the VT deletion handler for the CT grid, with the thresholds swapped. The
        /// other grid is only checked when the FDisableVTHarmonicsProQ option is false.
        /// </summary>
        private void datagridCTProQEditable_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (datagridCTProQEditable.Rows.Count < 2 ||
                (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ && datagridVTHarmonicsProQEditable.Rows.Count < 3))
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
            }
        }
        #endregion

        #region txtPVProq_Leave(object sender, EventArgs e)
        /// <summary>
        /// Keeps OldValue up to date with the primary voltage box. Parsing uses the invariant
        /// culture with thousands separators allowed, so "1,000.5" gives 1000.5. Unparsable text
        /// leaves OldValue at 0, as TryParse does on failure.
        /// </summary>
        private void txtPVProq_Leave(object sender, EventArgs e)
        {
            float.TryParse(txtPVProq.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out OldValue);
        }
        #endregion

        #region txtPVProq_Click(object sender, EventArgs e)
        /// <summary>
        /// Same capture as on leave, so OldValue holds the value as it was before the user starts
        /// editing.
        /// </summary>
        private void txtPVProq_Click(object sender, EventArgs e)
        {
            float.TryParse(txtPVProq.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out OldValue);
        }
        #endregion

        #region CmbSecondaryVoltageProQ_Click(object sender, EventArgs e)
        /// <summary>
        /// Captures the selected text of the secondary voltage combo as OldValue. Nothing is stored
        /// when no text is selected.
        /// </summary>
        private void CmbSecondaryVoltageProQ_Click(object sender, EventArgs e)
        {
            if (CmbSecondaryVoltageProQ.SelectedText != "")
            {
                OldValue = Convert.ToSingle(CmbSecondaryVoltageProQ.SelectedText, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region txtPCProq_Click(object sender, EventArgs e)
        /// <summary>
        /// Unlike the voltage boxes, the current boxes parse with the current culture. A failed
        /// parse sets OldValue to 0.
        /// </summary>
        private void txtPCProq_Click(object sender, EventArgs e)
        {
            float.TryParse(txtPCProq.Text, out OldValue);
        }
        #endregion

        #region txtSCProq_Click(object sender, EventArgs e)
        /// <summary>
        /// Same capture for the secondary current box, again with the current culture.
        /// </summary>
        private void txtSCProq_Click(object sender, EventArgs e)
        {
            float.TryParse(txtSCProq.Text, out OldValue);
        }
        #endregion


        #region CmbSecondaryVoltageProQ_Leave(object sender, EventArgs e)
        /// <summary>
        /// Validates the ProQ secondary voltage when the combo loses focus. Blank text is first
        /// replaced by OldValue. ValidateSecondaryVoltage then picks one of three branches: range
        /// errors, an invalid-voltage error that keeps focus, or success. On success the value is
        /// stored rounded to 2 decimals and nominal power is checked. Exceptions are logged and
        /// swallowed.
        /// </summary>
        private void CmbSecondaryVoltageProQ_Leave(object sender, EventArgs e)
        {
            #region Validations
            try
            {
                int status = 0;

                // Restores the value captured on click. OldValue.ToString() yields digits, for
                // example "0" when nothing parsed, so the text is non-empty after this.
                if (CmbSecondaryVoltageProQ.Text == "")
                {
                    CmbSecondaryVoltageProQ.Text = OldValue.ToString();
                }

                if (CmbSecondaryVoltageProQ.Text != "")
                {
                    status = ValidateSecondaryVoltage();
                    if ((status > 0) && (status != (int)SpecialResultCodes.InvalidSecondaryVoltage))
                    {
                        SetStatusMessage(true);
                        FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(status);

                        // For limit failures the message is extended with the range taken from the
                        // first and last combo items. For example, items 57 to 240 append "57 and
                        // 240 V". When both ends are equal, a generic invalid-value message
                        // replaces it.
                        if ((status == (int)DLMSMeterIo.ResultCodes.LmValidationFailed) || (status == (int)DLMSMeterIo.ResultCodes.MasterValidationFailed))
                        {
                            // Special case: If both high and low limits are equal the show same limits
                            if (Convert.ToInt32(CmbSecondaryVoltageProQ.Items[0]) == Convert.ToInt32(CmbSecondaryVoltageProQ.Items[CmbSecondaryVoltageProQ.Items.Count - 1]))
                            {
                                FdgLblErrorMsg.Text = resources.GetString("InvalidValueMessage");
                            }
                            else
                            {
                                FdgLblErrorMsg.Text += Convert.ToInt32(CmbSecondaryVoltageProQ.Items[0]) + " and " + Convert.ToInt32(CmbSecondaryVoltageProQ.Items[CmbSecondaryVoltageProQ.Items.Count - 1]) + " V"; ;
                            }
                        }
                    }
                    else if (status == (int)SpecialResultCodes.InvalidSecondaryVoltage)
                    {
                        SetStatusMessage(true);
                        FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(status);
                        CmbSecondaryVoltageProQ.Focus();
                    }
                    else if (status == 0)
                    {
                        // Success path. The commissioning check runs only when the rounded entry
                        // differs from the stored secondary voltage, and each such call increments
                        // callCheckCommisiongChange.
                        SetStatusMessage(false);
                        //Reset to Default values on change of Voltage after diagnose...-start
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq !=
                                (float)Math.Round(Convert.ToSingle(CmbSecondaryVoltageProQ.Text), 2))
                        {
                            CheckCommissioning = CheckCommisiongChangeOrNot();
                            callCheckCommisiongChange++;
                        }
                        // If CheckCommissioning is false while transformer compensation or CT/PT
                        // correction is active, the entry is reverted to OldValue. A non-positive
                        // OldValue is replaced first through OldValueNotBlank(2).
                        if (!CheckCommissioning)
                        {
                            if ((chkTransformerCompensation.Checked) || (chkCTPT.Checked))
                            {
                                if (OldValue <= 0)
                                {
                                    OldValueNotBlank(2);
                                }
                                CmbSecondaryVoltageProQ.Text = Convert.ToString(OldValue);
                            }
                        }
                        //Reset to Default values on change of Voltage after diagnose...-end

                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq =
                            Convert.ToSingle(Math.Round(Convert.ToSingle(CmbSecondaryVoltageProQ.Text), 2));
                        //PR#454138 -Start
                        if (cmbMeterWireTypeProQ.SelectedIndex == 2)
                        {
                            txtNominalVoltageProq.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq);
                        }
                        //PR#454138 -End
                        if (CmbSecondaryVoltageProQ.Text != null && txtPCProq.Text != null)
                        {
                            if (CmbSecondaryVoltageProQ.Text != null && txtPCProq.Text != "" && CmbSecondaryVoltageProQ.Text != "" && txtPCProq.Text != null)
                            {
                                double secondaryVoltageProq = Convert.ToDouble(CmbSecondaryVoltageProQ.Text);
                                double refCurrentProq = Convert.ToDouble(txtPCProq.Text);

                                //If the 3-phase meter's nominal power is less than 14400 MWs then the value is valid else it is out of range.
                                double nominalPowerProq = (3 * secondaryVoltageProq * refCurrentProq);
                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = nominalPowerProq;

                                /// Getting the max pulse count on the basis of given Refrence current, Refrence voltage, meter configuration and meter IP.
                                /// getting the pulse count on diagnose and this max pulse count only on refrence current and references voltage.
                                double MaxPowerProQ = 14400d * 1000000;
                                if (nominalPowerProq < MaxPowerProQ)
                                {
                                    FdgLblErrorMsg.ForeColor = Color.Green;
                                    // Only a power under the limit updates the maximum pulse
                                    // constant. Otherwise the label turns red and focus moves to
                                    // the reference current box, since the current is the value to
                                    // change.
                                    ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData);
                                }
                                else
                                {
                                    FdgLblErrorMsg.ForeColor = Color.Red;
                                    FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");
                                    txtPCProq.Focus();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Sets the blank-voltage error message and returns focus to the combo.
                    status = (int)SpecialResultCodes.SecVoltageBlank;
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(status);
                    CmbSecondaryVoltageProQ.Focus();
                }

                //Disable Tranformer compensation and  Meter Wire type is LV manually
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                    {
                        //for Proq VT Ratios and CT Ratios enable/disable checkboxes has to be as it is for LV (3P4W)
                        chkbxDisableVTAdjustment.Enabled = false;
                        chkCTPTCorrection.Enabled = false;
                    }
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV (3P4W)")
                {
                    //for Proq VT Ratios and CT Ratios enable/disable checkboxes has to be as it is for LV (3P4W)
                    chkbxDisableVTAdjustment.Enabled = false;
                    chkCTPTCorrection.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "CmbSecondaryVoltageProQ_TextChanged :" + ex.Message);
            }
            #endregion
        }
        #endregion

        #region OldValueNotBlank call in various callingpoint
        /// <summary>
        ///  Set Previous valid value in OldValue if it is '0'
        ///     1. CallingPoint
        ///         1... PrimaryVoltage
        ///         2... SecondaryVoltage
        ///         3... PrimaryCurrent
        ///         4... SecondaryCurrent
        /// </summary>
        /// <param name="callingpoint"></param>
        public void OldValueNotBlank(int callingpoint)
        {
            // Replaces OldValue only when it is 0 or already equals PrimaryVoltageProQ. Voltage
            // points 1 and 2 get PrimaryVoltageProQ, current points 3 and 4 get 1.0. Any other
            // calling point leaves OldValue unchanged.
            if (OldValue == 0 || OldValue == PrimaryVoltageProQ)
            {
                switch (callingpoint)
                {
                    case 1:
                        OldValue = PrimaryVoltageProQ;
                        break;
                    case 2:
                        OldValue = PrimaryVoltageProQ;
                        break;
                    case 3:
                        OldValue = (float)(1.0);
                        break;
                    case 4:
                        OldValue = (float)(1.0);
                        break;
                }
            }
        }
        #endregion

        #region cmbxPrefix_SelectionChangeCommitted(object sender, EventArgs e)
        /// <summary>
        /// Stores the UnitID of the chosen EnergyRegisterUnit as the prefix and recomputes the
        /// roll-over note. A cleared selection (index -1) stores nothing.
        /// </summary>
        private void cmbxPrefix_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbxPrefix.SelectedIndex >= 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue = ((EnergyRegisterUnit)cmbxPrefix.SelectedItem).UnitID;
                ShowEnergyRegisterRollOverValue();
            }
        }
        #endregion

        #region cmbxDecimals_SelectionChangeCommitted(object sender, EventArgs e)
        /// <summary>
        /// Stores the chosen decimal count, converted from the combo item, and recomputes the
        /// roll-over note.
        /// </summary>
        private void cmbxDecimals_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbxDecimals.SelectedIndex >= 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue = Convert.ToInt32(cmbxDecimals.SelectedItem);
                ShowEnergyRegisterRollOverValue();
            }
        }
        #endregion

        #region ShowEnergyRegisterRollOverValue
        /// <summary>
        /// This method is used to show EnergyRegister RollOver Calculated values along with Limits
        /// </summary>
        private void ShowEnergyRegisterRollOverValue()
        {
            // Nothing is shown or checked when the meter has no energy register support.
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported)
            {
                return;
            }

            // Roll-over depends on the scaling details, so a failed diagnosis shows a warning,
            // moves focus to the wire type combo and skips the calculation.
            if (!_panelMeter.FObjController.DiagnoseScalingDetails())
            {
                MessageBox.Show(ResourceFile.Rx_ScallingInformation.RS_REFPOWERWARNINGMSG, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cmbMeterWireType.Focus();
                return;
            }

            double rollOverInHours = ConfigurationUtility.CalculateEnergyRegisterRollOverValue(_panelMeter.FObjController.FObjConfigurationData);
            // The bucket portion is compared by magnitude, so a negative result is checked like
            // its positive value.
            int bucketValue = Math.Abs(ConfigurationUtility.CalculateBucketPortionValue(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo));

            //to calculating days
            double tillDays = Math.Truncate(rollOverInHours / 24);
            //to calculating years
            double years = Math.Truncate(tillDays / 365);
            // Picks the largest non-zero unit pair. For example, 10000 hours gives 416 days, 1
            // year and 51 days. 100 hours gives 4 days and 4 hours. 0.5 hours gives "30 minutes
            // and 0 seconds." A roll-over of 0 or less leaves the label text unchanged.
            if (years > 0)
            {
                double days = Math.Truncate(tillDays % 365);
                lblEnergyRegNote.Text = ResourceFile.Rx_ScallingInformation.LBL_EnergyRegsRollOverNote + years + " years and " + days + " days.";
            }
            else if (tillDays > 0)
            {
                double hours = Math.Truncate(rollOverInHours % 24);
                lblEnergyRegNote.Text = ResourceFile.Rx_ScallingInformation.LBL_EnergyRegsRollOverNote + tillDays + " days and " + hours + " hours.";
            }
            else if (rollOverInHours > 0)
            {
                TimeSpan time = TimeSpan.FromHours(rollOverInHours);
                if (time.Hours > 0)
                {
                    lblEnergyRegNote.Text = ResourceFile.Rx_ScallingInformation.LBL_EnergyRegsRollOverNote + time.Hours + " hours and " + time.Minutes + " minutes.";
                }
                else if (time.Minutes > 0)
                {
                    lblEnergyRegNote.Text = ResourceFile.Rx_ScallingInformation.LBL_EnergyRegsRollOverNote + time.Minutes + " minutes and " + time.Seconds + " seconds.";
                }
                else
                {
                    lblEnergyRegNote.Text = ResourceFile.Rx_ScallingInformation.LBL_EnergyRegsRollOverNote + time.Seconds + " seconds.";
                }
            }
            // The roll-over limit is tested first, so when both limits fail only the roll-over
            // error is shown.
            if (rollOverInHours < _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.RolloverLimit.FMin)
            {
                SetStatusMessage(true);
                FdgLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage((int)SpecialResultCodes.InvalidEnergyRollOver);
            }
            else if (bucketValue > _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.BucketValueLimit.FMax)
            {
                SetStatusMessage(true);
                FdgLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage((int)SpecialResultCodes.InvalidBucketValue);
            }
            else
            {
                SetStatusMessage(false);
            }
        }
        #endregion    

        private void CmbSecondaryVoltageProQ_TextChanged(object sender, EventArgs e)
        {
        }
        #region CmbSecondaryVoltage_Leave
        /// <summary>
        /// Completes a trailing decimal point on leaving the combo. Appending the integer 0 adds
        /// the character "0", so "230." becomes "230.0".
        /// </summary>
        private void CmbSecondaryVoltage_Leave(object sender, EventArgs e)
        {
            try
            {
                if (CmbSecondaryVoltage.Text.Length > 0)
                {
                    if (CmbSecondaryVoltage.Text[CmbSecondaryVoltage.Text.Length - 1] == '.')
                    {
                        CmbSecondaryVoltage.Text += 0;
                    }
                }
            }
            catch (Exception p)
            {
                Logger.Log("ScalingInformationFrame", "CmbSecondaryVoltage_Leave:" + p);
            }
        }
        #endregion

        #region EgateSpecificGUISetup
        /// <summary>
        /// This method is used to set some of the GUI properties for EGate
        /// </summary>
        private void EgateSpecificGUISetup()
        {
            // Renames the CT/VT correction UI to error adjustment terms, shows per-phase CT ratio
            // error entry in percent, and hides the VT, net adjustment, new VT and CT phase
            // controls. The L1 to L3 ratio labels are made visible.
            chkCTPT.Text = "Error Adjustment";
            chkCTPTCorrection.Text = "Enable Error Adjustment";
            tcPageCTVTCorrection.Text = "Error Adjustment";
            tbPageLinear.Text = "Linear Error";

            //New sub-section in Scaling section (Device Configuration) allows to enter different CT Ratio Error 
            //values for the three phases, allows the user to configure the individual phase values if his current (e.g. zero) is specific for individual phase 
            //and avoids an over specification if currents (e.g. zero) are similar in all phases. 
            //This new sub-section requires a new check box “Apply to all phases” in the CTVT adjustments sub-section.
            chkbxApplyCTCorrToAll.Text = "Apply values to all phases";
            // Starts with one value applied to all phases; the user unchecks it to enter each
            // phase separately.
            chkbxApplyCTCorrToAll.Checked = true;

            //To set the label for Current (%) for present ratio

            lbPresentlRation1.Text = "(%)";
            lbPresentlRation2.Text = "(%)";
            lbPresentlRation3.Text = "(%)";

            //hide unwanted controls
            lblPresentVT.Visible = false;
            lbPresentlPhase1.Visible = false;
            lbPresentlPhase2.Visible = false;
            lbPresentlPhase3.Visible = false;
            txtRatioVT1.Visible = false;
            txtRatioVT2.Visible = false;
            txtRatioVT3.Visible = false;
            lblNetAdjustmnet1.Visible = false;
            lblNetAdjust2.Visible = false;
            lblNetAdjust3.Visible = false;
            lblNetAdjustUnit1.Visible = false;
            lblNetAdjustUnit2.Visible = false;
            lblNetAdjustUnit3.Visible = false;
            txtNetAdjust1.Visible = false;
            txtNetAdjust2.Visible = false;
            txtNetAdjust3.Visible = false;

            lblNewVT.Visible = false;
            lbNewlPhase1.Visible = false;
            lbNewlPhase2.Visible = false;
            lbNewlPhase3.Visible = false;

            lblNewRatio1.Visible = false;
            lblNewRatio2.Visible = false;
            lblNewRatio3.Visible = false;

            lblNewPhase1Min.Visible = false;
            lblNewPhase2Min.Visible = false;
            lblNewPhase3Min.Visible = false;

            numupdownVTPhase1.Visible = false;
            numupdownVTPhase2.Visible = false;
            numupdownVTPhase3.Visible = false;

            numupdownVTRatio1.Visible = false;
            numupdownVTRatio2.Visible = false;
            numupdownVTRatio3.Visible = false;

            chkbxApplyVTCorrToAll.Visible = false;

            numupdownCTPhase1.Visible = false;
            numupdownCTPhase2.Visible = false;
            numupdownCTPhase3.Visible = false;

            lblNewNetAdjus1.Visible = false;
            lblNewNetAdjus2.Visible = false;
            lblNewNetAdjus3.Visible = false;

            lblNewNetAdjustUnit1.Visible = false;
            lbNewlNetAdjustUnit2.Visible = false;
            lbNewlNetAdjustUnit3.Visible = false;

            txtNewNetAdjus1.Visible = false;
            txtNewNetAdjus2.Visible = false;
            txtNewNetAdjus3.Visible = false;

            //remove unwanted labels
            lblCT.Visible = false;
            lblNewCT.Visible = false;


            lblL1Ratio.Visible = true;
            lblL2Ratio.Visible = true;
            lblL3Ratio.Visible = true;
        }
        #endregion

        #region Maintain Enable feature of PV and PCPlus 7 Secondary Scaling
        /// <summary>
        /// Synchronize the EnableChanged Event
        /// This way when there is change in complete Primary Scaling feature if can also update the Seondary scaling features
        /// </summary>
        private void txtValbCS_PV_EnabledChanged(object sender, EventArgs e)
        {
            // Only records the PV box's enabled state. DisablePrimaryScalling reads this value
            // later when it re-applies the primary scaling boxes' state.
            IsPrimaryScalingEnabled = txtValbCS_PV.Enabled;
        }

        /// <summary>
        /// Synchronize the EnableChanged Event
        /// This way when there is change in complete Primary Scaling feature if can also update the Seondary scaling features
        /// </summary>
        private void txtValbCS_PI_EnabledChanged(object sender, EventArgs e)
        {
            // A change to the PI box's enabled state re-applies the state of both primary scaling
            // boxes.
            DisablePrimaryScalling();
        }

        /// <summary>
        /// This method will decide to uncheck the Disable Primary Scalling option or not according IsPrimaryScalingEnabled
        /// </summary>
        private void DisablePrimaryScalling()
        {
            // Unsubscribe events to avoid the loop as change in the UI will change the PV appropriate setting depends upon PS option selected
            txtValbCS_PV.EnabledChanged -= txtValbCS_PV_EnabledChanged;
            // Both EnabledChanged handlers are detached because the Enabled assignments below
            // would otherwise raise them again and re-enter this method.
            txtValbCS_PI.EnabledChanged -= txtValbCS_PI_EnabledChanged;

            txtValbCS_PI.Enabled = true;
            // PI is always enabled first, and PV takes the state last recorded by its own handler.
            txtValbCS_PV.Enabled = IsPrimaryScalingEnabled;

            // With the Adv_SecScaling license feature and 7+1 secondary scaling both on, the
            // primary boxes are locked and copy the secondary voltage and current. The copies are
            // validated immediately so the options are updated.
            if ((_licenseInfo != null) && _licenseInfo.Features[(int)ZalviLin.LicensingFeatures.Adv_SecScaling]
                && (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIs7Plus1SecondaryScalingEnabled))
            {
                txtValbCS_PV.Enabled = false;
                txtValbCS_PI.Enabled = false;

                txtValbCS_PV.Text = CmbSecondaryVoltage.Text;
                txtValbCS_PI.Text = txtValbCS_SI.Text;

                txtValbCS_PV_Validating(txtValbCS_PV, new CancelEventArgs());
                txtValbCS_PI_Validating(txtValbCS_PI, new CancelEventArgs());
            }

            //Subscribe events again
            txtValbCS_PV.EnabledChanged += txtValbCS_PV_EnabledChanged;
            txtValbCS_PI.EnabledChanged += txtValbCS_PI_EnabledChanged;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not during
            // finalization, and then the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
