/*
 * Exercises the holiday, DST, billing, tariff, load survey, data communication, summator and
 * button pages. Their private controls are set through reflection, their own buttons are clicked,
 * and the controller singleton's configuration is then read. OpenFrame either takes the page from
 * a new meter's configuration plug-in or builds it through a supplied factory, then hosts it in a
 * shown form and pumps messages so it loads. Control and Click find private fields by name, so a
 * renamed designer field fails at run time rather than at compile time. SelectionChangeCommitted
 * is raised only by user interaction, so the tests that depend on it invoke the private handler
 * themselves.
 */
using System;
using System.Linq;
using System.Reflection;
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
    /// The configuration pages of dates, tariff and logging, opened as the host opens them (ConfigView, the shipped
    /// PROMETER 100 of 043's database) and edited through their own controls: each record goes through the 036
    /// controller's validation (050) and 041's record update into the configuration.
    /// </summary>
    [Collection("IxraRen controller")]
    public class DatesTariffLoggingFramesTests
    {
        /// <summary>
        /// Read through the singleton on every access, so it reflects whatever configuration the
        /// controller holds after OpenFrame.
        /// </summary>
        private static Cfg_ConfigurationData Configuration
        {
            get { return VelriNex.GenricClass.Singleton<ConfigurationController>.Instance.FObjConfigurationData; }
        }

        /// <summary>The page of a new meter, shown in a form (which loads it) with the host's status handlers.</summary>
        private static T OpenFrame<T>(Func<PanelMeterFrame, T> create = null) where T : BaseConfigFrame
        {
            PanelMeterFrame panelMeterFrame = IxraRenFolder.AddMeter(12, "PROMETER 100");
            // With a factory, the page is constructed from the panel instead of being found, so a
            // test can prepare a configuration section the meter lacks before the constructor
            // runs. Without one, Single throws unless exactly one page of type T exists.
            T frame = create != null ? create(panelMeterFrame) : panelMeterFrame.GetChildPlugIns().OfType<ConfigFrame>().Single().GetChildPlugIns().OfType<T>().Single();
            frame.UpdateProgressStatus += code => { };
            frame.UpdateMeterStatusDetail += text => { };
            frame.ShowHelpUsingContextID += () => { };
            Form form = new Form();
            frame.Dock = DockStyle.Fill;
            form.Controls.Add(frame);
            // Show followed by DoEvents lets the load handlers fill the controls from the
            // configuration before the test sets them.
            form.Show();
            Application.DoEvents();
            return frame;
        }

        private static T Control<T>(object frame, string name)
        {
            // GetField finds only private instance fields declared on the page's own runtime type,
            // not those of a base class. A wrong name returns null, and GetValue then throws.
            return (T)frame.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frame);
        }

        private static void Click(object frame, string button)
        {
            // PerformClick raises Click synchronously; the DoEvents after it processes any
            // messages the handler queued.
            Control<Button>(frame, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A holiday added again with the same date and apply type updates the stored one.</summary>
        [Fact]
        public void HolidayIsStoredOnceWhenAddedTwice()
        {
            HolidayDatesFrame frame = OpenFrame<HolidayDatesFrame>();
            Control<DateTimePicker>(frame, "DTPHoliDate").Value = new DateTime(2030, 12, 25);

            // The second identical click must update the stored holiday rather than add a
            // duplicate, so both the data list and the list view must hold exactly one entry.
            Click(frame, "btnAdd");
            Click(frame, "btnAdd");

            HolidayRecord holiday = Configuration.FObjHolidayDates.FObjListHolidayRecord.Single();
            Assert.Equal(new DateTime(2030, 12, 25), holiday.Fdtholiday);
            Assert.Equal(1, Control<ListView>(frame, "lvSelDates").Items.Count);
        }

        [Fact]
        public void DstPeriodIsStoredAndAnInvertedOneRefused()
        {
            DSTDatesFrame frame = OpenFrame<DSTDatesFrame>();
            // Clearing the disable box turns DST on before the period is entered.
            Control<CheckBox>(frame, "chkBxDisableDST").Checked = false;
            Control<DateTimePicker>(frame, "dTPDSTStartDate").Value = new DateTime(2031, 3, 30);
            Control<DateTimePicker>(frame, "dTPDSTEndDate").Value = new DateTime(2031, 10, 26);
            Control<ComboBox>(frame, "CmbxStartTimeHour").SelectedItem = "02";
            Control<ComboBox>(frame, "CmbxEndTimeHour").SelectedItem = "03";
            Click(frame, "btnAdd");

            // This second period ends before it starts; Single below shows it was refused and the
            // first period was left alone.
            Control<DateTimePicker>(frame, "dTPDSTStartDate").Value = new DateTime(2032, 10, 26);
            Control<DateTimePicker>(frame, "dTPDSTEndDate").Value = new DateTime(2032, 3, 30);
            Click(frame, "btnAdd");

            DSTDateRecord period = Configuration.FObjDSTDates.FObjListDSTDateRecord.Single();
            Assert.Equal(new DateTime(2031, 3, 30, 2, 0, 0), period.FDSTStartDate);
            Assert.Equal(new DateTime(2031, 10, 26, 3, 30, 0), period.FDSTEndDate);
        }

        [Fact]
        public void BillingDateIsStoredWithItsApplyType()
        {
            BillingDatesFrame frame = OpenFrame<BillingDatesFrame>();
            Control<DateTimePicker>(frame, "dtpBillDate").Value = new DateTime(2030, 6, 1);
            Click(frame, "btnAdd");

            BillingRecord billing = Configuration.FObjBillingDates.FObjListBillingrecord.Single();
            Assert.Equal(new DateTime(2030, 6, 1), billing.FBillDate);
            // The test never changes the apply type, so the expected value is whatever the combo
            // shows by default.
            Assert.Equal(Control<ComboBox>(frame, "CmbxApplyType").Text, billing.FApplyType);
            // The count is shown as label text, so one stored date reads "1".
            Assert.Equal("1", Control<Label>(frame, "LblCountOfSelectedDate").Text);
        }

        [Fact]
        public void TariffGetsASecondDayTypeSlotAndASeasonUsingIt()
        {
            STODFrame frame = OpenFrame<STODFrame>();
            TabControl tabs = Control<TabControl>(frame, "tbStod");
            tabs.SelectedTab = Control<TabPage>(frame, "tbPgDayTypes");
            Control<ComboBox>(frame, "cmbxDaytype").SelectedItem = "2";
            Control<ComboBox>(frame, "CmbxRateReg").SelectedItem = "3";
            Control<ComboBox>(frame, "CmbxStartTimeHour").SelectedItem = "00";
            Control<ComboBox>(frame, "CmbxEndTimeHour").SelectedItem = "24";
            Control<ComboBox>(frame, "CmbxEndTimeMins").SelectedItem = "00";
            Control<CheckedListBox>(frame, "ChklbMDRegister").SetItemChecked(0, true);
            Click(frame, "btnDayTypeUpdate");

            DayTypeRecord slot = Configuration.FObjStodData.FObjListDayTypeRecord.Single(r => r.FDayType == 2);
            // Times are stored as minutes from midnight: start hour 00 gives 0, and end 24:00
            // gives 24 × 60 = 1440. The rate register text "3" is stored as the number 3.
            Assert.Equal(new[] { 0, 1440, 3 }, new[] { slot.FStartTimeMins, slot.FEndTimeMins, slot.FRateReg });

            tabs.SelectedTab = Control<TabPage>(frame, "tbPgSeasonDefinition");
            Control<ComboBox>(frame, "CmbxSeasonDayType").SelectedItem = "2";
            Control<CheckBox>(frame, "cbSat").Checked = true;
            Control<CheckBox>(frame, "cbSun").Checked = true;
            Control<DateTimePicker>(frame, "dtpSeasondate").Value = new DateTime(2030, 4, 1);
            Click(frame, "btnUpdate");

            SeasonRecord season = Configuration.FObjStodData.FObjListSeasonRecord.Single();
            Assert.Equal(new DateTime(2030, 4, 1), season.FSeasonDate);
            // Both Saturday and Sunday are checked, so both take day type 2 from the season combo.
            Assert.Equal(new[] { 2, 2 }, new[] { season.FSatDayType, season.FSunDayType });
        }

        [Fact]
        public void LoggerOneLogsTheChosenInstantaneousParameter()
        {
            LoadSurveyFrame frame = OpenFrame<LoadSurveyFrame>();
            ComboBox parameter = Control<ComboBox>(frame, "CmbxInstParameterLogger1");
            // No parameter is chosen, so the combo's default selection is added, and the assertion
            // compares against whatever that combo shows.
            Click(frame, "btnAddLogger1");

            // Logger 1 is key 1 of the dictionary. Single requires exactly one selected parameter,
            // so the add must not select any others.
            InstParamGlobalRecord logged = Configuration.FObjLoadSurveyData.dicLoggerData[1].FObjListInstParamLogger.Single(r => r.FIsSelected);
            Assert.Equal(parameter.SelectedItem.ToString(), logged.FParameterName);
            Assert.Equal(1, Control<ListView>(frame, "lvInstParamGlobalLogger1").Items.Count);
        }

        [Fact]
        public void DataCommunicationStoresTheLockoutAndTheFlags()
        {
            DataCommunicationFrame frame = OpenFrame<DataCommunicationFrame>();
            ComboBox lockout = Control<ComboBox>(frame, "cmbxLockoutTime");
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
            // handler is invoked by reflection with the combo as its sender.
            lockout.SelectedIndex = 2;
            frame.GetType().GetMethod("cmbxLockoutTime_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frame, new object[] { lockout, EventArgs.Empty });
            Control<ListView>(frame, "lvFlags").Items[0].Checked = false;

            Cfg_DataCommunicationData data = Configuration.FObjDataCOmmunication;
            // The stored lockout is the minutes value of the entry at the chosen index, index 2
            // here, not the index itself.
            Assert.Equal(data.FObjListLockoutPeriod[2].FTimeinMinutes, data.FSelLockoutTime);
            Assert.False(data.FObjListParameters[0].FIsSelected);
        }

        /// <summary>
        /// The shipped meter has no summator section: the page is opened on the section as a summation meter's option
        /// provider sets it up (struct section 47, Modbus IDs 1-5, up to 8 feeders).
        /// </summary>
        [Fact]
        public void SummatorAddsAValidFeederAndRefusesAShortSerial()
        {
            // The factory runs after the meter is added but before the constructor, so the page is
            // built on the summator section assigned below.
            SummatorConfigFrame frame = OpenFrame(panel =>
            {
                Configuration.FObjSummatorData = new Cfg_SummatorData
                {
                    FObjSectionInfo = new StructSectionMaster { FStructSectionNumber = (int)ZalviLin.ConstantDeclaration.SectionNames.SUMMATOR },
                    FModbusIDLimit = new LimitRecord { FMin = 1, FMax = 5 },
                    FFeederLimit = new LimitRecord { FMin = 2, FMax = 8 }
                };
                return new SummatorConfigFrame(panel);
            });
            // The four-character serial must be refused. Only the second add, with eight
            // characters and a primary voltage, should store a feeder, which Single confirms.
            Control<TextBox>(frame, "txtFeederSerialNo").Text = "1234";
            Click(frame, "btnAdd");
            Control<TextBox>(frame, "txtFeederSerialNo").Text = "12345678";
            Control<TextBox>(frame, "txtPrimaryVoltage").Text = "110";
            Click(frame, "btnAdd");

            FeederMeterDetail feeder = Configuration.FObjSummatorData.FListFeederMeterDetail.Single();
            Assert.Equal("12345678", feeder.FFeederSerialNo);
            // The voltage text "110" is parsed and stored as the number 110.
            Assert.Equal(110, feeder.FPrimaryVoltage);
        }

        [Fact]
        public void ButtonActionIsStoredAsThePushIndex()
        {
            ButtonFrame frame = OpenFrame<ButtonFrame>();
            ComboBox action = Control<ComboBox>(frame, "cmbxButtonAction");
            // The last item is chosen, and the stored push index must equal its position: with
            // four items, for example, that is 3.
            action.SelectedIndex = action.Items.Count - 1;
            frame.GetType().GetMethod("cmbxButtonAction_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frame, new object[] { action, EventArgs.Empty });

            Assert.Equal(action.Items.Count - 1, Configuration.FObjButton.Fbutton0PushIndex);
        }
    }
}
