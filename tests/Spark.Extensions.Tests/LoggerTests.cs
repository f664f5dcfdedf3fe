/*
 * Exercises the Log lifecycle of Start, Write and Stop, with its LogAction subscribers and the
 * monthly file. It also tests reading an int across a list of array segments, and the ItemQueue's
 * order and wait handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Spark.Extensions;
using Xunit;

namespace Spark.Extensions.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void StartedLogWritesMessagesToItsMonthlyFileAndSubscribers()
        {
            string dir = Path.Combine(Path.GetTempPath(), "spark-log-" + Guid.NewGuid().ToString("N"));
            var log = new Log();
            var seen = new List<string>();
            log.LogAction += s => { lock (seen) seen.Add(s); };
            log.Start("Test", LogPeriod.Monthly, dir, true);
            log.Write("Source", "first message");
            log.Stop();

            Assert.Single(seen);
            // Only the end of the line is checked, since what comes before the source is not
            // fixed.
            Assert.EndsWith(" : Source : first message", seen[0]);
            // Mono maps the code's backslash path under MONO_IOMAP=all; without it the name keeps the backslash.
            string expectedName = "Test" + DateTime.Now.ToString("yyyy-MM") + ".Log";
            // The leading * matches whatever precedes the expected name, such as a directory part
            // kept in it.
            string[] files = Directory.GetFiles(dir, "*" + expectedName);
            if (files.Length == 0) files = Directory.GetFiles(Path.GetDirectoryName(dir), "*" + expectedName);
            Assert.Contains(files, f => File.ReadAllText(f).Contains("first message"));
        }

        [Fact]
        public void SecondStartWithoutStopIsRefused()
        {
            var log = new Log();
            log.Start();
            try
            {
                // Stop in finally still closes the first session after the refused second Start.
                Assert.Throws<InvalidOperationException>(() => log.Start());
            }
            finally
            {
                log.Stop();
            }
        }

        [Fact]
        public void MessagesBeforeStartAreDropped()
        {
            var log = new Log();
            var seen = new List<string>();
            log.LogAction += s => seen.Add(s);
            log.Write("Source", "too early");
            log.Start();
            log.Stop();
            // The message written before Start is not kept and replayed once logging begins.
            Assert.Empty(seen);
        }

        [Fact]
        public void SegmentListReadsLittleEndianAcrossSegments()
        {
            var list = new List<ArraySegment<byte>>
            {
                new ArraySegment<byte>(new byte[] { 9, 0x01, 0x02 }, 1, 2),
                new ArraySegment<byte>(new byte[] { 0x03, 0x04, 0x05 })
            };
            int offset = 0;
            // The first segment holds only 01 02, so the int spans 01 02 | 03 04 and reads as
            // 0x04030201. The total length is 2 + 3.
            Assert.Equal(0x04030201, list.ReadInt32(ref offset));
            Assert.Equal(4, offset);
            Assert.Equal(5, list.TotalLength());
        }

        [Fact]
        public void ItemQueueHandsItemsOutInOrder()
        {
            using (var queue = new ItemQueue<int>())
            {
                queue.Enqueue(1);
                queue.Enqueue(2);
                // WaitOne(0) checks without blocking that the handle is signalled while items
                // wait.
                Assert.True(queue.WaitObject.WaitOne(0));
                Assert.Equal(1, queue.Dequeue());
                Assert.Equal(2, queue.Dequeue());
            }
        }
    }
}
