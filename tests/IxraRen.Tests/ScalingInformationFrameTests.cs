/*
 * Tests the scaling page of the configuration viewer through its private controls and private
 * event handlers, which the tests reach by reflection. Each test opens the page on a real, shown
 * form, changes controls or calls a handler, and then checks either the controls or the data held
 * on the shared ConfigurationController singleton. Every test reads that one singleton, so the
 * class joins a named xUnit collection, which keeps its tests from running in parallel with others
 * in that collection. Tests that switch the thread culture put it back in finally. Where a graph
 * window or message box may open, a WinForms timer looks for it and closes it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyvoVex;
using IxraRen.Frames;
using IxraRen.Frames.Config;
using JalnoDor;
using VelriNex.ConfigurationData;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// The scaling page of a PROMETER 100 of 043's database, added under the configuration viewer's product code (12),
    /// which needs no licence, and shown on a form with the host's status handlers so that it loads as in the host.
    /// The meter is taken without energy register options: their roll-over note is not what these tests are about.
    /// </summary>
    [Collection("IxraRen controller")]
    public class ScalingInformationFrameTests
    {
        /// <summary>
        /// Not cached, so each access returns whatever the singleton holds at that moment,
        /// including after a ProQ test has cleared it.
        /// </summary>
        private static ConfigurationController Controller
        {
            get { return VelriNex.GenricClass.Singleton<ConfigurationController>.Instance; }
        }

        /// <summary>
        /// The caller owns the returned host form and must close it. Single throws if the plug-in
        /// tree holds no ConfigFrame or ScalingInformationFrame, or more than one.
        /// </summary>
        private static ScalingInformationFrame OpenScalingFrame(out Form aHost)
        {
            // The lambda is handed the controller and turns off energy-register support on it.
            PanelMeterFrame panelMeterFrame = IxraRenFolder.AddMeter(12, "PROMETER 100",
                controller => controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported = false);
            CeweMCPlugIn configFrame = panelMeterFrame.GetChildPlugIns().OfType<ConfigFrame>().Single();
            ScalingInformationFrame frame = configFrame.GetChildPlugIns().OfType<ScalingInformationFrame>().Single();
            // Both status events get handlers that do nothing, so the page's progress and status
            // notifications have a listener, as they would in the host.
            frame.UpdateProgressStatus += aResultCode => { };
            frame.UpdateMeterStatusDetail += aDescription => { };
            aHost = new Form();
            aHost.Controls.Add(frame);
            // The page is shown on a real form, and DoEvents then handles pending window messages
            // before any control is touched.
            aHost.Show();
            Application.DoEvents();
            return frame;
        }

        private static T Field<T>(object aObject, string aName)
        {
            // GetField returns null for a misspelt name, so a wrong name fails here with a
            // NullReferenceException, and a wrong T fails with an InvalidCastException.
            return (T)typeof(ScalingInformationFrame).GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aObject);
        }

        private static object Call(object aObject, string aName, params object[] aArguments)
        {
            // Invoke wraps any exception from the handler in a TargetInvocationException, which is
            // enough to fail a test. It returns null for void methods.
            return typeof(ScalingInformationFrame).GetMethod(aName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aObject, aArguments);
        }

        [Fact]
        public void PrimaryAndSecondaryCurrentWithTheMaxPercentageGiveTheMaxCurrent()
        {
            Form host;
            ScalingInformationFrame frame = OpenScalingFrame(out host);
            try
            {
                // The max-current percentage is set first, so that validating the secondary
                // current can work out the max current from it.
                Field<ComboBox>(frame, "cmbxMaxCurrent").Text = "120";
                TextBox primary = Field<TextBox>(frame, "txtValbCS_PI"), secondary = Field<TextBox>(frame, "txtValbCS_SI");
                primary.Text = "200";
                // Setting Text does not raise Validating, which WinForms raises only on a focus
                // change, so the handler is called directly after each value.
                Call(frame, "txtValbCS_PI_Validating", primary, new CancelEventArgs());
                secondary.Text = "5";
                Call(frame, "txtValbCS_SI_Validating", secondary, new CancelEventArgs());

                CommissioningParameter commissioning = Controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter;
                Assert.Equal(200d, commissioning.CurrentPrimary);
                Assert.Equal(5f, commissioning.CurrentSecondary);
                // The basic current is taken to be the secondary current, 5 A.
                Assert.Equal(5f, commissioning.Currentbasic);
                // 120 % of 5 A.
                Assert.Equal(6f, commissioning.CurrentMax);
                // The label shows the 6 A max current with no decimals.
                Assert.Equal("6 A", Field<Label>(frame, "lblMaxCurrent").Text);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void NewLinearAdjustmentGivesTheNetPhaseAndAppliesToAllPhases()
        {
            Form host;
            ScalingInformationFrame frame = OpenScalingFrame(out host);
            try
            {
                // Both boxes are ticked before any value is set, so every later change goes
                // through the new-linear, all-phases path.
                Field<CheckBox>(frame, "chkNewLinearAdjustment").Checked = true;
                Field<CheckBox>(frame, "chkbxApplyCTCorrToAll").Checked = true;
                // Setting Value raises ValueChanged, so the page's own handlers run without a
                // reflected call.
                Field<NumericUpDown>(frame, "numupdownCTRatio1").Value = 0.5m;
                Field<NumericUpDown>(frame, "numupdownCTPhase1").Value = 1.25m;
                Field<NumericUpDown>(frame, "numupdownVTPhase1").Value = 0.5m;

                LinearAdjustmentOptions linear = Controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions;
                // The expected text is formatted under the current culture, so it matches
                // whichever decimal separator the culture uses. Here 1.25 - 0.5 = 0.75.
                Assert.Equal(0.75m.ToString("0.##"), Field<TextBox>(frame, "txtNewNetAdjus1").Text);
                // Net phase = CT phase - VT phase; the CT values went to all three phases.
                Assert.Equal(new[] { 0.75, 1.25, 1.25 }, new[] { linear.FVTCT1LinearPhaseAdjust, linear.FVTCT2LinearPhaseAdjust, linear.FVTCT3LinearPhaseAdjust });
                // Only the phase-1 ratio was set, yet all three phases hold 0.5.
                Assert.Equal(new[] { 0.5, 0.5, 0.5 }, new[] { linear.FCT1LinearRatioAdjust, linear.FCT2LinearRatioAdjust, linear.FCT3LinearRatioAdjust });
            }
            finally
            {
                host.Close();
            }
        }

        /// <summary>Values read from the meter shown beside the configured ones: the configured primary voltage stays.</summary>
        [Fact]
        public void ReadValuesShownBesideTheConfiguredPrimaryVoltage()
        {
            Form host;
            ScalingInformationFrame frame = OpenScalingFrame(out host);
            try
            {
                // The read parameters and the configured parameters are given different voltages,
                // so the test can tell which box shows which.
                Controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimary = 11000;
                Controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = 6600;
                // SetUpValues refills the page's controls from the controller.
                Call(frame, "SetUpValues", false);

                // The read 11000 goes to its own box, and the configured 6600 stays in the
                // editable box.
                Assert.Equal("11000", Field<TextBox>(frame, "txtPrimaryVoltage").Text);
                Assert.Equal("6600", Field<TextBox>(frame, "txtValbCS_PV").Text);
            }
            finally
            {
                host.Close();
            }
        }

        /// <summary>
        /// A value typed with a decimal point where the culture writes a decimal comma: the page's numbers are read and
        /// written with the point (the meter's open voltage range allows decimals).
        /// </summary>
        [Fact]
        public void PrimaryVoltageWithAPointIsCutToTwoDecimalsUnderACommaCulture()
        {
            Form host;
            ScalingInformationFrame frame = OpenScalingFrame(out host);
            // The culture is captured before the change and restored in finally, so later tests on
            // this thread run under the original culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                TextBox primary = Field<TextBox>(frame, "txtValbCS_PV");
                primary.Text = "123.456";
                // The Leave handler is called directly, as with Validating above. The value
                // 123.456 becomes 123.45, so the extra digits are cut; rounding would have given
                // 123.46.
                Call(frame, "txtValbCS_PV_Leave", primary, EventArgs.Empty);
                Assert.Equal("123.45", primary.Text);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                host.Close();
            }
        }

        /// <summary>Five load points drawn, one ratio left as a lone point: no fit is drawn and the section is not marked configured.</summary>
        [Fact]
        public void NonLinearPointsThatCannotBeReadAreNotDrawnNorConfigured()
        {
            bool drawn = false;
            // The timer ticks only while window messages are being handled, and it records whether
            // a graph window appeared before closing it.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += delegate
            {
                Form graph = Application.OpenForms.OfType<frmScalingInfoGraphDraw>().FirstOrDefault();
                if (graph != null)
                {
                    drawn = true;
                    graph.Close();
                }
            };
            Form host;
            ScalingInformationFrame frame = OpenScalingFrame(out host);
            try
            {
                // The flag is cleared first, so the false assertion at the end shows that the
                // click did not set it.
                Controller.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = false;
                DataGridView grid = Field<DataGridView>(frame, "dgvNewNonLinear");
                foreach (string load in new[] { "10", "20", "50", "100", "120" })
                {
                    // Each row holds the load, a second cell left empty, then a ratio and phase
                    // pair for each of the three phases.
                    grid.Rows.Add(load, null, "0.1", "1", "0.1", "1", "0.1", "1");
                }
                // The phase-1 ratio of the 50 % row becomes ".", which cannot be read as a number.
                grid.Rows[2].Cells[2].Value = ".";
                closer.Start();
                // The click handler is called with a null sender.
                Call(frame, "gtnDrawNLinNew_Click", null, EventArgs.Empty);

                Assert.False(drawn);
                Assert.False(Controller.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FIsConfigured);
            }
            finally
            {
                closer.Stop();
                host.Close();
            }
        }

        /// <summary>Five load points with ratios typed with a point where the culture writes a decimal comma, drawn: the ratios are kept as typed.</summary>
        [Fact]
        public void NonLinearRatiosWithAPointAreKeptUnderACommaCulture()
        {
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += delegate
            {
                Form graph = Application.OpenForms.OfType<frmScalingInfoGraphDraw>().FirstOrDefault();
                if (graph != null)
                {
                    graph.Close();
                }
            };
            Form host;
            ScalingInformationFrame frame = OpenScalingFrame(out host);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The culture is switched only after the page has opened, so only the grid values
                // are read under de-DE.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                DataGridView grid = Field<DataGridView>(frame, "dgvNewNonLinear");
                foreach (string load in new[] { "10", "20", "50", "100", "120" })
                {
                    // If "0.5" were parsed under de-DE, the point would count as a group separator
                    // and give 5. A result of 0.5 therefore shows the value was read with the
                    // point.
                    grid.Rows.Add(load, null, "0.5", "1", "0.5", "1", "0.5", "1");
                }
                closer.Start();
                Call(frame, "gtnDrawNLinNew_Click", null, EventArgs.Empty);

                // One stored load point per grid row, five in all, each with a phase-1 ratio of
                // 0.5.
                Assert.Equal(Enumerable.Repeat(0.5, 5), Controller.FObjConfigurationData.FObjScalingInfo.FUInputNonLinearLoadPoints.Select(p => p.FRatioPhase1));
            }
            finally
            {
                closer.Stop();
                Thread.CurrentThread.CurrentCulture = culture;
                host.Close();
            }
        }

        /// <summary>The ProQ 100 added offline through the general settings dialog, its scaling page shown as the host shows it.</summary>
        private static ScalingInformationFrame OpenProQScalingFrame(Form aHost)
        {
            SaveAndLoadConfigurationTests.Dialog("ProQ 100", null);
            BaseListboxFrame.BaseProductCode = 12;
            MainFrame mainFrame = new MainFrame();
            mainFrame.Caption = "ProQ 100";
            // Single throws unless exactly one ConfigFrame and one ScalingInformationFrame are
            // found under the new PanelMeterFrame. The caller owns aHost.
            ScalingInformationFrame frame = new PanelMeterFrame(mainFrame).GetChildPlugIns().OfType<ConfigFrame>().Single().GetChildPlugIns().OfType<ScalingInformationFrame>().Single();
            frame.UpdateProgressStatus += aResultCode => { };
            frame.UpdateMeterStatusDetail += aDescription => { };
            aHost.Controls.Add(frame);
            aHost.Show();
            Application.DoEvents();
            return frame;
        }

        [Fact]
        public void ProQSecondaryCurrentWithAPointIsStoredAsTypedUnderACommaCulture()
        {
            // The culture is captured before the page opens, because finally restores it whether
            // or not the switch below was reached.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            using (Form host = new Form())
            {
                try
                {
                    ScalingInformationFrame frame = OpenProQScalingFrame(host);
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    // CT/PT correction unticked: no entered correction data to clear, so no confirmation.
                    Field<CheckBox>(frame, "chkCTPT").Checked = false;
                    // The primary current and the max current are filled before the secondary
                    // current is validated, so the handler has the values it reads alongside it.
                    Field<TextBox>(frame, "txtPCProq").Text = "100";
                    Field<ComboBox>(frame, "cmbxMaxCurrentProq").Text = "200";
                    TextBox secondary = Field<TextBox>(frame, "txtSCProq");
                    secondary.Text = "1.5";
                    // The handler is called directly, because setting Text raises no Validating
                    // event.
                    Call(frame, "txtSCProq_Validating", secondary, new CancelEventArgs());

                    CommissioningParameter commissioning = Controller.FObjConfigurationData.FObjScalingInfo.FObjOptions.FCommissioningParameter;
                    // The stored value is 1.5 rather than 15, so the point was read as a decimal
                    // point.
                    Assert.Equal(1.5f, commissioning.CurrentSecondaryProq);
                    Assert.Equal(1.5f, commissioning.CurrentbasicProq);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    // A property read cannot stand alone as a C# statement, so the value of
                    // ClearInstance is assigned to an unused local and the read happens for its
                    // effect on the singleton.
                    ConfigurationController cleared = VelriNex.GenricClass.Singleton<ConfigurationController>.ClearInstance;
                }
            }
        }

        /// <summary>Leaving the max current box as it was, with CT/PT correction ticked, asks for no confirmation.</summary>
        [Fact]
        public void ProQMaxCurrentLeftUnchangedAsksNoConfirmation()
        {
            bool asked = false;
            // The timer closes any message box that opens during the reflected call and records
            // that one appeared.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += delegate
            {
                // Message boxes are matched by the word MessageBox in their form's type name.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box != null)
                {
                    asked = true;
                    box.Close();
                }
            };
            using (Form host = new Form())
            {
                try
                {
                    ScalingInformationFrame frame = OpenProQScalingFrame(host);
                    closer.Start();
                    // The handler is called with the combo box text as the page loaded it, so
                    // nothing has changed.
                    Call(frame, "cmbxMaxCurrentProq_Validating", Field<ComboBox>(frame, "cmbxMaxCurrentProq"), new CancelEventArgs());
                    Assert.False(asked);
                }
                finally
                {
                    closer.Stop();
                    ConfigurationController cleared = VelriNex.GenricClass.Singleton<ConfigurationController>.ClearInstance;
                }
            }
        }

        [Fact]
        public void ProQSecondaryCurrentBoxClickedWhileEmptyDoesNotThrow()
        {
            using (Form host = new Form())
            {
                try
                {
                    ScalingInformationFrame frame = OpenProQScalingFrame(host);
                    Field<CheckBox>(frame, "chkCTPT").Checked = false;
                    TextBox secondary = Field<TextBox>(frame, "txtSCProq");
                    secondary.Text = "";
                    // The test passes if the reflected call throws nothing. Call would surface any
                    // exception from the handler.
                    Call(frame, "txtSCProq_Click", secondary, EventArgs.Empty);
                }
                finally
                {
                    ConfigurationController cleared = VelriNex.GenricClass.Singleton<ConfigurationController>.ClearInstance;
                }
            }
        }

        /// <summary>
        /// Load points on y = a·ln(x) + b for the six columns (ratio and phase of three phases): the frame's fit through
        /// the spreadsheet gives back each a and b, also where the label is written with a decimal comma.
        /// </summary>
        [Theory]
        [InlineData("en-GB")]
        [InlineData("de-DE")]
        public void TrendLineOfKnownPointsGivesTheirLogCoefficients(string aCulture)
        {
            // The twelve numbers are (a, b) pairs, one pair per value column: column 1 has a = 2
            // and b = 1, column 2 has a = -0.5 and b = 0.25, and so on.
            double[] expected = { 2, 1, -0.5, 0.25, 0.125, -3, 1.5, 0, -0.75, 2.5, 0.01, -0.02 };
            double[] loads = { 0.0325, 0.13, 0.52, 2.08, 8.33 };
            // Column 0 holds the load, and columns 1 to 6 hold the six values worked out from it.
            double[,] points = new double[loads.Length, 7];
            for (int row = 0; row < loads.Length; row++)
            {
                points[row, 0] = loads[row];
                for (int column = 0; column < 6; column++)
                {
                    // For example, row 0 of column 1 is 2 · ln(0.0325) + 1 ≈ 2 · (-3.4265) + 1 ≈
                    // -5.853.
                    points[row, column + 1] = expected[2 * column] * Math.Log(loads[row]) + expected[2 * column + 1];
                }
            }

            Form host;
            ScalingInformationFrame frame = OpenScalingFrame(out host);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(aCulture);
                // The points are written straight into the private NonLinearData field, so the
                // grid plays no part in this test.
                typeof(ScalingInformationFrame).GetField("NonLinearData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, points);
                double[] trend = (double[])Call(frame, "GetTrendLineEquationValues");

                Assert.Equal(expected.Length, trend.Length);
                for (int i = 0; i < expected.Length; i++)
                {
                    // Each coefficient must match to nine decimal places.
                    Assert.Equal(expected[i], trend[i], 9);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                host.Close();
            }
        }
    }
}
