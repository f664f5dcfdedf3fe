namespace IxraRen.Enumerations
{
    /// <summary>
    /// Tags of the energy screen's quadrant combos.
    /// </summary>
    public enum quadIndex
    {
        fApparentSelIndex = 1,
        fActiveSelIndex = 2,
        fNetActiveSelIndex = 3,
        fNetReactiveHighSelIndex = 4,
        fApparentExportSelIndex = 5,
        fNetReactiveSelIndex = 6,
        fNetReactiveLowSelIndex = 7
    }
}
