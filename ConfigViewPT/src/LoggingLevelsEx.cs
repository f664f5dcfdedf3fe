namespace ConfigViewPT
{
    /// <summary>
    /// The logging levels of Evnevio.Logging.LoggingLevels under the names this plug-in logs with;
    /// the values are the same, so the two convert by a cast.
    /// </summary>
    public enum LoggingLevelsEx : ulong
    {
        Error = 100,
        Critical = 200,
        Warning = 300,
        Information = 400,
        Debug = 500
    }
}
