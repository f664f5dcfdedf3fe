/*
 * Lets the user pick an energy parameter type and either a history period or a daily snapshot,
 * reads the matching energy values from the connected panel meter, and lists them with units and
 * timestamps. The Load handler first records which sections the product does not support. The
 * Refresh button then checks the connected product, fills the mode combo, builds the snapshot file
 * name and populates the period combo. Selection changes cascade: a new mode repopulates the
 * period combo, and selecting a period rebuilds the list columns and heading. Read Values turns
 * both selections into an EnergyMode and history number, queries the meter, and adds one row per
 * value plus a timestamp row.
 */
using ESL.EliteConfigLibrary;
using JalnoDor;
using System;
using System.Drawing;
using System.Globalization;
using System.Configuration;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ConfigViewSPM.Common;
using ConfigViewSPM.Forms;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using ESL.Hawk;

namespace ConfigViewSPM.Frames.Reading
{
    using EnergyMode = ESL.ModbusDriver.MBS_o_GlobalDeclaration.EnergyMode;
    using Energy = ESL.EliteConfigLibrary.ELT_CFG_o_GlobalDef.Energy;

    /// <summary>
    /// Frame to show energy readings.
    /// </summary>
    public class EnergyReadingFrame : BaseReadingFrame
    {
        private PanelMeter _panelMeter = null;
        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Filled by each Read or Refresh click from the meter's general information.
        /// IsReadingUnitSupport and the product-code checks depend on it.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;

        /// <summary>
        /// Comma-separated entries from the product's NotSupportedSection, set in
        /// EnergyReadingFrame_Load. It stays null if no configured product Id matches the meter's
        /// ProductId.
        /// </summary>
        private string[] words;
        private System.Windows.Forms.GroupBox selectionGbx;
        private System.Windows.Forms.Button readValuesBtn;
        private System.Windows.Forms.Button saveSnapshotBtn;
        private Evnevio.Components.Common.FadingLabel readingErrorFLl;
        private System.Windows.Forms.Label energyModeLbl;
        private System.Windows.Forms.Label historyNumberLbl;
        private System.Windows.Forms.ComboBox energyModeCbo;
        private System.Windows.Forms.ToolTip toolTip;
        private Evnevio.Components.Common.FadingLabel saveSnapshotFLl;
        /// <summary>
        /// Starts as the bare resource file name. BuildFilename replaces it with a full path
        /// carrying the meter serial number, and that path is what Save Snapshot writes to.
        /// </summary>
        private string _fullPathFileName = Properties.Resources.EnergyValuesFilename;
        private System.Windows.Forms.Timer saveSnapshotLabelTmr;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label readParameterTypeLbl;
        private System.Windows.Forms.ListView energyParametersLvw;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ComboBox historySnapshotCbo;
        private MeterGeneralInformationForm meterGeneralInfoForm = null;
        private ConnectionWaitingForm connectionWaitForm = null;
        private string exceptionMsg = string.Empty;
        /// <summary>
        /// Default instance used until a supported meter supplies its own reading-unit info.
        /// GetConfiguredReadingUnit only consults it when isReadingUnitSupported is true.
        /// </summary>
        private MBS_o_CommEnergyPowerUnitInfo _readingEnergyPowerUnitInfo = new MBS_o_CommEnergyPowerUnitInfo();
        /// <summary>
        /// Set by IsReadingUnitSupport on every read. GetConfiguredReadingUnit reads it later in
        /// the same read, so the check must run before any list row is added.
        /// </summary>
        private bool isReadingUnitSupported = false;
        /// <summary>
        /// Marks the first entry of a history or snapshot result so that the entry is skipped as a
        /// value row. That entry is only used for the timestamp row.
        /// </summary>
        bool _isFirstValue = false;
        private Button btnRefresh;

        /// <summary>
        /// Initializes a new instance of the EnergyReadingFrame class.
        /// </summary>
        /// <param name="panelMeterFrame">Device to get data from.</param>
        public EnergyReadingFrame(PanelMeterFrame panelMeterFrame)
        {
            // The meter is taken from the frame once here and used for every later Modbus call and
            // as the lock object when saving.
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            // Created before InitializeComponent so the form exists before any designer-wired
            // event handler can run.
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        /// <summary>
        /// Adds the display strings to the edit parameter type combo box.
        /// </summary>
        private void FillParameterTypeCombo()
        {
            // Relies on words having been filled by the Load handler. When the product lists "3"
            // as unsupported, only Energy and Daily Snapshot are offered, and the two
            // maximum-demand modes are omitted.
            if (!words.Contains("3"))
            {
                energyModeCbo.Items.Add("Energy");
                energyModeCbo.Items.Add("Universal Maximum Demand");
                energyModeCbo.Items.Add("Cumulative Maximum Demand");
                energyModeCbo.Items.Add("Daily Snapshot");
            }
            else
            {
                energyModeCbo.Items.Add("Energy");
                energyModeCbo.Items.Add("Daily Snapshot");
            }
            // Setting the index raises energyModeCbo_SelectedIndexChanged, which populates the
            // period combo for the first mode.
            energyModeCbo.SelectedIndex = 0;
        }

        private void EnergyReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            // A stale message from an earlier read is hidden when the frame becomes visible again.
            if (this.Visible)
                this.readingErrorFLl.Visible = false;

            activateReadValuesButton();
        }
        /// <summary>
        /// Read Values is usable only when both combos have items. The mode combo is empty until
        /// the first successful Refresh, and the period combo is empty when the meter reports no
        /// history or snapshots.
        /// </summary>
        private void activateReadValuesButton()
        {
            if (energyModeCbo.Items.Count > 0 && historySnapshotCbo.Items.Count > 0)
            {
                readValuesBtn.Enabled = true;
            }
            else
            {
                readValuesBtn.Enabled = false;
            }
        }

