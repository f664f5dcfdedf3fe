using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status codes of the general settings dialog, shown through StatusMessageDescription.GetStatusMessages: each
    /// is the status message of the same case.
    /// </summary>
    public enum E_ErrorCode
    {
        NoErrors = (int)ConstantDeclaration.StatusMessages.SUCCESS,
        InvalidBaudRateInput = (int)ConstantDeclaration.StatusMessages.FAIL_INVALID_IPADDRESS,
        InvalidCustomPasswordText = (int)ConstantDeclaration.StatusMessages.FAIL_INVALID_PASSWORD_ENTERED,
        CommsBusyState = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
        ConfigureFileFormatError = (int)ConstantDeclaration.StatusMessages.FAIL_INVALID_TARIFF_FILE,
        /// <summary>Guess: the meter's program is not one the database knows.</summary>
        UnknownFamilyTypeError = (int)ConstantDeclaration.StatusMessages.FAIL_VERSIONMISMATCH,
        /// <summary>An exception: no status message.</summary>
        UnknownError = -1
    }
}
