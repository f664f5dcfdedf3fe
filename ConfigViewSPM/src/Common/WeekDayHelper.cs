using System;

namespace ConfigViewSPM.Common
{
    /// <summary>
    /// Provides a helper methods for WeekDay
    /// </summary>
    class WeekDayHelper
    {
        #region Private member
        private WeekDay _weekDay = WeekDay.Monday;

        #endregion

        #region Public member 
        /// <summary>
        /// Gets or sets the week day
        /// </summary>
        public WeekDay WeekDay
        {
            get { return _weekDay; }
            set { _weekDay = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="WeekDayHelper"/> class.
        /// </summary>
        public WeekDayHelper() : this(WeekDay.Monday)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeekDayHelper"/> class.
        /// </summary>
        /// <param name="weekDay">The week day.</param>
        public WeekDayHelper(WeekDay weekDay)
        {
            _weekDay = weekDay;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeekDayHelper"/> class.
        /// </summary>
        /// <param name="weekDayNumber">The week day number.</param>
        public WeekDayHelper(int weekDayNumber) : this(GetWeekDay(weekDayNumber)) { }
        #endregion
        #region Public methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return GetString(this._weekDay);
        }

        /// <summary>
        /// Returns the string equivalent of the WeekDay
        /// </summary>
        /// <param name="weekDay">The week day</param>
        /// <returns>string</returns>
        public static string GetString(WeekDay weekDay)
        {
            switch (weekDay)
            {
                case WeekDay.Monday:
                    return Properties.Resources.Monday;
                case WeekDay.Tuesday:
                    return Properties.Resources.Tuesday;
                case WeekDay.Wednesday:
                    return Properties.Resources.Wednesday;
                case WeekDay.Thursday:
                    return Properties.Resources.Thursday;
                case WeekDay.Friday:
                    return Properties.Resources.Friday;
                case WeekDay.Saturday:
                    return Properties.Resources.Saturday;
                case WeekDay.Sunday:
                    return Properties.Resources.Sunday;
                case WeekDay.InvalidDay:
                    return Properties.Resources.InvalidDay;
            }
            throw new System.Exception("Invalid week day specified!");
        }

        /// <summary>
        /// Returns the WeekDay for the given number.
        /// </summary>
        /// <param name="weekDayNumber">The week day number.</param>
        /// <returns></returns>
        public static WeekDay GetWeekDay(int weekDayNumber)
        {
            switch (weekDayNumber)
            {
                case 0x00:
                    return WeekDay.Monday;
                case 0x01:
                    return WeekDay.Tuesday;
                case 0x02:
                    return WeekDay.Wednesday;
                case 0x03:
                    return WeekDay.Thursday;
                case 0x04:
                    return WeekDay.Friday;
                case 0x05:
                    return WeekDay.Saturday;
                case 0x06:
                    return WeekDay.Sunday;
                case 0x0F:
                    return WeekDay.InvalidDay;
            }
            throw new System.Exception("Invalid week day number specified!");
        }
        #endregion
    }    
}
