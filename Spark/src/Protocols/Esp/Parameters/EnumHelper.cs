/*
 * Extension methods that convert raw protocol bytes and 16-bit words to the protocol's enum types
 * and back. The parameter classes use them to read status, device-type and similar fields from a
 * ReadParameter and to write them into a SendParameter. Each pair is a plain cast in both
 * directions, so a byte round-trips unchanged: ToByte(b.ToDeviceType()) returns b. The casts do no
 * range check. A byte with no matching enum member still gives an enum value holding that number,
 * not an error or an Unknown member, so callers that need a known value must test it themselves.
 */
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Esp.Parameters
{
    public static class EnumHelper
    {
        /// <summary>
        /// Applied to a parameter's SubId, which holds the device type in device-time messages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static DeviceType ToDeviceType(this byte value) { return (DeviceType)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this DeviceType value) { return (byte)value; }

        /// <summary>
        /// Parses the status byte of a received parameter; the Unpack methods compare the result
        /// with ParamStatus.OK to decide whether to read the payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ParamStatus ToParamStatus(this byte value) { return (ParamStatus)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this ParamStatus value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static RequestType ToRequestType(this byte value) { return (RequestType)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this RequestType value) { return (byte)value; }

        /// <summary>
        /// ReadMeterConfigurationType and RequestOption are 16-bit values, so these pairs take and
        /// return ushort instead of byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static ReadMeterConfigurationType ToReadMeterConfigurationType(this ushort value) { return (ReadMeterConfigurationType)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ushort ToUInt16(this ReadMeterConfigurationType value) { return (ushort)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static CommsStatus ToCommsStatus(this byte value) { return (CommsStatus)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this CommsStatus value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static ConnectionReasonType ToConnectionReasonType(this byte value) { return (ConnectionReasonType)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this ConnectionReasonType value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static KeyIndex ToKeyIndex(this byte value) { return (KeyIndex)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this KeyIndex value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static AuthRegType ToAuthRegReason(this byte value) { return (AuthRegType)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this AuthRegType value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static AuthResult ToAuthResult(this byte value) { return (AuthResult)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this AuthResult value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static RegResult ToRegResult(this byte value) { return (RegResult)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this RegResult value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static RegStatus ToRegStatus(this byte value) { return (RegStatus)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this RegStatus value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static ProtocolType ToProtocolType(this byte value) { return (ProtocolType)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this ProtocolType value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static RequestOption ToRequestOption(this ushort value) { return (RequestOption)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static ushort ToUInt16(this RequestOption value) { return (ushort)value; }

        /// <summary>
        /// GsmEngineStatus and SimStatus come from the first two payload bytes of a current GSM
        /// module status reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static GsmEngineStatus ToGsmEngineStatus(this byte value) { return (GsmEngineStatus)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this GsmEngineStatus value) { return (byte)value; }

        [MethodImpl(MethodImplOptions.NoInlining)] public static SimStatus ToSimStatus(this byte value) { return (SimStatus)value; }
        [MethodImpl(MethodImplOptions.NoInlining)] public static byte ToByte(this SimStatus value) { return (byte)value; }
    }
}
