/*
 * Shows a demand-limit configuration in four numeric boxes and writes the box values back into a
 * configuration object. LoadConfig turns the stored integers into kW using the object's own
 * scaling factor. SaveConfig always writes the fixed factor and converts the kW values back. The
 * two disabled threshold boxes carry their loaded values through to SaveConfig unchanged.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using iCredit450.Classes;

namespace iCredit450.Frames.Configuration
{
    /// <summary>
    /// Demand limit of the meter (CnVaDmLmtCfg). Powers are entered in kW and stored in watts,
    /// scaling factor -3; the low and medium power thresholds are not applicable to the meter and
    /// are kept as loaded.
    /// </summary>
    public partial class Config_DemandLimitFrame : BaseConfigFrame, IGbsmDemandLimitConfigFrame
    {
        private PanelMeterFrame _panelMeterFrame;
        private MainFrame _mainFrame;
        private const sbyte PowerScalingFactor = -3;

        public Config_DemandLimitFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _panelMeterFrame = panelMeterFrame;
            _mainFrame = mainFrame;
            InitializeComponent();
            txtLowPowerThreshold.Enabled = false;
            txtMediumPowerThreshold.Enabled = false;
            // Called after InitializeComponent because the boxes exist only from that point.
            Clear();
        }

        public void Clear()
        {
            txtDemandLimit.Value = 0;
            txtDemandIntegrationPeriod.Value = 0;
            txtLowPowerThreshold.Value = 0;
            txtMediumPowerThreshold.Value = 0;
        }

        /// <summary>
        /// Divides by ten to the magnitude of the factor, so -3 and 3 both divide by 1000; for
        /// example 12345 becomes 12.345.
        /// </summary>
        private static decimal ToKiloWatt(uint value, sbyte scalingFactor)
        {
            return (decimal)value / (decimal)Math.Pow(10, Math.Abs(scalingFactor));
        }

        /// <summary>
        /// Multiplies by 1000 and rounds to a whole number; for example 12.345 becomes 12345.
        /// </summary>
        private static uint FromKiloWatt(decimal value)
        {
            return (uint)Math.Round(value * (decimal)Math.Pow(10, Math.Abs(PowerScalingFactor)));
        }

        public void LoadConfig(DemandLimitConfiguration demandlimitconfig)
        {
            try
            {
                // A null configuration resets every box to zero instead of keeping earlier values.
                if (demandlimitconfig == null)
                {
                    Clear();
                    return;
                }
                // A value above a box's Maximum (16777.215 kW, or 65535 seconds) throws. The catch
                // then shows the message, and the boxes after the failing one keep their old
                // values.
                txtDemandLimit.Value = ToKiloWatt(demandlimitconfig.DemandLimit, demandlimitconfig.ScalingFactor);
                txtDemandIntegrationPeriod.Value = demandlimitconfig.DemandIntegrationPeriod;
                txtLowPowerThreshold.Value = ToKiloWatt(demandlimitconfig.LowPowerThreshold, demandlimitconfig.ScalingFactor);
                txtMediumPowerThreshold.Value = ToKiloWatt(demandlimitconfig.MediumPowerThreshold, demandlimitconfig.ScalingFactor);
            }
            catch (Exception ex)
            {
                MessageBox.Show("DEMAND LIMIT : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(DemandLimitConfiguration demandlimitconfig, DateTime activationTime, uint issuerId)
        {
            demandlimitconfig.ScalingFactor = PowerScalingFactor;
            demandlimitconfig.DemandLimit = FromKiloWatt(txtDemandLimit.Value);
            // The box's Maximum of 65535 keeps this cast within ushort range.
            demandlimitconfig.DemandIntegrationPeriod = (ushort)txtDemandIntegrationPeriod.Value;
            demandlimitconfig.LowPowerThreshold = FromKiloWatt(txtLowPowerThreshold.Value);
            demandlimitconfig.MediumPowerThreshold = FromKiloWatt(txtMediumPowerThreshold.Value);
            return true;
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // The tree node is passed so the navigation helper can find the neighbouring frame.
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
