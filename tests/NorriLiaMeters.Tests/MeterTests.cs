/*
 * Drives the meter configuration plug-in through its MainFrame the way a user would: adding a
 * meter from the master data, entering and validating its pages, saving the .J0B file with its
 * CRC, loading it back and printing. Meter is a test helper that adds, loads, shows and clicks
 * through panels and keeps the current Data, Dir, Product and VarFile. Every test runs inside a
 * MessageBoxes scope and ends by asserting that it collected no texts. Saving writes both the
 * named file and a companion ".xml"; Load reads the ".xml", and the CRC is appended to the named
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Classes;
using NorriLiaMeters.Common.SharedFunctions;
using Xunit;

namespace NorriLiaMeters.Tests
{
    public class MeterTests
    {
        [Fact]
        public void AMeterIsAddedFromTheShippedMasterDataWithItsPages()
        {
            using (var boxes = new MessageBoxes())
            {
                // Adding a meter selects the product's version and clem from the master data and
                // starts the tariff scheme as TOU.
                var panel = Meter.Add(new MainFrame());

                Assert.Empty(boxes.Texts);
                Assert.Equal("Version 3", Meter.Data.selectedproductversion);
                Assert.Equal("L100", Meter.Data.selectedproductclem);
                Assert.Equal(ZbChargingSchemeType.TOU, Meter.Data.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType);
                // The order of the child plug-ins matters, because it is the order in which the
                // frame visits its pages.
                Assert.Equal(new JalnoDor.CeweMCPlugIn[] { panel._MeterTariffConfigFrame, panel._PrepaymentFrame }, panel.GetChildPlugIns());
                Assert.Equal(new JalnoDor.CeweMCPlugIn[] { panel._MeterTariffConfigFrame._TariffInformationFrame, panel._MeterTariffConfigFrame._TariffBlockHybidTiersFrame },
                             panel._MeterTariffConfigFrame.GetChildPlugIns());
                Assert.NotNull(panel._PrepaymentFrame._FCCalenderDefinitionsFrame);
            }
        }

        [Fact]
        public void ThePagesValuesAreSavedAndLoadedBack()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.Add(main);
                // Fills the pages with the values checked after the load: TEST PLAN, tier PEAK,
                // price 20500 and both calendars.
                Meter.EnterPages(panel);

                // Validation must pass before SaveConfigurationFile. A return of 0 from the save
                // means success.
                Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));
                string saved = Path.Combine(Meter.Dir, "saved.J0B"), again = Path.Combine(Meter.Dir, "again.J0B");
                Assert.Equal(0, main.SaveConfigurationFile(saved, GlobalDataInfo.ProductInfoKey));
                // CheckCRC passing confirms the appended CRC matches the saved text.
                CommonLibrary.AppendCRCToFile(saved);
                Assert.True(CommonLibrary.CheckCRC(saved));

                var loaded = Meter.Load(main, saved + ".xml");
                var data = Meter.Data;
                Assert.Equal("TEST PLAN", data.MeterConfig.TariffSection.TariffInfo.TariffDescription);
                Assert.Equal(ZbMeterMode.Prepayment, data.MeterConfig.TariffSection.TariffInfo.MeterMode);
                Assert.Equal(new[] { "PEAK" }, data.MeterConfig.TariffSection.ImportTierLabels.TierLabels);
                Assert.Equal(20500u, data.MeterConfig.PriceSection.ImportPrice.Prices.Single());
                Assert.Equal("TOU CAL", data.MeterConfig.TariffSection.TouCalendar.CalendarName);
                Assert.Equal("FC CAL", data.MeterConfig.PrepaymentSection.FcCalendar.CalendarName);
                // The pages show the loaded values: saved again from them, the file is the same.
                Assert.True(main.ValidateConfiguredData(loaded, GlobalDataInfo.ProductInfoKey));
                Assert.Equal(0, main.SaveConfigurationFile(again, GlobalDataInfo.ProductInfoKey));
                CommonLibrary.AppendCRCToFile(again);
                // Same text, CRC line included, so every loaded value reached the pages and was
                // saved again without change.
                Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));

                // A file saved before the save wrote the DST, time sync, time zone, demand limit, events and supply
                // check sections loads without them, prints, and saves as the meter added: the same file.
                var older = XDocument.Load(saved + ".xml");
                older.Root.Elements("Config").Where(c => new[] { "CnVDSTDates", "CnVDSTBuf", "CnVTimSynArr", "CnVaTmSyncEvtThd", "CnVTimeZone", "CnVaDmLmtCfg", "CnVLogMask", "CnVVldtChk" }
                    .Contains((string)c.Attribute("TagName"))).Remove();
                // The trimmed document overwrites again + ".xml", so the next Load reads the
                // version without those sections.
                older.Save(again + ".xml");
                loaded = Meter.Load(main, again + ".xml");
                Assert.True(main.ValidateConfiguredData(loaded, GlobalDataInfo.ProductInfoKey));
                // Printing must still succeed with the missing sections.
                Assert.Equal(0, new PrintConfiguration.PrintWrapper().SavePDFReportFile(Path.Combine(Meter.Dir, "older.PDF"), false));
                // Byte-for-byte equality with the first save shows that the defaults filled in for
                // the missing sections are the ones a newly added meter holds.
                Assert.Equal(0, main.SaveConfigurationFile(again, GlobalDataInfo.ProductInfoKey));
                CommonLibrary.AppendCRCToFile(again);
                Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
                Assert.Empty(boxes.Texts);
            }
        }
    
        [Fact]
        public void TheDstDemandLimitAndEventsSectionsAreSavedAndLoadedBack()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.Add(main);
                Meter.EnterPages(panel);
                // No page of this plug-in sets them: what the meter holds is saved.
                var dst = new DstDefinition { DstStartTime = new DateTime(2027, 3, 28, 1, 0, 0), DstEndTime = new DateTime(2027, 10, 31, 1, 0, 0), DstShift = 3600 };
                Meter.Data.DSTConfig.DstSets = new[] { dst };
                Meter.Data.DemandLimitConfig.DemandLimit = 12345;
                Meter.Data.DemandLimitConfig.DemandIntegrationPeriod = 900;
                Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));
                string saved = Path.Combine(Meter.Dir, "sections.J0B");
                Assert.Equal(0, main.SaveConfigurationFile(saved, GlobalDataInfo.ProductInfoKey));
                // Taken from EnbaledEventsConfig after the save and compared below with
                // EventsConfig after the load, so the saved events must come back under the loaded
                // property.
                var events = Meter.Data.EnbaledEventsConfig.Events.Select(e => new { e.EventCode, e.LogEvent, e.NotifyHan, e.NotifyWan, e.DisconnectSupply }).ToList();

                Meter.Load(main, saved + ".xml");
                var data = Meter.Data;
                Assert.Equal(new[] { dst.DstStartTime, dst.DstEndTime }, new[] { data.DSTConfig.DstSets.Single().DstStartTime, data.DSTConfig.DstSets.Single().DstEndTime });
                Assert.Equal(3600, data.DSTConfig.DstSets.Single().DstShift);
                Assert.Equal(12345u, data.DemandLimitConfig.DemandLimit);
                Assert.Equal(900, data.DemandLimitConfig.DemandIntegrationPeriod);
                Assert.Equal(events, data.EventsConfig.Events.Select(e => new { e.EventCode, e.LogEvent, e.NotifyHan, e.NotifyWan, e.DisconnectSupply }).ToList());
                // At least one event is logged, so the comparison is not met by a list with every
                // flag false.
                Assert.Contains(events, e => e.LogEvent);
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void ASeasonAddedToLoadedSeasonsIsSavedInDateOrder()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.Add(main);
                Meter.EnterPages(panel);
                Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));
                Calendar calendar = Meter.Data.MeterConfig.TariffSection.TouCalendar;
                // One week using day 1 every day. The seasons start on 1 January and 1 July, and
                // both use that week.
                calendar.Weeks = new[] { new Week { WeekId = 1, MondayId = 1, TuesdayId = 1, WednesdayId = 1, ThursdayId = 1, FridayId = 1, SaturdayId = 1, SundayId = 1 } };
                calendar.Seasons = new[] { new Season { StartDate = new DateInfo { Day = 1, Month = 1 }, WeekId = 1 },
                                           new Season { StartDate = new DateInfo { Day = 1, Month = 7 }, WeekId = 1 } };
                string saved = Path.Combine(Meter.Dir, "seasons.J0B");
                Assert.Equal(0, main.SaveConfigurationFile(saved, GlobalDataInfo.ProductInfoKey));

                var loaded = Meter.Load(main, saved + ".xml");
                // Opens the tariff scheme frame of the loaded panel. The tabs are then switched
                // before the season controls are used.
                var scheme = Meter.Shown(loaded._MeterTariffConfigFrame._TariffBlockHybidTiersFrame);
                Meter.Find<TabControl>(scheme, "TabConImpExp").SelectedTab = (TabPage)Meter.Find<Control>(scheme, "tpCalDefinitions");
                Meter.Find<TabControl>(scheme, "tabCntrlCalDefinitions").SelectedTab = (TabPage)Meter.Find<Control>(scheme, "tabPageSeasonDefinition");
                // Picks the first week id and a start date of 1 April, which falls between the two
                // loaded seasons.
                Meter.Find<ComboBox>(scheme, "cmbxWeekID").SelectedIndex = 0;
                Meter.Find<DateTimePicker>(scheme, "dttmepckrSeasonStrtDte").Value = new DateTime(2027, 4, 1);
                Meter.Click(scheme, "btnAddSeason");

                Assert.True(main.ValidateConfiguredData(loaded, GlobalDataInfo.ProductInfoKey));
                // The new season comes out between the loaded ones by month (1, 4, 7), not
                // appended at the end.
                Assert.Equal(new byte[] { 1, 4, 7 }, Meter.Data.MeterConfig.TariffSection.TouCalendar.Seasons.Select(x => x.StartDate.Month));
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void AVariableFileChosenAgainOnLoadKeepsTheLoadedConfiguration()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.Add(main);
                Meter.EnterPages(panel);
                Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));
                string saved = Path.Combine(Meter.Dir, "chosen.J0B");
                Assert.Equal(0, main.SaveConfigurationFile(saved, GlobalDataInfo.ProductInfoKey));

                // The load dialog: the variable file (TOU, scheme id 1, its only import scheme) chosen twice, then OK.
                GlobalDataInfo.gGlobalData = new GlobalData { IsOperationTypeLoad = true, LoadTariffFileName = saved + ".xml" };
                GlobalDataInfo.GlobalDataDic.Clear();
                var form = new Forms.AddMeterForm(Meter.Product);
                form.Show();
                // Choosing the variable file twice must not reset the configuration read from the
                // loaded file.
                for (int i = 0; i < 2; i++)
                {
                    Assert.True(form.FillVarFileGlobalData(Meter.VarFile, 1));
                    form.FillVarFileGuiData(Path.GetFileName(Meter.VarFile));
                }
                Meter.Click(form, "btnOk");

                Assert.Equal("TEST PLAN", Meter.Data.MeterConfig.TariffSection.TariffInfo.TariffDescription);
                Assert.Empty(boxes.Texts);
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
                var scheme = Meter.Shown(new Frames.Configuration.Tariffscheme());
                // Tiers A (threshold 1.5, prices 1.001 and 2), B and C as loaded from a meter.
                var period = new BlockPeriod { Duration = new DurationInfo { Mode = ZbDurationMode.Month, Duration = 1, StartTime = new DateTime(2020, 1, 1) } };
                // Scaling factor -3 turns 1500 into 1.5 and 1001 into 1.001. Tier A has one
                // threshold and so two prices (1001, 2000); B and C have none and one price each
                // (3000, 4000). That makes four prices.
                Assert.True(scheme.LoadHybridTariff(new HybridBlockThresholds { ThresholdScalingFactor = -3, BlockThresholds = new uint[] { 1500 } }, period,
                    new TierLabelInformation { TierLabels = new[] { "A", "B", "C" } }, new TariffScheme { TierCount = 3, BlockThresholdCountForTiers = new byte[] { 1, 0, 0 } },
                    new PriceMatrix { Prices = new uint[] { 1001, 2000, 3000, 4000 } }));

                // B removed, then a tier D added with a last block of price 5.
                var grid = Meter.Find<DataGridView>(scheme, "grdTierLabelHB");
                // Column 0 of row 1 is tier B.
                grid.CurrentCell = grid[0, 1];
                Meter.Click(scheme, "btnRemoveTierHB");
                Meter.Click(scheme, "btnAddNewTierHB");
                Meter.Find<TextBox>(scheme, "txtbxTierLabelHB").Text = "D";
                Meter.Find<CheckBox>(scheme, "chkLastBlockHB").Checked = true;
                // With the scaling above, price 5 is saved as 5000.
                Meter.Find<NumericUpDown>(scheme, "txtbxPriceBlockHB").Value = 5;
                Meter.Click(scheme, "btnAddBlockHB");
                Meter.Click(scheme, "btnSaveTierHB");

                var thresholds = new HybridBlockThresholds();
                var tiers = new TierLabelInformation();
                var prices = new PriceMatrix();
                Assert.True(scheme.SaveHybridTariff(thresholds, new BlockPeriod(), tiers, new TariffScheme(), prices, "Import"));
                Assert.Equal(new[] { "A", "C", "D" }, tiers.TierLabels);
                // Removing B drops its price 3000. Tier D appends its 5000, giving A, C, D in the
                // grid's order.
                Assert.Equal(new uint[] { 1001, 2000, 4000, 5000 }, prices.Prices);
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void PrintWritesThePdfReport()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                Meter.Add(main);
                string pdf = Path.Combine(Meter.Dir, "print.PDF");
                // The old report is deleted so that the check below reads a file written by this
                // call. File.Delete does nothing if there is no file.
                File.Delete(pdf);

                Assert.Equal(0, new PrintConfiguration.PrintWrapper().SavePDFReportFile(pdf, false));

                // A PDF file begins with the "%PDF" header.
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                Assert.Empty(boxes.Texts);
            }
        }
    }
}
