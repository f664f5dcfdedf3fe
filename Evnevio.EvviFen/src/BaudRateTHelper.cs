/*
 * Converts serial baud rates between their decimal text form and ModBusMasterDll.BaudRateT in both
 * directions. The two switches mirror each other, so each of the eight listed rates round-trips
 * unchanged, and anything unlisted falls back to 9600 on either side.
 */
using System;

namespace Evnevio.EvviFen
{
    internal class BaudRateTHelper
    {
        internal static ModBusMasterDll.BaudRateT string2BaudRateT(string baudrate)
        {
            // Matching is exact after upper-casing, so text such as " 9600" or "9,600" misses
            // every case. A null string throws before the switch is reached.
            switch (baudrate.ToUpper())
            {
                case "300":
                    return ModBusMasterDll.BaudRateT.E300;
                case "600":
					return ModBusMasterDll.BaudRateT.E600;
                case "1200":
					return ModBusMasterDll.BaudRateT.E1200;
                case "2400":
					return ModBusMasterDll.BaudRateT.E2400;
                case "4800":
					return ModBusMasterDll.BaudRateT.E4800;
                case "9600":
					return ModBusMasterDll.BaudRateT.E9600;
                case "19200":
					return ModBusMasterDll.BaudRateT.E19200;
                case "38400":
					return ModBusMasterDll.BaudRateT.E38400;
                // Unsupported rates, e.g. "115200", silently become E9600 instead of failing.
                default:
					return ModBusMasterDll.BaudRateT.E9600;
            }
        }

        internal static string BaudRateT2string(ModBusMasterDll.BaudRateT baudrate)
        {
            switch (baudrate)
            {
                case ModBusMasterDll.BaudRateT.E300:
                    return "300";
                case ModBusMasterDll.BaudRateT.E600:
					return "600";
                case ModBusMasterDll.BaudRateT.E1200:
					return "1200";
                case ModBusMasterDll.BaudRateT.E2400:
					return "2400";
                case ModBusMasterDll.BaudRateT.E4800:
					return "4800";
                case ModBusMasterDll.BaudRateT.E9600:
					return "9600";
                case ModBusMasterDll.BaudRateT.E19200:
					return "19200";
                case ModBusMasterDll.BaudRateT.E38400:
					return "38400";
                default:
					return "9600";
            }
        }
    }
}
