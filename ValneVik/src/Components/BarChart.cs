using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValneVik.Components
{
    /// <summary>
    /// A bar chart of pixel heights, drawn left to right from the bottom of the chart area, with
    /// scale labels on the left at fractions of the chart height (0 = top, 1 = bottom).
    /// </summary>
    public class BarChart : Control
    {
        private const int LabelWidth = 40;
        private const int Margin = 8;

        private readonly List<int> _bars = new List<int>();
        private readonly List<KeyValuePair<string, float>> _labels = new List<KeyValuePair<string, float>>();

        public BarChart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            ForeColor = Color.Black;
        }

        /// <summary>
        /// Removes all bars.
        /// </summary>
        public void Clear()
        {
            _bars.Clear();
        }

        /// <summary>
        /// Adds a bar of the given height in pixels; heights above the chart are cut at its top.
        /// </summary>
        public void AddBar(int height)
        {
            _bars.Add(height);
        }

        public void ClearLabels()
        {
            _labels.Clear();
        }

        /// <summary>
        /// Adds a scale label at a fraction of the chart height, 0 at the top and 1 at the bottom.
        /// </summary>
        public void AddLabel(string text, float position)
        {
            _labels.Add(new KeyValuePair<string, float>(text, position));
        }

        /// <summary>
        /// The height in pixels a full-scale bar has.
        /// </summary>
        public float GetChartHeight()
        {
            return ChartArea.Height;
        }

        private Rectangle ChartArea
        {
            get
            {
                return new Rectangle(LabelWidth, Margin, System.Math.Max(0, Width - LabelWidth - Margin), System.Math.Max(0, Height - 2 * Margin));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = ChartArea;
            Graphics g = e.Graphics;

            using (Pen axisPen = new Pen(ForeColor))
            using (Pen gridPen = new Pen(Color.LightGray))
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                foreach (KeyValuePair<string, float> label in _labels)
                {
                    int y = area.Top + (int)(label.Value * area.Height);
                    g.DrawLine(gridPen, area.Left, y, area.Right, y);
                    SizeF size = g.MeasureString(label.Key, Font);
                    g.DrawString(label.Key, Font, textBrush, area.Left - size.Width - 2, y - size.Height / 2);
                }
                g.DrawLine(axisPen, area.Left, area.Top, area.Left, area.Bottom);
                g.DrawLine(axisPen, area.Left, area.Bottom, area.Right, area.Bottom);
            }

            if (_bars.Count == 0 || area.Width == 0)
            {
                return;
            }
            float slot = (float)area.Width / _bars.Count;
            using (Brush barBrush = new SolidBrush(Color.SteelBlue))
            {
                for (int i = 0; i < _bars.Count; i++)
                {
                    int height = System.Math.Max(0, System.Math.Min(_bars[i], area.Height));
                    float x = area.Left + i * slot + slot * 0.15f;
                    g.FillRectangle(barBrush, x, area.Bottom - height, slot * 0.7f, height);
                }
            }
        }
    }
}
