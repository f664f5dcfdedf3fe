// TEMPORARY placeholder (034 item 1): stands in for src/Frames/Config/IEC61850ConfigurationFrame.cs, left out of the build until item 4.
// 034 item 4 of 6 replaces it and deletes this file.
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public class IEC61850ConfigurationFrame : BaseConfigFrame
    {
        public IEC61850ConfigurationFrame(PanelMeterFrame panelMeterFrame)
        {
        }
    }
}
