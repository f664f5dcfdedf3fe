using System.Linq;
using IxraRen.Frames;
using IxraRen.Frames.Config;
using JalnoDor;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// A meter added under the plug-in (IxraRenFolder.AddMeter); the OleDb stand-in builds the database in the working
    /// directory, the collection's temporary folder. The licence client is the refusing stand-in.
    /// </summary>
    [Collection("IxraRen controller")]
    public class PanelMeterFrameTests
    {
        /// <summary>The frame names of a new meter's panel and of its configuration frame.</summary>
        private static string[] AddMeter(int aBaseProductCode, out string[] aConfigFrames)
        {
            PanelMeterFrame panelMeterFrame = IxraRenFolder.AddMeter(aBaseProductCode, "PROMETER 100");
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
