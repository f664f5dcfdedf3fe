/*
 * Fills the IO-definition part of a configuration object. It stores a fresh options object, the
 * section info, the supported sub-section numbers, register and pin limits, pulse limits that
 * depend on meter type, and four option flags from sub-section 1. It then passes the whole object
 * to ConfigurationUtility.UpdateIORecords. Unlike the other two providers, AssignSectionOptions
 * has no catch, so an exception from any lookup reaches its caller and the update step does not
 * run. Two helpers build placeholder input and output pin records from the stored pin counts.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using VelriNex.ConfigurationData;
using Spark.Extensions;
using PririNo;
using System;
using System.Collections.Generic;
using BriviNex.Interface;
using ZalviLin;

namespace BriviNex.OptionProvider.FieldOptionProvider
{
    public class OptIODefinitionProvider : IOptionProvider
    {
        private const int SS1 = 1;
        private const int SS2 = 2;
        private const int SS3 = 3;
        private const int SS4 = 4;
        private const int SS5 = 5;
        private const int SS6 = 6;
        private const int SS7 = 7;
        private const int SS8 = 8;

        /// <summary>
        /// Builds a new output record list with one entry per output pin, numbered from 1, typed
        /// "Fixed Output", with "---" in every text column. FMaxIOOutputPin must be set before this
        /// runs. Example: a count of 3 gives pins 1, 2 and 3, while zero or a negative count gives
        /// an empty list.
        /// </summary>
        private void InitializeIOOutputRecord(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord =
                new List<ConfigurationData.IOConfigurationRecord>();

            for (int LiPinNumber = 0; LiPinNumber < AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin; LiPinNumber++)
            {
                ConfigurationData.IOConfigurationRecord LObjIOCfgRecord =
                    new ConfigurationData.IOConfigurationRecord();

                LObjIOCfgRecord.FPinNo = LiPinNumber + 1;
                LObjIOCfgRecord.FPinType = "Fixed Output";
                // Chained assignment, so all five text fields receive the same "---" value.
                LObjIOCfgRecord.FFunctionName = LObjIOCfgRecord.FSubFunctionName = LObjIOCfgRecord.FSubOptionName = LObjIOCfgRecord.FPulseLength = LObjIOCfgRecord.FIsInverted = "---";

                AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Add(LObjIOCfgRecord);
            }
        }

        /// <summary>
        /// Same as the output builder, but loops over FMaxIOInputPin pins typed "Fixed Input". The
        /// previous list is replaced, not extended.
        /// </summary>
        private void InitializeIOInputRecord(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord =
                new List<ConfigurationData.IOConfigurationRecord>();

            for (int LiPinNumber = 0; LiPinNumber < AObjCfgData.FObjIOTypeDefinition.FMaxIOInputPin; LiPinNumber++)
            {
                ConfigurationData.IOConfigurationRecord LObjIOCfgRecord =
                    new ConfigurationData.IOConfigurationRecord();

                LObjIOCfgRecord.FPinNo = LiPinNumber + 1;
                LObjIOCfgRecord.FPinType = "Fixed Input";
                LObjIOCfgRecord.FFunctionName = LObjIOCfgRecord.FSubFunctionName = LObjIOCfgRecord.FSubOptionName = LObjIOCfgRecord.FPulseLength = LObjIOCfgRecord.FIsInverted = "---";

                AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Add(LObjIOCfgRecord);
            }
        }

        #region IOptionProvider Members

        void IOptionProvider.AssignSectionOptions(Cfg_ConfigurationData AObjCfgData)
        {
            AObjCfgData.FObjIOTypeDefinition.FObjOptions = new ConfigurationData.IOTypeOptions();
            AObjCfgData.FObjIOTypeDefinition.FObjSectionInfo = ConfigurationUtility.SetStructSectionObject(AObjCfgData, (int)Cfg_SectionID.IO, (int)Cfg_SectionOptionID.IO);
            AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp = ConfigurationUtility.GetSupportedSubSectionList(AObjCfgData.FObjIOTypeDefinition.FObjSectionInfo);
            // Only the three-wire variant with disabled IO sets the selected IO variant code. For
            // any other variant the field keeps whatever value it already had.
            if (AObjCfgData.FObjHeaderData.FMeterVariantCode == ConfigurationData.MeterVariantCode.THREE_WIRE_WITH_DISABLED_IO)
                AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode = (int)ConfigurationData.Cfg_IOVariantCode.IOWithDisabled;
            // Only the FMax of each limit is kept; the limit's other values are not stored.
            AObjCfgData.FObjIOTypeDefinition.FMaxMDRegister = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.MaxMDRegisters).FMax;
            AObjCfgData.FObjIOTypeDefinition.FMaxRateRegister = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.MaxRateRegisters).FMax;

            // These pin counts are the loop bounds the two record builders use.
            AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.MaxIOOutput).FMax;
            AObjCfgData.FObjIOTypeDefinition.FMaxIOInputPin = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.MaxIOInput).FMax;
            AObjCfgData.FObjIOTypeDefinition.FMaxIOConfigurablePin = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.MaxIOConfigurable).FMax;

            // The four secure meter types load the pulse weight and offset limits and set
            // FDisableIOConfiguration to true. Every other type sets the flag to false and leaves
            // the pulse limit fields unchanged.
            switch ((Cfg_DLMSMeterType)AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case Cfg_DLMSMeterType.Secure:
                case Cfg_DLMSMeterType.FeatureSecure:
                case Cfg_DLMSMeterType.BasicSecure:
                case Cfg_DLMSMeterType.Union:
                    AObjCfgData.FObjIOTypeDefinition.FIOPulseWeightLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.IOPulseWeightLimit);  //IO Pulse Weight
                    AObjCfgData.FObjIOTypeDefinition.FIOPulseOffsetLimit = ConfigurationUtility.GetLimitValues(AObjCfgData, (int)Cfg_LimitOptionID.IOPulseOffsetLimit);  //IO Pulse Offset
                    AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration = true;
                    break;
                default:
                    AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration = false;
                    break;
            }

            // If sub-section 1 is absent, IndexOf returns -1 and the option flags keep their defaults.
            int LItmpIndex = AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(SS1);

            // When sub-section 1 is present, its option master list is taken from the same
            // position in FObjListStructSubSectionMaster, so both lists must share the same order.
            if (LItmpIndex >= 0)
            {
                var LListOptionMaster = AObjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FObjListStructSubSectionMaster[LItmpIndex].FObjListOptionMaster;

                AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsMultipleAlarmOutputSupported = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.IODEFINITION.MULTIPLEALARMOUTPUTSUPPORTED);
                AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsMultipleAlarmMultipleOutputMetrixSupported = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.IODEFINITION.MULTIPLEALARMMULTIPLEOPSUPPORTED);
                AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.IODEFINITION.HIGHRESOLUTIONPSUPPORTED);
                AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsNOIOWithDisabledOption = ConfigurationUtility.GetOptionSupported(LListOptionMaster, (int)ConstantDeclaration.IODEFINITION.NOIOWITHDISABLEDSUPPORTED);
            }
            // Runs last, after the limits, flags and options are in place, and whether or not
            // sub-section 1 was supported.
            ConfigurationUtility.UpdateIORecords(AObjCfgData);
        }

        #endregion
    }
}
