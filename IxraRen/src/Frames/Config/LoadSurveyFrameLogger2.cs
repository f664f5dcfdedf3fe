/*
 * Sets up and runs the controls for the second load survey logger, reading and writing the logger
 * entry stored under key 2 in dicLoggerData. SetupControlLogger2 decides which group boxes are
 * shown, from the option flags and the meter type, and fills their lists and combos.
 * SetupValuesLogger2 then copies the stored selections into those controls, so it must run after
 * SetupControlLogger2, because it indexes the rows built there. The event handlers write user
 * changes back into the same logger data, and adds, updates and check changes go through the
 * controller's ValidateRecord first. Survey channel rows and FObjListEnergyParam indexes differ
 * whenever status flag entries are kept out of the list, and GetEnergyParamIndexLogger2 converts
 * between the two.
 */
namespace IxraRen.Frames.Config
{
    using JalnoDor;
    using IxraRen.ResourceFile;
    using VelriNex;
    using VelriNex.CommonClass;
    using ZalviLin;
    using Spark.Extensions;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Class Loadsurvey Page
    /// </summary>
    public partial class LoadSurveyFrame
    {
        /// <summary>
        /// Builds the Logger2 controls from the load survey options. Each group box is shown only
        /// when its option flag is set, and the later steps fill only the boxes that ended up
        /// visible, so the visibility assignments must come first.
        /// </summary>
        private void SetupControlLogger2()
        {
            grpBxSIPLogger2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHeaderSIPSupported;
            grpBxSurveyChnlsLogger2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsSurveyChannelSupported;
            grpBxSSPLogger2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported;
            // The instantaneous and individual harmonic groups use their own Logger2-specific
            // option flags, while the SIP, survey channel and sampling groups use flags shared by
            // name.
            GrpBxInsParamGlobalLogger2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger2;
            GrpBxIndvHarmonicLogger2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger2;
            grpBxExternalRegisterLogger2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupportedLogger2;

            // The status flag check box starts hidden. It is shown only if the survey channel loop
            // below finds a status flag entry for a meter type that handles that entry separately.
            chkBxSelectStatusFlagLgr2.Visible = false;
            chkbxCumltvEnergyLogger2.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2;

            // The cumulative note is appended with +=, not assigned, so lblInfoLogger2 keeps any
            // text it already has. Running this method a second time would append the note again.
            if (chkbxCumltvEnergyLogger2.Visible)
            {
                this.lblInfoLogger2.Text += Rx_LoadSurvey.RS_CumulativeLogNote;
            }
          

            // The max days group is only ever made visible here, never hidden. For MX_430 the
            // license is not consulted and only the DLMSStatic and SGR16 meter types qualify.
            // Other products also qualify when the BilateralCommS0YES feature is licensed.
            if (this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsShowMaxLSDaysSupported == true)
            {
                if (JalnoDor.BaseListboxFrame.BaseProductCode != (int)EnumProductCodes.MX_430)
                {
                    if (this._licenseInfo.Features[(int)SEMLicenseFeatures.BilateralCommS0YES] || this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterClasses.DLMSStatic || this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterClasses.SGR16)
                    {
                        this.GrpbxLSDaysLogger2.Visible = true;
                    }
                }
                else
                {
                    if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterClasses.DLMSStatic || this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterClasses.SGR16)
                    {
                        this.GrpbxLSDaysLogger2.Visible = true;
                    }
                }
              
            }

            if (grpBxSIPLogger2.Visible)
            {
                // The SIP choices come from logger 2's own list. SelectedIndex is reset to -1 so
                // that nothing appears chosen until SetupValuesLogger2 selects the stored
                // FSIPSelValue. cmbSIPSupportedLogger2_SelectedIndexChanged returns early on -1.
                cmbSIPSupportedLogger2.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FListSIPValues;

                this.cmbSIPSupportedLogger2.SelectedIndex = -1;
            }

            if (grpBxSSPLogger2.Visible)
            {
                // Fills the sampling period combo for logger 2. The same call is repeated in
                // SetupValuesLogger2 and after each committed SIP change, which also resets
                // FSurveySamplingPeriod to 0.
                this.PopulateSurveySamplingControl(this.CmbxSSPLogger2, 2);
            }

