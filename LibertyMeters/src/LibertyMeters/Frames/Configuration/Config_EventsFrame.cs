/*
 * Edits how a meter records events: one grid sets an entry count and snapshot flag per event log,
 * the other sets per event whether it is enabled and which notifications, fraud or deficiency
 * recording and switch action it triggers. PopulateControls builds the rows from DataFilter master
 * lists, Clear applies the event definitions in the shared GlobalData entry, and LoadConfig fills
 * both grids from an Events object and then calls Clear. Options that do not apply to an event
 * become read-only text cells holding "", which every later read skips. SaveConfig validates, then
 * writes the grids into the Events object and the shared GlobalData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using System.Linq;
using LibertyMeters.DataOperation;
using static LibertyMeters.DataOperation.LibertyMetersMasterData;
using System.Xml.Linq;
using System.Drawing;
using LibertyMeters.ConfigurationData;
using Spark.Extensions;
using System.ComponentModel;
using LibertyMeters.Common;
using LibertyMeters.Properties;
using ESL.Hawk;
using VelriNex;


namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_EventsFrame : BaseConfigFrame, ILiberty150EventsFrame
    {
        /// <summary>
        /// Get Panel Meter Object
        /// </summary>
        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        /// <summary>
        /// Supplies the power-factor, event-log and event master lists; created in
        /// PopulateControls.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Supported events from DataFilter. Each one outside the transaction, ManuSpDiagnostic and
        /// ManuSpToken logs becomes one row of the events grid, in list order.
        /// </summary>
        List<EventsMaster> eventslist;
        /// <summary>
        /// Supported event logs from DataFilter, one count-grid row each. Later code addresses
        /// those rows by fixed index 0 to 8 as logs 1 to 9, so the list is expected in log id
        /// order.
        /// </summary>
        List<EventLogMaster> eventsLoglist;
        /// <summary>
        /// Shared product entry taken from GlobalDataInfo.GlobalDataDic under ProductInfoKey; most
        /// methods fetch it again before using it.
        /// </summary>
        GlobalData mGlobalData;
        /// <summary>
        /// Each flag is true when at least one enabled event row belongs to log 1, 2, 4, 5 or 7
        /// respectively. Clear and grdvwEventsConfiguration_CellContentClick recompute them;
        /// ValidateInput checks a log's count only while its flag is set.
        /// </summary>
        bool blnEnableLog1 = false;
        bool blnEnableLog2 = false;
        bool blnEnableLog4 = false;
        bool blnEnableLog5 = false;
        bool blnEnableLog7 = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="panelMeterFrame"></param>
        public Config_EventsFrame(Config_CreditFrame panelMeterFrame, MainFrame mainFrame)
        {
            // Order matters: PopulateControls assigns mGlobalData and creates the grid rows, and
            // Clear then applies the stored event definitions, so the LED flags sampled below
            // reflect the stored configuration.
            _mainFrame = mainFrame;
            _panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            PopulateControls();
            Clear();
            // For a load operation GetSelectedEvents first publishes the enabled event names. In
            // both branches SecEvents is rebuilt with one flag per events-grid row, taken from the
            // LED column, so later code can index it by row number.
            if (mGlobalData.IsOperationTypeLoad)
            {
                GetSelectedEvents();
                mGlobalData.SecEvents = new bool[grdvwEventsConfiguration.Rows.Count];
                for (int rowCount = 0; rowCount < grdvwEventsConfiguration.Rows.Count; rowCount++)
                {
                    mGlobalData.SecEvents[rowCount] = Convert.ToBoolean(grdvwEventsConfiguration[colLEDIndication.Index, rowCount].Value);
                }
            }
            else
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                mGlobalData.SecEvents = new bool[grdvwEventsConfiguration.Rows.Count];
                for (int rowCount = 0; rowCount < grdvwEventsConfiguration.Rows.Count; rowCount++)
                {
                    mGlobalData.SecEvents[rowCount] = Convert.ToBoolean(grdvwEventsConfiguration[colLEDIndication.Index, rowCount].Value);
                }
            }
        }

        /// <summary>
        /// To Clear the Form
        /// </summary>
        public void Clear()
        {
            // Applies the event definitions stored in mGlobalData.ConfigEventBM to the events
            // grid, then derives which metering group boxes are enabled and which logs have
            // enabled events.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            foreach (EventDefinition item in mGlobalData.ConfigEventBM.EventDefinition)
            {
                // Rows are searched linearly and the break stops at the first row with a matching
                // code, so a definition whose code has no row changes nothing.
                for (int grdRowCount = 0; grdRowCount < grdvwEventsConfiguration.Rows.Count; grdRowCount++)
                {
                    // ColEvtCode holds the event id as text (set in PopulateControls), hence the
                    // parse before comparing with the definition's integer code.
                    if (Convert.ToInt32(grdvwEventsConfiguration[ColEvtCode.Index, grdRowCount].Value.ToString()) == item.EventCode)
                    {
                        // EnableDisableGridCell is rerun over every row whenever a definition
                        // matches, before that definition's flags are written to the row.
                        EnableDisableGridCell();
                        // Each flag is passed as 1 or 0; CheckUncheckGridCell turns 1 into true
                        // and anything else into false.
                        CheckUncheckGridCell(colEnDisEvent.Index, grdRowCount, item.EnDisEvent ? 1 : 0);
                        CheckUncheckGridCell(colDisplay.Index, grdRowCount, item.displayEvent ? 1 : 0);
                        CheckUncheckGridCell(colFraud.Index, grdRowCount, item.fraudEvent ? 1 : 0);
                        CheckUncheckGridCell(colDeficiencyRecording.Index, grdRowCount, item.deficiencyEvent ? 1 : 0);
                        CheckUncheckGridCell(colLEDIndication.Index, grdRowCount, item.ledEvent ? 1 : 0);
                        CheckUncheckGridCell(colAlarm.Index, grdRowCount, item.alarmEvent ? 1 : 0);
                        CheckUncheckGridCell(colSwitchOperation.Index, grdRowCount, item.switchEvent ? 1 : 0);
                        break;
                    }
                }
            }

            // The Fraud Mode and Deficiency Metering boxes are enabled only if some row has Fraud
            // Recording or Deficiency Recording ticked, respectively, matching the note shown on
            // the page.
            bool CheckFraudEvent = false;
            bool CheckDefncRecordEvent = false;

            for (int grdRowCount = 0; grdRowCount < grdvwEventsConfiguration.RowCount; grdRowCount++)
            {
                // The "" test skips placeholder cells, since Convert.ToBoolean on an empty string
                // throws FormatException.
                if (grdvwEventsConfiguration[colFraud.Index, grdRowCount].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, grdRowCount].Value) == true)
                {
                    CheckFraudEvent = true;
                }
                if (grdvwEventsConfiguration[colDeficiencyRecording.Index, grdRowCount].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, grdRowCount].Value) == true)
                {
                    CheckDefncRecordEvent = true;
                }
            }

            GrpbxFraudMetering.Enabled = CheckFraudEvent;
            grpbxDeficiencyMetering.Enabled = CheckDefncRecordEvent;

            // The log flags are reset and rebuilt from the log ids of enabled rows. Example:
            // enabled events only in logs 2 and 7 leave blnEnableLog2 and blnEnableLog7 true and
            // the other three false.
            blnEnableLog1 = false;
            blnEnableLog2 = false;
            blnEnableLog4 = false;
            blnEnableLog5 = false;
            blnEnableLog7 = false;
            for (int Counter = 0; Counter < grdvwEventsConfiguration.RowCount; Counter++)
            {
                if (grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value) == true)
                {
                    // Log ids other than 1, 2, 4, 5 and 7 fall into the default case; no flag
                    // tracks them, and ValidateInput checks logs 3, 6, 8 and 9 unconditionally.
                    switch (grdvwEventsConfiguration[colComprtId.Index, Counter].Value.ToString())
                    {
                        case "1":
                            blnEnableLog1 = true; break;
                        case "2":
                            blnEnableLog2 = true; break;
                        case "4":
                            blnEnableLog4 = true; break;
                        case "5":
                            blnEnableLog5 = true; break;
                        case "7":
                            blnEnableLog7 = true; break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes a boolean into a cell: 1 gives true, any other value false.
        /// </summary>
        private void CheckUncheckGridCell(Int32 colIdx, int rowIdx, Int32 value)
        {
            grdvwEventsConfiguration[colIdx, rowIdx].Value = (value == 1);
        }

        /// <summary>
        /// Locks out options that each event type does not support, keyed on the upper-cased event
        /// description. Each locked cell is set false, then replaced by a new read-only
        /// DataGridViewTextBoxCell holding "", which the other methods treat as not applicable and
        /// save as false.
        /// </summary>
        private void EnableDisableGridCell()
        {
            for (int countRow = 0; countRow < grdvwEventsConfiguration.Rows.Count; countRow++)
            {
                // Power Fail supports none of the six options; only its Enable cell stays a check
                // box.
                if (grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() == "POWER FAIL")
                {
                    // Setting false before the swap clears the old check box; the indexer then
                    // installs a fresh text cell at the same position, whose ReadOnly and Value
                    // start at defaults and so are set afterwards.
                    grdvwEventsConfiguration[colDisplay.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colDisplay.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colDisplay.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colDisplay.Index, countRow].Value = "";

                    grdvwEventsConfiguration[colAlarm.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colAlarm.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colAlarm.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colAlarm.Index, countRow].Value = "";

                    grdvwEventsConfiguration[colLEDIndication.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colLEDIndication.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colLEDIndication.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colLEDIndication.Index, countRow].Value = "";

                    grdvwEventsConfiguration[colFraud.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colFraud.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colFraud.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colFraud.Index, countRow].Value = "";

                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].Value = "";

                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = "";
                }
                // Over Load and Over Current cannot drive the load switch.
                if (grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() == "OVER LOAD"
                        || grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() == "OVER CURRENT")
                {
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = "";
                }
                // Earth Load, Current Reverse and Switch Weld likewise lose the switch option.
                if (grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() == "EARTH LOAD"
                        || grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() == "CURRENT REVERSE"
                        || grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() == "SWITCH WELD")
                {
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = "";
                }
                // Fraud Recording is kept only for Neutral Disturbance and Magnetic Influence;
                // every other event loses both Fraud and Deficiency Recording here.
                if (grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() != "NEUTRAL DISTURBANCE"
                        && grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() != "MAGNETIC INFLUENCE")
                {
                    grdvwEventsConfiguration[colFraud.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colFraud.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colFraud.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colFraud.Index, countRow].Value = "";

                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].Value = "";
                }

                // Deficiency Recording survives only on Neutral Disturbance. Example: a Magnetic
                // Influence row ends with Fraud and Load Switch as check boxes and Deficiency as a
                // "" cell.
                if (grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() != "NEUTRAL DISTURBANCE")
                {
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colDeficiencyRecording.Index, countRow].Value = "";
                }

                // Neutral Disturbance keeps Fraud and Deficiency but loses the switch option, so
                // for this event the exclusive pair left is Fraud versus Deficiency.
                if (grdvwEventsConfiguration[colEvents.Index, countRow].Value.ToString().ToUpper() == "NEUTRAL DISTURBANCE")
                {
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = false;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow] = new DataGridViewTextBoxCell();
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].ReadOnly = true;
                    grdvwEventsConfiguration[colSwitchOperation.Index, countRow].Value = "";
                }
            }
        }

        /// <summary>
        /// Load the Configuration Data
        /// </summary>
        /// <param name="config"></param>
        public void LoadConfig(LibertyMeters.ConfigurationData.Events config)
        {
            try
            {
                // With no configuration the grids keep what PopulateControls built and only the
                // stored event definitions are reapplied through Clear.
                if (config == null)
                {
                    Clear();
                    return;
                }

                #region ConfiguredSnapshots Section
                if (config.ConfiguredSnapshots != null)
                {
                    // The snapshot cells take true or false (drawn ticked or not), which Convert.ToBoolean
                    // reads back in SaveConfig.
                    dgvCompartment[colSS.Index, 0].Value = config.ConfiguredSnapshots.blnSSCurrentRelated == true ? true : false;
                    // Only rows 0, 3 and 6 (logs 1, 4 and 7) have snapshot check boxes; the other
                    // rows hold "" text cells and are never written here.
                    dgvCompartment[colSS.Index, 3].Value = config.ConfiguredSnapshots.blnSSOthers == true ? true : false;
                    dgvCompartment[colSS.Index, 6].Value = config.ConfiguredSnapshots.blnSSManuSpSnapshot == true ? true : false;
                }
                #endregion ConfiguredSnapshots Section

                #region ConfiguredEvent Section

                // colIsCEvent records whether a log is configured at all: a count above zero gives
                // 1, zero gives 0. Rows 0 to 8 are taken as logs 1 to 9 in that order, and each
                // following pair of branches repeats this for one log.
                if (config.CurretRelatedEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 0].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 0].Value = 0;
                }
                if (config.PowerRelatedEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 1].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 1].Value = 0;
                }
                if (config.TransactionRelatedEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 2].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 2].Value = 0;
                }
                if (config.OthersEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 3].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 3].Value = 0;
                }
                if (config.NonRollOverEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 4].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 4].Value = 0;
                }
                if (config.ControlEventforConnDisConnCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 5].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 5].Value = 0;
                }
                if (config.ManuSpSnapsotEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 6].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 6].Value = 0;
                }
                if (config.ManuSpDiagnosticEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 7].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 7].Value = 0;
                }
                if (config.ManuSpTokenEventLogCount > 0)
                {
                    dgvCompartment[colIsCEvent.Index, 8].Value = 1;
                }
                else
                {
                    dgvCompartment[colIsCEvent.Index, 8].Value = 0;
                }

                // Counts are stored as strings in the count cells.
                dgvCompartment[colLogCount.Index, 0].Value = config.CurretRelatedEventLogCount.ToString();
                // A zero count also locks the cell and greys it. Example:
                // PowerRelatedEventLogCount 0 leaves row 1 showing "0" and read-only.
                if (config.CurretRelatedEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 0].ReadOnly = true;
                    dgvCompartment.Rows[0].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }
                dgvCompartment[colLogCount.Index, 1].Value = config.PowerRelatedEventLogCount.ToString();
                if (config.PowerRelatedEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 1].ReadOnly = true;
                    dgvCompartment.Rows[1].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                dgvCompartment[colLogCount.Index, 2].Value = config.TransactionRelatedEventLogCount.ToString();
                if (config.TransactionRelatedEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 2].ReadOnly = true;
                    dgvCompartment.Rows[2].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                dgvCompartment[colLogCount.Index, 3].Value = config.OthersEventLogCount.ToString();
                if (config.OthersEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 3].ReadOnly = true;
                    dgvCompartment.Rows[3].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                dgvCompartment[colLogCount.Index, 4].Value = config.NonRollOverEventLogCount.ToString();
                if (config.NonRollOverEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 4].ReadOnly = true;
                    dgvCompartment.Rows[4].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                dgvCompartment[colLogCount.Index, 5].Value = config.ControlEventforConnDisConnCount.ToString();
                if (config.ControlEventforConnDisConnCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 5].ReadOnly = true;
                    dgvCompartment.Rows[5].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                dgvCompartment[colLogCount.Index, 6].Value = config.ManuSpSnapsotEventLogCount.ToString();
                if (config.ManuSpSnapsotEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 6].ReadOnly = true;
                    dgvCompartment.Rows[6].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                dgvCompartment[colLogCount.Index, 7].Value = config.ManuSpDiagnosticEventLogCount.ToString();
                if (config.ManuSpDiagnosticEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 7].ReadOnly = true;
                    dgvCompartment.Rows[7].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                dgvCompartment[colLogCount.Index, 8].Value = config.ManuSpTokenEventLogCount.ToString();
                if (config.ManuSpTokenEventLogCount == 0)
                {
                    dgvCompartment[colLogCount.Index, 8].ReadOnly = true;
                    dgvCompartment.Rows[8].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }

                // A log marked 0 above has its count forced to 0 and every event in it blanked by
                // EventStateChange(false); a marked log gets fresh unticked check boxes for its
                // events through EventStateChange(true), which then re-locks unsupported options.
                for (int row = 0; row < dgvCompartment.RowCount; row++)
                {
                    // Convert.ToBoolean maps the stored 1 to true and 0 to false; the initial true
                    // set by PopulateControls also reads as true.
                    if (Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, row].Value) == false)
                    {
                        dgvCompartment[colLogCount.Index, row].Value = 0;
                        EventStateChange(dgvCompartment[colCId.Index, row].Value.ToString(), false);
                    }
                    else
                    {
                        EventStateChange(dgvCompartment[colCId.Index, row].Value.ToString(), true);
                    }

                }
                #endregion ConfiguredEvent Section

                #region Fraud and Deficiency metering
                // The fraud and deficiency values come from the shared EnergyChannelConfig rather
                // than from config; a null section disables its group box.
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

                if (mGlobalData.EnergyChannelConfig.fraudmode != null)
                {
                    GrpbxFraudMetering.Enabled = true;
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside 100 to 150,
                    // the Minimum and Maximum set in the designer; the catch below would then
                    // report it.
                    NumUDMeterRating.Value = mGlobalData.EnergyChannelConfig.fraudmode.FraudMetering;
                }
                else
                {
                    GrpbxFraudMetering.Enabled = false;
                }

                if (mGlobalData.EnergyChannelConfig.deficiencymetering != null)
                {
                    grpbxDeficiencyMetering.Enabled = true;
                    // Power factor 0 selects the first combo entry and any non-zero value the
                    // second, so the combo must hold at least two items.
                    if (mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor == 0)
                    {
                        cmbxPF.SelectedIndex = 0;
                    }
                    else
                    {
                        cmbxPF.SelectedIndex = 1;
                    }
                }
                else
                {
                    grpbxDeficiencyMetering.Enabled = false;
                }

                #endregion Fraud and Deficiency metering

                // Clear runs last, reapplying stored definitions and recomputing both group boxes
                // from the ticked Fraud and Deficiency cells, so the Enabled states set just above
                // are replaced by the grid-derived ones.
                Clear();
            }
            catch (Exception ex)
            {
                // Any failure during loading is shown with an EVENTS prefix; cells written before
                // the failure keep their new values.
                MessageBox.Show("EVENTS : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// To validate the Configuration
        /// </summary>
        /// <returns>True/False</returns>
        private bool ValidateInput()
        {
            // Checks every log count against the Min/Max limits in mGlobalData and stops at the
            // first failure, after showing its message. Logs 1, 2, 4, 5 and 7 are checked only
            // while their blnEnableLog flag is set; logs 3, 6, 8 and 9 always are.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // GetEventsCount returns an empty dictionary after showing its own message for a
            // non-numeric count, which the next test turns into a failed validation.
            Dictionary<int, int> dicLogsCont = GetEventsCount();

            // Apart from that rejection, GetEventsCount always returns the nine keys 1 to 9 that
            // the tests below index directly.
            if (dicLogsCont.Keys.Count <= 0)
            {
                return false;
            }

            // Three tests per checked log: not above the maximum, not below the minimum, and even.
            // Example: a log 1 count of 7 that passes both limits still fails because 7 % 2 is 1.
            if (blnEnableLog1)
            {
                if (Convert.ToInt32(dicLogsCont[1].ToString()) > mGlobalData.MaxEventsInLog1)
                {
                    MessageBox.Show(Properties.Resources.MaxCRLog.ToString() + mGlobalData.MaxEventsInLog1, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[1].ToString()) < mGlobalData.MinEventsInLog1)
                {
                    MessageBox.Show(Properties.Resources.MinCRLog.ToString()
                    + mGlobalData.MinEventsInLog1, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[1].ToString()) % 2 != 0)
                {
                    MessageBox.Show("Current Related " + Resources.EvenLogCount.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // Log 2 follows the same three tests as log 1, using its own limits and messages.
            if (blnEnableLog2)
            {
                if (Convert.ToInt32(dicLogsCont[2].ToString()) > mGlobalData.MaxEventsInLog2)
                {
                    MessageBox.Show(Properties.Resources.MaxPwrLog.ToString() + mGlobalData.MaxEventsInLog2, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[2].ToString()) < mGlobalData.MinEventsInLog2)
                {
                    MessageBox.Show(Properties.Resources.MinPwrLog.ToString()
                    + mGlobalData.MinEventsInLog2, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[2].ToString()) % 2 != 0)
                {
                    MessageBox.Show("Power Related " + Resources.EvenLogCount.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // The transaction log has no enable flag and no even-count rule; only its range is
            // checked.
            if (Convert.ToInt32(dicLogsCont[3].ToString()) > mGlobalData.MaxEventsInLog3)
            {
                MessageBox.Show(Properties.Resources.MaxTxnLog.ToString() + mGlobalData.MaxEventsInLog3, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (Convert.ToInt32(dicLogsCont[3].ToString()) < mGlobalData.MinEventsInLog3)
            {
                MessageBox.Show(Properties.Resources.MinTxnLog.ToString()
                + mGlobalData.MinEventsInLog3, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Log 4 follows the same three tests.
            if (blnEnableLog4)
            {
                if (Convert.ToInt32(dicLogsCont[4].ToString()) > mGlobalData.MaxEventsInLog4)
                {
                    MessageBox.Show(Properties.Resources.MaxOtherLog.ToString() + mGlobalData.MaxEventsInLog4, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[4].ToString()) < mGlobalData.MinEventsInLog4)
                {
                    MessageBox.Show(Properties.Resources.MinOtherLog.ToString()
                    + mGlobalData.MinEventsInLog4, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[4].ToString()) % 2 != 0)
                {
                    MessageBox.Show("Other " + Resources.EvenLogCount.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // The non-roll-over log is range-checked but has no even-count rule.
            if (blnEnableLog5)
            {
                if (Convert.ToInt32(dicLogsCont[5].ToString()) > mGlobalData.MaxEventsInLog5)
                {
                    MessageBox.Show(Properties.Resources.MaxNonROLog.ToString() + mGlobalData.MaxEventsInLog5, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[5].ToString()) < mGlobalData.MinEventsInLog5)
                {
                    MessageBox.Show(Properties.Resources.MinNonROLog.ToString()
                    + mGlobalData.MinEventsInLog5, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // Log 6 is always range-checked and must also be even.
            if (Convert.ToInt32(dicLogsCont[6].ToString()) > mGlobalData.MaxEventsInLog6)
            {
                MessageBox.Show(Properties.Resources.MaxConnLog.ToString() + mGlobalData.MaxEventsInLog6, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (Convert.ToInt32(dicLogsCont[6].ToString()) < mGlobalData.MinEventsInLog6)
            {
                MessageBox.Show(Properties.Resources.MinConnLog.ToString()
                + mGlobalData.MinEventsInLog6, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (Convert.ToInt32(dicLogsCont[6].ToString()) % 2 != 0)
            {
                MessageBox.Show("Connect/Disconnect " + Resources.EvenLogCount.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Log 7, like logs 1, 2 and 4, must be even while it is checked.
            if (blnEnableLog7)
            {
                if (Convert.ToInt32(dicLogsCont[7].ToString()) > mGlobalData.MaxEventsInLog7)
                {
                    MessageBox.Show(Properties.Resources.MaxManuLog.ToString() + mGlobalData.MaxEventsInLog7, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[7].ToString()) < mGlobalData.MinEventsInLog7)
                {
                    MessageBox.Show(Properties.Resources.MinManuLog.ToString()
                    + mGlobalData.MinEventsInLog7, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (Convert.ToInt32(dicLogsCont[7].ToString()) % 2 != 0)
                {
                    MessageBox.Show("Manufacture Specific Snapshot  " + Resources.EvenLogCount.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // Logs 8 and 9 are always range-checked and have no even-count rule.
            if (Convert.ToInt32(dicLogsCont[8].ToString()) > mGlobalData.MaxEventsInLog8)
            {
                MessageBox.Show(Properties.Resources.MaxDigLog.ToString() + mGlobalData.MaxEventsInLog8, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (Convert.ToInt32(dicLogsCont[8].ToString()) < mGlobalData.MinEventsInLog8)
            {
                MessageBox.Show(Properties.Resources.MinDigLog.ToString()
                + mGlobalData.MinEventsInLog8, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (Convert.ToInt32(dicLogsCont[9].ToString()) > mGlobalData.MaxEventsInLog9)
            {
                MessageBox.Show(Properties.Resources.MaxTTLog.ToString() + mGlobalData.MaxEventsInLog9, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (Convert.ToInt32(dicLogsCont[9].ToString()) < mGlobalData.MinEventsInLog9)
            {
                MessageBox.Show(Properties.Resources.MinTTLog.ToString()
                + mGlobalData.MinEventsInLog9, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Cross-column rules for enabled rows whose cells are check boxes. The & operator
            // evaluates both conversions, but the "" tests before it have already excluded
            // placeholder cells.
            for (int row = 0; row < grdvwEventsConfiguration.RowCount; row++)
            {
                // Fraud and Deficiency Recording both ticked on an enabled row fails with the
                // NDError message.
                if (grdvwEventsConfiguration[colFraud.Index, row].Value != ""
                   && grdvwEventsConfiguration[colDeficiencyRecording.Index, row].Value != ""
                   && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, row].Value) == true
                   && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, row].Value) & Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, row].Value))
                {
                    MessageBox.Show(Resources.NDError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Fraud Recording together with Load Switch Disconnection on an enabled row fails
                // with the MagnetError message.
                if (grdvwEventsConfiguration[colFraud.Index, row].Value != ""
                    && grdvwEventsConfiguration[colSwitchOperation.Index, row].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, row].Value) == true
                    && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, row].Value) & Convert.ToBoolean(grdvwEventsConfiguration[colSwitchOperation.Index, row].Value))
                {
                    MessageBox.Show(Resources.MagnetError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            GetEventsCount();

            UInt16 intEventsExceptToken = 0;
            // Sums the counts for keys 1 to 8: Keys.Count is 9, so the loop stops before key 9,
            // the token log. Example: counts 10, 10, 5, 10, 5, 10, 10, 5 and 20 give 65, leaving
            // out the 20.
            for (int index = 1; index < dicLogsCont.Keys.Count; index++)
            {
                intEventsExceptToken += Convert.ToUInt16(dicLogsCont[index].ToString());
            }

            // The cumulative limit applies to that sum across logs, not to any single log.
            if (intEventsExceptToken > mGlobalData.MaxCummulativeEventsExceptToken)
            {
                MessageBox.Show(Properties.Resources.MaxCummLog.ToString() + mGlobalData.MaxCummulativeEventsExceptToken, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // An empty numeric box blocks saving even while the Fraud Mode box is disabled.
            if (NumUDMeterRating.Text == "")
            {
                MessageBox.Show(Resources.CurrLmtError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// To Save the Configuration Data
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public bool SaveConfig(LibertyMeters.ConfigurationData.Events config, DateTime activationTime, uint issuerId)
        {
            // Nothing is written to config or mGlobalData unless every check passes.
            if (!ValidateInput())
            {
                return false;
            }

            // A fresh ConfiguredEvent is built from colIsCEvent, which holds 1/0 after LoadConfig
            // or true from PopulateControls; Convert.ToBoolean reads both forms.
            config.ConfiguredEvent = new ConfiguredEvent();

            config.ConfiguredEvent.blnCurrentRelated = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 0].Value);
            config.ConfiguredEvent.blnPowerRelated = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 1].Value);
            config.ConfiguredEvent.blnTransactionRelated = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 2].Value);
            config.ConfiguredEvent.blnOthers = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 3].Value);
            config.ConfiguredEvent.blnNonRollOver = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 4].Value);
            config.ConfiguredEvent.blnControlEvent = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 5].Value);
            config.ConfiguredEvent.blnManuSpSnapshot = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 6].Value);
            config.ConfiguredEvent.blnManuSpDiagnostic = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 7].Value);
            config.ConfiguredEvent.blnManuSpToken = Convert.ToBoolean(dgvCompartment[colIsCEvent.Index, 8].Value);

            //(SS) Snapshot config conversion - Section Starts
            config.ConfiguredSnapshots = new ConfiguredSnapshots();
            // Snapshot flags are read from rows 0, 3 and 6 only, the rows whose colSS cells are
            // check boxes.
            config.ConfiguredSnapshots.blnSSCurrentRelated = Convert.ToBoolean(dgvCompartment[colSS.Index, 0].Value);
            config.ConfiguredSnapshots.blnSSOthers = Convert.ToBoolean(dgvCompartment[colSS.Index, 3].Value);
            config.ConfiguredSnapshots.blnSSManuSpSnapshot = Convert.ToBoolean(dgvCompartment[colSS.Index, 6].Value);
            //(SS) Snapshot config conversion - Section Ends

            Dictionary<int, int> dicLogsCont = GetEventsCount();
            // Dictionary keys 1 to 9 map in order onto the nine log-count fields. Convert.ToByte
            // throws OverflowException for values above 255.
            config.CurretRelatedEventLogCount = Convert.ToByte(dicLogsCont[1].ToString());
            config.PowerRelatedEventLogCount = Convert.ToByte(dicLogsCont[2].ToString());
            config.TransactionRelatedEventLogCount = Convert.ToByte(dicLogsCont[3].ToString());
            config.OthersEventLogCount = Convert.ToByte(dicLogsCont[4].ToString());
            config.NonRollOverEventLogCount = Convert.ToByte(dicLogsCont[5].ToString());
            config.ControlEventforConnDisConnCount = Convert.ToByte(dicLogsCont[6].ToString());
            config.ManuSpSnapsotEventLogCount = Convert.ToByte(dicLogsCont[7].ToString());
            config.ManuSpDiagnosticEventLogCount = Convert.ToByte(dicLogsCont[8].ToString());
            config.ManuSpTokenEventLogCount = Convert.ToByte(dicLogsCont[9].ToString());
            #region Fraud-Deficiency metering

            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // Both sections are replaced by new objects on every save, so nothing from a previous
            // save carries over; FraudMetering is assigned only while the Fraud Mode box is
            // enabled.
            mGlobalData.EnergyChannelConfig.deficiencymetering = new DeficiencyMetering();
            mGlobalData.EnergyChannelConfig.fraudmode = new FraudMode();

            if (GrpbxFraudMetering.Enabled)
            {
                mGlobalData.EnergyChannelConfig.fraudmode.FraudMetering = Convert.ToUInt16(NumUDMeterRating.Value);
            }

            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // dfPFType is the first four bytes, read big-endian, of the hex string stored under
            // eglConfig. Example: a string starting 00000002 gives 2, so a non-zero power-factor
            // choice saves 65535; one starting 00000001 gives 255.
            int dfPFType = (int)Spark.Extensions.BufferUtils.ReadUInt32_BE(Spark.Extensions.BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["eglConfig"]), 0);
            // With the Deficiency box enabled the combo choice is saved; otherwise the fallback in
            // the else branch is stored.
            if (grpbxDeficiencyMetering.Enabled)
            {
                // Index 0 saves 0. Other indexes save according to dfPFType, and for a dfPFType
                // other than 1 or 2 PowerFactor keeps whatever the new DeficiencyMetering holds.
                if (cmbxPF.SelectedIndex == 0)
                {
                    mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor = Convert.ToUInt16(0);
                }
                else if (dfPFType == 1)
                {
                    mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor = Convert.ToUInt16(255);
                }
                else if (dfPFType == 2)
                {
                    mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor = Convert.ToUInt16(65535);
                }
            }
            else
            {
                //set default value 9 when deficiency control is not enabled
                mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor = Convert.ToUInt16(9);
            }
            #endregion Fraud-Deficiency metering

            // One EventDefinition per events-grid row, in row order, for every row whether enabled
            // or not.
            List<EventDefinition> lstEventDefs = new List<EventDefinition>();
            for (int RowIdx = 0; RowIdx < grdvwEventsConfiguration.Rows.Count; RowIdx++)
            {
                EventDefinition evt = new EventDefinition();
                // ColEvtCode holds the id text set in PopulateControls, so int.Parse restores the
                // event code.
                evt.EventCode = int.Parse(grdvwEventsConfiguration[ColEvtCode.Index, RowIdx].Value.ToString());
                // Each option cell is read the same way: null or the "" placeholder saves false,
                // anything else goes through Convert.ToBoolean, which accepts true/false as well
                // as the 0/1 written by the click handler.
                if (grdvwEventsConfiguration[colEnDisEvent.Index, RowIdx].Value != null && grdvwEventsConfiguration[colEnDisEvent.Index, RowIdx].Value != "")
                {
                    evt.EnDisEvent = Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, RowIdx].Value);
                }
                else
                {
                    evt.EnDisEvent = false;
                }

                if (grdvwEventsConfiguration[colDisplay.Index, RowIdx].Value != null && grdvwEventsConfiguration[colDisplay.Index, RowIdx].Value != "")
                {
                    evt.displayEvent = Convert.ToBoolean(grdvwEventsConfiguration[colDisplay.Index, RowIdx].Value);
                }
                else
                {
                    evt.displayEvent = false;
                }

                if (grdvwEventsConfiguration[colFraud.Index, RowIdx].Value != null && grdvwEventsConfiguration[colFraud.Index, RowIdx].Value != "")
                {
                    evt.fraudEvent = Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, RowIdx].Value);
                }
                else
                {
                    evt.fraudEvent = false;
                }

                if (grdvwEventsConfiguration[colDeficiencyRecording.Index, RowIdx].Value != null && grdvwEventsConfiguration[colDeficiencyRecording.Index, RowIdx].Value != "")
                {
                    evt.deficiencyEvent = Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, RowIdx].Value);
                }
                else
                {
                    evt.deficiencyEvent = false;
                }

                if (grdvwEventsConfiguration[colLEDIndication.Index, RowIdx].Value != null && grdvwEventsConfiguration[colLEDIndication.Index, RowIdx].Value != "")
                {
                    evt.ledEvent = Convert.ToBoolean(grdvwEventsConfiguration[colLEDIndication.Index, RowIdx].Value);
                }
                else
                {
                    evt.ledEvent = false;
                }
                // SecEvents is indexed by grid row, so it needs at least as many entries as the
                // grid has rows; the constructor sizes it that way.
                mGlobalData.SecEvents[RowIdx] = evt.ledEvent;

                if (grdvwEventsConfiguration[colAlarm.Index, RowIdx].Value != null && grdvwEventsConfiguration[colAlarm.Index, RowIdx].Value != "")
                {
                    evt.alarmEvent = Convert.ToBoolean(grdvwEventsConfiguration[colAlarm.Index, RowIdx].Value);
                }
                else
                {
                    evt.alarmEvent = false;
                }

                if (grdvwEventsConfiguration[colSwitchOperation.Index, RowIdx].Value != null && grdvwEventsConfiguration[colSwitchOperation.Index, RowIdx].Value != "")
                {
                    evt.switchEvent = Convert.ToBoolean(grdvwEventsConfiguration[colSwitchOperation.Index, RowIdx].Value);
                }
                else
                {
                    evt.switchEvent = false;
                }

                lstEventDefs.Add(evt);
            }
            // The array replaces config.EventDefinition as a whole.
            config.EventDefinition = lstEventDefs.ToArray();

            return true;
        }

        /// <summary>
        /// Reads the nine count cells into keys 1 to 9. Every cell is checked first: a non-null
        /// value that does not parse as an Int32 shows an error, empties that cell and returns an
        /// empty dictionary, which callers treat as failure.
        /// </summary>
        private Dictionary<int, int> GetEventsCount()
        {
            Dictionary<int, int> dicLog = new Dictionary<int, int>();
            int irow = dgvCompartment.Rows.Count;
            Int32 intvalue;
            for (int i = 0; i < irow; i++)
            {
                // A null cell passes this check and later converts to 0 through Convert.ToInt32,
                // while a "" cell fails TryParse and is rejected.
                if (dgvCompartment[colLogCount.Index, i].Value != null && !Int32.TryParse(dgvCompartment[colLogCount.Index, i].Value.ToString(), out intvalue))
                {
                    MessageBox.Show(Resources.EventCntError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    dgvCompartment[colLogCount.Index, i].Value = "";
                    return dicLog;
                }

            }
            // Rows 0 to 8 must exist; with fewer rows the indexer throws
            // ArgumentOutOfRangeException.
            dicLog.Add(1, Convert.ToInt32(dgvCompartment[colLogCount.Index, 0].Value));
            dicLog.Add(2, Convert.ToInt32(dgvCompartment[colLogCount.Index, 1].Value));
            dicLog.Add(3, Convert.ToInt32(dgvCompartment[colLogCount.Index, 2].Value));
            dicLog.Add(4, Convert.ToInt32(dgvCompartment[colLogCount.Index, 3].Value));
            dicLog.Add(5, Convert.ToInt32(dgvCompartment[colLogCount.Index, 4].Value));
            dicLog.Add(6, Convert.ToInt32(dgvCompartment[colLogCount.Index, 5].Value));
            dicLog.Add(7, Convert.ToInt32(dgvCompartment[colLogCount.Index, 6].Value));
            dicLog.Add(8, Convert.ToInt32(dgvCompartment[colLogCount.Index, 7].Value));
            dicLog.Add(9, Convert.ToInt32(dgvCompartment[colLogCount.Index, 8].Value));

            return dicLog;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is delegated to CommonFunctions with this page's treeNode; Next also
            // passes the frame itself.
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }

        /// <summary>
        /// Load does no work; the grids are built by the constructor through PopulateControls.
        /// </summary>
        private void Config_EventsFrame_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// populate the Controls.
        /// </summary>
        public void PopulateControls()
        {
            // Builds both grids from the master lists and sets defaults. Both group boxes start
            // hidden and are shown below only if a matching logical section exists.
            int SectCount = GlobalDataInfo.lstLogicalSections.Count();
            ObjDataFilter = new DataFilter();
            grpbxDeficiencyMetering.Visible = GrpbxFraudMetering.Visible = false;
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // The combo shows PowerFactorValues with PowerFactorId as value; DfPFDeficiency 0
            // picks the first entry and any other value the second.
            List<PowerFactorMaster> lstPowfac = ObjDataFilter.GetSupportedPowerFactor();
            cmbxPF.DisplayMember = "PowerFactorValues";
            cmbxPF.ValueMember = "PowerFactorId";
            cmbxPF.DataSource = lstPowfac;
            if (mGlobalData.DfPFDeficiency == 0)
            {
                cmbxPF.SelectedIndex = 0;
            }
            else
            {
                cmbxPF.SelectedIndex = 1;
            }
            // DfFraudLimit must lie within 100 to 150, the designer range, or NumericUpDown throws
            // ArgumentOutOfRangeException.
            NumUDMeterRating.Value = mGlobalData.DfFraudLimit;
            eventsLoglist = new List<EventLogMaster>(ObjDataFilter.GetSupportedEventsLogs());
            // Rows are cleared first so a repeated call rebuilds rather than appends; log rows
            // follow the order DataFilter returns.
            dgvCompartment.Rows.Clear();

            foreach (EventLogMaster item in eventsLoglist)
            {
                // Rows.Add returns the new row's index, used to address its cells.
                int rowNum = dgvCompartment.Rows.Add();
                dgvCompartment[colCId.Index, rowNum].Value = item.EventLogId;
                dgvCompartment[colCName.Index, rowNum].Value = item.EventLogDesc;
                // Every log starts marked as configured; LoadConfig later replaces this with 1 or
                // 0.
                dgvCompartment[colIsCEvent.Index, rowNum].Value = true;
                dgvCompartment[coltip.Index, rowNum].Value = item.HasEventsConfigurable;
                // The default count comes from the DefaultEventsCountInLogN setting matching the
                // log id; an id outside 1 to 9 leaves the count cell empty.
                if (item.EventLogId == 1)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog1;
                }
                else if (item.EventLogId == 2)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog2;
                }
                else if (item.EventLogId == 3)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog3;
                }
                else if (item.EventLogId == 4)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog4;
                }
                else if (item.EventLogId == 5)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog5;
                }
                else if (item.EventLogId == 6)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog6;
                }
                else if (item.EventLogId == 7)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog7;
                }
                else if (item.EventLogId == 8)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog8;
                }
                else if (item.EventLogId == 9)
                {
                    dgvCompartment[colLogCount.Index, rowNum].Value =
                    mGlobalData.DefaultEventsCountInLog9;
                }

                // Only logs 1, 4 and 7 keep a ticked, editable snapshot check box; every other
                // row's colSS cell becomes a read-only "" text cell, which is why later code
                // touches colSS only in rows 0, 3 and 6.
                if (item.EventLogId == 1 || item.EventLogId == 4 || item.EventLogId == 7)
                {
                    dgvCompartment[colSS.Index, rowNum].ReadOnly = false;
                    dgvCompartment[colSS.Index, rowNum].Style.BackColor = Color.White;
                    dgvCompartment[colSS.Index, rowNum].Value = true;
                }
                else
                {
                    dgvCompartment[colSS.Index, rowNum].Value = false;
                    dgvCompartment[colSS.Index, rowNum] = new DataGridViewTextBoxCell();
                    dgvCompartment[colSS.Index, rowNum].ReadOnly = true;
                    dgvCompartment[colSS.Index, rowNum].Value = "";
                }
            }

            // Built from a new list on each call, with old rows cleared so events are not
            // duplicated.
            eventslist = new List<EventsMaster>(ObjDataFilter.GetSupportedEvents());
            grdvwEventsConfiguration.Rows.Clear();
            foreach (EventsMaster item in eventslist)
            {
                // Events belonging to the transaction, ManuSpDiagnostic and ManuSpToken logs get
                // no row, so none of their settings appear in the grid or in the saved
                // EventDefinition array.
                if (item.EventLogId != Convert.ToInt32(ConstantDeclaration.EventLogNames.TransactionRelatedEventLog)
                    && item.EventLogId != Convert.ToInt32(ConstantDeclaration.EventLogNames.ManuSpDiagnosticEventLog)
                    && item.EventLogId != Convert.ToInt32(ConstantDeclaration.EventLogNames.ManuSpTokenEventLog))
                {
                    int rowNum = grdvwEventsConfiguration.Rows.Add();
                    // The event id is stored as text in the hidden ColEvtCode column and the log
                    // id in colComprtId, which the handlers compare as strings such as "4".
                    grdvwEventsConfiguration[ColEvtCode.Index, rowNum].Value = item.EventId.ToString();
                    grdvwEventsConfiguration[colEvents.Index, rowNum].Value = item.EventDesc;
                    grdvwEventsConfiguration[colComprtId.Index, rowNum].Value = item.EventLogId;
                }
            }
            // A logical section under EnergyRegisters can reveal a group box:
            // FraudMeteringPercentage shows Fraud Mode, PowerFactorforDeficiencyMetering shows
            // Deficiency Metering.
            for (int LStest = 0; LStest < SectCount - 1; LStest++)
            {
                if (GlobalDataInfo.lstLogicalSections[LStest].MainSectionId == Convert.ToInt32(ConstantDeclaration.SectionNames.EnergyRegisters))
                {
                    if (GlobalDataInfo.lstLogicalSections[LStest].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.FraudMeteringPercentage))
                    {
                        GrpbxFraudMetering.Visible = true;
                    }
                    else if (GlobalDataInfo.lstLogicalSections[LStest].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.PowerFactorforDeficiencyMetering))
                    {
                        grpbxDeficiencyMetering.Visible = true;
                    }
                }
            }

            // Sorting is turned off on every column because the code addresses rows by position:
            // count rows 0 to 8 by log, and SecEvents by events-grid row.
            foreach (DataGridViewColumn col in dgvCompartment.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            foreach (DataGridViewColumn col in grdvwEventsConfiguration.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Runs on every show and hide. Hiding publishes the enabled event names and LED flags to
        /// mGlobalData; showing rebuilds the Secondary LED column from the shared secondary-LED
        /// settings at that moment, restoring ticks from SecEvents.
        /// </summary>
        private void Config_EventsFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Control.Visible reports false while any parent is hidden, so this path runs when the
            // frame goes out of view.
            if (!this.contentPanel.Visible)
            {
                GetSelectedEvents();
                return;
            }

            // Three cases: LED notifications allowed (secLEDconfig present with a non-zero type,
            // or the LED flagged as an event), secLEDconfig present but not allowed, and
            // secLEDconfig absent, where blnSecLEDasEvent alone decides.
            if (null != mGlobalData.MetrLEDConfig.secLEDconfig)
            {
                if (0 != mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDConfigtype || mGlobalData.blnSecLEDasEvent)
                {
                    for (int indRow = 0; indRow < grdvwEventsConfiguration.Rows.Count; indRow++)
                    {
                        // Power Fail always loses all six options, LED included.
                        if (grdvwEventsConfiguration[colEvents.Index, indRow].Value.ToString().ToUpper() == "POWER FAIL")
                        {
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDisplay.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDisplay.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colFraud.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colFraud.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colAlarm.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colAlarm.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = "";
                        }
                        else
                        {
                            // Other rows get a new LED check box, since the column may hold a ""
                            // text cell from an earlier pass; the new cell starts without a value,
                            // which differs from "", so the test below applies to it.
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow] = new DataGridViewCheckBoxCell();
                            // A row whose Enable box is unticked gets a locked, grey, unticked LED
                            // box; an enabled row, or one whose Enable cell is the "" placeholder,
                            // takes the else branch.
                            if (grdvwEventsConfiguration[colEnDisEvent.Index, indRow].Value != ""
                                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, indRow].Value) == false)
                            {
                                if (grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value != "")
                                {
                                    grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = 0;
                                    grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = true;
                                    grdvwEventsConfiguration[colLEDIndication.Index, indRow].Style.BackColor = Color.LightGray;
                                }
                            }
                            else
                            {
                                // The replacement discarded any earlier tick, so the value is
                                // restored from SecEvents for the same row index.
                                grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = false;
                                grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = mGlobalData.SecEvents[indRow];
                            }
                        }
                    }
                }
                else
                {
                    // LED notifications not allowed: every LED cell becomes a read-only "" text
                    // cell, and Power Fail rows also lose their other options as in the first
                    // case.
                    for (int indRow = 0; indRow < grdvwEventsConfiguration.Rows.Count; indRow++)
                    {
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = false;
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow] = new DataGridViewTextBoxCell();
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = true;
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = "";
                        if (grdvwEventsConfiguration[colEvents.Index, indRow].Value.ToString().ToUpper() == "POWER FAIL")
                        {
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDisplay.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDisplay.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colFraud.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colFraud.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colAlarm.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colAlarm.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = "";
                        }
                    }
                }
            }
            else
            {
                // Without secLEDconfig the LED column is offered only when the LED is flagged as
                // an event; the per-row handling matches the first case.
                if (mGlobalData.blnSecLEDasEvent)
                {
                    for (int indRow = 0; indRow < grdvwEventsConfiguration.Rows.Count; indRow++)
                    {
                        if (grdvwEventsConfiguration[colEvents.Index, indRow].Value.ToString().ToUpper() == "POWER FAIL")
                        {
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDisplay.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDisplay.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colFraud.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colFraud.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colAlarm.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colAlarm.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = "";
                        }
                        else
                        {
                            grdvwEventsConfiguration[colLEDIndication.Index, indRow] = new DataGridViewCheckBoxCell();
                            if (grdvwEventsConfiguration[colEnDisEvent.Index, indRow].Value != ""
                                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, indRow].Value) == false)
                            {
                                if (grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value != "")
                                {
                                    grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = 0;
                                    grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = true;
                                    grdvwEventsConfiguration[colLEDIndication.Index, indRow].Style.BackColor = Color.LightGray;
                                }
                            }
                            else
                            {
                                grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = false;
                                grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = mGlobalData.SecEvents[indRow];
                            }
                        }
                    }
                }
                else
                {
                    // Neither setting allows LED notifications: the stored SecEvents flags are
                    // cleared too, so a later show cannot restore old ticks, and the cells are
                    // swapped for text cells, then locked and emptied in the second loop.
                    for (int indRow = 0; indRow < grdvwEventsConfiguration.Rows.Count; indRow++)
                    {
                        mGlobalData.SecEvents[indRow] = false;
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = false;
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow] = new DataGridViewTextBoxCell();
                    }

                    for (int indRow = 0; indRow < grdvwEventsConfiguration.Rows.Count; indRow++)
                    {
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow].ReadOnly = true;
                        grdvwEventsConfiguration[colLEDIndication.Index, indRow].Value = "";
                        if (grdvwEventsConfiguration[colEvents.Index, indRow].Value.ToString().ToUpper() == "POWER FAIL")
                        {
                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDisplay.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDisplay.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDisplay.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colFraud.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colFraud.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colFraud.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colAlarm.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colAlarm.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colAlarm.Index, indRow].Value = "";

                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = false;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow] = new DataGridViewTextBoxCell();
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].ReadOnly = true;
                            grdvwEventsConfiguration[colSwitchOperation.Index, indRow].Value = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Publishes the descriptions of enabled events, in grid order, to mGlobalData.Events,
        /// sized exactly by a first counting pass. Example: rows 0, 2 and 5 enabled give a
        /// three-element array of those rows' descriptions. LED flags are copied into SecEvents by
        /// row.
        /// </summary>
        void GetSelectedEvents()
        {
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            int selectedEventsCount = 0;
            for (int i = 0; i < grdvwEventsConfiguration.RowCount; i++)
            {
                if (grdvwEventsConfiguration[colEnDisEvent.Index, i].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, i].Value))
                {
                    selectedEventsCount++;
                }
            }
            mGlobalData.Events = new string[selectedEventsCount];

            // SecEvents is created only if missing; an existing array keeps its size.
            if (null == mGlobalData.SecEvents)
            {
                mGlobalData.SecEvents = new bool[grdvwEventsConfiguration.RowCount];
            }

            int newIndex = 0;

            // The second pass fills Events; newIndex advances only on enabled rows, so the array
            // has no gaps.
            for (int i = 0; i < grdvwEventsConfiguration.RowCount; i++)
            {
                if (grdvwEventsConfiguration[colEnDisEvent.Index, i].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, i].Value))
                {
                    mGlobalData.Events[newIndex] = grdvwEventsConfiguration[colEvents.Index, i].Value.ToString();
                    newIndex++;
                }
                // Rows whose LED cell is the "" placeholder keep their previous flag.
                if (grdvwEventsConfiguration[colLEDIndication.Index, i].Value != "" && null != mGlobalData.SecEvents)
                {
                    mGlobalData.SecEvents[i] = Convert.ToBoolean(grdvwEventsConfiguration[colLEDIndication.Index, i].Value);
                }
            }
        }

        /// <summary>
        /// Handles a click in the events grid: enforces the exclusive option pairs, re-derives the
        /// log flags and group box states, and locks or unlocks the count and snapshot cells of the
        /// clicked row's log. Several tests use designer column positions: 2 Events, 3 Enable, 5
        /// Fraud, 6 Deficiency, 8 IHD alarm, 9 Load switch.
        /// </summary>
        private void grdvwEventsConfiguration_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // 99 marks that no conflicting cell has been found; these are read only when the
            // matching flag below is set.
            Int32 colFraudIndx = 99;
            Int32 rowFraudIndx = 99;
            Int32 colMagnetIndx = 99;
            Int32 rowMagnetIndx = 99;
            bool blnRowSelected = false;
            bool blnFraudRowSelected = false;
            // A check box click stays pending until committed; committing first makes Value
            // reflect the new tick before any test reads it.
            if (CommonFunctions.IsCurrentCellDirty(grdvwEventsConfiguration))
            {
                grdvwEventsConfiguration.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            #region Enable Events List
            // Flags and tallies are rebuilt from scratch on every click, the same way Clear builds
            // them.
            blnEnableLog1 = false;
            blnEnableLog2 = false;
            blnEnableLog4 = false;
            blnEnableLog5 = false;
            blnEnableLog7 = false;
            bool CheckFraudEvent = false, CheckDefncRecordEvent = false;
            for (int Counter = 0; Counter < grdvwEventsConfiguration.RowCount; Counter++)
            {
                if (grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value) == true)
                {
                    switch (grdvwEventsConfiguration[colComprtId.Index, Counter].Value.ToString())
                    {
                        case "1":
                            blnEnableLog1 = true; break;
                        case "2":
                            blnEnableLog2 = true; break;
                        case "4":
                            blnEnableLog4 = true; break;
                        case "5":
                            blnEnableLog5 = true; break;
                        case "7":
                            blnEnableLog7 = true; break;
                        default:
                            break;
                    }
                }
                // Toggling Enable resets the current row's other options to unticked (0), locking
                // and greying them when the event was disabled and unlocking them when enabled; ""
                // cells are left alone. Being inside the row loop, it runs once per row, each time
                // on the same current row with the same effect.
                if (grdvwEventsConfiguration.CurrentCell.ColumnIndex == grdvwEventsConfiguration.Columns["colEnDisEvent"].Index)
                {
                    if (grdvwEventsConfiguration[colEnDisEvent.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != ""
                        && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, grdvwEventsConfiguration.CurrentRow.Index].Value) == false)
                    {
                        if (grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = true;
                            grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.LightGray;
                        }
                        if (grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = true;
                            grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.LightGray;
                        }
                        if (grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = true;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.LightGray;
                        }
                        if (grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = true;
                            grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.LightGray;
                        }
                        if (grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = true;
                            grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.LightGray;
                        }
                        if (grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = true;
                            grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.LightGray;
                        }

                    }
                    else if (grdvwEventsConfiguration[colEnDisEvent.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != ""
                        && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, grdvwEventsConfiguration.CurrentRow.Index].Value) == true)
                    {
                        if (grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = false;
                            grdvwEventsConfiguration[colDisplay.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.White;
                        }
                        if (grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = false;
                            grdvwEventsConfiguration[colFraud.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.White;
                        }
                        if (grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = false;
                            grdvwEventsConfiguration[colDeficiencyRecording.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.White;
                        }
                        if (grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = false;
                            grdvwEventsConfiguration[colLEDIndication.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.White;
                        }
                        if (grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = false;
                            grdvwEventsConfiguration[colAlarm.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.White;
                        }
                        if (grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].Value != "")
                        {
                            grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].Value = 0;
                            grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].ReadOnly = false;
                            grdvwEventsConfiguration[colSwitchOperation.Index, grdvwEventsConfiguration.CurrentRow.Index].Style.BackColor = Color.White;
                        }
                    }
                }


                // Tallies whether any row has Fraud or Deficiency Recording ticked, used after the
                // loop to enable the two group boxes.
                if (grdvwEventsConfiguration[colFraud.Index, Counter].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, Counter].Value) == true)
                {
                    CheckFraudEvent = true;
                }
                if (grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value) == true)
                {
                    CheckDefncRecordEvent = true;
                }
                #endregion

                #region checks/Unchecks the Fraud and Deficiency Recording Column
                // For the clicked, enabled row, equal Fraud and Deficiency values are an error,
                // whether both ticked or both clear; the fix-up after the loop keeps the clicked
                // column as left and sets the partner opposite, so one stays ticked. Once
                // EnableDisableGridCell has run, only a Neutral Disturbance row has both cells as
                // check boxes.
                if (grdvwEventsConfiguration[colFraud.Index, Counter].Value != ""
                    && grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value != ""
                    && grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, Counter].Value) == Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value)
                    && grdvwEventsConfiguration.CurrentRow.Index == Counter
                    && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value) == true)
                {
                    MessageBox.Show(Resources.NDError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    colFraudIndx = grdvwEventsConfiguration.CurrentCell.ColumnIndex;
                    rowFraudIndx = Counter;
                    blnFraudRowSelected = true;
                }
                // For Neutral Disturbance, Load Switch combined with either recording option is
                // reported and marked for the second fix-up.
                if (grdvwEventsConfiguration[colEvents.Index, Counter].Value.ToString().ToUpper() == "NEUTRAL DISTURBANCE")
                {
                    if (grdvwEventsConfiguration[colFraud.Index, Counter].Value != ""
                        && grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value != ""
                        && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, Counter].Value) == true
                        && Convert.ToBoolean(grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value) == true)
                    {
                        MessageBox.Show(Resources.NDError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        colMagnetIndx = grdvwEventsConfiguration.CurrentCell.ColumnIndex;
                        rowMagnetIndx = Counter;
                        blnRowSelected = true;
                    }

                    if (grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value != ""
                        && grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value != ""
                        && Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value) == true
                        && Convert.ToBoolean(grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value) == true)
                    {
                        MessageBox.Show(Resources.NDError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        colMagnetIndx = grdvwEventsConfiguration.CurrentCell.ColumnIndex;
                        rowMagnetIndx = Counter;
                        blnRowSelected = true;
                    }
                }
                // Magnetic Influence must have one of Fraud Recording and Load Switch ticked but
                // not both; equal values on the clicked, enabled row are reported and corrected
                // after the loop.
                if (grdvwEventsConfiguration[colEvents.Index, Counter].Value.ToString().ToUpper() == "MAGNETIC INFLUENCE"
                   && grdvwEventsConfiguration[colFraud.Index, Counter].Value != ""
                   && grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value != ""
                   && grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value != ""
                   && grdvwEventsConfiguration.CurrentRow.Index == Counter
                   && Convert.ToBoolean(grdvwEventsConfiguration[colEnDisEvent.Index, Counter].Value) == true
                   && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, Counter].Value) == Convert.ToBoolean(grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value))
                {
                    MessageBox.Show(Resources.MagnetError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    colMagnetIndx = grdvwEventsConfiguration.CurrentCell.ColumnIndex;
                    rowMagnetIndx = Counter;
                    blnRowSelected = true;
                }
                #endregion

                #region RLC Information Message
                // Ticking Load Switch (column 9) on the clicked row shows an information message,
                // unless a conflict has been marked so far in this click.
                if (!blnRowSelected
                    && grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value != ""
                    && grdvwEventsConfiguration.CurrentCell.ColumnIndex == 9
                    && Convert.ToBoolean(grdvwEventsConfiguration[colSwitchOperation.Index, Counter].Value) == true
                    && grdvwEventsConfiguration.CurrentRow.Index == Counter)

                {
                    MessageBox.Show(grdvwEventsConfiguration[colEvents.Index, grdvwEventsConfiguration.CurrentRow.Index].Value + " " + Resources.LSEventCnfgrd.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                #endregion RLC Information Message

                #region IHD Display & Alarm notification Info Message
                // Ticking IHD Display & Alarm (column 8) on the clicked row shows an information
                // message.
                if (grdvwEventsConfiguration[colAlarm.Index, Counter].Value != ""
                   && grdvwEventsConfiguration.CurrentCell.ColumnIndex == 8
                   && Convert.ToBoolean(grdvwEventsConfiguration[colAlarm.Index, Counter].Value) == true
                   && grdvwEventsConfiguration.CurrentRow.Index == Counter)

                {
                    MessageBox.Show(grdvwEventsConfiguration[colEvents.Index, grdvwEventsConfiguration.CurrentRow.Index].Value + " " + Resources.IHDEventCnfgrd.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                #endregion IHD Display & Alarm notification Info Message

            }

            #region checks/Unchecks the Fraud and Deficiency Recording Column
            // Focus first moves to the Enable column (3) of the clicked row. colFraudIndx + 1 and
            // - 1 rely on Deficiency sitting right after Fraud. Example: clicking Fraud on a
            // Neutral Disturbance row with Deficiency ticked leaves Fraud 1 and Deficiency 0; a
            // conflict raised from another column changes no values.
            if (blnFraudRowSelected)
            {
                grdvwEventsConfiguration.CurrentCell = grdvwEventsConfiguration[3, grdvwEventsConfiguration.CurrentCell.RowIndex];
                if (colFraudIndx == colFraud.Index)
                {
                    if (Convert.ToBoolean(grdvwEventsConfiguration[colFraudIndx, rowFraudIndx].Value) == true)
                    {
                        grdvwEventsConfiguration[colFraudIndx, rowFraudIndx].Value = 1;
                        grdvwEventsConfiguration[colFraudIndx + 1, rowFraudIndx].Value = 0;
                    }
                    else
                    {
                        grdvwEventsConfiguration[colFraudIndx, rowFraudIndx].Value = 0;
                        grdvwEventsConfiguration[colFraudIndx + 1, rowFraudIndx].Value = 1;
                    }
                }
                else if (colFraudIndx == colDeficiencyRecording.Index)
                {
                    if (Convert.ToBoolean(grdvwEventsConfiguration[colFraudIndx, rowFraudIndx].Value) == true)
                    {
                        grdvwEventsConfiguration[colFraudIndx, rowFraudIndx].Value = 1;
                        grdvwEventsConfiguration[colFraudIndx - 1, rowFraudIndx].Value = 0;
                    }
                    else
                    {
                        grdvwEventsConfiguration[colFraudIndx, rowFraudIndx].Value = 0;
                        grdvwEventsConfiguration[colFraudIndx - 1, rowFraudIndx].Value = 1;
                    }
                }
            }

            // Same correction for the Magnetic Influence pair, with the partner addressed by fixed
            // index: 9 is Load Switch and 5 is Fraud Recording.
            if (blnRowSelected)
            {
                grdvwEventsConfiguration.CurrentCell = grdvwEventsConfiguration[3, grdvwEventsConfiguration.CurrentCell.RowIndex];
                if (colMagnetIndx == colFraud.Index)
                {
                    if (Convert.ToBoolean(grdvwEventsConfiguration[colMagnetIndx, rowMagnetIndx].Value) == true)
                    {
                        grdvwEventsConfiguration[colMagnetIndx, rowMagnetIndx].Value = 1;
                        grdvwEventsConfiguration[9, rowMagnetIndx].Value = 0;
                    }
                    else
                    {
                        grdvwEventsConfiguration[colMagnetIndx, rowMagnetIndx].Value = 0;
                        grdvwEventsConfiguration[9, rowMagnetIndx].Value = 1;
                    }
                }
                else if (colMagnetIndx == colSwitchOperation.Index)
                {
                    if (Convert.ToBoolean(grdvwEventsConfiguration[colMagnetIndx, rowMagnetIndx].Value) == true)
                    {
                        grdvwEventsConfiguration[colMagnetIndx, rowMagnetIndx].Value = 1;
                        grdvwEventsConfiguration[5, rowMagnetIndx].Value = 0;
                    }
                    else
                    {
                        grdvwEventsConfiguration[colMagnetIndx, rowMagnetIndx].Value = 0;
                        grdvwEventsConfiguration[5, rowMagnetIndx].Value = 1;
                    }
                }
            }

            #endregion
            // A second tally picks up ticks set by the fix-ups before the group boxes are updated.
            for (int Counter = 0; Counter < grdvwEventsConfiguration.RowCount; Counter++)
            {
                if (grdvwEventsConfiguration[colFraud.Index, Counter].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, Counter].Value) == true)
                {
                    CheckFraudEvent = true;
                }
                if (grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value != ""
                    && Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value) == true)
                {
                    CheckDefncRecordEvent = true;
                }
            }
            GrpbxFraudMetering.Enabled = CheckFraudEvent;
            grpbxDeficiencyMetering.Enabled = CheckDefncRecordEvent;

            // Only the clicked row's log is updated. With no enabled event left in it, its count
            // is forced to 0 and locked, and for logs 1, 4 and 7 the snapshot box is unticked and
            // locked too; otherwise both are unlocked with values kept. Count-grid row is log id
            // minus 1, so log 4 is row 3.
            if (grdvwEventsConfiguration[colComprtId.Index, grdvwEventsConfiguration.CurrentRow.Index].Value.ToString() == "1")
            {
                if (!blnEnableLog1)
                {
                    // The 0 written here is what GetEventsCount and ValidateInput later read for
                    // this log.
                    dgvCompartment[colLogCount.Index, 0].Value = 0;
                    dgvCompartment[colLogCount.Index, 0].ReadOnly = true;
                    dgvCompartment.Rows[0].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;

                    dgvCompartment[colSS.Index, 0].Value = 0;
                    dgvCompartment[colSS.Index, 0].ReadOnly = true;
                    dgvCompartment.Rows[0].Cells[colSS.Index].Style.BackColor = Color.LightGray;
                }
                else
                {
                    dgvCompartment[colLogCount.Index, 0].ReadOnly = false;
                    dgvCompartment.Rows[0].Cells[colLogCount.Index].Style.BackColor = Color.White;

                    dgvCompartment[colSS.Index, 0].ReadOnly = false;
                    dgvCompartment.Rows[0].Cells[colSS.Index].Style.BackColor = Color.White;
                }
            }
            // Log 2 has no snapshot box, so only its count cell is locked or unlocked; logs 4, 5
            // and 7 below follow the same pattern with rows 3, 4 and 6.
            if (grdvwEventsConfiguration[colComprtId.Index, grdvwEventsConfiguration.CurrentRow.Index].Value.ToString() == "2")
            {
                if (!blnEnableLog2)
                {
                    dgvCompartment[colLogCount.Index, 1].Value = 0;
                    dgvCompartment[colLogCount.Index, 1].ReadOnly = true;
                    dgvCompartment.Rows[1].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }
                else
                {
                    dgvCompartment[colLogCount.Index, 1].ReadOnly = false;
                    dgvCompartment.Rows[1].Cells[colLogCount.Index].Style.BackColor = Color.White;
                }
            }
            if (grdvwEventsConfiguration[colComprtId.Index, grdvwEventsConfiguration.CurrentRow.Index].Value.ToString() == "4")
            {
                if (!blnEnableLog4)
                {
                    dgvCompartment[colLogCount.Index, 3].Value = 0;
                    dgvCompartment[colLogCount.Index, 3].ReadOnly = true;
                    dgvCompartment.Rows[3].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;

                    dgvCompartment[colSS.Index, 3].Value = 0;
                    dgvCompartment[colSS.Index, 3].ReadOnly = true;
                    dgvCompartment.Rows[3].Cells[colSS.Index].Style.BackColor = Color.LightGray;
                }
                else
                {
                    dgvCompartment[colLogCount.Index, 3].ReadOnly = false;
                    dgvCompartment.Rows[3].Cells[colLogCount.Index].Style.BackColor = Color.White;

                    dgvCompartment[colSS.Index, 3].ReadOnly = false;
                    dgvCompartment.Rows[3].Cells[colSS.Index].Style.BackColor = Color.White;
                }

            }
            if (grdvwEventsConfiguration[colComprtId.Index, grdvwEventsConfiguration.CurrentRow.Index].Value.ToString() == "5")
            {
                if (!blnEnableLog5)
                {
                    dgvCompartment[colLogCount.Index, 4].Value = 0;
                    dgvCompartment[colLogCount.Index, 4].ReadOnly = true;
                    dgvCompartment.Rows[4].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;
                }
                else
                {
                    dgvCompartment[colLogCount.Index, 4].ReadOnly = false;
                    dgvCompartment.Rows[4].Cells[colLogCount.Index].Style.BackColor = Color.White;
                }
            }
            if (grdvwEventsConfiguration[colComprtId.Index, grdvwEventsConfiguration.CurrentRow.Index].Value.ToString() == "7")
            {
                if (!blnEnableLog7)
                {
                    dgvCompartment[colLogCount.Index, 6].Value = 0;
                    dgvCompartment[colLogCount.Index, 6].ReadOnly = true;
                    dgvCompartment.Rows[6].Cells[colLogCount.Index].Style.BackColor = Color.LightGray;

                    dgvCompartment[colSS.Index, 6].Value = 0;
                    dgvCompartment[colSS.Index, 6].ReadOnly = true;
                    dgvCompartment.Rows[6].Cells[colSS.Index].Style.BackColor = Color.LightGray;
                }
                else
                {
                    dgvCompartment[colLogCount.Index, 6].ReadOnly = false;
                    dgvCompartment.Rows[6].Cells[colLogCount.Index].Style.BackColor = Color.White;

                    dgvCompartment[colSS.Index, 6].ReadOnly = false;
                    dgvCompartment.Rows[6].Cells[colSS.Index].Style.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Commits a pending check box edit in the count grid so its Value is current for later
        /// reads such as SaveConfig.
        /// </summary>
        private void dgvCompartment_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CommonFunctions.IsCurrentCellDirty(dgvCompartment))
            {
                dgvCompartment.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Applies a log's configured state to every event row of that log, matched by the log id
        /// text in colComprtId.
        /// </summary>
        private void EventStateChange(string logid, bool IsChecked)
        {
            for (int index = 0; index < grdvwEventsConfiguration.RowCount; index++)
            {
                if (grdvwEventsConfiguration[colComprtId.Index, index].Value.ToString() == logid)
                {
                    if (IsChecked == false)
                    {
                        // Unconfigured log: every cell of the row, Enable included, keeps its cell
                        // object but gets the "" placeholder, so later reads skip the row and
                        // SaveConfig stores false for each flag.
                        grdvwEventsConfiguration[colEnDisEvent.Index, index].Value = false;
                        grdvwEventsConfiguration[colEnDisEvent.Index, index].Value = "";
                        grdvwEventsConfiguration[colDisplay.Index, index].Value = false;
                        grdvwEventsConfiguration[colDisplay.Index, index].Style.BackColor = Color.LightGray;
                        grdvwEventsConfiguration[colDisplay.Index, index].ReadOnly = true;
                        grdvwEventsConfiguration[colDisplay.Index, index].Value = "";

                        grdvwEventsConfiguration[colAlarm.Index, index].Value = false;
                        grdvwEventsConfiguration[colAlarm.Index, index].Style.BackColor = Color.LightGray;
                        grdvwEventsConfiguration[colAlarm.Index, index].ReadOnly = true;
                        grdvwEventsConfiguration[colAlarm.Index, index].Value = "";

                        grdvwEventsConfiguration[colLEDIndication.Index, index].Value = false;
                        grdvwEventsConfiguration[colLEDIndication.Index, index].Style.BackColor = Color.LightGray;
                        grdvwEventsConfiguration[colLEDIndication.Index, index].ReadOnly = true;
                        grdvwEventsConfiguration[colLEDIndication.Index, index].Value = "";

                        grdvwEventsConfiguration[colFraud.Index, index].Value = false;
                        grdvwEventsConfiguration[colFraud.Index, index].Style.BackColor = Color.LightGray;
                        grdvwEventsConfiguration[colFraud.Index, index].ReadOnly = true;
                        grdvwEventsConfiguration[colFraud.Index, index].Value = "";

                        grdvwEventsConfiguration[colDeficiencyRecording.Index, index].Value = false;
                        grdvwEventsConfiguration[colDeficiencyRecording.Index, index].Style.BackColor = Color.LightGray;
                        grdvwEventsConfiguration[colDeficiencyRecording.Index, index].ReadOnly = true;
                        grdvwEventsConfiguration[colDeficiencyRecording.Index, index].Value = "";

                        grdvwEventsConfiguration[colSwitchOperation.Index, index].Value = false;
                        grdvwEventsConfiguration[colSwitchOperation.Index, index].Style.BackColor = Color.LightGray;
                        grdvwEventsConfiguration[colSwitchOperation.Index, index].ReadOnly = true;
                        grdvwEventsConfiguration[colSwitchOperation.Index, index].Value = "";

                        // Unconfiguring log 4 also disables both metering group boxes.
                        if (logid == "4")
                        {
                            GrpbxFraudMetering.Enabled = false;
                            grpbxDeficiencyMetering.Enabled = false;
                        }
                    }
                    else
                    {
                        // Configured log: Enable and the options get fresh unticked check boxes,
                        // replacing any "" cells, and EnableDisableGridCell afterwards re-locks
                        // those an event does not support.
                        grdvwEventsConfiguration[colEnDisEvent.Index, index] = new DataGridViewCheckBoxCell();
                        grdvwEventsConfiguration[colEnDisEvent.Index, index].Value = false;

                        grdvwEventsConfiguration[colDisplay.Index, index] = new DataGridViewCheckBoxCell();
                        grdvwEventsConfiguration[colDisplay.Index, index].Value = false;

                        grdvwEventsConfiguration[colAlarm.Index, index] = new DataGridViewCheckBoxCell();
                        grdvwEventsConfiguration[colAlarm.Index, index].Value = false;

                        // The LED cell is recreated only when secLEDconfig exists with a non-zero
                        // type; otherwise it keeps its current cell.
                        if (null != mGlobalData.MetrLEDConfig.secLEDconfig && 0 != mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDConfigtype)
                        {
                            grdvwEventsConfiguration[colLEDIndication.Index, index] = new DataGridViewCheckBoxCell();
                            grdvwEventsConfiguration[colLEDIndication.Index, index].Value = false;
                        }

                        grdvwEventsConfiguration[colFraud.Index, index] = new DataGridViewCheckBoxCell();
                        grdvwEventsConfiguration[colFraud.Index, index].Value = false;

                        grdvwEventsConfiguration[colDeficiencyRecording.Index, index] = new DataGridViewCheckBoxCell();
                        grdvwEventsConfiguration[colDeficiencyRecording.Index, index].Value = false;

                        grdvwEventsConfiguration[colSwitchOperation.Index, index] = new DataGridViewCheckBoxCell();
                        grdvwEventsConfiguration[colSwitchOperation.Index, index].Value = false;

                        // For log 4 the group boxes follow the grid again, enabled only if some
                        // row has the matching recording ticked.
                        if (logid == "4")
                        {
                            bool CheckFraudEvent = false, CheckDefncRecordEvent = false;

                            for (int Counter = 0; Counter < grdvwEventsConfiguration.RowCount; Counter++)
                            {
                                if (grdvwEventsConfiguration[colFraud.Index, Counter].Value != ""
                                    && Convert.ToBoolean(grdvwEventsConfiguration[colFraud.Index, Counter].Value) == true)
                                {
                                    CheckFraudEvent = true;
                                }
                                if (grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value != ""
                                    && Convert.ToBoolean(grdvwEventsConfiguration[colDeficiencyRecording.Index, Counter].Value) == true)
                                {
                                    CheckDefncRecordEvent = true;
                                }
                            }
                            GrpbxFraudMetering.Enabled = CheckFraudEvent;
                            grpbxDeficiencyMetering.Enabled = CheckDefncRecordEvent;
                        }

                        EnableDisableGridCell();
                    }
                }
            }
        }

        #region to accept only numeric values in Events Count column

        /// <summary>
        /// Attaches the digit filter below to the editing control each time a count-grid editor is
        /// shown.
        /// </summary>
        private void dgvCompartment_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress += new KeyPressEventHandler(Control_KeyPress);
        }
        void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any character that is not a decimal digit, control keys such as Backspace included,
            // is swallowed and reported; a key already marked handled is passed over.
            if (!e.Handled && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                MessageBox.Show(Resources.EvtCntWrng.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        /// <summary>
        /// Columns 0 and 1 (log id and name) are read-only; sending Tab moves the current cell on
        /// to the next column.
        /// </summary>
        private void dgvCompartment_CellEnter(object sender, DataGridViewCellEventArgs e)
        {            
            if (dgvCompartment.CurrentCell.ColumnIndex == 1 || dgvCompartment.CurrentCell.ColumnIndex == 0)
                System.Windows.Forms.SendKeys.Send("{tab}");
        }

        /// <summary>
        /// Same for the events grid: column 0 is the log id and column 2 the description. Tab skips
        /// hidden column 1, so entering column 0 lands on column 2, which tabs again to Enable.
        /// </summary>
        private void grdvwEventsConfiguration_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (grdvwEventsConfiguration.CurrentCell.ColumnIndex == 0 || grdvwEventsConfiguration.CurrentCell.ColumnIndex == 2)
                System.Windows.Forms.SendKeys.Send("{tab}");
        }

        private void dgvCompartment_Enter(object sender, EventArgs e)
        {
            // Focus starts on row 0, column 5 (colSS). Log 1 supports snapshots, so this cell is a
            // checkbox. Mono raises Enter again inside BeginEdit, as a count cell's editor takes
            // the focus; that cell is then in edit mode and stays current.
            if (!dgvCompartment.IsCurrentCellInEditMode)
                dgvCompartment.CurrentCell = dgvCompartment.Rows[0].Cells[5];
        }

        private void grdvwEventsConfiguration_Enter(object sender, EventArgs e)
        {
            // Entering the grid selects row 0's description cell, which the CellEnter handler then
            // tabs past; the grid needs at least one row or Rows[0] throws.
            grdvwEventsConfiguration.CurrentCell = grdvwEventsConfiguration.Rows[0].Cells[2];
        }
    }
}
