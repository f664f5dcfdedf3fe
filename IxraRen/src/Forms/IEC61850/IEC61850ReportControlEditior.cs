using System;
using System.Linq;
using System.Windows.Forms;
using ObteVan;
using VelriNex;
using VelriNex.ConfigurationData;
using IxraRen.ResourceFile;

namespace IxraRen.Forms.IEC61850
{
    /// <summary>
    /// Adds a report control block to a logical node of the loaded CID file, or edits one, in the configuration's
    /// IED details. FSelectedNode is the IEC 61850 screen's tree node: the logical node when adding (its parent
    /// names the logical device), the report when editing (parent the logical node, grandparent the logical
    /// device). OK applies the checks the screen applies to a loaded file (name and report id alphanumeric and
    /// within RS_ReportNameMaxLength / RS_ReportIDMaxLength, confRev at least 1) and the IED's limits
    /// (MaxUnbufferedReportCount reports, RptEnabledMaxCount clients each where a limit is set).
    /// </summary>
    public partial class IEC61850ReportControlEditior : Form
    {
        private Cfg_ConfigurationData _configurationData;
        private NodeLN _logicalNode;
        private UnbufferedReport _report;

        public bool FIsAddReport;

        public TreeNode FSelectedNode;

        public IEC61850ReportControlEditior(Cfg_ConfigurationData aConfigurationData)
        {
            _configurationData = aConfigurationData;
            InitializeComponent();
        }

        private IEDDetails Details
        {
            get { return _configurationData.FObjIEC61850Data.FobjIEDDetails; }
        }

        private void IEC61850ReportControlEditior_Load(object sender, EventArgs e)
        {
            TreeNode lnTreeNode = FIsAddReport ? FSelectedNode : FSelectedNode.Parent;
            _logicalNode = Details.GetChildNodeByName(lnTreeNode.Parent.Text).GetChildNodeByName(lnTreeNode.Text) as NodeLN;
            txtBxReportName.MaxLength = Convert.ToInt32(Rx_IEC61850.RS_ReportNameMaxLength);
            txtBxReportID.MaxLength = Convert.ToInt32(Rx_IEC61850.RS_ReportIDMaxLength);
            cmbxDataSet.Items.AddRange(_logicalNode.DataSetDicList.Keys.ToArray());

            if (FIsAddReport)
            {
                Text = Rx_IEC61850.RS_AddUReport;
                _report = new UnbufferedReport();
                _report.confRev = 1;
                _report.enabledClients = 1;
                // The defaults a file's report gets when its TrgOps or OptFields leave a field out.
                _report.FObjTrgOps = new TriggerOption { dchg = true, qchg = true, dupd = false, period = true, gi = true };
                _report.FObjOptFields = new OptionalFields { seqNum = true, timeStamp = true, reasonCode = true, dataSet = true };
                if (cmbxDataSet.Items.Count > 0)
                {
                    cmbxDataSet.SelectedIndex = 0;
                }
            }
            else
            {
                Text = Rx_IEC61850.RS_EditUReport;
                _report = _logicalNode.ReportLst.First(report => report.reportName == FSelectedNode.Text);
                txtBxReportName.Text = _report.reportName;
                txtBxReportID.Text = _report.reportID;
                cmbxDataSet.SelectedIndex = cmbxDataSet.Items.IndexOf(_report.dataSet);
            }
            // Without a limit (none in the file, none in the settings) any count is taken; a report that already
            // has more clients than the limit keeps its count but cannot be raised.
            numEnabledClients.Maximum = Details.RptEnabledMaxCount > 0 ? Math.Max(Details.RptEnabledMaxCount, _report.enabledClients) : uint.MaxValue;
            numIntgPd.Value = _report.intgPd;
            numConfRev.Value = Math.Max(1, _report.confRev);
            numBufTime.Value = _report.buffTime;
            numEnabledClients.Value = Math.Max(1, _report.enabledClients);
            chkBuffered.Checked = _report.buffered;
            TriggerOption triggers = _report.FObjTrgOps ?? new TriggerOption();
            chkDchg.Checked = triggers.dchg;
            chkQchg.Checked = triggers.qchg;
            chkDupd.Checked = triggers.dupd;
            chkPeriod.Checked = triggers.period;
            chkGi.Checked = triggers.gi;
            OptionalFields fields = _report.FObjOptFields ?? new OptionalFields();
            chkSeqNum.Checked = fields.seqNum;
            chkTimeStamp.Checked = fields.timeStamp;
            chkReasonCode.Checked = fields.reasonCode;
            chkDataSet.Checked = fields.dataSet;
        }

        private void AlphaNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            string name = txtBxReportName.Text.Trim();
            string reportID = txtBxReportID.Text.Trim();
            if (name.Length == 0 || cmbxDataSet.SelectedIndex < 0)
            {
                MessageBox.Show(Rx_IEC61850.RS_MSG_AllFieldsMandatory);
                return;
            }
            if (!CommonLibrary.IsAlphaNumericValue(name) || name.Length > Convert.ToInt32(Rx_IEC61850.RS_ReportNameMaxLength)
                || (reportID.Length > 0 && (!CommonLibrary.IsAlphaNumericValue(reportID) || reportID.Length > Convert.ToInt32(Rx_IEC61850.RS_ReportIDMaxLength))))
            {
                MessageBox.Show(Rx_IEC61850.RS_MSG_DFieldInvalid);
                return;
            }
            if (_logicalNode.ReportLst.Any(report => report != _report && report.reportName == name))
            {
                MessageBox.Show("A report named " + name + " already exists.");
                return;
            }
            if (FIsAddReport)
            {
                int reportCount = Details.GetChildNodes().SelectMany(device => device.GetChildNodes()).OfType<NodeLN>().Sum(node => node.ReportLst.Count);
                if (reportCount >= Details.MaxUnbufferedReportCount)
                {
                    MessageBox.Show("The IED holds the maximum number of reports (" + Details.MaxUnbufferedReportCount + ").");
                    return;
                }
            }

            _report.reportName = name;
            _report.reportID = reportID;
            _report.dataSet = (string)cmbxDataSet.SelectedItem;
            _report.intgPd = (uint)numIntgPd.Value;
            _report.confRev = (uint)numConfRev.Value;
            _report.buffTime = (uint)numBufTime.Value;
            _report.enabledClients = (uint)numEnabledClients.Value;
            _report.buffered = chkBuffered.Checked;
            _report.FObjTrgOps = new TriggerOption { dchg = chkDchg.Checked, qchg = chkQchg.Checked, dupd = chkDupd.Checked, period = chkPeriod.Checked, gi = chkGi.Checked };
            _report.FObjOptFields = new OptionalFields { seqNum = chkSeqNum.Checked, timeStamp = chkTimeStamp.Checked, reasonCode = chkReasonCode.Checked, dataSet = chkDataSet.Checked };
            if (FIsAddReport)
            {
                _logicalNode.ReportLst.Add(_report);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
