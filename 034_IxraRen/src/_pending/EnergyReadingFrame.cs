// TEMPORARY placeholder (034 item 1): stands in for src/Frames/Reading/EnergyReadingFrame.cs, left out of the build until item 6.
// 034 item 6 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Reading
{
    public class EnergyReadingFrame : BaseReadingFrame
    {
        public EnergyReadingFrame(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
