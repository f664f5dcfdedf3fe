using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Sections the billing and scaling frames read, write and pre-check through the controller:
    /// logical section numbers of ConstantDeclaration.LogicalSectionOrder, as the controller takes them. Shared by
    /// both frames, declared once here.
    /// </summary>
    public enum Section
    {
        BillingTariff = (int)ConstantDeclaration.LogicalSectionOrder.Billing,
        Scaling = (int)ConstantDeclaration.LogicalSectionOrder.SCALINGINFO,
        /// <summary>Guess: the ProQ meter reads its scaling from the same section.</summary>
        ProQScaling = (int)ConstantDeclaration.LogicalSectionOrder.SCALINGINFO,
        /// <summary>Guess: no data gives the CT/VT adjustment's own number; a new one.</summary>
        CTVTAdjustment = 111
    }
}
