/*
 * Keeps a list of entries, each pairing a date-time with a time offset, and sorts them by
 * date-time and then by offset. Each entry can become a ListViewItem with date, time and offset
 * columns that carries the entry in its Tag. Each entry can also produce Common DSTBaseTime and
 * DSTOffset values. Equality looks only at the date-time, so entries that differ just in offset
 * count as equal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace ConfigViewSPM.Frames.Config
{
    public class DSTDefinitionsHelper
    {
        private List<DSTDefinitionHelper> _dSTDefinitions = new List<DSTDefinitionHelper>();
        public List<DSTDefinitionHelper> DSTDefinitions
        {
            get { return _dSTDefinitions; }
            set { _dSTDefinitions = value; }
        }
        internal DSTDefinitionsHelper() { }

        public void SortDates()
        {
            _dSTDefinitions.Sort(new Comparison<DSTDefinitionHelper>(Sorter));
        }

        /// <summary>
        /// Ties on an equal date-time fall back to Offset, so two entries at the same instant with
        /// offsets 1:00 and 0:30 sort with 0:30 first.
        /// </summary>
        private static int Sorter(DSTDefinitionHelper ddh1, DSTDefinitionHelper ddh2)
        {
            if (ddh1.DateTimeValue.Equals(ddh2.DateTimeValue)) return ddh1.Offset.CompareTo(ddh2.Offset);
            return ddh1.DateTimeValue.CompareTo(ddh2.DateTimeValue);
        }
    }

    public class DSTDefinitionHelper
    {
        /// <summary>
        /// Both constructors overwrite this default.
        /// </summary>
        private DateTime _dateTime = DateTime.Now;
        /// <summary>
        /// Stays zero when only a date is given.
        /// </summary>
        private TimeSpan _offset = new TimeSpan(0, 0, 0);
        public DateTime DateTimeValue
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }
        public TimeSpan Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
        internal Common.DSTBaseTime DSTBaseTime { get { return new ConfigViewSPM.Common.DSTBaseTime(_dateTime); } }
        internal Common.DSTOffset DSTOffset { get { return new ConfigViewSPM.Common.DSTOffset(_offset); } }

        public DSTDefinitionHelper(DateTime date)
        {
            _dateTime = date;
        }

        public DSTDefinitionHelper(DateTime date, TimeSpan offset)
        {
            _dateTime = date;
            _offset = offset;
        }

        public override String ToString()
        {
            // Uses the invariant culture and leaves out the time.
            return _dateTime.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
        }

        public String[] GetStringItems()
        {
            List<string> items = new List<String>();
            // These strings use the current culture, so month names follow the locale; the order
            // gives the date, time and offset columns.
            items.Add(this.DateTimeValue.ToString("dd MMMM yyyy"));
            items.Add(this.DateTimeValue.ToString("HH:mm"));
            items.Add(Common.DSTOffset.ToString(_offset));

            return items.ToArray();
        }

        public static implicit operator ListViewItem(DSTDefinitionHelper ddh)
        {
            ListViewItem item = new ListViewItem(ddh.GetStringItems());
            // Lets a selected row be mapped back to its entry.
            item.Tag = ddh;
            return item;
        }

        /// <summary>
        /// A null argument throws, because its DateTimeValue is read.
        /// </summary>
        public bool Equals(DSTDefinitionHelper ddh)
        {
            return (DateTimeValue.Equals(ddh.DateTimeValue));
        }

        public override bool Equals(object obj)
        {
            DSTDefinitionHelper ddh = obj as DSTDefinitionHelper;
            if (ddh != null) return this.Equals(ddh);
            // Any object that is not an entry falls back to reference equality.
            return base.Equals(obj);
        }
    }
}
