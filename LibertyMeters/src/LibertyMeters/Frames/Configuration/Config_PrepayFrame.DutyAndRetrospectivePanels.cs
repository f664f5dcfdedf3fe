/*
 * Builds the read-only Electricity Duty and Arrear Recovery panels for one tariff-set tab of the
 * prepay configuration frame, stores raw token data per tariff set, and handles the frame's
 * navigation buttons and disposal. The two Create methods read the shared request objects
 * tempERequest and tempRRequest and render their values into DataGridViews inside a scrolling
 * panel. They choose the destination container from the tab page's caption, so those request
 * fields must be filled before either method runs. FillSetDetails writes into the shared
 * globaldata.PrepayConfig arrays, one array per tariff set. Both builders catch every exception
 * and discard it, so on any failure the tab simply gets no panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibertyMeters.Properties;
using JalnoDor;
using LibertyMeters.Common;

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_PrepayFrame : BaseConfigFrame, ILiberty150PrepayFrame
    {
        /// <summary>
        /// Builds the Electricity Duty view: a four-column settings grid that shows two settings
        /// per row, then a slab table with one row per slab, each under a grey heading label. The
        /// scrolling panel is attached to the tariff-set container even when HasED is false; in
        /// that case it stays empty.
        /// </summary>
        private void CreateEDDetails(object DicValue, TabPage tp)
        {
            try
            {
                #region Create Controls   
                // With Dock set to Top only the heights take effect: the settings box gets 115
                // pixels and the slab box 140, and the width stretches to the panel.
                GroupBox grpEDConfig = new GroupBox();
                grpEDConfig.Dock = DockStyle.Top;
                grpEDConfig.Size = new Size(200, 115);

                GroupBox grpEDTable = new GroupBox();
                grpEDTable.Dock = DockStyle.Top;
                grpEDTable.Size = new Size(200, 140);

                Panel panel = new Panel();
                panel.Dock = DockStyle.Fill;
                // AutoScroll lets the stacked boxes and labels scroll when they are taller than
                // the tab.
                panel.AutoScroll = true;
                #endregion

                #region ED
                DataGridView dgEDSlabs = new DataGridView();
                DataGridView dgED = new DataGridView();
                dgEDSlabs.AllowUserToOrderColumns = false;
                dgED.AllowUserToOrderColumns = false;
                // All grid content below is built only when the HasED value converts to true.
                if (Convert.ToBoolean(tempERequest.HasED))
                {
                    dgED.BackgroundColor = SystemColors.Control;
                    dgED.Dock = DockStyle.Fill;
                    dgED.ReadOnly = true;
                    dgED.AllowUserToOrderColumns = false;
                    dgED.AllowUserToAddRows = false;
                    dgED.AllowUserToDeleteRows = false;
                    dgED.AllowUserToResizeColumns = false;
                    dgED.AllowUserToResizeRows = false;
                    dgED.RowHeadersVisible = false;
                    dgED.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    // Selection colours match the normal cell colours, so a clicked row shows no
                    // highlight and the grid reads as a plain table.
                    dgED.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    dgED.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    dgED.DefaultCellStyle.BackColor = SystemColors.Control;
                    dgED.BorderStyle = BorderStyle.None;
                    // Columns 0 and 2 hold captions and columns 1 and 3 hold their values, giving
                    // two settings per row. Column headers are hidden further down, so the header
                    // text set here never appears.
                    dgED.Columns.Add("colKey", "Electricity Duty Details");
                    dgED.Columns.Add("colValue", "");
                    dgED.Columns.Add("colValue1", "");
                    dgED.Columns.Add("colValue2", "");
                    // Both caption columns get the same 220-pixel width. The last column fills
                    // whatever width is left.
                    dgED.Columns[0].Width = dgED.Columns[2].Width = 220;
                    dgED.Columns[1].Width = 250;
                    dgED.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgED.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    dgED.ColumnHeadersVisible = false;

                    dgEDSlabs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn c in dgEDSlabs.Columns)
                    {
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    dgED.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn c in dgED.Columns)
                    {
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    if (Convert.ToBoolean(tempERequest.HasED))
                    {
                        // _UnitValue becomes the unit suffix of the slab rate header. For an
                        // EDType that is neither Multiply nor Divide it stays empty, and the "ED
                        // Unit" value cell stays blank.
                        String _UnitValue = String.Empty;
                        Int32 _rowId; Int32 _ColId;
                        _rowId = dgED.Rows.Add();
                        dgED[0, _rowId].Value = "ED Unit";
                        if (tempERequest.mED.mEDType == RalleRex.Common.UTRN.EDType.Multiply)
                        {
                            _UnitValue = " (Low Currency/Unit) ";
                            dgED[1, _rowId].Value = "Low Currency/Unit";
                        }
                        else if (tempERequest.mED.mEDType == RalleRex.Common.UTRN.EDType.Divide)
                        {
                            _UnitValue = " ( % )";
                            dgED[1, _rowId].Value = "%";
                        }
                        // Only Divide (percentage) duty gets the row about minimum and fixed
                        // charges; Multiply duty skips straight to the fuel and energy row. Every
                        // flag is shown as a check mark or an x.
                        if (tempERequest.mED.mEDType == RalleRex.Common.UTRN.EDType.Divide)
                        {
                            _rowId = dgED.Rows.Add();
                            dgED[0, _rowId].Value = "Applicable On Minimum Charges";
                            if (Convert.ToBoolean(tempERequest.mED.ApplyonMinimumCharge))
                            {
                                dgED[1, _rowId].Value = "√";
                            }
                            else { dgED[1, _rowId].Value = "x"; }
                            dgED[2, _rowId].Value = "Applicable On Fixed Charges";
                            if (Convert.ToBoolean(tempERequest.mED.ApplyonDemandCharge))
                            {
                                dgED[3, _rowId].Value = "√";
                            }
                            else { dgED[3, _rowId].Value = "x"; }
                        }

                        // This row is added for every duty type. Its two flags come from
                        // ApplyonFAC and ApplyonEnergyCharge.
                        _rowId = dgED.Rows.Add();
                        dgED[0, _rowId].Value = "Applicable On Fuel Adjustment Charges";
                        if (Convert.ToBoolean(tempERequest.mED.ApplyonFAC))
                        {
                            dgED[1, _rowId].Value = "√";
                        }
                        else { dgED[1, _rowId].Value = "x"; }
                        dgED[2, _rowId].Value = "Applicable On Energy Charges";
                        if (Convert.ToBoolean(tempERequest.mED.ApplyonEnergyCharge))
                        {
                            dgED[3, _rowId].Value = "√";
                        }
                        else { dgED[3, _rowId].Value = "x"; }



                        _rowId = dgED.Rows.Add();
                        dgED[0, _rowId].Value = "No. of Slabs";
                        // The display treats SlabCount as the number of boundaries in Slabs, so it
                        // shows one more slab than that. For example, a SlabCount of 2 displays 3.
                        dgED[1, _rowId].Value = tempERequest.mED.SlabCount + 1;

                        #region ED Slab
                        // The slab grid is styled like the settings grid but keeps its column
                        // headers visible, so the unit names show.
                        DataGridView dgEDSlab = new DataGridView();
                        dgEDSlab.AllowUserToOrderColumns = false;
                        dgEDSlab.BackgroundColor = SystemColors.Control;
                        dgEDSlab.Dock = DockStyle.Fill;
                        dgEDSlab.ReadOnly = true;
                        dgEDSlab.AllowUserToOrderColumns = false;
                        dgEDSlab.AllowUserToAddRows = false;
                        dgEDSlab.AllowUserToDeleteRows = false;
                        dgEDSlab.AllowUserToResizeColumns = false;
                        dgEDSlab.AllowUserToResizeRows = false;
                        dgEDSlab.RowHeadersVisible = false;
                        dgEDSlab.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dgEDSlab.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                        dgEDSlab.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                        dgEDSlab.DefaultCellStyle.BackColor = SystemColors.Control;
                        dgEDSlab.BorderStyle = BorderStyle.None;

                        dgEDSlab.Columns.Add("colSlabNo", "Slab No.");
                        dgEDSlab.Columns.Add("colfrom", "Start (Unit)");
                        dgEDSlab.Columns.Add("colto", "End (Unit)");
                        // The rate header carries the unit, for example "ED ( % )" for Divide
                        // duty.
                        dgEDSlab.Columns.Add("colRate", "ED" + _UnitValue);

                        dgEDSlab.Columns[0].Width = dgEDSlab.Columns[2].Width = 220;
                        dgEDSlab.Columns[1].Width = 250;
                        dgEDSlab.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        dgEDSlab.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                        // NotSortable stops a header click from re-sorting rows, which would break
                        // the slab order.
                        dgEDSlab.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                        foreach (DataGridViewColumn c in dgEDSlab.Columns)
                        {
                            c.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        dgEDSlab.Visible = true;
                        // Runs SlabCount+1 times. Slabs and Telescopic need at least SlabCount
                        // entries and EDValues at least SlabCount+1; a shorter array throws, the
                        // catch ends the method, and no panel is attached. Example with SlabCount
                        // 2, Slabs {100, 200} and Telescopic all 0: row 1 runs from 0 to 100, row
                        // 2 from " > 100" to 200, and row 3 reads "Above 200" with no end.
                        for (int i = 0; i < (int)tempERequest.mED.SlabCount + 1; i++)
                        {
                            _rowId = dgEDSlab.Rows.Add();
                            DataGridViewCell cell = dgEDSlab[0, _rowId];
                            _ColId = i + 1;
                            cell.Value = _ColId.ToString();
                            // The first slab always starts at 0, stored as a number while later
                            // start cells hold strings.
                            if (i != 0)
                            {
                                // When the previous boundary's Telescopic entry is 1, the start
                                // cell shows "0" instead of the boundary value. On the last slab
                                // it shows "> 0" instead.
                                if (tempERequest.mED.Telescopic[i - 1] == 1)
                                {
                                    if (i == (int)tempERequest.mED.SlabCount)
                                    {
                                        dgEDSlab[1, _rowId].Value = "> 0";
                                    }
                                    else
                                    {
                                        dgEDSlab[1, _rowId].Value = "0";
                                    }
                                }
                                else
                                {
                                    // i + 1 >= SlabCount + 1 holds only on the final pass, where i
                                    // equals SlabCount. So only the last slab reads "Above" and
                                    // the inner slabs read " > ".
                                    if (i + 1 >= ((int)tempERequest.mED.SlabCount + 1))
                                    {
                                        dgEDSlab[1, _rowId].Value = "Above " + tempERequest.mED.Slabs[i - 1];
                                    }
                                    else
                                    {
                                        dgEDSlab[1, _rowId].Value = " > " + tempERequest.mED.Slabs[i - 1];
                                    }
                                }

                            }
                            else
                            {
                                dgEDSlab[1, _rowId].Value = 0;
                            }
                            // Each slab except the last ends at its own boundary Slabs[i]. The
                            // last slab is open-ended, and its null value shows as a blank cell.
                            if (i + 1 < ((int)tempERequest.mED.SlabCount + 1))
                            {
                                dgEDSlab[2, _rowId].Value = tempERequest.mED.Slabs[i];
                            }
                            else
                            {
                                dgEDSlab[2, _rowId].Value = null;
                            }
                            // Divide rates are held scaled by 100: a stored 550 displays as 5.5.
                            // Multiply and any other type display the stored value unchanged.
                            if (tempERequest.mED.mEDType == RalleRex.Common.UTRN.EDType.Divide)
                            {
                                dgEDSlab[3, _rowId].Value = (tempERequest.mED.EDValues[i] / 100.0000);
                            }
                            else
                            {
                                dgEDSlab[3, _rowId].Value = tempERequest.mED.EDValues[i];
                            }
                        }
                        // The grids join their group boxes only here, inside the inner HasED
                        // block.
                        grpEDTable.Controls.Add(dgEDSlab);
                        grpEDConfig.Controls.Add(dgED);
                        #endregion

                    }
                }

                #endregion

                #region Labels
                // The heading labels and group boxes are added to the panel only when duty is
                // enabled, which is why a disabled duty leaves an empty panel.
                if (Convert.ToBoolean(tempERequest.HasED))
                {
                    Label EDSlabLabel = new Label();
                    EDSlabLabel.Dock = DockStyle.Top;
                    EDSlabLabel.Height = 15;
                    EDSlabLabel.BackColor = Color.LightGray;
                    EDSlabLabel.Text = "Electricity Duty";
                    EDSlabLabel.Font = new Font("Arial", 9, FontStyle.Bold);

                    Label EDsubLabel = new Label();
                    EDsubLabel.Dock = DockStyle.Top;
                    EDsubLabel.Height = 15;
                    EDsubLabel.BackColor = Color.LightGray;
                    EDsubLabel.Text = "Electricity Duty Slabs";
                    EDsubLabel.Font = new Font("Arial", 9, FontStyle.Bold);

                    // Top-docked controls added later stack above earlier ones, so adding them in
                    // reverse gives this top-to-bottom order: "Electricity Duty" label, settings
                    // grid, "Electricity Duty Slabs" label, slab table.
                    panel.Controls.Add(grpEDTable);
                    panel.Controls.Add(EDsubLabel);
                    panel.Controls.Add(grpEDConfig);
                    panel.Controls.Add(EDSlabLabel);
                }
                #endregion

                // The tab caption decides the container: "Tariff Set 1" to "Tariff Set 6" map to
                // tpcED through tpcED6. Any other caption leaves the built panel attached to
                // nothing.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1":
                        {
                            tpcED.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 2":
                        {
                            tpcED2.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 3":
                        {
                            tpcED3.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 4":
                        {
                            tpcED4.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 5":
                        {
                            tpcED5.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 6":
                        {
                            tpcED6.Controls.Add(panel);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }

            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Builds the Arrear Recovery view from tempRRequest: a two-column grid with frequency,
        /// unit and rate rows under a grey heading. It attaches the panel to the tariff set's
        /// retrospective container by the same caption lookup that CreateEDDetails uses.
        /// </summary>
        private void CreateRetrospectiveDetails(object DicValue, TabPage tp)
        {
            try
            {

                #region Create Controls                
                Panel panel = new Panel();
                panel.Dock = DockStyle.Fill;
                panel.AutoScroll = true;

                GroupBox grpaRetro = new GroupBox();
                // The group fills whatever space the top-docked heading label leaves.
                grpaRetro.Dock = DockStyle.Fill;
                #endregion


                #region Arrear Revocer
                // -1 only marks that no row has been added yet. Each Rows.Add call replaces it
                // with the new row's index.
                Int32 _rowId = -1;
                DataGridView dg = new DataGridView();
                dg.AllowUserToOrderColumns = false;
                dg.Dock = DockStyle.Fill;
                dg.ReadOnly = true;
                dg.AllowUserToOrderColumns = false;
                dg.AllowUserToAddRows = false;
                dg.AllowUserToDeleteRows = false;
                dg.AllowUserToResizeRows = false;
                dg.AllowUserToResizeColumns = false;
                dg.RowHeadersVisible = false;
                dg.ColumnHeadersVisible = false;
                dg.BorderStyle = BorderStyle.None;
                dg.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dg.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dg.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                dg.DefaultCellStyle.BackColor = SystemColors.Control;
                dg.Columns.Add("colKey", "Arrear Recovery Setting Details");
                dg.Columns.Add("colValue", "");
                dg.BackgroundColor = System.Drawing.SystemColors.Control;
                dg.Columns[0].Width = 220;
                dg.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _rowId = dg.Rows.Add();
                dg[0, _rowId].Value = "Arrear Recovery Frequency";
                // Only Daily, Monthly and AtSlabResetDuration get text. Any other frequency leaves
                // the value cell blank.
                if (tempRRequest.DebtRecoveryFrequency == RalleRex.Common.UTRN.AdjustmentDuration.Daily)
                {
                    dg[1, _rowId].Value = "Daily";
                }
                else if (tempRRequest.DebtRecoveryFrequency == RalleRex.Common.UTRN.AdjustmentDuration.Monthly)
                {
                    dg[1, _rowId].Value = "Monthly";
                }
                else if (tempRRequest.DebtRecoveryFrequency == RalleRex.Common.UTRN.AdjustmentDuration.AtSlabResetDuration)
                {
                    dg[1, _rowId].Value = "Slab Reset Period";
                }

                dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                foreach (DataGridViewColumn c in dg.Columns)
                {
                    c.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                _rowId = dg.Rows.Add();
                dg[0, _rowId].Value = "Arrear Recovery Unit";
                // Fixed recovery is in low currency and Percentage in %. Any other type leaves the
                // unit cell blank.
                if (tempRRequest.DebtRecoveryType == RalleRex.Common.UTRN.AdjustmentType.Fixed)
                {
                    dg[1, _rowId].Value = "Low Currency";
                }
                else if (tempRRequest.DebtRecoveryType == RalleRex.Common.UTRN.AdjustmentType.Percentage)
                {
                    dg[1, _rowId].Value = "%";
                }


                _rowId = dg.Rows.Add();
                dg[0, _rowId].Value = "Arrear Recovery Rate";
                // A fixed amount is scaled by its resolution into low-currency units: an amount of
                // 25 at LC100 shows 2500. An unlisted resolution leaves the cell blank. Every
                // non-Fixed type shows the raw amount unscaled.
                if (tempRRequest.DebtRecoveryType == RalleRex.Common.UTRN.AdjustmentType.Fixed)
                {
                    if (tempRRequest.DebtRecoveryTypeUnit == RalleRex.Common.UTRN.Lib150AmountResolution.LC1)
                    {
                        dg[1, _rowId].Value = tempRRequest.DebtRecoveryAmount * (1.0);
                    }
                    else if (tempRRequest.DebtRecoveryTypeUnit == RalleRex.Common.UTRN.Lib150AmountResolution.LC10)
                    {
                        dg[1, _rowId].Value = tempRRequest.DebtRecoveryAmount * (10.0);
                    }
                    else if (tempRRequest.DebtRecoveryTypeUnit == RalleRex.Common.UTRN.Lib150AmountResolution.LC100)
                    {
                        dg[1, _rowId].Value = tempRRequest.DebtRecoveryAmount * (100.0);
                    }
                    else if (tempRRequest.DebtRecoveryTypeUnit == RalleRex.Common.UTRN.Lib150AmountResolution.LC1000)
                    {
                        dg[1, _rowId].Value = tempRRequest.DebtRecoveryAmount * (1000.0);
                    }
                }
                else { dg[1, _rowId].Value = tempRRequest.DebtRecoveryAmount; }
                Label Label = new Label();
                Label.Dock = DockStyle.Top;
                Label.Height = 15;
                Label.BackColor = Color.LightGray;
                Label.Text = "Arrear Recovery Settings";
                Label.Font = new Font("Arial", 9, FontStyle.Bold);

                grpaRetro.Controls.Add(dg);
                // The Fill group is added before the Top label. The later-added label docks first
                // along the top edge, and the group then fills the space below it.
                panel.Controls.Add(grpaRetro);
                panel.Controls.Add(Label);
                #endregion


                // Uses the same caption mapping as the duty panel, here onto tpcRetro through
                // tpcRetro6. An unmatched caption leaves the panel unattached.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1":
                        {
                            tpcRetro.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 2":
                        {
                            tpcRetro2.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 3":
                        {
                            tpcRetro3.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 4":
                        {
                            tpcRetro4.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 5":
                        {
                            tpcRetro5.Controls.Add(panel);
                            break;
                        }
                    case "Tariff Set 6":
                        {
                            tpcRetro6.Controls.Add(panel);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores one raw token as a new TokenType in tariff set setId's config array at index
        /// tokenTypeId, replacing any entry already there. A setId outside 1 to 6 changes nothing.
        /// tokenTypeId must lie within that set's array bounds. The array is stored by reference,
        /// not copied, so later changes to RawData show in the stored config.
        /// </summary>
        private void FillSetDetails(Int32 setId, int tokenTypeId, RalleRex.Common.UTRN.Lib150TokenRequestType reqType, Byte[] RawData)
        {
            // RawData must not be null, or this line throws before any set is touched. The length
            // is narrowed to a byte, so in an unchecked context a 300-byte array records a size of
            // 44.
            Byte readSize = (Byte)RawData.Length;
            switch (setId)
            {
                case 1:
                    {

                        globaldata.PrepayConfig.set1config[tokenTypeId] = new LibertyMeters.ConfigurationData.TokenType();
                        // The request type is stored as its byte value.
                        globaldata.PrepayConfig.set1config[tokenTypeId].tokentype = (byte)reqType;
                        globaldata.PrepayConfig.set1config[tokenTypeId].tokensize = readSize;
                        globaldata.PrepayConfig.set1config[tokenTypeId].tokenvalue = RawData;
                        break;

                    }
                case 2:
                    {
                        globaldata.PrepayConfig.set2config[tokenTypeId] = new LibertyMeters.ConfigurationData.TokenType();
                        globaldata.PrepayConfig.set2config[tokenTypeId].tokentype = (byte)reqType;
                        globaldata.PrepayConfig.set2config[tokenTypeId].tokensize = readSize;
                        globaldata.PrepayConfig.set2config[tokenTypeId].tokenvalue = RawData;
                        break;

                    }
                case 3:
                    {
                        globaldata.PrepayConfig.set3config[tokenTypeId] = new LibertyMeters.ConfigurationData.TokenType();
                        globaldata.PrepayConfig.set3config[tokenTypeId].tokentype = (byte)reqType;
                        globaldata.PrepayConfig.set3config[tokenTypeId].tokensize = readSize;
                        globaldata.PrepayConfig.set3config[tokenTypeId].tokenvalue = RawData;
                        break;

                    }
                case 4:
                    {
                        globaldata.PrepayConfig.set4config[tokenTypeId] = new LibertyMeters.ConfigurationData.TokenType();
                        globaldata.PrepayConfig.set4config[tokenTypeId].tokentype = (byte)reqType;
                        globaldata.PrepayConfig.set4config[tokenTypeId].tokensize = readSize;
                        globaldata.PrepayConfig.set4config[tokenTypeId].tokenvalue = RawData;
                        break;

                    }
                case 5:
                    {
                        globaldata.PrepayConfig.set5config[tokenTypeId] = new LibertyMeters.ConfigurationData.TokenType();
                        globaldata.PrepayConfig.set5config[tokenTypeId].tokentype = (byte)reqType;
                        globaldata.PrepayConfig.set5config[tokenTypeId].tokensize = readSize;
                        globaldata.PrepayConfig.set5config[tokenTypeId].tokenvalue = RawData;
                        break;

                    }
                case 6:
                    {
                        globaldata.PrepayConfig.set6config[tokenTypeId] = new LibertyMeters.ConfigurationData.TokenType();
                        globaldata.PrepayConfig.set6config[tokenTypeId].tokentype = (byte)reqType;
                        globaldata.PrepayConfig.set6config[tokenTypeId].tokensize = readSize;
                        globaldata.PrepayConfig.set6config[tokenTypeId].tokenvalue = RawData;
                        break;

                    }
            }


        }

        /// <summary>
        /// Hands navigation to the shared helper together with this frame's tree node. Going back
        /// does not save anything.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Navigation runs first, and only then does the main frame's SaveAllConfig run. Only
            // the Next button triggers SaveAllConfig in this frame.
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
            _mainFrame.SaveAllConfig(sender, e);
        }

        /// <summary>
        /// When disposing managed resources, releases the designer's component container before the
        /// base class cleans up. With disposing false, only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
