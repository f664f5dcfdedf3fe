/*
 * Holds the list of billing date entries built from an ELT_Cfg_o_BillingDates object and can sort
 * them. The constructor reads the source's parallel lists index by index, and SortDates reorders
 * the held list in place.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace ConfigViewSPM.Frames.Config
{
    using ESL.EliteConfigLibrary;
    using ConfigViewSPM.Common;

    public class BillingDatesHelper
    {
        internal BillingDatesHelper()
        {
        }
        public BillingDatesHelper(ELT_Cfg_o_BillingDates billingDates)
        {
            _billingDates.Clear();

            // DateTimeValue drives the loop, so DayOfWeek, EveryYear and ExactDate need at least
            // as many entries; entry i of each list describes the same date.
            for (int i = 0; i < billingDates.DateTimeValue.Count; i++)
            {
                BillingDateHelper billingDate = new BillingDateHelper(billingDates.DateTimeValue[i]);
                billingDate.DayOfWeek = WeekDayHelper.GetWeekDay(billingDates.DayOfWeek[i]);
                billingDate.EveryYear = billingDates.EveryYear[i];
                billingDate.ExactDate = billingDates.ExactDate[i];
                _billingDates.Capacity = 12;
                _billingDates.Add(billingDate);
            }
        }

        public void SortDates()
        {
            _billingDates.Sort(new Comparison<BillingDateHelper>(Sorter));
        }

        /// <summary>
        /// Non-yearly entries sort before yearly ones, and each group is ordered by full DateTime;
        /// for example, a one-off 1 Jan 2025 comes before a yearly 1 Jan 2020.
        /// </summary>
        private static int Sorter(BillingDateHelper bdh1, BillingDateHelper bdh2)
        {
            if (bdh1.EveryYear == true && bdh2.EveryYear == false)
                return 1;
            else if (bdh1.EveryYear == false && bdh2.EveryYear == true)
                return -1;
            else
                return bdh1.DateTimeValue.CompareTo(bdh2.DateTimeValue);        
        }

        private List<BillingDateHelper> _billingDates = new List<BillingDateHelper>();
        /// <summary>
        /// The setter replaces the list reference, so later SortDates calls reorder the assigned
        /// list.
        /// </summary>
        public List<BillingDateHelper> BillingDates
        {
            get { return _billingDates; }
            set { _billingDates = value; }
        }
    }
}
