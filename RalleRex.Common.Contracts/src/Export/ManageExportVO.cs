/*
 * Request that bundles a ManageExportInfo for acting on one export with an ExportRequestSearch for
 * looking exports up. Either one may be null, and a null one is omitted from output.
 */
namespace RalleRex.Common.Contracts.Export
{
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class ManageExportVO : VO
    {
        #region "Data Members"
        [DataMember(EmitDefaultValue = false)]
        public ManageExportInfo ManageExportInfo { get; set; } 

        [DataMember(EmitDefaultValue = false)] 
        public ExportRequestSearch ExportRequestSearch { get; set; } 
        #endregion
    }
}
