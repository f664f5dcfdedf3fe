/*
 * Drives the scaling-information page of a panel-meter configuration screen. The Load handler
 * takes a ProQ path (meter type 4) or a general path: it fills the wire-type, secondary-voltage
 * and frequency controls and hides the controls that do not apply. The checkbox, radio and combo
 * handlers write the user's choices straight into the configuration object shared through
 * _panelMeter.FObjController.FObjConfigurationData, and add or remove tab pages to match.
 * Validation results appear in a status label whose red or green state also sets the
 * page-supported flag. Several methods detach event handlers while they set controls, so these
 * changes made in code do not re-enter the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Evnevio.Components.Common;
using System.Drawing;
using System.Globalization;
using System.Resources;

using ObteVan;
using VelriNex;
using IxraRen;
using JalnoDor;
using Spark.Extensions;
using ESL.Hawk;


namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        int FStatusCode = -1;
        DesktopAgent _desktopAgent = new DesktopAgent(2, "MCubed", default(Modes), "");
        #region Constructor
        public ScalingInformationFrame(PanelMeterFrame panelMeterFrame)
        {
            try
            {
                // Both references are kept for the life of the frame. Every handler below reaches
                // the shared configuration through _panelMeter.
                _panelMeter = panelMeterFrame.PanelMeter;
                _panelMeterFrame = panelMeterFrame;
                InitializeComponent();
                // An alpha of 0 makes the colour fully transparent, so the help button's flat
                // border does not show.
                btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            }
            catch (Exception ex)
            {
                // Failures here are only logged, so the frame can still be shown with some
                // controls uninitialised.
                Logger.Log("ScalingInformationFrame", "ScalingInformationFrame :" + ex.Message);
            }
        }

        #endregion

        #region "LOAD"
        private void ScalingInformationFrame_Load(object sender, EventArgs e)
        {
            try
            {
                // ProQ path. Its order matters: the wire-type and current fields are filled before
                // the frequency, and both come before SetupValuesProQ(true) reads the controls.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)// 4=PROQ
                {
                    // Kept in the en_Culture field for later number formatting, independent of the
                    // user's regional settings.
                    en_Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
                    grpbxInputparam.Visible = false;
                    SetUpGUI();
                    // Starts in the non-error state, which also sets FIsScallingPageSupported to
                    // true.
                    SetStatusMessage(false);
                    EnableDisableControls();
                    setScalingDefaultValueProQ();
                    setFrequencyValueProQ();
                    SetupValuesProQ(true);
                    // ProQ chooses CT/VT behaviour through the disable checkboxes instead of the
                    // linear/non-linear radio buttons, so both radios are hidden and their tab
                    // swaps never run.
                    rdbLinear.Visible = false; rdbNonLinear.Visible = false;
                    chkbxDisableVTAdjustment.Text = resources.GetString("RS_DisableVTlinear_disable");
                    chkbxDisbaleCTNonlinear.Text = resources.GetString("RS_DisablenonlinearCT_disable");
                    chkCTPTCorrection.Text = resources.GetString("RS_chkCTPTCorrection_disable");
                    chkEnableLossCompensation.Text = resources.GetString("RS_chkEnableLossCompensation_disable");
                    // Reads the wire type read back from the meter (FReadCommissioningParameter),
                    // not the edited one. The null check keeps ToString from throwing when no read
                    // has filled it. For "LV (3P4W)", CT/PT correction and VT adjustment are
                    // locked.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                    {
                        chkCTPTCorrection.Enabled = false;
                        chkbxDisableVTAdjustment.Enabled = false;

                    }
                }
                else
                {
                    // General path: CT nonlinear and VT adjustment checkboxes are ProQ-only, so
                    // they are hidden further down.
                    grpbxInputparamProQ.Visible = false;
                    SetUpGUI();
                    SetupData();
                    SetLinearLimits();
                    setScalingDefaultValue();
                    SetScalingDefaultValues();
                    chkbxDisbaleCTNonlinear.Visible = false;
                    chkbxDisableVTAdjustment.Visible = false;

                }
                // Both flags are set on either path, but only if no earlier step threw; an
                // exception skips straight to the catch.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FSectionConfigured = true;
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsVisited = true;
                // Second ProQ pass hides the energy-register group, CT ratio, net-adjustment and
                // per-phase CT correction controls, none of which are used for ProQ.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)// 4=PROQ
                {
                    grpBxEnergyRegisters.Visible = false;
                    lblCT.Visible = false;
                    txtRatioCT1.Visible = false;
                    txtRatioCT2.Visible = false;
                    txtRatioCT3.Visible = false;
                    lblNetAdjustmnet1.Visible = false; lblNetAdjust2.Visible = false; lblNetAdjust3.Visible = false;
                    txtNetAdjust1.Visible = false; txtNetAdjust2.Visible = false; txtNetAdjust3.Visible = false;
                    lblNetAdjustUnit1.Visible = false; lblNetAdjustUnit2.Visible = false; lblNetAdjustUnit3.Visible = false;
                    chkbxApplyVTCorrToAll.Visible = false;
                    lblNewCT.Visible = false;
                    numupdownCTRatio1.Visible = false; numupdownCTRatio2.Visible = false; numupdownCTRatio3.Visible = false;
                    numupdownCTPhase1.Visible = false; numupdownCTPhase2.Visible = false; numupdownCTPhase3.Visible = false;
                    chkbxApplyCTCorrToAll.Visible = false;
                    lblNewNetAdjus1.Visible = false; lblNewNetAdjus2.Visible = false; lblNewNetAdjus3.Visible = false;
                    txtNewNetAdjus1.Visible = false; txtNewNetAdjus2.Visible = false; txtNewNetAdjus3.Visible = false;
                    lblNewNetAdjustUnit1.Visible = false; lbNewlNetAdjustUnit3.Visible = false; lbNewlNetAdjustUnit2.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "ScalingInformationFrame_Load :" + ex.Message);
            }
        }
        #endregion


        private void chkCTPTCorrection_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only ProQ meters drive the VT harmonics tab and the FIsCTVTProQDataSelected
                // flag; other types just record the checkbox state further down.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    if (chkCTPTCorrection.Checked)
                    {
                        // Checking disables VT harmonics: the stored harmonic list is dropped and
                        // the editable grid is unbound, so no earlier rows are kept.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
                        datagridVTHarmonicsProQEditable.DataSource = null;

                        // Removing a page that is not in the collection does nothing, so repeated
                        // checks are harmless.
                        tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);

                        // FIsCTVTProQDataSelected becomes 0 when CT nonlinear is also disabled.
                        // Otherwise it becomes 1 only if there are no CT adjustment rows (null or
                        // empty), and it is left unchanged when rows exist.
                        if (chkbxDisbaleCTNonlinear.Checked)
                        {
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                        }
                        else
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ == null || _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ.Count < 1)
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                            }
                        }

                    }
                    else
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = false;
                        // Unchecking re-enables VT harmonics with an empty, editable grid: rows
                        // are cleared, the view-only grid is unbound and adding rows is allowed
                        // again.
                        datagridVTHarmonicsProQEditable.Rows.Clear();
                        datagridVTHarmonicsProQViewOnly.DataSource = null;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
                        datagridVTHarmonicsProQEditable.Refresh();
                        datagridVTHarmonicsProQEditable.AllowUserToAddRows = true;


                        // Restores the VT harmonics tab that checking removed.
                        tbcCTVTAdjustment.TabPages.Add(tbPageVTHarmonics);

                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ != null)
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ.Count >= 2)
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                            }
                            else
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                            }
                        }
                        else
                        {
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                        }

                    }
                    // All three disable options are on, so there is nothing to correct. The CT/VT
                    // correction tab is removed and chkCTPT is cleared with its handler detached,
                    // so chkCTPT_CheckedChanged does not run for this change.
                    if (chkbxDisableVTAdjustment.Checked && chkCTPTCorrection.Checked && chkbxDisbaleCTNonlinear.Checked)
                    {
                        tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                        chkCTPT.CheckedChanged -= chkCTPT_CheckedChanged;
                        chkCTPT.Checked = false;
                        chkCTPT.CheckedChanged += chkCTPT_CheckedChanged;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                    }
                    // Any option still enabled: the tab is removed before it is added, so it
                    // appears once and moves to the end. chkCTPT is set silently, as above.
                    if (chkbxDisableVTAdjustment.Checked != true || chkCTPTCorrection.Checked != true || chkbxDisbaleCTNonlinear.Checked != true)
                    {
                        tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                        tbcScalingInformation.TabPages.Add(tcPageCTVTCorrection);
                        chkCTPT.CheckedChanged -= chkCTPT_CheckedChanged;
                        chkCTPT.Checked = true;
                        chkCTPT.CheckedChanged += chkCTPT_CheckedChanged;

                    }

                }
                else
                {
                    // Non-ProQ meters only mirror the checkbox into FApplyExCorrection; no tabs
                    // change.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FApplyExCorrection = chkCTPTCorrection.Checked;

                }


            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "chkCTPTCorrection_CheckedChanged :" + ex.Message);
            }
        }


        #region "cmbMeterWireType_SelectedIndexChanged"
        private void cmbMeterWireType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Disabled first and turned back on only by the meter-type switch below. Meter
                // types other than 0 to 4 leave it disabled.
                CmbSecondaryVoltage.Enabled = false;
                // A null selection makes ToString throw; the catch logs it and the rest of the
                // handler is skipped.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = cmbMeterWireType.SelectedItem.ToString();

                // Refilled before the note below reads the first and last items, so the range
                // shown belongs to the new wire type.
                FillSecondaryVoltageComboBox();

                // HV and 3P3W types need a primary voltage. It is taken from PrimaryVoltage, and
                // the text box is enabled and shown as a whole number in invariant format.
                if (cmbMeterWireType.SelectedItem.ToString() == "HV (3P3W)" || cmbMeterWireType.SelectedItem.ToString() == "3P3W" || cmbMeterWireType.SelectedItem.ToString() == "HV (3P4W)")
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = PrimaryVoltage;
                    lblSecondaryVoltage.Text = Convert.ToString(resources.GetString("LBL_SECVOLT"));
                    lblPVUnit.Enabled = true;
                    txtValbCS_PV.Enabled = true;
                    txtValbCS_PV.Text = Convert.ToString(Convert.ToInt32(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary), System.Globalization.CultureInfo.InvariantCulture);

                }
                // LV (3P4W) has no primary voltage. It is stored as 0 and the box is disabled. The
                // label depends on whether the meter supports an open voltage range.
                if (cmbMeterWireType.SelectedItem.ToString() == "LV (3P4W)")
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = 0;
                    txtValbCS_PV.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary.ToString();
                    lblSecondaryVoltage.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported ?
                                ResourceFile.Rx_ScallingInformation.LBL_SECVOLT : resources.GetString("LBL_SECVOLT_P_N");
                    lblPVUnit.Enabled = false;
                    txtValbCS_PV.Enabled = false;
                }

                // LV4 is handled like LV (3P4W) but always uses its own label.
                if (cmbMeterWireType.SelectedItem.ToString() == "LV4")
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = 0;
                    txtValbCS_PV.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary.ToString();
                    lblSecondaryVoltage.Text = ResourceFile.Rx_ScallingInformation.LBL_LV4VOLT;
                    lblPVUnit.Enabled = false;
                    txtValbCS_PV.Enabled = false;
                }

                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 4:
                        {
                            {
                                
                                lblSecondaryVNote.Visible = true;
                                CmbSecondaryVoltage.Enabled = true;
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                                {
                                    // The note shows the first and last list entries as the
                                    // allowed range. With open-range support ".00" is appended,
                                    // e.g. items 57 and 240 give "57.00" and "240.00".
                                    lblSecondaryVNote.Text = string.Format(ResourceFile.Rx_ScallingInformation.LBL_SecondaryVNote, CmbSecondaryVoltage.Items[0] + ".00", CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1] + ".00");
                                }

                                else
                                {
                                    lblSecondaryVNote.Text = String.Format(resources.GetString("LBL_SecondaryVNote"), CmbSecondaryVoltage.Items[0], CmbSecondaryVoltage.Items[CmbSecondaryVoltage.Items.Count - 1]);
                                }

                                // Types 1 and 4 also refresh the energy-register roll-over
                                // display, which depends on the wire type and voltage just chosen.
                                ShowEnergyRegisterRollOverValue();
                                break;
                            }
                        }
                    // These types only get the secondary-voltage combo enabled again, with no note
                    // or roll-over update.
                    case 0:
                    case 2:
                    case 3:
                        {
                            CmbSecondaryVoltage.Enabled = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "cmbMeterWireType_SelectedIndexChanged :" + ex.Message);
            }

        }
        #endregion

        private int ValidateRecords(VelriNex.CommonClass.ValidateScalingParameter ObjVSP)
        {
            // The call sits outside the try, so an exception from ValidateRecord reaches the
            // caller instead of being logged here.
            int StatusCode = _panelMeter.FObjController.ValidateRecord<VelriNex.CommonClass.ValidateScalingParameter>(ObjVSP, 11);
            try
            {
                // 0 means the record passed. Any other code is turned into a user message through
                // the result-code table, and the code is returned so the caller can act on it.
                if (StatusCode == 0)
                {
                    SetStatusMessage(false);
                  
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(StatusCode);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "ValidateRecords :" + ex.Message);
            }
            return StatusCode;
        }

        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                // Fading is turned off so the message stays until the next call replaces it.
                FdgLblErrorMsg.FadingEnabled = false;
                if (Aflag)
                {
                    // Error state: only the colour and flag change here. The text is set by the
                    // caller afterwards, as ValidateRecords does.
                    FdgLblErrorMsg.ForeColor = Color.Red;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported = false;
                }
                else
                {
                    // Success state: green with the standard resource text, and the page is marked
                    // supported again.
                    FdgLblErrorMsg.ForeColor = Color.Green;
                    FdgLblErrorMsg.Text = resources.GetString("LBL_IBASIC");

                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported = true;
                }


            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "SetStatusMessage :-" + ex.Message);
            }
        }
        /// <summary>
        /// Returns true for keys that should be blocked, despite the name. For example, with "12.5"
        /// in the box, '.' returns true, 'a' returns true, '7' returns false and backspace (8)
        /// returns false.
        /// </summary>
        private Boolean AllowIntegers(object sender, KeyPressEventArgs e)
        {
            Boolean Allow = false;
            try
            {
                // The cast to TextBox happens only for '.', because && stops early. A sender that
                // is not a TextBox throws, is logged, and the method returns false.
                if ((e.KeyChar == '.') && ((TextBox)sender).Text.Contains(e.KeyChar))
                {
                    Allow = true;
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '.' && e.KeyChar != 8))
                {
                    Allow = true;
                }
                else
                {
                    Allow = false;
                }
            }
            catch (Exception ex)
            {

                Logger.Log("ScalingInformationFrame", "AllowIntegers :" + ex.Message);
            }
            return Allow;
        }

     

        #region "setScalingDefaultValue"
        private void setScalingDefaultValue()
        {
            try
            {
                // Rebuilt from the commissioning wire-type list each time, so earlier entries do
                // not pile up.
                cmbMeterWireType.Items.Clear();
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Count; i++)
                {
                    cmbMeterWireType.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList[i].ToString());
                }
                // An empty wire-type list makes this throw. The catch logs it and the
                // secondary-voltage fill and SetUpValues are skipped.
                cmbMeterWireType.SelectedIndex = 0;
                FillSecondaryVoltageComboBox();             
                // Runs after the combos are filled, so the values it sets line up with the
                // selected wire type and voltage list.
                SetUpValues(true);
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "setScalingDefaultValue :" + ex.Message);
            }
        }
        #endregion


        #region ProQ Scaling
        /// <summary>
        /// setFrequencyValueProQ()
        /// </summary>

        private void setFrequencyValueProQ()
        {
            try
            {
                // Only 50 and 60 are offered, and 50 is the default.
                cmbFrequency.Items.Clear();
                cmbFrequency.Items.Add("50");
                cmbFrequency.Items.Add("60");
                cmbFrequency.SelectedIndex = 0;
                // Written after the selection, so the stored frequency is 50 whatever a
                // SelectedIndexChanged handler did during the change.
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency = 50;
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "setFrequencyValueProQ :" + ex.Message);
            }
        }

        private void setScalingDefaultValueProQ()
        {
            try
            {
                // Five handlers are detached while the ProQ fields are loaded from the
                // configuration, so these writes do not feed back into it. Removing a new delegate
                // works because delegates compare equal by target and method.
                txtPVProq.TextChanged -= new EventHandler(txtPVProq_TextChanged);
                cmbFrequency.SelectedIndexChanged -= new EventHandler(cmbFrequency_SelectedIndexChanged);
                CmbSecondaryVoltageProQ.TextChanged -= new EventHandler(CmbSecondaryVoltageProQ_TextChanged);
                txtPCProq.TextChanged -= new EventHandler(txtPCProq_TextChanged);
                txtSCProq.TextChanged -= new EventHandler(txtSCProq_TextChanged);

                cmbMeterWireTypeProQ.Items.Clear();
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Count; i++)
                {
                    cmbMeterWireTypeProQ.Items.Add(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList[i].ToString());
                }
                cmbMeterWireTypeProQ.SelectedIndex = 0;
                // Shares the secondary-voltage fill with the general path.
                FillSecondaryVoltageComboBox();

                txtPVProq.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq);
                txtPCProq.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq);
                txtSCProq.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq);

                lblMaxcurrentProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq.ToString() + " A";
                // Max current as a percentage of secondary current, rounded to a whole number: 6 A
                // over 5 A gives 6 * 100 / 5 = 120. The arithmetic is floating point, so a zero
                // secondary current gives a non-finite value instead of an exception.
                cmbxMaxCurrentProq.Text = Math.Round((double)(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq * 100f / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq), 0).ToString();
                // The nominal and basic-current fields show the same values just loaded into the
                // primary and secondary boxes.
                txtNominalCurrentProq.Text = txtPCProq.Text;
                txtNominalVoltageProq.Text = txtPVProq.Text;
                txtBCProq.Text = txtSCProq.Text;

                // Reattached only after every field is set, so later user edits reach the
                // configuration again.
                txtPVProq.TextChanged += new EventHandler(txtPVProq_TextChanged);
                cmbFrequency.SelectedIndexChanged += new EventHandler(cmbFrequency_SelectedIndexChanged);
                CmbSecondaryVoltageProQ.TextChanged += new EventHandler(CmbSecondaryVoltageProQ_TextChanged);
                txtPCProq.TextChanged += new EventHandler(txtPCProq_TextChanged);
                txtSCProq.TextChanged += new EventHandler(txtSCProq_TextChanged);

            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "setScalingDefaultValueProQ :" + ex.Message);
            }
        }

        #endregion
        #region Linera Non Linear

        double[] FixedNonLinearValues = { 8.33, 4.165, 2.0825, 1.0412, 0.5206, 0.2603, 0.1301, 0.0650, 0.0325, 0.0163, 0.0081, 0.0041 };
        int[] MaxCurrentPercentageArray = { 100, 120, 200, 500, 1000 };
        string cmbSecondaryText = "";


        private void rdbLinear_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both radios raise CheckedChanged when the choice switches, so the work is done
                // only by the one being checked.
                if (rdbLinear.Checked)
                {
                    tbcCTVTAdjustment.TabPages.Add(tbPageLinear);
                    tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);
                    // true stores the linear choice. The non-linear handler stores false.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "rdbLinear_CheckedChanged :" + ex.Message);
            }
        }


        private void rdbNonLinear_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbNonLinear.Checked)
                {
                    // Swaps the tabs the other way, so only one of the linear and non-linear pages
                    // is present at a time.
                    tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                    tbcCTVTAdjustment.TabPages.Add(tbPageNonLinear);
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "rdbNonLinear_CheckedChanged :" + ex.Message);
            }
        }




        #endregion

        private void chkScaling_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkScaling.Checked)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)// 4=PROQ
                    {
                        // Both meter types restore the scaling tab and set the page flag. ProQ
                        // also re-enables chkCTPT, but not the three ProQ disable checkboxes that
                        // unchecking turned off.
                        tbcScalingInformation.TabPages.Add(tcPageScaling);
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported = true;
                        chkTransformerCompensation.Enabled = true;
                        chkCTPT.Enabled = true;
                      
                    }
                    else
                    {
                        tbcScalingInformation.TabPages.Add(tcPageScaling);
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported = true;
                        chkTransformerCompensation.Enabled = true;
                   
                    }
                }
                else
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)// 4=PROQ
                    {
                        // These handlers are not detached, so clearing the checkboxes runs their
                        // CheckedChanged handlers before the controls are disabled.
                        chkCTPT.Checked = false;
                        chkTransformerCompensation.Checked = false;
                        chkTransformerCompensation.Enabled = false;
                        chkCTPT.Enabled = false;
                        chkbxDisableVTAdjustment.Enabled = false;
                        chkbxDisbaleCTNonlinear.Enabled = false;
                        chkCTPTCorrection.Enabled = false;
                      
                    }
                    // For every meter type, turning scaling off removes the tab and marks the page
                    // unsupported.
                    tbcScalingInformation.TabPages.Remove(tcPageScaling);
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "chkScaling_CheckedChanged :" + ex.Message);
            }
        }
    }
}
