using System;
using DLMS;
using SEMDLMSReading.Obis;
using static DLMS.DataStructure;

namespace SEMDLMSReading.Transaction
{
    /// <summary>
    /// Builds the clock value that sets the meter's time (clock 0.0.1.0.0.255, attribute 2).
    /// </summary>
    public class DLMS_TimeSet
    {
        /// <summary>
        /// The time to set.
        /// </summary>
        public DateTime _newDateTime;

        /// <summary>
        /// The local time at which _newDateTime was current; the time passed since then is added
        /// when the transaction is prepared.
        /// </summary>
        public DateTime _timeDrift;

        /// <summary>
        /// Sets the clock status bit "daylight saving active".
        /// </summary>
        public bool isDSTApplied;

        /// <summary>
        /// Fills Clock in a new DLMS_UNION: the date-time fields, day of week 1 (Monday) to 7
        /// (Sunday), hundredths, deviation 0x8000 (not specified) and the daylight saving flag,
        /// which the client sends as bit 7 of the clock status.
        /// </summary>
        public void Prepare_DateTimeSetTransaction(out DLMS_UNION aTimeSetData)
        {
            DateTime dateTime = _newDateTime;
            DateTime now = DateTime.Now;
            if (_timeDrift != default(DateTime) && now > _timeDrift)
                dateTime = dateTime.Add(now - _timeDrift);

            aTimeSetData = new DLMS_UNION();
            aTimeSetData.Clock.obis = Utility.ConvertStrToOBISCode(DLMS_ObisCodes.Clock);
            aTimeSetData.Clock.datetime.year = (uint)dateTime.Year;
            aTimeSetData.Clock.datetime.month = (byte)dateTime.Month;
            aTimeSetData.Clock.datetime.dayOfMonth = (byte)dateTime.Day;
            aTimeSetData.Clock.datetime.dayOfWeek = (byte)(dateTime.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dateTime.DayOfWeek);
            aTimeSetData.Clock.datetime.hour = (byte)dateTime.Hour;
            aTimeSetData.Clock.datetime.minute = (byte)dateTime.Minute;
            aTimeSetData.Clock.datetime.second = (byte)dateTime.Second;
            aTimeSetData.Clock.datetime.hundredths = (byte)(dateTime.Millisecond / 10);
            aTimeSetData.Clock.datetime.deviation = 0x8000;
            aTimeSetData.Clock.datetime.clock_status = 0;
            aTimeSetData.Clock.daylight_enabled = (byte)(isDSTApplied ? 1 : 0);
        }
    }
}
