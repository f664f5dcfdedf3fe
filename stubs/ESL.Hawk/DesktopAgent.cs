// Stand-in for the licence client ESL.Hawk, which talks to a licence server that cannot be had here.
// Every licence call refuses: no success, no features, no high-key references, no days left, no customer.
// It contacts nothing, shows no window and never throws.
using System;
using System.Collections.Generic;

namespace ESL.Hawk
{
    public enum Brand
    {
        Secure,
        Cewe,
        CewePT,
        TALSAVIA,
        Kamstrup
    }

    public enum Modes
    {
        Default,
        None,
        AutoConfiguration,
        Developer,
        LAUNCHMODE_PLUGIN,
        NonDegradedMode,
        Trial,
        Network,
        Normal,
        OfflineOnly,
        Full,
        Connected,
        Production
    }

    [Flags]
    public enum Method
    {
        Comport = 1 << 0,
        Modem = 1 << 1,
        Server = 1 << 2,
        Local = 1 << 3,
        HHREAD = 1 << 4,
        readMethod = 1 << 5,
        RSA = 1 << 6,
        Evaluation = 1 << 7,
        License = 1 << 8,
        OfflineFileLoad = 1 << 9,
        OfflineOnly = 1 << 10,
        ReadableWithEval = 1 << 11,
        KeyFile = 1 << 12,
        HostnameAuthentication = 1 << 13,
        GetLicenseInformation = 1 << 14,
        Restricted = 1 << 15
    }

    public enum Category
    {
        STANDARD
    }

    /// <summary>A high-level key reference of a licence: its number and key value.</summary>
    public class HighKeyReference
    {
        public int Number { get; set; }
        public uint Value { get; set; }
    }

    /// <summary>The result of a licence call. A new one holds a refused licence.</summary>
    public class LicenseInfo
    {
        public bool Success { get; set; }
        public bool[] Features { get; set; } = new bool[128];
        public Brand Brand { get; set; }
        public int CustomerId { get; set; }
        public int? DaysLeft { get; set; }
        public List<HighKeyReference> HighKeyReferences { get; set; } = new List<HighKeyReference>();
    }

    public class DesktopAgent
    {
        public DesktopAgent(int productCode, string productName, Modes mode, string url)
        {
        }

        public DesktopAgent(int productCode, string productName, Modes mode)
            : this(productCode, productName, mode, string.Empty)
        {
        }

        public Method DefaultMethod { get; set; }
        public Method AvailableMethods { get; set; }
        public string Copyright { get; set; }

        public LicenseInfo Execute()
        {
            return new LicenseInfo();
        }

        public LicenseInfo ExecuteWithoutGUI()
        {
            return new LicenseInfo();
        }

        public LicenseInfo GetLicenseInformation()
        {
            return new LicenseInfo();
        }

        public void ShowLicenseInformation()
        {
            System.Windows.Forms.MessageBox.Show("No licence is available.", Copyright ?? string.Empty);
        }

        public void ShowAddonKeysInformation()
        {
            System.Windows.Forms.MessageBox.Show("No add-on keys are available.", Copyright ?? string.Empty);
        }
    }

    /// <summary>Checks the program's application data file; the stand-in has nothing to check.</summary>
    public static class ApplicationChecker
    {
        public static void Check(string fileName)
        {
        }
    }
}
