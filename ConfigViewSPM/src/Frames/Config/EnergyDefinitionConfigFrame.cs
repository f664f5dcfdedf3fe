using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Evnevio.Mathematics;
using System.Drawing;
using ESL.EliteConfigLibrary;
using System.Collections;
using ESL.Hawk;
using System.Linq;
using System.ComponentModel;
using Secure.Commissioning;
using JalnoDor;
using System.Threading;

namespace ConfigViewSPM.Frames.Config
{
    /// <summary>
    /// Energy Definition Configuration
    /// </summary>
    public partial class EnergyDefinitionConfigFrame : BaseConfigFrame
    {
        ListBox _activeListBox = null;
        string[] words;
        bool _hasChanges = false;
        PanelMeter _panelMeter = null;
        PanelMeterFrame _panelMeterFrame = null;

        // Creating an instance of the created class to hold all the energy definitions
        List<EnergyRegisterHelper> energySelections = new List<EnergyRegisterHelper>();
        MBS_o_MeterGeneralInformation objMeterInformation = null;
        MeterGeneralInformationForm meterGeneralInfoForm = null;
        private MBS_o_EnergyDependentConfigData _energyConfigInfo = new MBS_o_EnergyDependentConfigData();
        /// <summary>
        /// Initializes a new instance of the EnergyDefinitionConfigFrame class
        /// </summary>
        /// <param name="panelMeterFrame">Connection information of the current meter which is connected</param>
        public EnergyDefinitionConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();//Initializes the form's components
        }

        #region Event Handlers

