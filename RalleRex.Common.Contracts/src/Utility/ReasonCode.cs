/*
 * Request and response contracts for reason codes. The request carries one ReasonCodeInfo, and the
 * response carries a list with a derived count and a control number.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Utility
{
    [DataContract]
    public class ReasonCodeVO : VO
    {
        [DataMember]
        public ReasonCodeInfo Data { get; set; }
    }

    [DataContract]
    public class ReasonCodeDTO : DTO
    {
        [JsonProperty]
        public Int32 RecordCount
        {
            get
            {
                // Gives 0 when Data is null. JSON output includes this count and leaves the list
                // out.
                return Data == null ? 0 : Data.Count;
            }
        }
        [JsonIgnore]
        [DataMember]
        public List<ReasonCodeInfo> Data { get; set; }

        [DataMember]
        public Int64 TransControlNo { get; set; }
    }

    [DataContract]
    public class ReasonCodeInfo
    {
        private string _reasonCode;
        [DataMember]
        public string ReasonCode
        {
            get { return _reasonCode; }
            set
            {
                // Upper-cases with the current culture and then trims, so " ab " is stored as
                // "AB". Null is kept as null, whereas ConfigurationGroupInfo turns null into an
                // empty string.
                _reasonCode = (value != null) ? value.ToUpper().Trim() : value;
            }
        }

        private string _description;
        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                // Upper-cased and trimmed the same way as ReasonCode, so descriptions lose their
                // original case.
                _description = (value != null) ? value.ToUpper().Trim() : value;
            }
        }

        [DataMember]
        public Int64 TransControlNo { get; set; }

    }
}
