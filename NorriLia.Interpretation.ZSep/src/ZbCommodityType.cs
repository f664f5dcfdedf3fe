/*
 * Byte codes for the commodity a meter measures: electricity, gas, water, thermal and other kinds
 * from 0x00, generation types up to 0x0C, and mirrored gas, water and thermal metering from 0x80.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause 05.3.2.2.2.4 Table 347  455*/
    public enum ZbCommodityType : byte
    {
        ElectricMetering                = 0x00,
        GasMetering                     = 0x01,
        WaterMetering                   = 0x02,
        ThermalMetering                 = 0x03,
        PressureMetering                = 0x04,
        HeatMetering                    = 0x05,
        CoolingMetering                 = 0x06,
        ElectricVehicleChargingMetering = 0x07,
        PVGenerationMetering            = 0x08,
        WindTurbineGenerationMetering   = 0x09,
        WaterTurbineGenerationMetering  = 0x0A,
        MicroGenerationMetering         = 0x0B,
        SolarHotWaterGenerationMetering = 0x0C,
        /// <summary>
        /// Mirrored kinds start at 0x80, which leaves 0x0D to 0x7F without a member.
        /// </summary>
        MirroredGasMetering             = 0x80,
        MirroredWaterMetering           = 0x81,
        MirroredThermalMetering         = 0x82

    }
}
