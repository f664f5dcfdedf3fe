namespace JalnoDor.Forms
{
    /// <summary>
    /// Aufzählung für den Meldungstyp.
    /// </summary>
    public enum MessagePicture
    {
        /// <summary>
        /// Anzeige Fehlermeldung.
        /// </summary>
        Error,

        /// <summary>
        /// Anzeige einer Informationsmeldung.
        /// </summary>
        Info,

        /// <summary>
        /// Anzeige einer Warnmeldung.
        /// </summary>
        Warning,
    }
}
