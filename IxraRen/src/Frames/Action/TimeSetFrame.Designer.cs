namespace IxraRen.Frames.Action
{
    partial class TimeSetFrame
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeSetFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.chkCustomTime = new System.Windows.Forms.CheckBox();
            this.chkDST = new System.Windows.Forms.CheckBox();
            this.lblSystemTimeValue = new System.Windows.Forms.Label();
            this.lblSysTimeCaption = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblLine = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTime = new System.Windows.Forms.Label();
            this.grpCalender = new System.Windows.Forms.GroupBox();
            this.monthCalendar = new System.Windows.Forms.MonthCalendar();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSetTime = new System.Windows.Forms.Button();
            this.lblMeterDateTime = new System.Windows.Forms.Label();
            this.lblMeterDate = new System.Windows.Forms.Label();
            this.toolTipTimesetAction = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpCalender.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnHelp);
            this.panel3.Controls.Add(this.lblWarning);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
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
            this.toolTipTimesetAction.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Name = "lblWarning";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.grpCalender);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel5);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel5.Controls.Add(this.timePicker);
            this.panel5.Controls.Add(this.chkCustomTime);
            this.panel5.Controls.Add(this.chkDST);
            this.panel5.Controls.Add(this.lblSystemTimeValue);
            this.panel5.Controls.Add(this.lblSysTimeCaption);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // timePicker
            // 
            resources.ApplyResources(this.timePicker, "timePicker");
            this.timePicker.Name = "timePicker";
            // 
            // chkCustomTime
            // 
            resources.ApplyResources(this.chkCustomTime, "chkCustomTime");
            this.chkCustomTime.Name = "chkCustomTime";
            this.chkCustomTime.UseVisualStyleBackColor = true;
            this.chkCustomTime.CheckedChanged += new System.EventHandler(this.chkCustomTime_CheckedChanged);
            // 
            // chkDST
            // 
            resources.ApplyResources(this.chkDST, "chkDST");
            this.chkDST.Name = "chkDST";
            this.chkDST.UseVisualStyleBackColor = true;
            // 
            // lblSystemTimeValue
            // 
            resources.ApplyResources(this.lblSystemTimeValue, "lblSystemTimeValue");
            this.lblSystemTimeValue.Name = "lblSystemTimeValue";
            // 
            // lblSysTimeCaption
            // 
            resources.ApplyResources(this.lblSysTimeCaption, "lblSysTimeCaption");
            this.lblSysTimeCaption.Name = "lblSysTimeCaption";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblLine);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // lblLine
            // 
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTime);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, "lblTime");
            this.lblTime.Name = "lblTime";
            // 
            // grpCalender
            // 
            this.grpCalender.Controls.Add(this.monthCalendar);
            resources.ApplyResources(this.grpCalender, "grpCalender");
            this.grpCalender.Name = "grpCalender";
            this.grpCalender.TabStop = false;
            // 
            // monthCalendar
            // 
            resources.ApplyResources(this.monthCalendar, "monthCalendar");
            this.monthCalendar.Name = "monthCalendar";
            this.monthCalendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar_DateChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlBottom.Controls.Add(this.btnSetTime);
            this.pnlBottom.Controls.Add(this.lblMeterDateTime);
            this.pnlBottom.Controls.Add(this.lblMeterDate);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnSetTime
            // 
            resources.ApplyResources(this.btnSetTime, "btnSetTime");
            this.btnSetTime.Name = "btnSetTime";
            this.btnSetTime.UseVisualStyleBackColor = true;
            this.btnSetTime.Click += new System.EventHandler(this.btnSetTime_Click);
            // 
            // lblMeterDateTime
            // 
            resources.ApplyResources(this.lblMeterDateTime, "lblMeterDateTime");
            this.lblMeterDateTime.Name = "lblMeterDateTime";
            // 
            // lblMeterDate
            // 
            resources.ApplyResources(this.lblMeterDate, "lblMeterDate");
            this.lblMeterDate.Name = "lblMeterDate";
            // 
            // toolTipTimesetAction
            // 
            this.toolTipTimesetAction.IsBalloon = true;
            // 
            // TimeSetFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeSetFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::IxraRen.Properties.Resources.Actions_Child;
            this.Load += new System.EventHandler(this.TimeSetFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.TimeSetFrame_VisibleChanged_2);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grpCalender.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpCalender;
        private System.Windows.Forms.MonthCalendar monthCalendar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnSetTime;
        private System.Windows.Forms.Label lblMeterDateTime;
        private System.Windows.Forms.Label lblMeterDate;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.DateTimePicker timePicker;
        public System.Windows.Forms.CheckBox chkCustomTime;
        private System.Windows.Forms.CheckBox chkDST;
        private System.Windows.Forms.Label lblSystemTimeValue;
        private System.Windows.Forms.Label lblSysTimeCaption;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipTimesetAction;
    }
}
