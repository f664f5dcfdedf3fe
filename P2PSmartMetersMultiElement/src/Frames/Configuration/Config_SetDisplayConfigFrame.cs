/*
 * Lets the user build the meter's ordered display list. The product named in the shared global
 * data picks the available displays from master data; Add copies one into the grid, and Remove, Up
 * and Down edit and reorder the rows. LoadConfig fills the grid from a ConfigDisplaySettings and
 * SaveConfig writes it back, so the grid is the only state between them. The code column is
 * hidden, and the identifier column is the only one the user can edit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;
using static NorriLiaMeters.Common.DataOperation.GBSMMasterData;

namespace P2PSmartMetersMultiElement.Frames.Configuration
{
    /// <summary>
    /// The display list of the meter (CnVDispList): the displays the product offers, taken from
    /// the master data by the product's file type and name, are added to an ordered list, each
    /// with its display identifier (by default its position).
    /// </summary>
    public partial class Config_SetDisplayConfigFrame : BaseConfigFrame, IGbsmSetDisplayConfigFrame
    {
        private PanelMeterFrame _panelMeterFrame;
        private MainFrame _mainFrame;
        private DataFilter ObjDataFilter;
        private List<DisplayConfiguration> mAvailableDisplays;

        public Config_SetDisplayConfigFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _panelMeterFrame = panelMeterFrame;
            _mainFrame = mainFrame;
            // The controls must exist before PopulateControls binds the list box to them.
            InitializeComponent();
            PopulateControls();
        }

        private void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Matches on the exact product name; with no match the list stays empty, so the list
            // box shows nothing and Add does nothing.
            ProductMst product = ObjDataFilter.GetGBSMProductListSupported().FirstOrDefault(p => p.ProductName == globalData.selectedproductname);
            mAvailableDisplays = product == null ? new List<DisplayConfiguration>()
                                                 : ObjDataFilter.GetDisplayConfigurationParameters(product.FileType, product.ProductName);
            lstbxAvailable.DisplayMember = "DisplayConfigDesc";
            lstbxAvailable.DataSource = mAvailableDisplays;
        }

        public void Clear()
        {
            grdDisplayList.Rows.Clear();
        }

        private void AddRow(string name, ushort code, ushort identifier)
        {
            int index = grdDisplayList.Rows.Add();
            grdDisplayList[colDisplayName.Index, index].Value = name;
            grdDisplayList[colDisplayCode.Index, index].Value = code;
            grdDisplayList[colDisplayIdentifier.Index, index].Value = identifier;
        }

        public void LoadConfig(ConfigDisplaySettings displayconfig)
        {
            try
            {
                // Clearing first means that a null settings object or a null parameter array
                // leaves the grid empty rather than holding the previous rows.
                Clear();
                if (displayconfig == null || displayconfig.DisplayConfigParameter == null)
                {
                    return;
                }
                foreach (DisplayConfigParameters item in displayconfig.DisplayConfigParameter)
                {
                    AddRow(item.Displayname, item.Displaycode, item.DisplayIdentifier);
                }
            }
            catch (Exception ex)
            {
                // A failure while filling is shown to the user instead of thrown; rows added
                // before the failure stay in the grid.
                MessageBox.Show("DISPLAY CONFIGURATION : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes the list in its shown order; an identifier that is not a number from 0 to 65535
        /// stops the save.
        /// </summary>
        public bool SaveConfig(ConfigDisplaySettings displayconfig, DateTime activationTime, uint issuerId)
        {
            List<DisplayConfigParameters> items = new List<DisplayConfigParameters>();
            // The grid does not allow user-added rows, so Rows.Count includes no blank new-row
            // entry and every row is a real display.
            for (int i = 0; i < grdDisplayList.Rows.Count; i++)
            {
                ushort identifier;
                object value = grdDisplayList[colDisplayIdentifier.Index, i].Value;
                // ToString lets both the ushort stored by AddRow and text typed into the editable
                // column parse; a blank, negative or above-65535 entry fails here.
                if (value == null || !ushort.TryParse(value.ToString(), out identifier))
                {
                    MessageBox.Show("Please enter a Display Identifier from 0 to 65535.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning before the final assignment leaves displayconfig unchanged when
                    // any row is invalid.
                    return false;
                }
                DisplayConfigParameters item = new DisplayConfigParameters();
                item.Displayname = grdDisplayList[colDisplayName.Index, i].Value.ToString();
                // The unboxing works because AddRow always stores the code as a ushort and the
                // column is read-only.
                item.Displaycode = (ushort)grdDisplayList[colDisplayCode.Index, i].Value;
                item.DisplayIdentifier = identifier;
                // Every item gets the same page values.
                item.PageId = "0";
                item.PageNo = "Page 0";
                items.Add(item);
            }
            displayconfig.DisplayConfigParameter = items.ToArray();
            return true;
        }

        /// <summary>
        /// The new row's identifier is its one-based position at the time of adding, so it is 3
        /// when two rows already exist; later removes and moves never renumber it.
        /// </summary>
        private void btnAddDisplay_Click(object sender, EventArgs e)
        {
            DisplayConfiguration display = lstbxAvailable.SelectedItem as DisplayConfiguration;
            // SelectedItem is null when nothing is selected or the list is empty.
            if (display == null)
            {
                return;
            }
            // The master data holds the display code as four hex digits.
            AddRow(display.DisplayConfigDesc, ushort.Parse(display.DisplayConfigCode, NumberStyles.HexNumber), (ushort)(grdDisplayList.Rows.Count + 1));
        }

        private void btnRemoveDisplay_Click(object sender, EventArgs e)
        {
            // With MultiSelect off, at most one row is selected; the remaining rows keep their
            // identifiers.
            if (grdDisplayList.SelectedRows.Count > 0)
            {
                grdDisplayList.Rows.Remove(grdDisplayList.SelectedRows[0]);
            }
        }

        private void MoveSelected(int step)
        {
            if (grdDisplayList.SelectedRows.Count == 0)
            {
                return;
            }
            int index = grdDisplayList.SelectedRows[0].Index;
            int target = index + step;
            // Up on the first row or Down on the last row does nothing.
            if (target < 0 || target >= grdDisplayList.Rows.Count)
            {
                return;
            }
            // For example, a selected index of 2 with step -1 gives target 1: the row is taken out
            // and reinserted at 1, so the row that was above it moves down one place.
            DataGridViewRow row = grdDisplayList.Rows[index];
            grdDisplayList.Rows.RemoveAt(index);
            grdDisplayList.Rows.Insert(target, row);
            // The moved row is selected again so that repeated clicks keep moving the same
            // display.
            grdDisplayList.ClearSelection();
            grdDisplayList.Rows[target].Selected = true;
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode, this);
        }
    }
}
