namespace JalnoDor
{
    /// <summary>
    /// Kategorie des Plugins
    /// </summary>
    public enum CewePlugInType
    {
        /// <summary>
        /// Treeview-Plugin
        /// </summary>
        TREEVIEW_PLUGIN,

        /// <summary>
        /// Menüstrip-Plugin
        /// </summary>
        MENUSTRIP_PLUGIN,
    }
}
