using JalnoDor;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// The power quality section's page. ConfigFrame only declares a field of this type: for the section it sets
    /// the supported flag and adds no page (as for the persistent time data), so no member is called on it.
    /// </summary>
    public class PowerQuality : BaseConfigFrame
    {
    }
}
