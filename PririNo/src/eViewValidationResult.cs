using ZalviLin;

namespace PririNo
{
    /// <summary>
    /// Codes the view validations return: the result codes (ConstantDeclaration.ResultCodes) whose descriptions
    /// tell of an invalid IP address, time synchronisation interval and UTC offset.
    /// </summary>
    public enum eViewValidationResult
    {
        InvalidIPAddress = (int)ConstantDeclaration.ResultCodes.RC_IEC61850_INVALID_IP,
        InvalidSyncInterval = (int)ConstantDeclaration.ResultCodes.RC_IEC61850_INVALID_TIME_SYNC,
        InvalidUTCTimeOffsetRange = (int)ConstantDeclaration.ResultCodes.RC_IEC61850_INVALID_UTC_OFFSET
    }
}
