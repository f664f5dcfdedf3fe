/*
 * Builds a list of commissioning choices from XML. The constructor takes one node and creates a
 * CommissioningType for each direct Type child, in document order, exposed through the
 * CommissioningType property. Each entry reads an integer Code and a text Description from
 * attributes. A Type element missing either attribute, or with a non-integer Code, makes the
 * constructor throw.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class CommissioningOptionProvider
    {
        #region Properties

        /// <summary>
        /// Returns the provider's own list rather than a copy, so a caller that adds or removes
        /// entries changes the provider's state.
        /// </summary>
        public List<CommissioningType> CommissioningType
        {
            get { return _commissioningType; }
        }

        #endregion

        #region Data Members

        private List<CommissioningType> _commissioningType = new List<CommissioningType>();

        #endregion

        #region Constructor
        public CommissioningOptionProvider(XmlNode commissioningNode)
        {
            XmlNodeList typeNodeList = commissioningNode.SelectNodes("Type");
            foreach (XmlNode typeNode in typeNodeList)
            {
                CommissioningType temp = new CommissioningType(typeNode);
                if (temp != null)
                {
                    _commissioningType.Add(temp);
                }
            }
        }
        #endregion
    }

    class CommissioningType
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
        /// int.MinValue marks a Code that was never read, which happens only when the node has no
        /// attribute collection.
        /// </summary>
        private int _code = int.MinValue;
        private string _description = string.Empty;

        #endregion
        #region Constructor
        public CommissioningType(XmlNode typeNode)
        {
            XmlAttributeCollection attributeList = typeNode.Attributes;
            if (attributeList != null)
            {
                _code = int.Parse(attributeList["Code"].InnerText);
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    }
}
