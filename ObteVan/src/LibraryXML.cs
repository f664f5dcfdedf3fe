/*
 * Reads one setting from an XML file whose Data element carries an encrypted FileData attribute.
 * The attribute is decrypted into a second XML document, and each Path element in it is searched
 * for a child matching the given tag. GetXMLNodeValue wraps libxml and logs exceptions, while
 * libxml swallows its own failures and returns an empty string. ReadTag also stores its trimmed
 * result in the shared _Log field behind Log, so Log holds the last value found.
 */
using System;
using System.Xml;
using Spark.Extensions;

namespace ObteVan
{

   public static class LibraryXML
    {
        static string _Log = string.Empty;
        /// <summary>
        /// Log.
        /// </summary>
        public static string Log
        {
            get { return _Log; }
        }
        public static string GetXMLNodeValue(string AXmlFileName, string AXmltag)
        {
            string ReadXMLNode = "";
            try
            {
                 ReadXMLNode = libxml(AXmlFileName,AXmltag);
            }
            catch (Exception ex1)
            {
                Logger.Log("LibraryXML", "ReadXMLNodeFromTag :" + ex1.Message);
            }
            return ReadXMLNode;
        }

        public static string libxml(string filePath, string xmltag)
        {
            string encryptedXmlString = string.Empty;
            string decryptedXml = string.Empty;
            string xmlnodevalue = string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, DTDs and external entities referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                try
                {
                    doc.Load(filePath);
                }
                catch (XmlException ex)
                {
                    throw ex;
                }

                // If there is no Data element, xmlNode is null and reading Attributes throws; the
                // outer catch then leaves the result empty.
                XmlNode xmlNode = doc.SelectSingleNode("//Data");
                XmlAttributeCollection attributes = xmlNode.Attributes;

                if (attributes != null)
                    encryptedXmlString = attributes["FileData"].InnerText;

                decryptedXml = LibraryEncryptDecrypt.Decrypt(encryptedXmlString);


                XmlDocument docData = new XmlDocument();
                docData.XmlResolver = null;
                docData.Load(new System.IO.StringReader(decryptedXml));

                XmlNodeList productNodes = docData.SelectNodes("//Path");
                // When several Path elements contain the tag, the last match wins because each one
                // overwrites xmlnodevalue.
                foreach (XmlNode productNode in productNodes)
                {
                    try
                    {
                        if (productNode.SelectSingleNode(xmltag) != null)
                            xmlnodevalue = ReadTag(productNode, xmltag);
                    }
                    catch
                    { }
                }
            }
            catch (System.Exception)
            {
            }

            return xmlnodevalue;
        }

        public static string ReadTag(XmlNode productNode, string xmltag)
        {
            string tagValue = string.Empty;
            // A node with no attributes collection throws; inside libxml's loop that exception is
            // swallowed and the node is skipped.
            if (productNode.Attributes != null)
            {
                XmlNode propertyValueNode = productNode.SelectSingleNode(xmltag);
                if (propertyValueNode != null)
                {
                    _Log = propertyValueNode.InnerText.Trim();
                    tagValue = _Log;
                }
            }
            else
            {
               
                throw new Exception();
            }
            return tagValue;
        }
    }
}
