// TEMPORARY placeholder (034 item 1): stands in for the frame item 4 writes.
// 034 item 4 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public class PowerQuality : BaseConfigFrame
    {
        public PowerQuality(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
