// TEMPORARY placeholder (034 item 1): stands in for src/Frames/Config/PTimeFrame.cs, left out of the build until item 2.
// 034 item 2 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public class PTimeFrame : BaseConfigFrame
    {
        public PTimeFrame(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
