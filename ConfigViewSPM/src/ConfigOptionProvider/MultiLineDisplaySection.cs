/*
 * Reads the page limits and display groups of a multi-line display section. It reads three
 * optional integers for automatic, manual and favourite pages, then builds one DisplayGroup per
 * direct DisplayGroup child, in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class MultiLineDisplaySection:SectionBase
    {
        #region Properties

        public int MaxFavoritePages
        {
            get { return _maxFavoritePages; }
        }
        public int MaxAutoPages
        {
            get { return _maxAutoPages; }
        }
        public int MaxManualPages
        {
            get { return _maxManualPages; }
        }
        public List<DisplayGroup> DisplayGroups
        {
            get { return _displayGroups; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Each limit stays int.MinValue when its element is absent, which separates an unset limit
        /// from zero.
        /// </summary>
        private int _maxFavoritePages = int.MinValue;
        private int _maxAutoPages = int.MinValue;
        private int _maxManualPages = int.MinValue;
        private List<DisplayGroup> _displayGroups = new List<DisplayGroup>();
        #endregion
        #region Constructor
        public MultiLineDisplaySection(XmlNode sectionNode)
            : base(sectionNode)
        {
            // These lookups check direct children only, unlike the descendant search in
            // DSTDatesSection.
            XmlNode maxAutoPagesNode = sectionNode.SelectSingleNode("MaximumAutoSupported");
            if (maxAutoPagesNode != null)
            {
                // Text such as " 8 " is trimmed and parsed to 8. Empty or non-numeric text throws
                // FormatException and aborts construction of the whole section.
                _maxAutoPages = int.Parse(maxAutoPagesNode.InnerText.Trim());
            }
            XmlNode maxManualPagesNode = sectionNode.SelectSingleNode("MaximumManualSupported");
            if (maxManualPagesNode != null)
            {
                _maxManualPages = int.Parse(maxManualPagesNode.InnerText.Trim());
            }
            XmlNode maxFavoritePagesNode = sectionNode.SelectSingleNode("MaximumFavoriteSupported");
            if (maxFavoritePagesNode != null)
            {
                _maxFavoritePages = int.Parse(maxFavoritePagesNode.InnerText.Trim());
            }

            XmlNodeList displayGroupNodeList = sectionNode.SelectNodes("DisplayGroup");
            foreach (XmlNode displayGroupNode in displayGroupNodeList)
            {
                // Each group is added without a check; if the DisplayGroup constructor throws, the
                // section itself is not created.
                _displayGroups.Add(new DisplayGroup(displayGroupNode));
            }
        }
        #endregion
       
    }
}
