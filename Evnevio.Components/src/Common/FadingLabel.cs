using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// A label for status and error messages. With FadingEnabled its text fades, one step of
	/// ChangeRate every Interval milliseconds, from the moment the text is set or shown: a
	/// negative ChangeRate fades the text out to nothing, a positive one fades it in.
	/// HeightAutoResize keeps the height fitting the text wrapped in the label's width.
	/// </summary>
	public class FadingLabel : System.Windows.Forms.Label
	{
		/// <summary>
		/// Opacity of the text, 0 (gone) to 255 (as ForeColor).
		/// </summary>
		private const int OPAQUE = 255;

		private Timer _timer;
		private bool _fadingEnabled = false;
		private int _changeRate = -5;
		private bool _heightAutoResize = false;
		private int _opacity = OPAQUE;

		public FadingLabel() : base()
		{
			_timer = new Timer();
			_timer.Interval = 16;
			_timer.Tick += new EventHandler(FadeTimer_Tick);
		}

		public FadingLabel(IContainer container) : this()
		{
			container.Add(this);
		}

		[DefaultValue(false)]
		public bool FadingEnabled
		{
			get
			{
				return _fadingEnabled;
			}
			set
			{
				_fadingEnabled = value;
				RestartFading();
			}
		}

		/// <summary>
		/// Milliseconds between two fading steps.
		/// </summary>
		[DefaultValue(16)]
		public int Interval
		{
			get
			{
				return _timer.Interval;
			}
			set
			{
				_timer.Interval = value;
			}
		}

		/// <summary>
		/// Opacity change per step, out of 255: -5 fades out in 51 steps, 2 fades in in 128.
		/// </summary>
		[DefaultValue(-5)]
		public int ChangeRate
		{
			get
			{
				return _changeRate;
			}
			set
			{
				_changeRate = value;
			}
		}

		[DefaultValue(false)]
		public bool HeightAutoResize
		{
			get
			{
				return _heightAutoResize;
			}
			set
			{
				_heightAutoResize = value;
				FitHeight();
			}
		}

		/// <summary>
		/// Starts the fade from its first step, or shows the text as it is when fading is off.
		/// </summary>
		private void RestartFading()
		{
			_timer.Stop();
			_opacity = OPAQUE;
			if(_fadingEnabled && (_changeRate != 0))
			{
				if(_changeRate > 0)
					_opacity = 0;
				_timer.Start();
			}
			Invalidate();
		}

		private void FadeTimer_Tick(object sender, EventArgs e)
		{
			_opacity = Math.Max(0, Math.Min(OPAQUE, _opacity + _changeRate));
			if((_opacity == 0) || (_opacity == OPAQUE))
				_timer.Stop();
			Invalidate();
		}

		private void FitHeight()
		{
			// Docked to fill or to a side, the parent's layout owns the height.
			if(!_heightAutoResize || AutoSize || (Dock == DockStyle.Fill) || (Dock == DockStyle.Left) || (Dock == DockStyle.Right))
				return;
			Size text = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
			int height = Math.Max(text.Height, Font.Height) + Padding.Vertical;
			if(Height != height)
				Height = height;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			FitHeight();
			RestartFading();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			FitHeight();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			FitHeight();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if(Visible)
				RestartFading();
		}

		/// <summary>
		/// While faded, the text is drawn in ForeColor made as transparent as the fade.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(_opacity >= OPAQUE)
			{
				base.OnPaint(e);
				return;
			}
			Rectangle area = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
			using(Brush brush = new SolidBrush(Color.FromArgb(ForeColor.A * _opacity / OPAQUE, ForeColor)))
			using(StringFormat format = new StringFormat())
			{
				int align = (int)TextAlign;
				// ContentAlignment has one bit per cell of a 3x3 grid: 0x1, 0x2, 0x4 for the top row,
				// 0x10.. for the middle row, 0x100.. for the bottom row.
				format.Alignment = (align & 0x111) != 0 ? StringAlignment.Near : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
				format.LineAlignment = align < 0x10 ? StringAlignment.Near : align < 0x100 ? StringAlignment.Center : StringAlignment.Far;
				e.Graphics.DrawString(Text, Font, brush, area, format);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				_timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
