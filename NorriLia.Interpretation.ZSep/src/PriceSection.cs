/*
 * Packs and unpacks the price section of a meter configuration. PriceSection first writes a
 * required PriceInformation subsection, then whichever optional PriceMatrix and TaxInformation
 * subsections are set, in a fixed order, each preceded by its ID byte. When reading, it loops over
 * ID bytes until the section's end offset and creates the matching subsection object for each one.
 * The same PriceMatrix class serves import, export and the second and third import elements; only
 * the ID byte tells them apart.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep {
    public class PriceInformation : AConfigSubSection {
        public ZbCurrencyCode CurrencyCode {
            get;
            set;
        }

        public byte TrailingDigit {
            get;
            set;
        }

        public UInt32 StandingCharge {
            get;
            set;
        }

        /// <summary>
        /// Writes seven bytes: the currency code cut to 16 bits, the trailing digit and the 32-bit
        /// standing charge. UnpackData reads them in the same order and ignores length.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset) {
            buffer.WriteUInt16(ref offset, (UInt16)this.CurrencyCode);
            buffer[offset++] = this.TrailingDigit;
            buffer.WriteUInt32(ref offset, this.StandingCharge);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            this.CurrencyCode = (ZbCurrencyCode)buffer.ReadUInt16(ref offset);
            this.TrailingDigit = buffer[offset++];
            this.StandingCharge = buffer.ReadUInt32(ref offset);
        }
    }

    public class PriceMatrix : AConfigSubSection {
        public UInt32[] Prices {
            get;
            set;
        }

        protected override void PackData(byte[] buffer, ref int offset) {
            int iPriceIndex = 0;

            // A null array is written as a count of zero, which unpacks as an empty array rather
            // than null.
            if (this.Prices == null) {
                buffer[offset++] = 0;
                return;
            }

            // The count is a single byte followed by four bytes per price, so three prices take 1
            // + 3 × 4 = 13 bytes.
            buffer[offset++] = (byte)this.Prices.Length;
            for (iPriceIndex = 0; iPriceIndex < this.Prices.Length; iPriceIndex++) {
                buffer.WriteUInt32(ref offset, this.Prices[iPriceIndex]);
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            int iPriceIndex = 0;

            // The array is sized from the count byte before any price is read, so it holds 0 to
            // 255 entries.
            this.Prices = new UInt32[buffer[offset++]];
            for (iPriceIndex = 0; iPriceIndex < Prices.Length; iPriceIndex++) {
                this.Prices[iPriceIndex] = buffer.ReadUInt32(ref offset);
            }
        }
    }

    public class TaxInformation : AConfigSubSection {
        public UInt16 DomesticPercentage {
            get;
            set;
        }

        public uint DomesticFuelTaxRate {
            get;
            set;
        }

        public uint CommercialFuelTaxRate {
            get;
            set;
        }

        public byte FuelTaxRateTrailingDigit {
            get;
            set;
        }

        /// <summary>
        /// Writes eleven bytes in a fixed order: the 16-bit domestic percentage, the two 32-bit
        /// rates and one trailing-digit byte.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset) {
            buffer.WriteUInt16(ref offset, this.DomesticPercentage);
            buffer.WriteUInt32(ref offset, this.DomesticFuelTaxRate);
            buffer.WriteUInt32(ref offset, this.CommercialFuelTaxRate);
            buffer[offset++] = this.FuelTaxRateTrailingDigit;
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            this.DomesticPercentage = buffer.ReadUInt16(ref offset);
            this.DomesticFuelTaxRate = buffer.ReadUInt32(ref offset);
            this.CommercialFuelTaxRate = buffer.ReadUInt32(ref offset);
            this.FuelTaxRateTrailingDigit = buffer[offset++];
        }
    }

    public class PriceSection : AConfigSection {
        internal PriceSection() : base(ZbMeterconfigSectionType.PriceSection) { }

        /// <summary>
        /// The parameterless constructor is internal, so code outside this assembly must supply an
        /// activation time and issuer ID.
        /// </summary>
        public PriceSection(DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.PriceSection, activationTime, issuerId) { }

        public PriceInformation PriceInformation {
            get;
            set;
        }

        public PriceMatrix ImportPrice {
            get;
            set;
        }

        public PriceMatrix ExportPrice {
            get;
            set;
        }

        public TaxInformation TaxInformation {
            get;
            set;
        }

        public PriceMatrix ImportPriceElement2 {
            get;
            set;
        }

        public PriceMatrix ImportPriceElement3 {
            get;
            set;
        }

        protected override void PackData(byte[] buffer, ref int offset) {
            // PriceInformation is the one required subsection; any other null property is simply
            // left out of the output.
            if (this.PriceInformation == null) {
                throw new InterpretationException("Price Information can not be null");
            }

            // Each PackSubSection call is given the ID byte that UnpackData later reads to choose
            // which object to create.
            this.PriceInformation.PackSubSection(buffer, ref offset, (byte)ZbPriceSubsectionType.PriceInformation);

            if (this.ImportPrice != null) {
                this.ImportPrice.PackSubSection(buffer, ref offset, (byte)ZbPriceSubsectionType.ImportPrice);
            }

            if (this.ExportPrice != null) {
                this.ExportPrice.PackSubSection(buffer, ref offset, (byte)ZbPriceSubsectionType.ExportPrice);
            }

            if (this.TaxInformation != null) {
                this.TaxInformation.PackSubSection(buffer, ref offset, (byte)ZbPriceSubsectionType.TaxInformation);
            }

            if (this.ImportPriceElement2 != null) {
                this.ImportPriceElement2.PackSubSection(buffer, ref offset, (byte)ZbPriceSubsectionType.ImportPriceElement2);
            }

            if (this.ImportPriceElement3 != null) {
                this.ImportPriceElement3.PackSubSection(buffer, ref offset, (byte)ZbPriceSubsectionType.ImportPriceElement3);
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            // remaining is an end offset, not a byte count: offset 20 with length 30 gives 50.
            int remaining = offset + length;
            byte subId = 0xFF;

            while (offset < remaining) {
                // Subsections may arrive in any order. The ID byte is consumed here before
                // UnpackSubSection runs, and a repeated ID replaces the earlier object.
                switch ((subId = buffer[offset++])) {
                    case (byte)ZbPriceSubsectionType.PriceInformation:
                        // Nothing checks that PriceInformation was present. It can stay null, and
                        // a later PackData would then throw.
                        this.PriceInformation = new PriceInformation();
                        this.PriceInformation.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbPriceSubsectionType.ImportPrice:
                        this.ImportPrice = new PriceMatrix();
                        this.ImportPrice.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbPriceSubsectionType.ExportPrice:
                        this.ExportPrice = new PriceMatrix();
                        this.ExportPrice.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbPriceSubsectionType.TaxInformation:
                        this.TaxInformation = new TaxInformation();
                        this.TaxInformation.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbPriceSubsectionType.ImportPriceElement2:
                        this.ImportPriceElement2 = new PriceMatrix();
                        this.ImportPriceElement2.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbPriceSubsectionType.ImportPriceElement3:
                        this.ImportPriceElement3 = new PriceMatrix();
                        this.ImportPriceElement3.UnpackSubSection(buffer, ref offset);
                        break;

                    // Any ID outside the six handled above ends the parse with an exception.
                    default:
                        throw new InterpretationException(String.Format("Subsection ID {0} not supported", subId));
                }
            }
        }
    }
}
