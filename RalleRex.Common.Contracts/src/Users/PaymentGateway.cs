/*
 * Settings for one payment gateway: id, name, two keys, environment, vanity text, and the bill,
 * return, notify, enquiry and refund URLs. It is marked both DataContract and Serializable, so the
 * two serializer families decide separately which members they include.
 */
namespace RalleRex.Common.Contracts.Users
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;
    using Newtonsoft.Json;

    [DataContract]
    [Serializable]
    public class PaymentGateway
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// SignupKey and SigninKey are DataMembers, so unlike Accesskey and Secretkey they travel
        /// in the data contract.
        /// </summary>
        [DataMember]
        public string SignupKey { get; set; }

        [DataMember]
        public string SigninKey { get; set; }

        [DataMember]
        public string Environment { get; set; }

        [DataMember]
        public string Vanity { get; set; }

        [DataMember]
        public string BillUrl { get; set; }

        [DataMember]
        public string ReturnUrl { get; set; }

        [DataMember]
        public string NotifyUrl { get; set; }

        [DataMember]
        public string EnquiryUrl { get; set; }

        [DataMember]
        public string RefundUrl { get; set; }

        /// <summary>
        /// Accesskey and Secretkey have no DataMember and carry JsonIgnore, so they are left out of
        /// data contract and Newtonsoft JSON output. Binary serialization under the Serializable
        /// attribute still includes their backing fields.
        /// </summary>
        [JsonIgnore]
        public string Accesskey { get; set; }
        [JsonIgnore]
        public string Secretkey { get; set; }
    }
}
