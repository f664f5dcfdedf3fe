using System;
using System.Runtime.CompilerServices;

namespace Spark.Security
{
    /// <summary>
    /// Padding for the software AES block modes. PKCS7 pads with n bytes of value n, Tls12 with n
    /// bytes of value n - 1 (the last one is the padding length), n from 1 to a block.
    /// </summary>
    public static class BlockEncAes
    {
        /// <summary>
        /// Writes the padding after ibc bytes at ibo (the buffer must have room for a block more)
        /// and returns the padded length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int AddPadding(int blockLength, PaddingMode paddingMode, byte[] ib, int ibo, int ibc)
        {
            if (paddingMode == PaddingMode.None)
                return ibc;
            int n = blockLength - ibc % blockLength;
            byte value = (byte)(paddingMode == PaddingMode.Tls12 ? n - 1 : n);
            for (int i = 0; i < n; i++)
                ib[ibo + ibc + i] = value;
            return ibc + n;
        }

        /// <summary>
        /// Returns the length of the ibc bytes at ibo without their padding; throws when the
        /// padding is invalid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int StripPadding(int blockLength, PaddingMode paddingMode, byte[] ob, int obo, int ibc)
        {
            if (paddingMode == PaddingMode.None)
                return ibc;
            int p = ibc > 0 ? ob[obo + ibc - 1] : -1;
            int n = paddingMode == PaddingMode.Tls12 ? p + 1 : p;
            bool valid = n >= 1 && n <= ibc && (paddingMode == PaddingMode.Tls12 || n <= blockLength);
            for (int i = ibc - n; valid && i < ibc; i++)
                valid = ob[obo + i] == p;
            if (!valid)
                throw new InvalidOperationException("Invalid padding.");
            return ibc - n;
        }
    }
}
