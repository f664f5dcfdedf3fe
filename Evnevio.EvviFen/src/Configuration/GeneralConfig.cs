using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;

namespace Evnevio.EvviFen.Configuration
{
    /// <summary>
    /// Holds the intern values
    /// 
    /// That are:
    /// 
    /// - Description
    /// - Customer Serial Number
    /// </summary>
    /// <seealso cref="Evnevio.EvviFen.Configuration.ConfigurationContext" />
    [Serializable()]
    [XmlRoot()]
    public class GeneralConfig : ConfigurationContext
    {
        #region Contstants


        /// <summary>
        /// Max length of description
        /// </summary>
        [XmlIgnore()]
        public const ushort DescriptionLength = 32;
        /// <summary>
        /// Max length of customer serial number
        /// </summary>
        [XmlIgnore()]
        public const ushort CustomerSerialNumberLength = 11;
        #endregion

        #region Membervariables

        string _description = string.Empty;
        string _customerSerialNumber = string.Empty;
        /// <summary>
        /// Write keeps this flag true after sending, and Read never clears it.
        /// </summary>
        bool _updateCustomerSerialNumber = true; // devices are not designed to be able to hold more than one write command during communication
        #endregion

        #region	Properties

        /// <summary>
        /// Arbitrary, 32 character max length string of description
        /// </summary>
        [XmlElement()]
        public string Description
        {
            get
            {
                // Text read from the device may be null-padded, so the getter returns only the
                // part before the first null character.
                int idx = _description.IndexOf("\0"); // ASCII null-character
                if (idx == 0) return string.Empty;
                else if (idx > 0) return _description.Substring(0, idx);
                return _description;
            }
            set
            {
                // Only a leading null character empties the value; a null character later in the
                // string is kept and removed by the getter.
                if (value.IndexOf("\0") == 0)   // Check for null-termination character as first char --> IndexOf returns -1 if not found
                    _description = string.Empty;
                else
                    _description = value;
                HasChanges = true;
            }
        }

        /// <summary>
        /// Arbitrary, 11 character max length string of customer/company serial number
        /// </summary>
        [XmlElement()]
        public string CustomerSerialNumber
        {
            get
            {
                int idx = _customerSerialNumber.IndexOf("\0"); // ASCII null-character
                if (idx == 0) return string.Empty;
                else if (idx > 0) return _customerSerialNumber.Substring(0, idx);
                return _customerSerialNumber;
            }
            set
            {
                if (value.IndexOf("\0") == 0)   // Check for null-termination character as first char --> IndexOf returns -1 if not found
                    _customerSerialNumber = string.Empty;
                else
                    _customerSerialNumber = value;
                HasChanges = true;
            }
        }


        [XmlIgnore()]
        public bool UpdateCustomerSerialNumber
        {
            get { return _updateCustomerSerialNumber; }
            set { _updateCustomerSerialNumber = value; }
        }

        #endregion

        /// <summary>
        /// Constructor for serializing
        /// </summary>
        public GeneralConfig()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transducer">Transducer to work with</param>
        public GeneralConfig(ProTransducer transducer)
            : base(transducer)
        {
        }

        /// <summary>
        /// Write member variables to device
        /// </summary>
        /// <param name="persist">Alternate persistable object to write on. If null, transducer will be the channel for write</param>
        public override TransmitResult Write(IMessagePersistablePT persist)
        {
            TransmitResult result = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                result.Add(TransmitResults.trNotConnected);
                return result;
            }

            // Queries:
            TransducerMessage message;
            
            // Write Description
            message = new TransducerMessage(ModBusHoldingRegister.Description);
            // The description is packed into registers for DescriptionLength characters; Read
            // fetches 16 registers for it.
            message.Parameters.AddRange(StringHelper.ToUInt16Array(_description, DescriptionLength));
            result.Add(persist.Write(message));

            // Write Customer Serial Number
            if (UpdateCustomerSerialNumber)
            {
                message = new TransducerMessage(ModBusHoldingRegister.SerialNumberCustomer);

                // The serial number is packed for 20 characters, not CustomerSerialNumberLength,
                // and Read fetches 10 registers for it.
                message.Parameters.AddRange(StringHelper.ToUInt16Array(_customerSerialNumber, 20));
                result.Add(persist.Write(message));
                _updateCustomerSerialNumber = true;
            }
            return result;
        }

        /// <summary>
        /// Read member variables from device
        /// </summary>
        /// <param name="persist">Alternate persistable object to read from. If null, transducer will be the channel for read</param>
        public override TransmitResult Read(IMessagePersistablePT persist)
        {
            TransmitResult result = new TransmitResult();
            if (persist == null && Transducer.IsConnected)
                persist = Transducer;
            else if (persist == null && !Transducer.IsConnected)
            {
                result.Add(TransmitResults.trNotConnected);
                return result;
            }

            TransducerReadMessage message;
            // Read TransducerConfigurationChannel Description
            message = new TransducerReadMessage(ModBusHoldingRegister.Description, 16);
            result.Add(persist.Read(ref message));
            if (result.Success())
                // Process data
                _description = StringHelper.ToString(message.Parameters);
            else
                return result;

            // Read TransducerConfigurationChannel Customer Serial Number
            message = new TransducerReadMessage(ModBusHoldingRegister.SerialNumberCustomer, 10);
            result.Add(persist.Read(ref message));
            if (result.Success())
                // Process data
                _customerSerialNumber = StringHelper.ToString(message.Parameters);
            else
                return result;
            return result;
        }

        /// <summary>
        /// Reset member variables to defaults
        /// </summary>
        public override void Reset()
        {   // Defaults
            _description = string.Empty;
            _customerSerialNumber = string.Empty;

            // Reset has changes flag
            HasChanges = false;
        }
    }
}
