using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JalnoDor;
using VelriNex;
using IxraRen.Forms;
using System.Globalization;
using Evnevio.Components.Common;
using ZalviLin;
using VelriNex.CommonClass;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// The buttons applyBtn and readBtn and the panels bottomPanel, contentPanel and
    /// noConnectionPnl are not declared in this class, so they come from BaseConfigFrame, as do the
    /// plug-in status calls used after Read and Apply.
    /// </summary>
    public class EN50160ReportFrame : BaseConfigFrame
    {
        #region Variable_Declaration

        /// <summary>
        /// Every value shown or edited here is read from and written to the EN50160 object reached
        /// through this meter's controller, so the frame keeps no copy of its own; a read from the
        /// meter replaces those values, and SetUpValues then shows them again.
        /// </summary>
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;

        /// <summary>
        /// Takes a section number and returns a status code, where 0 means success; it wraps
        /// GetConfigurationData and SetConfigurationData so they can be started with BeginInvoke
        /// and finished with EndInvoke in a callback.
        /// </summary>
        private delegate int ConfigurationDelegate(int ASectionNo);
        /// <summary>
        /// Parameterless delegate used to run SetUpValues on the UI thread from the read callback.
        /// </summary>
        private delegate void UpdateHandler();

        /// <summary>
        /// Kept in a field because SetConfigurationCallBack must call EndInvoke on the same
        /// delegate instance that BeginInvoke was called on.
        /// </summary>
        private ConfigurationDelegate _SetConfigurationDelegate;
        /// <summary>
        /// Same role for the read: readBtn_Click_1 starts it and ReadConfigurationCallBack ends it.
        /// </summary>
        private ConfigurationDelegate _GetConfigurationDelegate;

        //delegate for invoking "UpdateProgressForm"
        delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// Reassigned before each Invoke to SetUpProgress, SetSuccessStatus or SetFailureStatus;
        /// the operation code passed with it, 57 for a read and 58 for an apply, picks the texts
        /// shown in frmStatus.
        /// </summary>
        UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Last status code from a read, an apply or a local check. SetFailureStatus turns it into
        /// the status text, so it has to be set before that method runs; the apply path sets 18 or
        /// 77 itself before calling it.
        /// </summary>
        int FStatusCode = -1;
        /// <summary>
        /// Result of the last amplitude-cell validation: 0 means no change, 1 means the value was
        /// above 25.4, -1 means zero or below. dataGridView1_CellValidating writes it and
        /// dataGridView1_CellValidated reads it for the same cell.
        /// </summary>
        int Datacheck;
        /// <summary>
        /// Set only by cmbxReportType_SelectionChangeCommitted, to 0, 1 or 2. It starts at -1 and
        /// is never reset, so its value outlives any number of switches to the custom profile.
        /// </summary>
        int tempcount = -1;


        //To show the status of connection
        IxraRen.Forms.ConnectionStatusForm frmStatus;

        /// <summary>
        /// Created in SetUpGUI from this frame's type and used for every label and message text
        /// afterwards, so SetUpGUI must run before FillReportType, SetUpValues or any handler that
        /// shows a message.
        /// </summary>
        private ResourceManager resources;
        /// <summary>
        /// Fixed parsing culture for the comma-to-dot conversions in the table validators, the
        /// harmonic grid and the harmonic acceptance box.
        /// </summary>
        private CultureInfo en_Culture;
        // Undoes the handlers FilltableData attached to the table's boxes, before the next fill
        // attaches its own.
        private List<System.Action> cellHandlerRemovals = new List<System.Action>();
        #endregion

        /// <summary>
        /// Only takes the meter and builds the designer controls; no configuration value is read
        /// until the Load event runs.
        /// </summary>
        public EN50160ReportFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;

            InitializeComponent();
        }

        /// <summary>
        /// Runs when the frame is first loaded. Each of the three steps below catches and logs its
        /// own exceptions, so a failure in one still lets the next one run.
        /// </summary>
        private void ReportFrame_Load(object sender, EventArgs e)
        {
            // en-GB is used for parsing, so after commas are turned into dots, decimals parse the
            // same way under any thread culture. It is made first, as loading the values parses.
            en_Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
            // Green is the colour for the no-error state, and SetStatusMessage switches it to red
            // on errors.
            FdglblErrorMsg.ForeColor = System.Drawing.Color.Green;
            // Builds the table rows and the resource manager that the next two steps depend on.
            SetUpGUI();
            // Fills the name and the two combo boxes, and may already fill the table once through
            // cmbxReportType_SelectionChangeCommitted for the stored profile.
            FillReportType();
            // Runs last, so its profile selection and its FilltableData call decide what stays on
            // screen.
            SetUpValues();
            // Set after the three steps above, whether or not they logged an error.
            _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjSectionInfo.FIsVisited = true;
        }

        /// <summary>
        /// Builds the limits table by hand: header labels in row 0 and eight data rows of labels
        /// and text boxes, each box named with its kind and table row, such as txtMaxFrequency_3.
        /// FilltableData and the validators depend on these names and on the column numbers chosen
        /// here, so changing either means changing them too.
        /// </summary>
        private void SetUpGUI()
        {
            try
            {
                // Both buttons start enabled and are only switched off for offline mode below.
                applyBtn.Enabled = true;
                readBtn.Enabled = true;

               

                // Created here so the apply path, which can call SetFailureStatus and show
                // frmStatus before any read or apply has run, always finds a form.
                frmStatus = new IxraRen.Forms.ConnectionStatusForm();
                // In offline mode nothing can be read from or written to the meter.
                if (_panelMeter.FObjController.IsOfflineMode)
                {
                    applyBtn.Enabled = false;
                    readBtn.Enabled = false;
                }
                tableLayoutPanel1.Name = "TableLayoutPanel1";
                // Kept hidden until FilltableData has filled the values.
                tableLayoutPanel1.Visible = false;
                // Looks up strings under this frame's type, so every key used below and in the
                // messages must exist in this frame's resource set; a missing key gives null and
                // the label shows no text.
                resources = new System.Resources.ResourceManager(this.GetType());

                // Column 0 of the header row stays empty because it sits above the row names, and
                // columns 2 and 4 hold nothing in any row.
                tableLayoutPanel1.Controls.Add(
                    new Label
                    {
                        Text = resources.GetString("lblMonitoringPeriod")
                    }, 1, 0);

                tableLayoutPanel1.Controls.Add(
                    new Label
                    {
                        Text =  resources.GetString("lblMinValue")
                    }, 3, 0);

                tableLayoutPanel1.Controls.Add(
                    new Label
                    {
                        Text = resources.GetString("lblMaxValue")
                    }, 5, 0);

                tableLayoutPanel1.Controls.Add(
                    new Label
                    {
                        Text = resources.GetString("lblMeasuringPeriod")
                    }, 7, 0);

                tableLayoutPanel1.Controls.Add(
                    new Label
                    {
                        Text = resources.GetString("lblAcceptance")
                    }, 9, 0);
               
                // The grid has 8 data rows under header row 0. Columns: 0 name, 1 monitoring
                // period, 3 min, 5 max, 6 "%", 7 measuring period, 8 unit, 9 acceptance, 10 "% of
                // Time".
                for (int row = 1; row <= 8; row++)
                {
                    if (row != 0)
                        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                    // Row-name label with a fixed 120 by 20 size, so the names line up in column
                    // 0.
                    Label lbl = new Label();
                    lbl.Size = new Size(120, 20); 
                    lbl.TextAlign = ContentAlignment.MiddleLeft;

                    // Names come from resources by row; table row n later shows list index n-1 of
                    // the supply list.
                    switch (row)
                    {
                        case 1:
                            lbl.Text = resources.GetString("lblFrequency");
                            break;
                        case 2:
                            lbl.Text = resources.GetString("lblFrequenc");
                            break;

                        case 3:
                            lbl.Text = resources.GetString("lblSVoltage");
                            break;

                        case 4:
                            lbl.Text = resources.GetString("lblSuVoltage");
                            break;

                        case 5:
                            lbl.Text = resources.GetString("lblFlicker");
                            break;

                        case 6:
                            lbl.Text = resources.GetString("lblVltgUnbalance");
                            break;

                        case 7:
                            lbl.Text = resources.GetString("lblHarmonicVoltage");
                            break;

                        case 8:
                            lbl.Text = resources.GetString("lblMainSignalV");
                            break;
                    }

                    tableLayoutPanel1.Controls.Add(lbl, 0, row);

                    // Monitoring-period box for every row; it stays read-only for every profile.
                    TextBox txt = new TextBox() 
                    {
                        Text = "",
                        Name = "txtMonitoringPeriod_" + row,
                    };

                    tableLayoutPanel1.Controls.Add(txt, 1, row);

                    // Rows 5 to 8 have only an upper limit, so column 3 stays empty there.
                    // GetControlFromPosition returns null for those cells.
                    if (!(row == 5 || row == 6 || row == 7 || row == 8  || row == 9))
                    {
                        txt = new TextBox() 
                        {
                            Text = "",
                            Name = "txtMinFrequency_" + row,
                        };

                        tableLayoutPanel1.Controls.Add(txt, 3, row);
                    }

                    // The max box exists in every row, including rows 5 to 8 where it is the only
                    // limit.
                    txt = new TextBox() 
                    {
                        Text = "",
                        Name = "txtMaxFrequency_" + row,
                    };

                    tableLayoutPanel1.Controls.Add(txt, 5, row);

                    // Row 5 has no "%" unit label.
                    if (row != 5)
                    {
                        lbl = new Label()
                        {
                             Text = "%", 
                             TextAlign = ContentAlignment.MiddleLeft
                        };

                        tableLayoutPanel1.Controls.Add(lbl, 6, row);
                    }

                    // Measuring-period box, read-only for every profile, so only code changes its
                    // text.
                    txt = new TextBox() 
                    {
                        Text = "",
                        Name = "txtMeasuringPeriod_" + row,
                    };

                    tableLayoutPanel1.Controls.Add(txt, 7, row);

                    // Measuring periods for rows 1, 2 and 8 are in seconds. All other rows use
                    // minutes.
                    if (row == 1 || row == 2 || row == 8)
                    {
                        lbl = new Label()
                        {
                             Text = "sec", 
                             TextAlign = ContentAlignment.MiddleLeft
                        };

                        tableLayoutPanel1.Controls.Add(lbl, 8, row);
                    }
                    else
                    {
                        tableLayoutPanel1.Controls.Add(new Label()
                        {
                             Text = "min"
                        }, 8, row);
                    }

                    // Acceptance box; it becomes editable only for the custom profile.
                    txt = new TextBox() 
                    {
                        Text = "",
                        Name = "txtAcceptance_" + row,
                    };

                    tableLayoutPanel1.Controls.Add(txt, 9, row);

                    // Fixed unit label in column 10, outside the columns that FilltableData scans.
                    lbl = new Label()
                    {
                         Text = "% of Time", 
                         TextAlign = ContentAlignment.MiddleLeft
                    };

                    tableLayoutPanel1.Controls.Add(lbl, 10, row);
                }


                // Every box starts read-only. FilltableData later unlocks boxes for the custom
                // profile and for row 8's max value.
                foreach (var ctl in tableLayoutPanel1.Controls.Cast<Control>())
                {
                    var tb = ctl as TextBox;
                    if (tb != null)
                    {
                        tb.ReadOnly = true;
                    }
                }

                //Added for Amplitude percentage in harmonic order
                txtbxHarmonicsAcceptance.Text = "95";
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the rows built so far; GetControlFromPosition then
                // returns null for the missing cells and FilltableData skips them.
                Logger.Log("PowerQualityEN50160-ReportFrame", "SetUpGUI - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the report-name box, binds the report-type names and builds the week-day list. It
        /// relies on FObjListReportType holding four entries in profile order and on the resource
        /// manager from SetUpGUI.
        /// </summary>
        private void FillReportType()
        {
            try
            {
                // A name already in the box is not replaced.
                if (textBox1.Text == "")
                {
                    // An empty or null stored name is replaced by the default, and the default is
                    // written back to the configuration.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName == "" || _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName == null)
                    {
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName = "EN50160Report";
                        // Assigning the text raises textBox1_TextChanged, which stores the name
                        // again and runs ValidateRecords, so the status label is set during
                        // loading too.
                        textBox1.Text = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName;
                    }
                    else
                    {
                        textBox1.Text = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName;
                    }
                }
                // Only the parameter names are bound, in list order, so combo index i matches
                // FObjListReportType[i].
                var templist4 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType.Select(lq => lq.FParameterName).AsEnumerable().ToList();
                cmbxReportType.DataSource = templist4;

                // The report-type list is expected to hold exactly four entries in the order LV,
                // MV, HV, custom. Indices 0 to 3 are used that way throughout.
                for (int i = 0; i < 4; i++)
                {
                    // If no entry is flagged, no profile is loaded here; SetUpValues then finds
                    // none either, FilltableData never runs and the table stays hidden. A list
                    // shorter than four entries throws here unless a flagged entry comes first;
                    // the catch logs it and the week-day combo stays unfilled.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[i].FIsSelected == true)
                    {
                        cmbxReportType.SelectedIndex = i;
                        // Setting SelectedIndex in code does not raise SelectionChangeCommitted,
                        // so the handler is called directly to load the table for the stored
                        // profile.
                        cmbxReportType_SelectionChangeCommitted(null, null);
                        // The lowest flagged index wins here, while SetUpValues checks from index
                        // 3 down.
                        break;
                    }
                }

                var templist3 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay.Select(lqn => lqn.DayofWeek).AsEnumerable().ToList();

                // Placeholder entry with code -1 and a text from resources, shown first in the day
                // combo.
                VelriNex.ConfigurationData.WeekDay wc = new VelriNex.ConfigurationData.WeekDay();
                wc.DayofWeek = resources.GetString("RS_SelectDay");
                wc.WeekDayCode = -1;

                List<VelriNex.ConfigurationData.WeekDay> tps = new List<VelriNex.ConfigurationData.WeekDay>();
                tps = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay;
                // tps refers to the configuration's own week-day list, not a copy. The placeholder
                // with code -1 is inserted into that stored list at index 0, so every call adds
                // another one.
                tps.Insert(0, wc);
                // DisplayMember makes each WeekDay item show its DayofWeek text.
                cmbxWeekDay.DisplayMember = "DayofWeek";
                cmbxWeekDay.ValueMember = "WeekDayCode";
                // Items are added directly, not bound, so the combo holds the same WeekDay objects
                // as the configuration list and SetUpValues can select one by passing the object
                // itself. The selection made next raises cmbxWeekDay_SelectedIndexChanged, which,
                // while the report is enabled, marks the placeholder as selected and clears every
                // other day until SetUpValues picks the configured one.
                cmbxWeekDay.Items.AddRange(tps.ToArray());

                // Index 0 is the inserted placeholder entry.
                cmbxWeekDay.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A failure here is logged and the controls not yet reached in this method stay
                // unfilled.
                Logger.Log("PowerQualityEN50160-ReportFrame", "FillReportType - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the stored settings into the controls: the enable box, the name, the week day,
        /// the profile with its table and grid, and the harmonic acceptance. Load calls it once and
        /// ReadConfigurationCallBack calls it again through Invoke after a successful read, so on
        /// that second call the controls already hold earlier values and their change handlers run
        /// as they are overwritten.
        /// </summary>
        private void SetUpValues()
        {
            try
            {
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.PQReportEnable == 1)
                {
                    // Changing Checked raises chkPQReport_CheckedChanged_1, which writes
                    // PQReportEnable back, enables the panels, may reset the week day and rebinds
                    // the grid for a fixed profile; setting the value it already has raises
                    // nothing.
                    chkPQReport.Checked = true;
                    // Assigning the name raises textBox1_TextChanged, so it is stored and
                    // validated again.
                    textBox1.Text = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName;
                }
                else
                {
                    // Unchecking from a checked state runs the same handler, which writes 0 and
                    // moves the week day to the placeholder.
                    chkPQReport.Checked = false;
                }

                if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.PQReportEnable == 1)
                {
                    // When ConfiguredweekDay is -2, the day selection is left as it is.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ConfiguredweekDay != -2)
                    {
                        // All days except code 7 are cleared first, so after the next step only
                        // the configured day is marked selected.
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay.Where(c => c.WeekDayCode != 7).ToList()
                 .ForEach(cc =>
                 {
                     cc.IsSelected = 0;
                 });

                        // Then every day whose code equals ConfiguredweekDay is marked 1. If none
                        // matches, no day is marked and the SelectedItem below becomes null.
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay.Where(c => c.WeekDayCode == _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ConfiguredweekDay).ToList()
                   .ForEach(cc =>
                   {
                       cc.IsSelected = 1;
                   });

                        // Setting SelectedItem raises cmbxWeekDay_SelectedIndexChanged, which
                        // marks the same day again by its display name; a null item makes that
                        // handler throw and log.
                        this.cmbxWeekDay.SelectedItem = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay.Where(c => c.IsSelected == 1).FirstOrDefault();
                    }
                }
                else
                {
                    // With the report disabled, the day whose IsSelected is -1 is selected. If
                    // none exists, FirstOrDefault gives null and the combo is cleared.
                    this.cmbxWeekDay.SelectedItem = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay.Where(c => c.IsSelected == -1).FirstOrDefault();
                }


                // Both lists stay null unless one of the branches below fills them.
                List<VelriNex.ConfigurationData.HarmonicVoltage> templist1 = null;
                List<VelriNex.ConfigurationData.SupplyCharateristics> templist2 = null;
               
                // The checks run from custom (3) down to LV (0), so the first selected flag found
                // wins.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[3].FIsSelected == true)
                {
                    // Set in code, so cmbxReportType_SelectionChangeCommitted does not run; the
                    // custom lists are shown as stored, without seeding from a fixed profile.
                    cmbxReportType.SelectedIndex = 3;
                    // The custom profile is only shown when both custom lists exist. Otherwise
                    // both lists stay null.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom != null && _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom != null)
                    {
                        templist2 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom;
                        templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom;
                        // The highest stored harmonic order becomes the selected limit. Max throws
                        // on an empty list, and the catch below logs it.
                        int maxOrderlimit = templist1.Max(r => r.Harmonic_Order);
                        // The match is by value against the boxed integers 2 to 25 that
                        // cmbxReportType_SelectionChangeCommitted puts into the combo; if that has
                        // not run for custom yet, the combo is empty and nothing gets selected.
                        cmbHarmoniclimit.SelectedItem = maxOrderlimit;
                        // check is true, so the grid is cleared before it is bound to the custom
                        // harmonic list.
                        FilltableData(templist2, templist1, true);
                    }
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[2].FIsSelected == true)
                {
                    cmbxReportType.SelectedIndex = 2;
                    // Select and ToList build a new list, but it holds the same record objects as
                    // the HV profile.
                    templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordHV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[2].FIsSelected = true;
                    templist2 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsHV.Select(lq => lq).AsEnumerable().ToList();

                    FilltableData(templist2, templist1, true);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[1].FIsSelected == true)
                {
                    cmbxReportType.SelectedIndex = 1;
                    templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordMV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[1].FIsSelected = true;
                    templist2 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsMV.Select(lq => lq).AsEnumerable().ToList();

                    FilltableData(templist2, templist1, true);
                }
                else if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[0].FIsSelected == true)
                {
                    cmbxReportType.SelectedIndex = 0;
                    templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordLV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[0].FIsSelected = true;
                    templist2 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsLV.Select(lq => lq).AsEnumerable().ToList();

                    FilltableData(templist2, templist1, true);
                }

                // The table, the report selection panel and the harmonic group follow the enable
                // box here as well, which covers the case where setting Checked above raised no
                // event.
                if (chkPQReport.Checked == false)
                {
                    tableLayoutPanel1.Enabled = false;
                    pnlSelectReport.Enabled = false;
                    grpbxHarmonicOrder.Enabled = false;
                  }
                else
                {
                    tableLayoutPanel1.Enabled = true;
                    pnlSelectReport.Enabled = true;
                    grpbxHarmonicOrder.Enabled = true;               
                }

                // The section is flagged as configured on every load, including a read from the
                // meter.
                _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjSectionInfo.FIsConfigured = true;

                // Index 8 of the custom list holds the harmonic acceptance, which is shown in its
                // own box. This line throws when templist2 is still null.
                if (templist2.Count > 8)
                {
                    txtbxHarmonicsAcceptance.Text = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom[8].Acceptance.ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as Max on an empty custom harmonic list, ends the method
                // here, and FIsConfigured and the acceptance box are then left as they were.
                Logger.Log("PowerQualityEN50160-ReportFrame", "SetUpValues - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// catch Selected Index Changed Event for cmbxReportType
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbxReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// FilltableData
        /// </summary>
        /// <param name="templist2"></param>
        /// <param name="templist1"></param>
        /// <param name="check"></param>
        private void FilltableData(List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, List<VelriNex.ConfigurationData.HarmonicVoltage> templist1, bool check)
        {
            try
            {
                // With either list null, nothing below runs except making the table visible, and
                // the previous values and handlers stay in place.
                if (templist2 != null && templist1 != null)
                {
                    // The KeyPress removals work although they build a new delegate, because
                    // delegates for the same method on the same object compare equal; the
                    // Validating and TextChanged removals keep the exact lambda instance, since a
                    // freshly built lambda would never match.
                    cellHandlerRemovals.ForEach(remove => remove());
                    cellHandlerRemovals.Clear();
                    int maxRowCount = 10;
                    // Table row is list row + 1. Only as many rows as templist2 holds are filled,
                    // and columns 0 to 9 are scanned.
                    for (int row = 0; row < templist2.Count; row++)
                    {
                        for (int maxColumnCount = 0; maxColumnCount < maxRowCount; maxColumnCount++)
                        {
                            // A 9-entry list reaches table row 9, which holds no controls, so
                            // every lookup there returns null and only the harmonic-acceptance
                            // step below runs for that entry.
                            var ctl1 = this.tableLayoutPanel1.GetControlFromPosition(maxColumnCount, row + 1);

                            if (ctl1 != null)
                            {
                                var tb = ctl1 as TextBox;
                                // Boxes are told apart by the name prefix given in SetUpGUI, not
                                // by their column.
                                if (tb != null && tb.Name.Contains("txtMinFrequency_"))
                                {
                                    tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                                    // tb is declared inside the loop, so each stored removal
                                    // targets its own box.
                                    cellHandlerRemovals.Add(() => tb.KeyPress -= new KeyPressEventHandler(tb_KeyPress));
                                    if (cmbxReportType.SelectedIndex != 3)
                                    {
                                        // Handlers are attached inside the row loop; each call to
                                        // this method first removes the set the last call added.
                                        tb.TextChanged -= new EventHandler((sender, e) => UpdateCellDataEvent(sender, e, templist2, ctl1, row));
                                    }
                                    if (cmbxReportType.SelectedIndex == 3)
                                    {
                                        // The handler finds the list index from the box's table
                                        // position and name, so the row value passed to it does
                                        // not pick the entry.
                                        System.ComponentModel.CancelEventHandler validate = (sender, e) => UpdateCellDataEventValidate(sender, e, templist2, ctl1, row);
                                        tb.Validating += validate;
                                        cellHandlerRemovals.Add(() => tb.Validating -= validate);
                                    }
                                }

                                else if (tb != null && tb.Name.Contains("txtMaxFrequency_"))
                                {
                                    // List row 7 (table row 8) uses its own key filter, which
                                    // works for every profile.
                                    if (row != 7)
                                    {
                                        // Max boxes other than table row 8 use the filter that
                                        // lets '-' through for the custom profile.
                                        tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                                        cellHandlerRemovals.Add(() => tb.KeyPress -= new KeyPressEventHandler(tb_KeyPress));
                                    }
                                    else 
                                    {
                                        // Table row 8 gets tb_KeyPressMainsignal, which filters
                                        // keys whatever the profile.
                                        tb.KeyPress += new KeyPressEventHandler(tb_KeyPressMainsignal);
                                        cellHandlerRemovals.Add(() => tb.KeyPress -= new KeyPressEventHandler(tb_KeyPressMainsignal));
                                    }
                                  
                                    // Row 8's max value is validated for every profile, not only
                                    // custom.
                                    if(row == 7 && cmbxReportType.SelectedIndex != 3)
                                    {
                                        System.ComponentModel.CancelEventHandler validate = (sender, e) => UpdateCellDataEventValidate(sender, e, templist2, ctl1, row);
                                        tb.Validating += validate;
                                        cellHandlerRemovals.Add(() => tb.Validating -= validate);

                                    }
                                    if (cmbxReportType.SelectedIndex != 3)
                                    {
                                        tb.TextChanged -= new EventHandler((sender, e) => UpdateCellDataEvent(sender, e, templist2, ctl1, row));
                                    }

                                    if (cmbxReportType.SelectedIndex == 3)
                                    {
                                        // The custom profile validates every max box, table row 8
                                        // included; the branch above covers row 8 for the fixed
                                        // profiles, so each max box gets at most one validator per
                                        // fill.
                                        System.ComponentModel.CancelEventHandler validate = (sender, e) => UpdateCellDataEventValidate(sender, e, templist2, ctl1, row);
                                        tb.Validating += validate;
                                        cellHandlerRemovals.Add(() => tb.Validating -= validate);
                                    }
                                }

                                else if (tb != null && tb.Name.Contains("txtMeasuringPeriod_"))
                                {
                                    // Measuring-period boxes get the same key filter, although
                                    // they stay read-only for every profile.
                                    tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                                    cellHandlerRemovals.Add(() => tb.KeyPress -= new KeyPressEventHandler(tb_KeyPress));
                                    if (cmbxReportType.SelectedIndex == 3)
                                    {
                                        // Only the custom profile writes measuring periods back to
                                        // the list as the text changes.
                                        EventHandler update = (sender, e) => UpdateCellDataEvent(sender, e, templist2, ctl1, row);
                                        // The text is assigned further down in this same pass,
                                        // after this handler is attached, so filling the table can
                                        // itself run UpdateCellDataEvent for this box when the
                                        // shown value differs from the old one.
                                        tb.TextChanged += update;
                                        cellHandlerRemovals.Add(() => tb.TextChanged -= update);
                                    }
                                    else
                                    {
                                        tb.TextChanged -= new EventHandler((sender, e) => UpdateCellDataEvent(sender, e, templist2, ctl1, row));
                                    }
                                }
                                else if (tb != null && tb.Name.Contains("txtAcceptance_"))
                                {

                                    // Acceptance boxes use tb1_KeyPress, which, unlike
                                    // tb_KeyPress, never lets '-' through.
                                    tb.KeyPress += new KeyPressEventHandler(tb1_KeyPress);
                                    cellHandlerRemovals.Add(() => tb.KeyPress -= new KeyPressEventHandler(tb1_KeyPress));
                                    if (cmbxReportType.SelectedIndex == 3)
                                    {
                                        // UpdateCellDataEventValidateAcceptance checks the 0.1 to
                                        // 100 range and writes Acceptance into templist2.
                                        System.ComponentModel.CancelEventHandler validate = (sender, e) => UpdateCellDataEventValidateAcceptance(sender, e, templist2, ctl1, row);
                                        tb.Validating += validate;
                                        cellHandlerRemovals.Add(() => tb.Validating -= validate);
                                    }
                                    else
                                    {
                                        tb.Validating -= new System.ComponentModel.CancelEventHandler((sender, e) => UpdateCellDataEventValidateAcceptance(sender, e, templist2, ctl1, row));
                                    }
                                    
                                }

                                if (tb != null)
                                {
                                    if (tb.Name.Contains("txtMinFrequency_"))
                                    {
                                        if (templist2[row].LimitFirst.ToString() != null)
                                        {
                                            // Numbers are turned into text with the thread
                                            // culture, so under a comma culture the box shows a
                                            // comma; the validators turn commas back into dots
                                            // before parsing with en-GB.
                                            tb.Text = templist2[row].LimitFirst.ToString();
                                        }
                                        // Read-only for now; the custom pass after the loop
                                        // unlocks it.
                                        tb.ReadOnly = true;
                                    }
                                    else if (tb.Name.Contains("txtMaxFrequency_"))
                                    {

                                        if (templist2[row].LimitSecond.ToString() != null)
                                        {
                                            tb.Text = templist2[row].LimitSecond.ToString();
                                        }

                                        // Row 8's max value stays editable for every profile. All
                                        // other max boxes start read-only.
                                        if (row != 7)
                                        {
                                            tb.ReadOnly = true;
                                        }
                                        else
                                        {
                                            tb.ReadOnly = false;
                                        }
                                    }
                                    else if (tb.Name.Contains("txtMeasuringPeriod_"))
                                    {
                                        if (templist2[row].MeasuringPeriod.ToString() != null)
                                        {
                                            tb.Text = templist2[row].MeasuringPeriod.ToString();
                                        }

                                        tb.ReadOnly = true;
                                    }
                                    else if (tb.Name.Contains("txtAcceptance_"))
                                    {
                                        if (templist2[row].Acceptance.ToString() != null)
                                        {
                                            // Acceptance is read-only here and unlocked by the
                                            // custom pass below.
                                            tb.Text = templist2[row].Acceptance.ToString();
                                        }

                                        tb.ReadOnly = true;
                                    }
                                    else if (tb.Name.Contains("txtMonitoringPeriod_"))
                                    {
                                        if (templist2[row].MonitoringPeriod.ToString() != null)
                                        {
                                            tb.Text = templist2[row].MonitoringPeriod.ToString();
                                        }
                                        tb.ReadOnly = true;
                                    }
                                }
                            }
                        }


                        // List row 8 is the harmonic acceptance row. Its separate box can only be
                        // edited for the custom profile.
                        if (row == 8 && cmbxReportType.SelectedIndex != 3)
                        {
                            txtbxHarmonicsAcceptance.ReadOnly = true;
                            txtbxHarmonicsAcceptance.Enabled = false;
                            lblHarmonicAcceptance.Enabled = false;
                            lblpercentage.Enabled = false;
                            
                        }
                        else if (row == 8 && cmbxReportType.SelectedIndex == 3)
                        {
                            txtbxHarmonicsAcceptance.ReadOnly = false;
                            txtbxHarmonicsAcceptance.Enabled = true;
                            lblHarmonicAcceptance.Enabled = true;
                            lblpercentage.Enabled = true;
                        }
                    }


                    // For the custom profile every box except the monitoring and measuring periods
                    // becomes editable. This overrides the read-only flags set above.
                    if(cmbxReportType.SelectedIndex == 3)
                    {
                        // Runs over every control in the table, so boxes in rows beyond
                        // templist2's count are unlocked too.
                        foreach (var ctl1 in this.tableLayoutPanel1.Controls.Cast<Control>())
                        {
                            var tb = ctl1 as TextBox;
                            if (tb != null)
                            {
                                if(tb.Name.Contains("txtMonitoringPeriod_") || tb.Name.Contains("txtMeasuringPeriod_"))
                                {
                                    tb.ReadOnly = true;
                                }
                                else
                                {
                                    tb.ReadOnly = false;
                                }
                                
                            }
                        }
                    }

                    // check is false on a report-type change and true from SetUpValues.
                    if (!check)
                    {
                        // ToArray gives the grid an array holding the same record objects, so a
                        // cell edit changes the record that templist1 also holds.
                        dataGridView1.DataSource = templist1.ToArray();
                    }
                    else
                    {
                        // Clearing the source before rebinding makes the grid rebuild its columns
                        // for the new item type.
                        dataGridView1.DataSource = null;
                        dataGridView1.DataSource = templist1.ToArray();
                    }
                   
                    // Column 0 holds the harmonic order and column 1 the relative amplitude. The
                    // layout depends on the property order of the bound type.
                    dataGridView1.Columns[0].Width = 100;
                   
                    // A second resource manager for the same type, built again on every fill.
                    var customResources = new System.Resources.ResourceManager(this.GetType());
                    dataGridView1.Columns[0].HeaderText = customResources.GetString("lblHarmonicOrder");



                    // Column 1 is the one that dataGridView1_CellValidating checks.
                    dataGridView1.Columns[1].HeaderText = customResources.GetString("lblRelativeAmplitude");
                    dataGridView1.Columns[1].Width = 160;
                    // In the custom profile only the amplitude column can be edited.
                    if (cmbxReportType.SelectedIndex == 3)
                    {
                        // The grid as a whole must be editable before column 1 can be; column 0 is
                        // then locked again.
                        dataGridView1.ReadOnly = false;
                        dataGridView1.Columns[0].ReadOnly = true;
                        dataGridView1.Columns[1].ReadOnly = false;
                    }
                    else
                    {
                        // Read-only grid for the fixed profiles.
                        dataGridView1.ReadOnly = true;
                    }              

                }
                // Shown even when the lists are null, so an unchanged table still becomes visible.
                tableLayoutPanel1.Visible = true;
            }
            catch (Exception ex)
            {
                // A failure part-way, for instance a grid with fewer than two columns, is logged,
                // and the table stays hidden if it was hidden before.
                Logger.Log("PowerQualityEN50160-ReportFrame", "FilltableData - On Exe: " + ex.Message);
            }
        }

        private void UpdateCellDataMainSignal(object sender, CancelEventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEvent - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Validating handler for the acceptance boxes of the custom profile. It reads the table
        /// row of the box, refuses an empty text, parses the value with en-GB and checks it against
        /// 0.1 and 100, then writes Acceptance into list index row minus 1 and stores templist2 as
        /// the custom list.
        /// </summary>
        private void UpdateCellDataEventValidateAcceptance(object sender, CancelEventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                // Table row 0 holds the column headers, so table row n maps to list index n-1.
                int i = count1 - 1;
                int index = Convert.ToInt32(templist3[1]);
                float tempvalue = 0;
                if (txtbx1.Name == ("txtAcceptance_" + count1) && txtbx1.Text == "")
                {
                    MessageBox.Show(resources.GetString("RS_RangeAcceptance"));
                    e.Cancel = true;
                    k.Focus();
                }
                // Column 9 of the same row is the sender itself, because only acceptance boxes get
                // this handler.
                var txtAcceptance = this.tableLayoutPanel1.GetControlFromPosition(9, count1) as TextBox;
                if (txtAcceptance != null)
                {
                    if (txtAcceptance.Name.Contains("txtAcceptance_" + count1))
                    {
                        // The same comma-to-dot rule applies here. An empty or non-numeric text
                        // throws, and the empty catch leaves the list unchanged.
                        tempvalue = Convert.ToSingle(txtAcceptance.Text.Replace(",", "."), en_Culture);
                        // Acceptance must lie between 0.1 and 100 percent. Out-of-range values
                        // cancel validation and keep focus.
                        if (tempvalue < 0.1)
                        {
                                MessageBox.Show(resources.GetString("RS_MinValue"));
                                e.Cancel = true;
                                k.Focus();
                        }
                        if (tempvalue > 100)
                        {
                            MessageBox.Show(resources.GetString("RS_MaxValue"));
                            e.Cancel = true;
                            k.Focus();
                        }
                    }
                }
                // Example: a box in table row 3 holding 95 sets templist2[2].Acceptance to 95.
                templist2[i].Acceptance = Convert.ToSingle(tempvalue);
                _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
            }

            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Validating handler for the min and max boxes: every one of them for the custom profile,
        /// and table row 8's max box for every profile. The case is picked by the row number in the
        /// sender's name. For rows 1 to 4 it parses the sender's text, compares it with the other
        /// box of the pair and with FMin or FMax of the matching limit, shows a message and cancels
        /// on a failure, then writes LimitFirst or LimitSecond into list index row minus 1 and
        /// stores templist2 as the custom list.
        /// </summary>
        private void UpdateCellDataEventValidate(object sender, CancelEventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {
            try
            {
                int i = 0;
                var txtbx1 = k as TextBox;
                // The name splits at '_' into kind and table row; for example txtMinFrequency_3
                // gives "txtMinFrequency" and "3".
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                // count1 becomes the list index (table row minus the header row).
                count1--;
                // The row number comes from the text after "_" in the control name, which SetUpGUI
                // sets to the table row. Cases 1 to 8 therefore match table rows 1 to 8.
                i = Convert.ToInt32(templist3[1]);
                float tempvalue = 0;
               

                switch(i)
                {
                    case 1:
                        // Empty text shows a message and cancels; the parse below then throws on
                        // the empty text, so the catch logs it and nothing is written.
                        if (txtbx1.Name == "txtMinFrequency_1" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_MinFreq"));
                            e.Cancel = true;
                            k.Focus();
                        }
                        if (txtbx1.Name == "txtMaxFrequency_1" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_MaxFreq"));
                            e.Cancel = true;
                            k.Focus();
                        }

                        // A lone '-' gets its own message; the parse below then throws on it, the
                        // catch logs it and nothing is stored.
                        if (txtbx1.Text == "-" && txtbx1.Text.Length > 0)
                        {
                            MessageBox.Show("Please enter value ");
                            e.Cancel = true;
                            k.Focus();
                        }


                        var txtMaxFrequency = this.tableLayoutPanel1.GetControlFromPosition(5, (1)) as TextBox;
                        // Each case checks min against max and against the configuration bounds.
                        // It only writes into the list when the sender is the box named in that
                        // branch.
                        tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);
                        // Worked case: with the max box showing 51, typing 49 in the min box
                        // passes the first check because 49 is not above 51; if 49 is not below
                        // FFrequencyLimit.FMin, LimitFirst of list index 0 becomes 49.
                        if (txtMaxFrequency != null)
                        {
                            if (txtMaxFrequency.Name.Contains("txtMaxFrequency_1") && txtbx1.Text != "")
                            {
                                // This comparison also runs when the sender is the max box itself,
                                // where it compares the value with itself and cannot fail.
                                if (tempvalue > Convert.ToSingle(txtMaxFrequency.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_FrequencyCheck1"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                // The lower bound is checked for both boxes of the pair, since
                                // tempvalue is the sender's value whichever box that is.
                                if (tempvalue < Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFrequencyLimit.FMin))
                                {
                                    MessageBox.Show(resources.GetString("RS_Min10"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMinFrequency_1")
                                {
                                    templist2[count1].LimitFirst = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }

                        // The second block mirrors the first for the max box: the value must not
                        // be below the min box nor above FMax, and only the max box writes
                        // LimitSecond.
                        var txtMinFrequency = this.tableLayoutPanel1.GetControlFromPosition(3, (1)) as TextBox;
                        if (txtMinFrequency != null)
                        {
                            if (txtMinFrequency.Name.Contains("txtMinFrequency_1") && txtbx1.Text != "")
                            {
                                if (tempvalue < Convert.ToSingle(txtMinFrequency.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_FrequencyCheck"));
                                    e.Cancel = true;
                                    k.Focus();
                                }

                                if (tempvalue > Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFrequencyLimit.FMax))
                                {
                                    MessageBox.Show(resources.GetString("RS_Max10"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMaxFrequency_1")
                                {
                                    templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }
                        break;
                    // Same checks as case 1 for table row 2 and list index 1, against the same
                    // frequency bounds.
                    case 2:
                        if (txtbx1.Name == "txtMinFrequency_2" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_MinFreq"));
                            e.Cancel = true;
                            k.Focus();
                        }
                        if (txtbx1.Name == "txtMaxFrequency_2" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_MaxFreq"));
                            e.Cancel = true;
                            k.Focus();
                        }

                        if (txtbx1.Text == "-" && txtbx1.Text.Length > 0)
                        {
                            MessageBox.Show(resources.GetString("RS_EnterValue"));
                            e.Cancel = true;
                            k.Focus();
                        }


                        var txtMaxFrequency2 = this.tableLayoutPanel1.GetControlFromPosition(5, (2)) as TextBox;
                        tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);
                        if (txtMaxFrequency2 != null)
                        {
                            if (txtMaxFrequency2.Name.Contains("txtMaxFrequency_2") && txtbx1.Text != "")
                            {
                                if (tempvalue > Convert.ToSingle(txtMaxFrequency2.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_FrequencyCheck1"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (tempvalue < Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFrequencyLimit.FMin))
                                {
                                    MessageBox.Show(resources.GetString("RS_Min10"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMinFrequency_2")
                                {
                                    templist2[count1].LimitFirst = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }

                        var txtMinFrequency2 = this.tableLayoutPanel1.GetControlFromPosition(3, (2)) as TextBox;
                        if (txtMinFrequency2 != null)
                        {
                            if (txtMinFrequency2.Name.Contains("txtMinFrequency_2") && txtbx1.Text != "")
                            {
                                if (tempvalue < Convert.ToSingle(txtMinFrequency2.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_FrequencyCheck"));
                                    e.Cancel = true;
                                    k.Focus();
                                }

                                if (tempvalue > Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFrequencyLimit.FMax))
                                {
                                    MessageBox.Show(resources.GetString("RS_Max10"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMaxFrequency_2")
                                {
                                    templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }
                        break;
                    // Table rows 3 and 4 use the same pattern with FSupplyVoltageLimit bounds and
                    // their own messages.
                    case 3:
                        if (txtbx1.Name == "txtMinFrequency_3" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_SupplyVoltNeagtive30"));
                            e.Cancel = true;
                            k.Focus();
                        }
                        if (txtbx1.Name == "txtMaxFrequency_3" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_SupplyVolt30"));
                            e.Cancel = true;
                            k.Focus();
                        }

                        if (txtbx1.Text == "-" && txtbx1.Text.Length > 0)
                        {
                            MessageBox.Show("Please enter value ");
                            e.Cancel = true;
                            k.Focus();
                        }


                        var txtMaxFrequency3 = this.tableLayoutPanel1.GetControlFromPosition(5, (3)) as TextBox;
                        tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);
                        if (txtMaxFrequency3 != null)
                        {
                            if (txtMaxFrequency3.Name.Contains("txtMaxFrequency_3") && txtbx1.Text != "")
                            {
                                if (tempvalue > Convert.ToSingle(txtMaxFrequency3.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_SupplyVoltMinMax"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (tempvalue < Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FSupplyVoltageLimit.FMin))
                                {
                                    MessageBox.Show(resources.GetString("RS_Min30"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMinFrequency_3")
                                {
                                    templist2[count1].LimitFirst = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }

                        var txtMinFrequency3 = this.tableLayoutPanel1.GetControlFromPosition(3, (3)) as TextBox;
                        if (txtMinFrequency3 != null)
                        {
                            if (txtMinFrequency3.Name.Contains("txtMinFrequency_3") && txtbx1.Text != "")
                            {
                                if (tempvalue < Convert.ToSingle(txtMinFrequency3.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_SupplyVoltMaxmin"));
                                    e.Cancel = true;
                                    k.Focus();
                                }

                                if (tempvalue > Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FSupplyVoltageLimit.FMax))
                                {
                                    MessageBox.Show(resources.GetString("RS_Max30") );
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMaxFrequency_3")
                                {
                                    templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }
                        break;
                    // Same as case 3 for table row 4 and list index 3.
                    case 4:
                        if (txtbx1.Name == "txtMinFrequency_4" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_SupplyVoltNeagtive30"));
                            e.Cancel = true;
                            k.Focus();
                        }
                        if (txtbx1.Name == "txtMaxFrequency_4" && txtbx1.Text == "")
                        {
                            MessageBox.Show(resources.GetString("RS_SupplyVolt30"));
                            e.Cancel = true;
                            k.Focus();
                        }

                        if (txtbx1.Text == "-" && txtbx1.Text.Length > 0)
                        {
                            MessageBox.Show("Please enter value ");
                            e.Cancel = true;
                            k.Focus();
                        }


                        var txtMaxFrequency4 = this.tableLayoutPanel1.GetControlFromPosition(5, (4)) as TextBox;
                        tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);
                        if (txtMaxFrequency4 != null)
                        {
                            if (txtMaxFrequency4.Name.Contains("txtMaxFrequency_4") && txtbx1.Text != "")
                            {
                                if (tempvalue > Convert.ToSingle(txtMaxFrequency4.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_SupplyVoltMinMax"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (tempvalue < Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FSupplyVoltageLimit.FMin))
                                {
                                    MessageBox.Show(resources.GetString("RS_Min30"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMinFrequency_4")
                                {
                                    templist2[count1].LimitFirst = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }

                        var txtMinFrequency4 = this.tableLayoutPanel1.GetControlFromPosition(3, (4)) as TextBox;
                        if (txtMinFrequency4 != null)
                        {
                            if (txtMinFrequency4.Name.Contains("txtMinFrequency_4") && txtbx1.Text != "")
                            {
                                if (tempvalue < Convert.ToSingle(txtMinFrequency4.Text))
                                {
                                    MessageBox.Show(resources.GetString("RS_SupplyVoltMaxmin"));
                                    e.Cancel = true;
                                    k.Focus();
                                }

                                if (tempvalue > Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FSupplyVoltageLimit.FMax))
                                {
                                    MessageBox.Show(resources.GetString("RS_Max30"));
                                    e.Cancel = true;
                                    k.Focus();
                                }
                                if (txtbx1.Name == "txtMaxFrequency_4")
                                {
                                    templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                                }
                            }
                        }
                        break;
                    // Rows 5 to 7 have no min box, so only the max box is checked, against FMin
                    // and FMax of its own limit, and its value goes to LimitSecond.
                    case 5:
                        if (txtbx1.Name == "txtMaxFrequency_5")
                        {
                            // Empty text cancels, and the parse just below throws on it, so
                            // nothing is stored.
                            if (txtbx1.Text == "")
                            {
                                MessageBox.Show(resources.GetString("RS_Flicker5"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);
                            if(tempvalue > _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFlickerLimit.FMax)
                            {
                                // Flicker, unbalance and harmonic limits are checked against FMin
                                // and FMax from the configuration, not against fixed numbers.
                                MessageBox.Show(resources.GetString("RS_FlickerMax"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            if(tempvalue < _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFlickerLimit.FMin)
                            {
                                MessageBox.Show(resources.GetString("RS_FlickerMin"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                            _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                        }
                        break;
                    // Same single-limit check for table row 6 with FVoltageUnbalanceLimit.
                    case 6:
                        if (txtbx1.Name == "txtMaxFrequency_6")
                        {
                            if (txtbx1.Text == "")
                            {
                                MessageBox.Show(resources.GetString("RS_VoltageUnbalance5"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);
                            if (tempvalue > _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FVoltageUnbalanceLimit.FMax)
                            {
                                MessageBox.Show(resources.GetString("RS_VoltageUnbalanceMax"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            if (tempvalue < _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FVoltageUnbalanceLimit.FMin)
                            {
                                MessageBox.Show(resources.GetString("RS_VoltageUnbalanceMin"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                            _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                        }
                        break;
                    // Same single-limit check for table row 7 with FHarmonicVoltageLimit.
                    case 7:
                        if (txtbx1.Name == "txtMaxFrequency_7")
                        {
                            if (txtbx1.Text == "")
                            {
                                MessageBox.Show(resources.GetString("RS_HarmonicVolt15"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);
                            if (tempvalue > _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FHarmonicVoltageLimit.FMax)
                            {
                                MessageBox.Show(resources.GetString("RS_HarmonicVoltMax"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            if (tempvalue < _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FHarmonicVoltageLimit.FMin)
                            {
                                MessageBox.Show(resources.GetString("RS_HarmonicVoltMin"));
                                e.Cancel = true;
                                k.Focus();
                            }
                            templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                            _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                        }
                        break;
                    case 8:
                        if (txtbx1.Name == "txtMaxFrequency_8")
                        {
                            // Unlike the other cases, row 8 does not cancel validation. It
                            // rewrites the text to 100 or 0 when the value is empty or out of
                            // range, and stores the rewritten value.
                            if (txtbx1.Text == "")
                            {
                                MessageBox.Show(resources.GetString("RS_SingalingMax100"));
                                // An empty box is refilled with 100 before parsing, so the parse
                                // below gets a number; FilltableData attaches no TextChanged
                                // handler to max boxes, so this text change runs nothing else from
                                // this frame.
                                txtbx1.Text = "100";
                            }
                            tempvalue = Convert.ToSingle(txtbx1.Text.Replace(",", "."), en_Culture);

                            if (tempvalue > _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FMainSignalingLimit.FMax)
                            {
                                MessageBox.Show(resources.GetString("RS_SingalingMax"));
                                // The replacement is the fixed 100, not FMainSignalingLimit.FMax.
                                // Example: typing 120 when FMax is 100 shows a message, puts 100
                                // in the box and stores 100.
                                txtbx1.Text = "100";
                                tempvalue = 100;
                            }
                            if (tempvalue < _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FMainSignalingLimit.FMin)
                            {
                                MessageBox.Show(resources.GetString("RS_HarmonicVoltageMin"));
                                // Likewise the low replacement is the fixed 0.
                                txtbx1.Text = "0";
                                tempvalue = 0;
                            }
                            // The stored value is the parsed or replaced one; validation is never
                            // cancelled for this row.
                            templist2[count1].LimitSecond = Convert.ToSingle(tempvalue);
                            _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // A parse failure in any case ends the handler here, and Cancel keeps whatever
                // value an earlier check gave it.
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEventValidate - On Exe: " + ex.Message);
            }
        }

        private void UpdateCellDataEventValidateSupplyVoltage(object sender, CancelEventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                if (templist3[0] == "txtMinFrequency")
                {
                    if (txtbx1.Text == "")
                    {
                        MessageBox.Show(resources.GetString("RS_FreqBlank"));
                        e.Cancel = true;
                        k.Focus();
                    }



                    if (txtbx1.Text == "-" && txtbx1.Text.Length > 0)
                    {
                        MessageBox.Show(resources.GetString("RS_EnterValue"));
                        e.Cancel = true;
                        k.Focus();
                    }
                }
                else if (templist3[0] == "txtMaxFrequency")
                {
                    if (txtbx1.Text == "")
                    {
                        MessageBox.Show(resources.GetString("RS_SupplyVoltageBlank"));
                        e.Cancel = true;
                        k.Focus();
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEventValidate - On Exe: " + ex.Message);
            }
        }

        private void UpdateCellDataEventHarmonicVoltage(object sender, EventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                count1--;
                if (cmbxReportType.SelectedIndex == 3)
                {
                    if (templist3[0] == "txtMaxFrequency")
                    {
                        if (txtbx1.Text != "")
                        {
                            if (Convert.ToSingle(txtbx1.Text) > _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FHarmonicVoltageLimit.FMax)
                            {
                                MessageBox.Show(resources.GetString("RS_HarmonicVoltMax"));
                                txtbx1.Text = "15";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else if (Convert.ToInt32(txtbx1.Text) < _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FHarmonicVoltageLimit.FMin)
                            {
                                MessageBox.Show(resources.GetString("RS_HarmonicVoltMin"));
                                txtbx1.Text = "1";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else
                            {
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("RS_HarmonicVoltageBlank"));
                            txtbx1.Text = "8";
                            templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                        }
                    }
                    this._panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEventFlicker - On Exe: " + ex.Message);
            }
        }

        private void UpdateCellDataEventVoltageUnbalance(object sender, EventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                count1--;
                if (cmbxReportType.SelectedIndex == 3)
                {
                    if (templist3[0] == "txtMaxFrequency")
                    {
                        if (txtbx1.Text != "")
                        {
                            if (Convert.ToSingle(txtbx1.Text) > _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FVoltageUnbalanceLimit.FMax)
                            {
                                MessageBox.Show(resources.GetString("RS_VoltageUnbalanceMax"));
                                txtbx1.Text = "5";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else if (Convert.ToSingle(txtbx1.Text) < _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FVoltageUnbalanceLimit.FMin)
                            {
                                MessageBox.Show(resources.GetString("RS_VoltageUnbalanceMin"));
                                txtbx1.Text = "1";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else
                            {
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("RS_VoltageUnbalanceBlank"));
                            txtbx1.Text = "5";
                            templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);

                        }
                    }

                    this._panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEventFlicker - On Exe: " + ex.Message);
            }
        }

        private void UpdateCellDataEventFlicker(object sender, EventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                count1--;
                if (cmbxReportType.SelectedIndex == 3)
                {
                    if (templist3[0] == "txtMaxFrequency")
                    {
                        if (txtbx1.Text != "")
                        {
                            if (Convert.ToSingle(txtbx1.Text) > _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFlickerLimit.FMax)
                            {
                                MessageBox.Show(resources.GetString("RS_FlickerMax"));
                                txtbx1.Text = "5";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else if (Convert.ToSingle(txtbx1.Text) < _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFlickerLimit.FMin)
                            {
                                MessageBox.Show(resources.GetString("RS_FlickerMin"));
                                txtbx1.Text = "1";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else
                            {
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("RS_FlickerBlank"));
                            txtbx1.Text = "5";
                            templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);

                        }
                    }

                    this._panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEventFlicker - On Exe: " + ex.Message);
            }
        }

        private void UpdateCellDataEventSupplyVoltage(object sender, EventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                count1--;
                if (cmbxReportType.SelectedIndex == 3)
                {
                    if (templist3[0] == "txtMinFrequency")
                    {
                        if (txtbx1.Text != "")
                        {
                            if (Convert.ToSingle(txtbx1.Text) >= _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FSupplyVoltageLimit.FMin)
                            {
                                templist2[count1].LimitFirst = Convert.ToSingle(txtbx1.Text);
                                var txtMaxFrequency = this.tableLayoutPanel1.GetControlFromPosition(5, (3)) as TextBox;
                                if (txtMaxFrequency != null)
                                {
                                    if (txtMaxFrequency.Name.Contains("txtMaxFrequency_") && Convert.ToSingle(txtbx1.Text) > Convert.ToSingle(txtMaxFrequency.Text))
                                    {
                                        MessageBox.Show(resources.GetString("RS_SupplyVoltMinMax"));
                                        txtbx1.Text = "-30";
                                    }
                                }
                                // The value is stored again after the min/max check, which may
                                // reset the text to -30.
                                templist2[count1].LimitFirst = Convert.ToSingle(Convert.ToInt32(txtbx1.Text));
                            }
                            else
                            {
                                MessageBox.Show(resources.GetString("RS_SupplyVoltageMin"));
                                txtbx1.Text = "-30";
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("RS_SupplyVoltageBlank"));
                            txtbx1.Text = "-30";

                        }
                    }
                    else if (templist3[0] == "txtMaxFrequency")
                    {
                        if (txtbx1.Text != "")
                        {
                            if (Convert.ToSingle(txtbx1.Text) <= _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FSupplyVoltageLimit.FMax)
                            {
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else
                            {
                                MessageBox.Show(resources.GetString("RS_SupplyVoltMax"));
                                txtbx1.Text = "30";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("RS_SupplyVoltageMaxBlank"));
                            txtbx1.Text = "30";
                        }
                    }

                    this._panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEvent - On Exe: " + ex.Message);
            }
        }

        private void UpdateCellDataEventAcceptance(object sender, EventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {

            var txtbx1 = k as TextBox;
            string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
            int count1 = tableLayoutPanel1.GetRow(k);
            if (cmbxReportType.SelectedIndex == 3 && templist3[0] == "txtAcceptance")
            {
                if (txtbx1.Text == "")
                {
                    MessageBox.Show(resources.GetString("RS_Acceptance"));
                }
            }
        }

        /// <summary>
        /// TextChanged handler that writes a box's text into the custom supply list as it changes,
        /// and does nothing unless the custom profile is selected. FilltableData attaches it to the
        /// measuring-period boxes of the custom profile.
        /// </summary>
        private void UpdateCellDataEvent(object sender, EventArgs e, List<VelriNex.ConfigurationData.SupplyCharateristics> templist2, Control k, int j)
        {
            try
            {
                var txtbx1 = k as TextBox;
                string[] templist3 = txtbx1.Name.Split(new char[] { '_' });
                int count1 = tableLayoutPanel1.GetRow(k);
                count1--;
                if (cmbxReportType.SelectedIndex == 3)
                {
                    if (templist3[0] == "txtMinFrequency")
                    {
                        if (txtbx1.Text != "")
                        {
                            if (Convert.ToSingle(txtbx1.Text) >= _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFrequencyLimit.FMin)
                            {
                                // The value is stored first and then stored again after the
                                // min/max check, which may reset the text to -10.
                                templist2[count1].LimitFirst = Convert.ToSingle(Convert.ToInt32(txtbx1.Text));
                                var txtMaxFrequency = this.tableLayoutPanel1.GetControlFromPosition(5, (1)) as TextBox;
                                if (txtMaxFrequency != null)
                                {
                                    if (txtMaxFrequency.Name.Contains("txtMaxFrequency_1") && Convert.ToSingle(txtbx1.Text) >= Convert.ToSingle(txtMaxFrequency.Text))
                                    {
                                        MessageBox.Show(resources.GetString("RS_MinMaxFrequency"));
                                        txtbx1.Text = "-10";
                                    }
                                }
                                templist2[count1].LimitFirst = Convert.ToSingle(txtbx1.Text);
                            }
                            else
                            {
                                MessageBox.Show(resources.GetString("RS_MinFrequency"));
                                txtbx1.Text = "-10";
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("RS_MinFreqNotBlank"));
                            txtbx1.Text = "-10";

                        }
                    }
                    else if (templist3[0] == "txtMaxFrequency")
                    {
                        if (txtbx1.Text != "")
                        {
                            if (Convert.ToSingle(txtbx1.Text) <= _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FFrequencyLimit.FMax)
                            {
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                            else
                            {
                                MessageBox.Show(resources.GetString("RS_MaxFrequency"));
                                txtbx1.Text = "10";
                                templist2[count1].LimitSecond = Convert.ToSingle(txtbx1.Text);
                            }
                        }
                        else
                        {
                            MessageBox.Show(resources.GetString("RS_MaxFreqNotBlank"));
                            txtbx1.Text = "10";
                        }
                    }
                    else if (templist3[0] == "txtMeasuringPeriod")
                    {
                        // Measuring periods for rows 1 and 3 are copied into rows 2 and 4, so each
                        // pair keeps the same period.
                        if (txtbx1.Name.Contains("txtMeasuringPeriod_1") || txtbx1.Name.Contains("txtMeasuringPeriod_3"))
                        {
                            // The period is parsed as a whole number; a text such as "1.5" throws,
                            // the catch logs it and the list keeps its old value.
                            templist2[count1].MeasuringPeriod = Convert.ToInt32(txtbx1.Text);
                            if(txtbx1.Name.Contains("txtMeasuringPeriod_1"))
                            {
                                // Controls["..."] finds the box by its name. Setting its text
                                // raises that box's TextChanged, and where this handler is
                                // attached there, list index 1 gets the same period too.
                                tableLayoutPanel1.Controls["txtMeasuringPeriod_2"].Text = txtbx1.Text;
                            }
                            else
                            {
                                tableLayoutPanel1.Controls["txtMeasuringPeriod_4"].Text = txtbx1.Text;
                            }
                            
                        }
                        else
                        {
                            templist2[count1].MeasuringPeriod = Convert.ToInt32(txtbx1.Text);
                        }
                        
                    }
                    else if (templist3[0] == "txtAcceptance")
                    {
                        templist2[count1].Acceptance = Convert.ToSingle(txtbx1.Text);
                    }

                    // The list is stored as the custom list even when no branch matched.
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "UpdateCellDataEvent - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Key filter for the acceptance boxes. With the custom profile it accepts only digits,
        /// control keys and a single '.'; with any other profile it only blocks a '.' typed into an
        /// empty box.
        /// </summary>
        private void tb1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (cmbxReportType.SelectedIndex == 3)
                {
                    var i = (int)e.KeyChar;
                    // Code 46 is '.'. Only one decimal point is allowed per box.
                    if (i == 46)
                    {
                        if ((sender as TextBox).Text.Contains("."))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false; // ok to edit
                        }
                    }
                    else if (!Char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                    {
                        // Anything else, including '-' and ',', is swallowed for the custom
                        // profile.
                        e.Handled = true;
                    }
                }
                // A leading '.' is rejected for every profile.
                if ((sender as TextBox).Text == "")
                {
                    if (e.KeyChar == '.')
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "tb1_KeyPress - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Key filter for the min boxes, the max boxes other than table row 8, and the measuring
        /// periods. It follows tb1_KeyPress but also lets '-' through, so negative limits can be
        /// typed. Example: in an empty box '-' passes, '-' typed into "-" is blocked, and '.' on an
        /// empty box is blocked.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (cmbxReportType.SelectedIndex == 3)
                {
                    var i = (int)e.KeyChar;
                    if (i == 46)
                    {
                        if ((sender as TextBox).Text.Contains("."))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false; // ok to edit
                        }
                    }
                    else
                    {
                        if (!Char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                        {
                            // '-' is let through for negative limits. The check below blocks a
                            // second '-' only when the text is exactly "-".
                            if (e.KeyChar == '-')
                            {
                                e.Handled = false;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }

                        if ((sender as TextBox).Text == "-" && (sender as TextBox).Text.Length > 0)
                        {
                            if (e.KeyChar == '-')
                            {
                                e.Handled = true;
                            }
                        }


                    }
                }
                // This check runs for every profile and can override the decision made above.
                if ((sender as TextBox).Text == "")
                {
                    if (e.KeyChar == '.')
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "tb_KeyPress - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// KeyPress event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_KeyPressMainsignal(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Unlike tb_KeyPress this filter runs for every profile and never accepts '-', so
                // table row 8's max value can only be typed as a non-negative number.
                int i = (int)e.KeyChar;
                if (i == 46)
                {
                    if ((sender as TextBox).Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false; // ok to edit
                    }
                }

                else if (!Char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                {
                    e.Handled = true;
                }
                // A '.' is rejected on an empty box and straight after a single "0".
                if ((sender as TextBox).Text == "" || (sender as TextBox).Text == "0")
                {
                    if (e.KeyChar == '.')
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "tb_KeyPressMainsignal - On Exe: " + ex.Message);
            }

        }

        /// <summary>
        /// KeyPress filter for the grid's editing box: digits, control keys and one decimal
        /// separator, which is ',' under de-DE or sv-SE and '.' otherwise.
        /// dataGridView1_CellValidating turns commas into dots before parsing, so either separator
        /// gives the same number.
        /// </summary>
        private void GridData_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Captured before the replacement below, so the name check sees the culture in
                // effect when the key was pressed.
                System.Globalization.CultureInfo cul1 = System.Threading.Thread.CurrentThread.CurrentCulture;   // current Culture
                // The thread culture is replaced by a new instance with the same name.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(cul1.Name);

                // For de-DE and sv-SE the comma (code 44) is the only decimal separator accepted.
                // Other cultures use '.'.
                if (cul1.Name == "de-DE" || cul1.Name == "sv-SE")
                {
                    var i = (int)e.KeyChar;
                    if (i == 44)
                    {
                        // The sender is the grid's editing control, which derives from TextBox, so
                        // the cast succeeds for text cells.
                        if ((sender as TextBox).Text.Contains(","))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false; // ok to edit
                        }
                    }

                    else if (!Char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                    {
                        e.Handled = true;
                    }
                    if ((sender as TextBox).Text == "")
                    {
                        if (e.KeyChar == '.')
                        {
                            e.Handled = true;
                        }
                    }
                }

                else
                {
                    var i = (int)e.KeyChar;
                    if (i == 46)
                    {
                        if ((sender as TextBox).Text.Contains("."))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false; // ok to edit
                        }
                    }

                    else if (!Char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                    {
                        e.Handled = true;
                    }
                    if ((sender as TextBox).Text == "")
                    {
                        if (e.KeyChar == '.')
                        {
                            e.Handled = true;
                        }
                    }
                }





            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "GridData_KeyPress - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Checks the amplitude column when a cell edit is committed. Example: "30" parses to 30,
        /// above 25.4, so a message is shown and Datacheck becomes 1 without cancelling; "0" shows
        /// a message and cancels the edit; text that does not parse throws, the catch logs it and
        /// Datacheck stays 0.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Reset on every validation so that CellValidated only reacts to the result for
                // this cell.
                Datacheck = 0;
                if (e.ColumnIndex == 1)
                {
                    var val = dataGridView1[e.ColumnIndex, e.RowIndex].Value;

                    // FormattedValue is the text being committed, not yet the cell's stored value.
                    var tempval1 = e.FormattedValue.ToString();

                    // Commas become dots and the text is parsed with en-GB, so "2,5" and "2.5"
                    // both give 2.5 whatever the thread culture is.
                    Single intval = Convert.ToSingle(tempval1.Replace(",", "."), en_Culture);
                    // A value above 25.4 is not cancelled. Datacheck is set to 1, and
                    // CellValidated then overwrites the cell with 25.4.
                    if (intval > 25.4)
                    {
                        MessageBox.Show(resources.GetString("RS_HarmonicMax"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Datacheck = 1;
                    }
                    // Zero or a negative value cancels the edit and keeps the cell in edit mode.
                    if (intval <= 0)
                    {
                        MessageBox.Show(resources.GetString("RS_HarmonicMin"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Datacheck = -1;
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160", "dataGridView1_CellValidating :" + ex.Message);
            }
        }

        /// <summary>
        /// Runs after a cell passes validation; for a value above 25.4 it writes 25.4 back into the
        /// cell, and through the binding into the record behind it.
        /// </summary>
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 1)
                {
                    // This relies on CellValidating having run first for the same cell and set
                    // Datacheck.
                    if (Datacheck == 1)
                    {
                        dataGridView1[e.ColumnIndex, e.RowIndex].Value = 25.4;
                    }
                    else if (Datacheck == -1)
                    {
                        dataGridView1[e.ColumnIndex, e.RowIndex].Value = 0;
                    }
                   
                }
               
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160", "dataGridView1_CellValidated :" + ex.Message);
            }
        }

        /// <summary>
        /// Loads the profile picked in cmbxReportType. For LV, MV and HV it takes new lists holding
        /// that profile's records, flags only that profile, locks the harmonic-limit combo and
        /// notes the choice in tempcount. For custom it refills the harmonic-order combo, keeps or
        /// seeds the custom lists from the profile in tempcount and flags only custom. It then
        /// refills table and grid and sets the harmonic acceptance. FillReportType also calls it
        /// directly, with null arguments, during load.
        /// </summary>
        private void cmbxReportType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                List<VelriNex.ConfigurationData.HarmonicVoltage> templist1 = null;
                List<VelriNex.ConfigurationData.SupplyCharateristics> templist2 = null;

                
                if (cmbxReportType.SelectedIndex == 0)
                {
                    templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordLV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[0].FIsSelected = true;
                    templist2 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsLV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[1].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[2].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[3].FIsSelected = false;
                    // The harmonic-limit combo only trims the custom list, so it is locked for the
                    // fixed profiles.
                    this.cmbHarmoniclimit.Enabled = false;
                    this.lblSelectharmonic.Enabled = false;
                    // Noted so that a later switch to custom starts from this profile.
                    tempcount = 0;
                }
                else if (cmbxReportType.SelectedIndex == 1)
                {
                    templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordMV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[1].FIsSelected = true;
                    templist2 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsMV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[0].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[2].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[3].FIsSelected = false;
                    this.cmbHarmoniclimit.Enabled = false;
                    this.lblSelectharmonic.Enabled = false;
                    tempcount = 1;

                }
                else if (cmbxReportType.SelectedIndex == 2)
                {
                    templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordHV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[2].FIsSelected = true;
                    templist2 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsHV.Select(lq => lq).AsEnumerable().ToList();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[0].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[1].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[3].FIsSelected = false;
                    this.cmbHarmoniclimit.Enabled = false;
                    this.lblSelectharmonic.Enabled = false;
                    tempcount = 2;

                }
                else if (cmbxReportType.SelectedIndex == 3)
                {
                    // Clearing the items also drops the current selection; the branches below
                    // select the highest stored order again.
                    cmbHarmoniclimit.Items.Clear();
                    // Harmonic orders 2 to 25 are offered, which matches the 24 rows that the
                    // trimming handler expects.
                    for (int i = 2; i <= 25; i++)
                    {
                        cmbHarmoniclimit.Items.Add(i);
                        this.cmbHarmoniclimit.Enabled = true;
                        this.lblSelectharmonic.Enabled = true;
                    }
                    // When ConfiguredweekDay is -2, the highest order (25) is preselected before
                    // any stored limit is applied.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ConfiguredweekDay == -2)
                    {
                        // Index 23 holds 25, the last of the 24 items.
                        cmbHarmoniclimit.SelectedIndex = cmbHarmoniclimit.Items.Count - 1;
                    }

                    // tempcount holds the fixed profile chosen last (0 LV, 1 MV, 2 HV), so an empty
                    // custom list starts from copies of that profile's values. While it is still -1
                    // no branch runs, both lists stay null, and FilltableData leaves the table as it is.
                    if (tempcount == 0)
                    {
                        // An existing custom harmonic list is kept. Only when it is empty is it
                        // seeded from the fixed profile.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom.Count > 0)
                        {
                            // The stored list object itself is used, so later edits and trimming
                            // apply to it directly.
                            templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom;
                            int maxOrderlimit = templist1.Max(r => r.Harmonic_Order);
                            cmbHarmoniclimit.SelectedItem = maxOrderlimit;
                        }
                        else
                        {
                            // Each LV record is copied, so editing the custom harmonics leaves the
                            // LV records as they are.
                            templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordLV.Select(lq => VelriNex.ConfigurationData.HarmonicVoltage.Copy(lq)).AsEnumerable().ToList();
                            int maxOrderlimit = templist1.Max(r => r.Harmonic_Order);
                            cmbHarmoniclimit.SelectedItem = maxOrderlimit;
                        }

                        // Stored as the custom list even when it already was that list, so seeded
                        // copies persist after this call.
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom = templist1;
                        // Only custom is flagged; the three fixed flags are cleared after the
                        // branches.
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[3].FIsSelected = true;
                        // Even a non-empty custom list is copied here, so the stored custom supply
                        // list becomes a new list object on every switch to custom.
                        templist2 = (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom.Count > 0 ? _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom : _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsLV).Select(lq => VelriNex.ConfigurationData.SupplyCharateristics.Copy(lq)).AsEnumerable().ToList();
                        // As with the harmonics, earlier custom supply limits are kept and only an
                        // empty list is seeded from the fixed profile. Copies are taken, so editing
                        // custom leaves the fixed profile as it is.
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                    }
                    else if (tempcount == 1)
                    {
                        // Same steps as the LV branch, seeded from MV.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom.Count > 0)
                        {
                            templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom;
                            int maxOrderlimit = templist1.Max(r => r.Harmonic_Order);
                            cmbHarmoniclimit.SelectedItem = maxOrderlimit;
                        }
                        else
                        {
                            templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordMV.Select(lq => VelriNex.ConfigurationData.HarmonicVoltage.Copy(lq)).AsEnumerable().ToList();
                            int maxOrderlimit = templist1.Max(r => r.Harmonic_Order);
                            cmbHarmoniclimit.SelectedItem = maxOrderlimit;
                        }
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom = templist1;
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[3].FIsSelected = true;
                        templist2 = (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom.Count > 0 ? _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom : _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsMV).Select(lq => VelriNex.ConfigurationData.SupplyCharateristics.Copy(lq)).AsEnumerable().ToList();
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                    }
                    else if (tempcount == 2)
                    {
                        // Same steps again, seeded from HV.
                        if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom.Count > 0)
                        {
                            templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom;
                            int maxOrderlimit = templist1.Max(r => r.Harmonic_Order);
                            cmbHarmoniclimit.SelectedItem = maxOrderlimit;
                        }
                        else
                        {
                            templist1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordHV.Select(lq => VelriNex.ConfigurationData.HarmonicVoltage.Copy(lq)).AsEnumerable().ToList();
                            int maxOrderlimit = templist1.Max(r => r.Harmonic_Order);
                            cmbHarmoniclimit.SelectedItem = maxOrderlimit;
                        }
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom = templist1;
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[3].FIsSelected = true;
                        templist2 = (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom.Count > 0 ? _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom : _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsHV).Select(lq => VelriNex.ConfigurationData.SupplyCharateristics.Copy(lq)).AsEnumerable().ToList();
                        _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom = templist2;
                    }


                    
                    // Exactly one report type stays flagged as selected.
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[0].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[1].FIsSelected = false;
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListReportType[2].FIsSelected = false;
                }

                // check is false here, so the grid is rebound without being cleared first.
                FilltableData(templist2, templist1, false);

                // The fixed profiles always show 95 percent. Custom shows the stored value.
                if (cmbxReportType.SelectedIndex == 0)
                {
                    txtbxHarmonicsAcceptance.Text = "95";
                }
                else if (cmbxReportType.SelectedIndex == 1)
                { 
                    txtbxHarmonicsAcceptance.Text = "95";
                }
                else if (cmbxReportType.SelectedIndex == 2)
                {
                    txtbxHarmonicsAcceptance.Text = "95";
                }
                else if (cmbxReportType.SelectedIndex == 3)
                {
                    // The stored float is turned into text with the thread culture; the comma
                    // replacement below lets it parse back under any culture.
                    txtbxHarmonicsAcceptance.Text = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FCustmAceptncHarmonicLimit.ToString();
                }
                // The shown text is parsed back and stored, so the fixed profiles also overwrite
                // the stored custom acceptance with 95.
                float AmplitudeValue = Convert.ToSingle(txtbxHarmonicsAcceptance.Text.Replace(",", "."), en_Culture);
                _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FCustmAceptncHarmonicLimit = AmplitudeValue;

            }
            catch (Exception ex)
            {
                // A failure, such as Max on an empty list, skips FilltableData and the acceptance
                // update, leaving the previous table on screen.
                Logger.Log("PowerQualityEN50160-ReportFrame", "cmbxReportType_SelectionChangeCommitted - On Exe: " + ex.Message);
            }
        }

        // cmbHarmoniclimit: runs on the user's choice only, not on the selections made in code
        // while the page loads or the report type changes.
        private void cmbHarmoniclimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                List<VelriNex.ConfigurationData.HarmonicVoltage> templist1 = null;
                // The trimmed list keeps the custom records of the orders the custom list holds;
                // the other orders start from fresh copies of the profile chosen last (MV, HV,
                // else LV).
                List<VelriNex.ConfigurationData.HarmonicVoltage> customlist = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom;
                templist1 = (tempcount == 1 ? _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordMV : tempcount == 2 ? _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordHV : _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordLV).Select(lq => customlist.FirstOrDefault(c => c.Harmonic_Order == lq.Harmonic_Order) ?? VelriNex.ConfigurationData.HarmonicVoltage.Copy(lq)).AsEnumerable().ToList();
               
                    // The item list is filled with the integers 2 to 25, so the cast to int holds
                    // while an item is selected.
                    int limit = (int)cmbHarmoniclimit.SelectedItem;
                    limit = limit - 2;
                    // Row index i equals harmonic order minus 2, so the list must hold at least 24
                    // entries. With order 10 selected, limit is 8, indices 23 down to 9 are
                    // removed, and 9 rows are left (orders 2 to 10). A shorter list makes RemoveAt
                    // throw, and the catch below logs it.
                    for (int i = 23; i > limit; i--)
                    {
                        templist1.RemoveAt(i);
                    }


                    // The grid and the stored custom list receive the same trimmed records.
                    // Example: choosing 5 after 10 rebuilds the list from the profile first, then
                    // keeps orders 2 to 5, taken from the custom records where they exist.
                    dataGridView1.DataSource = templist1.ToArray();
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordCustom = templist1;
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "cmbHarmoniclimit_SelectedIndexChanged - On Exe: " + ex.Message);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The editing control is reused between cells, so the handler is added again each
                // time an edit starts.
                e.Control.KeyPress += GridData_KeyPress;
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "dataGridView1_EditingControlShowing - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows help through the base frame; EN50160ReportFrame_VisibleChanged sets
        /// BaseListboxFrame.HelpContextID to "129" each time the frame becomes visible.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.ShowHelpUsingContextIDPlugIn();
        }

        private void chkPQReport_CheckedChanged(object sender, EventArgs e)
        {
            
            try
            {
                if (chkPQReport.Checked == true)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.PQReportEnable = 1;
                    tableLayoutPanel1.Enabled = true;
                    pnlSelectReport.Enabled = true;
                    grpbxHarmonicOrder.Enabled = true;
                }
                else
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.PQReportEnable = 0;
                    tableLayoutPanel1.Enabled = false;
                    pnlSelectReport.Enabled = false;
                    grpbxHarmonicOrder.Enabled = false;                   
                }               
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "chkPQReport_CheckedChanged - On Exe: " + ex.Message);
            }
        }



        /// <summary>
        /// Stores the chosen day while the report is enabled. It runs for selections made in code
        /// as well as by the user, including FillReportType picking the placeholder and
        /// chkPQReport_CheckedChanged_1 resetting to it.
        /// </summary>
        private void cmbxWeekDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Day changes are only stored while the report is enabled.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.PQReportEnable == 1)
                {
                    // A null SelectedItem makes this line throw; the catch logs it and no flag
                    // changes.
                    string DayName = ((VelriNex.ConfigurationData.WeekDay)cmbxWeekDay.SelectedItem).DayofWeek;

                    // Exactly one day ends up with IsSelected = 1, matched by display name.
                    // FirstOrDefault gives null when no name matches, and the catch logs the
                    // exception.
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay.Where(m => m.DayofWeek == DayName).FirstOrDefault().IsSelected = 1;

                    // Every other day is cleared, including code 7, which SetUpValues leaves
                    // untouched when it clears.
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjReportWeekDay.Where(c => c.DayofWeek != DayName).ToList()
                    .ForEach(cc =>
                    {
                        cc.IsSelected = 0;
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PowerQualityEN50160-ReportFrame", "cmbxWeekDay_SelectedIndexChanged - On Exe: " + ex.Message);
            }
        }

        private void cmbxWeekDay_SelectionChangeCommitted(object sender, EventArgs e)
        {
           
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Report names may only contain letters and digits. Control keys such as backspace
                // still pass.
                if (!char.IsDigit(e.KeyChar) && !char.IsLetter(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                {
                    e.Handled = true;
                }
                   
            }
            catch(Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "textBox1_KeyPress :" + ex.Message);
            }
        }

        /// <summary>
        /// Set the Error Msg baesd no parameters needs to be validated
        /// </summary>
        /// <param name="Aflag"></param>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                // Fading is switched off so the message stays on screen.
                this.FdglblErrorMsg.FadingEnabled = false;
                if (Aflag == true)
                {
                    // For an error only the colour is set here; ValidateRecords puts the message
                    // text in afterwards.
                    this.FdglblErrorMsg.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.FdglblErrorMsg.ForeColor = System.Drawing.Color.Green;
                    // The success text comes from resources.
                    this.FdglblErrorMsg.Text = resources.GetString("PQText1");
                }
            }
            catch(Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "SetStatusMessage :" + ex.Message);
            }
        }

        /// <summary>
        /// Validates the report name when the text box loses focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            try
            {


                // The name is stored before validation, so an invalid name is still kept in the
                // configuration.
                this._panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName = textBox1.Text;
                
                    // The request names option 1 and the "EN50160" parameter and carries the typed
                    // name as the value; ValidateRecords passes it to the controller's check.
                    ValidateSingleParameter objVSP = new ValidateSingleParameter();

                    objVSP.FOptionId = 1;


                    objVSP.FParameterName = "EN50160";
                    objVSP.FUpdateVal = this.textBox1.Text;

                    int result = ValidateRecords(objVSP);

                    if (result != 0)
                    {
                        // Cancelling keeps focus in the name box until ValidateRecords returns 0.
                        e.Cancel = (result != 0);
                        textBox1.Focus();
                    }
                
            }
            catch(Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "textBox1_Validating :" + ex.Message);
            }
        }
        /// <summary>
        /// Runs on every change of the name, whether typed or set in code, and applies the same
        /// validation as textBox1_Validating; it only returns focus to the box and cannot cancel
        /// anything.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this._panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ReportName = textBox1.Text;
                
                    ValidateSingleParameter objVSP = new ValidateSingleParameter();

                    objVSP.FOptionId = 1;


                    objVSP.FParameterName = "EN50160";
                    objVSP.FUpdateVal = this.textBox1.Text;

                    int result = ValidateRecords(objVSP);

                    if (result != 0)
                    {
                        textBox1.Focus();
                    }
                
            }
            catch(Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "textBox1_TextChanged :" + ex.Message);
            }
        }
        /// <summary>
        /// Validates the given parameter and shows the result in the status label
        /// </summary>
        /// <param name="ObjVSP"></param>
        /// <returns></returns>
        private int ValidateRecords(ValidateSingleParameter ObjVSP)
        {
            // Any non-zero result is a failure code. Its text is shown in red in the status label.
            int result = _panelMeter.FObjController.ValidateRecord<ValidateSingleParameter>(ObjVSP, 45);

            // The controller call above is outside the try, so an exception from it goes to the
            // caller's catch and the status label is left as it was.
            try
            {

                if (result == 0)
                {
                    SetStatusMessage(false);
                }
                else
                {
                    SetStatusMessage(true);
                    // The message for the failure code replaces the label text after the colour
                    // turns red.
                    FdglblErrorMsg.Text = ZalviLin.ResultCodeDesc.GetResultCodeMessage(result);
                }
            }
            catch(Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "ValidateRecords :" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Handler wired to the enable box in the designer. It writes PQReportEnable, enables or
        /// disables the panels and the grid, and for a fixed profile rebinds the grid to a new list
        /// of that profile's records, setting only the column widths again.
        /// </summary>
        private void chkPQReport_CheckedChanged_1(object sender, EventArgs e)
        {
            try
            {
                List<VelriNex.ConfigurationData.HarmonicVoltage> templit1 = null;
                if (chkPQReport.Checked == true)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.PQReportEnable = 1;
                    tableLayoutPanel1.Enabled = true;
                    pnlSelectReport.Enabled = true;
                    grpbxHarmonicOrder.Enabled = true;
                    dataGridView1.Enabled = true;
                    // When ConfiguredweekDay is -2, enabling the report resets the day to the
                    // placeholder entry.
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.ConfiguredweekDay == -2)
                    {
                        // Selecting index 0 raises cmbxWeekDay_SelectedIndexChanged; since
                        // PQReportEnable is already 1 here, the placeholder becomes the selected
                        // day in the configuration.
                        cmbxWeekDay.SelectedIndex = 0;
                    }

                    // Custom (index 3) is not rebound here and keeps its current grid contents.
                    if (cmbxReportType.SelectedIndex == 0)
                    {
                        templit1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordLV.Select(lq => lq).AsEnumerable().ToList();
                        // Bound to a List here, whereas FilltableData binds an array.
                        dataGridView1.DataSource = templit1;
                        dataGridView1.Columns[0].Width = 100;
                        dataGridView1.Columns[1].Width = 160;
                    }
                    else if (cmbxReportType.SelectedIndex == 1)
                    {
                        templit1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordMV.Select(lq => lq).AsEnumerable().ToList();
                        dataGridView1.DataSource = templit1;
                        dataGridView1.Columns[0].Width = 100;
                        dataGridView1.Columns[1].Width = 160;
                    }
                    else if (cmbxReportType.SelectedIndex == 2)
                    {
                        
                        templit1 = _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListHarmonicRecordHV.Select(lq => lq).AsEnumerable().ToList();
                        dataGridView1.DataSource = templit1;
                        dataGridView1.Columns[0].Width = 100;
                        dataGridView1.Columns[1].Width = 160;
                    }

                }
                else
                {
                    // PQReportEnable is set to 0 before the day reset below, so the week-day
                    // handler stores nothing.
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.PQReportEnable = 0;
                    tableLayoutPanel1.Enabled = false;
                    pnlSelectReport.Enabled = false;
                    grpbxHarmonicOrder.Enabled = false;
                    // Disabling the report resets the day to the placeholder at index 0.
                    cmbxWeekDay.SelectedIndex = 0;
                    dataGridView1.Enabled = false;
                }


            }
            catch (Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "chkPQReport_CheckedChanged_1 :" + ex.Message);
            }
        }

        #region "Read & Apply Functions"

        /// <summary>
        /// Called on asynchronous completion for the set configuration.
        /// Picks up the status code from the asynchronous delegate call,
        /// updates the connection status form and the plug-in status.
        /// </summary>
        /// <param name="ar"></param>
        public void SetConfigurationCallBack(IAsyncResult ar)
        {
            // This runs on a worker thread. UI updates go through Invoke.
            int result = this._SetConfigurationDelegate.EndInvoke(ar);
            // Set before either status method runs, because SetFailureStatus reads it.
            FStatusCode = result;
            if (result == 0)
            {
                // SetSuccessStatus closes the modal form by setting its DialogResult.
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
            }
            else
            {
                UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
            }
            // The progress form is switched to success or failure with operation code 58, the same
            // code used by apply.
            Invoke(UpdateProgressFormDelegate, new object[] { 58 });

            // These plug-in updates run on the callback's thread, not through Invoke.
            UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
            UpdateProgressStatusPlugIn(result);

        }

        /// <summary>
        /// Shows the connection status form for an operation in progress
        /// </summary>
        /// <param name="OpnCode">Operation code of processed operation</param>
        public void SetUpProgress(int OpnCode)   
        {
            //Setting the Operation,Status and Result messages to Connection Status form
            string OperationMsg = "";
            string StatusMessage = "";
            string ResultMessage = "";
            // A new form replaces frmStatus on every call, so the callbacks update the form opened
            // for the current operation.
            frmStatus = new ConnectionStatusForm();
            // OperationTypeDescription fills the three texts for the operation code through the
            // ref arguments.
            OperationTypeDescription.SetUpProgress(OpnCode, ref OperationMsg, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMsg);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);
            // ShowDialog blocks here until the form closes; the callback's Invoke call is handled
            // inside this modal message loop, which is how SetSuccessStatus or SetFailureStatus
            // reach the open form.
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Sets the connection status form to the successful state
        /// </summary>
        /// <param name="OpnCode">Operation code of processed operation</param>
        public void SetSuccessStatus(int OpnCode)  
        {
            //Setting the Operation,Status and Result messages to Connection Status form
            string OperationMsg = "";
            string StatusMessage = "";
            string ResultMessage = "";
            OperationTypeDescription.SetUpSuccess(OpnCode, ref OperationMsg, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMsg);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            // Setting DialogResult on a form shown with ShowDialog closes it, so a success ends
            // the dialog without a click.
            frmStatus.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets the connection status form to the failed state
        /// </summary>
        /// <param name="Opncode"> Operation code of processed operation</param>
        public void SetFailureStatus(int Opncode)  
        {
            //Setting the Operation,Status and Result messages to Connection Status form
            string OperationMsg = "";
            string StatusMessage = "";
            string ResultMessage = "";
            OperationTypeDescription.SetUpFailure(Opncode, ref OperationMsg, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMsg);
            // The status text from SetUpFailure is replaced by the text for FStatusCode.
            StatusMessage = StatusMessageDescription.GetStatusMessages(FStatusCode);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);
            frmStatus.FPict.Enabled = false;
            // No DialogResult is set, so after a failure the form stays open until the user
            // presses OK.
            frmStatus.FButtonOK.Enabled = true;
        }

        /// <summary>
        /// Communication is Busy
        /// </summary>
        public void CommsBusyState(int Opncode)    
        {
            //Setting the Operation,Status and Result messages to Connection Status form
            string OperationMsg = "";
            string StatusMessage = "";
            string ResultMessage = "";

            // A fresh form is shown modally at once; no delegate is started, so nothing else
            // updates it.
            frmStatus = new ConnectionStatusForm();
            OperationTypeDescription.SetUpFailure(Opncode, ref OperationMsg, ref StatusMessage, ref ResultMessage);
            frmStatus.SetOperationMessage(OperationMsg);
            // Status 17 is shown whatever the operation code.
            StatusMessage = StatusMessageDescription.GetStatusMessages(17);
            frmStatus.SetStatusMessage(StatusMessage);
            frmStatus.SetResultMessage(ResultMessage);
            frmStatus.FPict.Enabled = false;
            frmStatus.FButtonOK.Enabled = true;
            frmStatus.ShowDialog();
        }

        /// <summary>
        /// Reads the report configuration from the meter and fills the GUI controls with the updated values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readBtn_Click_1(object sender, EventArgs e)
        {
            // Resets the plug-in progress status before any check.
            this.UpdateProgressStatusPlugIn(-1);
            
            // When the port is not available, a busy dialog is shown (status 17) and no read
            // starts.
            if (_panelMeter.FObjController.CheckComport() == false)
            {
                CommsBusyState(57);
                return;
            }


            _GetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.GetConfigurationData);
            // The read runs asynchronously with section 22. The progress dialog opens modally on
            // the UI thread and is completed later by the callback.
            _GetConfigurationDelegate.BeginInvoke(22, new AsyncCallback(this.ReadConfigurationCallBack), null);
            UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
            // SetUpProgress creates frmStatus, which the callback later updates.
            Invoke(UpdateProgressFormDelegate, new object[] { 57 });
        }

        /// <summary>
        /// Completion callback for the read, run on a worker thread. It ends the call, shows
        /// success or failure in the status form through Invoke, refills the controls after a
        /// success, then reports the meter status to the plug-in.
        /// </summary>
        public void ReadConfigurationCallBack(IAsyncResult ar)
        {
            try
            {
                int result = 0;
                // EndInvoke returns the status code, or rethrows an exception raised inside
                // GetConfigurationData, which the catch then logs.
                result = this._GetConfigurationDelegate.EndInvoke(ar);
                FStatusCode = result;

                if (result == 0)
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetSuccessStatus);
                    Invoke(UpdateProgressFormDelegate, new object[] { 57 });
                    // After a successful read, the controls are refilled from the configuration
                    // data just read.
                    Invoke(new UpdateHandler(SetUpValues));
                }
                else
                {
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetFailureStatus);
                    Invoke(UpdateProgressFormDelegate, new object[] { 57 });
                }
                UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, false, ""));
                UpdateProgressStatusPlugIn(result);

                
            }
            catch (Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "ReadConfigurationCallBack() " + ex.Message);
            }
        }

        /// <summary>
        /// Apply
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void applyBtn_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Resets the plug-in progress status before any check, as the read does.
                this.UpdateProgressStatusPlugIn(-1); 

                if (_panelMeter.FObjController.CheckComport() == false)
                {
                    // Same busy dialog as the read, with operation code 58.
                    CommsBusyState(58);
                    return;
                }

                // Access level 3 is required. Otherwise the dialog shows status 18 and nothing is
                // sent.
                if (_panelMeter.FObjController.IsConfigurationSupportedForAccessLevel(3, false) == false)
                {
                    // Set before SetFailureStatus, which turns it into the status text.
                    FStatusCode = 18;
                    SetFailureStatus(58);
                    // frmStatus here is the form from SetUpGUI or from the last operation, now
                    // filled with the failure texts.
                    frmStatus.ShowDialog();
                    return;
                }

                // Section 22 is only written when SectionStatusBeforeApplyingTar allows it.
                // Otherwise the dialog shows status 77.
                if (_panelMeter.FObjController.SectionStatusBeforeApplyingTar(22))
                {
                    _SetConfigurationDelegate = new ConfigurationDelegate(_panelMeter.FObjController.SetConfigurationData);
                    _SetConfigurationDelegate.BeginInvoke(22, new AsyncCallback(this.SetConfigurationCallBack), null);
                    UpdateProgressFormDelegate = new UpdateProgressForm(this.SetUpProgress);
                    // Invoke is called on the UI thread here, so SetUpProgress runs at once and
                    // blocks in ShowDialog until the callback closes the form or the user
                    // dismisses it.
                    Invoke(UpdateProgressFormDelegate, new object[] { 58 });
                }
                else
                {
                    FStatusCode = 77;
                    SetFailureStatus(58);
                    frmStatus.ShowDialog();
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "applyBtn_Click_1 :" + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Sets the help context and the help button each time the frame becomes visible, and
        /// resets the thread culture on every visibility change.
        /// </summary>
        private void EN50160ReportFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // The help button is only shown for meter type 4.
                BaseListboxFrame.HelpContextID = "129";
                int CurrentMeterType = _panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
                if (CurrentMeterType == 4)
                {
                    btnHelp.Visible = true;
                }
                else
                {
                    btnHelp.Visible = false;
                }
            }

            // This runs whether the frame is shown or hidden; the culture is replaced by a new
            // instance with the same name, as GridData_KeyPress does.
            System.Globalization.CultureInfo cul1 = System.Threading.Thread.CurrentThread.CurrentCulture;   // current Culture
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(cul1.Name);
        }

        /// <summary>
        /// Stores the harmonic acceptance when it parses and lies in range. Example: "2,5" becomes
        /// "2.5", parses to 2.5 and is stored; "150" shows the max message and is not stored.
        /// </summary>
        private void txtbxHarmonicsAcceptance_Validating(object sender, CancelEventArgs e)
        {
            // An empty box, or one that holds no number (a lone dot), cancels validation and keeps focus.
            float tempvalue;
            // Commas are turned into dots first, so the thousands flag never sees a comma to treat
            // as a group separator.
            if (float.TryParse(txtbxHarmonicsAcceptance.Text.Replace(",", "."), NumberStyles.Float | NumberStyles.AllowThousands, en_Culture, out tempvalue))
            {
                // Harmonic acceptance must lie between 0.1 and 100 percent, the same range as the
                // table acceptance.
                if (tempvalue < 0.1)
                {
                    MessageBox.Show(resources.GetString("RS_MinValue"));
                    e.Cancel = true;
                    txtbxHarmonicsAcceptance.Focus();
                }
                if (tempvalue > 100)
                {
                    MessageBox.Show(resources.GetString("RS_MaxValue"));
                    e.Cancel = true;
                    txtbxHarmonicsAcceptance.Focus();
                }
                // A refused value is not stored.
                if (e.Cancel)
                {
                    return;
                }
                _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FCustmAceptncHarmonicLimit = Convert.ToSingle(tempvalue);
                // Index 8 of the custom list mirrors this value, and SetUpValues reads it back
                // from there, when the custom list holds 9 entries or more.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom != null && _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom.Count > 8)
                {
                    _panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FObjListSupplyCharateristicsCustom[8].Acceptance = Convert.ToSingle(_panelMeter.FObjController.FObjConfigurationData.FObjEN50160.FCustmAceptncHarmonicLimit);
                }
            }
            else
            {
                MessageBox.Show(resources.GetString("RS_EnterValue"));
                e.Cancel = true;
                txtbxHarmonicsAcceptance.Focus();
            }
        }

        /// <summary>
        /// Key filter for the harmonic acceptance box. Unlike the table filters it has no empty-box
        /// check, so a lone '.' can be typed and is then refused by the Validating handler.
        /// </summary>
        private void txtbxHarmonicsAcceptance_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int i = (int)e.KeyChar;
                // Only digits, control keys and one '.' are accepted.
                if (i == 46)
                {
                    if ((sender as TextBox).Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false; // ok to edit
                    }
                }
                else if (!Char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '\t')
                {
                    e.Handled = true;
                }
            }
            catch(Exception ex)
            {
                Logger.Log("EN50160ReportFrame", "txtbxHarmonicsAcceptance_KeyPress() " + ex.Message);
            }
        }

        #region Designer

        /// <summary>
        /// Holds the tooltip and the fading label; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTipEventEnable;
        /// <summary>
        /// Only its layout comes from the designer; SetUpGUI adds every label and box in code.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlSelectReport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Items come from binding the report-type names in FillReportType.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxReportType;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox grpbxHarmonicOrder;
        /// <summary>
        /// Columns come from binding the harmonic records; FilltableData sets their headers, widths
        /// and read-only state.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel pnlHelp;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Status label: green with the success text, or red with the failure message set by
        /// ValidateRecords.
        /// </summary>
        private Evnevio.Components.Common.FadingLabel FdglblErrorMsg;
        /// <summary>
        /// Holds the WeekDay objects added by FillReportType, placeholder first.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxWeekDay;
        private System.Windows.Forms.Label lblWeekDays;
        private System.Windows.Forms.Label lblReportName;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSelectharmonic;
        private System.Windows.Forms.ComboBox cmbHarmoniclimit;
        /// <summary>
        /// Its CheckedChanged event is wired to chkPQReport_CheckedChanged_1.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPQReport;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblHarmonicAcceptance;
        /// <summary>
        /// Separate box for the harmonic acceptance, editable only with the custom profile.
        /// </summary>
        private System.Windows.Forms.TextBox txtbxHarmonicsAcceptance;
        private System.Windows.Forms.Label lblpercentage;

        /// <summary>
        /// Releases the component container; the controls themselves are disposed by the base
        /// Dispose through the Controls tree.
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
        /// Builds the fixed controls and applies layout from the frame's resources; the limits
        /// table gets its contents later from SetUpGUI. It wires Load, VisibleChanged, both
        /// buttons, the name box, both combos, the enable box, the harmonic acceptance box and the
        /// grid's validation and editing events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResources = new System.ComponentModel.ComponentResourceManager(typeof(EN50160ReportFrame));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTipEventEnable = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpbxHarmonicOrder = new System.Windows.Forms.GroupBox();
            this.lblpercentage = new System.Windows.Forms.Label();
            this.lblSelectharmonic = new System.Windows.Forms.Label();
            this.cmbHarmoniclimit = new System.Windows.Forms.ComboBox();
            this.txtbxHarmonicsAcceptance = new System.Windows.Forms.TextBox();
            this.lblHarmonicAcceptance = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSelectReport = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblReportName = new System.Windows.Forms.Label();
            this.lblWeekDays = new System.Windows.Forms.Label();
            this.cmbxWeekDay = new System.Windows.Forms.ComboBox();
            this.cmbxReportType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkPQReport = new System.Windows.Forms.CheckBox();
            this.pnlHelp = new System.Windows.Forms.Panel();
            this.FdglblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxHarmonicOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlSelectReport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            componentResources.ApplyResources(this.applyBtn, "applyBtn");
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // bottomPanel
            // 
            componentResources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            componentResources.ApplyResources(this.readBtn, "readBtn");
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel2);
            // 
            // toolTipEventEnable
            // 
            this.toolTipEventEnable.IsBalloon = true;
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            componentResources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipEventEnable.SetToolTip(this.btnHelp, componentResources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // grpbxHarmonicOrder
            // 
            this.grpbxHarmonicOrder.Controls.Add(this.lblpercentage);
            this.grpbxHarmonicOrder.Controls.Add(this.lblSelectharmonic);
            this.grpbxHarmonicOrder.Controls.Add(this.cmbHarmoniclimit);
            this.grpbxHarmonicOrder.Controls.Add(this.txtbxHarmonicsAcceptance);
            this.grpbxHarmonicOrder.Controls.Add(this.lblHarmonicAcceptance);
            this.grpbxHarmonicOrder.Controls.Add(this.dataGridView1);
            componentResources.ApplyResources(this.grpbxHarmonicOrder, "grpbxHarmonicOrder");
            this.grpbxHarmonicOrder.Name = "grpbxHarmonicOrder";
            this.grpbxHarmonicOrder.TabStop = false;
            // 
            // lblpercentage
            // 
            componentResources.ApplyResources(this.lblpercentage, "lblpercentage");
            this.lblpercentage.Name = "lblpercentage";
            // 
            // lblSelectharmonic
            // 
            componentResources.ApplyResources(this.lblSelectharmonic, "lblSelectharmonic");
            this.lblSelectharmonic.Name = "lblSelectharmonic";
            // 
            // cmbHarmoniclimit
            // 
            this.cmbHarmoniclimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResources.ApplyResources(this.cmbHarmoniclimit, "cmbHarmoniclimit");
            this.cmbHarmoniclimit.FormattingEnabled = true;
            this.cmbHarmoniclimit.Name = "cmbHarmoniclimit";
            this.cmbHarmoniclimit.SelectionChangeCommitted += new System.EventHandler(this.cmbHarmoniclimit_SelectedIndexChanged);
            // 
            // txtbxHarmonicsAcceptance
            // 
            componentResources.ApplyResources(this.txtbxHarmonicsAcceptance, "txtbxHarmonicsAcceptance");
            this.txtbxHarmonicsAcceptance.Name = "txtbxHarmonicsAcceptance";
            this.txtbxHarmonicsAcceptance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbxHarmonicsAcceptance_KeyPress);
            this.txtbxHarmonicsAcceptance.Validating += new System.ComponentModel.CancelEventHandler(this.txtbxHarmonicsAcceptance_Validating);
            // 
            // lblHarmonicAcceptance
            // 
            componentResources.ApplyResources(this.lblHarmonicAcceptance, "lblHarmonicAcceptance");
            this.lblHarmonicAcceptance.Name = "lblHarmonicAcceptance";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            componentResources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValidated);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // tableLayoutPanel1
            // 
            componentResources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlSelectReport
            // 
            this.pnlSelectReport.Controls.Add(this.groupBox1);
            componentResources.ApplyResources(this.pnlSelectReport, "pnlSelectReport");
            this.pnlSelectReport.Name = "pnlSelectReport";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.lblReportName);
            this.groupBox1.Controls.Add(this.lblWeekDays);
            this.groupBox1.Controls.Add(this.cmbxWeekDay);
            this.groupBox1.Controls.Add(this.cmbxReportType);
            this.groupBox1.Controls.Add(this.label1);
            componentResources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textBox1
            // 
            componentResources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Validating += new System.ComponentModel.CancelEventHandler(this.textBox1_Validating);
            // 
            // lblReportName
            // 
            componentResources.ApplyResources(this.lblReportName, "lblReportName");
            this.lblReportName.Name = "lblReportName";
            // 
            // lblWeekDays
            // 
            componentResources.ApplyResources(this.lblWeekDays, "lblWeekDays");
            this.lblWeekDays.Name = "lblWeekDays";
            // 
            // cmbxWeekDay
            // 
            this.cmbxWeekDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxWeekDay.FormattingEnabled = true;
            componentResources.ApplyResources(this.cmbxWeekDay, "cmbxWeekDay");
            this.cmbxWeekDay.Name = "cmbxWeekDay";
            this.cmbxWeekDay.SelectedIndexChanged += new System.EventHandler(this.cmbxWeekDay_SelectedIndexChanged);
            this.cmbxWeekDay.SelectionChangeCommitted += new System.EventHandler(this.cmbxWeekDay_SelectionChangeCommitted);
            // 
            // cmbxReportType
            // 
            this.cmbxReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxReportType.FormattingEnabled = true;
            componentResources.ApplyResources(this.cmbxReportType, "cmbxReportType");
            this.cmbxReportType.Name = "cmbxReportType";
            this.cmbxReportType.SelectedIndexChanged += new System.EventHandler(this.cmbxReportType_SelectedIndexChanged);
            this.cmbxReportType.SelectionChangeCommitted += new System.EventHandler(this.cmbxReportType_SelectionChangeCommitted);
            // 
            // label1
            // 
            componentResources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.grpbxHarmonicOrder);
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Controls.Add(this.pnlSelectReport);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.pnlHelp);
            componentResources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            componentResources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label2
            // 
            componentResources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkPQReport);
            componentResources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkPQReport
            // 
            componentResources.ApplyResources(this.chkPQReport, "chkPQReport");
            this.chkPQReport.Name = "chkPQReport";
            this.chkPQReport.UseVisualStyleBackColor = true;
            this.chkPQReport.CheckedChanged += new System.EventHandler(this.chkPQReport_CheckedChanged_1);
            // 
            // pnlHelp
            // 
            this.pnlHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHelp.Controls.Add(this.btnHelp);
            this.pnlHelp.Controls.Add(this.FdglblErrorMsg);
            componentResources.ApplyResources(this.pnlHelp, "pnlHelp");
            this.pnlHelp.Name = "pnlHelp";
            // 
            // FdglblErrorMsg
            // 
            componentResources.ApplyResources(this.FdglblErrorMsg, "FdglblErrorMsg");
            this.FdglblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdglblErrorMsg.ChangeRate = 5;
            this.FdglblErrorMsg.FadingEnabled = false;
            this.FdglblErrorMsg.HeightAutoResize = false;
            this.FdglblErrorMsg.Interval = 16;
            this.FdglblErrorMsg.Name = "FdglblErrorMsg";
            // 
            // EN50160ReportFrame
            // 
            componentResources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EN50160ReportFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(componentResources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.ReportFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EN50160ReportFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxHarmonicOrder.ResumeLayout(false);
            this.grpbxHarmonicOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlSelectReport.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlHelp.ResumeLayout(false);
            this.pnlHelp.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
