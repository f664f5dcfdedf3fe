namespace IxraRen.Enumerations
{
    /// <summary>
    /// Parameter codes (Cfg_Parameters.FParameterCode) of the load survey channels.
    /// </summary>
    public enum SEMStructureParameters
    {
        /// <summary>Guess: a code of its own; the screen finds the status flag channel by its name first.</summary>
        StatusFlag = 641
    }
}
