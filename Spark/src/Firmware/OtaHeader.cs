using System;
using System.Text;
using Spark.Connections;
using Spark.Extensions;

namespace Spark.Firmware
{
    /// <summary>
    /// OTA Header from ZigBee Specs (PLC/1.2.2/0.13.2010-09-01).
    /// Defines the signature of OTA binary files: Before the actual binary content, an OTA header specifying version number, binary size, CRC16, etc. are placed.
    /// </summary>
    public class OtaHeader
    {
        #region Constants

        public const ushort MfgCodeSecure = 0x1031;
        public const ushort MfgCodeGeneral = 0xffff;

        /// <summary>
        /// Size with no optional fields: 4 id + 2 version + 2 length + 2 field control + 2 mfg + 1
        /// firmware + 1 device + 4 file version + 2 stack + 32 name block + 4 image size = 56.
        /// </summary>
        private const int BASE_HEADER_SIZE = 56;
        /// <summary>
        /// Added when SecurityCredentialVersion is set. This matches field-control bit 0x0001.
        /// </summary>
        private const int OPT_SECURITY_CREDENTIAL_VERSION_HEADER_SIZE = 1;
        /// <summary>
        /// Min and max hardware versions, 2 bytes each. They are written only when both are set,
        /// matching bit 0x0004.
        /// </summary>
        private const int OPT_MIN_MAX_HARDWARE_VERSION_HEADER_SIZE = 4;

        #endregion

        #region Fields

        private DeviceType _deviceType;
        private FirmwareType _firmwareType;
        private ImageType _imageType;
        private uint _upgradeFileId;
        private ushort _headerVersion;
        private ushort _mfgCode;
        private uint _fileVersion;
        private StackVersion _stackVersion;
        private uint _imageSize;
        private SecurityCredentialVersion? _securityCredentialVersion;
        private byte[] _upgradeFileDestination;
        private ushort? _minHwVersion;
        private ushort? _maxHwVersion;
        private string _displayName;
        private ushort _v41Crc;

        #endregion

        #region Construction / Destruction

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OtaHeader()
        {
            // Init header defaults
            UpgradeFileId = 0x0BEEF11E;
            // These defaults go through the property setters. ImageType.Null thereby also resets
            // FirmwareType and DeviceType.
            HeaderVersion = 0x0100;
            MfgCode = 0x1031;
            ImageType = ImageType.Null;
            FileVersion = 0x00000000;
            StackVersion = StackVersion.ZigbeePro;
            SecurityCredentialVersion = null;
            UpgradeFileDestination = null;
            MinHwVersion = null;
            MaxHwVersion = null;
            DisplayName = null;
            V41Crc = 0x0000;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the upgrade file id (4 bytes).
        /// </summary>
        public uint UpgradeFileId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _upgradeFileId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                _upgradeFileId = value;
            }
        }

