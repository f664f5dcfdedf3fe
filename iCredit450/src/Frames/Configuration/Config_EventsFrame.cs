/*
 * Shows a grid of meter events with four flag columns per event (event log, HAN alarm, WAN alarm,
 * supply control) and moves those flags between the grid and an EventConfiguration. Clear builds
 * the rows from the product's supported events that also appear in the data filter's list for the
 * selected product. It locks and greys each flag the product does not support, then ticks flags
 * from the enabled configuration held in the global dictionary. LoadConfig overlays a given
 * configuration onto the existing rows by event code, and SaveConfig reads every row back, so both
 * depend on Clear having built the rows first. The four header checkboxes set their column on
 * every unlocked row.
 */
namespace iCredit450.Frames.Configuration
{
    using NorriLia.Interpretation.ZSep;
    using iCredit450.Classes;
    using NorriLiaMeters.Common.ConfigurationData;
    using NorriLiaMeters.Common.DataOperation;
    using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
    using NorriLiaMeters.Common.SharedFunctions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// this class expose the Config_EventsFrame Methods
    /// </summary>
    public class Config_EventsFrame : JalnoDor.BaseConfigFrame , IGbsmEventsConfigFrame
    {
        /// <summary>
        /// The data filter
        /// </summary>
        private DataFilter ObjDataFilter;

        /// <summary>
        /// The events list
        /// </summary>
        private List<EventsSupported> eventslist;

        /// <summary>
        /// The components container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The events configuration group box
        /// </summary>
        private System.Windows.Forms.GroupBox grpbxEventsConfiguration;

        /// <summary>
        /// The previous button
        /// </summary>
        private System.Windows.Forms.Button previousBtn;

        /// <summary>
        /// The next button
        /// </summary>
        private System.Windows.Forms.Button nextBtn;

        /// <summary>
        /// The events configuration grid
        /// </summary>
        private System.Windows.Forms.DataGridView grdvwEventsConfiguration;

        /// <summary>
        /// The select all supply control check box
        /// </summary>
        private System.Windows.Forms.CheckBox chkbxAllSupplyControl;

        /// <summary>
        /// The select all WAN alarm check box
        /// </summary>
        private System.Windows.Forms.CheckBox chkbxAllWanAlarm;

        /// <summary>
        /// The select all HAN alarm check box
        /// </summary>
        private System.Windows.Forms.CheckBox chkbxAllHanAlarm;

        /// <summary>
        /// The select all event log check box
        /// </summary>
        private System.Windows.Forms.CheckBox chkbxAllEventLog;

        /// <summary>
        /// The event code column
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEvtCode;

        /// <summary>
        /// The events column
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colEvents;

        /// <summary>
        /// The event log column
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEventsLog;

        /// <summary>
        /// The HAN alarm column
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colHANAlarm;

        /// <summary>
        /// The WAN alarm column
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colWANAlarm;

        /// <summary>
        /// The supply control column
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSupplyControl;

        /// <summary>
        /// Initializes a new instance of the Config_EventsFrame class.
        /// </summary>
        public Config_EventsFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            // Clear must follow InitializeComponent because it writes into the grid and column
            // objects created there.
            this.InitializeComponent();
            this.Clear();
        }

        /// <summary>
        /// Enables or Disable the datagrid Cell
        /// </summary>
        /// <param name="colIdx">the col index</param>
        /// <param name="rowIdx">row index</param>
        /// <param name="value">value of the boolean</param>
        private void EnableDisableGridCell(int colIdx, int rowIdx, int value)
        {
            // A value of 0 makes the cell read-only and grey, which the header checkbox handlers
            // test to skip it; a value of 1 leaves the cell editable.
            if (value == 0)
            {
                this.grdvwEventsConfiguration[colIdx, rowIdx].ReadOnly = true;
                this.grdvwEventsConfiguration[colIdx, rowIdx].Style.BackColor = System.Drawing.Color.WhiteSmoke;
            }

            // Every call stores a bool (1 gives true, anything else false), which SaveConfig later
            // unboxes with a direct cast.
            this.grdvwEventsConfiguration[colIdx, rowIdx].Value = value == 1;
        }

