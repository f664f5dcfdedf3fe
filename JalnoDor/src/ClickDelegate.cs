namespace JalnoDor
{
    using System;

    /// <summary>
    /// Delegate für Ereignis Klick aus dem Menü.
    /// </summary>
    /// <param name="sender">Der Sender.</param>
    /// <param name="e">Die Ereignisdaten.</param>
    public delegate void ClickDelegate(object sender, EventArgs e);
}
