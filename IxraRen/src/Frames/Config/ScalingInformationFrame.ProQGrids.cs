/*
 * Handles the ProQ part of the scaling configuration frame: key filters, text-changed handlers and
 * grid events validate what the user enters and write it into the commissioning parameters and
 * adjustment lists reached through _panelMeter.FObjController.FObjConfigurationData. The voltage
 * and current handlers send each value through ValidateRecords, store it only when that returns 0,
 * mirror it into the nominal fields, and recompute NominalPowerProQ before calling
 * ConfigurationUtility.GetMaxPulseConstantProQ. The CT and VT harmonics grids cap entry at 12 load
 * points, reject duplicates in the first column, and, when DLMSMeterType is 4, rebuild their whole
 * adjustment list on every cell leave. Several fields are shared across handlers:
 * CheckCommissioning and OldValue by the three text boxes, isallrow by both grids' row deletion,
 * and FIsCTVTProQDataSelected, which each grid sets from both grids' row counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using JalnoDor;
using Evnevio.Components.Common;
using IxraRen.Properties;
using VelriNex.CommonClass;
using VelriNex.ConfigurationData;
using PririNo;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        #region ProQProper
        /// <summary>
        ///  Validates the maximum current for ProQ
        /// </summary>
        int ValidateMaxCurrentProq(ref float MaxCurrent)
        {
            // Result stays 0 if an exception is thrown before ValidateRecords runs; the
            // text-changed handlers below take a 0 from ValidateRecords to mean the value passed.
            int Result = 0;
            try
            {
                ValidateScalingParameter validateSingleParameter = new ValidateScalingParameter();
                validateSingleParameter.FOptionId = (int)ValidateRecordOptions.ConfigMaxCurrent;
                validateSingleParameter.FParameterName = "Scaling";
                // float.TryParse sets multiplier to 0 when the combo text is not a number, so
                // MaxCurrent becomes 0. No culture is given, so the text is parsed with the
                // current culture.
                float multiplier  =0;
                float.TryParse(cmbxMaxCurrentProq.Text, out multiplier);

                // The combo holds a percentage of the stored secondary current: for example 120
                // and 5 A give 120 * 5 / 100 = 6 A. The result is written to the ref parameter
                // before validation, so the caller receives it whether or not ValidateRecords
                // accepts it.
                MaxCurrent = multiplier * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq/100;

                // Invariant culture keeps '.' as the decimal separator in the value handed to
                // ValidateRecords, whatever the user's locale is.
                validateSingleParameter.FUpdateVal = Convert.ToString(MaxCurrent, CultureInfo.InvariantCulture.NumberFormat);
                Result = ValidateRecords(validateSingleParameter);
                return Result;
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "ValidateMaxCurrentProq :" + exp.Message);
            }
            return Result;
        }

        /// <summary>
        /// Only digits and control keys such as Backspace get through. A decimal point or minus
        /// sign is swallowed by setting Handled, so only whole numbers can be typed.
        /// </summary>
        private void cmbxMaxCurrentProq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // to allow only Integer value
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && (e.KeyChar != (char)9))
            {
                e.Handled = true;
            }
        }

        private void cmbFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected item's text must be an integer. A null selection or non-numeric
                // text throws, the exception is only logged, and NominalFrequency keeps its
                // previous value.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency = Convert.ToInt32(cmbFrequency.SelectedItem.ToString());
            }
            catch (Exception exfrq)
            {
                Logger.Log("ScalingInformationFrame", "cmbFrequency_SelectedIndexChanged :" + exfrq.Message);
            }
        }

        /// <summary>
        /// AllowIntegers decides whether the key is swallowed; its return value is passed straight
        /// to Handled.
        /// </summary>
        private void txtSCProq_KeyPress(object sender, KeyPressEventArgs e)
        {
            // to allow only Integer value
            e.Handled = AllowIntegers(sender, e);
        }

        #endregion

        #region pro-Q
        /// <summary>
        /// Text changed event to validate Primary Voltage Data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void txtPVProq_TextChanged(object sender, EventArgs e)
        {
            try
            {
                String V_ClipboardText = System.Windows.Forms.Clipboard.GetText();

                // The request tells ValidateRecords which rule to apply. Nothing is stored unless
                // it returns 0.
                ValidateScalingParameter validateSingleParameter = new ValidateScalingParameter();
                validateSingleParameter.FOptionId = (int)ValidateScalingInformation.ValidatePrimaryVoltage;
                validateSingleParameter.FParameterName = "Scaling";
                validateSingleParameter.FUpdateVal = txtPVProq.Text; // Value to be updated
                if (ValidateRecords(validateSingleParameter) == 0)
                {
                    // Assigning "0" raises TextChanged again while this handler is still attached,
                    // so the handler runs once more on "0" before this call continues. The
                    // conversions below therefore never receive an empty string.
                    if(txtPVProq.Text == "")
                    {
                        txtPVProq.Text = "0";
                    }
                    // The commissioning check runs only when the value differs from the stored
                    // one. Otherwise CheckCommissioning keeps whatever the last handler that ran
                    // the check set it to.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq != Convert.ToSingle(txtPVProq.Text, CultureInfo.InvariantCulture))
                    {
                        CheckCommissioning = CheckCommisiongChangeOrNot();
                    }

                    // When the change is not allowed and either compensation checkbox is ticked,
                    // the box is reset to OldValue. The code below then stores that reset value
                    // rather than the typed one.
                    if (!CheckCommissioning)
                    {
                        //if CT/PT Value Check Comissiong change or not FALSE,IE, User has no rights To continie 
                        // If Transformer Compensation is ticked and TB is Changed restored to original value.
                        if (chkTransformerCompensation.Checked || chkCTPT.Checked)
                        {

                            // The handler is detached while the text is reset so that the
                            // assignment does not start a nested validation of OldValue; it is
                            // reattached immediately afterwards.
                            txtPVProq.TextChanged -= new EventHandler(txtPVProq_TextChanged);
                            txtPVProq.Text = OldValue.ToString();
                            txtPVProq.TextChanged += new EventHandler(txtPVProq_TextChanged);

                        }
                    }
                    
                    // Primary voltage and nominal voltage always end up equal, and
                    // txtNominalVoltageProq displays the stored float.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq = Convert.ToSingle(txtPVProq.Text, CultureInfo.InvariantCulture);
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq;
                    txtNominalVoltageProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq.ToString();
                    // For any wire type other than "LV (3P4W)", power is √3 × primary voltage ×
                    // primary current. For example, 11000 V and 100 A give 1.732050808 × 11000 ×
                    // 100 ≈ 1,905,256. The "LV (3P4W)" case is computed in txtSCProq_TextChanged
                    // instead.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)" && txtPVProq.Text != null && txtPCProq.Text != null && txtPVProq.Text != "" && txtPCProq.Text != "")
                    {

                        double PVPrimary = Convert.ToDouble(txtPVProq.Text, CultureInfo.InvariantCulture);
                        double PCPrimary = Convert.ToDouble(txtPCProq.Text, CultureInfo.InvariantCulture);
                        double NominalPowerPrimary = 1.732050808 * PVPrimary * PCPrimary;
                        // The power is stored before the limit check, so an over-limit value is
                        // kept in NominalPowerProQ even though the error message is shown.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = NominalPowerPrimary;
                        double checkout = 1.44e+10;
                        // The comparison is strict, so a power exactly equal to checkout is
                        // rejected. On the green branch the label's colour changes but its text
                        // does not, so any earlier message text stays visible in green.
                        if (NominalPowerPrimary < checkout)
                        {
                            FdgLblErrorMsg.ForeColor = Color.Green;

                            // GetMaxPulseConstantProQ receives the whole configuration object,
                            // which already holds the NominalPowerProQ just assigned. This call
                            // must stay after that assignment.
                            ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData);
                        }
                        else
                        {
                            FdgLblErrorMsg.ForeColor = Color.Red;
                            FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");

                        }
                    }
                }
            }
            catch (Exception exp)
            {

                Logger.Log("ScalingInformationFrame", "txtValbCS_PV_Validating :" + exp.Message);
            }
        }

        /// <summary>
        /// Text changed event to validate Primary Current Data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void txtPCProq_TextChanged(object sender, EventArgs e)
        {

            try
            {
                String V_ClipboardText = System.Windows.Forms.Clipboard.GetText();

                ValidateScalingParameter validateSingleParameter = new ValidateScalingParameter();
                validateSingleParameter.FOptionId = (int)ValidateScalingInformation.ValidatePrimaryCurrent;
                validateSingleParameter.FParameterName = "Scaling";
                validateSingleParameter.FUpdateVal = txtPCProq.Text; // Value to be updated
                if (ValidateRecords(validateSingleParameter) == 0)
                {
                    // Unlike the voltage handler, an empty text is not replaced with "0" here. If
                    // ValidateRecords accepts an empty string, Convert.ToSingle throws, the
                    // exception is logged, and the stored current is left unchanged.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq != Convert.ToSingle(txtPCProq.Text, CultureInfo.InvariantCulture))
                    {
                        CheckCommissioning = CheckCommisiongChangeOrNot();
                    }
                    if (!CheckCommissioning)
                    {
                        //if CT/PT Value Check Comissiong change or not FALSE,IE, User has no rights To continie 
                        // If Transformer Compensation is ticked and TB is Changed restored to original value.
                        if (chkTransformerCompensation.Checked || chkCTPT.Checked)
                        {

                            txtPCProq.TextChanged -= new EventHandler(txtPCProq_TextChanged);
                            txtPCProq.Text = OldValue.ToString();
                            txtPCProq.TextChanged += new EventHandler(txtPCProq_TextChanged);

                        }
                    }

                    // The stored current is rounded to two decimals while the nominal box copies
                    // the raw text. For example, typing 100.456 stores 100.46 in both
                    // CurrentPrimaryProq and CurrentNominalProq, but txtNominalCurrentProq shows
                    // 100.456.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq = (float)Math.Round(Convert.ToSingle(txtPCProq.Text, CultureInfo.InvariantCulture), 2);
                    txtNominalCurrentProq.Text = txtPCProq.Text;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentNominalProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)" && txtPVProq.Text != null && txtPCProq.Text != null && txtPVProq.Text != "" && txtPCProq.Text != "")
                    {

                        double PVPrimary = Convert.ToDouble(txtPVProq.Text, CultureInfo.InvariantCulture);
                        double PCPrimary = Convert.ToDouble(txtPCProq.Text, CultureInfo.InvariantCulture);
                        double NominalPowerPrimary = 1.732050808 * PVPrimary * PCPrimary;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = NominalPowerPrimary;
                        double checkout = 1.44e+10;
                        if (NominalPowerPrimary < checkout)
                        {
                            FdgLblErrorMsg.ForeColor = Color.Green;

                            ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData);
                        }
                        else
                        {
                            FdgLblErrorMsg.ForeColor = Color.Red;
                            FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");
                            // On an over-limit power, focus is pulled back to the primary-current
                            // box so the user corrects it there.
                            txtPCProq.Focus();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "txtPCProq_Validating :" + exp.Message);
            }
        }

        /// <summary>
        /// Text changed event to validate Secondary Current Data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void txtSCProq_TextChanged(object sender, EventArgs e)
        {
            try
            {
                String V_ClipboardText = System.Windows.Forms.Clipboard.GetText();
                ValidateScalingParameter validateSingleParameter = new ValidateScalingParameter();
                validateSingleParameter.FOptionId = (int)ValidateScalingInformation.ValidateSecondaryCurrent;
                validateSingleParameter.FParameterName = "Scaling";
                validateSingleParameter.FUpdateVal = txtSCProq.Text; // Value to be updated
                // The percentage in cmbxMaxCurrentProq is read with the current culture; if it
                // does not parse, imaxquota stays 0 and the limit computed below is 0.
                float imaxquota = 0;
                float.TryParse(cmbxMaxCurrentProq.Text, out  imaxquota);

                float fsc = 0;

                NumberStyles style = System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands;
                // Only a decimal point and thousands separators are allowed, so "1,000" parses as
                // 1000. A sign or other characters make TryParse fail, which leaves fsc at 0.
                float.TryParse(txtSCProq.Text, style, CultureInfo.InvariantCulture.NumberFormat, out fsc);

                // The upper bound for the secondary current is percentage × entered secondary
                // current / 100, rounded to one decimal. For example, 120 and 5 give 6.0.
                validateSingleParameter.MaxValue = Math.Round((imaxquota * fsc) / 100, 1);

                if (ValidateRecords(validateSingleParameter) == 0)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq != Convert.ToSingle(txtSCProq.Text, CultureInfo.InvariantCulture.NumberFormat))
                    {
                        CheckCommissioning = CheckCommisiongChangeOrNot();
                    }

                    if (!CheckCommissioning)
                    {

                        //if CT/PT Value Check Comissiong change or not FALSE,IE, User has no rights To continie 
                        // If Transformer Compensation is ticked and TB is Changed restored to original value.
                        if (chkTransformerCompensation.Checked || chkCTPT.Checked)
                        {
                            txtSCProq.TextChanged -= new EventHandler(txtSCProq_TextChanged);
                            txtSCProq.Text = OldValue.ToString();
                            txtSCProq.TextChanged += new EventHandler(txtSCProq_TextChanged);
                        }
                    }

                    // The basic current and the secondary current receive the same value, and
                    // txtBCProq mirrors the text.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq = Convert.ToSingle(txtSCProq.Text, CultureInfo.InvariantCulture.NumberFormat);
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq = Convert.ToSingle(txtSCProq.Text,CultureInfo.InvariantCulture.NumberFormat);
                    txtBCProq.Text = txtSCProq.Text;

                    // fsc is re-read from the stored value so the label below reflects what was
                    // saved. If validation failed, fsc still holds the parsed text from above.
                    fsc = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq;

                    // CurrentMaxProq is left unrounded here, while the label rounds it to one
                    // decimal. For example, 120 and 1.25 store 1.5 and display "1.5 A".
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq = imaxquota * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq / 100;
                }
                    // The label is refreshed even when validation failed, because this line sits
                    // outside the ValidateRecords check.
                    lblMaxcurrentProq.Text = Math.Round((imaxquota * fsc) / 100, 1).ToString()+" A";
                // For "LV (3P4W)" only, power is 3 × the secondary-voltage combo value × the
                // primary-current text. For example, 230 and 100 give 69,000. This block runs
                // whether or not validation passed, and if either value does not parse the
                // exception is logged and NominalPowerProQ is not updated.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV (3P4W)" && txtPVProq.Text != null && txtSCProq.Text != null && txtPVProq.Text != "" && txtSCProq.Text != "")
                {

                    double PVPrimary = Convert.ToDouble(CmbSecondaryVoltageProQ.Text, CultureInfo.InvariantCulture);
                    double PCPrimary = Convert.ToDouble(txtPCProq.Text, CultureInfo.InvariantCulture);
                    double NominalPowerPrimary = 3 * PVPrimary * PCPrimary;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = NominalPowerPrimary;
                    double checkout = 1.44e+10;
                    if (NominalPowerPrimary < checkout)
                    {
                        FdgLblErrorMsg.ForeColor = Color.Green;

                        ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData);
                    }
                    else
                    {
                        FdgLblErrorMsg.ForeColor = Color.Red;
                        FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "txtSCProq_Validating :" + exp.Message);
            }
        }
        #endregion

        #region ProQ Grids
        /// <summary>
        /// Grid leave event to calculate CT ProQ Adjustment data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridCTProQEditable_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // The row count includes the blank new-row placeholder while AllowUserToAddRows is
                // true. At 13 rows (12 load points plus the placeholder), turning adding off
                // removes the placeholder, the count drops to 12, and the branch below still runs.
                if (datagridCTProQEditable.Rows.Count == 13)
                {
                    datagridCTProQEditable.AllowUserToAddRows = false;
                }
                // More than 12 rows means the cap was exceeded; the limit message is shown and
                // nothing is stored.
                if (datagridCTProQEditable.Rows.Count <= 12)
                {
                    // SetNonLinearLimits must accept the cell, and the row's first column must
                    // hold a value; otherwise the pending edit is discarded.
                    if ((SetNonLinearLimits((DataGridView)datagridCTProQEditable, e.RowIndex, e.ColumnIndex)) && (string.IsNullOrEmpty(Convert.ToString(datagridCTProQEditable.Rows[e.RowIndex].Cells[0].EditedFormattedValue)) == false))
                    {
                        // Duplicates are checked only when the first (load point) column is
                        // edited. The pending value is compared with the committed Value of rows
                        // above this one, so a match with a row further down is not counted.
                        if (e.ColumnIndex == 0)
                        {
                            int count = 0;
                            for (int i = 0; i < e.RowIndex; i++)
                            {
                                if (Convert.ToDouble(datagridCTProQEditable.Rows[i].Cells[0].Value) == Convert.ToDouble(datagridCTProQEditable.Rows[e.RowIndex].Cells[0].EditedFormattedValue, CultureInfo.InvariantCulture))
                                {
                                    count++;
                                }
                            }
                            if (count == 0)
                            {
                                // FillIbasicCTProQ is given the new load point and its row. The
                                // loop then sets each still-empty cell from column 2 onward to
                                // "0"; columns 0 and 1 are not touched by it.
                                FillIbasicCTProQ(Convert.ToDouble(datagridCTProQEditable.Rows[e.RowIndex].Cells[0].EditedFormattedValue, CultureInfo.InvariantCulture), e.RowIndex);
                                for (int index = 2; index < datagridCTProQEditable.ColumnCount; ++index)
                                {
                                    if (datagridCTProQEditable.Rows[e.RowIndex].Cells[index].Value == null)
                                        datagridCTProQEditable.Rows[e.RowIndex].Cells[index].Value = (object)"0";
                                }
                            }
                            else
                            {
                                MessageBox.Show(resources.GetString("Duplicate_Load_Point"));
                                // RefreshEdit discards the duplicate entry and puts back the
                                // cell's committed value.
                                datagridCTProQEditable.RefreshEdit();
                            }
                        }
                    }
                    else
                    {
                        datagridCTProQEditable.RefreshEdit();
                    }

                    // For meter type 4, the stored CT list is replaced by a fresh one built from
                    // every grid row, so deleted or reordered rows never leave stale entries. The
                    // grid passes the check the same way for both grids.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        List<CTAdjustmentProQ> V_ListCTAdjustmentProQ = new List<CTAdjustmentProQ>();
                        CTAdjustmentProQ v_objCTAdjust = null;
                        if (SetNonLinearLimits((DataGridView)datagridCTProQEditable, e.RowIndex, e.ColumnIndex))
                        {
                            // Rows whose first cell is empty, including the new-row placeholder,
                            // are skipped. Commas are turned into dots before parsing with
                            // en_Culture, so "1,5" becomes 1.5. An empty cell in any other column
                            // makes Convert.ToSingle throw, the exception is logged, and the
                            // previously stored list stays in place.
                            for (int index1 = 0; index1 < datagridCTProQEditable.Rows.Count; ++index1)
                            {

                                if (datagridCTProQEditable.Rows[index1].Cells[0].EditedFormattedValue.ToString() != "")
                                {
                                    // Column layout: 0 is the basic current, 1 its decimal part,
                                    // and columns 2–7 are ratio/phase pairs for CT1, CT2 and CT3
                                    // in that order.
                                    v_objCTAdjust = new CTAdjustmentProQ();
                                    float value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[0].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FIBasicAmpProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[1].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FIBasicDecimalAmpProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[2].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FLoadpointRatioCT1ProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[3].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FLoadpointPhaseCT1ProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[4].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FLoadpointRatioCT2ProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[5].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FLoadpointPhaseCT2ProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[6].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FLoadpointRatioCT3ProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridCTProQEditable.Rows[index1].Cells[7].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objCTAdjust.FLoadpointPhaseCT3ProQ = value;
                                    v_objCTAdjust.FLoadPointSorting = 0;
                                    V_ListCTAdjustmentProQ.Add(v_objCTAdjust);
                                }
                            }
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ = V_ListCTAdjustmentProQ;
                        }
                    }
                    
                    // The flag is 1 when the CT grid has fewer than 2 rows, or when VT harmonics
                    // are enabled and their grid has fewer than 3 rows; otherwise it is 0. Counts
                    // include the placeholder row, so one load point plus the placeholder already
                    // counts as 2 rows.
                    if (datagridCTProQEditable.Rows.Count < 2 || (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ && datagridVTHarmonicsProQEditable.Rows.Count < 3))
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                    
                    }
                    
                   
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                    }
                }
                else
                {
                    MessageBox.Show(resources.GetString("LoadPointLimitValidationMessage"));
                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridCTProQEditable_CellLeave :" + exp.Message);
            }
        }

        /// <summary>
        /// Grid control showing event to allow validations for CT ProQ
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridCTProQEditable_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only text-box editors get the shared tb_KeyPress and tb_Keyup filters; other
                // editing controls are left as they are.
                if (e.Control is TextBox)
                {

                    TextBox tb = e.Control as TextBox;
                    tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                    tb.KeyUp += new KeyEventHandler(tb_Keyup);

                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridCTProQEditable_EditingControlShowing :" + exp.Message);
            }
        }

        /// <summary>
        /// Grid user deleting row event to make CT ProQ data grid free
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridCTProQEditable_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // isallrow is set when the grid holds 12 rows at the moment of deletion. The field
                // is shared with the VT harmonics grid's deletion handler.
                if (datagridCTProQEditable.Rows.Count == 12)
                {
                    isallrow = true;
                }

                datagridCTProQEditable.Refresh();

                // The entry at the deleted row's index is removed from the stored list. This event
                // fires before the grid removes the row, so e.Row.Index is still the row's
                // original position.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ != null && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ.Count > 0)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ.RemoveAt(e.Row.Index);
                }

                // If the grid was once full and is now down to one row, a blank row is added so
                // editing can continue, and the flag is cleared.
                if (isallrow == true && datagridCTProQEditable.Rows.Count == 1)
                {
                    datagridCTProQEditable.Rows.Add();
                    isallrow = false;
                }
                // Adding is switched back on after every deletion, undoing the cap that CellLeave
                // set when the grid reached 13 rows.
                datagridCTProQEditable.AllowUserToAddRows = true;
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridCTProQEditable_UserDeletingRow :" + exp.Message);
            }

        }

        /// <summary>
        /// Grid begin edit event to restrict CT ProQ diplayed records
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridCTProQEditable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Row indexes are zero-based, so editing is blocked from the 14th row onward.
                if (e.RowIndex > 12)
                {
                    e.Cancel = true;
                    MessageBox.Show(resources.GetString("ValidationMessage4"));
                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridCTProQEditable_CellBeginEdit :" + exp.Message);
            }
        }

        /// <summary>
        /// Grid leave event to calculate VT Harmonics ProQ Adjustment data
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridVTHarmonicsProQEditable_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // This follows the same 13-row placeholder logic as the CT grid: turning adding
                // off at 13 rows leaves 12, and the branch below still runs.
                if (datagridVTHarmonicsProQEditable.Rows.Count == 13)
                {
                    datagridVTHarmonicsProQEditable.AllowUserToAddRows = false;
                }
                if (datagridVTHarmonicsProQEditable.Rows.Count <= 12)
                {
                    if ((SetNonLinearLimits((DataGridView)datagridVTHarmonicsProQEditable, e.RowIndex, e.ColumnIndex)) && (string.IsNullOrEmpty(Convert.ToString(datagridVTHarmonicsProQEditable.Rows[e.RowIndex].Cells[0].EditedFormattedValue)) == false))
                    {
                        if (e.ColumnIndex == 0)
                        {
                            int count = 0;
                            for (int i = 0; i < e.RowIndex; i++)
                            {
                                // Unlike the CT grid, both sides here are converted with the
                                // current culture. As with the CT grid, only rows above the edited
                                // one are compared.
                                if (Convert.ToDouble(datagridVTHarmonicsProQEditable.Rows[i].Cells[0].Value) == Convert.ToDouble(datagridVTHarmonicsProQEditable.Rows[e.RowIndex].Cells[0].EditedFormattedValue))
                                {
                                    count++;
                                }
                            }
                            if (count == 0)
                            {
                                // Every still-empty cell from column 1 onward is set to "0". The
                                // VT grid calls no fill routine for column 1 the way the CT grid
                                // does.
                                for (int index = 1; index < datagridVTHarmonicsProQEditable.ColumnCount; ++index)
                                {
                                    if (datagridVTHarmonicsProQEditable.Rows[e.RowIndex].Cells[index].Value == null)
                                        datagridVTHarmonicsProQEditable.Rows[e.RowIndex].Cells[index].Value = (object)"0";
                                }
                            }
                            else
                            {
                                MessageBox.Show(resources.GetString("Duplicate_Load_Point"));
                                datagridVTHarmonicsProQEditable.RefreshEdit();
                            }
                        }
                    }
                    else
                    {
                        datagridVTHarmonicsProQEditable.RefreshEdit();
                    }

                    // For meter type 4, the VT harmonics list is rebuilt from all non-empty rows
                    // and replaces the stored list. A non-numeric or empty cell throws before the
                    // assignment, leaving the old list in place.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        List<VTHarmonicsAdjustmentProQ> V_ListVTHarmonicsAdjustmentProQ = new List<VTHarmonicsAdjustmentProQ>();
                        VTHarmonicsAdjustmentProQ v_objVTHarmonicsAdjust = null;
                        if (SetNonLinearLimits((DataGridView)datagridVTHarmonicsProQEditable, e.RowIndex, e.ColumnIndex))
                        {
                            for (int index1 = 0; index1 < datagridVTHarmonicsProQEditable.Rows.Count; ++index1)
                            {

                                if (datagridVTHarmonicsProQEditable.Rows[index1].Cells[0].EditedFormattedValue.ToString() != "")
                                {
                                    // Column 0 is the basic current and columns 1–3 are the ratios
                                    // for harmonics 1–3. Each phase is always stored as 0, because
                                    // the grid has no phase columns.
                                    v_objVTHarmonicsAdjust = new VTHarmonicsAdjustmentProQ();
                                    float value = Convert.ToSingle(datagridVTHarmonicsProQEditable.Rows[index1].Cells[0].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objVTHarmonicsAdjust.FVTHarmonicIBasicAmpProQ = value;
                                    value = 0;
                                    value = Convert.ToSingle(datagridVTHarmonicsProQEditable.Rows[index1].Cells[1].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objVTHarmonicsAdjust.FLoadpointRatioVTHarmonic1ProQ = value;
                                    v_objVTHarmonicsAdjust.FLoadpointPhaseVTHarmonic1ProQ = 0f;
                                    value = 0;
                                    value = Convert.ToSingle(datagridVTHarmonicsProQEditable.Rows[index1].Cells[2].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objVTHarmonicsAdjust.FLoadpointRatioVTHarmonic2ProQ = value;
                                    v_objVTHarmonicsAdjust.FLoadpointPhaseVTHarmonic2ProQ = 0f;
                                    value = 0;
                                    value = Convert.ToSingle(datagridVTHarmonicsProQEditable.Rows[index1].Cells[3].EditedFormattedValue.ToString().Replace(",", "."), en_Culture);
                                    v_objVTHarmonicsAdjust.FLoadpointRatioVTHarmonic3ProQ = value;
                                    v_objVTHarmonicsAdjust.FLoadpointPhaseVTHarmonic3ProQ = 0f;
                                    V_ListVTHarmonicsAdjustmentProQ.Add(v_objVTHarmonicsAdjust);
                                }
                            }
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = V_ListVTHarmonicsAdjustmentProQ;
                        }
                    }
                    // This mirrors the CT grid's rule from the other side: the flag is 1 when the
                    // VT grid has fewer than 3 rows, or when the CT non-linear adjustment is
                    // enabled and the CT grid has fewer than 2 rows.
                    if (datagridVTHarmonicsProQEditable.Rows.Count < 3 || (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ && datagridCTProQEditable.Rows.Count < 2))
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;

                    }
                    
                   
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                    }
                }
                else
                {
                    MessageBox.Show(resources.GetString("LoadPointLimitValidationMessage"));
                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridCTProQEditable_CellLeave :" + exp.Message);
            }
        }

        /// <summary>
        /// Grid control showing event to allow validations for VT Harmonics ProQ
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridVTHarmonicsProQEditable_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (e.Control is TextBox)
                {

                    TextBox tb = e.Control as TextBox;
                    // The same tb_KeyPress and tb_Keyup filters used by the CT grid are attached
                    // here, so both grids accept the same keys.
                    tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                    tb.KeyUp += new KeyEventHandler(tb_Keyup);

                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridVTHarmonicsProQEditable_EditingControlShowing :" + exp.Message);
            }
        }

        /// <summary>
        /// Grid user deleting row event to make VT Harmonics ProQ data grid free
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridVTHarmonicsProQEditable_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // The check uses this grid's own row count but sets the same isallrow field as the
                // CT grid, so a full CT grid can affect the blank-row restore here.
                if (datagridVTHarmonicsProQEditable.Rows.Count == 12)
                {
                    isallrow = true;
                }

                datagridVTHarmonicsProQEditable.Refresh();

                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ != null && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ.Count > 0)
                {
                    // The entry at the deleted row's index is removed from the stored harmonics
                    // list; the event fires before the grid removes the row.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ.RemoveAt(e.Row.Index);
                }

                if (isallrow == true && datagridVTHarmonicsProQEditable.Rows.Count == 1)
                {
                    datagridVTHarmonicsProQEditable.Rows.Add();
                    isallrow = false;
                }
                // Adding is re-enabled after every deletion, undoing the cap set in CellLeave.
                datagridVTHarmonicsProQEditable.AllowUserToAddRows = true;
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridVTHarmonicsProQEditable_UserDeletingRow :" + exp.Message);
            }

        }

        /// <summary>
        /// Grid begin edit event to restrict VT Harmonics ProQ diplayed records
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void datagridVTHarmonicsProQEditable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // As in the CT grid, rows at zero-based index 13 or higher cannot be edited, and
                // the user is told why.
                if (e.RowIndex > 12)
                {
                    e.Cancel = true;
                    MessageBox.Show(resources.GetString("ValidationMessage4"));
                }
            }
            catch (Exception exp)
            {
                Logger.Log("ScalingInformationFrame", "datagridVTHarmonicsProQEditable_CellBeginEdit :" + exp.Message);
            }
        }
        #endregion
    }
}
