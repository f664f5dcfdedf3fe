using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts
{
    /// <summary>
    /// Generic Tariff Object Data Transfer
    /// </summary>
    [DataContract]
    public class TariffDTO<T> : DTO
    {
        /// <summary>
        /// TariffObject
        /// </summary>
        [DataMember]
        public T Data { get; set; } // TariffObject
        /// <summary>
        /// when the tariff was last activated
        /// </summary>
        [DataMember]
        public DateTime? ActivationDate { get; set; } // when the tariff was last activated
        /// <summary>
        /// when the tariff was published
        /// </summary>
        [DataMember]
        public DateTime? PublishDate { get; set; } // when the tariff was published
        /// <summary>
        /// When the tariff was last modified
        /// </summary>
        [DataMember]
        public DateTime? LastModifiedDate { get; set; } // When the tariff was last modified
        /// <summary>
        /// By When the tariff was last modified
        /// </summary>
        [DataMember]
        public string LastModifiedBy { get; set; } // By When the tariff was last modified
    }
}
