using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Results and operations of the firmware upgrade screen. The results are shown through
    /// StatusMessageDescription.GetStatusMessages: each is the status message of the same case; Success is the
    /// controller's and the IP check's 0. The operations are OperationTypeDescription codes.
    /// </summary>
    public enum Enumeration
    {
        Success = (int)ConstantDeclaration.StatusMessages.SUCCESS,
        CommsBusyState = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
        InsufficientUserRights = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        FWEmptyIPAddress = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_IP_MANDATE,
        FWFileNotSelected = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_INVALIDFILE,
        FWFileNotZipFormat = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_UNZIPFILEERROR,
        FWUploadException = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_UPLOADFILEERROR,
        FTPTimeOut = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_CONNECTION_ERROR,
        /// <summary>The package index is already on the meter: an upgrade is under way.</summary>
        FWFileToUploadExistsFailure = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_UPGRADE_BUSY,
        FWVersionFileNotPresentFailure = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_FILEUNAVAILABLE,
        FWFileSameVersion = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_EQUALVERSION,
        FWCompatibleFailed = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_MajorHigher,
        FWMinorReleaseFailed = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_MinorHigher,
        FWRevenueLowerFailed = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_RevisionLower,
        FWBuildLowerFailed = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_BuildLower,
        /// <summary>No firmware version could be read from the meter before the upload.</summary>
        FWUploadFailure = (int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_ReteriveFWVersion_BeforeUpload,
        /// <summary>Guess: the general failure of an action.</summary>
        Failure = (int)ConstantDeclaration.StatusMessages.FAIL_ACTION,
        /// <summary>Guess: no code gives it (the screen shows it as InsufficientUserRights); a new number.</summary>
        NotSupportedUserRights = 2001,

        OperationOtherFirmwareUpgrade = (int)ConstantDeclaration.OperationType.RC_UPLOAD_FIRMWARE_UPGRADE_InProgress,
        OperationOtherFirmwareDownload = (int)ConstantDeclaration.OperationType.RC_UPLOAD_FIRMWARE_UPGRADE_InProgress_OfflineMode
    }
}
