using System;
using System.Globalization;
using System.Text;
using static DLMS.DataStructure;

namespace DLMS.Interpretaion
{
    /// <summary>
    /// Turns decoded DLMS values into text, dates, scaler/unit and the power-quality DTOs. Values
    /// come as Cosem leaves them: numbers in host byte order, strings and date-times as sent.
    /// Profile columns are read in the order of the capture objects; the EN 50160 and PQ logger
    /// layouts follow the order of the DTO members and of the parameter enums.
    /// </summary>
    public class InterpretResponse
    {
        /// <summary>
        /// Columns per EN 50160 parameter in a reading entry, in EN50160ParamInfo's order.
        /// </summary>
        private const int EN50160_READING_COLUMNS = 11;

        /// <summary>
        /// Numbers as decimal text, octet strings and arrays as hex text (no separators),
        /// visible strings as text; null data gives an empty string.
        /// </summary>
        public string interpretVarValue(VARVALUE aValue)
        {
            // Each case reads its type's width from offset 0 with BitConverter, so the bytes must
            // already be in host order, as ReadRawValue leaves them.
            byte[] v = aValue.value;
            switch (aValue.valType)
            {
                case DLMSClassConstants.DT_BOOLEAN:
                    // Any nonzero first byte counts as true, giving "True"; zero gives "False".
                    return (v[0] != 0).ToString();
                case DLMSClassConstants.DT_DOUBLE_LONG:
                    return BitConverter.ToInt32(v, 0).ToString();
                case DLMSClassConstants.DT_DOUBLE_LONG_UNSIGNED:
                    return BitConverter.ToUInt32(v, 0).ToString();
                case DLMSClassConstants.DT_FLOATING_POINT:
                case DLMSClassConstants.DT_REAL32:
                    return BitConverter.ToSingle(v, 0).ToString(CultureInfo.InvariantCulture);
                case DLMSClassConstants.DT_REAL64:
                    return BitConverter.ToDouble(v, 0).ToString(CultureInfo.InvariantCulture);
                case DLMSClassConstants.DT_ASCII_STRING:
                    return Encoding.ASCII.GetString(v);
                case DLMSClassConstants.DT_INTEGER:
                    // Integer is signed 8-bit, so byte 0xFF gives "-1".
                    return ((sbyte)v[0]).ToString();
                case DLMSClassConstants.DT_BCD:
                case DLMSClassConstants.DT_UNSIGNED:
                case DLMSClassConstants.DT_ENUM:
                    // The first byte is printed as a plain decimal number, so a BCD byte is not
                    // split into its digits.
                    return v[0].ToString();
                case DLMSClassConstants.DT_LONG:
                    return BitConverter.ToInt16(v, 0).ToString();
                case DLMSClassConstants.DT_LONG_UNSIGNED:
                    return BitConverter.ToUInt16(v, 0).ToString();
                case DLMSClassConstants.DT_LONG64:
                    return BitConverter.ToInt64(v, 0).ToString();
                case DLMSClassConstants.DT_UNSIGNED_LONG64:
                    return BitConverter.ToUInt64(v, 0).ToString();
                case DLMSClassConstants.DT_ARRAY:
                case DLMSClassConstants.DT_STRUCTURE:
                case DLMSClassConstants.DT_BIT_STRING:
                case DLMSClassConstants.DT_OCTET_STRING:
                    // Bytes become uppercase two-digit hex, so {0x01, 0xAB} gives "01AB". Arrays
                    // and structures kept whole by ReadRawValue include their own tag and count
                    // bytes.
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in v)
                        sb.Append(b.ToString("X2"));
                    return sb.ToString();
                default:
                    return "";
            }
        }

        /// <summary>
        /// A 12-byte COSEM date-time (octet string), to the second. Null when it is not one or
        /// its date is not specified.
        /// </summary>
        public DateTime? InterpretDateTime(VARVALUE aValue)
        {
            byte[] v = aValue.value;
            // Layout: year in two bytes high first, month, day, day of week (v[4], skipped), hour,
            // minute, second. Bytes 8 to 11 (hundredths, deviation, status) are ignored.
            if (aValue.valType != DLMSClassConstants.DT_OCTET_STRING || v == null || v.Length < 12)
                return null;
            try
            {
                // Year 0x07,0xE8 gives 2024. Only an unspecified second (0xFF) becomes 0; a 0xFF
                // month, day, hour or minute, or year 0xFFFF, falls outside DateTime's ranges and
                // throws.
                return new DateTime((v[0] << 8) | v[1], v[2], v[3], v[5], v[6], v[7] == 0xFF ? 0 : v[7]);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Any out-of-range field ends in null rather than an exception reaching the
                // caller.
                return null;
            }
        }

