namespace IxraRen.Enumerations
{
    /// <summary>
    /// Logger numbers: the keys of Cfg_LoadSurvey.dicLoggerData, which the load survey screen also writes as 1 and 2.
    /// </summary>
    public static class CfgLogger
    {
        public const int Logger_1 = 1;
        public const int Logger_2 = 2;
    }
}
