/*
 * Keeps the load survey screen's list views, check boxes and combo boxes in step with the load
 * survey configuration held by the meter controller, chiefly for logger 1 and, on some meter
 * variants, logger 2. The two ItemCheck handlers write each tick into the logger's parameter
 * records and validate it at once, undoing the tick and showing the result message when validation
 * fails. SIP and SSP combo changes, the logger-disable check boxes and the disabled-energy rules
 * then decide which rows and group boxes stay usable. The helpers at the end query instantaneous
 * parameter records by selection, name, phase and harmonic. A shared ListViewItemCheck flag
 * decides whether ticks are processed or only reflected in the day and count labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PririNo;
using JalnoDor;
using ZalviLin;
using IxraRen;
using VelriNex;
using Evnevio.Components;
using System.Data;
using System.Globalization;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class LoadSurveyFrame : JalnoDor.BaseConfigFrame
    {
        /// <summary>
        /// Handles a tick on logger 1's instantaneous parameter list. The row index is used
        /// directly as the index into FObjListInstParam, so the list view rows must be in the same
        /// order as that list.
        /// </summary>
        private void lvInstParamName_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // When ListViewItemCheck is false the new check state passes through untouched and
            // only the day and count labels below are refreshed.
            if (ListViewItemCheck)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[e.Index].FIsEnabled == false)
                {
                    // A disabled parameter keeps its current state and the method returns early,
                    // so the labels at the end are not refreshed for this click.
                    e.NewValue = e.CurrentValue;
                    return;
                }

                // The record sent to validation carries only the new selection, the parameter name
                // and sub-section 1, which is logger 1.
                ConfigurationData.Cfg_Parameters ObjcfgParameter = new ConfigurationData.Cfg_Parameters();
                ObjcfgParameter.FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                ObjcfgParameter.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[e.Index].FParameterName;
                ObjcfgParameter.FSubSectionNo = 1;

                // The stored selection is changed before ValidateRecord runs; the failure branch
                // below resets it to false, so a rejected tick never stays selected in the model.
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;

		int ValidateRecordResult = _panelMeter.FObjController.ValidateRecord<ConfigurationData.Cfg_Parameters>(ObjcfgParameter, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                if (ValidateRecordResult == 0)
                {
                    SetStatusMessage(false);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[e.Index].FIsEnabled)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                    }
                    else
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[e.Index].FIsSelected)
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        else
                        {
                            e.NewValue = CheckState.Unchecked;
                        }
                    }
                }
                else
                {
                    // On any non-zero result the row is forced unchecked whether the user was
                    // checking or unchecking it, and the message for that result code is shown in
                    // the error label.
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[e.Index].FIsSelected=false;
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ValidateRecordResult);
                    // Result code 6 additionally sets the first column header's image to image
                    // index 0.
                    if (ValidateRecordResult == 6)
                    {
                        lvInstParamName.Columns[0].ImageIndex = 0;
                    }
                }
            }
          
            // Runs on every path except the disabled-row early return, so the maximum load survey
            // days and the selected-parameter count follow each processed or pass-through tick.
            ShowMaxLSDays(GrpbxLSDays, lblLSDays,1);
            UpdateSelectedParameterCount(lblNoSelParameters, 1);
        }

        /// <summary>
        /// Converts a visible row index of logger 1's survey channel list into an index in
        /// FObjListEnergyParam. For the APEX150, APEX151, AICE and APEX153 meter types, status-flag
        /// parameters are not counted as rows. Example with the list [kWh, Status Flag, kVAh] on
        /// APEX150: row 0 returns 0, and row 1 skips index 1 and returns 2. When no entry reaches
        /// the requested row, the row index itself is returned.
        /// </summary>
        private int GetEnergyParamIndexLogger1(int rowIndex)
        {
            var tEnergyParams = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam;
            var tMeterType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
            bool tSkipsStatusFlag = tMeterType == DLMSMeterType.METERTYPEAPEX151 || tMeterType == DLMSMeterType.METERTYPEAPEX150 || tMeterType == DLMSMeterType.METERTYPEAICE || tMeterType == DLMSMeterType.METERTYPEAPEX153;
            int tRow = -1;
            for (int i = 0; i < tEnergyParams.Count; i++)
            {
                // A parameter counts as a status flag when its upper-cased name contains STATUS
                // FLAG, or, for APEX153 only, when its parameter code is 0x1D; for other meter
                // types nothing is skipped and the mapping is the identity.
                bool tIsStatusFlag = tSkipsStatusFlag && (tEnergyParams[i].FParameterName.ToUpper().Contains("STATUS FLAG") || (tMeterType == DLMSMeterType.METERTYPEAPEX153 && tEnergyParams[i].FParameterCode == 0x1D));
                // The pre-increment only runs for parameters that are counted, so tRow becomes the
                // row number shown for the parameter at index i.
                if (!tIsStatusFlag && ++tRow == rowIndex)
                {
                    return i;
                }
            }
            return rowIndex;
        }

        /// <summary>
        /// Same validate-and-revert flow as the instantaneous list, but for logger 1's energy
        /// parameters, whose rows can differ from list positions because of the status-flag
        /// mapping.
        /// </summary>
        private void lvSurveyChn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck)
            {
                // Every later access to the energy list uses this mapped index instead of e.Index.
                int tParamIndex = GetEnergyParamIndexLogger1(e.Index);
                // Inactive properties should not be checked
                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[tParamIndex].FIsEnabled == false)
                {
                    e.NewValue = e.CurrentValue;
                    return;
                }

                ConfigurationData.Cfg_Parameters ObjcfgParameter = new ConfigurationData.Cfg_Parameters();
                ObjcfgParameter.FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                ObjcfgParameter.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[tParamIndex].FParameterName;
                ObjcfgParameter.FSubSectionNo = 1;

                // Written before validation so that ValidateRecord runs with the new selection in
                // the model; the failure branch resets it to false.
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[tParamIndex].FIsSelected = e.NewValue == CheckState.Checked ? true : false;

                int ValidateRecordResult = _panelMeter.FObjController.ValidateRecord<ConfigurationData.Cfg_Parameters>(ObjcfgParameter, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                if (ValidateRecordResult == 0)
                {
                    SetStatusMessage(false);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[tParamIndex].FIsEnabled)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[tParamIndex].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                    }
                    else
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[tParamIndex].FIsSelected)
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        else
                        {
                            e.NewValue = CheckState.Unchecked;
                        }
                    }
                }
                else
                {
                    // A rejected tick always leaves the row unchecked and the parameter
                    // deselected, and the mapped result-code message is shown.
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[tParamIndex].FIsSelected = false;
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(ValidateRecordResult);
                    if (ValidateRecordResult == 6)
                    {
                        lvSurveyChn.Columns[0].ImageIndex = 0;
                    }
                }
            }
            // Refreshes the day estimate and the selected count for logger 1 after every processed
            // or pass-through tick except the disabled-row return.
            ShowMaxLSDays(GrpbxLSDays, lblLSDays,1);
            UpdateSelectedParameterCount(lblNoSelParameters,1);
        }

        /// <summary>
        /// Disable and deselect the Survey Channel parameters
        /// </summary>
        /// <param name="AlvSurveyChn"></param>
        private void DisableEnergy(ListView AlvSurveyChn,int ALoggerNo)
        {
            // Any exception, for example a missing logger key in dicLoggerData or a row index
            // beyond the energy list, is only logged, so a partial update can remain on screen.
            try
            {
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FLoadSurveyDisabledEnergy.Count; i++)
                {
                    // Only the first disabled-energy rule whose FSIP equals the logger's selected
                    // interval is applied; any rule with a different FSIP falls into the else
                    // branch, which re-enables every energy parameter not disabled for the selected
                    // interval and restores its check state and colour.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FLoadSurveyDisabledEnergy[i].FSIP)
                    {
                        // Looks up the name of the energy parameter whose code the rule disables,
                        // because the list view rows are matched by the text in their second
                        // column, not by code.
                        string LStrParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam.Where(row => row.FParameterCode == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FLoadSurveyDisabledEnergy[i].FEnergyCodeToDisable).Select(row => row.FParameterName).AsEnumerable().FirstOrDefault();
                        if (string.IsNullOrEmpty(LStrParameterName))
                        {
                            // If the code is not in this logger's energy list, the method returns
                            // and the remaining rules are not processed.
                            return;
                        }

                        for (int j = 0; j < AlvSurveyChn.Items.Count; j++)
                        {
                            // Every row showing that name is handled, so duplicate names would all
                            // be greyed out.
                            if (AlvSurveyChn.Items[j].SubItems[1].Text == LStrParameterName)
                            {
                                if (AlvSurveyChn.Items[j].Checked)
                                {
                                    // Setting Checked through the ListView raises its ItemCheck
                                    // event, so the tick handler runs for this row when
                                    // ListViewItemCheck is set.
                                    AlvSurveyChn.Items[j].Checked = false;
                                }
                                // The row index j is used as the position in FObjListEnergyParam,
                                // so this relies on the rows matching the energy list order.
                                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[j].FIsEnabled = false;
                                AlvSurveyChn.Items[j].BackColor = System.Drawing.Color.DarkGray;
                            }
                        }
                    }
                    else
                    {
                        // Runs once for every rule whose SIP differs from the selected one, so
                        // with several such rules the same restore pass is repeated.
                        for (int k = 0; k < _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam.Count; k++)
                        {
                            // A parameter that some rule disables for the currently selected SIP
                            // is left as it is, so this pass never re-enables it.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FLoadSurveyDisabledEnergy.Any(rule => rule.FSIP == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue && rule.FEnergyCodeToDisable == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[k].FParameterCode))
                            {
                                continue;
                            }
                            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[k].FIsEnabled = true;
                            if (AlvSurveyChn.Items.Count > 0)
                            {
                                // The k bound keeps the row access inside the list view when the
                                // energy list has more entries than rows shown.
                                if (k < AlvSurveyChn.Items.Count)
                                {
                                    // For the DEG and EV meter types, highlighted parameters get a
                                    // SeaShell background; every other restored row, and all rows
                                    // on other meter types, get White.
                                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConfigurationData.eOSType.DEG || _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConfigurationData.eOSType.EV)
                                    {
                                        AlvSurveyChn.Items[k].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[k].FIsSelected;
                                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[k].FIsHighLighted)
                                        {
                                            AlvSurveyChn.Items[k].BackColor = System.Drawing.Color.SeaShell;
                                        }
                                        else
                                        {
                                            AlvSurveyChn.Items[k].BackColor = System.Drawing.Color.White;
                                        }
                                    }
                                    else
                                    {
                                        AlvSurveyChn.Items[k].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[k].FIsSelected;
                                        AlvSurveyChn.Items[k].BackColor = System.Drawing.Color.White;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame","DisableEnergy : "+ex.Message);
            }
        }

        /// <summary>
        /// Stores the newly committed SIP for logger 1 and resets its sampling period to 0 before
        /// the SSP combo box is rebuilt.
        /// </summary>
        private void cmbSIPSupported_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //SIP Selection With Default SSP populate in SSP combobox
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FSurveySamplingPeriod = 0;
            // Convert.ToInt32 throws a FormatException when the combo text is not an integer, and
            // the handler does not catch it.
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue = Convert.ToInt32(cmbSIPSupported.Text);
            // When the SSP group box is hidden the sampling period stays 0, because the combo box
            // is not repopulated.
            if (GrpBxSSP.Visible)
            {
                PopulateSurveySamplingControl(CmbxSSP,1);
            }
        }

        /// <summary>
        /// Runs both when the frame is shown and when it is hidden; showing it sets FlagValue, so
        /// later hides also refresh the configured flag.
        /// </summary>
        private void LoadSurveyFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                FlagValue = true;
                // Frame specific help id
                BaseListboxFrame.HelpContextID = "115";
                // Recomputes FIsConfigured from the offline result code each time the frame
                // becomes visible.
                SetConfigurationProperty();
                // Shows progress status in the common frame
                UpdateProgressStatusPlugIn(-1);
                // Shows meter status in the common frame
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false,""));

                // Help button is shown for these meter types
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)ConfigurationData.eOSType.CT:
                    case (int)ConfigurationData.eOSType.DEG:
                    case (int)ConfigurationData.eOSType.RM:
                    case (int)ConfigurationData.eOSType.EV:
                        btnHelp.Visible = true;
                        break;
                    default:
                        btnHelp.Visible = false;
                        break;
                }
            }
            else
            {
                // Keep the properties up to date after a read, flag avoids ItemCheck firing
                if (FlagValue)
                {
                    // Skipped when the frame has never been shown, since FlagValue is still unset
                    // then.
                    SetConfigurationProperty();
                }
           }
           // Replaces the thread culture with a new CultureInfo of the same name on every
           // visibility change, so any format settings changed on the previous instance are
           // dropped.
           CultureInfo oldCI = Thread.CurrentThread.CurrentCulture;
           Thread.CurrentThread.CurrentCulture = new CultureInfo(oldCI.Name);
        }

        /// <summary>
        /// Marks the load survey section as configured only when the controller's offline result
        /// code for it is 0; any other code marks it not configured.
        /// </summary>
        internal void SetConfigurationProperty()
        {
            if (_panelMeter.FObjController.GetOfflineResultCode<ConfigurationData.Cfg_LoadSurveyData>(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber) != 0)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured = false;
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured = true;
            }
            
        }


        /// <summary>
        /// Stores logger 1's SSP from the selected item; the unboxing cast throws when nothing is
        /// selected or the item is not a boxed Int32.
        /// </summary>
        private void CmbxSSP_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FSurveySamplingPeriod = (Int32)CmbxSSP.SelectedItem;       //SSP Value Changed - Updated back to Configuration Data
        }

        /// <summary>
        /// Copies the logger-disable and cumulative-energy flags from the configuration into the
        /// check boxes. The second logger is handled only for RM or CT meters of variant _100S.
        /// </summary>
        private void SetUpValues(bool IsReadCallBack)
        {
            try
            {
                // The current tab is saved and restored at the end so the user's tab is unchanged;
                // an exception skips the restore because it is only logged.
                TabPage tabTemp = tbLogger.SelectedTab;
                tbLogger.SelectedTab = tbPgLogger;
                chkBxDisableLogger1.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger;
                // The CheckedChanged handler is called directly because assigning a value equal to
                // the current Checked state raises no CheckedChanged event, and the dependent
                // controls still need updating.
                chkBxDisableLogger1_CheckedChanged(null, null);
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConfigurationData.eOSType.RM ||
                    _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ConfigurationData.eOSType.CT)
                {
                    chkbxCumltvEnergyLogger1.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsLogCumulativeEnergy;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode._100S)
                    {
                        tbLogger.SelectedTab = tbPgLogger2;
                        chkBxDisableLogger2.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger;
                        chkBxDisableLogger2_CheckedChanged(null, null);
                        chkbxCumltvEnergyLogger2.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsLogCumulativeEnergy;
                    }
                }
                tbLogger.SelectedTab = tabTemp;
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "SetUpValues : " + ex.Message);
            }
        }
        /// <summary>
        /// Builds the warning text about logger data being washed out or loggers being disabled,
        /// one message per line.
        /// </summary>
        private string GetPromptMsgToDisplay()
        {
            int SelParamForLogger1 = 0;
            int SelParamForLogger2 = 0;

            StringBuilder sb = new StringBuilder();

            // On variant _100S with both loggers disabled, only the combined disabled message is
            // returned and no selection counts are taken.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode._100S &&
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger &&
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger)
            {
                sb.AppendLine(ResourceFile.Rx_LoadSurvey.MSG_Logger_1_2_Disabled);
                return sb.ToString();
            }
            else
            {
                SelParamForLogger1 = ConfigurationUtility.GetSelNoOfParametersLoggerWise(_panelMeter.FObjController.FObjConfigurationData, 1);
                // Logger 2's selection count is taken only when the dictionary holds logger 2, so
                // it stays 0 otherwise.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData.ContainsKey(2))
                {
                    SelParamForLogger2 = ConfigurationUtility.GetSelNoOfParametersLoggerWise(_panelMeter.FObjController.FObjConfigurationData, 2);
                }

                // When both loggers have selections the combined wash-out message is returned
                // alone, and no disabled messages are added.
                if (SelParamForLogger1 > 0 && SelParamForLogger2 > 0)
                {
                    sb.AppendLine(ResourceFile.Rx_LoadSurvey.MSG_Logger_1_2_WashOut);
                    return sb.ToString();
                }

                // The remaining messages are appended in this order. Example: logger 1 with 3
                // selected parameters and logger 2 disabled on _100S gives the logger 1 wash-out
                // line followed by the logger 2 disabled line. The result is an empty string when
                // logger 1 is enabled, neither logger has selections and logger 2 is not disabled
                // on _100S.
                if (SelParamForLogger1 > 0)
                {
                    sb.AppendLine(ResourceFile.Rx_LoadSurvey.MSG_Logger_1_WashOut);
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsDisableLogger)
                {
                    sb.AppendLine(ResourceFile.Rx_LoadSurvey.MSG_Logger_1_Disabled);
                }

                if (SelParamForLogger2 > 0)
                {
                    sb.AppendLine(ResourceFile.Rx_LoadSurvey.MSG_Logger_2_WashOut);
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode._100S &&
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger)
                {
                    sb.AppendLine(ResourceFile.Rx_LoadSurvey.MSG_Logger_2_Disabled);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Enables or disables a logger's group boxes and panels according to its disable flag.
        /// Logger numbers other than 1 and 2 change nothing.
        /// </summary>
        private void DisableControlsLoggerWise(int ALoggerNo)
        {
            switch (ALoggerNo)
            {
                case 1:
                    grpBxNoteLogger1.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    grpbxNoselParameters.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    pnlSurveyExtender.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    GrpBxIndvHarmonicLogger1.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    GrpBxInsParamGlobalLogger1.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    GrpbxLSDays.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    grpBxSIP.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    GrpBxSSP.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    pnlStatusFlag.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    // The cumulative-energy check box is only touched when the option supports it
                    // for this logger; otherwise its Enabled state is left as it was.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger1)
                    {
                        chkbxCumltvEnergyLogger1.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    }
                    break;
                case 2:
                    grpBxNoteLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    grpbxNoselParametersLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    pnlSurveyExtenderLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    GrpBxIndvHarmonicLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    GrpBxInsParamGlobalLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    GrpbxLSDaysLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    grpBxSIPLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    grpBxSSPLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    pnlStatusFlagLgr2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2)
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsAllParametersForCumulativeLogger2)
                        {
                            chkbxCumltvEnergyLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                        }
                        else
                        {
                            // Convert.ToInt32 returns 0 for a null SelectedItem, so with no SIP
                            // selected, or an SIP of 1 to 4, the check box is disabled unless SIPs
                            // below 5 minutes are supported, even when the logger is enabled.
                            if (Convert.ToInt32(cmbSIPSupportedLogger2.SelectedItem) < 5 && !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsSIPBelow5MinSupported)
                            {
                                chkbxCumltvEnergyLogger2.Enabled = false;
                            }
                            else
                            {
                                chkbxCumltvEnergyLogger2.Enabled = !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FIsDisableLogger;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Deselects every survey channel, clearing the model before unchecking the row. The row
        /// index is used directly on the energy list, which must therefore have at least as many
        /// entries as the list view has rows.
        /// </summary>
        private void ClearSurveyChannelList(ListView AlvSurveyChn,int ALoggerNo)
        {
            for (int i = 0; i < AlvSurveyChn.Items.Count; i++)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[i].FIsSelected = false;
                // Unchecking through the ListView raises ItemCheck, so the tick handler also runs
                // when ListViewItemCheck is set.
                AlvSurveyChn.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Clears FIsSelected on each record of the given list in place; an empty list changes
        /// nothing.
        /// </summary>
        private void DeSelectAllValuesinList(List<ConfigurationData.InstParamGlobalRecord> AInstParamList)
        {
            for (int i = 0; i < AInstParamList.Count; i++)
            {
                AInstParamList[i].FIsSelected = false;
            }
        }
        /// <summary>
        /// Returns each distinct parameter name in the records. It returns null when the query
        /// throws, for example on a null list, because the exception is only logged.
        /// </summary>
        private List<string> GetInstantaneousParametersList(List<ConfigurationData.InstParamGlobalRecord> AInstParamList)
        {
            List<string> LObjInstParam = null;
            try
            {
                LObjInstParam = AInstParamList.Select(obj => obj.FParameterName).AsEnumerable().Distinct().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "PopulateInstantaneousParametersList_Logger :" + ex.Message);
            }

            return LObjInstParam;
        }
        /// <summary>
        /// Returns a new list holding the records whose FIsSelected is true; the records themselves
        /// are shared with the input list. It returns null if the query throws.
        /// </summary>
        private List<ConfigurationData.InstParamGlobalRecord> GetSelectedInstantaneousParametersList(List<ConfigurationData.InstParamGlobalRecord> AInstParamList)
        {
            List<ConfigurationData.InstParamGlobalRecord> LObjInstantaneousParam = null;
            try
            {
                LObjInstantaneousParam = (AInstParamList.Where(obj => obj.FIsSelected == true)).AsEnumerable().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "GetSelectedInstantaneousParametersList_Logger :" + ex.Message);
            }
            return LObjInstantaneousParam;
        }
        /// <summary>
        /// Finds the record that matches a list view row by comparing upper-cased column texts.
        /// Collection 1 reads name, phase and instant type from columns 0 to 2. Collection 2 reads
        /// name from column 0, harmonic number from column 1, phase from column 2 and instant type
        /// from column 3.
        /// </summary>
        private ConfigurationData.InstParamGlobalRecord GetSelectedInstParameterCode(List<ConfigurationData.InstParamGlobalRecord> AInstParamList, ListView AlvInstParam, int ASelectedIndex, int ACollectionNo)
        {
            ConfigurationData.InstParamGlobalRecord LobjInstParam = null;
            try
            {
                switch (ACollectionNo)
                {
                    case 1:
                        // First throws when no record matches; the catch below logs it and the
                        // method returns null, as it also does for any collection number other
                        // than 1 or 2.
                        LobjInstParam = AInstParamList.Where(obj => obj.FParameterName.ToUpper() == AlvInstParam.Items[ASelectedIndex].SubItems[0].Text.ToUpper()
                                                                        && obj.FPhaseType.ToUpper() == AlvInstParam.Items[ASelectedIndex].SubItems[1].Text.ToUpper()
                                                                        && obj.FInstantType.ToUpper() == AlvInstParam.Items[ASelectedIndex].SubItems[2].Text.ToUpper()).AsEnumerable().First();
                        break;
                    case 2:
                        LobjInstParam = AInstParamList.Where(obj => obj.FParameterName.ToUpper() == AlvInstParam.Items[ASelectedIndex].SubItems[0].Text.ToUpper()
                                                                    && obj.FPhaseType.ToUpper() == AlvInstParam.Items[ASelectedIndex].SubItems[2].Text.ToUpper()
                                                                     && obj.FInstantType.ToUpper() == AlvInstParam.Items[ASelectedIndex].SubItems[3].Text.ToUpper()
                                                                    && obj.FHarmonicNo == Convert.ToInt32(AlvInstParam.Items[ASelectedIndex].SubItems[1].Text)).AsEnumerable().First();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "GetSelectedInstantaneousParametersList_Logger :" + ex.Message);
            }
            return LobjInstParam;
        }

        /// <summary>
        /// Collects the distinct phase types recorded for a parameter name, matched without regard
        /// to case and sorted by FPhaseTypeMstRefNo before duplicates are removed. It returns null
        /// if the query throws, for example when the name or the list is null.
        /// </summary>
        private List<string> GetPhaseTypeforSelectedInstParameter(List<ConfigurationData.InstParamGlobalRecord> AInstParamList, string AInstParamName)
        {
            List<string> LStrPhaseCodeList = null;
            try
            {
                LStrPhaseCodeList = (from obj in AInstParamList
                                     where obj.FParameterName.ToUpper() == AInstParamName.ToUpper()
                                     orderby obj.FPhaseTypeMstRefNo
                                     select obj.FPhaseType).AsEnumerable().Distinct().ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("LoadSurveyFrame", "PopulatePhaseTypeforSelectedInstParameter_Logger :" + ex.Message);
            }
            return LStrPhaseCodeList;
        }
    }
}
