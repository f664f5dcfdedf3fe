/*
 * Implicit values: TariffTableReadBack 0, CurrentConfigurationData 1, DelayedConfigurationData 2.
 */
namespace Spark.Protocols.Sms
{
    public enum ReadMeterConfigurationType
    {
        TariffTableReadBack,
        CurrentConfigurationData,
        DelayedConfigurationData
    }
}