            if (GrpBxInsParamGlobalLogger2.Visible)
            {
                // CmbxInstParameterLogger2_SelectedIndexChanged fills the phase and instant type
                // combos from whichever parameter is selected. Setting SelectedIndex to 0 on an
                // empty list throws ArgumentOutOfRangeException.
                this.CmbxInstParameterLogger2.DataSource = GetInstantaneousParametersList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger);
                this.CmbxInstParameterLogger2.SelectedIndex = 0;
            }
            if (grpBxSurveyChnlsLogger2.Visible)
            {
                // The rows are rebuilt from scratch. Each row has empty main text and the
                // parameter name as its sub item.
                this.lvSurveyChnLogger2.Items.Clear();
                int paramCountLogger2 = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam.Count;
                for (int i = 0; i < paramCountLogger2; i++)
                {
                    // For DLMSStatic, ProM_Ultra, DLMSStaticThreePhase and SGR16, a status flag
                    // entry is matched by a name containing STATUS FLAG in any letter case, or on
                    // SGR16 also by its parameter code. That entry gets no row and is handled by
                    // chkBxSelectStatusFlagLgr2 instead. Example: with entries [kWh, Status Flag,
                    // kVAh], two rows are shown and StatusFlagIndex becomes 1.
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case (int)SEMMeterClasses.DLMSStatic:
                        case (int)SEMMeterClasses.ProM_Ultra:
                        case (int)SEMMeterClasses.DLMSStaticThreePhase:
                        case (int)SEMMeterClasses.SGR16:
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FParameterName.ToUpper().Contains("STATUS FLAG"))
                            {
                                chkBxSelectStatusFlagLgr2.Visible = true;
                                // If more than one entry matches, each later match overwrites
                                // StatusFlagIndex, so only the last one is tied to the check box.
                                StatusFlagIndex = i;
                                // continue moves to the next entry without adding a row and
                                // without reaching the break below.
                                continue;
                            }
                            else if (this._panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)SEMMeterClasses.SGR16 &&
                                    this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FParameterCode == (int)SEMStructureParameters.StatusFlag)
                            {
                                chkBxSelectStatusFlagLgr2.Visible = true;
                                StatusFlagIndex = i;
                                continue;
                            }
                            else
                            {
                                this.lvSurveyChnLogger2.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FParameterName);
                            }
                            break;
                        default:
                            // Other meter types list every energy entry, so their row indexes
                            // equal their FObjListEnergyParam indexes.
                            this.lvSurveyChnLogger2.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[i].FParameterName);
                            break;
                    }
                }
            }
            // External register rows map one to one onto FObjListNonElecParamLogger indexes.
            // lvExternalRegisterLogger2_ItemCheck and SetupValuesLogger2 both rely on this.
            if (grpBxExternalRegisterLogger2.Visible)
            {
                this.lvExternalRegisterLogger2.Items.Clear();
                int paramCountLogger2 = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger.Count;
                for (int i = 0; i < paramCountLogger2; i++)
                {
                    this.lvExternalRegisterLogger2.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[i].FParameterName);

                }
            }

            if (GrpBxIndvHarmonicLogger2.Visible)
            {
                // Selecting index 0 lets CmbxInstParamIndvHarmncLogger2_SelectedIndexChanged fill
                // the instant type, phase and harmonic order combos. As above, an empty list makes
                // this line throw.
                this.CmbxInstParamIndvHarmncLogger2.DataSource = GetInstantaneousParametersList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger);
                this.CmbxInstParamIndvHarmncLogger2.SelectedIndex = 0;
            }

            // ShowMaxLSDays is also called after each channel check, register check and SIP change
            // for logger 2.
            ShowMaxLSDays(GrpbxLSDaysLogger2, lblLSDaysLogger2, 2);
        }

        /// <summary>
        /// Copies logger 2's stored selections into the controls that SetupControlLogger2 made
        /// visible and filled. It relies on the rows built there and on StatusFlagIndex being set
        /// whenever the status flag box was shown.
        /// </summary>
        private void SetupValuesLogger2()
        {
            if (grpBxSIPLogger2.Visible)
            {
                // IndexOf returns -1 when FSIPSelValue is not among the combo items, which leaves
                // no SIP selected and makes the SelectedIndexChanged handler return at once.
                this.cmbSIPSupportedLogger2.SelectedIndex = this.cmbSIPSupportedLogger2.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FSIPSelValue);
            }

            if (grpBxSSPLogger2.Visible)
            {
                this.PopulateSurveySamplingControl(this.CmbxSSPLogger2, 2);
            }

            if (grpBxSurveyChnlsLogger2.Visible)
            {
                for (int i = 0; i < lvSurveyChnLogger2.Items.Count; i++)
                {
                    // List view rows map onto FObjListEnergyParam through GetEnergyParamIndexLogger2,
                    // which steps over the status flag entries that SetupControlLogger2 left out.
                    this.lvSurveyChnLogger2.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[GetEnergyParamIndexLogger2(i)].FIsSelected;
                }
                CheckListView(lvSurveyChnLogger2);
            }

            if (chkBxSelectStatusFlagLgr2.Visible)
            {
                // StatusFlagIndex points at the entry found during setup. That entry has no row in
                // the list view, so its selection is shown only through this check box.
                chkBxSelectStatusFlagLgr2.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[StatusFlagIndex].FIsSelected;
            }

            if (grpBxExternalRegisterLogger2.Visible)
            {
                for (int i = 0; i < lvExternalRegisterLogger2.Items.Count; i++)
                {
                    // Here i indexes the register list directly, because no external register
                    // entries are skipped.
                    this.lvExternalRegisterLogger2.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[i].FIsSelected;
                }
                CheckListView(lvExternalRegisterLogger2);
            }

            if (GrpBxInsParamGlobalLogger2.Visible)
            {
                // The four null arguments take the parameter name, harmonic number, phase type and
                // instant type that the add handlers pass for a record they have just added. Here
                // no record is named.
                this.RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger2, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, 2, null, null, null, null);
            }

            if (GrpBxIndvHarmonicLogger2.Visible)
            {
                this.RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger2, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS, null, null, null, null);
            }
            // The selected parameter count box is shown unconditionally, unlike the other groups.
            this.grpbxNoselParametersLogger2.Visible = true;
            UpdateSelectedParameterCount(lblNoSelParametersLogger2, 2);

            DisableControlsLoggerWise(2);
        }

        /// <summary>
        /// Converts a row index of lvSurveyChnLogger2 into the index of the matching
        /// FObjListEnergyParam entry. It applies the same status flag test as SetupControlLogger2,
        /// so both agree on which entries have no row. Example: entries [kWh, Status Flag, kVAh]
        /// with rowIndex 1 give tRow 0 at i=0, skip i=1, reach tRow 1 at i=2, and return 2.
        /// </summary>
        private int GetEnergyParamIndexLogger2(int rowIndex)
        {
            var tEnergyParams = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam;
            var tMeterType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
            bool tSkipsStatusFlag = tMeterType == (int)SEMMeterClasses.DLMSStatic || tMeterType == (int)SEMMeterClasses.ProM_Ultra || tMeterType == (int)SEMMeterClasses.DLMSStaticThreePhase || tMeterType == (int)SEMMeterClasses.SGR16;
            int tRow = -1;
            for (int i = 0; i < tEnergyParams.Count; i++)
            {
                bool tIsStatusFlag = tSkipsStatusFlag && (tEnergyParams[i].FParameterName.ToUpper().Contains("STATUS FLAG") || (tMeterType == (int)SEMMeterClasses.SGR16 && tEnergyParams[i].FParameterCode == (int)SEMStructureParameters.StatusFlag));
                // The && short circuit matters: ++tRow runs only for entries that have a row, so
                // status flag entries do not advance the count.
                if (!tIsStatusFlag && ++tRow == rowIndex)
                {
                    return i;
                }
            }
            // When rowIndex is beyond the last counted row, it is returned unchanged.
            return rowIndex;
        }

        /// <summary>
        /// When exactly one row is selected, copies its first three columns back into the
        /// parameter, phase and instant type combos so they can be edited before
        /// btnUpdateLogger2_Click. A value not found in a combo sets that combo to -1. Exceptions
        /// are only logged.
        /// </summary>
        private void lvInstParamGlobalLogger2_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Anything other than exactly one selected row leaves the combos as they are.
                if (lvInstParamGlobalLogger2.SelectedItems.Count != 1)
                {
                    return;
                }

                if (e.ItemIndex != -1)
                {
                    // The parameter combo is set first. When its index changes, its
                    // SelectedIndexChanged handler refills the phase and instant type combos that
                    // the next two lines search.
                    this.CmbxInstParameterLogger2.SelectedIndex = this.CmbxInstParameterLogger2.Items.IndexOf(this.lvInstParamGlobalLogger2.Items[e.ItemIndex].SubItems[0].Text);
                    this.CmbxPhaseLogger2.SelectedIndex = this.CmbxPhaseLogger2.Items.IndexOf(this.lvInstParamGlobalLogger2.Items[e.ItemIndex].SubItems[1].Text);
                    this.CmbxInstantTypeLogger2.SelectedIndex = this.CmbxInstantTypeLogger2.Items.IndexOf(this.lvInstParamGlobalLogger2.Items[e.ItemIndex].SubItems[2].Text);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "lvInstParamGlobalLogger2_ItemSelectionChanged :" + ex.Message);
            }
        }

        /// <summary>
        /// Refills the instant type and phase combos with the values that logger 2's instantaneous
        /// parameter list holds for the selected parameter name.
        /// </summary>
        private void CmbxInstParameterLogger2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CmbxInstantTypeLogger2.DataSource = GetInstantTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, CmbxInstParameterLogger2.SelectedItem.ToString());
            this.CmbxPhaseLogger2.DataSource = GetPhaseTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, CmbxInstParameterLogger2.SelectedItem.ToString());
        }

        /// <summary>
        /// Builds a record from the entry combos and validates it against the load survey section.
        /// On result code 0 it adds the record to logger 2 and refreshes the list with the new
        /// record's values. Any other code is turned into FdLblErrorMsg text through
        /// ResultCodeDesc, and nothing is added.
        /// </summary>
        private void btnAddLogger2_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateLoggerParameter tValidateLoggerPara = CreateRecord(2);
                int tResultCode = this._panelMeter.FObjController.ValidateRecord(tValidateLoggerPara, this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);

                if (tResultCode == 0)
                {
                    SetStatusMessage(false);
                    this._panelMeter.FObjController.AddInstParamLoggerRecord(tValidateLoggerPara, 2);
                    this.RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger2, this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, 2, tValidateLoggerPara.FParameterName, tValidateLoggerPara.FHarmonicNo, tValidateLoggerPara.FPhaseType, tValidateLoggerPara.FInstantType);
                }
                else
                {
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(tResultCode);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "btnAddLogger1_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as btnAddLogger2_Click for the individual harmonics list. The record comes
        /// from CreateRecordIndvHarmonics and also carries a harmonic number. It is added under
        /// logger 2 and shown in lvIndvHarmonicLogger2.
        /// </summary>
        private void btnAddIndvHarmncLogger2_Click(object sender, EventArgs e)
        {
            try
            {
                ValidateLoggerParameter tValidateLoggerPara = CreateRecordIndvHarmonics(2);
                int tResultCode = _panelMeter.FObjController.ValidateRecord(tValidateLoggerPara, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);

                if (tResultCode == 0)
                {
                    SetStatusMessage(false);
                    _panelMeter.FObjController.AddInstParamLoggerRecord(tValidateLoggerPara, 2);
                    this.RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger2, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS, tValidateLoggerPara.FParameterName, tValidateLoggerPara.FHarmonicNo, tValidateLoggerPara.FPhaseType, tValidateLoggerPara.FInstantType);
                }
                else
                {
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(tResultCode);

                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "btnAddIndvHarmncLogger1_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Deletes every selected row of the main list. Each row is mapped back to its stored
        /// record by GetSelectedInstParameterCode, converted to a ValidateLoggerParameter and
        /// removed from logger 2, with no validation step. The list view is refreshed only once,
        /// after the loop.
        /// </summary>
        private void btnDeleteLogger2_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, the handler returns before the status message is cleared.
                if (lvInstParamGlobalLogger2.SelectedItems.Count == 0)
                {
                    return;
                }

                SetStatusMessage(false);

                foreach (ListViewItem item in lvInstParamGlobalLogger2.SelectedItems)
                {
                    int tSelectedIndex = item.Index;
                    ConfigurationData.InstParamGlobalRecord tInstParamCode = GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, this.lvInstParamGlobalLogger2, tSelectedIndex, (int)LoadSurveyTreeviewItems.Lvl3INstagntPara_MAIN);

                    ValidateLoggerParameter tValidateLoggerPara = AssignValidateLoggerParameter(tInstParamCode, (int)LoadSurveyTreeviewItems.Lvl3INstagntPara_MAIN);
                    _panelMeter.FObjController.DeleteInstParamLoggerRecord(tValidateLoggerPara, 2);
                }
                this.RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger2, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, 2, null, null, null, null);
            }
            catch (Exception ex)
            {

                Logger.Log("LoadSurveyFrame", "btnDeleteLogger2_Click : " + ex.Message);
            }
        }

        /// <summary>
        /// Harmonic counterpart of btnDeleteLogger2_Click. Each selected row is mapped through the
        /// harmonics list and the harmonics tree item value, and the list is refreshed once at the
        /// end.
        /// </summary>
        private void btnDeleteIndvHarmncLogger2_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvIndvHarmonicLogger2.SelectedItems.Count == 0)
                {
                    return;
                }

                SetStatusMessage(false);

                foreach (ListViewItem item in lvIndvHarmonicLogger2.SelectedItems)
                {
                    int tSelectedIndex = item.Index;
                    ConfigurationData.InstParamGlobalRecord tIndvInstParamCode = GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, this.lvIndvHarmonicLogger2, tSelectedIndex, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS);
                    ValidateLoggerParameter tValidateLoggerPara = AssignValidateLoggerParameter(tIndvInstParamCode, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS);
                    _panelMeter.FObjController.DeleteInstParamLoggerRecord(tValidateLoggerPara, 2);
                }

                this.RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger2, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS, null, null, null, null);

            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "btnDeleteIndvHarmncLogger1_Click : " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the single selected record. The new record is built from the combos, and the
        /// old one is identified from the selected row, before any data changes. Only when
        /// validation returns 0 is the old record deleted and the new one added.
        /// </summary>
        private void btnUpdateLogger2_Click(object sender, EventArgs e)
        {
            try
            {
                // Update works on exactly one row. With none or several selected, it does nothing.
                if (lvInstParamGlobalLogger2.SelectedItems.Count != 1)
                {
                    return;
                }

                int tSelectedIndex = GetSelectedIndexofListView(this.lvInstParamGlobalLogger2);
                ValidateLoggerParameter tValidateLoggerparameter = CreateRecord(2);
                ConfigurationData.InstParamGlobalRecord tInstParamCode = GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, this.lvInstParamGlobalLogger2, tSelectedIndex, (int)LoadSurveyTreeviewItems.Lvl3INstagntPara_MAIN);
                ValidateLoggerParameter tDelValidateLoggerPara = AssignValidateLoggerParameter(tInstParamCode, (int)LoadSurveyTreeviewItems.Lvl3INstagntPara_MAIN);


                // FIsUpdated is raised during validation, so the check can treat this as a
                // replacement and not a new entry. It is cleared again whether validation
                // succeeds or fails.
                this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = true;
                int tResultCode = this._panelMeter.FObjController.ValidateRecord(tValidateLoggerparameter, this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                if (tResultCode == 0)
                {
                    SetStatusMessage(false);
                    // The old record is removed before its replacement is added.
                    _panelMeter.FObjController.DeleteInstParamLoggerRecord(tDelValidateLoggerPara, 2);
                    _panelMeter.FObjController.AddInstParamLoggerRecord(tValidateLoggerparameter, 2);
                    this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
                    this.RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger2, this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger, 2, null, null, null, null);
                }
                else
                {
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(tResultCode);
                    this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
                }
            }
            catch (Exception ex)
            {
                // The catch also clears FIsUpdated, so an exception does not leave the flag raised
                // for later validations.
                Logger.Log("LoadSurveyFrame", "btnUpdateLogger1_Click : " + ex.Message);
                this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
            }

        }

        /// <summary>
        /// Harmonic counterpart of btnUpdateLogger2_Click. It takes the same steps and handles
        /// FIsUpdated the same way on the success, failure and exception paths.
        /// </summary>
        private void btnUpdateIndvHarmncLogger2_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvIndvHarmonicLogger2.SelectedItems.Count != 1)
                {
                    return;
                }

                int tSelectedIndex = GetSelectedIndexofListView(this.lvIndvHarmonicLogger2);
                ValidateLoggerParameter tValidateLoggerParameter = CreateRecordIndvHarmonics(2);
                ConfigurationData.InstParamGlobalRecord tIndvInstParamCode = GetSelectedInstParameterCode(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, this.lvIndvHarmonicLogger2, tSelectedIndex, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS);
                ValidateLoggerParameter tIndvDelValidateLoggerPara = AssignValidateLoggerParameter(tIndvInstParamCode, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS);

                this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = true;
                int tResultCode = this._panelMeter.FObjController.ValidateRecord(tValidateLoggerParameter, this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                if (tResultCode == 0)
                {
                    SetStatusMessage(false);
                    _panelMeter.FObjController.DeleteInstParamLoggerRecord(tIndvDelValidateLoggerPara, 2);
                    _panelMeter.FObjController.AddInstParamLoggerRecord(tValidateLoggerParameter, 2);
                    this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
                    this.RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger2, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, (int)LoadSurveyTreeviewItems.Lvl3INSTNGPARAM_INDVHARMONICS, null, null, null, null);
                }
                else
                {
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(tResultCode);
                    this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
                }
            }

            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "btnUpdateIndvHarmncLogger1_Click : " + ex.Message);
                this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FIsUpdated = false;
            }
        }

        /// <summary>
        /// Handles a check change on a survey channel row. The row is mapped to its energy entry
        /// through GetEnergyParamIndexLogger2. A disabled entry keeps its current state, and an
        /// enabled one has its new selection stored and validated. On a non-zero result code, the
        /// row is forced unchecked, the entry is deselected and the error is shown.
        /// </summary>
        private void lvSurveyChnLogger2_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck) //Recursive avoidance when updating from config to the list view
            {
                int tParamIndex = GetEnergyParamIndexLogger2(e.Index);
                // Setting NewValue back to CurrentValue cancels the change, so a disabled entry's
                // check box cannot be toggled.
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[tParamIndex].FIsEnabled) //Disable the checkbox
                {
                    e.NewValue = e.CurrentValue;
                    return;
                }

                ConfigurationData.Cfg_Parameters tParams;
                tParams = new ConfigurationData.Cfg_Parameters();
                tParams.FIsSelected = (e.NewValue == CheckState.Checked) ? true : false;
                tParams.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[tParamIndex].FParameterName;
                tParams.FSubSectionNo = 1;
                // FIsSelected is stored before validation and is reset to false if validation
                // fails.
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[tParamIndex].FIsSelected = (e.NewValue == CheckState.Checked) ? true : false;

                int tResultCode = _panelMeter.FObjController.ValidateRecord(tParams, this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                if (tResultCode == 0)
                {
                    SetStatusMessage(false);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[tParamIndex].FIsEnabled)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[tParamIndex].FIsSelected = (e.NewValue == CheckState.Checked) ? true : false;
                    }
                    else
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[tParamIndex].FIsSelected)  //Not Enabled - Default Checked
                            e.NewValue = CheckState.Checked;
                        else
                            e.NewValue = CheckState.Unchecked;//Not Enabled - Default Unchecked                                      
                    }
                }
                else
                {
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[tParamIndex].FIsSelected = false;
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(tResultCode);
                    // Result code 6 also sets image 0 on the first column header.
                    if (tResultCode == 6)
                    {
                        lvSurveyChnLogger2.Columns[0].ImageIndex = 0;
                    }
                }
            }
            // These two calls run whether or not ListViewItemCheck is set.
            ShowMaxLSDays(GrpbxLSDaysLogger2, lblLSDaysLogger2, 2);
            UpdateSelectedParameterCount(lblNoSelParametersLogger2, 2);
        }

        /// <summary>
        /// Stores the committed sampling period directly. The unboxing cast requires the combo's
        /// items to be boxed int values.
        /// </summary>
        private void CmbxSSPLogger2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FSurveySamplingPeriod = (int)this.CmbxSSPLogger2.SelectedItem;
        }

        /// <summary>
        /// Applies the minimum SIP rule for DLMSStatic, ProM_Ultra and DLMSStaticThreePhase. A SIP
        /// below 5 without FIsSIPBelow5MinSupported disables the survey channels and the status
        /// flag box and clears the channel list. Unless all parameters are allowed for cumulative
        /// logging, it also unchecks and disables cumulative energy. Example: SIP 1 on DLMSStatic
        /// without the option disables the channels, and SIP 15 enables them again. Other meter
        /// types skip the switch.
        /// </summary>
        private void cmbSIPSupportedLogger2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSIPSupportedLogger2.SelectedIndex == -1)
            {
                return;
            }

            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)SEMMeterClasses.DLMSStatic:
                case (int)SEMMeterClasses.ProM_Ultra:
                case (int)SEMMeterClasses.DLMSStaticThreePhase:
                    {
                        // Convert.ToInt32 reads the selected SIP item as a number of minutes for
                        // the comparison with 5.
                        if (Convert.ToInt32(this.cmbSIPSupportedLogger2.SelectedItem) < 5 && (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsSIPBelow5MinSupported == false))
                        {
                            if (this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2 && this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsAllParametersForCumulativeLogger2 == false)
                            {
                                chkbxCumltvEnergyLogger2.Checked = false;
                                chkbxCumltvEnergyLogger2.Enabled = false;
                            }

                            this.chkBxSelectStatusFlagLgr2.Checked = false;
                            this.chkBxSelectStatusFlagLgr2.Enabled = false;
                            grpBxSurveyChnlsLogger2.Enabled = false;
                            ClearSurveyChannelList(this.lvSurveyChnLogger2, 2);
                            UpdateSelectedParameterCount(lblNoSelParametersLogger2, 2);
                        }
                        else
                        {

                            if (this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsAllParametersForCumulativeLogger2)
                            {
                                this.chkBxSelectStatusFlagLgr2.Enabled = true;
                            }
                            else
                            {
                                // Without the all-parameters option, the status flag box and
                                // cumulative energy exclude each other: the box is enabled only
                                // while cumulative energy is unchecked.
                                this.chkBxSelectStatusFlagLgr2.Enabled = this.chkbxCumltvEnergyLogger2.Checked ? false : true;

                                if (this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2)
                                {
                                    this.chkbxCumltvEnergyLogger2.Enabled = true;
                                }
                            }
                            grpBxSurveyChnlsLogger2.Enabled = true;
                        }
                        break;
                    }
            }
            // These adjustments run for every meter type, after the switch.
            DisableEnergy(this.lvSurveyChnLogger2, 2);
            EnableDisableBidirectionalEnergyforCumulativeLogger2(this.lvSurveyChnLogger2, 2);
            ShowMaxLSDays(GrpbxLSDaysLogger2, lblLSDaysLogger2, 2);
            
        }

        /// <summary>
        /// Committing a new SIP resets FSurveySamplingPeriod to 0 and stores the SIP parsed from
        /// the combo text, then repopulates the sampling combo. The text must parse as an integer,
        /// or Convert.ToInt32 throws.
        /// </summary>
        private void cmbSIPSupportedLogger2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FSurveySamplingPeriod = 0;
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FSIPSelValue = Convert.ToInt32(cmbSIPSupportedLogger2.Text);
            if (grpBxSSPLogger2.Visible)
            {
                this.PopulateSurveySamplingControl(this.CmbxSSPLogger2, 2);
            }
            
        }

        /// <summary>
        /// Refills the instant type, phase and harmonic order combos from logger 2's harmonics list
        /// for the selected parameter name.
        /// </summary>
        private void CmbxInstParamIndvHarmncLogger2_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbxInsTypeIndvHarmncLogger2.DataSource = GetInstantTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, CmbxInstParamIndvHarmncLogger2.SelectedItem.ToString());
            CmbxPhTypIndvHarmncLogger2.DataSource = GetPhaseTypeforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, CmbxInstParamIndvHarmncLogger2.SelectedItem.ToString());
            CmbxHrmcNoIndvHarmncLogger2.DataSource = GetHarmonisOrderforSelectedInstParameter(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger, CmbxInstParamIndvHarmncLogger2.SelectedItem.ToString());
        }

        /// <summary>
        /// Same flow as lvSurveyChnLogger2_ItemCheck, but e.Index is used directly as the
        /// FObjListNonElecParamLogger index, because every external register entry has a row. No
        /// result code gets special handling on failure.
        /// </summary>
        private void lvExternalRegisterLogger2_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck) //Recursive avoidance when updating from config to the list view
            {
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[e.Index].FIsEnabled) //Disable the checkbox
                {
                    e.NewValue = e.CurrentValue;
                    return;
                }

                ConfigurationData.Cfg_Parameters tParams;
                tParams = new ConfigurationData.Cfg_Parameters();
                tParams.FIsSelected = (e.NewValue == CheckState.Checked) ? true : false;
                tParams.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[e.Index].FParameterName;
                tParams.FSubSectionNo = 1;
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[e.Index].FIsSelected = (e.NewValue == CheckState.Checked) ? true : false;

                int tResultCode = _panelMeter.FObjController.ValidateRecord(tParams, this._panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                if (tResultCode == 0)
                {
                    SetStatusMessage(false);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[e.Index].FIsEnabled)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[e.Index].FIsSelected = (e.NewValue == CheckState.Checked) ? true : false;
                    }
                    else
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[e.Index].FIsSelected)  //Not Enabled - Default Checked
                            e.NewValue = CheckState.Checked;
                        else
                            e.NewValue = CheckState.Unchecked;//Not Enabled - Default Unchecked                                      
                    }
                }
                else
                {
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger[e.Index].FIsSelected = false;
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(tResultCode);

                }
            }
            ShowMaxLSDays(GrpbxLSDaysLogger2, lblLSDaysLogger2, 2);
            UpdateSelectedParameterCount(lblNoSelParametersLogger2, 2);
        }

        /// <summary>
        /// Copies the single selected harmonic row back into the four entry combos. The columns
        /// hold parameter, harmonic number, phase type and instant type, in that order, and the
        /// parameter combo is set first so that its handler refills the others.
        /// </summary>
        private void lvIndvHarmonicLogger2_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (lvIndvHarmonicLogger2.SelectedItems.Count != 1)
                {
                    return;
                }
                if (e.ItemIndex != -1)
                {
                    this.CmbxInstParamIndvHarmncLogger2.SelectedIndex = this.CmbxInstParamIndvHarmncLogger2.Items.IndexOf(this.lvIndvHarmonicLogger2.Items[e.ItemIndex].SubItems[0].Text);
                    this.CmbxPhTypIndvHarmncLogger2.SelectedIndex = this.CmbxPhTypIndvHarmncLogger2.Items.IndexOf(this.lvIndvHarmonicLogger2.Items[e.ItemIndex].SubItems[2].Text);
                    this.CmbxInsTypeIndvHarmncLogger2.SelectedIndex = this.CmbxInsTypeIndvHarmncLogger2.Items.IndexOf(this.lvIndvHarmonicLogger2.Items[e.ItemIndex].SubItems[3].Text);
                    // IndexOf is given an int, so it matches only combo items equal to that
                    // integer. Text that does not parse throws, and the catch below logs it.
                    this.CmbxHrmcNoIndvHarmncLogger2.SelectedIndex = this.CmbxHrmcNoIndvHarmncLogger2.Items.IndexOf(Convert.ToInt32(this.lvIndvHarmonicLogger2.Items[e.ItemIndex].SubItems[1].Text));
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "lvIndvHarmonicLogger2_ItemSelectionChanged :" + ex.Message);
            }
        }
    }
}
