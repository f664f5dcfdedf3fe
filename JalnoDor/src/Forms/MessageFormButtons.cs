namespace JalnoDor.Forms
{
    /// <summary>
    /// Positionen der Buttons am Messageform.
    /// </summary>
    public enum MessageFormButtons
    {
        /// <summary>
        /// Kein Buttons anzeigen
        /// </summary>
        None,

        /// <summary>
        /// Zeige Ja / Nein-Button
        /// </summary>
        Both,

        /// <summary>
        /// Zeige den Ok-Button
        /// </summary>
        Ok,

        /// <summary>
        /// Zeige den Abbrechenbutton.
        /// </summary>
        Cancel,
    }
}
