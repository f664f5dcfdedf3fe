/*
 * Drives the ProQ 100 configuration pages the way a user would. In each test the shared settings
 * dialog sets up a controller, Open shows one page of it, the test changes that page's controls,
 * and then it checks the values that reach the controller's configuration data. Round-trip tests
 * save the controller to a uniquely named TAR in the fixture folder and build a fresh controller
 * by loading that file through the dialog again. The last test connects over TCP/IP to a scripted
 * DLMS responder on the loopback interface and checks that Apply sent a set-request. Every test
 * works on one shared controller singleton, which Dispose clears afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvoVex;
using IxraRen.Frames;
using IxraRen.Frames.Config;
using JalnoDor;
using Xunit;
using static IxraRen.Tests.ConfigFrameJobsTests;

namespace IxraRen.Tests
{
    /// <summary>
    /// The ProQ 100 added offline through the general settings dialog (as SaveAndLoadConfigurationTests adds it), a page of
    /// it opened as the host opens it, edited through its controls, saved as a TAR and loaded back through the dialog.
    /// </summary>
    [Collection("IxraRen controller")]
    public class ProQFramesTests : IDisposable
    {
        /// <summary>
        /// Folder that receives the saved TAR files, handed in through the constructor by xUnit for
        /// the "IxraRen controller" collection, whose tests run one at a time.
        /// </summary>
        private readonly IxraRenFolder _folder;

        public ProQFramesTests(IxraRenFolder aFolder)
        {
            _folder = aFolder;
        }

        public void Dispose()
        {
            // Reads ClearInstance on the controller singleton after every test, so the next test's
            // dialog does not start from this test's controller; the local only takes the
            // property's value.
            ConfigurationController cleared = VelriNex.GenricClass.Singleton<ConfigurationController>.ClearInstance;
        }

        /// <summary>The page of type T of the meter the dialog set up, shown in a form with the host's handlers.</summary>
        private static T Open<T>(Form aForm) where T : BaseConfigFrame
        {
            // The configuration viewer's product code gives every supported page without a licence.
            BaseListboxFrame.BaseProductCode = 12;
            MainFrame mainFrame = new MainFrame();
            mainFrame.Caption = "ProQ 100";
            // Single at both levels throws unless the panel has exactly one ConfigFrame and that
            // frame has exactly one page of type T, so a missing or duplicated page fails the test
            // here.
            T frame = new PanelMeterFrame(mainFrame).GetChildPlugIns().OfType<ConfigFrame>().Single().GetChildPlugIns().OfType<T>().Single();
            // Empty handlers give the page subscribers for the status events it raises, as under
            // the host.
            frame.UpdateProgressStatus += code => { };
            frame.UpdateMeterStatusDetail += text => { };
            frame.Dock = DockStyle.Fill;
            aForm.Controls.Add(frame);
            // Showing the form and pumping pending messages lets the page load and fill its
            // controls from the controller before the test edits them.
            aForm.Show();
            Application.DoEvents();
            return frame;
        }

        private string Save(ConfigurationController aController)
        {
            // A new GUID in the name keeps each save in its own file in the shared fixture folder;
            // Saved returns the path that the reload uses.
            return SaveAndLoadConfigurationTests.Saved(aController, Path.Combine(_folder.Folder, "ProQ100-" + Guid.NewGuid().ToString("N") + ".TAR"));
        }

        [Fact]
        public void CommsBaudRateOfChannelBIsSavedAndLoaded()
        {
            // A null file gives a controller set up offline with defaults; the round-trip tests
            // later pass a saved TAR here instead.
            ConfigurationController controller = SaveAndLoadConfigurationTests.Dialog("ProQ 100", null);
            using (Form form = new Form())
            {
                GeneralCommsFrame frame = Open<GeneralCommsFrame>(form);
                ComboBox baudRate = Find<ComboBox>(frame, "CmbxBdRtChnB");
                // Setting SelectedItem from code does not raise SelectionChangeCommitted, which
                // WinForms raises only for user picks, so the handler that stores the baud rate is
                // reached through the protected method below.
                baudRate.SelectedItem = "19200";
                // What a pick in the list raises.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(baudRate, new object[] { EventArgs.Empty });
            }
            // Checked after the form is disposed, so the value must already sit in the
            // controller's comms data and not only in the control.
            Assert.Equal("19200", controller.FObjConfigurationData.FObjGCommsData.FBaudRateChnB);

            string file = Save(controller);
            // The reload goes through a fresh dialog call with the saved file, so the value must
            // survive the TAR format and not just the in-memory object.
            Assert.Equal("19200", SaveAndLoadConfigurationTests.Dialog("ProQ 100", file).FObjConfigurationData.FObjGCommsData.FBaudRateChnB);
        }

        [Fact]
        public void PastedTextInTheMeterConstantIsNotStored()
        {
            ConfigurationController controller = SaveAndLoadConfigurationTests.Dialog("ProQ 100", null);
            using (Form form = new Form())
            {
                MetrologicalLEDFrame frame = Open<MetrologicalLEDFrame>(form);
                // Captured before the edit, so the assertion compares against whatever default the
                // dialog set up.
                float constant = controller.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ;

                // Assigning Text directly, as a paste does, skips any keystroke filtering; the
                // page must leave the stored float unchanged for non-numeric text.
                Find<TextBox>(frame, "txtMeterConstValue").Text = "abc";

                Assert.Equal(constant, controller.FObjConfigurationData.FObjMetrologicalLED.PulseconstantFlashProQ);
            }
        }

        [Fact]
        public void DirectConnectionNominalPowerUsesMaximumCurrent()
        {
            ConfigurationController controller = SaveAndLoadConfigurationTests.Dialog("ProQ 100", null);
            using (Form form = new Form())
            {
                MetrologicalLEDFrame frame = Open<MetrologicalLEDFrame>(form);
                // FReadCommissioningParameter holds the values as read from the meter; the method
                // under test derives the flashing values into FCommissioningParameter.
                VelriNex.ConfigurationData.CommissioningParameter read = controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter;
                // Read from a directly connected meter: 230/230 V, 5/5 A, Imax 6 A.
                read.MeterWireType = "HV (3P4W)";
                read.VoltagePrimaryProq = read.VoltageSecondaryProq = 230;
                read.CurrentPrimaryProq = read.CurrentSecondaryProq = 5;
                read.CurrentMaxProq = 6;
                // Constant type pinned to 0, so the result does not depend on the default the
                // dialog left.
                controller.FObjConfigurationData.FObjMetrologicalLED.MeterConstantTypeProQ = 0;

                frame.GetCommisioningdataforFlashing();

                // Expected 1.732050808 × 230 × 6 ≈ 2390.230 to three decimals; using the 5 A
                // current instead would give about 1991.858, so the assertion tells the two
                // currents apart.
                Assert.Equal(1.732050808 * 230 * 6, controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.NominalPowerProQ, 3);
            }
        }

        [Fact]
        public void DstPeriodStartingAtMidnightIsSavedAndLoaded()
        {
            ConfigurationController controller = SaveAndLoadConfigurationTests.Dialog("ProQ 100", null);
            using (Form form = new Form())
            {
                DSTDatesFrame frame = Open<DSTDatesFrame>(form);
                // Clearing the disable box first lets the date and time controls take part in the
                // period that Add builds.
                Find<CheckBox>(frame, "chkBxDisableDST").Checked = false;
                Find<DateTimePicker>(frame, "dTPDSTStartDate").Value = new DateTime(2031, 3, 30);
                Find<DateTimePicker>(frame, "dTPDSTEndDate").Value = new DateTime(2031, 10, 26);
                // Start hour 00 is the midnight edge the test checks; the end is set to 01:00, so
                // the loaded start must carry hour 0 and the end hour 1.
                Find<ComboBox>(frame, "CmbxStartTimeHour").SelectedItem = "00";
                Find<ComboBox>(frame, "CmbxStartTimeMins").SelectedItem = "00";
                Find<ComboBox>(frame, "CmbxEndTimeHour").SelectedItem = "01";
                Find<ComboBox>(frame, "CmbxEndTimeMins").SelectedItem = "00";
                // Add appends the period to the controller's DST list; the form is then disposed
                // before the save.
                Find<Button>(frame, "btnAdd").PerformClick();
            }

            string file = Save(controller);
            // Single fails if the save and reload dropped or duplicated the period.
            VelriNex.ConfigurationData.DSTDateRecord period = SaveAndLoadConfigurationTests.Dialog("ProQ 100", file).FObjConfigurationData.FObjDSTDates.FObjListDSTDateRecord.Single();
            Assert.Equal(new DateTime(2031, 3, 30, 0, 0, 0), period.FDSTStartDate);
            Assert.Equal(new DateTime(2031, 10, 26, 1, 0, 0), period.FDSTEndDate);
        }

        /// <summary>
        /// The ProQ added on line through the dialog (TCP/IP to the DLMS meter stand-in with ProQ100.txt) and its comms
        /// page's Apply clicked, each status dialog closed once done.
        /// </summary>
        [Fact]
        public void CommsApplyWritesToTheMeter()
        {
            // The script file is looked up next to the responder's assembly; the port it listens
            // on is read back from meter.Port.
            using (DLMSMeter.MeterResponder meter = DLMSMeter.Program.Start(Path.Combine(Path.GetDirectoryName(typeof(DLMSMeter.Program).Assembly.Location), "ProQ100.txt"), 0))
            {
                // A WinForms timer ticks on the UI thread, so it still fires while connect and
                // Apply sit in a modal status dialog's message loop; it closes a dialog only once
                // its OK button is enabled, after the operation ends.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += delegate
                {
                    IxraRen.Forms.ConnectionStatusForm dialog = Application.OpenForms.OfType<IxraRen.Forms.ConnectionStatusForm>().FirstOrDefault(f => f.Visible && f.FButtonOK.Enabled);
                    if (dialog != null)
                    {
                        dialog.Close();
                    }
                };
                closer.Start();
                BaseListboxFrame.BaseProductCode = 2;
                using (IxraRen.Forms.GeneralSettingForm settings = new IxraRen.Forms.GeneralSettingForm(new System.Collections.Generic.List<string> { "ProQ 100" }))
                {
                    settings.Show();
                    Application.DoEvents();
                    // Index 1 of the connection list, together with the address and port below,
                    // points the dialog at the responder.
                    Find<ComboBox>(settings, "cmbxConnectUsing").SelectedIndex = 1;
                    Find<TextBox>(settings, "txtIpAddress").Text = "127.0.0.1";
                    Find<TextBox>(settings, "txtPortNumber").Text = meter.Port.ToString();
                    Find<Button>(settings, "BtnOK").PerformClick();
                    // The test requires status code 0 from the connect before it opens the comms
                    // page on the connected controller.
                    Assert.Equal(0, settings.FStatusCode);
                }
                using (Form form = new Form())
                {
                    GeneralCommsFrame frame = Open<GeneralCommsFrame>(form);
                    // OnClick is invoked directly because Button.PerformClick only clicks a button
                    // that can be selected; this runs the Apply handler regardless.
                    typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<Button>(frame, "applyBtn"), new object[] { EventArgs.Empty });
                }
                // Stopped before the assertion, so no later tick closes windows.
                closer.Stop();
                // A set-request (tag 0xC1) reached the meter; a refused Apply shows the pre-check failure and sends none.
                Assert.Contains(meter.Requests, r => r[0] == 0xC1);
            }
        }
    }
}
