using Microsoft.Win32;
using System;
using System.IO;

namespace ObteVan
{
    /// <summary>
    /// Library Registery: Methods related to obtaining configured settings
    /// </summary>
   public static class LibraryRegistery
    {
       /// <summary>
        /// Relative File path of configured database.
       /// </summary>
       public static string DatabasePath = string.Empty;
        
        private const string regKeyPath = "SOFTWARE\\Entity Solutions\\Common Settings";
        private const string regKeyIdentifier = "Data Folder";
        internal const string commonMCubedFileName = "Settings\\CommonMCubed.ini";
        private const string iniSectionName = "Locations";
        public static string LocalConfigMasterPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Config Master\Temp";

        /// <summary>
        /// Pickups the database path for configured database, in configured directory.
        /// </summary>
        /// <param name="DatabaseName">Name of the database.</param>
        /// <param name="IniIdentifier">The ini id.</param>
        /// <returns></returns>
        public static string GetDatabasePath(string DatabaseName, string IniIdentifier)
        {
            // The data folder is read from the local machine hive; without the key or value the
            // program folder is the data folder.
            string registryValue = ReadDataFolder();

            // An empty data folder skips the ini lookup and returns the empty string unchanged.
            if (registryValue != "")
            {
                // A trailing separator is ensured so that joining "C:\Data" with the settings file
                // gives "C:\Data\Settings\CommonMCubed.ini".
                if (!registryValue.EndsWith(@"\"))
                {
                    registryValue += @"\";
                }
                registryValue += commonMCubedFileName;

                // The result replaces the folder path, so callers get either the full database
                // path or an empty string.
                registryValue = GetDatabaseFileName(registryValue, DatabaseName, IniIdentifier);
            }

            return registryValue;
        }

        private static string GetDatabaseFileName(string iniFileName, string DatabaseName, string IniIdentifier)
        {
            // The ini value is expected to end with its own separator, because the database name
            // is appended directly.
            string databaseLocation = LibraryIni.IniReadValue(iniFileName, iniSectionName, IniIdentifier);
            // A missing or empty ini entry returns empty instead of returning the bare database
            // name.
            if (databaseLocation != "")
            {
                databaseLocation += DatabaseName;
            }
            return databaseLocation;
        }

        /// <summary>
        /// Pickups the data folder path.
        /// </summary>
        /// <returns>Returns the configured root data folder</returns>
        public static string GetDataFolderPath()
        {
            // This returns the raw registry value without adding a trailing separator.
            return ReadDataFolder();
        }

        /// <summary>
        /// Reads the "Data Folder" value. Where the key or the value is missing (Mono keeps its own, empty
        /// registry) the program folder, where Settings\CommonMCubed.ini ships, is the data folder.
        /// </summary>
        private static string ReadDataFolder()
        {
            RegistryKey settingsKey = Registry.LocalMachine.OpenSubKey(regKeyPath);
            string registryValue = settingsKey == null ? null : (string)settingsKey.GetValue(regKeyIdentifier);
            return registryValue ?? AppDomain.CurrentDomain.BaseDirectory;
        }


        /// <summary>
        /// Pick ups database file path from the mentioned config file.
        /// </summary>
        /// <param name="aDatabaseName">Database Name</param>
        /// <param name="aIniSectionName">Ini Section Name</param>
        /// <param name="aIniIdentifier">Ini Identifier</param>
        /// <param name="aConfigurationFileName">Configuration File Name</param>
        /// <returns>Returns Complete Database Path</returns>
        public static string GetDatabasePath(string aDatabaseName,string aIniSectionName, string aIniIdentifier, string aConfigurationFileName)
        {
            string registryValue = ReadDataFolder();

            if (registryValue != "")
            {
                if (!registryValue.EndsWith(@"\"))
                {
                    registryValue += @"\";
                }
                // The configuration file name is taken relative to the data folder, so it should
                // not start with a separator.
                registryValue += aConfigurationFileName;

                registryValue = GetDatabaseFileName(registryValue, aDatabaseName,aIniSectionName ,aIniIdentifier);
            }

            return registryValue;
        }

        private static string GetDatabaseFileName(string aIniFileName, string aDatabaseName,string aIniSectionName, string aIniIdentifier)
        {
            // Unlike the overload above, the section name is supplied by the caller and is not
            // fixed to the Locations section.
            string databaseLocation = LibraryIni.IniReadValue(aIniFileName, aIniSectionName, aIniIdentifier);
            if (databaseLocation != "")
            {
                databaseLocation += aDatabaseName;
            }
            return databaseLocation;
        }
    }
}
