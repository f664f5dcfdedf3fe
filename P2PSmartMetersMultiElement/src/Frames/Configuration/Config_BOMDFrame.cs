/*
 * A WinForms page that edits BOMD report settings in three spin boxes: volume per report, interval
 * reporting period and preset reading time. LoadConfig fills the boxes from a BomdConfiguration,
 * scaling the volume by its exponent. SaveConfig checks that no box is blank, then copies the
 * values back and sets the exponent to 0. The Previous and Next buttons pass navigation to
 * NavigationOfFrames along with the inherited treeNode. The layout sits inside the base class's
 * panels, with the inherited apply and read buttons hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using System.Drawing;
using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// Implements IGbsmBOMDConfigFrame, so callers load and save BOMD settings through LoadConfig
    /// and SaveConfig, and the spin boxes hold the values in between.
    /// </summary>
    public class Config_BOMDFrame : BaseConfigFrame, IGbsmBOMDConfigFrame
    {
        private MainFrame _mainFrame;
        private IContainer components;
        private Button previousBtn;
        private Button nextBtn;
        private GroupBox grpbxBOMDreport;
        private NumericUpDown ntxtbxpresetrealtime;
        private NumericUpDown ntxtbxPresetsincemidnight;
        /// <summary>
        /// Steps by 30 and allows up to 900 minutes.
        /// </summary>
        private NumericUpDown ntxtbxInterval;
        /// <summary>
        /// Allows 6 to 1000 litres and starts at 6, so LoadConfig throws when a scaled volume is
        /// below 6.
        /// </summary>
        private NumericUpDown ntxtbxVolume;
        private Label lblPresetRealTime;
        private Label lblPresetsincemidnight;
        private Label lblInterval;
        private Label lblVolume;

        private PanelMeter panelMeter = new PanelMeter();

        public Config_BOMDFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;

            // Replaces the PanelMeter created by the field initializer with the one shared by
            // panelMeterFrame.
            panelMeter = panelMeterFrame.PanelMeter;
            // The controls must exist before Clear or any load touches them.
            InitializeComponent();
            Clear();
        }

        /// <summary>
        /// clear all informations.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// load BOMD configuration meter
        /// </summary>
        /// <param name="bomdconfig"></param>
        public void LoadConfig(BomdConfiguration bomdconfig)
        {
            // Assigning a Value outside a box's Minimum..Maximum throws; the catch reports it, and
            // the boxes after the failing one keep their previous values.
            try
            {
                // A null configuration leaves the boxes unchanged, unlike SaveConfig, which
                // throws.
                if (bomdconfig == null)
                    return;

                // Converts the stored value with its power-of-ten exponent, e.g. 6000 with factor
                // -3 gives 6. The cast truncates toward zero.
                ntxtbxVolume.Value = (Int32)(bomdconfig.VolumePerReport * Math.Pow(10, bomdconfig.VolumeScalingFactor));
                // The cast truncates, and a value above 900 throws into the catch below.
                ntxtbxInterval.Value = (Int32)bomdconfig.IntervalReadReportingPeriod;
                // Minutes since midnight, accepted up to 1400.
                ntxtbxPresetsincemidnight.Value = (Int32)bomdconfig.PresetReadingTime;
            }
            catch (Exception ex)
            {
                // The "BOMD : " prefix shows which page failed, and the frame stays usable.
                MessageBox.Show("BOMD : " + ex.Message);
            }
        }

        /// <summary>
        /// Save configuration of the meter. 
        /// </summary>
        /// <param name="bomdconfig"></param>
        public bool SaveConfig(BomdConfiguration bomdconfig, DateTime activationTime, uint issuerId)
        {
            if (bomdconfig == null)
                throw new ArgumentNullException("bomdconfig");

            // A spin box whose text was cleared still holds its last Value, so the text is checked
            // to avoid saving a number the user no longer sees.
            if (string.IsNullOrEmpty(ntxtbxVolume.Text) || string.IsNullOrEmpty(ntxtbxInterval.Text) || string.IsNullOrEmpty(ntxtbxPresetsincemidnight.Text))
            {
                MessageBox.Show("Please enter all fields in BOMD Configuration.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Nothing has been written to bomdconfig at this point, so the caller can stop
                // without a partial save.
                return false;
            }
            // The box maxima (1000, 900, 1400) all fit in ushort, so these casts do not overflow.
            bomdconfig.VolumePerReport = (ushort)ntxtbxVolume.Value;
            bomdconfig.IntervalReadReportingPeriod = (ushort)ntxtbxInterval.Value;
            bomdconfig.PresetReadingTime = (ushort)ntxtbxPresetsincemidnight.Value;
            // Written on every save, whatever factor was loaded, so the stored volume is the box
            // value in litres with exponent 0.
            bomdconfig.VolumeScalingFactor = 0;

            return true;
        }

        /// <summary>
        /// handle with previousbutton. 
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// handle with next button.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Unlike Previous, this passes the frame itself, so NavigationOfFrames receives the
            // current page.
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        /// <summary>
        /// Disposes the designer-owned components only on explicit disposal, then lets the base
        /// class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout and wraps the spin boxes in BeginInit/EndInit, so settings such as
        /// Maximum and Value apply together before layout resumes at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_BOMDFrame));
            previousBtn = new System.Windows.Forms.Button();
            nextBtn = new System.Windows.Forms.Button();
            grpbxBOMDreport = new System.Windows.Forms.GroupBox();
            ntxtbxpresetrealtime = new System.Windows.Forms.NumericUpDown();
            ntxtbxPresetsincemidnight = new System.Windows.Forms.NumericUpDown();
            ntxtbxInterval = new System.Windows.Forms.NumericUpDown();
            ntxtbxVolume = new System.Windows.Forms.NumericUpDown();
            lblPresetRealTime = new System.Windows.Forms.Label();
            lblPresetsincemidnight = new System.Windows.Forms.Label();
            lblInterval = new System.Windows.Forms.Label();
            lblVolume = new System.Windows.Forms.Label();
            bottomPanel.SuspendLayout();
            noConnectionPnl.SuspendLayout();
            contentPanel.SuspendLayout();
            grpbxBOMDreport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxpresetrealtime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxPresetsincemidnight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxVolume)).BeginInit();
            SuspendLayout();
            // 
            // applyBtn
            // 
            applyBtn.Visible = false;
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(previousBtn);
            bottomPanel.Controls.Add(nextBtn);
            bottomPanel.TabIndex = 1;
            bottomPanel.Controls.SetChildIndex(applyBtn, 0);
            bottomPanel.Controls.SetChildIndex(readBtn, 0);
            bottomPanel.Controls.SetChildIndex(nextBtn, 0);
            bottomPanel.Controls.SetChildIndex(previousBtn, 0);
            // 
            // readBtn
            // 
            readBtn.Visible = false;
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(grpbxBOMDreport);
            contentPanel.TabIndex = 0;
            // 
            // previousBtn
            // 
            previousBtn.Location = new System.Drawing.Point(15, 6);
            previousBtn.Name = "previousBtn";
            previousBtn.Size = new System.Drawing.Size(75, 23);
            previousBtn.TabIndex = 14;
            previousBtn.Text = "&Previous";
            previousBtn.UseVisualStyleBackColor = true;
            previousBtn.Click += new System.EventHandler(previousBtn_Click);
            // 
            // nextBtn
            // 
            nextBtn.Location = new System.Drawing.Point(96, 6);
            nextBtn.Name = "nextBtn";
            nextBtn.Size = new System.Drawing.Size(75, 23);
            nextBtn.TabIndex = 15;
            nextBtn.Text = "&Next";
            nextBtn.UseVisualStyleBackColor = true;
            nextBtn.Click += new System.EventHandler(nextBtn_Click);
            // 
            // grpbxBOMDreport
            // 
            grpbxBOMDreport.Controls.Add(ntxtbxpresetrealtime);
            grpbxBOMDreport.Controls.Add(ntxtbxPresetsincemidnight);
            grpbxBOMDreport.Controls.Add(ntxtbxInterval);
            grpbxBOMDreport.Controls.Add(ntxtbxVolume);
            grpbxBOMDreport.Controls.Add(lblPresetRealTime);
            grpbxBOMDreport.Controls.Add(lblPresetsincemidnight);
            grpbxBOMDreport.Controls.Add(lblInterval);
            grpbxBOMDreport.Controls.Add(lblVolume);
            grpbxBOMDreport.Dock = System.Windows.Forms.DockStyle.Top;
            grpbxBOMDreport.Location = new System.Drawing.Point(0, 0);
            grpbxBOMDreport.Name = "grpbxBOMDreport";
            grpbxBOMDreport.Size = new System.Drawing.Size(1297, 177);
            grpbxBOMDreport.TabIndex = 0;
            grpbxBOMDreport.TabStop = false;
            // 
            // ntxtbxpresetrealtime
            // 
            ntxtbxpresetrealtime.Location = new System.Drawing.Point(313, 140);
            ntxtbxpresetrealtime.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            ntxtbxpresetrealtime.Name = "ntxtbxpresetrealtime";
            ntxtbxpresetrealtime.Size = new System.Drawing.Size(165, 20);
            ntxtbxpresetrealtime.TabIndex = 7;
            ntxtbxpresetrealtime.Visible = false;
            // 
            // ntxtbxPresetsincemidnight
            // 
            ntxtbxPresetsincemidnight.Location = new System.Drawing.Point(313, 100);
            ntxtbxPresetsincemidnight.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            ntxtbxPresetsincemidnight.Name = "ntxtbxPresetsincemidnight";
            ntxtbxPresetsincemidnight.Size = new System.Drawing.Size(165, 20);
            ntxtbxPresetsincemidnight.TabIndex = 6;
            // 
            // ntxtbxInterval
            // 
            ntxtbxInterval.Increment = new decimal(new int[] {
            30,
            0,
            0,
            0});
            ntxtbxInterval.Location = new System.Drawing.Point(313, 60);
            ntxtbxInterval.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            0});
            ntxtbxInterval.Name = "ntxtbxInterval";
            ntxtbxInterval.Size = new System.Drawing.Size(165, 20);
            ntxtbxInterval.TabIndex = 5;
            // 
            // ntxtbxVolume
            // 
            ntxtbxVolume.Location = new System.Drawing.Point(313, 20);
            ntxtbxVolume.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            ntxtbxVolume.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            ntxtbxVolume.Name = "ntxtbxVolume";
            ntxtbxVolume.Size = new System.Drawing.Size(165, 20);
            ntxtbxVolume.TabIndex = 4;
            ntxtbxVolume.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // lblPresetRealTime
            // 
            lblPresetRealTime.AutoSize = true;
            lblPresetRealTime.Location = new System.Drawing.Point(13, 142);
            lblPresetRealTime.Name = "lblPresetRealTime";
            lblPresetRealTime.Size = new System.Drawing.Size(266, 13);
            lblPresetRealTime.TabIndex = 3;
            lblPresetRealTime.Text = "Preset reading time in Real time(Real time at Reporting)";
            lblPresetRealTime.Visible = false;
            // 
            // lblPresetsincemidnight
            // 
            lblPresetsincemidnight.AutoSize = true;
            lblPresetsincemidnight.Location = new System.Drawing.Point(13, 102);
            lblPresetsincemidnight.Name = "lblPresetsincemidnight";
            lblPresetsincemidnight.Size = new System.Drawing.Size(232, 13);
            lblPresetsincemidnight.TabIndex = 2;
            lblPresetsincemidnight.Text = "Preset Reading Time (in minutes since midnight)";
            // 
            // lblInterval
            // 
            lblInterval.AutoSize = true;
            lblInterval.Location = new System.Drawing.Point(13, 62);
            lblInterval.Name = "lblInterval";
            lblInterval.Size = new System.Drawing.Size(209, 13);
            lblInterval.TabIndex = 1;
            lblInterval.Text = "Interval Read Reporting Period (in minutes)";
            // 
            // lblVolume
            // 
            lblVolume.AutoSize = true;
            lblVolume.Location = new System.Drawing.Point(13, 22);
            lblVolume.Name = "lblVolume";
            lblVolume.Size = new System.Drawing.Size(137, 13);
            lblVolume.TabIndex = 0;
            lblVolume.Text = "Volume Per Report (in litres)";
            // 
            // Config_BOMDFrame
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Caption = "BOMD Report";
            Name = "Config_BOMDFrame";
            NoConnectionPanelVisible = false;
            PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            noConnectionPnl.ResumeLayout(false);
            noConnectionPnl.PerformLayout();
            contentPanel.ResumeLayout(false);
            grpbxBOMDreport.ResumeLayout(false);
            grpbxBOMDreport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxpresetrealtime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxPresetsincemidnight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ntxtbxVolume)).EndInit();
            ResumeLayout(false);
        }
    }
}
