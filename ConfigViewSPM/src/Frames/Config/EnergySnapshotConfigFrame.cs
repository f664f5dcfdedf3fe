/*
 * Edits a meter's daily energy snapshots: which selected energy registers are recorded, and the
 * time of day they are recorded, in 30-minute steps. The Load handler builds the product's channel
 * list and its unsupported section numbers. Each time the frame is shown, the list and time picker
 * are rebuilt from the panel meter's stored configuration, or from a complete energy configuration
 * read from the meter. Each time it is hidden after an edit, the choices are written back as
 * indices, minutes and Modbus bitmasks. The read and apply buttons first confirm the connected
 * product, then read or write the energy and LED configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

using JalnoDor;
using ESL.EliteConfigLibrary;
using ESL.Hawk;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using ConfigViewSPM.Properties;

namespace ConfigViewSPM.Frames.Config
{
    public partial class EnergySnapshotConfigFrame : BaseConfigFrame
    {
        #region Instance_Variables

        /// <summary>
        /// Section numbers this product does not support, split from the product's comma-separated
        /// list in the Load handler. UpdateDataOnReadConfig and applyBtn_Click test it with
        /// Contains, so it must be set before either runs. It stays null when no configured product
        /// matches the panel meter's product id.
        /// </summary>
        string[] words;
        /// <summary>
        /// Designer controls; InitializeComponent creates them and sets their layout, tooltips and
        /// event wiring.
        /// </summary>
        private Button previousBtn;
        private Button nextBtn;
        private ToolTip toolTip;
        Evnevio.Components.Common.FadingLabel readingErrorMessageLbl;
        GroupBox dataLoggingGbx;
        DateTimePicker dataLoggingTimeDtp;
        Label dataLoggingTimeLbl;
        GroupBox dailyEnergySnapshotsGbx;
        Button deselectAllBtn;
        Button selectAllBtn;
        CheckedListBox energySelectionLbx;

        /// <summary>
        /// Set by CheckForChanges when the picker time or the checked positions differ from the
        /// panel meter configuration. Hiding the frame writes the edits back only while it is true.
        /// </summary>
        private bool _hasChanges = false;
        /// <summary>
        /// Taken from the frame passed to the constructor. Its PanelMeterConfiguration and
        /// EnergyDefModbusConfiguration hold the state this frame reads and writes.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Gives access to the main frame, for the product options and the save-configuration menu
        /// item.
        /// </summary>
        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// General information fetched before each read or apply. Its product code is compared with
        /// the panel meter's product id, and it is set to null when the fetch throws.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;

        /// <summary>
        /// Last picker value accepted by the stepping logic in dataLoggingTimeDtp_ValueChanged. New
        /// minutes are compared against it to tell an up step from a down step.
        /// </summary>
        private DateTime _currentDatetimeValue = DateTime.Now;
        /// <summary>
        /// Set in the Load handler from the product's energy channel snapshots section; stays
        /// Int32.MinValue when the product has no such section.
        /// </summary>
        private int MaximumChannelsSupported = Int32.MinValue;

        /// <summary>
        /// Every energy channel the product offers, in configuration order, built once in the Load
        /// handler. It maps Modbus bit positions back to channels when masks are decoded or built.
        /// </summary>
        List<EnergyRegisterHelper> energySelections = new List<EnergyRegisterHelper>();
        /// <summary>
        /// Energy dependent configuration last read from the meter in readBtn_Click, which also
        /// hands the same object to the panel meter.
        /// </summary>
        MBS_o_EnergyDependentConfigData _energyConfigInfo = new MBS_o_EnergyDependentConfigData();
        /// <summary>
        /// Used by readBtn_Click and applyBtn_Click to fetch the meter's general information. A
        /// non-empty exceptionMsg after the call is shown as an error.
        /// </summary>
        MeterGeneralInformationForm meterGeneralInfoForm = null;

        /// <summary>
        /// Re-entry guard for dataLoggingTimeDtp_ValueChanged, whose own assignments to the
        /// picker's Value raise ValueChanged again.
        /// </summary>
        bool _isChanging = false;

        #endregion

        #region Constructors

        public EnergySnapshotConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            // Created once and reused for every read and apply.
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        #endregion

        #region Event_Handlers_&_Private_Methods

        /// <summary>
        /// On show, rebuilds the list and picker from stored configuration. On hide, writes pending
        /// edits back as indices, minutes and the two snapshot bitmasks. readBtn_Click also calls
        /// it directly after a read to refresh the view.
        /// </summary>
        private void EnergySnapshotConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // When the panel meter's Modbus configuration has all required masks set, it
                // replaces the stored selection, so the loop below lists the decoded energies.
                UpdateDataOnReadConfig(_panelMeter.EnergyDefModbusConfiguration);

                // Keeps the apply and read buttons right-aligned, 120 and 237 pixels from the
                // right edge; at a width of 569 they land at 449 and 332.
                Point p = applyBtn.Location;
                p.X = Size.Width - 120;
                applyBtn.Location = p;

                p = readBtn.Location;
                p.X = Size.Width - 237;
                readBtn.Location = p;

                readBtn.Enabled = true;

                // Example From v1.5 code 
                // 0 = 12:00 am -- ((60 mins * 0 hours) + (30*0 bits)) /30 = 0 
                // 1 = 12:30 am -- ((60 mins * 0 hours) + (30*1 bits)) /30 = 1
                // 2 = 01:00 am -- ((60 mins * 1 hours) + (30*0 bits)) /30 = 2
                // 3 = 01:30 am

                _currentDatetimeValue = Convert.ToDateTime("00:00:00 AM").AddMinutes(_panelMeter.PanelMeterConfiguration.EgySnapshots.MinutesSinceMidnight);
                // _currentDatetimeValue is set before the picker, so the ValueChanged handler
                // raised here sees equal minutes and does not step the value. Convert.ToDateTime
                // of a time-only string gives today's midnight, so 90 stored minutes show as
                // 01:30.
                dataLoggingTimeDtp.Value = _currentDatetimeValue;

                // With no selected energy, the label asks for an energy selection first, and the
                // picker is not enabled on that path.
                if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count > 0)
                {
                    readingErrorMessageLbl.Visible = false;
                    dataLoggingTimeDtp.Enabled = true;
                }
                else
                {
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.Text = Resources.EnergySelectionMessage;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }

                // The list holds one helper per selected energy, in SelectedEnergies order, so a
                // stored snapshot index is a position in that order.
                energySelectionLbx.Items.Clear();

                foreach (ELT_Cfg_o_EnergyRegisterChannels item in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                {
                    energySelectionLbx.Items.Add(new EnergyRegisterHelper(item));
                }

                // The highest stored snapshot index must address an existing list item. With three
                // selected energies and stored indices {0, 4}, 2 < 4, so the indices are cleared
                // and the time reset to midnight. With no stored index, Int32.MaxValue makes the
                // test true, so the time is reset to midnight as well.
                int indexValue;
                if (_panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Count != 0)
                { indexValue = _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Max(); }
                else
                { indexValue = Int32.MaxValue; }
                

                if ((_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count - 1) < indexValue)
                {
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.MinutesSinceMidnight = 0;

                    _currentDatetimeValue = Convert.ToDateTime("00:00:00 AM").AddMinutes(_panelMeter.PanelMeterConfiguration.EgySnapshots.MinutesSinceMidnight);
                    dataLoggingTimeDtp.Value = _currentDatetimeValue;
                }


                // After the clamp above, every stored position is within the list.
                for (int i = 0; i < _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Count; i++)
                {
                    energySelectionLbx.SetItemChecked(_panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue[i], true);
                }

                // Select All is offered only while some item is unchecked; Unselect All and Apply
                // only while at least one item is checked.
                selectAllBtn.Enabled = energySelectionLbx.CheckedItems.Count < energySelectionLbx.Items.Count;
                deselectAllBtn.Enabled = energySelectionLbx.CheckedItems.Count != 0;
                applyBtn.Enabled = energySelectionLbx.CheckedItems.Count != 0;
            }
            else
            {
                // The write-back runs only when CheckForChanges saw a difference. It then also
                // flags this frame, under its Name, in the panel meter's ConfigurationHasChanged
                // table.
                if (_hasChanges)
                {
                    // Minutes since today's midnight; a picker showing 01:30 today gives 90.
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.MinutesSinceMidnight = Convert.ToInt64((dataLoggingTimeDtp.Value.Subtract(Convert.ToDateTime("00:00:00 AM")).TotalMinutes));
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();
                    // Checked positions are stored in list order, the same order CheckForChanges
                    // compares against.
                    foreach (object item in energySelectionLbx.CheckedItems)
                    {
                        _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Add(energySelectionLbx.Items.IndexOf(item));
                    }

                    // The snapshot bitmask holds the Modbus bit positions of the checked energies.
                    // They are found by matching each checked item's text against the Description
                    // of the product's channels, and positions outside 0..15 set no bit. Checked
                    // channels with bit positions 0 and 3 give 1 + 8 = 9.
                    UInt16 _snapshotMask = 0;
                    
                    List<int> _tempSnapshotApplyMask = new List<int>();
                    foreach (EnergyRegisterHelper item in this.energySelections)
                    {
                        foreach (object o in energySelectionLbx.CheckedItems)
                        {
                            if (o.ToString() == item.EnergyType.Description)
                            {
                                _tempSnapshotApplyMask.Add(item.EnergyType.ModbusBitMask);
                                break;
                            }
                        }
                    }
                    foreach (int i in _tempSnapshotApplyMask)
                    {
                        for (int j = 0; j < 16; j++)
                        {
                            if (i == j)
                            {
                                _snapshotMask = (ushort)(_snapshotMask | 1 << j);
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotBitmask = _snapshotMask;


                    // The apply mask holds list positions instead: checked positions 0 and 2 give
                    // 1 + 4 = 5, and positions from 16 up are dropped.
                    UInt16 _snapshotApplyMask = 0;
                    foreach (int _indexValue in _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue)
                    {
                        for(int i = 0; i < 16; i++)
                        {
                            if (_indexValue == i)
                            {
                                _snapshotApplyMask = (ushort)(_snapshotApplyMask | 1 << i);
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask = _snapshotApplyMask;
                    // Snapshot time is counted in 30-minute steps: 90 minutes becomes 3, and 23:30
                    // (1410 minutes) becomes 47.
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotTime =(short) (Convert.ToInt16(Convert.ToInt64((dataLoggingTimeDtp.Value.Subtract(Convert.ToDateTime("00:00:00 AM")).TotalMinutes)))/30);

                    _panelMeter.ConfigurationHasChanged[this.Name] = _hasChanges;
                }
            }
        }

        /// <summary>
        /// Refreshes the buttons from the checked count and recomputes _hasChanges. A picker time
        /// that differs from the stored minutes counts as a change on its own. Otherwise the
        /// checked positions must match the stored IndexValue element by element and in order.
        /// </summary>
        private void CheckForChanges(object sender, EventArgs e)
        {
            deselectAllBtn.Enabled = energySelectionLbx.CheckedItems.Count > 0;
            selectAllBtn.Enabled = energySelectionLbx.CheckedItems.Count < energySelectionLbx.Items.Count;
            applyBtn.Enabled = energySelectionLbx.CheckedItems.Count > 0;

            // Positions come from CheckedItems, which lists items in list order, matching how the
            // hide branch of the visibility handler stores them.
            List<int> result = new List<int>();
            foreach (object o in energySelectionLbx.CheckedItems)
            {
                result.Add(energySelectionLbx.Items.IndexOf(o));
            }

            // Stored minutes are turned back into today's date and time, so they compare directly
            // with the picker's Value.
            DateTime _oldDatetimeValue = Convert.ToDateTime("00:00:00 AM").AddMinutes(_panelMeter.PanelMeterConfiguration.EgySnapshots.MinutesSinceMidnight);
            // this code checks for changes to the snapshot recording time
            if (dataLoggingTimeDtp.Value != _oldDatetimeValue)
            {
                    _hasChanges = true;
            }

            // this code checks for changes to the Daily Energy Snaphots selection
            else
                _hasChanges = !(_panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.SequenceEqual(result));
        }

        /// <summary>
        /// Decides whether an energy configuration read from the meter is complete enough to
        /// replace the stored selection. When "3" is among the unsupported sections, the maximum
        /// demand mask is not required; this is the same entry that skips the maximum demand check
        /// in applyBtn_Click. If any required mask is zero, the stored selection is left as it is.
        /// </summary>
        private void UpdateDataOnReadConfig(MBS_o_EnergyDependentConfigData _energyConfigInfo)
        {
            if (!words.Contains("3"))
            {
                if ((_energyConfigInfo.MbsSnapshotConfig.SnapshotBitmask != 0) & (_energyConfigInfo.MbsMDConfig.MDBitMask != 0) & (_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask != 0) & (_energyConfigInfo.MbsEDConfig.EnergyBitMask != 0))
                { UpdateValues(_energyConfigInfo); }
            }
            else
            {
                if ((_energyConfigInfo.MbsSnapshotConfig.SnapshotBitmask != 0) & (_energyConfigInfo.MbsLoadSurveyConfig.ParameterBitmask != 0) & (_energyConfigInfo.MbsEDConfig.EnergyBitMask != 0))
                { UpdateValues(_energyConfigInfo); }
            }

        }

        /// <summary>
        /// Rebuilds the selected energies, the list and the snapshot state from the meter's masks.
        /// Energies come from the energy bitmask, checks from the snapshot bitmask and the time
        /// from SnapshotTime. The parameter shadows the field of the same name.
        /// </summary>
        private void UpdateValues(MBS_o_EnergyDependentConfigData _energyConfigInfo)
        {

            // All three collections are emptied first, so only energies present in the masks
            // remain.
            energySelectionLbx.Items.Clear();
            _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
            _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();


            // Holds the bit positions set in the snapshot mask, lowest first. The mask's bytes
            // from BitConverter feed a BitArray, so on a little-endian machine a mask of 5 yields
            // positions 0 and 2.
            List<int> _snapshotBitmask = new List<int>();

            if (_energyConfigInfo.MbsSnapshotConfig.SnapshotBitmask != 0)
            {
                byte[] myIntBytes = BitConverter.GetBytes(_energyConfigInfo.MbsSnapshotConfig.SnapshotBitmask);
                BitArray myBitArray = new BitArray(myIntBytes);
                for (int i = 0; i < myBitArray.Count; i++)
                {
                    if (myBitArray[i])
                    {
                        _snapshotBitmask.Add(i);
                    }
                }
            }

            // The energy mask is decoded into bit positions the same way.
            List<int> _selectedEnergyBitmask = new List<int>();

            if (_energyConfigInfo.MbsEDConfig.EnergyBitMask != 0)
            {
                byte[] myIntBytes = BitConverter.GetBytes(_energyConfigInfo.MbsEDConfig.EnergyBitMask);
                BitArray myBitArray = new BitArray(myIntBytes);
                for (int i = 0; i < myBitArray.Count; i++)
                {
                    if (myBitArray[i])
                    {
                        _selectedEnergyBitmask.Add(i);
                    }
                }
            }

            // Each set energy bit is matched to the product channel with that Modbus bit position;
            // bits with no such channel are skipped. Channel becomes the bit's rank among set
            // bits, so bits 1, 4 and 6 give channels 0, 1 and 2, and the list follows that order.
            foreach (int _bitMask in _selectedEnergyBitmask)
            {
                foreach (EnergyRegisterHelper _energyRegCh in this.energySelections)
                {
                    if (_bitMask == _energyRegCh.EnergyType.ModbusBitMask)
                    {
                        _energyRegCh.Channel = _selectedEnergyBitmask.IndexOf(_bitMask);
                        this._panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Add(_energyRegCh.EnergyType);
                        energySelectionLbx.Items.Add(_energyRegCh);
                        break;
                    }
                }
            }

            // Items whose Modbus bit position is set in the snapshot mask are checked; bits
            // matching no listed energy are ignored.
            foreach (int _bitMask in _snapshotBitmask)
            {
                foreach (EnergyRegisterHelper _unit in energySelectionLbx.Items)
                {
                    if (_bitMask == _unit.EnergyType.ModbusBitMask)
                    {
                        energySelectionLbx.SetItemChecked(energySelectionLbx.Items.IndexOf(_unit), true);
                        break;
                    }
                }
            }

            // The stored indices are rebuilt from the checked positions so they agree with the
            // list.
            foreach (object o in energySelectionLbx.CheckedItems)
                _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Add(energySelectionLbx.Items.IndexOf(o));

            // Time is read from the panel meter's own configuration, the object the visibility
            // handler passes in; 3 steps become 90 minutes.
            _panelMeter.PanelMeterConfiguration.EgySnapshots.MinutesSinceMidnight = (long)(_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotTime * 30);
        }

        /// <summary>
        /// Reads the energy dependent and LED configuration from the meter after checking that the
        /// connected product matches, then redraws the frame from it. Errors from the information
        /// fetch and from the read are shown in the fading label.
        /// </summary>
        protected override void readBtn_Click(object sender, EventArgs e)
        {
            MBS_o_ConfigMetroLED _ledInfo = new MBS_o_ConfigMetroLED();
            readingErrorMessageLbl.Visible = false;

            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    // This label is shown only when the frame itself is visible.
                    readingErrorMessageLbl.Visible = Visible;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception exec)
            {
                objMeterInformation = null;
                readingErrorMessageLbl.Text = exec.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {
                // The three characters after the first '-' of the product code must equal the
                // product id, for example 447 after the dash. With no '-', IndexOf returns -1 and
                // the first three characters are compared.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    // Selections that depend on the energy registers are cleared before the read,
                    // so they stay empty if the read throws.
                    _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
                    _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount = 0;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Clear();

                    try
                    {
                        _energyConfigInfo = _panelMeter.ApplicationController.GetEnergyDependentConfigInfo();
                        // A 500 ms pause separates the two meter requests.
                        Thread.Sleep(500);
                        _ledInfo = _panelMeter.ApplicationController.GetLedConfigInfo();
                        // Storing the new configuration on the panel meter lets the visibility
                        // handler below decode it through UpdateDataOnReadConfig.
                        _panelMeter.EnergyDefModbusConfiguration = _energyConfigInfo;
                        if (_ledInfo != null)
                        {
                            _panelMeter.PanelMeterConfiguration.MetroLED.Code = _ledInfo.MetroLEDCode;
                            _panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode = _ledInfo.MetroLedMaskCode;
                        }
                        // Called directly to refresh the list and picker while the frame is
                        // visible.
                        EnergySnapshotConfigFrame_VisibleChanged(sender, e);

                        readingErrorMessageLbl.Text = Resources.EnergyConfigReadSuccessful + DateTime.Now.ToString();
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;

                    }
                    catch (Exception exec)
                    {
                        readingErrorMessageLbl.Text = exec.Message;
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    // On a product mismatch nothing is cleared or read.
                    readingErrorMessageLbl.Text = Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    return;

                }
            }
        }

        /// <summary>
        /// Builds the energy, snapshot and maximum demand masks from the current selections into
        /// the panel meter's configuration. It then checks that each supported prerequisite section
        /// is configured, asks for confirmation, and writes the energy and LED configuration. The
        /// masks are stored before the checks, so they stay updated even when a check stops the
        /// apply.
        /// </summary>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            bool returnValue = false;
            bool writeAttempted = false;
            ushort _snapshotApplyMask = 0;
            ushort _energyRegisterMask = 0;
            ushort _maximumDemandMask = 0;

            List<int> result = new List<int>();
            readingErrorMessageLbl.Visible = false;

            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = Visible;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception exec)
            {
                objMeterInformation = null;
                readingErrorMessageLbl.Text = exec.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    foreach (object o in energySelectionLbx.CheckedItems)
                    {
                        result.Add(energySelectionLbx.Items.IndexOf(o));
                    }

                    // Apply mask from checked list positions, bits 0..15 only; positions 0 and 1
                    // give 3.
                    foreach (int _index in result)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (_index == i)
                            {
                                _snapshotApplyMask = (ushort)(_snapshotApplyMask | 1 << i);
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask = _snapshotApplyMask;
                    // Same 30-minute step count as in the hide branch; 12:00 gives 720 / 30 = 24.
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotTime = (short)(Convert.ToInt16(Convert.ToInt64((dataLoggingTimeDtp.Value.Subtract(Convert.ToDateTime("00:00:00 AM")).TotalMinutes))) / 30);

                    // Snapshot mask from the checked energies' Modbus bit positions rather than
                    // their list positions.
                    ushort _snapshotMask = 0;
                    foreach (EnergyRegisterHelper item in energySelectionLbx.CheckedItems)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (item.EnergyType.ModbusBitMask == i)
                            {
                                _snapshotMask = (ushort)(_snapshotMask | 1 << i);
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotBitmask = _snapshotMask;

                    // The energy mask covers every selected energy, checked or not.
                    foreach (ELT_Cfg_o_EnergyRegisterChannels _naeType in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (_naeType.ModbusBitMask == i)
                            {
                                _energyRegisterMask = (ushort)(_energyRegisterMask | 1 << i);
                                break;
                            }
                        }
                    }

                    _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = _energyRegisterMask;

                    // Maximum demand mask from the indices kept in the MaxDemand configuration.
                    foreach (int _index in _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (_index == i)
                            {
                                _maximumDemandMask = (ushort)(_maximumDemandMask | 1 << i);
                                break;
                            }
                        }
                    }

                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask = _maximumDemandMask;

                    
                    // Each prerequisite is skipped when its section number is listed as
                    // unsupported: 2 energy definition, 3 maximum demand, 33 energy snapshot, 10
                    // load profile, 17 metrological LED. The first unmet one is reported, and the
                    // apply stops without writing.
                    if (!words.Contains("2"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Energy Definition section to be able to configure Energy Snapshot";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("3"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Maximum Demand section to be able to configure Energy Snapshot";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("33"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Energy Snapshot section to be able to configure Energy Snapshot";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("10"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Load Profile section to be able to configure Energy Snapshot";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("17"))
                    {
                        // An LED code of FF counts as not configured.
                        if (_panelMeter.LedModbusConfiguration.MetroLEDCode == "FF")
                        {
                            readingErrorMessageLbl.Text = "Configure Metrological LED section to be able to configure Energy Snapshot";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    try
                    {
                        // The conditions are checked again here; when they do not hold, no dialog
                        // is shown and the failure message below appears.
                        if (!words.Contains("3"))
                        {
                            if ((_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0) && (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask != 0) && (_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0) && (words.Contains("10") || _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0) && (_panelMeter.LedModbusConfiguration.MetroLEDCode != "FF"))
                            {
                                DialogResult dialogResult;
                                // Every product is asked to confirm. Products 000, 447 and 448
                                // must also confirm a second, energy configuration warning, and
                                // only two Yes answers lead to a write.
                                if (_panelMeter.ProductId != "000" && _panelMeter.ProductId != "447" && _panelMeter.ProductId != "448")
                                {
                                    dialogResult = System.Windows.Forms.MessageBox.Show(Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    dialogResult = System.Windows.Forms.MessageBox.Show(Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        dialogResult = System.Windows.Forms.MessageBox.Show(Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    }
                                }

                                if (dialogResult == DialogResult.Yes)
                                {
                                    // returnValue is true only when both the energy and the LED
                                    // writes succeed.
                                    writeAttempted = true;
                                    returnValue = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                                    // The LED write is made even when the energy write returned
                                    // false; &= only combines the two results.
                                    Thread.Sleep(500);
                                    returnValue &= _panelMeter.ApplicationController.PerformLEDConfig(_panelMeter.LedModbusConfiguration);
                                }
                            }
                        }
                        else
                        {
                            // With maximum demand unsupported, its mask is not required, and the
                            // dialog text refers to the supported sections only.
                            if ((_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0) && (_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0) && (words.Contains("10") || _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0) && (_panelMeter.LedModbusConfiguration.MetroLEDCode != "FF"))
                            {
                                DialogResult dialogResult;
                                if (_panelMeter.ProductId != "000" && _panelMeter.ProductId != "447" && _panelMeter.ProductId != "448")
                                {
                                    dialogResult = System.Windows.Forms.MessageBox.Show(Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    dialogResult = System.Windows.Forms.MessageBox.Show(Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    if (dialogResult == DialogResult.Yes)
                                    {
                                        dialogResult = System.Windows.Forms.MessageBox.Show(Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    }
                                }

                                if (dialogResult == DialogResult.Yes)
                                {
                                    writeAttempted = true;
                                    returnValue = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                                    Thread.Sleep(500);
                                    returnValue &= _panelMeter.ApplicationController.PerformLEDConfig(_panelMeter.LedModbusConfiguration);
                                }
                            }
                        }

                        // A declined dialog also leaves returnValue false and shows the failure
                        // message.
                        if (returnValue)
                        {
                            // Success Message
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                            readingErrorMessageLbl.Text = Resources.EnergyConfigSuccessful + DateTime.Now.ToString();
                            readingErrorMessageLbl.Visible = true;
                        }
                        else
                        {
                            // Failure Message
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            readingErrorMessageLbl.Text = "Configuration could not be performed";
                            // After a failed write the energy mask is zeroed, so
                            // UpdateDataOnReadConfig will not decode this configuration the next
                            // time the frame is shown. A declined dialog leaves the mask
                            // unchanged.
                            if (writeAttempted)
                                _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;
                            readingErrorMessageLbl.Visible = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                        readingErrorMessageLbl.Text = "Energy dependent configuration failed. " + ex.Message;
                        readingErrorMessageLbl.Visible = true;
                        return;
                    }
                }
                else
                {
                    readingErrorMessageLbl.Text = Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    return;

                }
            }
        }

        /// <summary>
        /// Re-evaluates the buttons and the change flag after a mouse release in the list.
        /// </summary>
        private void energySelectionLbx_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Re-evaluates the buttons and the change flag after a key release in the list.
        /// </summary>
        private void energySelectionLbx_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Checks every item, then updates the buttons and the change flag.
        /// </summary>
        private void selectAllBtn_Click(object sender, EventArgs e)
        {
            for(int i = 0; i < this.energySelectionLbx.Items.Count; i++)
            {
                this.energySelectionLbx.SetItemChecked(i, true);
            }
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Unchecks every item, then updates the buttons and the change flag.
        /// </summary>
        private void deselectAllBtn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.energySelectionLbx.Items.Count; i++)
            {
                this.energySelectionLbx.SetItemChecked(i, false);
            }
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// Turns the up-down picker's one-minute steps into 30-minute steps. A minute change
        /// against the last accepted value is read as a direction: from 01:30, up gives 01:31,
        /// replaced by 02:00, and down gives 01:29, replaced by 01:00. Hour edits keep the minute
        /// and pass through unchanged.
        /// </summary>
        private void dataLoggingTimeDtp_ValueChanged(object sender, EventArgs e)
        {
            // Assignments to Value inside this block raise ValueChanged again; the nested call
            // skips the stepping and only runs CheckForChanges.
            if (!_isChanging)
            {
                _isChanging = true;
                if (!(dataLoggingTimeDtp.Value.Minute == _currentDatetimeValue.Minute))
                {
                    // From a whole hour, a down step wraps the minute field to 59 without changing
                    // the hour, such as 01:00 to 01:59, so it is treated as down and becomes
                    // 00:30. From 00:00 the result would be yesterday's 23:30, which is moved to
                    // today.
                    if ((dataLoggingTimeDtp.Value.Minute > _currentDatetimeValue.Minute) && (_currentDatetimeValue.Minute == 0) && (dataLoggingTimeDtp.Value.Minute == 59))
                    {
                        dataLoggingTimeDtp.Value = _currentDatetimeValue.AddMinutes(-30);
                        // Going back past midnight wraps to 23:30 today. This compares against
                        // today's date, so it assumes the picker's date part is today.
                        if (dataLoggingTimeDtp.Value < DateTime.Today)
                        {
                            dataLoggingTimeDtp.Value = dataLoggingTimeDtp.Value.AddDays(1);
                        }
                    }
                    else if (dataLoggingTimeDtp.Value.Minute > _currentDatetimeValue.Minute)
                    {
                        // Up from 23:30 reaches tomorrow's 00:00, which is moved back to today's
                        // midnight.
                        dataLoggingTimeDtp.Value = _currentDatetimeValue.AddMinutes(30);
                        if (dataLoggingTimeDtp.Value >= DateTime.Today.AddDays(1))
                        {
                            dataLoggingTimeDtp.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // Down step; 00:30 going to 00:29 becomes 00:00.
                        dataLoggingTimeDtp.Value = _currentDatetimeValue.AddMinutes(-30);
                        if (dataLoggingTimeDtp.Value >= DateTime.Today.AddDays(1))
                        {
                            dataLoggingTimeDtp.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 0, 0, 0);
                        }
                    }
                }
                // The stepped value becomes the base for the next comparison.
                _currentDatetimeValue = dataLoggingTimeDtp.Value;
                _isChanging = false;
            }
            // Runs on every change, nested ones included.
            CheckForChanges(sender, e);
        }

        /// <summary>
        /// On the last section, moves on by clicking the plug-in stored in the save-configuration
        /// menu item's Tag; otherwise clicks the plug-in of the next tree node.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            if (treeNode.NextNode == null)
            {
                CeweMCPlugIn item = (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
                item.DoClick(e);
            }
            else
            {
                CeweMCPlugIn plugIn = treeNode.NextNode.Tag as CeweMCPlugIn;
                plugIn.DoClick(e);
            }
        }

        /// <summary>
        /// The button is visible only when a previous node exists, as set in the Load handler.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            CeweMCPlugIn plugIn = treeNode.PrevNode.Tag as CeweMCPlugIn;
            plugIn.DoClick(e);
        }

        /// <summary>
        /// Finds the product matching the panel meter's id, records its unsupported section numbers
        /// and builds energySelections from its energy register section. Every channel takes the
        /// class type of the section's first energy class type.
        /// </summary>
        private void EnergySnapshotConfigFrame_Load(object sender, EventArgs e)
        {
            previousBtn.Visible = (treeNode.PrevNode != null);
            nextBtn.Visible = true;
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {
                    string notsupportedsection = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].NotSupportedSection.ToString();
                    // Split on commas without trimming; 3,10 gives 3 and 10.
                    words = notsupportedsection.Split(',');
                    for (int j = 0; j < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections.Count; j++)
                    {
                        // For each energy register channel, a configuration object is filled from
                        // the options and wrapped in a helper. This loop's order fixes the order
                        // used to match masks.
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.EnergyRegister))
                        {
                            ConfigOptionProvider.EnergyRegisterSection energyRegisters = (ConfigOptionProvider.EnergyRegisterSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            for (int energyChannel = 0; energyChannel < energyRegisters.Channel.Count; energyChannel++)
                            {
                                ELT_Cfg_o_EnergyRegisterChannels channel = new ELT_Cfg_o_EnergyRegisterChannels();
                                channel.ClassType = energyRegisters.EnergyClassType[0].Code;
                                channel.Code = energyRegisters.Channel[energyChannel].Code.ToString();
                                channel.Description = energyRegisters.Channel[energyChannel].Description.ToString();
                                channel.Annunciator = energyRegisters.Channel[energyChannel].Annunciator;
                                channel.Index = energyRegisters.Channel[energyChannel].Index;
                                channel.ModbusBitMask = energyRegisters.Channel[energyChannel].ModbusBitMask;
                                channel.TypeCategory = energyRegisters.Channel[energyChannel].TypeCategory;

                                this.energySelections.Add(new EnergyRegisterHelper(channel));
                            }
                        }
                        // The snapshot section supplies MaximumChannelsSupported.
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.EnergyChannelSnapshots))
                        {
                            ConfigOptionProvider.EnergyChannelSnapshotsSection energyregisterSnapshotsSection = (ConfigOptionProvider.EnergyChannelSnapshotsSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            MaximumChannelsSupported = energyregisterSnapshotsSection.MaximumEnergyChannelsSupported;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return checks and Delete unchecks the selected item; any key then refreshes the buttons
        /// and the change flag.
        /// </summary>
        private void energySelectionLbx_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.energySelectionLbx.SelectedItem != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.energySelectionLbx.SetItemChecked(this.energySelectionLbx.Items.IndexOf(this.energySelectionLbx.SelectedItem), true);
                }
                if (e.KeyCode == Keys.Delete)
                {
                    this.energySelectionLbx.SetItemChecked(this.energySelectionLbx.Items.IndexOf(this.energySelectionLbx.SelectedItem), false);
                }
            }


            this.CheckForChanges(sender, e);
        }

        #endregion Event_Handlers_&_Private_Methods
    }
}
