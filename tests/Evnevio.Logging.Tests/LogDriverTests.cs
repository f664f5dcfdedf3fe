/*
 * Checks that LogDriver passes messages to its file logger only at or above the logger's level and
 * only while logging is started.
 */
using System;
using System.IO;
using Evnevio.Logging;
using Xunit;

namespace Evnevio.Logging.Tests
{
    public class LogDriverTests
    {
        [Fact]
        public void DriverWritesThroughFileLoggerUpToItsLevel()
        {
            string file = Path.Combine(Path.GetTempPath(), "evnevio-" + Guid.NewGuid().ToString("N") + ".log");
            var driver = new LogDriver();
            driver.AddLogger(new FileLogger(file, LoggingLevels.Warning, false));
            driver.LogError("an error");
            driver.LogDebug("a debug line");
            driver.StopLogging();
            // Dropped because logging is stopped, even though Critical passes the Warning level.
            driver.LogCritical("while stopped");
            driver.StartLogging();
            driver.LogWarning("a warning");
            // The file is read only after the loggers are removed.
            driver.RemoveLoggers();

            Assert.Equal(new[] { "an error", "a warning" }, File.ReadAllLines(file));
        }

        [Fact]
        public void RemovingAnUnknownIndexFails()
        {
            Assert.False(new LogDriver().RemoveLogger(3));
        }
    }
}
