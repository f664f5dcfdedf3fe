/*
 * Reads the max demand controller values of one meter into a fixed 15-row list and can save them
 * as a snapshot file. A read first gets the meter's general information and checks the product
 * code and the module card. It then loads the module configuration and, when the controller mode
 * is MDC or NMD_MDC, the controller parameters. UpdateMDCParameterInfoPanel writes formatted
 * values or "--" into the rows by position, using the unit prefix and digit count prepared by
 * UnitCaptionForEnergy. It also stores the relay states that the snapshot save later writes out.
 * Whenever the frame becomes visible, the snapshot filename is rebuilt from the meter's serial
 * number.
 */
using System;
using System.Windows.Forms;

using JalnoDor;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using ConfigViewSPM.Common;

namespace ConfigViewSPM.Frames.Reading
{
    /// <summary>
    /// Displays the max demand controller parameters of the meter
    /// </summary>
    public class MDCParameterReadingFrame : BaseReadingFrame
    {
        #region -- Private Fields --

        /// <summary>
        /// Meter every read goes through; saveSnapshotBtn_Click also locks on this object while
        /// saving.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Assigned only on the read path where the controller mode is MDC or NMD_MDC, just before
        /// UpdateMDCParameterInfoPanel("") dereferences it.
        /// </summary>
        private MBS_o_MDCParameter objMDCParameter;

        /// <summary>
        /// Specifies the filename for holding the Max demand controller values
        /// </summary>
        private string _fullPathFileName = Properties.Resources.MDCEventsValuesFileName;

        /// <summary>
        /// Holds the general information of the meter
        /// </summary>
		MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// Holds the list of relay state for
        /// different internal modules
        /// </summary>
        private string[] objRelayState;
        /// <summary>
        /// Replaced on each read with the configuration of the attached module; RelayState later
        /// takes MDCMode and TripCounts from it.
        /// </summary>
        MBS_o_Config_Modules _moduleConfigModbusData = new MBS_o_Config_Modules();
        /// <summary>
        /// Decimal digit count as text, set by UnitCaptionForEnergy and used as the "F" format
        /// precision in CheckForNullOrValue.
        /// </summary>
        private string noOfdecPoint = string.Empty;
        private GroupBox generalGbx;
        /// <summary>
        /// Performs the general information read and exposes any failure through its exceptionMsg
        /// field rather than by throwing.
        /// </summary>
        MeterGeneralInformationForm meterGeneralInfoForm = null;

        /// <summary>
        /// List of the max demand controller parameters and their values
        /// </summary>
        private ListView lvwMDCParameterReading;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private GroupBox selectionGbx;

        /// <summary>
        /// Reads the values of the max demand controller parameters
        /// </summary>
        private Button readValuesBtn;

        /// <summary>
        /// Save snapshot message information 
        /// </summary>
        private Evnevio.Components.Common.FadingLabel saveSnapshotFLl;

        /// <summary>
        /// Label for display of read error while reading meter parameters
        /// </summary>
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;

        /// <summary>
        /// Snapshot of Parameter read from client side and saved into an output file
        /// </summary>
        private Button saveSnapshotBtn;

        /// <summary>
        /// Mouse-over tooltip label
        /// </summary>
        private ToolTip toolTipMDC;

        /// <summary>
        /// Owns the fading labels, tooltip and timer, which are created with this container and
        /// released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Timer for rooling back the displayed system message
        /// </summary>
        private System.Windows.Forms.Timer saveSnapshotMDCLabelTmr;

        #endregion

