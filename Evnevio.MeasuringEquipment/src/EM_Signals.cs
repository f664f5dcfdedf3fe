/*
 * Models a power supply as six signals (U1 to U3, I1 to I3), each a list of harmonics with an
 * index, amplitude and phase angle. Signals creates its six Signal entries in its constructor in
 * TSignalIx order, so list position and enum value coincide, and every indexed lookup depends on
 * that. Values enter through SetSignal and come out as per-signal arrays or signal-by-harmonic
 * tables. The subtraction and division operators build new objects instead of changing their
 * operands. Overload checks pass from Signals down to each Harmonic, comparing amplitudes with a
 * limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnevio.MeasuringEquipment
{
    /// <summary>
    /// A list of harmonics defines a complete signal
    /// </summary>
    public class Signal : IList<Harmonic>
    {
        #region Constructor
		
		/// <summary>
		/// Starts with no harmonics; the index decides how IsVoltage and GetPhase classify the
		/// signal.
		/// </summary>
		public Signal( Signals.TSignalIx signalIx )
		{
			this.signalIx = signalIx;
		}

		/// <summary>
		/// Convenience form used by the subtraction operator to wrap a single resulting harmonic.
		/// </summary>
		public Signal( Signals.TSignalIx signalIx, Harmonic harmonic ) : this( signalIx )
		{
            _harmonicList.Add( harmonic );
		}

		#endregion

        #region IEnumerable Implementation

        /// <summary>
        /// Public List enumerator that foreach inside this class binds to, as in Copy and
        /// IsOverload.
        /// </summary>
        public List<Harmonic>.Enumerator GetEnumerator()
        {
            return _harmonicList.GetEnumerator();
        }

        IEnumerator<Harmonic> IEnumerable<Harmonic>.GetEnumerator()
        {
            return _harmonicList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new Exception( "The method or operation is not implemented."); 
        }
        #endregion		

		#region Public Methods

		/// <summary>
		/// Appends without checking for an existing entry with the same index, so duplicates can
		/// build up.
		/// </summary>
		public void Add(uint harmIx, double amplitude, double phaseAngle)
		{
			_harmonicList.Add( new Harmonic( harmIx, amplitude, phaseAngle ));
		}

		/// <summary>
		/// Scans the whole list and keeps the last match, so with duplicate indexes the most
		/// recently added one wins; returns null when no harmonic has that index.
		/// </summary>
		public Harmonic GetHarmonic(uint harmIx)
		{ 
			Harmonic harmonic = null;
			foreach(Harmonic oneHarmonic in _harmonicList)
			{
				if (oneHarmonic.harmonicIx == harmIx)
					harmonic = oneHarmonic;
			}
			return harmonic;
		}
		
		/// <summary>
		/// returns an array with the harmonic amplitudes
		/// </summary>
		/// <param name="nrOfHarmonics">harmonic amplitudes to be returned</param>
		public double[] GetHarmonicAmplitudes(int nrOfHarmonics)
		{
			// Harmonic indexes are 1-based and land at position index-1, so harmonic 3 fills slot
			// 2. Slots with no harmonic stay 0. A harmonic index of 0 or above nrOfHarmonics makes
			// the indexing throw. With duplicates, the later entry overwrites the earlier one.
			double[] harmonicAmplitudes = new double [ nrOfHarmonics ];
			foreach(Harmonic oneHarmonic in _harmonicList)
			{
				harmonicAmplitudes[oneHarmonic.harmonicIx - 1] = oneHarmonic.amplitude;
			}
			return harmonicAmplitudes;
		}

		/// <summary>
		/// returns an array with the harmonic phases
		/// </summary>
		/// <param name="nrOfHarmonics">harmonic phases to be retunred</param>
		public double[] GetHarmonicPhases(int nrOfHarmonics)
		{
			// Same 1-based placement as the amplitudes, so both arrays line up slot for slot.
			double[] harmonicPhases = new double [ nrOfHarmonics ];
			foreach(Harmonic oneHarmonic in _harmonicList)
			{
				harmonicPhases[oneHarmonic.harmonicIx - 1] = oneHarmonic.phaseAngle;
			}
			return harmonicPhases;
		}

        /// <summary>
        /// returns the rms value of the signal
        /// </summary>
        public double GetRMS()
        {
            // Root-sum-square of the amplitudes, with no √2 scaling: amplitudes 3 and 4 give
            // sqrt(9+16) = 5. An empty signal gives 0.
            double oneRMS = 0;
            foreach (Harmonic oneHarmonic in _harmonicList)
            {
                oneRMS += (oneHarmonic.amplitude * oneHarmonic.amplitude);
            }
            return Math.Sqrt(oneRMS);
        }

		/// <returns>a copy of the instance</returns>
		public Signal Copy()
		{
            // Deep copy: each harmonic is duplicated, so editing the copy leaves this instance
            // unchanged.
            Signal copy = new Signal(_signalIx);
			foreach(Harmonic harmonic in this)
			{
				copy.Add( harmonic.Copy() );
			}
			return copy;
		}

		/// <param name="maxAmplitude">maximum allowed amplitude across all harmonics</param>
		/// <returns>true if overload has been detectet</returns>
		public bool IsOverload(double maxAmplitude)
		{
            // Keeps looping after the first hit; the result is true if any harmonic exceeds the
            // limit.
            bool isOverload = false;
			foreach (Harmonic harmonic in this)
			{
                if (harmonic.IsOverload(maxAmplitude))
                    isOverload = true;
			}
			return isOverload;
		}

        #endregion

        #region Operator Overloading

        public static Signal operator -(Signal a, Signal b)
		{
            if (a.Count == 0 && b.Count == 0)
                return new Signal(a.signalIx);
            if (a.Count != 1 && b.Count != 1 && a[0].harmonicIx != 1 && b[0].harmonicIx != 1)
				throw new Exception( "Only fundamentals is comparable" );
			// The result holds only one harmonic, taken from a[0] - b[0], so any further harmonics
			// of either operand are dropped.
			return new Signal( a.signalIx, ( a[0] - b[0] ) );
		}

		/// <summary>
		/// Scales every harmonic into a new Signal with the same index, e.g. for averaging summed
		/// readings.
		/// </summary>
		public static Signal operator /(Signal signal, double factor)
		{
            Signal intermediate = new Signal(signal.signalIx);
			foreach( Harmonic harmonic in signal )
			{
				intermediate.Add(harmonic / factor);
			}
			return intermediate;
		}
        #endregion		

		#region Misc stuff

		/// <returns>true if actual signal is a voltage</returns>
		public bool IsVoltage()
		{
			// Relies on the enum order: U1..U3 are 0..2 and currents follow, so any value up to
			// SIGNAL_U3 is a voltage.
			if (_signalIx <= Signals.TSignalIx.SIGNAL_U3)
				return true;
            return false;
		}

		/// <summary>
		/// returns the phase of the signal
		/// </summary>
		public uint GetPhase()
		{
			// Maps both groups onto phases 1 to 3: U2 (1) gives 1+1 = 2, and I2 (4) gives 4-2 = 2.
			if (IsVoltage())
				return (uint)this._signalIx + 1;
			return ((uint)this._signalIx) - 2;
		}

        #endregion

        #region IList Implementation

        public void Add(Harmonic value)
        {
            _harmonicList.Add(value);
        }

        public Harmonic this[int index]
        {
            get
            {
                return _harmonicList[index];
            }
            set
            {
                _harmonicList[index] = value;
            }
        }

        public void Clear()
        {
            _harmonicList.Clear();
        }

        public bool Contains(Harmonic value)
        {
            return _harmonicList.Contains(value);
        }

        public int IndexOf(Harmonic value)
        {
            return _harmonicList.IndexOf(value);
        }

        public void Insert(int index, Harmonic value)
        {
            _harmonicList.Insert(index, value);
        }

        public bool IsFixedSize
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool IsReadOnly
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool Remove(Harmonic value)
        {
            return _harmonicList.Remove(value);
        }

        public void RemoveAt(int index)
        {
            _harmonicList.RemoveAt(index);
        }

        public void CopyTo(Harmonic[] array, int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Count
        {
            get { return _harmonicList.Count; }
        }

        public bool IsSynchronized
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public object SyncRoot
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        #endregion
        /// <summary>
        /// Changing the index after construction also changes what IsVoltage and GetPhase return.
        /// </summary>
        public Signals.TSignalIx signalIx
        {
            get { return _signalIx; }
            set { _signalIx = value; }
        }
        private Signals.TSignalIx _signalIx;

        /// <summary>
        /// Backing store for every list operation and calculation here; it is public, so outside
        /// code can alter it directly.
        /// </summary>
        public List<Harmonic> _harmonicList = new List<Harmonic>();
	}

	/// <summary>
	/// A single harmonic of a signal
	/// </summary>
	public class Harmonic 
	{
		/// <summary>
		/// Stores values as given; the index is not checked against any range.
		/// </summary>
		public Harmonic(uint harmIx, double amplitude, double phaseAngle)
		{
			_harmIx = harmIx;
			_ampl = amplitude;
			_phase= phaseAngle;
		}

		/// <returns>a copy of the actual instance</returns>
		public Harmonic Copy()
		{
			return new Harmonic(this._harmIx, this._ampl, this._phase);
		}

		/// <returns>true on overload</returns>
		public bool IsOverload(double maxAmplitude)
		{
			// Strict comparison: an amplitude equal to the limit is not an overload. The phase is
			// ignored.
			if (this._ampl > maxAmplitude)
				return true;
			return false;
		}

        #region Operator Overloading

        /// <summary>
        /// Subtracts amplitude and phase separately: (230, 10) - (220, 4) gives (10, 6). Mismatched
        /// harmonic indexes throw.
        /// </summary>
        public static Harmonic operator -(Harmonic a, Harmonic b)
		{
			if ( a.harmonicIx != b.harmonicIx )
				throw new Exception( "Only same harmonic is comparable" ); 
			return new Harmonic( a.harmonicIx, ( a.amplitude - b.amplitude ), ( a.phaseAngle - b.phaseAngle  ) );
		}

		public static Harmonic operator /(Harmonic harmonic, double factor)
		{
			// Divides both amplitude and phase by the factor: (230, 120) / 2 gives (115, 60).
			return new Harmonic( harmonic.harmonicIx, ( harmonic.amplitude / factor ), ( harmonic.phaseAngle / factor ) );
		}
        #endregion

        #region Misc stuff
		
		public uint harmonicIx
		{ 
			set{_harmIx	= value; }
			get{return _harmIx;}
		}

		public double amplitude
		{
			set{_ampl = value; }
			get{return _ampl;}
		}

		public double phaseAngle
		{
			set{_phase = value;}
			get{return _phase;}
		}

        #endregion

        #region Variables

        private uint _harmIx;
		private double _ampl;
		private double _phase;
        #endregion		
	}

	/// <summary>
	/// A signal defines a n-phase power supply system:
	/// Voltages: U1, U2, U3? 
	/// Currents: I1, I2, I3?
	/// </summary>
	public class Signals : IList<Signal>
	{
		/// <summary>
		/// Names in TSignalIx order, so a TSignalIx cast to int indexes its display name.
		/// </summary>
		public static string[] SignalNames = new string[] { "U1", "U2", "U3", "I1", "I2", "I3" };
		/// <summary>
		/// The numeric values double as positions in the signal list and as rows of the harmonic
		/// tables.
		/// </summary>
		public enum TSignalIx {SIGNAL_U1 = 0, SIGNAL_U2, SIGNAL_U3, SIGNAL_I1, SIGNAL_I2, SIGNAL_I3};
		public enum TSignalUnit{SIGNAL_VOLTAGE = 0, SIGNAL_CURRENT};
		public enum TSignalPhase{SIGNAL_L1 = 0, SIGNAL_L2, SIGNAL_L3};

		public double frequency
		{
			get { return _frequency; }
			set { _frequency = value; }
		}
		private double _frequency;

		#region Constructor's and initialisation's

		/// <summary>
		/// Fills the list in enum order; later code reads positions 0 to 5 directly and expects
		/// exactly these six entries.
		/// </summary>
		public Signals()
		{
            _signalList.Add(new Signal(TSignalIx.SIGNAL_U1));
            _signalList.Add(new Signal(TSignalIx.SIGNAL_U2));
            _signalList.Add(new Signal(TSignalIx.SIGNAL_U3));
            _signalList.Add(new Signal(TSignalIx.SIGNAL_I1));
            _signalList.Add(new Signal(TSignalIx.SIGNAL_I2));
            _signalList.Add(new Signal(TSignalIx.SIGNAL_I3));
		}

		/// <summary>
		/// Builds a symmetric three-phase set: each signal gets one fundamental, with phases 0,
		/// -120 and 120 for both voltages and currents.
		/// </summary>
		public Signals(double voltage, double current)
			: this()
		{
			this.SetSignal(TSignalIx.SIGNAL_U1, voltage, 0);
			this.SetSignal(TSignalIx.SIGNAL_U2, voltage, -120);
			this.SetSignal(TSignalIx.SIGNAL_U3, voltage, 120);
			this.SetSignal(TSignalIx.SIGNAL_I1, current, 0);
			this.SetSignal(TSignalIx.SIGNAL_I2, current, -120);
			this.SetSignal(TSignalIx.SIGNAL_I3, current, 120);
		}
		
		/// <summary>
		/// resets all signals to zero
		/// </summary>
		public void Reset()
		{
			// Empties the harmonic lists but keeps the six Signal objects and their indexes, so
			// SetSignal works afterwards.
			_signalList[0].Clear();
			_signalList[1].Clear();
			_signalList[2].Clear();
			_signalList[3].Clear();
			_signalList[4].Clear();
			_signalList[5].Clear();
		}

		/// <param name="signalIx">signal to be set</param>
		/// <param name="amplitude">corrensponding amplitude</param>
		/// <param name="phaseAngle">corrensponding angle</param>
		public void SetSignal( TSignalIx signalIx, double amplitude, double phaseAngle )
		{
			// Clears first so the signal ends up with only this fundamental (harmonic 1).
			_signalList[(int)signalIx].Clear();
			SetSignal( signalIx, 1, amplitude, phaseAngle);
		}

		public void SetSignal( TSignalIx signalIx, uint harmonic, double amplitude, double phaseAngle)
		{
			// Appends without clearing, so setting the same harmonic twice leaves two entries; the
			// later one wins in GetHarmonic and in the amplitude and phase arrays.
			_signalList[(int)signalIx].Add( harmonic, amplitude, phaseAngle);
		}

		#endregion


		/// <returns>a copy of the signal instance</returns>
		public Signals Copy()
		{
			// Starts from a fresh six-slot set and replaces each slot with a deep copy; frequency
			// is copied as well.
			Signals intermediate = new Signals();
			intermediate.frequency = this.frequency;
			intermediate[0] = this[0].Copy();
			intermediate[1] = this[1].Copy();
			intermediate[2] = this[2].Copy();
			intermediate[3] = this[3].Copy();
			intermediate[4] = this[4].Copy();
			intermediate[5] = this[5].Copy();
			return intermediate;
		}
		/// <summary>
		/// compars the voltages against uMax and the currents against uMin
		/// </summary>
		/// <returns>true on overload</returns>
		public bool IsOverload(double uMax,double uMin, out TSignalUnit signalUnit)
		{
			bool isOverload = false;
			// VOLTAGE is also the value reported when nothing is overloaded, so callers must check
			// the return value before using it.
			signalUnit = TSignalUnit.SIGNAL_VOLTAGE;
			//voltages
			if (_signalList[0].IsOverload(uMax))
			{
				isOverload = true;
                signalUnit = TSignalUnit.SIGNAL_VOLTAGE;
            }
			if ((isOverload == false)&&(_signalList[1].IsOverload(uMax)))
			{
				isOverload = true;
				signalUnit = TSignalUnit.SIGNAL_VOLTAGE;
			}
			if ((isOverload == false)&&(_signalList[2].IsOverload(uMax)))
			{
				isOverload = true;
				signalUnit = TSignalUnit.SIGNAL_VOLTAGE;
			}
			//currents
			if ((isOverload == false)&&(_signalList[3].IsOverload(uMin)))
			{
				isOverload = true;
				signalUnit = TSignalUnit.SIGNAL_CURRENT;
			}
			if ((isOverload == false)&&(_signalList[4].IsOverload(uMin)))
			{
				isOverload = true;
				signalUnit = TSignalUnit.SIGNAL_CURRENT;
			}
			if ((isOverload == false)&&(_signalList[5].IsOverload(uMin)))
			{
				isOverload = true;
				signalUnit = TSignalUnit.SIGNAL_CURRENT;
			}
			return isOverload;
		}

		/// <summary>
		/// returns an array with all harmonic amplitudes
		/// </summary>
		public double[,] GetHarmonicAmplitudes(int nrOfHarmonics)
		{
			// One row per TSignalIx value (six rows), one column per harmonic, with harmonic 1 in
			// column 0.
			double[,] harmonicAmplitudes = new double[6,nrOfHarmonics]; 
			foreach(TSignalIx signalIx in Enum.GetValues( typeof(TSignalIx) ) )
			{
				double[] amplitudes = _signalList[(int)signalIx].GetHarmonicAmplitudes(nrOfHarmonics);
				for(int harmIx = 0; harmIx < nrOfHarmonics; harmIx++)
				{
					harmonicAmplitudes[(int)signalIx, harmIx] = amplitudes[harmIx];
				}
			}
			return harmonicAmplitudes;
		}

		/// <summary>
		/// returns an array with all harmonic phases
		/// </summary>
		public double[,] GetHarmonicPhases(int nrOfHarmonics)
		{
			// Same layout as the amplitude table, so [signal, column] refers to the same harmonic
			// in both.
			double[,] harmonicPhases = new double[6,nrOfHarmonics]; 
			foreach(TSignalIx signalIx in Enum.GetValues( typeof(TSignalIx) ) )
			{
				double[] phases = _signalList[(int)signalIx].GetHarmonicPhases(nrOfHarmonics);
				for(int harmIx = 0; harmIx < nrOfHarmonics; harmIx++)
				{
					harmonicPhases[(int)signalIx, harmIx] = phases[harmIx];
				}
			}
			return harmonicPhases;
		}

		public static Signals operator -(Signals a, Signals b)
		{
			// Frequency is taken from the left operand, and each signal keeps only its fundamental
			// difference.
			Signals intermediate = new Signals();
			intermediate.frequency = a.frequency;
			intermediate[0] = a[0] - b[0];
			intermediate[1] = a[1] - b[1];
			intermediate[2] = a[2] - b[2];
			intermediate[3] = a[3] - b[3];
			intermediate[4] = a[4] - b[4];
			intermediate[5] = a[5] - b[5];
			return intermediate;
		}

		public static Signals operator /(Signals signals, double factor)
		{
			// Each of the six signals is divided separately; frequency is carried over unchanged.
			Signals intermediate = new Signals();
			intermediate.frequency = signals.frequency;
			intermediate[0] = signals[0] / factor;
			intermediate[1] = signals[1] / factor;
			intermediate[2] = signals[2] / factor;
			intermediate[3] = signals[3] / factor;
			intermediate[4] = signals[4] / factor;
			intermediate[5] = signals[5] / factor;
			return intermediate;
		}

        #region IList Implementation

        public int IndexOf(Signal item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Insert(int index, Signal item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveAt(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Gives direct access by position 0 to 5, matching the TSignalIx values; the setter
        /// replaces the whole Signal object.
        /// </summary>
        public Signal this[int index]
        {
            get { return _signalList[index]; }
            set { _signalList[index] = value; }
        }

        public void Add(Signal item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Contains(Signal item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void CopyTo(Signal[] array, int arrayIndex)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int Count
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool IsReadOnly
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool Remove(Signal item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Yields the six signals in TSignalIx order.
        /// </summary>
        public IEnumerator<Signal> GetEnumerator()
        {
            return _signalList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        /// <summary>
        /// array of signals
        /// index is arbitrary and depends on final implementation
        /// </summary>
        private List<Signal> _signalList = new List<Signal>();

	}

	/// <summary>
	/// specially built for 3-element and 2-element testsystems
	/// </summary>
	internal enum TSignalMode {mode3Element, mode2Element};
}
