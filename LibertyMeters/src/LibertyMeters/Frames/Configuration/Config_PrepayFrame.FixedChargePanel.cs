/*
 * Builds the read-only fixed-charge view for one tariff-set tab of the prepay configuration frame.
 * CreateFixedChargeDetails turns the tab caption into a tariff index. When the request's
 * minimum-charge block is flagged as a fixed charge, it fills two grids: a general-details grid
 * without headers and a slab grid. Slab data comes from globaldata.LFixCh at that index when the
 * list exists. Otherwise only the general grid is shown, listing the request's FCPrice values
 * scaled by their resolution. The method reads the shared state tempD1Request, globaldata and
 * SetArguments, and attaches the finished panel to one of tpcFC to tpcFC6, chosen by the same
 * caption.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CommonFrames = JalnoDor;
using LibertyMeters.Common;
using RalleRex.Common;
using RalleRex.Common.UTRN;
using RalleRex.Common.Contracts;
using ObteVan;


#endregion

namespace LibertyMeters.Frames.Configuration
{
   public partial class Config_PrepayFrame : CommonFrames.BaseConfigFrame, ILiberty150PrepayFrame

   {

        #region Fixed Charge Panel 
        /// <summary>
        /// Builds the fixed-charge panel for tab tp and attaches it. Nothing is attached unless the
        /// fixed-charge flag is set and tp's caption is one of "Tariff Set 1" to "Tariff Set 6".
        /// The panel is added to its tab container only as the very last step.
        /// </summary>
        private void CreateFixedChargeDetails(object DicValue, TabPage tp)
        {
            // Any exception during the build is caught and discarded by the empty handler below.
            // Because the panel is attached last, a failure part way through leaves the tab with
            // no fixed-charge panel rather than a half-filled one.
            try
            {
                // Tariff index into globaldata.LFixCh. It stays 0 when the caption matches none of
                // the cases, so an unknown caption reads the first tariff set's data.
                int m = 0;
                // Outer container that fills the tab page and scrolls when the two groups together
                // are taller than the page.
                Panel TpPnlFc = new Panel();
                TpPnlFc.Dock = DockStyle.Fill;
                TpPnlFc.AutoScroll = true;

                // Holds the general-details grid. A height of 95 fits the few summary rows; it is
                // raised to 300 further down when the price list is shown instead of slabs.
                GroupBox FCCommonGroup = new GroupBox();
                FCCommonGroup.Dock = DockStyle.Top;
                FCCommonGroup.Size = new Size(200, 95);

                // Holds the slab grid, which is added to the panel only when LFixCh data exists.
                GroupBox fcSlabGroup = new GroupBox();
                fcSlabGroup.Dock = DockStyle.Top;
                fcSlabGroup.Size = new Size(200, 370);

                // A caption of "Tariff Set N" gives m = N - 1, e.g. "Tariff Set 3" gives 2. The
                // same captions choose the target container at the end, so both switches must be
                // kept in step.
                switch (tp.Text.ToString())
                {
                    case ("Tariff Set 1"):
                        m = 0;
                        break;
                    case ("Tariff Set 2"):
                        m = 1;
                        break;
                    case ("Tariff Set 3"):
                        m = 2;
                        break;
                    case ("Tariff Set 4"):
                        m = 3;
                        break;
                    case ("Tariff Set 5"):
                        m = 4;
                        break;
                    case ("Tariff Set 6"):
                        m = 5;
                        break;
                }


                // TabRow is the four-column key/value grid for general details. TabRow1 is the
                // slab table, with one row per slab.
                DataGridView TabRow = new DataGridView();
                DataGridView TabRow1 = new DataGridView();

                // When the flag is false, no grid is configured and nothing is attached, so the
                // tab stays empty.
                if (Convert.ToBoolean(tempD1Request.mMinimumCharge.IsFC))
                {
                    // The chained assignments apply each setting to both grids. Both end up
                    // read-only, with fixed column order, no resizing and no adding or deleting
                    // rows, so they only display data.
                    TabRow1.Dock = TabRow.Dock = DockStyle.Fill;
                    TabRow.ReadOnly = TabRow1.ReadOnly = true;
                    TabRow.AllowUserToOrderColumns = TabRow1.AllowUserToOrderColumns = false;
                    TabRow.BackgroundColor = SystemColors.Control;
                    TabRow1.BackgroundColor = SystemColors.Control;
                    TabRow.AllowUserToAddRows = TabRow1.AllowUserToAddRows = false;
                    TabRow.AllowUserToDeleteRows = TabRow1.AllowUserToDeleteRows = false;
                    TabRow.AllowUserToOrderColumns = TabRow1.AllowUserToOrderColumns = false;
                    TabRow.AllowUserToResizeColumns = TabRow1.AllowUserToResizeColumns = false;
                    TabRow.AllowUserToResizeRows = TabRow1.AllowUserToResizeRows = false;
                    TabRow.RowHeadersVisible = TabRow1.RowHeadersVisible = false;
                    // Only the general grid hides its headers, because its rows carry their own
                    // labels in column 0. The slab grid keeps its headers to name its columns.
                    TabRow.ColumnHeadersVisible = false;
                    TabRow1.SelectionMode = TabRow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    // Four columns let one row hold two label/value pairs side by side, e.g.
                    // "Charge Mode" with its value next to "Charge Unit" with its value.
                    TabRow.Columns.Add("colKey", "FC Slab Details");
                    TabRow.Columns.Add("colValue", "");
                    TabRow.Columns.Add("colValue1", "");
                    TabRow.Columns.Add("colValue2", "");

                    TabRow1.Columns.Add("colSlabNo", "Slab No.");
                    // The start and end header text depends on the slab definition type; a null
                    // LFixCh falls through to the else branch. Reading LFixCh[m] needs at least m
                    // + 1 entries.
                    if (globaldata.LFixCh != null && globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType != FixedChargeSlabType.ByPowerSlabs)
                    {
                        TabRow1.Columns.Add("colfrom", "Start (kW or kVA)");
                        TabRow1.Columns.Add("colto", "End (kW or kVA)");
                    }
                    else
                    {
                        TabRow1.Columns.Add("colfrom", "Start (Unit)");
                        TabRow1.Columns.Add("colto", "End (Unit)");
                    }
                    // colTel sits at index 3 and carries the telescopic marker. It is hidden
                    // further down for slab types other than power slabs.
                    TabRow1.Columns.Add("colTel", "Start From 0");
                    TabRow.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn column in TabRow.Columns)
                    {
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    TabRow1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn column in TabRow1.Columns)
                    {
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    // For power slabs, the rate column header names the unit taken from the
                    // request's FixedChargeType. In every other case the header is the generic
                    // "Fixed Charge".
                    if (globaldata.LFixCh != null && globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType == FixedChargeSlabType.ByPowerSlabs)
                    {
                        if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Billingperiod) //bycombined and power
                        {
                            TabRow1.Columns.Add("colRate", "Fixed Charge (High Currency/(kW or kVA)/Slab Reset Period)");
                        }
                        else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Month) //bypower/month
                        {
                            TabRow1.Columns.Add("colRate", "Fixed Charge (High Currency/(kW or kVA)/month)");
                        }
                        else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Billingperiod) //bypowerslab
                        {
                            TabRow1.Columns.Add("colRate", "Fixed Charge (High Currency/Slab Reset Period)");
                        }
                        else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Month) //byprice
                        {
                            TabRow1.Columns.Add("colRate", "Fixed Charge (High Currency/month)");
                        }
                    }
                    else
                    {
                        TabRow1.Columns.Add("colRate", "Fixed Charge");
                    }

                    // colTel is shown for power slabs. Other types hide it and add colUnit at
                    // index 5. The row loop writes the rate to index 4 and the unit to index 5, so
                    // it depends on this column layout.
                    if (globaldata.LFixCh != null)
                    {
                        if (globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType == RalleRex.Common.Contracts.FixedChargeSlabType.ByPowerSlabs)
                        {
                            TabRow1.Columns["colTel"].Visible = true;
                        }
                        else
                        {
                            TabRow1.Columns["colTel"].Visible = false;
                            TabRow1.Columns.Add("colUnit", "Unit");
                        }
                    }
                    // The selection colours match the normal colours, so a selected row looks the
                    // same as the others.
                    TabRow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    TabRow.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    TabRow.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    TabRow.DefaultCellStyle.BackColor = SystemColors.Control;
                    TabRow.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    TabRow.BorderStyle = BorderStyle.None;
                    TabRow1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    TabRow1.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    TabRow1.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    TabRow1.DefaultCellStyle.BackColor = SystemColors.Control;
                    TabRow1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    TabRow1.BorderStyle = BorderStyle.None;
                    // The leading columns of each grid get a fixed width of 200. The last column,
                    // index 3 in TabRow and the rate column at index 4 in TabRow1, fills the
                    // remaining width.
                    DataGridViewColumn firstColumn = TabRow.Columns[0];
                    firstColumn.Width = TabRow.Columns[1].Width = TabRow.Columns[2].Width = 200;
                    DataGridViewColumn firstColumn1 = TabRow1.Columns[0];
                    firstColumn1.Width = TabRow1.Columns[1].Width = TabRow1.Columns[2].Width = TabRow1.Columns[3].Width = 200;
                    DataGridViewColumn firstColumn3 = TabRow.Columns[3];
                    DataGridViewColumn firstColumn4 = TabRow1.Columns[4];
                    firstColumn4.AutoSizeMode = firstColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // When colUnit exists, the rate column narrows to 110 and the unit column
                    // takes up the spare width instead.
                    if (globaldata.LFixCh != null && globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType != FixedChargeSlabType.ByPowerSlabs)
                    {
                        TabRow1.Columns[4].Width = 110;
                        TabRow1.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                    // Slab data is available, so the summary rows are filled from LFixCh[m], plus
                    // one slab-grid row per entry of SlabValues.
                    if (globaldata.LFixCh != null)
                    {
                        int n = 0;
                        // The first row always holds the charge mode. For power slabs, its
                        // right-hand pair holds the charge unit, so no separate unit row is
                        // needed.
                        n = TabRow.Rows.Add();
                        TabRow[0, n].Value = "Charge Mode";
                        TabRow[1, n].Value = globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType;
                        if (globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType == FixedChargeSlabType.ByPowerSlabs)
                        {
                            TabRow[2, n].Value = "Charge Unit";
                            if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Billingperiod) //bycombined and power
                            {
                                TabRow[3, n].Value = "High Currency/(kW or kVA)/Slab Reset Period";
                            }
                            else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Month) //bypower/month
                            {
                                TabRow[3, n].Value = "High Currency/(kW or kVA)/month";
                            }
                            else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Billingperiod) //bypowerslab
                            {
                                TabRow[3, n].Value = "High Currency/Slab Reset Period";
                            }
                            else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Month) //byprice
                            {
                                TabRow[3, n].Value = "High Currency/month";
                            }
                        }
                        else
                        {
                            // Other slab types get a second row showing the minimum and maximum
                            // fixed charge, each divided by 100 to give higher-currency amounts.
                            n = TabRow.Rows.Add();
                            TabRow[0, n].Value = "Minimum Fixed Charge (High Currency)";
                            TabRow[1, n].Value = globaldata.LFixCh[m].LFixedChargeInfo.MinFixedCharge / 100;
                            TabRow[2, n].Value = "Maximum Fixed Charge (High Currency)";
                            TabRow[3, n].Value = globaldata.LFixCh[m].LFixedChargeInfo.MaxFixedCharge / 100;
                        }
                        // The slab count shown is the count of SlabValues, which is also the
                        // number of rows the loop below creates.
                        n = TabRow.Rows.Add();
                        TabRow[0, n].Value = "No. Of Slabs";
                        TabRow[1, n].Value = globaldata.LFixCh[m].LFixedChargeInfo.SlabValues.Count();
                        // Slabs holds the boundaries and SlabValues holds the rates; the last slab
                        // has no end boundary when SlabValues has one more entry than Slabs. E.g.
                        // Slabs [10, 20] with three values gives rows 0 to 10, " > 10" to 20, and
                        // "Above 20" with a blank end, when no flag forces a start of "0".
                        for (int i = 0; i < globaldata.LFixCh[m].LFixedChargeInfo.SlabValues.Count(); i++)
                        {
                            n = TabRow1.Rows.Add();
                            TabRow1[0, n].Value = (i + 1).ToString();

                            // The first slab always starts at "0". Later slabs start after the
                            // previous boundary, Slabs[i - 1].
                            if (i != 0)
                            {
                                // The flag for slab i + 1 is read from TelescopicorNot[i - 1], so
                                // the array holds no entry for the first slab. A flag of 0 makes
                                // the slab start at "0" instead of after the previous boundary.
                                if ((tempD1Request.mMinimumCharge.mFixedCharge.TelescopicorNot != null) && tempD1Request.mMinimumCharge.mFixedCharge.TelescopicorNot[i - 1] == 0)
                                {
                                    TabRow1[1, n].Value = "0";
                                }
                                else if (i + 1 >= globaldata.LFixCh[m].LFixedChargeInfo.Slabs.Count() + 1)
                                {
                                    TabRow1[1, n].Value = "Above " + globaldata.LFixCh[m].LFixedChargeInfo.Slabs[i - 1];
                                }
                                else
                                {
                                    TabRow1[1, n].Value = " > " + globaldata.LFixCh[m].LFixedChargeInfo.Slabs[i - 1];
                                }
                            }
                            else
                            {

                                TabRow1[1, n].Value = "0";
                            }
                            // The end cell is Slabs[i] while a boundary exists for this slab. Past
                            // the last boundary, the end cell is left empty.
                            if (i + 1 < globaldata.LFixCh[m].LFixedChargeInfo.Slabs.Count() + 1)
                            {
                                TabRow1[2, n].Value = globaldata.LFixCh[m].LFixedChargeInfo.Slabs[i];
                            }
                            else
                            {
                                TabRow1[2, n].Value = null;
                            }
                            // The telescopic marker is shown only from the second slab onward and
                            // only for power slabs. A flag of 1 shows "x" and any other value
                            // shows "√", which is the opposite sense from the start-at-0 test
                            // above. Nothing is shown when TelescopicorNot is null, as in the
                            // boundary step.
                            if (i > 0 && globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType == FixedChargeSlabType.ByPowerSlabs && tempD1Request.mMinimumCharge.mFixedCharge.TelescopicorNot != null)
                            {
                                if (tempD1Request.mMinimumCharge.mFixedCharge.TelescopicorNot[i - 1].ToString() == "1")
                                {
                                    TabRow1[3, n].Value = "x";
                                }
                                else
                                {
                                    TabRow1[3, n].Value = "√";

                                }
                            }
                            // The stored slab value is divided by 100 to show it in higher
                            // currency, matching the minimum and maximum rows above.
                            Double Rate = globaldata.LFixCh[m].LFixedChargeInfo.SlabValues[i] / 100;
                            TabRow1[4, n].Value = Rate.ToString();
                            // Only non-power slabs have a colUnit column. Its text comes from the
                            // slab's own SlabValueType entry, and a value that matches none of the
                            // four cases leaves the cell blank.
                            if (globaldata.LFixCh[m].LFixedChargeInfo.SlabDefType != FixedChargeSlabType.ByPowerSlabs)
                            {
                                if (globaldata.LFixCh[m].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerDemandPerSlabResetPeriod)
                                {
                                    TabRow1[5, n].Value = "High Currency/(kW or kVA)/Slab Reset Period";
                                }
                                else if (globaldata.LFixCh[m].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerDemandPerMonth)
                                {
                                    TabRow1[5, n].Value = "High Currency/(kW or kVA)/Month";
                                }
                                else if (globaldata.LFixCh[m].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerSlabResetPeriod)
                                {
                                    TabRow1[5, n].Value = "High Currency/Slab Reset Period";
                                }
                                else if (globaldata.LFixCh[m].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerMonth)
                                {
                                    TabRow1[5, n].Value = "High Currency/month";
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no slab data, the grid shows the request's fixed-charge type and
                        // its list of prices, using only columns 0 and 1.
                        int j = 0;
                        j = TabRow.Rows.Add();
                        TabRow[0, j].Value = "Fixed Charge Type";
                        
                        
                        
                        // If FixedChargeType matches none of the four cases, the type row keeps an
                        // empty value cell.
                        if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Billingperiod) //bycombined and power
                        {
                            TabRow[1, j].Value = "High Currency/(kW or kVA)/Slab Reset Period";
                        }
                        else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Month) //bypower/month
                        {
                            TabRow[1, j].Value = "High Currency/(kW or kVA)/month";
                        }
                        else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Billingperiod) //bypowerslab
                        {
                            TabRow[1, j].Value = "High Currency/Slab Reset Period";
                        }
                        else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Month) //byprice
                        {
                            TabRow[1, j].Value = "High Currency/month";
                        }
                        // i holds the price count, read once at the start. l walks through the
                        // prices, giving rows "Price 1", "Price 2" and so on.
                        for (int i = tempD1Request.mMinimumCharge.mFixedCharge.FCPrice.Count(), l = 0; l < i; l++)
                        {
                            j = TabRow.Rows.Add();
                            TabRow[0, j].Value = "Price " + (l + 1);
                            // Rate stays 0 when the resolution matches none of the cases below.
                            double Rate = 0;
                            double rawPrice = tempD1Request.mMinimumCharge.mFixedCharge.FCPrice[l];
                            // The resolution chooses a power of ten to scale the raw price. The
                            // first two tests are separate ifs and the rest form an else-if chain;
                            // since the resolution holds one value, at most one branch sets Rate.
                            // E.g. a raw 250 gives 2.5 with LCP01 and 2500 with LC10.
                            if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeResolution == D1FCResolution.LCP001)
                            {
                                Rate = rawPrice * Math.Pow(10, -3);
                            }
                            if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeResolution == D1FCResolution.LCP01)
                            {
                                Rate = rawPrice * Math.Pow(10, -2);
                            }
                            if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeResolution == D1FCResolution.LC1)
                            {
                                Rate = rawPrice  * Math.Pow(10, 0);
                            }
                            else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeResolution == D1FCResolution.LC10)
                            {
                                Rate = rawPrice  * Math.Pow(10, 1);
                            }
                            else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeResolution == D1FCResolution.LC100)
                            {
                                Rate = rawPrice * Math.Pow(10, 2);
                            }
                            else if (tempD1Request.mMinimumCharge.mFixedCharge.FixedChargeResolution == D1FCResolution.LC1000)
                            {
                                Rate = rawPrice  * Math.Pow(10, 3);
                            }                        
                            // When FPATSaveTariffFileName equals "PP", the scaled rate is shown as
                            // it is. Otherwise it is divided by 100 again, so the LCP01 example of
                            // 2.5 shows as 0.025.
                            if (SetArguments.FPATSaveTariffFileName == "PP")
                            {
                                TabRow[1, j].Value = Rate.ToString();
                            }
                            else
                            {
                                TabRow[1, j].Value = (Rate/100).ToString();
                            }
                        }

                        // Price rows fill only columns 0 and 1, so columns 2 and 3 are hidden and
                        // the group is made taller to hold the list.
                        if (globaldata.LFixCh == null)
                        {
                            FCCommonGroup.Size = new Size(200, 300);
                            TabRow.Columns[3].Visible = TabRow.Columns[2].Visible = false;
                        }
                    }

                    // Section headings, each docked to the top above its group.
                    Label lbl = new Label();
                    lbl.Dock = DockStyle.Top;
                    lbl.Height = 15;
                    lbl.BackColor = Color.LightGray;
                    lbl.Text = "General Details";
                    lbl.Font = new Font("Arial", 9, FontStyle.Bold);

                    Label lbl1 = new Label();
                    lbl1.Dock = DockStyle.Top;
                    lbl1.Height = 15;
                    lbl1.BackColor = Color.LightGray;
                    lbl1.Text = "Fixed Charge Slabs";
                    lbl1.Font = new Font("Arial", 9, FontStyle.Bold);
                    // Controls docked to the top stack so that the one added last sits highest.
                    // The visual order is therefore "General Details", general grid, "Fixed Charge
                    // Slabs", slab grid, and changing the add order changes the layout.
                    FCCommonGroup.Controls.Add(TabRow);
                    fcSlabGroup.Controls.Add(TabRow1);
                    // The slab heading and slab group are left out when there is no slab data, so
                    // only the general section appears.
                    if (globaldata.LFixCh != null)
                    {
                        TpPnlFc.Controls.Add(fcSlabGroup);
                        TpPnlFc.Controls.Add(lbl1);
                    }
                    TpPnlFc.Controls.Add(FCCommonGroup);
                    TpPnlFc.Controls.Add(lbl);
                    // The finished panel goes into the container that matches the caption, from
                    // tpcFC for set 1 through tpcFC6 for set 6. An unmatched caption leaves the
                    // panel built but never shown.
                    switch (tp.Text.ToString())
                    {
                        case ("Tariff Set 1"):
                            tpcFC.Controls.Add(TpPnlFc);
                            break;
                        case ("Tariff Set 2"):
                            tpcFC2.Controls.Add(TpPnlFc);
                            break;
                        case ("Tariff Set 3"):
                            tpcFC3.Controls.Add(TpPnlFc);
                            break;
                        case ("Tariff Set 4"):
                            tpcFC4.Controls.Add(TpPnlFc);
                            break;
                        case ("Tariff Set 5"):
                            tpcFC5.Controls.Add(TpPnlFc);
                            break;
                        case ("Tariff Set 6"):
                            tpcFC6.Controls.Add(TpPnlFc);
                            break;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

   }
}
