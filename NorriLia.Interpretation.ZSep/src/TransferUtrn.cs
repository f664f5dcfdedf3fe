/*
 * Builds the wire form of a UTRN transfer request and parses the matching response into a typed
 * result object. PackRequest writes an originating-device byte, then a length byte, then the UTRN
 * bytes. UnpackResponse reads a status byte and a type byte, and reads a type-specific body only
 * when the status is Accepted. Both methods advance a local copy of offset and return the number
 * of bytes written or consumed, so callers must add the result to their own position. The response
 * classes hold parsed fields as nullable values, with UtrnResponse as their common base.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public static class TransferUtrn
    {
        /// <summary>
        /// Returns 2 plus the UTRN length, so a 20-byte UTRN gives 22. The caller must leave room
        /// for that many bytes from offset, because the check below only confirms that offset lies
        /// within the array.
        /// </summary>
        public static int PackRequest(byte[] buffer, int offset, ZbOriginatingDevice originatingDevice, byte[] utrn)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "aBuffer"));

            if (utrn == null)
                throw new ArgumentNullException("aUtrn");
            // Only these four lengths are accepted, and each of them fits in the single length
            // byte written below.
            if (utrn.Length != 20 && utrn.Length != 40 && utrn.Length != 60 && utrn.Length != 80)
                throw new ArgumentOutOfRangeException("aUtrn");

            var startOffset = offset;

            buffer[offset++] = (byte)originatingDevice;
            buffer[offset++] = (byte)utrn.Length;
            buffer.WriteArray(ref offset, utrn);

            return offset - startOffset;
        }

        /// <summary>
        /// Bytes consumed: 2 for a non-accepted status or an unhandled type. For an accepted vend
        /// it is 2 + 17 = 19: a 4-byte time, a device byte, a 2-byte currency, a trailing digit, a
        /// mode byte, a 4-byte amount and a 4-byte balance.
        /// </summary>
        public static int UnpackResponse(byte[] buffer, int offset, out UtrnResponse utrnResponse)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset, buffer.Length))
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "aBuffer"));


            utrnResponse = null;
            var startOffset = offset;

            var utrnStatus = (ZbUtrnStatus)buffer[offset++];
            var utrnType = (ZbUtrnType)buffer[offset++];

            // A UTRN that is not accepted carries no body, so only the two header bytes are
            // consumed and the type byte is still reported.
            if (utrnStatus != ZbUtrnStatus.Accepted)
            {
                utrnResponse = new UtrnResponse
                {
                    Status = utrnStatus,
                    Type = utrnType
                };

                return offset - startOffset;
            }

            switch (utrnType)
            {
                case ZbUtrnType.VendTopUp:
                case ZbUtrnType.VendWithTariff:
                    // Object initializer members run in the written order, so each line reads the
                    // next field from the buffer. Reordering them would change the layout that is
                    // read.
                    utrnResponse = new VendUtrnResponse
                    {
                        ReceiveTime = ZsepUtils.ReadUtcTime(buffer, ref offset),
                        OriginatingDevice = (ZbOriginatingDevice)buffer[offset++],
                        CurrencyCode = buffer.ReadUInt16(ref offset),
                        TrailingDigit = buffer[offset++],
                        Mode = (ZbVendMode)buffer[offset++],
                        VendAmount = buffer.ReadUInt32(ref offset),
                        AccountBalance = buffer.ReadInt32(ref offset),
                    };
                    break;
                // This body ends with a length-prefixed UTF-8 refund code, so its size varies with
                // the length of that code.
                case ZbUtrnType.RetainCredit:
                    utrnResponse = new RetainCreditResponse
                    {
                        ReceiveTime = ZsepUtils.ReadUtcTime(buffer, ref offset),
                        OriginatingDevice = (ZbOriginatingDevice)buffer[offset++],
                        CurrencyCode = buffer.ReadUInt16(ref offset),
                        TrailingDigit = buffer[offset++],
                        RefundAmount = buffer.ReadUInt32(ref offset),
                        AccountBalance = buffer.ReadInt32(ref offset),
                        RefundCode = buffer.ReadShortString(ref offset),
                    };

                    break;
                case ZbUtrnType.SupplyConnectDisconnect:
                    utrnResponse = new SupplyConnectionUtrnResponse
                    {
                        ReceiveTime = ZsepUtils.ReadUtcTime(buffer, ref offset),
                        OriginatingDevice = (ZbOriginatingDevice)buffer[offset++],
                        ActivationTime = ZsepUtils.ReadUtcTime(buffer, ref offset),
                        IntendedSupplyState = (ZbSupplyState)buffer[offset++],
                        CurrentSupplyState = (ZbSupplyState)buffer[offset++]
                    };
                    break;
                case ZbUtrnType.EngineeringService:
                    utrnResponse = new EngineeringUtrnResponse
                    {
                        ReceiveTime = ZsepUtils.ReadUtcTime(buffer, ref offset),
                        OriginatingDevice = (ZbOriginatingDevice)buffer[offset++],
                        ActionFlags = new System.Collections.Generic.List<ZbActionFlag>()
                    };
                    // Each set bit i of the 32-bit word becomes action flag i, added in ascending
                    // bit order. For example, 0x00000005 gives flags 0 and 2.
                    var actionFlags = buffer.ReadUInt32(ref offset);
                    for (int i = 0; i <= 31; i++)
                    {
                        if (((actionFlags >> i) & 1) == 1)
                            ((EngineeringUtrnResponse)utrnResponse).ActionFlags.Add((ZbActionFlag)i);
                    }
                    break;
                case ZbUtrnType.LocalConfigurationControl:
                    utrnResponse = new LocalConfigurationResponse
                    {
                        ReceiveTime = ZsepUtils.ReadUtcTime(buffer, ref offset),
                        OriginatingDevice = (ZbOriginatingDevice)buffer[offset++],
                        ValidityDuration = buffer[offset++],
                        CommandGrp = new System.Collections.Generic.List<ZbCommandGroups>(),
                    };
                    // A single byte of group bits: 0x03 yields command groups 0 and 1.
                    var flags = buffer[offset++];
                    for (int i = 0; i <= 8; i++)
                    {
                        if (((flags >> i) & 1) == 1)
                            ((LocalConfigurationResponse)utrnResponse).CommandGrp.Add((ZbCommandGroups)i);
                    }
                    break;
            }

            // Reached for an accepted status whose type is not handled above. No body is read, so
            // only 2 bytes are reported as consumed.
            if (utrnResponse == null)
                utrnResponse = new UtrnResponse();

            // Set after the switch so that the derived objects, whose initializers leave these
            // unset, also carry the header values.
            utrnResponse.Status = utrnStatus;
            utrnResponse.Type = utrnType;

            return offset - startOffset;
        }
    }

    /// <summary>
    /// Common result type. ReceiveTime and OriginatingDevice stay null when no body was parsed.
    /// </summary>
    public class UtrnResponse
    {
        public ZbUtrnStatus Status { get; set; }
        public ZbUtrnType Type { get; set; }
        public DateTime? ReceiveTime { get; set; }
        public ZbOriginatingDevice? OriginatingDevice { get; set; }
    }

    public class VendUtrnResponse : UtrnResponse
    {
        public ushort? CurrencyCode { get; set; }
        public byte? TrailingDigit { get; set; }
        public ZbVendMode? Mode { get; set; }
        public uint? VendAmount { get; set; }
        public int? AccountBalance { get; set; }
    }

    public class SupplyConnectionUtrnResponse : UtrnResponse
    {
        public DateTime? ActivationTime { get; set; }
        public ZbSupplyState? IntendedSupplyState { get; set; }
        public ZbSupplyState? CurrentSupplyState { get; set; }
    }

    public class EngineeringUtrnResponse : UtrnResponse
    {
        public System.Collections.Generic.List<ZbActionFlag> ActionFlags { get; set; }
    }

    public class RetainCreditResponse : UtrnResponse
    {
        public ushort? CurrencyCode { get; set; }
        public byte? TrailingDigit { get; set; }
        public uint? RefundAmount { get; set; }
        public int? AccountBalance { get; set; }
        public string RefundCode { get; set; }
    }

    public class LocalConfigurationResponse : UtrnResponse
    {
        public byte? ValidityDuration { get; set; }
        public System.Collections.Generic.List<ZbCommandGroups> CommandGrp { get; set; }
    }
}