        /// <summary>
        /// Seconds since 1970-01-01 held low byte first (a double-long-unsigned as Cosem stores
        /// it).
        /// </summary>
        public DateTime? ReadUNIXTime_LE(byte[] aValue)
        {
            if (aValue == null || aValue.Length < 4)
                return null;
            // BitConverter reads host order, which matches the low-byte-first storage on
            // little-endian hosts. No time zone is applied, so 86400 gives 1970-01-02 00:00:00.
            return new DateTime(1970, 1, 1).AddSeconds(BitConverter.ToUInt32(aValue, 0));
        }

        /// <summary>
        /// Scaler-unit structure {integer scaler, enum unit}.
        /// </summary>
        public byte InterpretRegisterUnit(VARVALUE aValue, ref sbyte aScaler, ref string aUnit)
        {
            byte[] v = aValue.value;
            // The value must be the whole encoded structure as ReadRawValue keeps it: v[0]
            // structure tag, v[1] two elements, v[2] integer tag, v[3] scaler, v[4] enum tag, v[5]
            // unit code. On a mismatch aScaler and aUnit are left unchanged.
            if (v == null || v.Length < 6 || v[0] != DLMSClassConstants.DT_STRUCTURE || v[1] != 2 ||
                v[2] != DLMSClassConstants.DT_INTEGER || v[4] != DLMSClassConstants.DT_ENUM)
                return (byte)Errors.DATA_ACCESS_ERR;
            // The scaler is signed: 0xFD gives -3, a factor of 10^-3.
            aScaler = (sbyte)v[3];
            aUnit = Utility.GetUnit(v[5]);
            return (byte)Errors.OK;
        }

        /// <summary>
        /// PQ fixed logger entries: aggregation time, Udin, then value and flag of each
        /// PQLoggerParameter in turn (as far as the columns go).
        /// </summary>
        public byte InterpretPQLoggerProfile(PROFILE aProfile, ref PQ_FixedLoggerMaster aLoggerMaster)
        {
            // One DTO per entry is appended to the caller's list, which is never cleared. An entry
            // with fewer than two columns returns DATA_ACCESS_ERR, and DTOs added before it stay
            // in the list.
            for (int entry = 0; entry < aProfile.numEntries; entry++)
            {
                VARVALUE[] values = aProfile.entries[entry].entryValues;
                if (values.Length < 2)
                    return (byte)Errors.DATA_ACCESS_ERR;

                PQ_FixedLoggerDTO logger = new PQ_FixedLoggerDTO();
                logger.aggregrationTime = ToDateTime(values[0]);
                // A non-numeric Udin becomes 0 through GetValueOrDefault.
                logger.udin = ToDouble(values[1]).GetValueOrDefault();
                int column = 2;
                foreach (PQLoggerParameter parameter in Enum.GetValues(typeof(PQLoggerParameter)))
                {
                    // Each parameter needs two columns. With 10 columns, columns 2 to 9 fill
                    // VoltageL1, VoltageL2, VoltageL3 and CurrentL1; all eight parameters need 18.
                    if (column + 2 > values.Length)
                        break;
                    PQLoggerParameterInfo info = new PQLoggerParameterInfo();
                    info.Paramvalue = ToDouble(values[column++]);
                    // A non-numeric flag becomes 0; the double is truncated into a ushort.
                    info.Flag = (ushort)ToDouble(values[column++]).GetValueOrDefault();
                    // The indexer overwrites, so each parameter appears at most once per DTO.
                    logger.dicPQParamToInfo[parameter] = info;
                }
                aLoggerMaster.listPQFixedLogger.Add(logger);
            }
            return (byte)Errors.OK;
        }

