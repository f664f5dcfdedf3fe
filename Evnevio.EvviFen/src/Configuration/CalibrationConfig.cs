/*
 * Keeps a transducer's calibration tables as arrays of 16-bit register values and moves them
 * between this object, XML and a Modbus holding-register device through an IMessagePersistablePT.
 * Input calibration is one common frequency table plus four tables for each of three voltage and
 * three current phases: amplitude breakpoints, amplitude corrections given amplitude, amplitude
 * corrections given frequency, and phase corrections given amplitude. Each input array is sent and
 * fetched as its own block at its own start register. Analog-output calibration is packed into one
 * 52-register span that is read in a single request but written in nine pieces at fixed offsets.
 * The block-level methods accept a null persist target and then use the bound transducer if it is
 * connected, and they fold every transfer outcome into one TransmitResult; the public properties
 * expose the same arrays to XmlSerializer.
 */
using System;
using System.Collections.Generic;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Common;
using System.Xml.Serialization;

namespace Evnevio.EvviFen.Configuration
{
	/// <summary>
	/// The Xml attributes let XmlSerializer save and load the whole set of tables through the
	/// public properties below; the register arrays are the only state, and both the transfer
	/// methods and the serializer read and replace them.
	/// </summary>
	[Serializable]
	[XmlRoot]
	public class CalibrationConfig : ConfigurationContext
	{
		#region Input

		#region Construction

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; this one passes null to the
		/// base, so no transducer is bound and a null persist argument cannot fall back to one.
		/// </summary>
		public CalibrationConfig()
			: base( null )
		{
			// Reset has an empty body here, so a new instance keeps the field initializers: every
			// array holds 8 zeros and every analog-output offset is 0. Only ResetInput and
			// ResetAnalogOutput put 0x8000 into the common breakpoint tables.
			Reset();
		}

		/// <summary>
		/// Binds the configuration to a transducer. The transfer methods use it as their target
		/// whenever their persist argument is null.
		/// </summary>
		public CalibrationConfig( ProTransducer transducer )
			: base( transducer )
		{
			Reset();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The generic Write always throws, so nothing can send calibration through the base-class
		/// path; callers must use WriteInputCalibration or WriteCalibrationAnalogOutput instead.
		/// Read, by contrast, is overridden to fetch everything.
		/// </summary>
		public override TransmitResult Write( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();
			throw new Exception( "Calibration should not be written with this method." );
		}

		/// <summary>
		/// Sends all input tables in five groups: the common frequency table, then breakpoints,
		/// amplitude corrections given amplitude, amplitude corrections given frequency and phase
		/// corrections given amplitude. The analog-output block is not part of this; it goes
		/// through WriteCalibrationAnalogOutput.
		/// </summary>
		public TransmitResult WriteInputCalibration( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			// A null persist is replaced by the bound transducer when it reports connected;
			// otherwise the method returns at once with only trNotConnected and sends nothing.
			// Resolving persist here means the five helpers below receive a non-null target and
			// skip their own fallback.
			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

			// Every group is sent even if an earlier one fails, because the return values are only
			// added to result and never tested. The caller must inspect the combined result to
			// learn whether any register block was rejected.
			result.Add( WriteCommonCalibrationBreakpoints( persist ) );
			result.Add( WriteAmplitudeBreakpoints( persist ) );
			result.Add( WriteAmplitudeCalibCorrGivenAmplitude( persist ) );
			result.Add( WriteAmplitudeCalibCorrGivenFrequency( persist ) );
			result.Add( WritePhaseCalibCorrGivenAmplitude( persist ) );

			return result;
		}

		/// <summary>
		/// This writes the common frequency table as one block at CommonCalibrationBreakpointsFrequency. The
		/// register count equals the array length, which is 8 by default.
		/// </summary>
		public TransmitResult WriteCommonCalibrationBreakpoints( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

			// The write covers only the length of the array, the same span that
			// ReadCommonCalibrationBreakpoints reads back.
			TransducerMessage message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsFrequency );
			// The message carries the whole array, so its length sets how many registers are
			// written. With the default 8 entries this is registers 0 to 7 counted from
			// CommonCalibrationBreakpointsFrequency.
			message.Parameters.AddRange( _commonCalibrationFrequency );
			result.Add( persist.Write( message ) );

			return result;
		}

		/// <summary>
		/// Writes the six breakpoint tables as six separate messages, voltage phases 1 to 3 and
		/// then current phases 1 to 3. Each message starts at that table's own register constant,
		/// so the tables need not be adjacent on the device.
		/// </summary>
		public TransmitResult WriteAmplitudeBreakpoints( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

            // No check sits between the six writes: a failure on one phase is recorded in result
            // and the remaining phases are still sent.
            TransducerMessage message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsVoltagePhase1);
			message.Parameters.AddRange( _amplitudeCalibBreakpointsVoltagePhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsVoltagePhase2);
			message.Parameters.AddRange( _amplitudeCalibBreakpointsVoltagePhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsVoltagePhase3);
			message.Parameters.AddRange( _amplitudeCalibBreakpointsVoltagePhase3 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsCurrentPhase1);
			message.Parameters.AddRange( _amplitudeCalibBreakpointsCurrentPhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsCurrentPhase2);
			message.Parameters.AddRange( _amplitudeCalibBreakpointsCurrentPhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsCurrentPhase3);
			message.Parameters.AddRange( _amplitudeCalibBreakpointsCurrentPhase3 );
			result.Add( persist.Write( message ) );

