using System.Linq;

namespace Evnevio.MeasuringEquipment
{
    /// <summary>
    /// Interface for any poweramplifier
    /// </summary>
    public interface ISignalGenerator
    {
        /// <summary>
        /// set (internal-)powersuppyly voltage
        /// </summary>
        /// <param name="voltage">The powersupply voltage</param>
        void SetPowerSupply(double voltage);

        /// <summary>
        /// Counterpart of SetPowerSupply.
        /// </summary>
        void ResetPowerSupply();

        /// <summary>
        /// unconditional set of signals
        /// </summary>
        /// <param name="signals">signals to be set</param>
        void SetSignals(Signals signals);


        /// <summary>
        /// set every harmonic to zero
        /// </summary>
        void ResetSignals();

        /// <summary>
        /// prepare for sequences...
        /// </summary>
        /// <param name="from">signals to start the sequence</param>
        /// <param name="to">signals to end the sequence</param>
        /// <param name="time">duration</param>
        /// <param name="minStepTime">minimum switching time</param>
        void PrepareSequence(Signals from, Signals to, double time, double minStepTime);


        /// <summary>
        /// prepare for sequences...
        /// </summary>
        /// <param name="from">signals to start the sequence</param>
        /// <param name="to">signals to end the sequence</param>
        /// <param name="time">duration</param>
        void PrepareSequence(Signals from, Signals to, double time);

        /// <summary>
        /// activate the sequences...
        /// </summary>
        void ActivateSequence();


        /// <summary>
        /// checks if a sequence is active
        /// </summary>
        bool IsSequenceActive();


        /// <summary>
        /// shut down, turn to save power mode
        /// </summary>
        void Shutdown();
    }
}
