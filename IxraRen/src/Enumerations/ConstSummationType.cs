namespace IxraRen.Enumerations
{
    /// <summary>
    /// Summation types (FSummationTypeID). Guesses: 0 is no summation in the database, the others follow.
    /// </summary>
    public enum ConstSummationType
    {
        Consumer = 1,
        Feeder = 2,
        Hybrid = 3
    }
}
