/*
 * Reads a transducer's identity and build data from Modbus holding registers into private fields,
 * exposes them as mostly read-only properties, and derives a product code from them. Read first
 * picks a connection. It then reads the build date, the primary configuration, the Modbus map
 * version, the aux limits and the product type in that order. Each step sits in its own block, and
 * a failure there either ends the read or, when the AcceptErrorsOnRead user setting is true, is
 * passed over. PTCode combines the values Read stored with measuringinfo, which only Read changes.
 * Equality looks only at the analogue hardware configuration.
 */
using System;

using System.Xml.Serialization;

using ModBusMasterDll;

using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Properties;

namespace Evnevio.EvviFen.Readers
{
    /// <summary>
    /// Of the members declared here, only AnalogueHardwareConfiguration is marked as an XML
    /// element; every other property is XmlIgnore or has no setter, so an XML round trip carries
    /// just the analogue channel setup from this class.
    /// </summary>
    [Serializable]
	[XmlRoot]
	public class InternalsReader : BaseReader
	{
	    #region Private data
        private ushort _buildYear = 0;
        private byte _buildMonth = 0;
        private byte _buildDay = 0;
        private bool _developmentBuild = false;
        private ushort _revision = 0;
		private ushort _OTPVersion = 0;
        private AuxConfiguration _auxConfiguration = new AuxConfiguration();
        private FirmwareVersion _firmwareVersion = new FirmwareVersion();
        /// <summary>
        /// These defaults match the ones Reset assigns, so a new instance and a reset one start
        /// from the same four-channel analogue, digital and comm setup before any register is read.
        /// </summary>
        private AnalogueHardwareConfiguration _analogueHardwareConfiguration = new AnalogueHardwareConfiguration(new ushort[] { 0x1400, 0x1400, 0x1400, 0x1400 });
        private DigitalHardwareConfiguration _digitalHardwareConfiguration = new DigitalHardwareConfiguration( 0x1100);
		private CommChannelConfiguration _commChannelConfiguration = new CommChannelConfiguration(0x21);
        private ClassConfiguration _classNumber = new ClassConfiguration(2);
        private ushort _protocolNumber = 1;
        private ProductTypeConfiguration _producttype = new ProductTypeConfiguration();
		private ushort _firmwareBranch = 0;
        private ushort _portIndex = 0;
        private uint _serialNumber = 0;
        private ushort _modBusVersion = 0;
        #endregion

        #region Public properties

		#region BuildYear
		[XmlIgnore]
		public ushort BuildYear
        {
			get { return _buildYear; }
		}
		#endregion

		#region BuildMonth
		[XmlIgnore]
		public byte BuildMonth
		{
			get { return _buildMonth; }
		}
		#endregion

		#region BuildDay
		[XmlIgnore]
		public byte BuildDay
		{
			get { return _buildDay; }
		}
		#endregion

		#region DevelopmentBuild	
		[XmlIgnore]
		public bool DevelopmentBuild
		{
			get { return _developmentBuild; }
		}
		#endregion

		#region Revision
		[XmlIgnore]
		public ushort Revision
		{
			get { return _revision; }
		}
		#endregion

		#region OTPVersion	
		[XmlIgnore]
		public ushort OTPVersion
		{
			get { return _OTPVersion; }
		}
		#endregion

		#region AuxConfiguration
		[XmlIgnore]
		public AuxConfiguration AuxConfiguration
		{
			get	{ return _auxConfiguration; }
			set { _auxConfiguration = value; }
		}
        #endregion        

		#region FirmwareVersion
		[XmlIgnore]
		public FirmwareVersion FirmwareVersion
		{
			get	{ return _firmwareVersion; }
		}
		#endregion

		#region AnalogueHardwareConfiguration
		[XmlElement]
        public AnalogueHardwareConfiguration AnalogueHardwareConfiguration
        {
				get { return _analogueHardwareConfiguration; }
                set { _analogueHardwareConfiguration = value; }            
		    }
		#endregion

		#region DigitalHardwareConfiguration
		[XmlIgnore]
		public DigitalHardwareConfiguration DigitalHardwareConfiguration
		{
			get	{ return _digitalHardwareConfiguration; }
			set { _digitalHardwareConfiguration = value; }
		}
		#endregion

