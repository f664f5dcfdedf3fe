/*
 * Drives the conversion of a whole tariff image into a configuration object. AssignTariffData
 * stores the image in a static field that AssignConfigurationObject reads, so it has to be called
 * first. AssignConfigurationObject scans the image into a table of section number to offset and
 * size. It copies each section into its own array and passes it, with the configuration object, to
 * the converter that AssignObject picks for that number; sections without a converter are skipped.
 * The other public methods run the header or variant converter directly on a given byte list.
 */
using VelriNex;
using PririNo;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalteMex
{
    public static class TarToConfigurationConverter
    {
        /// <summary>
        /// Shared by every later conversion until AssignTariffData replaces it.
        /// </summary>
        private static byte[] TariffData;

        public static void AssignTariffData(List<byte> ListData)
        {
            // ToArray copies the list, so later changes to the list do not affect the stored
            // image.
            TariffData = ListData.ToArray();
        }

        public static void AssignConfigurationObject(Cfg_ConfigurationData AObjCfgConfigData)
        {
            IConvertTariff lObjConvertPactFile = null;
            byte[] lTempByteArray;
            Dictionary<int, List<int>> dicSecNodicSSNoSize = new Dictionary<int, List<int>>();
            // The table is built fresh on each call, and its first entry is always section 0,
            // covering the 8-byte header at offset 0.
            ExtractSectionNoAndSize(TariffData, dicSecNodicSSNoSize);
            foreach (System.Collections.Generic.KeyValuePair<int, List<int>> entry in dicSecNodicSSNoSize)
            {
                // The out variable is reassigned for every section, null included, so a section
                // with no converter never reuses the previous one.
                AssignObject(entry.Key, out lObjConvertPactFile);
                // Value[0] is the section offset and Value[1] its size, so the copy includes the
                // section's own length word and number byte. Buffer.BlockCopy throws if a size
                // runs past the end of the image, and that is not caught here.
                lTempByteArray = new byte[entry.Value[1]];
                Buffer.BlockCopy(TariffData, entry.Value[0], lTempByteArray, 0, lTempByteArray.Length);
                if (lObjConvertPactFile != null)
                    lObjConvertPactFile.ConvertTariff(lTempByteArray, AObjCfgConfigData);
            }
        }

        /// <summary>
        /// Maps a section number to a new converter. Two display section numbers share one
        /// converter, and unknown numbers give null so that the caller skips them.
        /// </summary>
        private static void AssignObject(int SectionNo, out IConvertTariff IObj)
        {
            switch (SectionNo)
            {
                case (int)ZalviLin.ConstantDeclaration.SectionNames.HEADERDATA:
                    IObj = new Converter.ConvertHeader();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.METROLOGICALLED:
                    IObj = new Converter.ConvertMetrologicalLED();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.CONFIGURATIONNAME:
                    IObj = new Converter.ConvertConfigurationName();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.MIDNIGHTSNAP:
                    IObj = new Converter.ConvertMidnightSnap();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.LOADSURVEY:
                    IObj = new Converter.ConvertLoadSurvey();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.GCOMMS:
                    IObj = new Converter.ConvertGComms();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.EVENTENABLE:
                    IObj = new Converter.ConvertEvtEnable();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.PERSISTENTTIME:
                    IObj = new Converter.ConvertPtime();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.HOLIDAYDATES:
                    IObj = new Converter.ConvertHolidayDates();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.DATACOMMUNICATION:
                    IObj = new Converter.COnvertDataCommunication();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.TIMEADJUSTMENT:
                    IObj = new Converter.ConvertTimeAdjustment();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.DSTDATES:
                    IObj = new Converter.ConvertDSTData();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.BILLDATES:
                    IObj = new Converter.ConvertBillingData();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.STOD:
                    IObj = new Converter.ConvertStod();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.ENERGYCHANNEL:
                    IObj = new Converter.ConvertEnergyChannels();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.IODEFINITION:
                    IObj = new Converter.ConvertIODefinition();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.SCALINGINFO:
                    IObj = new Converter.ConvertScalingInformation();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.DISPLAY:
                case (int)ZalviLin.ConstantDeclaration.SectionNames.DISPLAY4Byte:
                    IObj = new Converter.ConvertDisplayData();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.BUTTON:
                    IObj = new Converter.ConvertButtonData();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.VARSECTION:
                    IObj = new Converter.ConvertVariant();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.PowerQuality:
                    IObj = new Converter.ConvertPowerQuality();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.IEC61850:
                    IObj = new Converter.ConvertIEC61850();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.SUMMATOR:
                    IObj = new Converter.ConvertSmmatorConfig();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.PowerQualityEvent:
                    IObj = new Converter.ConvertPowerQualityEvent();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.PowerQualityEN50160:
                    IObj = new Converter.ConvertPowerQualityEN50160();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.FactoryConfiguration:
                    IObj = new Converter.ConvertFactoryConfiguration();
                    break;
                case (int)ZalviLin.ConstantDeclaration.SectionNames.IEEE519:
                    IObj = new Converter.ConvertIEEE519Data();
                    break;
                default:
                    IObj = null;
                    break;
            }
        }

        private static void AssignHeaderData(Cfg_ConfigurationData AObjCfgConfigData)
        {
            byte[] lHeaderByteArray = new byte[8];
            Buffer.BlockCopy(TariffData, 0, lHeaderByteArray, 0, 8);
            ((IConvertTariff)new Converter.ConvertHeader()).ConvertTariff(lHeaderByteArray, AObjCfgConfigData);
        }

        /// <summary>
        /// Walks the image as a chain of length-prefixed sections after the 8-byte header. Each
        /// size is the leading word plus 2, and the section number is the byte after that word.
        /// Example: a word of 0x0010 at offset 8 records section temp[10] at offset 8 with size 18,
        /// and the next section starts at 26.
        /// </summary>
        public static void ExtractSectionNoAndSize(byte[] temp, Dictionary<int, List<int>> dicSecNoAnddicOfOffsetAndSize)
        {
            int lIndexer = 0;
            int lPactFileSize = 8;
            int lSectionNo = 0;
            int lOffset = 0;
            //Section Header is in 8 bytes and should be accounted
            var lListOfParam = new List<int>();
            lListOfParam.Add(lOffset);
            lListOfParam.Add(lPactFileSize);
            dicSecNoAnddicOfOffsetAndSize.Add(lSectionNo, lListOfParam);
            lIndexer += 8; ;
            do
            {
                lOffset = lIndexer;
                // A word of 0xFFFF makes the size 0x10001, which ends the scan before that entry
                // is added. The loop also stops after adding a section whose word is 0xFFFD.
                lPactFileSize = LibraryListOperations.ReadWordDataType(temp, lIndexer) + 2;
                if (lPactFileSize > 0xFFFF)
                    break;
                lSectionNo = temp[lIndexer + 2];
                lListOfParam = new List<int>();
                lListOfParam.Add(lOffset);
                lListOfParam.Add(lPactFileSize);
                // Dictionary.Add throws on a repeated section number, including 0, which the
                // header already holds; the exception ends the scan and passes to the caller.
                dicSecNoAnddicOfOffsetAndSize.Add(lSectionNo, lListOfParam);
                lIndexer = lIndexer + lPactFileSize;
            } while (lPactFileSize != 0xFFFF);
        }

        public static void AssignHeaderConfigurationObject(List<byte> AHeaderList, Cfg_ConfigurationData AObjCfgData)
        {
            byte[] ByteArrayData = new byte[AHeaderList.Count];
            for (int i = 0; i < 7; i++)
            {
                ByteArrayData[i] = AHeaderList[i];
            }
            ((IConvertTariff)new Converter.ConvertHeader()).ConvertTariff(ByteArrayData, AObjCfgData);
        }

        /// <summary>
        /// The whole list goes to the variant converter as a single section, with no table scan.
        /// </summary>
        public static void AssignVarSection(List<byte> AVarArray, Cfg_ConfigurationData AObjCfgData)
        {
            ((IConvertTariff)new Converter.ConvertVariant()).ConvertTariff(AVarArray.ToArray(), AObjCfgData);
        }
    }
}
