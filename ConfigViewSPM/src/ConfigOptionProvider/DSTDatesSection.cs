/*
 * Wraps a configuration section and reads one optional integer, MaximumDSTDateSupported, from
 * anywhere beneath the section node.
 */
using System;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class DSTDatesSection:SectionBase
    {
        #region Properties

        public int MaximumDSTDateSupported
        {
            get { return _maximumDSTDateSupported; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Stays int.MinValue when the element is absent, which separates an unset limit from a
        /// real one.
        /// </summary>
        private int _maximumDSTDateSupported = int.MinValue;
        #endregion
        #region Constructor
        public DSTDatesSection(XmlNode sectionNode)
            : base(sectionNode)
        {
            // The ".//" path searches only within this section, so the section's own
            // MaximumDSTDateSupported is used.
            XmlNode MaximumDSTDateSupportedNode = sectionNode.SelectSingleNode(".//MaximumDSTDateSupported");
            if (MaximumDSTDateSupportedNode != null)
            {
                // Whitespace is trimmed before parsing, so " 20 " gives 20. Non-numeric text
                // throws FormatException out of the constructor.
                _maximumDSTDateSupported = int.Parse(MaximumDSTDateSupportedNode.InnerText.Trim());
            }
        }
        #endregion
    }
}
