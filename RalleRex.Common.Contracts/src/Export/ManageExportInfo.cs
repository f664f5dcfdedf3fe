/*
 * Identifies an export to act on by its type, filter values, job reference number and transaction
 * control number. All four members are optional in serialized output and are omitted when null.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;


    [DataContract]
    public class ManageExportInfo
    {
        #region "Data Members"
        [DataMember(EmitDefaultValue = false)]
        public string ExportType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public ExportFilterInfo ExportFilter { get; set; } 

        [DataMember(EmitDefaultValue = false)]
        public Nullable<Int64> ExportJobRefno { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Nullable<long> TransControlNo { get; set; } 
        #endregion
    }
}
