/*
 * Packs and unpacks the tariff section of a meter configuration. TariffSection requires
 * TariffInformation and writes each other non-null subsection after it in a fixed order, each
 * under its own ID byte. Reading loops over ID bytes up to the section's end offset and creates
 * the matching object each time. The subsection classes here cover time-of-use days, block periods
 * and aux-switch diversity settings. Each time-of-use switch stores its start as minutes after
 * midnight plus a bit-packed word of tier indices and aux-switch flags. Import and export, and the
 * extra import elements, reuse the same classes and differ only by ID.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep {
    public class TouDaysInformation : AConfigSubSection {
        public TouDay[] TouDays {
            get;
            set;
        }

        /// <summary>
        /// Layout: a day count byte, then per day its DayId, a switch count byte and four bytes per
        /// switch (a 16-bit start minute and a 16-bit packed word). A day with two switches takes 2
        /// + 2 × 4 = 10 bytes. A null TouDays writes no bytes.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset) {
            UInt16 temp = 0;

            if (TouDays != null) {
                buffer[offset++] = (byte)TouDays.Length;

                for (int dayId = 0; dayId < TouDays.Length; dayId++) {
                    buffer[offset++] = TouDays[dayId].DayId;
                    // Each day's TouSwitches array must be non-null, and its length is cut to one
                    // byte.
                    buffer[offset++] = (byte)TouDays[dayId].TouSwitches.Length;

                    for (int loopIndex = 0; loopIndex < TouDays[dayId].TouSwitches.Length; loopIndex++) {
                        // The start time is minutes after midnight: 07:30 gives 7 × 60 + 30 = 450.
                        buffer.WriteUInt16(ref offset, (ushort)((TouDays[dayId].TouSwitches[loopIndex].StartTime.Hour * 60) + TouDays[dayId].TouSwitches[loopIndex].StartTime.Minute));

                        // starting data packing in reverse from byte 1 to byte 0

                        // 0b_000000XX => 2 bit
                        temp = 0;
                        // Aux switch 2 takes the higher of the two flag bits and aux switch 1 the
                        // lower.
                        if (TouDays[dayId].TouSwitches[loopIndex].EnableAuxSwitch2) {
                            temp |= 2;
                        }
                        if (TouDays[dayId].TouSwitches[loopIndex].EnableAuxSwitch1) {
                            temp |= 1;
                        }

                        // 0b_0000XXXX_XX0000000 => 6 bit
                        temp = (UInt16)((temp << 6) | TouDays[dayId].TouSwitches[loopIndex].ExportTierIndex);

                        // 0b_XXXX000000_00000000 => 6 bit
                        temp = (UInt16)((temp << 6) | TouDays[dayId].TouSwitches[loopIndex].ImportTierIndex);

                        // The finished word holds ImportTierIndex in bits 0–5, ExportTierIndex in
                        // bits 6–11, aux switch 1 in bit 12 and aux switch 2 in bit 13. Example
                        // with aux 1 on, export tier 2 and import tier 5: temp starts at 1, then
                        // (1 << 6) | 2 = 66, then (66 << 6) | 5 = 4229 (0x1085). A tier index
                        // above 63 is not masked and spills into the next field up.
                        buffer.WriteUInt16(ref offset, temp);
                    }
                }
            }
        }

        /// <summary>
        /// Reverses PackData. It reads the day count, then for each day its DayId, switch count and
        /// four bytes per switch; the length argument is not used.
        /// </summary>
        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            int iHour;
            byte noOfDays = buffer[offset++];
            TouDays = new TouDay[noOfDays];

            int remainder = 0;
            UInt16 packedData = 0;

            for (int dayId = 0; dayId < TouDays.Length; dayId++) {
                TouDays[dayId] = new TouDay();
                TouDays[dayId].DayId = buffer[offset++];
                // The switch array is sized straight from the count byte, so a day holds 0 to 255
                // switches.
                TouDays[dayId].TouSwitches = new TouSwitch[buffer[offset++]];
                for (int loopIndex = 0; loopIndex < TouDays[dayId].TouSwitches.Length; loopIndex++) {
                    TouDays[dayId].TouSwitches[loopIndex] = new TouSwitch();
                    TouDays[dayId].TouSwitches[loopIndex].StartTime = new TimeInfo();

                    // DivRem splits the minute count back into hour and minute: 450 gives 7 with
                    // remainder 30.
                    iHour = Math.DivRem((int)buffer.ReadUInt16(ref offset), 60, out remainder);

                    TouDays[dayId].TouSwitches[loopIndex].StartTime.Hour = (byte)iHour;
                    TouDays[dayId].TouSwitches[loopIndex].StartTime.Minute = (byte)remainder;

                    packedData = buffer.ReadUInt16(ref offset);

                    // Fields are taken from the low end, six bits at a time with a mask of 63. For
                    // 4229: 4229 & 63 = 5 for import, then 4229 >> 6 = 66 and 66 & 63 = 2 for
                    // export, leaving 1 for the aux bits.
                    TouDays[dayId].TouSwitches[loopIndex].ImportTierIndex = (byte)(packedData & 63);
                    packedData = (UInt16)(packedData >> 6);
                    TouDays[dayId].TouSwitches[loopIndex].ExportTierIndex = (byte)(packedData & 63);
                    packedData = (UInt16)(packedData >> 6);
                    // The flags are only ever set to true here. A clear bit leaves whatever value
                    // the new TouSwitch started with, and bits 14–15 are ignored.
                    if (((int)packedData & 1) == 1) {
                        TouDays[dayId].TouSwitches[loopIndex].EnableAuxSwitch1 = true;
                    }
                    if (((int)packedData & 2) == 2) {
                        TouDays[dayId].TouSwitches[loopIndex].EnableAuxSwitch2 = true;
                    }
                }
            }
        }
    }

    public class TouDaysInformationMultiElement : AConfigSubSection {
        public TouDayMultiElement[] TouDays {
            get;
            set;
        }

        /// <summary>
        /// Uses the same layout as TouDaysInformation, except each switch takes six bytes: the
        /// 16-bit start minute and a 32-bit packed word holding four tier indices.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset) {
            UInt32 temp = 0;

            if (TouDays != null) {
                buffer[offset++] = (byte)TouDays.Length;

                for (int dayId = 0; dayId < TouDays.Length; dayId++) {
                    buffer[offset++] = TouDays[dayId].DayId;
                    // As in the single-element form, every day's switch array must be non-null and
                    // its length is cut to one byte.
                    buffer[offset++] = (byte)TouDays[dayId].TouSwitchesMultiElement.Length;

                    for (int loopIndex = 0; loopIndex < TouDays[dayId].TouSwitchesMultiElement.Length; loopIndex++) {
                        buffer.WriteUInt16(ref offset, (ushort)((TouDays[dayId].TouSwitchesMultiElement[loopIndex].StartTime.Hour * 60) + TouDays[dayId].TouSwitchesMultiElement[loopIndex].StartTime.Minute));

                        // starting data packing in reverse from byte 3 to byte 0

                        // 0b_000000XX => 2 bit
                        temp = 0;
                        if (TouDays[dayId].TouSwitchesMultiElement[loopIndex].EnableAuxSwitch2) {
                            temp |= 2;
                        }
                        if (TouDays[dayId].TouSwitchesMultiElement[loopIndex].EnableAuxSwitch1) {
                            temp |= 1;
                        }

                        // 0b_00000000_0000XXXX_XX0000000 => 6 bit
                        temp = (temp << 6) | TouDays[dayId].TouSwitchesMultiElement[loopIndex].ImportTierIndexElement3;

                        // 0b_0000XXXX_XX000000_00000000_00000000 => 6 bit
                        temp = (temp << 6) | TouDays[dayId].TouSwitchesMultiElement[loopIndex].ImportTierIndexElement2;

                        // 0b_XXXX000000_00000000_00000000_00000000 => 6 bit
                        temp = (temp << 6) | TouDays[dayId].TouSwitchesMultiElement[loopIndex].ExportTierIndexElement1;

                        // 0b_00XX000000_00000000_00000000_000000 => 6 bit
                        temp = (temp << 6) | TouDays[dayId].TouSwitchesMultiElement[loopIndex].ImportTierIndexElement1;

                        // The word holds ImportTierIndexElement1 in bits 0–5,
                        // ExportTierIndexElement1 in bits 6–11, ImportTierIndexElement2 in bits
                        // 12–17 and ImportTierIndexElement3 in bits 18–23. The aux flags sit in
                        // bit 24 (switch 1) and bit 25 (switch 2). The first value ORed ends up
                        // highest. Example: aux 2 only, with element 3 = 1, element 2 = 2, export
                        // = 3 and element 1 = 4, gives 0x020420C4.
                        buffer.WriteUInt32(ref offset, temp);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the count and per-day headers as TouDaysInformation does, then six bytes per
        /// switch.
        /// </summary>
        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            int iHour;
            byte noOfDays = buffer[offset++];
            TouDays = new TouDayMultiElement[noOfDays];

            int remainder = 0;
            UInt32 packedData = 0;

            for (int dayId = 0; dayId < TouDays.Length; dayId++) {
                TouDays[dayId] = new TouDayMultiElement();
                TouDays[dayId].DayId = buffer[offset++];
                TouDays[dayId].TouSwitchesMultiElement = new TouSwitchMultiElement[buffer[offset++]];
                for (int loopIndex = 0; loopIndex < TouDays[dayId].TouSwitchesMultiElement.Length; loopIndex++) {
                    TouDays[dayId].TouSwitchesMultiElement[loopIndex] = new TouSwitchMultiElement();
                    TouDays[dayId].TouSwitchesMultiElement[loopIndex].StartTime = new TimeInfo();

                    iHour = Math.DivRem((int)buffer.ReadUInt16(ref offset), 60, out remainder);

                    TouDays[dayId].TouSwitchesMultiElement[loopIndex].StartTime.Hour = (byte)iHour;
                    TouDays[dayId].TouSwitchesMultiElement[loopIndex].StartTime.Minute = (byte)remainder;

                    packedData = buffer.ReadUInt32(ref offset);
                    // Fields come off the low end in the reverse of the packing order, so
                    // ImportTierIndexElement1 is taken first. For 0x020420C4 the masks yield 4, 3,
                    // 2 and 1, leaving 2 for the aux bits.
                    TouDays[dayId].TouSwitchesMultiElement[loopIndex].ImportTierIndexElement1 = (byte)(packedData & 63);
                    packedData = packedData >> 6;
                    TouDays[dayId].TouSwitchesMultiElement[loopIndex].ExportTierIndexElement1 = (byte)(packedData & 63);
                    packedData = packedData >> 6;
                    TouDays[dayId].TouSwitchesMultiElement[loopIndex].ImportTierIndexElement2 = (byte)(packedData & 63);
                    packedData = packedData >> 6;
                    TouDays[dayId].TouSwitchesMultiElement[loopIndex].ImportTierIndexElement3 = (byte)(packedData & 63);
                    packedData = packedData >> 6;
                    // As in the single-element form, flags are only set to true, and bits above 25
                    // are ignored.
                    if (((int)packedData & 1) == 1) {
                        TouDays[dayId].TouSwitchesMultiElement[loopIndex].EnableAuxSwitch1 = true;
                    }
                    if (((int)packedData & 2) == 2) {
                        TouDays[dayId].TouSwitchesMultiElement[loopIndex].EnableAuxSwitch2 = true;
                    }
                }
            }
        }
    }

    public class BlockPeriod : AConfigSubSection {
        public DurationInfo Duration {
            get;
            set;
        }

        public ZbTariffResolutionPeriod TariffResolutionPeriod {
            get;
            set;
        }

        /// <summary>
        /// Writes eight bytes: four of start time, two of duration, one with Mode in its top two
        /// bits, and one for the resolution period. Duration must be non-null.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset) {
            // Start time (4 bytes)
            ZsepUtils.WriteUtcTime(buffer, ref offset, Duration.StartTime);

            // Duration + Mode (3 bytes)
            buffer.WriteUInt16(ref offset, Duration.Duration);
            // The casts around the shift keep only the low two bits of Mode. Unlike BillingPeriod,
            // there is no disabled marker here.
            buffer[offset++] = (byte)((byte)Duration.Mode << 6);

            // Tariff Resolution Period (1 byte)
            buffer[offset++] = (byte)TariffResolutionPeriod;
        }

        /// <summary>
        /// Reads the same eight bytes in order; the length argument is not used.
        /// </summary>
        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            Duration = new DurationInfo();

            Duration.StartTime = ZsepUtils.ReadUtcTime(buffer, ref offset);

            // Duration and mode are read as one 24-bit value. The low 16 bits give the duration
            // and the shift by 22 leaves the top two bits for the mode.
            uint durationAndMode = buffer.ReadUInt24(ref offset);
            Duration.Duration = (UInt16)(durationAndMode & 65535);
            Duration.Mode = (ZbDurationMode)(byte)(durationAndMode >> 22);

            // Any byte value is accepted as the resolution period, because the enum cast does not
            // check it.
            TariffResolutionPeriod = (ZbTariffResolutionPeriod)buffer[offset++];
        }
    }

    public class Diversity : AConfigSubSection {
        public AuxSwitchDiversity AuxSwitchDiversityConfiguration {
            get;
            set;
        }

        /// <summary>
        /// Writes four bytes: the 16-bit diversity period, a randomization method byte, then 1 or 0
        /// for switch-off diversity. AuxSwitchDiversityConfiguration must be non-null.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset) {
            // Diversity period (2 bytes)
            buffer.WriteUInt16(ref offset, AuxSwitchDiversityConfiguration.DiversityPeriod);

            // Randomization methodr (1 byte)
            buffer[offset++] = (byte)AuxSwitchDiversityConfiguration.RandomizationMethod;

            // Switch off diversity (1 byte)
            buffer[offset++] = (byte)(AuxSwitchDiversityConfiguration.SwitchOffDiversityEnabled ? 1 : 0);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            // Only a byte of exactly 1 reads back as switch-off diversity enabled; 0x02, for
            // example, gives false.
            AuxSwitchDiversityConfiguration = new AuxSwitchDiversity();

            // Diversity period (2 bytes)
            AuxSwitchDiversityConfiguration.DiversityPeriod = buffer.ReadUInt16(ref offset);

            // Randomization methodr (1 byte)
            AuxSwitchDiversityConfiguration.RandomizationMethod = (ZbRandomizationMethod)buffer[offset++];

            // Switch off diversity/next off (1 byte)
            AuxSwitchDiversityConfiguration.SwitchOffDiversityEnabled = (buffer[offset++] == 1);
        }
    }

    public class TariffSection : AConfigSection {
        /// <summary>
        /// The parameterless constructor is internal, so code outside this assembly has to pass an
        /// activation time and issuer ID.
        /// </summary>
        internal TariffSection() : base(ZbMeterconfigSectionType.TariffSection) { }

        public TariffSection(DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.TariffSection, activationTime, issuerId) { }

        #region TariffSection
        /// <summary>
        /// TariffInfo is the one subsection PackData requires. Every other property below is
        /// optional and is left out of the output when null.
        /// </summary>
        public TariffInformation TariffInfo {
            get;
            set;
        }

        /// <summary>
        /// Import and export pairs share one class each; only the subsection ID chosen in PackData
        /// and UnpackData tells them apart.
        /// </summary>
        public TariffScheme ImportTariffScheme {
            get;
            set;
        }

        public TariffScheme ExportTariffScheme {
            get;
            set;
        }

        public BlockOnlyBlockThresholds ImportBlockThresholdsBlockOnly {
            get;
            set;
        }

        public BlockOnlyBlockThresholds ExportBlockThresholdsBlockOnly {
            get;
            set;
        }

        public HybridBlockThresholds ImportBlockThresholdsHybrid {
            get;
            set;
        }

        public HybridBlockThresholds ExportBlockThresholdsHybrid {
            get;
            set;
        }

        public TierLabelInformation ImportTierLabels {
            get;
            set;
        }

        public TierLabelInformation ExportTierLabels {
            get;
            set;
        }

        /// <summary>
        /// TouCalendar and the threshold and label types are packed by their own classes; this
        /// section only frames them with ID bytes.
        /// </summary>
        public Calendar TouCalendar {
            get;
            set;
        }

        public TouDaysInformation TouDays {
            get;
            set;
        }

        public BlockPeriod ImportBlockPeriod {
            get;
            set;
        }

        public BlockPeriod ExportBlockPeriod {
            get;
            set;
        }

        /// <summary>
        /// The Element2 and Element3 properties are written under their own multi-element IDs,
        /// after the single-element subsections.
        /// </summary>
        public TariffScheme ImportTariffSchemeElement2 {
            get;
            set;
        }

        public TariffScheme ImportTariffSchemeElement3 {
            get;
            set;
        }

        public TierLabelInformation ImportTierLabelsElement2 {
            get;
            set;
        }

        public TierLabelInformation ImportTierLabelsElement3 {
            get;
            set;
        }

        public TouDaysInformationMultiElement TouDaysMultipleElements {
            get;
            set;
        }

        /// <summary>
        /// Each aux switch has its own Diversity object, written under AuxSwitch1Diversity or
        /// AuxSwitch2Diversity.
        /// </summary>
        public Diversity DiversityConfigurationAuxSwitch1 {
            get;
            set;
        }

        public Diversity DiversityConfigurationAuxSwitch2 {
            get;
            set;
        }

        #endregion // TariffSection

        /// <summary>
        /// Subsections are written in a fixed order, TariffInfo first and the two diversity
        /// settings last; the reader accepts them in any order.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset) {
            // A missing TariffInfo throws before this method writes anything to the buffer.
            if (TariffInfo == null) {
                throw new InterpretationException("Tariff Information can not be null");
            }

            // PackSubSection is handed the ID byte that UnpackData later reads back to choose the
            // class to create.
            TariffInfo.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.TariffInformation);

            // Each optional subsection is written only when its property is non-null, so unset
            // ones add no bytes.
            if (ImportTariffScheme != null) {
                ImportTariffScheme.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportTariffScheme);
            }

            if (ExportTariffScheme != null) {
                ExportTariffScheme.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ExportTariffScheme);
            }

            if (ImportBlockThresholdsBlockOnly != null) {
                ImportBlockThresholdsBlockOnly.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportBlockThresholdsTierBlockOnly);
            }

            if (ExportBlockThresholdsBlockOnly != null) {
                ExportBlockThresholdsBlockOnly.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ExportBlockThresholdsTierBlockOnly);
            }

            if (ImportBlockThresholdsHybrid != null) {
                ImportBlockThresholdsHybrid.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportBlockThresholdHybrid);
            }

            if (ExportBlockThresholdsHybrid != null) {
                ExportBlockThresholdsHybrid.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ExportBlockThresholdHybrid);
            }

            if (ImportTierLabels != null) {
                ImportTierLabels.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportTierLabels);
            }

            if (ExportTierLabels != null) {
                ExportTierLabels.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ExportTierLabels);
            }

            if (TouCalendar != null) {
                TouCalendar.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.TouCalendar);
            }

            if (TouDays != null) {
                TouDays.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.TouDays);
            }

            if (ImportBlockPeriod != null) {
                ImportBlockPeriod.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportBlockPeriod);
            }

            if (ExportBlockPeriod != null) {
                ExportBlockPeriod.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ExportBlockPeriod);
            }

            if (ImportTariffSchemeElement2 != null) {
                ImportTariffSchemeElement2.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportTariffSchemeMultiElement2);
            }

            if (ImportTariffSchemeElement3 != null) {
                ImportTariffSchemeElement3.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportTariffSchemeMultiElement3);
            }

            if (ImportTierLabelsElement2 != null) {
                ImportTierLabelsElement2.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportTierLabelsMultiElement2);
            }

            if (ImportTierLabelsElement3 != null) {
                ImportTierLabelsElement3.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.ImportTierLabelsMultiElement3);
            }

            if (TouDaysMultipleElements != null) {
                TouDaysMultipleElements.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.TouDaysMultiElement);
            }

            if (DiversityConfigurationAuxSwitch1 != null) {
                DiversityConfigurationAuxSwitch1.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.AuxSwitch1Diversity);
            }

            if (DiversityConfigurationAuxSwitch2 != null) {
                DiversityConfigurationAuxSwitch2.PackSubSection(buffer, ref offset, (byte)ZbTariffSubsectionType.AuxSwitch2Diversity);
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            // remaining is the end offset of the section body: offset 12 with length 40 gives 52.
            // The loop stops once offset reaches or passes it.
            int remaining = offset + length;
            byte subId = 0xFF;

            while (offset < remaining) {
                // The ID byte is consumed here, so each UnpackSubSection call starts right after
                // it and moves offset past its own data. A repeated ID replaces the earlier
                // object.
                switch ((subId = buffer[offset++])) {
                    case (byte)ZbTariffSubsectionType.TariffInformation:
                        // Nothing checks that TariffInformation appears, so TariffInfo may stay
                        // null after parsing and a later PackData would throw.
                        TariffInfo = new TariffInformation();
                        TariffInfo.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportTariffScheme:
                        ImportTariffScheme = new TariffScheme();
                        ImportTariffScheme.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ExportTariffScheme:
                        ExportTariffScheme = new TariffScheme();
                        ExportTariffScheme.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportBlockThresholdsTierBlockOnly:
                        ImportBlockThresholdsBlockOnly = new BlockOnlyBlockThresholds();
                        ImportBlockThresholdsBlockOnly.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ExportBlockThresholdsTierBlockOnly:
                        ExportBlockThresholdsBlockOnly = new BlockOnlyBlockThresholds();
                        ExportBlockThresholdsBlockOnly.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportBlockThresholdHybrid:
                        ImportBlockThresholdsHybrid = new HybridBlockThresholds();
                        ImportBlockThresholdsHybrid.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ExportBlockThresholdHybrid:
                        ExportBlockThresholdsHybrid = new HybridBlockThresholds();
                        ExportBlockThresholdsHybrid.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportTierLabels:
                        ImportTierLabels = new TierLabelInformation();
                        ImportTierLabels.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ExportTierLabels:
                        ExportTierLabels = new TierLabelInformation();
                        ExportTierLabels.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.TouCalendar:
                        TouCalendar = new Calendar();
                        TouCalendar.UnpackSubSection(buffer, ref offset);
                        break;

                    // TouDays and TouDaysMultipleElements are separate cases; a body may carry
                    // either, both or neither.
                    case (byte)ZbTariffSubsectionType.TouDays:
                        TouDays = new TouDaysInformation();
                        TouDays.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportBlockPeriod:
                        ImportBlockPeriod = new BlockPeriod();
                        ImportBlockPeriod.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ExportBlockPeriod:
                        ExportBlockPeriod = new BlockPeriod();
                        ExportBlockPeriod.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportTariffSchemeMultiElement2:
                        ImportTariffSchemeElement2 = new TariffScheme();
                        ImportTariffSchemeElement2.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportTariffSchemeMultiElement3:
                        ImportTariffSchemeElement3 = new TariffScheme();
                        ImportTariffSchemeElement3.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportTierLabelsMultiElement2:
                        ImportTierLabelsElement2 = new TierLabelInformation();
                        ImportTierLabelsElement2.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.ImportTierLabelsMultiElement3:
                        ImportTierLabelsElement3 = new TierLabelInformation();
                        ImportTierLabelsElement3.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.TouDaysMultiElement:
                        TouDaysMultipleElements = new TouDaysInformationMultiElement();
                        TouDaysMultipleElements.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.AuxSwitch1Diversity:
                        DiversityConfigurationAuxSwitch1 = new Diversity();
                        DiversityConfigurationAuxSwitch1.UnpackSubSection(buffer, ref offset);
                        break;

                    case (byte)ZbTariffSubsectionType.AuxSwitch2Diversity:
                        DiversityConfigurationAuxSwitch2 = new Diversity();
                        DiversityConfigurationAuxSwitch2.UnpackSubSection(buffer, ref offset);
                        break;

                    // An ID outside the 20 cases above throws, ending the parse with the section
                    // only partly filled.
                    default:
                        throw new InterpretationException(String.Format("Subsection ID {0} not supported", subId));
                }
            }
        }
    }
}
