using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Help topics of the billing dates screen.
    /// </summary>
    public enum HelpContext
    {
        BillingDates = (int)ConstantDeclaration.HelpContextID.Configuring_Billing_Dates
    }
}
