/*
 * Checks that with the ESL product code the licence is refused: the main frame then holds only the
 * added meter frame, which itself offers no child frames.
 */
using System.Net;
using ConfigViewSPM.Frames;
using ESL.EliteConfigLibrary;
using Xunit;

namespace ConfigViewSPM.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void WithTheLicenceRefusedNoFramesAreOffered()
        {
            // The product licence comes from the licence client, which refuses.
            using (PlugInHost host = new PlugInHost(EliteProductCode.ESL))
            {
                PanelMeterFrame meterFrame = host.AddMeter("441", new IPEndPoint(IPAddress.Loopback, 502), 1);

                Assert.False(host.MainFrame.LicenseInfo.Success);
                Assert.Same(meterFrame, Assert.Single(host.MainFrame.GetChildPlugIns()));
                Assert.Empty(meterFrame.GetChildPlugIns());
            }
        }
    }
}
