using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxraRen.Components
{
    /// <summary>
    /// A combo box whose bound items are grouped by the property named in <see cref="GroupMember"/>: the items of one
    /// group stand together (groups in the order they first appear) and the drop-down shows each group's name as a
    /// header above its first item. The items stay the bound objects, so SelectedItem returns them.
    /// </summary>
    public class GroupedComboBox : ComboBox
    {
        private object _dataSource;
        private string _groupMember = string.Empty;
        private PropertyDescriptor _groupProperty;

        public GroupedComboBox()
        {
            base.DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>Name of the item property whose value groups the items.</summary>
        [DefaultValue("")]
        public string GroupMember
        {
            get { return _groupMember; }
            set
            {
                _groupMember = value ?? string.Empty;
                SyncInternalDataSource();
            }
        }

        /// <summary>The list the items come from; bound in group order.</summary>
        [DefaultValue(null)]
        public new object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                SyncInternalDataSource();
            }
        }

        /// <summary>Binds a copy of the data source ordered by group (stable within a group).</summary>
        private void SyncInternalDataSource()
        {
            if (_dataSource == null)
            {
                _groupProperty = null;
                base.DataSource = null;
                return;
            }
            IEnumerable source = ListBindingHelper.GetList(_dataSource) as IEnumerable;
            Type itemType = ListBindingHelper.GetListItemType(_dataSource);
            _groupProperty = string.IsNullOrEmpty(_groupMember) ? null
                : ListBindingHelper.GetListItemProperties(_dataSource).Find(_groupMember, true);
            IList grouped = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (object item in source.Cast<object>().GroupBy(GetGroupText).SelectMany(g => g))
                grouped.Add(item);
            base.DataSource = grouped;
        }

        private string GetGroupText(object item)
        {
            if (_groupProperty == null || item == null)
                return string.Empty;
            return Convert.ToString(_groupProperty.GetValue(item));
        }

        /// <summary>True where the item at the index opens a new group (it gets the group header).</summary>
        private bool IsGroupStart(int index)
        {
            if (_groupProperty == null || index < 0 || index >= Items.Count)
                return false;
            return index == 0 || GetGroupText(Items[index]) != GetGroupText(Items[index - 1]);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            e.ItemHeight = IsGroupStart(e.Index) ? ItemHeight * 2 : ItemHeight;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                e.DrawBackground();
                return;
            }
            object item = Items[e.Index];
            Rectangle itemBounds = e.Bounds;
            bool inDropDown = (e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit;
            if (inDropDown && IsGroupStart(e.Index))
            {
                Rectangle headerBounds = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height / 2);
                itemBounds = new Rectangle(e.Bounds.X, headerBounds.Bottom, e.Bounds.Width, e.Bounds.Height - headerBounds.Height);
                using (Brush back = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(back, headerBounds);
                using (Font bold = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, GetGroupText(item), bold, headerBounds, ForeColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
                e.Graphics.FillRectangle(back, itemBounds);
            if (inDropDown && _groupProperty != null)
                itemBounds = new Rectangle(itemBounds.X + 10, itemBounds.Y, Math.Max(0, itemBounds.Width - 10), itemBounds.Height);
            TextRenderer.DrawText(e.Graphics, GetItemText(item), Font, itemBounds,
                selected ? SystemColors.HighlightText : ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
                e.DrawFocusRectangle();
        }
    }
}
