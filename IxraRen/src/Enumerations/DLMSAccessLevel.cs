using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// Access level the IEC 61850 screen needs to write (compared with the connection's password level).
    /// </summary>
    public static class DLMSAccessLevel
    {
        /// <summary>Guess: level 3, which most configuration screens ask for.</summary>
        public const int Write = (int)ConstantDeclaration.AccessLevels.Write;
    }
}
