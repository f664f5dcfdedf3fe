using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// One node of the IEC 61850 model read from an SCL (CID) file: IED, logical device, logical
    /// node, functional constraint, data object or data attribute. Children are kept in the order
    /// they are added.
    /// </summary>
    public class NodeBase
    {
        private readonly List<NodeBase> childNodes = new List<NodeBase>();

        public NodeBase(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public NodeBase Parent { get; set; }

        /// <summary>
        /// SCL type id (lnType of a logical node).
        /// </summary>
        public string TypeId { get; set; }

        /// <summary>
        /// Address text of a ProQ "db" attribute, taken from the desc of its DAI.
        /// </summary>
        public string sAddressProQDB1 { get; set; }

        /// <summary>
        /// Adds the node as a child and makes this node its parent. When a child of that name is
        /// already there, that child is returned and the new node is not added, so a path of
        /// names is built only once.
        /// </summary>
        public NodeBase AddChildNode(NodeBase node)
        {
            NodeBase existing = GetChildNodeByName(node.Name);
            if (existing != null)
            {
                return existing;
            }
            node.Parent = this;
            childNodes.Add(node);
            return node;
        }

        /// <summary>
        /// Lists the node under this one by its name without changing its parent, so the node
        /// keeps its place (and address) in the tree it came from.
        /// </summary>
        public void LinkChildNodeByName(NodeBase node)
        {
            if (GetChildNodeByName(node.Name) == null)
            {
                childNodes.Add(node);
            }
        }

        public NodeBase GetChildNode(int index)
        {
            return childNodes[index];
        }

        public NodeBase GetChildNodeByName(string name)
        {
            return childNodes.FirstOrDefault(child => child.Name == name);
        }

        /// <summary>
        /// Looks for a child of that name, then searches the sub trees in order; null when none
        /// is found.
        /// </summary>
        public NodeBase FindChildNode(string name)
        {
            NodeBase found = GetChildNodeByName(name);
            if (found != null)
            {
                return found;
            }
            foreach (NodeBase child in childNodes)
            {
                found = child.FindChildNode(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public NodeBase[] GetChildNodes()
        {
            return childNodes.ToArray();
        }

        /// <summary>
        /// Sorts the direct children by name; their own children keep their order.
        /// </summary>
        public void SortImmediateChildren()
        {
            childNodes.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
        }

        /// <summary>
        /// The address of the node: the name of its logical node, a '/', then the names below it
        /// joined by '.', e.g. "MMXU1/TotW.mag.f". A node with no logical node above it gives its
        /// names from the top joined by '.'.
        /// </summary>
        public string IecAddress
        {
            get
            {
                List<string> names = new List<string>();
                for (NodeBase node = this; node != null; node = node.Parent)
                {
                    if (node is NodeLN)
                    {
                        names.Reverse();
                        return names.Count == 0 ? node.Name : node.Name + "/" + string.Join(".", names);
                    }
                    if (node is NodeIED)
                    {
                        break;
                    }
                    names.Add(node.Name);
                }
                names.Reverse();
                return string.Join(".", names);
            }
        }
    }

    public class NodeIED : NodeBase
    {
        public NodeIED(string name) : base(name)
        {
        }
    }

    public class NodeLD : NodeBase
    {
        public NodeLD(string name) : base(name)
        {
        }
    }

    /// <summary>
    /// Logical node with its data sets (name to members) and report control blocks.
    /// </summary>
    public class NodeLN : NodeBase
    {
        public NodeLN(string name) : base(name)
        {
            DataSetDicList = new Dictionary<string, List<FCDA>>();
            ReportLst = new List<UnbufferedReport>();
        }

        public string lnClass { get; set; }

        public string prefix { get; set; }

        public string inst { get; set; }

        public Dictionary<string, List<FCDA>> DataSetDicList { get; set; }

        public List<UnbufferedReport> ReportLst { get; set; }
    }

    /// <summary>
    /// Functional constraint (FC) grouping node of the IED view.
    /// </summary>
    public class NodeFC : NodeBase
    {
        public NodeFC(string name) : base(name)
        {
        }
    }

    public class NodeVLM : NodeBase
    {
        public NodeVLM(string name) : base(name)
        {
        }
    }

    public class NodeDO : NodeBase
    {
        public NodeDO(string name) : base(name)
        {
        }

        public string SCL_Type { get; set; }

        public int SCL_ArraySize { get; set; }

        public string SCL_UpperDOName { get; set; }
    }

    /// <summary>
    /// Data attribute with its SCL type information and its value.
    /// </summary>
    public class NodeData : NodeBase
    {
        public NodeData(string name) : base(name)
        {
        }

        public string SCL_Type { get; set; }

        public string SCL_BType { get; set; }

        public string SCL_DOName { get; set; }

        public string SCL_FCDesc { get; set; }

        public int SCL_TrgOps { get; set; }

        public int SCL_ArraySize { get; set; }

        public object DataValue { get; set; }

        public scsm_MMS_TypeEnum DataType { get; set; }

        /// <summary>
        /// The value as text. A text written here is converted to the type of the value held,
        /// and kept as text when it does not convert.
        /// </summary>
        public string StringValue
        {
            get { return DataValue == null ? string.Empty : Convert.ToString(DataValue, CultureInfo.CurrentCulture); }
            set
            {
                if (DataValue == null || DataValue is string)
                {
                    DataValue = value;
                    return;
                }
                try
                {
                    DataValue = DataValue is bool
                        ? (object)(value.ToUpper() == "TRUE")
                        : Convert.ChangeType(value, DataValue.GetType(), CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    DataValue = value;
                }
            }
        }
    }

    /// <summary>
    /// The IED read from the CID file: the root of the logical devices, the data type templates
    /// and the limits of the configuration screen.
    /// </summary>
    public class IEDDetails : NodeIED
    {
        public List<NodeBase> _nodeTypes = new List<NodeBase>();
        public List<NodeBase> _dataObjectTypes = new List<NodeBase>();
        public List<NodeBase> _dataAttributeTypes = new List<NodeBase>();

        public IEDDetails(string name) : base(name)
        {
        }

        public string IEDName { get; set; }

        public string IEDInst { get; set; }

        public string SCLVersion { get; set; }

        public int IEDNameMaxLength { get; set; }

        public string ConfigRevision { get; set; }

        public string ConfigRevisionPath { get; set; }

        public int MaxDataSetCount { get; set; }

        public int MaxDAObjectCount { get; set; }

        public int MaxUnbufferedReportCount { get; set; }

        public int RptEnabledMaxCount { get; set; }
    }

    /// <summary>
    /// One member of a data set. Two members are equal when all their attributes are.
    /// </summary>
    public class FCDA
    {
        public string prefix { get; set; }
        public string lnClass { get; set; }
        public string lnInst { get; set; }
        public string ldInst { get; set; }
        public string doName { get; set; }
        public string daName { get; set; }
        public string fc { get; set; }
        public string memberName { get; set; }

        public override bool Equals(object obj)
        {
            FCDA other = obj as FCDA;
            return other != null && prefix == other.prefix && lnClass == other.lnClass && lnInst == other.lnInst
                && ldInst == other.ldInst && doName == other.doName && daName == other.daName && fc == other.fc;
        }

        public override int GetHashCode()
        {
            return (prefix + "|" + lnClass + "|" + lnInst + "|" + ldInst + "|" + doName + "|" + daName + "|" + fc).GetHashCode();
        }
    }

    /// <summary>
    /// Report control block of a logical node. Two reports are equal when they have the same name.
    /// </summary>
    public class UnbufferedReport
    {
        public string reportName { get; set; }
        public string reportID { get; set; }
        public string dataSet { get; set; }
        public bool buffered { get; set; }
        public uint intgPd { get; set; }
        public uint confRev { get; set; }
        public uint buffTime { get; set; }
        public uint enabledClients { get; set; }
        public TriggerOption FObjTrgOps { get; set; }
        public OptionalFields FObjOptFields { get; set; }

        public override bool Equals(object obj)
        {
            UnbufferedReport other = obj as UnbufferedReport;
            return other != null && reportName == other.reportName;
        }

        public override int GetHashCode()
        {
            return reportName == null ? 0 : reportName.GetHashCode();
        }
    }

    public class TriggerOption
    {
        public bool dchg { get; set; }
        public bool qchg { get; set; }
        public bool dupd { get; set; }
        public bool period { get; set; }
        public bool gi { get; set; }
    }

    public class OptionalFields
    {
        public bool seqNum { get; set; }
        public bool timeStamp { get; set; }
        public bool reasonCode { get; set; }
        public bool dataSet { get; set; }
    }

    /// <summary>
    /// Basic types of data attributes, named as the SCL bType text is turned into by the IEC
    /// 61850 screen (e.g. "VisString255" is VISIBLE_STRING_255).
    /// </summary>
    public enum DataAttributeType
    {
        BOOLEAN,
        INT8,
        INT16,
        INT32,
        INT64,
        INT8U,
        INT16U,
        INT32U,
        FLOAT32,
        FLOAT64,
        ENUMERATED,
        CODEDENUM,
        OCTET_STRING_64,
        VISIBLE_STRING_32,
        VISIBLE_STRING_64,
        VISIBLE_STRING_65,
        VISIBLE_STRING_129,
        VISIBLE_STRING_255,
        UNICODE_STRING_255,
        CONSTRUCTED,
        ENTRY_TIME
    }

    /// <summary>
    /// MMS data types of a value; the numbers are the tags of the MMS Data choice.
    /// </summary>
    public enum scsm_MMS_TypeEnum
    {
        boolean = 3,
        integer = 5,
        unsigned = 6,
        floatingpoint = 7,
        visiblestring = 10,
        mmsString = 16
    }
}
