/*
 * Configuration read kinds numbered 0 to 2, plus Unknown at int.MaxValue.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public enum ReadMeterConfigurationType
    {
        CompleteConfigurationData = 0,
        CurrentConfigurationData,
        DelayedConfigurationData,
        Unknown = int.MaxValue
    }
}
