/*
 * Describes a register transfer as a start address, a transaction mode and a list of 16-bit
 * parameter values. Constructors take either a raw address or a ModBusHoldingRegister member cast
 * to its ushort value, and leaving out the transaction mode selects BeginAndCommitTransaction.
 */
using System;
using System.Collections.Generic;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen
{
    public class TransducerMessage
    {
        #region Fields (3) 

        private TransactionOperation _transactionOperation;
        private ushort _startAddress;
        /// <summary>
        /// Created empty for each instance; callers fill it through the Parameters getter, which
        /// hands out this same list because there is no setter.
        /// </summary>
        private List<ushort> _parameters = new List<ushort>();

        #endregion Fields 

        #region Properties (3) 

        public TransactionOperation TransactionOperation
        {
            get { return _transactionOperation; }
            set { _transactionOperation = value; }
        }

        public ushort StartAddress
        {
            get { return _startAddress; }
            set { _startAddress = value; }
        }

       
        public List<UInt16> Parameters
        {
            get { return _parameters; }
        }


        #endregion Properties 

        #region Constructors (4) 
        public TransducerMessage(ModBusHoldingRegister startAddress, TransactionOperation transactionOperation)
        {
            _transactionOperation = transactionOperation;
            _startAddress = (ushort) startAddress;
        }


        /// <summary>
        /// Any ushort is accepted as is, so addresses outside the named holding registers are
        /// allowed.
        /// </summary>
        public TransducerMessage(ushort startAddress, TransactionOperation transactionOperation)
        {
            _transactionOperation = transactionOperation;
            _startAddress = startAddress;
        }

        public TransducerMessage(ModBusHoldingRegister startAddress): this(startAddress, TransactionOperation.BeginAndCommitTransaction)
        { }

        public TransducerMessage(ushort startAddress): this(startAddress, TransactionOperation.BeginAndCommitTransaction)
        { }
        #endregion Constructors 
    }
}
