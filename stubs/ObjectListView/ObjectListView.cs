// Stand-in for BrightIdeasSoftware.ObjectListView (the ObjectListView library cannot be had here): a ListView whose
// rows are made from objects, each cell showing the property its OLVColumn's AspectName names, with alternating row
// colours, a CellOver event, and an in-place text editor on a double-click that raises CellEditFinishing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode
        {
            None = 0,
            DoubleClick = 2
        }

        private readonly List<OLVColumn> _allColumns = new List<OLVColumn>();
        private TextBox _editor;
        private ListViewItem _editedItem;
        private OLVColumn _editedColumn;
        private int _overItemIndex = -1;
        private int _overColumnIndex = -1;

        public event CellEditEventHandler CellEditFinishing;

        public event EventHandler<CellOverEventArgs> CellOver;

        /// <summary>Every column the list knows, shown or not; the shown ones are in Columns.</summary>
        public List<OLVColumn> AllColumns
        {
            get { return this._allColumns; }
        }

        public CellEditActivateMode CellEditActivation { get; set; }

        public bool UseAlternatingBackColors { get; set; }

        public Color AlternateRowBackColor { get; set; }

        /// <summary>Kept only: the sort column is not tinted.</summary>
        public Color SelectedColumnTint { get; set; }

        /// <summary>Kept only: the sort column is not tinted.</summary>
        public bool TintSortColumn { get; set; }

        /// <summary>Kept only: the rows are drawn by the ListView itself.</summary>
        public new bool OwnerDraw { get; set; }

        /// <summary>The index of the one selected row; -1 when none or several are selected.</summary>
        public int SelectedIndex
        {
            get { return this.SelectedIndices.Count == 1 ? this.SelectedIndices[0] : -1; }
        }

        /// <summary>Shows one row per object.</summary>
        public void SetObjects(IEnumerable objects)
        {
            List<object> rows = new List<object>();
            if (objects != null)
            {
                foreach (object rowObject in objects)
                {
                    rows.Add(rowObject);
                }
            }
            this.ShowRows(rows);
        }

        /// <summary>Replaces the items by one per row object.</summary>
        internal void ShowRows(IList<object> rows)
        {
            this.FinishCellEdit(true);
            this.BeginUpdate();
            try
            {
                this.Items.Clear();
                for (int i = 0; i < rows.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = rows[i];
                    for (int column = 1; column < this.Columns.Count; column++)
                    {
                        item.SubItems.Add(string.Empty);
                    }
                    this.RefreshItem(item);
                    if (this.UseAlternatingBackColors && i % 2 == 1)
                    {
                        item.BackColor = this.AlternateRowBackColor;
                    }
                    this.Items.Add(item);
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>Shows the row object's aspects in the item's cells again.</summary>
        private void RefreshItem(ListViewItem item)
        {
            for (int column = 0; column < this.Columns.Count && column < item.SubItems.Count; column++)
            {
                OLVColumn olvColumn = this.Columns[column] as OLVColumn;
                string text = olvColumn == null ? string.Empty : olvColumn.GetStringValue(item.Tag);
                item.SubItems[column].Text = column == 0 ? this.GetRowPrefix(item.Tag) + text : text;
            }
        }

        /// <summary>What stands before the first cell's text (a tree's indent and expand mark).</summary>
        internal virtual string GetRowPrefix(object rowObject)
        {
            return string.Empty;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (this.CellEditActivation == CellEditActivateMode.DoubleClick)
            {
                this.StartCellEdit(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ListViewHitTestInfo hit = this.HitTest(e.Location);
            int itemIndex = hit.Item == null ? -1 : hit.Item.Index;
            int columnIndex = hit.Item == null || hit.SubItem == null ? -1 : hit.Item.SubItems.IndexOf(hit.SubItem);
            if (itemIndex != this._overItemIndex || columnIndex != this._overColumnIndex)
            {
                this._overItemIndex = itemIndex;
                this._overColumnIndex = columnIndex;
                EventHandler<CellOverEventArgs> cellOver = this.CellOver;
                if (cellOver != null)
                {
                    cellOver(this, new CellOverEventArgs());
                }
            }
        }

        private void StartCellEdit(Point location)
        {
            ListViewHitTestInfo hit = this.HitTest(location);
            if (hit.Item == null || hit.SubItem == null)
            {
                return;
            }
            int columnIndex = hit.Item.SubItems.IndexOf(hit.SubItem);
            OLVColumn column = columnIndex >= 0 && columnIndex < this.Columns.Count ? this.Columns[columnIndex] as OLVColumn : null;
            if (column == null || !column.IsEditable)
            {
                return;
            }
            this.FinishCellEdit(true);

            Rectangle bounds = hit.SubItem.Bounds;
            if (columnIndex == 0)
            {
                bounds.Width = column.Width;
            }
            this._editedItem = hit.Item;
            this._editedColumn = column;
            this._editor = new TextBox();
            this._editor.Bounds = bounds;
            this._editor.Text = column.GetStringValue(hit.Item.Tag);
            this._editor.KeyDown += this.Editor_KeyDown;
            this._editor.LostFocus += this.Editor_LostFocus;
            this.Controls.Add(this._editor);
            this._editor.Focus();
            this._editor.SelectAll();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.FinishCellEdit(e.KeyCode == Keys.Escape);
            }
        }

        private void Editor_LostFocus(object sender, EventArgs e)
        {
            this.FinishCellEdit(false);
        }

        /// <summary>
        /// Ends an edit in progress: raises CellEditFinishing (Cancel already true when the user cancelled) and, unless
        /// cancelled, writes the editor's text into the row object and shows the row again.
        /// </summary>
        private void FinishCellEdit(bool cancel)
        {
            TextBox editor = this._editor;
            if (editor == null)
            {
                return;
            }
            this._editor = null;
            editor.LostFocus -= this.Editor_LostFocus;
            bool editorHadFocus = editor.Focused;

            CellEditEventArgs args = new CellEditEventArgs(this._editedColumn, editor, this._editedItem, cancel);
            CellEditEventHandler finishing = this.CellEditFinishing;
            if (finishing != null)
            {
                finishing(this, args);
            }
            if (!args.Cancel)
            {
                args.Column.PutValue(args.ListViewItem.Tag, editor.Text);
                this.RefreshItem(args.ListViewItem);
            }
            this.Controls.Remove(editor);
            editor.Dispose();
            this._editedItem = null;
            this._editedColumn = null;
            if (editorHadFocus)
            {
                this.Focus();
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
