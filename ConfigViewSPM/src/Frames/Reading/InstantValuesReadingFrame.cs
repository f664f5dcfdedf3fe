/*
 * Shows live readings from a connected meter in two list views and a vector diagram, refreshing
 * them on every timer tick. The read button fetches general meter information and commissioning
 * data on the UI thread, checks the product code against the panel meter, picks a measuring mode
 * from the meter type and starts the timer. Each tick starts a background read of instantaneous
 * parameters under a lock on the panel meter. The completion handler, back on the UI thread, then
 * formats every row, derives phase angles from power factors and active-current signs, and updates
 * the vector diagram. Snapshot and continuous saves go through the panel meter to a file whose
 * name includes the serial number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Evnevio.Components.Graphic;
using ESL.Hawk;
using Evnevio.Components.Common;
using System.Configuration;
using System.IO;
using System.Globalization;
using System.Drawing;
using ConfigViewSPM.Common;

namespace ConfigViewSPM.Frames.Reading
{
    public partial class InstantValuesReadingFrame : JalnoDor.BaseReadingFrame
    {
        /// <summary>
        /// Object limit the variable "objMeterInformation" used in Background worker during read/write operation.
        /// </summary>
        Object _updateLock = new Object();

        /// <summary>
        /// Container with Parameters.
        /// </summary>
        private PanelMeter _panelMeter = null;

        /// <summary>
        /// Contains the Commissioning Information.
        /// </summary>
        private MBS_o_CommissioningInfo _commissioningInformation;
        
        /// <summary>
        /// Contains the MBS_o_MeterGeneralInformation information.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;

        /// <summary>
        /// saved value of metertype value from commission info    
        /// 1 - HT 3 Phase 4 Wire
        /// 2 - HT 3 Phase 3 Wire 
        /// 3 - LT 3 Phase 4 Wire
        /// </summary>
        /// 
        int aMeterType;
        /// <summary>
        /// Starts as the bare resource file name. BuildFilename replaces it with a path in the
        /// plug-in directory that includes the serial number. Snapshot saves, continuous saves and
        /// both save tooltips all use whatever value this holds at that moment.
        /// </summary>
        private string _fullPathFileName = ConfigViewSPM.Properties.Resources.InstantValuesFilename;

        /// <summary>
        /// Parameter to hold the Measuring mode information
        /// </summary>
        private MeasuringMode _measuringMode = MeasuringMode.evnevioAC_Elite165;

        /// <summary>
        /// Line categories
        /// </summary>
        private enum LineCategory
        {
            /// <summary>
            /// Each refresh passes one of these to DisplayRow, which uses it to choose the caption,
            /// the prefix rule and how many values it reads by index. GetConfiguredReadingUnit also
            /// receives it, and only the three power categories change the unit there.
            /// </summary>
            LineToLineVoltage,
            LineToLinePhaseAngle,
            LineVoltage,
            LineCurrent,
            LineCurrentActive,
            LineCurrentReactive,
            LinePhaseAngleVoltageCurrent,
            LinePowerFactor,
            LineActivePower,
            LineReactivePower,
            LineApparentPower,
            LineTHDVoltage,
            LineTHDCurrent,
            LineTHDPower, 
            /// <summary>
            /// LineCommissioning and LineMeterInformation have no case in DisplayRow and fall to
            /// its default, so passing them writes nothing. MeterTime and MeterDate have an
            /// explicit empty case with the same effect.
            /// </summary>
            LineCommissioning,
            LineMeterInformation,
            /// <summary>
            /// Frequency and MeterTemperature carry a single value. DisplayRow writes it into
            /// column 4 of a header row whose other columns the refresh handler fills directly with
            /// text.
            /// </summary>
            Frequency, 
            MeterTime,
            MeterDate,
            MeterTemperature
        }

        /// <summary>
        /// Energy Power unit information
        /// </summary>
        private MBS_o_CommEnergyPowerUnitInfo _readingEnergyPowerUnitInfo = new MBS_o_CommEnergyPowerUnitInfo();

        /// <summary>
        /// Reading energy or power is supported flag
        /// </summary>
        private bool isReadingUnitSupported = false;

        /// <summary>
        /// Form used to read the general meter information.
        /// </summary>
        private MeterGeneralInformationForm meterGeneralInfoForm = null;

        private Color _enabledColor = SystemColors.Window;
        private Color _disabledColor = Color.LightGray;

        /// <summary>
        /// Preferred display prefixes for current, voltage and power rows. They stay NotSet until
        /// the first successful refresh, which reloads them from PrefixHelper at its start. In
        /// DisplayRow the value MeterDefault means the row takes the largest prefix among its own
        /// values; any other value is forced on every cell of the row.
        /// </summary>
        private Prefix _preferredCurrentPrefix = Prefix.NotSet;
        private Prefix _preferredVoltagePrefix = Prefix.NotSet;
        private Prefix _preferredDemandPrefix = Prefix.NotSet;
        private Prefix _preferredEnergyPrefix = Prefix.NotSet;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="panelMeter">PanelMeter.</param>
        public InstantValuesReadingFrame(PanelMeter panelMeter)
        {
            // The panel meter is also the lock object shared by the snapshot save, the background
            // read and the display refresh. A null here would make each of those lock statements
            // throw ArgumentNullException.
            _panelMeter = panelMeter;
            // Created once here and reused by every read click. After each call the click handler
            // reads the form's exceptionMsg to learn about failures that did not throw.
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            // Fields are assigned before InitializeComponent, so the designer-wired handlers
            // already find the panel meter and the information form when they first fire.
            InitializeComponent();
        }

        #region Event Handlers
        /// <summary>
        /// Called when [visible changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void InstantValuesReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the frame goes through the stop handler, which stops the timer and requests
            // cancellation, so no new reads start while the frame is hidden. Showing it again only
            // hides the diagram error label. Reading resumes only after the read button is clicked
            // again.
            if (!Visible)
            {
                btnStopReading_Click(sender, e);
            }
            else
            {
                lblErrorMessage.Visible = false;
            }
        }

        /// <summary>
        /// Handles the Tick event of the upDatetimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void upDatetimer_Tick(object sender, EventArgs e)
        {
            // The designer sets the timer to 1000 ms. A tick that arrives while a read is still
            // running is skipped rather than queued, because RunWorkerAsync on a busy
            // BackgroundWorker throws InvalidOperationException.
            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Displays the value of a specific cell in the InstantaneousList.
        /// </summary>
        /// <param name="lView">The ListViewNF control where the value are displayed.</param>
        /// <param name="row">The row of the cell.</param>
        /// <param name="subItem">The column of the cell (Element 1 and Element 0 are at the same index)</param>
        /// <param name="value">The value.</param>
        private void DisplayCell(ListViewNF lView, int row, int subItem, InstantaneousParam displayValue)
        {
            // Convenience overload that writes the cell without refreshing the row. A later call
            // on the same row with doUpdateRow true performs the row update.
            DisplayCell(lView, row, subItem, displayValue, false);
        }



        /// <summary>
        /// Displays the value of a specific cell in the InstantaneousList.
        /// </summary>
        /// <param name="lView">The ListViewNF control where the value are displayed.</param>
        /// <param name="row">The row of the cell.</param>
        /// <param name="subItem">The column of the cell (Element 1 and Element 0 are at the same index)</param>
        /// <param name="value">The value.</param>
        private void DisplayCell(ListViewNF lView, int row, int subItem, InstantaneousParam displayValue, bool doUpdateRow)
        {
            try
            {
                // PowerState parameters blank the cell. Every other parameter type is formatted
                // from its value and unit by DisplayValueHelper.
                if (displayValue.IntstantParamType != global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.InstParamType.PowerState)
                {
                    lView.Items[row].SubItems[subItem].Text = DisplayValueHelper.FormatDisplayValue(displayValue.Value, displayValue.Unit, false);
                }
                else
                {
                    lView.Items[row].SubItems[subItem].Text = string.Empty;
                }
                // Callers usually pass true for the last cell written in a row, so UpdateItem runs
                // once after the row's sub-items have their new text instead of once per cell.
                if (doUpdateRow)
                {
                    lView.UpdateItem(row);
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Displays the value of a specific cell in the InstantaneousList.
        /// </summary>
        /// <param name="lView">The ListViewNF control where the value are displayed.</param>
        /// <param name="row">The row of the cell.</param>
        /// <param name="subItem">The column of the cell (Element 1 and Element 0 are at the same index)</param>
        /// <param name="value">The value.</param>
        private void DisplayCell(ListViewNF lView, int row, int subItem, string value)
        {
            // String overload without a row update, used for captions and for the leading cells of
            // a row.
            DisplayCell(lView, row, subItem, value, false);
        }

        /// <summary>
        /// Displays the value of a specific cell in the InstantaneousList.
        /// </summary>
        /// <param name="lView">The ListViewNF control where the value are displayed.</param>
        /// <param name="row">The row of the cell.</param>
        /// <param name="subItem">The column of the cell (Element 1 and Element 0 are at the same index)</param>
        /// <param name="value">The value.</param>
        private void DisplayCell(ListViewNF lView, int row, int subItem, string value, bool doUpdateRow)
        {
            try
            {
                // Row and sub-item indexes are not checked here. An index outside the items
                // defined in the designer throws ArgumentOutOfRangeException, which inside the
                // refresh handler ends in its generic exception message box.
                lView.Items[row].SubItems[subItem].Text = value;
                if (doUpdateRow)
                {
                    lView.UpdateItem(row);
                }
            }
            finally
            {
            }
        } 

        
        /// <summary>
        /// Displays the values in the instantaneousView.
        /// </summary>
        /// <param name="lView">The ListViewNF control where the value are displayed.</param>
        /// <param name="row">The row where the data should be displayed.</param>
        /// <param name="values">The values.</param>
        /// <param name="lineCategory">The line category.</param>
        private void DisplayRow(ListViewNF lView, int row, List<InstantaneousParam> values, LineCategory lineCategory)
        {
            // Builds one DisplayValue per parameter so that a single prefix can be applied to the
            // whole row. It then writes the caption into column 0 and the values into columns 1
            // onward. The values are read by index, so the list must hold four for phase-voltage,
            // power-factor, phase-current and power rows. It must hold three for line-to-line,
            // angle, active/reactive-current and THD rows, and one for frequency and temperature.
            Prefix displayPrefix = Prefix.NotSet;
            List<Prefix> largestPrefixes = new List<Prefix>();
            List<DisplayValue> displayValues = new List<DisplayValue>();

            foreach (InstantaneousParam instParameter in values)
            {
                // The converted unit is written back onto the parameter object in the caller's
                // list as well as into the DisplayValue. Only the three power categories actually
                // change it.
                instParameter.Unit = this.GetConfiguredReadingUnit(instParameter.Unit, lineCategory);
                displayValues.Add(new DisplayValue(instParameter.Value, instParameter.Unit));
                // Prefixes are collected in the same order as the values, so GetLargestPrefix sees
                // every unit in the row.
                largestPrefixes.Add(PrefixHelper.GetPrefix(instParameter.Unit));
            }

            switch (lineCategory)
            {
                case LineCategory.LineToLineVoltage:
                case LineCategory.LineToLinePhaseAngle:
                    // The line-to-line voltage row and the line-to-line angle row share this case.
                    // Only a row whose first value is a voltage gets a common prefix and a caption
                    // built from the prefixed unit. The angle row gets a fixed caption, and its
                    // values keep their own units.
                    if (values[0].IntstantParamType == global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.InstParamType.VoltageInst)
                    {
                        // MeterDefault picks the largest prefix found in the row, and any other
                        // setting forces the user's preferred voltage prefix. Either way all cells
                        // of the row share one prefix instead of mixing them.
                        if (_preferredVoltagePrefix == Prefix.MeterDefault)
                        {
                            displayPrefix = PrefixHelper.GetLargestPrefix(largestPrefixes);
                        }
                        else
                        {
                            displayPrefix = _preferredVoltagePrefix;
                        }

                        foreach (DisplayValue displayValue in displayValues)
                        {
                            displayValue.Prefix = displayPrefix;
                        }

                        // The caption is formatted with the first value's prefixed unit. After the
                        // loop above, that unit is the same for every value in the row.
                        DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineToLineVoltage, displayValues[0].GetPrefixedUnit()));
                    }
                    else
                    {
                        DisplayCell(InstantaneousValueslvwNF, row, 0, Properties.Resources.LineToLinePhaseAngle);
                    }

                    // Three values fill columns 1 to 3, and the row is updated once after the
                    // third. Column 4 keeps whatever text it already had.
                    int col = 1;
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[0].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[1].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row++, col, displayValues[2].GetDisplayValue(), true);
                    break;
                case LineCategory.LineVoltage:
                case LineCategory.LinePowerFactor:
                    // Phase-voltage and power-factor rows both take four values. A power-factor
                    // row gets its caption from the inner switch, and no prefix is applied to it.
                    if (values[0].IntstantParamType == global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.InstParamType.VoltageInst)
                    {
                        if (_preferredVoltagePrefix == Prefix.MeterDefault)
                        {
                            displayPrefix = PrefixHelper.GetLargestPrefix(largestPrefixes);
                        }
                        else
                        {
                            displayPrefix = _preferredVoltagePrefix;
                        }

                        foreach (DisplayValue displayValue in displayValues)
                        {
                            displayValue.Prefix = displayPrefix;
                        }

                        DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineVoltage, displayValues[0].GetPrefixedUnit()));
                    }
                    else
                    {
                        switch (lineCategory)
                        {
                            case LineCategory.LinePowerFactor:
                                DisplayCell(InstantaneousValueslvwNF, row, 0, Properties.Resources.LinePowerFactor);
                                break;
                        }
                    }

                    // Four values fill columns 1 to 4. The fourth comes from the caller as L_3 for
                    // the voltage row or PFt for the power-factor row.
                    col = 1;
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[0].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[1].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[2].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col, displayValues[3].GetDisplayValue(), true);
                    break;
                case LineCategory.LineCurrentActive:
                case LineCategory.LineCurrentReactive:
                case LineCategory.LinePhaseAngleVoltageCurrent:
                    // Active-current, reactive-current and voltage-current angle rows take three
                    // values. A shared prefix and a formatted caption are applied only when the
                    // first value is a CurrentInst parameter.
                    if (values[0].IntstantParamType == global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.InstParamType.CurrentInst)
                    {
                        if (_preferredCurrentPrefix == Prefix.MeterDefault)
                        {
                            displayPrefix = PrefixHelper.GetLargestPrefix(largestPrefixes);
                        }
                        else
                        {
                            displayPrefix = _preferredCurrentPrefix;
                        }

                        foreach (DisplayValue displayValue in displayValues)
                        {
                            displayValue.Prefix = displayPrefix;
                        }

                        switch (lineCategory)
                        {
                            case LineCategory.LinePhaseAngleVoltageCurrent:
                                DisplayCell(InstantaneousValueslvwNF, row, 0, Properties.Resources.LinePhaseAngleVoltageCurrent);
                                break;
                            case LineCategory.LineCurrentActive:
                                DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineCurrentActive, displayValues[0].GetPrefixedUnit()));
                                break;
                            case LineCategory.LineCurrentReactive:
                                DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineCurrentReactive, displayValues[0].GetPrefixedUnit()));
                                break;
                        }
                    }

                    col = 1;
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[0].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[1].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col, displayValues[2].GetDisplayValue(), true);
                    break;
                // The phase-current row always applies the current prefix without checking the
                // parameter type. It takes four values, the fourth being the neutral current IAn
                // passed by the caller.
                case LineCategory.LineCurrent:
                    if (_preferredCurrentPrefix == Prefix.MeterDefault)
                    {
                        displayPrefix = PrefixHelper.GetLargestPrefix(largestPrefixes);
                    }
                    else
                    {
                        displayPrefix = _preferredCurrentPrefix;
                    }

                    foreach (DisplayValue displayValue in displayValues)
                    {
                        displayValue.Prefix = displayPrefix;
                    }

                    col = 1;
                    DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineCurrent, displayValues[0].GetPrefixedUnit()));
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[0].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[1].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[2].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row++, col, displayValues[3].GetDisplayValue(), true);
                    break;
                // Active, reactive and apparent power rows use the demand prefix. Their units were
                // already rescaled by GetConfiguredReadingUnit in the loop above, so the prefix is
                // chosen from the rescaled units.
                case LineCategory.LineActivePower:
                case LineCategory.LineReactivePower:
                case LineCategory.LineApparentPower:
                    if (_preferredDemandPrefix == Prefix.MeterDefault)
                    {
                        displayPrefix = PrefixHelper.GetLargestPrefix(largestPrefixes);
                    }
                    else
                    {
                        displayPrefix = _preferredDemandPrefix;
                    }

                    foreach (DisplayValue displayValue in displayValues)
                    {
                        displayValue.Prefix = displayPrefix;
                    }

                    switch (lineCategory)
                    {
                        case LineCategory.LineActivePower:
                            DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineActivePower, displayValues[0].GetPrefixedUnit()));
                            break;
                        case LineCategory.LineReactivePower:
                            DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineReactivePower, displayValues[0].GetPrefixedUnit()));
                            break;
                        case LineCategory.LineApparentPower:
                            DisplayCell(InstantaneousValueslvwNF, row, 0, string.Format(Properties.Resources.LineApparentPower, displayValues[0].GetPrefixedUnit()));
                            break;
                    }

                    col = 1;
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[0].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[1].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[2].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row++, col, displayValues[3].GetDisplayValue(), true);
                    break;
                // Frequency has no caption of its own. Its single value goes into column 4 of the
                // row the caller passes, which also holds the serial number, meter type and meter
                // time in columns 1 to 3.
                case LineCategory.Frequency:
                    col = 4; 
                    DisplayCell(InstantaneousValueslvwNF, row, col, displayValues[0].GetDisplayValue(), true);
                    break;
                // THD rows get a fixed caption per category and three values, with no prefix
                // applied.
                case LineCategory.LineTHDVoltage:
                case LineCategory.LineTHDCurrent:
                case LineCategory.LineTHDPower:
                    switch (lineCategory)
                    {
                        case LineCategory.LineTHDVoltage:
                            DisplayCell(InstantaneousValueslvwNF, row, 0, Properties.Resources.LineTHDVoltage);
                            break;
                        case LineCategory.LineTHDCurrent:
                            DisplayCell(InstantaneousValueslvwNF, row, 0, Properties.Resources.LineTHDCurrent);
                            break;
                        case LineCategory.LineTHDPower:
                            DisplayCell(InstantaneousValueslvwNF, row, 0, Properties.Resources.LineTHDPower);
                            break;
                    }

                    col = 1;
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[0].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row, col++, displayValues[1].GetDisplayValue());
                    DisplayCell(InstantaneousValueslvwNF, row++, col, displayValues[2].GetDisplayValue(), true);
                    break;
                // Temperature likewise goes into column 4 of the row passed in, which in the
                // caller is the ratio row.
                case LineCategory.MeterTemperature:
                    col = 4;
                    DisplayCell(InstantaneousValueslvwNF, row, col, displayValues[0].GetDisplayValue(), true);
                    break;

                // Time and date produce no cells here. The caller writes the meter time as text
                // directly.
                case LineCategory.MeterTime:
                case LineCategory.MeterDate:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Left empty, so a language change does not rewrite this frame's texts. Row captions are
        /// still re-formatted from resources on every refresh.
        /// </summary>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles the Click event of the saveSnapshotBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void saveSnapshotBtn_Click(object sender, EventArgs e)
        {
            // Locking the panel meter keeps the save from overlapping the background read or the
            // display refresh, which take the same lock.
            lock (_panelMeter)
            {
                //Save the SnapShot to file.
                _panelMeter.SaveInstantValues(XmlFileHelper.SaveMode.SnapShot, _fullPathFileName);
                
                // The label shows when the snapshot was taken, using DateTime.ToString with the
                // current culture's default format.
                saveSnapshotFLl.Text = string.Format(ConfigViewSPM.Properties.Resources.SaveSnapshotText, System.DateTime.Now.ToString());
                saveSnapshotFLl.Visible = true;

                // Turning the timer off before turning it on restarts its 10000 ms interval. The
                // label then stays visible for the full interval after the latest save rather than
                // the first one.
                if (saveSnapshotLabelTmr.Enabled)
                {
                    //Restart timer.
                    saveSnapshotLabelTmr.Enabled = false;
                }

                saveSnapshotLabelTmr.Enabled = true;
            }
        }


        /// <summary>
        /// Activates the plug-in and refreshes the lists.
        /// </summary>
        public override void DoActivatePlugIn()
        {
            // Invalidating both lists after the base activation makes them repaint whenever the
            // plug-in is shown again.
            base.DoActivatePlugIn();
            //Update the background.
            InstantaneousValueslvwNF.Invalidate();            
            vectorDiagramLvw.Invalidate();
        }
        /// <summary>
        /// Handles the CheckedChanged event of the saveContinuouslyCbx control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void saveContinuouslyCbx_CheckedChanged(object sender, EventArgs e)
        {
            // While continuous saving is on, the snapshot button is disabled. Each successful
            // refresh then saves on its own instead.
            saveSnapshotBtn.Enabled = !saveContinuouslyCbx.Checked;

            if (saveContinuouslyCbx.Checked)
            {
                // The caption appends the time when continuous saving was switched on. Unchecking
                // restores the plain caption.
                saveContinuouslyCbx.Text = string.Format("{0} {1}",
                                                            ConfigViewSPM.Properties.Resources.SaveContinouslyCheckboxCaption,
                                                            string.Format(ConfigViewSPM.Properties.Resources.SaveContinouslyTimeText, System.DateTime.Now.ToString()));
            }
            else
            {
                saveContinuouslyCbx.Text = ConfigViewSPM.Properties.Resources.SaveContinouslyCheckboxCaption;
            }
        }

        /// <summary>
        /// Handles the Resize event of the InstantaneousValueslvwNF control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void InstantaneousValueslvwNF_Invalidate(object sender, EventArgs e)
        {
            // Wired to both Resize and VisibleChanged in the designer, so the list repaints fully
            // after either event.
            InstantaneousValueslvwNF.Invalidate();
        }

        /// <summary>
        /// Handles the Resize event of the vectorDiagramLvw control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void vectorDiagramLvw_Invalidate(object sender, EventArgs e)
        {
            // Same as the handler above, for the vector list. It is wired to Resize and
            // VisibleChanged.
            vectorDiagramLvw.Invalidate();
        }

        /// <summary>
        /// Used from BackgroundWorker to display the current object.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and only asks the panel meter to read. All formatting and
            // control updates happen afterwards in RunWorkerCompleted, which runs on the UI thread
            // because the worker is started from the timer tick.
            try
            {
                // The lock keeps this read from running while a snapshot save or the refresh
                // handler holds the panel meter.
                lock (_panelMeter)
                {
                    _panelMeter.ReadInstantaneousParameters();
                }
            }
            catch (Exception)
            {
                // Any read failure is reported as a cancellation, and RunWorkerCompleted treats
                // Cancelled as its error path. CancellationPending is not checked here, so a stop
                // request does not cut short a read that is already running.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the backgroundWorker1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is true when DoWork set e.Cancel after a read exception. The error label
            // shows only while the frame is visible. Saving stays disabled until a later refresh
            // succeeds.
            if (e.Cancelled)
            {
                readingErrorFLl.FadingEnabled = Visible;
                readingErrorFLl.Visible = Visible;
                saveContinuouslyCbx.Enabled = false;
                // Resetting the caption drops the start time shown during continuous saving.
                // Checked is left unchanged, so saving resumes once a refresh succeeds again.
                saveContinuouslyCbx.Text = ConfigViewSPM.Properties.Resources.SaveContinouslyCheckboxCaption;
                saveSnapshotBtn.Enabled = false;
                saveSnapshotFLl.Visible = false;
            }
            else
            {
                // A successful read hides any earlier reading error.
                readingErrorFLl.FadingEnabled = false;
                readingErrorFLl.Visible = false;

                try
                {                    
                    // The preferred prefixes are reloaded on every refresh, so a change made
                    // elsewhere in the program shows on the next tick.
                    _preferredCurrentPrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfCurrent);
                    _preferredVoltagePrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfVoltage);
                    _preferredDemandPrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand);
                    _preferredEnergyPrefix = PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfEnergy);

                    // The whole display pass holds the same lock as the background read and the
                    // snapshot save, so none of them works on the panel meter's values while the
                    // rows are being written.
                    lock (_panelMeter)
                    {
                        // Row of the ListView is initiated. 
                        int row = 1;
                        // Column of the ListView is initiated.
                        int col = 1;
                        // Layout of the main list is suspended while its rows are rewritten and
                        // resumed only after the last THD row.
                        this.InstantaneousValueslvwNF.SuspendLayout();

                        List<InstantaneousParam> currentValues = new List<InstantaneousParam>();

                        string meterType = String.Empty;
                        
                        // Only meter types 1 to 3 get a text, and any other value leaves the cell
                        // empty. _commissioningInformation must be non-null here. The read click
                        // starts the timer only when it is.
                        switch (_commissioningInformation.MeterType)
                        {
                            case 1: meterType = "HT 3 Phase 4 Wire";
                                break;
                            case 2: meterType = "HT 3 Phase 3 Wire";
                                break;
                            case 3: meterType = "LT 3 Phase 4 Wire";
                                break;
                        }

                        // Row 1 holds the serial number, meter type and meter time in columns 1 to
                        // 3, each updated at once. The frequency then goes into column 4 of the
                        // same row through DisplayRow.
                        DisplayCell(InstantaneousValueslvwNF, row, col++, objMeterInformation.SerialNumber, true);
                        DisplayCell(InstantaneousValueslvwNF, row, col++, meterType, true);
                        DisplayCell(InstantaneousValueslvwNF, row, col++, _panelMeter.GetMeterTimeParam().MeterTimeValue.ToString(), true);

                        currentValues.Add(_panelMeter.GetFrequencyParam());
                        DisplayRow(InstantaneousValueslvwNF, row, currentValues, LineCategory.Frequency);
                        row++;
                        col = 1;
                        currentValues.Clear();

                        // Ratios are shown as primary/secondary with a unit, so for example
                        // primary 600 and secondary 100 give 600/100V. For meter type 3 the
                        // voltage cell shows only the secondary value, here 100V, while the
                        // current ratio keeps both parts.
                        string aConfigPrimaryVoltage = _commissioningInformation.PrimaryVoltage.ToString() + "/" + _commissioningInformation.SecondaryVoltage.ToString() + "V";
                        string aConfigPrimaryCurrent = _commissioningInformation.PrimaryCurrent.ToString() + "/" + _commissioningInformation.SecondaryCurrent.ToString() + "A";

                        if (_commissioningInformation.MeterType == 3)
                        {
                            aConfigPrimaryVoltage = _commissioningInformation.SecondaryVoltage.ToString() + "V";
                        }

                        // Row 2 is skipped. The voltage and current ratios go into columns 1 and 2
                        // of row 3, and the temperature into column 4 of the same row.
                        row++;
                        DisplayCell(InstantaneousValueslvwNF, row, col++, aConfigPrimaryVoltage, true);
                        DisplayCell(InstantaneousValueslvwNF, row, col, aConfigPrimaryCurrent, true);
                        col++;
                        
                        currentValues.Add(_panelMeter.GetMeterTemperature());
                        DisplayRow(InstantaneousValueslvwNF, row, currentValues, LineCategory.MeterTemperature);
                        // Jumping to row 5 leaves row 4 untouched. From here on: row 5
                        // line-to-line voltage, 6 line-to-line angle, 8 phase voltage, 9 power
                        // factor, 10 voltage-current angle, 12 phase current, 13 and 14 current
                        // components, 16 to 18 power, and 20 to 22 THD. The designer defines items
                        // 0 to 22.
                        row += 2;                                            
                        
                        col = 1;
                        currentValues.Clear();
                        // The three line-to-line voltages are read in the order LLL_0, LLL_1,
                        // LLL_2 and shown in columns 1 to 3.
                        currentValues.Add(_panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_0));
                        currentValues.Add(_panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_1));
                        currentValues.Add(_panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_2));
                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineToLineVoltage);

                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_0));
                        currentValues.Add(_panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_1));
                        currentValues.Add(_panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_2));
                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineToLinePhaseAngle);

                        // Row 7 is left as a gap before the phase voltages.
                        row++;
                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_0));
                        currentValues.Add(_panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_1));
                        currentValues.Add(_panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_2));
                        currentValues.Add(_panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_3));

                        // In the measuring mode chosen for meter type 2, all four phase voltages
                        // are overwritten with NaN before they are formatted.
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[0].Value = Single.NaN;
                            currentValues[1].Value = Single.NaN;
                            currentValues[2].Value = Single.NaN;
                            currentValues[3].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineVoltage);

                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_0));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_1));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_2));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PFt));
                        // In that mode only the second power factor is overwritten with NaN.
                        // Columns 1, 3 and 4 keep their readings.
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LinePowerFactor);

                        col = 1;
                        currentValues.Clear();
                        // x2 keeps the signed power factor. The angle steps below work on its
                        // absolute value and need the sign again afterwards.
                        float x2;

                        // Each phase angle is derived as follows: take acos(|PF|) in radians, add
                        // π when that phase's active current is negative, then take 2π minus the
                        // result when the PF is negative, and finally convert to degrees. For
                        // example, PF −0.5 with positive current gives 60° and then 360 − 60 =
                        // 300°. PF 0.5 with negative current gives 60 + 180 = 240°.
                        InstantaneousParam aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_0));
                        x2 = aPhaseAngleValue.Value;
                        aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                        currentValues.Clear();
                        // The active current A1 is used only for its sign.
                        InstantaneousParam aCurrentValue = new InstantaneousParam(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A1));
                        float aActualValues = float.MinValue;
                        aActualValues = aCurrentValue.Value;
                        if (Convert.ToSingle(aActualValues) < 0)
                        {
                            // 180 × (π/180) equals π, so this adds half a turn in radians.
                            aPhaseAngleValue.Value = aPhaseAngleValue.Value + 180 * Convert.ToSingle(Math.PI / 180);
                        }

                        if (x2 < 0)
                        {
                            // (π/180) × 360 equals 2π, so this mirrors the angle for a negative
                            // power factor. With both signs negative, 240° becomes 120°.
                            aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;
                        }
                        // Converts from radians to degrees for display in the list.
                        aPhaseAngleValue.Value = aPhaseAngleValue.Value * Convert.ToSingle(180 / System.Math.PI);
                        currentValues.Add(aPhaseAngleValue);

                        // Phase 2 repeats the same steps with PF_1 and the sign of A2.
                        aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_1));
                        x2 = aPhaseAngleValue.Value;
                        aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                        aCurrentValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A2);
                        aActualValues = aCurrentValue.Value;
                        if (Convert.ToSingle(aActualValues) < 0)
                        {
                            aPhaseAngleValue.Value = aPhaseAngleValue.Value + 180 * Convert.ToSingle(Math.PI / 180);
                        }

                        if (x2 < 0)
                        {
                            aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;
                        }
                        aPhaseAngleValue.Value = aPhaseAngleValue.Value * Convert.ToSingle(180 / System.Math.PI);
                        currentValues.Add(aPhaseAngleValue);

                        // Phase 3 repeats them with PF_2 and the sign of A3.
                        aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_2));
                        x2 = aPhaseAngleValue.Value;
                        aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                        aCurrentValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A3);
                        aActualValues = aCurrentValue.Value;
                        if (Convert.ToSingle(aActualValues) < 0)
                        {
                            aPhaseAngleValue.Value = aPhaseAngleValue.Value + 180 * Convert.ToSingle(Math.PI / 180);
                        }

                        if (x2 < 0)
                        {
                            aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;
                        }
                        aPhaseAngleValue.Value = aPhaseAngleValue.Value * Convert.ToSingle(180 / System.Math.PI);
                        currentValues.Add(aPhaseAngleValue);
                        // In the meter-type-2 mode the phase 2 angle is shown as NaN.
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LinePhaseAngleVoltageCurrent);

                        // Row 11 is a gap. Row 12 shows the three phase currents and the neutral
                        // current IAn.
                        row++;
                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA0));
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA1));
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA2));
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IAn));
                        // In that mode the phase 2 and neutral currents are overwritten with NaN.
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                            currentValues[3].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineCurrent);

                        col = 1;
                        currentValues.Clear();
                        // Rows 13 and 14 take three values each, A1 to A3 and then V1 to V3, so
                        // column 4 of these rows is not written.
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A1));
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A2));
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A3));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineCurrentActive);

                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.V1));
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.V2));
                        currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.V3));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }
                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineCurrentReactive);

                        // Row 15 is a gap. Rows 16 to 18 show active, reactive and apparent power
                        // with four values each, the fourth being P_3, Q_3 or AP_3.
                        row++;
                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.P_0));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.P_1));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.P_2));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.P_3));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineActivePower);

                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.Q_0));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.Q_1));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.Q_2));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.Q_3));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineReactivePower);

                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.AP_0));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.AP_1));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.AP_2));
                        currentValues.Add(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.AP_3));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineApparentPower);

                        // Row 19 is a gap. Rows 20 to 22 show THD for voltage, current and power
                        // with three values each, with phase 2 blanked in the meter-type-2 mode.
                        row++;
                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.VTHD_0));
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.VTHD_1));
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.VTHD_2));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineTHDVoltage);

                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.ITHD_0));
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.ITHD_1));
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.ITHD_2));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineTHDCurrent);

                        col = 1;
                        currentValues.Clear();
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.PTHD_0));
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.PTHD_1));
                        currentValues.Add(_panelMeter.GetTHDInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.THD.PTHD_2));
                        if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                        {
                            currentValues[1].Value = Single.NaN;
                        }

                        DisplayRow(InstantaneousValueslvwNF, row++, currentValues, LineCategory.LineTHDPower);

                        this.InstantaneousValueslvwNF.ResumeLayout();

                        // The vector diagram and its list are updated only for product codes other
                        // than the two compared here. Those two show the error label over the
                        // diagram instead. objMeterInformation must be non-null at this point, and
                        // it is set by the read click.
                        if (!(objMeterInformation.ProductCode == "ELITE440-441" || objMeterInformation.ProductCode == "ELITE440-442"))
                        {
                            // _updateLock is taken while the panel meter lock is already held. Any
                            // other code that takes both locks must take them in the same order.
                            lock (_updateLock)
                            {
                                signalsVdm.SuspendLayout();
                                // Setting VectorDiagram with commissioning information.
                                if (aMeterType == 3)
                                {
                                    // The diagram's nominal scale comes from commissioning data
                                    // plus headroom: voltage plus 1 % and current times 1.2. Meter
                                    // type 3 uses the secondary voltage and the other types the
                                    // primary voltage. For example, secondary 240 V with primary
                                    // current 100 A gives 242.4 and 120.
                                    signalsVdm.Voltage.Nominal = Convert.ToDouble(_commissioningInformation.SecondaryVoltage + (0.01 * _commissioningInformation.SecondaryVoltage));
                                    signalsVdm.Current.Nominal = Convert.ToDouble(_commissioningInformation.PrimaryCurrent * 1.2);
                                }
                                else
                                {
                                    signalsVdm.Voltage.Nominal = Convert.ToDouble(_commissioningInformation.PrimaryVoltage + (0.01 * _commissioningInformation.PrimaryVoltage));
                                    signalsVdm.Current.Nominal = Convert.ToDouble(_commissioningInformation.PrimaryCurrent * 1.2);
                                }

                                // Line - 1
                                double aSignalValue = _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_0).Value;
                                // The phase 1 amplitude is normally the L_0 phase voltage, but in
                                // the meter-type-2 mode it is the line-to-line voltage LLL_0.
                                if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                {
                                    aSignalValue = _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_0).Value;
                                }

                                // A NaN reading leaves the diagram's previous amplitude in place.
                                // The property is assigned only when the value differs from what
                                // the diagram already holds.
                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Voltage.Harmonic_L1.Amplitude != aSignalValue)
                                    {
                                        signalsVdm.Voltage.Harmonic_L1.Amplitude = aSignalValue;
                                    }
                                }

                                // Diagram angles are in radians. Voltage 1 is the reference at 0,
                                // or at 30° (about 0.5236 rad) in the meter-type-2 mode.
                                double aPhaseAngleValues = 0;
                                if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                {
                                    aPhaseAngleValues = Convert.ToSingle(System.Math.PI / 180) * 30; 
                                }

                                // The angle is gated on the same NaN check as the amplitude, so a
                                // missing voltage keeps the old angle as well.
                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Voltage.Harmonic_L1.Angle != aPhaseAngleValues)
                                    {
                                        signalsVdm.Voltage.Harmonic_L1.Angle = aPhaseAngleValues;
                                    }
                                }

                                // Line - 2
                                aSignalValue = _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_1).Value;
                                if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                {
                                    aSignalValue = _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_1).Value;
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Voltage.Harmonic_L2.Amplitude != aSignalValue)
                                    {
                                        signalsVdm.Voltage.Harmonic_L2.Amplitude = aSignalValue;
                                    }
                                }

                                // The phase 2 angle is derived from the line-to-line angle LL_0
                                // converted to radians, or from LL_2 in the meter-type-2 mode.
                                aPhaseAngleValues = _panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_0).Value * Convert.ToSingle(System.Math.PI / 180);
                                if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                {
                                    aPhaseAngleValues = _panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_2).Value * Convert.ToSingle(System.Math.PI / 180);
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                    {
                                        // In that mode voltage 2 is placed LL_2 past voltage 1.
                                        // For example, 30° plus 60° gives 90°, about 1.571 rad.
                                        signalsVdm.Voltage.Harmonic_L2.Angle = signalsVdm.Voltage.Harmonic_L1.Angle + aPhaseAngleValues;
                                    }
                                    else
                                    {
                                        if (signalsVdm.Voltage.Harmonic_L2.Angle != aPhaseAngleValues)
                                        {
                                            // Otherwise voltage 2 is placed at 2π minus the sum of
                                            // the voltage 1 angle and LL_0. With voltage 1 at 0
                                            // and LL_0 = 120°, that is 360° − 120° = 240°, about
                                            // 4.189 rad.
                                            signalsVdm.Voltage.Harmonic_L2.Angle = 360 * (Convert.ToSingle(System.Math.PI / 180)) - (signalsVdm.Voltage.Harmonic_L1.Angle + aPhaseAngleValues);
                                        }
                                    }
                                }

                                // Line - 3
                                aSignalValue = _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_2).Value;
                                // In the meter-type-2 mode voltage 3 is drawn with zero amplitude
                                // and zero angle.
                                if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                {
                                    aSignalValue = 0;
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Voltage.Harmonic_L3.Amplitude != aSignalValue)
                                    {
                                        signalsVdm.Voltage.Harmonic_L3.Amplitude = aSignalValue;
                                    }
                                }

                                aPhaseAngleValues = _panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_1).Value * Convert.ToSingle(System.Math.PI / 180);
                                if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                {
                                    aPhaseAngleValues = 0;
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                    {
                                        signalsVdm.Voltage.Harmonic_L3.Angle = 0;
                                    }
                                    else
                                    {
                                        if (signalsVdm.Voltage.Harmonic_L3.Angle != aPhaseAngleValues)
                                        {
                                            // Otherwise voltage 3 is placed at 2π minus the sum of
                                            // LL_0 and LL_1, both read again and converted to
                                            // radians. With 120° each, that gives 360° − 240° =
                                            // 120°.
                                            signalsVdm.Voltage.Harmonic_L3.Angle = 360 * (Convert.ToSingle(System.Math.PI / 180)) - ((_panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_0).Value * Convert.ToSingle(System.Math.PI / 180)) + aPhaseAngleValues);
                                        }
                                    }
                                }

                                // Setting current values.
                                aSignalValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA0).Value;
                                // The current phasors take the phase currents IA0 to IA2 as
                                // amplitudes, again keeping the old amplitude on NaN.
                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Current.Harmonic_L1.Amplitude != aSignalValue)
                                    {
                                        signalsVdm.Current.Harmonic_L1.Amplitude = aSignalValue;
                                    }
                                }

                                // Current angle in radians: take acos(|PF|), add π for a negative
                                // active current, then take 2π minus that. For a positive PF this
                                // is added to the voltage angle. Otherwise 2π minus it is added,
                                // which undoes the mirror. Example: PF 0.8 with positive current
                                // gives acos 0.8 = 0.6435, then 2π − 0.6435 = 5.640 rad, so
                                // current 1 sits about 36.9° behind voltage 1.
                                aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_0));
                                x2 = aPhaseAngleValue.Value;
                                aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                                currentValues.Clear();
                                currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A1));
                                currentValues.Add(new InstantaneousParam());
                                aCurrentValue = currentValues[0];
                                // Only the sign of A1 is used here.
                                aActualValues = aCurrentValue.Value;
                                if (Convert.ToSingle(aActualValues) < 0)
                                {
                                    aPhaseAngleValue.Value = aPhaseAngleValue.Value + (180 * Convert.ToSingle(Math.PI / 180));
                                }

                                aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;

                                if (x2 > 0)
                                {
                                    aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L1.Angle + (aPhaseAngleValue.Value);
                                }
                                else
                                {
                                    aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L1.Angle + (Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value);
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Current.Harmonic_L1.Angle != aPhaseAngleValues)
                                    {
                                        signalsVdm.Current.Harmonic_L1.Angle = aPhaseAngleValues;
                                    }
                                }

                                // In the meter-type-2 mode current 2 is drawn with zero amplitude.
                                aSignalValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA1).Value; ;
                                if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                {
                                    aSignalValue = 0;
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Current.Harmonic_L2.Amplitude != aSignalValue)
                                    {
                                        signalsVdm.Current.Harmonic_L2.Amplitude = aSignalValue;
                                    }
                                }

                                // Phase 2 repeats the current-angle steps with PF_1 and the sign
                                // of A2, measured from voltage 2.
                                aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_1));
                                x2 = aPhaseAngleValue.Value;
                                aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                                currentValues.Clear();
                                currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A2));
                                currentValues.Add(new InstantaneousParam());
                                aCurrentValue = currentValues[0];
                                aActualValues = aCurrentValue.Value;
                                if (Convert.ToSingle(aActualValues) < 0)
                                {
                                    aPhaseAngleValue.Value = aPhaseAngleValue.Value + 180 * Convert.ToSingle(Math.PI / 180);
                                }

                                aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;

                                if (x2 > 0)
                                {
                                    aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L2.Angle + (aPhaseAngleValue.Value);
                                }
                                else
                                {
                                    aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L2.Angle + (Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value);
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Current.Harmonic_L2.Angle != aPhaseAngleValues)
                                    {
                                        // In that mode the angle of current 2 is forced to 0.
                                        if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440)
                                        {
                                            signalsVdm.Current.Harmonic_L2.Angle = 0;
                                        }
                                        else
                                        {
                                            signalsVdm.Current.Harmonic_L2.Angle = signalsVdm.Voltage.Harmonic_L1.Angle + aPhaseAngleValues;
                                        }
                                    }
                                }

                                aSignalValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA2).Value;
                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Current.Harmonic_L3.Amplitude != aSignalValue)
                                    {
                                        signalsVdm.Current.Harmonic_L3.Amplitude = aSignalValue;
                                    }
                                }

                                // Phase 3 repeats the steps with PF_2 and the sign of A3.
                                aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_2));
                                x2 = aPhaseAngleValue.Value;
                                aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                                currentValues.Clear();
                                currentValues.Add(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A3));
                                currentValues.Add(new InstantaneousParam());
                                aCurrentValue = currentValues[0];
                                aActualValues = aCurrentValue.Value;
                                if (Convert.ToSingle(aActualValues) < 0)
                                {
                                    aPhaseAngleValue.Value = aPhaseAngleValue.Value + 180 * Convert.ToSingle(Math.PI / 180);
                                }
                                aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;

                                // Current 3 is measured from voltage 2 in the meter-type-2 mode,
                                // where voltage 3 is drawn at zero, and from voltage 3 otherwise.
                                if (x2 > 0)
                                {
                                    if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440 )
                                    {
                                        aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L2.Angle + aPhaseAngleValue.Value;
                                    }
                                    else
                                    {
                                        aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L3.Angle + aPhaseAngleValue.Value;
                                    }
                                }
                                else
                                {
                                    if (signalsVdm.MeasuringMode == MeasuringMode.evnevio2Elem_Elite440 )
                                    {
                                        aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L2.Angle + (Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value);
                                    }
                                    else
                                    {
                                        aPhaseAngleValues = signalsVdm.Voltage.Harmonic_L3.Angle + (Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value);
                                    }
                                }

                                if (!Double.IsNaN(aSignalValue))
                                {
                                    if (signalsVdm.Current.Harmonic_L3.Angle != aPhaseAngleValues)
                                    {
                                        signalsVdm.Current.Harmonic_L3.Angle = aPhaseAngleValues;
                                    }
                                }

                                signalsVdm.ResumeLayout();
                            }

                            //Setting Displaycontrol.                    
                            row = 1;
                            // Layout of the vector list: row 1 holds the nominal voltage and row 2
                            // the nominal current. Rows 6 to 8 hold voltages with angles, and rows
                            // 10 to 12 hold currents with angles. The designer defines items 0 to
                            // 12.
                            col = 1;
                            this.vectorDiagramLvw.SuspendLayout();

                            // Vector Measurements
                            // Phase Voltage/Current
                            bool isPhaseVoltage = false;

                            // These values come straight from commissioning data without the
                            // diagram's headroom. The voltage is the primary value, or the
                            // secondary value for meter type 3, and the current is the primary
                            // value in both cases.
                            double phaseVoltage = Convert.ToDouble(_commissioningInformation.PrimaryVoltage);
                            double phaseCurrent = Convert.ToDouble(_commissioningInformation.PrimaryCurrent);
                            if (aMeterType == 3)
                            {
                                phaseVoltage = Convert.ToDouble(_commissioningInformation.SecondaryVoltage);
                                phaseCurrent = Convert.ToDouble(_commissioningInformation.PrimaryCurrent);
                            }

                            DisplayValue displayPhaseVoltage = new DisplayValue(phaseVoltage, "V");
                            // Only the voltage is given MeterDefault as its prefix. The current
                            // keeps the DisplayValue default.
                            displayPhaseVoltage.Prefix = Prefix.MeterDefault;
                            DisplayValue displayPhaseCurrent = new DisplayValue(phaseCurrent, "A");

                            if (isPhaseVoltage)
                            {
                                vectorDiagramLvw.Items[row].Text = string.Format(Properties.Resources.LineToNeutralVoltageCaption, displayPhaseVoltage.GetPrefixedUnit());
                            }
                            else
                            {
                                vectorDiagramLvw.Items[row].Text = string.Format(Properties.Resources.LineToLineVoltageCaption, displayPhaseVoltage.GetPrefixedUnit());
                            }

                            // Row 1 gets the caption with the prefixed unit and the voltage value.
                            // Row 2 gets only the current value and keeps its caption from the
                            // designer.
                            vectorDiagramLvw.Items[row].SubItems[1].Text = displayPhaseVoltage.GetDisplayValue();
                            vectorDiagramLvw.UpdateItem(row++);

                            vectorDiagramLvw.Items[row].SubItems[1].Text = displayPhaseCurrent.GetDisplayValue();
                            vectorDiagramLvw.UpdateItem(row++);
                            
                            this.vectorDiagramLvw.ResumeLayout();

                            this.vectorDiagramLvw.SuspendLayout();
                            row = 6;
                            // For meter type 2 the voltage rows are captioned as line-to-line
                            // pairs, and for other types as single phases.
                            if (aMeterType == 2)
                            {
                                vectorDiagramLvw.Items[row].SubItems[0].Text = "U12 (V)";
                                vectorDiagramLvw.Items[row + 1].SubItems[0].Text = "U23 (V)";
                                vectorDiagramLvw.Items[row + 2].SubItems[0].Text = "U31 (V)";
                            }
                            else
                            {
                                vectorDiagramLvw.Items[row].SubItems[0].Text = "U1 (V)";
                                vectorDiagramLvw.Items[row + 1].SubItems[0].Text = "U2 (V)";
                                vectorDiagramLvw.Items[row + 2].SubItems[0].Text = "U3 (V)";
                            }

                            row = 6;
                            col = 1;
                            // Column 1 first receives the phase voltage. For meter type 2 it is
                            // overwritten with the line-to-line voltage, because after col++ the
                            // expression col − 1 is column 1 again. Column 2 gets the LL_0 angle,
                            // and the row is updated.
                            DisplayCell(vectorDiagramLvw, row, col++, _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_0));
                            if (aMeterType == 2)
                            {
                                DisplayCell(vectorDiagramLvw, row,
                                    col - 1,
                                    _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_0));
                            }

                            DisplayCell(vectorDiagramLvw, row++, col, _panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_0), true);

                            col = 1;
                            DisplayCell(vectorDiagramLvw, row, col++, _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_1));
                            if (aMeterType == 2)
                            {
                                DisplayCell(vectorDiagramLvw, row,
                                    col - 1,
                                    _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_1));
                            }

                            DisplayCell(vectorDiagramLvw, row++, col, _panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_1), true);

                            col = 1;
                            DisplayCell(vectorDiagramLvw, row, col++, _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.L_2));
                            if (aMeterType == 2)
                            {
                                DisplayCell(vectorDiagramLvw, row,
                                    col - 1,
                                    _panelMeter.GetVoltageInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Voltage.LLL_2));
                            }

                            DisplayCell(vectorDiagramLvw, row++, col, _panelMeter.GetPhaseAngleInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PhaseAngle.LL_2), true);
                            // Layout is suspended and resumed separately around each block of rows
                            // in this list.
                            this.vectorDiagramLvw.ResumeLayout();

                            this.vectorDiagramLvw.SuspendLayout();
                            // Rows 10 to 12 show the phase current in column 1. Column 2 holds the
                            // angle in degrees, computed with the same acos, π and 2π steps as row
                            // 10 of the main list.
                            row = 10;
                            col = 1;
                            DisplayCell(vectorDiagramLvw, row, col++, _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA0));
                            aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_0));
                            x2 = aPhaseAngleValue.Value;
                            aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                            aCurrentValue = new InstantaneousParam(_panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A1));
                            aActualValues = aCurrentValue.Value;
                            if (Convert.ToSingle(aActualValues) < 0)
                            {
                                aPhaseAngleValue.Value = aPhaseAngleValue.Value + (180 * Convert.ToSingle(Math.PI / 180));
                            }

                            if (x2 < 0)
                            {
                                aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;
                            }
                            aPhaseAngleValue.Value = aPhaseAngleValue.Value * Convert.ToSingle(180 / System.Math.PI);

                            DisplayCell(vectorDiagramLvw, row++, col, aPhaseAngleValue, true);

                            col = 1;
                            aCurrentValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA1);
                            // In the meter-type-2 mode current 2 and its angle are shown as NaN.
                            if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                            {
                                aCurrentValue.Value = float.NaN;
                            }

                            DisplayCell(vectorDiagramLvw, row, col++, aCurrentValue);
                            aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_1));
                            x2 = aPhaseAngleValue.Value;
                            aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                            aCurrentValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A2);
                            aActualValues = aCurrentValue.Value;
                            if (Convert.ToSingle(aActualValues) < 0)
                            {
                                aPhaseAngleValue.Value = aPhaseAngleValue.Value + (180 * Convert.ToSingle(Math.PI / 180));
                            }

                            if (x2 < 0)
                            {
                                aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;
                            }
                            aPhaseAngleValue.Value = aPhaseAngleValue.Value * Convert.ToSingle(180 / System.Math.PI);

                            if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                            {
                                aPhaseAngleValue.Value = float.NaN;
                            }

                            DisplayCell(vectorDiagramLvw, row++, col, aPhaseAngleValue, true);

                            col = 1;
                            DisplayCell(vectorDiagramLvw, row, col++, _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.IA2));
                            aPhaseAngleValue = new InstantaneousParam(_panelMeter.GetPowerFactorInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.PowerFactor.PF_2));
                            x2 = aPhaseAngleValue.Value;
                            aPhaseAngleValue.Value = Convert.ToSingle(Math.Acos(System.Math.Abs(x2)));
                            aCurrentValue = _panelMeter.GetCurrentInstParam(global::ESL.ModbusDriver.MBS_o_GlobalDeclaration.Current.A3);
                            aActualValues = aCurrentValue.Value;
                            if (Convert.ToSingle(aActualValues) < 0)
                            {
                                aPhaseAngleValue.Value = aPhaseAngleValue.Value + (180 * Convert.ToSingle(Math.PI / 180));
                            }

                            if (x2 < 0)
                            {
                                aPhaseAngleValue.Value = Convert.ToSingle((System.Math.PI / 180)) * 360 - aPhaseAngleValue.Value;
                            }
                            aPhaseAngleValue.Value = aPhaseAngleValue.Value * Convert.ToSingle(180 / System.Math.PI);
                            if (_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
                            {
                                currentValues[1].Value = Single.NaN;
                            }

                            DisplayCell(vectorDiagramLvw, row++, col, aPhaseAngleValue, true);

                            this.vectorDiagramLvw.ResumeLayout();
                        }
                        else
                        {
                            // Products matched above get only the error label over the diagram,
                            // and the vector list keeps its previous values.
                            lblErrorMessage.Visible = true;
                        }

                        // Saving is enabled only after a full refresh has succeeded.
                        saveContinuouslyCbx.Enabled = true;
                        saveSnapshotBtn.Enabled = true;


                        // Continuous mode saves after every successful refresh, so at most once
                        // per timer interval.
                        if (saveContinuouslyCbx.Checked)
                        {
                            _panelMeter.SaveInstantValues(XmlFileHelper.SaveMode.Continuous, _fullPathFileName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the refresh disables saving and shows a generic message
                    // box. The timer is not stopped, so the next tick tries again.
                    saveContinuouslyCbx.Enabled = false;
                    saveSnapshotBtn.Enabled = false;
                    string message = string.Format("{0} with the following message: '{1}'.", Properties.Resources.UnknownException, ex.Message);
                    MessageBox.Show(Properties.Resources.UnknownException, "Exception");
                }
            }
        }

        /// <summary>
        /// Sets ToolTip-properties.
        /// </summary>
        private void SetDynamicData()
        {
            // The file name is rebuilt first so that both tooltips show the current path.
            BuildFilename();

            instantValuesTtp.SetToolTip(saveContinuouslyCbx, string.Format(ConfigViewSPM.Properties.Resources.InstantValuesSaveContinouslyTooltip,
                                                    _fullPathFileName));
            instantValuesTtp.SetToolTip(saveSnapshotBtn, string.Format(ConfigViewSPM.Properties.Resources.SaveSnapshotTooltip,
                                                    _fullPathFileName));
        }

        /// <summary>
        /// Builds the filename of the XML-file based on the serialnumber.
        /// </summary>
        private void BuildFilename()
        {
            // If the meter returns no serial number, the caption of the meter frame for this tree
            // node is used instead.
            string serialNumber = _panelMeter.GetSerialNumber();

            if (serialNumber == null)
            {
                serialNumber = MainFrame.GetMeterFrame(base.treeNode).Caption;
            }

            // The serial number is inserted in parentheses before the last dot, so for example
            // values.xml with serial 1234 gives values(1234).xml. The resource name must contain a
            // dot, since Insert at index −1 throws.
            string fileName = ConfigViewSPM.Properties.Resources.InstantValuesFilename;
            _fullPathFileName = Path.Combine(MainFrame.GetPlugInDirectory(),
                                        fileName.Insert(fileName.LastIndexOf('.'), string.Format("({0})", serialNumber)));
        }

        /// <summary>
        /// Handles the Load event of the InstantValuesReadingFrame control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void InstantValuesReadingFrame_Load(object sender, EventArgs e)
        {
            // Sets the frame caption from resources when the frame loads.
            Caption = ConfigViewSPM.Properties.Resources.InstantValuesFrameCaption;
        }


        /// <summary>
        /// Handles the Tick event of the saveSnapshotLabelTmr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void saveSnapshotLabelTmr_Tick(object sender, EventArgs e)
        {
            // Fires 10000 ms after the latest snapshot, hides the confirmation and disables
            // itself, so it fires once per save.
            saveSnapshotFLl.Visible = false;
            saveSnapshotLabelTmr.Enabled = false;
        }

        #endregion

        /// <summary>
        /// Read the parameters from device and display the data in the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnReadParameters_Click(object sender, EventArgs e)
        {
            // Everything in this handler runs on the UI thread. The 700 ms pause, the meter
            // information read and the commissioning read all block the UI until they return.
            this.SuspendLayout();
            // The file name and tooltips are rebuilt from the serial number on every click.
            SetDynamicData();
            readingErrorFLl.Visible = false;

            try
            {
                System.Threading.Thread.Sleep(700);
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                // The form reports some failures through exceptionMsg instead of throwing. That
                // text is shown in red, and only while the frame is visible.
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorFLl.Visible = Visible;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception exception)
            {
                // A throw leaves objMeterInformation at its value from any earlier click, so the
                // checks below may run on that older data.
                readingErrorFLl.Text = exception.Message;
                readingErrorFLl.Visible = true; ;
                readingErrorFLl.ForeColor = Color.Red;
                readingErrorFLl.FadingEnabled = true;
            }

            if (objMeterInformation != null)
            {                

                // The three characters after the first dash of the product code must equal the
                // panel meter's ProductId, so for example ABC-123X gives 123. With no dash the
                // substring starts at index 0. The code needs at least three characters there for
                // Substring.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    // Cleared first so that a failed read leaves null and the timer is not started
                    // below.
                    _commissioningInformation = null;
                    try
                    {
                        _commissioningInformation = _panelMeter.GetCommissioning();
                        System.Threading.Thread.Sleep(50);
                        if (_commissioningInformation != null)
                        {
                            // The meter type picks the measuring mode: 1 and 3 use the default
                            // mode and 2 the alternate one, while other values keep the previous
                            // mode. Both the field and the diagram receive it, because the refresh
                            // checks each of them separately.
                            aMeterType = _commissioningInformation.MeterType;

                            switch (aMeterType)
                            {
                                case 1:
                                case 3:
                                    _measuringMode = MeasuringMode.evnevioAC_Elite165;
                                    break;
                                case 2:
                                    _measuringMode = MeasuringMode.evnevio2Elem_Elite440;
                                    break;
                            }

                            signalsVdm.MeasuringMode = _measuringMode;
                        }

                        // Energy and power unit information is read only when IsReadingUnitSupport
                        // accepts the meter software name. Otherwise the earlier information stays
                        // and GetConfiguredReadingUnit keeps units as read.
                        if (IsReadingUnitSupport())
                        {
                            _readingEnergyPowerUnitInfo = _panelMeter.GetReadingEnergyPowerUnitInfo();
                        }
                    }
                    catch (Exception exception)
                    {
                        // This catch also receives a missing app setting inside
                        // IsReadingUnitSupport and failures of the commissioning read.
                        readingErrorFLl.Text = exception.Message;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.FadingEnabled = true;
                    }

                    // The first tick is run at once so values appear without waiting one timer
                    // interval. The timer then keeps starting reads every 1000 ms.
                    if (_commissioningInformation != null)
                    {
                        this.upDatetimer_Tick(this, null);
                        upDatetimer.Start();
                    }
                }
                else
                {
                    // On a mismatch no reading starts, and the connected product code is appended
                    // to the message.
                    readingErrorFLl.Text = ConfigViewSPM.Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                    readingErrorFLl.FadingEnabled = true;
                }
            }

            this.ResumeLayout();
            // The buttons are toggled even when no reading started, so Stop must be clicked before
            // Read can be used again.
            btnReadParameters.Enabled = false;
            btnStopReading.Enabled = true;
        }

        /// <summary>
        /// Stop reading the voltage, current, power factor values.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStopReading_Click(object sender, EventArgs e)
        {
            // Stopping the timer prevents new reads. CancelAsync only sets CancellationPending,
            // which DoWork never checks, so a read already running completes and its values are
            // still displayed.
            upDatetimer.Stop();

            if (backgroundWorker1.WorkerSupportsCancellation == true)
            {
                backgroundWorker1.CancelAsync();
            }

            btnStopReading.Enabled = false;
            btnReadParameters.Enabled = true;
        }

        /// <summary>
        /// Method to Configure the reading unit configuration.
        /// </summary>
        /// <param name="energyUnit">Energy unit</param>
        /// <param name="lineCategory">Line category</param>
        /// <returns></returns>
        private string GetConfiguredReadingUnit(string energyUnit, LineCategory lineCategory)  
        {
            // Only the three power categories are rescaled, and every other unit is returned as
            // given. Reading unit 0 strips the first character, 1 keeps the unit, and 2 and 3
            // replace the first character with M or G, so kW becomes W, kW, MW or GW. An empty
            // unit would make Substring(1) throw for 0, 2 or 3.
            int readingUnit;
            string unit = energyUnit;
            switch (lineCategory)
            {
                case LineCategory.LineActivePower:
                case LineCategory.LineReactivePower:
                case LineCategory.LineApparentPower:
                    if (isReadingUnitSupported)
                    {
                        readingUnit = _readingEnergyPowerUnitInfo.ReadingPowerUnit;
                    }
                    else
                    {
                        // Without support, reading unit 1 is assumed and the unit is kept as read
                        // from the meter.
                        readingUnit = 1;
                    }

                    switch (readingUnit)
                    {
                        case 0:
                            unit = energyUnit.Substring(1);
                            break;
                        case 1:
                            break;
                        case 2:
                            unit = energyUnit.Substring(1);
                            unit = "M" + unit;
                            break;
                        case 3:
                            unit = energyUnit.Substring(1);
                            unit = "G" + unit;
                            break;
                        // Any other reading unit value keeps the unit unchanged.
                        default:
                            break;
                    }

                    break;
                default:
                    break;
            }

            return unit;

        }

        /// <summary>
        /// Method to check support for Reading or Display energy/power
        /// </summary>
        /// <returns></returns>
        private bool IsReadingUnitSupport()
        {
            // Reset first so that missing meter information leaves support switched off.
            isReadingUnitSupported = false;

            if (objMeterInformation != null)
            {
                string meterSWName = objMeterInformation.MeterSoftwareName.Trim().ToUpper();
                // The comparison is ordinal on trimmed, upper-cased strings, so names are ordered
                // character by character. For example, against a setting of V2 the names V2 and V3
                // pass, but V10 does not. A missing setting makes Trim throw
                // NullReferenceException, which the read click's catch shows.
                string readingEngPwrUnitSupportedClem = ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClem"].Trim().ToUpper();
                int file = string.CompareOrdinal(meterSWName, readingEngPwrUnitSupportedClem);
                if (file >= 0)
                {
                    isReadingUnitSupported = true;
                }
                else
                {
                    isReadingUnitSupported = false;
                }
            }

            return isReadingUnitSupported;
        }
    }
}
