using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// The DLMS meter type whose correction switches the ProQ setup manages: the ProQ model itself (the setup runs
    /// for no other type).
    /// </summary>
    public enum eMeterType
    {
        METER_TYPE_NEW_DLMS = (int)ConstantDeclaration.ProductDLMSType.ProQ_100
    }
}
