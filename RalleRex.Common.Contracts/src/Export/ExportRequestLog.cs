/*
 * Log entry for one export job. It records the type, who requested it and from where, the status,
 * error details, the output file name, the record count and several dates. Most members use
 * EmitDefaultValue = false, so zero numbers, null strings and enum values equal to zero are
 * dropped from serialized output.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;


    [DataContract]
    public class ExportRequestLog
    {
        #region "Data Members"
        [DataMember(EmitDefaultValue = false)]
        public Int64 ExportJobRefno { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ExportType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ExportRequestSource RequestSource { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string RequestedBy { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime RequestDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ExportStatus ExportStatus { get; set; }

        /// <summary>
        /// Null when no error code is recorded, and the member is then omitted.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Nullable<ReturnCodes> ErrorCode { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ErrorDetails { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ResponseFileName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public long TotalRecords { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Nullable<DateTime> ExportDate { get; set; }

        /// <summary>
        /// Unlike ExportDate, this date is non-nullable. An unset value is DateTime.MinValue, which
        /// is then omitted from output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime LastModifiedDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string LastModifiedBy { get; set; }

        /// <summary>
        /// Unlike ExportJobRefno, this number is written even when it is 0, because
        /// EmitDefaultValue keeps its default of true.
        /// </summary>
        [DataMember]
        public Int64 TransControlNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ExportFilterInfo ExportFilter { get; set; }

        /// <summary>
        /// The members from here on have no DataMember attribute. They are kept on the object
        /// in-process but are not part of the serialized contract.
        /// </summary>
        public int UtilityRefNo { get; set; }

        public Nullable<Int64> MappingRefNo { get; set; }

        public Int64 UserRefNo { get; set; }

        public string UserId { get; set; }
        public ExportReason ExportReason { get; set; }
        #endregion
    }
}
