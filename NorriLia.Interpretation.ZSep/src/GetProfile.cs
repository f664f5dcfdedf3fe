/*
 * Builds ZCL request frames and parses response frames for the profile, parameter profile, billing
 * and register snapshot commands in caller-supplied byte arrays. Every pack or unpack method
 * copies its starting offset, moves a local offset forward through the ZsepUtils and
 * Spark.Extensions read and write helpers, and returns the number of bytes it wrote or consumed.
 * The two profile unpackers rebuild a timestamp for each interval by starting at the response's
 * end time and stepping back by the interval period. For parameter profiles, GetIntervalData picks
 * the width, sign and validity of each value from the encoding type and from IsParameterSigned.
 * The classes are static, hold no state and need no call order.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// ZCL Get Profile Command, defined in ZCL Section 11.7.4.2.1 of document number 16/216CDr4.1
    /// </summary>
    public static class GetProfile
    {
        /// <summary>
        /// Mask with all 24 low bits set. It marks a 3-byte profile value as unavailable. Because
        /// only the low 24 bits are tested, the check holds whether or not the int read back has
        /// upper bits set.
        /// </summary>
        private const int INVALID_VALUE = 0xFFFFFF;
        /// <summary>
        /// Packs Get Profile Request
        /// </summary>
        /// <param name="buffer">output buffer</param>
        /// <param name="offset">index</param>
        /// <param name="intervalChannel">interval channel</param>
        /// <param name="endTime">End time</param>
        /// <param name="numberOfPeriods">Number of Peiods</param>
        /// <returns>Packed length</returns>
        public static int PackRequest(byte[] buffer, int offset, ZbIntervalChannel intervalChannel, DateTime endTime, byte numberOfPeriods)
        {

            // The buffer is checked before anything is written, so a rejected buffer is left
            // untouched and the caller gets an ArgumentException instead of a partial frame.
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }

            // The end time is also checked before the first write, so an invalid time throws
            // without changing the buffer.
            if (!ZsepUtils.IsValidUtcTime(endTime))
            {
                throw new ArgumentOutOfRangeException("aEndTime", "Invalid UTC Time");
            }

            // The request is one channel byte, then the end time, then one period-count byte. The
            // returned length is therefore 2 plus whatever WriteUtcTime writes.
            int startindex = offset;
            // Casting the enum to byte keeps only its low 8 bits.
            buffer[offset++] = (byte)intervalChannel;
            // WriteUtcTime moves offset forward through the ref parameter, so the period count
            // lands right after the time field.
            ZsepUtils.WriteUtcTime(buffer, ref offset, endTime);
            buffer[offset++] = (byte)numberOfPeriods;
            // This is the difference between the final and starting offsets, which is the number
            // of bytes written.
            return offset - startindex;
        }

        /// <summary>
        /// Unpacks Get Profile Response
        /// </summary>
        /// <param name="buffer">input buffer</param>
        /// <param name="offset">index</param>
        /// <param name="profileData">Profile data</param>
        /// <returns>Unpacked length</returns>
        public static int UnpackResponse(byte[] buffer, int offset, out ProfileData profileData)
        {

            // Unlike the pack methods, this passes the buffer length as a third argument to the
            // validity check.
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }

            int startindex = offset;
            // The out parameter is created before any read. If a later read throws, the exception
            // propagates to the caller.
            profileData = new ProfileData();
            // In this response the end time comes first and the status byte follows it, which is
            // the reverse of the parameter profile response below.
            profileData.EndTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            profileData.Status = (ZbProfileStatus)buffer[offset++];
            // Only these two statuses are followed by period, count and values. With any other
            // status parsing stops here, and the length covers just the end time plus one status
            // byte.
            if (profileData.Status == ZbProfileStatus.Success || profileData.Status == ZbProfileStatus.MorePeriodsRequestedThanCanBeReturned)
            {
                profileData.IntervalPeriod = (ZbProfileIntervalPeriod)buffer[offset++];
                // The interval count is a single byte, so at most 255 values follow.
                profileData.IntervalCount = buffer[offset++];
                // A count of zero gives an empty array, and the loop below does not run.
                profileData.Data = new IntervalData[profileData.IntervalCount];
                // The first entry gets the end time itself, so entries run from newest to oldest.
                DateTime startTime = profileData.EndTime;
                // Any period value not matched below leaves this at 0 seconds, so every entry then
                // carries the same time as EndTime.
                int intervalPeriod = 0;
                // Converts the period code to seconds. For example, Minutes_15 gives 15 * 60 =
                // 900.
                switch (profileData.IntervalPeriod)
                {
                    case ZbProfileIntervalPeriod.Daily:
                        // 1440 minutes is one day: 1440 * 60 = 86400 seconds.
                        intervalPeriod = 1440 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_60:
                        intervalPeriod = 60 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_30:
                        intervalPeriod = 30 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_20:
                        intervalPeriod = 20 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_15:
                        intervalPeriod = 15 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_12:
                        intervalPeriod = 12 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_10:
                        intervalPeriod = 10 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_7_Second_30:
                        // 7.5 * 60 is exactly 450.0, so the int cast loses nothing.
                        intervalPeriod = (int)(7.5 * 60);
                        break;
                    case ZbProfileIntervalPeriod.Minutes_6:
                        intervalPeriod = 6 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_5:
                        intervalPeriod = 5 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_4:
                        intervalPeriod = 4 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_3:
                        intervalPeriod = 3 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_2_Second_30:
                        // 2.5 * 60 is exactly 150.0, so the cast gives 150.
                        intervalPeriod = (int)(2.5 * 60);
                        break;
                    case ZbProfileIntervalPeriod.Minutes_2:
                        intervalPeriod = 2 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_1:
                        intervalPeriod = 60;
                        break;
                    // Unknown codes keep intervalPeriod at 0.
                    default:
                        break;
                }

                for (int i = 0; i < profileData.Data.Length; i++)
                {
                    profileData.Data[i] = new IntervalData();
                    profileData.Data[i].Time = startTime;
                    // Each value takes three bytes, read through ReadInt24, which moves offset by
                    // ref.
                    profileData.Data[i].Value = buffer.ReadInt24(ref offset);
                    // A value whose low 24 bits are all ones is flagged as not available. It is
                    // still stored in Value.
                    profileData.Data[i].IsAvailable = ((profileData.Data[i].Value & INVALID_VALUE) == INVALID_VALUE ? false : true);
                    // Steps one period back for the next, older entry. With EndTime 12:00,
                    // Minutes_30 and a count of 3, the entries are stamped 12:00, 11:30 and 11:00.
                    startTime = startTime.AddSeconds(-intervalPeriod);
                }
            }

            // The count includes the end time, the status, and, on the two data statuses, 2 header
            // bytes plus 3 bytes per interval.
            return offset - startindex;
        }
    }

    /// <summary>
    /// Get Profile Info Command, defined in ZCL Section 11.7.4.4.1 of document number 13/154r3
    /// </summary>
    public static class GetParameterProfileInfo
    {
        /// <summary>
        /// Unpacks Response to Get Parameter Profile
        /// </summary>
        /// <param name="buffer">input buffer</param>
        /// <param name="offset">index</param>
        /// <param name="profileConfig">Parameter profile configuration</param>
        /// <returns>Unpacked length</returns>
        public static int UnpackResponse(byte[] buffer, int offset, out ParameterProfileConfiguration profileConfig)
        {
            // The null assignment is replaced by the callee, which must assign the out parameter.
            // Both the parsing and the returned length come entirely from
            // ParameterProfileConfiguration.Unpack.
            profileConfig = null;
            return ParameterProfileConfiguration.Unpack(buffer, offset, out profileConfig);
        }
    }

    /// <summary>
    /// Get Parameter Profile Info Command, defined in ZCL Section 11.7.4.3.1 of document number 16/216CDr4.1
    /// </summary>
    public static class GetParameterProfile
    {
        /// <summary>
        /// Packs Get Parameter Profile command
        /// </summary>
        /// <param name="buffer">output buffer</param>
        /// <param name="offset">index</param>
        /// <param name="profileType">Profile type</param>
        /// <param name="parameterCode">Parameter code</param>
        /// <param name="startTime">Start time</param>
        /// <param name="endTime">End time</param>
        /// <returns>Packed Length</returns>
        public static int PackRequest(byte[] buffer, int offset, ZbProfileType profileType, ZbParameterCode parameterCode, DateTime startTime, DateTime endTime)
        {
            // The buffer is checked before either time, so a bad buffer is reported first.
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }

            // Start is checked before end. If both times are invalid, the exception names
            // startTime.
            if (!ZsepUtils.IsValidUtcTime(startTime))
            {
                throw new ArgumentOutOfRangeException(nameof(startTime), "Invalid UTC Time");
            }

            if (!ZsepUtils.IsValidUtcTime(endTime))
            {
                throw new ArgumentOutOfRangeException(nameof(endTime), "Invalid UTC Time");
            }

            // The request is one profile-type byte, then the 16-bit parameter code, then the start
            // time and the end time.
            int startindex = offset;
            buffer[offset++] = (byte)profileType;
            // The parameter code enum is narrowed to ushort and written as two bytes by
            // WriteUInt16.
            buffer.WriteUInt16(ref offset, (ushort)parameterCode);
            // The start time is written before the end time. The receiver reads them by position,
            // so this order matters.
            ZsepUtils.WriteUtcTime(buffer, ref offset, startTime);
            ZsepUtils.WriteUtcTime(buffer, ref offset, endTime);
            return offset - startindex;
        }

        /// <summary>
        /// Unpacks Get Parameter Profile response
        /// </summary>
        /// <param name="buffer">input buffer</param>
        /// <param name="offset">index</param>
        /// <param name="parameterProfileData">Parameter profile data</param>
        /// <returns>Unpacked length</returns>
        public static int UnpackResponse(byte[] buffer, int offset, out ParameterProfileData parameterProfileData)
        {

            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }

            // The header of status, profile type, parameter code and end time is read whatever the
            // status is.
            int startindex = offset;
            parameterProfileData = new ParameterProfileData();
            parameterProfileData.Status = (ZbProfileStatus)buffer[offset++];
            parameterProfileData.ProfileType = (ZbProfileType)buffer[offset++];
            // The parameter code is decoded here. It later decides whether 8, 16 and 24-bit data
            // values are sign-extended.
            parameterProfileData.ParameterCode = (ZbParameterCode)buffer.ReadUInt16(ref offset);
            parameterProfileData.EndTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            // As in GetProfile, only these two statuses carry interval data. Otherwise the length
            // is just the header.
            if (parameterProfileData.Status == ZbProfileStatus.Success || parameterProfileData.Status == ZbProfileStatus.MorePeriodsRequestedThanCanBeReturned)
            {
                parameterProfileData.IntervalPeriod = (ZbProfileIntervalPeriod)buffer[offset++];
                // Unknown period codes leave 0 seconds, so every entry then shares EndTime.
                int intervalPeriod = 0;
                switch (parameterProfileData.IntervalPeriod)
                {
                    case ZbProfileIntervalPeriod.Daily:
                        // One day: 1440 * 60 = 86400 seconds.
                        intervalPeriod = 1440 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_60:
                        intervalPeriod = 60 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_30:
                        intervalPeriod = 30 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_20:
                        intervalPeriod = 20 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_15:
                        intervalPeriod = 15 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_12:
                        intervalPeriod = 12 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_10:
                        intervalPeriod = 10 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_7_Second_30:
                        // 7.5 minutes is 450 seconds exactly.
                        intervalPeriod = (int)(7.5 * 60);
                        break;
                    case ZbProfileIntervalPeriod.Minutes_6:
                        intervalPeriod = 6 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_5:
                        intervalPeriod = 5 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_4:
                        intervalPeriod = 4 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_3:
                        intervalPeriod = 3 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_2_Second_30:
                        // 2.5 minutes is 150 seconds exactly.
                        intervalPeriod = (int)(2.5 * 60);
                        break;
                    case ZbProfileIntervalPeriod.Minutes_2:
                        intervalPeriod = 2 * 60;
                        break;
                    case ZbProfileIntervalPeriod.Minutes_1:
                        intervalPeriod = 60;
                        break;
                    default:
                        break;
                }
                // The scaling byte is reinterpreted as signed. For example, 0xFE becomes -2.
                parameterProfileData.Scaling = (SByte)buffer[offset++];
                // The encoding type sets how many bytes each value takes and how it is validated
                // in GetIntervalData.
                parameterProfileData.EncodingType = (ZbIntegerDataType)buffer[offset++];
                // Here the count is 16 bits, so up to 65535 values can follow, unlike the one-byte
                // count in GetProfile.
                parameterProfileData.IntervalCount = buffer.ReadUInt16(ref offset);
                // A count of zero gives an empty array, and the loop is skipped.
                parameterProfileData.Data = new IntervalData[parameterProfileData.IntervalCount];
                DateTime currentTime = parameterProfileData.EndTime;
                // The flag is overwritten on each call to GetIntervalData, so its starting value
                // is never used.
                bool isvalidData = false;
                for (int i = 0; i < parameterProfileData.Data.Length; i++)
                {
                    parameterProfileData.Data[i] = new IntervalData();
                    parameterProfileData.Data[i].Time = currentTime;
                    // IsParameterSigned runs once per value and throws NotSupportedException for
                    // an unlisted code. When the count is zero it never runs, and no exception is
                    // thrown.
                    parameterProfileData.Data[i].Value = GetIntervalData(buffer, ref offset, parameterProfileData.EncodingType, out isvalidData, IsParameterSigned(parameterProfileData.ParameterCode));
                    parameterProfileData.Data[i].IsAvailable = isvalidData;
                    // Steps back one period, so entries run from EndTime into the past.
                    currentTime = currentTime.AddSeconds(-intervalPeriod);
                }
            }

            return offset - startindex;
        }

        /// <summary>
        /// Gets Interval Data
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <param name="offset">Offset</param>
        /// <param name="dataType">Data Type</param>
        /// <param name="isValid">Is Valid Attribute</param>
        /// <param name="aIsParameterSigned">Is Trying to traslate negative int23</param>
        /// <returns>Interval value</returns>
        private static int GetIntervalData(byte[] buffer, ref int offset, ZbIntegerDataType dataType, out bool isValid, bool aIsParameterSigned)
        {
            // The sentinel for "not available" is the all-ones pattern at each width. This method
            // reads one value, moves offset by its width, and may re-sign it afterwards.
            int value = 0;
            // isValid stays false if the default branch throws. In that case offset has not moved.
            isValid = false;
            switch (dataType)
            {
                // One byte. 0xFF marks the value unavailable.
                case ZbIntegerDataType.Data8Bit:
                case ZbIntegerDataType.Unsigned8bitinteger:
                    value = buffer[offset++];
                    isValid = (value == byte.MaxValue ? false : true);
                    break;
                case ZbIntegerDataType.Data16Bit:
                case ZbIntegerDataType.Unsigned16bitinteger:
                    // Two bytes. 0xFFFF marks it unavailable.
                    value = buffer.ReadUInt16(ref offset);
                    isValid = (value == UInt16.MaxValue ? false : true);
                    break;
                case ZbIntegerDataType.Data24Bit:
                case ZbIntegerDataType.Unsigned24bitinteger:
                    // Three bytes read unsigned. The value is unavailable only when it equals
                    // 0xFFFFFF.
                    value = (int)buffer.ReadUInt24(ref offset);
                    isValid = (value == 0xFFFFFF ? false : true);
                    break;
                case ZbIntegerDataType.Data32Bit:
                case ZbIntegerDataType.Unsigned32bitinteger:
                    // The uint is cast to int, and in the default unchecked context 0xFFFFFFFF
                    // becomes -1. That is why -1 is the unavailable sentinel here.
                    value = (int)buffer.ReadUInt32(ref offset);
                    isValid = (value == -1 ? false : true);
                    break;
                case ZbIntegerDataType.Signed8bitinteger:
                    // The sbyte cast sign-extends, so 0xFF becomes -1. The check casts back to
                    // byte to detect 0xFF.
                    value = (SByte)buffer[offset++];
                    isValid = ((Byte)value == byte.MaxValue ? false : true);
                    break;
                case ZbIntegerDataType.Signed16bitinteger:
                    // The value is sign-extended from 16 bits. Casting back to UInt16 turns -1
                    // into 0xFFFF for the sentinel test.
                    value = (Int16)buffer.ReadInt16(ref offset);
                    isValid = ((UInt16)value == UInt16.MaxValue ? false : true);
                    break;
                case ZbIntegerDataType.Signed24bitinteger:
                    value = buffer.ReadInt24(ref offset);
                    // Here the test compares the int returned by ReadInt24 with 0xFFFFFF exactly.
                    isValid = (value == 0xFFFFFF ? false : true);
                    break;
                case ZbIntegerDataType.Signed32bitinteger:
                    value = (int)buffer.ReadInt32(ref offset);
                    // All 32 bits set reads back as -1.
                    isValid = (value == -1 ? false : true);
                    break;
                default:
                    // Any other encoding type stops the whole unpack with an
                    // InterpretationException.
                    throw new InterpretationException(string.Format("ZCL Data Type : {0} is not supported.", (dataType).ToString()), null);
            }

            var returnValue = value;
            // Re-signing applies only to the untyped DataNBit encodings. Unsigned encodings stay
            // as read even for signed parameters, and Signed encodings are already signed.
            if (aIsParameterSigned)
            {
                switch (dataType)
                {
                    case ZbIntegerDataType.Data8Bit:
                        // The low byte is reinterpreted as signed. For example, 0x80 becomes -128.
                        returnValue = (int)(SByte)value;
                        break;
                    case ZbIntegerDataType.Data16Bit:
                        // The low 16 bits are reinterpreted as signed. For example, 0xFFFE becomes
                        // -2.
                        returnValue = (Int16)value;
                        break;
                    case ZbIntegerDataType.Data24Bit:
                        // The int is turned back into bytes with BitConverter.GetBytes, whose byte
                        // order follows the machine, and the first three bytes are reread as a
                        // signed 24-bit value.
                        byte[] temp24 = BitConverter.GetBytes(value);
                        returnValue = temp24.ReadInt24(0);
                        break;
                    case ZbIntegerDataType.Data32Bit:
                        // The int cast above already reinterpreted all 32 bits, so the value is
                        // kept as is.
                        returnValue = value;
                        break;
                }
            }

            return returnValue;
        }


        /// <summary>
        /// Determines if parameter is signed
        /// </summary>
        /// <param name="parameterCode">Parameter code</param>
        /// <returns>True when the parameter is signed, else false</returns>
        private static bool IsParameterSigned(ZbParameterCode parameterCode)
        {
            // The sign of a value depends only on its parameter code. The listed codes map to
            // unsigned or signed, and any other code throws.
            switch (parameterCode)
            {
                // Energy, voltage, volume, flow, status, frequency, line current, min/max, angle
                // and net energy codes are treated as unsigned.
                case ZbParameterCode.ActiveEnergyImport:
                case ZbParameterCode.ActiveEnergyExport:
                case ZbParameterCode.ReactiveEnergyImport:
                case ZbParameterCode.ReactiveEnergyExport:
                case ZbParameterCode.VoltagePhase1:
                case ZbParameterCode.VoltagePhase2:
                case ZbParameterCode.VoltagePhase3:
                case ZbParameterCode.VolumeMeterCubed:
                case ZbParameterCode.FlowMeterCubedPerHour:
                case ZbParameterCode.StatusFlags:
                case ZbParameterCode.SupplyFrequency:
                case ZbParameterCode.ActiveEnergyImportElement1:
                case ZbParameterCode.ActiveEnergyImportElement2:
                case ZbParameterCode.ActiveEnergyImportElement3:
                case ZbParameterCode.ActiveEnergyExportElement1:
                case ZbParameterCode.ActiveEnergyExportElement2:
                case ZbParameterCode.ActiveEnergyExportElement3:
                case ZbParameterCode.ReactiveEnergyImportElement1:
                case ZbParameterCode.ReactiveEnergyImportElement2:
                case ZbParameterCode.ReactiveEnergyImportElement3:
                case ZbParameterCode.ReactiveEnergyExportElement1:
                case ZbParameterCode.ReactiveEnergyExportElement2:
                case ZbParameterCode.ReactiveEnergyExportElement3:
                case ZbParameterCode.LineCurrentPhase1Element1:
                case ZbParameterCode.LineCurrentPhase2Element2:
                case ZbParameterCode.LineCurrentPhase3Element3:
                case ZbParameterCode.MaximumVoltagePhase1Element1:
                case ZbParameterCode.MaximumVoltagePhase2Element2:
                case ZbParameterCode.MaximumVoltagePhase3Element3:
                case ZbParameterCode.MinimumVoltagePhase1Element1:
                case ZbParameterCode.MinimumVoltagePhase2Element2:
                case ZbParameterCode.MinimumVoltagePhase3Element3:
                case ZbParameterCode.MaximumCurrentPhase1Element1:
                case ZbParameterCode.MaximumCurrentPhase2Element2:
                case ZbParameterCode.MaximumCurrentPhase3Element3:
                case ZbParameterCode.MinimumCurrentPhase1Element1:
                case ZbParameterCode.MinimumCurrentPhase2Element2:
                case ZbParameterCode.MinimumCurrentPhase3Element3:
                case ZbParameterCode.AnglebetweenVoltagetoLineCurrentPhase1:
                case ZbParameterCode.AnglebetweenVoltagetoLineCurrentPhase2:
                case ZbParameterCode.AnglebetweenVoltagetoLineCurrentPhase3:
                case ZbParameterCode.NetActiveEnergyImportfromgridElement1:
                case ZbParameterCode.NetActiveEnergyImportfromgridElement2:
                case ZbParameterCode.NetActiveEnergyImportfromgridElement3:
                case ZbParameterCode.NetActiveEnergyImport:
                case ZbParameterCode.NetActiveEnergyExport:
                case ZbParameterCode.NetReActiveEnergyImport:
                case ZbParameterCode.NetReActiveEnergyExport:
                    // For these codes DataNBit values keep their raw unsigned reading.
                    return false;

                // Power, active current, power factor and temperature codes are treated as signed.
                case ZbParameterCode.ActivePower:
                case ZbParameterCode.ReactivePower:
                case ZbParameterCode.ActiveCurrentPhase1Element1:
                case ZbParameterCode.ActiveCurrentPhase2Element2:
                case ZbParameterCode.ActiveCurrentPhase3Element3:
                case ZbParameterCode.PowerFactor:
                case ZbParameterCode.PowerFactorPhase1:
                case ZbParameterCode.PowerFactorPhase2Element2:
                case ZbParameterCode.PowerFactorPhase3Element3:
                case ZbParameterCode.InletTemperatureDegreeCelsius:
                case ZbParameterCode.OutletTemperatureDegreeCelsius:
                case ZbParameterCode.ProcessorTemperatureDegreeCelsius:
                case ZbParameterCode.ActivePowerPhase1:
                case ZbParameterCode.ActivePowerPhase2Element2:
                case ZbParameterCode.ActivePowerPhase3Element3:
                case ZbParameterCode.ReactivePowerPhase1:
                case ZbParameterCode.ReactivePowerPhase2Element2:
                case ZbParameterCode.ReactivePowerPhase3Element3:
                    // For these codes DataNBit values are sign-extended from their width.
                    return true;
                default:
                    // An unlisted code aborts the enclosing UnpackResponse with this exception.
                    throw new NotSupportedException("Parameter code not supported");
            }
        }
    }

    /// <summary>
    /// Perform Billing Command
    /// </summary>
    public static class PerformBilling
    {
        /// <summary>
        /// Packs Perform Billing command
        /// </summary>
        /// <param name="buffer">output buffer</param>
        /// <param name="offset">index</param>
        /// <param name="issuerEventId">Issuer event id</param>
        /// <param name="billingRef">Billing reference</param>
        /// <param name="resetOption">Block reset option</param>
        /// <returns>Packed Length</returns>
        public static int PackRequest(byte[] buffer, int offset, uint issuerEventId, ZbBillingReference billingRef, ZbBlockResetOption resetOption)
        {
            // Only the buffer is validated. The enum values are written as they are.
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }
            // The request is always 6 bytes: a 4-byte issuer event id, one billing-reference byte
            // and one reset-option byte.
            int startindex = offset;
            // WriteUInt32 moves offset forward 4 bytes through the ref parameter.
            buffer.WriteUInt32(ref offset, issuerEventId);
            buffer[offset++] = (byte)billingRef;
            buffer[offset++] = (byte)resetOption;
            return offset - startindex;
        }

        /// <summary>
        /// Unpacks Perform Billing Response
        /// </summary>
        /// <param name="buffer">input buffer</param>
        /// <param name="offset">index</param>
        /// <param name="status">Task status</param>
        /// <param name="snapshotId">Snapshot id</param>
        /// <returns>Unpacked length</returns>
        public static int UnpackResponse(byte[] buffer, int offset, out ZbTaskStatus status, out uint snapshotId)
        {

            // The buffer is checked together with its length before any byte is read.
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }

            int startindex = offset;
            // The first byte is the task status. It decides whether a snapshot id follows.
            status = (ZbTaskStatus)buffer[offset++];
            if (status == ZbTaskStatus.Success)
            {
                // On success a 4-byte snapshot id follows, so the method returns 5.
                snapshotId = buffer.ReadUInt32(ref offset);
            }
            else
            {
                // On any other status no id is read, snapshotId is set to 0, and the method
                // returns 1.
                snapshotId = 0;
            }


            return offset - startindex;
        }
    }

    /// <summary>
    /// Get Register Snapshot Info Command, defined in ZCL Section 11.7.4.13.1 of document number 16/216CDr4.1
    /// </summary>
    public static class GetRegisterSnapshotInfo
    {
        /// <summary>
        /// Packs Get Register Snapshot command
        /// </summary>
        /// <param name="buffer">output buffer</param>
        /// <param name="offset">index</param>
        /// <param name="snapshotType">Snapshot type</param>
        /// <param name="startTime">Start time</param>
        /// <param name="endTime">End time</param>
        /// <returns>Packed Length</returns>
        public static int PackRequest(byte[] buffer, int offset, ZbRegisterSnapshotType snapshotType, DateTime startTime, DateTime endTime)
        {
            // The buffer is checked first, then the start time and then the end time. Each throws
            // before anything is written.
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }

            if (!ZsepUtils.IsValidUtcTime(startTime))
            {
                throw new ArgumentOutOfRangeException(nameof(startTime), "Invalid UTC Time");
            }

            if (!ZsepUtils.IsValidUtcTime(endTime))
            {
                throw new ArgumentOutOfRangeException(nameof(endTime), "Invalid UTC Time");
            }

            // The request is one snapshot-type byte followed by the start and end times, in that
            // order.
            int startindex = offset;
            buffer[offset++] = (byte)snapshotType;
            ZsepUtils.WriteUtcTime(buffer, ref offset, startTime);
            ZsepUtils.WriteUtcTime(buffer, ref offset, endTime);
            return offset - startindex;
        }

        /// <summary>
        /// Unpacks Get Register Snapshot response
        /// </summary>
        /// <param name="buffer">input buffer</param>
        /// <param name="offset">index</param>
        /// <param name="registerSnapshotInfo">Register snapshot info</param>
        /// <returns>Unpacked length</returns>
        public static int UnpackResponse(byte[] buffer, int offset, out RegisterSnapshotInfo registerSnapshotInfo)
        {

            // There is no status byte in this response. Parsing starts straight at the snapshot
            // type.
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", nameof(buffer)));
            }

            int startindex = offset;

            // The result is created before any read. If a read throws, the exception propagates to
            // the caller.
            registerSnapshotInfo = new RegisterSnapshotInfo();

            registerSnapshotInfo.SnapshotType = (ZbRegisterSnapshotType)buffer[offset++];

            // The count is one byte, so at most 255 snapshot ids follow.
            registerSnapshotInfo.SnapshotCount = buffer[offset++];

            // A count of zero gives an empty id array, and the loop is skipped.
            registerSnapshotInfo.SnapshotIds = new uint[registerSnapshotInfo.SnapshotCount];

            for (int i = 0; i < registerSnapshotInfo.SnapshotIds.Length; i++)
            {
                // Each id is 4 bytes. With a count of 3 the method consumes 2 + 3 * 4 = 14 bytes.
                registerSnapshotInfo.SnapshotIds[i] = buffer.ReadUInt32(ref offset);
            }

            // The length is the two header bytes plus 4 bytes per snapshot id.
            return offset - startindex;
        }
    }
}
