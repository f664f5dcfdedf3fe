/*
 * Transfers the transducer's analogue output settings between a list of per-output config objects
 * and Modbus holding registers, with one register block for each kind of data. Write sends its
 * blocks in order: output quantities with their X scaling values, then each output's breakpoint
 * table, then virtual breakpoints when the device supports them, then response times. The first
 * message opens a transaction and the last one commits it. Read walks the same blocks in the same
 * order and rebuilds the list, turning fixed-point words back into floating values. Both loop over
 * the shared static NumberOfOutputs, so the list must already hold that many entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Common;

using Evnevio.Mathematics;

namespace Evnevio.EvviFen.Configuration
{
    [XmlRoot()]
    [Serializable()]
    public class AnalogueOutputConfig : ConfigurationContext
    {
        #region Campos

        /// <summary>
        /// Static, so one count is shared by every instance, and XmlSerializer skips static
        /// members, so this is not written to XML. Every indexed loop in this class assumes
        /// _analogueOutput has at least this many entries; fewer makes the indexing throw.
        /// </summary>
        [XmlElement()]
        public static ushort NumberOfOutputs = 4;

        [XmlElement()]
        public List<AnalogueOutputControlConfig> AnalogueOutput
        {
            get { return _analogueOutput; }
            set { _analogueOutput = value; }
        }
        /// <summary>
        /// The parameterless constructor, which XmlSerializer needs, leaves this empty. The
        /// transducer constructor fills it with one entry per output.
        /// </summary>
        private List<EvviFen.Configuration.AnalogueOutputControlConfig> _analogueOutput = new List<AnalogueOutputControlConfig>();

        #endregion

        #region Construtores

        public AnalogueOutputConfig() : base(null) { }

        /// <summary>
        /// Child configs are numbered from 1, so entry i describes output i + 1.
        /// GetBreakPointRegister and GetVirtualBreakPointRegister use the same numbering.
        /// </summary>
        public AnalogueOutputConfig(ProTransducer transducer) : base(transducer) 
        {
            for (int i = 0; i < NumberOfOutputs; i++)
                _analogueOutput.Add(new AnalogueOutputControlConfig(transducer, (i + 1)));   
        }

        #endregion

        #region Implementações de ConfigurationContext

        /// <summary>
        /// Uses persist when given, otherwise the transducer itself if it is connected; with
        /// neither, it returns trNotConnected and sends nothing. Every write result goes into one
        /// cumulative TransmitResult. The method stops after any stage whose result so far is not a
        /// success, so later blocks are not sent once an earlier one has failed.
        /// </summary>
        public override TransmitResult Write(IMessagePersistablePT persist)
        {
            TransmitResult Error = new TransmitResult();

            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && Transducer.IsConnected == false)
            {
                Error.Add(TransmitResults.trNotConnected);
                return Error;
            }

            // The first block holds NumberOfOutputs quantity codes followed by NumberOfOutputs X
            // scaling values. With four outputs, words 0–3 are quantities and words 4–7 are
            // QValueX values; Read decodes the same layout.
            TransducerMessage transducerMessage = new TransducerMessage(ModBusHoldingRegister.AnalogueOutputQuantities, TransactionOperation.BeginTransaction);

            for (int i = 0; i < NumberOfOutputs; i++)
                transducerMessage.Parameters.Add((ushort)_analogueOutput[i].Quantity);

            for (int i = 0; i < NumberOfOutputs; i++)
            {
                // The X scaling value is sent only for quantity codes above 1; lower codes get 0
                // in their slot.
                if ((int)_analogueOutput[i].Quantity > 1)
                    transducerMessage.Parameters.Add((ushort)_analogueOutput[i].QValueX);
                else
                    transducerMessage.Parameters.Add(0);
            }

            // BeginTransaction on this message opens a transaction. The breakpoint and virtual
            // breakpoint messages use NoAction, and only the final response-time message commits
            // it.
            Error.Add(persist.Write(transducerMessage));
            
            if (Error.Success() == false)
                return Error;

            for (int i = 0; i < NumberOfOutputs; i++)
            {
                // One message per output goes to that output's breakpoint block, and each
                // breakpoint takes two words, X then Y.
                transducerMessage = new TransducerMessage(GetBreakPointRegister(i + 1), TransactionOperation.NoAction);

                foreach (BreakPoint breakpoint in _analogueOutput[i].BreakPointList)
                {
                    // With AutoConversion on, this group's X is converted from degrees to radians
                    // before fixed-point encoding with QValueX. For example, X = 90 becomes 90 × π
                    // / 180 ≈ 1.5708. Read applies the inverse for the same list of quantities.
                    if (Transducer.AutoConversion &&
                        (_analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftTorque ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftPositionWithRevSounts ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftAngle ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXP ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYP ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZP ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceP ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleP || 
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXY ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYT ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZT ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceT ||
                         _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleT))
                    {
                        transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(breakpoint.X * Math.PI / 180.0, _analogueOutput[i].QValueX)); //Breakpoint no eixo X é numa grandeza de Força(N) ou Ângulo(rad) ambas em SI
                        transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(breakpoint.Y, _analogueOutput[i].QValueY));
                    }
                    else if (Transducer.AutoConversion &&
                                (_analogueOutput[i].Quantity == AnalogueOutputQuantity.ForcePX ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForcePY ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForcePZ ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.AnglePX ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceTX ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceTY ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceTZ ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleTX ||
                                 _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftPowerCV))
                    {
                        // For this second group, X is divided by 100 before encoding, so 250 is
                        // sent as 2.5; Read multiplies by 100 again. Y is left unconverted in both
                        // groups.
                        transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(breakpoint.X / 100.0, _analogueOutput[i].QValueX));
                        transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(breakpoint.Y, _analogueOutput[i].QValueY));
                    }
                    else
                    {
                        // All other quantities, and every quantity when AutoConversion is off,
                        // send X and Y unchanged.
                        transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(breakpoint.X, _analogueOutput[i].QValueX));
                        transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(breakpoint.Y, _analogueOutput[i].QValueY));
                    }
                }

                // Pads the table to BreakPointCount entries with 0x8000 pairs, the bit pattern of
                // short.MinValue. For example, 3 breakpoints in a 10-entry table get 7 padding
                // pairs. Read skips any pair whose two words are both 0x8000. A list already at or
                // above BreakPointCount gets no padding.
                for (int j = 0; j < (AnalogueOutputControlConfig.BreakPointCount - _analogueOutput[i].BreakPointList.Count); j++)
                {
                    transducerMessage.Parameters.Add(0x8000);
                    transducerMessage.Parameters.Add(0x8000);
                }

                // Each output's result is added here, but success is checked only after all
                // outputs have been sent.
                Error.Add(persist.Write(transducerMessage));
            }

            if (Error.Success() == false)
                return Error;

            // Virtual breakpoints are sent only when the capabilities report them. Each output
            // gets four words: max X, max Y, min X, min Y. Only the degree-to-radian conversion is
            // applied to X here.
            if (Capabilities.VirtualBreakpoints)
            {
                for (int i = 0; i < NumberOfOutputs; i++)
                {
                    transducerMessage = new TransducerMessage(GetVirtualBreakPointRegister(i + 1), TransactionOperation.NoAction);

                    // Copied to locals so the conversion below leaves the stored config values
                    // untouched.
                    double VirtualBreakPointMaxX = _analogueOutput[i].VirtualBreakpointMax.X;
                    double VirtualBreakPointMinX = _analogueOutput[i].VirtualBreakpointMin.X;

                    if (Transducer.AutoConversion &&
                       (_analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftTorque ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftPositionWithRevSounts ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftAngle ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXP ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYP ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZP ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleP ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceP || 
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXY ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYT ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZT ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceT ||
                        _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleT))
                    {
                        VirtualBreakPointMaxX = (double)VirtualBreakPointMaxX * Math.PI / 180.0; 
                        VirtualBreakPointMinX = (double)VirtualBreakPointMinX * Math.PI / 180.0;
                    }

                    transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(VirtualBreakPointMaxX, _analogueOutput[i].QValueX));
                    transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(_analogueOutput[i].VirtualBreakpointMax.Y, _analogueOutput[i].QValueY));

                    transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(VirtualBreakPointMinX, _analogueOutput[i].QValueX));
                    transducerMessage.Parameters.Add((ushort)FixedPoint.Convert2Short(_analogueOutput[i].VirtualBreakpointMin.Y, _analogueOutput[i].QValueY));

                    Error.Add(persist.Write(transducerMessage));
                }

                if (Error.Success() == false)
                    return Error;
            }

            // This last block commits the transaction that the first block opened. It is reached
            // only if every earlier stage succeeded.
            transducerMessage = new TransducerMessage(ModBusHoldingRegister.AnalogueOutputResponseTimes, TransactionOperation.CommitTransaction);

            for (int i = 0; i < NumberOfOutputs; i++)
            {
                // Splits each response time into two 16-bit words, high word first. BitConverter
                // follows host byte order, so on a little-endian host offset 2 holds the upper
                // half. For 70000 (0x00011170) the words sent are 0x0001, then 0x1170.
                Byte[] ResponseTime = BitConverter.GetBytes(_analogueOutput[i].ResponseTime);

                transducerMessage.Parameters.Add(BitConverter.ToUInt16(ResponseTime, 2));
                transducerMessage.Parameters.Add(BitConverter.ToUInt16(ResponseTime, 0));
            }

            Error.Add(persist.Write(transducerMessage));

            return Error;
        }

        /// <summary>
        /// Maps a 1-based output number to its breakpoint register; any number outside 1–4 falls
        /// back to output 1's register.
        /// </summary>
        private ModBusHoldingRegister GetBreakPointRegister(int analogueOutput)
        {
            switch (analogueOutput)
            {
                case 1: return ModBusHoldingRegister.BreakPointsOutput1;
                case 2: return ModBusHoldingRegister.BreakPointsOutput2;
                case 3: return ModBusHoldingRegister.BreakPointsOutput3;
                case 4: return ModBusHoldingRegister.BreakPointsOutput4;
                default: return ModBusHoldingRegister.BreakPointsOutput1;
            }
        }

        /// <summary>
        /// Same mapping for the virtual breakpoint block, which starts at each output's max X
        /// register; numbers outside 1–4 fall back to output 1.
        /// </summary>
        private ModBusHoldingRegister GetVirtualBreakPointRegister(int analogueOutput)
        {
            switch (analogueOutput)
            {
                case 1: return ModBusHoldingRegister.VirtBreakPointMaxXOutput1;
                case 2: return ModBusHoldingRegister.VirtBreakPointMaxXOutput2;
                case 3: return ModBusHoldingRegister.VirtBreakPointMaxXOutput3;
                case 4: return ModBusHoldingRegister.VirtBreakPointMaxXOutput4;
                default: return ModBusHoldingRegister.VirtBreakPointMaxXOutput1;
            }
        }

        /// <summary>
        /// Calls ReadInitialization on each child with its 1-based number, before the connection is
        /// even checked. It then reads the blocks in the same order Write sends them. It returns as
        /// soon as the cumulative result fails, so outputs decoded before the failure keep their
        /// new values.
        /// </summary>
        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            TransmitResult Error = new TransmitResult();

            for (int i = 0; i < NumberOfOutputs; i++)
                _analogueOutput[i].ReadInitialization((i + 1));

            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && Transducer.IsConnected == false)
            {
                Error.Add(TransmitResults.trNotConnected);
                return Error;
            }

            // Reads 2 × NumberOfOutputs words: the quantities first, then the X scaling values.
            TransducerReadMessage transducerReadMessage = new TransducerReadMessage(ModBusHoldingRegister.AnalogueOutputQuantities, (ushort)(NumberOfOutputs * 2));

            // X is decoded with these scaling values read from the device. Y is decoded with each
            // child's own QValueY.
            List<short> QValuesX = new List<short>();

            Error.Add(persist.Read(ref transducerReadMessage));

            if (Error.Success())
            {
                // Register words are cast straight to the enum with no range check.
                for (int i = 0; i < NumberOfOutputs; i++)
                    _analogueOutput[i].Quantity = (AnalogueOutputQuantity)transducerReadMessage.Parameters[i];

                for (int i = 0; i < NumberOfOutputs; i++)
                    QValuesX.Add((short)transducerReadMessage.Parameters[i + NumberOfOutputs]);

            }
            else
                return Error;

            for (int i = 0; i < NumberOfOutputs; i++)
            {
                // The list is cleared for every output. Inactive outputs are then left with no
                // breakpoints, and their block is not read.
                _analogueOutput[i].BreakPointList.Clear();

                if (_analogueOutput[i].Quantity != AnalogueOutputQuantity.Inactive)
                {
                    // Reads the full table of BreakPointCount pairs, whatever the output actually
                    // uses.
                    transducerReadMessage = new TransducerReadMessage(GetBreakPointRegister(i + 1), AnalogueOutputControlConfig.BreakPointCount * 2);

                    Error.Add(persist.Read(ref transducerReadMessage));

                    if (Error.Success())
                    {
                        for (int j = 0; j < transducerReadMessage.Parameters.Count; j += 2)
                        {
                            // A pair is kept unless both words are the 0x8000 padding marker, so a
                            // pair with only one word equal to 0x8000 is still decoded.
                            if ((transducerReadMessage.Parameters[j] != 0x8000) || (transducerReadMessage.Parameters[j + 1] != 0x8000))
                            {
                                double X = FixedPoint.Convert((short)transducerReadMessage.Parameters[j], QValuesX[i]);
                                double Y = FixedPoint.Convert((short)transducerReadMessage.Parameters[j + 1], _analogueOutput[i].QValueY);

                                // Reverses Write's conversions: radians back to degrees for the
                                // first group (1.5708 → 90) and ×100 for the second group (2.5 →
                                // 250).
                                if (Transducer.AutoConversion &&
                                    (_analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftTorque ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftPositionWithRevSounts ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftAngle ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXP ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYP ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZP ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceP ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleP || 
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXY ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYT ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZT ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceT ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleT))
                                    X = (X * 180) / Math.PI; //O Breakpoint no eixo X é numa grandeza de Força ou Ângulo ambas em SI

                                if (Transducer.AutoConversion && 
                                    (_analogueOutput[i].Quantity == AnalogueOutputQuantity.ForcePX ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForcePY ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForcePZ ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.AnglePX ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceTX ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceTY ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceTZ ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleTX ||
                                     _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftPowerCV))
                                    X = X * 100;

                                // X and Y are computed as doubles and narrowed to float for
                                // storage.
                                BreakPoint breakpoint = new BreakPoint((float)Convert.ToSingle(X), (float)Convert.ToSingle(Y));   
                                _analogueOutput[i].BreakPointList.Add(breakpoint);
                            }
                        }
                    }
                    else
                        return Error;
                }
            }

            // Virtual breakpoints are read only when the transducer's configuration version is 1.2
            // or later.
            if (Transducer.ConfigurationVersion >= new Version(1, 2))
            {
                for (int i = 0; i < NumberOfOutputs; i++)
                {
                    // Four words per output, max X, max Y, min X, min Y, matching the layout Write
                    // sends.
                    transducerReadMessage = new TransducerReadMessage(GetVirtualBreakPointRegister(i + 1), 2 * 2);

                    Error.Add(persist.Read(ref transducerReadMessage));

                    if (Error.Success())
                    {
                        _analogueOutput[i].VirtualBreakpointMax.X = (float)FixedPoint.Convert((short)transducerReadMessage.Parameters[0], QValuesX[i]);
                        _analogueOutput[i].VirtualBreakpointMax.Y = (float)FixedPoint.Convert((short)transducerReadMessage.Parameters[1], _analogueOutput[i].QValueY);

                        _analogueOutput[i].VirtualBreakpointMin.X = (float)FixedPoint.Convert((short)transducerReadMessage.Parameters[2], QValuesX[i]);
                        _analogueOutput[i].VirtualBreakpointMin.Y = (float)FixedPoint.Convert((short)transducerReadMessage.Parameters[3], _analogueOutput[i].QValueY);

                        // Only the radians-to-degrees conversion is applied to virtual breakpoint
                        // X values, mirroring Write.
                        if (Transducer.AutoConversion &&
                            (_analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftTorque ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftPositionWithRevSounts ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ShaftAngle ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXP ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYP ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZP ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceP ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleP ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceXY ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceYT ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceZT ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.ForceT ||
                             _analogueOutput[i].Quantity == AnalogueOutputQuantity.AngleT))
                        {
                            _analogueOutput[i].VirtualBreakpointMax.X = (_analogueOutput[i].VirtualBreakpointMax.X * 180) / (float)Math.PI;
                            _analogueOutput[i].VirtualBreakpointMin.X = (_analogueOutput[i].VirtualBreakpointMin.X * 180) / (float)Math.PI;
                        }
                    }
                    else
                        return Error;
                }
            }

            // Response times arrive as word pairs, high word first, as Write sends them.
            transducerReadMessage = new TransducerReadMessage(ModBusHoldingRegister.AnalogueOutputResponseTimes, (ushort)(NumberOfOutputs * 2));

            Error.Add(persist.Read(ref transducerReadMessage));

            if (Error.Success())
            {
                for (int i = 0; i < NumberOfOutputs; i++)
                {
                    // Rebuilds the 32-bit value by putting the low word's bytes first, then the
                    // high word's, and reading them with ToUInt32. On a little-endian host the
                    // pair 0x0001, 0x1170 gives back 70000.
                    List<Byte> ResponseTime = new List<byte>();

                    ResponseTime.AddRange(BitConverter.GetBytes(transducerReadMessage.Parameters[(i * 2) + 1]));
                    ResponseTime.AddRange(BitConverter.GetBytes(transducerReadMessage.Parameters[(i * 2) + 0]));

                    _analogueOutput[i].ResponseTime = BitConverter.ToUInt32(ResponseTime.ToArray(), 0);
                }
            }
            else
                return Error;

            return Error;
        }

        /// <summary>
        /// Resets each child with this context's transducer, then marks the context as having no
        /// changes.
        /// </summary>
        public override void Reset()
        {
            foreach (AnalogueOutputControlConfig analogueOutput in _analogueOutput)
                analogueOutput.Reset(this.Transducer);

            HasChanges = false;
        }

        /// <summary>
        /// Passes this context's transducer down to each output and re-initializes it with its
        /// 1-based number i + 1.
        /// </summary>
        internal void UpdateChilds()
        {
            for (int i = 0; i < NumberOfOutputs; i++)
            {
                _analogueOutput[i].Transducer = this.Transducer;
                _analogueOutput[i].ReadInitialization(i + 1);
            }
        }

        #endregion

    }
}
