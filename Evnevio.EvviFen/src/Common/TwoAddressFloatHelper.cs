/*
 * Splits a 32-bit float across two 16-bit register values and joins them back. The high half of
 * the float's bits goes in the first value and the low half in the second. Both directions use
 * BitConverter, so they match on the same machine.
 */
using System;
using System.Collections.Generic;

namespace Evnevio.EvviFen.Common
{
    class TwoAddressFloatHelper
    {
        internal static UInt16[] ToUInt16Array(Single floatValue)
        {
            List<UInt16> result = new List<UInt16>();
            Byte[] tempData = BitConverter.GetBytes(floatValue);
            result.Add(BitConverter.ToUInt16(tempData,2));
            result.Add(BitConverter.ToUInt16(tempData,0));
            return result.ToArray();
        }

        /// <summary>
        /// If index names the last element, only the high half is filled and the low 16 bits stay
        /// zero, so an odd-length array still yields a value for its final element.
        /// </summary>
        internal static Single ToFloat(UInt16[] array, int index)
        {
            if (index < 0 || index + 1 > array.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            Byte[] tempData = new Byte[4];
            BitConverter.GetBytes(array[index]).CopyTo(tempData, 2);
            if (index + 1 < array.Length)
            {
                BitConverter.GetBytes(array[index + 1]).CopyTo(tempData, 0);
            }
            return BitConverter.ToSingle(tempData,0);
        }
        
        /// <summary>
        /// Reads pairs from index 0 in steps of two, so an array of n values gives ceil(n/2)
        /// floats.
        /// </summary>
        internal static List<Single> ToFloat(UInt16[] array)
        {
            List<Single> result = new List<Single>();
            for (int i = 0 ; i < array.Length ; i+=2)
            {
                result.Add(ToFloat(array,i));
            }
            return result;
        }
    }
}
