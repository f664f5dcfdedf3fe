/*
 * Builds read-only WinForms grids that show a prepay meter configuration. One method lays out
 * friendly credit settings read from tempFRequest, and two near-identical methods lay out two cess
 * settings read from tempERequest. Each method creates a scrolling Panel, stacks bold grey header
 * labels and GroupBox-wrapped DataGridViews inside it, fills rows from the request's flags and
 * values, and then attaches the panel to a tab control field of the frame. The request fields are
 * read directly rather than passed in, so they must be populated before any of these methods runs.
 * The cess methods choose their destination from the TabPage text, while the friendly credit
 * method always targets tpcFCDCommon.
 */
using JalnoDor;
using LibertyMeters.Common;
using RalleRex.Common.UTRN;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_PrepayFrame : BaseConfigFrame, ILiberty150PrepayFrame
    {
        /// <summary>
        /// Builds four stacked sections: daily time window, week-off days, fixed days and varying
        /// days. Each section is a label plus a GroupBox holding one grid, and the whole set is
        /// added to tpcFCDCommon. Sections whose data is absent or switched off still appear, with
        /// an empty box under their label. An exception at any step is caught here, so
        /// tableContainer is never attached and the tab gets nothing from this call.
        /// </summary>
        private void CreateFCDaysDetails(object DicValue, TabPage tp)
        {
            try
            {
                // AutoScroll lets the fixed-height boxes overflow the tab and be scrolled rather
                // than clipped.
                Panel tableContainer = new Panel();
                tableContainer.Dock = DockStyle.Fill;
                tableContainer.AutoScroll = true;
                int index = 0;

                // The first two boxes hold a single grid row each, so 50 pixels is enough. The
                // last two hold day lists and get 170 pixels, scrolling inside their grid when the
                // list is longer.
                GroupBox framePanelContainer1 = new GroupBox();
                framePanelContainer1.Dock = DockStyle.Top;
                framePanelContainer1.Size = new Size(200, 50);

                GroupBox framePanelContainer2 = new GroupBox();
                framePanelContainer2.Dock = DockStyle.Top;
                framePanelContainer2.Size = new Size(200, 50);

                GroupBox framePanelContainer3 = new GroupBox();
                framePanelContainer3.Dock = DockStyle.Top;
                framePanelContainer3.Size = new Size(200, 170);

                GroupBox framePanelContainer4 = new GroupBox();
                framePanelContainer4.Dock = DockStyle.Top;
                framePanelContainer4.Size = new Size(200, 170);

                // tbl1 holds the daily start/end times, tbl2 the seven week-off flags, tbl3 the
                // fixed days and tbl4 the varying days.
                DataGridView tbl1 = new DataGridView();
                DataGridView tbl2 = new DataGridView();
                DataGridView tbl3 = new DataGridView();
                DataGridView tbl4 = new DataGridView();

                tbl1.AllowUserToOrderColumns = false;
                tbl2.AllowUserToOrderColumns = false;
                tbl3.AllowUserToOrderColumns = false;
                tbl4.AllowUserToOrderColumns = false;

                tbl1.BackgroundColor = System.Drawing.SystemColors.Control;
                tbl2.BackgroundColor = System.Drawing.SystemColors.Control;
                tbl3.BackgroundColor = System.Drawing.SystemColors.Control;
                tbl4.BackgroundColor = System.Drawing.SystemColors.Control;

                tbl1.RowHeadersVisible = false;
                tbl1.ColumnHeadersVisible = false;

                // Setting the selection colours equal to the normal colours makes a selected row
                // look unselected. Combined with ReadOnly, the grids then behave as plain display
                // tables.
                tbl1.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                tbl1.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
                tbl1.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

                tbl2.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                tbl2.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
                tbl2.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

                tbl3.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                tbl3.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
                tbl3.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

                tbl4.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                tbl4.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
                tbl4.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

                tbl1.Dock = tbl2.Dock = tbl3.Dock = tbl4.Dock = DockStyle.Fill;
                tbl1.BorderStyle = tbl2.BorderStyle = tbl3.BorderStyle = tbl4.BorderStyle = BorderStyle.None;
                tbl2.ReadOnly = tbl3.ReadOnly = tbl4.ReadOnly = tbl1.ReadOnly = true;

                tbl2.AllowUserToOrderColumns = tbl3.AllowUserToOrderColumns = tbl4.AllowUserToOrderColumns = tbl1.AllowUserToOrderColumns = false;
                tbl2.AllowUserToAddRows = tbl3.AllowUserToAddRows = tbl4.AllowUserToAddRows = tbl1.AllowUserToAddRows = false;
                tbl2.AllowUserToDeleteRows = tbl3.AllowUserToDeleteRows = tbl4.AllowUserToDeleteRows = tbl1.AllowUserToDeleteRows = false;
                tbl2.AllowUserToResizeRows = tbl3.AllowUserToResizeRows = tbl4.AllowUserToResizeRows = tbl1.AllowUserToResizeRows = false;
                tbl2.AllowUserToResizeColumns = tbl3.AllowUserToResizeColumns = tbl4.AllowUserToResizeColumns = tbl1.AllowUserToResizeColumns = false;
                tbl2.RowHeadersVisible = tbl3.RowHeadersVisible = tbl4.RowHeadersVisible = tbl1.RowHeadersVisible = false;
                // Column headers are hidden for tbl1 and tbl2 only. tbl3 and tbl4 keep their "Day"
                // and "Friendly Day" header row.
                tbl2.ColumnHeadersVisible = false;

                tbl1.SelectionMode = tbl2.SelectionMode = tbl3.SelectionMode = tbl4.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // tbl1 has a single row laid out as label, value, label, value: "From (hour)",
                // start, "To (hour)", end. The "FC Time Details" header text is never shown
                // because tbl1's headers are hidden.
                tbl1.Columns.Add("colKey", "FC Time Details");
                tbl1.Columns.Add("colValue", "");
                tbl1.Columns.Add("colValue1", "");
                tbl1.Columns.Add("colValue2", "");

                // Fourteen columns hold seven day-name/mark pairs side by side on one row. Day d
                // uses column 2d for its name and column 2d+1 for its mark.
                tbl2.Columns.Add("colKey", "");
                tbl2.Columns.Add("colValue", "");
                tbl2.Columns.Add("colValue1", "");
                tbl2.Columns.Add("colValue2", "");
                tbl2.Columns.Add("colValue3", "");
                tbl2.Columns.Add("colValue4", "");
                tbl2.Columns.Add("colValue5", "");
                tbl2.Columns.Add("colValue6", "");
                tbl2.Columns.Add("colValue7", "");
                tbl2.Columns.Add("colValue8", "");
                tbl2.Columns.Add("colValue9", "");
                tbl2.Columns.Add("colValue10", "");
                tbl2.Columns.Add("colValue11", "");
                tbl2.Columns.Add("colValue12", "");

                tbl3.Columns.Add("colKey", "Day");
                tbl3.Columns.Add("colValue", "Friendly Day");
                tbl4.Columns.Add("colKey", "Day");
                tbl4.Columns.Add("colValue", "Friendly Day");

                // The last column fills the remaining width, so a wider tab stretches only the
                // end-time cell.
                tbl1.Columns[1].Width = 200;
                tbl1.Columns[0].Width = tbl1.Columns[2].Width = 250;
                tbl1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tbl1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                // Even (day-name) columns are 70 wide and odd (mark) columns 60. Column 13, the
                // Sunday mark, also fills any leftover width.
                tbl2.Columns[0].Width = tbl2.Columns[2].Width = tbl2.Columns[4].Width = tbl2.Columns[6].Width = tbl2.Columns[8].Width = 70;
                tbl2.Columns[10].Width = tbl2.Columns[12].Width = 70;
                tbl2.Columns[1].Width = tbl2.Columns[3].Width = tbl2.Columns[5].Width = tbl2.Columns[7].Width = tbl2.Columns[9].Width = 60;
                tbl2.Columns[11].Width = tbl2.Columns[13].Width = 60;
                tbl2.Columns[13].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tbl2.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                tbl3.Columns[0].Width = 220;
                tbl3.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tbl3.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                tbl4.Columns[0].Width = 220;
                tbl4.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                tbl4.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                // Both counts stay zero unless their Has flag is set. In that case the matching
                // loop below adds no rows even when the day object exists.
                int FixedFCDaysCount = 0;
                int VaryingFCDaysCount = 0;

                tbl1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                tbl2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                tbl3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                tbl4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

                // Sorting is disabled on every column, so a header click on tbl3 or tbl4 cannot
                // reorder the rows away from their day numbers.
                foreach (DataGridViewColumn col in tbl1.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                foreach (DataGridViewColumn col in tbl2.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                foreach (DataGridViewColumn col in tbl3.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                foreach (DataGridViewColumn col in tbl4.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // The stored times are treated as hours and may be fractional. For example, 7.5
                // becomes TimeSpan 07:30:00 and is printed as "07:30" by the hh\:mm format.
                if (tempFRequest.mDailyFCTime != null)
                {
                    index = tbl1.Rows.Add();
                    TimeSpan t = TimeSpan.FromHours(Convert.ToDouble(tempFRequest.mDailyFCTime.DailyFCStartTime));
                    string answer = t.ToString(@"hh\:mm");

                    tbl1[0, index].Value = "From (hour)";
                    tbl1[1, index].Value = answer;
                    t = TimeSpan.FromHours(Convert.ToDouble(tempFRequest.mDailyFCTime.DailyFCEndTime));
                    answer = t.ToString(@"hh\:mm");

                    tbl1[2, index].Value = "To (hour)";
                    tbl1[3, index].Value = answer;
                    // tbl1 goes into its box only when time data exists; otherwise the "Daily
                    // Friendly Credit Time" section is an empty box.
                    framePanelContainer1.Controls.Add(tbl1);
                }

                // Only one row is ever added, on the first pass (d == 0). Later passes reuse that
                // row index to fill further column pairs.
                if (Convert.ToBoolean(tempFRequest.HasWeekOffDef))
                {
                    for (int d = 0; d < 7; d++)
                    {
                        if (d == 0)
                        {
                            index = tbl2.Rows.Add();
                        }

                        // Index 0 of WeekOffDays is Monday and index 6 is Sunday. Each flag
                        // becomes "√" when true and "x" when false; for example, WeekOffDays[5]
                        // true puts "Saturday" in column 10 and "√" in column 11.
                        switch (d.ToString())
                        {
                            case "0":
                                tbl2[0, index].Value = "Monday";
                                if (Convert.ToBoolean(tempFRequest.mWeekOffDefinition.WeekOffDays[d]))
                                {
                                    tbl2[1, index].Value = "√";
                                }
                                else
                                {
                                    tbl2[1, index].Value = "x";
                                }

                                break;
                            case "1":
                                tbl2[2, index].Value = "Tuesday";
                                if (Convert.ToBoolean(tempFRequest.mWeekOffDefinition.WeekOffDays[d]))
                                {
                                    tbl2[3, index].Value = "√";
                                }
                                else
                                {
                                    tbl2[3, index].Value = "x";
                                }

                                break;
                            case "2":
                                tbl2[4, index].Value = "Wednesday";
                                if (Convert.ToBoolean(tempFRequest.mWeekOffDefinition.WeekOffDays[d]))
                                {
                                    tbl2[5, index].Value = "√";
                                }
                                else
                                {
                                    tbl2[5, index].Value = "x";
                                }

                                break;
                            case "3":
                                tbl2[6, index].Value = "Thursday";
                                if (Convert.ToBoolean(tempFRequest.mWeekOffDefinition.WeekOffDays[d]))
                                {
                                    tbl2[7, index].Value = "√";
                                }
                                else
                                {
                                    tbl2[7, index].Value = "x";
                                }

                                break;
                            case "4":
                                tbl2[8, index].Value = "Friday";
                                if (Convert.ToBoolean(tempFRequest.mWeekOffDefinition.WeekOffDays[d]))
                                {
                                    tbl2[9, index].Value = "√";
                                }
                                else
                                {
                                    tbl2[9, index].Value = "x";
                                }

                                break;
                            case "5":
                                tbl2[10, index].Value = "Saturday";
                                if (Convert.ToBoolean(tempFRequest.mWeekOffDefinition.WeekOffDays[d]))
                                {
                                    tbl2[11, index].Value = "√";
                                }
                                else
                                {
                                    tbl2[11, index].Value = "x";
                                }

                                break;
                            case "6":
                                tbl2[12, index].Value = "Sunday";
                                if (Convert.ToBoolean(tempFRequest.mWeekOffDefinition.WeekOffDays[d]))
                                {
                                    tbl2[13, index].Value = "√";
                                }
                                else
                                {
                                    tbl2[13, index].Value = "x";
                                }
                                break;
                        }
                        framePanelContainer2.Controls.Add(tbl2);
                    }
                }

                // The counts drive the loops below. The arrays FixedFCDay and VaryingFCDay are
                // indexed from 0 to count - 1, so each must hold at least that many entries.
                if (Convert.ToBoolean(tempFRequest.HasFixedFCDays))
                {
                    FixedFCDaysCount = Convert.ToInt32(tempFRequest.mFixedFCDays.FixedFCCount);
                }
                if (Convert.ToBoolean(tempFRequest.HasVaryingFCDays))
                {
                    VaryingFCDaysCount = Convert.ToInt32(tempFRequest.mVaryingFCDays.VaryingFCCount);
                }


                string days = "";
                if (tempFRequest.mFixedFCDays != null)
                {
                    // Each entry is a day offset from 1 January of the current calendar year, and
                    // rows are labelled 1, 2, 3 and so on. Because the base year comes from
                    // DateTime.Now, the same stored offset can show a different date in a
                    // different year.
                    for (int d = 0; d < FixedFCDaysCount; d++)
                    {
                        DateTime dt = new DateTime(DateTime.Now.Year, 1, 1);
                        // The grid starts empty and gains one row per pass, so the new row's index
                        // equals d. That is why tbl3[0, d] below addresses the right row.
                        tbl3.Rows.Add();
                        days = (d + 1).ToString();
                        dt = dt.AddDays(Convert.ToDouble(tempFRequest.mFixedFCDays.FixedFCDay[d].ToString()));
                        var description = String.Concat("Fixed FC Day ", (d + 1), " Desc");

                        // When the current year is not divisible by 4, any date past February is
                        // moved back one day. Offsets are thereby read against a 366-day calendar:
                        // offset 59 gives 29 Feb in a year divisible by 4, and in other years
                        // gives 1 Mar, which is then pulled back to 28 Feb.
                        if (DateTime.Now.Year % 4 != 0 && dt.Month > 2)
                        {
                            dt = dt.AddDays(-1);
                        }

                        tbl3[0, d].Value = days;
                        // Fixed days are shown without a year ("dd MMM"), unlike the varying days
                        // below, which include the year.
                        tbl3[1, d].Value = dt.Date.ToString("dd MMM");
                    }
                }
                // tbl3 is added to its box in all cases, so this section always shows its header
                // row even when there are no days.
                framePanelContainer3.Controls.Add(tbl3);

                string secondDays = "";
                if (tempFRequest.mVaryingFCDays != null)
                {
                    // Same offset-from-1-January rule and rows labelled from 1 as the fixed days,
                    // with the same leap-year adjustment.
                    for (int d = 0; d < VaryingFCDaysCount; d++)
                    {
                        DateTime dt = new DateTime(DateTime.Now.Year, 1, 1);
                        // As with tbl3, the row index matches d because the grid starts empty and
                        // rows are only appended.
                        tbl4.Rows.Add();
                        secondDays = (d + 1).ToString();
                        dt = dt.AddDays(Convert.ToDouble(tempFRequest.mVaryingFCDays.VaryingFCDay[d].ToString()));
                        var description1 = String.Concat("Variable FC Day ", (d + 1), " Desc");
                        tbl4[0, d].Value = secondDays;
                        if (DateTime.Now.Year % 4 != 0 && dt.Month > 2)
                        {
                            dt = dt.AddDays(-1);
                        }
                        // Varying days include the year, e.g. "01 Mar 2025" style output, built
                        // from the current year plus the offset.
                        tbl4[1, d].Value = dt.Date.ToString("dd MMM yyyy");
                    }
                }

                framePanelContainer4.Controls.Add(tbl4);
                // The four labels share one style, 15 pixels tall on light grey, and each serves
                // as the caption of the box docked just below it.
                Label lbl5 = new Label();

                lbl5.Dock = DockStyle.Top;
                lbl5.Height = 15;
                lbl5.BackColor = Color.LightGray;
                lbl5.Text = "Daily Friendly Credit Time";
                lbl5.Font = new Font("Arial", 9.0f, FontStyle.Bold);

                Label lbl6 = new Label();
                lbl6.Dock = DockStyle.Top;
                lbl6.Height = 15;
                lbl6.BackColor = Color.LightGray;
                lbl6.Text = "Friendly Credit Weekends";
                lbl6.Font = new Font("Arial", 9.0f, FontStyle.Bold);

                Label lbl7 = new Label();
                lbl7.Dock = DockStyle.Top;
                lbl7.Height = 15;
                lbl7.BackColor = Color.LightGray;
                lbl7.Text = "Fixed Friendly Credit Days";
                lbl7.Font = new Font("Arial", 9.0f, FontStyle.Bold);

                Label lbl8 = new Label();
                lbl8.Dock = DockStyle.Top;
                lbl8.Height = 15;
                lbl8.BackColor = Color.LightGray;
                lbl8.Text = "Varying Friendly Credit Days";
                lbl8.Font = new Font("Arial", 9.0f, FontStyle.Bold);

                // With DockStyle.Top the control added last is docked first and ends up highest.
                // Adding in reverse therefore shows, from top to bottom: lbl5, box 1, lbl6, box 2,
                // lbl7, box 3, lbl8, box 4. Reordering these Add calls reorders the sections on
                // screen.
                tableContainer.Controls.Add(framePanelContainer4);
                tableContainer.Controls.Add(lbl8);

                tableContainer.Controls.Add(framePanelContainer3);
                tableContainer.Controls.Add(lbl7);
                tableContainer.Controls.Add(framePanelContainer2);
                tableContainer.Controls.Add(lbl6);

                tableContainer.Controls.Add(framePanelContainer1);
                tableContainer.Controls.Add(lbl5);

                // The panel is attached only at the end. Until this line nothing built above is
                // visible.
                tpcFCDCommon.Controls.Add(tableContainer);
            }
            catch (Exception ex)
            { }
        }
        
        /// <summary>
        /// Shows the first cess ("Cess 1") for the tariff set named by tp.Text, using values from
        /// tempERequest. When HasUrbanCess is false, only the caption label is shown. An exception
        /// is caught and leaves the panel unattached.
        /// </summary>
        private void CreateUrbancessDetails(object DicValue, TabPage tp)
        {
            try
            {
                // The box fills whatever space remains under the caption label. Its Size has no
                // effect while docked to fill.
                GroupBox framePanelContainer1 = new GroupBox();
                framePanelContainer1.Dock = DockStyle.Fill;
                framePanelContainer1.Size = new Size(200, 156);

                Panel tableContainer = new Panel();
                tableContainer.Dock = DockStyle.Fill;

                tableContainer.AutoScroll = true;

                // The grid is created in all cases but configured and filled only inside the
                // HasUrbanCess branch.
                DataGridView tbl1 = new DataGridView();

                if (Convert.ToBoolean(tempERequest.HasUrbanCess))
                {

                    tbl1.AllowUserToOrderColumns = false;
                    tbl1.Dock = DockStyle.Fill;

                    tbl1.ReadOnly = true;
                    tbl1.AllowUserToOrderColumns = false;
                    tbl1.AllowUserToAddRows = false;
                    tbl1.AllowUserToDeleteRows = false;
                    tbl1.AllowUserToResizeRows = false;
                    tbl1.AllowUserToResizeColumns = false;
                    tbl1.RowHeadersVisible = false;
                    tbl1.ColumnHeadersVisible = false;
                    tbl1.BorderStyle = BorderStyle.None;

                    tbl1.Columns.Add("colKey", "Urbancess Details");
                    tbl1.Columns.Add("colValue", "");

                    tbl1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    // Selection colours match the normal background so row clicks produce no
                    // visible highlight.
                    tbl1.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                    tbl1.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
                    tbl1.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

                    tbl1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    tbl1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    tbl1.BackgroundColor = System.Drawing.SystemColors.Control;
                    tbl1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

                    foreach (DataGridViewColumn col in tbl1.Columns)
                    {
                        col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    tbl1.Columns[0].Width = 290;
                    // Rows depend on the cess type. A rate type shows the raw value; a
                    // fixed-amount type shows the value divided by 100. Any other type shows no
                    // value row.
                    if (Convert.ToBoolean(tempERequest.HasUrbanCess))
                    {
                        int index;

                        if (tempERequest.mUrbanCess.mUrbanCessType == UrbanCessType.UrbanCess_Applied_as_Rate)
                        {
                            index = tbl1.Rows.Add();
                            tbl1[0, index].Value = "Cess Value (Low Currency/Unit)";
                            tbl1[1, index].Value = tempERequest.mUrbanCess.UrbanCessValue;
                        }

                        else if (tempERequest.mUrbanCess.mUrbanCessType == UrbanCessType.UrbanCess_Applied_as_Fixed_Amount)
                        {
                            // The stored value is divided by 100 before display, so the cell holds
                            // the quotient, not the stored figure.
                            index = tbl1.Rows.Add();
                            tbl1[0, index].Value = "Cess Value (%)";
                            tbl1[1, index].Value = tempERequest.mUrbanCess.UrbanCessValue / 100;
                        }

                        // The threshold-check row is added for every cess type, so the grid has at
                        // least one row whenever the cess is enabled.
                        index = tbl1.Rows.Add();
                        tbl1[0, index].Value = "Is Consumption Threshold Check?";

                        if (Convert.ToBoolean(tempERequest.mUrbanCess.ConsumptionThresholdCheck))
                        {
                            tbl1[1, index].Value = "√";
                        }
                        else
                        {
                            tbl1[1, index].Value = "x";
                        }

                        // The threshold value row appears only when the check is on. Up to three
                        // rows result: value, check and threshold.
                        if (Convert.ToBoolean(tempERequest.mUrbanCess.ConsumptionThresholdCheck))
                        {
                            index = tbl1.Rows.Add();
                            tbl1[0, index].Value = "Consumption Threshold (Unit)";
                            tbl1[1, index].Value = tempERequest.mUrbanCess.ConsumptionThresholdValue;
                        }

                    }
                    framePanelContainer1.Controls.Add(tbl1);
                }

                // The caption is created and added whether or not the cess exists, so the tab
                // always names the section.
                Label lbl3 = new Label();
                lbl3.Dock = DockStyle.Top;
                lbl3.Height = 15;
                lbl3.BackColor = Color.LightGray;
                lbl3.Text = "Cess 1";
                lbl3.Font = new Font("Arial", 9.0f, FontStyle.Bold);

                // The fill-docked box is added before the top-docked label. The label is then
                // docked first at the top and the box takes the rest of the space below it.
                if (Convert.ToBoolean(tempERequest.HasUrbanCess))
                {
                    tableContainer.Controls.Add(framePanelContainer1);
                }
                tableContainer.Controls.Add(lbl3);

                // The tab text selects which of six destination tab controls receives the panel.
                // Text other than "Tariff Set 1" to "Tariff Set 6" matches no case, and the panel
                // is built but never shown.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1":
                        {
                            tpcU.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 2":
                        {
                            tpcU2.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 3":
                        {
                            tpcU3.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 4":
                        {
                            tpcU4.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 5":
                        {
                            tpcU5.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 6":
                        {
                            tpcU6.Controls.Add(tableContainer);
                            break;
                        }
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Mirrors CreateUrbancessDetails for the second cess ("Cess 2"). It reads the water
        /// conservation cess fields of tempERequest and places the panel in the tpcWC tab controls.
        /// </summary>
        private void CreateWatercessDetails(object DicValue, TabPage tp)
        {
            try
            {
                // Fill docking makes the box take the space below the caption; the Size set here
                // is overridden by docking.
                GroupBox framePanelContainer1 = new GroupBox();
                framePanelContainer1.Dock = DockStyle.Fill;
                framePanelContainer1.Size = new Size(200, 156);

                Panel tableContainer = new Panel();
                tableContainer.Dock = DockStyle.Fill;

                tableContainer.AutoScroll = true;

                // Configured and filled only when HasWaterConsrvtnCess is true; otherwise it is
                // never added to any container.
                DataGridView tbl3 = new DataGridView();

                if (Convert.ToBoolean(tempERequest.HasWaterConsrvtnCess))
                {

                    tbl3.AllowUserToOrderColumns = false;
                    tbl3.Dock = DockStyle.Fill;
                    tbl3.BackgroundColor = System.Drawing.SystemColors.Control;
                    tbl3.ReadOnly = true;
                    tbl3.AllowUserToOrderColumns = false;
                    tbl3.AllowUserToAddRows = false;
                    tbl3.AllowUserToDeleteRows = false;
                    tbl3.AllowUserToResizeRows = false;
                    tbl3.AllowUserToResizeColumns = false;
                    tbl3.RowHeadersVisible = false;

                    tbl3.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    tbl3.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                    tbl3.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
                    tbl3.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;

                    tbl3.Columns.Add("colKey", "Water Cess Details");
                    tbl3.Columns.Add("colValue", "");

                    tbl3.BorderStyle = BorderStyle.None;
                    tbl3.RowHeadersVisible = false;
                    // Headers are hidden, so the "Water Cess Details" header text never appears.
                    tbl3.ColumnHeadersVisible = false;

                    tbl3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

                    foreach (DataGridViewColumn col in tbl3.Columns)
                    {
                        col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }

                    tbl3.Columns[0].Width = 290;

                    tbl3.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    tbl3.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    if (Convert.ToBoolean(tempERequest.HasWaterConsrvtnCess))
                    {
                        int index;

                        // A rate type shows the raw cess value. A fixed-amount type shows the
                        // value divided by 100. Any other type adds no value row, leaving only the
                        // threshold rows.
                        if (tempERequest.mWaterConsrvtnCess.mWaterCessType == WaterCessType.Cess_Applied_as_Rate)
                        {
                            index = tbl3.Rows.Add();
                            tbl3[0, index].Value = "Cess Value (Low Currency/Unit)";
                            tbl3[1, index].Value = tempERequest.mWaterConsrvtnCess.WaterConsrvtnCessValue;
                        }

                        else if (tempERequest.mWaterConsrvtnCess.mWaterCessType == WaterCessType.Cess_Applied_As_Fixed_Amount)
                        {
                            index = tbl3.Rows.Add();
                            tbl3[0, index].Value = "Cess Value (%)";
                            tbl3[1, index].Value = tempERequest.mWaterConsrvtnCess.WaterConsrvtnCessValue / 100;
                        }

                        // Always added when the cess is enabled, with "√" or "x" for the threshold
                        // flag.
                        index = tbl3.Rows.Add();
                        tbl3[0, index].Value = "Is Consumption Threshold Check?";

                        if (Convert.ToBoolean(tempERequest.mWaterConsrvtnCess.ConsumptionThresholdCheck))
                        {
                            tbl3[1, index].Value = "√";
                        }
                        else
                        {
                            tbl3[1, index].Value = "x";
                        }

                        // The threshold amount row exists only when the check flag is true, so
                        // this grid holds one to three rows.
                        if (Convert.ToBoolean(tempERequest.mWaterConsrvtnCess.ConsumptionThresholdCheck))
                        {
                            index = tbl3.Rows.Add();
                            tbl3[0, index].Value = "Consumption Threshold (Unit)";
                            tbl3[1, index].Value = tempERequest.mWaterConsrvtnCess.ConsumptionThresholdValue;
                        }

                    }
                    framePanelContainer1.Controls.Add(tbl3);
                }

                // Shared caption style with the other sections. It is added even when the cess is
                // disabled.
                Label lbl3 = new Label();
                lbl3.Dock = DockStyle.Top;
                lbl3.Height = 15;
                lbl3.BackColor = Color.LightGray;
                lbl3.Text = "Cess 2";
                lbl3.Font = new Font("Arial", 9.0f, FontStyle.Bold);


                // Added before the label so that the top-docked label sits above the fill-docked
                // box.
                if (Convert.ToBoolean(tempERequest.HasWaterConsrvtnCess))
                {
                    tableContainer.Controls.Add(framePanelContainer1);
                }
                tableContainer.Controls.Add(lbl3);

                // Routing follows the tab text exactly. Any text outside "Tariff Set 1" to "Tariff
                // Set 6" leaves the panel unattached.
                switch (tp.Text.ToString())
                {
                    case "Tariff Set 1":
                        {
                            tpcWC.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 2":
                        {
                            tpcWC2.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 3":
                        {
                            tpcWC3.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 4":
                        {
                            tpcWC4.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 5":
                        {
                            tpcWC5.Controls.Add(tableContainer);
                            break;
                        }
                    case "Tariff Set 6":
                        {
                            tpcWC6.Controls.Add(tableContainer);
                            break;
                        }
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
