namespace ConfigViewPT
{
    /// <summary>
    /// Help topics of the zero adjustment frame, by the kind of transducer it shows; the values are
    /// the help context ids of the matching configuration topics (see Enum_HelpContextId).
    /// </summary>
    public enum FrameType
    {
        ActionFrame = 27,
        ActionMultipleFrame = 35,
        ActionDCFrame = 56,
        SystemConfigFrame = 6
    }
}
