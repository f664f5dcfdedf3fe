/*
 * Computes and displays how many days of load survey a logger can hold, loads the controller's
 * load survey configuration into the frame's controls, and drives the read and apply buttons.
 * Reads and writes run the controller's GetConfigurationData or SetConfigurationData through
 * delegate BeginInvoke, while the UI thread shows the shared frmStatus dialog modally. The
 * completion callbacks marshal back with Invoke to update that dialog and, after a successful
 * read, to call SetUpValues. Apply first checks the port, the access level and the section status
 * from SectionStatusBeforeApplyingTar, and asks for confirmation before writing. FStatusCode
 * carries the last result code and must be set before SetFailureStatus turns it into status text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Linq;
using VelriNex.ConfigurationData;
using PririNo;
using IxraRen.ResourceFile;
using ZalviLin;
using SevenZip;
using Spark.Extensions;
namespace IxraRen.Frames.Config
{
    public partial class LoadSurveyFrame : JalnoDor.BaseConfigFrame
    {
        /// <summary>
        /// Writes the maximum storable days for logger ALoggerNo into AlblLSDays, and does nothing
        /// when the group box is hidden. A block capacity is picked by DLMSMeterType, divided by
        /// the selected parameter count and scaled by the logger's FSIPSelValue. Type 4 instead
        /// uses blocks per day or the GetParameterDayCountForProQ table. Any exception is logged
        /// and leaves the label text unchanged, because the label is written last.
        /// </summary>
        private void ShowMaxLSDays(GroupBox AGrpbxLSDays, Label AlblLSDays, int ALoggerNo)
        {
            try
            {
                if (AGrpbxLSDays.Visible)
                {
                    double lNoOfBlocks = 5200.0;
                    // Block capacity by meter type: type 1 has 9600, halved to 4800 when high
                    // resolution is supported; types 2 and 3 have 9600; type 4 has 14400; every
                    // other type keeps 5200.
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                            lNoOfBlocks = 9600.0;
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHighResolutionSupported)
                            {
                                lNoOfBlocks = 4800.0;
                            }
                            break;
                        case 2:
                        case 3:
                            lNoOfBlocks = 9600.0;
                            break;
                        case 4:
                            lNoOfBlocks = 14400;
                            break;
                        default:
                            lNoOfBlocks = 5200.0;
                            break;
                    }
                    double lLoggerParamCnt = 0.0;
                    double lIndividualParamCnt = 0.0;

                    // Counts the energy parameters selected in this logger; ToList materializes
                    // the filter, so Count is the number of FIsSelected rows.
                    lLoggerParamCnt = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam.Where(row => row.FIsSelected).AsEnumerable().ToList().Count;
                    // Types 1 to 4 add the logger's own instantaneous, non electrical and
                    // individual harmonics counts as reported by GetLoggerWiseParamCount. Other
                    // types instead take the selected instantaneous parameters of logger 1,
                    // whatever ALoggerNo is.
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            lIndividualParamCnt += ConfigurationUtility.GetLoggerWiseParamCount(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListInstParamLogger);
                            lIndividualParamCnt += ConfigurationUtility.GetLoggerWiseParamCount(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListNonElecParamLogger);
                            lIndividualParamCnt += ConfigurationUtility.GetLoggerWiseParamCount(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListIndvHarmonicsLogger);
                            break;
                        default:
                            lIndividualParamCnt = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam.Where(row => row.FIsSelected).AsEnumerable().ToList().Count;
                            break;
                    }

                    double lSelectedParamCount = lLoggerParamCnt + lIndividualParamCnt;
                    double lShowNoOfDays = 0.0;

                    // Type 4 ignores the parameter count unless header parameter days are
                    // supported for either logger, in which case the table lookup decides.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        int lSelectedSIP = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue;
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger1 || _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger2)
                        {
                            lShowNoOfDays = GetParameterDayCountForProQ(lSelectedParamCount, ALoggerNo, lSelectedSIP);
                        }
                        else
                        {
                            // Integer division turns the interval into records per day. For
                            // example, SIP 15 gives (60 / 15) * 24 = 96, so 14400 blocks last
                            // 14400 / 96 = 150 days.
                            lSelectedSIP = (60 / lSelectedSIP) * 24;
                            lShowNoOfDays = lNoOfBlocks / lSelectedSIP;
                        }
                    }
                    else
                    {
                        // Records that fit are truncated before and after scaling. For example,
                        // 9600 blocks with 16 parameters and SIP 15 give Truncate(9600 / 16) =
                        // 600, then 600 * 15 / 30 = 300 days. With no parameter selected and a
                        // positive SIP, the double division yields infinity, which the cap below
                        // turns into 1000.
                        lShowNoOfDays = (Math.Truncate(Math.Truncate(lNoOfBlocks / lSelectedParamCount) * _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue / 30));
                    }
                    // Caps: type 4 without header parameter days is limited to 14400, table
                    // results for type 4 are not capped, and all other types are limited to 1000
                    // days.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        if (!_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger1 && !_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger2)
                        {
                            if (lShowNoOfDays > 14400)
                            {
                                lShowNoOfDays = 14400;
                            }
                        }
                    }
                    else
                    {
                        if (lShowNoOfDays > 1000)
                        {
                            lShowNoOfDays = 1000;
                        }
                    }
                    // Truncated results print as whole numbers, but the type 4 quotient can keep a
                    // fraction. For example, SIP 8 gives (60 / 8) * 24 = 168 records per day, and
                    // 14400 / 168 is about 85.71.
                    AlblLSDays.Text = lShowNoOfDays.ToString();
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("LoadSurveyFrame", "ShowMaxLSDays : "+Ex.Message);
            }
        }

        /// <summary>
        /// Looks up the day count for a type 4 logger in its FObjLisParamDayDetails table and
        /// records it in FLoggerParameterDay. The int result is returned as a double; 0 comes back
        /// when nothing matches or the lookup throws, since the catch only logs.
        /// </summary>
        private double GetParameterDayCountForProQ(double selectedParameterCount, int ALoggerNo, int ASelectedSIP)
        {
            int lShowNoOfDays = 0;
            try
            {
                List<HeaderSIPParameterDaysDetail> lHeaderSIPParameterDays = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjLisParamDayDetails.ToList();
                // With parameters selected, the row for the chosen SIP whose FMinDays to FMaxDays
                // range contains the count wins. If no row matches, FirstOrDefault yields 0 and
                // that 0 is stored.
                if (selectedParameterCount > 0)
                {
                    lShowNoOfDays = lHeaderSIPParameterDays
                                    .Where(x => x.FSIP == ASelectedSIP
                                    && x.FMinDays <= selectedParameterCount && x.FMaxDays >= selectedParameterCount)
                                    .Select(x => x.FNoOfParameterDays).FirstOrDefault();
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FLoggerParameterDay = lShowNoOfDays;
                }
                else
                {
                    // With nothing selected, the largest day count listed for the SIP is shown,
                    // but FLoggerParameterDay is reset to 0. When no row has this SIP, Max throws
                    // on the empty sequence and the catch leaves the result at 0.
                    lShowNoOfDays = lHeaderSIPParameterDays
                                    .Where(x => x.FSIP == ASelectedSIP)
                                    .ToList().Select(y => y.FNoOfParameterDays).Max();
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FLoggerParameterDay = 0;
                }
            }
            catch (Exception Ex)
            {
                Logger.Log("LoadSurveyFrame", "GetParameterDayCountForProQ : "+Ex.Message);
            }
            return lShowNoOfDays;
        }

        /// <summary>
        /// Copies logger 1's configuration from the controller into the controls and marks the
        /// section as configured. Group boxes that are hidden are skipped, so only visible controls
        /// are written.
        /// </summary>
        private void SetUpValues()
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured = true;
            // ListViewItemCheck stays false while the check states below are written. It is set
            // back to true only after every list is loaded, just before the selected count is
            // refreshed.
            ListViewItemCheck = false;

            if (grpBxSIP.Visible)
            {
                // Items hold boxed ints, so IndexOf matches FSIPSelValue by value; an interval
                // that is not in the list gives -1 and clears the selection.
                cmbSIPSupported.SelectedIndex = cmbSIPSupported.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FSIPSelValue);
            }

            if (GrpBxSSP.Visible)
            {
                PopulateSurveySamplingControl(CmbxSSP, 1);
            }

            if (grpBxSurveyChnls.Visible)
            {
                for (int i = 0; i < lvSurveyChn.Items.Count; i++)
                {
                    // List view rows map onto FObjListEnergyParam through GetEnergyParamIndexLogger1,
                    // which steps over the status flag entries that SetUpControls left out.
                    int k = GetEnergyParamIndexLogger1(i);
                    lvSurveyChn.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[k].FIsSelected;

                    // Only types 0, 2 and 3 colour the rows: disabled entries turn grey, and
                    // enabled highlighted ones turn blue on sea shell. Other types keep the
                    // default colours.
                    switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 0:
                        case 2:
                        case 3:
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[k].FIsEnabled == false)
                            {
                                lvSurveyChn.Items[i].ForeColor = Color.Gray;
                                lvSurveyChn.Items[i].BackColor = Color.LightGray;
                            }
                            else
                            {
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[k].FIsHighLighted == true)
                                {
                                    lvSurveyChn.Items[i].ForeColor = Color.Blue;
                                    lvSurveyChn.Items[i].BackColor = Color.SeaShell;
                                }
                            }
                            break;
                    }
                }
                CheckListView(lvSurveyChn);
            }

            if (chkBxSelectStatusFlag.Visible)
            {
                // The entry at StatusFlagIndex has no list view row, so its selection is read
                // directly into its own check box.
                chkBxSelectStatusFlag.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[StatusFlagIndex].FIsSelected;
            }

            if (GrpBxInstParam.Visible)
            {
                for (int i = 0; i < lvInstParamName.Items.Count; i++)
                {
                    lvInstParamName.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[i].FIsSelected;
                    // Type 0 greys disabled instantaneous rows, but the highlight test runs
                    // afterwards and reads ObjInitializeListInstParam. A row that is both disabled
                    // and highlighted therefore ends up blue.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 0)
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParam[i].FIsEnabled == false)
                        {
                            lvInstParamName.Items[i].ForeColor = Color.Gray;
                            lvInstParamName.Items[i].BackColor = Color.LightGray;
                        }
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.ObjInitializeListInstParam[i].FIsHighLighted == true)
                        {
                            lvInstParamName.Items[i].ForeColor = Color.Blue;
                            lvInstParamName.Items[i].BackColor = Color.SeaShell;
                        }
                    }
                }

                CheckListView(lvInstParamName);
            }

            // Types 1 to 4 also load the non electrical register list and refresh the logger 1
            // global instantaneous and individual harmonics lists from their logger lists.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    {
                        if (grpBxExternalRegister.Visible)
                        {
                            for (int i = 0; i < lvExternalRegister.Items.Count; i++)
                            {
                                lvExternalRegister.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListNonElecParamLogger[i].FIsSelected;
                            }
                            CheckListView(lvExternalRegister);
                        }

                        if (GrpBxInsParamGlobalLogger1.Visible)
                        {
                            RefreshInstParameterGlobalLogger1List(lvInstParamGlobalLogger1, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger, CfgLogger.Logger_1, null, null, null, null);
                        }

                        if (GrpBxIndvHarmonicLogger1.Visible)
                        {
                            RefreshInstParameterGlobalLogger1List(lvIndvHarmonicLogger1, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListIndvHarmonicsLogger, CfgLogger.Logger_1, null, null, null, null);
                        }
                    }
                    break;
            }
            ListViewItemCheck = true;
            grpbxNoselParameters.Visible = true;
            // Counting and the logger-wise disabling both work on the final check states written
            // above.
            UpdateSelectedParameterCount(lblNoSelParameters, CfgLogger.Logger_1);

            //To disable contorl based on selected Parameters

            DisableControlsLoggerWise(CfgLogger.Logger_1);

            // The compression combo is set to the entry whose FCompressionIndex equals
            // FDataCompressionMethod. It falls back to index 0 when no method matches or the match
            // is not among the combo items.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported)
            {
                var lNewCompressionMethod = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FListDataCompressionMethods.Where(row => row.FCompressionIndex == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FDataCompressionMethod).AsEnumerable().FirstOrDefault();
                if (lNewCompressionMethod != null)
                {
                    cmbxCmprsnMethod.SelectedIndex = cmbxCmprsnMethod.Items.IndexOf(lNewCompressionMethod);
                    if (cmbxCmprsnMethod.SelectedIndex == -1)
                    {
                        cmbxCmprsnMethod.SelectedIndex = 0;
                    }
                }
                else
                {
                    cmbxCmprsnMethod.SelectedIndex = 0;
                }
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // handler is called directly to apply the chosen method.
                cmbxCmprsnMethod_SelectionChangeCommitted(null, null);
            }
        }

        /// <summary>
        /// Fills the sampling combo with multiples of 5 from 0 up to half the logger's interval,
        /// then selects FSurveySamplingPeriod, or nothing when that value is absent. For example,
        /// FSIPSelValue 30 gives 0, 5, 10, 15, and 15 gives 0, 5.
        /// </summary>
        private void PopulateSurveySamplingControl(ComboBox ACmbxSSP, int ALoggerNo)
        {
            ACmbxSSP.Items.Clear();
            int i = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue / 2;
            for (int j = 0; j <= i; j += 5)
            {
                ACmbxSSP.Items.Add(j);
            }
            ACmbxSSP.SelectedIndex = ACmbxSSP.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSurveySamplingPeriod);

            ACmbxSSP.Enabled = true;

            // The combo is disabled for intervals 1, 2, 3, 4, 5, 10 and 60. For 1 to 5 the list
            // holds only 0, and for 10 it holds only 0 and 5.
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FSIPSelValue)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 10:
                case 60:
                    {
                        ACmbxSSP.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts reading the load survey section from the meter on a thread pool thread and shows
        /// the progress dialog. ShowDialog inside SetUpProgress blocks this handler until the
        /// dialog closes, which the read callback triggers on success.
        /// </summary>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);                                                             //Clearing LED status in plugin panel
            // When CheckComport rejects the port, the busy dialog is shown and no read is started.
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState(Convert.ToInt32(OperationType.ReadConfig));
                return;
            }
            _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
            // ReadConfigurationCallBack runs on the worker thread when GetConfigurationData
            // returns. It marshals its UI work back through Invoke, which the modal dialog's
            // message loop services.
            _GetConfigurationDelegate.BeginInvoke(Convert.ToInt32(Sections.LoadSurvey), new AsyncCallback(ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
            Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.ReadConfig));
            // Runs after the dialog closes. For type 1, the Pro_Q_A1809_WPS and Pro_Q_A1800
            // variants drop the logger 2 tab and hide the compression note, while other variants
            // add the tab back, with its note, if it is missing.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 1)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == MeterVariantCode.Pro_Q_A1809_WPS || _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == MeterVariantCode.Pro_Q_A1800)
                {
                    tbLogger.TabPages.Remove(tbPgLogger2);
                    lblCmprsnNote1.Visible = false;
                }
                else
                {
                    if (!tbLogger.TabPages.Contains(tbPgLogger2))
                    {
                        tbLogger.TabPages.Add(tbPgLogger2);
                        lblCmprsnNote1.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the load survey section after port, access level and section status checks and a
        /// Yes/No confirmation. Each refusal shows the failure dialog with its own FStatusCode.
        /// </summary>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);                             //Clearing LED status in plugin panel
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState(Convert.ToInt32(OperationType.WriteConfig));
                return;
            }
            // A configuration that is not allowed at the Metcom access level stops here with
            // status code 18.
            if (_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConfigurationAccessLevel.Metcom, false) == false)
            {
                FStatusCode = 18;
                SetFailureStatus(Convert.ToInt32(OperationType.WriteConfig));
                frmStatus.ShowDialog();
                return;
            }
            string lWarningMessage = string.Empty;
            List<KeyValuePair<int, int>> lListKeyValuepair = new List<KeyValuePair<int, int>>();
            // SectionStatusBeforeApplyingTar fills lListKeyValuepair with section number and
            // status pairs. A false result can still be overridden below when a logger is
            // disabled.
            bool lTarFlag = _panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)Sections.LoadSurvey, ref lListKeyValuepair);
            if (!lTarFlag)
            {
                int lValue;
                // Types 1 and 4 look up this section's status: 254 keeps the apply blocked, and
                // any other value allows it. A missing entry reads as 0 from the default pair, so
                // it also allows the apply. The Pro_Q_Std variant does this when either logger is
                // disabled; other variants do it only when logger 1 is.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 4:
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FMeterVariantCode == MeterVariantCode.Pro_Q_Std)
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[CfgLogger.Logger_1].FIsDisableLogger || _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[CfgLogger.Logger_2].FIsDisableLogger)
                            {
                                lValue = lListKeyValuepair.Where(row => row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber).Select(row => row.Value).FirstOrDefault();
                                if (lValue == 254)                  //Default Data
                                {
                                    lTarFlag = false;
                                }
                                else
                                {
                                    lTarFlag = true;
                                }
                                break;
                            }
                        }
                        else
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[CfgLogger.Logger_1].FIsDisableLogger)
                            {
                                lValue = lListKeyValuepair.Where(row => row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber).Select(row => row.Value).FirstOrDefault();
                                if (lValue == 254)                  //Default Data
                                {
                                    lTarFlag = false;
                                }
                                else
                                {
                                    lTarFlag = true;
                                }
                                break;
                            }
                        }
                        break;
                    // Types 2 and 3 allow the apply whenever logger 1 is disabled, whatever the
                    // status.
                    case 2:
                    case 3:
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[CfgLogger.Logger_1].FIsDisableLogger)
                        {
                            lTarFlag = true;
                        }
                        break;
                }
            }

            if (lTarFlag)
            {
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 4:
                        {
                            // Types 1 and 4 start from GetPromptMsgToDisplay. With high resolution
                            // support, and unless the logger 1 and 2 disabled message is present,
                            // they add a compression note, preceded by a change warning when the
                            // method differs from the one read from the meter.
                            lWarningMessage = GetPromptMsgToDisplay();

                            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsHighResolutionSupported && !lWarningMessage.Contains(Rx_LoadSurvey.MSG_Logger_1_2_Disabled))
                            {
                                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FReadDataCompressionMethod != _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FDataCompressionMethod)
                                {
                                    lWarningMessage = string.Concat(lWarningMessage, Rx_LoadSurvey.MSG_DataCompression_Changed, Environment.NewLine);
                                }

                                lWarningMessage = string.Concat(lWarningMessage, Rx_LoadSurvey.MSG_DataCompression_Note, Environment.NewLine);
                            }

                            lWarningMessage += Rx_LoadSurvey.MSG_ARE_U_SURE;
                        }
                        break;
                    default:
                        lWarningMessage = "Existing Logger data will wash out!" + Environment.NewLine + Rx_LoadSurvey.MSG_ARE_U_SURE;
                        break;
                }
                // Button2 makes No the default, so pressing Enter does not start the write.
                if (MessageBox.Show(lWarningMessage, "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                    // SetConfigurationCallBack finishes the write on the worker thread while the
                    // progress dialog is shown modally.
                    _SetConfigurationDelegate.BeginInvoke(Convert.ToInt32(Sections.LoadSurvey), new AsyncCallback(SetConfigurationCallBack), null);
                    UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                    Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.WriteConfig));
                }
            }
            else
            {
                // A blocked apply reports code 40 when this section's status is 254, and code 19
                // otherwise, including when the section has no entry.
                int lStatus = lListKeyValuepair.Where(row => row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber).Select(row => row.Value).FirstOrDefault();
                if (lStatus == 254)
                {
                    FStatusCode = 40;
                }
                else
                {
                    FStatusCode = 19;
                }
                SetFailureStatus(Convert.ToInt32(OperationType.WriteConfig));
                frmStatus.ShowDialog();
            }
        }

        /// <summary>
        /// Runs on a thread pool thread. EndInvoke collects the SetConfigurationData result, which
        /// becomes FStatusCode before SetFailureStatus reads it, and the dialog update is
        /// marshalled to the UI thread. Zero means success; any other value is treated as a failure
        /// code.
        /// </summary>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            int returnValue = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = returnValue;
            if (returnValue == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.WriteConfig));
            // The meter status and LED updates follow the dialog update and use the same return
            // value.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
            UpdateProgressStatusPlugIn(returnValue);
        }

        /// <summary>
        /// Creates a new status dialog each time and stores it in frmStatus for the success and
        /// failure methods to update. It then blocks in ShowDialog until the dialog closes.
        /// </summary>
        public void SetUpProgress(int OpnCode)
        {
            String lMsg = "";
            String lStatus="";
            String lResult="";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref lMsg, ref lStatus, ref lResult);
            frmStatus.SetOperationMessage(lMsg);
            frmStatus.SetStatusMessage(lStatus);
            frmStatus.SetResultMessage(lResult);
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Setting DialogResult on the modal dialog closes it, which lets the ShowDialog call in
        /// SetUpProgress return.
        /// </summary>
        public void SetSuccessStatus(int OpnCode)
        {
            String lMsg = "";
            String lStatus = "";
            String lResult = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref lMsg, ref lStatus, ref lResult);
            frmStatus.SetOperationMessage(lMsg);
            frmStatus.SetStatusMessage(lStatus);
            frmStatus.SetResultMessage(lResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Replaces the status text from SetUpFailure with the text for FStatusCode, so that code
        /// must be set first. It leaves the dialog open with OK enabled and focused but does not
        /// show it; callers with no open dialog call ShowDialog themselves.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            String lMsg = "";
            String lStatus = "";
            String lResult = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref lMsg, ref lStatus, ref lResult);
            frmStatus.SetOperationMessage(lMsg);
            lStatus = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(lStatus);
            frmStatus.SetResultMessage(lResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.FButtonOK.Focus();
        }

        /// <summary>
        /// Shows a fresh dialog with the busy status instead of the text for FStatusCode. It is
        /// used when the port check fails, before any operation starts.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            String lMsg = "";
            String lStatus = "";
            String lResult = "";
            frmStatus = new IxraRen.Forms.ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref lMsg, ref lStatus, ref lResult);
            frmStatus.SetOperationMessage(lMsg);
            lStatus = StatusMessageDescription.GetStatusMessages((int)Infrastructure.StatusMessage.BusyStatus);
            frmStatus.SetStatusMessage(lStatus);
            frmStatus.SetResultMessage(lResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.FButtonOK.Focus();
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// On success the dialog is updated, which closes it, and only then does SetUpValues load
        /// the new values into the controls on the UI thread. On failure the controls are left as
        /// they were.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int returnvalue = 0;
            returnvalue = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = returnvalue;
            if (returnvalue == 0)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.ReadConfig));
                Invoke(new UpdateHandler(SetUpValues), true);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                Invoke(UpdateProgressFormDelegate, Convert.ToInt32(OperationType.ReadConfig));
            }
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
            UpdateProgressStatusPlugIn(returnvalue);
        }
    }
}
