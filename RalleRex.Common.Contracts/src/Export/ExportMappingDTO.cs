/*
 * Result wrapper that adds a list of ExportMapping entries to the members DTO carries.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class ExportMappingDTO : DTO
    {
        #region "Data Members"
        /// <summary>
        /// This member keeps the default EmitDefaultValue, so it is written even when it is null.
        /// </summary>
        [DataMember]
        public List<ExportMapping> Data { get; set; } 

        #endregion
    }
}
