// TEMPORARY placeholder (034 item 1): stands in for src/Frames/Config/ScalingInformationFrame.cs, left out of the build until item 5.
// 034 item 5 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public class ScalingInformationFrame : BaseConfigFrame
    {
        public ScalingInformationFrame(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
