namespace NorriLia.Interpretation.ZSep
{
    public enum ZbBillingSubsectionType : byte
    {
        /// <summary>
        /// Subsection id byte of the billing section; numbered from 0 like the other sections' ids.
        /// </summary>
        BillingPeriod = 0,
    }
}
