using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteVan;
using VelriNex;
using VelriNex.ConfigurationData;
using IxraRen.ResourceFile;

namespace IxraRen.Forms.IEC61850
{
    /// <summary>
    /// Adds a data set to a logical node of the loaded CID file, or edits one, in the configuration's IED details.
    /// FSelectedNode is the IEC 61850 screen's tree node: the logical node when adding (its parent names the
    /// logical device), the data set when editing (parent the logical node, grandparent the logical device). The
    /// members are picked from the IED view (logical device, logical node, functional constraint, data object,
    /// attribute) and kept as FCDA entries named as the screen names them when it reads a file. OK applies the
    /// checks the screen applies to a loaded file (name alphanumeric and within RS_DataSetNameMaxLength) and the
    /// IED's limits (MaxDataSetCount data sets, MaxDAObjectCount members each); a renamed data set is renamed in
    /// the reports of its logical node too.
    /// </summary>
    public partial class IEC61850DataSetEditior : Form
    {
        private Cfg_ConfigurationData _configurationData;
        private NodeLN _logicalNode;
        private string _logicalDeviceName;
        private string _oldDataSetName;
        private List<FCDA> _members = new List<FCDA>();

        public bool FIsAddDataSet;

        public TreeNode FSelectedNode;

        public IEC61850DataSetEditior(Cfg_ConfigurationData aConfigurationData)
        {
            _configurationData = aConfigurationData;
            InitializeComponent();
        }

        private IEDDetails Details
        {
            get { return _configurationData.FObjIEC61850Data.FobjIEDDetails; }
        }

        private void IEC61850DataSetEditior_Load(object sender, EventArgs e)
        {
            TreeNode lnTreeNode = FIsAddDataSet ? FSelectedNode : FSelectedNode.Parent;
            _logicalDeviceName = lnTreeNode.Parent.Text;
            _logicalNode = Details.GetChildNodeByName(_logicalDeviceName).GetChildNodeByName(lnTreeNode.Text) as NodeLN;
            txtBxDataSetName.MaxLength = Convert.ToInt32(Rx_IEC61850.RS_DataSetNameMaxLength);
            if (!FIsAddDataSet)
            {
                _oldDataSetName = FSelectedNode.Text;
                txtBxDataSetName.Text = _oldDataSetName;
                _members.AddRange(_logicalNode.DataSetDicList[_oldDataSetName]);
            }
            Text = FIsAddDataSet ? Rx_IEC61850.RS_AddDataSet : Rx_IEC61850.RS_EditDataSet;

            // The IED view groups the attributes of each logical node by functional constraint.
            NodeBase view = _configurationData.FObjIEC61850Data.FObjIEDView;
            NodeBase viewDevice = view == null ? null : view.GetChildNodeByName(_logicalDeviceName);
            if (viewDevice != null)
            {
                foreach (NodeBase logicalNode in viewDevice.GetChildNodes())
                {
                    AddTreeNode(tvDataAttributes.Nodes, logicalNode);
                }
            }
            RefreshMembers();
        }

        private static void AddTreeNode(TreeNodeCollection aNodes, NodeBase aNode)
        {
            TreeNode treeNode = aNodes.Add(aNode.Name);
            treeNode.Tag = aNode;
            foreach (NodeBase child in aNode.GetChildNodes())
            {
                AddTreeNode(treeNode.Nodes, child);
            }
        }

