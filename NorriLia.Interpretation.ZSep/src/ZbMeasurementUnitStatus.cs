/*
 * Byte codes 0x00 to 0x0D for measurement unit status: application busy or error, then the six
 * error kinds at 0x02 to 0x07, then parameter, serial number, register and pulse width problems.
 */
namespace NorriLia.Interpretation.ZSep
{
    public enum ZbMeasurementUnitStatus:byte
    {
        ApplicationBusy = 0x00,
        ApplicationError = 0x01,
        PowerLowError = 0x02,
        PermanentError = 0x03,
        TemporaryError = 0x04,
        ErrorType1 = 0x05,
        ErrorType2 = 0x06,
        ErrorType3 = 0x07,
        ParameterClassInconsistent = 0x08,
        ParameterScalingChangeWithoutCommissioning = 0x09,
        SerialNumberChangeWithoutCommissioning = 0x0A,
        RegisterError = 0x0B,
        PulseWidthChanged = 0x0C,
        PulseWidthOutOfRange = 0x0D
    }
}
