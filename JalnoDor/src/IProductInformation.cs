namespace JalnoDor
{
    using System;

    /// <summary>
    /// Schnittstelle für alle Applicationdaten der TalsaVia Medienverwaltung
    /// </summary>
    public interface IProductInformation
    {
        /// <summary>
        /// Liefert den Produktnamen der Applikation.
        /// </summary>
        /// <returns>Der Produktname.</returns>
        string GetProductName();

        /// <summary>
        /// Liefert die Produktversion der Applikation.
        /// </summary>
        /// <returns>Die Produktversion.</returns>
        Version GetProductVersion();

        /// <summary>
        /// Liefert die Anwendungsversion.
        /// </summary>
        /// <returns>Die Anwendungsversion.</returns>
        string GetProgramVersion();
    }
}
