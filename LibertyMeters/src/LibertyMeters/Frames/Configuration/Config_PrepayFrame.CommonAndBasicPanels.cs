/*
 * Builds the read-only tariff display pages of the prepayment configuration frame and turns stored
 * tariff requests into vend codes. SaveConfig walks tariff sets 1 to 6 and looks up each set's
 * requests in the shared globaldata.mPrepayXmlValues dictionary by keys such as "SET2_TariffD1".
 * It hands each generated code to FillSetDetails. CreateCommonDetails and CreateBasicDetails build
 * grid panels from the tempCRequest field (and, for the basic page, tempD1Request), so those
 * fields must already hold the chosen set's data before either is called. The tab page text,
 * "Tariff Set 1" to "Tariff Set 6", selects both the tariff set name and the tab control that
 * receives the finished panel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
using RalleRex.Common.UTRN;
using PrepaymentInfo = LibertyMeters.ConfigurationData.PrepaymentInfo;

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_PrepayFrame : BaseConfigFrame, ILiberty150PrepayFrame
    {
        #region Interface ILiberty150PrepayFrame

        /// <summary>
        /// Returns true only when every stored request for every set has been turned into a code
        /// without an exception; any exception ends the whole run and returns false.
        /// </summary>
        public bool SaveConfig(PrepaymentInfo config, DateTime activationTime, uint issuerId)
        {
            try
            {
                // One controller instance serves every request of every set in this call.
                Lib150TokenGenerationController mLib150Controller = new Lib150TokenGenerationController();
                string Mretcode = "";
                byte[] VendCode = null;

                // Set numbers run 1 to 6 here, one-based to match the dictionary keys, while the
                // display builders below use a zero-based index for the same sets.
                for (int tsloop = 1; tsloop < 7; tsloop++)
                {
                    // A missing key skips that token type for this set. The fixed order of these
                    // checks (C, D1, D2, G, F, E, R) is the order in which FillSetDetails receives
                    // a set's codes.
                    if (globaldata.mPrepayXmlValues.ContainsKey("SET" + tsloop + "_TariffC"))
                    {

                        // The stored object must be of the cast request type; a different type
                        // throws InvalidCastException, which the catch below turns into a false
                        // result.
                        mLib150Controller.GenerateLib150VendCode((Lib150TariffCCodeRequest)globaldata.mPrepayXmlValues["SET" + tsloop + "_TariffC"], out Mretcode, out VendCode);
                        FillSetDetails(tsloop, (int)TokenTypes.Tariff_C_Code, Lib150TokenRequestType.TariffC, VendCode);

                    }
                    if (globaldata.mPrepayXmlValues.ContainsKey("SET" + tsloop + "_TariffD1"))
                    {
                        Mretcode = "";
                        VendCode = null;
                        mLib150Controller.GenerateLib150VendCode((Lib150TariffD1CodeRequest)globaldata.mPrepayXmlValues["SET" + tsloop + "_TariffD1"], out Mretcode, out VendCode);
                        FillSetDetails(tsloop, (int)TokenTypes.Tariff_D1_Code, Lib150TokenRequestType.TariffD1, VendCode);
                    }
                    if (globaldata.mPrepayXmlValues.ContainsKey("SET" + tsloop + "_TariffD2"))
                    {
                        Mretcode = "";
                        VendCode = null;
                        mLib150Controller.GenerateLib150VendCode((Lib150TariffD2CodeRequest)globaldata.mPrepayXmlValues["SET" + tsloop + "_TariffD2"], out Mretcode, out VendCode);
                        FillSetDetails(tsloop, (int)TokenTypes.Tariff_D2_Code, Lib150TokenRequestType.TariffD2, VendCode);
                    }
                    if (globaldata.mPrepayXmlValues.ContainsKey("SET" + tsloop + "_TariffG"))
                    {
                        Mretcode = "";
                        VendCode = null;
                        mLib150Controller.GenerateLib150VendCode((Lib150TariffGCodeRequest)globaldata.mPrepayXmlValues["SET" + tsloop + "_TariffG"], out Mretcode, out VendCode);
                        FillSetDetails(tsloop, (int)TokenTypes.Tariff_G_Code, Lib150TokenRequestType.TariffG, VendCode);
                    }
                    if (globaldata.mPrepayXmlValues.ContainsKey("SET" + tsloop + "_TariffF"))
                    {
                        Mretcode = "";
                        VendCode = null;
                        mLib150Controller.GenerateLib150VendCode((Lib150TariffFCodeRequest)globaldata.mPrepayXmlValues["SET" + tsloop + "_TariffF"], out Mretcode, out VendCode);
                        // TariffF requests are passed on with
                        // TokenTypes.Authentication_Key_Rollover, TariffE with
                        // Engineering_Key_Rollover and TariffR with LibertyCustomTokenType_D0, so
                        // the token type number does not follow the tariff letter for these three.
                        FillSetDetails(tsloop, (int)TokenTypes.Authentication_Key_Rollover, Lib150TokenRequestType.TariffF, VendCode);
                    }
                    if (globaldata.mPrepayXmlValues.ContainsKey("SET" + tsloop + "_TariffE"))
                    {
                        Mretcode = "";
                        VendCode = null;
                        mLib150Controller.GenerateLib150VendCode((Lib150TariffECodeRequest)globaldata.mPrepayXmlValues["SET" + tsloop + "_TariffE"], out Mretcode, out VendCode);
                        FillSetDetails(tsloop, (int)TokenTypes.Engineering_Key_Rollover, Lib150TokenRequestType.TariffE, VendCode);
                    }
                    if (globaldata.mPrepayXmlValues.ContainsKey("SET" + tsloop + "_TariffR"))
                    {
                        Mretcode = "";
                        VendCode = null;
                        mLib150Controller.GenerateLib150VendCode((Lib150TariffRCodeRequest)globaldata.mPrepayXmlValues["SET" + tsloop + "_TariffR"], out Mretcode, out VendCode);
                        FillSetDetails(tsloop, (int)TokenTypes.LibertyCustomTokenType_D0, Lib150TokenRequestType.TariffR, VendCode);
                    }

                }

                return true;
            }
            catch (Exception)
            {
                // Codes already passed to FillSetDetails before the failing request stay as they
                // are; nothing is rolled back.
                return false;
            }
        }
        public void LoadConfig()
        {
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Builds a two-column key/value grid from tempCRequest, the global group code and the
        /// set's name, wraps it in a scrolling panel under a "Tariff Details" header and places it
        /// on the set's general tab.
        /// </summary>
        private void CreateCommonDetails(object DicValue, TabPage tp)
        {
            try
            {
                // Define the Basic Tariff

                Panel pnlIndexInfo = new Panel();
                pnlIndexInfo.Dock = DockStyle.Fill;
                pnlIndexInfo.AutoScroll = true;

                GroupBox CustomGroupBox5 = new GroupBox();//--------------------- Index Details
                CustomGroupBox5.Dock = DockStyle.Fill;

                // The grid is display only: no editing, adding, deleting, resizing or reordering,
                // and no headers.
                DataGridView dgvTarrifInfo = new DataGridView();
                dgvTarrifInfo.AllowUserToOrderColumns = false;
                dgvTarrifInfo.Dock = DockStyle.Fill;
                dgvTarrifInfo.ReadOnly = true;
                dgvTarrifInfo.AllowUserToOrderColumns = false;
                dgvTarrifInfo.AllowUserToAddRows = false;
                dgvTarrifInfo.AllowUserToDeleteRows = false;
                dgvTarrifInfo.AllowUserToResizeRows = false;
                dgvTarrifInfo.AllowUserToResizeColumns = false;
                dgvTarrifInfo.RowHeadersVisible = false;
                dgvTarrifInfo.ColumnHeadersVisible = false;
                dgvTarrifInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                dgvTarrifInfo.Columns.Add("colKey", "ECL and MCL Details");
                dgvTarrifInfo.Columns.Add("colValue", "");
                dgvTarrifInfo.BorderStyle = BorderStyle.None;
                // Selection colours equal the normal colours, so a clicked row shows no visible
                // highlight.
                dgvTarrifInfo.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dgvTarrifInfo.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                dgvTarrifInfo.DefaultCellStyle.BackColor = SystemColors.Control;
                dgvTarrifInfo.BackgroundColor = SystemColors.Control;

                // The key column is fixed at 220 pixels and the value column takes the remaining
                // width.
                dgvTarrifInfo.Columns[0].Width = 220;
                dgvTarrifInfo.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dgvTarrifInfo.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dgvTarrifInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                int row = 0;

                // Sorting is turned off so rows stay in the order they are added below.
                foreach (DataGridViewColumn c in dgvTarrifInfo.Columns)
                    c.SortMode = DataGridViewColumnSortMode.NotSortable;

                int tsNo = 0;
                // Maps the tab caption to a zero-based set index, e.g. "Tariff Set 4" gives 3. Any
                // other caption leaves 0, so set 1's name is shown, and the final switch then
                // attaches the panel nowhere.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1": tsNo = 0; break;
                    case "Tariff Set 2": tsNo = 1; break;
                    case "Tariff Set 3": tsNo = 2; break;
                    case "Tariff Set 4": tsNo = 3; break;
                    case "Tariff Set 5": tsNo = 4; break;
                    case "Tariff Set 6": tsNo = 5; break;
                }

                // Group rows appear only when the request has a consumer category; the group code
                // row additionally needs a non-null value.
                if (Convert.ToBoolean(tempCRequest.HasConsumerCategory))
                {
                    if (globaldata.PrepayGrpCodefromxml != null)
                    {
                        // Rows.Add returns the new row's index, which addresses that row's cells;
                        // each row below follows this pattern.
                        row = dgvTarrifInfo.Rows.Add();
                        dgvTarrifInfo[0, row].Value = "Group Code";
                        dgvTarrifInfo[1, row].Value = globaldata.PrepayGrpCodefromxml;
                    }
                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Group Id";
                    dgvTarrifInfo[1, row].Value = tempCRequest.mConsumerCategory.GroupNo;

                }


                // TariffSetNames must have an entry at tsNo; an out-of-range index throws, the
                // catch swallows it and the tab gets no panel.
                if (globaldata.TariffSetNames[tsNo] != null)
                {
                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Tariff Code";
                    dgvTarrifInfo[1, row].Value = globaldata.TariffSetNames[tsNo];
                }

                // The three electrical limit rows are shown as stored, without scaling.
                if (Convert.ToBoolean(tempCRequest.HasElectricalLimits))
                {
                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Sanctioned Load (KW or kVA)";
                    dgvTarrifInfo[1, row].Value = tempCRequest.mElectricalLimits.SanctionedLoad;
                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Load Limit (kW or kVA)";
                    dgvTarrifInfo[1, row].Value = tempCRequest.mElectricalLimits.MaxLoadLimit;
                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Current Limit (Ampere)";
                    dgvTarrifInfo[1, row].Value = tempCRequest.mElectricalLimits.MaxCurrentLimit;
                }

                if (Convert.ToBoolean(tempCRequest.HasMonetoryLimits))
                {
                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Max Credit Limit (High Currency)";
                    dgvTarrifInfo[1, row].Value = tempCRequest.mMonetoryLimits.MaxCurrentLimitValue;
                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Emergency Credit Limit (High Currency)";
                    // The emergency credit value is divided by 100 for display. For a negative
                    // type, the result becomes text with a leading minus, e.g. 2500 shows as
                    // "-25". Otherwise the number itself is stored, e.g. 2500 shows as 25.
                    if (tempCRequest.mMonetoryLimits.ECType == RalleRex.Common.UTRN.ECType.NegativeEC)
                    {
                        dgvTarrifInfo[1, row].Value = "-" + ((tempCRequest.mMonetoryLimits.ECLimitValue / 100).ToString());

                    }
                    else
                    {
                        dgvTarrifInfo[1, row].Value = tempCRequest.mMonetoryLimits.ECLimitValue / 100;
                    }
                }

                // Header label shown above the grid's group box.
                Label lblD1 = new Label();
                lblD1.Dock = DockStyle.Top;
                lblD1.Height = 15;
                lblD1.BackColor = Color.LightGray;
                lblD1.Text = "Tariff Details";
                lblD1.Font = new Font("Arial", 9, FontStyle.Bold);

                // WinForms docks the last-added control first, so lblD1, added after the group
                // box, takes the top strip and the Fill group box takes the space below it.
                // Swapping the two Add calls would change this layout.
                CustomGroupBox5.Controls.Add(dgvTarrifInfo);
                pnlIndexInfo.Controls.Add(CustomGroupBox5);
                pnlIndexInfo.Controls.Add(lblD1);


                // The panel is attached only at this last step, so any exception earlier in the
                // method leaves the tab page without a panel.
                switch (tp.Text.ToString())
                {
                        case "Tariff Set 1": tpcGeneral.Controls.Add(pnlIndexInfo); break;
                        case "Tariff Set 2": tpcGeneral2.Controls.Add(pnlIndexInfo); break;
                        case "Tariff Set 3": tpcGeneral3.Controls.Add(pnlIndexInfo); break;
                        case "Tariff Set 4": tpcGeneral4.Controls.Add(pnlIndexInfo); break;
                        case "Tariff Set 5": tpcGeneral5.Controls.Add(pnlIndexInfo); break;
                        case "Tariff Set 6": tpcGeneral6.Controls.Add(pnlIndexInfo); break;
                    
                }

            }

            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Builds the basic parameters page for a set. It has a four-column grid of energy type,
        /// reset period, meter rent and slab count, and a slab grid listing each slab's range,
        /// telescopic flag and price from tempD1Request. Both grids are stacked in a scrolling
        /// panel on the set's basic tab.
        /// </summary>
        private void CreateBasicDetails(object DicValue, TabPage tp)
        {
            try
            {
                Panel PnlBasicInfo = new Panel();
                PnlBasicInfo.Dock = DockStyle.Fill;
                PnlBasicInfo.AutoScroll = true;

                // The slab group box docks to the top with a fixed 350-pixel height, so long slab
                // lists scroll inside the grid rather than growing the page.
                GroupBox CustomGroupBox = new GroupBox();//--------------------- Energy Slab Details
                CustomGroupBox.Dock = DockStyle.Top;
                CustomGroupBox.Size = new Size(200, 350);

                // This grid is only configured and filled when the request has slabs; otherwise an
                // unconfigured empty grid is still placed in the group box.
                DataGridView dgvEnergyslab = new DataGridView();
                dgvEnergyslab.AllowUserToOrderColumns = false;

                GroupBox groupDetails1 = new GroupBox();
                groupDetails1.Dock = DockStyle.Top;


                DataGridView dgvTarrifInfo = new DataGridView();
                dgvTarrifInfo.AllowUserToOrderColumns = false;
                dgvTarrifInfo.Dock = DockStyle.Fill;
                dgvTarrifInfo.ReadOnly = true;
                dgvTarrifInfo.AllowUserToOrderColumns = false;
                dgvTarrifInfo.AllowUserToAddRows = false;
                dgvTarrifInfo.AllowUserToDeleteRows = false;
                dgvTarrifInfo.AllowUserToResizeRows = false;
                dgvTarrifInfo.AllowUserToResizeColumns = false;
                dgvTarrifInfo.RowHeadersVisible = false;
                dgvTarrifInfo.ColumnHeadersVisible = false;
                dgvTarrifInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // Four columns let one row carry two key/value pairs, columns 0/1 and 2/3, as the
                // energy type and slab reset period row does.
                dgvTarrifInfo.Columns.Add("colKey", "ECL and MCL Details");
                dgvTarrifInfo.Columns.Add("colValue", "");
                dgvTarrifInfo.Columns.Add("colValue1", "");
                dgvTarrifInfo.Columns.Add("colValue2", "");

                dgvTarrifInfo.BorderStyle = BorderStyle.None;
                dgvTarrifInfo.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dgvTarrifInfo.DefaultCellStyle.SelectionBackColor = SystemColors.Control; ;
                dgvTarrifInfo.DefaultCellStyle.BackColor = SystemColors.Control; ;

                dgvTarrifInfo.BackgroundColor = SystemColors.Control;

                // The chained assignment gives the first three columns 220 pixels each; the fourth
                // fills the rest.
                dgvTarrifInfo.Columns[0].Width = dgvTarrifInfo.Columns[1].Width = dgvTarrifInfo.Columns[2].Width = 220;

                dgvTarrifInfo.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dgvTarrifInfo.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dgvTarrifInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                int row = 0;

                foreach (DataGridViewColumn c in dgvTarrifInfo.Columns)
                    c.SortMode = DataGridViewColumnSortMode.NotSortable;

                if (Convert.ToBoolean(tempCRequest.HasConsumerCategory))
                {
                    row = dgvTarrifInfo.Rows.Add();

                    dgvTarrifInfo[0, row].Value = "Energy Type";
                    // An energy type other than these three leaves the value cell empty.
                    if (tempCRequest.mConsumerCategory.AccountingEnergy == AccountingEnergy.ActiveType1)
                    {
                        dgvTarrifInfo[1, row].Value = "Active 1";
                    }
                    else if (tempCRequest.mConsumerCategory.AccountingEnergy == AccountingEnergy.ActiveType2)
                    {
                        dgvTarrifInfo[1, row].Value = "Active 2";
                    }
                    else if (tempCRequest.mConsumerCategory.AccountingEnergy == AccountingEnergy.Apparant)
                    {
                        dgvTarrifInfo[1, row].Value = "Apparent";
                    }


                    // The reset period goes into the second key/value pair of the same row; an
                    // unlisted period leaves column 3 empty.
                    dgvTarrifInfo[2, row].Value = "Slab Reset Period";
                    if (tempCRequest.mConsumerCategory.SlabResetPeriod == RalleRex.Common.UTRN.SlabResetPeriod.Daily)
                    {
                        dgvTarrifInfo[3, row].Value = "Daily";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == RalleRex.Common.UTRN.SlabResetPeriod.Weekly)
                    {
                        dgvTarrifInfo[3, row].Value = "Weekly";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == RalleRex.Common.UTRN.SlabResetPeriod.Monthly)
                    {
                        dgvTarrifInfo[3, row].Value = "Monthly";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == RalleRex.Common.UTRN.SlabResetPeriod.Bimonthly)
                    {
                        dgvTarrifInfo[3, row].Value = "BiMonthly";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == RalleRex.Common.UTRN.SlabResetPeriod.Quarterly)
                    {
                        dgvTarrifInfo[3, row].Value = "Quarterly";
                    }

                    row = dgvTarrifInfo.Rows.Add();
                    dgvTarrifInfo[0, row].Value = "Meter Rent (High Currency/month)";
                    dgvTarrifInfo[1, row].Value = tempCRequest.mConsumerCategory.MeterRent;

                    // This row is added before the slab check, so without slabs an empty row
                    // remains in the grid.
                    row = dgvTarrifInfo.Rows.Add();
                    if (Convert.ToBoolean(tempD1Request.HasSlab))
                    {
                        dgvTarrifInfo[0, row].Value = "No. Of Slabs";
                        // N slab boundaries give N+1 slabs, e.g. three boundary values show as 4.
                        dgvTarrifInfo[1, row].Value = tempD1Request.mSlabs.SlabValues.Count() + 1;
                    }
                }





                if (Convert.ToBoolean(tempD1Request.HasSlab))
                {
                    dgvEnergyslab.Dock = DockStyle.Fill;
                    dgvEnergyslab.ReadOnly = true;

                    dgvEnergyslab.AllowUserToOrderColumns = false;
                    dgvEnergyslab.BackgroundColor = SystemColors.Control;
                    dgvEnergyslab.AllowUserToAddRows = false;
                    dgvEnergyslab.AllowUserToDeleteRows = false;
                    dgvEnergyslab.AllowUserToResizeColumns = false;
                    dgvEnergyslab.AllowUserToResizeRows = false;
                    dgvEnergyslab.RowHeadersVisible = false;
                    dgvEnergyslab.BorderStyle = BorderStyle.None;
                    dgvEnergyslab.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgvEnergyslab.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    dgvEnergyslab.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    dgvEnergyslab.DefaultCellStyle.BackColor = SystemColors.Control;
                    dgvEnergyslab.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    dgvEnergyslab.Columns.Add("colSlabNo", "Slab No");
                    dgvEnergyslab.Columns.Add("colfrom", "Start (Unit)");
                    dgvEnergyslab.Columns.Add("colto", "End (Unit)");
                    dgvEnergyslab.Columns.Add("colTel", "Start from 0");
                    dgvEnergyslab.Columns.Add("colRate", "Rate Price (High Currency)");

                    dgvEnergyslab.Columns[0].Width = dgvEnergyslab.Columns[1].Width = dgvEnergyslab.Columns[2].Width = dgvEnergyslab.Columns[3].Width = 200;
                    dgvEnergyslab.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                    dgvEnergyslab.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    dgvEnergyslab.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

                    foreach (DataGridViewColumn c in dgvEnergyslab.Columns)
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;


                    // Draws SlabCount+1 rows. SlabValues and TelescopicorNot must hold at least
                    // SlabCount entries and Prices at least SlabCount+1; a shorter array throws,
                    // and the catch leaves the tab without a panel.
                    for (int i = 0; i < (int)tempD1Request.mSlabs.SlabCount + 1; i++)
                    {
                        row = dgvEnergyslab.Rows.Add();
                        dgvEnergyslab[0, row].Value = (i + 1);

                        // Start column: the first slab starts at 0. A later slab whose flag
                        // (TelescopicorNot[i-1]) is 1 also starts at 0; otherwise it starts after
                        // the previous boundary.
                        if (i != 0)
                        {
                            if (tempD1Request.mSlabs.TelescopicorNot[i - 1] == 1)
                            {
                                dgvEnergyslab[1, row].Value = 0;
                            }
                            else
                            {
                                // With exactly two boundaries every non-telescopic later slab
                                // reads "Above x". Otherwise middle slabs read " > x" and only the
                                // last reads "Above x". E.g. boundaries 100, 200, 300 with flags
                                // 0, 1, 0 give starts 0, " > 100", 0, "Above 300".
                                if ((int)tempD1Request.mSlabs.SlabCount == 2)
                                {
                                    dgvEnergyslab[1, row].Value = "Above " + tempD1Request.mSlabs.SlabValues[i - 1];
                                }
                                else
                                {
                                    if ((i + 1) > (int)tempD1Request.mSlabs.SlabCount)
                                    {
                                        dgvEnergyslab[1, row].Value = "Above " + tempD1Request.mSlabs.SlabValues[i - 1];
                                    }
                                    else
                                    {
                                        dgvEnergyslab[1, row].Value = " > " + tempD1Request.mSlabs.SlabValues[i - 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            dgvEnergyslab[1, row].Value = 0;
                        }

                        // Every slab except the last ends at its own boundary value; the last slab
                        // has no end and shows an empty cell.
                        if ((i + 1) < ((int)(tempD1Request.mSlabs.SlabCount + 1)))
                        {
                            dgvEnergyslab[2, row].Value = tempD1Request.mSlabs.SlabValues[i];
                        }
                        else
                        {
                            dgvEnergyslab[2, row].Value = null;
                        }

                        // The first slab has no telescopic flag, so its "Start from 0" cell stays
                        // empty; later rows show a tick for flag 1 and an x otherwise.
                        if (i > 0)
                        {
                            if (tempD1Request.mSlabs.TelescopicorNot[i - 1].ToString() == "1")
                            {
                                dgvEnergyslab[3, row].Value = "√";
                            }
                            else
                            {
                                dgvEnergyslab[3, row].Value = "x";
                            }
                        }

                        // The price resolution becomes a multiplier of 1, 10, 100 or 1000. A
                        // resolution not listed leaves the multiplier at 0, so every price would
                        // show as 0.
                        double DResolution = 0d;
                        switch (tempD1Request.mRatePrice.PriceResolution)
                        {
                            case D1AmountResolution.LC1: DResolution = (double)(Math.Pow(10, 0)); break;
                            case D1AmountResolution.LC10: DResolution = (double)(Math.Pow(10, 1)); break;
                            case D1AmountResolution.LC100: DResolution = (double)(Math.Pow(10, 2)); break;
                            case D1AmountResolution.LC1000: DResolution = (double)(Math.Pow(10, 3)); break;

                        }

                        // Scales the raw price by the resolution and divides by 100, e.g. a stored
                        // 125 with LC10 shows as 125 * 10 / 100 = 12.5.
                        dgvEnergyslab[4, row].Value = (tempD1Request.mRatePrice.Prices[i] * DResolution) / 100;

                    }
                }




                // The slab grid is placed even when it was not filled, so the slab section always
                // appears.
                CustomGroupBox.Controls.Add(dgvEnergyslab);
                groupDetails1.Controls.Add(dgvTarrifInfo);

                Label lblbasicdetails = new Label();
                lblbasicdetails.Dock = DockStyle.Top;
                lblbasicdetails.Height = 15;
                lblbasicdetails.BackColor = Color.LightGray;
                lblbasicdetails.Text = "Basic Parameters";
                lblbasicdetails.Font = new Font("Arial", 9, FontStyle.Bold);

                Label lblslabdetails = new Label();
                lblslabdetails.Dock = DockStyle.Top;
                lblslabdetails.Height = 15;
                lblslabdetails.BackColor = Color.LightGray;
                lblslabdetails.Text = "Energy Slab Details";
                lblslabdetails.Font = new Font("Arial", 9, FontStyle.Bold);

                // Because the last-added top-docked control docks first, the page reads top to
                // bottom as: Basic Parameters label, parameter grid, Energy Slab Details label,
                // slab grid. Changing these Add calls reorders the page.
                PnlBasicInfo.Controls.Add(CustomGroupBox);
                PnlBasicInfo.Controls.Add(lblslabdetails);
                PnlBasicInfo.Controls.Add(groupDetails1);
                PnlBasicInfo.Controls.Add(lblbasicdetails);

                // The caption picks the basic tab for the set. The control names differ in case
                // (tpcBasic2 versus tpcBASIC3), so each case must use the exact field name. An
                // unmatched caption attaches the panel nowhere.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1": tpcBasic.Controls.Add(PnlBasicInfo); break;

                    case "Tariff Set 2": tpcBasic2.Controls.Add(PnlBasicInfo); break;

                    case "Tariff Set 3": tpcBASIC3.Controls.Add(PnlBasicInfo); break;

                    case "Tariff Set 4": tpcBASIC4.Controls.Add(PnlBasicInfo); break;

                    case "Tariff Set 5": tpcBASIC5.Controls.Add(PnlBasicInfo); break;

                    case "Tariff Set 6": tpcBASIC6.Controls.Add(PnlBasicInfo); break;

                }

            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
