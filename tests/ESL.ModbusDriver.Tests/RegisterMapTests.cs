/*
 * These tests check that MBS_c_RegisterMap packs driver objects into arrays of 16-bit registers
 * and unpacks them again, and that it pulls live readings out of a raw register block. Each
 * settings test builds an object, packs it, checks some register words directly and then compares
 * the unpacked fields. The readings test goes the other way: it writes raw values into a zeroed
 * block with the MBS_c_Registers writers at chosen offsets and checks what ToInstantaneousParam
 * and ToSystemConditions find there.
 */
using System;
using System.Collections;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Xunit;

namespace ESL.ModbusDriver.Tests
{
    public class RegisterMapTests
    {
        [Fact]
        public void CommissioningIsPackedToRegistersAndBack()
        {
            // The primary voltage of 132000 does not fit in 16 bits, so it has to span two
            // registers, as the assertion below shows.
            MBS_o_CommissioningInfo info = new MBS_o_CommissioningInfo
            {
                MeterType = 3, PrimaryVoltage = 132000, SecondaryVoltage = 110,
                PrimaryCurrent = 400, SecondaryCurrent = 5, BasicCurrent = 5, MaximumCurrent = 10
            };

            ushort[] registers = MBS_c_RegisterMap.ToRegisters(info);

            // 132000 = 0x000203A0, high word first.
            Assert.Equal(new ushort[] { 3, 0x0002, 0x03A0, 0, 110 }, new ArraySegment<ushort>(registers, 0, 5));
            // Only a few fields are compared after unpacking, among them the 32-bit voltage and
            // the last field.
            MBS_o_CommissioningInfo back = MBS_c_RegisterMap.ToCommissioningInfo(registers);
            Assert.Equal(132000, back.PrimaryVoltage);
            Assert.Equal(400, back.PrimaryCurrent);
            Assert.Equal(10, back.MaximumCurrent);
        }

        [Fact]
        public void SettingsArePackedToRegistersAndBack()
        {
            MBS_o_DSTConfiguration dst = new MBS_o_DSTConfiguration();
            dst.DSTDate.Add(new DateTime(2024, 3, 31));
            dst.BaseTime.Add(4);
            dst.Offset.Add("-01:30");
            MBS_o_DSTConfiguration dstBack = MBS_c_RegisterMap.ToDSTConfiguration(MBS_c_RegisterMap.ToRegisters(dst));
            Assert.Equal(new DateTime(2024, 3, 31), dstBack.DSTDate[0]);
            Assert.Equal(4, dstBack.BaseTime[0]);
            Assert.Equal("-01:30", dstBack.Offset[0]);

            // The 96 bits fill six registers, 16 bits each, starting from bit 0 of register 0. Bit
            // 17 is bit 1 of register 1, so that register holds 2. Bit 95 is bit 15 of register 5,
            // so that register holds 0x8000.
            MBS_o_DisplayConfiguration display = new MBS_o_DisplayConfiguration { FavDisplayBitMask = new BitArray(96) };
            display.FavDisplayBitMask[17] = true;
            display.FavDisplayBitMask[95] = true;
            ushort[] displayRegisters = MBS_c_RegisterMap.ToRegisters(display);
            Assert.Equal(new ushort[] { 0, 2, 0, 0, 0, 0x8000 }, displayRegisters);
            BitArray bits = MBS_c_RegisterMap.ToDisplayConfiguration(displayRegisters).FavDisplayBitMask;
            // Bit 16 must stay clear, which shows the bits were not shifted by one on the way
            // back.
            Assert.True(bits[17] && bits[95] && !bits[16]);

            MBS_o_EthernetCardInfo card = new MBS_o_EthernetCardInfo { IPAddress = "192.168.1.20", SubnetMask = "255.255.255.0", DefaultGateway = "192.168.1.1" };
            // Only the address and the mask are compared after the round trip.
            MBS_o_EthernetCardInfo cardBack = MBS_c_RegisterMap.ToEthernetCardSetting(MBS_c_RegisterMap.ToRegisters(card));
            Assert.Equal("192.168.1.20", cardBack.IPAddress);
            Assert.Equal("255.255.255.0", cardBack.SubnetMask);
        }

        [Fact]
        public void ReadingsAreTakenFromTheirRegisters()
        {
            // The block starts at InstantVoltage, so every other register is placed at its address
            // minus InstantVoltage. Each float takes two registers, so an enum entry's offset is
            // twice its index.
            ushort[] block = new ushort[MBS_c_RegisterMap.InstantLength];
            MBS_c_Registers.PutFloat(block, 2 * (int)MBS_o_GlobalDeclaration.Voltage.L_1, 231.5f);
            MBS_c_Registers.PutFloat(block, MBS_c_RegisterMap.InstantPowerFactor - MBS_c_RegisterMap.InstantVoltage + 2 * (int)MBS_o_GlobalDeclaration.PowerFactor.Q_2, -120f);
            MBS_c_Registers.PutDateTime(block, MBS_c_RegisterMap.MeterClock - MBS_c_RegisterMap.InstantVoltage, new DateTime(2024, 5, 6, 7, 8, 9));

            MBS_o_InstantaneousParam values = MBS_c_RegisterMap.ToInstantaneousParam(block);

            Assert.Equal(231.5f, values.VoltageList.Find(v => v.VoltageType == MBS_o_GlobalDeclaration.Voltage.L_1).VoltageValue);
            MBS_o_PowerFacterInstParam reactive = values.PowerFacterList.Find(p => p.PowerFactorType == MBS_o_GlobalDeclaration.PowerFactor.Q_2);
            Assert.Equal(-120f, reactive.PowerFactorValue);
            // The Q_2 power factor entry must report its value in kvar.
            Assert.Equal("kvar", reactive.PowerFactorUnit);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), values.MeterRealTime.MeterTimeValue);

            ushort[] conditions = new ushort[8];
            // The first two registers hold one 32-bit mask, with one bit set per event at that
            // event's enum value. The decoded list must hold exactly these two events, in this
            // order.
            MBS_c_Registers.PutUInt32(conditions, 0, (1u << (int)MBS_o_GlobalDeclaration.Events.VoltageMissingL2) | (1u << (int)MBS_o_GlobalDeclaration.Events.CoverOpen));
            Assert.Equal(new[] { MBS_o_GlobalDeclaration.Events.VoltageMissingL2, MBS_o_GlobalDeclaration.Events.CoverOpen },
                         MBS_c_RegisterMap.ToSystemConditions(conditions).CurrentEvents.ToArray());
        }
    }
}
