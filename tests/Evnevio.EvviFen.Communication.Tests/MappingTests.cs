/*
 * Checks the lookup tables that link ModBus input registers, analogue output quantities, units and
 * measuring methods. The round-trip test walks every register value. A register that maps to a
 * quantity already claimed by another register therefore fails it. The other tests pin single
 * entries, including which measuring method shows which measurement group.
 */
using System;
using System.Linq;
using Evnevio.EvviFen.Communication;
using Xunit;

namespace Evnevio.EvviFen.Communication.Tests
{
    public class MappingTests
    {
        [Fact]
        public void EveryMappedQuantityMapsBackToItsRegister()
        {
            // Registers that map to Inactive have no quantity to map back from, so they are left
            // out.
            var mapped = Enum.GetValues(typeof(ModBusInputRegister)).Cast<ModBusInputRegister>()
                .Select(r => new { Register = r, Quantity = AnalogueOutputQuantityMapper.GetAnalogueOutputQuantity(r) })
                .Where(p => p.Quantity != AnalogueOutputQuantity.Inactive).ToList();

            Assert.NotEmpty(mapped);
            Assert.All(mapped, p => Assert.Equal(p.Register, AnalogueOutputQuantityMapper.GetModBusInputRegister(p.Quantity)));
            // Inactive has no register of its own and maps back to ActivePower.
            Assert.Equal(ModBusInputRegister.ActivePower, AnalogueOutputQuantityMapper.GetModBusInputRegister(AnalogueOutputQuantity.Inactive));
        }

        [Fact]
        public void UnitsFollowTheQuantity()
        {
            Assert.Equal("W", UnitHelper.GetUnit(ModBusInputRegister.ActivePowerL2));
            Assert.Equal("W", UnitHelper.GetUnit(AnalogueOutputQuantity.ActivePowerL2));
            // A power factor has no unit, so the empty string is expected.
            Assert.Equal("", UnitHelper.GetUnit(ModBusInputRegister.ActivePowerFactor));
        }

        [Fact]
        public void MeasuringMethodDecidesWhichGroupsShow()
        {
            Assert.Equal(MeasurementSystem.GroupD, MeasurementSystemHelper.GetMeasurementSystem(ModBusInputRegister.THDCurrentL3));
            Assert.True(MeasurementSystemHelper.ShouldShow(MeasuringMethod.TwoElementAsymetricalD, MeasurementSystem.GroupD));
            Assert.False(MeasurementSystemHelper.ShouldShow(MeasuringMethod.ThreeElementBalanced, MeasurementSystem.GroupD));
            Assert.False(MeasurementSystemHelper.ShouldShow(MeasuringMethod.SinglePhase, MeasurementSystem.GroupA));
            // Zero is not one of the named methods and is expected to show no group.
            Assert.False(MeasurementSystemHelper.ShouldShow((MeasuringMethod)0, MeasurementSystem.GroupA));
        }

        [Fact]
        public void L3CurrentShowsOnlyWhereL3IsMeasured()
        {
            MeasurementSystem l3Current = MeasurementSystemHelper.GetMeasurementSystem(ModBusInputRegister.CurrentL3);

            // CurrentL3 falls in a group that neither single-phase nor three-element balanced
            // measuring shows.
            Assert.False(MeasurementSystemHelper.ShouldShow(MeasuringMethod.SinglePhase, l3Current));
            Assert.False(MeasurementSystemHelper.ShouldShow(MeasuringMethod.ThreeElementBalanced, l3Current));
            Assert.True(MeasurementSystemHelper.ShouldShow(MeasuringMethod.Independent, l3Current));
            Assert.True(MeasurementSystemHelper.ShouldShow(MeasuringMethod.SinglePhase,
                MeasurementSystemHelper.GetMeasurementSystem(ModBusInputRegister.CurrentL1)));
        }
    }
}
