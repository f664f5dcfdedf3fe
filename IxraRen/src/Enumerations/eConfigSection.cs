using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Logical sections pre-checked before a write.
    /// </summary>
    public enum eConfigSection
    {
        ConfigurationName = (int)ConstantDeclaration.LogicalSectionOrder.CONFNAME
    }
}
