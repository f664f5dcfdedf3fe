/*
 * Converts stop-bit counts between text and ModBusMasterDll.StopBitsT; unmatched text becomes Bit1
 * and unmatched enum values become "1".
 */
using System;

namespace Evnevio.EvviFen
{
    internal class StopBitsTHelper
    {
        internal static ModBusMasterDll.StopBitsT string2StopBitsT(string stopBits)
        {
            switch (stopBits.ToUpper())
            {
                case "1":
					return ModBusMasterDll.StopBitsT.Bit1;
                // Only the exact text "1.5" matches; "1,5" falls through to the Bit1 default.
                case "1.5":
					return ModBusMasterDll.StopBitsT.Bit1And1Half;
                case "2":
					return ModBusMasterDll.StopBitsT.Bit2;
                // MAX is accepted as another name for two stop bits, and BitMax is written back as
                // "2", so "MAX" comes back as "2" after a round trip.
                case "MAX":
					return ModBusMasterDll.StopBitsT.Bit2;
                default:
					return ModBusMasterDll.StopBitsT.Bit1;
            }
        }

        internal static string StopBitsTstring(ModBusMasterDll.StopBitsT stopBits)
        {
            switch (stopBits)
            {
				case ModBusMasterDll.StopBitsT.Bit1:
					return "1";
				case ModBusMasterDll.StopBitsT.Bit1And1Half:
					return "1.5";
				case ModBusMasterDll.StopBitsT.Bit2:
				case ModBusMasterDll.StopBitsT.BitMax:
					return "2";
                default:
					return "1";
            }
        }
    }
}
