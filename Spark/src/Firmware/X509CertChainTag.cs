using System.Collections.Generic;

namespace Spark.Firmware
{
    /// <summary>
    /// Represents an X509 Certificate Chain OTA Image Tag.
    /// </summary>
    public class X509CertChainTag
    {
        /// <summary>
        /// Gets the list of certificates in the chain.
        /// </summary>
        public List<byte[]> CertChain { get; private set; }

        /// <summary>
        /// Constructs an instance of X509CertChainTag.
        /// </summary>
        public X509CertChainTag()
        {
            CertChain = new List<byte[]>();
        }

        #region internal methods

        /// <summary>
        /// Tag header plus a 2-byte length prefix for each certificate. For example, certificates
        /// of 500 and 700 bytes give 6 + 502 + 702 = 1210.
        /// </summary>
        internal int GetTotalLength()
        {
            int contentLength = 6;
            foreach (byte[] cert in CertChain)
            {
                contentLength += 2 + cert.Length;
            }

            return contentLength;
        }

        internal void SerializeTo(byte[] output, ref int offset)
        {
            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, 0xF001);    // certificate chain tag id
            int lengthOffset = offset;
            offset += 4;

            int tagLength = 0;

            foreach (byte[] cert in CertChain)
            {
                // The length prefix is 16 bits, so a certificate longer than 65535 bytes would
                // have its prefix wrap.
                Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, (ushort)cert.Length);
                Extensions.BufferUtils.WriteArray(output, ref offset, cert);
                tagLength += 2 + cert.Length;
            }

            // The length covers the prefixes and certificate bytes only, not the 6-byte tag
            // header. An empty chain gives 0.
            Extensions.BufferUtils.WriteUInt32_LE(output, lengthOffset, (uint)tagLength);
        }
        #endregion internal methods
    }
}
