/*
 * Shows the meter's event settings as a grid, one row per event with four tick-box columns (event
 * log, HAN alarm, WAN alarm, supply control), and moves them between the grid and event
 * configuration objects. Clear rebuilds the rows from the shared product data. It keeps only
 * supported events with at least one supported flag, locks each unsupported flag and ticks the
 * enabled ones. LoadConfig ticks cells from a passed configuration, SaveConfig writes every row
 * back into one, and four header tick boxes set a whole column. The constructor calls Clear after
 * InitializeComponent, so rows exist before LoadConfig or SaveConfig match or read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NorriLia.Interpretation.ZSep;
using System.Windows.Forms;
using System.Drawing;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.ConfigurationData;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using NorriLiaMeters.Common.SharedFunctions;
using JalnoDor;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// Implementation of Events Configuration.
    /// </summary>
    public class Config_EventsFrame : JalnoDor.BaseConfigFrame, IGbsmMultiElementEventsConfigFrame
    {
        #region "VARIABLES"

        /// <summary>
        /// Starts as a fresh PanelMeter but is replaced in the constructor by the one owned by the
        /// passed PanelMeterFrame.
        /// </summary>
        PanelMeter panelMeter = new PanelMeter();
        private MainFrame _mainFrame;
        /// <summary>
        /// Recreated on every Clear and used there to fetch the events known for the selected
        /// version.
        /// </summary>
        private DataFilter ObjDataFilter;
        /// <summary>
        /// Version event list filled by Clear; its EventId values are matched against
        /// supported-event codes to give each row its description.
        /// </summary>
        private List<EventsSupported> eventslist;

        #endregion "VARIABLES"

        #region "CONSTRUCTORS"

        /// <summary>
        /// Constructor
        /// </summary>
        public Config_EventsFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;

            panelMeter = panelMeterFrame.PanelMeter;
            // InitializeComponent must run before Clear, because Clear adds rows to the grid and
            // indexes its columns.
            InitializeComponent();
            Clear();
        }

        #endregion "CONSTRUCTORS"

        #region "METHODS"

        /// <summary>
        /// GBSM
        /// This method is used to enable/disable particular cell in the grid.
        /// </summary>
        /// <Params>ColIdx(column index)
        /// RowIdx(row index)
        /// value(if the value is 0 disable the cell; the cell is checked when the value is 1)
        /// </Params>
        private void EnableDisableGridCell(int colIdx, int rowIdx, int value)
        {
            // A value of 0 locks the cell and greys it, so the user can't tick a flag the event
            // does not support; nothing here unlocks a cell, but Clear starts from fresh rows each
            // time.
            if (value == 0)
            {
                grdvwEventsConfiguration[colIdx, rowIdx].ReadOnly = true;
                grdvwEventsConfiguration[colIdx, rowIdx].Style.BackColor = Color.WhiteSmoke;
            }
            // The cell always gets a bool, which SaveConfig later casts back; 1 ticks it and any
            // other value leaves it unticked.
            grdvwEventsConfiguration[colIdx, rowIdx].Value = (value == 1);
        }

        /// <summary>
        /// GBSM
        /// This method is used to Check/UnCheck particular cell in the grid.
        /// </summary>
        /// <Params>ColIdx(column index)
        /// RowIdx(row index)
        ///</Params>
        private void CheckUncheckGridCell(int colIdx, int rowIdx, int value)
        {
            // Only the value changes; ReadOnly is left as EnableDisableGridCell set it, and a
            // value set from code is not blocked by ReadOnly.
            grdvwEventsConfiguration[colIdx, rowIdx].Value = (value == 1);
        }

        /// <summary>
        /// Wired to the Load event by InitializeComponent; the grid is already filled by the
        /// constructor's call to Clear.
        /// </summary>
        private void Config_EventsFrame_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gets all the events configuration
        /// </summary>
        public void Clear()
        {
            this.ObjDataFilter = new DataFilter();

            #region " ADD SUPPORTEDEVENTS IN GRID "
            // Shared product data looked up by the product-info key; Clear both reads it and
            // rewrites its SupportedEvents list.
            GlobalData data = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Emptied here and refilled in the removal pass below with the codes of rows that have
            // at least one supported flag.
            data.SupportedEvents = new List<NorriLia.Interpretation.ZSep.ZbEventCode>();

            int _refno = data.selectedversionrefno;

            eventslist = new List<EventsSupported>(ObjDataFilter.GetGBSMEventsSupported(_refno));
            // Rows from an earlier Clear are dropped, and their locked cells go with them, so the
            // grid is rebuilt from scratch.
            grdvwEventsConfiguration.Rows.Clear();

            //GBSM
            //This for loop is for implementing data in the grid depending upon the supported events.[Supporting events]
            foreach (NorriLia.Interpretation.ZSep.EventDefinition _supportedEvent in data.SupportedEventsConfig.Events)
            {
                // Linear search for the first version entry whose EventId equals this event code;
                // a supported event with no matching entry gets no row, and break limits each
                // definition to one row.
                for (int eventcount = 0; eventcount < eventslist.Count(); eventcount++)
                {
                    if (Convert.ToInt32(eventslist[eventcount].EventId) == (int)_supportedEvent.EventCode)
                    {
                        int rowindex = grdvwEventsConfiguration.Rows.Add();
                        // The code is stored as text; every later lookup turns it back into an int
                        // with Convert.ToInt32 or int.Parse.
                        grdvwEventsConfiguration[ColEvtCode.Index, rowindex].Value = eventslist[eventcount].EventId.ToString();
                        grdvwEventsConfiguration[colEvents.Index, rowindex].Value = eventslist[eventcount].EventDescription;
                        // Each supported flag decides its cell's state: NotifyHan true gives an
                        // editable, ticked HAN cell, while NotifyHan false gives a grey, locked,
                        // unticked one.
                        EnableDisableGridCell(colHANAlarm.Index, rowindex, _supportedEvent.NotifyHan == true ? 1 : 0);
                        EnableDisableGridCell(colWANAlarm.Index, rowindex, _supportedEvent.NotifyWan == true ? 1 : 0);
                        EnableDisableGridCell(colEventsLog.Index, rowindex, _supportedEvent.LogEvent == true ? 1 : 0);
                        EnableDisableGridCell(colSupplyControl.Index, rowindex, _supportedEvent.DisconnectSupply == true ? 1 : 0);
                        break;
                    }
                }
            }

            //GBSM
            //Events Removal from grid
            foreach (EventDefinition _supportedEvent in data.SupportedEventsConfig.Events)
            {
                // The second pass finds each event's row by its code text; a code that got no row
                // in the first pass is never matched and changes nothing.
                for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
                {
                    if (Convert.ToInt32(grdvwEventsConfiguration[ColEvtCode.Index, gridcount].Value.ToString()) == (int)_supportedEvent.EventCode)
                    {
                        // With at least one supported flag the row stays and its code is recorded
                        // as supported; with all four flags false the row is removed, so such an
                        // event never shows in the grid.
                        if (_supportedEvent.NotifyHan || _supportedEvent.NotifyWan || _supportedEvent.LogEvent || _supportedEvent.DisconnectSupply)
                        {
                            // Reapplies the same flags as the first pass, so the cells end up as
                            // they were set there.
                            EnableDisableGridCell(colHANAlarm.Index, gridcount, _supportedEvent.NotifyHan == true ? 1 : 0);
                            EnableDisableGridCell(colWANAlarm.Index, gridcount, _supportedEvent.NotifyWan == true ? 1 : 0);
                            EnableDisableGridCell(colEventsLog.Index, gridcount, _supportedEvent.LogEvent == true ? 1 : 0);
                            EnableDisableGridCell(colSupplyControl.Index, gridcount, _supportedEvent.DisconnectSupply == true ? 1 : 0);
                            data.SupportedEvents.Add(_supportedEvent.EventCode);
                            break;
                        }
                        else
                        {
                            // Removing shifts later rows up, which does no harm because break
                            // leaves the inner loop at once.
                            grdvwEventsConfiguration.Rows.RemoveAt(gridcount);
                            break;
                        }
                    }
                }
            }

            //GBSM
            //Checking the events and implementing in the grid.[Checking Events]
            foreach (EventDefinition _enabledEvent in data.EnbaledEventsConfig.Events)
            {
                // This pass runs last, so the enabled-events configuration overrides the ticks
                // that came from the supported flags.
                for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
                {
                    if (Convert.ToInt32(grdvwEventsConfiguration[ColEvtCode.Index, gridcount].Value.ToString()) == (int)_enabledEvent.EventCode)
                    {
                        // Both true and false are written, so a supported flag that is not enabled
                        // ends unticked; enabled events with no row are skipped.
                        CheckUncheckGridCell(colHANAlarm.Index, gridcount, _enabledEvent.NotifyHan == true ? 1 : 0);
                        CheckUncheckGridCell(colWANAlarm.Index, gridcount, _enabledEvent.NotifyWan == true ? 1 : 0);
                        CheckUncheckGridCell(colEventsLog.Index, gridcount, _enabledEvent.LogEvent == true ? 1 : 0);
                        CheckUncheckGridCell(colSupplyControl.Index, gridcount, _enabledEvent.DisconnectSupply == true ? 1 : 0);
                        break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Ticks cells from a passed configuration using the same code matching as Clear; only
        /// values change, so rows and locked cells stay as Clear made them.
        /// </summary>
        public void LoadConfig(EvtConfigurationMultiElement eventsconfig)
        {
            try
            {
                // A null configuration, a null event array or an empty one returns at once and
                // leaves the grid's ticks as they are.
                if (eventsconfig == null || eventsconfig.Events == null || eventsconfig.Events.Length == 0)
                {
                    return;
                }
                foreach (EventDefinition _enabledEvent in eventsconfig.Events)
                {
                    for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
                    {
                        if (Convert.ToInt32(grdvwEventsConfiguration[ColEvtCode.Index, gridcount].Value.ToString()) == (int)_enabledEvent.EventCode)
                        {
                            CheckUncheckGridCell(colHANAlarm.Index, gridcount, _enabledEvent.NotifyHan == true ? 1 : 0);
                            CheckUncheckGridCell(colWANAlarm.Index, gridcount, _enabledEvent.NotifyWan == true ? 1 : 0);
                            CheckUncheckGridCell(colEventsLog.Index, gridcount, _enabledEvent.LogEvent == true ? 1 : 0);
                            CheckUncheckGridCell(colSupplyControl.Index, gridcount, _enabledEvent.DisconnectSupply == true ? 1 : 0);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown with an EVENTS prefix and swallowed; cells updated before
                // it keep their new values.
                MessageBox.Show("EVENTS : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets all the events configuration
        /// </summary>
        public bool SaveConfig(EvtConfigurationMultiElement eventsconfig, DateTime activationTime, uint issuerId)
        {
            // Unlike LoadConfig, a null configuration raises an exception instead of being
            // ignored.
            if (eventsconfig == null)
            {
                throw new ArgumentNullException("eventsconfig");
            }

            // One definition per grid row, in grid order, so only events that Clear kept are
            // saved.
            List<EventDefinition> data = new List<NorriLia.Interpretation.ZSep.EventDefinition>();

            for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
            {
                EventDefinition evtdefn = new EventDefinition();
                // The code text is parsed as int and narrowed to ushort before the enum cast, e.g.
                // "12" becomes (ZbEventCode)12.
                evtdefn.EventCode = (ZbEventCode)(ushort)int.Parse(grdvwEventsConfiguration[ColEvtCode.Index, gridcount].Value.ToString());
                // The bool casts rely on every flag cell holding a bool, as Clear's helpers set; a
                // locked cell saves as false unless code ticked it.
                evtdefn.NotifyHan = (bool)grdvwEventsConfiguration[colHANAlarm.Index, gridcount].Value;
                evtdefn.NotifyWan = (bool)grdvwEventsConfiguration[colWANAlarm.Index, gridcount].Value;
                evtdefn.LogEvent = (bool)grdvwEventsConfiguration[colEventsLog.Index, gridcount].Value;
                evtdefn.DisconnectSupply = (bool)grdvwEventsConfiguration[colSupplyControl.Index, gridcount].Value;

                data.Add(evtdefn);
            }
            // The whole event array is replaced, so events not in the grid drop out of the
            // configuration.
            eventsconfig.Events = data.ToArray();

            // Returns true whenever no exception was thrown.
            return true;
        }
        #endregion "METHODS"

        #region "EVENTS"
        /// <summary>
        /// Implementation of next button click event.
        /// </summary>
        /// <Param>object, EventArgs</Param>
        private void nextBtn_Click(object sender, EventArgs e)
        {            
                // Forward navigation is handed to the shared helper with this frame's tree node
                // and the frame itself.
                NavigationOfFrames.NextBtn_Click(sender, e, base.treeNode, this);
        }

        /// <summary>
        /// Implements the back click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousBtn_Click(object sender, EventArgs e)
        {            
                // Going back passes the tree node but not this frame.
                NavigationOfFrames.PreviousBtn_Click(sender, e, base.treeNode);
        }
        /// <summary>
        /// Implementation of CheckedChanged event of chkbxAllEventLog.
        /// </summary>
        /// <Param>object, EventArgs</Param>
        private void chkbxAllEventLog_CheckedChanged(object sender, EventArgs e)
        {
            // Every editable Event Log cell takes the header box's state, while locked cells stay
            // as they are, so unsupported flags can't be ticked this way. The handler runs on any
            // change of Checked, including one made from code.
            for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
            {
                if (grdvwEventsConfiguration[colEventsLog.Index, gridcount].ReadOnly == false)
                {
                    grdvwEventsConfiguration[colEventsLog.Index, gridcount].Value = chkbxAllEventLog.Checked;
                }
            }
        }

        /// <summary>
        /// Implementation of CheckedChanged event of chkbxAllHanAlarm.
        /// </summary>
        /// <Param>object, EventArgs</Param>
        private void chkbxAllHanAlarm_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the Event Log box, applied to the HAN Alarm column.
            for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
            {
                if (grdvwEventsConfiguration[colHANAlarm.Index, gridcount].ReadOnly == false)
                {
                    grdvwEventsConfiguration[colHANAlarm.Index, gridcount].Value = chkbxAllHanAlarm.Checked;
                }
            }
        }

        /// <summary>
        /// Implementation of CheckedChanged event of chkbxAllWanAlarm.
        /// </summary>
        /// <Param>object, EventArgs</Param>
        private void chkbxAllWanAlarm_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the Event Log box, applied to the WAN Alarm column.
            for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
            {
                if (grdvwEventsConfiguration[colWANAlarm.Index, gridcount].ReadOnly == false)
                {
                    grdvwEventsConfiguration[colWANAlarm.Index, gridcount].Value = chkbxAllWanAlarm.Checked;
                }
            }
        }

        /// <summary>
        /// Implementation of CheckedChanged event of chkbxAllSupplyControl.
        /// </summary>
        /// <Param>object, EventArgs</Param>
        private void chkbxAllSupplyControl_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the Event Log box, applied to the Supply Control column.
            for (int gridcount = 0; gridcount < grdvwEventsConfiguration.Rows.Count; gridcount++)
            {
                if (grdvwEventsConfiguration[colSupplyControl.Index, gridcount].ReadOnly == false)
                {
                    grdvwEventsConfiguration[colSupplyControl.Index, gridcount].Value = chkbxAllSupplyControl.Checked;
                }
            }
        }
        #endregion "EVENTS"

        #region " Component Designer generated code "

        //Required by the Windows.Forms Designer
        private IContainer components;

        //NOTE: The following procedure is required by the Windows.Forms Designer
        //It can be modified using the Windows.Forms Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, before the base
            // class releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows.Forms Designer
        //It can be modified using the Windows.Forms Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.GroupBox grpbxEventsConfiguration;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        /// <summary>
        /// Rows come only from Clear, because the grid's settings stop the user from adding or
        /// deleting rows.
        /// </summary>
        private System.Windows.Forms.DataGridView grdvwEventsConfiguration;
        private System.Windows.Forms.CheckBox chkbxAllSupplyControl;
        private System.Windows.Forms.CheckBox chkbxAllWanAlarm;
        private System.Windows.Forms.CheckBox chkbxAllHanAlarm;
        private System.Windows.Forms.CheckBox chkbxAllEventLog;
        /// <summary>
        /// Columns are reached through their Index property, so the user reordering them on screen
        /// does not break the code lookups.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEvtCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEvents;
        /// <summary>
        /// Check box columns whose cell values are the bools that SaveConfig reads back.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEventsLog;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colHANAlarm;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colWANAlarm;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSupplyControl;
        [System.Diagnostics.DebuggerStepThrough()]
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
            //
            // applyBtn
            //
            this.applyBtn.Location = new System.Drawing.Point(1989, 9);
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
            this.readBtn.Location = new System.Drawing.Point(1871, 9);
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
            this.grpbxEventsConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            // chkbxAllSupplyControl
            // 
            this.chkbxAllSupplyControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAllSupplyControl.AutoSize = true;
            this.chkbxAllSupplyControl.Location = new System.Drawing.Point(626, 20);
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
            this.chkbxAllWanAlarm.Location = new System.Drawing.Point(536, 20);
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
            this.chkbxAllHanAlarm.Location = new System.Drawing.Point(446, 19);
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
            this.chkbxAllEventLog.Location = new System.Drawing.Point(356, 20);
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
            this.grdvwEventsConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            // Config_EventsFrame
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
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
    }
}
