/*
 * Encodes and decodes the device-time parameter, id 0x0021. Its sub-id is the device type being
 * asked about. Its data payload is a clock value stored as an unsigned 32-bit count of seconds
 * since 1 January 1988. A get request has no payload, and a data reply has a status and exactly
 * four bytes. PackData and UnpackData share BaseDateTime, so both ends must use the same epoch.
 */
using Spark.Extensions;
using Spark.Security;

using System;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Spark.Protocols.Esp.Parameters
{
    public static class DeviceTime
    {
        /// <summary>
        /// Epoch for the seconds count; for example, 2 January 1988 00:00 encodes as 86400.
        /// </summary>
        private static readonly DateTime BaseDateTime = new DateTime(1988, 1, 1);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static bool IsDeviceTimeParam(ReadParameter o) { return o != null && o.Id == 0x0021; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static Byte[] PackGet(DeviceType aDeviceType) { return SendParameter.NewGet(0x0021, aDeviceType.ToByte(), 0x00).Array; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackGet(ReadParameter aParam, out DeviceType aDeviceType)
        {
            aDeviceType = DeviceType.Unknown;

            if (!IsDeviceTimeParam(aParam)) return false;

            if (aParam.Data.TotalLength() > 0) return false;

            aDeviceType = aParam.SubId.ToDeviceType();

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackData(ParamStatus aParamStatus, DeviceType aDeviceType, DateTime aDateTime)
        {
            var result = SendParameter.NewData(0x0021, aDeviceType.ToByte(), aParamStatus.ToByte(), 0x04);

            // Convert.ToUInt32 rounds fractional seconds. It throws OverflowException for times
            // before the epoch or more than UInt32.MaxValue seconds after it.
            var uiDateTime = Convert.ToUInt32((aDateTime - BaseDateTime).TotalSeconds); // number of seconds

            var ofs = 0;

            result.PutUInt32(ref ofs, uiDateTime);

            return result.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackData(ReadParameter aParam,
            out ParamStatus aParamStatus, out DeviceType aDeviceType, out DateTime aDateTime)
        {
            aParamStatus = ParamStatus.Unknown;
            aDeviceType = DeviceType.Unknown;
            aDateTime = BaseDateTime;

            if (!IsDeviceTimeParam(aParam)) return false;

            // The four-byte length is required even when the status is not OK; the device type and
            // time are filled in only for OK.
            if (aParam.Data.TotalLength() != 4) return false;

            aParamStatus = aParam.Status.ToParamStatus();

            if (aParamStatus == ParamStatus.OK)
            {
                var ofs = 0;

                aDeviceType = aParam.SubId.ToDeviceType();
                aDateTime = BaseDateTime + TimeSpan.FromSeconds(aParam.Data.ReadUInt32(ref ofs));
            }

            return true;
        } 
    }
}
