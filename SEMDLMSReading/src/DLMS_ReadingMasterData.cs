using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DLMS;
using SEMDLMSReading.DTO;
using SEMDLMSReading.DTO.Reading;
using SEMDLMSReading.Obis;
using VelriNex.ConfigurationData;
using static DLMS.DataStructure;

namespace SEMDLMSReading
{
    /// <summary>
    /// Turns the profiles the DLMS client reads (ProfileMeterData: one MeterData per buffer
    /// entry, its registers keyed by OBIS code in capture order, with value text, scaler, unit
    /// and time) into the reading DTOs the reading screens and the report show.
    /// </summary>
    public partial class DLMS_ReadingMasterData
    {
        public DLMS_MasterDataDTO FObjDLMSMasterData { get; set; }

        public DLMS_ReadingMasterData()
        {
            FObjDLMSMasterData = new DLMS_MasterDataDTO();
        }

        /// <summary>
        /// Interprets one session's profile (the session numbers of DLMS_GlobalDeclaration.Session)
        /// into FObjDLMSMasterData. Descriptions, event and billing-cause texts and load survey
        /// flags come from the master data. aMeterType is the meter type code read from the meter
        /// (0 three-phase three-wire); it decides the wire type of an instantaneous reading.
        /// aFamilyTypeID does not change the interpretation. Unknown sessions are ignored.
        /// </summary>
        public void Interpret_AssignProfileParameters(ProfileMeterData aProfileMeterData, Cfg_MasterData aMasterData, int aSessionID, int aFamilyTypeID, uint aMeterType)
        {
            if (aProfileMeterData == null)
                return;
            List<MeterData> rows = aProfileMeterData.ProfileMeterDataList;
            switch ((DLMS_GlobalDeclaration.Session)aSessionID)
            {
                case DLMS_GlobalDeclaration.Session.Instantaneous:
                    FObjDLMSMasterData.FObjInstData.FInstData = InterpretInstantaneous(rows, aMeterType);
                    break;
                case DLMS_GlobalDeclaration.Session.Billing:
                    InterpretBilling(rows, aMasterData);
                    break;
                case DLMS_GlobalDeclaration.Session.LoadSurvey:
                    InterpretLoadSurvey(rows, aMasterData);
                    break;
                case DLMS_GlobalDeclaration.Session.Events:
                    FObjDLMSMasterData.FObjEventDataDTOList = InterpretEvents(rows, aMasterData);
                    break;
                case DLMS_GlobalDeclaration.Session.VoltageHarmonics:
                case DLMS_GlobalDeclaration.Session.CurrentHarmonics:
                case DLMS_GlobalDeclaration.Session.VoltageInterHarmonics:
                case DLMS_GlobalDeclaration.Session.CurrentInterHarmonics:
                    FObjDLMSMasterData.FObjHarmonicsDataDTO.FHarmonicsData = InterpretHarmonics(rows);
                    break;
            }
        }

        #region Billing

