/*
 * Lets the user delete data sets and add, edit or delete report controls on the IEC 61850 tree,
 * then writes those edits back into the loaded SCL document `xdoc` as a CID or ICD file. The tree
 * handlers change the in-memory `NodeLN` collections (`DataSetDicList`, `ReportLst`) and then
 * rebuild the tree with `FillIEDTreeView`. The save button validates, asks for a path and calls
 * `SaveCIDFile`, which rebuilds every matched LN's DataSet and ReportControl elements from that
 * model before saving. `xdoc` is shared state: it must be loaded before saving, and
 * `DisableAndClearControls` sets it to null. The remaining helpers toggle controls and convert the
 * time-sync hour combo to and from seconds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using Evnevio.Components;
using ESL.Hawk;
using IxraRen.Forms;
using PririNo;
using ObteVan;
using VelriNex;
using VelriNex.ConfigurationData;
using ZalviLin;
using IxraRen.Forms.IEC61850;
using System.Xml.Linq;
using BrightIdeasSoftware;
using Spark.Extensions;

namespace IxraRen.Frames.Config
{
    public partial class IEC61850ConfigurationFrame : BaseConfigFrame
    {
        #region PRIVTE (Events) METHODS

        /// <summary>
        /// The selected tree node is a data set, its parent is the LN and its grandparent is the
        /// LD. Both names are taken from the tree text and looked up in the IED model by name.
        /// </summary>
        private void OnDeleteDataSet(object sender, EventArgs e)
        {
            string LNNodeName = tvIEDView.SelectedNode.Parent.Text;
            string LDNodeName = tvIEDView.SelectedNode.Parent.Parent.Text;
            var LNNode = (NodeBase)_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails
                                                .GetChildNodeByName(LDNodeName).GetChildNodes()
                                                .Where(row => row.Name == LNNodeName).AsEnumerable().FirstOrDefault();

            // Collects every report in that LN whose `dataSet` matches the selected node's text.
            // Both sides are upper-cased, so the match ignores case.
            var lstReports = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(LDNodeName).GetChildNodes().Where(row => row.Name == LNNodeName)
                                        .SelectMany(p => (p as NodeLN).ReportLst, (p, child) => new { p, child }).Where(a => a.child.dataSet.ToUpper().Equals(tvIEDView.SelectedNode.Text.ToUpper())).Select(a => a.child);
            // Deletion is refused while any report still names this data set, so no ReportControl
            // can point to a data set that is gone.
            if (lstReports.Any())
            {
                MessageBox.Show("DataSet cannot be deleted as it is associated with a report.");
                return;
            }

            // The data set is removed from `DataSetDicList` by its key, which is the data set
            // name, and the tree is rebuilt so the node disappears.
            if (LNNode != null)
            {
                (LNNode as NodeLN).DataSetDicList.Remove(tvIEDView.SelectedNode.Text);
                this.FillIEDTreeView(_panelMeter.FObjController.FObjConfigurationData);
            }
        }

        /// <summary>
        /// The editor opens in add mode, with the selected tree node as its context. The tree is
        /// rebuilt only when the dialog returns OK, so a cancelled dialog leaves the view
        /// unchanged.
        /// </summary>
        private void OnAddUReport(object sender, EventArgs e)
        {
            IEC61850ReportControlEditior objUReport = new IEC61850ReportControlEditior(_panelMeter.FObjController.FObjConfigurationData);
            objUReport.FIsAddReport = true;
            objUReport.FSelectedNode = tvIEDView.SelectedNode;
            if (objUReport.ShowDialog() == DialogResult.OK)
            {
                this.FillIEDTreeView(_panelMeter.FObjController.FObjConfigurationData);
            }
        }

        /// <summary>
        /// Same flow as adding, but with `FIsAddReport` false, so the editor works on the report
        /// behind the selected node.
        /// </summary>
        private void OnEditUReport(object sender, EventArgs e)
        {
            IEC61850ReportControlEditior objUReport = new IEC61850ReportControlEditior(_panelMeter.FObjController.FObjConfigurationData);
            objUReport.FIsAddReport = false;
            objUReport.FSelectedNode = tvIEDView.SelectedNode;
            if (objUReport.ShowDialog() == DialogResult.OK)
            {
                this.FillIEDTreeView(_panelMeter.FObjController.FObjConfigurationData);
            }
        }

        /// <summary>
        /// As with data sets, the parent node gives the LN name and the grandparent gives the LD
        /// name.
        /// </summary>
        private void OnDeleteUReport(object sender, EventArgs e)
        {
            string LNNodeName = tvIEDView.SelectedNode.Parent.Text;
            string LDNodeName = tvIEDView.SelectedNode.Parent.Parent.Text;

            var LNNode = (NodeBase)_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails
                                                .GetChildNodeByName(LDNodeName).GetChildNodes()
                                                .Where(row => row.Name == LNNodeName).AsEnumerable().FirstOrDefault();
            if (LNNode != null)
            {
                // Picks the first report in that LN whose `reportName` equals the node text
                // exactly. Unlike the data set check, this comparison is case-sensitive.
                UnbufferedReport objUReport = _panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(LDNodeName).GetChildNodes().Where(row => row.Name == LNNodeName)
                                            .SelectMany(p => (p as NodeLN).ReportLst, (p, child) => new { p, child }).Where(a => a.child.reportName == tvIEDView.SelectedNode.Text).Select(a => a.child).FirstOrDefault();

                // If no report matches, nothing is removed and the tree is not refreshed.
                if (objUReport != null)
                {
                    (LNNode as NodeLN).ReportLst.Remove(objUReport);
                    this.FillIEDTreeView(_panelMeter.FObjController.FObjConfigurationData);
                }
            }
        }
        #endregion

        #region PRIVATE (Utility) METHODS

        /// <summary>
        /// Returns the frame to its no-file-loaded state. Because `xdoc` becomes null, a document
        /// has to be loaded again before `SaveCIDFile` can be used, since it reads `xdoc.Root`.
        /// </summary>
        private void DisableAndClearControls()
        {
            btnSaveCIDFile.Enabled = false;
            btnExportCIDFile.Enabled = false;
            btnExit.Enabled = false;
            tvIEDView.Nodes.Clear();
            lvIEDProperties.Clear();
            olvIEDDetailView.Items.Clear();
            lblCIDFileName.Text = lblEditionName.Text = string.Empty;
            this.HideAllEditingControls();
            xdoc = null;
        }

        /// <summary>
        /// After clearing, switches to another option page chosen by `DLMSMeterType`. A value of 4
        /// checks the generate-CID radio button, and any other value checks network configuration.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            DisableAndClearControls();
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
            {
                rdbGenerateCIDFile.Checked = true;
            }
            else
            {
                rdbNetworkConfiguration.Checked = true;
            }
        }

        private void btnSaveCIDFile_Click(object sender, EventArgs e)
        {
            try
            {
                // `ValidateCIDFieldValue` returns 0 when the IED details exist and 62 when they
                // are null. Any non-zero code is stored in `FStatusCode` and reported without
                // opening a dialog.
                int aStatusCode = ValidateCIDFieldValue();
                FStatusCode = aStatusCode;
                if (aStatusCode != 0)
                {
                    SetFailureStatus(51);
                    frmStatus.ShowDialog();
                    return;
                }
                // A button Tag of "0" keeps the loaded file's own type, and any other Tag forces a
                // CID save.
                int aOption = (sender as Button).Tag.ToString().Equals("0") ? 0 : 1;

                SaveFileDialog aSaveFileDlg = new SaveFileDialog();
                if (aOption != 0)
                {
                    aSaveFileDlg.Filter = "CID files (*.cid)|*.cid";
                }
                else
                {
                    // For the keep-type case, the filter follows the extension shown in
                    // `lblCIDFileName`. If that extension is neither .cid nor .icd, no filter is
                    // set.
                    switch (Path.GetExtension(lblCIDFileName.Text).ToUpper())
                    {
                        case ".CID":
                            aSaveFileDlg.Filter = "CID files (*.cid)|*.cid";
                            break;
                        case ".ICD":
                            aSaveFileDlg.Filter = "ICD files (*.icd)|*.icd";
                            break;
                    }
                }

                if (aSaveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // Rebuilds the chosen path with only the extension lower-cased. For example,
                    // "D:\Out\Meter.CID" becomes "D:\Out\Meter.cid". `SaveCIDFile` compares the
                    // extension upper-cased, so its CID test still matches.
                    aSaveFileDlg.FileName = Path.GetDirectoryName(aSaveFileDlg.FileName).TrimEnd('\\') + "\\" + Path.GetFileNameWithoutExtension(aSaveFileDlg.FileName) + Path.GetExtension(aSaveFileDlg.FileName).ToLower();
                    this.SaveCIDFile(_panelMeter.FObjController.FObjConfigurationData, aSaveFileDlg.FileName);

                    this.SetSuccessStatusWithModalPopup(51);
                    frmStatus.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any exception is caught here, including one from `SaveCIDFile` or from a sender
                // that is not a `Button`. It sets status code 61, shows the failure dialog and
                // logs the message.
                FStatusCode = 61;
                this.SetFailureStatus(51);
                frmStatus.ShowDialog();
                Logger.Log("IEC61850ConfigurationFrame", "SaveCIDFile :" + ex.Message);
            }
        }

        private void SaveCIDFile(Cfg_ConfigurationData AObjCfgData, string aSaveFileName)
        {
            string lntype, ldInst;
            XAttribute attribLNType;
            // Every element created below uses the root's namespace, so the new DataSet,
            // ReportControl and Communication elements stay in the document's SCL namespace.
            XNamespace ns = xdoc.Root.Name.Namespace;

            // Removes every Communication element anywhere in the document. This gives a clean
            // start, so repeated saves never stack up more than one section.
            var objComm = from p in xdoc.Descendants()
                          where p.Name.LocalName == NodeItems.Communication.ToString()
                          select p;
            if (objComm != null && objComm.Count() > 0)
                objComm.Remove();

            // Only a .cid target gets a fresh Communication section. A .icd file is saved without
            // one.
            if (Path.GetExtension(aSaveFileName).ToUpper().Equals(".CID"))
            {
                this.AddCommunicationElement();
            }

            // These updates run after the Communication section is added. As a result, the
            // `iedName` literal written by `AddCommunicationElement` is replaced with the model's
            // IED name. Only the first IED and the first ConnectedAP are changed.
            SetElementValueinXML("IED", "name", AObjCfgData.FObjIEC61850Data.FobjIEDDetails.IEDName);
            SetElementValueinXML("ConnectedAP", "iedName", AObjCfgData.FObjIEC61850Data.FobjIEDDetails.IEDName);
            // Finds DAI elements named configRev and writes `ConfigRevision` into the first child
            // of the first match. That child is usually its Val element.
            var objConfigRev = (from p in xdoc.Descendants()
                                where p.Name.LocalName == "DAI"
                                select p).Where(p => p.Attribute("name").Value.Equals("configRev"))
                                .Select(p => p.Elements());
            if (objConfigRev != null && objConfigRev.Count() > 0)
                objConfigRev.ElementAt(0).ElementAt(0).Value = AObjCfgData.FObjIEC61850Data.FobjIEDDetails.ConfigRevision;

            // Walks every IED directly under the root and every LDevice beneath it. Each LDevice's
            // `inst` attribute selects the matching LD node in the model by name.
            foreach (XElement elem in (xdoc.Root.Elements(ns + "IED")))
            {
                foreach (XElement ldnode in elem.Descendants(ns + "LDevice"))
                {
                    ldInst = ldnode.Attribute("inst").Value;
                    // Keeps children whose local name starts with "LN", which covers both LN0 and
                    // LN elements.
                    var xelem = from el in ldnode.Elements()
                                where el.Name.LocalName.StartsWith(NodeItems.LN.ToString())
                                select el;
                    foreach (var element in xelem)
                    {
                        attribLNType = element.Attribute("lnType");
                        // An LN without an `lnType` attribute is matched using an empty string.
                        lntype = attribLNType != null ? element.Attribute("lnType").Value : "";

                        // The model LN is found by `TypeId` equal to `lnType`, and the first match
                        // is used. LNs with no match are written back untouched.
                        NodeBase objLN = (NodeBase)_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails.GetChildNodeByName(ldInst).GetChildNodes().Where(row => row.TypeId == lntype).AsEnumerable().FirstOrDefault();
                        if (objLN != null)
                        {
                            // Existing DataSet and ReportControl children are removed so the file
                            // mirrors the model exactly. Anything deleted in the tree is therefore
                            // absent from the saved file.
                            element.Elements(ns + "DataSet").Remove();
                            element.Elements(ns + "ReportControl").Remove();

                            // DataSet and ReportControl go in front of the first DOI because the
                            // SCL schema orders an LN's children as DataSet, then ReportControl,
                            // then DOI. Each AddBeforeSelf lands just ahead of that DOI, so the
                            // output keeps insertion order: all data sets first, then all reports. An
                            // LN without a DOI gets them as its last children, in the same order.
                            XElement x = (from el in element.Elements() where el.Name.LocalName.Equals(NodeItems.DOI.ToString()) select el).AsEnumerable().FirstOrDefault();

                            // Each dictionary entry becomes one DataSet, with the key as its name
                            // and the value's FCDA list as its members.
                            foreach (var kvp in (objLN as NodeLN).DataSetDicList)
                            {

                                XElement dataset = new XElement(ns + "DataSet");
                                dataset.Add(new XAttribute("name", kvp.Key));
                                foreach (FCDA fcda in kvp.Value)
                                {
                                    XElement xmlFCDA = new XElement(ns + "FCDA");
                                    // Null reference parts are left out rather than written as
                                    // empty attributes. `daName` is also skipped when empty, so a
                                    // reference to a whole data object carries no `daName`.
                                    if (fcda.ldInst != null)
                                        xmlFCDA.Add(new XAttribute("ldInst", fcda.ldInst));
                                    if (fcda.prefix != null)
                                        xmlFCDA.Add(new XAttribute("prefix", fcda.prefix));
                                    if (fcda.lnClass != null)
                                        xmlFCDA.Add(new XAttribute("lnClass", fcda.lnClass));
                                    if (fcda.lnInst != null)
                                        xmlFCDA.Add(new XAttribute("lnInst", fcda.lnInst));
                                    if (fcda.doName != null)
                                        xmlFCDA.Add(new XAttribute("doName", fcda.doName));
                                    if (!string.IsNullOrEmpty(fcda.daName))
                                        xmlFCDA.Add(new XAttribute("daName", fcda.daName));
                                    if (fcda.fc != null)
                                        xmlFCDA.Add(new XAttribute("fc", fcda.fc));
                                    dataset.Add(xmlFCDA);
                                }
                                if (x != null)
                                {
                                    x.AddBeforeSelf(dataset);
                                }
                                else
                                {
                                    element.Add(dataset);
                                }
                            }

                            foreach (UnbufferedReport rcb in (objLN as NodeLN).ReportLst)
                            {
                                // The ReportControl attributes come straight from the model.
                                // Booleans are lower-cased because .NET writes "True"/"False"
                                // while XML booleans are "true"/"false".
                                XElement reportsettings = new XElement(ns + "ReportControl");
                                reportsettings.Add(new XAttribute("name", rcb.reportName));
                                reportsettings.Add(new XAttribute("rptID", rcb.reportID));
                                reportsettings.Add(new XAttribute("datSet", rcb.dataSet));
                                reportsettings.Add(new XAttribute("intgPd", rcb.intgPd.ToString()));
                                reportsettings.Add(new XAttribute("confRev", rcb.confRev.ToString()));
                                reportsettings.Add(new XAttribute("buffered", rcb.buffered.ToString().ToLower()));
                                reportsettings.Add(new XAttribute("bufTime", rcb.buffTime.ToString()));
                                // `FIEC61850Edition` 1 writes TrgOps with four flags. Any other
                                // edition adds a fifth, `gi`, for general interrogation.
                                if(AObjCfgData.FObjIEC61850Data.FIEC61850Edition == 1)
                                {
                                    reportsettings.Add(new XElement(ns + "TrgOps",
                                   new XAttribute("dchg", rcb.FObjTrgOps.dchg.ToString().ToLower()),
                                   new XAttribute("qchg", rcb.FObjTrgOps.qchg.ToString().ToLower()),
                                   new XAttribute("dupd", rcb.FObjTrgOps.dupd.ToString().ToLower()),
                                   new XAttribute("period", rcb.FObjTrgOps.period.ToString().ToLower())));
                                }
                                else
                                {
                                    reportsettings.Add(new XElement(ns + "TrgOps",
                                   new XAttribute("dchg", rcb.FObjTrgOps.dchg.ToString().ToLower()),
                                   new XAttribute("qchg", rcb.FObjTrgOps.qchg.ToString().ToLower()),
                                   new XAttribute("dupd", rcb.FObjTrgOps.dupd.ToString().ToLower()),
                                   new XAttribute("period", rcb.FObjTrgOps.period.ToString().ToLower()),
                                   new XAttribute("gi", rcb.FObjTrgOps.gi.ToString().ToLower())));
                                }
                                // OptFields carries the sequence number, time stamp, reason code
                                // and data set flags, lower-cased in the same way.
                                reportsettings.Add(new XElement(ns + "OptFields",
                                    new XAttribute("seqNum", rcb.FObjOptFields.seqNum.ToString().ToLower()),
                                    new XAttribute("timeStamp", rcb.FObjOptFields.timeStamp.ToString().ToLower()),
                                    new XAttribute("reasonCode", rcb.FObjOptFields.reasonCode.ToString().ToLower()),
                                    new XAttribute("dataSet", rcb.FObjOptFields.dataSet.ToString().ToLower())));

                                // An `enabledClients` value of 1 writes a bare RptEnabled element.
                                // Any other value writes it with `max`; for example, 5 gives
                                // `max="5"`.
                                if (rcb.enabledClients == 1)
                                {
                                    reportsettings.Add(new XElement(ns + "RptEnabled"));
                                }
                                else
                                {
                                    reportsettings.Add(new XElement(ns + "RptEnabled", new XAttribute("max", rcb.enabledClients)));
                                }


                                if (x != null)
                                {
                                    x.AddBeforeSelf(reportsettings);
                                }
                                else
                                {
                                    element.Add(reportsettings);
                                }
                            }
                        }
                    }

                }
            }
            // Writes the whole rebuilt document to the chosen path, replacing any existing file.
            xdoc.Save(aSaveFileName);
        }

        /// <summary>
        /// Builds a Communication section with one SubNetwork, one ConnectedAP and a fixed Address
        /// of OSI and IP parameters. It is inserted just before the first IED, because SCL puts
        /// Communication ahead of IED. The `iedName` given here is overwritten by `SaveCIDFile`
        /// right afterwards.
        /// </summary>
        private void AddCommunicationElement()
        {
            XNamespace ns = xdoc.Root.Name.Namespace;
            var ptr = xdoc.Root.Elements(ns + "IED");

            if (ptr != null)
            {
                XElement childelement = new XElement(ns + "Communication", new XElement(ns + "SubNetwork",
                                            new XAttribute("name", "NONE"),
                                            new XElement(ns + "ConnectedAP",
                                                new XAttribute("iedName", "Prometer"),
                                                new XAttribute("apName", "P1"),
                                                new XElement(ns + "Address",
                                                        new XElement(ns + "P", "1,1,999,1,1",
                                                                        new XAttribute("type", "OSI-AP-Title")),
                                                        new XElement(ns + "P", "12",
                                                                        new XAttribute("type", "OSI-AE-Qualifier")),
                                                        new XElement(ns + "P", "00000001",
                                                                        new XAttribute("type", "OSI-PSEL")),
                                                        new XElement(ns + "P", "0001",
                                                                        new XAttribute("type", "OSI-SSEL")),
                                                        new XElement(ns + "P", "0001",
                                                                        new XAttribute("type", "OSI-TSEL")),
                                                        new XElement(ns + "P", "127.0.0.1",
                                                                        new XAttribute("type", "IP"))))));
                ptr.ElementAt(0).AddBeforeSelf(childelement);
            }
        }

        /// <summary>
        /// Searches the whole document by local name, regardless of namespace, and sets the named
        /// attribute on the first element found. It does nothing when no element has that tag.
        /// </summary>
        private void SetElementValueinXML(string aTag, string aAttribute, string aSetValue)
        {
            var xelems = from p in xdoc.Descendants() where p.Name.LocalName == aTag select p.Attribute(aAttribute);
            if (xelems != null && xelems.Count() > 0)
                xelems.ElementAt(0).Value = aSetValue;
        }

        /// <summary>
        /// `Handled` takes the helper's result, and a true value stops the keystroke from reaching
        /// the text box.
        /// </summary>
        private void txtBxIEDName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }

        /// <summary>
        /// Same key filter as for the IED name, applied to the configuration revision box.
        /// </summary>
        private void txtBxConfigRev_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }

        /// <summary>
        /// Turns the Ethernet IP, subnet mask and gateway fields on or off together.
        /// </summary>
        private void EnableDisableServerIPConfiguration(bool AFlag)
        {
            txtEthGateway.Enabled = AFlag;
            txtEthIPAddress.Enabled = AFlag;
            txtEthSubnetMask.Enabled = AFlag;
        }

        /// <summary>
        /// Turns the SNTP address and the sync-hour combo on or off together.
        /// </summary>
        private void EnableDisableTimeSyncConfiguration(bool AFlag)
        {
            txtSNTPAddress.Enabled = AFlag;
            CmbxTimeSyncHour.Enabled = AFlag;
        }

        /// <summary>
        /// When disabling, both file-type radio buttons are also unchecked, so no stale choice
        /// stays selected while the controls are greyed out.
        /// </summary>
        private void EnableDisableFirmwareChangeConfiguration(bool AFlag)
        {
            btnRepository.Enabled = AFlag;
            rdbFirmwareFile.Enabled = AFlag;
            rdbSCLFile.Enabled = AFlag;
            if (!AFlag)
            {
                rdbSCLFile.Checked = false;
                rdbFirmwareFile.Checked = false;
            }
        }

        /// <summary>
        /// Keeps the hour list consistent with the time-sync choice. With sync on, "00" is removed
        /// so an interval of zero hours cannot be picked. With sync off, "00" is inserted at the
        /// top and selected.
        /// </summary>
        private void AddRemoveZeroHourValue()
        {
            if (rdbTimeSynYes.Checked)
            {
                CmbxTimeSyncHour.Items.Remove("00");
                // A null or zero stored interval selects the first remaining hour. Otherwise the
                // stored seconds are converted back to an hour entry.
                if (_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FSyncInterval.GetValueOrDefault() == 0)
                {
                    CmbxTimeSyncHour.SelectedIndex = 0;
                }
                else
                {
                    this.ConvertTimeSyncSecondstoObject();
                }
            }
            else
            {
                CmbxTimeSyncHour.Items.Insert(0, "00");
                CmbxTimeSyncHour.SelectedIndex = CmbxTimeSyncHour.Items.IndexOf("00");
            }
        }

        private int ConvertTimeSyncObjecttoSeconds()
        {
            // Converts the chosen hour string into seconds; for example, "06" gives 6 × 3600 =
            // 21600. A null selection gives 0, because `Convert.ToInt32(null)` returns 0.
            return (Convert.ToInt32(CmbxTimeSyncHour.SelectedItem) * 60 * 60);
        }

        private void ConvertTimeSyncSecondstoObject()
        {
            // Uses `FSyncInterval.Value`, so it needs a stored interval; `AddRemoveZeroHourValue`
            // only calls it when that value is non-zero.
            TimeSpan timeFromSeconds = TimeSpan.FromSeconds(_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FSyncInterval.Value);
            // Whole hours are truncated and formatted as two digits. For example, 7200 s gives
            // "02" and 5400 s (1.5 h) gives "01". If that string is not in the list, `IndexOf`
            // returns -1 and the selection is cleared.
            CmbxTimeSyncHour.SelectedIndex = CmbxTimeSyncHour.Items.IndexOf(String.Format("{0:00}", (int)timeFromSeconds.TotalHours));
        }

        /// <summary>
        /// The only check is whether the IED details exist: the method returns 62 when they are
        /// null and 0 otherwise.
        /// </summary>
        private int ValidateCIDFieldValue()
        {
            int aStatusCode = 0;
            if (_panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FobjIEDDetails == null)
            {
                return 62;
            }
            return aStatusCode;
        }

        #endregion
    }
}