        /// <summary>
        /// Gets or sets the header version (2 bytes number).
        /// </summary>
        public ushort HeaderVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _headerVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                _headerVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer code (2 bytes number). Use 0xFFFF for general purpose. 0x1031 for certified public key signed firmware.
        /// </summary>
        public ushort MfgCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _mfgCode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _mfgCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the device type.
        /// </summary>
        public DeviceType DeviceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _deviceType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _deviceType = value;
                // ImageType packs the firmware type into the low byte and the device type into the
                // high byte. For example, firmware 0x03 with device 0x01 gives 0x0103.
                ImageType = (ImageType)(((int)_firmwareType) | ((int)_deviceType << 8));
            }
        }

        /// <summary>
        /// Gets or sets the firmware type.
        /// </summary>
        public FirmwareType FirmwareType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _firmwareType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _firmwareType = value;
                // This keeps ImageType in step with the two component fields, whichever of them is
                // set last.
                ImageType = (ImageType)(((int)_firmwareType) | ((int)_deviceType << 8));
            }
        }

        /// <summary>
        /// Gets or sets the image type.
        /// </summary>
        public ImageType ImageType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _imageType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _imageType = value;
                // This is the reverse split. Bits above 16 in the image type are dropped from both
                // components.
                _firmwareType = (FirmwareType)(((int)_imageType) & 0xff);
                _deviceType = (DeviceType)((((int)_imageType) >> 8) & 0xff);
            }
        }

        /// <summary>
        /// Gets or sets the file version (4 bytes number). The higher the higher the number the newer it is.
        /// </summary>
        public uint FileVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fileVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fileVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the stack version (2 bytes number). Use 0x0002 for Zigbee Pro.
        /// </summary>
        public StackVersion StackVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _stackVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _stackVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the main zigbeeapp binary file in bytes (4 bytes number). This does not include the OTA header.
        /// </summary>
        public uint ImageSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _imageSize;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _imageSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the security credential version (1 byte number). When null, no security options are specified.
        /// </summary>
        public SecurityCredentialVersion? SecurityCredentialVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _securityCredentialVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _securityCredentialVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination MAC address of the module (always 8 bytes long). When null, no address is specified.
        /// </summary>
        public byte[] UpgradeFileDestination
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _upgradeFileDestination;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _upgradeFileDestination = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum hardware version (2 bytes number). When null, no min version had been specified.
        /// </summary>
        public ushort? MinHwVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _minHwVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _minHwVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the max hardware version (2 bytes number). When null, no max version had been specified.
        /// </summary>
        public ushort? MaxHwVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _maxHwVersion;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _maxHwVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the display name (16 bytes ASCII padded with null chars).
        /// </summary>
        public string DisplayName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _displayName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the V41 crc (2 bytes number). Not used by most devices, should be set to 0.
        /// </summary>
        public ushort V41Crc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _v41Crc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _v41Crc = value;
            }
        }

        #endregion

        #region Functions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetByteSize()
        {
            // Start with base size
            int result = BASE_HEADER_SIZE;

            // Add optional fields
            if (SecurityCredentialVersion != null)
            {
                result += OPT_SECURITY_CREDENTIAL_VERSION_HEADER_SIZE;
            }
            if (UpgradeFileDestination != null)
            {
                // This counts the actual array length. GetBytes rejects any length other than 8,
                // so only null or 8 give a size that matches the written bytes.
                result += UpgradeFileDestination.Length;
            }
            // Setting only one of MinHwVersion or MaxHwVersion counts as neither being present,
            // both here and in GetBytes.
            if (MinHwVersion != null && MaxHwVersion != null)
            {
                result += OPT_MIN_MAX_HARDWARE_VERSION_HEADER_SIZE;
            }

            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetBytes(byte[] buffer, int offset)
        {
            int index = offset;
            // The ref overload advances offset, so the difference gives the number of bytes
            // written.
            GetBytes(buffer, ref offset);
            return (offset - index);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void GetBytes(byte[] buffer, ref int offset)
        {
            // The check runs before any byte is written, so a rejected header leaves the buffer
            // untouched.
            if (UpgradeFileDestination != null && UpgradeFileDestination.Length != 8)
            {
                throw new ArgumentException("UpgradeFileDestination of header must be set to null or its length must be 8.");
            }
            BufferUtils.WriteUInt32_LE(buffer, ref offset, UpgradeFileId);
            BufferUtils.WriteUInt16_LE(buffer, ref offset, HeaderVersion);
            // The header length slot is reserved here and filled in at the end, once all optional
            // fields are known.
            int offsetFieldLengthBackup = offset;
            offset += 2; // leave space for: Header Len (2 byte)
            int fieldControl = 0;
            if (SecurityCredentialVersion != null)
            {
                fieldControl |= 0x0001;
            }
            if (UpgradeFileDestination != null)
            {
                fieldControl |= 0x0002;
            }
            if (MinHwVersion != null && MaxHwVersion != null)
            {
                fieldControl |= 0x0004;
            }
            BufferUtils.WriteUInt16_LE(buffer, ref offset, (ushort)fieldControl);
            BufferUtils.WriteUInt16_LE(buffer, ref offset, MfgCode);
            BufferUtils.WriteUInt8(buffer, ref offset, (byte)FirmwareType);
            BufferUtils.WriteUInt8(buffer, ref offset, (byte)DeviceType);
            BufferUtils.WriteUInt32_LE(buffer, ref offset, FileVersion);
            BufferUtils.WriteUInt16_LE(buffer, ref offset, (ushort)StackVersion);
            // The display name, null char, tag and CRC together occupy a fixed 32-byte block.
            // Everything after it starts at this position regardless of the name's length.
            int backupPosition = offset + 32; // leave space for display name
            // At most 16 ASCII characters are written. A 20-character name is cut to 16, and
            // characters outside ASCII become '?'.
            offset += (DisplayName == null ? 0 : Encoding.ASCII.GetBytes(DisplayName, 0, Math.Min(16, DisplayName.Length), buffer, offset)); // write displayname to buffer
            BufferUtils.WriteUInt8(buffer, ref offset, 0); // write a null char
            BufferUtils.WriteUInt8(buffer, ref offset, 2); // write priority request ota tag
            BufferUtils.WriteUInt16_LE(buffer, ref offset, V41Crc); // v41 crc
            // This zeroes the rest of the 32-byte block. With a 16-character name, 16 + 1 + 1 + 2
            // = 20 bytes are used, so 12 bytes are zeroed.
            BufferUtils.Memset(buffer, offset, (backupPosition - offset), 0); // fill remaining space with 0 bytes
            offset = backupPosition;
            BufferUtils.WriteUInt32_LE(buffer, ref offset, ImageSize);
            // Optional fields follow in the same order as the field-control bits, and only when
            // their bit was set above.
            if (SecurityCredentialVersion != null)
            {
                BufferUtils.WriteUInt8(buffer, ref offset, (byte)SecurityCredentialVersion.Value);
            }
            if (UpgradeFileDestination != null)
            {
                Buffer.BlockCopy(UpgradeFileDestination, 0, buffer, offset, 8);
                offset += 8;
            }
            if (MinHwVersion != null && MaxHwVersion != null)
            {
                BufferUtils.WriteUInt16_LE(buffer, ref offset, MinHwVersion.Value);
                BufferUtils.WriteUInt16_LE(buffer, ref offset, MaxHwVersion.Value);
            }
            // This writes the header length into the reserved length slot. The slot sits 6 bytes
            // after the position where writing started.
            BufferUtils.WriteUInt16_LE(buffer, offsetFieldLengthBackup, (ushort)(offset - (offsetFieldLengthBackup - 6)));
        }

        #endregion
    }
}
