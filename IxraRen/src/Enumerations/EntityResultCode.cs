using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Results of the diagnostics log download, shown through StatusMessageDescription.GetStatusMessages. GOOD_READ
    /// is the controller's and the IP check's 0.
    /// </summary>
    public static class EntityResultCode
    {
        public const int GOOD_READ = (int)ConstantDeclaration.ResultCode.GOOD_READ;
        /// <summary>The FTP server could not be reached.</summary>
        public const int COMMS_FAILURE = (int)ConstantDeclaration.StatusMessages.FAIL_FTP_DIAGNOSTIC_CONNECTION_ERROR;
        /// <summary>The file could not be fetched or stored.</summary>
        public const int COMMS_NOT_ESTABLISHED = (int)ConstantDeclaration.StatusMessages.FAIL_FTP_DIAGNOSTIC_FILEUNAVAILABLE;
    }
}
