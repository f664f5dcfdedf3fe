/*
 * Publishes native certificate, PFX, PKCS#7 and GCM entry points as public static delegate fields,
 * so callers invoke a field such as GcmEncrypt without knowing which library backs it. Each export
 * is declared twice with DllImport, once against the x86 library and once against the x64 library.
 * The two signatures are identical because IntPtr already follows the process pointer width. The
 * delegate types at the end of the class mirror those signatures, so a field can hold either
 * variant through a method-group conversion. The static constructor fills the fields through the
 * BindOpenssl call, and the runtime runs it before any static field is first read, so callers need
 * no setup step.
 */
namespace Spark.Security.Native
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native handles and buffers cross this boundary as bare IntPtr values that the garbage
    /// collector neither tracks nor frees. Every pointer passed in must stay valid until the call
    /// returns, and a managed array behind it must stay pinned for that time.
    /// </summary>
    internal static class OpensslNative
    {
        /// <summary>
        /// Like every field below, this one is public and not readonly, so whichever delegate is
        /// stored when the call is made is the one that runs. Invoking a field that holds null
        /// throws NullReferenceException.
        /// </summary>
        public static FreeMemoryDelegate FreeMemory;

        /// <summary>
        /// The IntPtr returned here is the kind that GcmInit, GcmBegin, GcmUpdate, GcmEnd and
        /// GcmFree each take as their first argument. Nothing in this class enforces the order in
        /// which they are called on it.
        /// </summary>
        public static GcmCreateCtxDelegate GcmCreateCtx;

        public static GcmInitDelegate GcmInit;

        public static GcmBeginDelegate GcmBegin;

        public static GcmUpdateDelegate GcmUpdate;

        public static GcmEndDelegate GcmEnd;

        public static GcmFreeDelegate GcmFree;

        /// <summary>
        /// Unlike the context-based calls, this one takes key, AAD, IV, input, output and GMac
        /// pointers in a single call, so no handle is created or released. Each pointer except
        /// OutBuffer_p is paired with an Int32 length.
        /// </summary>
        public static GcmEncryptDelegate GcmEncrypt;

        /// <summary>
        /// Takes the same eleven parameters as GcmEncrypt but returns an Int32 instead of void, and
        /// the native export defines what that value means.
        /// </summary>
        public static GcmDecryptDelegate GcmDecrypt;

        /// <summary>
        /// The IntPtr returned here is what CertStackPush, CertStackPop and CertStackFree take as
        /// CertStack_p, and PfxEncode accepts the same kind of handle. PfxDecode hands one back
        /// through its last ref argument.
        /// </summary>
        public static CertStackInitDelegate CertStackInit;

        public static CertStackPushDelegate CertStackPush;

        public static CertStackPopDelegate CertStackPop;

        public static CertStackFreeDelegate CertStackFree;

        /// <summary>
        /// The result comes back through ref PfxBuffer_p and ref PfxBufferLen. The caller must
        /// initialize both, because the marshaler copies their current values in and copies back
        /// whatever the native side leaves there.
        /// </summary>
        public static PfxEncodeDelegate PfxEncode;

        public static PfxDecodeDelegate PfxDecode;

        /// <summary>
        /// The IntPtr returned here is what Pkcs7AddCert, Pkcs7EncodeEnd, Pkcs7GetCert and
        /// Pkcs7Free take as Pkcs7_p. Pkcs7Decode produces the same kind of handle through its out
        /// argument.
        /// </summary>
        public static Pkcs7EncodeInitDelegate Pkcs7EncodeInit;
        public static Pkcs7AddCertDelegate Pkcs7AddCert;

        /// <summary>
        /// Uses out parameters rather than ref, so the caller passes uninitialized variables. The
        /// compiler treats them as assigned once the call returns.
        /// </summary>
        public static Pkcs7EncodeEndDelegate Pkcs7EncodeEnd;

        public static Pkcs7DecodeDelegate Pkcs7Decode;

        public static Pkcs7GetCertDelegate Pkcs7GetCert;

        public static Pkcs7FreeDelegate Pkcs7Free;

        /// <summary>
        /// CallingConvention.Cdecl makes the caller clear the arguments from the stack, which must
        /// match how the export was built on x86; on x64 there is a single convention and the
        /// setting has no effect. EntryPoint names the export, so the X86 suffix on the managed
        /// name never reaches the native side.
        /// </summary>
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeMemory")]
        private static extern void FreeMemoryX86(IntPtr Buffer_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmCreateCtx")]
        private static extern IntPtr GcmCreateCtxX86();
        /// <summary>
        /// The key arrives as a pointer plus Int32 length, and Enc_p is a plain Int32 whose
        /// accepted values are set by the native export.
        /// </summary>
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmInit")]
        private static extern void GcmInitX86(IntPtr GcmCtx_p, Int32 Enc_p, IntPtr Key_p, Int32 KeyLength_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmBegin")]
        private static extern void GcmBeginX86(IntPtr GcmCtx_p, IntPtr IV_p, Int32 IVLength_p, IntPtr AAD_p, Int32 AADLength_p);
        /// <summary>
        /// The return value is an Int32 rather than OpensslStatus, which sets the GCM calls apart
        /// from the certificate calls.
        /// </summary>
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmUpdate")]
        private static extern Int32 GcmUpdateX86(IntPtr GcmCtx_p, IntPtr InBuffer_p, Int32 InBufferSize_p, IntPtr OutBuffer_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmEnd")]
        private static extern Int32 GcmEndX86(IntPtr GcmCtx_p, IntPtr OutBuffer_p, IntPtr GMac_p, Int32 GMacLength_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmFree")]
        private static extern void GcmFreeX86(IntPtr GcmCtx_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmEncrypt")]
        private static extern void GcmEncryptX86(IntPtr Key_p, Int32 KeyLength_p, IntPtr AAD_p, Int32 AADLength_p, IntPtr IV_p, Int32 IVLength_p, IntPtr InBuffer_p, Int32 InBufferSize_p, IntPtr OutBuffer_p, IntPtr GMac_p, Int32 GMacLength_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmDecrypt")]
        private static extern Int32 GcmDecryptX86(IntPtr Key_p, Int32 KeyLength_p, IntPtr AAD_p, Int32 AADLength_p, IntPtr IV_p, Int32 IVLength_p, IntPtr InBuffer_p, Int32 InBufferSize_p, IntPtr OutBuffer_p, IntPtr GMac_p, Int32 GMacLength_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackInit")]
        private static extern IntPtr CertStackInitX86();
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackPush")]
        private static extern Spark.Security.OpensslStatus CertStackPushX86(IntPtr CertStack_p, IntPtr Certificate_p, Int32 CertificateLen_p);
        /// <summary>
        /// Both outputs are ref, so the marshaler sends the caller's current pointer and length to
        /// the native side and writes the native values back into the same variables.
        /// </summary>
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackPop")]
        private static extern Spark.Security.OpensslStatus CertStackPopX86(IntPtr CertStack_p, ref IntPtr Certificate_p, ref Int32 CertificateLen_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackFree")]
        private static extern void CertStackFreeX86(IntPtr CertStack_p);
        /// <summary>
        /// LPStr makes the marshaler copy each string into a temporary null-terminated ANSI buffer
        /// that lives only for the duration of the call. A null string arrives as a null pointer,
        /// and characters outside the ANSI code page do not survive the conversion unchanged.
        /// </summary>
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PfxEncode")]
        private static extern Spark.Security.OpensslStatus PfxEncodeX86([MarshalAs(UnmanagedType.LPStr)] String Password_p, [MarshalAs(UnmanagedType.LPStr)] String FriendlyName_p, IntPtr PrivateKey_p, Int32 PrivateKeyLen_p, IntPtr Certificate_p, Int32 CertificateLen_p, IntPtr CertStack_p, ref IntPtr PfxBuffer_p, ref Int32 PfxBufferLen);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PfxDecode")]
        private static extern Spark.Security.OpensslStatus PfxDecodeX86([MarshalAs(UnmanagedType.LPStr)] String Password_p, IntPtr PfxBuffer_p, Int32 PfxBufferLen, ref IntPtr PrivateKey_p, ref Int32 PrivateKeyLen_p, ref IntPtr Certificate_p, ref Int32 CertificateLen_p, ref IntPtr CertStack_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7EncodeInit")]
        private static extern IntPtr Pkcs7EncodeInitX86();
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7AddCert")]
        private static extern Spark.Security.OpensslStatus Pkcs7AddCertX86(IntPtr Pkcs7_p, IntPtr Certificate_p, Int32 CertificateLen_p);
        /// <summary>
        /// With out IntPtr, the managed side receives exactly the address the native side writes,
        /// with no copy of the memory behind it.
        /// </summary>
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7EncodeEnd")]
        private static extern Spark.Security.OpensslStatus Pkcs7EncodeEndX86(IntPtr Pkcs7_p, out IntPtr Buf_p, out Int32 BufLen_p);
        /// <summary>
        /// Takes the encoded bytes as a pointer and Int32 length, so input longer than int.MaxValue
        /// bytes cannot be described.
        /// </summary>
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7Decode")]
        private static extern Spark.Security.OpensslStatus Pkcs7DecodeX86(IntPtr Buf_p, Int32 BufLen_p, out IntPtr Pkcs7_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7GetCert")]
        private static extern Spark.Security.OpensslStatus Pkcs7GetCertX86(IntPtr Pkcs7_p, out IntPtr Certificate_p, out Int32 CertificateLen_p);
        [DllImport("Spark.Openssl.x86.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7Free")]
        private static extern void Pkcs7FreeX86(IntPtr Pkcs7_p);
        /// <summary>
        /// The runtime loads the library named in DllImport only on the first call to one of its
        /// methods, so declaring both sets is harmless in a process that can load just one of the
        /// files. A call whose library is missing throws DllNotFoundException, and a missing export
        /// throws EntryPointNotFoundException.
        /// </summary>
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeMemory")]
        private static extern void FreeMemoryX64(IntPtr Buffer_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmCreateCtx")]
        private static extern IntPtr GcmCreateCtxX64();
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmInit")]
        private static extern void GcmInitX64(IntPtr GcmCtx_p, Int32 Enc_p, IntPtr Key_p, Int32 KeyLength_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmBegin")]
        private static extern void GcmBeginX64(IntPtr GcmCtx_p, IntPtr IV_p, Int32 IVLength_p, IntPtr AAD_p, Int32 AADLength_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmUpdate")]
        private static extern Int32 GcmUpdateX64(IntPtr GcmCtx_p, IntPtr InBuffer_p, Int32 InBufferSize_p, IntPtr OutBuffer_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmEnd")]
        private static extern Int32 GcmEndX64(IntPtr GcmCtx_p, IntPtr OutBuffer_p, IntPtr GMac_p, Int32 GMacLength_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmFree")]
        private static extern void GcmFreeX64(IntPtr GcmCtx_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmEncrypt")]
        private static extern void GcmEncryptX64(IntPtr Key_p, Int32 KeyLength_p, IntPtr AAD_p, Int32 AADLength_p, IntPtr IV_p, Int32 IVLength_p, IntPtr InBuffer_p, Int32 InBufferSize_p, IntPtr OutBuffer_p, IntPtr GMac_p, Int32 GMacLength_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GcmDecrypt")]
        private static extern Int32 GcmDecryptX64(IntPtr Key_p, Int32 KeyLength_p, IntPtr AAD_p, Int32 AADLength_p, IntPtr IV_p, Int32 IVLength_p, IntPtr InBuffer_p, Int32 InBufferSize_p, IntPtr OutBuffer_p, IntPtr GMac_p, Int32 GMacLength_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackInit")]
        private static extern IntPtr CertStackInitX64();
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackPush")]
        private static extern Spark.Security.OpensslStatus CertStackPushX64(IntPtr CertStack_p, IntPtr Certificate_p, Int32 CertificateLen_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackPop")]
        private static extern Spark.Security.OpensslStatus CertStackPopX64(IntPtr CertStack_p, ref IntPtr Certificate_p, ref Int32 CertificateLen_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CertStackFree")]
        private static extern void CertStackFreeX64(IntPtr CertStack_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PfxEncode")]
        private static extern Spark.Security.OpensslStatus PfxEncodeX64([MarshalAs(UnmanagedType.LPStr)] String Password_p, [MarshalAs(UnmanagedType.LPStr)] String FriendlyName_p, IntPtr PrivateKey_p, Int32 PrivateKeyLen_p, IntPtr Certificate_p, Int32 CertificateLen_p, IntPtr CertStack_p, ref IntPtr PfxBuffer_p, ref Int32 PfxBufferLen);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PfxDecode")]
        private static extern Spark.Security.OpensslStatus PfxDecodeX64([MarshalAs(UnmanagedType.LPStr)] String Password_p, IntPtr PfxBuffer_p, Int32 PfxBufferLen, ref IntPtr PrivateKey_p, ref Int32 PrivateKeyLen_p, ref IntPtr Certificate_p, ref Int32 CertificateLen_p, ref IntPtr CertStack_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7EncodeInit")]
        private static extern IntPtr Pkcs7EncodeInitX64();
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7AddCert")]
        private static extern Spark.Security.OpensslStatus Pkcs7AddCertX64(IntPtr Pkcs7_p, IntPtr Certificate_p, Int32 CertificateLen_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7EncodeEnd")]
        private static extern Spark.Security.OpensslStatus Pkcs7EncodeEndX64(IntPtr Pkcs7_p, out IntPtr Buf_p, out Int32 BufLen_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7Decode")]
        private static extern Spark.Security.OpensslStatus Pkcs7DecodeX64(IntPtr Buf_p, Int32 BufLen_p, out IntPtr Pkcs7_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7GetCert")]
        private static extern Spark.Security.OpensslStatus Pkcs7GetCertX64(IntPtr Pkcs7_p, out IntPtr Certificate_p, out Int32 CertificateLen_p);
        [DllImport("Spark.Openssl.x64.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Pkcs7Free")]
        private static extern void Pkcs7FreeX64(IntPtr Pkcs7_p);
        /// <summary>
        /// The CLR runs this once per application domain, before the first access to any static
        /// member, and other threads wait until it finishes. If it throws, the type stays unusable
        /// and every later access raises TypeInitializationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static OpensslNative()
        {
            // Stand-in: the vendor DLLs are Windows-only and cannot load here, so every
            // field is bound to the managed stand-in (stubs/Spark.NativeCrypto) instead of the imports.
            Spark.Security.Internal.NativeStandIn.BindOpenssl();
            return;

            if (IntPtr.Size == 4)
            {
                FreeMemory = FreeMemoryX86;
                GcmCreateCtx = GcmCreateCtxX86;
                GcmInit = GcmInitX86;
                GcmBegin = GcmBeginX86;
                GcmUpdate = GcmUpdateX86;
                GcmEnd = GcmEndX86;
                GcmFree = GcmFreeX86;
                GcmEncrypt = GcmEncryptX86;
                GcmDecrypt = GcmDecryptX86;
                CertStackInit = CertStackInitX86;
                CertStackPush = CertStackPushX86;
                CertStackPop = CertStackPopX86;
                CertStackFree = CertStackFreeX86;
                PfxEncode = PfxEncodeX86;
                PfxDecode = PfxDecodeX86;
                Pkcs7EncodeInit = Pkcs7EncodeInitX86;
                Pkcs7AddCert = Pkcs7AddCertX86;
                Pkcs7EncodeEnd = Pkcs7EncodeEndX86;
                Pkcs7Decode = Pkcs7DecodeX86;
                Pkcs7GetCert = Pkcs7GetCertX86;
                Pkcs7Free = Pkcs7FreeX86;
            }
            else
            {
                FreeMemory = FreeMemoryX64;
                GcmCreateCtx = GcmCreateCtxX64;
                GcmInit = GcmInitX64;
                GcmBegin = GcmBeginX64;
                GcmUpdate = GcmUpdateX64;
                GcmEnd = GcmEndX64;
                GcmFree = GcmFreeX64;
                GcmEncrypt = GcmEncryptX64;
                GcmDecrypt = GcmDecryptX64;
                CertStackInit = CertStackInitX64;
                CertStackPush = CertStackPushX64;
                CertStackPop = CertStackPopX64;
                CertStackFree = CertStackFreeX64;
                PfxEncode = PfxEncodeX64;
                PfxDecode = PfxDecodeX64;
                Pkcs7EncodeInit = Pkcs7EncodeInitX64;
                Pkcs7AddCert = Pkcs7AddCertX64;
                Pkcs7EncodeEnd = Pkcs7EncodeEndX64;
                Pkcs7Decode = Pkcs7DecodeX64;
                Pkcs7GetCert = Pkcs7GetCertX64;
                Pkcs7Free = Pkcs7FreeX64;
            }
        }

        /// <summary>
        /// Each delegate type here matches one extern signature exactly, including the ref and out
        /// modifiers, which a method-group conversion requires. int and Int32 name the same type,
        /// so the mixed spellings in the return types do not matter.
        /// </summary>
        public delegate IntPtr GcmCreateCtxDelegate();

        public delegate IntPtr CertStackInitDelegate();

        /// <summary>
        /// Takes an input pointer with its size but an output pointer without one. The capacity of
        /// OutBuffer_p is never passed to the native side, so the caller must provide room for
        /// whatever it writes.
        /// </summary>
        public delegate int GcmUpdateDelegate(IntPtr GcmCtx_p, IntPtr InBuffer_p, Int32 InBufferSize_p, IntPtr OutBuffer_p);

        public delegate Spark.Security.OpensslStatus Pkcs7EncodeEndDelegate(
            IntPtr Pkcs7_p,
            out IntPtr Buf_p,
            out Int32 BufLen_p);

        /// <summary>
        /// Eleven parameters, with every pointer followed by its Int32 length except OutBuffer_p,
        /// which has no length of its own.
        /// </summary>
        public delegate void GcmEncryptDelegate(
            IntPtr Key_p,
            Int32 KeyLength_p,
            IntPtr AAD_p,
            Int32 AADLength_p,
            IntPtr IV_p,
            Int32 IVLength_p,
            IntPtr InBuffer_p,
            Int32 InBufferSize_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            Int32 GMacLength_p);

        /// <summary>
        /// Parameter order is identical to GcmEncryptDelegate, so a caller can switch direction by
        /// changing only the field invoked and handling the Int32 result.
        /// </summary>
        public delegate int GcmDecryptDelegate(
            IntPtr Key_p,
            Int32 KeyLength_p,
            IntPtr AAD_p,
            Int32 AADLength_p,
            IntPtr IV_p,
            Int32 IVLength_p,
            IntPtr InBuffer_p,
            Int32 InBufferSize_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            Int32 GMacLength_p);

        public delegate void GcmInitDelegate(
            IntPtr GcmCtx_p,
            Int32 Enc_p,
            IntPtr Key_p,
            Int32 KeyLength_p);

        /// <summary>
        /// The handle is passed by value, so the caller's variable still holds the old address
        /// after the call.
        /// </summary>
        public delegate void CertStackFreeDelegate(IntPtr CertStack_p);

        /// <summary>
        /// Produces a fresh handle through out Pkcs7_p from a raw byte pointer and length. That
        /// handle is the kind Pkcs7GetCert and Pkcs7Free take.
        /// </summary>
        public delegate Spark.Security.OpensslStatus Pkcs7DecodeDelegate(
            IntPtr Buf_p,
            Int32 BufLen_p,
            out IntPtr Pkcs7_p);

        public delegate void Pkcs7FreeDelegate(IntPtr Pkcs7_p);

        /// <summary>
        /// Accepts any pointer and reports nothing back, so the caller has no signal from this call
        /// of whether the release took effect.
        /// </summary>
        public delegate void FreeMemoryDelegate(IntPtr Buffer_p);

        public delegate Spark.Security.OpensslStatus CertStackPushDelegate(
            IntPtr CertStack_p,
            IntPtr Certificate_p,
            Int32 CertificateLen_p);

        public delegate IntPtr Pkcs7EncodeInitDelegate();

        /// <summary>
        /// Both results are out values, so the certificate pointer and length are read from the
        /// variables after an OpensslStatus comes back.
        /// </summary>
        public delegate Spark.Security.OpensslStatus Pkcs7GetCertDelegate(
            IntPtr Pkcs7_p,
            out IntPtr Certificate_p,
            out Int32 CertificateLen_p);

        /// <summary>
        /// MarshalAs on delegate parameters takes effect only when the delegate itself is marshaled
        /// to a native function pointer. When the delegate wraps one of the extern methods above,
        /// that method's own LPStr attribute governs the string conversion. The five ref outputs
        /// (key pointer and length, certificate pointer and length, stack handle) must all be
        /// initialized before the call.
        /// </summary>
        public delegate Spark.Security.OpensslStatus PfxDecodeDelegate(
            [MarshalAs(UnmanagedType.LPStr)] String Password_p,
            IntPtr PfxBuffer_p,
            Int32 PfxBufferLen,
            ref IntPtr PrivateKey_p,
            ref Int32 PrivateKeyLen_p,
            ref IntPtr Certificate_p,
            ref Int32 CertificateLen_p,
            ref IntPtr CertStack_p);

        /// <summary>
        /// CertStack_p is a handle of the kind CertStackInit returns and is passed by value. The
        /// key and certificate travel as raw pointer and length pairs.
        /// </summary>
        public delegate Spark.Security.OpensslStatus PfxEncodeDelegate(
            [MarshalAs(UnmanagedType.LPStr)] String Password_p,
            [MarshalAs(UnmanagedType.LPStr)] String FriendlyName_p,
            IntPtr PrivateKey_p,
            Int32 PrivateKeyLen_p,
            IntPtr Certificate_p,
            Int32 CertificateLen_p,
            IntPtr CertStack_p,
            ref IntPtr PfxBuffer_p,
            ref Int32 PfxBufferLen);

        /// <summary>
        /// The IV and AAD are each a pointer and Int32 length passed after the context handle, in
        /// that order, which differs from the key, AAD, IV order of GcmEncrypt and GcmDecrypt.
        /// </summary>
        public delegate void GcmBeginDelegate(
            IntPtr GcmCtx_p,
            IntPtr IV_p,
            Int32 IVLength_p,
            IntPtr AAD_p,
            Int32 AADLength_p);

        public delegate Spark.Security.OpensslStatus Pkcs7AddCertDelegate(
            IntPtr Pkcs7_p,
            IntPtr Certificate_p,
            Int32 CertificateLen_p);

        /// <summary>
        /// Returns the popped certificate through two ref arguments, so the caller supplies
        /// initialized variables and reads the pointer and length back after checking the
        /// OpensslStatus result.
        /// </summary>
        public delegate Spark.Security.OpensslStatus CertStackPopDelegate(
            IntPtr CertStack_p,
            ref IntPtr Certificate_p,
            ref Int32 CertificateLen_p);

        /// <summary>
        /// Takes an output pointer without a length, plus the GMac pointer and its Int32 length,
        /// and returns an Int32 in the same way GcmUpdate does.
        /// </summary>
        public delegate int GcmEndDelegate(
            IntPtr GcmCtx_p,
            IntPtr OutBuffer_p,
            IntPtr GMac_p,
            Int32 GMacLength_p);

        /// <summary>
        /// The context handle is passed by value, so this call cannot clear the caller's copy, and
        /// the IntPtr the caller holds still carries the old address afterward.
        /// </summary>
        public delegate void GcmFreeDelegate(IntPtr GcmCtx_p);
    }
}
