/*
 * Value types hold elliptic-curve public keys, private keys, key pairs and signatures, plus
 * fixed-size subject and certificate records, and convert them to and from byte arrays. Public
 * keys hand all work to an EccPoint, while private keys and the R and S signature parts sit in
 * inline 52-byte blocks that are pinned and passed to EccHelper for byte/word conversion. The
 * EccCurve passed to each export sets, through NumWords, how many words are read and so how many
 * bytes come out. Signatures are encoded as bare R then S, as that pair after a leading byte 4, or
 * through EccHelper's DER routines, chosen by PointFormat. SubjectData and RootCaData keep byte
 * blocks with a recorded length and return copies, or null when the length is zero.
 */
using Spark;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Spark.Security {
    /// <summary>
    /// Public key kept as one EccPoint; every member forwards to that point, so encoding, decoding
    /// and their byte counts are whatever EccPoint does.
    /// </summary>
    public struct EccPublicKey {
        private EccPoint point;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPublicKey(EccCurve curve, PointFormat format, byte[] buffer) {
            point = new EccPoint(curve, format, buffer);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPublicKey(EccCurve curve, PointFormat format, byte[] buffer, int index) {
            point = new EccPoint(curve, format, buffer, index);
        }
        /// <summary>
        /// The index goes to EccPoint's constructor by reference, so any advance made there reaches
        /// the caller, which lets several values be read one after another from one buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPublicKey(EccCurve curve, PointFormat format, byte[] buffer, ref int index) {
            point = new EccPoint(curve, format, buffer, ref index);
        }
        /// <summary>
        /// A null xBuffer or yBuffer throws NullReferenceException here, because Length is read
        /// before the chained constructor runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPublicKey(byte[] xBuffer, byte[] yBuffer)
            : this(xBuffer, 0, xBuffer.Length, yBuffer, 0, yBuffer.Length) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPublicKey(byte[] xb, int xo, int xc, byte[] yb, int yo, int yc) {
            point = new EccPoint(xb, xo, xc, yb, yo, yc);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExportX(EccCurve curve, byte[] buffer, int offset) {
            return point.ExportX(curve, buffer, offset);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExportY(EccCurve curve, byte[] buffer, int offset) {
            return point.ExportY(curve, buffer, offset);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ExportX(EccCurve curve) {
            return point.ExportX(curve);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ExportY(EccCurve curve) {
            return point.ExportY(curve);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Export(EccCurve curve, PointFormat format, byte[] buffer, int index) {
            return point.Export(curve, format, buffer, index);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Export(EccCurve curve, PointFormat format) {
            return point.Export(curve, format);
        }
        /// <summary>
        /// Import changes this struct in place; called on a copy, such as the value returned by
        /// EccKeyPair.PublicKey, it updates only that copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Import(EccCurve curve, PointFormat format, byte[] buffer, int index) {
            return point.Import(curve, format, buffer, index);
        }
    }
    /// <summary>
    /// Private key stored inline as words in a fixed 52-byte block rather than as a reference to an
    /// array.
    /// </summary>
    public struct EccPrivateKey {
        /// <summary>
        /// Size = 52 reserves 52 bytes, room for 13 uint words, though only the first is declared;
        /// the others are reached through the pointer taken in the fixed statements.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 52), UnsafeValueType] public struct PrivateKeyBuffer {
            public uint FixedElementField;
        }
        private PrivateKeyBuffer privateKey;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPrivateKey(byte[] ib)
            : this(ib, 0, ib.Length) {
        }
        /// <summary>
        /// The struct field is pinned so EccHelper.BytesToWords can write through a raw pointer; it
        /// gets ibc bytes starting at ibo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe EccPrivateKey(byte[] ib, int ibo, int ibc) {
            fixed (uint* fixedElementField = &privateKey.FixedElementField) {
                EccHelper.BytesToWords(ib, ibo, ibc, fixedElementField);
            }
        }
        /// <summary>
        /// Reads curve.NumWords words from the block and returns the count that
        /// EccHelper.WordsToBytes reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe int Export(EccCurve curve, byte[] buffer, int offset) {
            fixed (uint* fixedElementField = &privateKey.FixedElementField) {
                return EccHelper.WordsToBytes(fixedElementField, curve.NumWords, buffer, offset);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe byte[] Export(EccCurve curve) {
            // Sized to exactly NumWords * 4 bytes, for example 8 words give 32 bytes, so the count
            // returned by WordsToBytes is not needed.
            byte[] array = new byte[curve.NumWords * 4];
            fixed (uint* fixedElementField = &privateKey.FixedElementField) {
                EccHelper.WordsToBytes(fixedElementField, curve.NumWords, array, 0);
            }
            return array;
        }
    }
    /// <summary>
    /// Pairs a private and a public key; both are value types, so the pair holds its own copies.
    /// </summary>
    public struct EccKeyPair {
        private EccPrivateKey privateKey;
        private EccPublicKey publicKey;
        /// <summary>
        /// The getter returns a copy of the stored key, so changes made through it do not reach the
        /// pair.
        /// </summary>
        public EccPrivateKey PrivateKey {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return privateKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                privateKey = value;
            }
        }
        public EccPublicKey PublicKey {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return publicKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set {
                publicKey = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccKeyPair(EccPrivateKey privateKey, EccPublicKey publicKey) {
            // Clearing the struct first gives every field a value, which C# requires before the
            // property setters, which use this, can be called.
            this = default(EccKeyPair);
            PrivateKey = privateKey;
            PublicKey = publicKey;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccKeyPair(byte[] priBuffer, byte[] pubxBuffer, byte[] pubyBuffer)
            : this(priBuffer, 0, priBuffer.Length, pubxBuffer, 0, pubxBuffer.Length, pubyBuffer, 0, pubyBuffer.Length) {
        }
        /// <summary>
        /// The private key is built from its slice first, then the public key from separate X and Y
        /// slices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccKeyPair(byte[] priBuffer, int priOffset, int priCount, byte[] pubxBuffer, int pubxOffset, int pubxCount, byte[] pubyBuffer, int pubyOffset, int pubyCount) {
            this = default(EccKeyPair);
            PrivateKey = new EccPrivateKey(priBuffer, priOffset, priCount);
            PublicKey = new EccPublicKey(pubxBuffer, pubxOffset, pubxCount, pubyBuffer, pubyOffset, pubyCount);
        }
    }
    /// <summary>
    /// Signature kept as two inline 52-byte blocks, one for R and one for S, which are encoded
    /// together or separately.
    /// </summary>
    public struct EccSignature {
        [StructLayout(LayoutKind.Sequential, Size = 52), UnsafeValueType] public struct SignatureRBuffer {
            public uint FixedElementField;
        }
        [StructLayout(LayoutKind.Sequential, Size = 52), UnsafeValueType] public struct SignatureSBuffer {
            public uint FixedElementField;
        }
        private SignatureRBuffer signatureR;
        private SignatureSBuffer signatureS;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccSignature(EccCurve curve, PointFormat format, byte[] buffer)
            : this(curve, format, buffer, 0) {
        }
        /// <summary>
        /// The ref overload gets a local copy of index, so the caller's variable stays the same
        /// even though the ref constructor advances it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccSignature(EccCurve curve, PointFormat format, byte[] buffer, int index)
            : this(curve, format, buffer, ref index) {
        }
        /// <summary>
        /// The struct is cleared because Import is an instance method and C# needs all fields
        /// assigned before one can be called; index then moves past the bytes Import reports as
        /// used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccSignature(EccCurve curve, PointFormat format, byte[] buffer, ref int index) {
            this = default(EccSignature);
            index += Import(curve, format, buffer, index);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccSignature(byte[] rb, byte[] sb)
            : this(rb, 0, rb.Length, sb, 0, sb.Length) {
        }
        /// <summary>
        /// R and S are converted on their own, so rc and sc may differ; each block is pinned only
        /// while its conversion runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe EccSignature(byte[] rb, int ro, int rc, byte[] sb, int so, int sc) {
            fixed (uint* fixedElementField = &signatureR.FixedElementField) {
                EccHelper.BytesToWords(rb, ro, rc, fixedElementField);
            }
            fixed (uint* fixedElementField2 = &signatureS.FixedElementField) {
                EccHelper.BytesToWords(sb, so, sc, fixedElementField2);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe int ExportR(EccCurve curve, byte[] buffer, int index) {
            fixed (uint* fixedElementField = &signatureR.FixedElementField) {
                return EccHelper.WordsToBytes(fixedElementField, curve.NumWords, buffer, index);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe int ExportS(EccCurve curve, byte[] buffer, int index) {
            fixed (uint* fixedElementField = &signatureS.FixedElementField) {
                return EccHelper.WordsToBytes(fixedElementField, curve.NumWords, buffer, index);
            }
        }
        /// <summary>
        /// Allocates NumWords * 4 bytes and fills it from offset 0, so the returned array is
        /// exactly one component long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ExportR(EccCurve curve) {
            byte[] array = new byte[curve.NumWords * 4];
            ExportR(curve, array, 0);
            return array;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ExportS(EccCurve curve) {
            byte[] array = new byte[curve.NumWords * 4];
            ExportS(curve, array, 0);
            return array;
        }
        /// <summary>
        /// Chooses the encoder by format; any PointFormat other than Bare, Uncompressed or Der
        /// throws NotSupportedException with nothing written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Export(EccCurve curve, PointFormat format, byte[] buffer, int offset) {
            switch (format) {
                case PointFormat.Bare:
                    return ExportBare(curve, buffer, offset);
                case PointFormat.Uncompressed:
                    return ExportUncompressed(curve, buffer, offset);
                case PointFormat.Der:
                    return ExportDer(curve, buffer, offset);
                default:
                    throw new NotSupportedException(string.Format("Point format {0} is not supported.", format));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Export(EccCurve curve, PointFormat format) {
            switch (format) {
                case PointFormat.Bare:
                    return ExportBare(curve);
                case PointFormat.Uncompressed:
                    return ExportUncompressed(curve);
                case PointFormat.Der:
                    return ExportDer(curve);
                default:
                    throw new NotSupportedException(string.Format("Point format {0} is not supported.", format));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe int ExportBare(EccCurve curve, byte[] buffer, int offset) {
            int num = offset;
            fixed (uint* fixedElementField = &signatureR.FixedElementField) {
                num += EccHelper.WordsToBytes(fixedElementField, curve.NumWords, buffer, num);
            }
            fixed (uint* fixedElementField2 = &signatureS.FixedElementField) {
                num += EccHelper.WordsToBytes(fixedElementField2, curve.NumWords, buffer, num);
            }
            return num - offset;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ExportUncompressed(EccCurve curve, byte[] buffer, int offset) {
            // Writes the leading byte 4 that ImportUncompressed checks, then the bare pair after
            // it; with NumWords 8 this returns 1 + 64 = 65.
            buffer[offset] = 4;
            return 1 + ExportBare(curve, buffer, 1 + offset);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe int ExportDer(EccCurve curve, byte[] buffer, int offset) {
            fixed (uint* fixedElementField = &signatureR.FixedElementField) {
                fixed (uint* fixedElementField2 = &signatureS.FixedElementField) {
                    return EccHelper.ExportSignatureDer(curve, fixedElementField, fixedElementField2, buffer, offset);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ExportUncompressed(EccCurve curve) {
            byte[] array = new byte[curve.NumWords * 4 * 2 + 1];
            ExportUncompressed(curve, array, 0);
            return array;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ExportDer(EccCurve curve) {
            // Allocates the raw size of R and S plus 15, then trims to the length ExportDer
            // returns, so the array has no trailing slack; with NumWords 8 it starts at 79 bytes.
            byte[] array = new byte[2 * curve.NumWords * 4 + 15];
            int length = ExportDer(curve, array, 0);
            Array.Resize(ref array, length);
            return array;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ExportBare(EccCurve curve) {
            // Holds R and S back to back, for example 2 * 8 * 4 = 64 bytes for NumWords 8.
            byte[] array = new byte[curve.NumWords * 4 * 2];
            ExportBare(curve, array, 0);
            return array;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Import(EccCurve curve, PointFormat format, byte[] buffer, int index) {
            switch (format) {
                case PointFormat.Bare:
                    return ImportBare(curve, buffer, index);
                case PointFormat.Uncompressed:
                    return ImportUncompressed(curve, buffer, index);
                case PointFormat.Der:
                    return ImportDer(curve, buffer, index);
                default:
                    throw new NotSupportedException(string.Format("Point format {0} is not supported.", format));
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe int ImportBare(EccCurve curve, byte[] buffer, int offset) {
            int num = curve.NumWords * 4;
            fixed (uint* fixedElementField = &signatureR.FixedElementField) {
                EccHelper.BytesToWords(buffer, offset, num, fixedElementField);
            }
            fixed (uint* fixedElementField2 = &signatureS.FixedElementField) {
                EccHelper.BytesToWords(buffer, offset + num, num, fixedElementField2);
            }
            return 2 * num;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ImportUncompressed(EccCurve curve, byte[] buffer, int offset) {
            // Rejects input whose first byte is not the 4 that ExportUncompressed writes, throwing
            // before either block is changed.
            if (buffer[offset] != 4) {
                throw new InvalidOperationException("Invalid point format.");
            }
            return 1 + ImportBare(curve, buffer, offset + 1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe int ImportDer(EccCurve curve, byte[] buffer, int offset) {
            fixed (uint* fixedElementField = &signatureR.FixedElementField) {
                fixed (uint* fixedElementField2 = &signatureS.FixedElementField) {
                    return EccHelper.ImportSignatureDer(curve, fixedElementField, fixedElementField2, buffer, offset);
                }
            }
        }
    }
    /// <summary>
    /// Subject record with fixed 128-byte blocks for the common name and the serial number, each
    /// with its own used length, plus the key information.
    /// </summary>
    public struct SubjectData {
        [StructLayout(LayoutKind.Sequential, Size = 128), UnsafeValueType] public struct SubjectCnBuffer {
            public byte FixedElementField;
        }
        [StructLayout(LayoutKind.Sequential, Size = 128), UnsafeValueType] public struct SubjectSerialBuffer {
            public byte FixedElementField;
        }
        private SubjectCnBuffer subjectCn;
        private uint subjectCnLength;
        private SubjectSerialBuffer subjectSerial;
        private uint subjectSerialLength;
        private EccPublicKeyInfo publicKeyInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPublicKeyInfo GetPublicKeyInfo() {
            return publicKeyInfo;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe byte[] GetSubjectCN() {
            if (subjectCnLength == 0) {
                return null;
            }
            // The uint length is widened to long for the array size; the copy that follows uses
            // the same value through array.Length.
            byte[] array = new byte[(long)subjectCnLength];
            fixed (byte* fixedElementField = &subjectCn.FixedElementField) {
                Marshal.Copy((IntPtr)fixedElementField, array, 0, array.Length);
            }
            return array;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe byte[] GetSubjectSerialNo() {
            if (subjectSerialLength == 0) {
                return null;
            }
            byte[] array = new byte[(long)subjectSerialLength];
            fixed (byte* fixedElementField = &subjectSerial.FixedElementField) {
                Marshal.Copy((IntPtr)fixedElementField, array, 0, array.Length);
            }
            return array;
        }
    }
    /// <summary>
    /// Certificate bytes kept in one inline 2048-byte block, with certLength recording how many of
    /// them are used.
    /// </summary>
    public struct RootCaData {
        [StructLayout(LayoutKind.Sequential, Size = 2048), UnsafeValueType] public struct CertBuffer {
            public byte FixedElementField;
        }
        private CertBuffer cert;
        private uint certLength;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe byte[] GetCert() {
            if (certLength == 0) {
                return null;
            }
            byte[] array = new byte[(long)certLength];
            fixed (byte* fixedElementField = &cert.FixedElementField) {
                Marshal.Copy((IntPtr)fixedElementField, array, 0, array.Length);
            }
            return array;
        }
    }
}
