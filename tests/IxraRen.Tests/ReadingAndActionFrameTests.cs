using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyvoVex;
using DLMS;
using IxraRen.Forms;
using IxraRen.Frames;
using IxraRen.Frames.Action;
using IxraRen.Frames.Reading;
using JalnoDor;
using SEMDLMSReading;
using VelriNex.ConfigurationData;
using Xunit;
using ZalviLin;
using static DLMS.DataStructure;

namespace IxraRen.Tests
{
    /// <summary>
    /// The reading and action frames of a power quality meter under the selector product, which adds them for a meter
    /// on line (043's shipped database and the refusing licence stand-in, as in PanelMeterFrameTests). The meter's
    /// connection settings point at a listener on 127.0.0.1 that only counts connections: the port check before an
    /// operation opens one, a meter transaction would open another.
    /// </summary>
    [Collection("IxraRen controller")]
    public class ReadingAndActionFrameTests : IDisposable
    {
        private readonly TcpListener _meterPort = new TcpListener(IPAddress.Loopback, 0);
        private int _connections;

        public ReadingAndActionFrameTests()
        {
            _meterPort.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        _meterPort.AcceptTcpClient().Close();
                        Interlocked.Increment(ref _connections);
                    }
                }
                catch (SocketException)
                {
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _meterPort.Stop();
        }

        private static ConfigurationController Controller
        {
            get { return VelriNex.GenricClass.Singleton<ConfigurationController>.Instance; }
        }

        /// <summary>The meter panel as MainFrame adds it once the general settings dialog has connected.</summary>
        private PanelMeterFrame AddMeter()
        {
            return IxraRenFolder.AddMeter((int)EvreRia.MasterList.ProdCode.SelectorMiniSEM, "PROQ 100", controller =>
            {
                controller.IsOfflineMode = false;
                controller.IsPasswordLevelOnConnectionGUI = false;
                controller.FObjConfigurationData.FObjMasterConfig.DLMSMeterType = (int)EvreRia.MasterList.SelDLMSMeterType.ProQ;
                Cfg_ComSettings comSettings = controller.FObjConfigurationData.FObjComSettings;
                comSettings.FConnectionType = eConnectionType.TCPIP;
                comSettings.FIPAddress = "127.0.0.1";
                comSettings.FPort = (ushort)((IPEndPoint)_meterPort.LocalEndpoint).Port;
            });
        }

        /// <summary>A child frame, with the host's status handlers attached as the host attaches them.</summary>
        private static T Child<T>(CeweMCPlugIn aParent) where T : CeweMCPlugIn
        {
            T child = aParent.GetChildPlugIns().OfType<T>().Single();
            child.UpdateMeterStatusDetail += delegate { };
            child.UpdateProgressStatus += delegate { };
            return child;
        }

        private static T Find<T>(Control aFrame, string aName) where T : Control
        {
            return (T)aFrame.Controls.Find(aName, true).Single();
        }

