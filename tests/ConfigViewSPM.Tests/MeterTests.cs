/*
 * Runs PanelMeter's meter operations against PanelMeterStandIn, a Modbus responder whose register
 * arrays the tests preload and read back. The constructor puts a serial text at input register 0
 * and a model text at register 8, each with length 8, and 7 at register 16. It then adds a "441"
 * meter at the responder's endpoint. Sending a configuration, commissioning, instantaneous reads
 * and the information frame all go through that one meter frame. Dispose closes the host before
 * the responder and then deletes the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConfigViewSPM.Frames;
using ConfigViewSPM.Frames.Reading;
using ESL.EliteConfigLibrary;
using ESL.EliteConfigLibrary.Tests;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Xunit;

namespace ConfigViewSPM.Tests
{
    /// <summary>The meter jobs, against the panel-meter stand-in on 127.0.0.1.</summary>
    public class MeterTests : IDisposable
    {
        /// <summary>
        /// The same 7 is passed to AddMeter below as the meter's Modbus id.
        /// </summary>
        private readonly PanelMeterStandIn _meter = new PanelMeterStandIn { SlaveAddress = 7 };
        private readonly PlugInHost _host = new PlugInHost(EliteProductCode.Factory);
        private readonly PanelMeterFrame _meterFrame;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ConfigViewSPM_Meter_" + Guid.NewGuid().ToString("N"));

        public MeterTests()
        {
            Directory.CreateDirectory(_folder);
            MBS_c_Registers.PutString(_meter.InputRegisters, 0, 8, "SN123456");
            MBS_c_Registers.PutString(_meter.InputRegisters, 8, 8, "EL-441-A");
            // Register 16 comes back as the text "7" in the fourth row of the information list.
            _meter.InputRegisters[16] = 7;
            _meterFrame = _host.AddMeter("441", _meter.EndPoint, 7);
        }

        [Fact]
        public void ConfigurationFileIsSentToTheMeterOfItsVariant()
        {
            string zipFile = Path.Combine(_folder, "Send.zip");
            ConfigurationFileTests.SaveConfiguration(_host, _meterFrame.PanelMeter, zipFile);

            // SendConfiguration takes a product code, the zip and a 32-bit value. The asserts show
            // that value stored at ConfigurationHeader as a 32-bit integer and the commit register
            // set to 1.
            Assert.Equal(Properties.Resources.OperationSuccess, _meterFrame.PanelMeter.SendConfiguration("441", zipFile, 0x6FD6ADEA));

            Assert.Equal(0x6FD6ADEAu, MBS_c_Registers.GetUInt32(_meter.HoldingRegisters, MBS_c_RegisterMap.ConfigurationHeader));
            Assert.Equal(1, _meter.HoldingRegisters[MBS_c_RegisterMap.ConfigurationCommit]);
            // A meter of another variant is refused before anything is written.
            MBS_c_Registers.PutString(_meter.InputRegisters, 8, 8, "EL-440-A");
            Exception refused = Assert.ThrowsAny<Exception>(() => _meterFrame.PanelMeter.SendConfiguration("441", zipFile, 0x6FD6ADEA));
            Assert.Equal(Properties.Resources.VariantMismatch, refused.Message);
        }

        [Fact]
        public void CommissioningIsWrittenToTheMeterAndReadBack()
        {
            MBS_o_CommissioningInfo commissioning = new MBS_o_CommissioningInfo { MeterType = 1, PrimaryVoltage = 11000, SecondaryVoltage = 110, PrimaryCurrent = 200, SecondaryCurrent = 5, BasicCurrent = 5, MaximumCurrent = 10 };

            Assert.Equal(Properties.Resources.OperationSuccess, _meterFrame.PanelMeter.PerformCommissiong(commissioning));

            // Read back through GetCommissioning from the same holding registers, so the equal
            // values show that writing and reading use one register layout.
            MBS_o_CommissioningInfo read = _meterFrame.PanelMeter.GetCommissioning();
            Assert.Equal(11000, read.PrimaryVoltage);
            Assert.Equal(200, read.PrimaryCurrent);
        }

        [Fact]
        public void InstantaneousValuesAreReadFromTheMeter()
        {
            // Each voltage is a float over two registers, so L_1's offset is InstantVoltage plus
            // twice its enum value.
            MBS_c_Registers.PutFloat(_meter.InputRegisters, MBS_c_RegisterMap.InstantVoltage + 2 * (int)MBS_o_GlobalDeclaration.Voltage.L_1, 230.25f);

            _meterFrame.PanelMeter.ReadInstantaneousParameters();

            // The value is queried only after ReadInstantaneousParameters, which is the call that
            // brings the register contents in from the meter.
            Assert.Equal(230.25f, _meterFrame.PanelMeter.GetVoltageInstParam(MBS_o_GlobalDeclaration.Voltage.L_1).Value);
        }

        [Fact]
        public void PanelMeterInformationFrameShowsTheMeterInformation()
        {
            // The information frame is a grandchild of the meter frame; SelectMany flattens the
            // meter's child frames into their own children.
            PanelMeterInformationFrame frame = _meterFrame.GetChildPlugIns().SelectMany(child => child.GetChildPlugIns()).OfType<PanelMeterInformationFrame>().Single();
            using (Form form = new Form())
            {
                // The frame is made visible and shown inside a form, because Button.PerformClick
                // raises Click only when the button can be selected.
                frame.Visible = true;
                form.Controls.Add(frame);
                form.Show();
                Button read = frame.Controls.Find("readValuesBtn", true).OfType<Button>().Single();

                read.PerformClick();

                ListView list = frame.Controls.Find("meterInfoLvw", true).OfType<ListView>().Single();
                // Rows 0, 1 and 3 hold the serial text, the model text and register 16; row 2 is
                // not checked.
                Assert.Equal("SN123456", list.Items[0].SubItems[1].Text);
                Assert.Equal("EL-441-A", list.Items[1].SubItems[1].Text);
                Assert.Equal("7", list.Items[3].SubItems[1].Text);
            }
        }

        public void Dispose()
        {
            _host.Dispose();
            _meter.Dispose();
            Directory.Delete(_folder, true);
        }
    }
}
