/*
 * Packs and unpacks parameter 0x04 with sub-id 0x00, the connection reason reported by a meter
 * device. A get carries no data. The data reply always starts with a reason byte, and what follows
 * depends on the reason. Device registration adds a device type, a length-prefixed ASCII serial
 * number and a length-prefixed ASCII IMSI. Meter event data ready adds an unprefixed serial number
 * that fills the rest, and any other reason carries nothing more. PackData and UnpackData must
 * agree on this layout byte for byte.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Spark.Extensions;

namespace Spark.Protocols.Esp.Parameters
{

    /// <summary>
    /// Connection reason parameter for the meter device.
    /// </summary>
    public static class ConnectionReason
    {
        /// <summary>
        /// Matches id of the current parameter with the read parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool MatchId(ReadParameter aReadParameter)
        {
            return (aReadParameter != null && aReadParameter.Id == 0x04 && aReadParameter.SubId == 0x00);
        }

        /// <summary>
        /// Packs a get connection reason parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackGet()
        {
            return Spark.Protocols.Esp.SendParameter.NewGet(0x04, 0x00, 0).Array;
        }

        /// <summary>
        /// Unpacks a get connection reason parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackGet(ReadParameter aParam)
        {
            if(!MatchId(aParam))
            {
                return false;
            }

            // The get must carry no data; any payload makes it invalid.
            if(aParam.Data.TotalLength() > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Packs data parameter of reason meter to frame work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackData(ParamStatus aStatus, ConnectionReasonType aReasonType, DeviceType aDeviceType, string aSerialNumber, string aImsiNumber)
        {
            var serialNumberLen = (aSerialNumber == null ? 0 : aSerialNumber.Length);
            var imsiNumberLen = (aImsiNumber == null ? 0 : aImsiNumber.Length);
            // Position 0 is kept for the reason byte, so the reason-specific fields are written
            // from position 1 and the reason is added last.
            var len = 1;
            var senderPacket = default(ArraySegment<byte>);
            
            switch(aReasonType)
            {
                // Size is reason + device type + serial length byte + serial + IMSI length byte +
                // IMSI; for serial "12345" and a 15-character IMSI that is 1 + 2 + 5 + 1 + 15 = 24
                // bytes.
                case ConnectionReasonType.DeviceRegistration:
                    // We have reason, more information (i.e. device type and serial number etc.).
                    senderPacket = SendParameter.NewData(0x04, 0x0, aStatus.ToByte(), 1 + 2 + serialNumberLen + 1 + imsiNumberLen);
                    senderPacket.PutByte(ref len, aDeviceType.ToByte());
                    // The serial length is stored in a single byte, and Encoding.ASCII yields one
                    // byte per character, so the string length equals the byte count written.
                    senderPacket.PutByte(ref len, unchecked((byte)serialNumberLen));
                    if(serialNumberLen > 0)
                    {
                        BufferUtils.WriteArray(senderPacket, ref len, Encoding.ASCII.GetBytes(aSerialNumber));
                    }
                    senderPacket.PutByte(ref len, unchecked((byte)imsiNumberLen));
                    if(imsiNumberLen > 0)
                    {
                        BufferUtils.WriteArray(senderPacket, ref len, Encoding.ASCII.GetBytes(aImsiNumber));
                    }
                    break;
                case ConnectionReasonType.MeterEventDataReady:
                    // No length prefix here: the serial number fills the rest after the reason
                    // byte, and UnpackData recovers its length as the data length minus 1.
                    senderPacket = SendParameter.NewData(0x04, 0x0, aStatus.ToByte(), 1 + serialNumberLen);
                    if(serialNumberLen > 0)
                    {
                        BufferUtils.WriteArray(senderPacket, ref len, Encoding.ASCII.GetBytes(aSerialNumber));
                    }
                    break;
                default:
                    // Some unkown reason. Only reason id is available.
                    senderPacket = SendParameter.NewData(0x04, 0x0, aStatus.ToByte(), 1);
                    break;
            }
            
            // Now write the reason.
            len = 0;
            // len was reset to 0 just above, so the reason lands in the first data byte, right
            // after the 6-byte header.
            senderPacket.PutByte(ref len, aReasonType.ToByte());
            return senderPacket.Array;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackData(ReadParameter aParam, out ParamStatus aParamStatus, out ConnectionReasonType aReasonType, out DeviceType aDeviceType, out string aSerialNumber, out string aImsiNumber)
        {
            aParamStatus = ParamStatus.Unknown;
            aReasonType = ConnectionReasonType.Unknown;
            aDeviceType = DeviceType.Unknown;
            aSerialNumber = null;
            aImsiNumber = null;
            
            if(!MatchId(aParam))
            {
                return false;
            }
            
            aParamStatus = aParam.Status.ToParamStatus();
            // Here true only means the parameter matched; with a non-OK status the other outputs
            // stay Unknown or null and the data is not read.
            if(aParamStatus != ParamStatus.OK)
            {
                return true; // No more data to read.
            }
            
            var dataLen = aParam.Data.TotalLength();
            if(dataLen < 1)
            {
                return false;
            }
            
            var offset = 0;
            aReasonType = aParam.Data.ReadByte(ref offset).ToConnectionReasonType();
            var len = 0;
            switch(aReasonType)
            {
                case ConnectionReasonType.DeviceRegistration:
                    // Four bytes is the smallest registration payload: reason, device type, serial
                    // length and IMSI length, with both strings empty.
                    if(dataLen < 4)
                    {
                        return false;
                    }
                    aDeviceType = aParam.Data.ReadByte(ref offset).ToDeviceType();
                    len = aParam.Data.ReadByte(ref offset);
                    // A zero length gives null rather than an empty string, and the same holds for
                    // the IMSI.
                    aSerialNumber = (len > 0 ? Encoding.ASCII.GetString(aParam.Data.ReadArray<byte>(ref offset, len)) : null);
                    var imsiNumberLen = aParam.Data.ReadByte(ref offset);
                    aImsiNumber = (imsiNumberLen > 0 ? Encoding.ASCII.GetString(aParam.Data.ReadArray<byte>(ref offset, imsiNumberLen)) : null);
                    break;
                case ConnectionReasonType.MeterEventDataReady:
                    // For 9 data bytes the serial number is the 8 bytes after the reason.
                    len = dataLen - 1; // Reason
                    aSerialNumber = (len > 0 ? Encoding.ASCII.GetString(aParam.Data.ReadArray<byte>(ref offset, len)) : null);
                    break;
                default:
                    break;
            }
            
            return true;
        }
        
    }
}
