/*
 * Base for readers that keeps a reference to the ProTransducer they read from. The reference is
 * internal, so derived readers use it as their default target, and the parameterless constructor
 * leaves it null.
 */
namespace Evnevio.EvviFen
{
    public abstract class TransducerHolder
    {
        #region Transducer
        private ProTransducer _transducer;
        internal ProTransducer Transducer
        {
            get { return _transducer; }
            set { _transducer = value; }
        }
        #endregion
        #region Constructors

        public TransducerHolder()
        {
        }

        public TransducerHolder(ProTransducer transducer)
        {
            _transducer = transducer;
        }
        #endregion
    }

}
