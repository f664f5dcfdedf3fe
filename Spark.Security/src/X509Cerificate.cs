/*
 * Declares the extended key usage that a certificate check can require and the status values that
 * such a check can report.
 */
using System.Runtime.CompilerServices;
using Spark.Security.X509;

namespace Spark.Security
{
    public enum CertExtKeyUsage
    {
        Ignore = 0,
        TlsClientAuth = 1,
        TlsServerAuth = 2
    }

    public enum CertificateStatus
    {
        OK = 0,
        Bad = 42,
        UnSupported = 43,
        Revoked = 44,
        Expired = 45,
        Unknown = 46,
        UnknownCA = 48
    }

}
