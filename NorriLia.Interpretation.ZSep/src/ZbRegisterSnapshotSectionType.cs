/*
 * Byte codes 0x00 to 0x22, without gaps, for the sections a register snapshot can hold: basic,
 * device and tariff information, cumulative and rate registers, maximum demand, gas, prepayment,
 * debt and export credit data.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause D.3.2.2.7.6 Table 328    420*/
    public enum ZbRegisterSnapshotSectionType : byte
    {
        BasicInformation = 0x00,
        DeviceInformation = 0x01,
        TariffInformation = 0x02,
        CumulativeRegistersElectricityImport = 0x03,
        CumulativeRegistersElectricityExport = 0x04,
        CumulativeRegistersGas = 0x05,
        /// <summary>
        /// Rate register codes 0x06 to 0x0B pair import then export for block, TOU and hybrid
        /// tariffs, so each import code is even; 0x10 to 0x15 repeat the pattern for advanced
        /// registers.
        /// </summary>
        RateRegisterInformationBlockTariffImport = 0x06,
        RateRegisterInformationBlockTariffExport = 0x07,
        RateRegisterInformationTOUTariffImport = 0x08,
        RateRegisterInformationTOUTariffExport = 0x09,
        RateRegisterInformationHybrIdTariffImport = 0x0A,
        RateRegisterInformationHybrIdTariffExport = 0x0B,
        MaximumDemandInformationImport = 0x0C,
        MaximumDemandInformationExport = 0x0D,
        GasParameters = 0x0E,
        PrepaymentInformation = 0x0F,
        RateRegisterAdvancedBlockTariffImport = 0x10,
        RateRegisterAdvancedBlockTariffExport = 0x11,
        RateRegisterAdvancedTOUTariffImport = 0x12,
        RateRegisterAdvancedTOUTariffExport = 0x13,
        RateRegisterAdvancedHybrIdTariffImport = 0x14,
        RateRegisterAdvancedHybrIdTariffExport = 0x15,
        NewTariffInformation = 0x16,
        DebtAccountInformation = 0x17,

        //Following section types added after ZB SE 1.2 clause
        CumulativeEnergyRegister = 0x18,
        /// <summary>
        /// From here, rate register and advance sections come once per tariff kind with no
        /// import/export split: block, TOU and hybrid at 0x19 to 0x1B, and again at 0x1C to 0x1E.
        /// </summary>
        RateRegistersBlockTariff = 0x19,
        RateRegistersTOUTariff = 0x1A,
        RateRegistersHybridTariff = 0x1B,
        RateRegisterAdvancesBlockTariff = 0x1C,
        RateRegisterAdvancesTOUTariff = 0x1D,
        RateRegisterAdvancesHybridTariff = 0x1E,
        MeasurementUnitInformation = 0x1F,
        /// <summary>
        /// Tier register and tier register advance sections follow at 0x20 and 0x21, before export
        /// credit information at 0x22.
        /// </summary>
        TierRegisters = 0x20,
        TierRegisterAdvances = 0x21,
        ExportCreditInformation = 0x22,
    }
}
