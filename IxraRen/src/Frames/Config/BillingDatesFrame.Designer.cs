using System.Resources;
using System;
namespace IxraRen.Frames.Config
{
    partial class BillingDatesFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingDatesFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBillDateCaption = new System.Windows.Forms.Panel();
            this.GrpBxBillingTime = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblBillingTime = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.lblStartTimeColon = new System.Windows.Forms.Label();
            this.cmBxBillingMins = new System.Windows.Forms.ComboBox();
            this.cmBxBillingHours = new System.Windows.Forms.ComboBox();
            this.grpBxSelBillDates = new System.Windows.Forms.GroupBox();
            this.LblCountOfSelectedDate = new System.Windows.Forms.Label();
            this.lvSelBillDates = new System.Windows.Forms.ListView();
            this.colSno = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colApply = new System.Windows.Forms.ColumnHeader();
            this.colBillStart = new System.Windows.Forms.ColumnHeader();
            this.LblCountOfMaximumDate = new System.Windows.Forms.Label();
            this.lblMaxNoOfDate = new System.Windows.Forms.Label();
            this.lblSelectedNoOfDate = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnEveryMonth = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.GrpBxBillDateDefinition = new System.Windows.Forms.GroupBox();
            this.chkDisableBilling = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblBillDate = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dtpBillDate = new System.Windows.Forms.DateTimePicker();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblApply = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.CmbxApplyType = new System.Windows.Forms.ComboBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.lblDOWType = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.CmbxBillingStart = new System.Windows.Forms.ComboBox();
            this.pnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTipBillingDates = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlBillDateCaption.SuspendLayout();
            this.GrpBxBillingTime.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel10.SuspendLayout();
            this.grpBxSelBillDates.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.GrpBxBillDateDefinition.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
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
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlBillDateCaption, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlBillDateCaption
            // 
            this.pnlBillDateCaption.Controls.Add(this.GrpBxBillingTime);
            this.pnlBillDateCaption.Controls.Add(this.grpBxSelBillDates);
            this.pnlBillDateCaption.Controls.Add(this.groupBox1);
            this.pnlBillDateCaption.Controls.Add(this.GrpBxBillDateDefinition);
            this.pnlBillDateCaption.Controls.Add(this.pnlStatusMsg);
            resources.ApplyResources(this.pnlBillDateCaption, "pnlBillDateCaption");
            this.pnlBillDateCaption.Name = "pnlBillDateCaption";
            // 
            // GrpBxBillingTime
            // 
            this.GrpBxBillingTime.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.GrpBxBillingTime, "GrpBxBillingTime");
            this.GrpBxBillingTime.Name = "GrpBxBillingTime";
            this.GrpBxBillingTime.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel10, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblBillingTime);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // lblBillingTime
            // 
            resources.ApplyResources(this.lblBillingTime, "lblBillingTime");
            this.lblBillingTime.Name = "lblBillingTime";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.lblStartTimeColon);
            this.panel10.Controls.Add(this.cmBxBillingMins);
            this.panel10.Controls.Add(this.cmBxBillingHours);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // lblStartTimeColon
            // 
            resources.ApplyResources(this.lblStartTimeColon, "lblStartTimeColon");
            this.lblStartTimeColon.Name = "lblStartTimeColon";
            // 
            // cmBxBillingMins
            // 
            this.cmBxBillingMins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmBxBillingMins, "cmBxBillingMins");
            this.cmBxBillingMins.FormattingEnabled = true;
            this.cmBxBillingMins.Items.AddRange(new object[] {
            resources.GetString("cmBxBillingMins.Items"),
            resources.GetString("cmBxBillingMins.Items1"),
            resources.GetString("cmBxBillingMins.Items2"),
            resources.GetString("cmBxBillingMins.Items3"),
            resources.GetString("cmBxBillingMins.Items4"),
            resources.GetString("cmBxBillingMins.Items5"),
            resources.GetString("cmBxBillingMins.Items6"),
            resources.GetString("cmBxBillingMins.Items7"),
            resources.GetString("cmBxBillingMins.Items8"),
            resources.GetString("cmBxBillingMins.Items9"),
            resources.GetString("cmBxBillingMins.Items10"),
            resources.GetString("cmBxBillingMins.Items11")});
            this.cmBxBillingMins.Name = "cmBxBillingMins";
            this.cmBxBillingMins.SelectionChangeCommitted += new System.EventHandler(this.cmBxBillingHours_SelectionChangeCommitted);
            // 
            // cmBxBillingHours
            // 
            this.cmBxBillingHours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmBxBillingHours, "cmBxBillingHours");
            this.cmBxBillingHours.FormattingEnabled = true;
            this.cmBxBillingHours.Items.AddRange(new object[] {
            resources.GetString("cmBxBillingHours.Items"),
            resources.GetString("cmBxBillingHours.Items1"),
            resources.GetString("cmBxBillingHours.Items2"),
            resources.GetString("cmBxBillingHours.Items3"),
            resources.GetString("cmBxBillingHours.Items4"),
            resources.GetString("cmBxBillingHours.Items5"),
            resources.GetString("cmBxBillingHours.Items6"),
            resources.GetString("cmBxBillingHours.Items7"),
            resources.GetString("cmBxBillingHours.Items8"),
            resources.GetString("cmBxBillingHours.Items9"),
            resources.GetString("cmBxBillingHours.Items10"),
            resources.GetString("cmBxBillingHours.Items11"),
            resources.GetString("cmBxBillingHours.Items12"),
            resources.GetString("cmBxBillingHours.Items13"),
            resources.GetString("cmBxBillingHours.Items14"),
            resources.GetString("cmBxBillingHours.Items15"),
            resources.GetString("cmBxBillingHours.Items16"),
            resources.GetString("cmBxBillingHours.Items17"),
            resources.GetString("cmBxBillingHours.Items18"),
            resources.GetString("cmBxBillingHours.Items19"),
            resources.GetString("cmBxBillingHours.Items20"),
            resources.GetString("cmBxBillingHours.Items21"),
            resources.GetString("cmBxBillingHours.Items22"),
            resources.GetString("cmBxBillingHours.Items23")});
            this.cmBxBillingHours.Name = "cmBxBillingHours";
            this.cmBxBillingHours.SelectionChangeCommitted += new System.EventHandler(this.cmBxBillingHours_SelectionChangeCommitted);
            // 
            // grpBxSelBillDates
            // 
            this.grpBxSelBillDates.Controls.Add(this.LblCountOfSelectedDate);
            this.grpBxSelBillDates.Controls.Add(this.lvSelBillDates);
            this.grpBxSelBillDates.Controls.Add(this.LblCountOfMaximumDate);
            this.grpBxSelBillDates.Controls.Add(this.lblMaxNoOfDate);
            this.grpBxSelBillDates.Controls.Add(this.lblSelectedNoOfDate);
            resources.ApplyResources(this.grpBxSelBillDates, "grpBxSelBillDates");
            this.grpBxSelBillDates.Name = "grpBxSelBillDates";
            this.grpBxSelBillDates.TabStop = false;
            // 
            // LblCountOfSelectedDate
            // 
            resources.ApplyResources(this.LblCountOfSelectedDate, "LblCountOfSelectedDate");
            this.LblCountOfSelectedDate.Name = "LblCountOfSelectedDate";
            // 
            // lvSelBillDates
            // 
            this.lvSelBillDates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSno,
            this.colDate,
            this.colApply,
            this.colBillStart});
            resources.ApplyResources(this.lvSelBillDates, "lvSelBillDates");
            this.lvSelBillDates.FullRowSelect = true;
            this.lvSelBillDates.GridLines = true;
            this.lvSelBillDates.Name = "lvSelBillDates";
            this.lvSelBillDates.UseCompatibleStateImageBehavior = false;
            this.lvSelBillDates.View = System.Windows.Forms.View.Details;
            // 
            // colSno
            // 
            resources.ApplyResources(this.colSno, "colSno");
            // 
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            // 
            // colApply
            // 
            resources.ApplyResources(this.colApply, "colApply");
            // 
            // colBillStart
            // 
            resources.ApplyResources(this.colBillStart, "colBillStart");
            // 
            // LblCountOfMaximumDate
            // 
            resources.ApplyResources(this.LblCountOfMaximumDate, "LblCountOfMaximumDate");
            this.LblCountOfMaximumDate.Name = "LblCountOfMaximumDate";
            // 
            // lblMaxNoOfDate
            // 
            resources.ApplyResources(this.lblMaxNoOfDate, "lblMaxNoOfDate");
            this.lblMaxNoOfDate.Name = "lblMaxNoOfDate";
            // 
            // lblSelectedNoOfDate
            // 
            resources.ApplyResources(this.lblSelectedNoOfDate, "lblSelectedNoOfDate");
            this.lblSelectedNoOfDate.Name = "lblSelectedNoOfDate";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnEveryMonth);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnEveryMonth
            // 
            resources.ApplyResources(this.btnEveryMonth, "btnEveryMonth");
            this.btnEveryMonth.Name = "btnEveryMonth";
            this.btnEveryMonth.UseVisualStyleBackColor = true;
            this.btnEveryMonth.Click += new System.EventHandler(this.btnEveryMonth_Click);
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
            // GrpBxBillDateDefinition
            // 
            this.GrpBxBillDateDefinition.Controls.Add(this.chkDisableBilling);
            this.GrpBxBillDateDefinition.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.GrpBxBillDateDefinition, "GrpBxBillDateDefinition");
            this.GrpBxBillDateDefinition.Name = "GrpBxBillDateDefinition";
            this.GrpBxBillDateDefinition.TabStop = false;
            this.GrpBxBillDateDefinition.Enter += new System.EventHandler(this.GrpBxBillDateDefinition_Enter);
            // 
            // chkDisableBilling
            // 
            resources.ApplyResources(this.chkDisableBilling, "chkDisableBilling");
            this.chkDisableBilling.Name = "chkDisableBilling";
            this.chkDisableBilling.UseVisualStyleBackColor = true;
            this.chkDisableBilling.CheckedChanged += new System.EventHandler(this.chkDisableBilling_CheckedChanged);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel8, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel9, 1, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblBillDate);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblBillDate
            // 
            resources.ApplyResources(this.lblBillDate, "lblBillDate");
            this.lblBillDate.Name = "lblBillDate";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.dtpBillDate);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // dtpBillDate
            // 
            resources.ApplyResources(this.dtpBillDate, "dtpBillDate");
            this.dtpBillDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBillDate.MaxDate = new System.DateTime(2115, 12, 31, 0, 0, 0, 0);
            this.dtpBillDate.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.dtpBillDate.Name = "dtpBillDate";
            this.dtpBillDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtpBillDate_Validating);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblApply);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // lblApply
            // 
            resources.ApplyResources(this.lblApply, "lblApply");
            this.lblApply.Name = "lblApply";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.CmbxApplyType);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // CmbxApplyType
            // 
            resources.ApplyResources(this.CmbxApplyType, "CmbxApplyType");
            this.CmbxApplyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxApplyType.FormattingEnabled = true;
            this.CmbxApplyType.Name = "CmbxApplyType";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.lblDOWType);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // lblDOWType
            // 
            resources.ApplyResources(this.lblDOWType, "lblDOWType");
            this.lblDOWType.Name = "lblDOWType";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.CmbxBillingStart);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // CmbxBillingStart
            // 
            resources.ApplyResources(this.CmbxBillingStart, "CmbxBillingStart");
            this.CmbxBillingStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxBillingStart.FormattingEnabled = true;
            this.CmbxBillingStart.Name = "CmbxBillingStart";
            // 
            // pnlStatusMsg
            // 
            this.pnlStatusMsg.BackColor = System.Drawing.SystemColors.Control;
            this.pnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatusMsg.Controls.Add(this.btnHelp);
            this.pnlStatusMsg.Controls.Add(this.FdgLblErrorMsg);
            resources.ApplyResources(this.pnlStatusMsg, "pnlStatusMsg");
            this.pnlStatusMsg.Name = "pnlStatusMsg";
            this.pnlStatusMsg.MouseHover += new System.EventHandler(this.pnlStatusMsg_MouseHover);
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
            this.toolTipBillingDates.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(this.FdgLblErrorMsg, "FdgLblErrorMsg");
            this.FdgLblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblErrorMsg.ChangeRate = 5;
            this.FdgLblErrorMsg.FadingEnabled = false;
            this.FdgLblErrorMsg.HeightAutoResize = false;
            this.FdgLblErrorMsg.Interval = 16;
            this.FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            this.FdgLblErrorMsg.MouseHover += new System.EventHandler(this.pnlStatusMsg_MouseHover);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "004.gif");
            this.imageList1.Images.SetKeyName(1, "048.gif");
            this.imageList1.Images.SetKeyName(2, "047.gif");
            // 
            // toolTipBillingDates
            // 
            this.toolTipBillingDates.IsBalloon = true;
            // 
            // $this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.Name = "BillingDatesFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.BillingDatesFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.BillingDatesFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlBillDateCaption.ResumeLayout(false);
            this.GrpBxBillingTime.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.grpBxSelBillDates.ResumeLayout(false);
            this.grpBxSelBillDates.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.GrpBxBillDateDefinition.ResumeLayout(false);
            this.GrpBxBillDateDefinition.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.pnlStatusMsg.ResumeLayout(false);
            this.pnlStatusMsg.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlBillDateCaption;
        private System.Windows.Forms.GroupBox GrpBxBillDateDefinition;
        private System.Windows.Forms.Panel pnlStatusMsg;
        private System.Windows.Forms.GroupBox grpBxSelBillDates;
        private System.Windows.Forms.ListView lvSelBillDates;
        private System.Windows.Forms.ColumnHeader colSno;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblBillDate;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DateTimePicker dtpBillDate;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label lblApply;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ComboBox CmbxApplyType;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label lblDOWType;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.ComboBox CmbxBillingStart;
        private System.Windows.Forms.ImageList imageList1;
        private Evnevio.Components.Common.FadingLabel FdgLblErrorMsg;
        private System.Windows.Forms.Button btnEveryMonth;
        private System.Windows.Forms.Label lblMaxNoOfDate;
        private System.Windows.Forms.Label lblSelectedNoOfDate;
        private System.Windows.Forms.Label LblCountOfSelectedDate;
        private System.Windows.Forms.Label LblCountOfMaximumDate;
        private System.Windows.Forms.ToolTip toolTipBillingDates;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckBox chkDisableBilling;
        private System.Windows.Forms.ColumnHeader colApply;
        private System.Windows.Forms.ColumnHeader colBillStart;
        private System.Windows.Forms.GroupBox GrpBxBillingTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label lblBillingTime;
        private System.Windows.Forms.ComboBox cmBxBillingMins;
        private System.Windows.Forms.ComboBox cmBxBillingHours;
        private System.Windows.Forms.Label lblStartTimeColon;
    }
}