        private void readValuesBtn_Click(object sender, EventArgs e)
        {
            // Disabled for the whole read to prevent a second click from starting an overlapping
            // request. Every exit path below enables it again.
            readValuesBtn.Enabled = false;
            readingErrorFLl.Visible = false;
            // Reset on each read so that only the first entry of this result is treated as the
            // timestamp carrier.
            _isFirstValue = true;


            if (energyParametersLvw.Items.Count > 0)
            {
                energyParametersLvw.Items.Clear();
            }
            try
            {
                // Reloads the meter's general information on every read, so the product check
                // below reflects the meter connected right now.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorFLl.Visible = this.Visible;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception exp)
            {
                readingErrorFLl.Text = exp.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
                readValuesBtn.Enabled = true;

            }
            if (objMeterInformation != null)
            {
            // Compares the three characters after the first hyphen in the product code with the
            // meter's ProductId. For example, "ABC-123-X" yields "123". Without a hyphen, IndexOf
            // returns -1 and the first three characters are compared.
            if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
            {
                // The finally block enables the Read button on every path through this try,
                // including the early return after a failed GetEnergyValues call.
                try
                {
                        try
                        {

                            // Runs before any rows are added, because AddListViewLine depends on
                            // the flag and unit info this sets.
                            if (IsReadingUnitSupport())
                            {
                                _readingEnergyPowerUnitInfo = _panelMeter.GetReadingEnergyPowerUnitInfo();
                            }

                        // Both values come from the combo selections at click time, the same way
                        // LoadColumnCaptions derived the columns, so the rows match the columns
                        // already built.
                        EnergyMode currentEnergyMode = GetSelectedEnergyMode();
                        int historyNumber = GetHistorySnapshotNumber();
                        List<MBS_o_EnergyType> lastReadEnergyTypes = null;

                            try
                            {
                                lastReadEnergyTypes = _panelMeter.GetEnergyValues(currentEnergyMode, MBS_o_GlobalDeclaration.EnergyType.RecordingPeriod, historyNumber);
                            }
                            catch (Exception ex)
                            {
                                this.readingErrorFLl.Text = ex.Message;
                                this.readingErrorFLl.ForeColor = System.Drawing.Color.Red;
                                this.readingErrorFLl.Visible = true;
                                saveSnapshotBtn.Enabled = false;
                                saveSnapshotFLl.Visible = false;
                                // Stops without touching the list, which is left empty after the
                                // clear above. Save Snapshot stays disabled because there is
                                // nothing new to save.
                                return;
                            }

                            var filteredList = lastReadEnergyTypes;

                            foreach (MBS_o_EnergyType parameter in filteredList)
                            {
                                // For snapshot and history modes the first returned entry gets no
                                // value row; it is used only by AddRecordingTime below. In the
                                // instantaneous modes every entry becomes a row.
                                if ((currentEnergyMode == EnergyMode.SnapShot_Multiple || currentEnergyMode == EnergyMode.HistoryMonthly ||
                                    currentEnergyMode == EnergyMode.HistoryUniversalDemand || currentEnergyMode == EnergyMode.HistoryCumulativeDemand) && _isFirstValue)
                                {
                                    _isFirstValue = false;
                                }
                                else
                                {
                                    AddListViewLine(parameter);
                                }
                            }

                            // The timestamp rows are appended after the value rows and taken from
                            // entry 0. The count check avoids indexing an empty result.
                            if ((currentEnergyMode == EnergyMode.SnapShot_Multiple || currentEnergyMode == EnergyMode.HistoryMonthly ||
                                currentEnergyMode == EnergyMode.HistoryUniversalDemand || currentEnergyMode == EnergyMode.HistoryCumulativeDemand) &&
                                lastReadEnergyTypes.Count > 0)
                            {
                                AddRecordingTime(lastReadEnergyTypes[0], currentEnergyMode);
                            }

                            readingErrorFLl.Text = Properties.Resources.EnergyNDemandReadSuccessful + " " + DateTime.Now.ToString();
                            readingErrorFLl.ForeColor = System.Drawing.Color.Green;
                            readingErrorFLl.Visible = true;
                            // Save Snapshot is enabled only after a complete successful read.
                            // LoadColumnCaptions disables it again whenever the selection changes.
                            saveSnapshotBtn.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            // Any other failure during the read shows a generic message box and
                            // keeps Save Snapshot disabled.
                            saveSnapshotBtn.Enabled = false;
                            string message = string.Format("{0} with the following message: '{1}'.", Properties.Resources.UnknownException, ex.Message);
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.UnknownException, "Exception");
                        }
                    }
                finally
                {
                    readValuesBtn.Enabled = true;
                }
            }
            else
            {
                // The product code of the connected meter is appended so the user can see which
                // variant is attached.
                readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode ;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
                readValuesBtn.Enabled = true;
            }
            }
        }

