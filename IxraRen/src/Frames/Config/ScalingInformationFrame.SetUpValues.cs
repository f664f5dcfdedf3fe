/*
 * Loads the meter's scaling and CT/PT settings from the controller's configuration data into the
 * page controls. SetUpValues first calls EnableDisableControls, which runs a license check and
 * sets which page checkboxes are visible, enabled and checked. It then fills the voltage, current,
 * linear adjustment, transformer compensation and energy register controls. When bFlag is set and
 * a read wire type exists, the values read from the meter are copied over the editable
 * commissioning parameters. Both methods catch every exception and log only its message, so a
 * failure partway leaves the page partly filled.
 */
using System;
using System.Linq;
using System.Text;
using JalnoDor;
using ESL.Hawk;
using ObteVan;
using CyvoVex;
using System.Resources;
using VelriNex;

using ZalviLin;
using Evnevio.Components;
using Spark.Extensions;

using System.Windows.Forms;
namespace IxraRen.Frames.Config
{
   public partial class ScalingInformationFrame : BaseConfigFrame
    {
        /// <summary>
        /// The two branches differ in which source feeds the edit fields. With bFlag set and a read
        /// wire type present, read values overwrite FCommissioningParameter. Otherwise read values
        /// go to the "current" text boxes and configured values to the edit fields. With bFlag set
        /// but no read wire type, the second branch runs, as on a normal load.
        /// </summary>
        private void SetUpValues(bool bFlag)
        {
            // A throw stops every later step, for example Items[Count - 1] on an empty
            // CmbSecondaryVoltage or Convert.ToSingle on a non-numeric item.
            try
            {
                //bFlag will be true only when changing the meter wire type.
                EnableDisableControls();
                if (bFlag && !String.IsNullOrEmpty(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType))
                {
                    cmbMeterWireType.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType;
                    //for ltu 3atC variant of 400C. on import, commissioning param is not read. on change of meter wiring, we need to show read value
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType;
                    txtValbCS_PV.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimary.ToString("0.##");
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimary;
                    // Clamps the read secondary voltage to the first and last CmbSecondaryVoltage
                    // items, which assumes the items are in ascending order. For example, with
                    // items 63.5 through 110, a read 120 becomes 110 and a read 40 becomes 63.5.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary > Convert.ToSingle(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]))
                    {
                        // The clamp writes into FReadCommissioningParameter itself, so the stored
                        // read value changes, not just the display.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary = Convert.ToSingle(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]);
                    }
                    else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary < Convert.ToSingle(CmbSecondaryVoltage.Items[0]))
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary = Convert.ToSingle(CmbSecondaryVoltage.Items[0]);
                    }
                    CmbSecondaryVoltage.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary.ToString("0.##");
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary;
                    txtValbCS_PI.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimary.ToString("0.##");
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimary;
                    txtValbCS_SI.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondary.ToString("0.##");
                    // Currentbasic is copied into the configured parameters, but no control on
                    // this page shows it.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Currentbasic;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondary;
                    // Rounding to one decimal before the "0.##" format means at most one decimal
                    // appears: 12.34 becomes "12.3 A".
                    lblMaxCurrent.Text = Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMax,1).ToString("0.##") + " A";
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMax;
                    // Shows maximum current as a whole percentage of the secondary current: a max
                    // of 6 over a secondary of 5 gives 120. Math.Round with 0 digits rounds
                    // midpoints to even, so 112.5 shows as 112.
                    cmbxMaxCurrent.Text = Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax * 100 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary),0).ToString();
                }
                else
                {
                    // In this branch each quantity gets two controls: the txt* boxes show what was
                    // read from the meter, and the edit fields show the configured values.
                    txtMeterWireType.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType;
                    cmbMeterWireType.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType;

                    txtPrimaryVoltage.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimary.ToString("0.##");
                    txtValbCS_PV.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary.ToString("0.##");

                    // A read secondary voltage of exactly 0 counts as not read. It is replaced by
                    // the configured value, which then goes through the same clamp and is stored
                    // back as the read value.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary == 0.00f)
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary > Convert.ToSingle(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]))
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary = Convert.ToSingle(CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]);
                    }
                    else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary < Convert.ToSingle(CmbSecondaryVoltage.Items[0]))
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary = Convert.ToSingle(CmbSecondaryVoltage.Items[0]);
                    }

                    // Unlike the other pairs, the editable combo also shows the clamped read
                    // secondary voltage rather than the configured one.
                    txtSecondaryVoltage.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary.ToString("0.##");
                    CmbSecondaryVoltage.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary.ToString("0.##");

                    txtPrimaryCurrent.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimary.ToString("0.##");
                    txtValbCS_PI.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary.ToString("0.##");

                    txtSecondaryCurrent.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondary.ToString("0.##");
                    txtValbCS_SI.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary.ToString("0.##");

                    txtMaxCurrent.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMax.ToString("0.##");
                    lblMaxCurrent.Text = Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax,1).ToString("0.##") + " A";
                    cmbxMaxCurrent.Text = Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax * 100 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary),0).ToString();

                    // Only the two exact wire types, compared case-insensitively, change these
                    // labels. Any other non-empty type leaves labels and enabled states as an
                    // earlier call set them.
                    if (!String.IsNullOrEmpty(txtMeterWireType.Text))
                    {
                        if (txtMeterWireType.Text.ToUpper().Equals("LV (3P4W)"))
                        {
                            // For "LV (3P4W)", the label depends on whether the open voltage range
                            // is supported. In both known LV cases, primary voltage is not
                            // applicable, so its controls are disabled.
                            lblCurSecondaryVoltage.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported ? ResourceFile.Rx_ScallingInformation.LBL_SECVOLT : ResourceFile.Rx_ScallingInformation.LBL_SECVOLT_P_N;
                            lblCurPrimaryVoltage.Enabled = false;
                            lblCurPrmyVoltUnit.Enabled = false;
                            txtPrimaryVoltage.Enabled = false;
                        }
                        else if (txtMeterWireType.Text.ToUpper().Equals("LV4"))
                        {
                            lblCurSecondaryVoltage.Text = ResourceFile.Rx_ScallingInformation.LBL_LV4VOLT;
                            lblCurPrimaryVoltage.Enabled = false;
                            lblCurPrmyVoltUnit.Enabled = false;
                            txtPrimaryVoltage.Enabled = false;
                        }
                    }
                    else
                    {
                        // An empty read wire type restores the default label and re-enables the
                        // primary voltage controls, undoing the LV cases above.
                        lblCurSecondaryVoltage.Text = resources.GetString("LBL_SECVOLT");
                        lblCurPrimaryVoltage.Enabled = true;
                        lblCurPrmyVoltUnit.Enabled = true;
                        txtPrimaryVoltage.Enabled = true;
                    }
                }

                

                // SelectedItem is null when the Text set above matches no item; that case is
                // treated as no 3-wire type. Primary voltage stays editable for 3-wire types only
                // while the secondary voltage is below 141.
                if (Convert.ToString(cmbMeterWireType.SelectedItem) == "HV (3P3W)" || Convert.ToString(cmbMeterWireType.SelectedItem) == "3P3W")
                {
                    // For any type that is not 3-wire, txtValbCS_PV.Enabled is left as it was.
                    txtValbCS_PV.Enabled = true;
                    if (CmbSecondaryVoltage.Text != "" && Convert.ToDouble(CmbSecondaryVoltage.Text) >= 141)
                    {
                        txtValbCS_PV.Enabled = false;
                    }
                }

                // Linear adjustments show up to four decimals with trailing zeros dropped, so 1
                // shows as "1" and 0.9875 as "0.9875".
                txtRatioVT1.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust.ToString("0.####");
                txtRatioVT2.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust.ToString("0.####");
                txtRatioVT3.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust.ToString("0.####");
                txtRatioCT1.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT1LinearRatioAdjust.ToString("0.####");
                txtRatioCT2.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT2LinearRatioAdjust.ToString("0.####");
                txtRatioCT3.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT3LinearRatioAdjust.ToString("0.####");
                txtNetAdjust1.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT1LinearPhaseAdjust.ToString("0.####");
                txtNetAdjust2.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT2LinearPhaseAdjust.ToString("0.####");
                txtNetAdjust3.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT3LinearPhaseAdjust.ToString("0.####");

                SetNonLinearDefault();

                FillConfiguredLoadPoints();

                //for EP 2.1 SEM, labels are interchanged while reading. Though we revert back in XML to normal, write back will not happen
                // in this page. hence, this is a hack.
                if (!bFlag)
                {
                    // The group box text is reset only on a normal load. When the wire type
                    // changes (bFlag set), it keeps whatever text it already had.
                    grpbxPresentNonLinear.Text = resources.GetString("LBL_PRESNLIENADJUST");
                }

                // The CT/PT correction checkbox is loaded on every call, whether or not the CT/PT
                // page is supported.
                chkCTPTCorrection.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FApplyExCorrection;
                // The compensation controls are touched only when the meter supports it. Otherwise
                // the checkboxes and numeric boxes keep their previous values.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsTransformerCompensationSupported)
                {
                    chkTransformerCompensation.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected;
                    chkEnableLossCompensation.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation;
                    //if Transformer is Checked, then only values will present. else no need to set
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected)
                    {
                        // Stored losses are fractions scaled to percent and rounded to three
                        // decimals: 0.0125 becomes 1.25. A value outside the NumericUpDown's
                        // Minimum..Maximum throws ArgumentOutOfRangeException, which skips the
                        // energy register setup.
                        numUpDownCLsActPower.Value = (decimal)Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB * 100),3);
                        numUpDownCLsRActPower.Value = (decimal)Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD * 100),3);
                        numUpDownILsActPower.Value = (decimal)Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA * 100),3);
                        numUpDownILsRActPower.Value = (decimal)Math.Round((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC * 100), 3);
                    }
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported)
                {
                    // Takes the first prefix unit whose UnitID equals the configured prefix value,
                    // or null if none matches.
                    VelriNex.ConfigurationData.EnergyRegisterUnit er = 
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjPrefixUnitList.
                        Where(row => row.UnitID == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue).
                        AsEnumerable().FirstOrDefault();
                    if (er != null)
                    {
                        // IndexOf finds the entry only if the combo items are the same objects, or
                        // compare equal to, the entries of FObjPrefixUnitList. A miss gives -1,
                        // which clears the selection.
                        cmbxPrefix.SelectedIndex = cmbxPrefix.Items.IndexOf(er);
                    }
                    else
                    {
                        // With no matching prefix, the second item is selected as the default.
                        // This throws if the combo holds fewer than two items.
                        cmbxPrefix.SelectedIndex = 1;
                    }

                    // The decimals combo is matched by the string form of the stored value. A
                    // value not in the list gives -1 and clears the selection.
                    cmbxDecimals.SelectedIndex = cmbxDecimals.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue.ToString());
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The stack trace is lost and the page is left as far
                // as it was filled.
                Logger.Log("ScalingInformationFrame", "SetUpValues :" + ex.Message);
            }
        }

        /// <summary>
        /// Runs the license check and sets the page-selection checkboxes from the scaling options.
        /// It must run before the value fields are filled, because it also sets chkScaling and
        /// chkCTPT, which the rest of the page relies on.
        /// </summary>
        private void EnableDisableControls()
        {
            try
            {
                // The agent's methods are set before either Execute call below, so the check runs
                // with the ReadableWithEval method.
                _desktopAgent.DefaultMethod = Method.ReadableWithEval;
                _desktopAgent.AvailableMethods = Method.ReadableWithEval;
                

                // For product code 12, no license check runs, and chkCTPT.Enabled keeps whatever
                // state it had.
                if (BaseListboxFrame.BaseProductCode != 12)
                {
                    if (BaseListboxFrame.FreeLicenseProductKey)
                    {
                        // With a free license key, the agent runs without its GUI and the result
                        // is forced to succeed, whatever Success the call returned.
                        _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                        _licenseInfo.Success = true;
                    }
                    else
                    {
                        _licenseInfo = _desktopAgent.Execute();
                    }
                    // Only when the EP52Regional feature is absent does the ModelBasedInterface
                    // feature decide whether chkCTPT can be used. With EP52Regional present,
                    // chkCTPT.Enabled is left unchanged.
                    if (!_licenseInfo.Features[(int)CustomerFeatures.NewCustomerFeatures.EP52Regional])
                    {
                        chkCTPT.Enabled = _licenseInfo.Features[(int)CustomerFeatures.NewCustomerFeatures.ModelBasedInterface];
                    }
                }

                SetCTVTAdjustment();
                
                chkScaling.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported;
                // A disabled CT/PT checkbox keeps its current checked state instead of loading the
                // stored option.
                if (chkCTPT.Enabled)
                {
                    chkCTPT.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported;
                }

                // On the first visit to the section, at least one of the two pages ends up
                // selected, with scaling as the default.
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsVisited && !chkScaling.Checked && !chkCTPT.Checked)
                {
                    chkScaling.Checked = true;
                }

                // In the non-Benchmark branch below, visibility is set again from the same flag.
                // This block therefore decides the final visibility only for Benchmark meters, and
                // it also hides the compensation note.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsTransformerCompensationSupported)
                {
                    chkTransformerCompensation.Visible = true;
                    chkEnableLossCompensation.Visible = true;
                    grpBxTFCompnsNote.Visible = false;
                }
                //scaling and ct /pt page checkboxes to be visible in all cases except DLMS-Benchmark
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode != VelriNex.ConfigurationData.MeterVariantCode.Benchmark)
                {
                    chkCTPT.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported;
                    chkTransformerCompensation.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsTransformerCompensationSupported;
                    rdbLinear.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported;
                    rdbNonLinear.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported;
                    chkCTPTCorrection.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported;
                    chkEnableLossCompensation.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsTransformerCompensationSupported;
                }
                else if (chkScaling.Checked)
                {
                    chkTransformerCompensation.Enabled = true;
                }

                // The current scaling group is hidden for these four DLMS types. For other types
                // its visibility is not touched, so it is never made visible again here.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case MeterType.DLMSAMR:
                    case MeterType.DLMSPrepayment:
                    case MeterType.DLMSPrmyExchanged:
                    case MeterType.DLMSTamper:
                        grpbxCurrentScaling.Visible = false;
                        break;
                }
                // New linear adjustment is cleared for every meter type except DLMSTamper, which
                // keeps its current state.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != MeterType.DLMSTamper)
                {
                    chkNewLinearAdjustment.Checked = false;
                }
                // The first-load flag is cleared only when everything above succeeds. After a
                // caught exception it stays as it was.
                bIsFirstTimeLoad = false;
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "EnableDisableControls :" + ex.Message);
            }
        }
    }
}
