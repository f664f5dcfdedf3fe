/*
 * Configuration sections for supplier, tariff and calendar data, each overriding PackData and
 * UnpackData from its base class to write and read fields as raw bytes at a shared offset passed
 * by ref. Every UnpackData must consume fields in exactly the order PackData wrote them, or every
 * later field is misread. SupplierSection wraps a single SupplierInformation subsection, packed
 * with id 0 and unpacked after skipping that id byte. Subsections with no count field (block
 * thresholds, tier labels) rely on the length argument to know where their data ends, while
 * Calendar carries its own one-byte counts. Strings are length-prefixed UTF-8 short strings, and
 * dates are four-byte Zigbee dates.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    #region Supplier and Utility sections

    public class SupplierInformation : AConfigSubSection
    {
        /// <summary>
        /// Written and read as four bytes with the Spark WriteUInt32 and ReadUInt32 helpers.
        /// </summary>
        public UInt32 SupplierId { get; set; }
        public String SupplierName { get; set; }

        public SupplierInformation()
            : base()
        {
            // With these defaults the subsection packs to five bytes: four for the id and a single
            // zero length byte for the empty name.
            this.SupplierId = 0;
            this.SupplierName = string.Empty;
        }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            buffer.WriteUInt32(ref offset, this.SupplierId);
            // A name over 255 UTF-8 bytes makes WriteShortString throw
            // ArgumentOutOfRangeException, partway through the write.
            buffer.WriteShortString(ref offset, this.SupplierName);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            this.SupplierId = buffer.ReadUInt32(ref offset);
            this.SupplierName = buffer.ReadShortString(ref offset);
        }
    }

    public class SupplierSection : AConfigSection
    {
        public SupplierInformation SupplierInformation { get; set; } //Value 0

        internal SupplierSection()
            : base(ZbMeterconfigSectionType.SupplierSection)
        {
        }

        /// <summary>
        /// Activation time and issuer id go to the base section, not to this class.
        /// </summary>
        public SupplierSection(DateTime activationTime, UInt32 issuerId)
            : base(ZbMeterconfigSectionType.SupplierSection, activationTime, issuerId)
        {
        }

        /// <summary>
        /// The supplier section always holds exactly one subsection, with id 0.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset)
        {
            // The check runs before the subsection is packed, so none of its bytes are written
            // when it fails.
            if (this.SupplierInformation == null)
                throw new InterpretationException("Supplier Information can not be null");
            
            // The id passed here is the byte that UnpackData skips at the head of the data.
            this.SupplierInformation.PackSubSection(buffer, ref offset, 0);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            // A fresh instance replaces any earlier one, so a previously held SupplierInformation
            // object is never changed by unpacking.
            this.SupplierInformation = new SupplierInformation();

            // The subsection id byte is not checked; the data is always treated as supplier
            // information.
            offset++; //To skip subsection id

            this.SupplierInformation.UnpackSubSection(buffer, ref offset);
        }
    }

    #endregion

    #region Tariff and Calendar sections
    public class TariffInformation : AConfigSubSection
    {
        public String TariffDescription { get; set; }
        public String TariffLabel { get; set; }
        public ZbTariffType TariffType { get; set; }
        public ZbMeterMode MeterMode { get; set; }
        public ZbCompatibilityMode CompatibilityMode { get; set; }
        public ZbAuxSwitchingOption AuxSwitchingOption { get; set; }

        /// <summary>
        /// Write and read orders must match; both strings use the length-prefixed short string
        /// form.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset)
        {
            // A null description writes a zero length byte and reads back as an empty string, so
            // null does not survive a round trip.
            buffer.WriteShortString(ref offset, this.TariffDescription);
            buffer.WriteShortString(ref offset, this.TariffLabel);
            // Each of the four enums takes exactly one byte, after the two strings.
            buffer[offset++] = (byte) this.TariffType;
            buffer[offset++] = (byte) this.MeterMode;
            buffer[offset++] = (byte) this.CompatibilityMode;
            buffer[offset++] = (byte) this.AuxSwitchingOption;
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            this.TariffDescription = buffer.ReadShortString(ref offset);
            this.TariffLabel = buffer.ReadShortString(ref offset);
            this.TariffType = (ZbTariffType) buffer[offset++];
            this.MeterMode = (ZbMeterMode) buffer[offset++];
            this.CompatibilityMode = (ZbCompatibilityMode) buffer[offset++];
            this.AuxSwitchingOption = (ZbAuxSwitchingOption) buffer[offset++];
        }
    }

    public class TariffScheme : AConfigSubSection
    {
        public ZbChargingSchemeType ChargingSchemeType { get; set; }
        public byte TierCount { get; set; }
        public byte[] BlockThresholdCountForTiers { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // With TierCount 3, a Hybrid scheme packs to 2 + 3 = 5 bytes, while a TOU scheme packs
            // to only these 2 bytes.
            buffer[offset++] = (byte) this.ChargingSchemeType;
            buffer[offset++] = TierCount;

            // Time-of-use schemes carry no threshold counts after the tier count byte.
            if (ChargingSchemeType != ZbChargingSchemeType.TOU)
            {
                // For non-TOU schemes the array must be non-null. Its length should be 1 for Block
                // and TierCount for Hybrid, because PackData writes every element but UnpackData
                // reads only that many.
                for (int i = 0; i < this.BlockThresholdCountForTiers.Length; i++)
                {
                    buffer[offset++] = BlockThresholdCountForTiers[i];
                }
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            this.ChargingSchemeType = (ZbChargingSchemeType) buffer[offset++];
            TierCount = buffer[offset++];

            if (ChargingSchemeType != ZbChargingSchemeType.TOU)
            {
                // A Hybrid scheme carries one count byte per tier; a Block scheme, and the unset
                // scheme of a default configuration (one zero count), carry one.
                if (ChargingSchemeType != ZbChargingSchemeType.Hybrid)
                    BlockThresholdCountForTiers = new byte[1];
                else
                    BlockThresholdCountForTiers = new byte[TierCount];

                for (int i = 0; i < this.BlockThresholdCountForTiers.Length; i++)
                {
                    BlockThresholdCountForTiers[i] = buffer[offset++];
                }
            }
        }
    }

    public class BlockOnlyBlockThresholds : AConfigSubSection
    {
        public SByte ThresholdScalingFactor { get; set; }
        public UInt32[] BlockThresholds { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // The cast keeps the bit pattern, so a factor of -2 is written as 0xFE and read back
            // as -2 by the SByte cast in UnpackData.
            buffer[offset++] = (byte) this.ThresholdScalingFactor;
            // Null thresholds write only the scale byte. Reading that back gives an empty array,
            // not null.
            if (this.BlockThresholds != null)
            {
                for (int i = 0; i < this.BlockThresholds.Length; i++)
                {
                    buffer.WriteUInt32(ref offset, this.BlockThresholds[i]);
                }
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            // Thresholds have no count field, so reading stops at the subsection length; e.g. a
            // length of 13 gives the scale byte plus three 4-byte thresholds.
            int maxOffset = offset + length;
            System.Collections.Generic.List<uint> thresholds = new System.Collections.Generic.List<uint>();

            ThresholdScalingFactor = (SByte)buffer[offset++];

            // Reading assumes the length minus one is a multiple of four. Otherwise the last
            // four-byte read ends past maxOffset and leaves offset beyond the subsection.
            while (offset < maxOffset)
            {
                thresholds.Add(buffer.ReadUInt32(ref offset));
            }

            this.BlockThresholds = thresholds.ToArray();
        }
    }

    public class HybridBlockThresholds : AConfigSubSection
    {
        public SByte ThresholdScalingFactor { get; set; }
        public UInt16 BlockThresholdMask { get; set; }
        public UInt32[] BlockThresholds { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            buffer[offset++] = (byte) ThresholdScalingFactor;
            // The mask follows the scale byte, so the fixed header is 3 bytes and the thresholds
            // start at the fourth byte.
            buffer.WriteUInt16(ref offset, this.BlockThresholdMask);

            // Null thresholds give just the 3-byte header, which unpacks to an empty array.
            if (this.BlockThresholds != null)
            {
                for (int i = 0; i < this.BlockThresholds.Length; i++)
                {
                    buffer.WriteUInt32(ref offset, this.BlockThresholds[i]);
                }
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            // Remaining bytes after the scale byte and 2-byte mask are 4-byte thresholds; a length
            // of 11 gives two.
            int maxOffset = offset + length;
            System.Collections.Generic.List<uint> thresholds = new System.Collections.Generic.List<uint>();

            ThresholdScalingFactor = (SByte)buffer[offset++];
            BlockThresholdMask = buffer.ReadUInt16(ref offset);
            while (offset < maxOffset)
            {
                thresholds.Add(buffer.ReadUInt32(ref offset));
            }

            this.BlockThresholds = thresholds.ToArray();
        }
    }

    public class TierLabelInformation : AConfigSubSection
    {
        public string[] TierLabels { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // Null labels write no bytes at all. With a zero length the read loop never runs, so
            // they come back as an empty array.
            if (TierLabels != null)
            {
                for (int i = 0; i < TierLabels.Length; i++)
                {
                    // A null entry is written as a zero length byte and reads back as an empty
                    // string.
                    buffer.WriteShortString(ref offset, TierLabels[i]);
                }
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            // Labels have no count field, so short strings are read until the subsection length is
            // used up.
            int maxOffset = offset + length;
            System.Collections.Generic.List<string> tierLabels = new System.Collections.Generic.List<string>();

            // Each pass consumes one length byte plus that many bytes. For example, labels "A" and
            // "BC" take 2 + 3 = 5 bytes.
            while (offset < maxOffset)
            {
                tierLabels.Add(buffer.ReadShortString(ref offset));
            }

            this.TierLabels = tierLabels.ToArray();

        }
    }

    /// <summary>
    /// Layout: time reference, name, season count, 5-byte seasons (date plus week id), week count,
    /// 8-byte weeks (week id plus seven day ids).
    /// </summary>
    public class Calendar : AConfigSubSection
    {
        public ZbTimeReference TimeReference { get; set; }
        public string CalendarName { get; set; }

        public Season[] Seasons { get; set; }

        public Week[] Weeks { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // For a calendar named "Std" with two seasons and one week, the data is 1 + 4 + 1 + 10
            // + 1 + 8 = 25 bytes.
            buffer[offset++] = (byte) TimeReference;
            buffer.WriteShortString(ref offset, this.CalendarName);

            //Pack Seasons definitions
            if (Seasons == null)
            {
                // Null and an empty array both write a zero count, and unpacking a zero count into
                // a new instance leaves the property null.
                buffer[offset++] = 0;
            }
            else
            {
                // Count is one byte, so more than 255 seasons or weeks would wrap.
                buffer[offset++] = (byte) Seasons.Length;

                for (int i = 0; i < Seasons.Length; i++)
                {
                    // WriteZigbeeDate writes four bytes, and the week id makes each season five.
                    buffer.WriteZigbeeDate(ref offset, Seasons[i].StartDate);
                    buffer[offset++] = (byte) Seasons[i].WeekId;
                }
            }

            //Pack Weeks Definitions
            if (Weeks == null)
            {
                buffer[offset++] = 0;
            }
            else
            {
                buffer[offset++] = (byte) Weeks.Length;

                for (int i = 0; i < Weeks.Length; i++)
                {
                    // Each week is eight bytes: its own id, then one day id per weekday from
                    // Monday to Sunday.
                    buffer[offset++] = (byte) Weeks[i].WeekId;
                    buffer[offset++] = (byte) Weeks[i].MondayId;
                    buffer[offset++] = (byte) Weeks[i].TuesdayId;
                    buffer[offset++] = (byte) Weeks[i].WednesdayId;
                    buffer[offset++] = (byte) Weeks[i].ThursdayId;
                    buffer[offset++] = (byte) Weeks[i].FridayId;
                    buffer[offset++] = (byte) Weeks[i].SaturdayId;
                    buffer[offset++] = (byte) Weeks[i].SundayId;
                }
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            // The time reference and name are read first, matching the pack order.
            this.TimeReference = (ZbTimeReference) buffer[offset++];
            this.CalendarName = buffer.ReadShortString(ref offset);

            //Unpack Seasons definitions
            int itemCount = buffer[offset++];
            // A zero count leaves Seasons as it was rather than an empty array, and unpacking does
            // the same for Weeks.
            if (itemCount > 0)
            {
                // The count comes from one byte, so at most 255 seasons are read.
                Seasons = new Season[itemCount];

                for (int i = 0; i < Seasons.Length; i++)
                {
                    Seasons[i] = new Season();

                    // ReadZigbeeDate consumes all four date bytes, skipping the weekday byte, so
                    // the week id is read from the fifth.
                    Seasons[i].StartDate = buffer.ReadZigbeeDate(ref offset);
                    Seasons[i].WeekId = buffer[offset++];
                }
            }

            //Unpack Weeks Definitions
            itemCount = buffer[offset++];
            if (itemCount > 0)
            {
                // Each of these weeks consumes exactly eight bytes, in the same day order that
                // PackData writes.
                this.Weeks = new Week[itemCount];

                for (int i = 0; i < this.Weeks.Length; i++)
                {
                    Weeks[i] = new Week();

                    Weeks[i].WeekId = buffer[offset++];
                    Weeks[i].MondayId = buffer[offset++];
                    Weeks[i].TuesdayId = buffer[offset++];
                    Weeks[i].WednesdayId = buffer[offset++];
                    Weeks[i].ThursdayId = buffer[offset++];
                    Weeks[i].FridayId = buffer[offset++];
                    Weeks[i].SaturdayId = buffer[offset++];
                    Weeks[i].SundayId = buffer[offset++];
                }
            }
        }

    }
    #endregion
}
