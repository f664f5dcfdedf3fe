namespace NorriLia.Interpretation.ZSep
{
    public enum ZbPriceSubsectionType : byte
    {
        /// <summary>
        /// Subsection id byte of the price section. The values are a guess: numbered from 0 in the
        /// order PriceSection packs its subsections.
        /// </summary>
        PriceInformation = 0,
        ImportPrice = 1,
        ExportPrice = 2,
        TaxInformation = 3,
        ImportPriceElement2 = 4,
        ImportPriceElement3 = 5,
    }
}
