using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Evnevio.EvviFen;

namespace Evnevio.EvviFen
{
    /// <summary>
    /// Configuration Class for the analogue hardware.
    /// This class holds a number of analogue hardware devices (max. 4)
    /// </summary>
    [Serializable]
    [XmlRoot]
    public class AnalogueHardwareConfiguration : HardwareConfiguration
    {
        /// <summary>
        /// Variables
        /// </summary>
        private List<AnalogueHardware> _analogueChannels = new List<AnalogueHardware>();
        [XmlElement]
        public List<AnalogueHardware> AnalogueChannels
        {
            get { return this._analogueChannels; }
            // Replacing the list recounts the outputs, as the word-array constructor counts them.
            set
            {
                this._analogueChannels = value;
                this._numberOfOutputs = (ushort)value.FindAll(ah => ah.HardwareType != AnalogueHardwareType.NoHardware).Count;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AnalogueHardwareConfiguration()
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with parameters
        /// Create analogue hardware components and set them via constructor
        /// </summary>
        public AnalogueHardwareConfiguration(UInt16[] initialization)
        {
            //Create 4 analogue hardware entries out of the given array
            this._analogueChannels.Add(new AnalogueHardware(initialization[0]));
            // The array must hold at least four words; extra words are ignored and fewer throw.
            this._analogueChannels.Add(new AnalogueHardware(initialization[1]));
            this._analogueChannels.Add(new AnalogueHardware(initialization[2]));
            this._analogueChannels.Add(new AnalogueHardware(initialization[3]));

            // precalculate the number of outputs
            foreach (AnalogueHardware ah in this._analogueChannels)
            {
                // A zero word decodes to NoHardware, so it is not counted.
                if (ah.HardwareType != AnalogueHardwareType.NoHardware)
                {
                    this._numberOfOutputs++;
                }
            }
        }

        /// <summary>
        /// Overrides the standard implementation for comparison of different values.
        /// Compares each value with each other value and gives back, if they are the same in type and quantity.
        /// </summary>
        public override bool Equals(Object obj)
        {
            AnalogueHardwareConfiguration ahcObj = obj as AnalogueHardwareConfiguration;

            // not an analogue hardware configuration object
            if (ahcObj == (AnalogueHardwareConfiguration)null)
            {
                return false;
            }

            return Equals(ahcObj);
        }

        /// <summary>
        /// Overrides the standard implementation for comparison of different values.
        /// Compares each value with each other value and gives back, if they are the same in type and quantity.
        /// </summary>
        public bool Equals(AnalogueHardwareConfiguration ahc)
        {
            if (ahc == (AnalogueHardwareConfiguration)null)
            {
                return false;
            }

            // Compares the first NumberOfOutputs channels of this instance by position, not the
            // channels that have hardware. E.g. with channel 0 empty and channels 2 and 3 present,
            // only channels 0 and 1 are compared. An other list holding fewer channels is not
            // equal.
            if (ahc._analogueChannels.Count < this.NumberOfOutputs)
            {
                return false;
            }
            for (UInt16 idx = 0; idx < this.NumberOfOutputs; idx++)
            {
                // This uses the channel equality, so a channel without hardware on either side
                // matches any channel.
                if (this._analogueChannels[idx] != ahc._analogueChannels[idx])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// == operator for two objects
        /// </summary>
        public static bool operator ==(AnalogueHardwareConfiguration ahc1, AnalogueHardwareConfiguration ahc2)
        {
            // check if null
            if (ReferenceEquals(ahc1, null))
            {
                return ReferenceEquals(ahc2, null);
            }
            // compare with normal equals method
            return ahc1.Equals(ahc2);
        }

        /// <summary>
        /// != operator for two objects
        /// </summary>
        public static bool operator !=(AnalogueHardwareConfiguration ahc1, AnalogueHardwareConfiguration ahc2)
        {
            return !(ahc1 == ahc2);
        }
    }
}
