using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Reports
{
    /// <summary>
    /// A class containing data filter information
    /// </summary>
    [DataContract]
    public class DataFilterInfo
    {
        /// <summary>
        /// Contains Group By Filter information 
        /// </summary>
        [DataMember]
        public GroupByFilter GroupByFilter { get; set; } // Contains Group By Filter information 
        /// <summary>
        /// Each text filter keeps a backing field so its setter can normalise the value before
        /// storing it.
        /// </summary>
        private string connectionNo;
        /// <summary>
        /// the connection no of the customers gets overrwitten by the code
        /// </summary>
        [DataMember]
        public string ConnectionNo
        {
            get{ return connectionNo; }
            set 
            {
                // Trimmed and upper-cased, so " ab12 " is stored as "AB12"; null is kept as null
                // rather than turned into an empty string.
                connectionNo = value != null ? value.Trim().ToUpper() : value;
            }
        } // the connection no of the customers gets overrwitten by the code
        /// <summary>
        /// customers postcode gets overrwitten by the code
        /// </summary>
        private string postcode;
        /// <summary>
        /// customers postcode gets overrwitten by the code
        /// </summary>
        [DataMember]
        public string PostCode
        {
            get { return postcode; }
            set 
            {
                // Only trimmed; case is kept as given.
                postcode = value != null ? value.Trim() : value;
            }
        } // customers postcode gets overrwitten by the code
        /// <summary>
        /// shows the tariff code gets overrwitten by the code
        /// </summary>
        private string tariffCode;
        /// <summary>
        /// shows the tariff code gets overrwitten by the code
        /// </summary>
        [DataMember]
        public string TariffCode
        {
            get { return tariffCode; }
            set 
            {
                // Trimmed and upper-cased like the connection number.
                tariffCode = value != null ? value.Trim().ToUpper() : value;
            }
        } // shows the tariff code gets overrwitten by the code
        /// <summary>
        /// user - by which the report will get filtered
        /// </summary>
        private string userID;
        /// <summary>
        /// user - by which the report will get filtered
        /// </summary>
        [DataMember]
        public string UserID 
        {
            get { return userID; }
            set 
            {
                // Only trimmed; case is kept.
                userID = value != null ? value.Trim() : value;
            }
        } // user - by which the report will get filtered
        /// <summary>
        /// callcentrecode, rspcode, agentId - parameters send to server only in utility login other wise gets overrwiten by YUI
        /// </summary>
        private string callCentreCode;
        /// <summary>
        /// callcentrecode, rspcode, agentId - parameters send to server only in utility login other wise gets overrwiten by YUI
        /// </summary>
        [DataMember]
        public string CallCentreCode 
        {
            get { return callCentreCode; }
            set 
            {
                // Only trimmed; case is kept.
                callCentreCode = value != null ? value.Trim() : value;
            }
        } // callcentrecode, rspcode, agentId - parameters send to server only in utility login other wise gets overrwiten by YUI
        /// <summary>
        /// RSP Code
        /// </summary>
        private string rSPCode;
        /// <summary>
        /// RSP Code
        /// </summary>
        [DataMember]
        public string RSPCode 
        {
            get { return rSPCode; }
            set 
            {
                // Trimmed and upper-cased, so code comparisons do not depend on the case typed.
                rSPCode = value != null ? value.Trim().ToUpper() : value;
            }
        } // RSP Code
        /// <summary>
        /// Agent Id
        /// </summary>
        private string agentID;
        /// <summary>
        /// Agent Id
        /// </summary>
        [DataMember]
        public string AgentID 
        {
            get { return agentID; }
            set 
            {
                // Only trimmed; case is kept.
                agentID = value != null ? value.Trim() : value;
            }
        } // Agent Id
        /// <summary>
        /// start date of the report all data will be filtered from this date
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; } // start date of the report all data will be filtered from this date
        /// <summary>
        /// finish date of the report all data will be filtered from this date to this date
        /// </summary>
        [DataMember]
        public DateTime? FinishDate { get; set; } // finish date of the report all data will be filtered from this date to this date

        public DataFilterInfo()
        {
            // Going through the setters, each field starts as an empty string rather than null.
            // Deserialization skips this constructor, so absent members stay null there.
            this.ConnectionNo = string.Empty;
            this.PostCode = string.Empty;
            this.TariffCode = string.Empty;
            this.UserID = string.Empty;
            this.CallCentreCode = string.Empty;
            this.RSPCode = string.Empty;
            this.AgentID = string.Empty;
        } // constructor
    } // end of class
}
