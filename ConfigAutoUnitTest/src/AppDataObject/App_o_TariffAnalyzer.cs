/*
 * Holds two tariff byte arrays and, for display, one colour per byte of each.
 */
using System.Drawing;

namespace ConfigAutoUnitTest.AppDataObject
{
    public class App_o_TariffAnalyzer
    {
        public byte[] FTariffArray1 { get; set; }
        public byte[] FTariffArray2 { get; set; }
        public Color[] FColorArray1 { get; set; }
        public Color[] FColorArray2 { get; set; }
    }
}
