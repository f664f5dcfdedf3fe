namespace NorriLia.Interpretation.ZSep
{
    /* Clause D.3.2.2.7.12 Table 290 371*/
    public enum ZbCurrencyCode : ushort
    {
        /// <summary>
        /// ISO 4217 numeric currency codes; values are wire codes and must not be changed.
        /// </summary>
        Pound = 826,  //GBP
        Euro = 978,  //Euro 
        AUD = 36,  //AUD
        OMR = 512,  //OMR
        ZAR = 710,  //ZAR
    }
}
