namespace IxraRen.Frames.Config
{
    partial class PQEventFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkDisablePQEvents = new System.Windows.Forms.CheckBox();
            this.grpBxPQEvents = new System.Windows.Forms.GroupBox();
            this.chkSlidingReference = new System.Windows.Forms.CheckBox();
            this.dgvPQEvents = new System.Windows.Forms.DataGridView();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colEventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOccurrenceLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLowerOccurrenceLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRestorationLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpBxLoggers = new System.Windows.Forms.GroupBox();
            this.chkWaveformLogger = new System.Windows.Forms.CheckBox();
            this.chkRMSLogger = new System.Windows.Forms.CheckBox();
            this.toolTipPQEvent = new System.Windows.Forms.ToolTip(this.components);
            this.contentPanel.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlStatusMsg.SuspendLayout();
            this.grpBxPQEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPQEvents)).BeginInit();
            this.grpBxLoggers.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
            // 
            // readBtn
            // 
            this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Controls.Add(this.pnlMain);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlStatusMsg);
            this.pnlMain.Controls.Add(this.chkDisablePQEvents);
            this.pnlMain.Controls.Add(this.grpBxPQEvents);
            this.pnlMain.Controls.Add(this.grpBxLoggers);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(760, 470);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Location = new System.Drawing.Point(8, 6);
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            this.pnlStatusMsg.Size = new System.Drawing.Size(740, 36);
            this.pnlStatusMsg.TabIndex = 0;
            // 
            // FdgLblErrorMsg
            // 
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.Location = new System.Drawing.Point(6, 6);
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            this.FdgLblErrorMsg.Size = new System.Drawing.Size(690, 22);
            this.FdgLblErrorMsg.TabIndex = 0;
            // 
            // btnHelp
            // 
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Image = IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Location = new System.Drawing.Point(705, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(24, 24);
            this.btnHelp.TabIndex = 1;
            this.toolTipPQEvent.SetToolTip(this.btnHelp, "Help");
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkDisablePQEvents
            // 
            this.chkDisablePQEvents.Location = new System.Drawing.Point(12, 52);
            this.chkDisablePQEvents.Name = "chkDisablePQEvents";
            this.chkDisablePQEvents.Size = new System.Drawing.Size(300, 20);
            this.chkDisablePQEvents.TabIndex = 1;
            this.chkDisablePQEvents.Text = "Disable power quality events";
            this.chkDisablePQEvents.CheckedChanged += new System.EventHandler(this.chkDisablePQEvents_CheckedChanged);
            // 
            // grpBxPQEvents
            // 
            this.grpBxPQEvents.Controls.Add(this.chkSlidingReference);
            this.grpBxPQEvents.Controls.Add(this.dgvPQEvents);
            this.grpBxPQEvents.Location = new System.Drawing.Point(8, 80);
            this.grpBxPQEvents.Name = "grpBxPQEvents";
            this.grpBxPQEvents.Size = new System.Drawing.Size(740, 290);
            this.grpBxPQEvents.TabIndex = 2;
            this.grpBxPQEvents.TabStop = false;
            this.grpBxPQEvents.Text = "Power Quality Events";
            // 
            // chkSlidingReference
            // 
            this.chkSlidingReference.Location = new System.Drawing.Point(12, 20);
            this.chkSlidingReference.Name = "chkSlidingReference";
            this.chkSlidingReference.Size = new System.Drawing.Size(300, 20);
            this.chkSlidingReference.TabIndex = 0;
            this.chkSlidingReference.Text = "Sliding reference voltage";
            this.chkSlidingReference.CheckedChanged += new System.EventHandler(this.chkSlidingReference_CheckedChanged);
            // 
            // dgvPQEvents
            // 
            this.dgvPQEvents.AllowUserToAddRows = false;
            this.dgvPQEvents.AllowUserToDeleteRows = false;
            this.dgvPQEvents.AllowUserToResizeRows = false;
            this.dgvPQEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPQEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colEventName,
            this.colOccurrenceLimit,
            this.colLowerOccurrenceLimit,
            this.colRestorationLimit,
            this.colUnit});
            this.dgvPQEvents.Location = new System.Drawing.Point(12, 46);
            this.dgvPQEvents.MultiSelect = false;
            this.dgvPQEvents.Name = "dgvPQEvents";
            this.dgvPQEvents.RowHeadersVisible = false;
            this.dgvPQEvents.Size = new System.Drawing.Size(716, 232);
            this.dgvPQEvents.TabIndex = 1;
            this.dgvPQEvents.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPQEvents_CellValidating);
            this.dgvPQEvents.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPQEvents_CellValueChanged);
            this.dgvPQEvents.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvPQEvents_CurrentCellDirtyStateChanged);
            // 
            // colSelect
            // 
            this.colSelect.HeaderText = "Select";
            this.colSelect.Name = "colSelect";
            this.colSelect.Width = 50;
            // 
            // colEventName
            // 
            this.colEventName.HeaderText = "Event";
            this.colEventName.Name = "colEventName";
            this.colEventName.ReadOnly = true;
            this.colEventName.Width = 220;
            // 
            // colOccurrenceLimit
            // 
            this.colOccurrenceLimit.HeaderText = "Occurrence Limit";
            this.colOccurrenceLimit.Name = "colOccurrenceLimit";
            this.colOccurrenceLimit.Width = 120;
            // 
            // colLowerOccurrenceLimit
            // 
            this.colLowerOccurrenceLimit.HeaderText = "Lower Occurrence Limit";
            this.colLowerOccurrenceLimit.Name = "colLowerOccurrenceLimit";
            this.colLowerOccurrenceLimit.Width = 130;
            // 
            // colRestorationLimit
            // 
            this.colRestorationLimit.HeaderText = "Restoration Limit";
            this.colRestorationLimit.Name = "colRestorationLimit";
            this.colRestorationLimit.Width = 120;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.ReadOnly = true;
            this.colUnit.Width = 60;
            // 
            // grpBxLoggers
            // 
            this.grpBxLoggers.Controls.Add(this.chkWaveformLogger);
            this.grpBxLoggers.Controls.Add(this.chkRMSLogger);
            this.grpBxLoggers.Location = new System.Drawing.Point(8, 378);
            this.grpBxLoggers.Name = "grpBxLoggers";
            this.grpBxLoggers.Size = new System.Drawing.Size(740, 80);
            this.grpBxLoggers.TabIndex = 3;
            this.grpBxLoggers.TabStop = false;
            this.grpBxLoggers.Text = "Event Loggers";
            // 
            // chkWaveformLogger
            // 
            this.chkWaveformLogger.Location = new System.Drawing.Point(12, 22);
            this.chkWaveformLogger.Name = "chkWaveformLogger";
            this.chkWaveformLogger.Size = new System.Drawing.Size(400, 20);
            this.chkWaveformLogger.TabIndex = 0;
            this.chkWaveformLogger.Text = "Waveform logger (10 cycles before and after each event)";
            this.chkWaveformLogger.CheckedChanged += new System.EventHandler(this.chkWaveformLogger_CheckedChanged);
            // 
            // chkRMSLogger
            // 
            this.chkRMSLogger.Location = new System.Drawing.Point(12, 48);
            this.chkRMSLogger.Name = "chkRMSLogger";
            this.chkRMSLogger.Size = new System.Drawing.Size(400, 20);
            this.chkRMSLogger.TabIndex = 1;
            this.chkRMSLogger.Text = "RMS logger (10 cycles before and after each event)";
            this.chkRMSLogger.CheckedChanged += new System.EventHandler(this.chkRMSLogger_CheckedChanged);
            // 
            // PQEventFrame
            // 
            this.Caption = "Power Quality Events";
            this.Name = "PQEventFrame";
            this.NoConnectionPanelVisible = false;
            this.Load += new System.EventHandler(this.PQEventFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.PQEventFrame_VisibleChanged);
            this.contentPanel.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlStatusMsg.ResumeLayout(false);
            this.grpBxPQEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPQEvents)).EndInit();
            this.grpBxLoggers.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckBox chkDisablePQEvents;
        private System.Windows.Forms.GroupBox grpBxPQEvents;
        private System.Windows.Forms.CheckBox chkSlidingReference;
        private System.Windows.Forms.DataGridView dgvPQEvents;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEventName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOccurrenceLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLowerOccurrenceLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRestorationLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.GroupBox grpBxLoggers;
        private System.Windows.Forms.CheckBox chkWaveformLogger;
        private System.Windows.Forms.CheckBox chkRMSLogger;
        private System.Windows.Forms.ToolTip toolTipPQEvent;
    }
}
