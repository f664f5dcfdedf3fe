using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    /// <summary>
    /// Configuration section for billing dates.
    /// </summary>
    internal class BillingDatesSection : SectionBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="sectionNode">configuration node</param>
        public BillingDatesSection(XmlNode sectionNode)
            : base(sectionNode)
        {
            // ".//" searches only within sectionNode, so this section's own element is used.
            XmlNode maximumBillingDateSupported = sectionNode.SelectSingleNode(".//MaximumBillingDateSupported");
            if (maximumBillingDateSupported != null)
            {
                // Surrounding whitespace is allowed. Empty or non-numeric text makes int.Parse
                // throw.
                _maximumBillingDateSupported = int.Parse(maximumBillingDateSupported.InnerText.Trim());
            }
        }

        /// <summary>
        /// Maximum Billing date supported
        /// </summary>
        public int MaximumBillingDateSupported
        {
            get { return _maximumBillingDateSupported; }
        }

        /// <summary>
        /// int.MinValue remains when the element is absent, marking "not configured".
        /// </summary>
        private int _maximumBillingDateSupported = int.MinValue;

    }
}
