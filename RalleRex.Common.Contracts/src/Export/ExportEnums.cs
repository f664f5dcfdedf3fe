/*
 * Defines the enums that describe an export job's status, its request source and reason, and where
 * a processed file is moved; the first three are data contracts.
 */
using System.Runtime.Serialization;
namespace RalleRex.Common.Contracts.Export
{
    [DataContract]
    public enum ExportStatus
    {
        /// <summary>
        /// Pending is 0, so an unset status reads as Pending.
        /// </summary>
        [EnumMember] Pending = 0,
        [EnumMember] InProgress = 1,
        [EnumMember] Exported = 2,
        [EnumMember] Failed = 3,
        [EnumMember] Cancelled = 4
    }

    [DataContract]
    public enum ExportRequestSource
    {
        /// <summary>
        /// Unknown is -1 so that 0 stays free for Web_FrontEnd.
        /// </summary>
        [EnumMember] Unknown = -1,
        [EnumMember] Web_FrontEnd = 0,
        [EnumMember] Internal = 1,
        [EnumMember] External = 2
    }

    [DataContract]
    public enum ExportReason
    {
        Default = 0,
        OnDemanReadData = 1,
    }

    public enum MoveFileLocation
    {
        DoNotMoveFile = 0,
        /// <summary>
        /// These members take 1 through 5 implicitly in declaration order, so reordering them
        /// changes their numeric values.
        /// </summary>
        InputLocation,
        OutputLocation,
        ProcessedLocation,
        UnknownLocation,
        ErrorLocation
    }
}
