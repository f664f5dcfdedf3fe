namespace IxraRen.Enumerations
{
    /// <summary>
    /// DLMS meter types (Cfg_MasterData.DLMSMeterType) that show the metrological LED help. ProQ is 4, as the LED
    /// screen tests it; the others are guesses in name order (VelriNex's DLMSMeterType 1 to 3).
    /// </summary>
    public enum RMeterProtocol
    {
        DLMS300 = 1,
        DLMSCOMBI = 2,
        DLMSCommsModule = 3,
        DLMSProQ = 4
    }
}
