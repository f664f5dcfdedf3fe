/*
 * Tests the reading and action frames added under the selector product, with a meter whose
 * connection settings point at a loopback TcpListener. A background thread accepts and closes
 * every connection to that listener and counts them in _connections. A refusal that comes after
 * the port check, but before any meter traffic, therefore leaves the count at 1. xUnit makes a new
 * instance of the class for each test, so each test gets its own listener and a count that starts
 * at 0, and Dispose stops that listener. ClickForStatus drives buttons whose handlers show modal
 * dialogs, reading the result with a polling timer. The nested FtpServer serves listings and files
 * for the diagnostics and firmware tests. The recustomization test answers on its own fixed port.
 */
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
        /// <summary>
        /// Port 0 lets the system pick a free port; AddMeter reads it back from LocalEndpoint.
        /// </summary>
        private readonly TcpListener _meterPort = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Incremented with Interlocked on the accept thread; tests read it after the operation
        /// under test has returned.
        /// </summary>
        private int _connections;

        public ReadingAndActionFrameTests()
        {
            _meterPort.Start();
            // A background thread, so it does not keep the test process alive. A SocketException
            // from the accept, as when Dispose stops the listener, ends the loop.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Each connection is closed at once, so no meter traffic can follow, and
                        // is counted after the close.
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

        /// <summary>
        /// Read from the singleton on each access, so it is the same controller the frames use.
        /// </summary>
        private static ConfigurationController Controller
        {
            get { return VelriNex.GenricClass.Singleton<ConfigurationController>.Instance; }
        }

        /// <summary>
        /// The meter panel as MainFrame adds it once the general settings dialog has connected (or, offline, set it up), under
        /// the selector product or the product code the host's no-argument start gives (12).
        /// </summary>
        private PanelMeterFrame AddMeter(int aBaseProductCode = (int)EvreRia.MasterList.ProdCode.SelectorMiniSEM, bool aOffline = false)
        {
            // The callback runs before the panel is built. It sets online or offline mode and
            // turns off the password level check on connection. It also sets the meter type that
            // selects this meter's frames and points the TCP/IP settings at this instance's
            // listener.
            return IxraRenFolder.AddMeter(aBaseProductCode, "PROQ 100", controller =>
            {
                controller.IsOfflineMode = aOffline;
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
            // Single fails unless the parent has exactly one child of that type.
            T child = aParent.GetChildPlugIns().OfType<T>().Single();
            // Empty handlers take the place of the host's, so status updates raised during an
            // operation have subscribers.
            child.UpdateMeterStatusDetail += delegate { };
            child.UpdateProgressStatus += delegate { };
            return child;
        }

        /// <summary>
        /// Searches the frame's whole control tree by control Name; Single fails if the name
        /// matches no control or several.
        /// </summary>
        private static T Find<T>(Control aFrame, string aName) where T : Control
        {
            return (T)aFrame.Controls.Find(aName, true).Single();
        }

        /// <summary>
        /// Clicks the button, answers Yes to a question it asks, and returns the status line of the result dialog the
        /// click shows (once its OK is enabled), closing it.
        /// </summary>
        private static string ClickForStatus(Control aFrame, string aButton)
        {
            // Stays null if no finished result dialog is seen before the click returns.
            string status = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            closer.Interval = 50;
            // The timer ticks on the UI thread only while a message loop runs, that is while the
            // click's modal dialogs are open. Each tick answers a visible question with Yes. Once
            // a status dialog has its OK enabled, the tick reads the message and closes that
            // dialog, which lets the click return.
            closer.Tick += delegate
            {
                // Matched by type name; setting DialogResult on a modal form closes it with that
                // result.
                Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (question != null)
                {
                    question.DialogResult = DialogResult.Yes;
                }
                // An enabled OK button marks the operation as finished and the status message as
                // final.
                ConnectionStatusForm dialog = Application.OpenForms.OfType<ConnectionStatusForm>().FirstOrDefault(f => f.Visible && f.FButtonOK.Enabled);
                if (dialog != null)
                {
                    closer.Stop();
                    status = Find<Label>(dialog, "lblStatusMessage").Text;
                    dialog.Close();
                }
            };
            closer.Start();
            // OnClick is called directly because PerformClick does nothing unless the button can
            // be selected, and the frames here are mostly not shown on a form.
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Find<Button>(aFrame, aButton), new object[] { EventArgs.Empty });
            // Stopped again in case no status dialog was ever seen, so no tick fires after the
            // method returns.
            closer.Stop();
            return status;
        }

        /// <summary>
        /// A register of interface class 3 with the given OBIS code, value text, scaler and unit,
        /// typed as double-long-unsigned.
        /// </summary>
        private static RegisterData Register(string aObis, string aValue, sbyte aScaler, string aUnit)
        {
            return new RegisterData(Utility.ConvertStrToOBISCode(aObis), 3, aValue, aUnit, aScaler, null, DLMSClassConstants.DT_DOUBLE_LONG_UNSIGNED);
        }

        /// <summary>
        /// Interprets an instantaneous profile of two energy registers and checks the values the
        /// energy frame lists. 1234567 Wh with scaler 0 is expected as 1234.57, that is 1234567 /
        /// 1000 with two decimals. 25 Wh with scaler 5 is 2500000 Wh, expected as 2500.00.
        /// </summary>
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
            // The interpreted profile is stored on the controller, where the frame reads it when
            // it is shown.
            Controller.FObjDLMSReadingData.Interpret_AssignProfileParameters(profile, Controller.FObjConfigurationData.FObjMasterConfig,
                (int)DLMS_GlobalDeclaration.Session.Instantaneous, 1, 0);

            // The frame is shown only after the profile is interpreted, so it lists these values
            // as it loads.
            using (Form host = new Form())
            {
                host.Controls.Add(frame);
                host.Show();
                Application.DoEvents();
                ListView energies = Find<ListView>(frame, "lvEnergyParameters");
                // The expected text is formatted in the current culture, as the frame formats it,
                // so the decimal separator matches.
                Assert.Equal((1234.57).ToString("#0.00"), energies.Items[0].SubItems[1].Text);
                Assert.Equal((2500).ToString("#0.00"), energies.Items[1].SubItems[1].Text);
            }
        }

        /// <summary>
        /// With a consumer password level the time set must be refused for insufficient access. The
        /// single connection shows that only the port check reached the meter.
        /// </summary>
        [Fact]
        public void TimeSetBelowTheNeededAccessLevelIsRefusedBeforeTheMeterIsWritten()
        {
            TimeSetFrame frame = Child<TimeSetFrame>(Child<ActionFrame>(AddMeter()));
            // Turned on after AddMeter, whose callback turned it off, so that the frame checks the
            // level.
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
            // A different meter type is set, and the first port's stored address is emptied so the
            // final assertion can show that nothing was written to it.
            Controller.FObjConfigurationData.FObjMasterConfig.DLMSMeterType = MeterTypes.SM110_D3_3P;
            Controller.FObjDLMSEthernetConfig.dlmsEth0.IPAddress = string.Empty;

            // Setting the text validates at once, with no click; the status must show what
            // ValidateIPAddress returns for the octet 300.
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
            // The server lists two names; GetFileList must return only the first of them.
            using (FtpServer server = new FtpServer("diag_20240101.log", "system.log"))
            {
                Assert.Equal("diag_20240101.log", frame.GetFileList("127.0.0.1:" + server.Port, "placeholder", "secret"));
                // The credentials must be sent as given, followed by the listing command, in this
                // order.
                Assert.Equal(new[] { "USER placeholder", "PASS secret", "NLST" }, server.Received().Where(c => c.StartsWith("USER") || c.StartsWith("PASS") || c.StartsWith("NLST")));
            }
        }

        /// <summary>
        /// An FtpServer with no files answers RETR with 550; Download must then return
        /// COMMS_NOT_ESTABLISHED after it has sent RETR.
        /// </summary>
        [Fact]
        public void DiagnosticsLogTheMeterCannotGiveIsNotReportedAsDownloaded()
        {
            // The frame makes CommonApplicationData\My Entity\Config View\Diagnostics for the log: removed again here.
            string entity = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "My Entity");
            // The Diagnostics folder if the parent folder exists, otherwise the parent folder
            // itself. Requiring it not to exist yet means the final delete removes only what this
            // test made.
            string ours = Directory.Exists(entity) ? Path.Combine(entity, "Config View", "Diagnostics") : entity;
            Assert.False(Directory.Exists(ours));
            FTPDiagnosticsLogFrame frame = Child<FTPDiagnosticsLogFrame>(Child<ActionFrame>(AddMeter()));
            using (FtpServer server = new FtpServer())
            {
                Assert.Equal(Enumerations.EntityResultCode.COMMS_NOT_ESTABLISHED, typeof(FTPDiagnosticsLogFrame).GetMethod("Download", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(frame, new object[] { "diag_20240101.log", "127.0.0.1:" + server.Port, "placeholder", "secret" }));
                Assert.Contains(server.Received(), c => c.StartsWith("RETR"));
            }
            // Recursive delete of the folder the frame made for the log.
            Directory.Delete(ours, true);
        }

        [Fact]
        public void FirmwarePackageOfALowerRevisionThanTheMetersIsRefusedBeforeUpload()
        {
            // The frame extracts the package in CommonApplicationData\My Entity\Config View\Firmware (Mono: /usr/share): what
            // this test makes there is removed again.
            string entity = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "My Entity");
            // Chosen the same way as in the diagnostics test, so the cleanup removes only what
            // this test made.
            string ours = Directory.Exists(entity) ? Path.Combine(entity, "Config View", "Firmware") : entity;
            Assert.False(Directory.Exists(ours));
            // Product code 12 and offline mode.
            FirmwareUpgrdeFrame frame = Child<FirmwareUpgrdeFrame>(Child<ActionFrame>(AddMeter(12, true)));
            // A unique name in the temporary folder, so that runs do not collide.
            string package = Path.Combine(Path.GetTempPath(), "ProQ100_FW_1.2.2.0-" + Guid.NewGuid().ToString("N") + ".zip");
            // A password-protected zip with two entries, Packages and Packages.stamps, each giving
            // version 1.2.2.0.
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(package)) { Password = "<zip-password>" })
            {
                foreach (string[] entry in new[] { new[] { "Packages", "Package: proqsystemdependency\nVersion: 1.2.2.0\n" }, new[] { "Packages.stamps", "1.2.2.0\n" } })
                {
                    zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(entry[0]));
                    byte[] text = Encoding.ASCII.GetBytes(entry[1]);
                    zip.Write(text, 0, text.Length);
                }
            }
            using (FtpServer meter = new FtpServer())
            using (Form host = new Form())
            {
                // Served for RETR or SIZE of "version" or "/version", since the server drops a
                // leading slash.
                meter.Files["version"] = "proqsystemdependency-1.2.3.4\r\n";
                host.Controls.Add(frame);
                host.Show();
                Application.DoEvents();
                // What Browse keeps of the chosen package; the meter's FTP server on its own port.
                typeof(FirmwareUpgrdeFrame).GetField("strBrowseFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, package);
                // Host and port, so the frame reaches this server's port rather than the usual FTP
                // port.
                Find<TextBox>(frame, "txtIPAddress").Text = "127.0.0.1:" + meter.Port;

                Assert.Equal(StatusMessageDescription.GetStatusMessages((int)ConstantDeclaration.StatusMessages.FAIL_FirmwareUpgrade_RevisionLower),
                    ClickForStatus(frame, "btnUploadFirmwareFile"));
                // Either form of the path counts as the version file having been read.
                Assert.Contains(meter.Received(), c => c == "RETR version" || c == "RETR /version");
                // No STOR means the refusal came before any upload.
                Assert.DoesNotContain(meter.Received(), c => c.StartsWith("STOR"));
            }
            File.Delete(package);
            Directory.Delete(ours, true);
        }

        [Fact]
        public void RecustomizationTimeSetSendsTheClockOffsetFromTheMetersClockSeconds()
        {
            // Product code 12, offline, with the meter's address typed into the frame.
            MeterRecustomizationFrame frame = Child<MeterRecustomizationFrame>(Child<ActionFrame>(AddMeter(12, true)));
            Find<TextBox>(frame, "txtIPAddress").Text = "127.0.0.1";
            // The meter's time port: the handshake's echoes, then its clock (seconds since 1988, bytes 1 to 4, with
            // bytes 5 and 6 set) and the acknowledgement of the offset it is sent.
            TcpListener meter = new TcpListener(IPAddress.Loopback, 33333);
            meter.Start();
            int expected = 0;
            // Receives the 9-byte command the frame sends after the clock reply.
            byte[] sent = new byte[9];
            Thread serve = new Thread(() =>
            {
                using (TcpClient client = meter.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    byte[] request = new byte[100];
                    // Four exchanges in turn: the server reads a request, then writes the matching
                    // reply, which is one byte, one byte, 11 zero bytes and one byte.
                    foreach (byte[] reply in new[] { new byte[] { 0xFF }, new byte[] { 0xFF }, new byte[11], new byte[] { 0xC1 } })
                    {
                        stream.Read(request, 0, 100);
                        stream.Write(reply, 0, reply.Length);
                    }
                    stream.Read(request, 0, 100);
                    // The clock the meter reports has the low 16 bits of the current second count
                    // cleared, so the offset the frame should send is those low bits. For example,
                    // now = 0x12345678 gives clock 0x12340000 and expected 0x5678, which is 22136.
                    uint now = (uint)(DateTime.UtcNow - new DateTime(1988, 1, 1)).TotalSeconds;
                    uint clock = now & 0xFFFF0000;
                    expected = (int)(now - clock);
                    // Byte 0 is fixed, bytes 1 to 4 hold the clock low byte first, bytes 5 and 6
                    // are set, and byte 7 starts at 0.
                    byte[] time = { 0x88, (byte)clock, (byte)(clock >> 8), (byte)(clock >> 16), (byte)(clock >> 24), 0x12, 0x34, 0 };
                    // Byte 7 becomes the XOR of bytes 0 to 6.
                    for (int i = 0; i < 7; i++)
                        time[7] ^= time[i];
                    stream.Write(time, 0, 8);
                    stream.Read(sent, 0, 9);
                    // Answers the offset command with a single byte.
                    stream.WriteByte(0xFC);
                }
            }) { IsBackground = true };
            serve.Start();
            try
            {
                // The private time set method must return SUCCESS. Join then makes sure the server
                // thread has finished writing sent and expected before they are checked.
                Assert.Equal(ConstantDeclaration.SUCCESS, typeof(MeterRecustomizationFrame).GetMethod("PerformPactTimeSet", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(frame, null));
                serve.Join();
            }
            finally
            {
                // Stopping in finally frees the fixed port even when the call fails.
                meter.Stop();
            }
            Assert.Equal(0xF9, sent[0]);
            // BitConverter reads bytes 1 to 4 as the offset. Up to two more seconds are allowed,
            // for the time between the server taking now and the frame working out the offset.
            Assert.InRange(BitConverter.ToInt32(sent, 1), expected, expected + 2);
        }

        /// <summary>
        /// An FTP server on 127.0.0.1: signs in anyone, lists its names (NLST) over an active data connection (PORT), as
        /// the diagnostics frame asks for, and gives its files' sizes and contents (SIZE, RETR) over a passive one (PASV).
        /// </summary>
        private sealed class FtpServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; Port reads it back.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// The names NLST lists, one per line.
            /// </summary>
            private readonly string[] _names;
            /// <summary>
            /// Every command line as received, added under a lock because each session runs on its
            /// own thread while tests call Received.
            /// </summary>
            private readonly System.Collections.Generic.List<string> _commands = new System.Collections.Generic.List<string>();

            /// <summary>
            /// File name to content for SIZE and RETR, keyed without a leading slash; tests fill it
            /// in after construction.
            /// </summary>
            public readonly System.Collections.Generic.Dictionary<string, string> Files = new System.Collections.Generic.Dictionary<string, string>();

            public FtpServer(params string[] aNames)
            {
                _names = aNames;
                _listener.Start();
                // Accepting starts at once, on a background thread, so Port can be given to the
                // frame right away.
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
                    // A copy taken under the lock, so callers can enumerate it while sessions keep
                    // adding.
                    return _commands.ToArray();
                }
            }

            /// <summary>
            /// Each connection gets its own session thread. A SocketException from the accept, as
            /// when Dispose stops the listener, ends the loop.
            /// </summary>
            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = _listener.AcceptTcpClient();
                        new Thread(() => Session(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                }
            }

            /// <summary>
            /// Greets with 220, then reads command lines until the client closes or sends QUIT.
            /// Each line is logged as received, then answered. Commands this server does not handle
            /// get "200 ok". Any exception ends only this session.
            /// </summary>
            private void Session(TcpClient aClient)
            {
                try
                {
                    using (TcpClient client = aClient)
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        IPEndPoint dataEndPoint = null;
                        TcpListener passive = null;
                        writer.WriteLine("220 ready");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lock (_commands)
                            {
                                _commands.Add(line);
                            }
                            // The first word, upper-cased; the argument is what follows the first
                            // space. For example "RETR /version" gives RETR and "/version", looked
                            // up as "version".
                            string command = line.Split(' ')[0].ToUpperInvariant();
                            // The length check gives commands without an argument, such as PWD, an
                            // empty argument instead of a substring past the end.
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
                            else if (command == "PASV")
                            {
                                // A new listener on a free port for each PASV. The reply gives the
                                // port as its high and low bytes, so 1025 is sent as 4,1.
                                passive = new TcpListener(IPAddress.Loopback, 0);
                                passive.Start();
                                int port = ((IPEndPoint)passive.LocalEndpoint).Port;
                                writer.WriteLine("227 passive (127,0,0,1," + port / 256 + "," + port % 256 + ")");
                            }
                            else if ((command == "SIZE" || command == "RETR") && !Files.ContainsKey(argument.TrimStart('/')))
                            {
                                writer.WriteLine("550 no such file");
                            }
                            else if (command == "SIZE")
                            {
                                // The length in characters, which equals the byte count because
                                // the content is sent as ASCII.
                                writer.WriteLine("213 " + Files[argument.TrimStart('/')].Length);
                            }
                            else if (command == "RETR")
                            {
                                writer.WriteLine("150 sending");
                                // Accepts one data connection on the listener of the last PASV, so
                                // RETR needs a PASV first. Closing the data connection marks the
                                // end of the file, and that listener is stopped before 226.
                                using (TcpClient data = passive.AcceptTcpClient())
                                {
                                    byte[] file = Encoding.ASCII.GetBytes(Files[argument.TrimStart('/')]);
                                    data.GetStream().Write(file, 0, file.Length);
                                }
                                passive.Stop();
                                writer.WriteLine("226 done");
                            }
                            else if (command == "NLST")
                            {
                                writer.WriteLine("150 listing");
                                using (TcpClient data = new TcpClient())
                                {
                                    // The listing goes out over a connection to the address from
                                    // the last PORT, so NLST needs a PORT first.
                                    data.Connect(dataEndPoint);
                                    // The names joined with CRLF, with a CRLF after the last one;
                                    // with no names only a CRLF is sent.
                                    byte[] listing = Encoding.ASCII.GetBytes(string.Join("\r\n", _names) + "\r\n");
                                    data.GetStream().Write(listing, 0, listing.Length);
                                }
                                writer.WriteLine("226 done");
                            }
                            else if (command == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                // Leaving the loop lets the using blocks close the control
                                // connection.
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
                // Stops accepting new sessions; the Serve thread ends on the resulting
                // SocketException.
                _listener.Stop();
            }
        }
    }
}
