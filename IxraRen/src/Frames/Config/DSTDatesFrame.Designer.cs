namespace IxraRen.Frames.Config
{
	partial class DSTDatesFrame
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DSTDatesFrame));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlDSTDate = new System.Windows.Forms.Panel();
			this.pnlNote = new System.Windows.Forms.Panel();
			this.grpBxNote = new System.Windows.Forms.GroupBox();
			this.lblNoteSameMonthNotAllowed = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblMaxDateCountCaption = new System.Windows.Forms.Label();
			this.lblMaxDSTDateCount = new System.Windows.Forms.Label();
			this.grpbxSelDstDates = new System.Windows.Forms.GroupBox();
			this.lvSelDstdates = new System.Windows.Forms.ListView();
			this.colSNo = new System.Windows.Forms.ColumnHeader();
			this.colStartDate = new System.Windows.Forms.ColumnHeader();
			this.colEndDate = new System.Windows.Forms.ColumnHeader();
			this.colOffset = new System.Windows.Forms.ColumnHeader();
			this.GrpBxButtonAddDel = new System.Windows.Forms.GroupBox();
			this.btnAddForEveryYear = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.GrpbxDstselection = new System.Windows.Forms.GroupBox();
			this.pnlDSTDisable = new System.Windows.Forms.Panel();
			this.chkDSTLogger = new System.Windows.Forms.CheckBox();
			this.chkBxDisableDST = new System.Windows.Forms.CheckBox();
			this.pnlDSTDates = new System.Windows.Forms.Panel();
			this.tblLayoutPnlDSTDates = new System.Windows.Forms.TableLayoutPanel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.lblEndTimeColon = new System.Windows.Forms.Label();
			this.CmbxEndTimeMins = new System.Windows.Forms.ComboBox();
			this.CmbxEndTimeHour = new System.Windows.Forms.ComboBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lblStartTimeColon = new System.Windows.Forms.Label();
			this.CmbxStartTimeMins = new System.Windows.Forms.ComboBox();
			this.CmbxStartTimeHour = new System.Windows.Forms.ComboBox();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.lblEndTime = new System.Windows.Forms.Label();
			this.cmbxOffsetTime = new System.Windows.Forms.ComboBox();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.dTPDSTStartDate = new System.Windows.Forms.DateTimePicker();
			this.lblOffsetTime = new System.Windows.Forms.Label();
			this.dTPDSTEndDate = new System.Windows.Forms.DateTimePicker();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.pnlStatusMsg = new System.Windows.Forms.Panel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
			this.toolTipDSTDatesFrame = new System.Windows.Forms.ToolTip(this.components);
			this.bottomPanel.SuspendLayout();
			this.noConnectionPnl.SuspendLayout();
			this.contentPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlDSTDate.SuspendLayout();
			this.pnlNote.SuspendLayout();
			this.grpBxNote.SuspendLayout();
			this.panel1.SuspendLayout();
			this.grpbxSelDstDates.SuspendLayout();
			this.GrpBxButtonAddDel.SuspendLayout();
			this.GrpbxDstselection.SuspendLayout();
			this.pnlDSTDisable.SuspendLayout();
			this.pnlDSTDates.SuspendLayout();
			this.tblLayoutPnlDSTDates.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.pnlStatusMsg.SuspendLayout();
			this.SuspendLayout();
			// 
			// applyBtn
			// 
			resources.ApplyResources(this.applyBtn, "applyBtn");
			this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click_1);
			// 
			// bottomPanel
			// 
			resources.ApplyResources(this.bottomPanel, "bottomPanel");
			// 
			// readBtn
			// 
			resources.ApplyResources(this.readBtn, "readBtn");
			this.readBtn.Click += new System.EventHandler(this.readBtn_Click_1);
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.contentPanel, "contentPanel");
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pnlDSTDate, 0, 0);
			this.tableLayoutPanel1.ForeColor = System.Drawing.Color.Blue;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pnlDSTDate
			// 
			this.pnlDSTDate.Controls.Add(this.pnlNote);
			this.pnlDSTDate.Controls.Add(this.grpbxSelDstDates);
			this.pnlDSTDate.Controls.Add(this.GrpBxButtonAddDel);
			this.pnlDSTDate.Controls.Add(this.GrpbxDstselection);
			this.pnlDSTDate.Controls.Add(this.pnlStatusMsg);
			resources.ApplyResources(this.pnlDSTDate, "pnlDSTDate");
			this.pnlDSTDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlDSTDate.Name = "pnlDSTDate";
			// 
			// pnlNote
			// 
			this.pnlNote.Controls.Add(this.grpBxNote);
			this.pnlNote.Controls.Add(this.panel1);
			resources.ApplyResources(this.pnlNote, "pnlNote");
			this.pnlNote.Name = "pnlNote";
			// 
			// grpBxNote
			// 
			this.grpBxNote.Controls.Add(this.lblNoteSameMonthNotAllowed);
			resources.ApplyResources(this.grpBxNote, "grpBxNote");
			this.grpBxNote.Name = "grpBxNote";
			this.grpBxNote.TabStop = false;
			// 
			// lblNoteSameMonthNotAllowed
			// 
			resources.ApplyResources(this.lblNoteSameMonthNotAllowed, "lblNoteSameMonthNotAllowed");
			this.lblNoteSameMonthNotAllowed.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblNoteSameMonthNotAllowed.Name = "lblNoteSameMonthNotAllowed";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblMaxDateCountCaption);
			this.panel1.Controls.Add(this.lblMaxDSTDateCount);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// lblMaxDateCountCaption
			// 
			resources.ApplyResources(this.lblMaxDateCountCaption, "lblMaxDateCountCaption");
			this.lblMaxDateCountCaption.Name = "lblMaxDateCountCaption";
			// 
			// lblMaxDSTDateCount
			// 
			resources.ApplyResources(this.lblMaxDSTDateCount, "lblMaxDSTDateCount");
			this.lblMaxDSTDateCount.Name = "lblMaxDSTDateCount";
			// 
			// grpbxSelDstDates
			// 
			this.grpbxSelDstDates.Controls.Add(this.lvSelDstdates);
			resources.ApplyResources(this.grpbxSelDstDates, "grpbxSelDstDates");
			this.grpbxSelDstDates.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grpbxSelDstDates.Name = "grpbxSelDstDates";
			this.grpbxSelDstDates.TabStop = false;
			// 
			// lvSelDstdates
			// 
			this.lvSelDstdates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSNo,
            this.colStartDate,
            this.colEndDate,
            this.colOffset});
			resources.ApplyResources(this.lvSelDstdates, "lvSelDstdates");
			this.lvSelDstdates.FullRowSelect = true;
			this.lvSelDstdates.GridLines = true;
			this.lvSelDstdates.Name = "lvSelDstdates";
			this.lvSelDstdates.UseCompatibleStateImageBehavior = false;
			this.lvSelDstdates.View = System.Windows.Forms.View.Details;
			this.lvSelDstdates.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSelDstdates_ItemSelectionChanged);
			// 
			// colSNo
			// 
			resources.ApplyResources(this.colSNo, "colSNo");
			// 
			// colStartDate
			// 
			resources.ApplyResources(this.colStartDate, "colStartDate");
			// 
			// colEndDate
			// 
			resources.ApplyResources(this.colEndDate, "colEndDate");
			// 
			// colOffset
			// 
			resources.ApplyResources(this.colOffset, "colOffset");
			// 
			// GrpBxButtonAddDel
			// 
			this.GrpBxButtonAddDel.Controls.Add(this.btnAddForEveryYear);
			this.GrpBxButtonAddDel.Controls.Add(this.btnDelete);
			this.GrpBxButtonAddDel.Controls.Add(this.btnAdd);
			resources.ApplyResources(this.GrpBxButtonAddDel, "GrpBxButtonAddDel");
			this.GrpBxButtonAddDel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.GrpBxButtonAddDel.Name = "GrpBxButtonAddDel";
			this.GrpBxButtonAddDel.TabStop = false;
			// 
			// btnAddForEveryYear
			// 
			resources.ApplyResources(this.btnAddForEveryYear, "btnAddForEveryYear");
			this.btnAddForEveryYear.Name = "btnAddForEveryYear";
			this.btnAddForEveryYear.UseVisualStyleBackColor = true;
			this.btnAddForEveryYear.Click += new System.EventHandler(this.btnAddForEveryYear_Click);
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// GrpbxDstselection
			// 
			this.GrpbxDstselection.Controls.Add(this.pnlDSTDisable);
			this.GrpbxDstselection.Controls.Add(this.pnlDSTDates);
			resources.ApplyResources(this.GrpbxDstselection, "GrpbxDstselection");
			this.GrpbxDstselection.Name = "GrpbxDstselection";
			this.GrpbxDstselection.TabStop = false;
			// 
			// pnlDSTDisable
			// 
			this.pnlDSTDisable.Controls.Add(this.chkDSTLogger);
			this.pnlDSTDisable.Controls.Add(this.chkBxDisableDST);
			resources.ApplyResources(this.pnlDSTDisable, "pnlDSTDisable");
			this.pnlDSTDisable.Name = "pnlDSTDisable";
			// 
			// chkDSTLogger
			// 
			resources.ApplyResources(this.chkDSTLogger, "chkDSTLogger");
			this.chkDSTLogger.Name = "chkDSTLogger";
			this.chkDSTLogger.UseVisualStyleBackColor = true;
			this.chkDSTLogger.CheckedChanged += new System.EventHandler(this.chkDSTLogger_CheckedChanged);
			// 
			// chkBxDisableDST
			// 
			resources.ApplyResources(this.chkBxDisableDST, "chkBxDisableDST");
			this.chkBxDisableDST.Name = "chkBxDisableDST";
			this.chkBxDisableDST.UseVisualStyleBackColor = true;
			this.chkBxDisableDST.CheckedChanged += new System.EventHandler(this.chkBxDisableDST_CheckedChanged);
			// 
			// pnlDSTDates
			// 
			this.pnlDSTDates.Controls.Add(this.tblLayoutPnlDSTDates);
			resources.ApplyResources(this.pnlDSTDates, "pnlDSTDates");
			this.pnlDSTDates.Name = "pnlDSTDates";
			// 
			// tblLayoutPnlDSTDates
			// 
			resources.ApplyResources(this.tblLayoutPnlDSTDates, "tblLayoutPnlDSTDates");
			this.tblLayoutPnlDSTDates.Controls.Add(this.panel8, 4, 1);
			this.tblLayoutPnlDSTDates.Controls.Add(this.panel7, 4, 0);
			this.tblLayoutPnlDSTDates.Controls.Add(this.lblStartTime, 3, 0);
			this.tblLayoutPnlDSTDates.Controls.Add(this.lblEndTime, 3, 1);
			this.tblLayoutPnlDSTDates.Controls.Add(this.cmbxOffsetTime, 7, 1);
			this.tblLayoutPnlDSTDates.Controls.Add(this.lblStartDate, 0, 0);
			this.tblLayoutPnlDSTDates.Controls.Add(this.dTPDSTStartDate, 1, 0);
			this.tblLayoutPnlDSTDates.Controls.Add(this.lblOffsetTime, 6, 1);
			this.tblLayoutPnlDSTDates.Controls.Add(this.dTPDSTEndDate, 1, 1);
			this.tblLayoutPnlDSTDates.Controls.Add(this.lblEndDate, 0, 1);
			this.tblLayoutPnlDSTDates.Name = "tblLayoutPnlDSTDates";
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.lblEndTimeColon);
			this.panel8.Controls.Add(this.CmbxEndTimeMins);
			this.panel8.Controls.Add(this.CmbxEndTimeHour);
			resources.ApplyResources(this.panel8, "panel8");
			this.panel8.Name = "panel8";
			// 
			// lblEndTimeColon
			// 
			resources.ApplyResources(this.lblEndTimeColon, "lblEndTimeColon");
			this.lblEndTimeColon.Name = "lblEndTimeColon";
			// 
			// CmbxEndTimeMins
			// 
			this.CmbxEndTimeMins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxEndTimeMins.FormattingEnabled = true;
			this.CmbxEndTimeMins.Items.AddRange(new object[] {
            resources.GetString("CmbxEndTimeMins.Items"),
            resources.GetString("CmbxEndTimeMins.Items1")});
			resources.ApplyResources(this.CmbxEndTimeMins, "CmbxEndTimeMins");
			this.CmbxEndTimeMins.Name = "CmbxEndTimeMins";
			// 
			// CmbxEndTimeHour
			// 
			this.CmbxEndTimeHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxEndTimeHour.FormattingEnabled = true;
			this.CmbxEndTimeHour.Items.AddRange(new object[] {
            resources.GetString("CmbxEndTimeHour.Items"),
            resources.GetString("CmbxEndTimeHour.Items1"),
            resources.GetString("CmbxEndTimeHour.Items2"),
            resources.GetString("CmbxEndTimeHour.Items3"),
            resources.GetString("CmbxEndTimeHour.Items4"),
            resources.GetString("CmbxEndTimeHour.Items5"),
            resources.GetString("CmbxEndTimeHour.Items6"),
            resources.GetString("CmbxEndTimeHour.Items7"),
            resources.GetString("CmbxEndTimeHour.Items8"),
            resources.GetString("CmbxEndTimeHour.Items9"),
            resources.GetString("CmbxEndTimeHour.Items10"),
            resources.GetString("CmbxEndTimeHour.Items11"),
            resources.GetString("CmbxEndTimeHour.Items12"),
            resources.GetString("CmbxEndTimeHour.Items13"),
            resources.GetString("CmbxEndTimeHour.Items14"),
            resources.GetString("CmbxEndTimeHour.Items15"),
            resources.GetString("CmbxEndTimeHour.Items16"),
            resources.GetString("CmbxEndTimeHour.Items17"),
            resources.GetString("CmbxEndTimeHour.Items18"),
            resources.GetString("CmbxEndTimeHour.Items19"),
            resources.GetString("CmbxEndTimeHour.Items20"),
            resources.GetString("CmbxEndTimeHour.Items21"),
            resources.GetString("CmbxEndTimeHour.Items22"),
            resources.GetString("CmbxEndTimeHour.Items23")});
			resources.ApplyResources(this.CmbxEndTimeHour, "CmbxEndTimeHour");
			this.CmbxEndTimeHour.Name = "CmbxEndTimeHour";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.lblStartTimeColon);
			this.panel7.Controls.Add(this.CmbxStartTimeMins);
			this.panel7.Controls.Add(this.CmbxStartTimeHour);
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Name = "panel7";
			// 
			// lblStartTimeColon
			// 
			resources.ApplyResources(this.lblStartTimeColon, "lblStartTimeColon");
			this.lblStartTimeColon.Name = "lblStartTimeColon";
			// 
			// CmbxStartTimeMins
			// 
			this.CmbxStartTimeMins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxStartTimeMins.FormattingEnabled = true;
			this.CmbxStartTimeMins.Items.AddRange(new object[] {
            resources.GetString("CmbxStartTimeMins.Items"),
            resources.GetString("CmbxStartTimeMins.Items1")});
			resources.ApplyResources(this.CmbxStartTimeMins, "CmbxStartTimeMins");
			this.CmbxStartTimeMins.Name = "CmbxStartTimeMins";
			// 
			// CmbxStartTimeHour
			// 
			this.CmbxStartTimeHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxStartTimeHour.FormattingEnabled = true;
			this.CmbxStartTimeHour.Items.AddRange(new object[] {
            resources.GetString("CmbxStartTimeHour.Items"),
            resources.GetString("CmbxStartTimeHour.Items1"),
            resources.GetString("CmbxStartTimeHour.Items2"),
            resources.GetString("CmbxStartTimeHour.Items3"),
            resources.GetString("CmbxStartTimeHour.Items4"),
            resources.GetString("CmbxStartTimeHour.Items5"),
            resources.GetString("CmbxStartTimeHour.Items6"),
            resources.GetString("CmbxStartTimeHour.Items7"),
            resources.GetString("CmbxStartTimeHour.Items8"),
            resources.GetString("CmbxStartTimeHour.Items9"),
            resources.GetString("CmbxStartTimeHour.Items10"),
            resources.GetString("CmbxStartTimeHour.Items11"),
            resources.GetString("CmbxStartTimeHour.Items12"),
            resources.GetString("CmbxStartTimeHour.Items13"),
            resources.GetString("CmbxStartTimeHour.Items14"),
            resources.GetString("CmbxStartTimeHour.Items15"),
            resources.GetString("CmbxStartTimeHour.Items16"),
            resources.GetString("CmbxStartTimeHour.Items17"),
            resources.GetString("CmbxStartTimeHour.Items18"),
            resources.GetString("CmbxStartTimeHour.Items19"),
            resources.GetString("CmbxStartTimeHour.Items20"),
            resources.GetString("CmbxStartTimeHour.Items21"),
            resources.GetString("CmbxStartTimeHour.Items22"),
            resources.GetString("CmbxStartTimeHour.Items23")});
			resources.ApplyResources(this.CmbxStartTimeHour, "CmbxStartTimeHour");
			this.CmbxStartTimeHour.Name = "CmbxStartTimeHour";
			// 
			// lblStartTime
			// 
			resources.ApplyResources(this.lblStartTime, "lblStartTime");
			this.lblStartTime.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStartTime.Name = "lblStartTime";
			// 
			// lblEndTime
			// 
			resources.ApplyResources(this.lblEndTime, "lblEndTime");
			this.lblEndTime.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEndTime.Name = "lblEndTime";
			// 
			// cmbxOffsetTime
			// 
			resources.ApplyResources(this.cmbxOffsetTime, "cmbxOffsetTime");
			this.cmbxOffsetTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbxOffsetTime.FormattingEnabled = true;
			this.cmbxOffsetTime.Name = "cmbxOffsetTime";
			// 
			// lblStartDate
			// 
			resources.ApplyResources(this.lblStartDate, "lblStartDate");
			this.lblStartDate.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblStartDate.Name = "lblStartDate";
			// 
			// dTPDSTStartDate
			// 
			resources.ApplyResources(this.dTPDSTStartDate, "dTPDSTStartDate");
			this.dTPDSTStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dTPDSTStartDate.MaxDate = new System.DateTime(2115, 12, 31, 0, 0, 0, 0);
			this.dTPDSTStartDate.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
			this.dTPDSTStartDate.Name = "dTPDSTStartDate";
			this.dTPDSTStartDate.Validating += new System.ComponentModel.CancelEventHandler(this.dTPDSTStartDate_Validating);
			// 
			// lblOffsetTime
			// 
			resources.ApplyResources(this.lblOffsetTime, "lblOffsetTime");
			this.lblOffsetTime.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblOffsetTime.Name = "lblOffsetTime";
			// 
			// dTPDSTEndDate
			// 
			resources.ApplyResources(this.dTPDSTEndDate, "dTPDSTEndDate");
			this.dTPDSTEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dTPDSTEndDate.MaxDate = new System.DateTime(2115, 12, 31, 0, 0, 0, 0);
			this.dTPDSTEndDate.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
			this.dTPDSTEndDate.Name = "dTPDSTEndDate";
			this.dTPDSTEndDate.Validating += new System.ComponentModel.CancelEventHandler(this.dTPDSTEndDate_Validating);
			// 
			// lblEndDate
			// 
			resources.ApplyResources(this.lblEndDate, "lblEndDate");
			this.lblEndDate.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblEndDate.Name = "lblEndDate";
			// 
			// pnlStatusMsg
			// 
			this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlStatusMsg.Controls.Add(this.btnHelp);
			this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
			resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
			this.pnlStatusMsg.ForeColor = System.Drawing.Color.Red;
			this.pnlStatusMsg.Name = "pnlStatusMsg";
			// 
			// btnHelp
			// 
			this.btnHelp.BackColor = System.Drawing.Color.Transparent;
			this.btnHelp.CausesValidation = false;
			this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.FlatAppearance.BorderSize = 0;
			this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
			this.btnHelp.Name = "btnHelp";
			this.toolTipDSTDatesFrame.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// FdgLblErrorMsg
			// 
			resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
			this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.FdgLblErrorMsg.ChangeRate = 5;
			this.FdgLblErrorMsg.FadingEnabled = false;
			this.FdgLblErrorMsg.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FdgLblErrorMsg.HeightAutoResize = false;
			this.FdgLblErrorMsg.Interval = 16;
			this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
			// 
			// toolTipDSTDatesFrame
			// 
			this.toolTipDSTDatesFrame.IsBalloon = true;
			// 
			// DSTDatesFrame
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DSTDatesFrame";
			this.NoConnectionPanelVisible = false;
			this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
			this.Load += new System.EventHandler(this.DSTDatesFrame_Load);
			this.VisibleChanged += new System.EventHandler(this.DSTDatesFrame_VisibleChanged);
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			this.noConnectionPnl.ResumeLayout(false);
			this.noConnectionPnl.PerformLayout();
			this.contentPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.pnlDSTDate.ResumeLayout(false);
			this.pnlNote.ResumeLayout(false);
			this.grpBxNote.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.grpbxSelDstDates.ResumeLayout(false);
			this.GrpBxButtonAddDel.ResumeLayout(false);
			this.GrpbxDstselection.ResumeLayout(false);
			this.pnlDSTDisable.ResumeLayout(false);
			this.pnlDSTDisable.PerformLayout();
			this.pnlDSTDates.ResumeLayout(false);
			this.tblLayoutPnlDSTDates.ResumeLayout(false);
			this.tblLayoutPnlDSTDates.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.pnlStatusMsg.ResumeLayout(false);
			this.pnlStatusMsg.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel pnlDSTDate;
		private System.Windows.Forms.GroupBox grpbxSelDstDates;
		private System.Windows.Forms.ListView lvSelDstdates;
		private System.Windows.Forms.ColumnHeader colStartDate;
		private System.Windows.Forms.ColumnHeader colEndDate;
		private System.Windows.Forms.ColumnHeader colOffset;
		private System.Windows.Forms.GroupBox GrpBxButtonAddDel;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.GroupBox GrpbxDstselection;

		private System.Windows.Forms.Panel pnlStatusMsg;
		private System.Windows.Forms.Panel pnlNote;
		private System.Windows.Forms.Label lblMaxDateCountCaption;
		private System.Windows.Forms.Label lblMaxDSTDateCount;
		private System.Windows.Forms.ColumnHeader colSNo;
		private System.Windows.Forms.Label lblNoteSameMonthNotAllowed;
		private System.Windows.Forms.Button btnAddForEveryYear;
		private System.Windows.Forms.Panel pnlDSTDisable;
		private System.Windows.Forms.Panel pnlDSTDates;
		private System.Windows.Forms.TableLayoutPanel tblLayoutPnlDSTDates;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label lblEndTimeColon;
		private System.Windows.Forms.ComboBox CmbxEndTimeMins;
		private System.Windows.Forms.ComboBox CmbxEndTimeHour;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label lblStartTimeColon;
		private System.Windows.Forms.ComboBox CmbxStartTimeMins;
		private System.Windows.Forms.ComboBox CmbxStartTimeHour;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.Label lblEndTime;
		private System.Windows.Forms.ComboBox cmbxOffsetTime;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.DateTimePicker dTPDSTStartDate;
		private System.Windows.Forms.Label lblOffsetTime;
		private System.Windows.Forms.DateTimePicker dTPDSTEndDate;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.CheckBox chkBxDisableDST;
		private System.Windows.Forms.ToolTip toolTipDSTDatesFrame;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.CheckBox chkDSTLogger;
		private System.Windows.Forms.GroupBox grpBxNote;
		private System.Windows.Forms.Panel panel1;
		private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
	}
}
