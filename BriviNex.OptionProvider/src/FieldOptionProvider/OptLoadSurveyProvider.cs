/*
 * Fills the load survey part of a configuration object with the option flags and limit records
 * that the selected meter model supports. AssignSectionOptions is the only entry point. It
 * replaces the options object, builds the section info, derives the list of supported sub-section
 * numbers from it and loads four limit records. It then calls each sub-section method whose number
 * appears in that list. Every sub-section method finds its slot by the position of its number in
 * FlistSubSecSupp and reads that same slot of FObjListStructSubSectionMaster, so the two lists
 * must stay in the same order. Each method logs and swallows its own exceptions, so one failing
 * sub-section does not stop the others.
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
    public class OptLoadSurveyProvider : IOptionProvider
    {
        #region Constant
        /// <summary>
        /// Sub-section numbers matched by value against FlistSubSecSupp. A model that supports only
        /// some sub-sections lacks the others in that list, and the matching method is skipped.
        /// </summary>
        private const int SS1 = 1;
        private const int SS2 = 2;
        private const int SS3 = 3;
        private const int SS4 = 4;
        private const int SS5 = 5;
        private const int SS6 = 6;
        private const int SS7 = 7;
        #endregion

        #region Private Method
        /// <summary>
        /// Sets the fifteen flags held by sub-section 1. Each flag comes from GetOptionSupported,
        /// asked about one option code in that sub-section's option master list.
        /// </summary>
        private void AssignFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The position of SS1 in the supported list selects the matching sub-section
                // master. For example, with FlistSubSecSupp = [1, 2, 5], SS1 gives 0 and the first
                // master entry is read. The only caller checks that the number is present first,
                // so IndexFirst is never -1 on that path.
                int IndexFirst = AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS1);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderSIPSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.SIPINTERVAL);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSurveyChannelSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.SURVEYCHN);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSSPparamSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.SSP);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsEnergyBitMaskInHeaderSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.EBITMASK);
                // Passes the raw code 90 instead of a LOADSURVEYOPTIONS member, so this flag
                // follows whichever option master entry carries that code.
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsShowMaxLSDaysSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, 90);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsSIPBelow5MinSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.SIPBELOW5MINSUPPORTED);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger2 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.CUMULATIVEENERGYFORLOOGER2);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsCumulativeEnergySupportedLogger1 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.CUMULATIVEENERGYFORLOOGER1);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsAllParametersForCumulativeLogger2 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.ALLPARAMETERSFORCUMULATIVELOGGER2);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsExtendedEnergyBitMaskSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.EXTENDEDENERGYBITMASK);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHighResolutionSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.HIGHRESOLUTIONSUPPORT);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.DATACOMPRESSIONSUPPORT);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsDataCompressionAtBackendOnly = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.DATACOMPRESISIONBACKENDONLY);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger1 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.PARAMETERDAYSLOGGER1);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsHeaderParameterDaysSupportedLogger2 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.PARAMETERDAYSLOGGER2);
            }
            catch (Exception ex)
            {
                // An exception here leaves every flag after the failing line at the value the new
                // options object started with. AssignSectionOptions still goes on to the later
                // sub-sections because the exception does not escape.
                Logger.Log("OptLoadSurveyProvider", "AssignFirstSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Same position lookup, now for SS2: with a supported list of [1, 2, 5] it reads master
        /// entry 1.
        /// </summary>
        private void AssignSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS2);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.INSTPARAM);
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger1 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.INSTPARAMLOGGER1);

            }
            catch (Exception ex)
            {
                Logger.Log("OptLoadSurveyProvider", "AssignSecondSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Sub-section 3 carries only the non-electrical parameter flag. With a supported list of
        /// [2, 3] it reads master entry 1, even though SS1 is absent.
        /// </summary>
        private void AssignThirdSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS3);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupported = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.NONELECTRICALPARAM);
            }
            catch (Exception ex)
            {
                Logger.Log("OptLoadSurveyProvider", "AssignThirdSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Sub-section 4 sets only the logger 2 instantaneous-parameter flag. If the model lacks
        /// sub-section 4, that flag keeps the value the new options object started with.
        /// </summary>
        private void AssignFourthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS4);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsInstParamSupportedLogger2 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.INSTPARAMLOGGER2);
               
            }
            catch (Exception ex)
            {
                Logger.Log("OptLoadSurveyProvider", "AssignFourthSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Sub-section 5 sets only the logger 2 non-electrical parameter flag, found by the same
        /// position lookup.
        /// </summary>
        private void AssignFifthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS5);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsNEparamSupportedLogger2 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.NONELECPARAMLOGGER2);
                

            }
            catch (Exception ex)
            {
                Logger.Log("OptLoadSurveyProvider", "AssignFifthSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// Sub-sections 6 and 7 each set one individual-harmonics flag, 6 for logger 1 and 7 for
        /// logger 2, so supporting one sets nothing for the other.
        /// </summary>
        private void AssignSixthSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS6);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger1 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.INDVHARMONICSLOGGER1);
            }
            catch (Exception ex)
            {
                Logger.Log("OptLoadSurveyProvider", "AssignSixthSubSection - On Exe: " + ex.Message);
            }
        }

        /// <summary>
        /// The position of SS7 can be well below 6 when earlier sub-sections are missing; for
        /// example, [1, 7] gives index 1.
        /// </summary>
        private void AssignSeventhSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                int IndexFirst = AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS7);
                List<ConfigurationData.OptionMaster> ListOptionMaster = AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FObjListStructSubSectionMaster[IndexFirst].FObjListOptionMaster;
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FIsIndvlHarmonicsSupportedLogger2 = ConfigurationUtility.GetOptionSupported(ListOptionMaster, (int)ConstantDeclaration.LOADSURVEYOPTIONS.INDVHARMONICSLOGGER2);
            }
            catch (Exception ex)
            {
                Logger.Log("OptLoadSurveyProvider", "AssignSeventhSubSection - On Exe: " + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IOptionProvider
        /// reference. The order matters: options object, then section info, then the supported list
        /// built from it, then limits, then the sub-section methods that read all of them.
        /// </summary>
        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // A fresh options object drops every flag from an earlier call, so a model lacking
                // a sub-section never keeps flags set for a previous model.
                AObjCfgData.FObjLoadSurveyData.FObjOptions = new ConfigurationData.LoadSurveyOptions();

                AObjCfgData.FObjLoadSurveyData.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)ConstantDeclaration.LogicalSectionOrder.LOADSURVEY, (int)ConstantDeclaration.SectionNames.LOADSURVEY);

                // Must follow the section info assignment above, since the supported list is built
                // from it and the sub-section methods use the two together.
                AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjLoadSurveyData.FObjSectionInfo);

                //Minimum values for selected parameters and selected parameter
                AObjCfgData.FObjLoadSurveyData.ObjSelEnergyChanLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.LSEnergyChannel);

                // Each limit record is fetched by its LIMITSDEFINITION id. These calls do not
                // depend on the supported list and run even when no sub-section is supported.
                AObjCfgData.FObjLoadSurveyData.ObjSelInstParametersLimits = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.LSInstantaneousParameter);

                //Minimum and maximum values for Survey sampling period
                AObjCfgData.FObjLoadSurveyData.ObjSelSurveySamplingLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.SURVEYSAMPLINGMAX);
                // Clears the sampling period of logger entry 1 after the sampling limits are
                // loaded. If this lookup throws, the outer catch skips the minimum parameter
                // limits and every sub-section method.
                AObjCfgData.FObjLoadSurveyData.dicLoggerData[1].FSurveySamplingPeriod = 0;

                AObjCfgData.FObjLoadSurveyData.FObjMinLSParameter = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)ConstantDeclaration.LIMITSDEFINITION.MINLSPARAMETERS);

                //First Sub Section in Load Survey
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS1) >= 0)
                {
                    // Each guard repeats the IndexOf test the called method uses, so the method
                    // only runs when its index is valid.
                    AssignFirstSubSection(AObjCfgData);
                }
                //Second Sub Section in Load Survey
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS2) >= 0)
                {
                    AssignSecondSubSection(AObjCfgData);
                }
                //Third Sub Section in Load Survey
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS3) >= 0)
                {
                    AssignThirdSubSection(AObjCfgData);
                }
                //Fourth Sub Section in Load Survey
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS4) >= 0)
                {
                    AssignFourthSubSection(AObjCfgData);
                }
                //Fifth Sub Section in Load Survey
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS5) >= 0)
                {
                    AssignFifthSubSection(AObjCfgData);
                }
                //Sixth Sub Section in Load Survey
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS6) >= 0)
                {
                    AssignSixthSubSection(AObjCfgData);
                }
                // Sub-sections are tried in order 1 to 7, but each sets flags no other one
                // touches, so the order does not change the result.
                if (AObjCfgData.FObjLoadSurveyData.FObjOptions.FlistSubSecSupp.IndexOf(SS7) >= 0)
                {
                    AssignSeventhSubSection(AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the setup steps above. Once one occurs, the remaining
                // steps are skipped and the load survey data is left partly filled.
                Logger.Log("OptLoadSurveyProvider", "AssignSectionOptions - On Exe: " + ex.Message);
            }
        }
    }
}
