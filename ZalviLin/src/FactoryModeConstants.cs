namespace ZalviLin
{
    /// <summary>
    /// Names and identifiers used to read data while the meter is in factory mode. The strings must
    /// match the meter's parameter names exactly, since a changed spelling finds nothing.
    /// </summary>
    public static class FactoryModeConstants
    {
        #region Constants to get data in factory mode

        /// <summary>
        /// The "_BASEADD..." strings name base addresses. Each one is a separate parameter, so
        /// renaming one affects only that lookup.
        /// </summary>
        public const string _BASEADDRESSTARIFF = "cfaAbsFlexBuf1";

        public const string _LOADSURVEYDAYS = "lsanCfgDy2S";

        public const string _NUMBEROFDAYSFORMIDNIGHTENERGY = "eranDlyCfgDy1U";

        public const string _DAILYSNAPLOGGINGTIME = "eraDlySnpTm1S";

        public const string _VOLTAGELIMITFORREACTIVEHIGH = "bsaHiLoVLmt2U";

        public const string _HDRPROC = "cfFlexPFV";

        public const string _MAXBLOCKSIZE = "cfnMxFlexBlk";

        public const string _CLEMFIRSTRUN = "piFirstRunPending";

        public const string _VERSIONNUMBER = "cfHdrVer";

        public const string _VARIANTINFO = "fcaVariantInfo";

        public const string _BASEADDPTMISS = "flaAbsPTMiss";

        public const string _BASEADDVOLTUNB = "flaAbsVolUnb";

        public const string _BASEADDINVVOLT = "flaAbsInvVol";

        public const string _BASEADDCTMISS = "flaAbsCTMiss";

        public const string _BASEADDCTREV = "flaAbsCTR";

        public const string _BASEADDCURRIMB = "flaAbsCurImb";

        public const string _BASEADDOVERVOLT = "flaAbsOvrVol";

        public const string _BASEADDUNDERVOLT = "flaAbsUndrVol";

        public const string _BASEADDFEEDERFAIL = "flaAbsFdrFail";

        /// <summary>
        /// The integers ending in MISCID are miscellaneous identifiers, not positions in a list.
        /// The numbers are neither sequential nor in order, so a new one must not reuse a value
        /// already taken here.
        /// </summary>
        public const int _CLEMFIRSTRUNMISCID = 17;

        public const int _LOGGER1PARAMDAYSMISCID = 8;

        public const int _LOGGER2PARAMDAYSMISCID = 14;

        public const int _LOGGER1DAYSMISCID = 7;

        public const int _LOGGER2DAYSMISCID = 13;

        public const int _METERCLASSINFOMISCID = 18;

        public const int _METERRANGEMISCID = 19;

        public const int _SLIDINGWINDOWFIRSTDIPMISCID = 9;

        public const int _FIELDCONFIGURATIONMISCID = 10;

        public const int _FREELICENSEMISCID = 16;

        public const int _METERINFORMATIONMISCID = 15;

        public const int _NUMBEROFDAILYSNAPSHOTDAYSMISCID = 3;

        /// <summary>
        /// Values 20 to 29 continue the same numbering as the MISCID values, which use 3 and 7 to
        /// 19, so none of them collide.
        /// </summary>
        public const int _METERCATEGORY = 20;

        /// <summary>
        /// 21 – Update Meter constant from 5Imp/Wh to 25 Imp/Wh
        /// </summary>
        public const int _UPDATEMETERCONSTANT = 21;//Feature 21

        /// <summary> 
        /// 22 – TOU Rollover/Washout
        /// </summary>
        public const int _TOUWASHOUT = 22;//Feature 22

        /// <summary>
        /// 23 – Magnet Defrauded
        /// </summary>
        public const int _MAGNETDEFRAUDED = 23; //Feature 23

        /// <summary>
        /// Update Fraud Factor
        /// </summary>
        public const int _UPDATEFRAUDFACTOR = 24; //Feature 24

        /// <summary>
        /// Time Set for Level 1 CXXXX1 Password
        /// </summary>
        public const int _TIMESETATLEVEL1 = 25; //Feature 25

        /// <summary>
        /// Cover Opening Event should not be installation Logging.
        /// </summary>
        public const int _COVERETBCLOGGING = 26; //Feature 26

        /// <summary>
        /// Multilingual Support
        /// </summary>
        public const int _MULTILINGUALSUPPORTID = 27; //Feature 27

        /// <summary>
        /// Display Energy With Imp,Exp Text
        /// </summary>
        public const int _DISPLAYENEGYWITHIMPEXPTEXTID = 28; //Feature 28

        /// <summary>
        /// Energy Display In 7+1 Format
        /// </summary>
        public const int _ENERGYDISPLAYIN_7_PLUS_1_FORMAT = 29; //Feature 29
        #endregion
    }
}
