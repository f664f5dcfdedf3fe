/*
 * Loads a configuration XML file into the product's GlobalData. It reads the product name and a
 * default-config flag, and only when that name matches the selected product does it fill
 * mXmlFileDatadic with each Config entry's TagName mapped to the bytes decoded from its hex Data.
 * Each call first empties that dictionary and clears Iscorrectxml, so when the file cannot be
 * loaded the caller sees an empty dictionary and Iscorrectxml false. Results are read through
 * GlobalData and the PName, TagName and Data properties.
 */
using System;
using System.Xml;
using NorriLiaMeters.Common.ConfigurationData;
using Spark.Extensions;


namespace iCredit450.Classes
{   
    class ReadXmlConfigurationData
    {
        private GlobalData mGlobalData;
        public ReadXmlConfigurationData(String filePath)
        {
            if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                // Reuses the shared entry; the new GlobalData created in the else branch is not
                // added to GlobalDataDic.
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                mGlobalData = new GlobalData();
            }

            mGlobalData.mXmlFileDatadic.Clear();
            mGlobalData.Iscorrectxml = false;
            

            

            try
            {

                //Find Packet Info
                String FilePath = filePath;
                Int32 FilePathLength = filePath.Trim().Length;
                XmlDocument P_doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                P_doc.XmlResolver = null;
                try
                {
                    // A load failure ends up in the outer catch, leaving the cleared state set
                    // above.
                    P_doc.Load(FilePath);

                }
                catch (XmlException exc)
                {
                    throw exc;
                }
              

                // If several Productinformation nodes exist, the last readable one sets _PName; a
                // node without the productinfo attribute throws inside the try and is skipped.
                foreach (XmlNode node in P_doc.SelectNodes("//Productinformation"))
                {

                    try
                    {
                        XmlAttributeCollection attributeCollection = node.Attributes;
                        if (attributeCollection != null)
                        {
                            _PName = attributeCollection["productinfo"].InnerText;
                        }
                        else { throw new Exception(); }
                    }
                    catch { }

                }

                foreach (XmlNode node in P_doc.SelectNodes("//IsDefaultConfig"))
                {

                    try
                    {
                        XmlAttributeCollection attributeCollection = node.Attributes;
                        if (attributeCollection != null)
                        {
                            // Case-insensitive, so "true" or "True" sets the flag and any other
                            // text clears it; this global flag is set whatever the product name
                            // turns out to be.
                            if (attributeCollection["defaultconfig"].InnerText.ToUpper() == "TRUE")
                            {
                                GlobalDataInfo.blnSetDefaultConfig = true;
                            }
                            else
                            {
                                GlobalDataInfo.blnSetDefaultConfig = false;
                            }
                        }
                        else { throw new Exception(); }
                    }
                    catch { }

                }

                // Compared ignoring case, so "ABC" matches "abc".
                if (PName.ToUpper() == mGlobalData.selectedproductname.ToUpper())
                {
                    mGlobalData.Iscorrectxml = true;
                    //Find Data
                    foreach (XmlNode node in P_doc.SelectNodes("//Config"))
                    {

                        try
                        {
                            XmlAttributeCollection attributeCollection = node.Attributes;
                            if (attributeCollection != null)
                            {
                                _TagName = attributeCollection["TagName"].InnerText;
                                _Data = attributeCollection["Data"].InnerText;
                                // Add throws on a repeated TagName and the catch skips that node,
                                // so the first entry for a tag is the one kept.
                                mGlobalData.mXmlFileDatadic.Add(_TagName, BufferUtils.HexToByteArray(_Data));
                            }
                            else { throw new Exception(); }
                        }
                        catch { }
                    }
                }
                else
                {
                    mGlobalData.Iscorrectxml = false;
                }


            }
            catch
            {
               

            }


        }
        /// <summary>
        /// Field initializers run before the constructor body, so these start empty even though
        /// they are declared after it.
        /// </summary>
        private string _PName = string.Empty;

        private string _TagName = string.Empty;

        private string _Data = string.Empty;

        public string PName { get { return _PName; } }

        public string TagName { get { return _TagName; } }

        public string Data { get { return _Data; } }
        
    }
}