        /// <summary>
        /// EN 50160 configuration from the newest entry: report name, week start day, nominal
        /// frequency, primary voltage, configuration date, connection type, voltage type, Udin,
        /// then lower, higher and compliance limit of each EN50160_Parameter in turn.
        /// </summary>
        public byte InterpretEN50160_ConfigurationData(PROFILE aProfile, ref EN50160ConfigurationData aConfigData)
        {
            // An empty profile fails. Only the last entry (numEntries - 1) is used; earlier ones
            // are ignored.
            if (aProfile.numEntries == 0)
                return (byte)Errors.DATA_ACCESS_ERR;
            VARVALUE[] values = aProfile.entries[aProfile.numEntries - 1].entryValues;
            // Fewer than eight fixed columns fails before anything is written to aConfigData.
            if (values.Length < 8)
                return (byte)Errors.DATA_ACCESS_ERR;

            // The report name is decoded as ASCII whatever its tag, and a null value gives "".
            aConfigData.ReportName = values[0].value == null ? "" : Encoding.ASCII.GetString(values[0].value);
            // A non-numeric day becomes 0 before the cast to EN50160Days.
            aConfigData.WeekStartDay = (DLMSClassConstants.EN50160Days)ToDouble(values[1]).GetValueOrDefault();
            aConfigData.NominalFrequency = ToFloat(values[2]);
            aConfigData.PrimaryVoltage = ToFloat(values[3]);
            aConfigData.EN50160ConfigurationDate = ToDateTime(values[4]);
            aConfigData.ConnectionType = (int)ToDouble(values[5]).GetValueOrDefault();
            aConfigData.MeterVoltageType = (MeterVoltageType)(int)ToDouble(values[6]).GetValueOrDefault();
            aConfigData.Udin = ToFloat(values[7]);

            int column = 8;
            foreach (EN50160_Parameter parameter in Enum.GetValues(typeof(EN50160_Parameter)))
            {
                // Each parameter needs three columns. With 20 columns, columns 8 to 19 fill the
                // first four parameters; all eight need 32.
                if (column + 3 > values.Length)
                    break;
                EN50160_ParamConfigData limits = new EN50160_ParamConfigData();
                limits.LowerLimitConfigured = ToFloat(values[column++]);
                limits.HigherLimitConfigured = ToFloat(values[column++]);
                limits.ComplianceLimit = ToFloat(values[column++]);
                // The indexer replaces any earlier limits for the same parameter; parameters not
                // reached keep whatever the dictionary already held.
                aConfigData.dicEN50160_ConfigData[parameter] = limits;
            }
            return (byte)Errors.OK;
        }

        /// <summary>
        /// EN 50160 quality logger entries: the monitoring period, then for each EN50160_Parameter
        /// the counts, extremes and their times in EN50160ParamInfo's order; the configured
        /// limits come from the configuration read before.
        /// </summary>
        public byte InterpretEN50160_ReadingData(PROFILE aProfile, EN50160ConfigurationData aConfigData, ref EN50160MasterDTO aMasterData)
        {
            // Entries are appended to the caller's list without clearing it. An entry with no
            // columns aborts with DATA_ACCESS_ERR after earlier entries were added.
            for (int entry = 0; entry < aProfile.numEntries; entry++)
            {
                VARVALUE[] values = aProfile.entries[entry].entryValues;
                if (values.Length == 0)
                    return (byte)Errors.DATA_ACCESS_ERR;

                EN50160Data_DTO data = new EN50160Data_DTO();
                data.LogDateTime = ToDateTime(values[0]);
                int column = 1;
                foreach (EN50160_Parameter parameter in Enum.GetValues(typeof(EN50160_Parameter)))
                {
                    // Each parameter needs EN50160_READING_COLUMNS columns after the time. With 45
                    // columns, four parameters fit (1 + 4 × 11); all eight need 89.
                    if (column + EN50160_READING_COLUMNS > values.Length)
                        break;
                    EN50160ParamInfo info = new EN50160ParamInfo();
                    // Count columns that are not numeric become 0, and the double is truncated
                    // into a uint.
                    info.TotalSamples = (uint)ToDouble(values[column++]).GetValueOrDefault();
                    info.TotalValidSamples = (uint)ToDouble(values[column++]).GetValueOrDefault();
                    info.MinValue = ToFloat(values[column++]);
                    info.MaxValue = ToFloat(values[column++]);
                    info.MinOccuredTime = ToDateTime(values[column++]);
                    info.MaxOccuredTime = ToDateTime(values[column++]);
                    info.FirstSampleTime = ToDateTime(values[column++]);
                    info.SamplesInsideRange = (uint)ToDouble(values[column++]).GetValueOrDefault();
                    info.SamplesOutsideRange = (uint)ToDouble(values[column++]).GetValueOrDefault();
                    info.LessThenLowerLimitCount = (uint)ToDouble(values[column++]).GetValueOrDefault();
                    info.HighThenHigherLimitCount = (uint)ToDouble(values[column++]).GetValueOrDefault();

                    EN50160_ParamConfigData limits;
                    // Limits are copied only when a configuration is given and holds this
                    // parameter; otherwise the limit fields keep the DTO's defaults.
                    if (aConfigData != null && aConfigData.dicEN50160_ConfigData.TryGetValue(parameter, out limits))
                    {
                        info.LowerLimitConfigured = limits.LowerLimitConfigured;
                        info.HigherLimitConfigured = limits.HigherLimitConfigured;
                        info.ComplianceLimit = limits.ComplianceLimit;
                    }
                    data.dicParamToInfo[parameter] = info;
                }
                aMasterData.listEN50160Data_DTO.Add(data);
            }
            return (byte)Errors.OK;
        }

