/*
 * Turns the factory miscellaneous options into address and value lines for the factory mode file,
 * and writes and reads the same options as plain values in the Miscellaneous section of an INI
 * file. SaveDataToList finds each option's memory address by variable name in the CLEM variable
 * file, scales the option value by its resolution and formats both as hex, taking the value width
 * from GetValueDataFormat by option ID; it can then add one DLMS variant line. SaveFactoryFile and
 * GetFactoryConfigurationdata are the matching INI write and read, and both skip
 * inhibitDstDetection, whose value is taken from the CLEM file instead.
 */
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using VelriNex.FactoryConfig;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveLia.FactorySections
{
    /// <summary>
    /// This class is used to save the factory miscellaneous options to file.
    /// </summary>
    public class SaveMiscellaneousOptions : PelveLia.Interface.ISaveFactory
    {

        #region Contants

        /// <summary>
        /// Addresses are written as eight uppercase hex digits, so an address of 0x1004 becomes
        /// "00001004".
        /// </summary>
        private const string ADDFORMAT = "X8";
        #endregion

        #region Methods

        /// <summary>
        /// The method get value format.
        /// </summary>
        /// <param name="OptionId">An option ID</param>
        /// <returns>return value.</returns>
        public string GetValueDataFormat(int OptionId)
        {
            // Option IDs not listed in the switch keep this four-digit width.
            string VALFORMAT = "X4";
            try
            {
                // IDs 2, 3, 9 to 12, 17 to 22 and 24 to 28 get two hex digits, and 16 and 23 get
                // the eight-digit address width. ID 1 and every other ID get four digits. The
                // width is a minimum, so a value above 0xFF still prints in full under "X2".
                switch (OptionId)
                {
                    #region Bit data
                    case 2:
                    case 3:
                    case 11:
                    case 12:
                        VALFORMAT = "X2";
                        break;
                    case 9:
                    case 10:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        VALFORMAT = "X2";
                        break;
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                        VALFORMAT = "X2";
                        break;
                    #endregion

                    #region Address Data
                    case 16:
                    case 23:
                        VALFORMAT = ADDFORMAT;
                        break;
                    #endregion

                    #region Uns1
                    case 1:
                    default:
                        VALFORMAT = "X4";
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // On an error the width set so far is returned, which is "X4" unless a case
                // already changed it.
                Logger.Log("SaveMiscellaneousOptions", "GetValueDataFormat :-" + ex.Message);
            }
            return VALFORMAT;
        }

        #endregion

        #region ISaveFactory Members

        /// <summary>
        /// The interface method to save the data into list.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <returns>return value.</returns>
        List<string> PelveLia.Interface.ISaveFactory.SaveDataToList(Cfg_ConfigurationData AObjCfgData)
        {
            // Each entry is the hex address, one space, then the hex value.
            List<string> TransparentModeFileDataList = new List<string>();
            string addbyte, valByte;
            double val = 0;
            addbyte = valByte = "";
            ulong varValue = 0, tempAddress = 0;
            ulong addressOffset = 0;
            string[] nameParts = null;
            string value = "";
            try
            {
                //Factory Miscellaneous Data
                for (int i = 0; i < AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Count; i++)
                {
                    addressOffset = 0;
                    // A variable name may carry a decimal offset after '+', for example "Name+4".
                    // Only the part before '+' is looked up.
                    nameParts = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FAddressVarName.Split('+');
                    value = nameParts[0];
                    // The offset is used only when there is exactly one '+'. If it doesn't parse,
                    // TryParse leaves addressOffset at 0.
                    if(nameParts.Length == 2)
                        ulong.TryParse(nameParts[nameParts.Length-1], out addressOffset);

                    if (AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID == (int)Definition.EnumMiscellaneous.inhibitDstDetection)
                    {
                        // For inhibitDstDetection the option value is replaced before it is
                        // formatted. It takes the CLEM first-run variable, or FMaxValue when that
                        // lookup returns 0. The change stays in the configuration object after the
                        // call.
                        ulong firstun = CommonLibrary.ExtractVarValueFromClemFile(ZalviLin.FactoryModeConstants._CLEMFIRSTRUN, AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath);
                        AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FValue = firstun != 0 ? firstun : AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMaxValue;
                    }
                    // varValue keeps the bare address. tempAddress gets the offset, so a variable
                    // at 0x1000 with "+4" is written at 0x1004.
                    tempAddress = varValue = ObteVan.CommonLibrary.ExtractVarValueFromClemFile(value, AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath);
                    tempAddress += addressOffset;

                    if (AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID == (int)Definition.EnumMiscellaneous.tmcEnergySelection50Hz ||
                        AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID == (int)Definition.EnumMiscellaneous.tmcEnergySelection60Hz)
                    {
                        // The TMC energy selection options are written as flags rather than scaled
                        // values: Active becomes 0xFF and Passive becomes 0x00.
                        if (AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FValue == (int)Definition.EnumMiscValues.Active)
                            val = 0xFF;

                        if (AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FValue == (int)Definition.EnumMiscValues.Passive)
                            val = 0x00;
                    }
                    else
                    {
                        // The value is divided by its resolution to get a raw count, and the uint
                        // cast drops any fraction. For example, 0.25 with resolution 0.1 gives 2.5
                        // and is written as 2.
                        val = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FValue * (1 / AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FResolution);
                    }
                    // The hex width comes from the option ID. A count of 50 under "X2" becomes
                    // "32", giving the line "00001004 32".
                    valByte = ((uint)val).ToString(GetValueDataFormat(AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID));
                    addbyte = tempAddress.ToString(ADDFORMAT);
                    TransparentModeFileDataList.Add(addbyte + " " + valByte);
                }

                //Adding DLMS variant
                varValue = ObteVan.CommonLibrary.ExtractVarValueFromClemFile(ZalviLin.FactoryModeConstants._VARIANTINFO, AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath);
                // A lookup result of 0 is treated as a missing variable, as CheckAllVariableExist
                // also does, so no variant line is written.
                if (varValue != 0)
                {
                    string format = GetValueDataFormat((int)Definition.EnumMiscellaneous.useVariantInfo);
                    string addformat = ADDFORMAT;

                    if (AObjCfgData.FObjHeaderData.FProductCode == ConfigurationData.ProductCode.Apex100 || AObjCfgData.FObjHeaderData.FProductCode == ConfigurationData.ProductCode.Apex150)
                    {
                        // The variant line is written for Apex100 and Apex150 except when the
                        // version type is 0 and the family identifier is 53 at the same time.
                        if (AObjCfgData.FObjHeaderData.FVersionTypeID != 0 || AObjCfgData.FObjHeaderData.FFamilyTypeIdentifier != 53)
                        {
                            Int32 dlmsVariant = (int)AObjCfgData.FObjHeaderData.FMeterVariantCode;
                            if (AObjCfgData.FObjHeaderData.FProductCode == ConfigurationData.ProductCode.Apex150)
                            {
                                // For Apex150 the product code's enum value is shifted into the
                                // bits above the low five. A variant code of 3 with a product code
                                // value of 2 gives 3 + (2 << 5) = 67.
                                dlmsVariant = (int)AObjCfgData.FObjHeaderData.FMeterVariantCode + ((int)AObjCfgData.FObjHeaderData.FProductCode << 5);
                            }
                            valByte = dlmsVariant.ToString(format);
                            addbyte = varValue.ToString(addformat);
                            TransparentModeFileDataList.Add(addbyte + " " + valByte);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SaveMiscellaneousOptions", "SaveDataToList :-" + ex.Message);
                // The error is rethrown after logging, so the caller gets no partial list.
                throw;
            }
            return TransparentModeFileDataList;
        }

        /// <summary>
        /// The interface method to save the factory file.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <param name="AFileName">A File Name</param>
        void PelveLia.Interface.ISaveFactory.SaveFactoryFile(Cfg_ConfigurationData AObjCfgData, string AFileName)
        {
            // Each option is stored under its numeric ID as the key, with FValue as text.
            string iniSectionName = "Miscellaneous";
            for (int i = 0; i < AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Count; i++)
            {
                if (AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID != (int)Definition.EnumMiscellaneous.inhibitDstDetection)
                {
                    // Option 19 is left out only for the APEX150_SECONDARY meter type.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)Definition.DLMSMeterType.APEX150_SECONDARY || AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID != 19)
                        ObteVan.LibraryIni.IniWriteValue(AFileName, iniSectionName,
                            AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID.ToString(),
                            AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FValue.ToString());
                }
            }
        }

        void PelveLia.Interface.ISaveFactory.GetFactoryConfigurationdata(string iniFileName, Cfg_ConfigurationData AObjCfgData)
        {
            string iniSectionName = "Miscellaneous";
            string KeyValue = "";
            string value;
            for (int i = 0; i < AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Count; i++)
            {
                KeyValue = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID.ToString();
                // This read skips the same inhibitDstDetection option that the write leaves out,
                // so its in-memory value stays unchanged.
                if (AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID != (int)Definition.EnumMiscellaneous.inhibitDstDetection)
                {
                    // Because && binds tighter than ||, option 19 is skipped here for both
                    // APEX150_PRIMARY and APEX150_SECONDARY. All other options are read for every
                    // meter type.
                    if (AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)Definition.DLMSMeterType.APEX150_PRIMARY &&
                    AObjCfgData.FObjMasterConfig.DLMSMeterType != (int)Definition.DLMSMeterType.APEX150_SECONDARY ||
                    AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FMiscOptionID != 19)
                    {
                        value = ObteVan.LibraryIni.IniReadValue(iniFileName, iniSectionName, KeyValue);

                        if (AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FOptionsKeyValuePair.Count > 0)
                        {
                            // When the option has a fixed list of choices and the stored text
                            // matches none of them, the current FValue is kept.
                            if (!AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FOptionsKeyValuePair.Where(e => e.Value == value).Any())
                            {
                                value = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FValue.ToString();
                            }
                        }
                        AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FValue = Convert.ToDouble(value);
                    }

                }
            }
        }

        #endregion

    }
}
