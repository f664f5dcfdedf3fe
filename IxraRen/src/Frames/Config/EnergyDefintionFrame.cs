/*
 * Edits the energy-definition section of a meter configuration held in
 * _panelMeter.FObjController.FObjConfigurationData, and reads it from or writes it to the meter.
 * On Load the frame runs SetUpGUI, EnableDisableControls, SetUpControls and SetUpValues in that
 * order. These steps set up labels and the resource manager, show or hide groups by the supported
 * subsections and meter type, fill combo boxes and list rows, and then copy model values onto
 * those controls. Event handlers write user edits straight back into the shared model, and list
 * check boxes pass through the controller's ValidateRecord, which can revert a refused change.
 * Apply and Read run SetConfigurationData or GetConfigurationData through delegate BeginInvoke
 * while a modal ConnectionStatusForm is shown; the callbacks marshal the outcome back with Invoke,
 * and a successful read reloads the controls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalnoDor;
using VelriNex;
using ZalviLin;
using PririNo;
using ObteVan;
using IxraRen.Properties;
using System.Drawing;
using IxraRen.Forms;
using Spark.Extensions;
using Evnevio.Components.Common;
using ESL.Hawk;

namespace IxraRen.Frames.Config
{
    public class EnergyDefintionFrame : BaseConfigFrame
    {
        #region Private Declarations


        /// <summary>
        /// The frame keeps no copy of the configuration: handlers read and write through
        /// _panelMeter.FObjController.FObjConfigurationData, so an edit lands in the shared model
        /// at once, well before Apply sends anything.
        /// </summary>
        PanelMeter _panelMeter;
        PanelMeterFrame _panelMeterFrame;
        /// <summary>
        /// Kept in a field because SetConfigurationCallBack must call EndInvoke on the same
        /// delegate instance whose BeginInvoke started the call; reassigning it while a write is
        /// running would pair EndInvoke with the wrong delegate.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        /// <summary>
        /// Same pairing rule for reads: ReadConfigurationCallBack ends the call on this instance.
        /// </summary>
        private ConfigurationDelegate _GetConfigurationDelegate;
        /// <summary>
        /// Holds whichever status-form method (SetUpProgress, SetSuccessStatus or SetFailureStatus)
        /// is about to be marshalled to the UI thread through Invoke; it is reassigned before each
        /// use.
        /// </summary>
        UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Last result code from a meter operation or a local check. SetFailureStatus turns it into
        /// status text, so it must be stored before SetFailureStatus runs; it holds -1 until the
        /// first code is stored.
        /// </summary>
        private int FStatusCode = -1;
        /// <summary>
        /// Shared status dialog. SetUpGUI creates one, and SetUpProgress and CommsBusyState replace
        /// it with a fresh instance; SetSuccessStatus and SetFailureStatus update whichever
        /// instance the field refers to when they run.
        /// </summary>
        ConnectionStatusForm frmStatus;
        /// <summary>
        /// Created from this type in SetUpGUI, so SetStatusMessage and the Load handler, which read
        /// strings from it, depend on SetUpGUI having run first.
        /// </summary>
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// Matches the controller's SetConfigurationData and GetConfigurationData: takes a section
        /// number and returns an int result code that the callbacks compare with Result.Success.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// Parameterless shape used to marshal SetUpValues onto the UI thread after a successful
        /// read.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Shape of the status-form methods, which take an operation-type code from
        /// OperationTypeDescription.OperationType.
        /// </summary>
        private delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// While false, the list ItemCheck and ItemChecked handlers return without acting;
        /// SetUpValues clears it while copying model selections into the lists, so those
        /// programmatic checks skip validation, model writes and header refresh.
        /// </summary>
        private bool ListViewItemCheck = false;  //Flag added to overcome Itemcheck event firing when frame visible.
        /// <summary>
        /// Scratch result of CheckListView: true when no row of the inspected list is unchecked,
        /// which includes an empty list.
        /// </summary>
        private bool IsAllItemChecked = false;
        /// <summary>
        /// Set by CheckListViewOnColumnClick for the length of its toggle loop, so the per-row
        /// ItemChecked events do not recompute the header image midway.
        /// </summary>
        private bool IsHeaderCheckBoxClicked = false;
        #endregion
        #region EnergyDefinitionFrame
        /// <summary>
        /// Takes the panel meter from the owning PanelMeterFrame before InitializeComponent, so
        /// _panelMeter is ready by the time the Load and VisibleChanged handlers read it.
        /// </summary>
        public EnergyDefintionFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            InitializeComponent();
            //Set Help button background color as transparent
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }
        #endregion
        #region SetUpGUI
        /// <summary>
        /// Sets label texts and button states that do not depend on stored values; Load runs it
        /// first because later steps use the resource manager and status form it creates.
        /// </summary>
        private void SetUpGUI()
        {

            resources = new System.Resources.ResourceManager(GetType());
            //set imageindex for listview
            lvEnergyChannelforBilling.SmallImageList = imgList;
            // Column 0 starts with image 0 (keyed "checkedNot.png" in imgList); CheckListView and
            // CheckListViewOnColumnClick later switch it between 0 and 1 to show whether every row
            // is checked.
            lvEnergyChannelforBilling.Columns[0].ImageIndex = 0;
            lvEnergyInstParameters.SmallImageList = imgList;
            lvEnergyInstParameters.Columns[0].ImageIndex = 0;
            //Set Label texts
            lblActiveEnergy.Text = resources.GetString("RS_ActiveEnergy");
            // For the two meter types in the first case the apparent-energy labels read as import
            // and export and the MDC labels get their texts; other types keep a single
            // apparent-energy label.
            int res = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
            switch (res)
            {
                //Set details as Apparent Energy - Import , Apparent Energy - Export , Controls are hidded based on the Apparent Energy Bifurcate Support
                case (int)DLMSMeterType.TS1Prot2Meter:
                case (int)DLMSMeterType.TS2Meter:
                    {
                        lblApparentEnergy.Text = resources.GetString("RS_ApparentEnergyImport");
                        lblApparentEnergyExport.Text = resources.GetString("RS_ApparentEnergyExport");
                        //Configuration MDC value
                        lblMDCEnergyName.Text = IxraRen.ResourceFile.Rx_EnergyDefinition.RS_MDCEnergy;
                        lblMDCLimitValue.Text = IxraRen.ResourceFile.Rx_EnergyDefinition.RS_MDCLimit;
                        lblMDCRefPower.Text = IxraRen.ResourceFile.Rx_EnergyDefinition.RS_MDCMaxRefPower;
                        chkbxConfigureMDC.Text = IxraRen.ResourceFile.Rx_EnergyDefinition.RS_ConfigureMDC;
                        // Placeholder until CalculateandShowMDCMaxRefPowerValue writes the
                        // computed value.
                        lblMDCRefPowerVal.Text = "0";
                        LblMDCNote.Text = IxraRen.ResourceFile.Rx_GeneralComms.RS_MDCNote;
                        break;
                    }
                default:
                    {
                        lblApparentEnergy.Text = resources.GetString("RS_ApparentEnergy");
                        break;
                    }
            }
            lblNetActive.Text = resources.GetString("RS_NetActiveEnergy");
            lblNetReactive.Text = resources.GetString("RS_NetReactiveEnergy");
            lblNetReactiveLow.Text = resources.GetString("RS_NetReactiveEnergyLow");

            //Declare connection status form.    
            frmStatus = new ConnectionStatusForm();
            //Set READ and APPLY Button enabled in online mode
            applyBtn.Enabled = true;
            // Enabled for online use; the offline check below overrides both, so in offline mode
            // neither reading nor applying can be started from this frame.
            readBtn.Enabled = true;
            //Set READ and APPLY Button Disabled in Offline mode
            if (_panelMeter.FObjController.IsOfflineMode)
            {
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
            }
        }

        #endregion
        #region Form Load & Initial Setting
        /// <summary>
        /// Order matters: SetStatusMessage inside EnableDisableControls needs the resource manager
        /// from SetUpGUI, SetUpControls fills only the groups EnableDisableControls left visible,
        /// and SetUpValues indexes the rows and combo items SetUpControls created.
        /// </summary>
        private void EnergyDefintionFrame_Load(object sender, EventArgs e)
        {
            SetUpGUI();
            EnableDisableControls();
            SetUpControls();
            SetUpValues();
            #region Energy Porfile
            // Marks the section visited, which lets the VisibleChanged handler reload values later
            // when FIsLogicalGetFlag is set.
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FIsVisited = true;
            // For TS3Meter a note group is shown at a fixed position with the RS_Zerovoltage text;
            // other meter types hide it.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)DLMSMeterType.TS3Meter)
            {
                grpbxNoteProQ.Visible = true;
                grpbxNoteProQ.Location = new Point(0, 1013);
                lblNoteProQ.Visible = true;
                lblNoteProQ.Text = resources.GetString("RS_Zerovoltage");
            }
            else
            {
                grpbxNoteProQ.Visible = false;
                lblNoteProQ.Visible = false;
            }


            #endregion
        }
        #endregion
        #region SetStatusMessage
        /// <summary>
        /// This method is used to set the status message in the status panel along with the severity of the message or the result of data verification.
        /// </summary>
        /// <param name="Aflag">Boolean value for setting the status message.</param>
		//Error Message
        internal void SetStatusMessage(bool Aflag)
        {
            // With Aflag true only the colour turns red, and the caller writes the error text
            // afterwards, as the ItemCheck handlers do with ResultCodeDesc; with false the colour
            // turns green and an info text chosen by meter type replaces any earlier message.
            FdglblErrorMsg.FadingEnabled = false;
            if (Aflag == true)
                FdglblErrorMsg.ForeColor = Color.Red;
            else
            {
                FdglblErrorMsg.ForeColor = Color.Green;
                // The four listed meter types share one info string; every other value, including
                // types not named here, gets RS_EnergyDefInfo.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)DLMSMeterType.TS1Prot1Meter:
                    case (int)DLMSMeterType.TS1Prot2Meter:
                    case (int)DLMSMeterType.TS2Meter:
                    case (int)DLMSMeterType.TS3Meter:
                        FdglblErrorMsg.Text = resources.GetString("RS_EnergyDefInfoOnly");
                        break;
                    default:
                        FdglblErrorMsg.Text = resources.GetString("RS_EnergyDefInfo");
                        break;
                }
            }
        }
        #endregion
        #region EnableDisableControls
        /// <summary>
        /// This method is used to enable/disable all the controls based on the version of the meter library supported.
        /// </summary>
        private void EnableDisableControls()
        {
            // Resets the status line to the green info text; this reads resources, so SetUpGUI
            // must already have run.
            SetStatusMessage(false);

            // Each group is shown only when its subsection number appears in FlistSubSecSupp;
            // SetUpControls and SetUpValues test these Visible flags rather than the list, so
            // these assignments must come before them.
            grpBxEnergyChn.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf((int)EnergySubSections.EnergyChannelConfig) >= 0 ? true : false;
            grpbxLagLeadQuad.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf((int)EnergySubSections.QuadrantSelection) >= 0 ? true : false;
            grpbxBillEngChn.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf((int)EnergySubSections.SelectedRegisterForBilling) >= 0 ? true : false;
            grpbxEnergyInstParam.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf((int)EnergySubSections.InstantaneousValuesSelection) >= 0 ? true : false;
            grpbxEnergyLimits.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FlistSubSecSupp.IndexOf((int)EnergySubSections.EnableLimits) >= 0 ? true : false;
            lblNetActive.Enabled = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported ? true : false;
            cmbNetActiveEnergy.Enabled = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported ? true : false;
            cmbNetReactiveEnergy.Enabled = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported ? true : false;
            grpbxMDC.Visible = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsMDCSupported ? true : false;
            //Apparent energy bifurcate support and visibility
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
            {
                pnlApparentEnergyExport.Visible = false;
                cmbApparentEnergyExport.Visible = false;
            }
            // Records whether row 2 of tableLayoutPanel2 was already removed, because that shifts
            // the remaining rows and the net-reactive-low removal below must pick its index
            // accordingly.
            bool IsNetReactivelblHide = false;
            //Net reactive High support and visibility
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
            {
                pnlNetReactiveHighLabel.Visible = false;
                cmbNetReactiveHighEnergy.Visible = false;
                if (!_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported)
                {
                    // When neither net reactive nor net reactive high is supported, row 2 is
                    // dropped and the group shrinks by 30 pixels, with RowCount matched to the
                    // remaining styles. The removals change the layout permanently, so this method
                    // must run once per frame instance.
                    grpbxLagLeadQuad.Height = grpbxLagLeadQuad.Height - 30;
                    tableLayoutPanel2.RowStyles.RemoveAt(2);
                    tableLayoutPanel2.RowCount = tableLayoutPanel2.RowStyles.Count;
                    IsNetReactivelblHide = true;
                }
            }
            // The meter type then hides more controls: TS1Prot1Meter hides the net active and net
            // reactive labels and combos, and TS2Meter with feeder summation hides the whole
            // quadrant group.
            int res = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
            switch (res)
            {
                case (int)DLMSMeterType.TS1Prot1Meter:
                    {
                        lblNetActive.Visible = false;
                        cmbNetActiveEnergy.Visible = false;
                        lblNetReactive.Visible = cmbNetReactiveEnergy.Visible = false;
                        break;
                    }
                case (int)DLMSMeterType.TS2Meter:
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID == (int)ConstSummationType.Feeder)
                        {
                            grpbxLagLeadQuad.Visible = false;
                        }
                        break;
                    }
                default:
                    break;
            }
            //Net reactive Low support and visibility
            if (!_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveLowOptionSupported)
            {
                cmbNetReactiveLowEnergy.Visible = pnlNetReactiveLowLabel.Visible = false;
                grpbxLagLeadQuad.Height = grpbxLagLeadQuad.Height - 30;
                // Worked example with rows 0 to 3: if row 2 was removed above, the old row 3 now
                // sits at index 2, so index 2 is removed; otherwise the low row is still at index
                // 3. Each removal shrinks the group by another 30 pixels.
                if (IsNetReactivelblHide)
                {
                    tableLayoutPanel2.RowStyles.RemoveAt(2);
                }
                else
                {
                    tableLayoutPanel2.RowStyles.RemoveAt(3);
                }
                tableLayoutPanel2.RowCount = tableLayoutPanel2.RowStyles.Count;
            }
        }
        #endregion
        #region SetUpControls
        /// <summary>
        /// This method is used to set up the controls with their initial values.
        /// </summary>
        private void SetUpControls()
        {
            // Fills combo lists and list rows for the groups left visible; SetUpValues later only
            // selects or checks what is created here, so a hidden group gets no items and
            // SetUpValues skips it as well.
            if (grpbxLagLeadQuad.Visible)
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsActiveOptionSupported)
                {
                    // Each quadrant combo is bound to the parameter names of its own quadrant
                    // list, with apparent import and export sharing FObjListAppQuadrant; a combo
                    // whose option is unsupported stays unbound.
                    cmbActiveEnergy.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListActQuadrant);
                }
                cmbApparentEnergy.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListAppQuadrant);
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
                {
                    cmbApparentEnergyExport.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListAppQuadrant);
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported)
                {
                    cmbNetActiveEnergy.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListNetActQuadrant);
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported)
                {
                    cmbNetReactiveEnergy.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListNetReactQuadrant);
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
                {
                    cmbNetReactiveHighEnergy.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListNetReactiveQuadrant);
                }
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveLowOptionSupported)
                {
                    cmbNetReactiveLowEnergy.DataSource = ConfigurationUtility.GetAllParameterNames(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListNetReactiveLowQuadrant);
                }           
            }

            if (grpBxEnergyChn.Visible)
            {
                // One row per model entry, with an empty main text and the name as sub-item, so
                // row index equals list index; SetUpValuesEnergyChannel and
                // lvEnergyChannel_ItemCheck rely on that through e.Index.
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord.Count; i++)
                {
                    lvEnergyChannel.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[i].FEnergyName);
                }
            }
            if (grpbxBillEngChn.Visible)
            {
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling.Count; i++)
                {
                    lvEnergyChannelforBilling.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[i].FParameterName);
                }
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)DLMSMeterType.TS1Prot1Meter:
                    case (int)DLMSMeterType.TS3Meter:
                        {
                            // In offline mode, for these two meter types, the first billing
                            // parameter is forced selected in the model before SetUpValues copies
                            // selections; this needs at least one billing entry.
                            if (_panelMeter.FObjController.IsOfflineMode == true)
                            {
                                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[0].FIsSelected = true;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            if (grpbxEnergyInstParam.Visible)
            {
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous.Count; i++)
                {
                    lvEnergyInstParameters.Items.Add("").SubItems.Add(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous[i].FParameterName);
                }  
            }
            if (grpbxEnergyLimits.Visible)
            {

                cmbxHighReacVolt.Items.Clear();
                cmbxLowReacVolt.Items.Clear();
                cmbxLowVolt.Items.Clear();
                cmbxHysteresis.Items.Clear();
                cmbxZeroVolt.Items.Clear();
                // The position i in FObjListEnergyLimitsDef doubles as the EnergyLimit value, so
                // the list order decides which combo each range fills; positions matching no case
                // are ignored.
                for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef.Count; i++)
                {
                    float lMinValue = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[i].FMinValue;
                    float lMaxValue = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[i].FMaxValue;
                    switch (i)
                    {
                        case (int)EnergyLimit.HighReacVolt:
                            // Steps of 0.5 from min to max inclusive, formatted with the current
                            // culture: min 0.5 and max 2 give "0.5", "1", "1.5", "2". The handlers
                            // below parse these strings back with Convert.ToSingle, and
                            // SetUpValuesEnergyLimits looks them up by the stored value's
                            // ToString().
                            for (float j = lMinValue; j <= lMaxValue; j = j + 0.5f)
                            {
                                cmbxHighReacVolt.Items.Add(j.ToString());
                            }
                            break;
                        case (int)EnergyLimit.LowReacVolt:
                            for (float j = lMinValue; j <= lMaxValue; j = j + 0.5f)
                            {
                                cmbxLowReacVolt.Items.Add(j.ToString());
                            }
                            break;
                        case (int)EnergyLimit.LowVolt:
                            for (float j = lMinValue; j <= lMaxValue; j = j + 0.5f)
                            {
                                cmbxLowVolt.Items.Add(j.ToString());
                            }
                            break;
                        case (int)EnergyLimit.Hysteresis:
                            for (float j = lMinValue; j <= lMaxValue; j = j + 0.5f)
                            {
                                cmbxHysteresis.Items.Add(j.ToString());
                            }
                            break;
                        case (int)EnergyLimit.ZeroVlotage:
                            for (float j = lMinValue; j <= lMaxValue; j = j + 0.5f)
                            {
                                cmbxZeroVolt.Items.Add(j.ToString());
                            }
                            break;
                        default: break;
                    }

                }
            }

            //MDC Control setup
            if (grpbxMDC.Visible)
            {
                // The MDC channel combo is bound to the energy snapshot parameters: it shows
                // FParameterName, and its items are the Cfg_Parameters objects themselves, which
                // SetUpValuesMDC and the MDC handlers cast SelectedItem back to.
                cmbbxMDcEnergy.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters;
                cmbbxMDcEnergy.DisplayMember = "FParameterName";
                cmbbxMDcEnergy.ValueMember = "FParameterCode";
                // Applies the check box's current state to the MDC inputs before SetUpValuesMDC
                // loads the stored one.
                EnableDisableMDCOption();
                // Builds the range hint; with RS_MDCLimitMax text T and FMDCLimitRange.FMax 90 it
                // reads "( T90 % )".
                lblMDCLimitNote.Text = "(" + " " + IxraRen.ResourceFile.Rx_EnergyDefinition.RS_MDCLimitMax + _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FMDCLimitRange.FMax + " " + "%" + " " + ")";
            }

        }
        #endregion
        #region SetUpValues
        /// <summary>
        /// Each combo selects the item equal to the stored option name; a name missing from the
        /// bound list gives IndexOf -1, leaving the combo with no selection. Unsupported options
        /// are skipped, matching SetUpControls, which left those combos unbound.
        /// </summary>
        internal void SetUpValuesQuadrant()
        {
            cmbActiveEnergy.SelectedIndex = cmbActiveEnergy.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FActiveSelOptName);
            cmbApparentEnergy.SelectedIndex = cmbApparentEnergy.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentSelOptName);
            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
            {
                cmbApparentEnergyExport.SelectedIndex = cmbApparentEnergyExport.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentExportSelOptName);
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetActiveOptionSupported)
            {
                cmbNetActiveEnergy.SelectedIndex = cmbNetActiveEnergy.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetActiveSelOptName);
            }

            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveOptionSupported)
            {
                cmbNetReactiveEnergy.SelectedIndex = cmbNetReactiveEnergy.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetReactiveSelOptName);
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveHighOptionSupported)
            {
                cmbNetReactiveHighEnergy.SelectedIndex = cmbNetReactiveHighEnergy.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetReactiveHighSelOptName);
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsNetReactiveLowOptionSupported)
            {
                cmbNetReactiveLowEnergy.SelectedIndex = cmbNetReactiveLowEnergy.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetReactiveLowSelOptName);
            }



        }
        /// <summary>
        /// Copies selection state by position and greys rows whose entry is disabled; the gray
        /// ForeColor is the marker lvEnergyChannel_ItemCheck tests to refuse changes, so the colour
        /// doubles as state.
        /// </summary>
        internal void SetUpValuesEnergyChannel()
        {
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord.Count; i++)
            {
                lvEnergyChannel.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[i].FIsSelected;
                if (!(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[i].FIsEnabled))
                {
                    lvEnergyChannel.Items[i].ForeColor = Color.Gray;
                    lvEnergyChannel.Items[i].BackColor = Color.LightGray;
                }


            }
        }
        /// <summary>
        /// The billing check box starts from the model, but for the meter types listed
        /// (InValidMeter included) it is forced checked and hidden. When Checked changes here,
        /// ChkbxEnergyChannelBilling_CheckedChanged runs and rewrites
        /// FIsEnergyBillingChannelSelected.
        /// </summary>
        internal void SetUpValuesBillingEnergyChannel()
        {
            ChkbxEnergyChannelBilling.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected;
            ChkbxEnergyChannelBilling.Visible = true;
            switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)DLMSMeterType.InValidMeter:
                case (int)DLMSMeterType.TS1Prot1Meter:
                case (int)DLMSMeterType.TS1Prot2Meter:
                case (int)DLMSMeterType.TS2Meter:
                case (int)DLMSMeterType.TS3Meter:
                    {
                        ChkbxEnergyChannelBilling.Checked = true;
                        ChkbxEnergyChannelBilling.Visible = false;
                        break;
                    }
                default:
                    break;

            }
            // With billing unselected, both lists and the quadrant group are disabled and the
            // model flag is cleared.
            if (ChkbxEnergyChannelBilling.Checked == false)
            {
                lvEnergyChannelforBilling.Enabled = false;
                lvEnergyInstParameters.Enabled = false;
                grpbxEnergyInstParam.Enabled = false;
                grpbxLagLeadQuad.Enabled = false;
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected = false;
            }
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling.Count; i++)
            {
                lvEnergyChannelforBilling.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[i].FIsSelected;
                if (!(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[i].FIsEnabled))
                {
                    lvEnergyChannelforBilling.Items[i].ForeColor = Color.Gray;
                    lvEnergyChannelforBilling.Items[i].BackColor = Color.LightGray;
                }
                // For these meter types a highlighted entry gets blue text on SeaShell, replacing
                // the gray just set for a disabled entry, so the gray guard in
                // lvEnergyChannelforBilling_ItemCheck does not apply to a highlighted row.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)DLMSMeterType.InValidMeter:
                    case (int)DLMSMeterType.TS1Prot2Meter:
                    case (int)DLMSMeterType.TS2Meter:
                        {
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[i].FIsHighLighted)
                            {
                                lvEnergyChannelforBilling.Items[i].ForeColor = Color.Blue;
                                lvEnergyChannelforBilling.Items[i].BackColor = Color.SeaShell;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }

        }
        internal void SetUpValuesEnergyParamforInstantaneous()
        {
            for (int i = 0; i < _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous.Count; i++)
            {
                lvEnergyInstParameters.Items[i].Checked = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous[i].FIsSelected;
                if (!(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous[i].FIsEnabled))
                {
                    lvEnergyInstParameters.Items[i].ForeColor = Color.Gray;
                    lvEnergyInstParameters.Items[i].BackColor = Color.LightGray;
                }
            }
        }
        /// <summary>
        /// The check box comes from FIsEnergyLimitSelected; unchecked disables all five combos.
        /// When Checked changes here, chkBxEnergyLimitDefinition_CheckedChanged also runs and sets
        /// the enabled states again.
        /// </summary>
        internal void SetUpValuesEnergyLimits()
        {
            chkBxEnergyLimitDefinition.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected;
            if (!(chkBxEnergyLimitDefinition.Checked))
            {
                cmbxHighReacVolt.Enabled = false;
                cmbxLowReacVolt.Enabled = false;
                cmbxLowVolt.Enabled = false;
                cmbxHysteresis.Enabled = false;
                cmbxZeroVolt.Enabled = false;
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected = false;
            }
            // Positions 0 to 4 are read by fixed index, so FObjListEnergyLimitsDef needs four
            // entries, and five when the zero voltage limit is supported. A stored 1.5 selects
            // item "1.5"; a value not among the generated items gives index -1 and no selection.
            cmbxHighReacVolt.SelectedIndex = cmbxHighReacVolt.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[0].FEnergyLimitValue.ToString());
            cmbxLowReacVolt.SelectedIndex = cmbxLowReacVolt.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[1].FEnergyLimitValue.ToString());
            cmbxLowVolt.SelectedIndex = cmbxLowVolt.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[2].FEnergyLimitValue.ToString());
            cmbxHysteresis.SelectedIndex = cmbxHysteresis.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[3].FEnergyLimitValue.ToString());
            // The zero voltage combo is loaded only when the meter supports that limit; otherwise
            // it keeps whatever SetUpControls put in it, unselected.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyZeroVoltageLimitSupported)//proq
            {
                cmbxZeroVolt.SelectedIndex = cmbxZeroVolt.Items.IndexOf(_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[4].FEnergyLimitValue.ToString());
            }
        }
        /// <summary>
        /// Reloads every visible group from the model; Load, VisibleChanged and a successful read
        /// call it. It selects and checks existing items by position, so rows and combo items from
        /// SetUpControls must still match the model lists in count and order.
        /// </summary>
        private void SetUpValues()
        {
            // Suppresses the list handlers while check states are copied in; it is set back to
            // true before the header images are refreshed.
            ListViewItemCheck = false;
            // Marks the section configured whenever values are shown, including after a read.
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FIsConfigured = true;

            if (grpbxLagLeadQuad.Visible)
            {
                SetUpValuesQuadrant();
            }
            if (grpBxEnergyChn.Visible)
            {
                SetUpValuesEnergyChannel();
            }
            if (grpbxBillEngChn.Visible)
            {
                SetUpValuesBillingEnergyChannel();
                CheckForChanges();
            }
            if (grpbxEnergyInstParam.Visible)
            {
                SetUpValuesEnergyParamforInstantaneous();
            }
            if (grpbxEnergyLimits.Visible)
            {
                SetUpValuesEnergyLimits();
            }
            // From here on user checks go through validation; CheckListView then sets each header
            // image from the loaded states, so three rows all checked show image 1 and one
            // unchecked row shows image 0.
            ListViewItemCheck = true;
            CheckListView(lvEnergyInstParameters);
            CheckListView(lvEnergyChannelforBilling);
            //MDC Control
            if (grpbxMDC.Visible)
            {
                SetUpValuesMDC();
            }
        }
        #endregion
        #region lvEnergyChannel_ItemCheck
        /// <summary>
        /// ItemCheck fires before the state changes, so assigning e.NewValue here decides the final
        /// state; a gray row keeps its state and the handler returns at once.
        /// </summary>
        private void lvEnergyChannel_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck == true)
            {
                if (lvEnergyChannel.Items[e.Index].ForeColor == Color.Gray)
                {
                    e.NewValue = e.CurrentValue;  //Prevent changing state of disabled item
                    return;
                }
                // The proposed state is written into the model before ValidateRecord runs, so
                // validation happens with the model already holding the new selection; the
                // Cfg_Parameters carries the name and the EnergyChannelConfig subsection.
                ConfigurationData.Cfg_Parameters objEP = new ConfigurationData.Cfg_Parameters();
                objEP.FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                objEP.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[e.Index].FEnergyName;
                objEP.FSubSectionNo = (int)EnergySubSections.EnergyChannelConfig;
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                int res;
                res = _panelMeter.FObjController.ValidateRecord(objEP, _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber);
                if (res == (int)Result.Success)  //i.e the result returned is Success
                {
                    SetStatusMessage(false);
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                }
                else
                {
                    // On a refused change the status line turns red with the message for the
                    // result code, and both the row and the model entry end up unchecked, whatever
                    // the user attempted.
                    SetStatusMessage(true);
                    FdglblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(res);
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyRecord[e.Index].FIsSelected = false;
                }
            }
        }
        #endregion
        #region cmbApparentEnergy_SelectionChangeCommitted
        /// <summary>
        /// This method is common for all combo box controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbApparentEnergy_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The combo's Tag picks which model field to update; designer Tags are "1" to "7", and
            // each must equal the quadIndex member of the field that combo edits. A Tag matching
            // no case leaves the model untouched.
            int cmbIndex = Convert.ToInt32((sender as ComboBox).Tag);

            // SelectedValue is cast to string, so the bound items must be strings; the stored
            // value is the option name that SetUpValuesQuadrant later searches for.
            string cmbHiglightValue = (string)(sender as ComboBox).SelectedValue;


            switch (cmbIndex)
            {
                case (int)quadIndex.fApparentSelIndex:
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentSelOptName = cmbHiglightValue;
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsApparentEnergyBifurcateExportImportSupported)
                    {
                        // With bifurcation supported, choosing "LAG + LEAD" for import (compared
                        // after trimming and upper-casing) also sets export to that option in
                        // model and combo. Setting SelectedItem in code does not raise
                        // SelectionChangeCommitted, so the handler is not re-entered.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentSelOptName.Trim().ToUpper().Equals("LAG + LEAD"))
                        {
                            cmbApparentEnergyExport.SelectedItem = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentExportSelOptName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentSelOptName;
                        }
                    }
                    break;
                case (int)quadIndex.fActiveSelIndex:
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FActiveSelOptName = cmbHiglightValue;
                    break;
                case (int)quadIndex.fNetActiveSelIndex:
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetActiveSelOptName = cmbHiglightValue;
                    break;
                case (int)quadIndex.fNetReactiveHighSelIndex:
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetReactiveHighSelOptName = cmbHiglightValue;
                    break;
                case (int)quadIndex.fApparentExportSelIndex:
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentExportSelOptName = cmbHiglightValue;
                    // Mirror rule: choosing "LAG ONLY" for export copies that option to the import
                    // combo and to FApparentSelOptName.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentExportSelOptName.Trim().ToUpper().Equals("LAG ONLY"))
                    {
                        cmbApparentEnergy.SelectedItem = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentSelOptName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FApparentExportSelOptName;
                    }
                    break;
                case (int)quadIndex.fNetReactiveSelIndex:
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetReactiveSelOptName = cmbHiglightValue;
                    break;
                case (int)quadIndex.fNetReactiveLowSelIndex:
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FNetReactiveLowSelOptName = cmbHiglightValue;
                    break;
                default:
                    break;
            }

        }
        #endregion
        #region lvEnergyChannelforBilling_ItemCheck
        /// <summary>
        /// Same flow as lvEnergyChannel_ItemCheck for billing parameters, except that a gray row
        /// does not return early: its restored state still goes through the model write and
        /// validation below.
        /// </summary>
        private void lvEnergyChannelforBilling_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck == true)
            {
                if (lvEnergyChannelforBilling.Items[e.Index].ForeColor == Color.Gray)
                {
                    e.NewValue = e.CurrentValue;  //Prevent changing state of disabled item
                }
                ConfigurationData.Cfg_Parameters objEP = new ConfigurationData.Cfg_Parameters();
                objEP.FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                objEP.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[e.Index].FParameterName;
                objEP.FSubSectionNo = (int)EnergySubSections.SelectedRegisterForBilling;
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;

                int res;
                res = _panelMeter.FObjController.ValidateRecord(objEP, _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber);
                if (res == (int)Result.Success)
                {
                    SetStatusMessage(false);
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                }
                else
                {
                    // Refused change: row and model entry both end unchecked, and the status line
                    // shows the result code message.
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforBilling[e.Index].FIsSelected = false;
                    SetStatusMessage(true);
                    FdglblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(res);
                }
            }
        }
        #endregion
        #region contentPanel_Paint
        private void contentPanel_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion
        #region lvEnergyChannel_SelectedIndexChanged
        private void lvEnergyChannel_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
        #region EnergyDefintionFrame_VisibleChanged
        /// <summary>
        /// Reloads values once when FIsLogicalGetFlag is set on a section already loaded
        /// (FIsVisited is set in Load), clearing the flag first. While visible it also updates the
        /// help context, the progress and meter status plug-ins and the help button.
        /// </summary>
        private void EnergyDefintionFrame_VisibleChanged(object sender, EventArgs e)
        {

            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FIsVisited && _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FIsLogicalGetFlag)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FIsLogicalGetFlag = false;
                SetUpValues();
            }
            if (Visible)
            {
                // 110 is stored as the help context ID; the same variable is reused below to hold
                // the meter type.
                int intHelpId = 110;//Set the context ID BasePlugin
                JalnoDor.BaseListboxFrame.HelpContextID = intHelpId.ToString();
                UpdateProgressStatusPlugIn(-1);
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
                intHelpId = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                switch (intHelpId)
                {
                    case (int)DLMSMeterType.TS1Prot1Meter:
                    case (int)DLMSMeterType.TS1Prot2Meter:
                    case (int)DLMSMeterType.TS2Meter:
                    case (int)DLMSMeterType.TS3Meter:
                        {
                            btnHelp.Visible = true;
                            // For the four listed meter types the help button is shown and, when
                            // MDC is both supported and configured, the reference power is
                            // recomputed; other types hide the help button.
                            if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsMDCSupported && _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsMDCConfigured)
                            {
                                CalculateandShowMDCMaxRefPowerValue();
                            }
                            break;
                        }
                    default:
                        {
                            btnHelp.Visible = false;
                            break;
                        }
                }
            }
            // Replaces the current thread's culture with a new CultureInfo built from the same
            // name, whether or not the frame became visible. Float formatting in SetUpControls and
            // parsing in the limit handlers both use this culture.
            CultureInfo currCult = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(currCult.Name);



        }
        #endregion
        #region bottomPanel_Paint
        private void bottomPanel_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion
        #region applyBtn_Click_1
        /// <summary>
        /// This method is used to perform the Set Configuration operation in a separate thread based on the user inputs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            // Clears the progress indicator, then checks the port, the access level and the
            // section state in turn, showing a status dialog on the first failure; only when all
            // pass does a write start.
            UpdateProgressStatusPlugIn(-1);
            // When CheckComport returns false, CommsBusyState shows a failure dialog and nothing
            // is sent.
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState((int)OperationTypeDescription.OperationType.SetConfiguration);
            }
            else
            {
                if (!_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel((int)ConstantDeclaration.AccessLevels.AccessLevel2, false))
                {
                    // FStatusCode is stored before SetFailureStatus so the failure text reflects
                    // the access problem; frmStatus here is the instance from SetUpGUI or from the
                    // latest operation.
                    FStatusCode = (int)Result.AccessLevelNotSupported;
                    SetFailureStatus((int)OperationTypeDescription.OperationType.SetConfiguration);
                    frmStatus.ShowDialog();
                }
                else
                {
                    if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar((int)SectionNames.EnergyDefinition))
                    {
                        // With a billing channel selected the write needs a Yes on a confirmation
                        // whose default button is No; without it the write starts directly.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected)
                        {
                            int target = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                            switch (target)
                            {
                                case (int)DLMSMeterType.TS2Meter:
                                    {
                                        // TS2Meter with Consumer or Hybrid summation first gets a
                                        // warning box, which does not stop the write.
                                        if (_panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID == (int)ConstSummationType.Consumer || _panelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID == (int)ConstSummationType.Hybrid)
                                        {
                                            MessageBox.Show(IxraRen.ResourceFile.Rx_EnergyDefinition.RS_ENERGYDEF_FEEDER, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                        break;
                                    }
                                default: break;
                            }

                            DialogResult dr = MessageBox.Show("Existing Billing history, Maximum demand and TOU register will be reset!" + Environment.NewLine + "Do you want to continue? ", "Information",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                            if (dr == DialogResult.Yes)
                            {
                                // BeginInvoke runs SetConfigurationData on a thread-pool thread
                                // with the EnergyDefinition section number, and
                                // SetConfigurationCallBack receives the result. The Invoke below
                                // runs SetUpProgress on this UI thread, which shows the status
                                // form modally and blocks here until it closes.
                                _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                                _SetConfigurationDelegate.BeginInvoke((int)SectionNames.EnergyDefinition, new AsyncCallback(SetConfigurationCallBack), null);
                                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                                // While ShowDialog runs, its message loop processes the callback's
                                // Invoke, so the result can update the dialog that is open.
                                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypeDescription.OperationType.SetConfiguration });
                            }
                        }
                        else
                        {
                            _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                            _SetConfigurationDelegate.BeginInvoke((int)SectionNames.EnergyDefinition, new AsyncCallback(SetConfigurationCallBack), null);
                            UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                            this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypeDescription.OperationType.SetConfiguration });
                        }
                    }
                    else
                    {
                        // When SectionStatusBeforeApplyingTar fails, DataConfigNotRead is stored
                        // and shown as a failure without contacting the meter.
                        FStatusCode = (int)Result.DataConfigNotRead;
                        SetFailureStatus((int)OperationTypeDescription.OperationType.SetConfiguration);
                        frmStatus.ShowDialog();
                    }
                }
            }
        }
        #endregion
        #region readBtn_Click_1
        /// <summary>
        /// This method is used to perform the Get Configuration operation in a separate thread based on the user inputs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            UpdateProgressStatusPlugIn(-1);
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState((int)OperationTypeDescription.OperationType.GetConfiguration);
            }
            else
            {
                // Same asynchronous pattern as Apply, with GetConfigurationData; no access check
                // or confirmation comes before a read.
                _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
                _GetConfigurationDelegate.BeginInvoke((int)SectionNames.EnergyDefinition, new AsyncCallback(ReadConfigurationCallBack), null);
                UpdateProgressFormDelegate = new UpdateProgressForm(SetUpProgress);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypeDescription.OperationType.GetConfiguration });

            }
        }
        #endregion
        #region SetConfigurationCallBack
        /// <summary>
        /// This method is called as a call back method for the Set Configuration operation performed in a separate thread.
        /// </summary>
        /// <param name="ar"></param>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // Runs on the worker thread: EndInvoke returns the controller's result code, or
            // rethrows its exception, and the code is kept in FStatusCode for SetFailureStatus.
            int res = _SetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = res;
            if (res == (int)Result.Success)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
            }
            // Invoke blocks until the UI thread has updated the status dialog; success also sets
            // its DialogResult, closing it, while failure leaves it open with OK enabled.
            this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypeDescription.OperationType.SetConfiguration });
            // The meter status and progress plug-ins are updated after the dialog update, still
            // from the worker thread.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
            UpdateProgressStatusPlugIn(res);
        }
        #endregion
        #region ReadConfigurationCallBack
        /// <summary>
        /// This method is called as a call back method for the Get Configuration operation performed in a separate thread.
        /// </summary>
        /// <param name="ar"></param>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            int res = 0;
            res = _GetConfigurationDelegate.EndInvoke(ar);
            FStatusCode = res;
            if (res == (int)Result.Success)
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetSuccessStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypeDescription.OperationType.GetConfiguration });
                // After a successful read, SetUpValues runs on the UI thread to copy the newly
                // read model values onto the controls; a failed read leaves the controls as they
                // were.
                this.Invoke(new UpdateHandler(SetUpValues));

            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(SetFailureStatus);
                this.Invoke(UpdateProgressFormDelegate, new object[] { (int)OperationTypeDescription.OperationType.GetConfiguration });
            }
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, string.Empty));
            UpdateProgressStatusPlugIn(res);
        }
        #endregion
        #region SetUpProgress
        /// <summary>
        /// This method is used to set up the status form when a meter operation is in progress.
        /// </summary>
        /// <param name="OpnCode">Integer Value for setting the operation type in the status window.</param>
        public void SetUpProgress(int OpnCode)
        {
            // Creates a fresh status form, fills its texts for the operation code and shows it
            // modally; the calling thread waits here until success sets DialogResult or the user
            // closes the form.
            string strOperationType = "";
            string strStatus = "";
            string strResult = "";
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpProgress(OpnCode, ref strOperationType, ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOperationType);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.ShowDialog();

        }
        /// <summary>
        /// This method is used to set up the status form when a meter operation succeeds.
        /// </summary>
        /// <param name="OpnCode">Integer Value for setting the operation type in the status window.</param>
        public void SetSuccessStatus(int OpnCode)
        {
            string strOperationType = "";
            string strStatus = "";
            string strResult = "";
            // Fills the success texts, stops the picture and enables OK; assigning DialogResult
            // closes a form that was shown with ShowDialog.
            OperationTypeDescription.SetUpSuccess(OpnCode, ref strOperationType, ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOperationType);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// This method is used to set up the status form when a meter operation fails.
        /// </summary>
        /// <param name="Opncode">Integer Value for setting the operation type in the status form.</param>
        public void SetFailureStatus(int Opncode)
        {
            string strOperationType = "";
            string strStatus = "";
            string strResult = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref strOperationType, ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOperationType);
            // The status line comes from FStatusCode rather than SetUpFailure, so the code must be
            // stored before this runs. Unlike success, DialogResult is not set, so the dialog
            // stays open until the user presses OK.
            strStatus = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
        }
        /// <summary>
        /// This method is used to show the alert message in case the communication port is busy while performing meter operations.
        /// </summary>
        /// <param name="Opncode">Integer Value for setting the operation type in the status form.</param>
        public void CommsBusyState(int Opncode)
        {
            string strOperationType = "";
            string strStatus = "";
            string strResult = "";
            // Builds and shows its own failure dialog, with the status message looked up for the
            // fixed code 17 instead of FStatusCode.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref strOperationType, ref strStatus, ref strResult);
            frmStatus.SetOperationMessage(strOperationType);
            strStatus = StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(strStatus);
            frmStatus.SetResultMessage(strResult);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }
        #endregion
        private void pnlStatusMsg_MouseHover(object sender, EventArgs e)
        {

        }
        private void grpbxLagLeadQuad_Enter(object sender, EventArgs e)
        {

        }
        #region lvEnergyInstParameters_ItemCheck
        /// <summary>
        /// Same validate-then-commit flow for the instantaneous list; as in the billing list, a
        /// gray row's restored state still goes through validation.
        /// </summary>
        private void lvEnergyInstParameters_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListViewItemCheck == true)
            {
                if (lvEnergyInstParameters.Items[e.Index].ForeColor == Color.Gray)
                {
                    e.NewValue = e.CurrentValue;  //Prevent changing state of disabled item
                }
                ConfigurationData.Cfg_Parameters objEP = new ConfigurationData.Cfg_Parameters();
                objEP.FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                objEP.FParameterName = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous[e.Index].FParameterName;
                objEP.FSubSectionNo = (int)EnergySubSections.InstantaneousValuesSelection;
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                int res;
                res = _panelMeter.FObjController.ValidateRecord(objEP, _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber);
                if (res == (int)Result.Success)
                {
                    SetStatusMessage(false);
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous[e.Index].FIsSelected = e.NewValue == CheckState.Checked ? true : false;
                }
                else
                {
                    e.NewValue = CheckState.Unchecked;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyParamforInstantaneous[e.Index].FIsSelected = false;
                    SetStatusMessage(true);
                    FdglblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(res);
                }
            }
        }
        #endregion
        #region chkBxEnergyLimitDefinition_CheckedChanged
        private void chkBxEnergyLimitDefinition_CheckedChanged(object sender, EventArgs e)
        {
            // The first assignment enables or disables four combos, hysteresis included, from the
            // check box; the second stores the check state in FIsEnergyLimitSelected and sets
            // three of them again.
            cmbxHighReacVolt.Enabled = cmbxLowReacVolt.Enabled = cmbxLowVolt.Enabled = cmbxHysteresis.Enabled = chkBxEnergyLimitDefinition.Checked;
            cmbxHighReacVolt.Enabled = cmbxLowReacVolt.Enabled = cmbxLowVolt.Enabled = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyLimitSelected = chkBxEnergyLimitDefinition.Checked;
            // The zero voltage combo is enabled only when limits are checked and the meter
            // supports the zero voltage limit.
            if (chkBxEnergyLimitDefinition.Checked && _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyZeroVoltageLimitSupported)//ProQ
            {
                cmbxZeroVolt.Enabled = true;
            }
            else
            {
                cmbxZeroVolt.Enabled = false;
            }
        }
        #endregion
        #region cmbxHighReacVolt_SelectedIndexChanged
        private void cmbxHighReacVolt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parses the selected text with the current culture into the high reactive voltage
            // slot; the index comes from EnergyLimit, the same order SetUpControls used when
            // filling the lists.
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[(int)EnergyLimit.HighReacVolt].FEnergyLimitValue = Convert.ToSingle(cmbxHighReacVolt.Text);
        }
        #endregion
        #region cmbxLowReacVolt_SelectedIndexChanged
        private void cmbxLowReacVolt_SelectedIndexChanged(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[(int)EnergyLimit.LowReacVolt].FEnergyLimitValue = Convert.ToSingle(cmbxLowReacVolt.Text);
        }
        #endregion
        #region cmbxLowVolt_SelectedIndexChanged
        private void cmbxLowVolt_SelectedIndexChanged(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[(int)EnergyLimit.LowVolt].FEnergyLimitValue = Convert.ToSingle(cmbxLowVolt.Text);
        }
        #endregion
        #region cmbxHysteresis_SelectedIndexChanged
        private void cmbxHysteresis_SelectedIndexChanged(object sender, EventArgs e)
        {
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[(int)EnergyLimit.Hysteresis].FEnergyLimitValue = Convert.ToSingle(cmbxHysteresis.Text);
        }
        #endregion

        #region ProQ
        #region cmbxZeroVolt_SelectedIndexChanged
        private void cmbxZeroVolt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern for the zero voltage slot, which needs a fifth entry in
            // FObjListEnergyLimitsDef.
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjListEnergyLimitsDef[(int)EnergyLimit.ZeroVlotage].FEnergyLimitValue = Convert.ToSingle(cmbxZeroVolt.Text);
        }
        #endregion
        #endregion
        #region ChkbxEnergyChannelBilling_CheckedChanged
        private void ChkbxEnergyChannelBilling_CheckedChanged(object sender, EventArgs e)
        {
            // Checking re-enables the billing and instantaneous lists and the quadrant group and
            // sets FIsEnergyBillingChannelSelected. Unchecking first unchecks each checked row in
            // both lists, and each change passes through the ItemCheck handlers, so the model
            // selections are updated through validation too.
            if (ChkbxEnergyChannelBilling.Checked)
            {
                lvEnergyChannelforBilling.Enabled = true;
                lvEnergyInstParameters.Enabled = true;
                grpbxEnergyInstParam.Enabled = true;
                grpbxLagLeadQuad.Enabled = true;
                CheckForChanges();
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected = true;
            }
            else
            {
                foreach (ListViewItem itm in lvEnergyChannelforBilling.CheckedItems)
                {
                    itm.Checked = false;
                }
                foreach (ListViewItem itm in lvEnergyInstParameters.CheckedItems)
                {
                    itm.Checked = false;
                }
                lvEnergyChannelforBilling.Enabled = false;
                lvEnergyInstParameters.Enabled = false;
                grpbxEnergyInstParam.Enabled = false;
                grpbxLagLeadQuad.Enabled = false;
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsEnergyBillingChannelSelected = false;
            }
        }
        #endregion
        #region btnSelectAll_Click
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Sets Checked on every billing row; each change runs
            // lvEnergyChannelforBilling_ItemCheck, so rows that validation refuses end up
            // unchecked.
            CheckUncheckAllItems(lvEnergyChannelforBilling, true);
            CheckForChanges();
        }
        #endregion
        #region btnUnSelectAll_Click
        private void btnUnSelectAll_Click(object sender, EventArgs e)
        {
            CheckUncheckAllItems(lvEnergyChannelforBilling, false);
            CheckForChanges();
        }
        #endregion
        #region lvEnergyChannelforBilling_ItemChecked
        private void lvEnergyChannelforBilling_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // ItemChecked fires after the state has changed, so CheckListView sees the final state
            // when it updates the header image.
            if (ListViewItemCheck == true)
            {
                CheckListView(lvEnergyChannelforBilling);
            }
        }
        #endregion
        #region CheckUncheckAllItems
        // Check all item 
        private void CheckUncheckAllItems(ListView lvw, bool check)
        {
            // Each assignment that changes a row raises ItemCheck and ItemChecked, so validation
            // and header updates happen row by row.
            lvw.Items.Cast<ListViewItem>().ToList().ForEach(item => item.Checked = check);
        }
        #endregion
        #region CheckForChanges
        private void CheckForChanges()
        {
        }
        #endregion
        #region btnHelp_Click
        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }
        #endregion
        #region CheckListView
        private void CheckListView(ListView lvView)
        {
            // Header image becomes 1 when every row is checked (an empty list counts as all
            // checked), otherwise 0; it is left alone while a header click is toggling rows.
            IsAllItemChecked = true;
            if (!IsHeaderCheckBoxClicked)
            {
                for (int index = 0; index < lvView.Items.Count; index++)
                {
                    if (!lvView.Items[index].Checked)
                    {
                        IsAllItemChecked = false;
                        break;
                    }
                }
                if (IsAllItemChecked)
                {
                    lvView.Columns[0].ImageIndex = 1;
                }
                else
                {
                    lvView.Columns[0].ImageIndex = 0;
                }
            }


        }
        #endregion
        #region CheckListViewOnColumnClick
        private void CheckListViewOnColumnClick(ListView lvView)
        {
            // Header click toggles all rows by the current header image: 0 checks each unchecked
            // row and shows 1, 1 unchecks each checked row and shows 0. The image is set before
            // the rows change and is not recomputed afterwards.
            IsHeaderCheckBoxClicked = true;
            if (lvView.Columns[0].ImageIndex == 0)
            {
                lvView.Columns[0].ImageIndex = 1;
                foreach (ListViewItem lvi in lvView.Items)
                {
                    if (!lvi.Checked)
                    {
                        lvi.Checked = true;
                    }
                }
            }
            else
            {
                lvView.Columns[0].ImageIndex = 0;
                foreach (ListViewItem lvi in lvView.Items)
                {
                    if (lvi.Checked)
                    {
                        lvi.Checked = false;
                    }
                }
            }
            // Cleared so later single-row changes refresh the header again.
            IsHeaderCheckBoxClicked = false;
        }
        #endregion
        #region lvEnergyChannelforBilling_ColumnClick
        private void lvEnergyChannelforBilling_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            if (e.Column == 0)
            {
                // For TS2Meter a header click on the billing list does nothing; other types toggle
                // all rows.
                switch (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)DLMSMeterType.TS2Meter:
                        break;
                    default:
                        {
                            CheckListViewOnColumnClick(lvEnergyChannelforBilling);
                            break;
                        }

                }


            }
        }
        #endregion
        #region lvEnergyChannelforBilling_ColumnWidthChanging
        private void lvEnergyChannelforBilling_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Cancels resizing of column 0 and keeps its width, so the check-box column stays
                // fixed while other columns resize normally.
                e.Cancel = true;
                e.NewWidth = lvEnergyChannelforBilling.Columns[e.ColumnIndex].Width;
            }
        }
        #endregion
        #region lvEnergyInstParameters_ColumnClick
        private void lvEnergyInstParameters_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {

                CheckListViewOnColumnClick(lvEnergyInstParameters);

            }
        }
        #endregion
        #region lvEnergyInstParameters_ColumnWidthChanging
        private void lvEnergyInstParameters_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
                e.NewWidth = lvEnergyInstParameters.Columns[e.ColumnIndex].Width;
            }
        }
        #endregion
        #region lvEnergyInstParameters_ItemChecked
        private void lvEnergyInstParameters_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (ListViewItemCheck == true)
            {
                CheckListView(lvEnergyInstParameters);
            }
        }
        #endregion
        #region ValidateRecords
        private int ValidateRecords(ConfigurationData.Cfg_Parameters ObjVSP)
        {
            // The controller call sits outside the try, so its exceptions reach the caller; only
            // errors while updating the status line are logged. The local named Result hides the
            // Result enum inside this method, and success is tested as 0.
            int Result = _panelMeter.FObjController.ValidateRecord(ObjVSP, _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber);

            try
            {

                if (Result == 0) SetStatusMessage(false); else { SetStatusMessage(true); FdglblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(Result); }
            }
            catch (Exception ex)
            {
                Logger.Log("EnergyDefinitionFrame", "ValidateRecords :" + ex.Message);
            }

            return Result;
        }

        #endregion ValidateRecords

        #region SetUpValues MDC

        /// <summary>
        /// Setup values MDC residues
        /// </summary>
        internal void SetUpValuesMDC()
        {
            // Loads the stored limit, selects the stored channel, sets the check box and then
            // computes the reference power.
            txtbxMDcLimitValue.Text = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FMDCLimitValue.ToString();
            // Finds the snapshot parameter whose code equals the stored MDC channel index; IndexOf
            // succeeds because the bound combo's items are those same objects.
            var row = _panelMeter.FObjController.FObjConfigurationData.FObjEnergySnapData.FObjListParameters.Where(x => x.FParameterCode == _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FMDCEnergyChannelIndex).AsEnumerable().FirstOrDefault();
            if (row != null)
            {
                cmbbxMDcEnergy.SelectedIndex = cmbbxMDcEnergy.Items.IndexOf(row);
            }
            else
            {
                // With no match the first channel is selected, which needs a non-empty parameter
                // list.
                cmbbxMDcEnergy.SelectedIndex = 0;
            }
            // Setting Checked raises chkbxConfigureMDC_CheckedChanged when the value changes. That
            // handler writes FIsMDCConfigured, toggles the MDC inputs and, when checked, stores the
            // channel selected above.
            chkbxConfigureMDC.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsMDCConfigured;
            CalculateandShowMDCMaxRefPowerValue();
        }
        /// <summary>
        /// Shows the maximum reference power for the MDC limit: 0, shown as "0.00", when the limit
        /// text is empty or 0, and hidden labels when there is no summator data or no feeder meter.
        /// It reads the text box rather than FMDCLimitValue, so the display follows typing before
        /// validation stores anything.
        /// </summary>
        internal void CalculateandShowMDCMaxRefPowerValue()
        {
            double MaxRefPowerval = 0;
            double MaxRefPowerCalulation = 0;
            lblMDCRefPower.Visible = true;
            lblMDCRefPowerVal.Visible = true;

            if (_panelMeter.FObjController.FObjConfigurationData.FObjSummatorData == null || _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail.Count == 0)
            {
                lblMDCRefPower.Visible = false;
                lblMDCRefPowerVal.Visible = false;
            }
            else if (!string.IsNullOrEmpty(txtbxMDcLimitValue.Text) && Convert.ToInt32(txtbxMDcLimitValue.Text) != 0)
            {
                // Each feeder adds its reference power times the limit percentage, scaled by 10 to
                // the power of its FFAC above the smallest FFAC. Example: feeders (power 1000,
                // FFAC 2) and (500, FFAC 3) with limit 80 give 800 × 1 + 400 × 10 = 4800, shown as
                // "4.80 kW".
                int MinFAC = _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail.Min(x => x.FFAC);
                int Calculation_FACValue = 0;
                foreach (var feedermeterdetails in _panelMeter.FObjController.FObjConfigurationData.FObjSummatorData.FListFeederMeterDetail)
                {
                    // Dividing by 100d makes the percentage division floating point.
                    double ReferencePower = feedermeterdetails.FRefrencePower * Convert.ToInt32(txtbxMDcLimitValue.Text) / 100d;
                    Calculation_FACValue = feedermeterdetails.FFAC - MinFAC;
                    // FFAC minus the minimum is never negative, so Math.Abs leaves it unchanged.
                    MaxRefPowerCalulation = ReferencePower * Math.Pow(10, Math.Abs(Calculation_FACValue));
                    MaxRefPowerval = MaxRefPowerval + MaxRefPowerCalulation;
                }
            }
            if (MaxRefPowerval != 0)
                lblMDCRefPowerVal.Text = ConvertToReadableUnit(MaxRefPowerval);
            else
                lblMDCRefPowerVal.Text = string.Format("{0:0.00##}", MaxRefPowerval);
        }
        /// <summary>
        /// Picks the unit from the integer part of log10(value) / 3, indexing W, kW, MW, GW.
        /// Example: 2,500,000 gives 6.40 / 3, index 2, scale 10^6, "2.50 MW"; 0.5 gives index 0 and
        /// "0.50 W". From 10^12 upward the index is 4 and an empty string comes back. The caller
        /// passes only non-zero values.
        /// </summary>
        private string ConvertToReadableUnit(double value)
        {
            string ConvertedUnit = string.Empty;
            string[] units = { "W", "kW", "MW", "GW" };
            int unitIndex = (int)(Math.Log10(value) / 3);
            if (unitIndex < units.Length)
            {
                double scale = Math.Pow(10, unitIndex * 3);
                ConvertedUnit = string.Format("{0:0.00##} {1}", value / scale, units[unitIndex]);
            }
            return ConvertedUnit;
        }
        /// <summary>
        /// Enables or disables the MDC configuration controls based on the configure check box.
        /// </summary>
        private void EnableDisableMDCOption()
        {

            // Both the input table and the note follow the check box.
            tablelayoutpanelMDC.Enabled = chkbxConfigureMDC.Checked;
            LblMDCNote.Enabled = chkbxConfigureMDC.Checked;
        }
        /// <summary>
        /// Checked changed event for Max Demand controller configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkbxConfigureMDC_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the check state; when checked it also stores the selected channel's
            // FParameterCode and recomputes, while unchecking leaves FMDCEnergyChannelIndex as it
            // was. The cast needs a selected item.
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FObjOptions.FIsMDCConfigured = chkbxConfigureMDC.Checked;
            EnableDisableMDCOption();
            if (chkbxConfigureMDC.Checked)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FMDCEnergyChannelIndex = ((ConfigurationData.Cfg_Parameters)cmbbxMDcEnergy.SelectedItem).FParameterCode;
                CalculateandShowMDCMaxRefPowerValue();
            }
        }
        /// <summary>
        /// Selection changed commited event for Max Demand controller configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbbxMDcEnergy_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the chosen channel code whether or not MDC configuration is checked.
            _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FMDCEnergyChannelIndex = ((ConfigurationData.Cfg_Parameters)cmbbxMDcEnergy.SelectedItem).FParameterCode;
        }
        /// <summary>
        /// Check whether the pressed key is integer or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtbxMDcLimitValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A true result from AllowIntegers marks the key handled, which keeps it out of the
            // text box.
            e.Handled = CommonLibrary.AllowIntegers(sender, e);
        }
        /// <summary>
        /// Calls Validating event when key up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtbxMDcLimitValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs validation on each key release with a fresh CancelEventArgs, so the model and
            // the reference power follow typing; the Cancel it sets has no effect on focus here.
            txtbxMDcLimitValue_Validating(sender, new System.ComponentModel.CancelEventArgs());
        }
        /// <summary>
        /// Validates the entered limit value with the limit range
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtbxMDcLimitValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int res = 0;
                ConfigurationData.Cfg_Parameters objEP = new ConfigurationData.Cfg_Parameters();
                // The typed text travels in FParameterName with the MDCConfig subsection, for the
                // controller to check against the limit range.
                objEP.FParameterName = txtbxMDcLimitValue.Text;
                objEP.FSubSectionNo = (int)EnergySubSections.MDCConfig;
                res = ValidateRecords(objEP);
                // In a real Validating event, Cancel keeps focus in the text box until the value
                // passes. The model is written only on success, parsed as an int.
                e.Cancel = res != (int)Result.Success;
                if (res == (int)Result.Success)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjEnergyData.FMDCLimitValue = Convert.ToInt32(txtbxMDcLimitValue.Text);
                }

                // Recomputed even after a refused value, since the calculation reads the text box;
                // parse errors here and in the calculation are logged by the catch below and go no
                // further.
                CalculateandShowMDCMaxRefPowerValue();
            }
            catch (Exception ex)
            {
                Logger.Log("EnergyDefinitionFrame", "txtbxMDcLimitValue_Validating :" + ex.Message);

            }

        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container that owns the tooltip, image list and fading label, then lets the
        /// base class dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources, wires the handlers above and gives the quadrant combos
        /// Tags "1" to "7", which cmbApparentEnergy_SelectionChangeCommitted maps to model fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnergyDefintionFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblEnergyFrame = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grpbxNoteProQ = new System.Windows.Forms.GroupBox();
            this.lblNoteProQ = new System.Windows.Forms.Label();
            this.grpbxMDC = new System.Windows.Forms.GroupBox();
            this.LblMDCNote = new System.Windows.Forms.Label();
            this.tablelayoutpanelMDC = new System.Windows.Forms.TableLayoutPanel();
            this.lblMDCRefPower = new System.Windows.Forms.Label();
            this.cmbbxMDcEnergy = new System.Windows.Forms.ComboBox();
            this.lblMDCLimitValue = new System.Windows.Forms.Label();
            this.lblMDCEnergyName = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.lblMDCLimitNote = new System.Windows.Forms.Label();
            this.txtbxMDcLimitValue = new System.Windows.Forms.TextBox();
            this.lblMDCRefPowerVal = new System.Windows.Forms.Label();
            this.chkbxConfigureMDC = new System.Windows.Forms.CheckBox();
            this.pnlBlankSpace1 = new System.Windows.Forms.Panel();
            this.grpbxEnergyLimits = new System.Windows.Forms.GroupBox();
            this.lblZeroVlgt = new System.Windows.Forms.Label();
            this.cmbxZeroVolt = new System.Windows.Forms.ComboBox();
            this.lblZeroVlgtLmt = new System.Windows.Forms.Label();
            this.lblHyst = new System.Windows.Forms.Label();
            this.lblLowVltg = new System.Windows.Forms.Label();
            this.lblReacLowVltg = new System.Windows.Forms.Label();
            this.lblReacHighVltg = new System.Windows.Forms.Label();
            this.cmbxHysteresis = new System.Windows.Forms.ComboBox();
            this.cmbxLowVolt = new System.Windows.Forms.ComboBox();
            this.cmbxLowReacVolt = new System.Windows.Forms.ComboBox();
            this.cmbxHighReacVolt = new System.Windows.Forms.ComboBox();
            this.chkBxEnergyLimitDefinition = new System.Windows.Forms.CheckBox();
            this.lblHysteresis = new System.Windows.Forms.Label();
            this.lblLowVltgLmt = new System.Windows.Forms.Label();
            this.lblReactiveLowVltgLmt = new System.Windows.Forms.Label();
            this.lblReactiveHighVltgLmt = new System.Windows.Forms.Label();
            this.grpbxEnergyInstParam = new System.Windows.Forms.GroupBox();
            this.lvEnergyInstParameters = new System.Windows.Forms.ListView();
            this.colheaderEnergyInstSec1 = new System.Windows.Forms.ColumnHeader();
            this.colheaderEnergyInstSec2 = new System.Windows.Forms.ColumnHeader();
            this.grpbxLagLeadQuad = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlNetReactiveLowLabel = new System.Windows.Forms.Panel();
            this.lblNetReactiveLow = new System.Windows.Forms.Label();
            this.cmbNetReactiveLowEnergy = new System.Windows.Forms.ComboBox();
            this.cmbNetReactiveEnergy = new System.Windows.Forms.ComboBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lblNetReactive = new System.Windows.Forms.Label();
            this.pnlApparentEnergyExport = new System.Windows.Forms.Panel();
            this.lblApparentEnergyExport = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.cmbApparentEnergyExport = new System.Windows.Forms.ComboBox();
            this.cmbNetReactiveHighEnergy = new System.Windows.Forms.ComboBox();
            this.pnlNetReactiveHighLabel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.cmbNetActiveEnergy = new System.Windows.Forms.ComboBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.lblNetActive = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblActiveEnergy = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.lblApparentEnergy = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.cmbActiveEnergy = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cmbApparentEnergy = new System.Windows.Forms.ComboBox();
            this.grpbxBillEngChn = new System.Windows.Forms.GroupBox();
            this.ChkbxEnergyChannelBilling = new System.Windows.Forms.CheckBox();
            this.lvEnergyChannelforBilling = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.grpBxEnergyChn = new System.Windows.Forms.GroupBox();
            this.lvEnergyChannel = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdglblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblActive = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblApparent = new System.Windows.Forms.Label();
            this.toolTipEnergyDef = new System.Windows.Forms.ToolTip(this.components);
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpbxNoteProQ.SuspendLayout();
            this.grpbxMDC.SuspendLayout();
            this.tablelayoutpanelMDC.SuspendLayout();
            this.panel12.SuspendLayout();
            this.grpbxEnergyLimits.SuspendLayout();
            this.grpbxEnergyInstParam.SuspendLayout();
            this.grpbxLagLeadQuad.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlNetReactiveLowLabel.SuspendLayout();
            this.panel14.SuspendLayout();
            this.pnlApparentEnergyExport.SuspendLayout();
            this.panel13.SuspendLayout();
            this.pnlNetReactiveHighLabel.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.grpbxBillEngChn.SuspendLayout();
            this.grpBxEnergyChn.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.bottomPanel_Paint);
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel4);
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.contentPanel_Paint);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblEnergyFrame);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblEnergyFrame
            // 
            resources.ApplyResources(this.lblEnergyFrame, "lblEnergyFrame");
            this.lblEnergyFrame.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblEnergyFrame.Name = "lblEnergyFrame";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grpbxNoteProQ);
            this.panel2.Controls.Add(this.grpbxMDC);
            this.panel2.Controls.Add(this.pnlBlankSpace1);
            this.panel2.Controls.Add(this.grpbxEnergyLimits);
            this.panel2.Controls.Add(this.grpbxEnergyInstParam);
            this.panel2.Controls.Add(this.grpbxLagLeadQuad);
            this.panel2.Controls.Add(this.grpbxBillEngChn);
            this.panel2.Controls.Add(this.grpBxEnergyChn);
            this.panel2.Controls.Add(this.pnlStatusMsg);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // grpbxNoteProQ
            // 
            this.grpbxNoteProQ.Controls.Add(this.lblNoteProQ);
            resources.ApplyResources(this.grpbxNoteProQ, "grpbxNoteProQ");
            this.grpbxNoteProQ.Name = "grpbxNoteProQ";
            this.grpbxNoteProQ.TabStop = false;
            // 
            // lblNoteProQ
            // 
            resources.ApplyResources(this.lblNoteProQ, "lblNoteProQ");
            this.lblNoteProQ.Name = "lblNoteProQ";
            // 
            // grpbxMDC
            // 
            this.grpbxMDC.Controls.Add(this.LblMDCNote);
            this.grpbxMDC.Controls.Add(this.tablelayoutpanelMDC);
            this.grpbxMDC.Controls.Add(this.chkbxConfigureMDC);
            resources.ApplyResources(this.grpbxMDC, "grpbxMDC");
            this.grpbxMDC.Name = "grpbxMDC";
            this.grpbxMDC.TabStop = false;
            // 
            // LblMDCNote
            // 
            resources.ApplyResources(this.LblMDCNote, "LblMDCNote");
            this.LblMDCNote.Name = "LblMDCNote";
            // 
            // tablelayoutpanelMDC
            // 
            resources.ApplyResources(this.tablelayoutpanelMDC, "tablelayoutpanelMDC");
            this.tablelayoutpanelMDC.Controls.Add(this.lblMDCRefPower, 0, 2);
            this.tablelayoutpanelMDC.Controls.Add(this.cmbbxMDcEnergy, 1, 0);
            this.tablelayoutpanelMDC.Controls.Add(this.lblMDCLimitValue, 0, 1);
            this.tablelayoutpanelMDC.Controls.Add(this.lblMDCEnergyName, 0, 0);
            this.tablelayoutpanelMDC.Controls.Add(this.panel12, 1, 1);
            this.tablelayoutpanelMDC.Controls.Add(this.lblMDCRefPowerVal, 1, 2);
            this.tablelayoutpanelMDC.Name = "tablelayoutpanelMDC";
            // 
            // lblMDCRefPower
            // 
            resources.ApplyResources(this.lblMDCRefPower, "lblMDCRefPower");
            this.lblMDCRefPower.Name = "lblMDCRefPower";
            // 
            // cmbbxMDcEnergy
            // 
            resources.ApplyResources(this.cmbbxMDcEnergy, "cmbbxMDcEnergy");
            this.cmbbxMDcEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbxMDcEnergy.FormattingEnabled = true;
            this.cmbbxMDcEnergy.Name = "cmbbxMDcEnergy";
            this.cmbbxMDcEnergy.Tag = "3";
            this.cmbbxMDcEnergy.SelectionChangeCommitted += new System.EventHandler(this.cmbbxMDcEnergy_SelectionChangeCommitted);
            // 
            // lblMDCLimitValue
            // 
            resources.ApplyResources(this.lblMDCLimitValue, "lblMDCLimitValue");
            this.lblMDCLimitValue.Name = "lblMDCLimitValue";
            // 
            // lblMDCEnergyName
            // 
            resources.ApplyResources(this.lblMDCEnergyName, "lblMDCEnergyName");
            this.lblMDCEnergyName.Name = "lblMDCEnergyName";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.lblMDCLimitNote);
            this.panel12.Controls.Add(this.txtbxMDcLimitValue);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // lblMDCLimitNote
            // 
            resources.ApplyResources(this.lblMDCLimitNote, "lblMDCLimitNote");
            this.lblMDCLimitNote.Name = "lblMDCLimitNote";
            // 
            // txtbxMDcLimitValue
            // 
            resources.ApplyResources(this.txtbxMDcLimitValue, "txtbxMDcLimitValue");
            this.txtbxMDcLimitValue.Name = "txtbxMDcLimitValue";
            this.txtbxMDcLimitValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbxMDcLimitValue_KeyPress);
            this.txtbxMDcLimitValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtbxMDcLimitValue_KeyUp);
            this.txtbxMDcLimitValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtbxMDcLimitValue_Validating);
            // 
            // lblMDCRefPowerVal
            // 
            resources.ApplyResources(this.lblMDCRefPowerVal, "lblMDCRefPowerVal");
            this.lblMDCRefPowerVal.Name = "lblMDCRefPowerVal";
            // 
            // chkbxConfigureMDC
            // 
            resources.ApplyResources(this.chkbxConfigureMDC, "chkbxConfigureMDC");
            this.chkbxConfigureMDC.Name = "chkbxConfigureMDC";
            this.chkbxConfigureMDC.UseVisualStyleBackColor = true;
            this.chkbxConfigureMDC.CheckedChanged += new System.EventHandler(this.chkbxConfigureMDC_CheckedChanged);
            // 
            // pnlBlankSpace1
            // 
            resources.ApplyResources(this.pnlBlankSpace1, "pnlBlankSpace1");
            this.pnlBlankSpace1.Name = "pnlBlankSpace1";
            // 
            // grpbxEnergyLimits
            // 
            this.grpbxEnergyLimits.Controls.Add(this.lblZeroVlgt);
            this.grpbxEnergyLimits.Controls.Add(this.cmbxZeroVolt);
            this.grpbxEnergyLimits.Controls.Add(this.lblZeroVlgtLmt);
            this.grpbxEnergyLimits.Controls.Add(this.lblHyst);
            this.grpbxEnergyLimits.Controls.Add(this.lblLowVltg);
            this.grpbxEnergyLimits.Controls.Add(this.lblReacLowVltg);
            this.grpbxEnergyLimits.Controls.Add(this.lblReacHighVltg);
            this.grpbxEnergyLimits.Controls.Add(this.cmbxHysteresis);
            this.grpbxEnergyLimits.Controls.Add(this.cmbxLowVolt);
            this.grpbxEnergyLimits.Controls.Add(this.cmbxLowReacVolt);
            this.grpbxEnergyLimits.Controls.Add(this.cmbxHighReacVolt);
            this.grpbxEnergyLimits.Controls.Add(this.chkBxEnergyLimitDefinition);
            this.grpbxEnergyLimits.Controls.Add(this.lblHysteresis);
            this.grpbxEnergyLimits.Controls.Add(this.lblLowVltgLmt);
            this.grpbxEnergyLimits.Controls.Add(this.lblReactiveLowVltgLmt);
            this.grpbxEnergyLimits.Controls.Add(this.lblReactiveHighVltgLmt);
            resources.ApplyResources(this.grpbxEnergyLimits, "grpbxEnergyLimits");
            this.grpbxEnergyLimits.Name = "grpbxEnergyLimits";
            this.grpbxEnergyLimits.TabStop = false;
            // 
            // lblZeroVlgt
            // 
            resources.ApplyResources(this.lblZeroVlgt, "lblZeroVlgt");
            this.lblZeroVlgt.Name = "lblZeroVlgt";
            // 
            // cmbxZeroVolt
            // 
            this.cmbxZeroVolt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxZeroVolt.FormattingEnabled = true;
            resources.ApplyResources(this.cmbxZeroVolt, "cmbxZeroVolt");
            this.cmbxZeroVolt.Name = "cmbxZeroVolt";
            this.cmbxZeroVolt.SelectedIndexChanged += new System.EventHandler(this.cmbxZeroVolt_SelectedIndexChanged);
            // 
            // lblZeroVlgtLmt
            // 
            resources.ApplyResources(this.lblZeroVlgtLmt, "lblZeroVlgtLmt");
            this.lblZeroVlgtLmt.Name = "lblZeroVlgtLmt";
            // 
            // lblHyst
            // 
            resources.ApplyResources(this.lblHyst, "lblHyst");
            this.lblHyst.Name = "lblHyst";
            // 
            // lblLowVltg
            // 
            resources.ApplyResources(this.lblLowVltg, "lblLowVltg");
            this.lblLowVltg.Name = "lblLowVltg";
            // 
            // lblReacLowVltg
            // 
            resources.ApplyResources(this.lblReacLowVltg, "lblReacLowVltg");
            this.lblReacLowVltg.Name = "lblReacLowVltg";
            // 
            // lblReacHighVltg
            // 
            resources.ApplyResources(this.lblReacHighVltg, "lblReacHighVltg");
            this.lblReacHighVltg.Name = "lblReacHighVltg";
            // 
            // cmbxHysteresis
            // 
            this.cmbxHysteresis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxHysteresis.FormattingEnabled = true;
            resources.ApplyResources(this.cmbxHysteresis, "cmbxHysteresis");
            this.cmbxHysteresis.Name = "cmbxHysteresis";
            this.cmbxHysteresis.SelectedIndexChanged += new System.EventHandler(this.cmbxHysteresis_SelectedIndexChanged);
            // 
            // cmbxLowVolt
            // 
            this.cmbxLowVolt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxLowVolt.FormattingEnabled = true;
            resources.ApplyResources(this.cmbxLowVolt, "cmbxLowVolt");
            this.cmbxLowVolt.Name = "cmbxLowVolt";
            this.cmbxLowVolt.SelectedIndexChanged += new System.EventHandler(this.cmbxLowVolt_SelectedIndexChanged);
            // 
            // cmbxLowReacVolt
            // 
            this.cmbxLowReacVolt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxLowReacVolt.FormattingEnabled = true;
            resources.ApplyResources(this.cmbxLowReacVolt, "cmbxLowReacVolt");
            this.cmbxLowReacVolt.Name = "cmbxLowReacVolt";
            this.cmbxLowReacVolt.SelectedIndexChanged += new System.EventHandler(this.cmbxLowReacVolt_SelectedIndexChanged);
            // 
            // cmbxHighReacVolt
            // 
            this.cmbxHighReacVolt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxHighReacVolt.FormattingEnabled = true;
            resources.ApplyResources(this.cmbxHighReacVolt, "cmbxHighReacVolt");
            this.cmbxHighReacVolt.Name = "cmbxHighReacVolt";
            this.cmbxHighReacVolt.SelectedIndexChanged += new System.EventHandler(this.cmbxHighReacVolt_SelectedIndexChanged);
            // 
            // chkBxEnergyLimitDefinition
            // 
            resources.ApplyResources(this.chkBxEnergyLimitDefinition, "chkBxEnergyLimitDefinition");
            this.chkBxEnergyLimitDefinition.Name = "chkBxEnergyLimitDefinition";
            this.chkBxEnergyLimitDefinition.UseVisualStyleBackColor = true;
            this.chkBxEnergyLimitDefinition.CheckedChanged += new System.EventHandler(this.chkBxEnergyLimitDefinition_CheckedChanged);
            // 
            // lblHysteresis
            // 
            resources.ApplyResources(this.lblHysteresis, "lblHysteresis");
            this.lblHysteresis.Name = "lblHysteresis";
            // 
            // lblLowVltgLmt
            // 
            resources.ApplyResources(this.lblLowVltgLmt, "lblLowVltgLmt");
            this.lblLowVltgLmt.Name = "lblLowVltgLmt";
            // 
            // lblReactiveLowVltgLmt
            // 
            resources.ApplyResources(this.lblReactiveLowVltgLmt, "lblReactiveLowVltgLmt");
            this.lblReactiveLowVltgLmt.Name = "lblReactiveLowVltgLmt";
            // 
            // lblReactiveHighVltgLmt
            // 
            resources.ApplyResources(this.lblReactiveHighVltgLmt, "lblReactiveHighVltgLmt");
            this.lblReactiveHighVltgLmt.Name = "lblReactiveHighVltgLmt";
            // 
            // grpbxEnergyInstParam
            // 
            this.grpbxEnergyInstParam.Controls.Add(this.lvEnergyInstParameters);
            resources.ApplyResources(this.grpbxEnergyInstParam, "grpbxEnergyInstParam");
            this.grpbxEnergyInstParam.Name = "grpbxEnergyInstParam";
            this.grpbxEnergyInstParam.TabStop = false;
            this.grpbxEnergyInstParam.Tag = "";
            // 
            // lvEnergyInstParameters
            // 
            this.lvEnergyInstParameters.CheckBoxes = true;
            this.lvEnergyInstParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colheaderEnergyInstSec1,
            this.colheaderEnergyInstSec2});
            resources.ApplyResources(this.lvEnergyInstParameters, "lvEnergyInstParameters");
            this.lvEnergyInstParameters.FullRowSelect = true;
            this.lvEnergyInstParameters.GridLines = true;
            this.lvEnergyInstParameters.Name = "lvEnergyInstParameters";
            this.lvEnergyInstParameters.UseCompatibleStateImageBehavior = false;
            this.lvEnergyInstParameters.View = System.Windows.Forms.View.Details;
            this.lvEnergyInstParameters.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvEnergyInstParameters_ColumnClick);
            this.lvEnergyInstParameters.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvEnergyInstParameters_ColumnWidthChanging);
            this.lvEnergyInstParameters.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvEnergyInstParameters_ItemCheck);
            this.lvEnergyInstParameters.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvEnergyInstParameters_ItemChecked);
            // 
            // colheaderEnergyInstSec1
            // 
            resources.ApplyResources(this.colheaderEnergyInstSec1, "colheaderEnergyInstSec1");
            // 
            // colheaderEnergyInstSec2
            // 
            resources.ApplyResources(this.colheaderEnergyInstSec2, "colheaderEnergyInstSec2");
            // 
            // grpbxLagLeadQuad
            // 
            this.grpbxLagLeadQuad.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpbxLagLeadQuad, "grpbxLagLeadQuad");
            this.grpbxLagLeadQuad.Name = "grpbxLagLeadQuad";
            this.grpbxLagLeadQuad.TabStop = false;
            this.grpbxLagLeadQuad.Tag = "p";
            this.grpbxLagLeadQuad.Enter += new System.EventHandler(this.grpbxLagLeadQuad_Enter);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.pnlNetReactiveLowLabel, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cmbNetReactiveLowEnergy, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cmbNetReactiveEnergy, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel14, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.pnlApparentEnergyExport, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel13, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbNetReactiveHighEnergy, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.pnlNetReactiveHighLabel, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel11, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel10, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel9, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel8, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pnlNetReactiveLowLabel
            // 
            this.pnlNetReactiveLowLabel.Controls.Add(this.lblNetReactiveLow);
            resources.ApplyResources(this.pnlNetReactiveLowLabel, "pnlNetReactiveLowLabel");
            this.pnlNetReactiveLowLabel.Name = "pnlNetReactiveLowLabel";
            // 
            // lblNetReactiveLow
            // 
            resources.ApplyResources(this.lblNetReactiveLow, "lblNetReactiveLow");
            this.lblNetReactiveLow.Name = "lblNetReactiveLow";
            // 
            // cmbNetReactiveLowEnergy
            // 
            resources.ApplyResources(this.cmbNetReactiveLowEnergy, "cmbNetReactiveLowEnergy");
            this.cmbNetReactiveLowEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetReactiveLowEnergy.FormattingEnabled = true;
            this.cmbNetReactiveLowEnergy.Name = "cmbNetReactiveLowEnergy";
            this.cmbNetReactiveLowEnergy.Tag = "7";
            this.cmbNetReactiveLowEnergy.SelectionChangeCommitted += new System.EventHandler(this.cmbApparentEnergy_SelectionChangeCommitted);
            // 
            // cmbNetReactiveEnergy
            // 
            resources.ApplyResources(this.cmbNetReactiveEnergy, "cmbNetReactiveEnergy");
            this.cmbNetReactiveEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetReactiveEnergy.FormattingEnabled = true;
            this.cmbNetReactiveEnergy.Name = "cmbNetReactiveEnergy";
            this.cmbNetReactiveEnergy.Tag = "6";
            this.cmbNetReactiveEnergy.SelectionChangeCommitted += new System.EventHandler(this.cmbApparentEnergy_SelectionChangeCommitted);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.lblNetReactive);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            // 
            // lblNetReactive
            // 
            resources.ApplyResources(this.lblNetReactive, "lblNetReactive");
            this.lblNetReactive.Name = "lblNetReactive";
            // 
            // pnlApparentEnergyExport
            // 
            this.pnlApparentEnergyExport.Controls.Add(this.lblApparentEnergyExport);
            resources.ApplyResources(this.pnlApparentEnergyExport, "pnlApparentEnergyExport");
            this.pnlApparentEnergyExport.Name = "pnlApparentEnergyExport";
            // 
            // lblApparentEnergyExport
            // 
            resources.ApplyResources(this.lblApparentEnergyExport, "lblApparentEnergyExport");
            this.lblApparentEnergyExport.Name = "lblApparentEnergyExport";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.cmbApparentEnergyExport);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            // 
            // cmbApparentEnergyExport
            // 
            resources.ApplyResources(this.cmbApparentEnergyExport, "cmbApparentEnergyExport");
            this.cmbApparentEnergyExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApparentEnergyExport.FormattingEnabled = true;
            this.cmbApparentEnergyExport.Name = "cmbApparentEnergyExport";
            this.cmbApparentEnergyExport.Tag = "5";
            this.cmbApparentEnergyExport.SelectionChangeCommitted += new System.EventHandler(this.cmbApparentEnergy_SelectionChangeCommitted);
            // 
            // cmbNetReactiveHighEnergy
            // 
            resources.ApplyResources(this.cmbNetReactiveHighEnergy, "cmbNetReactiveHighEnergy");
            this.cmbNetReactiveHighEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetReactiveHighEnergy.FormattingEnabled = true;
            this.cmbNetReactiveHighEnergy.Name = "cmbNetReactiveHighEnergy";
            this.cmbNetReactiveHighEnergy.Tag = "4";
            this.cmbNetReactiveHighEnergy.SelectionChangeCommitted += new System.EventHandler(this.cmbApparentEnergy_SelectionChangeCommitted);
            // 
            // pnlNetReactiveHighLabel
            // 
            this.pnlNetReactiveHighLabel.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlNetReactiveHighLabel, "pnlNetReactiveHighLabel");
            this.pnlNetReactiveHighLabel.Name = "pnlNetReactiveHighLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.cmbNetActiveEnergy);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // cmbNetActiveEnergy
            // 
            resources.ApplyResources(this.cmbNetActiveEnergy, "cmbNetActiveEnergy");
            this.cmbNetActiveEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetActiveEnergy.FormattingEnabled = true;
            this.cmbNetActiveEnergy.Name = "cmbNetActiveEnergy";
            this.cmbNetActiveEnergy.Tag = "3";
            this.cmbNetActiveEnergy.SelectionChangeCommitted += new System.EventHandler(this.cmbApparentEnergy_SelectionChangeCommitted);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.lblNetActive);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // lblNetActive
            // 
            resources.ApplyResources(this.lblNetActive, "lblNetActive");
            this.lblNetActive.Name = "lblNetActive";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.lblActiveEnergy);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // lblActiveEnergy
            // 
            resources.ApplyResources(this.lblActiveEnergy, "lblActiveEnergy");
            this.lblActiveEnergy.Name = "lblActiveEnergy";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.lblApparentEnergy);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // lblApparentEnergy
            // 
            resources.ApplyResources(this.lblApparentEnergy, "lblApparentEnergy");
            this.lblApparentEnergy.Name = "lblApparentEnergy";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.cmbActiveEnergy);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // cmbActiveEnergy
            // 
            resources.ApplyResources(this.cmbActiveEnergy, "cmbActiveEnergy");
            this.cmbActiveEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActiveEnergy.FormattingEnabled = true;
            this.cmbActiveEnergy.Name = "cmbActiveEnergy";
            this.cmbActiveEnergy.Tag = "2";
            this.cmbActiveEnergy.SelectionChangeCommitted += new System.EventHandler(this.cmbApparentEnergy_SelectionChangeCommitted);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cmbApparentEnergy);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // cmbApparentEnergy
            // 
            resources.ApplyResources(this.cmbApparentEnergy, "cmbApparentEnergy");
            this.cmbApparentEnergy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApparentEnergy.FormattingEnabled = true;
            this.cmbApparentEnergy.Name = "cmbApparentEnergy";
            this.cmbApparentEnergy.Tag = "1";
            this.cmbApparentEnergy.SelectionChangeCommitted += new System.EventHandler(this.cmbApparentEnergy_SelectionChangeCommitted);
            // 
            // grpbxBillEngChn
            // 
            this.grpbxBillEngChn.Controls.Add(this.ChkbxEnergyChannelBilling);
            this.grpbxBillEngChn.Controls.Add(this.lvEnergyChannelforBilling);
            resources.ApplyResources(this.grpbxBillEngChn, "grpbxBillEngChn");
            this.grpbxBillEngChn.Name = "grpbxBillEngChn";
            this.grpbxBillEngChn.TabStop = false;
            // 
            // ChkbxEnergyChannelBilling
            // 
            resources.ApplyResources(this.ChkbxEnergyChannelBilling, "ChkbxEnergyChannelBilling");
            this.ChkbxEnergyChannelBilling.Name = "ChkbxEnergyChannelBilling";
            this.ChkbxEnergyChannelBilling.UseVisualStyleBackColor = true;
            this.ChkbxEnergyChannelBilling.CheckedChanged += new System.EventHandler(this.ChkbxEnergyChannelBilling_CheckedChanged);
            // 
            // lvEnergyChannelforBilling
            // 
            this.lvEnergyChannelforBilling.CheckBoxes = true;
            this.lvEnergyChannelforBilling.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            resources.ApplyResources(this.lvEnergyChannelforBilling, "lvEnergyChannelforBilling");
            this.lvEnergyChannelforBilling.FullRowSelect = true;
            this.lvEnergyChannelforBilling.GridLines = true;
            this.lvEnergyChannelforBilling.Name = "lvEnergyChannelforBilling";
            this.lvEnergyChannelforBilling.UseCompatibleStateImageBehavior = false;
            this.lvEnergyChannelforBilling.View = System.Windows.Forms.View.Details;
            this.lvEnergyChannelforBilling.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvEnergyChannelforBilling_ColumnClick);
            this.lvEnergyChannelforBilling.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvEnergyChannelforBilling_ColumnWidthChanging);
            this.lvEnergyChannelforBilling.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvEnergyChannelforBilling_ItemCheck);
            this.lvEnergyChannelforBilling.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvEnergyChannelforBilling_ItemChecked);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // grpBxEnergyChn
            // 
            this.grpBxEnergyChn.Controls.Add(this.lvEnergyChannel);
            resources.ApplyResources(this.grpBxEnergyChn, "grpBxEnergyChn");
            this.grpBxEnergyChn.Name = "grpBxEnergyChn";
            this.grpBxEnergyChn.TabStop = false;
            // 
            // lvEnergyChannel
            // 
            this.lvEnergyChannel.CheckBoxes = true;
            this.lvEnergyChannel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.lvEnergyChannel, "lvEnergyChannel");
            this.lvEnergyChannel.FullRowSelect = true;
            this.lvEnergyChannel.GridLines = true;
            this.lvEnergyChannel.Name = "lvEnergyChannel";
            this.lvEnergyChannel.UseCompatibleStateImageBehavior = false;
            this.lvEnergyChannel.View = System.Windows.Forms.View.Details;
            this.lvEnergyChannel.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvEnergyChannel_ItemCheck);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdglblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            this.pnlStatusMsg.MouseHover += new System.EventHandler(this.pnlStatusMsg_MouseHover);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipEnergyDef.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdglblErrorMsg
            // 
            resources.ApplyResources(this.FdglblErrorMsg, "FdglblErrorMsg");
            this.FdglblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdglblErrorMsg.ChangeRate = -5;
            this.FdglblErrorMsg.FadingEnabled = false;
            this.FdglblErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.FdglblErrorMsg.HeightAutoResize = false;
            this.FdglblErrorMsg.Interval = 16;
            this.FdglblErrorMsg.Name = "FdglblErrorMsg";
            this.FdglblErrorMsg.MouseHover += new System.EventHandler(this.pnlStatusMsg_MouseHover);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblActive);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // lblActive
            // 
            resources.ApplyResources(this.lblActive, "lblActive");
            this.lblActive.Name = "lblActive";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblApparent);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblApparent
            // 
            resources.ApplyResources(this.lblApparent, "lblApparent");
            this.lblApparent.Name = "lblApparent";
            // 
            // toolTipEnergyDef
            // 
            this.toolTipEnergyDef.IsBalloon = true;
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "checkedNot.png");
            this.imgList.Images.SetKeyName(1, "checked.png");
            // 
            // EnergyDefintionFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EnergyDefintionFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.EnergyDefintionFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EnergyDefintionFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.grpbxNoteProQ.ResumeLayout(false);
            this.grpbxNoteProQ.PerformLayout();
            this.grpbxMDC.ResumeLayout(false);
            this.grpbxMDC.PerformLayout();
            this.tablelayoutpanelMDC.ResumeLayout(false);
            this.tablelayoutpanelMDC.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.grpbxEnergyLimits.ResumeLayout(false);
            this.grpbxEnergyLimits.PerformLayout();
            this.grpbxEnergyInstParam.ResumeLayout(false);
            this.grpbxLagLeadQuad.ResumeLayout(false);
            this.grpbxLagLeadQuad.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.pnlNetReactiveLowLabel.ResumeLayout(false);
            this.pnlNetReactiveLowLabel.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.pnlApparentEnergyExport.ResumeLayout(false);
            this.pnlApparentEnergyExport.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.pnlNetReactiveHighLabel.ResumeLayout(false);
            this.pnlNetReactiveHighLabel.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.grpbxBillEngChn.ResumeLayout(false);
            this.grpbxBillEngChn.PerformLayout();
            this.grpBxEnergyChn.ResumeLayout(false);
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblEnergyFrame;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Its rows in tableLayoutPanel2 are trimmed and its height reduced by
        /// EnableDisableControls when net reactive options are unsupported.
        /// </summary>
        private System.Windows.Forms.GroupBox grpbxLagLeadQuad;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ComboBox cmbActiveEnergy;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lblActive;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox cmbApparentEnergy;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblApparent;
        private System.Windows.Forms.GroupBox grpbxBillEngChn;
        private System.Windows.Forms.ListView lvEnergyChannelforBilling;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.GroupBox grpBxEnergyChn;
        private System.Windows.Forms.ListView lvEnergyChannel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel pnlStatusMsg;
        /// <summary>
        /// Status line: SetStatusMessage sets its colour and info text, and validation failures
        /// write result messages into it.
        /// </summary>
        private Evnevio.Components.Common.FadingLabel FdglblErrorMsg;
        private System.Windows.Forms.GroupBox grpbxEnergyInstParam;
        private System.Windows.Forms.ListView lvEnergyInstParameters;
        private System.Windows.Forms.GroupBox grpbxEnergyLimits;
        private System.Windows.Forms.ColumnHeader colheaderEnergyInstSec1;
        private System.Windows.Forms.ColumnHeader colheaderEnergyInstSec2;
        private System.Windows.Forms.Label lblHysteresis;
        private System.Windows.Forms.Label lblLowVltgLmt;
        private System.Windows.Forms.Label lblReactiveLowVltgLmt;
        private System.Windows.Forms.Label lblReactiveHighVltgLmt;
        private System.Windows.Forms.CheckBox chkBxEnergyLimitDefinition;
        private System.Windows.Forms.ComboBox cmbxHysteresis;
        private System.Windows.Forms.ComboBox cmbxLowVolt;
        private System.Windows.Forms.ComboBox cmbxLowReacVolt;
        private System.Windows.Forms.ComboBox cmbxHighReacVolt;
        private System.Windows.Forms.CheckBox ChkbxEnergyChannelBilling;
        private System.Windows.Forms.Label lblReacLowVltg;
        private System.Windows.Forms.Label lblReacHighVltg;
        private System.Windows.Forms.Label lblHyst;
        private System.Windows.Forms.Label lblLowVltg;
        private System.Windows.Forms.ToolTip toolTipEnergyDef;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblApparentEnergy;
        private System.Windows.Forms.Label lblActiveEnergy;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.ComboBox cmbNetActiveEnergy;
        private System.Windows.Forms.Label lblNetActive;
        private System.Windows.Forms.Panel pnlNetReactiveHighLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbNetReactiveHighEnergy;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.ComboBox cmbApparentEnergyExport;
        private System.Windows.Forms.Panel pnlApparentEnergyExport;
        private System.Windows.Forms.Label lblApparentEnergyExport;
        /// <summary>
        /// Holds the two header images: index 0 keyed "checkedNot.png" and index 1 keyed
        /// "checked.png".
        /// </summary>
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.GroupBox grpbxMDC;
        private System.Windows.Forms.TableLayoutPanel tablelayoutpanelMDC;
        private System.Windows.Forms.Label lblMDCLimitNote;
        private System.Windows.Forms.Label lblMDCLimitValue;
        private System.Windows.Forms.Label lblMDCEnergyName;
        private System.Windows.Forms.CheckBox chkbxConfigureMDC;
        private System.Windows.Forms.ComboBox cmbbxMDcEnergy;
        private System.Windows.Forms.TextBox txtbxMDcLimitValue;
        private System.Windows.Forms.Label lblMDCRefPower;
        private System.Windows.Forms.Label lblMDCRefPowerVal;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel pnlBlankSpace1;
        private System.Windows.Forms.Label LblMDCNote;
        private System.Windows.Forms.Panel pnlNetReactiveLowLabel;
        private System.Windows.Forms.Label lblNetReactiveLow;
        private System.Windows.Forms.ComboBox cmbNetReactiveEnergy;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Label lblNetReactive;
        private System.Windows.Forms.ComboBox cmbNetReactiveLowEnergy;
        private System.Windows.Forms.Label lblZeroVlgt;
        private System.Windows.Forms.ComboBox cmbxZeroVolt;
        private System.Windows.Forms.Label lblZeroVlgtLmt;
        private System.Windows.Forms.GroupBox grpbxNoteProQ;
        private System.Windows.Forms.Label lblNoteProQ;

        #endregion
    }
}
