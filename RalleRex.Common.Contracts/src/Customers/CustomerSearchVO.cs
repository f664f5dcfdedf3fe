/*
 * Search request whose criteria travel as CustomerContactInfo, so only contact fields, normalised
 * by its setters, can be supplied.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerSearchVO : VO
    {
        [DataMember]
        public CustomerSearchType CustomerSearchType { get; set; }

        [DataMember]
        public CustomerContactInfo Data { get; set; }
    }
}
