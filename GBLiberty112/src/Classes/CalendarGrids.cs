/*
 * Converts between the meter's calendar arrays (Week, Season, SpecialDay) and the rows of editable
 * DataGridViews whose columns WeekColumns, SeasonColumns and SpecialDayColumns build. A page
 * builds a grid from one column set, fills it with the matching Show method and, on save, calls
 * the matching Read method, which relies on the cell order that column set fixes. Recurring dates
 * pass through leap year 2000 in both directions, since a DateTime cannot hold year 0. ReadByte,
 * ReadTime and ShowTime are public single-cell parsers and formatters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using NorriLia.Interpretation.ZSep;

namespace GBLiberty112.Classes
{
    /// <summary>
    /// The week, season and special-day tables that the TOU calendar (tariff pages) and the
    /// friendly-credit calendar (prepayment page) share: grid columns, filling a grid from the
    /// configuration and reading it back. A read that meets an invalid cell names the table and row
    /// in <c>error</c> and returns false.
    /// </summary>
    internal static class CalendarGrids
    {
        /// <summary>
        /// Recurring dates carry year 0x0000 (0xFFFF is read the same way); they are shown and
        /// sorted in leap year 2000 so that 29 February stays valid.
        /// </summary>
        private const int RecurringDisplayYear = 2000;

        /// <summary>
        /// Cell 0 holds the week ID and cells 1 to 7 hold the day IDs for Monday to Sunday;
        /// ShowWeeks writes them and ReadWeeks reads them in this order.
        /// </summary>
        public static DataGridViewColumn[] WeekColumns()
        {
            return new DataGridViewColumn[]
            {
                FrameLayout.TextColumn("colWeekId", "Week ID"),
                FrameLayout.TextColumn("colMonday", "Mon"),
                FrameLayout.TextColumn("colTuesday", "Tue"),
                FrameLayout.TextColumn("colWednesday", "Wed"),
                FrameLayout.TextColumn("colThursday", "Thu"),
                FrameLayout.TextColumn("colFriday", "Fri"),
                FrameLayout.TextColumn("colSaturday", "Sat"),
                FrameLayout.TextColumn("colSunday", "Sun"),
            };
        }

        /// <summary>
        /// Cell 0 holds the start date text and cell 1 holds the week ID, which is the order
        /// ShowSeasons and ReadSeasons use.
        /// </summary>
        public static DataGridViewColumn[] SeasonColumns()
        {
            return new DataGridViewColumn[]
            {
                FrameLayout.TextColumn("colStartDate", "Start Date (dd-MMM)"),
                FrameLayout.TextColumn("colSeasonWeekId", "Week ID"),
            };
        }

        /// <summary>
        /// Cell 0 holds the date text, cell 1 the recurring flag and cell 2 the day ID;
        /// ReadSpecialDays reads the flag from cell 1 to choose the year it saves.
        /// </summary>
        public static DataGridViewColumn[] SpecialDayColumns()
        {
            return new DataGridViewColumn[]
            {
                FrameLayout.TextColumn("colSpecialDate", "Date (dd-MMM or dd-MMM-yyyy)"),
                FrameLayout.CheckColumn("colIsReoccurring", "Recurring"),
                FrameLayout.TextColumn("colSpecialDayId", "Day ID"),
            };
        }

        public static void ShowWeeks(DataGridView grid, Week[] weeks)
        {
            // Clearing first makes each call replace the rows rather than add to them, and a null
            // array leaves the grid empty.
            grid.Rows.Clear();
            if (weeks == null)
            {
                return;
            }
            foreach (Week week in weeks)
            {
                // Values are added in column order as plain numbers, which ReadByte can read back.
                grid.Rows.Add(week.WeekId, week.MondayId, week.TuesdayId, week.WednesdayId, week.ThursdayId, week.FridayId, week.SaturdayId, week.SundayId);
            }
        }

        public static void ShowSeasons(DataGridView grid, Season[] seasons)
        {
            grid.Rows.Clear();
            if (seasons == null)
            {
                return;
            }
            foreach (Season season in seasons)
            {
                // Any stored year is ignored: only the day and month are shown, set in year 2000,
                // so Month 2, Day 29 shows as "29-Feb".
                grid.Rows.Add(new DateTime(RecurringDisplayYear, season.StartDate.Month, season.StartDate.Day).ToString("dd-MMM", CultureInfo.InvariantCulture), season.WeekId);
            }
        }

        public static void ShowSpecialDays(DataGridView grid, SpecialDay[] specialDays)
        {
            grid.Rows.Clear();
            if (specialDays == null)
            {
                return;
            }
            foreach (SpecialDay day in specialDays)
            {
                // Both year markers count as recurring; only these rows drop the year from the
                // text and tick the Recurring cell.
                bool recurring = day.Date.Year == 0x0000 || day.Date.Year == 0xFFFF;
                // Year 0 cannot be held in a DateTime, so recurring rows borrow year 2000, while a
                // dated row keeps its own year.
                DateTime date = new DateTime(recurring ? RecurringDisplayYear : day.Date.Year, day.Date.Month, day.Date.Day);
                grid.Rows.Add(date.ToString(recurring ? "dd-MMM" : "dd-MMM-yyyy", CultureInfo.InvariantCulture), recurring, day.DayId);
            }
        }

        public static bool ReadWeeks(DataGridView grid, string table, out Week[] weeks, out string error)
        {
            List<Week> list = new List<Week>();
            weeks = null;
            error = null;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                // Reads the eight cells in WeekColumns order; the first empty or non-byte cell
                // stops the whole read.
                byte[] ids = new byte[8];
                for (int i = 0; i < 8; i++)
                {
                    if (!ReadByte(row.Cells[i].Value, out ids[i]))
                    {
                        // Row numbers in the message are one-based, so the first grid row is
                        // reported as row 1, and the out array stays null on failure.
                        error = string.Format("Enter a number (0 - 255) in every column of {0} week row {1}.", table, row.Index + 1);
                        return false;
                    }
                }
                list.Add(new Week { WeekId = ids[0], MondayId = ids[1], TuesdayId = ids[2], WednesdayId = ids[3], ThursdayId = ids[4], FridayId = ids[5], SaturdayId = ids[6], SundayId = ids[7] });
            }
            // An empty grid, or one holding only the new-row line, yields an empty array and true.
            weeks = list.ToArray();
            return true;
        }

        /// <summary>
        /// Season start dates are saved with year 0x0000: a season recurs every year.
        /// </summary>
        public static bool ReadSeasons(DataGridView grid, string table, out Season[] seasons, out string error)
        {
            List<Season> list = new List<Season>();
            seasons = null;
            error = null;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                DateTime date;
                byte weekId;
                // ReadDate accepts both dd-MMM and dd-MMM-yyyy, but only the month and day are
                // kept below, so any typed year is dropped.
                if (!ReadDate(row.Cells[0].Value, out date) || !ReadByte(row.Cells[1].Value, out weekId))
                {
                    error = string.Format("Enter a start date (dd-MMM) and a week ID in {0} season row {1}.", table, row.Index + 1);
                    return false;
                }
                list.Add(new Season { StartDate = new DateInfo { Year = 0x0000, Month = (byte)date.Month, Day = (byte)date.Day }, WeekId = weekId });
            }
            seasons = list.ToArray();
            return true;
        }

        /// <summary>
        /// Recurring special days are saved with year 0x0000, the others with their own year.
        /// </summary>
        public static bool ReadSpecialDays(DataGridView grid, string table, out SpecialDay[] specialDays, out string error)
        {
            List<SpecialDay> list = new List<SpecialDay>();
            specialDays = null;
            error = null;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                DateTime date;
                byte dayId;
                // Only the date cell and the day ID cell must parse; the Recurring cell is not
                // checked here.
                if (!ReadDate(row.Cells[0].Value, out date) || !ReadByte(row.Cells[2].Value, out dayId))
                {
                    error = string.Format("Enter a date and a day ID in {0} special day row {1}.", table, row.Index + 1);
                    return false;
                }
                // An untouched check cell holds null, which Convert.ToBoolean turns into false, so
                // such a row keeps its parsed year; a dd-MMM entry in that row was parsed in year
                // 2000 and is saved with year 2000.
                bool recurring = Convert.ToBoolean(row.Cells[1].Value);
                list.Add(new SpecialDay { Date = new DateInfo { Year = recurring ? (ushort)0x0000 : (ushort)date.Year, Month = (byte)date.Month, Day = (byte)date.Day }, DayId = dayId });
            }
            specialDays = list.ToArray();
            return true;
        }

        /// <summary>
        /// A switch start time written HH:mm, for example "07:30".
        /// </summary>
        public static bool ReadTime(object value, out TimeInfo time)
        {
            DateTime parsed;
            time = null;
            // The "H:mm" pattern also accepts a one-digit hour such as "7:30", but the minutes
            // need two digits; any other text, or null, leaves time null and returns false.
            if (value == null || !DateTime.TryParseExact(value.ToString().Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
            {
                return false;
            }
            time = new TimeInfo { Hour = (byte)parsed.Hour, Minute = (byte)parsed.Minute };
            return true;
        }

        public static string ShowTime(TimeInfo time)
        {
            // Pads both parts to two digits, so Hour 7, Minute 5 shows as "07:05", a form ReadTime
            // accepts back.
            return string.Format("{0}:{1}", time.Hour.ToString("D2"), time.Minute.ToString("D2"));
        }

        public static bool ReadByte(object value, out byte number)
        {
            number = 0;
            // Surrounding spaces are trimmed; empty text, negative numbers and values above 255
            // fail and leave number at 0.
            return value != null && byte.TryParse(value.ToString().Trim(), out number);
        }

        /// <summary>
        /// A date written dd-MMM (recurring, read in leap year 2000) or dd-MMM-yyyy.
        /// </summary>
        private static bool ReadDate(object value, out DateTime date)
        {
            date = DateTime.MinValue;
            if (value == null)
            {
                return false;
            }
            string text = value.ToString().Trim();
            // The full form is tried first; if it fails, year 2000 is appended, so "29-Feb"
            // becomes "29-Feb-2000" and parses. The "d" specifier takes one or two digits, and
            // month names are matched in their invariant English form.
            return DateTime.TryParseExact(text, "d-MMM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || DateTime.TryParseExact(text + "-" + RecurringDisplayYear, "d-MMM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }
    }
}
