// TEMPORARY placeholder (034 item 1): stands in for src/Frames/Config/IEEE519ConfigFrame.cs, left out of the build until item 4.
// 034 item 4 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public class IEEE519ConfigFrame : BaseConfigFrame
    {
        public IEEE519ConfigFrame(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
