/*
 * Defines shared enumerations for currency, result codes, configuration sections and suppliers,
 * plus a static holder that keeps the current configuration, product selection and tariff-load
 * state for the whole application.
 */
using System;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;

namespace MultiUtilityPipit.Common
{
    public class ConstantDeclaration
    {
        /// <summary>
        /// The values match ISO 4217 numeric codes, so casting a member to int gives its standard
        /// currency number.
        /// </summary>
        public enum CurrencySelection
        {
            Pound = 826,
            Euro = 978
        }
        
        public enum ResultCodes
        {
            RC_SUCCESS = 0,
            RC_PDFFILEALREADYOPENED = 1,
        }
        /// <summary>
        /// Numbering starts at 1, so IHDINFORMATION is 2 and no member equals
        /// default(SectionNames).
        /// </summary>
        public enum SectionNames
        {
            IHDCONFIG = 1,
            IHDINFORMATION,
        }
        
        /// <summary>
        /// Numbered implicitly from 0, so SECURE is 0 and CALRETRA is 15; reordering the members
        /// shifts every later value.
        /// </summary>
        public enum SupplierSelection
        {
            SECURE,
            EDF,
            EON,
            NPOWER,
            POWERNI,
            SCOTTISHPOWER,
            SSE,
            UTILITA,
            OVO,
            TheCooperativeEnergy,
            FirstUtility,
            ElectricIreland,
            Pinergy,
            BordGais,
            UtilityWarehouse,
            CALRETRA
        }   
    }
    
    /// <summary>
    /// Static members persist for the process lifetime and hold their values until some code
    /// overwrites them.
    /// </summary>
    static class GlobalData
    {
        public static string HashInformation { get; set; }
        public static MultiUtilityPipit.ConfigurationData.IHDConfiguration IHDConfig { get; set; }
        public static int selectedproducttype;
        public static String selectedproductname;
        public static String selectedproductversion;
        public static string LoadTariffFileName { get; set; }
        public static bool IsOperationTypeLoad { get; set; }
    }
}
