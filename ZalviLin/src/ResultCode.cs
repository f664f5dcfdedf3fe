namespace ZalviLin
{
    /// <summary>
    /// Validation result codes of the section validators and the screens. The codes are shown with
    /// ResultCodeDesc.GetResultCodeMessage, so a code whose meaning matches a
    /// ConstantDeclaration.ResultCodes member takes that member's value; the others have numbers
    /// of their own (1001 and up), distinct from every ResultCodes value. Plain int constants,
    /// because the callers cast and compare them as ints.
    /// </summary>
    public static class ResultCode
    {
        public const int NoError = (int)ConstantDeclaration.ResultCodes.RC_SUCCESS;
        public const int Success = NoError;
        public const int GOOD_READ = (int)ConstantDeclaration.ResultCode.GOOD_READ;
        /// <summary>Shown with StatusMessageDescription: the port-busy status.</summary>
        public const int CommunicationsBusy = StatusMessageDescription.COMM_PORT_INUSE;

        public const int DuplicateDate = (int)ConstantDeclaration.ResultCodes.RC_BILLING_DUPLICATEDATE;
        public const int MaxBilling = (int)ConstantDeclaration.ResultCodes.RC_BILLING_MAXIMUMDATES;
        public const int FailedToAdd = (int)ConstantDeclaration.ResultCodes.RC_BILLING_NOTVALIDFOREVERYMNTH;
        public const int InvalidCombinationSelection = (int)ConstantDeclaration.ResultCodes.RC_BILLING_DOWANDAPPLYNOTVAILD;
        public const int InvalidDateForSelectedYear = (int)ConstantDeclaration.ResultCodes.RC_DATE_NOTVALIDFORSELECTEDYEAR;
        public const int DuplicateDSTDate = (int)ConstantDeclaration.ResultCodes.RC_DST_DUPLICATEDATE;
        public const int MaxNoOfDstDates = (int)ConstantDeclaration.ResultCodes.RC_DST_MAXIMUMDATES;
        public const int StartDTCannotBeGreaterThanEndDT = (int)ConstantDeclaration.ResultCodes.RC_DST_STARTDATESMALLER;
        public const int StartAndEndMonthCannotBeSame = (int)ConstantDeclaration.ResultCodes.RC_DST_STARTEND_MONTHNOTSAME;
        public const int TimeDifferenceOfDSTExceedsMoreThanOneYear = (int)ConstantDeclaration.ResultCodes.RC_DST_ONEYEARDIFFERENCE;
        public const int FallInSlot = (int)ConstantDeclaration.ResultCodes.RC_DST_OVERLAPPED;
        public const int AtLeastOneDisplay = (int)ConstantDeclaration.ResultCodes.RC_DISPLAYNODISPLAYSELECTED;
        public const int GroupDNDStatusDisplayCountExceeds = (int)ConstantDeclaration.ResultCodes.RC_DISPLAYAUTOPLUSMANUALMAX;
        public const int InvalidCharaterInName = (int)ConstantDeclaration.ResultCodes.RC_CONFIGNAMEINVALID;
        public const int InvalidName = (int)ConstantDeclaration.ResultCodes.RC_CONFIGNAMEMAXLIMIT;
        public const int InvalidSelectedLimitsCount = (int)ConstantDeclaration.ResultCodes.RC_ENERGYCHANNELMAX;
        public const int InvalidSelectedChannelBilling = (int)ConstantDeclaration.ResultCodes.RC_ENERGYCHANNELFORBILLING;
        public const int OneEnergyParamRequired = (int)ConstantDeclaration.ResultCodes.RC_OFLENERGYSEL;
        public const int ResultCodeReadExceptionTOU = (int)ConstantDeclaration.ResultCodes.RC_ENERGYDEFINITION_MDCLIMIT_INVALID;

        public const int AtLeastOneBilling = 1001;
        public const int AtLeastOneDST = 1002;
        public const int BlankPageSeparator = 1003;
        public const int InsertDragModeFailed = 1004;
        public const int SelectedLabelNotMatchWithFormat = 1005;
        public const int InValidDate = 1006;
        public const int InvalidBillingDate = 1007;
        public const int InvalidDate = 1008;

        /// <summary>
        /// Results of the STOD screen's own checks: success is 0, the others are shown with
        /// StatusMessageDescription and take the matching status codes (port busy, insufficient
        /// access, the pre-check refusal, STOD/holidays required).
        /// </summary>
        public enum eResultCode
        {
            RLT_SUCCESS = 0,
            RC_OPERATION_INPROGRESS = (int)ConstantDeclaration.StatusMessages.FAIL_PORT_ACCESS_DENIED,
            RC_INSUFFICIENT_PRIVILEGES = (int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS,
            RC_TARIFFREQUIRED = (int)ConstantDeclaration.StatusMessages.FAIL_PRECHECK_VALIDATION,
            RC_STODREQUIRED = (int)ConstantDeclaration.StatusMessages.FAIL_STOD_HOLIDAYS_REQUIRED
        }
    }
}
