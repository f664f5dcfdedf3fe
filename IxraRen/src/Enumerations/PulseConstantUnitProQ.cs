namespace IxraRen.Enumerations
{
    /// <summary>
    /// Unit of the ProQ pulse constant: the index of each unit in its combo (inserted in this order).
    /// </summary>
    public enum PulseConstantUnitProQ
    {
        enumKILO = 0,
        enumMEGA = 1,
        enumGIGA = 2
    }
}
