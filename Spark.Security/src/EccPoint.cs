/*
 * Holds an elliptic-curve point as two fixed arrays of 32-bit words and converts it to and from
 * byte buffers. All byte conversion goes through EccHelper: BytesToWords fills a coordinate, and
 * WordsToBytes writes curve.NumWords words of one. Import and Export build the Bare and
 * Uncompressed layouts from these calls. The offset-taking methods return byte counts, so callers
 * can chain reads and writes through one buffer; the ref-index constructor does this for them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Spark.Security
{
    /// <summary>
    /// A curve point (X, Y), each coordinate ECC_NUMWORDS 32-bit words, least significant first,
    /// laid out as the native library reads it. Bare is X || Y, Uncompressed 0x04 || X || Y, each
    /// coordinate curve.NumWords * 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct EccPoint
    {
        /// <summary>
        /// Sized for ECC_NUMWORDS; a curve with a smaller NumWords reads and writes only its first
        /// NumWords words.
        /// </summary>
        private fixed uint x[Constants.ECC_NUMWORDS];
        private fixed uint y[Constants.ECC_NUMWORDS];

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPoint(EccCurve curve, PointFormat format, byte[] buffer)
            : this(curve, format, buffer, 0)
        {
        }

        /// <summary>
        /// Takes index by value, so the caller's variable is not advanced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPoint(EccCurve curve, PointFormat format, byte[] buffer, int index)
            : this(curve, format, buffer, ref index)
        {
        }

        /// <summary>
        /// Moves index past the bytes read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPoint(EccCurve curve, PointFormat format, byte[] buffer, ref int index)
        {
            // Assigning default makes every field definitely assigned before the instance method
            // Import is called, and starts both coordinates from zero.
            this = default(EccPoint);
            index += Import(curve, format, buffer, index);
        }

        /// <summary>
        /// Each coordinate gets its own byte range and length, independent of any curve size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EccPoint(byte[] xb, int xo, int xc, byte[] yb, int yo, int yc)
        {
            this = default(EccPoint);
            fixed (uint* px = x)
                EccHelper.BytesToWords(xb, xo, xc, px);
            fixed (uint* py = y)
                EccHelper.BytesToWords(yb, yo, yc, py);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExportX(EccCurve curve, byte[] buffer, int offset)
        {
            fixed (uint* px = x)
                return EccHelper.WordsToBytes(px, curve.NumWords, buffer, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int ExportY(EccCurve curve, byte[] buffer, int offset)
        {
            fixed (uint* py = y)
                return EccHelper.WordsToBytes(py, curve.NumWords, buffer, offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ExportX(EccCurve curve)
        {
            // Sized for one coordinate, NumWords * 4 bytes; for example, 32 bytes for an 8-word
            // curve.
            var r = new byte[curve.NumWords * 4];
            ExportX(curve, r, 0);
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ExportY(EccCurve curve)
        {
            var r = new byte[curve.NumWords * 4];
            ExportY(curve, r, 0);
            return r;
        }

        /// <summary>
        /// Returns the bytes written; Der is not a point format here and throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Export(EccCurve curve, PointFormat format, byte[] buffer, int index)
        {
            switch (format)
            {
                case PointFormat.Bare:
                    // n is the byte count of X, so Y starts right after it at index + n.
                    int n = ExportX(curve, buffer, index);
                    return n + ExportY(curve, buffer, index + n);
                case PointFormat.Uncompressed:
                    buffer[index] = Constants.ECC_UNCOMPRESSED_POINT_FORMAT;
                    // The marker byte goes first, then the Bare layout; with 32-byte coordinates
                    // this returns 1 + 64 = 65.
                    return 1 + Export(curve, PointFormat.Bare, buffer, index + 1);
                default:
                    throw new NotSupportedException(string.Format("Point format {0} is not supported.", format));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Export(EccCurve curve, PointFormat format)
        {
            // Allocates exactly what Export writes; any format other than Bare or Uncompressed
            // still throws inside Export, after the allocation.
            var r = new byte[(format == PointFormat.Uncompressed ? 1 : 0) + 2 * curve.NumWords * 4];
            Export(curve, format, r, 0);
            return r;
        }

        /// <summary>
        /// Returns the bytes read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Import(EccCurve curve, PointFormat format, byte[] buffer, int index)
        {
            int n = curve.NumWords * 4;
            switch (format)
            {
                case PointFormat.Bare:
                    fixed (uint* px = x)
                        EccHelper.BytesToWords(buffer, index, n, px);
                    fixed (uint* py = y)
                        EccHelper.BytesToWords(buffer, index + n, n, py);
                    return 2 * n;
                case PointFormat.Uncompressed:
                    // A wrong first byte is rejected before either coordinate is overwritten.
                    if (buffer[index] != Constants.ECC_UNCOMPRESSED_POINT_FORMAT)
                        throw new InvalidOperationException("Invalid point format.");
                    return 1 + Import(curve, PointFormat.Bare, buffer, index + 1);
                default:
                    throw new NotSupportedException(string.Format("Point format {0} is not supported.", format));
            }
        }
    }
}
