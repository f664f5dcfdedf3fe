/*
 * Checks the configuration data model's starting state and simple behaviours without a meter or a
 * UI. The tests cover a new root configuration's defaults, the root's settable section properties
 * found by reflection, and one billing-date value reached under two property names. They also
 * cover derived validation carriers passed as their base type, the generic singleton's
 * clear-and-recreate cycle, display copies that are independent of their source, and
 * connection-type names that share one value. Each test builds its own objects, except the
 * singleton test, which works on process-wide static state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VelriNex;
using VelriNex.CommonClass;
using VelriNex.ConfigurationData;
using VelriNex.GenricClass;
using Xunit;

namespace VelriNex.Tests
{
    public class ConfigurationDataTests
    {
        [Fact]
        public void NewConfigurationStartsWithHeaderNameMasterDataAndClearedStatus()
        {
            // A freshly constructed root is expected to hold default header and name objects, an
            // empty section-size dictionary, master data with meter type 0, and invalid relation
            // and section status. Scaling info stays null until something assigns it.
            var config = new Cfg_ConfigurationData();

            Assert.Equal(ProductCode.Prometer100, config.FObjHeaderData.FProductCode);
            Assert.Equal(MeterVariantCode.Advance, config.FObjHeaderData.FMeterVariantCode);
            Assert.NotNull(config.FObjConfigurationName);
            Assert.Empty(config.FDicSecNodicSSNoSize);
            Assert.Equal(0, config.FObjMasterConfig.DLMSMeterType);
            Assert.Equal(ZalviLin.ConstantDeclaration.RelationShipStatus.Invalid, config.FObjCommonInfo.FRelationShipStatus);
            Assert.Equal(ZalviLin.ConstantDeclaration.CurrentSection.CurrentSectionInvalid, config.FObjCommonInfo.FCurrentSection);
            Assert.Null(config.FObjScalingInfo);
        }

        [Fact]
        public void RootHoldsEverySection()
        {
            var config = new Cfg_ConfigurationData();
            // A property counts as a section only if its type lives in a VelriNex namespace and
            // has a public parameterless constructor. That constructor is what lets
            // Activator.CreateInstance build one below.
            var sections = typeof(Cfg_ConfigurationData).GetProperties()
                .Where(p => p.PropertyType.Namespace != null && p.PropertyType.Namespace.StartsWith("VelriNex") && p.PropertyType.GetConstructor(System.Type.EmptyTypes) != null)
                .ToList();

            foreach (PropertyInfo section in sections)
            {
                object value = System.Activator.CreateInstance(section.PropertyType);
                // Assert.Same after setting the property proves the setter keeps the given
                // instance rather than a copy or a fresh default.
                section.SetValue(config, value);
                Assert.Same(value, section.GetValue(config));
            }
            // These Contains checks stop the reflection filter from quietly matching too few
            // properties. Without them, the loop above would pass even if it ran zero times.
            Assert.Contains(sections, p => p.PropertyType == typeof(Cfg_ScalingInformation));
            Assert.Contains(sections, p => p.PropertyType == typeof(Cfg_StodData));
            Assert.Contains(sections, p => p.PropertyType == typeof(Cfg_DisplayData));
            Assert.Contains(sections, p => p.PropertyType == typeof(Cfg_PowerQuality));
            Assert.Contains(sections, p => p.PropertyType == typeof(Cfg_DataCommunicationData));
            Assert.Contains(sections, p => p.PropertyType == typeof(Cfg_TimeAdjustmentData));
        }

        [Fact]
        public void BillingDateReadFromMeterIsOneValueUnderBothNames()
        {
            var name = new Cfg_ConfigurationName();
            // Setting BillingDateInvokeRead and reading FBillingDateInvokeRead shows both names
            // reach the same stored value.
            name.BillingDateInvokeRead = new System.DateTime(2024, 3, 15);
            Assert.Equal(new System.DateTime(2024, 3, 15), name.FBillingDateInvokeRead);
        }

        [Fact]
        public void DerivedValidationCarriersTravelAsTheBaseCarrier()
        {
            // Each carrier is held in a ValidateSingleParameter variable, so the assertions below
            // prove the derived fields survive being passed around as the base type.
            ValidateSingleParameter scaling = new ValidateScalingParameter { FOptionId = 2, FUpdateVal = "110", MinValue = 57, MaxValue = 240 };
            ValidateSingleParameter feeder = new ValidateFeederParameter { FUpdateRecord = new FeederMeterDetail { FFeederID = 7 }, MaxValue = 9 };
            ValidateSingleParameter alarm = new ValidateEventAlarmParameter { FUpdateRecord = new EventAlarmRecord { FParameterCode = 12 } };

            var back = scaling as ValidateScalingParameter;
            Assert.Equal(240, back.MaxValue);
            Assert.Equal("110", back.FUpdateVal);
            Assert.Equal(7, (feeder as ValidateFeederParameter).FUpdateRecord.FFeederID);
            Assert.Equal(12, (alarm as ValidateEventAlarmParameter).FUpdateRecord.FParameterCode);
            // A carrier cast to a different derived type gives null, so a caller can use "as" to
            // tell the kinds apart.
            Assert.Null(scaling as ValidateFeederParameter);
        }

        [Fact]
        public void SingletonSharesOneInstanceUntilCleared()
        {
            // Singleton state is static and shared, so the first Instance here may be one that an
            // earlier test in the process left behind.
            var first = Singleton<List<int>>.Instance;
            first.Add(1);
            Assert.Same(first, Singleton<List<int>>.Instance);

            // Reading ClearInstance returns null and drops the held instance. The next Instance
            // read then builds a new, empty list.
            Assert.Null(Singleton<List<int>>.ClearInstance);
            var second = Singleton<List<int>>.Instance;
            Assert.NotSame(first, second);
            Assert.Empty(second);
        }

        [Fact]
        public void CopiedDisplayIsConfiguredApartFromItsSource()
        {
            // The second constructor argument becomes FItemCode and the fourth becomes FType2Code,
            // as the asserts on the copy show (10 and 0).
            var source = new Display(3, 10, 1, 0, -1) { FDisplayName = "Hist 1" };
            var copy = Display.Copy(source);
            copy.FDisplayName = "Current";

            // Renaming the copy leaves the source's name "Hist 1" unchanged, so Copy produces a
            // separate object rather than returning the source.
            Assert.Equal("Hist 1", source.FDisplayName);
            Assert.Equal(10, copy.FItemCode);
            Assert.Equal(0, copy.FType2Code);
        }

        [Fact]
        public void ConnectionNamesOfOneLinkMatch()
        {
            // OPTICAL and CT_Serial compare equal, as do TCPIP and CT_Network, so they are enum
            // names sharing one value. MODEM has a different value from TCPIP.
            Assert.Equal(eConnectionType.OPTICAL, eConnectionType.CT_Serial);
            Assert.Equal(eConnectionType.TCPIP, eConnectionType.CT_Network);
            Assert.NotEqual(eConnectionType.TCPIP, eConnectionType.MODEM);
            // A new Cfg_ComSettings starts with the Serial connection type.
            Assert.Equal(eConnectionType.Serial, new Cfg_ComSettings().FConnectionType);
        }
    }
}
