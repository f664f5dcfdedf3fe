// The ValueChanged handlers the designer half wires to the new linear adjustment spinners: the first
// commit holds what they run (the apply-to-all copies, the net adjustment, SetLinearValues) but no handler calls it.
using System;
using JalnoDor;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        #region Linear adjustment spinners

        /// <summary>
        /// The phase (1 to 3) of a spinner of one row of the new linear adjustment.
        /// </summary>
        private int GetLinearPhase(object sender, object phase1, object phase2)
        {
            return sender == phase1 ? 1 : (sender == phase2 ? 2 : 3);
        }

        private void numupdownVTRatio_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                CheckAllVTCorrectionToAllRatio(GetLinearPhase(sender, numupdownVTRatio1, numupdownVTRatio2));
                SetLinearValues();
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "numupdownVTRatio_ValueChanged :" + ex.Message);
            }
        }

        private void numupdownCTRatio_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                CheckAllCTCorrectionToAllRatio(GetLinearPhase(sender, numupdownCTRatio1, numupdownCTRatio2));
                SetLinearValues();
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "numupdownCTRatio_ValueChanged :" + ex.Message);
            }
        }

        private void numupdownVTPhase_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int phase = GetLinearPhase(sender, numupdownVTPhase1, numupdownVTPhase2);
                CheckAllVTCorrectionToAllPhase(phase);
                // The net adjustment of the row is worked out before SetLinearValues reads it.
                CalNewNetAdjustment(phase);
                SetLinearValues();
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "numupdownVTPhase_ValueChanged :" + ex.Message);
            }
        }

        private void numupdownCTPhase_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                int phase = GetLinearPhase(sender, numupdownCTPhase1, numupdownCTPhase2);
                CheckAllCTCorrectionToAllPhase(phase);
                CalNewNetAdjustment(phase);
                SetLinearValues();
            }
            catch (Exception ex)
            {
                Logger.Log("ScalingInformationFrame", "numupdownCTPhase_ValueChanged :" + ex.Message);
            }
        }

        #endregion
    }
}
