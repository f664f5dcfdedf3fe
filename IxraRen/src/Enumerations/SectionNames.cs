using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Sections the energy screen reads, writes and checks: the logical section order the controller takes.
    /// </summary>
    public enum SectionNames
    {
        EnergyDefinition = (int)ConstantDeclaration.LogicalSectionOrder.ENERGYCHANNEL
    }
}
