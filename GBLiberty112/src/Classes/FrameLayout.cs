/*
 * Creates WinForms controls in code for the configuration pages, adds each one to the parent it is
 * given and returns it so the caller can keep a field for it. The navigation method rearranges the
 * base frame's bottom panel, the Add methods place groups and labelled inputs at fixed pixel
 * positions, and TextColumn and CheckColumn build the columns that AddGrid and the calendar tables
 * use. Callers pass coordinates relative to the parent, and a label placed at the same y as its
 * input is lowered three pixels so the two line up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GBLiberty112.Classes
{
    /// <summary>
    /// Builds the controls the configuration pages share: the Previous/Next buttons of the bottom
    /// panel and the labelled value, choice and grid controls of a page, at fixed positions.
    /// </summary>
    internal static class FrameLayout
    {
        /// <summary>
        /// Hides the base frame's Apply and Read buttons and puts Previous and Next in their place.
        /// </summary>
        public static void AddNavigationButtons(Button applyBtn, Button readBtn, Panel bottomPanel, Button previousBtn, Button nextBtn, EventHandler previous, EventHandler next)
        {
            // The two buttons are only hidden; they stay in the panel.
            applyBtn.Visible = false;
            readBtn.Visible = false;

            previousBtn.Location = new Point(15, 6);
            previousBtn.Name = "previousBtn";
            previousBtn.Size = new Size(75, 23);
            previousBtn.TabIndex = 9;
            previousBtn.Text = "&Previous";
            previousBtn.UseVisualStyleBackColor = true;
            // Handlers are attached with +=, so calling this twice for the same buttons would run
            // each handler twice.
            previousBtn.Click += previous;

            nextBtn.Location = new Point(96, 6);
            nextBtn.Name = "nextBtn";
            nextBtn.Size = new Size(75, 23);
            nextBtn.TabIndex = 10;
            nextBtn.Text = "&Next";
            nextBtn.UseVisualStyleBackColor = true;
            nextBtn.Click += next;

            bottomPanel.Controls.Add(previousBtn);
            bottomPanel.Controls.Add(nextBtn);
            // Setting index 0 moves a control to the front of the panel's z-order; after both
            // calls Previous is first and Next second.
            bottomPanel.Controls.SetChildIndex(nextBtn, 0);
            bottomPanel.Controls.SetChildIndex(previousBtn, 0);
        }

        public static GroupBox AddGroup(Control parent, string name, string text, int top, int height)
        {
            GroupBox group = new GroupBox();
            group.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            group.Location = new Point(3, top);
            group.Name = name;
            group.Size = new Size(570, height);
            group.TabStop = false;
            group.Text = text;
            parent.Controls.Add(group);
            return group;
        }

        public static Label AddLabel(Control parent, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            // The 3-pixel drop lines up the label's text with a text box, combo or numeric control
            // placed at the same y.
            label.Location = new Point(x, y + 3);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// A small blue hint such as "( Min : 0 , Max : 100.00 )" beside a value.
        /// </summary>
        public static Label AddTip(Control parent, string text, int x, int y)
        {
            Label label = AddLabel(parent, text, x, y);
            // Replaces the default font and colour of the label that AddLabel made.
            label.Font = new Font("Microsoft Sans Serif", 7F);
            label.ForeColor = Color.Blue;
            return label;
        }

        public static NumericUpDown AddNumeric(Control parent, string name, int x, int y, int decimalPlaces, decimal minimum, decimal maximum, EventHandler valueChanged)
        {
            NumericUpDown value = new NumericUpDown();
            value.DecimalPlaces = decimalPlaces;
            // The arrows step by one unit of the last shown decimal, so 4 places give an increment
            // of 0.0001 and 0 places give 1.
            value.Increment = decimalPlaces == 0 ? 1 : (decimal)Math.Pow(10, -decimalPlaces);
            value.Minimum = minimum;
            value.Maximum = maximum;
            value.Location = new Point(x, y);
            value.Name = name;
            value.Size = new Size(150, 20);
            // A null handler is allowed, for inputs that need no change notification.
            if (valueChanged != null)
            {
                value.ValueChanged += valueChanged;
            }
            parent.Controls.Add(value);
            return value;
        }

        public static ComboBox AddCombo(Control parent, string name, int x, int y, int width)
        {
            ComboBox combo = new ComboBox();
            // DropDownList lets the user pick only listed items and never type free text.
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.FormattingEnabled = true;
            combo.Location = new Point(x, y);
            combo.Name = name;
            combo.Size = new Size(width, 21);
            parent.Controls.Add(combo);
            return combo;
        }

        public static TextBox AddText(Control parent, string name, int x, int y, int width, int maxLength)
        {
            TextBox text = new TextBox();
            text.Location = new Point(x, y);
            // MaxLength limits only what the user types; text set from code is not cut to it.
            text.MaxLength = maxLength;
            text.Name = name;
            text.Size = new Size(width, 20);
            parent.Controls.Add(text);
            return text;
        }

        public static CheckBox AddCheck(Control parent, string name, string text, int x, int y)
        {
            CheckBox check = new CheckBox();
            check.AutoSize = true;
            check.Location = new Point(x, y);
            check.Name = name;
            check.Text = text;
            check.UseVisualStyleBackColor = true;
            parent.Controls.Add(check);
            return check;
        }

        /// <summary>
        /// An editable grid: rows are added on the new-row line and removed with the Delete key.
        /// </summary>
        public static DataGridView AddGrid(Control parent, string name, int x, int y, int width, int height, params DataGridViewColumn[] columns)
        {
            DataGridView grid = new DataGridView();
            // This adds the extra new-row line that the calendar Read methods skip through
            // IsNewRow.
            grid.AllowUserToAddRows = true;
            grid.AllowUserToDeleteRows = true;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Fill shares the grid's width among the columns instead of sizing each column to its
            // content.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Location = new Point(x, y);
            grid.Name = name;
            grid.RowHeadersWidth = 24;
            grid.Size = new Size(width, height);
            grid.Columns.AddRange(columns);
            parent.Controls.Add(grid);
            return grid;
        }

        public static DataGridViewTextBoxColumn TextColumn(string name, string header)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.HeaderText = header;
            // Sorting is off, so the row order, which the Read methods report as row numbers,
            // stays as the user entered it.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }

        public static DataGridViewCheckBoxColumn CheckColumn(string name, string header)
        {
            DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
            column.Name = name;
            column.HeaderText = header;
            // Explicit bool values make a ticked cell hold true, which Convert.ToBoolean reads
            // directly.
            column.FalseValue = false;
            column.TrueValue = true;
            return column;
        }
    }
}
