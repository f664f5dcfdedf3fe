/*
 * Defines two small enums, one naming a tariff processor's byte order and one naming a tariff view
 * mode, with explicit numeric values for each.
 */
using Spark;
using Spark.Extensions;


namespace ConfigAutoUnitTest.AppCodes
{
    public static class EnumCodes
    {
        /// <summary>
        /// Processor Mode 
        /// </summary>
        public enum TariffProcessorMode
        {
            BigEndianMode=0,
            LittleEndianMode=1,
        }

        /// <summary>
        /// TariffViewMode
        /// </summary>
        public enum TariffViewMode
        {
            /// <summary>
            /// NONE is zero, and the other two view modes are the separate bits 0x1 and 0x2.
            /// </summary>
            NONE = 0x0,
            COMPAREMODE = 0x1,
            ANALYSISMODE = 0x2
        }
    }
}
