/*
 * Describes one export mapping as sent through the data contract: its filters, type, description,
 * header text, record cap and status filter. Because of EmitDefaultValue = false, null members, a
 * MaxRecords of 0 and an unset CreationDate (DateTime.MinValue) are left out of the output.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class ExportMapping
    {
        #region "Data Members"
        [DataMember(EmitDefaultValue = false)]
        public List<ExportFilters> ApplicableFilters { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime CreationDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ExportType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string FileHeader { get; set; }

        /// <summary>
        /// This member has no DataMember attribute, so the mapping reference number stays
        /// in-process and is not serialized.
        /// </summary>
        public int MappingRefNo { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int MaxRecords { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public List<string> StatusFilter { get; set; }
        #endregion
    }
}
