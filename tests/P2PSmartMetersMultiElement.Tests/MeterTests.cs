/*
 * Drives the multi-element smart meter tool through its MainFrame in-process. Meter builds a meter
 * from shipped master data, fills its pages with known values and validates them, and MessageBoxes
 * gathers message-box text so that each test can assert none appeared. The tests save a
 * configuration file and load it into a new frame, append and check its CRC, print a PDF and read
 * its words back, check that defaults do not depend on culture, and edit hybrid tiers on the
 * Tariffscheme panel through its named controls. PdfText is a small reader for the PDFs written
 * here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JalnoDor;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Frames.Configuration;
using P2PSmartMetersMultiElement.PrintConfiguration;
using Xunit;

namespace P2PSmartMetersMultiElement.Tests
{
    public class MeterTests
    {
        [Fact]
        public void AMeterIsAddedFromTheShippedMasterDataWithItsPages()
        {
            using (var boxes = new MessageBoxes())
            {
                // Add returns the meter's tree node; Meter.Data then holds the product selection
                // and the configuration read from the master data.
                var panel = Meter.Add(new MainFrame());

                Assert.Empty(boxes.Texts);
                Assert.Equal(Meter.Product, Meter.Data.selectedproductname);
                Assert.Equal("Version 1", Meter.Data.selectedproductversion);
                Assert.Equal("L115", Meter.Data.selectedproductclem);
                Assert.True(Meter.Data.IsMultiElement);
                Assert.Equal(ZbChargingSchemeType.TOU, Meter.Data.MeterConfig.TariffSection.ImportTariffSchemeElement2.ChargingSchemeType);
                // The meter's tree node reaches every page, the written ones among them.
                var pages = new List<CeweMCPlugIn>();
                // Breadth-first walk: each pass replaces level with the children of every plug-in
                // in it and stops at a level with none, so pages nested at any depth are gathered.
                for (var level = panel.GetChildPlugIns().ToList(); level.Count > 0; level = level.SelectMany(p => p.GetChildPlugIns()).ToList())
                {
                    pages.AddRange(level);
                }
                foreach (var page in new[] { typeof(TariffInformationFrame), typeof(TariffBlockHybidTiersFrame), typeof(CO2InformationFrame),
                                             typeof(PrepaymentInformationFrame), typeof(FCCalenderDefinitionsFrame), typeof(Default_SupplierInformationFrame),
                                             typeof(Default_TariffInformationFrame), typeof(Config_DemandLimitFrame), typeof(Config_PesistenceTimeandLimitsFrame),
                                             typeof(Config_BoostnDiversityFrame), typeof(Config_SetDisplayConfigFrame) })
                {
                    // Each listed page type must occur at least once among the gathered plug-ins.
                    Assert.Contains(pages, p => p.GetType() == page);
                }
            }
        }

        [Fact]
        public void ThePagesValuesAreSavedAndLoadedBack()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                // Configured fills the pages with the test values, and Validate must accept them
                // before anything is saved.
                Assert.True(Meter.Validate(main, Meter.Configured(main)));
                string saved = Path.Combine(Meter.Dir, "saved.J3B"), again = Path.Combine(Meter.Dir, "again.J3B");
                // SaveConfigurationFile is expected to return 0; the CRC line is appended
                // afterwards as a separate step, before the file is loaded again.
                Assert.Equal(0, main.SaveConfigurationFile(saved, Classes.GlobalDataInfo.ProductInfoKey));
                CommonLibrary.AppendCRCToFile(saved);

                // "Load configuration..." of the XML copy into a new meter's pages, saved again from them.
                Assert.True(new MainFrame().PerformUnitTest(Meter.VarFile, saved + ".xml", again + ".xml", Meter.Product));

                Assert.Empty(boxes.Texts);
                // The whole text of the second save, written from the reloaded pages, must match
                // the first, so the round trip neither loses nor alters any value.
                Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
                var data = Meter.Data;
                Assert.Equal("TEST SUPPLIER", data.MeterConfig.SupplierSection.SupplierInformation.SupplierName);
                Assert.Equal(new[] { "E2PEAK" }, data.MeterConfig.TariffSection.ImportTierLabelsElement2.TierLabels);
                Assert.Equal(1, data.MeterConfig.TariffSection.TouDaysMultipleElements.TouDays.Single().TouSwitchesMultiElement.Single().ImportTierIndexElement2);
                Assert.Equal("FC CAL", data.MeterConfig.PrepaymentSection.FcCalendar.CalendarName);
                // Stored as 25075; the print test looks for the same limit as 250.75, with two
                // implied decimals.
                Assert.Equal(25075u, data.MeterConfig.PrepaymentSection.PrepaymentConfiguration.MaximumCreditLimit);
                Assert.True(data.MeterConfig.PrepaymentSection.PrepaymentConfiguration.HaltStandingChargeInEC);
                Assert.Equal(2330u, data.MeterConfig.CO2Section.ImportCO2Info.CO2Value);
                Assert.Equal(12500u, data.DemandLimitConfig.DemandLimit);
                Assert.Equal(30u, data.PTimeConfig.activetime);
                Assert.Equal(5000u, data.LimitsConfig.reconnectloadlimit);
                Assert.Equal(3u, data.BoostConfignSwitchStatusatPDD.boostcount);
                Assert.Equal("Time", data.ConfigDisplay.DisplayConfigParameter.Single().Displayname);
            }
        }

        [Fact]
        public void TheSavedFileCarriesACrcAndAnAlteredOneIsRefused()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                Assert.True(Meter.Validate(main, Meter.Configured(main)));
                string saved = Path.Combine(Meter.Dir, "crc.J3B");
                Assert.Equal(0, main.SaveConfigurationFile(saved, Classes.GlobalDataInfo.ProductInfoKey));
                CommonLibrary.AppendCRCToFile(saved);
                // The freshly written CRC must match before the file is altered.
                Assert.True(CommonLibrary.CheckCRC(saved));

                // "TEST SUPPLIER" is in the configuration's hex; one letter changed.
                File.WriteAllText(saved, File.ReadAllText(saved).Replace("5445535420", "5445535520"));
                // A single changed character is enough for CheckCRC to refuse the file.
                Assert.False(CommonLibrary.CheckCRC(saved));
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void PrintWritesAPdfHoldingTheConfiguredValues()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                Assert.True(Meter.Validate(main, Meter.Configured(main)));
                string pdf = Path.Combine(Meter.Dir, "print.PDF");

                // The PDF is written straight to the path, and 0 is the expected return.
                Assert.Equal(0, new PrintWrapper().SavePDFReportFile(pdf, false));

                string text = PdfText(pdf);
                // Each configured value, including the credit limit with its two decimals, must
                // appear among the extracted words.
                foreach (string value in new[] { "TEST SUPPLIER", "TEST PLAN", "E2PEAK", "TOU CAL", "FC CAL", "250.75" })
                {
                    Assert.Contains(value, text);
                }
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void TheDefaultCo2AndGasValuesAreTheSameUnderACommaDecimalCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma; the original culture is restored in finally so
            // that later tests on this thread are unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var boxes = new MessageBoxes())
                {
                    var main = new MainFrame();
                    Assert.True(Meter.Validate(main, Meter.Configured(main)));
                    var defaults = Meter.Data.DefaultMeterConfig;
                    // These whole numbers are the same as under a point-decimal culture, so the
                    // default strings must not be read with the thread's culture.
                    Assert.Equal(5360u, defaults.CO2Section.ImportCO2Info.CO2Value);
                    Assert.Equal(39600u, defaults.GasMeterSection.CalorificValueConfig.CalorificValue);
                    Assert.Equal(1022640u, defaults.GasMeterSection.ConversionFactorConfig.ConversionFactor);
                    // The CO2 page's default, saved in the configuration file.
                    Assert.Equal(5360u, Meter.Data.DefCO2Config.ImportCO2Info.CO2Value);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void HybridTiersAreEditedOnTheirPanelAndSavedInTheGridsOrder()
        {
            using (var boxes = new MessageBoxes())
            {
                Meter.Add(new MainFrame());
                // No day definitions yet: tiers may be removed.
                Meter.Data.MeterConfig.TariffSection.TouDays = null;
                Meter.Data.MeterConfig.TariffSection.TouDaysMultipleElements = null;
                var scheme = Meter.Shown(new Tariffscheme());
                // Three tiers as loaded from a meter: A with a threshold of 1.5 and prices 1.001 and 2, B and C with one price.
                var period = new BlockPeriod { Duration = new DurationInfo { Mode = ZbDurationMode.Month, Duration = 1, StartTime = new DateTime(2020, 1, 1) } };
                // With ThresholdScalingFactor -3, 1500 is 1.5. BlockThresholdCountForTiers {1, 0,
                // 0} gives A one threshold and therefore two prices, leaving 3000 for B and 4000
                // for C in the flat price matrix.
                Assert.True(scheme.LoadHybridTariff(new HybridBlockThresholds { ThresholdScalingFactor = -3, BlockThresholds = new uint[] { 1500 } }, period,
                    new TierLabelInformation { TierLabels = new[] { "A", "B", "C" } }, new TariffScheme { TierCount = 3, BlockThresholdCountForTiers = new byte[] { 1, 0, 0 } },
                    new PriceMatrix { Prices = new uint[] { 1001, 2000, 3000, 4000 } }));

                // B removed, then a tier D added with a last block of price 5.
                var grid = Meter.Find<DataGridView>(scheme, "grdTierLabelHB");
                // Column 0 of row 1 selects tier B, the row the remove button acts on.
                grid.CurrentCell = grid[0, 1];
                Meter.Click(scheme, "btnRemoveTierHB");
                Meter.Click(scheme, "btnAddNewTierHB");
                Meter.Find<TextBox>(scheme, "txtbxTierLabelHB").Text = "D";
                Meter.Find<CheckBox>(scheme, "chkLastBlockHB").Checked = true;
                // The price 5 is saved as 5000, in the same thousandths as the loaded prices.
                Meter.Find<NumericUpDown>(scheme, "txtbxPriceBlockHB").Value = 5;
                Meter.Click(scheme, "btnAddBlockHB");
                Meter.Click(scheme, "btnSaveTierHB");

                var thresholds = new HybridBlockThresholds();
                var tiers = new TierLabelInformation();
                var prices = new PriceMatrix();
                // SaveHybridTariff fills the fresh objects from the panel's grid, in row order.
                Assert.True(scheme.SaveHybridTariff(thresholds, new BlockPeriod(), tiers, new TariffScheme(), prices, "Import"));
                Assert.Equal(new[] { "A", "C", "D" }, tiers.TierLabels);
                Assert.Equal(new uint[] { 1500 }, thresholds.BlockThresholds);
                // B's 3000 is gone; A keeps its threshold and its two prices, and C's 4000 and D's
                // 5000 follow in grid order.
                Assert.Equal(new uint[] { 1001, 2000, 4000, 5000 }, prices.Prices);
                Assert.Empty(boxes.Texts);
            }
        }

        /// <summary>
        /// The words of a PDF written by PdfSharpCore: each is a string of glyph ids, mapped back to text through the
        /// font's ToUnicode ranges.
        /// </summary>
        static string PdfText(string path)
        {
            // Code page 28591 maps each byte to one char and back, so compressed stream bytes
            // survive the trip through a string.
            var latin1 = Encoding.GetEncoding(28591);
            var streams = new StringBuilder();
            // Singleline lets . cross line breaks, and the lazy .*? stops each match at the first
            // endstream.
            foreach (Match m in Regex.Matches(latin1.GetString(File.ReadAllBytes(path)), @"stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                // Skipping two bytes passes over the zlib header, since DeflateStream reads raw
                // deflate data.
                var deflated = new MemoryStream(latin1.GetBytes(m.Groups[1].Value), 2, m.Groups[1].Value.Length - 2);
                // Streams that are not deflate data throw InvalidDataException and are left out.
                try { streams.Append(new StreamReader(new DeflateStream(deflated, CompressionMode.Decompress), latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            }
            var glyphs = new Dictionary<int, char>();
            // Each ToUnicode range <start><end><unicode> maps consecutive glyph ids to consecutive
            // chars; for example, <0003><0005><0041> gives 3 as A, 4 as B and 5 as C.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]{4})><([0-9A-F]{4})><([0-9A-F]{4})>"))
                for (int g = Convert.ToInt32(m.Groups[1].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); g <= Convert.ToInt32(m.Groups[2].Value, 16); g++, u++)
                    glyphs[g] = (char)u;
            var text = new StringBuilder();
            // Each <hex> Tj operator draws one string whose glyph ids are four hex digits each; a
            // glyph with no mapping throws KeyNotFoundException.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]+)> Tj"))
            {
                for (int i = 0; i < m.Groups[1].Value.Length; i += 4)
                    text.Append(glyphs[Convert.ToInt32(m.Groups[1].Value.Substring(i, 4), 16)]);
                // A space after each string keeps the words apart for the Contains checks.
                text.Append(' ');
            }
            return text.ToString();
        }
    }
}
