/*
 * Event handlers for the load survey configuration frame copy checkbox, list view and combo box
 * changes into the two logger entries (keys 1 and 2) of the controller's load survey data, then
 * refresh the dependent controls. Status flag selections are written to the model, checked through
 * the controller's ValidateRecord, and rolled back with an error message when the result code is
 * non-zero. Header checkbox handling on the list views uses the IsHeaderCheckBoxClicked and
 * ListViewItemCheck flags, which are shared with the rest of the class, so that per-item events
 * skip the header recount during a bulk toggle. The cumulative energy option for logger 2 disables
 * the other parameter groups and greys out the energy channels listed in the exclusion option.
 */
using PririNo;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using CyvoVex;
using VelriNex.ConfigurationData;
using ZalviLin;
using System.Drawing;
using Evnevio.Components.Common;

namespace IxraRen.Frames.Config
{
    public partial class LoadSurveyFrame : BaseConfigFrame
    {
        /// <summary>
        /// Disabling logger 2 stores the flag, then clears every selection it holds: the three
        /// parameter lists, the survey channel list, the status flag and the cumulative energy
        /// option. SetupValuesLogger2 runs in both cases so the controls match the model again.
        /// </summary>
        private void chkBxDisableLogger2_CheckedChanged(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsDisableLogger = chkBxDisableLogger2.Checked;
            if (chkBxDisableLogger2.Checked)
            {
                DeSelectAllValuesinList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger);
                DeSelectAllValuesinList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger);
                DeSelectAllValuesinList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger);
                ClearSurveyChannelList(lvSurveyChnLogger2, 2);
                // Assigning Checked raises CheckedChanged only when the value actually changes, so
                // any handler attached to these checkboxes runs here with the new unchecked value.
                chkBxSelectStatusFlagLgr2.Checked = false;
                chkbxCumltvEnergyLogger2.Checked = false;
            }
            SetupValuesLogger2();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }

        /// <summary>
        /// Only acts while the checkbox is visible, so changes made while it is hidden leave the
        /// logger 1 model untouched.
        /// </summary>
        private void chkBxSelectStatusFlag_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBxSelectStatusFlag.Visible)
            {
                // A separate parameter record in subsection 1 carries the status flag's name and
                // new state to ValidateRecord, together with the load survey section number.
                VelriNex.ConfigurationData.Cfg_Parameters objParameter = new VelriNex.ConfigurationData.Cfg_Parameters();
                objParameter.FIsSelected = chkBxSelectStatusFlag.Checked;
                objParameter.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[StatusFlagIndex].FParameterName;
                objParameter.FSubSectionNo = 1;
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[StatusFlagIndex].FIsSelected = chkBxSelectStatusFlag.Checked;
                int Result = _panelMeter.FObjController.ValidateRecord(objParameter, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                // A result of 0 means the selection is accepted. If the model entry is not
                // enabled, the checkbox is set back to the stored FIsSelected value instead of the
                // model taking the checkbox value.
                if (Result == 0)
                {
                    SetStatusMessage(false);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[StatusFlagIndex].FIsEnabled)
                        _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[StatusFlagIndex].FIsSelected = chkBxSelectStatusFlag.Checked;
                    else
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[StatusFlagIndex].FIsSelected != true)
                            chkBxSelectStatusFlag.Checked = false;
                        else
                            chkBxSelectStatusFlag.Checked = true;
                }
                else
                {
                    // On rejection the checkbox and the model are both cleared. The message from
                    // the result code goes into FdLblErrorMsg after SetStatusMessage(true) is
                    // called.
                    chkBxSelectStatusFlag.Checked = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam[StatusFlagIndex].FIsSelected = false;
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(Result);
                }
                // Runs on every visible change, accepted or rejected, so the maximum survey days
                // and the selected parameter count always reflect the final state.
                ShowMaxLSDays(GrpbxLSDays, lblLSDays, 1);
                UpdateSelectedParameterCount(lblNoSelParameters, 1);
            }
        }

        /// <summary>
        /// Same flow as the logger 1 status flag handler, but it uses the logger 2 entry, checkbox
        /// and labels.
        /// </summary>
        private void chkBxSelectStatusFlagLgr2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBxSelectStatusFlagLgr2.Visible)
            {
                VelriNex.ConfigurationData.Cfg_Parameters objParameter = new VelriNex.ConfigurationData.Cfg_Parameters();
                objParameter.FIsSelected = chkBxSelectStatusFlagLgr2.Checked;
                objParameter.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[StatusFlagIndex].FParameterName;
                objParameter.FSubSectionNo = 1;
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[StatusFlagIndex].FIsSelected = chkBxSelectStatusFlagLgr2.Checked;
                int Result = _panelMeter.FObjController.ValidateRecord(objParameter, _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                if (Result == 0)
                {
                    SetStatusMessage(false);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[StatusFlagIndex].FIsEnabled)
                        _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[StatusFlagIndex].FIsSelected = chkBxSelectStatusFlagLgr2.Checked;
                    else
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[StatusFlagIndex].FIsSelected != true)
                            chkBxSelectStatusFlagLgr2.Checked = false;
                        else
                            chkBxSelectStatusFlagLgr2.Checked = true;
                }
                else
                {
                    chkBxSelectStatusFlagLgr2.Checked = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam[StatusFlagIndex].FIsSelected = false;
                    SetStatusMessage(true);
                    FdLblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(Result);
                }
                ShowMaxLSDays(GrpbxLSDaysLogger2, lblLSDaysLogger2, 2);
                UpdateSelectedParameterCount(lblNoSelParametersLogger2, 2);
            }
        }

        /// <summary>
        /// Sets the header image of column 0 to 1 when every item is checked and to 0 otherwise. An
        /// empty list counts as all checked and gets image 1.
        /// </summary>
        private void CheckListView(ListView lvView)
        {
            IsAllItemChecked = true;

            // While a header click is toggling all items, each ItemChecked event would land here,
            // so the recount is skipped and CheckListViewOnColumnClick sets the header image
            // itself.
            if (IsHeaderCheckBoxClicked == false)
            {
                for (int itemLvInstParam = 0; itemLvInstParam < lvView.Items.Count; itemLvInstParam++)
                {
                    if (lvView.Items[itemLvInstParam].Checked == false)
                    {
                        IsAllItemChecked = false;
                        break;
                    }
                }

                if (IsAllItemChecked)
                    lvView.Columns[0].ImageIndex = 1;
                else
                    lvView.Columns[0].ImageIndex = 0;
            }
        }
        /// <summary>
        /// Uses the header image as the current state: 0 checks every item and switches to 1,
        /// anything else unchecks every item and switches to 0.
        /// </summary>
        private void CheckListViewOnColumnClick(ListView lvView)
        {
            // Raised around the bulk change so the ItemChecked events it causes do not recompute
            // the header through CheckListView.
            IsHeaderCheckBoxClicked = true;
            if (lvView.Columns[0].ImageIndex == 0)
            {
                lvView.Columns[0].ImageIndex = 1;
                foreach (ListViewItem item in lvView.Items)
                {
                    if (item.Checked == false)
                    {
                        item.Checked = true;
                    }
                }
            }
            else
            {
                lvView.Columns[0].ImageIndex = 0;
                foreach (ListViewItem item in lvView.Items)
                {
                    if (item.Checked == true)
                    {
                        item.Checked = false;
                    }
                }
            }
            IsHeaderCheckBoxClicked = false;
        }
        /// <summary>
        /// Only clicks on column 0, the checkbox header, toggle items. They are ignored when
        /// DLMSMeterType is 3.
        /// </summary>
        private void lvView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 3)
                {
                    return;
                }
                ListView lvView = (ListView)sender;
                if (lvView != null)
                {
                    CheckListViewOnColumnClick(lvView);
                }
            }
        }
        /// <summary>
        /// Column 0 cannot be resized: the change is cancelled and the reported new width is reset
        /// to the current width.
        /// </summary>
        private void lvView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
                ListView lvView = (ListView)sender;
                if (lvView != null)
                {
                    e.NewWidth = lvView.Columns[e.ColumnIndex].Width;
                }
            }
        }

        /// <summary>
        /// Header recalculation on item checks runs only while ListViewItemCheck is true.
        /// </summary>
        private void lvView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (ListViewItemCheck == true)
            {
                ListView lvView = (ListView)sender;
                if (lvView != null)
                {
                    CheckListView(lvView);
                }
            }
        }

        /// <summary>
        /// The flag is always stored. When FIsAllParametersForCumulativeLogger2 is set, the method
        /// returns before any other selections or controls are changed.
        /// </summary>
        private void chkbxCumltvEnergyLogger2_CheckedChanged(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FIsLogCumulativeEnergy = chkbxCumltvEnergyLogger2.Checked;
            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsAllParametersForCumulativeLogger2)
            {
                return;
            }
            // Turning cumulative logging on clears the instantaneous, non-electrical and harmonic
            // selections and the status flag, because those groups are disabled next.
            if (chkbxCumltvEnergyLogger2.Checked)
            {
                DeSelectAllValuesinList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListInstParamLogger);
                DeSelectAllValuesinList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListNonElecParamLogger);
                DeSelectAllValuesinList(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[2].FObjListIndvHarmonicsLogger);
                chkBxSelectStatusFlagLgr2.Checked = false;
                SetupValuesLogger2();
            }
            EnableDisableLoggerForCumulativeEnergyOption(chkbxCumltvEnergyLogger2.Checked, 2);
            EnableDisableBidirectionalEnergyforCumulativeLogger2(lvSurveyChnLogger2, 2);
            // Recomputes the header checkbox after excluded channels may have been unchecked.
            CheckListView(lvSurveyChnLogger2);
        }

        /// <summary>
        /// For logger 1 only the flag is stored; no controls are enabled, disabled or cleared.
        /// </summary>
        private void chkbxCumltvEnergyLogger1_CheckedChanged(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[1].FIsLogCumulativeEnergy = chkbxCumltvEnergyLogger1.Checked;
        }

        /// <summary>
        /// With aFlag true, the external register, instantaneous parameter and harmonic groups and
        /// the status flag checkbox are disabled, and false enables them again. Logger numbers
        /// other than 1 and 2 change nothing.
        /// </summary>
        private void EnableDisableLoggerForCumulativeEnergyOption(bool aFlag, int aLoggerNo)
        {
            switch (aLoggerNo)
            {
                case 1:
                    grpBxExternalRegister.Enabled = !aFlag;
                    GrpBxInsParamGlobalLogger1.Enabled = !aFlag;
                    GrpBxIndvHarmonicLogger1.Enabled = !aFlag;
                    chkBxSelectStatusFlag.Enabled = !aFlag;
                    break;
                case 2:
                    grpBxExternalRegisterLogger2.Enabled = !aFlag;
                    GrpBxInsParamGlobalLogger2.Enabled = !aFlag;
                    GrpBxIndvHarmonicLogger2.Enabled = !aFlag;
                    chkBxSelectStatusFlagLgr2.Enabled = !aFlag;
                    break;
            }
        }

        private void EnableDisableBidirectionalEnergyforCumulativeLogger2(ListView AlvSurveyChn, int ALoggerNo)
        {
            if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsAllParametersForCumulativeLogger2 == false)
            {
                // Convert.ToInt32 returns 0 for a null selection, so no selection also returns
                // here. For example, values 1 and 60 return, while 15 continues.
                if (Convert.ToInt32(cmbSIPSupportedLogger2.SelectedItem) < 5 || Convert.ToInt32(cmbSIPSupportedLogger2.SelectedItem) == 60)
                {
                    return;
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2)
                {
                    // The exclusion option is a comma-separated list of energy parameter codes,
                    // such as "3,7", and Convert.ToInt32 throws FormatException on any entry that
                    // is not a number.
                    if (!string.IsNullOrEmpty(_panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FExcludeEnergyforCumulativeLogger))
                    {
                        string[] strEngLst = _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjOptions.FExcludeEnergyforCumulativeLogger.Split(',');
                        string strEngName;
                        if (strEngLst.Length > 0)
                        {
                            for (int nItem = 0; nItem < strEngLst.Length; nItem++)
                            {
                                // Looks up the name of the first energy parameter whose code
                                // matches. If a code has no match, the method returns and any
                                // remaining codes are not processed.
                                strEngName = (from row in _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam
                                              where row.FParameterCode== Convert.ToInt32(strEngLst[nItem])
                                              select row.FParameterName).AsEnumerable().FirstOrDefault();
                                if (string.IsNullOrEmpty(strEngName))
                                {
                                    return;
                                }
                                // Rows are matched by the text in their second column. The row
                                // index is then used as the index into FObjListEnergyParam, so
                                // list view rows must be in the same order as that list.
                                for (int nSubItem = 0; nSubItem < AlvSurveyChn.Items.Count; nSubItem++)
                                {
                                    if(AlvSurveyChn.Items[nSubItem].SubItems[1].Text== strEngName)
                                    {
                                        // With cumulative logging on, a matching row is unchecked,
                                        // its parameter is disabled and it is greyed out. With
                                        // cumulative logging off, the parameter is enabled again
                                        // and the row turns white, but its check state is left as
                                        // it is.
                                        if(chkbxCumltvEnergyLogger2.Checked)
                                        {
                                            AlvSurveyChn.Items[nSubItem].Checked = false;
                                            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[nSubItem].FIsEnabled = false;
                                            AlvSurveyChn.Items[nSubItem].BackColor = Color.DarkGray;
                                        }
                                        else
                                        {
                                            _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.dicLoggerData[ALoggerNo].FObjListEnergyParam[nSubItem].FIsEnabled = true;
                                            AlvSurveyChn.Items[nSubItem].BackColor = Color.White;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Items must be DataCompression objects, because the selected item is cast to that type. A
        /// negative index, meaning nothing is selected, leaves the stored method unchanged.
        /// </summary>
        private void cmbxCmprsnMethod_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbxCmprsnMethod.SelectedIndex >= 0)
                _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FDataCompressionMethod = ((VelriNex.ConfigurationData.DataCompression)cmbxCmprsnMethod.SelectedItem).FCompressionIndex;
        }

        /// <summary>
        /// Frees the components container only on an explicit dispose, not from the finalizer path,
        /// and then lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
