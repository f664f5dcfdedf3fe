using VelriNex.ConfigurationData;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// DLMS meter types (Cfg_MasterData.DLMSMeterType) of the four meters read over the DLMS client: the same four the
    /// configuration controller sets the IO variant for, so the numbers are VelriNex's DLMSMeterType (the summation
    /// type is carried by META, a sub product by META2).
    /// </summary>
    public enum E_MeterInformation
    {
        ProMeter100 = DLMSMeterType.GENUS_INTERFACE2,
        Apex200 = DLMSMeterType.META2,
        Summator100 = DLMSMeterType.META,
        ProQ100 = DLMSMeterType.GENUS_INTERFACE7
    }
}
