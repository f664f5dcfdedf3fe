namespace Evnevio.MeasuringEquipment
{
    /// <summary>
    /// Reference Meter (3-element and 2-element)
    /// </summary>
    public interface IReferenceMeter
    {
        /// <summary>
        /// adapt instrument according to given signals
        /// </summary>
        /// <param name="signals">signal definition</param>
        void AdaptToSignals(Signals signals);


        /// <summary>
        /// read actual signals
        /// </summary>
        /// <returns>actual signals</returns>
        Signals ReadSignals();


        /// <summary>
        /// reset reference meter
        /// </summary>
        void Reset();
    }
}
