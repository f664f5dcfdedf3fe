/*
 * Collects the baud-rate choices of a communication section. Each direct ChannelBaudeRate child
 * becomes a BaudRateOption holding an integer Code and a Description, kept in document order in
 * BaudRates.
 */
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class GeneralCommunicationSection:SectionBase
    {
        #region Properties

        public List<BaudRateOption> BaudRates
        {
            get { return _baudRates; }
        }
        #endregion

        #region Data Members

        private List<BaudRateOption> _baudRates = new List<BaudRateOption>();
        #endregion
        #region Constructor
        public GeneralCommunicationSection(XmlNode sectionNode) : base(sectionNode)
        {

            // The element name is matched exactly as spelled, and only direct children of the
            // section are searched; a section without such children leaves the list empty.
            XmlNodeList BaudRateOptionsNodeList = sectionNode.SelectNodes("ChannelBaudeRate");

            foreach (XmlNode baudRateOptionsNode in BaudRateOptionsNodeList)
            {
                BaudRateOption temp = new BaudRateOption(baudRateOptionsNode);
                if (temp != null)
                {
                    _baudRates.Add(temp);
                }
            }
        }
        #endregion

    }

    class BaudRateOption
    {
        #region Properties

        public int Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }
        #endregion

        #region Data Members
        
        /// <summary>
        /// int.MinValue remains only if the node carries no attribute collection.
        /// </summary>
        private int _code = int.MinValue;
        private string _description = string.Empty;
        #endregion
        #region Constructor
        public BaudRateOption(XmlNode baudRateNode)
        {
            XmlAttributeCollection attributeList = baudRateNode.Attributes;
            if (attributeList != null)
            {
                // Both attributes are required: a missing one makes the indexer return null, and
                // reading InnerText then throws. For example, Code="9600" parses to 9600, while
                // Code="9.6k" throws FormatException.
                _code = int.Parse(attributeList["Code"].InnerText);
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    }
}
