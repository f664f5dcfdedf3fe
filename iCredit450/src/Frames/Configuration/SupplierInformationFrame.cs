/*
 * Fills a supplier drop-down from a data filter and copies supplier details between that frame and
 * a meter configuration. The constructor takes the panel meter from the tariff frame, builds the
 * controls and then calls Clear. Clear reloads the supplier list and copies the selected
 * supplier's value into the hidden ID box. LoadConfig pushes a stored supplier back into the
 * controls. SaveConfig checks the typed name and then rebuilds the configuration's supplier
 * section. The Previous and Next buttons pass the frame's treeNode to NavigationOfFrames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using JalnoDor;
using NorriLia.Interpretation.ZSep;
using iCredit450.Classes;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace iCredit450.Frames.Configuration
{
    public partial class SupplierInformationFrame : BaseConfigFrame, IGbsmMeterConfigFrame
    {
        #region private data

        private PanelMeter _panelMeter;
        Config_MeterTariffFrame _metertariffframe;
        MainFrame _mainFrame;
        DataFilter ObjDataFilter = new DataFilter();
        List<SupplierMst> mSupplierLst;

        #endregion

        /// <summary>
        /// To get the SupplierID value;
        /// </summary>
        public uint SupplierId
        {
            get
            {
                // A blank box yields 0; any other text goes through uint.Parse, which throws on
                // text such as "-1" or "12a".
                if (txtSupplierID.Text.Trim() != string.Empty)
                    return uint.Parse(txtSupplierID.Text.Trim());
                else
                    return 0;
            }
        }

        public SupplierInformationFrame(Config_MeterTariffFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            _metertariffframe = MeterTariffframe;
            // Clear reads and writes the controls, so it must run after InitializeComponent has
            // created them.
            InitializeComponent();
            Clear();
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }

        /// <summary>
        /// To clear the Supplier Information Frame
        /// </summary>
        public void Clear()
        {
            // A new DataFilter is made on every clear, so each call fetches the supplier list
            // again.
            ObjDataFilter = new DataFilter();
            txtSupplierID.Text = string.Empty;
            mSupplierLst = ObjDataFilter.GetGBSMSupplierList();
            // DisplayMember and ValueMember are set before DataSource, so binding shows names and
            // returns IDs from the first bind.
            cmbxSupplierName.DisplayMember = "SupplierName";
            cmbxSupplierName.ValueMember = "SupplierID";
            cmbxSupplierName.DataSource = mSupplierLst;
            // With an empty supplier list SelectedValue is null and the ID box stays empty.
            txtSupplierID.Text = cmbxSupplierName.SelectedValue == null ? string.Empty : cmbxSupplierName.SelectedValue.ToString();
        }

        /// <summary>
        /// To read the supplier information from the configuration and writes it into the SupplierInformationFrame.
        /// </summary>
        /// <param name="config">The meter configuration holding the supplier information</param>

        public void LoadConfig(MeterConfiguration config)
        {
            try
            {
                // A null configuration or a missing supplier section resets the frame to the list
                // defaults instead of failing.
                if (config == null || config.SupplierSection == null)
                {
                    Clear();
                    return;
                }

                // When UpdatedOnLoad is set, the stored supplier values are ignored and the frame
                // keeps the defaults from Clear.
                if (GlobalDataInfo.UpdatedOnLoad)
                {
                    Clear();
                    return;
                }
                else
                {
                    // A missing SupplierInformation or SupplierName here throws, and the catch
                    // below shows the error in a message box without passing it on.
                    cmbxSupplierName.SelectedValue = (int)config.SupplierSection.SupplierInformation.SupplierId;
                    txtSupplierName.Text = config.SupplierSection.SupplierInformation.SupplierName.ToString();
                }
            }
            catch (Exception eX)
            {
                MessageBox.Show("SUPPLIER INFO : " + eX.Message.ToString());
            }
        }

        /// <summary>
        /// To write the supplier information of the form into the configuration
        /// </summary>
        /// <param name="config">The meter configuration that receives the supplier information</param>
        public bool SaveConfig(MeterConfiguration config,DateTime activationTime, uint issuerId)
        {
            if (txtSupplierName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please Enter Supplier Name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false leaves the configuration untouched and tells the caller that
                // saving stopped on this frame.
                return false;
            }
            // The whole supplier section is replaced on each save, stamped with the given
            // activationTime and issuerId.
            config.SupplierSection = new SupplierSection(activationTime,issuerId);
            config.SupplierSection.SupplierInformation = new NorriLia.Interpretation.ZSep.SupplierInformation();
            config.SupplierSection.SupplierInformation.SupplierId = uint.Parse("61");
            config.SupplierSection.SupplierInformation.SupplierName = txtSupplierName.Text;
            // config.SupplierId is copied from the section so both places hold the same ID.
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
            // Keeps the hidden ID box matched to the chosen supplier, which is the text that
            // SupplierId parses.
            txtSupplierID.Text = cmbxSupplierName.SelectedValue.ToString();
        }
    }
}