		#region CommChannelConfiguration
		[XmlIgnore]
		public CommChannelConfiguration CommChannelConfiguration
		{
			get	{ return _commChannelConfiguration; }
			set { _commChannelConfiguration = value; }
		}
		#endregion

		#region ClassNumber
		[XmlIgnore]
		public ClassConfiguration ClassNumber
		{
			get	{ return _classNumber; }
		}
		#endregion

		#region ProtocolNumber
		[XmlIgnore]
		public ushort ProtocolNumber
		{
			get	{ return _protocolNumber; }
		}
		#endregion

		#region ProductType
		[XmlIgnore]
		public ProductTypeConfiguration ProductType
		{
			get { return _producttype; }
		}
		#endregion

		#region PTCode

		/// <summary>
		/// Two characters that PTCode splits into separate digits for non-DPT products; Read
		/// replaces it with "14", "12", "23" or "34" depending on product type and working mode,
		/// and nothing else here writes it.
		/// </summary>
		private string measuringinfo = "34";
		[XmlIgnore]
		public string PTCode
		{
			get
            {
				// Both codes stay "x" when the analogue channel layout matches none of the
				// recognised patterns below, or when the quantity is not one of the listed values.
				string analogHardwareCode = "x";
				string analogQuantityCode = "x";


                //Analog hardware
				if (((_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType == _analogueHardwareConfiguration.AnalogueChannels[1].HardwareType)
					&& (_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType == _analogueHardwareConfiguration.AnalogueChannels[2].HardwareType)
					&& (_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType == _analogueHardwareConfiguration.AnalogueChannels[3].HardwareType))
					||

					((_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType == _analogueHardwareConfiguration.AnalogueChannels[1].HardwareType)
					&& (_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType == _analogueHardwareConfiguration.AnalogueChannels[2].HardwareType)
					&& (_analogueHardwareConfiguration.AnalogueChannels[3].HardwareType == AnalogueHardwareType.NoHardware))
					||

					((_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType == _analogueHardwareConfiguration.AnalogueChannels[1].HardwareType)
					&& (_analogueHardwareConfiguration.AnalogueChannels[2].HardwareType == AnalogueHardwareType.NoHardware)
					&& (_analogueHardwareConfiguration.AnalogueChannels[3].HardwareType == AnalogueHardwareType.NoHardware))
					||

					((_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType != AnalogueHardwareType.NoHardware)
					&& (_analogueHardwareConfiguration.AnalogueChannels[1].HardwareType == AnalogueHardwareType.NoHardware)
					&& (_analogueHardwareConfiguration.AnalogueChannels[2].HardwareType == AnalogueHardwareType.NoHardware)
					&& (_analogueHardwareConfiguration.AnalogueChannels[3].HardwareType == AnalogueHardwareType.NoHardware)))
				{
					// Reached when the used channels all share channel 0's hardware type and every
					// unused channel has none. Channels are used from 0 upward: all four, the
					// first three, the first two, or only channel 0. Channel 0 then stands for the
					// whole set. All four NoHardware also lands here and yields "00".
					AnalogueHardwareType baseChannelHardwareType = _analogueHardwareConfiguration.AnalogueChannels[0].HardwareType;
					double baseChannelQuantity = _analogueHardwareConfiguration.AnalogueChannels[0].Quantity;

					switch (baseChannelHardwareType)
					{
						case AnalogueHardwareType.Ampere:
						{
							analogHardwareCode = "0";     
							// Quantities are compared exactly as doubles; an Ampere channel of 20
							// gives "01", 5 gives "02", 2 gives "03", and any other value gives
							// "0x".
							if( baseChannelQuantity == 20)
      							analogQuantityCode = "1";
							else if(baseChannelQuantity == 5)
		    					analogQuantityCode = "2";
							else if(baseChannelQuantity == 2)
			    				analogQuantityCode = "3";
							break;
						}

						case AnalogueHardwareType.Volt:
						{
							analogHardwareCode = "1";
							if(baseChannelQuantity == 10)
	      						analogQuantityCode = "0";						
							else if(baseChannelQuantity == 2)
		      					analogQuantityCode = "1";						
							break;
						} 
						case AnalogueHardwareType.NoHardware:
						{
							analogHardwareCode = "0";
							analogQuantityCode = "0";
						break;
						}
					}
				     

				}
				else if((_analogueHardwareConfiguration.AnalogueChannels[0].HardwareType == 0)
				    && (_analogueHardwareConfiguration.AnalogueChannels[0].Quantity == 20)
					    && (_analogueHardwareConfiguration.AnalogueChannels[1].HardwareType == 0)
					    && (_analogueHardwareConfiguration.AnalogueChannels[1].Quantity == 20)
					    && (_analogueHardwareConfiguration.AnalogueChannels[2].HardwareType == 0)
					    && (_analogueHardwareConfiguration.AnalogueChannels[2].Quantity == 5)
					    && ((_analogueHardwareConfiguration.AnalogueChannels[3].HardwareType == AnalogueHardwareType.Volt)
					    && (_analogueHardwareConfiguration.AnalogueChannels[3].Quantity == 10)))
				{
					// The one mixed layout with its own code: channels 0 to 2 at 20, 20 and 5 on
					// the hardware type with enum value zero, plus channel 3 as Volt 10, gives
					// "20".
					analogHardwareCode = "2";
					analogQuantityCode = "0";
				}

				//Aux
                string auxCode = "x";


                // The aux code depends on both the aux type and the class string: _40_276 gives
                // "2" or "5", _24_48 gives "1" or "3" for class "2" or "5", and any other
                // combination leaves "x".
                AuxConfigurationType auxConfigurationType = _auxConfiguration.AuxConfigurationType;
                switch (auxConfigurationType)
                {
                    case (AuxConfigurationType._40_276):
                        {					
		                    if(_classNumber.ClassNumber == "2")
			                    auxCode = "2";
		                    if(_classNumber.ClassNumber == "5")
			                    auxCode = "5";

                            break;
                        }
                    case (AuxConfigurationType._24_48):
                        {
		                    if(_classNumber.ClassNumber == "2")
			                    auxCode = "1";
		                    if(_classNumber.ClassNumber == "5")
			                    auxCode = "3";
                            break;
                        }
                        
                }

                // DPT and STK both produce a string with the literal "DPT" prefix. For example,
                // aux _24_48 at class "2" (code "1") with 2 digital outputs, protocol 1, 4
                // analogue outputs and all channels Ampere 20 gives "DPT121-401".
                if ((_producttype.ProductType == "DPT") || _producttype.ProductType == "STK")
                    return string.Format("DPT{0}{1}{2}-{3}{4}{5}", auxCode, _digitalHardwareConfiguration.NumberOfOutputs, _protocolNumber, _analogueHardwareConfiguration.NumberOfOutputs, analogHardwareCode, analogQuantityCode);

                // This default of "7" covers aux types other than the two tested below; _40_276
                // switches it to "8".
                string encoderCode = "7";
                auxConfigurationType = _auxConfiguration.AuxConfigurationType;
		        if (auxConfigurationType == AuxConfigurationType._40_276)
                    encoderCode = "8";
		        else if (auxConfigurationType == AuxConfigurationType._24_48)
                    encoderCode = "7";

		        // Class "2" gives accuracy digit "6"; every other class string keeps "5".
		        string encoderaccuray = "5";

		        if(_classNumber.ClassNumber == "2")
			        encoderaccuray = "6";

		        // The product type string is the prefix, followed by both measuringinfo digits.
		        // For example, "DPF" with measuringinfo "14", aux _40_276, class "2" and all
		        // channels Volt 10 gives "DPF148-610".
		        return string.Format(_producttype.ProductType + "{0}{1}{2}-{3}{4}{5}", measuringinfo.Substring(0, 1), measuringinfo.Substring(1, 1), encoderCode, encoderaccuray, analogHardwareCode, analogQuantityCode);
			} 
		}
		#endregion