        /// <summary>
        /// A nested capture (array of {time, value} structures): RMS samples when the value is a
        /// number, waveforms when it is an octet string of 16-bit samples (high byte first), with
        /// an optional third element as scaling factor. Both outputs are always created.
        /// </summary>
        public void InterprePQProfileData(VARVALUE aValue, out DLMSPQEvents_DTO.RMSProfile aRMSProfile, out DLMSPQEvents_DTO.WaveformProfile aWaveformProfile)
        {
            // Both outputs are created before any check, so a null or non-array value still yields
            // two empty profiles.
            aRMSProfile = new DLMSPQEvents_DTO.RMSProfile();
            aWaveformProfile = new DLMSPQEvents_DTO.WaveformProfile();
            byte[] raw = aValue.value;
            if (raw == null || aValue.valType != DLMSClassConstants.DT_ARRAY)
                return;

            int index = 1;
            // Index 0 holds the array tag and index 1 a single count byte, so the count read here
            // is at most 255.
            int count = raw[index++];
            for (int i = 0; i < count; i++)
            {
                // An element that is not a structure ends parsing, and elements already added are
                // kept.
                if (raw[index++] != DLMSClassConstants.DT_STRUCTURE)
                    return;
                // Each structure item is read by ReadRawValue, which moves index past it,
                // including nested content.
                VARVALUE[] items = new VARVALUE[raw[index++]];
                for (int j = 0; j < items.Length; j++)
                    items[j] = ReadRawValue(raw, ref index);
                // Structures with fewer than two items are skipped, but their bytes have already
                // been consumed.
                if (items.Length < 2)
                    continue;

                if (items[1].valType == DLMSClassConstants.DT_OCTET_STRING)
                {
                    DLMSPQEvents_DTO.Waveform waveform = new DLMSPQEvents_DTO.Waveform();
                    waveform.Wave_DateTime.dateTime = ToDateTime(items[0]);
                    // The raw sample bytes are also kept as hex text.
                    waveform.Wave_Samples.Value = interpretVarValue(items[1]);
                    for (int k = 0; k + 1 < items[1].value.Length; k += 2)
                        waveform.samples.Add((short)((items[1].value[k] << 8) | items[1].value[k + 1]));
                    if (items.Length > 2)
                        waveform.Wave_ScalingFactor.Value = interpretVarValue(items[2]);
                    aWaveformProfile.objWaveform.Add(waveform);
                }
                else
                {
                    DLMSPQEvents_DTO.RMSData rms = new DLMSPQEvents_DTO.RMSData();
                    rms.RMS_DateTime.dateTime = ToDateTime(items[0]);
                    // The RMS value is stored as interpretVarValue's text, not as a number.
                    rms.RMS_Value.Value = interpretVarValue(items[1]);
                    aRMSProfile.listRMSProfile.Add(rms);
                }
            }
        }

        #region Value helpers

        /// <summary>
        /// A date-time column: COSEM date-time octet string or Unix seconds.
        /// </summary>
        private DateTime? ToDateTime(VARVALUE aValue)
        {
            // Double-long-unsigned columns are read as Unix seconds. Every other tag goes to
            // InterpretDateTime, which returns null unless the value is an octet string.
            if (aValue.valType == DLMSClassConstants.DT_DOUBLE_LONG_UNSIGNED)
                return ReadUNIXTime_LE(aValue.value);
            return InterpretDateTime(aValue);
        }

