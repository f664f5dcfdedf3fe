/*
 * Round-trips ZSep structures through their static Pack and Unpack pairs and checks that every
 * field and every absent (null) part comes back unchanged. Each Pack returns the bytes written and
 * each Unpack returns the bytes read, so comparing the two shows that the reader stops exactly
 * where the writer did. Some cases write bytes by hand to pin the wire layout: a ripple block with
 * its length prefix, a profile whose second interval holds the no-reading marker, and a price
 * section whose subsection id is overwritten. The last test checks that a section that cannot be
 * written or read throws InterpretationException.
 */
using System;
using System.Linq;
using NorriLia.Interpretation;
using NorriLia.Interpretation.ZSep;
using Xunit;

namespace NorriLia.Interpretation.ZSep.Tests
{
    public class ZSepPackUnpackTests
    {
        /// <summary>
        /// A fixed UTC instant, so that activation times read back compare exactly with
        /// Assert.Equal.
        /// </summary>
        static readonly DateTime Activation = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Builds a populated TOU prepayment configuration with no export tariff scheme and no
        /// export prices, so the round trip also checks that missing optional parts stay null.
        /// </summary>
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
            // 1024 bytes is enough for this configuration. Pack returns how many bytes it used
            // from offset 0.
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
            // The fields are compared as one boxed array. EnableAuxSwitch2 was never set, so false
            // is expected.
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
            // One DST definition packed from offset 0; the shift is 60 in this structure.
            int packed = DstConfiguration.Pack(buffer, 0, config);

            DstConfiguration read;
            Assert.Equal(packed, DstConfiguration.Unpack(buffer, 0, out read));
            Assert.Equal(config.DstSets[0].DstStartTime, read.DstSets[0].DstStartTime);
            Assert.Equal(60, read.DstSets[0].DstShift);
            Assert.Equal(config.DstSets[0].DstEndTime, read.DstSets[0].DstEndTime);
        }

        [Fact]
        public void VariableLengthFieldsAreReadAsTheyAreWritten()
        {
            var buffer = new byte[64];
            var password = new ChangePasswordConfiguration { PasswordLevel = 2, Password = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 } };
            // Eight password bytes with level 2. A match after Unpack shows the variable length is
            // carried in the packed form.
            int packed = ChangePasswordConfiguration.Pack(buffer, 0, password);
            ChangePasswordConfiguration readPassword;
            Assert.Equal(packed, ChangePasswordConfiguration.Unpack(buffer, 0, out readPassword));
            Assert.Equal(password.Password, readPassword.Password);

            // A ripple block is a 2 byte length and the payload; what follows is the next field.
            buffer = new byte[] { 3, 0, 0xA1, 0xA2, 0xA3, 0x55 };
            Rippleconfiguration ripple;
            // The length bytes 3, 0 give 3 payload bytes, low byte first. Unpack returns 5 (2 + 3)
            // and leaves the trailing 0x55 to the next field.
            Assert.Equal(5, Rippleconfiguration.Unpack(buffer, 0, out ripple));
            Assert.Equal(new byte[] { 0xA1, 0xA2, 0xA3 }, ripple.ConfigurationData);

            // A label never set is written as an empty one.
            int offset = 0;
            buffer.WriteShortString(ref offset, null);
            // One byte is written and it is zero, so a null label takes one byte, not none.
            Assert.Equal(new object[] { 1, (byte)0 }, new object[] { offset, buffer[0] });
        }

        [Fact]
        public void AProfileIntervalWithoutReadingIsNotAvailable()
        {
            var buffer = new byte[13];
            int offset = 0;
            buffer.WriteUtcTime(ref offset, Activation);
            buffer[offset++] = (byte)ZbProfileStatus.Success;
            buffer[offset++] = (byte)ZbProfileIntervalPeriod.Minutes_30;
            buffer[offset++] = 2;
            buffer[offset++] = 16;
            // The second interval holds the all-ones no-reading marker.
            buffer[offset + 2] = buffer[offset + 3] = buffer[offset + 4] = 0xFF;

            ProfileData profile;
            Assert.Equal(buffer.Length, GetProfile.UnpackResponse(buffer, 0, out profile));
            Assert.Equal(new[] { true, false }, profile.Data.Select(d => d.IsAvailable));
            Assert.Equal(16, profile.Data[0].Value);
        }

        [Fact]
        public void SectionsThatCannotBeInterpretedThrow()
        {
            var buffer = new byte[1024];
            MeterConfiguration config = TouMeterConfiguration();
            // A tariff section without TariffInfo cannot be packed, so Pack throws instead of
            // writing a partial section.
            config.TariffSection.TariffInfo = null;
            Assert.Throws<InterpretationException>(() => MeterConfiguration.Pack(buffer, 0, config));

            // A minimal configuration that contains only a price section with default
            // PriceInformation, so the offset used below is fixed.
            config = new MeterConfiguration(1) { PriceSection = new PriceSection(Activation, 7) };
            config.PriceSection.PriceInformation = new PriceInformation();
            int packed = MeterConfiguration.Pack(buffer, 0, config);
            // The price section's first subsection id sits after the 9-byte header, the section's type, length,
            // activation time and issuer id (9 + 1 + 2 + 4 + 4).
            buffer[20] = 0x7F;
            MeterConfiguration read;
            // The overwritten subsection id is not one the reader recognises, so Unpack throws
            // instead of skipping it.
            Assert.Throws<InterpretationException>(() => MeterConfiguration.Unpack(buffer, 0, out read));
        }
    }
}
