namespace JalnoDor
{
    using System.Windows.Forms;

    /// <summary>
    /// Delegate für Aufruf von BasicProg.PlugInAddRemoveNodes
    /// </summary>
    /// <param name="add">Falls true, dann Nodes hinzufügen, falls nicht, dann Nodes entfernen</param>
    /// <param name="plugIn">Instanz des Plugins</param>
    /// <param name="treeNode">der Knoten</param>
    public delegate void AddRemovePluginDelegate(bool add, CeweMCPlugIn plugIn, TreeNode treeNode);
}
