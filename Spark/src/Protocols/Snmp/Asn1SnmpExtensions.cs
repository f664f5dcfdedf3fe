/*
 * Wraps .NET values as Asn1 objects carrying SNMP value types. Plain integers, strings and OIDs go
 * straight to Asn1 constructors, while Counter32, Gauge32, Unsigned32, TimeTicks, Counter64 and
 * IpAddress are marked as application-class primitives with their SMI tags, and a DateTime becomes
 * the eight-octet DateAndTime octet string. Each method builds one new object and shares no state.
 */
namespace Spark.Protocols.Snmp {
    using System;
    using System.Net;
    using System.Runtime.CompilerServices;
    using Spark.Extensions;
    using Spark.Security;

    public static class Asn1SnmpExtensions {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpInt32(this Int32 value) {
            return new Asn1(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpOctetString(this String value) {
            return new Asn1(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpOid(this Oid value) {
            return new Asn1(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpCounter32(this Int32 value) {
            // Widening to Int64 first lets the mask below map a negative Int32 onto its unsigned
            // value, e.g. -1 becomes 4294967295.
            return ToSnmpCounter32((Int64)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpCounter32(this Int64 value) {
            // The mask keeps only the low 32 bits, so larger values wrap, e.g. 4294967296 becomes
            // 0.
            return new Asn1(value&4294967295) {
                Class = AsnClass.Application,
                Type = AsnType.Primitive,
                Tag = 1,
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpIPAddress(this IPAddress value) {
            // Application tag 0 is the SNMP IpAddress type, and its content is the raw address
            // bytes, four of them for IPv4.
            return new Asn1(AsnClass.Application, AsnType.Primitive, 0).SetData(value.GetAddressBytes());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpGauge32(this Int32 value) {
            return ToSnmpGauge32((Int64)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpGauge32(this Int64 value) {
            return new Asn1(value&4294967295) {
                Class = AsnClass.Application,
                Type = AsnType.Primitive,
                Tag = 2,
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpTicks(this DateTime value) {
            // http://www.faqs.org/rfcs/rfc2578.html
            // The value of an instance of this data type represents
            // a non-negative integer, which may be indicative of the
            // elapsed time between two events, in units of hundredths
            // of a second

            var elapsed = DateTime.UtcNow - value.ToUniversalTime();
            // A value 2.5 seconds in the past gives 2500 ms / 10 = 250 ticks. The cast truncates,
            // and a value in the future gives a negative count that the mask wraps to a large
            // unsigned number.
            var ticks = (Int64)(elapsed.TotalMilliseconds / 10.0);
            return new Asn1(ticks&4294967295) {
                Class = AsnClass.Application,
                Type = AsnType.Primitive,
                Tag = 3,
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpUInt32(this Int64 value) {
            // Uses the same application tag 2 as ToSnmpGauge32, so the two methods produce
            // identical objects for the same value.
            return new Asn1(value&4294967295) {
                Class = AsnClass.Application,
                Type = AsnType.Primitive,
                Tag = 2,
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpCounter64(this Int64 value) {
            // No 32-bit mask is applied here, unlike the other counter and gauge types.
            return new Asn1(value) {
                Class = AsnClass.Application,
                Type = AsnType.Primitive,
                Tag = 6,
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpBool(this Boolean value) {
            // Follows the SNMP TruthValue convention, with true as 1 and false as 2.
            return new Asn1(value?1:2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Asn1 ToSnmpDateTime(this DateTime value) {
            // http://tools.ietf.org/html/rfc2579
            // DateTime construct
            //  field octets  contents                  range
            //  ----- ------  --------                  -----
            //    1      1-2   year*                     0..65536
            //    2       3    month                    1..12
            //    3       4    day                      1..31
            //    4       5    hour                     0..23
            //    5       6    minutes                  0..59
            //    6       7    seconds(use 60 if leap)  0..60
            //    7       8    deci-seconds             0..9
            value = value.ToUniversalTime();
            // Eight octets leave out the optional direction and UTC-offset octets, so the value is
            // given in UTC after the conversion above; ToUniversalTime treats a DateTime of
            // unspecified kind as local time.
            Byte[] data = new Byte[8];
            Int32 offset = 0;
            // The year fills the first two octets, and offset moves past them, so the writes that
            // follow land on octets three to eight.
            data.WriteUInt16_BE(ref offset, (UInt16)value.Year);
            data[offset++] = (Byte)value.Month;
            data[offset++] = (Byte)value.Day;
            data[offset++] = (Byte)value.Hour;
            data[offset++] = (Byte)value.Minute;
            data[offset++] = (Byte)value.Second;
            // Milliseconds divided by 100 give the tenths of a second the field above expects,
            // e.g. 570 ms gives 5.
            data[offset++] = (Byte)(value.Millisecond/100);

            // Tagged as a universal octet string, because DateAndTime is a textual convention over
            // that type.
            return new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(data);
        }
    }
}
