using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Access level asked before the billing dates write.
    /// </summary>
    public enum SetTOUValues
    {
        /// <summary>Guess: the write level (3) the other date screens ask for.</summary>
        TOULevel = (int)ConstantDeclaration.AccessLevels.Write
    }
}
