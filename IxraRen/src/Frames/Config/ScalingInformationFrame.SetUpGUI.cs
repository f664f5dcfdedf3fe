/*
 * Prepares the scaling-information configuration frame and reacts to its input boxes, reading and
 * writing the configuration object reached through _panelMeter.FObjController. SetUpGUI branches
 * on the DLMS meter type: the ProQ type shows its phase controls and hides most tabs, while other
 * types get localized captions from a ResourceManager and a sized secondary voltage box. SetupData
 * then fills the energy register combos if SetUpGUI left that group visible. Leave and key
 * handlers complete, truncate and filter typed values, btnGraph_Click builds twelve load points
 * for a graph dialog, and FillSecondaryVoltageComboBox offers voltages per meter and wiring type
 * and stores the choice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Security.Permissions;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using JalnoDor;
using IxraRen.Forms;
using IxraRen;
using IxraRen.ResourceFile;
using ZalviLin;
using Spark.Extensions;
using System.IO.Ports;
using VelriNex;
using EvreRia;
using SEMDLMSReading;

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        #region Private Methods
        /// <summary>
        /// Sets up the GUI for the ScalingInformationFrame class
        /// </summary>
        private void SetUpGUI()
        {
            // Any exception inside setup is only logged, with its message text alone. A failure
            // part way through leaves the remaining controls with their designer values and leaves
            // IsPrimaryScalingEnabled unset.
            try
            {
                // The manager is built from the runtime type, so every GetString below looks up
                // keys in this frame's resources. It is stored in the field that later handlers,
                // such as cmbIbasic_TextChanged, use for their messages.
                resources = new ResourceManager(GetType());
                //Disable all the Pro-Q Scaling related tabs and controls.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)MeterDlmsType.PROQ_METER)
                {
                    // In offline mode, read and apply are disabled and ModeCheckProQ is cleared;
                    // online, both flags are set to true. In each case the apply-side and
                    // read-side commissioning parameter objects receive the same value.
                    if (_panelMeter.FObjController.IsOfflineMode)
                    {
                        applyBtn.Enabled = false;
                        readBtn.Enabled = false;
                        //To Isolate Analog Voltages check box from submitting in read /apply scaling informations 
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ModeCheckProQ = false;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.ModeCheckProQ = false;
                    }
                    else
                    {
                        //To Enable Analog Voltages check box  use this values in read /apply scaling informations 
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.ModeCheckProQ = true;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.ModeCheckProQ = true;
                    }
                   
                    // A new status form is created on both branches, replacing whatever frmStatus
                    // held before.
                    frmStatus = new ConnectionStatusForm();
                    
                    // The three ProQ phase text boxes and their minute labels are made visible
                    // only on this branch; the other branch leaves them at their designer
                    // visibility.
                    txtPhaseVT1ProQ.Visible = true;
                    txtPhaseVT2ProQ.Visible = true;
                    txtPhaseVT3ProQ.Visible = true;
                   
                    lblphasemin1ProQ.Visible = true;
                    lblphasemin2ProQ.Visible = true;
                    lblphasemin3ProQ.Visible = true;
                    FillMaxCurrentPercentage();
                    // These removals take the scaling, CT/VT correction and transformer
                    // compensation tabs off screen, along with the four adjustment sub-tabs named
                    // here, so a ProQ user sees none of them.
                    tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                    tbcScalingInformation.TabPages.Remove(tcPageScaling);
                    tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                    tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                    tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);

                    tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ); // It has to be removed for ProQ
                    tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);  //ProQ

                    //Need to change the tab name of Linear CT Adjustment as well
                    tbPageLinear.Text = resources.GetString("LinearVTError");

                    // The correction and loss compensation check boxes stay on the form but cannot
                    // be changed while a ProQ meter is configured.
                    chkbxDisableVTAdjustment.Enabled = false;
                    chkbxDisbaleCTNonlinear.Enabled = false;
                    chkCTPTCorrection.Enabled = false;
                    chkEnableLossCompensation.Enabled = false;
                    FillMaxCurrentPercentage();

                    // The notes group is shown with the ProQ CT/VT note; the non-ProQ branch fills
                    // lblNote1 from a different key instead.
                    grpbxNotes.Visible = true;
                    lblNote1.Text = resources.GetString("RS_NoteProQCTVT");
                }
                else
                {
                    lblSecondaryVNote.Visible = false;

                    // Only this branch sets bIsFirstTimeLoad; the ProQ branch leaves it as it was.
                    bIsFirstTimeLoad = true;

                    //retrieves the max current percentage from initializeoptions.rle
                    FillMaxCurrentPercentage();

                    frmStatus = new ConnectionStatusForm();

                    // The buttons are enabled first and then disabled again in offline mode, so
                    // they end up enabled exactly when the controller is not offline.
                    applyBtn.Enabled = true;
                    readBtn.Enabled = true;

                    if(_panelMeter.FObjController.IsOfflineMode)
                    {
                        applyBtn.Enabled = false;
                        readBtn.Enabled = false;
                    }

                    lblMaxCurrentPercentage.Text = resources.GetString("RS_MaxCurrentPercentage");

                    // Captions are set by index before the pages are removed further down. Pages 0
                    // to 2 of tbcScalingInformation and 0 to 1 of tbcCTVTAdjustment must therefore
                    // exist at this point, or the indexer throws and the catch skips all later
                    // setup.
                    tbcScalingInformation.TabPages[0].Text = resources.GetString("LBL_SCALING");
                    tbcScalingInformation.TabPages[1].Text = resources.GetString("LBL_CTPTCORRECTION");
                    tbcScalingInformation.TabPages[2].Text = resources.GetString("LBL_TRANSFORMERCOMPENSATION");
                    tbcCTVTAdjustment.TabPages[0].Text = resources.GetString("LBL_CTVTADJUST");
                    tbcCTVTAdjustment.TabPages[1].Text = resources.GetString("LBL_NINLINEARCTADJUST");

                    grpbxPrstLinearAdjust.Text = resources.GetString("LBL_PRESLINADJUST");
                    chkNewLinearAdjustment.Text = resources.GetString("LBL_NEWLINADJUST");

                    // The present and new linear adjustment labels share the same phase and ratio
                    // keys, one label per phase.
                    lbPresentlPhase1.Text = resources.GetString("LBL_PHASE1");
                    lbPresentlPhase2.Text = resources.GetString("LBL_PHASE2");
                    lbPresentlPhase3.Text = resources.GetString("LBL_PHASE3");
                    lbNewlPhase1.Text = resources.GetString("LBL_PHASE1");
                    lbNewlPhase2.Text = resources.GetString("LBL_PHASE2");
                    lbNewlPhase3.Text = resources.GetString("LBL_PHASE3");

                    lbPresentlRation1.Text = resources.GetString("LBL_RATIOPERC");
                    lbPresentlRation2.Text = resources.GetString("LBL_RATIOPERC");
                    lbPresentlRation3.Text = resources.GetString("LBL_RATIOPERC");
                    lblNewRatio1.Text = resources.GetString("LBL_RATIOPERC");
                    lblNewRatio2.Text = resources.GetString("LBL_RATIOPERC");
                    lblNewRatio3.Text = resources.GetString("LBL_RATIOPERC");
                    ChangeDisplayPhaseUnits();

                    lblPresentVT.Text = resources.GetString("LBL_VT");
                    lblNewVT.Text = resources.GetString("LBL_VT");
                    lblCT.Text = resources.GetString("LBL_CT");
                    lblNewCT.Text = resources.GetString("LBL_CT");
                    lblNetAdjustmnet1.Text = resources.GetString("LBL_NETADJUSTMENT");
                    lblNetAdjust2.Text = resources.GetString("LBL_NETADJUSTMENT");
                    lblNetAdjust3.Text = resources.GetString("LBL_NETADJUSTMENT");
                    lblNewNetAdjus1.Text = resources.GetString("LBL_NETADJUSTMENT");
                    lblNewNetAdjus2.Text = resources.GetString("LBL_NETADJUSTMENT");
                    lblNewNetAdjus3.Text = resources.GetString("LBL_NETADJUSTMENT");
                    chkbxApplyVTCorrToAll.Text = resources.GetString("LBL_APPLYVTCORRTOALLPHASE");
                    chkbxApplyCTCorrToAll.Text = resources.GetString("LBL_APPLYCTCORRTOALLPHASE");
                    lblNote1.Text = resources.GetString("LBL_NOTE1");

                    grpboxNonLinearNotes.Text = resources.GetString("LBL_NOTES");
                    grpbxPresentNonLinear.Text = resources.GetString("LBL_CALNLIENADJUST");
                    grpbxNewNonLinear.Text = resources.GetString("LBL_NEWNLIENADJUST");
                    lblScallingNote.Text = resources.GetString("LBL_SCALLINGNOTE");

                    #region NonLinear Present grid
                    // The present grid columns alternate by phase. Column 0 is the load point in
                    // amps, columns 1, 3 and 5 carry the ratio headers, and columns 2, 4 and 6
                    // carry the phase-minute headers for L1, L2 and L3. Each header is two
                    // resource strings joined with no separator.
                    dgvPresentNonLinear.Columns[0].HeaderText = resources.GetString("LBL_LOADPOINTINAmp");
                    dgvPresentNonLinear.Columns[1].HeaderText = resources.GetString("L1_RPhase") + resources.GetString("LBL_RATIOPERC");
                    dgvPresentNonLinear.Columns[3].HeaderText = resources.GetString("L2_YPhase") + resources.GetString("LBL_RATIOPERC");
                    dgvPresentNonLinear.Columns[5].HeaderText = resources.GetString("L3_BPhase") + resources.GetString("LBL_RATIOPERC");
                    dgvPresentNonLinear.Columns[2].HeaderText = resources.GetString("L1_RPhase") + resources.GetString("LBL_PhaseMinute");
                    dgvPresentNonLinear.Columns[4].HeaderText = resources.GetString("L2_YPhase") + resources.GetString("LBL_PhaseMinute");
                    dgvPresentNonLinear.Columns[6].HeaderText = resources.GetString("L3_BPhase") + resources.GetString("LBL_PhaseMinute");
                    #endregion

                    #region NonLinear New grid
                    // The new grid uses the same layout shifted by one column: ratio headers in 2,
                    // 4 and 6 and phase-minute headers in 3, 5 and 7. Column 1 keeps its designer
                    // header.
                    dgvNewNonLinear.Columns[0].HeaderText = resources.GetString("LBL_LOADPOINT");
                    dgvNewNonLinear.Columns[2].HeaderText = resources.GetString("L1_RPhase") + resources.GetString("LBL_RATIOPERC");
                    dgvNewNonLinear.Columns[4].HeaderText = resources.GetString("L2_YPhase") + resources.GetString("LBL_RATIOPERC");
                    dgvNewNonLinear.Columns[6].HeaderText = resources.GetString("L3_BPhase") + resources.GetString("LBL_RATIOPERC");
                    dgvNewNonLinear.Columns[3].HeaderText = resources.GetString("L1_RPhase") + resources.GetString("LBL_PhaseMinute");
                    dgvNewNonLinear.Columns[5].HeaderText = resources.GetString("L2_YPhase") + resources.GetString("LBL_PhaseMinute");
                    dgvNewNonLinear.Columns[7].HeaderText = resources.GetString("L3_BPhase") + resources.GetString("LBL_PhaseMinute");
                    #endregion

                    btnDrawNLinNew.Text = resources.GetString("LBL_DRAW");
                    lblMeterWireType.Text = resources.GetString("LBL_METERWRTYPE");
                    lblPrimaryCurrent.Text = resources.GetString("LBL_PRICURR");
                    lblSecondaryVoltage.Text = resources.GetString("LBL_SECVOLT");
                    lblMaxCurrentCaption.Text = resources.GetString("LBL_MAXCURR");
                    chkScaling.Text = resources.GetString("LBL_SCALING");
                    chkCTPT.Text = resources.GetString("LBL_CTPTCORRECTION");
                    // The grpSupport caption is cleared rather than localized.
                    grpSupport.Text = string.Empty;
                    FdgLblErrorMsg.Text = resources.GetString("LBL_IBASIC");
                    lblIbasic.Text = resources.GetString("LBL_EXTERNALCTIBASIC");

                    //Current Scaling Information Panel.
                    grpbxCurrentScaling.Text = resources.GetString("LBL_CURSCALINGINFO");
                    lblCurMaxCurrent.Text = resources.GetString("LBL_MAXCURR");
                    lblCurMeterType.Text = resources.GetString("LBL_METERWRTYPE");
                    lblCurPrimaryCurrent.Text = resources.GetString("LBL_PRICURR");
                    lblCurPrimaryVoltage.Text = resources.GetString("LBL_PRIVOLT");
                    lblCurSecondaryCurrent.Text = resources.GetString("LBL_SECCURR");
                    lblCurSecondaryVoltage.Text = resources.GetString("LBL_SECVOLT");
                    lblDrawFirst.Text = resources.GetString("LBL_DRAWFIRST");

                    // These are the same five pages the ProQ branch removes, taken out only after
                    // their captions were set above. The ProQ-only sub-tabs, tbPageCTAdjusmentProQ
                    // and tbPageVTHarmonics, are not removed on this branch.
                    tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                    tbcScalingInformation.TabPages.Remove(tcPageScaling);
                    tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                    tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                    tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);


                    lblDrawFirst.Text = resources.GetString("LBL_DRAWFIRST");

                    chkCTPTCorrection.Text = resources.GetString("LBL_APLYEXTRCRCN");
                    chkTransformerCompensation.Text = resources.GetString("LBL_TRANSFORMERCOMPENSATION");
                    chkEnableLossCompensation.Text = resources.GetString("RS_ENABLELOSSCOMPENSATION");
                    grpBxTrnsfrCompensation.Text = resources.GetString("RS_POWERCOMPENSATION");
                    lblTCCopperLossPrcnt.Text = resources.GetString("LBL_COPPERLOSS");
                    lblTCIronLossPrcnt.Text = resources.GetString("LBL_IRONLOSS");
                    lblCopperLsActivePower.Text = resources.GetString("LBL_ACTIVEPOWERPRCNT");
                    lblCopperLsReactivePower.Text = resources.GetString("LBL_REACTIVEPOWERPRCNT");
                    lblIronLsActivePower.Text = resources.GetString("LBL_ACTIVEPOWERPRCNT");
                    lblIronLsReactivePower.Text = resources.GetString("LBL_REACTIVEPOWERPRCNT");

                    // These four captions come from the strongly typed Rx_ScallingInformation
                    // resource class rather than from the ResourceManager lookups above.
                    grpBxEnergyRegisters.Text = IxraRen.ResourceFile.Rx_ScallingInformation.LBL_EnergyRegisters;
                    lblPrefix.Text = IxraRen.ResourceFile.Rx_ScallingInformation.LBL_Prefix;
                    lblDecimals.Text = IxraRen.ResourceFile.Rx_ScallingInformation.LBL_Decimals;
                    lblEnergyRegNote.Text = IxraRen.ResourceFile.Rx_ScallingInformation.LBL_EnergyRegsRollOverNote;

                    // The group's visibility follows whether the meter supports energy registers.
                    // SetupData tests this same Visible flag before filling the prefix and decimal
                    // combos, so it relies on this line having run first.
                    grpBxEnergyRegisters.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported;

                    // With open voltage range support, the secondary voltage box accepts six
                    // characters, otherwise three. For example, "100" fits the three-character
                    // limit, while "110.25" needs all six.
                    CmbSecondaryVoltage.MaxLength = ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported) ? 6 : 3);
                }
                // This is set on both meter-type branches, but only when nothing above threw.
                IsPrimaryScalingEnabled = true;
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "SetUpGUI :" + ex.Message);
            }
        }

        /// <summary>
        /// Sets up the data for the ScalingInformationFrame class
        /// </summary>
        private void SetupData()
        {
            //Energy Registers Options.
            if (grpBxEnergyRegisters.Visible)
            {
                // The prefix combo binds to the options' unit list, showing each item's UnitName
                // and returning its UnitID as SelectedValue. The list items must expose properties
                // with those names.
                cmbxPrefix.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FObjPrefixUnitList;
                cmbxPrefix.DisplayMember = "UnitName";
                cmbxPrefix.ValueMember = "UnitID";
                // The decimals list is rebuilt on each call, with one string per whole number from
                // FMin to FMax inclusive. For example, FMin 0 and FMax 3 give "0", "1", "2" and
                // "3", and FMin greater than FMax leaves the list empty.
                cmbxDecimals.Items.Clear();
                for (int value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.DecimalValueLimit.FMin; value <= _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.DecimalValueLimit.FMax; value++)
                {
                    cmbxDecimals.Items.Add(value.ToString());
                }
            }
        }

        private void CmbSecondaryVoltage_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// Completes a value ending with a decimal point when leaving the secondary current box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_SI_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // The length check keeps an empty box from indexing position -1. As an example,
                // "5." becomes "5.0" on leaving, so the text ends in a digit.
                if (txtValbCS_SI.TextLength > 0)
                {
                    int lastIndex = txtValbCS_SI.TextLength - 1;
                    if (txtValbCS_SI.Text[lastIndex] == '.')
                    {
                        txtValbCS_SI.Text = txtValbCS_SI.Text + "0";
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_SI_Leave:" + ex);
            }
        }

        /// <summary>
        /// Completes and truncates the primary current value when leaving the box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_PI_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // A trailing point is completed first ("12." becomes "12.0") so the parse below
                // sees a full number.
                int lastIndex = txtValbCS_PI.TextLength - 1;
                if (txtValbCS_PI.Text[lastIndex] == '.')
                {
                    txtValbCS_PI.Text = txtValbCS_PI.Text + "0";
                }
                // Parsing with the invariant culture treats '.' as the decimal separator whatever
                // the Windows locale. The value is then truncated, not rounded, to a step of
                // 1/MAXNonLinRatioProQ: multiplying, dropping the fraction and dividing back
                // discards any digits finer than that step.
                double primaryCurrent = Convert.ToDouble(txtValbCS_PI.Text, CultureInfo.InvariantCulture);
                txtValbCS_PI.Text = (Math.Truncate(primaryCurrent * MAXNonLinRatioProQ) / MAXNonLinRatioProQ).ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PI_Leave:" + ex);
            }
        }

        /// <summary>
        /// Completes and truncates the primary voltage value when leaving the box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValbCS_PV_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // decimalPosition stays 0 when the text has no point. Otherwise it becomes the
                // one-based position of the last point found, which equals the number of
                // characters up to and including that point.
                int decimalPosition = 0;
                int lastIndex = txtValbCS_PV.TextLength - 1;
                if (txtValbCS_PV.Text[lastIndex] == '.')
                {
                    txtValbCS_PV.Text = txtValbCS_PV.Text + "0";
                }

                // The scan starts at index 1, so a point in the first character is not counted.
                // For example, "12345.6" has its point at index 5, giving decimalPosition 6.
                for (int index = 1; index < txtValbCS_PV.Text.Length; index++)
                {
                    if (txtValbCS_PV.Text[index] == '.')
                    {
                        decimalPosition = index + 1;
                    }
                }

                // With open voltage range support, the value is truncated according to its size.
                // Below 1000 it keeps two decimals (999.999 becomes 999.99), between 1000 and
                // 10000 it is cut to a step of 1/MAXNonLinRatioProQ, and above 10000 it becomes a
                // whole number. Exactly 1000 or 10000 match none of these tests and keep the typed
                // text.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                {
                    double primaryVoltage = Convert.ToDouble(txtValbCS_PV.Text, CultureInfo.InvariantCulture);
                    if (primaryVoltage < 1000d)
                    {
                        txtValbCS_PV.Text = (Math.Truncate(primaryVoltage * 100d) / 100d).ToString(CultureInfo.InvariantCulture);
                    }
                    else if (primaryVoltage > 1000d && primaryVoltage < 10000d)
                    {
                        txtValbCS_PV.Text = (Math.Truncate(primaryVoltage * MAXNonLinRatioProQ) / MAXNonLinRatioProQ).ToString(CultureInfo.InvariantCulture);
                    }
                    else if (primaryVoltage > 10000d)
                    {
                        txtValbCS_PV.Text = Math.Truncate(primaryVoltage).ToString(CultureInfo.InvariantCulture);
                    }
                }
                else if (decimalPosition == 0 && txtValbCS_PV.Text.Length > 6)
                {
                    // Without that support, the branches choose by point position and length. A
                    // whole number longer than six digits is cut to a multiple of 100 by integer
                    // division, so "1234567" becomes 1234500. A value beyond int range makes
                    // Convert.ToInt32 throw, and the catch only logs it.
                    txtValbCS_PV.Text = (Convert.ToInt32(txtValbCS_PV.Text, CultureInfo.InvariantCulture) / 100 * 100).ToString();
                }
                else if ((decimalPosition == 0 && txtValbCS_PV.Text.Length > 5) || decimalPosition == 7)
                {
                    // This branch is reached by a six-digit whole number or by a point at position
                    // 7, meaning six digits before it. The value is divided by MAXNonLinRatioProQ,
                    // truncated and multiplied back, so it drops to a multiple of that constant.
                    txtValbCS_PV.Text = (Math.Truncate(Convert.ToDouble(txtValbCS_PV.Text, CultureInfo.InvariantCulture) / MAXNonLinRatioProQ) * MAXNonLinRatioProQ).ToString();
                }
                else if (decimalPosition == 6)
                {
                    // A point at position 6 means five digits before it, as in "12345.6"; the
                    // fraction is dropped, giving "12345".
                    txtValbCS_PV.Text = Math.Truncate(Convert.ToDouble(txtValbCS_PV.Text, CultureInfo.InvariantCulture)).ToString();
                }
                else if (decimalPosition <= 5)
                {
                    // Shorter entries such as "1234" or "12.345" (decimalPosition 0 or 3) are
                    // truncated to a step of 1/MAXNonLinRatioProQ. So is "123.", which was
                    // completed to "123.0" above and reaches this branch with decimalPosition 4. A
                    // point at position 8 or later matches no branch, and the text is kept.
                    txtValbCS_PV.Text = (Math.Truncate(Convert.ToDouble(txtValbCS_PV.Text, CultureInfo.InvariantCulture) * MAXNonLinRatioProQ) / MAXNonLinRatioProQ).ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "txtValbCS_PV_Leave:" + ex);
            }
        }

        /// <summary>
        /// Shows the graph of the non linear load points
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGraph_Click(object sender, System.EventArgs e)
        {
            try
            {
                var nonLinearOptions = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions;
                // Nothing is built when the CT1 ratio array is null. The other five arrays are
                // indexed without their own check, so they must be non-null whenever CT1 is;
                // otherwise the indexing throws and the click is only logged.
                if (nonLinearOptions.FLoadpointRatioCT1 != null)
                {
                    // basicLoadPoint applies MAXNonLinLoadPoint as a percentage of the basic
                    // current stored in the options.
                    double basicLoadPoint = nonLinearOptions.FIBasicAmp * MAXNonLinLoadPoint / 100d;
                    bool isLoadPointReached = false;
                    List<VelriNex.ConfigurationData.NonLinearConfiguredLoadPoints> loadPoints = new List<VelriNex.ConfigurationData.NonLinearConfiguredLoadPoints>();
                    VelriNex.ConfigurationData.NonLinearConfiguredLoadPoints loadPoint;
                    // loadPercentage is halved at the start of every pass, so the first comparison
                    // uses 16.66 / 2 / 2 = 4.165, followed by 2.0825, 1.04125 and so on. Once that
                    // half drops below basicLoadPoint, the flag latches and every later point uses
                    // real data. For example, with basicLoadPoint 1, passes 0 to 2 give zeros and
                    // passes 3 to 11 show the configured values.
                    double loadPercentage = 16.66;
                    // The twelve passes read indexes 0 to 11 of FixedNonLinearValues and of all
                    // six load-point arrays, so each must hold at least twelve entries.
                    for (int index = 0; index < 12; index++)
                    {
                        loadPoint = new VelriNex.ConfigurationData.NonLinearConfiguredLoadPoints();
                        loadPercentage /= 2d;
                        loadPoint.LoadPoint = FixedNonLinearValues[index].ToString();
                        if (loadPercentage / 2d < basicLoadPoint && !isLoadPointReached)
                        {
                            isLoadPointReached = true;
                        }

                        if (isLoadPointReached)
                        {
                            // Ratio values are scaled by RatioAdjustment and phase values by
                            // PhaseAdjustment. Each is then formatted with at most four decimals
                            // and no trailing zeros, so 1.5 prints as "1.5" and 2.0 as "2".
                            loadPoint.RatioPhase1 = (nonLinearOptions.FLoadpointRatioCT1[index] * RatioAdjustment).ToString("0.####");
                            loadPoint.RatioPhase2 = (nonLinearOptions.FLoadpointRatioCT2[index] * RatioAdjustment).ToString("0.####");
                            loadPoint.RatioPhase3 = (nonLinearOptions.FLoadpointRatioCT3[index] * RatioAdjustment).ToString("0.####");
                            loadPoint.PhasePhase1 = (nonLinearOptions.FLoadpointPhaseCT1[index] * PhaseAdjustment).ToString("0.####");
                            loadPoint.PhasePhase2 = (nonLinearOptions.FLoadpointPhaseCT2[index] * PhaseAdjustment).ToString("0.####");
                            loadPoint.PhasePhase3 = (nonLinearOptions.FLoadpointPhaseCT3[index] * PhaseAdjustment).ToString("0.####");
                        }
                        else
                        {
                            // Points before the threshold is reached are passed to the graph as
                            // "0" for all six series.
                            loadPoint.RatioPhase1 = Convert.ToString(0);
                            loadPoint.RatioPhase2 = Convert.ToString(0);
                            loadPoint.RatioPhase3 = Convert.ToString(0);
                            loadPoint.PhasePhase1 = Convert.ToString(0);
                            loadPoint.PhasePhase2 = Convert.ToString(0);
                            loadPoint.PhasePhase3 = Convert.ToString(0);
                        }
                        loadPoints.Add(loadPoint);
                    }

                    // ShowDialog is modal, so this handler does not return until the graph window
                    // is closed.
                    ScalingGraphForm1 graphForm = new ScalingGraphForm1(loadPoints);
                    graphForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "btnGraph_Click:" + ex);
            }
        }

        /// <summary>
        /// Validates the basic current and updates the non linear load points
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbIbasic_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (cmbIbasic.Text == "")
                {
                    MessageBox.Show(resources.GetString("ValidValueLimitValidationMeassage"));
                    cmbIbasic.Text = "1";
                }
                else if (Convert.ToDouble(cmbIbasic.Text, CultureInfo.InvariantCulture) < 1d)
                {
                    MessageBox.Show(resources.GetString("ValidValueLimitValidationMeassage"));
                    cmbIbasic.Text = "1";
                }
                else if (Convert.ToDouble(cmbIbasic.Text, CultureInfo.InvariantCulture) > MAXNonLinRatioProQ)
                {
                    MessageBox.Show(resources.GetString("ValidValueLimitValidationMeassage"));
                    cmbIbasic.Text = "10";
                }
                else
                {
                    // A valid value becomes the options' FIBasicAmp, which btnGraph_Click later
                    // uses for its threshold. Every new-grid row except the last is then refreshed
                    // through FillIbasic, using that row's column 0 load point.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp = Convert.ToDouble(cmbIbasic.Text, CultureInfo.InvariantCulture);
                    for (int rowIndex = 0; rowIndex < dgvNewNonLinear.Rows.Count - 1; rowIndex++)
                    {
                        FillIbasic(Convert.ToDouble(dgvNewNonLinear[0, rowIndex].Value), rowIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "cmbIbasic_TextChanged :" + ex.Message);
            }
        }

        private void cmbIbasic_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the typed character before it reaches the combo box
            // text.
            e.Handled = ValidateIbasicValue(sender, e);
        }

        /// <summary>
        /// Allows only digits, one decimal point and backspace in the basic current
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>true if the key has to be rejected</returns>
        private bool ValidateIbasicValue(object sender, KeyPressEventArgs e)
        {
            bool isRejected = false;
            try
            {
                // A second '.' is rejected when the text already contains one. Any other character
                // outside '0' to '9' is rejected unless it is '.' or backspace ('\b'), so deleting
                // with backspace still works. The sender must be a ComboBox; any other type fails
                // the cast, the catch logs it, and the key is accepted because isRejected is still
                // false.
                if (e.KeyChar == '.' && ((ComboBox)sender).Text.Contains(e.KeyChar))
                {
                    isRejected = true;
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.' && e.KeyChar != '\b')
                {
                    isRejected = true;
                }
                else
                {
                    isRejected = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "ValidateIbasicValue :" + ex.Message);
            }
            return isRejected;
        }

        /// <summary>
        /// Fills the secondary voltage choices for the meter type and wiring type
        /// </summary>
        private void FillSecondaryVoltageComboBox()
        {
            try
            {
                // Only the standard combo is cleared here; the ProQ combo is cleared inside its
                // own case.
                CmbSecondaryVoltage.Items.Clear();
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    // Meter types 0 and 2 share this branch. Because PROQ_METER is also a case
                    // label in this switch, the compiler guarantees its value differs from 0, 1, 2
                    // and 3.
                    case 0:
                    case 2:
                        if (_panelMeter.FObjController.FObjConfigurationData != null)
                        {
                            // cmbMeterWireType must have a selected item, or ToString on null
                            // throws and only a log entry results. With LV4 wiring and the LV4
                            // support flag set, the list is fixed to 230 and 240 with 230
                            // preselected; otherwise it is 100 and 110 with 110 preselected.
                            // DropDownList style allows only listed values to be chosen.
                            if (cmbMeterWireType.SelectedItem.ToString() == "LV4" && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported)
                            {
                                CmbSecondaryVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
                                CmbSecondaryVoltage.Items.Add("230");
                                CmbSecondaryVoltage.Items.Add("240");
                                CmbSecondaryVoltage.Text = "230";
                            }
                            else
                            {
                                CmbSecondaryVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
                                CmbSecondaryVoltage.SelectionChangeCommitted += CmbSecondaryVoltage_SelectionChangeCommitted;
                                CmbSecondaryVoltage.Items.Add("100");
                                CmbSecondaryVoltage.Items.Add("110");
                                CmbSecondaryVoltage.Text = "110";
                            }
                        }
                        break;
                    case 3:
                        CmbSecondaryVoltage.DropDownStyle = ComboBoxStyle.DropDownList;
                        CmbSecondaryVoltage.SelectionChangeCommitted += CmbSecondaryVoltage_SelectionChangeCommitted;
                        CmbSecondaryVoltage.Items.Add("100");
                        CmbSecondaryVoltage.Items.Add("110");
                        CmbSecondaryVoltage.Text = "110";
                        break;
                    case (int)MeterDlmsType.PROQ_METER:
                        CmbSecondaryVoltageProQ.Items.Clear();
                        // The ProQ combo is editable (DropDown), so the preselected text "110" or
                        // "200" does not need to be one of the listed items.
                        CmbSecondaryVoltageProQ.DropDownStyle = ComboBoxStyle.DropDown;
                        if (cmbMeterWireTypeProQ.SelectedItem.ToString() == "HV (3P4W)" || cmbMeterWireTypeProQ.SelectedItem.ToString() == "3P3W")
                        {
                            CmbSecondaryVoltageProQ.Items.Add("100");
                            CmbSecondaryVoltageProQ.Items.Add("115");
                            CmbSecondaryVoltageProQ.Items.Add("120");
                            // The TextChanged handler is detached while Text is set and attached
                            // again afterwards, so writing the default does not run
                            // CmbSecondaryVoltageProQ_TextChanged. The value is stored directly
                            // into VoltageSecondaryProq, rounded to two decimals. In the LV branch
                            // below, the handler stays attached and runs when "200" is written.
                            CmbSecondaryVoltageProQ.TextChanged -= CmbSecondaryVoltageProQ_TextChanged;
                            CmbSecondaryVoltageProQ.Text = "110";
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq = (float)Math.Round(Convert.ToSingle(CmbSecondaryVoltageProQ.Text, CultureInfo.InvariantCulture), 2);
                            CmbSecondaryVoltageProQ.TextChanged += CmbSecondaryVoltageProQ_TextChanged;
                        }
                        else if (cmbMeterWireTypeProQ.SelectedItem.ToString() == "LV (3P4W)")
                        {
                            CmbSecondaryVoltageProQ.Items.Add("150");
                            CmbSecondaryVoltageProQ.Items.Add("240");
                            CmbSecondaryVoltageProQ.Text = "200";
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq = (float)Math.Round(Convert.ToSingle(CmbSecondaryVoltageProQ.Text, CultureInfo.InvariantCulture), 2);
                        }
                        break;
                    case 1:
                        // Type 1 uses an editable box whose MaxLength SetUpGUI set to 6 or 3. The
                        // wiring type picks the listed values and the default text, and open
                        // voltage range support changes the listed values; HV, for example, lists
                        // 99 and 440 instead of 100 and 140.
                        CmbSecondaryVoltage.DropDownStyle = ComboBoxStyle.DropDown;
                        if (cmbMeterWireType.SelectedItem.ToString() == "HV (3P4W)")
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                            {
                                CmbSecondaryVoltage.Items.Add("99");
                                CmbSecondaryVoltage.Items.Add("440");
                            }
                            else
                            {
                                CmbSecondaryVoltage.Items.Add("100");
                                CmbSecondaryVoltage.Items.Add("140");
                            }
                            CmbSecondaryVoltage.Text = "110";
                        }
                        else if (cmbMeterWireType.SelectedItem.ToString() == "3P3W")
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                            {
                                CmbSecondaryVoltage.Items.Add("99");
                            }
                            else
                            {
                                CmbSecondaryVoltage.Items.Add("100");
                            }
                            CmbSecondaryVoltage.Items.Add("240");
                            CmbSecondaryVoltage.Text = "110";
                        }
                        else if (cmbMeterWireType.SelectedItem.ToString() == "LV (3P4W)")
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                            {
                                CmbSecondaryVoltage.Items.Add("99");
                                CmbSecondaryVoltage.Items.Add("440");
                                CmbSecondaryVoltage.Text = "110";
                            }
                            else
                            {
                                CmbSecondaryVoltage.Items.Add("150");
                                CmbSecondaryVoltage.Items.Add("240");
                                CmbSecondaryVoltage.Text = "200";
                            }
                        }
                        break;
                }

                // For every non-ProQ type, the combo text is parsed with the invariant culture and
                // stored in VoltageSecondary, rounded to two decimals, so "110" stores 110. ProQ
                // values were already stored inside their own case.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType != (int)MeterDlmsType.PROQ_METER)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = (float)Math.Round((Convert.ToSingle(CmbSecondaryVoltage.Text, CultureInfo.InvariantCulture)), 2);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "FillSecondaryVoltageComboBox :" + ex.Message);
            }
        }
        #endregion
    }
}
