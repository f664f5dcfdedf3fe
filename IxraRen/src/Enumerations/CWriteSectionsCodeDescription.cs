using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Logical section numbers the display screen reads, writes and pre-checks through the controller.
    /// </summary>
    public enum CWriteSectionsCodeDescription
    {
        DISPLAY_SECTION = ConstantDeclaration.LogicalSectionOrder.DISPLAY
    }
}
