/*
 * Edits the IED name and configuration revision held in the configuration's IED details. Load
 * copies the current values into the two boxes and sets their length caps. Key presses are
 * filtered to letters and digits, and OK trims both values and checks them again before writing
 * them back. Any failed check shows a message and returns with DialogResult unset, so the dialog
 * stays open and the details are unchanged.
 */
using System;
using System.Windows.Forms;
using ObteVan;
using VelriNex;
using IxraRen.ResourceFile;

namespace IxraRen.Forms.IEC61850
{
    /// <summary>
    /// Edits the IED name and the configuration revision of the CID file loaded in the IEC 61850 screen. The
    /// values go to the configuration's IED details only when OK passes the checks the screen applies to a loaded
    /// file: both alphanumeric, the name within IEDNameMaxLength, the revision within RS_ConfigRevMaxLength.
    /// </summary>
    public partial class IEC61850IEDDetailsEditior : Form
    {
        private Cfg_ConfigurationData _configurationData;

        public IEC61850IEDDetailsEditior(Cfg_ConfigurationData aConfigurationData)
        {
            _configurationData = aConfigurationData;
            InitializeComponent();
        }

        private void IEC61850IEDDetailsEditior_Load(object sender, EventArgs e)
        {
            VelriNex.ConfigurationData.IEDDetails details = _configurationData.FObjIEC61850Data.FobjIEDDetails;
            // The name limit comes from the IED details and the revision limit from a resource
            // string, so the two caps are independent.
            txtBxIEDName.MaxLength = details.IEDNameMaxLength;
            txtBxConfigRev.MaxLength = Convert.ToInt32(Rx_IEC61850.RS_ConfigRevMaxLength);
            // Setting Text in code is not capped by MaxLength, so a stored value already longer
            // than the limit is loaded as it is and only refused by the length check on OK.
            txtBxIEDName.Text = details.IEDName;
            txtBxConfigRev.Text = details.ConfigRevision;
        }

        private void txtBxIEDName_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }

        private void txtBxConfigRev_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = CommonLibrary.AllowAlphaNumericOnly(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            VelriNex.ConfigurationData.IEDDetails details = _configurationData.FObjIEC61850Data.FobjIEDDetails;
            string iedName = txtBxIEDName.Text.Trim();
            string configRevision = txtBxConfigRev.Text.Trim();
            // Trimming comes first, so input of only spaces counts as empty and gets the
            // mandatory-fields message rather than the invalid-value one.
            if (iedName.Length == 0 || configRevision.Length == 0)
            {
                MessageBox.Show(Rx_IEC61850.RS_MSG_AllFieldsMandatory);
                return;
            }
            if (!CommonLibrary.IsAlphaNumericValue(iedName) || iedName.Length > details.IEDNameMaxLength)
            {
                MessageBox.Show(Rx_IEC61850.RS_MSG_IEDInvalid);
                return;
            }
            if (!CommonLibrary.IsAlphaNumericValue(configRevision) || configRevision.Length > Convert.ToInt32(Rx_IEC61850.RS_ConfigRevMaxLength))
            {
                MessageBox.Show(Rx_IEC61850.RS_MSG_ConfgiRevInvalid);
                return;
            }
            // Both values are written only after every check has passed, so the details never end
            // up with one new value and one old one.
            details.IEDName = iedName;
            details.ConfigRevision = configRevision;
            DialogResult = DialogResult.OK;
        }
    }
}
