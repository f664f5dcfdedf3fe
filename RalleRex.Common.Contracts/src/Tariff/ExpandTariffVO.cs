/*
 * Request naming one tariff map reference to expand, built on the batch processor request. The
 * response type adds no members.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class ExpandTariffVO : BatchProcessorVO
    {
        [DataMember]
        public Int64 TariffMapRefNo { get; set; }
    }

    public class ExpandTariffDTO : DTO
    {
    }
}
