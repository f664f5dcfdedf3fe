/*
 * Feeds hand-built DLMS profile buffers through SecureDLMSClient.InterpretProfile and then
 * DLMS_ReadingMasterData.Interpret_AssignProfileParameters. Each test checks that one profile kind
 * (billing, load survey, instantaneous, events or harmonics) lands in the right DTO with scaling,
 * units and descriptions applied. The helpers encode values as the client receives them, so the
 * whole path from capture objects to reading DTOs is covered, with texts taken from a
 * Cfg_MasterData built per test. Two further tests cover building a clock-set transaction and
 * converting IPv4 text to and from a packed uint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DLMS;
using SEMDLMSReading;
using SEMDLMSReading.DTO;
using SEMDLMSReading.DTO.Reading;
using SEMDLMSReading.Transaction;
using VelriNex.ConfigurationData;
using Xunit;
using static DLMS.DataStructure;

namespace SEMDLMSReading.Tests
{
    public class ReadingInterpretationTests
    {
        #region Profile buffers as the DLMS client decodes them

        /// <summary>
        /// Builds one capture-object column from the interface class id, the OBIS code parsed from
        /// dotted text, and the index of the attribute read from that object.
        /// </summary>
        private static CAPTURE_OBJECT Column(ushort aClassId, string aObis, byte aAttribute)
        {
            CAPTURE_OBJECT column = new CAPTURE_OBJECT();
            column.class_id = aClassId;
            column.obis = Utility.ConvertStrToOBISCode(aObis);
            column.attr_index = aAttribute;
            return column;
        }

        /// <summary>
        /// Wraps raw bytes as a decoded value and takes the length from the array. The type byte is
        /// a DLMS data-type tag from DLMSClassConstants.
        /// </summary>
        private static VARVALUE Value(int aType, byte[] aValue)
        {
            VARVALUE value = new VARVALUE();
            value.valType = (byte)aType;
            value.value = aValue;
            value.valLength = (ushort)aValue.Length;
            return value;
        }

        /// <summary>
        /// BitConverter produces the bytes in the machine's byte order.
        /// </summary>
        private static VARVALUE UInt(uint aValue) { return Value(DLMSClassConstants.DT_DOUBLE_LONG_UNSIGNED, BitConverter.GetBytes(aValue)); }

        private static VARVALUE Float(float aValue) { return Value(DLMSClassConstants.DT_FLOATING_POINT, BitConverter.GetBytes(aValue)); }

        private static VARVALUE Octets(string aText) { return Value(DLMSClassConstants.DT_OCTET_STRING, Encoding.ASCII.GetBytes(aText)); }

        /// <summary>
        /// Encodes the 12-byte COSEM date-time in this order: two-byte year with the high byte
        /// first, month, day, 0xFF for an unspecified weekday, hour, minute, second, zero
        /// hundredths, a deviation of 0x8000 (not specified) and a zero clock status.
        /// </summary>
        private static VARVALUE Time(DateTime aTime)
        {
            return Value(DLMSClassConstants.DT_OCTET_STRING, new byte[] { (byte)(aTime.Year >> 8), (byte)aTime.Year, (byte)aTime.Month,
                (byte)aTime.Day, 0xFF, (byte)aTime.Hour, (byte)aTime.Minute, (byte)aTime.Second, 0, 0x80, 0, 0 });
        }

        /// <summary>
        /// Encodes a two-element structure holding an integer scaler and an enum unit, in the form
        /// attribute 3 of a register returns it. Values are scaled by ten to the power of the
        /// scaler.
        /// </summary>
        private static VARVALUE ScalerUnit(sbyte aScaler, UNIT_ENUM aUnit)
        {
            return Value(DLMSClassConstants.DT_STRUCTURE, new byte[] { 0x02, 0x02, 0x0F, (byte)aScaler, 0x16, (byte)aUnit });
        }

        /// <summary>
        /// Decodes the buffer with the client's own profile interpretation, numbering the entries
        /// from 1 as its profile read does without a selector.
        /// </summary>
        private static ProfileMeterData Decode(string aProfileObis, CAPTURE_OBJECT[] aColumns, Session aSession, params VARVALUE[][] aEntries)
        {
            PROFILE profile = new PROFILE();
            profile.obis = Utility.ConvertStrToOBISCode(aProfileObis);
            profile.capObjects = aColumns;
            profile.numCapObjects = (uint)aColumns.Length;
            // Each entry is one row, with its values in the same order as aColumns.
            profile.entries = aEntries.Select(e => new PROFILEBUF_ENTRY { numValues = (uint)e.Length, entryValues = e }).ToArray();
            profile.numEntries = (ushort)aEntries.Length;
            ProfileMeterData data = new ProfileMeterData();
            new SecureDLMSClient(null, new SupportedProperties()).InterpretProfile(false, profile, data, new ProfileMeterData(), aSession);
            for (int i = 0; i < data.ProfileMeterDataList.Count; i++)
                data.ProfileMeterDataList[i].HistoryNumber = i + 1;
            return data;
        }

        #endregion

        [Fact]
        public void BillingProfileIsSortedIntoDatesEnergiesTariffsAndDemands()
        {
            // The scaler-unit column comes last: the client carries a scaler on to the columns
            // after it within an entry.
            CAPTURE_OBJECT[] columns =
            {
                Column(3, "0.0.0.1.2.255", 2), Column(3, "1.0.1.8.1.255", 2),
                Column(4, "1.0.1.6.0.255", 2), Column(4, "1.0.1.6.0.255", 5),
                Column(3, "1.0.1.8.0.255", 2), Column(3, "1.0.1.8.0.255", 3)
            };
            // There are two histories, newest first: entry 1 is the March billing and entry 2 is
            // February. The columns are the billing date, the TOD register energy, the demand
            // value and its capture time, and then the main energy with its scaler-unit.
            ProfileMeterData profile = Decode("0.0.98.1.0.255", columns, Session.BILLING,
                new[] { Time(new DateTime(2024, 3, 1)), UInt(1000), UInt(42), Time(new DateTime(2024, 2, 20, 10, 15, 0)), UInt(123456), ScalerUnit(-1, UNIT_ENUM.ACTIVE_ENERGY_WH) },
                new[] { Time(new DateTime(2024, 2, 1)), UInt(900), UInt(40), Time(new DateTime(2024, 1, 5, 8, 0, 0)), UInt(100000), ScalerUnit(-1, UNIT_ENUM.ACTIVE_ENERGY_WH) });
            Cfg_MasterData masterData = new Cfg_MasterData();
            masterData.FdicOBISToParamater.Add("1.0.1.8.0.255", "Active energy import");
            DLMS_ReadingMasterData reading = new DLMS_ReadingMasterData();

            // The results go both into a per-read queue, dequeued below, and into the accumulated
            // FobjBillingMasterDTO, which is checked at the end.
            reading.Interpret_AssignProfileParameters(profile, masterData, 2, 1, 0);

            DLMS_BillingMasterDTO billing;
            Assert.True(reading.FObjDLMSMasterData.FobjBillingMaster_Bag_DTO.TryDequeue(out billing));
            // History numbers come from Decode's 1-based numbering, so the second entry's date is
            // stored under key 2.
            Assert.Equal(new DateTime(2024, 2, 1), billing.dto_billingDates.dicHistoryToBillingDates[2].billingDate);
            DLMS_RegisterDataParam energy = billing.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam[1].dicRegisterData[0];
            // The description is looked up by the column's OBIS code in FdicOBISToParamater.
            Assert.Equal("Active energy import", energy.ParamDescription);
            Assert.Equal("Wh", energy.ParameterUnit);
            // 123456 with scaler -1 gives 12345.6, and the unit text Wh comes from the unit enum.
            Assert.Equal("12345.6", energy.ParameterValue);
            // The TOD register value for history 2 stays at 900, with no scaling applied.
            Assert.Equal("900", billing.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy[2].dicTodToRegisterColl[1].dicRegisterData[0].ParameterValue);
            // The demand's capture time, attribute 5 of the class 4 column, is stored as that
            // register's dateTime.
            Assert.Equal(new DateTime(2024, 1, 5, 8, 0, 0), billing.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam[2].dicRegisterData[0].dateTime);
            // No TOD demand column was captured, so this dictionary stays empty.
            Assert.Empty(billing.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy);
            // The accumulated DTO holds both histories.
            Assert.Equal(2, reading.FObjDLMSMasterData.FobjBillingMasterDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.Count);
        }

        [Fact]
        public void LoadSurveyIntervalsAreGroupedByTheDayTheyStartInWithTheirFlags()
        {
            CAPTURE_OBJECT[] columns =
            {
                Column(8, "0.0.1.0.0.255", 2), Column(1, "0.0.96.10.1.255", 2),
                Column(3, "1.0.32.27.0.255", 2), Column(3, "1.0.32.27.0.255", 3)
            };
            // 0x80 sets only bit 7. Codes 0 and 7 are both registered in the master data, so each
            // interval gets one flag entry per code.
            VARVALUE status = Value(DLMSClassConstants.DT_UNSIGNED, new byte[] { 0x80 });
            VARVALUE noStatus = Value(DLMSClassConstants.DT_UNSIGNED, new byte[] { 0 });
            VARVALUE scaler = ScalerUnit(-1, UNIT_ENUM.VOLTAGE_V);
            // Newest first, as a LIFO meter sends them.
            ProfileMeterData profile = Decode("1.0.99.1.0.255", columns, Session.LoadSurvey,
                new[] { Time(new DateTime(2024, 3, 2, 0, 15, 0)), noStatus, UInt(2310), scaler },
                new[] { Time(new DateTime(2024, 3, 2, 0, 0, 0)), status, UInt(2305), scaler },
                new[] { Time(new DateTime(2024, 3, 1, 23, 45, 0)), noStatus, UInt(2300), scaler });
            Cfg_MasterData masterData = new Cfg_MasterData();
            masterData.FdicLSFlagCodeToInfo.Add(0, new LoadSurveyStatusFlag());
            masterData.FdicLSFlagCodeToInfo.Add(7, new LoadSurveyStatusFlag());
            DLMS_ReadingMasterData reading = new DLMS_ReadingMasterData();

            reading.Interpret_AssignProfileParameters(profile, masterData, 3, 1, 0);

            DLMS_LoadSurveyDataDTO survey;
            Assert.True(reading.FObjDLMSMasterData.FObjLoadSurveyMaster_Bag_DTO.TryDequeue(out survey));
            // Entries arrive newest first, but the days come out oldest first.
            Assert.Equal(new[] { new DateTime(2024, 3, 1), new DateTime(2024, 3, 2) }, survey.listLoadSurveyDay.Select(d => d.FDate));
            Dictionary<DateTime, DLMS_LoadSurveySIPData> firstDay = survey.listLoadSurveyDay[0].FSIPValues.dicSIPValues;
            // The 00:00 stamp closes the interval that began at 23:45, so it is filed under 1
            // March. The 00:15 interval belongs to 2 March.
            Assert.Equal(new[] { new DateTime(2024, 3, 1, 23, 45, 0), new DateTime(2024, 3, 2) }, firstDay.Keys);
            DLMS_LoadSurveySIPData midnight = firstDay[new DateTime(2024, 3, 2)];
            // 2305 with scaler -1 gives 230.5.
            Assert.Equal("230.5", midnight.listParameterRegister.dicRegisterData[0].ParameterValue);
            Assert.Equal("V", midnight.listParameterRegister.dicRegisterData[0].ParameterUnit);
            // Flags follow the order of the registered codes: code 0 is clear in 0x80 and code 7
            // is set.
            Assert.Equal(new[] { false, true }, midnight.listLoadSurveyFlag.Select(f => f.isValid));
            Assert.Equal(2, reading.FObjDLMSMasterData.FobjLoadSurveyMasterDTO.listLoadSurveyDay.Count);
        }

        [Fact]
        public void InstantaneousProfileFillsTheReadingAndItsWireType()
        {
            CAPTURE_OBJECT[] columns =
            {
                Column(8, "0.0.1.0.0.255", 2), Column(1, "0.0.42.0.0.255", 2), Column(3, "1.0.32.7.0.255", 2),
                Column(3, "1.0.1.8.0.255", 2), Column(3, "1.0.0.4.2.255", 2), Column(3, "1.0.0.4.5.255", 2)
            };
            // There is one entry: the clock, the logical device name as octets, a phase voltage as
            // a float, the energy, and then the two ratio values 100 and 5.
            ProfileMeterData profile = Decode("1.0.94.91.0.255", columns, Session.Instantaneous,
                new[] { Time(new DateTime(2024, 3, 1, 12, 0, 0)), Octets("XYZ12M0001"), Float(230.5f), UInt(98765), UInt(100), UInt(5) });
            DLMS_ReadingMasterData reading = new DLMS_ReadingMasterData();

            reading.Interpret_AssignProfileParameters(profile, new Cfg_MasterData(), 1, 1, 3);

            OnlineInstData data = reading.FObjDLMSMasterData.FObjInstData.FInstData;
            Assert.Equal(new DateTime(2024, 3, 1, 12, 0, 0), data.MeterDateTime);
            Assert.Equal("XYZ12M0001", data.LogicalDeviceName);
            Assert.Equal(230.5f, data.V1);
            // The uint energy becomes a double unchanged, because no scaler-unit column is
            // captured.
            Assert.Equal(98765d, data.ActiveImportTotalEnergy);
            // CTRatio is 100 divided by 5.
            Assert.Equal(20f, data.CTRatio);
            Assert.Equal("LT(3p4W)", data.MeterWireTypeDescription);
        }

        [Fact]
        public void EventProfileTakesItsLogAndEventTextsFromTheMasterData()
        {
            CAPTURE_OBJECT[] columns = { Column(8, "0.0.1.0.0.255", 2), Column(1, "0.0.96.11.0.255", 2) };
            // (Session)4 matches the 4 passed as the profile kind below.
            ProfileMeterData profile = Decode("0.0.99.98.0.255", columns, (Session)4,
                new[] { Time(new DateTime(2024, 3, 1, 6, 30, 0)), Value(DLMSClassConstants.DT_UNSIGNED, new byte[] { 2 }) });
            Cfg_MasterData masterData = new Cfg_MasterData();
            // The event log id is found from the profile's own OBIS code, and the log's
            // description is then found by that id.
            masterData.FdicOBISToEventLogId = new Dictionary<string, int> { { "0.0.99.98.0.255", 1 } };
            masterData.FdicEventLog.Add(1, "Standard event log");
            // The captured value 2 is matched on EventCode within log 1 to give the event
            // description.
            masterData.FListReadingEvent = new List<ReadingEvents> { new ReadingEvents { EventCode = 2, EventDescription = "Power up", EventLogID = 1 } };
            DLMS_ReadingMasterData reading = new DLMS_ReadingMasterData();

            reading.Interpret_AssignProfileParameters(profile, masterData, 4, 1, 0);

            DLMS_EventDataDTO item = Assert.Single(reading.FObjDLMSMasterData.FObjEventDataDTOList);
            Assert.Equal(1, item.EventLogID);
            Assert.Equal("Standard event log", item.EventLogDescription);
            Assert.Equal("Power up", item.EventsDetail.EventDescription);
            Assert.Equal(new DateTime(2024, 3, 1, 6, 30, 0), item.EventsDetail.EventDataTime);
        }

        [Fact]
        public void HarmonicsProfileGivesOneRowPerOrderWithItsPhases()
        {
            // The fifth OBIS group, 5 or 3, gives the harmonic order, and the third group, 32 or
            // 52, decides which phase field a value goes to.
            CAPTURE_OBJECT[] columns =
            {
                Column(8, "0.0.1.0.0.255", 2), Column(3, "1.0.32.7.5.255", 2),
                Column(3, "1.0.32.7.3.255", 2), Column(3, "1.0.52.7.3.255", 2)
            };
            ProfileMeterData profile = Decode("1.0.99.2.0.255", columns, (Session)5,
                new[] { Time(new DateTime(2024, 3, 1, 9, 0, 0)), Float(1.5f), Float(2.5f), Float(3.5f) });
            DLMS_ReadingMasterData reading = new DLMS_ReadingMasterData();

            reading.Interpret_AssignProfileParameters(profile, new Cfg_MasterData(), 5, 1, 0);

            DLMS_HarmonicsData harmonics = reading.FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData;
            Assert.Equal(new DateTime(2024, 3, 1, 9, 0, 0), harmonics.DateTimeStamp);
            // Rows are ordered by harmonic order, not by column order.
            Assert.Equal(new[] { 3, 5 }, harmonics.HarmonicsList.Select(h => h.sno));
            Assert.Equal(2.5f, harmonics.HarmonicsList[0].rphase);
            Assert.Equal(3.5f, harmonics.HarmonicsList[0].yphase);
            // No column supplies the third phase for order 3, so bphase stays null.
            Assert.Null(harmonics.HarmonicsList[0].bphase);
        }

        [Fact]
        public void DateTimeSetTransactionCarriesTheTimeAdvancedByTheDrift()
        {
            DLMS_TimeSet timeSet = new DLMS_TimeSet();
            timeSet._newDateTime = new DateTime(2024, 3, 3, 10, 20, 30); // a Sunday
            // The drift is the moment five seconds ago, and the transaction adds the time elapsed
            // since then to _newDateTime.
            timeSet._timeDrift = DateTime.Now.AddSeconds(-5);
            timeSet.isDSTApplied = true;

            DLMS_UNION clock;
            timeSet.Prepare_DateTimeSetTransaction(out clock);

            ClockDateTime time = clock.Clock.datetime;
            // DLMS numbers weekdays from Monday as 1, so Sunday is 7.
            Assert.Equal(new object[] { 2024u, (byte)3, (byte)3, (byte)7, (byte)10, (byte)20 },
                new object[] { time.year, time.month, time.dayOfMonth, time.dayOfWeek, time.hour, time.minute });
            // This is 30 seconds plus about 5 elapsed, with one extra second allowed in case the
            // clock ticks during the test.
            Assert.InRange(time.second, (byte)35, (byte)36);
            // 0x8000 marks the deviation as not specified.
            Assert.Equal(0x8000u, time.deviation);
            // isDSTApplied enables daylight saving in the clock object.
            Assert.Equal(1, clock.Clock.daylight_enabled);
            Assert.Equal("0.0.1.0.0.255", Utility.ObisToString(clock.Clock.obis));
        }

        [Fact]
        public void IPAddressesConvertBetweenTextAndThePackedValue()
        {
            DLMS_EthernetConfiguration configuration = new DLMS_EthernetConfiguration();

            Assert.Equal(0xC0A8010Au, configuration.ConvertStrIPToInt("192.168.1.10"));
            Assert.Equal("192.168.1.10", configuration.ConvertIntToIPStr(0xC0A8010A));
            // Three parts raise FormatException, and a part above 255 raises OverflowException.
            Assert.Throws<FormatException>(() => configuration.ConvertStrIPToInt("192.168.1"));
            Assert.Throws<OverflowException>(() => configuration.ConvertStrIPToInt("192.168.1.300"));
        }
    }
}
