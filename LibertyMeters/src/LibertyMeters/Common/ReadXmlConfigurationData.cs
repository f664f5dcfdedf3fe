/*
 * Loads a configuration XML file, all within the constructor, into the GlobalData stored under
 * GlobalDataInfo.ProductInfoKey, or into a new one. The product name comes from the
 * Productinformation nodes, or is fixed as "Liberty 150" when FPATSaveTariffFileName is "PP". Only
 * if that name equals selectedproductname are the Config nodes stored: consumer category and type
 * tags go to LoadCategoryInfo, and every other tag is hex-decoded into mXmlFileDatadic. A node
 * that fails is skipped silently, and a failed load sets Iscorrectxml to false.
 */
using System;
using Spark.Extensions;
using System.Xml;
using ObteVan;
using VelriNex;

namespace LibertyMeters.Common
{
    class ReadXmlConfigurationData
    {
        private GlobalData mGlobalData;
        /// <summary>
        /// Product name from the last Productinformation node that has a productinfo attribute; it
        /// stays "" if there is none.
        /// </summary>
        public string PName
        {
            get
            {
                return _PName;
            }
        }
        /// <summary>
        /// After construction, TagName and Data hold the last Config node that was read, with Data
        /// possibly padded.
        /// </summary>
        public string TagName
        {
            get
            {
                return _TagName;
            }
        }
        public string Data
        {
            get
            {
                return _Data;
            }
        }

        private string _PName = string.Empty;
        private string _TagName = string.Empty;
        private string _Data = string.Empty;

        /// <summary>
        /// A null ProductInfoKey makes ContainsKey throw here, before the try, so nothing is
        /// loaded.
        /// </summary>
        public ReadXmlConfigurationData(string filePath)
        {
            if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
            {
                mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            }
            else
            {
                // This new GlobalData is not added to GlobalDataDic and its selectedproductname is
                // null. PName is never null, so in this case Iscorrectxml always ends up false.
                mGlobalData = new GlobalData(); 
            }
            // Both the byte dictionary and LoadCategoryInfo are cleared before each load.
            mGlobalData.mXmlFileDatadic.Clear();
            mGlobalData.LoadCategoryInfo.Clear();
            try
            {
                string strPath = filePath;


                XmlDocument configxmlDoc = new XmlDocument();
                try
                {
                    configxmlDoc.Load(strPath);

                }
                catch (XmlException xmlEx)
                {
                    // A malformed XML file ends up in the outer catch, which swallows it.
                    // Iscorrectxml is then set to false.
                    throw xmlEx;
                }

                // With "PP" the file's own product name is not read, so such a file is accepted
                // only when selectedproductname is exactly "Liberty 150".
                if (VelriNex.GenricClass.Singleton<ObteVan.LibraryCommandLineArguments>.Instance.FPATSaveTariffFileName != "PP")
                {
                    foreach (XmlNode xNodeList in configxmlDoc.SelectNodes("//Productinformation"))
                    {
                        try
                        {
                            XmlAttributeCollection attrCol = xNodeList.Attributes;
                            if (attrCol != null)
                            {
                                // The indexer returns null for a missing attribute, so InnerText
                                // throws and the empty catch skips the node, keeping the previous
                                // _PName.
                                _PName = attrCol["productinfo"].InnerText;
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    _PName = "Liberty 150";
                }
                // A case-sensitive, exact comparison; a name that differs only in case is
                // rejected.
                if (PName == mGlobalData.selectedproductname)
                {
                    mGlobalData.Iscorrectxml = true;
                    foreach (XmlNode xNodeList in configxmlDoc.SelectNodes("//Config"))
                    {
                        try
                        {
                            XmlAttributeCollection attrCol = xNodeList.Attributes;
                            if (attrCol != null)
                            {
                                _TagName = attrCol["TagName"].InnerText;
                                _Data = attrCol["Data"].InnerText;

                                // Odd-length hex gets a leading "0" so that it splits into whole
                                // bytes, e.g. "ABC" becomes "0ABC", two bytes. The
                                // case-insensitive test needs both KEY and DISPLAY in the tag.
                                if (_TagName.ToUpper().Contains("KEY") && _TagName.ToUpper().Contains("DISPLAY"))
                                {
                                    if (_Data.Length % 2 != 0)
                                    {
                                        _Data = "0" + _Data;
                                    }
                                }
                                else if (_TagName.ToUpper().Contains("AUTODISPLAY"))
                                {
                                    if (_Data.Length % 2 != 0)
                                    {
                                        _Data = "0" + _Data;
                                    }
                                }
                                #region LoadCatageories
                                // Contains is case-sensitive here, so "consumercat1" takes the
                                // byte path. Tags other than the twelve listed names, such as
                                // "ConsumerCat7", are stored nowhere.
                                if ((_TagName.Contains("ConsumerCat")) || (_TagName.Contains("ConsumerType")))
                                {
                                    switch (_TagName.ToString())
                                    {
                                        case "ConsumerCat1":
                                            // Add throws on a duplicate key; the inner catch skips
                                            // the repeat, so the first value is kept.
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerCat1", _Data.ToString());
                                            break;
                                        case "ConsumerType1":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerType1", _Data.ToString());
                                            break;
                                        case "ConsumerCat2":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerCat2", _Data.ToString());
                                            break;
                                        case "ConsumerType2":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerType2", _Data.ToString());
                                            break;
                                        case "ConsumerCat3":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerCat3", _Data.ToString());
                                            break;
                                        case "ConsumerType3":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerType3", _Data.ToString());
                                            break;
                                        case "ConsumerCat4":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerCat4", _Data.ToString());
                                            break;
                                        case "ConsumerType4":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerType4", _Data.ToString());
                                            break;
                                        case "ConsumerCat5":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerCat5", _Data.ToString());
                                            break;
                                        case "ConsumerType5":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerType5", _Data.ToString());
                                            break;
                                        case "ConsumerCat6":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerCat6", _Data.ToString());
                                            break;
                                        case "ConsumerType6":
                                            mGlobalData.LoadCategoryInfo.Add("ConsumerType6", _Data.ToString());
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // A repeated TagName throws on Add and is skipped, so
                                    // mXmlFileDatadic keeps the first occurrence.
                                    mGlobalData.mXmlFileDatadic.Add(_TagName, BufferUtils.HexToByteArray(_Data));
                                }
                                #endregion
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    // On a name mismatch both dictionaries stay empty, because they were cleared
                    // before the load.
                    mGlobalData.Iscorrectxml = false;
                }
            }
            catch
            {
                // Reached when Load fails, for a missing file or malformed XML, or when node
                // selection throws; the dictionaries stay empty.
                mGlobalData.Iscorrectxml = false;
            }
        }
    }
}
