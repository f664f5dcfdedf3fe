/*
 * Drives ELT_Cfg_c_ApplicationController over Modbus TCP against a PanelMeterStandIn. A test puts
 * values straight into the meter's input or holding register arrays at MBS_c_RegisterMap offsets,
 * using the MBS_c_Registers helpers. It then calls the controller and checks the decoded objects,
 * or calls a write and inspects the registers. The constructor points the controller at the
 * meter's endpoint and slave id before the test body runs, and Dispose stops the meter's listener.
 * xUnit makes a new instance per test, so every test starts with zeroed registers and its own
 * port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Xunit;

namespace ESL.EliteConfigLibrary.Tests
{
    public class MeterTrafficTests : IDisposable
    {
        /// <summary>
        /// Slave address 7 must match ModbusID below. The meter drops frames sent to any other
        /// address, which would leave the controller with no reply.
        /// </summary>
        private readonly PanelMeterStandIn _meter = new PanelMeterStandIn { SlaveAddress = 7 };
        private readonly ELT_Cfg_c_ApplicationController _controller = new ELT_Cfg_c_ApplicationController();

        public MeterTrafficTests()
        {
            _controller.CommunicationMode = "TCP/IP";
            // The port is chosen when the meter starts listening and is read here through
            // EndPoint.
            _controller.iPEnd = _meter.EndPoint;
            _controller.ModbusID = 7;
        }

        [Fact]
        public void GeneralInformationIsReadFromTheMeter()
        {
            // Serial number and product code fill registers 0–7 and 8–15, and register 16 holds
            // the Modbus id asserted below.
            MBS_c_Registers.PutString(_meter.InputRegisters, 0, 8, "SN123456");
            MBS_c_Registers.PutString(_meter.InputRegisters, 8, 8, "EL-441-A");
            _meter.InputRegisters[16] = 7;
            MBS_c_Registers.PutString(_meter.InputRegisters, 43, 16, "1 Alarm Output 3 Control Output");
            // The LED pulse rate is a float at register 59, right after the 16 registers of module
            // text starting at 43.
            MBS_c_Registers.PutFloat(_meter.InputRegisters, 59, 1600f);

            MBS_o_MeterGeneralInformation info = _controller.GetMeterGeneralInformation();

            Assert.Equal("SN123456", info.SerialNumber);
            Assert.Equal("EL-441-A", info.ProductCode);
            Assert.Equal(7, info.ModbusID);
            Assert.Equal("1 Alarm Output 3 Control Output", info.ExternalModule);
            Assert.Equal(1600f, info.LedPulseRate);
        }

        [Fact]
        public void InstantaneousValuesAreReadAcrossTwoRequests()
        {
            // Per-phase floats are two registers apart, so phase L_1 sits at InstantVoltage plus
            // twice its enum value.
            MBS_c_Registers.PutFloat(_meter.InputRegisters, MBS_c_RegisterMap.InstantVoltage + 2 * (int)MBS_o_GlobalDeclaration.Voltage.L_1, 230.25f);
            MBS_c_Registers.PutDateTime(_meter.InputRegisters, MBS_c_RegisterMap.MeterClock, new DateTime(2024, 5, 6, 7, 8, 9));

            MBS_o_InstantaneousParam values = _controller.GetInstantaneousParameterInfo(MBS_o_GlobalDeclaration.InstParamType.InstParams);

            Assert.Equal(230.25f, values.VoltageList.Find(v => v.VoltageType == MBS_o_GlobalDeclaration.Voltage.L_1).VoltageValue);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), values.MeterRealTime.MeterTimeValue);
            // Asking for the MeterRealTime type alone must give the same clock value.
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), _controller.GetInstantaneousParameterInfo(MBS_o_GlobalDeclaration.InstParamType.MeterRealTime).MeterRealTime.MeterTimeValue);
        }

        [Fact]
        public void EnergyHistoryStartsWithItsTimeRecord()
        {
            // Record 1 starts one stride after the monthly history base, matching the index 1
            // passed to GetEnergyInfo.
            int block = MBS_c_RegisterMap.EnergyMonthlyHistory + MBS_c_RegisterMap.EnergyBlockStride * 1;
            // Layout used here: a 1 at the block start, the time in the four registers from +1,
            // the energy kind at +5 and a double from +6.
            _meter.InputRegisters[block] = 1;
            MBS_c_Registers.PutDateTime(_meter.InputRegisters, block + 1, new DateTime(2024, 4, 1));
            _meter.InputRegisters[block + 5] = (ushort)ELT_CFG_o_GlobalDef.Energy.ReactiveImport;
            MBS_c_Registers.PutDouble(_meter.InputRegisters, block + 6, 1234.5);

            List<MBS_o_EnergyType> energies = _controller.GetEnergyInfo(MBS_o_GlobalDeclaration.EnergyMode.HistoryMonthly, MBS_o_GlobalDeclaration.EnergyType.RecordingPeriod, 1);

            // The time record comes first, so one stored energy yields two entries.
            Assert.Equal(2, energies.Count);
            Assert.Equal(new DateTime(2024, 4, 1), energies[0].HistoryDateTime);
            Assert.Equal("Reactive Import", energies[1].EnergyParameterType);
            // The controller is expected to name ReactiveImport and give it the unit kvarh.
            Assert.Equal("kvarh", energies[1].EnergyUnit);
            Assert.Equal(1234.5, energies[1].EnergyValue);
        }

        [Fact]
        public void CommissioningIsWrittenToTheMeterAndReadBack()
        {
            MBS_o_CommissioningInfo info = new MBS_o_CommissioningInfo { MeterType = 3, PrimaryVoltage = 11000, SecondaryVoltage = 110, PrimaryCurrent = 200, SecondaryCurrent = 5, BasicCurrent = 5, MaximumCurrent = 10 };

            // PerformCommissiong (named as it stands) must report success after the write.
            Assert.True(_controller.PerformCommissiong(info));

            // MeterType 3 lands in the first commissioning register.
            Assert.Equal(3, _meter.HoldingRegisters[MBS_c_RegisterMap.Commissioning]);
            // Reading back through the controller checks that the read and write paths use the
            // same layout.
            MBS_o_CommissioningInfo back = _controller.GetCommissioningValues();
            Assert.Equal(11000, back.PrimaryVoltage);
            Assert.Equal(200, back.PrimaryCurrent);
        }

        [Fact]
        public void AMeterWithoutReadingUnitsSaysSo()
        {
            // The meter now answers exception 02 to any holding-register read or write that covers
            // ReadingUnits.
            _meter.MissingRegisters.Add(MBS_c_RegisterMap.ReadingUnits);

            // The controller turns that exception into "not supported" for both the read and the
            // write.
            Assert.False(_controller.GetReadingEnergyPowerUnitValues().IsReadingUnitSupported);
            Assert.False(_controller.PerformReadingEnergyPowerUnit(new MBS_o_CommEnergyPowerUnitInfo { ReadingEnergyUnit = 1 }));
            // Where no such answer is expected, a refusal is an error.
            _meter.MissingRegisters.Add(MBS_c_RegisterMap.DisplayUnits);
            Assert.Throws<IOException>(() => _controller.GetCommEnergyPowerUnitValues());
        }

        [Fact]
        public void ConfigurationIsSentToTheMeter()
        {
            // A separate temporary folder, removed in the finally block whatever the outcome.
            string directory = Path.Combine(Path.GetTempPath(), "ELT_Cfg_Send_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                string tarFile = Path.Combine(directory, "Send.TAR");
                _controller.GenerateConfiguration(ConfigurationFileTests.SampleConfiguration(), tarFile);

                // Sends the TAR for product 441 with the given 32-bit value, which must appear in
                // the header registers.
                _controller.SendConfiguration("441", tarFile, 0x6FD6ADEA);

                Assert.Equal(0x6FD6ADEAu, MBS_c_Registers.GetUInt32(_meter.HoldingRegisters, MBS_c_RegisterMap.ConfigurationHeader));
                // The next two header registers hold the TAR file's length.
                Assert.Equal((uint)new FileInfo(tarFile).Length, MBS_c_Registers.GetUInt32(_meter.HoldingRegisters, MBS_c_RegisterMap.ConfigurationHeader + 2));
                // The first data register holds 'E' in its high byte and 'L' in its low byte.
                Assert.Equal(('E' << 8) | 'L', _meter.HoldingRegisters[MBS_c_RegisterMap.ConfigurationData]);
                // The commit register is left at 1.
                Assert.Equal(1, _meter.HoldingRegisters[MBS_c_RegisterMap.ConfigurationCommit]);
                // A product id other than the configuration's 441 is refused.
                Assert.Throws<InvalidDataException>(() => _controller.SendConfiguration("440", tarFile, 0));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        public void Dispose()
        {
            // Stopping the listener ends the meter's serving thread.
            _meter.Dispose();
        }
    }
}
