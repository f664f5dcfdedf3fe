namespace NorriLia.Interpretation.ZSep
{
    public enum ZbMeterMode : byte
    {
        /// <summary>
        /// Meter payment mode: credit or prepayment.
        /// </summary>
        Credit = 0,
        Prepayment = 1,
        /// <summary>
        /// No mode set; 0xFF like ZbChargingSchemeType.None.
        /// </summary>
        None = 0xFF,
    }
}
