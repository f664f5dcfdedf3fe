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
            // The "//" path searches the whole document from its root, so the first matching
            // element in any product or section is taken.
            XmlNode MaximumEnergyChannelsSupportedNode = sectionNode.SelectSingleNode("//MaximumEnergyChannelsSupported");
            if (MaximumEnergyChannelsSupportedNode != null)
            {
                _maximumEnergyChannelsSupported = int.Parse(MaximumEnergyChannelsSupportedNode.InnerText.Trim());
            }
        }
        #endregion
    }
}
