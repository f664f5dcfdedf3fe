/*
 * Handles the mouse and selection events of the IED tree view in the IEC 61850 configuration
 * frame. A right-click builds a context menu whose items depend on the clicked node's Tag string.
 * Each menu item keeps the clicked node in its own Tag and is wired to an edit, add or delete
 * handler. Selecting a node clears the shared property list lvIEDProperties, refills it from the
 * configuration data held by _panelMeter's controller, and binds it to olvIEDDetailView. To find
 * the matching model node, selection walks up the tree's parent texts. The editor handlers open
 * modal dialogs on that same configuration data and call FillIEDTreeView only when the dialog
 * returns OK.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Resources;
using Spark.Extensions;
using System.Windows;
using System.Windows.Forms;
using IxraRen;
using IxraRen.Forms.IEC61850;
using JalnoDor;
using VelriNex.ConfigurationData;
using ZalviLin;

namespace IxraRen.Frames.Config
{
	public partial class IEC61850ConfigurationFrame : BaseConfigFrame
	{
		#region Events
        /// <summary>
        /// Only right clicks that land on a node build a menu, and a fresh ContextMenuStrip is
        /// created for each such click.
        /// </summary>
        void tvIEDView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Node != null)
                {
                    // The Tag string chooses the menu items. If a node has no Tag, ToString
                    // throws, and the catch block below logs the exception.
                    string tag = e.Node.Tag.ToString();
                    ContextMenuStrip contextMenu = new ContextMenuStrip();

                    if (!string.IsNullOrEmpty(tag))
                    {
                        switch (tag)
                        {
                            // IED and LD nodes share one item, which opens the IED details editor.
                            case "IED":
                            case "LD":
                                ToolStripItem editIEDDetails = contextMenu.Items.Add(ResourceFile.Rx_IEC61850.RS_EditIEDDetails);
                                // The item's Tag keeps the clicked node, so its handler can
                                // recover the target from the sender.
                                editIEDDetails.Tag = e.Node;
                                editIEDDetails.Click += new EventHandler(OnEditIEDDetails);
                                break;
                            case "LNNode":
                                // The node is selected first because OnAddDataSet and
                                // OnEditDataSet read tvIEDView.SelectedNode, not the item's Tag.
                                // Changing SelectedNode also raises AfterSelect, so the details
                                // pane follows the right-clicked node.
                                tvIEDView.SelectedNode = e.Node;
                                ToolStripItem addDataSet = contextMenu.Items.Add(ResourceFile.Rx_IEC61850.RS_AddDataSet);
                                addDataSet.Tag = e.Node;
                                addDataSet.Click += new EventHandler(OnAddDataSet);
                                ToolStripItem addUReport = contextMenu.Items.Add(ResourceFile.Rx_IEC61850.RS_AddUReport);
                                addUReport.Tag = e.Node;
                                addUReport.Click += new EventHandler(OnAddUReport);
                                break;
                            case "DataSet":
                                tvIEDView.SelectedNode = e.Node;
                                ToolStripItem editDataSet = contextMenu.Items.Add(ResourceFile.Rx_IEC61850.RS_EditDataSet);
                                editDataSet.Tag = e.Node;
                                editDataSet.Click += new EventHandler(OnEditDataSet);
                                ToolStripItem deleteDataSet = contextMenu.Items.Add(ResourceFile.Rx_IEC61850.RS_DeleteDataSet);
                                deleteDataSet.Tag = e.Node;
                                deleteDataSet.Click += new EventHandler(OnDeleteDataSet);
                                break;
                            case "UReport":
                                tvIEDView.SelectedNode = e.Node;
                                ToolStripItem editUReport = contextMenu.Items.Add(ResourceFile.Rx_IEC61850.RS_EditUReport);
                                editUReport.Tag = e.Node;
                                editUReport.Click += new EventHandler(OnEditUReport);
                                ToolStripItem deleteUReport = contextMenu.Items.Add(ResourceFile.Rx_IEC61850.RS_DeleteUReport);
                                deleteUReport.Tag = e.Node;
                                deleteUReport.Click += new EventHandler(OnDeleteUReport);
                                break;
                            // Any other tag, such as DOI, adds no items, so the count check below
                            // shows no menu.
                            default:
                                break;
                        }
                    }
                    // The menu opens at the click position, relative to the tree control that
                    // raised the event.
                    if (contextMenu.Items.Count > 0)
                    {
                        // Display Menu
                        contextMenu.Show(sender as Control, e.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failing click leaves the frame
                // running.
                Logger.Log("IEC61850ConfigurationFrame", "tvIEDView_NodeMouseClick :" + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the details pane for the newly selected node. The case is chosen by the node's
        /// Tag, and model nodes are located by name through the node's parent texts.
        /// </summary>
        void tvIEDView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                
                // This is cleared on every selection; only the DOI and "db [CF]" cases set it
                // again.
                aSelDOINode = null;
                string LNNodeName;
                string parentname;
                string databasename;
                string tag = "";

                // Both lists are emptied before any early return, so a lookup miss below leaves
                // the pane empty.
                lvIEDProperties.Clear();
                olvIEDDetailView.Items.Clear();

                if (e.Node == null)
                {
                    return;
                }

                // When DLMSMeterType is 4 and the node text is exactly "db [CF]", the text
                // replaces the Tag as the switch key, which routes to the "db [CF]" case.
                if ((_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    && (e.Node.Text == "db [CF]"))
                {
                    tag = e.Node.Text;
                }
                else
                {
                    tag = e.Node.Tag.ToString();
                }

                if (!string.IsNullOrEmpty(tag))
                {
                    switch (tag)
                    {
                        case "IED":
                            lvIEDProperties.Add(new IEDPropertyDisplayLst("IED Name", _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.IEDName));
                            // The second row uses ConfigRevisionPath as its label and
                            // ConfigRevision as its value.
                            lvIEDProperties.Add(new IEDPropertyDisplayLst(_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.ConfigRevisionPath, _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.ConfigRevision));
                            break;
                        case "LD":
                            // Each child of the LD becomes a row with an empty value, named
                            // "LD/child". For example, LD "LD0" with child "LLN0" gives
                            // "LD0/LLN0".
                            string ldname = e.Node.Text;
                            foreach (var child in _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(ldname).GetChildNodes())
                            {
                                string name = ldname + "/" + child.Name;
                                lvIEDProperties.Add(new IEDPropertyDisplayLst(name, ""));
                            }
                            break;
                        case "LNNode":
                            // The parent tree node names the LD. Rows list each dataset key, then
                            // each report name, then each child's IecAddress, all prefixed
                            // "LD/LN.".
                            LNNodeName = e.Node.Text;
                            parentname = e.Node.Parent.Text;
                            var nNode = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(parentname).GetChildNodes().Where(row => row.Name == LNNodeName).AsEnumerable().FirstOrDefault();
                            if (nNode == null)
                            {
                                return;
                            }
                            foreach (var dataSet in ((nNode as NodeLN)).DataSetDicList)
                            {
                                string name = parentname + "/" + LNNodeName + "." + dataSet.Key;
                                lvIEDProperties.Add(new IEDPropertyDisplayLst(name, ""));
                            }
                            foreach (var uReport in (nNode as NodeLN).ReportLst)
                            {
                                string name = parentname + "/" + LNNodeName + "." + uReport.reportName;
                                lvIEDProperties.Add(new IEDPropertyDisplayLst(name, ""));
                            }
                            // An LN with no child data objects keeps the dataset and report rows
                            // already added.
                            if (nNode.GetChildNodes().Length == 0)
                            {
                                break;
                            }
                            foreach (var iNode in nNode.GetChildNodes())
                            {
                                lvIEDProperties.Add(new IEDPropertyDisplayLst(parentname + "/" + LNNodeName + "." + iNode.IecAddress, ""));
                            }
                            break;
                        case "DataSet":
                            // A DataSet node sits under its LN, which sits under its LD.
                            // SelectMany pairs each matching LN with its DataSetDicList entries,
                            // and the entry whose key equals the node text supplies the member
                            // list.
                            LNNodeName = e.Node.Parent.Text;
                            parentname = e.Node.Parent.Parent.Text;
                            var fCDAList = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(parentname).GetChildNodes()
                                .Where(row => row.Name == LNNodeName).SelectMany(p => (p as NodeLN).DataSetDicList, (p, child) => new { p, child }).Where(a => a.child.Key == e.Node.Text)
                                .AsEnumerable().Select(a => a.child.Value).FirstOrDefault();
                            if (fCDAList == null)
                            {
                                return;
                            }
                            foreach (var ffCDA in fCDAList)
                            {
                                string membername = ffCDA.memberName;
                                lvIEDProperties.Add(new IEDPropertyDisplayLst(membername, ""));
                            }
                            break;
                        case "DOI":
                            LNNodeName = e.Node.Parent.Text;
                            parentname = e.Node.Parent.Parent.Text;
                            // This is the same LD and LN lookup, but it matches the LN's child
                            // nodes by name and stores the result in the field rather than a
                            // local.
                            aSelDOINode = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(parentname).GetChildNodes().Where(row => row.Name == LNNodeName).SelectMany(p => ((p as NodeLN)).GetChildNodes(), (p, child) => new { p, child }).Where(a => a.child.Name == e.Node.Text).
                                AsEnumerable().Select(a => a.child).FirstOrDefault();
                            if (aSelDOINode == null)
                            {
                                return;
                            }
                            // A DOI with no children still reaches SetObjects and the highlight
                            // step, showing an empty list.
                            if (aSelDOINode.GetChildNodes().Length == 0)
                            {
                                break;
                            }
                            AddRecursiveDataObject(aSelDOINode, e.Node);
                            break;
                        case "db [CF]":
                            // Here the names are shifted by one level. databasename holds the LD,
                            // par the LN, parentname the data object, and LNNodeName the child
                            // that contains "db".
                            LNNodeName = e.Node.Parent.Text;
                            parentname = e.Node.Parent.Parent.Text;
                            string par = e.Node.Parent.Parent.Parent.Text;
                            databasename = e.Node.Parent.Parent.Parent.Parent.Text;
                            var DONode = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(databasename).GetChildNodes().Where(row => row.Name == par).SelectMany(p => ((p as NodeLN)).GetChildNodes(), (p, child) => child).Where(c => c.Name == parentname).
                                AsEnumerable().FirstOrDefault();
                            // The "db" NodeData becomes the selected object, and its DataValue is
                            // the single row shown.
                            this.aSelDOINode = ((NodeData)DONode.GetChildNodeByName(LNNodeName).GetChildNodeByName("db"));
                            var addressvalue = ((NodeData)DONode.GetChildNodeByName(LNNodeName).GetChildNodeByName("db")).DataValue;
                            lvIEDProperties.Add(new IEDPropertyDisplayLst("db", addressvalue.ToString()));
                            break;
                        case "UReport":
                            LNNodeName = e.Node.Parent.Text;
                            parentname = e.Node.Parent.Parent.Text;
                            // The report is matched by reportName inside the ReportLst of the LN
                            // found through the two parent texts.
                            UnbufferedReport r = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(parentname).GetChildNodes()
                                .Where(row => row.Name == LNNodeName).SelectMany(p => ((p as NodeLN)).ReportLst, (p, child) => new { p, child }).Where(a => a.child.reportName == e.Node.Text).
                                AsEnumerable().Select(a => a.child).FirstOrDefault();
                            if (r != null)
                            {
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Report Name", r.reportName));
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Report ID", r.reportID));
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("DataSet Reference", r.dataSet));
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Integration Period (ms)", r.intgPd.ToString()));
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Configuration Revision", r.confRev.ToString()));
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Buffered", r.buffered == false ? "False" : "True"));
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Buffer Time (ms)", r.buffTime.ToString()));
                                // The Enabled Clients row appears only when the count is nonzero.
                                if (r.enabledClients != 0)
                                {
                                    lvIEDProperties.Add(new IEDPropertyDisplayLst("Enabled Clients", r.enabledClients.ToString()));
                                }
                                // Each trigger flag becomes a digit through Convert.ToInt32,
                                // concatenated in the order dchg, qchg, dupd, gi, period. For
                                // example, true, false, false, true, false gives "10010".
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Trigger Options", Convert.ToInt32(r.FObjTrgOps.dchg).ToString() + Convert.ToInt32(r.FObjTrgOps.qchg).ToString() + Convert.ToInt32(r.FObjTrgOps.dupd).ToString() + Convert.ToInt32(r.FObjTrgOps.gi).ToString() + Convert.ToInt32(r.FObjTrgOps.period).ToString()));
                                // The four optional-field flags are shown the same way, in the
                                // order seqNum, timeStamp, reasonCode, dataSet.
                                lvIEDProperties.Add(new IEDPropertyDisplayLst("Optional Fields", Convert.ToInt32(r.FObjOptFields.seqNum).ToString() + Convert.ToInt32(r.FObjOptFields.timeStamp).ToString() + Convert.ToInt32(r.FObjOptFields.reasonCode).ToString() + Convert.ToInt32(r.FObjOptFields.dataSet).ToString()));
                            }
                            break;
                        default:
                            break;

                    }
                }
                // This is reached through the breaks but not the early returns, so the grid is
                // bound only when a lookup succeeded.
                olvIEDDetailView.SetObjects(lvIEDProperties);
                // ToUpper makes this check case-insensitive, unlike the case-sensitive switch
                // above.
                if (tag.ToUpper().Equals("DOI"))
                {
                    HighlightDTaginListView();
                }
            }
            catch (Exception ex)
            {
                Logger.Log("IEC61850ConfigurationFrame", "tvIEDView_AfterSelect :" + ex.Message);
            }
        }

        /// <summary>
        /// Walks the data object depth-first, in child order. Only leaves that are NodeData add a
        /// row (IecAddress, StringValue), and interior nodes add nothing themselves.
        /// </summary>
        void AddRecursiveDataObject(NodeBase n, TreeNode tn)
        {
            if (n.GetChildNodes().Length != 0)
            {
                foreach (NodeBase nn in n.GetChildNodes())
                {
                    AddRecursiveDataObject(nn, tn);
                }
            }
            else
            {
                if (n is NodeData)
                {
                    if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        // For meter type 4, a leaf whose IecAddress ends in ".db" and whose
                        // sAddressProQDB1 is non-empty gets that value appended in parentheses, as
                        // in "addr.db (value)".
                        if (n.IecAddress.EndsWith(".db") && n.sAddressProQDB1 != null && n.sAddressProQDB1 != "")
                        {
                            lvIEDProperties.Add(new IEDPropertyDisplayLst(n.IecAddress + " (" + n.sAddressProQDB1 + ")", (n as NodeData).StringValue));
                        }
                        else
                        {
                            lvIEDProperties.Add(new IEDPropertyDisplayLst(n.IecAddress, (n as NodeData).StringValue));
                        }
                    }
                    else
                    {
                        lvIEDProperties.Add(new IEDPropertyDisplayLst(n.IecAddress, (n as NodeData).StringValue));
                    }
                }

            }
        }

        #region Add/Edit/Delete Dataset events
        private void OnEditIEDDetails(object sender, EventArgs e)
        {
            // The editor works on the shared configuration data, and the tree is rebuilt only on
            // OK, so Cancel leaves the tree as it is.
            IEC61850IEDDetailsEditior ie = new IEC61850IEDDetailsEditior(_panelMeter.FObjController.FObjConfigurationData);
            if (ie.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FillIEDTreeView(_panelMeter.FObjController.FObjConfigurationData);
            }
        }

        private void OnAddDataSet(object sender, EventArgs e)
        {
            IEC61850DataSetEditior diag = new IEC61850DataSetEditior(_panelMeter.FObjController.FObjConfigurationData);
            // Add mode. FSelectedNode passes the LN node that the right-click selected.
            diag.FIsAddDataSet = true;
            diag.FSelectedNode = tvIEDView.SelectedNode;
            if (diag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FillIEDTreeView(_panelMeter.FObjController.FObjConfigurationData);
            }
        }

        private void OnEditDataSet(object sender, EventArgs e)
        {
            IEC61850DataSetEditior diag = new IEC61850DataSetEditior(_panelMeter.FObjController.FObjConfigurationData);
            // The same dialog in edit mode, where the selected node is the DataSet that was
            // right-clicked.
            diag.FIsAddDataSet = false;
            diag.FSelectedNode = tvIEDView.SelectedNode;
            if (diag.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FillIEDTreeView(_panelMeter.FObjController.FObjConfigurationData);
            }
        }
        #endregion
		#endregion
	}
}
