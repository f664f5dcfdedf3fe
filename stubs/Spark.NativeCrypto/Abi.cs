// Stand-in for the vendor native libraries Spark.x86.dll/Spark.x64.dll and Spark.Openssl.x86.dll/.x64.dll
// (Windows-only binaries that cannot load here). This file: the native ABI's plain values and memory
// helpers that the entry points share. Contexts and lists are GCHandle-backed IntPtrs, buffers are
// copied with Marshal.Copy.
using System;
using System.Runtime.InteropServices;

namespace Spark.NativeCrypto
{
    /// <summary>
    /// The numbers the native ABI passes for the caller's enums (AesType, CryptoMode, HashType,
    /// ContextType, PaddingMode, EccCurveType, CertExtKeyUsage, CertificateStatus, OpensslStatus).
    /// </summary>
    internal static class Abi
    {
        public const int CtxAes = 0, CtxSha = 1, CtxAesGcm = 2, CtxAesGmac = 3, CtxAesCmac = 4, CtxHmac = 5;

        public const int Encrypt = 0, Decrypt = 1;

        public const int Sha1 = 0, Sha256 = 1;

        public const int PaddingNone = 0, PaddingPkcs7 = 1, PaddingTls12 = 2;

        public const int ExtKeyUsageIgnore = 0, ExtKeyUsageClientAuth = 1, ExtKeyUsageServerAuth = 2;

        public const int CertOk = 0, CertBad = 42, CertUnsupported = 43, CertExpired = 45, CertUnknownCa = 48;

        public const int SslOk = 0, SslBadPrivateKey = 1, SslBadCertificate = 2, SslEncodingError = 3, SslBadPfx = 5,
            SslDecodingError = 6, SslStackEmpty = 9;

        /// <summary>
        /// AesType 0, 1 and 2 select 128, 192 and 256-bit keys.
        /// </summary>
        public static int AesKeyBytes(int aesType)
        {
            switch (aesType)
            {
                case 0: return 16;
                case 1: return 24;
                case 2: return 32;
                default: throw new ArgumentOutOfRangeException("aesType");
            }
        }
    }

    internal static class Mem
    {
        public static byte[] Read(IntPtr p, long count)
        {
            var b = new byte[count];
            if (count > 0)
                Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        public static void Write(IntPtr p, byte[] b, int offset, int count)
        {
            if (count > 0)
                Marshal.Copy(b, offset, p, count);
        }

        public static void Write(IntPtr p, byte[] b)
        {
            Write(p, b, 0, b.Length);
        }

        /// <summary>
        /// A buffer handed to the caller, released through FreeMemory.
        /// </summary>
        public static IntPtr Alloc(byte[] b, out int length)
        {
            length = b.Length;
            var p = Marshal.AllocHGlobal(Math.Max(1, b.Length));
            Write(p, b);
            return p;
        }

        public static IntPtr NewHandle(object o)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(o));
        }

        public static T Target<T>(IntPtr handle) where T : class
        {
            return (T)GCHandle.FromIntPtr(handle).Target;
        }

        public static void FreeHandle(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
                GCHandle.FromIntPtr(handle).Free();
        }
    }
}
