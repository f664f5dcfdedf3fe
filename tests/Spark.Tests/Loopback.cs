/*
 * Gives a test a connected pair of TcpConnection objects on the loopback address. Client connects
 * to Server, and Peer wraps the socket the server accepted.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Spark.Connections;
using Xunit;

namespace Spark.Tests
{
    /// <summary>
    /// A TcpServer on 127.0.0.1 and one client connected to it, with the server's end of the
    /// connection.
    /// </summary>
    internal sealed class Loopback : System.IDisposable
    {
        public readonly TcpServer Server = new TcpServer();
        public readonly TcpConnection Client = new TcpConnection();
        public readonly TcpConnection Peer;

        public Loopback()
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped straight
            // away, and only its endpoint is kept for TcpServer to reuse.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var endPoint = (IPEndPoint)listener.LocalEndpoint;
            listener.Stop();

            // The accept callback runs on another thread and hands the socket over through the
            // blocking collection.
            var accepted = new BlockingCollection<Socket>();
            Server.Listen(endPoint, null, (socket, result) => accepted.Add(socket), 4);
            Client.Connect(endPoint);
            Socket peerSocket;
            // The test waits up to five seconds for the server to accept the client. If it does
            // not, the constructor fails the test.
            Assert.True(accepted.TryTake(out peerSocket, 5000));
            Peer = new TcpConnection(peerSocket);
        }

        public void Dispose()
        {
            // Both connection ends are closed before the server.
            Peer.Dispose();
            Client.Dispose();
            Server.Dispose();
        }
    }
}
