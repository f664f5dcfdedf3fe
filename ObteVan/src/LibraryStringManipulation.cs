/*
 * Converts text to numbers and back: hex strings become UInt64 values, byte arrays, or floats
 * built from their raw bytes, and integer lists become comma-separated text.
 * HexStringFormatToFloatArray uses StringToByteArray to turn each hex string into bytes before
 * reading them as a float.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;

namespace ObteVan
{

    public static class  LibraryStringManipulation
    {
        public static Collection<UInt64> HexStringFormatToArray(this Collection<string> AColOfString )
        {
            Collection<UInt64> lValues = new Collection<UInt64>();
            UInt64 lVal;
            for (int i = 0; i < AColOfString.Count; i++)
            {
                // do the actual conversion
                lVal = UInt64.Parse(AColOfString[i], NumberStyles.AllowHexSpecifier);
                lValues.Add(lVal);
            }

            return lValues;
        }


        public static byte[] StringToByteArray(this string hex)
        {
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            // Two characters make one byte; with an odd length the last Substring call throws.
            for (int i = 0; i < NumberChars; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }


        public static Collection<float> HexStringFormatToFloatArray(Collection<string> AColOfString)
        {
            Collection<float> lValues = new Collection<float>();
            for (int i = 0; i < AColOfString.Count; i++)
            {
                // Bytes are taken in string order, so "0000803F" gives 1.0 on a little-endian
                // machine; fewer than four bytes throws.
                float lVal = BitConverter.ToSingle(StringToByteArray(AColOfString[i]), 0);
                lValues.Add(lVal);
            }
            return lValues;
        }

        public static string CSVValuesOfList(List<int> AList)
        {
            string lList = "";

            for (int i = 0; i < AList.Count; i++)
            {
                lList = lList + AList[i].ToString() + ",";
            }
            // Drops the trailing comma, so [1,2] gives "1,2" instead of "1,2,", and an empty list
            // gives "".
            if (lList.Length > 0)
                lList = lList.Remove((lList.Length - 1));

            return lList;
        }

       
    }
}
