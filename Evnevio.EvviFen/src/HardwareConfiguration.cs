/*
 * XML-serializable base that holds a count of outputs; derived configurations increment the
 * protected field while decoding, and the public setter lets the serializer restore the value.
 */
using System;
using System.Xml.Serialization;

namespace Evnevio.EvviFen
{
    #region DigitalHardwareConfiguration

    [Serializable]
    [XmlRoot]
    public class HardwareConfiguration
    {
        #region NumberOfOutputs

        protected ushort _numberOfOutputs;
        [XmlElement]
        public ushort NumberOfOutputs
        {
            get { return _numberOfOutputs; }
            set { _numberOfOutputs = value; }
        }

        #endregion NumberOfOutputs
    }

    #endregion DigitalHardwareConfiguration

}
