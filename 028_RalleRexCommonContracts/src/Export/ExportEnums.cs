using System.Runtime.Serialization;
namespace RalleRex.Common.Contracts.Export
{
    [DataContract]
    public enum ExportStatus
    {
        Pending = 0,
        InProgress = 1,
        Exported = 2,
        Failed = 3,
        Cancelled = 4
    }

    [DataContract]
    public enum ExportRequestSource
    {
        /// <summary>
        /// Unknown is -1 so that 0 stays free for Web_FrontEnd.
        /// </summary>
        Unknown = -1,
        Web_FrontEnd = 0,
        Internal = 1,
        External = 2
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
        InputLocation,
        OutputLocation,
        ProcessedLocation,
        UnknownLocation,
        ErrorLocation
    }
}
