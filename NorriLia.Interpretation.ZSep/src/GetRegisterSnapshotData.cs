/*
 * Builds the request payload for the 'Get Register Snapshot' command and parses the matching
 * response into a RegisterSnapshot object. The response is parsed in three stages: a fixed header
 * of status, snapshot type and snapshot Id; then, only on success, an encoding byte that must be
 * zero; then a run of tagged sections until the end of the array. Each section starts with a type
 * byte, and its body is read by a matching case in UnpackResponse or by one of the private
 * helpers, which all move a shared offset forward by reference. The rate-register helpers differ
 * only in whether they read element and energy identifiers and whether register values are 48-bit
 * or 32-bit wide.
 */
namespace NorriLia.Interpretation.ZSep
{
    using System;
    using System.Collections.Generic;
    using NorriLia.Interpretation;
    using NorriLia.Interpretation.ZSep;
    using Spark.Extensions;

    /// <summary>
    /// Stateless helper class: every method works only on the buffer and offset it is given, so
    /// calls from different threads do not share data.
    /// </summary>
    public static class GetRegisterSnapshotData
    {
        /// <summary>Creates the dedicated payload data for the 'Get Register Snapshot' command</summary>
        /// <param name="buffer">Buffer that receives the data</param>
        /// <param name="offset">Offset where data buffer starts</param>
        /// <param name="snapshotType">Requested snapshot type</param>
        /// <param name="snapshotId">Optional unique Id to identify the snapshot</param>
        /// <returns>Total bytes inserted into buffer</returns>
        public static int PackRequest(
            byte[] buffer,
            int offset,
            ZbRegisterSnapshotType snapshotType,
            uint snapshotId)
        {
            // Checks the buffer and the start offset before any write; a failed check throws
            // ArgumentException naming "buffer".
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new System.ArgumentException(
                    string.Format(
                    "Null or Invalid input Argument : {0}",
                    "buffer"));
            }

            // Kept so the method can return the number of bytes written as a difference, without
            // counting each write.
            int originalOffset = offset;

            // Byte 1 - Snapshot Type
            buffer[offset++] = (byte)snapshotType;

            // Bytes 2 to 5 -SnapshotId, optional
            BufferUtils.WriteUInt32(buffer, ref offset, snapshotId);

            // The snapshot Id is always written, even when the caller has no Id to send, so the
            // payload length is fixed. A uint takes four bytes, so a call with offset 10 ends at
            // offset 15 and returns 5.
            return offset - originalOffset;
        }

        /// <summary>
        /// Unpacks the 'Get Register Snapshot' response payload into its sections
        /// </summary>
        /// <param name="buffer">Byte array containing the message payload</param>
        /// <param name="offset">Offset within the array where response data starts</param>
        /// <param name="registerSnapshot">Unpacked register snapshot response containing the 
        /// register values of each received section</param>
        /// <returns>Length of response bytes</returns>
        public static int UnpackResponse(byte[] buffer, int offset, out RegisterSnapshot registerSnapshot)
        {
            // Unlike PackRequest, this check also gets the array length, because the section loop
            // below runs up to the end of the array.
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new System.ArgumentException(
                    string.Format(
                    "Null or Invalid input Argument : {0}",
                    "buffer"));
            }

            // The out parameter is assigned before any check that can fail, so the caller's
            // variable already holds a new snapshot when parsing starts.
            int originalOffset = offset;
            registerSnapshot = new RegisterSnapshot();
            // Fixed header: one status byte, one snapshot type byte, then the 32-bit snapshot Id.
            // All three are read whatever the status is.
            registerSnapshot.Status = (ZbRegisterSnapshotStatus)buffer[offset++];
            registerSnapshot.SnapshotType = (ZbRegisterSnapshotType)buffer[offset++];
            registerSnapshot.SnapshotId = BufferUtils.ReadUInt32(buffer, ref offset);

            // A failed or refused snapshot carries only the header. The method returns its length,
            // and all section fields keep their default values.
            if (registerSnapshot.Status != ZbRegisterSnapshotStatus.Success)
            {
                return offset - originalOffset;
            }

