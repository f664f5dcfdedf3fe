/*
 * Draws a phasor diagram of three voltage and three current signals as a Windows Forms user
 * control. All drawing happens in the Paint handler. It draws a reference circle and dashed axes,
 * can shade one quadrant and label all four, and then draws each phase as an arrow from the
 * center. In the third measuring mode it instead lays the voltages out as a triangle centered on
 * the control, using CalcTriangleCoords and CalcIntersec. The property setters here only store
 * values, so new values appear at the next paint, which ResumeLayout requests through Invalidate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Evnevio.Components.Common;

namespace Evnevio.Components.Graphic
{
	/// <summary>
	/// Summary description for VectorDiagram.
	/// </summary>
	[Designer(typeof(VectorDiagramDesigner))]
	public class VectorDiagram : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Arrowhead size in pixels: the length along the shaft and the full width across its base.
		/// </summary>
		private const double ARROW_HEIGHT = 10;
		private const double ARROW_WIDTH = 6;
		/// <summary>
		/// Pixels kept free around the circle; the radius is half of the smaller client side minus
		/// this.
		/// </summary>
		private const int BORDER_WIDTH = 20;

		/// <summary>
		/// Created in the constructor; Paint and IsSignalsPresent dereference both without null
		/// checks, so replacements set through the properties must be non-null.
		/// </summary>
		VDSignal _voltage;
		VDSignal _current;
		private Quadrant _quadrant = Quadrant.QI;
		private Color _quadrantColor = Color.Gainsboro;
		private bool _showQuadrantMarking = false;
		/// <summary>
		/// A phase is drawn only when its amplitude is strictly above the filter, so at the default
		/// 0 a zero-amplitude phase is skipped.
		/// </summary>
		private double _voltageFilter = 0;
		private double _currentFilter = 0;
		/// <summary>
		/// Centered on the diagram whenever IsSignalsPresent returns false.
		/// </summary>
		private string _message = "";
		private string _errMessage = "";
		/// <summary>
		/// Chooses one of the three drawing branches in VectorDiagram_Paint; any value other than
		/// the two compared there gets the triangle layout.
		/// </summary>
		private MeasuringMode _measuringMode = MeasuringMode.evnevioAC_Elite165;

		/// <summary>
		/// True from SuspendLayout until ResumeLayout.
		/// </summary>
		private bool _suspended = false;

		#region Destruction
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Properties
		/// <summary>
		/// None of these setters invalidates the control, so a changed value shows only after the
		/// next repaint.
		/// </summary>
		public VDSignal Voltage
		{
			get
			{
				return _voltage;
			}
			set
			{
				_voltage = value;
			}
		}

		public VDSignal Current
		{
			get
			{
				return _current;
			}
			set
			{
				_current = value;
			}
		}

		public Quadrant Quadrant
		{
			get
			{
				return _quadrant;
			}
			set
			{
				_quadrant = value;
			}
		}

		public Color QuadrantColor
		{
			get
			{
				return _quadrantColor;
			}
			set
			{
				_quadrantColor = value;
			}
		}

		public bool ShowQuadrantMarking
		{
			get
			{
				return _showQuadrantMarking;
			}
			set
			{
				_showQuadrantMarking = value;
			}
		}

		public double VoltageFilter
		{
			get
			{
				return _voltageFilter;
			}
			set
			{
				_voltageFilter = value;
			}
		}

		public double CurrentFilter
		{
			get
			{
				return _currentFilter;
			}
			set
			{
				_currentFilter = value;
			}
		}

		[Localizable(true)]
		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				_message = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return _errMessage;
			}
			set
			{
				_errMessage = value;
			}
		}

		public MeasuringMode MeasuringMode
		{
			get
			{
				return _measuringMode;
			}
			set
			{
				_measuringMode = value;
			}
		}
		#endregion

		/// <summary>
		/// InitializeComponent runs first and sets the 162 by 162 size, the white background and
		/// the Paint hookup; the two signals are created afterwards and each is given this control.
		/// </summary>
		public VectorDiagram() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_voltage = new VDSignal(this);
			_current = new VDSignal(this);
		}

		/// <summary>
		/// Declared without override, so it hides Control.SuspendLayout and runs only when called
		/// through a VectorDiagram reference.
		/// </summary>
		public void SuspendLayout() 
		{
			base.SuspendLayout ();
			_suspended = true;
		}

		public void ResumeLayout() 
		{
			// Invalidate is queued before layout resumes, so the diagram repaints with whatever
			// values were set while suspended.
			Invalidate();
			_suspended = false;
			base.ResumeLayout();
		}

		/// <summary>
		/// Intersects the line through (x1,y1),(x2,y2) with the line through (u1,v1),(u2,v2) in
		/// slope-intercept form. For example, (0,0)-(2,2) and (0,2)-(2,0) give t1=1, t2=-1, t3=0,
		/// t4=2, so x=1 and y=1. Vertical or parallel lines divide by zero in double arithmetic and
		/// yield infinity or NaN rather than throwing.
		/// </summary>
		public DblPnt CalcIntersec(double x1, double y1, double x2, double y2, double u1, double v1, double u2, double v2)
		{
			double t1 = (y2 - y1)/(x2 - x1);
			double t2 = (v2 - v1)/(u2 - u1);
			double t3 = y1 - t1*x1;
			double t4 = v1 - t2*u1;
			DblPnt result = new DblPnt();
			// Solving t1*x + t3 = t2*x + t4 gives x = (t4 - t3)/(t1 - t2).
			result.x = -(t3 - t4)/(t1 - t2);
			result.y = t3 + t1*result.x;
			return result;
		}

		/// <summary>
		/// Fills p[0..2] with the corners of a triangle whose sides are the three voltage
		/// amplitudes times scale, then shifts it so the computed centroid lands on center; p must
		/// hold at least three elements.
		/// </summary>
		public void CalcTriangleCoords(DblPnt center, double scale, ref DblPnt[] p)
		{
			double uAB = _voltage.Harmonic_L1.Amplitude * scale;
			double uBC = _voltage.Harmonic_L2.Amplitude * scale;
			double uCA = _voltage.Harmonic_L3.Amplitude * scale;
			double bC = Conversions.normRad(Math.PI - _voltage.Harmonic_L3.Angle);
			double bB = Conversions.normRad(_voltage.Harmonic_L2.Angle + Math.PI);
			// Vertex 1 starts at the origin and vertex 0 lies uAB to its right, so with uAB=100 it
			// is (100,0); vertex 2 is uBC away at angle bB, with y negated because screen y grows
			// downward.
			p[1].x = 0;
			p[1].y = 0;
			p[2].x = p[1].x + Math.Cos(bB)*uBC;
			p[2].y = p[1].y - Math.Sin(bB)*uBC;
			p[0].x = p[1].x + uAB;
			p[0].y = p[1].y;
			double x1 = p[1].x;
			double y1 = p[1].y;
			// The first line runs from vertex 1 to a point half of uCA from vertex 0 in direction
			// pi minus bC; the second runs from vertex 0 to the midpoint of vertex 1 and vertex 2.
			// Their crossing is taken as the centroid.
			double x2 = p[1].x + uAB + Math.Cos(Math.PI - bC)*uCA/2;
			double y2 = p[1].y - Math.Sin(Math.PI - bC)*uCA/2;
			double x3 = p[1].x+uAB;
			double y3 = p[1].y;
			double x4 = p[1].x + Math.Cos(bB)*uBC/2;
			double y4 = p[1].y - Math.Sin(bB)*uBC/2;
			DblPnt centroid = CalcIntersec(x1,y1,x2,y2,x3,y3,x4,y4);
			// Translating all three corners by the same offset moves the centroid onto center
			// without changing the shape.
			for(int i=0; i<3; i++)
			{
				p[i].x += center.x - centroid.x;
				p[i].y += center.y - centroid.y;
			}
		}

		private void VectorDiagram_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// With the default 162 by 162 size the center is (81,81) and the radius is (162-20)/2
			// = 71, using integer division.
			Point computedCenter = new Point(Width/2, Height/2);
			int radius = Math.Min(Width - BORDER_WIDTH, Height - BORDER_WIDTH)/2;

			Graphics canvas = e.Graphics;
			Rectangle rect = new Rectangle(computedCenter.X - radius, computedCenter.Y - radius, radius*2, radius*2);
			Pen p = new Pen(new SolidBrush(ForeColor), 1.0f);
			canvas.DrawEllipse(p, rect);
			p.Dispose();
			p = new Pen(Color.Gray, 1.0f);
			p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			canvas.DrawLine(p, computedCenter.X - radius, computedCenter.Y, computedCenter.X + radius, computedCenter.Y);
			canvas.DrawLine(p, computedCenter.X, computedCenter.Y - radius, computedCenter.X, computedCenter.Y + radius);

			// Drawing order matters: the quadrant fill is painted over the circle and axes, and
			// the arrows go over everything.
			if(_quadrant != Quadrant.None)
				DrawQuadrantIndicator(canvas, computedCenter, radius);
			if(ShowQuadrantMarking)
				DrawQuadrantMarkings(canvas, computedCenter);

			// A Nominal of 0 keeps a ratio of 1 instead of dividing by zero; otherwise an
			// amplitude equal to Nominal spans the full radius.
			double iRatio = 1;
			if(Current.Nominal != 0)
				iRatio = radius/Current.Nominal;
			if(_measuringMode == MeasuringMode.evnevioAC_Elite165)
			{
				double uRatio = 1;
				if(Voltage.Nominal != 0)
					uRatio = radius/Voltage.Nominal;

				// Each phase gets a light help line out to the circle edge, showing its direction,
				// and a scaled arrow carrying the label.
				if(Voltage.Harmonic_L1.Amplitude > _voltageFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Voltage.Harmonic_L1.Angle, Color.LightSalmon);
					DrawArrow(canvas, computedCenter, radius, (int)(Voltage.Harmonic_L1.Amplitude*uRatio), Voltage.Harmonic_L1.Angle, "U1", Color.Red);
				}
				if(Voltage.Harmonic_L2.Amplitude > _voltageFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Voltage.Harmonic_L2.Angle, Color.LightSalmon);
					DrawArrow(canvas, computedCenter, radius, (int)(Voltage.Harmonic_L2.Amplitude*uRatio), Voltage.Harmonic_L2.Angle, "U2", Color.Red);
				}
				if(Voltage.Harmonic_L3.Amplitude > _voltageFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Voltage.Harmonic_L3.Angle, Color.LightSalmon);
					DrawArrow(canvas, computedCenter, radius, (int)(Voltage.Harmonic_L3.Amplitude*uRatio), Voltage.Harmonic_L3.Angle, "U3", Color.Red);
				}

				if(Current.Harmonic_L1.Amplitude > _currentFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L1.Angle, Color.LightBlue);
					DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L1.Amplitude*iRatio), Current.Harmonic_L1.Angle, "I1", Color.Blue);
				}
				if(Current.Harmonic_L2.Amplitude > _currentFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L2.Angle, Color.LightBlue);
					DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L2.Amplitude*iRatio), Current.Harmonic_L2.Angle, "I2", Color.Blue);
				}
				if(Current.Harmonic_L3.Amplitude > _currentFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L3.Angle, Color.LightBlue);
					DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L3.Amplitude*iRatio), Current.Harmonic_L3.Angle, "I3", Color.Blue);
				}
			} 
			else if(_measuringMode == MeasuringMode.evnevio2Elem_Elite440)
			{
				double uRatio = 1;
				if(Voltage.Nominal != 0)
					uRatio = radius/Voltage.Nominal;
				// Same layout as the first mode; only the voltage labels differ.
				if(Voltage.Harmonic_L1.Amplitude > _voltageFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Voltage.Harmonic_L1.Angle, Color.LightSalmon);
					DrawArrow(canvas, computedCenter, radius, (int)(Voltage.Harmonic_L1.Amplitude*uRatio), Voltage.Harmonic_L1.Angle, "U12", Color.Red);
				}
				if(Voltage.Harmonic_L2.Amplitude > _voltageFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Voltage.Harmonic_L2.Angle, Color.LightSalmon);
					DrawArrow(canvas, computedCenter, radius, (int)(Voltage.Harmonic_L2.Amplitude*uRatio), Voltage.Harmonic_L2.Angle, "U23", Color.Red);
				}
				if(Voltage.Harmonic_L3.Amplitude > _voltageFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Voltage.Harmonic_L3.Angle, Color.LightSalmon);
					DrawArrow(canvas, computedCenter, radius, (int)(Voltage.Harmonic_L3.Amplitude*uRatio), Voltage.Harmonic_L3.Angle, "U31", Color.Red);
				}

				if(Current.Harmonic_L1.Amplitude > _currentFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L1.Angle, Color.LightBlue);
					DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L1.Amplitude*iRatio), Current.Harmonic_L1.Angle, "I1", Color.Blue);
				}
				if(Current.Harmonic_L2.Amplitude > _currentFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L2.Angle, Color.LightBlue);
					DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L2.Amplitude*iRatio), Current.Harmonic_L2.Angle, "I2", Color.Blue);
				}
				if(Current.Harmonic_L3.Amplitude > _currentFilter)
				{
					DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L3.Angle, Color.LightBlue);
					DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L3.Amplitude*iRatio), Current.Harmonic_L3.Angle, "I3", Color.Blue);
				}
			}
			else
			{
				// This ratio maps a side of length Nominal to radius times the square root of 3
				// pixels. An equilateral triangle with that side has its corners on the circle,
				// for example 71 times 1.732, about 123, then divided by 1.732, giving 71.
				double uRatio = 1;
				if(Voltage.Nominal != 0)
					uRatio = radius/(Voltage.Nominal/2)*System.Math.Cos(Math.PI/6);
				double uL1 = Voltage.Harmonic_L1.Amplitude;
				double uL2 = Voltage.Harmonic_L2.Amplitude;
				double uL3 = Voltage.Harmonic_L3.Amplitude;
				// If any voltage amplitude is zero, this branch draws nothing, currents included,
				// because the triangle cannot be built.
				if(uL1>0 && uL2>0 && uL3>0)
				{
					double bC = Conversions.normRad(Math.PI - Voltage.Harmonic_L3.Angle);
					double bB = Conversions.normRad(Voltage.Harmonic_L2.Angle + Math.PI);
					// The third angle, taken from the triangle angle sum.
					double bA = Conversions.normRad(Math.PI - bC - bB);

					DblPnt[] triangle = new DblPnt[3];
					DblPnt centerPnt = new DblPnt();
					centerPnt.x = computedCenter.X;
					centerPnt.y = computedCenter.Y;
					CalcTriangleCoords(centerPnt, uRatio, ref triangle);
					Point[] pnts = new Point[3];
					pnts[0].X = (int)triangle[0].x;
					pnts[0].Y = (int)triangle[0].y;
					pnts[1].X = (int)triangle[1].x;
					pnts[1].Y = (int)triangle[1].y;
					pnts[2].X = (int)triangle[2].x;
					pnts[2].Y = (int)triangle[2].y;
					// Each voltage arrow starts at a triangle corner, and its angle follows that
					// side, so the three arrows trace the triangle's edges.
					if(Voltage.Harmonic_L1.Amplitude > _voltageFilter)
						DrawArrow(canvas, pnts[1], radius, (int)(uL1*uRatio), 0, "U12", Color.Red);
					if(Voltage.Harmonic_L2.Amplitude > _voltageFilter)
						DrawArrow(canvas, pnts[2], radius, (int)(uL2*uRatio), Math.PI*2 - bC - bA, "U23", Color.Red);
					if(Voltage.Harmonic_L3.Amplitude > _voltageFilter)
						DrawArrow(canvas, pnts[0], radius, (int)(uL3*uRatio), Math.PI - bC, "U31", Color.Red);

					// Only phases 1 and 3 of the current are drawn in this mode.
					if(Current.Harmonic_L1.Amplitude > _currentFilter)
					{
						DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L1.Angle, Color.LightBlue);
						DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L1.Amplitude*iRatio), Current.Harmonic_L1.Angle, "I1", Color.Blue);
					}
					if(Current.Harmonic_L3.Amplitude > _currentFilter)
					{
						DrawHelpLine(canvas, computedCenter, radius, Current.Harmonic_L3.Angle, Color.LightBlue);
						DrawArrow(canvas, computedCenter, radius, (int)(Current.Harmonic_L3.Amplitude*iRatio), Current.Harmonic_L3.Angle, "I3", Color.Blue);
					}
				}
			}
			// The message is checked against raw amplitudes, not the filters, so it stays hidden
			// even when every present phase was filtered out.
			if(!this.IsSignalsPresent())
			{
				DrawMessage(canvas, _message, computedCenter);
			}
		}

		private void DrawMessage(Graphics canvas, string msg, Point center)
		{
			Brush brush = Brushes.Gray;
			// Subtracting half the measured text size centers the string on the given point.
			int x = center.X - (int)(canvas.MeasureString(msg, Font).Width/2);
			int y = center.Y - (int)(canvas.MeasureString(msg, Font).Height/2);
			canvas.DrawString(msg, Font, brush, x, y);
		}

		/// <summary>
		/// GDI+ measures pie angles clockwise from the positive x axis, so the upper-right quadrant
		/// QI spans -90 to 0 and QIV spans 0 to 90.
		/// </summary>
		private void DrawQuadrantIndicator(Graphics canvas, Point center, int radius)
		{
			SolidBrush brush = new SolidBrush(_quadrantColor);
			Rectangle rect = new Rectangle();
			// The rectangle is inset by one pixel so the fill does not cover the circle outline.
			rect.X = center.X - radius + 1;
			rect.Y = center.Y - radius + 1;
			rect.Width = (radius - 1) * 2;
			rect.Height = (radius - 1) * 2;

			switch(_quadrant)
			{
				case Quadrant.QI:
					// Pies lying right of or below the axes are nudged one pixel so the axis line
					// stays visible.
					rect.X += 1;
					canvas.FillPie(brush, rect, -90, 90);
					break;
				case Quadrant.QII:
					canvas.FillPie(brush, rect, 180, 90);
					break;
				case Quadrant.QIII:
					rect.Y += 1;
					canvas.FillPie(brush, rect, 90, 90);
					break;
				case Quadrant.QIV:
					rect.X += 1;
					rect.Y += 1;
					canvas.FillPie(brush, rect, 0, 90);
					break;
			}
		}

		private void DrawQuadrantMarkings(Graphics canvas, Point center)
		{
			string txt;
			Point pos = center;
			Point indent = new Point();
			Brush brush = Brushes.Gray;

			// Labels sit at half the center coordinates from the center, not at a fraction of the
			// radius. At 162 by 162 they land at (121,41), (40,41), (40,122) and (121,122).
			pos.X += center.X/2;
			pos.Y -= center.Y/2;
			txt = "QI";
			SizeF txtSize = canvas.MeasureString(txt, Font);
			indent.X = pos.X - (int)(txtSize.Width/2);
			indent.Y = pos.Y - (int)(txtSize.Height/2);
			canvas.DrawString(txt, Font, brush, indent);

			// pos moves cumulatively, left, then down, then right, so the order of these blocks
			// fixes which label goes in which quadrant.
			pos.X -= center.X;
			txt = "QII";
			txtSize = canvas.MeasureString(txt, Font);
			indent.X = pos.X - (int)(txtSize.Width/2);
			indent.Y = pos.Y - (int)(txtSize.Height/2);
			canvas.DrawString(txt, Font, brush, indent);

			pos.Y += center.Y;
			txt = "QIII";
			txtSize = canvas.MeasureString(txt, Font);
			indent.X = pos.X - (int)(txtSize.Width/2);
			indent.Y = pos.Y - (int)(txtSize.Height/2);
			canvas.DrawString(txt, Font, brush, indent);

			pos.X += center.X;
			txt = "QIV";
			txtSize = canvas.MeasureString(txt, Font);
			indent.X = pos.X - (int)(txtSize.Width/2);
			indent.Y = pos.Y - (int)(txtSize.Height/2);
			canvas.DrawString(txt, Font, brush, indent);
		}

		private void DrawHelpLine(Graphics canvas, Point start, int length, double direction, Color color)
		{
			Point finish = new Point();
			finish.X = start.X + (int)(length*System.Math.Cos(direction));
			// Directions are radians counterclockwise from the positive x axis; y is subtracted
			// because screen y grows downward.
			finish.Y = start.Y - (int)(length*System.Math.Sin(direction));
			Pen pen = new Pen(color);
			canvas.DrawLine(pen, start, finish);
		}

		private void DrawArrow(Graphics canvas, Point start, int circleRadius, int length, double direction, string text, Color color)
		{
			Point[] arrowPnt = new Point[3];
			// arrowPnt[0] is the arrow tip.
			arrowPnt[0].X = start.X + (int)(length*System.Math.Cos(direction));
			arrowPnt[0].Y = start.Y - (int)(length*System.Math.Sin(direction));
			Pen pen = new Pen(color);
			pen.Width = 2;
			canvas.DrawLine(pen, start, arrowPnt[0]);
			// Arrows shorter than the head length get no head, so they do not draw a head longer
			// than the shaft.
			if(length >= ARROW_HEIGHT)
			{
				// x is the distance from the tip to each rear corner, sqrt(10^2 + 3^2), about
				// 10.44. y is the full head angle, 2*acos(10/10.44), about 0.58 rad.
				double x = System.Math.Sqrt(System.Math.Pow(ARROW_HEIGHT,2) + System.Math.Pow(ARROW_WIDTH/2,2));
				double y = System.Math.Acos(ARROW_HEIGHT/x)*2;
				// Both rear corners lie x back from the tip, at direction minus and plus half the
				// head angle. The second uses cos(pi - a) = -cos a to mirror the first.
				arrowPnt[1].X = arrowPnt[0].X - (int)(x*System.Math.Cos(direction - y/2));
				arrowPnt[1].Y = arrowPnt[0].Y + (int)(x*System.Math.Sin(direction - y/2));
				arrowPnt[2].X = arrowPnt[0].X + (int)(x*System.Math.Cos(System.Math.PI - direction - y/2));
				arrowPnt[2].Y = arrowPnt[0].Y + (int)(x*System.Math.Sin(System.Math.PI - direction - y/2));
				canvas.DrawPolygon(pen, arrowPnt);
			}
			// No label is drawn for empty text or for a zero-length arrow.
			if((text != "") && (length > 0))
			{
				SizeF rectWidth = canvas.MeasureString(text, Font);
				rectWidth.Height += 2;
				rectWidth.Width += 2;
				Point center = new Point();
				// The label center is kept half the padded text box diagonal, plus the head length
				// and 2 pixels, away from the reference point, so the box clears the arrowhead. A
				// 20 by 15 box gives (int)(12.5 + 12) = 24.
				int R_adapted = (int)(System.Math.Sqrt(System.Math.Pow((double)rectWidth.Height/2,2) + System.Math.Pow((double)rectWidth.Width/2,2)) + ARROW_HEIGHT + 2);
				if(length > circleRadius)
				{
					// When the arrow overshoots the circle, the label is placed inward from where
					// the arrow crosses the circle, keeping it inside the diagram.
					int x = start.X + (int)(circleRadius*System.Math.Cos(direction));
					int y = start.Y - (int)(circleRadius*System.Math.Sin(direction));
					center.X = x - (int)(System.Math.Cos(direction)*R_adapted);
					center.Y = y + (int)(System.Math.Sin(direction)*R_adapted);
				}
				else if (length >= (R_adapted + ARROW_HEIGHT + 2))
				{
					// When the arrow is long enough, here at least R_adapted + 12 pixels, the
					// label sits inside the shaft, back from the tip.
					center.X = arrowPnt[0].X - (int)(System.Math.Cos(direction)*R_adapted);
					center.Y = arrowPnt[0].Y + (int)(System.Math.Sin(direction)*R_adapted);
				}
				else 
				{
					// For short arrows the label moves outward past the tip instead; the head
					// length is dropped from the distance, so 24 becomes (int)(12.5 + 2) = 14.
					R_adapted = (int)(System.Math.Sqrt(System.Math.Pow((double)rectWidth.Width/2,2) + System.Math.Pow((double)rectWidth.Height/2,2)) + 2);
					center.X = arrowPnt[0].X + (int)(System.Math.Cos(direction)*R_adapted);
					center.Y = arrowPnt[0].Y - (int)(System.Math.Sin(direction)*R_adapted);
				}

				// Only Left and Top of this rectangle are read, to place the text one pixel inside
				// the padding.
				Rectangle rect = new Rectangle(center.X - (int)rectWidth.Width/2, center.Y - (int)rectWidth.Height/2, 
					center.X + (int)rectWidth.Width/2, center.Y + (int)rectWidth.Height/2);
				Brush brush = Brushes.Black;
				canvas.DrawString(text, Font, brush, rect.Left + 1, rect.Top + 1);
			}
		}

		/// <summary>
		/// True when any of the six amplitudes is above zero, regardless of the filter settings.
		/// </summary>
		public bool IsSignalsPresent()
		{
			bool res = false;
			res = 
				(_voltage.Harmonic_L1.Amplitude > 0 ||
				 _voltage.Harmonic_L2.Amplitude > 0 ||
				 _voltage.Harmonic_L3.Amplitude > 0 ||
				 _current.Harmonic_L1.Amplitude > 0 ||
				 _current.Harmonic_L2.Amplitude > 0 ||
				 _current.Harmonic_L3.Amplitude > 0);
			return res;
		}

		#region Destruction
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the component container only when called from Dispose, not from a
			// finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VectorDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "VectorDiagram";
            this.Size = new System.Drawing.Size(162, 162);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VectorDiagram_Paint);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
