/*
 * Exposes four fixed elliptic-curve descriptors and forwards key generation, ECDH, signing and
 * verification to native methods reached through NativeInterop.NativeMethodsRef, passing the curve
 * type so the native side picks the curve. The static constructor builds each EccCurve once and
 * also stores it in an array that GetCurve indexes by enum value, so the public fields and
 * GetCurve return the same instances. Sign and verify pin the managed hash array for the length of
 * the native call and release the pin in a finally block.
 */
using Spark.Extensions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Spark.Security
{
    public static class Ecc
    {
        public static readonly EccCurve CurveP192;
        public static readonly EccCurve CurveP224;
        public static readonly EccCurve CurveP256;
        public static readonly EccCurve CurveP384;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Ecc()
        {
            // The second argument equals the curve size in bits divided by 32: 192/32 = 6, 224/32
            // = 7, 256/32 = 8, 384/32 = 12.
            CurveP192 = new EccCurve(EccCurveType.P192, 6);
            CurveP224 = new EccCurve(EccCurveType.P224, 7);
            CurveP256 = new EccCurve(EccCurveType.P256, 8);
            CurveP384 = new EccCurve(EccCurveType.P384, 12);

            // GetCurve relies on this order, which puts P192 at position 0 through P384 at
            // position 3.
            curves = new EccCurve[] { CurveP192, CurveP224, CurveP256, CurveP384 };
        }

        private static readonly EccCurve[] curves;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EccCurve GetCurve(EccCurveType curveType)
        {
            // Casts the enum to int and uses it as the array index, so the right curve comes back
            // only when P192 to P384 have the values 0 to 3 in this order; any value outside 0 to
            // 3 throws IndexOutOfRangeException.
            return
                curves[(int)curveType];
        }
    }

    public class EccCurve
    {
        public readonly EccCurveType CurveType;
        public readonly int NumWords;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EccCurve(EccCurveType curveType, int numWords)
        {
            CurveType = curveType;
            NumWords = numWords;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccKeyPair GenerateKeyPair()
        {
            EccKeyPair r;
            NativeInterop.NativeMethodsRef.GenerateKeyPair(CurveType, out r);
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Ecdh(EccPublicKey publicKey, EccPrivateKey privateKey, out EccPoint sharedSecret)
        {
            return
                NativeInterop.NativeMethodsRef.Ecdh(CurveType, ref publicKey, ref privateKey, out sharedSecret);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Sign(EccPrivateKey privateKey, byte[] hash, out EccSignature signature)
        {
            // Covers the whole array; a null hash throws NullReferenceException on hash.Length
            // before anything is pinned.
            return Sign(privateKey, hash, 0, hash.Length, out signature);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Sign(EccPrivateKey privateKey, byte[] hash, int ho, int hc, out EccSignature signature)
        {
            // Pinning keeps the garbage collector from moving the array while native code reads it
            // through a raw address; the finally block frees the handle even when the native call
            // throws.
            var gch = GCHandle.Alloc(hash, GCHandleType.Pinned);

            try
            {
                // WithOffset applies ho to the pinned base address, and hc is narrowed to a byte
                // for the native call.
                return
                    NativeInterop.NativeMethodsRef.Sign(CurveType, ref privateKey, gch.AddrOfPinnedObject().WithOffset(ho), (byte)hc, out signature);
            }
            finally
            {
                gch.Free();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerfiySignature(EccPublicKey publicKey, byte[] hash, EccSignature signature)
        {
            // Covers the whole array; a null hash throws on hash.Length before pinning.
            return VerfiySignature(publicKey, hash, 0, hash.Length, signature);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerfiySignature(EccPublicKey publicKey, byte[] hash, int ho, int hc, EccSignature signature)
        {
            var gch = GCHandle.Alloc(hash, GCHandleType.Pinned);

            try
            {
                return
                    NativeInterop.NativeMethodsRef.VerifySignature(CurveType, ref publicKey, gch.AddrOfPinnedObject().WithOffset(ho), (byte)hc, ref signature);
            }
            finally
            {
                gch.Free();
            }
        }
    }
}
