/*
 * Reads the amplitude and phase of harmonic bins 0 to 30 for six signals from a transducer's
 * ModBus input registers into two 6 by 31 float arrays. The parameterless Read walks the TSignalIx
 * values in the order Enum.GetValues returns them and hands each one to the per-signal Read. The
 * per-signal Read zeroes that signal's row, picks its amplitude and phase base registers, and
 * fetches 62 registers from each. It then decodes each pair of registers into one float. Reset
 * zeroes both arrays without any device traffic.
 */
using System;
using System.Linq;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen.Readers
{
    public class HarmonicsReader : BaseReader
    {
        /// <summary>
        /// Bins 0 to 30 per signal, each a float held in two registers.
        /// </summary>
        public const int MaxHarmonics = 31;

        /// <summary>
        /// Rows follow TSignalIx: three currents then three voltages.
        /// </summary>
        private float[,] _amplitudes = new float[6, MaxHarmonics];
        /// <summary>
        /// The getter hands out the live array rather than a copy, so callers see rows being zeroed
        /// and refilled while a read is running.
        /// </summary>
        public float[,] Amplitudes
        {
            get { return _amplitudes; }
            private set { _amplitudes = value; }
        }

        private float[,] _phases = new float[6, MaxHarmonics];
        public float[,] Phases
        {
            get { return _phases; }
            private set { _phases = value; }
        }

        #region Constructors
        public HarmonicsReader()
        {
        }

        public HarmonicsReader(ProTransducer transducer) : base(transducer) {}
        #endregion

        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            var transmitResult = new TransmitResult();
            // A null persist falls back to the reader's own Transducer only when that transducer
            // is connected; a non-null persist is used as given, whatever the connection state.
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected, 0);
                return transmitResult;
            }
            // Stops at the first signal that fails; earlier signals keep their new values.
            foreach (TSignalIx signalIx in Enum.GetValues(typeof (TSignalIx)))
            {
                // Each per-signal result is added into this one TransmitResult, so the success
                // check after each call covers every signal read so far.
                transmitResult.Add(Read(persist, signalIx));
                if (!transmitResult.Success())
                    return transmitResult;
            }
            return transmitResult;
        }

        #region Instance's methods...
        #region Resetting the values...
        /// <summary>
        /// Rows 0 to 5 are written out by hand, so this method assumes TSignalIx has exactly these
        /// six members in this order.
        /// </summary>
        public void Reset()
        {
            for (var fftBin = 0; fftBin < MaxHarmonics; fftBin++)
            {
                //TSignalIx.Iph1:
                _amplitudes[0, fftBin] = 0F;
                //TSignalIx.Iph2:
                _amplitudes[1, fftBin] = 0F;
                //TSignalIx.Iph3:
                _amplitudes[2, fftBin] = 0F;
                //TSignalIx.Uph1:
                _amplitudes[3, fftBin] = 0F;
                //TSignalIx.Uph2:
                _amplitudes[4, fftBin] = 0F;
                //TSignalIx.Uph3:
                _amplitudes[5, fftBin] = 0F;
                //-----------------
                //TSignalIx.Iph1:
                _phases[0, fftBin] = 0F;
                //TSignalIx.Iph2:
                _phases[1, fftBin] = 0F;
                //TSignalIx.Iph3:
                _phases[2, fftBin] = 0F;
                //TSignalIx.Uph1:
                _phases[3, fftBin] = 0F;
                //TSignalIx.Uph2:
                _phases[4, fftBin] = 0F;
                //TSignalIx.Uph3:
                _phases[5, fftBin] = 0F;
            }
        }
        #endregion Resetting the values...

        #region Read..., Export data...
        /// <summary>
        /// The row index is (int)signalIx, so a value outside 0 to 5 throws
        /// IndexOutOfRangeException in the zeroing loop before the switch default is ever reached.
        /// </summary>
        public TransmitResult Read(IMessagePersistablePT persist, TSignalIx signalIx)
        {
            // The signal's row is zeroed first, so a failed read leaves zeros rather than old
            // values.
            for (var fftBin = 0; fftBin < MaxHarmonics; fftBin++)
            {
                _amplitudes[(int)signalIx, fftBin] = 0F;
                _phases[(int)signalIx, fftBin] = 0F;
            }
            var transmitResult = new TransmitResult();
            // This null check comes after the row has been zeroed, so a not-connected result still
            // leaves the signal's row at zero.
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected, 0);
                return transmitResult;
            }

            ModBusInputRegister baseRegisterAmplitude;
            ModBusInputRegister baseRegisterPhase;
            switch (signalIx)
            {
                case TSignalIx.Iph1:
                // An unknown signal index reads the phase 1 current registers.
                default:
                    baseRegisterAmplitude = ModBusInputRegister.HarmonicsAmplitudeCurrentL1;
                    baseRegisterPhase = ModBusInputRegister.HarmonicsPhaseCurrentL1;
                    break;
                case TSignalIx.Iph2:
                    baseRegisterAmplitude = ModBusInputRegister.HarmonicsAmplitudeCurrentL2;
                    baseRegisterPhase = ModBusInputRegister.HarmonicsPhaseCurrentL2;
                    break;
                case TSignalIx.Iph3:
                    baseRegisterAmplitude = ModBusInputRegister.HarmonicsAmplitudeCurrentL3;
                    baseRegisterPhase = ModBusInputRegister.HarmonicsPhaseCurrentL3;
                    break;
                case TSignalIx.Uph1:
                    baseRegisterAmplitude = ModBusInputRegister.HarmonicsAmplitudeVoltageL1;
                    baseRegisterPhase = ModBusInputRegister.HarmonicsPhaseVoltageL1;
                    break;
                case TSignalIx.Uph2:
                    baseRegisterAmplitude = ModBusInputRegister.HarmonicsAmplitudeVoltageL2;
                    baseRegisterPhase = ModBusInputRegister.HarmonicsPhaseVoltageL2;
                    break;
                case TSignalIx.Uph3:
                    baseRegisterAmplitude = ModBusInputRegister.HarmonicsAmplitudeVoltageL3;
                    baseRegisterPhase = ModBusInputRegister.HarmonicsPhaseVoltageL3;
                    break;
            }
            
            // 62 registers hold the 31 floats of two registers each.
            var readmessage = new TransducerReadMessage(baseRegisterAmplitude, MaxHarmonics * 2);
            // Amplitudes and phases are fetched by separate requests. If only the phase read
            // fails, the amplitudes stay filled while the phases stay zero.
            transmitResult.Add(persist.Read(ref readmessage));
            if (!transmitResult.Success())
                return transmitResult;

            // Bin i is decoded from the two registers starting at word i*2, so bin 3 starts at
            // word 6 and bin 30 at word 60. Parameters is converted to an array again on every
            // pass.
            for (var i = 0; i < MaxHarmonics; i++)
                _amplitudes[(int)signalIx, i] =TwoAddressFloatHelper.ToFloat(readmessage.Parameters.ToArray(),i * 2);


            // The same base-plus-62 layout as the amplitude request applies here, with the
            // signal's phase base register.
            readmessage = new TransducerReadMessage(baseRegisterPhase, MaxHarmonics * 2);
            transmitResult.Add(persist.Read(ref readmessage));
            if (!transmitResult.Success())
                return transmitResult;

            for (var i = 0; i < MaxHarmonics; i++)
                _phases[(int)signalIx, i] = TwoAddressFloatHelper.ToFloat(readmessage.Parameters.ToArray(), i * 2);


            // On success this result holds both reads for this signal. The caller adds it into its
            // own result.
            return transmitResult;
        }
        #endregion Read..., Export data...
        #endregion Instance's methods...
    }
}
