namespace DraroVia
{
    /// <summary>
    /// Load survey logger numbers, the keys of Cfg_LoadSurveyData.dicLoggerData (logger 1 is key 1).
    /// </summary>
    public enum LoggerType
    {
        LOGGER2 = 2
    }
}
