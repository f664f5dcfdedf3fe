using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    /// <summary>
    /// Thie Class is used to extract  Display Flash Option No. , its Name for specific group of Display options. 
    /// </summary>
    internal class DisplayGroup
    {
        /// <summary>
        /// int.MinValue marks a group whose number was never read from XML.
        /// </summary>
        private int _number = int.MinValue;
        /// <summary>
        /// Number
        /// </summary>
        public int Number
        {
            get { return _number; }
        }

        private string _name = string.Empty;
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        private List<DisplayItem> _displayItems = new List<DisplayItem>();
        /// <summary>
        /// DisplayItems
        /// </summary>
        public List<DisplayItem> DisplayItems
        {
            get { return _displayItems; }
        }

        /// <summary>
        ///  Constructor  Initialises the data members and the display items from XML
        /// </summary>
        public DisplayGroup(XmlNode displayGroupNode)
        {
            XmlAttributeCollection attr = displayGroupNode.Attributes;
            // Only element nodes carry attributes; for other node types Number stays int.MinValue
            // and Name stays empty.
            if (attr != null)
            {
                _number = int.Parse(attr["number"].InnerText);
                _name = attr["name"].InnerText;
            }

            // Every child becomes a DisplayItem, including comment and text nodes; those have a
            // null attribute collection and so yield items with sentinel values.
            XmlNodeList nodeList = displayGroupNode.ChildNodes;
            
            foreach (XmlNode displayItemNode in nodeList)
            {
                _displayItems.Add(new DisplayItem(displayItemNode));
            }
        }

    }

    /// <summary>
    /// One display option read from a single XML node; every field keeps its sentinel (int.MinValue
    /// or empty string) when the node has no attribute collection.
    /// </summary>
    internal class DisplayItem
    {
        #region Fields

        private int _number = int.MinValue;
        /// <summary>
        /// Number
        /// </summary>
        public int Number
        {
            get { return _number; }
        }

        private string _name = string.Empty;
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        private string _favSupported = string.Empty;
        /// <summary>
        /// FavSupported
        /// </summary>
        public string FavSupported
        {
            get { return _favSupported; }
        }

        private int _favBitMask = int.MinValue;
        /// <summary>
        /// FavBitMask
        /// </summary>
        public int FavBitMask
        {
            get { return _favBitMask; }
        }
        #endregion

        /// <summary>
        ///  Constructor  Initialises the data members to available from XML
        /// </summary>
        public DisplayItem(XmlNode displayItemNode)
        {
            XmlAttributeCollection attr = displayItemNode.Attributes;
            if (attr != null)
            {
                // A missing attribute makes the indexer return null, so InnerText throws;
                // int.Parse throws on non-numeric text, so one bad option aborts the whole group.
                _number = int.Parse(attr["number"].InnerText);
                _name = attr["name"].InnerText;
                // Kept as raw text; no conversion to bool is done here.
                _favSupported = attr["favSupported"].InnerText;
                _favBitMask = int.Parse(attr["favBitMask"].InnerText);
            }
        }
    }
}
