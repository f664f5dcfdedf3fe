/*
 * Tests the scaling-factor lookup and the commissioning derivation in ConfigurationUtility.
 * ScalingConfiguration builds a configuration that holds only a CommissioningParameter, and its
 * FIsDIOneSupported flag selects the high-resolution table. Each test keeps a reference to that
 * parameter object and reads back the factors the utility writes into it, so the calls change the
 * test's state by mutation rather than by return value.
 */
using System.Linq;
using PririNo;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace PririNo.Tests
{
    public class ScalingTests
    {
        private static Cfg_ConfigurationData ScalingConfiguration(bool highResolution)
        {
            return new Cfg_ConfigurationData
            {
                FObjScalingInfo = new Cfg_ScalingInformation
                {
                    FObjOptions = new ScalingInformation { FIsDIOneSupported = highResolution, FCommissioningParameter = new CommissioningParameter() }
                }
            };
        }

        [Fact]
        public void FacAndDiAreLookedUpInTheShippedHighResolutionScalingTable()
        {
            Cfg_ConfigurationData cfg = ScalingConfiguration(true);
            CommissioningParameter parameter = cfg.FObjScalingInfo.FObjOptions.FCommissioningParameter;

            // With the high-resolution table, 2286307 W gives DI 2. The same reference power in
            // the commissioning test, which uses the other table, gives DI 1.
            ConfigurationUtility.getFACDI(2286307, cfg);
            Assert.Equal(new[] { 2, 2 }, new[] { parameter.FAC, parameter.DI });

            // The top of the table is inclusive.
            ConfigurationUtility.getFACDI(14400000000, cfg);
            Assert.Equal(5, parameter.FAC);
            Assert.Equal(5, ConfigurationUtility.getFACValueOnly(14400000000));
            // A small power of 1000 gives a negative factor of -2, so FAC is signed.
            Assert.Equal(-2, ConfigurationUtility.getFACValueOnly(1000));
        }

        [Fact]
        public void CommissioningDerivesTheFactorsAndFillsTheParameterListFromTheShippedFiles()
        {
            Cfg_ConfigurationData cfg = ScalingConfiguration(false);
            CommissioningParameter parameter = cfg.FObjScalingInfo.FObjOptions.FCommissioningParameter;
            parameter.MeterWireType = "HV (3P3W)";
            parameter.VoltagePrimary = 11000;
            parameter.VoltageSecondary = 110;
            parameter.CurrentPrimary = 100;
            parameter.CurrentSecondary = 5;
            parameter.CurrentMax = 6;

            Assert.True(ConfigurationUtility.CommissioningData(cfg));

            // sqrt(3) x 11 kV x 6 A x CT 20 = 2.29 MW: FAC 2, DI 1 in ScalingDetails.xml.
            Assert.Equal(2286307.07, parameter.RefrencePower, 2);
            Assert.Equal(new[] { 2, 1, -1, 2, -3 }, new[] { parameter.FAC, parameter.DI, parameter.PFAC, parameter.VFAC, parameter.IFAC });
            // FACDI packs FAC into the high nibble and DI into the low one, so 2 and 1 give 0x21.
            // The CS_DI entry's meter text below is that same byte written in hex.
            Assert.Equal(0x21, parameter.FACDI);
            Assert.Equal(0xD1, parameter.CS_IX);
            // The derived list leaves out RFAC. Each entry's DataForMeter is fixed-width
            // upper-case hex text, as the values checked below show.
            Assert.DoesNotContain(parameter.FParameters, p => p.Name == "RFAC");
            Assert.Equal("21", parameter.FParameters.Single(p => p.Name == "CS_DI").DataForMeter);
            Assert.Equal("00000000", parameter.FParameters.Single(p => p.Name == "TYPE").DataForMeter);
            Assert.Equal("00EA60", parameter.FParameters.Single(p => p.Name == "IMAX").DataForMeter);
            Assert.Equal("002A", parameter.FParameters.Single(p => p.Name == "CS_PV").DataForMeter);

            // Above 1.44e10 W nothing is derived.
            Cfg_ConfigurationData tooLarge = ScalingConfiguration(false);
            tooLarge.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = "HV (3P3W)";
            tooLarge.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = 400000;
            tooLarge.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = 110;
            tooLarge.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary = 50000;
            tooLarge.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary = 1;
            tooLarge.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax = 2;
            // Primary values of 400 kV and 50 kA push the reference power past the table.
            // CommissioningData then returns false and leaves FParameters null rather than filling
            // a partial list.
            Assert.False(ConfigurationUtility.CommissioningData(tooLarge));
            Assert.Null(tooLarge.FObjScalingInfo.FObjOptions.FCommissioningParameter.FParameters);
        }
    }
}
