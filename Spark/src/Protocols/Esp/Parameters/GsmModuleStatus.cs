/*
 * Builds and parses the GSM module status parameter, id 0x012E, where the sub-id selects what is
 * requested or returned. 0x00 means the current status, 0xFF the whole history and 0xFE the
 * history since a given time; any other value is passed through as a history selector. Get
 * requests have no payload except the 0xFE form, which carries a four-byte since-time. Replies
 * come in two shapes. A current-status record holds engine status, SIM status, signal strength, a
 * timestamp and a trailing operator code. History is a run of five-byte records of signal strength
 * and timestamp. All times are unsigned 32-bit seconds since 1 January 1988, shared through
 * BaseDateTime by every pack and unpack method.
 */
using Spark.Extensions;
using Spark.Security;

using System;
using System.Collections.Generic;

namespace Spark.Protocols.Esp.Parameters
{
    public static class GsmModuleStatus
    {
        private static readonly DateTime BaseDateTime = new DateTime(1988, 1, 1);

        /// <summary>
        /// Sub-id values used as the history selector in requests and replies.
        /// </summary>
        public const Byte CURRENT_STATUS = 0x00;
        public const Byte ALL_HISTORY = 0xFF;
        public const Byte SINCE_LAST_READ = 0xFE;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private static bool IsGsmModuleStatusParam(ReadParameter o) { return o != null && o.Id == 0x012E; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackGet(Byte aHistory)
        {
            return SendParameter.NewGet(0x012E, aHistory, 0x00).Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackGet(DateTime aSinceDateTime)
        {
            var ofs = 0;
            var info = SendParameter.NewGet(0x012E, 0xFE, 0x04);

            // Convert.ToUInt32 throws OverflowException for a time before the 1988 epoch; the same
            // is true for every timestamp packed in this class.
            info.PutUInt32(ref ofs, Convert.ToUInt32((aSinceDateTime - BaseDateTime).TotalSeconds));

            return info.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackGet(ReadParameter aParam, out Byte aHistory, out DateTime aSinceDateTime)
        {
            aHistory = CURRENT_STATUS;
            aSinceDateTime = BaseDateTime;

            if (!IsGsmModuleStatusParam(aParam)) return false;

            aHistory = aParam.SubId;

            // The expected payload size depends on the sub-id: four bytes for 0xFE and none for
            // every other selector.
            var datasize = aHistory == SINCE_LAST_READ ? 4 : 0;

            if (aParam.Data.TotalLength() != datasize) return false;

            if (aHistory == SINCE_LAST_READ)
            {
                var ofs = 0;

                aSinceDateTime = BaseDateTime.AddSeconds(aParam.Data.ReadUInt32(ref ofs));
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackDataCurrent(ParamStatus aStatus, GsmEngineStatus aGsmEngineStatus,
            SimStatus aSimStatus, Byte aSignalStrength, DateTime aTimeStamp, Byte[] aOperatorCode)
        {
            var operatorCode_Length = aOperatorCode == null ? 0 : aOperatorCode.Length;
            // The 7 fixed bytes are engine status, SIM status and signal strength at one byte
            // each, plus a four-byte timestamp. The operator code follows with no length prefix.
            var info = SendParameter.NewData(0x012E, 0x00, aStatus.ToByte(), 7 + operatorCode_Length);

            var ofs = 0;

            info.PutByte(ref ofs, aGsmEngineStatus.ToByte());
            info.PutByte(ref ofs, aSimStatus.ToByte());
            info.PutByte(ref ofs, aSignalStrength);
            info.PutUInt32(ref ofs, Convert.ToUInt32((aTimeStamp - BaseDateTime).TotalSeconds));

            if (operatorCode_Length > 0)
            {
                BufferUtils.WriteArray(info, ref ofs, aOperatorCode);
            }

            return info.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackDataHistory(ParamStatus aStatus, Byte aHistory, Byte aSignalStrength, DateTime aTimeStamp)
        {
            var info = SendParameter.NewData(0x012E, aHistory, aStatus.ToByte(), 5);
            var ofs = 0;
            
            info.PutByte(ref ofs, aSignalStrength);
            info.PutUInt32(ref ofs, Convert.ToUInt32((aTimeStamp - BaseDateTime).TotalSeconds));

            return info.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Byte[] PackDataAll(ParamStatus aStatus, List<GsmModuleStatusData> aListStatusData)
        {
            var historyCount = aListStatusData == null ? 0 : aListStatusData.Count;
            // Each entry takes 5 bytes, so three entries give a 15-byte payload. A null or empty
            // list sends an empty payload under sub-id 0xFF.
            var info = SendParameter.NewData(0x012E, ALL_HISTORY, aStatus.ToByte(), 5 * historyCount);

            var ofs = 0;

            for (var i = 0; i < historyCount; i++)
            {
                info.PutByte(ref ofs, aListStatusData[i].SignalStrength);
                info.PutUInt32(ref ofs, Convert.ToUInt32((aListStatusData[i].TimeStamp - BaseDateTime).TotalSeconds));
            }

            return info.Array;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackDataHistory(ReadParameter aParam, out ParamStatus aParamStatus, 
            out Byte aHistory, out List<GsmModuleStatusData> aListStatusData)
        {
            // Size and sub-id are read only when aParam is not null, so a null argument keeps the
            // defaults and reaches the false return below.
            var dataSize = aParam == null ? 0 : aParam.Data.TotalLength();

            aParamStatus = ParamStatus.Unknown;
            aHistory = aParam == null ? CURRENT_STATUS : aParam.SubId;
            aListStatusData = null;

            if (!IsGsmModuleStatusParam(aParam)) return false;

            if (aParam.SubId == CURRENT_STATUS) return false;

            // History payloads must contain only whole records: 10 bytes gives two records, and 12
            // bytes is rejected.
            if ((dataSize % 5) != 0) return false;

            aParamStatus = aParam.Status.ToParamStatus();

            if (aParamStatus != ParamStatus.OK) return true;

            // For an OK reply the list is created even when the payload is empty, so the caller
            // gets an empty list. A non-OK reply leaves the list null.
            aListStatusData = new List<GsmModuleStatusData>();
            GsmModuleStatusData statusData;

            Int32 ofs = 0;

            // Each pass reads one 5-byte record through the shared offset. The length check above
            // ensures the loop ends exactly at dataSize.
            while (ofs < dataSize)
            {
                statusData = new GsmModuleStatusData();

                statusData.SignalStrength = aParam.Data.ReadByte(ref ofs);
                statusData.TimeStamp = BaseDateTime.AddSeconds(aParam.Data.ReadUInt32(ref ofs));

                aListStatusData.Add(statusData);
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean UnpackDataCurrent(ReadParameter aParam, out ParamStatus aParamStatus,
            out GsmEngineStatus aGsmEngineStatus, out SimStatus aSimStatus, out Byte[] aOperatorCode, 
            out Byte aSignalStrength, out DateTime aTimeStamp)
        {
            var dataSize = aParam == null ? 0 : aParam.Data.TotalLength();

            aParamStatus = ParamStatus.Unknown; 
            aGsmEngineStatus = GsmEngineStatus.Unknown; 
            aSimStatus = SimStatus.Unknown;
            aOperatorCode = null;
            aSignalStrength = Byte.MaxValue;
            aTimeStamp = BaseDateTime;

            if (!IsGsmModuleStatusParam(aParam)) return false;

            if (aParam.SubId != CURRENT_STATUS) return false;

            // With fewer than 7 bytes, the fixed fields cannot all be present.
            if (dataSize < 7) return false;

            aParamStatus = aParam.Status.ToParamStatus();
            if (aParamStatus != ParamStatus.OK) return true;

            var ofs = 0;

            aGsmEngineStatus = aParam.Data.ReadByte(ref ofs).ToGsmEngineStatus();
            aSimStatus = aParam.Data.ReadByte(ref ofs).ToSimStatus();
            aSignalStrength = aParam.Data.ReadByte(ref ofs);
            aTimeStamp = BaseDateTime.AddSeconds(aParam.Data.ReadUInt32(ref ofs));
            // Everything after the seven fixed bytes is the operator code; a 12-byte payload gives
            // a 5-byte code.
            Int32 operatorCode_Length = dataSize - ofs;
            aOperatorCode = aParam.Data.ReadArray<byte>(ref ofs, operatorCode_Length);

            return true;
        }
    }
}
