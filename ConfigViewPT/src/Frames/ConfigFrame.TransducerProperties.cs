/*
 * Exposes the transducer this frame edits in two ways: TransducerObj casts and stores the base
 * class's BaseObject, while Transducer reads and writes the separate _transducer field, which the
 * constructor fills with a new instance.
 */
using ConfigViewPT.Extensions;
using ConfigViewPT.Forms;
using System.Resources;
using PTransducer;
using ConfigViewPT.Properties;

namespace ConfigViewPT.Frames
{
    public partial class ConfigFrame
    {
        #region "Properties" 

        public Transducer TransducerObj
        {
            get
            {
                return (Transducer)BaseObject;
            }
            set
            {
                BaseObject = value;
            }
        }

        public Transducer Transducer
        {
            get
            {
                return _transducer;
            }
            set
            {
                _transducer = value;
            }
        }

        #endregion
    }
}
