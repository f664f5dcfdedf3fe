namespace IxraRen.Frames.Config
{
    partial class ConfigurationNameFrame
    {
        

       

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationNameFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNote = new System.Windows.Forms.Label();
            this.GrpBxIntTariffName = new System.Windows.Forms.GroupBox();
            this.lblSelectDate = new System.Windows.Forms.Label();
            this.InvokeDatePick = new System.Windows.Forms.DateTimePicker();
            this.cmbInvokDateFormat = new System.Windows.Forms.ComboBox();
            this.lblInvokedate = new System.Windows.Forms.Label();
            this.tbConfigName = new System.Windows.Forms.TextBox();
            this.lblConfigNameCaption = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.FdgLblStatus = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTipConfigName = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.GrpBxIntTariffName.SuspendLayout();
            this.panel2.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNote);
            this.panel1.Controls.Add(this.GrpBxIntTariffName);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // GrpBxIntTariffName
            // 
            this.GrpBxIntTariffName.Controls.Add(this.lblSelectDate);
            this.GrpBxIntTariffName.Controls.Add(this.InvokeDatePick);
            this.GrpBxIntTariffName.Controls.Add(this.cmbInvokDateFormat);
            this.GrpBxIntTariffName.Controls.Add(this.lblInvokedate);
            this.GrpBxIntTariffName.Controls.Add(this.tbConfigName);
            this.GrpBxIntTariffName.Controls.Add(this.lblConfigNameCaption);
            resources.ApplyResources(this.GrpBxIntTariffName, "GrpBxIntTariffName");
            this.GrpBxIntTariffName.Name = "GrpBxIntTariffName";
            this.GrpBxIntTariffName.TabStop = false;
            // 
            // lblSelectDate
            // 
            resources.ApplyResources(this.lblSelectDate, "lblSelectDate");
            this.lblSelectDate.Name = "lblSelectDate";
            // 
            // InvokeDatePick
            // 
            this.InvokeDatePick.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.InvokeDatePick, "InvokeDatePick");
            this.InvokeDatePick.Name = "InvokeDatePick";
            this.InvokeDatePick.ValueChanged += new System.EventHandler(this.InvokeDatePick_ValueChanged);
            this.InvokeDatePick.Validating += new System.ComponentModel.CancelEventHandler(this.InvokeDatePick_Validating);
            // 
            // cmbInvokDateFormat
            // 
            this.cmbInvokDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvokDateFormat.FormattingEnabled = true;
            resources.ApplyResources(this.cmbInvokDateFormat, "cmbInvokDateFormat");
            this.cmbInvokDateFormat.Name = "cmbInvokDateFormat";
            this.cmbInvokDateFormat.SelectedIndexChanged += new System.EventHandler(this.cmbInvokDateFormat_SelectedIndexChanged);
            // 
            // lblInvokedate
            // 
            resources.ApplyResources(this.lblInvokedate, "lblInvokedate");
            this.lblInvokedate.Name = "lblInvokedate";
            // 
            // tbConfigName
            // 
            resources.ApplyResources(this.tbConfigName, "tbConfigName");
            this.tbConfigName.Name = "tbConfigName";
            this.tbConfigName.TextChanged += new System.EventHandler(this.tbConfigName_TextChanged);
            this.tbConfigName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbConfigName_KeyPress);
            // 
            // lblConfigNameCaption
            // 
            resources.ApplyResources(this.lblConfigNameCaption, "lblConfigNameCaption");
            this.lblConfigNameCaption.Name = "lblConfigNameCaption";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.FdgLblStatus);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipConfigName.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FdgLblStatus
            // 
            resources.ApplyResources(this.FdgLblStatus, "FdgLblStatus");
            this.FdgLblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.FdgLblStatus.ChangeRate = -5;
            this.FdgLblStatus.FadingEnabled = false;
            this.FdgLblStatus.HeightAutoResize = false;
            this.FdgLblStatus.Interval = 16;
            this.FdgLblStatus.Name = "FdgLblStatus";
            // 
            // toolTipConfigName
            // 
            this.toolTipConfigName.IsBalloon = true;
            // 
            // ConfigurationNameFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Name = "ConfigurationNameFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.ConfigurationNameFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.ConfigurationNameFrame_VisibleChanged);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.GrpBxIntTariffName.ResumeLayout(false);
            this.GrpBxIntTariffName.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        #region Private variable
        private Evnevio.Components.Common.FadingLabel FdgLblStatus;
        private int FStatusCode = -1;
        private PanelMeter _panelMeter;
        private PanelMeterFrame _panelMeterFrame;
        private delegate int ConfigurationDelegate(int ASectionNo);
        private ConfigurationDelegate _SetConfigurationDelegate;
        private ConfigurationDelegate _GetConfigurationDelegate;
        private delegate void UpdateProgressForm(int OpnCode);
        private UpdateProgressForm UpdateProgressFormDelegate;
        private delegate void UpdateHandler();
        private IxraRen.Forms.ConnectionStatusForm frmStatus;
        private System.Resources.ResourceManager resources;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox GrpBxIntTariffName;
        private System.Windows.Forms.TextBox tbConfigName;
        private System.Windows.Forms.Label lblConfigNameCaption;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolTip toolTipConfigName;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblInvokedate;
        private System.Windows.Forms.ComboBox cmbInvokDateFormat;
        private System.Windows.Forms.Label lblSelectDate;
        private System.Windows.Forms.DateTimePicker InvokeDatePick;

        #endregion

    }
}
