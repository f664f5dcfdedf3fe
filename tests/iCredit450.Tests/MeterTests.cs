/*
 * Drives the iCredit450 meter configuration pages end to end in Windows Forms. The checks are
 * adding a meter from master data, the MPAN/MPRN validity-check combo, save/load round trips,
 * culture-independent numbers and PDF printing. The Meter helper supplies the page set, the
 * current configuration data, control lookup by name, a fully configured page set with validation,
 * and a working directory. Every test wraps its work in a MessageBoxes scope and usually asserts
 * that its Texts list is empty, so an unexpected message fails the test. The tests share Meter's
 * static data, so each one reads Meter.Data only after building its own frame.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using iCredit450.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using Xunit;

namespace iCredit450.Tests
{
    public class MeterTests
    {
        [Fact]
        public void AMeterIsAddedFromTheShippedMasterDataWithItsPages()
        {
            using (var boxes = new MessageBoxes())
            {
                // Adding a meter gives a panel whose child pages must come back from
                // GetChildPlugIns in exactly the order listed below.
                var panel = Meter.Add(new MainFrame());

                Assert.Empty(boxes.Texts);
                Assert.Equal("Version 1", Meter.Data.selectedproductversion);
                Assert.Equal("I450", Meter.Data.selectedproductclem);
                Assert.Equal(ZbChargingSchemeType.TOU, Meter.Data.MeterConfig.TariffSection.ImportTariffScheme.ChargingSchemeType);
                Assert.Equal(new JalnoDor.CeweMCPlugIn[] { panel._MeterTariffConfigFrame, panel._SetDefaultMeterTariffFrame, panel._PrepaymentFrame,
                                                          panel._ParameterProfileConfigFrame, panel._DSTConfigFrame, panel._EventsConfigFrame, panel._DemandLimitFrame,
                                                          panel._PesistanceTimeandLimitsFrame, panel._TimeSyncronizationFrame, panel._MPANandMPRNFrame },
                             panel.GetChildPlugIns());
                // Nested frames on the tariff and prepayment pages exist right after the meter is
                // added.
                Assert.NotNull(panel._MeterTariffConfigFrame._TariffBlockHybidTiersFrame);
                Assert.NotNull(panel._PrepaymentFrame._FCCalenderDefinitionsFrame);
            }
        }

        [Fact]
        public void TheServicePointCheckOffersOnlyWhatTheVariableFileAllowsAndIsSaved()
        {
            using (var boxes = new MessageBoxes())
            {
                var mpan = Meter.Add(new MainFrame())._MPANandMPRNFrame;
                var checks = Meter.Find<ComboBox>(mpan, "cmbxValidityChk");
                // The combo offers only validity checks with SPID 0 and 255.
                Assert.Equal(new[] { 0, 255 }, checks.Items.Cast<GBSMMasterData.ServicePointValidity>().Select(v => v.SPID));

                // A saved check the meter supports is shown and saved again; one it does not (2: Australian) is refused.
                var config = new MpanAndMpranConfiguration();
                mpan.LoadConfig(new MpanAndMpranConfiguration { MPANandMPRNvaliditycheck = 255 });
                // The loaded check 255 is in the combo's list, so SaveConfig succeeds and writes
                // 255 into a different configuration object.
                Assert.True(mpan.SaveConfig(config, Meter.Data.ActivationTime, Meter.Data.IssuerId));
                Assert.Equal(255, config.MPANandMPRNvaliditycheck);
                mpan.LoadConfig(new MpanAndMpranConfiguration { MPANandMPRNvaliditycheck = 2 });
                // A null SelectedValue is turned into -1 before the int cast, so the test checks
                // only that 2 did not become the selection. Loading an unsupported value shows no
                // message; the empty Texts check below confirms this.
                Assert.NotEqual(2, (int)(checks.SelectedValue ?? -1));
                Assert.Empty(boxes.Texts);
            }
        }

        [Fact]
        public void ASavedCheckTheMeterDoesNotSupportIsNotSavedAgain()
        {
            using (var boxes = new MessageBoxes())
            {
                var mpan = Meter.Add(new MainFrame())._MPANandMPRNFrame;
                var config = new MpanAndMpranConfiguration { MPANandMPRNvaliditycheck = 2 };
                mpan.LoadConfig(config);

                // When the same object that held the unsupported 2 is saved, SaveConfig returns
                // false, leaves 2 in place and records exactly one message.
                Assert.False(mpan.SaveConfig(config, Meter.Data.ActivationTime, Meter.Data.IssuerId));
                Assert.Equal(2, config.MPANandMPRNvaliditycheck);
                Assert.Single(boxes.Texts);
            }
        }

        [Fact]
        public void ThePagesValuesAreSavedAndLoadedBack()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.Configured(main);
                Assert.True(Meter.Validate(main, panel));
                string saved = Path.Combine(Meter.Dir, "saved.J0B"), again = Path.Combine(Meter.Dir, "again.J0B");
                // A return value of 0 means the configuration file was written. The CRC is
                // appended afterwards, so "saved" on disk includes it.
                Assert.Equal(0, main.SaveConfigurationFile(saved, GlobalDataInfo.ProductInfoKey));
                CommonLibrary.AppendCRCToFile(saved);

                // "Load configuration..." of the XML copy into a new meter's pages, saved again from them.
                Assert.True(new MainFrame().PerformUnitTest(Meter.VarFile, saved + ".xml", again + ".xml", Meter.Product));

                Assert.Empty(boxes.Texts);
                // The test reads both non-XML files, so "again.J0B" must exist and match
                // "saved.J0B" byte for byte, CRC included.
                Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
                var data = Meter.Data;
                Assert.Equal("TEST SUPPLIER", data.MeterConfig.SupplierSection.SupplierInformation.SupplierName);
                Assert.Equal("TEST PLAN", data.MeterConfig.TariffSection.TariffInfo.TariffDescription);
                Assert.Equal(new[] { "PEAK" }, data.MeterConfig.TariffSection.ImportTierLabels.TierLabels);
                Assert.Equal("TOU CAL", data.MeterConfig.TariffSection.TouCalendar.CalendarName);
                // In credit mode the prepayment section is saved on its own (CnVPayGSec): the friendly-credit calendar's name is in it.
                Assert.Contains("46432043414C", File.ReadAllText(again + ".xml"));
                // The validity check set by the configured pages survives the round trip as 255.
                Assert.Equal(255, data.MpanMprnConfig.MPANandMPRNvaliditycheck);
            }
        }
    
        [Fact]
        public void TheDefaultCo2AndTheStandingChargeAreSavedExactlyUnderACommaDecimalCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Changing the thread culture affects every later test on this thread, so the finally
            // block always restores the previous culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var boxes = new MessageBoxes())
                {
                    var main = new MainFrame();
                    var panel = Meter.Configured(main);
                    // Under de-DE the decimal separator is a comma. A value of 1.001 must still be
                    // stored as 1001, in thousandths, and not misread.
                    Meter.Find<NumericUpDown>(panel._MeterTariffConfigFrame._PriceTaxInformationFrame, "ntxtbxstandingcharge").Value = 1.001m;
                    Assert.True(Meter.Validate(main, panel));

                    // The saved standing charge is the whole number 1001. This shows that 1.001
                    // was not rounded or parsed through culture-dependent text.
                    Assert.Equal(1001u, Meter.Data.MeterConfig.PriceSection.PriceInformation.StandingCharge);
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
        public void PrintWritesThePdfReport()
        {
            using (var boxes = new MessageBoxes())
            {
                var main = new MainFrame();
                var panel = Meter.Configured(main);
                Assert.True(Meter.Validate(main, panel));
                string pdf = Path.Combine(Meter.Dir, "print.PDF");
                // The old PDF is deleted first so the "%PDF" check cannot pass on a file left by
                // an earlier run. File.Delete does not throw when the file is absent.
                File.Delete(pdf);

                // The second argument is false, and 0 is the success return. The file must then
                // start with the "%PDF" header.
                Assert.Equal(0, new PrintConfiguration.PrintWrapper().SavePDFReportFile(pdf, false));

                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                Assert.Empty(boxes.Texts);
            }
        }
    }
}
