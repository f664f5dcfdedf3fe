using System.IO;
using System.Linq;
using System.Windows.Forms;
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
                var panel = Meter.Add(new MainFrame());

                Assert.Empty(boxes.Texts);
                Assert.Equal("Version 3", Meter.Data.selectedproductversion);
                Assert.Equal("L100", Meter.Data.selectedproductclem);
                Assert.Equal(ZbChargingSchemeType.TOU, Meter.Data.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType);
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
                var tariff = panel._MeterTariffConfigFrame;
                Meter.Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffDescription").Text = "TEST PLAN";
                Meter.Find<TextBox>(tariff._TariffInformationFrame, "txtbxTariffLabel").Text = "TEST1";
                Meter.Find<ComboBox>(tariff._TariffInformationFrame, "cmbxMeterMode").SelectedValue = (int)ZbMeterMode.Prepayment;
                var scheme = Meter.Shown(tariff._TariffBlockHybidTiersFrame);
                var tiers = Meter.Find<Control>(scheme, "tariffschemeImport");
                Meter.Find<TextBox>(tiers, "txtbxTierLabel").Text = "PEAK";
                Meter.Find<NumericUpDown>(tiers, "txtbxPriceTier").Value = 20.5m;
                Meter.Click(tiers, "btnAddTier");
                Meter.Find<TabControl>(scheme, "TabConImpExp").SelectedTab = (TabPage)Meter.Find<Control>(scheme, "tpCalDefinitions");
                Meter.Find<TextBox>(scheme, "txtbxCalName").Text = "TOU CAL";
                Meter.Click(scheme, "btnAddNewDay");
                Meter.Click(scheme, "btnAddDD");
                Meter.Click(scheme, "btnSaveDay");
                var friendlyCredit = Meter.Shown(panel._PrepaymentFrame._FCCalenderDefinitionsFrame);
                Meter.Find<TextBox>(friendlyCredit, "txtbxCalName").Text = "FC CAL";
                Meter.Click(friendlyCredit, "btnAddNewDay");
                Meter.Click(friendlyCredit, "btnAddDD");
                Meter.Click(friendlyCredit, "btnSaveDay");

                Assert.True(main.ValidateConfiguredData(panel, GlobalDataInfo.ProductInfoKey));
                string saved = Path.Combine(Meter.Dir, "saved.J0B"), again = Path.Combine(Meter.Dir, "again.J0B");
                Assert.Equal(0, main.SaveConfigurationFile(saved, GlobalDataInfo.ProductInfoKey));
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
                Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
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
                File.Delete(pdf);

                Assert.Equal(0, new PrintConfiguration.PrintWrapper().SavePDFReportFile(pdf, false));

                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                Assert.Empty(boxes.Texts);
            }
        }
    }
}
