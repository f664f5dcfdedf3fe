/*
 * Adds a register count and a flag that separates input-register reads from holding-register
 * reads; the typed constructors set the flag from the enum type they receive.
 */
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen
{
    public class TransducerReadMessage: TransducerMessage
    {
        private ushort _count;
        public ushort Count { get { return _count; }}

        private bool _isInputRegister;

        public bool IsInputRegister
        {
            get { return _isInputRegister; }
            set { _isInputRegister = value; }
        }

        
        public TransducerReadMessage(ModBusHoldingRegister startAddress, ushort count): this((ushort)startAddress, count, false)
        {
        }
        public TransducerReadMessage(ModBusInputRegister startAddress, ushort count): this((ushort)startAddress, count, true)
        {
        }
        
        /// <summary>
        /// Chains to the single-address base constructor, so a read starts with
        /// BeginAndCommitTransaction and an empty Parameters list.
        /// </summary>
        public TransducerReadMessage(ushort startAddress, ushort count, bool isInputRegister)
            :base(startAddress)
        {
            _count = count;
            _isInputRegister = isInputRegister;
        }
    }
}
