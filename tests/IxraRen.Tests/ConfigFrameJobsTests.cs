/*
 * Exercises a meter's configuration pages inside a WinForms form and checks what each page writes
 * into the configuration held by the controller singleton. Most tests add a meter with
 * IxraRenFolder.AddMeter, find a page among the plug-in's children, and show it in a Form. They
 * pump messages with Application.DoEvents so the load handlers run, then drive controls by name
 * and assert on Data. The compliance report tests build their own section, store it in Data before
 * the page is created, and raise the protected SelectionChangeCommitted and Validating handlers
 * through reflection. Validation message boxes are closed from a timer so the test keeps running.
 * Every test reads and writes one process-wide configuration, so the class sits in an xUnit
 * collection, whose tests xUnit does not run in parallel with each other.
 */
using System.Linq;
using System.Windows.Forms;
using CyvoVex;
using IxraRen.Frames;
using IxraRen.Frames.Config;
using JalnoDor;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// The energy, event, IO and comms pages of a meter added under the plug-in (item 3): each page opened in a form as
    /// the host shows it, edited through its controls, the result read from the controller's configuration. The meter
    /// is the shipped PROMETER 100 of 043's database (as in PanelMeterFrameTests); product code 12 (the configuration
    /// viewer) gives every supported page without a licence.
    /// </summary>
    [Collection("IxraRen controller")]
    public class ConfigFrameJobsTests
    {
        /// <summary>
        /// The one controller instance shared by the pages and the assertions, so a value a page
        /// writes is the value a test reads.
        /// </summary>
        private static ConfigurationController Controller
        {
            get { return VelriNex.GenricClass.Singleton<ConfigurationController>.Instance; }
        }

        /// <summary>
        /// Read again on each access, not cached, so an assertion sees whichever configuration
        /// object the controller holds at that moment, including a section a test has just
        /// assigned.
        /// </summary>
        private static Cfg_ConfigurationData Data
        {
            get { return Controller.FObjConfigurationData; }
        }

        /// <summary>Adds the meter and shows its page of type T in the form.</summary>
        private static T Open<T>(Form aForm) where T : CeweMCPlugIn
        {
            PanelMeterFrame panelMeterFrame = IxraRenFolder.AddMeter(12, "PROMETER 100");
            // The page is two levels down: the meter's single ConfigFrame, then its single child
            // of type T; Single throws if either level has none or several, failing the test
            // before any control is touched.
            T frame = panelMeterFrame.GetChildPlugIns().OfType<ConfigFrame>().Single().GetChildPlugIns().OfType<T>().Single();
            // What the host wires up for every plug-in page.
            frame.UpdateProgressStatus += code => { };
            frame.UpdateMeterStatusDetail += text => { };
            // Filling the form gives the page a real size before the form is shown.
            frame.Dock = DockStyle.Fill;
            aForm.Controls.Add(frame);
            // Show creates the window handles and starts loading; DoEvents then runs the queued
            // messages so the page's load work is done before the test reads or sets a control.
            aForm.Show();
            Application.DoEvents();
            return frame;
        }

        /// <summary>
        /// Searches all descendants by Name, not only direct children; Single demands exactly one
        /// match and the cast throws if the control is of another type.
        /// </summary>
        internal static TControl Find<TControl>(Control aFrame, string aName) where TControl : Control
        {
            return (TControl)aFrame.Controls.Find(aName, true).Single();
        }

        [Fact]
        public void EnergyChannelSelectionIsStored()
        {
            using (Form form = new Form())
            {
                EnergyDefintionFrame frame = Open<EnergyDefintionFrame>(form);
                ListView channels = Find<ListView>(frame, "lvEnergyChannel");
                EnergyRecord first = Data.FObjEnergyData.FObjListEnergyRecord[0];

                // Unchecking and then checking row 0 must change the first energy record at once,
                // with no button pressed, so the page writes the check state through on the check
                // event; testing both directions catches a handler that only sets or only clears.
                channels.Items[0].Checked = false;
                Assert.False(first.FIsSelected);
                channels.Items[0].Checked = true;
                Assert.True(first.FIsSelected);
            }
        }

        [Fact]
        public void StoredMDCChannelIsKeptOnLoad()
        {
            int stored = 0;
            // The callback receives the controller and seeds the energy section with MDC supported
            // and configured, so the page has a stored MDC channel to load.
            PanelMeterFrame panelMeterFrame = IxraRenFolder.AddMeter(12, "PROMETER 100", controller =>
            {
                Cfg_EnergyData energy = controller.FObjConfigurationData.FObjEnergyData;
                energy.FObjOptions.FIsMDCSupported = true;
                energy.FObjOptions.FIsMDCConfigured = true;
                // A limit range of 1 to 100 goes with the MDC settings.
                energy.FMDCLimitRange = new LimitRecord { FMin = 1, FMax = 100 };
                // Taking the code of snapshot parameter [1], not [0], means a value that merely
                // matches the first list entry would not pass.
                stored = controller.FObjConfigurationData.FObjEnergySnapData.FObjListParameters[1].FParameterCode;
                energy.FMDCEnergyChannelIndex = stored;
            });
            // The page is found as in Open, but the meter was added with the seeding callback, so
            // Open can't be used here.
            EnergyDefintionFrame frame = panelMeterFrame.GetChildPlugIns().OfType<ConfigFrame>().Single().GetChildPlugIns().OfType<EnergyDefintionFrame>().Single();
            frame.UpdateProgressStatus += code => { };
            frame.UpdateMeterStatusDetail += text => { };
            using (Form form = new Form())
            {
                form.Controls.Add(frame);
                form.Show();
                Application.DoEvents();

                // Both the stored index and the combo's selected item are checked: loading the
                // page must neither overwrite the stored channel nor show a different one; the
                // cast needs the combo's items to be Cfg_Parameters.
                Assert.Equal(stored, Data.FObjEnergyData.FMDCEnergyChannelIndex);
                Assert.Equal(stored, ((Cfg_Parameters)Find<ComboBox>(frame, "cmbbxMDcEnergy").SelectedItem).FParameterCode);
            }
        }

        [Fact]
        public void EventIsAddedOnlyWithAnOutput()
        {
            using (Form form = new Form())
            {
                EventEnableFrame frame = Open<EventEnableFrame>(form);
                ComboBox condition = Find<ComboBox>(frame, "cmbCondition");
                CheckBox logging = Find<CheckBox>(frame, "chkEvent");
                CheckBox led1 = Find<CheckBox>(frame, "chkLED1");
                Button add = Find<Button>(frame, "btnAdd");
                // Single picks the condition by its display name and fails if the list holds none
                // or several named so.
                condition.SelectedItem = condition.Items.Cast<Cfg_EventAlarms_Parameters>().Single(p => p.FParameterName == "Power failure");
                // The record count before the refused click, compared after it.
                int before = Data.FObjEventEnable.FObjListEventAlarmRecord.Count;

                // Neither logging, a digital output nor an LED: the event validator refuses the record.
                logging.Checked = false;
                led1.Checked = false;
                add.PerformClick();
                // The count is unchanged, so the refused click added nothing.
                Assert.Equal(before, Data.FObjEventEnable.FObjListEventAlarmRecord.Count);

                logging.Checked = true;
                add.PerformClick();
                // Single also fails if the second click left two records with this name.
                EventAlarmRecord added = Data.FObjEventEnable.FObjListEventAlarmRecord.Single(r => r.FEventAlarmName == "Power failure");
                Assert.True(added.FIsEventLogging);
                // LED1 stays off in the stored record because it was unchecked before the click.
                Assert.False(added.FLED1);
            }
        }

        [Fact]
        public void DelaySecondsStepByOneForAOneSecondIncrement()
        {
            using (Form form = new Form())
            {
                EventEnableFrame frame = Open<EventEnableFrame>(form);
                ComboBox condition = Find<ComboBox>(frame, "cmbCondition");
                // The occurrence time step is set before a condition is chosen, because choosing
                // the condition is what fills the seconds combo.
                Data.FObjEventEnable.FLimRecOccurrenceTime.FCurrentValue = 1;

                // Any condition that takes a delay will do; First picks the earliest in the list.
                condition.SelectedItem = condition.Items.Cast<Cfg_EventAlarms_Parameters>().First(p => p.FIsDelayApplicable > 0);

                // A one-second step across a minute gives 60 entries in the seconds combo.
                Assert.Equal(60, Find<ComboBox>(frame, "cmbOccurrenceSecDelay").Items.Count);
            }
        }

        [Fact]
        public void IODefinitionIsStoredForThePin()
        {
            using (Form form = new Form())
            {
                InputOutputFrame frame = Open<InputOutputFrame>(form);
                // The DLMS meter types 1 to 4 open with the IO configuration disabled (038).
                Find<CheckBox>(frame, "chkBxDisableIO").Checked = false;
                ComboBox function = Find<ComboBox>(frame, "CmbxFuncName");
                // The function is chosen by its text, so the combo's items must be strings.
                function.SelectedIndex = function.Items.IndexOf("Pulse output");
                // Nothing reaches the configuration until Update is clicked.
                Find<Button>(frame, "btnUpdate").PerformClick();

                // Exactly one output record must exist for pin 1 after the update.
                IOConfigurationRecord pin1 = Data.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Single(r => r.FPinNo == 1);
                Assert.Equal("Pulse output", pin1.FFunctionName);
                // The test never sets a sub-function, so "Energy pulse" is what the page chooses
                // by itself for a pulse output.
                Assert.Equal("Energy pulse", pin1.FSubFunctionName);
            }
        }

        [Fact]
        public void TimeSyncWithNoStoredIntervalStartsAtTheFirstInterval()
        {
            using (Form form = new Form())
            {
                GeneralCommsFrame frame = Open<GeneralCommsFrame>(form);
                // No is selected first and the interval cleared after that, so the switch to Yes
                // is a real change that runs the handler with no interval stored.
                Find<RadioButton>(frame, "rdbTimeSyncNo").Checked = true;
                Data.FObjGCommsData.FSyncInterval = null;

                Find<RadioButton>(frame, "rdbTimeSynYes").Checked = true;

                // 3600 is the expected first interval, written when Yes finds no stored interval.
                Assert.Equal(3600, Data.FObjGCommsData.FSyncInterval);
            }
        }

        [Fact]
        public void CommsRefusesABadSNTPAddress()
        {
            using (Form form = new Form())
            {
                GeneralCommsFrame frame = Open<GeneralCommsFrame>(form);
                TextBox address = Find<TextBox>(frame, "txtSNTPAddress");

                // The address is stored as the text changes, with no button pressed.
                address.Text = "192.168.10.20";
                Assert.Equal("192.168.10.20", Data.FObjGCommsData.FSNTPIPAddressPrimary);
                // 300 is outside the 0 to 255 range of an IPv4 octet: the stored address keeps the
                // last good value and the error label turns red.
                address.Text = "192.168.300.20";
                Assert.Equal("192.168.10.20", Data.FObjGCommsData.FSNTPIPAddressPrimary);
                Assert.Equal(System.Drawing.Color.Red, Find<Control>(frame, "FdgLblErrorMsg").ForeColor);
            }
        }

        /// <summary>
        /// The compliance report page shown in the form with its section as in
        /// CustomComplianceLimitsAreEditedApartFromTheFixedProfileAndKept (LV chosen, no custom limits), MV's harmonics
        /// at 4 % where LV's are at 5 %; aSetUp changes the section before the page loads.
        /// </summary>
        private static EN50160ReportFrame ShowComplianceReport(Form aForm, System.Action<Cfg_PowerQualityEN50160> aSetUp)
        {
            PanelMeterFrame panelMeterFrame = IxraRenFolder.AddMeter(12, "PROMETER 100");
            // Custom harmonic and supply lists start empty, and the flicker limit allows 0 to 10.
            Cfg_PowerQualityEN50160 report = new Cfg_PowerQualityEN50160
            {
                FObjSectionInfo = new StructSectionMaster(),
                FObjListReportType = new[] { "EN50160LV", "EN50160MV", "EN50160HV", "Custom" }.Select(n => new Cfg_Parameters { FParameterName = n }).ToList(),
                FObjReportWeekDay = new System.Collections.Generic.List<WeekDay> { new WeekDay { DayofWeek = "Monday", WeekDayCode = 1 } },
                FObjListHarmonicRecordCustom = new System.Collections.Generic.List<HarmonicVoltage>(),
                FObjListSupplyCharateristicsCustom = new System.Collections.Generic.List<SupplyCharateristics>(),
                FFlickerLimit = new LimitRecord { FMin = 0, FMax = 10 },
                PQReportEnable = 1,
            };
            // Entry 0 (LV) is chosen.
            report.FObjListReportType[0].FIsSelected = true;
            // Range(2, 24) gives harmonic orders 2 to 25; LV at 5 and MV at 4 let a test tell
            // which profile a copied value came from.
            report.FObjListHarmonicRecordLV = Enumerable.Range(2, 24).Select(o => new HarmonicVoltage { Harmonic_Order = o, Harmonic_Value = 5 }).ToList();
            report.FObjListHarmonicRecordMV = Enumerable.Range(2, 24).Select(o => new HarmonicVoltage { Harmonic_Order = o, Harmonic_Value = 4 }).ToList();
            // HV shares LV's list object rather than a copy.
            report.FObjListHarmonicRecordHV = report.FObjListHarmonicRecordLV;
            // Nine supply rows, F0 to F8, each with limits 1 and 2; row n on the page is index n-1
            // here.
            report.FObjListSupplyCharateristicsLV = Enumerable.Range(0, 9).Select(r => new SupplyCharateristics { AmplitudeType = "EN50160LV", Feature = "F" + r, LimitFirst = 1, LimitSecond = 2, MeasuringPeriod = 10, Acceptance = 95, MonitoringPeriod = "1 week" }).ToList();
            // MV and HV share this one list object.
            report.FObjListSupplyCharateristicsMV = report.FObjListSupplyCharateristicsLV;
            report.FObjListSupplyCharateristicsHV = report.FObjListSupplyCharateristicsLV;
            // aSetUp runs after the defaults, so it can override any of them.
            aSetUp(report);
            // Stored before the page is created and shown, so the page loads this section.
            Data.FObjEN50160 = report;
            // Built directly for the meter instead of found among its child pages.
            EN50160ReportFrame frame = new EN50160ReportFrame(panelMeterFrame);
            frame.UpdateProgressStatus += code => { };
            frame.UpdateMeterStatusDetail += text => { };
            aForm.Controls.Add(frame);
            aForm.Show();
            Application.DoEvents();
            return frame;
        }

        /// <summary>Raises the control's SelectionChangeCommitted (combo boxes) or Validating (text boxes), as a user's choice or leaving the box does; gives whether leaving was refused.</summary>
        private static bool Commit(Control aControl)
        {
            // Only the Validating branch passes these args, so for a combo box the result is
            // always false.
            System.ComponentModel.CancelEventArgs leaving = new System.ComponentModel.CancelEventArgs();
            if (aControl is ComboBox)
            {
                // The handler is protected, so reflection is needed to call it from outside the
                // control.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(aControl, new object[] { System.EventArgs.Empty });
            }
            else
            {
                typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(aControl, new object[] { leaving });
            }
            // Cancel set by a Validating handler means leaving the box was refused.
            return leaving.Cancel;
        }

        /// <summary>Custom limits stored for orders 2 to 10 at 3 %: kept as the page loads, and the orders added when the limit is raised come from the profile chosen last.</summary>
        [Fact]
        public void CustomHarmonicAmplitudesAreKeptAndRaisedFromTheLastProfile()
        {
            using (Form form = new Form())
            {
                EN50160ReportFrame frame = ShowComplianceReport(form, report =>
                {
                    // Custom (entry 3) is chosen instead of LV.
                    report.FObjListReportType[0].FIsSelected = false;
                    report.FObjListReportType[3].FIsSelected = true;
                    // Range(2, 9) gives orders 2 to 10, nine limits at 3 %.
                    report.FObjListHarmonicRecordCustom = Enumerable.Range(2, 9).Select(o => new HarmonicVoltage { Harmonic_Order = o, Harmonic_Value = 3 }).ToList();
                    report.FObjListSupplyCharateristicsCustom = report.FObjListSupplyCharateristicsLV.Select(SupplyCharateristics.Copy).ToList();
                });
                // All nine stored custom limits are still 3 after the page loads.
                Assert.Equal(Enumerable.Repeat(3f, 9), Data.FObjEN50160.FObjListHarmonicRecordCustom.Select(h => h.Harmonic_Value));

                ComboBox profile = Find<ComboBox>(frame, "cmbxReportType");
                // MV (index 1, harmonics at 4 %) and then Custom, so MV is the profile chosen
                // last.
                profile.SelectedIndex = 1;
                Commit(profile);
                profile.SelectedIndex = 3;
                Commit(profile);
                ComboBox limit = Find<ComboBox>(frame, "cmbHarmoniclimit");
                // A limit of 12 covers orders 2 to 12, eleven entries: the nine stored ones stay
                // 3, and orders 11 and 12 are added at MV's 4, not LV's 5.
                limit.SelectedItem = 12;
                Commit(limit);
                Assert.Equal(Enumerable.Repeat(3f, 9).Concat(new[] { 4f, 4f }), Data.FObjEN50160.FObjListHarmonicRecordCustom.Select(h => h.Harmonic_Value));
            }
        }

        /// <summary>The custom harmonic acceptance, 97.5 %, loaded where the culture writes a decimal comma.</summary>
        [Fact]
        public void CustomHarmonicAcceptanceIsKeptOnLoadUnderACommaCulture()
        {
            // The thread's culture is saved so it can be put back.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (Form form = new Form())
            {
                try
                {
                    // German formatting writes 97.5 as "97,5", so any parse of the page's text
                    // under this culture must give back the same value.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    ShowComplianceReport(form, report =>
                    {
                        report.FObjListReportType[0].FIsSelected = false;
                        report.FObjListReportType[3].FIsSelected = true;
                        report.FCustmAceptncHarmonicLimit = 97.5f;
                    });
                    // The value stored after loading must still equal 97.5.
                    Assert.Equal(97.5f, Data.FObjEN50160.FCustmAceptncHarmonicLimit);
                }
                finally
                {
                    // Restored in finally, even if an assertion fails, so the tests after this one
                    // see the original culture.
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        /// <summary>Custom, LV and custom again: a flicker limit above its maximum is refused with one message.</summary>
        [Fact]
        public void CustomLimitIsRefusedOnceAfterTheProfileIsSwitched()
        {
            int messages = 0;
            // A Windows Forms timer ticks on the UI thread; a modal message box keeps pumping
            // messages, so the tick runs while the box is open and can close it.
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += delegate
            {
                // A message box is picked out from the open forms by its type name.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box != null)
                {
                    messages++;
                    box.Close();
                }
            };
            using (Form form = new Form())
            {
                EN50160ReportFrame frame = ShowComplianceReport(form, report => { });
                ComboBox profile = Find<ComboBox>(frame, "cmbxReportType");
                // Custom, LV, then Custom again; each switch is committed as a user's choice.
                foreach (int index in new[] { 3, 0, 3 })
                {
                    profile.SelectedIndex = index;
                    Commit(profile);
                }
                TextBox flicker = Find<TextBox>(frame, "txtMaxFrequency_5");
                // 20 is above the flicker limit's maximum of 10.
                flicker.Text = "20";
                // The timer starts just before the commit, so only messages from this validation
                // are counted.
                closer.Start();
                try
                {
                    Commit(flicker);
                }
                finally
                {
                    // Stopped in finally so the timer doesn't keep running into later tests.
                    closer.Stop();
                }
                // Exactly one message: two switches to Custom must not make the refusal appear
                // twice.
                Assert.Equal(1, messages);
            }
        }

        /// <summary>Leaves the box through Commit, closing each message shown; gives whether leaving was refused.</summary>
        private static bool Leave(TextBox aBox)
        {
            // Closes message boxes like the counting timer above, without counting them, so a
            // refused value can't block the test.
            Timer closer = new Timer { Interval = 50 };
            closer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box != null)
                {
                    box.Close();
                }
            };
            closer.Start();
            try
            {
                return Commit(aBox);
            }
            finally
            {
                closer.Stop();
            }
        }

        /// <summary>LV chosen: row 8's max value left empty, then set above its maximum, is shown as 100 and kept as 100.</summary>
        [Fact]
        public void MainSignalingLimitIsKeptAsTheValueItIsResetTo()
        {
            using (Form form = new Form())
            {
                // The signalling limit allows 0 to 100, so 150 is above it and an empty box has no
                // value.
                EN50160ReportFrame frame = ShowComplianceReport(form, report => report.FMainSignalingLimit = new LimitRecord { FMin = 0, FMax = 100 });
                TextBox signaling = Find<TextBox>(frame, "txtMaxFrequency_8");
                foreach (string text in new[] { "", "150" })
                {
                    signaling.Text = text;
                    Leave(signaling);
                    // In both cases the box shows 100.
                    Assert.Equal("100", signaling.Text);
                    // Row 8 is custom index 7. The page must have filled the custom rows, because
                    // ShowComplianceReport leaves that list empty.
                    Assert.Equal(100f, Data.FObjEN50160.FObjListSupplyCharateristicsCustom[7].LimitSecond);
                }
            }
        }

        /// <summary>Custom chosen with no custom limits yet: the harmonic acceptance left as a lone dot or at 150 % is refused and 97.5 % kept; 90 % is taken.</summary>
        [Fact]
        public void HarmonicAcceptanceIsRefusedOrTakenWithoutTheCustomLimits()
        {
            using (Form form = new Form())
            {
                EN50160ReportFrame frame = ShowComplianceReport(form, report =>
                {
                    report.FObjListReportType[0].FIsSelected = false;
                    report.FObjListReportType[3].FIsSelected = true;
                    report.FCustmAceptncHarmonicLimit = 97.5f;
                });
                TextBox acceptance = Find<TextBox>(frame, "txtbxHarmonicsAcceptance");
                // A lone dot and 150 % are both refused.
                foreach (string text in new[] { ".", "150" })
                {
                    acceptance.Text = text;
                    // Leave returns true when leaving the box was refused.
                    Assert.True(Leave(acceptance));
                    // After each refusal the stored acceptance is still 97.5.
                    Assert.Equal(97.5f, Data.FObjEN50160.FCustmAceptncHarmonicLimit);
                }
                acceptance.Text = "90";
                // 90 is taken: leaving is allowed and the value is stored.
                Assert.False(Leave(acceptance));
                Assert.Equal(90f, Data.FObjEN50160.FCustmAceptncHarmonicLimit);
            }
        }

        [Fact]
        public void CustomComplianceLimitsAreEditedApartFromTheFixedProfileAndKept()
        {
            // The compliance report section as its providers give it (PROMETER 100 has none): LV chosen, no custom limits.
            PanelMeterFrame panelMeterFrame = IxraRenFolder.AddMeter(12, "PROMETER 100");
            // Built like ShowComplianceReport's section, except that MV's harmonics share LV's
            // list at 5 %.
            Cfg_PowerQualityEN50160 report = new Cfg_PowerQualityEN50160
            {
                FObjSectionInfo = new StructSectionMaster(),
                FObjListReportType = new[] { "EN50160LV", "EN50160MV", "EN50160HV", "Custom" }.Select(n => new Cfg_Parameters { FParameterName = n }).ToList(),
                FObjReportWeekDay = new System.Collections.Generic.List<WeekDay> { new WeekDay { DayofWeek = "Monday", WeekDayCode = 1 } },
                FObjListHarmonicRecordCustom = new System.Collections.Generic.List<HarmonicVoltage>(),
                FObjListSupplyCharateristicsCustom = new System.Collections.Generic.List<SupplyCharateristics>(),
                FFlickerLimit = new LimitRecord { FMin = 0, FMax = 10 },
                PQReportEnable = 1,
            };
            report.FObjListReportType[0].FIsSelected = true;
            report.FObjListHarmonicRecordLV = Enumerable.Range(2, 24).Select(o => new HarmonicVoltage { Harmonic_Order = o, Harmonic_Value = 5 }).ToList();
            report.FObjListHarmonicRecordMV = report.FObjListHarmonicRecordLV;
            report.FObjListHarmonicRecordHV = report.FObjListHarmonicRecordLV;
            report.FObjListSupplyCharateristicsLV = Enumerable.Range(0, 9).Select(r => new SupplyCharateristics { AmplitudeType = "EN50160LV", Feature = "F" + r, LimitFirst = 1, LimitSecond = 2, MeasuringPeriod = 10, Acceptance = 95, MonitoringPeriod = "1 week" }).ToList();
            report.FObjListSupplyCharateristicsMV = report.FObjListSupplyCharateristicsLV;
            report.FObjListSupplyCharateristicsHV = report.FObjListSupplyCharateristicsLV;
            Data.FObjEN50160 = report;
            // Data holds the section before the page is built, so the page loads it.
            EN50160ReportFrame frame = new EN50160ReportFrame(panelMeterFrame);
            frame.UpdateProgressStatus += code => { };
            frame.UpdateMeterStatusDetail += text => { };
            using (Form form = new Form())
            {
                form.Controls.Add(frame);
                form.Show();
                Application.DoEvents();
                ComboBox profile = Find<ComboBox>(frame, "cmbxReportType");
                // The protected commit handler is looked up once and reused for every profile
                // switch.
                System.Reflection.MethodInfo commit = typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                // Custom, and its flicker limit (row 5) set to 0.9.
                profile.SelectedIndex = 3;
                commit.Invoke(profile, new object[] { System.EventArgs.Empty });
                TextBox flicker = Find<TextBox>(frame, "txtMaxFrequency_5");
                // Row 5's max box is supply index 4; Validating is raised as if the user had left
                // the box.
                flicker.Text = "0.9";
                typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(flicker, new object[] { new System.ComponentModel.CancelEventArgs() });
                // LV's own row keeps its 2, so the custom edit does not write into the fixed
                // profile.
                Assert.Equal(2f, report.FObjListSupplyCharateristicsLV[4].LimitSecond);

                // LV again, then custom: the custom limit is still there.
                profile.SelectedIndex = 0;
                commit.Invoke(profile, new object[] { System.EventArgs.Empty });
                profile.SelectedIndex = 3;
                commit.Invoke(profile, new object[] { System.EventArgs.Empty });
                // After the switch to LV and back, the custom row still holds 0.9. The assertion
                // reads the local report, so it needs Data.FObjEN50160 to still be this same
                // object.
                Assert.Equal(0.9f, report.FObjListSupplyCharateristicsCustom[4].LimitSecond);
            }
        }
    }
}
