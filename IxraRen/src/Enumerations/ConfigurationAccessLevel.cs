using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Access level asked before the load survey write.
    /// </summary>
    public enum ConfigurationAccessLevel
    {
        /// <summary>Guess: the write level (3) the other configuration screens ask for.</summary>
        Metcom = (int)ConstantDeclaration.AccessLevels.Write
    }
}
