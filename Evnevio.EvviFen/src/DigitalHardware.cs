/*
 * Decodes digital output hardware from bits 8 to 15 of a configuration word.
 * DigitalHardwareConfiguration takes one nibble per channel, builds a DigitalHardware for each and
 * counts the relay channels into the inherited output count. The implicit byte conversion packs
 * the two hardware types back into one byte, with channel 0 in the high nibble.
 */
using System.Collections.Generic;
using Evnevio.EvviFen.Properties;

namespace Evnevio.EvviFen
{
    public class DigitalHardware
    {
        #region HardwareType
        private DigitalHardwareType _digitalHardwareType;
        public DigitalHardwareType HardwareType
        {
            get { return _digitalHardwareType; }
            set { _digitalHardwareType = value; }
        }
        #endregion HardwareType

        public string Description
        {
            get
            {
                // Relays show their voltage followed by the lower-cased localized word; any other
                // type shows the localized no-hardware text.
                switch (_digitalHardwareType)
                {
                    case DigitalHardwareType.Relay110V:
                        return string.Format("110V {0}", Resources.Relay.ToLower());
                    case DigitalHardwareType.Relay230V:
                        return string.Format("230V {0}", Resources.Relay.ToLower());
                    default:
                        return Resources.NoHardware;
                }
            }
        }

        #region Constructors

        public DigitalHardware()
        {
        }
        public DigitalHardware(ushort initialization)
        {
            // Codes are accepted in either nibble of the upper byte (0x0100 or 0x1000, and so on),
            // because the configuration passes bits 12 to 15 and bits 8 to 11 separately.
            switch (initialization)
            {
                case 0x0100:
                case 0x1000:
                    _digitalHardwareType = DigitalHardwareType.Relay110V;
                    break;
                case 0x0200:
                case 0x2000:
                    _digitalHardwareType = DigitalHardwareType.Relay230V;
                    break;
                case 0:
                default:
                    _digitalHardwareType = DigitalHardwareType.NoHardware;
                    break;
            }
        }
        #endregion Constructors
    }

    public class DigitalHardwareConfiguration: HardwareConfiguration
    {
        #region DigitalChannels
        private List<DigitalHardware> _digitalChannels = new List<DigitalHardware>();
        public List<DigitalHardware> DigitalChannels
        {
            get { return _digitalChannels; }
            internal set { _digitalChannels = value; }
        }
        #endregion DigitalChannels

        #region Constructors

        public DigitalHardwareConfiguration()
        {
        }
        public DigitalHardwareConfiguration(ushort initialization)
        {
            // Example: 0x1200 gives Relay110V for channel 0 from 0x1000 and Relay230V for channel
            // 1 from 0x0200, so NumberOfOutputs becomes 2; the low byte is ignored here.
            _digitalChannels.Add(new DigitalHardware((ushort)(initialization & 0xF000)));
            _digitalChannels.Add(new DigitalHardware((ushort)(initialization & 0x0F00)));
            foreach (var channel in _digitalChannels)
            {
                if (channel.HardwareType != DigitalHardwareType.NoHardware)
                    _numberOfOutputs++;
            }
        }

        #endregion Constructors

        #region CastToByte

        /// <summary>
        /// Requires two entries in DigitalChannels; the parameterless constructor leaves the list
        /// empty, so in that case the index throws.
        /// </summary>
        public static implicit operator byte(DigitalHardwareConfiguration entry)
        {
            return (byte)(((byte)entry.DigitalChannels[0].HardwareType << 4) | (byte)entry.DigitalChannels[1].HardwareType);
        }

        #endregion CastToByte
    }
}