        /// <summary>
        /// Called when energy definition tab is loaded/changed with new values on preselection of meter value
        /// Enables/Disables the Read and Previous buttons based on the selection.
        /// Displays the Energy quadrant based on the energy type selected
        /// Calls InitializeListBoxes ()
        /// Calls UpdateListBoxes () 
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void EnergyDefinitionConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                Point pt = applyBtn.Location;
                pt.X = Size.Width - 120;
                applyBtn.Location = pt;
                pt = readBtn.Location;
                pt.X = Size.Width - 237;
                readBtn.Location = pt;
                readBtn.Enabled = true;
                readingErrorMessageLbl.Visible = false;
                rdBtnSet_CheckedChanged(sender, e);
                UpdateQuadrantInformation(null);
                InitializeListBoxes();
                UpdateListBoxes();
                // A nonzero energy bitmask means a configuration was read from or written to the
                // meter earlier, so the selection is rebuilt from that bitmask and not only from
                // the stored list.
                if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0)//update from master meter only if meter is configured
                {
                    UpdateForReadModbusConfigInfo(_panelMeter.EnergyDefModbusConfiguration);
                }
                EnableDisableSetRbn();
            }
            else
            {
                // Runs when the page is hidden. Only unsaved edits need to be pushed into the
                // shared configuration.
                if (_hasChanges)
                {
                    // Captures the order shown in the list view before UpdateSelectedEnergyLists
                    // runs, so it can be compared with the list that call leaves behind and then
                    // stored.
                    List<ELT_Cfg_o_EnergyRegisterChannels> oldSelected = new List<ELT_Cfg_o_EnergyRegisterChannels>();
                    foreach (ListViewItem item in selectedEnergiesLvw.Items)
                    {
                        EnergyRegisterHelper energy = item.Tag as EnergyRegisterHelper;
                        if (energy != null)
                        {
                            oldSelected.Add(energy.EnergyType);
                        }
                    }
                    _panelMeter.UpdateSelectedEnergyLists();

                    ushort bitMask = 0;

                    foreach (ListViewItem item in selectedEnergiesLvw.Items)
                    {
                        EnergyRegisterHelper maxD = item.Tag as EnergyRegisterHelper;
                        for (int i = 0; i < 16; i++)
                        {
                            if (maxD.EnergyType.ModbusBitMask == i)
                            {
                                bitMask |= (ushort)(1 << i);
                                break;
                            }
                        }
                    }
                    // isSelected ends up true only when the stored list is empty, or when it has
                    // the same length and the same Description at every position as the list view.
                    // A different order counts as a change.
                    bool isSelected = false;
                    if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count != 0)
                    {
                        if (oldSelected.Count != _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count)
                        {
                            isSelected = false;
                        }
                        else
                        {
                            for (int index = 0; index < oldSelected.Count; index++)
                            {
                                // The comparison is by position. For example, [A, B] against [B,
                                // A] fails at index 0 and the dependent sections are reset.
                                if (oldSelected[index].Description == _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies[index].Description)
                                {
                                    isSelected = true;
                                }
                                else
                                {
                                    isSelected = false;
                                    break;
                                }
                            }
                        }
                    }
                    else //no energies selected
                    {
                        isSelected = true;
                    }
                    // A different selection makes the bit positions used by the maximum demand,
                    // snapshot, load survey, LED and output sections stale, so all of them are
                    // cleared and the user has to configure them again.
                    if (!isSelected)
                    {
                        _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;
                        _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDBitMask = 0;
                        _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotBitmask = 0;
                        _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask = 0;
                        // "FF" is the value that applyBtn_Click treats as "Metrological LED
                        // section not configured".
                        _panelMeter.LedModbusConfiguration.MetroLEDCode = "FF";
                        _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
                        _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();
                        _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount = 0;
                        _panelMeter.PanelMeterConfiguration.MetroLED.Code = "FF";
                        // Replaced with a new four-byte array, so every load survey energy bit is
                        // zero.
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.LSEnergyBitMask = new byte[4];
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Clear();
                        _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Clear();
                        _panelMeter.PanelMeterConfiguration.ModuleConfig.AlarmAndControlOutput.Clear();
                        _panelMeter.PanelMeterConfiguration.ModuleConfig.PulseOutputs2.Clear();
                    }
                    // The list view order becomes the stored selection whether or not the
                    // dependent sections were reset.
                    _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies = oldSelected;
                    // Tells the owning meter whether this section, keyed by the frame's Name, has
                    // edits that are not yet saved.
                    _panelMeter.ConfigurationHasChanged[Name] = _hasChanges;
                }
            }
        }

        /// <summary>
        /// Called when a energy is cleared inside the Selected energies list box to add the energy into the respective lists
        /// </summary>
        /// <param name="index">Index of the selected energy</param> 
        void GetEnergyListOnReadConfiguration(int index)
        {

            // Rebuilds the selection from a bit position read from the meter. The index is
            // compared with ModbusBitMask, which holds a bit number from 0 to 15 and not a mask.
            lstBxActiveEnergy.Items.Clear();
            lstBxApparentEnergy.Items.Clear();
            lstBxAbsoluteReactive.Items.Clear();
            lstBxSet1.Items.Clear();
            lstBxSet2.Items.Clear();
            foreach (EnergyRegisterHelper energyitem in energySelections)
            {
                // Only the first catalogue entry with this bit number is added. A bit with no
                // matching entry adds nothing.
                if (index == energyitem.EnergyType.ModbusBitMask)
                {
                    AddItemInListView(energyitem);
                    break;
                }
            }

            // The supported lists are refilled afterwards so the energy just added no longer shows
            // as available.
            UpdateListBoxes();
            CheckForChanges();
        }

        /// <summary>
        /// Clears the list items inside the listboxes
        /// Clears the listview Energies
        /// Checks which all items has to be added in the list view
        /// </summary>
        private void InitializeListBoxes()
        {
            lstBxActiveEnergy.Items.Clear();
            lstBxApparentEnergy.Items.Clear();
            lstBxAbsoluteReactive.Items.Clear();
            lstBxSet1.Items.Clear();
            lstBxSet2.Items.Clear();
            // Rebuilds the list view from the stored selection, then refills the supported lists
            // with everything not selected.
            List<EnergyRegisterHelper> inits = new List<EnergyRegisterHelper>();
            selectedEnergiesLvw.Items.Clear();
            foreach (ELT_Cfg_o_EnergyRegisterChannels EnergyitemSource in _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies)
            {
                EnergyRegisterHelper Energy = new EnergyRegisterHelper(EnergyitemSource);
                //Update modbus bit mask and type category as the list might contain Type without Modbus mask and type category as they are not configured by config tool but by the meter co
                foreach (EnergyRegisterHelper EnergyitemSource1 in energySelections)
                {
                    // Entries are matched by Code. A stored energy whose Code is missing from this
                    // product's catalogue keeps its own Description, bit number and category.
                    if (Energy.EnergyType.Code == EnergyitemSource1.EnergyType.Code)
                    {
                        Energy.EnergyType.Description = EnergyitemSource1.EnergyType.Description;
                        Energy.EnergyType.ModbusBitMask = EnergyitemSource1.EnergyType.ModbusBitMask;
                        Energy.EnergyType.TypeCategory = EnergyitemSource1.EnergyType.TypeCategory;
                        break;
                    }
                }
                inits.Add(Energy);

                AddItemInListView(Energy);
            }
            // Must run after the list view is filled, because UpdateListBoxes excludes whatever is
            // selected there.
            UpdateListBoxes();
        }

        /// <summary>
        /// Clears the list items inside the different listboxes which are to be filled
        /// Gets all the energy items and checks whether to add it to the respective list
        /// </summary>
        private void UpdateListBoxes()
        {
            // The supported lists are always rebuilt from the full catalogue and not edited in
            // place. This keeps them free of duplicates and in catalogue order.
            lstBxActiveEnergy.Items.Clear();
            lstBxApparentEnergy.Items.Clear();
            lstBxAbsoluteReactive.Items.Clear();
            lstBxSet1.Items.Clear();
            lstBxSet2.Items.Clear();
            foreach (EnergyRegisterHelper Energy in energySelections)
            {
                if (!IsSelected(Energy))
                {
                    AddItemInListBox(Energy);
                }
            }
        }

        /// <summary>
        /// Check conditon if the EnergyType is selected
        /// </summary>
        /// <param name="energyType">Energy Register difinition HComboBoxItem</param>
        /// <returns>true or false</returns>
        bool IsSelected(EnergyRegisterHelper energyType)
        {
            // Selection is identified by Code, not by object identity. This matters because
            // InitializeListBoxes creates new helper objects for the stored selection.
            foreach (ListViewItem item in selectedEnergiesLvw.Items)
            {
                EnergyRegisterHelper SI = item.Tag as EnergyRegisterHelper;
                if (SI != null && SI.EnergyType.Code == energyType.EnergyType.Code)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks for the start of their code to see where to add the energy item in the list
        /// </summary>
        /// <param name="energy"> add item in listview </param>
        void AddItemInListView(EnergyRegisterHelper energy)
        {
            // A null energy is ignored. This can come from an item that is not an
            // EnergyRegisterHelper.
            if (energy != null)
            {
                // A Set 1 reactive code disables Set 2, and a Set 2 code disables Set 1, so the
                // two reactive sets are never selected together. Other codes leave the radio
                // buttons as they are.
                switch (energy.EnergyType.Code)
                {
                    case "95":
                    case "96":
                    case "97":
                    case "98":
                        rdBtnSet1.Enabled = true;
                        rdBtnSet2.Enabled = false;
                        break;
                    case "91":
                    case "92":
                        rdBtnSet1.Enabled = false;
                        rdBtnSet2.Enabled = true;
                        break;
                }

                // The new item first goes to the end. With three items already listed it gets
                // channel 4.
                energy.Channel = selectedEnergiesLvw.Items.Count + 1; // Position according to the index + 1
                selectedEnergiesLvw.Items.Add(energy);
                List<EnergyRegisterHelper> inits = new List<EnergyRegisterHelper>();
                foreach (ListViewItem item in selectedEnergiesLvw.Items)
                {
                    EnergyRegisterHelper Energy = item.Tag as EnergyRegisterHelper;
                    inits.Add(Energy);
                }

                //To Promote the added variants to the correct position
                int ch = 1;
                // With more than one item, the whole list is re-added in catalogue order
                // (energySelections) and channels are renumbered from 1. For example, if the
                // catalogue order is A, B, C and the user adds C then A, the list becomes A=1,
                // C=2. The order therefore never depends on the order in which items were added.
                if (!(inits.Count == 1))
                {
                    selectedEnergiesLvw.Items.Clear();
                    foreach (EnergyRegisterHelper init in energySelections)
                    {
                        for (int i = 0; i < inits.Count; i++)
                        {
                            // Items are matched to the catalogue by Description. An item whose
                            // Description is not in the catalogue is dropped from the list view at
                            // this point.
                            if (inits[i].EnergyType.Description == init.EnergyType.Description)
                            {
                                inits[i].Channel = ch;
                                selectedEnergiesLvw.Items.Add(inits[i]);
                                ch++;
                                break;
                            }
                        }

                    }
                }


            }
        }

        /// <summary>
        /// Checks for the start of their code to see where to add the energy item in the list(not listview)
        /// </summary>
        /// <param name="energy">add item in listbox</param>
        void AddItemInListBox(EnergyRegisterHelper energy)
        {
            // Routes an energy back to its supported list by Code. Any code not listed here goes
            // to the active energy list. The Contains check stops duplicates when this runs more
            // than once.
            switch (energy.EnergyType.Code)
            {
                case "A1":
                case "A5":
                case "D8":
                    if (!lstBxApparentEnergy.Items.Contains(energy)) lstBxApparentEnergy.Items.Add(energy);
                    break;
                case "DA":
                case "D9":
                    if (!lstBxAbsoluteReactive.Items.Contains(energy)) lstBxAbsoluteReactive.Items.Add(energy);
                    break;
                case "91":
                case "92":
                    if (!lstBxSet2.Items.Contains(energy)) lstBxSet2.Items.Add(energy);
                    break;
                case "95":
                case "96":
                case "97":
                case "98":
                    if (!lstBxSet1.Items.Contains(energy)) lstBxSet1.Items.Add(energy);
                    break;
                default:
                    if (!lstBxActiveEnergy.Items.Contains(energy)) lstBxActiveEnergy.Items.Add(energy);
                    break;
            }
        }

        /// <summary>
        /// Remove the items from the difference listboxes based on the item in selected energy list,
        /// invokes other functions
        /// </summary>
        void RemoveSelectedFromSupportedLists()
        {
            // Takes every energy already in the list view out of all five supported lists,
            // whichever list it came from.
            foreach (ListViewItem item in selectedEnergiesLvw.Items)
            {
                EnergyRegisterHelper energy = item.Tag as EnergyRegisterHelper;
                RemoveSelectedFromSupportedLists(energy);
            }
        }

        /// <summary>
        /// Functions for Removing the Selected energies from the Supported energies list
        /// </summary>
        /// <param name="energy">Instance of the EnergyRegisterHelper Class</param>
        void RemoveSelectedFromSupportedLists(EnergyRegisterHelper energy)
        {
            // Remove on a list that does not hold the item does nothing, so all five lists can be
            // tried.
            if (energy != null)
            {
                lstBxActiveEnergy.Items.Remove(energy);
                lstBxApparentEnergy.Items.Remove(energy);
                lstBxAbsoluteReactive.Items.Remove(energy);
                lstBxSet1.Items.Remove(energy);
                lstBxSet2.Items.Remove(energy);
            }
        }


        /// <summary>
        /// Adding the Energies selected in the Supported Energies into Selected Energies list
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void addBtn_Click(object sender, EventArgs e)
        {
            // _activeListBox is the last supported list that lost focus (see energiesLbx_Leave).
            // Clicking this button is what moved the focus, so this tells which list's selection
            // to add. If it is null, nothing is added.
            if (_activeListBox != null)
            {
                if (_activeListBox == lstBxActiveEnergy)
                {
                    foreach (object item in lstBxActiveEnergy.SelectedItems)
                    {
                        EnergyRegisterHelper energy = item as EnergyRegisterHelper;
                        AddItemInListView(energy);
                        // Any change to the selection clears the meter bitmasks, so the dependent
                        // sections have to be set up again before an apply.
                        ClearModbusConfigObjects();
                    }
                }

                else if (_activeListBox == lstBxApparentEnergy)
                {
                    foreach (object item in lstBxApparentEnergy.SelectedItems)
                    {
                        EnergyRegisterHelper energy = item as EnergyRegisterHelper;
                        AddItemInListView(energy);
                        ClearModbusConfigObjects();
                    }
                }

                else if (_activeListBox == lstBxAbsoluteReactive)
                {
                    foreach (object item in lstBxAbsoluteReactive.SelectedItems)
                    {
                        EnergyRegisterHelper energy = item as EnergyRegisterHelper;
                        AddItemInListView(energy);
                        ClearModbusConfigObjects();
                    }
                }
                else if (_activeListBox == lstBxSet1)
                {
                    foreach (object item in lstBxSet1.SelectedItems)
                    {
                        EnergyRegisterHelper energy = item as EnergyRegisterHelper;
                        AddItemInListView(energy);
                        ClearModbusConfigObjects();
                    }

                }
                else if (_activeListBox == lstBxSet2)
                {
                    foreach (object item in lstBxSet2.SelectedItems)
                    {
                        EnergyRegisterHelper energy = item as EnergyRegisterHelper;
                        AddItemInListView(energy);
                        ClearModbusConfigObjects();
                    }
                }

            }

            // Runs even when nothing was added, so the supported lists always match the list view.
            RemoveSelectedFromSupportedLists();

            // Reset so a second click without a new selection in a supported list adds nothing.
            _activeListBox = null;
            CheckForChanges();
            UpdateQuadrantInformation(null);
        }

        /// <summary>
        /// Gets the index of listview items and updates the channels of the respective Energies
        /// </summary>
        void UpdateChannelInformation()
        {
            foreach (ListViewItem item in selectedEnergiesLvw.Items)
            {
                EnergyRegisterHelper energy = item.Tag as EnergyRegisterHelper;
                if (energy != null)
                {
                    // Channel numbers follow list position, starting at 1, and the first column
                    // shows the same number.
                    energy.Channel = item.Index + 1;// Position according to the index + 1
                    item.Text = energy.Channel.ToString();//Serial number column
                }
            }
        }

        /// <summary>
        /// Remove all the selected Energies from the Selected list and add it to the respective lists
        /// calls the respective Function
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void removeBtn_Click(object sender, EventArgs e)
        {
            // Each removed energy is returned to its supported list before the items are deleted,
            // while the Tag objects are still reachable through SelectedItems.
            foreach (ListViewItem item in selectedEnergiesLvw.SelectedItems)
            {
                EnergyRegisterHelper energy = item.Tag as EnergyRegisterHelper;
                if (energy != null)
                {
                    AddItemInListBox(energy);
                }
            }

            // Removing from the highest selected index first keeps the lower indices in
            // SelectedIndices valid. Removing from the front would shift the later positions.
            for (int i = selectedEnergiesLvw.SelectedIndices.Count - 1; i >= 0; i--) // Start from the behind
            {
                selectedEnergiesLvw.Items.RemoveAt(selectedEnergiesLvw.SelectedIndices[i]);
                ClearModbusConfigObjects();
            }
            // The supported lists are rebuilt and the channels renumbered so the remaining items
            // read 1..n again.
            UpdateListBoxes();
            UpdateChannelInformation();
            UpdateQuadrantInformation(null);
            CheckForChanges();
            EnableDisableSetRbn();
        }

        /// <summary>
        /// Clears the Energy Modbus bit Mask if it is non zero
        /// </summary>
        void ClearModbusConfigObjects()
        {
            // Clears the meter masks for energy, maximum demand, snapshot and load survey, and
            // sets the LED code back to "FF". After that, VisibleChanged no longer reloads from
            // the meter, and applyBtn_Click asks for those sections to be set up again. When the
            // energy mask is already zero, nothing else is touched.
            if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0)
            {
                _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;
                _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDBitMask = 0;
                _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotBitmask = 0;
                _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask = 0;
                _panelMeter.LedModbusConfiguration.MetroLEDCode = "FF";
            }
        }

        /// <summary>
        /// Checks for any changes on the SelectedEnergies Listview
        /// </summary>
        void CheckForChanges()
        {
            List<ELT_Cfg_o_EnergyRegisterChannels> oldSelected = new List<ELT_Cfg_o_EnergyRegisterChannels>();
            // Apply is enabled only while at least one energy is selected.
            if (selectedEnergiesLvw.Items.Count != 0)
            {
                applyBtn.Enabled = true;
            }
            else
            {
                applyBtn.Enabled = false;
            }
            // A different count is a change without a further check.
            if (_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Count != selectedEnergiesLvw.Items.Count)
            {
                _hasChanges = true;
            }
            else
            {
                foreach (ListViewItem item in selectedEnergiesLvw.Items)
                {
                    EnergyRegisterHelper energy = item.Tag as EnergyRegisterHelper;
                    if (energy != null)
                    {
                        oldSelected.Add(energy.EnergyType);
                    }
                }
                // SequenceEqual is order-sensitive and compares with the EnergyType objects'
                // Equals, so moving an item up or down also counts as a change.
                _hasChanges = !oldSelected.SequenceEqual(_panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies);
            }
        }

        /// <summary>
        /// Called when the Read Button in the left bottom is clicked
        /// Updates the Controls with the Modbus Config obtained from the Meter
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        protected override void readBtn_Click(object sender, EventArgs e)
        {
            MBS_o_ConfigMetroLED ledConfigInfo = new MBS_o_ConfigMetroLED();
            readingErrorMessageLbl.Visible = false;
            //"Meter locked" check ---check done to find the whether meter is opened to select multiple units for communication
            try
            {
                // Reading the general information first checks that a meter answers, and gives the
                // product code for the variant check below. An error text or an exception is shown
                // in red, and objMeterInformation is cleared so no read follows.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    objMeterInformation = null;
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = Visible;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }

            }
            catch (Exception ex)
            {
                objMeterInformation = null;
                readingErrorMessageLbl.Text = ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {
                //Product Variant Check
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    // The stored energy, maximum demand, snapshot and load survey selections are
                    // emptied before the meter is read, because they are rebuilt from what the
                    // meter returns.
                    _panelMeter.PanelMeterConfiguration.EnergyDef.SelectedEnergies.Clear();
                    _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.EnergyCount = 0;
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.InstParamList.Clear();
                    _panelMeter.PanelMeterConfiguration.LoadSurvey.NonElecParamList.Clear();
                    readingErrorMessageLbl.Visible = false;
                    try
                    {
                        // The energy-dependent data and the LED data are fetched as two separate
                        // requests, with a 500 ms pause between them on the UI thread.
                        _energyConfigInfo = _panelMeter.ApplicationController.GetEnergyDependentConfigInfo();
                        Thread.Sleep(500);
                        ledConfigInfo = _panelMeter.ApplicationController.GetLedConfigInfo();
                        // The list view is emptied before the read data is applied. If the read
                        // data fails the bitmask checks in UpdateForReadModbusConfigInfo, the page
                        // is left with no selection.
                        selectedEnergiesLvw.Items.Clear();
                        UpdateListBoxes();
                        if (_energyConfigInfo != null)
                        {
                            // The read data replaces the meter's Modbus configuration object as a
                            // whole, so the later apply sends back the values that were read.
                            _panelMeter.EnergyDefModbusConfiguration = _energyConfigInfo;
                            UpdateForReadModbusConfigInfo(_energyConfigInfo);
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigReadSuccessful + DateTime.Now;
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                        }
                        if (ledConfigInfo != null)
                        {
                            _panelMeter.PanelMeterConfiguration.MetroLED.Code = ledConfigInfo.MetroLEDCode;
                            _panelMeter.PanelMeterConfiguration.MetroLED.LEDMaskCode = ledConfigInfo.MetroLedMaskCode;
                        }
                        EnableDisableSetRbn();
                    }
                    catch (Exception ex)
                    {
                        readingErrorMessageLbl.Text = ex.Message;
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Called when the section is opened / when read button is clicked
        /// Updates the Energies in the Selected Energies after getting the Modbus Config from the meter
        /// </summary>
        /// <param name="energyConfigData">MBS_o_EnergyDependentConfigData</param>
        void UpdateForReadModbusConfigInfo(MBS_o_EnergyDependentConfigData energyConfigData)
        {
            // words holds the section numbers this product does not support. When section "3" is
            // unsupported, a zero maximum demand mask does not block the reload. Otherwise all
            // four masks must be nonzero.
            if (!words.Contains("3"))
            {
                if (energyConfigData.MbsEDConfig.EnergyBitMask != 0 && energyConfigData.MbsMDConfig.MDBitMask != 0 && energyConfigData.MbsSnapshotConfig.SnapshotBitmask != 0 && energyConfigData.MbsLoadSurveyConfig.ParameterBitmask != 0)
                {
                    UpdateValues(energyConfigData);
                }
            }
            else
            {
                if (energyConfigData.MbsEDConfig.EnergyBitMask != 0 && energyConfigData.MbsSnapshotConfig.SnapshotBitmask != 0 && energyConfigData.MbsLoadSurveyConfig.ParameterBitmask != 0)
                {
                    UpdateValues(energyConfigData);
                }
            }
        }

        /// <summary>
        /// To Update the Controls after getting the data from the Meter
        /// </summary>
        /// <param name="energyConfigData">MBS_o_EnergyDependentConfigData</param>
        void UpdateValues(MBS_o_EnergyDependentConfigData energyConfigData)
        {

            // Splits the 16-bit energy mask into bit numbers, lowest bit first. BitConverter gives
            // little-endian bytes and BitArray numbers bits from the lowest bit of the first byte.
            // For example, a mask of 0x0005 gives [0, 2].
            List<int> list = new List<int>();
            selectedEnergiesLvw.Items.Clear();
            byte[] bytearray_EDBit = BitConverter.GetBytes(energyConfigData.MbsEDConfig.EnergyBitMask);
            BitArray reg_EDBit = new BitArray(bytearray_EDBit);
            for (int i = 0; i < reg_EDBit.Count; i++)
            {
                if (reg_EDBit[i])
                {
                    list.Add(i);
                }
            }
            // Each bit is added through GetEnergyListOnReadConfiguration. AddItemInListView
            // re-sorts into catalogue order, so the bit order does not decide the final order.
            foreach (int item in list)
            {
                GetEnergyListOnReadConfiguration(item);
            }
        }

        /// <summary>
        /// Called when the Apply button is clicked
        /// Applies on selected meter
        /// Gets Selected Energies list and calculates the bit index and updates it in Modbus config for energy definition
        /// Gets Max Demand list and calculates the bit index and updates it in Modbus config
        /// Gets Snapshot Register list and calculates the bit index and updates it in Modbus config
        /// Gets Load Survey Config and calculates the bit index and updates it in Modbus config
        /// Checks if any are zero show error message for not configuring the respecive sections
        /// Performs Energy and LED Config if no errors in Energy Validity
        /// </summary>
        /// <param name="sender">Caller of the function</param>
        /// <param name="e">Event args carrying additional arguments</param>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // applyEnergyDef is true only when every controller call made below succeeds, and stays
            // false if the user declines a dialog.
            bool applyEnergyDef = false; //variable to check if Apply Energy Definition configuration was completed successfully
            ushort energybitMask = 0;//variable to hold bitmask resulting from the Energies selected
            ushort MDbitMask = 0;//variable to hold the bitmask from maximum demand config
            ushort SnapshotBitMask = 0;//variable to hold bitmask of the snapshot config
            readingErrorMessageLbl.Visible = false;
            try
            {
                // Checking whether Meter is Locked
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorMessageLbl.Visible = Visible;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                objMeterInformation = null;
                readingErrorMessageLbl.Text = ex.Message;
                readingErrorMessageLbl.Visible = true;
                readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {
                //Product Variant Check
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    foreach (ListViewItem item in selectedEnergiesLvw.Items)
                    {
                        EnergyRegisterHelper energy = item.Tag as EnergyRegisterHelper;
                        // Each selected energy sets the bit numbered by its ModbusBitMask. For
                        // example, bit numbers 0 and 3 give 0x0009. A bit number outside 0..15
                        // adds nothing, and two energies sharing a number set one bit.
                        for (int i = 0; i < 16; i++)
                        {
                            if (energy.EnergyType.ModbusBitMask == i)
                            {
                                energybitMask |= (ushort)(1 << i);//consolidates energybitMask 
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = energybitMask;
                    // The maximum demand and snapshot index lists are turned into 16-bit masks in
                    // the same way as the energy mask. They are written to the Apply mask fields,
                    // not to the read-back ones.
                    foreach (int value in _panelMeter.PanelMeterConfiguration.MaxDemand.IndexValue)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (value == i)
                            {
                                MDbitMask |= (ushort)(1 << i);//consolidates MDbitMask 
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask = MDbitMask;
                    foreach (int value in _panelMeter.PanelMeterConfiguration.EgySnapshots.IndexValue)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            if (value == i)
                            {
                                SnapshotBitMask |= (ushort)(1 << i);//consolidates SnapshotBitMask
                                break;
                            }
                        }
                    }
                    _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask = SnapshotBitMask;
                    //Checks to display the error message
                    if (!words.Contains("3"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Maximum Demand section to be able to configure Energy Definition";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("33"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Daily Snapshot section to be able to configure Energy Definition";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("10"))
                    {
                        if (_panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask == 0)
                        {
                            readingErrorMessageLbl.Text = "Configure Load Profile section to be able to configure Energy Definition";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    if (!words.Contains("17"))
                    {
                        // "FF" is the code set whenever the selection changes, so it marks an LED
                        // section that has not been configured since.
                        if (_panelMeter.LedModbusConfiguration.MetroLEDCode == "FF")
                        {
                            readingErrorMessageLbl.Text = "Configure Metrological LED section to be able to configure Energy Definition";
                            readingErrorMessageLbl.Visible = true;
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                    }

                    try //User Confirmation from Config Tool that the settings were applied successfully on the Meter
                    {
                        DialogResult result;
                        //To apply energy definitions
                        if (!words.Contains("3"))
                        {
                            // Same conditions as the checks above, gathered in one place. If any
                            // of them fails, no dialog is shown and nothing is written.
                            if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0 && _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDApplyBitMask != 0 && (words.Contains("33") || _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0) && (words.Contains("10") || _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0) && _panelMeter.LedModbusConfiguration.MetroLEDCode != "FF")
                            {
                                // Products "000", "447" and "448" ask for a second confirmation
                                // after the general warning. Both answers must be Yes before
                                // anything is written.
                                if (_panelMeter.ProductId != "000" && _panelMeter.ProductId != "447" && _panelMeter.ProductId != "448")
                                {
                                    result = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                }
                                else
                                {
                                    result = MessageBox.Show(Properties.Resources.WarningAllSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                    if (result == DialogResult.Yes)
                                    {
                                        result = MessageBox.Show(Properties.Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                    }
                                }

                                if (result == DialogResult.Yes)
                                {
                                    // The energy configuration is written before the LED
                                    // configuration, with a 500 ms pause on the UI thread between
                                    // the two requests.
                                    applyEnergyDef = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                                    Thread.Sleep(500);
                                    applyEnergyDef &= _panelMeter.ApplicationController.PerformLEDConfig(_panelMeter.LedModbusConfiguration);
                                }
                            }
                        }
                        else
                        {
                            // Used when section "3" is unsupported. The maximum demand mask is
                            // left out of the conditions, and the supported-sections warning text
                            // is shown instead.
                            if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0 && (words.Contains("33") || _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotApplyBitMask != 0) && (words.Contains("10") || _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask != 0) && _panelMeter.LedModbusConfiguration.MetroLEDCode != "FF")
                            {
                                if (_panelMeter.ProductId != "000" && _panelMeter.ProductId != "447" && _panelMeter.ProductId != "448")
                                {
                                    result = MessageBox.Show(Properties.Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                }
                                else
                                {
                                    result = MessageBox.Show(Properties.Resources.WarningSupportedSectionConfig, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                    if (result == DialogResult.Yes)
                                    {
                                        result = MessageBox.Show(Properties.Resources.WarningEnergyConfiguration, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                    }
                                }
                                if (result == DialogResult.Yes)
                                {
                                    applyEnergyDef = _panelMeter.ApplicationController.PerformEnergyConfig(_panelMeter.EnergyDefModbusConfiguration);
                                    Thread.Sleep(500);
                                    applyEnergyDef &= _panelMeter.ApplicationController.PerformLEDConfig(_panelMeter.LedModbusConfiguration);
                                }
                            }
                        }
                        if (applyEnergyDef) // Displays success message only when the consolidated configuration values are configured towards the meter successfully
                        {
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigSuccessful + DateTime.Now;
                            readingErrorMessageLbl.Visible = true;
                        }
                        else
                        {
                            readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                            readingErrorMessageLbl.Text = Properties.Resources.EnergyConfigFailed + DateTime.Now;
                            readingErrorMessageLbl.Visible = true;
                        }
                    }

                    catch (Exception ex)
                    {
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                        readingErrorMessageLbl.Text = "Energy dependent configuration failed. " + ex.Message;
                        readingErrorMessageLbl.Visible = true;
                    }
                }
                else
                {
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
        #endregion

        #region Rbn Energy Set

        /// <summary>
        /// To enable/disable the radio buttons based on the Energy code
        /// </summary>
        private void EnableDisableSetRbn()
        {
            // With nothing selected, both reactive sets are available again.
            if (selectedEnergiesLvw.Items.Count == 0)
            {
                rdBtnSet1.Enabled = true;
                rdBtnSet2.Enabled = true;
            }
            // The first selected energy that belongs to Set 1 or Set 2 decides the state: its set
            // is checked and enabled, the other is disabled, and the method returns. Items before
            // it that belong to neither set leave both buttons enabled.
            foreach (ListViewItem item in selectedEnergiesLvw.Items)
            {
                EnergyRegisterHelper energy = item.Tag as EnergyRegisterHelper;
                if (energy != null)
                {
                    switch (energy.EnergyType.Code)
                    {
                        case "95":
                        case "96":
                        case "97":
                        case "98":
                            rdBtnSet1.Enabled = true;
                            rdBtnSet1.Checked = true;
                            rdBtnSet2.Enabled = false;
                            return;
                        case "91":
                        case "92":
                            rdBtnSet1.Enabled = false;
                            rdBtnSet2.Checked = true;
                            rdBtnSet2.Enabled = true;

                            return;
                    }
                    rdBtnSet1.Enabled = true;
                    rdBtnSet2.Enabled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Energy Quadrant Information
        /// </summary>
        /// <param name="Energy">Energy whose quadrants are shown, or null to clear</param>
        private void UpdateQuadrantInformation(EnergyRegisterHelper Energy)
        {
            // Null clears the quadrant display to white. A code with no entry below turns all four
            // quadrants black and clears the text.
            if (Energy == null)
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "";
            }
            else if (Energy.EnergyType.Code == "86")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Active Import Energy = (kWh Quadrant1) + (kWh Quadrant4) incl. harmonics";
            }
            else if (Energy.EnergyType.Code == "82")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Active Import Energy Fundamental= (kWh Quadrant1) + (kWh Quadrant4)";
            }
            else if (Energy.EnergyType.Code == "85")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "Active Export Energy = (kWh Quadrant2) + (kWh Quadrant3) incl. harmonics";
            }
            else if (Energy.EnergyType.Code == "81")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "Active Export Energy Fundamental= (kWh Quadrant2) + (kWh Quadrant3)";
            }
            else if (Energy.EnergyType.Code == "A1")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Apparent Import Energy = (kVAh Quadrant1) + (kVAh Quadrant4)";
            }
            else if (Energy.EnergyType.Code == "A5")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "Apparent Export Energy = (kVAh Quadrant2) + (kVAh Quadrant3)";
            }
            else if (Energy.EnergyType.Code == "96")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "Reactive Energy = (kVArh Quadrant1)";
            }
            else if (Energy.EnergyType.Code == "95")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Reactive Energy = (kVArh Quadrant4)";
            }
            else if (Energy.EnergyType.Code == "98")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Reactive Energy = (kVArh Quadrant2)";
            }
            else if (Energy.EnergyType.Code == "97")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "Reactive Energy = (kVArh Quadrant3)";
            }
            else if (Energy.EnergyType.Code == "92")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "Reactive Import Energy = (kVArh Quad1) + (kVArh Quad2)";
            }
            else if (Energy.EnergyType.Code == "91")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Reactive Export Energy = (kVArh Quad3) + (kVArh Quad4)";
            }
            else if (Energy.EnergyType.Code == "DD")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Absolute Total Active Energy = |(kWh Quadrant1) + (kWh Quadrant2) + (kWh Quadrant3) + (kWh Quadrant4)|";
            }
            else if (Energy.EnergyType.Code == "D8")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Absolute Total Apparent Energy = |(kVAh Quadrant1) + (kVAh Quadrant2) + (kVAh Quadrant3) + (kVAh Quadrant4)|";
            }
            else if (Energy.EnergyType.Code == "D9")
            {
                quad1Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad2Lbl.BackColor = System.Drawing.Color.White;
                quad3Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad4Lbl.BackColor = System.Drawing.Color.White;
                energyInformationLbl.Text = "Absolute Lagging Reactive Energy = |(kVArh Quad1) + (kVArh Quad3)|";
            }
            else if (Energy.EnergyType.Code == "DA")
            {
                quad1Lbl.BackColor = System.Drawing.Color.White;
                quad2Lbl.BackColor = System.Drawing.Color.LightBlue;
                quad3Lbl.BackColor = System.Drawing.Color.White;
                quad4Lbl.BackColor = System.Drawing.Color.LightBlue;
                energyInformationLbl.Text = "Absolute Leading Reactive Energy = |(kVArh Quad2) + (kVArh Quad4)|";
            }
            else
            {
                quad1Lbl.BackColor = System.Drawing.Color.Black;
                quad2Lbl.BackColor = System.Drawing.Color.Black;
                quad3Lbl.BackColor = System.Drawing.Color.Black;
                quad4Lbl.BackColor = System.Drawing.Color.Black;
                energyInformationLbl.Text = "";
            }
        }

        /// <summary>
        /// Updating the Energy Quadrant Information on Selected Index Changes
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            EnergyRegisterHelper energy = null;
            if (sender is ListBox)
            {
                ListBox listBox = sender as ListBox;
                // The quadrant view is updated only for a single selection. With several items
                // selected the last display stays.
                if (listBox != null && listBox.SelectedItems.Count == 1)
                {
                    energy = listBox.SelectedItem as EnergyRegisterHelper;
                    UpdateQuadrantInformation(energy);
                }
            }
            else if (sender is ListView)
            {
                ListView listView = sender as ListView;
                if (listView != null && listView.SelectedItems.Count == 1)
                {
                    energy = listView.SelectedItems[0].Tag as EnergyRegisterHelper;
                    UpdateQuadrantInformation(energy);
                    // Up is enabled except on the first row, and Down except on the last. With one
                    // row both stay disabled.
                    if (listView.Items.Count > 1)
                    {
                        upBtn.Enabled = listView.SelectedIndices[0] > 0;
                        downBtn.Enabled = listView.SelectedIndices[0] < listView.Items.Count - 1;
                    }
                    else
                    {
                        upBtn.Enabled = false;
                        downBtn.Enabled = false;
                    }
                }
                else
                {
                    upBtn.Enabled = false;
                    downBtn.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Called when the Up and Down buttons are clicked and the functionality is implemented to update the positions in the Selected Energies
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void upDownBtn_Click(object sender, EventArgs e)
        {
            int NewIndex = -1;
            // Assumes one selected row, with Up and Down enabled only in the matching positions.
            // An index outside the list would throw here.
            int selectedItem = selectedEnergiesLvw.SelectedIndices[0];
            EnergyRegisterHelper energy = selectedEnergiesLvw.SelectedItems[0].Tag as EnergyRegisterHelper;
            int NewChannelNumber = 0;
            int SelectedItemChannel = energy.Channel;

            Button button = sender as Button;
            if (button == upBtn)
            {
                NewChannelNumber = energy.Channel - 1;
                NewIndex = selectedEnergiesLvw.SelectedIndices[0] - 1;
            }
            else
            {
                NewChannelNumber = energy.Channel + 1;
                NewIndex = selectedEnergiesLvw.SelectedIndices[0] + 1;
            }
            // Swaps the moved energy with its neighbour. The moved item takes the neighbour's
            // channel, and the item now sitting at the old index takes the moved item's old
            // channel. For example, moving channel 3 up gives 2, and the item that was 2 becomes
            // 3.
            energy.Channel = NewChannelNumber;
            selectedEnergiesLvw.Items.RemoveAt(selectedItem);
            selectedEnergiesLvw.Items.Insert(NewIndex, energy);

            energy = selectedEnergiesLvw.Items[selectedItem].Tag as EnergyRegisterHelper;
            energy.Channel = SelectedItemChannel;
            selectedEnergiesLvw.Items[selectedItem].Text = energy.Channel.ToString();

            // A reorder changes channel order, so the meter masks are cleared as for add and
            // remove. The LED code is not reset here.
            if (_panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask != 0)
            {
                _panelMeter.EnergyDefModbusConfiguration.MbsEDConfig.EnergyBitMask = 0;
                _panelMeter.EnergyDefModbusConfiguration.MbsMDConfig.MDBitMask = 0;
                _panelMeter.EnergyDefModbusConfiguration.MbsSnapshotConfig.SnapshotBitmask = 0;
                _panelMeter.EnergyDefModbusConfiguration.MbsLoadSurveyConfig.ParameterBitmask = 0;
            }
            CheckForChanges(); // Checking for changes upon moving item up or down

            // Focus goes back to the list view and the moved row is selected again, so Up or Down
            // can be pressed repeatedly.
            selectedEnergiesLvw.Select(); // For control to select selectedEnergies on pressing Add Button
            selectedEnergiesLvw.SelectedIndices.Add(NewIndex);
        }

        /// <summary>
        /// Mouse Double Click functionality on Selected Energies lsitView to remove the items from selected energy listview and put it in the respective listboxes
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void selectedEnergiesLvw_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click removes only when exactly one row is selected.
            if (selectedEnergiesLvw.SelectedItems.Count == 1)
            {
                removeBtn_Click(sender, e);
            }
        }

        /// <summary>
        /// Functionalit for moving to the previous section
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Assumes a previous tree node exists. The Previous button is hidden when there is
            // none (see the Load handler).
            CeweMCPlugIn prevNode = treeNode.PrevNode.Tag as CeweMCPlugIn;
            prevNode.DoClick(e);
        }

        /// <summary>
        /// Functionality to move to the next section and the last section moves to the save configuration item.
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            //Check for Next button of the page
            if (treeNode.NextNode == null)
            {
                CeweMCPlugIn nextnode = (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
                nextnode.DoClick(e);
            }
            else
            {
                CeweMCPlugIn nextnode = treeNode.NextNode.Tag as CeweMCPlugIn;
                nextnode.DoClick(e);
            }
        }

        /// <summary>
        /// On the Leave of the controls this function is called
        /// Unbinding selecting Selected in one beside disturbing the other.
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void energiesLbx_Leave(object sender, EventArgs e)
        {
            if (sender is ListBox)
            {
                // Records the list that lost focus, because clicking Add moves focus away from it
                // before addBtn_Click runs.
                _activeListBox = sender as ListBox;
                ListBox lst = sender as ListBox;
                if (lst != null && lst.SelectedItems.Count != 0)
                {
                    addBtn.Focus();
                }
            }
            else if (sender is ListView)
            {
                ListView lstview = sender as ListView;
                if (lstview != null && lstview.SelectedItems.Count != 0)
                {
                    removeBtn.Focus();
                    // Rows stay highlighted in the highlight colours after focus leaves, so the
                    // user can still see what Remove will act on. selectedEnergiesLvw_Enter puts
                    // the normal colours back.
                    for (int i = 0; i < lstview.SelectedItems.Count; i++)
                    {
                        lstview.SelectedItems[i].BackColor = SystemColors.Highlight;
                        lstview.SelectedItems[i].ForeColor = SystemColors.ActiveCaptionText;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the EnergyDefinitionConfiguration page is loaded or invoked
        /// Reads the not supported sections and the supported energy channels of the product
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void EnergyDefinitionConfigFrame_Load(object sender, EventArgs e)
        {
            previousBtn.Visible = treeNode.PrevNode != null;
            nextBtn.Visible = true;
            lstBxActiveEnergy.DisplayMember = "Description";
            lstBxApparentEnergy.DisplayMember = "Description";
            lstBxAbsoluteReactive.DisplayMember = "Description";
            lstBxSet1.DisplayMember = "Description";
            lstBxSet2.DisplayMember = "Description";
            for (int ProductIdIndex = 0; ProductIdIndex < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; ProductIdIndex++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[ProductIdIndex].Id == _panelMeter.ProductId)
                {
                    //Checking not supported sections in respect to product code selected in Read Configuration > AdvancedConfigDialog--Start
                    string notSupportedsections = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[ProductIdIndex].NotSupportedSection.ToString();
                    // NotSupportedSection is a comma-separated list of section numbers. A product
                    // without a matching Id leaves words unset.
                    words = notSupportedsections.Split(Convert.ToChar(","));

                    for (int SectionIndex = 0; SectionIndex < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[ProductIdIndex].Sections.Count; SectionIndex++)
                    {

                        // Only the energy register section supplies the catalogue. Every channel
                        // of this product becomes one entry in energySelections.
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[ProductIdIndex].Sections[SectionIndex].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.EnergyRegister))
                        {

                            ConfigOptionProvider.EnergyRegisterSection energySection = (ConfigOptionProvider.EnergyRegisterSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[ProductIdIndex].Sections[SectionIndex];

                            for (int ItemIndex = 0; ItemIndex < energySection.Channel.Count; ItemIndex++)
                            {
                                ELT_Cfg_o_EnergyRegisterChannels Energy = new ELT_Cfg_o_EnergyRegisterChannels();
                                // Every channel takes the class type of the first class type entry
                                // in the section.
                                Energy.ClassType = energySection.EnergyClassType[0].Code;
                                Energy.Code = energySection.Channel[ItemIndex].Code.ToString();
                                Energy.Description = energySection.Channel[ItemIndex].Description.ToString();
                                Energy.Annunciator = energySection.Channel[ItemIndex].Annunciator;
                                Energy.Index = energySection.Channel[ItemIndex].Index;
                                Energy.ModbusBitMask = energySection.Channel[ItemIndex].ModbusBitMask;
                                Energy.TypeCategory = energySection.Channel[ItemIndex].TypeCategory;
                                // The catalogue and the supported list get separate helper
                                // objects. IsSelected and the other lookups therefore match by
                                // Code or Description, not by reference.
                                energySelections.Add(new EnergyRegisterHelper(Energy));
                                AddItemInListBoxes(new EnergyRegisterHelper(Energy));

                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Based on the type category to select the items in the respective listbox
        /// </summary>
        /// <param name="Energy"></param>
        void AddItemInListBoxes(EnergyRegisterHelper Energy)
        {
            //Active Energy
            switch (Energy.EnergyType.TypeCategory.ToString())
            {
                case "1":
                    lstBxActiveEnergy.Items.Add(Energy);
                    break;
                //Apparent Energy
                case "2":
                    lstBxApparentEnergy.Items.Add(Energy);
                    break;
                case "3":
                    lstBxAbsoluteReactive.Items.Add(Energy);
                    break;
                case "4":
                    lstBxSet1.Items.Add(Energy);
                    break;
                case "5":
                    lstBxSet2.Items.Add(Energy);
                    break;
            }
        }

        /// <summary>
        /// To Select the respective radio button
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void rdBtnSet_CheckedChanged(object sender, EventArgs e)
        {
            // Only the list of the checked reactive set can be used, so items from the other set
            // cannot be picked.
            lstBxSet1.Enabled = rdBtnSet1.Checked;
            lstBxSet2.Enabled = !rdBtnSet1.Checked;
            CheckForChanges();
            UpdateQuadrantInformation(null);
        }

        /// <summary>
        /// To update the quadrant information based on the selection
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxActiveEnergy_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lstbx = sender as ListBox;
            if (lstbx != null && lstbx.SelectedItems.Count == 1)
            {
                EnergyRegisterHelper energy = lstbx.SelectedItem as EnergyRegisterHelper;
                UpdateQuadrantInformation(energy);
            }
        }

        /// <summary>
        /// To Add the selected energy into the Selected Energies List View
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxActiveEnergy_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on empty space adds nothing, but still clears the quadrant display.
            int index = lstBxActiveEnergy.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches)
            {
                object energy = lstBxActiveEnergy.Items[index];
                EnergyRegisterHelper energyRegister = energy as EnergyRegisterHelper;
                AddItemInListView(energyRegister);
                // Only this energy is taken out of the supported lists. The lists are not rebuilt.
                RemoveSelectedFromSupportedLists(energyRegister);
                CheckForChanges();
            }
            UpdateQuadrantInformation(null);
        }

        /// <summary>
        /// To Add the selected energy into the Selected Energies List View
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxApparentEnergy_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = lstBxApparentEnergy.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches)
            {
                object energy = lstBxApparentEnergy.Items[index];
                EnergyRegisterHelper energyRegister = energy as EnergyRegisterHelper;
                AddItemInListView(energyRegister);
                RemoveSelectedFromSupportedLists(energyRegister);
                CheckForChanges();
            }
            UpdateQuadrantInformation(null);
        }

        /// <summary>
        /// To Add the selected energy into the Selected Energies List View
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxAbsoluteReactive_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = lstBxAbsoluteReactive.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches)
            {
                object energy = lstBxAbsoluteReactive.Items[index];
                EnergyRegisterHelper energyRegister = energy as EnergyRegisterHelper;
                AddItemInListView(energyRegister);
                RemoveSelectedFromSupportedLists(energyRegister);
                CheckForChanges();
            }
            UpdateQuadrantInformation(null);
        }

        /// <summary>
        /// To Add the selected energy into the Selected Energies List View
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxSet1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = lstBxSet1.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches)
            {
                object energy = lstBxSet1.Items[index];
                EnergyRegisterHelper energyRegister = energy as EnergyRegisterHelper;
                AddItemInListView(energyRegister);
                RemoveSelectedFromSupportedLists(energyRegister);
                CheckForChanges();
            }
            UpdateQuadrantInformation(null);
        }

        /// <summary>
        /// To Add the selected energy into the Selected Energies List View
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxSet2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = lstBxSet2.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches)
            {
                object energy = lstBxSet2.Items[index];
                EnergyRegisterHelper energyRegister = energy as EnergyRegisterHelper;
                AddItemInListView(energyRegister);
                RemoveSelectedFromSupportedLists(energyRegister);
                CheckForChanges();
            }
            UpdateQuadrantInformation(null);
        }

        /// <summary>
        /// To update the quadrant information based on the selection
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxApparentEnergy_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lstbx = sender as ListBox;
            if (lstbx != null && lstbx.SelectedItems.Count == 1)
            {
                EnergyRegisterHelper energy = lstbx.SelectedItem as EnergyRegisterHelper;
                UpdateQuadrantInformation(energy);
            }
        }

        /// <summary>
        /// To update the quadrant information based on the selection
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxAbsoluteReactive_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lstbx = sender as ListBox;
            if (lstbx != null && lstbx.SelectedItems.Count == 1)
            {
                EnergyRegisterHelper energy = lstbx.SelectedItem as EnergyRegisterHelper;
                UpdateQuadrantInformation(energy);
            }
        }

        /// <summary>
        /// To update the quadrant information based on the selection
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxSet1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lstbx = sender as ListBox;
            if (lstbx != null && lstbx.SelectedItems.Count == 1)
            {
                EnergyRegisterHelper energy = lstbx.SelectedItem as EnergyRegisterHelper;
                UpdateQuadrantInformation(energy);
            }
        }

        /// <summary>
        /// To update the quadrant information based on the selection
        /// </summary>
        /// <param name="sender">Parameter sent by the caller</param>
        /// <param name="e">Carries information of any event</param>
        private void lstBxSet2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox lstbx = sender as ListBox;
            if (lstbx != null && lstbx.SelectedItems.Count == 1)
            {
                EnergyRegisterHelper energy = lstbx.SelectedItem as EnergyRegisterHelper;
                UpdateQuadrantInformation(energy);
            }
        }

        /// <summary>
        /// Clicking one supported list clears the selection in the others. This keeps addBtn_Click,
        /// which reads only one list, in line with what the user sees.
        /// </summary>
        private void lstBxActiveEnergy_MouseClick(object sender, MouseEventArgs e)
        {
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxApparentEnergy_MouseClick_1(object sender, MouseEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxApparentEnergy_KeyDown(object sender, KeyEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxActiveEnergy_KeyDown(object sender, KeyEventArgs e)
        {
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxAbsoluteReactive_KeyDown(object sender, KeyEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxSet1_MouseClick_1(object sender, MouseEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxSet1_KeyDown(object sender, KeyEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxSet2_MouseClick(object sender, MouseEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();

        }

        private void lstBxSet2_KeyDown(object sender, KeyEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
        }

        private void lstBxApparentEnergy_MouseClick_2(object sender, MouseEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void lstBxAbsoluteReactive_MouseClick_2(object sender, MouseEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();

        }

        /// <summary>
        /// Switching the reactive set clears the selection in every supported list, including the
        /// set lists.
        /// </summary>
        private void rdBtnSet1_MouseClick(object sender, MouseEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void rdBtnSet2_MouseClick(object sender, MouseEventArgs e)
        {
            lstBxActiveEnergy.ClearSelected();
            lstBxApparentEnergy.ClearSelected();
            lstBxAbsoluteReactive.ClearSelected();
            lstBxSet1.ClearSelected();
            lstBxSet2.ClearSelected();
        }

        private void selectedEnergiesLvw_Enter(object sender, EventArgs e)
        {
            if (sender is ListView)
            {
                ListView lstview = sender as ListView;
                if (lstview != null)
                {
                    // Undoes the manual highlight set in energiesLbx_Leave once the list view has
                    // focus again and shows its own selection.
                    foreach (ListViewItem item in lstview.Items)
                    {
                        item.BackColor = SystemColors.Window;
                        item.ForeColor = SystemColors.WindowText;
                    }
                }
            }
        }
    }
}
