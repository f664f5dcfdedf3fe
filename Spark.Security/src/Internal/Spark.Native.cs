/*
 * Declares the managed surface of a native cryptography library covering AES (single block, ECB,
 * CBC, FFX), GCM and GMAC, key wrapping, SHA, HMAC, CMAC, random bytes, elliptic-curve operations,
 * certificate checks, Murmur3 and two key-derivation functions. Each native function gets three
 * pieces: a delegate type, two private DllImport declarations (one for the x86 DLL, one for the
 * x64 DLL, both with the same EntryPoint), and a public static delegate field. The extern methods
 * are private, so outside code only ever calls the Func fields, and those fields are read at the
 * moment of each call. Data crosses as raw IntPtr buffers with separate sizes, enum selectors, or
 * ref/out structs. Stateful families (Init, Begin, Update, End) work on an opaque IntPtr context
 * of the kind CreateContextFunc returns and CloneContextFunc and FreeContextFunc take.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security.Internal
{
    using System.Runtime.InteropServices;

    using Spark.Security;

    /// <summary>
    /// Holds only delegate types, private extern declarations and public delegate fields; being
    /// static, it is never instantiated, and the static constructor runs before any field is first
    /// read.
    /// </summary>
    internal static class Native
    {
        #region UnmanagedFunctionPointer

        /// <summary>
        /// The only delegate here whose single argument and result are plain ints, with no buffer,
        /// struct or context involved.
        /// </summary>
        public delegate int Ping(int p0);

        /// <summary>
        /// Returns an opaque context as IntPtr for the requested ContextType. The garbage collector
        /// does not track memory behind an IntPtr, so no managed code releases it implicitly;
        /// Destroy is the only delegate that takes a bare context and nothing else.
        /// </summary>
        public delegate IntPtr Allocate(ContextType ctxType);

        /// <summary>
        /// The ContextType is passed again alongside the source pointer rather than recovered from
        /// it, so the caller has to remember which type each context was created with. The returned
        /// IntPtr is a second handle of its own, distinct from the one passed in.
        /// </summary>
        public delegate IntPtr Clone(ContextType ctxType, IntPtr ctx);

        /// <summary>
        /// Unlike Allocate and Clone, this takes no ContextType. The pointer is passed by value, so
        /// the caller's variable still holds the old address after the call; clearing it is up to
        /// the caller.
        /// </summary>
        public delegate void Destroy(IntPtr ctx);

        /// <summary>
        /// No key length is passed, so the number of key bytes read at Key_p can only follow from
        /// AesCipherType_p. The context is the last argument here, whereas AesCrypt takes it first.
        /// </summary>
        public delegate void AesSetKey(AesType AesCipherType_p, CryptoMode CryptoMode_p, IntPtr Key_p, IntPtr AesCtx_p);

        /// <summary>
        /// Both AesEncryptFunc and AesDecryptFunc use this type, so the direction is picked by
        /// which field is called, not by an argument. Neither buffer carries a length, so both must
        /// be at least as large as whatever the native side reads and writes in one call.
        /// </summary>
        public delegate void AesCrypt(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        /// <summary>
        /// Shared by the ECB encrypt and decrypt fields. Unlike AesCrypt it takes an input length
        /// and a PaddingMode and returns a uint; the output buffer's capacity is never passed, so
        /// the caller sizes OutBuffer_p before the call.
        /// </summary>
        public delegate uint AesEcbCrypt(
            IntPtr       AesCtx_p,
            PaddingMode  PaddingMode_p,
            IntPtr       InBuffer_p,
            uint         InBufferSize_p,
            IntPtr       OutBuffer_p);

        /// <summary>
        /// Same arguments as AesEcbCrypt plus an IV pointer placed directly after the context; the
        /// IV has no length argument either.
        /// </summary>
        public delegate uint AesCbcCrypt(
            IntPtr      AesCtx_p,
            IntPtr      Iv_p,
            PaddingMode PaddingMode_p,
            IntPtr      InBuffer_p,
            uint        InBufferSize_p,
            IntPtr      OutBuffer_p);

        /// <summary>
        /// Key length follows from AesCipherType_p, as with AesSetKey, and the context comes last,
        /// as with the other Init delegates.
        /// </summary>
        public delegate void GcmInit(AesType AesCipherType_p, IntPtr Key_p, IntPtr GcmCtx_p);

        /// <summary>
        /// Direction, additional authenticated data and IV appear here rather than in GcmInit,
        /// which only takes the key. AAD and IV each come with an explicit uint length.
        /// </summary>
        public delegate void GcmBegin(
            IntPtr        GcmCtx_p,
            CryptoMode    CryptoMode_p,
            IntPtr        AAD_p,
            uint          AADLength_p,
            IntPtr        IV_p,
            uint          IVLength_p);

        /// <summary>
        /// Returns an int, whereas GmacUpdate returns nothing. As with the ECB and CBC calls, no
        /// output capacity is passed, so the caller sizes OutBuffer_p.
        /// </summary>
        public delegate int GcmUpdate(
            IntPtr        GcmCtx_p,
            IntPtr        InBuffer_p,
            uint          InBufferSize_p,
            IntPtr        OutBuffer_p);

        /// <summary>
        /// Takes an output buffer in addition to the tag buffer, so the signature allows data to be
        /// written at the end step too; GMacLength_p is the only size given.
        /// </summary>
        public delegate int GcmEnd(
            IntPtr      GcmCtx_p,
            IntPtr      OutBuffer_p,
            IntPtr      GMac_p,
            uint        GMacLength_p);

        /// <summary>
        /// Takes in one call the arguments that GcmInit, GcmBegin, GcmUpdate and GcmEnd split
        /// across four, so no context is created or freed. It returns void and so reports no
        /// failure.
        /// </summary>
        public delegate void GcmEncrypt(
            AesType     AesCipherType_p,
            IntPtr      Key_p,
            IntPtr      A_p,
            uint        ALength_p,
            IntPtr      IV_p,
            uint        IVLength_p,
            IntPtr      InBuffer_p,
            uint        InBufferSize_p,
            IntPtr      OutBuffer_p,
            IntPtr      GMac_p,
            uint        GMacLength_p);

        /// <summary>
        /// Same arguments as GcmEncrypt but returns bool, which is the only failure signal in the
        /// one-shot GCM pair.
        /// </summary>
        public delegate bool GcmDecrypt(
            AesType     AesCipherType_p,
            IntPtr      Key_p,
            IntPtr      A_p,
            uint        ALength_p,
            IntPtr      IV_p,
            uint        IVLength_p,
            IntPtr      InBuffer_p,
            uint        InBufferSize_p,
            IntPtr      OutBuffer_p,
            IntPtr      GMac_p,
            uint        GMacLength_p);

        /// <summary>
        /// Same shape as GcmInit: cipher type and key first, context last.
        /// </summary>
        public delegate void GmacInit(AesType AesCipherType_p, IntPtr Key_p, IntPtr GmacCtx_p);

        /// <summary>
        /// Takes only an IV and its length; there is no direction and no AAD argument, so data
        /// enters a GMAC context only through GmacUpdate buffers.
        /// </summary>
        public delegate void GmacBegin(IntPtr GmacCtx_p, IntPtr IV_p, uint IVLength_p);

        /// <summary>
        /// Feeds bytes into the context and has no output buffer and no result.
        /// </summary>
        public delegate void GmacUpdate(IntPtr GmacCtx_p, IntPtr InBuffer_p, uint InBufferSize_p);

        /// <summary>
        /// Unlike GcmEnd, carries no tag length, so the buffer at GMac_p must hold the full tag the
        /// native side writes.
        /// </summary>
        public delegate void GmacEnd(IntPtr GmacCtx_p, IntPtr GMac_p);

        /// <summary>
        /// One-shot GMAC over a single buffer; with no context argument it needs neither
        /// CreateContextFunc nor FreeContextFunc.
        /// </summary>
        public delegate void Gmac(AesType AesCipherType_p, IntPtr Key_p, IntPtr IV_p, uint IVLength_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        /// <summary>
        /// Has no AesType argument, unlike AesSetKey, so how many key bytes are read at Key_p is
        /// fixed by the native side.
        /// </summary>
        public delegate void AesFfxSetKey(IntPtr Key_p, IntPtr AesCtx_p);

        /// <summary>
        /// Four fields share this type (AesFfxEncryptFunc, AesFfxEncrypt28Func, AesFfxDecryptFunc,
        /// AesFfxDecrypt28Func), so the compiler cannot catch a call to the wrong one; picking the
        /// field is the caller's responsibility. No lengths are passed.
        /// </summary>
        public delegate void AesFfxCrypt(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        /// <summary>
        /// The extern methods bound to this type call their last parameter Mac_p, while this
        /// delegate calls it OutBuffer_p. Only position and type matter for marshaling, so the
        /// names do not affect the call.
        /// </summary>
        public delegate void AesFfxCbcCrypt(IntPtr AesCtx_p, IntPtr InBuffer_p, uint InBufferSize_p, IntPtr OutBuffer_p);

        /// <summary>
        /// No size is passed for WrappedKey_p, so it must be large enough for whatever the native
        /// side writes for PlainKeySize_p bytes of input.
        /// </summary>
        public delegate void WrapKey(AesType AesCipherType_p, IntPtr AesKek_p, IntPtr PlainKey_p, uint PlainKeySize_p, IntPtr WrappedKey_p);

        /// <summary>
        /// Returns bool, so unwrapping can report failure where WrapKey cannot. No plaintext size
        /// is passed, so the caller must already know how big PlainKey_p has to be.
        /// </summary>
        public delegate bool UnwrapKey(AesType AesCipherType_p, IntPtr AesKek_p, IntPtr WrappedKey_p, uint WrappedKeySize_p, IntPtr PlainKey_p);

        /// <summary>
        /// The digest type is fixed at init and the context comes last; ShaUpdate and ShaEnd then
        /// take the context first.
        /// </summary>
        public delegate void ShaInit(HashType DigestType_p, IntPtr ShaCtx_p);

        /// <summary>
        /// Can be called any number of times between ShaInit and ShaEnd on the same context, each
        /// with its own buffer and length.
        /// </summary>
        public delegate void ShaUpdate(IntPtr ShaCtx_p, IntPtr Buffer_p, uint Size_p);

        /// <summary>
        /// No hash length is passed, so the buffer at Hash_p must fit the digest size of the
        /// HashType chosen at ShaInit.
        /// </summary>
        public delegate void ShaEnd(IntPtr ShaCtx_p, IntPtr Hash_p);

        /// <summary>
        /// One-shot digest taking the same digest type, data and output as the Init/Update/End
        /// sequence, with no context.
        /// </summary>
        public delegate void ShaHash(HashType DigestType_p, IntPtr Buffer_p, uint Size_p, IntPtr Hash_p);

        /// <summary>
        /// Unlike ShaInit, the key comes with an explicit uint length, so any key size that fits in
        /// a uint can be described.
        /// </summary>
        public delegate void HMacInit(HashType DigestType_p, IntPtr Key_p, uint KeySize_p, IntPtr HMacCtx_p);

        /// <summary>
        /// Takes only the context and carries no key or data; the signature separates keying in
        /// HMacInit from starting a message.
        /// </summary>
        public delegate void HMacBegin(IntPtr HMacCtx_p);

        public delegate void HMacUpdate(IntPtr HMacCtx_p, IntPtr Buffer_p, uint Size_p);

        /// <summary>
        /// No MAC length is passed; the buffer at Mac_p must fit the full output for the HashType
        /// given at HMacInit.
        /// </summary>
        public delegate void HMacEnd(IntPtr HMacCtx_p, IntPtr Mac_p);

        /// <summary>
        /// One-shot HMAC combining the HMacInit key arguments with a single data buffer, with no
        /// context.
        /// </summary>
        public delegate void HMac(HashType DigestType_p, IntPtr Key_p, uint KeySize_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        /// <summary>
        /// Like the other AES-keyed init calls, the key length follows from AesCipherType_p and the
        /// context comes last.
        /// </summary>
        public delegate void CMacInit(AesType AesCipherType_p, IntPtr Key_p, IntPtr CMacCtx_p);

        /// <summary>
        /// Has the same context-only shape as HMacBegin.
        /// </summary>
        public delegate void CMacBegin(IntPtr CMacCtx_p);

        public delegate void CMacUpdate(IntPtr CMacCtx_p, IntPtr Buffer_p, uint Size_p);

        /// <summary>
        /// Writes to Mac_p with no length argument, as do the other MAC end calls.
        /// </summary>
        public delegate void CMacEnd(IntPtr CMacCtx_p, IntPtr Mac_p);

        /// <summary>
        /// One-shot CMAC over one buffer, with no context.
        /// </summary>
        public delegate void CMac(AesType AesCipherType_p, IntPtr Key_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        /// <summary>
        /// Fills BufferSize_p bytes at Buffer_p. The bool is the only way a failure comes back, so
        /// callers have to check it before using the buffer.
        /// </summary>
        public delegate bool GetRandomBytes(IntPtr Buffer_p, uint BufferSize_p);

        /// <summary>
        /// The point is passed by ref, which gives the native side a pointer to the caller's
        /// struct; the bool carries the result of the check.
        /// </summary>
        public delegate bool EccCheckPoint(EccCurveType CurveType_p, ref EccPoint P);

        /// <summary>
        /// The key pair comes back through out, so the caller's EccKeyPair need not be initialized
        /// beforehand; there is no result value, so generation reports no failure.
        /// </summary>
        public delegate void EccGenerateKeyPair(EccCurveType CurveType_p, out EccKeyPair KeyPair_p);

        /// <summary>
        /// Both keys are passed by ref and the result through out; SharedSceret_p is only
        /// meaningful after a true return.
        /// </summary>
        public delegate bool Ecdh(EccCurveType CurveType_p, ref EccPublicKey PublicKey_p, ref EccPrivateKey PrivateKey_p, out EccPoint SharedSceret_p);

        /// <summary>
        /// HashSize_p is a byte, so the hash at Hash_p can be at most 255 bytes. A 64-byte digest
        /// passes as 64, but a length of 256 cast to byte without a check would arrive as 0.
        /// </summary>
        public delegate bool EcdsaSign(EccCurveType CurveType_p, ref EccPrivateKey PrivateKey_p, IntPtr Hash_p, byte HashSize_p, out EccSignature EccSign_p);

        /// <summary>
        /// The signature is passed by ref here rather than out because it is read, not produced;
        /// the bool is the verification result.
        /// </summary>
        public delegate bool EcdsaVerify(EccCurveType CurveType_p, ref EccPublicKey PublicKey_p, IntPtr Hash_p, byte HashSize_p, ref EccSignature EccSign_p);

        /// <summary>
        /// Takes the certificate bytes with their length plus two inputs (extended key usage and
        /// whether a CA certificate is expected). It returns a CertificateStatus, while subject and
        /// root CA details come back through two out structs; the status is the thing to check
        /// before using those structs.
        /// </summary>
        public delegate CertificateStatus CheckCertificate(CertExtKeyUsage extKeyUsage, bool isCaCert, IntPtr InBuffer_p, uint InBufferSize_p, out SubjectData SubjectData_p, out RootCaData RootCaData_p);

        /// <summary>
        /// The seed and Murmur3Type are fixed at init and the context comes last, as with the other
        /// init delegates.
        /// </summary>
        public delegate void Murmur3Init(Murmur3Type murmur3Type, uint seed, IntPtr ctx);

        /// <summary>
        /// Can be called repeatedly on one context, each time with a buffer and a byte count.
        /// </summary>
        public delegate void Murmur3Update(IntPtr ctx, IntPtr buffer, uint count);

        /// <summary>
        /// No hash length is passed, so the size written at hash depends on the Murmur3Type chosen
        /// at init.
        /// </summary>
        public delegate void Murmur3End(IntPtr ctx, IntPtr hash);

        /// <summary>
        /// One-shot form taking type, seed, data and output together, with no context.
        /// </summary>
        public delegate void Murmur3Hash(Murmur3Type murmur3Type, uint Seed, IntPtr buffer, uint count, IntPtr hash);

        /// <summary>
        /// Secret, label and context lengths are ushort, so each is limited to 65535 bytes; a
        /// 70000-byte label cast without a check would arrive as 70000 − 65536 = 4464. The total,
        /// the offset and the output size are three separate uints, and no HashType is passed.
        /// </summary>
        public delegate void KdfHmac(IntPtr Secret_p, ushort SecretSize_p, IntPtr Label_p, ushort LabelSize_p, IntPtr Context_p, ushort ContextSize_p, uint TotalKeyMaterialSize_p, uint KeyMaterialOffset_p, IntPtr KeyMaterial_p, uint KeyMaterialSize_p);

        /// <summary>
        /// Same shape as KdfHmac, except the secret is an AES key whose length follows from
        /// AesCipherType_p instead of a ushort size.
        /// </summary>
        public delegate void KdfCmacAes(AesType AesCipherType_p, IntPtr Key_p, IntPtr Label_p, ushort LabelSize_p, IntPtr Context_p, ushort ContextSize_p, uint TotalKeyMaterialSize_p, uint KeyMaterialOffset_p, IntPtr KeyMaterial_p, uint KeyMaterialSize_p);

        #endregion UnmanagedFunctionPointer

        #region DllImport

        /// <summary>
        /// Every function is declared twice with the same EntryPoint, once for the x86 DLL and once
        /// for the x64 DLL, and only the managed name gets a 32 or 64 suffix so the two can
        /// coexist. DllImport loads the library when a method is first called, not when the class
        /// loads, so a missing DLL shows up as DllNotFoundException on that first call.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "Ping")]
        private static extern int Ping32(int p0);

        [DllImport("Spark.x64.dll", EntryPoint = "Ping")]
        private static extern int Ping64(int p0);

        /// <summary>
        /// The context comes back as a bare IntPtr, so IntPtr.Zero is the only value the caller can
        /// test it against.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "CreateContext")]
        private static extern IntPtr CreateContext32(ContextType ctxType);

        [DllImport("Spark.x64.dll", EntryPoint = "CreateContext")]
        private static extern IntPtr CreateContext64(ContextType ctxType);

        [DllImport("Spark.x86.dll", EntryPoint = "CloneContext")]
        private static extern IntPtr CloneContext32(ContextType ctxType, IntPtr ctx);

        [DllImport("Spark.x64.dll", EntryPoint = "CloneContext")]
        private static extern IntPtr CloneContext64(ContextType ctxType, IntPtr ctx);

        /// <summary>
        /// A void import with one pointer argument; it gives the caller no indication of whether
        /// the context was valid.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "FreeContext")]
        private static extern void FreeContext32(IntPtr ctx);

        [DllImport("Spark.x64.dll", EntryPoint = "FreeContext")]
        private static extern void FreeContext64(IntPtr ctx);

        [DllImport("Spark.x86.dll", EntryPoint = "AesSetKey")]
        private static extern void AesSetKey32(AesType AesCipherType_p, CryptoMode CryptoMode_p, IntPtr Key_p, IntPtr AesCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesSetKey")]
        private static extern void AesSetKey64(AesType AesCipherType_p, CryptoMode CryptoMode_p, IntPtr Key_p, IntPtr AesCtx_p);

        /// <summary>
        /// AesEncrypt and AesDecrypt are separate exports that both bind to the one AesCrypt
        /// delegate type.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "AesEncrypt")]
        private static extern void AesEncrypt32(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesEncrypt")]
        private static extern void AesEncrypt64(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesDecrypt")]
        private static extern void AesDecrypt32(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesDecrypt")]
        private static extern void AesDecrypt64(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        /// <summary>
        /// ECB and CBC each have separate encrypt and decrypt exports, which pair up with the two
        /// delegate types AesEcbCrypt and AesCbcCrypt.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "AesEcbEncrypt")]
        private static extern uint AesEcbEncrypt32(
            IntPtr AesCtx_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesEcbEncrypt")]
        private static extern uint AesEcbEncrypt64(
            IntPtr AesCtx_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesEcbDecrypt")]
        private static extern uint AesEcbDecrypt32(
            IntPtr AesCtx_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesEcbDecrypt")]
        private static extern uint AesEcbDecrypt64(
            IntPtr AesCtx_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesCbcEncrypt")]
        private static extern uint AesCbcEncrypt32(
            IntPtr AesCtx_p,
            IntPtr Iv_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesCbcEncrypt")]
        private static extern uint AesCbcEncrypt64(
            IntPtr AesCtx_p,
            IntPtr Iv_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesCbcDecrypt")]
        private static extern uint AesCbcDecrypt32(
            IntPtr AesCtx_p,
            IntPtr Iv_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesCbcDecrypt")]
        private static extern uint AesCbcDecrypt64(
            IntPtr AesCtx_p,
            IntPtr Iv_p,
            PaddingMode PaddingMode_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GcmInit")]
        private static extern void GcmInit32(AesType AesCipherType_p, IntPtr Key_p, IntPtr GcmCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GcmInit")]
        private static extern void GcmInit64(AesType AesCipherType_p, IntPtr Key_p, IntPtr GcmCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GcmBegin")]
        private static extern void GcmBegin32(
            IntPtr GcmCtx_p,
            CryptoMode CryptoMode_p,
            IntPtr AAD_p,
            uint AADLength_p,
            IntPtr IV_p,
            uint IVLength_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GcmBegin")]
        private static extern void GcmBegin64(
            IntPtr GcmCtx_p,
            CryptoMode CryptoMode_p,
            IntPtr AAD_p,
            uint AADLength_p,
            IntPtr IV_p,
            uint IVLength_p);

        /// <summary>
        /// The int result is passed straight through to callers of GcmUpdateFunc; nothing in this
        /// class interprets it.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "GcmUpdate")]
        private static extern int GcmUpdate32(
            IntPtr GcmCtx_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GcmUpdate")]
        private static extern int GcmUpdate64(
            IntPtr GcmCtx_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GcmEnd")]
        private static extern int GcmEnd32(
            IntPtr GcmCtx_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            uint GMacLength_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GcmEnd")]
        private static extern int GcmEnd64(
            IntPtr GcmCtx_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            uint GMacLength_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GcmEncrypt")]
        private static extern void GcmEncrypt32(
            AesType AesCipherType_p,
            IntPtr Key_p,
            IntPtr A_p,
            uint ALength_p,
            IntPtr IV_p,
            uint IVLength_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            uint GMacLength_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GcmEncrypt")]
        private static extern void GcmEncrypt64(
            AesType AesCipherType_p,
            IntPtr Key_p,
            IntPtr A_p,
            uint ALength_p,
            IntPtr IV_p,
            uint IVLength_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            uint GMacLength_p);

        /// <summary>
        /// By default, P/Invoke marshals a bool return as a 4-byte Win32 BOOL, so any nonzero int
        /// from the export reads as true. The same rule applies to every bool-returning import in
        /// this class.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "GcmDecrypt")]
        private static extern bool GcmDecrypt32(
            AesType AesCipherType_p,
            IntPtr Key_p,
            IntPtr A_p,
            uint ALength_p,
            IntPtr IV_p,
            uint IVLength_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            uint GMacLength_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GcmDecrypt")]
        private static extern bool GcmDecrypt64(
            AesType AesCipherType_p,
            IntPtr Key_p,
            IntPtr A_p,
            uint ALength_p,
            IntPtr IV_p,
            uint IVLength_p,
            IntPtr InBuffer_p,
            uint InBufferSize_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            uint GMacLength_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GmacInit")]
        private static extern void GmacInit32(AesType AesCipherType_p, IntPtr Key_p, IntPtr GmacCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GmacInit")]
        private static extern void GmacInit64(AesType AesCipherType_p, IntPtr Key_p, IntPtr GmacCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GmacBegin")]
        private static extern void GmacBegin32(IntPtr GmacCtx_p, IntPtr IV_p, uint IVLength_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GmacBegin")]
        private static extern void GmacBegin64(IntPtr GmacCtx_p, IntPtr IV_p, uint IVLength_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GmacUpdate")]
        private static extern void GmacUpdate32(IntPtr GmacCtx_p, IntPtr InBuffer_p, uint InBufferSize_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GmacUpdate")]
        private static extern void GmacUpdate64(IntPtr GmacCtx_p, IntPtr InBuffer_p, uint InBufferSize_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GmacEnd")]
        private static extern void GmacEnd32(IntPtr GmacCtx_p, IntPtr GMac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GmacEnd")]
        private static extern void GmacEnd64(IntPtr GmacCtx_p, IntPtr GMac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "Gmac")]
        private static extern void Gmac32(AesType AesCipherType_p, IntPtr Key_p, IntPtr IV_p, uint IVLength_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "Gmac")]
        private static extern void Gmac64(AesType AesCipherType_p, IntPtr Key_p, IntPtr IV_p, uint IVLength_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesFfxSetKey")]
        private static extern void AesFfxSetKey32(IntPtr Key_p, IntPtr AesCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesFfxSetKey")]
        private static extern void AesFfxSetKey64(IntPtr Key_p, IntPtr AesCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesFfxEncrypt")]
        private static extern void AesFfxEncrypt32(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesFfxEncrypt")]
        private static extern void AesFfxEncrypt64(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        /// <summary>
        /// AesFfxEncrypt28 is its own export with the same signature as AesFfxEncrypt. The managed
        /// names use _32 and _64 so the bitness suffix stays apart from the 28.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "AesFfxEncrypt28")]
        private static extern void AesFfxEncrypt28_32(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesFfxEncrypt28")]
        private static extern void AesFfxEncrypt28_64(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesFfxDecrypt")]
        private static extern void AesFfxDecrypt32(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesFfxDecrypt")]
        private static extern void AesFfxDecrypt64(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesFfxDecrypt28")]
        private static extern void AesFfxDecrypt28_32(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesFfxDecrypt28")]
        private static extern void AesFfxDecrypt28_64(IntPtr AesCtx_p, IntPtr InBuffer_p, IntPtr OutBuffer_p);

        /// <summary>
        /// Here the last pointer is named Mac_p, unlike in the AesFfxCbcCrypt delegate these
        /// imports are assigned to; the match depends only on position and type.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "AesFfxCbcEncrypt")]
        private static extern void AesFfxCbcEncrypt32(IntPtr AesCtx_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesFfxCbcEncrypt")]
        private static extern void AesFfxCbcEncrypt64(IntPtr AesCtx_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "AesFfxCbcDecrypt")]
        private static extern void AesFfxCbcDecrypt32(IntPtr AesCtx_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "AesFfxCbcDecrypt")]
        private static extern void AesFfxCbcDecrypt64(IntPtr AesCtx_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "WrapKey")]
        private static extern void WrapKey32(AesType AesCipherType_p, IntPtr AesKek_p, IntPtr PlainKey_p, uint PlainKeySize_p, IntPtr WrappedKey_p);

        [DllImport("Spark.x64.dll", EntryPoint = "WrapKey")]
        private static extern void WrapKey64(AesType AesCipherType_p, IntPtr AesKek_p, IntPtr PlainKey_p, uint PlainKeySize_p, IntPtr WrappedKey_p);

        [DllImport("Spark.x86.dll", EntryPoint = "UnwrapKey")]
        private static extern bool UnwrapKey32(AesType AesCipherType_p, IntPtr AesKek_p, IntPtr WrappedKey_p, uint WrappedKeySize_p, IntPtr PlainKey_p);

        [DllImport("Spark.x64.dll", EntryPoint = "UnwrapKey")]
        private static extern bool UnwrapKey64(AesType AesCipherType_p, IntPtr AesKek_p, IntPtr WrappedKey_p, uint WrappedKeySize_p, IntPtr PlainKey_p);

        [DllImport("Spark.x86.dll", EntryPoint = "ShaInit")]
        private static extern void ShaInit32(HashType DigestType_p, IntPtr ShaCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "ShaInit")]
        private static extern void ShaInit64(HashType DigestType_p, IntPtr ShaCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "ShaUpdate")]
        private static extern void ShaUpdate32(IntPtr ShaCtx_p, IntPtr Buffer_p, uint Size_p);

        [DllImport("Spark.x64.dll", EntryPoint = "ShaUpdate")]
        private static extern void ShaUpdate64(IntPtr ShaCtx_p, IntPtr Buffer_p, uint Size_p);

        [DllImport("Spark.x86.dll", EntryPoint = "ShaEnd")]
        private static extern void ShaEnd32(IntPtr ShaCtx_p, IntPtr Hash_p);

        [DllImport("Spark.x64.dll", EntryPoint = "ShaEnd")]
        private static extern void ShaEnd64(IntPtr ShaCtx_p, IntPtr Hash_p);

        [DllImport("Spark.x86.dll", EntryPoint = "ShaHash")]
        private static extern void ShaHash32(HashType DigestType_p, IntPtr Buffer_p, uint Size_p, IntPtr Hash_p);

        [DllImport("Spark.x64.dll", EntryPoint = "ShaHash")]
        private static extern void ShaHash64(HashType DigestType_p, IntPtr Buffer_p, uint Size_p, IntPtr Hash_p);

        [DllImport("Spark.x86.dll", EntryPoint = "HMacInit")]
        private static extern void HMacInit32(HashType DigestType_p, IntPtr Key_p, uint KeySize_p, IntPtr HMacCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "HMacInit")]
        private static extern void HMacInit64(HashType DigestType_p, IntPtr Key_p, uint KeySize_p, IntPtr HMacCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "HMacBegin")]
        private static extern void HMacBegin32(IntPtr HMacCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "HMacBegin")]
        private static extern void HMacBegin64(IntPtr HMacCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "HMacUpdate")]
        private static extern void HMacUpdate32(IntPtr HMacCtx_p, IntPtr Buffer_p, uint Size_p);

        [DllImport("Spark.x64.dll", EntryPoint = "HMacUpdate")]
        private static extern void HMacUpdate64(IntPtr HMacCtx_p, IntPtr Buffer_p, uint Size_p);

        [DllImport("Spark.x86.dll", EntryPoint = "HMacEnd")]
        private static extern void HMacEnd32(IntPtr HMacCtx_p, IntPtr Mac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "HMacEnd")]
        private static extern void HMacEnd64(IntPtr HMacCtx_p, IntPtr Mac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "HMac")]
        private static extern void HMac32(HashType DigestType_p, IntPtr Key_p, uint KeySize_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "HMac")]
        private static extern void HMac64(HashType DigestType_p, IntPtr Key_p, uint KeySize_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "CMacInit")]
        private static extern void CMacInit32(AesType AesCipherType_p, IntPtr Key_p, IntPtr CMacCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "CMacInit")]
        private static extern void CMacInit64(AesType AesCipherType_p, IntPtr Key_p, IntPtr CMacCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "CMacBegin")]
        private static extern void CMacBegin32(IntPtr CMacCtx_p);

        [DllImport("Spark.x64.dll", EntryPoint = "CMacBegin")]
        private static extern void CMacBegin64(IntPtr CMacCtx_p);

        [DllImport("Spark.x86.dll", EntryPoint = "CMacUpdate")]
        private static extern void CMacUpdate32(IntPtr CMacCtx_p, IntPtr Buffer_p, uint Size_p);

        [DllImport("Spark.x64.dll", EntryPoint = "CMacUpdate")]
        private static extern void CMacUpdate64(IntPtr CMacCtx_p, IntPtr Buffer_p, uint Size_p);

        [DllImport("Spark.x86.dll", EntryPoint = "CMacEnd")]
        private static extern void CMacEnd32(IntPtr CMacCtx_p, IntPtr Mac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "CMacEnd")]
        private static extern void CMacEnd64(IntPtr CMacCtx_p, IntPtr Mac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "CMac")]
        private static extern void CMac32(AesType AesCipherType_p, IntPtr Key_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x64.dll", EntryPoint = "CMac")]
        private static extern void CMac64(AesType AesCipherType_p, IntPtr Key_p, IntPtr Buffer_p, uint Size_p, IntPtr Mac_p);

        [DllImport("Spark.x86.dll", EntryPoint = "GetRandomBytes")]
        private static extern bool GetRandomBytes32(IntPtr Buffer_p, uint BufferSize_p);

        [DllImport("Spark.x64.dll", EntryPoint = "GetRandomBytes")]
        private static extern bool GetRandomBytes64(IntPtr Buffer_p, uint BufferSize_p);

        /// <summary>
        /// A ref struct argument is marshaled as a pointer to the struct's layout, so EccPoint and
        /// the other ECC structs must match the native definitions field for field.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "EccCheckPoint")]
        private static extern bool EccCheckPoint32(EccCurveType CurveType_p, ref EccPoint P);

        [DllImport("Spark.x64.dll", EntryPoint = "EccCheckPoint")]
        private static extern bool EccCheckPoint64(EccCurveType CurveType_p, ref EccPoint P);

        [DllImport("Spark.x86.dll", EntryPoint = "EccGenerateKeyPair")]
        private static extern void EccGenerateKeyPair32(EccCurveType CurveType_p, out EccKeyPair KeyPair_p);

        [DllImport("Spark.x64.dll", EntryPoint = "EccGenerateKeyPair")]
        private static extern void EccGenerateKeyPair64(EccCurveType CurveType_p, out EccKeyPair KeyPair_p);

        [DllImport("Spark.x86.dll", EntryPoint = "Ecdh")]
        private static extern bool Ecdh32(EccCurveType CurveType_p, ref EccPublicKey PublicKey_p, ref EccPrivateKey PrivateKey_p, out EccPoint SharedSceret_p);

        [DllImport("Spark.x64.dll", EntryPoint = "Ecdh")]
        private static extern bool Ecdh64(EccCurveType CurveType_p, ref EccPublicKey PublicKey_p, ref EccPrivateKey PrivateKey_p, out EccPoint SharedSceret_p);

        [DllImport("Spark.x86.dll", EntryPoint = "EcdsaSign")]
        private static extern bool EcdsaSign32(EccCurveType CurveType_p, ref EccPrivateKey PrivateKey_p, IntPtr Hash_p, byte HashSize_p, out EccSignature EccSign_p);

        [DllImport("Spark.x64.dll", EntryPoint = "EcdsaSign")]
        private static extern bool EcdsaSign64(EccCurveType CurveType_p, ref EccPrivateKey PrivateKey_p, IntPtr Hash_p, byte HashSize_p, out EccSignature EccSign_p);

        [DllImport("Spark.x86.dll", EntryPoint = "EcdsaVerify")]
        private static extern bool EcdsaVerify32(EccCurveType CurveType_p, ref EccPublicKey PublicKey_p, IntPtr Hash_p, byte HashSize_p, ref EccSignature EccSign_p);

        [DllImport("Spark.x64.dll", EntryPoint = "EcdsaVerify")]
        private static extern bool EcdsaVerify64(EccCurveType CurveType_p, ref EccPublicKey PublicKey_p, IntPtr Hash_p, byte HashSize_p, ref EccSignature EccSign_p);

        /// <summary>
        /// The bool isCaCert parameter is also marshaled as a 4-byte BOOL by default, and each out
        /// struct is written back into the caller's variables after the call returns.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "CheckCertificate")]
        private static extern CertificateStatus CheckCertificate32(CertExtKeyUsage extKeyUsage, bool isCaCert, IntPtr InBuffer_p, uint InBufferSize_p, out SubjectData SubjectData_p, out RootCaData RootCaData_p);

        [DllImport("Spark.x64.dll", EntryPoint = "CheckCertificate")]
        private static extern CertificateStatus CheckCertificate64(CertExtKeyUsage extKeyUsage, bool isCaCert, IntPtr InBuffer_p, uint InBufferSize_p, out SubjectData SubjectData_p, out RootCaData RootCaData_p);

        [DllImport("Spark.x86.dll", EntryPoint = "Murmur3Init")]
        private static extern void Murmur3Init32(Murmur3Type murmur3Type, uint seed, IntPtr ctx);

        [DllImport("Spark.x64.dll", EntryPoint = "Murmur3Init")]
        private static extern void Murmur3Init64(Murmur3Type murmur3Type, uint seed, IntPtr ctx);

        [DllImport("Spark.x86.dll", EntryPoint = "Murmur3Update")]
        private static extern void Murmur3Update32(IntPtr ctx, IntPtr buffer, uint count);

        [DllImport("Spark.x64.dll", EntryPoint = "Murmur3Update")]
        private static extern void Murmur3Update64(IntPtr ctx, IntPtr buffer, uint count);

        [DllImport("Spark.x86.dll", EntryPoint = "Murmur3End")]
        private static extern void Murmur3End32(IntPtr ctx, IntPtr hash);

        [DllImport("Spark.x64.dll", EntryPoint = "Murmur3End")]
        private static extern void Murmur3End64(IntPtr ctx, IntPtr hash);

        [DllImport("Spark.x86.dll", EntryPoint = "Murmur3Hash")]
        private static extern void Murmur3Hash32(Murmur3Type murmur3Type, uint seed, IntPtr buffer, uint count, IntPtr hash);

        [DllImport("Spark.x64.dll", EntryPoint = "Murmur3Hash")]
        private static extern void Murmur3Hash64(Murmur3Type murmur3Type, uint seed, IntPtr buffer, uint count, IntPtr hash);

        /// <summary>
        /// The ushort size parameters are passed as 16-bit values, so the native side never sees
        /// any length bits above 65535.
        /// </summary>
        [DllImport("Spark.x86.dll", EntryPoint = "KdfHmac")]
        private static extern void KdfHmac32(IntPtr Secret_p, ushort SecretSize_p, IntPtr Label_p, ushort LabelSize_p, IntPtr Context_p, ushort ContextSize_p, uint TotalKeyMaterialSize_p, uint KeyMaterialOffset_p, IntPtr KeyMaterial_p, uint KeyMaterialSize_p);

        [DllImport("Spark.x64.dll", EntryPoint = "KdfHmac")]
        private static extern void KdfHmac64(IntPtr Secret_p, ushort SecretSize_p, IntPtr Label_p, ushort LabelSize_p, IntPtr Context_p, ushort ContextSize_p, uint TotalKeyMaterialSize_p, uint KeyMaterialOffset_p, IntPtr KeyMaterial_p, uint KeyMaterialSize_p);

        [DllImport("Spark.x86.dll", EntryPoint = "KdfCmacAes")]
        private static extern void KdfCmacAes32(AesType AesCipherType_p, IntPtr Key_p, IntPtr Label_p, ushort LabelSize_p, IntPtr Context_p, ushort ContextSize_p, uint TotalKeyMaterialSize_p, uint KeyMaterialOffset_p, IntPtr KeyMaterial_p, uint KeyMaterialSize_p);

        [DllImport("Spark.x64.dll", EntryPoint = "KdfCmacAes")]
        private static extern void KdfCmacAes64(AesType AesCipherType_p, IntPtr Key_p, IntPtr Label_p, ushort LabelSize_p, IntPtr Context_p, ushort ContextSize_p, uint TotalKeyMaterialSize_p, uint KeyMaterialOffset_p, IntPtr KeyMaterial_p, uint KeyMaterialSize_p);

        #endregion DllImport

        /// <summary>
        /// A static constructor runs once, before the first access to any static member of Native,
        /// so BindNative has already been called by the time any Func field is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Native()
        {
            // Stand-in: the vendor DLLs are Windows-only and cannot load here, so every
            // field is bound to the managed stand-in (stubs/Spark.NativeCrypto) instead of the imports.
            NativeStandIn.BindNative();
            return;

            if (IntPtr.Size == 4)
            {
                PingFunc = Ping32;
                CreateContextFunc = CreateContext32;
                CloneContextFunc = CloneContext32;
                FreeContextFunc = FreeContext32;
                AesSetKeyFunc = AesSetKey32;
                AesEncryptFunc = AesEncrypt32;
                AesDecryptFunc = AesDecrypt32;
                AesEcbEncryptFunc = AesEcbEncrypt32;
                AesCbcEncryptFunc = AesCbcEncrypt32;
                AesEcbDecryptFunc = AesEcbDecrypt32;
                AesCbcDecryptFunc = AesCbcDecrypt32;
                GcmInitFunc = GcmInit32;
                GcmBeginFunc = GcmBegin32;
                GcmUpdateFunc = GcmUpdate32;
                GcmEndFunc = GcmEnd32;
                GcmEncryptFunc = GcmEncrypt32;
                GcmDecryptFunc = GcmDecrypt32;
                GmacInitFunc = GmacInit32;
                GmacBeginFunc = GmacBegin32;
                GmacUpdateFunc = GmacUpdate32;
                GmacEndFunc = GmacEnd32;
                GmacFunc = Gmac32;
                AesFfxSetKeyFunc = AesFfxSetKey32;
                AesFfxEncryptFunc = AesFfxEncrypt32;
                AesFfxEncrypt28Func = AesFfxEncrypt28_32;
                AesFfxDecryptFunc = AesFfxDecrypt32;
                AesFfxDecrypt28Func = AesFfxDecrypt28_32;
                AesFfxCbcEncryptFunc = AesFfxCbcEncrypt32;
                AesFfxCbcDecryptFunc = AesFfxCbcDecrypt32;
                WrapKeyFunc = WrapKey32;
                UnwrapKeyFunc = UnwrapKey32;
                ShaInitFunc = ShaInit32;
                ShaUpdateFunc = ShaUpdate32;
                ShaEndFunc = ShaEnd32;
                ShaHashFunc = ShaHash32;
                HMacInitFunc = HMacInit32;
                HMacBeginFunc = HMacBegin32;
                HMacUpdateFunc = HMacUpdate32;
                HMacEndFunc = HMacEnd32;
                HMacFunc = HMac32;
                CMacInitFunc = CMacInit32;
                CMacBeginFunc = CMacBegin32;
                CMacUpdateFunc = CMacUpdate32;
                CMacEndFunc = CMacEnd32;
                CMacFunc = CMac32;
                GetRandomBytesFunc = GetRandomBytes32;
                EccCheckPointFunc = EccCheckPoint32;
                EccGenerateKeyPairFunc = EccGenerateKeyPair32;
                EcdhFunc = Ecdh32;
                EcdsaSignFunc = EcdsaSign32;
                EcdsaVerifyFunc = EcdsaVerify32;
                CheckCertificateFunc = CheckCertificate32;
                Murmur3InitFunc = Murmur3Init32;
                Murmur3UpdateFunc = Murmur3Update32;
                Murmur3EndFunc = Murmur3End32;
                Murmur3HashFunc = Murmur3Hash32;
                KdfHmacFunc = KdfHmac32;
                KdfCmacAesFunc = KdfCmacAes32;
                return;
            }

            PingFunc = Ping64;
            CreateContextFunc = CreateContext64;
            CloneContextFunc = CloneContext64;
            FreeContextFunc = FreeContext64;
            AesSetKeyFunc = AesSetKey64;
            AesEncryptFunc = AesEncrypt64;
            AesDecryptFunc = AesDecrypt64;
            AesEcbEncryptFunc = AesEcbEncrypt64;
            AesCbcEncryptFunc = AesCbcEncrypt64;
            AesEcbDecryptFunc = AesEcbDecrypt64;
            AesCbcDecryptFunc = AesCbcDecrypt64;
            GcmInitFunc = GcmInit64;
            GcmBeginFunc = GcmBegin64;
            GcmUpdateFunc = GcmUpdate64;
            GcmEndFunc = GcmEnd64;
            GcmEncryptFunc = GcmEncrypt64;
            GcmDecryptFunc = GcmDecrypt64;
            GmacInitFunc = GmacInit64;
            GmacBeginFunc = GmacBegin64;
            GmacUpdateFunc = GmacUpdate64;
            GmacEndFunc = GmacEnd64;
            GmacFunc = Gmac64;
            AesFfxSetKeyFunc = AesFfxSetKey64;
            AesFfxEncryptFunc = AesFfxEncrypt64;
            AesFfxEncrypt28Func = AesFfxEncrypt28_64;
            AesFfxDecryptFunc = AesFfxDecrypt64;
            AesFfxDecrypt28Func = AesFfxDecrypt28_64;
            AesFfxCbcEncryptFunc = AesFfxCbcEncrypt64;
            AesFfxCbcDecryptFunc = AesFfxCbcDecrypt64;
            WrapKeyFunc = WrapKey64;
            UnwrapKeyFunc = UnwrapKey64;
            ShaInitFunc = ShaInit64;
            ShaUpdateFunc = ShaUpdate64;
            ShaEndFunc = ShaEnd64;
            ShaHashFunc = ShaHash64;
            HMacInitFunc = HMacInit64;
            HMacBeginFunc = HMacBegin64;
            HMacUpdateFunc = HMacUpdate64;
            HMacEndFunc = HMacEnd64;
            HMacFunc = HMac64;
            CMacInitFunc = CMacInit64;
            CMacBeginFunc = CMacBegin64;
            CMacUpdateFunc = CMacUpdate64;
            CMacEndFunc = CMacEnd64;
            CMacFunc = CMac64;
            GetRandomBytesFunc = GetRandomBytes64;
            EccCheckPointFunc = EccCheckPoint64;
            EccGenerateKeyPairFunc = EccGenerateKeyPair64;
            EcdhFunc = Ecdh64;
            EcdsaSignFunc = EcdsaSign64;
            EcdsaVerifyFunc = EcdsaVerify64;
            CheckCertificateFunc = CheckCertificate64;
            Murmur3InitFunc = Murmur3Init64;
            Murmur3UpdateFunc = Murmur3Update64;
            Murmur3EndFunc = Murmur3End64;
            Murmur3HashFunc = Murmur3Hash64;
            KdfHmacFunc = KdfHmac64;
            KdfCmacAesFunc = KdfCmacAes64;
        }

        #region Fields

        /// <summary>
        /// Every Func field is public and not readonly, so any code can reassign it; callers read
        /// the field at call time and get whatever delegate it holds at that moment.
        /// </summary>
        public static Ping                  PingFunc;

        /// <summary>
        /// Yields the opaque context that the Init, Update and End delegates and the single-block
        /// AES and FFX delegates take as an IntPtr.
        /// </summary>
        public static Allocate              CreateContextFunc;

        public static Clone                 CloneContextFunc;

        /// <summary>
        /// Pairs with CreateContextFunc and CloneContextFunc; each IntPtr obtained from either is a
        /// separate handle to pass here.
        /// </summary>
        public static Destroy               FreeContextFunc;

        /// <summary>
        /// Takes a CryptoMode along with the key, while AesEncryptFunc and AesDecryptFunc choose
        /// the direction by field.
        /// </summary>
        public static AesSetKey             AesSetKeyFunc;

        /// <summary>
        /// AesEncryptFunc and AesDecryptFunc have the same type, so the compiler accepts either in
        /// place of the other.
        /// </summary>
        public static AesCrypt              AesEncryptFunc;

        public static AesCrypt              AesDecryptFunc;

        /// <summary>
        /// The four block-mode fields alternate ECB and CBC types: encrypt first, then decrypt,
        /// each with its matching delegate type.
        /// </summary>
        public static AesEcbCrypt           AesEcbEncryptFunc;

        public static AesCbcCrypt           AesCbcEncryptFunc;

        public static AesEcbCrypt           AesEcbDecryptFunc;

        public static AesCbcCrypt           AesCbcDecryptFunc;

        public static GcmInit               GcmInitFunc;

        public static GcmBegin              GcmBeginFunc;

        public static GcmUpdate             GcmUpdateFunc;

        public static GcmEnd                GcmEndFunc;

        /// <summary>
        /// Needs only the key and cipher type and no context, so it can be called without
        /// CreateContextFunc.
        /// </summary>
        public static GcmEncrypt            GcmEncryptFunc;

        /// <summary>
        /// Its bool result is the one place the one-shot GCM path reports failure.
        /// </summary>
        public static GcmDecrypt            GcmDecryptFunc;

        public static GmacInit              GmacInitFunc;

        public static GmacBegin             GmacBeginFunc;

        public static GmacUpdate            GmacUpdateFunc;

        public static GmacEnd               GmacEndFunc;

        /// <summary>
        /// The one-shot counterpart of the four GMAC streaming fields above it.
        /// </summary>
        public static Gmac                  GmacFunc;

        public static AesFfxSetKey          AesFfxSetKeyFunc;

        public static AesFfxCrypt           AesFfxEncryptFunc;

        /// <summary>
        /// Same delegate type as AesFfxEncryptFunc, so a call through the wrong field still
        /// compiles.
        /// </summary>
        public static AesFfxCrypt           AesFfxEncrypt28Func;

        public static AesFfxCrypt           AesFfxDecryptFunc;

        /// <summary>
        /// Likewise shares its type with AesFfxDecryptFunc.
        /// </summary>
        public static AesFfxCrypt           AesFfxDecrypt28Func;

        public static AesFfxCbcCrypt        AesFfxCbcEncryptFunc;

        public static AesFfxCbcCrypt        AesFfxCbcDecryptFunc;

        public static WrapKey               WrapKeyFunc;

        /// <summary>
        /// Its bool result tells callers whether PlainKey_p holds a usable result.
        /// </summary>
        public static UnwrapKey             UnwrapKeyFunc;

        public static ShaInit               ShaInitFunc;

        public static ShaUpdate             ShaUpdateFunc;

        public static ShaEnd                ShaEndFunc;

        /// <summary>
        /// One-shot digest, usable without any context.
        /// </summary>
        public static ShaHash               ShaHashFunc;

        public static HMacInit              HMacInitFunc;

        public static HMacBegin             HMacBeginFunc;

        public static HMacUpdate            HMacUpdateFunc;

        public static HMacEnd               HMacEndFunc;

        /// <summary>
        /// One-shot HMAC with explicit key length, usable without any context.
        /// </summary>
        public static HMac                  HMacFunc;

        public static CMacInit              CMacInitFunc;

        public static CMacBegin             CMacBeginFunc;

        public static CMacUpdate            CMacUpdateFunc;

        public static CMacEnd               CMacEndFunc;

        public static CMac                  CMacFunc;

        /// <summary>
        /// Callers must check the bool before using the filled buffer.
        /// </summary>
        public static GetRandomBytes        GetRandomBytesFunc;

        public static EccCheckPoint         EccCheckPointFunc;

        public static EccGenerateKeyPair    EccGenerateKeyPairFunc;

        public static Ecdh                  EcdhFunc;

        /// <summary>
        /// HashSize_p is a byte, so digests longer than 255 bytes cannot be passed through this
        /// field.
        /// </summary>
        public static EcdsaSign             EcdsaSignFunc;

        public static EcdsaVerify           EcdsaVerifyFunc;

        /// <summary>
        /// Returns a CertificateStatus next to two out structs; the status decides whether those
        /// structs are meaningful.
        /// </summary>
        public static CheckCertificate      CheckCertificateFunc;

        public static Murmur3Init           Murmur3InitFunc;

        public static Murmur3Update         Murmur3UpdateFunc;

        public static Murmur3End            Murmur3EndFunc;

        /// <summary>
        /// One-shot Murmur3 with type and seed, usable without any context.
        /// </summary>
        public static Murmur3Hash           Murmur3HashFunc;

        /// <summary>
        /// Label, context and secret sizes go through ushort arguments and are limited to 65535
        /// bytes each.
        /// </summary>
        public static KdfHmac               KdfHmacFunc;

        /// <summary>
        /// Same 65535-byte limit for label and context, with the key length set by AesCipherType_p.
        /// </summary>
        public static KdfCmacAes            KdfCmacAesFunc;

        #endregion
    }
}
