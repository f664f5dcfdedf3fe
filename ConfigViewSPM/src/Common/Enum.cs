/*
 * Declares two enumerations: weekdays counted from Monday as 0, and metric prefixes ordered from
 * largest to smallest.
 */
namespace ConfigViewSPM.Common
{
    public enum WeekDay
    {
        Monday = 0,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday,
        /// <summary>
        /// Sunday is 6, so 15 lies outside the day range.
        /// </summary>
        InvalidDay = 0xF
    }

    public enum Prefix
    {
        Yotta = 0,
        Zetta,
        Exa,
        Peta,
        Tera,
        Giga,
        Mega,
        Kilo,
        Hecto,
        Deca,
        /// <summary>
        /// NotSet takes value 10, between the multiplying and dividing prefixes.
        /// </summary>
        NotSet,
        deci,
        centi,
        milli,
        micro,
        nano,
        pico,
        femto,
        atto,
        zepto,
        yocto,
        MeterDefault,
    }
}
