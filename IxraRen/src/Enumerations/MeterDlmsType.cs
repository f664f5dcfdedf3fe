using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// DLMS meter type of the ProQ model (4).
    /// </summary>
    public enum MeterDlmsType
    {
        PROQ_METER = (int)ConstantDeclaration.ProductDLMSType.ProQ_100
    }
}
