/*
 * Builds a read-only summary panel of one tariff set's time-of-use settings and places it on one
 * of six time-zone tab controls, chosen by the text of the given tab page. CreateTOUDetails reads
 * the request objects tempCRequest, tempD1Request and tempD2Request held by the frame, so they
 * must be filled before it runs. It can fill four grids: basic parameters from the consumer
 * category, a one-row week layout, a table of time-zone start and end times with rate registers,
 * and a row of rate prices scaled by the price resolution. The grids sit in stacked group boxes
 * with grey heading labels inside one scrollable panel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using JalnoDor;
using LibertyMeters.Common;
using RalleRex.Common.UTRN;
using System.Windows.Forms;

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_PrepayFrame : BaseConfigFrame, ILiberty150PrepayFrame
    {
        /// <summary>
        /// Builds the grids, stacks them in a new panel and adds that panel to the tab control
        /// matched by tp.Text. Nothing is returned, and the caller gets no sign of failure.
        /// </summary>
        private void CreateTOUDetails(object DicValue, TabPage tp)
        {
            // Any exception anywhere in the build is caught and discarded, for example an index
            // past the end of a settings array. The panel is then never attached, so the tab
            // simply stays empty and no message is shown.
            try
            {
                // Holds every group box and label. AutoScroll lets the stacked boxes scroll when
                // their total height is more than the tab can show.
                Panel pnl = new Panel();
                pnl.Dock = DockStyle.Fill;
                pnl.AutoScroll = true;

                GroupBox gb1 = new GroupBox();
                gb1.Dock = DockStyle.Top;
                gb1.Size = new Size(200, 40);

                GroupBox gb2 = new GroupBox();
                gb2.Dock = DockStyle.Top;
                gb2.Size = new Size(200, 350);

                // Will hold the rate price grid. A height of 65 leaves room for its two rows:
                // labels and prices.
                GroupBox gb3 = new GroupBox();
                gb3.Dock = DockStyle.Top;
                gb3.Size = new Size(200, 65);

                // Will hold the time-zone table. A height of 210 fits a header row and several
                // zone rows before the panel has to scroll.
                GroupBox gb4 = new GroupBox();
                gb4.Dock = DockStyle.Top;
                gb4.Size = new Size(200, 210);

                // Will hold the single-row week grid, so a height of 50 is enough.
                GroupBox gb5 = new GroupBox();
                gb5.Dock = DockStyle.Top;
                gb5.Size = new Size(200, 50);

                // dgv becomes the one-row week grid and dgv2 the time-zone table. Both are
                // configured and filled only when the settings include time zones.
                DataGridView dgv = new DataGridView();
                DataGridView dgv2 = new DataGridView();

                DataGridView dgv3 = new DataGridView();
                DataGridView dgv4 = new DataGridView();

                dgv.AllowUserToOrderColumns = false;
                dgv3.AllowUserToOrderColumns = false;
                dgv4.AllowUserToOrderColumns = false;

                // Will hold the basic parameters grid. No Size is set, so it keeps the GroupBox
                // default height.
                GroupBox gb0 = new GroupBox();
                gb0.Dock = DockStyle.Top;

                // The basic parameters grid uses four columns as two key/value pairs side by side,
                // so one row can show two settings.
                DataGridView dgv1 = new DataGridView();
                dgv1.Dock = DockStyle.Fill;
                dgv1.ReadOnly = true;
                dgv1.AllowUserToOrderColumns = false;
                dgv1.AllowUserToAddRows = false;
                dgv1.AllowUserToDeleteRows = false;
                dgv1.AllowUserToResizeRows = false;
                dgv1.AllowUserToResizeColumns = false;
                dgv1.RowHeadersVisible = false;
                dgv1.ColumnHeadersVisible = false;
                dgv1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgv1.Columns.Add("colKey", "");
                dgv1.Columns.Add("colValue", "");
                dgv1.Columns.Add("colValue1", "");
                dgv1.Columns.Add("colValue2", "");
                dgv1.BorderStyle = BorderStyle.None;
                // Selection colours match the normal cell colours, so selecting a row changes
                // nothing visible and the grid reads as a static table. The other grids repeat
                // this styling.
                dgv1.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                dgv1.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                dgv1.DefaultCellStyle.BackColor = SystemColors.Control;
                dgv1.BackgroundColor = SystemColors.Control;
                // The chained assignment gives 220 to each of the first three columns, and the
                // last column takes the remaining width.
                dgv1.Columns[0].Width = dgv1.Columns[1].Width = dgv1.Columns[2].Width = 220;
                dgv1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv1.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                dgv1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                foreach (DataGridViewColumn dgvc in dgv1.Columns)
                {
                    dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // All basic parameter rows, including the time-zone count, depend on the consumer
                // category flag. Without it dgv1 has no rows and the box shows blank.
                if (Convert.ToBoolean(tempCRequest.HasConsumerCategory) == true)
                {

                    var index = dgv1.Rows.Add();
                    dgv1[0, index].Value = "Energy Type";


                    // Maps the energy enum to display text. A value that matches none of the three
                    // cases leaves the cell empty.
                    if (tempCRequest.mConsumerCategory.AccountingEnergy == AccountingEnergy.ActiveType1)
                    {
                        dgv1[1, index].Value = "Active 1";
                    }
                    else if (tempCRequest.mConsumerCategory.AccountingEnergy == AccountingEnergy.ActiveType2)
                    {
                        dgv1[1, index].Value = "Active 2";
                    }
                    else if (tempCRequest.mConsumerCategory.AccountingEnergy == AccountingEnergy.Apparant)
                    {
                        dgv1[1, index].Value = "Apparent";
                    }

                    // Slab reset period shares the first row, in the second key/value pair. An
                    // unmatched period also leaves its cell empty.
                    dgv1[2, index].Value = "Slab Reset Period";

                    if (tempCRequest.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Daily)
                    {
                        dgv1[3, index].Value = "Daily";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Weekly)
                    {
                        dgv1[3, index].Value = "Weekly";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Monthly)
                    {
                        dgv1[3, index].Value = "Monthly";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Bimonthly)
                    {
                        dgv1[3, index].Value = "Bi-Monthly";
                    }
                    else if (tempCRequest.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Quarterly)
                    {
                        dgv1[3, index].Value = "Quarterly";
                    }

                    // Meter rent is shown exactly as stored, with no resolution scaling, unlike
                    // the rate prices further down.
                    index = dgv1.Rows.Add();
                    dgv1[0, index].Value = "Meter Rent (High Currency/Month)";
                    dgv1[1, index].Value = tempCRequest.mConsumerCategory.MeterRent;

                    // The row is added before the time-zone check. When there are no time zones, a
                    // blank third row remains in the grid.
                    index = dgv1.Rows.Add();
                    if (Convert.ToBoolean(tempD2Request.HasTimeZone) == true)
                    {
                        dgv1[0, index].Value = "No. Of Time Zones";
                        // Boundary values split the day into one more zone than there are values.
                        // For example, three boundaries such as 6, 12 and 18 give four zones.
                        dgv1[1, index].Value = tempD2Request.mTimeZoneSettings.TimeZoneValues.Count() + 1;
                    }
                }
                // The time-zone flag controls both the week grid and the zone table. It also
                // controls, further down, whether any of the three lower grids is attached to its
                // box.
                if (Convert.ToBoolean(tempD2Request.HasTimeZone) == true)
                {
                    dgv.Dock = DockStyle.Fill;
                    dgv.ReadOnly = true;
                    dgv.AllowUserToOrderColumns = false;
                    dgv.BorderStyle = BorderStyle.None;
                    dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgv.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    dgv.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    dgv.DefaultCellStyle.BackColor = SystemColors.Control;
                    dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    dgv.BackgroundColor = SystemColors.Control;
                    dgv.AllowUserToAddRows = false;
                    dgv.AllowUserToDeleteRows = false;
                    dgv.AllowUserToResizeColumns = false;
                    dgv.AllowUserToResizeRows = false;
                    dgv.RowHeadersVisible = false;
                    dgv.ColumnHeadersVisible = false;
                    dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    // Fourteen columns form seven day-name and mark pairs. Column headers are
                    // hidden, so the header text passed here is never shown.
                    dgv.Columns.Add("colKey", "Time Zone Details");
                    dgv.Columns.Add("colValue", "");
                    dgv.Columns.Add("colValue1", "");
                    dgv.Columns.Add("colValue2", "");
                    dgv.Columns.Add("colValue3", "");
                    dgv.Columns.Add("colValue4", "");
                    dgv.Columns.Add("colValue5", "");
                    dgv.Columns.Add("colValue6", "");
                    dgv.Columns.Add("colValue7", "");
                    dgv.Columns.Add("colValue8", "");
                    dgv.Columns.Add("colValue9", "");
                    dgv.Columns.Add("colValue10", "");
                    dgv.Columns.Add("colValue11", "");
                    dgv.Columns.Add("colValue12", "");
                    dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn dgvc in dgv.Columns)
                    {
                        dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // Day-name columns (even indexes) are 70 wide and mark columns (odd indexes)
                    // are 60. Column 13 is then set to fill, which overrides its fixed width.
                    dgv.Columns[0].Width = dgv.Columns[2].Width = dgv.Columns[4].Width = dgv.Columns[6].Width = dgv.Columns[8].Width = dgv.Columns[10].Width = dgv.Columns[12].Width = 70;
                    dgv.Columns[1].Width = dgv.Columns[3].Width = dgv.Columns[5].Width = dgv.Columns[7].Width = dgv.Columns[9].Width = dgv.Columns[11].Width = dgv.Columns[13].Width = 60;
                    dgv.Columns[13].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                    // One row holds the whole week. Day i goes in column 2i and its mark in column
                    // 2i+1, from Monday at i = 0 to Sunday at i = 6.
                    var index = dgv.Rows.Add();
                    for (int i = 0; i < 7; i++)
                    {
                        // Every case follows the same pattern, only with different columns.
                        // WeekDefinition must have at least seven entries, or the indexer throws
                        // and the catch drops the whole panel.
                        switch (i.ToString())
                        {
                            case ("0"):
                                {
                                    dgv[0, index].Value = "Monday";
                                    // An entry that converts to true is marked with a tick, and
                                    // any other entry with an x. The grid sits under the
                                    // "Weekends" heading in the final layout.
                                    if (Convert.ToBoolean(tempD2Request.mTimeZoneSettings.WeekDefinition[i]) == true)
                                    {
                                        dgv[1, index].Value = "√";
                                    }
                                    else
                                    {
                                        dgv[1, index].Value = "x";
                                    }
                                    break;
                                }
                            case ("1"):
                                {
                                    dgv[2, index].Value = "Tuesday";
                                    if (Convert.ToBoolean(tempD2Request.mTimeZoneSettings.WeekDefinition[i]) == true)
                                    {
                                        dgv[3, index].Value = "√";
                                    }
                                    else
                                    {
                                        dgv[3, index].Value = "x";
                                    }
                                    break;
                                }
                            case ("2"):
                                {
                                    dgv[4, index].Value = "Wednesday";
                                    if (Convert.ToBoolean(tempD2Request.mTimeZoneSettings.WeekDefinition[i]) == true)
                                    {
                                        dgv[5, index].Value = "√";
                                    }
                                    else
                                    {
                                        dgv[5, index].Value = "x";
                                    }
                                    break;
                                }
                            case ("3"):
                                {
                                    dgv[6, index].Value = "Thursday";
                                    if (Convert.ToBoolean(tempD2Request.mTimeZoneSettings.WeekDefinition[i]) == true)
                                    {
                                        dgv[7, index].Value = "√";
                                    }
                                    else
                                    {
                                        dgv[7, index].Value = "x";
                                    }
                                    break;
                                }
                            case ("4"):
                                {
                                    dgv[8, index].Value = "Friday";
                                    if (Convert.ToBoolean(tempD2Request.mTimeZoneSettings.WeekDefinition[i]) == true)
                                    {
                                        dgv[9, index].Value = "√";
                                    }
                                    else
                                    {
                                        dgv[9, index].Value = "x";
                                    }
                                    break;
                                }
                            case ("5"):
                                {
                                    dgv[10, index].Value = "Saturday";
                                    if (Convert.ToBoolean(tempD2Request.mTimeZoneSettings.WeekDefinition[i]) == true)
                                    {
                                        dgv[11, index].Value = "√";
                                    }
                                    else
                                    {
                                        dgv[11, index].Value = "x";
                                    }
                                    break;
                                }
                            case ("6"):
                                {
                                    dgv[12, index].Value = "Sunday";
                                    if (Convert.ToBoolean(tempD2Request.mTimeZoneSettings.WeekDefinition[i]) == true)
                                    {
                                        dgv[13, index].Value = "√";
                                    }
                                    else
                                    {
                                        dgv[13, index].Value = "x";
                                    }
                                    break;
                                }
                        }
                    }
                    // Unlike the other grids, this one leaves its column headers visible, so the
                    // From, To and register titles show above the rows.
                    dgv2.Dock = DockStyle.Fill;
                    dgv2.ReadOnly = true;
                    dgv2.AllowUserToOrderColumns = false;
                    dgv2.BorderStyle = BorderStyle.None;
                    dgv2.AllowUserToAddRows = false;
                    dgv2.AllowUserToDeleteRows = false;
                    dgv2.AllowUserToResizeColumns = false;
                    dgv2.AllowUserToResizeRows = false;
                    dgv2.RowHeadersVisible = false;
                    dgv2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgv2.BorderStyle = BorderStyle.None;
                    dgv2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgv2.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    dgv2.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    dgv2.DefaultCellStyle.BackColor = SystemColors.Control;
                    dgv2.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    dgv2.BackgroundColor = SystemColors.Control;
                    dgv2.Columns.Add("colKey", "Time Zone");
                    dgv2.Columns.Add("colfrom", "From (hour)");
                    dgv2.Columns.Add("colto", "To (hour)");
                    dgv2.Columns.Add("colreg", "Weekdays Rate Register");

                    // The second register column appears only when the day type is not
                    // D2DayType.One. The matching cell in each row is filled under the same
                    // condition, so the column count and the cell writes stay in step.
                    if (tempD2Request.mTimeZoneSettings.NumofDayType != D2DayType.One)
                    {
                        dgv2.Columns.Add("colreg2", "Weekends Rate Register");
                    }
                    dgv2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn dgvc in dgv2.Columns)
                    {
                        dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // The first four columns are fixed at 150. The last column is then set to
                    // fill: column 4 when there are two day types, or column 3 (overriding its
                    // 150) when there is one.
                    dgv2.Columns[0].Width = dgv2.Columns[1].Width = dgv2.Columns[2].Width = dgv2.Columns[3].Width = 150;
                    dgv2.Columns[dgv2.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // tss is reused for every start and end time the loop computes.
                    TimeSpan tss = new TimeSpan();
                    // Makes TimeZoneCount + 1 rows. Example with sixty-minute resolution and
                    // boundaries 6 and 18 (count 2): zone 1 runs 00:00–06:00, zone 2 runs
                    // 06:00–18:00 and zone 3 runs 18:00–00:00. TimeZoneValues needs at least
                    // TimeZoneCount entries, and both register arrays need TimeZoneCount + 1.
                    for (int i = 0; i < (int)tempD2Request.mTimeZoneSettings.TimeZoneCount + 1; i++)
                    {
                        index = dgv2.Rows.Add();
                        dgv2[0, index].Value = (i + 1).ToString();
                        // The first zone always starts at midnight. Every later zone starts at the
                        // previous boundary, TimeZoneValues[i - 1].
                        if (i != 0)
                        {
                            // With sixty-minute resolution a boundary counts hours. Otherwise it
                            // counts half-hour steps, so 13 becomes 390 minutes, shown as 06:30.
                            if (tempD2Request.mTimeZoneSettings.mTimeZoneResolution == TimeZoneResolution.SixtyMinute)
                            {
                                tss = TimeSpan.FromMinutes(Convert.ToDouble(tempD2Request.mTimeZoneSettings.TimeZoneValues[i - 1]) * 60);
                            }
                            else
                            {
                                tss = TimeSpan.FromMinutes(Convert.ToDouble(tempD2Request.mTimeZoneSettings.TimeZoneValues[i - 1]) * (30));
                            }
                            // The hh\:mm format shows only the hours part of the span, not days. A
                            // boundary equal to a full day, such as 48 half-hours, therefore shows
                            // as 00:00.
                            dgv2[1, index].Value = tss.ToString(@"hh\:mm");
                        }
                        else
                        {
                            dgv2[1, index].Value = "00:00";
                        }
                        // Every row except the last ends at its own boundary. The last zone wraps
                        // round and is shown ending at 00:00.
                        if ((i + 1) < ((int)tempD2Request.mTimeZoneSettings.TimeZoneCount + 1))
                        {
                            if (tempD2Request.mTimeZoneSettings.mTimeZoneResolution == TimeZoneResolution.SixtyMinute)
                            {
                                tss = TimeSpan.FromMinutes(Convert.ToDouble(tempD2Request.mTimeZoneSettings.TimeZoneValues[i]) * 60);
                            }
                            else
                            {
                                tss = TimeSpan.FromMinutes(Convert.ToDouble(tempD2Request.mTimeZoneSettings.TimeZoneValues[i]) * (30));
                            }
                            dgv2[2, index].Value = tss.ToString(@"hh\:mm");
                        }
                        else
                        {
                            dgv2[2, index].Value = "00:00";
                        }
                        // Register numbers are stored from zero and shown from R1. A stored 0
                        // displays as R1, and a stored 2 as R3.
                        dgv2[3, index].Value = "R" + (Convert.ToInt32(tempD2Request.mTimeZoneSettings.TimeZoneRateReg1[i]) + 1);
                        if (tempD2Request.mTimeZoneSettings.NumofDayType != D2DayType.One)
                        {
                            dgv2[4, index].Value = "R" + (Convert.ToInt32(tempD2Request.mTimeZoneSettings.TimeZoneRateReg2[i]) + 1);
                        }
                    }
                }
                // The price grid is filled only when rate prices are present. Without them the
                // Rate Price box shows no prices, and the rest of the panel is still shown.
                if (Convert.ToBoolean(tempD1Request.HasRatePrice) == true)
                {
                    dgv3.Dock = DockStyle.Fill;
                    dgv3.ReadOnly = true;
                    dgv3.AllowUserToOrderColumns = false;
                    dgv3.AllowUserToResizeColumns = false;
                    dgv3.AllowUserToResizeRows = false;
                    dgv3.RowHeadersVisible = false;
                    dgv3.ColumnHeadersVisible = false;
                    // Makes one column per price, PriceCount + 1 in all. Each column is 90 wide
                    // except the last, which fills the remaining width.
                    for (int i = 0; i < tempD1Request.mRatePrice.PriceCount + 1; i++)
                    {
                        dgv3.Columns.Add("col" + i, "");
                        if (i == tempD1Request.mRatePrice.PriceCount)
                        {
                            dgv3.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        }
                        else
                        {
                            dgv3.Columns[i].Width = 90;
                        }
                    }
                    dgv3.BorderStyle = BorderStyle.None;
                    dgv3.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dgv3.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
                    dgv3.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    dgv3.DefaultCellStyle.BackColor = SystemColors.Control;
                    dgv3.BackgroundColor = SystemColors.Control;
                    dgv3.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    dgv3.AllowUserToAddRows = false;
                    dgv3.AllowUserToDeleteRows = false;
                    dgv3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    foreach (DataGridViewColumn dgvc in dgv3.Columns)
                    {
                        dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // Headers are hidden, so the first data row carries the labels R1, R2 and so
                    // on above each price.
                    var index = dgv3.Rows.Add();
                    for (int i = 0; i < tempD1Request.mRatePrice.PriceCount + 1; i++)
                    {
                        dgv3[i, index].Value = "R" + (i + 1);
                    }
                    index = dgv3.Rows.Add();
                    // The multiplier starts at 0. If the resolution matches none of the four cases
                    // it stays 0, and every price then shows as 0.
                    double multipversion = 0;
                    switch (tempD1Request.mRatePrice.PriceResolution)
                    {
                        case D1AmountResolution.LC1:
                            {
                                multipversion = Math.Pow(10, 0);
                                break;
                            }
                        case D1AmountResolution.LC10:
                            {
                                multipversion = Math.Pow(10, 1);
                                break;
                            }
                        case D1AmountResolution.LC100:
                            {
                                multipversion = Math.Pow(10, 2);
                                break;
                            }
                        case D1AmountResolution.LC1000:
                            {
                                multipversion = Math.Pow(10, 3);
                                break;
                            }
                    }
                    for (int i = 0; i < tempD1Request.mRatePrice.PriceCount + 1; i++)
                    {
                        // Each stored price is scaled by the resolution multiplier and then
                        // divided by 100. Example: a stored 250 with LC10 gives 2500 / 100 = 25,
                        // and with LC1 gives 2.5.
                        dgv3[i, index].Value = (tempD1Request.mRatePrice.Prices[i] * multipversion) / 100;
                    }
                }

                // The rate price grid is attached only together with the time-zone grids. With
                // rate prices but no time zones, its box is still shown, but it is empty.
                if (Convert.ToBoolean(tempD2Request.HasTimeZone) == true)
                {
                    gb3.Controls.Add(dgv3);
                    gb4.Controls.Add(dgv2);
                    gb5.Controls.Add(dgv);
                }
                // The basic parameters grid is attached whatever flags are set, though it may have
                // no rows.
                gb0.Controls.Add(dgv1);

                // Four grey bold headings, each 15 high, are docked at the top like the group
                // boxes. They separate the sections.
                Label lblBasicParameters = new Label();
                lblBasicParameters.Dock = DockStyle.Top;
                lblBasicParameters.Height = 15;
                lblBasicParameters.BackColor = Color.LightGray;
                lblBasicParameters.Text = "Basic Parameters";
                lblBasicParameters.Font = new Font("Arial", 9f, FontStyle.Bold);
                Label lblTOUDetails = new Label();
                lblTOUDetails.Dock = DockStyle.Top;
                lblTOUDetails.Height = 15;
                lblTOUDetails.BackColor = Color.LightGray;
                lblTOUDetails.Text = "TOU Details";
                lblTOUDetails.Font = new Font("Arial", 9f, FontStyle.Bold);
                Label lblRatePrice = new Label();
                lblRatePrice.Dock = DockStyle.Top;
                lblRatePrice.Height = 15;
                lblRatePrice.BackColor = Color.LightGray;
                lblRatePrice.Text = "Rate Price (High Currency)";
                lblRatePrice.Font = new Font("Arial", 9f, FontStyle.Bold);
                Label lblWeekends = new Label();
                lblWeekends.Dock = DockStyle.Top;
                lblWeekends.Height = 15;
                lblWeekends.BackColor = Color.LightGray;
                lblWeekends.Text = "Weekends";
                lblWeekends.Font = new Font("Arial", 9f, FontStyle.Bold);
                // Controls are added in reverse of how they appear, because in WinForms the
                // last-added Top-docked control takes the topmost place. The result from top to
                // bottom is Basic Parameters, the basic grid, Rate Price, the price grid,
                // Weekends, the week grid, TOU Details and the zone table.
                pnl.Controls.Add(gb4);
                pnl.Controls.Add(lblTOUDetails);
                pnl.Controls.Add(gb5);
                pnl.Controls.Add(lblWeekends);
                pnl.Controls.Add(gb3);
                pnl.Controls.Add(lblRatePrice);
                pnl.Controls.Add(gb0);
                pnl.Controls.Add(lblBasicParameters);
                // The tab text picks which of six tab controls receives the panel; the panel is
                // not added to tp itself. Text other than the six exact strings leaves the panel
                // unattached.
                switch (tp.Text.ToString())
                {
                    case ("Tariff Set 1"):
                        {
                            tpcTimeZone.Controls.Add(pnl);
                            break;
                        }
                    case ("Tariff Set 2"):
                        {
                            tpcTimeZone2.Controls.Add(pnl);
                            break;
                        }
                    case ("Tariff Set 3"):
                        {
                            tpcTimeZone3.Controls.Add(pnl);
                            break;
                        }
                    case ("Tariff Set 4"):
                        {
                            tpcTimeZone4.Controls.Add(pnl);
                            break;
                        }
                    case ("Tariff Set 5"):
                        {
                            tpcTimeZone5.Controls.Add(pnl);
                            break;
                        }
                    case ("Tariff Set 6"):
                        {
                            tpcTimeZone6.Controls.Add(pnl);
                            break;
                        }
                }
            }
            catch (Exception)
            {

            }
        }

    }
}
