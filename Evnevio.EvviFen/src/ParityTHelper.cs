/*
 * Converts parity names between text and ModBusMasterDll.ParityT in both directions, falling back
 * to Even on either side when nothing matches.
 */
using System;

namespace Evnevio.EvviFen
{
    internal class ParityTHelper
    {
        internal static ModBusMasterDll.ParityT string2ParityT(string parity)
        {
            // Upper-casing makes names case-insensitive, so "odd" and "Odd" both give Odd; a null
            // string throws NullReferenceException.
            switch(parity.ToUpper())
            {
                case "MARK":
					return ModBusMasterDll.ParityT.Mark;
                case "NONE":
					return ModBusMasterDll.ParityT.None;
                case "ODD":
					return ModBusMasterDll.ParityT.Odd;
                case "EVEN":
					return ModBusMasterDll.ParityT.Even;
                // Unrecognised names such as "SPACE" fall back to Even.
                default:
					return ModBusMasterDll.ParityT.Even;
            }
        }
        internal static string ParityT2string(ModBusMasterDll.ParityT parity)
        {
            switch (parity)
            {
                case ModBusMasterDll.ParityT.Mark:
                    return "MARK";
                case ModBusMasterDll.ParityT.None:
					return "NONE";
                case ModBusMasterDll.ParityT.Odd:
					return "ODD";
                case ModBusMasterDll.ParityT.Even:
					return "EVEN";
                // Enum values outside the four handled cases are written as EVEN.
                default:
					return "EVEN";
            }
        }
    }
}
