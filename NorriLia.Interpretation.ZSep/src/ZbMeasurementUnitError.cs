/*
 * Byte codes 0x00 to 0x05 for measurement unit errors; ZbMeasurementUnitStatus has the same names
 * at codes two higher.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbMeasurementUnitError : byte
    {
        PowerLowError = 0x00,
        PermanentError = 0x01,
        TemporaryError = 0x02,
        ErrorType1 = 0x03,
        ErrorType2 = 0x04,
        ErrorType3 = 0x05
    }
}
