/*
 * Holds the per-phase voltage and current transformer settings, the measuring method and the
 * integration time of a transducer, and moves them to and from its holding registers. Setting a
 * primary or secondary array recomputes the matching ratio array and marks the context changed.
 * Write sends the method and the integration time in a message that begins a transaction, then all
 * ratios and secondary values in a second message that commits it. Read fetches the same registers
 * in blocks of four per phase and rebuilds each primary as ratio times secondary. Reset restores
 * the defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Common;

namespace Evnevio.EvviFen.Configuration
{
    #region Enumerations
    /// <summary>
    /// 0 is the broadcast address; valid unit addresses run from LowerValidAddress to
    /// UpperValidAddress inclusive, that is 1 to 247.
    /// </summary>
    public enum ModBusAddresses
    {
        BroadcastAddress = 0x00,
        LowerValidAddress = 0x01,
        UpperValidAddress = 0xf7,
        // 0xf8 - 0xff Reserved for future use
        Reserved1 = 0xf8,
        Reserved2 = 0xf9,
        Reserved3 = 0xfa,
        Reserved4 = 0xfb,
        Reserved5 = 0xfc,
        Reserved6 = 0xfd,
        Reserved7 = 0xfe,
        Reserved8 = 0xff
    }
    #endregion
    [Serializable]
    [XmlRoot()]
    public class InputConfig : ConfigurationContext   
    {
        public const Single OverCurrentFactor = 2;
        public const Single OverVoltageFactor = 1.2f;

        public const Single DefaultRatio = 1.0f;
        public const Single DefaultVoltage = 110.0f;
        public const Single DefaultCurrent = 5.0f;

        public const Single SecondaryNominalVoltageLowerLimit = 100.0f;
        public const Single SecondaryNominalVoltageUpperLimit = 693.0f;
        public const Single SecondaryNominalCurrentLowerLimit = 1.0f;
        public const Single SecondaryNominalCurrentUpperLimit = DefaultCurrent;

        public const Single PrimaryNominalVoltageLowerLimit = 10.0f;
        public const Single PrimaryNominalVoltageUpperLimit = 2000000.0f; //2000kV max
        public const Single PrimaryNominalCurrentLowerLimit = 0.1f;
        public const Single PrimaryNominalCurrentUpperLimit = 20000.0f; //20kA max

        public const UInt16 IntegrationTimeLowerLimit = 1;
        public const UInt16 IntegrationTimeUpperLimit = 60;

        #region Properties
        /// <summary>
        /// The ratio arrays are derived values. Each element is primary divided by secondary for
        /// the same phase, and the array setters and Read keep them in step. They start at 1
        /// because the default primary and secondary are equal (110/110 and 5/5).
        /// </summary>
        private Single[] _voltageRatio = new Single[3] { DefaultRatio, DefaultRatio, DefaultRatio };
        private Single[] _currentRatio = new Single[3] { DefaultRatio, DefaultRatio, DefaultRatio };

        private Single[] _voltagePrimary = new Single[3] { DefaultVoltage, DefaultVoltage, DefaultVoltage };
        private Single[] _voltageSecondary = new Single[3] { DefaultVoltage, DefaultVoltage, DefaultVoltage };

        private Single[] _currentPrimary = new Single[3] { DefaultCurrent, DefaultCurrent, DefaultCurrent };
        private Single[] _currentSecondary = new Single[3] { DefaultCurrent, DefaultCurrent, DefaultCurrent };

        private Evnevio.EvviFen.Communication.MeasuringMethod _measuringMethod = Communication.MeasuringMethod.ThreeElementAsymetricalY;
        private UInt16 _integrationTimeMD = 60;

        /// <summary>
        /// Get-only and excluded from XML. On deserialization, the primary and secondary setters
        /// rebuild the ratios instead.
        /// </summary>
        [XmlIgnore   ]
        public Single[] VoltageRatio
        {
            get 
            { 
                return _voltageRatio; 
            }
        }

        [XmlIgnore   ]
        public Single[] CurrentRatio
        {
            get 
            { 
                return _currentRatio; 
            }
        }
        [XmlElement]
        public Single[] VoltagePrimary
        {
            get
            {
                return _voltagePrimary;
            }
            // Replaces the array reference, then recomputes one ratio per element of the new array
            // against the secondary at the same index. A new array longer than three throws
            // IndexOutOfRangeException. A zero secondary gives infinity or NaN, since float
            // division does not throw. Example: primary 20000 with secondary 100 gives a ratio of
            // 200.
            set
            {
                _voltagePrimary = value;
                for (int i = 0; i < _voltagePrimary.Length; i++)
                {
                    _voltageRatio[i] = _voltagePrimary[i] / _voltageSecondary[i];
                }
                HasChanges = true;
            }
        }

        [XmlElement]
        public Single[] VoltageSecondary
        {
            get
            {
                return _voltageSecondary;
            }
            // Divides the existing primaries by the new secondaries. When XML sets primary first
            // and secondary second, the ratio ends up correct after both setters have run.
            set
            {
                _voltageSecondary = value;
                for (int i = 0; i < _voltageSecondary.Length; i++)
                {
                    _voltageRatio[i] = _voltagePrimary[i] / _voltageSecondary[i];
                }
                HasChanges = true;
            }
        }
        [XmlElement]
        public Single[] CurrentPrimary
        {
            get
            {
                return _currentPrimary;
            }
            // Unlike the voltage setters, this loop always runs over exactly three phases, so the
            // new array must have at least three elements.
            set
            {
                _currentPrimary = value;
                for (int i = 0; i < 3; i++)
                {
                    _currentRatio[i] = _currentPrimary[i] / _currentSecondary[i];
                }
                HasChanges = true;
            }
        }
        [XmlElement]
        public Single[] CurrentSecondary
        {
            get
            {
                return _currentSecondary;
            }
            set
            {
                _currentSecondary = value;
                for (int i = 0; i < 3; i++)
                {
                    _currentRatio[i] = _currentPrimary[i] / _currentSecondary[i];
                }
                HasChanges = true;
            }
        }


        [XmlElement]
        public Evnevio.EvviFen.Communication.MeasuringMethod MeasuringMethod
        {
            get
            {
                return _measuringMethod;
            }
            set
            {
                _measuringMethod = value;
                HasChanges = true;
            }
        }

     
        [XmlElement]
        public UInt16 IntegrationTimeMD
        {
            get
            {
                return _integrationTimeMD;
            }
            // Unlike the other setters, this one leaves HasChanges unchanged, and no range check
            // against the integration time limits is made here.
            set
            {
                _integrationTimeMD = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Provides the public parameterless constructor that XmlSerializer requires; no transducer
        /// is passed to the base.
        /// </summary>
        public InputConfig()
            : base(null)
        {
        } 

        public InputConfig(ProTransducer transducer)
            : base(transducer)
        {
        }

        #endregion

        #region ConfigurationContext members

        public override TransmitResult Write(IMessagePersistablePT persist)
        {
            // If no IMessagePersistablePT-interface object has been 
            // supplied, we use the internal Transducer object as 
            // default, but only if it is connected
            TransmitResult transmitResult = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
            {
                persist = Transducer;
            }
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected);
                return transmitResult;
            }
            // The first message starts a transaction at the MeasuringMethod register with two
            // values: the numeric code of the method, then the integration time.
            TransducerMessage transducerMessage = 
                new TransducerMessage(ModBusHoldingRegister.MeasuringMethod, 
                    TransactionOperation.BeginTransaction);

            transducerMessage.Parameters.Add((ushort)_measuringMethod);
            transducerMessage.Parameters.Add(_integrationTimeMD);

            // The result is merged but not checked, so the commit message below is still sent if
            // this write failed; the combined result reports both outcomes.
            transmitResult.Add(persist.Write(transducerMessage));

            // The commit message holds, for each phase, the voltage ratio and then the secondary
            // voltage, followed by each phase's current ratio and secondary current. Each float
            // takes two registers, so three phases give 24 registers.
            transducerMessage = new TransducerMessage(ModBusHoldingRegister.VoltageTransformerRatios,
                TransactionOperation.CommitTransaction);

            ushort[] ratioData;
            // Before sending, the secondary voltage is divided by 1 for single-phase and by
            // sqrt(3) otherwise. For example, a 400 V secondary is sent as about 230.9 V, and Read
            // multiplies it back.
            Single inV = _measuringMethod == MeasuringMethod.SinglePhase ? 1.0f : (Single)Math.Sqrt(3);

            ushort[] secondaryInPhaseVoltageData;
            for (int i = 0; i < _voltagePrimary.Length; i++)
            {
                int index;
                // Except in Independent mode, phase 0's primary and secondary are copied into the
                // other phases of this object's arrays, so every phase sends phase 0's figures.
                // The ratio arrays are not updated by that copy.
                if (_measuringMethod == MeasuringMethod.Independent)
                {
                    index = i;
                }
                else
                {
                    index = 0;
                    _voltagePrimary[i]      = _voltagePrimary[0];
                    _voltageSecondary[i]    = _voltageSecondary[0];
                }
                // The ratio is computed here from primary and secondary, not taken from
                // _voltageRatio.
                ratioData = TwoAddressFloatHelper.ToUInt16Array(_voltagePrimary[index] / _voltageSecondary[index]);
                transducerMessage.Parameters.AddRange(ratioData);

                secondaryInPhaseVoltageData = TwoAddressFloatHelper.ToUInt16Array((_voltageSecondary[index]/(float) inV));
                transducerMessage.Parameters.AddRange(secondaryInPhaseVoltageData);
            }
            ushort[] primaryCurrentData;
            ushort[] secondaryCurrentData;
            for (int i = 0; i < _currentPrimary.Length; i++)
            {
                int index;
                if (_measuringMethod == MeasuringMethod.Independent)
                {
                    index = i;
                }
                else
                {
                    index = 0;
                    _currentPrimary[i] = _currentPrimary[0];
                    _currentSecondary[i] = _currentSecondary[0];
                }
                primaryCurrentData = TwoAddressFloatHelper.ToUInt16Array(_currentPrimary[index] / _currentSecondary[index]);
                transducerMessage.Parameters.AddRange(primaryCurrentData);

                // Secondary current is sent unscaled; only voltage uses the sqrt(3) divisor.
                secondaryCurrentData = TwoAddressFloatHelper.ToUInt16Array(_currentSecondary[index]);
                transducerMessage.Parameters.AddRange(secondaryCurrentData);
            }
            // Its result is merged with the first write's result, so Success() on the return value
            // is true only if neither write reported a failure.
            transmitResult.Add(persist.Write(transducerMessage));
            return transmitResult;
        }

        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            TransmitResult transmitResult = new TransmitResult();
            // If no IMessagePersistablePT-interface object has been 
            // supplied, we use the internal Transducer object as 
            // default, but only if it is connected
            if (persist == null && Transducer.IsConnected)
            {
                persist = Transducer;
            }
            else if (persist == null && !Transducer.IsConnected)
            {
                transmitResult.Add(TransmitResults.trNotConnected);
                return transmitResult;
            }
            //Reads measuring method and integration time
            TransducerReadMessage transducerMessage =
                new TransducerReadMessage(ModBusHoldingRegister.MeasuringMethod,2);

            // Each block stops at the first failure, so later registers are not read. Fields
            // already updated by earlier blocks keep their new values.
            transmitResult.Add(persist.Read(ref transducerMessage));
            if (transmitResult.Success())
            {
                // The raw register value is cast to the enum without a range check.
                _measuringMethod = (MeasuringMethod)(transducerMessage.Parameters[0]);
                _integrationTimeMD = transducerMessage.Parameters[1];
            }
            else
            {
                return transmitResult;
            }
            // Each phase's voltage block is four registers, starting 0, 4 and 8 past
            // VoltageTransformerRatios. The first two registers hold the ratio float and the next
            // two hold the secondary voltage float, the same layout Write produces.
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        transducerMessage =
                            new TransducerReadMessage(ModBusHoldingRegister.VoltageTransformerRatios, 4);
                        break;
                    case 1:
                        transducerMessage =
                            new TransducerReadMessage(ModBusHoldingRegister.VoltageTransformerRatios + 4, 4);
                        break;
                    case 2:
                        transducerMessage =
                            new TransducerReadMessage(ModBusHoldingRegister.VoltageTransformerRatios + 8, 4);
                        break;
                }
                transmitResult.Add(persist.Read(ref transducerMessage));
                if (transmitResult.Success())
                {
                    List<Single> floatValues = TwoAddressFloatHelper.ToFloat(transducerMessage.Parameters.ToArray());
                    // Multiplying by the factor that Write divides by restores the line value, and
                    // the factor follows the method just read. Example: 230.9 read in a
                    // three-phase mode becomes about 400 V, and with a ratio of 100 the primary
                    // becomes about 40000 V.
                    Single inV = _measuringMethod == MeasuringMethod.SinglePhase ? 1.0f : (Single)Math.Sqrt(3);
                    _voltageSecondary[i] = floatValues[1] * inV;
                    _voltageRatio[i] = floatValues[0];
                    _voltagePrimary[i] = _voltageRatio[i] * _voltageSecondary[i];
                }
                else
                {
                    return transmitResult;
                }
            }
            // Current blocks follow the 12 voltage registers, again four registers per phase in
            // ratio-then-secondary order.
            for (int i = 0; i < 3; i++)
            {
                switch (i)
                {
                    case 0:
                        transducerMessage =
                            new TransducerReadMessage((ModBusHoldingRegister.VoltageTransformerRatios + 12), 4);
                        break;
                    case 1:
                        transducerMessage =
                            new TransducerReadMessage((ModBusHoldingRegister.VoltageTransformerRatios + 12) + 4, 4);
                        break;
                    case 2:
                        transducerMessage =
                            new TransducerReadMessage((ModBusHoldingRegister.VoltageTransformerRatios + 12) + 8, 4);
                        break;
                }

                transmitResult.Add(persist.Read(ref transducerMessage));
                if (transmitResult.Success())
                {
                    List<Single> floatValues = TwoAddressFloatHelper.ToFloat(transducerMessage.Parameters.ToArray());
                    // Secondary current is stored as read, matching Write, which sends it
                    // unscaled.
                    _currentSecondary[i] = floatValues[1];
                    _currentRatio[i] = floatValues[0];
                    _currentPrimary[i] = _currentRatio[i] * _currentSecondary[i];
                }
                else
                {
                    return transmitResult;
                }
            }
                return transmitResult;
        }

        /// <summary>
        /// Writes the defaults into the existing arrays rather than replacing them, indexing all
        /// four arrays by the voltage array's length. The ratio arrays are left as they were.
        /// </summary>
        public override void Reset()
        {
            for (int i = 0; i < _voltagePrimary.Length; i++)
            {
                _voltagePrimary[i] = DefaultVoltage;
                _voltageSecondary[i] = DefaultVoltage;
                _currentPrimary[i] = DefaultCurrent;
                _currentSecondary[i] = DefaultCurrent;
            }
            _measuringMethod = Communication.MeasuringMethod.ThreeElementAsymetricalY;
            _integrationTimeMD = 60;
            HasChanges = false;
        }
        #endregion
    }
}
