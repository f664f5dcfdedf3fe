/*
 * Drives the heat-meter plug-in through its frames. It covers adding a meter and checking its page
 * tree, and saving heat parameters and tariff values to a file and loading them back. It also
 * checks culture-independent parsing of a price, the events page's options and the PDF report.
 * Each test wraps its work in a MessageBoxes scope and ends by expecting its Texts to be empty.
 * Values set in combo boxes and numeric fields reach Meter.Data only through
 * ValidateConfiguredData, which every save and print here calls first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using GBHeatMeters.Classes;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using Xunit;

namespace GBHeatMeters.Tests
{
    public class MeterTests
    {
        [Fact]
        public void AMeterIsAddedFromTheShippedMasterDataWithItsPages()
        {
            using (var boxes = new MessageBoxes())
            {
                var panel = Meter.Add(new MainFrame());

                Assert.Empty(boxes.Texts);
                Assert.Equal("Version 1", Meter.Data.selectedproductversion);
                Assert.Equal("H100", Meter.Data.selectedproductclem);
                // Assert.Equal compares the arrays in order, so GetChildPlugIns must return the
                // pages in exactly this order.
                Assert.Equal(new JalnoDor.CeweMCPlugIn[] { panel._MeterTariffConfigFrame, panel._HeatParamConfigFrame, panel._DiagParameterProfileFrame, panel._EventsConfigFrame },
                             panel.GetChildPlugIns());
                var tariff = panel._MeterTariffConfigFrame;
                Assert.Equal(new JalnoDor.CeweMCPlugIn[] { tariff._SupplierInformationFrame, tariff._TariffInformationFrame, tariff._TariffBlockHybidTiersFrame,
                                                          tariff._PriceTaxInformationFrame, tariff._BillingInformationFrame, tariff._CO2InformationFrame,
                                                          tariff._GeneralSupplyDisConInformationFrame },
                             tariff.GetChildPlugIns());
            }
        }

        [Fact]
        public void TheHeatParameterValuesAreSavedAndReadBack()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.WithTariff(main);
                var heat = panel._HeatParamConfigFrame;
                // Traced by the assertions below: index 12 stores ReadInterval 1440, index 1
                // stores FlowCapacity uint.MaxValue and index 4 stores PulseWeightage 1000000.
                Meter.Find<ComboBox>(heat, "cmbxReadInterval").SelectedIndex = 12;
                Meter.Find<ComboBox>(heat, "cmbxFlowCapacity").SelectedIndex = 1;
                Meter.Find<ComboBox>(heat, "cmbxPulseWeightage").SelectedIndex = 4;
                Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));
                string saved = Path.Combine(Meter.Dir, "saved.JH00"), again = Path.Combine(Meter.Dir, "again.JH00");
                Assert.Equal(0, main.SaveConfigurationFile(saved, GlobalDataInfo.ProductInfoKey));
                // The CRC is appended after saving; the second file gets one too, so the two texts
                // can be compared whole.
                CommonLibrary.AppendCRCToFile(saved);

                // Load is given the saved name with ".xml" appended.
                var loaded = Meter.Load(main, saved + ".xml");

                Assert.Equal(1440, Meter.Data.HeatParamConfig.ReadInterval);
                Assert.Equal(uint.MaxValue, Meter.Data.HeatParamConfig.FlowCapacity);
                Assert.Equal(1000000, Meter.Data.HeatParamConfig.PulseWeightage);
                // Not set by this test, so it comes from the configuration WithTariff builds and
                // must survive the round trip too.
                Assert.Equal("HEAT PLAN", Meter.Data.MeterConfig.TariffSection.TariffInfo.TariffDescription);
                Assert.Equal(12, Meter.Find<ComboBox>(loaded._HeatParamConfigFrame, "cmbxReadInterval").SelectedIndex);
                // The pages show what was loaded: saved again from them, the file is the same.
                Assert.True(main.ValidateConfiguredData(loaded, GlobalDataInfo.ProductInfoKey));
                Assert.Equal(0, main.SaveConfigurationFile(again, GlobalDataInfo.ProductInfoKey));
                CommonLibrary.AppendCRCToFile(again);
                // Identical text, CRC included, shows that loading restored every value the save
                // writes.
                Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void TheTariffIsSavedWithTheExactStandingChargeUnderACommaDecimalCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // A comma decimal culture with a space group separator: the CO2 page's default factor must still parse.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                using (var boxes = new MessageBoxes())
                {
                    var main = new MainFrame();
                    var panel = Meter.WithTariff(main);
                    // Traced: 1.001 is expected as 1001, the three decimals scaled by 1000 without
                    // rounding loss.
                    Meter.Find<NumericUpDown>(panel._MeterTariffConfigFrame._PriceTaxInformationFrame, "ntxtbxstandingcharge").Value = 1.001m;
                    Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));

                    Assert.Equal(1001u, Meter.Data.MeterConfig.PriceSection.PriceInformation.StandingCharge);
                    Assert.Empty(boxes.Texts);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TheEventsPageOffersOnlyTheSupportedOptionsAndSavesTheSelection()
        {
            using (var boxes = new MessageBoxes())
            {
                var events = Meter.Add(new MainFrame())._EventsConfigFrame;
                var grid = Meter.Find<DataGridView>(events, "grdvwEventsConfiguration");
                // Columns are looked up by name, so the test does not depend on their order.
                int log = grid.Columns["colEventsLog"].Index, han = grid.Columns["colHANAlarm"].Index;
                // Event 0 is enabled by default; no HAN alarm is supported.
                Assert.Equal(true, grid[log, 0].Value);
                Assert.True(grid[han, 0].ReadOnly);

                // Ticking the all-events box must enable logging for every offered event, which
                // the assertion below limits to codes 0 to 2.
                Meter.Find<CheckBox>(events, "chkbxAllEventLog").Checked = true;
                var config = new NorriLiaMeters.Common.ConfigurationData.EvtConfiguration();
                // A fresh EvtConfiguration receives the page; the activation time and issuer id
                // come from Meter.Data.
                Assert.True(events.SaveConfig(config, Meter.Data.ActivationTime, Meter.Data.IssuerId));

                Assert.Equal(new[] { (ZbEventCode)0, (ZbEventCode)1, (ZbEventCode)2 }, config.Events.Where(e => e.LogEvent).Select(e => e.EventCode).ToArray());
                // The all-log box must set none of the notification, disconnect or warning flags.
                Assert.DoesNotContain(config.Events, e => e.NotifyHan || e.NotifyWan || e.DisconnectSupply || e.Warning);
                Assert.Empty(boxes.Texts);
            }
        }
    
        [Fact]
        public void PrintWritesThePdfReport()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.WithTariff(main);
                // Flow capacity index 1, which the report must print as the page shows it.
                Meter.Find<ComboBox>(panel._HeatParamConfigFrame, "cmbxFlowCapacity").SelectedIndex = 1;
                Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));
                string pdf = Path.Combine(Meter.Dir, "print.PDF");

                // Opened as the Print menu does: with no PDF viewer here, opening fails and the print still returns.
                Assert.Equal(0, new PrintConfiguration.PrintWrapper().SavePDFReportFile(pdf, true));

                // The heat parameters as the page shows them: 1 hour, above 30, 1 kWh per pulse.
                string text = PdfText(pdf);
                // The trailing space in "KWh) 1 " comes from PdfText, which adds a space after
                // every show-text operator.
                foreach (string value in new[] { "Interval 1 Hour", "Greater than 30", "KWh) 1 " })
                {
                    Assert.Contains(value, text);
                }
                Assert.Empty(boxes.Texts);
            }
        }
    
        /// <summary>
        /// The words of a PDF written by PdfSharpCore: each is a string of glyph ids, mapped back to text through the
        /// font's ToUnicode ranges.
        /// </summary>
        static string PdfText(string path)
        {
            // ISO-8859-1 maps every byte to the char of the same value, so compressed stream bytes
            // come back unchanged after the string round trip.
            var latin1 = Encoding.GetEncoding(28591);
            var streams = new StringBuilder();
            // Singleline lets the non-greedy match cross line breaks, one stream body per match.
            foreach (Match m in Regex.Matches(latin1.GetString(File.ReadAllBytes(path)), @"stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                // The first two bytes are the zlib header, which DeflateStream cannot read;
                // anything after the last deflate block is ignored.
                var deflated = new MemoryStream(latin1.GetBytes(m.Groups[1].Value), 2, m.Groups[1].Value.Length - 2);
                // Streams that are not deflate data throw InvalidDataException and contribute
                // nothing.
                try { streams.Append(new StreamReader(new DeflateStream(deflated, CompressionMode.Decompress), latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            }
            var glyphs = new Dictionary<int, char>();
            // Each bfrange <first><last><unicode> fills glyph ids first to last with consecutive
            // chars from unicode on; <0010><0011><0030> gives 0x10 to 0x30 and 0x11 to 0x31.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]{4})><([0-9A-F]{4})><([0-9A-F]{4})>"))
                for (int g = Convert.ToInt32(m.Groups[1].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); g <= Convert.ToInt32(m.Groups[2].Value, 16); g++, u++)
                    glyphs[g] = (char)u;
            var text = new StringBuilder();
            // Glyph ids are four hex digits each inside a Tj operand; the space appended per
            // operand is what separates words in the returned text.
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]+)> Tj"))
            {
                // An id absent from the ToUnicode map throws KeyNotFoundException.
                for (int i = 0; i < m.Groups[1].Value.Length; i += 4)
                    text.Append(glyphs[Convert.ToInt32(m.Groups[1].Value.Substring(i, 4), 16)]);
                text.Append(' ');
            }
            return text.ToString();
        }
    }
}
