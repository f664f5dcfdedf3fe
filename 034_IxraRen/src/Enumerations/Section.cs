using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Sections the billing (item 2) and scaling (item 5) frames read, write and pre-check through the controller:
    /// struct section numbers of ConstantDeclaration.SectionNames. Shared by both frames, declared once here.
    /// </summary>
    public enum Section
    {
        /// <summary>The billing section read, written and pre-checked by its logical section number, as the controller takes it.</summary>
        BillingTariff = (int)ConstantDeclaration.LogicalSectionOrder.Billing,
        Scaling = (int)ConstantDeclaration.SectionNames.SCALINGINFO,
        /// <summary>Guess: the ProQ meter reads its scaling from the same section.</summary>
        ProQScaling = (int)ConstantDeclaration.SectionNames.SCALINGINFO,
        /// <summary>Guess: no data gives the CT/VT adjustment's own number; a new one.</summary>
        CTVTAdjustment = 111
    }
}
