namespace IxraRen.Enumerations
{
    /// <summary>
    /// DLMS meter types (Cfg_MasterData.DLMSMeterType) the load survey screen treats apart. Models this database knows
    /// none of: guesses, a block of numbers of their own.
    /// </summary>
    public enum SEMMeterClasses
    {
        DLMSStatic = 621,
        ProM_Ultra = 622,
        DLMSStaticThreePhase = 623,
        SGR16 = 624
    }
}
