/*
 * Loads the ProQ commissioning, adjustment and compensation values read from the meter into the
 * scaling frame's controls, and copies the read commissioning values into the editable
 * commissioning parameter. SetupValuesProQ reads and writes shared state reached through
 * _panelMeter's configuration data. FReadCommissioningParameter is the source.
 * FCommissioningParameter and several FDisable flags are written. The linear, CT non-linear and VT
 * harmonic lists feed the text boxes and grids. Event handlers are detached around each
 * programmatic change so the frame's own handlers do not run while values load. The checkbox
 * states set section by section are then combined to decide which correction tabs remain.
 */
using JalnoDor;
using Evnevio.Components;
using ESL.Hawk;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        /// <summary>
        /// The method splits on whether a wire type was read (MeterWireType not null). If one was
        /// read, it loads the read values; if not, it applies defaults through
        /// setScalingDefaultValueProQ and setFrequencyValueProQ. The same null test also gates each
        /// new-DLMS checkbox block. A meter with no read wire type therefore ends with those
        /// checkboxes disabled and unchecked.
        /// </summary>
        private void SetupValuesProQ(bool bFlag)
        {
            try
            {
                // A non-null read wire type marks that commissioning data came from the meter. In
                // that case the read parameter is assigned as the commissioning parameter, and
                // FIsCTVTProQDataSelected is reset to 0.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCTVTProQDataSelected = 0;                
                }
                // The combo box is emptied and refilled from a new three-item list on each call,
                // so repeated calls do not accumulate items. The order of the Add calls fixes the
                // indices used below: HV (3P4W) is 0, 3P3W is 1 and LV (3P4W) is 2.
                cmbMeterWireTypeProQ.Items.Clear();
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList = new List<string>();
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add("HV (3P4W)");
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add("3P3W");
                _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Add("LV (3P4W)");
                // These two locals carry each VT's phase and ratio adjustment from the linear
                // adjustment options to its text boxes further down.
                var FPhaseAdjust = new float(); var FRatioAdjust = new float();
                for (int k = 0; k < _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList.Count; k++)
                {
                    cmbMeterWireTypeProQ.Items.Add((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FMeterWireTypeList[k].ToString()));
                }
                // Detaching first keeps this programmatic selection of the first item from running
                // cmbMeterWireTypeProQ_SelectedIndexChanged. The handler is attached again on the
                // next line.
                cmbMeterWireTypeProQ.SelectedIndexChanged -= new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                cmbMeterWireTypeProQ.SelectedIndex = 0;
                cmbMeterWireTypeProQ.SelectedIndexChanged += new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                // The read wire type string is mapped to its combo index, again with the handler
                // detached. The match is exact and case-sensitive. A string that matches none of
                // the three entries leaves index 0, set just above.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                    {
                        cmbMeterWireTypeProQ.SelectedIndexChanged -= new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                        cmbMeterWireTypeProQ.SelectedIndex = 2;
                        cmbMeterWireTypeProQ.SelectedIndexChanged += new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                        // For LV wiring the VT adjustment and CT/PT correction checkboxes are
                        // locked. The new-DLMS blocks further down set Enabled to true first and
                        // then repeat this lock for LV.
                        chkbxDisableVTAdjustment.Enabled = false;
                        chkCTPTCorrection.Enabled = false;
                    }
                    else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "HV (3P4W)")
                    {
                        // HV maps to index 0, which is already selected, so the handler stays
                        // detached and no change event is raised.
                        cmbMeterWireTypeProQ.SelectedIndexChanged -= new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                        cmbMeterWireTypeProQ.SelectedIndex = 0;
                        cmbMeterWireTypeProQ.SelectedIndexChanged += new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                    }
                    else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "3P3W")
                    {
                        // 3P3W is the second entry added to the list, hence index 1.
                        cmbMeterWireTypeProQ.SelectedIndexChanged -= new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                        cmbMeterWireTypeProQ.SelectedIndex = 1;
                        cmbMeterWireTypeProQ.SelectedIndexChanged += new System.EventHandler(cmbMeterWireTypeProQ_SelectedIndexChanged);
                    }
                    // This is called before the secondary voltage text is assigned below, so the
                    // text is set on an already filled combo box.
                    FillSecondaryVoltageComboBox();
                    // These five handlers stay detached until every field has its read value, and
                    // are reattached together further down. txtBCProq and the nominal and
                    // max-current controls get no handler change here.
                    txtPVProq.TextChanged -= new System.EventHandler(txtPVProq_TextChanged);
                    cmbFrequency.SelectedIndexChanged -= new System.EventHandler(cmbFrequency_SelectedIndexChanged);
                    CmbSecondaryVoltageProQ.TextChanged -= new System.EventHandler(CmbSecondaryVoltageProQ_TextChanged);
                    txtPCProq.TextChanged -= new System.EventHandler(txtPCProq_TextChanged);
                    txtSCProq.TextChanged -= new System.EventHandler(txtSCProq_TextChanged);
                    // Primary voltage and nominal frequency are shown through ToString in the
                    // current culture.
                    txtPVProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq.ToString();
                    cmbFrequency.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.NominalFrequency.ToString();
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                        {
                            // For LV wiring, a primary voltage of 0 is shown as an empty, disabled
                            // box.
                            if (txtPVProq.Text == "0")
                            {
                                txtPVProq.Text = "";
                                txtPVProq.Enabled = false;
                            }
                            // LV wiring drops the linear, non-linear and VT harmonic pages. The
                            // tab rebuild near the end of the method adds the linear, CT
                            // adjustment and VT harmonic pages back whenever their disable
                            // checkbox is unchecked.
                            tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                            chkbxDisableVTAdjustment.Enabled = false;
                            chkCTPTCorrection.Enabled = false;
                        }
                        else
                        {
                            // Any wire type other than LV enables the primary voltage box again.
                            // This undoes a disable left over from an earlier LV load in the same
                            // frame.
                            txtPVProq.Enabled = true;
                        }
                    }
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                    {
                        // Here the wire type is compared as a string without ToString. LV wiring
                        // shows the nominal voltage in the secondary voltage box; other wire types
                        // show the read secondary voltage.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType == "LV (3P4W)")
                        {
                            CmbSecondaryVoltageProQ.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageNominalProq.ToString();
                        }
                        else
                        {
                            CmbSecondaryVoltageProQ.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq.ToString();
                        }
                        // The box text is then taken from Fsecondaryvoltage on the scaling info,
                        // replacing what the branch above wrote. It is parsed back into the read
                        // VoltageSecondaryProq with the current culture, so both parameters end up
                        // carrying that value. Text that does not parse as a number throws and
                        // ends the setup through the catch.
                        CmbSecondaryVoltageProQ.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.Fsecondaryvoltage.ToString();
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq = Convert.ToSingle(CmbSecondaryVoltageProQ.Text);

                    }
                    // The primary, secondary, basic, nominal voltage and nominal current values go
                    // straight from the read parameter into their text boxes, in the current
                    // culture.
                    txtPCProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq.ToString();
                    txtSCProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq.ToString();
                    txtBCProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentbasicProq.ToString();
                    txtNominalVoltageProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageNominalProq.ToString();
                    txtNominalCurrentProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentNominalProq.ToString();

                    // Maximum current is shown as a percentage of the secondary current, with no
                    // decimals, in the invariant culture. For example, a read maximum of 10 with a
                    // secondary of 5 gives 10 * 100 / 5 = 200, shown as "200".
                    var maxCurrentProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq;
                    maxCurrentProq = maxCurrentProq * 100 / _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq;
                    cmbxMaxCurrentProq.Text = maxCurrentProq.ToString("0", System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    var tempcmbxMaxCurrentProq = Convert.ToSingle(cmbxMaxCurrentProq.Text, System.Globalization.CultureInfo.InvariantCulture) / 100;

                    // The label shows the raw read maximum, not the percentage placed in the combo
                    // box.
                    lblMaxcurrentProq.Text = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq.ToString();
                    // The handlers are attached again only after every field holds its read value,
                    // so none of them sees a partly loaded form.
                    txtPVProq.TextChanged += new System.EventHandler(txtPVProq_TextChanged);
                    cmbFrequency.SelectedIndexChanged += new System.EventHandler(cmbFrequency_SelectedIndexChanged);
                    CmbSecondaryVoltageProQ.TextChanged += new System.EventHandler(CmbSecondaryVoltageProQ_TextChanged);
                    txtPCProq.TextChanged += new System.EventHandler(txtPCProq_TextChanged);
                    txtSCProq.TextChanged += new System.EventHandler(txtSCProq_TextChanged);
                    // Every read field is copied into the commissioning parameter, so the editable
                    // values start equal to what was read. VoltageSecondaryProq here carries the
                    // value parsed from the secondary voltage box above.
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimaryProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondaryProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq;                    
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimaryProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondaryProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentbasicProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentbasicProq;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentNominalProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentNominalProq;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalFrequency = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.NominalFrequency;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMaxProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq;
                    _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageNominalProq = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageNominalProq;
                }
                else
                {
                    // With no read wire type, defaults for the scaling values and the frequency
                    // are applied instead of read data. Everything below still runs.
                    setScalingDefaultValueProQ();
                    setFrequencyValueProQ();
                }

                // The VT1 to VT3 linear phase and ratio adjustments are cast to float and written
                // with the current culture. This happens in both branches above, whether or not a
                // wire type was read.
                FPhaseAdjust = (float)_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearPhaseAdjust;
                txtPhaseVT1ProQ.Text = FPhaseAdjust.ToString();
                FRatioAdjust = (float)_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust;
                txtRatioVT1.Text = FRatioAdjust.ToString();
                FRatioAdjust = 0; FPhaseAdjust = 0;

                FPhaseAdjust = (float)_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearPhaseAdjust;
                txtPhaseVT2ProQ.Text = FPhaseAdjust.ToString();
                FRatioAdjust = (float)_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust;
                txtRatioVT2.Text = FRatioAdjust.ToString();
                FRatioAdjust = 0; FPhaseAdjust = 0;

                FPhaseAdjust = (float)_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearPhaseAdjust;
                txtPhaseVT3ProQ.Text = FPhaseAdjust.ToString();
                FRatioAdjust = (float)_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust;
                txtRatioVT3.Text = FRatioAdjust.ToString();

                // For new DLMS meters, the VT adjustment disable checkbox mirrors
                // FDisableReadVTAdjustmentProQ. For other meter types this block is skipped and
                // the checkbox keeps whatever state it had before.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)eMeterType.METER_TYPE_NEW_DLMS)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableReadVTAdjustmentProQ)
                        {
                            // A disabled VT adjustment means the checkbox is checked and the
                            // linear page is removed. The handler is detached so the checkbox
                            // change stays silent.
                            chkbxDisableVTAdjustment.CheckedChanged -= new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                            chkbxDisableVTAdjustment.Enabled = true;
                            chkbxDisableVTAdjustment.Checked = true;
                            chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                        }
                        else
                        {
                            // When VT adjustment is enabled, the checkbox is cleared silently.
                            chkbxDisableVTAdjustment.CheckedChanged -= new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                            chkbxDisableVTAdjustment.Enabled = true;
                            chkbxDisableVTAdjustment.Checked = false;
                            chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                            // chkCTPT is set with its handler still attached, so
                            // chkCTPT_CheckedChanged runs if this changes its state.
                            chkCTPT.Checked = true;
                        }
                        // LV wiring overrides the Enabled values set just above.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                        {
                            chkbxDisableVTAdjustment.Enabled = false;
                            chkCTPTCorrection.Enabled = false;
                        }
                    }
                    else
                    {
                        // With no read wire type, the checkbox is cleared and locked.
                        chkbxDisableVTAdjustment.CheckedChanged -= new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                        chkbxDisableVTAdjustment.Enabled = false;
                        chkbxDisableVTAdjustment.Checked = false;
                        chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                    }
                }
                // The CT non-linear grids are filled only when a read list exists and that
                // adjustment is not disabled. Otherwise both grids are emptied and the editable
                // grid accepts new rows.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead != null && !_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ)
                {
                    datagridCTProQEditable.Rows.Clear();
                    datagridCTProQEditable.Refresh();
                    datagridCTProQViewOnly.Rows.Clear();
                    datagridCTProQViewOnly.Refresh();
                    // The view-only grid gets the same column count and headers as the editable
                    // grid. This makes cell indices 0 to 7 below address matching columns in both
                    // grids.
                    datagridCTProQViewOnly.ColumnCount = datagridCTProQEditable.Columns.Count;
                    for (int i = 0; i < datagridCTProQEditable.Columns.Count; i++)
                    {
                        datagridCTProQViewOnly.Columns[i].HeaderText = datagridCTProQEditable.Columns[i].HeaderText;
                    }
                    for (int j = 0; j < _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead.Count; j++)
                    {
                        // Column 1 holds the load point in amperes: the basic-current percentage
                        // times the read primary current, divided by 100. For example, 50 with a
                        // primary of 200 gives 100.
                        var ampPerAmp = ((_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FIBasicAmpProQ * _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq) / 100);
                        // Each pass adds one row to both grids, so row j in either grid matches
                        // list entry j.
                        datagridCTProQEditable.Rows.Add(1);
                        datagridCTProQViewOnly.Rows.Add(1);
                        // Cells 2 to 7 hold the ratio and phase pairs for CT1, CT2 and CT3, in
                        // that order. Both grids receive identical values.
                        datagridCTProQEditable.Rows[j].Cells[0].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FIBasicAmpProQ;
                        datagridCTProQEditable.Rows[j].Cells[1].Value = ampPerAmp;
                        datagridCTProQEditable.Rows[j].Cells[2].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointRatioCT1ProQ;
                        datagridCTProQEditable.Rows[j].Cells[3].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointPhaseCT1ProQ;
                        datagridCTProQEditable.Rows[j].Cells[4].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointRatioCT2ProQ;
                        datagridCTProQEditable.Rows[j].Cells[5].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointPhaseCT2ProQ;
                        datagridCTProQEditable.Rows[j].Cells[6].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointRatioCT3ProQ;
                        datagridCTProQEditable.Rows[j].Cells[7].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointPhaseCT3ProQ;
                        datagridCTProQViewOnly.Rows[j].Cells[0].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FIBasicAmpProQ;
                        datagridCTProQViewOnly.Rows[j].Cells[1].Value = ampPerAmp;
                        datagridCTProQViewOnly.Rows[j].Cells[2].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointRatioCT1ProQ;
                        datagridCTProQViewOnly.Rows[j].Cells[3].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointPhaseCT1ProQ;
                        datagridCTProQViewOnly.Rows[j].Cells[4].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointRatioCT2ProQ;
                        datagridCTProQViewOnly.Rows[j].Cells[5].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointPhaseCT2ProQ;
                        datagridCTProQViewOnly.Rows[j].Cells[6].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointRatioCT3ProQ;
                        datagridCTProQViewOnly.Rows[j].Cells[7].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead[j].FLoadpointPhaseCT3ProQ;
                        _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = false;
                    }
                }
                else
                {
                    // A missing list or a disabled adjustment leaves both grids empty, with the
                    // editable grid open for manual entry.
                    datagridCTProQEditable.Rows.Clear();
                    datagridCTProQEditable.Refresh();
                    datagridCTProQEditable.AllowUserToAddRows = true;
                    datagridCTProQViewOnly.Rows.Clear();
                    datagridCTProQViewOnly.Refresh();
                }
                // For new DLMS meters, the CT non-linear disable checkbox is set from the disable
                // flag and from whether a read list exists.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)eMeterType.METER_TYPE_NEW_DLMS)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                    {
                        // A disabled adjustment checks the box silently and removes the CT
                        // adjustment page.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ)
                        {
                            chkbxDisbaleCTNonlinear.CheckedChanged -= new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                            chkbxDisbaleCTNonlinear.Enabled = true;
                            chkbxDisbaleCTNonlinear.Checked = true;
                            chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                        }
                        else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListCTAdjustmentProQRead == null)
                        {
                            chkbxDisbaleCTNonlinear.CheckedChanged -= new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                            chkbxDisbaleCTNonlinear.Enabled = true;
                            chkbxDisbaleCTNonlinear.Checked = true;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = true;
                            chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                        }
                        else
                        {
                            // With a read list present and the adjustment enabled, the box is
                            // cleared and the page is left in place.
                            chkbxDisbaleCTNonlinear.CheckedChanged -= new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                            chkbxDisbaleCTNonlinear.Enabled = true;
                            chkbxDisbaleCTNonlinear.Checked = false;
                            chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                        }
                    }
                    else
                    {
                        // With no read wire type, the checkbox is cleared and locked.
                        chkbxDisbaleCTNonlinear.CheckedChanged -= new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                        chkbxDisbaleCTNonlinear.Enabled = false;
                        chkbxDisbaleCTNonlinear.Checked = false;
                        chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                    }
                }
                // The VT harmonic grids are filled only when the read list has more than one entry
                // and harmonics are not disabled. In the null, single-entry or disabled cases,
                // both grids are cleared, the view-only grid is unbound and the editable grid
                // accepts new rows.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead != null)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead.Count > 1)
                    {
                        if (!_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ)
                        {
                            datagridVTHarmonicsProQEditable.Rows.Clear();
                            datagridVTHarmonicsProQEditable.Refresh();
                            datagridVTHarmonicsProQViewOnly.Refresh();
                            // The view-only grid is bound to the read list itself, so its columns
                            // come from the list items. Headers are then copied by index from the
                            // editable grid, which requires the bound grid to have at least as
                            // many columns.
                            datagridVTHarmonicsProQViewOnly.DataSource = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead;
                            if (datagridVTHarmonicsProQViewOnly.DataSource != null)
                            {
                                for (int i = 0; i < datagridVTHarmonicsProQEditable.Columns.Count; i++)
                                {
                                    datagridVTHarmonicsProQViewOnly.Columns[i].HeaderText = datagridVTHarmonicsProQEditable.Columns[i].HeaderText;
                                }
                                // Columns 4 to 7 of the bound grid are hidden, leaving the four
                                // columns that match the editable grid.
                                datagridVTHarmonicsProQViewOnly.Columns[4].Visible = false;
                                datagridVTHarmonicsProQViewOnly.Columns[5].Visible = false;
                                datagridVTHarmonicsProQViewOnly.Columns[6].Visible = false;
                                datagridVTHarmonicsProQViewOnly.Columns[7].Visible = false;

                                // The editable grid gets one row per entry. Cells 0 to 3 hold the
                                // entry's basic current and its three harmonic ratios. The same
                                // four values are also written into the rows of the bound
                                // view-only grid.
                                for (int j = 0; j < _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead.Count; j++)
                                {
                                    datagridVTHarmonicsProQEditable.Rows.Add(1);
                                    datagridVTHarmonicsProQEditable.Rows[j].Cells[0].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FVTHarmonicIBasicAmpProQ;
                                    datagridVTHarmonicsProQEditable.Rows[j].Cells[1].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FLoadpointRatioVTHarmonic1ProQ;
                                    datagridVTHarmonicsProQEditable.Rows[j].Cells[2].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FLoadpointRatioVTHarmonic2ProQ;
                                    datagridVTHarmonicsProQEditable.Rows[j].Cells[3].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FLoadpointRatioVTHarmonic3ProQ;

                                    datagridVTHarmonicsProQViewOnly.Rows[j].Cells[0].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FVTHarmonicIBasicAmpProQ;
                                    datagridVTHarmonicsProQViewOnly.Rows[j].Cells[1].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FLoadpointRatioVTHarmonic1ProQ;
                                    datagridVTHarmonicsProQViewOnly.Rows[j].Cells[2].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FLoadpointRatioVTHarmonic2ProQ;
                                    datagridVTHarmonicsProQViewOnly.Rows[j].Cells[3].Value = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead[j].FLoadpointRatioVTHarmonic3ProQ;
                                }
                            }
                        }
                        else
                        {
                            // DataSource is cleared before Rows.Clear, because a data-bound grid's
                            // rows cannot be cleared directly.
                            datagridVTHarmonicsProQEditable.Rows.Clear();
                            datagridVTHarmonicsProQEditable.Refresh();
                            datagridVTHarmonicsProQEditable.AllowUserToAddRows = true;
                            datagridVTHarmonicsProQViewOnly.DataSource = null;
                            datagridVTHarmonicsProQViewOnly.Rows.Clear();
                            datagridVTHarmonicsProQViewOnly.Refresh();
                        }                        
                    }
                    else
                    {
                        datagridVTHarmonicsProQEditable.Rows.Clear();
                        datagridVTHarmonicsProQEditable.Refresh();
                        datagridVTHarmonicsProQEditable.AllowUserToAddRows = true;
                        datagridVTHarmonicsProQViewOnly.DataSource = null;
                        datagridVTHarmonicsProQViewOnly.Rows.Clear();
                        datagridVTHarmonicsProQViewOnly.Refresh();
                    }                    
                }
                else
                {
                    datagridVTHarmonicsProQEditable.Rows.Clear();
                    datagridVTHarmonicsProQEditable.Refresh();
                    datagridVTHarmonicsProQEditable.AllowUserToAddRows = true;
                    datagridVTHarmonicsProQViewOnly.DataSource = null;
                    datagridVTHarmonicsProQViewOnly.Rows.Clear();
                    datagridVTHarmonicsProQViewOnly.Refresh();
                }
                // chkCTPTCorrection is driven by FDisableVTHarmonicsProQ here, so checked means VT
                // harmonics are disabled. A missing read list sets the flag to true, as with the
                // CT list.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)eMeterType.METER_TYPE_NEW_DLMS)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                    {
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ)
                        {
                            // With harmonics disabled, the box is checked silently and the VT
                            // harmonics page is removed.
                            chkCTPTCorrection.CheckedChanged -= new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                            chkCTPTCorrection.Enabled = true;
                            chkCTPTCorrection.Checked = true;
                            chkCTPTCorrection.CheckedChanged += new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                        }
                        else if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead == null)
                        {
                            chkCTPTCorrection.CheckedChanged -= new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                            chkCTPTCorrection.Enabled = true;
                            chkCTPTCorrection.Checked = true;
                            _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                            chkCTPTCorrection.CheckedChanged += new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                            tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                        }
                        else
                        {
                            // With a read list present and harmonics enabled, the box is cleared
                            // and the page is kept.
                            chkCTPTCorrection.CheckedChanged -= new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                            chkCTPTCorrection.Enabled = true;
                            chkCTPTCorrection.Checked = false;
                            chkCTPTCorrection.CheckedChanged += new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                        }
                        // LV wiring locks this checkbox after the branches above enabled it.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null && _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType.ToString() == "LV (3P4W)")
                        {
                            chkCTPTCorrection.Enabled = false;
                        }
                    }
                    else
                    {
                        // With no read wire type, the box is cleared and locked.
                        chkCTPTCorrection.CheckedChanged -= new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                        chkCTPTCorrection.Enabled = false;
                        chkCTPTCorrection.Checked = false;
                        chkCTPTCorrection.CheckedChanged += new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                    }
                }
                // All three disable checkboxes have their handlers detached while the tab set is
                // rebuilt. They get them back together once the tabs are settled.
                chkbxDisableVTAdjustment.CheckedChanged -= new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                chkCTPTCorrection.CheckedChanged -= new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                chkbxDisbaleCTNonlinear.CheckedChanged -= new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                // When VT adjustment, VT harmonics and CT non-linear adjustment are all disabled,
                // the whole CT/VT correction tab is removed and chkCTPT is cleared silently.
                if (chkbxDisableVTAdjustment.Checked && chkCTPTCorrection.Checked && chkbxDisbaleCTNonlinear.Checked)
                {
                    tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                    chkCTPT.CheckedChanged -= new System.EventHandler(chkCTPT_CheckedChanged);
                    chkCTPT.Checked = false;
                    chkCTPT.CheckedChanged += new System.EventHandler(chkCTPT_CheckedChanged);
                }
                else
                {
                    chkCTPT.CheckedChanged -= new System.EventHandler(chkCTPT_CheckedChanged);
                    // Removing before adding keeps the tab from being added twice and places it
                    // last. The non-linear page is always removed in this branch.
                    tbcScalingInformation.TabPages.Remove(tcPageCTVTCorrection);
                    tbcScalingInformation.TabPages.Add(tcPageCTVTCorrection);
                    tbcCTVTAdjustment.TabPages.Remove(tbPageNonLinear);
                    // Each page whose disable box is unchecked is removed and added again.
                    // Re-added pages therefore end up last, in the order linear, CT adjustment, VT
                    // harmonics.
                    if (!chkbxDisableVTAdjustment.Checked)
                    {
                        tbcCTVTAdjustment.TabPages.Remove(tbPageLinear);
                        tbcCTVTAdjustment.TabPages.Add(tbPageLinear);
                    }
                    if (!chkbxDisbaleCTNonlinear.Checked)
                    {
                        tbcCTVTAdjustment.TabPages.Remove(tbPageCTAdjusmentProQ);
                        tbcCTVTAdjustment.TabPages.Add(tbPageCTAdjusmentProQ);
                    }
                    if (!chkCTPTCorrection.Checked)
                    {
                        tbcCTVTAdjustment.TabPages.Remove(tbPageVTHarmonics);
                        tbcCTVTAdjustment.TabPages.Add(tbPageVTHarmonics);
                    }
                    // chkCTPT is set while its handler is detached, and the handler is reattached
                    // afterwards.
                    chkCTPT.Checked = true;
                    chkCTPT.CheckedChanged += new System.EventHandler(chkCTPT_CheckedChanged);
                }
                chkbxDisableVTAdjustment.CheckedChanged += new System.EventHandler(chkbxDisableVTAdjustment_CheckedChanged);
                chkCTPTCorrection.CheckedChanged += new System.EventHandler(chkCTPTCorrection_CheckedChanged);
                chkbxDisbaleCTNonlinear.CheckedChanged += new System.EventHandler(chkbxDisbaleCTNonlinear_CheckedChanged);
                // Compensation values are loaded only when compensation data was selected and
                // transformation is not disabled. chkTransformerCompensation is set with its
                // handler attached, so its change handler can run.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected && !_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ)
                {
                    chkTransformerCompensation.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected;

                    // Loss compensation takes its checked state from the transformer options
                    // without raising its handler.
                    chkEnableLossCompensation.CheckedChanged -= new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                    chkEnableLossCompensation.Checked = _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation;
                    chkEnableLossCompensation.CheckedChanged += new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected)
                    {
                        // The four losses are multiplied by 100 and rounded to three decimals
                        // before going into the numeric controls. For example, 0.0123456 becomes
                        // 1.23456 and then 1.235. A value outside a control's Minimum and Maximum
                        // makes the Value setter throw; the catch logs it and the rest of the
                        // setup is skipped.
                        numUpDownCLsActPower.Value = (decimal)Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB * 100, 3);
                        numUpDownCLsRActPower.Value = (decimal)Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD * 100, 3);
                        numUpDownILsActPower.Value = (decimal)Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA * 100, 3);
                        numUpDownILsRActPower.Value = (decimal)Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC * 100, 3);
                    }
                }
                // For new DLMS meters, the transformation flag decides the compensation tab and
                // the two checkbox states.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)eMeterType.METER_TYPE_NEW_DLMS)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType != null)
                    {
                        // Disabled transformation removes the compensation tab, checks loss
                        // compensation and clears transformer compensation, with both handlers
                        // detached throughout.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ)
                        {
                            chkEnableLossCompensation.CheckedChanged -= new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                            chkTransformerCompensation.CheckedChanged -= new System.EventHandler(chkTransformerCompensation_CheckedChanged);
                            tbcScalingInformation.TabPages.Remove(tcPageTransfrCompensation);
                            chkEnableLossCompensation.Enabled = true;
                            chkEnableLossCompensation.Checked = true;
                            chkTransformerCompensation.Checked = false;
                            chkTransformerCompensation.Enabled = true;
                            chkTransformerCompensation.CheckedChanged += new System.EventHandler(chkTransformerCompensation_CheckedChanged);
                            chkEnableLossCompensation.CheckedChanged += new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                        }
                        else
                        {
                            // When transformation is enabled, only the loss compensation box is
                            // changed: it is enabled and cleared. The tab and the transformer
                            // compensation box are left as they were.
                            chkEnableLossCompensation.CheckedChanged -= new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                            chkEnableLossCompensation.Enabled = true;
                            chkEnableLossCompensation.Checked = false;
                            chkEnableLossCompensation.CheckedChanged += new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                        }
                    }
                    else
                    {
                        // With no read wire type, loss compensation is locked and cleared.
                        chkEnableLossCompensation.CheckedChanged -= new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                        chkEnableLossCompensation.Enabled = false;
                        chkEnableLossCompensation.Checked = false;
                        chkEnableLossCompensation.CheckedChanged += new System.EventHandler(chkEnableLossCompensation_CheckedChanged);
                    }
                }
            }
            catch(Exception ex)
            {
                // Only the exception message is logged, under the frame and method name. Controls
                // and flags set before the exception keep their values.
                Logger.Log("ScalingInformationFrame", "SetupValuesProQ :" + ex.Message);
            }
        }
    }
}