        /// <summary>
        /// The member a tree node stands for: a data object or attribute below a functional constraint (null above).
        /// For example MMXU1 / MX / TotW / mag of device LD0 gives ldInst LD0, lnClass MMXU, lnInst 1, fc MX,
        /// doName TotW and daName mag.
        /// </summary>
        private FCDA MemberOf(TreeNode aTreeNode)
        {
            List<TreeNode> path = new List<TreeNode>();
            for (TreeNode node = aTreeNode; node != null; node = node.Parent)
            {
                path.Insert(0, node);
            }
            // Path: logical node, functional constraint, data object(s), attributes.
            if (path.Count < 3)
            {
                return null;
            }
            NodeLN logicalNode = Details.GetChildNodeByName(_logicalDeviceName).GetChildNodeByName(path[0].Text) as NodeLN;
            List<string> doNames = new List<string>();
            List<string> daNames = new List<string>();
            for (int i = 2; i < path.Count; i++)
            {
                if (path[i].Tag is NodeData || daNames.Count > 0)
                {
                    daNames.Add(path[i].Text);
                }
                else
                {
                    doNames.Add(path[i].Text);
                }
            }
            FCDA member = new FCDA();
            member.ldInst = _logicalDeviceName;
            member.prefix = logicalNode == null ? "" : logicalNode.prefix;
            member.lnClass = logicalNode == null ? path[0].Text : logicalNode.lnClass;
            member.lnInst = logicalNode == null ? "" : logicalNode.inst;
            member.fc = path[1].Text;
            member.doName = string.Join(".", doNames.ToArray());
            member.daName = string.Join(".", daNames.ToArray());
            member.memberName = _logicalDeviceName + "/" + member.prefix + member.lnClass + member.lnInst + "." + member.fc + "." + member.doName;
            if (!string.IsNullOrEmpty(member.daName))
            {
                member.memberName = member.memberName + "." + member.daName;
            }
            return member;
        }

        private void RefreshMembers()
        {
            lstDataSetMembers.Items.Clear();
            foreach (FCDA member in _members)
            {
                lstDataSetMembers.Items.Add(member.memberName);
            }
            lblMemberCount.Text = _members.Count + " / " + Details.MaxDAObjectCount;
        }

        private void btnAddMember_Click(object sender, EventArgs e)
        {
            if (tvDataAttributes.SelectedNode == null)
            {
                return;
            }
            FCDA member = MemberOf(tvDataAttributes.SelectedNode);
            if (member == null || _members.Contains(member))
            {
                return;
            }
            if (_members.Count >= Details.MaxDAObjectCount)
            {
                MessageBox.Show("The data set holds the maximum number of members (" + Details.MaxDAObjectCount + ").");
                return;
            }
            _members.Add(member);
            RefreshMembers();
        }

        private void btnRemoveMember_Click(object sender, EventArgs e)
        {
            if (lstDataSetMembers.SelectedIndex < 0)
            {
                return;
            }
            _members.RemoveAt(lstDataSetMembers.SelectedIndex);
            RefreshMembers();
        }

        private void txtBxDataSetName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtBxDataSetName.Text.Trim();
            if (name.Length == 0 || _members.Count == 0)
            {
                MessageBox.Show(Rx_IEC61850.RS_MSG_AllFieldsMandatory);
                return;
            }
            if (!CommonLibrary.IsAlphaNumericValue(name) || name.Length > Convert.ToInt32(Rx_IEC61850.RS_DataSetNameMaxLength))
            {
                MessageBox.Show(Rx_IEC61850.RS_MSG_DFieldInvalid);
                return;
            }
            if (name != _oldDataSetName && _logicalNode.DataSetDicList.Keys.Any(key => key.ToUpper() == name.ToUpper() && key != _oldDataSetName))
            {
                MessageBox.Show("A data set named " + name + " already exists.");
                return;
            }
            if (FIsAddDataSet)
            {
                int dataSetCount = Details.GetChildNodes().SelectMany(device => device.GetChildNodes()).OfType<NodeLN>().Sum(node => node.DataSetDicList.Count);
                if (dataSetCount >= Details.MaxDataSetCount)
                {
                    MessageBox.Show("The IED holds the maximum number of data sets (" + Details.MaxDataSetCount + ").");
                    return;
                }
            }
            else
            {
                _logicalNode.DataSetDicList.Remove(_oldDataSetName);
                foreach (UnbufferedReport report in _logicalNode.ReportLst.Where(report => report.dataSet != null && report.dataSet.ToUpper() == _oldDataSetName.ToUpper()))
                {
                    report.dataSet = name;
                }
            }
            _logicalNode.DataSetDicList[name] = new List<FCDA>(_members);
            DialogResult = DialogResult.OK;
        }
    }
}
