namespace EvreRia.Masters
{
    /// <summary>
    /// DLMS meter types as the configuration database's DLMSType (Cfg_MasterData.DLMSMeterType) holds them:
    /// the summation meter is 3 (its channels are filtered by summation type), the two DLMS types with a
    /// second load survey logger are 1 and 4.
    /// </summary>
    public enum MeterType
    {
        DLMS = 1,
        ST = 3,
        DLMSDirect = 4
    }
}
