using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ValneVik
{
    /// <summary>
    /// The .NET Framework versions installed on this computer, as the framework setup records them
    /// in the registry (SOFTWARE\Microsoft\NET Framework Setup\NDP), each with its service pack.
    /// </summary>
    public class NetFrameworkList : List<KeyValuePair<Version, int>>
    {
        private const string SetupKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";

        public static NetFrameworkList GetNetFrameworks()
        {
            NetFrameworkList list = new NetFrameworkList();
            using (RegistryKey ndp = Registry.LocalMachine.OpenSubKey(SetupKey))
            {
                if (ndp == null)
                {
                    return list;
                }
                foreach (string name in ndp.GetSubKeyNames())
                {
                    Version version;
                    if (!name.StartsWith("v") || !TryParseVersion(name.Substring(1), out version))
                    {
                        continue;
                    }
                    using (RegistryKey key = ndp.OpenSubKey(name))
                    {
                        // Version 4 and later record the install in the Full or Client subkey.
                        RegistryKey installKey = key;
                        if (key.GetValue("Install") == null)
                        {
                            installKey = key.OpenSubKey("Full") ?? key.OpenSubKey("Client");
                        }
                        if (installKey != null && Convert.ToInt32(installKey.GetValue("Install", 0)) == 1)
                        {
                            list.Add(new KeyValuePair<Version, int>(version, Convert.ToInt32(installKey.GetValue("SP", 0))));
                        }
                        if (installKey != null && installKey != key)
                        {
                            installKey.Close();
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// True when the given version with at least the given service pack, or any later version,
        /// is installed.
        /// </summary>
        public bool ExistsOrLater(Version version, int servicePack)
        {
            foreach (KeyValuePair<Version, int> framework in this)
            {
                if (framework.Key > version || (framework.Key == version && framework.Value >= servicePack))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool TryParseVersion(string text, out Version version)
        {
            // Key names such as "v2.0.50727" or "v4": keep major and minor.
            string[] parts = text.Split('.');
            int major, minor = 0;
            version = null;
            if (!int.TryParse(parts[0], out major) || (parts.Length > 1 && !int.TryParse(parts[1], out minor)))
            {
                return false;
            }
            version = new Version(major, minor);
            return true;
        }
    }
}
