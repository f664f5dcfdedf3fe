/*
 * Handles the ProQ commissioning inputs of the scaling configuration frame: wiring type, primary
 * and secondary voltage, primary, secondary and maximum current, and the linear CT/VT adjustment
 * switch. Each Validating handler passes the control's text to a validator and sets e.Cancel, so
 * focus stays on a rejected field. On success it writes the value into the shared
 * FCommissioningParameter object reached through _panelMeter, often mirroring it into a nominal
 * value and a read-only text box. The voltage and current handlers also check three-phase
 * measuring power against a fixed ceiling. Changes to wiring type or maximum current go through
 * CheckCommisiongChangeOrNot, which asks the user and, on Yes, clears the stored ProQ adjustment
 * data and hides the related tabs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using IxraRen;

using Evnevio.Components.Common;
using VelriNex;
using ZalviLin;
using JalnoDor;
using SEMDLMSReading;
using CyvoVex;
using PririNo;
using EvreRia;
using System.Globalization;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        #region ProQ Related Codes

        /// <summary>
        /// Turns the linear adjustment controls on or off to match the check box. When the meter
        /// type is 4 it also zeroes the three VT ratio and three VT phase values, both the spinners
        /// and the model fields, whichever way the box was changed. The CT values and net
        /// adjustment text boxes keep their contents.
        /// </summary>
        void chkNewLinearAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableLinearValuesOptions(chkNewLinearAdjustment.Checked);

            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                // Setting Value to 0 needs each spinner's Minimum to allow 0; NumericUpDown throws
                // ArgumentOutOfRangeException otherwise, and this handler has no catch.
                numupdownVTRatio1.Value = 0;
                numupdownVTRatio2.Value = 0;
                numupdownVTRatio3.Value = 0;
                numupdownVTPhase1.Value = 0;
                numupdownVTPhase2.Value = 0;
                numupdownVTPhase3.Value = 0;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust = 0;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust = 0;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust = 0;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearPhaseAdjust = 0;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearPhaseAdjust = 0;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearPhaseAdjust = 0;
            }
        }

        /// <summary>
        /// Applies one enabled state to all seventeen linear adjustment controls: the two
        /// apply-to-all boxes, the CT and VT ratio and phase spinners for three phases, and the
        /// three net adjustment boxes. Only Enabled changes; the values are left as they are.
        /// </summary>
        void EnableDisableLinearValuesOptions(bool AFlag)
        {
            chkbxApplyCTCorrToAll.Enabled = AFlag;
            chkbxApplyVTCorrToAll.Enabled = AFlag;
            numupdownCTPhase1.Enabled = AFlag;
            numupdownCTPhase2.Enabled = AFlag;
            numupdownCTPhase3.Enabled = AFlag;
            numupdownVTPhase1.Enabled = AFlag;
            numupdownVTPhase2.Enabled = AFlag;
            numupdownVTPhase3.Enabled = AFlag;
            numupdownCTRatio1.Enabled = AFlag;
            numupdownCTRatio2.Enabled = AFlag;
            numupdownCTRatio3.Enabled = AFlag;
            numupdownVTRatio1.Enabled = AFlag;
            numupdownVTRatio2.Enabled = AFlag;
            numupdownVTRatio3.Enabled = AFlag;
            txtNewNetAdjus1.Enabled = AFlag;
            txtNewNetAdjus2.Enabled = AFlag;
            txtNewNetAdjus3.Enabled = AFlag;
        }

        //This function displays a message box whenever the user wants to change wiring mode or current.
        //If ProQ commissioning data exists and the user confirms, that data is cleared and the related tabs are hidden.
        public bool CheckCommisiongChangeOrNot()
        {
            // The prompt appears only when at least one of the four ProQ disable flags is false
            // and either transformer compensation or CT/PT is checked. Any other case returns
            // false without changing anything. True is returned only when the user answers Yes and
            // the reset runs; No and a caught exception both return false.
            try
            {
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ ||
                    !_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ ||
                    !_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ ||
                    !_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ)
                {
                    if (chkTransformerCompensation.Checked || chkCTPT.Checked)
                    {
                        //Already commision has been done, means we are asking the use for confirmation whether changes need to be made or not.
                        DialogResult dialog = MessageBox.Show(resources.GetString("ChangeCommisionMsg"), "Information",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                        // User chose to change the commissioning data
                        if (dialog == DialogResult.Yes)
                        {
                            // Both the edited and the read-back CT and VT harmonic lists are
                            // dropped, so the checks on the Read lists further down see null.
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead = null;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead = null;

                            // The editable grids get AllowUserToAddRows back on after clearing, so
                            // the user can start entering fresh rows.
                            datagridCTProQEditable.Rows.Clear();
                            datagridCTProQEditable.Refresh();
                            datagridCTProQEditable.AllowUserToAddRows = true;

                            datagridCTProQViewOnly.Rows.Clear();
                            datagridCTProQViewOnly.Refresh();
                            // DataGridView throws InvalidOperationException on Rows.Clear while a
                            // grid is bound, so this grid is unbound before its rows are cleared
                            // further down.
                            datagridVTHarmonicsProQViewOnly.DataSource = null;

                            datagridVTHarmonicsProQEditable.Rows.Clear();
                            datagridVTHarmonicsProQEditable.Refresh();
                            datagridVTHarmonicsProQEditable.AllowUserToAddRows = true;

                            datagridVTHarmonicsProQViewOnly.Rows.Clear();
                            datagridVTHarmonicsProQViewOnly.Refresh();

                            // VT linear ratio and phase are zeroed in the model and on screen,
                            // matching the reset done for meter type 4 in
                            // chkNewLinearAdjustment_CheckedChanged. The CT linear values are not
                            // touched.
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearPhaseAdjust = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearPhaseAdjust = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearPhaseAdjust = 0;
                            numupdownVTRatio1.Value = 0;
                            numupdownVTRatio2.Value = 0;
                            numupdownVTRatio3.Value = 0;
                            numupdownVTPhase1.Value = 0;
                            numupdownVTPhase2.Value = 0;
                            numupdownVTPhase3.Value = 0;

                            // The four transformer loss spinners and their matching model fields
                            // all go to zero.
                            numUpDownCLsActPower.Value = 0;
                            numUpDownCLsRActPower.Value = 0;
                            numUpDownILsActPower.Value = 0;
                            numUpDownILsRActPower.Value = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD = 0;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC = 0;

                            // With all four disable flags set to true, the guard at the top of
                            // this method no longer prompts until some ProQ feature is enabled
                            // again.
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = true;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ = true;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = true;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;

                            // These tests follow the resets above, so they see the flags set to
                            // true and the Read lists set to null. In each block the
                            // CheckedChanged handler is detached before the box is checked and
                            // reattached afterwards, so setting Checked from code does not run
                            // that handler's own logic. The matching tab page is then removed.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ == true)
                            {
                                chkbxDisableVTAdjustment.CheckedChanged -= new EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                                chkbxDisableVTAdjustment.Enabled = true;
                                chkbxDisableVTAdjustment.Checked = true;
                                chkbxDisableVTAdjustment.CheckedChanged += new EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                                tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                            }
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead == null)
                            {
                                chkbxDisbaleCTNonlinear.CheckedChanged -= new EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                                chkbxDisbaleCTNonlinear.Enabled = true;
                                chkbxDisbaleCTNonlinear.Checked = true;

                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = true;
                                chkbxDisbaleCTNonlinear.CheckedChanged += new EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                                tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                            }
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead == null)
                            {
                                chkCTPTCorrection.CheckedChanged -= new EventHandler(chkCTPTCorrection_CheckedChanged);
                                chkCTPTCorrection.Enabled = true;
                                chkCTPTCorrection.Checked = true;

                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                                chkCTPTCorrection.CheckedChanged += new EventHandler(chkCTPTCorrection_CheckedChanged);
                                tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                            }

                            // The whole CT/VT correction tab is removed only when all three
                            // disable boxes are checked. chkCTPT is then cleared with its handler
                            // detached, and FIsCTVTProQDataSelected is reset to 0.
                            if (chkbxDisableVTAdjustment.Checked && chkCTPTCorrection.Checked && chkbxDisbaleCTNonlinear.Checked)
                            {
                                tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                                chkCTPT.CheckedChanged -= new EventHandler(chkCTPT_CheckedChanged);
                                chkCTPT.Checked = false;
                                chkCTPT.CheckedChanged += new EventHandler(chkCTPT_CheckedChanged);

                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                            }
                            // Transformer compensation is switched off the same way: both handlers
                            // are detached, the tab is removed, loss compensation is checked and
                            // transformer compensation unchecked, then the handlers are restored
                            // in reverse order.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ == true)
                            {
                                chkEnableLossCompensation.CheckedChanged -= new EventHandler(chkEnableLossCompensation_CheckedChanged);
                                chkTransformerCompensation.CheckedChanged -= new EventHandler(chkTransformerCompensation_CheckedChanged);
                                tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                                chkEnableLossCompensation.Enabled = true;
                                chkEnableLossCompensation.Checked = true;
                                chkTransformerCompensation.Checked = false;
                                chkTransformerCompensation.Enabled = true;
                                chkTransformerCompensation.CheckedChanged += new EventHandler(chkTransformerCompensation_CheckedChanged);
                                chkEnableLossCompensation.CheckedChanged += new EventHandler(chkEnableLossCompensation_CheckedChanged);
                            }
                            // Returning true tells the caller the reset ran; the two handlers
                            // below call this method without using the result.
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;

            }
            catch (Exception Excep)
            {
                // The error is logged under the method name, and control falls through to return
                // false.
                Logger.Log("ScalingInformationFrame", "CheckCommisiongChangeOrNot :" + Excep.Message);
            }
            return false;
        }

        private void cmbMeterWireTypeProQ_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null stored wire type means none has been chosen yet, so the first selection
                // goes straight through without a prompt. Otherwise a different selection triggers
                // the confirmation. Its answer is not used, so the new wire type is stored below
                // whether the user says Yes or No.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != null)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != cmbMeterWireTypeProQ.SelectedItem.ToString())
                    {
                        CheckCommisiongChangeOrNot(); //function used to show message. If use want to change even after that.
                    }
                }

                // A null SelectedItem makes ToString throw; the catch logs it and nothing after
                // this point runs.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = cmbMeterWireTypeProQ.SelectedItem.ToString();

                // The two HV types and 3P3W take a real primary voltage, copied from
                // PrimaryVoltageProQ, and the nominal voltage is set equal to it.
                if (cmbMeterWireTypeProQ.SelectedItem.ToString() == "HV (3P3W)" || cmbMeterWireTypeProQ.SelectedItem.ToString() == "3P3W" || (cmbMeterWireTypeProQ.SelectedItem.ToString() == "HV (3P4W)"))
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq = PrimaryVoltageProQ;
                    //NominalVoltage = primary voltage

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq;

                    lblLinevoltage.Text = resources.GetString("LBL_PRIVOLT");
                    txtPVProq.Enabled = true;
                    FillSecondaryVoltageComboBox();
                    // The secondary voltage is parsed from the combo text after
                    // FillSecondaryVoltageComboBox runs. An empty or non-numeric text makes
                    // Convert.ToSingle throw, and the catch skips the remaining steps.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq = Convert.ToSingle(CmbSecondaryVoltageProQ.Text.ToString());
                    // Convert.ToInt32 rounds the float to the nearest whole number, so a stored
                    // 11000.6 shows as 11001 in both text boxes.
                    txtPVProq.Text = Convert.ToString(Convert.ToInt32(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq));
                    txtNominalVoltageProq.Text = txtPVProq.Text;

                    // With CT/PT checked, each of the three adjustment tabs is removed and then
                    // added back. Removing first keeps a page from appearing twice and leaves them
                    // in the order Linear, CT adjustment, VT harmonics.
                    if (chkCTPT.Checked) //Commission Part - Edit
                    {
                        tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);

                        tbcCTVTAdjustment.TabPages.Add(tbPageLinear);
                        tbcCTVTAdjustment.TabPages.Add(tbPageCTAdjusmentProQ);
                        tbcCTVTAdjustment.TabPages.Add(tbPageVTHarmonics);

                        chkbxDisableVTAdjustment.Enabled = true;
                        chkCTPTCorrection.Enabled = true;

                    }

                }

                // LV (3P4W) has no primary voltage. The VT adjustment and CT/PT correction boxes
                // are disabled, primary and nominal voltage become 0, and the primary text is
                // cleared. The nominal text shows the secondary voltage instead.
                if (cmbMeterWireTypeProQ.SelectedItem.ToString() == "LV (3P4W)")
                {
                    chkbxDisableVTAdjustment.Enabled = false;
                    chkCTPTCorrection.Enabled = false;

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq = 0;
                    //NominalVoltage = primary voltage
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq;
                    txtPVProq.Text = "";
                    lblLinevoltage.Text = resources.GetString("LBL_SECVOLT_P_N");
                    lblPVUnit.Enabled = false;
                    txtPVProq.Enabled = false;
                    txtNominalVoltageProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq.ToString();

                    // With CT/PT checked, the linear and VT harmonic tabs are taken out and both
                    // VT disable flags are set, while the boxes that control them stay disabled.
                    if (chkCTPT.Checked)
                    {
                        tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                        chkbxDisableVTAdjustment.Enabled = false;
                        chkCTPTCorrection.Enabled = false;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = true;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                    }
                }

                // This call runs for every wire type, so the HV and 3P3W path fills the combo
                // twice.
                FillSecondaryVoltageComboBox();


            }
            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "cmbMeterWireTypeProQ_SelectedIndexChanged :" + Excep.Message);
            }
        }

        private void txtPVProq_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Result starts at 99999 and is set back to it further down to mark a failure,
                // since any value other than NoError cancels validation.
                int Result = 99999;
                string ClipText = System.Windows.Forms.Clipboard.GetText();

                // The validator receives the primary voltage option id and the raw text. Any
                // result other than NoError cancels the Validating event, so focus stays in the
                // box.
                VelriNex.CommonClass.ValidateScalingParameter ObjVSP = new VelriNex.CommonClass.ValidateScalingParameter();
                ObjVSP.FOptionId = (int)ValidateScalingInformation.ValidatePrimaryVoltage;
                ObjVSP.FParameterName = "Scaling";
                ObjVSP.FUpdateVal = txtPVProq.Text;

                Result = ValidateRecords(ObjVSP);

                e.Cancel = (Result == (int)ValidateScalingInformation.NoError) ? false : true;

                if (Result == (int)ValidateScalingInformation.NoError)
                {
                    // On success the primary and nominal voltage are stored and mirrored into the
                    // nominal text box. This happens before the power check, so a value rejected
                    // for power further down is already in the model.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq = Convert.ToSingle(txtPVProq.Text);

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq =
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq;

                    txtNominalVoltageProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq.ToString();

                    // Only non-LV wiring goes through the power check. Measuring power is √3 ×
                    // primary voltage × primary current. For example, 11000 V and 200 A give about
                    // 3,810,512, which is below the 14,400,000,000 ceiling. 110000 V and 80000 A
                    // give about 15,242,047,110 and are rejected.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)")
                    {

                        // Both text boxes are parsed with InvariantCulture. An unparsable primary
                        // current text throws here, and the catch only logs it, leaving e.Cancel
                        // as set above.
                        double PrimaryVoltage = Convert.ToDouble(txtPVProq.Text, System.Globalization.CultureInfo.InvariantCulture);
                        //scale factor = 1 
                        // Primary current = I1
                        double PrimaryCurrent = Convert.ToDouble(txtPCProq.Text, System.Globalization.CultureInfo.InvariantCulture);
                        double MeasuringPower = 1.732050808 * PrimaryVoltage * PrimaryCurrent;

                        // NominalPowerProQ is stored before the ceiling is tested, so it holds the
                        // computed power even when that power is over the limit.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = MeasuringPower;

                        double MaxMeasuringPower = 14400000000;

                        if (MeasuringPower < MaxMeasuringPower)
                        {
                            FdgLblErrorMsg.ForeColor = Color.Green;

                            //Changing Pulse Constant while change VoltagePrimary or BasicCurrent
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                            {
                                // The pulse constant is recalculated only for meter type 4, and
                                // only when the power is inside the limit.
                                ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData); //This should be executed only for the ScalingInformation.
                            }
                        }
                        else
                        {
                            // Exceeding the ceiling marks Result as failed, shows the limit
                            // message in red and cancels validation.
                            Result = 99999;
                            FdgLblErrorMsg.ForeColor = Color.Red;
                            FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");
                            e.Cancel = (Result == (int)ValidateScalingInformation.NoError) ? false : true;
                        }
                    }

                }
                else
                {
                    // A validator rejection is shown as a generic incorrect input message;
                    // e.Cancel was already set above.
                    FdgLblErrorMsg.ForeColor = Color.Red;
                    FdgLblErrorMsg.Text = resources.GetString("IncorrectInputMessage");
                }

            }
            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PV_Validating :" + Excep.Message);
            }

        }

        private void txtPVProq_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //Only Numbers.

                e.Handled = this.AllowIntegers(sender, e);
                // AllowIntegers decides first. Any key that is not a digit or a control key is
                // then blocked regardless, so AllowIntegers' answer stands only for those keys.
                if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                    e.Handled = true;

            }
            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "txtPVProq_KeyPress :" + Excep.Message);
            }
        }

        private void CmbSecondaryVoltageProQ_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                int Result = 99999;
                string ClipText = System.Windows.Forms.Clipboard.GetText();


                // An empty combo text cancels validation and puts focus back on the combo without
                // showing a message.
                if (CmbSecondaryVoltageProQ.Text != "")
                {
                    Result = ValidateSecondaryVoltage();

                    // Codes above NoError, other than ReadingOnly, are shown through
                    // ResultCodeDesc and cancel validation. Any other code cancels only if it
                    // differs from NoError, which includes ReadingOnly.
                    if (Result > (int)ValidateScalingInformation.NoError && Result != (int)ValidateScalingInformation.ReadingOnly)
                    {
                        SetStatusMessage(true);
                        FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(Result);

                        if ((Result == (int)ValidateScalingInformation.ErrorSecondaryVoltage) || (Result == (int)ValidateScalingInformation.WarningSecondaryVoltageSame))
                        {
                            // For the two secondary voltage codes, the allowed range comes from
                            // the first and last combo items. If they are equal, only one value
                            // exists and a plain invalid value message replaces the text.
                            // Otherwise the range is appended; for example, items 100 to 120 end
                            // the message with "100 and 120 V".
                            if (Convert.ToInt32(CmbSecondaryVoltageProQ.Items[0]) == Convert.ToInt32(CmbSecondaryVoltageProQ.Items[CmbSecondaryVoltageProQ.Items.Count - 1]))
                            {
                                FdgLblErrorMsg.Text = resources.GetString("InvalidValueMessage");
                            }
                            else
                            {
                                FdgLblErrorMsg.Text = FdgLblErrorMsg.Text +
                                                      Convert.ToInt32(CmbSecondaryVoltageProQ.Items[0]) + " and " +
                                                      Convert.ToInt32(CmbSecondaryVoltageProQ.Items[CmbSecondaryVoltageProQ.Items.Count - 1]) + " V";
                            }
                        }

                        e.Cancel = true;
                    }
                    else
                        e.Cancel = (Result == (int)ValidateScalingInformation.NoError) ? false : true;
                }
                else
                {
                    e.Cancel = true;
                    CmbSecondaryVoltageProQ.Focus();
                }

                // A wire type read from the meter takes precedence: when it is present, LV (3P4W)
                // disables the VT adjustment and CT/PT correction boxes. The stored commissioning
                // wire type is checked only when nothing was read. This runs whether or not
                // validation passed.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                    {
                        chkbxDisableVTAdjustment.Enabled = false;
                        chkCTPTCorrection.Enabled = false;
                    }
                }

                else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == "LV (3P4W)")
                {
                    chkbxDisableVTAdjustment.Enabled = false;
                    chkCTPTCorrection.Enabled = false;
                }
            }
            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "CmbSecondaryVoltageProQ_Validating :" + Excep.Message);
            }
        }

        private void CmbSecondaryVoltageProQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Blocks any character that is not a digit or a control key, so decimal points and
                // signs cannot be typed into the secondary voltage combo.
                if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                    e.Handled = true;
            }
            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "CmbSecondaryVoltageProQ_KeyPress :" + Excep.Message);
            }
        }

        private void txtPCProq_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Primary current is validated like primary voltage. A rejection cancels the event
                // but, unlike the voltage handler, leaves the message label unchanged.
                VelriNex.CommonClass.ValidateScalingParameter ObjVSP = new VelriNex.CommonClass.ValidateScalingParameter();
                ObjVSP.FOptionId = (int)ValidateScalingInformation.ValidatePrimaryCurrent;
                ObjVSP.FParameterName = "Scaling";
                ObjVSP.FUpdateVal = txtPCProq.Text;


                int Result = ValidateRecords(ObjVSP);
                e.Cancel = (Result == (int)ValidateScalingInformation.NoError) ? false : true;

                if (Result == (int)ValidateScalingInformation.NoError)
                {
                    // The stored current is rounded to two decimals, so 100.456 becomes 100.46,
                    // while txtNominalCurrentProq copies the raw, unrounded text.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq = (float)Math.Round(Convert.ToSingle(txtPCProq.Text, System.Globalization.CultureInfo.InvariantCulture), 2);

                    txtNominalCurrentProq.Text = txtPCProq.Text;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentNominalProq =
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq;

                    // This uses the same √3 power ceiling as txtPVProq_Validating, reading the
                    // primary voltage from its text box. Here NominalPowerProQ is not stored and
                    // the pulse constant is not recalculated.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType != "LV (3P4W)")
                    {

                        double PrimaryVoltage = Convert.ToDouble(txtPVProq.Text, System.Globalization.CultureInfo.InvariantCulture);
                        //scale factor = 1 
                        // Primary current = I1
                        double PrimaryCurrent = Convert.ToDouble(txtPCProq.Text, System.Globalization.CultureInfo.InvariantCulture);
                        double MeasuringPower = 1.732050808 * PrimaryVoltage * PrimaryCurrent;

                        double MaxMeasuringPower = 14400000000;

                        if (MeasuringPower < MaxMeasuringPower)
                        {
                            FdgLblErrorMsg.ForeColor = Color.Green;
                        }
                        else
                        {
                            Result = 99999;
                            FdgLblErrorMsg.ForeColor = Color.Red;
                            FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");
                            e.Cancel = (Result == (int)ValidateScalingInformation.NoError) ? false : true;
                        }
                    }
                }
            }

            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "txtPCProq_Validating :" + Excep.Message);
            }

        }

        private void txtPCProq_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                e.Handled = this.AllowIntegers(sender, e);
                if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                    e.Handled = true;
            }
            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "txtPCProq_KeyPress :" + Excep.Message);
            }
        }

        private void txtSCProq_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Empty text cancels validation and shows the invalid secondary current message in
                // red.
                if (txtSCProq.Text != "")
                {
                    VelriNex.CommonClass.ValidateScalingParameter ObjVSP = new VelriNex.CommonClass.ValidateScalingParameter();
                    ObjVSP.FOptionId = (int)ValidateScalingInformation.ValidateSecondaryCurrent;
                    ObjVSP.FParameterName = "Scaling";
                    ObjVSP.FUpdateVal = txtSCProq.Text;

                    float MaxCurrentVal = 0;

                    // A max current text that does not parse leaves MaxCurrentVal at 0, which
                    // makes the limit passed to the validator 0. Commas become points before the
                    // secondary current is parsed with en_Culture, so "2,5" reads as 2.5. Text
                    // that still fails to parse throws before e.Cancel is set, and the catch only
                    // logs it.
                    float.TryParse(cmbxMaxCurrentProq.Text, out MaxCurrentVal);
                    float barCurrentpro = 0;
                    barCurrentpro = Convert.ToSingle(this.txtSCProq.Text.Replace(",", "."), en_Culture);
                    // The upper limit is max current × secondary current / 100, rounded to one
                    // decimal; for example, 120 and 5 give 6.
                    ObjVSP.MaxValue = Math.Round(MaxCurrentVal * barCurrentpro / 100, 1);                

                    int Result = ValidateRecords(ObjVSP);
                    e.Cancel = (Result == (int)ValidateScalingInformation.NoError) ? false : true;

                    if (Result == (int)ValidateScalingInformation.NoError)
                    {
                        // On success the same value becomes both the basic and the secondary
                        // current, and the basic current text box mirrors it. CurrentMaxProq is
                        // then recalculated from the stored secondary current.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq = Convert.ToSingle(txtSCProq.Text.Replace(",", "."), en_Culture);
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq = Convert.ToSingle(txtSCProq.Text.Replace(",", "."), en_Culture);
                        txtBCProq.Text = txtSCProq.Text;

                        barCurrentpro = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq;

                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq =
                        (MaxCurrentVal * (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq)) / 100;
                    }
                    // The maximum current label is refreshed even on rejection. It then uses the
                    // typed value, because barCurrentpro is replaced by the stored value only on
                    // success.
                    lblMaxcurrentProq.Text = (Math.Round(MaxCurrentVal * barCurrentpro / 100, 1)).ToString() + " A";
                }
                else
                {
                    e.Cancel = true;
                    FdgLblErrorMsg.ForeColor = Color.Red;
                    FdgLblErrorMsg.Text = resources.GetString("InvalidSecondaryCurrent");
                }

            }
            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "txtSCProq_Validating :" + Excep.Message);
            }
        }
        private void cmbxMaxCurrentProq_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                float maxcursec = 0;

                // ValidateMaxCurrentProq returns a result code and writes the candidate maximum
                // current into maxcursec through the ref argument.
                int Result = ValidateMaxCurrentProq(ref maxcursec);
                e.Cancel = (Result == (int)ValidateScalingInformation.NoError) ? false : true;

                if (Result == (int)ValidateScalingInformation.NoError)
                {
                    // The rounded validated maximum current is compared with the stored one. Only
                    // a real change triggers the confirmation that can clear commissioning data.
                    // The return value is ignored, so the new value is stored whether the user
                    // answers Yes or No.
                    if ((float)Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq, 2) != (float)Math.Round(maxcursec, 2))
                    {
                        //Asks the user for confirmation before the commissioning data is cleared.
                        CheckCommisiongChangeOrNot();
                    }
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq = maxcursec;
                }

                // The label shows maxcursec with one decimal in invariant format, so 6 shows as
                // "6.0 A". It is updated even when validation fails, showing whatever maxcursec
                // holds at that point.
                lblMaxcurrentProq.Text = maxcursec.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + " A";
            }

            catch (Exception Excep)
            {
                Logger.Log("ScalingInformationFrame", "cmbxMaxCurrentProq_Validating :" + Excep.Message);
            }
        }
        #endregion

    }
}
