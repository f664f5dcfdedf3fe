/*
 * Edits the alarm section as one wizard page. Clear and LoadConfig both go through ShowAlarm,
 * which turns minute counts into the radio state and two HH:mm pickers. SaveConfig turns the
 * pickers back into minutes. Clear reads the product defaults from GlobalDataDic under
 * ProductInfoKey, so that key must be set before this frame is built. Previous and Next pass
 * navigation to CommonFunctions along with this page's tree node.
 */
using System;
using System.Windows.Forms;
using LibertyMeters.Common;

namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// Wizard page for the alarm: on or off (stored as 0 for on), and the daily suppression
    /// period, stored as minutes since midnight. The period is kept only while the alarm is on.
    /// </summary>
    public class Config_AlarmsFrame : JalnoDor.BaseConfigFrame, ILiberty150AlarmsFrame
    {
        private PanelMeter _panelMeter;
        private readonly MainFrame _mainFrame;
        private GlobalData globaldata;

        private System.ComponentModel.IContainer components = null;
        private Button nextBtn;
        private Button previousBtn;
        private GroupBox grpbxAlarm;
        private RadioButton rdoAlarmOn;
        private RadioButton rdoAlarmOff;
        private Label lblStartTime;
        private DateTimePicker dtpStartTime;
        private Label lblEndTime;
        private DateTimePicker dtpEndTime;

        public Config_AlarmsFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            InitializeComponent();
            Clear();
        }

        #region ILiberty150AlarmsFrame Members

        /// <summary>
        /// Sets the product defaults from the parameter file.
        /// </summary>
        public void Clear()
        {
            // The dictionary indexer throws if ProductInfoKey has no entry.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            ShowAlarm(globaldata.DfAlamSupp, globaldata.AlarmStartTime, globaldata.AlarmEndTime);
        }

        public void LoadConfig(ConfigurationData.Alarms config)
        {
            try
            {
                // A missing section falls back to the product defaults.
                if (config == null)
                {
                    Clear();
                    return;
                }
                ShowAlarm(config.alarmsupport, config.alarmQuiteStartTime, config.alarmQuiteEndTime);
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so the page keeps whatever ShowAlarm had
                // already set.
                MessageBox.Show("ALARMS : " + ex.Message);
            }
        }

        public bool SaveConfig(ConfigurationData.Alarms config, DateTime activationTime, uint issuerId)
        {
            // The encoding is inverted: on is 0 and off is 1.
            config.alarmsupport = (ushort)(rdoAlarmOn.Checked ? 0 : 1);
            // For example, 22:30 becomes 22*60+30 = 1350, and seconds are dropped; both times are
            // written regardless of the radio state.
            config.alarmQuiteStartTime = (ushort)(dtpStartTime.Value.Hour * 60 + dtpStartTime.Value.Minute);
            config.alarmQuiteEndTime = (ushort)(dtpEndTime.Value.Hour * 60 + dtpEndTime.Value.Minute);
            return true;
        }

        #endregion

        private void ShowAlarm(int support, int startMinutes, int endMinutes)
        {
            // Any nonzero value counts as off.
            rdoAlarmOn.Checked = support == 0;
            rdoAlarmOff.Checked = support != 0;
            // The % 1440 wraps counts beyond one day, so 1500 minutes shows as 01:00.
            dtpStartTime.Value = DateTime.Today.AddMinutes(startMinutes % 1440);
            dtpEndTime.Value = DateTime.Today.AddMinutes(endMinutes % 1440);
            ShowPeriod();
        }

        private void ShowPeriod()
        {
            // The suppression times can be edited only while the alarm is on.
            lblStartTime.Enabled = dtpStartTime.Enabled = lblEndTime.Enabled = dtpEndTime.Enabled = rdoAlarmOn.Checked;
        }

        /// <summary>
        /// Only rdoAlarmOn is wired; checking Off unchecks On, which still raises this handler.
        /// </summary>
        private void rdoAlarmOn_CheckedChanged(object sender, EventArgs e)
        {
            ShowPeriod();
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, base.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, base.treeNode, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.grpbxAlarm = new GroupBox();
            this.rdoAlarmOn = new RadioButton();
            this.rdoAlarmOff = new RadioButton();
            this.lblStartTime = new Label();
            this.dtpStartTime = new DateTimePicker();
            this.lblEndTime = new Label();
            this.dtpEndTime = new DateTimePicker();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            this.applyBtn.Visible = false;
            // 
            // readBtn
            // 
            this.readBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxAlarm);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new EventHandler(this.previousBtn_Click);
            // 
            // grpbxAlarm
            // 
            this.grpbxAlarm.Controls.Add(this.rdoAlarmOn);
            this.grpbxAlarm.Controls.Add(this.rdoAlarmOff);
            this.grpbxAlarm.Controls.Add(this.lblStartTime);
            this.grpbxAlarm.Controls.Add(this.dtpStartTime);
            this.grpbxAlarm.Controls.Add(this.lblEndTime);
            this.grpbxAlarm.Controls.Add(this.dtpEndTime);
            this.grpbxAlarm.Location = new System.Drawing.Point(0, 0);
            this.grpbxAlarm.Name = "grpbxAlarm";
            this.grpbxAlarm.Size = new System.Drawing.Size(460, 120);
            this.grpbxAlarm.Text = "Alarm Information";
            // 
            // rdoAlarmOn
            // 
            this.rdoAlarmOn.AutoSize = true;
            this.rdoAlarmOn.Location = new System.Drawing.Point(9, 22);
            this.rdoAlarmOn.Name = "rdoAlarmOn";
            this.rdoAlarmOn.Text = "Alarm On";
            this.rdoAlarmOn.CheckedChanged += new EventHandler(this.rdoAlarmOn_CheckedChanged);
            // 
            // rdoAlarmOff
            // 
            this.rdoAlarmOff.AutoSize = true;
            this.rdoAlarmOff.Location = new System.Drawing.Point(150, 22);
            this.rdoAlarmOff.Name = "rdoAlarmOff";
            this.rdoAlarmOff.Text = "Alarm Off";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(6, 55);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Text = "Start Time of Daily Alarm Suppression Period";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = DateTimePickerFormat.Custom;
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Location = new System.Drawing.Point(300, 52);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(80, 20);
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(6, 87);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Text = "End Time of Daily Alarm Suppression Period";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "HH:mm";
            this.dtpEndTime.Format = DateTimePickerFormat.Custom;
            this.dtpEndTime.ShowUpDown = true;
            this.dtpEndTime.Location = new System.Drawing.Point(300, 84);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(80, 20);
            // 
            // Config_AlarmsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Alarms";
            this.Name = "Config_AlarmsFrame";
            this.NoConnectionPanelVisible = false;
            this.bottomPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.grpbxAlarm.ResumeLayout(false);
            this.grpbxAlarm.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
