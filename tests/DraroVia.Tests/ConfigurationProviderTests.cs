using System;
using System.IO;
using System.Linq;
using System.Threading;
using EvreRia;
using PririNo;
using VelriNex;
using VelriNex.ConfigurationData;
using Xunit;

namespace DraroVia.Tests
{
    /// <summary>
    /// Sections assigned from the configuration database 043 ships (E300DLMS.sql), queried through 044's DataFilter as
    /// 036's controller does: master lists, the meter's sections, limits, then AssignDataToSections per section. The
    /// DataFilter reads the folders of 046's settings file (Settings\CommonMCubed.ini beside the test assembly) under the
    /// working directory, a fresh temporary folder, where the OleDb stand-in builds the database from the script.
    /// </summary>
    public class ConfigurationProviderTests
    {
        static ConfigurationProviderTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "drarovia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        /// <summary>The shipped meter (family 1, class 2, meter type 1, version 1, clem 1), its sections and limits loaded.</summary>
        private static Cfg_ConfigurationProvider ShippedMeter()
        {
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            var filter = new DataFilter(false);
            filter.FMeterInformation.FFamilyID = 1;
            filter.FMeterInformation.FClassID = 2;
            filter.FMeterInformation.FMeterTypeID = 1;
            filter.FMeterInformation.FVersionID = 1;
            filter.FMeterInformation.FClemID = 1;

            var cfg = new Cfg_ConfigurationData();
            cfg.FObjHeaderData.FClassTypeID = 2;
            var provider = new Cfg_ConfigurationProvider { FObjConfigurationData_SCO = cfg, FObjDataFilter = filter };
            provider.FObj_MasterData.FetchClemInformationFromDataSet(filter.GetClemListSupportedByProductName("PROMETER 100"), cfg.FObjMasterConfig);
            cfg.FObjMasterConfig.DLMSMeterType = cfg.FObjMasterConfig.FListClemDetailMaster[0].DLMSType;

            cfg.FObjListSectionInformation = provider.FObj_SectionData.FetchSectionSupportedData(filter.GetLogicalSectionSupported(0),
                filter.GetSectionSupported(1, 0), filter.GetStructSubSectionSupported(0), filter.GetSubSectionOptionsSupported(0));
            provider.FObjSSSMDP.FetchSectionAndSubSectionData(filter.GetMasterInfoOfSecAndSubSection(), cfg);
            provider.InitializeLimitsDefinition(filter.GetLimitsDefinition());
            return provider;
        }

        [Fact]
        public void EverySectionOfTheShippedMeterIsAssignedWithItsOptions()
        {
            Cfg_ConfigurationProvider provider = ShippedMeter();
            Cfg_ConfigurationData cfg = provider.FObjConfigurationData_SCO;

            foreach (var section in cfg.FObjListSectionInformation.SelectMany(l => l.FObjStructSectionMaster))
                provider.AssignDataToSections(section.FStructSectionNumber, 0);
            provider.AssignFactoryModeInformation(0);

            // General comms: the lists come from the database, the channel defaults from 038's options.
            Assert.Equal("DLMS", cfg.FObjGCommsData.FProtocolChnA);
            Assert.Equal("9600", cfg.FObjGCommsData.FBaudRateChnC);
            // Metrological LED rows split by sub option key; the display of this DLMS type takes the 4-byte section.
            Assert.NotEmpty(cfg.FObjMetrologicalLED.FObjListFlashingRate);
            Assert.True(cfg.FObjDisplayData.FObjOptions.FDisplayDateFormatOptnSup);
            // IO pin types as 041 looks them up.
            Assert.Equal((int)IOPinDefintions.INPIN, ConfigurationUtility.GetPinTypeCode(cfg, "Fixed Input"));
            Assert.Equal((int)IOPinDefintions.ALARMPIN, ConfigurationUtility.GetPinTypeCode(cfg, "Alarm LED"));
            // Factory mode: miscellaneous options of variant 0 and the tamper limits.
            Assert.Equal(new[] { 1, 28 }, cfg.FObjFactoryMiscMain.FObjListFactoryMisc.Select(m => m.FMiscOptionID));
            Assert.Equal(2, cfg.FObjFactoryTamperMain.FObjListFactoryLimits.Count);
        }

        [Fact]
        public void EachChannelTakesTheBaudRateRowMarkedWithItsOwnKey()
        {
            // Rows as in Tb_BaudRateDetail, channel C's default (marked 3) listed first.
            var table = new System.Data.DataTable();
            foreach (string column in new[] { "DefaultBehaviour", "BaudRateCode", "ChannelTypeSupported", "SubOptionKey" })
                table.Columns.Add(column, typeof(int));
            table.Columns.Add("BaudRate", typeof(string));
            table.Rows.Add(3, 1, 7, 3, "9600");
            table.Rows.Add(1, 2, 7, 1, "19200");
            table.Rows.Add(2, 3, 7, 2, "38400");
            var ds = new System.Data.DataSet();
            ds.Tables.Add(table);
            var cfg = new Cfg_ConfigurationData { FObjGCommsData = new Cfg_GCommsData() };

            ((DraroVia.Interface.IConfigurationProvider)new DraroVia.ConfigurationProvider.GCommsBaudRateProvider()).FetchParameters(ds, cfg);
            Assert.Equal(new[] { "19200", "38400", "9600" },
                new[] { cfg.FObjGCommsData.FBaudRateChnA, cfg.FObjGCommsData.FBaudRateChnB, cfg.FObjGCommsData.FBaudRateChnC });
        }

        [Fact]
        public void AllButTheAntiTheftVariantGetTheSecondLoadSurveyLogger()
        {
            Cfg_ConfigurationProvider provider = ShippedMeter();
            Cfg_ConfigurationData cfg = provider.FObjConfigurationData_SCO;

            provider.AssignDataToSections((int)ConfigSection.CS_LOADSUR, (int)MeterVariantCode.AntiTheft);
            Assert.False(cfg.FObjLoadSurveyData.dicLoggerData.ContainsKey(2));
            Assert.NotEmpty(cfg.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam);

            provider.AssignDataToSections((int)ConfigSection.CS_LOADSUR, 0);
            Assert.Equal(cfg.FObjLoadSurveyData.dicLoggerData[1].FObjListEnergyParam.Select(p => p.FParameterName),
                cfg.FObjLoadSurveyData.dicLoggerData[2].FObjListEnergyParam.Select(p => p.FParameterName));
            Assert.NotEmpty(cfg.FObjLoadSurveyData.dicLoggerData[2].FListSIPValues);
        }
    }
}
