/*
 * Validates the scaling-information frame's secondary voltage, maximum current and transformer
 * loss compensation inputs, and writes accepted values into the commissioning parameters and
 * compensation options reached through _panelMeter.FObjController.FObjConfigurationData. Secondary
 * voltage entries pass through the key filter and the text-change, selection-commit and validating
 * events into ValidateSecondaryVoltage. Its result code decides whether an error message is shown
 * or the secondary voltage, and sometimes the primary voltage, is stored. The two loss
 * compensation checkboxes show or hide the compensation tab page. For ProQ meters they exclude
 * each other, detaching each other's handlers while one changes the other. When the frame is shown
 * it sets help and status, and for ProQ meters it computes and stores a nominal power;
 * bIsFirstTimeLoad keeps text-change events from storing values during loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;
using ESL.Hawk;
using JalnoDor;
using VelriNex;
using VelriNex.CommonClass;
using ZalviLin;
using PririNo;
using Evnevio.Components.Common;
using System.Threading;
using CyvoVex;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        #region Controls Event Handlers

        /// <summary>
        /// CmbSecondaryVoltage_SelectionChangeCommitted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void CmbSecondaryVoltage_SelectionChangeCommitted(object sender, EventArgs e)
        {             
            try
            {
                // When SelectionChangeCommitted fires, Text can still hold the previous entry, so
                // it is refreshed from the selected item's display text before validating. If the
                // text differs, this assignment also raises TextChanged, so
                // CmbSecondaryVoltage_TextChanged runs its own validation first.
                if (CmbSecondaryVoltage.SelectedItem != null)
                {
                    CmbSecondaryVoltage.Text = CmbSecondaryVoltage.GetItemText(CmbSecondaryVoltage.SelectedItem);
                }
                if (CmbSecondaryVoltage.Text != "")
                {
                    // A positive code other than SupportedRange is shown as an error.
                    // SupportedRange stores both voltages. Any other result stores only the
                    // secondary voltage, and that includes the 0 returned when validation throws.
                    int result = ValidateSecondaryVoltage();
                    if (result > 0 && result != (int)PayloadRecordIndicator.SupportedRange)
                    {
                        SetStatusMessage(true);
                        FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(result);
                    }
                    else if (result == (int)PayloadRecordIndicator.SupportedRange)
                    {
                        SetStatusMessage(false);

                        // The text is parsed with the invariant culture and rounded to two
                        // decimals, e.g. "110.456" becomes 110.46, then stored as a float.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter. VoltageSecondary = (float)Math.Round(Convert.ToSingle(CmbSecondaryVoltage.Text, CultureInfo.InvariantCulture), 2);
                        // The primary voltage box mirrors the secondary value only while the LV4
                        // option for Apex150 is off; otherwise the box keeps what was typed there.
                        if (_panelMeter.FObjController.FObjConfigurationData!=null && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported==false)
                        {
                            txtValbCS_PV.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary.ToString(CultureInfo.InvariantCulture);
                        }
                        // VoltagePrimary is always re-read from the text box. An empty or
                        // non-numeric box throws here and is logged by the catch, while
                        // VoltageSecondary has already been updated.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = Math.Round(Convert.ToDouble(txtValbCS_PV.Text, CultureInfo.InvariantCulture), 2);    
                        txtValbCS_PV.Focus();
                    }
                    else
                    {
                        // Results that are neither errors nor SupportedRange clear the status
                        // message and store only the secondary voltage, leaving VoltagePrimary and
                        // the primary box as they were.
                        SetStatusMessage(false);
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = (float)Math.Round(Convert.ToSingle(CmbSecondaryVoltage.Text, CultureInfo.InvariantCulture), 2);
                    }
                }
                }
                 catch (Exception ex)
                {
                    // Failures are only logged: no message reaches the user, and any value already
                    // assigned above stays in the configuration data.
                    Logger.Log("ScalingInformationFrame", "CmbSecondaryVoltage_SelectionChangeCommitted :" + ex.Message);
                }
              }
              

        /// <summary>
        /// Event of applicability of LossCompensation for LV meter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTransformerCompensation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The selection flag mirrors the checkbox before any UI change, so it is set even
                // if a later step throws.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected = chkTransformerCompensation.Checked;
                if (chkTransformerCompensation.Checked)
                {
                    // For ProQ meters, checking transformer compensation also clears the separate
                    // loss compensation option, so only one of the two is active.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                    {
                        // Removing the page before adding it means it is shown once, placed last
                        // in the tab order.
                        tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                        // The handler is detached while Checked is forced to false, so this
                        // programmatic change does not trigger
                        // chkEnableLossCompensation_CheckedChanged; it is reattached straight
                        // after.
                        chkEnableLossCompensation.CheckedChanged -= new EventHandler(chkEnableLossCompensation_CheckedChanged);
                        chkEnableLossCompensation.Enabled = true;
                        chkEnableLossCompensation.Checked = false;
                        chkEnableLossCompensation.CheckedChanged += new EventHandler(chkEnableLossCompensation_CheckedChanged);
                        // False re-enables ProQ transformation; the uncheck path below sets it
                        // back to true.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ = false;
                        tbcScalingInformation.TabPages.Add(tcPageTransfrCompensation);
                    }
                    else
                    {
                        chkEnableLossCompensation.Enabled = true;
                        // Non-ProQ meters only enable the loss compensation option and show the
                        // page, leaving the option's checked state as it was.
                        tbcScalingInformation.TabPages.Add(tcPageTransfrCompensation);
                    }
                }
                else
                {
                    // The loss compensation option is unchecked with its handler still attached.
                    // If it was checked, its handler runs: non-ProQ meters get
                    // FIsEnableLossCompensation set to false, and ProQ meters get
                    // FDisableTransformationProQ set to false, which the ProQ assignment below
                    // then overrides to true.
                    chkEnableLossCompensation.Checked = false;
                    chkEnableLossCompensation.Enabled = false;
                    tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "chkTransformerCompensation_CheckedChanged :" + ex.Message);
            }

        }


        /// <summary>
        /// Tab selector
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcScalingInformation_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // The derived labels are filled only for ProQ meters, and they are recalculated on
                // every tab switch, whichever page is selected.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    lblSecondaryCurrentCT.Enabled = true;
                    // The secondary current is the primary current scaled by the maximum-current
                    // percentage: 200 A with 120 selected gives 200 × 120 / 100 = 240. A
                    // non-numeric percentage throws, and the exception is logged with the labels
                    // only partly updated.
                    float value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq * Convert.ToSingle(cmbxMaxCurrentProq.Text, CultureInfo.InvariantCulture) / 100;
                    lblSecondaryCurrentCT.Text = value.ToString();
                    lblSecondrycrntHarmonicVT.Enabled = true;
                    float harmonicvalue = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency; ;
                    // The harmonic label shows 50 times the nominal frequency, e.g. 60 gives 3000.
                    // Unlike the parse above, both labels are formatted with the current culture.
                    harmonicvalue = 50 * harmonicvalue;
                    lblSecondrycrntHarmonicVT.Text = harmonicvalue.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "tbcScalingInformation_SelectedIndexChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Copper Loss Active Power
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUpDownCLsActPower_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Values above zero but below 0.001 are raised to 0.001, while exactly zero stays
                // allowed. Setting Value raises ValueChanged again, and that second pass skips
                // this clamp because the value is now 0.001.
                if (numUpDownCLsActPower.Value > 0 && numUpDownCLsActPower.Value < (decimal)0.001)
                {
                    numUpDownCLsActPower.Value = (decimal)0.001;
                }
                // ProQ meters store only the import copper-loss factor. Other meters go through
                // SetCompensationConstant, which writes the same factor to import and export.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    // The control holds a percentage, so it is divided by 100 as a decimal before
                    // conversion, e.g. 0.5 becomes 0.005.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB = Convert.ToDouble(numUpDownCLsActPower.Value / 100);
                }
                else
                {
                    SetCompensationConstant((int)CopperLossCompensationFactorIndex.ActivePowerImport);
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "numUpDownCLsActPower_ValueChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Copper Loss Reactive Power
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void numUpDownCLsRActPower_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // This is the same clamp as for the active copper-loss value, with zero still
                // allowed.
                if (numUpDownCLsRActPower.Value > 0 && numUpDownCLsRActPower.Value < (decimal)0.001)
                {
                    numUpDownCLsRActPower.Value = (decimal)0.001;
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    // ProQ meters store only the reactive import copper-loss factor, as a
                    // fraction, e.g. 1.5 becomes 0.015.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD = Convert.ToDouble(numUpDownCLsRActPower.Value / 100);
                }
                else
                {
                    SetCompensationConstant((int)CopperLossCompensationFactorIndex.ReactivePowerImport);
                }
            }
            catch (Exception ex)
            {

                Logger.Log("ScalingInformationFrame", "numUpDownCLsRActPower_ValueChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Iron Loss Active Power
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void numUpDownILsActPower_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Iron-loss values get the same lower clamp of 0.001 for any non-zero entry.
                if (numUpDownILsActPower.Value > 0 && numUpDownILsActPower.Value < (decimal)0.001)
                {
                    numUpDownILsActPower.Value = (decimal)0.001;
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    // ProQ meters set only the active import iron-loss factor; the export factor
                    // is left as it was.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA = Convert.ToDouble(numUpDownILsActPower.Value / 100);
                }
                else
                {


                    // The iron-loss indices also come from CopperLossCompensationFactorIndex, the
                    // enum SetCompensationConstant switches on.
                    SetCompensationConstant((int)CopperLossCompensationFactorIndex.IronLossCompensationFactorForApactiveImpPowerRegister);


                }
            }
            catch (Exception ex)
            {

                Logger.Log("ScalingInformationFrame", "numUpDownILsActPower_ValueChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Iron Loss Reactive Power
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUpDownILsRActPower_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The reactive iron-loss value is clamped the same way as the other three loss
                // inputs.
                if (numUpDownILsRActPower.Value > 0 && numUpDownILsRActPower.Value < (decimal)0.001)
                {
                    numUpDownILsRActPower.Value = (decimal)0.001;
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    // ProQ meters set only FReactIronLossImpC, divided by 100 like the others.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC = Convert.ToDouble(numUpDownILsRActPower.Value / 100);
                }
                else
                {
                    SetCompensationConstant((int)CopperLossCompensationFactorIndex.IronLossCompensationFactorForReactiveImpPowerRegister);
                }
            }
            catch (Exception ex)
            {

                Logger.Log("ScalingInformationFrame", "numUpDownILsRActPower_ValueChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Copies one loss control's percentage, divided by 100, into both the import and export
        /// fields of the matching transformer compensation factor, chosen by a
        /// CopperLossCompensationFactorIndex value. For example, 1.2 in numUpDownCLsActPower sets
        /// FActCopperLossImpB and FActCopperLossExpB to 0.012. An index matching no case changes
        /// nothing, and exceptions are left to the calling handler's catch.
        /// </summary>
        private void SetCompensationConstant(int ACaseID)
        {
            switch (ACaseID)
            {
                case (int)CopperLossCompensationFactorIndex.ActivePowerImport:
                    //charging source to the Load
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB = Convert.ToDouble(numUpDownCLsActPower.Value / 100);
                    //dischrging source to the Load
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossExpB = Convert.ToDouble(numUpDownCLsActPower.Value / 100);

                    break;
                case (int)CopperLossCompensationFactorIndex.ReactivePowerImport:

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD = Convert.ToDouble(numUpDownCLsRActPower.Value / 100);

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossExpD = Convert.ToDouble(numUpDownCLsRActPower.Value / 100);

                    break;
                case (int)CopperLossCompensationFactorIndex.IronLossCompensationFactorForApactiveImpPowerRegister:


                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA = Convert.ToDouble(numUpDownILsActPower.Value / 100);
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossExpA = Convert.ToDouble(numUpDownILsActPower.Value / 100);
                    break;
                case (int)CopperLossCompensationFactorIndex.IronLossCompensationFactorForReactiveImpPowerRegister:

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC = Convert.ToDouble(numUpDownILsRActPower.Value / 100);

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossExpC = Convert.ToDouble(numUpDownILsRActPower.Value / 100);

                    break;

            }
        }

        /// <summary>
        /// Event of applicability of LossCompensation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEnableLossCompensation_CheckedChanged(object sender, EventArgs e)
        {
            // For ProQ meters, loss compensation and transformer compensation exclude each other.
            // For other meters the checkbox only sets FIsEnableLossCompensation.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
            {
                if (chkEnableLossCompensation.Checked)
                {
                    // Enabling loss compensation disables ProQ transformation and hides the
                    // compensation page.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ = true;
                    tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                    // Transformer compensation is unchecked with its handler detached. Otherwise
                    // chkTransformerCompensation_CheckedChanged would run its uncheck path and
                    // clear the loss option just checked.
                    chkTransformerCompensation.CheckedChanged -= chkTransformerCompensation_CheckedChanged;
                    chkTransformerCompensation.Checked = false;
                    chkTransformerCompensation.CheckedChanged += chkTransformerCompensation_CheckedChanged;
                    // Zeroing the four loss values raises their ValueChanged handlers where the
                    // value actually changes, and on ProQ those write 0 into the import factors.
                    numUpDownCLsActPower.Value = 0;
                    numUpDownCLsRActPower.Value = 0;
                    numUpDownILsActPower.Value = 0;
                    numUpDownILsRActPower.Value = 0;
                }
                else
                {

                    // The transformer handler is detached for this whole branch, even though its
                    // Checked state is not changed here, and is reattached at the end.
                    chkTransformerCompensation.CheckedChanged -= chkTransformerCompensation_CheckedChanged;
                    
                    // Transformation is re-enabled only if transformer compensation is off. When
                    // this branch runs from chkTransformerCompensation_CheckedChanged's uncheck
                    // path, that method afterwards sets the flag back to true.
                    if (!chkTransformerCompensation.Checked) 
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ = false;
                    }
                    
                    // With transformer compensation on, the page is removed and added again, so it
                    // appears once and last in the tab order.
                    if (chkTransformerCompensation.Checked)
                    {
                        tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                        tbcScalingInformation.TabPages.Add(tcPageTransfrCompensation);

                    }
                    chkTransformerCompensation.CheckedChanged += chkTransformerCompensation_CheckedChanged;
                }
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation = chkEnableLossCompensation.Checked;
            }
        }

        /// <summary>
        /// Help screen on close to ASP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Help is shown through the plug-in; ScalingInformationFrame_VisibleChanged sets
            // HelpContextID to this frame's ID when the frame is shown.
            this.ShowHelpUsingContextIDPlugIn();
            return;

        }
        #endregion

        #region Methods

        /// <summary>
        ///Called after visible property is changed
        /// </summary>
        private void ScalingInformationFrame_VisibleChanged(object sender, System.EventArgs e)
        {
            // Setup runs only when the frame becomes visible. Hiding it goes straight to the
            // culture reset at the end.
            if (this.Visible)
            {
                // The help context ID is this frame's FramesID value as a string. MenuID is reused
                // below to hold the meter type.
                int MenuID = (int)FramesID.ClientScalingInformationFrame;
                HelpContextID = MenuID.ToString();
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));

                // The Egate-specific layout is applied only when the base product is not
                // MultiPurposeTech and a license with the IsEgateAvailable feature is present.
                if (BaseProductCode != ProductCodes.MultiPurposeTech && _licenseInfo != null && _licenseInfo.Features[(int)FeatureFlags.IsEgateAvailable] == true)
                {
                    EgateSpecificGUISetup();

                }

                MenuID = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                switch (MenuID)
                {
                    case (int)DLMSMeter.Apex100:
                    case (int)DLMSMeter.Apex150:
                    case (int)DLMSMeter.Apex250:
                    case (int)DLMSMeter.ProQ:

                        btnHelp.Visible = true;
                        // When the configuration was read together with the measuring section, the
                        // controls are refreshed with SetUpValues(false). The flag is then
                        // cleared, so the refresh happens once per such read.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition != null && _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsReadWithMeasuringSection == true)
                        {
                            SetUpValues(false);
                            _panelMeter.FObjController.FObjConfigurationData.FObjIOTypeDefinition.FObjOptions.FIsReadWithMeasuringSection = false;
                        }
                        // DisablePrimaryScalling runs for all four listed meter types on every
                        // show.
                        DisablePrimaryScalling();
                        break;

                    default:
                        // Any other meter type, including None, gets no help button.
                        btnHelp.Visible = false;
                        break;
                }



                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    double volatage = 0; double current = 0; double nominalpower = 0;


                    // Voltage comes from the read-back commissioning parameters when they carry a
                    // wire type, and otherwise from the parameters being edited; the primary ProQ
                    // voltage is taken first.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType == null)
                    {
                        volatage = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq;
                    }
                    else
                    {
                        volatage = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq;
                    }

                    // For an LV (3P4W) wire type, checked on the same source as above, the
                    // secondary ProQ voltage replaces the primary one.
                    if ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType == null) && (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)"))
                    {
                        volatage = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq;
                    }
                    else if ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null) && (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)"))
                    {
                        volatage = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq;
                    }

                    // Current always comes from the edited commissioning parameters, whichever
                    // source supplied the voltage.
                    current = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq;

                    // LV (3P4W) uses three times voltage times current, e.g. 230 V and 100 A give
                    // 69,000. Every other wire type uses 1.732050808, the square root of three,
                    // times voltage times current, e.g. 11,000 V and 100 A give about 1,905,256.
                    if ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType == null) && (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)"))
                    {
                        nominalpower = 3 * volatage * current;
                    }
                    else if ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null) && (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)"))
                    {
                        nominalpower = 3 * volatage * current;
                    }
                    else
                    {
                        nominalpower = 1.732050808 * volatage * current;
                    }

                    // The nominal power is recomputed and stored each time a ProQ frame is shown.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ = nominalpower;

                    double val = 1.44e+10;
                    // Below the 1.44e+10 threshold, the error label colour is set to green and the
                    // maximum pulse constant is computed. The call after this block runs whatever
                    // the nominal power is.
                    if (nominalpower < val)
                    {
                        FdgLblErrorMsg.ForeColor = Color.Green;
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                        {
                            ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData);
                        }
                    }
                    ConfigurationUtility.GetMaxPulseConstantProQ(_panelMeter.FObjController.FObjConfigurationData);
                }
            }
            // On every visibility change, shown or hidden, the thread culture is replaced with a
            // new CultureInfo built from the current culture's name.
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(currentCulture.Name);
        }

        /// <summary>
        /// validate SecondaryVoltage
        /// </summary>
        private int ValidateSecondaryVoltage()
        {
            // The result starts at 0 and stays 0 if anything below throws, because the catch only
            // logs. Callers require a code above 0 before they show an error, so 0 is never
            // reported as one.
            int result = 0;
            try
            {
                // ProQ meters validate CmbSecondaryVoltageProQ rather than CmbSecondaryVoltage,
                // even when this is called from CmbSecondaryVoltage's events.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    //validate primary current
                    ValidateScalingParameter scalingParameter = new ValidateScalingParameter();
                    scalingParameter.FOptionId = (int)ValidateRecordOptions.ConfigScaling;
                    scalingParameter.FParameterName = "Scaling";
                    scalingParameter.FUpdateVal = CmbSecondaryVoltageProQ.Text;
                    // The allowed range comes from the first and last combo items, so the list is
                    // expected in ascending order; with no items, MinValue and MaxValue keep their
                    // defaults.
                    if (CmbSecondaryVoltageProQ.Items.Count > 0)
                    {
                        scalingParameter.MaxValue = (double)Convert.ToInt32(CmbSecondaryVoltageProQ.Items[CmbSecondaryVoltageProQ.Items.Count-1]);
                        scalingParameter.MinValue = (double)Convert.ToInt32(CmbSecondaryVoltageProQ.Items[0]);
                    }
                    // For ProQ meters, the code from ValidateRecord is returned unchanged, with no
                    // side effects on other controls.
                    result = _panelMeter.FObjController.ValidateRecord<ValidateScalingParameter>(scalingParameter, RecordID.ConfigurationRecord);

                }
                else
                {
                    //validate primary current
                    ValidateScalingParameter scalingParameter = new ValidateScalingParameter();
                    scalingParameter.FOptionId = (int)ValidateRecordOptions.ConfigScaling;
                    scalingParameter.FParameterName = "Scaling";
                    scalingParameter.FUpdateVal = CmbSecondaryVoltage.Text;
                    if (CmbSecondaryVoltage.Items.Count > 0)
                    {
                        scalingParameter.MaxValue = Convert.ToDouble(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]);
                        scalingParameter.MinValue = Convert.ToDouble(CmbSecondaryVoltage.Items[0]);
                    }
                   
                    // For HV (3P3W) or 3P3W wiring, the primary voltage box is made editable, then
                    // locked again when the secondary voltage is 141 or more. In that case primary
                    // equals secondary: 200 copies 200 into the box and into VoltagePrimary, while
                    // 110 leaves the box editable. A null SelectedItem throws, and the catch
                    // returns 0 without calling ValidateRecord.
                    if(cmbMeterWireType.SelectedItem.ToString()=="HV (3P3W)" || cmbMeterWireType.SelectedItem.ToString() == "3P3W")
                    {
                        txtValbCS_PV.Enabled=true;
                        if (CmbSecondaryVoltage.Text != "" && Convert.ToDouble(CmbSecondaryVoltage.Text,CultureInfo.InvariantCulture) >= 141)
                            
                        {
                            txtValbCS_PV.Enabled = false;
                            txtValbCS_PV.Text = CmbSecondaryVoltage.Text;
                           _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary  = Convert.ToDouble(txtValbCS_PV.Text,CultureInfo.InvariantCulture);
                        }

                    }
                    // Exactly 99.999 is truncated to two decimals: 99.999 × 100 = 9999.9,
                    // truncated to 9999, divided by 100 gives 99.99. Assigning Text raises
                    // TextChanged, which may call back into this method, but the new text no
                    // longer equals 99.999, so the nesting stops there.
                    if (CmbSecondaryVoltage.Text != "" && Convert.ToDouble(CmbSecondaryVoltage.Text )== 99.999)
                    {
                        CmbSecondaryVoltage.Text = (Math.Truncate(Convert.ToDouble(CmbSecondaryVoltage.Text) *100)/100).ToString();
                    }

                    // Non-ProQ meters validate CmbSecondaryVoltage's text against the range taken
                    // from its own items.
                    result = _panelMeter.FObjController.ValidateRecord<ValidateScalingParameter>(scalingParameter, RecordID.ConfigurationRecord);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "ValidateSecondaryVoltage :" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Validates every edit of the secondary voltage text and, outside first-time load, stores
        /// accepted values. None, Apex150 and Apex250 meters skip all of this, so for them the
        /// value is stored by CmbSecondaryVoltage_SelectionChangeCommitted, which does not check
        /// the meter type.
        /// </summary>
        private void CmbSecondaryVoltage_TextChanged(object sender, System.EventArgs e)
        {
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.None||
                _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.Apex150 ||_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.Apex250)
            {
                return;
            }
            if (CmbSecondaryVoltage.Text != "")
            {
                //validate primary current
                int result = ValidateSecondaryVoltage();
                if (result > 0 && result != (int)PayloadRecordIndicator.SupportedRange)
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(result);
                    //If maximum and minimum value is same then only min-max value
                    if (result == (int)PayloadRecordIndicator.MaximumValueExceeded || result == (int)PayloadRecordIndicator.MinimumValueBelow)
                    {
                        // When the first and last items are equal there is no range to report, so
                        // a generic resource message replaces the code's text.
                        if (Convert.ToDouble(CmbSecondaryVoltage.Items[0]) == Convert.ToDouble(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]))
                        {
                            FdgLblErrorMsg.Text = resources.GetString("InvalidValueMessage");
                        }
                        else
                        {
                            //validate open voltage for HV-LV metes
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                            {
                                // Otherwise the bounds are appended to the code's message: with
                                // items 100 and 120, open-voltage meters get "100.00 and 120.00
                                // V", and other meters get "100 and 120 V" as whole numbers
                                // through Convert.ToInt32.
                                FdgLblErrorMsg.Text = FdgLblErrorMsg.Text + Convert.ToDouble(CmbSecondaryVoltage.Items[0]) + ".00 and " + Convert.ToDouble(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]) + ".00 V";
                            }
                            else
                            {
                                FdgLblErrorMsg.Text = FdgLblErrorMsg.Text + Convert.ToInt32(CmbSecondaryVoltage.Items[0]) + " and " + Convert.ToInt32(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]) + " V";
                            }
                        }
                    }
                }
                else if (result == (int)PayloadRecordIndicator.SupportedRange)
                {
                    // During first-time load a valid value neither clears the status message nor
                    // is stored, so setting the text while loading leaves the configuration data
                    // untouched.
                    if (bIsFirstTimeLoad)
                    {
                        return;
                    }
                    SetStatusMessage(false);
                    // Unlike the SelectionChangeCommitted path, the primary box is always
                    // overwritten with the secondary value here, whatever
                    // FIsLV4ForApex150Supported holds. VoltagePrimary is then read back from the
                    // box.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = (float)Math.Round(Convert.ToSingle(CmbSecondaryVoltage.Text, CultureInfo.InvariantCulture), 2);
                    txtValbCS_PV.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary.ToString(CultureInfo.InvariantCulture);
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = Math.Round(Convert.ToDouble(txtValbCS_PV.Text, CultureInfo.InvariantCulture), 2);
                    // Focus moves to the primary box only when the open voltage range is not
                    // supported; open-voltage meters keep focus in the combo.
                    if (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                    {
                        txtValbCS_PV.Focus();
                    }
                }
                else
                {
                    // last time config data
                    if (bIsFirstTimeLoad)
                    {
                        return;
                    }
                    // Other results, including 0 from a failed validation, clear the status
                    // message and store only the secondary voltage, again skipped during
                    // first-time load.
                    SetStatusMessage(false);
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = (float)Math.Round(Convert.ToSingle(CmbSecondaryVoltage.Text, CultureInfo.InvariantCulture), 2);

                }
            }
        }

        /// <summary>
        /// CmbSecondaryVoltage Validating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmbSecondaryVoltage_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text always cancels, which keeps focus in the combo. Non-empty text cancels
            // only on an error code, after building the same message as
            // CmbSecondaryVoltage_TextChanged. Nothing is stored here; storing is left to the
            // text-change and selection handlers.
            if (CmbSecondaryVoltage.Text != "")
            {
                //validate secondary voltage for numercis chara
                int result = ValidateSecondaryVoltage();
                if (result > 0 && result != (int)PayloadRecordIndicator.SupportedRange)
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(result);
                    //If maximum and minimum value is same then only min-max value
                    if (result == (int)PayloadRecordIndicator.MaximumValueExceeded || result == (int)PayloadRecordIndicator.MinimumValueBelow)
                    {
                        if (Convert.ToDouble(CmbSecondaryVoltage.Items[0]) == Convert.ToDouble(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]))
                        {
                            FdgLblErrorMsg.Text = resources.GetString("InvalidValueMessage");
                        }
                        else
                        {
                            //validate open voltage for HV-LV metes
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                            {
                                FdgLblErrorMsg.Text = FdgLblErrorMsg.Text + Convert.ToDouble(CmbSecondaryVoltage.Items[0]) + ".00 and " + Convert.ToDouble(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]) + ".00 V";
                            }
                            else
                            {
                                FdgLblErrorMsg.Text = FdgLblErrorMsg.Text + Convert.ToInt32(CmbSecondaryVoltage.Items[0]) + " and " + Convert.ToInt32(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]) + " V";
                            }
                        }
                    }
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Fill Max Current percentages
        /// </summary> 
        private void FillMaxCurrentPercentage()
        {
            try
            {
                // The four-character limit is applied to cmbxMaxCurrent even on the ProQ path,
                // which fills cmbxMaxCurrentProq instead.
                cmbxMaxCurrent.MaxLength = 4;
                
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeter.ProQ)
                {
                    // The ProQ combo is cleared before filling, so calling this again leaves one
                    // copy of each percentage.
                    cmbxMaxCurrentProq.Items.Clear();
                    foreach (int i in MaxCurrentPercentageArray)
                    {
                        cmbxMaxCurrentProq.Items.Add(i);
                    }
                    // Index 0 selects the first value of MaxCurrentPercentageArray. An empty array
                    // makes this throw, which the catch only logs.
                    cmbxMaxCurrentProq.SelectedIndex = 0;
                }
                else
                {
                    foreach (int i in MaxCurrentPercentageArray)
                    {
                        cmbxMaxCurrent.Items.Add(i);
                    }
                    cmbxMaxCurrent.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "FillMaxCurrentPercentage :" + ex.Message);
            }

        }

        /// <summary>
        /// Validate Max Current
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbxMaxCurrent_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A non-zero result from ValidateMaxCurrent cancels validation and keeps focus here.
            // On 0 the current is stored, rounded, and the energy register roll-over display is
            // refreshed. The label shows the computed current either way, e.g. "6 A".
            double maxCurrent = 0;
            int result = ValidateMaxCurrent(ref maxCurrent);
            e.Cancel = (result != 0);
            if (result == 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax = (float)Math.Round(maxCurrent, 2);
                // to check display energy register values according to the max current Value
                ShowEnergyRegisterRollOverValue();
            }
            lblMaxCurrent.Text = maxCurrent.ToString() + " A";
        }

        /// <summary>
        /// Validate Max Current and return maxcurrent
        /// </summary>
        /// <param name="MaxCurrent"></param>
        /// <returns></returns>
        private int ValidateMaxCurrent(ref double MaxCurrent)
        {
            // Maximum current is the entered percentage of the secondary current, rounded to one
            // decimal: 120 with a 5 A secondary current gives 120 × 5 / 100 = 6, and 150 with 1 A
            // gives 1.5. The current is returned through MaxCurrent whatever the outcome, and the
            // ValidateRecords code, which callers treat as accepted when 0, is the return value.
            ValidateScalingParameter scalingParameter = new ValidateScalingParameter();
            scalingParameter.FOptionId = (int)ValidateRecordOptions.ConfigMaxCurrent;
            scalingParameter.FParameterName = "Scaling";
            float selectedValue = 0;
            // Text that does not parse, including empty text, leaves the percentage at 0, so a
            // current of 0 is validated. This parse uses the current culture, unlike the invariant
            // parsing used for voltages.
            float.TryParse(cmbxMaxCurrent.Text, out selectedValue);
            MaxCurrent = Math.Round((selectedValue * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary) / 100, 1);
            scalingParameter.FUpdateVal = Convert.ToString(MaxCurrent);
            return ValidateRecords(scalingParameter);
        }

        private void cmbxMaxCurrent_TextChanged(object sender, System.EventArgs e)
        {
            // The label is refreshed on every keystroke, even during first-time load. Only the
            // store into CurrentMax and the roll-over refresh are skipped while loading or when
            // validation fails.
            double maxCurrent = 0;
            int result = ValidateMaxCurrent(ref maxCurrent);
            lblMaxCurrent.Text = maxCurrent.ToString() + " A";
            if (bIsFirstTimeLoad)
            {
                return;
            }
            if (result == 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax = (float)Math.Round(maxCurrent, 2);
                // to check display energy register values according to the max current Value
                ShowEnergyRegisterRollOverValue();
            }

        }

        private void cmbxMaxCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as backspace and tab get through, so percentages
            // are whole numbers; every other key is marked handled and never reaches the text.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '\t')
            {
                e.Handled = true;
            }
        }

        private void CmbSecondaryVoltage_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A decimal point is accepted only on meters that support the open voltage range,
                // whose range message shows decimals; other meters take whole volts.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                {
                    if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '\t' && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure reading the open-voltage flag is logged, and the key then goes through
                // unfiltered because Handled stays false.
                Logger.Log("ScalingInformationFrame", "CmbSecondaryVoltage_KeyPress :" + ex.Message);
            }
        }

        #endregion
    }
}
