/*
 * Builds and reads the messages for parameter 0x00CD with sub-id 0x00. PackSet makes a set request
 * with no payload, and the ack pair carries only a status. Both unpackers use the shared id check,
 * so they return false for null or for any other id or sub-id.
 */
using Spark.Extensions;
using Spark.Security;

using System;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Spark.Protocols.Esp.Parameters
{
    /// <summary>
    /// Parameter 0x00CD with sub-id 0x00; a set request that carries no payload.
    /// </summary>
    public static class FormalHangUp
    {
        /// <summary>
        /// Checks both id and sub-id; a null parameter fails here, so the unpackers never
        /// dereference it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static bool IsFormalHangUpParam(ReadParameter o) { return o != null && o.Id == 0x00CD && o.SubId == 0x00; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackSet()
        {
            // A zero length gives a set request with no payload bytes.
            return SendParameter.NewSet(0x00CD, 0x00, 0x00).Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackSet(ReadParameter aParam)
        {
            // Any payload on the set is ignored; only the id and sub-id are checked.
            if (!IsFormalHangUpParam(aParam)) return false;

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackAck(ParamStatus aStatus)
        {
            // Only the status byte is passed in; no id or sub-id is supplied here.
            return SendParameter.NewAck(aStatus.ToByte());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackAck(ReadParameter aParam, out ParamStatus aParamStatus)
        {
            // Callers see Unknown whenever the check below fails.
            aParamStatus = ParamStatus.Unknown;

            if (!IsFormalHangUpParam(aParam)) return false;

            // Any status, including a failure, still returns true, so callers must read the status
            // to tell whether it succeeded.
            aParamStatus = aParam.Status.ToParamStatus();

            return true;
        }
    }
}
