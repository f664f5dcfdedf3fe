namespace IxraRen.Enumerations
{
    /// <summary>
    /// Meter kinds the IEC 61850 screen tells apart: DLMS_MODEM is compared with the master data's DLMSMeterType
    /// (the screen treats type 4 the same way: the IED address comes from the connection), NORMAL_METER with the
    /// meter's IEC 61850 configuration bit.
    /// </summary>
    public enum DLMSMeterTypesEnum
    {
        /// <summary>Guess: bit clear.</summary>
        NORMAL_METER = 0,
        /// <summary>The type the screen also writes as the literal 4.</summary>
        DLMS_MODEM = 4
    }
}
