/*
 * Reads the maximum demand controller (MDC) events from the connected panel meter, lists them in a
 * grid and saves a snapshot file on request. A Read click fetches the meter's general information,
 * checks the product code and the attached module card, reads the MDC mode and, when enabled, the
 * event count and then the events themselves. Before any row is added,
 * UpdateColumnCaptionForEnergy must set the shared unit and decimal-count fields that
 * AddListViewItem reads. Each time the frame becomes visible, BuildFilename refreshes the snapshot
 * path that the Save button later passes to the panel meter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;

using ConfigViewSPM.Common;
using ConfigViewSPM.Properties;

namespace ConfigViewSPM.Frames.Reading
{
    public partial class MDCEventsReadingFrame : JalnoDor.BaseReadingFrame
    {
        /// <summary>
        /// Replaced with the meter's list on each successful read.
        /// </summary>
        List<MBS_o_MDCEvents> _MDCEvents;
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Starts as the bare resource file name; BuildFilename replaces it with a full path that
        /// carries the meter identifier.
        /// </summary>
        private string _fullPathFileName = Properties.Resources.MDCEventsValuesFileName;
        /// <summary>
        /// Kept across clicks: if a later fetch throws, the assignment is skipped and the previous
        /// value stays here for the checks that follow.
        /// </summary>
        MBS_o_MeterGeneralInformation objMeterInformation = null;
        MBS_o_Config_MDC_AlarmAndControlOutput objMDEnergyInfo = null;
        MBS_o_Config_Modules _moduleConfigModbusData = new MBS_o_Config_Modules();
        /// <summary>
        /// Set by UpdateColumnCaptionForEnergy and read by AddListViewItem for every row, so both
        /// must be current before rows are built.
        /// </summary>
        string noOfdecPoint = string.Empty;
        string unit = string.Empty;
        MeterGeneralInformationForm meterGeneralInfoForm = null;

        public MDCEventsReadingFrame(PanelMeter panelMeter)
        {
            _panelMeter = panelMeter;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        /// <summary>
        /// Update Number of MDC Events combo based on the number configued of MDC Events configured in PanelMeter class
        /// </summary>
        /// <returns>Number of MDC Events</returns>
        int UpdateNumberOfEventsCombo()
        {
            // Returns the configured event count, or throws a resource message when it is below
            // one; readValuesBtn_Click catches both cases and shows them in red.
            int numberOfMDCEvents = 0;
            
            try
            {
                numberOfMDCEvents = _panelMeter.GetNumberOfMDCEvents();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            if (numberOfMDCEvents < 1)
            {
                throw new Exception(Properties.Resources.NoDataAvailableForMDCEvents);
            }
            return numberOfMDCEvents;
        }

        
        /// <summary>
        /// Reads last occurence number of MDC events from connected device when read values is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readValuesBtn_Click(object sender, EventArgs e)
        {
            // Hides the message from any earlier attempt before a new read starts.
            readingErrorFLl.Visible = false;
            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                // Failures can come back in exceptionMsg rather than as an exception; that message
                // is shown only while the frame is visible, and processing still goes on if an
                // information object was returned.
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorFLl.Visible = this.Visible;
                    readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = System.Drawing.Color.Red;
            }
            if (objMeterInformation != null )
            {
                // Compares the three characters after the first '-' with the product id, e.g.
                // "ABC-123-X" gives Substring(4, 3) = "123"; with no '-' IndexOf returns -1 and
                // the comparison uses the first three characters, and a code too short for three
                // throws here, outside the inner try.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    try
                    {
                        // Exact string comparisons: only the "1 Alarm Output 3 Control Output"
                        // card goes on, and both refusals go to the catch below as red messages
                        // with the list cleared.
                        if (objMeterInformation.ExternalModule == "No Card")
                        {
                            throw new Exception("No module card attached to the meter. Insert card to read the configuration");
                        }
                        else if (objMeterInformation.ExternalModule != "1 Alarm Output 3 Control Output")
                        {
                            throw new Exception("The attached module card is not supported for reading MDC event");
                        }
                        _moduleConfigModbusData = _panelMeter.ApplicationController.GetModuleConfigs(objMeterInformation.ExternalModule);
                        int mdcMode = _moduleConfigModbusData.MDC_Configs.MDCMode;
                        // Modes 0 and 1 both count as enabled; any other value shows "not
                        // configured" and empties the list.
                        if (mdcMode == 1 || mdcMode == 0)//MDC enabled
                        {
                            int numberOfMDCEvents = UpdateNumberOfEventsCombo();
                            _MDCEvents = new List<MBS_o_MDCEvents>();
                            _MDCEvents = _panelMeter.GetMDCEvents(numberOfMDCEvents);
                            // Must come before the loop, because it sets the unit and decimal
                            // count that every added row uses.
                            UpdateColumnCaptionForEnergy();
                            mDCEventsLvw.SuspendLayout();
                            // Clearing first also restarts the 1-based row numbering that
                            // AddListViewItem takes from the item count.
                            mDCEventsLvw.Items.Clear();
                            foreach (MBS_o_MDCEvents mdcEvent in _MDCEvents)
                            {
                                AddListViewItem(mdcEvent);
                            }
                            mDCEventsLvw.ResumeLayout();
                            readingErrorFLl.Text = "Events information read successful at: " + DateTime.Now;
                            readingErrorFLl.ForeColor = System.Drawing.Color.Green;
                            readingErrorFLl.Visible = true;
                            // The Save button starts disabled in the designer and is enabled only
                            // here, after a successful read.
                            saveSnapshotBtn.Enabled = true;
                        }
                        else
                        {
                            readingErrorFLl.Text = "Max Demand Controller is not Configured.";
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                            mDCEventsLvw.Items.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        mDCEventsLvw.Items.Clear();
                        readingErrorFLl.Text = ex.Message;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                    this.readValuesBtn.Enabled = true;
                    mDCEventsLvw.Items.Clear();
                }
            }
        }

        /// <summary>
        /// Add values to RelayNum, RelayStatus, presentLoad and occurrenceTime into ListView
        /// </summary>
        /// <param name="mdcEvents"></param>
        private void AddListViewItem(MBS_o_MDCEvents mdcEvents)
        {
            // Turns the relay flag into the text shown in the Relay Status column.
            string RelayOnOff = "Off";
            if (mdcEvents.RelayOnOff)
            {
                RelayOnOff = "On";
            }
            AddListViewItem(mdcEvents.RelayNum, RelayOnOff, mdcEvents.PresentLoad, mdcEvents.EventTime);
        }
        /// <summary>
        /// Add values to RelayNum, RelayStatus, presentLoad and occurrenceTime into ListView
        /// </summary>
        /// <param name="relayNum"></param>
        /// <param name="relayStatus"></param>
        /// <param name="presentLoad"></param>
        /// <param name="eventOccurrenceTime"></param>
        private void AddListViewItem(int relayNum, string relayStatus, double presentLoad, DateTime eventOccurrenceTime)
        {
            // The scaled value is what is shown, e.g. 2.5 with unit "W" becomes 2500.
            presentLoad = ValueConversionByUnit(presentLoad, unit);
            int viewItemNumber = mDCEventsLvw.Items.Count;
            // Row number is the current count plus one, so the first event shows "1".
            ListViewItem lvi = new ListViewItem((viewItemNumber + 1).ToString());
            // Relay numbers are shown from one, so relay 0 appears as "1".
            ++relayNum;
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, relayNum.ToString()));
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, relayStatus));
            // Builds a fixed-point format such as "F2", which shows 12.5 as "12.50".
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, presentLoad.ToString("F" + noOfdecPoint)));
            // Uses the default DateTime.ToString, so the text follows the current culture.
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, eventOccurrenceTime.ToString()));
            mDCEventsLvw.Items.Add(lvi);
        }
        /// <summary>
        /// In MD Events, Present Load value kw or kva units are selected based on meter energy type
        /// </summary>
        private void UpdateColumnCaptionForEnergy()
        {
            unit = string.Empty;
            // Only the first word of the setting is used, and an empty setting counts as "Default
            // (Meter Defined)".
            unit = Properties.Settings.Default.PreferredDemandUnit;
            if(string.IsNullOrEmpty(unit))
                unit = "Default (Meter Defined)";
            string[] defaultValues = unit.Split(' ');
            unit = defaultValues[0];
            // Words longer than one character become "k", except "No", which becomes no prefix; a
            // single-character word is kept as the prefix, e.g. "M" ends up as "MW" or "MVA".
            if(unit.Length > 1)
            {
            if (string.Equals(unit, "No"))
                unit ="";
            else
                unit = "k";
            }
            // Asked of the meter on every read; an index of 0 gives watts and any other value
            // gives volt-amperes.
            MBS_o_Config_MDC_AlarmAndControlOutput mdcEnergyTypeIndex  = _panelMeter.GetMDCEnergyTypeInfo();

            //The 0th index value corresponds to Energy Type KWH and the 12th index value corresponds to Energy Type KVAH
            if (mdcEnergyTypeIndex.EnergyTypeIndex == 0)
            {
                unit += "W";
            }
            else
            {
                unit += "VA";
            }

            // Index 3 is the Present Load column, after Events, Relay Number and Relay Status.
            mDCEventsLvw.Columns[3].Text = "Present Load (" + unit + ")";
            noOfdecPoint = string.Empty;
            // Falls back to two decimal places when the setting converts to an empty string.
            noOfdecPoint = Convert.ToString(Properties.Settings.Default.DisplayDigits);
            if(string.IsNullOrEmpty(noOfdecPoint))
                noOfdecPoint = "2";
        }

        /// <summary>
        /// Sets dynamic data
        /// </summary>
        void SetDynamicData()
        {
            // Build FileName
            BuildFilename();
            // Update ToolTip for saveSnapshotBtn based on serial number of connected meter
            toolTip.SetToolTip(saveSnapshotBtn, String.Format(Properties.Resources.SaveSnapshotTooltip, _fullPathFileName));
        }

        /// <summary>
        /// Builds filename with connected meter information
        /// </summary>
        void BuildFilename()
        {
            // When the meter returns no serial number, the caption of this frame's meter frame is
            // used as the identifier.
            String meterIdentifier = _panelMeter.GetSerialNumber();
            if (meterIdentifier == null)
            {
                meterIdentifier = MainFrame.GetMeterFrame(this.treeNode).Caption;
            }
            
            string fileName = Properties.Resources.MDCEventsValuesFileName;
            // Inserts "(identifier)" before the last dot, e.g. "Events.xml" with "123" becomes
            // "Events(123).xml", placed in the plug-in directory.
            _fullPathFileName = System.IO.Path.Combine(MainFrame.GetPlugInDirectory(), fileName.Insert(fileName.LastIndexOf('.'), string.Format("({0})", meterIdentifier)));
        }

        /// <summary>
        /// Event handler. Called by saveSnapshotBtn for Click event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void saveSnapshotBtn_Click(object sender, EventArgs e)
        {
            // Holds the panel meter's monitor while saving and updating the label, so any other
            // code that locks the same instance waits until the save finishes.
            lock (_panelMeter)
            {
                //Save events values into the application XML file
                _panelMeter.SaveMDCEventsValues(XmlFileHelper.SaveMode.SnapShot, _fullPathFileName);

                // Display save completed message
                saveSnapshotFLl.Text = String.Format(Properties.Resources.SaveSnapshotText, DateTime.Now.ToString());
                // Text and visibility are set before the timer restarts, so the new message gets
                // the full interval.
                saveSnapshotFLl.Visible = true;

                // Timer reset
                if (saveSnapshotLabelTmr.Enabled == true)
                {
                    // Turning the timer off and on again restarts its 10000 ms countdown when a
                    // save happens while it is already running.
                    saveSnapshotLabelTmr.Enabled = false;
                }
                saveSnapshotLabelTmr.Enabled = true;
            }
        }

        /// <summary>
        /// Event handler. Called by MDCEventsReadingFrame for VisibleChanged event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void MDCEventsReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the frame is shown, the file name and tooltip are rebuilt so they follow
            // the connected meter, and any old error is hidden.
            this.SuspendLayout();
            if (this.Visible)
            {
                SetDynamicData();
                readingErrorFLl.Visible = false;
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// Calculates power value based on selected preffered energy reading unit in options
        /// </summary>
        /// <param name="mdcParamValue"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        double ValueConversionByUnit(double mdcParamValue, string unit)
        {
            // Treats the incoming value as kilo units: "kW" or "kVA" keep it unchanged, smaller
            // units multiply it and larger units divide it, e.g. 2500 with "MW" gives 2.5; any
            // unit not listed leaves the value as it is.
            if (string.Equals(unit, "mW") || string.Equals(unit, "mVA"))
            {
                mdcParamValue = mdcParamValue * 1000000;
            }
            else if (string.Equals(unit, "W") || string.Equals(unit, "VA"))
            {
                mdcParamValue = mdcParamValue * 1000;
            }
            else if (string.Equals(unit, "kW") || string.Equals(unit, "kVA"))
            {
                mdcParamValue = mdcParamValue * 1;
            }
            else if (string.Equals(unit, "MW") || string.Equals(unit, "MVA"))
            {
                mdcParamValue = mdcParamValue / 1000;
            }
            else if (string.Equals(unit, "GW") || string.Equals(unit, "GVA"))
            {
                mdcParamValue = mdcParamValue / 1000000;
            }
            return mdcParamValue;
        }
    }
}
