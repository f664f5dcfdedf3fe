/*
 * Wraps one billing date with a weekday and two flags, yearly repetition and exact-date matching,
 * and turns it into ListView rows. GetStringItems builds three column texts, and the implicit
 * conversion wraps them in a ListViewItem whose Tag points back at the instance. Equals compares
 * two entries using only the date parts that the yearly flag makes relevant.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using ConfigViewSPM.Common;

namespace ConfigViewSPM.Frames.Config
{
    public class BillingDateHelper
    {
        /// <summary>
        /// These defaults hold only until set: the constructor always overwrites the date, while
        /// the Monday weekday and both true flags stay unless changed through the properties.
        /// </summary>
        private DateTime _dateTime = DateTime.Now;
        private WeekDay _dayOfWeek = WeekDay.Monday;
        private bool _everyYear = true;
        private bool _exactDate = true;

        public BillingDateHelper(DateTime date)
        {
            _dateTime = date;
        }

        public DateTime DateTimeValue
        {
            get { return _dateTime; }
            set 
            {
                _dateTime = value; 
            }
        }

        public override string ToString()
        {
            // Uses the invariant culture, so month names do not depend on the UI language, unlike
            // GetStringItems, which formats with the current culture.
            return _dateTime.ToString("dd MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }

        public string[] GetStringItems()
        {
            List<string> res = new List<string>();
            
            // Column one is day and month in the current culture; for example, 5 March 2024 gives
            // "05 March" under English.
            res.Add(DateTimeValue.ToString("dd MMMM"));

            // A yearly date shows literal dashes instead of a year, because '-' is not a format
            // specifier; a one-off date shows its four-digit year.
            if (_everyYear == true)
                res.Add(DateTimeValue.ToString("----"));
            else
                res.Add(DateTimeValue.ToString("yyyy"));
            
            // The third column names the weekday only when the date is not exact.
            if (_exactDate == true)
                res.Add("-------");
            else
                res.Add(_dayOfWeek.ToString());
            
            return res.ToArray();
        }

        public WeekDay DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }

        public bool EveryYear
        {
            get { return _everyYear; }
            set { _everyYear = value; }
        }

        public bool ExactDate
        {
            get { return _exactDate; }
            set { _exactDate = value; }
        }

        public static implicit operator ListViewItem (BillingDateHelper bdh)
        {
            ListViewItem lvi = new ListViewItem(bdh.GetStringItems());
            // Tag keeps the helper so that a selected row can be cast back to its entry.
            lvi.Tag = bdh;
            return lvi;
        }

        public bool Equals(BillingDateHelper bdh)
        {
            // For yearly entries the year is ignored, so 5 March 2023 and 5 March 2024 match if
            // the flags and weekday agree. Non-yearly entries must also match the year but not the
            // weekday. Time of day is not compared in either branch, and a null argument throws.
            if(bdh.EveryYear == true)
            {
                if (EveryYear == bdh.EveryYear && ExactDate == bdh.ExactDate && DateTimeValue.Day == bdh.DateTimeValue.Day && DateTimeValue.Month == bdh.DateTimeValue.Month)
                {
                    if (DayOfWeek != bdh.DayOfWeek)
                        return false;
                    return true;
                }
            }
            else
            {
                if (EveryYear == bdh.EveryYear && ExactDate == bdh.ExactDate && DateTimeValue.Day == bdh.DateTimeValue.Day && DateTimeValue.Month == bdh.DateTimeValue.Month && DateTimeValue.Year == bdh.DateTimeValue.Year)
                    return true;
            }
            
            // Reached only when the branch above found a differing field, so the full DateTime and
            // field comparison here also returns false.
            if (!DateTimeValue.Equals(bdh.DateTimeValue))
                return false;
            else if (DayOfWeek != bdh.DayOfWeek || EveryYear != bdh.EveryYear)
                return false;
            else if (ExactDate != bdh.ExactDate)
                return false;
            else
                return true;
        }

        public override bool Equals(object obj)
        {
            // A null or non-helper argument goes to the base reference comparison, which yields
            // false because this instance is a helper.
            BillingDateHelper bdh = obj as BillingDateHelper;

            if(bdh != null)
                return Equals(bdh);

            return base.Equals(obj);
        }
    }
}
