namespace ZalviLin
{
    /// <summary>
    /// The time adjustment screen reads and writes its section by logical section number, as the
    /// other screens do (9 for I/O, 16 for persistent time).
    /// </summary>
    public enum FormSections
    {
        TimeAdjustmentSectionNo = (int)ConstantDeclaration.LogicalSectionOrder.TIME
    }

    /// <summary>
    /// Reading session id of the events (the event screen filters the reading list by session 4).
    /// </summary>
    public enum ReadingSessionType
    {
        EventsSession = 4
    }

    /// <summary>
    /// Access level asked before the time adjustment write; level 1, the reading level its name
    /// suggests (a guess).
    /// </summary>
    public enum AccessLevel
    {
        AmrPassWord = 1
    }

    /// <summary>
    /// Index into the licence's feature list. No list in this assembly names this feature; 97 is
    /// free in HawkFeatures and ConfigViewHawkFeatures and lies below the list's length.
    /// </summary>
    public enum LicensingFeatures
    {
        Adv_SecScaling = 97
    }
}