        #region -- Constructor(s) --

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelMeter"></param>
        public MDCParameterReadingFrame(PanelMeter panelMeter)
        {
            // The meter and the information form are stored before InitializeComponent so that
            // both exist before any designer-wired event can fire.
            _panelMeter = panelMeter;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        #endregion
        #region -- Event Handling --

        /// <summary>
        /// Called when the user pushes the read values button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readValuesBtn_Click(object sender, EventArgs e)
        {

            // Clears the message from the previous read before the new result decides what to
            // show.
            readingErrorFLl.Visible = false;
           
            try
            {
                // A failed read can arrive as an exception or as text in exceptionMsg; both paths
                // put the message in red on the error label.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    // The message is shown only while this frame is visible.
                    readingErrorFLl.Visible = this.Visible;
                    readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                readingErrorFLl.Text = ex.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                // Rows are reset to "--" so values from an earlier read do not remain on screen.
                UpdateMDCParameterInfoPanel("Error");
            }
            // objMeterInformation is a field, so this check relies on the value left by the read
            // above.
            if (objMeterInformation != null)
            {
                // Takes the three characters after the first '-' of the product code, e.g.
                // "ABC-123-X" gives "123". With no '-', IndexOf returns -1, so the first three
                // characters are compared.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    try
                    {
                        // Only the card "1 Alarm Output 3 Control Output" is accepted. The
                        // exceptions thrown here are caught below and their messages shown.
                        if (objMeterInformation.ExternalModule == "No Card")
                        {
                            UpdateMDCParameterInfoPanel("Error");
                            throw new Exception("No module card attached to the meter. Insert card to read the configuration");
                        }
                        else if (!string.Equals(objMeterInformation.ExternalModule, "1 Alarm Output 3 Control Output"))
                        {
                            UpdateMDCParameterInfoPanel("Error");
                            throw new Exception("The attached module card is not supported for reading MDC parameters.");
                        }

                        // Must run before RelayState, which reads the mode and trip count from
                        // this configuration.
                        _moduleConfigModbusData = _panelMeter.ApplicationController.GetModuleConfigs(objMeterInformation.ExternalModule);
                        int operationCode = _moduleConfigModbusData.MDC_Configs.MDCMode;
                        // Any other mode falls through to the "not Configured" message, and
                        // snapshot saving is disabled.
                        if (operationCode == (int)MDCOperationMode.MDC || operationCode == (int)MDCOperationMode.NMD_MDC)
                        {
                            objMDCParameter = new MBS_o_MDCParameter();
                            objMDCParameter = _panelMeter.GetMDCParamterInfo();
                            string result = System.Convert.ToString(objMDCParameter.RisingDemand);
                            // A NaN rising demand together with a false SetBitResultForRelay is
                            // treated as no data.
                            if (System.String.Equals(result, "NaN") && objMDCParameter.SetBitResultForRelay == false)
                            {
                                readingErrorFLl.Text = "Data not found.";
                                readingErrorFLl.Visible = true;
                                readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                                UpdateMDCParameterInfoPanel("Error");
                                // Snapshot saving is enabled only after a successful read, so a
                                // save never writes values from a failed one.
                                saveSnapshotBtn.Enabled = false;
                            }
                            else
                            {
                                // An empty error string selects the value branch of the panel
                                // update.
                                UpdateMDCParameterInfoPanel("");
                                readingErrorFLl.Text = "MDC Parameter information read successful at: " + System.DateTime.Now; ;
                                readingErrorFLl.ForeColor = System.Drawing.Color.Green;
                                readingErrorFLl.Visible = true;
                                saveSnapshotBtn.Enabled = true;
                            }
                        }
                        else
                        {
                            // Not a failure of the read: the controller mode simply is neither MDC
                            // nor NMD_MDC.
                            readingErrorFLl.Text = "Max Demand Controller is not Configured.";
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                            UpdateMDCParameterInfoPanel("Error");
                            saveSnapshotBtn.Enabled = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Also catches failures inside UpdateMDCParameterInfoPanel and the meter
                        // calls, showing ex.Message and disabling snapshot saving.
                        readingErrorFLl.Text = ex.Message;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                        UpdateMDCParameterInfoPanel("Error");
                        saveSnapshotBtn.Enabled = false;

                    }
                }
                else
                {
                    // On a product mismatch the list and the snapshot button keep their previous
                    // state; only the message changes.
                    readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
        /// <summary>
        /// method for unit caption for energy
        /// </summary>
        /// <returns></returns>
        private string UnitCaptionForEnergy()
        {
            // Builds the unit text for the demand rows, such as "kW" or "VA", and sets
            // noOfdecPoint as a side effect. It must therefore run before any CheckForNullOrValue
            // call.
            string unitCaption = "";

            unitCaption = Properties.Settings.Default.PreferredDemandUnit;
            if (string.IsNullOrEmpty(unitCaption))
                unitCaption = "Default (Meter Defined)";
            // Only the first word of the setting counts. "Default (Meter Defined)" gives
            // "Default", which becomes the prefix "k", and a first word of "No" gives no prefix. A
            // one-character word stays as it is, so "M" later yields "MW".
            string[] splitStr = unitCaption.Split(' ');
            unitCaption = splitStr[0];
            if (unitCaption.Length > 1)
            {
                if (string.Equals(unitCaption, "No")) unitCaption = "";
                else unitCaption = "k";
            }

            // Queries the meter on every panel update, so the unit follows the energy type
            // currently set on the meter.
            var energytypeData = _panelMeter.GetMDCEnergyTypeInfo();
            // Energy type index 0 (kWh) gives watts, any other index, such as 12 (kVAh), gives
            // volt-amperes, e.g. prefix "k" plus "W" gives "kW".
            if (energytypeData.EnergyTypeIndex == 0)
            {
                unitCaption += "W";
            }
            else
            {
                unitCaption += "VA";
            }

            // An empty DisplayDigits setting falls back to two decimal places.
            noOfdecPoint = string.Empty;
            noOfdecPoint = System.Convert.ToString(Properties.Settings.Default.DisplayDigits);
            if (string.IsNullOrEmpty(noOfdecPoint))
                noOfdecPoint = "2";
            return unitCaption;
        }

        /// <summary>
        /// Called when the user pushes the Snapshot button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveSnapshotBtn_Click(object sender, EventArgs e)
        {
            // Serialises the save with any other code that locks the same meter object.
            lock (_panelMeter)
            {
                // objRelayState holds the relay texts built by the last successful panel update.
                _panelMeter.SaveMDCParameterInfo(XmlFileHelper.SaveMode.SnapShot, _fullPathFileName, objRelayState);
                saveSnapshotFLl.Text = (string.Format(Properties.Resources.SaveSnapshotText, System.DateTime.Now.ToString()));
                saveSnapshotFLl.Visible = true;
                // Turning the timer off and on restarts its 10-second interval, so a second save
                // within that time gets a full period again.
                if (saveSnapshotMDCLabelTmr.Enabled)
                {
                    saveSnapshotMDCLabelTmr.Enabled = false;
                }
                saveSnapshotMDCLabelTmr.Enabled = true;
            }
        }

        /// <summary>
        /// Each time the frame is shown, it clears the old message, allows a new read and refreshes
        /// the snapshot path and tooltip. Hiding the frame changes nothing.
        /// </summary>
        private void MDCParameterReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Layout is suspended so the control changes below are laid out in one pass.
            SuspendLayout();

            //When the component is visible or not
            if (Visible)
            {
                readingErrorFLl.Visible = false;
                readValuesBtn.Enabled = true;
                
                SetDynamicData();
            }
            ResumeLayout();
        }

        #endregion

        #region -- Methods --

        /// <summary>
        /// Set the dynamic data of folder path and tooltip
        /// </summary>
        private void SetDynamicData()
        {
            // Must come first, because the tooltip shows the path that BuildFilename has just
            // built.
            BuildFilename();
            toolTipMDC.SetToolTip(saveSnapshotBtn, string.Format(Properties.Resources.SaveSnapshotTooltip, _fullPathFileName));
        }

        /// <summary>
        /// Builds the filename for the MDC parameter file
        /// </summary>
        private void BuildFilename()
        {
            // When the serial number is null, the caption of this frame's meter node is used
            // instead.
            string filenamePortion = _panelMeter.GetSerialNumber();
            
            if (filenamePortion == null)
            {
                filenamePortion = MainFrame.GetMeterFrame(base.treeNode).Caption;
            }

            string fixedPortion = Properties.Resources.MDCParamValuesFileName;
            // Puts "(serial)" before the last dot of the resource file name, e.g. "Values.xml"
            // with serial 1234 gives "Values(1234).xml" in the plug-in directory. With no dot,
            // LastIndexOf returns -1 and Insert throws.
            _fullPathFileName = System.IO.Path.Combine(MainFrame.GetPlugInDirectory(), fixedPortion.Insert(fixedPortion.LastIndexOf('.'), string.Format("({0})", filenamePortion)));
        }

        /// <summary>
        /// Updates the Readings panel
        /// </summary>
        private void UpdateMDCParameterInfoPanel(string error)
        {
            // Writes rows strictly by index, so the order of skips and writes must match the item
            // order built in InitializeComponent.
            try
            {
                // Running row index. Rows 2, 5, 8, 9 and 13 are never written; rows 0, 1, 3, 4, 6,
                // 7, 10 to 12 and 14 receive values.
                int nCount = 0;
                if (String.IsNullOrEmpty(error))
                {
                    string date = String.Empty;
                    string energyUnitCaption = UnitCaptionForEnergy();
                    string[] relayStateArray = RelayState(objMDCParameter);
                    string[] alarmStateArray = AlarmState(objMDCParameter);
                    // UnitCaptionForEnergy has already run, so the unit and the decimal digit
                    // count are current for these calls.
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = CheckForNullOrValue(objMDCParameter.RisingDemand, energyUnitCaption);
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = CheckForNullOrValue(objMDCParameter.PredectiveDemand, energyUnitCaption);
                    
                    // The increment before the write steps over blank row 2, so Present Load lands
                    // in row 3.
                    nCount++;lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = CheckForNullOrValue(objMDCParameter.InstantLoad, energyUnitCaption);
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = CheckForNullOrValue(objMDCParameter.SuggestedLoad, energyUnitCaption);
                    
                    nCount++;
                    // Time Left is not unit-converted. It appends " Minute" to the raw value, or
                    // shows "--" for the 65535 value.
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = CheckForTimeToGoValue(objMDCParameter.TimeLeft, " Minute") ;
                    
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = CheckForNullOrValue(objMDCParameter.SpareCapacity, energyUnitCaption);
                    
                    // Empty rows are skipped
                    nCount++; nCount++;

                    // Indices 1 to 3 of the relay array map to trip circuits 1 to 3; index 0 is
                    // never used.
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = relayStateArray[1];

                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = relayStateArray[2];

                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = relayStateArray[3];

                    nCount++;
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = alarmStateArray[0];
                }
                else
                {
                    // The error branch visits the same row indices as the value branch, so both
                    // fill exactly the same cells.
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    nCount++;
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    nCount++;
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    
                    nCount++;
                    
                    nCount++;
                    
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";

                    nCount++;
                    
                    lvwMDCParameterReading.Items[nCount++].SubItems[1].Text = "--";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts the value to the caption's unit and formats it with noOfdecPoint decimals plus
        /// the unit, e.g. 2.5 with "W" and "2" gives "2500.00 W". A NaN value shows "--".
        /// </summary>
        private string CheckForNullOrValue(float mdcParamValue, string unit)
        {
            // The conversion runs before the NaN test; NaN stays NaN after multiplying or
            // dividing.
            mdcParamValue = ValueConversionByUnit(mdcParamValue, unit);

            // NaN is detected by comparing the value's text form with "NaN".
            string mdcValue = System.Convert.ToString(mdcParamValue);
            if (!System.String.Equals(mdcValue, "NaN"))
            {
                mdcValue = mdcParamValue.ToString("F" + noOfdecPoint);
                mdcValue = mdcValue + " " + unit;
            }
            else
            {
                mdcValue = "--";
            }
            return mdcValue;
        }

        /// <summary>
        /// Provide conversion for MDC parameters based on unit value
        /// </summary>
        /// <param name="mdcParamValue"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        private float ValueConversionByUnit(float mdcParamValue, string unit)
        {
            // Treats the meter value as kilo units and rescales it to the shown prefix, e.g. 2.5
            // becomes 2500 for "W" and 0.0025 for "MW". Any unit not listed, such as a one-letter
            // prefix other than m, k, M or G, is returned unchanged.
            if (System.String.Equals(unit, "mW") || System.String.Equals(unit, "mVA"))
            {
                mdcParamValue = mdcParamValue * (1000000);
            }
            else if (System.String.Equals(unit, "W") || System.String.Equals(unit, "VA"))
            {
                mdcParamValue = mdcParamValue * 1000;
            }
            else if (System.String.Equals(unit, "kW") || System.String.Equals(unit, "kVA"))
            {
                mdcParamValue = mdcParamValue * 1;
            }
            else if (System.String.Equals(unit, "MW") || System.String.Equals(unit, "MVA"))
            {
                mdcParamValue = mdcParamValue / 1000;
            }
            else if (System.String.Equals(unit, "GW") || System.String.Equals(unit, "GVA"))
            {
                mdcParamValue = mdcParamValue / 1000000;
            }
            return mdcParamValue;
        }

        /// <summary>
        /// Confirm null or unit value for time to go paramerter
        /// </summary>
        /// <param name="mdcParamValue"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        private string CheckForTimeToGoValue(object mdcParamValue, string unit)
        {
            // The value 65535 is shown as "--"; any other value, e.g. 12, becomes "12 Minute".
            string mdcValue = System.Convert.ToString(mdcParamValue);
            if (!System.String.Equals(mdcValue, "65535"))
            {
                mdcValue = mdcValue + unit;
            }
            else
            {
                mdcValue = "--";
            }
            return mdcValue;
        }

        /// <summary>
        /// Get relay value 
        /// </summary>
        /// <param name="objMDCParam"></param>
        /// <returns></returns>
        private string[] RelayState(MBS_o_MDCParameter objMDCParam)
        {
            // A new array each call, saved in the field for the snapshot; index 0 stays null.
            objRelayState = new string[4];

            // Bits 1 to 3 of RelayAndAlarmState give the states of trip circuits 1 to 3; bit 0
            // belongs to the alarm.
            for (int i = 1; i < 4; i++)
            {
                if (objMDCParam.RelayAndAlarmState[i] == true)
                {
                    objRelayState[i] = "On";
                }
                else
                {
                    objRelayState[i] = "Off";
                }
            }
            // Trip count is used only in MDC mode. In NMD_MDC mode it stays 0, so all three
            // circuits show "--".
            int mdcMode=0;
            if (_moduleConfigModbusData.MDC_Configs.MDCMode == (int)MDCOperationMode.MDC )
            {
                mdcMode = _moduleConfigModbusData.MDC_Configs.TripCounts;
            }
            // Circuits beyond the trip count are blanked, e.g. TripCounts 2 keeps circuits 1 and 2
            // and shows "--" for 3. A count of 3 or more, or a negative one, leaves all three as
            // read.
            switch (mdcMode)
            {
                case 0:
                    objRelayState[1] = "--";
                    objRelayState[2] = "--";
                    objRelayState[3] = "--";
                    break;
                case 1:
                    objRelayState[2] = "--";
                    objRelayState[3] = "--";
                    break;
                case 2:
                    objRelayState[3] = "--";
                    break;
                default:
                    break;
            }
            return objRelayState;
        }

        /// <summary>
        /// Only element 0 is filled. A true bit 0 shows "Off" and a false one shows "On", as the
        /// code maps it.
        /// </summary>
        private string[] AlarmState(MBS_o_MDCParameter objMDCParam)
        {
            string[] alarmState = new string [4];
            if (objMDCParam.RelayAndAlarmState[0] == true)
            {
                alarmState[0] = "Off";
            }
            else
            {
                alarmState[0] = "On";
            }
            return alarmState;
        }

        #endregion    

        /// <summary>
        /// Releases the container, which disposes the fading labels, the tooltip and the timer
        /// registered with it.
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
        /// Builds 15 list rows in a fixed order whose positions UpdateMDCParameterInfoPanel depends
        /// on. Rows 2, 5, 8 and 13 are single-text spacers, and the value column starts with the
        /// InvalidLicense resource text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Rising Demand",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDCParameterReadingFrame));
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Predictive Demand",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(
            ConfigViewSPM.Properties.Resources.InvalidLicense);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "Present Load",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold));
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "Suggested Load",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(
            ConfigViewSPM.Properties.Resources.InvalidLicense);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "Time Left",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold));
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "Spare Capacity",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold));
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(
            ConfigViewSPM.Properties.Resources.InvalidLicense);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            ConfigViewSPM.Properties.Resources.InvalidLicense,
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            "Load on Trip Circuit-1",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "Load on Trip Circuit-2",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "Load on Trip Circuit-3",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(
            ConfigViewSPM.Properties.Resources.InvalidLicense);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "Alarm Status",
            ConfigViewSPM.Properties.Resources.InvalidLicense}, -1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210))))), new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            this.selectionGbx = new System.Windows.Forms.GroupBox();
            this.readValuesBtn = new System.Windows.Forms.Button();
            this.saveSnapshotFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.generalGbx = new System.Windows.Forms.GroupBox();
            this.lvwMDCParameterReading = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolTipMDC = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotMDCLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.selectionGbx.SuspendLayout();
            this.generalGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.generalGbx);
            this.contentPanel.Controls.Add(this.selectionGbx);
            this.contentPanel.Size = new System.Drawing.Size(576, 408);
            // 
            // selectionGbx
            // 
            this.selectionGbx.Controls.Add(this.readValuesBtn);
            this.selectionGbx.Controls.Add(this.saveSnapshotFLl);
            this.selectionGbx.Controls.Add(this.readingErrorFLl);
            this.selectionGbx.Controls.Add(this.saveSnapshotBtn);
            this.selectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectionGbx.Location = new System.Drawing.Point(0, 0);
            this.selectionGbx.Name = "selectionGbx";
            this.selectionGbx.Size = new System.Drawing.Size(576, 85);
            this.selectionGbx.TabIndex = 6;
            this.selectionGbx.TabStop = false;
            // 
            // readValuesBtn
            // 
            this.readValuesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.readValuesBtn.Location = new System.Drawing.Point(384, 11);
            this.readValuesBtn.Name = "readValuesBtn";
            this.readValuesBtn.Size = new System.Drawing.Size(90, 23);
            this.readValuesBtn.TabIndex = 0;
            this.readValuesBtn.Text = "&Read Values";
            this.toolTipMDC.SetToolTip(this.readValuesBtn, "Read meter information from the meter");
            this.readValuesBtn.UseVisualStyleBackColor = true;
            this.readValuesBtn.Click += new System.EventHandler(this.readValuesBtn_Click);
            // 
            // saveSnapshotFLl
            // 
            this.saveSnapshotFLl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = 2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = false;
            this.saveSnapshotFLl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.Location = new System.Drawing.Point(351, 37);
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            this.saveSnapshotFLl.Size = new System.Drawing.Size(216, 13);
            this.saveSnapshotFLl.TabIndex = 10;
            this.saveSnapshotFLl.Text = "Snapshot saved at 30/06/2010 15:29:00";
            this.saveSnapshotFLl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveSnapshotFLl.Visible = false;
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(3, 66);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(570, 16);
            this.readingErrorFLl.TabIndex = 4;
            this.readingErrorFLl.Text = "Unable to read parameters from the meter!";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // saveSnapshotBtn
            // 
            this.saveSnapshotBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotBtn.Enabled = false;
            this.saveSnapshotBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotBtn.Location = new System.Drawing.Point(480, 11);
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.saveSnapshotBtn.Size = new System.Drawing.Size(90, 23);
            this.saveSnapshotBtn.TabIndex = 1;
            this.saveSnapshotBtn.Text = "Save &Snapshot";
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // generalGbx
            // 
            this.generalGbx.Controls.Add(this.lvwMDCParameterReading);
            this.generalGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalGbx.Location = new System.Drawing.Point(0, 85);
            this.generalGbx.Name = "generalGbx";
            this.generalGbx.Size = new System.Drawing.Size(576, 323);
            this.generalGbx.TabIndex = 7;
            this.generalGbx.TabStop = false;
            this.generalGbx.Text = "MDC Parameter Values";
            // 
            // lvwMDCParameterReading
            // 
            this.lvwMDCParameterReading.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvwMDCParameterReading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwMDCParameterReading.GridLines = true;
            listViewItem1.ToolTipText = resources.GetString("listViewItem1.ToolTipText");
            listViewItem1.UseItemStyleForSubItems = false;
            listViewItem2.ToolTipText = resources.GetString("listViewItem2.ToolTipText");
            listViewItem2.UseItemStyleForSubItems = false;
            listViewItem4.ToolTipText = resources.GetString("listViewItem4.ToolTipText");
            listViewItem4.UseItemStyleForSubItems = false;
            listViewItem5.ToolTipText = resources.GetString("listViewItem5.ToolTipText");
            listViewItem5.UseItemStyleForSubItems = false;
            listViewItem7.ToolTipText = resources.GetString("listViewItem7.ToolTipText");
            listViewItem7.UseItemStyleForSubItems = false;
            listViewItem8.ToolTipText = "Spare Capacity" +
                "is the amount of load that can be added to remain within safe limit of allowed " +
                "demand. Spare Capacity = Suggested Load – Present Load";
            listViewItem8.UseItemStyleForSubItems = false;
            listViewItem10.UseItemStyleForSubItems = false;
            listViewItem11.ToolTipText = "Indicate load connected on trip circuit no. 1";
            listViewItem11.UseItemStyleForSubItems = false;
            listViewItem12.ToolTipText = "Indicate load connected on trip circuit no. 2";
            listViewItem12.UseItemStyleForSubItems = false;
            listViewItem13.ToolTipText = "Indicate load connected on trip circuit no. 3";
            listViewItem13.UseItemStyleForSubItems = false;
            listViewItem15.ToolTipText = "Indicate current status of alarm.";
            listViewItem15.UseItemStyleForSubItems = false;
            this.lvwMDCParameterReading.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15});
            this.lvwMDCParameterReading.Location = new System.Drawing.Point(3, 16);
            this.lvwMDCParameterReading.Name = "lvwMDCParameterReading";
            this.lvwMDCParameterReading.ShowItemToolTips = true;
            this.lvwMDCParameterReading.Size = new System.Drawing.Size(570, 304);
            this.lvwMDCParameterReading.TabIndex = 0;
            this.lvwMDCParameterReading.UseCompatibleStateImageBehavior = false;
            this.lvwMDCParameterReading.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Parameters";
            this.columnHeader1.Width = 201;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Values";
            this.columnHeader2.Width = 330;
            // 
            // saveSnapshotMDCLabelTmr
            // 
            this.saveSnapshotMDCLabelTmr.Interval = 10000;
            // 
            // MDCParameterReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "MDC Parameter";
            this.Name = "MDCParameterReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Reading_Child;
            this.VisibleChanged += new System.EventHandler(this.MDCParameterReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.selectionGbx.ResumeLayout(false);
            this.generalGbx.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
