namespace IxraRen.Enumerations
{
    /// <summary>
    /// Collections of a logger's instantaneous parameters: the logger 1 code passes 1 for the main list and 2 for the
    /// individual harmonics where the logger 2 code writes these names.
    /// </summary>
    public enum LoadSurveyTreeviewItems
    {
        Lvl3INstagntPara_MAIN = 1,
        Lvl3INSTNGPARAM_INDVHARMONICS = 2
    }
}
