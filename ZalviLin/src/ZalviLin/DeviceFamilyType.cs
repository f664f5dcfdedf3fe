namespace ZalviLin.ZalviLin
{
    /// <summary>
    /// Family ids compared with the configuration header's family type. No data gives them;
    /// distinct from each other and from the other family ids of this assembly.
    /// </summary>
    public enum DeviceFamilyType
    {
        AnuAban = 1,
        Apex = 2
    }
}
