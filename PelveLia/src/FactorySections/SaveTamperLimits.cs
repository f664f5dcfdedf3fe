/*
 * Turns the factory tamper limit options into address and value lines for the factory mode file,
 * and writes and reads the option values in one TamperLimit section of an INI file. Each limit has
 * a base address looked up by variable name in the CLEM variable file. Each of its options sits at
 * that base plus its address index times the bytes per option. Values are scaled by their allowed
 * resolution to raw counts before hex formatting.
 */
using PelveLia.Interface;
using ObteVan;
using System;
using System.Collections.Generic;
using VelriNex;
using Spark.Extensions;

namespace PelveLia.FactorySections
{
    /// <summary>
    /// This class is used to save the factory tamper limits to file.
    /// </summary>
    public class SaveTamperLimits : ISaveFactory
    {

        #region Members

        /// <summary>
        /// The list is replaced on each SaveDataToList call, so it holds only the lines from the
        /// latest call.
        /// </summary>
        private List<string> AList;
        private const string ADDFORMAT = "X8";
        private const string VALFORMAT = "X4";
        private const string VALFORMATX2 = "X2";

        #endregion

        #region ISaveFactory Members

        /// <summary>
        /// The method is used to save the data into list.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <returns>retrun value.</returns>
        List<string> ISaveFactory.SaveDataToList(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                ulong varValue = 0, tempAddress = 0;
                ushort val = 0;
                AList = new List<string>();
                //Factory Tamper Limits Data
                for (int i = 0; i < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Count; i++)
                {
                    varValue = ObteVan.CommonLibrary.ExtractVarValueFromClemFile(AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FAddVarName,
                                                    AObjCfgData.FObjFactoryFilePath.FClemVariableFilePath);
                    for (int j = 0; j < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions.Count; j++)
                    {
                        // The option address is the limit's base address plus its slot offset. For
                        // example, a base of 0x2000, index 3 and two bytes per option give 0x2006.
                        tempAddress = (UInt64)(AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions[j].FAddressIndex * Constants.BYTES_PER_OPTION) + (varValue);
                        // The option value is divided by its resolution and cut to a ushort. For
                        // example, 12.5 with resolution 0.5 gives 25.
                        val = (ushort)(AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions[j].FOptionValue *
                            (1 / AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions[j].FResolutionAllowed));

                        // Reverse running options are written as two hex digits, and an Active
                        // value is replaced by Constants.BYTE_FULFILLED.
                        if (AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FTamperID == (int)Definition.EnumTamperID.ReverseRunning)
                        {
                           if(val == (int)Definition.EnumTamperMisc.Active)
                               val = Constants.BYTE_FULFILLED;
                        
                           AList.Add(tempAddress.ToString(ADDFORMAT) + " " + val.ToString(VALFORMATX2));
                        }
                        else
                        {
                            // Every other tamper option is written as four hex digits, so 25
                            // becomes "0019".
                            AList.Add(tempAddress.ToString(ADDFORMAT) + " " + val.ToString(VALFORMAT));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("SaveTamperLimits", "Interface.ISaveFactory.SaveDataToList :-" + ex.Message);
                throw;
            }
            // On an exception the error is logged and passed on to the caller, so no partial
            // section is returned.
            return AList;
        }

        /// <summary>
        /// This method only for save the factory file.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <param name="AFileName">A File Name</param>
        void ISaveFactory.SaveFactoryFile(Cfg_ConfigurationData AObjCfgData, string AFileName)
        {
            string iniSectionName;
            string iniValueName;

            for (int i = 0; i < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Count; i++)
            {
                // All limits share one section, and keys come only from FOptionNo. Option numbers
                // must therefore differ across all limits for each option to keep its own entry.
                iniSectionName = "TamperLimit";
                for (int j = 0;
                    j < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions.Count;
                    j++)
                {
                    iniValueName =
                        AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions[j].
                            FOptionNo.ToString();
                    // The stored value is the unscaled FOptionValue, not the raw count written to
                    // the factory file.
                    ObteVan.LibraryIni.IniWriteValue(AFileName, iniSectionName, iniValueName,
                                AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].
                                    FObjListFactoryLimitOptions[j].FOptionValue.ToString());
                }
            }
        }

        void ISaveFactory.GetFactoryConfigurationdata(string iniFileName, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                string iniSectionName, iniValueName, iniValue;

                for (int i = 0; i < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits.Count; i++)
                {
                    iniSectionName = "TamperLimit";
                    for (int j = 0;
                        j < AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions.Count;
                        j++)
                    {
                        iniValueName =
                            AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions[j].
                                FOptionNo.ToString();
                        iniValue = ObteVan.LibraryIni.IniReadValue(iniFileName, iniSectionName, iniValueName);

                        // Text that isn't a number throws here. The catch below logs the error and
                        // stops reading, so options read before it keep their new values and the
                        // rest keep their old ones.
                        AObjCfgData.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions[j].FOptionValue = Convert.ToDouble(iniValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike SaveDataToList, the error is not rethrown, so the caller isn't told the
                // load stopped partway.
                Logger.Log("SaveTamperLimits", "Interface.ISaveFactory.GetFactoryConfigurationdata :-" + ex.Message);
            }
        }

        #endregion

    }
}