			return result;
		}

		/// <summary>
		/// Same pattern as WriteAmplitudeBreakpoints, applied to the six tables of amplitude
		/// corrections given amplitude. Each table is one message whose register count equals that
		/// array's length.
		/// </summary>
		public TransmitResult WriteAmplitudeCalibCorrGivenAmplitude( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

            TransducerMessage message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeVoltagePhase1);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenAmplitudeVoltagePhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeVoltagePhase2);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenAmplitudeVoltagePhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeVoltagePhase3);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenAmplitudeVoltagePhase3 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeCurrentPhase1);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenAmplitudeCurrentPhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeCurrentPhase2);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenAmplitudeCurrentPhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeCurrentPhase3);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenAmplitudeCurrentPhase3 );
			result.Add( persist.Write( message ) );

			return result;
		}

		/// <summary>
		/// Sends the six phase-correction-given-amplitude tables, voltage phases 1 to 3 then
		/// current phases 1 to 3. Every outcome is added to the returned result.
		/// </summary>
		public TransmitResult WritePhaseCalibCorrGivenAmplitude( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

            TransducerMessage message = new TransducerMessage(ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeVoltagePhase1);
			message.Parameters.AddRange( _phaseCalibCorrGivenAmplitudeVoltagePhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeVoltagePhase2);
			message.Parameters.AddRange( _phaseCalibCorrGivenAmplitudeVoltagePhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeVoltagePhase3);
			message.Parameters.AddRange( _phaseCalibCorrGivenAmplitudeVoltagePhase3 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeCurrentPhase1);
			message.Parameters.AddRange( _phaseCalibCorrGivenAmplitudeCurrentPhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeCurrentPhase2);
			message.Parameters.AddRange( _phaseCalibCorrGivenAmplitudeCurrentPhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeCurrentPhase3);
			message.Parameters.AddRange( _phaseCalibCorrGivenAmplitudeCurrentPhase3 );
			result.Add( persist.Write( message ) );

			return result;
		}

		/// <summary>
		/// Sends the six amplitude-correction-given-frequency tables in the same
		/// voltage-then-current order. WriteInputCalibration calls this before the phase
		/// corrections, but each table goes to its own register, so the order does not change what
		/// ends up stored.
		/// </summary>
		public TransmitResult WriteAmplitudeCalibCorrGivenFrequency( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

            TransducerMessage message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyVoltagePhase1);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenFrequencyVoltagePhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyVoltagePhase2);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenFrequencyVoltagePhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyVoltagePhase3);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenFrequencyVoltagePhase3 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyCurrentPhase1);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenFrequencyCurrentPhase1 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyCurrentPhase2);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenFrequencyCurrentPhase2 );
			result.Add( persist.Write( message ) );

            message = new TransducerMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyCurrentPhase3);
			message.Parameters.AddRange( _amplitudeCalibCorrGivenFrequencyCurrentPhase3 );
			result.Add( persist.Write( message ) );

			return result;
		}
		#endregion

		#endregion

		#region Output

		#region Public methods

		/// <summary>
		/// The analog-output block is written as nine separate messages at fixed offsets from
		/// CommonCalibrationBreakpointsAnalogOutput. These offsets must match the 52-register layout
		/// that ReadCalibrationAnalogOutput parses. If you change one side, change the other.
		/// </summary>
		public TransmitResult WriteCalibrationAnalogOutput( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

			// Worked layout for the default 8-entry arrays, counted from the base register. The
			// common table fills 0 to 7, output 1 fills 16 to 23 with its offset at 24, output 2
			// fills 25 to 32 with its offset at 33, output 3 fills 34 to 41 with its offset at 42,
			// and output 4 fills 43 to 50 with its offset at 51. Registers 8 to 15 are neither
			// written here nor copied by the read.
			TransducerMessage message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput );
			message.Parameters.AddRange( _commonCalibrationBreakpointsAnalogOutput );
			result.Add( persist.Write( message ) );

			// The offsets below are fixed numbers, not derived from array lengths. An output array
			// longer than 8 would run into the next slot; for example, a 9-entry output 1 would
			// also write register 24, and the offset message that follows overwrites it.
			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 16 );
			message.Parameters.AddRange( _calibrationAnalogOutput1 );
			result.Add( persist.Write( message ) );

			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 24 );
			// The single offset value goes in with Add, so this message covers exactly one
			// register.
			message.Parameters.Add( CalibrationAnalogOutput1Offset );
			result.Add( persist.Write( message ) );

			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 25 );
			// The property returns the same array as _calibrationAnalogOutput2, so sending through
			// the property or through the field sends identical data.
			message.Parameters.AddRange( CalibrationAnalogOutput2 );
			result.Add( persist.Write( message ) );

			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 33 );
			message.Parameters.Add( CalibrationAnalogOutput2Offset );
			result.Add( persist.Write( message ) );

			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 34 );
			message.Parameters.AddRange( CalibrationAnalogOutput3 );
			result.Add( persist.Write( message ) );

			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 42 );
			message.Parameters.Add( CalibrationAnalogOutput3Offset );
			result.Add( persist.Write( message ) );

			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 43 );
			message.Parameters.AddRange( CalibrationAnalogOutput4 );
			result.Add( persist.Write( message ) );

			message = new TransducerMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput + 51 );
			message.Parameters.Add( CalibrationAnalogOutput4Offset );
			result.Add( persist.Write( message ) );

			return result;
		}
		#endregion

		#endregion

		#region Common

		/// <summary>
		/// Each getter returns the stored array itself, not a copy, so a caller that edits the
		/// returned array changes what the next write sends. A setter stores the caller's array,
		/// and its length then becomes the register count of that table in later reads and writes;
		/// a null value makes the later Length accesses throw.
		/// </summary>
		[XmlElement]
		public ushort[] CommonCalibrationFrequency
		{
			get { return _commonCalibrationFrequency; }
			set { _commonCalibrationFrequency = value; }
		}

		/// <summary>
		/// The per-phase properties follow the same reference semantics as
		/// CommonCalibrationFrequency. XmlSerializer fills them element by element when loading,
		/// replacing the default 8-entry arrays with whatever length the file holds.
		/// </summary>
		[XmlElement]
		public ushort[] AmplitudeCalibBreakpointsVoltagePhase1
		{
			get { return _amplitudeCalibBreakpointsVoltagePhase1; }
			set { _amplitudeCalibBreakpointsVoltagePhase1 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenAmplitudeVoltagePhase1
		{
			get { return _amplitudeCalibCorrGivenAmplitudeVoltagePhase1; }
			set { _amplitudeCalibCorrGivenAmplitudeVoltagePhase1 = value; }
		}

		[XmlElement]
		public ushort[] PhaseCalibCorrGivenAmplitudeVoltagePhase1
		{
			get { return _phaseCalibCorrGivenAmplitudeVoltagePhase1; }
			set { _phaseCalibCorrGivenAmplitudeVoltagePhase1 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenFrequencyVoltagePhase1
		{
			get { return _amplitudeCalibCorrGivenFrequencyVoltagePhase1; }
			set { _amplitudeCalibCorrGivenFrequencyVoltagePhase1 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibBreakpointsVoltagePhase2
		{
			get { return _amplitudeCalibBreakpointsVoltagePhase2; }
			set { _amplitudeCalibBreakpointsVoltagePhase2 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenAmplitudeVoltagePhase2
		{
			get { return _amplitudeCalibCorrGivenAmplitudeVoltagePhase2; }
			set { _amplitudeCalibCorrGivenAmplitudeVoltagePhase2 = value; }
		}

		[XmlElement]
		public ushort[] PhaseCalibCorrGivenAmplitudeVoltagePhase2
		{
			get { return _phaseCalibCorrGivenAmplitudeVoltagePhase2; }
			set { _phaseCalibCorrGivenAmplitudeVoltagePhase2 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenFrequencyVoltagePhase2
		{
			get { return _amplitudeCalibCorrGivenFrequencyVoltagePhase2; }
			set { _amplitudeCalibCorrGivenFrequencyVoltagePhase2 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibBreakpointsVoltagePhase3
		{
			get { return _amplitudeCalibBreakpointsVoltagePhase3; }
			set { _amplitudeCalibBreakpointsVoltagePhase3 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenAmplitudeVoltagePhase3
		{
			get { return _amplitudeCalibCorrGivenAmplitudeVoltagePhase3; }
			set { _amplitudeCalibCorrGivenAmplitudeVoltagePhase3 = value; }
		}

		[XmlElement]
		public ushort[] PhaseCalibCorrGivenAmplitudeVoltagePhase3
		{
			get { return _phaseCalibCorrGivenAmplitudeVoltagePhase3; }
			set { _phaseCalibCorrGivenAmplitudeVoltagePhase3 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenFrequencyVoltagePhase3
		{
			get { return _amplitudeCalibCorrGivenFrequencyVoltagePhase3; }
			set { _amplitudeCalibCorrGivenFrequencyVoltagePhase3 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibBreakpointsCurrentPhase1
		{
			get { return _amplitudeCalibBreakpointsCurrentPhase1; }
			set { _amplitudeCalibBreakpointsCurrentPhase1 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenAmplitudeCurrentPhase1
		{
			get { return _amplitudeCalibCorrGivenAmplitudeCurrentPhase1; }
			set { _amplitudeCalibCorrGivenAmplitudeCurrentPhase1 = value; }
		}

		[XmlElement]
		public ushort[] PhaseCalibCorrGivenAmplitudeCurrentPhase1
		{
			get { return _phaseCalibCorrGivenAmplitudeCurrentPhase1; }
			set { _phaseCalibCorrGivenAmplitudeCurrentPhase1 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenFrequencyCurrentPhase1
		{
			get { return _amplitudeCalibCorrGivenFrequencyCurrentPhase1; }
			set { _amplitudeCalibCorrGivenFrequencyCurrentPhase1 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibBreakpointsCurrentPhase2
		{
			get { return _amplitudeCalibBreakpointsCurrentPhase2; }
			set { _amplitudeCalibBreakpointsCurrentPhase2 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenAmplitudeCurrentPhase2
		{
			get { return _amplitudeCalibCorrGivenAmplitudeCurrentPhase2; }
			set { _amplitudeCalibCorrGivenAmplitudeCurrentPhase2 = value; }
		}

		[XmlElement]
		public ushort[] PhaseCalibCorrGivenAmplitudeCurrentPhase2
		{
			get { return _phaseCalibCorrGivenAmplitudeCurrentPhase2; }
			set { _phaseCalibCorrGivenAmplitudeCurrentPhase2 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenFrequencyCurrentPhase2
		{
			get { return _amplitudeCalibCorrGivenFrequencyCurrentPhase2; }
			set { _amplitudeCalibCorrGivenFrequencyCurrentPhase2 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibBreakpointsCurrentPhase3
		{
			get { return _amplitudeCalibBreakpointsCurrentPhase3; }
			set { _amplitudeCalibBreakpointsCurrentPhase3 = value; }
		}

		[XmlElement]
		public ushort[] PhaseCalibCorrGivenAmplitudeCurrentPhase3
		{
			get { return _phaseCalibCorrGivenAmplitudeCurrentPhase3; }
			set { _phaseCalibCorrGivenAmplitudeCurrentPhase3 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenAmplitudeCurrentPhase3
		{
			get { return _amplitudeCalibCorrGivenAmplitudeCurrentPhase3; }
			set { _amplitudeCalibCorrGivenAmplitudeCurrentPhase3 = value; }
		}

		[XmlElement]
		public ushort[] AmplitudeCalibCorrGivenFrequencyCurrentPhase3
		{
			get { return _amplitudeCalibCorrGivenFrequencyCurrentPhase3; }
			set { _amplitudeCalibCorrGivenFrequencyCurrentPhase3 = value; }
		}

		/// <summary>
		/// The analog-output arrays must stay 8 entries long. ReadCalibrationAnalogOutput copies
		/// them at the fixed positions 0, 16, 25, 34 and 43 of a 52-register read, and
		/// WriteCalibrationAnalogOutput uses the same positions.
		/// </summary>
		[XmlElement]
		public ushort[] CommonCalibrationBreakpointsAnalogOutput
		{
			get { return _commonCalibrationBreakpointsAnalogOutput; }
			set { _commonCalibrationBreakpointsAnalogOutput = value; }
		}

		[XmlElement]
		public ushort[] CalibrationAnalogOutput1
		{
			get { return _calibrationAnalogOutput1; }
			set { _calibrationAnalogOutput1 = value; }
		}

		/// <summary>
		/// A single register value stored at position 24 of the analog-output span. It is
		/// serialized as one XML element rather than an array.
		/// </summary>
		[XmlElement]
		public ushort CalibrationAnalogOutput1Offset
		{
			get { return _calibrationAnalogOutput1Offset; }
			set { _calibrationAnalogOutput1Offset = value; }
		}

		[XmlElement]
		public ushort[] CalibrationAnalogOutput2
		{
			get { return _calibrationAnalogOutput2; }
			set { _calibrationAnalogOutput2 = value; }
		}

		[XmlElement]
		public ushort CalibrationAnalogOutput2Offset
		{
			get { return _calibrationAnalogOutput2Offset; }
			set { _calibrationAnalogOutput2Offset = value; }
		}

		[XmlElement]
		public ushort[] CalibrationAnalogOutput3
		{
			get { return _calibrationAnalogOutput3; }
			set { _calibrationAnalogOutput3 = value; }
		}

		[XmlElement]
		public ushort CalibrationAnalogOutput3Offset
		{
			get { return _calibrationAnalogOutput3Offset; }
			set { _calibrationAnalogOutput3Offset = value; }
		}

		[XmlElement]
		public ushort[] CalibrationAnalogOutput4
		{
			get { return _calibrationAnalogOutput4; }
			set { _calibrationAnalogOutput4 = value; }
		}

		[XmlElement]
		public ushort CalibrationAnalogOutput4Offset
		{
			get { return _calibrationAnalogOutput4Offset; }
			set { _calibrationAnalogOutput4Offset = value; }
		}
		#endregion

		#region Input

		#region Private members

		/// <summary>
		/// Every input table starts as 8 zeros from this initializer; the array length is what
		/// decides how many registers each read requests and each write sends.
		/// </summary>
		private ushort[] _commonCalibrationFrequency = new ushort[8];

		private ushort[] _amplitudeCalibBreakpointsVoltagePhase1 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenAmplitudeVoltagePhase1 = new ushort[8];

		private ushort[] _phaseCalibCorrGivenAmplitudeVoltagePhase1 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenFrequencyVoltagePhase1 = new ushort[8];

		private ushort[] _amplitudeCalibBreakpointsVoltagePhase2 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenAmplitudeVoltagePhase2 = new ushort[8];

		private ushort[] _phaseCalibCorrGivenAmplitudeVoltagePhase2 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenFrequencyVoltagePhase2 = new ushort[8];

		private ushort[] _amplitudeCalibBreakpointsVoltagePhase3 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenAmplitudeVoltagePhase3 = new ushort[8];

		private ushort[] _phaseCalibCorrGivenAmplitudeVoltagePhase3 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenFrequencyVoltagePhase3 = new ushort[8];

		private ushort[] _amplitudeCalibBreakpointsCurrentPhase1 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenAmplitudeCurrentPhase1 = new ushort[8];

		private ushort[] _phaseCalibCorrGivenAmplitudeCurrentPhase1 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenFrequencyCurrentPhase1 = new ushort[8];

		private ushort[] _amplitudeCalibBreakpointsCurrentPhase2 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenAmplitudeCurrentPhase2 = new ushort[8];

		private ushort[] _phaseCalibCorrGivenAmplitudeCurrentPhase2 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenFrequencyCurrentPhase2 = new ushort[8];

		private ushort[] _amplitudeCalibBreakpointsCurrentPhase3 = new ushort[8];

		private ushort[] _phaseCalibCorrGivenAmplitudeCurrentPhase3 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenAmplitudeCurrentPhase3 = new ushort[8];

		private ushort[] _amplitudeCalibCorrGivenFrequencyCurrentPhase3 = new ushort[8];
		#endregion

		#endregion

		#region Output

		#region Public methods

		/// <summary>
		/// Reads every group, including the analog-output block that WriteInputCalibration leaves
		/// out. No null check happens here: each helper resolves persist itself, so with a null
		/// persist and a disconnected transducer each call adds its own trNotConnected entry.
		/// </summary>
		public override TransmitResult Read( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			// The calls are not stopped by a failure. A failed group leaves its arrays with their
			// previous values, while the other groups can still be updated.
			result.Add( ReadCommonCalibrationBreakpoints( persist ) );
			result.Add( ReadAmplitudeBreakpoints( persist ) );
			result.Add( ReadAmplitudeCalibCorrGivenAmplitude( persist ) );
			result.Add( ReadAmplitudeCalibCorrGivenFrequency( persist ) );
			result.Add( ReadPhaseCalibCorrGivenAmplitude( persist ) );
			result.Add( ReadCalibrationAnalogOutput( persist ) );
			result.Add( ReadCalibrationAnalogOutput( persist ) );

			return result;
		}

		/// <summary>
		/// This reads the common frequency table from CommonCalibrationBreakpointsFrequency.
		/// </summary>
		public TransmitResult ReadCommonCalibrationBreakpoints( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

			// It requests the table length, starting at the register the write starts at.
			TransducerReadMessage message = new TransducerReadMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsFrequency, (ushort)_commonCalibrationFrequency.Length );
			// Read takes the message by ref, and the returned registers are taken from
			// message.Parameters after the call, so the copy must come after this line.
			result.Add( persist.Read( ref message ) );
			// The arrays are overwritten only when the read succeeded. On failure the previous
			// values stay, and the failure is returned to the caller.
			if( result.Success() )
			{
				message.Parameters.CopyTo( 0, _commonCalibrationFrequency, 0, _commonCalibrationFrequency.Length );
			}
			else return result;

			return result;
		}

		/// <summary>
		/// Reads the six breakpoint tables with one request each, asking for as many registers as
		/// each local array holds, and copies them back in place in the same voltage-then-current
		/// order used by the write.
		/// </summary>
		public TransmitResult ReadAmplitudeBreakpoints( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

            TransducerReadMessage message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsVoltagePhase1, (ushort)_amplitudeCalibBreakpointsVoltagePhase1.Length);
			result.Add( persist.Read( ref message ) );
			// This check runs on the combined result, which also holds the outcomes of every
			// earlier read in this method, not only the one just made.
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibBreakpointsVoltagePhase1, 0, _amplitudeCalibBreakpointsVoltagePhase1.Length );

            message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibBreakpointsVoltagePhase2, (ushort)_amplitudeCalibBreakpointsVoltagePhase2.Length);
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibBreakpointsVoltagePhase2, 0, _amplitudeCalibBreakpointsVoltagePhase2.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibBreakpointsVoltagePhase3, (ushort)_amplitudeCalibBreakpointsVoltagePhase3.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibBreakpointsVoltagePhase3, 0, _amplitudeCalibBreakpointsVoltagePhase3.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibBreakpointsCurrentPhase1, (ushort)_amplitudeCalibBreakpointsCurrentPhase1.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibBreakpointsCurrentPhase1, 0, _amplitudeCalibBreakpointsCurrentPhase1.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibBreakpointsCurrentPhase2, (ushort)_amplitudeCalibBreakpointsCurrentPhase2.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibBreakpointsCurrentPhase2, 0, _amplitudeCalibBreakpointsCurrentPhase2.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibBreakpointsCurrentPhase3, (ushort)_amplitudeCalibBreakpointsCurrentPhase3.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibBreakpointsCurrentPhase3, 0, _amplitudeCalibBreakpointsCurrentPhase3.Length );

			return result;
		}

		/// <summary>
		/// Fetches the six amplitude-correction-given-amplitude tables, one request per table sized
		/// by that array's length. Each table is copied only after the check on the combined
		/// result.
		/// </summary>
		public TransmitResult ReadAmplitudeCalibCorrGivenAmplitude( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

			TransducerReadMessage message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeVoltagePhase1, (ushort)_amplitudeCalibCorrGivenAmplitudeVoltagePhase1.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenAmplitudeVoltagePhase1, 0, _amplitudeCalibCorrGivenAmplitudeVoltagePhase1.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeVoltagePhase2, (ushort)_amplitudeCalibCorrGivenAmplitudeVoltagePhase2.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenAmplitudeVoltagePhase2, 0, _amplitudeCalibCorrGivenAmplitudeVoltagePhase2.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeVoltagePhase3, (ushort)_amplitudeCalibCorrGivenAmplitudeVoltagePhase3.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenAmplitudeVoltagePhase3, 0, _amplitudeCalibCorrGivenAmplitudeVoltagePhase3.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeCurrentPhase1, (ushort)_amplitudeCalibCorrGivenAmplitudeCurrentPhase1.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenAmplitudeCurrentPhase1, 0, _amplitudeCalibCorrGivenAmplitudeCurrentPhase1.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeCurrentPhase2, (ushort)_amplitudeCalibCorrGivenAmplitudeCurrentPhase2.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenAmplitudeCurrentPhase2, 0, _amplitudeCalibCorrGivenAmplitudeCurrentPhase2.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.AmplitudeCalibCorrGivenAmplitudeCurrentPhase3, (ushort)_amplitudeCalibCorrGivenAmplitudeCurrentPhase3.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenAmplitudeCurrentPhase3, 0, _amplitudeCalibCorrGivenAmplitudeCurrentPhase3.Length );

			return result;
		}

		/// <summary>
		/// Fetches the six phase-correction-given-amplitude tables in the same way as the other
		/// per-phase reads, each into its existing array.
		/// </summary>
		public TransmitResult ReadPhaseCalibCorrGivenAmplitude( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

			TransducerReadMessage message = new TransducerReadMessage( ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeVoltagePhase1, (ushort)_phaseCalibCorrGivenAmplitudeVoltagePhase1.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _phaseCalibCorrGivenAmplitudeVoltagePhase1, 0, _phaseCalibCorrGivenAmplitudeVoltagePhase1.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeVoltagePhase2, (ushort)_phaseCalibCorrGivenAmplitudeVoltagePhase2.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _phaseCalibCorrGivenAmplitudeVoltagePhase2, 0, _phaseCalibCorrGivenAmplitudeVoltagePhase2.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeVoltagePhase3, (ushort)_phaseCalibCorrGivenAmplitudeVoltagePhase3.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _phaseCalibCorrGivenAmplitudeVoltagePhase3, 0, _phaseCalibCorrGivenAmplitudeVoltagePhase3.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeCurrentPhase1, (ushort)_phaseCalibCorrGivenAmplitudeCurrentPhase1.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _phaseCalibCorrGivenAmplitudeCurrentPhase1, 0, _phaseCalibCorrGivenAmplitudeCurrentPhase1.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeCurrentPhase2, (ushort)_phaseCalibCorrGivenAmplitudeCurrentPhase2.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _phaseCalibCorrGivenAmplitudeCurrentPhase2, 0, _phaseCalibCorrGivenAmplitudeCurrentPhase2.Length );

			message = new TransducerReadMessage( ModBusHoldingRegister.PhaseCalibCorrGivenAmplitudeCurrentPhase3, (ushort)_phaseCalibCorrGivenAmplitudeCurrentPhase3.Length );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _phaseCalibCorrGivenAmplitudeCurrentPhase3, 0, _phaseCalibCorrGivenAmplitudeCurrentPhase3.Length );

			return result;
		}

		/// <summary>
		/// Fetches the six amplitude-correction-given-frequency tables. Each request starts at the
		/// table's own register and asks for that array's length.
		/// </summary>
		public TransmitResult ReadAmplitudeCalibCorrGivenFrequency( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

            TransducerReadMessage message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyVoltagePhase1, (ushort)_amplitudeCalibCorrGivenFrequencyVoltagePhase1.Length);
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenFrequencyVoltagePhase1, 0, _amplitudeCalibCorrGivenFrequencyVoltagePhase1.Length );

            message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyVoltagePhase2, (ushort)_amplitudeCalibCorrGivenFrequencyVoltagePhase2.Length);
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenFrequencyVoltagePhase2, 0, _amplitudeCalibCorrGivenFrequencyVoltagePhase2.Length );

            message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyVoltagePhase3, (ushort)_amplitudeCalibCorrGivenFrequencyVoltagePhase3.Length);
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenFrequencyVoltagePhase3, 0, _amplitudeCalibCorrGivenFrequencyVoltagePhase3.Length );

            message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyCurrentPhase1, (ushort)_amplitudeCalibCorrGivenFrequencyCurrentPhase1.Length);
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenFrequencyCurrentPhase1, 0, _amplitudeCalibCorrGivenFrequencyCurrentPhase1.Length );

            message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyCurrentPhase2, (ushort)_amplitudeCalibCorrGivenFrequencyCurrentPhase2.Length);
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenFrequencyCurrentPhase2, 0, _amplitudeCalibCorrGivenFrequencyCurrentPhase2.Length );

            message = new TransducerReadMessage(ModBusHoldingRegister.AmplitudeCalibCorrGivenFrequencyCurrentPhase3, (ushort)_amplitudeCalibCorrGivenFrequencyCurrentPhase3.Length);
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
				message.Parameters.CopyTo( 0, _amplitudeCalibCorrGivenFrequencyCurrentPhase3, 0, _amplitudeCalibCorrGivenFrequencyCurrentPhase3.Length );

			return result;
		}

		/// <summary>
		/// Unlike the input reads, the whole analog-output area comes back in one 52-register
		/// request and is then split in memory. This keeps the positions in step with the nine
		/// writes of WriteCalibrationAnalogOutput.
		/// </summary>
		public TransmitResult ReadCalibrationAnalogOutput( IMessagePersistablePT persist )
		{
			TransmitResult result = new TransmitResult();

			if( persist == null )
			{
				if( Transducer.IsConnected ) persist = Transducer;
				else
				{
					result.Add( TransmitResults.trNotConnected );
					return result;
				}
			}

			// 52 is the last used position, 51, plus one. It holds the common table (0 to 7), the
			// unused gap (8 to 15) and four blocks of 8 values plus 1 offset each (16 to 51).
			TransducerReadMessage message = new TransducerReadMessage( ModBusHoldingRegister.CommonCalibrationBreakpointsAnalogOutput, 52 );
			result.Add( persist.Read( ref message ) );
			if( result.Success() )
			{
				// Each copy starts at the fixed position of its block. For example, output 2
				// starts at position 25 = 16 + 8 + 1, just past output 1's eight values and its
				// offset at 24.
				message.Parameters.CopyTo( 0, _commonCalibrationBreakpointsAnalogOutput, 0, _commonCalibrationBreakpointsAnalogOutput.Length );
				message.Parameters.CopyTo( 16, _calibrationAnalogOutput1, 0, _calibrationAnalogOutput1.Length );
				// The offsets are read as single registers at 24, 33, 42 and 51, each directly
				// after its output's eight values.
				_calibrationAnalogOutput1Offset = message.Parameters[24];
				message.Parameters.CopyTo( 25, _calibrationAnalogOutput2, 0, _calibrationAnalogOutput2.Length );
				_calibrationAnalogOutput2Offset = message.Parameters[33];
				message.Parameters.CopyTo( 34, _calibrationAnalogOutput3, 0, _calibrationAnalogOutput3.Length );
				_calibrationAnalogOutput3Offset = message.Parameters[42];
				message.Parameters.CopyTo( 43, _calibrationAnalogOutput4, 0, _calibrationAnalogOutput4.Length );
				_calibrationAnalogOutput4Offset = message.Parameters[51];
			}

			return result;
		}

		#endregion

		#region Private members

        /// <summary>
        /// The analog-output arrays start as 8 zeros; their length has to stay 8 for the fixed read
        /// and write positions to line up.
        /// </summary>
        private ushort[] _commonCalibrationBreakpointsAnalogOutput = new ushort[8];

        private ushort[] _calibrationAnalogOutput1 = new ushort[8];

		/// <summary>
		/// Each offset defaults to 0 and holds one register value at its fixed position in the
		/// span.
		/// </summary>
		private ushort _calibrationAnalogOutput1Offset;

        private ushort[] _calibrationAnalogOutput2 = new ushort[8];

		private ushort _calibrationAnalogOutput2Offset;

        private ushort[] _calibrationAnalogOutput3 = new ushort[8];

		private ushort _calibrationAnalogOutput3Offset;

        private ushort[] _calibrationAnalogOutput4 = new ushort[8];

		private ushort _calibrationAnalogOutput4Offset;
		#endregion

		#endregion

		/// <summary>
		/// Its body is empty, so calling it, as both constructors do, leaves every array and offset
		/// as it is. Clearing is done by ResetInput and ResetAnalogOutput.
		/// </summary>
		public override void Reset()
		{
		}

		/// <summary>
		/// Returns the input tables to their default contents in memory only; nothing is sent to
		/// the device until one of the input write methods is called.
		/// </summary>
		public void ResetInput()
		{
			// Each entry of the common frequency table is set to 0x8000, while every per-phase
			// table below is set to 0.
			for( int i = 0; i < _commonCalibrationFrequency.Length; i++ )
			{
				_commonCalibrationFrequency[i] = 0x8000;
			}

			// All 24 per-phase arrays are indexed with the bound of
			// _amplitudeCalibCorrGivenAmplitudeVoltagePhase1. They must all be at least that long,
			// or an index exception ends the loop partway and leaves the arrays partly cleared.
			for( int i = 0; i < _amplitudeCalibCorrGivenAmplitudeVoltagePhase1.Length; i++ )
			{
				_amplitudeCalibBreakpointsVoltagePhase1[i] = 0;
				_amplitudeCalibCorrGivenAmplitudeVoltagePhase1[i] = 0;
				_phaseCalibCorrGivenAmplitudeVoltagePhase1[i] = 0;
				_amplitudeCalibCorrGivenFrequencyVoltagePhase1[i] = 0;
				_amplitudeCalibBreakpointsVoltagePhase2[i] = 0;
				_amplitudeCalibCorrGivenAmplitudeVoltagePhase2[i] = 0;
				_phaseCalibCorrGivenAmplitudeVoltagePhase2[i] = 0;
				_amplitudeCalibCorrGivenFrequencyVoltagePhase2[i] = 0;
				_amplitudeCalibBreakpointsVoltagePhase3[i] = 0;
				_amplitudeCalibCorrGivenAmplitudeVoltagePhase3[i] = 0;
				_phaseCalibCorrGivenAmplitudeVoltagePhase3[i] = 0;
				_amplitudeCalibCorrGivenFrequencyVoltagePhase3[i] = 0;
				_amplitudeCalibBreakpointsCurrentPhase1[i] = 0;
				_amplitudeCalibCorrGivenAmplitudeCurrentPhase1[i] = 0;
				_phaseCalibCorrGivenAmplitudeCurrentPhase1[i] = 0;
				_amplitudeCalibCorrGivenFrequencyCurrentPhase1[i] = 0;
				_amplitudeCalibBreakpointsCurrentPhase2[i] = 0;
				_amplitudeCalibCorrGivenAmplitudeCurrentPhase2[i] = 0;
				_phaseCalibCorrGivenAmplitudeCurrentPhase2[i] = 0;
				_amplitudeCalibCorrGivenFrequencyCurrentPhase2[i] = 0;
				_amplitudeCalibBreakpointsCurrentPhase3[i] = 0;
				_amplitudeCalibCorrGivenAmplitudeCurrentPhase3[i] = 0;
				_phaseCalibCorrGivenAmplitudeCurrentPhase3[i] = 0;
				_amplitudeCalibCorrGivenFrequencyCurrentPhase3[i] = 0;
			}
		}

		/// <summary>
		/// Returns the analog-output data to its defaults in memory: 0x8000 in the common
		/// breakpoint table, 0 in the four output tables and 0 in the four offsets.
		/// </summary>
		public void ResetAnalogOutput()
		{
			// The loop bound is the length of the common breakpoint array, so the four output
			// arrays must be at least that long for this loop to finish.
			for( int i = 0; i < _commonCalibrationBreakpointsAnalogOutput.Length; i++ )
			{
				_commonCalibrationBreakpointsAnalogOutput[i] = 0x8000;
				_calibrationAnalogOutput1[i] = 0;
				_calibrationAnalogOutput2[i] = 0;
				_calibrationAnalogOutput3[i] = 0;
				_calibrationAnalogOutput4[i] = 0;
			}
			// The offsets are plain values outside the arrays, so they are cleared separately
			// after the loop.
			_calibrationAnalogOutput1Offset = 0;
			_calibrationAnalogOutput2Offset = 0;
			_calibrationAnalogOutput3Offset = 0;
			_calibrationAnalogOutput4Offset = 0;
		}
	}
}