		#region FirmwareBranch
		[XmlIgnore]
		public ushort FirmwareBranch
		{
			get { return _firmwareBranch; }
		}
		#endregion

		#region PortIndex
		[XmlIgnore]
		public ushort PortIndex 
		{
			get { return _portIndex; }
		}
		#endregion

		#region SerialNumber
		[XmlIgnore]
		public uint SerialNumber
		{
			get { return _serialNumber; }
		}
		#endregion

		#region ModBusVersion
		[XmlIgnore]
		public ushort ModBusVersion
		{
			get	{ return _modBusVersion; }
		}
		#endregion

		#endregion
	
		#region Constructor
		/// <summary>
		/// The parameterless constructor lets XmlSerializer create instances; both constructors
		/// call Reset so the fields start from the same defaults.
		/// </summary>
		public InternalsReader() { Reset(); }

        /// <summary>
        /// Hands the transducer to the base class, where Read later finds it through Transducer
        /// when no persist target is given.
        /// </summary>
        public InternalsReader(ProTransducer transducer) : base(transducer) { Reset(); }
		#endregion

        #region Read methods

		/// <summary>
		/// Fills the fields from the device and returns every transfer result added along the way.
		/// A block that fails leaves the fields of earlier blocks already updated and those of
		/// later blocks at their previous values.
		/// </summary>
		public override TransmitResult Read(IMessagePersistablePT persist)
		{
			TransmitResult transmitResult = new TransmitResult();
	
			// A null persist is replaced by the connected transducer. A disconnected one yields
			// trNotConnected, and with no transducer at all an empty result is returned without
			// any read.
			if((persist == null) && (Transducer != null) && Transducer.IsConnected)
				persist = Transducer;
			else if((persist == null) && (Transducer != null) && !Transducer.IsConnected)
			{
				transmitResult.Add(TransmitResults.trNotConnected, ModbusErrT.MBE_NOERROR);
				return transmitResult;
			}
			else if(persist == null)
			return transmitResult;
						
			// The same message variable is reused for each block, each time with a new start
			// register and count.
			TransducerReadMessage message;	

			#region Read Compile Date
			try
			{
                // Five registers give, in order, the year, the packed month and day, a development
                // flag, the revision and the OTP version.
                message = new TransducerReadMessage(ModBusHoldingRegister.BuildParameters, 5);

				transmitResult.Add(persist.Read(ref message));

				if(transmitResult.Success())
				{
					_buildYear = message.Parameters[0];

					// month/day are in second register reversed
					byte[] buf = System.BitConverter.GetBytes(message.Parameters[1]);
					// BitConverter follows the machine byte order. On a little-endian host buf[1]
					// is the high byte, so register 0x0C1F gives month 12 and day 31.
					_buildMonth = buf[1];
					_buildDay = buf[0];
					// Any non-zero register value marks a development build.
					_developmentBuild = message.Parameters[2] == 0x0000 ? false : true;
					_revision = message.Parameters[3];
					_OTPVersion = message.Parameters[4];
				}
				else
				{
					// allow errors
					if(!Settings.Default.AcceptErrorsOnRead)
						return transmitResult;
				}
			}
			catch
			{
				// When the setting allows errors, an exception is swallowed and the next block
				// still runs with whatever the fields held before.
				if(!Settings.Default.AcceptErrorsOnRead)
					throw;
			}
			#endregion

			#region Read Primary Configuration
			try
			{
				// Eleven registers are consumed at index i: 0 firmware version, 1 to 4 analogue
				// channels, 5 digital and comm configuration, 6 firmware branch, 7 port index, 8
				// and 9 serial number, 10 class number.
				message = new TransducerReadMessage(ModBusHoldingRegister.FirmwareParameters, 11);

				transmitResult.Add(persist.Read(ref message));

				if(transmitResult.Success())
				{
					int i=0;

					// firmware version
					_firmwareVersion = new FirmwareVersion(message.Parameters[i++]);

					// analogue hardware configuration
					ushort[] v = new ushort[4];
					// Register 5 is decoded twice, as the digital hardware configuration and as
					// the comm channel configuration, so i only advances after both.
					message.Parameters.CopyTo(i, v, 0, 4);
					_analogueHardwareConfiguration = new AnalogueHardwareConfiguration(v);
					i+=4;

					// digital hardware configuration
					_digitalHardwareConfiguration = new DigitalHardwareConfiguration(message.Parameters[i]);

					// channel configuration
					_commChannelConfiguration = new CommChannelConfiguration(message.Parameters[i]);
					++i;

					// protocol no
					switch (_commChannelConfiguration.CommChannels[0].ChannelType)
					{
						// Only an RS485 first comm channel gives protocol 1; every other channel
						// type gives 0, and this value feeds the DPT product code.
						case CommChannelType.RS485:
						{
							_protocolNumber = 1;
							break;
						} 
						case CommChannelType.NoHardware:
						case CommChannelType.Ethernet:
						default:
						{
							_protocolNumber = 0;
							break;
						}
					}

					// Firmware branch
					_firmwareBranch = message.Parameters[i];
					++i;

					// port index
					_portIndex =  message.Parameters[i];
					++i;

					// serial number
					byte[] _buf = new byte[4];
					// The first register fills the upper two bytes of the buffer, so on a
					// little-endian host it becomes the high word. Registers 0x0012 and 0x3456
					// give 0x00123456, which is 1193046.
					System.BitConverter.GetBytes(message.Parameters[i]).CopyTo(_buf, 2);
					++i;
					System.BitConverter.GetBytes(message.Parameters[i]).CopyTo(_buf, 0);
					++i;
					_serialNumber =  System.BitConverter.ToUInt32(_buf, 0);

					// Class number
					_classNumber = new ClassConfiguration(message.Parameters[i]);
					++i;
				}
				else
				{
					// allow errors
					if(!Settings.Default.AcceptErrorsOnRead)
						return transmitResult;
				}
			}
			catch
			{
				if(!Settings.Default.AcceptErrorsOnRead)
					throw;
			}
			#endregion

			#region Read version of Modbus implementation
			try
			{
				// A single register holds the Modbus map version; unlike most other fields, Reset
				// does not clear it.
				message = new TransducerReadMessage(ModBusHoldingRegister.ModbusMapVersion, 1);

				transmitResult.Add(persist.Read(ref message));

				if(transmitResult.Success())
				{
					_modBusVersion =  message.Parameters[0];
				}
				else
				{
					// allow errors
					if(!Settings.Default.AcceptErrorsOnRead)
						return transmitResult;
				}
			}
			catch
			{
				if(!Settings.Default.AcceptErrorsOnRead)
					throw;
			}
			#endregion

			#region Read AUX Configurations
            // Without aux variant capability no register is read and the fixed limits value is
            // stored instead.
            if (Capabilities.AuxVariants)
			{
				try
				{
					message = new TransducerReadMessage(ModBusHoldingRegister.AuxPower, 1);
			
					transmitResult.Add(persist.Read(ref message));

					if(transmitResult.Success())
					{
						// This writes through the AuxConfiguration property into the object PTCode
						// later reads the aux type from.
						AuxConfiguration.AuxLimits = message.Parameters[0];
					}
					else
					{
						// allow errors
						if(!Settings.Default.AcceptErrorsOnRead)
							return transmitResult;	
					}
				}
				catch
				{
					if(!Settings.Default.AcceptErrorsOnRead)
						throw;			
				}
			}
			else
				AuxConfiguration.AuxLimits = 0x5114;
			#endregion	

			#region Read Product Type
			// Versions after 1.4 read the product type, so 1.5 and 2.0 read it and 1.4
			// does not. Without the read, the type falls back to the Normal declaration mode.
			if((_firmwareVersion.Major > 1) || ((_firmwareVersion.Major == 1) && (_firmwareVersion.Minor > 4)))
			{
				try
				{
					// This read depends on the firmware version set by the primary configuration
					// block, so that block must run first.
					message = new TransducerReadMessage(ModBusHoldingRegister.ProductType, 1);

					transmitResult.Add(persist.Read(ref message));
					if(transmitResult.Success())
					{
						_producttype = new ProductTypeConfiguration(message.Parameters[0]);

						// DPT codes do not use measuringinfo, so it is only updated for other
						// product types, and DPF gets "14" without any further register read.
						if (_producttype.ProductType != "DPT")
						{
							//NOW we have to retrieve this information by machinetype & if the pt has a aux card.
							//1 Configurationseintrag für ProductType: 34
							//2 Konfigurationseinträge für ProductType: 14
							if (_producttype.ProductType == "DPF")
								measuringinfo = "14";
							else
							{
								//3 Konfigurationseinträge für ProductType UND alle anderen PreDef 	
								try
								{
									// The working mode read uses its own message, but its result
									// is still added to the shared transmitResult. If it fails
									// without throwing, measuringinfo keeps its previous value.
									TransducerReadMessage message1 = new TransducerReadMessage(ModBusHoldingRegister.PreDefWorkingPoint, 1);

									transmitResult.Add(persist.Read(ref message1));
									if(transmitResult.Success())
									{
										// The raw register is cast to the enum; values with no
										// case fall to default and give "34".
										switch((PreDefWorkingMode)message1.Parameters[0])
										{
											case PreDefWorkingMode.LinePressureFluidTemp:
											{
												measuringinfo = "12";
												break;
											}
											case PreDefWorkingMode.FluidTempFluidDensity:
											case PreDefWorkingMode.CabTempOperCabPress:
											{
												measuringinfo = "34";
												break;
											}
											case PreDefWorkingMode.LinePressureFluidTempGasDens: 
											case PreDefWorkingMode.LinePressureFluidTempBaumeFluidDens:
											case PreDefWorkingMode.FluidTempFluidDensityGasDens:
											case PreDefWorkingMode.CabTempOperCabPressLinePressFluidTemp:
											case PreDefWorkingMode.CabTempOperCabPressLinePressFluidTempGasDens:
											{
												measuringinfo = "23";
												break;
											}
											default:
											{
												measuringinfo = "34";
												break;
											}
										}
								 
									}	
								}
								catch
								{
									if(!Settings.Default.AcceptErrorsOnRead)
										throw;
								}
							}
						}
					}
				}
				catch
				{
					if(!Settings.Default.AcceptErrorsOnRead)
						throw;
				}
			}
			else
            {
                _producttype = new ProductTypeConfiguration((ushort)PTArticleDeclarationSourceMode.Normal);
            }

			#endregion

			// The returned result holds the outcome of every read attempted, including ones passed
			// over under AcceptErrorsOnRead.
			return transmitResult;
		}

