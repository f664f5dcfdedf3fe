using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Access level the display screen needs to write (compared with the connection's password level).
    /// </summary>
    public enum ACCESS_LEVEL
    {
        /// <summary>Guess: level 3, which most configuration screens ask for.</summary>
        CONFIGURATION = ConstantDeclaration.AccessLevels.Write
    }
}
