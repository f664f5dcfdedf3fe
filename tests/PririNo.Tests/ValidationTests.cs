/*
 * Tests the input validators in ConfigurationUtility. Each returns 0 for acceptable text and an
 * eViewValidationResult value otherwise.
 */
using PririNo;
using Xunit;

namespace PririNo.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void IPAddressesAreCheckedForFormBroadcastAndBlank()
        {
            int invalid = (int)eViewValidationResult.InvalidIPAddress;
            Assert.Equal(0, ConfigurationUtility.CheckIPAddressValue("192.168.1.10"));
            // Blank text passes this check but fails the WithBlankValue variant below.
            Assert.Equal(0, ConfigurationUtility.CheckIPAddressValue(""));
            Assert.Equal(invalid, ConfigurationUtility.CheckIPAddressValue("255.255.255.255"));
            Assert.Equal(invalid, ConfigurationUtility.CheckIPAddressValue("0.1.2.3"));
            Assert.Equal(invalid, ConfigurationUtility.CheckIPAddressValue("192.168.1.256"));
            Assert.Equal(invalid, ConfigurationUtility.CheckIPAddressWithBlankValue(""));
            Assert.Equal(0, ConfigurationUtility.ValidateIPAddress("0.0.0.0", true));
            Assert.Equal(286, ConfigurationUtility.ValidateIPAddress("0.0.0.0"));
        }

        [Fact]
        public void UtcOffsetMustBeTheMinutesOfASystemTimeZoneWithOneLeadingSign()
        {
            int invalid = (int)eViewValidationResult.InvalidUTCTimeOffsetRange;
            Assert.Equal(0, ConfigurationUtility.CheckUTCTimeOffset("330"));
            Assert.Equal(0, ConfigurationUtility.CheckUTCTimeOffset("-300"));
            // 7 is not the minute offset of any system time zone, while 330 and -300 are. The next
            // two cases reject a trailing sign and a doubled sign.
            Assert.Equal(invalid, ConfigurationUtility.CheckUTCTimeOffset("7"));
            Assert.Equal(invalid, ConfigurationUtility.CheckUTCTimeOffset("60-"));
            Assert.Equal(invalid, ConfigurationUtility.CheckUTCTimeOffset("+-60"));
        }

        [Fact]
        public void SyncIntervalMustBeInRangeAndAMultipleOfFive()
        {
            int invalid = (int)eViewValidationResult.InvalidSyncInterval;
            Assert.Equal(0, ConfigurationUtility.CheckSyncInterval("90", 1, 24, 'M'));
            // 92 is within the range but is not a multiple of five.
            Assert.Equal(invalid, ConfigurationUtility.CheckSyncInterval("92", 1, 24, 'M'));
            // 30 is outside 1 to 24 with unit 'H'. By contrast, the 90 above passed with unit 'M'
            // even though it exceeds 24.
            Assert.Equal(invalid, ConfigurationUtility.CheckSyncInterval("30", 1, 24, 'H'));
            // Empty text is accepted.
            Assert.Equal(0, ConfigurationUtility.CheckSyncInterval("", 1, 24, 'H'));
        }
    }
}
