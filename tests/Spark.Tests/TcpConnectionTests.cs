/*
 * Checks the connection pair from Loopback in both directions. An asynchronous read on the peer
 * collects bytes from two client sends, and a blocking client read takes the peer's reply. After
 * the peer is disposed, the client's next read throws ConnectionClosedException. The
 * ManualResetEvent carries the callback's completion back to the test thread.
 */
using System.Threading;
using Spark.Connections;
using Xunit;

namespace Spark.Tests
{
    public class TcpConnectionTests
    {
        [Fact]
        public void BytesTravelBothWaysAndCloseIsSeen()
        {
            using (var loop = new Loopback())
            {
                var done = new ManualResetEvent(false);
                var received = new byte[4];
                // Starts as a failure, so the Error assertion fails unless the callback ran and
                // overwrote it.
                AsyncResult result = AsyncResult.Failure(AsyncError.Unknown, null);
                int count = 0;
                loop.Peer.ReadAsync(received, 0, 4, (c, r, n) => { result = r; count = n; done.Set(); });
                // Two sends for one read: the async read must keep going until all 4 bytes are in.
                loop.Client.Send(new byte[] { 1, 2 });
                // The pause lets the first two bytes arrive alone, so the callback must not fire
                // on a partial buffer.
                Thread.Sleep(50);
                loop.Client.Send(new byte[] { 3, 4 });
                Assert.True(done.WaitOne(5000));
                Assert.Equal(AsyncError.None, result.Error);
                Assert.Equal(4, count);
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, received);

                loop.Peer.Send(new byte[] { 9, 8, 7 });
                var back = new byte[3];
                Assert.Equal(3, loop.Client.Read(back));
                Assert.Equal(new byte[] { 9, 8, 7 }, back);

                loop.Peer.Dispose();
                Assert.Throws<ConnectionClosedException>(() => loop.Client.Read(new byte[1]));
            }
        }
    }
}
