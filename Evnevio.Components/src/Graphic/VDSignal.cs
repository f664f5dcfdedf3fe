namespace Evnevio.Components.Graphic
{
	/// <summary>
	/// One quantity of the VectorDiagram (its voltages or its currents): a vector per phase
	/// and the nominal value that reaches the circle. A change repaints the diagram.
	/// </summary>
	public class VDSignal
	{
		private VectorDiagram _owner;
		private VDHarmonic _harmonicL1;
		private VDHarmonic _harmonicL2;
		private VDHarmonic _harmonicL3;
		private double _nominal;

		public VDSignal(VectorDiagram owner)
		{
			_owner = owner;
			_harmonicL1 = new VDHarmonic(owner);
			_harmonicL2 = new VDHarmonic(owner);
			_harmonicL3 = new VDHarmonic(owner);
		}

		public VDHarmonic Harmonic_L1
		{
			get
			{
				return _harmonicL1;
			}
		}

		public VDHarmonic Harmonic_L2
		{
			get
			{
				return _harmonicL2;
			}
		}

		public VDHarmonic Harmonic_L3
		{
			get
			{
				return _harmonicL3;
			}
		}

		/// <summary>
		/// The amplitude drawn with the length of the circle's radius; 0 draws 1 pixel per unit.
		/// </summary>
		public double Nominal
		{
			get
			{
				return _nominal;
			}
			set
			{
				_nominal = value;
				_owner.Invalidate();
			}
		}
	}

	/// <summary>
	/// The vector of one phase: its amplitude and its angle in radians, counterclockwise from +x.
	/// </summary>
	public class VDHarmonic
	{
		private VectorDiagram _owner;
		private double _amplitude;
		private double _angle;

		public VDHarmonic(VectorDiagram owner)
		{
			_owner = owner;
		}

		public double Amplitude
		{
			get
			{
				return _amplitude;
			}
			set
			{
				_amplitude = value;
				_owner.Invalidate();
			}
		}

		public double Angle
		{
			get
			{
				return _angle;
			}
			set
			{
				_angle = value;
				_owner.Invalidate();
			}
		}
	}
}
