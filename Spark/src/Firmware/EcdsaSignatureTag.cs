/*
 * Models the ECDSA signature tag of an OTA image and writes it in two parts.
 * SerializeSignatureType writes the tag id, length, hash algorithm and curve, and
 * SerializeSignature later writes the raw signature bytes right after them. Because the signature
 * size is fixed by the curve, GetTotalLength can reserve the whole tag before any signature
 * exists. The caller can then sign everything written so far and fill in the signature last.
 */
using System;

namespace Spark.Firmware
{
    /// <summary>
    /// Code representation of an ECDSA Signature OTA Image Tag.
    /// </summary>
    public class EcdsaSignatureTag
    {
        /// <summary>
        /// Hash algorithm used to sign the data.
        /// </summary>
        public Spark.Protocols.Tls.HashAlgo HashAlgorithm { get; set; }

        /// <summary>
        /// Specifies the Eliptic Curve used to sign the data.
        /// </summary>
        public Spark.Protocols.Tls.EcNamedCurve EcCurve { get; set; }

        /// <summary>
        /// Raw signature data.
        /// </summary>
        public byte[] SignatureData { get; set; }

        #region internal methods

        internal int GetTotalLength()
        {
            // 6 bytes of tag id and length, 3 bytes of hash algorithm (1) and curve (2), then the
            // signature; for secp256r1 this is 6 + 3 + 64 = 73.
            return 6 + 3 + GetSignatureLength(EcCurve);
        }

        /// <summary>
        /// Each size is twice the curve's bit size rounded up to whole bytes, e.g. 521 bits gives
        /// 66 bytes, times 2 is 132.
        /// </summary>
        private int GetSignatureLength(Spark.Protocols.Tls.EcNamedCurve curve)
        {
            switch (curve)
            {
                case Protocols.Tls.EcNamedCurve.secp160k1:
                case Protocols.Tls.EcNamedCurve.secp160r1:
                case Protocols.Tls.EcNamedCurve.secp160r2:
                    return 40;

                case Protocols.Tls.EcNamedCurve.secp192k1:
                case Protocols.Tls.EcNamedCurve.secp192r1:
                    return 48;

                case Protocols.Tls.EcNamedCurve.secp224k1:
                case Protocols.Tls.EcNamedCurve.secp224r1:
                    return 56;

                case Protocols.Tls.EcNamedCurve.secp256k1:
                case Protocols.Tls.EcNamedCurve.secp256r1:
                    return 64;

                case Protocols.Tls.EcNamedCurve.secp384r1:
                    return 96;

                case Protocols.Tls.EcNamedCurve.secp521r1:
                    return 132;

                case Protocols.Tls.EcNamedCurve.sect163k1:
                case Protocols.Tls.EcNamedCurve.sect163r1:
                case Protocols.Tls.EcNamedCurve.sect163r2:
                    return 42;

                case Protocols.Tls.EcNamedCurve.sect193r1:
                case Protocols.Tls.EcNamedCurve.sect193r2:
                    return 50;

                case Protocols.Tls.EcNamedCurve.sect233k1:
                case Protocols.Tls.EcNamedCurve.sect233r1:
                    return 60;

                case Protocols.Tls.EcNamedCurve.sect239k1:
                    return 60;

                case Protocols.Tls.EcNamedCurve.sect283k1:
                case Protocols.Tls.EcNamedCurve.sect283r1:
                    return 72;

                case Protocols.Tls.EcNamedCurve.sect409k1:
                case Protocols.Tls.EcNamedCurve.sect409r1:
                    return 104;

                case Protocols.Tls.EcNamedCurve.sect571k1:
                case Protocols.Tls.EcNamedCurve.sect571r1:
                    return 144;

                default:
                    // Any curve not listed throws, so GetTotalLength and both serializers fail for
                    // it rather than guessing a size.
                    throw new NotSupportedException(string.Format("EC Named Curve {0} is not supported.", EcCurve));

            }
        }

        internal void SerializeSignatureType(byte[] output, ref int offset)
        {
            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, 0xF002);    // ECDSA signature tag id
            // The length counts only the value (3 bytes of algorithm and curve plus the
            // signature), not the 6-byte tag header, so it equals GetTotalLength minus 6.
            Extensions.BufferUtils.WriteUInt32_LE(output, ref offset, (uint)(3 + GetSignatureLength(EcCurve)));
            Extensions.BufferUtils.WriteUInt8(output, ref offset, (byte)HashAlgorithm);
            // Written as a 16-bit little-endian value, making up 2 of the 3 value bytes counted
            // above.
            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, (ushort)EcCurve);
        }

        internal void SerializeSignature(byte[] output, ref int offset)
        {
            // The signature must exactly fill the space reserved by GetTotalLength; otherwise
            // nothing is written and the call throws.
            if (SignatureData == null || SignatureData.Length != GetSignatureLength(EcCurve))
            {
                throw new InvalidOperationException("Signature data must be set to a valid ECDSA signature.");
            }

            Extensions.BufferUtils.WriteArray(output, ref offset, SignatureData);
        }

        #endregion internal methods
    }
}
