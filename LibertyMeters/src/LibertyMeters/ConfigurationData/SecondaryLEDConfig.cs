/*
 * Secondary LED settings; MetrologicalLED sends only one of the last two, chosen by type.
 */
namespace LibertyMeters.ConfigurationData
{
    public class SecondaryLEDConfig
    {  
        public ushort SecondaryLEDConfigtype { get; set; }
        public ushort SecondaryLEDEngyIndex { get; set; }
        public ushort ResetMethod { get; set; }
    }
}
