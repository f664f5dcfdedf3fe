/*
 * Draws a break-point curve in a WinForms user control: a list of data points is plotted inside
 * graphPanel as a polyline with flat extensions past both ends, together with a dashed nominal
 * line, optional axes with scale labels, and a legend in legendPanel. Data coordinates are mapped
 * to panel pixels through _frameRect and the two per-pixel multipliers. CalculateGraphMetrics
 * rebuilds these at the start of every graphPanel paint, so every drawing helper runs after it.
 * Most property setters only store a value and invalidate, and OnPaint passes each repaint of the
 * control on to graphPanel. Mouse movement over the panel maps the pixel back to data space and
 * interpolates the curve to show x and y(x) in a label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evnevio.EvviFen.Configuration;

namespace ValneVik.Components
{
    public partial class BreakPointGraph : UserControl
    {
        #region Constants
        /// <summary>
        /// Margin in pixels between graphPanel's edges and the plotting frame on every side. The
        /// axes and arrows also reach this far past the frame, and half of it (17, by integer
        /// division) sets how far the curve and nominal lines reach past the frame.
        /// </summary>
        private static int PANEL_BORDER_WIDTH = 35;
        #endregion

        #region Class Variables
        /// <summary>
        /// Data units per horizontal pixel, (maxX - minX) / frame width, rebuilt by
        /// CalculateGraphMetrics. Conversions divide by it to go from data to pixels and multiply
        /// by it to go back. Limits 0..100 over a 230-pixel frame give about 0.435.
        /// </summary>
        private double _xMultiplier = 1;

        /// <summary>
        /// Same idea vertically: (maxY - minY) / frame height. Limits 0..20 over a 130-pixel frame
        /// give about 0.154.
        /// </summary>
        private double _yMultiplier = 1;

        private Color _lineColor = Color.Red;
        private Color _nominalColor = Color.Green;
        private Color _scaleColor = Color.Black;

        /// <summary>
        /// Bottom-left and top-right frame corners in panel pixels, used to place X labels and the
        /// unit labels. CalculateLegendMetrics also writes them with legend coordinates, so
        /// CalculateGraphMetrics must run again before graph drawing reads them, which
        /// graphPanel_Paint does.
        /// </summary>
        private Point _minPoint;
        private Point _maxPoint;

        /// <summary>
        /// Plotting area inside graphPanel, inset PANEL_BORDER_WIDTH on each side; a 300 x 200
        /// panel gives (35, 35, 230, 130).
        /// </summary>
        private Rectangle _frameRect;
        private Rectangle _legendRect;

        /// <summary>
        /// The nominal limits place the dashed nominal line. The plain limits define the data range
        /// mapped onto the frame, 0..100 on X and 0..20 on Y by default.
        /// </summary>
        private PointF _minNominalLimit = new PointF(0.0f, 0.0f);
        private PointF _minLimit = new PointF(0.0f, 0.0f);

        private PointF _maxNominalLimit = new PointF(100f, 20f);
        private PointF _maxLimit = new PointF(100f, 20f);

        /// <summary>
        /// Upper bound on how many points AddPoint accepts; assigning a list through Points does
        /// not check it.
        /// </summary>
        private int _pointCount = 9;

        private string _xLabel = string.Empty;
        private string _yLabel = string.Empty;

        /// <summary>
        /// Curve points in data units. Interpolation in GetLivePointOnGraph and the line order in
        /// DrawGraphLines expect them ordered by X. AddPoint keeps that order, but a list assigned
        /// through Points is used as given.
        /// </summary>
        private List<PointF> _points = new List<PointF>();

        /// <summary>
        /// When false, DrawGraphScale draws nothing, so the axes, ticks, arrows and all scale and
        /// unit labels depend on this flag.
        /// </summary>
        private bool _drawMiddleScale;

        /// <summary>
        /// Selects which axis halves, ticks, arrows and labels DrawGraphScale draws; any value
        /// without its own case falls through to the full-axes drawing.
        /// </summary>
        private GraphQudrantsToDisplay _graphQuadrant;

        private int _overRangeMultiplier;
        private int _underRangeMultiplier;

        private IContainer components;
        /// <summary>
        /// Receives the interpolated cursor position text from graphPanel_MouseMove.
        /// </summary>
        private Label mousePositionLabel;
        /// <summary>
        /// Drawing surface for the curve; every pixel coordinate computed in this class is relative
        /// to this panel.
        /// </summary>
        private Panel graphPanel;

        private Panel legendPanel;
        private Label nominalCurveLbl;
        private Label outputCurveLbl;
        private GroupBox graphGB;
        private float _positiveScaleFactor = float.MinValue;
        private float _negativeScaleFactor = float.MinValue;
        /// <summary>
        /// Two extra points drawn as circles by DrawVirtualGraphPoints but not joined into the
        /// curve; setting either to null hides it.
        /// </summary>
        private BreakPoint _virualBreakPointMax = new BreakPoint();
        private BreakPoint _virualBreakPointMin = new BreakPoint();
        #endregion

        #region Properties
        public bool DrawMiddleScale
        {
            get { return _drawMiddleScale; }
            set 
            {
                _drawMiddleScale = value;
                // Invalidating the control reaches graphPanel because the overridden OnPaint
                // invalidates the panel in turn; a plain Invalidate does not repaint child
                // controls by itself.
                this.Invalidate();
            }
        }
        #region Colors

        /// <summary>
        /// Used for the curve, its point markers and the legend's solid sample line.
        /// </summary>
        public Color LineColor
        {
            get
            {
                return _lineColor;
            }
            set
            {
                _lineColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Used for the dashed nominal line and its dashed legend sample.
        /// </summary>
        public Color NominalColor
        {
            get
            {
                return _nominalColor;
            }
            set
            {
                _nominalColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Used for axes, ticks and label text; the arrowheads are filled black whatever this is
        /// set to.
        /// </summary>
        public Color ScaleColor
        {
            get { return _scaleColor; }
            set
            {
                _scaleColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Stored on graphPanel itself rather than in a field, so reading it returns whatever the
        /// panel currently has, including the value applied from resources.
        /// </summary>
        public Color GraphBackColor
        {
            get
            {
                return this.graphPanel.BackColor;
            }
            set
            {
                graphPanel.BackColor = value;
                this.Invalidate();   
            }
        }

        public Color LegendBackColor
        {
            get
            {
                return this.legendPanel.BackColor;
            }
            set
            {
                legendPanel.BackColor = value;
                this.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Only repaints. The nominal line is computed from this value at paint time, so the frame
        /// metrics need no update.
        /// </summary>
        public PointF MinNominalLimit
        {
            get { return _minNominalLimit; }
            set
            {
                _minNominalLimit = value;
                graphPanel.Invalidate();
                //Redraw
            }
        }

        /// <summary>
        /// A new limit changes the pixel scale, so the metrics are rebuilt at once. This keeps
        /// CalculateGraphPoint and CalculateLivePoint consistent with the new range for callers
        /// outside paint, even before the repaint happens.
        /// </summary>
        public PointF MinLimit
        {
            get { return _minLimit; }
            set
            {
                _minLimit = value;
                CalculateGraphMetrics();
                //Redraw
                graphPanel.Invalidate();

            }
        }

        public PointF MaxNominalLimit
        {
            get { return _maxNominalLimit; }
            set
            {
                _maxNominalLimit = value;
                //Redraw
                graphPanel.Invalidate();
            }
        }

        /// <summary>
        /// Same as MinLimit: rebuild the metrics first, then repaint the panel.
        /// </summary>
        public PointF MaxLimit
        {
            get { return _maxLimit; }
            set
            {
                _maxLimit = value;
                CalculateGraphMetrics();
                graphPanel.Invalidate();
            }
        }

        /// <summary>
        /// Lowering the cap does not trim points already stored; it only limits later AddPoint
        /// calls.
        /// </summary>
        public int PointCount
        {
            get { return _pointCount; }
            set
            {
                _pointCount = value;
                //Redraw
                this.Invalidate();
            }
        }

        /// <summary>
        /// Shown in brackets next to the end of the X axis; an empty value shows nothing there.
        /// </summary>
        public string XLabel
        {
            get { return _xLabel; }
            set
            {
                _xLabel = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Shown in brackets above the Y axis whenever the scale is drawn, as "[]" when empty.
        /// </summary>
        public string YLabel
        {
            get { return _yLabel; }
            set
            {
                _yLabel = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The list is stored by reference and not sorted here, so a caller's later changes to it
        /// show on the next repaint. A null list makes graphPanel_Paint throw when it reads Count.
        /// </summary>
        public List<PointF> Points
        {
            get { return _points; }
            set
            {
                _points = value;
                this.Invalidate();
                //Redraw
            }
        }

        /// <summary>
        /// Unlike the other setters, this one does not invalidate; call ReDraw after changing it to
        /// see the new axes.
        /// </summary>
        public GraphQudrantsToDisplay GraphQuadrant
        {
            get { return _graphQuadrant; }
            set 
            { 
                _graphQuadrant = value;
            }
        }

        #region Ranges

        /// <summary>
        /// Over range od the transducer (3)
        /// </summary>
        public int OverRangeMultiplier
        {
            get { return _overRangeMultiplier; }
            set { _overRangeMultiplier = value; }
        }

        /// <summary>
        /// Under range od the transducer (-3)
        /// </summary>
        public int UnderRangeMultiplier
        {
            get { return _underRangeMultiplier; }
            set { _underRangeMultiplier = value; }
        }

        #endregion

        public float PositiveScaleFactor
        {
            get { return _positiveScaleFactor; }
            set { _positiveScaleFactor = value; }
        }

        public float NegativeScaleFactor
        {
            get { return _negativeScaleFactor; }
            set { _negativeScaleFactor = value; }
        }

        /// <summary>
        /// Setting these does not repaint. Null hides that point, because DrawVirtualGraphPoints
        /// skips null values.
        /// </summary>
        public BreakPoint VirualBreakPointMax
        {
            get { return _virualBreakPointMax; }
            set { _virualBreakPointMax = value; }
        }

        public BreakPoint VirualBreakPointMin
        {
            get { return _virualBreakPointMin; }
            set { _virualBreakPointMin = value; }
        }
        #endregion

        /// <summary>
        /// Double buffering is requested before InitializeComponent creates and lays out the child
        /// panels and labels.
        /// </summary>
        public BreakPointGraph()
            :base()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true); //#### helps to elliminate the flicker
            this.InitializeComponent();
        }

        #region Methods

        #region Base Override
        /// <summary>
        /// Each repaint of the control also invalidates graphPanel. This is how setters that only
        /// call this.Invalidate get the curve redrawn. The smoothing mode here applies only to this
        /// control's Graphics, and graphPanel_Paint sets its own.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Graphics g = e.Graphics;
            graphPanel.Invalidate();
        }

        /// <summary>
        /// Resizing forces a full repaint, so the next graph paint recomputes the frame for the
        /// panel's current size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }
        #endregion

        #region Private

        #region Calculations
        /// <summary>
        /// Public way to force a repaint of both the control and graphPanel, needed after setters
        /// such as GraphQuadrant that do not invalidate on their own.
        /// </summary>
        public void ReDraw()
        {
            this.Invalidate();
            graphPanel.Invalidate();
        }

        /// <summary>
        /// Calculates Frame and min,max GraphPoint locations
        /// </summary>
        private void CalculateGraphMetrics()
        {
            // A panel under 70 pixels in either direction yields a zero or negative frame size,
            // and the multipliers below follow from it.
            _frameRect = new Rectangle(PANEL_BORDER_WIDTH, PANEL_BORDER_WIDTH,
                                            graphPanel.Width - 2 * PANEL_BORDER_WIDTH, 
                                            graphPanel.Height - 2 * PANEL_BORDER_WIDTH);
            // Pixel Y grows downward, so the bottom-left corner corresponds to the minimum data
            // values and the top-right corner to the maximum.
            _minPoint = new Point(_frameRect.X, _frameRect.Y + _frameRect.Height);
            _maxPoint = new Point(_frameRect.X + _frameRect.Width, _frameRect.Y);

            // With limits (0,0)-(100,20) on a 300 x 200 panel, the frame is (35,35,230,130),
            // _xMultiplier = 100/230 ≈ 0.435 and _yMultiplier = 20/130 ≈ 0.154 data units per
            // pixel.
            _xMultiplier = (_maxLimit.X - _minLimit.X) / (double)_frameRect.Width;
            _yMultiplier = (_maxLimit.Y - _minLimit.Y) / (double)_frameRect.Height;
        }

        /// <summary>
        /// Scales value by the share of the X range below zero: value * -minX / (maxX - minX). With
        /// minX -50, maxX 50 and value 230, the result is 115, the distance from the left end to
        /// zero.
        /// </summary>
        private float GetFirstQudratsXScale(int value)
        {
            return ((value * -_minLimit.X)) / (_maxLimit.X - _minLimit.X);
        }

        /// <summary>
        /// Same proportion for Y; with minY at 0 the result is 0 for any value.
        /// </summary>
        private float GetFirstQudratsYScale(int value)
        {
            return ((value * -_minLimit.Y)) / (_maxLimit.Y - _minLimit.Y);
        }

        #endregion

        #region Axel Drawing
        private void DrawRecOutsideBorder(Graphics canvas)
        {
            Pen pen = new Pen(_scaleColor);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            var componentPointXMin = _frameRect.X;
            var componentPointXMax = _frameRect.Width / 2;
            var componentPointYMin = _frameRect.Y;
            var componentPointYMax = _frameRect.Height / 2;

            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
        }

        /// <summary>
        /// Draws along the data row y = 0. An end at a data limit is pushed PANEL_BORDER_WIDTH
        /// pixels further out, where DrawArrow places its tip, so the axis shows past the frame;
        /// the end at x = 0 is not extended.
        /// </summary>
        private void DrawXAxel(XAxelType type, Graphics canvas, Pen pen)
        {
            switch (type)
            {
                case XAxelType.left:
                    {
                        canvas.DrawLine(pen,
                           ConvertXGraphPoint(_minLimit.X) - PANEL_BORDER_WIDTH,
                           ConvertYGraphPoint(0),
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(0));
                        break;
                    }
                case XAxelType.right:
                    {
                        canvas.DrawLine(pen,
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(0),
                           ConvertXGraphPoint(_maxLimit.X) + PANEL_BORDER_WIDTH,
                           ConvertYGraphPoint(0));
                        break;
                    }
                case XAxelType.full:
                    {
                        canvas.DrawLine(pen,
                           ConvertXGraphPoint(_minLimit.X) - PANEL_BORDER_WIDTH,
                           ConvertYGraphPoint(0),
                           ConvertXGraphPoint(_maxLimit.X) + PANEL_BORDER_WIDTH,
                           ConvertYGraphPoint(0));
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs along the pixel column for x = 0. Because pixel Y grows downward, subtracting
        /// PANEL_BORDER_WIDTH extends the top end upward and adding it extends the bottom end
        /// downward. The top case starts at the minimum Y limit rather than at zero.
        /// </summary>
        private void DrawYAxel(YAxelType type, Graphics canvas, Pen pen)
        {
            switch (type)
            {
                case YAxelType.top:
                    {
                        canvas.DrawLine(pen,
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(_minLimit.Y),
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(_maxLimit.Y) - PANEL_BORDER_WIDTH);
                        break;
                    }
                case YAxelType.down:
                    {
                        canvas.DrawLine(pen,
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(0),
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(_minLimit.Y) + PANEL_BORDER_WIDTH);
                        break;
                    }
                case YAxelType.full:
                    {
                        canvas.DrawLine(pen,
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(_maxLimit.Y) - PANEL_BORDER_WIDTH,
                           ConvertXGraphPoint(0),
                           ConvertYGraphPoint(_minLimit.Y) + PANEL_BORDER_WIDTH); 
                        break;
                    }
            }
        }

        /// <summary>
        /// Ticks are 8 pixels long, 4 on each side of the X axis, placed at a limit and at half of
        /// it; maxX 100 gives ticks at data x 100 and 50.
        /// </summary>
        private void DrawXScaleMarking(XAxelType type, Graphics canvas, Pen pen)
        {
            switch (type)
            {
                case XAxelType.left:
                    {
                        canvas.DrawLine(pen, 
                            ConvertXGraphPoint(_minLimit.X), ConvertYGraphPoint(0) - 4, 
                            ConvertXGraphPoint(_minLimit.X), ConvertYGraphPoint(0) + 4);
                        canvas.DrawLine(pen, 
                            ConvertXGraphPoint(_minLimit.X / 2), ConvertYGraphPoint(0) - 4, 
                            ConvertXGraphPoint(_minLimit.X / 2), ConvertYGraphPoint(0) + 4);
                        break;
                    }
                case XAxelType.right:
                    {
                        canvas.DrawLine(pen, 
                            ConvertXGraphPoint(_maxLimit.X), 
                            ConvertYGraphPoint(0) - 4, 
                            ConvertXGraphPoint(_maxLimit.X), 
                            ConvertYGraphPoint(0) + 4);
                        canvas.DrawLine(pen, 
                            ConvertXGraphPoint(_maxLimit.X / 2), 
                            ConvertYGraphPoint(0) - 4, 
                            ConvertXGraphPoint(_maxLimit.X / 2),
                            ConvertYGraphPoint(0) + 4);
                        break;
                    }
                case XAxelType.full:
                    {
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(_maxLimit.X),
                            ConvertYGraphPoint(0) - 4,
                            ConvertXGraphPoint(_maxLimit.X),
                            ConvertYGraphPoint(0) + 4);
                        canvas.DrawLine(pen, 
                            ConvertXGraphPoint(_maxLimit.X / 2), 
                            ConvertYGraphPoint(0) - 4, 
                            ConvertXGraphPoint(_maxLimit.X / 2),
                            ConvertYGraphPoint(0) + 4);
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(_minLimit.X),
                            ConvertYGraphPoint(0) - 4,
                            ConvertXGraphPoint(_minLimit.X),
                            ConvertYGraphPoint(0) + 4); 
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(_minLimit.X / 2),
                            ConvertYGraphPoint(0) - 4,
                            ConvertXGraphPoint(_minLimit.X / 2),
                            ConvertYGraphPoint(0) + 4);
                        break;
                    }
            }
        }

        /// <summary>
        /// Same scheme on the Y axis: horizontal 8-pixel ticks at a Y limit and at half of it.
        /// </summary>
        private void DrawYScaleMarking(YAxelType type, Graphics canvas, Pen pen)
        {
            switch (type)
            {
                case YAxelType.top:
                    {
                        canvas.DrawLine(pen, 
                            ConvertXGraphPoint(0) - 4, 
                            ConvertYGraphPoint(_maxLimit.Y), 
                            ConvertXGraphPoint(0) + 4, 
                            ConvertYGraphPoint(_maxLimit.Y));
                        canvas.DrawLine(pen, 
                            ConvertXGraphPoint(0) - 4, 
                            ConvertYGraphPoint(_maxLimit.Y / 2), 
                            ConvertXGraphPoint(0) + 4, 
                            ConvertYGraphPoint(_maxLimit.Y / 2));
                        break;
                    }
                case YAxelType.down:
                    {
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(0) - 4,
                            ConvertYGraphPoint(_minLimit.Y),
                            ConvertXGraphPoint(0) + 4,
                            ConvertYGraphPoint(_minLimit.Y));
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(0) - 4,
                            ConvertYGraphPoint(_minLimit.Y / 2),
                            ConvertXGraphPoint(0) + 4,
                            ConvertYGraphPoint(_minLimit.Y / 2)); 
                        break;
                    }
                case YAxelType.full:
                    {
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(0) - 4,
                            ConvertYGraphPoint(_maxLimit.Y),
                            ConvertXGraphPoint(0) + 4,
                            ConvertYGraphPoint(_maxLimit.Y));
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(0) - 4,
                            ConvertYGraphPoint(_maxLimit.Y / 2),
                            ConvertXGraphPoint(0) + 4,
                            ConvertYGraphPoint(_maxLimit.Y / 2)); 
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(0) - 4,
                            ConvertYGraphPoint(_minLimit.Y),
                            ConvertXGraphPoint(0) + 4,
                            ConvertYGraphPoint(_minLimit.Y));
                        canvas.DrawLine(pen,
                            ConvertXGraphPoint(0) - 4,
                            ConvertYGraphPoint(_minLimit.Y / 2),
                            ConvertXGraphPoint(0) + 4,
                            ConvertYGraphPoint(_minLimit.Y / 2));
                        break;
                    }
            }
        }

        /// <summary>
        /// Each arrowhead is a small filled triangle. Its tip is the extended axis end used by
        /// DrawXAxel and DrawYAxel, and its 4-pixel base sits 5 pixels back toward the origin.
        /// </summary>
        private void DrawArrow(ArrowType type, Graphics canvas, Pen pen)
        {
            Brush brush = new SolidBrush(Color.Black);
            switch (type)
            {
                case ArrowType.up:
                    {
                        Point c1 = new Point(
                            ConvertXGraphPoint(0),
                            ConvertYGraphPoint(_maxLimit.Y) - PANEL_BORDER_WIDTH);
                        Point c2 = new Point(
                            ConvertXGraphPoint(0) - 2,
                            ConvertYGraphPoint(_maxLimit.Y) - PANEL_BORDER_WIDTH + 5);
                        Point c3 = new Point(
                            ConvertXGraphPoint(0) + 2,
                            ConvertYGraphPoint(_maxLimit.Y) - PANEL_BORDER_WIDTH + 5);
                        Point[] curvePoints ={c1, c2, c3};
                        canvas.DrawPolygon(pen, curvePoints);
                        canvas.FillPolygon(brush, curvePoints);
                        break;
                    }
                case ArrowType.down:
                    {
                        Point c1 = new Point(
                            ConvertXGraphPoint(0), 
                            ConvertYGraphPoint(_minLimit.Y) + PANEL_BORDER_WIDTH);
                        Point c2 = new Point(
                            ConvertXGraphPoint(0) - 2, 
                            ConvertYGraphPoint(_minLimit.Y) + PANEL_BORDER_WIDTH - 5);
                        Point c3 = new Point(
                            ConvertXGraphPoint(0) + 2, 
                            ConvertYGraphPoint(_minLimit.Y) + PANEL_BORDER_WIDTH - 5);
                        Point[] curvePoints ={c1, c2, c3};
                        canvas.DrawPolygon(pen, curvePoints);
                        canvas.FillPolygon(brush, curvePoints);
                        break;

                    }
                case ArrowType.left:
                    {
                        Point c1 = new Point(
                            ConvertXGraphPoint(_minLimit.X) - PANEL_BORDER_WIDTH,
                            ConvertYGraphPoint(0));
                        Point c2 = new Point(
                            ConvertXGraphPoint(_minLimit.X) - PANEL_BORDER_WIDTH + 5, 
                            ConvertYGraphPoint(0) - 2);
                        Point c3 = new Point(
                            ConvertXGraphPoint(_minLimit.X) - PANEL_BORDER_WIDTH + 5, 
                            ConvertYGraphPoint(0) + 2);
                        Point[] curvePoints = { c1, c2, c3 };
                        canvas.DrawPolygon(pen, curvePoints);
                        canvas.FillPolygon(brush, curvePoints); 
                        break;
                    }
                case ArrowType.right:
                    {
                        Point c1 = new Point(
                            ConvertXGraphPoint(_maxLimit.X) + PANEL_BORDER_WIDTH,
                            ConvertYGraphPoint(0));
                        Point c2 = new Point(
                            ConvertXGraphPoint(_maxLimit.X) + PANEL_BORDER_WIDTH - 5,
                            ConvertYGraphPoint(0) - 2);
                        Point c3 = new Point(
                            ConvertXGraphPoint(_maxLimit.X) + PANEL_BORDER_WIDTH - 5, 
                            ConvertYGraphPoint(0) + 2);
                        Point[] curvePoints ={c1, c2, c3};
                        canvas.DrawPolygon(pen, curvePoints);
                        canvas.FillPolygon(brush, curvePoints);
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes limit values with one decimal in the current culture ("F1", built from two
        /// parts), so 100 becomes "100.0". Only LabelSideOfAxel.down produces output; any other
        /// side draws nothing. X labels sit 5 pixels below the y = 0 row, near the frame's left or
        /// right edge. Y labels end 5 pixels left of the x = 0 column, centred on the limit's row.
        /// </summary>
        private void DrawLabels(TypeOfAxel axel, LabelSideOfAxel side, NumberOfLabels numberOfLabels, Graphics canvas)
        {
            StringBuilder format = new StringBuilder("F");
            format.Append("1");
            Brush fontBrush = new SolidBrush(_scaleColor);
            PointF point;
            switch (axel)
            {
                case TypeOfAxel.X:
                    {
                        var label = _maxLimit.X.ToString(format.ToString());
                        var maxXSize = canvas.MeasureString(label, this.Font);

                        var minLabelX = _minLimit.X.ToString(format.ToString());
                        if (side == LabelSideOfAxel.down)
                        {
                            switch (numberOfLabels)
                            {
                                case NumberOfLabels.One:
                                    {
                                        // With one X label, a positive maximum is labelled at the
                                        // right frame edge. Otherwise the range lies left of zero
                                        // and the minimum is labelled at the left edge. Both
                                        // positions subtract half the measured width of the
                                        // maximum's text.
                                        if (_maxLimit.X > 0.0f)
                                        {
                                            point = new PointF(
                                                _maxPoint.X - maxXSize.Width / 2,
                                                ConvertYGraphPoint(0) + 5);
                                            canvas.DrawString(label, this.Font, fontBrush, point);
                                        }
                                        else
                                        {
                                            point = new PointF(
                                                _minPoint.X - maxXSize.Width / 2,
                                                ConvertYGraphPoint(0) + 5);
                                            canvas.DrawString(minLabelX, this.Font, fontBrush, point);
                                        }
                                        break;
                                    }
                                case NumberOfLabels.Two:
                                    {
                                        point = new PointF(
                                            _maxPoint.X - maxXSize.Width / 2,
                                            ConvertYGraphPoint(0) + 5);
                                        canvas.DrawString(label, this.Font, fontBrush, point);
                                        point = new PointF(
                                            _minPoint.X - maxXSize.Width / 2,
                                            ConvertYGraphPoint(0) + 5);
                                        canvas.DrawString(minLabelX, this.Font, fontBrush, point);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case TypeOfAxel.Y:
                    {
                        var labelY = _maxLimit.Y.ToString(format.ToString());
                        var maxYSize = canvas.MeasureString(labelY, this.Font);

                        var minLabelY = _minLimit.Y.ToString(format.ToString());
                        var minYSize = canvas.MeasureString(minLabelY, this.Font);

                        if (side == LabelSideOfAxel.down)
                        {
                            switch (numberOfLabels)
                            {
                                case NumberOfLabels.One:
                                    {
                                        // Same choice for Y: a positive maximum is labelled at its
                                        // row, otherwise the minimum is labelled at its row.
                                        if (_maxLimit.Y > 0.0f)
                                        {
                                            point = new PointF(
                                                ConvertXGraphPoint(0) - maxYSize.Width - 5.0f,
                                                ConvertYGraphPoint(_maxLimit.Y) - maxYSize.Height / 2.0f);
                                            canvas.DrawString(labelY, this.Font, fontBrush, point);
                                        }
                                        else
                                        {
                                            point = new PointF(
                                                ConvertXGraphPoint(0) - minYSize.Width - 5.0f,
                                                ConvertYGraphPoint(_minLimit.Y) - minYSize.Height / 2.0f);
                                            canvas.DrawString(minLabelY, this.Font, fontBrush, point);
                                        }
                                        break;
                                    }
                                case NumberOfLabels.Two:
                                    {
                                        point = new PointF(
                                            ConvertXGraphPoint(0) - minYSize.Width - 5.0f,
                                            ConvertYGraphPoint(_minLimit.Y) - minYSize.Height / 2.0f);
                                        canvas.DrawString(minLabelY, this.Font, fontBrush, point);
                                        point = new PointF(
                                            ConvertXGraphPoint(0) - maxYSize.Width - 5.0f,
                                            ConvertYGraphPoint(_maxLimit.Y) - maxYSize.Height / 2.0f);
                                        canvas.DrawString(labelY, this.Font, fontBrush, point);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Everything here is gated by DrawMiddleScale. Each quadrant case picks the axis halves,
        /// tick sets, arrows and label counts for the visible quadrants. The unit labels after the
        /// switch are drawn for every case.
        /// </summary>
        private void DrawGraphScale(Graphics canvas)
        {
            Pen pen = new Pen(this._scaleColor);

            if (_drawMiddleScale)
            {
                Brush fontB = new SolidBrush(_scaleColor);
                StringBuilder format = new StringBuilder("F");
                format.Append("1");
                string label;
                SizeF size;
                PointF point;
                switch (this.GraphQuadrant)
                {
                    case GraphQudrantsToDisplay.first:
                        {
                            DrawXAxel(XAxelType.right, canvas, pen);
                            DrawYAxel(YAxelType.top, canvas, pen);
                            DrawXScaleMarking(XAxelType.right, canvas, pen);
                            DrawYScaleMarking(YAxelType.top, canvas, pen);
                            DrawArrow(ArrowType.right, canvas, pen);
                            DrawArrow(ArrowType.up, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            break;
                        }
                    case GraphQudrantsToDisplay.second:
                        {
                            DrawXAxel(XAxelType.left, canvas, pen);
                            DrawYAxel(YAxelType.top, canvas, pen);
                            DrawYScaleMarking(YAxelType.top, canvas, pen);
                            DrawXScaleMarking(XAxelType.left, canvas, pen);
                            DrawArrow(ArrowType.left, canvas, pen);
                            DrawArrow(ArrowType.up, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            break;
                        }
                    case GraphQudrantsToDisplay.third:
                        {
                            DrawXAxel(XAxelType.left, canvas, pen);
                            DrawYAxel(YAxelType.down, canvas, pen);
                            DrawYScaleMarking(YAxelType.down, canvas, pen);
                            DrawXScaleMarking(XAxelType.left, canvas, pen);
                            DrawArrow(ArrowType.left, canvas, pen);
                            DrawArrow(ArrowType.down, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            break;
                        }
                    case GraphQudrantsToDisplay.forth:
                        {
                            DrawXAxel(XAxelType.right, canvas, pen);
                            DrawYAxel(YAxelType.down, canvas, pen);
                            DrawYScaleMarking(YAxelType.down, canvas, pen);
                            DrawXScaleMarking(XAxelType.right, canvas, pen);
                            DrawArrow(ArrowType.right, canvas, pen);
                            DrawArrow(ArrowType.down, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            break;
                        }
                    // The two-quadrant cases draw a full axis in the direction that spans both
                    // signs, and two labels for it.
                    case GraphQudrantsToDisplay.firstAndForth:
                        {
                            DrawXAxel(XAxelType.right, canvas, pen);
                            DrawYAxel(YAxelType.full, canvas, pen);
                            DrawYScaleMarking(YAxelType.full, canvas, pen);
                            DrawXScaleMarking(XAxelType.right, canvas, pen);
                            DrawArrow(ArrowType.right, canvas, pen);
                            DrawArrow(ArrowType.up, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.Two, canvas);
                            break;
                        }
                    case GraphQudrantsToDisplay.firstAndSecond:
                        {
                            DrawXAxel(XAxelType.full, canvas, pen);
                            DrawYAxel(YAxelType.top, canvas, pen);
                            DrawYScaleMarking(YAxelType.top, canvas, pen);
                            DrawXScaleMarking(XAxelType.full, canvas, pen);
                            DrawArrow(ArrowType.right, canvas, pen);
                            DrawArrow(ArrowType.up, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.Two, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            break;
                        }
                    case GraphQudrantsToDisplay.secondAndThird:
                        {
                            DrawXAxel(XAxelType.left, canvas, pen);
                            DrawYAxel(YAxelType.full, canvas, pen);
                            DrawYScaleMarking(YAxelType.full, canvas, pen);
                            DrawXScaleMarking(XAxelType.left, canvas, pen);
                            DrawArrow(ArrowType.left, canvas, pen);
                            DrawArrow(ArrowType.up, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.Two, canvas);
                            break;
                        }
                    case GraphQudrantsToDisplay.thirdAndForth:
                        {
                            DrawXAxel(XAxelType.full, canvas, pen);
                            DrawYAxel(YAxelType.down, canvas, pen);
                            DrawYScaleMarking(YAxelType.down, canvas, pen);
                            DrawXScaleMarking(XAxelType.full, canvas, pen);
                            DrawArrow(ArrowType.right, canvas, pen);
                            DrawArrow(ArrowType.down, canvas, pen);
                            DrawLabels(TypeOfAxel.X, LabelSideOfAxel.down, NumberOfLabels.Two, canvas);
                            DrawLabels(TypeOfAxel.Y, LabelSideOfAxel.down, NumberOfLabels.One, canvas);
                            break;
                        }
                    // The all/default case writes the four limit labels directly rather than
                    // through DrawLabels. It uses the same offsets, but centres or right-aligns
                    // each label with its own measured size.
                    case GraphQudrantsToDisplay.all:
                    default:
                        {
                            DrawXAxel(XAxelType.full, canvas, pen);
                            // An exception from drawing the full Y axis is discarded, so ticks,
                            // arrows and labels are still drawn.
                            try
                            {
                                DrawYAxel(YAxelType.full, canvas, pen);
                            }
                            catch
                            {
                            }
                            DrawYScaleMarking(YAxelType.full, canvas, pen);
                            DrawXScaleMarking(XAxelType.full, canvas, pen);
                            DrawArrow(ArrowType.right, canvas, pen);
                            DrawArrow(ArrowType.up, canvas, pen);

                            label = _maxLimit.X.ToString(format.ToString());
                            size = canvas.MeasureString(label, this.Font);
                            point = new PointF(
                                _maxPoint.X - size.Width / 2,
                                ConvertYGraphPoint(0) + 5);
                            canvas.DrawString(label, this.Font, fontB, point);
                            label = _minLimit.X.ToString(format.ToString());
                            size = canvas.MeasureString(label, this.Font);
                            point = new PointF(
                                _minPoint.X - size.Width / 2,
                                ConvertYGraphPoint(0) + 5);
                            canvas.DrawString(label, this.Font, fontB, point);
                            label = _minLimit.Y.ToString(format.ToString());
                            size = canvas.MeasureString(label, this.Font);
                            point = new PointF(
                                ConvertXGraphPoint(0) - size.Width - 5.0f,
                                ConvertYGraphPoint(_minLimit.Y) - size.Height / 2.0f);
                            canvas.DrawString(label, this.Font, fontB, point);
                            label = _maxLimit.Y.ToString(format.ToString());
                            size = canvas.MeasureString(label, this.Font);
                            point = new PointF(
                                ConvertXGraphPoint(0) - size.Width - 5.0f,
                                ConvertYGraphPoint(_maxLimit.Y) - size.Height / 2.0f);
                            canvas.DrawString(label, this.Font, fontB, point);
                            break;
                        }

                }
                // The Y unit label sits 5 pixels right of the Y axis, just above the frame top.
                label = "";
                label = string.Format("[{0}]", _yLabel);
                size = canvas.MeasureString(label, this.Font);
                point = new PointF(
                    ConvertXGraphPoint(0) + 5,
                    _maxPoint.Y - size.Height - 5.0f);
                canvas.DrawString(
                    label,
                    this.Font,
                    fontB,
                    point);

                label = "";
                // An empty XLabel gives an empty string. Otherwise the text is bracketed and
                // placed 5 pixels right of the maximum X, above the axis row.
                if (_xLabel != "")
                {
                    label = string.Format("[{0}]", _xLabel);
                }
                else
                {
                    label = "";
                }

                size = canvas.MeasureString(label, this.Font);
                point = new PointF(
                    ConvertXGraphPoint(_maxLimit.X) + 5,
                    ConvertYGraphPoint(0) - size.Height - 5.0f);
                canvas.DrawString(
                    label,
                    this.Font,
                    fontB,
                    point);
            }
        }

        /// <summary>
        /// Calculates Slope of the nominal graph
        /// </summary>
        public float GetSlopeOfNominalGraph()
        {
            // Rise over run between the two nominal limits; with the defaults (0,0)-(100,20) this
            // is 0.2. Equal X values give infinity or NaN under float division rather than an
            // exception.
            return (_maxNominalLimit.Y - _minNominalLimit.Y) /
                   (_maxNominalLimit.X - _minNominalLimit.X);
        }

        /// <summary>
        /// Calculates Slope of graph on gived intervall
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public float GetSlopeOnGraphIntervall(PointF p1, PointF p2)
        {
            // The order of the two points does not matter, since both differences flip sign
            // together; (0,0) and (10,20) give 2. Equal X values give infinity or NaN.
            return (p1.Y - p2.Y) / (p1.X - p2.X);
        }

        #endregion

        #region Value Changed Drawing
        //Just to draw selected point during Min/Max value changed
        private void DrawSinglePoint(Graphics canvas, Point p)
        {
            this.SuspendLayout();
            Pen pen = new Pen(this._lineColor);
            // Marks p with a 4 x 4 pixel circle centred on it, the same marker DrawGraphPoints
            // uses.
            canvas.DrawEllipse(pen, p.X - 2, p.Y - 2, 4, 4);
            this.ResumeLayout();
        }
        #endregion

        #region Drawing
        private void DrawGraphPoints(Graphics canvas)
        {
            this.SuspendLayout();
            Pen pen = new Pen(this._lineColor);
            Point p;
            int i = 0;
            foreach (PointF livePoint in Points)
            {
                // The first and last points get no marker, so with only two points no markers are
                // drawn at all.
                if (i != 0 && i < _points.Count - 1)
                {
                    p = CalculateGraphPoint(livePoint);
                    canvas.DrawEllipse(pen, p.X - 2, p.Y - 2, 4, 4);
                }
                i++;
            }
            this.ResumeLayout();
        }

        private void DrawVirtualGraphPoints(Graphics canvas)
        {
            this.SuspendLayout();
            Pen pen = new Pen(this._lineColor);
            Point p;
            if (_virualBreakPointMin != null)
            {
                // The explicit cast uses BreakPoint's conversion to PointF. Each point is drawn
                // with the same circle as a curve point but is not joined into the line.
                p = CalculateGraphPoint((PointF)_virualBreakPointMin);
                canvas.DrawEllipse(pen, p.X - 2, p.Y - 2, 4, 4);
            }

            if (_virualBreakPointMax != null)
            {
                p = CalculateGraphPoint((PointF)_virualBreakPointMax);
                canvas.DrawEllipse(pen, p.X - 2, p.Y - 2, 4, 4);
            }
            this.ResumeLayout();
        }

        private void DrawGraphLines(Graphics canvas)
        {
            Pen pen = new Pen(this._lineColor);
            // Needs at least one point, which the Count > 1 check in graphPanel_Paint guarantees.
            // The path begins with a horizontal lead-in at the first point's height, starting half
            // a border left of the frame (x = 18 when the frame starts at 35).
            Point p1 = CalculateGraphPoint(_points[0]);
            Point p2 = new Point(_frameRect.X - PANEL_BORDER_WIDTH / 2, p1.Y);
            canvas.DrawLine(pen, p2, p1);
            // Each pass joins the previous pixel point to the next one. The first pass joins point
            // 0 to itself, so visible segments start between points 0 and 1.
            for (int i = 0; i < _points.Count; i++)
            {
                p2 = p1;
                p1 = CalculateGraphPoint(_points[i]);
                canvas.DrawLine(pen, p2, p1);
            }

            // Repeats the last point, a zero-length segment, before the horizontal lead-out to
            // half a border beyond the frame's right edge. The flat ends match how
            // GetLivePointOnGraph holds Y outside the curve.
            p2 = p1;
            p1 = CalculateGraphPoint(_points[_points.Count - 1]);
            canvas.DrawLine(pen, p2, p1);
            p2 = p1;
            p1 = new Point(_frameRect.X + _frameRect.Width + PANEL_BORDER_WIDTH / 2, p2.Y);
            canvas.DrawLine(pen, p2, p1);
        }

        private void DrawGraphNominalLimits(Graphics canvas)
        {
            Pen pen = new Pen(_nominalColor);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            Point min = _minPoint;
            Point max = _maxPoint;
            // The nominal line runs from the frame's bottom edge at the nominal minimum X to its
            // top edge at the nominal maximum X; only the X values come from the nominal limits.
            // Nominal X 0..100 with limits 0..100 in a 230-pixel frame gives about 35 and 265.
            min.X = _frameRect.X + (int)((_minNominalLimit.X - _minLimit.X) / _xMultiplier);
            max.X = _frameRect.X + (int)((_maxNominalLimit.X - _minLimit.X) / _xMultiplier);
            canvas.DrawLine(pen, min, max);
            // The two vertical dashed lines run from 17 pixels above the frame top down to frame.Y
            // + max.Y. For a frame at (35,35) with height 130 that is y 18 to y 183, which is 18
            // pixels below the frame bottom at 165.
            min.Y = _frameRect.Y - PANEL_BORDER_WIDTH / 2;
            max.Y = _frameRect.Y + _frameRect.Height - PANEL_BORDER_WIDTH / 2;
            canvas.DrawLine(pen, min.X, min.Y, min.X, _frameRect.Y + max.Y);
            canvas.DrawLine(pen, max.X, min.Y, max.X, _frameRect.Y + max.Y);
        }

        #endregion

        /// <summary>
        /// Orders points by X only, and equal X compares as 0. List.Sort is not stable, so points
        /// that share an X may not keep their relative order.
        /// </summary>
        private static int ComparePoint(PointF p1, PointF p2)
        {
            if (p1.X < p2.X)
            {
                return -1;
            }
            if (p1.X > p2.X)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Adds only while fewer than PointCount points are stored, and returns whether it did.
        /// Sorting after each add keeps the list ordered by X for interpolation. It does not
        /// invalidate.
        /// </summary>
        private bool AddPoint(PointF point)
        {
            bool retVal = false;
            if (_points.Count < this._pointCount)
            {
                _points.Add(point);
                _points.Sort(new Comparison<PointF>(ComparePoint));
                retVal = true;
            }
            return retVal;

        }

        /// <summary>
        /// Removes the first stored point equal to point in both coordinates; the float values must
        /// match exactly, and a point not found leaves the list unchanged.
        /// </summary>
        private void RemovePoint(PointF point)
        {
            _points.Remove(point);
        }

        /// <summary>
        /// Linear search by Euclidean distance in data units, so X and Y ranges of very different
        /// size weigh unevenly. On a tie the earlier point is kept, and an empty list returns
        /// searchPoint itself.
        /// </summary>
        private PointF FindClosestPoint(PointF searchPoint)
        {
            PointF p = searchPoint;
            double dMin = double.MaxValue;

            foreach (PointF livePoint in _points)
            {
                double xDist = Math.Abs(searchPoint.X - livePoint.X);
                double yDist = Math.Abs(searchPoint.Y - livePoint.Y);
                double distance = Math.Sqrt(Math.Pow(xDist, 2) + Math.Pow(yDist, 2));
                if (distance < dMin)
                {
                    dMin = distance;
                    p = livePoint;
                }

            }
            return p;
        }

        #endregion

        #region Event Handling
        private void graphPanel_Paint(object sender, PaintEventArgs e)
        {
            // base.OnPaint calls the UserControl implementation directly, raising this control's
            // Paint event with the panel's arguments. The overridden OnPaint, which would
            // invalidate graphPanel again, is not run from here.
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Equal X limits would make _xMultiplier zero, and every X conversion divides by it,
            // so nothing is drawn then. Requiring two points also keeps DrawGraphLines from
            // indexing an empty list.
            if (this._maxLimit.X != _minLimit.X && this.Points.Count > 1)
            {
                Graphics graphics = e.Graphics;
                // Metrics are rebuilt on every paint, so the frame follows the panel's current
                // size and _minPoint/_maxPoint hold graph coordinates again after legend painting.
                // The nominal line is drawn last and therefore lies over the curve.
                CalculateGraphMetrics();
                DrawVirtualGraphPoints(graphics);
                DrawGraphScale(graphics);
                DrawGraphPoints(graphics);
                DrawGraphLines(graphics);
                DrawGraphNominalLimits(graphics);
            }
        }

        #region PointsConverter
        public PointF CalculateLivePoint(Point graphPoint)
        {
            // Inverse of CalculateGraphPoint, using the metrics from the last
            // CalculateGraphMetrics call. Pixel Y is flipped by measuring from the frame bottom.
            // In the 230 x 130 frame example, pixel (150,100) maps back to about (50,10).
            return new PointF()
            {
                X = (float)(_minLimit.X + ((graphPoint.X - _frameRect.X) *
                                         _xMultiplier)),
                Y = (float)(_minLimit.Y + ((_frameRect.Height - (graphPoint.Y - _frameRect.Y)) *
                                         _yMultiplier))
            };
        }

        public Point CalculateGraphPoint(PointF livePoint)
        {
            // X is the offset from minX divided by units per pixel, plus the frame's left edge; Y
            // is counted up from the frame bottom. With limits (0,0)-(100,20) and frame
            // (35,35,230,130), (50,10) goes to about (150,100). The int casts truncate toward
            // zero, and values outside the limits land outside the frame.
            return new Point()
            {
                X = ((int)((livePoint.X - _minLimit.X) / _xMultiplier) + _frameRect.X),
                Y = ((_frameRect.Height + _frameRect.Y - (int)((livePoint.Y - _minLimit.Y) / _yMultiplier)))

            };
        }

        private int ConvertXGraphPoint(float livePoint)
        {
            // Single-coordinate form of the X mapping in CalculateGraphPoint, used by the axis,
            // tick, arrow and label code.
            return ((int)((livePoint - _minLimit.X) / _xMultiplier) + _frameRect.X);
        }

        private int ConvertYGraphPoint(float livePoint)
        {
            // Same as the Y mapping in CalculateGraphPoint: the frame top minus the scaled offset,
            // plus the height. Data y = 0 with limits 0..20 lands on the bottom edge, at 165 in
            // the example frame.
            return ((_frameRect.Y - (int)((livePoint - _minLimit.Y) / _yMultiplier)) + _frameRect.Height);
        }
        private PointF GetLivePointOnGraph(Point graphPoint)
        {
            // With no points, the result stays (0,0).
            var retVal = new PointF(0, 0);
            if (this._points.Count > 0)
            {
                // The pixel is first mapped to data as in CalculateLivePoint; the Y found here is
                // kept only when no curve value replaces it below.
                retVal.X = (float)(_minLimit.X + ((graphPoint.X - _frameRect.X) * _xMultiplier));
                retVal.Y = (float)(_minLimit.Y +
                                 (((_frameRect.Height - (graphPoint.Y - _frameRect.Y)) * _yMultiplier)));
                // Beyond the curve's end points, Y is held at the end value, matching the flat
                // lines drawn past the ends. This relies on the list being sorted by X.
                if (retVal.X > _points[_points.Count - 1].X)
                {
                    retVal.Y = _points[_points.Count - 1].Y;
                }
                else if (retVal.X < _points[0].X)
                {
                    retVal.Y = _points[0].Y;
                }
                else
                {
                    // Inside the range, the interval with points[i].X < x < points[i+1].X gives
                    // the line y = kx + n; points (0,0) and (10,20) with x = 5 give k = 2, n = 0,
                    // y = 10. Here x is at most the last X, so the last index fails the first test
                    // and i + 1 stays in range. When x equals a point's X exactly, no interval
                    // matches and Y stays the cursor's mapped Y.
                    for (int i = 0; i < _points.Count; i++)
                    {
                        if (_points[i].X < retVal.X)
                        {
                            if (_points[i + 1].X > retVal.X)
                            {
                                float k = GetSlopeOnGraphIntervall(_points[i], _points[i + 1]);
                                float n = _points[i].Y - k * _points[i].X;
                                retVal.Y = (k * retVal.X + n);
                            }
                        }

                    }
                }
            }
            return retVal;
        }
        #endregion

        private void graphPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Produces text such as "[x:5.00 y(x):10.00]", with two decimals in the current
            // culture, using the metrics from the last graph paint.
            PointF p = GetLivePointOnGraph(new Point(e.X, e.Y));
            StringBuilder s1 = new StringBuilder();
            StringBuilder format = new StringBuilder("F2");
            s1.Append("[x:");
            s1.Append(p.X.ToString(format.ToString()));
            s1.Append(" y(x):");
            s1.Append(p.Y.ToString(format.ToString()));
            s1.Append("]");
            mousePositionLabel.Text = s1.ToString();
        }

        private void CalculateLegendMetrics()
        {
            // Builds the rectangle from the legend panel's position inside its parent, and
            // overwrites _minPoint and _maxPoint with legend coordinates; the next graph paint
            // replaces them.
            _legendRect = new Rectangle(legendPanel.Left, legendPanel.Top, legendPanel.Width, legendPanel.Height);
            _minPoint = new Point(_legendRect.X, _legendRect.Y + _legendRect.Height);
            _maxPoint = new Point(_legendRect.X + _legendRect.Width, _legendRect.Y);
        }
        private void DrawLegend(Graphics canvas)
        {
            Pen p = new Pen(_lineColor);
            // The solid sample line runs from x = 4 to 4 pixels left of outputCurveLbl, at that
            // label's vertical middle. Half of outputCurveLbl's measured text height is reused for
            // the nominal label's row.
            int x1 = 4;
            int x2 = (outputCurveLbl.Location.X - 4);
            int halfHeight = (int)((canvas.MeasureString(outputCurveLbl.Text, this.Font).Height / 2));
            int y = outputCurveLbl.Location.Y + halfHeight;
            canvas.DrawLine(p, x1, y, x2, y);
            // The same pen is switched to the nominal colour and dash style, so the sample matches
            // DrawGraphNominalLimits.
            p.Color = _nominalColor;
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            // nominalCurveLbl is set visible on every legend paint.
            nominalCurveLbl.Visible = true;
            y = nominalCurveLbl.Location.Y + halfHeight;
            canvas.DrawLine(p, x1, y, x2, y);
        }
        private void legendPanel_Paint(object sender, PaintEventArgs e)
        {
            // As in graphPanel_Paint, this raises the control's own Paint event with the legend's
            // arguments without running the overridden OnPaint.
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Graphics graphics = e.Graphics;
            this.CalculateLegendMetrics();
            this.DrawLegend(graphics);

        }
        private void digitsUDn_ValueChanged(object sender, EventArgs e)
        {
            // Only graphPanel is invalidated, so the legend is not repainted by this.
            this.graphPanel.Invalidate();
        }

        /// <summary>
        /// Only graphPanel's layout is suspended. Painting still follows Invalidate calls, and
        /// layout stays suspended until ResumeLayout is called on the panel.
        /// </summary>
        public void Suspend()
        {
            //#### this will eliminate flicker while parent control is being redrawn
            this.graphPanel.SuspendLayout();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreakPointGraph));
            this.mousePositionLabel = new System.Windows.Forms.Label();
            this.graphPanel = new System.Windows.Forms.Panel();
            this.legendPanel = new System.Windows.Forms.Panel();
            this.nominalCurveLbl = new System.Windows.Forms.Label();
            this.outputCurveLbl = new System.Windows.Forms.Label();
            this.graphGB = new System.Windows.Forms.GroupBox();
            this.legendPanel.SuspendLayout();
            this.graphGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // mousePositionLabel
            // 
            resources.ApplyResources(this.mousePositionLabel, "mousePositionLabel");
            this.mousePositionLabel.Name = "mousePositionLabel";
            // 
            // graphPanel
            // 
            this.graphPanel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.graphPanel, "graphPanel");
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.graphPanel_Paint);
            this.graphPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.graphPanel_MouseMove);
            // 
            // legendPanel
            // 
            resources.ApplyResources(this.legendPanel, "legendPanel");
            this.legendPanel.Controls.Add(this.nominalCurveLbl);
            this.legendPanel.Controls.Add(this.outputCurveLbl);
            this.legendPanel.Name = "legendPanel";
            this.legendPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.legendPanel_Paint);
            // 
            // nominalCurveLbl
            // 
            resources.ApplyResources(this.nominalCurveLbl, "nominalCurveLbl");
            this.nominalCurveLbl.Name = "nominalCurveLbl";
            // 
            // outputCurveLbl
            // 
            resources.ApplyResources(this.outputCurveLbl, "outputCurveLbl");
            this.outputCurveLbl.Name = "outputCurveLbl";
            // 
            // graphGB
            // 
            this.graphGB.Controls.Add(this.legendPanel);
            this.graphGB.Controls.Add(this.mousePositionLabel);
            this.graphGB.Controls.Add(this.graphPanel);
            resources.ApplyResources(this.graphGB, "graphGB");
            this.graphGB.Name = "graphGB";
            this.graphGB.TabStop = false;
            // 
            // BreakPointGraph
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.graphGB);
            this.Name = "BreakPointGraph";
            this.legendPanel.ResumeLayout(false);
            this.legendPanel.PerformLayout();
            this.graphGB.ResumeLayout(false);
            this.graphGB.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when it is non-null; base.Dispose then releases the
            // child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
