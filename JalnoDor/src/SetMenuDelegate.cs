namespace JalnoDor
{
    using System.Windows.Forms;

    /// <summary>
    /// Delegat für das setzen des Menu
    /// </summary>
    public delegate void SetMenuDelegate(bool Install, ToolStripItemCollection ToolStripItems);
}
