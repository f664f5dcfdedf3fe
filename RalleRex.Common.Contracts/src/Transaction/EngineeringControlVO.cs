/*
 * Carries a connection number, two reset flags and an optional PowerOffAutoDisconnect setting on
 * top of the VO base.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class EngineeringControlVO : VO
    {
        private string connectionNo;

        [DataMember]
        public string ConnectionNo
        {
            get
            {
                return connectionNo;
            }
            set
            {
                // Trimmed and uppercased, so " ab12 " becomes "AB12"; null is kept.
                connectionNo = value == null ? value : connectionNo = value.Trim().ToUpper();
            }
        }

        [DataMember]
        public bool ResetTamper { get; set; }

        [DataMember]
        public bool ResetOverloadCount { get; set; }

        /// <summary>
        /// Nullable, so null stays distinct from an explicit false.
        /// </summary>
        [DataMember]
        public bool? PowerOffAutoDisconnect { get; set; }
    }
}
