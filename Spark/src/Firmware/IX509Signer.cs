/*
 * Signer contract exposing a certificate chain, hash algorithm and elliptic curve, and returning
 * signature bytes from Sign.
 */
using System.Collections.Generic;
using Spark.Protocols.Tls;

namespace Spark.Firmware
{
    public interface IX509Signer
    {
        List<byte[]> CertChain { get; }

        HashAlgo HashAlgorithm { get; }

        EcNamedCurve Curve { get; }

        byte[] Sign(byte[] ib, int ibo, int ibc);
    }
}
