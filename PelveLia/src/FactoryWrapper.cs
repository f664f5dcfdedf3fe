using VelriNex.FactoryConfig;
using PelveLia.FactorySections;
using ObteVan;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System;
using Spark.Extensions;
using System.Collections.ObjectModel;
using VelriNex;

namespace PelveLia
{
    /// <summary>
    /// This class is used to call the factory file sections for saving the factory file sections.
    /// </summary>
    public class FactoryWrapper
    {
        /// <summary>
        /// This variable is used to store the Miscellaneious data.
        /// </summary>
        private List<string> TransparentModeFileDataList;

        /// <summary>
        /// This variable is used to store the factory file save instance.
        /// </summary>
        private Interface.ISaveFactory IObjFct;

        /// <summary>
        /// This property is holds the FTariffCollection value.
        /// </summary>
        public Collection<List<byte>> FTariffCollection { get; set; }

        /// <summary>
        /// This method is used to save the factory section.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <param name="AFileName">A File Name</param>
        public void SaveFactoryConfigurationFile(Cfg_ConfigurationData AObjCfgData, string AFileName)
        {
            // The field collects every line of the factory-mode file in order: header, hash data,
            // tariff data, then miscellaneous and tamper lines; the local of the same name below
            // only holds each part before it is appended.
            this.TransparentModeFileDataList = new List<string>();
            List<string> TransparentModeFileDataList = null;
            // The settings file shares the output name with a .txt extension, so it sits beside
            // the factory-mode file.
            string iniFileName = Path.ChangeExtension(AFileName, "txt");
            string factoryFileName = null;
            bool iniStarted = false;

            try
            {
                TransparentModeFileDataList = new List<string>();
                //Header info of the file
                this.TransparentModeFileDataList.Add(";" + Path.GetFileName(AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath));
                // Hash lines come from the object file, not the variable file; the header line
                // above names the variable file only.
                TransparentModeFileDataList = CommonLibrary.GetHashInfo(AObjCfgData.FObjFactoryFilePath.FClemObjectFilePath);

                //Enabling the R1,R2,R3 bits based on IO selection for PMBus meters
                for (int i = 0; i < TransparentModeFileDataList.Count; i++)
                {
                    // Only lines holding "#04 0031" are rewritten, with the bits chosen by the
                    // selected IO variant code; all other hash lines pass through unchanged.
                    if (TransparentModeFileDataList[i].Contains(ZalviLin.ConstantDeclaration.HashAddressIOType))
                        TransparentModeFileDataList[i] = CommonLibrary.GetHashStringWithBitEnabled(TransparentModeFileDataList[i], ZalviLin.ConstantDeclaration.HashAddressIOType, true, AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode);
                }

                this.TransparentModeFileDataList.AddRange(TransparentModeFileDataList);
                //Hash data information of the file

                TransparentModeFileDataList = new List<string>();
                // Tariff lines are addressed relative to this variable's address; if the name is
                // not found the lookup gives 0 and the tariff data is placed from address 0.
                ulong videVarAddress = CommonLibrary.ExtractVarValueFromClemFile(ZalviLin.FactoryModeConstants._BASEADDRESSTARIFF, AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath);

                TransparentModeFileDataList = CommonLibrary.AppendTariffDataForFactoryConfiguration(FTariffCollection, videVarAddress);

                this.TransparentModeFileDataList.AddRange(TransparentModeFileDataList);


                string iniSectionName = "SectionConfigured";

                // The old file is deleted first because the INI writes only add or replace keys,
                // and keys left over from an earlier save would otherwise stay and be covered by
                // the new checksum.
                if (File.Exists(iniFileName))
                {
                    File.Delete(iniFileName);
                }
                iniStarted = true;

                LibraryIni.IniWriteValue(iniFileName, iniSectionName, "Miscellaneous",
                    AObjCfgData.FObjFactoryMiscMain.FIsSectionConfigured.ToString());

                // Holds a copy of the tamper limits taken before any removal, so the finally block
                // can put the full list back after the file is written.
                List<Cfg_FactoryLimitDefinition> tamperLimitsCopy = null;
                try
                {
                    //Required for Apex150 Primary\Secondary meter.
                    if (AObjCfgData.FObjScalingInfo != null && AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported)
                    {
                        Cfg_FactoryLimitDefinition limit = AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Where(row => row.FTamperName == "CT Open / CT Bypass").AsEnumerable().FirstOrDefault();
                        if (limit != null)
                        {
                            //To enable LV4 for CT Open/Bypass in Primary/Secondary Apex150 meter.
                            Cfg_FactoryMiscellaneous factMisc = AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Where(row => row.FMiscOptionID == 19).AsEnumerable().FirstOrDefault();
                            // The copy is taken whenever the CT Open / CT Bypass limit exists,
                            // even if it is then kept, so the finally block always has a list to
                            // restore.
                            tamperLimitsCopy = new List<Cfg_FactoryLimitDefinition>(AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits);
                            if (factMisc != null && factMisc.FValue == 2)
                            {
                                // With misc option 19 set to 2 this limit is left out of both the
                                // tamper lines and the settings file for this save only.
                                AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Remove(limit);
                            }
                        }
                    }

                    LibraryIni.IniWriteValue(iniFileName, iniSectionName, "TamperLimits",
                        AObjCfgData.FObjFactoryTamperMain.FIsSectionConfigured.ToString());

                    if (AObjCfgData.FObjFactoryMiscMain.FIsSectionConfigured)
                    {
                        TransparentModeFileDataList = new List<string>();
                        IObjFct = new FactorySections.SaveMiscellaneousOptions();
                        TransparentModeFileDataList = IObjFct.SaveDataToList(AObjCfgData);
                        this.TransparentModeFileDataList.AddRange(TransparentModeFileDataList);
                        IObjFct.SaveFactoryFile(AObjCfgData, iniFileName);
                    }

                    if (AObjCfgData.FObjFactoryTamperMain.FIsSectionConfigured)
                    {
                        TransparentModeFileDataList = new List<string>();
                        IObjFct = new FactorySections.SaveTamperLimits();
                        TransparentModeFileDataList = IObjFct.SaveDataToList(AObjCfgData);
                        this.TransparentModeFileDataList.AddRange(TransparentModeFileDataList);
                        IObjFct.SaveFactoryFile(AObjCfgData, iniFileName);
                    }

                    // The checksum is appended after both sections are written; any write to this
                    // file after this point would not be covered by it.
                    CommonLibrary.AppendCRCToFile(iniFileName);

                    // The factory-mode file is written only when every misc and tamper variable
                    // name resolves to a non-zero address; otherwise the settings file is still
                    // kept and only a warning is shown.
                    if (CheckAllVariableExist(AObjCfgData) == 0)
                    {
                        // The factory-mode file takes the object file's extension in place of the
                        // output name's own.
                        factoryFileName = Path.ChangeExtension(AFileName, Path.GetExtension(AObjCfgData.FObjFactoryFilePath.FClemObjectFilePath));
                        CommonLibrary.GenerateFactoryModeFile(this.TransparentModeFileDataList, factoryFileName);
                        CommonLibrary.AppendCRCToFile(factoryFileName);
                    }
                    else
                    {
                        MessageBox.Show("Factory file can't be generated..." + Environment.NewLine + "Please Check the variable names in vof file", "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                finally
                {
                    // The same condition as above is checked again because the options could gate
                    // the restore; tamperLimitsCopy is null when the CT limit was not found, and then the
                    // list was never changed.
                    if (AObjCfgData.FObjScalingInfo != null && AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported && tamperLimitsCopy != null)
                    {
                        AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Clear();
                        // The list is cleared and then replaced by the copy, so any other holder
                        // of the old list object sees it emptied.
                        AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits = tamperLimitsCopy;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, and files written by this save are
                // removed so no file without a checksum stays on disk.
                Logger.Log("FactoryWrapper", "SaveFactoryConfigurationFile :-" + ex.Message);
                try
                {
                    if (iniStarted && File.Exists(iniFileName))
                    {
                        File.Delete(iniFileName);
                    }
                    if (factoryFileName != null && File.Exists(factoryFileName))
                    {
                        File.Delete(factoryFileName);
                    }
                }
                catch (Exception delEx)
                {
                    Logger.Log("FactoryWrapper", "SaveFactoryConfigurationFile :-" + delEx.Message);
                }
                MessageBox.Show("Factory configuration could not be saved." + Environment.NewLine + ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method is used to check all variables exist or not.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData.</param>
        /// <returns>return value.</returns>
        private int CheckAllVariableExist(Cfg_ConfigurationData AObjCfgData)
        {
            // Returns 1 at the first variable name the variable file yields 0 for, otherwise 0; an
            // exception is logged and gives back whatever was found so far.
            int varNotFound = 0;
            try
            {
                for (int i = 0; i < AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc.Count; i++)
                {
                    // Only the part before '+' is looked up, matching how SaveDataToList splits
                    // the name into base variable and offset.
                    if (CommonLibrary.ExtractVarValueFromClemFile(AObjCfgData.FObjFactoryMiscMain.FObjListFactoryMisc[i].FAddressVarName.Split('+')[0],
                            AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath) == 0)
                    {
                        varNotFound = 1;
                        break;
                    }
                }
                if (varNotFound == 0)
                {
                    for (int i = 0; i < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Count; i++)
                    {
                        if (CommonLibrary.ExtractVarValueFromClemFile(AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FAddVarName,
                            AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath) == 0)
                        {
                            varNotFound = 1;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("FactoryWrapper", "CheckAllVariableExist :" + ex.Message);
            }
            return varNotFound;
        }

        

        /// <summary>
        /// This method is used to get the factory section data.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <param name="AFileName">A File Name</param>
        public void GetConfigurationData(Cfg_ConfigurationData AObjCfgData, string AFileName)
        {
            string iniSectionName = "SectionConfigured";

            // Each section is read back only when its flag was saved as the text "True", which is
            // how bool.ToString writes true.
            if (LibraryIni.IniReadValue(AFileName, iniSectionName, "Miscellaneous") == "True")
            {
                IObjFct = new FactorySections.SaveMiscellaneousOptions();
                IObjFct.GetFactoryConfigurationdata(AFileName, AObjCfgData);
            }

            if (LibraryIni.IniReadValue(AFileName, iniSectionName, "TamperLimits") == "True")
            {
                IObjFct = new FactorySections.SaveTamperLimits();
                IObjFct.GetFactoryConfigurationdata(AFileName, AObjCfgData);
            }
        }
    }
}
