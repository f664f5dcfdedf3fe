namespace ZalviLin
{
    /// <summary>
    /// Status codes the general communication screen shows with StatusMessageDescription: port
    /// busy, insufficient access and the pre-check refusal take the matching status codes; the
    /// partial-success states have no text there and numbers of their own.
    /// </summary>
    public enum Status
    {
        COMM_PORT_ERR = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
        CONFIG_NOT_SUPPORTED = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        CONFIG_UNSUCCESSFUL = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION,
        CONFIG_PARTIAL_SUCCESS_MDM_ERROR_NEXT_BILLINGDATE = 1001,
        CONFIG_PARTIAL_SUCCESS_RTC_ERROR_WRONG_DAY_OF_WEEK = 1002,
        CONFIG_PARTIAL_SUCCESS_RTC_ERROR_INVALID_DAY_OF_WEEK = 1003,
        CONFIG_PARTIAL_SUCCESS_DLMS_LIMITED_SUPPORTED_TAG_NAME = 1004,
        CONFIG_PARTIAL_SUCCESS_DLMS_LIMITED_SUPPORTED_CONFG_OPTION = 1005
    }

    /// <summary>
    /// Status codes of the time adjustment screen, shown with StatusMessageDescription: port
    /// busy, insufficient access and the refusal before a write (the status the other screens
    /// report for that refusal is 19).
    /// </summary>
    public enum StatusMessages
    {
        CancelRequestByUser = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
        SectionNotSupportedForAccesslevel = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
        SectionsAlreadyExist = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION
    }
}
