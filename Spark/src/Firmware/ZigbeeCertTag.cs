using System;

namespace Spark.Firmware
{
    /// <summary>
    /// Code representation of Zigbee certificate OTA Image Tag.
    /// </summary>
    public class ZigbeeCertTag
    {
        private byte[] _CertData;
        /// <summary>
        /// Gets/sets the raw bytes of the certificate.
        /// </summary>
        public byte[] CertData
        {
            get { return _CertData; }
            set { _CertData = value; }
        }

        #region internal methods

        internal int GetTotalLength()
        {
            // The certificate size is fixed at 48 bytes, which lets the size be known before
            // CertData is checked.
            return 6 + 48;
        }

        internal void SerializeTo(byte[] output, ref int offset)
        {
            // Checked only at serialization time. A wrong size would disagree with the length
            // already reserved by GetTotalLength.
            if (CertData == null || CertData.Length != 48)
            {
                throw new InvalidOperationException("CertData must be set to valid Zigbee certificate.");
            }

            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, 0x0002);    // Zigbee certificate tag id
            Extensions.BufferUtils.WriteUInt32_LE(output, ref offset, 48u);
            Extensions.BufferUtils.WriteArray(output, ref offset, CertData);
        }

        #endregion internal methods
    }
}
