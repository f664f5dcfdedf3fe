/*
 * Reads instantaneous measurement values from the transducer as floats, each built from two 16-bit
 * registers. Read fetches a fixed block from register 0 in requests of at most 62 words.
 * ReadContinuousData fetches a run of values in one request and can pull out a 32-bit counter at a
 * chosen position. ReadSparseData fetches chosen registers one at a time. Each method clears and
 * refills the shared Values list under a lock on it, so Values holds only the latest read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen.Readers
{
    public class InstantValuesReader : BaseReader
    {
        /// <summary>
        /// _calcCounter and _calcCounterValid are written only by ReadContinuousData.
        /// _calcCounterIndex defaults to 0, so without a call to SetCalcCounterIndex the value at
        /// FirstInstantValue is taken as the counter.
        /// </summary>
        private uint _calcCounter;
        private bool _calcCounterValid;
        private int _calcCounterIndex;

        /// <summary>
        /// Key is Index.  Value is the add.
        /// </summary>
        private List<ModBusInputRegister> _registerMap = new List<ModBusInputRegister>();
        public List<ModBusInputRegister> RegisterMap
        {
            get { return _registerMap; }
            private set { _registerMap = value; }
        }

        private List<float> _values = new List<float>();
        public List<float> Values
        {
            get
            {
                // Returns the live list, not a copy; the lock covers only fetching the reference.
                lock (_values)
                {
                    return _values;
                }
            }
        }

        #region Constructor
        /// <summary>
        /// This constructor leaves the transducer unset and RegisterMap empty.
        /// </summary>
        public InstantValuesReader()
        {
            _calcCounterValid = false;
            _calcCounter = 0;
        }
        public InstantValuesReader(ProTransducer transducer)
            : base(transducer)
        {
            // Enum.GetValues returns one entry per name, so a numeric value shared by several
            // names would appear more than once. The Contains check keeps each value only once,
            // and a value's position in the list is the index that GetIndexFromModBusInputRegister
            // returns.
            foreach (ModBusInputRegister modBusInputRegister in Enum.GetValues(typeof(ModBusInputRegister)))
            {
                if (_registerMap.Contains(modBusInputRegister))
                    continue;
                _registerMap.Add(modBusInputRegister);
            }
        }
        #endregion

        public int GetIndexFromModBusInputRegister(ModBusInputRegister register)
        {
            // Returns -1 when the register is not in the map, which is always the case after the
            // parameterless constructor.
            return _registerMap.IndexOf(register);
        }

        public List<string> GetModBusInputRegisterIdentifiers()
        {
            var identifiers = new List<string>();
            foreach (var entry in _registerMap)
            {
                // These two values get fixed names rather than the ToString result; for an enum
                // value shared by several names, ToString may return any of those names.
                if (entry == ModBusInputRegister.MDApparentPowerL3) ////Harmonic 5 phase C (closely pointed the value only if MNC Version V1.1)
                    identifiers.Add("MDApparentPowerL3");
                else if (entry == ModBusInputRegister.MDReactivePowerExpL3) //Harmonic 5 phase A (closely pointed the value only if MNC Version V1.1)
                    identifiers.Add("MDReactivePowerExpL3");
                else
                    identifiers.Add(entry.ToString());
            }
            return identifiers;
        }

        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            var transmitResult = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected, 0);
                return transmitResult;
            }

            ushort registerCount = 196;
            // Firmware 1.1.0 or later exposes 16 more registers, 212 instead of 196.
            if (Transducer.InternalsReader.FirmwareVersion >= new FirmwareVersion(1, 1, 0))
            {
                registerCount = 212;
            }

            var registerCountTotalNew = registerCount;
            ushort unitsToRead = 0;
            lock (_values)
            {
                _values.Clear();
                while (registerCountTotalNew > 0)
                {
                    // 62 is even, so no two-word float is split between requests. Example: 212
                    // registers are read as blocks of 62, 62, 62 and 26 words, starting at 0, 62,
                    // 124 and 186.
                    if (registerCountTotalNew > 0x3E) // Max 62 registers per read
                    {
                        unitsToRead = 0x3E;
                    }
                    else
                    {
                        unitsToRead = registerCountTotalNew;
                    }
                    // The start register is register 0 plus the number of words already read.
                    var readmessage = new TransducerReadMessage((ModBusInputRegister)0 + (registerCount - registerCountTotalNew), unitsToRead);
                    transmitResult.Add(persist.Read(ref readmessage));
                    // On failure, Values keeps the floats from the blocks already read.
                    if (transmitResult.Success())
                    {
                        _values.AddRange(TwoAddressFloatHelper.ToFloat(readmessage.Parameters.ToArray()));
                    }
                    else
                        return transmitResult;
                    registerCountTotalNew -= unitsToRead;
                }
            }
            return transmitResult;
        }

        public TransmitResult ReadContinuousData(IMessagePersistablePT persist, ModBusInputRegister firstRegister,
                                                 ushort count)
        {
            var transmitResult = new TransmitResult();
            // Cleared first, so the counter counts as valid only when this read contained it, and
            // it stays false when the method returns early.
            _calcCounterValid = false;
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected, 0);
                return transmitResult;
            }

            // All count values are fetched in one request of count * 2 words, with the product
            // truncated to 16 bits.
            var readmessage = new TransducerReadMessage(firstRegister, (ushort) (count*2));
            lock (_values)
            {
                _values.Clear();
                transmitResult.Add(persist.Read(ref readmessage));
                if (transmitResult.Success())
                {
                    var words = readmessage.Parameters.ToArray();
                    var i = 0;
                    for (var register = firstRegister; register < firstRegister + count; register++)
                    {
                        // An index of -1 turns counter extraction off. The word index i advances
                        // by two per value, while register advances by one.
                        if (_calcCounterIndex != -1 && (register == ModBusInputRegister.FirstInstantValue + _calcCounterIndex))
                        {
                            // The high word comes first, so 0x0001 and 0x0002 give 65538. A 0
                            // placeholder keeps the later values at their positions in Values.
                            _calcCounter = words[i] * 65536U + words[i + 1];
                            _calcCounterValid = true;
                            _values.Add(0);
                        }
                        else
                            _values.Add(TwoAddressFloatHelper.ToFloat(words, i));


                        i += 2;
                    }
                }
                else
                    return transmitResult;
            }

            return transmitResult;
        }

        public TransmitResult ReadSparseData(IMessagePersistablePT persist, List<ModBusInputRegister> registerList)
        {
            var transmitResult = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected, 0);
                return transmitResult;
            }

            lock (_values)
            {
                _values.Clear();
                foreach (var entry in registerList)
                {
                    var readmessage = new TransducerReadMessage(entry, 2);
                    transmitResult.Add(persist.Read(ref readmessage));
                    // Each register costs one two-word request; after a failure the loop stops,
                    // and Values holds only the values read before it.
                    if (!transmitResult.Success())
                        break;
                    _values.Add(TwoAddressFloatHelper.ToFloat(readmessage.Parameters.ToArray(), 0));
                }
            }
            return transmitResult;
        }


        public void Reset()
        {
            lock (_values)
            {
                _values.Clear();
            }
        }

        public bool IsCalcCounterValid()
        {
            return _calcCounterValid;
        }

        /// <summary>
        /// Holds the last counter read even when IsCalcCounterValid is false, so check validity
        /// first.
        /// </summary>
        public uint GetCalcCounter()
        {
            return _calcCounter;
        }

        /// <summary>
        /// The index counts from FirstInstantValue; -1 disables the counter.
        /// </summary>
        public void SetCalcCounterIndex(int index)
        {
            _calcCounterIndex = index;
        }
    }
}
