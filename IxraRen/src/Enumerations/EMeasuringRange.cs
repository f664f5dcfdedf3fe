namespace IxraRen.Enumerations
{
    /// <summary>
    /// Values of the measurement range factory option.
    /// </summary>
    public enum EMeasuringRange
    {
        /// <summary>Guess: no data gives the range values.</summary>
        LV4 = 4
    }
}
