/*
 * Holds SNMP messages as plain data. VarBinding pairs an object identifier with its Asn1 value,
 * and SnmpMessage carries the version, PDU type, community, request id, error status and error
 * index along with an ordered list of bindings. Neither type encodes or validates anything, and
 * ToString renders a message as a header line followed by one line for each binding.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Spark.Extensions;
using Spark.Security;

namespace Spark.Protocols.Snmp {

    /// <summary>
    /// Both members start out null and are set only through the properties.
    /// </summary>
    public class VarBinding {
        private Oid oid;
        private Asn1 value;

        public Oid Oid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { oid = value; }
        }

        public Asn1 Value {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.value = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VarBinding() {
        }
    }

    public class SnmpMessage {
        private SnmpVersion version;
        private SnmpMessageType type;
        private String community;
        private UInt32 requestId;
        private SnmpStatus status;
        private Int32 errorIndex;
        /// <summary>
        /// List order matters, because in SNMP a non-zero error index points to a binding in this
        /// list, counting from 1.
        /// </summary>
        private List<VarBinding> varBindingList;

        public SnmpVersion Version {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { version = value; }
        }

        public SnmpMessageType Type {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { type = value; }
        }

        public String Community {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return community; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { community = value; }
        }

        public UInt32 RequestId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return requestId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { requestId = value; }
        }

        public SnmpStatus Status {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return status; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { status = value; }
        }

        public Int32 ErrorIndex {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return errorIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { errorIndex = value; }
        }

        public List<VarBinding> VarBindingList {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return varBindingList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { varBindingList = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SnmpMessage() {
            // Starting with an empty list lets callers add bindings at once and lets ToString loop
            // without a null check; assigning null through the setter makes ToString throw.
            VarBindingList = new List<VarBinding>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendFormat("Ver:{0}, Type: {1}, Community: {2}, ReqId: {3}, Status: {4}, ErrorIndex: {5}", Version, Type, Community, RequestId, Status, ErrorIndex);
            foreach(var binding in VarBindingList) {
                // Each binding needs a non-null Value because ToString is called on it directly,
                // while a null Oid just prints as empty through the format.
                builder.AppendFormat("{0}{1}: {2}", Environment.NewLine, binding.Oid,  binding.Value.ToString());
            }
            return builder.ToString();
        }
    }
}
