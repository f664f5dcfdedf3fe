/*
 * Decodes the supplier and tariff section, including one byte that packs the import and export
 * charging schemes. Which half is kept depends on the tariff type read earlier, so TariffType must
 * be decoded before that byte.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class SupplierTariffInformationSectionType
    {
        public UInt32 SupplierId { get; set; }

        public string SupplierName { get; set; }

        public string SiteId { get; set; }

        public ZbTariffType TariffType { get; set; }

        public uint TariffId { get; set; }

        public string TariffPlan { get; set; }

        public string TariffLabel { get; set; }

        public ZbChargingSchemeType? ImportChargingScheme { get; set; }

        public ZbChargingSchemeType? ExportChargingScheme { get; set; }

        public ZbMeterMode MeterMode { get; set; }

        public static int UnpackSupplierTariffInforamtion(byte[] buffer, int offset, 
                                                      out SupplierTariffInformationSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int originalOffset = offset;

            dataset = new SupplierTariffInformationSectionType();

            dataset.SupplierId = BufferUtils.ReadUInt32(buffer, ref offset);
            dataset.SupplierName = ZsepUtils.ReadShortString(buffer, ref offset);
            dataset.SiteId = ZsepUtils.ReadShortString(buffer, ref offset);
            dataset.TariffType = (ZbTariffType)buffer[offset++];
            dataset.TariffId = BufferUtils.ReadUInt32(buffer, ref offset);
            dataset.TariffPlan = ZsepUtils.ReadShortString(buffer, ref offset);
            dataset.TariffLabel = ZsepUtils.ReadShortString(buffer, ref offset);

            // The low nibble holds the import scheme and the high nibble the export scheme; for
            // 0x21, import is 1 and export is 2.
            byte tmp = buffer[offset++];

            // Both schemes start null, so a half that the tariff type excludes stays null rather
            // than taking its nibble.
            dataset.ImportChargingScheme = null;
            dataset.ExportChargingScheme = null;

            // An Export tariff keeps only the export scheme, a tariff type of value zero keeps
            // only the import scheme, and any other type keeps both.
            if (dataset.TariffType != ZbTariffType.Export)
            {
                dataset.ImportChargingScheme = (ZbChargingSchemeType)((tmp) & 0x0F);
            }

            if (dataset.TariffType != 0)
            {
                dataset.ExportChargingScheme = (ZbChargingSchemeType)((tmp >> 4) & 0x0F);
            }
            
            dataset.MeterMode = (ZbMeterMode)buffer[offset++];

            return offset - originalOffset;
        }
    }
}
