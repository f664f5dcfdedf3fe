namespace ConfigViewPT.Enumerations
{
    /// <summary>
    /// Update Flags for Frame Config 01
    /// </summary>
    public enum Enum_UpdateFrame
    {
        /// <summary>
        /// Values run 0 to 6 in sequence, so they cannot be OR-combined.
        /// </summary>
        WholeChange,
        PartialChange,
        ValueIChange,
        ValueVChange,
        ValueLinePChange,
        ValueOutputTypeChange,
        ValueFreqChange
    }
}
