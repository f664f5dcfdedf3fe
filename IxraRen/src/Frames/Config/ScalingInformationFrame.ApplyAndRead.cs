/*
 * Handles the Scaling Information frame's CT/PT option toggle, its Apply and Read buttons, and the
 * modal status dialog that both buttons drive. Apply picks a section number for the access-level
 * check, validates the measuring-power limits and asks the user to confirm. It then starts
 * SetConfigurationData on a background thread while SetUpProgress holds a modal status form open.
 * Read starts GetConfigurationData the same way. Each callback marshals back to the UI thread with
 * Invoke to fill in success or failure status, and a successful read also refreshes the controls.
 * The methods share frmStatus, FStatusCode, the delegate fields and the configuration model under
 * _panelMeter.FObjController.FObjConfigurationData.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Evnevio.Components.Common;
using JalnoDor;
using IxraRen.Forms;
using VelriNex;
using PririNo;
using ZalviLin;
using Spark.Extensions;
using System.Data;

#endregion

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// This class contains the properties and methods related to Scaling Information frame.
    /// </summary>
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        /// <summary>
        /// Keeps the CT/VT correction tab pages, the related checkboxes and the model flags in step
        /// with chkCTPT. When the meter type value is 4 it works with the sub-tab set that includes
        /// the CT adjustment and VT harmonics pages. For other meter types it follows the
        /// linear/non-linear radio buttons. Any exception is logged and swallowed, so a failure
        /// partway through can leave tabs and flags only partly updated.
        /// </summary>
        private void chkCTPT_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    if (chkCTPT.Checked)
                    {
                        // All four sub-tabs are removed before any are re-added, which fixes their
                        // order as Linear, CT adjustment, VT harmonics and keeps a page from
                        // appearing twice, whatever was shown before. The non-linear page is not
                        // re-added on this meter type.
                        tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);

                        tbcScalingInformation.TabPages.Add(tcPageCTVTCorrection);

                        tbcCTVTAdjustment.TabPages.Add(tbPageLinear);
                        tbcCTVTAdjustment.TabPages.Add(tbPageCTAdjusmentProQ);
                        tbcCTVTAdjustment.TabPages.Add(tbPageVTHarmonics);

                        chkbxDisableVTAdjustment.Enabled = true;
                        chkbxDisbaleCTNonlinear.Enabled = true;
                        chkCTPTCorrection.Enabled = true;

                        // The handlers are detached while these checkboxes are set from code,
                        // because assigning Checked raises CheckedChanged and the handlers would
                        // otherwise run and change the model on their own. They are attached again
                        // after the block.
                        this.chkbxDisableVTAdjustment.CheckedChanged -= new System.EventHandler(this.chkbxDisableVTAdjustment_CheckedChanged);
                        this.chkbxDisbaleCTNonlinear.CheckedChanged -= new System.EventHandler(this.chkbxDisbaleCTNonlinear_CheckedChanged);
                        this.chkCTPTCorrection.CheckedChanged -= new System.EventHandler(this.chkCTPTCorrection_CheckedChanged);

                        if (chkbxDisableVTAdjustment.Checked = true)
                        {
                            if (chkbxDisbaleCTNonlinear.Checked = true)
                            {
                                if (chkCTPTCorrection.Checked = true)
                                {
                                    chkbxDisableVTAdjustment.Checked = false;
                                    chkbxDisbaleCTNonlinear.Checked = false;
                                    chkCTPTCorrection.Checked = false;

                                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = false;
                                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = false;
                                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = false;

                                }
                               

                            }
                        }
                        this.chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(this.chkbxDisableVTAdjustment_CheckedChanged);
                        this.chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(this.chkbxDisbaleCTNonlinear_CheckedChanged);
                        this.chkCTPTCorrection.CheckedChanged += new System.EventHandler(this.chkCTPTCorrection_CheckedChanged);
                        // For the wire type "LV (3P4W)", the linear and VT harmonics tabs are
                        // taken off again, the VT-adjustment and correction boxes are forced on
                        // and locked, and the VT flags are set true. With any other wire type, or
                        // with no selection, the tabs added above stay.
                        if (cmbMeterWireTypeProQ.SelectedItem != null)
                        {
                            if (cmbMeterWireTypeProQ.SelectedItem.ToString() == "LV (3P4W)")
                            {
                                tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                                tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                                // Each forced value is set inside its own detach/attach pair, so
                                // only the model assignments below record the change and the
                                // boxes' own handlers do not run.
                                this.chkbxDisableVTAdjustment.CheckedChanged -= new System.EventHandler(this.chkbxDisableVTAdjustment_CheckedChanged);
                                chkbxDisableVTAdjustment.Checked = true;
                                this.chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(this.chkbxDisableVTAdjustment_CheckedChanged);

                                this.chkCTPTCorrection.CheckedChanged -= new System.EventHandler(this.chkCTPTCorrection_CheckedChanged);
                                chkCTPTCorrection.Checked = true;
                                this.chkCTPTCorrection.CheckedChanged += new System.EventHandler(this.chkCTPTCorrection_CheckedChanged);


                                chkbxDisableVTAdjustment.Enabled = false;
                                chkCTPTCorrection.Enabled = false;

                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = true;
                            }
                        }

                        // These flags are what applyBtn_Click_1 later reads to choose
                        // CTVTAdjustment as the section, and what GetConfiguredSectionDetails
                        // reads to pick the "Linear" wording.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = true;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear = true;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 1;
                    }
                    else
                    {
                        // On uncheck, the correction page and every sub-tab are removed, so no
                        // CT/VT page stays visible until the box is checked again.
                        tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                        tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);

                        // Same detach/set/attach pattern as above, so clearing each box does not
                        // run its handler.
                        chkbxDisableVTAdjustment.CheckedChanged -= new System.EventHandler(this.chkbxDisableVTAdjustment_CheckedChanged);
                        chkbxDisableVTAdjustment.Checked = false;
                        chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(this.chkbxDisableVTAdjustment_CheckedChanged);

                        chkbxDisbaleCTNonlinear.CheckedChanged -= new System.EventHandler(this.chkbxDisbaleCTNonlinear_CheckedChanged);
                        chkbxDisbaleCTNonlinear.Checked = false;
                        chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(this.chkbxDisbaleCTNonlinear_CheckedChanged);

                        chkCTPTCorrection.CheckedChanged -= new System.EventHandler(this.chkCTPTCorrection_CheckedChanged);
                        chkCTPTCorrection.Checked = false;
                        chkCTPTCorrection.CheckedChanged += new System.EventHandler(this.chkCTPTCorrection_CheckedChanged);

                        chkbxDisableVTAdjustment.Enabled = false;
                        chkbxDisbaleCTNonlinear.Enabled = false;
                        chkCTPTCorrection.Enabled = false;

                        // The two ProQ adjustment lists are set to null, so code that reads them
                        // later finds no CT adjustment or VT harmonic data.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear = false;
                        
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = false;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
                    }
                }
                else
                {
                    // Other meter types use one tab per mode, chosen by rdbLinear or rdbNonLinear,
                    // and also mark the scaling section as configured.
                    if (chkCTPT.Checked)
                    {
                        tbcScalingInformation.TabPages.Add(tcPageCTVTCorrection);
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = true;

                        rdbLinear.Enabled = true;
                        rdbNonLinear.Enabled = true;
                        chkCTPTCorrection.Enabled = true;

                        // Only the page for the selected mode stays, and the Contains guard keeps
                        // it from being added twice. If neither radio button is checked, the
                        // sub-tabs and FEnableLinearNonLinear are left as they were.
                        if (rdbLinear.Checked)
                        {
                            if (!tbcCTVTAdjustment.TabPages.Contains(tbPageLinear))
                            {
                                tbcCTVTAdjustment.TabPages.Add(tbPageLinear);
                            }
                            tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);

                            // A true value means linear mode. applyBtn_Click_1 uses false,
                            // together with page support, to choose the CTVTAdjustment section
                            // number.
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear = true;
                        }

                        else if (rdbNonLinear.Checked)
                        {
                            tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                            if (!tbcCTVTAdjustment.TabPages.Contains(tbPageNonLinear))
                            {
                                tbcCTVTAdjustment.TabPages.Add(tbPageNonLinear);
                            }
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear = false;
                        }
                    }
                    else
                    {
                        // Unlike the type-4 branch, the handler stays attached here, so clearing
                        // the correction box also runs chkCTPTCorrection_CheckedChanged.
                        chkCTPTCorrection.Checked = false;
                        chkCTPTCorrection.Enabled = false;
                        rdbLinear.Enabled = false;
                        rdbNonLinear.Enabled = false;
                        tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                        // With the CT/PT page off, the section counts as configured only through
                        // scaling page support, as the next test decides.
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = false;

                        // if Scaling page supported then section.IsConfigured = true
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported)
                        {
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                        }
                        else
                        {
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = false;
                        }
                    }
                }
            }

            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "chkCTPT_CheckedChanged :" + ex.Message); }
        }

        /// <summary>
        /// CheckedChanged is raised both when a radio button becomes checked and when it becomes
        /// unchecked. Each time, the unit labels are refreshed first and then the linear limits.
        /// </summary>
        private void rdbtnMinute_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ChangeDisplayPhaseUnits();
                SetLinearLimits();
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "rdbtnMinute_CheckedChanged :" + ex.Message); }
        }

        /// <summary>
        /// Same steps as rdbtnMinute_CheckedChanged, so switching units through either button gives
        /// the same refresh.
        /// </summary>
        private void rdbtnCentiRadians_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ChangeDisplayPhaseUnits();
                SetLinearLimits();
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "rdbtnCentiRadians_CheckedChanged :" + ex.Message); }
        }

        /// <summary>
        /// Builds the text of the Yes/No confirmation shown before apply, from the model flags and
        /// the chkCTPT, chkTransformerCompensation and chkScaling states. On an exception the catch
        /// logs it and the text built so far is returned, possibly without the "You are applying"
        /// prefix.
        /// </summary>
        private string GetConfiguredSectionDetails()
        {
            string Details = "";
            string Warning = "";
            try
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported)
                {
                    // The trailing "&" joins the ratio text to a correction description that may
                    // follow. It is removed below if no "Linear" text is appended.
                    Details = "CT/VT Ratio &";
                }
                // The correction wording appears only when the page is supported and chkCTPT is
                // enabled; a disabled box suppresses it even when the flag is set.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported && chkCTPT.Enabled)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear)
                    {
                        Details += " Linear CT/VT Correction.";
                    }
                    else
                    {
                        Details += " Non-Linear CT Correction.";
                    }
                    // FApplyExCorrection decides only the wording about whether the change affects
                    // measuring results; it does not change what is written.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FApplyExCorrection)
                    {
                        Details += Environment.NewLine + "CT/VT correction is enabled, The changes will affect the measuring result.";
                    }
                    else
                    {
                        Details += Environment.NewLine + "CT/VT correction is disabled, The changes will not affect the measuring result.";
                    }
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsTransformerCompensationSupported && chkTransformerCompensation.Checked)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation)
                    {
                        Details += Environment.NewLine + "Power transformer loss compensation is enabled, The changes will affect the measuring result.";
                    }
                    else
                    {
                        Details += Environment.NewLine + "Power transformer loss compensation is disabled, The changes will not affect the measuring result.";
                    }
                }
                // The reset warning is added only when chkScaling is checked, and it is placed
                // after the section details.
                if (chkScaling.Checked)
                {
                    Warning = "Changing of CT/VT ratio input value will reset existing meter data." + Environment.NewLine;
                }
                Details = "You are applying " + Details + Environment.NewLine + Warning + Environment.NewLine + "Do you want to continue?";
                // Example: with only scaling supported, Details is "You are applying CT/VT Ratio
                // &..." and holds no "Linear", so " &" becomes "." and reads "CT/VT Ratio.".
                // "Non-Linear CT Correction." also contains "Linear", so in that case the "&" is
                // kept.
                if (!Details.Contains("Linear"))
                {
                    Details = Details.Replace(" &", ".");
                }
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "GetConfiguredSectionDetails :" + ex.Message); }
            return Details;
        }

        /// <summary>
        /// Apply flow: choose the section number for the access check, check the port and the
        /// access level, validate power limits per meter family, read the pre-apply section status,
        /// confirm with the user, then start the asynchronous write. Each failed check shows its
        /// message and returns without writing.
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            try
            {
                // SectionNo is used only by the access-level check below; every write this method
                // starts passes Section.Scaling.
                int SectionNo = (int)Section.Scaling;
                // For non-ProQ meters, a supported CT/PT page in non-linear mode
                // (FEnableLinearNonLinear false) needs the CTVTAdjustment access level.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported && !_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear)
                {
                    SectionNo = (int)Section.CTVTAdjustment;
                }
                // In PROQ Meter if Section is CTAdjusment1, CTAdjustment2, VTAdjustment and VTHarmonics then SectionNumber is CTVTAdjustment
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterTypeProQ.ProQ)
                {
                    // On ProQ, a supported CT/PT page always needs CTVTAdjustment. Without it,
                    // CTVTAdjustment is still chosen when all three ProQ disable flags are true.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported)
                    {
                        SectionNo = (int)Section.CTVTAdjustment;
                    }
                    else
                    {
                        if (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported)
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ)
                            {
                                SectionNo = (int)Section.CTVTAdjustment;
                            }
                        }
                    }
                }

                // A value of -1 clears the main form's progress status before any check runs.
                UpdateProgressStatusPlugIn(-1);

                // If the port is busy, the busy dialog is shown and nothing is sent.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    CommsBusyState((int)OperationType.ScalingApplicationOperation);
                    return;
                }

                if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(SectionNo))
                {
                    // FStatusCode must be set before SetFailureStatus, because that method builds
                    // its status text from FStatusCode.
                    FStatusCode = (int)StatusMessage.AccessLevelNotSufficient;
                    SetFailureStatus((int)OperationType.ScalingApplicationOperation);
                    // No new status form is created on this path; the existing frmStatus instance
                    // is filled and shown.
                    frmStatus.ShowDialog();
                    return;
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterTypeProQ.ProQ)
                {
                    if (cmbMeterWireTypeProQ.SelectedItem.ToString() != "LV (3P4W)")
                    {
                        // Parsing uses InvariantCulture, so "." is the decimal separator whatever
                        // the OS locale. Non-numeric text throws here, the catch below logs it,
                        // and nothing is applied.
                        double PVProq = Convert.ToDouble(txtPVProq.Text, CultureInfo.InvariantCulture);
                        double PCProq = Convert.ToDouble(txtPCProq.Text, CultureInfo.InvariantCulture);
                        // This is √3 × primary voltage × primary current. Example: 400000 × 20000
                        // × 1.732 ≈ 1.386e10, which is under 14.4e9 and passes. 400000 × 25000 ×
                        // 1.732 ≈ 1.732e10 fails.
                        double PVxPC = 1.732050808 * PVProq * PCProq;
                        double VxCClimit = 14.4 * 1000000000;
                        // The comparison is strictly less-than, so a product of exactly 14.4e9 is
                        // rejected.
                        if (PVxPC < VxCClimit)
                        {
                            FdgLblErrorMsg.ForeColor = System.Drawing.Color.Green;
                        }
                        else
                        {
                            // On ProQ, a failed limit check is reported in the frame's label
                            // rather than in a message box, and focus moves to the wire-type
                            // combo.
                            FdgLblErrorMsg.ForeColor = Color.Red;
                            FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");
                            cmbMeterWireTypeProQ.Focus();
                            return;
                        }
                    }
                    else
                    {
                        double CmbSecondaryVoltagePROQ = Convert.ToDouble(CmbSecondaryVoltageProQ.Text, CultureInfo.InvariantCulture);
                        double PCProq = Convert.ToDouble(txtPCProq.Text, CultureInfo.InvariantCulture);
                        // The LV (3P4W) case uses 3 × secondary voltage × primary current.
                        // Example: 3 × 230 × 2000 = 1,380,000, which is far below the limit.
                        double VxCproq = 3 * CmbSecondaryVoltagePROQ * PCProq;
                        double VCproqlimit = 14.4 * 1000000000;
                        if (VxCproq < VCproqlimit)
                        {
                            FdgLblErrorMsg.ForeColor = System.Drawing.Color.Green;
                        }
                        else
                        {
                            FdgLblErrorMsg.ForeColor = Color.Red;
                            FdgLblErrorMsg.Text = resources.GetString("MeasuringPowerLimitValidationMessage");
                            cmbMeterWireTypeProQ.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    // Non-ProQ meters leave the power-limit check to the controller's
                    // DiagnoseScalingDetails and show a warning box when it fails.
                    if (!_panelMeter.FObjController.DiagnoseScalingDetails())
                    {
                        MessageBox.Show(resources.GetString("MeasuringPowerLimitValidationMessage"), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbMeterWireType.Focus();
                        return;
                    }
                }

                // The extra CT/VT ratio power check runs only for the SevenSeries version ID on
                // non-ProQ meters.
                if ((_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FVersionTypeID == Convert.ToInt32(SEMSMeterStandardType.SevenSeries)) && (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)SEMMeterTypeProQ.ProQ))
                {
                    if (!_panelMeter.FObjController.ScalingCalculatedPowerValue())
                    {
                        MessageBox.Show(resources.GetString("CTVTRatioValidationMessage"), resources.GetString("LBL_WARNING"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbMeterWireType.Focus();
                        return;
                    }
                }

                // SectionStatusBeforeApplyingTar fills this list by ref with
                // section-number/status-code pairs. It is read only when that call returns false.
                var sectionStatus = new List<KeyValuePair<int, int>>();
                if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)Section.Scaling,ref sectionStatus))
                {
                    if (chkScaling.Checked)
                    {
                        // For the HV3P3W and Simulator3P3W wire types, an OK-only information box
                        // is shown before the usual Yes/No confirmation, and the write starts only
                        // after both.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == SEMMeterWire.HV3P3W || _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType == SEMMeterWire.Simulator3P3W)
                        {
                            // MessageBoxDefaultButton.Button2 makes No the default, so pressing
                            // Enter cancels the apply.
                            if ((MessageBox.Show(resources.GetString("ValidationMessage1") + " " + Environment.NewLine + resources.GetString("ValidationMessage2") + Environment.NewLine + resources.GetString("ValidationMessage3"), resources.GetString("LBL_INFORMATION"), MessageBoxButtons.OK, MessageBoxIcon.Information)==DialogResult.OK)
                                && (MessageBox.Show(GetConfiguredSectionDetails(), resources.GetString("LBL_INFORMATION"), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
                                {
                                    // BeginInvoke runs SetConfigurationData on a thread-pool
                                    // thread, and SetConfigurationCallBack runs there when it
                                    // finishes. Invoking SetUpProgress from the UI thread runs it
                                    // at once and blocks in ShowDialog until the callback's status
                                    // update closes or finishes the form.
                                    _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                                    _SetConfigurationDelegate.BeginInvoke((int)Section.Scaling, new AsyncCallback(SetConfigurationCallBack), null);
                                    this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                                    this.Invoke(this.UpdateProgressFormDelegate, (int)OperationType.ScalingApplicationOperation);
                                }
                        }
                        else if (MessageBox.Show(GetConfiguredSectionDetails(), resources.GetString("LBL_INFORMATION"), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                            _SetConfigurationDelegate.BeginInvoke((int)Section.Scaling, new AsyncCallback(SetConfigurationCallBack), null);
                            this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                            this.Invoke(this.UpdateProgressFormDelegate, (int)OperationType.ScalingApplicationOperation);
                        }
                    }
                    else if (MessageBox.Show(GetConfiguredSectionDetails(), resources.GetString("LBL_INFORMATION"), MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                        _SetConfigurationDelegate.BeginInvoke((int)Section.Scaling, new AsyncCallback(SetConfigurationCallBack), null);
                        this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                        this.Invoke(this.UpdateProgressFormDelegate, (int)OperationType.ScalingApplicationOperation);
                    }
                }
                else
                {
                    // FirstOrDefault returns 0 when no entry carries the scaling section's struct
                    // number. That value then goes through the same comparisons as any other code.
                    var Exception = (from row in sectionStatus where row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber select row.Value).FirstOrDefault();
                    if (Exception == (int)StatusMessage.ScallingPageNotDefined)
                    {
                        FStatusCode = (int)StatusMessage.ScallingPageNotDefined;
                    }
                    else if (Exception == (int)StatusMessage.CTVTPageNotDefined)
                    {
                        FStatusCode = (int)StatusMessage.CTVTPageNotDefined;
                    }
                    else
                    {
                        // Any code other than the two page-not-defined codes is reported as a
                        // general TAR application failure.
                        FStatusCode = (int)StatusMessage.TARApplicationFailure;
                    }
                    SetFailureStatus((int)OperationType.ScalingApplicationOperation);
                    frmStatus.ShowDialog();
                }
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "applyBtn_Click_1 :" + ex.Message); }
        }

        /// <summary>
        /// Read flow: reset the status, check the port, then start an asynchronous read whose form
        /// depends on the meter type. The result arrives in ReadConfigurationCallBack.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            try
            {
                #region TAR is not done

                //Update progress status on the mainform for null meter status
                UpdateProgressStatusPlugIn(-1);

                //Check for comport busy, if busy display busy message and return 
                if (!_panelMeter.FObjController.CheckComport())
                {
                    CommsBusyState((int)OperationType.ScalingReadOperation);
                    return;
                }

                #endregion TAR is not done

                #region TAR is done

               
                // Meter type value 1 reads the list of sections built for ProQScaling through the
                // array delegate. Every other value reads the single Scaling section.
                // ReadConfigurationCallBack must split on the same value to call EndInvoke on the
                // right delegate field.
                int MeterVersionID = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                switch (MeterVersionID)
                {
                    case 1:
                        var sectionVisualizeListProQ = _panelMeter.FObjController.MakeListOfSectionsToRead((int)Section.ProQScaling);
                        _GetConfigurationDelegateArray = new delegateGetConfig(_panelMeter.FObjController.GetConfigurationData);
                        _GetConfigurationDelegateArray.BeginInvoke(sectionVisualizeListProQ, new AsyncCallback(ReadConfigurationCallBack), null);
                        break;
                    default:
                        _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
                        _GetConfigurationDelegate.BeginInvoke((int)Section.Scaling, new AsyncCallback(ReadConfigurationCallBack), null);
                        break;
                }
                //Set the progress form
                this.UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);

                //Invoke update progress form
                this.Invoke(this.UpdateProgressFormDelegate, (int)OperationType.ScalingReadOperation);

                #endregion TAR is done
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "readBtn_Click_1 :" + ex.Message); }
        }

        /// <summary>
        /// Runs on the background thread when SetConfigurationData finishes. It takes the result
        /// code with EndInvoke, then updates the UI only through Invoke.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                //Get the result from the function
                int Result = _SetConfigurationDelegate.EndInvoke(ar);

                // FStatusCode is stored so that SetFailureStatus can show the message for this
                // exact code.
                FStatusCode = Result;

                //If successful
                if (Result == 0)
                {
                    //Added for HPQC 1342 : Invalid Time error being shown after factory reset
                    System.Threading.Thread.Sleep(5000);

                    // SetSuccessStatus sets the form's DialogResult, which closes the modal dialog
                    // opened by SetUpProgress. On failure the dialog stays open with OK enabled.
                    // The 5-second sleep before this runs on the worker thread, so the UI keeps
                    // pumping messages during it.
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
                }
                // Invoke marshals the status update onto the UI thread and waits for it, since
                // frmStatus can only be touched there.
                this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ScalingApplicationOperation);

                #region Added to update The Number of Scaling Parameters when a new config file is applied in File Configuration, PROQ-WH
                // The meter status details are refreshed after every apply, whether it succeeded
                // or failed, because the count of scaling parameters can change.
                var DataRate = _panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData, false, false, "");
                this.UpdateMeterStatusDetailPlugIn(DataRate);
                #endregion

                //Set the result details to the main form
                this.UpdateProgressStatusPlugIn(Result);
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "SetConfigurationCallBack :" + ex.Message); }
        }

        //To display the progress of the operation
        public void SetUpProgress(int OpnCode)
        {
            try
            {
                string operationDescription = "";
                string statusDescription = "";
                string resultDescription = "";

                //Show connection status frame
                frmStatus = new IxraRen.Forms.ConnectionStatusForm();

                // A new ConnectionStatusForm replaces any earlier frmStatus.
                // OperationTypeDescription fills the three texts by ref for the operation code.
                // The ShowDialog that follows blocks this call until the form closes, which keeps
                // the calling button handler waiting.
                ZalviLin.OperationTypeDescription.SetUpProgress(OpnCode, ref operationDescription, ref statusDescription, ref resultDescription);

                //Set values to frame
                frmStatus.SetOperationMessage(operationDescription);
                frmStatus.SetStatusMessage(statusDescription);
                frmStatus.SetResultMessage(resultDescription);

                //Show frame
                frmStatus.ShowDialog();
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "SetUpProgress :" + ex.Message); }
        }

        //To display success status of the operation
        public void SetSuccessStatus(int OpnCode)
        {
            try
            {
                string operationDescription = "";
                string statusDescription = "";
                string resultDescription = "";

                // Fills the open frmStatus with the success texts for the operation code. It must
                // run after SetUpProgress has created and shown the form.
                ZalviLin.OperationTypeDescription.SetUpSuccess(OpnCode, ref operationDescription, ref statusDescription, ref resultDescription);

                //Set values to frame
                frmStatus.SetOperationMessage(operationDescription);
                frmStatus.SetStatusMessage(statusDescription);
                frmStatus.SetResultMessage(resultDescription);

                // The progress picture stops and OK is enabled. Setting DialogResult on a modal
                // form closes it, which releases the ShowDialog in SetUpProgress.
                frmStatus.FPict.Enabled = false;
                frmStatus.FButtonOK.Enabled = true;
                frmStatus.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "SetSuccessStatus :" + ex.Message); }
        }

        //To display failure status of the operation
        public void SetFailureStatus(int Opncode)
        {
            try
            {
                string operationDescription = "";
                string statusDescription = "";
                string resultDescription = "";

                ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref operationDescription, ref statusDescription, ref resultDescription);

                //Set values to frame
                frmStatus.SetOperationMessage(operationDescription);

                // The generic status text from SetUpFailure is replaced with the message for
                // FStatusCode, so callers must set FStatusCode first.
                statusDescription = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);

                frmStatus.SetStatusMessage(statusDescription);
                frmStatus.SetResultMessage(resultDescription);

                // Unlike the success path, DialogResult is not set here, so the form stays open
                // until the user presses OK.
                frmStatus.FPict.Enabled = false;
                frmStatus.FButtonOK.Enabled = true;
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "SetFailureStatus :" + ex.Message); }
        }

        //To display communication part is busy status of the operation
        public void CommsBusyState(int Opncode)
        {
            // Shows a failure dialog when the communication port is busy. It has no try/catch, so
            // any exception reaches the calling button handler's catch.
            string operationDescription = "";
            string statusDescription = "";
            string resultDescription = "";

            //Show connection status frame
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();

            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref operationDescription, ref statusDescription, ref resultDescription);

            //Set values to frame
            frmStatus.SetOperationMessage(operationDescription);

            // The status text always comes from the OperationFailed code, not from FStatusCode.
            statusDescription = ZalviLin.StatusMessageDescription.GetStatusMessages((int)StatusMessage.OperationFailed);

            frmStatus.SetStatusMessage(statusDescription);
            frmStatus.SetResultMessage(resultDescription);

            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;

            // Blocks until the user closes the dialog.
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Runs on the background thread when the read finishes. The finally block updates the
        /// meter status and the main form on success, on failure and on an exception.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int result = 0;
                int MeterVersionType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                // Must match the switch in readBtn_Click_1: value 1 started the array delegate,
                // and any other value started the single-section delegate.
                if (MeterVersionType == 1)
                {
                    result = _GetConfigurationDelegateArray.EndInvoke(ar);
                }
                else
                {
                    result = _GetConfigurationDelegate.EndInvoke(ar);
                }

                // FStatusCode keeps its previous value if EndInvoke throws, and the finally block
                // then reports that earlier code.
                FStatusCode = result;
                if (result == 0)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
                    this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ScalingReadOperation);
                    // The success status is shown before the controls are refilled. ProQ meters
                    // use SetupValuesProQ, and all others use SetUpValues.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterTypeProQ.ProQ)
                    {
                        this.Invoke(new UpdateHandler(SetupValuesProQ), false);
                    }
                    else
                    {
                        this.Invoke(new UpdateHandler(SetUpValues), false);
                    }
                }
                else
                {
                    // On failure the controls are left unchanged, and only the status form shows
                    // the code's message.
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
                    this.Invoke(this.UpdateProgressFormDelegate, (int)ZalviLin.OperationType.ScalingReadOperation);
                }
            }

            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "ReadConfigurationCallBack :" + ex.Message); }

            finally
            {
                // Runs even when an exception was logged, so the main form always gets a status
                // update after a read.
                var DataRate = _panelMeter.FObjController.ReturnMeterStatusDetails(this._panelMeter.FObjController.FObjConfigurationData, false, false, "");
                this.UpdateMeterStatusDetailPlugIn(DataRate);

                //Set the result details to the main form
                this.UpdateProgressStatusPlugIn(FStatusCode);
            }
        }

        /// <summary>
        /// Changes the unit of the Hysterisis display
        /// </summary>
        private void ChangeDisplayPhaseUnits()
        {
            try
            {
                // The heading is built from two resource strings, for example "<phase text>(<min
                // text>)", and is shared by the three labels and six grid headers.
                String Phase = resources.GetString("LBL_PHASEMIN") + "(" + resources.GetString("LBL_MIN") + ")";
                lblNewPhase1Min.Text = Phase;
                lblNewPhase2Min.Text = Phase;
                lblNewPhase3Min.Text = Phase;
                // Columns 2, 4 and 6 of both grids carry the R, Y and B phase values. A grid with
                // fewer than seven columns throws, the catch logs it, and the remaining headers
                // keep their old text.
                dgvPresentNonLinear.Columns[2].HeaderText = Phase + "-R";
                dgvPresentNonLinear.Columns[4].HeaderText = Phase + "-Y";
                dgvPresentNonLinear.Columns[6].HeaderText = Phase + "-B";
                dgvNewNonLinear.Columns[2].HeaderText = Phase + "-R";
                dgvNewNonLinear.Columns[4].HeaderText = Phase + "-Y";
                dgvNewNonLinear.Columns[6].HeaderText = Phase + "-B";
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "ChangeDisplayPhaseUnits :" + ex.Message); }
        }

        /// <summary>
        /// Selects the linear or non-linear radio button from FEnableLinearNonLinear. Setting
        /// Checked from code raises CheckedChanged for any handler attached to that radio button.
        /// </summary>
        private void SetCTVTAdjustment()
        {
            try
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FEnableLinearNonLinear)
                {
                    rdbLinear.Checked = true;
                }
                else
                {
                    rdbNonLinear.Checked = true;
                }
            }
            catch (Exception ex)
            { Logger.Log("ScalingInformationFrame", "SetCTVTAdjustment :" + ex.Message); }

        }
    }
}
