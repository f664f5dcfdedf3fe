/*
 * Holds filter values for an export request: a date range, one status index and a status list.
 * Nullable members with EmitDefaultValue = false are omitted from serialized output while they are
 * null.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;


    [DataContract]
    public class ExportFilterInfo
    {
        #region "Data Members"
        [DataMember(EmitDefaultValue = false)]
        public Nullable<DateTime> FromDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Nullable<DateTime> ToDate { get; set; } 

        [DataMember(EmitDefaultValue = false)]
        public Nullable<int> StatusIndex { get; set; }

        /// <summary>
        /// This list has no DataMember attribute, so it is not part of the data contract and comes
        /// back null after a DataContractSerializer round trip.
        /// </summary>
        public System.Collections.ArrayList StatusLst { get; set; }
        #endregion
    }
}
