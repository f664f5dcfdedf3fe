/*
 * Fills the scaling controls from the commissioning parameters on the panel meter's controller,
 * turning each value into text for a combo box, text box or label. Any exception is logged, not
 * rethrown, so the controls set before the failure keep their new text and the rest stay
 * unchanged.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using Spark.Extensions;
using Evnevio.Components;
using System.Globalization;

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        private void SetScalingDefaultValues()
        {
            try
            {

                cmbMeterWireType.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType);

                txtValbCS_PV.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary,
                                                     CultureInfo.InvariantCulture);
                // With open voltage ranges the secondary voltage keeps up to two decimals, so
                // 110.456 shows as 110.46; otherwise it is converted to a whole number. This
                // branch formats with the current culture, so the decimal separator can be a
                // comma.
                if (this._panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported)
                {
                    CmbSecondaryVoltage.Text = Convert.ToString(
                        Math.Round(Convert.ToDouble(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.
                                                        FCommissioningParameter.VoltageSecondary), 2));
                   
                }
                else
                {
                    CmbSecondaryVoltage.Text = Convert.ToString(
                        Convert.ToInt32(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.
                                        FCommissioningParameter.VoltageSecondary), CultureInfo.InvariantCulture);
                }
                txtValbCS_PI.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary,
                                                     CultureInfo.InvariantCulture);

                txtValbCS_SI.Text = Convert.ToString(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary,
                                                     CultureInfo.InvariantCulture);

                // Rounds to one decimal, then drops trailing zeros, so 6.37 shows as "6.4 A" and
                // 5.04 as "5 A".
                lblMaxCurrent.Text = Convert.ToDouble(Math.Round(_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax, 1)).ToString("0.##") + " A";

                // Shows the maximum current as a whole percentage of the secondary current, so 6 A
                // over 5 A gives 120.
                cmbxMaxCurrent.Text = Convert.ToString(Math.Round(
                    (_panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.
                         CurrentMax*100/
                     _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.
                         CurrentSecondary), 0));

            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame",
                    "SetScalingDefaultValues :" + ex.Message);
            }
        }
    }
}
