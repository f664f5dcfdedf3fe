/*
 * Declares application-wide enums for upload progress, input reading frames, device brands,
 * independent current displays and program editions.
 */
namespace ValneVik
{
    public enum UpLoadStatus
    {
        NotStarted,
        Started,
        Stopped,
        Failed,
        Finished
    }

    public enum InputReadingFrame
    {
        Instant,
        Output,
        EnergyOut
    }

    #region brands
    /// <summary>
    /// The explicit values keep each brand's number fixed however the members are ordered, and
    /// Unknown stands apart at 99.
    /// </summary>
    public enum Brands { Talsavia=1, Secure=2, Unknown=99};
    #endregion

    #region Independent displays

    public enum IndependentDisplayType
    {
        CurrentL1,
        CurrentL2,
        CurrentL3

    }
    #endregion

    #region ProgramVersions

    public enum ProgramVersions
    {
        DemoVersion,
        CustomerVersion,
        InternalVersion,
        UnknownVersion
    }

    #endregion
}
