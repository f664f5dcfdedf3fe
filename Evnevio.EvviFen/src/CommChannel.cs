/*
 * Decodes communication channel hardware from a configuration word. CommChannelConfiguration
 * splits the low byte into two nibbles, builds one CommChannel per nibble and counts the channels
 * that report hardware. The implicit byte conversion packs the two channel types back into one
 * byte, with channel 0 in the high nibble.
 */
using System.Collections.Generic;
using Evnevio.EvviFen.Properties;

namespace Evnevio.EvviFen
{
    public class CommChannel
    {
        #region ChannelType
        private CommChannelType _commChannelType;
        public CommChannelType ChannelType
        {
            get { return _commChannelType; }
            set { _commChannelType = value; }
        }
        #endregion ChannelType

        public string Description
        {
            get
            {
                // NoHardware shows the localized resource text; every other type shows its enum
                // name.
                if (_commChannelType == CommChannelType.NoHardware)
                    return Resources.NoHardware;
                return _commChannelType.ToString();
            }
        }

        #region Constructors
        public CommChannel()
        {
        }
        public CommChannel(ushort initialization)
        {
            // Each code is accepted in either nibble position (0x01 or 0x10, and so on), so the
            // same constructor decodes both the high and the low nibble passed in by
            // CommChannelConfiguration; unknown codes mean NoHardware.
            switch (initialization)
            {
                case 0x01:
                case 0x10:
                    _commChannelType = CommChannelType.USB;
                    break;
                case 0x02:
                case 0x20:
                    _commChannelType = CommChannelType.RS485;
                    break;
                case 0x03:
                case 0x30:
                    _commChannelType = CommChannelType.Ethernet;
                    break;
                case 0:
                default:
                    _commChannelType = CommChannelType.NoHardware;
                    break;
            }
        }
        #endregion Constructors
    }

    public class CommChannelConfiguration
    {
        #region NumberOfComms
        /// <summary>
        /// Set only by the constructor that decodes a word; it stays 0 otherwise.
        /// </summary>
        private ushort _numberOfComms;
        public ushort NumberOfComms
        {
            get { return _numberOfComms; }
        }
        #endregion NumberOfComms

        #region CommChannels
        private List<CommChannel> _commChannels = new List<CommChannel>();
        public List<CommChannel> CommChannels
        {
            get { return _commChannels; }
            internal set { _commChannels = value; }
        }
        #endregion CommChannels

        #region Constructors
        public CommChannelConfiguration()
        {
        }
        public CommChannelConfiguration(ushort initialization)
        {
            // Example: 0x21 masks to 0x20 (RS485) for channel 0 and 0x01 (USB) for channel 1, so
            // NumberOfComms becomes 2; bits above the low byte are ignored.
            _commChannels.Add(new CommChannel((ushort)(initialization & 0xF0)));
            _commChannels.Add(new CommChannel((ushort)(initialization & 0x0F)));
            foreach (var channel in _commChannels)
            {
                if (channel.ChannelType != CommChannelType.NoHardware)
                    _numberOfComms++;
            }
        }
        #endregion Constructors

        #region CastToByte
        /// <summary>
        /// Writes each channel's enum numeric value into one nibble. This needs at least two
        /// entries in CommChannels; the parameterless constructor adds none, so in that case the
        /// list index throws.
        /// </summary>
        public static implicit operator byte(CommChannelConfiguration entry)
        {
            return (byte)(((byte)entry.CommChannels[0].ChannelType << 4) | (byte)entry.CommChannels[1].ChannelType);
        }
        #endregion CastToByte
    }
}
