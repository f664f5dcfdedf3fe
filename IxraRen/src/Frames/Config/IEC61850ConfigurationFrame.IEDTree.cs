/*
 * Builds an in-memory IEC 61850 model from the SCL XML held in xdoc and shows it in the IED tree
 * view. GetTypes reads DataTypeTemplates into three lists: logical node types, data object types
 * and data attribute types. CreateSDO_DA and the CreateDataAttributes* methods then build a data
 * object by looking types up in those lists by name, turning sub-data-objects, struct attributes
 * and arrays into child nodes, with array elements named "[i]". CreateIEDDataSet and
 * CreateIEDReports attach data sets and report controls to a logical node, and getMaxAttributesTag
 * copies capability limits. FillIEDTreeView draws the IED → LD → LN → DO/DA hierarchy. The type
 * lists must be filled before any building step, because those lookups use Single and fail when a
 * type name is missing or repeated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using VelriNex;
using Evnevio.Components;
using System.Net.NetworkInformation;
using BrightIdeasSoftware;
using IxraRen.ResourceFile;
using System.Security.Permissions;
using SevenZip;
using System.Xml.XPath;
using System.Security.Cryptography;
using Microsoft.Win32;
using Spark.Extensions;
using IxraRen.Frames.Config;
using JalnoDor;

namespace IxraRen.Frames.Config
{
    public partial class IEC61850ConfigurationFrame : BaseConfigFrame
    {
        #region IED Treeview and Details

        /// <summary>
        /// Builds the sub-tree of dataObject by walking the children of its DO type template
        /// (doType). A NodeDO child is a sub-data-object: it gets a new node, and the method
        /// recurses with that SDO's own type. A NodeData child is passed to
        /// CreateDataAttributesIEC. Recursion ends when a type has no SDO children, so a DO type
        /// that reaches itself through its SDOs would recurse without end.
        /// </summary>
        private void CreateSDO_DA(Cfg_ConfigurationData AObjCfgData, ConfigurationData.NodeBase dataObject, ConfigurationData.NodeBase doType)
        {
            ConfigurationData.NodeBase[] existingChildren = doType.GetChildNodes();
            foreach (ConfigurationData.NodeBase dataAttribute in existingChildren)
            {
                if (dataAttribute is ConfigurationData.NodeDO)
                {
                    ConfigurationData.NodeBase dataTypeSDO = null;

                    try
                    {
                        // Single throws when no DO type has the SDO's type name, or when several
                        // do. The catch logs the error and continues, so that SDO and everything
                        // below it are left out of the tree and the other children are still
                        // processed.
                        dataTypeSDO = AObjCfgData.FObjIEC61850Data.FobjIEDDetails._dataObjectTypes.Single(dot => dot.Name.Equals((dataAttribute as ConfigurationData.NodeDO).SCL_Type));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("IEC61850ConfigurationFrame", "btnBrowseCIDFile_Click :" + ex.Message);
                        continue;
                    }

                    // Only the name and array size are copied to the instance node. The type stays
                    // on the template, because the type lookup above already resolved it.
                    ConfigurationData.NodeDO newNode = new ConfigurationData.NodeDO(dataAttribute.Name);
                    newNode.SCL_ArraySize = (dataAttribute as ConfigurationData.NodeDO).SCL_ArraySize;
                    dataObject.AddChildNode(newNode);

                    // Example: an SDO with count 3 gets the children "[0]", "[1]" and "[2]". Each
                    // element is expanded from the same SDO type. With a count of 0 (the attribute
                    // missing or not a number), the node itself is expanded.
                    if (newNode.SCL_ArraySize > 0)
                    {
                        for (int i = 0; i < newNode.SCL_ArraySize; i++)
                        {
                            ConfigurationData.NodeDO instNode = new ConfigurationData.NodeDO("[" + i.ToString() + "]");
                            newNode.AddChildNode(instNode);

                            // Each array element records the name of the enclosing data object,
                            // not the name of the SDO node it hangs under.
                            instNode.SCL_UpperDOName = dataObject.Name;

                            CreateSDO_DA(AObjCfgData, instNode, dataTypeSDO);
                        }

                    }
                    else
                    {
                        CreateSDO_DA(AObjCfgData, newNode, dataTypeSDO);
                    }
                }
                // This is a separate if, not an else: a child that is neither NodeDO nor NodeData
                // is skipped with no log entry.
                if (dataAttribute is ConfigurationData.NodeData)
                {
                    CreateDataAttributesIEC(AObjCfgData, dataObject, dataAttribute);
                }
            }
        }

        /// <summary>
        /// Makes an instance of one DA template under dataObject. Type, basic type, FC, trigger
        /// options and array size are copied, and then the attribute's inner structure is expanded
        /// through CreateDataAttributesChildIEC.
        /// </summary>
        private void CreateDataAttributesIEC(Cfg_ConfigurationData AObjCfgData, ConfigurationData.NodeBase dataObject,ConfigurationData.NodeBase dataAttribute)
        {
            (dataAttribute as ConfigurationData.NodeData).SCL_DOName = dataObject.Name;

            // The statement just before this writes the owning DO name into the template attribute
            // itself, so the template keeps the name of the last DO that used it. That name is
            // then copied to the new node.
            ConfigurationData.NodeData newNode = new ConfigurationData.NodeData(dataAttribute.Name);
            newNode.SCL_Type = (dataAttribute as ConfigurationData.NodeData).SCL_Type;
            newNode.SCL_BType = (dataAttribute as ConfigurationData.NodeData).SCL_BType;
            newNode.SCL_DOName = (dataAttribute as ConfigurationData.NodeData).SCL_DOName;
            newNode.SCL_FCDesc = (dataAttribute as ConfigurationData.NodeData).SCL_FCDesc;
            newNode.SCL_TrgOps = (dataAttribute as ConfigurationData.NodeData).SCL_TrgOps;
            newNode.SCL_ArraySize = (dataAttribute as ConfigurationData.NodeData).SCL_ArraySize;

            if (newNode.SCL_ArraySize > 0)
            {
                for (int i = 0; i < newNode.SCL_ArraySize; i++)
                {
                    // Array elements get the type fields but no array size. Each element is
                    // therefore expanded as a single struct, not as another array.
                    ConfigurationData.NodeData child = new ConfigurationData.NodeData("[" + i.ToString() + "]");
                    child.SCL_Type = newNode.SCL_Type;
                    child.SCL_BType = newNode.SCL_BType;
                    child.SCL_DOName = newNode.SCL_DOName;
                    child.SCL_FCDesc = newNode.SCL_FCDesc;
                    child.SCL_TrgOps = newNode.SCL_TrgOps;
                    newNode.AddChildNode(child);
                    CreateDataAttributesChildIEC(AObjCfgData, child);
                }
            }
            else
            {
                CreateDataAttributesChildIEC(AObjCfgData, newNode);
            }

            // The attribute is added to the data object only after its whole sub-tree has been
            // built.
            dataObject.AddChildNode(newNode);
        }
        private void CreateDataAttributesChildIEC(Cfg_ConfigurationData AObjCfgData, ConfigurationData.NodeData dataAttributeInst)
        {
            // Only struct-typed attributes are expanded: those with an SCL_Type whose basic type
            // does not begin with "Enum". CreateDataAttributes rewrites enums as "Enum (Integer)"
            // but keeps their type, so this prefix test stops enum type names from being looked up
            // as DA types. SCL_BType must be set whenever SCL_Type is, or StartsWith is called on
            // null.
            if (!string.IsNullOrEmpty(dataAttributeInst.SCL_Type) && !dataAttributeInst.SCL_BType.StartsWith("Enum"))
            {
                // This Single is not wrapped in try/catch. A missing or repeated DA type name
                // throws to the caller, unlike the SDO lookup in CreateSDO_DA.
                ConfigurationData.NodeBase dttNode = AObjCfgData.FObjIEC61850Data.FobjIEDDetails._dataAttributeTypes.Single(dt => dt.Name.Equals(dataAttributeInst.SCL_Type));
                foreach (ConfigurationData.NodeBase dtNode in dttNode.GetChildNodes())
                {
                    ConfigurationData.NodeData child = new ConfigurationData.NodeData(dtNode.Name);
                    child.SCL_BType = (dtNode as ConfigurationData.NodeData).SCL_BType;
                    child.SCL_ArraySize = (dtNode as ConfigurationData.NodeData).SCL_ArraySize;
                    child.SCL_FCDesc = (dtNode as ConfigurationData.NodeData).SCL_FCDesc;
                    // A BDA with no fc of its own takes the FC of the attribute that contains it.
                    // Example: a BDA inside a DA marked "MX" shows as "[MX]" in the tree.
                    if (child.SCL_FCDesc == null)
                    {
                        child.SCL_FCDesc = dataAttributeInst.SCL_FCDesc;
                    }
                    child.SCL_TrgOps = (dtNode as ConfigurationData.NodeData).SCL_TrgOps;
                    // A TrgOps value of 0 counts as unset and is replaced by the parent's value,
                    // so a BDA can never explicitly clear the trigger options it inherits.
                    if (child.SCL_TrgOps == 0)
                    {
                        child.SCL_TrgOps = dataAttributeInst.SCL_TrgOps;
                    }

                    if (child.SCL_ArraySize > 0)
                    {
                        for (int i = 0; i < child.SCL_ArraySize; i++)
                        {
                            ConfigurationData.NodeData subChild = new ConfigurationData.NodeData("[" + i.ToString() + "]");
                            subChild.SCL_BType = child.SCL_BType;
                            subChild.SCL_FCDesc = child.SCL_FCDesc;
                            subChild.SCL_TrgOps = child.SCL_TrgOps;
                            child.AddChildNode(subChild);
                            // The template dtNode is passed along with the new instance because
                            // the instance copy does not get SCL_Type. Only the template says
                            // whether the member is itself a struct.
                            CreateDataAttributesSubChildIEC(AObjCfgData, dtNode, subChild);
                        }
                    }
                    else
                    {
                        CreateDataAttributesSubChildIEC(AObjCfgData, dtNode, child);
                    }

                    // The member is attached after its array elements or nested members have been
                    // added.
                    dataAttributeInst.AddChildNode(child);
                }
            }
        }

        /// <summary>
        /// Expands one more level of nesting. The type and enum test read the template node
        /// (child), while new members are added to the instance (dataAttributeInstChild). No type
        /// lookup is made from the members created here, so expansion stops at this depth.
        /// </summary>
        private void CreateDataAttributesSubChildIEC(Cfg_ConfigurationData AObjCfgData, ConfigurationData.NodeBase child, ConfigurationData.NodeData dataAttributeInstChild)
        {
            // This is the same struct-only rule as in CreateDataAttributesChildIEC, applied to the
            // template's type and basic type.
            if (!string.IsNullOrEmpty((child as ConfigurationData.NodeData).SCL_Type) && !(child as ConfigurationData.NodeData).SCL_BType.StartsWith("Enum"))
            {
                // As in the method above, a failed or ambiguous lookup throws and is not caught
                // here.
                ConfigurationData.NodeBase dttNode = AObjCfgData.FObjIEC61850Data.FobjIEDDetails._dataAttributeTypes.Single(dt => dt.Name.Equals((child as ConfigurationData.NodeData).SCL_Type));
                foreach (ConfigurationData.NodeBase dtNode in dttNode.GetChildNodes())
                {
                    ConfigurationData.NodeData subChild = new ConfigurationData.NodeData(dtNode.Name);
                    subChild.SCL_BType = (dtNode as ConfigurationData.NodeData).SCL_BType;
                    subChild.SCL_FCDesc = (dtNode as ConfigurationData.NodeData).SCL_FCDesc;
                    // FC and trigger options are inherited from the instance being filled, with
                    // null and 0 meaning unset, as one level up.
                    if (subChild.SCL_FCDesc == null)
                    {
                        subChild.SCL_FCDesc = dataAttributeInstChild.SCL_FCDesc;
                    }
                    subChild.SCL_TrgOps = (dtNode as ConfigurationData.NodeData).SCL_TrgOps;
                    if (subChild.SCL_TrgOps == 0)
                    {
                        subChild.SCL_TrgOps = dataAttributeInstChild.SCL_TrgOps;
                    }

                    if (subChild.SCL_ArraySize > 0)
                    {
                        for (int i = 0; i < subChild.SCL_ArraySize; i++)
                        {
                            // Array elements are added under subChild and get no type fields.
                            ConfigurationData.NodeData instance = new ConfigurationData.NodeData("[" + i.ToString() + "]");
                            subChild.AddChildNode(instance);
                        }
                    }
                    else
                    {
                        // Only a non-array subChild is attached to the instance node here.
                        dataAttributeInstChild.AddChildNode(subChild);
                    }
                }
            }
        }

        /// <summary>
        /// Copies capability limits from the first ConfDataSet, ConfReportControl and
        /// DynAssociation elements anywhere in the document. Elements are matched by local name, so
        /// any XML namespace is accepted. A limit whose element or attribute is missing keeps its
        /// earlier value. A value that is not an integer makes Convert.ToInt32 throw.
        /// </summary>
        private void getMaxAttributesTag(Cfg_ConfigurationData AObjCfgData)
        {
            IEnumerable<XElement> elements;

            // The query is deferred. Count and each ElementAt call run the Descendants scan again.
            elements = from p in xdoc.Descendants() where p.Name.LocalName == "ConfDataSet" select p;

            if (elements != null && elements.Count() != 0)
            {
                // "max" is the number of data sets and "maxAttributes" is the number of attributes
                // allowed. Both are read from the first ConfDataSet element only.
                if (elements.ElementAt(0).Attribute("max") != null)
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.MaxDataSetCount = Convert.ToInt32(elements.ElementAt(0).Attribute("max").Value);
                if (elements.ElementAt(0).Attribute("maxAttributes") != null)
                    AObjCfgData.FObjIEC61850Data.FobjIEDDetails.MaxDAObjectCount = Convert.ToInt32(elements.ElementAt(0).Attribute("maxAttributes").Value);
            }

            elements = (from p in xdoc.Descendants() where p.Name.LocalName == "ConfReportControl" select p);
            if (elements != null && elements.Count() != 0 && elements.ElementAt(0).Attribute("max") != null)
                AObjCfgData.FObjIEC61850Data.FobjIEDDetails.MaxUnbufferedReportCount = Convert.ToInt32(elements.ElementAt(0).Attribute("max").Value);

            // The "max" of DynAssociation is stored as the maximum number of report-enabled
            // clients.
            elements = (from p in xdoc.Descendants() where p.Name.LocalName == "DynAssociation" select (p as XElement));
            if (elements != null && elements.Count() != 0 && elements.ElementAt(0).Attribute("max") != null)
                AObjCfgData.FObjIEC61850Data.FobjIEDDetails.RptEnabledMaxCount = Convert.ToInt32(elements.ElementAt(0).Attribute("max").Value);

        }

        /// <summary>
        /// Fills the three template lists from DataTypeTemplates, using the root element's
        /// namespace for every lookup. This must run before CreateSDO_DA and the
        /// CreateDataAttributes* methods, which search these lists by type id. The document must
        /// have a DataTypeTemplates element under its root: if it does not, the Elements calls
        /// below are made on null.
        /// </summary>
        private void GetTypes(Cfg_ConfigurationData AObjCfgData)
        {
            XNamespace ns = xdoc.Root.Name.Namespace;
            XElement dataTypeTemplates = xdoc.Root.Element(ns + "DataTypeTemplates");

            CreateLogicalNodeTypes(AObjCfgData.FObjIEC61850Data.FobjIEDDetails._nodeTypes, dataTypeTemplates.Elements(ns + "LNodeType"), ns);
            CreateDataObjectTypes(AObjCfgData.FObjIEC61850Data.FobjIEDDetails._dataObjectTypes, dataTypeTemplates.Elements(ns + "DOType"), ns);
            CreateDataAttributeTypes(AObjCfgData.FObjIEC61850Data.FobjIEDDetails._dataAttributeTypes, dataTypeTemplates.Elements(ns + "DAType"), ns);
        }
        /// <summary>
        /// Builds one NodeLN per LNodeType, keyed by its id, with the type's DO entries as
        /// children. An LNodeType with no id attribute throws.
        /// </summary>
        private void CreateLogicalNodeTypes(List<ConfigurationData.NodeBase> list, IEnumerable<XElement> elements, XNamespace ns)
        {
            foreach (XElement element in elements)
            {
                ConfigurationData.NodeLN newNode = new ConfigurationData.NodeLN(element.Attribute("id").Value);
                CreateDataObjects(newNode, element.Elements(ns + "DO"), ns);
                list.Add(newNode);
            }
        }

        /// <summary>
        /// DO entries keep their name and, when present, the DO type id in SCL_Type. That id is
        /// what CreateSDO_DA later resolves through the DO type list.
        /// </summary>
        private void CreateDataObjects(ConfigurationData.NodeBase root, IEnumerable<XElement> elements, XNamespace ns)
        {
            foreach (XElement element in elements)
            {
                ConfigurationData.NodeDO newNode = new ConfigurationData.NodeDO(element.Attribute("name").Value);

                XAttribute attr = element.Attribute("type");
                if (attr != null)
                {
                    newNode.SCL_Type = attr.Value;
                }

                root.AddChildNode(newNode);
            }
        }

        /// <summary>
        /// Builds one NodeDO per DOType id. SDO entries are added first and DA entries after them,
        /// so CreateSDO_DA sees sub-data-objects before attributes.
        /// </summary>
        private void CreateDataObjectTypes(List<ConfigurationData.NodeBase> list, IEnumerable<XElement> elements, XNamespace ns)
        {
            foreach (XElement element in elements)
            {
                ConfigurationData.NodeDO newNode = new ConfigurationData.NodeDO(element.Attribute("id").Value);

                foreach (XElement subDataObject in element.Elements(ns + "SDO"))
                {
                    ConfigurationData.NodeDO newSDONode = new ConfigurationData.NodeDO(subDataObject.Attribute("name").Value);
                    // A count that is missing or fails TryParse leaves 0, so the SDO is treated as
                    // a single instance, not an array.
                    Int32 outValue = 0;
                    if (subDataObject.Attribute("count") != null)
                        Int32.TryParse(subDataObject.Attribute("count").Value, out outValue);
                    newSDONode.SCL_ArraySize = outValue;

                    if (subDataObject.Attribute("type") != null)
                        newSDONode.SCL_Type = subDataObject.Attribute("type").Value;

                    newNode.AddChildNode(newSDONode);
                }
                CreateDataAttributes(newNode, element.Elements(ns + "DA"), ns);
                list.Add(newNode);
            }
        }

        /// <summary>
        /// Builds one NodeData per DAType id, with its BDA members as children. These nodes are
        /// what CreateDataAttributesChildIEC and CreateDataAttributesSubChildIEC look up.
        /// </summary>
        private void CreateDataAttributeTypes(List<ConfigurationData.NodeBase> list, IEnumerable<XElement> elements, XNamespace ns)
        {
            foreach (XElement element in elements)
            {
                ConfigurationData.NodeData newNode = new ConfigurationData.NodeData(element.Attribute("id").Value);
                CreateDataAttributes(newNode, element.Elements(ns + "BDA"), ns);
                list.Add(newNode);
            }
        }

        /// <summary>
        /// Shared by DOType DA entries and DAType BDA entries. Elements with no name attribute are
        /// skipped. When root is a NodeData (a DAType node), members without their own fc or bType
        /// take them from root.
        /// </summary>
        private void CreateDataAttributes(ConfigurationData.NodeBase root, IEnumerable<XElement> elements, XNamespace ns)
        {

            foreach (XElement element in elements)
            {
                if (element.Attribute("name") != null)
                {
                    ConfigurationData.NodeData newNode = new ConfigurationData.NodeData(element.Attribute("name").Value);
                    if (element.Attribute("fc") != null)
                    {
                        newNode.SCL_FCDesc = element.Attribute("fc").Value;
                    }
                    else if (root is ConfigurationData.NodeData)
                    {
                        newNode.SCL_FCDesc = (root as ConfigurationData.NodeData).SCL_FCDesc;
                    }

                    XAttribute attr = element.Attribute("bType");
                    if (attr == null)
                    {
                        // With no bType, the element's Val text is stored as the data value, and
                        // the basic type comes from root when root is a NodeData.
                        XElement xnode = element.Element(ns + "Val");
                        if (xnode != null)
                        {
                            newNode.DataValue = xnode.Value;
                        }

                        if (root is ConfigurationData.NodeData)
                        {
                            newNode.SCL_BType = (root as ConfigurationData.NodeData).SCL_BType;
                        }
                    }
                    else
                    {
                        newNode.SCL_BType = attr.Value;
                        // Only "Struct" attributes that have a type, and enums, keep a type id.
                        // Other basic types get no SCL_Type, so the expansion methods treat them
                        // as leaves.
                        if (newNode.SCL_BType.Equals("Struct") && element.Attribute("type") != null)
                        {
                            newNode.SCL_Type = element.Attribute("type").Value;
                        }
                        else if (newNode.SCL_BType.Equals("Enum"))
                        {
                            // Example: bType="Enum" with type="Beh" gives SCL_BType "Enum
                            // (Integer)" and SCL_Type "Beh". The "Enum" prefix later stops "Beh"
                            // from being looked up as a DA type.
                            newNode.SCL_BType = newNode.SCL_BType + " (Integer)";
                            if (element.Attribute("type") != null)
                            {
                                newNode.SCL_Type = element.Attribute("type").Value;
                            }
                        }
                    }

                    // As for SDOs, a count that is missing or not a number gives array size 0.
                    Int32 outValue = 0;
                    if (element.Attribute("count") != null)
                        Int32.TryParse(element.Attribute("count").Value, out outValue);
                    newNode.SCL_ArraySize = outValue;

                    root.AddChildNode(newNode);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree view from scratch. It first clears the tree, the property list and the
        /// detail view and hides the editing controls, so nothing from a previous IED stays on
        /// screen. If there are no IED details, the tree is left empty.
        /// </summary>
        internal void FillIEDTreeView(Cfg_ConfigurationData AObjCfgData)
        {
            tvIEDView.Nodes.Clear();
            lvIEDProperties.Clear();
            olvIEDDetailView.Items.Clear();

            HideAllEditingControls();

            if (AObjCfgData.FObjIEC61850Data.FobjIEDDetails != null)
            {
                // The root label joins the localized "IED name" string with the IED name. The tag
                // strings set here and below ("IED", "LD", "LNNode" and so on) are how the rest of
                // the frame can tell node kinds apart.
                TreeNode iedNode = tvIEDView.Nodes.Add(Rx_IEC61850.RS_IEDName + " = " + AObjCfgData.FObjIEC61850Data.FobjIEDDetails.IEDName);

                iedNode.ImageIndex = 0;
                iedNode.SelectedImageIndex = 0;
                iedNode.Tag = "IED";
                foreach (ConfigurationData.NodeBase LDnodeBase in AObjCfgData.FObjIEC61850Data.FobjIEDDetails.GetChildNodes())
                {
                    TreeNode LDNode = iedNode.Nodes.Add(LDnodeBase.Name);
                    LDNode.ImageIndex = 1;
                    LDNode.SelectedImageIndex = 1;
                    LDNode.Tag = "LD";
                    // Everything below an LD is added by recursion. The node types decide the icon
                    // and tag.
                    makeTreeIec_dataNode(LDnodeBase, LDNode);
                }

                // Level 2 expands the IED node and each LD node, so logical nodes are visible and
                // their contents stay collapsed.
                ExpandToLevel(tvIEDView.Nodes, 2);
            }
        }

        /// <summary>
        /// Mirrors the model recursively under tn. Each child node gets a TreeNode whose icon and
        /// tag depend on its model type, and then its own children are added.
        /// </summary>
        private void makeTreeIec_dataNode(ConfigurationData.NodeBase nb, TreeNode tn)
        {
            foreach (ConfigurationData.NodeBase nbLN in nb.GetChildNodes())
            {
                string NodeName = nbLN.Name;
                // A data attribute with a non-empty FC shows it in brackets. Example: "stVal" with
                // FC "ST" is shown as "stVal [ST]".
                if (nbLN is ConfigurationData.NodeData && ((nbLN as ConfigurationData.NodeData).SCL_FCDesc != null && (nbLN as ConfigurationData.NodeData).SCL_FCDesc != ""))
                {
                    NodeName = NodeName + " [" + (nbLN as ConfigurationData.NodeData).SCL_FCDesc + "]";
                }

                TreeNode TNLN = tn.Nodes.Add(NodeName);
                if (nbLN is ConfigurationData.NodeLN)
                {
                    TNLN.Tag = "LNNode";
                    TNLN.ImageIndex = 2;
                    TNLN.SelectedImageIndex = 2;
                    // DataSetDicList and ReportLst are read with no null check, so every logical
                    // node reached here must have both set, as CreateIEDDataSet and
                    // CreateIEDReports do.
                    if ((nbLN as ConfigurationData.NodeLN).DataSetDicList.Count > 0)
                    {
                        // Data sets (icon 3) and then reports (icon 5) come before the LN's data
                        // objects in the tree, because the recursive call at the end of the loop
                        // adds the data objects afterwards.
                        foreach (KeyValuePair<string, List<ConfigurationData.FCDA>> kvpDataSet in (nbLN as ConfigurationData.NodeLN).DataSetDicList)
                        {
                            TreeNode TNDataSet = TNLN.Nodes.Add(kvpDataSet.Key);
                            TNDataSet.Tag = "DataSet";
                            TNDataSet.ImageIndex = 3;
                            TNDataSet.SelectedImageIndex = 3;

                            foreach (ConfigurationData.FCDA fc in kvpDataSet.Value)
                            {
                                // Data set members are labelled with the memberName built in
                                // CreateIEDDataSet. They get icon 4 but no tag.
                                TreeNode TNFCDA = TNDataSet.Nodes.Add(fc.memberName);
                                TNFCDA.ImageIndex = 4;
                                TNFCDA.SelectedImageIndex = 4;
                            }
                        }
                    }

                    if ((nbLN as ConfigurationData.NodeLN).ReportLst.Count > 0)
                    {
                        foreach (ConfigurationData.UnbufferedReport unReport in (nbLN as ConfigurationData.NodeLN).ReportLst)
                        {
                            TreeNode TNReport = TNLN.Nodes.Add(unReport.reportName);
                            TNReport.Tag = "UReport";
                            TNReport.ImageIndex = 5;
                            TNReport.SelectedImageIndex = 5;
                        }
                    }
                }
                if (nbLN is ConfigurationData.NodeDO)
                {
                    TNLN.Tag = "DOI";
                    TNLN.ImageIndex = 6;
                    TNLN.SelectedImageIndex = 6;
                }
                // Data attribute nodes get icon 7 and no tag.
                if (nbLN is ConfigurationData.NodeData)
                {
                    TNLN.ImageIndex = 7;
                    TNLN.SelectedImageIndex = 7;
                }

                makeTreeIec_dataNode(nbLN, TNLN);
            }
        }

        /// <summary>
        /// Expands level layers of the tree. Example: level 2 expands the top nodes, calls itself
        /// with 1 on their children to expand them, and then stops when it reaches 0.
        /// </summary>
        private void ExpandToLevel(TreeNodeCollection nodes, int level)
        {
            if (level > 0)
            {
                foreach (TreeNode tn in nodes)
                {
                    tn.Expand();

                    ExpandToLevel(tn.Nodes, level - 1);
                }
            }
        }
        /// <summary>
        /// Replaces the logical node's data sets with those read from the given DataSet elements.
        /// Each element needs a name attribute. Two elements with the same name merge into one
        /// list.
        /// </summary>
        private void CreateIEDDataSet(ConfigurationData.NodeLN LogicalNode, IEnumerable<XElement> elements, XNamespace ns)
        {
            LogicalNode.DataSetDicList = new Dictionary<string, List<ConfigurationData.FCDA>>();

            ConfigurationData.FCDA fcdaMember;

            foreach (XElement element in elements)
            {
                string dsName = element.Attribute("name").Value;
                if (!LogicalNode.DataSetDicList.ContainsKey(dsName))
                {
                    LogicalNode.DataSetDicList.Add(dsName, new List<ConfigurationData.FCDA>());
                }

                foreach (XElement fcda in element.Elements(ns + "FCDA"))
                {
                    XAttribute attrib;
                    fcdaMember = new ConfigurationData.FCDA();

                    attrib = fcda.Attribute("prefix");
                    // A missing FCDA attribute becomes an empty string, so the member name below
                    // can always be built.
                    fcdaMember.prefix = attrib != null ? attrib.Value : "";
                    attrib = fcda.Attribute("lnClass");
                    fcdaMember.lnClass = attrib != null ? attrib.Value : "";
                    attrib = fcda.Attribute("lnInst");
                    fcdaMember.lnInst = attrib != null ? attrib.Value : "";
                    attrib = fcda.Attribute("ldInst");
                    fcdaMember.ldInst = attrib != null ? attrib.Value : "";
                    attrib = fcda.Attribute("doName");
                    fcdaMember.doName = attrib != null ? attrib.Value : "";
                    attrib = fcda.Attribute("daName");
                    fcdaMember.daName = attrib != null ? attrib.Value : "";
                    attrib = fcda.Attribute("fc");
                    fcdaMember.fc = attrib != null ? attrib.Value : "";

                    // Example: LD "LD0", lnClass "MMXU", lnInst "1", fc "MX", doName "TotW" and
                    // daName "mag" give "LD0/MMXU1.MX.TotW.mag". The logical node must already be
                    // attached to its LD, because the prefix comes from LogicalNode.Parent.
                    fcdaMember.memberName = LogicalNode.Parent.Name + "/" +
                        fcdaMember.prefix + fcdaMember.lnClass + fcdaMember.lnInst + "." +
                        fcdaMember.fc + "." + fcdaMember.doName;
                    if (!string.IsNullOrEmpty(fcdaMember.daName))
                    {
                        fcdaMember.memberName = fcdaMember.memberName + "." + fcdaMember.daName;
                    }

                    // List.Contains uses FCDA's Equals, so whether repeated members are dropped
                    // depends on how FCDA defines equality. Inserting at Count adds the member at
                    // the end of the list.
                    if (!LogicalNode.DataSetDicList[dsName].Contains(fcdaMember))
                    {
                        LogicalNode.DataSetDicList[dsName].Insert(LogicalNode.DataSetDicList[dsName].Count, fcdaMember);
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the logical node's report list with one UnbufferedReport per given element.
        /// Every report is stored here, whatever its buffered flag says.
        /// </summary>
        private void CreateIEDReports(Cfg_ConfigurationData AObjCfgData, ConfigurationData.NodeLN LogicalNode, IEnumerable<XElement> elements, XNamespace ns)
        {
            LogicalNode.ReportLst = new List<ConfigurationData.UnbufferedReport>();

            ConfigurationData.UnbufferedReport report;

            foreach (XElement element in elements)
            {
                XAttribute attrib;

                report = new ConfigurationData.UnbufferedReport();

                attrib = element.Attribute("name");
                report.reportName = attrib != null ? attrib.Value : "";
                attrib = element.Attribute("rptID");
                report.reportID = attrib != null ? attrib.Value : "";
                attrib = element.Attribute("datSet");
                report.dataSet = attrib != null ? attrib.Value : "";
                attrib = element.Attribute("buffered");
                // The value counts as true only when it is "true" in any letter case. A missing
                // attribute gives false.
                report.buffered = attrib != null ? attrib.Value.ToLower() == "true" : false;
                attrib = element.Attribute("intgPd");
                // uint.Parse fails on a missing attribute (null) or a non-numeric value. The catch
                // then applies the defaults: intgPd 0, confRev 1, bufTime 0.
                try
                {
                    report.intgPd = uint.Parse(attrib.Value);
                }
                catch
                {
                    report.intgPd = 0;
                }
                attrib = element.Attribute("confRev");
                try
                {
                    report.confRev = uint.Parse(attrib.Value);
                }
                catch
                {
                    report.confRev = 1;
                }
                attrib = element.Attribute("bufTime");
                try
                {
                    report.buffTime = uint.Parse(attrib.Value);
                }
                catch
                {
                    report.buffTime = 0;
                }

                // If there is no TrgOps element, FObjTrgOps is left as the report's constructor
                // set it. If there is one, each missing flag defaults to true, except dupd, which
                // defaults to false.
                XElement trgOps = element.Element(ns + "TrgOps");
                if (trgOps != null)
                {
                    report.FObjTrgOps = new ConfigurationData.TriggerOption();

                    attrib = trgOps.Attribute("dchg");
                    report.FObjTrgOps.dchg = attrib != null ? attrib.Value.ToLower() == "true" : true;
                    attrib = trgOps.Attribute("qchg");
                    report.FObjTrgOps.qchg = attrib != null ? attrib.Value.ToLower() == "true" : true;
                    attrib = trgOps.Attribute("dupd");
                    report.FObjTrgOps.dupd = attrib != null ? attrib.Value.ToLower() == "true" : false;
                    attrib = trgOps.Attribute("period");
                    report.FObjTrgOps.period = attrib != null ? attrib.Value.ToLower() == "true" : true;
                    attrib = trgOps.Attribute("gi");
                    report.FObjTrgOps.gi = attrib != null ? attrib.Value.ToLower() == "true" : true;
                }

                // If there is an OptFields element, each of its four flags defaults to true when
                // its attribute is missing.
                XElement optFields = element.Element(ns + "OptFields");
                if (optFields != null)
                {
                    report.FObjOptFields = new ConfigurationData.OptionalFields();

                    attrib = optFields.Attribute("seqNum");
                    report.FObjOptFields.seqNum = attrib != null ? attrib.Value.ToLower() == "true" : true;
                    attrib = optFields.Attribute("timeStamp");
                    report.FObjOptFields.timeStamp = attrib != null ? attrib.Value.ToLower() == "true" : true;
                    attrib = optFields.Attribute("reasonCode");
                    report.FObjOptFields.reasonCode = attrib != null ? attrib.Value.ToLower() == "true" : true;
                    attrib = optFields.Attribute("dataSet");
                    report.FObjOptFields.dataSet = attrib != null ? attrib.Value.ToLower() == "true" : true;
                }

                XElement rptEnabled = element.Element(ns + "RptEnabled");
                // A missing RptEnabled element or max attribute gives one client. A max that is
                // present is parsed with no try/catch, so a non-numeric value throws from this
                // method.
                if (rptEnabled != null && rptEnabled.Attribute("max") != null)
                {
                    report.enabledClients = uint.Parse(rptEnabled.Attribute("max").Value);
                }
                else
                {
                    report.enabledClients = 1;
                }

                // As with data set members, List.Contains uses UnbufferedReport's equality to
                // decide whether a report is already in the list.
                if (!LogicalNode.ReportLst.Contains(report))
                {
                    LogicalNode.ReportLst.Add(report);
                }
            }
        }
        #endregion
    }
}
