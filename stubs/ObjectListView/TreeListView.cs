// Stand-in for BrightIdeasSoftware.TreeListView (the ObjectListView library cannot be had here): an ObjectListView
// showing a tree: the roots, and under each expanded row the children its ChildrenGetter gives, indented in the first
// column with a "+"/"-" mark on rows that can expand. A double-click on a row expands or collapses it.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class TreeListView : ObjectListView
    {
        public delegate bool CanExpandGetterDelegate(object model);

        public delegate IEnumerable ChildrenGetterDelegate(object model);

        private IEnumerable _roots = new ArrayList();
        private readonly List<object> _expanded = new List<object>();
        private readonly Dictionary<object, int> _levels = new Dictionary<object, int>();

        public CanExpandGetterDelegate CanExpandGetter { get; set; }

        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        /// <summary>Kept only: the rows are real items, not a virtual list.</summary>
        public new bool VirtualMode { get; set; }

        /// <summary>The top-level objects; setting them shows them collapsed.</summary>
        public IEnumerable Roots
        {
            get { return this._roots; }
            set
            {
                this._roots = value ?? new ArrayList();
                this._expanded.Clear();
                this.ShowTree();
            }
        }

        public void ExpandAll()
        {
            this._expanded.Clear();
            this.ExpandBranch(this._roots);
            this.ShowTree();
        }

        public void CollapseAll()
        {
            this._expanded.Clear();
            this.ShowTree();
        }

        private void ExpandBranch(IEnumerable models)
        {
            foreach (object model in models)
            {
                if (this.CanExpand(model))
                {
                    this._expanded.Add(model);
                    this.ExpandBranch(this.GetChildren(model));
                }
            }
        }

        private bool CanExpand(object model)
        {
            return this.CanExpandGetter != null && this.ChildrenGetter != null && this.CanExpandGetter(model);
        }

        private IEnumerable GetChildren(object model)
        {
            return this.ChildrenGetter(model) ?? new ArrayList();
        }

        private void ShowTree()
        {
            List<object> rows = new List<object>();
            this._levels.Clear();
            this.AddRows(rows, this._roots, 0);
            this.ShowRows(rows);
        }

        private void AddRows(List<object> rows, IEnumerable models, int level)
        {
            foreach (object model in models)
            {
                rows.Add(model);
                this._levels[model] = level;
                if (this._expanded.Contains(model))
                {
                    this.AddRows(rows, this.GetChildren(model), level + 1);
                }
            }
        }

        internal override string GetRowPrefix(object rowObject)
        {
            int level;
            this._levels.TryGetValue(rowObject, out level);
            string mark = !this.CanExpand(rowObject) ? "   " : this._expanded.Contains(rowObject) ? "-  " : "+  ";
            // The indent and the expand mark are plain text put before the row's first column. The
            // library's TreeListView instead draws the indent and an expand glyph with its tree
            // renderer.
            return new string(' ', 4 * level) + mark;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ListViewItem item = this.GetItemAt(e.X, e.Y);
            if (item != null && this.CellEditActivation == CellEditActivateMode.None && this.CanExpand(item.Tag))
            {
                if (!this._expanded.Remove(item.Tag))
                {
                    this._expanded.Add(item.Tag);
                }
                this.ShowTree();
            }
        }
    }
}
