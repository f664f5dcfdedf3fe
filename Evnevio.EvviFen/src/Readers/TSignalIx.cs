namespace Evnevio.EvviFen.Readers
{
    /// <summary>
    /// Signals of the harmonics tables, in the order of HarmonicsReader's rows: three currents,
    /// then three voltages. HarmonicsReader reads them all by Enum.GetValues, so each value is
    /// also its row index.
    /// </summary>
    public enum TSignalIx
    {
        Iph1 = 0,
        Iph2 = 1,
        Iph3 = 2,
        Uph1 = 3,
        Uph2 = 4,
        Uph3 = 5
    }
}
