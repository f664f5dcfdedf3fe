namespace JalnoDor
{
    using System.Globalization;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Schnittstelle für alle Plug-Ins der TalsaVia Medienverwaltung
    /// </summary>
    public interface ITalsaviaMCPlugIn
    {
        /// <summary>
        /// Erzeuge Menueinträge im Hauptmenu der Anwendung
        /// </summary>
        /// <param name="menuStrip">Hauptmenu der Anwendung</param>
        void InsertMenuItems(MenuStrip menuStrip);

        /// <summary>
        /// Erzeuge Buttons in der ToolBar der Anwendung
        /// </summary>
        /// <param name="toolStrip">ToolBar der Anwendung</param>
        void InsertToolBarItems(ToolStrip toolStrip);

        /// <summary>
        /// Entferne die Menueinträge aus dem Hauptmenu der Anwendung
        /// </summary>
        /// <param name="menuStrip">Menüstrip.</param>
        void RemoveMenuItems(MenuStrip menuStrip);

        /// <summary>
        /// Entferne Buttons aus der ToolBar der Anwendung
        /// </summary>
        /// <param name="toolStrip">ToolBar der Anwendung</param>
        void RemoveToolBarItems(ToolStrip toolStrip);

        /// <summary>
        /// Veranlasse das das Plugin statische Bezeichnungen in der reqesteten Sprache anzeigt.
        /// </summary>
        /// <param name="cultureInfo">CultureInfo mit der Sprache.</param>
        void SetLanguage(CultureInfo cultureInfo);

        /// <summary>
        /// Liefert wahr wenn das Plugin die CultureInfo unterstützt.
        /// </summary>
        /// <param name="cultureInfo">CultureInfo mit der Sprache.</param>
        /// <returns>True wenn Sprache unterstützt liefern.</returns>
        bool SupportsLanguage(CultureInfo cultureInfo);

        /// <summary>
        /// Ruft die Methode AddChilds des Plugins auf.
        /// </summary>
        /// <param name="nodes">Alle Kindelemente.</param>
        void AddChilds(XmlNodeList nodes);
    }
}
