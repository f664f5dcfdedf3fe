/*
 * Builds and parses the device-name parameter, id 0x0002 with sub-id 0x00, in four message forms:
 * a get request with no payload, a data reply with a status and the name, a set request with the
 * name, and an acknowledgement with only a status. Each Pack method returns the raw bytes from a
 * SendParameter builder. Each Unpack method first checks the id and sub-id of a ReadParameter and
 * returns false when they don't match, so a caller can try other parameter parsers. The name is
 * sent as ASCII with no length prefix, so the payload length is the name length.
 */
using Spark.Extensions;
using Spark.Security;

using System;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Spark.Protocols.Esp.Parameters
{
    public static class DeviceName
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static bool IsDeviceNameParam(ReadParameter o) { return o != null && o.Id == 0x0002 && o.SubId == 0x00; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static Byte[] PackGet() { return SendParameter.NewGet(0x0002, 0x00, 0x00).Array; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackGet(ReadParameter aParam)
        {
            if (!IsDeviceNameParam(aParam)) return false;

            // A get request must have no payload; any bytes mean the message is not treated as a
            // get.
            if (aParam.Data.TotalLength() > 0) return false;

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackData(ParamStatus aStatus, String aDeviceName)
        {
            // The payload size reserved is the character count. Null and empty both reserve no
            // payload and skip the write below.
            var dn_length = String.IsNullOrEmpty(aDeviceName) ? 0 : aDeviceName.Length;
            var result = SendParameter.NewData(0x0002, 0x00, aStatus.ToByte(), dn_length);

            var ofs = 0;

            if (dn_length > 0)
            {
                BufferUtils.WriteArray(result, ref ofs, Encoding.ASCII.GetBytes(aDeviceName));
            }

            return result.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackData(ReadParameter aParam, out ParamStatus aParamStatus,
            out String aDeviceName)
        {
            aParamStatus = ParamStatus.Unknown;
            aDeviceName = null;

            if (!IsDeviceNameParam(aParam)) return false;

            aParamStatus = aParam.Status.ToParamStatus();

            // A reply with a non-OK status is still recognised (true), but it has no name, so
            // aDeviceName stays null.
            if (aParamStatus != ParamStatus.OK) return true;

            aDeviceName = Encoding.ASCII.GetString(aParam.Data.ReadArray<byte>());

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackSet(String aDeviceName)
        {
            var dn_length = String.IsNullOrEmpty(aDeviceName) ? 0 : aDeviceName.Length;
            var result = SendParameter.NewSet(0x0002, 0x00, dn_length);

            var ofs = 0;

            if (dn_length > 0)
            {
                BufferUtils.WriteArray(result, ref ofs, Encoding.ASCII.GetBytes(aDeviceName));
            }

            return result.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackSet(ReadParameter aParam, out String aDeviceName)
        {
            aDeviceName = null;

            if (!IsDeviceNameParam(aParam)) return false;

            // The status byte is not checked for a set; the whole payload is taken as the new
            // name, which matches the unprefixed layout PackSet writes.
            aDeviceName = Encoding.ASCII.GetString(aParam.Data.ReadArray<byte>());

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackAck(ParamStatus aStatus)
        {
            return SendParameter.NewAck(aStatus.ToByte());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackAck(ReadParameter aParam, out ParamStatus aParamStatus)
        {
            aParamStatus = ParamStatus.Unknown;

            // An acknowledgement is recognised only when the incoming parameter has the
            // device-name id and sub-id.
            if (!IsDeviceNameParam(aParam)) return false;

            aParamStatus = aParam.Status.ToParamStatus();

            return true;
        }
    }
}
