using System;
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Configuration name section: the eight character name and, for the meters that support it,
    /// whether the configuration takes effect at once (invoke id 0) or on a billing date (1).
    /// </summary>
    public class Cfg_ConfigurationName
    {
        public StructSectionMaster FObjSectionInfo { get; set; }

        public ConfigurationNameOptions FObjOptions { get; set; }

        /// <summary>
        /// Starts empty, not null: 050's name check reads its length once the section is visited,
        /// also before a name has been typed.
        /// </summary>
        private string configName = string.Empty;

        public string FConfigName
        {
            get { return configName; }
            set { configName = value; }
        }

        public int FInvokeId { get; set; }

        public DateTime FBillingDateInvoke { get; set; }

        /// <summary>
        /// The billing date read from the meter. Public and also reached through
        /// FBillingDateInvokeRead, so both names give the same value.
        /// </summary>
        public DateTime BillingDateInvokeRead;

        public DateTime FBillingDateInvokeRead
        {
            get { return BillingDateInvokeRead; }
            set { BillingDateInvokeRead = value; }
        }
    }

    public class ConfigurationNameOptions
    {
        public List<int> FlistSubSecSupp { get; set; }

        public bool FIsIntTarNameSupported { get; set; }
    }

    /// <summary>
    /// Fixed limits of the configuration name.
    /// </summary>
    public enum ConfigurationName
    {
        /// <summary>
        /// The name is written to the tariff as exactly eight characters.
        /// </summary>
        MinCharLimitForName = 8
    }
}
