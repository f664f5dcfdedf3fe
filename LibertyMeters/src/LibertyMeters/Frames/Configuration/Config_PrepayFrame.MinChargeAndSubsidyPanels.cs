/*
 * Builds two read-only display panels for one tariff set tab: one for minimum charge settings and
 * one for government subsidy and rebate settings. Each method maps the tab page's text ("Tariff
 * Set 1" to "Tariff Set 6") to a tariff slot. It fills grids from the frame's shared
 * tempD1Request, tempGRequest and globaldata objects, stacks the grids under grey header labels
 * inside a scrolling panel, and adds that panel to the matching tpcMC* or tpcGS* page. Both
 * methods read those shared objects at call time, so they should be populated before the call.
 * Each call appends a new panel and never removes earlier ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using LibertyMeters.Common;
using RalleRex.Common.UTRN;
using ObteVan;

namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// The Generic Configuration Frame for any Installation time set meter config
    /// </summary>
    public partial class Config_PrepayFrame : JalnoDor.BaseConfigFrame, ILiberty150PrepayFrame
    {
        #region MinCharge

        /// <summary>
        /// Builds the minimum charge view for the tariff set named by tp.Text and attaches it to
        /// the matching tpcMC page. If globaldata.LMCh is non-null, the view holds a general grid
        /// plus a slab table taken from LMCh[TariffIndex]. Otherwise it holds only the general
        /// grid, with a single value taken from tempD1Request.
        /// </summary>
        private void CreateMinChargeDetails(object DicValue, TabPage tp)
        {
            // Any exception from here on is caught and discarded. The panel is attached to a tab
            // page only in the final switch, so a failure partway through leaves the page without
            // a new panel and shows no message.
            try
            {
                // Stays 0 when tp.Text matches none of the cases, so slot 0 of LMCh is read. In
                // that case the final switch also matches nothing, and the built panel is never
                // shown.
                int TariffIndex = 0;

                // Maps "Tariff Set N" to the zero-based index N-1 used to pick the LMCh entry; for
                // example "Tariff Set 3" gives 2.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1":
                        TariffIndex = 0;
                        break;

                    case "Tariff Set 2":
                        TariffIndex = 1;
                        break;

                    case "Tariff Set 3":
                        TariffIndex = 2;
                        break;

                    case "Tariff Set 4":
                        TariffIndex = 3;
                        break;

                    case "Tariff Set 5":
                        TariffIndex = 4;
                        break;

                    case "Tariff Set 6":
                        TariffIndex = 5;
                        break;
                }

                // Outer container that fills the tab page. AutoScroll lets the fixed-height group
                // boxes stacked inside it scroll when the page is shorter than their total height.
                Panel pnGSMCD1 = new Panel();
                pnGSMCD1.Dock = DockStyle.Fill;
                pnGSMCD1.AutoScroll = true;

                // Holds the general key/value grid at 70 px high. pnMC below it holds the slab
                // table at 270 px and is added only when slab data exists.
                GroupBox pnGenMCD1 = new GroupBox();
                pnGenMCD1.Dock = DockStyle.Top;
                pnGenMCD1.Size = new Size(200, 70);

                GroupBox pnMC = new GroupBox();
                pnMC.Dock = DockStyle.Top;
                pnMC.Size = new Size(200, 270);

                // dgvGenMCD1 is the headerless key/value grid for general settings; GenMCD1 is the
                // slab table with visible column headers.
                DataGridView dgvGenMCD1 = new DataGridView();
                DataGridView GenMCD1 = new DataGridView();

                dgvGenMCD1.AllowUserToOrderColumns = false;
                GenMCD1.AllowUserToOrderColumns = false;

                dgvGenMCD1.BackgroundColor = SystemColors.Control;
                GenMCD1.BackgroundColor = SystemColors.Control;

                // Chained assignments give both grids the same setting; each one is read-only,
                // fixed-size, with no added or deleted rows and whole-row selection.
                dgvGenMCD1.Dock = GenMCD1.Dock = DockStyle.Fill;

                dgvGenMCD1.ReadOnly = GenMCD1.ReadOnly = true;
                dgvGenMCD1.AllowUserToOrderColumns = GenMCD1.AllowUserToOrderColumns = false;
                dgvGenMCD1.AllowUserToAddRows = GenMCD1.AllowUserToAddRows = false;
                dgvGenMCD1.AllowUserToDeleteRows = GenMCD1.AllowUserToDeleteRows = false;
                dgvGenMCD1.AllowUserToResizeColumns = GenMCD1.AllowUserToResizeColumns = false;
                dgvGenMCD1.AllowUserToResizeRows = GenMCD1.AllowUserToResizeRows = false;
                dgvGenMCD1.RowHeadersVisible = GenMCD1.RowHeadersVisible = false;
                dgvGenMCD1.SelectionMode = GenMCD1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // Four columns form two key/value pairs per row. The first row uses the second
                // pair for the minimum value of the minimum charge when slab data exists.
                dgvGenMCD1.Columns.Add("colKey", "Key");
                dgvGenMCD1.Columns.Add("colValue", "Value");
                dgvGenMCD1.Columns.Add("colValue1", "");
                dgvGenMCD1.Columns.Add("colValue2", "");

                // One row per slab: its 1-based number, lower bound, upper bound, charge and unit.
                GenMCD1.Columns.Add("colSlabNo", "Slab No.");
                GenMCD1.Columns.Add("colfrom", "Start (kW or kVA)");
                GenMCD1.Columns.Add("colto", "End (kW or kVA)");
                GenMCD1.Columns.Add("colEC", "Minimum Charge");
                GenMCD1.Columns.Add("colUnit", "Unit");

                dgvGenMCD1.ColumnHeadersVisible = false;
                dgvGenMCD1.BorderStyle = GenMCD1.BorderStyle = BorderStyle.None;
                GenMCD1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Selection colours match the normal cell colours, so a selected row looks the
                // same as an unselected one and the grid reads as static text.
                GenMCD1.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                GenMCD1.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                GenMCD1.DefaultCellStyle.BackColor = SystemColors.Control;
                dgvGenMCD1.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dgvGenMCD1.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                dgvGenMCD1.DefaultCellStyle.BackColor = SystemColors.Control;
                // Column 1 of both grids, column 3 of dgvGenMCD1 and column 4 of GenMCD1 are set
                // to Fill and share whatever width the fixed-width columns leave.
                dgvGenMCD1.Columns[1].AutoSizeMode = GenMCD1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvGenMCD1.Columns[0].Width = dgvGenMCD1.Columns[1].Width = dgvGenMCD1.Columns[2].Width = 200;
                GenMCD1.Columns[0].Width = GenMCD1.Columns[1].Width = GenMCD1.Columns[2].Width = GenMCD1.Columns[3].Width = 150;

                dgvGenMCD1.Columns[3].AutoSizeMode = GenMCD1.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dgvGenMCD1.CellBorderStyle = GenMCD1.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                dgvGenMCD1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                // Sorting is turned off on every column so rows stay in slab order, with row j
                // showing slab j+1.
                foreach (DataGridViewColumn dc in dgvGenMCD1.Columns)
                {
                    dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                GenMCD1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                foreach (DataGridViewColumn dc in GenMCD1.Columns)
                {
                    dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                #region Min Charge Formula

                // First general row; it always shows which charges the minimum charge applies to.
                int i = dgvGenMCD1.Rows.Add();

                dgvGenMCD1[0, i].Value = "Minimum Charge Applicable On";

                // Only MinimumChargeFormula.OnEC gives "Energy Charges"; every other formula value
                // is shown as "Energy and Fixed Charges".
                if (tempD1Request.mMinimumCharge.MinimumChargeFormula == MinimumChargeFormula.OnEC)
                {
                    dgvGenMCD1[1, i].Value = "Energy Charges";
                }
                else
                {
                    dgvGenMCD1[1, i].Value = "Energy and Fixed Charges";
                }
                #endregion

                // A non-null LMCh selects the slab layout for this tariff set; a null LMCh falls
                // back to the single flat value in tempD1Request.mMinimumCharge.
                if (globaldata.LMCh != null)
                {
                    dgvGenMCD1[2, i].Value = "Minimum value of Minimum Charge (High Currency)";
                    // FlatMinCharge is divided by 100 before display, matching the "High Currency"
                    // label.
                    dgvGenMCD1[3, i].Value = (globaldata.LMCh[TariffIndex].FlatMinCharge / 100).ToString();

                    i = dgvGenMCD1.Rows.Add();

                    dgvGenMCD1[0, i].Value = "No. Of Slabs";
                    // The slab count is written as a number; the grid shows its string form.
                    dgvGenMCD1[1, i].Value = globaldata.LMCh[TariffIndex].LMC.Count();

                    int temp;

                    // Builds one table row per entry of LMCh[TariffIndex].LMC. An empty list gives
                    // an empty table that still shows its headers.
                    for (int j = 0; j < globaldata.LMCh[TariffIndex].LMC.Count(); j++)
                    {
                        temp = GenMCD1.Rows.Add();
                        GenMCD1[0, temp].Value = (j + 1).ToString();

                        #region Start of Slab

                        // The first slab always starts at 0. Each later slab starts as " > "
                        // followed by the previous entry's Slab value, so entry j-1's Slab is the
                        // boundary between slabs j and j+1.
                        if (j != 0)
                        {
                            if ((j + 1) > Convert.ToInt32(globaldata.LMCh[TariffIndex].LMC.Count()))
                            {
                                GenMCD1[1, temp].Value = " Above " + globaldata.LMCh[TariffIndex].LMC[j - 1].Slab;
                            }
                            else
                            {
                                GenMCD1[1, temp].Value = " > " + globaldata.LMCh[TariffIndex].LMC[j - 1].Slab;
                            }
                        }
                        else
                        {
                            GenMCD1[1, temp].Value = 0;
                        }

                        #endregion

                        #region End Of Slab

                        // Every slab except the last ends at its own Slab value; the last row's
                        // end cell is left empty, so that slab is open-ended. For example, with
                        // Slab values 5, 10 and 15 the rows read 0–5, > 5–10 and > 10–blank, and
                        // the last entry's Slab value is not shown.
                        if ((j + 1) < Convert.ToInt32(globaldata.LMCh[TariffIndex].LMC.Count()))
                        {
                            GenMCD1[2, temp].Value = globaldata.LMCh[TariffIndex].LMC[j].Slab;
                        }
                        else
                        {
                            GenMCD1[2, temp].Value = null;
                        }

                        #endregion

                        // MinChValue is divided by 100 for display, the same scaling used for
                        // FlatMinCharge.
                        GenMCD1[3, temp].Value = globaldata.LMCh[TariffIndex].LMC[j].MinChValue / 100;
                        // The unit value is placed in the cell as it is, and the grid shows its
                        // string form.
                        GenMCD1[4, temp].Value = globaldata.LMCh[TariffIndex].LMC[j].MinimumChargeValueType;
                    }

                    // The slab table goes into pnMC here, but pnMC reaches the page only through
                    // the same LMCh check below.
                    pnMC.Controls.Add(GenMCD1);
                }
                else
                {
                    // Without slab data, a second general row shows the single minimum charge
                    // value. Its unit text depends on whether the type is per kW or kVA.
                    i = dgvGenMCD1.Rows.Add();
                    dgvGenMCD1[0, i].Value = "Minimum Charge Value";

                    // Only HighcurrencPerkW_or_KVAPerBillingPeriod adds "(kW or kVA)" to the unit;
                    // every other MinChargeType gets the plain per-period text.
                    if (tempD1Request.mMinimumCharge.MinimumChargeType == MinChargeType.HighcurrencPerkW_or_KVAPerBillingPeriod)
                    {
                        dgvGenMCD1[1, i].Value = tempD1Request.mMinimumCharge.MinimumChargeValue + " High Currency/(kW or kVA)/Slab Reset Period";
                    }
                    else
                    {
                        dgvGenMCD1[1, i].Value = tempD1Request.mMinimumCharge.MinimumChargeValue + " High Currency/Slab Reset Period";
                    }
                }

               

                pnGenMCD1.Controls.Add(dgvGenMCD1);

                // Grey header strips 15 px high, each docked above the block it names.
                Label lbl = new Label();
                lbl.Dock = DockStyle.Top;
                lbl.Height = 15;
                lbl.BackColor = Color.LightGray;
                lbl.Text = "General Details";
                lbl.Font = new Font("Arial", 9, FontStyle.Bold);

                Label mc = new Label();
                mc.Dock = DockStyle.Top;
                mc.Height = 15;
                mc.BackColor = Color.LightGray;
                mc.Text = "Minimum Charge Slabs";
                mc.Font = new Font("Arial", 9, FontStyle.Bold);

                // Controls docked Top are laid out from the last-added control to the first, so
                // adding order runs bottom to top. The result on screen is "General Details", the
                // general grid, "Minimum Charge Slabs" and then the slab table.
                if (globaldata.LMCh != null)
                {
                    pnGSMCD1.Controls.Add(pnMC);
                    pnGSMCD1.Controls.Add(mc);

                }

                pnGSMCD1.Controls.Add(pnGenMCD1);
                pnGSMCD1.Controls.Add(lbl);


                // Uses the same tab-text mapping as above to choose the page: Tariff Set 1 goes to
                // tpcMC, and sets 2–6 go to tpcMC2 to tpcMC6.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1":
                        tpcMC.Controls.Add(pnGSMCD1);
                        break;

                    case "Tariff Set 2":
                        tpcMC2.Controls.Add(pnGSMCD1);
                        break;

                    case "Tariff Set 3":
                        tpcMC3.Controls.Add(pnGSMCD1);
                        break;

                    case "Tariff Set 4":
                        tpcMC4.Controls.Add(pnGSMCD1);
                        break;

                    case "Tariff Set 5":
                        tpcMC5.Controls.Add(pnGSMCD1);
                        break;

                    case "Tariff Set 6":
                        tpcMC6.Controls.Add(pnGSMCD1);
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion MinCharge

        #region GS Details

        /// <summary>
        /// Builds the government subsidy view for the tariff set named by tp.Text and attaches it
        /// to the matching tpcGS page. All values come from tempGRequest, plus tempD1Request for
        /// slab rate prices. The tab text only chooses the destination page and selects no per-set
        /// data here.
        /// </summary>
        private void CreateGovtSubsidyDetails(object DicValue, TabPage tp)
        {
            // As in the minimum charge view, any exception is swallowed, and the panel is attached
            // only at the very end, so a failure leaves the page unchanged.
            try
            {
                Panel pnGSCEC = new Panel();
                pnGSCEC.Dock = DockStyle.Fill;
                pnGSCEC.AutoScroll = true;

                int i;

                // Three 50 px group boxes hold three single-row grids: subsidy on fixed charges
                // (pnGS), on energy charges (pnECGS) and the rebate (pnGSGENERIC).
                GroupBox pnGS = new GroupBox();
                pnGS.Dock = DockStyle.Top;
                pnGS.Size = new Size(200, 50);

                GroupBox pnECGS = new GroupBox();
                pnECGS.Dock = DockStyle.Top;
                pnECGS.Size = new Size(200, 50);

                GroupBox pnGSGENERIC = new GroupBox();
                pnGSGENERIC.Dock = DockStyle.Top;
                pnGSGENERIC.Size = new Size(200, 50);

                // dgvGS, dgvEC and dgvGsGen share the same setup: read-only, headers hidden, and
                // four columns used as two key/value pairs in one row.
                DataGridView dgvGS = new DataGridView();
                dgvGS.AllowUserToOrderColumns = false;

                dgvGS.Dock = DockStyle.Fill;
                dgvGS.ReadOnly = true;
                dgvGS.AllowUserToOrderColumns = false;
                dgvGS.BackgroundColor = SystemColors.Control;
                dgvGS.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dgvGS.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                dgvGS.DefaultCellStyle.BackColor = SystemColors.Control;
                dgvGS.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dgvGS.AllowUserToAddRows = false;
                dgvGS.AllowUserToDeleteRows = false;
                dgvGS.AllowUserToResizeColumns = false;
                dgvGS.AllowUserToResizeRows = false;
                dgvGS.RowHeadersVisible = false;
                dgvGS.ColumnHeadersVisible = false;
                dgvGS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                dgvGS.Columns.Add("colKey", "Govt Subsidy Details");
                dgvGS.Columns.Add("colValue", "");
                dgvGS.Columns.Add("colValue1", "");
                dgvGS.Columns.Add("colValue2", "");

                dgvGS.Columns[0].Width = 250;
                dgvGS.Columns[2].Width = 250;
                dgvGS.Columns[1].Width = 220;
                dgvGS.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvGS.BorderStyle = BorderStyle.None;

                DataGridView dgvEC = new DataGridView();
                dgvEC.AllowUserToOrderColumns = false;

                dgvEC.Dock = DockStyle.Fill;
                dgvEC.ReadOnly = true;
                dgvEC.AllowUserToOrderColumns = false;
                dgvEC.BackgroundColor = SystemColors.Control;
                dgvEC.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dgvEC.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                dgvEC.DefaultCellStyle.BackColor = SystemColors.Control;
                dgvEC.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dgvEC.AllowUserToAddRows = false;
                dgvEC.AllowUserToDeleteRows = false;
                dgvEC.AllowUserToResizeColumns = false;
                dgvEC.AllowUserToResizeRows = false;
                dgvEC.RowHeadersVisible = false;
                dgvEC.ColumnHeadersVisible = false;
                dgvEC.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                dgvEC.Columns.Add("colKey", "Govt Subsidy Details");
                dgvEC.Columns.Add("colValue", "");
                dgvEC.Columns.Add("colValue1", "");
                dgvEC.Columns.Add("colValue2", "");

                dgvEC.Columns[0].Width = 250;
                dgvEC.Columns[2].Width = 250;
                dgvEC.Columns[1].Width = 220;
                dgvEC.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvEC.BorderStyle = BorderStyle.None;

                DataGridView dgvGsGen = new DataGridView();
                dgvGsGen.AllowUserToOrderColumns = false;
                dgvGsGen.Dock = DockStyle.Fill;
                dgvGsGen.ReadOnly = true;
                dgvGsGen.AllowUserToOrderColumns = false;

                dgvGsGen.BackgroundColor = SystemColors.Control;
                dgvGsGen.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dgvGsGen.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                dgvGsGen.DefaultCellStyle.BackColor = SystemColors.Control;
                dgvGsGen.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dgvGsGen.AllowUserToAddRows = false;
                dgvGsGen.AllowUserToDeleteRows = false;
                dgvGsGen.AllowUserToResizeColumns = false;
                dgvGsGen.AllowUserToResizeRows = false;
                dgvGsGen.RowHeadersVisible = false;
                dgvGsGen.ColumnHeadersVisible = false;
                dgvGsGen.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                dgvGsGen.Columns.Add("colKey", "Govt Subsidy Details");
                dgvGsGen.Columns.Add("colValue", "");
                dgvGsGen.Columns.Add("colValue1", "");
                dgvGsGen.Columns.Add("colValue2", "");

                dgvGsGen.Columns[0].Width = 250;
                dgvGsGen.Columns[2].Width = 250;
                dgvGsGen.Columns[1].Width = 220;
                dgvGsGen.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvGsGen.BorderStyle = BorderStyle.None;

                #region GS on FC/DC

                // The fixed charge row always shows a tick or a cross. The rate pair is filled
                // only when HasFCDCGovtSub converts to true.
                i = dgvGS.Rows.Add();

                dgvGS[0, i].Value = "Subsidy on Fixed Charges";
                dgvGS[1, i].Value = Convert.ToBoolean(tempGRequest.HasFCDCGovtSub) ? "√" : "x";

                dgvGS.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                foreach (DataGridViewColumn dc in dgvGS.Columns)
                {
                    dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                if (Convert.ToBoolean(tempGRequest.HasFCDCGovtSub))
                {
                    dgvGS[2, i].Value = "Subsidy Rate";

                    // Only the first entry of FCDCSlabValue is shown as the subsidy rate. An empty
                    // FCDCSlabValue throws here, and the whole view is abandoned.
                    double SubsidyResolution = tempGRequest.mFixedChargeGS.FCDCSlabValue[0];

                    // The FCDCGovtSubsidyType picks the unit text. A type that matches none of the
                    // four branches leaves the rate cell blank next to its "Subsidy Rate" label.
                    if (tempGRequest.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currency_month)
                    {
                        dgvGS[3, i].Value = SubsidyResolution.ToString() + " High Currency/month";
                    }
                    else if (tempGRequest.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currencyPer_kWorkVA_PerMonth)
                    {
                        dgvGS[3, i].Value = SubsidyResolution.ToString() + " High Currency/(kW or kVA)/month";
                    }
                    else if (tempGRequest.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currencyPer_Billing_Period)
                    {
                        dgvGS[3, i].Value = SubsidyResolution.ToString() + " High Currency/Slab Reset Period";
                    }
                    else if (tempGRequest.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currencyPer_kWorkVA_PerBilling_Period)
                    {
                        dgvGS[3, i].Value = SubsidyResolution.ToString() + " High Currency/(kW or kVA)/Slab Reset Period";
                    }

                }

                #endregion GS on FC/DC

                #region GS on EC

                i = dgvEC.Rows.Add();

                dgvEC[0, i].Value = "Subsidy on Energy Charges";
                // The tick or cross follows HasEnergyChargeGS.
                dgvEC[1, i].Value = Convert.ToBoolean(tempGRequest.HasEnergyChargeGS) ? "√" : "x";

                // Charge Mode depends only on mEnergyChargeGS being non-null, not on the flag
                // shown beside it. A slab count of 0 reads "Flat", and any other count reads "On
                // Rate Price".
                if (tempGRequest.mEnergyChargeGS != null)
                {
                    dgvEC[2, i].Value = "Charge Mode";
                    dgvEC[3, i].Value = (Convert.ToInt32(tempGRequest.mEnergyChargeGS.ECSlabCount) == 0) ? "Flat" : "On Rate Price";
                }

                #endregion GS on EC

                #region GS Generic

                i = dgvGsGen.Rows.Add();

                dgvGsGen[0, i].Value = "Rebate On Energy Charge?";
                // The rebate row always shows a tick or a cross. Its amount pair is filled only
                // when HasRebateOnGS converts to true.
                dgvGsGen[1, i].Value = Convert.ToBoolean(tempGRequest.HasRebateOnGS) ? "√" : "x";

                if (Convert.ToBoolean(tempGRequest.HasRebateOnGS))
                {
                    dgvGsGen[2, i].Value = "Rebate Amount";

                    // GSRebateECType picks the unit. A percent value is stored in hundredths, so
                    // 1250 is shown as "12.5 %". Any other type leaves the amount cell blank.
                    if (tempGRequest.mRebateOnGS.GSRebateECType == GSECType.HighCurrency_Month)
                    {
                        dgvGsGen[3, i].Value = tempGRequest.mRebateOnGS.GSRebateValue.ToString() + " High Currency/Month";
                    }
                    else if (tempGRequest.mRebateOnGS.GSRebateECType == GSECType.LowCurrency_kWhorkVAh)
                    {
                        dgvGsGen[3, i].Value = tempGRequest.mRebateOnGS.GSRebateValue.ToString() + " Low Currency/Unit";
                    }
                    else if (tempGRequest.mRebateOnGS.GSRebateECType == GSECType.PercentOnEC)
                    {
                        dgvGsGen[3, i].Value = (tempGRequest.mRebateOnGS.GSRebateValue / 100.0).ToString() + " %";
                    }
                }

                #endregion GS Generic

                #region Price Rates Slabs

                // The slab group box is always added to the page. It stays empty when there is no
                // energy charge subsidy.
                GroupBox pnPRSlabs = new GroupBox();
                pnPRSlabs.Dock = DockStyle.Top;
                pnPRSlabs.Size = new Size(200, 280);

                // The slab table is built only when HasEnergyChargeGS converts to true. It then
                // relies on mEnergyChargeGS being non-null.
                if (Convert.ToBoolean(tempGRequest.HasEnergyChargeGS))
                {
                    DataGridView dgvSlabs = new DataGridView();
                    dgvSlabs.AllowUserToOrderColumns = false;
                    dgvSlabs.Dock = DockStyle.Fill;
                    dgvSlabs.ReadOnly = true;
                    dgvSlabs.AllowUserToOrderColumns = false;
                    dgvSlabs.BorderStyle = BorderStyle.None;
                    dgvSlabs.BackgroundColor = SystemColors.Control;
                    dgvSlabs.AllowUserToAddRows = false;
                    dgvSlabs.AllowUserToDeleteRows = false;
                    dgvSlabs.AllowUserToResizeColumns = false;
                    dgvSlabs.AllowUserToResizeRows = false;
                    dgvSlabs.RowHeadersVisible = false;
                    dgvSlabs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgvSlabs.BackgroundColor = SystemColors.Control;
                    dgvSlabs.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    dgvSlabs.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    dgvSlabs.DefaultCellStyle.BackColor = SystemColors.Control;
                    dgvSlabs.Columns.Add("colSlabNo", "S.No.");
                    dgvSlabs.Columns.Add("colfrom", "Rate Price (High Currency)");
                    dgvSlabs.Columns.Add("colTel", "Subsidy (Low Currency/Unit)");
                    dgvSlabs.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn dc in dgvSlabs.Columns)
                    {
                        dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    dgvSlabs.Columns[0].Width = 250;
                    dgvSlabs.Columns[1].Width = 250;
                    dgvSlabs.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgvSlabs.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                    // PriceResolution gives a multiplier of 1, 10, 100 or 1000 for LC1 to LC1000.
                    // Any other value leaves it at 0, and every rate price then shows 0.
                    double D1Divisor = 0;

                    switch (tempD1Request.mRatePrice.PriceResolution)
                    {
                        case D1AmountResolution.LC1:
                            D1Divisor = Math.Pow(10, 0);
                            break;

                        case D1AmountResolution.LC10:
                            D1Divisor = Math.Pow(10, 1);
                            break;

                        case D1AmountResolution.LC100:
                            D1Divisor = Math.Pow(10, 2);
                            break;

                        case D1AmountResolution.LC1000:
                            D1Divisor = Math.Pow(10, 3);
                            break;


                    }
                    int templast;
                    // The loop runs ECSlabCount + 1 times, so a count of 0 still gives one row for
                    // the flat rate. Prices and ECSlabValues each need at least that many entries,
                    // or indexing throws and the view is abandoned.
                    for (int j = 0; j < Convert.ToInt32(tempGRequest.mEnergyChargeGS.ECSlabCount) + 1; j++)
                    {
                        templast = dgvSlabs.Rows.Add();
                        dgvSlabs[0, templast].Value = (j + 1).ToString();
                        // Rate price = stored price × resolution multiplier / 100. For example, a
                        // stored price of 450 at LC10 is 450 × 10 / 100 = 45.
                        dgvSlabs[1, templast].Value = tempD1Request.mRatePrice.Prices[j] * D1Divisor / 100.0;

                        // The subsidy value is multiplied by its own resolution: 1, 10, 100 or
                        // 1000 for LC1 to LC1000. For example, 5 at LC100 shows 500. Any other
                        // resolution shows the stored value as it is.
                        if (tempGRequest.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC1)
                        {
                            dgvSlabs[2, templast].Value = (tempGRequest.mEnergyChargeGS.ECSlabValues[j] * Math.Pow(10,0)).ToString();
                        }
                        else if (tempGRequest.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC10)
                        {
                            dgvSlabs[2, templast].Value = (tempGRequest.mEnergyChargeGS.ECSlabValues[j] * Math.Pow(10, 1)).ToString();
                        }
                        else if (tempGRequest.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC100)
                        {
                            dgvSlabs[2, templast].Value = (tempGRequest.mEnergyChargeGS.ECSlabValues[j] * Math.Pow(10, 2)).ToString();
                        }
                        else if (tempGRequest.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC1000)
                        {
                            dgvSlabs[2, templast].Value = (tempGRequest.mEnergyChargeGS.ECSlabValues[j] * Math.Pow(10, 3)).ToString();
                        }
                        else
                        {
                            dgvSlabs[2, templast].Value = tempGRequest.mEnergyChargeGS.ECSlabValues[j].ToString();
                        }
                    }

                    // In flat mode the single row has no rate price to pair with, so that column
                    // is hidden, leaving only S.No. and the subsidy.
                    if (Convert.ToInt32(tempGRequest.mEnergyChargeGS.ECSlabCount) == 0)
                    {
                        dgvSlabs.Columns[1].Visible = false;
                    }

                    pnPRSlabs.Controls.Add(dgvSlabs);
                }

                #endregion Price Rates Slabs

                #region Labels

                // Grey 15 px header strips, one above each block.
                Label lblfc = new Label();
                lblfc.Dock = DockStyle.Top;
                lblfc.Height = 15;
                lblfc.BackColor = Color.LightGray;
                lblfc.Text = "Government subsidy On Fixed Charge";
                lblfc.Font = new Font("Arial", 9, FontStyle.Bold);

                Label lblfc1 = new Label();
                lblfc1.Dock = DockStyle.Top;
                lblfc1.Height = 15;
                lblfc1.BackColor = Color.LightGray;
                lblfc1.Text = "Government subsidy On Energy Charge";
                lblfc1.Font = new Font("Arial", 9, FontStyle.Bold);

                Label rebate = new Label();
                rebate.Dock = DockStyle.Top;
                rebate.Height = 15;
                rebate.BackColor = Color.LightGray;
                rebate.Text = "Rebate";
                rebate.Font = new Font("Arial", 9, FontStyle.Bold);

                Label gssplab = new Label();
                gssplab.Dock = DockStyle.Top;
                gssplab.Height = 15;
                gssplab.BackColor = Color.LightGray;
                gssplab.Text = "Govt Subsidy Slabs";
                gssplab.Font = new Font("Arial", 9, FontStyle.Bold);

                #endregion Labels

                #region Controls Addition

                // Each single-row grid fills its group box before the boxes are stacked.
                pnGSGENERIC.Controls.Add(dgvGsGen);
                pnGS.Controls.Add(dgvGS);
                pnECGS.Controls.Add(dgvEC);

                // Top-docked controls are laid out from last-added to first, so on screen the
                // order runs bottom to top: Rebate, the rebate grid, the fixed charge header and
                // grid, the energy charge header and grid, "Govt Subsidy Slabs" and then the slab
                // table.
                pnGSCEC.Controls.Add(pnPRSlabs);
                pnGSCEC.Controls.Add(gssplab);
                pnGSCEC.Controls.Add(pnECGS);

                pnGSCEC.Controls.Add(lblfc1);
                pnGSCEC.Controls.Add(pnGS);
                pnGSCEC.Controls.Add(lblfc);
                pnGSCEC.Controls.Add(pnGSGENERIC);
                pnGSCEC.Controls.Add(rebate);

                #endregion Controls Addition

                // Attaches the finished panel: Tariff Set 1 goes to tpcGS, and sets 2–6 go to
                // tpcGS2 to tpcGS6. Any other tab text attaches it nowhere.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1":
                        tpcGS.Controls.Add(pnGSCEC);
                        break;

                    case "Tariff Set 2":
                        tpcGS2.Controls.Add(pnGSCEC);
                        break;

                    case "Tariff Set 3":
                        tpcGS3.Controls.Add(pnGSCEC);
                        break;

                    case "Tariff Set 4":
                        tpcGS4.Controls.Add(pnGSCEC);
                        break;

                    case "Tariff Set 5":
                        tpcGS5.Controls.Add(pnGSCEC);
                        break;

                    case "Tariff Set 6":
                        tpcGS6.Controls.Add(pnGSCEC);
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion GS Details
    }
}