        /// <summary>
        /// Checkbox the datagrid Cell
        /// </summary>
        /// <param name="colIdx">the col index</param>
        /// <param name="rowIdx">row index</param>
        /// <param name="value">value of the boolean</param>
        private void CheckUncheckGridCell(int colIdx, int rowIdx, int value)
        {
            // Only the tick changes here; the read-only state set by Clear is kept, so this can
            // still tick a locked cell.
            this.grdvwEventsConfiguration[colIdx, rowIdx].Value = value == 1;
        }

        /// <summary>
        /// Loads the Config_Events Frame
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event params</param>
        private void Config_EventsFrame_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clear the  Config_Events Frame
        /// </summary>
        public void Clear()
        {
            // A new filter is created on every Clear and kept in the field.
            this.ObjDataFilter = new DataFilter();

            // get Global Dictionaries
            GlobalData globalDataDic = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // The selected product reference is the key for GetGBSMEventsSupported below.
            int selectedProductId = globalDataDic.selectedversionrefno;

            this.eventslist = new List<EventsSupported>(this.ObjDataFilter.GetGBSMEventsSupported(selectedProductId));

            // Removing old rows first means repeated calls rebuild the grid instead of appending
            // duplicates, and discards earlier read-only cells.
            this.grdvwEventsConfiguration.Rows.Clear();

            // Rows follow the order of SupportedEventsConfig.Events; an event gets a row only if
            // its code also matches an EventId in eventslist. For example, supported codes 5 and 7
            // with a list holding only 7 give one row, for 7.
            foreach (EventDefinition eventitem in globalDataDic.SupportedEventsConfig.Events)
            {
                for (int iRow = 0; iRow < this.eventslist.Count(); iRow++)
                {
                    // EventId goes through Convert.ToInt32 and the event code enum is cast to int,
                    // so both sides are compared as integers.
                    if (Convert.ToInt32(this.eventslist[iRow].EventId) == (int)eventitem.EventCode)
                    {
                        // Rows.Add returns the index of the new row, used for every cell write
                        // that follows.
                        int i = this.grdvwEventsConfiguration.Rows.Add();

                        // The code is stored as text; LoadConfig, the second pass in Clear, and
                        // SaveConfig all parse it back to an int.
                        this.grdvwEventsConfiguration[this.ColEvtCode.Index, i].Value = this.eventslist[iRow].EventId.ToString();
                        this.grdvwEventsConfiguration[this.colEvents.Index, i].Value = this.eventslist[iRow].EventDescription;

                        // A supported flag comes out ticked and editable, an unsupported one
                        // unticked and locked, so before the enabled pass below every supported
                        // flag starts ticked.
                        this.EnableDisableGridCell(this.colHANAlarm.Index, i, eventitem.NotifyHan ? 1 : 0);
                        this.EnableDisableGridCell(this.colWANAlarm.Index, i, eventitem.NotifyWan ? 1 : 0);
                        this.EnableDisableGridCell(this.colEventsLog.Index, i, eventitem.LogEvent ? 1 : 0);
                        this.EnableDisableGridCell(this.colSupplyControl.Index, i, eventitem.DisconnectSupply ? 1 : 0);
                        // Stops at the first match, so a repeated EventId in eventslist adds no
                        // second row.
                        break;
                    }
                }
            }

            // Second pass: ticks follow the enabled configuration; enabled events without a row
            // are ignored, and rows with no enabled entry keep the ticks from the first pass.
            foreach (EventDefinition eventitem in globalDataDic.EnbaledEventsConfig.Events)
            {
                for (int j = 0; j < this.grdvwEventsConfiguration.Rows.Count; j++)
                {
                    // Every row's code cell was filled when the row was added, so Value is not
                    // null here.
                    if (Convert.ToInt32(this.grdvwEventsConfiguration[this.ColEvtCode.Index, j].Value.ToString()) == (int)eventitem.EventCode)
                    {
                        this.CheckUncheckGridCell(this.colHANAlarm.Index, j, eventitem.NotifyHan ? 1 : 0);
                        this.CheckUncheckGridCell(this.colWANAlarm.Index, j, eventitem.NotifyWan ? 1 : 0);
                        this.CheckUncheckGridCell(this.colEventsLog.Index, j, eventitem.LogEvent ? 1 : 0);
                        this.CheckUncheckGridCell(this.colSupplyControl.Index, j, eventitem.DisconnectSupply ? 1 : 0);
                        // Only the first row with a matching code is updated.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the data Config_Events Frame
        /// </summary>
        /// <param name="eventsconfig">the EventConfiguration</param>
        public void LoadConfig(EventConfiguration eventsconfig)
        {
            // Any exception is shown in a message box prefixed with "EVENTS :" and is not
            // rethrown, so the caller cannot tell the load failed.
            try
            {
                // A null configuration, null array or empty array leaves the grid exactly as it
                // is.
                if (eventsconfig == null || eventsconfig.Events == null || eventsconfig.Events.Length == 0)
                {
                    return;
                }

                foreach (EventDefinition eventitem in eventsconfig.Events)
                {
                    for (int j = 0; j < this.grdvwEventsConfiguration.Rows.Count; j++)
                    {
                        // Matching is by integer event code, the same as the second pass in Clear;
                        // grid rows with no entry in the configuration keep their current ticks.
                        if (Convert.ToInt32(this.grdvwEventsConfiguration[this.ColEvtCode.Index, j].Value.ToString()) == (int)eventitem.EventCode)
                        {
                            this.CheckUncheckGridCell(this.colHANAlarm.Index, j, eventitem.NotifyHan ? 1 : 0);
                            this.CheckUncheckGridCell(this.colWANAlarm.Index, j, eventitem.NotifyWan ? 1 : 0);
                            this.CheckUncheckGridCell(this.colEventsLog.Index, j, eventitem.LogEvent ? 1 : 0);
                            this.CheckUncheckGridCell(this.colSupplyControl.Index, j, eventitem.DisconnectSupply ? 1 : 0);
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show($"EVENTS : {exc.Message.ToString()}");
            }
        }

        /// <summary>
        /// Save the data Config_Events Frame
        /// </summary>
        /// <param name="eventsconfig">the EventConfiguration</param>
        /// <param name="activationTime">the action time</param>
        /// <param name="issuerId">the issure id</param>
        /// <returns>true if success else false</returns>
        public bool SaveConfig(EventConfiguration eventsconfig, DateTime activationTime, uint issuerId)
        {
            // Unlike LoadConfig, a null configuration throws instead of returning quietly.
            if (eventsconfig == null)
            {
                throw new ArgumentNullException("eventsconfig");
            }

            List<EventDefinition> eventDefinitions = new List<EventDefinition>();

            // One definition per grid row in row order. Cells are addressed by column Index, which
            // stays the same when the user drags columns to a new position.
            for (int i = 0; i < this.grdvwEventsConfiguration.Rows.Count; i++)
            {
                EventDefinition evtDef = new EventDefinition();
                // The text written into the code cell is parsed back and cast to the event code
                // enum.
                evtDef.EventCode = (NorriLia.Interpretation.ZSep.ZbEventCode)int.Parse(this.grdvwEventsConfiguration[this.ColEvtCode.Index, i].Value.ToString());
                // Direct unboxing casts work because every flag cell was given a bool when Clear
                // built the row.
                evtDef.NotifyHan = (bool)this.grdvwEventsConfiguration[this.colHANAlarm.Index, i].Value;
                evtDef.NotifyWan = (bool)this.grdvwEventsConfiguration[this.colWANAlarm.Index, i].Value;
                evtDef.LogEvent = (bool)this.grdvwEventsConfiguration[this.colEventsLog.Index, i].Value;
                evtDef.DisconnectSupply = (bool)this.grdvwEventsConfiguration[this.colSupplyControl.Index, i].Value;

                eventDefinitions.Add(evtDef);
            }

            // The whole Events array is replaced, so events that have no grid row are dropped from
            // the configuration.
            eventsconfig.Events = eventDefinitions.ToArray();

            // The result is always true; a failure shows up only as an exception from the parsing
            // or casts above.
            return true;
        }

        /// <summary>
        /// The next Button clicked method
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event param</param>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // The frame itself is passed along with its tree node so the navigation helper can act
            // on the current frame when moving forward.
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this);
        }

        /// <summary>
        /// Previous Button clicked method
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event params</param>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Going back needs only the tree node, not the frame.
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        /// <summary>
        /// EventLog Checked Changed event
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event param</param>
        private void chkbxAllEventLog_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.grdvwEventsConfiguration.Rows.Count; i++)
            {
                // Locked cells are skipped, so flags the product does not support stay unticked.
                if (!this.grdvwEventsConfiguration[this.colEventsLog.Index, i].ReadOnly)
                {
                    // Each editable cell in the column is set to the header's state, overwriting
                    // ticks the user set one by one.
                    this.grdvwEventsConfiguration[this.colEventsLog.Index, i].Value = this.chkbxAllEventLog.Checked;
                }
            }
        }

        /// <summary>
        /// HANAlarm Checked Changed event
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event param</param>
        private void chkbxAllHanAlarm_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.grdvwEventsConfiguration.Rows.Count; i++)
            {
                if (!this.grdvwEventsConfiguration[this.colHANAlarm.Index, i].ReadOnly)
                {
                    // Same rule as the event log header: locked HAN cells are not touched.
                    this.grdvwEventsConfiguration[this.colHANAlarm.Index, i].Value = this.chkbxAllHanAlarm.Checked;
                }
            }
        }

        /// <summary>
        /// WANAlarm Checked Changed event
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event param</param>
        private void chkbxAllWanAlarm_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.grdvwEventsConfiguration.Rows.Count; i++)
            {
                if (!this.grdvwEventsConfiguration[this.colWANAlarm.Index, i].ReadOnly)
                {
                    // Same rule as the event log header: locked WAN cells are not touched.
                    this.grdvwEventsConfiguration[this.colWANAlarm.Index, i].Value = this.chkbxAllWanAlarm.Checked;
                }
            }
        }

        /// <summary>
        /// SupplyControl Checked Changed event
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event param</param>
        private void chkbxAllSupplyControl_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.grdvwEventsConfiguration.Rows.Count; i++)
            {
                if (!this.grdvwEventsConfiguration[this.colSupplyControl.Index, i].ReadOnly)
                {
                    // Same rule as the event log header: locked supply control cells are not
                    // touched.
                    this.grdvwEventsConfiguration[this.colSupplyControl.Index, i].Value = this.chkbxAllSupplyControl.Checked;
                }
            }
        }

        /// <summary>
        /// Dispose the configframe
        /// </summary>
        /// <param name="disposing">the values param</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only when present; the
            // base class then releases the rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This is to initialize the objects
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_EventsFrame));
            this.grpbxEventsConfiguration = new System.Windows.Forms.GroupBox();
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
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxEventsConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwEventsConfiguration)).BeginInit();
            this.SuspendLayout();

            // applyBtn
            this.applyBtn.Location = new System.Drawing.Point(1989, 9);
            this.applyBtn.Visible = false;

            // bottomPanel
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Size = new System.Drawing.Size(748, 41);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.readBtn.Location = new System.Drawing.Point(1871, 9);

            // readBtn  
            this.readBtn.Visible = false;

            // contentPanel
            this.contentPanel.Controls.Add(this.grpbxEventsConfiguration);
            this.contentPanel.Size = new System.Drawing.Size(748, 647);
            this.contentPanel.TabIndex = 0;

            // grpbxEventsConfiguration
            this.grpbxEventsConfiguration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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

            // chkbxAllSupplyControl
            this.chkbxAllSupplyControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkbxAllSupplyControl.AutoSize = true;
            this.chkbxAllSupplyControl.Location = new System.Drawing.Point(626, 20);
            this.chkbxAllSupplyControl.Name = "chkbxAllSupplyControl";
            this.chkbxAllSupplyControl.Size = new System.Drawing.Size(94, 17);
            this.chkbxAllSupplyControl.TabIndex = 3;
            this.chkbxAllSupplyControl.Text = "Supply Control";
            this.chkbxAllSupplyControl.UseVisualStyleBackColor = true;
            this.chkbxAllSupplyControl.CheckedChanged += new System.EventHandler(this.chkbxAllSupplyControl_CheckedChanged);

            // chkbxAllWanAlarm
            this.chkbxAllWanAlarm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkbxAllWanAlarm.AutoSize = true;
            this.chkbxAllWanAlarm.Location = new System.Drawing.Point(536, 20);
            this.chkbxAllWanAlarm.Name = "chkbxAllWanAlarm";
            this.chkbxAllWanAlarm.Size = new System.Drawing.Size(81, 17);
            this.chkbxAllWanAlarm.TabIndex = 2;
            this.chkbxAllWanAlarm.Text = "WAN Alarm";
            this.chkbxAllWanAlarm.UseVisualStyleBackColor = true;
            this.chkbxAllWanAlarm.CheckedChanged += new System.EventHandler(this.chkbxAllWanAlarm_CheckedChanged);

            // chkbxAllHanAlarm
            this.chkbxAllHanAlarm.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkbxAllHanAlarm.AutoSize = true;
            this.chkbxAllHanAlarm.Location = new System.Drawing.Point(446, 19);
            this.chkbxAllHanAlarm.Name = "chkbxAllHanAlarm";
            this.chkbxAllHanAlarm.Size = new System.Drawing.Size(78, 17);
            this.chkbxAllHanAlarm.TabIndex = 1;
            this.chkbxAllHanAlarm.Text = "HAN Alarm";
            this.chkbxAllHanAlarm.UseVisualStyleBackColor = true;
            this.chkbxAllHanAlarm.CheckedChanged += new System.EventHandler(this.chkbxAllHanAlarm_CheckedChanged);

            // chkbxAllEventLog
            this.chkbxAllEventLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.chkbxAllEventLog.AutoSize = true;
            this.chkbxAllEventLog.Location = new System.Drawing.Point(356, 20);
            this.chkbxAllEventLog.Name = "chkbxAllEventLog";
            this.chkbxAllEventLog.Size = new System.Drawing.Size(75, 17);
            this.chkbxAllEventLog.TabIndex = 0;
            this.chkbxAllEventLog.Text = "Event Log";
            this.chkbxAllEventLog.UseVisualStyleBackColor = true;
            this.chkbxAllEventLog.CheckedChanged += new System.EventHandler(this.chkbxAllEventLog_CheckedChanged);

            // grdvwEventsConfiguration
            this.grdvwEventsConfiguration.AllowUserToAddRows = false;
            this.grdvwEventsConfiguration.AllowUserToDeleteRows = false;
            this.grdvwEventsConfiguration.AllowUserToOrderColumns = true;
            this.grdvwEventsConfiguration.AllowUserToResizeRows = false;
            this.grdvwEventsConfiguration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.colSupplyControl});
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

            // nextBtn
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 18;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);

            // previousBtn
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 17;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);

            // ColEvtCode
            this.ColEvtCode.HeaderText = "Event Code";
            this.ColEvtCode.Name = "ColEvtCode";
            this.ColEvtCode.ReadOnly = true;
            this.ColEvtCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

            // colEvents
            this.colEvents.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colEvents.HeaderText = "Events";
            this.colEvents.Name = "colEvents";
            this.colEvents.ReadOnly = true;
            this.colEvents.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;

            // colEventsLog
            this.colEventsLog.HeaderText = "Event Log";
            this.colEventsLog.Name = "colEventsLog";
            this.colEventsLog.Width = 90;

            // colHANAlarm
            this.colHANAlarm.HeaderText = "HAN Alarm";
            this.colHANAlarm.Name = "colHANAlarm";
            this.colHANAlarm.Width = 90;

            // colWANAlarm
            this.colWANAlarm.HeaderText = "WAN Alarm";
            this.colWANAlarm.Name = "colWANAlarm";
            this.colWANAlarm.Width = 90;

            // colSupplyControl
            this.colSupplyControl.HeaderText = "Supply Control";
            this.colSupplyControl.Name = "colSupplyControl";
            this.colSupplyControl.Width = 90;
            

            // Config_EventsFrame        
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
    }
}
