using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Logical sections checked before a write.
    /// </summary>
    public enum UpdateSectionNo
    {
        /// <summary>The logical section holding the metrological LED section (17).</summary>
        FStatusMetrologicalLED = (int)ConstantDeclaration.LogicalSectionOrder.MISCELLANEOUS
    }
}
