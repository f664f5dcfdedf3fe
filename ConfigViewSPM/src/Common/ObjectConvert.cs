/*
 * Wraps a DateTime and a TimeSpan so each prints as text: the first as a short time, the second as
 * a signed hours-and-minutes offset.
 */
using System;
using System.Text;

namespace ConfigViewSPM.Common
{
    internal class DSTBaseTime
    {
        internal DateTime _dateTime = new DateTime();

        public DSTBaseTime(DateTime dateTime)
        {
            _dateTime = dateTime;
        }

        public override string ToString()
        {
            return _dateTime.ToShortTimeString();
        }//ToString()
    }
    internal class DSTOffset
    {
        internal TimeSpan _timeSpan = new TimeSpan();

        public DSTOffset(TimeSpan timeSpan)
        {
            _timeSpan = timeSpan;
        }

        public override string ToString()
        {
            return ToString(_timeSpan);
        }//ToString()

        public static string ToString(TimeSpan timeSpan)
        {
            StringBuilder _sb = new StringBuilder();
            // Absolute values let the sign be added once in front: minus ninety minutes gives
            // 01:30, then -01:30; whole days are dropped.
            _sb.AppendFormat("{0:D2}:{1:D2}", Math.Abs(timeSpan.Hours), Math.Abs(timeSpan.Minutes));

            if (timeSpan.TotalMilliseconds < 0)
            {
                _sb.Insert(0, "-");

            }//End IF
            else
            {
                // A zero span also lands here and prints as +00:00.
                _sb.Insert(0, "+");

            }//End else

            return _sb.ToString();
        }
    }
}
