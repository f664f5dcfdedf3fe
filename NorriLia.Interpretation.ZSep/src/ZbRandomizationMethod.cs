namespace NorriLia.Interpretation.ZSep
{
    public enum ZbRandomizationMethod:byte
    {
        /// <summary>
        /// The randomisation period shall be set to 0.
        /// </summary>
        None =0,
        /// <summary>
        /// Randomisation shall be applied once following the first commanded activation.
        /// </summary>
        Once = 1,
        /// <summary>
        /// Randomisation shall be applied following every power up and after any commanded activation.
        /// </summary>
        PowerON = 2,
        /// <summary>
        /// Randomisation shall be applied after any scheduled switch events and after any commanded activation.
        /// </summary>
        ScheduleSwitchON = 3,
    }
}