        /// <summary>
        /// One entry per history number (1 the current period). Electricity registers (A = 1)
        /// are sorted by value group D and E: energies (D 8) and maximum demands (D 6), total
        /// (E 0) or per tariff (E the tariff number). The billing date is the entry's billing
        /// time stamp. The read's result is queued and merged into FobjBillingMasterDTO.
        /// </summary>
        private void InterpretBilling(List<MeterData> aRows, Cfg_MasterData aMasterData)
        {
            DLMS_BillingMasterDTO billing = new DLMS_BillingMasterDTO();
            foreach (MeterData row in aRows)
            {
                int history = row.HistoryNumber;
                DLMS_RegisterCollection mainEnergy = new DLMS_RegisterCollection();
                DLMS_RegisterCollection mainMD = new DLMS_RegisterCollection();
                DLMS_Billing_TODWiseDTO todEnergy = new DLMS_Billing_TODWiseDTO();
                DLMS_Billing_MD_TODWiseChildDTO todMD = new DLMS_Billing_MD_TODWiseChildDTO();
                string cause = string.Empty;

                foreach (RegisterData register in row.RegisterDataDic.Values)
                {
                    ObisCode obis = register.Obis;
                    if (Utility.ObisToString(obis) == DLMS_ObisCodes.BillingCause)
                        cause = GetBillingCause(register, aMasterData);
                    else if (obis.a == 1 && obis.d == DLMS_ObisCodes.EnergyIntegral)
                        AddRegister(obis.e == 0 ? mainEnergy : GetTariffCollection(todEnergy.dicTodToRegisterColl, obis.e), register, aMasterData);
                    else if (obis.a == 1 && obis.d == DLMS_ObisCodes.MaximumDemand)
                        AddRegister(obis.e == 0 ? mainMD : GetTariffCollection(todMD.dicTODNo_To_Energies, obis.e), register, aMasterData);
                }

                DateTime? billingDate = row.BillingPeriodData;
                RegisterData unixBillingDate;
                if (!billingDate.HasValue && row.RegisterDataDic.TryGetValue(Utility.ConvertStrToOBISCode(DLMS_ObisCodes.BillingDateUnixTime), out unixBillingDate))
                    billingDate = unixBillingDate.dateTime;
                if (billingDate.HasValue)
                {
                    DLMS_BillingDetails details = new DLMS_BillingDetails();
                    details.billingDate = billingDate.Value;
                    details.causeOfBilling = cause;
                    billing.dto_billingDates.dicHistoryToBillingDates[history] = details;
                }
                if (mainEnergy.dicRegisterData.Count > 0)
                    billing.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam[history] = mainEnergy;
                if (mainMD.dicRegisterData.Count > 0)
                    billing.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam[history] = mainMD;
                if (todEnergy.dicTodToRegisterColl.Count > 0)
                    billing.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy[history] = todEnergy;
                if (todMD.dicTODNo_To_Energies.Count > 0)
                    billing.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy[history] = todMD;
            }

            DLMS_BillingMasterDTO master = FObjDLMSMasterData.FobjBillingMasterDTO;
            foreach (KeyValuePair<int, DLMS_BillingDetails> item in billing.dto_billingDates.dicHistoryToBillingDates)
                master.dto_billingDates.dicHistoryToBillingDates[item.Key] = item.Value;
            foreach (KeyValuePair<int, DLMS_RegisterCollection> item in billing.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam)
                master.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam[item.Key] = item.Value;
            foreach (KeyValuePair<int, DLMS_RegisterCollection> item in billing.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam)
                master.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam[item.Key] = item.Value;
            foreach (KeyValuePair<int, DLMS_Billing_TODWiseDTO> item in billing.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy)
                master.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy[item.Key] = item.Value;
            foreach (KeyValuePair<int, DLMS_Billing_MD_TODWiseChildDTO> item in billing.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy)
                master.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy[item.Key] = item.Value;
            FObjDLMSMasterData.FobjBillingMaster_Bag_DTO.Enqueue(billing);
        }

        private static DLMS_RegisterCollection GetTariffCollection(Dictionary<int, DLMS_RegisterCollection> aTariffs, int aTariff)
        {
            DLMS_RegisterCollection collection;
            if (!aTariffs.TryGetValue(aTariff, out collection))
            {
                collection = new DLMS_RegisterCollection();
                aTariffs.Add(aTariff, collection);
            }
            return collection;
        }

        /// <summary>
        /// The master data's text of the billing cause code, else the code itself.
        /// </summary>
        private static string GetBillingCause(RegisterData aRegister, Cfg_MasterData aMasterData)
        {
            double code = GetScaledValue(aRegister);
            string description;
            if (!double.IsNaN(code) && aMasterData != null && aMasterData.FdicBillingCauseToDescription != null &&
                aMasterData.FdicBillingCauseToDescription.TryGetValue((int)code, out description))
                return description;
            return aRegister.Value ?? string.Empty;
        }

        #endregion

        #region Load survey

