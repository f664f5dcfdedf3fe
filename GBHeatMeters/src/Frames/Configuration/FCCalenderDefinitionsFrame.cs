using JalnoDor;

namespace GBHeatMeters.Frames.Configuration
{
    /// <summary>
    /// The friendly-credit calendar page the meter tariff page has a place for; the heat meter
    /// creates none (Config_MeterTariffFrame only declares its field).
    /// </summary>
    public class FCCalenderDefinitionsFrame : BaseConfigFrame
    {
    }
}
