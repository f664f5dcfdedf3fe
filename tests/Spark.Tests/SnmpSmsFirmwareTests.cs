/*
 * Runs round trips and format checks for three protocol areas. SNMP messages are made and parsed
 * back, and an SNMP date-time is checked for tenths of a second. A signed SMS command unpacks
 * under its key and is refused under another key or after a change. The Signer class is a P-256
 * IX509Signer that OtaImage.Create uses to sign an OTA image. The test then checks the image's
 * header fields at fixed offsets, its CRC, and a signature over everything before the final 64
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using SHA256 = System.Security.Cryptography.SHA256;
using Spark.Firmware;
using Spark.Protocols.Sms;
using Spark.Protocols.Snmp;
using Spark.Protocols.Tls;
using Spark.Security;
using Xunit;

namespace Spark.Tests
{
    public class SnmpSmsFirmwareTests
    {
        [Fact]
        public void SnmpResponseMakesAndParsesBack()
        {
            // 0xFFFFFFFE lies above the signed 32-bit range, which checks that RequestId
            // round-trips as unsigned.
            var msg = new SnmpMessage { Version = SnmpVersion.Ver2c, Community = "public", Type = SnmpMessageType.Response, RequestId = 0xFFFFFFFE, Status = SnmpStatus.NoSuchName, ErrorIndex = 2 };
            msg.VarBindingList.Add(new VarBinding { Oid = Oid.Get("1.3.6.1.2.1.1.5.0"), Value = "meter01".ToSnmpOctetString() });
            msg.VarBindingList.Add(new VarBinding { Oid = Oid.Get("1.3.6.1.2.1.4.20.1.1"), Value = IPAddress.Loopback.ToSnmpIPAddress() });
            // A Counter32 of -1 is expected to read back as 4294967295, the same 32 bits taken as
            // unsigned.
            msg.VarBindingList.Add(new VarBinding { Oid = Oid.Get("1.3.6.1.2.1.2.2.1.10.1"), Value = (-1).ToSnmpCounter32() });

            var back = SnmpPacket.Parse(SnmpPacket.Make(msg));

            Assert.Equal(SnmpMessageType.Response, back.Type);
            Assert.Equal("public", back.Community);
            Assert.Equal(0xFFFFFFFEu, back.RequestId);
            Assert.Equal(SnmpStatus.NoSuchName, back.Status);
            Assert.Equal(2, back.ErrorIndex);
            Assert.Equal(3, back.VarBindingList.Count);
            Assert.Equal("1.3.6.1.2.1.1.5.0", back.VarBindingList[0].Oid.Name);
            var ip = back.VarBindingList[1].Value;
            Assert.Equal(new byte[] { 127, 0, 0, 1 }, new ArraySegment<byte>(ip.Buffer, ip.Offset, ip.Length));
            Assert.Equal(AsnClass.Application, back.VarBindingList[2].Value.Class);
            Assert.Equal(4294967295L, back.VarBindingList[2].Value.AsInt64);
            // An empty SEQUENCE is not a valid SNMP message, and the test expects Parse to throw
            // SnmpException rather than return a partial result.
            Assert.Throws<SnmpException>(() => SnmpPacket.Parse(new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence).Write()));
        }

        [Fact]
        public void SnmpDateTimeCarriesTenthsOfASecond()
        {
            var value = new DateTime(2024, 1, 2, 3, 4, 5, 570, DateTimeKind.Utc).ToSnmpDateTime();
            // The year comes first in two bytes, high byte first, then month, day, hour, minute
            // and second. The last byte is tenths of a second: 570 ms gives 5, so the value is
            // truncated, not rounded to 6.
            Assert.Equal(new byte[] { 0x07, 0xE8, 1, 2, 3, 4, 5, 5 }, new ArraySegment<byte>(value.Buffer, value.Offset, value.Length));
        }

        /// <summary>
        /// A signed SMS command unpacks under its key; another key or a changed field is refused.
        /// </summary>
        [Fact]
        public void SmsCommandIsSignedAndChecked()
        {
            var key = new MaaKey { KeyHigh = 0x12345678, KeyLow = 0x0ABCDEF0 };
            var sms = new SmsGcs(160);
            // The command is signed with key and carries the phone number, the id 42, the serial
            // SN0001 and the ALL_EVENTS selection.
            string text = sms.PackReadMeterEvents(key, "+441234567890", 42, "SN0001", SmsGcs.ALL_EVENTS);

            // The ref variables need starting values. The values chosen here are replaced by a
            // successful Unpack.
            GcsSmsType type = GcsSmsType.WakeupRequest; string phone = null, data = null; int id = 0; DateTime sent = DateTime.MinValue;
            Assert.True(sms.Unpack(key, text, ref type, ref phone, ref id, ref sent, ref data));
            Assert.Equal(GcsSmsType.ReadMeterEvents, type);
            Assert.Equal("+441234567890", phone);
            Assert.Equal(42, id);
            Assert.Equal("06SN0001027F", data);
            // The sent time is compared with local DateTime.Now and allowed five seconds, since
            // the command is packed moments earlier.
            Assert.True(Math.Abs((DateTime.Now - sent).TotalSeconds) < 5);

            Assert.False(sms.Unpack(new MaaKey { KeyHigh = 1, KeyLow = 2 }, text, ref type, ref phone, ref id, ref sent, ref data));
            // Changing only the serial inside the text is enough for the signature check to fail.
            Assert.False(sms.Unpack(key, text.Replace("SN0001", "SN0002"), ref type, ref phone, ref id, ref sent, ref data));
        }

        /// <summary>
        /// Signs with a fresh P-256 key and returns a single two-byte certificate entry as its
        /// chain. The key is public so the test can verify the signature afterwards.
        /// </summary>
        private class Signer : IX509Signer
        {
            public EccKeyPair Key = Ecc.CurveP256.GenerateKeyPair();
            public List<byte[]> CertChain { get { return new List<byte[]> { new byte[] { 0x30, 0x00 } }; } }
            public HashAlgo HashAlgorithm { get { return HashAlgo.Sha256; } }
            public EcNamedCurve Curve { get { return EcNamedCurve.secp256r1; } }

            public byte[] Sign(byte[] ib, int ibo, int ibc)
            {
                EccSignature signature;
                Assert.True(Ecc.CurveP256.Sign(Key.PrivateKey, SHA256.Create().ComputeHash(ib, ibo, ibc), out signature));
                // The Bare export is read by the test as two 32-byte halves at the very end of the
                // image.
                return signature.Export(Ecc.CurveP256, PointFormat.Bare);
            }
        }

        /// <summary>
        /// An OTA image signed with ECDSA: header with its size and the CRC of the upgrade image tag, then
        /// the certificate chain and a signature over everything before it.
        /// </summary>
        [Fact]
        public void OtaImageCarriesHeaderCrcAndSignature()
        {
            var header = new OtaHeader { DisplayName = null, FileVersion = 0x01020304 };
            var image = new UpgradeImageTag();
            image.AddPartition(UpgradeImageTag.PART_IMG_1, new byte[] { 1, 2, 3, 4, 5 }, 0, 5);
            var signer = new Signer();

            byte[] ota = OtaImage.Create(header, null, image, signer);

            // The first four bytes are expected to hold this fixed value.
            Assert.Equal(0x0BEEF11Eu, BitConverter.ToUInt32(ota, 0));
            // The header length is at offset 6, and the image tag starts right after the 56-byte
            // header.
            Assert.Equal(56, BitConverter.ToUInt16(ota, 6));
            Assert.Equal(0x01020304u, BitConverter.ToUInt32(ota, 14));
            // The total length at offset 52 must equal the length of the finished image, signature
            // included.
            Assert.Equal((uint)ota.Length, BitConverter.ToUInt32(ota, 52));
            // This is 18 bytes in all: the 5 bytes of partition data plus 13 bytes around them,
            // which is the span the CRC at offset 22 must cover.
            int imageTagLength = 6 + 1 + 6 + 5;
            Assert.Equal(V41Crc.Calculate(ota, 56, imageTagLength), BitConverter.ToUInt16(ota, 22));
            // The test expects the value 0xF002 nine bytes before the 64-byte signature.
            Assert.Equal(0xF002, BitConverter.ToUInt16(ota, ota.Length - 64 - 9));
            var signature = new EccSignature(ota, ota.Length - 64, 32, ota, ota.Length - 32, 32);
            // The signature covers every byte before the final 64, so the hash is taken over
            // exactly that prefix.
            var hash = SHA256.Create().ComputeHash(ota, 0, ota.Length - 64);
            Assert.True(Ecc.CurveP256.VerfiySignature(signer.Key.PublicKey, hash, signature));
        }
    }
}
