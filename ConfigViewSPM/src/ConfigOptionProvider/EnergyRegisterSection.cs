/*
 * Reads the energy register section of the configuration XML: an integer channel limit, then, for
 * every EnergyClassType child, one EnergyOptionProvider from its attributes and one ChannelOptions
 * per Channel element beneath it. EnergyRegisterSection drives the walk, and the two helper
 * classes each parse a single node. The helpers keep their int.MinValue or empty-string defaults
 * only when a node has no attribute collection. A missing or malformed attribute throws from a
 * helper and stops the whole section from being built.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class EnergyRegisterSection:SectionBase
    {
        #region Properties

        public int MaximumEnergyChannelSupported
        {
            get { return _maximumEnergyChannelSupported; }
        }
        /// <summary>
        /// Returns the list held by the section, not a copy, so changes a caller makes are seen by
        /// every later reader.
        /// </summary>
        public List<EnergyOptionProvider> EnergyClassType
        {
            get { return _energyOptionProvider; }
        }
        public List<ChannelOptions> Channel
        {
            get { return _channelOptions; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// int.MinValue marks that no MaximumEnergyChannelSupported element was found, because any
        /// parsed value replaces it.
        /// </summary>
        private int _maximumEnergyChannelSupported = int.MinValue;
        private List<EnergyOptionProvider> _energyOptionProvider = new List<EnergyOptionProvider>();
        private List<ChannelOptions> _channelOptions = new List<ChannelOptions>();
        #endregion
        #region Constructor
        /// <summary>
        /// Reads the channel limit, then every EnergyClassType and the Channel children under each.
        /// All channels go into one flat list, so which class a channel came from is not kept.
        /// </summary>
        public EnergyRegisterSection(XmlNode sectionNode) : base(sectionNode)
        {
            // The ".//" path looks only inside this section, not across the whole document.
            XmlNode maximumEnergyChannelSupportedNode = sectionNode.SelectSingleNode(".//MaximumEnergyChannelSupported");
            if (maximumEnergyChannelSupportedNode != null)
            {
                _maximumEnergyChannelSupported = int.Parse(maximumEnergyChannelSupportedNode.InnerText.Trim());
            }
            // Without ".//" this matches only direct EnergyClassType children of the section.
            // Class elements nested deeper are skipped, unlike the limit lookup above.
            XmlNodeList energyOptionProviderNodeList = sectionNode.SelectNodes("EnergyClassType");
            foreach (XmlNode energyOptionProviderNode in energyOptionProviderNodeList)
            {
                EnergyOptionProvider temp = new EnergyOptionProvider(energyOptionProviderNode);
                if (temp != null)
                {
                    _energyOptionProvider.Add(temp);
                }
                // Channels are appended in class order, e.g. class A with 2 channels then class B
                // with 3 gives 5 entries, A's first.
                XmlNodeList channelOptionsNodeList = energyOptionProviderNode.SelectNodes("Channel");
                foreach (XmlNode ChannelOptionsNode in channelOptionsNodeList)
                {
                    ChannelOptions temp1 = new ChannelOptions(ChannelOptionsNode);
                    if (temp1 != null)
                    {
                        _channelOptions.Add(temp1);
                    }
                }

            }
        }
        #endregion
    }




    /// <summary>
    /// Holds the numeric Code and the text Description of one energy class, both read from the
    /// EnergyClassType element's attributes.
    /// </summary>
    class EnergyOptionProvider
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

        private int _code = int.MinValue;
        private string _description = string.Empty;
       
        #endregion
        #region Constructor
        public EnergyOptionProvider(XmlNode energyClassTypeNode)
        {
            XmlAttributeCollection attributeList = energyClassTypeNode.Attributes;
            if (attributeList != null)
            {
                // Code must be present and numeric. A missing attribute makes the lookup null and
                // throws NullReferenceException, and non-numeric text throws FormatException.
                _code = int.Parse(attributeList["Code"].InnerText);
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    
        
     
    }
    /// <summary>
    /// Describes one energy channel from a Channel element's attributes. Code stays a string here,
    /// while Index, Annunciator, ModbusBitMask and TypeCategory are parsed to int.
    /// </summary>
    class ChannelOptions
    {
        #region Properties

        public int Index
        {
            get { return _index; }
        }
        public int Annunciator
        {
            get { return _annunciator; }
        }
        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }
        public int ModbusBitMask
        {
            get { return _modbusBitMask; }
        }
        public int TypeCategory
        {
            get { return _typeCategory; }
        }
        #endregion
        #region Data Members

        private int _index = int.MinValue;
        private int _annunciator = int.MinValue;
        private string _code = string.Empty;
        private string _description = string.Empty;
        private int _modbusBitMask = int.MinValue;
        private int _typeCategory = int.MinValue;
        #endregion
        #region Constructor
        /// <summary>
        /// Every listed attribute must be present and the numeric ones must parse; otherwise the
        /// constructor throws and no channel is built.
        /// </summary>
        public ChannelOptions(XmlNode channelNode)
        {
            XmlAttributeCollection attributeList = channelNode.Attributes;
            if (attributeList != null)
            {
                // int.Parse accepts only decimal text here, so a value written in hex form such as
                // "0x10", for example in ModbusBitMask, throws FormatException.
                _index = int.Parse(attributeList["Index"].InnerText);
                _annunciator = int.Parse(attributeList["Annunciator"].InnerText);
                _code = attributeList["Code"].InnerText;
                _description = attributeList["Description"].InnerText;
                _modbusBitMask = int.Parse(attributeList["ModbusBitMask"].InnerText);
                _typeCategory = int.Parse(attributeList["TypeCategory"].InnerText);
            }
        }
        #endregion
    
    }
}
