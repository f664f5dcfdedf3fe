// Stand-in for Excel's worksheet and range interop types (Excel cannot run here): a worksheet keeps its cell values
// in memory; a range is a rectangle of its cells, addressed like "A1" or "A1:G12".
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        Range get_Range(object Cell1, object Cell2);

        Workbook Parent { get; }
    }

    public class Worksheet : _Worksheet
    {
        private readonly Dictionary<long, object> _cells = new Dictionary<long, object>();
        private readonly Workbook _parent;

        internal Worksheet(Workbook parent, string name)
        {
            this._parent = parent;
            this.Name = name;
        }

        public string Name { get; set; }

        public Workbook Parent
        {
            get { return this._parent; }
        }

        /// <summary>All cells; index it with [row, column], both from 1.</summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, 1048576, 16384); }
        }

        /// <summary>The rectangle from the first to the last cell holding a value ($A$1 when there is none).</summary>
        public Range UsedRange
        {
            get
            {
                if (this._cells.Count == 0)
                {
                    return new Range(this, 1, 1, 1, 1);
                }
                int firstRow = int.MaxValue, firstColumn = int.MaxValue, lastRow = 0, lastColumn = 0;
                foreach (long key in this._cells.Keys)
                {
                    int row = (int)(key >> 20), column = (int)(key & 0xFFFFF);
                    firstRow = Math.Min(firstRow, row);
                    firstColumn = Math.Min(firstColumn, column);
                    lastRow = Math.Max(lastRow, row);
                    lastColumn = Math.Max(lastColumn, column);
                }
                return new Range(this, firstRow, firstColumn, lastRow, lastColumn);
            }
        }

        /// <summary>The range between two cells, or the one range <paramref name="Cell1"/> names ("A1" or "A1:G12").</summary>
        public Range get_Range(object Cell1, [Optional] object Cell2)
        {
            int[] first = ParseAddress((string)Cell1);
            int[] last = Cell2 is string ? ParseAddress((string)Cell2) : first;
            return new Range(this,
                Math.Min(first[0], last[0]), Math.Min(first[1], last[1]),
                Math.Max(first[2], last[2]), Math.Max(first[3], last[3]));
        }

        internal object GetValue(int row, int column)
        {
            object value;
            this._cells.TryGetValue(Key(row, column), out value);
            return value;
        }

        internal void SetValue(int row, int column, object value)
        {
            if (value == null || (value is string && ((string)value).Length == 0))
            {
                this._cells.Remove(Key(row, column));
            }
            else
            {
                this._cells[Key(row, column)] = value;
            }
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 20) | (uint)column;
        }

        /// <summary>"B3" or "$B$3" gives {3, 2, 3, 2}; "A1:G12" gives {1, 1, 12, 7}.</summary>
        private static int[] ParseAddress(string address)
        {
            string[] parts = address.Replace("$", string.Empty).Split(':');
            int[] first = ParseCell(parts[0]);
            int[] last = parts.Length > 1 ? ParseCell(parts[1]) : first;
            return new int[] { first[0], first[1], last[0], last[1] };
        }

        private static int[] ParseCell(string cell)
        {
            int column = 0, i = 0;
            cell = cell.Trim().ToUpperInvariant();
            while (i < cell.Length && cell[i] >= 'A' && cell[i] <= 'Z')
            {
                column = column * 26 + (cell[i] - 'A' + 1);
                i++;
            }
            int row;
            if (column == 0 || !int.TryParse(cell.Substring(i), out row) || row < 1)
            {
                throw new ArgumentException("Not a cell address: " + cell);
            }
            return new int[] { row, column };
        }
    }

    public class Range
    {
        private enum CountOf
        {
            Cells,
            Rows,
            Columns
        }

        private readonly Worksheet _sheet;
        private readonly CountOf _countOf;

        internal Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
            : this(sheet, firstRow, firstColumn, lastRow, lastColumn, CountOf.Cells)
        {
        }

        private Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn, CountOf countOf)
        {
            this._sheet = sheet;
            this.FirstRow = firstRow;
            this.FirstColumn = firstColumn;
            this.LastRow = lastRow;
            this.LastColumn = lastColumn;
            this._countOf = countOf;
        }

        internal int FirstRow { get; private set; }
        internal int FirstColumn { get; private set; }
        internal int LastRow { get; private set; }
        internal int LastColumn { get; private set; }

        /// <summary>The range's rows (their Count is the number of rows).</summary>
        public Range Rows
        {
            get { return new Range(this._sheet, this.FirstRow, this.FirstColumn, this.LastRow, this.LastColumn, CountOf.Rows); }
        }

        /// <summary>The range's columns (their Count is the number of columns).</summary>
        public Range Columns
        {
            get { return new Range(this._sheet, this.FirstRow, this.FirstColumn, this.LastRow, this.LastColumn, CountOf.Columns); }
        }

        public int Count
        {
            get
            {
                int rows = this.LastRow - this.FirstRow + 1, columns = this.LastColumn - this.FirstColumn + 1;
                return this._countOf == CountOf.Rows ? rows : this._countOf == CountOf.Columns ? columns : rows * columns;
            }
        }

        /// <summary>Set to a 2-D array: fills the range from its top left cell, as far as both reach.</summary>
        public object Value2
        {
            set
            {
                Array values = value as Array;
                if (values == null || values.Rank != 2)
                {
                    throw new ArgumentException("The stand-in sets a range's values from a 2-D array only.");
                }
                int rows = Math.Min(values.GetLength(0), this.LastRow - this.FirstRow + 1);
                int columns = Math.Min(values.GetLength(1), this.LastColumn - this.FirstColumn + 1);
                for (int row = 0; row < rows; row++)
                {
                    for (int column = 0; column < columns; column++)
                    {
                        this._sheet.SetValue(this.FirstRow + row, this.FirstColumn + column,
                            values.GetValue(values.GetLowerBound(0) + row, values.GetLowerBound(1) + column));
                    }
                }
            }
        }

        /// <summary>Sets the value of the cell at [row, column], counted from the range's top left cell (both from 1).</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                this._sheet.SetValue(this.FirstRow + Convert.ToInt32(RowIndex) - 1, this.FirstColumn + Convert.ToInt32(ColumnIndex) - 1, value);
            }
        }

        /// <summary>The range's values row by row, for a chart series.</summary>
        internal IEnumerable<object> CellValues()
        {
            for (int row = this.FirstRow; row <= this.LastRow; row++)
            {
                for (int column = this.FirstColumn; column <= this.LastColumn; column++)
                {
                    yield return this._sheet.GetValue(row, column);
                }
            }
        }
    }
}
