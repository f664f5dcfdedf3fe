namespace IxraRen.Enumerations
{
    /// <summary>
    /// Plug-in ids for the licence client (DesktopAgent's first argument).
    /// </summary>
    public static class PlugInIdentifier
    {
        /// <summary>Guess: the id the other screens of this plug-in pass (2).</summary>
        public const int SEMConfig = 2;
    }
}
