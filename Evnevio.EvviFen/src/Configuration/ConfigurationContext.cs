using System;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using System.Xml.Serialization;

namespace Evnevio.EvviFen.Configuration
{
    /// <summary>
    /// Interface for configuration context of a Transducer
    /// </summary>
    public interface IConfigurationContext
    {
        /// <summary>
        /// Writes member variables to device
        /// </summary>
        /// <param name="persist">If null, device for read/write access is the transducer</param>
        /// <returns><see cref="Evnevio.EvviFen.Common.TransmitResult"/></returns>
        TransmitResult Write(IMessagePersistablePT persist);

        /// <summary>
        /// Reads member variables from device
        /// </summary>
        /// <param name="persist">If null, device for read/write access is the transducer</param>
        /// <returns><see cref="Evnevio.EvviFen.Common.TransmitResult"/></returns>
        TransmitResult Read(IMessagePersistablePT persist);


        /// <summary>
        /// Sets the block's values to defaults and clears HasChanges.
        /// </summary>
        void Reset();
    }

    /// <summary>
    /// Abstract base class for read/write/reset configuration blocks
    /// </summary>
    public abstract class ConfigurationContext : TransducerHolder, IConfigurationContext
    {
        #region Member Variables
        /// <summary>
        /// HasChanges is set only by property setters and cleared by Reset; it is internal and not
        /// included in the XML.
        /// </summary>
        private bool _hasChanges = false;
        /// <summary>
        /// DateTime.MinValue stands for a block that has never been read.
        /// </summary>
        private DateTime _readTimeStamp = DateTime.MinValue;
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Writes all member variables to device
        /// </summary>
        /// <param name="persist">If null, device for read/write access is the transducer</param>
        /// <returns><see cref="Evnevio.EvviFen.Common.TransmitResult"/></returns>
        public abstract TransmitResult Write(IMessagePersistablePT persist);
        public abstract TransmitResult Read(IMessagePersistablePT persist);
        public abstract void Reset();
        #endregion

        /// <summary>
        /// Contains information that a configuration context contains ("unwritten") changes.
        /// This state is not "globalized" and is therefore accessible for internal use
        /// only. 
        /// </summary>
        internal bool HasChanges
        {
            get { return _hasChanges; }
            set { _hasChanges = value; }
        }

        /// <summary>
        /// Read-only access to the timestamp the read operation
        /// of this config was last executed.
        /// </summary>
        [XmlIgnore()]
        public DateTime ReadTimeStamp
        {
            get { return _readTimeStamp; }
            internal set { _readTimeStamp = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transducer"></param>
        public ConfigurationContext(ProTransducer transducer) : base(transducer)
        {
            // Reset is virtual and called from the base constructor, so derived overrides run
            // before their own constructor bodies and must not rely on fields set there.
            Reset();
        }

        /// <summary>
        /// Writes all member variables to device
        /// </summary>
        /// <returns><see cref="Evnevio.EvviFen.Common.TransmitResult"/></returns>
        public virtual TransmitResult Write()
        {
            return Write(null);
        }

        /// <summary>
        /// Reads all member variables from device
        /// </summary>
        /// <returns><see cref="Evnevio.EvviFen.Common.TransmitResult"/></returns>
        public virtual TransmitResult Read()
        {
            return Read(null);
        }

        /// <param name="from">source</param>
        /// <param name="to">destination</param>
        public static void Copy(ConfigurationContext from, ConfigurationContext to)
        {
        }

        /// <summary>
        /// This always returns true, whatever the arguments.
        /// </summary>
        public static bool Equals(ConfigurationContext cntx1, ConfigurationContext cntx2)
        {
            return true;
        }
    }
}
