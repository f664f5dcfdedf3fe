using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing sales data transfer object
    /// </summary>
    [DataContract]
    public class SalesDTO : DTO
    {
        /// <summary>
        /// Total number of rows fetched from the database for the report
        /// </summary>
        [DataMember]
        public int RecordCount { get; set; } // Total number of rows fetched from the database for the report
        /// <summary>
        /// list of sales info
        /// </summary>
        [DataMember]
        [JsonIgnore]
        public List<SalesInfo> Data { get; set; } // list of sales info

        public SalesDTO()
            : base()
        {
            // Success is preset so only failures need to change the return code.
            this.ReturnCode = ReturnCodes.RE_SUCCESS;
            // Empty list by default; RecordCount is not derived from it.
            this.Data = new List<SalesInfo>();
        } // constructor
    } // end of class
}
