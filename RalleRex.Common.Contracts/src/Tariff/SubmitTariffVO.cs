/*
 * Adds an integer ExTariffMapRefNo to whatever the BatchProcessorVO base carries.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class SubmitTariffVO : BatchProcessorVO
    {
        [DataMember]
        public int ExTariffMapRefNo { get; set; }
    }
}
