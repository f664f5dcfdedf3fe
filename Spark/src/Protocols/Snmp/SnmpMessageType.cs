/*
 * SNMP PDU kinds numbered 0 to 8; 4 is skipped, so GetBulkRequest is 5.
 */
namespace Spark.Protocols.Snmp
{
    public enum SnmpMessageType
    {
        GetRequest = 0x0,
        GetNextRequest,
        Response,
        SetRequest,
        GetBulkRequest = 0x5,
        InformRequest,
        Trap,
        Report
    }
}
