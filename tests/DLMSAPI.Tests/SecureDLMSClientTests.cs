/*
 * Tests SecureDLMSClient end to end against a MeterResponder on the loopback interface. Each test
 * fills the responder's Objects table, keyed "class/OBIS/attribute" with encoded values, and
 * connects a TcpConnection to the responder's port. It then associates with DoHandShaking and
 * reads or writes through the client. Assertions check both the decoded results and, through
 * meter.Requests, the exact bytes the client sent. The responder's first constructor argument is
 * true in the HDLC and block tests, whose small size limits force transfers split over several
 * frames or blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using DLMS;
using DLMSMeter;
using Spark.Connections;
using Xunit;
using static DLMS.DataStructure;

namespace DLMSAPI.Tests
{
    public class SecureDLMSClientTests
    {
        /// <summary>
        /// The same array goes to the responder and to SetPassword, so the low-level association
        /// matches.
        /// </summary>
        private static readonly byte[] Password = Encoding.ASCII.GetBytes("TestPw42");
        /// <summary>
        /// Sixteen consecutive byte values, given to both the responder and SetDLMSKey for the
        /// high-level tests.
        /// </summary>
        private static readonly byte[] Key = Enumerable.Range(0x40, 16).Select(i => (byte)i).ToArray();

        /// <summary>
        /// Connects synchronously to the responder's port, so each client is handed a connection
        /// that is already open.
        /// </summary>
        private static TcpConnection Open(MeterResponder aMeter)
        {
            TcpConnection connection = new TcpConnection();
            connection.Connect(new IPEndPoint(IPAddress.Loopback, aMeter.Port));
            return connection;
        }

        /// <summary>
        /// MaxRetries 0 makes a failed exchange show up at once instead of being retried. auth_mech
        /// takes the numeric value of the password level, and clientID is set straight from the
        /// argument.
        /// </summary>
        private static SecureDLMSClient NewClient(IConnection aConnection, ConnectionTypeDLMS aType, byte aClientId, DLMSPasswordLevel aLevel)
        {
            SupportedProperties properties = new SupportedProperties();
            properties.ConnectionType = aType;
            properties.TCPConnectionTimeOut = 5000;
            properties.MaxRetries = 0;
            SecureDLMSClient client = new SecureDLMSClient(aConnection, properties);
            client.clientID = aClientId;
            client.auth_mech = (byte)aLevel;
            return client;
        }

        /// <summary>
        /// The attribute defaults to 0; the tests pass an explicit attribute only for Data and
        /// script objects.
        /// </summary>
        private static DLMSRequiredInput Input(string aObis, HEXCONSTANTS aClass, byte aAttribute = 0)
        {
            DLMSRequiredInput input = new DLMSRequiredInput();
            input.OBIS_CODE = Utility.ConvertStrToOBISCode(aObis);
            input.ClassId = (byte)aClass;
            input.AttributeId = aAttribute;
            return input;
        }

        private static byte[] DateTimeValue(DateTime aTime)
        {
            // Builds the 14 bytes the responder stores for a time: two tag and length bytes, then
            // a 12-byte body. The body holds the year's high then low byte, month, day, 0xFF,
            // hour, minute, second, then four fixed bytes, so fractions of a second are not
            // carried.
            return new byte[] { 0x09, 0x0C, (byte)(aTime.Year >> 8), (byte)aTime.Year, (byte)aTime.Month, (byte)aTime.Day, 0xFF,
                (byte)aTime.Hour, (byte)aTime.Minute, (byte)aTime.Second, 0x00, 0x80, 0x00, 0x00 };
        }

        /// <summary>
        /// Only shortens byte array literals; the params array is returned as it is.
        /// </summary>
        private static byte[] Bytes(params byte[] aParts)
        {
            return aParts;
        }

        [Fact]
        public void GetOfClockIsEncodedAndItsResponseDecoded()
        {
            using (MeterResponder meter = new MeterResponder(false, Password, Key))
            using (TcpConnection connection = Open(meter))
            {
                // The key reads class 8, the clock's OBIS code and attribute 2.
                meter.Objects["8/0.0.1.0.0.255/2"] = DateTimeValue(new DateTime(2024, 3, 15, 10, 20, 30));
                SecureDLMSClient client = NewClient(connection, ConnectionTypeDLMS.TCPCONNECTION, 32, DLMSPasswordLevel.ePasswordLevel1);
                client.SetPassword(Password);
                Assert.Equal((byte)DlmsErrorCode.NoError, client.DoHandShaking());

                DateTime meterTime = DateTime.MinValue;
                Assert.Equal(0, client.GetMeterDateTime(Input(DLMSClassConstants.CLOCK_OBIS_CODE, HEXCONSTANTS.Clock), ref meterTime));
                // After its three leading bytes, the last request must carry class 8 as 0x00 0x08,
                // the six OBIS bytes of the clock, attribute 2 and a closing 0x00.
                Assert.Equal(Bytes(0xC0, 0x01, 0xC1, 0x00, 0x08, 0, 0, 1, 0, 0, 0xFF, 0x02, 0x00), meter.Requests.Last());
                Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 30), meterTime);
            }
        }

        [Fact]
        public void HighLevelAssociationThenGetSetAndReleaseOverHdlc()
        {
            using (MeterResponder meter = new MeterResponder(true, Password, Key))
            using (TcpConnection connection = Open(meter))
            {
                // 0x04D2 is 1234, the value asserted below.
                meter.Objects["3/1.0.1.8.0.255/2"] = Bytes(0x06, 0x00, 0x00, 0x04, 0xD2);
                // 0xFF read as a signed byte is the scaler −1, and 0x1E is the unit the test
                // expects to come back as Wh.
                meter.Objects["3/1.0.1.8.0.255/3"] = Bytes(0x02, 0x02, 0x0F, 0xFF, 0x16, 0x1E);
                SecureDLMSClient client = NewClient(connection, ConnectionTypeDLMS.eTCPIP_GATEWAY, 48, DLMSPasswordLevel.ePasswordLevel2);
                client.SetDLMSKey(Key);
                // High-level association uses only the key set above; no password is given.
                Assert.Equal((byte)DlmsErrorCode.NoError, client.DoHandShaking());

                RegisterData register = new RegisterData();
                Assert.Equal(0, client.ReadRegisterClass(Input("1.0.1.8.0.255", HEXCONSTANTS.Register), register));
                Assert.Equal("1234", register.Value);
                Assert.Equal(-1, register.Scaler);
                Assert.Equal("Wh", register.Unit);

                DLMSRequiredInput serial = Input("0.0.96.1.0.255", HEXCONSTANTS.Data, 2);
                DLMS_UNION value = new DLMS_UNION();
                // Type 9 with an 8-byte ASCII value; valLength must equal the byte count.
                value.Data.value = new VARVALUE { valType = 9, valLength = 8, value = Encoding.ASCII.GetBytes("SN000123") };
                Assert.Equal(0, client.setData(serial, ref value));
                // Reading the same object back shows the set reached the responder's table.
                Assert.Equal("SN000123", client.GetMeterSerialNo(serial));

                // Release is sent before disconnect, and each must return Errors.OK.
                Assert.Equal((byte)Errors.OK, client.sendRLRQ());
                Assert.Equal((byte)Errors.OK, client.sendDISC());
            }
        }

        [Fact]
        public void LowLevelAssociationWithoutPasswordSendsTheDefaultAndReadsAStructureWhole()
        {
            // The responder expects these bytes as the password. The client never gets
            // SetPassword, so the handshake succeeds only if the client sends them by default.
            using (MeterResponder meter = new MeterResponder(false, Encoding.ASCII.GetBytes("ABCD0001"), Key))
            using (TcpConnection connection = Open(meter))
            {
                byte[] structure = Bytes(0x02, 0x03, 0x02, 0x02, 0x11, 0x05, 0x11, 0x06, 0x0A, 0x02, 0x41, 0x42, 0x1A, 0x07, 0xE8, 0x03, 0x0F, 0x05);
                meter.Objects["1/0.0.96.1.0.255/2"] = structure;
                SecureDLMSClient client = NewClient(connection, ConnectionTypeDLMS.TCPCONNECTION, 32, DLMSPasswordLevel.ePasswordLevel1);
                Assert.Equal((byte)DlmsErrorCode.NoError, client.DoHandShaking());

                DLMS_UNION value = new DLMS_UNION();
                Assert.Equal(0, client.GetData(Input("0.0.96.1.0.255", HEXCONSTANTS.Data, 2), ref value));
                // The whole nested structure comes back unparsed as the raw value bytes.
                Assert.Equal(structure, value.Data.value.value);
            }
        }

        [Fact]
        public void WrongKeyOrPasswordIsRefused()
        {
            using (MeterResponder meter = new MeterResponder(false, Password, Key))
            using (TcpConnection connection = Open(meter))
            {
                SecureDLMSClient client = NewClient(connection, ConnectionTypeDLMS.eTCP, 48, DLMSPasswordLevel.ePasswordLevel2);
                // A key that differs from the responder's makes the handshake fail with the
                // decryption error code.
                client.SetDLMSKey(new byte[16]);
                Assert.Equal((byte)DlmsErrorCode.FatalDlmsDycryptionErrorFromModule, client.DoHandShaking());

                // The same client and connection are reused after the refusal, now at low level
                // with a wrong password.
                client.auth_mech = (byte)DLMSPasswordLevel.ePasswordLevel1;
                client.SetPassword(Encoding.ASCII.GetBytes("Wrong"));
                Assert.Equal(DLMSClassConstants.AARQ_NO_REASON_GIVEN, client.DoHandShaking());
            }
        }

        [Fact]
        public void ProfileIsReadInBlocksAndScaled()
        {
            using (MeterResponder meter = new MeterResponder(true, Password, Key))
            using (TcpConnection connection = Open(meter))
            {
                // Small frame and block sizes make the profile buffer arrive over several frames
                // and blocks.
                meter.HdlcInfoLength = 48;
                meter.GetBlockSize = 40;
                byte[] clockColumn = Bytes(0x02, 0x04, 0x12, 0x00, 0x08, 0x09, 0x06, 0, 0, 1, 0, 0, 0xFF, 0x0F, 0x02, 0x12, 0x00, 0x00);
                byte[] energyColumn = Bytes(0x02, 0x04, 0x12, 0x00, 0x03, 0x09, 0x06, 1, 0, 1, 8, 0, 0xFF, 0x0F, 0x02, 0x12, 0x00, 0x00);
                // Capture objects: two columns, each giving a class, an OBIS code, attribute 2 and
                // a trailing zero, one for the clock and one for register 1.0.1.8.0.255.
                meter.Objects["7/1.0.99.1.0.255/3"] = Bytes(0x01, 0x02).Concat(clockColumn).Concat(energyColumn).ToArray();
                // Two rows, each a time and a 4-byte value: 100 in the first row and 200 in the
                // second.
                meter.Objects["7/1.0.99.1.0.255/2"] = Bytes(0x01, 0x02)
                    .Concat(Bytes(0x02, 0x02)).Concat(DateTimeValue(new DateTime(2024, 1, 1))).Concat(Bytes(0x06, 0, 0, 0, 100))
                    .Concat(Bytes(0x02, 0x02)).Concat(DateTimeValue(new DateTime(2024, 2, 1))).Concat(Bytes(0x06, 0, 0, 0, 200)).ToArray();
                energyColumn[14] = 0x03;
                meter.Objects["7/1.0.94.91.4.255/3"] = Bytes(0x01, 0x01).Concat(energyColumn).ToArray();
                // One row holding one structure: scaler 0xFF (−1) and unit 0x1E.
                meter.Objects["7/1.0.94.91.4.255/2"] = Bytes(0x01, 0x01, 0x02, 0x01, 0x02, 0x02, 0x0F, 0xFF, 0x16, 0x1E);

                SecureDLMSClient client = NewClient(connection, ConnectionTypeDLMS.eTCPIP_GATEWAY, 16, DLMSPasswordLevel.ePasswordLevel0);
                // Level 0 needs neither key nor password.
                Assert.Equal(0, client.DoHandShaking());
                DLMSRequiredInput scaler = Input("1.0.94.91.4.255", HEXCONSTANTS.Profile);
                // Marks this profile as the source of scaler and unit for the other profile's
                // columns.
                scaler.IsScaler = true;
                DataSelectivity entries = new DataSelectivity { selector = SELECTOR_ENUM.ENTRY_WISE, offset = 1, count = 2 };
                // Applies the entry selection to both inputs; ReadProfileData takes the returned
                // list.
                List<DLMSRequiredInput> requests = client.SetDLMSRequiredInputProperties(
                    new List<DLMSRequiredInput> { Input("1.0.99.1.0.255", HEXCONSTANTS.Profile), scaler }, entries);

                ProfileMeterData profile = new ProfileMeterData();
                Assert.Equal(0, client.ReadProfileData(requests, profile, Session.BILLING));

                // Skipping 12 bytes (three leading bytes, two class bytes, six OBIS bytes and the
                // attribute) leaves the selective access part. It holds entries 1 and 2, from
                // offset 1 and count 2, then two zero column bounds. Contains accepts any request
                // that matches.
                Assert.Contains(meter.Requests, r => r.Skip(12).SequenceEqual(Bytes(0x01, 0x02, 0x02, 0x04, 0x06, 0, 0, 0, 1, 0x06, 0, 0, 0, 2, 0x12, 0, 0, 0x12, 0, 0)));
                Assert.Equal(2, profile.ProfileMeterDataList.Count);
                MeterData second = profile.ProfileMeterDataList[1];
                // The raw 200 from the second row takes scaler −1 and unit Wh from the scaler
                // profile.
                RegisterData energy = second.RegisterDataDic[Utility.ConvertStrToOBISCode("1.0.1.8.0.255")];
                Assert.Equal("200", energy.Value);
                Assert.Equal(-1, energy.Scaler);
                Assert.Equal("Wh", energy.Unit);
                // BillingPeriodData is the row's captured time, and HistoryNumber is its entry
                // number, 2.
                Assert.Equal(new DateTime(2024, 2, 1), second.BillingPeriodData);
                Assert.Equal(2, second.HistoryNumber);
            }
        }

        [Fact]
        public void TariffIsPackedDownloadedInBlocksAndReadBack()
        {
            // The bytes 0 to 99 as 200 hex characters.
            string tariff = string.Concat(Enumerable.Range(0, 100).Select(i => i.ToString("X2")));
            DLMSRequiredInput script = Input("0.0.10.1.132.255", (HEXCONSTANTS)DLMSClassConstants.SCRIPT_CLASS_ID, 2);
            byte[] packed = null;
            // Packing needs no connection, so a client built without arguments is enough.
            Assert.Equal(0, new SecureDLMSClient().GetDLMSTariffDataWithHeader(script, tariff, ref packed));
            // Skip(28) leaving exactly 100 bytes means the result is 128 bytes long: a 28-byte
            // header and the payload, with byte 26 expected to be 9.
            Assert.Equal(9, packed[26]);
            Assert.Equal(Enumerable.Range(0, 100).Select(i => (byte)i), packed.Skip(28));

            using (MeterResponder meter = new MeterResponder(true, Password, Key))
            using (TcpConnection connection = Open(meter))
            {
                // A 64-byte PDU limit is below the 128 packed bytes, so the download must be split
                // into blocks.
                meter.MaxPduSize = 64;
                meter.HdlcInfoLength = 48;
                meter.GetBlockSize = 60;
                SecureDLMSClient client = NewClient(connection, ConnectionTypeDLMS.SERIALCONNECTION, 16, DLMSPasswordLevel.ePasswordLevel0);
                Assert.Equal(0, client.DoHandShaking());

                Assert.Equal(0, client.DownloadConfigurationDataIntoMeter(script, tariff));
                // The responder keeps the reassembled bytes under class 9, attribute 2, and they
                // must equal the offline packing.
                Assert.Equal(packed, meter.Objects["9/0.0.10.1.132.255/2"]);

                ProcessData readBack = new ProcessData();
                // The read comes back in 60-byte blocks, and the reassembled value must again
                // match.
                Assert.Equal(0, client.ReadDataClass(script, ref readBack));
                Assert.Equal(packed, readBack.DataValue);
            }
        }
    }
}
