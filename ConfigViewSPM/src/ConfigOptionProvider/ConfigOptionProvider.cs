/*
 * Loads the product catalogue from an XML file under the plug-in directory. It takes the FileData
 * attribute of the first Data element, decrypts that text with QueryStringModule.Decrypt and
 * parses the result as a second XML document. Every Product element in that document becomes a
 * ProductOptionProvider. Failures after the path check are caught inside the constructor, so the
 * caller still gets an object whose Products list may be partly filled or empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class ConfigOptionProvider
    {

        #region Properties

        internal List<ProductOptionProvider> Products
        {
            get { return _products; }
        }

        #endregion

        #region Data Members

        private List<ProductOptionProvider> _products = new List<ProductOptionProvider>();

        #endregion

        #region Constructor
        public ConfigOptionProvider(string filePath)
        {

            string temppath = filePath;
            string productType = string.Empty;
            string productID = string.Empty;
            string EncryptedData = string.Empty;
            string DecryptedData = string.Empty;

           // A blank or whitespace-only path falls back to the default relative file. filePath
           // itself must be non-null, because Trim runs before the try block and its exception
           // would escape the constructor.
           if(filePath.Trim().Length == 0)
            {
                temppath = @"ConfigOptionProvider/MasterProduct.xml";
            }
            
            try
            {
                XmlDocument productDocument = new XmlDocument();
                // Clearing the resolver stops the loader from fetching external DTDs or entities
                // referenced by the file.
                productDocument.XmlResolver = null;
                try
                {
                    productDocument.Load(Path.Combine(MainFrame.GetPlugInDirectory(), temppath));
                }
                catch (XmlException ex)
                {
                    throw ex;
                }
                
                // If no Data element exists, encryptedNode is null and the next line throws; the
                // outer catch then leaves Products empty.
                XmlNode encryptedNode = productDocument.SelectSingleNode("//Data");
                XmlAttributeCollection attributeList = encryptedNode.Attributes;

                if (attributeList != null)
                {
                   
                    EncryptedData = attributeList["FileData"].InnerText;
                    

                }
              
                DecryptedData = QueryStringModule.Decrypt(EncryptedData);
                XmlDocument DecryptedDocument = new XmlDocument();
                DecryptedDocument.XmlResolver = null;
               
                DecryptedDocument.Load(new StringReader(DecryptedData));
                XmlNodeList productNodeList = DecryptedDocument.SelectNodes("//Product");
                foreach (XmlNode productNode in productNodeList)
                {
                 
                    // Each product is built in its own try block, so one Product element that
                    // fails is skipped while the remaining ones are still added.
                    try
                    {
                        ProductOptionProvider product = new ProductOptionProvider(productNode);
                        _products.Add(product);
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception fnfe)
            {

            }
        }
        #endregion
    }
}
