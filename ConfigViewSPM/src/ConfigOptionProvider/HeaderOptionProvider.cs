/*
 * Reads the tariff-invoke choices of a header node. Each direct TariffInvoke child becomes a
 * TariffInvoke entry with an integer Code and a Description, listed in document order by
 * TariffInvokes.
 */
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class HeaderOptionProvider
    {
        #region Properties

        public List<TariffInvoke> TariffInvokes
        {
        get { return _tariffInvokes; }
        }
        #endregion

        #region Data Members

        private List<TariffInvoke> _tariffInvokes = new List<TariffInvoke>();
        #endregion
        #region Constructor
        public HeaderOptionProvider(XmlNode headerNode)
        {
            // A header with no TariffInvoke children leaves the list empty rather than null.
            XmlNodeList tariffInvokeNodeList = headerNode.SelectNodes("TariffInvoke");
            foreach (XmlNode tariffInvokeNode in tariffInvokeNodeList)
            {
                TariffInvoke temp = new TariffInvoke(tariffInvokeNode);
                if (temp != null)
                {
                    _tariffInvokes.Add(temp);
                }
            }
        }
        #endregion
    }

    class TariffInvoke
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
        /// int.MinValue stands for a Code never read, which happens only when the node has no
        /// attribute collection.
        /// </summary>
        private int _code = int.MinValue;
        private string _description = string.Empty;
        #endregion
        #region Constructor
        public TariffInvoke(XmlNode tariffInvokeNode)
        {
            XmlAttributeCollection attributeList = tariffInvokeNode.Attributes;
            if (attributeList != null)
            {
                // Code must be an integer string such as "3". A missing Code or Description
                // attribute, or non-integer Code text, makes the constructor throw.
                _code = int.Parse(attributeList["Code"].InnerText);
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    }
}
