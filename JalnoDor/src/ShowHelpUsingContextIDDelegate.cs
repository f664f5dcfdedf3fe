namespace JalnoDor
{
    /// <summary>
    /// Delegatentyp für das Anzeigen der Hilfe zur ContextID.
    /// </summary>
    public delegate void ShowHelpUsingContextIDDelegate();
}
