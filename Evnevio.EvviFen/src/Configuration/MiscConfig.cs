using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Common;
using Evnevio.Common;

namespace Evnevio.EvviFen.Configuration
{
    public enum ValidateBy
    {
        PulseConstant,
        PulseLength
    }

    /// <summary>
    /// A configuration context that transfers no registers; Write and Read only resolve the persist
    /// target and report the result.
    /// </summary>
    public class MiscConfig : ConfigurationContext
    {
        #region Constructor

        public MiscConfig(ProTransducer transducer)
            : base(transducer)
        {
        }

        #endregion
        #region ConfigurationContext members

        /// <summary>
        /// A null persist with a connected transducer resolves to that transducer, and a
        /// disconnected one reports trNotConnected.
        /// </summary>
        public override TransmitResult Write(IMessagePersistablePT persist)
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
            else
            {
                return transmitResult;
            }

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
            else
            {
                return transmitResult;
            }
            
            return transmitResult;
        }

        /// <summary>
        /// There is no state to restore apart from the change flag.
        /// </summary>
        public override void Reset()
        {
            HasChanges = false;
        }
        #endregion
    }
}
