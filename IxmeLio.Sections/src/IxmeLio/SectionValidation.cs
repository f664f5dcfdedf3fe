/*
 * Picks a validator object for a section number and uses it to score sections of a configuration
 * data object, where a zero code means the section passed. GetValidationCode walks each section
 * that is present and visited, gets its code through GetOfflineValidationCode, and writes the
 * outcome into that section's configured flag, adding some codes to a caller-supplied list. Every
 * validation call first reassigns the shared IObj field through AssignObject, so the field only
 * ever holds the validator for the latest section. The remaining public methods read the per-group
 * section master lists to report whether supported sections are all configured and whether any
 * group is only partly configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using ZalviLin;
using ObteVan;
using IxmeLio.Interface;
using IxmeLio.Sections.FCTValidation;
using IxmeLio.Sections.FieldValidation;
using IxmeLio.Sections.ISTValidation;
using VelriNex;
using Spark.Extensions;

namespace IxmeLio
{
    /// <summary>
    /// Holds no state other than the validator field, which each validation call overwrites before
    /// use.
    /// </summary>
    public class SectionValidation
    {
        /// <summary>
        /// Set by AssignObject through its ref parameter; it becomes null after an unmatched
        /// section number and is replaced on every GetResultCode and GetOfflineValidationCode call.
        /// </summary>
        private IValidateSections IObj; 

        /// <summary>
        /// To assing the corresponding object
        /// </summary>
        public void AssignObject(ref IValidateSections IObj, Int32 ASectionNo)
        {
            // Writes a new value into the ref argument on every successful call; passing the IObj
            // field, as the validation methods here do, replaces whatever validator the field held
            // before.
            try
            {
                // Section numbers come from two enums, ESectionNumber and ISTSections, both cast
                // to Int32; because C# rejects duplicate case constants, the values used here from
                // the two enums cannot coincide.
                switch (ASectionNo)
                {
                    // Each case builds a fresh validator, so no validator state carries over from
                    // one section to the next.
                    case (Int32)ESectionNumber.eSecHoliday:
                        IObj = new ValidateHoliday();
                        break;
                    case (Int32)ESectionNumber.eEnergyDefinition:
                        IObj = new ValidateEnergyDefinition();
                        break;
                    case (Int32)ESectionNumber.eSecLoadSurvey:
                        IObj = new ValidateLoadSurvey();
                        break;
                    case (Int32)ESectionNumber.eSecMidnightEnergySnap:
                        IObj = new ValidateMidnightSnap();
                        break;
                    case (Int32)ESectionNumber.eSecDstDates:
                        IObj = new ValidateDSTDates();
                        break;
                    case (Int32)ESectionNumber.eSecBilling:
                        IObj = new ValidateBilling();
                        break;
                    case (Int32)ESectionNumber.eSecStod:
                        IObj = new ValidateSTOD();
                        break;
                    case (Int32)ESectionNumber.eSecIODefinition:
                        IObj = new ValidateIODefinition();
                        break;
                    // Both display section numbers fall through to the same validator type.
                    case (Int32)ESectionNumber.eSecDisplayConfiguration:
                    case (Int32)ESectionNumber.eSecDisplayConfigurationQ2:
                        IObj = new ValidateDisplay();
                        break;
                    case (Int32)ESectionNumber.eSecEventEnable:
                        IObj = new ValidateEventEnable();
                        break;
                    case (Int32)ESectionNumber.eSecPTimeEventConfig:
                        IObj = new ValidatePTime();
                        break;
                    case (Int32)ESectionNumber.eSecDataCommunication:
                        IObj = new ValidateDataComm();
                        break;
                    case (Int32)ESectionNumber.eSecTimeCorrection:
                        IObj = new ValidateTimeAdjustment();
                        break;
                    case (Int32)ESectionNumber.eSecNoConfiguraionName:
                        IObj = new ValidateConfigurationName();
                        break;
                    case (Int32)ESectionNumber.eSecMetalLogical:
                        IObj = new ValidateMetrologicalLED();
                        break;
                    case (Int32)ESectionNumber.eSecGCommunication:
                        IObj = new ValidateGComms();
                        break;
                    case (Int32)ESectionNumber.eScalingInfo:
                        IObj = new ValidateScaling();
                        break;
                    case (Int32)ESectionNumber.eIEC61850:
                        IObj = new ValidateIEC61850();
                        break;
                    case (Int32)ESectionNumber.eSecSummatorConfig:
                        IObj = new ValidateSummatorConfig();
                        break;
                    case (Int32)ESectionNumber.ePQ_Event:
                        IObj = new ValidatePowerQualityEvent();
                        break;
                    case (Int32)ESectionNumber.eSecPonQuality:
                        IObj = new ValidateEN50160();
                        break;
                    // The factory tamper section and the IST tamper-limits section further down
                    // create the same validator type.
                    case (Int32)ESectionNumber.eSecFactoryTamperMain:
                        IObj = new ValidateFactoryTamperLimits();
                        break;
                    case (Int32)ESectionNumber.eSecIEEE519:
                        IObj = new ValidateIEEE519();
                        break;
                    // The IST cases share this switch, so a caller can pass a value from either
                    // enum as ASectionNo.
                    case (Int32)ISTSections.eIstMiscOptions:
                        IObj = new ValidateFactoryMiscOptions();
                        break;
                    case (Int32)ISTSections.eIstTamperLimits:
                        IObj = new ValidateFactoryTamperLimits();
                        break;
                    // An unmatched number sets the target to null instead of keeping the previous
                    // validator, so an earlier section's validator is not reused for this number.
                    default:
                        IObj = null;
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure while constructing a validator is only logged; the ref target then
                // keeps whatever it held before the call, because the assignment never happens.
                Logger.Log("SectionValidation", "AssignObject :" + ex.Message);
            }
        }


        /// <summary>
        /// To get the code corresponding to which the sections field are have been filled.
        /// </summary>
        public int GetResultCode<T>(T Obj, int ASectionNo, Cfg_ConfigurationData AObjCfgData)
        {
            // Replaces the shared validator for this section before validating; the whole
            // configuration data is handed to the validator along with Obj.
            AssignObject(ref IObj, ASectionNo);
            // The validator's online code is returned unchanged to the caller.
            return IObj.GetOnlineValidationCode<T>(Obj, AObjCfgData);
        }
       

        /// <summary>
        /// Offline counterpart of GetResultCode: selects the validator for ASectionNo and returns
        /// its offline code for Obj, with no configuration data passed; GetValidationCode treats
        /// zero as valid and any other value as a failure.
        /// </summary>
        public Int32 GetOfflineValidationCode<T>(T Obj, Int32 ASectionNo)
        {
            // AssignObject has no fallback, so ASectionNo must match one of its cases for IObj to
            // hold a validator here.
            AssignObject(ref IObj, ASectionNo);
            return IObj.GetOffLineValidationCode(Obj);
        }

        /// <summary>
        /// Reports whether every supported section in every group is configured; unsupported
        /// sections are ignored, and an empty group list counts as all configured.
        /// </summary>
        public bool IsAllSectionsConfigured(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Scans the groups and their section masters in order. Example: a group holding
                // one supported, configured entry and one unsupported, unconfigured entry passes,
                // because only the supported entry is checked.
                for (int SecInfo = 0; SecInfo < AObjCfgData.FObjListSectionInformation.Count; SecInfo++)
                {
                    for (int SectionMaster = 0; SectionMaster < AObjCfgData.FObjListSectionInformation[SecInfo].FObjStructSectionMaster.Count; SectionMaster++)
                    {
                        if (AObjCfgData.FObjListSectionInformation[SecInfo].FObjStructSectionMaster[SectionMaster].FIsSupported)
                        {
                            if (!AObjCfgData.FObjListSectionInformation[SecInfo].FObjStructSectionMaster[SectionMaster].FIsConfigured)
                            {
                                // The first supported but unconfigured entry ends the scan; later
                                // groups are not looked at.
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while scanning is logged and the method falls through to return
                // true.
                Logger.Log("SectionValidation", "IsAllSectionsConfigured :" + ex.Message);
            }            
            return true;
        }

        /// <summary>
        /// Runs the offline check for each section that is present and visited, setting its
        /// configured flag to true only when the code is zero; sections that are null or not
        /// visited keep their current flag. Codes are appended to AResultCodeKeyValuePair, keyed by
        /// section number, for only some of the sections, and the list is not cleared first, so
        /// earlier entries from the caller stay.
        /// </summary>
        public void GetValidationCode(Cfg_ConfigurationData AobjCfgData, ref List<KeyValuePair<Int32, Int32>> AResultCodeKeyValuePair)
        {
            // Reused across sections; it is only assigned for the sections whose codes are
            // recorded in the result list.
            Int32 lCode = 0;
            // One try block covers every section, so an exception in any section's check stops the
            // pass and leaves all later sections with their previous flags.
            try
            {
                if (AobjCfgData.FObjHolidayDates != null)
                {
                    if (AobjCfgData.FObjHolidayDates.FObjSectionInfo.FIsVisited)
                    {
                        // The section object and the section number stored in its own section info
                        // choose the validator; a zero code marks the section configured.
                        if (GetOfflineValidationCode<Cfg_HolidayDates>(AobjCfgData.FObjHolidayDates, AobjCfgData.FObjHolidayDates.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjHolidayDates.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjHolidayDates.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                if (AobjCfgData.FObjDSTDates != null)
                {
                    if (AobjCfgData.FObjDSTDates.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_DSTDates>(AobjCfgData.FObjDSTDates, AobjCfgData.FObjDSTDates.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjDSTDates.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjDSTDates.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                if (AobjCfgData.FObjBillingDates != null)
                {
                    if (AobjCfgData.FObjBillingDates.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_BillingData>(AobjCfgData.FObjBillingDates, AobjCfgData.FObjBillingDates.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjBillingDates.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjBillingDates.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                // Load survey is the first section whose code is also recorded in the result list,
                // alongside its configured flag.
                if (AobjCfgData.FObjLoadSurveyData != null)
                {
                    if (AobjCfgData.FObjLoadSurveyData.FObjSectionInfo.FIsVisited)
                    {
                        // The code is kept in lCode because it is both tested and recorded.
                        lCode = GetOfflineValidationCode<Cfg_LoadSurveyData>(AobjCfgData.FObjLoadSurveyData, AobjCfgData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured = true;
                        }
                        // The entry is added whether the code is zero or not, so the list reports
                        // passes as well as failures.
                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }

                if (AobjCfgData.FObjEnergyData != null)
                {
                    if (AobjCfgData.FObjEnergyData.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_EnergyData>(AobjCfgData.FObjEnergyData, AobjCfgData.FObjEnergyData.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjEnergyData.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjEnergyData.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                if (AobjCfgData.FObjStodData != null)
                {
                    if (AobjCfgData.FObjStodData.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_StodData>(AobjCfgData.FObjStodData, AobjCfgData.FObjStodData.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjStodData.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjStodData.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                // Same pattern as the sections above; the explicit comparison with true behaves
                // like the bare flag test.
                if (AobjCfgData.FObjEN50160 != null)
                {
                    if (AobjCfgData.FObjEN50160.FObjSectionInfo.FIsVisited == true)
                    {
                        if (GetOfflineValidationCode<Cfg_PowerQualityEN50160>(AobjCfgData.FObjEN50160, AobjCfgData.FObjEN50160.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjEN50160.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjEN50160.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                // From here on, several sections hand the whole configuration data to the
                // validator instead of their own object, while still using their own section
                // number to pick the validator.
                if (AobjCfgData.FObjIOTypeDefinition != null)
                {
                    if (AobjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FIsVisited)
                    {
                        lCode = GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FIsConfigured = true;
                        }
                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }

                if (AobjCfgData.FObjDisplayData != null)
                {
                    if (AobjCfgData.FObjDisplayData.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_DisplayData>(AobjCfgData.FObjDisplayData, AobjCfgData.FObjDisplayData.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjDisplayData.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjDisplayData.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                if (AobjCfgData.FObjDataCOmmunication != null)
                {
                    if (AobjCfgData.FObjDataCOmmunication.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_DataCommunicationData>(AobjCfgData.FObjDataCOmmunication, AobjCfgData.FObjDataCOmmunication.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjDataCOmmunication.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjDataCOmmunication.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                // The event enable result also sets the configured flags of the P-time and power
                // quality sections, when those objects exist, so those two follow this section
                // rather than being checked separately here.
                if (AobjCfgData.FObjEventEnable != null)
                {
                    if (AobjCfgData.FObjEventEnable.FObjSectionInfo.FIsVisited)
                    {
                        lCode = GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjEventEnable.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjEventEnable.FObjSectionInfo.FIsConfigured = false;

                            if (AobjCfgData.FObjPtimeData != null)
                            {
                                AobjCfgData.FObjPtimeData.FObjSectionInfo.FIsConfigured = false;
                            }

                            if (AobjCfgData.FObjPowerQuality != null)
                            {
                                AobjCfgData.FObjPowerQuality.FObjSectionInfo.FIsConfigured = false;
                            }
                        }
                        else
                        {
                            AobjCfgData.FObjEventEnable.FObjSectionInfo.FIsConfigured = true;

                            if (AobjCfgData.FObjPtimeData != null)
                            {
                                AobjCfgData.FObjPtimeData.FObjSectionInfo.FIsConfigured = true;
                            }

                            if (AobjCfgData.FObjPowerQuality != null)
                            {
                                AobjCfgData.FObjPowerQuality.FObjSectionInfo.FIsConfigured = true;
                            }
                        }

                        // Recorded after both sibling flags are updated; the key is the event
                        // enable section number only, not the siblings' numbers.
                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjEventEnable.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }

                
                if (AobjCfgData.FObjTimeAdjustment != null)
                {
                    if (AobjCfgData.FObjTimeAdjustment.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_TimeAdjustmentData>(AobjCfgData.FObjTimeAdjustment, AobjCfgData.FObjTimeAdjustment.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjTimeAdjustment.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjTimeAdjustment.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                if (AobjCfgData.FObjMetrologicalLED != null)
                {
                    if (AobjCfgData.FObjMetrologicalLED.FObjSectionInfo.FIsVisited)
                    {
                        // Metrological LED is validated on the whole configuration data but,
                        // unlike GComms below, its code is not recorded in the list.
                        if (GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjMetrologicalLED.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjMetrologicalLED.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjMetrologicalLED.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                if (AobjCfgData.FObjConfigurationName != null)
                {
                    if (AobjCfgData.FObjConfigurationName.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_ConfigurationName>(AobjCfgData.FObjConfigurationName, AobjCfgData.FObjConfigurationName.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjConfigurationName.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjConfigurationName.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }

                if (AobjCfgData.FObjGCommsData != null)
                {
                    if (AobjCfgData.FObjGCommsData.FObjSectionInfo.FIsVisited)
                    {
                        lCode = GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjGCommsData.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjGCommsData.FObjSectionInfo.FIsConfigured = true;
                        }

                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjGCommsData.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }

                if (AobjCfgData.FObjEnergySnapData != null)
                {
                    if (AobjCfgData.FObjEnergySnapData.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_EnergySnapData>(AobjCfgData.FObjEnergySnapData, AobjCfgData.FObjEnergySnapData.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjEnergySnapData.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjEnergySnapData.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }                

                if (AobjCfgData.FObjScalingInfo != null)
                {
                    if (AobjCfgData.FObjScalingInfo.FObjSectionInfo.FIsVisited)
                    {
                        lCode = GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                        }

                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }

                // Factory misc options keep their visited and configured flags directly on the
                // object, not in a section info, and validation uses a fixed FactoryConfig number
                // instead of a stored section number.
                if (AobjCfgData.FObjFactoryMiscMain != null)
                {
                    if (AobjCfgData.FObjFactoryMiscMain.FIsVisited)
                    {
                        // The comparison here is written as equal to zero for true, which gives
                        // the same outcome as the sections above.
                        if (GetOfflineValidationCode<Cfg_FactoryMiscOptions>(AobjCfgData.FObjFactoryMiscMain, (Int32)FactoryConfig.eVALNOTRAMiscOptions) == 0)
                        {
                            AobjCfgData.FObjFactoryMiscMain.FIsSectionConfigured = true;
                        }
                        else
                        {
                            AobjCfgData.FObjFactoryMiscMain.FIsSectionConfigured = false;
                        }
                    }
                }

                // Factory tamper follows the same pattern as misc options, with its own fixed
                // FactoryConfig number.
                if (AobjCfgData.FObjFactoryTamperMain != null)
                {
                    if (AobjCfgData.FObjFactoryTamperMain.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_FactoryTamperMain>(AobjCfgData.FObjFactoryTamperMain, (Int32)FactoryConfig.eVALNOTRATamper) == 0)
                        {
                            AobjCfgData.FObjFactoryTamperMain.FIsSectionConfigured = true;
                        }
                        else
                        {
                            AobjCfgData.FObjFactoryTamperMain.FIsSectionConfigured = false;
                        }
                    }
                }

                // The DataProQ tamper check runs only for the eHEC meter type; the visited flag is
                // read from its tamper object but the result is written to the DataProQ section
                // info.
                if (AobjCfgData.FObjMasterConfig.DLMSMeterType == (Int32)EDLMSMeterType.eHEC)
                {
                    if (AobjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain != null)
                    {
                        if (AobjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FIsVisited)
                        {
                            // The whole configuration data is validated under the fixed DataProQ
                            // tamper number.
                            if (GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, (Int32)FactoryConfig.eVALNOTRADataProQTamper) == 0)
                            {
                                AobjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FIsConfigured = true;
                            }
                            else
                            {
                                AobjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FIsConfigured = false;
                            }
                        }
                    }
                }
                // Button has no validator here; being visited is enough to mark it configured.
                if (AobjCfgData.FObjButton != null)
                {
                    if (AobjCfgData.FObjButton.FObjSectionInfo.FIsVisited)
                    {
                        AobjCfgData.FObjButton.FObjSectionInfo.FIsConfigured = true;
                    }
                }
                // IEC 61850, summator and IEEE 519 below each record their code in the list; the
                // power quality event section between them only sets its flag.
                if (AobjCfgData.FObjIEC61850Data != null)
                {
                    if (AobjCfgData.FObjIEC61850Data.FObjSectionInfo.FIsVisited)
                    {
                        lCode = GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjIEC61850Data.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjIEC61850Data.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjIEC61850Data.FObjSectionInfo.FIsConfigured = true;
                        }
                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjIEC61850Data.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }
                if (AobjCfgData.FObjSummatorData != null)
                {
                    if (AobjCfgData.FObjSummatorData.FObjSectionInfo.FIsVisited)
                    {
                        lCode = GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjSummatorData.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjSummatorData.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjSummatorData.FObjSectionInfo.FIsConfigured = true;
                        }
                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjSummatorData.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }
                if (AobjCfgData.FObjPowerQualityEvent != null)
                {
                    if (AobjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FIsVisited)
                    {
                        if (GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FStructSectionNumber) != 0)
                        {
                            AobjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FIsConfigured = true;
                        }
                    }
                }
                if (AobjCfgData.FObjIEEE519Data != null)
                {
                    if (AobjCfgData.FObjIEEE519Data.FObjSectionInfo.FIsVisited)
                    {
                        lCode = GetOfflineValidationCode<Cfg_ConfigurationData>(AobjCfgData, AobjCfgData.FObjIEEE519Data.FObjSectionInfo.FStructSectionNumber);
                        if (lCode != 0)
                        {
                            AobjCfgData.FObjIEEE519Data.FObjSectionInfo.FIsConfigured = false;
                        }
                        else
                        {
                            AobjCfgData.FObjIEEE519Data.FObjSectionInfo.FIsConfigured = true;
                        }
                        AResultCodeKeyValuePair.Add(new KeyValuePair<Int32, Int32>(AobjCfgData.FObjIEEE519Data.FObjSectionInfo.FStructSectionNumber, lCode));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; the result list keeps the entries added before the failure, and
                // flags set so far stay set.
                Logger.Log("SectionValidation", "GetValidationCode :" + ex.Message);
            }
        }
        /// <summary>
        /// Looks for a partly configured group: at a configured entry it names that entry in
        /// SectionName and collects the supported but unconfigured names of the same group into
        /// ASecList, returning false if that list is not empty.
        /// </summary>
        public Boolean GetLogicalSectionCheck(Cfg_ConfigurationData AObjCfgdata, ref String SectionName, ref List<String> ASecList)
        {
            try
            {
                // Groups are scanned in order and the first group that triggers a return decides
                // the result; both ref outputs are overwritten along the way even when the method
                // ends with true.
                for (int SecInfo = 0; SecInfo < AObjCfgdata.FObjListSectionInformation.Count; SecInfo++)
                {
                    for (int SecCount = 0; SecCount < AObjCfgdata.FObjListSectionInformation[SecInfo].FObjStructSectionMaster.Count; SecCount++)
                    {
                        if (AObjCfgdata.FObjListSectionInformation[SecInfo].FObjStructSectionMaster[SecCount].FIsConfigured)
                        {
                            SectionName = AObjCfgdata.FObjListSectionInformation[SecInfo].FObjStructSectionMaster[SecCount].FStructSectionName;
                            // A configured entry whose logical master reference is the energy
                            // section ends the whole check with true when the relationship status
                            // is MDI_SELECTED, so later groups are not examined.
                            if ((AObjCfgdata.FObjListSectionInformation[SecInfo].FObjStructSectionMaster[SecCount].FLogicalSectionMstRefNo == Convert.ToInt32(ESectionNumber.eSecEnergy)) && AObjCfgdata.FObjCommonInfo.FRelationShipStatus != ConstantDeclaration.RelationShipStatus.MDI_NOT_SELECTED && AObjCfgdata.FObjCommonInfo.FRelationShipStatus == ConstantDeclaration.RelationShipStatus.MDI_SELECTED)

                            {
                                return true;
                            }
                            // Example: a group with A configured, B supported but unconfigured and
                            // C unsupported gives SectionName A, ASecList [B] and false; with B
                            // configured too, the list is empty and the scan goes on.
                            ASecList = GetLogicalSectionNotConfigured(AObjCfgdata.FObjListSectionInformation[SecInfo]);
                            if (ASecList.Count > 0)
                            {
                                return false;
                            }

                        }

                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Log("SectionValidation", "GetLogicalSectionCheck :" + ex.Message);
            }
            // Reached when no configured entry sat beside a supported unconfigured one in its
            // group, or after a logged exception.
            return true;
        }

        /// <summary>
        /// Returns the names of supported entries in one group that are not configured, in list
        /// order; if the query throws, it logs and returns null.
        /// </summary>
        private List<String> GetLogicalSectionNotConfigured(Cfg_SectionInformation ObjSecInfo)
        {
            List<String> lstStr = null;
            try
            {
                // Both conditions must hold, so an unsupported entry never appears even when it is
                // unconfigured.
                lstStr = (from obj in ObjSecInfo.FObjStructSectionMaster where obj.FIsConfigured == false && obj.FIsSupported == true
                          select obj.FStructSectionName).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("SectionValidation", "GetLogicalSectionNotConfigured:" + ex.Message);
            }
            return lstStr;
        }

        /// <summary>
        /// Mirror of GetLogicalSectionCheck: at an unconfigured entry it names that entry and
        /// collects the group's configured names, returning false when a group mixes configured and
        /// unconfigured entries. Support is not considered here, so an unsupported, unconfigured
        /// entry also triggers the check.
        /// </summary>
        public Boolean GetLogicalSectionsConfigured(Cfg_ConfigurationData AObjCfgdata,ref String SectionName,ref List<String> ASecList)
        {         
            try
            {
                for (int SecInfo = 0; SecInfo < AObjCfgdata.FObjListSectionInformation.Count; SecInfo++)
                {
                    for (int SectioMstCount = 0; SectioMstCount < AObjCfgdata.FObjListSectionInformation[SecInfo].FObjStructSectionMaster.Count; SectioMstCount++)
                    {
                        if (!AObjCfgdata.FObjListSectionInformation[SecInfo].FObjStructSectionMaster[SectioMstCount].FIsConfigured)
                        {
                            SectionName = AObjCfgdata.FObjListSectionInformation[SecInfo].FObjStructSectionMaster[SectioMstCount].FStructSectionName;
                            // Example: a group of A configured and B not configured sets
                            // SectionName B, ASecList [A] and returns false; a group with nothing
                            // configured yields an empty list and the scan continues.
                            ASecList = GetLogicalSectionConfigured(AObjCfgdata.FObjListSectionInformation[SecInfo]);
                            if (ASecList.Count > 0)
                            {
                                return false;
                            }
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SectionValidation", "GetLogicalSectionsConfigured:" + ex.Message);
            }
            // True when every group is either fully configured or has nothing configured, or after
            // a logged exception.
            return true;
        }

        /// <summary>
        /// Returns the configured names of one group regardless of support, in list order, or null
        /// if the query throws.
        /// </summary>
        private List<String> GetLogicalSectionConfigured(Cfg_SectionInformation ObjSecInfo)
        {
            List<String> lstStr = null;
            try
            {
                lstStr = (from obj in ObjSecInfo.FObjStructSectionMaster
                          where obj.FIsConfigured == true
                          select obj.FStructSectionName).ToList();
            }
            catch (Exception ex)
            {
                Logger.Log("SectionValidation", "GetLogicalSectionConfigured:" + ex.Message);
            }
            return lstStr;
        }
    }
}
