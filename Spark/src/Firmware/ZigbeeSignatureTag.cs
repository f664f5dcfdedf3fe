/*
 * Writes the Zigbee signer-info tag in two calls: SerializeMac writes the tag id, a length
 * covering both MAC and signature, and the MAC. SerializeSignature then appends the 42-byte
 * signature, so the bytes before it can be signed first.
 */
using System;

namespace Spark.Firmware
{
    /// <summary>
    /// Code representation of an Zigbee ECDSA signature OTA Image Tag.
    /// </summary>
    public class ZigbeeSignatureTag
    {
        private byte[] _SignerMacAddress;
        /// <summary>
        /// Gets/sets the mac address of the signer.
        /// </summary>
        public byte[] SignerMacAddress
        {
            get { return _SignerMacAddress; }
            set { _SignerMacAddress = value; }
        }

        private byte[] _SignatureData;
        /// <summary>
        /// Gets/sets the raw signature data.
        /// </summary>
        public byte[] SignatureData
        {
            get { return _SignatureData; }
            set { _SignatureData = value; }
        }

        #region internal methods

        internal int GetTotalLength()
        {
            // 6 bytes of tag header, 8 of MAC, 42 of signature: 56 in all.
            return 6 + 8 + 42;
        }

        internal void SerializeMac(byte[] output, ref int offset)
        {
            if (SignerMacAddress == null || SignerMacAddress.Length != 8)
            {
                throw new InvalidOperationException("Signer Mac Address must be set to a valid 8 byte mac address.");
            }
            // Cloning keeps the reversal from changing the caller's array; the MAC is written in
            // reversed byte order.
            byte[] mac = (byte[])SignerMacAddress.Clone();
            Array.Reverse(mac);

            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, 0x0001);    // Zigbee signer info tag id
            // The length of 50 already counts the signature that SerializeSignature appends later,
            // so nothing may be written between the two calls.
            Extensions.BufferUtils.WriteUInt32_LE(output, ref offset, 8u + 42u);
            Extensions.BufferUtils.WriteArray(output, ref offset, mac);
        }

        internal void SerializeSignature(byte[] output, ref int offset)
        {
            // Anything but exactly 42 bytes throws before any write.
            if (SignatureData == null || SignatureData.Length != 42)
            {
                throw new InvalidOperationException("Signature data must be set to a valid 42 byte ECDSA signature.");
            }

            Extensions.BufferUtils.WriteArray(output, ref offset, SignatureData);
        }

        #endregion internal methods
    }
}
