/*
 * Describes the sections of a meter configuration message and packs them into, or unpacks them
 * from, a byte buffer. MeterConfiguration.Pack writes a header of version, a bitmask of present
 * sections and supplier id, then asks each non-null section to pack itself. Unpack reads the
 * header, counts the sections flagged in the mask and reads that many sections, choosing each
 * class by a type byte in the stream. Each section class writes its non-null subsections under
 * small numeric tags and, when unpacking, reads tags until its body length is spent. Subsection
 * classes write fixed-size fields in a fixed order, which their UnpackData reads back identically.
 */
namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Prepayment settings packed as a fixed 43-byte record: 2 bytes of currency code, 1 trailing
    /// digit byte, seven 4-byte values, three single-byte periods, 1 byte of suspension flags, a
    /// 4-byte credit amount, the reset flag byte, the scaling factor byte and a 2-byte load limit.
    /// </summary>
    public class PrepaymentConfiguration : AConfigSubSection
    {
        public ZbCurrencyCode CurrencyCode { get; set; }
        public byte AccountTrailingDigit { get; set; }
        public uint MaximumCreditLimit { get; set; }
        public uint MaximumVendLimit { get; set; }
        public uint LowCreditAlarmThreshold { get; set; }
        public uint ECLimit { get; set; }
        /// <summary>
        /// Signed, so it goes out through WriteInt32 and comes back through ReadInt32; CutOffValue
        /// follows the same rule, while the other 4-byte limits are unsigned.
        /// </summary>
        public int ECThreshold { get; set; }
        public uint LowECAlarmThreshold { get; set; }
        public int CutOffValue { get; set; }
        public byte CutOffGracePeriod { get; set; }
        public byte FriendlyCreditWarning { get; set; }
        public byte InterruptSuspendPeriod { get; set; }
        public bool HaltStandingChargeInEC { get; set; }
        public bool HaltStandingChargeInNoCredit { get; set; }
        public bool HaltDebtInEC { get; set; }
        public bool HaltDebtInNoCredit { get; set; }
        public uint CreditAmount { get; set; }
        public bool ResetDebtAmount { get; set; }
        public sbyte DemandScalingFactor { get; set; }
        public ushort LoadLimitBelowCutOff { get; set; }

        /// <summary>
        /// The order of these writes is the wire layout. Any change must be mirrored line for line
        /// in UnpackData, which reads a fixed sequence of 43 bytes without consulting its length
        /// argument.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset)
        {
            Spark.Extensions.BufferUtils.WriteUInt16(buffer, ref offset, (ushort) CurrencyCode);
            buffer[offset++] = AccountTrailingDigit;
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, MaximumCreditLimit);
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, MaximumVendLimit);
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, LowCreditAlarmThreshold);
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, ECLimit);
            Spark.Extensions.BufferUtils.WriteInt32(buffer, ref offset, ECThreshold);
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, LowECAlarmThreshold);
            Spark.Extensions.BufferUtils.WriteInt32(buffer, ref offset, CutOffValue);
            buffer[offset++] = CutOffGracePeriod;
            buffer[offset++] = FriendlyCreditWarning;
            buffer[offset++] = InterruptSuspendPeriod;
            // Folds the four halt flags into one byte: bit 1 is standing charge in no credit, 2
            // standing charge in EC, 4 debt in no credit, 8 debt in EC. Halting only standing
            // charge in EC and debt in no credit gives 2 | 4 = 6.
            byte suspensionOptions = 0;
            if (HaltStandingChargeInNoCredit)
            {
                suspensionOptions = (byte) (suspensionOptions | 1);
            }
            if (HaltStandingChargeInEC)
            {
                suspensionOptions = (byte) (suspensionOptions | 2);
            }
            if (HaltDebtInNoCredit)
            {
                suspensionOptions = (byte) (suspensionOptions | 4);
            }
            if (HaltDebtInEC)
            {
                suspensionOptions = (byte) (suspensionOptions | 8);
            }
            buffer[offset++] = suspensionOptions;
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, CreditAmount);
            // Written as exactly 1 or 0; UnpackData treats only 1 as true, so any other byte read
            // back becomes false.
            buffer[offset++] = (ResetDebtAmount ? ((byte) 1) : ((byte) 0));
            // The cast keeps the two's-complement bits, so -2 goes out as 0xFE and UnpackData's
            // cast back to sbyte restores -2.
            buffer[offset++] = (byte) DemandScalingFactor;
            Spark.Extensions.BufferUtils.WriteUInt16(buffer, ref offset, LoadLimitBelowCutOff);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            CurrencyCode = (ZbCurrencyCode) Spark.Extensions.BufferUtils.ReadUInt16(buffer, ref offset);
            AccountTrailingDigit = buffer[offset++];
            MaximumCreditLimit = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            MaximumVendLimit = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            LowCreditAlarmThreshold = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            ECLimit = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            ECThreshold = Spark.Extensions.BufferUtils.ReadInt32(buffer, ref offset);
            LowECAlarmThreshold = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            CutOffValue = Spark.Extensions.BufferUtils.ReadInt32(buffer, ref offset);
            CutOffGracePeriod = buffer[offset++];
            FriendlyCreditWarning = buffer[offset++];
            InterruptSuspendPeriod = buffer[offset++];
            // Each flag is tested against its own bit and bits above 8 are ignored; a byte of 6
            // gives HaltStandingChargeInEC and HaltDebtInNoCredit true and the other two false.
            byte suspensionOptions = buffer[offset++];
            HaltStandingChargeInNoCredit = (suspensionOptions & 1) == 1;
            HaltStandingChargeInEC = (suspensionOptions & 2) == 2;
            HaltDebtInNoCredit = (suspensionOptions & 4) == 4;
            HaltDebtInEC = (suspensionOptions & 8) == 8;
            CreditAmount = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            ResetDebtAmount = buffer[offset++] == 1;
            DemandScalingFactor = (sbyte) buffer[offset++];
            LoadLimitBelowCutOff = Spark.Extensions.BufferUtils.ReadUInt16(buffer, ref offset);
        }
    }

    /// <summary>
    /// Lists day formats, each with its timed switches. The packed form is a count byte, then for
    /// each day its id byte, a switch-count byte and three bytes per switch: the start time in
    /// minutes since midnight as a UInt16 and an enable byte.
    /// </summary>
    public class FcDaysInformation : AConfigSubSection
    {
        public  FcDay[] FcDays { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // When FcDays is null nothing is written here, not even the count byte.
            if (FcDays != null)
            {
                // Counts are cast to byte, so a day or switch count above 255 keeps only its low 8
                // bits.
                buffer[offset++] = (byte)FcDays.Length;
                for (var i = 0; i < FcDays.Length; i++)
                {
                    buffer[offset++] = FcDays[i].DayId;
                    buffer[offset++] = (byte)FcDays[i].FcSwitches.Length;
                    for (int j = 0; j < FcDays[i].FcSwitches.Length; j++)
                    {
                        // Only hour and minute are written, and seconds in StartTime are dropped.
                        // For 07:30 the value is 7 * 60 + 30 = 450.
                        Spark.Extensions.BufferUtils.WriteUInt16(buffer, ref offset, (ushort)((FcDays[i].FcSwitches[j].StartTime.Hour * 60) + FcDays[i].FcSwitches[j].StartTime.Minute));
                        buffer[offset++] = (byte)(FcDays[i].FcSwitches[j].EnableFc ? 1 : 0);
                    }
                }
            }
        }

        /// <summary>
        /// Always reads a leading count byte and builds new arrays of that size, replacing any
        /// previous FcDays. It reads exactly as many bytes as the counts describe, without
        /// consulting length.
        /// </summary>
        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            int subOffset;
            var seasonsCount = buffer[offset++];
            FcDays = new FcDay[seasonsCount];
            for (var i = 0; i < FcDays.Length; i++)
            {
                FcDays[i] = new FcDay();
                FcDays[i].DayId = buffer[offset++];
                // The switch-count byte sizes the array directly, so a count of 0 gives a day with
                // an empty switch list.
                FcDays[i].FcSwitches = new FcSwitch[buffer[offset++]];
                subOffset = 0;

                for (var j = 0; j < FcDays[i].FcSwitches.Length; j++)
                {
                    FcDays[i].FcSwitches[j] = new FcSwitch();
                    FcDays[i].FcSwitches[j].StartTime = new TimeInfo();
                    // Splits minutes since midnight back into hour and minute: 450 gives 7, with
                    // the remainder 30 left in subOffset, which becomes the minute. Second stays
                    // at its default 0.
                    var hours = System.Math.DivRem(Spark.Extensions.BufferUtils.ReadUInt16(buffer, ref offset), 60, out subOffset);
                    FcDays[i].FcSwitches[j].StartTime.Hour = (byte)hours;
                    FcDays[i].FcSwitches[j].StartTime.Minute = (byte)subOffset;
                    // Only a byte of 1 enables; 0 or any other value reads as false.
                    FcDays[i].FcSwitches[j].EnableFc = buffer[offset++] == 1;
                }
            }
        }
    }

    /// <summary>
    /// Prepayment section holding up to three subsections under tags 0, 1 and 2: the prepayment
    /// settings, a Calendar and the day switching table.
    /// </summary>
    public class PrepaymentSection : AConfigSection
    {
        public PrepaymentConfiguration PrepaymentConfiguration { get; set; }
        public Calendar FcCalendar { get; set; }
        public FcDaysInformation FcDays { get; set; }

        /// <summary>
        /// internal constructor used when unpacking
        /// </summary>
        internal PrepaymentSection()
            : base(ZbMeterconfigSectionType.PrepaymentSection)
        {
        }

        /// <summary>
        /// Builds a section for packing, passing the activation time and issuer id to
        /// AConfigSection with the PrepaymentSection type; MeterConfiguration.Unpack uses the
        /// parameterless constructor instead.
        /// </summary>
        public PrepaymentSection(System.DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.PrepaymentSection, activationTime, issuerId)
        {
        }

        /// <summary>
        /// Subsections are written in tag order 0, 1, 2 and absent ones are skipped, so a section
        /// may carry any subset of them; UnpackData accepts them in any order.
        /// </summary>
        protected override void PackData(byte[] buffer, ref int offset)
        {
            if (this.PrepaymentConfiguration != null)
                this.PrepaymentConfiguration.PackSubSection(buffer, ref offset, 0);
            if (FcCalendar != null)
                FcCalendar.PackSubSection(buffer, ref offset, 1);
            if (FcDays != null)
                FcDays.PackSubSection(buffer, ref offset, 2);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            // endOffset marks where this section's body stops. The loop reads one tag byte and
            // hands the rest of the subsection to its own UnpackSubSection, which must leave
            // offset just past it.
            int endOffset = offset + length;
            byte subSectionId = 0xff;
            while (offset < endOffset)
            {
                subSectionId = buffer[offset++];
                switch (subSectionId)
                {
                    case 0:
                        this.PrepaymentConfiguration = new PrepaymentConfiguration();
                        this.PrepaymentConfiguration.UnpackSubSection(buffer, ref offset);
                        break;
                    case 1:
                        FcCalendar = new Calendar();
                        FcCalendar.UnpackSubSection(buffer, ref offset);
                        break;
                    case 2:
                        FcDays = new  FcDaysInformation();
                        FcDays.UnpackSubSection(buffer, ref offset);
                        break;
                    // An unknown tag ends unpacking with an InterpretationException naming the
                    // tag, since there is no way here to skip a subsection it does not recognise.
                    default:
                        throw new InterpretationException(
                            string.Format("Subsection ID {0} not supported", subSectionId));
                }
            }
        }
    }

    /// <summary>
    /// Special days for the switching calendar, packed as a single subsection under tag 0.
    /// </summary>
    public class FCSpecialDaySection : AConfigSection
    {
        public SpecialDaysInformation SpecialDays { get; set; }

        /// <summary>
        /// internal constructor used when unpacking
        /// </summary>
        internal FCSpecialDaySection()
            : base(ZbMeterconfigSectionType.FCSpecialDaySection)
        {
        }

        public FCSpecialDaySection(System.DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.FCSpecialDaySection, activationTime, issuerId)
        {
        }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            if (SpecialDays != null)
                SpecialDays.PackSubSection(buffer, ref offset, 0);
        }

        /// <summary>
        /// Reads tagged subsections until the body length is used up. An empty body leaves
        /// SpecialDays null, and a repeated tag 0 keeps only the last one.
        /// </summary>
        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            int endOffset = offset + length;
            byte subSectionId = 0xff;
            while (offset < endOffset)
            {
                subSectionId = buffer[offset++];
                switch (subSectionId)
                {
                    case 0:
                        SpecialDays = new SpecialDaysInformation();
                        SpecialDays.UnpackSubSection(buffer, ref offset);
                        break;
                    default:
                        throw new InterpretationException(
                            string.Format("Subsection ID {0} not supported", subSectionId));
                }
            }
        }
    }

    /// <summary>
    /// Currency data packed as 7 bytes: the currency code as a UInt16, the conversion factor as a
    /// UInt32 and the trailing digit byte. UnpackData reads the same sequence.
    /// </summary>
    public class CurrencyInformation : AConfigSubSection
    {
        public ZbCurrencyCode CurrencyCode { get; set; }
        public uint ConversionFactor { get; set; }
        public byte TrailingDigit { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            Spark.Extensions.BufferUtils.WriteUInt16(buffer,ref offset,(ushort)CurrencyCode);
            Spark.Extensions.BufferUtils.WriteUInt32(buffer,ref offset, ConversionFactor);
            buffer[offset++] = TrailingDigit;
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            // The UInt16 is cast straight to ZbCurrencyCode, so a value that names no member is
            // kept as it is rather than rejected.
            CurrencyCode =(ZbCurrencyCode) Spark.Extensions.BufferUtils.ReadUInt16(buffer,ref offset);
            ConversionFactor = Spark.Extensions.BufferUtils.ReadUInt32(buffer,ref offset);
            TrailingDigit = buffer[offset++];
        }
    }

    /// <summary>
    /// New currency section carrying one CurrencyInformation under tag 0.
    /// </summary>
    public class NewCurrencySection : AConfigSection
    {
        public CurrencyInformation CurrencyInformation { get; set; }

        /// <summary>
        /// internal constructor used when unpacking
        /// </summary>
        internal NewCurrencySection()
            : base(ZbMeterconfigSectionType.NewCurrencySection)
        {
        }

        public NewCurrencySection(System.DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.NewCurrencySection, activationTime, issuerId)
        {
        }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            if (this.CurrencyInformation != null)
                this.CurrencyInformation.PackSubSection(buffer, ref offset, 0);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            int endOffset = offset + length;
            byte subSectionId = 0xff;
            while (offset < endOffset)
            {
                subSectionId = buffer[offset++];
                switch (subSectionId)
                {
                    case 0:
                        this.CurrencyInformation = new CurrencyInformation();
                        // Stores the tag just read on the new subsection before unpacking it; in
                        // this case it is always 0.
                        this.CurrencyInformation.SubSectionId = subSectionId;
                        this.CurrencyInformation.UnpackSubSection(buffer, ref offset);
                        break;
                    default:
                        throw new InterpretationException(
                            string.Format("Subsection ID {0} not supported", subSectionId));
                }
            }
        }
    }

    /// <summary>
    /// A carbon figure packed as 6 bytes: the value as a UInt32, then the unit and the trailing
    /// digit as one byte each. CO2Section uses it twice, for import and for export.
    /// </summary>
    public class CO2Information : AConfigSubSection
    {
        public uint CO2Value { get; set; }
        public ZbCO2Unit Unit { get; set; }
        public byte TrailingDigit { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, CO2Value);
            buffer[offset++] = (byte)Unit;
            buffer[offset++] = (byte) TrailingDigit;
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            CO2Value = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            Unit = (ZbCO2Unit) buffer[offset++];
            TrailingDigit = (byte) buffer[offset++];
        }
    }

    /// <summary>
    /// Holds import figures under tag 0 and export figures under tag 1. Both share the
    /// CO2Information layout, so only the tag tells them apart when unpacking.
    /// </summary>
    public class CO2Section : AConfigSection
    {
        public CO2Information ImportCO2Info { get; set; }
        public CO2Information ExportCO2Info { get; set; }

        /// <summary>
        /// internal constructor used when unpacking
        /// </summary>
        internal CO2Section()
            : base(ZbMeterconfigSectionType.CO2Section)
        {
        }

        public CO2Section(System.DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.CO2Section, activationTime, issuerId)
        {
        }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // A null import or export figure is left out; the other one is still written under its
            // own tag.
            if (ImportCO2Info != null)
                ImportCO2Info.PackSubSection(buffer, ref offset, 0);
            if (ExportCO2Info != null)
                ExportCO2Info.PackSubSection(buffer, ref offset, 1);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            var endOffset = offset + length;
            byte subSectionId = 0xff;
            while (offset < endOffset)
            {
                subSectionId = buffer[offset++];
                switch (subSectionId)
                {
                    case 0:
                        ImportCO2Info = new CO2Information();
                        ImportCO2Info.UnpackSubSection(buffer, ref offset);
                        break;
                    case 1:
                        ExportCO2Info = new CO2Information();
                        ExportCO2Info.UnpackSubSection(buffer, ref offset);
                        break;
                    default:
                        throw new InterpretationException(
                            string.Format("Subsection ID {0} not supported", subSectionId));
                }
            }
        }
    }

    /// <summary>
    /// Supply disconnection control packed as a single byte.
    /// </summary>
    public class SupplyControlInformation : AConfigSubSection
    {
        public ZbSupplyDisconnectionControl SupplyControl { get; set; }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            // The enum is cast to byte, keeping its low 8 bits; UnpackData casts the byte straight
            // back without checking that it names a member.
            buffer[offset++] = (byte) SupplyControl;
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            this.SupplyControl = (ZbSupplyDisconnectionControl) buffer[offset++];
        }
    }

    /// <summary>
    /// General section with a single tag-0 subsection for supply control.
    /// </summary>
    public class GeneralSection : AConfigSection
    {
        public SupplyControlInformation SupplyControlInfo { get; set; }

        /// <summary>
        /// internal constructor used when unpacking
        /// </summary>
        internal GeneralSection()
            : base(ZbMeterconfigSectionType.GeneralSection)
        {
        }
        
        public GeneralSection(System.DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.GeneralSection, activationTime, issuerId)
        {
        }

        protected override void PackData(byte[] buffer, ref int offset)
        {
            if (SupplyControlInfo != null)
                SupplyControlInfo.PackSubSection(buffer, ref offset, 0);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length)
        {
            int endOffset = offset + length;
            byte subSectionId = 0xff;
            while (offset < endOffset)
            {
                subSectionId = buffer[offset++];
                switch (subSectionId)
                {
                    case 0:
                        SupplyControlInfo = new SupplyControlInformation();
                        // As in NewCurrencySection, the tag just read is stored on the subsection
                        // before it is unpacked.
                        SupplyControlInfo.SubSectionId = subSectionId;
                        SupplyControlInfo.UnpackSubSection(buffer, ref offset);
                        break;
                    default:
                        throw new InterpretationException(
                            string.Format("Subsection ID {0} not supported", subSectionId));
                }
            }
           
        }
    }

    /// <summary>
    /// Top-level meter configuration: a supplier id, a version byte and up to eleven optional
    /// sections, each of which Pack writes only when set.
    /// </summary>
    public class MeterConfiguration
    {
        public byte VersionNo { get; private set; }
        public uint SupplierId { get; set; }

        public SupplierSection SupplierSection { get; set; }

        public TariffSection TariffSection { get; set; }

        public TouSpecialDaySection TouSpeicalDaySection { get; set; }

        public PriceSection PriceSection { get; set; }

        public BillingSection BillingSection { get; set; }

        public GasMeterSection GasMeterSection { get; set; }

        public PrepaymentSection PrepaymentSection { get; set; }

        public FCSpecialDaySection FcDaySection { get; set; }

        public NewCurrencySection NewCurrencySection { get; set; }

        public CO2Section CO2Section { get; set; }

        public GeneralSection GeneralSection { get; set; }

        public MeterConfiguration(uint supplierId)
        {
            this.SupplierId = supplierId;
            // Pack writes this byte as the version. It is 0 for every instance, since nothing else
            // in the class assigns it.
            this.VersionNo = 0;
        }
     

        /// <summary>
        /// Writes the configuration at offset and returns the number of bytes written. The layout
        /// is 1 version byte, a 4-byte section mask and a 4-byte supplier id, then each present
        /// section in the fixed order below. Starting at offset 10 and ending at 60 returns 50. The
        /// caller must supply a buffer large enough for everything written.
        /// </summary>
        public static int Pack(byte[] buffer, int offset, MeterConfiguration config)
        {
            if (buffer == null)
                throw new System.ArgumentNullException("buffer");
            if (offset < 0 || offset > buffer.Length)
                throw new System.ArgumentOutOfRangeException("offset");

            // A configuration with no sections is refused before any byte is written, so the
            // buffer is left untouched.
            var flags = GetSectionFlags(config);
            if(flags == 0)
                throw new System.ArgumentNullException("aConfig","Meter Configuration must have atleast 1 Section");

            var origOffset = offset;

            // version
            buffer[offset++] = config.VersionNo;

            // flags
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, flags);

            //Supplier Id
            Spark.Extensions.BufferUtils.WriteUInt32(buffer, ref offset, config.SupplierId);

            // Sections are written in this fixed order, yet Unpack accepts any order. For that to
            // work, each packed section must begin with the type byte that Unpack reads itself
            // before calling UnpackSection.
            if (config.SupplierSection != null)
                config.SupplierSection.PackSection(buffer, ref offset);
            if (config.TariffSection != null)
                config.TariffSection.PackSection(buffer, ref offset);
            if (config.TouSpeicalDaySection != null)
                config.TouSpeicalDaySection.PackSection(buffer, ref offset);
            if (config.PriceSection != null)
                config.PriceSection.PackSection(buffer,ref offset);
            if (config.BillingSection != null)
                config.BillingSection.PackSection(buffer,ref offset);
            if(config.GasMeterSection!=null)
                config.GasMeterSection.PackSection(buffer,ref offset);
            if(config.PrepaymentSection !=null)
                config.PrepaymentSection.PackSection(buffer,ref offset);
            if(config.FcDaySection!=null)
                config.FcDaySection.PackSection(buffer,ref offset);
            if(config.NewCurrencySection !=null)
                config.NewCurrencySection.PackSection(buffer,ref offset);
            if(config.CO2Section!=null)
                config.CO2Section.PackSection(buffer,ref offset);
            if(config.GeneralSection!=null)
                config.GeneralSection.PackSection(buffer,ref offset);

            return offset - origOffset;
        }

     

        /// <summary>
        /// Reads a configuration starting at offset, returns the bytes consumed and hands back a
        /// new MeterConfiguration through config. The number of sections read equals the number of
        /// recognised bits set in the mask. The type byte in front of each section picks its class,
        /// so a mask of 0x41 means two sections arriving in either order.
        /// </summary>
        public static int Unpack(byte[] buffer, int offset, out MeterConfiguration config)
        {
            if (buffer == null)
                throw new System.ArgumentNullException("buffer");
            // Only negative offsets are rejected here. An offset at or past the end of buffer
            // fails on the first byte read with IndexOutOfRangeException.
            if (offset < 0)
                throw new System.ArgumentOutOfRangeException("offset");

            var origOffset = offset;

            // The version byte is consumed to keep the offset aligned; the new object still has
            // VersionNo 0 from its constructor.
            var version = buffer[offset++];
            var flags = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
            var supplierId = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);

            // The supplier id has to be read first because the only constructor takes it.
            config = new MeterConfiguration(supplierId);

            // The list serves only as a count of sections to read; mask bits above 0x400 add
            // nothing to it.
            var sectionIds = GetSectionFlags(flags);

            // sections can be in any order
            for(int i=0;i< sectionIds.Length; ++i)
            {
                // Each section starts with its type byte. A repeated type replaces the earlier
                // section object, and an unknown type throws InterpretationException.
                var sectionId = buffer[offset++];

                switch ((ZbMeterconfigSectionType)sectionId)
                {
                    case ZbMeterconfigSectionType.SupplierSection:
                        config.SupplierSection = new SupplierSection();
                        config.SupplierSection.UnpackSection(buffer, ref offset);
                        break;

                    case ZbMeterconfigSectionType.TariffSection:
                        config.TariffSection = new TariffSection();
                        config.TariffSection.UnpackSection(buffer, ref offset);
                        break;

                    case ZbMeterconfigSectionType.TouSpecialDaySection:
                        config.TouSpeicalDaySection = new TouSpecialDaySection();
                        config.TouSpeicalDaySection.UnpackSection(buffer, ref offset);
                        break;
                    case ZbMeterconfigSectionType.PriceSection:
                        config.PriceSection = new PriceSection();
                        config.PriceSection.UnpackSection(buffer, ref offset);
                        break;
                    case ZbMeterconfigSectionType.BillingSection:
                        config.BillingSection = new BillingSection();
                        config.BillingSection.UnpackSection(buffer, ref offset);
                        break;
                    case ZbMeterconfigSectionType.GasMeterCvCfSection:
                        config.GasMeterSection = new GasMeterSection();
                        config.GasMeterSection.UnpackSection(buffer,ref offset);
                        break;
                    case ZbMeterconfigSectionType.PrepaymentSection:
                        config.PrepaymentSection = new PrepaymentSection();
                        config.PrepaymentSection.UnpackSection(buffer,ref offset);
                        break;
                    case ZbMeterconfigSectionType.FCSpecialDaySection:
                        config.FcDaySection = new FCSpecialDaySection();
                        config.FcDaySection.UnpackSection(buffer,ref offset);
                        break;
                    case ZbMeterconfigSectionType.NewCurrencySection:
                        config.NewCurrencySection = new NewCurrencySection();
                        config.NewCurrencySection.UnpackSection(buffer,ref offset);
                        break;
                    case ZbMeterconfigSectionType.CO2Section:
                        config.CO2Section = new CO2Section();
                        config.CO2Section.UnpackSection(buffer,ref offset);
                        break;
                    case ZbMeterconfigSectionType.GeneralSection:
                        config.GeneralSection = new GeneralSection();
                        config.GeneralSection.UnpackSection(buffer,ref offset);
                        break;
                    default:
                        throw new InterpretationException(string.Format("Section Type {0} not supported",sectionId));
                }
            }

            return offset - origOffset;
        }

        /// <summary>
        /// Builds the 32-bit mask by setting bit 1 &lt;&lt; SectionType for each non-null section,
        /// and returns 0 when none is set, which Pack rejects. The uint overload counts only bits
        /// 0x1 through 0x400, so each SectionType must fall on one of bits 0 to 10 for Unpack's
        /// count to include it.
        /// </summary>
        private static uint GetSectionFlags(MeterConfiguration config)
        {
            uint sections = 0;

            if (config.SupplierSection != null )
                sections |= (uint)(1 << (byte)config.SupplierSection.SectionType);
            if (config.TariffSection != null )
                sections |= (uint)(1 << (byte)config.TariffSection.SectionType);
            if (config.TouSpeicalDaySection != null )
                sections |= (uint)(1 << (byte)config.TouSpeicalDaySection.SectionType);
            if (config.PriceSection != null)
                sections |= (uint)(1 << (byte)config.PriceSection.SectionType);
            if (config.BillingSection != null)
                sections |= (uint)(1 << (byte)config.BillingSection.SectionType);
            if(config.GasMeterSection!=null)
                sections |= (uint)(1 << (byte) config.GasMeterSection.SectionType);
            if(config.PrepaymentSection !=null)
                sections |= (uint)(1 << (byte) config.PrepaymentSection.SectionType);
            if(config.FcDaySection!=null)
                sections |= (uint)(1 << (byte) config.FcDaySection.SectionType);
            if(config.NewCurrencySection !=null)
                sections |= (uint)(1 << (byte) config.NewCurrencySection.SectionType);
            if(config.CO2Section!=null)
                sections |= (uint)(1 << (byte) config.CO2Section.SectionType);
            if(config.GeneralSection!=null)
                sections |= (uint)(1 << (byte) config.GeneralSection.SectionType);

            return sections;
        }

        /// <summary>
        /// Maps each of the lowest eleven mask bits to a section type in ascending order, from 0x1
        /// for the supplier section up to 0x400 for the general section. For example, 0x41 yields
        /// SupplierSection and PrepaymentSection.
        /// </summary>
        private static ZbMeterconfigSectionType[] GetSectionFlags(uint flags)
        {
            var sections = new System.Collections.Generic.List<ZbMeterconfigSectionType>();
            if ((flags & 0x1) == 0x1)
                sections.Add(ZbMeterconfigSectionType.SupplierSection);
            if ((flags & 0x2) == 0x2)
                sections.Add(ZbMeterconfigSectionType.TariffSection);
            if ((flags & 0x4) == 0x4)
                sections.Add(ZbMeterconfigSectionType.TouSpecialDaySection);
            if ((flags & 0x8) == 0x8)
                sections.Add(ZbMeterconfigSectionType.PriceSection);
            if ((flags & 0x10) == 0x10)
                sections.Add(ZbMeterconfigSectionType.BillingSection);
            if((flags & 0x20) == 0x20)
                sections.Add(ZbMeterconfigSectionType.GasMeterCvCfSection);
            if((flags & 0x40) == 0x40)
                sections.Add(ZbMeterconfigSectionType.PrepaymentSection);
            if((flags & 0x80) == 0x80)
                sections.Add(ZbMeterconfigSectionType.FCSpecialDaySection);
            if((flags & 0x100) == 0x100)
                sections.Add(ZbMeterconfigSectionType.NewCurrencySection);
            if((flags & 0x200) == 0x200)
                sections.Add(ZbMeterconfigSectionType.CO2Section);
            if((flags&0x400) == 0x400)
                sections.Add(ZbMeterconfigSectionType.GeneralSection);

            return sections.ToArray();
        }

      
    }


    /// <summary>
    /// Date format follows option 1 of GB CAMM clause 3.1.2
    /// </summary>
    public class DateInfo
    {
    
        /// <summary>
        /// 16 bit Year value in accordance with [ISO/IEC 786 7-1]
        /// </summary>
        public ushort Year { get; set; }

        /// <summary>
        /// 8 bit month value in accordance with [ISO/IEC 786 7-1]
        /// </summary>
        public byte Month { get; set; }

        /// <summary>
        /// 8 bit day value in accordance with [ISO/IEC 7867-1]
        /// </summary>
        public byte Day { get; set; }

      
    }

    /// <summary>
    /// Time format follows option 3 of GB CAMM clause 3.1.4
    /// </summary>
    public class TimeInfo
    {
        /// <summary>
        ///  8 bit integer number from 0 to 23
        /// </summary>
        public byte Hour { get; set; }

        /// <summary>
        ///  8 bit integer number from 0 to 59
        /// </summary>
        public byte Minute { get; set; }

        /// <summary>
        /// 8 bit integer number from 0 to 59
        /// </summary>
        public byte Second { get; set; }
    }

    /// <summary>
    /// Represents a CAMM Season format.
    /// </summary>
    public class Season
    {
        /// <summary>
        /// Month/day of start of season
        /// </summary>
        public DateInfo StartDate { get; set; }

        /// <summary>
        /// Index in week
        /// </summary>
        public byte WeekId { get; set; }
    }

    /// <summary>
    /// Represents a CAMM week format.
    /// </summary>
    public class Week
    {
        /// <summary>
        /// Week format Id
        /// </summary>
        public byte WeekId { get; set; }

        /// <summary>
        /// Monday Day Format Id
        /// </summary>
        public byte MondayId { get; set; }

        /// <summary>
        /// Tuesday Day Format Id
        /// </summary>
        public byte TuesdayId { get; set; }

        /// <summary>
        /// Wednesday Day Format Id
        /// </summary>
        public byte WednesdayId { get; set; }

        /// <summary>
        /// Thursday Day Format Id
        /// </summary>
        public byte ThursdayId { get; set; }

        /// <summary>
        /// Friday Day Format Id
        /// </summary>
        public byte FridayId { get; set; }

        /// <summary>
        /// Saturday Day Format Id
        /// </summary>
        public byte SaturdayId { get; set; }

        /// <summary>
        /// Sunday Day Format Id
        /// </summary>
        public byte SundayId { get; set; }
    }

    /// <summary>
    /// Represents a CAMM Day Switch
    /// </summary>
    public class TouSwitch
    {
        /// <summary>
        /// Start time of day switch
        /// </summary>
        public TimeInfo StartTime { get; set; }

        /// <summary>
        /// TariffId for change of day switch
        /// </summary>
        public byte ImportTierIndex { get; set; }

        public byte ExportTierIndex { get; set; }

        /// <summary>
        /// Enable aux switch 1
        /// </summary>
        public bool EnableAuxSwitch1 { get; set; }

        /// <summary>
        /// Enable aux switch 2
        /// </summary>
        public bool EnableAuxSwitch2 { get; set; }
    }

    /// <summary>
    /// Represents a CAMM Day Format
    /// </summary>
    public class TouDay
    {
        /// <summary>
        /// 8 bit value representing day id 
        /// </summary>
        public byte DayId { get; set; }

        /// <summary>    
        /// A 'Day' shall consist of a 1 to 30 'Day-Switches' 
        /// </summary>
        public TouSwitch[] TouSwitches { get; set; }
    }

    /// <summary>
    /// Represents a CAMM Special Day.
    /// </summary>
    public class SpecialDay
    {
        /// <summary>
        /// date represents the the point in time when the Special Day commences
        /// </summary>
        public DateInfo Date { get; set; }

        /// <summary>
        /// DayId represents the DayFormat to be applied from the time given in Data element
        /// </summary>
        public byte DayId { get; set; }
    }

    /// <summary>
    /// Represents MeterReporting Duration
    /// </summary>
    public class DurationInfo
    {
        /// <summary>
        /// Start time of duration.
        /// </summary>
        public System.DateTime StartTime { get; set; }

        /// <summary>
        /// duration period in minutes.
        /// </summary>
        public ushort Duration { get; set; }

        /// <summary>
        /// duration mode
        /// </summary>
        public ZbDurationMode Mode { get; set; }
    }

    /// <summary>
    /// Day switch used by FcDaysInformation. StartTime is packed as minutes since midnight, which
    /// keeps hour and minute but not Second, and EnableFc is packed as a byte of 1 or 0.
    /// </summary>
    public class FcSwitch
    {
        public TimeInfo StartTime { get; set; }
        public bool EnableFc { get; set; }
    }

    /// <summary>
    /// Day format used by FcDaysInformation; its DayId and the length of FcSwitches are each packed
    /// as one byte.
    /// </summary>
    public class FcDay
    {
        /// <summary>
        /// 8 bit value representing day id 
        /// </summary>
        public byte DayId { get; set; }

        /// <summary>    
        /// A 'Day' shall consist of a 1 to 30 'Day-Switches' 
        /// </summary>
        public FcSwitch[] FcSwitches { get; set; }
    }
}
