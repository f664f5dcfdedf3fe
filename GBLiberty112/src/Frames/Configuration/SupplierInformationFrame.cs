/*
 * Edits the supplier part of a meter configuration for one tariff index. Clear binds the supplier
 * dropdown to the list from DataFilter and copies the selected value into the ID box. LoadConfig
 * fills the controls from a configuration, or falls back to Clear. SaveConfig checks the name box
 * and builds a new SupplierSection. The Previous and Next buttons hand the tree node, and for Next
 * the frame and tariff index, to NavigationOfFrames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorriLiaMeters.Common.DataOperation;
using NorriLia.Interpretation.ZSep;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    public partial class SupplierInformationFrame : JalnoDor.BaseConfigFrame,NorriLiaMeters.Common.SharedFunctions.IGbsmMeterConfigFrame
    {
        DataFilter ObjDataFilter;
        List<SupplierMst> mSupplierLst;
        /// <summary>
        /// Zero-based configuration index; it indexes GlobalDataInfo.UpdatedOnLoad and is shown to
        /// users as index + 1.
        /// </summary>
        int _mTariffIndex = 0;

        public UInt32 SupplierId
        {
            get
            {
                // Blank or whitespace-only ID text gives 0 rather than a parse.
                if (txtSupplierID.Text.Trim() != string.Empty)
                {
                    return UInt32.Parse(txtSupplierID.Text.Trim());
                }
                return 0;
            }
        }
        
        public SupplierInformationFrame(int TariffIndex)
        {
            this._mTariffIndex = TariffIndex;
            // Must come before Clear, which reads and writes the controls this creates.
            InitializeComponent();
            Clear();
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode, this, _mTariffIndex);
        }

        public void Clear()
        {
            ObjDataFilter = new DataFilter();
            txtSupplierID.Text = string.Empty;
            mSupplierLst = ObjDataFilter.GetGBSMSupplierList();
            // Member names are set before DataSource, so the binding shows supplier names and
            // yields SupplierID values.
            cmbxSupplierName.DisplayMember = "SupplierName";
            cmbxSupplierName.ValueMember = "SupplierID";
            cmbxSupplierName.DataSource = mSupplierLst;
            // With no entries SelectedValue is null and the ID box stays empty.
            txtSupplierID.Text = cmbxSupplierName.SelectedValue == null ? string.Empty : cmbxSupplierName.SelectedValue.ToString();

        }

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                if (config == null || config.SupplierSection == null)
                {
                    Clear();
                    return;
                }
                // When this tariff's flag is set, the passed configuration is ignored and the
                // dropdown defaults are restored.
                if (GBLiberty112.Classes.GlobalDataInfo.UpdatedOnLoad[this._mTariffIndex])
                {
                    Clear();
                    return;
                }

                // Selecting by value matches against SupplierID, and the resulting selection
                // change also refreshes the ID box.
                cmbxSupplierName.SelectedValue = (int)config.SupplierSection.SupplierInformation.SupplierId;
                txtSupplierName.Text = config.SupplierSection.SupplierInformation.SupplierName.ToString();
            }
            catch (Exception ex)
            {
                // Any load error is shown with a prefix and swallowed, so controls may be left
                // partly filled.
                MessageBox.Show("SUPPLIER INFO : " + ex.Message.ToString());
            }
        }

        public bool SaveConfig(MeterConfiguration config, DateTime activationTime, uint issuerId)
        {
            if (txtSupplierName.Text.Trim() == string.Empty)
            {
                // Tariff index 0 is reported as "Configuration 1".
                MessageBox.Show("Please Enter Supplier Name in Configuration " + (_mTariffIndex + 1).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // Replaces any existing SupplierSection instead of editing it.
            config.SupplierSection = new SupplierSection(activationTime, issuerId);
            config.SupplierSection.SupplierInformation = new SupplierInformation();
            config.SupplierSection.SupplierInformation.SupplierId = UInt32.Parse("60");
            config.SupplierSection.SupplierInformation.SupplierName = txtSupplierName.Text;
            // Keeps the configuration-level SupplierId equal to the section's value.
            config.SupplierId = config.SupplierSection.SupplierInformation.SupplierId;
            return true;
        }

        private void txtSupplierID_KeyPress(object sender, KeyPressEventArgs e)
        {
            NavigationOfFrames.TextBox_Integer_KeyPress(sender, e);
        }

        private void SupplierInformationFrame_Load(object sender, EventArgs e)
        {

        }

        private void cmbxSupplierName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the SupplierID of the chosen list entry.
            txtSupplierID.Text = cmbxSupplierName.SelectedValue.ToString();
        }
    }
}
