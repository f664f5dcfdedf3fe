/*
 * Adds a nullable TariffId and a TransControlNo to the common tariff dates; both are data members.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class SystemLevelTariffParams : CommonTariffParams
    {
        [DataMember]
        public int? TariffId { get; set; }

        [DataMember]
        public long TransControlNo { get; set; }
    }
}
