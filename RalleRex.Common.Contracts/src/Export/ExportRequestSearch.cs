/*
 * Search criteria for export requests: type, status, date range and job reference number. Each
 * criterion is optional, and a null value is omitted from the serialized form.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;


    [DataContract]
    public class ExportRequestSearch
    {
        #region "Data Members"

        [DataMember(EmitDefaultValue=false)]
        public string ExportType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Nullable<ExportStatus> Status { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Nullable<DateTime> FromDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Nullable<DateTime> ToDate { get; set; } 

        [DataMember(EmitDefaultValue=false)]
        public Nullable<Int64> ExportJobRefNo { get; set; }

        /// <summary>
        /// This member has no DataMember attribute, so the request-source filter does not travel
        /// through the data contract and is null after deserialization.
        /// </summary>
        public Nullable<ExportRequestSource> RequestSource { get; set; }
        #endregion
    }
}