        private double? ToDouble(VARVALUE aValue)
        {
            double result;
            switch (aValue.valType)
            {
                case DLMSClassConstants.DT_DOUBLE_LONG:
                case DLMSClassConstants.DT_DOUBLE_LONG_UNSIGNED:
                case DLMSClassConstants.DT_FLOATING_POINT:
                case DLMSClassConstants.DT_REAL32:
                case DLMSClassConstants.DT_REAL64:
                case DLMSClassConstants.DT_INTEGER:
                case DLMSClassConstants.DT_UNSIGNED:
                case DLMSClassConstants.DT_ENUM:
                case DLMSClassConstants.DT_LONG:
                case DLMSClassConstants.DT_LONG_UNSIGNED:
                case DLMSClassConstants.DT_LONG64:
                case DLMSClassConstants.DT_UNSIGNED_LONG64:
                    // Numbers make a round trip through interpretVarValue's decimal text; an
                    // integer byte 0x9C gives "-100" and then -100.0. Callers turn null into 0
                    // with GetValueOrDefault or keep it for floats.
                    if (double.TryParse(interpretVarValue(aValue), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                        return result;
                    return null;
                default:
                    return null;
            }
        }

        private float? ToFloat(VARVALUE aValue)
        {
            double? value = ToDouble(aValue);
            // Narrowing to float can lose precision for large 64-bit or double values.
            return value.HasValue ? (float?)value.Value : null;
        }

        /// <summary>
        /// Reads one encoded value from raw bytes the way Cosem decodes it: arrays and structures
        /// kept whole with their tag, strings as sent, numbers in host byte order.
        /// </summary>
        private VARVALUE ReadRawValue(byte[] aRaw, ref int aIndex)
        {
            VARVALUE value = new VARVALUE();
            // start marks the tag, so a compound value can later be copied whole from it.
            int start = aIndex;
            value.valType = aRaw[aIndex++];
            int length;
            switch (value.valType)
            {
                case DLMSClassConstants.DT_ARRAY:
                case DLMSClassConstants.DT_STRUCTURE:
                    int count = aRaw[aIndex++];
                    for (int i = 0; i < count; i++)
                        ReadRawValue(aRaw, ref aIndex);
                    value.value = new byte[aIndex - start];
                    Array.Copy(aRaw, start, value.value, 0, value.value.Length);
                    // For compound values, valLength is the full encoded size, tag and count
                    // included.
                    value.valLength = (ushort)value.value.Length;
                    return value;
                case DLMSClassConstants.DT_OCTET_STRING:
                case DLMSClassConstants.DT_ASCII_STRING:
                    length = aRaw[aIndex++];
                    // A length byte of 0x81 means the next byte holds the length, and 0x82 means
                    // the next two bytes hold it, high byte first. Any other byte is the length
                    // itself, so 09 82 01 00 announces 256 bytes.
                    if (length == 0x81)
                        length = aRaw[aIndex++];
                    else if (length == 0x82)
                    {
                        length = (aRaw[aIndex] << 8) | aRaw[aIndex + 1];
                        aIndex += 2;
                    }
                    value.value = new byte[length];
                    Array.Copy(aRaw, aIndex, value.value, 0, length);
                    aIndex += length;
                    value.valLength = (ushort)length;
                    return value;
                case DLMSClassConstants.DT_DOUBLE_LONG:
                case DLMSClassConstants.DT_DOUBLE_LONG_UNSIGNED:
                case DLMSClassConstants.DT_FLOATING_POINT:
                case DLMSClassConstants.DT_REAL32:
                    length = 4;
                    break;
                case DLMSClassConstants.DT_LONG:
                case DLMSClassConstants.DT_LONG_UNSIGNED:
                    length = 2;
                    break;
                case DLMSClassConstants.DT_LONG64:
                case DLMSClassConstants.DT_UNSIGNED_LONG64:
                case DLMSClassConstants.DT_REAL64:
                    length = 8;
                    break;
                case DLMSClassConstants.DT_NULL_DATA:
                    // Null-data has no content and yields an empty array, which interpretVarValue
                    // renders as "".
                    length = 0;
                    break;
                default:
                    // Other tags (boolean, integer, unsigned, enum, BCD and the rest) are taken as
                    // one content byte.
                    length = 1;
                    break;
            }
            value.value = new byte[length];
            for (int i = 0; i < length; i++)
                value.value[BitConverter.IsLittleEndian ? length - 1 - i : i] = aRaw[aIndex++];
            value.valLength = (ushort)length;
            return value;
        }

        #endregion
    }
}
