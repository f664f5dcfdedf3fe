/*
 * Request wrapping one CustomerTempConnectionInfo with the caller fields from VO.
 */
using System.Runtime.Serialization;
using RalleRex.Common.Contracts;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerTempConnectionVO : VO
    {
        [DataMember]
        public CustomerTempConnectionInfo Data { get; set; }

        /// <summary>
        /// Empty constructor, so Data starts as null.
        /// </summary>
        public CustomerTempConnectionVO()
        {

        }
    }
}
