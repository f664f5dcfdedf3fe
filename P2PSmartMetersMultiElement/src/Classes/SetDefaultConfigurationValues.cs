/*
 * Builds a default meter configuration in the shared static MtrConfig. The supplier, tariff,
 * general, CO2 and gas-meter sections are each created with a 2000-01-01 UTC timestamp and filled
 * with fixed values. Only the CO2 factor depends on the product, read from the GlobalData entry
 * for GlobalDataInfo.ProductInfoKey, so that entry and its HardwareType must be set before
 * MeterConfigDefaults is called.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using NorriLiaMeters.Common;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLia.Interpretation;
using ZSep = NorriLia.Interpretation.ZSep;
using NorriLia.Interpretation.ZSep;
using JalnoDor;
using NorriLiaMeters.Common.SharedFunctions;
using ObteVan;


namespace P2PSmartMetersMultiElement.Classes
{
    static class SetDefaultConfigurationValues
    {
        /// <summary>
        /// A single shared instance: each call to MeterConfigDefaults replaces its sections in
        /// place, so any code holding this reference sees the new defaults.
        /// </summary>
        public static MeterConfiguration MtrConfig = new MeterConfiguration(0);

        public static void MeterConfigDefaults()
        {
            MtrConfig.SupplierId = 0;

            SupplierSection StPart = new SupplierSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0);
            StPart.SupplierInformation = new SupplierInformation();

            StPart.SupplierInformation.SupplierId = 0;
            StPart.SupplierInformation.SupplierName = "DEFAULT";
            MtrConfig.SupplierSection = StPart;

            TariffSection STariffPart = new TariffSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0);
            STariffPart.TariffInfo = new TariffInformation();
            STariffPart.TariffInfo.AuxSwitchingOption = ZSep.ZbAuxSwitchingOption.TouCalendar;
            STariffPart.TariffInfo.CompatibilityMode = ZSep.ZbCompatibilityMode.None;
            STariffPart.TariffInfo.MeterMode = ZSep.ZbMeterMode.Credit;
            STariffPart.TariffInfo.TariffDescription = "DEFAULT_PLAN";
            STariffPart.TariffInfo.TariffLabel = "DEFAULT0";
            STariffPart.TariffInfo.TariffType = ZSep.ZbTariffType.None;
            STariffPart.ImportTariffScheme = new TariffScheme();
            STariffPart.ImportTariffScheme.ChargingSchemeType = ZSep.ZbChargingSchemeType.None;
            // A one-element zero array is paired with TierCount 0 and charging scheme None, so the
            // default import tariff has no tiers.
            STariffPart.ImportTariffScheme.BlockThresholdCountForTiers = new byte[1] { 0 };
            STariffPart.ImportTariffScheme.TierCount = 0;
            MtrConfig.TariffSection = STariffPart;

            GeneralSection GnrPart = new GeneralSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0);
            GnrPart.SupplyControlInfo = new SupplyControlInformation();
            GnrPart.SupplyControlInfo.SupplyControl = ZSep.ZbSupplyDisconnectionControl.None;
            MtrConfig.GeneralSection = GnrPart;

            CO2Section CO2Part = new CO2Section(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0);
            CO2Part.ImportCO2Info = new CO2Information();
            // Throws KeyNotFoundException if ProductInfoKey has no entry in GlobalDataDic.
            GlobalData gd = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Sprint215WithAux hardware, or a Sprint 211 flagged for the UK, gets 1.36 kg/kWh;
            // every other product gets 0.536.
            if (gd.HardwareType == HardwareType.Sprint215WithAux || gd.isSprint211ForUK == true)
            {
                // Scaled by 10^4 to match TrailingDigit 4: 1.36 is stored as 13600.
                // InvariantCulture makes "." the decimal separator whatever the machine's locale.
                CO2Part.ImportCO2Info.CO2Value = (UInt32)(Double.Parse("1.36", CultureInfo.InvariantCulture) * Math.Pow(10, 4));

            }
            else
            {
                CO2Part.ImportCO2Info.CO2Value = (UInt32)(Double.Parse("0.536", CultureInfo.InvariantCulture) * Math.Pow(10, 4));
            }
            CO2Part.ImportCO2Info.Unit = ZSep.ZbCO2Unit.KGperkWh;
            CO2Part.ImportCO2Info.TrailingDigit = 4;

            MtrConfig.CO2Section = CO2Part;

            GasMeterSection GMPart = new GasMeterSection(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), 0);
            GMPart.CalorificValueConfig = new CvConfiguration();
            // Scaled by 10^3 to match TrailingDigit 3: 39.600 MJ/m3 is stored as 39600. The UInt32
            // cast drops any fractional part.
            GMPart.CalorificValueConfig.CalorificValue = (UInt32)(Double.Parse("39.600", CultureInfo.InvariantCulture) * Math.Pow(10, 3));
            GMPart.CalorificValueConfig.CalorificValueUnit = ZSep.ZbCalorificValueUnit.MJPerM3;
            GMPart.CalorificValueConfig.TrailingDigit = 3;

            GMPart.ConversionFactorConfig = new CfConfiguration();
            // Six implied decimal places, so the factor is scaled by 10^6 to match TrailingDigit
            // 6.
            GMPart.ConversionFactorConfig.ConversionFactor = (UInt32)(Double.Parse("1.022640", CultureInfo.InvariantCulture) * Math.Pow(10, 6));
            GMPart.ConversionFactorConfig.TrailingDigit = 6;
            MtrConfig.GasMeterSection = GMPart;


        }
    }

}
