/*
 * Converts SNMP messages between their ASN.1 byte form and SnmpMessage objects, and supports only
 * SNMPv2c. Parse wraps the bytes in an Asn1 tree and checks the outer sequence of version,
 * community and PDU. It then dispatches on the PDU tag to Parse_V2c_Replies or
 * Parse_V2c_BulkRequest, which fill an SnmpMessage. Make works the other way: it builds an Asn1
 * tree with the same three-part layout, lets Make_Replies or Make_BulkRequest append the PDU
 * fields, and serializes the tree with Write. Structural mismatches and unsupported versions or
 * message types are reported as SnmpException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Spark.Security;

namespace Spark.Protocols.Snmp
{
    public static partial class SnmpPacket
    {
        /// <summary>
        /// Parse byte array to SnmpMeesage.
        /// </summary>
        /// <param name="buffer">byte array</param>
        /// <returns>SNMP message structure</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SnmpMessage Parse(byte[] buffer)
        {
            // Delegates with offset 0, so parsing begins at the first byte of the array.
            return Parse(buffer, 0);
        }

        /// <summary>
        /// Parse byte array to SnmpMeesage.
        /// </summary>
        /// <param name="buffer">byte array</param>
        /// <param name="index">begin point</param>
        /// <returns>SNMP message structure</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SnmpMessage Parse(byte[] buffer, int index)
        {
            var root = new Asn1(buffer, index);

            // The root must have exactly three children: an INTEGER version, an OCTET STRING
            // community and the PDU. The PDU's own shape is checked later by Parse_V2c.
            if (!root.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) || root.Count != 3 || !root[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) || !root[1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString))
            {
                throw new SnmpException("Basic structure of SNMP packet is invalid.");
            }

            // The integer is cast to the enum without a range check, so a value that matches no
            // listed version falls to the default branch below.
            var version = (SnmpVersion)root[0].AsInt32;
            // The community bytes are decoded as UTF-8 straight from the node's offset and length
            // inside the shared buffer.
            var community = Encoding.UTF8.GetString(root[1].Buffer, root[1].Offset, root[1].Length);

            switch (version)
            {
                // Version 1 messages pass the structural check above but are still rejected here.
                case SnmpVersion.Ver1:
                    throw new SnmpException(string.Format("SNMP version {0} is not supported.", version));
                case SnmpVersion.Ver2c:
                    return Parse_V2c(community, root[2]);
                default:
                    throw new SnmpException(string.Format("SNMP version {0} is not supported.", version));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SnmpMessage Parse_V2c(string community, Asn1 pdu)
        {
            // A PDU must be a context-specific constructed node, and its tag number is the message
            // type.
            if (pdu.Class != AsnClass.ContextSpecific || pdu.Type != AsnType.Constructed)
            {
                throw new SnmpException("PDU root of SNMPv2c is invalid.");
            }

            // Any tag number casts without error; a tag that matches no listed message type is
            // rejected by the default branch.
            var type = (SnmpMessageType)pdu.Tag;

            switch (type)
            {
                case SnmpMessageType.GetRequest:
                case SnmpMessageType.GetNextRequest:
                case SnmpMessageType.Response:
                case SnmpMessageType.SetRequest:
                case SnmpMessageType.InformRequest:
                case SnmpMessageType.Trap:
                case SnmpMessageType.Report:
                    // All of these types share one four-field layout, so one parser handles them,
                    // while GetBulkRequest is routed separately.
                    return Parse_V2c_Replies(community, type, pdu);
                case SnmpMessageType.GetBulkRequest:
                    return Parse_V2c_BulkRequest(community, type, pdu);
                default:
                    throw new SnmpException(string.Format("Message type {0} is not supported.", type));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SnmpMessage Parse_V2c_Replies(string community, SnmpMessageType type, Asn1 pdu)
        {
            // The expected layout is request id, error status and error index (all INTEGER),
            // followed by a SEQUENCE of variable bindings.
            if (pdu.Count != 4 || !pdu[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) || !pdu[1].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) || !pdu[2].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer) || !pdu[3].Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
            {
                throw new SnmpException("PDU structure of SNMPv2c is invalid.");
            }

            // The cast goes through int, so a wire value of -1 becomes RequestId 4294967295.
            // Make_Replies casts it back to int, so the value round-trips.
            uint requestId = (uint)pdu[0].AsInt32;
            var status = (SnmpStatus)pdu[1].AsInt32;
            int index = pdu[2].AsInt32;

            var msg = new SnmpMessage
            {
                Version = SnmpVersion.Ver2c,
                Community = community,
                Type = type,
                RequestId = requestId,
                Status = status,
                ErrorIndex = index,
            };

            // An empty binding sequence yields a message with no bindings. The first malformed
            // binding aborts the whole parse.
            for (int i = 0; i < pdu[3].Count; i++)
            {
                var varbind = pdu[3][i];

                if (!varbind.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) || varbind.Count != 2 || !varbind[0].Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid))
                {
                    throw new SnmpException("Variable binding structure is invalid.");
                }

                // Only the OID is decoded. The value node is stored as the Asn1 element itself,
                // with its type unchecked, and callers interpret it.
                msg.VarBindingList.Add(new VarBinding { Oid = varbind[0].AsOid, Value = varbind[1] });
            }

            return msg;
        }

        /// <summary>
        /// Make a new packet buffer.
        /// </summary>
        /// <param name="msg">The request message</param>
        /// <returns>packet buffer</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Make(SnmpMessage msg)
        {
            // Builds the three-child layout that Parse expects: version, community, then the PDU
            // node.
            var root = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);

            root.Add((int)msg.Version);
            // The community is encoded as UTF-8, matching how Parse decodes it.
            root.Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(Encoding.UTF8.GetBytes(msg.Community));

            // The PDU node's tag is the message type number, which is how Parse_V2c recovers the
            // type.
            var type = root.Add(AsnClass.ContextSpecific, AsnType.Constructed, (int)msg.Type);

            switch (msg.Type)
            {
                case SnmpMessageType.GetRequest:
                case SnmpMessageType.GetNextRequest:
                case SnmpMessageType.Response:
                case SnmpMessageType.SetRequest:
                case SnmpMessageType.InformRequest:
                case SnmpMessageType.Trap:
                case SnmpMessageType.Report:
                    Make_Replies(type, msg);
                    break;
                case SnmpMessageType.GetBulkRequest:
                    Make_BulkRequest(type, msg);
                    break;
                default:
                    throw new SnmpException(string.Format("Message type {0} is not supported.", msg.Type));
            }

            // Serialization happens only after the PDU subtree has been filled in by the helper
            // chosen above.
            return root.Write();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Make_Replies(Asn1 pdu, SnmpMessage msg)
        {
            // Fields are appended in the order Parse_V2c_Replies reads them: request id, status,
            // error index, then the binding sequence.
            pdu.Add((int)msg.RequestId);
            pdu.Add((int)msg.Status);
            pdu.Add(msg.ErrorIndex);

            var varbinds = pdu.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);

            foreach (var varbind in msg.VarBindingList)
            {
                // Each binding becomes a two-element SEQUENCE of OID and value, which is the shape
                // Parse_V2c_Replies requires.
                var node = varbinds.Add(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
                node.Add(varbind.Oid);
                node.Add(varbind.Value);
            }
        }
    }

    /// <summary>
    /// Raised for malformed or unsupported SNMP input and for message types Make cannot build. It
    /// provides the standard exception constructors, including the serialization constructor.
    /// </summary>
    [Serializable]
    public class SnmpException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnmpException() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnmpException(string message) : base(message) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnmpException(string message, Exception inner) : base(message, inner) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SnmpException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context
            )
            : base(info, context) { }
    }
}
