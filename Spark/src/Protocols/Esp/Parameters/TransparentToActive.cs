/*
 * Packs and recognises the parameter with Id 204 and SubId 0 in two forms: the set command a
 * master sends, and the ack that reports its status. The Unpack methods return false for null or
 * for any other parameter, so a caller can test each read parameter in turn, and UnpackAck then
 * gives the status.
 */
using System;
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Esp.Parameters
{
    public static class TransparentToActive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTransparentToActive(ReadParameter aParam)
        {
            return (aParam != null && aParam.Id == 204 && aParam.SubId == 0);
        }

        /// <summary>
        /// Command parameter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSet()
        {
            // A set with value 0; only the parameter's underlying byte array is returned.
            return SendParameter.NewSet(204, 0, 0).Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSet(ReadParameter aParam)
        {
            if (!IsTransparentToActive(aParam)) 
                return false;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackAck(ParamStatus aStatus)
        {
            return SendParameter.NewAck(EnumHelper.ToByte(aStatus));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackAck(ReadParameter aParam, out ParamStatus aParamStatus)
        {
            // Set to Unknown first so the out value is defined when the parameter does not match.
            aParamStatus = ParamStatus.Unknown;
            if (!IsTransparentToActive(aParam)) 
                return false;
            aParamStatus = aParam.Status.ToParamStatus();
            return true;
        }

    }
}
