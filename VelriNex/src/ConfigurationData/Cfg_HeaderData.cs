/*
 * Holds the header section of a configuration: product and variant codes, family, class, version
 * and type identifiers, summation settings, sub-product details and a nested set of general-info
 * flags. Only the constructors do work, setting starting values that callers may overwrite through
 * the plain properties.
 */
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    public class Cfg_HeaderData
    {
        #region Variables

        private bool SubProductSupported;
        private int SubProductTypeID;

        #endregion

        #region ConfiguredData

        public int FIOVariantCodeInMeter { get; set; }

        public MeterVariantCode FMeterVariantCode { get; set; }

        /// <summary>
        /// ProductCode like PROMETER100, PROMETER400
        /// </summary>
        public ProductCode FProductCode { get; set; }

        public bool FSectionConfigured { get; set; }

        public int FFamilyTypeIdentifier { get; set; }
        public int FProcessorTypeIdentifier { get; set; }
        public int FStructTypeIdentifier { get; set; }

        /// <summary>
        /// Holds four independent bit flags and a category number. The constructor gives them false
        /// and 0, the same values C# would give them without it.
        /// </summary>
        public class GeneralInfoID
        {
            public bool FIsFirstBitSet { get; set; }
            public bool FIsSecondBitSet { get; set; }
            /// <summary>
            /// FIsThirdBitSet is used in CoControl(ignore regional for Flash)
            /// </summary>
            public bool FIsThirdBitSet { get; set; }
            /// <summary>
            /// FIsFourthBitSet is used in CoControl for COST(ignore Regional DST)
            /// </summary>
            public bool FIsFourthBitSet { get; set; }
            public int FCategoryType { get; set; }
            public GeneralInfoID()
            {
                FIsFirstBitSet = false;
                FIsSecondBitSet = false;
                FIsThirdBitSet = false;
                FIsFourthBitSet = false;
                FCategoryType = 0;
            }
        }
        /// <summary>
        /// It is common V1 Flag
        /// </summary>
        public GeneralInfoID FObjGeneralInfoID { get; set; }

        /// <summary>
        /// MeterType(EMT/RMT/EMD)
        /// </summary>
        public int FFamilyTypeID { get; set; }
        public int FClassTypeID { get; set; }
        public int FVersionTypeID { get; set; }

        /// <summary>
        /// Kept as a long, unlike the int identifiers around it.
        /// </summary>
        public long FMeterVersionId { get; set; }
        public int FMeterTypeID { get; set; }
        public int FClemTypeID { get; set; }
        public int FClemMstRefNo { get; set; }
        public int FCLEMVariantNo { get; set; }
        public int FSummationTypeID { get; set; }

        /// <summary>
        /// FSwitchSummationType is used for SEM mode
        /// </summary>
        public int FSwitchSummationType { get; set; }

        /// <summary>
        /// SubProduct is supported when it is available
        /// </summary>
        public bool FSubProductSupported
        {
            get
            {
                return SubProductSupported;
            }
            set
            {
                SubProductSupported = value;
            }
        }

        /// <summary>
        /// SourceTypeIndex
        /// </summary>
        public int FSubProductTypeID
        {
            get
            {
                return SubProductTypeID;
            }
            set
            {
                SubProductTypeID = value;
            }
        }
        #endregion

        /// <summary>
        /// Starting values are FIOVariantCodeInMeter 3, the family, meter, version and class IDs 1,
        /// both summation fields 0, plus the variant and product codes set below. FObjGeneralInfoID
        /// is not created here and stays null, so callers must assign a GeneralInfoID before
        /// reading its flags. The other identifiers start at 0, and FSubProductSupported starts
        /// false.
        /// </summary>
        public Cfg_HeaderData()
        {
            FIOVariantCodeInMeter = 0x03;
            FFamilyTypeID = 1;
            FMeterTypeID = 1;
            FVersionTypeID = 1;
            FClassTypeID = 1;
            FSummationTypeID = 0;   //0--CLEM only,1-Sem Only
            FSwitchSummationType = 0;
            FMeterVariantCode = MeterVariantCode.Advance;
            FProductCode = ProductCode.Prometer100;
        }
    }
}
