using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// The ProQ model's DLMS meter type (4, the type the scaling frame also writes as a literal).
    /// </summary>
    public enum SEMMeterTypeProQ
    {
        ProQ = (int)ConstantDeclaration.ProductDLMSType.ProQ_100
    }
}
