/*
 * Reads one day's load survey from a panel meter in this WinForms frame and shows it as a tree of
 * days and survey periods. Get Parameters fills the channel list from a 32-bit bitmask and the day
 * list, and only then enables Read Values. Read Values hands the checked channels and the day
 * index to a BackgroundWorker, which locks the meter and fetches the unit info and the loggings.
 * On completion the UI thread builds the columns, the tree roots and the snapshot file name. After
 * that, Save Snapshot writes to that file under the same lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Evnevio.Components.Common;
using JalnoDor;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using ConfigViewSPM.Common;

namespace ConfigViewSPM.Frames.Reading
{
    /// <summary>
    /// Reads the load survey (data logging) of one day from the panel meter: Get Parameters reads
    /// which channels the meter logs and how many days it holds; Read Values reads the chosen
    /// channels of the chosen day in the background (Stop ends the read after the channel being
    /// read) and shows one row a survey period under the day. The values read are saved as a
    /// snapshot in the plug-in directory.
    /// </summary>
    public class LoadSurveyReadingFrame : BaseReadingFrame
    {
        #region Members
        private GroupBox selectionGbx;
        private Label dayLbl;
        private ComboBox dayCbo;
        private Label parametersLbl;
        private CheckedListBox parametersClb;
        private Button btnRefresh;
        private Button readValuesBtn;
        private Button stopReadingBtn;
        private Button saveSnapshotBtn;
        /// <summary>
        /// Used for every status message: errors in red, a successful read in green.
        /// </summary>
        private FadingLabel readingErrorFLl;
        private FadingLabel saveSnapshotFLl;
        private TreeListView loadSurveyTlw;
        private ToolTip toolTip;
        /// <summary>
        /// Hides the snapshot label once; its 10000 ms interval is set in InitializeComponent.
        /// </summary>
        private Timer saveSnapshotLabelTmr;
        private BackgroundWorker readWorker;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Locked by both the worker read and the snapshot save, so the two never use the meter at
        /// the same time.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Holds only the bare resource name until BuildFilename replaces it with a full path after
        /// a successful read; Save Snapshot is enabled only after that.
        /// </summary>
        private string _fullPathFileName = Properties.Resources.LoadSurveyFilename;
        /// <summary>
        /// Written on the worker thread in readWorker_DoWork and read on the UI thread in
        /// readWorker_RunWorkerCompleted.
        /// </summary>
        private MBS_o_CommEnergyPowerUnitInfo _readingUnitInfo = null;
        #endregion

        public LoadSurveyReadingFrame(PanelMeter panelMeter)
        {
            _panelMeter = panelMeter;
            InitializeComponent();
            // Day objects expand, and their records become the child rows.
            loadSurveyTlw.CanExpandGetter = new TreeListView.CanExpandGetterDelegate(CanExpand);
            loadSurveyTlw.ChildrenGetter = new TreeListView.ChildrenGetterDelegate(GetChildren);
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);
            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;
            ResumeLayout();
        }

        private static bool CanExpand(object model)
        {
            return model is LoadSurveyDate;
        }

        private static IEnumerable GetChildren(object model)
        {
            // The cast relies on CanExpand having accepted the model as a LoadSurveyDate.
            return ((LoadSurveyDate)model).LoadSurveyRecords;
        }

        private void ShowMessage(string text, Color color)
        {
            readingErrorFLl.Text = text;
            readingErrorFLl.ForeColor = color;
            readingErrorFLl.Visible = true;
        }

        /// <summary>
        /// Reads the logged channels and the days stored from the meter and offers them; with no
        /// channel logged there is nothing to read.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Clearing first means a failed or empty read leaves both lists empty and Read Values
            // disabled.
            readingErrorFLl.Visible = false;
            dayCbo.Items.Clear();
            parametersClb.Items.Clear();
            readValuesBtn.Enabled = false;
            try
            {
                _panelMeter.ReadDataLoggingConfigParams();
                MBS_o_DataLoggingConfigParam config = _panelMeter.DataLoggingConfigParam;
                for (int channel = 0; channel < 32; channel++)
                {
                    // Bit n set means channel n is logged; a mask of 0x5 adds channels 0 and 2,
                    // both checked. The channel number is cast straight to the enum.
                    if ((config.ParameterBitmask & (1 << channel)) != 0)
                    {
                        parametersClb.Items.Add(new LoggParamHelper((MBS_o_GlobalDeclaration.DataLoggingParams)channel), true);
                    }
                }
                if (parametersClb.Items.Count == 0)
                {
                    ShowMessage(Properties.Resources.NoLoadSurveyDataAvailable, Color.Red);
                    // Returning here keeps Read Values disabled.
                    return;
                }
                // Index 0 is today and index n is n days back; DaysAvailable 3 lists today and the
                // two days before. Math.Max still lists today when DaysAvailable is 0.
                for (int day = 0; day < Math.Max(1, config.DaysAvailable); day++)
                {
                    dayCbo.Items.Add(DateTime.Today.AddDays(-day).ToShortDateString());
                }
                // Ensures SelectedIndex is never -1 when a read starts, because it is passed as
                // the day argument.
                dayCbo.SelectedIndex = 0;
                readValuesBtn.Enabled = true;
            }
            catch (Exception exception)
            {
                ShowMessage(exception.Message, Color.Red);
            }
        }

        private void readValuesBtn_Click(object sender, EventArgs e)
        {
            List<MBS_o_GlobalDeclaration.DataLoggingParams> parameters = new List<MBS_o_GlobalDeclaration.DataLoggingParams>();
            foreach (LoggParamHelper parameter in parametersClb.CheckedItems)
            {
                parameters.Add(parameter.LoggParam);
            }
            // A click with no channel checked, or while a read is still running, does nothing.
            if (parameters.Count == 0 || readWorker.IsBusy)
            {
                return;
            }
            readingErrorFLl.Visible = false;
            readValuesBtn.Enabled = false;
            saveSnapshotBtn.Enabled = false;
            stopReadingBtn.Enabled = true;
            // Clears any earlier Stop so it cannot end the new read.
            _panelMeter.StopLSReading = false;
            // RunWorkerAsync takes a single object, so channels and day travel in an array. The
            // day index is read here on the UI thread because DoWork must not touch controls.
            readWorker.RunWorkerAsync(new object[] { parameters, dayCbo.SelectedIndex });
        }

        private void stopReadingBtn_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the worker keeps running until GetDataLoggings returns, and
            // completion is then handled as usual.
            _panelMeter.StopLSReading = true;
        }

        private void readWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arguments = (object[])e.Argument;
            List<MBS_o_GlobalDeclaration.DataLoggingParams> parameters = (List<MBS_o_GlobalDeclaration.DataLoggingParams>)arguments[0];
            lock (_panelMeter)
            {
                _readingUnitInfo = _panelMeter.GetReadingEnergyPowerUnitInfo();
                // Uses the SIP from the configuration read by Get Parameters, so that read must
                // come first.
                e.Result = _panelMeter.GetDataLoggings(parameters, (int)arguments[1], _panelMeter.DataLoggingConfigParam.SIP);
            }
        }

        /// <summary>
        /// Shows the survey read: one column a channel, one row a survey period under its day.
        /// </summary>
        private void readWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Buttons are restored on every outcome, but Save Snapshot is enabled only on success
            // further down.
            stopReadingBtn.Enabled = false;
            readValuesBtn.Enabled = true;
            if (e.Error != null)
            {
                ShowMessage(e.Error.Message, Color.Red);
                return;
            }
            List<MBS_o_DataLoggingCompleteInfo> dataLoggings = (List<MBS_o_DataLoggingCompleteInfo>)e.Result;
            // Keeps only days whose first channel has at least one period value; if three days
            // come back and one is empty, two roots are shown.
            List<MBS_o_DataLoggingCompleteInfo> withValues = dataLoggings.FindAll(day => day.ParamValues.Count > 0 && day.ParamValues[0].SipValues.Count > 0);
            if (withValues.Count == 0)
            {
                ShowMessage(Properties.Resources.NoLoadSurveyDataAvailable, Color.Red);
                return;
            }
            try
            {
                LoadSurvey loadSurvey = new LoadSurvey(withValues, _readingUnitInfo.ReadingEnergyUnit, _readingUnitInfo.IsReadingUnitSupported);
                // Columns come from the first day's channels, so every day is expected to carry
                // the same channels in the same order.
                ShowColumns(withValues[0].ParamValues);
                loadSurveyTlw.Roots = loadSurvey.LoadSurveyDates;
                loadSurveyTlw.ExpandAll();

                // The file name is rebuilt after each successful read, so the tooltip and the save
                // use the current meter's serial number.
                BuildFilename();
                toolTip.SetToolTip(saveSnapshotBtn, string.Format(Properties.Resources.SaveSnapshotTooltip, _fullPathFileName));
                ShowMessage(Properties.Resources.LoadSurveyReadSuccessful + " " + DateTime.Now, Color.Green);
                saveSnapshotBtn.Enabled = true;
            }
            catch (Exception exception)
            {
                ShowMessage(exception.Message, Color.Red);
            }
        }

        /// <summary>The time column, then one column a channel read, showing its LoadSurveyRecord property.</summary>
        private void ShowColumns(List<MBS_o_DataLoggingParamInfo> paramValues)
        {
            // Both collections are cleared so columns from an earlier read with other channels do
            // not linger.
            loadSurveyTlw.Columns.Clear();
            loadSurveyTlw.AllColumns.Clear();
            OLVColumn timeColumn = new OLVColumn();
            // Each row shows its Date property in this column.
            timeColumn.AspectName = "Date";
            timeColumn.Text = Properties.Resources.HistoryTimeCaption;
            timeColumn.Width = 130;
            loadSurveyTlw.AllColumns.Add(timeColumn);
            loadSurveyTlw.Columns.Add(timeColumn);
            foreach (MBS_o_DataLoggingParamInfo paramInfo in paramValues)
            {
                OLVColumn column = new OLVColumn();
                // The tree reads each cell through this property name on the row object.
                column.AspectName = RecordProperty(paramInfo.ParamType);
                column.Text = LoggParamHelper.ToString(paramInfo.ParamType);
                column.TextAlign = HorizontalAlignment.Right;
                column.Width = 110;
                loadSurveyTlw.AllColumns.Add(column);
                loadSurveyTlw.Columns.Add(column);
            }
        }

        /// <summary>The LoadSurveyRecord property that holds a channel's value.</summary>
        private static string RecordProperty(MBS_o_GlobalDeclaration.DataLoggingParams param)
        {
            // Only these enum members differ from their property names. Any other channel must
            // have a LoadSurveyRecord property named exactly like the enum member.
            switch (param)
            {
                case MBS_o_GlobalDeclaration.DataLoggingParams.VoltageRPhase: return "RPhaseVoltage";
                case MBS_o_GlobalDeclaration.DataLoggingParams.VoltageYPhase: return "YPhaseVoltage";
                case MBS_o_GlobalDeclaration.DataLoggingParams.VoltageBPhase: return "BPhaseVoltage";
                case MBS_o_GlobalDeclaration.DataLoggingParams.CurrentRPhase: return "RPhaseLineCurrent";
                case MBS_o_GlobalDeclaration.DataLoggingParams.CurrentYPhase: return "YPhaseLineCurrent";
                case MBS_o_GlobalDeclaration.DataLoggingParams.CurrentBPhase: return "BPhaseLineCurrent";
                case MBS_o_GlobalDeclaration.DataLoggingParams.PowerFactorRPhase: return "RPhasePF";
                case MBS_o_GlobalDeclaration.DataLoggingParams.PowerFactorYPhase: return "YPhasePF";
                case MBS_o_GlobalDeclaration.DataLoggingParams.PowerFactorBPhase: return "BPhasePF";
                case MBS_o_GlobalDeclaration.DataLoggingParams.Couter1: return "Counter1";
                case MBS_o_GlobalDeclaration.DataLoggingParams.Couter2: return "Counter2";
                default: return param.ToString();
            }
        }

        /// <summary>
        /// "LoadServey.xml" with serial 1234 becomes "LoadServey(1234).xml" in the plug-in
        /// directory; without a serial number the meter's caption is used.
        /// </summary>
        private void BuildFilename()
        {
            string serialNumber = _panelMeter.GetSerialNumber();
            if (serialNumber == null)
            {
                // Falls back to the caption of the meter frame that owns this frame's tree node.
                serialNumber = MainFrame.GetMeterFrame(this.treeNode).Caption;
            }
            string baseName = Properties.Resources.LoadSurveyFilename;
            // The text is inserted before the last dot, so the extension stays at the end.
            _fullPathFileName = Path.Combine(MainFrame.GetPlugInDirectory(),
                                             baseName.Insert(baseName.LastIndexOf('.'), string.Format("({0})", serialNumber)));
        }

        private void saveSnapshotBtn_Click(object sender, EventArgs e)
        {
            lock (_panelMeter)
            {
                _panelMeter.SaveDataLoggReadingValues(XmlFileHelper.SaveMode.SnapShot, _fullPathFileName);
                saveSnapshotFLl.Text = string.Format(Properties.Resources.SaveSnapshotText, DateTime.Now.ToString());
                saveSnapshotFLl.Visible = true;
                // Turning the timer off and on restarts it, so the label stays for a full interval
                // after the latest save.
                saveSnapshotLabelTmr.Enabled = false;
                saveSnapshotLabelTmr.Enabled = true;
            }
        }

        private void saveSnapshotLabelTmr_Tick(object sender, EventArgs e)
        {
            // Stopping the timer on the first tick makes it fire only once per save.
            saveSnapshotFLl.Visible = false;
            saveSnapshotLabelTmr.Enabled = false;
        }

        #region Designer Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Read Values, Stop and Save Snapshot start disabled, which enforces the order Get
        /// Parameters, Read Values, then Save Snapshot.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.selectionGbx = new System.Windows.Forms.GroupBox();
            this.dayLbl = new System.Windows.Forms.Label();
            this.dayCbo = new System.Windows.Forms.ComboBox();
            this.parametersLbl = new System.Windows.Forms.Label();
            this.parametersClb = new System.Windows.Forms.CheckedListBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.readValuesBtn = new System.Windows.Forms.Button();
            this.stopReadingBtn = new System.Windows.Forms.Button();
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.saveSnapshotFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.loadSurveyTlw = new BrightIdeasSoftware.TreeListView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.readWorker = new System.ComponentModel.BackgroundWorker();
            this.contentPanel.SuspendLayout();
            this.selectionGbx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadSurveyTlw)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.loadSurveyTlw);
            this.contentPanel.Controls.Add(this.selectionGbx);
            // 
            // selectionGbx
            // 
            this.selectionGbx.Controls.Add(this.dayLbl);
            this.selectionGbx.Controls.Add(this.dayCbo);
            this.selectionGbx.Controls.Add(this.parametersLbl);
            this.selectionGbx.Controls.Add(this.parametersClb);
            this.selectionGbx.Controls.Add(this.btnRefresh);
            this.selectionGbx.Controls.Add(this.readValuesBtn);
            this.selectionGbx.Controls.Add(this.stopReadingBtn);
            this.selectionGbx.Controls.Add(this.saveSnapshotBtn);
            this.selectionGbx.Controls.Add(this.saveSnapshotFLl);
            this.selectionGbx.Controls.Add(this.readingErrorFLl);
            this.selectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectionGbx.Location = new System.Drawing.Point(0, 0);
            this.selectionGbx.Name = "selectionGbx";
            this.selectionGbx.Size = new System.Drawing.Size(576, 130);
            this.selectionGbx.TabIndex = 0;
            this.selectionGbx.TabStop = false;
            // 
            // dayLbl
            // 
            this.dayLbl.AutoSize = true;
            this.dayLbl.Location = new System.Drawing.Point(6, 16);
            this.dayLbl.Name = "dayLbl";
            this.dayLbl.Size = new System.Drawing.Size(29, 13);
            this.dayLbl.TabIndex = 0;
            this.dayLbl.Text = "Day:";
            // 
            // dayCbo
            // 
            this.dayCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayCbo.Location = new System.Drawing.Point(74, 13);
            this.dayCbo.Name = "dayCbo";
            this.dayCbo.Size = new System.Drawing.Size(127, 21);
            this.dayCbo.TabIndex = 1;
            // 
            // parametersLbl
            // 
            this.parametersLbl.AutoSize = true;
            this.parametersLbl.Location = new System.Drawing.Point(6, 42);
            this.parametersLbl.Name = "parametersLbl";
            this.parametersLbl.Size = new System.Drawing.Size(63, 13);
            this.parametersLbl.TabIndex = 2;
            this.parametersLbl.Text = "Parameters:";
            // 
            // parametersClb
            // 
            this.parametersClb.CheckOnClick = true;
            this.parametersClb.Location = new System.Drawing.Point(74, 40);
            this.parametersClb.Name = "parametersClb";
            this.parametersClb.Size = new System.Drawing.Size(223, 64);
            this.parametersClb.TabIndex = 3;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(207, 11);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(90, 23);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.Text = "Get &Parameters";
            this.toolTip.SetToolTip(this.btnRefresh, "Get the logged parameters and days from the meter");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // readValuesBtn
            // 
            this.readValuesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.readValuesBtn.Enabled = false;
            this.readValuesBtn.Location = new System.Drawing.Point(288, 11);
            this.readValuesBtn.Name = "readValuesBtn";
            this.readValuesBtn.Size = new System.Drawing.Size(90, 23);
            this.readValuesBtn.TabIndex = 5;
            this.readValuesBtn.Text = "&Read Values";
            this.toolTip.SetToolTip(this.readValuesBtn, "Read the load survey of the chosen day from the meter");
            this.readValuesBtn.UseVisualStyleBackColor = true;
            this.readValuesBtn.Click += new System.EventHandler(this.readValuesBtn_Click);
            // 
            // stopReadingBtn
            // 
            this.stopReadingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.stopReadingBtn.Enabled = false;
            this.stopReadingBtn.Location = new System.Drawing.Point(384, 11);
            this.stopReadingBtn.Name = "stopReadingBtn";
            this.stopReadingBtn.Size = new System.Drawing.Size(90, 23);
            this.stopReadingBtn.TabIndex = 6;
            this.stopReadingBtn.Text = "S&top";
            this.stopReadingBtn.UseVisualStyleBackColor = true;
            this.stopReadingBtn.Click += new System.EventHandler(this.stopReadingBtn_Click);
            // 
            // saveSnapshotBtn
            // 
            this.saveSnapshotBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotBtn.Enabled = false;
            this.saveSnapshotBtn.Location = new System.Drawing.Point(480, 11);
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.saveSnapshotBtn.Size = new System.Drawing.Size(90, 23);
            this.saveSnapshotBtn.TabIndex = 7;
            this.saveSnapshotBtn.Text = "Save &Snapshot";
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // saveSnapshotFLl
            // 
            this.saveSnapshotFLl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = 2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = true;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.Location = new System.Drawing.Point(354, 40);
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            this.saveSnapshotFLl.Size = new System.Drawing.Size(216, 13);
            this.saveSnapshotFLl.TabIndex = 8;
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
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(3, 111);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(570, 16);
            this.readingErrorFLl.TabIndex = 9;
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // loadSurveyTlw
            // 
            this.loadSurveyTlw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadSurveyTlw.FullRowSelect = true;
            this.loadSurveyTlw.GridLines = true;
            this.loadSurveyTlw.Location = new System.Drawing.Point(0, 130);
            this.loadSurveyTlw.Name = "loadSurveyTlw";
            this.loadSurveyTlw.Size = new System.Drawing.Size(576, 278);
            this.loadSurveyTlw.TabIndex = 1;
            this.loadSurveyTlw.UseCompatibleStateImageBehavior = false;
            this.loadSurveyTlw.View = System.Windows.Forms.View.Details;
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            this.saveSnapshotLabelTmr.Tick += new System.EventHandler(this.saveSnapshotLabelTmr_Tick);
            // 
            // readWorker
            // 
            this.readWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.readWorker_DoWork);
            this.readWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.readWorker_RunWorkerCompleted);
            // 
            // LoadSurveyReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Load Survey";
            this.Name = "LoadSurveyReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Reading_Child;
            this.contentPanel.ResumeLayout(false);
            this.selectionGbx.ResumeLayout(false);
            this.selectionGbx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadSurveyTlw)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
