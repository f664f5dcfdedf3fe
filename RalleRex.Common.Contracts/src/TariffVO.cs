using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts
{
    /// <summary>
    /// Parametrized Tariff Request
    /// </summary>
    [DataContract]
    public class TariffVO<T> : VO
    {
        /// <summary>
        /// T Data
        /// </summary>
        [DataMember]
        public T Data { get; set; } // T Data
    }
}
