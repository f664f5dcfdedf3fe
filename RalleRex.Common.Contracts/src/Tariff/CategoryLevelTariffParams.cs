/*
 * Adds a normalised tariff code to the system-level parameters.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class CategoryLevelTariffParams : SystemLevelTariffParams
    {
        private string tariffCode;
        [DataMember]
        public string TariffCode
        {
            get { return tariffCode; }
            // Upper-cases before trimming, which gives the same result as the reverse order; a
            // null is kept.
            set { tariffCode = value != null ? value.ToUpper().Trim() : value; }
        }
    };
}
