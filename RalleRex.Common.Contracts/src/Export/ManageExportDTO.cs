/*
 * Result wrapper that returns a list of ExportRequestLog entries on top of the DTO members.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class ManageExportDTO : DTO
    {
        #region "Data Members"
        /// <summary>
        /// This member keeps the default EmitDefaultValue, so Data is written even when it is null.
        /// </summary>
        [DataMember]
        public List<ExportRequestLog> Data { get; set; } 
        #endregion
    }
}