		/// <summary>
		/// The all-ones value prints as ten X characters, the width of the largest uint in decimal
		/// (4294967295); any other value prints in plain decimal.
		/// </summary>
		public string GetFormattedSerialNumber()
		{	
			if(_serialNumber.Equals(uint.MaxValue)) // 0xFFFFFFFF;
				return("XXXXXXXXXX");
			return(_serialNumber.ToString());
		}
		#endregion

        #region Reset

        /// <summary>
        /// Restores the initializer defaults for the build data, class, product type, hardware,
        /// comm, branch, port and serial fields. The protocol number, Modbus version, aux
        /// configuration, firmware version and measuringinfo are left as they are, so a reused
        /// instance keeps their last read values.
        /// </summary>
        public void Reset()
		{
			_buildYear = 0;
			_buildMonth = 0;
			_buildDay = 0;
			_developmentBuild = false;
			_revision = 0;
			_OTPVersion = 0;
			_classNumber = new ClassConfiguration(2);
			_producttype = new ProductTypeConfiguration();
            _analogueHardwareConfiguration = new AnalogueHardwareConfiguration(new ushort[] { 0x1400, 0x1400, 0x1400, 0x1400 });
            _digitalHardwareConfiguration = new DigitalHardwareConfiguration(0x1100);
			_commChannelConfiguration = new CommChannelConfiguration(0x21);
			_firmwareBranch = 0;
			_portIndex = 0;
			_serialNumber = 0;
		}
        #endregion

        #region Equals methods

        /// <summary>
        /// Any non-InternalsReader argument, null included, compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
             InternalsReader ir = obj as InternalsReader;
            if (ir == null)
                return false;
            return Equals(ir);
        }
        public bool Equals(InternalsReader ir)
        {
            if ((object)ir == null)
                return false;
            // Two readers are equal when their analogue hardware configurations are equal, even if
            // their serial numbers, versions or other fields differ.
            return _analogueHardwareConfiguration.Equals(ir._analogueHardwareConfiguration);
        }
        /// <summary>
        /// The casts to object and ReferenceEquals avoid calling this operator recursively when
        /// checking for null.
        /// </summary>
        public static bool operator ==(InternalsReader ir1, InternalsReader ir2)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(ir1, ir2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)ir1 == null) || ((object)ir2 == null))
            {
                return false;
            }

            return ir1.Equals(ir2);
        }

        public static bool operator !=(InternalsReader ir1, InternalsReader ir2)
        {
            return !(ir1 == ir2);
        }
        #endregion
	}
}
