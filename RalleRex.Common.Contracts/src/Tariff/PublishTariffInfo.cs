/*
 * Holds the settings for publishing a tariff: the tariff code, optional activation and publish
 * dates, and five independent flags that choose which groups of definitions are included. Each
 * flag defaults to false, so a group is left out unless it is switched on.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class PublishTariffInfo
    {
        private string _tariffCode;

        [DataMember]
        public DateTime? ActivationDate { get; set; }

        [DataMember]
        public DateTime? PublishDate { get; set; }

        [DataMember]
        public string TariffCode
        {
            get
            {
                return _tariffCode;
            }
            set
            {
                // Null is stored as null; any other value is trimmed, so " T01 " is stored as
                // "T01", and an all-blank code becomes an empty string rather than null.
                _tariffCode = value == null ? value : _tariffCode = value.Trim();
            }
        }

        [DataMember]
        public bool PublishCommonDefinitions { get; set; }

        [DataMember]
        public bool PublishTaxDefinitions { get; set; }

        [DataMember]
        public bool PublishOtherDefinitions { get; set; }

        [DataMember]
        public bool PublishSystemDefinitions { get; set; }

        [DataMember]
        public bool PublishArrearRecoveryDefinitions { get; set; }
    }
}
