/*
 * Byte codes 0x00 to 0x0F naming diagnostic sections a metering module can report, from device
 * information through electrical, gas, prepayment, supply, alarm, counter, battery, debt,
 * disclosure, heat and measurement unit data.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause DD.3.2.2.7.14 Table 335 423 */
    public enum ZbMeteringModuleDiagnosticSectionType : byte
    {
        DeviceInformation                 = 0x00,
        SupplierTariffInformation         = 0x01,
        ElectricalData                    = 0x02,
        GasData                           = 0x03,
        PrepaymentInformation             = 0x04,
        SupplyStateInformation            = 0x05,
        ActiveAlarms                      = 0x06,
        Counters                          = 0x07,
        BatteryStatus                     = 0x08,
        DebtAccountInformation            = 0x09,
        DataDisclosureSettings            = 0x0A,
        /// <summary>
        /// Multiple-element tariff and electrical data have their own codes, 0x0B and 0x0C,
        /// separate from the single sections at 0x01 and 0x02.
        /// </summary>
        TariffInformationMultipleElementMeters = 0x0B,
        ElectricalDataMultipleElementMeters    = 0x0C,
        AuxiliarySupplyStateInformation   = 0x0D,
        HeatData                          = 0x0E,
        MeasurementUnitDiagnosticInformation = 0x0F
    }
}
