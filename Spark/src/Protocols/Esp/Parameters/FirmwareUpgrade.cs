/*
 * Packs and unpacks the firmware-upgrade set message, id 0x0064 with sub-id 0x01, plus its
 * status-only acknowledgement. The set payload has five activation-time bytes (hour, minute, day,
 * month, year minus 2000), a one-byte version length, the ASCII version text, a 32-bit data length
 * and then the firmware bytes. Its size is therefore 6 + version length + 4 + data length.
 * UnpackSet reads the fields in the same order with a shared offset. It checks each declared
 * length against the payload size before reading and returns false on any mismatch.
 */
using Spark.Extensions;
using Spark.Security;

using System;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Spark.Protocols.Esp.Parameters
{
    public class FirmwareUpgrade
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static bool IsFirmwareUpgradeParam(ReadParameter o) { return o != null && o.Id == 0x0064 && o.SubId == 0x01; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackSet
          (DateTime? aActivationTime, String aVersion, Byte[] aData)
        {
            var version_length = String.IsNullOrEmpty(aVersion) ? 0 : aVersion.Length;
            var data_length = aData == null ? 0 : aData.Length;
            // The fixed part is 10 bytes: 5 for the time, 1 for the version length and 4 for the
            // data length. For example, version "1.2" with 100 data bytes reserves 6 + 3 + 4 + 100
            // = 113 bytes.
            var result = SendParameter.NewSet(0x0064, 0x01, 6 + version_length + 4 + data_length);

            var ofs = 0;

            if (aActivationTime == null)
            {
                // A missing activation time is sent as five zero bytes, which UnpackSet turns back
                // into null.
                result.PutByte(ref ofs, 0x00);
                result.PutByte(ref ofs, 0x00);
                result.PutByte(ref ofs, 0x00);
                result.PutByte(ref ofs, 0x00);
                result.PutByte(ref ofs, 0x00);
            }
            else
            {
                // Seconds and smaller units are dropped, and only the year offset from 2000 fits
                // in the byte: 2025 is sent as 25.
                result.PutByte(ref ofs, (Byte)aActivationTime.Value.Hour);
                result.PutByte(ref ofs, (Byte)aActivationTime.Value.Minute);
                result.PutByte(ref ofs, (Byte)aActivationTime.Value.Day);
                result.PutByte(ref ofs, (Byte)aActivationTime.Value.Month);
                result.PutByte(ref ofs, (Byte)(aActivationTime.Value.Year - 2000));
            }

            result.PutByte(ref ofs, (Byte)version_length);

            if (version_length > 0)
            {
                BufferUtils.WriteArray(result, ref ofs, Encoding.ASCII.GetBytes(aVersion));
            }

            result.PutInt32(ref ofs, data_length);

            if (data_length > 0)
            {
                BufferUtils.WriteArray(result, ref ofs, aData);
            }

            return result.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackSet(ReadParameter aParam, out DateTime? aActivationTime,
            out String aVersion, out Byte[] aData)
        {
            aActivationTime = null;
            aVersion = null;
            aData = null;

            if (!IsFirmwareUpgradeParam(aParam)) return false;

            var size = aParam.Data.TotalLength();

            // Ten bytes is the smallest valid payload: all fixed fields with an empty version and
            // no data.
            if (size < 10) return false;

            var ofs = 0;

            Byte hour = aParam.Data.ReadByte(ref ofs);
            Byte minute = aParam.Data.ReadByte(ref ofs);
            Byte day = aParam.Data.ReadByte(ref ofs);
            Byte month = aParam.Data.ReadByte(ref ofs);
            Byte year = aParam.Data.ReadByte(ref ofs);

            // Because every field is non-negative, the sum is zero only when all five bytes are
            // zero. Any other values go straight to the DateTime constructor; an invalid date
            // such as month 0 makes the unpack return false.
            if ((hour + minute + day + month + year)!= 0)
            {
                try
                {
                    aActivationTime = new DateTime(2000 + year, month, day, hour, minute, 0);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return false;
                }
            }

            var version_length = aParam.Data.ReadByte(ref ofs);

            // Checked before reading so the version text cannot run past the end of the payload.
            if (size < 10 + version_length) return false;
            
            if (version_length > 0) 
            { 
                aVersion = Encoding.ASCII.GetString(aParam.Data.ReadArray<byte>(ref ofs, version_length));
            }

            var data_length = aParam.Data.ReadInt32(ref ofs);

            // The data length may not exceed what remains after the fixed fields and the version.
            // In the 113-byte example with a 3-byte version, the limit is 113 - 10 - 3 = 100. A
            // length of zero leaves aData null.
            if (data_length < 0 || data_length > size - 10 - version_length) return false;
            
            if (data_length > 0)
            {
                aData = aParam.Data.ReadArray<byte>(ref ofs, data_length);
            }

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

            if (!IsFirmwareUpgradeParam(aParam)) return false;

            aParamStatus = aParam.Status.ToParamStatus();

            return true;
        }
    }
}
