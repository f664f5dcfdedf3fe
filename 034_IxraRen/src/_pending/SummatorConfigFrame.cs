// TEMPORARY placeholder (034 item 1): stands in for the frame item 2 writes.
// 034 item 2 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public class SummatorConfigFrame : BaseConfigFrame
    {
        public SummatorConfigFrame(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
