/*
 * Decodes a tariff information section from a byte buffer: one count byte, then that many pairs of
 * single-byte enum values. Each byte is cast straight to its enum type. The sets come back through
 * the out parameter, and the return value is the number of bytes consumed, so the caller can move
 * on to the next section.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class TariffInfoMultiElementSectionType
    {
        public byte NumberOfTariffInfoSets { get; set; }

        public TariffInfoMultiElmnt[] TariffInformation { get; set; }

        /// <summary>
        /// Returns 1 plus 2 bytes per set. Each set is a tariff type byte and a charging scheme
        /// byte.
        /// </summary>
        public static int UnpackTariffInfoMultiElement(byte[] buffer, int offset, 
                                                       out TariffInfoMultiElementSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int originalOffset = offset;

            dataset = new TariffInfoMultiElementSectionType();
            // Because the count is a single byte, a section holds at most 255 sets.
            dataset.NumberOfTariffInfoSets = buffer[offset++];
            
            dataset.TariffInformation = new TariffInfoMultiElmnt[dataset.NumberOfTariffInfoSets];
            // A read failure is passed on to the caller.
            try
            {
                for (int i = 0; i < dataset.NumberOfTariffInfoSets; i++)
                {
                    dataset.TariffInformation[i] = new TariffInfoMultiElmnt();
                    // If the buffer is shorter than the count implies, indexing past its end
                    // throws, which stops the loop and passes the error to the caller.
                    dataset.TariffInformation[i].TariffType = (ZbTariffType)buffer[offset++];
                    // Within a set, the tariff type comes first; for example, 3 sets starting at
                    // offset 4 leave offset at 11, so the method returns 7.
                    dataset.TariffInformation[i].ChargingSchemeType = (ZbChargingSchemeType)buffer[offset++];
                }
            }
            catch (Exception)
            {
                throw;
            }
            return offset - originalOffset;
        }

    }
}
