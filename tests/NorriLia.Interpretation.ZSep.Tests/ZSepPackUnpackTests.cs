using System;
using NorriLia.Interpretation;
using NorriLia.Interpretation.ZSep;
using Xunit;

namespace NorriLia.Interpretation.ZSep.Tests
{
    public class ZSepPackUnpackTests
    {
        static readonly DateTime Activation = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        static MeterConfiguration TouMeterConfiguration()
        {
            var config = new MeterConfiguration(0x11223344);
            config.SupplierSection = new SupplierSection(Activation, 7)
            {
                SupplierInformation = new SupplierInformation { SupplierId = 42, SupplierName = "Supplier A" }
            };
            var tariff = new TariffSection(Activation, 7);
            tariff.TariffInfo = new TariffInformation
            {
                TariffDescription = "DAY NIGHT",
                TariffLabel = "DN",
                TariffType = ZbTariffType.ImportExport,
                MeterMode = ZbMeterMode.Prepayment,
                CompatibilityMode = ZbCompatibilityMode.SSWG,
                AuxSwitchingOption = ZbAuxSwitchingOption.TouCalendar,
            };
            tariff.ImportTariffScheme = new TariffScheme { ChargingSchemeType = ZbChargingSchemeType.TOU, TierCount = 2 };
            tariff.TouDays = new TouDaysInformation
            {
                TouDays = new[]
                {
                    new TouDay
                    {
                        DayId = 1,
                        TouSwitches = new[]
                        {
                            new TouSwitch { StartTime = new TimeInfo { Hour = 7, Minute = 30 }, ImportTierIndex = 3, ExportTierIndex = 5, EnableAuxSwitch1 = true },
                        },
                    },
                },
            };
            tariff.ImportBlockPeriod = new BlockPeriod
            {
                Duration = new DurationInfo { StartTime = Activation, Duration = 30, Mode = ZbDurationMode.Month },
                TariffResolutionPeriod = ZbTariffResolutionPeriod.OneDay,
            };
            config.TariffSection = tariff;
            config.PriceSection = new PriceSection(Activation, 7)
            {
                PriceInformation = new PriceInformation { CurrencyCode = ZbCurrencyCode.Pound, TrailingDigit = 5, StandingCharge = 1234 },
                ImportPrice = new PriceMatrix { Prices = new uint[] { 1500, 900 } },
            };
            config.GeneralSection = new GeneralSection(Activation, 7)
            {
                SupplyControlInfo = new SupplyControlInformation { SupplyControl = ZbSupplyDisconnectionControl.DisconnectionNotAllowed },
            };
            return config;
        }

        [Fact]
        public void MeterConfigurationSurvivesPackAndUnpack()
        {
            var buffer = new byte[1024];
            int packed = MeterConfiguration.Pack(buffer, 0, TouMeterConfiguration());

            MeterConfiguration read;
            Assert.Equal(packed, MeterConfiguration.Unpack(buffer, 0, out read));

            Assert.Equal(0x11223344u, read.SupplierId);
            Assert.Equal("Supplier A", read.SupplierSection.SupplierInformation.SupplierName);
            Assert.Equal(Activation, read.TariffSection.ActivationTime);
            Assert.Equal(7u, read.TariffSection.IssuerId);

            TariffInformation info = read.TariffSection.TariffInfo;
            Assert.Equal("DAY NIGHT", info.TariffDescription);
            Assert.Equal(ZbTariffType.ImportExport, info.TariffType);
            Assert.Equal(ZbMeterMode.Prepayment, info.MeterMode);
            Assert.Equal(ZbAuxSwitchingOption.TouCalendar, info.AuxSwitchingOption);
            Assert.Equal(ZbChargingSchemeType.TOU, read.TariffSection.ImportTariffScheme.ChargingSchemeType);
            Assert.Null(read.TariffSection.ExportTariffScheme);

            TouSwitch touSwitch = read.TariffSection.TouDays.TouDays[0].TouSwitches[0];
            Assert.Equal(new object[] { (byte)7, (byte)30, (byte)3, (byte)5, true, false },
                new object[] { touSwitch.StartTime.Hour, touSwitch.StartTime.Minute, touSwitch.ImportTierIndex, touSwitch.ExportTierIndex, touSwitch.EnableAuxSwitch1, touSwitch.EnableAuxSwitch2 });

            BlockPeriod period = read.TariffSection.ImportBlockPeriod;
            Assert.Equal(ZbDurationMode.Month, period.Duration.Mode);
            Assert.Equal(30, period.Duration.Duration);
            Assert.Equal(ZbTariffResolutionPeriod.OneDay, period.TariffResolutionPeriod);

            Assert.Equal(ZbCurrencyCode.Pound, read.PriceSection.PriceInformation.CurrencyCode);
            Assert.Equal(1234u, read.PriceSection.PriceInformation.StandingCharge);
            Assert.Equal(new uint[] { 1500, 900 }, read.PriceSection.ImportPrice.Prices);
            Assert.Null(read.PriceSection.ExportPrice);
            Assert.Equal(ZbSupplyDisconnectionControl.DisconnectionNotAllowed, read.GeneralSection.SupplyControlInfo.SupplyControl);
        }

        [Fact]
        public void DstConfigurationSurvivesPackAndUnpack()
        {
            var config = new DstConfiguration
            {
                DstSets = new[]
                {
                    new DstDefinition { DstStartTime = new DateTime(2024, 3, 31, 1, 0, 0, DateTimeKind.Utc), DstShift = 60, DstEndTime = new DateTime(2024, 10, 27, 1, 0, 0, DateTimeKind.Utc) },
                },
            };
            var buffer = new byte[64];
            int packed = DstConfiguration.Pack(buffer, 0, config);

            DstConfiguration read;
            Assert.Equal(packed, DstConfiguration.Unpack(buffer, 0, out read));
            Assert.Equal(config.DstSets[0].DstStartTime, read.DstSets[0].DstStartTime);
            Assert.Equal(60, read.DstSets[0].DstShift);
            Assert.Equal(config.DstSets[0].DstEndTime, read.DstSets[0].DstEndTime);
        }

        [Fact]
        public void SectionsThatCannotBeInterpretedThrow()
        {
            var buffer = new byte[1024];
            MeterConfiguration config = TouMeterConfiguration();
            config.TariffSection.TariffInfo = null;
            Assert.Throws<InterpretationException>(() => MeterConfiguration.Pack(buffer, 0, config));

            config = new MeterConfiguration(1) { PriceSection = new PriceSection(Activation, 7) };
            config.PriceSection.PriceInformation = new PriceInformation();
            int packed = MeterConfiguration.Pack(buffer, 0, config);
            // The price section's first subsection id sits after the 9-byte header, the section's type, length,
            // activation time and issuer id (9 + 1 + 2 + 4 + 4).
            buffer[20] = 0x7F;
            MeterConfiguration read;
            Assert.Throws<InterpretationException>(() => MeterConfiguration.Unpack(buffer, 0, out read));
        }
    }
}
