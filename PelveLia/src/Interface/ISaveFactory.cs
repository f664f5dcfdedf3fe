using VelriNex;
using System.Collections.Generic;

namespace PelveLia.Interface
{
    /// <summary>
    /// This interface used to implement the class to save the factory file.
    /// </summary>
    public interface ISaveFactory
    {
        /// <summary>
        /// This method is used to save the data to list.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <returns>return value.</returns>
        List<string> SaveDataToList(Cfg_ConfigurationData AObjCfgData);

        /// <summary>
        /// This method is used to save the factory file.
        /// </summary>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        /// <param name="AFileName">A File Name</param>
        void SaveFactoryFile(Cfg_ConfigurationData AObjCfgData, string AFileName);

        /// <summary>
        /// This method is used to get the factory configuration data.
        /// </summary>
        /// <param name="iniFileName">An string iniFileName</param>
        /// <param name="AObjCfgData">This variable holds the Cfg_ConfigurationData value.</param>
        void GetFactoryConfigurationdata(string iniFileName, Cfg_ConfigurationData AObjCfgData);
    }
}
