/*
 * Holds one configuration group record and normalises its code and description as they are
 * assigned, so neither field ever holds null. Clear resets a record to default values so it can be
 * reused. The static validation parameters class has a ValidationParameter for the group code
 * length and an int for the description's maximum length.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ConfigurationGroupInfo
    {
        private string _groupCode;
        private string _groupDescription;

        [DataMember]
        public string GroupCode
        {
            get { return _groupCode; }
            // Null or empty becomes string.Empty. Any other value is trimmed and upper-cased with
            // the current culture, so "  ab1 " is stored as "AB1" and a value of only spaces is
            // stored as an empty string.
            set { _groupCode = string.IsNullOrEmpty(value) ? string.Empty : value.Trim().ToUpper(); }
        }

        [DataMember]
        public string GroupDescription
        {
            get { return _groupDescription; }
            // Uses the same null and empty handling as GroupCode, but only trims the value, so its
            // case is kept.
            set { _groupDescription = string.IsNullOrEmpty(value) ? string.Empty : value.Trim(); }
        }

        [DataMember]
        public int UtilityRefNo { get; set; }

        [DataMember]
        public int? GroupId { get; set; }

        [DataMember]
        public string[] TariffCodes { get; set; }

        /// <summary>
        /// This is marked for JSON only, so DataContract serialization leaves the array out while
        /// Newtonsoft JSON includes it.
        /// </summary>
        [JsonProperty]
        public int[] TariffMapRefs { get; set; }

        [DataMember]
        public double SanctionedLoad { get; set; }

        [DataMember]
        public int EmergencyCreditLimit { get; set; }

        [DataMember]
        public int MaxCreditLimit { get; set; }

        [DataMember]
        public double LoadLimit { get; set; }

        [DataMember]
        public int CurrentLimit { get; set; }

        [DataMember]
        public int ExportCounter { get; set; }

        [DataMember]
        public int DefaultIndex { get; set; }

        [DataMember]
        public Int64 TransControlNo { get; set; }

        [DataMember]
        public int FeatureSetNo { get; set; }

        [DataMember]
        public Int16 MeterType { get; set; }

        [DataMember]
        public string LastModifiedBy { get; set; }

        [DataMember]
        public DateTime? LastModifiedDate { get; set; }


        /// <summary>
        /// Sets DefaultIndex to 1, not 0. UtilityRefNo, TransControlNo, MeterType and the
        /// last-modified fields keep their current values.
        /// </summary>
        public void Clear()
        {
            this.GroupCode = string.Empty;
            this.GroupDescription = string.Empty;
            this.GroupId = null;
            this.TariffCodes = null;
            this.TariffMapRefs = null;
            this.SanctionedLoad = 0.0;
            this.EmergencyCreditLimit = 0;
            this.MaxCreditLimit = 0;
            this.LoadLimit = 0;
            this.CurrentLimit = 0;
            this.ExportCounter = 0;
            this.DefaultIndex = 1;
            this.FeatureSetNo = 0;            

        }
        
    }
    public class ConfigurationGroupStaticValidationParameters
    {

        public ValidationParameter GroupCodeLength;

        public int DescriptionMaxLength;

    }

}
