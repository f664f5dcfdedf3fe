// Stand-in for BrightIdeasSoftware.OLVColumn (the ObjectListView library cannot be had here): a list view column whose
// cells show the property named by AspectName of each row's object, read and written by reflection.
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn()
        {
            this.IsEditable = true;
        }

        /// <summary>The name of the property of the row object that this column shows.</summary>
        public string AspectName { get; set; }

        /// <summary>Whether the user may edit this column's cells (when the list allows cell editing).</summary>
        public bool IsEditable { get; set; }

        internal string GetStringValue(object rowObject)
        {
            PropertyInfo property = this.GetProperty(rowObject);
            if (property == null || !property.CanRead)
            {
                return string.Empty;
            }
            object value = property.GetValue(rowObject, null);
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>Writes the edited text into the aspect when it has a setter; a text that does not convert to the
        /// aspect's type leaves the object as it was.</summary>
        internal void PutValue(object rowObject, string text)
        {
            PropertyInfo property = this.GetProperty(rowObject);
            if (property == null || !property.CanWrite)
            {
                return;
            }
            try
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value = type == typeof(string) || type == typeof(object) ? text : Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
                property.SetValue(rowObject, value, null);
            }
            catch (FormatException)
            {
            }
            catch (InvalidCastException)
            {
            }
            catch (OverflowException)
            {
            }
        }

        private PropertyInfo GetProperty(object rowObject)
        {
            if (rowObject == null || string.IsNullOrEmpty(this.AspectName))
            {
                return null;
            }
            return rowObject.GetType().GetProperty(this.AspectName, BindingFlags.Public | BindingFlags.Instance);
        }
    }
}