        private void saveSnapshotBtn_Click(object sender, EventArgs e)
        {
            // Locks on the shared meter object so the save does not interleave with other code
            // that locks on the same instance.
            lock (this._panelMeter)
            {
                this._panelMeter.SaveEnergyValues(XmlFileHelper.SaveMode.SnapShot, _fullPathFileName);
                saveSnapshotFLl.Text = string.Format(Properties.Resources.SaveSnapshotText, DateTime.Now.ToString());
                saveSnapshotFLl.Visible = true;

                // Switching a Windows Forms timer off and on restarts its interval. Each save
                // therefore keeps the label visible for the full 10000 ms set in the designer,
                // counted from the latest click.
                if (saveSnapshotLabelTmr.Enabled)
                {
                    this.saveSnapshotLabelTmr.Enabled = false;
                }
                this.saveSnapshotLabelTmr.Enabled = true;
            }

        }

        /// <summary>
        /// Method called when the user wants to change the language.
        /// </summary>
        /// <param name="cultureInfo">Information about the language to use.</param>
        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);
            // Layout is suspended and resumed around the language change handled by the base
            // class.
            this.SuspendLayout();

            // Change the cursor to indicate that the UI is busy while localizing the strings
            Cursor.Current = Cursors.WaitCursor;
            this.ResumeLayout();
        }

        /// <summary>
        /// Override to know when a node has been activated.
        /// </summary>
        public override void DoActivatePlugIn()
        {
            base.DoActivatePlugIn();
        }

        /// <summary>
        /// Gets the EnergyMode from the UI.
        /// </summary>
        /// <returns>The EnergyMode corresponding the selection in the UI.</returns>
        private EnergyMode GetSelectedEnergyMode()
        {
            // Falls through to InstantaneousEnergy when the period combo is empty or the mode text
            // matches none of the cases. The text comparisons must stay identical to the strings
            // added in FillParameterTypeCombo.
            if (this.historySnapshotCbo.Items.Count > 0)
            {
                switch (this.energyModeCbo.SelectedItem.ToString())
                {
                    case "Energy":
                        // Each demand or energy type maps to its instantaneous mode when the
                        // "Recent" entry is selected, and to its history mode for any numbered
                        // period.
                        if (this.historySnapshotCbo.SelectedItem.ToString() == Properties.Resources.HistoricalRegisterRecent)
                        {
                            return EnergyMode.InstantaneousEnergy;
                        }
                        else
                        {
                            return EnergyMode.HistoryMonthly;
                        }
                    case "Universal Maximum Demand":
                        if (this.historySnapshotCbo.SelectedItem.ToString() == Properties.Resources.HistoricalRegisterRecent)
                        {
                            return EnergyMode.InstantaneousUniversalDemand;
                        }
                        else
                        {
                            return EnergyMode.HistoryUniversalDemand;
                        }
                    case "Cumulative Maximum Demand":
                        // The period combo never contains the "Recent" entry in Cumulative Maximum
                        // Demand mode (see UpdateHistoryNumberCombo), so this branch resolves to
                        // HistoryCumulativeDemand in practice.
                        if (this.historySnapshotCbo.SelectedItem.ToString() == Properties.Resources.HistoricalRegisterRecent)
                        {
                            return EnergyMode.InstantaneousCumulativeDemand;
                        }
                        else
                        {
                            return EnergyMode.HistoryCumulativeDemand;
                        }
                    case "Daily Snapshot":
                        // Daily Snapshot always maps to SnapShot_Multiple. The chosen snapshot is
                        // conveyed by the number from GetHistorySnapshotNumber.
                        return EnergyMode.SnapShot_Multiple;
                }
            }
            return EnergyMode.InstantaneousEnergy;
        }

        /// <summary>
        /// Gets the history number/snapshot number depending the currently selected energy mode and history/snapshot.
        /// </summary>
        /// <returns>The history/snapshot number depending the currently selected energy mode and history/snapshot.</returns>
        private int GetHistorySnapshotNumber()
        {
            int historyNumber = 0;

            // With no periods listed, the number is 0, matching the default mode returned by
            // GetSelectedEnergyMode.
            if (this.historySnapshotCbo.Items.Count == 0)
            {
                return historyNumber;
            }

            if (this.energyModeCbo.SelectedItem.ToString() == "Daily Snapshot")
            {
                // Snapshot items are ordered last, 1 before last, 2 before last, and so on. The
                // index is therefore the snapshot offset, with 0 meaning the last one.
                historyNumber = historySnapshotCbo.SelectedIndex;
            }
            else
            {
                // "Recent" keeps the number at 0. Numbered history entries are translated from
                // their position in the combo.
                if (this.historySnapshotCbo.SelectedItem.ToString() != Properties.Resources.HistoricalRegisterRecent)
                {
                    if (this.energyModeCbo.SelectedItem.ToString() == "Cumulative Maximum Demand")
                    {
                        // The Cumulative Maximum Demand list has no "Recent" entry, so index 0 is
                        // history 1. For example, index 1 is history 2.
                        historyNumber = this.historySnapshotCbo.SelectedIndex + 1;
                    }
                    else
                    {
                        // In other modes index 0 is "Recent", so an index equals its history
                        // number. For example, the third item (index 2) is history 2.
                        historyNumber = this.historySnapshotCbo.SelectedIndex;
                    }
                }
            }

            return historyNumber;
        }

        private void LoadColumnCaptions()
        {
            // Called whenever the period selection changes, so old rows are dropped before the
            // columns are rebuilt.
            if (energyParametersLvw.Items.Count > 0)
            {
                energyParametersLvw.Items.Clear();
            }

            EnergyMode currentEnergyMode = GetSelectedEnergyMode();
            int historyNumber = GetHistorySnapshotNumber();

            // Column order must match the sub-items AddListViewLine adds. The recording-time
            // column exists only for universal demand modes, in which AddListViewLine adds the
            // matching timestamp sub-item.
            energyParametersLvw.Columns.Clear();
            energyParametersLvw.Columns.Add(Properties.Resources.EnergyTypeCaption, 300, HorizontalAlignment.Left);
            if (currentEnergyMode == EnergyMode.InstantaneousUniversalDemand ||
                currentEnergyMode == EnergyMode.HistoryUniversalDemand)
            {
                energyParametersLvw.Columns.Add(Properties.Resources.RecordingTimeCaption, 120, HorizontalAlignment.Right);
            }
            energyParametersLvw.Columns.Add(Properties.Resources.ValueCaption, 150, HorizontalAlignment.Right);
            this.readParameterTypeLbl.Visible = true;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string mode = EnergyModeHelper.ToString(currentEnergyMode);
            // The helper's generic "Maximum Demand" text is shown as "Universal Maximum Demand" to
            // match the combo entry.
            if (string.Equals(mode, "Maximum Demand"))
            {
                sb.Append("Universal Maximum Demand");
            }
            else
            {
                sb.Append(mode);
            }
            
            // The heading becomes the mode name plus a suffix. History modes show the history
            // number, a snapshot shows "last" for 0 or its offset otherwise, and instantaneous
            // modes show the "Recent" text.
            if (currentEnergyMode == EnergyMode.HistoryUniversalDemand ||
                currentEnergyMode == EnergyMode.HistoryCumulativeDemand ||
                currentEnergyMode == EnergyMode.HistoryMonthly)
            {
                sb.Append(" - ");
                sb.Append(string.Format(Properties.Resources.HistoryNumberLblText, historyNumber));
            }
            else
            {
                if (currentEnergyMode == EnergyMode.SnapShot_Multiple)
                {
                    sb.Append(" - ");
                    if (historyNumber == 0)
                    {
                        sb.Append(Properties.Resources.SnapshotLast);
                    }
                    else
                    {
                        sb.AppendFormat(Properties.Resources.SnapshotNumBeforeLast, historyNumber);
                    }
                }
                else
                {
                    sb.Append(" - ");
                    sb.Append(Properties.Resources.HistoricalRegisterRecent);
                }
            }
            readParameterTypeLbl.Text = sb.ToString();
            // New columns mean the displayed values are gone, so Save Snapshot waits for the next
            // successful read.
            this.saveSnapshotBtn.Enabled = false;
        }

        /// <summary>
        /// Adds a line to the list view that contains the information about the most recently read energy parameter.
        /// </summary>
        /// <param name="parameter">Energy parameter read from the device.</param>
        private void AddListViewLine(MBS_o_EnergyType parameter)
        {
            ListViewItem item = new ListViewItem();
            EnergyMode currentEnergyMode = GetSelectedEnergyMode();
            // Writes the converted unit back into the parameter, so both the caption and the
            // DisplayValue below use the configured unit rather than the one the driver reported.
            parameter.EnergyUnit = GetConfiguredReadingUnit(parameter.EnergyUnit);
            string unit = PrefixHelper.GetUnitWithPreferredPrefix(parameter.EnergyUnit, currentEnergyMode);
            item.Text = String.Format("{0} ({1})", parameter.EnergyParameterType, unit);
            item.BackColor = Color.FromArgb(255, 255, 210);
            // Lets the bold yellow styling apply to the first cell only, while sub-items keep
            // their own style.
            item.UseItemStyleForSubItems = false;
            Font fb = new Font(item.Font, FontStyle.Bold);
            item.Font = fb;
            // Adds the timestamp cell only in universal demand modes, matching the extra column
            // created by LoadColumnCaptions.
            if (currentEnergyMode == EnergyMode.InstantaneousUniversalDemand || currentEnergyMode == EnergyMode.HistoryUniversalDemand)
            {
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, parameter.EnergyDateTime.ToString()));
            }

            DisplayValue displayValue = new DisplayValue(parameter.EnergyValue, parameter.EnergyUnit);
            // The value is scaled to the preferred prefix for the current mode before it is
            // formatted for display.
            displayValue.Prefix = PrefixHelper.GetPreferredPrefix(currentEnergyMode);
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, displayValue.GetDisplayValue()));
            energyParametersLvw.Items.Add(item);
        }

        /// <summary>
        /// Some of the energy values should be returned in a different units depending on the connection mode.
        /// </summary>
        /// <param name="energyUnit">Units returned by the Communication Driver.</param>
        /// <returns>The unit that should be used.</returns>
        private string GetConfiguredReadingUnit(string energyUnit)
        {
            // Replaces the unit's first character with a prefix chosen by the meter's reading-unit
            // setting. For example, "kWh" becomes "Wh" for 0, stays "kWh" for 1, becomes "MWh" for
            // 2 and "GWh" for 3. Any other value leaves the unit unchanged.
            string suffix = energyUnit;
            // Defaults to 1, which keeps the driver's unit, when the meter does not support the
            // reading-unit setting.
            int readingEnergyPowerUnit = 1;

            if (isReadingUnitSupported)
            {
                readingEnergyPowerUnit = _readingEnergyPowerUnitInfo.ReadingEnergyUnit;
            }

            switch (readingEnergyPowerUnit)
            {
                case 0:
                    suffix = energyUnit.Substring(1);
                    break;
                case 1:
                    break;
                case 2:
                    suffix = energyUnit.Substring(1);
                    suffix = "M" + suffix;
                    break;
                case 3:
                    suffix = energyUnit.Substring(1);
                    suffix = "G" + suffix;
                    break;
            }

            return suffix;
        }

        private Boolean IsReadingUnitSupport()
        {
            isReadingUnitSupported = false;

            // Without meter information, the result is false and the default unit is used.
            if (objMeterInformation != null)
            {
                string meterSoftWareName = objMeterInformation.MeterSoftwareName.Trim().ToUpper();
                // Reads the configured software-name threshold from the application settings. Both
                // strings are trimmed and uppercased, so case and surrounding spaces do not affect
                // the comparison.
                string readingEnergyPowerMeters = ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClem"].Trim().ToUpper();

                // An ordinal comparison runs character by character on code values. For example,
                // "V2.10" against "V2.05" differs first at '1' versus '0', so the result is
                // positive.
                int compareResult = String.CompareOrdinal(meterSoftWareName, readingEnergyPowerMeters);

                // Any meter software name equal to or ordinally after the configured one counts as
                // supporting the reading-unit setting.
                if (compareResult >= 0)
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

        /// <summary>
        /// Adds a line to the list view that contains the information about the recording time stamp.
        /// </summary>
        /// <param name="parameter">Energy parameter read from the device.</param>
        /// <param name="energyMode">EnergyMode to determine if the value shown was acquired with a Snapshot</param>
        private void AddRecordingTime(MBS_o_EnergyType parameter, EnergyMode energyMode)
        {
            // The timestamp row uses the same styling as the value rows.
            ListViewItem item = new ListViewItem();
            if (energyMode == EnergyMode.SnapShot_Multiple)
            {
                item.Text = Properties.Resources.RecordingTimeCaption;
            }
            else
            {
                item.Text = Properties.Resources.HistoryGenerationDateAndTimeCaption;
            }
            item.BackColor = Color.FromArgb(255, 255, 210);
            item.UseItemStyleForSubItems = false;
            Font fb = new Font(item.Font, FontStyle.Bold);
            item.Font = fb;
            // The two clones with empty text are added as blank spacer rows between the values and
            // the timestamp row.
            ListViewItem clone1 = item.Clone() as ListViewItem;
            ListViewItem clone2 = item.Clone() as ListViewItem;
            clone1.Text = string.Empty;
            clone2.Text = string.Empty;
            energyParametersLvw.Items.Add(clone1);
            energyParametersLvw.Items.Add(clone2);
            // Snapshots show the entry's EnergyDateTime. History modes show its HistoryDateTime,
            // labelled as the history generation time.
            if (energyMode == EnergyMode.SnapShot_Multiple)
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, parameter.EnergyDateTime.ToString()));
            else
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, parameter.HistoryDateTime.ToString()));

            energyParametersLvw.Items.Add(item);
            // Column 1 is widened to 120 so the date text fits. At least two columns always exist
            // because LoadColumnCaptions adds the type and value columns.
            energyParametersLvw.Columns[1].Width = 120;
        }

        /// <summary>
        /// Returns the description as string.
        /// </summary>
        /// <param name="energyType">Energy type.</param>
        /// <returns>Returns the description as string.</returns>
        internal string GetDescriptiveText(MBS_o_GlobalDeclaration.EnergyType energyType)
        {
            // Translates the driver's energy type into the library's Energy value so EnergyHelper
            // can supply the text. Types without a case fall back to the enum member name.
            switch (energyType)
            {
                case MBS_o_GlobalDeclaration.EnergyType.ActiveAbsoluteEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ActiveAbsoluteEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ActiveAbsoluteDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ActiveAbsoluteDemand);
                case MBS_o_GlobalDeclaration.EnergyType.ActivePositiveEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ActivePositiveEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ActivePositiveDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ActivePositiveDemand);
                case MBS_o_GlobalDeclaration.EnergyType.ActiveNegativeEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ActiveNegativeEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ActiveNegativeDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ActiveNegativeDemand);
                case MBS_o_GlobalDeclaration.EnergyType.ReactiveAbsoluteEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ReactiveAbsoluteEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ReactiveAbsoluteDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ReactiveAbsoluteDemand);
                case MBS_o_GlobalDeclaration.EnergyType.ReactivePositiveEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ReactivePositiveEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ReactivePositiveDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ReactivePositiveDemand);
                case MBS_o_GlobalDeclaration.EnergyType.ReactiveNegativeEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ReactiveNegativeEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ReactiveNegativeDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ReactiveNegativeDemand);
                case MBS_o_GlobalDeclaration.EnergyType.ApparentAbsoluteEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ApparentAbsoluteEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ApparentAbsoluteDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ApparentAbsoluteDemand);
                case MBS_o_GlobalDeclaration.EnergyType.ApparentPositiveEnergy:
                    return EnergyHelper.GetDescriptiveText(Energy.ApparentPositiveEnergy);
                case MBS_o_GlobalDeclaration.EnergyType.ApparentPositiveDemand:
                    return EnergyHelper.GetDescriptiveText(Energy.ApparentPositiveDemand);
            }
            return energyType.ToString();
        }

        private void energyModeCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every mode change rebuilds the period list, because the available periods and their
            // meaning differ between snapshots and histories.
            UpdateHistoryNumberCombo();
        }

        private void UpdateHistoryNumberCombo()
        {
            int numberOfProfilesOrSnapshots = 0;
            // Cleared first so a failure below leaves an empty combo, which keeps Read Values
            // disabled via activateReadValuesButton.
            this.historySnapshotCbo.Items.Clear();
            this.readingErrorFLl.Visible = false;

            // Snapshot or history?
            if (this.energyModeCbo.SelectedItem.ToString() == "Daily Snapshot")
            {
                this.historyNumberLbl.Text = Properties.Resources.SnapshotNumberLabel;

                try
                {
                    // A failure to query the count disables reading and shows the driver's
                    // message. The combo stays empty.
                    numberOfProfilesOrSnapshots = _panelMeter.GetNumberOfSnapshots();
                }
                catch (Exception ex)
                {
                    readValuesBtn.Enabled = false;
                    this.readingErrorFLl.Text = ex.Message;
                    this.readingErrorFLl.Visible = true;
                    this.readingErrorFLl.ForeColor = Color.Red;
                    return;
                }

                // Zero snapshots means there is nothing to select, so both the combo and the Read
                // button are disabled with a dedicated message.
                if (numberOfProfilesOrSnapshots < 1)
                {
                    this.historySnapshotCbo.Enabled = false;
                    this.readValuesBtn.Enabled = false;
                    this.readingErrorFLl.Text = Properties.Resources.NoDataAvailableForSnapshot;
                    this.readingErrorFLl.Visible = true;
                    this.readingErrorFLl.ForeColor = Color.Red;
                    return;
                }

                this.historySnapshotCbo.Items.Add(Properties.Resources.SnapshotLast);
                // Produces one item per stored snapshot. For example, with 3 snapshots the list is
                // last, 1 before last, 2 before last, and GetHistorySnapshotNumber maps their
                // indexes to 0, 1, 2.
                for (int i = 1; i < numberOfProfilesOrSnapshots; i++)
                {
                    this.historySnapshotCbo.Items.Add(String.Format(Properties.Resources.SnapshotNumBeforeLast, i));
                }
            }
            else
            {
                this.historyNumberLbl.Text = Properties.Resources.HistoricalRegisterLabel;

                try
                {
                    numberOfProfilesOrSnapshots = _panelMeter.GetNumberOfEnergyHistories();
                }
                catch (Exception ex)
                {
                    readValuesBtn.Enabled = false;
                    this.readingErrorFLl.Text = ex.Message;
                    this.readingErrorFLl.Visible = true;
                    this.readingErrorFLl.ForeColor = Color.Red;
                    return;
                }

                // The recent is not applicable for cumulative maximum demand
                if (this.energyModeCbo.SelectedItem.ToString() != "Cumulative Maximum Demand")
                {
                    this.historySnapshotCbo.Items.Add(Properties.Resources.HistoricalRegisterRecent);
                }

                // Histories are numbered from 1 up to the reported count. For example, 2 histories
                // give Recent, 1, 2 in Energy mode, but only 1, 2 in Cumulative Maximum Demand
                // mode.
                for (int i = 1; i <= numberOfProfilesOrSnapshots; i++)
                {
                    this.historySnapshotCbo.Items.Add(String.Format(Properties.Resources.HistoryNumberLblText, i));
                }
            }

            if (this.historySnapshotCbo.Items.Count > 0)
            {
                this.historySnapshotCbo.Enabled = true;
                // Selecting the first item raises historySnapshotCbo_SelectedIndexChanged, which
                // rebuilds the columns and heading for the new selection.
                this.historySnapshotCbo.SelectedIndex = 0;
                readValuesBtn.Enabled = true;
                this.readingErrorFLl.Visible = false;
            }
            else
            {
                // Only reachable with Cumulative Maximum Demand and zero histories, since every
                // other mode adds at least one item. That explains the demand-specific message.
                this.historySnapshotCbo.Enabled = false;
                readValuesBtn.Enabled = false;
                this.readingErrorFLl.Text = Properties.Resources.NoDataAvailableForCMD;
                this.readingErrorFLl.Visible = true;
                this.readingErrorFLl.ForeColor = Color.Red;
            }

        }

        /// <summary>
        /// The filename of the energy values depends on the meter serial number (aka Id) so this method builds it.
        /// </summary>
        private void SetDynamicData()
        {
            // The file name must be built before the tooltip, which shows the full path.
            BuildFilename();

            // Tool tips
            toolTip.SetToolTip(this.saveSnapshotBtn, string.Format(Properties.Resources.SaveSnapshotTooltip, _fullPathFileName));
        }

        /// <summary>
        /// The filename of the file to save or read energy snapshot values depends on the meter serial number (aka Id),
        /// so this method builds it.
        /// </summary>
        private void BuildFilename()
        {
            string serialNo = this._panelMeter.GetSerialNumber();
            // When the meter returns no serial number, the caption of the meter's tree node is
            // used in its place.
            if (serialNo == null)   // WP meters don't return serial number
            {
                serialNo = MainFrame.GetMeterFrame(this.treeNode).Caption;
            }
            string fileNameBase = Properties.Resources.EnergyValuesFilename;
            // Inserts "(serial)" before the last dot of the resource file name and places the file
            // in the plug-in directory. For example, "Values.xml" with serial 1234 becomes
            // "Values(1234).xml".
            _fullPathFileName = Path.Combine(MainFrame.GetPlugInDirectory(), fileNameBase.Insert(fileNameBase.LastIndexOf('.'), String.Format("({0})", serialNo)));
        }


        private void saveSnapshotLabelTmr_Tick(object sender, EventArgs e)
        {
            // Hides the saved confirmation and stops the timer, so it fires once per save.
            this.saveSnapshotFLl.Visible = false;
            this.saveSnapshotLabelTmr.Enabled = false;
        }

        private void historySnapshotCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any period change invalidates the current columns and rows, so they are rebuilt for
            // the new mode and number.
            LoadColumnCaptions();
        }

        private void EnergyReadingFrame_Load(object sender, EventArgs e)
        {
            // Finds the configuration entry whose Id equals the meter's ProductId and keeps its
            // comma-separated NotSupportedSection for FillParameterTypeCombo.
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {

                    string result = _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].NotSupportedSection.ToString();
                    words = result.Split(',');

                    break;
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

            // Layout stays suspended while the combos and list are rebuilt. Every exit path below
            // calls ResumeLayout.
            this.SuspendLayout();

            readingErrorFLl.Visible = false;

            try
            {
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    readingErrorFLl.Visible = this.Visible;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception exp)
            {
                // On failure, the period list is emptied and reading is disabled, so no stale
                // selection can be read.
                historySnapshotCbo.Items.Clear();
                readValuesBtn.Enabled = false;
                readingErrorFLl.Text = exp.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
                this.ResumeLayout();
                return;
            }
            if (objMeterInformation != null)
            {
                // The same three-character product-code check as in readValuesBtn_Click guards
                // against a different variant being connected.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    // The mode combo is filled only on the first successful refresh. Later
                    // refreshes keep the user's mode selection.
                    if (energyModeCbo.Items.Count == 0)
                    {
                        FillParameterTypeCombo();
                    }

                    // The snapshot file name depends on the serial number, so it is rebuilt on
                    // every refresh in case another meter is attached.
                    SetDynamicData();
                    LoadColumnCaptions();
                    readValuesBtn.Enabled = true;
                    // Refreshes the history and snapshot counts from the meter. This may disable
                    // the Read button enabled just above, which is why activateReadValuesButton
                    // decides the final state afterwards.
                    UpdateHistoryNumberCombo();
                    activateReadValuesButton();

                }
                else
                {
                    readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            this.ResumeLayout();
        }

        /// <summary>Designer generated code.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the timer, tooltip and fading labels created in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.selectionGbx = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.readValuesBtn = new System.Windows.Forms.Button();
            this.historySnapshotCbo = new System.Windows.Forms.ComboBox();
            this.saveSnapshotFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.historyNumberLbl = new System.Windows.Forms.Label();
            this.energyModeCbo = new System.Windows.Forms.ComboBox();
            this.energyModeLbl = new System.Windows.Forms.Label();
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.energyParametersLvw = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.readParameterTypeLbl = new System.Windows.Forms.Label();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.selectionGbx.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            //
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.selectionGbx);
            this.contentPanel.Size = new System.Drawing.Size(576, 469);
            // 
            // selectionGbx
            // 
            this.selectionGbx.Controls.Add(this.btnRefresh);
            this.selectionGbx.Controls.Add(this.readValuesBtn);
            this.selectionGbx.Controls.Add(this.historySnapshotCbo);
            this.selectionGbx.Controls.Add(this.saveSnapshotFLl);
            this.selectionGbx.Controls.Add(this.historyNumberLbl);
            this.selectionGbx.Controls.Add(this.energyModeCbo);
            this.selectionGbx.Controls.Add(this.energyModeLbl);
            this.selectionGbx.Controls.Add(this.readingErrorFLl);
            this.selectionGbx.Controls.Add(this.saveSnapshotBtn);
            this.selectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectionGbx.Location = new System.Drawing.Point(0, 0);
            this.selectionGbx.Name = "selectionGbx";
            this.selectionGbx.Size = new System.Drawing.Size(576, 103);
            this.selectionGbx.TabIndex = 0;
            this.selectionGbx.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(276, 11);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(90, 23);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Get &Parameters";
            this.toolTip.SetToolTip(this.btnRefresh, "Get the parameters available in the meter");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // readValuesBtn
            // 
            this.readValuesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.readValuesBtn.Location = new System.Drawing.Point(384, 11);
            this.readValuesBtn.Name = "readValuesBtn";
            this.readValuesBtn.Size = new System.Drawing.Size(90, 23);
            this.readValuesBtn.TabIndex = 3;
            this.readValuesBtn.Text = "&Read Values";
            this.toolTip.SetToolTip(this.readValuesBtn, "Read the selected parameters from the meter");
            this.readValuesBtn.UseVisualStyleBackColor = true;
            this.readValuesBtn.Click += new System.EventHandler(this.readValuesBtn_Click);
            // 
            // historySnapshotCbo
            // 
            this.historySnapshotCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.historySnapshotCbo.FormattingEnabled = true;
            this.historySnapshotCbo.Location = new System.Drawing.Point(97, 40);
            this.historySnapshotCbo.Name = "historySnapshotCbo";
            this.historySnapshotCbo.Size = new System.Drawing.Size(173, 21);
            this.historySnapshotCbo.TabIndex = 1;
            this.historySnapshotCbo.SelectedIndexChanged += new System.EventHandler(this.historySnapshotCbo_SelectedIndexChanged);
            // 
            // saveSnapshotFLl
            // 
            this.saveSnapshotFLl.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = 2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = true;
            this.saveSnapshotFLl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.Location = new System.Drawing.Point(354, 37);
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            this.saveSnapshotFLl.Size = new System.Drawing.Size(216, 13);
            this.saveSnapshotFLl.TabIndex = 11;
            this.saveSnapshotFLl.Text = "Snapshot saved at 30/06/2010 15:29:00";
            this.saveSnapshotFLl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveSnapshotFLl.Visible = false;
            // 
            // historyNumberLbl
            // 
            this.historyNumberLbl.AutoSize = true;
            this.historyNumberLbl.Location = new System.Drawing.Point(6, 43);
            this.historyNumberLbl.Name = "historyNumberLbl";
            this.historyNumberLbl.Size = new System.Drawing.Size(40, 13);
            this.historyNumberLbl.TabIndex = 9;
            this.historyNumberLbl.Text = "Period:";
            // 
            // energyModeCbo
            // 
            this.energyModeCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.energyModeCbo.FormattingEnabled = true;
            this.energyModeCbo.Location = new System.Drawing.Point(97, 13);
            this.energyModeCbo.Name = "energyModeCbo";
            this.energyModeCbo.Size = new System.Drawing.Size(173, 21);
            this.energyModeCbo.TabIndex = 0;
            this.toolTip.SetToolTip(this.energyModeCbo, "Parameter type to be read from the meter");
            this.energyModeCbo.SelectedIndexChanged += new System.EventHandler(this.energyModeCbo_SelectedIndexChanged);
            // 
            // energyModeLbl
            // 
            this.energyModeLbl.AutoSize = true;
            this.energyModeLbl.Location = new System.Drawing.Point(6, 14);
            this.energyModeLbl.Name = "energyModeLbl";
            this.energyModeLbl.Size = new System.Drawing.Size(85, 13);
            this.energyModeLbl.TabIndex = 7;
            this.energyModeLbl.Text = "Parameter Type:";
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (145)))), ((int) (((byte) (255)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(3, 84);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(570, 16);
            this.readingErrorFLl.TabIndex = 6;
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
            this.saveSnapshotBtn.TabIndex = 4;
            this.saveSnapshotBtn.Text = "Save &Snapshot";
            this.toolTip.SetToolTip(this.saveSnapshotBtn, "Save a snapshot of the values in the file EnergyValues.xml");
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            this.saveSnapshotLabelTmr.Tick += new System.EventHandler(this.saveSnapshotLabelTmr_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.energyParametersLvw);
            this.groupBox1.Controls.Add(this.readParameterTypeLbl);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(576, 366);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // energyParametersLvw
            // 
            this.energyParametersLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.energyParametersLvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.energyParametersLvw.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.energyParametersLvw.GridLines = true;
            this.energyParametersLvw.Location = new System.Drawing.Point(3, 39);
            this.energyParametersLvw.Name = "energyParametersLvw";
            this.energyParametersLvw.Size = new System.Drawing.Size(570, 324);
            this.energyParametersLvw.TabIndex = 1;
            this.energyParametersLvw.UseCompatibleStateImageBehavior = false;
            this.energyParametersLvw.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = Properties.Resources.InvalidLicense;
            this.columnHeader1.Width = 308;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = Properties.Resources.InvalidLicense;
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = Properties.Resources.InvalidLicense;
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 100;
            // 
            // readParameterTypeLbl
            // 
            this.readParameterTypeLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readParameterTypeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.readParameterTypeLbl.Location = new System.Drawing.Point(3, 16);
            this.readParameterTypeLbl.Name = "readParameterTypeLbl";
            this.readParameterTypeLbl.Size = new System.Drawing.Size(570, 23);
            this.readParameterTypeLbl.TabIndex = 2;
            this.readParameterTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readParameterTypeLbl.Visible = false;
            // 
            // EnergyReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Energy and Demand";
            this.MinimumSize = new Size(469, 493);
            this.Name = "EnergyReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ConfigViewSPM.Properties.Resources.Reading_Child;
            this.Size = new System.Drawing.Size(576, 493);
            this.Load += new System.EventHandler(this.EnergyReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(EnergyReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.selectionGbx.ResumeLayout(false);
            this.selectionGbx.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
