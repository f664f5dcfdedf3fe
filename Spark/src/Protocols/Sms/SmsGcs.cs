/*
 * Builds and checks authenticated SMS text of seven comma-separated fields: the literal GCS, a
 * message type, a reply phone number, a unique id, seconds since 1 January 2009, a data field and
 * an eight-digit hex authenticator. Each Pack* helper encodes its arguments into the data field as
 * length-prefixed hex text and hands it to Pack, which stamps the current time and appends an
 * authenticator computed by NplMaa over the rest of the message. Unpack splits a received message
 * and recomputes that authenticator over everything up to the last comma before it decodes the
 * other fields. Both paths share one scratch buffer per instance.
 */
namespace Spark.Protocols.Sms {
    using System;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Text;
    using Spark.Protocols.Internal;
    using Spark.Extensions;
    using Spark.Security;

    public class SmsGcs {
        public const Int32 ALL_EVENTS = 0x7F;
        public const Int32 ALL_TRANSACTIONS = 0x7F;
        public const Int32 HISTORY_CURRENT = 0x80;
        public const Int32 HISTORY_1 = 0x81;
        public const Int32 HISTORY_2 = 0x82;
        public const Int32 HISTORY_3 = 0x83;
        public const Int32 HISTORY_4 = 0x84;
        public const Int32 HISTORY_5 = 0x85;
        /// <summary>
        /// HISTORY_6 follows HISTORY_5 in sequence.
        /// </summary>
        public const Int32 HISTORY_6 = 0x86;
        /// <summary>
        /// Epoch for the seconds field: Pack rejects earlier send times, and Unpack adds the
        /// decoded seconds back onto it.
        /// </summary>
        private static readonly DateTime baseDate = new DateTime(2009, 01, 01);
        /// <summary>
        /// Scratch space for ComputeAuthenticator, sized at construction for the message text it
        /// must hold; every call on one instance reuses it, so calls must not overlap.
        /// </summary>
        private readonly Byte[] buffer;
        /// <summary>
        /// Stays all zeros and is copied over buffer before each use, so the bytes after the
        /// message text are zero.
        /// </summary>
        private readonly Byte[] emptyBuffer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmsGcs(Int32 aMaxSmsLength) {
            this.buffer = new Byte[aMaxSmsLength];
            this.emptyBuffer = new Byte[aMaxSmsLength];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Int32 ComputeAuthenticator(MaaKey key, String text, Int32 offset, Int32 count) {
            // Clearing first keeps bytes from an earlier, longer message out of the padding that
            // the authenticator covers.
            this.emptyBuffer.CopyTo(this.buffer, 0);
            Encoding.ASCII.GetBytes(text, offset, count, this.buffer, 0);
            // Rounds count up to a multiple of eight by taking in zero bytes: 21 gives (8 - 5) % 8
            // = 3, so 24 bytes are used, while 16 gives (8 - 0) % 8 = 0 and stays 16.
            return NplMaa.GetAuthenticator(key, this.buffer, 0, count + (8 - (count % 8)) % 8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String Pack(MaaKey aMaaKey, GcsSmsType aSmsType, String aReplyPhoneNo, Int32 aUniqueId, DateTime aSendDateTime, String aData) {
            if(aSendDateTime < baseDate) {
                throw new InvalidOperationException("Send date time cannot be less than 01-Jan-2009.");
            }

            // The type is written without padding, while the id, the seconds and the authenticator
            // use eight digits; Unpack checks the width only of the authenticator and reads the
            // other fields by their hex value.
            var typeHex = SmsEnumHelper.ToInt32(aSmsType).ToHex8(false);
            var idHex = aUniqueId.ToHex8(true);
            String secondsHex, body;
            Int32 authenticator;

            var elapsed = aSendDateTime - baseDate;

            // Convert.ToInt32 rounds the fractional seconds to the nearest integer; a send time
            // one minute after the epoch gives 60, written as 0000003C.
            secondsHex = Convert.ToInt32(elapsed.TotalSeconds).ToHex8(true);

            // A null reply number or null data becomes an empty field, and the trailing comma
            // after the data is part of the signed text, so the authenticator is appended directly
            // after it.
            body = String.Format("{0},{1},{2},{3},{4},{5},", "GCS", typeHex, aReplyPhoneNo, idHex, secondsHex, aData);

            authenticator = this.ComputeAuthenticator(aMaaKey, body, 0, body.Length);

            return body + authenticator.ToHex8(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean Unpack(MaaKey aMaaKey, String aSms, ref GcsSmsType aSmsType, ref String aReplyPhoneNo, ref Int32 aUniqueId, ref DateTime aSendDateTime, ref String aData) {
            String[] parts = aSms.Split(',');
            // A comma inside the data or the reply number adds parts, and the message is rejected
            // here.
            if(parts.Length!=7) {
                return (false);
            }
            if(parts[0]!="GCS") {
                return (false);
            }
            if(parts[6].Length!=8) {
                return (false);
            }
            Int32? authenticator = parts[6].FromHex();
            if(authenticator==null) {
                return (false);
            }
            // Covers the same span that Pack signed: every character up to and including the final
            // comma, without the eight authenticator digits.
            Int32 expected = this.ComputeAuthenticator(aMaaKey, aSms, 0, aSms.LastIndexOf(',') + 1);
            if(expected!=authenticator) {
                return (false);
            }
            Int32? type = parts[1].FromHex();
            if(type==null) {
                return (false);
            }
            // Output parameters are written as each field is decoded, so on a false return some of
            // them may already hold new values.
            aSmsType = SmsEnumHelper.ToGcsSmsType(type.Value);
            aReplyPhoneNo = parts[2];
            Int32? uniqueId = parts[3].FromHex();
            if(uniqueId==null) {
                return (false);
            }
            aUniqueId = uniqueId.Value;
            Int32? seconds = parts[4].FromHex();
            // FromHex reads eight digits with the top bit set as negative, e.g. 80000000 gives
            // Int32.MinValue, so such values are rejected here instead of being added to the
            // epoch.
            if((seconds==null)||(seconds.Value<0)) {
                return (false);
            }
            aSendDateTime = baseDate.AddSeconds(seconds.Value);
            aData = parts[5];
            return (true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackWakeupRequest(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId) {
            return this.Pack(aMaaKey, GcsSmsType.WakeupRequest, null, aUniqueId, DateTime.Now, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackGprsConfiguration(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, IPEndPoint aIPEndPoint, String aAPN, String aUserName, String aPassword) {
            String data;

            // Each string is preceded by its character count in two hex digits, e.g. an APN of
            // internet gives 08internet, and a null string gives 00 with nothing after it; the
            // port follows as four hex digits, e.g. 8080 gives 1F90.
            data = 12.ToHex2(true) + aIPEndPoint.Address.GetAddressBytes().ToHex() + aIPEndPoint.Port.ToHex4(true) + aAPN.SafeLength().ToHex2(true) + aAPN + aUserName.SafeLength().ToHex2(true) + aUserName + aPassword.SafeLength().ToHex2(true) + aPassword;

            return this.Pack(aMaaKey, GcsSmsType.GprsConfiguration, aReplyPhoneNo, aUniqueId, DateTime.Now, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackBroadcastMessageForEMeter(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, String aSerialNumber, String aBroadcastMessage) {
            String aData;

            aData = aSerialNumber.SafeLength().ToHex2(true) + aSerialNumber + aBroadcastMessage.SafeLength().ToHex2(true) + aBroadcastMessage;

            return this.Pack(aMaaKey, GcsSmsType.BroadcastMessageForEMeter, aReplyPhoneNo, aUniqueId, DateTime.Now, aData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackReadMeterConfiguration(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, String aSerialNumber, ReadMeterConfigurationType aConfigurationType) {
            String data;

            // The 02 prefix equals the width of the two-digit configuration-type field after it,
            // in the same length-prefixed layout as the serial number.
            data = aSerialNumber.SafeLength().ToHex2(true) + aSerialNumber + 2.ToHex2(true) + SmsEnumHelper.ToByte(aConfigurationType).ToString("X2");

            return this.Pack(aMaaKey, GcsSmsType.ReadMeterConfiguration, aReplyPhoneNo, aUniqueId, DateTime.Now, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackReadMeterEvents(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, String aSerialNumber, Int32 aNumDays) {
            String data;

            data = aSerialNumber.SafeLength().ToHex2(true) + aSerialNumber + 2.ToHex2(true) + aNumDays.ToHex2(true);

            return this.Pack(aMaaKey, GcsSmsType.ReadMeterEvents, aReplyPhoneNo, aUniqueId, DateTime.Now, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackReadMeterTransactions(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, String aSerialNumber, Int32 aNumDays) {
            String data;

            data = aSerialNumber.SafeLength().ToHex2(true) + aSerialNumber + 2.ToHex2(true) + aNumDays.ToHex2(true);

            return this.Pack(aMaaKey, GcsSmsType.ReadMeterTransactions, aReplyPhoneNo, aUniqueId, DateTime.Now, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackReadMeterBillingHistory(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, String aSerialNumber, Int32 aHistoryIndex) {
            String data;

            // The history index is written as two hex digits, e.g. HISTORY_2 gives 82.
            data = aSerialNumber.SafeLength().ToHex2(true) + aSerialNumber + 2.ToHex2(true) + aHistoryIndex.ToHex2(true);

            return this.Pack(aMaaKey, GcsSmsType.ReadBillingHistory, aReplyPhoneNo, aUniqueId, DateTime.Now, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackReadHealthCheckData(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, String aSerialNumber) {
            String data;

            data = aSerialNumber.SafeLength().ToHex2(true) + aSerialNumber;

            return this.Pack(aMaaKey, GcsSmsType.ReadHealthCheckData, aReplyPhoneNo, aUniqueId, DateTime.Now, data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String PackTransferTokenToMeter(MaaKey aMaaKey, String aReplyPhoneNo, Int32 aUniqueId, String aSerialNumber, String aToken, RequestOption aRequestOption) {
            String data;

            // The token is length-prefixed like the serial number, and 04 gives the width of the
            // four-hex-digit request option that follows it.
            data = aSerialNumber.SafeLength().ToHex2(true) + aSerialNumber + aToken.SafeLength().ToHex2(true) + aToken + 0x04.ToHex2(true) + HexExtensions.ToHex4(SmsEnumHelper.ToUInt16(aRequestOption), true);

            return this.Pack(aMaaKey, GcsSmsType.TransferTokenToMeter, aReplyPhoneNo, aUniqueId, DateTime.Now, data);
        }


    }

}