        /// <summary>
        /// Each entry is one interval, keyed by its end time (the entry's clock column). The
        /// status column (0.0.96.10.x.255) becomes the interval's flags; every other column but
        /// the clock is a logged register. Intervals are sorted by time and grouped by the day
        /// they start in. A read with intervals is queued and merged into FobjLoadSurveyMasterDTO.
        /// </summary>
        private void InterpretLoadSurvey(List<MeterData> aRows, Cfg_MasterData aMasterData)
        {
            DLMS_LoadSurveyDataDTO master = FObjDLMSMasterData.FobjLoadSurveyMasterDTO;
            DLMS_LoadSurveyDataDTO survey = new DLMS_LoadSurveyDataDTO();
            survey.sipInterval = master.sipInterval;
            survey.loggerName = master.loggerName;

            foreach (MeterData row in aRows.Where(r => r.BillingPeriodData.HasValue).OrderBy(r => r.BillingPeriodData.Value))
            {
                DLMS_LoadSurveySIPData interval = new DLMS_LoadSurveySIPData();
                foreach (RegisterData register in row.RegisterDataDic.Values)
                {
                    if (register.classId == (ushort)HEXCONSTANTS.Clock)
                        continue;
                    if (register.Obis.a == 0 && register.Obis.c == DLMS_ObisCodes.ServiceEntries && register.Obis.d == DLMS_ObisCodes.ProfileStatus)
                        interval.listLoadSurveyFlag = GetStatusFlags(register, aMasterData);
                    else
                        AddRegister(interval.listParameterRegister, register, aMasterData);
                }
                AddInterval(survey.listLoadSurveyDay, row.BillingPeriodData.Value, interval);
                AddInterval(master.listLoadSurveyDay, row.BillingPeriodData.Value, interval);
            }
            if (survey.listLoadSurveyDay.Count > 0)
                FObjDLMSMasterData.FObjLoadSurveyMaster_Bag_DTO.Enqueue(survey);
        }

        private static void AddInterval(List<DLMS_LoadSurveyDay> aDays, DateTime aIntervalEnd, DLMS_LoadSurveySIPData aInterval)
        {
            DateTime date = aIntervalEnd.AddSeconds(-1).Date;
            DLMS_LoadSurveyDay day = aDays.FirstOrDefault(d => d.FDate == date);
            if (day == null)
            {
                day = new DLMS_LoadSurveyDay();
                day.FDate = date;
                int index = aDays.FindIndex(d => d.FDate > date);
                aDays.Insert(index < 0 ? aDays.Count : index, day);
            }
            day.FSIPValues.dicSIPValues[aIntervalEnd] = aInterval;
        }

        /// <summary>
        /// One flag per load survey flag of the master data, set when the status bit numbered by
        /// the flag code is set (taking the flag code as the bit number is a guess).
        /// </summary>
        private static List<DLMS_LoadSurveyStatusFlag> GetStatusFlags(RegisterData aStatus, Cfg_MasterData aMasterData)
        {
            List<DLMS_LoadSurveyStatusFlag> flags = new List<DLMS_LoadSurveyStatusFlag>();
            if (aMasterData == null || aMasterData.FdicLSFlagCodeToInfo == null)
                return flags;
            ulong status = 0;
            if (aStatus.ValueType == DLMSClassConstants.DT_BIT_STRING || aStatus.ValueType == DLMSClassConstants.DT_OCTET_STRING)
                ulong.TryParse(aStatus.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out status);
            else
                ulong.TryParse(aStatus.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out status);
            foreach (int flagCode in aMasterData.FdicLSFlagCodeToInfo.Keys)
            {
                DLMS_LoadSurveyStatusFlag flag = new DLMS_LoadSurveyStatusFlag();
                flag.FlagCode = flagCode;
                flag.isValid = flagCode >= 0 && flagCode < 64 && ((status >> flagCode) & 1) == 1;
                flags.Add(flag);
            }
            return flags;
        }

        #endregion

        #region Events

