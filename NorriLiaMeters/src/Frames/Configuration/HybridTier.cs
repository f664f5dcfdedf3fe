/*
 * A user control edits one hybrid tier: a label, a summation flag and a grid of price blocks, each
 * with a threshold, plus one Last Block. Add checks the threshold and price inputs, inserts a row,
 * sorts the grid by the hidden numeric threshold column and renumbers the blocks. Remove deletes
 * the selected rows and renumbers. LoadData fills the grid from a HybridTierData, and SaveConfig
 * builds one back with one fewer threshold than prices, because the Last Block carries only a
 * price. The Add button stays disabled until SetAddEnabled is called, and the price caption
 * follows the currency of the global data entry selected by ProductInfoKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Classes;

namespace NorriLiaMeters.Frames.Configuration
{
    public partial class HybridTier : UserControl
    {
        public HybridTier()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to the designer-created column and
            // label.
            populateControls();
            btnAddBlockHB.Enabled = false;
            
        }

        private void populateControls()
        {
            // Without a selected product entry, the designer's captions are left as they are.
            if ((GlobalDataInfo.ProductInfoKey != null) && (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey)))
            {
                GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

                if (globalData.CurrConfig.CCode == ZbCurrencyCode.Pound)
                {
                    colBlockPrice.HeaderText = "Price(p)";
                    lblPriceBlockHB.Text = "Price(p)";
                }
                else if (globalData.CurrConfig.CCode == ZbCurrencyCode.OMR)
                {
                    colBlockPrice.HeaderText = "Price(B)";
                    lblPriceBlockHB.Text = "Price(B)";
                }
                else
                {
                    colBlockPrice.HeaderText = "Price(c)";
                    lblPriceBlockHB.Text = "Price(c)";
                }
            }
        }

        private void btnAddBlockHB_Click(object sender, EventArgs e)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // This is checked before the input checks, so a full grid refuses any new block,
            // including a Last Block.
            if (grdBlockHB.Rows.Count == globalData.MaxBlock_Hybrid)
            {
                MessageBox.Show(string.Format("Maximum {0} Block definitions are allowed.", globalData.MaxBlock_Hybrid), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (txtbxThresholdHB.Text == string.Empty)
            {
                MessageBox.Show("Please enter Threshold.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxThresholdHB.Focus();
                return;
            }

            if (txtbxPriceBlockHB.Text == string.Empty)
            {
                MessageBox.Show("Please enter Price.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxPriceBlockHB.Focus();
                return;
            }

            // Auto select Last Block if only one more block can be added
            if (grdBlockHB.Rows.Count == globalData.MaxBlock_Hybrid - 1)
            {
                // With, say, MaxBlock_Hybrid 4 and three rows, none of them the Last Block, the
                // fourth row is forced to be the Last Block. Checking the box also fires
                // chkLastBlockHB_CheckedChanged, which disables the threshold input.
                bool isLastBlockFlagSet = false;

                for (int i = 0; i < grdBlockHB.Rows.Count; i++)
                {
                    if ((Boolean)grdBlockHB[colIsLastBlock.Index, i].Value == true)
                    {
                        isLastBlockFlagSet = true;
                    }
                }

                if (!isLastBlockFlagSet)
                {
                    chkLastBlockHB.Checked = true;
                }
            }

            // The Last Block stores no real threshold, so 0 is used here, and only the
            // duplicate-Last-Block check below applies to it.
            decimal thresholdVal = chkLastBlockHB.Checked ? 0 : txtbxThresholdHB.Value;

            for (int i = 0; i < grdBlockHB.Rows.Count; i++)
            {
                if ((Boolean)grdBlockHB[colIsLastBlock.Index, i].Value && chkLastBlockHB.Checked)
                {
                    MessageBox.Show("Entry for Last Block already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    chkLastBlockHB.Checked = false;
                    return;
                }
                else if ((Boolean)(grdBlockHB[colIsLastBlock.Index, i].Value) == false && (thresholdVal == Convert.ToDecimal(grdBlockHB[colThresholdValue.Index, i].Value.ToString())))
                {
                    MessageBox.Show("Entry for selected Threshold already exists.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            int rowIndex = grdBlockHB.Rows.Add();
            // The row object is kept because the sort below moves the row and changes its index.
            DataGridViewRow newRow = grdBlockHB.Rows[rowIndex];

            if (!chkLastBlockHB.Checked)
            {
                grdBlockHB[colThreshold.Index, rowIndex].Value = thresholdVal.ToString("F1");
                grdBlockHB[colThresholdValue.Index, rowIndex].Value = thresholdVal;
            }
            else
            {
                grdBlockHB[colThreshold.Index, rowIndex].Value = "Last Block";
                // The sort key 100000 puts the Last Block after every smaller threshold once the
                // grid is sorted, which SaveConfig relies on when it checks the final row.
                grdBlockHB[colThresholdValue.Index, rowIndex].Value = 100000m;
            }

            // Formatting with F3 and converting back rounds the price to three decimals, so
            // 12.34567 becomes 12.346.
            string blockprice = txtbxPriceBlockHB.Value.ToString("F3");
            grdBlockHB[colBlockPrice.Index, rowIndex].Value = Convert.ToDecimal(blockprice);
            grdBlockHB[colIsLastBlock.Index, rowIndex].Value = chkLastBlockHB.Checked;

            grdBlockHB.Sort(colThresholdValue, System.ComponentModel.ListSortDirection.Ascending);
            // The index is read again after Sort, because the new row may have moved.
            rowIndex = newRow.Index;

            for (int i = 0; i < grdBlockHB.Rows.Count; i++)
            {
                // Block numbers are rewritten as 1..n in sorted order, and every row is deselected
                // so that only the new row ends up selected.
                grdBlockHB[ColBlockNo.Index, i].Value = i + 1;
                grdBlockHB.Rows[i].Selected = false;
            }
            // Unchecking also re-enables the threshold input through the CheckedChanged handler.
            chkLastBlockHB.Checked = false;

            grdBlockHB.Rows[rowIndex].Selected = true;
            grdBlockHB.FirstDisplayedScrollingRowIndex = rowIndex;
            grdBlockHB.Update();
        }

        private void btnRemoveBlockHB_Click(object sender, EventArgs e)
        {
            if (grdBlockHB.Rows.Count == 0 || grdBlockHB.SelectedRows == null)
            {
                return;
            }
            // The count is taken first because each removal shrinks SelectedRows; removing entry 0
            // each time walks through all of them.
            int selRows = grdBlockHB.SelectedRows.Count;

            for (int i = 0; i < selRows; i++)
            {
                grdBlockHB.Rows.Remove(grdBlockHB.SelectedRows[0]);
            }

            for (int i = 0; i < grdBlockHB.Rows.Count; i++)
            {
                grdBlockHB[ColBlockNo.Index, i].Value = i + 1;
            }
        }

        public void Clear()
        {
            txtbxTierLabelHB.Text = string.Empty;
            chkbxSummationmodeHB.Checked = false;
            // The numeric inputs go back to their Minimum, not to zero.
            txtbxThresholdHB.Value = txtbxThresholdHB.Minimum;
            txtbxPriceBlockHB.Value = txtbxPriceBlockHB.Minimum;
            chkLastBlockHB.Checked = false;
            grdBlockHB.Rows.Clear();
        }

        /// <summary>
        /// To set focus to tier label once tier configuration dialog is open
        /// </summary>
        public void SetFocus()
        {
            txtbxTierLabelHB.Focus();
        }

        public void SetAddEnabled()
        {
            // Add stays disabled from construction until this is called; SetAddDisabled reverses
            // it.
            btnAddBlockHB.Enabled = true;
        }

        public void SetAddDisabled()
        {
            btnAddBlockHB.Enabled = false;
        }
        public void LoadData(HybridTierData data)
        {
            try
            {
                // Clearing first makes loading replace any existing rows rather than append to
                // them.
                Clear();
                txtbxTierLabelHB.Text = data.TierLabel;
                chkbxSummationmodeHB.Checked = data.IsSummation;

                for (int i = 0; i < data.Prices.Length; i++)
                {
                    int rowIndex = grdBlockHB.Rows.Add();

                    // The final price is taken as the Last Block, so Thresholds must hold at least
                    // Prices.Length - 1 values; three prices use Thresholds[0] and Thresholds[1].
                    if (i != data.Prices.Length - 1)
                    {
                        grdBlockHB[colThreshold.Index, rowIndex].Value = data.Thresholds[i].ToString();
                        grdBlockHB[colThresholdValue.Index, rowIndex].Value = (decimal)data.Thresholds[i];
                    }
                    else
                    {
                        grdBlockHB[colThreshold.Index, rowIndex].Value = "Last Block";
                        // The loaded Last Block gets the sort key 99999, and the rows keep their
                        // array order, since no sort is done here.
                        grdBlockHB[colThresholdValue.Index, rowIndex].Value = 99999m;
                    }
                    grdBlockHB[colBlockPrice.Index, rowIndex].Value = (decimal)data.Prices[i];
                    grdBlockHB[colIsLastBlock.Index, rowIndex].Value = i == data.Prices.Length - 1;

                    grdBlockHB[ColBlockNo.Index, rowIndex].Value = rowIndex + 1;
                }
            }
            catch (Exception ex)
            {
                // An exception shows a message and leaves in the grid whatever rows were added
                // before it.
                MessageBox.Show("HYBRID TIER CONFIG LOAD : " + ex.Message.ToString());
            }
        }

        public HybridTierData SaveConfig()
        {
            if (txtbxTierLabelHB.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Please Enter Tier Label.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (grdBlockHB.Rows.Count == 0)
            {
                MessageBox.Show("Atleast 1 block must be defined.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // The grid is kept sorted by threshold value, so the Last Block is expected as the
            // final row; if it is not, saving is refused.
            if ((Boolean)grdBlockHB[colIsLastBlock.Index, grdBlockHB.Rows.Count - 1].Value == false)
            {
                MessageBox.Show("Last Block must be defined in block thresholds.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            HybridTierData data = new HybridTierData();
            data.TierLabel = txtbxTierLabelHB.Text;
            data.IsSummation = chkbxSummationmodeHB.Checked;
            // With three rows, Thresholds gets 2 slots and Prices gets 3. The Last Block, as the
            // final row, is the only row writing no threshold, which keeps i inside Thresholds.
            data.Thresholds = new double[grdBlockHB.Rows.Count - 1];
            data.Prices = new double[grdBlockHB.Rows.Count];

            for (int i = 0; i < grdBlockHB.Rows.Count; i++)
            {
                if ((Boolean)grdBlockHB[colIsLastBlock.Index, i].Value == false)
                {
                    // Cells hold boxed decimals, so they are unboxed as decimal before the
                    // conversion; a direct cast of the boxed value to double would throw.
                    data.Thresholds[i] = (double)(decimal)grdBlockHB[colThresholdValue.Index, i].Value; ;
                }

                data.Prices[i] = (double)(decimal)grdBlockHB[colBlockPrice.Index, i].Value;
            }
            return data;
        }

        private void chkLastBlockHB_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches reset the threshold text to 0; they differ only in whether it can be
            // edited.
            if (chkLastBlockHB.Checked)
            {
                txtbxThresholdHB.Text = "0";
                txtbxThresholdHB.Enabled = false;
            }
            else
            {
                txtbxThresholdHB.Text = "0";
                txtbxThresholdHB.Enabled = true;
            }
        }


        private void NumericUpDownValue_ValueChanged(object sender, EventArgs e)
        {
            // Each NumericUpDown wired to this event passes itself to the shared
            // NavigationOfFrames handler.
            NavigationOfFrames.NumericUpDownValueChangeHandler((NumericUpDown)sender);
        }

    }

    /// <summary>
    /// Hybrid Tier Data
    /// </summary>
    public class HybridTierData
    {
        public string TierLabel { get; set; }
        public bool IsSummation { get; set; }
        /// <summary>
        /// As SaveConfig writes it and LoadData reads it, this array is one entry shorter than
        /// Prices; the last price belongs to the Last Block.
        /// </summary>
        public double[] Thresholds { get; set; }
        public double[] Prices { get; set; }
    }
}
