/*
 * Holds the state of one TLS session: the session id, whether it was resumed, the negotiated
 * cipher suite, the master secret and the peer subject's common name, serial number and root
 * certificate. Each property reads or writes its backing field directly, with no checks and no
 * copying, so arrays passed in or read out are shared with the caller. HandshakeCallBack takes a
 * TlsSession, which is how these values reach code using the connection.
 */
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Tls
{
    public class TlsSession
    {
        private byte[] sessionId;

        private bool isSessionResumed;

        /// <summary>
        /// Starts as TLS_NULL_WITH_NULL_NULL (0), the no-encryption suite TLS uses before a suite
        /// is agreed.
        /// </summary>
        private CipherSuite cipherSuite = CipherSuite.TLS_NULL_WITH_NULL_NULL;

        /// <summary>
        /// A TLS master secret is 48 bytes; the setter stores whatever array it is given without
        /// checking the length.
        /// </summary>
        private byte[] masterSecret;

        private byte[] subjectCommonName;

        private byte[] subjectSerialNo;

        private byte[] subjectRootCert;

        public byte[] SessionId
        {
            // NoInlining keeps each accessor a separate call; the getter returns the stored array
            // itself, not a copy.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sessionId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                sessionId = value;
            }
        }

        public bool IsSessionResumed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isSessionResumed;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isSessionResumed = value;
            }
        }

        public CipherSuite CipherSuite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cipherSuite;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cipherSuite = value;
            }
        }

        public byte[] MasterSecret
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return masterSecret;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                masterSecret = value;
            }
        }

        public byte[] SubjectCommonName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return subjectCommonName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                subjectCommonName = value;
            }
        }

        public byte[] SubjectSerialNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return subjectSerialNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                subjectSerialNo = value;
            }
        }

        public byte[] SubjectRootCert
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return subjectRootCert;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                subjectRootCert = value;
            }
        }

        /// <summary>
        /// The constructor sets nothing, so the arrays start null, IsSessionResumed false and
        /// CipherSuite at its field initializer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TlsSession()
        {
        }
    }
}