        /// <summary>
        /// One event per entry with an event code (0.0.96.11.x.255): its time is the entry's
        /// clock, its log the master data's event log of the profile's OBIS code, its text the
        /// master data's event of that code and log (else the code).
        /// </summary>
        private static List<DLMS_EventDataDTO> InterpretEvents(List<MeterData> aRows, Cfg_MasterData aMasterData)
        {
            List<DLMS_EventDataDTO> events = new List<DLMS_EventDataDTO>();
            foreach (MeterData row in aRows)
            {
                RegisterData code = row.RegisterDataDic.Values.FirstOrDefault(r => r.Obis.a == 0 &&
                    r.Obis.c == DLMS_ObisCodes.ServiceEntries && r.Obis.d == DLMS_ObisCodes.EventCode);
                if (code == null)
                    continue;

                DLMS_EventDataDTO item = new DLMS_EventDataDTO();
                int logID = 0;
                string text;
                if (aMasterData != null && aMasterData.FdicOBISToEventLogId != null)
                    aMasterData.FdicOBISToEventLogId.TryGetValue(Utility.ObisToString(row.ProfileObisCode), out logID);
                item.EventLogID = logID;
                if (aMasterData != null && aMasterData.FdicEventLog != null && aMasterData.FdicEventLog.TryGetValue(logID, out text))
                    item.EventLogDescription = text;

                item.EventsDetail.EventDataTime = GetRowTime(row) ?? default(DateTime);
                double eventCode = GetScaledValue(code);
                ReadingEvents readingEvent = null;
                if (aMasterData != null && aMasterData.FListReadingEvent != null && !double.IsNaN(eventCode))
                    readingEvent = aMasterData.FListReadingEvent.FirstOrDefault(e => e.EventCode == (int)eventCode && e.EventLogID == logID);
                item.EventsDetail.EventDescription = readingEvent != null ? readingEvent.EventDescription : code.Value;
                events.Add(item);
            }
            return events;
        }

        #endregion

        #region Harmonics

        /// <summary>
        /// Harmonics registers are 1.0.C.D.E.255 with C the phase quantity (31/51/71 currents,
        /// 32/52/72 voltages of L1 to L3) and E the harmonic order; one row per order, sorted.
        /// The time stamp is the entry's clock.
        /// </summary>
        private static DLMS_HarmonicsData InterpretHarmonics(List<MeterData> aRows)
        {
            DLMS_HarmonicsData harmonics = new DLMS_HarmonicsData();
            SortedDictionary<int, HarmonicsValues> orders = new SortedDictionary<int, HarmonicsValues>();
            foreach (MeterData row in aRows)
            {
                DateTime? time = GetRowTime(row);
                if (time.HasValue)
                    harmonics.DateTimeStamp = time.Value;
                foreach (RegisterData register in row.RegisterDataDic.Values)
                {
                    int order = register.Obis.e;
                    if (register.Obis.a != 1 || order < 1 || order > DLMS_ObisCodes.HighestHarmonicOrder)
                        continue;
                    HarmonicsValues values;
                    if (!orders.TryGetValue(order, out values))
                    {
                        values = new HarmonicsValues();
                        values.sno = order;
                        orders.Add(order, values);
                    }
                    float value = (float)GetScaledValue(register);
                    switch (register.Obis.c)
                    {
                        case DLMS_ObisCodes.CurrentL1:
                        case DLMS_ObisCodes.VoltageL1:
                            values.rphase = value;
                            break;
                        case DLMS_ObisCodes.CurrentL2:
                        case DLMS_ObisCodes.VoltageL2:
                            values.yphase = value;
                            break;
                        case DLMS_ObisCodes.CurrentL3:
                        case DLMS_ObisCodes.VoltageL3:
                            values.bphase = value;
                            break;
                    }
                }
            }
            harmonics.HarmonicsList = orders.Values.Where(v => v.rphase.HasValue || v.yphase.HasValue || v.bphase.HasValue).ToList();
            return harmonics;
        }

        #endregion

        #region Register helpers

        private static void AddRegister(DLMS_RegisterCollection aCollection, RegisterData aRegister, Cfg_MasterData aMasterData)
        {
            aCollection.dicRegisterData.Add(aCollection.dicRegisterData.Count, ToRegisterDataParam(aRegister, aMasterData));
        }

