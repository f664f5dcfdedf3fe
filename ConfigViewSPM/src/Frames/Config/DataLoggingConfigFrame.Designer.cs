namespace ConfigViewSPM.Frames.Config
{
    partial class DataLoggingConfigFrame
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.readingErrorMessageLbl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.surveyIntegrationSamplingGbx = new System.Windows.Forms.GroupBox();
            this.lblLoadProfileDays = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.windowTypeGbx = new System.Windows.Forms.GroupBox();
            this.surveySamplingPeriodCbo = new System.Windows.Forms.ComboBox();
            this.slidingIntervalLbl = new System.Windows.Forms.Label();
            this.slidingTypeWindowRbn = new System.Windows.Forms.RadioButton();
            this.fixedTypeWindowRbn = new System.Windows.Forms.RadioButton();
            this.surveyIntegrationPeriodCbo = new System.Windows.Forms.ComboBox();
            this.surveyIntegrationPeriodLbl = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.intstantParametersGbx = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grpBxCounterParams = new System.Windows.Forms.GroupBox();
            this.nonSpecifiedInputsLbx = new System.Windows.Forms.CheckedListBox();
            this.grpBxInstParams = new System.Windows.Forms.GroupBox();
            this.instantParametersLbx = new System.Windows.Forms.CheckedListBox();
            this.supportedEnergiesGbx = new System.Windows.Forms.GroupBox();
            this.energySelectionLvw = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnUnselectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.surveyIntegrationSamplingGbx.SuspendLayout();
            this.windowTypeGbx.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.intstantParametersGbx.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.grpBxCounterParams.SuspendLayout();
            this.grpBxInstParams.SuspendLayout();
            this.supportedEnergiesGbx.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(7440, 6);
            this.applyBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.applyBtn.Size = new System.Drawing.Size(110, 23);
            this.applyBtn.Text = "&Apply";
            this.toolTip1.SetToolTip(this.applyBtn, "Write the configuration to the meter");
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Location = new System.Drawing.Point(0, 694);
            this.bottomPanel.Size = new System.Drawing.Size(683, 41);
            this.bottomPanel.Controls.SetChildIndex(this.applyBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.readBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.nextBtn, 0);
            this.bottomPanel.Controls.SetChildIndex(this.previousBtn, 0);
            // 
            // readBtn
            // 
            this.readBtn.Enabled = false;
            this.readBtn.Location = new System.Drawing.Point(7290, 6);
            this.readBtn.Size = new System.Drawing.Size(111, 23);
            this.readBtn.Text = "&Read configuration";
            this.toolTip1.SetToolTip(this.readBtn, "Read configuration from the meter");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblNote);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            this.contentPanel.Controls.Add(this.surveyIntegrationSamplingGbx);
            this.contentPanel.Controls.Add(this.readingErrorMessageLbl);
            this.contentPanel.Size = new System.Drawing.Size(683, 711);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(11, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 4;
            this.previousBtn.Text = "&Previous";
            this.toolTip1.SetToolTip(this.previousBtn, "Move to the previous section");
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(92, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 5;
            this.nextBtn.Text = "&Next";
            this.toolTip1.SetToolTip(this.nextBtn, "Move to the next section");
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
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
            this.readingErrorMessageLbl.Size = new System.Drawing.Size(683, 16);
            this.readingErrorMessageLbl.TabIndex = 0;
            this.readingErrorMessageLbl.Text = "Error";
            this.readingErrorMessageLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorMessageLbl.Visible = false;
            // 
            // surveyIntegrationSamplingGbx
            // 
            this.surveyIntegrationSamplingGbx.Controls.Add(this.lblLoadProfileDays);
            this.surveyIntegrationSamplingGbx.Controls.Add(this.label2);
            this.surveyIntegrationSamplingGbx.Controls.Add(this.windowTypeGbx);
            this.surveyIntegrationSamplingGbx.Controls.Add(this.surveyIntegrationPeriodCbo);
            this.surveyIntegrationSamplingGbx.Controls.Add(this.surveyIntegrationPeriodLbl);
            this.surveyIntegrationSamplingGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.surveyIntegrationSamplingGbx.Enabled = false;
            this.surveyIntegrationSamplingGbx.Location = new System.Drawing.Point(0, 16);
            this.surveyIntegrationSamplingGbx.Name = "surveyIntegrationSamplingGbx";
            this.surveyIntegrationSamplingGbx.Size = new System.Drawing.Size(683, 135);
            this.surveyIntegrationSamplingGbx.TabIndex = 6;
            this.surveyIntegrationSamplingGbx.TabStop = false;
            this.surveyIntegrationSamplingGbx.Text = "Survey Integration Period (SIP)";
            // 
            // lblLoadProfileDays
            // 
            this.lblLoadProfileDays.AutoSize = true;
            this.lblLoadProfileDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadProfileDays.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblLoadProfileDays.Location = new System.Drawing.Point(588, 34);
            this.lblLoadProfileDays.Name = "lblLoadProfileDays";
            this.lblLoadProfileDays.Size = new System.Drawing.Size(14, 15);
            this.lblLoadProfileDays.TabIndex = 8;
            this.lblLoadProfileDays.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.ForestGreen;
            this.label2.Location = new System.Drawing.Point(349, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(242, 15);
            this.label2.TabIndex = 7;
            this.label2.Text = "Maximum available Load Profile days are : ";
            // 
            // windowTypeGbx
            // 
            this.windowTypeGbx.Controls.Add(this.surveySamplingPeriodCbo);
            this.windowTypeGbx.Controls.Add(this.slidingIntervalLbl);
            this.windowTypeGbx.Controls.Add(this.slidingTypeWindowRbn);
            this.windowTypeGbx.Controls.Add(this.fixedTypeWindowRbn);
            this.windowTypeGbx.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowTypeGbx.Location = new System.Drawing.Point(3, 62);
            this.windowTypeGbx.MinimumSize = new System.Drawing.Size(400, 70);
            this.windowTypeGbx.Name = "windowTypeGbx";
            this.windowTypeGbx.Size = new System.Drawing.Size(677, 70);
            this.windowTypeGbx.TabIndex = 6;
            this.windowTypeGbx.TabStop = false;
            // 
            // surveySamplingPeriodCbo
            // 
            this.surveySamplingPeriodCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.surveySamplingPeriodCbo.Enabled = false;
            this.surveySamplingPeriodCbo.FormattingEnabled = true;
            this.surveySamplingPeriodCbo.Location = new System.Drawing.Point(252, 41);
            this.surveySamplingPeriodCbo.Name = "surveySamplingPeriodCbo";
            this.surveySamplingPeriodCbo.Size = new System.Drawing.Size(82, 21);
            this.surveySamplingPeriodCbo.TabIndex = 3;
            // 
            // slidingIntervalLbl
            // 
            this.slidingIntervalLbl.AutoSize = true;
            this.slidingIntervalLbl.Enabled = false;
            this.slidingIntervalLbl.Location = new System.Drawing.Point(115, 44);
            this.slidingIntervalLbl.Name = "slidingIntervalLbl";
            this.slidingIntervalLbl.Size = new System.Drawing.Size(131, 13);
            this.slidingIntervalLbl.TabIndex = 2;
            this.slidingIntervalLbl.Text = "Sampling Period (minutes):";
            // 
            // slidingTypeWindowRbn
            // 
            this.slidingTypeWindowRbn.AutoSize = true;
            this.slidingTypeWindowRbn.Location = new System.Drawing.Point(6, 42);
            this.slidingTypeWindowRbn.Name = "slidingTypeWindowRbn";
            this.slidingTypeWindowRbn.Size = new System.Drawing.Size(103, 17);
            this.slidingTypeWindowRbn.TabIndex = 1;
            this.slidingTypeWindowRbn.Text = "Sliding Type SIP";
            this.slidingTypeWindowRbn.UseVisualStyleBackColor = true;
            this.slidingTypeWindowRbn.CheckedChanged += new System.EventHandler(this.typeWindowRbn_CheckedChanged);
            // 
            // fixedTypeWindowRbn
            // 
            this.fixedTypeWindowRbn.AutoSize = true;
            this.fixedTypeWindowRbn.Checked = true;
            this.fixedTypeWindowRbn.Location = new System.Drawing.Point(6, 19);
            this.fixedTypeWindowRbn.Name = "fixedTypeWindowRbn";
            this.fixedTypeWindowRbn.Size = new System.Drawing.Size(97, 17);
            this.fixedTypeWindowRbn.TabIndex = 0;
            this.fixedTypeWindowRbn.TabStop = true;
            this.fixedTypeWindowRbn.Text = "Fixed Type SIP";
            this.fixedTypeWindowRbn.UseVisualStyleBackColor = true;
            this.fixedTypeWindowRbn.CheckedChanged += new System.EventHandler(this.typeWindowRbn_CheckedChanged);
            // 
            // surveyIntegrationPeriodCbo
            // 
            this.surveyIntegrationPeriodCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.surveyIntegrationPeriodCbo.FormattingEnabled = true;
            this.surveyIntegrationPeriodCbo.Location = new System.Drawing.Point(130, 31);
            this.surveyIntegrationPeriodCbo.Name = "surveyIntegrationPeriodCbo";
            this.surveyIntegrationPeriodCbo.Size = new System.Drawing.Size(128, 21);
            this.surveyIntegrationPeriodCbo.TabIndex = 1;
            this.surveyIntegrationPeriodCbo.SelectedIndexChanged += new System.EventHandler(this.surveyIntegrationPeriodCbo_SelectedIndexChanged);
            // 
            // surveyIntegrationPeriodLbl
            // 
            this.surveyIntegrationPeriodLbl.AutoSize = true;
            this.surveyIntegrationPeriodLbl.Location = new System.Drawing.Point(15, 34);
            this.surveyIntegrationPeriodLbl.Name = "surveyIntegrationPeriodLbl";
            this.surveyIntegrationPeriodLbl.Size = new System.Drawing.Size(110, 13);
            this.surveyIntegrationPeriodLbl.TabIndex = 0;
            this.surveyIntegrationPeriodLbl.Text = "SIP Interval (minutes):";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.68668F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.31332F));
            this.tableLayoutPanel1.Controls.Add(this.intstantParametersGbx, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.supportedEnergiesGbx, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 151);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 311F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(683, 311);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // intstantParametersGbx
            // 
            this.intstantParametersGbx.Controls.Add(this.tableLayoutPanel2);
            this.intstantParametersGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intstantParametersGbx.Location = new System.Drawing.Point(397, 3);
            this.intstantParametersGbx.Name = "intstantParametersGbx";
            this.intstantParametersGbx.Size = new System.Drawing.Size(283, 305);
            this.intstantParametersGbx.TabIndex = 12;
            this.intstantParametersGbx.TabStop = false;
            this.intstantParametersGbx.Text = "Other Parameters";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.grpBxCounterParams, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grpBxInstParams, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.32867F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 78.67133F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(277, 286);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // grpBxCounterParams
            // 
            this.grpBxCounterParams.Controls.Add(this.nonSpecifiedInputsLbx);
            this.grpBxCounterParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBxCounterParams.Location = new System.Drawing.Point(3, 3);
            this.grpBxCounterParams.Name = "grpBxCounterParams";
            this.grpBxCounterParams.Size = new System.Drawing.Size(271, 54);
            this.grpBxCounterParams.TabIndex = 2;
            this.grpBxCounterParams.TabStop = false;
            this.grpBxCounterParams.Text = "Counters";
            // 
            // nonSpecifiedInputsLbx
            // 
            this.nonSpecifiedInputsLbx.CheckOnClick = true;
            this.nonSpecifiedInputsLbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nonSpecifiedInputsLbx.FormattingEnabled = true;
            this.nonSpecifiedInputsLbx.Location = new System.Drawing.Point(3, 16);
            this.nonSpecifiedInputsLbx.Name = "nonSpecifiedInputsLbx";
            this.nonSpecifiedInputsLbx.Size = new System.Drawing.Size(265, 34);
            this.nonSpecifiedInputsLbx.TabIndex = 0;
            this.nonSpecifiedInputsLbx.SelectedIndexChanged += new System.EventHandler(this.CheckForChanges);
            this.nonSpecifiedInputsLbx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nonSpecifiedInputsLbx_KeyDown);
            // 
            // grpBxInstParams
            // 
            this.grpBxInstParams.Controls.Add(this.instantParametersLbx);
            this.grpBxInstParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBxInstParams.Location = new System.Drawing.Point(3, 63);
            this.grpBxInstParams.Name = "grpBxInstParams";
            this.grpBxInstParams.Size = new System.Drawing.Size(271, 220);
            this.grpBxInstParams.TabIndex = 3;
            this.grpBxInstParams.TabStop = false;
            this.grpBxInstParams.Text = "Instantaneous";
            // 
            // instantParametersLbx
            // 
            this.instantParametersLbx.CheckOnClick = true;
            this.instantParametersLbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.instantParametersLbx.FormattingEnabled = true;
            this.instantParametersLbx.Location = new System.Drawing.Point(3, 16);
            this.instantParametersLbx.Name = "instantParametersLbx";
            this.instantParametersLbx.Size = new System.Drawing.Size(265, 199);
            this.instantParametersLbx.TabIndex = 1;
            this.instantParametersLbx.SelectedIndexChanged += new System.EventHandler(this.CheckForChanges);
            this.instantParametersLbx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.instantParametersLbx_KeyDown);
            // 
            // supportedEnergiesGbx
            // 
            this.supportedEnergiesGbx.Controls.Add(this.energySelectionLvw);
            this.supportedEnergiesGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.supportedEnergiesGbx.Enabled = false;
            this.supportedEnergiesGbx.Location = new System.Drawing.Point(3, 3);
            this.supportedEnergiesGbx.Name = "supportedEnergiesGbx";
            this.supportedEnergiesGbx.Size = new System.Drawing.Size(388, 305);
            this.supportedEnergiesGbx.TabIndex = 11;
            this.supportedEnergiesGbx.TabStop = false;
            this.supportedEnergiesGbx.Text = "Available Energy Registers";
            // 
            // energySelectionLvw
            // 
            this.energySelectionLvw.CheckBoxes = true;
            this.energySelectionLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.energySelectionLvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.energySelectionLvw.FullRowSelect = true;
            this.energySelectionLvw.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.energySelectionLvw.Location = new System.Drawing.Point(3, 16);
            this.energySelectionLvw.Name = "energySelectionLvw";
            this.energySelectionLvw.Size = new System.Drawing.Size(382, 286);
            this.energySelectionLvw.TabIndex = 1;
            this.energySelectionLvw.UseCompatibleStateImageBehavior = false;
            this.energySelectionLvw.View = System.Windows.Forms.View.Details;
            this.energySelectionLvw.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.energySelectionLvw_ItemChecked);
            this.energySelectionLvw.SelectedIndexChanged += new System.EventHandler(this.CheckForChanges);
            this.energySelectionLvw.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.energySelectionLvw_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Serial No.";
            this.columnHeader1.Width = 76;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Energy Registers";
            this.columnHeader2.Width = 297;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnUnselectAll);
            this.groupBox1.Controls.Add(this.btnSelectAll);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 462);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(683, 44);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Location = new System.Drawing.Point(86, 14);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(75, 23);
            this.btnUnselectAll.TabIndex = 1;
            this.btnUnselectAll.Text = "Unselect All";
            this.btnUnselectAll.UseVisualStyleBackColor = true;
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(5, 14);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(0, 506);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(683, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "* Instantaneous parameters will be logged at Fixed type Survey Integration Period" +
    " only.";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNote.ForeColor = System.Drawing.Color.Blue;
            this.lblNote.Location = new System.Drawing.Point(0, 519);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(470, 13);
            this.lblNote.TabIndex = 13;
            this.lblNote.Text = "* For meter type 3P3W L1 Phase Voltage is L1-L2 Voltage and L3 Phase Voltage is L" +
    "3-L2 Voltage.";
            // 
            // DataLoggingConfigFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Load Profile";
            this.Name = "DataLoggingConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Configuration_Child;
            this.Size = new System.Drawing.Size(683, 735);
            this.Load += new System.EventHandler(this.DataLoggingConfigFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.DataLoggingConfigFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.surveyIntegrationSamplingGbx.ResumeLayout(false);
            this.surveyIntegrationSamplingGbx.PerformLayout();
            this.windowTypeGbx.ResumeLayout(false);
            this.windowTypeGbx.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.intstantParametersGbx.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.grpBxCounterParams.ResumeLayout(false);
            this.grpBxInstParams.ResumeLayout(false);
            this.supportedEnergiesGbx.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.Button previousBtn;
        private System.Windows.Forms.Button nextBtn;
        private System.Windows.Forms.GroupBox surveyIntegrationSamplingGbx;
        private System.Windows.Forms.GroupBox windowTypeGbx;
        private System.Windows.Forms.ComboBox surveySamplingPeriodCbo;
        private System.Windows.Forms.Label slidingIntervalLbl;
        private System.Windows.Forms.RadioButton slidingTypeWindowRbn;
        private System.Windows.Forms.RadioButton fixedTypeWindowRbn;
        private System.Windows.Forms.ComboBox surveyIntegrationPeriodCbo;
        private System.Windows.Forms.Label surveyIntegrationPeriodLbl;
        
        private Evnevio.Components.Common.FadingLabel readingErrorMessageLbl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox supportedEnergiesGbx;
        private System.Windows.Forms.ListView energySelectionLvw;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.CheckedListBox nonSpecifiedInputsLbx;
        private System.Windows.Forms.GroupBox intstantParametersGbx;
        private System.Windows.Forms.CheckedListBox instantParametersLbx;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox grpBxCounterParams;
        private System.Windows.Forms.GroupBox grpBxInstParams;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnUnselectAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Label lblLoadProfileDays;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNote;
    }
}
