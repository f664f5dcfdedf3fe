namespace IxraRen.Enumerations
{
    /// <summary>
    /// Meter version types (Cfg_HeaderData.FVersionTypeID) that need the extra CT/VT ratio check before a write.
    /// </summary>
    public enum SEMSMeterStandardType
    {
        /// <summary>Guess: no data gives this version's number; a new one.</summary>
        SevenSeries = 7
    }
}
