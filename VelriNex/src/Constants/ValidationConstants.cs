namespace VelriNex.Constants
{
    /// <summary>
    /// Ids used by the factory miscellaneous option checks. The *_ID and *_LIMIT_ID values are
    /// miscellaneous option ids (Cfg_FactoryMiscellaneous.FMiscOptionID) and are written here
    /// only: the factory database must use the same numbers. The CONFIGID values are the load
    /// survey logger numbers (1 and 2).
    /// </summary>
    public static class ValidationConstants
    {
        public const int LSPA_ID = 101;
        public const int MSGDUR_ID = 102;
        public const int LSLGIPA_ID = 103;
        public const int LSIPIPA_ID = 104;
        public const int LSLGIPA_LIMIT_ID = 105;
        public const int LSIPIPA_LIMIT_ID = 106;

        public const int LOADSURVEY_CONFIGID = 1;
        public const int LOADSURVEY_INST_CONFIGID = 2;
    }
}
