namespace NorriLia.Interpretation.ZSep
{
    public enum ZbTouSpecialDaySubsectionType : byte
    {
        /// <summary>
        /// Subsection id byte of the TOU special day section; numbered from 0 like the other
        /// sections' ids.
        /// </summary>
        SpecialDays = 0,
    }
}
