/*
 * Turns a configuration structure into tariff data as one byte list per section.
 * SaveAllConfigurationData walks the sections in a fixed order and checks that each section object
 * exists and is flagged as configured. For each such section it passes the section number to
 * ConvertConfigurationStructureToTariff. That method asks AssignObject for a new converter
 * matching the number and returns whatever the converter's ConvertConfigurationToTariff builds.
 * The header and VARSECTION entries are added without any check, and a two-byte 0xFFFF end marker
 * closes the collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using VelriNex;
using ZalviLin;

namespace EvmeTia
{
    public static class ConfigurationToTar
    {
        /// <summary>
        /// This function will convert configuration structure to Tariff file.
        /// </summary>
        /// <param name="AObjCfgData">Configuration structure object</param>
        /// <param name="ASectionNumber">Configuration section number which store data in configuration structure.</param>
        /// <returns>Return Tariff byte code array.</returns>
        public static List<byte> ConvertConfigurationStructureToTariff(Cfg_ConfigurationData AObjCfgData, int ASectionNumber)
        {
            // Starts as null and is filled in by AssignObject through the ref parameter, so a
            // section number with no matching case leaves it null.
            EvmeTia.Interface.IConfigurationToTar IObj = null;

            AssignObject(ref IObj, ASectionNumber);

            // The result is returned unchanged. The converters shown here catch and log their own
            // exceptions, so a failing section comes back as a partial or empty list rather than
            // an exception.
            return IObj.ConvertConfigurationToTariff(AObjCfgData);
        }

        /// <summary>
        /// This function will assign configuration specific structure to tariff sturcture class.
        /// </summary>
        /// <param name="IObj">configuration to tariff Interface class object.</param>
        /// <param name="ASectionNumber">Configuration section number which store data in configuration structure.</param>
        private static void AssignObject(ref EvmeTia.Interface.IConfigurationToTar IObj, int ASectionNumber)
        {
            // Maps a section number to its converter. Every call builds a new instance, so
            // per-converter fields such as a SecTariff buffer start empty for each section
            // converted.
            switch (ASectionNumber)
            {
                case (int)ConstantDeclaration.SectionNames.HEADERDATA:
                    IObj = new StructureToTar.HeaderStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.CONFIGURATIONNAME:
                    IObj = new StructureToTar.ConfigurationNameStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.ENERGYCHANNEL:
                    IObj = new StructureToTar.EnergyStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.STOD:
                    IObj = new StructureToTar.StodStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.HOLIDAYDATES:
                    IObj = new StructureToTar.HolidayStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.BILLDATES:
                    IObj = new StructureToTar.BillDateStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.DSTDATES:
                    IObj = new StructureToTar.DSTdateStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.IODEFINITION:
                    IObj = new StructureToTar.IOTypeStructToTar();
                    break;
                // Both display section numbers share one converter. SaveAllConfigurationData
                // chooses which number to pass according to DLMSMeterType.
                case (int)ConstantDeclaration.SectionNames.DISPLAY4Byte:
                case (int)ConstantDeclaration.SectionNames.DISPLAY:
                    IObj = new StructureToTar.DisplayDefStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.LOADSURVEY:
                    IObj = new StructureToTar.LoadSurveyStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.SCALINGINFO:
                    IObj = new StructureToTar.ScalingInformationToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.IEEE519:
                    IObj = new StructureToTar.IEEE519StructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.PowerQuality:
                    IObj = new StructureToTar.PowerQualityStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.DATACOMMUNICATION:
                    IObj = new StructureToTar.DataCommStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.GCOMMS:
                    IObj = new StructureToTar.GCommsStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.BUTTON:
                    IObj = new StructureToTar.ButtonStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.METROLOGICALLED:
                    IObj = new StructureToTar.MetrologicalLEDStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.TIMEADJUSTMENT:
                    IObj = new StructureToTar.TimeAdjustmentStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.PERSISTENTTIME:
                    IObj = new StructureToTar.PtimeStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.MIDNIGHTSNAP:
                    IObj = new StructureToTar.MidnightSnapStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.VARSECTION:
                    IObj = new StructureToTar.VarSectionToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.EVENTENABLE:
                    IObj = new StructureToTar.EventEnableStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.IEC61850:
                    IObj = new StructureToTar.IEC61850StructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.PowerQualityEvent:
                    IObj = new StructureToTar.PowerQualityEventStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.PowerQualityEN50160:
                    IObj = new StructureToTar.PowerQualityEN50160StructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.SUMMATOR:
                    IObj = new StructureToTar.SummatorConfigStructToTar();
                    break;
                case (int)ConstantDeclaration.SectionNames.FactoryConfiguration:
                    IObj = new StructureToTar.FactoryConfigurationStructToTar();
                    break;
                // An unmatched number leaves IObj untouched (null when called from
                // ConvertConfigurationStructureToTariff). Callers must pass only numbers listed
                // above.
                default:
                    break;
            }
        }

        /// <summary>
        /// This function will convert all available configuration to Tariff file.
        /// </summary>
        /// <param name="AObjCfgData">Configuration structure object</param>
        /// <returns>Return list of Tariff byte code array.</returns>
        public static Collection<List<byte>> SaveAllConfigurationData(Cfg_ConfigurationData AObjCfgData)
        {
            // The order of the Add calls below is the order of the sections in the output
            // collection. It differs from the case order in AssignObject: for example, SUMMATOR
            // comes right after CONFIGURATIONNAME and before ENERGYCHANNEL.
            Collection<List<byte>> LtrConfigCollNData  = new Collection<List<byte>>();
            // The header entry is added for every call, with no null or FIsConfigured check, and
            // it is always the first element.
            LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.HEADERDATA));
            // Each optional section follows the same pattern. A null section object or a false
            // FIsConfigured flag leaves the section out entirely, and no placeholder entry is
            // added.
            if (AObjCfgData.FObjConfigurationName != null && AObjCfgData.FObjConfigurationName.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.CONFIGURATIONNAME));
            }
            if (AObjCfgData.FObjSummatorData != null && AObjCfgData.FObjSummatorData.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.SUMMATOR));
            }
            if (AObjCfgData.FObjEnergyData != null && AObjCfgData.FObjEnergyData.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.ENERGYCHANNEL));
            }
            if (AObjCfgData.FObjStodData != null && AObjCfgData.FObjStodData.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.STOD));
            }
            if (AObjCfgData.FObjHolidayDates != null && AObjCfgData.FObjHolidayDates.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.HOLIDAYDATES));
            }
            if (AObjCfgData.FObjBillingDates != null && AObjCfgData.FObjBillingDates.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.BILLDATES));
            }
            if (AObjCfgData.FObjDSTDates != null && AObjCfgData.FObjDSTDates.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.DSTDATES));
            }
            if (AObjCfgData.FObjIOTypeDefinition != null && AObjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.IODEFINITION));
            }
            if (AObjCfgData.FObjDisplayData != null && AObjCfgData.FObjDisplayData.FObjSectionInfo.FIsConfigured)
            {
                // The configured flag is checked on the display object, but the section number
                // comes from the master configuration's meter type. Types 1 to 4 produce
                // DISPLAY4Byte, and any other value, including 0, produces DISPLAY.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1://DLMS_SP_PLUS
                    case 2://DLMS_SP
                    case 3://DLMS_HPL
                    case 4://DLMS_PROQ
                        LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.DISPLAY4Byte));
                        break;
                    default:
                        LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.DISPLAY));
                        break;
                }
            }
            if (AObjCfgData.FObjLoadSurveyData != null && AObjCfgData.FObjLoadSurveyData.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.LOADSURVEY));
            }
            if (AObjCfgData.FObjScalingInfo != null && AObjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.SCALINGINFO));
            }
            if (AObjCfgData.FObjDataCOmmunication != null && AObjCfgData.FObjDataCOmmunication.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.DATACOMMUNICATION));
            }
            if (AObjCfgData.FObjGCommsData != null && AObjCfgData.FObjGCommsData.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.GCOMMS));
            }
            if (AObjCfgData.FObjMetrologicalLED != null && AObjCfgData.FObjMetrologicalLED.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.METROLOGICALLED));
            }
            if (AObjCfgData.FObjTimeAdjustment != null && AObjCfgData.FObjTimeAdjustment.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.TIMEADJUSTMENT));
            
            }
            // Ptime is emitted only when the event-enable object exists and is also configured.
            // A null event-enable object skips the section.
            if (AObjCfgData.FObjPtimeData != null && AObjCfgData.FObjPtimeData.FObjSectionInfo.FIsConfigured && AObjCfgData.FObjEventEnable != null && AObjCfgData.FObjEventEnable.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.PERSISTENTTIME));
            }
            if (AObjCfgData.FObjEnergySnapData != null && AObjCfgData.FObjEnergySnapData.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.MIDNIGHTSNAP));
            }
            if (AObjCfgData.FObjButton != null && AObjCfgData.FObjButton.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.BUTTON));
            }
            // Power quality is emitted only when event enable is also configured. A null
            // event-enable object skips it, as for section 30.
            if (AObjCfgData.FObjPowerQuality != null && AObjCfgData.FObjPowerQuality.FObjSectionInfo.FIsConfigured && AObjCfgData.FObjEventEnable != null && AObjCfgData.FObjEventEnable.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.PowerQuality));
            }
            if (AObjCfgData.FObjEN50160 != null && AObjCfgData.FObjEN50160.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.PowerQualityEN50160));
            }
            if (AObjCfgData.FObjPowerQualityEvent != null && AObjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.PowerQualityEvent));
            }
            // Event enable is written after the Ptime and power quality sections even though both
            // of those depend on it being configured. Only its position in the collection changes,
            // not the condition.
            if (AObjCfgData.FObjEventEnable != null && AObjCfgData.FObjEventEnable.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.EVENTENABLE));
            }
            if (AObjCfgData.FObjIEC61850Data != null && AObjCfgData.FObjIEC61850Data.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.IEC61850));
            }
            // The factory configuration section needs three things: the object must exist,
            // DLMSMeterType must be 4, and the section must be flagged as configured. If any one
            // is missing, the section is skipped.
            if (AObjCfgData.FObjFactoryDataProQ != null && AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
            {
                if (AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FIsConfigured)
                {
                    LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.FactoryConfiguration));
                }
            }
            if (AObjCfgData.FObjIEEE519Data != null && AObjCfgData.FObjIEEE519Data.FObjSectionInfo.FIsConfigured)
            {
                LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.IEEE519));
            }
            // Like the header, VARSECTION is always added. It is the last real section, just
            // before the end marker.
            LtrConfigCollNData.Add(ConvertConfigurationStructureToTariff(AObjCfgData, (int)ConstantDeclaration.SectionNames.VARSECTION));

            // The end marker is a separate element of the collection, so the number of elements is
            // the number of emitted sections plus one.
            LtrConfigCollNData.Add(AddEndOfFileMarker());

            return LtrConfigCollNData;
        }

        /// <summary>
        /// Builds the terminator directly rather than through a converter. It holds only the
        /// two-byte value 0xFFFF, with no section number or section size.
        /// </summary>
        private static List<byte> AddEndOfFileMarker()
        {
            List<byte> LtrConfigData = new List<byte>();
            ObteVan.LibraryListOperations.AddTwoByteData(LtrConfigData, (ushort)0xFFFF);
            return LtrConfigData;
        }
    }
}
