/*
 * Gives the P7b and Pkcs12 code one shared object whose methods forward, unchanged, to the
 * OpensslNative delegates. Handles from CertListCreate, CrlListCreate and P7bDecode are native
 * objects. Callers must pair each handle with its destroy call and each helper buffer with
 * MemoryFree; nothing here tracks or frees them. Status values are returned to the caller without
 * being checked.
 */
using System;
using System.Runtime.CompilerServices;
using Spark.Security.Native;

namespace Spark.Security
{
    /// <summary>
    /// The OpenSSL helper's certificate entry points under the names P7b and Pkcs12 call: a
    /// certificate list is its certificate stack, a CRL list its PKCS#7 bundle.
    /// </summary>
    internal class Openssl
    {
        /// <summary>
        /// A single shared instance. The private constructor keeps others from being made, and the
        /// class holds no state of its own.
        /// </summary>
        public static readonly Openssl Instance = new Openssl();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Openssl()
        {
        }

        /// <summary>
        /// The pointer goes to OpensslNative.FreeMemory unchanged; this class never releases
        /// anything itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MemoryFree(IntPtr buffer)
        {
            OpensslNative.FreeMemory(buffer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntPtr CertListCreate()
        {
            return OpensslNative.CertStackInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus CertListAdd(IntPtr certList, IntPtr certificate, int certificateLength)
        {
            return OpensslNative.CertStackPush(certList, certificate, certificateLength);
        }

        /// <summary>
        /// Each step maps to CertStackPop. certificate and certificateLength are ref, so the caller
        /// must assign them before the first call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus CertListIteratorNext(IntPtr certList, ref IntPtr certificate, ref int certificateLength)
        {
            return OpensslNative.CertStackPop(certList, ref certificate, ref certificateLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CertListDestroy(IntPtr certList)
        {
            OpensslNative.CertStackFree(certList);
        }

        /// <summary>
        /// CrlListAdd, CrlListIteratorNext, P7bEncode and CrlListDestroy all take the handle
        /// returned here or by P7bDecode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntPtr CrlListCreate()
        {
            return OpensslNative.Pkcs7EncodeInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus CrlListAdd(IntPtr crlList, IntPtr certificate, int certificateLength)
        {
            return OpensslNative.Pkcs7AddCert(crlList, certificate, certificateLength);
        }

        /// <summary>
        /// Uses out, unlike CertListIteratorNext, so the caller's variables need no starting
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus CrlListIteratorNext(IntPtr crlList, out IntPtr certificate, out int certificateLength)
        {
            return OpensslNative.Pkcs7GetCert(crlList, out certificate, out certificateLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CrlListDestroy(IntPtr crlList)
        {
            OpensslNative.Pkcs7Free(crlList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus P7bEncode(IntPtr crlList, out IntPtr buffer, out int bufferLength)
        {
            return OpensslNative.Pkcs7EncodeEnd(crlList, out buffer, out bufferLength);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus P7bDecode(IntPtr buffer, int bufferLength, out IntPtr crlList)
        {
            return OpensslNative.Pkcs7Decode(buffer, bufferLength, out crlList);
        }

        /// <summary>
        /// certList carries a stack handle such as one from CertListCreate. pfxBuffer and
        /// pfxBufferLength are ref, so the values PfxEncode writes reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus Pkcs12Encode(string password, string friendlyName, IntPtr privateKey, int privateKeyLength,
            IntPtr certificate, int certificateLength, IntPtr certList, ref IntPtr pfxBuffer, ref int pfxBufferLength)
        {
            return OpensslNative.PfxEncode(password, friendlyName, privateKey, privateKeyLength, certificate, certificateLength,
                certList, ref pfxBuffer, ref pfxBufferLength);
        }

        /// <summary>
        /// Every output is ref, so the caller initializes each one before the call and reads the
        /// decoded key, certificate and stack handle from them afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpensslStatus Pkcs12Decode(string password, IntPtr pfxBuffer, int pfxBufferLength, ref IntPtr privateKey, ref int privateKeyLength,
            ref IntPtr certificate, ref int certificateLength, ref IntPtr certList)
        {
            return OpensslNative.PfxDecode(password, pfxBuffer, pfxBufferLength, ref privateKey, ref privateKeyLength,
                ref certificate, ref certificateLength, ref certList);
        }
    }
}
