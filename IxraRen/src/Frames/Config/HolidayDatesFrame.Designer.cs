namespace IxraRen.Frames.Config
{
    partial class HolidayDatesFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolidayDatesFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PnlHolidayDates = new System.Windows.Forms.Panel();
            this.GrpBxSelDates = new System.Windows.Forms.GroupBox();
            this.lvSelDates = new System.Windows.Forms.ListView();
            this.colSNo = new System.Windows.Forms.ColumnHeader();
            this.colDate = new System.Windows.Forms.ColumnHeader();
            this.colDaytype = new System.Windows.Forms.ColumnHeader();
            this.colApplyTo = new System.Windows.Forms.ColumnHeader();
            this.colHolidayStart = new System.Windows.Forms.ColumnHeader();
            this.GrpBxBtnHolder = new System.Windows.Forms.GroupBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.CmbxHoliStart = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblHolidaystart = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.CmbxApplyto = new System.Windows.Forms.ComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblApplyTo = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.CmbHoliDayType = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblHolidaydayType = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DTPHoliDate = new System.Windows.Forms.DateTimePicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblholidayDate = new System.Windows.Forms.Label();
            this.PnlStatusMsg = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdglblErrorMsg = new Evnevio.Components.Common.FadingLabel(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.LblCountOfMaximumDate = new System.Windows.Forms.Label();
            this.GrpBxBillDateDefinition = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblBillDate = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.dtpBillDate = new System.Windows.Forms.DateTimePicker();
            this.lblSelectedNoOfDate = new System.Windows.Forms.Label();
            this.LblCountOfSelectedDate = new System.Windows.Forms.Label();
            this.lblMaxNoOfDate = new System.Windows.Forms.Label();
            this.lblMaximumCount = new System.Windows.Forms.Label();
            this.toolTipHolidayDates = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.PnlHolidayDates.SuspendLayout();
            this.GrpBxSelDates.SuspendLayout();
            this.GrpBxBtnHolder.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.PnlStatusMsg.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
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
            this.contentPanel.Controls.Add(this.lblMaximumCount);
            this.contentPanel.Controls.Add(this.LblCountOfSelectedDate);
            this.contentPanel.Controls.Add(this.lblMaxNoOfDate);
            this.contentPanel.Controls.Add(this.lblSelectedNoOfDate);
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PnlHolidayDates, 0, 0);
            this.tableLayoutPanel1.ForeColor = System.Drawing.Color.Blue;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // PnlHolidayDates
            // 
            this.PnlHolidayDates.Controls.Add(this.GrpBxSelDates);
            this.PnlHolidayDates.Controls.Add(this.GrpBxBtnHolder);
            this.PnlHolidayDates.Controls.Add(this.groupBox1);
            this.PnlHolidayDates.Controls.Add(this.PnlStatusMsg);
            resources.ApplyResources(this.PnlHolidayDates, "PnlHolidayDates");
            this.PnlHolidayDates.Name = "PnlHolidayDates";
            // 
            // GrpBxSelDates
            // 
            this.GrpBxSelDates.Controls.Add(this.lvSelDates);
            resources.ApplyResources(this.GrpBxSelDates, "GrpBxSelDates");
            this.GrpBxSelDates.Name = "GrpBxSelDates";
            this.GrpBxSelDates.TabStop = false;
            // 
            // lvSelDates
            // 
            this.lvSelDates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSNo,
            this.colDate,
            this.colDaytype,
            this.colApplyTo,
            this.colHolidayStart});
            resources.ApplyResources(this.lvSelDates, "lvSelDates");
            this.lvSelDates.FullRowSelect = true;
            this.lvSelDates.GridLines = true;
            this.lvSelDates.Name = "lvSelDates";
            this.lvSelDates.UseCompatibleStateImageBehavior = false;
            this.lvSelDates.View = System.Windows.Forms.View.Details;
            // 
            // colSNo
            // 
            resources.ApplyResources(this.colSNo, "colSNo");
            // 
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            // 
            // colDaytype
            // 
            resources.ApplyResources(this.colDaytype, "colDaytype");
            // 
            // colApplyTo
            // 
            resources.ApplyResources(this.colApplyTo, "colApplyTo");
            // 
            // colHolidayStart
            // 
            resources.ApplyResources(this.colHolidayStart, "colHolidayStart");
            // 
            // GrpBxBtnHolder
            // 
            this.GrpBxBtnHolder.Controls.Add(this.btnAdd);
            this.GrpBxBtnHolder.Controls.Add(this.btnDelete);
            resources.ApplyResources(this.GrpBxBtnHolder, "GrpBxBtnHolder");
            this.GrpBxBtnHolder.Name = "GrpBxBtnHolder";
            this.GrpBxBtnHolder.TabStop = false;
            // 
            // btnAdd
            // 
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel8, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.CmbxHoliStart);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // CmbxHoliStart
            // 
            this.CmbxHoliStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxHoliStart.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxHoliStart, "CmbxHoliStart");
            this.CmbxHoliStart.Name = "CmbxHoliStart";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.lblHolidaystart);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // lblHolidaystart
            // 
            resources.ApplyResources(this.lblHolidaystart, "lblHolidaystart");
            this.lblHolidaystart.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblHolidaystart.Name = "lblHolidaystart";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.CmbxApplyto);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // CmbxApplyto
            // 
            this.CmbxApplyto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbxApplyto.FormattingEnabled = true;
            resources.ApplyResources(this.CmbxApplyto, "CmbxApplyto");
            this.CmbxApplyto.Name = "CmbxApplyto";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblApplyTo);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // lblApplyTo
            // 
            resources.ApplyResources(this.lblApplyTo, "lblApplyTo");
            this.lblApplyTo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblApplyTo.Name = "lblApplyTo";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.CmbHoliDayType);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // CmbHoliDayType
            // 
            this.CmbHoliDayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbHoliDayType.FormattingEnabled = true;
            resources.ApplyResources(this.CmbHoliDayType, "CmbHoliDayType");
            this.CmbHoliDayType.Name = "CmbHoliDayType";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblHolidaydayType);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // lblHolidaydayType
            // 
            resources.ApplyResources(this.lblHolidaydayType, "lblHolidaydayType");
            this.lblHolidaydayType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblHolidaydayType.Name = "lblHolidaydayType";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.DTPHoliDate);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // DTPHoliDate
            // 
            resources.ApplyResources(this.DTPHoliDate, "DTPHoliDate");
            this.DTPHoliDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTPHoliDate.MaxDate = new System.DateTime(2115, 12, 31, 0, 0, 0, 0);
            this.DTPHoliDate.MinDate = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.DTPHoliDate.Name = "DTPHoliDate";
            this.DTPHoliDate.Validating += new System.ComponentModel.CancelEventHandler(this.DTPHoliDate_Validating);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblholidayDate);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblholidayDate
            // 
            resources.ApplyResources(this.lblholidayDate, "lblholidayDate");
            this.lblholidayDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblholidayDate.Name = "lblholidayDate";
            // 
            // PnlStatusMsg
            // 
            this.PnlStatusMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PnlStatusMsg.Controls.Add(this.btnHelp);
            this.PnlStatusMsg.Controls.Add(this.FdglblErrorMsg);
            resources.ApplyResources(this.PnlStatusMsg, "PnlStatusMsg");
            this.PnlStatusMsg.Name = "PnlStatusMsg";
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
            this.toolTipHolidayDates.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdglblErrorMsg
            // 
            resources.ApplyResources(this.FdglblErrorMsg, "FdglblErrorMsg");
            this.FdglblErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdglblErrorMsg.ChangeRate = 5;
            this.FdglblErrorMsg.FadingEnabled = false;
            this.FdglblErrorMsg.ForeColor = System.Drawing.Color.Red;
            this.FdglblErrorMsg.HeightAutoResize = false;
            this.FdglblErrorMsg.Interval = 16;
            this.FdglblErrorMsg.Name = "FdglblErrorMsg";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Information-icon.png");
            // 
            // LblCountOfMaximumDate
            // 
            resources.ApplyResources(this.LblCountOfMaximumDate, "LblCountOfMaximumDate");
            this.LblCountOfMaximumDate.Name = "LblCountOfMaximumDate";
            // 
            // GrpBxBillDateDefinition
            // 
            resources.ApplyResources(this.GrpBxBillDateDefinition, "GrpBxBillDateDefinition");
            this.GrpBxBillDateDefinition.Name = "GrpBxBillDateDefinition";
            this.GrpBxBillDateDefinition.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panel9, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.lblBillDate);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // lblBillDate
            // 
            resources.ApplyResources(this.lblBillDate, "lblBillDate");
            this.lblBillDate.Name = "lblBillDate";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.dtpBillDate);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // dtpBillDate
            // 
            resources.ApplyResources(this.dtpBillDate, "dtpBillDate");
            this.dtpBillDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBillDate.Name = "dtpBillDate";
            // 
            // lblSelectedNoOfDate
            // 
            resources.ApplyResources(this.lblSelectedNoOfDate, "lblSelectedNoOfDate");
            this.lblSelectedNoOfDate.Name = "lblSelectedNoOfDate";
            // 
            // LblCountOfSelectedDate
            // 
            resources.ApplyResources(this.LblCountOfSelectedDate, "LblCountOfSelectedDate");
            this.LblCountOfSelectedDate.Name = "LblCountOfSelectedDate";
            // 
            // lblMaxNoOfDate
            // 
            resources.ApplyResources(this.lblMaxNoOfDate, "lblMaxNoOfDate");
            this.lblMaxNoOfDate.Name = "lblMaxNoOfDate";
            // 
            // lblMaximumCount
            // 
            resources.ApplyResources(this.lblMaximumCount, "lblMaximumCount");
            this.lblMaximumCount.Name = "lblMaximumCount";
            // 
            // toolTipHolidayDates
            // 
            this.toolTipHolidayDates.IsBalloon = true;
            // 
            // HolidayDatesFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HolidayDatesFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.HolidayDatesFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.HolidayDatesFrame_VisibleChanged);
            this.Leave += new System.EventHandler(this.HolidayDatesFrame_Leave);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.PnlHolidayDates.ResumeLayout(false);
            this.GrpBxSelDates.ResumeLayout(false);
            this.GrpBxBtnHolder.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PnlStatusMsg.ResumeLayout(false);
            this.PnlStatusMsg.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;        
        private System.Windows.Forms.Panel PnlHolidayDates;
        private System.Windows.Forms.GroupBox GrpBxSelDates;
        private System.Windows.Forms.ListView lvSelDates;
        private System.Windows.Forms.ColumnHeader colDate;
        private System.Windows.Forms.ColumnHeader colDaytype;
        private System.Windows.Forms.ColumnHeader colApplyTo;
        private System.Windows.Forms.ColumnHeader colHolidayStart;
        private System.Windows.Forms.GroupBox GrpBxBtnHolder;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ComboBox CmbxApplyto;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblApplyTo;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ComboBox CmbxHoliStart;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblHolidaystart;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox CmbHoliDayType;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblHolidaydayType;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DateTimePicker DTPHoliDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblholidayDate;
        private System.Windows.Forms.Panel PnlStatusMsg;
        private Evnevio.Components.Common.FadingLabel FdglblErrorMsg;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label LblCountOfMaximumDate;
        private System.Windows.Forms.GroupBox GrpBxBillDateDefinition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label lblBillDate;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.DateTimePicker dtpBillDate;
        private System.Windows.Forms.Label lblSelectedNoOfDate;
        private System.Windows.Forms.Label LblCountOfSelectedDate;
        private System.Windows.Forms.Label lblMaxNoOfDate;
        private System.Windows.Forms.Label lblMaximumCount;        
        private System.Windows.Forms.ColumnHeader colSNo;
        private System.Windows.Forms.ToolTip toolTipHolidayDates;
        private System.Windows.Forms.Button btnHelp;

    }
}
