/*
 * Edits the demand limit, the low and medium power thresholds in kW and the demand integration
 * period in seconds, converting between the kW shown and the scaled integers of a
 * DemandLimitConfiguration. LoadConfig divides stored powers by a power of ten taken from the
 * configuration's scaling factor. SaveConfig always writes factor -3 and multiplies by 1000, so
 * saved values always take that form whatever factor was read. Navigation clicks and value changes
 * are passed on to NavigationOfFrames.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Demand limit and power thresholds (kW) with the demand integration period (seconds).
    /// </summary>
    public class Config_DemandLimitFrame : BaseConfigFrame, IGbsmDemandLimitConfigFrame
    {
        /// <summary>
        /// Powers are stored in watts: kW times 10^3, with scaling factor -3 (the printout divides
        /// by 10^3).
        /// </summary>
        private const sbyte PowerScalingFactor = -3;

        public Config_DemandLimitFrame()
        {
            InitializeComponent();
            // Starts every box at zero, so a page that is never loaded saves zeros.
            Clear();
        }

        public void Clear()
        {
            txtDemandLimit.Value = 0;
            txtIntegrationPeriod.Value = 0;
            txtLowPowerThreshold.Value = 0;
            txtMediumPowerThreshold.Value = 0;
        }

        public void LoadConfig(DemandLimitConfiguration bomdconfig)
        {
            try
            {
                if (bomdconfig == null)
                {
                    Clear();
                    return;
                }
                // Uses the factor's magnitude whatever its sign, so 12345 with factor -3 shows as
                // 12.345 kW; a result above the boxes' 16777.215 maximum makes the setter throw,
                // and the catch below reports it.
                double scale = Math.Pow(10, Math.Abs(bomdconfig.ScalingFactor));
                txtDemandLimit.Value = (decimal)(bomdconfig.DemandLimit / scale);
                txtIntegrationPeriod.Value = bomdconfig.DemandIntegrationPeriod;
                txtLowPowerThreshold.Value = (decimal)(bomdconfig.LowPowerThreshold / scale);
                txtMediumPowerThreshold.Value = (decimal)(bomdconfig.MediumPowerThreshold / scale);
            }
            catch (Exception ex)
            {
                // Load errors are shown rather than thrown, and any boxes already set keep their
                // new values.
                MessageBox.Show("DEMAND LIMIT : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(DemandLimitConfiguration bomdconfig, DateTime activationTime, uint issuerId)
        {
            if (bomdconfig == null)
            {
                throw new ArgumentNullException("bomdconfig");
            }
            bomdconfig.ScalingFactor = PowerScalingFactor;
            // 12.345 kW becomes 12345; the boxes' three decimal places and 16777.215 maximum keep
            // the product a whole number within uint range.
            bomdconfig.DemandLimit = (uint)(txtDemandLimit.Value * 1000);
            // The box allows 0 to ushort.MaxValue with no decimals, so the cast keeps the value.
            bomdconfig.DemandIntegrationPeriod = (ushort)txtIntegrationPeriod.Value;
            bomdconfig.LowPowerThreshold = (uint)(txtLowPowerThreshold.Value * 1000);
            bomdconfig.MediumPowerThreshold = (uint)(txtMediumPowerThreshold.Value * 1000);
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            NavigationOfFrames.NumericUpDownValueChangeHandler((NumericUpDown)sender);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_DemandLimitFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // grpbxDemandLimit
            // 
            this.grpbxDemandLimit = FrameLayout.AddGroup(this.contentPanel, "grpbxDemandLimit", "Demand Limit and Power Threshold", 0, 150);
            FrameLayout.AddLabel(this.grpbxDemandLimit, "Demand Limit (kW)", 6, 24);
            this.txtDemandLimit = FrameLayout.AddNumeric(this.grpbxDemandLimit, "txtDemandLimit", 230, 24, 3, 0, 16777.215m, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddLabel(this.grpbxDemandLimit, "Demand Integration Period (Seconds)", 6, 54);
            this.txtIntegrationPeriod = FrameLayout.AddNumeric(this.grpbxDemandLimit, "txtIntegrationPeriod", 230, 54, 0, 0, ushort.MaxValue, null);
            FrameLayout.AddLabel(this.grpbxDemandLimit, "Low Power Threshold (kW)", 6, 84);
            this.txtLowPowerThreshold = FrameLayout.AddNumeric(this.grpbxDemandLimit, "txtLowPowerThreshold", 230, 84, 3, 0, 16777.215m, this.NumericUpDownValue_ValueChanged);
            FrameLayout.AddLabel(this.grpbxDemandLimit, "Medium Power Threshold (kW)", 6, 114);
            this.txtMediumPowerThreshold = FrameLayout.AddNumeric(this.grpbxDemandLimit, "txtMediumPowerThreshold", 230, 114, 3, 0, 16777.215m, this.NumericUpDownValue_ValueChanged);
            // 
            // Config_DemandLimitFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Demand Limit and Power Threshold";
            this.Name = "Config_DemandLimitFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private GroupBox grpbxDemandLimit;
        private NumericUpDown txtDemandLimit;
        private NumericUpDown txtIntegrationPeriod;
        private NumericUpDown txtLowPowerThreshold;
        private NumericUpDown txtMediumPowerThreshold;
        private Button nextBtn;
        private Button previousBtn;
    }
}
