using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Access level asked before the DST dates write.
    /// </summary>
    public enum AuthorizedPassword
    {
        /// <summary>Guess: the write level (3) the holiday dates screen asks for.</summary>
        ExtendedAccessLevel = (int)ConstantDeclaration.AccessLevels.Write
    }
}