        private static DLMS_RegisterDataParam ToRegisterDataParam(RegisterData aRegister, Cfg_MasterData aMasterData)
        {
            DLMS_RegisterDataParam param = new DLMS_RegisterDataParam();
            string description, category;
            GetParameterDescription(aRegister.Obis, aMasterData, out description, out category);
            param.ParamDescription = description;
            param.Category = category;
            param.ParameterUnit = aRegister.Unit ?? string.Empty;
            double value = GetScaledValue(aRegister);
            param.ParameterValue = double.IsNaN(value) ? GetTextValue(aRegister) : value.ToString("R", CultureInfo.InvariantCulture);
            param.dateTime = aRegister.dateTime;
            return param;
        }

        /// <summary>
        /// In order: the master data's language-wise description and category of the OBIS code;
        /// its parameter name; for a harmonics register, phase and harmonic type from the master
        /// data's phase (by C) and harmonic (by D) descriptions with the order (E); the client's
        /// OBIS name; the OBIS code itself.
        /// </summary>
        private static void GetParameterDescription(ObisCode aObis, Cfg_MasterData aMasterData, out string aDescription, out string aCategory)
        {
            string obis = Utility.ObisToString(aObis);
            aDescription = null;
            aCategory = string.Empty;
            if (aMasterData != null)
            {
                int obisCodeID;
                ParameterDetail detail;
                PhaseInfo phase;
                HarmonicDescription harmonic;
                if (aMasterData.FdicOBISToOBISCodeID != null && aMasterData.FdicOBISToOBISCodeID.TryGetValue(obis, out obisCodeID) &&
                    aMasterData.FdicOBISCodeIDToCultureParameter != null && aMasterData.FdicOBISCodeIDToCultureParameter.TryGetValue(obisCodeID, out detail))
                {
                    aDescription = detail.Name;
                    aCategory = detail.Category ?? string.Empty;
                }
                else if (aMasterData.FdicOBISToParamater != null && aMasterData.FdicOBISToParamater.TryGetValue(obis, out aDescription))
                {
                }
                else if (aObis.e >= 1 && aObis.e <= DLMS_ObisCodes.HighestHarmonicOrder &&
                    aMasterData.FdicPhaseDescription != null && aMasterData.FdicPhaseDescription.TryGetValue(aObis.c, out phase) &&
                    aMasterData.FdicHarmonicDescription != null && aMasterData.FdicHarmonicDescription.TryGetValue(aObis.d, out harmonic))
                {
                    aDescription = phase.Type + " " + phase.Phase + " " + harmonic.Type + " " + harmonic.Property + " " + aObis.e;
                    aCategory = harmonic.Type ?? string.Empty;
                }
            }
            if (string.IsNullOrEmpty(aDescription))
                aDescription = Utility.GetOBISName(obis);
            if (string.IsNullOrEmpty(aDescription))
                aDescription = obis;
        }

        /// <summary>
        /// The register's number scaled by its scaler (value x 10^scaler), NaN when it is not a
        /// number.
        /// </summary>
        private static double GetScaledValue(RegisterData aRegister)
        {
            double value;
            if (!double.TryParse(aRegister.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return double.NaN;
            if (aRegister.Scaler < 0)
                return value / Math.Pow(10, -aRegister.Scaler);
            return value * Math.Pow(10, aRegister.Scaler);
        }

        /// <summary>
        /// Octet strings come as hex text from the client and are turned back into their
        /// characters; other values as they are.
        /// </summary>
        private static string GetTextValue(RegisterData aRegister)
        {
            if (aRegister.Value == null)
                return string.Empty;
            if (aRegister.ValueType == DLMSClassConstants.DT_OCTET_STRING)
                return Utility.ConvertHexStringToAscii(aRegister.Value).TrimEnd('\0');
            return aRegister.Value;
        }

        /// <summary>
        /// The entry's time stamp: the time the client took from its clock column, else the
        /// clock register's own time.
        /// </summary>
        private static DateTime? GetRowTime(MeterData aRow)
        {
            if (aRow.BillingPeriodData.HasValue)
                return aRow.BillingPeriodData;
            RegisterData clock = aRow.RegisterDataDic.Values.FirstOrDefault(r => r.classId == (ushort)HEXCONSTANTS.Clock);
            return clock != null ? clock.dateTime : null;
        }

        #endregion
    }
}
