using System.Runtime.CompilerServices;
using Spark.Security;

namespace Spark.Protocols.Snmp
{
    /// <summary>
    /// GetBulkRequest PDU (RFC 3416): request id, non-repeaters, max-repetitions, then the variable
    /// bindings. Non-repeaters and max-repetitions stand where the other PDUs carry error status and
    /// error index, and the message keeps them in Status and ErrorIndex.
    /// </summary>
    public static partial class SnmpPacket
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SnmpMessage Parse_V2c_BulkRequest(string community, SnmpMessageType type, Asn1 pdu)
        {
            return Parse_V2c_Replies(community, type, pdu);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Make_BulkRequest(Asn1 pdu, SnmpMessage msg)
        {
            Make_Replies(pdu, msg);
        }
    }
}
