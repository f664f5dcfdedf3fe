using ZalviLin;

namespace IxraRen.ResourceFile
{
    /// <summary>
    /// Logical section number the IEC 61850 screen reads and writes through the controller (the screen's
    /// pre-check passes the same number, 19, as a literal).
    /// </summary>
    public static class ProtocolConstants
    {
        public const int IEC61850ConfigID = (int)ConstantDeclaration.LogicalSectionOrder.IEC61850;
    }
}
