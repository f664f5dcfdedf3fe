/*
 * Abstract reader over a held transducer; the parameterless Read passes null, which the derived
 * readers shown here take to mean reading from the transducer itself.
 */
using Evnevio.EvviFen.Common;

namespace Evnevio.EvviFen.Readers
{
    public abstract class BaseReader : TransducerHolder
    {
        public abstract TransmitResult Read(IMessagePersistablePT persist);

        public BaseReader()
        {
        }

        public BaseReader(ProTransducer transducer)
            : base(transducer)
        {
        }
        public virtual TransmitResult Read()
        {
            return Read(null);
        }
    }
}
