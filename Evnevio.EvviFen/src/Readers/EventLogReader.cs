/*
 * Reads the device event log through the transducer. It first reads the record count register,
 * then reads all records as 8-word blocks starting at the log start register, in requests of at
 * most 120 words. The collected words are cut into EventLogEntry objects, and each entry decodes
 * an id, a 32-bit tick count and four data words. Events is cleared and refilled under a lock on
 * the list, and Reset takes the same lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen.Readers
{
    public class EventLogEntry
    {
        private UInt32 _tickCount;

        public UInt32 TickCount
        {
            get { return _tickCount; }
            set { _tickCount = value; }
        }

        private UInt16 _id;

        public UInt16 Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private List<UInt16> _data = new List<UInt16>();

        public List<UInt16> Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public EventLogEntry(UInt16 id, UInt32 tickCount, List<UInt16> data)
        {
            _id = id;
            _tickCount = tickCount;
            _data = data;
        }

        /// <summary>
        /// Layout of the 8 words: word 0 is the id, words 1 and 2 are the high and low halves of
        /// the tick count, and words 3 to 6 are the data; word 7 is not used. At least 7 words are
        /// needed, or GetRange throws.
        /// </summary>
        public EventLogEntry(List<UInt16> eventLogEntry)
        {
            _id = eventLogEntry[0];
            var tickCount = new byte[4];
            // On a little-endian platform, placing word 2 in the low bytes and word 1 in the high
            // bytes yields word1 * 65536 + word2; for example, 0x0001 and 0x0002 give 65538.
            BitConverter.GetBytes(eventLogEntry[2]).CopyTo(tickCount, 0);
            BitConverter.GetBytes(eventLogEntry[1]).CopyTo(tickCount, 2);
            _tickCount = BitConverter.ToUInt32(tickCount, 0);
            _data.Clear();
            _data.AddRange(eventLogEntry.GetRange(3, 4));
        }
    }
    public class EventLogReader : BaseReader
    {
        /// <summary>
        /// Upper bound on words per read request; 120 words hold exactly 15 records.
        /// </summary>
        private const UInt16 MaxReadCount = 120;

        /// <summary>
        /// Read the total number of log entries
        /// </summary>
        private UInt16 _eventLogRecordCount;
        public UInt16 EventLogRecordCount
        {
            get { return _eventLogRecordCount; }
            set { _eventLogRecordCount = value; }
        }

        private readonly List<EventLogEntry> _events = new List<EventLogEntry>();
        public List<EventLogEntry> Events
        {
            get { return _events; }
        }

        public EventLogReader(ProTransducer transducer)
            : base(transducer)
        {
        }

        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            var transmitResult = new TransmitResult();
            // Without an explicit persist target, the reader talks to the transducer directly, and
            // only while it is connected.
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected);
                return transmitResult;
            }
            //**************** Stage 1: Read event log record count 
            var readmessage = new TransducerReadMessage(ModBusInputRegister.EventLogRecordCount, 1);
            transmitResult.Add(persist.Read(ref readmessage));
            // Success is checked on the accumulated result, so any failed read ends the method.
            if (transmitResult.Success())
                EventLogRecordCount = readmessage.Parameters[0];
            else
                return transmitResult;
            //**************** 
            //**************** Stage 2: Read event log entry
            lock (Events)
            {
                Events.Clear();
                // The word count is truncated to 16 bits, so a record count above 8191 wraps. A
                // count of 0 makes unitToRead 0, so the loop is skipped and Events stays empty.
                var remainingUnitCount = (UInt16)(_eventLogRecordCount * 8); //Count in words (UInt16)
                var unitToRead = (UInt16)(_eventLogRecordCount * 8);
                if (unitToRead > MaxReadCount)
                    unitToRead = MaxReadCount;


                var register = ModBusInputRegister.EventLogStart;
                var eventLogWords = new List<UInt16>();
                while (unitToRead > 0)
                {
                    readmessage = new TransducerReadMessage(register, unitToRead);
                    transmitResult.Add(persist.Read(ref readmessage));
                    if (transmitResult.Success())
                    {
                        eventLogWords.AddRange(readmessage.Parameters);
                        //Prepare for next register
                        register = register + unitToRead;
                        remainingUnitCount -= unitToRead;
                        unitToRead = remainingUnitCount;
                        if (unitToRead > MaxReadCount)
                            unitToRead = MaxReadCount;
                    }
                    else
                        return transmitResult;

                }
                for (int i = 0; i < _eventLogRecordCount; i++)
                {
                    // Each record takes its own 8-word slice, in device order.
                    Events.Add(new EventLogEntry(eventLogWords.GetRange(i * 8, 8)));
                }
                //Read all the event log entries
            }
            //****************

            return transmitResult;
        }

        public void Reset()
        {
            // Locks the same list that Read locks, so clearing never interleaves with a refill.
            lock (Events)
            {
                _events.Clear();
            }
        }
    }
}
