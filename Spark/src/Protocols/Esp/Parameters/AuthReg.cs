/*
 * Packs and unpacks parameter 0x17, which carries the authentication and registration exchange. A
 * get sends a key index as sub-id plus two 32-bit seeds. The data reply carries a status and a
 * 32-bit authentication value. A set carries either an authentication result or a registration
 * result and status, chosen by the sub-id, and an acknowledgement is a single status byte. Every
 * Unpack method first sets its outputs to Unknown or zero, then returns false when the id differs
 * or the data size does not match, so callers must check the return value before using the
 * outputs.
 */
using System;
using System.Runtime.CompilerServices;
using Spark.Extensions;

namespace Spark.Protocols.Esp.Parameters
{

    /// <summary>
    /// Authentication and registration parameter.
    /// </summary>
    public static class AuthReg
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool MatchId(ReadParameter aReadParameter)
        {
            // Only the id is compared, so any sub-id is accepted, because the sub-id carries the
            // key index or the set type instead.
            return (aReadParameter != null && aReadParameter.Id == 0x17);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackGet(KeyIndex aKeyIndex, int aSeed1, int aSeed2)
        {
            // The 8 data bytes hold the two seeds, written one after the other from position 0 of
            // the segment.
            var param = Spark.Protocols.Esp.SendParameter.NewGet(0x17, aKeyIndex.ToByte(), 8);
            var len = 0;      
            param.PutInt32(ref len, aSeed1);
            param.PutInt32(ref len, aSeed2);
            return param.Array;
        }

        /// <summary>
        /// aKeyIndex is a ref parameter: it keeps the caller's value whenever false is returned and
        /// is overwritten from the sub-id only on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackGet(ReadParameter aParam, ref KeyIndex aKeyIndex, out int aSeed1, out int aSeed2)
        {
            aSeed1 = aSeed2 = 0; // initialize to 0, default value (indicating there is no seed and no key).

            if(!MatchId(aParam))
            {
                return false;
            }

            // Exactly 8 bytes are required; a shorter or longer payload is rejected rather than
            // partly read.
            if(aParam.Data.TotalLength() != 8)
            {
                return false;
            }

            var offset = 0;
            aKeyIndex = aParam.SubId.ToKeyIndex();
            aSeed1 = aParam.Data.ReadInt32(ref offset);
            aSeed2 = aParam.Data.ReadInt32(ref offset);
            return true;
        }
        
        /// <summary>
        /// Pack the device authentication parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackData(ParamStatus aParamStatus, int aAuth)
        {
            var param = Spark.Protocols.Esp.SendParameter.NewData(0x17, 0, aParamStatus.ToByte(), 4);
            var len = 0;     
            param.PutInt32(ref len, aAuth);
            return param.Array;
        }

        /// <summary>
        /// Unpacks device authentication parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackData(ReadParameter aParam, out ParamStatus aParamStatus, out int aAuth)
        {
            aParamStatus = ParamStatus.Unknown;
            aAuth = 0;

            if(!MatchId(aParam))
            {
                return false;
            }

            // The 4-byte size is checked before the status, so even a non-OK reply must carry the
            // 4 bytes to be accepted.
            if(aParam.Data.TotalLength() != 4)
            {
                return false;
            }

            aParamStatus = aParam.Status.ToParamStatus();

            // Authentication value is only available if the parameter status was success.
            if(aParamStatus == ParamStatus.OK)
            {
                var offset = 0;
                aAuth = aParam.Data.ReadInt32(ref offset);
            }
            else
            {
                aAuth = 0;
            }

            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetAuthentication(AuthResult aAuthResult)
        {
            // The sub-id selects the set type, and UnpackSet reads it back to decide between one
            // and two data bytes.
            var param = Spark.Protocols.Esp.SendParameter.NewSet(0x17, AuthRegType.Auth.ToByte(), 1);
            var len = 0;
            param.PutByte(ref len, aAuthResult.ToByte());
            return param.Array;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetRegistration(RegResult aRegResult, RegStatus aRegStatus)
        {
            var param = Spark.Protocols.Esp.SendParameter.NewSet(0x17, AuthRegType.Reg.ToByte(), 2);
            var len = 0;
            param.PutByte(ref len, aRegResult.ToByte());
            param.PutByte(ref len, aRegStatus.ToByte());
            return param.Array;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSet(ReadParameter aParam, out AuthRegType aType, out AuthResult aAuthResult, out RegResult aRegResult, out RegStatus aRegStatus)
        {
            aType = AuthRegType.Unknown;
            aAuthResult = AuthResult.Unknown;
            aRegResult = RegResult.Unknown;
            aRegStatus = RegStatus.Unknown;
            
            if(!MatchId(aParam))
            {
                return false;
            }
            
            var size = aParam.Data.TotalLength();
            aType = aParam.SubId.ToAuthRegReason();
            var offset = 0;
            
            // Only Reg and Auth are checked; any other sub-id falls through and still returns
            // true, leaving the result outputs Unknown. For example, sub-id Reg with 2 data bytes
            // sets the registration result from byte 0 and the status from byte 1.
            switch(aType)
            {
                case AuthRegType.Reg:
                    if(size != 2)
                    {
                        return false;
                    }
                    aRegResult = aParam.Data.ReadByte(ref offset).ToRegResult();
                    aRegStatus = aParam.Data.ReadByte(ref offset).ToRegStatus();
                    break;
                case AuthRegType.Auth:
                    if(size != 1)
                    {
                        return false;
                    }
                    aAuthResult = aParam.Data.ReadByte(ref offset).ToAuthResult();
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// Packs the acknowledgment for registration and authentication parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackAck(ParamStatus aStatus)
        {
            // The acknowledgement is one status byte with no id, sub-id or length header.
            return Spark.Protocols.Esp.SendParameter.NewAck(aStatus.ToByte());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackAck(ReadParameter aParam, out ParamStatus aParamStatus)
        {
            // Assume set is not successful unless proven otherwise.
            aParamStatus = ParamStatus.Unknown;

            // Ensure that the parameter is for authentication and registration.
            if(!MatchId(aParam))
            {
                return false;
            }

            aParamStatus = aParam.Status.ToParamStatus();

            return true;
        }
        
    }
}
