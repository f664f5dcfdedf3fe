// Stand-in for the event types of the BrightIdeasSoftware ObjectListView library (which cannot be had here):
// the cell edit event and the pointer-over-a-cell event.
using System;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class CellEditEventArgs : EventArgs
    {
        internal CellEditEventArgs(OLVColumn column, Control control, ListViewItem item, bool cancel)
        {
            this.Column = column;
            this.Control = control;
            this.ListViewItem = item;
            this.Cancel = cancel;
        }

        /// <summary>True when the user cancelled the edit; a handler sets it to refuse the new value.</summary>
        public bool Cancel { get; set; }

        /// <summary>The editor; its Text is the new value.</summary>
        public Control Control { get; private set; }

        /// <summary>The row being edited.</summary>
        public ListViewItem ListViewItem { get; private set; }

        internal OLVColumn Column { get; private set; }
    }

    /// <summary>Raised when the pointer moves onto another cell.</summary>
    public class CellOverEventArgs : EventArgs
    {
    }
}
