using System;

namespace ObteVan
{
    /// <summary>
    /// Library Ini Properties: communication settings read from the [Properties] section of the settings ini
    /// (Settings\CommonMCubed.ini under the data folder). Until LoadIniProperties runs, or where a key is
    /// missing, the defaults stand.
    /// </summary>
    public static class LibraryIniProperties
    {
        private const string iniSectionName = "Properties";
        private const string commLogFileName = "ConfigViewCommsLog.txt";
        private const string commLogFolderIdentifier = "05-CommLogFolder";
        private static string highKeyRef = string.Empty;

        /// <summary>Communication log file (ConfigViewCommsLog.txt in the comms log folder).</summary>
        public static string CommLogFileName { get; private set; } = string.Empty;

        /// <summary>Whether communication data is logged.</summary>
        public static bool IsLogData { get; private set; } = false;

        /// <summary>TCP/IP connection timeout in milliseconds.</summary>
        public static int TCPIPConnectionTimeout { get; private set; } = 10000;

        /// <summary>Number of retries of a request.</summary>
        public static int MaxRetries { get; private set; } = 3;

        /// <summary>
        /// Reads the properties from the settings ini.
        /// </summary>
        public static void LoadIniProperties()
        {
            string iniFileName = LibraryRegistery.GetDataFolderPath();
            if (!iniFileName.EndsWith(@"\"))
            {
                iniFileName += @"\";
            }
            iniFileName += LibraryRegistery.commonMCubedFileName;
            string value;
            bool isLogData;
            int number;

            CommLogFileName = LibraryRegistery.GetDatabasePath(commLogFileName, commLogFolderIdentifier);

            value = LibraryIni.IniReadValue(iniFileName, iniSectionName, "IsLogData");
            if (bool.TryParse(value, out isLogData))
                IsLogData = isLogData;

            value = LibraryIni.IniReadValue(iniFileName, iniSectionName, "TCPIPConnectionTimeout");
            if (int.TryParse(value, out number))
                TCPIPConnectionTimeout = number;

            value = LibraryIni.IniReadValue(iniFileName, iniSectionName, "MaxRetries");
            if (int.TryParse(value, out number))
                MaxRetries = number;

            highKeyRef = LibraryIni.IniReadValue(iniFileName, iniSectionName, "HighKeyRef");
        }

        /// <summary>
        /// The configured high-key reference number, "" when none is set.
        /// </summary>
        public static string GetHighKeyRef()
        {
            return highKeyRef;
        }
    }
}
