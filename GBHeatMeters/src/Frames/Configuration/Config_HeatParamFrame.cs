/*
 * Lets the user view and edit a meter's heat parameters by translating between numeric fields of a
 * HeatParameterConfiguration and fixed combo box positions. LoadConfig maps stored values onto
 * selected indices, and SaveConfig maps the selected indices back onto the same object, so the two
 * methods must keep identical value-to-index tables. The constructor takes the meter from the
 * owning panel frame, builds the controls and preselects defaults, which LoadConfig then
 * overwrites wherever it finds a known value. Previous and Next hand navigation to the shared
 * NavigationOfFrames helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using GBHeatMeters.Classes;

namespace GBHeatMeters.Frames.Configuration
{
    /// <summary>
    /// The base frame's apply and read buttons are hidden in InitializeComponent, so Previous and
    /// Next are the visible buttons this page adds.
    /// </summary>
    public class Config_HeatParamFrame : BaseConfigFrame, IGbsmHeatParamConfigFrame
    {
        /// <summary>
        /// Hides the base class member with new; the instance created here is replaced in the
        /// constructor by the panel frame's meter.
        /// </summary>
        private new PanelMeter panelMeter = new PanelMeter();
        private MainFrame _mainFrame;
        private GlobalData mGlobalData;
        private IContainer components;
        private Button previousBtn;
        private Button nextBtn;
        private GroupBox grpbxHeatParameters;
        private Label lblPulseWeightage;
        private Label lblPulseInterval;
        private Label lblFlowCapacity;
        private Label lblReadInterval;
        private ComboBox cmbxPulseWeightage;
        private ComboBox cmbxFlowCapacity;
        private ComboBox cmbxReadInterval;
        private ComboBox cmbxPulseInterval;
        private ComboBox cmbBoost;
        public Config_HeatParamFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            panelMeter = panelMeterFrame.PanelMeter;
            // InitializeComponent must run before the SelectedIndex assignments below, because it
            // is what creates the combo boxes.
            InitializeComponent();
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            Clear();
            // Defaults select pulse weightage 1000 ("1"), flow capacity 0 ("Less Than 30") and
            // read interval 60 ("1 Hour"); they stay whenever LoadConfig meets a value with no
            // matching case.
            cmbxPulseWeightage.SelectedIndex = 1;
            cmbxFlowCapacity.SelectedIndex = 0;
            cmbBoost.SelectedIndex = 0;
            cmbxReadInterval.SelectedIndex = 6;

        }
        public void Clear()
        {
        }

        /// <summary>
        /// A null configuration leaves the current selections untouched, and any exception while
        /// applying values is shown in a message box instead of reaching the caller.
        /// </summary>
        public void LoadConfig(HeatParameterConfiguration heatParamConfig)
        {
            try
            {
                if (heatParamConfig == null)
                {
                    return;
                }
                // The stored read interval is in minutes and follows the item order of
                // cmbxReadInterval, e.g. 60 selects index 6 ("1 Hour") and 1440 selects index 12
                // ("24 Hour"); an unlisted value such as 3 matches no case and the previous
                // selection stays.
                int readInterval = heatParamConfig.ReadInterval;
                
                switch (readInterval)
                {
                    case 1:
                        this.cmbxReadInterval.SelectedIndex = 0;
                        break;
                    case 2:
                        this.cmbxReadInterval.SelectedIndex = 1;
                        break;
                    case 5:
                        this.cmbxReadInterval.SelectedIndex = 2;
                        break;
                    case 10:
                        this.cmbxReadInterval.SelectedIndex = 3;
                        break;
                    case 15:
                        this.cmbxReadInterval.SelectedIndex = 4;
                        break;
                    case 30:
                        this.cmbxReadInterval.SelectedIndex = 5;
                        break;
                    case 60:
                        this.cmbxReadInterval.SelectedIndex =6;
                        break;
                    case 120:
                        this.cmbxReadInterval.SelectedIndex = 7;
                        break;
                    case 180:
                        this.cmbxReadInterval.SelectedIndex = 8;
                        break;
                    case 240:
                        this.cmbxReadInterval.SelectedIndex = 9;
                        break;
                    case 360:
                        this.cmbxReadInterval.SelectedIndex = 10;
                        break;
                    case 720:
                        this.cmbxReadInterval.SelectedIndex = 11;
                        break;
                    case 1440:
                        this.cmbxReadInterval.SelectedIndex = 12;
                        break;

                }

                
                // Only two values are recognised: 0 selects "Less Than 30" and 4294967295
                // (uint.MaxValue) selects "Greater Than 30"; any other value keeps the current
                // selection.
                uint flowCapacity = heatParamConfig.FlowCapacity;
                uint num = flowCapacity;
                if (num == 0u)
                {
                    this.cmbxFlowCapacity.SelectedIndex = 0;
                }
                else if (num == 4294967295u)
                {
                    this.cmbxFlowCapacity.SelectedIndex = 1;
                }
                readInterval = heatParamConfig.BoostEnable;
                if (readInterval ==0)
                {
                    this.cmbBoost.SelectedIndex = 0;
                }
                else
                {
                    this.cmbBoost.SelectedIndex = 0;
                }
                // Pulse weightage is stored as the displayed kWh figure times 1000, so 100 selects
                // "0.1" and 1000000 selects "1000"; unlisted values keep the current selection.
                readInterval = heatParamConfig.PulseWeightage;
                switch (readInterval)
                {
                    case 100:
                        this.cmbxPulseWeightage.SelectedIndex = 0;
                        break;
                    case 1000:
                        this.cmbxPulseWeightage.SelectedIndex = 1;
                        break;
                    case 10000:
                        this.cmbxPulseWeightage.SelectedIndex = 2;
                        break;
                    case 100000:
                        this.cmbxPulseWeightage.SelectedIndex = 3;
                        break;
                    case 1000000:
                        this.cmbxPulseWeightage.SelectedIndex = 4;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Heat Parameters : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Inverse of LoadConfig: a null target throws ArgumentNullException, a combo with no
        /// selection (SelectedIndex -1) leaves its field unchanged, and every path that does not
        /// throw returns true.
        /// </summary>
        public bool SaveConfig(HeatParameterConfiguration heatParamConfig, DateTime activationTime, uint issuerId)
        {
            if (heatParamConfig == null)
            {
                throw new ArgumentNullException("HeatParamConfig");
            }
            
            // Index-to-minutes table that mirrors LoadConfig, e.g. index 4 writes 15 and index 12
            // writes 1440.
            switch (this.cmbxReadInterval.SelectedIndex)
            {
                case 0:
                    heatParamConfig.ReadInterval = 1;
                    break;
                case 1:
                    heatParamConfig.ReadInterval = 2;
                    break;
                case 2:
                    heatParamConfig.ReadInterval = 5;
                    break;
                case 3:
                    heatParamConfig.ReadInterval = 10;
                    break;
                case 4:
                    heatParamConfig.ReadInterval = 15;
                    break;
                case 5:
                    heatParamConfig.ReadInterval = 30;
                    break;
                case 6:
                    heatParamConfig.ReadInterval = 60;
                    break;
                case 7:
                    heatParamConfig.ReadInterval = 120;
                    break;
                case 8:
                    heatParamConfig.ReadInterval = 180;
                    break;
                case 9:
                    heatParamConfig.ReadInterval = 240;
                    break;
                case 10:
                    heatParamConfig.ReadInterval = 360;
                    break;
                case 11:
                    heatParamConfig.ReadInterval = 720;
                    break;
                case 12:
                    heatParamConfig.ReadInterval = 1440;
                    break;

            }
            switch (this.cmbxFlowCapacity.SelectedIndex)
            {
                case 0:
                    heatParamConfig.FlowCapacity = 0u;
                    break;
                case 1:
                    // uint.MaxValue is the value LoadConfig recognises as "Greater Than 30".
                    heatParamConfig.FlowCapacity = 4294967295u;
                    break;
            }
            switch (this.cmbBoost.SelectedIndex)
            {
                case 0:
                    heatParamConfig.BoostEnable = 0;
                    break;
                default:
                    heatParamConfig.BoostEnable = 0;
                    break;
            }
            // Index 0 ("0.1") writes 100 and index 4 ("1000") writes 1000000, the same factor of
            // 1000 that LoadConfig reverses.
            switch (this.cmbxPulseWeightage.SelectedIndex)
            {
                case 0:
                    heatParamConfig.PulseWeightage = 100;
                    break;
                case 1:
                    heatParamConfig.PulseWeightage = 1000;
                    break;
                case 2:
                    heatParamConfig.PulseWeightage = 10000;
                    break;
                case 3:
                    heatParamConfig.PulseWeightage = 100000;
                    break;
                case 4:
                    heatParamConfig.PulseWeightage = 1000000;
                    break;
            }
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike the Previous handler, this also passes the frame itself to the helper.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer;
            // the base then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// The item order of each visible combo box fixes the indices that both LoadConfig and
        /// SaveConfig switch on, so reordering items means changing both switches; the pulse
        /// interval and boost controls are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config_HeatParamFrame));
            this.previousBtn = new System.Windows.Forms.Button();
            this.nextBtn = new System.Windows.Forms.Button();
            this.grpbxHeatParameters = new System.Windows.Forms.GroupBox();
            this.cmbxReadInterval = new System.Windows.Forms.ComboBox();
            this.cmbxFlowCapacity = new System.Windows.Forms.ComboBox();
            this.cmbxPulseWeightage = new System.Windows.Forms.ComboBox();
            this.lblPulseWeightage = new System.Windows.Forms.Label();
            this.lblPulseInterval = new System.Windows.Forms.Label();
            this.lblFlowCapacity = new System.Windows.Forms.Label();
            this.lblReadInterval = new System.Windows.Forms.Label();
            this.cmbxPulseInterval = new System.Windows.Forms.ComboBox();
            this.cmbBoost = new System.Windows.Forms.ComboBox();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.grpbxHeatParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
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
            this.readBtn.Visible = false;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxHeatParameters);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 13;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 14;
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
            // 
            // grpbxHeatParameters
            // 
            this.grpbxHeatParameters.Controls.Add(this.cmbBoost);
            this.grpbxHeatParameters.Controls.Add(this.cmbxPulseInterval);
            this.grpbxHeatParameters.Controls.Add(this.cmbxReadInterval);
            this.grpbxHeatParameters.Controls.Add(this.cmbxFlowCapacity);
            this.grpbxHeatParameters.Controls.Add(this.cmbxPulseWeightage);
            this.grpbxHeatParameters.Controls.Add(this.lblPulseWeightage);
            this.grpbxHeatParameters.Controls.Add(this.lblPulseInterval);
            this.grpbxHeatParameters.Controls.Add(this.lblFlowCapacity);
            this.grpbxHeatParameters.Controls.Add(this.lblReadInterval);
            this.grpbxHeatParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpbxHeatParameters.Location = new System.Drawing.Point(0, 0);
            this.grpbxHeatParameters.Name = "grpbxHeatParameters";
            this.grpbxHeatParameters.Size = new System.Drawing.Size(576, 190);
            this.grpbxHeatParameters.TabIndex = 0;
            this.grpbxHeatParameters.TabStop = false;
            this.grpbxHeatParameters.Text = "Heat Parameters";
            // 
            // cmbxReadInterval
            // 
            this.cmbxReadInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxReadInterval.FormattingEnabled = true;
            this.cmbxReadInterval.Items.AddRange(new object[] {
            "1 Min",
            "2 Min",
            "5 Min",
            "10 Min",
            "15 Min",
            "30 Min",
            "1 Hour",
            "2 Hour",
            "3 Hour",
            "4 Hour",
            "6 Hour",
            "12 Hour",
            "24  Hour"});
            this.cmbxReadInterval.Location = new System.Drawing.Point(275, 25);
            this.cmbxReadInterval.Name = "cmbxReadInterval";
            this.cmbxReadInterval.Size = new System.Drawing.Size(165, 21);
            this.cmbxReadInterval.TabIndex = 15;
            // 
            // cmbxFlowCapacity
            // 
            this.cmbxFlowCapacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxFlowCapacity.FormattingEnabled = true;
            this.cmbxFlowCapacity.Items.AddRange(new object[] {
            "Less Than 30",
            "Greater Than 30"});
            this.cmbxFlowCapacity.Location = new System.Drawing.Point(275, 65);
            this.cmbxFlowCapacity.Name = "cmbxFlowCapacity";
            this.cmbxFlowCapacity.Size = new System.Drawing.Size(165, 21);
            this.cmbxFlowCapacity.TabIndex = 12;
            // 
            // cmbxPulseWeightage
            // 
            this.cmbxPulseWeightage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxPulseWeightage.FormattingEnabled = true;
            this.cmbxPulseWeightage.Items.AddRange(new object[] {
            "0.1",
            "1",
            "10",
            "100",
            "1000"});
            this.cmbxPulseWeightage.Location = new System.Drawing.Point(275, 109);
            this.cmbxPulseWeightage.Name = "cmbxPulseWeightage";
            this.cmbxPulseWeightage.Size = new System.Drawing.Size(165, 21);
            this.cmbxPulseWeightage.TabIndex = 11;
            // 
            // lblPulseWeightage
            // 
            this.lblPulseWeightage.AutoSize = true;
            this.lblPulseWeightage.Location = new System.Drawing.Point(13, 117);
            this.lblPulseWeightage.Name = "lblPulseWeightage";
            this.lblPulseWeightage.Size = new System.Drawing.Size(132, 13);
            this.lblPulseWeightage.TabIndex = 7;
            this.lblPulseWeightage.Text = "Pulse Weightage (in KWh)";
            // 
            // lblPulseInterval
            // 
            this.lblPulseInterval.AutoSize = true;
            this.lblPulseInterval.Location = new System.Drawing.Point(13, 157);
            this.lblPulseInterval.Name = "lblPulseInterval";
            this.lblPulseInterval.Size = new System.Drawing.Size(88, 13);
            this.lblPulseInterval.TabIndex = 6;
            this.lblPulseInterval.Text = "No Pulse Interval";
            this.lblPulseInterval.Visible = false;
            // 
            // lblFlowCapacity
            // 
            this.lblFlowCapacity.AutoSize = true;
            this.lblFlowCapacity.Location = new System.Drawing.Point(13, 69);
            this.lblFlowCapacity.Name = "lblFlowCapacity";
            this.lblFlowCapacity.Size = new System.Drawing.Size(198, 13);
            this.lblFlowCapacity.TabIndex = 5;
            this.lblFlowCapacity.Text = "M-Bus Maximum Flow Capacity (in m3/h)";
            // 
            // lblReadInterval
            // 
            this.lblReadInterval.AutoSize = true;
            this.lblReadInterval.Location = new System.Drawing.Point(13, 29);
            this.lblReadInterval.Name = "lblReadInterval";
            this.lblReadInterval.Size = new System.Drawing.Size(118, 13);
            this.lblReadInterval.TabIndex = 4;
            this.lblReadInterval.Text = "M-Bus Reading Interval";
            // 
            // cmbxPulseInterval
            // 
            this.cmbxPulseInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxPulseInterval.FormattingEnabled = true;
            this.cmbxPulseInterval.Items.AddRange(new object[] {
            "1 Hour",
            "2 Hour",
            "3 Hour",
            "4 Hour",
            "6 Hour",
            "12 Hour",
            "1 Day",
            "2 Day",
            "3 Day",
            "5 Day",
            "10 Day",
            "20 Day",
            "30 Day",
            "50 Day",
            "90 Day"});
            this.cmbxPulseInterval.Location = new System.Drawing.Point(275, 136);
            this.cmbxPulseInterval.Name = "cmbxPulseInterval";
            this.cmbxPulseInterval.Size = new System.Drawing.Size(165, 21);
            this.cmbxPulseInterval.TabIndex = 17;
            this.cmbxPulseInterval.Visible = false;
            // 
            // cmbBoost
            // 
            this.cmbBoost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoost.FormattingEnabled = true;
            this.cmbBoost.Items.AddRange(new object[] {
            "0"});
            this.cmbBoost.Location = new System.Drawing.Point(275, 163);
            this.cmbBoost.Name = "cmbBoost";
            this.cmbBoost.Size = new System.Drawing.Size(165, 21);
            this.cmbBoost.TabIndex = 18;
            this.cmbBoost.Visible = false;
            // 
            // Config_HeatParamFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Heat Parameters";
            this.Name = "Config_HeatParamFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.grpbxHeatParameters.ResumeLayout(false);
            this.grpbxHeatParameters.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
