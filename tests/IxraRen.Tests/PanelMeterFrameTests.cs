using System;
using System.IO;
using System.Linq;
using CyvoVex;
using IxraRen.Frames;
using IxraRen.Frames.Config;
using JalnoDor;
using VelriNex.ConfigurationData;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// A meter added under the plug-in, as MainFrame does once the general settings dialog has set up the controller:
    /// the shipped PROMETER 100 of 043's database (044's DataFilter reads Settings\CommonMCubed.ini beside the test
    /// assembly; the OleDb stand-in builds the database in the working directory, a fresh temporary folder). The
    /// licence client is the refusing stand-in.
    /// </summary>
    [Collection("IxraRen controller")]
    public class PanelMeterFrameTests
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "ixraren-" + Guid.NewGuid().ToString("N"));

        static PanelMeterFrameTests()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            // A log already running keeps the stand-alone viewer's root from starting its own in the common data folder.
            Spark.Extensions.Logger.Start("IxraRen-", Spark.Extensions.LogPeriod.Daily, Folder, true);
        }

        /// <summary>The panel of a new meter under the plug-in root named by the host, with its frame names.</summary>
        private static string[] AddMeter(int aBaseProductCode, out string[] aConfigFrames)
        {
            BaseListboxFrame.BaseProductCode = aBaseProductCode;
            ConfigurationController controller = VelriNex.GenricClass.Singleton<ConfigurationController>.Instance;
            controller.Standalone(false);
            controller.InitializeOptionsSupported();
            Cfg_HeaderData header = controller.FObjConfigurationData.FObjHeaderData;
            header.FFamilyTypeID = 1;
            header.FFamilyTypeIdentifier = 1;
            header.FClassTypeID = 2;
            header.FMeterTypeID = 1;
            header.FVersionTypeID = 1;
            header.FClemTypeID = 1;
            header.FCLEMVariantNo = 1;
            controller.SetMeterInformation();
            controller.GetSupportedSectionDetails();
            controller.MeterProductName = "PROMETER 100";

            MainFrame mainFrame = new MainFrame();
            mainFrame.Caption = "PROMETER 100";
            PanelMeterFrame panelMeterFrame = new PanelMeterFrame(mainFrame);
            CeweMCPlugIn configFrame = panelMeterFrame.GetChildPlugIns().OfType<ConfigFrame>().Single();
            aConfigFrames = configFrame.GetChildPlugIns().Select(f => f.GetType().Name).ToArray();
            return panelMeterFrame.GetChildPlugIns().Select(f => f.GetType().Name).ToArray();
        }

        [Fact]
        public void RefusedLicenceGivesOnlyTheUngatedConfigFrames()
        {
            string[] configFrames;
            Assert.Equal(new[] { "ConfigFrame" }, AddMeter(2, out configFrames));
            Assert.Equal(new[] { "ConfigurationNameFrame", "HolidayDatesFrame", "DSTDatesFrame" }, configFrames);
        }

        [Fact]
        public void ConfigViewAddsAFrameForEverySupportedSection()
        {
            string[] configFrames;
            Assert.Equal(new[] { "ConfigFrame" }, AddMeter(12, out configFrames));
            Assert.Equal(new[] { "ConfigurationNameFrame", "ScalingInformationFrame", "MetrologicalLEDFrame", "GeneralCommsFrame",
                "EnergyDefintionFrame", "BillingDatesFrame", "STODFrame", "HolidayDatesFrame", "DSTDatesFrame", "LoadSurveyFrame",
                "EnergySnapShotFrame", "EventEnableFrame", "DisplayFrame", "InputOutputFrame", "DataCommunicationFrame",
                "TimeAdjustmentFrame", "ButtonFrame" }, configFrames);
        }
    }
}
