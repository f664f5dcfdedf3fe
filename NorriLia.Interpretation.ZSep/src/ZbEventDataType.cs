/*
 * Byte codes 0x00 to 0x1C, without gaps, naming the kind of data attached to an event, from none
 * (0x00) through UTRN, configuration, account, firmware, security, auxiliary supply and
 * measurement unit payloads.
 */
namespace NorriLia.Interpretation.ZSep
{
    /* Clause D.3.2.2.6.10 Table 323 403 */
    public enum ZbEventDataType : byte
    {
        /* Clause D.4.8.4.2.3 Table 711 868 */
        NoParameters = 0x00,
        /// <summary>
        /// UTRN kinds take 0x01 to 0x04 (rejected, vend, supply control and engineering); retain
        /// credit and local configuration UTRNs come later, at 0x10 and 0x19.
        /// </summary>
        RejectedUtrn = 0x01,
        VendUtrn = 0x02,
        SupplyControlUtrn = 0x03,
        EngineeringUtrn = 0x04,
        PrepaymentAccount = 0x05,
        MeterConfiguration = 0x06,
        MeterConfigurationActivation = 0x07,
        Transaction = 0x08,
        DeviceTime = 0x09,
        SupplyOperation = 0x0a,
        AccountBalance = 0x0b,
        MemoryError = 0x0c,
        ProgramFault = 0x0d,
        DeviceIdentifier = 0x0e,
        FirmwareImage = 0x0f,
        RetainCreditUtrn = 0x10,
        Security = 0x11,
        DebtChange = 0x12,
        CotCos = 0x13,
        AttackCounter = 0x14,
        AuxiliarySupplyControl = 0x15,
        AuxiliarySupplyState = 0x16,
        MeasurementUnit = 0x17,
        PulseWeightage = 0x18,
        LocalConfigurationControlUTRN = 0x19,
        RippleControlReceiverConfigurationActivation = 0x1A,
        CalorificValue = 0x1B,
        MeterTimeSourceConfiguration = 0x1C
    }
}
