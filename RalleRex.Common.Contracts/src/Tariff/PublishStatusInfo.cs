/*
 * Wraps a list of publish statuses. The constructor leaves the list null, so readers must check
 * for null before iterating.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    [DataContract]
    public class PublishStatusInfo
    {
        [DataMember]
        public List<PublishStatus> PublishStatusList { get; set; }

        public PublishStatusInfo() { }
    }
}
