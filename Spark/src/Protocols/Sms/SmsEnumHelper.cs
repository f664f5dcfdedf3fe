/*
 * Extension methods that convert between the SMS enums and their underlying integer types by plain
 * casts in both directions. No range check is made: a number with no named member still converts,
 * giving an enum value outside the defined names, and converting it back returns the same number.
 */
using System.Runtime.CompilerServices;

namespace Spark.Protocols.Sms
{
    public static class SmsEnumHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GcsSmsType ToGcsSmsType(this int value)
        {
            return (GcsSmsType)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt32(this GcsSmsType value)
        {
            return (int)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ReadMeterConfigurationType ToReadMeterConfigurationType(this byte value)
        {
            return (ReadMeterConfigurationType)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ToByte(this ReadMeterConfigurationType value)
        {
            return (byte) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RequestOption ToRequestOption(this ushort value)
        {
            return (RequestOption)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort ToUInt16(this RequestOption value)
        {
            return (ushort)value;
        }
    }
}
