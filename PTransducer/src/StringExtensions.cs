/*
 * String extensions that convert text to a hex string and back, two hex digits per character.
 */
using System;
using System.Linq;
using System.Text;

namespace PTransducer
{
    public static class StringExtensions
    {
        /// <summary>
        /// Chars above 0xFF produce more than two digits, which ToAscii cannot read back.
        /// </summary>
        public static string ToHex(this string input)
        {
            StringBuilder hex = new StringBuilder();
            foreach (char c in input)
            {
                hex.AppendFormat("{0:X2}", (int)c);
        }
            return hex.ToString().Trim();
        }

        /// <summary>
        /// Odd-length input throws at Substring; both results are trimmed.
        /// </summary>
        public static string ToAscii(this string input)
        {
            StringBuilder ascii = new StringBuilder();
            for (int i = 0; i < input.Length; i += 2)
            {
                string part = input.Substring(i, 2);
                ascii.Append(Convert.ToChar(Convert.ToUInt32(part, 16)));
            }
            return ascii.ToString().Trim();
        }
    }
}
