/*
 * Maps a unit string to a parameter kind and that kind to a scale factor, and formats dates for
 * billing text; two meter type ids and two manufacturer names are kept alongside.
 */
using System;

namespace ZalviLin
{
    public static class DLMSReadingConstants
    {
        public enum ParamType
        {
            pNone,
            pEnergy,
            pVoltage,
            pCurrent,
            pPower,
            pReactive
        }

        /// <summary>
        /// Meter type ids (compared with the configuration's DLMS meter type); no data gives them,
        /// so they are distinct from the other meter type ids of this assembly.
        /// </summary>
        public enum DlmsMeterType
        {
            BCR = 701,
            BLR = 702
        }

        public const String _CEWEManufacturerName = "CEWE";
        public const String _EVNEVIOManufacturerNameValue = "EVNEVIO";

        /// <summary>
        /// Energy, power and reactive kinds scale by 10^-3 (1500 becomes 1.5); voltage, current,
        /// pNone and any other value scale by 1.
        /// </summary>
        public static double GetUnitsMultiplier(ParamType paramType)
        {
            switch (paramType)
            {
                case ParamType.pEnergy:
                case ParamType.pPower:
                case ParamType.pReactive:
                    return Math.Pow(10, -3);

                case ParamType.pVoltage:
                case ParamType.pCurrent:
                default:
                    return Math.Pow(10, 0);
            }
        }

        public static string GetBillingDateString(DateTime dt)
        {
            // No culture is passed, so the month abbreviation follows the current culture; hours
            // use the 24-hour clock.
            return dt.ToString("dd-MMM-yyyy HH:mm:ss");
        }

        public static ParamType GetParameterTypeFromUnit(string sUnit)
        {
            // Matching ignores case: "wh" yields pEnergy, while "kWh" becomes "KWH" and falls to
            // pNone; a null unit throws on ToUpper.
            switch (sUnit.ToUpper())
            {
                case "W":
                    return ParamType.pPower;
                case "VA":
                case "VAH":
                case "VARH":
                    return ParamType.pReactive;
                case "WH":
                    return ParamType.pEnergy;
                case "A":
                    return ParamType.pCurrent;
                case "V":
                    return ParamType.pVoltage;
                default:
                    return ParamType.pNone;
            }
        }
    }
}
