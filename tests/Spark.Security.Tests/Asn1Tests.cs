/*
 * Builds a mixed ASN.1 tree, writes it as DER, checks every header, then parses it and writes it
 * again.
 */
using System;
using Spark.Extensions;
using Xunit;

namespace Spark.Security.Tests
{
    public class Asn1Tests
    {
        /// <summary>
        /// A tree in the shapes SNMP and X.509 build is written in DER and reads back the same.
        /// </summary>
        [Fact]
        public void TreeWritesDerAndReadsBack()
        {
            var root = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            root.Add(300);
            root.Add(-129);
            root.Add(Oid.CommonName);
            root.Add(true);
            root.Add(new DateTime(2031, 2, 3, 4, 5, 6, DateTimeKind.Utc));
            root.Add(new Asn1(4294967295L) { Class = AsnClass.Application, Type = AsnType.Primitive, Tag = 1 });
            root.Add(AsnClass.ContextSpecific, AsnType.Constructed, 0)
                .Add(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(new byte[200]);

            var der = root.Write();
            // 300 is 01 2C, and -129 needs FF 7F. 4294967295 gets a leading 00 so its top bit is
            // not a sign. Long-form lengths follow: 81 C8 is 200, 81 CB is 203 and 81 F4 is 244.
            Assert.Equal("3081F4" + "0202012C" + "0202FF7F" + "0603550403" + "0101FF" + "170D3331303230333034303530365A" + "4105" + "00FFFFFFFF" + "A081CB" + "0481C8",
                der.ToHex(0, 3 + 4 + 4 + 5 + 3 + 15 + 7 + 3 + 3));

            var read = new Asn1(der);
            Assert.True(read.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence));
            Assert.Equal(7, read.Count);
            Assert.Equal(300, read[0].AsInt32);
            Assert.Equal(-129, read[1].AsInt32);
            Assert.Same(Oid.CommonName, read[2].AsOid);
            Assert.True(read[3].AsBoolean);
            Assert.Equal(new DateTime(2031, 2, 3, 4, 5, 6, DateTimeKind.Utc), read[4].AsDateTime);
            Assert.Equal(4294967295L, read[5].AsInt64);
            Assert.True(read[5].Is(AsnClass.Application, AsnType.Primitive, 1));
            Assert.True(read[6].Is(AsnClass.ContextSpecific, AsnType.Constructed, 0));
            Assert.Equal(200, read[6][0].Length);
            // Rewriting the parsed tree must give the identical bytes.
            Assert.Equal(der, read.Write());
        }
    }
}
