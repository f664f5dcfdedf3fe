/*
 * Holds one export mapping's settings in memory: header text, the data and ordering query text,
 * start-date, end-date and status condition text, an optional record cap and the filters that
 * apply. Unlike the other export types, it carries no DataContract attributes.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System;
    using System.Collections.Generic;

    public class ExportFileMappinginfo
    {
        public int UtilityRefNo { get; set; }
        public int MappingRefNo { get; set; }
        public string ExportType { get; set; }
        public string Remarks { get; set; }

        public string FileHeader { get; set; }
        public string DataQuery { get; set; }

        public List<ExportFilters> ApplicableFilters { get; set; }

        public string Condition_StartDate { get; set; }
        public string Condition_EndDate { get; set; }
        public string Condition_Status { get; set; }

        public string OrderByQuery { get; set; }

        /// <summary>
        /// Null means no cap is set, whereas ExportMapping holds its cap as a non-nullable int.
        /// </summary>
        public int? MaxRecords { get; set; }

        public DateTime? Logdate { get; set; }

        public ExportReason ExportReason { get; set; }
    }
}
