/*
 * MeterConfigDefaults builds a supplier, tariff, general, CO2 and gas section, each stamped with
 * one fixed activation time and a second argument of 0, and hangs them on the static MtrConfig in
 * place of whatever sections it held. AddMeterForm stores MtrConfig itself as a meter's
 * DefaultMeterConfig, so each later call swaps the sections seen through those stored references.
 */
using System;
using NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Classes
{
    /// <summary>
    /// The default meter configuration: placeholder supplier, tariff, supply control, CO2 and gas
    /// values, held in one shared instance that every call refills.
    /// </summary>
    static class SetDefaultConfigurationValues
    {
        public static MeterConfiguration MtrConfig = new MeterConfiguration(0);

        public static void MeterConfigDefaults()
        {
            // Every section below shares this one activation time, given as UTC so it does not
            // shift with the local time zone.
            DateTime activationTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            MtrConfig.SupplierId = 0;

            SupplierSection supplier = new SupplierSection(activationTime, 0);
            supplier.SupplierInformation = new SupplierInformation();
            supplier.SupplierInformation.SupplierId = 0;
            supplier.SupplierInformation.SupplierName = "DEFAULT";
            MtrConfig.SupplierSection = supplier;

            TariffSection tariff = new TariffSection(activationTime, 0);
            tariff.TariffInfo = new TariffInformation();
            tariff.TariffInfo.AuxSwitchingOption = ZbAuxSwitchingOption.TouCalendar;
            tariff.TariffInfo.CompatibilityMode = ZbCompatibilityMode.None;
            tariff.TariffInfo.MeterMode = ZbMeterMode.Credit;
            tariff.TariffInfo.TariffDescription = "DEFAULT_PLAN";
            tariff.TariffInfo.TariffLabel = "DEFAULT0";
            tariff.TariffInfo.TariffType = ZbTariffType.None;
            tariff.ImportTariffScheme = new TariffScheme();
            tariff.ImportTariffScheme.ChargingSchemeType = ZbChargingSchemeType.None;
            // A one-entry threshold count array holding 0, set alongside a TierCount of 0.
            tariff.ImportTariffScheme.BlockThresholdCountForTiers = new byte[1] { 0 };
            tariff.ImportTariffScheme.TierCount = 0;
            MtrConfig.TariffSection = tariff;

            GeneralSection general = new GeneralSection(activationTime, 0);
            general.SupplyControlInfo = new SupplyControlInformation();
            general.SupplyControlInfo.SupplyControl = ZbSupplyDisconnectionControl.None;
            MtrConfig.GeneralSection = general;

            // CO2 0.536 kg/kWh and calorific value 39.600 MJ/m3, conversion factor 1.022640, as
            // fixed-point integers with the given trailing digits.
            CO2Section co2 = new CO2Section(activationTime, 0);
            co2.ImportCO2Info = new CO2Information();
            co2.ImportCO2Info.CO2Value = 5360;
            co2.ImportCO2Info.Unit = ZbCO2Unit.KGperkWh;
            co2.ImportCO2Info.TrailingDigit = 4;
            MtrConfig.CO2Section = co2;

            // Set on every call regardless of product type; AddMeterForm reassigns GasMeterSection
            // from this same instance for product type 2.
            GasMeterSection gas = new GasMeterSection(activationTime, 0);
            gas.CalorificValueConfig = new CvConfiguration();
            gas.CalorificValueConfig.CalorificValue = 39600;
            gas.CalorificValueConfig.CalorificValueUnit = ZbCalorificValueUnit.MJPerM3;
            gas.CalorificValueConfig.TrailingDigit = 3;
            gas.ConversionFactorConfig = new CfConfiguration();
            gas.ConversionFactorConfig.ConversionFactor = 1022640;
            gas.ConversionFactorConfig.TrailingDigit = 6;
            MtrConfig.GasMeterSection = gas;
        }
    }
}