        /// <summary>Clicks the button and returns the status line of the result dialog the click shows, closing it.</summary>
        private static string ClickForStatus(Control aFrame, string aButton)
        {
            string status = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            closer.Interval = 50;
            closer.Tick += delegate
            {
                ConnectionStatusForm dialog = Application.OpenForms.OfType<ConnectionStatusForm>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    closer.Stop();
                    status = Find<Label>(dialog, "lblStatusMessage").Text;
                    dialog.Close();
                }
            };
            closer.Start();
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Find<Button>(aFrame, aButton), new object[] { EventArgs.Empty });
            closer.Stop();
            return status;
        }

        private static RegisterData Register(string aObis, string aValue, sbyte aScaler, string aUnit)
        {
            return new RegisterData(Utility.ConvertStrToOBISCode(aObis), 3, aValue, aUnit, aScaler, null, DLMSClassConstants.DT_DOUBLE_LONG_UNSIGNED);
        }

        [Fact]
        public void EnergyFrameShowsTheInstantaneousProfileAsInterpreted()
        {
            EnergyReadingFrame frame = Child<EnergyReadingFrame>(Child<ReadingFrame>(AddMeter()));
            MeterData entry = new MeterData();
            foreach (RegisterData register in new[] {
                Register("1.0.1.8.0.255", "1234567", 0, "Wh"),
                Register("1.0.2.8.0.255", "25", 5, "Wh") })
            {
                entry.RegisterDataDic.Add(register.Obis, register);
            }
            ProfileMeterData profile = new ProfileMeterData();
            profile.ProfileMeterDataList.Add(entry);
            Controller.FObjDLMSReadingData.Interpret_AssignProfileParameters(profile, Controller.FObjConfigurationData.FObjMasterConfig,
                (int)DLMS_GlobalDeclaration.Session.Instantaneous, 1, 0);

            using (Form host = new Form())
            {
                host.Controls.Add(frame);
                host.Show();
                Application.DoEvents();
                ListView energies = Find<ListView>(frame, "lvEnergyParameters");
                Assert.Equal((1234.57).ToString("#0.00"), energies.Items[0].SubItems[1].Text);
                Assert.Equal((2500).ToString("#0.00"), energies.Items[1].SubItems[1].Text);
            }
        }

        [Fact]
        public void TimeSetBelowTheNeededAccessLevelIsRefusedBeforeTheMeterIsWritten()
        {
            TimeSetFrame frame = Child<TimeSetFrame>(Child<ActionFrame>(AddMeter()));
            Controller.IsPasswordLevelOnConnectionGUI = true;
            Controller.FObjConfigurationData.FObjComSettings.FPasswordLevel = (int)ConstantDeclaration.CoP5PasswordLevel.COP5_Consumer;

            Assert.Equal(StatusMessageDescription.GetStatusMessages((int)ConstantDeclaration.StatusMessages.FAIL_TRANSACTION_DENIED_INSUFFICIENT_ACCESS),
                ClickForStatus(frame, "btnSetTime"));
            Assert.Equal(1, _connections);
        }

        [Fact]
        public void EthernetSettingsAreCheckedBeforeTheyAreSent()
        {
            EthernetConfigurationFrame frame = Child<EthernetConfigurationFrame>(Child<ActionFrame>(AddMeter()));
            Controller.FObjConfigurationData.FObjMasterConfig.DLMSMeterType = MeterTypes.SM110_D3_3P;
            Controller.FObjDLMSEthernetConfig.dlmsEth0.IPAddress = string.Empty;

            Find<TextBox>(frame, "txtIPAddress1").Text = "10.0.0.300";
            Assert.Equal(ResultCodeDesc.GetResultCodeMessage(PririNo.ConfigurationUtility.ValidateIPAddress("10.0.0.300", false)),
                Find<Control>(frame, "FdgLblStatus").Text);

            // Both ports in one subnet.
            Find<TextBox>(frame, "txtIPAddress1").Text = "10.0.0.10";
            Find<TextBox>(frame, "txtSubnetmask1").Text = "255.255.255.0";
            Find<TextBox>(frame, "txtIPAddress2").Text = "10.0.0.20";
            Find<TextBox>(frame, "txtSubnetmask2").Text = "255.255.255.0";
            Assert.Equal(StatusMessageDescription.GetStatusMessages((int)ConstantDeclaration.StatusMessages.FAIL_ETHERNET_INVALID_SUBNETMASK),
                ClickForStatus(frame, "btnSet"));
            Assert.Equal(string.Empty, Controller.FObjDLMSEthernetConfig.dlmsEth0.IPAddress);
            Assert.Equal(1, _connections);
        }

        [Fact]
        public void DiagnosticsLogIsListedFromTheMetersFtpServer()
        {
            FTPDiagnosticsLogFrame frame = Child<FTPDiagnosticsLogFrame>(Child<ActionFrame>(AddMeter()));
            using (FtpServer server = new FtpServer("diag_20240101.log", "system.log"))
            {
                Assert.Equal("diag_20240101.log", frame.GetFileList("127.0.0.1:" + server.Port, "placeholder", "secret"));
                Assert.Equal(new[] { "USER placeholder", "PASS secret", "NLST" }, server.Received().Where(c => c.StartsWith("USER") || c.StartsWith("PASS") || c.StartsWith("NLST")));
            }
        }

        /// <summary>
        /// An FTP server on 127.0.0.1 for one session: signs in anyone and lists its names (NLST) over an active data
        /// connection (PORT), as the frame asks for.
        /// </summary>
        private sealed class FtpServer : IDisposable
        {
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly string[] _names;
            private readonly System.Collections.Generic.List<string> _commands = new System.Collections.Generic.List<string>();

            public FtpServer(params string[] aNames)
            {
                _names = aNames;
                _listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
            }

            public string[] Received()
            {
                lock (_commands)
                {
                    return _commands.ToArray();
                }
            }

            private void Serve()
            {
                try
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        IPEndPoint dataEndPoint = null;
                        writer.WriteLine("220 ready");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lock (_commands)
                            {
                                _commands.Add(line);
                            }
                            string command = line.Split(' ')[0].ToUpperInvariant();
                            string argument = line.Length > command.Length ? line.Substring(command.Length + 1) : string.Empty;
                            if (command == "USER") writer.WriteLine("331 password");
                            else if (command == "PASS") writer.WriteLine("230 signed in");
                            else if (command == "PWD") writer.WriteLine("257 \"/\"");
                            else if (command == "PORT")
                            {
                                string[] parts = argument.Split(',');
                                dataEndPoint = new IPEndPoint(IPAddress.Parse(string.Join(".", parts, 0, 4)), int.Parse(parts[4]) * 256 + int.Parse(parts[5]));
                                writer.WriteLine("200 port");
                            }
                            else if (command == "NLST")
                            {
                                writer.WriteLine("150 listing");
                                using (TcpClient data = new TcpClient())
                                {
                                    data.Connect(dataEndPoint);
                                    byte[] listing = Encoding.ASCII.GetBytes(string.Join("\r\n", _names) + "\r\n");
                                    data.GetStream().Write(listing, 0, listing.Length);
                                }
                                writer.WriteLine("226 done");
                            }
                            else if (command == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else writer.WriteLine("200 ok");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                _listener.Stop();
            }
        }
    }
}
