namespace Spark.Protocols.Thrift
{
    /// <summary>
    /// Codes carried by ThriftException locally and by ThriftProtocolException on the wire, so the
    /// values are the Thrift application-exception codes.
    /// </summary>
    public enum ThriftError
    {
        Unknown = 0,
        UnknownMethod = 1,
        InvalidMessageType = 2,
        WrongMethodName = 3,
        BadSequenceId = 4,
        MissingResult = 5,
        InternalError = 6,
        ProtocolError = 7
    }
}
