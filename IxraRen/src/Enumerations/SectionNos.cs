using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Section the DST dates screen reads and writes: its logical section number, as the controller takes it.
    /// </summary>
    public enum SectionNos
    {
        DSTDatesSectionNumber = (int)ConstantDeclaration.LogicalSectionOrder.DSTDATE
    }
}
