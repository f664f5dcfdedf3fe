namespace IxmeLio.Sections.ISTValidation
{
    /// <summary>
    /// Section numbers of the IST (factory) miscellaneous options and tamper limits. SectionValidation
    /// switches on them beside ZalviLin.ESectionNumber, so they lie outside every section number
    /// (struct numbers reach 126, logical ones 30).
    /// </summary>
    public enum ISTSections
    {
        eIstMiscOptions = 201,
        eIstTamperLimits = 202
    }
}
