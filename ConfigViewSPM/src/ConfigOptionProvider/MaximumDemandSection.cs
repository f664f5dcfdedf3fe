/*
 * Lists the demand integration periods a maximum-demand section allows. It reads the Period
 * attribute of every DIP element nested under the section's DemandIntegrationPeriod children and
 * keeps them in document order.
 */
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class MaximumDemandSection : SectionBase
    {
        #region Properties

        internal List<MD_DIP> DIPs
        {
            get { return _dIPs; }
        }
        #endregion

        #region Data Members

        private List<MD_DIP> _dIPs = new List<MD_DIP>();
        #endregion
        #region Constructor
        public MaximumDemandSection(XmlNode sectionNode)
            : base(sectionNode)
        {
            // The two-step path matches only DIP elements that are direct children of a
            // DemandIntegrationPeriod, which must itself be a direct child of this section.
            XmlNodeList DIPNodeList = sectionNode.SelectNodes("DemandIntegrationPeriod/DIP");
            foreach (XmlNode DIPNode in DIPNodeList)
            {
                MD_DIP temp = new MD_DIP(DIPNode);
                if (temp != null)
                {
                    _dIPs.Add(temp);
                }
            }
        }
        #endregion
    }
    class MD_DIP
    {
        #region Properties

        public int Period
        {
            get { return _period; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Stays int.MinValue only when the node has no attribute collection.
        /// </summary>
        private int _period = int.MinValue;
        #endregion
        #region Constructor
        public MD_DIP(XmlNode dipNode)
        {
            XmlAttributeCollection attributeList = dipNode.Attributes;
            if (attributeList != null)
            {
                // Period="15" yields 15. A missing Period attribute or non-integer text throws.
                _period = int.Parse(attributeList["Period"].InnerText);
            }
        }
        #endregion
    }
}
