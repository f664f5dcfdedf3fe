/*
 * Presents and edits a panel meter's maximum-demand settings: which energy registers take part,
 * the demand integration period (DIP), and whether the window is fixed or sliding with a chosen
 * sliding interval. On load it builds the register list and period choices for the connected
 * product from the configuration options, and it records which sections the product does not
 * support. Each time the frame is shown it rebuilds the checklist from the panel meter's
 * configuration model. Each time it is hidden it copies any edits back into that model and into
 * the Modbus energy-dependent data as bitmasks. The read button fetches energy and LED data from
 * the meter and reshows the frame; the apply button recomputes the masks, checks the other
 * sections' prerequisites, asks for confirmation and writes energy and LED data, while
 * CheckForChanges keeps the buttons and the _hasChanges flag in step with the stored values.
 */
#region Using directives

using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using JalnoDor;
using Evnevio.Components.Common;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;

#endregion
namespace ConfigViewSPM.Frames.Config
{
    /// <summary>
    /// Maximum Demand Configuration.
    /// </summary>
    public class MaximumDemandConfigFrame : BaseConfigFrame
    {
        /// <summary>
        /// Set by CheckForChanges when the on-screen values first differ from the stored
        /// maximum-demand settings. Once true, no shown code sets it back to false. The
        /// hidden-frame branch of the VisibleChanged handler commits edits only while it is true.
        /// </summary>
        private bool _hasChanges = false;
        /// <summary>
        /// Tokens of the product's not-supported section list, split on commas in the Load handler.
        /// applyBtn_Click skips a prerequisite check when its token appears here. Contains matches
        /// whole tokens exactly, so a token with surrounding spaces such as " 3" does not match
        /// "3".
        /// </summary>
        private string[] words;
        /// <summary>
        /// Raw comma-separated text taken from the product entry whose Id equals the panel meter's
        /// ProductId.
        /// </summary>
        private string NotSupportedSections;
        /// <summary>
        /// Configuration model shared with the owning frame. It is read when the frame is shown and
        /// written when it is hidden, on read and on apply.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Owning frame, used to reach the main frame's configuration options and its
        /// save-configuration menu item.
        /// </summary>
        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Result of the latest meter information query. Both read and apply compare its product
        /// code with ProductId before touching the meter.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// One helper per energy-register channel of the product, filled once in the Load handler.
        /// The hidden-frame commit matches checked items against it by description, and
        /// UpdateDataOnReadConfig picks items from it by Modbus bit number.
        /// </summary>
        private List<EnergyRegisterHelper> energySelections = new List<EnergyRegisterHelper>();
        /// <summary>
        /// Holds the energy-dependent data last read by readBtn_Click, which also assigns it to the
        /// panel meter's EnergyDefModbusConfiguration.
        /// </summary>
        private MBS_o_EnergyDependentConfigData _energyConfigInfo = new MBS_o_EnergyDependentConfigData();

        #region Required Designer Variable.
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button previousBtn;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox energySelectionGbx;
        private System.Windows.Forms.Button deselectAllBtn;
        private System.Windows.Forms.Button selectAllBtn;
        private System.Windows.Forms.CheckedListBox energySelectionLbx;
        private System.Windows.Forms.GroupBox demandIntegrationGbx;
        private System.Windows.Forms.GroupBox windowTypeGbx;
        private System.Windows.Forms.ComboBox slidingIntervalCbo;
        private System.Windows.Forms.Label slidingIntervalLbl;
        private System.Windows.Forms.RadioButton slidingTypeWindowRbn;
        private System.Windows.Forms.RadioButton fixedTypeWindowRbn;
        private System.Windows.Forms.ComboBox demandIntegrationPeriodCbo;
        private System.Windows.Forms.Label demandIntegrationPeriodLbl;
        private FadingLabel readingErrorMessageLbl;
        /// <summary>
        /// Queries the connected meter's general information before a read or write. A failure can
        /// also come back as text in its exceptionMsg rather than as an exception.
        /// </summary>
        private MeterGeneralInformationForm meterGeneralInfoForm = null;


        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MaximumDemandConfigFrame"/> class.
        /// </summary>
        public MaximumDemandConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();

            // Controls must exist before Reset touches them.
            InitializeComponent();

            // The designer already checks the fixed-type button, so setting it again in Reset
            // raises no CheckedChanged here. The visible effect is an empty checklist until the
            // frame is first shown.
            Reset();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Fixeds the type window rbn_ checked changed.
        /// </summary>
        private void fixedTypeWindowRbn_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share one handler, so the label, the interval combo and the
            // change check are kept in step from either side.
            WindowRbnCheckedChanged(sender, e);
        }

        /// <summary>
        /// Slidings the type window rbn_ checked changed.
        /// </summary>
        private void slidingTypeWindowRbn_CheckedChanged(object sender, EventArgs e)
        {
            WindowRbnCheckedChanged(sender, e);
        }

        /// <summary>
        /// Windows the RBN checked changed.
        /// </summary>
        private void WindowRbnCheckedChanged(object sender, EventArgs e)
        {
            // The sliding-interval controls are usable only with the sliding window. Switching
            // between the two buttons raises CheckedChanged on both, so CheckForChanges runs twice
            // for each switch.
            slidingIntervalLbl.Enabled = slidingTypeWindowRbn.Checked;
            slidingIntervalCbo.Enabled = slidingTypeWindowRbn.Checked;

            CheckForChanges(sender, e);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Only the controls are reset: the window type goes back to fixed and the checklist is
            // emptied. The stored configuration is untouched, and the next VisibleChanged refills
            // the list from it.
            fixedTypeWindowRbn.Checked = true;
            energySelectionLbx.Items.Clear();
        }

