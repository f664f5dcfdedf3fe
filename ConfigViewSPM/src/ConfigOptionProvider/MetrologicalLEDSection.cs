/*
 * Gathers the flashing options for a metrological LED section. Every direct FlashingOn child
 * becomes a FlasOnOption, kept in document order and exposed through the FlasOnOption property.
 * Unlike the other option types here, each entry keeps all its attributes as raw strings, so no
 * numeric parsing happens.
 */
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class MetrologicalLEDSection : SectionBase
    {
        #region Properties

        public List<FlasOnOption> FlasOnOption
        {
            get { return _flasOnOptions; }
        }
        #endregion
        #region Data Members

        private List<FlasOnOption> _flasOnOptions = new List<FlasOnOption>();
        #endregion
        #region Constructor
        public MetrologicalLEDSection(XmlNode metrologicalLEDNode)
            : base(metrologicalLEDNode)
        {
            XmlNodeList typeNodeList = metrologicalLEDNode.SelectNodes("FlashingOn");
            foreach (XmlNode typeNode in typeNodeList)
            {
                FlasOnOption temp = new FlasOnOption(typeNode);
                if (temp != null)
                {
                    _flasOnOptions.Add(temp);
                }
            }
        }
        #endregion
    }

    class FlasOnOption
    {
        #region Properties

        public string Code
        {
            get { return _code; }
        }

        public string ID
        {
            get { return _ID; }
        }

        public string MaskCode
        {
            get { return _maskCode; }
        }

        public string Description
        {
            get { return _description; }
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Every field starts empty and keeps that value only when the node has no attribute
        /// collection.
        /// </summary>
        private string _code = string.Empty;
        private string _ID = string.Empty;
        private string _maskCode = string.Empty;
        private string _description = string.Empty;
        #endregion

        #region Constructor
        public FlasOnOption(XmlNode typeNode)
        {
            XmlAttributeCollection attributeList = typeNode.Attributes;
            if (attributeList != null)
            {
                // All four attributes (ID, Code, MaskCode and Description) must exist. The first
                // missing one stops construction with an exception, and the caller never receives
                // the object.
                _ID = attributeList["ID"].InnerText;
                _code = attributeList["Code"].InnerText;
                _maskCode = attributeList["MaskCode"].InnerText;
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    }
}
