using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace ConfigViewPT.Components
{
    /// <summary>
    /// Draws the transfer line of an analogue output: input (X) against output (Y) through the
    /// break points, inside the limits MinLimit..MaxLimit. The nominal input ends are marked in
    /// NominalColor, the nominal and user break points (the virtual break points) as small squares,
    /// and a live reading (RealTimePoint) as a dot, or for remote control as a horizontal line at the
    /// output value.
    /// </summary>
    public class BreakPointGraph : UserControl
    {
        private const int AxisMargin = 34;
        private const float Unset = -3.402823E+38F;

        private Color _graphBackColor = SystemColors.Control;
        private Color _legendBackColor = SystemColors.Control;
        private Color _lineColor = Color.Red;
        private Color _nominalColor = Color.Green;
        private Color _scaleColor = Color.Black;
        private List<PointF> _points = new List<PointF>();
        private PointF _minLimit = new PointF(0, 0);
        private PointF _maxLimit = new PointF(1, 1);
        private int _pointCount = 9;
        private bool _isLegendVisible = true;
        private Point _mousePosition = new Point(-1, -1);

        public BreakPointGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            NegativeScaleFactor = Unset;
            PositiveScaleFactor = Unset;
            XLabel = "";
            YLabel = "";
        }

        #region Appearance

        public Color GraphBackColor { get { return _graphBackColor; } set { _graphBackColor = value; Invalidate(); } }
        public Color LegendBackColor { get { return _legendBackColor; } set { _legendBackColor = value; Invalidate(); } }
        public Color LineColor { get { return _lineColor; } set { _lineColor = value; Invalidate(); } }
        public Color NominalColor { get { return _nominalColor; } set { _nominalColor = value; Invalidate(); } }
        public Color ScaleColor { get { return _scaleColor; } set { _scaleColor = value; Invalidate(); } }

        /// <summary>Labels the middle of each axis as well as its ends.</summary>
        public bool DrawMiddleScale { get; set; }

        /// <summary>Shows the legend (line, nominal range, scale factors) in the upper left corner.</summary>
        public bool IsLegendVisible { get { return _isLegendVisible; } set { _isLegendVisible = value; Invalidate(); } }

        /// <summary>Shows the live reading RealTimePoint.</summary>
        public bool IsReadingLabelVisible { get; set; }

        /// <summary>The output is remote controlled: the reading is an output value only.</summary>
        public bool IsRemoteControl { get; set; }

        /// <summary>Shows the input and output under the mouse pointer.</summary>
        public bool MousePositionLabelVisiblity { get; set; }

        /// <summary>Width of the control.</summary>
        public int ComponentWidth { get { return Width; } set { Width = value; } }

        /// <summary>Height of the control.</summary>
        public int ComponentHeight { get { return Height; } set { Height = value; } }

        /// <summary>Largest width of the drawing area (0: as wide as the control allows).</summary>
        public int GraphWidth { get; set; }

        /// <summary>Largest height of the drawing area (0: as high as the control allows).</summary>
        public int GraphHeight { get; set; }

        /// <summary>Width of the group box around the graph.</summary>
        public int GraphGrpBoxWidth { get; set; }

        /// <summary>Number of scale marks on each axis.</summary>
        public int PointCount { get { return _pointCount; } set { _pointCount = Math.Max(2, value); } }

        public string XLabel { get; set; }
        public string YLabel { get; set; }

        #endregion

        #region Data

        public GraphQudrantsToDisplay GraphQuadrant { get; set; }

        /// <summary>The points of the line, sorted by input.</summary>
        public List<PointF> Points
        {
            get { return _points; }
            set { _points = value ?? new List<PointF>(); }
        }

        /// <summary>Lower left corner of the drawn area.</summary>
        public PointF MinLimit { get { return _minLimit; } set { _minLimit = value; } }

        /// <summary>Upper right corner of the drawn area.</summary>
        public PointF MaxLimit { get { return _maxLimit; } set { _maxLimit = value; } }

        /// <summary>Upper right corner of the range without the over range.</summary>
        public PointF MaxLimitWithoutRange { get; set; }

        /// <summary>Input ends of the range without over and under range.</summary>
        public float MinLimitXWithoutRange { get; set; }
        public float MaxLimitXWithoutRange { get; set; }

        /// <summary>X: the nominal input ends; Y: the output span the nominal lines are drawn over.</summary>
        public PointF MinNominalLimit { get; set; }
        public PointF MaxNominalLimit { get; set; }

        /// <summary>Over and under range in percent of the last segment, shown in the legend.</summary>
        public int OverRangeMultiplier { get; set; }
        public int UnderRangeMultiplier { get; set; }

        /// <summary>Scale factors of the input ends, shown in the legend when set.</summary>
        public float NegativeScaleFactor { get; set; }
        public float PositiveScaleFactor { get; set; }

        /// <summary>The nominal ends, or the user break point where it lies beyond them.</summary>
        public BreakPoint VirualBreakPointMin { get; set; }
        public BreakPoint VirualBreakPointMax { get; set; }

        /// <summary>The live reading (input, output).</summary>
        public PointF RealTimePoint { get; set; }

        #endregion

        /// <summary>Draws the graph again with the values set.</summary>
        public void ReDraw()
        {
            Invalidate();
            Update();
        }

        /// <summary>The drawing area inside the control, leaving room for the scale texts.</summary>
        private Rectangle PlotArea()
        {
            int width = ClientSize.Width - 2 * AxisMargin;
            int height = ClientSize.Height - 2 * AxisMargin;
            if (GraphWidth > 0) width = Math.Min(width, GraphWidth - AxisMargin);
            if (GraphHeight > 0) height = Math.Min(height, GraphHeight - AxisMargin);
            return new Rectangle(AxisMargin + 10, AxisMargin / 2, Math.Max(width, 10), Math.Max(height, 10));
        }

        private static void Span(float min, float max, out float low, out float high)
        {
            low = Math.Min(min, max);
            high = Math.Max(min, max);
            if (high - low < 1e-9f)
            {
                float pad = Math.Abs(high) > 0 ? Math.Abs(high) * 0.1f : 1f;
                low -= pad;
                high += pad;
            }
        }

        /// <summary>Maps an input/output pair to a pixel of the drawing area.</summary>
        internal PointF ToPixel(PointF value)
        {
            Rectangle area = PlotArea();
            float xLow, xHigh, yLow, yHigh;
            Span(_minLimit.X, _maxLimit.X, out xLow, out xHigh);
            Span(_minLimit.Y, _maxLimit.Y, out yLow, out yHigh);
            float x = area.Left + (value.X - xLow) / (xHigh - xLow) * area.Width;
            float y = area.Bottom - (value.Y - yLow) / (yHigh - yLow) * area.Height;
            return new PointF(x, y);
        }

        private PointF ToValue(Point pixel)
        {
            Rectangle area = PlotArea();
            float xLow, xHigh, yLow, yHigh;
            Span(_minLimit.X, _maxLimit.X, out xLow, out xHigh);
            Span(_minLimit.Y, _maxLimit.Y, out yLow, out yHigh);
            return new PointF(xLow + (pixel.X - area.Left) * (xHigh - xLow) / area.Width,
                              yLow + (area.Bottom - pixel.Y) * (yHigh - yLow) / area.Height);
        }

        private static string Format(float value)
        {
            return Math.Round(value, 3).ToString(CultureInfo.CurrentCulture);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(_graphBackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle area = PlotArea();
            float xLow, xHigh, yLow, yHigh;
            Span(_minLimit.X, _maxLimit.X, out xLow, out xHigh);
            Span(_minLimit.Y, _maxLimit.Y, out yLow, out yHigh);

            using (Pen scalePen = new Pen(_scaleColor))
            using (Pen gridPen = new Pen(Color.FromArgb(60, _scaleColor)) { DashStyle = DashStyle.Dot })
            using (Brush scaleBrush = new SolidBrush(_scaleColor))
            {
                // Grid and scale marks.
                for (int i = 0; i < _pointCount; i++)
                {
                    float x = area.Left + area.Width * i / (float)(_pointCount - 1);
                    float y = area.Top + area.Height * i / (float)(_pointCount - 1);
                    g.DrawLine(gridPen, x, area.Top, x, area.Bottom);
                    g.DrawLine(gridPen, area.Left, y, area.Right, y);
                }
                g.DrawRectangle(gridPen, area);

                // Axes through the origin when it lies in the drawn area, else along the edges.
                PointF origin = ToPixel(new PointF(Clamp(0, xLow, xHigh), Clamp(0, yLow, yHigh)));
                g.DrawLine(scalePen, area.Left, origin.Y, area.Right, origin.Y);
                g.DrawLine(scalePen, origin.X, area.Top, origin.X, area.Bottom);

                // Scale texts: the ends, and the middle when asked for.
                List<float> xMarks = new List<float> { xLow, xHigh };
                List<float> yMarks = new List<float> { yLow, yHigh };
                if (DrawMiddleScale)
                {
                    xMarks.Add((xLow + xHigh) / 2);
                    yMarks.Add((yLow + yHigh) / 2);
                }
                foreach (float value in xMarks)
                {
                    PointF p = ToPixel(new PointF(value, yLow));
                    string text = Format(value);
                    SizeF size = g.MeasureString(text, Font);
                    g.DrawString(text, Font, scaleBrush, p.X - size.Width / 2, area.Bottom + 2);
                }
                foreach (float value in yMarks)
                {
                    PointF p = ToPixel(new PointF(xLow, value));
                    string text = Format(value);
                    SizeF size = g.MeasureString(text, Font);
                    g.DrawString(text, Font, scaleBrush, area.Left - size.Width - 2, p.Y - size.Height / 2);
                }
                g.DrawString(XLabel ?? "", Font, scaleBrush, area.Right - g.MeasureString(XLabel ?? "", Font).Width, area.Bottom + 16);
                g.DrawString(YLabel ?? "", Font, scaleBrush, 2, 2);
            }

            // Nominal input ends.
            using (Pen nominalPen = new Pen(_nominalColor) { DashStyle = DashStyle.Dash })
            {
                foreach (PointF nominal in new[] { MinNominalLimit, MaxNominalLimit })
                {
                    if (nominal.X >= xLow && nominal.X <= xHigh)
                    {
                        PointF top = ToPixel(new PointF(nominal.X, yHigh));
                        PointF bottom = ToPixel(new PointF(nominal.X, yLow));
                        g.DrawLine(nominalPen, top, bottom);
                    }
                }
            }

            // The transfer line through the break points.
            if (_points.Count > 1)
            {
                List<PointF> pixels = new List<PointF>();
                foreach (PointF p in _points)
                {
                    pixels.Add(ToPixel(p));
                }
                g.SetClip(area);
                using (Pen linePen = new Pen(_lineColor, 2))
                {
                    g.DrawLines(linePen, pixels.ToArray());
                }
                g.ResetClip();
            }

            // The virtual break points.
            using (Brush nominalBrush = new SolidBrush(_nominalColor))
            {
                foreach (BreakPoint bp in new[] { VirualBreakPointMin, VirualBreakPointMax })
                {
                    if (bp != null && bp.X > Unset)
                    {
                        PointF p = ToPixel(bp);
                        g.FillRectangle(nominalBrush, p.X - 3, p.Y - 3, 6, 6);
                    }
                }
            }

            // The live reading.
            if (IsReadingLabelVisible)
            {
                using (Pen readingPen = new Pen(Color.Blue, 2))
                using (Brush readingBrush = new SolidBrush(Color.Blue))
                {
                    if (IsRemoteControl)
                    {
                        PointF p = ToPixel(new PointF(xLow, RealTimePoint.Y));
                        g.DrawLine(readingPen, area.Left, p.Y, area.Right, p.Y);
                    }
                    else
                    {
                        PointF p = ToPixel(RealTimePoint);
                        g.FillEllipse(readingBrush, p.X - 4, p.Y - 4, 8, 8);
                    }
                }
            }

            if (_isLegendVisible)
            {
                DrawLegend(g, area);
            }

            if (MousePositionLabelVisiblity && area.Contains(_mousePosition))
            {
                PointF value = ToValue(_mousePosition);
                using (Brush scaleBrush = new SolidBrush(_scaleColor))
                {
                    g.DrawString("(" + Format(value.X) + "; " + Format(value.Y) + ")", Font, scaleBrush, _mousePosition.X + 8, _mousePosition.Y - 16);
                }
            }
        }

        private void DrawLegend(Graphics g, Rectangle area)
        {
            List<string> lines = new List<string>();
            if (OverRangeMultiplier > 0) lines.Add("+" + OverRangeMultiplier + " %");
            if (UnderRangeMultiplier > 0) lines.Add("-" + UnderRangeMultiplier + " %");
            if (PositiveScaleFactor > Unset) lines.Add("k+ " + Format(PositiveScaleFactor));
            if (NegativeScaleFactor > Unset) lines.Add("k- " + Format(NegativeScaleFactor));
            if (lines.Count == 0)
            {
                return;
            }
            string text = string.Join(Environment.NewLine, lines.ToArray());
            SizeF size = g.MeasureString(text, Font);
            RectangleF box = new RectangleF(area.Left + 4, area.Top + 4, size.Width + 4, size.Height + 4);
            using (Brush back = new SolidBrush(_legendBackColor))
            using (Brush fore = new SolidBrush(_scaleColor))
            using (Pen border = new Pen(_scaleColor))
            {
                g.FillRectangle(back, box);
                g.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);
                g.DrawString(text, Font, fore, box.X + 2, box.Y + 2);
            }
        }

        private static float Clamp(float value, float low, float high)
        {
            return Math.Max(low, Math.Min(high, value));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (MousePositionLabelVisiblity)
            {
                _mousePosition = e.Location;
                Invalidate();
            }
        }
    }
}
