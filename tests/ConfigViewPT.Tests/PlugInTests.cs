/*
 * Tests a Windows Forms transducer-configuration plug-in end to end: each test builds a MainFrame
 * hung on a throwaway TreeView node, then saves, reopens, tampers with or connects a configuration
 * and checks model values and message-box captions. Private handlers and fields are reached by
 * reflection through Invoke and Field, so renaming them in the plug-in breaks these tests at run
 * time rather than at compile time. CloseDialogs closes modal dialogs from a WinForms timer and
 * records their captions, which is how a test asserts which errors appeared. Dispose tears down
 * every MainFrame and temporary file the instance tracked, and resets the singleton command-line
 * arguments that Save sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigViewPT;
using ConfigViewPT.Components;
using ConfigViewPT.Forms;
using ConfigViewPT.Frames;
using ObteVan;
using PTransducer;
using VelriNex.GenricClass;
using Xunit;

namespace ConfigViewPT.Tests
{
    /// <summary>
    /// xUnit creates one instance per test and calls Dispose after it, so the two lists below only
    /// hold what a single test created.
    /// </summary>
    public class PlugInTests : IDisposable
    {
        /// <summary>
        /// Both the XML path and its PDF sibling are added here before anything is written, so a
        /// test that fails mid-save still has its files cleaned up.
        /// </summary>
        private readonly List<string> files = new List<string>();
        private readonly List<MainFrame> mainFrames = new List<MainFrame>();

        /// <summary>
        /// The singleton outlives this instance. Both fields Save sets are put back here as well,
        /// covering a test that throws between Save setting them and Save resetting them.
        /// </summary>
        public void Dispose()
        {
            mainFrames.ForEach(mainFrame => mainFrame.Dispose());
            LibraryCommandLineArguments arguments = Singleton<LibraryCommandLineArguments>.Instance;
            arguments.FISPATLaunchCorrectly = false;
            arguments.FPATSaveTariffFileName = null;
            // Only paths that were actually created are deleted; an early failure may leave the
            // PDF or the XML unwritten.
            files.Where(File.Exists).ToList().ForEach(File.Delete);
        }

        [Fact]
        public void SavedConfigurationOpensBackWithItsValues()
        {
            MainFrame mainFrame = NewMainFrame();
            TransducerFrame saved = new TransducerFrame(1, mainFrame);
            saved.Transducer.ItemCode = "PT3-6-4-3-1-2-F";
            saved.Transducer.InputOutputConfig.PrimaryCurrent = 200;
            saved.Transducer.InputOutputConfig.ResponseTime = 10;
            // Index 3 is the fourth analogue output, so its value can only come back if the
            // reopened item code gives four outputs, as asserted below.
            saved.Transducer.InputOutputConfig.AnalogueOutput[3].InputMaxValue = 150;

            string file = Save(mainFrame, saved);
            // The save writes a PDF with the same base name next to the XML.
            Assert.True(File.Exists(Path.ChangeExtension(file, ".pdf")));

            TransducerFrame opened = new TransducerFrame(1, mainFrame);
            List<string> captions = CloseDialogs(() => Open(mainFrame, opened, file));

            // An empty caption list means the open showed no message box at all.
            Assert.Empty(captions);
            // The item code comes back without its dashes: "PT3-6-4-3-1-2-F" is reopened as
            // "PT364312F".
            Assert.Equal("PT364312F", opened.Transducer.ItemCode);
            Assert.Equal(Enum_NoOfOutput.Four, opened.Transducer.GeneralConfig.NrOfOutput);
            Assert.Equal(200, opened.Transducer.InputOutputConfig.PrimaryCurrent);
            Assert.Equal(10, opened.Transducer.InputOutputConfig.ResponseTime);
            Assert.Equal(150, opened.Transducer.InputOutputConfig.AnalogueOutput[3].InputMaxValue);
        }

        [Fact]
        public void ChangedConfigurationFileIsRefused()
        {
            MainFrame mainFrame = NewMainFrame();
            TransducerFrame saved = new TransducerFrame(1, mainFrame);
            saved.Transducer.InputOutputConfig.ResponseTime = 10;
            string file = Save(mainFrame, saved);
            // Only the element text changes; the check string saved with the file still describes
            // the value 10, so the open must detect the mismatch.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<ResponseTime>10<", "<ResponseTime>20<"));

            TransducerFrame opened = new TransducerFrame(1, mainFrame);
            List<string> captions = CloseDialogs(() => Open(mainFrame, opened, file));

            Assert.Equal(new[] { "Configuration file error" }, captions);
            // 5 is what the freshly built frame holds, so nothing from the refused file reached
            // the model.
            Assert.Equal(5, opened.Transducer.InputOutputConfig.ResponseTime);
        }

        [Fact]
        public void ConfigurationFileWithoutItsCheckStringIsReported()
        {
            MainFrame mainFrame = NewMainFrame();
            string file = Save(mainFrame, new TransducerFrame(1, mainFrame));
            // The whole CheckString attribute is removed, leaving a file with nothing to verify
            // against.
            File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), " CheckString=\"[^\"]*\"", ""));

            BackgroundWorker worker = Field<BackgroundWorker>(mainFrame, "openConfigurationBgw");
            List<string> captions = CloseDialogs(() =>
            {
                // The real BackgroundWorker runs here rather than calling DoWork directly as Open
                // does, so whatever its completion handler shows on this thread is captured too.
                // The argument list has the same four items in the same order Open passes.
                worker.RunWorkerAsync(new List<object> { file, new TransducerFrame(1, mainFrame), CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture });
                // DoEvents pumps this thread's messages, letting RunWorkerCompleted and the
                // CloseDialogs timer run. The loop ends once the worker is idle and no modal form
                // is open.
                while (worker.IsBusy || Application.OpenForms.Cast<Form>().Any(f => f.Modal))
                    Application.DoEvents();
            });

            Assert.Equal(new[] { "Configuration file error" }, captions);
        }

        [Fact]
        public void OutputRangesAreScaledAndGetTheirBreakPoints()
        {
            // The returned frame is unused; the call only prepares the plug-in as the host would
            // before a ConfigFrame is built.
            NewMainFrame();
            Transducer transducer = ElevenKvTransducer();
            // SetOutput puts both break points at the range middles, here (0 MW, 0 mA), so this
            // output is a straight line from -1.905 MW/-20 mA to 1.905 MW/20 mA.
            SetOutput(transducer.InputOutputConfig.AnalogueOutput[0], Enum_Measurand.ActivePower, Enum_LineParameter.System, -1.905, 1.905, -20, 20);
            SetOutput(transducer.InputOutputConfig.AnalogueOutput[1], Enum_Measurand.Current, Enum_LineParameter.PN_L1, 0, 100, 4, 20);

            ConfigFrame frame = new ConfigFrame(transducer);

            // Active power 11 kV x 100 A x sqrt(3) = 1.905 MW is shown in MW; the line goes on 10 % over the end.
            OutputFrame power = Field<OutputFrame>(frame, "outputFrame1");
            Assert.Equal("MW", Field<Label>(power, "lblUnit").Text);
            List<PointF> points = Field<BreakPointGraph>(power, "breakPointGraph").Points;
            Assert.Equal(2, points.Count);
            Assert.Equal(new PointF(-1.905f, -20), points[0]);
            // The 10 % over-range end is 1.905 × 1.1 = 2.0955 MW and 20 × 1.1 = 22 mA, compared
            // within a small tolerance because PointF holds floats.
            Assert.InRange(points[1].X, 2.0954f, 2.0956f);
            Assert.InRange(points[1].Y, 21.999f, 22.001f);

            // A new primary current gives the current output its new range; the break point is its middle.
            Field<Evnevio.Components.Common.FloatTextBox>(frame, "txtPrimaryCurrent").Value = 400;
            AnalogueOutputs current = new AnalogueOutputs();
            // SetIOConfigObject copies the frame's current settings into an empty AnalogueOutputs,
            // which is how the test reads the ranges the new primary current produced.
            Field<OutputFrame>(frame, "outputFrame2").SetIOConfigObject(current);
            // 0..400 A maps to 4..20 mA, and the break point (200 A, 12 mA) is the middle of both
            // ranges.
            Assert.Equal(new double[] { 0, 400, 4, 20, 200, 12 },
                new[] { current.InputMinValue, current.InputMaxValue, current.OutputMinValue, current.OutputMaxValue, current.InputBreakpoint, current.OutputBreakpoint });

            // The active power follows the current too: 11 kV x 400 A x sqrt(3) = 7.621 MW.
            AnalogueOutputs activePower = new AnalogueOutputs();
            power.SetIOConfigObject(activePower);
            // 11 × 400 × √3 = 7621.0 kW, so the range is ±7.621 MW; exact double equality means
            // the value is rounded to three decimals.
            Assert.Equal(new double[] { -7.621, 7.621 }, new[] { activePower.InputMinValue, activePower.InputMaxValue });
        }

        [Fact]
        public void ABreakPointAddsNoUnderRangeWhereTheOutputHasNone()
        {
            NewMainFrame();
            Transducer transducer = ElevenKvTransducer();
            AnalogueOutputs power = transducer.InputOutputConfig.AnalogueOutput[0];
            SetOutput(power, Enum_Measurand.ActivePower, Enum_LineParameter.System, -1.905, 1.905, -20, 20);
            // The input break point stays at the middle, 0 MW, while the output break point moves
            // to 5 mA, so the line bends at (0, 5).
            power.OutputBreakpoint = 5;

            // Active power gets only the over-range extension, so the line starts at the lower end.
            ReadingControl reading = new ReadingControl();
            reading.ShowGraph(transducer, power);
            List<PointF> points = Field<BreakPointGraph>(reading, "breakPointGraph").Points;
            // Three points: the lower end with no under-range extension, the break point, and the
            // upper end.
            Assert.Equal(3, points.Count);
            Assert.Equal(new PointF(-1.905f, -20), points[0]);
            Assert.Equal(new PointF(0, 5), points[1]);

            // The configuration page draws the same line.
            ConfigFrame frame = new ConfigFrame(transducer);
            // Checks that the configuration frame also starts at the lower end and adds no
            // under-range point.
            points = Field<BreakPointGraph>(Field<OutputFrame>(frame, "outputFrame1"), "breakPointGraph").Points;
            Assert.Equal(new PointF(-1.905f, -20), points[0]);
        }

        [Fact]
        public void ConnectingWithoutATransducerShowsTheCommunicationError()
        {
            TransducerFrame frame = new TransducerFrame(1, NewMainFrame());
            ConnectForm form = new ConnectForm(frame);
            // A port name that cannot exist, so opening the serial port fails.
            form.Controls["portCbo"].Text = "/dev/ttyS-no-such-port";

            // Because Invoke takes params, null and EventArgs.Empty become the handler's sender
            // and e.
            List<string> captions = CloseDialogs(() => Invoke(form, "connectBtn_Click", null, EventArgs.Empty));

            Assert.Equal(new[] { "Communication error" }, captions);
            Assert.False(frame.Transducer.IsConnected);
            // DialogResult.None means the failed connect leaves the form open instead of closing
            // it.
            Assert.Equal(DialogResult.None, form.DialogResult);
        }

        /// <summary>
        /// The plug-in as the host loads it: a node of the host's tree, in the host's language.
        /// </summary>
        private MainFrame NewMainFrame()
        {
            MainFrame mainFrame = new MainFrame();
            TreeView treeView = new TreeView();
            // The frame and its node point at each other, through treeNode on the frame and Tag on
            // the node, and the node is selected.
            mainFrame.treeNode = treeView.Nodes.Add(mainFrame.Caption);
            mainFrame.treeNode.Tag = mainFrame;
            treeView.SelectedNode = mainFrame.treeNode;
            mainFrame.SetLanguage(new CultureInfo("en-GB"));
            // Tracked so Dispose releases the frame after the test.
            mainFrames.Add(mainFrame);
            return mainFrame;
        }

        /// <summary>
        /// Saves as the plug-in does when the host was started to save a configuration file:
        /// the XML with its check string, and the PDF of it beside.
        /// </summary>
        private string Save(MainFrame mainFrame, TransducerFrame frame)
        {
            // A GUID name keeps each save in the shared temp folder from colliding with any other
            // test's files.
            string file = Path.Combine(Path.GetTempPath(), "pt-config-" + Guid.NewGuid().ToString("N") + ".xml");
            files.Add(file);
            files.Add(Path.ChangeExtension(file, ".pdf"));
            LibraryCommandLineArguments arguments = Singleton<LibraryCommandLineArguments>.Instance;
            // These two singleton fields are what put the plug-in into save-to-file mode; the file
            // name chooses where it writes.
            arguments.FISPATLaunchCorrectly = true;
            arguments.FPATSaveTariffFileName = file;
            // The save ends the program with Application.Exit; the host window stays open, as one with unsaved work would.
            FormClosingEventHandler stayOpen = (sender, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
            List<string> captions;
            using (Form host = new Form())
            {
                host.FormClosing += stayOpen;
                // The host form has to be open so that the exit raised by the save has a window to
                // try to close.
                host.Show();
                captions = CloseDialogs(() => mainFrame.saveTransducerConfig(new ToolStripMenuItem { Name = "Context", Tag = frame }, EventArgs.Empty));
                // The handler is detached before the using block disposes the form, so the
                // disposal is not blocked.
                host.FormClosing -= stayOpen;
            }
            // Reset straight after the save, before the assertion, so a later Open in the same
            // test does not run in save mode.
            arguments.FISPATLaunchCorrectly = false;
            // A successful save shows exactly one message box, with an empty caption; any other
            // dialog fails the test.
            Assert.Equal(new[] { "" }, captions);
            return file;
        }

        // A three-element transducer on 11 kV / 110 V and 100 A.
        private static Transducer ElevenKvTransducer()
        {
            Transducer transducer = new Transducer();
            transducer.ItemCode = "PT3-6-2-3-1-2-F";
            transducer.InputOutputConfig.PrimaryVoltage = 11;
            transducer.InputOutputConfig.SecondaryVoltage = 110;
            transducer.InputOutputConfig.PrimaryCurrent = 100;
            // Measuring method, wiring and the combined value are set together so the three stay
            // consistent with one another.
            transducer.InputOutputConfig.MeasuringMethod = Enum_MeasuringMethod.ThreeElement;
            transducer.InputOutputConfig.Wiring = Enum_Wiring.AsymmetricY;
            transducer.InputOutputConfig.MeasuringMethodWithWiring = Enum_MeasuringMethodWithWiring.ThreeElementAsymmetricY;
            return transducer;
        }

        private static void SetOutput(AnalogueOutputs output, Enum_Measurand measurand, Enum_LineParameter lineParameter,
            double inputMin, double inputMax, double outputMin, double outputMax)
        {
            output.OutputMeasurand = measurand;
            output.LineParameter = lineParameter;
            output.InputMinValue = inputMin;
            output.InputMaxValue = inputMax;
            output.OutputMinValue = outputMin;
            output.OutputMaxValue = outputMax;
            // Break points at the middle of each range keep the line straight; for -20..20 mA the
            // output break point is 0.
            output.InputBreakpoint = (inputMin + inputMax) / 2;
            output.OutputBreakpoint = (outputMin + outputMax) / 2;
        }

        /// <summary>
        /// Runs the plug-in's open-configuration work on this thread, as its background worker runs it.
        /// </summary>
        private static void Open(MainFrame mainFrame, TransducerFrame frame, string file)
        {
            List<object> arguments = new List<object> { file, frame, CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture };
            // The DoWorkEventArgs wraps the argument list as its Argument, the same way
            // RunWorkerAsync passes it to the handler.
            Invoke(mainFrame, "openConfigurationBgw_DoWork", null, new DoWorkEventArgs(arguments));
        }

        private static void Invoke(object target, string method, params object[] arguments)
        {
            // Only non-public instance methods are searched. A wrong name gives null from
            // GetMethod, so the call fails with a NullReferenceException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        private static T Field<T>(object target, string name)
        {
            // Only non-public instance fields are searched; a wrong name fails as in Invoke, and a
            // wrong T fails at the cast.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Runs the action and closes every message box it opens, returning their captions.
        /// </summary>
        private static List<string> CloseDialogs(Action action)
        {
            List<string> captions = new List<string>();
            // A WinForms timer ticks on this thread, and only while its messages are pumped:
            // inside a modal dialog's own loop, or during the DoEvents calls of the caller.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The modal forms are copied into a list first, because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                // The action runs synchronously; captions holds whatever was closed up to the
                // moment it returns.
                action();
            }
            return captions;
        }
    }
}
