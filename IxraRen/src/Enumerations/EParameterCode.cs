namespace IxraRen.Enumerations
{
    /// <summary>
    /// Main parameter codes of event alarm records (FMainParameterCode).
    /// </summary>
    public enum EParameterCode
    {
        /// <summary>Guesses: no data gives these codes; they stay clear of the shipped event codes.</summary>
        POWERFACTOR = 101,
        VOLTAGEREVERSAL = 102
    }
}
