/*
 * Carries a single connection number on top of the VO base, normalized on set.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class DecommissioningVO : VO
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
    }
}
