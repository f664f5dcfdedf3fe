namespace IxraRen.Enumerations
{
    /// <summary>
    /// DLMS meter types (Cfg_MasterData.DLMSMeterType) the instantaneous reading screen treats apart: the standard
    /// meter shows no power quality rows, the other reads voltage and current inter-harmonics too.
    /// Guesses: no data gives them; numbers of their own, distinct from the database's types (0 to 4).
    /// </summary>
    public enum DLMSMeterCategory
    {
        DLMS_Standard = 61,
        DLMS_SE_DC04 = 62
    }
}