            // Only encoding type 0x00 is understood. Any other value stops parsing with an
            // InterpretationException that shows the value as two hex digits, for example "Invalid
            // EncodingType value: 0x01".
            registerSnapshot.EncodingType = buffer[offset++];
            if (registerSnapshot.EncodingType != 0x00)
            {
                throw new InterpretationException(
                    string.Format(
                    "Invalid EncodingType value: 0x{0:X2}",
                    registerSnapshot.EncodingType),
                    null);
            }

            ZbRegisterSnapshotSectionType sectionType = ZbRegisterSnapshotSectionType.BasicInformation;
            // Sections run to the end of the array, not to a length taken from the payload, so the
            // buffer must end exactly where the response ends. The loop only checks that a type
            // byte is left; a section body is then read without checking its length.
            while (offset < buffer.Length)
            {
                // Type byte of the next section. The section bodies carry no length field, so an
                // unknown type cannot be skipped and falls through to the default case.
                sectionType = (ZbRegisterSnapshotSectionType)buffer[offset++];
                switch (sectionType)
                {
                    // Snapshot time and last billing time are read in ZsepUtils' UTC time format.
                    // They are followed by a cause byte and a short string for the site Id.
                    case ZbRegisterSnapshotSectionType.BasicInformation:
                        registerSnapshot.SnapshotTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
                        registerSnapshot.LastBillingTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
                        registerSnapshot.Cause = (ZbRegisterSnapshotCause)buffer[offset++];
                        registerSnapshot.SiteId = ZsepUtils.ReadShortString(buffer, ref offset);
                        break;
                    // Supplier Id (32-bit), meter number and program name as short strings, then
                    // one byte each for commodity type and meter type.
                    case ZbRegisterSnapshotSectionType.DeviceInformation:
                        registerSnapshot.SupplierId = Spark.Extensions.BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.MeterNo = ZsepUtils.ReadShortString(buffer, ref offset);
                        registerSnapshot.ProgramName = ZsepUtils.ReadShortString(buffer, ref offset);
                        registerSnapshot.CommodityType = (ZbCommodityType)buffer[offset++];
                        registerSnapshot.MeterType = (ZbMeterType)buffer[offset++];
                        break;
                    // The current tariff uses the same layout as the NewTariffInformation section:
                    // tariff type byte, 32-bit tariff Id, short string label, meter mode byte.
                    case ZbRegisterSnapshotSectionType.TariffInformation:
                        registerSnapshot.CurrentTariffInfo = new SnapshotTariffInformation();
                        registerSnapshot.CurrentTariffInfo.TariffType = (ZbTariffType)buffer[offset++];
                        registerSnapshot.CurrentTariffInfo.TariffId = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.CurrentTariffInfo.TariffLabel = ZsepUtils.ReadShortString(buffer, ref offset);
                        registerSnapshot.CurrentTariffInfo.MeterMode = (ZbMeterMode)buffer[offset++];
                        break;
                    // Import and export share one layout: a signed scaling byte and then two
                    // 48-bit values, 13 bytes after the type byte. If a section type appears
                    // twice, the later one overwrites the earlier one.
                    case ZbRegisterSnapshotSectionType.CumulativeRegistersElectricityImport:
                        registerSnapshot.ImportRegisterElectricity = GetElectricalCummulativeRegisters(buffer, ref offset);
                        break;
                    case ZbRegisterSnapshotSectionType.CumulativeRegistersElectricityExport:
                        registerSnapshot.ExportRegisterElectricity = GetElectricalCummulativeRegisters(buffer, ref offset);
                        break;
                    // Energy and volume each have their own signed scaling byte ahead of a 48-bit
                    // little-endian value, 14 bytes in all.
                    case ZbRegisterSnapshotSectionType.CumulativeRegistersGas:
                        registerSnapshot.HeatGasRegister = new HeatGasEnergyRegister();
                        registerSnapshot.HeatGasRegister.EnergyScalingFactor = (sbyte)buffer[offset++];
                        registerSnapshot.HeatGasRegister.ActiveEnergy = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerSnapshot.HeatGasRegister.VolumeScalingFactor = (sbyte)buffer[offset++];
                        registerSnapshot.HeatGasRegister.Volume = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        break;
                    // The Block, TOU and Hybrid import cases all write to ImportRateRegisters, and
                    // the three export cases all write to ExportRateRegisters. If more than one
                    // scheme is present, the last section read wins, and its ChargingScheme shows
                    // which scheme that was.
                    case ZbRegisterSnapshotSectionType.RateRegisterInformationBlockTariffImport:
                        registerSnapshot.ImportRateRegisters = GetRateRegistersInformation(buffer, ref offset, ZbChargingSchemeType.Block);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterInformationBlockTariffExport:
                        registerSnapshot.ExportRateRegisters = GetRateRegistersInformation(buffer, ref offset, ZbChargingSchemeType.Block);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterInformationTOUTariffImport:
                        registerSnapshot.ImportRateRegisters = GetRateRegistersInformation(buffer, ref offset, ZbChargingSchemeType.TOU);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterInformationTOUTariffExport:
                        registerSnapshot.ExportRateRegisters = GetRateRegistersInformation(buffer, ref offset, ZbChargingSchemeType.TOU);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterInformationHybrIdTariffImport:
                        registerSnapshot.ImportRateRegisters = GetRateRegistersInformation(buffer, ref offset, ZbChargingSchemeType.Hybrid);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterInformationHybrIdTariffExport:
                        registerSnapshot.ExportRateRegisters = GetRateRegistersInformation(buffer, ref offset, ZbChargingSchemeType.Hybrid);
                        break;
                    // Import and export maximum demand each hold one time stamp, a signed scaling
                    // byte and a 32-bit value.
                    case ZbRegisterSnapshotSectionType.MaximumDemandInformationImport:
                        registerSnapshot.ImportMaximumDemand = GetMaximumDemandRegisters(buffer, ref offset);
                        break;
                    case ZbRegisterSnapshotSectionType.MaximumDemandInformationExport:
                        registerSnapshot.ExportMaximumDemand = GetMaximumDemandRegisters(buffer, ref offset);
                        break;
                    // Each 32-bit value follows its own trailing digit byte. The calorific value
                    // also has a unit byte after it, which gives 1 + 4 + 1 + 1 + 4 = 11 bytes.
                    case ZbRegisterSnapshotSectionType.GasParameters:
                        registerSnapshot.GasParameter = new GasParameter();
                        registerSnapshot.GasParameter.CalorificValueTrailingDigit = buffer[offset++];
                        registerSnapshot.GasParameter.CalorificValue = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.GasParameter.CalorificValueUnit = (ZbCalorificValueUnit)buffer[offset++];
                        registerSnapshot.GasParameter.ConversionFactorTrailingDigit = buffer[offset++];
                        registerSnapshot.GasParameter.ConversionFactor = BufferUtils.ReadUInt32(buffer, ref offset);
                        break;
                    // Currency code (16-bit), trailing digit byte, signed 32-bit account balance,
                    // 48-bit total vend, then three 32-bit amounts, 25 bytes in all. The balance
                    // is the only signed field, so it alone can come back negative.
                    case ZbRegisterSnapshotSectionType.PrepaymentInformation:
                        registerSnapshot.PrepayInformation = new PrepaymentInformation();
                        registerSnapshot.PrepayInformation.CurrencyCode = (ZbCurrencyCode)BufferUtils.ReadUInt16(buffer, ref offset);
                        registerSnapshot.PrepayInformation.AccountTrailingDigit = buffer[offset++];
                        registerSnapshot.PrepayInformation.AccountBalance = BufferUtils.ReadInt32(buffer, ref offset);
                        registerSnapshot.PrepayInformation.TotalVendAdded = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerSnapshot.PrepayInformation.CostOfConsumptionSinceLastBilling = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.PrepayInformation.StandingChargeSinceLastBilling = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.PrepayInformation.OutstandingDebt = BufferUtils.ReadUInt32(buffer, ref offset);
                        break;
                    // Same share-and-overwrite rule as the rate register information cases, but
                    // values are 32-bit, read by GetRateRegistersAdvanced.
                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancedBlockTariffImport:
                        registerSnapshot.ImportAdvancedRateRegisters = GetRateRegistersAdvanced(buffer, ref offset, ZbChargingSchemeType.Block);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancedBlockTariffExport:
                        registerSnapshot.ExportAdvancedRateRegisters = GetRateRegistersAdvanced(buffer, ref offset, ZbChargingSchemeType.Block);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancedTOUTariffImport:
                        registerSnapshot.ImportAdvancedRateRegisters = GetRateRegistersAdvanced(buffer, ref offset, ZbChargingSchemeType.TOU);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancedTOUTariffExport:
                        registerSnapshot.ExportAdvancedRateRegisters = GetRateRegistersAdvanced(buffer, ref offset, ZbChargingSchemeType.TOU);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancedHybrIdTariffImport:
                        registerSnapshot.ImportAdvancedRateRegisters = GetRateRegistersAdvanced(buffer, ref offset, ZbChargingSchemeType.Hybrid);
                        break;
                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancedHybrIdTariffExport:
                        registerSnapshot.ExportAdvancedRateRegisters = GetRateRegistersAdvanced(buffer, ref offset, ZbChargingSchemeType.Hybrid);
                        break;
                    // A second tariff block with the same layout as the current tariff, stored
                    // separately so that both can be present at once.
                    case ZbRegisterSnapshotSectionType.NewTariffInformation:
                        registerSnapshot.NewTariffInfo = new SnapshotTariffInformation();
                        registerSnapshot.NewTariffInfo.TariffType = (ZbTariffType)buffer[offset++];
                        registerSnapshot.NewTariffInfo.TariffId = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.NewTariffInfo.TariffLabel = ZsepUtils.ReadShortString(buffer, ref offset);
                        registerSnapshot.NewTariffInfo.MeterMode = (ZbMeterMode)buffer[offset++];
                        break;
                    // Four 32-bit values, 16 bytes after the type byte.
                    case ZbRegisterSnapshotSectionType.DebtAccountInformation:
                        registerSnapshot.DebtAccount = new DebtAccountInformation();
                        registerSnapshot.DebtAccount.AccumulatedDebt = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.DebtAccount.Debt1 = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.DebtAccount.Debt2 = BufferUtils.ReadUInt32(buffer, ref offset);
                        registerSnapshot.DebtAccount.Debt3 = BufferUtils.ReadUInt32(buffer, ref offset);
                        break;
                    case ZbRegisterSnapshotSectionType.CumulativeEnergyRegister:
                        // This section may repeat, so entries are gathered in a list that is
                        // created on first use. It stays null if the section never occurs.
                        if (registerSnapshot.CumulativeEnergyRegister == null)
                        {
                            registerSnapshot.CumulativeEnergyRegister = new List<CumulativeEnergyRegisterInformation>();
                        }
                        registerSnapshot.CumulativeEnergyRegister.Add(GetCummulativeEnergyRegisters(buffer, ref offset));
                        break;

                    // The Block, TOU and Hybrid cases append to one shared list. Each entry
                    // records its own ChargingScheme, which also decides how its registers were
                    // laid out.
                    case ZbRegisterSnapshotSectionType.RateRegistersBlockTariff:
                        if (registerSnapshot.RateRegistersTariff == null)
                        {
                            registerSnapshot.RateRegistersTariff = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.RateRegistersTariff.Add(GetRateRegistersTariff(buffer, ref offset, ZbChargingSchemeType.Block));
                        break;

                    case ZbRegisterSnapshotSectionType.RateRegistersTOUTariff:
                        if (registerSnapshot.RateRegistersTariff == null)
                        {
                            registerSnapshot.RateRegistersTariff = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.RateRegistersTariff.Add(GetRateRegistersTariff(buffer, ref offset, ZbChargingSchemeType.TOU));
                        break;

                    case ZbRegisterSnapshotSectionType.RateRegistersHybridTariff:
                        if (registerSnapshot.RateRegistersTariff == null)
                        {
                            registerSnapshot.RateRegistersTariff = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.RateRegistersTariff.Add(GetRateRegistersTariff(buffer, ref offset, ZbChargingSchemeType.Hybrid));
                        break;

                    // Same list rule as RateRegistersTariff, but values are 32-bit, read by
                    // GetRateRegisterAdvancesTariff.
                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancesBlockTariff:
                        if (registerSnapshot.RateRegisterAdvancesTariff == null)
                        {
                            registerSnapshot.RateRegisterAdvancesTariff = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.RateRegisterAdvancesTariff.Add(GetRateRegisterAdvancesTariff(buffer, ref offset, ZbChargingSchemeType.Block));
                        break;

                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancesTOUTariff:
                        if (registerSnapshot.RateRegisterAdvancesTariff == null)
                        {
                            registerSnapshot.RateRegisterAdvancesTariff = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.RateRegisterAdvancesTariff.Add(GetRateRegisterAdvancesTariff(buffer, ref offset, ZbChargingSchemeType.TOU));
                        break;

                    case ZbRegisterSnapshotSectionType.RateRegisterAdvancesHybridTariff:
                        if (registerSnapshot.RateRegisterAdvancesTariff == null)
                        {
                            registerSnapshot.RateRegisterAdvancesTariff = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.RateRegisterAdvancesTariff.Add(GetRateRegisterAdvancesTariff(buffer, ref offset, ZbChargingSchemeType.Hybrid));
                        break;

                    // Measurement unit type byte, signed scaling byte, 48-bit register value, then
                    // the serial number as a short string.
                    case ZbRegisterSnapshotSectionType.MeasurementUnitInformation:
                        registerSnapshot.MeasurementDevice = new MeasurementUnitInfo();
                        registerSnapshot.MeasurementDevice.MeasurementUnitType = (ZbMeasurementUnitType)buffer[offset++];
                        registerSnapshot.MeasurementDevice.EnergyScalingFactor = BufferUtils.ReadInt8(buffer, ref offset);
                        registerSnapshot.MeasurementDevice.RegisterValue = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerSnapshot.MeasurementDevice.MeasurementUnitSerialNo = ZsepUtils.ReadShortString(buffer, ref offset);
                        break;
                    // Tier registers are parsed like a Block or TOU rate register section: one
                    // count byte and a single group of 48-bit values, with ChargingScheme set to
                    // None.
                    case ZbRegisterSnapshotSectionType.TierRegisters:
                        if (registerSnapshot.TierRegisters == null)
                        {
                            registerSnapshot.TierRegisters = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.TierRegisters.Add(GetRateRegistersTariff(buffer, ref offset, ZbChargingSchemeType.None));
                        break;
                    // 32-bit counterpart of TierRegisters, with the same single-group layout and a
                    // None scheme.
                    case ZbRegisterSnapshotSectionType.TierRegisterAdvances:
                        if (registerSnapshot.TierRegisterAdvances == null)
                        {
                            registerSnapshot.TierRegisterAdvances = new List<RateRegisterSnapshotsInformation>();
                        }
                        registerSnapshot.TierRegisterAdvances.Add(GetRateRegisterAdvancesTariff(buffer, ref offset, ZbChargingSchemeType.None));
                        break;
                    // A 48-bit total followed by a 32-bit amount, 10 bytes after the type byte.
                    case ZbRegisterSnapshotSectionType.ExportCreditInformation:
                        registerSnapshot.ExportCredit = new ExportCreditInformation();
                        registerSnapshot.ExportCredit.TotalCreditAddedduetoExport = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        registerSnapshot.ExportCredit.AmountCreditedduetoExport = BufferUtils.ReadUInt32(buffer, ref offset);
                        break;

                    // Any section type without a case ends the whole parse with an
                    // InterpretationException. Sections before it have already been stored on the
                    // snapshot object.
                    default:
                        throw new InterpretationException(
                            string.Format(
                            "RegisterSnapshotSectionType {0} not supported",
                            sectionType.ToString()),
                            null);
                }
            }

            // On success the loop has consumed everything to the end of the array, so this equals
            // buffer.Length minus the starting offset.
            return offset - originalOffset;
        }

        /// <summary>
        /// Reads 48-bit little-endian register values into a list of RateRegister groups. The
        /// layout depends on the charging scheme, and each value is widened to UInt64.
        /// </summary>
        private static List<RateRegister> GetUInt48RateRegisters(byte[] buffer, ref int offset, ZbChargingSchemeType? chargingScheme)
        {
            List<RateRegister> rateRegister = new List<RateRegister>();
            // A scheme outside the four handled cases, including null, matches no case. The method
            // then returns an empty list and leaves the offset unchanged.
            switch (chargingScheme)
            {
                case ZbChargingSchemeType.Block:
                case ZbChargingSchemeType.TOU:
                case ZbChargingSchemeType.None:
                    // Block, TOU and None use one group: a count byte and then that many 6-byte
                    // values. For example, count 3 takes 1 + 18 = 19 bytes, and count 0 gives one
                    // group with an empty Values array.
                    RateRegister rate = new RateRegister();
                    rate.RegisterCount = buffer[offset++];
                    rate.Values = new UInt64[rate.RegisterCount];
                    for (int j = 0; j < rate.Values.Length; j++)
                    {
                        rate.Values[j] = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                    }
                    rateRegister.Add(rate);
                    break;
                case ZbChargingSchemeType.Hybrid:
                    // Hybrid adds an outer count byte for the number of groups, and each group has
                    // its own count byte. For example, 02, 01, v, 02, v, v gives two groups
                    // holding one and two values and takes 1 + 1 + 6 + 1 + 12 = 21 bytes.
                    int count = buffer[offset++];
                    for (int i = 0; i < count; i++)
                    {
                        rate = new RateRegister();
                        rate.RegisterCount = buffer[offset++];
                        rate.Values = new UInt64[rate.RegisterCount];
                        for (int j = 0; j < rate.Values.Length; j++)
                        {
                            rate.Values[j] = BufferUtils.ReadUInt48_LE(buffer, ref offset);
                        }
                        rateRegister.Add(rate);
                    }
                    break;
            }
            return rateRegister;
        }

        /// <summary>
        /// Same group layout as GetUInt48RateRegisters, but each value is 4 bytes, read
        /// little-endian and stored in the same UInt64 array type. For example, a Block count of 3
        /// takes 1 + 12 = 13 bytes.
        /// </summary>
        private static List<RateRegister> GetUInt32RateRegisters(byte[] buffer, ref int offset, ZbChargingSchemeType? chargingScheme)
        {
            List<RateRegister> rateRegister = new List<RateRegister>();
            switch (chargingScheme)
            {
                case ZbChargingSchemeType.Block:
                case ZbChargingSchemeType.TOU:
                case ZbChargingSchemeType.None:
                    RateRegister rate = new RateRegister();
                    rate.RegisterCount = buffer[offset++];
                    rate.Values = new UInt64[rate.RegisterCount];
                    for (int j = 0; j < rate.Values.Length; j++)
                    {
                        rate.Values[j] = BufferUtils.ReadUInt32_LE(buffer, ref offset);
                    }
                    rateRegister.Add(rate);
                    break;
                case ZbChargingSchemeType.Hybrid:
                    // Hybrid layout again: an outer group count, then a count byte and 4-byte
                    // values for each group.
                    int count = buffer[offset++];
                    for (int i = 0; i < count; i++)
                    {
                        rate = new RateRegister();
                        rate.RegisterCount = buffer[offset++];
                        rate.Values = new UInt64[rate.RegisterCount];
                        for (int j = 0; j < rate.Values.Length; j++)
                        {
                            rate.Values[j] = BufferUtils.ReadUInt32_LE(buffer, ref offset);
                        }
                        rateRegister.Add(rate);
                    }
                    break;
            }
            return rateRegister;
        }

        /// <summary>
        /// Element identifier byte, energy identifier byte and signed scaling byte, then 32-bit
        /// registers. Used for the rate register advances sections and, with scheme None, for tier
        /// register advances.
        /// </summary>
        private static RateRegisterSnapshotsInformation GetRateRegisterAdvancesTariff(byte[] buffer, ref int offset, ZbChargingSchemeType chargingScheme)
        {
            RateRegisterSnapshotsInformation rateRegister = new RateRegisterSnapshotsInformation();
            rateRegister.ChargingScheme = chargingScheme;
            rateRegister.ElementIdentifier = (ZbElementIdentifier)buffer[offset++];
            rateRegister.EnergyIdentifier = (ZbEnergyIdentifier)buffer[offset++];
            // The cast reads the byte as a two's-complement value, so 0xFD becomes -3 and 0x02
            // stays 2. The same cast is used for every scaling factor in this class.
            rateRegister.ScalingFactor = (sbyte)buffer[offset++];
            rateRegister.Registers = GetUInt32RateRegisters(buffer, ref offset, rateRegister.ChargingScheme).ToArray();
            return rateRegister;
        }

        /// <summary>
        /// Only a scaling byte comes before the 32-bit registers, with no identifiers. The result
        /// is stored on the Import or Export advanced rate register fields.
        /// </summary>
        private static RateRegisterSnapshots GetRateRegistersAdvanced(byte[] buffer, ref int offset, ZbChargingSchemeType chargingScheme)
        {
            RateRegisterSnapshots rateRegister = new RateRegisterSnapshots();
            rateRegister.ChargingScheme = chargingScheme;
            rateRegister.ScalingFactor = (sbyte)buffer[offset++];
            rateRegister.Registers = GetUInt32RateRegisters(buffer, ref offset, rateRegister.ChargingScheme).ToArray();
            return rateRegister;
        }

        /// <summary>
        /// Same header as GetRateRegisterAdvancesTariff, but the registers are 48-bit. Used for the
        /// RateRegisters sections and, with scheme None, for tier registers.
        /// </summary>
        private static RateRegisterSnapshotsInformation GetRateRegistersTariff(byte[] buffer, ref int offset, ZbChargingSchemeType chargingScheme)
        {
            RateRegisterSnapshotsInformation rateRegister = new RateRegisterSnapshotsInformation();
            rateRegister.ChargingScheme = chargingScheme;
            rateRegister.ElementIdentifier = (ZbElementIdentifier)buffer[offset++];
            rateRegister.EnergyIdentifier = (ZbEnergyIdentifier)buffer[offset++];
            rateRegister.ScalingFactor = (sbyte)buffer[offset++];
            rateRegister.Registers = GetUInt48RateRegisters(buffer, ref offset, rateRegister.ChargingScheme).ToArray();
            return rateRegister;
        }

        /// <summary>
        /// A scaling byte followed by 48-bit registers, with no identifiers. This is the 48-bit
        /// counterpart of GetRateRegistersAdvanced.
        /// </summary>
        private static RateRegisterSnapshots GetRateRegistersInformation(byte[] buffer, ref int offset, ZbChargingSchemeType chargingScheme)
        {
            RateRegisterSnapshots rateRegister = new RateRegisterSnapshots();
            rateRegister.ChargingScheme = chargingScheme;
            rateRegister.ScalingFactor = (sbyte)buffer[offset++];
            rateRegister.Registers = GetUInt48RateRegisters(buffer, ref offset, rateRegister.ChargingScheme).ToArray();
            return rateRegister;
        }

        /// <summary>
        /// Reads one fixed 9-byte entry: element identifier, energy identifier, signed scaling byte
        /// and a 48-bit value. The caller appends it to the CumulativeEnergyRegister list.
        /// </summary>
        private static CumulativeEnergyRegisterInformation GetCummulativeEnergyRegisters(byte[] buffer, ref int offset)
        {
            CumulativeEnergyRegisterInformation cumulativeEnergyInfo = new CumulativeEnergyRegisterInformation();
            cumulativeEnergyInfo.ElementIdentifier = (ZbElementIdentifier)buffer[offset++];
            cumulativeEnergyInfo.EnergyIdentifier = (ZbEnergyIdentifier)buffer[offset++];
            cumulativeEnergyInfo.EnergyScalingFactor = (sbyte)buffer[offset++];
            cumulativeEnergyInfo.RegisterValue = BufferUtils.ReadUInt48_LE(buffer, ref offset);

            return cumulativeEnergyInfo;
        }

        /// <summary>
        /// One signed scaling byte is shared by the active and reactive values that follow, each
        /// 48-bit, 13 bytes in total.
        /// </summary>
        private static ElectricalEnergyRegister GetElectricalCummulativeRegisters(byte[] buffer, ref int offset)
        {
            ElectricalEnergyRegister registers = new ElectricalEnergyRegister();
            registers.ScalingFactor = (sbyte)buffer[offset++];
            registers.ActiveEnergy = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            registers.ReactiveEnergy = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            return registers;
        }

        /// <summary>
        /// The time comes first and has ZsepUtils' UTC time width, then a signed scaling byte and a
        /// 32-bit demand value.
        /// </summary>
        private static MaximumDemand GetMaximumDemandRegisters(byte[] buffer, ref int offset)
        {
            MaximumDemand demandRegister = new MaximumDemand();
            demandRegister.Time = ZsepUtils.ReadUtcTime(buffer, ref offset);
            demandRegister.ScalingFactor = (sbyte)buffer[offset++];
            demandRegister.Value = BufferUtils.ReadUInt32(buffer, ref offset);
            return demandRegister;
        }
    }
}
