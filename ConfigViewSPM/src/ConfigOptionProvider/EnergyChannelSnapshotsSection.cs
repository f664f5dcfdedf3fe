/*
 * Reads one integer limit on energy channels from a section node of the configuration XML. When
 * the element is absent the limit keeps int.MinValue, so callers can tell it was not set.
 */
using System;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class EnergyChannelSnapshotsSection : SectionBase
    {
        #region Properties

        public int MaximumEnergyChannelsSupported
        {
            get { return _maximumEnergyChannelsSupported; }
        }
        #endregion

        #region Data Members

        private int _maximumEnergyChannelsSupported = int.MinValue;
        #endregion
        #region Constructor
        public EnergyChannelSnapshotsSection(XmlNode sectionNode)
            : base(sectionNode)
        {
            // The ".//" path searches only beneath this section node, so the matching
            // element of this product's section is taken.
            XmlNode MaximumEnergyChannelsSupportedNode = sectionNode.SelectSingleNode(".//MaximumEnergyChannelsSupported");
            if (MaximumEnergyChannelsSupportedNode != null)
            {
                // Trim lets whitespace around the number pass. Non-numeric text throws
                // FormatException and a value beyond the int range throws OverflowException, so
                // the section is not built.
                _maximumEnergyChannelsSupported = int.Parse(MaximumEnergyChannelsSupportedNode.InnerText.Trim());
            }
        }
        #endregion
    }
}
