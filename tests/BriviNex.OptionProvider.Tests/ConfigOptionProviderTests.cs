/*
 * Checks that ConfigOptionProvider.GetOptionsSupported turns the option numbers of a
 * configuration's section into the metrological LED's support flags and defaults.
 * MetrologicalLEDWithOptions builds a configuration with one section, numbered 17 under logical
 * section 1, whose only sub-section lists the given option numbers. Each test calls the provider
 * with a section number and reads what it wrote into FObjMetrologicalLED.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviNex;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace BriviNex.OptionProvider.Tests
{
    /// <summary>
    /// Options of a section filled from a configuration built by hand: the supported sections, sub-sections and option
    /// numbers as 039 loads them from the configuration database.
    /// </summary>
    public class ConfigOptionProviderTests
    {
        /// <summary>The metrological LED section (17, logical section 1) whose sub-section 1 supports the given options.</summary>
        private static Cfg_ConfigurationData MetrologicalLEDWithOptions(params int[] options)
        {
            // Each number passed becomes one OptionMaster of sub-section 1, so the caller picks
            // which options the section supports.
            var subSection = new StructSubSectionMaster
            {
                StructSubSectionID = 1,
                FObjListOptionMaster = options.Select(o => new OptionMaster { FOptionMstRefNo = o }).ToList()
            };
            var section = new StructSectionMaster { FStructSectionNumber = 17, FObjListStructSubSectionMaster = new List<StructSubSectionMaster> { subSection } };
            var cfg = new Cfg_ConfigurationData();
            cfg.FObjListSectionInformation = new List<Cfg_SectionInformation>
            {
                new Cfg_SectionInformation { FLogicalSectionMstRefNo = 1, FObjStructSectionMaster = new List<StructSectionMaster> { section } }
            };
            // The provider's results are read back from here: FObjOptions and the LED defaults.
            cfg.FObjMetrologicalLED = new Cfg_MetrologicalLED();
            return cfg;
        }

        [Fact]
        public void MetrologicalLEDOptionsAndDefaultsFollowTheSectionAndMeterType()
        {
            Cfg_ConfigurationData cfg = MetrologicalLEDWithOptions(1, 3);
            // Options 1 and 3 without 2 are expected to give LED 1 and the flashing rate but not
            // LED 2. The meter type is set before the call because the test expects the defaults,
            // index 2 for LED 1 and rate 255, to follow it.
            cfg.FObjMasterConfig.DLMSMeterType = DLMSMeterType.LTIR;

            new ConfigOptionProvider().GetOptionsSupported(cfg, 17);

            MetLEDOptions options = cfg.FObjMetrologicalLED.FObjOptions;
            Assert.True(options.FLED1Support);
            Assert.False(options.FLED2Support);
            Assert.True(options.FFlashingRateSupport);
            Assert.Equal(2, cfg.FObjMetrologicalLED.FSelectedIndexLED1);
            Assert.Equal(255, cfg.FObjMetrologicalLED.FFlashingRate);
        }

        [Fact]
        public void AnUnknownSectionNumberAssignsNoOptions()
        {
            Cfg_ConfigurationData cfg = MetrologicalLEDWithOptions(2);
            var provider = new ConfigOptionProvider();
            // A first call with the unknown number, made before any section was handled, must
            // return without throwing.
            provider.GetOptionsSupported(cfg, 99);

            provider.GetOptionsSupported(cfg, 17);
            // Clearing FObjOptions after a real call shows that the unknown number then leaves the
            // field alone instead of writing options again.
            cfg.FObjMetrologicalLED.FObjOptions = null;
            provider.GetOptionsSupported(cfg, 99);
            Assert.Null(cfg.FObjMetrologicalLED.FObjOptions);
        }
    }
}
