/*
 * Packs and unpacks the METER_DATA_REQUEST parameter (sub-id 0) as byte segments built with
 * SendParameter and read back from a ReadParameter. A GET carries a single flag byte. Each DATA
 * reply holds either one meter reply or a 5-byte end marker whose request number is END_OF_DATA.
 * On the SET side, every PackSet method writes the same 8-byte header (device type, request
 * number, request type, option) and then its own fields. A receiver calls UnpackSet to read that
 * header, then the matching UnpackSet method, which reads from offset 8. Every Unpack method fills
 * its out values with defaults first and returns false when the parameter has another id or sub-id
 * or is too short.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Spark.Extensions;
using Spark.Security;

namespace Spark.Protocols.Esp.Parameters
{
    /// <summary>
    /// ESP PDU:
    /// SET:
    /// Byte(s)     Data                    Size
    ///   0         Device Type             1 byte  (Enum)
    ///   1 - 4     Request Number          4 bytes (Int32)
    ///   5         Request Type            1 byte  (Enum)
    ///   6 - 7     Request Option          2 bytes (UShort)
    ///   8 ...     Request specific data
    ///
    /// DATA:
    /// Byte(s)     Data                    Size
    ///   0         Device Type             1 byte  (Enum)
    ///   1 - 4     Request Number          4 bytes (Int32), -1 = End of data
    ///   5         Request Type            1 byte  (Enum)
    ///   6 - 7     Request Option          2 bytes (UShort)
    ///   8         Communications Status   1 byte  (Enum)
    ///   9         Device Name Length      1 byte
    ///  10 ...     Device Name Data        Device Name Length bytes (ASCII)
    ///             Protocol Type           1 byte  (Enum)
    ///             Data                    Remaining bytes
    /// </summary>
    public static class MeterDataRequest
    {
        /// <summary>
        /// Request number that marks the end of a DATA sequence: PackEndOfData writes it, and
        /// UnpackData stops parsing when it reads it. UnpackData and UnpackSet also use it as the
        /// default request number before they parse anything.
        /// </summary>
        public const int END_OF_DATA = -1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsMeterDataRequest(this ReadParameter o)
        {
            // This is called as an extension method, so o may be null; testing for null first
            // makes a null parameter return false instead of throwing. SubId 0 matches the sub-id
            // that every Pack method in this class passes to SendParameter.
            return o != null && o.Id == ParamId.METER_DATA_REQUEST && o.SubId == 0;
        }

        #region GET

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackGet(bool aNext)
        {
            // The GET payload is a single byte, so the segment is created with a data length of 1.
            var segment = SendParameter.NewGet(ParamId.METER_DATA_REQUEST, 0, 1);

            var index = 0;
            // True is encoded as 1 and false as 0.
            segment.PutByte(ref index, (byte) (aNext ? 1 : 0));

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackGet(ReadParameter aParam, out bool aNext)
        {
            aNext = false;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            // Guards the one-byte read below, so an empty payload is rejected rather than read
            // past.
            if(aParam.Data.TotalLength() < 1)
            {
                return false;
            }

            var index = 0;
            // Only the exact value 1 maps to true; any other byte, such as 2, gives false.
            aNext = aParam.Data.ReadByte(ref index) == 1;

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackData(ParamStatus     aParamStatus, DeviceType    aDeviceType,
                                      int              aRequestNo,   RequestType   aRequestType, RequestOption aRequestOption,
                                      CommsStatus      aCommsStatus, string        aDeviceName,  ProtocolType  aProtocolType,
                                      byte[]           aData)
        {
            // Prepare lengths of the individual fields
            var devcStrLen = (aDeviceName == null) ? 0 : aDeviceName.Length;
            var dataLen = (aData == null) ? 0 : aData.Length;

            // The fixed part is 10 bytes: device type 1, request number 4, request type 1, option
            // 2, comms status 1 and name length 1. After it come the name, one protocol-type byte
            // and the data. For the name "M1" and 3 data bytes the length is 10 + 2 + 1 + 3 = 16;
            // with a null name and null data it is 11.
            var length = 10 + devcStrLen + 1 + dataLen;

            // The status travels in the segment header, not in the payload, and UnpackData reads
            // it back from aParam.Status.
            var segment = SendParameter.NewData(ParamId.METER_DATA_REQUEST, 0, aParamStatus.ToByte(), length);

            int index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, aRequestType.ToByte());
            segment.PutUInt16(ref index, aRequestOption.ToUInt16());
            segment.PutByte(ref index, aCommsStatus.ToByte());
            // The name length is a single byte and is written even when it is zero, so a null name
            // still occupies this byte.
            segment.PutByte(ref index, (byte)devcStrLen);

            // Write device name
            if(devcStrLen > 0)
            {
                // ASCII encoding gives one byte per character, so the number of bytes written here
                // equals the devcStrLen written just above.
                BufferUtils.WriteArray(segment, ref index, Encoding.ASCII.GetBytes(aDeviceName));
            }

            // The protocol type follows the name directly, so its offset varies with the name: it
            // sits at 10 + devcStrLen.
            segment.PutByte(ref index, aProtocolType.ToByte());

            // Write any data
            if(dataLen > 0)
            {
                // The data has no length prefix; the receiver takes every byte after the
                // protocol-type byte.
                BufferUtils.WriteArray(segment, ref index, aData);
            }

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackEndOfData(ParamStatus aParamStatus, DeviceType aDeviceType)
        {
            // The end marker carries only the device type and the request number, with no request
            // type, option or comms status.
            int length = 5 /* device type + request number */;

            var segment = SendParameter.NewData(ParamId.METER_DATA_REQUEST, 0, aParamStatus.ToByte(), length);

            int index = 0;

            segment.PutByte(ref index, aDeviceType.ToByte());
            // A value of -1 in the request-number position is what UnpackData checks to stop after
            // 5 bytes.
            segment.PutInt32(ref index, END_OF_DATA);

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackData(ReadParameter    aParam,          out ParamStatus   aParamStatus,  out DeviceType  aDeviceType,
                                      out int          aRequestNo,      out RequestType   aRequestType,  out RequestOption aRequestOption,
                                      out CommsStatus  aCommsStatus,    out string        aDeviceName,   out ProtocolType  aProtocolType,
                                      out byte[]       aData)
        {
            // Defaults are assigned before any check, so every out value is defined on every
            // return path; aRequestNo starts at END_OF_DATA.
            aParamStatus    = ParamStatus.Unknown;
            aDeviceType     = DeviceType.Unknown;
            aRequestNo      = END_OF_DATA;
            aRequestType    = RequestType.Unknown;
            aRequestOption  = RequestOption.None;
            aCommsStatus    = CommsStatus.Unknown;
            aDeviceName     = null;
            aProtocolType   = ProtocolType.Unknown;
            aData           = null;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            // The status comes from the parameter header and is read before any payload length
            // check.
            aParamStatus = aParam.Status.ToParamStatus();

            // Do not proceed if an error was sent.
            if(aParamStatus != ParamStatus.OK)
            {
                // A non-OK status returns true with only aParamStatus set. The payload is not
                // inspected, so an error reply needs no data.
                return true;
            }

            var totalLength = aParam.Data.TotalLength();

            // Five bytes is the minimum, because the end marker from PackEndOfData is exactly this
            // long.
            if(totalLength < 5)
            {
                return false;
            }

            var index = 0;
            aDeviceType = aParam.Data.ReadByte(ref index).ToDeviceType();

            aRequestNo = aParam.Data.ReadInt32(ref index);

            // Do not proceed if END_OF_DATA detected.
            if(aRequestNo == END_OF_DATA)
            {
                // For an end marker only the device type and request number are set; the other out
                // values keep their defaults.
                return true;
            }

            // Do not proceed if the packet does not contain any valid request data.
            if(totalLength < 10)
            {
                // Ten bytes covers the fixed header up to and including the name-length byte.
                return false;
            }

            aRequestType    = aParam.Data.ReadByte(ref index).ToRequestType();
            aRequestOption  = aParam.Data.ReadUInt16(ref index).ToRequestOption();
            aCommsStatus    = aParam.Data.ReadByte(ref index).ToCommsStatus();

            var nameLen = aParam.Data.ReadByte(ref index);

            // After the six reads above the index is 10, so a 4-byte name needs a total of at
            // least 14 bytes.
            if(totalLength < index + nameLen)
            {
                return false;
            }

            aDeviceName     = Encoding.ASCII.GetString(aParam.Data.ReadArray<byte>(ref index, nameLen));
            aProtocolType   = aParam.Data.ReadByte(ref index).ToProtocolType();
            // The data runs from after the protocol byte to the end of the payload. In the 16-byte
            // example with a 2-byte name, the index is 13 here and 3 bytes are read.
            aData           = aParam.Data.ReadArray<byte>(ref index, totalLength - index);

            return true;
        }
        #endregion

        #region SET

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetReadMeterConfiguration(DeviceType aDeviceType, int aRequestNo, ReadMeterConfigurationType aConfigurationType)
        {
            // The 8-byte common header plus a 2-byte configuration type gives 10 bytes.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 10);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.ReadMeterConfiguration.ToByte());
            segment.PutUInt16(ref index, RequestOption.None.ToUInt16());
            // The configuration type sits at offset 8, where UnpackSetReadMeterConfiguration reads
            // it.
            segment.PutUInt16(ref index, aConfigurationType.ToUInt16());

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetReadMeterEvents(DeviceType aDeviceType, int aRequestNo, ushort aNumDays)
        {
            // Same 10-byte layout as the configuration request, with the day count at offset 8 for
            // UnpackSetReadMeterEvents.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 10);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.ReadMeterEvents.ToByte());
            segment.PutUInt16(ref index, RequestOption.None.ToUInt16());
            segment.PutUInt16(ref index, aNumDays);

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetReadMeterTransactions(DeviceType aDeviceType, int aRequestNo, ushort aNumDays)
        {
            // Same layout as the events request; the two payloads differ only in the request-type
            // byte at offset 5.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 10);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.ReadMeterTransaction.ToByte());
            segment.PutUInt16(ref index, RequestOption.None.ToUInt16());
            segment.PutUInt16(ref index, aNumDays);

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetReadBillingHistory(DeviceType aDeviceType, int aRequestNo, ushort aHistoryIndex)
        {
            // The history index is stored as a ushort at offset 8, where
            // UnpackSetReadBillingHistory reads it.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 10);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.ReadBillingHistory.ToByte());
            segment.PutUInt16(ref index, RequestOption.None.ToUInt16());
            segment.PutUInt16(ref index, aHistoryIndex);

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetReadHealthCheckData(DeviceType aDeviceType, int aRequestNo)
        {
            // Header only: 8 bytes and no request-specific data.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 8);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.ReadHealthCheckData.ToByte());
            segment.PutUInt16(ref index, RequestOption.None.ToUInt16());

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetTransferTokenToMeter(DeviceType   aDeviceType, int           aRequestNo,
                                                         RequestOption aRequestOption, string aTransactionCode)
        {
            // Prepare lengths of the individual fields
            var transLen = aTransactionCode == null ? 0 : aTransactionCode.Length;

            // 8 header bytes plus a 2-byte length prefix plus the code bytes; the code "ABC" gives
            // 13 bytes.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 10 + transLen);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.TransferTokenToMeter.ToByte());
            segment.PutUInt16(ref index, aRequestOption.ToUInt16());

            // Write transaction code length
            segment.PutUInt16(ref index, (ushort)transLen);

            // Write transaction code
            if(transLen > 0)
            {
                // ASCII gives one byte per character, so the length prefix written above equals
                // the number of bytes written here.
                BufferUtils.WriteArray(segment, ref index, Encoding.ASCII.GetBytes(aTransactionCode));
            }

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetPerformTransaction(DeviceType aDeviceType, int aRequestNo, RequestOption aRequestOption, byte[] aTransactionData)
        {
            // Prepare lengths of the individual fields
            var transLen = aTransactionData == null ? 0 : aTransactionData.Length;

            // Uses the same framing as the token transfer but with raw bytes.
            // UnpackSetPerformTransaction reads the prefix at offset 8 and then that many bytes.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 10 + transLen);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.PerformTransaction.ToByte());
            segment.PutUInt16(ref index, aRequestOption.ToUInt16());

            // Write transaction data length
            segment.PutUInt16(ref index, (ushort)transLen);

            // Write transaction data
            if(transLen > 0)
            {
                BufferUtils.WriteArray(segment, ref index, aTransactionData);
            }

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackSetMeterTime(DeviceType aDeviceType, int aRequestNo, byte[] aTimeSetCommand)
        {
            // 18 = 8 header bytes + 2 length bytes + 8 command bytes, so the segment is sized for
            // an 8-byte command. aTimeSetCommand must not be null, because its Length is read
            // without a check.
            var segment = SendParameter.NewSet(ParamId.METER_DATA_REQUEST, 0, 18);

            var index = 0;
            segment.PutByte(ref index, aDeviceType.ToByte());
            segment.PutInt32(ref index, aRequestNo);
            segment.PutByte(ref index, RequestType.SetMeterTime.ToByte());
            segment.PutUInt16(ref index, RequestOption.None.ToUInt16());
            // The length prefix lets UnpackSetMeterTime check that the payload holds the whole
            // command.
            segment.PutUInt16(ref index, (ushort)aTimeSetCommand.Length);
            BufferUtils.WriteArray(segment, ref index, aTimeSetCommand);

            return segment.Array;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSet(ReadParameter     aParam,         out DeviceType   aDeviceType,    out int            aRequestNo,
                                     out RequestType   aRequestType,   out RequestOption aRequestOption)
        {
            aDeviceType     = DeviceType.Unknown;
            aRequestNo      = END_OF_DATA;
            aRequestType    = RequestType.Unknown;
            aRequestOption  = RequestOption.None;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            // Eight bytes is the shared header that every PackSet method writes; the health-check
            // request is exactly this long.
            if(aParam.Data.TotalLength() < 8)
            {
                return false;
            }

            var index = 0;

            // Reads follow the order the PackSet methods write: device type at 0, request number
            // at 1 to 4, request type at 5, option at 6 to 7.
            aDeviceType     = aParam.Data.ReadByte(ref index).ToDeviceType();
            aRequestNo      = aParam.Data.ReadInt32(ref index);
            aRequestType    = aParam.Data.ReadByte(ref index).ToRequestType();
            aRequestOption  = aParam.Data.ReadUInt16(ref index).ToRequestOption();

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSetReadMeterConfiguration(ReadParameter aParam, out ReadMeterConfigurationType aConfigurationType)
        {
            aConfigurationType = ReadMeterConfigurationType.Unknown;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            if(aParam.Data.TotalLength() < 10)
            {
                return false;
            }

            // Starts at offset 8, skipping the header without checking the request type. The right
            // UnpackSet method therefore has to be chosen from the RequestType returned by
            // UnpackSet.
            var index = 8;
            aConfigurationType = aParam.Data.ReadUInt16(ref index).ToReadMeterConfigurationType();

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSetReadMeterEvents(ReadParameter aParam, out ushort aNumDays)
        {
            aNumDays = 0;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            if(aParam.Data.TotalLength() < 10)
            {
                return false;
            }

            var index = 8;
            // Reads the same ushort at offset 8 that the configuration unpack reads.
            aNumDays = aParam.Data.ReadUInt16(ref index);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSetReadMeterTransactions(ReadParameter aParam, out ushort aNumDays)
        {
            aNumDays = 0;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            if(aParam.Data.TotalLength() < 10)
            {
                return false;
            }

            var index = 8;
            // This read is identical to the events read; only the request type in the header tells
            // the two apart.
            aNumDays = aParam.Data.ReadUInt16(ref index);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSetReadBillingHistory(ReadParameter aParam, out ushort aHistoryIndex)
        {
            aHistoryIndex = 0;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            if(aParam.Data.TotalLength() < 10)
            {
                return false;
            }

            var index = 8;
            // The history index is read as a ushort from offset 8.
            aHistoryIndex = aParam.Data.ReadUInt16(ref index);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSetPerformTransaction(ReadParameter aParam, out byte[] aTransactionData)
        {
            aTransactionData = null;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            var totalLength = aParam.Data.TotalLength();

            if(totalLength < 10)
            {
                return false;
            }

            var index = 8;

            var transLen = aParam.Data.ReadUInt16(ref index);

            // The prefix bounds the read: with transLen 5 the payload must hold at least 15 bytes,
            // and any bytes beyond that are ignored.
            if(totalLength < 10 + transLen)
            {
                return false;
            }

            aTransactionData = aParam.Data.ReadArray<byte>(ref index, transLen);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackSetMeterTime(ReadParameter aParam, out byte[] aTimeCommand)
        {
            aTimeCommand = null;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            var totalLength = aParam.Data.TotalLength();

            // Requires the 18 bytes that PackSetMeterTime allocates before it reads the length
            // prefix.
            if(totalLength < 18)
            {
                return false;
            }

            var index = 8;

            var timeCommandLength = aParam.Data.ReadUInt16(ref index);

            // This second check bounds the read by the declared length; with a length of 8, both
            // checks ask for 18 bytes.
            if(totalLength < 10 + timeCommandLength)
            {
                return false;
            }

            aTimeCommand = aParam.Data.ReadArray<byte>(ref index, timeCommandLength);

            return true;
        }
        #endregion

        #region ACK
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] PackAck(ParamStatus aParamStatus)
        {
            // An ACK carries only a status byte; no parameter id is passed here.
            return SendParameter.NewAck(aParamStatus.ToByte());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UnpackAck(ReadParameter aParam, out ParamStatus aParamStatus)
        {
            aParamStatus = ParamStatus.Unknown;

            if(!aParam.IsMeterDataRequest())
            {
                return false;
            }

            // The status is the only content, and the method returns true for any status,
            // including errors, so the caller must inspect aParamStatus.
            aParamStatus = aParam.Status.ToParamStatus();

            return true;
        }
        #endregion
    }
}
