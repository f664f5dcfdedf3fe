/*
 * Firmware target device kinds numbered from 0: ElectricityMeter is 0, LoadControlDevice is 8.
 */
namespace Spark.Firmware
{
    public enum DeviceType
    {
        ElectricityMeter = 0,
        GasMeter,
        HeatMeter,
        WaterMeter,
        Gateway,
        InHomeDisplayDevice,
        Sensor,
        Repeaters,
        LoadControlDevice
    }
}
