/*
 * These tests check three numeric helpers: PrefixedValue's choice of an SI prefix and scaled
 * value, AngleConverter's conversion between degrees and radians, and FixedPoint's packing of a
 * real number into a signed 16-bit register value and back.
 */
using System;
using Evnevio.Mathematics;
using Evnevio.Mathematics.Trigonometry;
using Xunit;

namespace Evnevio.Common.Tests
{
    public class MathematicsTests
    {
        [Fact]
        public void PrefixedValueScalesInStepsOfThousandWithinTheRange()
        {
            // For 1500 the prefix is k, the multiplier is 1000 and the scaled value is 1500 / 1000
            // = 1.5.
            var kilo = new PrefixedValue(1500);
            Assert.Equal(("k", 1000.0, 1.5), (kilo.Prefix, kilo.Multiplier, kilo.ScaledValue));

            var milli = new PrefixedValue(0.005);
            Assert.Equal("m", milli.Prefix);
            Assert.Equal(5, milli.ScaledValue, 9);

            // The display range 0 to 18 keeps small values unprefixed, -3 allows milli.
            Assert.Equal("", new PrefixedValue(0.005, 0, 18).Prefix);
            Assert.Equal("m", new PrefixedValue(0.005, -3, 18).Prefix);
            // A negative value keeps its sign: -1000000 is shown as -1 M.
            Assert.Equal("M", new PrefixedValue(-1000000, 0, 18).Prefix);
            Assert.Equal(-1, new PrefixedValue(-1000000, 0, 18).ScaledValue, 9);
            // Zero gets no prefix and a multiplier of 1.
            Assert.Equal(("", 1.0), (new PrefixedValue(0).Prefix, new PrefixedValue(0).Multiplier));
        }

        [Fact]
        public void AngleConverterConvertsBothWays()
        {
            // -120 degrees is -120 · π / 180 = -2π/3. Both checks compare to 12 decimal places.
            Assert.Equal(-2 * Math.PI / 3, AngleConverter.RadiansFromDegrees(-120), 12);
            Assert.Equal(90, AngleConverter.DegreesFromRadians(Math.PI / 2), 12);
        }

        [Fact]
        public void FixedPointRoundTripsThroughTheRegisterValue()
        {
            // 20 mA with 10 % headroom: 22 * 2^10 fits a signed register, 22 * 2^11 does not.
            short qValue = FixedPoint.CalculateQValue(22, false);
            Assert.Equal(10, qValue);
            // With Q = 10, 21.5 is stored as 21.5 · 1024 = 22016, which converts back to exactly
            // 21.5.
            Assert.Equal(21.5, FixedPoint.Convert(FixedPoint.Convert2Short(21.5, qValue), qValue));
            // -22 · 1024 = -22528, which still fits in a signed 16-bit register.
            Assert.Equal(-22528, FixedPoint.Convert2Short(-22, qValue));
            // A gain correction near 1 is stored as its difference from the offset 1.
            Assert.Equal(131, FixedPoint.Convert2Short(1.002, 16, 1.0));
        }
    }
}
