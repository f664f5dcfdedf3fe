/*
 * Carries one TariffCategoryInfo and a SendAllRecords flag on top of the VO base.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class TariffCategoryDefinitionVO : VO
    {
        [DataMember]
        public bool SendAllRecords { get; set; }

        [DataMember]
        public TariffCategoryInfo Data { get; set; }
    }
}