        /// <summary>
        /// Demands the integration period CBO_ selected index changed.
        /// </summary>
        private void demandIntegrationPeriodCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The interval list is rebuilt first so that its first entry exists. Selecting index 0
            // (the "5" entry) also raises the sliding combo's SelectedIndexChanged, which runs
            // CheckForChanges once more.
            SetSlidingIntervals();
            slidingIntervalCbo.SelectedIndex = 0;
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Sets the sliding intervals.
        /// </summary>
        private void SetSlidingIntervals()
        {
            // The choices grow with the period's position in its list, not with its value.
            // Position 0 gives 5; position 1 gives 5, 10, 15; position 2 or later gives 5, 10, 15,
            // 20, 30. With nothing selected (-1) the list stays empty.
            slidingIntervalCbo.Items.Clear();

            if (demandIntegrationPeriodCbo.SelectedIndex >= 0)
            {
                slidingIntervalCbo.Items.Add("5");
            }

            if (demandIntegrationPeriodCbo.SelectedIndex >= 1)
            {
                slidingIntervalCbo.Items.Add("10");
                slidingIntervalCbo.Items.Add("15");
            }

            if (demandIntegrationPeriodCbo.SelectedIndex >= 2)
            {
                slidingIntervalCbo.Items.Add("20");
                slidingIntervalCbo.Items.Add("30");
            }
        }

