/*
 * Holds system-wide defaults, vend amount limits and quick vend amounts as a data contract, and
 * normalizes its two strings whenever they are set.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Utility
{
    [DataContract]
    public class SystemParamsInfo
    {
        private String defaultTariffCode;
        private String systemMsg;

        [DataMember]
        public int DefaultTimeZoneOffset { get; set; }

        [DataMember]
        public int DefaultDebtRecoveryRate { get; set; }

        [DataMember]
        public bool EnableTariffWarning { get; set; }

        [DataMember]
        public String DefaultTariffCode
        {
            get
            {
                return defaultTariffCode;
            }
            set
            {
                // Trims and then upper-cases the value, so " abc " is stored as "ABC"; null stays
                // null.
                defaultTariffCode = (value == null) ? value : value.Trim().ToUpper();
            }
        }

        [DataMember]
        public String SystemMsg
        {
            get
            {
                return systemMsg;
            }
            set
            {
                systemMsg = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public int MinVendAmount { get; set; }

        [DataMember]
        public int MaxVendAmount { get; set; }

        [DataMember]
        public int MinFreeVendAmount { get; set; }

        [DataMember]
        public int MaxFreeVendAmount { get; set; }

        [DataMember]
        public int[] QuickVendAmounts { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }

        /// <summary>
        /// Both strings start as empty rather than null, and they are assigned through the
        /// properties.
        /// </summary>
        public SystemParamsInfo() 
        {
            DefaultTariffCode = string.Empty;
            SystemMsg = string.Empty;
        }

        /// <summary>
        /// Zeroes the numeric limits and sets both strings to null, unlike the empty strings the
        /// constructor gives. EnableTariffWarning, QuickVendAmounts and TransControlNo keep their
        /// current values.
        /// </summary>
        public void Clear()
        {
            DefaultTimeZoneOffset = 0;
            DefaultDebtRecoveryRate = 0;
            MinVendAmount = 0;
            MaxVendAmount = 0;
            MinFreeVendAmount = 0;
            MaxFreeVendAmount = 0;
            DefaultTariffCode = null;
            SystemMsg = null;
        }
    }

}
