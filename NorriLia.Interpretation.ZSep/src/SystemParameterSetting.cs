/*
 * Encodes and decodes a list of system parameter settings: one count byte, then for each entry a
 * type byte, a size byte and a payload whose shape is chosen by the type. The nested
 * SettingPayloadType1 to SettingPayloadType6 classes hold those shapes, and ParameterInformation
 * holds one entry with a slot for each. Pack walks the entries and writes a record for every
 * non-null slot. Unpack reads the type, picks the payload class through a switch over
 * ZbSystemParameterType and fills that one slot. Both return the bytes written or consumed from
 * offset.
 */
namespace NorriLia.Interpretation.ZSep
{
    using System;
    using Spark.Extensions;

    /// <summary>
    /// System parameter setting configuration
    /// </summary>
    public class SystemParameterSetting
    {
        /// <summary>
        /// no. of parameters to be set
        /// </summary>
        public byte NoOfParameters { get; set; }

        /// <summary>
        /// ParameterInformation
        /// </summary>

        public ParameterInformation[] ParameterInfo { get; set; }

        /// <summary>
        /// Packs the Configuration. 
        /// </summary>
        /// <param name="buffer">The output buffer.</param>
        /// <param name="offset">The offset to start packing at.</param>
        /// <param name="config">The data to pack.</param>
        /// <returns></returns>
        public static int Pack(byte[] buffer, int offset, SystemParameterSetting config)
        {
            if (ZsepUtils.IsValidArray(buffer, offset) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            if (config == null)
            {
                throw new ArgumentNullException("aConfig");
            }


            int startOffset = offset;
            // The count byte comes from NoOfParameters, not ParameterInfo.Length, so ParameterInfo
            // must hold at least that many non-null entries or the loop throws.
            buffer[offset++] = config.NoOfParameters;

            // Entries are written in array order, and within an entry the slots are checked from 1
            // to 6. Each non-null slot emits its own type, size and payload record, and an entry
            // with no slot set writes nothing.
            for (int i = 0; i < config.NoOfParameters; i++)
            {
                if (config.ParameterInfo[i].settingPayloadType1 != null)
                {
                    // The size byte is copied from PmtConfigurationSize as the caller set it and
                    // is not derived from the payload. Here the payload is two 16-bit limits (4
                    // bytes), giving a 6-byte record.
                    buffer[offset++] = (byte)config.ParameterInfo[i].ParameterType;
                    buffer[offset++] = config.ParameterInfo[i].PmtConfigurationSize;
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType1.LowerLimit);
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType1.UpperLimit);

                }

                if (config.ParameterInfo[i].settingPayloadType2 != null)
                {
                    // The same type and size header, then the two 16-bit fields of
                    // SettingPayloadType2 in declaration order, again a 6-byte record.
                    buffer[offset++] = (byte)config.ParameterInfo[i].ParameterType;
                    buffer[offset++] = config.ParameterInfo[i].PmtConfigurationSize;
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType2.PersistenceTimeforoccurrence2);
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType2.Thresholdforoccurrence2);

                }
                if (config.ParameterInfo[i].settingPayloadType3 != null)
                {
                    // Four 16-bit values follow: occurrence persistence and threshold, then
                    // restoration persistence and threshold. The record is 2 + 8 = 10 bytes.
                    buffer[offset++] = (byte)config.ParameterInfo[i].ParameterType;
                    buffer[offset++] = config.ParameterInfo[i].PmtConfigurationSize;
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType3.PersistenceTimeforoccurrence3);
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType3.Monitoringthresholdforoccurrence3);
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType3.PersistenceTimeforRestoration3);
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType3.MonitoringthresholdforRestoration3);
                }

                if (config.ParameterInfo[i].settingPayloadType4 != null)
                {
                    // Two 16-bit thresholds, occurrence before restoration, make a 6-byte record.
                    buffer[offset++] = (byte)config.ParameterInfo[i].ParameterType;
                    buffer[offset++] = config.ParameterInfo[i].PmtConfigurationSize;
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType4.MonitoringThresholdForOccurrence4);
                    BufferUtils.WriteUInt16(buffer, ref offset, config.ParameterInfo[i].settingPayloadType4.MonitoringThresholdForRestoration4);
                }

                if (config.ParameterInfo[i].settingPayloadType5 != null)
                {
                    // A single signed 32-bit value, for a 6-byte record.
                    buffer[offset++] = (byte)config.ParameterInfo[i].ParameterType;
                    buffer[offset++] = config.ParameterInfo[i].PmtConfigurationSize;
                    BufferUtils.WriteInt32(buffer, ref offset, config.ParameterInfo[i].settingPayloadType5.ParameterValue);
                }

                if (config.ParameterInfo[i].settingPayloadType6 != null)
                {
                    // Two unsigned 32-bit values, Value1 then Value2, for a 10-byte record.
                    buffer[offset++] = (byte)config.ParameterInfo[i].ParameterType;
                    buffer[offset++] = config.ParameterInfo[i].PmtConfigurationSize;
                    BufferUtils.WriteUInt32(buffer, ref offset, config.ParameterInfo[i].settingPayloadType6.Value1);
                    BufferUtils.WriteUInt32(buffer, ref offset, config.ParameterInfo[i].settingPayloadType6.Value2);


                }

            }
            // Example: a count of 2, with one entry using slot 1 and one using slot 3, writes 1 +
            // 6 + 10 = 17 bytes.
            return offset - startOffset;
        }


        /// <summary>
        /// Unpacks the Response. 
        /// </summary>
        /// <param name="buffer">The input buffer.</param>
        /// <param name="offset">The offset to start unpacking at.</param>
        /// <param name="systemParameterSetting">The unpacked system parameter setting.</param>
        /// <returns>
        /// Response length.
        /// </returns>
        public static int Unpack(byte[] buffer, int offset, out SystemParameterSetting systemParameterSetting)
        {
            if (ZsepUtils.IsValidArray(buffer, offset) == false)
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int startOffset = offset;
            systemParameterSetting = new SystemParameterSetting();
            // A count of 0 gives an empty ParameterInfo array and a return of 1.
            systemParameterSetting.NoOfParameters = buffer[offset++];
            // The array length equals the count byte, so it holds at most 255 entries, and the
            // loop below fills every element.
            systemParameterSetting.ParameterInfo = new ParameterInformation[systemParameterSetting.NoOfParameters];

            for (int i = 0; i < systemParameterSetting.NoOfParameters; i++)
            {
                // Each entry gets a fresh ParameterInformation, so slots the switch does not
                // choose stay null.
                systemParameterSetting.ParameterInfo[i] = new ParameterInformation();
                // The type byte picks the payload shape; the size byte is used to skip only
                // unknown types.
                systemParameterSetting.ParameterInfo[i].ParameterType = (ZbSystemParameterType)buffer[offset++];
                // Known types consume a fixed length whatever the size byte says. Counting the
                // header, TimeSynchronization takes 6 bytes and the voltage, run, current and
                // temperature group takes 10. The average voltage pair takes 6, the single-value
                // group 6, and the boost and monitoring period group 10.
                switch (systemParameterSetting.ParameterInfo[i].ParameterType)
                {
                    // TimeSynchronization fills slot 1 with the lower limit, then the upper limit,
                    // both 16-bit.
                    case ZbSystemParameterType.TimeSynchronization:
                        systemParameterSetting.ParameterInfo[i].PmtConfigurationSize = buffer[offset++];
                        systemParameterSetting.ParameterInfo[i].settingPayloadType1 = new SettingPayloadType1();
                        systemParameterSetting.ParameterInfo[i].settingPayloadType1.LowerLimit = BufferUtils.ReadUInt16(buffer, ref offset);
                        systemParameterSetting.ParameterInfo[i].settingPayloadType1.UpperLimit = BufferUtils.ReadUInt16(buffer, ref offset);
                        break;
                    // These eight event types share slot 3 and its four 16-bit fields.
                    case ZbSystemParameterType.OverVoltage:
                    case ZbSystemParameterType.UnderVoltage:
                    case ZbSystemParameterType.NoVoltage:
                    case ZbSystemParameterType.ReverseRun:
                    case ZbSystemParameterType.VoltageSag:
                    case ZbSystemParameterType.VoltageSwell:
                    case ZbSystemParameterType.OverCurrent:
                    case ZbSystemParameterType.OverTemperature:
                        systemParameterSetting.ParameterInfo[i].PmtConfigurationSize = buffer[offset++];
                        systemParameterSetting.ParameterInfo[i].settingPayloadType3 = new SettingPayloadType3();
                        systemParameterSetting.ParameterInfo[i].settingPayloadType3.PersistenceTimeforoccurrence3 = BufferUtils.ReadUInt16(buffer, ref offset);
                        systemParameterSetting.ParameterInfo[i].settingPayloadType3.Monitoringthresholdforoccurrence3 = BufferUtils.ReadUInt16(buffer, ref offset);
                        systemParameterSetting.ParameterInfo[i].settingPayloadType3.PersistenceTimeforRestoration3 = BufferUtils.ReadUInt16(buffer, ref offset);
                        systemParameterSetting.ParameterInfo[i].settingPayloadType3.MonitoringthresholdforRestoration3 = BufferUtils.ReadUInt16(buffer, ref offset);

                        break;
                    // The two average voltage types share slot 4, with the occurrence threshold
                    // read before the restoration threshold.
                    case ZbSystemParameterType.AvgOverVoltage:
                    case ZbSystemParameterType.AvgUnderVoltage:

                        systemParameterSetting.ParameterInfo[i].PmtConfigurationSize = buffer[offset++];
                        systemParameterSetting.ParameterInfo[i].settingPayloadType4 = new SettingPayloadType4();
                        systemParameterSetting.ParameterInfo[i].settingPayloadType4.MonitoringThresholdForOccurrence4 = BufferUtils.ReadUInt16(buffer, ref offset);
                        systemParameterSetting.ParameterInfo[i].settingPayloadType4.MonitoringThresholdForRestoration4 = BufferUtils.ReadUInt16(buffer, ref offset);

                        break;
                    // These nine types each carry one signed 32-bit value in slot 5.
                    case ZbSystemParameterType.SupplyDepletionControl:
                    case ZbSystemParameterType.UncontrolledGasFlowRate:
                    case ZbSystemParameterType.DiversityPeriodAuxSw1:
                    case ZbSystemParameterType.DiversityPeriodAuxSw2:
                    case ZbSystemParameterType.InputPulseTimeout:
                    case ZbSystemParameterType.MBusPollingInterval:
                    case ZbSystemParameterType.TimeSource:
                    case ZbSystemParameterType.RCRConfiguration:
                    case ZbSystemParameterType.ReconnectLoadLimit:
                        systemParameterSetting.ParameterInfo[i].PmtConfigurationSize = buffer[offset++];
                        systemParameterSetting.ParameterInfo[i].settingPayloadType5 = new SettingPayloadType5();
                        systemParameterSetting.ParameterInfo[i].settingPayloadType5.ParameterValue = BufferUtils.ReadInt32(buffer, ref offset);

                        break;
                    // These three types share slot 6: two unsigned 32-bit values read in order.
                    case ZbSystemParameterType.BoostControlAuxSw1:
                    case ZbSystemParameterType.BoostControlAuxSw2:
                    case ZbSystemParameterType.ReconnectMonitoringPeriod:

                        systemParameterSetting.ParameterInfo[i].PmtConfigurationSize = buffer[offset++];
                        systemParameterSetting.ParameterInfo[i].settingPayloadType6 = new SettingPayloadType6();
                        systemParameterSetting.ParameterInfo[i].settingPayloadType6.Value1 = BufferUtils.ReadUInt32(buffer, ref offset);
                        systemParameterSetting.ParameterInfo[i].settingPayloadType6.Value2 = BufferUtils.ReadUInt32(buffer, ref offset);
                        break;
                    // An unknown type leaves every payload slot null but keeps ParameterType and
                    // PmtConfigurationSize. Example: a size of 3 moves offset 1 + 1 + 3 = 5 bytes
                    // past the entry's start.
                    default:
                        systemParameterSetting.ParameterInfo[i].PmtConfigurationSize = buffer[offset++];
                        offset += systemParameterSetting.ParameterInfo[i].PmtConfigurationSize;
                        break;
                }
            }

            // The return counts the count byte plus each entry's header and its payload or skipped
            // bytes.
            return offset - startOffset;
        }

        /// <summary>
        /// One parameter entry. Unpack sets ParameterType, PmtConfigurationSize and at most one
        /// slot. Pack writes a record for each non-null slot, so on output the slots that are set
        /// decide the payload shape.
        /// </summary>
        public class ParameterInformation
        {
            public ZbSystemParameterType ParameterType { get; set; }
            /// <summary>
            /// Stored exactly as read, and on output Pack writes this value rather than the actual
            /// payload length.
            /// </summary>
            public byte PmtConfigurationSize { get; set; }
            /// <summary>
            /// Slot 1, which Unpack fills for TimeSynchronization.
            /// </summary>
            public SettingPayloadType1 settingPayloadType1 { get; set; }
            public SettingPayloadType2 settingPayloadType2 { get; set; }
            /// <summary>
            /// Slot 3, used by the eight voltage, run, current and temperature event types.
            /// </summary>
            public SettingPayloadType3 settingPayloadType3 { get; set; }
            /// <summary>
            /// Slot 4, used by AvgOverVoltage and AvgUnderVoltage.
            /// </summary>
            public SettingPayloadType4 settingPayloadType4 { get; set; }
            /// <summary>
            /// Slot 5, the single signed value for the nine configuration types listed in Unpack.
            /// </summary>
            public SettingPayloadType5 settingPayloadType5 { get; set; }
            /// <summary>
            /// Slot 6, the two-value payload for the boost control and reconnect monitoring period
            /// types.
            /// </summary>
            public SettingPayloadType6 settingPayloadType6 { get; set; }

        }
        /// <summary>
        /// Parameter conf lower and upper limit
        /// </summary>
        public class SettingPayloadType1
        {
            /// <summary>
            /// LowerLimit
            /// </summary>
            public ushort LowerLimit { get; set; }

            /// <summary>
            /// UpperLimit
            /// </summary>
            public ushort UpperLimit { get; set; }
        }

        /// <summary>
        /// Parameter conf of type2
        /// </summary>
        public class SettingPayloadType2
        {
            /// <summary>
            /// PersistenceTimeforoccurrence2
            /// </summary>
            public ushort PersistenceTimeforoccurrence2 { get; set; }
            /// <summary>
            /// Thresholdforoccurrence2
            /// </summary>
            public ushort Thresholdforoccurrence2 { get; set; }
        }

        /// <summary>
        /// Parameter conf of tyyp3
        /// </summary>
        public class SettingPayloadType3
        {
            /// <summary>
            /// Persistencetimeforoccurrence3
            /// </summary>
            public ushort PersistenceTimeforoccurrence3 { get; set; }
            /// <summary>
            /// Monitoringthresholdforoccurrence3
            /// </summary>
            public ushort Monitoringthresholdforoccurrence3 { get; set; }

            /// <summary>
            /// PersistenceTimeforRestoration3
            /// </summary>
            public ushort PersistenceTimeforRestoration3 { get; set; }

            /// <summary>
            /// MonitoringthresholdforRestoration3
            /// </summary>
            public ushort MonitoringthresholdforRestoration3 { get; set; }

        }

        /// <summary>
        /// AvergaeVoltage conf
        /// </summary>
        public class SettingPayloadType4
        {
            /// <summary>
            /// Monitoringthresholdforoccurrence4
            /// </summary>
            public ushort MonitoringThresholdForOccurrence4 { get; set; }
            /// <summary>
            ///  MonitoringThresholdForRestoration4
            /// </summary>
            public ushort MonitoringThresholdForRestoration4 { get; set; }

        }

        /// <summary>
        /// Parameter single value
        /// </summary>
        public class SettingPayloadType5
        {
            /// <summary>
            /// ParameterValue
            /// </summary>
            public int ParameterValue { get; set; }
        }


        /// <summary>
        /// Two unsigned 32-bit values, 8 bytes on the wire, written and read as Value1 then Value2.
        /// </summary>
        public class SettingPayloadType6
        {
            /// <summary>
            /// Value1
            /// </summary>
            public uint Value1 { get; set; }

            /// <summary>
            /// Value2
            /// </summary>
            public uint Value2 { get; set; }
        }

    }
}
