/*
 * Shows a grid of meter events with five check columns per event and turns it into an event
 * configuration. Clear builds the rows from the global product data. Rows come from the version's
 * supported definitions matched against the data filter's event list. A cell whose supported flag
 * is false is locked and greyed, and the enabled definitions then set the ticks. The constructor
 * calls Clear, so rows exist before LoadConfig overlays a passed configuration by event code or
 * SaveConfig reads every row back into a new definition array. Five select-all boxes change only
 * unlocked cells, and the Next and Previous buttons hand control to the shared navigation code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using GBHeatMeters.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;

namespace GBHeatMeters.Frames.Configuration
{
    /// <summary>
    /// Wizard page that builds one grid row per supported event of the selected meter version, with
    /// a check column for each event option.
    /// </summary>
    public class Config_EventsFrame : BaseConfigFrame, IGbsmHeatEventsConfigFrame
    {
        /// <summary>
        /// The meter created here is replaced in the constructor by the one taken from the panel
        /// meter frame passed in.
        /// </summary>
        PanelMeter panelMeter = new PanelMeter();

        private MainFrame _mainFrame;
        /// <summary>
        /// A new instance is made on each Clear call and is used there only to fetch the version's
        /// events.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Holds the events fetched for the selected version by the last Clear call. The first loop
        /// in Clear converts each EventId to an integer to match it against the supported
        /// definitions.
        /// </summary>
        private List<EventsSupported> eventslist;

        /// <summary>
        /// The panel meter is taken from the frame before the grid is built. Clear() runs last
        /// because it needs the grid that InitializeComponent creates.
        /// </summary>
        public Config_EventsFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            this._mainFrame = mainFrame;
            this.panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            Clear();
        }


        /// <summary>
        /// A value of 0 locks the cell and greys it, and nothing shown ever unlocks it again.
        /// Clear() empties the rows before rebuilding, so each rebuild starts with fresh unlocked
        /// cells.
        /// </summary>
        private void EnableDisableGridCell(int colIdx, int rowIdx, int value)
        {
            if (value == 0)
            {
                grdvwEventsConfiguration[colIdx, rowIdx].ReadOnly = true;
                grdvwEventsConfiguration[colIdx, rowIdx].Style.BackColor = System.Drawing.Color.WhiteSmoke;
            }
            // The value is stored as a bool, so SaveConfig can cast every check cell with (bool).
            // A cell that is never given a value would hold null and make that cast throw.
            grdvwEventsConfiguration[colIdx, rowIdx].Value = value == 1;
        }
        /// <summary>
        /// Sets only the tick. ReadOnly and the grey back colour from EnableDisableGridCell are
        /// left as they are, so this works on rows that already exist.
        /// </summary>
        private void CheckUncheckGridCell(int colIdx, int rowIdx, int value)
        {
            grdvwEventsConfiguration[colIdx, rowIdx].Value = value == 1;
        }

        private void Config_EventsFrame_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Rebuilds the grid from the global product data for the selected version: first the rows,
        /// then the enabled flags.
        /// </summary>
        public void Clear()
        {
            ObjDataFilter = new DataFilter();

            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // This reference number picks which version's event list GetGBSMEventsSupported
            // returns.
            int versionRefId = globalData.selectedversionrefno;

            // The lookup result is copied into a list so it can be indexed and counted during the
            // matching loop.
            eventslist = new List<EventsSupported>(ObjDataFilter.GetGBSMEventsSupported(versionRefId));
            this.grdvwEventsConfiguration.Rows.Clear();


            // The supported list from the version decides which rows exist and in what order: one
            // row per supported definition whose code also appears in the version's events list.
            // Codes missing from either side get no row, and a code repeated in the supported list
            // adds a duplicate row.
            foreach (EvtDefinition defEvt in globalData.SupportedEventsConfig.Events)
            {
                for (int ii = 0; ii < eventslist.Count(); ii++)
                {
                    // Matching is on integer values. For example, an EventId that converts to 5
                    // pairs with a definition whose EventCode has the enum value 5, and that row's
                    // code cell then holds "5".
                    if (Convert.ToInt32(eventslist[ii].EventId) == (int)defEvt.EventCode)
                    {
                        // Rows.Add returns the index of the new row, and every cell write for this
                        // event uses that index.
                        int rr = grdvwEventsConfiguration.Rows.Add();
                        grdvwEventsConfiguration[ColEvtCode.Index, rr].Value = eventslist[ii].EventId.ToString();
                        grdvwEventsConfiguration[colEvents.Index, rr].Value = eventslist[ii].EventDescription;

                        // A supported flag of true leaves the cell unlocked and also ticks it. It
                        // stays ticked unless the enabled list below unticks it, so an event
                        // missing from the enabled list keeps all of its supported options ticked.
                        EnableDisableGridCell(colHANAlarm.Index, rr, defEvt.NotifyHan ? 1 : 0);
                        EnableDisableGridCell(colWANAlarm.Index, rr, defEvt.NotifyWan ? 1 : 0);
                        EnableDisableGridCell(colEventsLog.Index, rr, defEvt.LogEvent ? 1 : 0);
                        EnableDisableGridCell(colSupplyControl.Index, rr, defEvt.DisconnectSupply ? 1 : 0);
                        EnableDisableGridCell(colWarning.Index, rr, defEvt.Warning ? 1 : 0);
                        // Stops at the first matching entry in eventslist, so each supported
                        // definition adds at most one row even if its code appears twice in that
                        // list.
                        break;
                    }
                }
            }

            // The enabled list only sets check states on rows that already exist, so it must run
            // after the rows are built. Enabled codes with no row are ignored, and for a
            // duplicated code only the first matching row is updated.
            foreach (EvtDefinition defEvt in globalData.EnbaledEventsConfig.Events)
            {
                // The grid has AllowUserToAddRows set to false, so there is no blank new-row at
                // the end and Rows.Count equals the number of event rows. This keeps the code
                // cell's Value non-null here and in LoadConfig and SaveConfig.
                for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
                {
                    // The code column holds the EventId as a string, set in the first loop, so it
                    // is parsed back to compare with the enum's integer value.
                    if (Convert.ToInt32(grdvwEventsConfiguration[ColEvtCode.Index, ii].Value.ToString()) == (int)defEvt.EventCode)
                    {
                        CheckUncheckGridCell(colHANAlarm.Index, ii, defEvt.NotifyHan ? 1 : 0);
                        CheckUncheckGridCell(colWANAlarm.Index, ii, defEvt.NotifyWan ? 1 : 0);
                        CheckUncheckGridCell(colEventsLog.Index, ii, defEvt.LogEvent ? 1 : 0);
                        CheckUncheckGridCell(colSupplyControl.Index, ii, defEvt.DisconnectSupply ? 1 : 0);
                        CheckUncheckGridCell(colWarning.Index, ii, defEvt.Warning ? 1 : 0);
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Writes all five flags of each matching row, including locked cells, because
        /// CheckUncheckGridCell does not check ReadOnly.
        /// </summary>
        public void LoadConfig(EvtConfiguration eventsconfig)
        {
            try
            {
                // A null or empty configuration leaves the grid as Clear() left it instead of
                // unticking every box.
                if (eventsconfig == null || eventsconfig.Events == null || eventsconfig.Events.Length == 0)
                {
                    return;
                }

                foreach (EvtDefinition defEvt in eventsconfig.Events)
                {
                    // Only the first row with a matching code is updated, and codes with no row
                    // are skipped without any error.
                    for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
                    {
                        if (Convert.ToInt32(grdvwEventsConfiguration[ColEvtCode.Index, ii].Value.ToString()) == (int)defEvt.EventCode)
                        {
                            CheckUncheckGridCell(colHANAlarm.Index, ii, defEvt.NotifyHan ? 1 : 0);
                            CheckUncheckGridCell(colWANAlarm.Index, ii, defEvt.NotifyWan ? 1 : 0);
                            CheckUncheckGridCell(colEventsLog.Index, ii, defEvt.LogEvent ? 1 : 0);
                            CheckUncheckGridCell(colSupplyControl.Index, ii, defEvt.DisconnectSupply ? 1 : 0);
                            CheckUncheckGridCell(colWarning.Index, ii, defEvt.Warning ? 1 : 0);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user with an "EVENTS : " prefix and not passed to
                // the caller. Rows updated before the failure keep their new ticks.
                MessageBox.Show("EVENTS : " + ex.Message.ToString());
            }
        }
        public bool SaveConfig(EvtConfiguration eventsconfig, DateTime activationTime, uint issuerId)
        {

            // A null target is rejected before any row is read. The method otherwise always
            // returns true; a bad cell value throws instead.
            if (eventsconfig == null)
            {
                throw new ArgumentNullException("eventsconfig");
            }

            List<EvtDefinition> listEvents = new List<EvtDefinition>();

            // Every row is written out, including cells locked as read-only, so the saved array
            // has the same length and order as the grid. Any events the config already held are
            // replaced, not merged.
            for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
            {
                // A fresh definition is made for each row, so no values carry over from the events
                // the config held before.
                EvtDefinition objEvent = new EvtDefinition();

                // The code text is read back through int and then narrowed to ushort before
                // becoming the enum. A code above 65535 would wrap around silently, for example
                // 65537 becomes 1.
                objEvent.EventCode = (NorriLia.Interpretation.ZSep.ZbEventCode)((ushort)int.Parse(grdvwEventsConfiguration[ColEvtCode.Index, ii].Value.ToString()));
                // The unboxing casts work because Clear gives every check cell a bool, and the
                // select-all handlers also store bools.
                objEvent.NotifyHan = (bool)(grdvwEventsConfiguration[colHANAlarm.Index, ii].Value);
                objEvent.NotifyWan = (bool)(grdvwEventsConfiguration[colWANAlarm.Index, ii].Value);
                objEvent.LogEvent = (bool)(grdvwEventsConfiguration[colEventsLog.Index, ii].Value);
                objEvent.DisconnectSupply = (bool)(grdvwEventsConfiguration[colSupplyControl.Index, ii].Value);
                objEvent.Warning = (bool)(grdvwEventsConfiguration[colWarning.Index, ii].Value);

                listEvents.Add(objEvent);
            }

            // Events is assigned only after every row has been read, so a cast or parse that
            // throws partway leaves the config's previous array in place.
            eventsconfig.Events = listEvents.ToArray();
            return true;
        }

        /// <summary>
        /// The frame is passed on as its events-config interface so the navigation code can read
        /// the selections when moving forward.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, (IGbsmHeatEventsConfigFrame)this);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Unlike Next, only the tree node is passed, so the frame's selections are not handed
            // on when going back.
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void chkbxAllEventLog_CheckedChanged(object sender, EventArgs e)
        {
            for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
            {
                // Read-only cells are cells the meter version does not support, so the select-all
                // boxes leave them unchecked. The same rule applies to the other four select-all
                // handlers.
                if (!grdvwEventsConfiguration[colEventsLog.Index, ii].ReadOnly)
                {
                    // Stores the check box's bool, which keeps the cast in SaveConfig working.
                    // Unchecking the box clears every unlocked cell in the column, including ticks
                    // that came from the enabled list or LoadConfig.
                    grdvwEventsConfiguration[colEventsLog.Index, ii].Value = chkbxAllEventLog.Checked;
                }
            }
        }

        private void chkbxAllHanAlarm_CheckedChanged(object sender, EventArgs e)
        {
            for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
            {
                // Same rule for the HAN alarm column: locked cells keep the false value that Clear
                // gave them.
                if (!grdvwEventsConfiguration[colHANAlarm.Index, ii].ReadOnly)
                {
                    grdvwEventsConfiguration[colHANAlarm.Index, ii].Value = chkbxAllHanAlarm.Checked;
                }
            }
        }

        private void chkbxAllWanAlarm_CheckedChanged(object sender, EventArgs e)
        {
            for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
            {
                // Same rule for the WAN alarm column.
                if (!grdvwEventsConfiguration[colWANAlarm.Index, ii].ReadOnly)
                {
                    grdvwEventsConfiguration[colWANAlarm.Index, ii].Value = chkbxAllWanAlarm.Checked;
                }
            }
        }

        private void chkbxAllSupplyControl_CheckedChanged(object sender, EventArgs e)
        {
            for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
            {
                // Same rule for the supply control column.
                if (!grdvwEventsConfiguration[colSupplyControl.Index, ii].ReadOnly)
                {
                    grdvwEventsConfiguration[colSupplyControl.Index, ii].Value = chkbxAllSupplyControl.Checked;
                }
            }
        }

        private void chkbxAllWarning_CheckedChanged(object sender, EventArgs e)
        {
            for (int ii = 0; ii < grdvwEventsConfiguration.Rows.Count; ii++)
            {
                // Same rule for the warning column.
                if (!grdvwEventsConfiguration[colWarning.Index, ii].ReadOnly)
                {
                    grdvwEventsConfiguration[colWarning.Index, ii].Value = chkbxAllWarning.Checked;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it
            // exists. The base class then disposes the rest of the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_EventsFrame));
            this.grpbxEventsConfiguration = new System.Windows.Forms.GroupBox();
            this.chkbxAllWarning = new System.Windows.Forms.CheckBox();
            this.chkbxAllSupplyControl = new System.Windows.Forms.CheckBox();
            this.chkbxAllWanAlarm = new System.Windows.Forms.CheckBox();
            this.chkbxAllHanAlarm = new System.Windows.Forms.CheckBox();
            this.chkbxAllEventLog = new System.Windows.Forms.CheckBox();
            this.grdvwEventsConfiguration = new System.Windows.Forms.DataGridView();
            this.nextBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.ColEvtCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEvents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEventsLog = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colHANAlarm = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colWANAlarm = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSupplyControl = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colWarning = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxEventsConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwEventsConfiguration)).BeginInit();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(2161, 9);
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Size = new System.Drawing.Size(748, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Location = new System.Drawing.Point(2043, 9);
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxEventsConfiguration);
            this.contentPanel.Size = new System.Drawing.Size(748, 647);
            this.contentPanel.TabIndex = 0;
            // 
            // grpbxEventsConfiguration
            // 
            this.grpbxEventsConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpbxEventsConfiguration.Controls.Add(this.chkbxAllWarning);
            this.grpbxEventsConfiguration.Controls.Add(this.chkbxAllSupplyControl);
            this.grpbxEventsConfiguration.Controls.Add(this.chkbxAllWanAlarm);
            this.grpbxEventsConfiguration.Controls.Add(this.chkbxAllHanAlarm);
            this.grpbxEventsConfiguration.Controls.Add(this.chkbxAllEventLog);
            this.grpbxEventsConfiguration.Controls.Add(this.grdvwEventsConfiguration);
            this.grpbxEventsConfiguration.Location = new System.Drawing.Point(5, 15);
            this.grpbxEventsConfiguration.Name = "grpbxEventsConfiguration";
            this.grpbxEventsConfiguration.Size = new System.Drawing.Size(725, 514);
            this.grpbxEventsConfiguration.TabIndex = 0;
            this.grpbxEventsConfiguration.TabStop = false;
            this.grpbxEventsConfiguration.Text = "Events Configuration";
            // 
            // chkbxAllWarning
            // 
            this.chkbxAllWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAllWarning.AutoSize = true;
            this.chkbxAllWarning.Location = new System.Drawing.Point(628, 20);
            this.chkbxAllWarning.Name = "chkbxAllWarning";
            this.chkbxAllWarning.Size = new System.Drawing.Size(66, 17);
            this.chkbxAllWarning.TabIndex = 5;
            this.chkbxAllWarning.Text = "Warning";
            this.chkbxAllWarning.UseVisualStyleBackColor = true;
            this.chkbxAllWarning.CheckedChanged += new System.EventHandler(this.chkbxAllWarning_CheckedChanged);
            // 
            // chkbxAllSupplyControl
            // 
            this.chkbxAllSupplyControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAllSupplyControl.AutoSize = true;
            this.chkbxAllSupplyControl.Location = new System.Drawing.Point(524, 20);
            this.chkbxAllSupplyControl.Name = "chkbxAllSupplyControl";
            this.chkbxAllSupplyControl.Size = new System.Drawing.Size(94, 17);
            this.chkbxAllSupplyControl.TabIndex = 3;
            this.chkbxAllSupplyControl.Text = "Supply Control";
            this.chkbxAllSupplyControl.UseVisualStyleBackColor = true;
            this.chkbxAllSupplyControl.CheckedChanged += new System.EventHandler(this.chkbxAllSupplyControl_CheckedChanged);
            // 
            // chkbxAllWanAlarm
            // 
            this.chkbxAllWanAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAllWanAlarm.AutoSize = true;
            this.chkbxAllWanAlarm.Location = new System.Drawing.Point(433, 20);
            this.chkbxAllWanAlarm.Name = "chkbxAllWanAlarm";
            this.chkbxAllWanAlarm.Size = new System.Drawing.Size(81, 17);
            this.chkbxAllWanAlarm.TabIndex = 2;
            this.chkbxAllWanAlarm.Text = "WAN Alarm";
            this.chkbxAllWanAlarm.UseVisualStyleBackColor = true;
            this.chkbxAllWanAlarm.CheckedChanged += new System.EventHandler(this.chkbxAllWanAlarm_CheckedChanged);
            // 
            // chkbxAllHanAlarm
            // 
            this.chkbxAllHanAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAllHanAlarm.AutoSize = true;
            this.chkbxAllHanAlarm.Location = new System.Drawing.Point(345, 20);
            this.chkbxAllHanAlarm.Name = "chkbxAllHanAlarm";
            this.chkbxAllHanAlarm.Size = new System.Drawing.Size(78, 17);
            this.chkbxAllHanAlarm.TabIndex = 1;
            this.chkbxAllHanAlarm.Text = "HAN Alarm";
            this.chkbxAllHanAlarm.UseVisualStyleBackColor = true;
            this.chkbxAllHanAlarm.CheckedChanged += new System.EventHandler(this.chkbxAllHanAlarm_CheckedChanged);
            // 
            // chkbxAllEventLog
            // 
            this.chkbxAllEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAllEventLog.AutoSize = true;
            this.chkbxAllEventLog.Location = new System.Drawing.Point(260, 20);
            this.chkbxAllEventLog.Name = "chkbxAllEventLog";
            this.chkbxAllEventLog.Size = new System.Drawing.Size(75, 17);
            this.chkbxAllEventLog.TabIndex = 0;
            this.chkbxAllEventLog.Text = "Event Log";
            this.chkbxAllEventLog.UseVisualStyleBackColor = true;
            this.chkbxAllEventLog.CheckedChanged += new System.EventHandler(this.chkbxAllEventLog_CheckedChanged);
            // 
            // grdvwEventsConfiguration
            // 
            this.grdvwEventsConfiguration.AllowUserToAddRows = false;
            this.grdvwEventsConfiguration.AllowUserToDeleteRows = false;
            this.grdvwEventsConfiguration.AllowUserToOrderColumns = true;
            this.grdvwEventsConfiguration.AllowUserToResizeRows = false;
            this.grdvwEventsConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwEventsConfiguration.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdvwEventsConfiguration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvwEventsConfiguration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColEvtCode,
            this.colEvents,
            this.colEventsLog,
            this.colHANAlarm,
            this.colWANAlarm,
            this.colSupplyControl,
            this.colWarning});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdvwEventsConfiguration.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdvwEventsConfiguration.Location = new System.Drawing.Point(6, 55);
            this.grdvwEventsConfiguration.Name = "grdvwEventsConfiguration";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvwEventsConfiguration.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdvwEventsConfiguration.RowHeadersVisible = false;
            this.grdvwEventsConfiguration.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdvwEventsConfiguration.Size = new System.Drawing.Size(710, 447);
            this.grdvwEventsConfiguration.TabIndex = 4;
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 18;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 17;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // ColEvtCode
            // 
            this.ColEvtCode.HeaderText = "Event Code";
            this.ColEvtCode.Name = "ColEvtCode";
            this.ColEvtCode.ReadOnly = true;
            this.ColEvtCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colEvents
            // 
            this.colEvents.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colEvents.HeaderText = "Events";
            this.colEvents.Name = "colEvents";
            this.colEvents.ReadOnly = true;
            this.colEvents.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colEventsLog
            // 
            this.colEventsLog.HeaderText = "Event Log";
            this.colEventsLog.Name = "colEventsLog";
            this.colEventsLog.Width = 90;
            // 
            // colHANAlarm
            // 
            this.colHANAlarm.HeaderText = "HAN Alarm";
            this.colHANAlarm.Name = "colHANAlarm";
            this.colHANAlarm.Width = 90;
            // 
            // colWANAlarm
            // 
            this.colWANAlarm.HeaderText = "WAN Alarm";
            this.colWANAlarm.Name = "colWANAlarm";
            this.colWANAlarm.Width = 90;
            // 
            // colSupplyControl
            // 
            this.colSupplyControl.HeaderText = "Supply Control";
            this.colSupplyControl.Name = "colSupplyControl";
            this.colSupplyControl.Width = 90;
            // 
            // colWarning
            // 
            this.colWarning.HeaderText = "Warning";
            this.colWarning.Name = "colWarning";
            this.colWarning.Width = 90;
            // 
            // Config_EventsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Events Configuration";
            this.Name = "Config_EventsFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Size = new System.Drawing.Size(748, 671);
            this.Load += new System.EventHandler(this.Config_EventsFrame_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxEventsConfiguration.ResumeLayout(false);
            this.grpbxEventsConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwEventsConfiguration)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpbxEventsConfiguration;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.DataGridView grdvwEventsConfiguration;
        private System.Windows.Forms.CheckBox chkbxAllSupplyControl;
        private System.Windows.Forms.CheckBox chkbxAllWanAlarm;
        private System.Windows.Forms.CheckBox chkbxAllHanAlarm;
        private System.Windows.Forms.CheckBox chkbxAllEventLog;
        private System.Windows.Forms.CheckBox chkbxAllWarning;
        /// <summary>
        /// Code reads and writes cells through each column's Index, which is its position in the
        /// grid's column collection, not its displayed position. AllowUserToOrderColumns lets the
        /// user drag columns, but that changes only the display order, so cell lookups stay
        /// correct.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEvtCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEvents;
        /// <summary>
        /// The five check columns must stay DataGridViewCheckBoxColumn, because SaveConfig casts
        /// their values to bool.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEventsLog;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colHANAlarm;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colWANAlarm;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSupplyControl;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colWarning;


    }
}