        /// <summary>
        /// Handles the VisibleChanged event of the MaximumDemandConfigFrame control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void MaximumDemandConfigFrame_VisibleChanged(object sender, EventArgs e)
        {

            // On show, configuration data read from the meter is first folded into the model, and
            // then the checklist and controls are rebuilt from the model.
            if (this.Visible)
            {
                // UpdateDataOnReadConfig acts only when all four masks in the Modbus data are
                // nonzero. Otherwise the model's existing selections are shown unchanged.
                UpdateDataOnReadConfig(_panelMeter.EnergyDefModbusConfiguration);
                int maxIndex;
                // The buttons are placed from the right edge each time the frame is shown: apply
                // at width minus 120 and read at width minus 237. For example, a 576-pixel-wide
                // frame puts them at X 456 and 339.
                Point applyBtnButtonPoint = applyBtn.Location;
                applyBtnButtonPoint.X = this.Size.Width - 120;
                applyBtn.Location = applyBtnButtonPoint;
                Point readButtonPoint = readBtn.Location;
                readButtonPoint.X = this.Size.Width - 237;
                readBtn.Location = readButtonPoint;
                // The designer starts the read button disabled. It becomes usable once the frame
                // has been shown.
                readBtn.Enabled = true;
                readingErrorMessageLbl.Visible = false;

                // Both group boxes stay disabled while the model has no selected energies, because
                // the maximum-demand choices are built from that selection.
                energySelectionLbx.Items.Clear();
                demandIntegrationGbx.Enabled = _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0;
                energySelectionGbx.Enabled = _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0;

                if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0)
                {
                    foreach (var energySelection in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                    {
                        energySelectionLbx.Items.Add(new EnergyRegisterHelper(energySelection));
                    }

                    // The highest stored index is needed to test whether every stored index still
                    // points inside the selected-energy list.
                    if (_panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Count != 0)
                    {
                        maxIndex = _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Max();
                    }
                    else
                    {
                        maxIndex = int.MaxValue;
                    }

                    // If the highest stored index is past the end of the list, all maximum-demand
                    // settings return to defaults: period 15, fixed window, sliding 5. An empty
                    // index list gives int.MaxValue and so also takes the defaults. Example with 4
                    // energies: a highest index of 3 gives 3 < 3, false, so the settings are kept;
                    // a highest index of 4 resets them.
                    if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count - 1 < maxIndex)
                    {
                        _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();
                        _panelMeter.PanelMeterConfiguration.MaxDemand.Dip = 15;
                        _panelMeter.PanelMeterConfiguration.MaxDemand.FixedType = true;
                        _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingType = false;
                        _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingPeriod = 5;
                    }

                    // Stored indices are list positions, so each one checks the item at that
                    // position in the freshly built checklist.
                    for (var i = 0; i < _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Count; i++)
                    {
                        energySelectionLbx.SetItemChecked(_panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue[i], true);
                    }

                    // Handlers are detached while stored values are written into the controls.
                    // This stops the loading step from rebuilding and resetting the sliding list
                    // or running CheckForChanges. Each handler is reattached immediately
                    // afterwards.
                    demandIntegrationPeriodCbo.SelectedIndexChanged -= demandIntegrationPeriodCbo_SelectedIndexChanged;
                    // On a drop-down-list combo, setting Text selects the entry whose text matches
                    // the stored period.
                    demandIntegrationPeriodCbo.Text = _panelMeter.PanelMeterConfiguration.MaxDemand.Dip.ToString();
                    demandIntegrationPeriodCbo.SelectedIndexChanged += demandIntegrationPeriodCbo_SelectedIndexChanged;

                    fixedTypeWindowRbn.CheckedChanged -= fixedTypeWindowRbn_CheckedChanged;
                    fixedTypeWindowRbn.Checked = _panelMeter.PanelMeterConfiguration.MaxDemand.FixedType;
                    fixedTypeWindowRbn.CheckedChanged += fixedTypeWindowRbn_CheckedChanged;

                    slidingTypeWindowRbn.CheckedChanged -= slidingTypeWindowRbn_CheckedChanged;
                    slidingTypeWindowRbn.Checked = _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingType;
                    slidingTypeWindowRbn.CheckedChanged += slidingTypeWindowRbn_CheckedChanged;

                    // Because the radio handlers were detached, the interval list is filled and
                    // enabled here by hand, and only for sliding mode.
                    if (slidingTypeWindowRbn.Checked)
                    {
                        SetSlidingIntervals();

                        this.slidingIntervalCbo.SelectedIndexChanged -= slidingIntervalCbo_SelectedIndexChanged;
                        this.slidingIntervalCbo.Text = _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingPeriod.ToString();
                        this.slidingIntervalCbo.SelectedIndexChanged += slidingIntervalCbo_SelectedIndexChanged;

                        this.slidingIntervalLbl.Enabled = slidingTypeWindowRbn.Checked;
                        this.slidingIntervalCbo.Enabled = slidingTypeWindowRbn.Checked;
                    }

                    // Select All stays usable while something is unchecked. Deselect All and Apply
                    // need at least one checked item.
                    this.selectAllBtn.Enabled = this.energySelectionLbx.CheckedItems.Count < this.energySelectionLbx.Items.Count;
                    this.deselectAllBtn.Enabled = this.energySelectionLbx.CheckedItems.Count != 0;
                    this.applyBtn.Enabled = this.energySelectionLbx.CheckedItems.Count != 0;
                }
                else
                {
                    // With no energies selected the frame shows only the resource message, in red,
                    // and leaves both group boxes disabled.
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.Text = Properties.Resources.EnergySelectionMessage;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
            else
            {

                // On hide, edits are committed to both the model and the Modbus maximum-demand
                // data, but only when a change was recorded.
                if (_hasChanges)
                {
                    var newIndexValues = new List<int>();

                    int dip = 0;
                    // TryParse leaves dip at 0 when the text is not a number.
                    Int32.TryParse(demandIntegrationPeriodCbo.Text, out dip);
                    _panelMeter.PanelMeterConfiguration.MaxDemand.Dip = dip;
                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dip = dip;
                    _panelMeter.PanelMeterConfiguration.MaxDemand.FixedType = fixedTypeWindowRbn.Checked;
                    _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingType = slidingTypeWindowRbn.Checked;

                    // For a fixed window the sliding period is set equal to the period; for
                    // example, a fixed DIP of 15 stores 15 for both. UpdateDataOnReadConfig later
                    // reads equal values back as a fixed window.
                    if (slidingTypeWindowRbn.Checked)
                    {
                        int sliding = int.Parse(slidingIntervalCbo.Text);
                        _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingPeriod = sliding;
                        _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dsp = sliding;
                    }

                    else
                    {
                        _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingPeriod = _panelMeter.PanelMeterConfiguration.MaxDemand.Dip;
                        _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dsp = _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dip;
                    }

                    // The new indices are the list positions of the checked items, in the order
                    // CheckedItems yields them.
                    foreach (var checkedItem in energySelectionLbx.CheckedItems)
                    {
                        newIndexValues.Add(energySelectionLbx.Items.IndexOf(checkedItem));
                    }

                    var isEqual = false;
                    if (newIndexValues.SequenceEqual(_panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue))
                    {
                        isEqual = true;
                    }
                    else
                    {
                        isEqual = false;
                    }

                    // When the checked positions differ from the stored ones, the alarm and
                    // control output list is emptied. Equal lists leave it alone.
                    if (!isEqual)
                    {
                        _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Clear();
                    }

                    _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.AddRange(newIndexValues);

                    // Two masks are built from the selection. MDBitMask uses the registers' Modbus
                    // bit numbers; MDApplyBitMask uses their positions in the checklist.
                    ushort controllerSelectBitMask = 0;
                    ushort applyBitmask = 0;

                    List<int> energyTypeList = new List<int>();
                    // Each channel definition is matched to a checked item by comparing the item's
                    // ToString text with the definition's Description. Each definition adds at
                    // most one bit number, and the list follows the order of energySelections, not
                    // the check order.
                    foreach (EnergyRegisterHelper ell in energySelections)
                    {
                        foreach (Object obj in energySelectionLbx.CheckedItems)
                        {
                            if (obj.ToString() == ell.EnergyType.Description)
                            {
                                energyTypeList.Add(ell.EnergyType.ModbusBitMask);
                                break;
                            }
                        }
                    }

                    // A number from 0 to 15 sets the bit of the same number; anything outside that
                    // range adds nothing. Example: bit numbers 1 and 4 give 0x0012 (18).
                    foreach (int type in energyTypeList)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (type == i)
                            {
                                controllerSelectBitMask = (ushort)(controllerSelectBitMask | (1 << i));
                                break;
                            }
                        }
                    }

                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDBitMask = controllerSelectBitMask;

                    // The same conversion is applied to list positions: checked positions 0, 2 and
                    // 5 give 1 + 4 + 32 = 37.
                    foreach (int value in _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (value == i)
                            {
                                applyBitmask = (ushort)(applyBitmask | (1 << i));
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask = applyBitmask;

                    // This line is reached only while _hasChanges is true, so it always records
                    // true under this frame's name.
                    _panelMeter.ConfigurationHasChanged[this.Name] = _hasChanges;
                }
            }
        }

        /// <summary>
        /// Checks for changes.
        /// </summary>
        private void CheckForChanges(object sender, EventArgs e)
        {
            // Button states first follow the check count. The branches below may then override
            // Apply and set _hasChanges.
            deselectAllBtn.Enabled = energySelectionLbx.CheckedItems.Count > 0;
            selectAllBtn.Enabled = energySelectionLbx.CheckedItems.Count < energySelectionLbx.Items.Count;
            applyBtn.Enabled = energySelectionLbx.CheckedItems.Count > 0;


            // Once a change is recorded it is kept. Every further edit clears the alarm and
            // control outputs again.
            if (_hasChanges)
            {
                _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Clear();
            }
            else if (energySelectionLbx.CheckedItems.Count <= 0)
            {
                // With nothing checked, Apply is disabled and no change is recorded.
                applyBtn.Enabled = false;
                _hasChanges = applyBtn.Enabled;
            }
            else
            {
                // The on-screen values are compared with the stored settings in order: period,
                // window type, sliding interval, then checked positions. The first difference
                // clears the alarm and control outputs, enables Apply and records a change. A
                // period text that is not a number compares as 0.
                int dip = 0;
                Int32.TryParse(demandIntegrationPeriodCbo.Text, out dip);

                if (_panelMeter.PanelMeterConfiguration.MaxDemand.Dip != dip)
                {
                    _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Clear();
                    applyBtn.Enabled = true;
                    _hasChanges = applyBtn.Enabled;
                }
                else if (fixedTypeWindowRbn.Checked != _panelMeter.PanelMeterConfiguration.MaxDemand.FixedType ||
                    slidingTypeWindowRbn.Checked != _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingType)
                {
                    _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Clear();
                    applyBtn.Enabled = true;
                    _hasChanges = applyBtn.Enabled;
                }
                else
                {
                    if (slidingTypeWindowRbn.Checked)
                    {
                        // The early return skips the position comparison once a sliding-interval
                        // difference has been recorded.
                        int sliding = int.Parse(slidingIntervalCbo.Text);
                        if (sliding != _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingPeriod)
                        {
                            _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Clear();
                            applyBtn.Enabled = true;
                            _hasChanges = applyBtn.Enabled;
                            return;
                        }
                    }
                    // A selection that differs from the stored indices marks a change here.
                    if (!_panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.SequenceEqual(energySelectionLbx.CheckedIndices.Cast<int>()))
                    {
                        _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Clear();
                        applyBtn.Enabled = true;
                        _hasChanges = applyBtn.Enabled;
                    }
                    else
                    {
                        // The same positions are taken again from CheckedItems with IndexOf. Apply
                        // stays enabled once any item is checked, and _hasChanges is true only
                        // when these positions differ from the stored ones.
                        List<int> indexValue = new List<int>();
                        foreach (var checkedItem in energySelectionLbx.CheckedItems)
                        {
                            indexValue.Add(energySelectionLbx.Items.IndexOf(checkedItem));
                            applyBtn.Enabled = true;
                        }
                        _hasChanges = !_panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.SequenceEqual(indexValue);
                    }
                }
            }

        }

        /// <summary>
        /// Folds energy-dependent data read from the meter into the model and the checklist. The
        /// parameter shadows the field of the same name, so the method works only on the data
        /// passed in; the VisibleChanged handler passes the panel meter's current Modbus data.
        /// </summary>
        private void UpdateDataOnReadConfig(MBS_o_EnergyDependentConfigData _energyConfigInfo)
        {
            // The method acts only when the maximum-demand, snapshot, load-survey and energy masks
            // are all nonzero; if any of them is zero, nothing changes. The non-short-circuit &
            // evaluates all four comparisons.
            if ((_energyConfigInfo.MbsMDConfig.MDBitMask != 0) & (_energyConfigInfo.MbsSnapshotConfig.SnapshotBitmask != 0) & (_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask != 0) & (_energyConfigInfo.MbsEDConfig.EnergyBitMask != 0))
            {
                energySelectionLbx.Items.Clear();
                _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
                _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();

                // Bit positions come from the mask's bytes through BitArray, lowest bit first. For
                // example, a mask of 0x0005 gives positions 0 and 2.
                List<int> maxDemandBitmaskNumber = new List<int>();

                if (_energyConfigInfo.MbsMDConfig.MDBitMask != 0)
                {
                    byte[] tmparryMD = BitConverter.GetBytes(_energyConfigInfo.MbsMDConfig.MDBitMask);
                    BitArray tmpBACMD = new BitArray(tmparryMD);

                    for (int i = 0; i < tmpBACMD.Count; i++)
                    {
                        if (tmpBACMD[i])
                        {
                            maxDemandBitmaskNumber.Add(i);
                        }
                    }
                }

                List<int> energyRegBitmaskNumber = new List<int>();
                if (_energyConfigInfo.MbsEDConfig.EnergyBitMask != 0)
                {
                    byte[] tmparryED = BitConverter.GetBytes(_energyConfigInfo.MbsEDConfig.EnergyBitMask);
                    BitArray tmpBACED = new BitArray(tmparryED);

                    for (int i = 0; i < tmpBACED.Count; i++)
                    {
                        if (tmpBACED[i])
                        {
                            energyRegBitmaskNumber.Add(i);
                        }
                    }
                }

                // Energy bit numbers are taken in ascending order. Each one picks the first helper
                // with a matching Modbus bit, which then becomes a selected energy and a checklist
                // item; bits with no matching helper are skipped. Each helper's Channel is its
                // position among the set bits, so energy bits 1, 3 and 4 give channels 0, 1 and 2.
                foreach (int energyBitMaskNo in energyRegBitmaskNumber)
                {
                    foreach (var ell in energySelections)
                    {
                        if (energyBitMaskNo == ell.EnergyType.ModbusBitMask)
                        {

                            ell.Channel = energyRegBitmaskNumber.IndexOf(energyBitMaskNo);
                            _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Add(ell.EnergyType);
                            energySelectionLbx.Items.Add(ell);
                            break;
                        }
                    }
                }
                // Each maximum-demand bit checks the first list item with the same Modbus bit
                // number. The check marks therefore follow Modbus bits, not list positions.
                foreach (var maxNo in maxDemandBitmaskNumber)
                {
                    foreach (var objectListView1 in energySelectionLbx.Items)
                    {
                        EnergyRegisterHelper energyRegisterHelper = (EnergyRegisterHelper)objectListView1;
                        if (maxNo == energyRegisterHelper.EnergyType.ModbusBitMask)
                        {
                            energySelectionLbx.SetItemChecked(energySelectionLbx.Items.IndexOf(energyRegisterHelper), true);
                            break;
                        }
                    }
                }

                // Stored indices are rebuilt as the list positions of the checked items, the form
                // the rest of the frame uses.
                foreach (var checkedItem in energySelectionLbx.CheckedItems)
                {
                    _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Add(energySelectionLbx.Items.IndexOf(checkedItem));
                }

                // Equal integration and sliding periods are read as a fixed window, and anything
                // else as sliding. Example: Dip 15 with Dsp 15 gives fixed; Dip 15 with Dsp 5
                // gives sliding with an interval of 5.
                _panelMeter.PanelMeterConfiguration.MaxDemand.Dip = _energyConfigInfo.MbsMDConfig.Dip;
                if (_energyConfigInfo.MbsMDConfig.Dip == _energyConfigInfo.MbsMDConfig.Dsp)
                {
                    _panelMeter.PanelMeterConfiguration.MaxDemand.FixedType = true;
                    _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingType = false;
                }
                else
                {
                    _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingType = true;
                    _panelMeter.PanelMeterConfiguration.MaxDemand.FixedType = false;
                }
                _panelMeter.PanelMeterConfiguration.MaxDemand.SlidingPeriod = _energyConfigInfo.MbsMDConfig.Dsp;
                // The energy part of the passed data is copied into the panel meter's Modbus
                // configuration.
                _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig = _energyConfigInfo.MbsEDConfig;
            }
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// Handles the Click event of the readBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void readBtn_Click(object sender, EventArgs e)
        {
            // The read button first confirms that the connected product matches this
            // configuration. It then replaces the model's energy-dependent selections with what
            // the meter reports.
            readingErrorMessageLbl.Visible = false;
            MBS_o_ConfigMetroLED ledconfigInfo = new MBS_o_ConfigMetroLED();

            try
            {
                // A text in exceptionMsg is shown in red only while the frame is visible. The
                // method then carries on to the product check below.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }

            }
            catch (Exception ex)
            {
                readingErrorMessageLbl.Text = ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = Color.Red;
            }
            if (objMeterInformation != null)
            {

                // The three characters after the first '-' in the product code must equal
                // ProductId; for example, "AB-447-1" yields "447". With no '-', IndexOf returns
                // -1, so the first three characters are compared instead.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    // Energies, maximum-demand and snapshot indices and the load-survey lists are
                    // emptied before the read. The data read from the meter is then the only
                    // source for them.
                    _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
                    _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount = 0;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Clear();

                    try
                    {
                        // Energy data is read first, then the LED data after a 500 ms pause. An
                        // exception from either read skips the rest of the block and shows its
                        // message in red.
                        _energyConfigInfo = _panelMeter.ApplicationController.GetEnergyDependentConfigInfo();
                        Thread.Sleep(500);
                        ledconfigInfo = _panelMeter.ApplicationController.GetLedConfigInfo();
                        _panelMeter.EnergyDefModbusConfiguration = _energyConfigInfo;

                        if (ledconfigInfo != null)
                        {
                            // LED codes are copied only when the LED read returned an object.
                            _panelMeter.PanelMeterConfiguration.MetroLED.Code = ledconfigInfo.MetroLEDCode;
                            _panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode = ledconfigInfo.MetroLedMaskCode;
                        }

                        // The VisibleChanged handler is called directly to run
                        // UpdateDataOnReadConfig on the new data and rebuild the controls. It
                        // takes the shown-frame branch only while the frame is visible.
                        MaximumDemandConfigFrame_VisibleChanged(sender, e);
                        readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigReadSuccessful + System.DateTime.Now.ToString();
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = Color.Green;
                    }                
                    catch (Exception ex)
                    {
                        readingErrorMessageLbl.Text = ex.Message;
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = Color.Red;     
                    }
                }
                else
                {
                    // A product mismatch names the connected product code and leaves the model
                    // untouched.
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the applyBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {

            // response holds the write result. writeAttempted separates a write that was not
            // carried out from one that failed, so only a failed write resets the energy mask.
            bool response = false;
            bool writeAttempted = false;
            ushort controllerSelectBitMask = 0;
            ushort demandApplyBitmask = 0;
            ushort snapshotApplyBitMask = 0;
            readingErrorMessageLbl.Visible = false;
            try
            {
                // The same meter check as on read runs before any mask is built or written.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = this.Visible;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }

            }
            catch (Exception ex)
            {
                readingErrorMessageLbl.Text = ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = Color.Red;
            }
            if (objMeterInformation != null)
            {

                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    #region ControllerBitmaskCalculation
                    // MDApplyBitMask is rebuilt from the checked list positions; for example,
                    // positions 1 and 3 give 0x000A. Positions above 15 add nothing.
                    List<int> list = new List<int>();
                    foreach (var checkedItem in energySelectionLbx.CheckedItems)
                    {
                        list.Add(energySelectionLbx.Items.IndexOf(checkedItem));

                    }
                    foreach (int type in list)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (type == i)
                            {
                                controllerSelectBitMask = (ushort)(controllerSelectBitMask | (1 << i));
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask = controllerSelectBitMask;
                    #endregion
                    #region MaximumDemand
                    // The period is written as parsed, or 0 if the text is not numeric. A fixed
                    // window also writes the period as the sliding value.
                    int dip = 0;
                    Int32.TryParse(demandIntegrationPeriodCbo.Text, out dip);
                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dip = dip;

                    if (slidingTypeWindowRbn.Checked)
                    {
                        int sliding = int.Parse(slidingIntervalCbo.Text);
                        _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dsp = sliding;
                    }
                    else
                        _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dsp = _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.Dip;
                    #endregion
                    #region EnergyDefCalculation
                    // EnergyBitMask is rebuilt from the Modbus bit numbers of all selected
                    // energies in the model, not only the checked ones.
                    foreach (ELT_Cfg_o_EnergyRegisterChannels ell in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (ell.ModbusBitMask == i)
                            {
                                demandApplyBitmask = (ushort)(demandApplyBitmask | (1 << i));
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = demandApplyBitmask;

                    #endregion
                    #region SnapshotCalculation
                    // The snapshot mask is rebuilt from the snapshot indices held by the model, in
                    // the same 0 to 15 bit form.
                    foreach (int value in _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (value == i)
                            {
                                snapshotApplyBitMask = (ushort)(snapshotApplyBitMask | (1 << i));
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask = snapshotApplyBitMask;

                    #endregion
                    // Each prerequisite check runs only when its token is absent from the
                    // product's not-supported list. A failing check shows its message and returns
                    // before anything is written. The checks run in a fixed order, so only the
                    // first missing section is reported.
                    if (!words.Contains("2"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Energy Definition section to be able to configure Maximum Demand";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("3"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Maximum Demand section to be able to configure Maximum Demand";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }
                    if (!words.Contains("33"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Energy Snapshot section to be able to configure Maximum Demand";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }
                    if (!words.Contains("10"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Load Profile section to be able to configure Maximum Demand";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("17"))
                    {
                        // An LED code of "FF" stops the write with its own message.
                        if (_panelMeter.LedModbusConfiguration.MetroLEDCode == "FF")
                        {
                            readingErrorMessageLbl.Text = "Configure Metrological LED section to be able to configure Maximum Demand";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = Color.Red;
                            return;
                        }
                    }


                    #region SaveConfig
                    // For product 400 this warning appears before the write condition is tested
                    // and whatever the outcome.
                    if (string.Equals(_panelMeter.ProductId, "400"))
                    {
                        MessageBox.Show("You need to reconfigure Max Demand Controller parameter after Maximum Demand change.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    try
                    {
                        // Writing happens only when the masks of all supported sections are nonzero
                        // and the LED code is not "FF". Otherwise response stays false and the
                        // failure message is shown.
                        if ((_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0) & (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask != 0) & (words.Contains("33") || _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0) & (words.Contains("10") || _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0) && _panelMeter.LedModbusConfiguration.MetroLEDCode != "FF")
                        {
                            var confirm = DialogResult.Yes;
                            // Every product is asked to confirm. Products 000, 447 and 448 get a
                            // second warning that must also be answered Yes.
                            if (_panelMeter.ProductId != "000" && _panelMeter.ProductId != "447" && _panelMeter.ProductId != "448")
                            {
                                confirm = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            }
                            else
                            {

                                confirm = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                if (confirm == DialogResult.Yes)
                                {

                                    confirm = MessageBox.Show(Properties.Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                }
                            }

                            if (confirm == DialogResult.Yes)
                            {
                                // The energy configuration is written before the LED
                                // configuration, with a pause between them. response reflects both
                                // writes.
                                writeAttempted = true;
                                response = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                                Thread.Sleep(500);
                                // The LED write runs even when the energy write returned false.
                                // Combining the results with && afterwards keeps any failure.
                                response = _panelMeter.ApplicationController.PerformLEDConfig(_panelMeter.LedModbusConfiguration) && response;
                            }
                        }
                        // response stays false when the write condition failed or the user
                        // declined, so both cases show the failure text as well.
                        if (response)
                        {
                            readingErrorMessageLbl.ForeColor = Color.Green;
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigSuccessful+ System.DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                        }
                        else
                        {

                            readingErrorMessageLbl.ForeColor = Color.Red;
                            readingErrorMessageLbl.Text = "Configuration could not be performed";
                            readingErrorMessageLbl.Visible = true;
                            if (writeAttempted)
                                _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0; // To reset configuration parameters to original state 
                                                                                                    
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception during the write shows its message but leaves the masks as
                        // they were built.
                        readingErrorMessageLbl.ForeColor = Color.Red;
                        readingErrorMessageLbl.Text = "Energy dependent configuration failed. " + ex.Message;
                        readingErrorMessageLbl.Visible = true;
                    }
                    #endregion
                }
                else
                {
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the energySelectionLbx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void energySelectionLbx_MouseUp(object sender, MouseEventArgs e)
        {
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Handles the KeyUp event of the energySelectionLbx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void energySelectionLbx_KeyUp(object sender, KeyEventArgs e)
        {
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the nextBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // With no following tree node, the save-configuration menu item's plug-in is
            // triggered, so Next on the last section leads to saving.
            if (this.treeNode.NextNode == null)
            {
                CeweMCPlugIn treeNodePlugIn = (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
                treeNodePlugIn.DoClick(e);
            }
            else
            {
                CeweMCPlugIn treeNodePlugIn = this.treeNode.NextNode.Tag as CeweMCPlugIn;
                treeNodePlugIn.DoClick(e);
            }
        }

        /// <summary>
        /// Handles the Click event of the previousBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // The Load handler shows Previous only when a previous node exists.
            CeweMCPlugIn treeNodePlugIn = this.treeNode.PrevNode.Tag as CeweMCPlugIn;
            treeNodePlugIn.DoClick(e);
        }

        /// <summary>
        /// Selects all button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void selectAllBtn_Click(object sender, EventArgs e)
        {
            // SetItemChecked raises ItemCheck rather than SelectedIndexChanged, so CheckForChanges
            // is called explicitly once all items are set.
            for (int i = 0; i < energySelectionLbx.Items.Count; i++)
            {
                energySelectionLbx.SetItemChecked(i, true);
            }
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Deselects all button_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void deselectAllBtn_Click(object sender, EventArgs e)
        {
            // Like Select All, this calls CheckForChanges afterwards, which then disables Apply
            // and Deselect All because nothing is checked.
            for (int i = 0; i < energySelectionLbx.Items.Count; i++)
            {
                energySelectionLbx.SetItemChecked(i, false);
            }
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Handles the Load event of the MaximumDemandConfigFrame control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void MaximumDemandConfigFrame_Load(object sender, EventArgs e)
        {
            // Navigation visibility is settled once the frame is loaded into its tree node.
            previousBtn.Visible = this.treeNode.PrevNode != null;
            nextBtn.Visible = true;

            // Only the product whose Id equals ProductId is used. If none matches, no registers or
            // periods are loaded.
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {

                    this.NotSupportedSections = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].NotSupportedSection;
                    // The token list is built from the raw text; for example, "3,10" gives "3" and
                    // "10".
                    words = this.NotSupportedSections.Split(',');

                    for (int j = 0; j < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections.Count; j++)
                    {

                        // The energy-register section supplies the channel helpers, and the
                        // maximum-demand section supplies the period choices.
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.EnergyRegister))
                        {
                            var energySection = (ConfigOptionProvider.EnergyRegisterSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            for (int k = 0; k < energySection.Channel.Count; k++)
                            {
                                var ell = new ELT_Cfg_o_EnergyRegisterChannels();
                                // Every channel takes the class type of the section's first
                                // class-type entry.
                                ell.ClassType = energySection.EnergyClassType[0].Code;
                                ell.Code = energySection.Channel[k].Code.ToString();
                                ell.Description = energySection.Channel[k].Description.ToString();
                                ell.Annunciator = energySection.Channel[k].Annunciator;
                                ell.Index = energySection.Channel[k].Index;
                                ell.ModbusBitMask = energySection.Channel[k].ModbusBitMask;
                                ell.TypeCategory = energySection.Channel[k].TypeCategory;
                                energySelections.Add(new EnergyRegisterHelper(ell));
                            }

                        }

                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.MaximumDemand))
                        {
                            var maxDemandFrame = (ConfigOptionProvider.MaximumDemandSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            // Period is used for both display and value, so the combo's Text is
                            // the period that the rest of the frame parses as DIP.
                            demandIntegrationPeriodCbo.DataSource = maxDemandFrame.DIPs;
                            demandIntegrationPeriodCbo.DisplayMember = "Period";
                            demandIntegrationPeriodCbo.ValueMember = "Period";

                        }
                    }


               }
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the energySelectionLbx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void energySelectionLbx_KeyDown(object sender, KeyEventArgs e)
        {
            // Return checks and Delete unchecks the highlighted item. Without a highlighted item,
            // the keys do nothing.
            if (energySelectionLbx.SelectedItem != null)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    energySelectionLbx.SetItemChecked(energySelectionLbx.Items.IndexOf(energySelectionLbx.SelectedItem), true);
                }

                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    energySelectionLbx.SetItemChecked(energySelectionLbx.Items.IndexOf(energySelectionLbx.SelectedItem), false);
                }

            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the slidingIntervalCbo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void slidingIntervalCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new sliding interval is compared with the stored sliding period inside
            // CheckForChanges.
            CheckForChanges(sender, e);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are released with the frame, before the base
            // class disposes its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.deselectAllBtn = new System.Windows.Forms.Button();
            this.selectAllBtn = new System.Windows.Forms.Button();
            this.energySelectionLbx = new System.Windows.Forms.CheckedListBox();
            this.slidingIntervalCbo = new System.Windows.Forms.ComboBox();
            this.slidingTypeWindowRbn = new System.Windows.Forms.RadioButton();
            this.fixedTypeWindowRbn = new System.Windows.Forms.RadioButton();
            this.demandIntegrationPeriodCbo = new System.Windows.Forms.ComboBox();
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.energySelectionGbx = new System.Windows.Forms.GroupBox();
            this.demandIntegrationGbx = new System.Windows.Forms.GroupBox();
            this.windowTypeGbx = new System.Windows.Forms.GroupBox();
            this.slidingIntervalLbl = new System.Windows.Forms.Label();
            this.demandIntegrationPeriodLbl = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.energySelectionGbx.SuspendLayout();
            this.demandIntegrationGbx.SuspendLayout();
            this.windowTypeGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(451, 6);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(334, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.energySelectionGbx);
            this.contentPanel.Controls.Add(this.demandIntegrationGbx);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 3;
            this.previousBtn.Text = "&Previous";
            this.toolTip.SetToolTip(this.previousBtn, "Move to the previous section");
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 4;
            this.nextBtn.Text = "&Next";
            this.toolTip.SetToolTip(this.nextBtn, "Move to the next section");
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // deselectAllBtn
            // 
            this.deselectAllBtn.Enabled = false;
            this.deselectAllBtn.Location = new System.Drawing.Point(97, 254);
            this.deselectAllBtn.Name = "deselectAllBtn";
            this.deselectAllBtn.Size = new System.Drawing.Size(75, 23);
            this.deselectAllBtn.TabIndex = 4;
            this.deselectAllBtn.Text = "Unselect All";
            this.toolTip.SetToolTip(this.deselectAllBtn, "Press this button to unselect all energies in the list above");
            this.deselectAllBtn.UseVisualStyleBackColor = true;
            this.deselectAllBtn.Click += new System.EventHandler(this.deselectAllBtn_Click);
            // 
            // selectAllBtn
            // 
            this.selectAllBtn.Enabled = false;
            this.selectAllBtn.Location = new System.Drawing.Point(16, 254);
            this.selectAllBtn.Name = "selectAllBtn";
            this.selectAllBtn.Size = new System.Drawing.Size(75, 23);
            this.selectAllBtn.TabIndex = 3;
            this.selectAllBtn.Text = "Select All";
            this.toolTip.SetToolTip(this.selectAllBtn, "Press this button to select all energies in the list above");
            this.selectAllBtn.UseVisualStyleBackColor = true;
            this.selectAllBtn.Click += new System.EventHandler(this.selectAllBtn_Click);
            // 
            // energySelectionLbx
            // 
            this.energySelectionLbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.energySelectionLbx.CheckOnClick = true;
            this.energySelectionLbx.FormattingEnabled = true;
            this.energySelectionLbx.Location = new System.Drawing.Point(16, 19);
            this.energySelectionLbx.Name = "energySelectionLbx";
            this.energySelectionLbx.Size = new System.Drawing.Size(546, 229);
            this.energySelectionLbx.TabIndex = 0;
            this.toolTip.SetToolTip(this.energySelectionLbx, "Select energies for maximum demand");
            this.energySelectionLbx.SelectedIndexChanged += new System.EventHandler(this.CheckForChanges);
            this.energySelectionLbx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.energySelectionLbx_KeyDown);
            // 
            // slidingIntervalCbo
            // 
            this.slidingIntervalCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.slidingIntervalCbo.Enabled = false;
            this.slidingIntervalCbo.FormattingEnabled = true;
            this.slidingIntervalCbo.Location = new System.Drawing.Point(246, 41);
            this.slidingIntervalCbo.Name = "slidingIntervalCbo";
            this.slidingIntervalCbo.Size = new System.Drawing.Size(82, 21);
            this.slidingIntervalCbo.TabIndex = 3;
            this.toolTip.SetToolTip(this.slidingIntervalCbo, "Select sliding interval values in minutes");
            this.slidingIntervalCbo.SelectedIndexChanged += new System.EventHandler(this.slidingIntervalCbo_SelectedIndexChanged);
            // 
            // slidingTypeWindowRbn
            // 
            this.slidingTypeWindowRbn.AutoSize = true;
            this.slidingTypeWindowRbn.Location = new System.Drawing.Point(6, 42);
            this.slidingTypeWindowRbn.Name = "slidingTypeWindowRbn";
            this.slidingTypeWindowRbn.Size = new System.Drawing.Size(104, 17);
            this.slidingTypeWindowRbn.TabIndex = 1;
            this.slidingTypeWindowRbn.Text = "Sliding Type DIP";
            this.toolTip.SetToolTip(this.slidingTypeWindowRbn, "Select this option for sliding type integration period");
            this.slidingTypeWindowRbn.UseVisualStyleBackColor = true;
            this.slidingTypeWindowRbn.CheckedChanged += new System.EventHandler(this.slidingTypeWindowRbn_CheckedChanged);
            // 
            // fixedTypeWindowRbn
            // 
            this.fixedTypeWindowRbn.AutoSize = true;
            this.fixedTypeWindowRbn.Checked = true;
            this.fixedTypeWindowRbn.Location = new System.Drawing.Point(6, 19);
            this.fixedTypeWindowRbn.Name = "fixedTypeWindowRbn";
            this.fixedTypeWindowRbn.Size = new System.Drawing.Size(98, 17);
            this.fixedTypeWindowRbn.TabIndex = 0;
            this.fixedTypeWindowRbn.TabStop = true;
            this.fixedTypeWindowRbn.Text = "Fixed Type DIP";
            this.toolTip.SetToolTip(this.fixedTypeWindowRbn, "Select this option for fixed integration period");
            this.fixedTypeWindowRbn.UseVisualStyleBackColor = true;
            this.fixedTypeWindowRbn.CheckedChanged += new System.EventHandler(this.fixedTypeWindowRbn_CheckedChanged);
            // 
            // demandIntegrationPeriodCbo
            // 
            this.demandIntegrationPeriodCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.demandIntegrationPeriodCbo.FormattingEnabled = true;
            this.demandIntegrationPeriodCbo.Location = new System.Drawing.Point(135, 43);
            this.demandIntegrationPeriodCbo.Name = "demandIntegrationPeriodCbo";
            this.demandIntegrationPeriodCbo.Size = new System.Drawing.Size(121, 21);
            this.demandIntegrationPeriodCbo.TabIndex = 1;
            this.toolTip.SetToolTip(this.demandIntegrationPeriodCbo, "Select demand integration period in minutes");
            this.demandIntegrationPeriodCbo.SelectedIndexChanged += new System.EventHandler(this.demandIntegrationPeriodCbo_SelectedIndexChanged);
            // 
            // readingErrorMessageLbl
            // 
            this.readingErrorMessageLbl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorMessageLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorMessageLbl.ChangeRate = -2;
            this.readingErrorMessageLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorMessageLbl.FadingEnabled = true;
            this.readingErrorMessageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            this.readingErrorMessageLbl.HeightAutoResize = true;
            this.readingErrorMessageLbl.Interval = 16;
            this.readingErrorMessageLbl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorMessageLbl.Name = "readingErrorMessageLbl";
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(576, 16);
            this.readingErrorMessageLbl.TabIndex = 0;
            this.readingErrorMessageLbl.Text = "Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // energySelectionGbx
            // 
            this.energySelectionGbx.Controls.Add(this.deselectAllBtn);
            this.energySelectionGbx.Controls.Add(this.selectAllBtn);
            this.energySelectionGbx.Controls.Add(this.energySelectionLbx);
            this.energySelectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.energySelectionGbx.Location = new System.Drawing.Point(0, 206);
            this.energySelectionGbx.Name = "energySelectionGbx";
            this.energySelectionGbx.Size = new System.Drawing.Size(576, 288);
            this.energySelectionGbx.TabIndex = 3;
            this.energySelectionGbx.TabStop = false;
            this.energySelectionGbx.Text = "Available Energy Registers for Maximum Demand";
            // 
            // demandIntegrationGbx
            // 
            this.demandIntegrationGbx.Controls.Add(this.windowTypeGbx);
            this.demandIntegrationGbx.Controls.Add(this.demandIntegrationPeriodCbo);
            this.demandIntegrationGbx.Controls.Add(this.demandIntegrationPeriodLbl);
            this.demandIntegrationGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.demandIntegrationGbx.Enabled = false;
            this.demandIntegrationGbx.Location = new System.Drawing.Point(0, 16);
            this.demandIntegrationGbx.Name = "demandIntegrationGbx";
            this.demandIntegrationGbx.Size = new System.Drawing.Size(576, 190);
            this.demandIntegrationGbx.TabIndex = 2;
            this.demandIntegrationGbx.TabStop = false;
            this.demandIntegrationGbx.Text = "Demand Integration Period (DIP)";
            // 
            // windowTypeGbx
            // 
            this.windowTypeGbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.windowTypeGbx.Controls.Add(this.slidingIntervalCbo);
            this.windowTypeGbx.Controls.Add(this.slidingIntervalLbl);
            this.windowTypeGbx.Controls.Add(this.slidingTypeWindowRbn);
            this.windowTypeGbx.Controls.Add(this.fixedTypeWindowRbn);
            this.windowTypeGbx.Location = new System.Drawing.Point(16, 80);
            this.windowTypeGbx.MinimumSize = new System.Drawing.Size(400, 100);
            this.windowTypeGbx.Name = "windowTypeGbx";
            this.windowTypeGbx.Size = new System.Drawing.Size(546, 100);
            this.windowTypeGbx.TabIndex = 2;
            this.windowTypeGbx.TabStop = false;
            // 
            // slidingIntervalLbl
            // 
            this.slidingIntervalLbl.AutoSize = true;
            this.slidingIntervalLbl.Enabled = false;
            this.slidingIntervalLbl.Location = new System.Drawing.Point(116, 44);
            this.slidingIntervalLbl.Name = "slidingIntervalLbl";
            this.slidingIntervalLbl.Size = new System.Drawing.Size(124, 13);
            this.slidingIntervalLbl.TabIndex = 2;
            this.slidingIntervalLbl.Text = "Sliding Interval (minutes):";
            // 
            // demandIntegrationPeriodLbl
            // 
            this.demandIntegrationPeriodLbl.AutoSize = true;
            this.demandIntegrationPeriodLbl.Location = new System.Drawing.Point(19, 46);
            this.demandIntegrationPeriodLbl.Name = "demandIntegrationPeriodLbl";
            this.demandIntegrationPeriodLbl.Size = new System.Drawing.Size(111, 13);
            this.demandIntegrationPeriodLbl.TabIndex = 0;
            this.demandIntegrationPeriodLbl.Text = "DIP Interval (minutes):";
            // 
            // MaximumDemandConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Maximum Demand";
            this.MinimumSize = new System.Drawing.Size(427, 500);
            this.Name = "MaximumDemandConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Load += new System.EventHandler(this.MaximumDemandConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.MaximumDemandConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.energySelectionGbx.ResumeLayout(false);
            this.demandIntegrationGbx.ResumeLayout(false);
            this.demandIntegrationGbx.PerformLayout();
            this.windowTypeGbx.ResumeLayout(false);
            this.windowTypeGbx.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
