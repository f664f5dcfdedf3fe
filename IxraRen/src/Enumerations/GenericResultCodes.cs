using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// The validator's success result.
    /// </summary>
    public enum GenericResultCodes
    {
        Success = (int)ConstantDeclaration.ResultCodes.RC_SUCCESS
    }
}
