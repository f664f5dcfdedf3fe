namespace NorriLia.Interpretation.ZSep
{
    public enum ZbDurationMode : byte{
        /// <summary>
        /// Day
        /// </summary>
        Day =1,
        /// <summary>
        /// Week
        /// </summary>
        Week =2,
        /// <summary>
        /// Month
        /// </summary>
        Month = 3,
    }
}
