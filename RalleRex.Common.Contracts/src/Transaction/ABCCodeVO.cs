/*
 * Carries a connection number and a token on top of the VO base, each normalized as it is set.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Transaction
{
    [DataContract]
    public class ABCCodeVO : VO
    {
        private string connectionNo;
        private string token;

        [DataMember]
        public String ConnectionNo
        {
            get
            {
                return connectionNo;
            }
            set
            {
                // The connection number is trimmed and uppercased, so " c-9 " becomes "C-9"; null
                // stays null and an all-blank value becomes empty.
                connectionNo = value == null ? value : connectionNo = value.Trim().ToUpper(); ;
            }
        }

        [DataMember]
        public String Token
        {
            get
            {
                return token;
            }
            set
            {
                // The token is trimmed but keeps its case.
                token = value == null ? value : token = value.Trim();
            }
        }
    }
}
