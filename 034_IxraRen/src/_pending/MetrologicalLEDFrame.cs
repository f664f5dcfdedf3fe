// TEMPORARY placeholder (034 item 1): stands in for src/Frames/Config/MetrologicalLEDFrame.cs, left out of the build until item 3.
// 034 item 3 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public class MetrologicalLEDFrame : BaseConfigFrame
    {
        public MetrologicalLEDFrame(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
