namespace ConfigViewSPM.Frames.Config
{
    partial class BillingDatesConfigFrame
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
            this.billingDateGbx = new System.Windows.Forms.GroupBox();
            this.GrpBxRemoveBilling = new System.Windows.Forms.GroupBox();
            this.ChkBxRemoveBilling = new System.Windows.Forms.CheckBox();
            this.Actions = new System.Windows.Forms.GroupBox();
            this.addBtn = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.firstOfMonthBtn = new System.Windows.Forms.Button();
            this.changeBtn = new System.Windows.Forms.Button();
            this.informationGbx = new System.Windows.Forms.GroupBox();
            this.DateValueLbl = new System.Windows.Forms.Label();
            this.NextBillDateLbl = new System.Windows.Forms.Label();
            this.numberOfRemainingBillingDatesLbl = new System.Windows.Forms.Label();
            this.numberOfConfiguredBillingDatesLbl = new System.Windows.Forms.Label();
            this.maximumBillingDatesLbl = new System.Windows.Forms.Label();
            this.applyGbx = new System.Windows.Forms.GroupBox();
            this.selectedYearRbn = new System.Windows.Forms.RadioButton();
            this.everyYearRbn = new System.Windows.Forms.RadioButton();
            this.billingStartGbx = new System.Windows.Forms.GroupBox();
            this.afterDateLbl = new System.Windows.Forms.Label();
            this.dayCbo = new System.Windows.Forms.ComboBox();
            this.onFirstDayRbn = new System.Windows.Forms.RadioButton();
            this.byExactDateRbn = new System.Windows.Forms.RadioButton();
            this.dateGbx = new System.Windows.Forms.GroupBox();
            this.dateDtp = new System.Windows.Forms.DateTimePicker();
            this.dateLbl = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.billingDatesLvw = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.billingDateGbx.SuspendLayout();
            this.GrpBxRemoveBilling.SuspendLayout();
            this.Actions.SuspendLayout();
            this.informationGbx.SuspendLayout();
            this.applyGbx.SuspendLayout();
            this.billingStartGbx.SuspendLayout();
            this.dateGbx.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(449, 6);
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            this.applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(332, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel2);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            // 
            // billingDateGbx
            // 
            this.billingDateGbx.Controls.Add(this.GrpBxRemoveBilling);
            this.billingDateGbx.Controls.Add(this.Actions);
            this.billingDateGbx.Controls.Add(this.informationGbx);
            this.billingDateGbx.Controls.Add(this.applyGbx);
            this.billingDateGbx.Controls.Add(this.billingStartGbx);
            this.billingDateGbx.Controls.Add(this.dateGbx);
            this.billingDateGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.billingDateGbx.Location = new System.Drawing.Point(0, 0);
            this.billingDateGbx.Name = "billingDateGbx";
            this.billingDateGbx.Size = new System.Drawing.Size(576, 207);
            this.billingDateGbx.TabIndex = 1;
            this.billingDateGbx.TabStop = false;
            this.billingDateGbx.Text = "Billing Dates";
            // 
            // GrpBxRemoveBilling
            // 
            this.GrpBxRemoveBilling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GrpBxRemoveBilling.Controls.Add(this.ChkBxRemoveBilling);
            this.GrpBxRemoveBilling.Location = new System.Drawing.Point(279, 71);
            this.GrpBxRemoveBilling.Name = "GrpBxRemoveBilling";
            this.GrpBxRemoveBilling.Size = new System.Drawing.Size(291, 45);
            this.GrpBxRemoveBilling.TabIndex = 9;
            this.GrpBxRemoveBilling.TabStop = false;
            this.GrpBxRemoveBilling.Text = "Remove Billing Configuration";
            // 
            // ChkBxRemoveBilling
            // 
            this.ChkBxRemoveBilling.AutoSize = true;
            this.ChkBxRemoveBilling.Location = new System.Drawing.Point(6, 20);
            this.ChkBxRemoveBilling.Name = "ChkBxRemoveBilling";
            this.ChkBxRemoveBilling.Size = new System.Drawing.Size(247, 17);
            this.ChkBxRemoveBilling.TabIndex = 0;
            this.ChkBxRemoveBilling.Text = "Remove configured billing dates from the meter";
            this.ChkBxRemoveBilling.UseVisualStyleBackColor = true;
            this.ChkBxRemoveBilling.CheckedChanged += new System.EventHandler(this.ChkBxRemoveBilling_CheckedChanged);
            // 
            // Actions
            // 
            this.Actions.Controls.Add(this.addBtn);
            this.Actions.Controls.Add(this.btnRemove);
            this.Actions.Controls.Add(this.removeBtn);
            this.Actions.Controls.Add(this.firstOfMonthBtn);
            this.Actions.Controls.Add(this.changeBtn);
            this.Actions.Location = new System.Drawing.Point(3, 122);
            this.Actions.Name = "Actions";
            this.Actions.Size = new System.Drawing.Size(267, 79);
            this.Actions.TabIndex = 8;
            this.Actions.TabStop = false;
            this.Actions.Text = "Actions";
            // 
            // addBtn
            // 
            this.addBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addBtn.Location = new System.Drawing.Point(10, 19);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(75, 23);
            this.addBtn.TabIndex = 3;
            this.addBtn.Text = "&Add";
            this.toolTip.SetToolTip(this.addBtn, "Add the selected date to the billing date list");
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(136, 48);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(123, 23);
            this.btnRemove.TabIndex = 7;
            this.btnRemove.Text = "&Remove all dates";
            this.toolTip.SetToolTip(this.btnRemove, "Remove all the dates from the selected list of billing dates");
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // removeBtn
            // 
            this.removeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeBtn.Enabled = false;
            this.removeBtn.Location = new System.Drawing.Point(182, 19);
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Size = new System.Drawing.Size(75, 23);
            this.removeBtn.TabIndex = 5;
            this.removeBtn.Text = "&Delete";
            this.toolTip.SetToolTip(this.removeBtn, "Delete the selected billing date from the list");
            this.removeBtn.UseVisualStyleBackColor = true;
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // firstOfMonthBtn
            // 
            this.firstOfMonthBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.firstOfMonthBtn.Location = new System.Drawing.Point(8, 48);
            this.firstOfMonthBtn.Name = "firstOfMonthBtn";
            this.firstOfMonthBtn.Size = new System.Drawing.Size(123, 23);
            this.firstOfMonthBtn.TabIndex = 6;
            this.firstOfMonthBtn.Text = "First of every &month";
            this.toolTip.SetToolTip(this.firstOfMonthBtn, "Add the first date of every month to the billing date list");
            this.firstOfMonthBtn.UseVisualStyleBackColor = true;
            this.firstOfMonthBtn.Click += new System.EventHandler(this.firstOfMonthBtn_Click);
            // 
            // changeBtn
            // 
            this.changeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.changeBtn.Enabled = false;
            this.changeBtn.Location = new System.Drawing.Point(96, 19);
            this.changeBtn.Name = "changeBtn";
            this.changeBtn.Size = new System.Drawing.Size(75, 23);
            this.changeBtn.TabIndex = 4;
            this.changeBtn.Text = "&Change";
            this.toolTip.SetToolTip(this.changeBtn, "Change the selected billing date in the list");
            this.changeBtn.UseVisualStyleBackColor = true;
            this.changeBtn.Click += new System.EventHandler(this.changeBtn_Click);
            // 
            // informationGbx
            // 
            this.informationGbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.informationGbx.Controls.Add(this.DateValueLbl);
            this.informationGbx.Controls.Add(this.NextBillDateLbl);
            this.informationGbx.Controls.Add(this.numberOfRemainingBillingDatesLbl);
            this.informationGbx.Controls.Add(this.numberOfConfiguredBillingDatesLbl);
            this.informationGbx.Controls.Add(this.maximumBillingDatesLbl);
            this.informationGbx.Location = new System.Drawing.Point(276, 122);
            this.informationGbx.Name = "informationGbx";
            this.informationGbx.Size = new System.Drawing.Size(294, 79);
            this.informationGbx.TabIndex = 2;
            this.informationGbx.TabStop = false;
            this.informationGbx.Text = "Billing Dates Summary";
            // 
            // DateValueLbl
            // 
            this.DateValueLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DateValueLbl.AutoSize = true;
            this.DateValueLbl.ForeColor = System.Drawing.Color.Blue;
            this.DateValueLbl.Location = new System.Drawing.Point(213, 40);
            this.DateValueLbl.Name = "DateValueLbl";
            this.DateValueLbl.Size = new System.Drawing.Size(0, 13);
            this.DateValueLbl.TabIndex = 4;
            // 
            // NextBillDateLbl
            // 
            this.NextBillDateLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NextBillDateLbl.AutoSize = true;
            this.NextBillDateLbl.ForeColor = System.Drawing.Color.Blue;
            this.NextBillDateLbl.Location = new System.Drawing.Point(142, 40);
            this.NextBillDateLbl.Name = "NextBillDateLbl";
            this.NextBillDateLbl.Size = new System.Drawing.Size(77, 13);
            this.NextBillDateLbl.TabIndex = 3;
            this.NextBillDateLbl.Text = "Next Bill Date: ";
            this.NextBillDateLbl.Visible = false;
            // 
            // numberOfRemainingBillingDatesLbl
            // 
            this.numberOfRemainingBillingDatesLbl.AutoSize = true;
            this.numberOfRemainingBillingDatesLbl.Location = new System.Drawing.Point(6, 61);
            this.numberOfRemainingBillingDatesLbl.Name = "numberOfRemainingBillingDatesLbl";
            this.numberOfRemainingBillingDatesLbl.Size = new System.Drawing.Size(133, 13);
            this.numberOfRemainingBillingDatesLbl.TabIndex = 2;
            this.numberOfRemainingBillingDatesLbl.Text = "Remaining billing dates are";
            // 
            // numberOfConfiguredBillingDatesLbl
            // 
            this.numberOfConfiguredBillingDatesLbl.AutoSize = true;
            this.numberOfConfiguredBillingDatesLbl.Location = new System.Drawing.Point(6, 40);
            this.numberOfConfiguredBillingDatesLbl.Name = "numberOfConfiguredBillingDatesLbl";
            this.numberOfConfiguredBillingDatesLbl.Size = new System.Drawing.Size(134, 13);
            this.numberOfConfiguredBillingDatesLbl.TabIndex = 1;
            this.numberOfConfiguredBillingDatesLbl.Text = "Configured billing dates are";
            // 
            // maximumBillingDatesLbl
            // 
            this.maximumBillingDatesLbl.AutoSize = true;
            this.maximumBillingDatesLbl.Location = new System.Drawing.Point(6, 19);
            this.maximumBillingDatesLbl.Name = "maximumBillingDatesLbl";
            this.maximumBillingDatesLbl.Size = new System.Drawing.Size(177, 13);
            this.maximumBillingDatesLbl.TabIndex = 0;
            this.maximumBillingDatesLbl.Text = "Maximum number of billing dates are";
            // 
            // applyGbx
            // 
            this.applyGbx.Controls.Add(this.selectedYearRbn);
            this.applyGbx.Controls.Add(this.everyYearRbn);
            this.applyGbx.Location = new System.Drawing.Point(3, 71);
            this.applyGbx.Name = "applyGbx";
            this.applyGbx.Size = new System.Drawing.Size(267, 45);
            this.applyGbx.TabIndex = 2;
            this.applyGbx.TabStop = false;
            this.applyGbx.Text = "Apply";
            // 
            // selectedYearRbn
            // 
            this.selectedYearRbn.AutoSize = true;
            this.selectedYearRbn.Location = new System.Drawing.Point(134, 20);
            this.selectedYearRbn.Name = "selectedYearRbn";
            this.selectedYearRbn.Size = new System.Drawing.Size(92, 17);
            this.selectedYearRbn.TabIndex = 1;
            this.selectedYearRbn.Text = "Selected Year";
            this.toolTip.SetToolTip(this.selectedYearRbn, "Set that the billing date only should be applied the selected year");
            this.selectedYearRbn.UseVisualStyleBackColor = true;
            this.selectedYearRbn.Click += new System.EventHandler(this.byExactDateRbn_Click);
            this.selectedYearRbn.CheckedChanged += new System.EventHandler(this.CheckForChanges);
            // 
            // everyYearRbn
            // 
            this.everyYearRbn.AutoSize = true;
            this.everyYearRbn.Checked = true;
            this.everyYearRbn.Location = new System.Drawing.Point(9, 20);
            this.everyYearRbn.Name = "everyYearRbn";
            this.everyYearRbn.Size = new System.Drawing.Size(77, 17);
            this.everyYearRbn.TabIndex = 0;
            this.everyYearRbn.TabStop = true;
            this.everyYearRbn.Text = "Every Year";
            this.toolTip.SetToolTip(this.everyYearRbn, "Set that the billing date should be applied every year");
            this.everyYearRbn.UseVisualStyleBackColor = true;
            this.everyYearRbn.Click += new System.EventHandler(this.byExactDateRbn_Click);
            this.everyYearRbn.CheckedChanged += new System.EventHandler(this.CheckForChanges);
            // 
            // billingStartGbx
            // 
            this.billingStartGbx.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.billingStartGbx.Controls.Add(this.afterDateLbl);
            this.billingStartGbx.Controls.Add(this.dayCbo);
            this.billingStartGbx.Controls.Add(this.onFirstDayRbn);
            this.billingStartGbx.Controls.Add(this.byExactDateRbn);
            this.billingStartGbx.Location = new System.Drawing.Point(276, 16);
            this.billingStartGbx.Name = "billingStartGbx";
            this.billingStartGbx.Size = new System.Drawing.Size(294, 49);
            this.billingStartGbx.TabIndex = 1;
            this.billingStartGbx.TabStop = false;
            this.billingStartGbx.Text = "Billing Start";
            // 
            // afterDateLbl
            // 
            this.afterDateLbl.AutoSize = true;
            this.afterDateLbl.Enabled = false;
            this.afterDateLbl.Location = new System.Drawing.Point(269, 21);
            this.afterDateLbl.Name = "afterDateLbl";
            this.afterDateLbl.Size = new System.Drawing.Size(52, 13);
            this.afterDateLbl.TabIndex = 3;
            this.afterDateLbl.Text = "after date";
            // 
            // dayCbo
            // 
            this.dayCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayCbo.Enabled = false;
            this.dayCbo.FormattingEnabled = true;
            this.dayCbo.Location = new System.Drawing.Point(169, 18);
            this.dayCbo.Name = "dayCbo";
            this.dayCbo.Size = new System.Drawing.Size(94, 21);
            this.dayCbo.TabIndex = 2;
            this.dayCbo.Click += new System.EventHandler(this.byExactDateRbn_Click);
            // 
            // onFirstDayRbn
            // 
            this.onFirstDayRbn.AutoSize = true;
            this.onFirstDayRbn.Location = new System.Drawing.Point(105, 19);
            this.onFirstDayRbn.Name = "onFirstDayRbn";
            this.onFirstDayRbn.Size = new System.Drawing.Size(61, 17);
            this.onFirstDayRbn.TabIndex = 1;
            this.onFirstDayRbn.Text = "On First";
            this.toolTip.SetToolTip(this.onFirstDayRbn, "Billing will occur on the first weekday (selected in the dropdown list) that occu" +
                    "rs after the date selected above");
            this.onFirstDayRbn.UseVisualStyleBackColor = true;
            this.onFirstDayRbn.Click += new System.EventHandler(this.byExactDateRbn_Click);
            this.onFirstDayRbn.CheckedChanged += new System.EventHandler(this.rbn_CheckedChanged);
            // 
            // byExactDateRbn
            // 
            this.byExactDateRbn.AutoSize = true;
            this.byExactDateRbn.Checked = true;
            this.byExactDateRbn.Location = new System.Drawing.Point(6, 19);
            this.byExactDateRbn.Name = "byExactDateRbn";
            this.byExactDateRbn.Size = new System.Drawing.Size(93, 17);
            this.byExactDateRbn.TabIndex = 0;
            this.byExactDateRbn.TabStop = true;
            this.byExactDateRbn.Text = "By Exact Date";
            this.toolTip.SetToolTip(this.byExactDateRbn, "Billing will occur on exactly the date selected above");
            this.byExactDateRbn.UseVisualStyleBackColor = true;
            this.byExactDateRbn.Click += new System.EventHandler(this.byExactDateRbn_Click);
            this.byExactDateRbn.CheckedChanged += new System.EventHandler(this.rbn_CheckedChanged);
            // 
            // dateGbx
            // 
            this.dateGbx.Controls.Add(this.dateDtp);
            this.dateGbx.Controls.Add(this.dateLbl);
            this.dateGbx.Location = new System.Drawing.Point(3, 16);
            this.dateGbx.Name = "dateGbx";
            this.dateGbx.Size = new System.Drawing.Size(267, 49);
            this.dateGbx.TabIndex = 0;
            this.dateGbx.TabStop = false;
            this.dateGbx.Text = "Select Date";
            // 
            // dateDtp
            // 
            this.dateDtp.CustomFormat = "dd MMMM yyyy";
            this.dateDtp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateDtp.Location = new System.Drawing.Point(51, 16);
            this.dateDtp.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dateDtp.MinDate = new System.DateTime(1988, 1, 1, 0, 0, 0, 0);
            this.dateDtp.Name = "dateDtp";
            this.dateDtp.Size = new System.Drawing.Size(197, 20);
            this.dateDtp.TabIndex = 1;
            this.toolTip.SetToolTip(this.dateDtp, "Set the billing date");
            this.dateDtp.Value = new System.DateTime(2010, 5, 1, 0, 0, 0, 0);
            this.dateDtp.ValueChanged += new System.EventHandler(this.dateDtp_ValueChanged);
            this.dateDtp.Enter += new System.EventHandler(this.byExactDateRbn_Click);
            // 
            // dateLbl
            // 
            this.dateLbl.AutoSize = true;
            this.dateLbl.Location = new System.Drawing.Point(6, 20);
            this.dateLbl.Name = "dateLbl";
            this.dateLbl.Size = new System.Drawing.Size(33, 13);
            this.dateLbl.TabIndex = 0;
            this.dateLbl.Text = "Date:";
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 3;
            this.previousBtn.Text = "&Previous";
            this.toolTip.SetToolTip(this.previousBtn, "Move to the previous section");
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 4;
            this.nextBtn.Text = "&Next";
            this.toolTip.SetToolTip(this.nextBtn, "Move to the next section");
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // billingDatesLvw
            // 
            this.billingDatesLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.billingDatesLvw.Dock = System.Windows.Forms.DockStyle.Top;
            this.billingDatesLvw.FullRowSelect = true;
            this.billingDatesLvw.GridLines = true;
            this.billingDatesLvw.HideSelection = false;
            this.billingDatesLvw.Location = new System.Drawing.Point(0, 207);
            this.billingDatesLvw.Name = "billingDatesLvw";
            this.billingDatesLvw.Size = new System.Drawing.Size(576, 344);
            this.billingDatesLvw.TabIndex = 4;
            this.toolTip.SetToolTip(this.billingDatesLvw, "List of configured billing dates");
            this.billingDatesLvw.UseCompatibleStateImageBehavior = false;
            this.billingDatesLvw.View = System.Windows.Forms.View.Details;
            this.billingDatesLvw.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.billingDatesLvw_PreviewKeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Date";
            this.columnHeader1.Width = 106;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Year";
            this.columnHeader2.Width = 64;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Day of Week";
            this.columnHeader3.Width = 99;
            // 
            // readingErrorMessageLbl
            // 
            this.readingErrorMessageLbl.BackColor = System.Drawing.Color.Transparent;
            this.readingErrorMessageLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.readingErrorMessageLbl.ChangeRate = 2;
            this.readingErrorMessageLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readingErrorMessageLbl.FadingEnabled = true;
            this.readingErrorMessageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            this.readingErrorMessageLbl.HeightAutoResize = true;
            this.readingErrorMessageLbl.Interval = 16;
            this.readingErrorMessageLbl.Location = new System.Drawing.Point(0, 0);
            this.readingErrorMessageLbl.Name = "readingErrorMessageLbl";
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(576, 16);
            this.readingErrorMessageLbl.TabIndex = 4;
            this.readingErrorMessageLbl.Text = "Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.billingDatesLvw);
            this.panel2.Controls.Add(this.billingDateGbx);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(576, 631);
            this.panel2.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 551);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 18);
            this.panel1.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(611, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "* Read configuration button will read and display the “Next Billing Date” from th" +
                "e meter under the section “Billing Dates Summary”";
            // 
            // BillingDatesConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Billing Dates";
            this.MinimumSize = new System.Drawing.Size(576, 500);
            this.Name = "BillingDatesConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Load += new System.EventHandler(this.BillingDatesConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.BillingDatesConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.billingDateGbx.ResumeLayout(false);
            this.GrpBxRemoveBilling.ResumeLayout(false);
            this.GrpBxRemoveBilling.PerformLayout();
            this.Actions.ResumeLayout(false);
            this.informationGbx.ResumeLayout(false);
            this.informationGbx.PerformLayout();
            this.applyGbx.ResumeLayout(false);
            this.applyGbx.PerformLayout();
            this.billingStartGbx.ResumeLayout(false);
            this.billingStartGbx.PerformLayout();
            this.dateGbx.ResumeLayout(false);
            this.dateGbx.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox billingDateGbx;
        private System.Windows.Forms.GroupBox dateGbx;
        private System.Windows.Forms.Label dateLbl;
        private System.Windows.Forms.DateTimePicker dateDtp;
        private System.Windows.Forms.GroupBox applyGbx;
        private System.Windows.Forms.RadioButton selectedYearRbn;
        private System.Windows.Forms.RadioButton everyYearRbn;
        private System.Windows.Forms.GroupBox billingStartGbx;
        private System.Windows.Forms.Label afterDateLbl;
        private System.Windows.Forms.ComboBox dayCbo;
        private System.Windows.Forms.RadioButton onFirstDayRbn;
        private System.Windows.Forms.RadioButton byExactDateRbn;
        private System.Windows.Forms.GroupBox informationGbx;
        private System.Windows.Forms.Button firstOfMonthBtn;
        private System.Windows.Forms.Button changeBtn;
        private System.Windows.Forms.Button removeBtn;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label numberOfConfiguredBillingDatesLbl;
        private System.Windows.Forms.Label maximumBillingDatesLbl;
        private System.Windows.Forms.Label numberOfRemainingBillingDatesLbl;
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;

        private System.Windows.Forms.Panel panel2;
        private Evnevio.Components.Common.FadingLabel readingErrorMessageLbl;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox Actions;
        private System.Windows.Forms.ListView billingDatesLvw;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label DateValueLbl;
        private System.Windows.Forms.Label NextBillDateLbl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox GrpBxRemoveBilling;
        private System.Windows.Forms.CheckBox ChkBxRemoveBilling;
    }
}
