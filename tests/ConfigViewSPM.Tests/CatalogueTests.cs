/*
 * Checks that a ProductOptionProvider built on one Product node of a catalogue reads the header,
 * commissioning and section limits from that node alone. The same template is filled twice, with 4
 * for product 440 and 8 for product 441. Both go into one XmlDocument, and the provider gets only
 * the second node, so every value it reports must be 8.
 */
using System.Linq;
using System.Xml;
using ConfigViewSPM.ConfigOptionProvider;
using Xunit;

namespace ConfigViewSPM.Tests
{
    /// <summary>The product catalogue as the option provider reads it, one product node at a time.</summary>
    public class CatalogueTests
    {
        /// <summary>
        /// Composite format string: {0} is the product id, repeated in the description. {1} is one
        /// number written into the tariff code, the commissioning code and all five section maxima,
        /// so a single argument tags every value of a product.
        /// </summary>
        private const string Product =
            "<Product Id=\"{0}\" Description=\"Elite {0}\" Identity=\"1\" ProductGroup=\"Elite\">" +
            "<HeaderInformation><TariffInvoke Code=\"{1}\" Description=\"Tariff\" /></HeaderInformation>" +
            "<Commissioning><Type Code=\"{1}\" Description=\"HT4\" /></Commissioning>" +
            "<SectionType Number=\"2\" Description=\"Energy\"><MaximumEnergyChannelSupported>{1}</MaximumEnergyChannelSupported></SectionType>" +
            "<SectionType Number=\"5\" Description=\"Billing\"><MaximumBillingDateSupported>{1}</MaximumBillingDateSupported></SectionType>" +
            "<SectionType Number=\"6\" Description=\"DST\"><MaximumDSTDateSupported>{1}</MaximumDSTDateSupported></SectionType>" +
            "<SectionType Number=\"10\" Description=\"Survey\"><MaximumEnergyParametersSupported>{1}</MaximumEnergyParametersSupported></SectionType>" +
            "<SectionType Number=\"33\" Description=\"Snapshots\"><MaximumEnergyChannelsSupported>{1}</MaximumEnergyChannelsSupported></SectionType>" +
            "</Product>";

        [Fact]
        public void EachProductReadsItsOwnHeaderCommissioningAndSectionLimits()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<Products>" + string.Format(Product, "440", 4) + string.Format(Product, "441", 8) + "</Products>");

            // Index 1 is product 441; a 4 in any assert below would mean that value came from the
            // first product's node.
            ProductOptionProvider second = new ProductOptionProvider(document.SelectNodes("//Product")[1]);

            Assert.Equal(8, second.HeaderOptionProvider.TariffInvokes.Single().Code);
            Assert.Equal(8, second.CommissioningOptionProvider.CommissioningType.Single().Code);
            // Single also fails if the provider built no section of this type, or more than one.
            Assert.Equal(8, second.Sections.OfType<EnergyRegisterSection>().Single().MaximumEnergyChannelSupported);
            Assert.Equal(8, second.Sections.OfType<BillingDatesSection>().Single().MaximumBillingDateSupported);
            Assert.Equal(8, second.Sections.OfType<DSTDatesSection>().Single().MaximumDSTDateSupported);
            Assert.Equal(8, second.Sections.OfType<SurveyDefinitionSection>().Single().MaximumEnergyParametersSupported);
            Assert.Equal(8, second.Sections.OfType<EnergyChannelSnapshotsSection>().Single().MaximumEnergyChannelsSupported);
        }
    }
}
