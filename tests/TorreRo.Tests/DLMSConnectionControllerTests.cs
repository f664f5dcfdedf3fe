/*
 * Drives DLMSConnectionController against MeterResponder, a meter on a local TCP port, with a
 * small OBIS table in place of the configuration database. The connection is opened first; a
 * password level and a secret are chosen before handshaking; reads, time set and configuration
 * transfer follow. meter.Objects holds attribute values keyed "class/OBIS/attribute", so tests
 * seed what the controller reads and inspect what it writes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DLMS;
using DLMSMeter;
using SEMDLMSReading.Transaction;
using TorreRo;
using VelriNex.ConfigurationData;
using Xunit;
using static DLMS.DataStructure;
using static ZalviLin.ConstantDeclaration;

namespace TorreRo.Tests
{
    public class DLMSConnectionControllerTests
    {
        private const int TariffSection = 5;
        private static readonly byte[] Password = Encoding.ASCII.GetBytes("TestPw42");
        /// <summary>
        /// Sixteen bytes 0x40 to 0x4F given to the meter; the wrong-key test sends sixteen '0'
        /// characters (0x30) instead.
        /// </summary>
        private static readonly byte[] Key = Enumerable.Range(0x40, 16).Select(i => (byte)i).ToArray();

        /// <summary>
        /// The tariff rows pass 0 as data id and TariffSection as section, the section that the
        /// download and read calls use.
        /// </summary>
        private static OBISCodeMaster Row(OBISCodeDataID aDataID, int aSectionID, OBISCode_CommunicationType aMode, int aClassID, string aObis, int aAttribute)
        {
            return new OBISCodeMaster { DataID = (int)aDataID, SectionID = aSectionID, OperationMode = (int)aMode, ClassID = aClassID, OBISCode = aObis, AttributeID = aAttribute };
        }

        /// <summary>The OBIS rows the configuration database gives the controller.</summary>
        private static Cfg_MasterData MasterData()
        {
            Cfg_MasterData master = new Cfg_MasterData();
            master.FListOBISCodeMaster.Add(Row(OBISCodeDataID.DLMS_HandShake, 0, OBISCode_CommunicationType.DLMS_READ_COMMAND, 15, "0.0.40.0.0.255", 1));
            master.FListOBISCodeMaster.Add(Row(OBISCodeDataID.DLMS_DEVICEID, 0, OBISCode_CommunicationType.DLMS_READ_COMMAND, 1, "0.0.96.1.0.255", 2));
            master.FListOBISCodeMaster.Add(Row(OBISCodeDataID.DLMS_CONFIGURATION_PACKING_WITH_HEADER, 0, OBISCode_CommunicationType.DLMS_READ_COMMAND, 9, "0.0.10.1.132.255", 2));
            master.FListOBISCodeMaster.Add(Row(0, TariffSection, OBISCode_CommunicationType.DLMS_WRITE_COMMAND, 9, "0.0.10.1.132.255", 2));
            master.FListOBISCodeMaster.Add(Row(0, TariffSection, OBISCode_CommunicationType.DLMS_READ_COMMAND, 9, "0.0.10.1.132.255", 2));
            return master;
        }

        private static Cfg_ComSettings TcpSettings(int aPort)
        {
            return new Cfg_ComSettings { FConnectionType = eConnectionType.TCPIP, FIPAddress = "127.0.0.1", FPort = (ushort)aPort };
        }

        private static Collection<List<byte>> Tariff()
        {
            // Chunks of 60 and 40 bytes holding 0 to 99 in order, so a joined read-back compares
            // against one range.
            return new Collection<List<byte>> { Enumerable.Range(0, 60).Select(i => (byte)i).ToList(), Enumerable.Range(60, 40).Select(i => (byte)i).ToList() };
        }

        [Fact]
        public void SessionReadsSerialSetsTimeAndWritesThenReadsConfiguration()
        {
            using (MeterResponder meter = new MeterResponder(false, Password, Key))
            {
                // 0x09 and the length 0x08 precede the eight ASCII characters of SN000123.
                meter.Objects["1/0.0.96.1.0.255/2"] = new byte[] { 0x09, 0x08 }.Concat(Encoding.ASCII.GetBytes("SN000123")).ToArray();
                DLMSConnectionController controller = new DLMSConnectionController(MasterData());
                Assert.True(controller.OpenDLMSConnection(TcpSettings(meter.Port)));
                Assert.Equal("SN000123", controller.GetMeterSerialNumber());

                controller.SetPasswordLevel(1);
                controller.SetPassword("TestPw42");
                // Level 1 uses the password, which matches the one the meter was built with, so
                // handshaking returns Success.
                Assert.Equal((int)ReadWriteError.Success, controller.PerformDLMSHandShaking());

                DLMS_TimeSet timeSet = new DLMS_TimeSet { _newDateTime = new DateTime(2024, 3, 17, 10, 20, 30) };
                DLMS_UNION clock;
                timeSet.Prepare_DateTimeSetTransaction(out clock);
                Assert.Equal(0, controller.PerformDLMS_TimeSet(clock));
                // The clock value is 14 bytes: 0x09 and 0x0C (twelve), then the date-time, whose
                // year 2024 is 0x07E8, followed by 3, 17, 7, the time 10:20:30 and four more
                // bytes.
                Assert.Equal(new byte[] { 0x09, 0x0C, 0x07, 0xE8, 3, 17, 7, 10, 20, 30, 0, 0x80, 0x00, 0x00 }, meter.Objects["8/0.0.1.0.0.255/2"]);

                Assert.Equal(0, controller.DownloadConfigurationToMeter(TariffSection, Tariff()));
                Collection<List<byte>> readBack = new Collection<List<byte>>();
                Assert.Equal(0, controller.ReadConfigurationFromMeter(TariffSection, readBack));
                // Both chunks come back as a single list of 101 bytes: the 100 written values and
                // one trailing 0.
                Assert.Equal(Enumerable.Range(0, 100).Select(i => (byte)i).Concat(new byte[] { 0 }), readBack.Single());

                controller.SendDisconnect();
                controller.CloseConnection();
                Assert.False(controller.CheckConnectionStatus());
            }
        }

        [Fact]
        public void WrongHighLevelKeyIsAnAuthenticationFailure()
        {
            using (MeterResponder meter = new MeterResponder(false, Password, Key))
            {
                DLMSConnectionController controller = new DLMSConnectionController(MasterData());
                Assert.True(controller.OpenDLMSConnection(TcpSettings(meter.Port)));
                controller.SetPasswordLevel(3);
                controller.SetDLMSKey(new string('0', 16));
                // Level 3 uses the key, and sixteen '0' characters differ from the meter's key, so
                // handshaking returns DLMS_AUTHENTICATION_FAIL instead of throwing.
                Assert.Equal((int)ReadWriteError.DLMS_AUTHENTICATION_FAIL, controller.PerformDLMSHandShaking());
                controller.CloseConnection();
            }
        }

        [Fact]
        public void NoMeterListeningFailsTheOpen()
        {
            // Port 0 lets the system pick a free port, and stopping the listener at once leaves
            // nothing listening there, so the open must fail.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            DLMSConnectionController controller = new DLMSConnectionController(MasterData());
            Assert.False(controller.OpenDLMSConnection(TcpSettings(port)));
        }

        [Fact]
        public void TariffIsWrappedWithTheDLMSHeaderWithoutAMeter()
        {
            byte[] packed;
            Assert.Equal(0, new DLMSConnectionController(MasterData()).GetDLMSTariffDataWithHeader(Tariff(), out packed));
            // The packed buffer has 28 bytes ahead of the 100 tariff bytes, with 9 at offset 26.
            Assert.Equal(9, packed[26]);
            Assert.Equal(Enumerable.Range(0, 100).Select(i => (byte)i), packed.Skip(28));
        }
    }
}
