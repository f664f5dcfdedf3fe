/*
 * Helpers that narrow a collection of 64-bit values to bytes and list which bits of a 64-bit value
 * are set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObteVan
{
    public static class LibraryBitsNBytes
    {
            #region X90:  Conversion of Collections<UInt64> to byte[]

            /// <summary>
            /// Keeps only the low byte of each element, so 0x1FF becomes 0xFF; the result has the
            /// same length as the collection, and an empty collection gives an empty array.
            /// </summary>
            public static byte[] UInt64CollectionToByteArray(this Collection<UInt64> _Col)
            {
                byte[] ABytes = new byte[_Col.Count];

                for (int i = 0; i < _Col.Count; i++)
                {
                    ABytes[i] = (byte)_Col[i];
                }
                return ABytes;
            }

            /// <summary>
            /// Returns the 1-based positions of the set bits, lowest first, so 5 (binary 101) gives
            /// [1, 3] and -1 gives 1 through 64.
            /// </summary>
            public static List<int> GetBitsPositionOfOne(Int64 AValue)
            {
                List<int> BitList = new List<int>();
                int j = 1;
                // The shift is done on the unsigned value so that a negative value also
                // reaches zero.
                while (AValue != 0)
                {
                    if ((AValue & 0x01) == 0x01)
                    {
                        BitList.Add(j);
                    }
                    AValue = unchecked((Int64)((UInt64)AValue >> 1));
                    j++;
                }
                // A value with no set bits returns the single entry 0, never an empty list.
                if (BitList.Count == 0) 
                    BitList.Add(0);
                return BitList;
            }

            #endregion
        }
        
}
