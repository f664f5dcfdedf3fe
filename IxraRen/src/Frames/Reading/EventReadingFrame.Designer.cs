namespace IxraRen.Frames.Reading
{
    partial class EventReadingFrame
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventReadingFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.listViewEvents = new System.Windows.Forms.ListView();
            this.colEventDateTime = new System.Windows.Forms.ColumnHeader();
            this.colEventName = new System.Windows.Forms.ColumnHeader();
            this.colEventLogName = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbEventLog = new System.Windows.Forms.ComboBox();
            this.lblEvents = new System.Windows.Forms.Label();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.fadingLabel1 = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.listViewEvents);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // listViewEvents
            // 
            this.listViewEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colEventDateTime,
            this.colEventName,
            this.colEventLogName});
            resources.ApplyResources(this.listViewEvents, "listViewEvents");
            this.listViewEvents.GridLines = true;
            this.listViewEvents.Name = "listViewEvents";
            this.listViewEvents.UseCompatibleStateImageBehavior = false;
            this.listViewEvents.View = System.Windows.Forms.View.Details;
            this.listViewEvents.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewEvents_ColumnClick);
            // 
            // colEventDateTime
            // 
            resources.ApplyResources(this.colEventDateTime, "colEventDateTime");
            // 
            // colEventName
            // 
            resources.ApplyResources(this.colEventName, "colEventName");
            // 
            // colEventLogName
            // 
            resources.ApplyResources(this.colEventLogName, "colEventLogName");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cmbEventLog);
            this.panel1.Controls.Add(this.lblEvents);
            this.panel1.Controls.Add(this.btnRead);
            this.panel1.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cmbEventLog
            // 
            this.cmbEventLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEventLog.FormattingEnabled = true;
            resources.ApplyResources(this.cmbEventLog, "cmbEventLog");
            this.cmbEventLog.Name = "cmbEventLog";
            // 
            // lblEvents
            // 
            resources.ApplyResources(this.lblEvents, "lblEvents");
            this.lblEvents.Name = "lblEvents";
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            this.btnRead.Name = "btnRead";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.fadingLabel1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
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
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // fadingLabel1
            // 
            resources.ApplyResources(this.fadingLabel1, "fadingLabel1");
            this.fadingLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.fadingLabel1.ChangeRate = 2;
            this.fadingLabel1.FadingEnabled = false;
            this.fadingLabel1.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.fadingLabel1.HeightAutoResize = true;
            this.fadingLabel1.Interval = 16;
            this.fadingLabel1.Name = "fadingLabel1";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // EventReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EventReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::IxraRen.Properties.Resources.Reading_Child1;
            this.Load += new System.EventHandler(this.EventReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.EventReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmbEventLog;
        private System.Windows.Forms.Label lblEvents;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListView listViewEvents;
        private System.Windows.Forms.ColumnHeader colEventDateTime;
        private System.Windows.Forms.ColumnHeader colEventName;
        private System.Windows.Forms.ColumnHeader colEventLogName;
        private System.Windows.Forms.Panel panel2;
        private Evnevio.Components.Common.FadingLabel fadingLabel1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
