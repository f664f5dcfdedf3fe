/*
 * Builds and recognises parameter 0xCB with sub-id 0x00, which carries no data: a set request, and
 * an acknowledgement of one status byte. Each Unpack method first checks the id pair and returns
 * false for a null or different parameter.
 */
using System;
using System.Runtime.CompilerServices;
using Spark.Extensions;

namespace Spark.Protocols.Esp.Parameters
{

    /// <summary>
    /// Parameter valid for active to transparent transition mode.
    /// </summary>
    public static class ActiveToTransparent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool MatchId(ReadParameter aReadParameter)
        {
            return (aReadParameter != null && aReadParameter.Id == 0xCB && aReadParameter.SubId == 0x00);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSet()
        {
            // A zero data length gives a 5-byte array that is only the header: id, sub-id and a
            // length of zero.
            return SendParameter.NewSet(0xCB, 0x00, 0).Array;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSet(ReadParameter aParam)
        {
            if (!MatchId(aParam))
            {
                return false;
            }
            
            return true;
        }
        
       [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackAck(ParamStatus aStatus)
        {
            return Spark.Protocols.Esp.SendParameter.NewAck(aStatus.ToByte());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackAck(ReadParameter aParam, out ParamStatus aParamStatus)
        {
            // Assume set is not successful unless proven otherwise.
            aParamStatus = ParamStatus.Unknown;

            // Ensure that the parameter is for active to transparent transition.
            if(!MatchId(aParam))
            {
                return false;
            }

            // Reaching this line means the id pair matched, so true is returned even when the
            // converted status reports a failure.
            aParamStatus = aParam.Status.ToParamStatus();

            return true;
        }
        
    }
}
