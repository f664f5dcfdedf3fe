/*
 * Fills the STOD part of a configuration object with supported option flags, limit records and
 * starting records. AssignSectionOptions replaces the options object, builds section info under
 * the tariff rate MD logical section and derives the supported sub-section list. It loads seven
 * limit records before calling the sub-section methods, because AssignSixthSubSection sizes its
 * records from the MD register limit, and AssignFirstSubSection may add the demand sampling limit.
 * It then empties the season list and calls InitializeDayTypeRecord, which sizes the day type list
 * from the day type limit loaded earlier. Sub-section methods log and swallow their own
 * exceptions, while the outer catch ends the whole setup.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using BriviNex.Interface;
using PririNo;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptStodDataProvider : IOptionProvider
    {
        #region Constant
        /// <summary>
        /// Sub-section numbers looked up by value in FlistSubSecSupp. Their position in that list
        /// picks the matching entry of FObjListStructSubSectionMaster.
        /// </summary>
        private const int SS1 = 1;
        private const int SS2 = 2;
        private const int SS3 = 3;
        private const int SS4 = 4;
        private const int SS5 = 5;
        private const int SS6 = 6;
        #endregion

        #region Method
        /// <summary>
        /// Rebuilds the day type list from scratch, with one record per day type from 1 up to
        /// FSeasonMaxDayType.FMin inclusive; a minimum of 0 leaves the list empty.
        /// FSeasonMaxDayType must already be loaded. AssignSectionOptions does this before calling
        /// here, and being public, any direct caller must do the same.
        /// </summary>
        public void InitializeDayTypeRecord(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjStodData.FObjListDayTypeRecord = new List<ConfigurationData.DayTypeRecord>();
                ConfigurationData.DayTypeRecord ObjDayType;

                // Each day type record gets its own copy of this list, so a change made through
                // one record's FMDReg stays in that record.
                List<int> ListMD = new List<int>();
                ListMD.Add(1);

                // Example: with FMin = 3 this adds day types 1, 2 and 3. Each is selected, starts
                // at minute 0, ends at 1440, uses rate register 1 and has MD register list [1].
                for (int i = 1; i <= AObjCfgData.FObjStodData.FSeasonMaxDayType.FMin; i++)
                { 
                    ObjDayType = new ConfigurationData.DayTypeRecord();
                    ObjDayType.FDayType = i;
                    ObjDayType.FIsSelected = true;
                    ObjDayType.FStartTimeMins = 0;
                    ObjDayType.FEndTimeMins = 1440; //24hrs
                    ObjDayType.FRateReg = 1;
                    ObjDayType.FMDReg = new List<int>(ListMD);
                    AObjCfgData.FObjStodData.FObjListDayTypeRecord.Add(ObjDayType);
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log("STODGenInfoDataProvider", "InitializeDayTypeRecord - On Exe: " + ex.Message);
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Sub-section 2 sets the two season date flags. Its option list is found by SS2's position
        /// in the supported list, e.g. index 0 when the list is [2, 5].
        /// </summary>
        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS2);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjStodData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjStodData.FObjOptions.FIsSeasonDateSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODSS2SeasonDate);
                AObjCfgData.FObjStodData.FObjOptions.FIsSeasonDateDOW = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODSS2SeasonDOW);
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignSecondSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Sub-section 3 sets only the day type flag.
        /// </summary>
        private void AssignThirdSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS3);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjStodData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjStodData.FObjOptions.FIsDayTypeOption = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODSS3DayType);
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignThirdSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Sub-section 4 sets only the day type start index flag. A model without it keeps the
        /// initial value from the new options object.
        /// </summary>
        private void AssignFourthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS4);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjStodData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjStodData.FObjOptions.FIsDayTypeStartTypeIndexSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODSS4StartIndex);
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignFourthSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Sub-section 5 sets the time, rate and MD flags. An exception on one of them leaves the
        /// later ones at their initial values.
        /// </summary>
        private void AssignFifthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS5);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjStodData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjStodData.FObjOptions.FIsSS5TimeSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODSS5Time);
                AObjCfgData.FObjStodData.FObjOptions.FIsSS5RateSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODSS5Rate);
                AObjCfgData.FObjStodData.FObjOptions.FIsSS5MD5Sup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODSS5MD);
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignFifthSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Although written after the others, this runs first from AssignSectionOptions. Besides
        /// seven channel and period flags, it loads the demand sampling limits, but only when the
        /// DSP period flag comes back true.
        /// </summary>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjStodData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjStodData.FObjOptions.FIsDIPPeriodSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.DIPPeriod);
                AObjCfgData.FObjStodData.FObjOptions.FIsSTODOffSetSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.STODOFFSET);
                AObjCfgData.FObjStodData.FObjOptions.FIsDSPPeriodSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.TODDSPPERIOD);
                AObjCfgData.FObjStodData.FObjOptions.FIsPrimaryChnMDSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.Primary_Chn_MD);
                AObjCfgData.FObjStodData.FObjOptions.FIsPrimaryChnRateSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.Primary_Chn_Rate);
                AObjCfgData.FObjStodData.FObjOptions.FIsSecChnMDSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.Secondary_Chn_MD);
                AObjCfgData.FObjStodData.FObjOptions.FIsSecChnRateSup = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.STODOPTIONS.Secondary_Chn_Rate);

                // With the flag false, ObjSTODDSPLimit and FDemandSamplingPeriod are not touched
                // here, so they keep whatever values they already had.
                if (AObjCfgData.FObjStodData.FObjOptions.FIsDSPPeriodSup)
                {                    
                    AObjCfgData.FObjStodData.ObjSTODDSPLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.DEMANDSAMPLINGMAX);
                    // The period is cleared to 0 right after its limits are loaded, so it starts
                    // from a known value each time the limits are refreshed.
                    AObjCfgData.FObjStodData.FDemandSamplingPeriod = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
            }
        }
       
        /// <summary>
        /// Unlike the other sub-section methods, this reads no options. It builds one MD trigger
        /// record per MD register, and each record starts with the first entry of
        /// FObjListMDTriggerParameters.
        /// </summary>
        private void AssignSixthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjStodData.FObjListMDTriggerRecord = new List<ConfigurationData.MDTriggerRecord>();

                ConfigurationData.MDTriggerRecord ObjMDTrigger;
                // Example: with FMax = 4 the records get register numbers 1, 2, 3 and 4. With an
                // FMax of 0 the list stays empty.
                for (int i = 0; i < AObjCfgData.FObjStodData.ObjSTODMDRegister.FMax; i++)
                {
                    ObjMDTrigger = new ConfigurationData.MDTriggerRecord();
                    ObjMDTrigger.FMDRegisterNumber = i + 1;
                    // Every record gets the same parameter code and name, so the first trigger
                    // parameter entry must exist whenever FMax is above 0.
                    ObjMDTrigger.FParameterCode = AObjCfgData.FObjStodData.FObjListMDTriggerParameters[0].FParameterCode;
                    ObjMDTrigger.FParameterName = AObjCfgData.FObjStodData.FObjListMDTriggerParameters[0].FParameterName;
                    AObjCfgData.FObjStodData.FObjListMDTriggerRecord.Add(ObjMDTrigger);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("OptStodDataProvider", "AssignSixthSubSection - On Exe: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Explicit interface entry point, reachable only through an IOptionProvider reference.
        /// Limits are loaded before the sub-section methods because AssignSixthSubSection reads the
        /// MD register limit and InitializeDayTypeRecord reads the day type limit.
        /// </summary>
        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // A new options object clears all flags from any earlier call.
                AObjCfgData.FObjStodData.FObjOptions = new ConfigurationData.STODOptions();               

                //For Setting Up Option Master and Sub Section
                AObjCfgData.FObjStodData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.TARIFFRATEMD, (int)ConstantDeclaration.SectionNames.STOD);

                //Selected Meter model supported Subsection
                AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjStodData.FObjSectionInfo);

                //Minimum and Maximum Value of limit pass AObjCfgData and Limit ConfigId
                AObjCfgData.FObjStodData.ObjSTODPrimaryMDChanLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.STODEnergyChannel_MDRegister);
                AObjCfgData.FObjStodData.ObjSTODPrimaryRateChanLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.STODEnergyChannel_RateRegister);
                AObjCfgData.FObjStodData.ObjSTODSeasonLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.STODMaxSeason);
                AObjCfgData.FObjStodData.ObjSTODSwitchingTimeZoneLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.STODMaxSwitchingTimeZone);
                AObjCfgData.FObjStodData.ObjSTODMDRegister = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.STODMDREGISTER);
                AObjCfgData.FObjStodData.ObjSTODRateRegister = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.STODRATEREGISTER);
                // InitializeDayTypeRecord at the end reads FMin from this limit.
                AObjCfgData.FObjStodData.FSeasonMaxDayType = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.STODDAYTYPE);

                //First Sub Section in STOD
                if (AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
                {
                    AssignFirstSubSection(AObjCfgData);
                }
                //Second Sub Section in STOD
                if (AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
                {
                    AssignSecondSubSection(AObjCfgData);
                }

                //Third Sub Section in STOD
                if (AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS3) >= 0)
                {
                    AssignThirdSubSection(AObjCfgData);
                }

                //Fourth Sub Section in STOD
                if (AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS4) >= 0)
                {
                    AssignFourthSubSection(AObjCfgData);
                }

                //Fifth Sub Section in STOD
                if (AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS5) >= 0)
                {
                    AssignFifthSubSection(AObjCfgData);
                }

                //Sixth Sub Section in STOD
                if (AObjCfgData.FObjStodData.FObjOptions.FlistSubSecSupp.IndexOf(SS6) >= 0)
                {
                    // If sub-section 6 is not supported, FObjListMDTriggerRecord is not rebuilt
                    // here and keeps whatever it held before.
                    AssignSixthSubSection(AObjCfgData);
                }

                // The season list is reset to empty and the day type list rebuilt whatever
                // sub-sections the model supports, unless an earlier step threw.
                AObjCfgData.FObjStodData.FObjListSeasonRecord = new List<ConfigurationData.SeasonRecord>();
                InitializeDayTypeRecord(AObjCfgData);
            }
            catch (Exception ex)
            {
                // A failure in any step above skips the rest, including the season and day type
                // reset.
                Logger.Log("OptStodDataProvider", "AssignSectionOptions - On Exe: " + ex.Message);
            }
        }
    }
}
