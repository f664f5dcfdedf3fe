/*
 * Runs TlsClient and TlsServer against each other over a Loopback pair, with the server on its own
 * thread or callbacks, because each handshake waits on the other side. CertificateList generates a
 * fresh self-signed P-256 certificate and wraps it as a one-entry TLS certificate list. The server
 * handshakes in two steps, StartHandshake then ContinueHandshake, while the client uses one call.
 * Each side fills its own TlsSession, and the tests compare those values. Server exceptions are
 * caught into a variable and asserted on the test thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Spark.Connections;
using Spark.Protocols.Tls;
using Spark.Security;
using Spark.Security.X509;
using Xunit;

namespace Spark.Tests
{
    public class TlsTests
    {
        /// <summary>
        /// A self-signed P-256 certificate made with 054 for server or client authentication, as the
        /// TLS certificate list of one.
        /// </summary>
        static byte[] CertificateList(string commonName, EccKeyPair key, bool server)
        {
            // Exactly one extended key usage is set: server authentication when server is true,
            // client authentication otherwise.
            var extensions = new X509Extensions { ExtendedKeyUsage = new ExtendedKeyUsage { ServerAuth = server, ClientAuth = !server } };
            var curve = Ecc.CurveP256;
            var name = new X509Name { CommonName = commonName };
            // The request and its signature use the same key and the same name, so issuer equals
            // subject.
            var csr = X509CertificateRequest.Generate(new HashSha256Native(), name, key.PrivateKey,
                new EccPublicKeyInfo { CurveType = EccCurveType.P256, PublicKey = key.PublicKey });
            var der = X509CertificateRequest.Sign(csr, curve, new HashSha256Native(), key.PrivateKey, name,
                new byte[] { 0x05 }, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddYears(1), extensions);
            return X509Utils.GetTlsCertChain(new List<byte[]> { der });
        }

        /// <summary>
        /// A full handshake with client authentication between TlsClient and TlsServer on 127.0.0.1,
        /// then application data both ways under the negotiated cipher.
        /// </summary>
        [Fact]
        public void ClientAndServerHandshakeAndExchangeData()
        {
            var serverKey = Ecc.CurveP256.GenerateKeyPair();
            var clientKey = Ecc.CurveP256.GenerateKeyPair();
            var serverChain = CertificateList("server01", serverKey, true);
            var clientChain = CertificateList("meter01", clientKey, false);

            using (var loop = new Loopback())
            using (var client = new TlsClient(loop.Client))
            using (var server = new TlsServer(loop.Peer))
            {
                var serverSession = new TlsSession();
                Exception serverError = null;
                var serverThread = new Thread(() =>
                {
                    try
                    {
                        // The true argument makes the server ask for a client certificate; that is
                        // how serverSession gets the name meter01 checked below.
                        server.StartHandshake(serverSession, serverChain, serverKey, true);
                        server.ContinueHandshake(serverSession);
                        var request = new byte[5];
                        // The five bytes are "hello"; "reply:" plus those five is eleven bytes,
                        // the size of the client's reply buffer.
                        server.Read(request);
                        server.Send(Encoding.ASCII.GetBytes("reply:" + Encoding.ASCII.GetString(request)));
                    }
                    catch (Exception e) { serverError = e; }
                });
                serverThread.Start();

                var clientSession = new TlsSession();
                client.PerformHandshake(clientSession, clientChain, clientKey);
                client.Send(Encoding.ASCII.GetBytes("hello"));
                var reply = new byte[11];
                client.Read(reply);
                // Joined only after the client's Read, since the reply exists only once the server
                // thread has read and answered.
                Assert.True(serverThread.Join(10000));

                Assert.Null(serverError);
                Assert.True(client.IsConnected);
                Assert.True(server.IsConnected);
                Assert.Equal("reply:hello", Encoding.ASCII.GetString(reply));
                Assert.Equal(CipherSuite.TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256, clientSession.CipherSuite);
                // Equal master secrets show both ends derived the same keys, and each session's
                // SubjectCommonName holds the peer's certificate name, not its own.
                Assert.Equal(clientSession.MasterSecret, serverSession.MasterSecret);
                Assert.Equal("server01", Encoding.UTF8.GetString(clientSession.SubjectCommonName));
                Assert.Equal("meter01", Encoding.UTF8.GetString(serverSession.SubjectCommonName));
            }
        }

        /// <summary>
        /// The asynchronous handshake of both ends, without client authentication: the client takes
        /// ServerHelloDone where a CertificateRequest could stand.
        /// </summary>
        [Fact]
        public void AsynchronousHandshakeWithoutClientCertificate()
        {
            var serverKey = Ecc.CurveP256.GenerateKeyPair();
            using (var loop = new Loopback())
            using (var client = new TlsClient(loop.Client))
            using (var server = new TlsServer(loop.Peer))
            {
                var serverDone = new ManualResetEvent(false);
                var clientDone = new ManualResetEvent(false);
                AsyncResult serverResult = default(AsyncResult), clientResult = default(AsyncResult);
                // The two server stages are chained. ContinueHandshakeAsync starts only from a
                // successful first callback, and both paths set serverDone, so a failed start
                // still ends the wait.
                server.StartHandshakeAsync(new TlsSession(), CertificateList("server01", serverKey, true), serverKey, false, (c, s, r) =>
                {
                    if (r.Error != AsyncError.None) { serverResult = r; serverDone.Set(); return; }
                    server.ContinueHandshakeAsync(s, (c2, s2, r2) => { serverResult = r2; serverDone.Set(); });
                });
                // A null chain and key give the client no certificate, which works only because
                // the server above was started with false.
                client.PerformHandshakeAsync(new TlsSession(), null, null, (c, s, r) => { clientResult = r; clientDone.Set(); });
                // If the client times out, the && skips the server wait and the assertion fails at
                // once.
                Assert.True(clientDone.WaitOne(10000) && serverDone.WaitOne(10000));

                Assert.Equal(AsyncError.None, clientResult.Error);
                Assert.Equal(AsyncError.None, serverResult.Error);
                // After an asynchronous handshake, the synchronous Send and Read work on the same
                // objects.
                client.Send(new byte[] { 1, 2, 3 });
                var received = new byte[3];
                server.Read(received);
                Assert.Equal(new byte[] { 1, 2, 3 }, received);
            }
        }

        /// <summary>
        /// A second synchronous handshake offers the session of the first, and the server, given
        /// back that session for its id, resumes it.
        /// </summary>
        [Fact]
        public void SynchronousHandshakeResumesTheSession()
        {
            var serverKey = Ecc.CurveP256.GenerateKeyPair();
            var serverChain = CertificateList("server01", serverKey, true);
            // Only these two sessions live across the rounds; each round builds a new Loopback,
            // client and server.
            var clientSession = new TlsSession();
            var serverSession = new TlsSession();
            for (int round = 0; round < 2; round++)
            {
                using (var loop = new Loopback())
                using (var client = new TlsClient(loop.Client))
                using (var server = new TlsServer(loop.Peer))
                {
                    Exception serverError = null;
                    var serverThread = new Thread(() =>
                    {
                        try
                        {
                            server.StartHandshake(serverSession, serverChain, serverKey, false);
                            server.ContinueHandshake(serverSession);
                        }
                        catch (Exception e) { serverError = e; }
                    });
                    serverThread.Start();
                    client.PerformHandshake(clientSession, null, null);
                    Assert.True(serverThread.Join(10000));
                    Assert.Null(serverError);
                }
            }
            // Round one can only be a full handshake on fresh sessions, so only the state after
            // round two is checked.
            Assert.True(clientSession.IsSessionResumed);
        }
    }
}
