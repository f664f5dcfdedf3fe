/*
 * Edits the IHD settings held in an IHDConfiguration. Clear resets the controls and binds the
 * supplier list and the currency enum values. LoadConfig copies a configuration into the controls.
 * SaveConfig checks the required fields first and writes back only when all of them are filled.
 * The currency checkbox decides whether the currency combo can be used and whether a currency is
 * stored.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using MultiUtilityPipit.Common;
using MultiUtilityPipit.ConfigurationData;

namespace MultiUtilityPipit.Frames.Configuration
{
    /// <summary>
    /// The IHD settings page: configuration ID, supplier, supplier phone number or text message
    /// and the optional currency.
    /// </summary>
    public partial class IHDInformationFrame : BaseConfigFrame, IGbsmIHDConfigFrame
    {
        #region private data

        Config_IHDFrame _IHDConfigFrame;
        MainFrame _mainFrame;

        #endregion

        public IHDInformationFrame(Config_IHDFrame IHDConfigFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _IHDConfigFrame = IHDConfigFrame;
            InitializeComponent();
            // Clear needs the controls, so it runs after InitializeComponent.
            Clear();
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handed to CommonFunctions with the base page's treeNode.
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// To clear the IHD Information Frame
        /// </summary>
        public void Clear()
        {
            txtConfigurationID.Text = string.Empty;
            txtSupplierPhoneNo.Text = string.Empty;
            // Setting DisplayMember and ValueMember before DataSource means the list shows Name.
            // SelectedValue, used by LoadConfig and SaveConfig, then reads Value.
            cmbxSupplierName.DisplayMember = "Name";
            cmbxSupplierName.ValueMember = "Value";
            cmbxSupplierName.DataSource = CommonFunctions.GetSupplierSelectionNameValues();
            // The items are the enum values themselves, so SelectedItem can be cast straight back
            // to CurrencySelection in SaveConfig.
            cmbxCurrency.DataSource = Enum.GetValues(typeof(ConstantDeclaration.CurrencySelection));
            chkCurrency.Checked = false;
            // This is set directly because assigning false to an already unchecked box raises no
            // CheckedChanged.
            cmbxCurrency.Enabled = false;
        }

        /// <summary>
        /// To read the IHD settings from the configuration and write them into the frame.
        /// </summary>
        public void LoadConfig(IHDConfiguration config)
        {
            txtConfigurationID.Text = config.ConfigurationID;
            // The cast to int makes the enum match the int values in the supplier list's Value
            // member.
            cmbxSupplierName.SelectedValue = (int)config.SupplierCode;
            txtSupplierPhoneNo.Text = config.SuppliePhoneNo;
            // A change in Checked raises CheckedChanged, which enables or disables the currency
            // combo to match.
            chkCurrency.Checked = config.IsCurrencyConfigured;
            if (config.IsCurrencyConfigured)
            {
                // When no currency is configured, the combo keeps whatever it showed before.
                cmbxCurrency.SelectedItem = config.CurrencyCode;
            }
        }

        /// <summary>
        /// To write the IHD settings of the frame into the configuration; false leaves it
        /// untouched.
        /// </summary>
        public bool SaveConfig(IHDConfiguration config)
        {
            // Checks stop at the first empty field after showing a message, so config is never
            // partly written.
            if (txtConfigurationID.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please enter the Configuration ID.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (cmbxSupplierName.SelectedValue == null)
            {
                MessageBox.Show("Please select the Supplier Name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (txtSupplierPhoneNo.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please enter the Supplier Phone Number/Text Message.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            config.ConfigurationID = txtConfigurationID.Text.Trim();
            // SelectedValue is a boxed int, so it is unboxed to int and then converted to
            // SupplierSelection.
            config.SupplierCode = (ConstantDeclaration.SupplierSelection)(int)cmbxSupplierName.SelectedValue;
            config.SuppliePhoneNo = txtSupplierPhoneNo.Text.Trim();
            config.IsCurrencyConfigured = chkCurrency.Checked;
            if (chkCurrency.Checked)
            {
                // When the box is unchecked, CurrencyCode keeps its earlier value and only
                // IsCurrencyConfigured marks it unused.
                config.CurrencyCode = (ConstantDeclaration.CurrencySelection)cmbxCurrency.SelectedItem;
            }
            return true;
        }

        private void txtSupplierPhoneNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            CommonFunctions.TextBox_Integer_KeyPress(sender, e);
        }

        private void chkCurrency_CheckedChanged(object sender, EventArgs e)
        {
            cmbxCurrency.Enabled = chkCurrency.Checked;
        }
    }
}
