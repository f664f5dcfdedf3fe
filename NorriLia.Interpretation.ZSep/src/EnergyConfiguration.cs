/*
 * Defines the gas meter section of a meter configuration and its conversion-factor subsection, and
 * converts both to and from bytes. GasMeterSection writes whichever of its two subsections are
 * set, under tags 0 and 1. Its UnpackData reads tagged subsections until the section's byte length
 * is used up, creating a fresh object for each tag it meets.
 */
namespace NorriLia.Interpretation.ZSep
{
    public class CfConfiguration : AConfigSubSection
    {
        public uint ConversionFactor { get; set; }
        public byte TrailingDigit { get; set; }


        /// <summary>
        /// Writes 5 bytes: the factor as a UInt32 through BufferUtils, then the trailing digit
        /// byte. UnpackData reads them back in the same order and does not consult length.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset)
        {
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, ConversionFactor);
            buffer[offset++] = TrailingDigit;
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            ConversionFactor = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            TrailingDigit = buffer[offset++];
        }
    }


    public class GasMeterSection : AConfigSection
    {
        public CvConfiguration CalorificValueConfig { get; set; }
        public CfConfiguration ConversionFactorConfig { get; set; }

        /// <summary>
        /// internal constructor used when unpacking
        /// </summary>
        internal GasMeterSection()
            : base(ZbMeterconfigSectionType.GasMeterCvCfSection)
        {
        }

        public GasMeterSection(System.DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.GasMeterCvCfSection, activationTime, issuerId)
        {
        }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // The tags 0 and 1 passed here must match the cases UnpackData switches on; a null
            // subsection writes nothing.
            if (CalorificValueConfig != null)
                CalorificValueConfig.PackSubSection(buffer, ref offset, 0);
            if (ConversionFactorConfig != null)
                ConversionFactorConfig.PackSubSection(buffer, ref offset, 1);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            var endOffset = offset + length;
            byte subSectionId = 0xff;
            // Loops until the body's length is consumed. An empty body leaves both subsections
            // null, a repeated tag replaces the earlier object, and any tag other than 0 or 1
            // throws.
            while (offset < endOffset)
            {
                subSectionId = buffer[offset++];
                switch (subSectionId)
                {
                    case 0:
                        CalorificValueConfig = new CvConfiguration();
                        CalorificValueConfig.UnpackSubSection(buffer, ref offset);
                        break;
                    case 1:
                        ConversionFactorConfig = new CfConfiguration();
                        ConversionFactorConfig.UnpackSubSection(buffer, ref offset);
                        break;
                    default:
                        throw new InterpretationException(
                            string.Format("Subsection ID {0} not supported", subSectionId));
                }
            }
        }
    }
}
